using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: Xunit.v3.Parallelization(Mode = Xunit.Sdk.ParallelMode.None)]

namespace Tests
{
    /// <summary>
    /// Each test of a class that derives from this starts on a new database, made from the shipped
    /// schema script by the OleDb stand-in.
    /// </summary>
    public abstract class FreshDatabase
    {
        protected static readonly DateTime Monday = new DateTime(2026, 12, 14, 9, 30, 0);

        protected FreshDatabase()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "lorvalio.dat"));
        }
    }

    public static class Ui
    {
        /// <summary>
        /// Runs an action that opens a modal dialog, hands the dialog to <paramref name="seen"/>
        /// once it is up, then clicks its button of the given text.
        /// </summary>
        public static R AnswerDialog<R>(Func<R> action, string button, Action<Form> seen = null)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (dialog == null) return;
                timer.Stop();
                seen?.Invoke(dialog);
                ((Button)Find(dialog, button)).PerformClick();
            };
            timer.Start();
            try { return action(); }
            finally { timer.Dispose(); }
        }

        public static Control Find(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.Text == text) return c;
                Control inner = Find(c, text);
                if (inner != null) return inner;
            }
            return null;
        }
    }
}
