/*
 * A modal, fixed-size dialog that lets the user choose one of five pen input types from a
 * drop-down list. The caller sets BenInputType before showing it and reads the same property after
 * it closes. OK and Cancel close the dialog through their DialogResult values, and Enter and Esc
 * press them through AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuickCRMMate
{
    /// <summary>
    /// ペン入力タイプ設定画面
    /// </summary>
    public class PropertyBenInputType : BaseForm
    {
        private ComboBox cboBenInputType;
        private Button cbtnOK;
        private Button cbtnCancel;

        public PropertyBenInputType()
        {
            Text = "ペン入力";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 90);
            Label lblType = new Label();
            lblType.Text = "入力タイプ";
            lblType.Location = new Point(12, 17);
            lblType.AutoSize = true;
            cboBenInputType = new ComboBox();
            // DropDownList stops free typing, so the getter can only return one of the five listed
            // strings.
            cboBenInputType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboBenInputType.Items.AddRange(new object[] { "ユーザ定義", "テンキー", "計算機機能", "文字認識", "フルキーボード" });
            // Selecting the first item at construction means Text is never empty, even if the
            // caller sets nothing.
            cboBenInputType.SelectedIndex = 0;
            cboBenInputType.Location = new Point(90, 14);
            cboBenInputType.Width = 155;
            cbtnOK = new Button();
            cbtnOK.Text = "OK";
            cbtnOK.Location = new Point(90, 55);
            cbtnOK.DialogResult = DialogResult.OK;
            cbtnCancel = new Button();
            cbtnCancel.Text = "キャンセル";
            cbtnCancel.Location = new Point(170, 55);
            cbtnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblType, cboBenInputType, cbtnOK, cbtnCancel });
            AcceptButton = cbtnOK;
            CancelButton = cbtnCancel;
        }

        /// <summary>
        /// ペン入力タイプ（外側から設定、取得可能）
        /// </summary>
        public string BenInputType
        {
            get { return cboBenInputType.Text; }
            set
            {
                // A value that is not in the list, or null, gives an index of -1 and falls back to
                // the first item. For example, "テンキー" selects index 1 and "abc" selects index 0.
                int index = cboBenInputType.Items.IndexOf(value);
                cboBenInputType.SelectedIndex = index < 0 ? 0 : index;
            }
        }
    }
}
