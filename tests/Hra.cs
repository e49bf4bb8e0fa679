using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JewelsHraProHrace.Tests
{
    /// <summary>
    /// Reaches Form1's private fields and handlers and answers its dialogs, as NOTES.md describes.
    /// </summary>
    static class Hra
    {
        // A level: 8 board lines, then the refill lines of columns 0 to 7.
        public static readonly string[] Level =
        {
            "11234562", "23145634", "34526145", "45613256", "56124361", "61235412", "12346523", "23451634",
            "123456123456", "234561234561", "345612345612", "456123456123",
            "561234561234", "612345612345", "123456123456", "234561234561",
        };

        const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static object Get(Form1 form, string name) => typeof(Form1).GetField(name, Flags).GetValue(form);
        public static void Set(Form1 form, string name, object value) => typeof(Form1).GetField(name, Flags).SetValue(form, value);
        public static object Call(Form1 form, string name, params object[] args) => typeof(Form1).GetMethod(name, Flags).Invoke(form, args);

        /// <summary>A form holding the level's board and refill lines; started unless told otherwise.</summary>
        public static Form1 Hraj(string[] level, bool start = true)
        {
            var form = new Form1();
            var tabulka = (int[,])Get(form, "tabulka");
            var doplnovaci = (int[,])Get(form, "doplnovaci");
            for (int i = 0; i < 8; i++)
                for (int j = 0; j < 8; j++)
                    tabulka[j, i] = level[i][j] - '0';
            for (int k = 0; k < 8; k++)
                for (int n = 0; n < level[8 + k].Length; n++)
                    doplnovaci[k, n] = level[8 + k][n] - '0';
            if (start)
                Call(form, "BTstart_Click", null, EventArgs.Empty);
            return form;
        }

        /// <summary>Row y of the board as digits.</summary>
        public static string Radek(Form1 form, int y)
        {
            var tabulka = (int[,])Get(form, "tabulka");
            return string.Concat(Enumerable.Range(0, 8).Select(x => tabulka[x, y]));
        }

        public static string[] Plocha(Form1 form) => Enumerable.Range(0, 8).Select(y => Radek(form, y)).ToArray();

        /// <summary>Clicks stone (x, y) as the form's MouseClick does.</summary>
        public static void Klik(Form1 form, int x, int y) =>
            Call(form, "Form1_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 125 + 50 * x, 125 + 50 * y, 0));

        /// <summary>
        /// Runs the action while a timer answers each dialog it opens: a file dialog gets the file name and
        /// Open (Cancel when it is null), a message box the given button. Returns how many dialogs were answered.
        /// </summary>
        public static int Odpovez(string fileName, string button, Action action)
        {
            int answered = 0;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f is Form1 == false).ToList())
                {
                    var all = Controls(dialog).ToList();
                    var name = all.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name != null)
                        name.Text = fileName;
                    var ok = all.OfType<Button>().FirstOrDefault(b => b.Text == (name == null ? button : fileName != null ? "Open" : "Cancel"));
                    if (ok != null)
                    {
                        ok.PerformClick();
                        answered++;
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return answered;
        }

        static IEnumerable<Control> Controls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
    }
}
