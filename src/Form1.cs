/*
 * Runs a match-three stone game on an 8x8 board loaded from a text file and drawn through
 * CreateGraphics straight onto the form. BTin_Click reads the board and one refill sequence per
 * column, BTstart_Click starts play with an optional time limit, and Form1_MouseClick takes two
 * clicks on neighbouring stones. A swap is kept only when VyhodnotTah finds a line of three.
 * Matched cells become 7, PosunKamenyDolu lifts those markers to the top of their column, and
 * PridejNoveKameny fills them from the refill sequences, repeated so cascades resolve. ZjistiKonec
 * then tries every neighbour swap in count-only mode and ends the game through Konec when none
 * scores.
 */
using System;                       //using je pouziti jmenneho prostoru. advati moznost zkracenemo pouziti nazvu tridy
using System.ComponentModel;        //neni nutne
using System.Data;                  //neni nutne
using System.Drawing;               //kvuli kreslení
using System.Linq;                  //neni nutne
using System.Text;                  //neni nutne
using System.Threading.Tasks;       //neni nutne
using System.Threading;             //kvuli hybernuti
using System.Timers;                //kvuli casovýmu limitu
using System.Windows.Forms;         //kvuli oknu

namespace JewelsHraProHrace        //namespace je jmenný prostor. To jen organizuje kod
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();                      //vytvori se okno
        }

        /// <summary>
        /// Pixel size of one board cell. Cells are drawn two cells in from the left and top, so the
        /// board covers pixels 100 to 499 on both axes, which is the range Form1_MouseClick
        /// accepts.
        /// </summary>
        const int stoneSize = 50;
        /// <summary>
        /// Path of the loaded game file.
        /// </summary>
        string File = "";                               //string je textova promena
        /// <summary>
        /// Board indexed [x, y] with y growing downwards; 1 to 6 are stone colours and 7 marks a
        /// matched cell waiting to be refilled.
        /// </summary>
        int[,] tabulka = new int[8, 8];
        /// <summary>
        /// Refill sequence per column x; a 0 entry ends the sequence, and entries the file does not
        /// fill stay 0.
        /// </summary>
        int[,] doplnovaci = new int[8, 1025];           //int[] arrayname = new int[siseof] musi se definovat pocet hodnot
        /// <summary>
        /// Index of the next refill stone for each column, which is also the stone drawn in the
        /// preview row above the board.
        /// </summary>
        int[] poziceDoplnovaci = new int[8];            //pole pro udržení pozice(maximální pocet pozic je dan menanm doplnovaci)
        bool casovyLimit = false;                       //Zda ma aplikace limit v case
        /// <summary>
        /// True while the next board click picks the first stone; false while that stone is
        /// highlighted and waiting for its partner.
        /// </summary>
        bool clik1 = true;
        /// <summary>
        /// Set by BTstart_Click; until then board clicks only show a prompt.
        /// </summary>
        bool start = false;                             //start hry
        /// <summary>
        /// When true, VyhodnotTah only counts points and leaves the board and score alone;
        /// ZjistiKonec sets it while probing moves.
        /// </summary>
        bool nechStarouTabulku = false;
        int kamen1X = 0;                                //x pozice prvniho vybraného kamene
        int kamen2X = 0;                                //x pozice druheho vybraného kamene
        int kamen1Y = 0;                                //y pozice prvniho vybraného kamene
        int kamen2Y = 0;                                //y pozice druheho vybraného kamene
        /// <summary>
        /// Sum of points from real moves, shown in LBbody.
        /// </summary>
        int celkoveBody = 0;

        /// <summary>
        /// Maps a stone value to its colour; any other value, such as 0 or the 7 marker, is drawn
        /// black.
        /// </summary>
        Color IntToColor(int N)
        {
            Color tempcolor = Color.Black;
            switch (N)
            {
                case 1:
                    tempcolor = Color.Red;
                    break;
                case 2:
                    tempcolor = Color.Green;
                    break;
                case 3:
                    tempcolor = Color.Blue;
                    break;
                case 4:
                    tempcolor = Color.White;
                    break;
                case 5:
                    tempcolor = Color.Yellow;
                    break;
                case 6:
                    tempcolor = Color.Purple;
                    break;
            }
            return tempcolor;
        }
        /// <summary>
        /// Darker shade of the same stone, used to highlight the first selected stone.
        /// </summary>
        Color IntToDarkColor(int N)
        {
            Color tempcolor = Color.Black;
            switch (N)
            {
                case 1:
                    tempcolor = Color.DarkRed;
                    break;
                case 2:
                    tempcolor = Color.DarkGreen;
                    break;
                case 3:
                    tempcolor = Color.DarkBlue;
                    break;
                case 4:
                    tempcolor = Color.Gray;
                    break;
                case 5:
                    tempcolor = Color.Orange;
                    break;
                case 6:
                    tempcolor = Color.Pink;
                    break;
            }
            return tempcolor;
        }

        /// <summary>
        /// Repaints the whole board on every mouse move, since nothing is drawn in a Paint handler,
        /// and refreshes the score and the clock.
        /// </summary>
        private void Form1_MouseMove(object sender, MouseEventArgs e) //eventhandler
        {
            LBbody.Text = celkoveBody.ToString();
            NacteniPlochy(null, null);
            if (start == true)
            {
                // Shows the remaining milliseconds as minutes and seconds; e.g. time 90000 gives 1
                // and 30.
                NUPmin.Value = time/1000/60;
                NUPsec.Value = time/1000 %60;
            }
            // The full repaint above drew the selected stone in its normal colour, so it is
            // highlighted again.
            if (clik1 == false)                                       //operator == porovnava
            {
                using (var graphics = CreateGraphics())
                using (var brush = new SolidBrush(IntToDarkColor(tabulka[kamen1X, kamen1Y])))
                {
                    graphics.FillEllipse(brush, (kamen1X + 2) * stoneSize, (kamen1Y + 2) * stoneSize, stoneSize -2, stoneSize -2); //+ 2 je kvuli offsetu
                    graphics.DrawEllipse(Pens.Black, (kamen1X + 2) * stoneSize, (kamen1Y + 2) * stoneSize, stoneSize -2, stoneSize -2);
                }
            }
        }

        /// <summary>
        /// Draws each board cell as an ellipse two pixels smaller than the cell, then the next
        /// refill stone of each column in a row at y = 0 above the board.
        /// </summary>
        void NacteniPlochy(object sender, EventArgs e) //eventhandler
        {
            using (var graphics = CreateGraphics())
            {
                Pen blackPen = new Pen(Color.Black);
                for (int i = 0; i < 8; i++)
                    for (int j = 0; j < 8; j++)
                    {
                        graphics.FillEllipse(new SolidBrush(IntToColor(tabulka[i, j])), (i + 2) * stoneSize, (j + 2) * stoneSize, stoneSize -2, stoneSize -2);
                        graphics.DrawEllipse(blackPen, (i + 2) * stoneSize, (j + 2) * stoneSize, stoneSize -2, stoneSize -2);
                    }
                for (int i = 0; i < 8; i++)
                {
                    graphics.FillEllipse(new SolidBrush(IntToColor(doplnovaci[i, poziceDoplnovaci[i]])), (i + 2) * stoneSize, 0, stoneSize -2, stoneSize -2);
                    graphics.DrawEllipse(blackPen, (i + 2) * stoneSize, 0, stoneSize -2, stoneSize -2);
                }
            }
        }

        /// <summary>
        /// Locks the clock inputs and the button so the limit can't change once play starts.
        /// </summary>
        private void BTstart_Click(object sender, EventArgs e) //event handler
        {
            NUPmin.ReadOnly = true;
            NUPsec.ReadOnly = true;
            BTstart.Enabled = false;

            // A limit of 0:00 is played as no limit, since Timer rejects Interval 0.
            if (casovyLimit == false || NUPmin.Value + NUPsec.Value == 0)
            {
                start = true;
            }
            else
            {
                start = true;

                System.Timers.Timer aTimer = new System.Timers.Timer();                    //deklaruje counter
                // With the form as SynchronizingObject, Elapsed runs on the UI thread.
                aTimer.SynchronizingObject = this;
                aTimer.AutoReset = false;
                aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);                   //do counteru dá eventhnadler
                // Elapsed fires once the whole limit has passed; e.g. 1:30 gives 90000 ms.
                aTimer.Interval = ((int)NUPmin.Value * 60 + (int)NUPsec.Value) * 1000;         //převod na ms
                aTimer.Enabled = true;
                // Countdown value shown by Form1_MouseMove, in the same milliseconds as the
                // interval.
                time = ((int)NUPmin.Value * 60 + (int)NUPsec.Value) * 1000;

                // Repeating timer, since AutoReset keeps its default of true, that drives the
                // displayed countdown.
                System.Timers.Timer timer = new System.Timers.Timer();  //pro další counter
                timer.Elapsed += new ElapsedEventHandler(OnTimedEvent2);
                // Takes one second off time on each tick.
                timer.Interval = 1000;
                timer.Enabled = true;
            }
        }

        /// <summary>
        /// Two-click move: the first click on the board selects and highlights a stone, the second
        /// picks its partner; clicks outside the 100 to 499 pixel square are ignored.
        /// </summary>
        private void Form1_MouseClick(object sender, MouseEventArgs e) //click handler
        {
            //testuje jestli jsi hráč kliknul do herní plochy
            if (e.X < 100 || e.Y < 100 || e.X >= stoneSize * 10 || e.Y >= stoneSize * 10) return;

            //testuje jestli je hra zapnuta
            if (start == false)
            {
                MessageBox.Show("První musíte hru spustit tlačítkem START");
            }
            else
            {
                //kliknutí nastaví kameni pozici v poli
                int x = (e.X - 100) / stoneSize;
                // Together with the line above, maps pixels to a cell: a click at (275, 180) gives
                // x = (275 - 100) / 50 = 3 and y = (180 - 100) / 50 = 1.
                int y = (e.Y - 100) / stoneSize;
                if (clik1 == true)
                {
                    // Only the chosen cell is redrawn dark; Form1_MouseMove keeps the highlight
                    // after its full repaints.
                    var graphics = CreateGraphics();
                    graphics.FillEllipse(new SolidBrush(IntToDarkColor(tabulka[x, y])), (x + 2) * stoneSize, (y + 2) * stoneSize, stoneSize -2, stoneSize -2);
                    graphics.DrawEllipse(Pens.Black, (x + 2) * stoneSize, (y + 2) * stoneSize, stoneSize -2, stoneSize -2);
                    kamen1X = x;
                    kamen1Y = y;
                    clik1 = false;
                }
                else
                {
                    // A partner that isn't an orthogonal neighbour leaves clik1 false, so the
                    // first stone stays selected and the next click is tried as its partner.
                    kamen2X = x;
                    kamen2Y = y;
                    //v tomto úseku je ten algorytmus, který kontroluje tokam se přesouvajícího kamene

                    if (kamen1X == kamen2X + 1 || kamen1X == kamen2X - 1 || kamen1Y == kamen2Y + 1 || kamen1Y == kamen2Y - 1)
                    {

                        // Accepts the pair only when X or Y is equal, which rejects diagonal and distant stones.
                        if (kamen1X == kamen2X || kamen1Y == kamen2Y)
                        {
                            // The first pass tries the swap. The coordinates are then zeroed, so
                            // later passes swap cell (0,0) with itself and only clear lines formed
                            // by falling and refilled stones. The 50 passes bound how many
                            // cascades resolve per move.
                            for (int i = 0; i < stoneSize; i++)
                            {
                                VyhodnotTah(); //vyhodnocení
                                PosunKamenyDolu(); //search for empty gaps and take stones from up index down
                                PridejNoveKameny(); //take stones from doplnovaci
                                kamen1X = 0; kamen1Y = 0; kamen2X = 0; kamen2Y = 0; // vrátí souřadnice kamenu na začátek
                            }
                            // Resets to first-stone mode even when the swap scored nothing and the
                            // board was left unchanged.
                            clik1 = true;
                            NacteniPlochy(null, null);  //Zde aktualizuje
                            // Checks after each move whether any swap still scores; if none does,
                            // the game ends.
                            ZjistiKonec();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scores the swap of stones kamen1 and kamen2: each set of three equal cells in a row or
        /// column of the swapped board is worth 3, so a run of four counts as two triples and gives
        /// 6.
        /// </summary>
        int VyhodnotTah()
        {
            // tempTabulka is a copy: the swap is tried on it and searched unmarked, and the board
            // is replaced by a copy of it only when a triple is found.
            var tempTabulka = (int[,])tabulka.Clone();
            int tempstoneval;
            int body = 0;
            bool testpro3 = false;

            // Swaps the two stones in the copy only.
            tempstoneval = tabulka[kamen1X, kamen1Y];
            tempTabulka[kamen1X, kamen1Y] = tabulka[kamen2X, kamen2Y];
            tempTabulka[kamen2X, kamen2Y] = tempstoneval;

            //test jestli je v radku stejny kamen
            for (int a = 0; a < (8 - 2); a++)
            {
                for (int b = 0; b < 8; b++)
                {
                    if (tempTabulka[a, b] == tempTabulka[a + 1, b] && tempTabulka[a + 1, b] == tempTabulka[a + 2, b])
                    {
                        if (testpro3 == false)
                        {
                            testpro3 = true;
                            if (nechStarouTabulku == false)
                                tabulka = (int[,])tempTabulka.Clone();
                        }
                        // A cell shared by a row triple and a column triple is marked twice but
                        // scores in both.
                        body += 3;
                        if (nechStarouTabulku == false)
                        { tabulka[a, b] = 7; tabulka[(a + 1), b] = 7; tabulka[(a + 2), b] = 7; }
                    }
                }
            }

            //test jestli je ve sloupci stejný kamen
            for (int a = 0; a < 8; a++)
            {
                for (int b = 0; b < (8 - 2); b++)
                {
                    if (tempTabulka[a, b] == tempTabulka[a, b + 1] && tempTabulka[a, b + 1] == tempTabulka[a, b + 2])
                    {
                        if (!testpro3)
                        {
                            testpro3 = true;
                            if(!nechStarouTabulku)
                                tabulka = (int[,])tempTabulka.Clone();
                        }
                        body += 3;
                        if(!nechStarouTabulku)
                        { tabulka[a, b] = 7; tabulka[a, (b + 1)] = 7; tabulka[a, (b + 2)] = 7; }
                    }
                }
            }
            // Only real moves add to the total; probing from ZjistiKonec just uses the returned
            // count.
            if (nechStarouTabulku == false)
                celkoveBody += body;
            return body;
        }

        /// <summary>
        /// Moves each 7 marker up its column by swapping it with the stone above, so stones fall
        /// into the gaps. One pass lifts a marker at most one row, and nine passes exceed the seven
        /// rows a marker may need to climb, so all markers end at the top.
        /// </summary>
        void PosunKamenyDolu()
        {
            for (int i = 0; i < 9; i++)
            {
                for (int x = 0; x < 8; x++)
                {
                    for (int y = 1; y < 8; y++)
                    {
                        if (tabulka[x, y] == 7)
                        {
                            tabulka[x, y] = tabulka[x, y - 1];
                            tabulka[x, y - 1] = 7;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces each marker with the next stone of its column's refill sequence, top cell
        /// first.
        /// </summary>
        void PridejNoveKameny()
        {
            for (int x = 7; x >= 0; x--)
            {
                for (int y = 0; y < 8; y++)
                {
                    if (tabulka[x, y] == 7)
                    {
                        tabulka[x, y] = doplnovaci[x, poziceDoplnovaci[x]];
                        poziceDoplnovaci[x]++;
                        // A 0 after the taken stone ends the sequence, so the cursor wraps to the
                        // start; e.g. a column file line "123" yields 1, 2, 3, 1, 2 and so on.
                        if (doplnovaci[x, poziceDoplnovaci[x]] == 0)
                            poziceDoplnovaci[x] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Returns 1 and ends the game when no swap of horizontal or vertical neighbours would
        /// score, otherwise 0. Count-only mode keeps the probes from touching the board or score,
        /// and it is switched back off before each return of 0. It leaves kamen1 and kamen2 at the
        /// last probed pair, which the next clicks overwrite.
        /// </summary>
        int ZjistiKonec()
        {
            nechStarouTabulku = true;

            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    kamen1X = i;
                    kamen2X = i + 1;
                    kamen1Y = j;
                    kamen2Y = j;

                    if (VyhodnotTah() > 0)
                    {
                        nechStarouTabulku = false;
                        return 0;
                    }
                }
            }
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    kamen1X = i;
                    kamen2X = i;
                    kamen1Y = j;
                    kamen2Y = j + 1;

                    if (VyhodnotTah() > 0)
                    {
                        nechStarouTabulku = false;
                        return 0;
                    }
                }
            }
            Konec();
            return 1;
        }

        /// <summary>
        /// Loads a game: the first 8 lines of the chosen file give board rows as digits, the next 8
        /// give one refill sequence per column, and a Yes/No prompt sets whether play is timed. The
        /// file needs at least 16 lines and board lines of at least 8 digits; \r is stripped, so
        /// CRLF and LF endings both work.
        /// </summary>
        private void BTin_Click(object sender, EventArgs e) //event handler
        {

            OpenFileDialog openFile = new OpenFileDialog();
            if (openFile.ShowDialog() != DialogResult.OK)
                return;
            BTin.Visible = false;
            BTstart.Visible = true;
            File = openFile.FileName;
            DialogResult limit = MessageBox.Show("Chce časový limit? Pokud ano nastavte ho prosím nad tlačítkem start", "Časový limit", MessageBoxButtons.YesNo);
            if (limit == DialogResult.No)
                casovyLimit = false;
            else
                casovyLimit = true;

            System.IO.StreamReader fistream = new System.IO.StreamReader(File);
            string[] pole = fistream.ReadToEnd().Replace("\r", "").Split('\n');
            fistream.Close();
            char[] pom = new char[1024];
            for (int i = 0; i < 8; i++)
            {
                pom = pole[i].ToCharArray();
                // Digit j of line i becomes cell x = j, y = i; subtracting 48, the code of '0',
                // turns '5' into 5.
                for (int j = 0; j < 8; j++)
                    tabulka[j, i] = pom[j] - 48;
            }
            for (int i = 8; i < 16; i++) // 8 16 je offset v souboru
            {
                pom = pole[i].ToCharArray();
                // Refill values fill from index 0; entries past the line's length stay 0 and end
                // the sequence.
                for (int k = 0; k < pom.Length; k++)
                    doplnovaci[(i - 8), k] = pom[k] - 48;
            }
            pole = null;
            pom = null;
            // Draws the loaded board right away.
            NacteniPlochy(null, null);
        }

        /// <summary>
        /// Milliseconds left on the clock. It is static so the static timer handlers can change it,
        /// and it stays 0 when play is untimed.
        /// </summary>
        private static int time = 0;
        /// <summary>
        /// Fires once when the limit runs out.
        /// </summary>
        private static void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            Konec();
        }

        /// <summary>
        /// Ticks each second, taking 1000 ms off the displayed time.
        /// </summary>
        private static void OnTimedEvent2(Object source, ElapsedEventArgs e)
        {
            time -= 1000;
        }

        /// <summary>
        /// Ends the game: after the message is dismissed and a one-second pause,
        /// Application.Restart closes this instance and starts a new one, so play begins again at
        /// the file prompt.
        /// </summary>
        public static void Konec()
        {
            MessageBox.Show("Konec hry stisknete OK pro novou hru");
            Thread.Sleep(1000);
            Application.Restart();
        }
    }
}
