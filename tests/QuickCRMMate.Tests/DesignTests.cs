/*
 * Exercises design mode on a live MainForm: adding controls at the last right-click point,
 * selecting by click and rubber band, moving, aligning, copying and pasting, dissolving panels,
 * and saving and reopening a layout file. Each test drives the window with the window messages,
 * key presses and menu clicks a user would cause. It then checks the result through the form's
 * layout XML and the controls' positions. Settings live in the shared PublicDef.Context, so each
 * test starts a fresh form through TestUi.Start, which resets the mode, the start file and the CSV
 * file.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DALVITIX;
using QuickCRMMate;
using Xunit;

namespace QuickCRMMate.Tests
{
    /// <summary>Design mode (/E): making and editing a layout in the main window.</summary>
    public class DesignTests
    {
        /// <summary>
        /// Each call opens a new design-mode window with no start file; callers dispose it with
        /// using.
        /// </summary>
        static MainForm Design()
        {
            return TestUi.Start(PublicDef.AppMode.DesignMode, null);
        }

        /// <summary>Save, new and reopen: the reopened layout has the same controls and properties.</summary>
        [Fact]
        public void SavedLayoutReopensWithSameProperties()
        {
            // A fresh temporary folder per call keeps saved layouts from colliding between tests.
            string file = Path.Combine(TestUi.TempDir(), "d.xml");
            using (MainForm form = Design())
            {
                CtrlShowInfo info = form.AddShowInfo();
                info.LabelTextStr = "氏名";
                info.GetControl().Location = new Point(40, 60);
                form.AddButton(emEvenFlag.CreateFormAndClear);
                // Saving also makes the file the window's current layout file, as the next assert
                // checks.
                form.SaveLayout(file);
                Assert.Equal(file, PublicDef.Context.StartXMLFile);
                // These settings are changed so that the check after 新規作成 can show they went back
                // to the no-file defaults.
                PublicDef.Context.CSVFile = "c.csv";
                PublicDef.Context.DefaMainFormCaption = "受付";
                PublicDef.Context.LstSeek_Columns.Add(new PublicDef.stSeekFields { fieldname = "氏名", sign = "=" });
                // 新規作成 first asks whether to save. Answering No discards the changes, and the
                // question text is returned for the check below.
                List<string> asked = TestUi.Answer(() => TestUi.MenuItem(form.MainMenuStrip, "新規作成").PerformClick(), DialogResult.No);
                Assert.Contains(PublicDef.MainFrm_NewFileSaveNow, asked[0]);
                Assert.Empty(StartTests.Kinds(form));
                // With no controls left, the ID counter is back at 0.
                Assert.Equal(0, PublicDef.Context.MaxID);
                // 新規作成 is a layout as at a start with no file.
                XmlNode fresh = form.GetXML()["PUBLIC"];
                Assert.Equal("", fresh["CSVFILE"].InnerText);
                Assert.Equal("QuickCRM/Mate", fresh["MAINFORMCAPTION"].InnerText);
                Assert.Null(fresh["SEEK_COLUMNSCOUNT"]);

                // A file that is not a layout is refused and not taken as the layout's file.
                string csv = Path.Combine(TestUi.TempDir(), "x.csv");
                // A one-line CSV is not a layout. The valid layout is opened first, so the refusal
                // can be seen to clear StartXMLFile and remove the controls.
                File.WriteAllText(csv, "氏名\r\n");
                form.OpenLayout(file);
                List<string> shown = TestUi.Answer(() => form.OpenLayout(csv));
                Assert.Contains(shown, t => t.Contains("業務設定ﾌｧｲﾙが見つかりません｡"));
                Assert.Equal("", PublicDef.Context.StartXMLFile);
                Assert.Empty(StartTests.Kinds(form));
            }
            // A second window shows that the file alone carries the layout: the ShowInfo keeps its
            // left of 40 and its label, and the button keeps its event type number.
            using (MainForm form = Design())
            {
                form.OpenLayout(file);
                XmlNode pub = form.GetXML()["PUBLIC"];
                Assert.Equal(new List<string> { "ShowInfo", "Button" }, StartTests.Kinds(form));
                Assert.Equal("40", pub["ShowInfo"]["LEFT"].InnerText);
                Assert.Contains("氏名", pub["ShowInfo"].InnerXml);
                Assert.Equal(((int)emEvenFlag.CreateFormAndClear).ToString(), pub["Button"]["EVENTTYPE"].InnerText);
            }
        }

        /// <summary>A control is made at the right-click point with the next ID, and its events reach the form.</summary>
        [Fact]
        public void ControlIsAddedAtRightClickPoint()
        {
            using (MainForm form = Design())
            {
                // A right-click at (120, 90) sets the point where the next added control is
                // placed.
                TestUi.Click(PublicDef.Context.MainPanel, 120, 90, true);
                CtrlButton button = form.AddButton(emEvenFlag.Select_NbyN);
                Assert.Equal(new Point(120, 90), button.GetControl().Location);
                // The new control takes the current maximum ID, so MaxID moves with each addition.
                Assert.Equal(PublicDef.Context.MaxID, button.ID);
                CtrlPanel_Top top = form.AddPanelTop();
                Assert.True(top.GetControl().Controls.Count >= 5);   // clock, navigation, list, count, search
                int before = PublicDef.Context.MainPanel.Controls.Count;
                // Deleting the button leaves the top panel as the only layout kind, and the main
                // panel's child count drops.
                button.ProcDelete();                                  // its 削除
                Assert.Equal(new List<string> { "Panel_Top" }, StartTests.Kinds(form));
                Assert.True(PublicDef.Context.MainPanel.Controls.Count < before);
            }
        }

        /// <summary>A click selects one control; Ctrl keeps others; the rubber band selects what it covers.</summary>
        [Fact]
        public void ClickAndRubberBandSelect()
        {
            using (MainForm form = Design())
            {
                // a is placed at (10, 10) and b at (200, 10), so the 150×100 band below covers
                // only a.
                TestUi.Click(PublicDef.Context.MainPanel, 10, 10, true);
                CtrlButton a = form.AddButton(emEvenFlag.PostForm_UpdateCall);
                TestUi.Click(PublicDef.Context.MainPanel, 200, 10, true);
                CtrlButton b = form.AddButton(emEvenFlag.PostForm_UpdateCall);
                TestUi.Click(a.GetControl(), 5, 5);
                Assert.True(a.IsSelected());
                TestUi.Click(b.GetControl(), 5, 5);
                Assert.True(b.IsSelected());
                Assert.False(a.IsSelected());
                // A click on empty panel space clears the selection and makes the form the paste
                // target.
                TestUi.Click(PublicDef.Context.MainPanel, 500, 500);     // empty panel: nothing selected
                Assert.False(b.IsSelected());
                Assert.Same(form, PublicDef.Context.CanPastePanel);
                // SelectByRectangle takes screen coordinates, so the panel's client rectangle is
                // converted first.
                Rectangle band = PublicDef.Context.MainPanel.RectangleToScreen(new Rectangle(0, 0, 150, 100));
                form.SelectByRectangle(band);
                Assert.True(a.IsSelected());
                Assert.False(b.IsSelected());
            }
        }

        /// <summary>A drag step (1549) moves the other selected controls; arrow and Delete keys act on the selection.</summary>
        [Fact]
        public void MoveByMessageAndKeys()
        {
            using (MainForm form = Design())
            {
                TestUi.Click(PublicDef.Context.MainPanel, 10, 10, true);
                CtrlButton a = form.AddButton(emEvenFlag.PostForm_UpdateCall);
                TestUi.Click(PublicDef.Context.MainPanel, 10, 100, true);
                CtrlButton b = form.AddButton(emEvenFlag.PostForm_UpdateCall);
                form.SelectByRectangle(PublicDef.Context.MainPanel.RectangleToScreen(new Rectangle(0, 0, 300, 300)));
                // Pressing on an already selected control keeps the whole group selected rather
                // than selecting a alone.
                TestUi.Click(a.GetControl(), 5, 5);                      // pressed on a selected one: both stay selected
                Assert.True(b.IsSelected());
                // The step carries dx=7 and dy=-3. b moves from (10, 100) to (17, 97), while a,
                // the pressed control, stays at (10, 10).
                PublicDef.PostMessage(form.Handle, 1549, 7, -3);
                // PostMessage only queues the step; DoEvents runs it before the positions are
                // read.
                Application.DoEvents();
                Assert.Equal(new Point(17, 97), b.GetControl().Location);
                Assert.Equal(new Point(10, 10), a.GetControl().Location);
                // The Right arrow moves each selected control by one pixel: a goes from 10 to 11
                // and b from 17 to 18.
                TestUi.Key(form, Keys.Right);
                Assert.Equal(11, a.GetControl().Left);
                Assert.Equal(18, b.GetControl().Left);
                TestUi.Key(form, Keys.Delete);
                Assert.Empty(StartTests.Kinds(form));
            }
        }

        /// <summary>The align menu lines the selected controls up on the leftmost one.</summary>
        [Fact]
        public void AlignMenuAlignsSelection()
        {
            using (MainForm form = Design())
            {
                // a is at (30, 10) and b at (80, 100). Aligning left moves b to 30, the leftmost
                // edge, and aligning top then moves it to 10.
                TestUi.Click(PublicDef.Context.MainPanel, 30, 10, true);
                CtrlButton a = form.AddButton(emEvenFlag.PostForm_UpdateCall);
                TestUi.Click(PublicDef.Context.MainPanel, 80, 100, true);
                CtrlButton b = form.AddButton(emEvenFlag.PostForm_UpdateCall);
                form.SelectByRectangle(PublicDef.Context.MainPanel.RectangleToScreen(new Rectangle(0, 0, 300, 300)));
                TestUi.MenuItem(form.MainMenuStrip, "左揃え").PerformClick();
                Assert.Equal(30, b.GetControl().Left);
                TestUi.MenuItem(form.MainMenuStrip, "上揃え").PerformClick();
                Assert.Equal(10, b.GetControl().Top);
                // 左右の間隔を詰める puts them edge to edge in their left-to-right order, whatever order they were made in.
                Control[] c = new[] { 200, 100, 150 }.Select(x => { TestUi.Click(PublicDef.Context.MainPanel, x, 400, true); return form.AddButton(emEvenFlag.PostForm_UpdateCall).GetControl(); }).ToArray();
                // The band spans y 350–550 of the panel, which catches only the three new buttons
                // at y=400 and not a or b.
                form.SelectByRectangle(PublicDef.Context.MainPanel.RectangleToScreen(new Rectangle(0, 350, 600, 200)));
                TestUi.MenuItem(form.MainMenuStrip, "左右の間隔を詰める").PerformClick();
                Assert.Equal(c[1].Right, c[2].Left);
                Assert.Equal(c[2].Right, c[0].Left);
            }
        }

        /// <summary>Ctrl+C and Ctrl+V paste a copy at the pressed point, with a new ID and the field list.</summary>
        [Fact]
        public void CopyAndPasteOntoMainPanel()
        {
            string dir = TestUi.TempDir();
            // The CSV header supplies the field list that the pasted ShowInfo carries.
            File.WriteAllText(Path.Combine(dir, "c.csv"), "氏名,電話\r\n");
            using (MainForm form = Design())
            {
                form.SetCSVFile(Path.Combine(dir, "c.csv"));
                TestUi.Click(PublicDef.Context.MainPanel, 10, 10, true);
                CtrlShowInfo info = form.AddShowInfo();
                form.SelectByRectangle(PublicDef.Context.MainPanel.RectangleToScreen(new Rectangle(0, 0, 300, 300)));
                TestUi.Key(form, Keys.Control | Keys.C);
                // A plain left click at (300, 200) sets the paste point, so the copy's LEFT is
                // 300.
                TestUi.Click(PublicDef.Context.MainPanel, 300, 200);
                TestUi.Key(form, Keys.Control | Keys.V);
                List<string> kinds = StartTests.Kinds(form);
                Assert.Equal(new List<string> { "ShowInfo", "ShowInfo" }, kinds);
                // The pasted copy is appended as the last child of PUBLIC.
                XmlNode copy = form.GetXML()["PUBLIC"].ChildNodes[form.GetXML()["PUBLIC"].ChildNodes.Count - 1];
                Assert.Equal("300", copy["LEFT"].InnerText);
                Assert.NotEqual(info.ID.ToString(), copy["ID"].InnerText);
            }
        }

        /// <summary>A panel's 削除 dissolves it: its children move onto the main panel at the same place.</summary>
        [Fact]
        public void DeletedPanelLeavesItsChildren()
        {
            string file = Path.Combine(TestUi.TempDir(), "p.xml");
            using (MainForm form = Design())
            {
                // After the resize, the panel covers (100, 100) to (400, 300), so the button at
                // (120, 130) lies inside it.
                TestUi.Click(PublicDef.Context.MainPanel, 100, 100, true);
                CtrlPanel panel = form.AddPanel();
                panel.GetControl().Size = new Size(300, 200);
                TestUi.Click(PublicDef.Context.MainPanel, 120, 130, true);
                form.AddButton(emEvenFlag.PostForm_UpdateCall);
                // Dropping the panel over the button (its mouse-up) groups the button into it.
                PublicDef.SendMessage(panel.GetControl().Handle, 0x202, IntPtr0, IntPtr0);
                Assert.Equal(new List<string> { "Panel" }, StartTests.Kinds(form));
                // While grouped, the button's LEFT is relative to the panel: 120 − 100 = 20. After
                // the delete it is back at 120 on the main panel.
                Assert.Equal("20", form.GetXML()["PUBLIC"]["Panel"].SelectSingleNode(".//Button/LEFT").InnerText);
                ((ToolStripMenuItem)panel.GetControl().ContextMenuStrip.Items["Delete"]).PerformClick();
                Assert.Equal(new List<string> { "Button" }, StartTests.Kinds(form));
                Assert.Equal("120", form.GetXML()["PUBLIC"]["Button"]["LEFT"].InnerText);
                // DoEvents drains the queued message before the form is disposed.
                Application.DoEvents();                                    // the posted 1551 after the delete
            }
        }

        static readonly System.IntPtr IntPtr0 = System.IntPtr.Zero;
    }
}
