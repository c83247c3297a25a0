/*
 * Runs view-mode jobs end to end on a ViewFixture: searching, the list dialog, exports and
 * imports, call-back reservations, panel jumps, copying between panels and fields, and keypad pen
 * input. The tests type into fields or click buttons and let TestUi.Answer fill in or close the
 * modal dialogs a job opens. They then check the fields, the shared PublicDef.Context lists or the
 * files written in the fixture's folder. Where a job posts a message to the main window,
 * Application.DoEvents runs it before the check.
 */
using System;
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
    /// <summary>View mode: search, list, export and import, call-back reservations, panels, copying, pen input.</summary>
    public class ViewMoreTests
    {
        /// <summary>検索 finds the customers matching what was typed, shows the first and their count; no match says so.</summary>
        [Fact]
        public void SearchShowsFirstMatch()
        {
            using (ViewFixture v = new ViewFixture())
            {
                v.ClearFields();
                // Of the three phones, only 0622223333 and 0533334444 contain "33". So two
                // customers match, and the first of them, 佐藤花子, is shown.
                v.Field("電話").InputBox.Text = "33";
                v.Button("検索").PerformClick();
                Assert.Equal("佐藤花子", v.Field("氏名").InputBox.Text);
                Assert.Equal(2, PublicDef.Context.LstSearchCSVData.Count);
                Assert.Equal("2", v.Field("レコード").InputBox.Text);
                v.ClearFields();
                // No phone contains "099", so the search answers with the re-select message.
                v.Field("電話").InputBox.Text = "099";
                List<string> shown = TestUi.Answer(() => v.Button("検索").PerformClick());
                Assert.Contains(shown, s => s.Contains(PublicDef.ReSelectRecord));
            }
        }

        /// <summary>一覧の表示 opens the list of the search's matches; a picked row (1550) is shown after the list closes, with the customer count.</summary>
        [Fact]
        public void ListPicksCustomer()
        {
            using (ViewFixture v = new ViewFixture())
            {
                v.ClearFields();
                v.Field("電話").InputBox.Text = "33";
                v.Button("検索").PerformClick();
                // These are set inside the dialog callback, which runs on the timer while the list
                // is open.
                int rows = 0;
                string name = null;
                TestUi.Answer(() => v.Button("一覧の表示").PerformClick(), DialogResult.Cancel, f =>
                {
                    // The customer list is taken to be the ListView in the dialog with the most
                    // rows.
                    ListView list = TestUi.All(f).OfType<ListView>().OrderByDescending(l => l.Items.Count).First();
                    rows = list.Items.Count;
                    name = list.Items[0].SubItems[list.Columns["氏名"].Index].Text;
                    // what the list's double-click on the third customer posts
                    PublicDef.PostMessage(PublicDef.Context.MainFormHandle, 1550, 3, -1);
                });
                // Only the two search matches are listed, not all three customers.
                Assert.Equal(2, rows);
                Assert.Equal("佐藤花子", name);                           // no 履歴CSV出力の項目: 順番 is still column 0
                // Posting 3 picks the third customer, 鈴木一郎, and the count field shows 3.
                Assert.Equal("鈴木一郎", v.Field("氏名").InputBox.Text);
                Assert.Equal("3", v.Field("レコード").InputBox.Text);
            }
        }

        /// <summary>Answers the file dialog a job opens with the given file.</summary>
        static Action<Form> FileName(string file)
        {
            return f =>
            {
                // Mono's file dialog: the file-type box holds the filter, the file-name box is empty.
                ComboBox name = TestUi.All(f).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.Text == "");
                if (name == null) return;                                   // the message after the job
                name.Text = file;
                // Save and open dialogs are both handled by clicking whichever of the two buttons
                // is present.
                TestUi.All(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }

        /// <summary>全データ出力 writes every customer row; 履歴の書式出力 writes the chosen leading columns and the history fields; データ取込 appends and saves.</summary>
        [Fact]
        public void ExportAndImport()
        {
            // 履歴CSV出力の項目 with two of its three names chosen
            Action<MainForm> design = f => PublicDef.Context.LstAddOutPutCSVHis_Columns = new System.Collections.ArrayList { "順番", "日付情報" };
            // The design action sets the history export columns before the buttons are added. The
            // four buttons are registration and the three file jobs.
            using (ViewFixture v = new ViewFixture(null, design, emEvenFlag.PostForm_UpdateCall, emEvenFlag.Data_Export_All, emEvenFlag.Data_Formatted_Export, emEvenFlag.Data_Import_All))
            {
                // Registering 済 for the first customer creates the history row that the formatted
                // export reads.
                v.Field("結果").InputBox.Text = "済";
                v.Button("登録").PerformClick();
                string all = Path.Combine(v.Dir, "all.csv"), his = Path.Combine(v.Dir, "his.csv"), lst = Path.Combine(v.Dir, "list.csv");
                TestUi.Answer(() => v.Button("全データ出力").PerformClick(), DialogResult.OK, FileName(all));
                string[] lines = File.ReadAllLines(all);
                // The file holds the header plus the three customers, and the export adds a
                // DALVITIX_CU_SysID column after the CSV's own columns.
                Assert.Equal(4, lines.Length);
                Assert.StartsWith("\"氏名\",\"電話\",\"結果\",\"DALVITIX_CU_SysID\"", lines[0].TrimStart('\uFEFF'));
                Assert.StartsWith("\"鈴木一郎\"", lines[3]);

                TestUi.Answer(() => v.Button("履歴の書式出力").PerformClick(), DialogResult.OK, FileName(his));
                lines = File.ReadAllLines(his);
                // The two chosen leading columns come first, followed by the customer fields.
                Assert.Equal("\"順番\",\"日付情報\",\"氏名\",\"電話\",\"結果\"", lines[0].TrimStart('\uFEFF'));
                // The date is read back from the history data, so the expected row does not depend
                // on the clock.
                string written = PubFunction.Context.GetFieldValueInlsHistCSVDataByindex(PublicDef.Context.LstCSVHisData, 0, "DALVITIX_HY_LastUpdateDate");
                Assert.Equal("\"1\",\"" + written + "\",\"山田太郎\",\"0311112222\",\"済\"", lines[1]);

                // The history list's own CSV (10024, from the CSV出力 button)
                TestUi.Answer(() => v.Form.ProcOnCtrlEvent(PublicDef.En_OutPutCsvFile_Event, null, new PublicDef.clsTblEventMeno { OutPutCsvFileName = lst }, 0, null));
                Assert.Contains(File.ReadAllLines(lst), l => l.Contains("山田太郎"));

                string import = Path.Combine(v.Dir, "in.csv");
                // Two new rows with only two of the three columns are imported. The file grows
                // from 4 to 6 lines, and 田中 gets an empty 結果 and ID 5.
                File.WriteAllText(import, "氏名,電話\r\n高橋,011\r\n田中,092\r\n");
                TestUi.Answer(() => v.Button("データ取込").PerformClick(), DialogResult.OK, FileName(import));
                Assert.Equal(6, v.CsvLines().Length);
                Assert.StartsWith("\"田中\",\"092\",\"\",\"5\"", v.CsvLines()[5]);
                // Headers that match none of the CSV's columns are refused with the input error,
                // and nothing is added.
                File.WriteAllText(import, "名前,年齢\r\nx,1\r\n");
                List<string> shown = TestUi.Answer(() => v.Button("データ取込").PerformClick(), DialogResult.OK, FileName(import));
                Assert.Contains(shown, t => t.Contains(PublicDef.Input_Error));
                Assert.Equal(6, v.CsvLines().Length);
            }
        }

        /// <summary>A registration with a call-back time is kept, survives a restart, and when due shows that customer once.</summary>
        [Fact]
        public void CallBackReservation()
        {
            // The edit turns on ISBESPEAK for the reservation button. The fixture is not in a
            // using block because the test disposes it by hand before restarting.
            ViewFixture v = new ViewFixture(doc => ViewFixture.Add(ViewFixture.ButtonNode(doc, emEvenFlag.PostForm_UpdateCall_bespeak), "ISBESPEAK", "1"), emEvenFlag.PostForm_UpdateCall_bespeak);
            // The time is one hour ahead, in the dialog's own format, so it is not yet due at
            // first.
            string time = DateTime.Now.AddHours(1).ToString(PropertyBespeak.BespeakTimeFormat);
            // Moving to the next record makes the second customer current; that customer's ID 2 is
            // what the reservation keeps.
            v.Form.Navigate(PublicDef.DataNavigationClickFlag.next);
            string[] history = v.HistoryLines();
            // Cancelling the reservation dialog must leave the history file unchanged.
            TestUi.Answer(() => v.Button("通話結果").PerformClick(), DialogResult.Cancel);     // 予約架電 cancelled: nothing is posted
            Assert.Equal(history, v.HistoryLines());
            TestUi.Answer(() => v.Button("通話結果").PerformClick(), DialogResult.Cancel, f =>
            {
                ((PropertyBespeak)f).BespeakTime = time;                    // the time picked in 予約架電
                TestUi.Press(f, "OK");
            });
            // Reservations are saved beside the layout as 画面_Bespeak.XML.
            Assert.True(File.Exists(Path.Combine(v.Dir, "画面_Bespeak.XML")));
            // The view is disposed before the new start, so the reservation can only come back
            // through that file.
            v.Dispose();
            using (MainForm form = TestUi.Start(PublicDef.AppMode.ViewMode, v.Layout))
            {
                Assert.Single(PublicDef.Context.LstBespeak);
                Assert.Equal(2, PublicDef.Context.LstBespeak[0].CurSysID);
                Assert.Equal(time, PublicDef.Context.LstBespeak[0].Time);
                // Checked at the present moment, the reservation is not yet due and stays pending.
                form.CheckBespeak(DateTime.Now);
                Assert.Single(PublicDef.Context.LstBespeak);
                // Two hours ahead it is due: the hint is shown, row index 1 becomes current and
                // the entry is removed.
                List<string> shown = TestUi.Answer(() => form.CheckBespeak(DateTime.Now.AddHours(2)));
                Assert.Contains(shown, s => s.Contains(PublicDef.BeginBespeakHint));
                Assert.Equal(1, form.CurRowIndex);
                Assert.Empty(PublicDef.Context.LstBespeak);
            }
            // A third start finds no reservation, so the removal also reached the saved file.
            using (MainForm form = TestUi.Start(PublicDef.AppMode.ViewMode, v.Layout))
                Assert.Empty(PublicDef.Context.LstBespeak);
        }

        /// <summary>A panel-jump button shows and brings forward the panel it names (1538, 1537, then the posted 1539).</summary>
        [Fact]
        public void ButtonShowsPanel()
        {
            int panelId = 0;
            // The design action runs before the layout is saved and the edit runs after, so
            // panelId is set by the time the edit writes PANELID.
            Action<MainForm> design = f =>
            {
                TestUi.Click(PublicDef.Context.MainPanel, 700, 500, true);
                panelId = f.AddPanel().ID;
            };
            using (ViewFixture v = new ViewFixture(doc => ViewFixture.Add(ViewFixture.ButtonNode(doc, emEvenFlag.Skip_To_Panel), "PANELID", panelId.ToString()), design, emEvenFlag.Skip_To_Panel))
            {
                // The panel made at the right-click point (700, 500) is found by its location.
                Panel panel = TestUi.All(PublicDef.Context.MainPanel).OfType<Panel>().First(p => p.Location == new Point(700, 500));
                // The panel is hidden first, so becoming visible can only come from the button.
                panel.Visible = false;
                v.Button("パネルへ移動").PerformClick();
                Application.DoEvents();
                Assert.True(panel.Visible);
                // Child index 0 is the front of the main panel's z-order.
                Assert.Equal(0, PublicDef.Context.MainPanel.Controls.GetChildIndex(panel));
            }
        }

        /// <summary>内容複写 copies one panel's entries into another (1548); データコピー copies one field's text into another.</summary>
        [Fact]
        public void PanelAndFieldCopy()
        {
            int source = 0, aim = 0, from = 0, to = 0;
            Action<MainForm> design = f =>
            {
                // Two panels of 420×100 are placed at x=100 and x=560, each holding one field 10
                // pixels in. Their IDs are kept for the edit below.
                foreach (int x in new[] { 100, 560 })
                {
                    TestUi.Click(PublicDef.Context.MainPanel, x, 650, true);
                    CtrlPanel p = f.AddPanel();
                    p.GetControl().Size = new Size(420, 100);
                    TestUi.Click(PublicDef.Context.MainPanel, x + 10, 660, true);
                    if (x == 100) from = f.AddShowInfo().ID; else to = f.AddShowInfo().ID;
                    PublicDef.SendMessage(p.GetControl().Handle, 0x202, IntPtr.Zero, IntPtr.Zero);   // the panel's mouse-up groups it
                    if (x == 100) source = p.ID; else aim = p.ID;
                }
            };
            Action<XmlDocument> edit = doc =>
            {
                XmlElement grid = ViewFixture.ButtonNode(doc, emEvenFlag.Grid_Copy_To_Grid);
                ViewFixture.Add(grid, "SOURCEPNLID", source.ToString());
                ViewFixture.Add(grid, "AIMPNLID", aim.ToString());
                XmlElement copy = ViewFixture.ButtonNode(doc, emEvenFlag.Copy_Clear);
                // One copy pair: the field in the left panel into the field in the right panel.
                ViewFixture.Add(copy, "COPYIDCOUNT", "1");
                XmlElement items = (XmlElement)copy.AppendChild(doc.CreateElement("COPYITEMS"));
                ViewFixture.Add(items, "SOURCEID0", from.ToString());
                ViewFixture.Add(items, "ARMID0", to.ToString());
            };
            using (ViewFixture v = new ViewFixture(edit, design, emEvenFlag.Grid_Copy_To_Grid, emEvenFlag.Copy_Clear))
            {
                // The two fields are told apart by their parent panels at y=650, sorted left to
                // right: source, then target.
                ShowInfo[] boxes = TestUi.All(PublicDef.Context.MainPanel).OfType<ShowInfo>().Where(s => s.Parent.Top == 650).OrderBy(s => s.Parent.Left).ToArray();
                boxes[0].InputBox.Text = "複写元";
                v.Button("内容複写").PerformClick();
                // The copy arrives as a posted message, so DoEvents runs it before the check.
                Application.DoEvents();
                Assert.Equal("複写元", boxes[1].InputBox.Text);
                boxes[0].InputBox.Text = "コピー";
                v.Button("データコピー").PerformClick();
                Assert.Equal("コピー", boxes[1].InputBox.Text);
            }
        }

        [System.Runtime.InteropServices.DllImport("libc")] static extern int dup(int fd);
        [System.Runtime.InteropServices.DllImport("libc")] static extern int dup2(int fd, int fd2);
        [System.Runtime.InteropServices.DllImport("libc")] static extern int creat(string path, int mode);

        /// <summary>/R: a field with keypad input opens the keypad on a click and hides the tools on Enter (the PenFEPPro stand-in traces each call to stderr).</summary>
        [Fact]
        public void PenInputOpensAndHidesKeypad()
        {
            // Enables pen input for the shared context; it is reset in finally so later tests run
            // without it.
            PublicDef.Context.IsHasBenInput = true;
            string trace = Path.Combine(TestUi.TempDir(), "penfep.txt");
            Environment.SetEnvironmentVariable("PENFEP_TRACE", "1");
            // Keeps a duplicate of standard error so it can be restored after the redirect.
            int stderr = dup(2);
            try
            {
                using (ViewFixture v = new ViewFixture(doc => ViewFixture.FieldNode(doc, "氏名")["BENINPUTTYPE"].InnerText = "テンキー"))
                {
                    MaskedTextBox box = v.Field("氏名").InputBox;
                    // Standard error goes to the trace file only after the fixture is built, so
                    // the trace records what the click and Enter cause.
                    dup2(creat(trace, 420), 2);
                    TestUi.Click(box, 3, 3);
                    // 0x102 is the character message, and 13 is the Enter character.
                    PublicDef.SendMessage(box.Handle, 0x102, (IntPtr)13, IntPtr.Zero);
                }
            }
            finally
            {
                // Standard error goes back to the saved descriptor before the trace file is read.
                dup2(stderr, 2);
                Environment.SetEnvironmentVariable("PENFEP_TRACE", null);
                PublicDef.Context.IsHasBenInput = false;
            }
            string[] calls = File.ReadAllLines(trace);
            Assert.Contains("penfep: OpenWTen", calls);
            Assert.Contains("penfep: HideWTen", calls);
        }
    }
}
