/*
 * Drives a MainForm started in design mode through the TestUi helpers and checks each result in
 * three places: the live controls, the static PublicDef.Context, and the layout XML from GetXML or
 * a saved file. Every test builds its form with Design() and disposes it in a using block.
 * PublicDef.Context outlives each form, so tests clear the lists they assert on, and
 * PenInputTypeIsKept resets its flag in a finally. Menus are reached by item name or caption.
 * Dialogs opened by a menu click are filled and confirmed inside the callback passed to
 * TestUi.Answer.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using QuickCRMMate;
using Xunit;

namespace QuickCRMMate.Tests
{
    /// <summary>Design mode: the layout's settings.</summary>
    public class SettingTests
    {
        /// <summary>
        /// Every test here starts its form through this call, always in DesignMode with null as the
        /// second argument.
        /// </summary>
        static MainForm Design()
        {
            return TestUi.Start(PublicDef.AppMode.DesignMode, null);
        }

        /// <summary>
        /// Throws if the control has no context menu or no item of that name, since the null result
        /// is dereferenced.
        /// </summary>
        static void Menu(Control c, string name)
        {
            ((ToolStripMenuItem)c.ContextMenuStrip.Items[name]).PerformClick();
        }

        /// <summary>Chooses the type in the menu the window opens on 形式変更.</summary>
        static void PickType(MainForm form, string text)
        {
            // The type menu is read from the private field mcmChangeType by reflection; if that
            // field is renamed, GetField returns null and the call throws.
            ContextMenuStrip types = (ContextMenuStrip)typeof(MainForm).GetField("mcmChangeType", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
            // PickType must follow the Change menu item that opened this menu, or this assertion
            // fails.
            Assert.True(types.Visible);
            // Matches the item text exactly; First throws if no item has that text.
            types.Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
        }

        /// <summary>形式変更 replaces a field by the chosen type, keeping its label and field, on the main panel and in a panel.</summary>
        [Fact]
        public void TypeChangeKeepsLabelAndField()
        {
            using (MainForm form = Design())
            {
                // A click on the main panel comes before each add in this test, as it does before
                // the panel and its inner field.
                TestUi.Click(PublicDef.Context.MainPanel, 40, 50, true);
                CtrlShowInfo info = form.AddShowInfo();
                info.LabelTextStr = "氏名";
                info.UpdateField = "氏名";
                Menu(info.GetControl(), "Change");
                PickType(form, "コンボボックス");
                // A single ComboBox is the only kind left, so the original ShowInfo was replaced
                // rather than joined by a second control.
                Assert.Equal(new List<string> { "ComboBox" }, StartTests.Kinds(form));
                XmlNode combo = form.GetXML()["PUBLIC"]["ComboBox"];
                Assert.Equal("氏名", combo["UPDATEFIELDNAME"].InnerText);
                // The caption is compared after Trim, so padding around the saved text does not
                // fail the test.
                Assert.Equal("氏名", combo["LABELCAPTION"].InnerText.Trim());

                TestUi.Click(PublicDef.Context.MainPanel, 300, 300, true);
                CtrlPanel panel = form.AddPanel();
                // The panel is enlarged and the next click lands 10 pixels past the point it was
                // added at, so the second field is meant to fall inside it; the assertion on
                // before checks that it did.
                panel.GetControl().Size = new Size(300, 200);
                TestUi.Click(PublicDef.Context.MainPanel, 310, 310, true);
                form.AddShowInfo().UpdateField = "電話";
                // A raw window message is sent straight to the panel's handle before the layout is
                // read back.
                PublicDef.SendMessage(panel.GetControl().Handle, 0x202, System.IntPtr.Zero, System.IntPtr.Zero);
                XmlNode before = form.GetXML()["PUBLIC"]["Panel"];
                Assert.NotNull(before.SelectSingleNode(".//ShowInfo"));
                // The panel's first child that is neither a SelectObj nor a PictureBox is taken as
                // the field added into it.
                Control innerControl = panel.GetControl().Controls.Cast<Control>().First(c => !(c is DALVITIX.SelectObj) && !(c is PictureBox));
                TestUi.Click(innerControl, 2, 2);
                Menu(innerControl, "Change");
                PickType(form, "日付");
                XmlNode after = form.GetXML()["PUBLIC"]["Panel"];
                // After the change the panel holds no ShowInfo, and the DateTime that replaced it
                // keeps the field 電話.
                Assert.Null(after.SelectSingleNode(".//ShowInfo"));
                Assert.Equal("電話", after.SelectSingleNode(".//DateTime/UPDATEFIELD").InnerText);
                // The change must also leave PnlChangeParent cleared.
                Assert.Null(PublicDef.Context.PnlChangeParent);
            }
        }

        /// <summary>The caption and window size dialogs change the window and are saved with the layout.</summary>
        [Fact]
        public void CaptionAndWindowSize()
        {
            using (MainForm form = Design())
            {
                // In a maximized window Size reports the maximized bounds, so Normal is needed for
                // the 800 by 600 check below.
                form.WindowState = FormWindowState.Normal;
                // The menu click opens the caption dialog; the callback sets its first TextBox and
                // presses cbtnOK.
                TestUi.Answer(() => TestUi.MenuItem(form.MainMenuStrip, "画面タイトル...").PerformClick(), DialogResult.Cancel, f =>
                {
                    TestUi.All(f).OfType<TextBox>().First().Text = "受付画面";
                    TestUi.Press(f, "cbtnOK");
                });
                Assert.Equal("受付画面", form.Text);
                TestUi.Answer(() => TestUi.MenuItem(form.MainMenuStrip, "画面サイズ...").PerformClick(), DialogResult.Cancel, f =>
                {
                    ((PropertySetMainFormSize)f).SizeStr = "W800H600";
                    TestUi.Press(f, "cbtnOK");
                });
                Assert.Equal(new Size(800, 600), form.Size);
                XmlNode pub = form.GetXML()["PUBLIC"];
                Assert.Equal("受付画面", pub["MAINFORMCAPTION"].InnerText);
                Assert.Equal("W800H600", pub["MAINFORMSIZESTR"].InnerText);
            }
        }

        /// <summary>The customer CSV's header becomes the field list, and one field per column is laid out.</summary>
        [Fact]
        public void CustomerCSVFieldsAndScreenFromColumns()
        {
            string csv = Path.Combine(TestUi.TempDir(), "客.csv");
            // A header of three columns plus one data row; only the header is expected to shape
            // the fields.
            File.WriteAllText(csv, "氏名,電話,住所\r\n山田,03,東京\r\n");
            using (MainForm form = Design())
            {
                // The header panel's bottom is taken first, so every generated field's TOP can be
                // checked to lie at or below it.
                int headerBottom = form.AddPanelTop().GetControl().Bottom;
                form.SetCSVFile(csv);
                form.AutoAddObject();
                List<string> kinds = StartTests.Kinds(form);
                // Exactly three ShowInfo controls, one for each of 氏名, 電話 and 住所.
                Assert.Equal(3, kinds.Count(k => k == "ShowInfo"));
                XmlNode pub = form.GetXML()["PUBLIC"];
                Assert.Equal(csv, pub["CSVFILE"].InnerText);
                List<string> fields = pub.SelectNodes("ShowInfo/UPDATEFIELD").Cast<XmlNode>().Select(n => n.InnerText).ToList();
                Assert.Equal(new List<string> { "氏名", "電話", "住所" }, fields);
                Assert.True(pub.SelectNodes("ShowInfo/TOP").Cast<XmlNode>().All(n => int.Parse(n.InnerText) >= headerBottom));
                List<string> ids = pub.SelectNodes("ShowInfo/ID").Cast<XmlNode>().Select(n => n.InnerText).ToList();
                // The three IDs must be distinct and none may be 0.
                Assert.Equal(3, ids.Distinct().Count());
                Assert.DoesNotContain("0", ids);
                // Each field's box is as wide as 既定のテキスト幅.
                int w = PublicDef.Context.DefaTextBoxWidth;
                // Only ShowInfo controls whose trimmed title is one of the CSV fields are
                // compared, each expected to be DefaTextBoxWidth wide.
                Assert.Equal(new[] { w, w, w }, TestUi.All(PublicDef.Context.MainPanel).OfType<ShowInfo>().Where(s => fields.Contains(s.TitleTxt.Trim())).Select(s => s.InputBox.Width));
            }
        }

        /// <summary>The column dialogs keep the chosen history columns; the search-column dialog keeps its rows.</summary>
        [Fact]
        public void ColumnSettings()
        {
            string csv = Path.Combine(TestUi.TempDir(), "c.csv");
            File.WriteAllText(csv, "氏名,電話\r\n");
            using (MainForm form = Design())
            {
                form.SetCSVFile(csv);
                // Cleared first, so a count above zero afterwards can only come from the dialog.
                PublicDef.Context.LstHis_Columns.Clear();
                TestUi.Answer(() => TestUi.MenuItem(form.MainMenuStrip, "通話履歴の表示項目...").PerformClick(), DialogResult.Cancel, f =>
                {
                    ListView lv = TestUi.All(f).OfType<ListView>().First();
                    foreach (ListViewItem item in lv.Items) item.Checked = true;
                    TestUi.Press(f, "btnOK");
                });
                Assert.True(PublicDef.Context.LstHis_Columns.Count > 0);
                // Only 日付情報 (offered once 履歴CSV出力の項目 has it) chosen: it is shown checked, so OK keeps it.
                PublicDef.Context.LstAddOutPutCSVHis_Columns = new System.Collections.ArrayList { "日付情報" };
                PublicDef.Context.LstHis_Columns.Clear();
                PublicDef.Context.LstHis_ColumnsEx = new System.Collections.ArrayList { "日付情報" };
                // The dialog is confirmed without any change, and the list must still hold exactly
                // that one entry.
                TestUi.Answer(() => TestUi.MenuItem(form.MainMenuStrip, "通話履歴の表示項目...").PerformClick(), DialogResult.Cancel, f => TestUi.Press(f, "btnOK"));
                Assert.Equal(new object[] { "日付情報" }, PublicDef.Context.LstHis_ColumnsEx.ToArray());
                PublicDef.Context.LstBespeak_Columns.Clear();
                TestUi.Answer(() => TestUi.MenuItem(form.MainMenuStrip, "予約架電の表示項目...").PerformClick(), DialogResult.Cancel, f =>
                {
                    ListView lv = TestUi.All(f).OfType<ListView>().First();
                    // Checking only the first item must leave exactly one reservation column.
                    lv.Items[0].Checked = true;
                    TestUi.Press(f, "btnOK");
                });
                Assert.Single(PublicDef.Context.LstBespeak_Columns);
                TestUi.Answer(() => TestUi.MenuItem(form.MainMenuStrip, "検索項目...").PerformClick(), DialogResult.Cancel, f =>
                {
                    // Only row 1 gets 部分一致; row 0 keeps =, giving the two expected entries in
                    // header order.
                    TestUi.All(f).OfType<DataGridView>().First().Rows[1].Cells["col3"].Value = "部分一致";
                    TestUi.Press(f, "btnOK");
                });
                string[] expected = { "氏名 =", "電話 部分一致" };
                // Each search column is compared as its fieldname, a space, then its sign.
                Assert.Equal(expected, PublicDef.Context.LstSeek_Columns.Select(c => c.fieldname + " " + c.sign));
                // The search columns and the colour dialog's custom colours come back from the saved layout.
                form.AddPanelListView();
                string file = Path.Combine(TestUi.TempDir(), "s.xml");
                // The layout is saved, edited as XML and reopened, so both edits must survive the
                // load.
                form.SaveLayout(file);
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                // ToWin32 packs red, green and blue into one integer, here 1 + 2*256 + 3*65536 =
                // 197121, written as a new COLOR entry.
                doc.SelectSingleNode("//CUSTOMERCOLOR").AppendChild(doc.CreateElement("COLOR")).InnerText = ColorTranslator.ToWin32(Color.FromArgb(1, 2, 3)).ToString();
                // ISUSEDBYHISCSV set to 0 switches the list to the customer CSV's columns.
                doc.SelectSingleNode("//ListView/ISUSEDBYHISCSV").InnerText = "0";
                doc.Save(file);
                form.OpenLayout(file);
                Assert.Equal(expected, PublicDef.Context.LstSeek_Columns.Select(c => c.fieldname + " " + c.sign));
                // A list set to the customer CSV's columns gets those, not the history columns, also after a mode switch.
                DataGridView grid = TestUi.All(PublicDef.Context.MainPanel).OfType<DataGridView>().First();
                string[] columns = { "氏名", "電話" };
                Assert.Equal(columns, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                // Two switches go to view mode and back to design mode; the grid's column names
                // must not change.
                form.ChangeAppMode();
                form.ChangeAppMode();
                Assert.Equal(columns, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                // Colours are compared by ToArgb, because Color equality also compares the name.
                Assert.Contains(Color.FromArgb(1, 2, 3).ToArgb(), PublicDef.Context.GetCustomerColors().Select(c => c.ToArgb()));
            }
        }

        /// <summary>A press shows the control's ID in the ID window; the mode switch flips mode and menus.</summary>
        [Fact]
        public void SelectedIdAndModeSwitch()
        {
            using (MainForm form = Design())
            {
                CtrlShowInfo info = form.AddShowInfo();
                // The form is shown so the click and the focus check act on a real window.
                form.Show();
                TestUi.Click(info.GetControl(), 2, 2);
                Assert.True(form.ContainsFocus);      // the keys stay with the main window
                // The ID window is found among open forms by its Text.
                Form idForm = Application.OpenForms.Cast<Form>().First(f => f.Text == "ID");
                Assert.True(idForm.Visible);
                Assert.Equal(info.ID, (int)TestUi.All(idForm).OfType<NumericUpDown>().First().Value);

                // View mode hides the ファイル menu and removes the context menus of the panel and its
                // fields.
                form.ChangeAppMode();
                Assert.Equal(PublicDef.AppMode.ViewMode, PublicDef.Context.ApplicationMode);
                Assert.False(TestUi.MenuItem(form.MainMenuStrip, "ファイル").Visible);
                Assert.Null(PublicDef.Context.MainPanel.ContextMenuStrip);
                Assert.Null(info.GetControl().ContextMenuStrip);
                form.ChangeAppMode();
                Assert.Equal(PublicDef.AppMode.DesignMode, PublicDef.Context.ApplicationMode);
                Assert.NotNull(PublicDef.Context.MainPanel.ContextMenuStrip);
                form.Hide();
            }
        }

        /// <summary>/M: a field's ペン入力 keeps the chosen input type in the saved layout.</summary>
        [Fact]
        public void PenInputTypeIsKept()
        {
            // The flag lives on the shared Context, so the finally block resets it even if an
            // assertion fails.
            PublicDef.Context.IsHasBenInput = true;
            try
            {
                using (MainForm form = Design())
                {
                    CtrlShowInfo info = form.AddShowInfo();
                    // The pen-input dialog opens from the BenInput menu item; its first ComboBox
                    // is set to テンキー and OK is pressed.
                    TestUi.Answer(() => Menu(info.GetControl(), "BenInput"), DialogResult.Cancel, f =>
                    {
                        TestUi.All(f).OfType<ComboBox>().First().SelectedItem = "テンキー";
                        TestUi.Press(f, "OK");
                    });
                    Assert.Equal("テンキー", form.GetXML()["PUBLIC"]["ShowInfo"]["BENINPUTTYPE"].InnerText);
                }
            }
            finally { PublicDef.Context.IsHasBenInput = false; }
        }
    }
}
