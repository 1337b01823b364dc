using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.NorraTorControls
{
    /// <summary>
    /// Acts on the dialogs a control opens, as a person would: a UI timer that ticks inside their
    /// modal loops, hands each new open form to the test once and stops when disposed.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 50 };
        private readonly Action<Form> _act;
        private readonly System.Collections.Generic.HashSet<Form> _seen = new System.Collections.Generic.HashSet<Form>();

        public Dialogs(Action<Form> act)
        {
            _act = act;
            foreach (Form f in Application.OpenForms) _seen.Add(f);
            _timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Visible && _seen.Add(f)) _act(f);
                }
            };
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        /// <summary>Clicks a control (raises its Click), as the mouse does.</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>Every control under the owner, at any depth.</summary>
        public static System.Collections.Generic.IEnumerable<Control> All(Control owner)
        {
            foreach (Control c in owner.Controls)
            {
                yield return c;
                foreach (Control inner in All(c)) yield return inner;
            }
        }

        /// <summary>Every text a dialog shows, one a line.</summary>
        public static string Texts(Control owner)
        {
            return string.Join("\n", All(owner).Select(c => c.Text));
        }

        /// <summary>
        /// Answers a save dialog that proposes a name starting with the given text: the file's full
        /// name, then Save. False when the dialog proposes no such name.
        /// </summary>
        public static bool SaveAs(Control dialog, string proposed, string file)
        {
            Control[] all = All(dialog).ToArray();
            ComboBox name = all.OfType<ComboBox>().FirstOrDefault(c => c.Text.StartsWith(proposed));
            if (name == null) return false;
            name.Text = file;
            all.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            return true;
        }

        /// <summary>Pumps messages until the condition holds or 10 s pass.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }
}
