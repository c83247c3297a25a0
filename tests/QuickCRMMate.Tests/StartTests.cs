/*
 * Checks that a layout holding one control of every kind, saved in design mode and given as the
 * start file in view mode, recreates all of them. Kinds reads the control element names under
 * PUBLIC in the layout XML. Other test classes also use it to list a window's controls.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using QuickCRMMate;
using Xunit;

namespace QuickCRMMate.Tests
{
    public class StartTests
    {
        /// <summary>
        /// These fourteen element names count as controls; other children of PUBLIC are skipped.
        /// </summary>
        internal static readonly string[] AllKinds = { "InputText", "PICTUREBOX", "Panel_RadioButton", "LabelUsua", "Button", "Panel",
            "Panel_Top", "Panel_Bottom", "Panel_ListView", "ShowInfo", "DateTime", "ComboBox", "Line", "ShowNowTime" };

        internal static List<string> Kinds(MainForm form)
        {
            List<string> kinds = new List<string>();
            foreach (XmlNode node in form.GetXML()["PUBLIC"].ChildNodes)
                if (System.Array.IndexOf(AllKinds, node.Name) >= 0) kinds.Add(node.Name);
            return kinds;
        }

        /// <summary>A layout with one control of each kind, saved and given at start, comes back whole.</summary>
        [Fact]
        public void LayoutGivenAtStartCreatesEveryControl()
        {
            string file = Path.Combine(TestUi.TempDir(), "layout.xml");
            using (MainForm design = TestUi.Start(PublicDef.AppMode.DesignMode, null))
            {
                design.AddInputText();
                // Adding an image or a radio-button group opens a dialog first. The list expected
                // below counts both controls even though their dialogs are cancelled.
                TestUi.Answer(() => design.AddImage(), System.Windows.Forms.DialogResult.Cancel);
                TestUi.Answer(() => design.AddRadioButton(), System.Windows.Forms.DialogResult.Cancel);
                design.AddLabel();
                design.AddButton(emEvenFlag.PostForm_UpdateCall);
                design.AddPanel();
                design.AddPanelTop();
                design.AddPanelBottom();
                design.AddPanelListView();
                design.AddShowInfo();
                design.AddDateTime();
                design.AddComboBox();
                design.AddLine(PublicDef.AllLineMode.horizontal);
                design.AddShowNowTime();
                design.SaveLayout(file);
            }
            using (MainForm view = TestUi.Start(PublicDef.AppMode.ViewMode, file))
            {
                List<string> kinds = Kinds(view);
                // Both lists are sorted because only the set of kinds matters, not their order in
                // the file.
                kinds.Sort();
                List<string> expected = new List<string>(AllKinds);
                expected.Sort();
                Assert.Equal(expected, kinds);
                // The test expects at least one child on the main panel for each of the fourteen
                // kinds.
                Assert.True(PublicDef.Context.MainPanel.Controls.Count >= AllKinds.Length);
            }
        }
    }
}
