/*
 * A modal dialog for choosing one input format kind (none, date, zip code, phone or e-mail),
 * together with the date pattern and the zip-code mask that go with it. The constructor builds
 * every control in code. The public properties read and write those controls directly, so a caller
 * sets them before showing the dialog and reads them back after it closes with OK. All five radio
 * buttons share the form as their container, so checking one clears the others. なし stays checked
 * when no setter picks another kind.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuickCRMMate
{
    /// <summary>
    /// 入力項目の書式（日付・郵便番号・電話番号・メール）の設定画面
    /// </summary>
    public class PropertyTextBoxFormat : BaseForm
    {
        private RadioButton rbtnNone;
        private RadioButton rbtnDate;
        private RadioButton rbtnZipCode;
        private RadioButton rbtnPhone;
        private RadioButton rbtnEMail;
        private ComboBox cboTimeFormat;
        private TextBox txtZipCodeFormat;
        private Button cbtnOK;
        private Button cbtnCancel;

        public PropertyTextBoxFormat()
        {
            Text = "書式設定";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 190);
            // Radio buttons stack at x=12 in 28-pixel steps (12, 40, 68, 96, 124). The combo box
            // at y=38 and the text box at y=66 sit beside the 日付 and 郵便番号 rows.
            rbtnNone = NewRadio("なし", 12);
            rbtnDate = NewRadio("日付", 40);
            rbtnZipCode = NewRadio("郵便番号", 68);
            rbtnPhone = NewRadio("電話番号", 96);
            rbtnEMail = NewRadio("メール", 124);
            rbtnNone.Checked = true;
            cboTimeFormat = new ComboBox();
            // DropDownList allows only the four listed patterns. Selecting index 0 makes
            // yyyy-MM-dd the starting choice.
            cboTimeFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTimeFormat.Items.AddRange(new object[] { "yyyy-MM-dd", "yy-MM-dd", "MM-dd-yyyy", "dd-MM-yyyy" });
            cboTimeFormat.SelectedIndex = 0;
            cboTimeFormat.Location = new Point(110, 38);
            cboTimeFormat.Width = 175;
            txtZipCodeFormat = new TextBox();
            txtZipCodeFormat.Text = "000-0000";
            txtZipCodeFormat.Location = new Point(110, 66);
            txtZipCodeFormat.Width = 175;
            cbtnOK = new Button();
            cbtnOK.Text = "OK";
            cbtnOK.Location = new Point(130, 155);
            cbtnOK.DialogResult = DialogResult.OK;
            cbtnCancel = new Button();
            cbtnCancel.Text = "キャンセル";
            cbtnCancel.Location = new Point(210, 155);
            cbtnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { rbtnNone, rbtnDate, rbtnZipCode, rbtnPhone, rbtnEMail, cboTimeFormat, txtZipCodeFormat, cbtnOK, cbtnCancel });
            // Enter presses OK and Esc presses Cancel. The buttons' DialogResult values close a
            // ShowDialog call with that result.
            AcceptButton = cbtnOK;
            CancelButton = cbtnCancel;
        }

        private RadioButton NewRadio(string _text, int _top)
        {
            RadioButton rbtn = new RadioButton();
            rbtn.Text = _text;
            rbtn.Location = new Point(12, _top);
            rbtn.Width = 95;
            return rbtn;
        }

        public bool IsDateFormat
        {
            get { return rbtnDate.Checked; }
            // Setting false does nothing; a kind is cleared only by checking another one.
            set { if (value) rbtnDate.Checked = true; }
        }

        public string TimeFormat
        {
            get { return cboTimeFormat.Text; }
            // A pattern not in the list is ignored and the previous selection stays. For example,
            // "yyyy/MM/dd" leaves yyyy-MM-dd selected.
            set { if (cboTimeFormat.Items.Contains(value)) cboTimeFormat.SelectedItem = value; }
        }

        public bool IsZipCode
        {
            get { return rbtnZipCode.Checked; }
            set { if (value) rbtnZipCode.Checked = true; }
        }

        public string ZipCodeFormat
        {
            get { return txtZipCodeFormat.Text; }
            set { txtZipCodeFormat.Text = value; }
        }

        public bool IsPhone
        {
            get { return rbtnPhone.Checked; }
            set { if (value) rbtnPhone.Checked = true; }
        }

        public bool IsEMail
        {
            get { return rbtnEMail.Checked; }
            set { if (value) rbtnEMail.Checked = true; }
        }
    }
}
