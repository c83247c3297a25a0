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

        /// <summary>Presses and releases a mouse button on the control, as the window system does.</summary>
        public static void Click(Control c, int x, int y, bool right = false)
        {
            IntPtr lparam = (IntPtr)((y << 16) | (x & 0xFFFF));
            PublicDef.SendMessage(c.Handle, right ? 0x204 : 0x201, (IntPtr)(right ? 2 : 1), lparam);
            PublicDef.SendMessage(c.Handle, right ? 0x205 : 0x202, IntPtr.Zero, lparam);
        }

        /// <summary>Hands a key to the form the way the message loop does before dispatching it.</summary>
        public static void Key(Form form, Keys key)
        {
            Message m = Message.Create(form.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            form.PreProcessMessage(ref m);
        }

        public static ToolStripMenuItem MenuItem(ToolStrip menu, string text)
        {
            foreach (ToolStripItem item in menu.Items)
            {
                ToolStripMenuItem mi = item as ToolStripMenuItem;
                if (mi == null) continue;
                if (mi.Text == text || mi.Name == text) return mi;
                ToolStripMenuItem child = MenuItem(mi.DropDown, text);
                if (child != null) return child;
            }
            return null;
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
        public static List<string> Answer(Action action, DialogResult result = DialogResult.OK, Action<Form> fill = null)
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
                    if (fill != null) fill(f);      // the test fills the dialog in and presses its OK
                    if (f.DialogResult == DialogResult.None) { f.DialogResult = result; f.Close(); }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        /// <summary>Presses the dialog's button named or captioned so.</summary>
        public static void Press(Form f, string button)
        {
            foreach (Control c in All(f))
                if (c is Button && (c.Name == button || c.Text == button)) { ((Button)c).PerformClick(); return; }
            throw new InvalidOperationException("no button " + button);
        }

        public static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control grandchild in All(child)) yield return grandchild;
            }
        }

        static IEnumerable<Form> ToForms(FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }

        static string AllText(Control c)
        {
            string s = c.Text;
            // Mono's message box paints its text itself instead of holding it in a control.
            System.Reflection.FieldInfo message = c.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (message != null) s += " " + message.GetValue(c);
            foreach (Control child in c.Controls) s += " " + AllText(child);
            return s;
        }
    }
}
