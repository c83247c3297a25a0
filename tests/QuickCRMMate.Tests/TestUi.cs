using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using QuickCRMMate;

namespace QuickCRMMate.Tests
{
    /// <summary>
    /// Starts MainForm as Program does (through PublicDef.Context) and answers the modal dialogs
    /// a job opens, so a test can run the job to its end.
    /// </summary>
    static class TestUi
    {
        public static MainForm Start(PublicDef.AppMode mode, string layout)
        {
            PublicDef.Context.ApplicationMode = mode;
            PublicDef.Context.StartXMLFile = layout ?? "";
            PublicDef.Context.CSVFile = "";
            return new MainForm();
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "qcm" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Runs the action; every modal window it opens is answered with the given result (or
        /// closed) as soon as it shows. Returns the texts shown in those windows.
        /// </summary>
        public static List<string> Answer(Action action, DialogResult result = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(ToForms(Application.OpenForms)))
                {
                    if (f is MainForm || !f.Modal) continue;
                    texts.Add(f.Text + ":" + AllText(f));
                    f.DialogResult = result;
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        static IEnumerable<Form> ToForms(FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }

        static string AllText(Control c)
        {
            string s = c.Text;
            foreach (Control child in c.Controls) s += " " + AllText(child);
            return s;
        }
    }
}
