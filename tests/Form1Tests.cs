/*
 * Drives Form1 through the Hra helpers instead of a visible window. Each test builds a form,
 * usually filling its board and refill arrays or loading them from a file, then invokes private
 * handlers by reflection and reads private fields back. Any dialog a handler opens is answered by
 * Hra.Odpovez, whose return value counts the dialogs, so tests check both the form's state and how
 * many dialogs appeared. Boards are compared as row strings from Hra.Plocha, where row y lists
 * tabulka[x, y] for x from 0 to 7.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JewelsHraProHrace.Tests
{
    public class NacteniTests
    {
        [Fact]
        public void BTin_Click_ReadsBoardAndAllEightRefillColumns()
        {
            var level = (string[])Hra.Level.Clone();
            level[8] = "1234"; // shorter than the others: the rest of its column stays 0
            string file = Path.GetTempFileName();
            // One level line per text line, in Hra.Level's order: 8 board rows, then the refill
            // lines of columns 0 to 7.
            File.WriteAllText(file, string.Join("\r\n", level) + "\r\n");
            using (var form = new Form1())
            {
                // Two dialogs are expected: the file dialog, given the file name and Open, then a
                // message box answered No, after which casovyLimit must stay false.
                Assert.Equal(2, Hra.Odpovez(file, "No", () => Hra.Call(form, "BTin_Click", null, EventArgs.Empty)));

                Assert.Equal(Hra.Level.Take(8), Hra.Plocha(form));
                var doplnovaci = (int[,])Hra.Get(form, "doplnovaci");
                for (int k = 0; k < 8; k++)
                    Assert.Equal(level[8 + k].PadRight(12, '0'), string.Concat(Enumerable.Range(0, 12).Select(n => doplnovaci[k, n])));
                Assert.False((bool)Hra.Get(form, "casovyLimit"));
            }
            File.Delete(file);
        }

        [Fact]
        public void BTin_Click_CancelledDialogLoadsNothing()
        {
            using (var form = new Form1())
            {
                // Only the file dialog appears, answered Cancel, and the board keeps the form's
                // initial all-zero state.
                Assert.Equal(1, Hra.Odpovez(null, "No", () => Hra.Call(form, "BTin_Click", null, EventArgs.Empty)));
                Assert.Equal(Enumerable.Repeat("00000000", 8), Hra.Plocha(form));
            }
        }
    }

    public class TahTests
    {
        [Fact]
        public void Tah_ClearsTripleScoresAndRefillsEachColumnFromItsOwnLine()
        {
            using (var form = Hra.Hraj(Hra.Level))
            {
                // Klik maps (2, 0) to pixel (225, 125). Swapping it with (2, 1) turns row 0 into
                // "11134562", a triple at x 0 to 2.
                Hra.Klik(form, 2, 0);
                Hra.Klik(form, 2, 1);

                Assert.Equal(3, (int)Hra.Get(form, "celkoveBody"));
                // Columns 0, 1 and 2 refill from the first digit of their own lines (1, 2 and 3),
                // giving "123" followed by the untouched "34562".
                Assert.Equal("12334562", Hra.Radek(form, 0));
                Assert.Equal("23245634", Hra.Radek(form, 1));
                Assert.Equal(new[] { 1, 1, 1, 0, 0, 0, 0, 0 }, (int[])Hra.Get(form, "poziceDoplnovaci"));
            }
        }

        [Theory]
        [InlineData(3, 0, 4, 0)]
        [InlineData(2, 0, 3, 3)] // not adjacent, though the swap would make a triple
        public void Tah_WithoutTripleLeavesBoardAndScore(int x1, int y1, int x2, int y2)
        {
            using (var form = Hra.Hraj(Hra.Level))
            {
                Hra.Klik(form, x1, y1);
                Hra.Klik(form, x2, y2);

                Assert.Equal(Hra.Level.Take(8), Hra.Plocha(form));
                Assert.Equal(0, (int)Hra.Get(form, "celkoveBody"));
            }
        }

        [Fact]
        public void Tah_RunOfFourScoresSixAndClearsAllFour()
        {
            var level = (string[])Hra.Level.Clone();
            // With "1121", the swap makes "11114562", a run of four 1s. The run scores 6, and
            // refills 1, 2, 3, 4 give "12344562".
            level[0] = "11214562";
            using (var form = Hra.Hraj(level))
            {
                Hra.Klik(form, 2, 0);
                Hra.Klik(form, 2, 1);

                Assert.Equal(6, (int)Hra.Get(form, "celkoveBody"));
                Assert.Equal("12344562", Hra.Radek(form, 0));
            }
        }

        [Fact]
        public void Klik_BeforeStrartOnlyShowsTheMessage()
        {
            using (var form = Hra.Hraj(Hra.Level, start: false))
            {
                // Before the game starts, each click only raises a message box answered OK, so two
                // are counted and clik1 stays true.
                Assert.Equal(2, Hra.Odpovez(null, "OK", () => { Hra.Klik(form, 2, 0); Hra.Klik(form, 2, 1); }));

                Assert.Equal(Hra.Level.Take(8), Hra.Plocha(form));
                Assert.True((bool)Hra.Get(form, "clik1"));
            }
        }
    }

    public class KonecTests
    {
        [Theory]
        [InlineData("11534562 23245634 34526145 45613256 56124361 61235412 12346523 23451624", "6575")]
        [InlineData("11234562 23145634 34526145 45613256 56124361 61235412 12346523 23451634", "2021")]
        public void ZjistiKonec_FindsTheOnlyMoveAndLeavesBoardAndScore(string plocha, string tah)
        {
            var level = plocha.Split(' ').Concat(Hra.Level.Skip(8)).ToArray();
            using (var form = Hra.Hraj(level))
            {
                Assert.Equal(0, (int)Hra.Call(form, "ZjistiKonec"));
                // "6575" means stones (6, 5) and (7, 5). Swapping them puts a 2 at (6, 5), making
                // column 6 rows 5 to 7 all 2s.
                Assert.Equal(tah, string.Concat(new[] { "kamen1X", "kamen1Y", "kamen2X", "kamen2Y" }.Select(n => Hra.Get(form, n))));

                Assert.Equal(level.Take(8), Hra.Plocha(form));
                Assert.Equal(0, (int)Hra.Get(form, "celkoveBody"));
            }
        }
    }

    public class CasovyLimitTests
    {
        [Fact]
        public void LimitSetBeforeStrartSurvivesMouseMoveAndStartsTheClock()
        {
            using (var form = Hra.Hraj(Hra.Level, start: false))
            {
                Hra.Set(form, "casovyLimit", true);
                var min = (NumericUpDown)Hra.Get(form, "NUPmin");
                var sec = (NumericUpDown)Hra.Get(form, "NUPsec");
                min.Value = 90; // long enough that the limit never runs out during the tests
                sec.Value = 5;

                // A mouse move at (300, 300) must keep the spinner values that were set before the
                // start.
                Hra.Call(form, "Form1_MouseMove", null, new MouseEventArgs(MouseButtons.None, 0, 300, 300, 0));
                Assert.Equal(90, min.Value);
                Assert.Equal(5, sec.Value);

                Hra.Call(form, "BTstart_Click", null, EventArgs.Empty);
                // (90 × 60 + 5) × 1000 = 5405000 milliseconds.
                Assert.Equal((90 * 60 + 5) * 1000, (int)Hra.Get(form, "time"));
            }
        }

        [Fact]
        public void LimitOfZeroStartsWithoutLimit()
        {
            using (var form = Hra.Hraj(Hra.Level, start: false))
            {
                Hra.Set(form, "casovyLimit", true);
                // Both spinners remain at zero, yet the game is still expected to start.
                Hra.Call(form, "BTstart_Click", null, EventArgs.Empty);
                Assert.True((bool)Hra.Get(form, "start"));
            }
        }

        [Fact]
        public void StrartClickedTwiceRunsOneClock()
        {
            using (var form = Hra.Hraj(Hra.Level, start: false))
            {
                Hra.Set(form, "casovyLimit", true);
                ((NumericUpDown)Hra.Get(form, "NUPmin")).Value = 90;
                var strart = (Button)Hra.Get(form, "BTstart");
                strart.Visible = true;
                // PerformClick raises Click only when the button can be selected, which needs it
                // and its form shown.
                form.Show();
                strart.PerformClick();
                strart.PerformClick();
                System.Threading.Thread.Sleep(1500); // one clock ticks once, two tick twice
                // A single clock leaves time within a second of 5400000; a second clock would take
                // it past that margin.
                Assert.True(Math.Abs(90 * 60 * 1000 - (int)Hra.Get(form, "time")) <= 1000);
            }
        }
    }
}
