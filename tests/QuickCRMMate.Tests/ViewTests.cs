using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DALVITIX;
using QuickCRMMate;
using Xunit;

namespace QuickCRMMate.Tests
{
    /// <summary>View mode (/R): the customer CSV on the screen, moving, registering, clearing, history.</summary>
    public class ViewTests
    {
        static void Press(Button b)
        {
            b.PerformClick();
        }

        /// <summary>At start the first customer is shown with its position and the record count.</summary>
        [Fact]
        public void OpensOnFirstCustomer()
        {
            using (ViewFixture v = new ViewFixture())
            {
                Assert.Equal("山田太郎", v.Field("氏名").InputBox.Text);
                Assert.Equal("0311112222", v.Field("電話").InputBox.Text);
                Assert.Contains(TestUi.All(PublicDef.Context.MainPanel).OfType<TextBox>(), t => t.Text == "1/3");
                Assert.Equal(3, PublicDef.Context.LstCSVData.Count);
            }
        }

        /// <summary>The navigation buttons move through the list and stop at both ends; the record count stays shown.</summary>
        [Fact]
        public void NavigationStopsAtTheEnds()
        {
            using (ViewFixture v = new ViewFixture())
            {
                DataNavigation nav = TestUi.All(PublicDef.Context.MainPanel).OfType<DataNavigation>().First();
                Button[] buttons = TestUi.All(nav).OfType<Button>().OrderBy(b => b.Left).ToArray();   // first, previous, next, last
                Press(buttons[1]);
                Assert.Equal("山田太郎", v.Field("氏名").InputBox.Text);
                Press(buttons[2]);
                Assert.Equal("佐藤花子", v.Field("氏名").InputBox.Text);
                Press(buttons[3]);
                Press(buttons[2]);
                Assert.Equal("鈴木一郎", v.Field("氏名").InputBox.Text);
                Assert.Equal(2, v.Form.CurRowIndex);
                Assert.Equal("3", v.Field("レコード").InputBox.Text);
                Press(buttons[0]);
                Assert.Equal(0, v.Form.CurRowIndex);
            }
        }

