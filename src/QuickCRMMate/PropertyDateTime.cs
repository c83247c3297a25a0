/*
 * A modal dialog that sets up a date field on a layout. It covers the label's text, font, colours,
 * position and length, the display and posting formats, the target fields for the date and the
 * weekday, the initial value, several flags and the tab order. Most properties read and write a
 * control directly. The two target-field setters only store names, and the Load handler later
 * fills both field lists from LstUpdateTable and selects those names, so the caller must set the
 * list and the names before showing the dialog. The font and colour buttons pass the current value
 * to PublicDef.Context's pickers and store the result on a preview label that the matching
 * properties read back.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace QuickCRMMate
{
    /// <summary>
    /// 日付項目の設定画面
    /// </summary>
    public class PropertyDateTime : BaseForm
    {
        private TextBox txtbTitle;
        private Label lblTitleFont;
        private Label clblFont;
        private RadioButton rdbtnlblbordertop;
        private RadioButton rdbtnlblborderleft;
        private NumericUpDown nudNumLblLen;
        private ComboBox cboTimeFormat;
        private ComboBox cboPostTimeFormat;
        private CheckBox cbHaveWeek;
        private ComboBox cbxDateTimeField;
        private ComboBox cbxWeekField;
        private CheckBox cbInitIsNow;
        private DateTimePicker dtpInitDate;
        private CheckBox cbInitIsEmpty;
        private CheckBox cbInputHint;
        private CheckBox cbMustInput;
        private CheckBox cbIsHide;
        private NumericUpDown nudTabIndex;
        private Label lblID;
        /// <summary>
        /// Each element's ToString() becomes a choice in both field lists. When this is null, the
        /// lists hold only the blank entry.
        /// </summary>
        private ArrayList lstupdatetable;
        /// <summary>
        /// These hold the requested field names until Load runs. The combo boxes have no items
        /// before then, so the names cannot be selected yet.
        /// </summary>
        private string mDateTimeField = "";
        private string mWeekField = "";

        public PropertyDateTime()
        {
            Text = "日付設定";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(430, 395);

            AddLabel("ラベル", 12, 15);
            txtbTitle = new TextBox();
            txtbTitle.Location = new Point(110, 12);
            txtbTitle.Width = 150;
            lblTitleFont = new Label();
            lblTitleFont.Text = "ラベルフォント";
            lblTitleFont.AutoSize = true;
            lblTitleFont.Location = new Point(270, 15);
            // Each delegate passes the preview label's current value to the picker and writes back
            // what it returns. LabelFont, LabelForeColor and LabelBackColor then read that label.
            AddButton("フォント", 270, 35, delegate { lblTitleFont.Font = PublicDef.Context.GetFont(lblTitleFont.Font); });
            AddButton("文字色", 345, 35, delegate { lblTitleFont.ForeColor = PublicDef.Context.GetColor(lblTitleFont.ForeColor); });
            AddButton("背景色", 345, 62, delegate { lblTitleFont.BackColor = PublicDef.Context.GetColor(lblTitleFont.BackColor); });
            rdbtnlblbordertop = new RadioButton();
            rdbtnlblbordertop.Text = "上";
            rdbtnlblbordertop.Location = new Point(110, 40);
            rdbtnlblbordertop.Width = 50;
            rdbtnlblborderleft = new RadioButton();
            rdbtnlblborderleft.Text = "左";
            rdbtnlblborderleft.Location = new Point(165, 40);
            rdbtnlblborderleft.Width = 50;
            // "Left" is checked by default, so lblAlign reads 1 unless the caller sets it
            // otherwise.
            rdbtnlblborderleft.Checked = true;
            AddLabel("ラベル位置", 12, 44);
            AddLabel("ラベル文字数", 12, 72);
            nudNumLblLen = new NumericUpDown();
            nudNumLblLen.Location = new Point(110, 70);
            // The default NumericUpDown range of 0 to 100 matches the clamp in NumLblLen.
            nudNumLblLen.Width = 60;

            AddLabel("表示書式", 12, 102);
            cboTimeFormat = new ComboBox();
            // The format combo boxes keep the editable style, so a user can type a pattern that is
            // not listed. TimeFormat and PostTimeFormat return the typed text as it is.
            cboTimeFormat.Items.AddRange(new object[] { "yyyy年MM月dd日", "yyyy/MM/dd", "平成yy年MM月dd日", "平成yy年MM月dd日 dddd", "HH:mm:ss", "HH:mm" });
            cboTimeFormat.Location = new Point(110, 99);
            cboTimeFormat.Width = 150;
            AddLabel("登録書式", 12, 130);
            cboPostTimeFormat = new ComboBox();
            cboPostTimeFormat.Items.AddRange(new object[] { "yyyy/MM/dd", "yyyyMMdd", "yyyy/MM/dd HH:mm:ss", "HH:mm:ss", "HH:mm" });
            cboPostTimeFormat.Location = new Point(110, 127);
            cboPostTimeFormat.Width = 150;
            clblFont = new Label();
            clblFont.Text = "フォント";
            clblFont.AutoSize = true;
            clblFont.Location = new Point(270, 102);
            AddButton("フォント", 345, 97, delegate { clblFont.Font = PublicDef.Context.GetFont(clblFont.Font); });

            AddLabel("登録項目", 12, 158);
            cbxDateTimeField = new ComboBox();
            // The field combo boxes are DropDownList, so their Text is always a listed field name
            // or the blank entry.
            cbxDateTimeField.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxDateTimeField.Location = new Point(110, 155);
            cbxDateTimeField.Width = 150;
            cbHaveWeek = new CheckBox();
            cbHaveWeek.Text = "曜日を登録する";
            cbHaveWeek.Location = new Point(270, 157);
            cbHaveWeek.AutoSize = true;
            AddLabel("曜日登録項目", 12, 186);
            cbxWeekField = new ComboBox();
            cbxWeekField.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxWeekField.Location = new Point(110, 183);
            cbxWeekField.Width = 150;

            cbInitIsNow = new CheckBox();
            cbInitIsNow.Text = "初期値は現在日時";
            cbInitIsNow.Location = new Point(12, 215);
            cbInitIsNow.AutoSize = true;
            dtpInitDate = new DateTimePicker();
            dtpInitDate.Location = new Point(180, 212);
            dtpInitDate.Width = 150;
            cbInitIsEmpty = new CheckBox();
            cbInitIsEmpty.Text = "初期値は空白";
            cbInitIsEmpty.Location = new Point(12, 243);
            cbInitIsEmpty.AutoSize = true;
            cbInputHint = new CheckBox();
            cbInputHint.Text = "入力ヒント";
            cbInputHint.Location = new Point(12, 271);
            cbInputHint.AutoSize = true;
            cbMustInput = new CheckBox();
            cbMustInput.Text = "必須入力";
            cbMustInput.Location = new Point(150, 271);
            cbMustInput.AutoSize = true;
            cbIsHide = new CheckBox();
            cbIsHide.Text = "非表示";
            cbIsHide.Location = new Point(270, 271);
            cbIsHide.AutoSize = true;
            AddLabel("タブ順", 12, 302);
            nudTabIndex = new NumericUpDown();
            // The maximum is raised to 9999 to match the clamp in MTabIndex. Without it, setting a
            // value above 100 would go beyond the default range.
            nudTabIndex.Maximum = 9999;
            nudTabIndex.Location = new Point(110, 300);
            nudTabIndex.Width = 80;
            lblID = new Label();
            lblID.AutoSize = true;
            lblID.Location = new Point(270, 302);

            // A null handler is passed because OK and Cancel close the dialog purely through
            // DialogResult.
            Button cbtnOK = AddButton("OK", 260, 355, null);
            cbtnOK.DialogResult = DialogResult.OK;
            Button cbtnCancel = AddButton("キャンセル", 340, 355, null);
            cbtnCancel.DialogResult = DialogResult.Cancel;
            // The labels and buttons made by AddLabel and AddButton are already in Controls, so
            // only the remaining controls are added here.
            Controls.AddRange(new Control[] { txtbTitle, lblTitleFont, rdbtnlblbordertop, rdbtnlblborderleft, nudNumLblLen,
                cboTimeFormat, cboPostTimeFormat, clblFont, cbxDateTimeField, cbHaveWeek, cbxWeekField,
                cbInitIsNow, dtpInitDate, cbInitIsEmpty, cbInputHint, cbMustInput, cbIsHide, nudTabIndex, lblID });
            AcceptButton = cbtnOK;
            CancelButton = cbtnCancel;
            Load += new EventHandler(PropertyDateTime_Load);
        }

        /// <summary>
        /// AddLabel creates a static caption and adds it straight to the form without keeping a
        /// reference.
        /// </summary>
        private void AddLabel(string _text, int _left, int _top)
        {
            Label lbl = new Label();
            lbl.Text = _text;
            lbl.AutoSize = true;
            lbl.Location = new Point(_left, _top);
            Controls.Add(lbl);
        }

        /// <summary>
        /// AddButton creates a 72-pixel-wide button, attaches the click handler if one is given,
        /// adds the button to the form and returns it so the caller can set its DialogResult.
        /// </summary>
        private Button AddButton(string _text, int _left, int _top, EventHandler _click)
        {
            Button btn = new Button();
            btn.Text = _text;
            btn.Location = new Point(_left, _top);
            btn.Width = 72;
            if (_click != null) btn.Click += _click;
            Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// 登録項目の一覧を表示する（LstUpdateTable は表示前に設定すること）
        /// </summary>
        private void PropertyDateTime_Load(object sender, EventArgs e)
        {
            // Both lists are rebuilt on each Load. The first entry is blank so that "no field" can
            // be chosen, and then the getters return "".
            foreach (ComboBox cbx in new ComboBox[] { cbxDateTimeField, cbxWeekField })
            {
                cbx.Items.Clear();
                cbx.Items.Add("");
                if (lstupdatetable != null)
                    foreach (object field in lstupdatetable) cbx.Items.Add(field.ToString());
            }
            // A stored name that is missing from the list selects the blank entry. For example,
            // mDateTimeField "X" with a list of "A" and "B" gives "".
            cbxDateTimeField.SelectedItem = cbxDateTimeField.Items.Contains(mDateTimeField) ? mDateTimeField : "";
            cbxWeekField.SelectedItem = cbxWeekField.Items.Contains(mWeekField) ? mWeekField : "";
        }

        public ArrayList LstUpdateTable
        {
            get { return lstupdatetable; }
            set { lstupdatetable = value; }
        }
        public string TimeFormat
        {
            get { return cboTimeFormat.Text; }
            set { cboTimeFormat.Text = value; }
        }
        public string PostTimeFormat
        {
            get { return cboPostTimeFormat.Text; }
            set { cboPostTimeFormat.Text = value; }
        }
        public int ID
        {
            // This property is write-only. A value of 5 displays "ID: 5".
            set { lblID.Text = "ID: " + value.ToString(); }
        }
        public bool IsHaveWeek
        {
            get { return cbHaveWeek.Checked; }
            set { cbHaveWeek.Checked = value; }
        }
        public bool InitIsNow
        {
            get { return cbInitIsNow.Checked; }
            set { cbInitIsNow.Checked = value; }
        }
        public DateTime InitDate
        {
            get { return dtpInitDate.Value; }
            // A date outside the picker's MinDate–MaxDate range is ignored, and the picker keeps
            // its previous value, which is the time of construction by default.
            set { if (value >= dtpInitDate.MinDate && value <= dtpInitDate.MaxDate) dtpInitDate.Value = value; }
        }
        public int MTabIndex
        {
            get { return (int)nudTabIndex.Value; }
            // The value is clamped to the spinner's range. For example, -3 becomes 0 and 12000
            // becomes 9999.
            set { nudTabIndex.Value = Math.Min(Math.Max(value, 0), 9999); }
        }
        public bool InitIsEmpty
        {
            get { return cbInitIsEmpty.Checked; }
            set { cbInitIsEmpty.Checked = value; }
        }
        public Font TextFont
        {
            get { return clblFont.Font; }
            set { clblFont.Font = value; }
        }
        /// <summary>
        /// 曜日ありの時の日付登録項目
        /// </summary>
        public string Week_UpdateField1
        {
            // Week_UpdateField1 and DateTime_UpdateField share mDateTimeField and
            // cbxDateTimeField, so whichever is set last wins. Before Load the getter returns ""
            // because the list is still empty.
            get { return cbxDateTimeField.Text; }
            set { mDateTimeField = value; }
        }
        /// <summary>
        /// 曜日の登録項目
        /// </summary>
        public string Week_UpdateField2
        {
            // Like the date field, this getter reads the selection only after Load has filled the
            // list.
            get { return cbxWeekField.Text; }
            set { mWeekField = value; }
        }
        public string DateTime_UpdateField
        {
            get { return cbxDateTimeField.Text; }
            set { mDateTimeField = value; }
        }
        /// <summary>
        /// 1 = 項目の左、0 = 項目の上
        /// </summary>
        public int lblAlign
        {
            // A value of 1 selects the left position, and any other value selects the top. For
            // example, 2 gives the top position and then reads back as 0.
            get { return rdbtnlblborderleft.Checked ? 1 : 0; }
            set { if (value == 1) rdbtnlblborderleft.Checked = true; else rdbtnlblbordertop.Checked = true; }
        }
        public string TitileCapture
        {
            get { return txtbTitle.Text; }
            set { txtbTitle.Text = value; }
        }
        public Color LabelBackColor
        {
            get { return lblTitleFont.BackColor; }
            set { lblTitleFont.BackColor = value; }
        }
        public Font LabelFont
        {
            get { return lblTitleFont.Font; }
            set { lblTitleFont.Font = value; }
        }
        public Color LabelForeColor
        {
            get { return lblTitleFont.ForeColor; }
            set { lblTitleFont.ForeColor = value; }
        }
        public bool InputHint
        {
            get { return cbInputHint.Checked; }
            set { cbInputHint.Checked = value; }
        }
        public bool CBMustInput
        {
            get { return cbMustInput.Checked; }
            set { cbMustInput.Checked = value; }
        }
        public bool IsHide
        {
            get { return cbIsHide.Checked; }
            set { cbIsHide.Checked = value; }
        }
        public int NumLblLen
        {
            get { return (int)nudNumLblLen.Value; }
            // The value is clamped to 0–100, the spinner's default range. For example, 150 becomes
            // 100.
            set { nudNumLblLen.Value = Math.Min(Math.Max(value, 0), 100); }
        }
    }
}
