/*
 * Builds the common view-mode scenario: a three-customer CSV in a fresh temp folder, a layout
 * designed for it and saved, then a shown view-mode window on that layout. The design window runs
 * first. It lets the caller add controls (designAction) before the buttons are placed, and lets
 * the caller edit the saved XML (edit) before the view opens. Because the edit runs after the
 * design step, it can use IDs that the design step captured. The static helpers find and change
 * nodes in a layout XmlDocument, and the instance helpers find controls and files of the running
 * view.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using QuickCRMMate;

namespace QuickCRMMate.Tests
{
    /// <summary>
    /// A customer CSV and a layout made in design mode for it: header panel, one field per column,
    /// history list panel and the given buttons. Then the view-mode window on them.
    /// </summary>
    class ViewFixture : System.IDisposable
    {
        /// <summary>
        /// The initializer runs before the constructor body, so Csv and Layout already point into
        /// this folder.
        /// </summary>
        public readonly string Dir = TestUi.TempDir();
        public string Csv { get { return Path.Combine(Dir, "顧客.csv"); } }
        public string Layout { get { return Path.Combine(Dir, "画面.xml"); } }
        public MainForm Form;

        public ViewFixture(params emEvenFlag[] buttons) : this(null, buttons) { }

        /// <summary>edit may change the saved layout XML before the view opens.</summary>
        public ViewFixture(System.Action<XmlDocument> edit, params emEvenFlag[] buttons) : this(edit, null, buttons) { }

        /// <summary>design may add controls to the layout before the buttons.</summary>
        public ViewFixture(System.Action<XmlDocument> edit, System.Action<MainForm> designAction, params emEvenFlag[] buttons)
        {
            // Three customer rows with an empty 結果 column, which tests fill in and register.
            File.WriteAllText(Csv, "氏名,電話,結果\r\n山田太郎,0311112222,\r\n佐藤花子,0622223333,\r\n鈴木一郎,0533334444,\r\n");
            using (MainForm design = TestUi.Start(PublicDef.AppMode.DesignMode, null))
            {
                design.SetCSVFile(Csv);
                // The call-history columns, as 設定 → 通話履歴の表示項目 chooses them.
                PublicDef.Context.LstHis_Columns = new System.Collections.ArrayList { "氏名", "電話", "結果" };
                design.AddPanelTop();
                // Adds the fields for the CSV set just above.
                design.AutoAddObject();
                // The right-click at (500, 300) sets where the history list panel goes.
                TestUi.Click(PublicDef.Context.MainPanel, 500, 300, true);
                design.AddPanelListView();
                if (designAction != null) designAction(design);
                int x = 20;
                // Buttons go in one row at y=600, 90 pixels apart starting at x=20: 20, 110, 200,
                // and so on.
                foreach (emEvenFlag kind in buttons)
                {
                    TestUi.Click(PublicDef.Context.MainPanel, x, 600, true);
                    design.AddButton(kind);
                    x += 90;
                }
                design.SaveLayout(Layout);
            }
            if (edit != null)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Layout);
                edit(doc);
                doc.Save(Layout);
            }
            // The design window is disposed by now, so the view starts from the saved file alone.
            Form = TestUi.Start(PublicDef.AppMode.ViewMode, Layout);
            Form.Show();     // buttons take clicks only when on screen
            Application.DoEvents();
        }

        public static XmlNode FieldNode(XmlDocument doc, string field)
        {
            // Returns the first ShowInfo whose UPDATEFIELD child equals the name, or null.
            return doc.SelectSingleNode("//ShowInfo[UPDATEFIELD='" + field + "']");
        }

        public static XmlElement ButtonNode(XmlDocument doc, emEvenFlag kind)
        {
            // EVENTTYPE holds the enum's number, so the kind is cast to int for the comparison.
            return (XmlElement)doc.SelectSingleNode("/*/PUBLIC/Button[EVENTTYPE='" + (int)kind + "']");
        }

        public static void Add(XmlElement parent, string name, string text)
        {
            // Reuses an existing child of that name, so calling Add twice overwrites the text
            // rather than adding a second element.
            XmlElement e = parent[name] ?? (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
            e.InnerText = text;
        }

        public ShowInfo Field(string name)
        {
            // First throws when no field has that title.
            return TestUi.All(PublicDef.Context.MainPanel).OfType<ShowInfo>().First(s => s.TitleTxt == name);
        }

        public Button Button(string text)
        {
            return TestUi.All(PublicDef.Context.MainPanel).OfType<Button>().First(b => b.Text == text);
        }

        public void ClearFields()
        {
            foreach (ShowInfo s in TestUi.All(PublicDef.Context.MainPanel).OfType<ShowInfo>()) s.InputBox.Text = "";
        }

        public string[] CsvLines()
        {
            return File.ReadAllLines(Csv);
        }

        public string[] HistoryLines()
        {
            // The history file sits beside the CSV, with _HY added to its base name. Until one
            // exists, an empty array is returned.
            string file = Path.Combine(Dir, "顧客_HY.CSV");
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        public void Dispose()
        {
            // Only the view window is released; the temp folder and its files stay.
            Form.Dispose();
        }
    }
}