        /// <summary>登録 writes the entry into the current row of the CSV and adds a call-history row that the history list shows.</summary>
        [Fact]
        public void RegisterUpdatesRowAndAddsHistory()
        {
            using (ViewFixture v = new ViewFixture(emEvenFlag.PostForm_UpdateCall))
            {
                v.Field("結果").InputBox.Text = "不在";
                Press(v.Button("登録"));
                Assert.Contains(v.CsvLines(), l => l.StartsWith("\"山田太郎\",\"0311112222\",\"不在\",\"1\""));
                Assert.Equal(4, v.CsvLines().Length);
                string[] history = v.HistoryLines();
                Assert.Equal(2, history.Length);
                Assert.Contains("不在", history[1]);
                DataGridView list = TestUi.All(PublicDef.Context.MainPanel).OfType<DataGridView>().First();
                Assert.Equal(1, list.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                // A double-click on a history row shows that row's customer.
                v.Form.ProcOnCtrlEvent(PublicDef.En_lvDoubleClkSelectIndex, null, new PublicDef.clsTblEventMeno { InBoundMasterTblSysID = 3 }, 0, list);
                Assert.Equal("鈴木一郎", v.Field("氏名").InputBox.Text);
            }
        }

        /// <summary>With 登録前確認 set, a call-result button asks with its own text, 登録 with the plain question; No registers nothing.</summary>
        [Fact]
        public void QuestionBeforeRegistering()
        {
            Action<XmlDocument> ask = doc =>
            {
                foreach (XmlElement button in doc.SelectNodes("/*/PUBLIC/Button")) button["BEFOREPOST"].InnerText = "1";
            };
            using (ViewFixture v = new ViewFixture(ask, emEvenFlag.PostForm_UpdateCall_bespeak, emEvenFlag.PostForm_UpdateCall))
            {
                string[] before = v.CsvLines();
                List<string> shown = TestUi.Answer(() => Press(v.Button("通話結果")), DialogResult.No);
                Assert.Contains(shown, s => s.Contains("通話結果" + PublicDef.Before_Post_Info2));
                shown = TestUi.Answer(() => Press(v.Button("登録")), DialogResult.No);
                Assert.Contains(shown, s => s.Contains(PublicDef.Before_Post_Info));
                Assert.Equal(before, v.CsvLines());
            }
        }

        /// <summary>A required field left empty stops the registration with the field's message.</summary>
        [Fact]
        public void EmptyRequiredFieldRefusesRegistration()
        {
            using (ViewFixture v = new ViewFixture(doc => ViewFixture.FieldNode(doc, "電話")["MUSTINPUT"].InnerText = "True", emEvenFlag.PostForm_UpdateCall))
            {
                string[] before = v.CsvLines();
                v.Field("電話").InputBox.Text = "";
                List<string> shown = TestUi.Answer(() => Press(v.Button("登録")));
                Assert.Contains(shown, s => s.Contains("入力してください"));
                Assert.Equal(before, v.CsvLines());
                Assert.Single(v.HistoryLines());      // the header only
            }
        }

        /// <summary>Update (重複確認・更新) refuses a duplicate when told to, else updates the row with no history; append adds a row.</summary>
        [Fact]
        public void UpdateRefusesDuplicateAndAppendAddsRow()
        {
            Action<XmlDocument> repeatOnPhone = doc =>
            {
                XmlElement button = (XmlElement)doc.SelectSingleNode("/*/PUBLIC/Button");
                button["CHECKREPEATFIELDSCOUNT"].InnerText = "1";
                XmlElement items = (XmlElement)(button["CHECKREPEATITEMS"] ?? button.AppendChild(doc.CreateElement("CHECKREPEATITEMS")));
                foreach (string[] kv in new[] { new[] { "FIELDNAME0", "電話" }, new[] { "ISOR0", "False" }, new[] { "ORID0", "0" } })
                    items.AppendChild(doc.CreateElement(kv[0])).InnerText = kv[1];
                button["ISREPEATNOTPOST"].InnerText = "1";
            };
            using (ViewFixture v = new ViewFixture(repeatOnPhone, emEvenFlag.UpdateData))
            {
                v.Field("電話").InputBox.Text = "0622223333";            // 佐藤花子's number
                List<string> shown = TestUi.Answer(() => Press(v.Button("重複確認・更新")));
                Assert.Contains(shown, s => s.Contains(PublicDef.RecordRepeat));
                Assert.DoesNotContain(v.CsvLines(), l => l.StartsWith("\"山田太郎\",\"0622223333\""));
                v.Field("電話").InputBox.Text = "0399999999";
                Press(v.Button("重複確認・更新"));
                Assert.Contains(v.CsvLines(), l => l.StartsWith("\"山田太郎\",\"0399999999\""));
                Assert.Single(v.HistoryLines());      // the header only

                v.Field("氏名").InputBox.Text = "高橋";
                v.Form.PostData(new PublicDef.clsTblEventMeno { IsAppend = true }, true);
                Assert.Equal(5, v.CsvLines().Length);
                Assert.StartsWith("\"高橋\"", v.CsvLines()[4]);
                Assert.Equal(3, v.Form.CurRowIndex);
            }
        }

        /// <summary>The duplicate rule: fields with one orid must all match; any orid group matching is a duplicate; the current row and empty entries never match.</summary>
        [Fact]
        public void DuplicateRuleGroupsByOrid()
        {
            using (ViewFixture v = new ViewFixture())
            {
                Func<string, string, UpdateDataItem> item = (f, t) => new UpdateDataItem(f, t, UpdateDataItem.ItemType.String, -1) { TextStr = t };
                Func<string, int, PublicDef.stFieldsRepeatInfo> rule = (f, orid) => new PublicDef.stFieldsRepeatInfo { fieldname = f, orid = orid };
                List<UpdateDataItem> entry = new List<UpdateDataItem> { item("氏名", "佐藤花子"), item("電話", "0000") };
                Assert.False(MainForm.IsRepeat(entry, new ArrayList { rule("氏名", 0), rule("電話", 0) }, 0));
                Assert.True(MainForm.IsRepeat(entry, new ArrayList { rule("氏名", 0), rule("電話", 1) }, 0));
                Assert.False(MainForm.IsRepeat(entry, new ArrayList { rule("氏名", 0) }, 1));
                Assert.False(MainForm.IsRepeat(new List<UpdateDataItem> { item("結果", "") }, new ArrayList { rule("結果", 0) }, -1));
            }
        }

        /// <summary>クリア empties the fields.</summary>
        [Fact]
        public void ClearEmptiesFields()
        {
            using (ViewFixture v = new ViewFixture(emEvenFlag.CreateFormAndClear))
            {
                Press(v.Button("クリア"));
                Assert.Equal("", v.Field("氏名").InputBox.Text);
                Assert.Equal("", v.Field("電話").InputBox.Text);
            }
        }

        /// <summary>Enter in a field with a read field shows the first customer with that value, or says none was found.</summary>
        [Fact]
        public void EnterLooksUpCustomer()
        {
            using (ViewFixture v = new ViewFixture(doc => ViewFixture.FieldNode(doc, "電話")["REFERENCEFIELD"].InnerText = "電話"))
            {
                MaskedTextBox box = v.Field("電話").InputBox;
                box.Text = "0533334444";
                PublicDef.SendMessage(box.Handle, 0x102, (IntPtr)13, IntPtr.Zero);
                Assert.Equal("鈴木一郎", v.Field("氏名").InputBox.Text);
                box.Text = "999";
                List<string> shown = TestUi.Answer(() => PublicDef.SendMessage(box.Handle, 0x102, (IntPtr)13, IntPtr.Zero));
                Assert.Contains(shown, s => s.Contains(PublicDef.ReSelectRecord));
                Assert.Equal(2, v.Form.CurRowIndex);
            }
        }

        /// <summary>The header's clock shows the current time in view mode.</summary>
        [Fact]
        public void ClockRuns()
        {
            using (ViewFixture v = new ViewFixture())
            {
                Label clock = TestUi.All(PublicDef.Context.MainPanel).OfType<Label>().First(l => l.Text.StartsWith("現在時刻"));
                string first = clock.Text;
                DateTime shown = DateTime.Parse(first.Substring(first.IndexOf(':') + 1));
                Assert.InRange((DateTime.Now - shown).TotalSeconds, -2, 2);
                DateTime until = DateTime.Now.AddSeconds(2.5);
                while (DateTime.Now < until && clock.Text == first) Application.DoEvents();
                Assert.NotEqual(first, clock.Text);
            }
        }
    }
}
