/*
 * Tests three pieces on their own: column-click sorting of a ListView, the palette quantizer that
 * turns a 32-bit image into an 8-bit indexed one, and the XML round trip of the clock and line
 * controls. Each test builds its input by hand and checks the output values directly.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DALVITIX;
using QuickCRMMate;
using Xunit;

namespace QuickCRMMate.Tests
{
    public class NewClassTests
    {
        /// <summary>
        /// Reads one column's texts in the current item order, so a sort result can be compared as
        /// an array.
        /// </summary>
        static string[] Column(ListView lv, int column)
        {
            string[] texts = new string[lv.Items.Count];
            for (int i = 0; i < texts.Length; i++) texts[i] = lv.Items[i].SubItems[column].Text;
            return texts;
        }

        /// <summary>Numbers sort by value, text by text, and a second click reverses.</summary>
        [Fact]
        public void ListViewSortOrdersByNumberOrTextAndReverses()
        {
            ListView lv = new ListView();
            lv.CreateControl();   // as in the list dialog, where the view is on screen
            lv.Columns.Add("No");
            lv.Columns.Add("Name");
            foreach (string[] row in new[] { new[] { "10", "b" }, new[] { "9", "c" }, new[] { "100", "a" } })
                lv.Items.Add(new ListViewItem(row));
            // With true, the column compares by numeric value, so 9 < 10 < 100. The same call made
            // again flips the order to descending.
            ListViewSort.ColBasicSort(lv, null, new ColumnClickEventArgs(0), true);
            Assert.Equal(new[] { "9", "10", "100" }, Column(lv, 0));
            ListViewSort.ColBasicSort(lv, null, new ColumnClickEventArgs(0), true);
            Assert.Equal(new[] { "100", "10", "9" }, Column(lv, 0));
            // With false, the values compare as text, so "10" < "100" < "9".
            ListViewSort.ColBasicSort(lv, null, new ColumnClickEventArgs(0), false);
            Assert.Equal(new[] { "10", "100", "9" }, Column(lv, 0));
            ListViewSort.ColBasicSort(lv, null, new ColumnClickEventArgs(1), false);
            Assert.Equal(new[] { "a", "b", "c" }, Column(lv, 1));
        }

        /// <summary>The quantized image is 8-bit indexed, keeps its colours and transparency, and saves as GIF.</summary>
        [Fact]
        public void PaletteQuantizerGivesIndexedImageThatSavesAsGif()
        {
            // Row 0 tests an exact primary colour, a grey, full transparency and pure blue.
            Bitmap source = new Bitmap(4, 2, PixelFormat.Format32bppArgb);
            source.SetPixel(0, 0, Color.Red);
            source.SetPixel(1, 0, Color.FromArgb(128, 128, 128));
            source.SetPixel(2, 0, Color.Transparent);
            source.SetPixel(3, 0, Color.FromArgb(0, 0, 255));
            Bitmap result = new PaletteQuantizer().Quantize(source);
            Assert.Equal(PixelFormat.Format8bppIndexed, result.PixelFormat);
            Assert.Equal(Color.Red.ToArgb(), result.GetPixel(0, 0).ToArgb());
            Color grey = result.GetPixel(1, 0);
            // The grey may land on a nearby palette entry, so up to 4 levels of difference are
            // accepted as long as R, G and B stay equal.
            Assert.True(System.Math.Abs(grey.R - 128) <= 4 && grey.R == grey.G && grey.G == grey.B);
            Assert.Equal(0, result.GetPixel(2, 0).A);
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), result.GetPixel(3, 0).ToArgb());
            MemoryStream stream = new MemoryStream();
            // Saving to GIF and reading the stream back checks that the GIF encoder accepts the
            // indexed image.
            result.Save(stream, ImageFormat.Gif);
            stream.Position = 0;
            Assert.Equal(ImageFormat.Gif.Guid, Image.FromStream(stream).RawFormat.Guid);
        }

        /// <summary>The clock and the line come back from their saved XML with their settings.</summary>
        [Fact]
        public void ClockAndLineRoundTripThroughXml()
        {
            using (MainForm form = TestUi.Start(PublicDef.AppMode.DesignMode, null))
            {
                CtrlShowNowTime clock = form.AddShowNowTime();
                clock.LabelInfo = "時刻:";
                clock.TimeFormat = "HH時mm分";
                clock.GetControl().Location = new Point(30, 40);
                // The second clock is built at the origin, so any other location it ends up with
                // can only come from the XML.
                CtrlShowNowTime clock2 = new CtrlShowNowTime(PublicDef.Context.MainPanel, Point.Empty, false);
                clock2.SetXML(clock.GetXML(), PublicDef.Context.MainPanel);
                Assert.Equal(new Point(30, 40), clock2.GetControl().Location);
                Assert.Equal(clock.ID, clock2.ID);
                Assert.StartsWith("時刻:", clock2.GetControl().Text);
                Assert.EndsWith("分", clock2.GetControl().Text);

                CtrlLine line = form.AddLine(PublicDef.AllLineMode.vertical);
                XmlNode node = line.GetXML();
                // The node is edited before loading, so a width of 3 and a red colour can only
                // reach line2 through SetXML.
                node["LINEWIDE"].InnerText = "3";
                node["FORECOLOR"].InnerText = ColorTranslator.ToWin32(Color.Red).ToString();
                CtrlLine line2 = new CtrlLine(PublicDef.Context.MainPanel, Point.Empty, PublicDef.AllLineMode.horizontal);
                line2.SetXML(node, PublicDef.Context.MainPanel);
                XmlNode again = line2.GetXML();
                Assert.Equal("1", again["TYPE"].InnerText);
                Assert.Equal("3", again["LINEWIDE"].InnerText);
                Assert.Equal(node["FORECOLOR"].InnerText, again["FORECOLOR"].InnerText);
            }
        }
    }
}
