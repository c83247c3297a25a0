/*
 * Runs a modal dialog that edits the settings of one input field: title text and style, input-area
 * colors and font, border and alignment, length and input-type checks, initial text, hide and edit
 * flags, a target CSV column and a tab order. The caller sets the public properties before showing
 * the dialog and reads them back after it closes. Most properties read and write a control
 * directly. Colors and fonts are picked through PublicDef.Context and shown on two sample labels,
 * which are also what the style properties return. On load the column list may be rebuilt and the
 * enable state of the dependent spinners is synced. Date, zip, phone and mail format settings are
 * held in fields and edited in a second dialog.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuickCRMMate
{
	public class PropertyShowInfo : BaseForm
	{
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btninputfont;
		private System.Windows.Forms.Button btninputbackcolor;
		private System.Windows.Forms.Button btninputforcolor;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.Button btnok;
		private System.Windows.Forms.ComboBox cmbupdatefield;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cmbime;
		private System.Windows.Forms.Label lblTitleFont;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btntitlefont;
		private System.Windows.Forms.Button btntitlebackcolor;
		private System.Windows.Forms.Button btntitleforecolor;
		private System.Windows.Forms.TextBox txtbTitle;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rdbtnbordertop;
		private System.Windows.Forms.RadioButton rdbtnborderleft;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Border code shared with the BorderStyle property: 0 is 3D, 1 is flat, 2 is none. The
		/// getter refreshes it from the radio buttons before returning it.
		/// </summary>
		private int borderstyle ;//共通
		/// <summary>
		/// Alignment code: 1 is left, 0 is top. The TextAlign getter refreshes it from the radio
		/// buttons.
		/// </summary>
		private int textalign;   //共通
		private System.Windows.Forms.Label lblID;
		private System.Windows.Forms.Label lblIDInfo;
		private System.Windows.Forms.NumericUpDown cnudCharCount;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.RadioButton rdbtnNone;
		private System.Windows.Forms.RadioButton rdbtnSingle;
		private System.Windows.Forms.RadioButton rdbtn3d;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox cbMustInput;
		private System.Windows.Forms.CheckBox cbIme;
		private System.Windows.Forms.CheckBox cbMustCount;
		private System.Windows.Forms.NumericUpDown numMustCount;
        private System.Windows.Forms.Label lblTabIndex;
        private NumericUpDown cnumTabIndex;
        private CheckBox cbKeepText;
        private NumericUpDown numMaxLength;
        private CheckBox cbRangeLength;
        /// <summary>
        /// Input-type text last given to MyInpAtr. The getter overwrites it with the combo text
        /// whenever an item is selected.
        /// </summary>
        private string myinpatr; //共通
        private Button btnAdvance;
        private CheckBox cbCanEdit;
        private NumericUpDown numMinLength;
        private Label label12;
        private Label label13;
        private TextBox txtbInitText;
        private CheckBox cbHide;
        private NumericUpDown numLblLength;
        private Label label4;
        private Label clblFont;
        /// <summary>
        /// These format settings have no control on this form. Only the caller and the options
        /// dialog opened in btnAdvance_Click change them.
        /// </summary>
        private bool isdateformat = false;
        private string timeformat;
        private bool misspecitydate = false;
        private string mspecitydateformat;
        private bool iszipcode = false;
        private string zipcodeformat;
        private bool isphone = false;
        private bool isemail = false;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary>
		/// Besides placing the controls, the layout sets defaults the properties depend on. Left
		/// alignment and the 3D border start checked. The count, character and max-length spinners
		/// start at 10, and min length starts at 0. The Click, CheckedChanged and Load handlers are
		/// wired here.
		/// </summary>
		private void InitializeComponent()
		{
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btninputfont = new System.Windows.Forms.Button();
            this.btninputbackcolor = new System.Windows.Forms.Button();
            this.btninputforcolor = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnok = new System.Windows.Forms.Button();
            this.cmbupdatefield = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbime = new System.Windows.Forms.ComboBox();
            this.lblTitleFont = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btntitlefont = new System.Windows.Forms.Button();
            this.btntitlebackcolor = new System.Windows.Forms.Button();
            this.btntitleforecolor = new System.Windows.Forms.Button();
            this.txtbTitle = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdbtnbordertop = new System.Windows.Forms.RadioButton();
            this.rdbtnborderleft = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.lblID = new System.Windows.Forms.Label();
            this.lblIDInfo = new System.Windows.Forms.Label();
            this.cnudCharCount = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rdbtnNone = new System.Windows.Forms.RadioButton();
            this.rdbtnSingle = new System.Windows.Forms.RadioButton();
            this.rdbtn3d = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.cbMustInput = new System.Windows.Forms.CheckBox();
            this.cbIme = new System.Windows.Forms.CheckBox();
            this.cbMustCount = new System.Windows.Forms.CheckBox();
            this.numMustCount = new System.Windows.Forms.NumericUpDown();
            this.lblTabIndex = new System.Windows.Forms.Label();
            this.cnumTabIndex = new System.Windows.Forms.NumericUpDown();
            this.cbKeepText = new System.Windows.Forms.CheckBox();
            this.numMaxLength = new System.Windows.Forms.NumericUpDown();
            this.cbRangeLength = new System.Windows.Forms.CheckBox();
            this.btnAdvance = new System.Windows.Forms.Button();
            this.cbCanEdit = new System.Windows.Forms.CheckBox();
            this.numMinLength = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtbInitText = new System.Windows.Forms.TextBox();
            this.cbHide = new System.Windows.Forms.CheckBox();
            this.numLblLength = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.clblFont = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cnudCharCount)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMustCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLblLength)).BeginInit();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(92, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 12);
            this.label8.TabIndex = 50;
            this.label8.Text = "タイトル";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(6, 124);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(312, 2);
            this.groupBox2.TabIndex = 49;
            this.groupBox2.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(8, 17);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(310, 2);
            this.groupBox1.TabIndex = 48;
            this.groupBox1.TabStop = false;
            // 
            // btninputfont
            // 
            this.btninputfont.BackColor = System.Drawing.SystemColors.Control;
            this.btninputfont.Location = new System.Drawing.Point(272, 193);
            this.btninputfont.Name = "btninputfont";
            this.btninputfont.Size = new System.Drawing.Size(46, 23);
            this.btninputfont.TabIndex = 47;
            this.btninputfont.Text = "フォント";
            this.btninputfont.UseVisualStyleBackColor = false;
            this.btninputfont.Click += new System.EventHandler(this.btninputfont_Click);
            // 
            // btninputbackcolor
            // 
            this.btninputbackcolor.BackColor = System.Drawing.SystemColors.Control;
            this.btninputbackcolor.Location = new System.Drawing.Point(218, 193);
            this.btninputbackcolor.Name = "btninputbackcolor";
            this.btninputbackcolor.Size = new System.Drawing.Size(51, 23);
            this.btninputbackcolor.TabIndex = 46;
            this.btninputbackcolor.Text = "背景色";
            this.btninputbackcolor.UseVisualStyleBackColor = false;
            this.btninputbackcolor.Click += new System.EventHandler(this.btninputbackcolor_Click);
            // 
            // btninputforcolor
            // 
            this.btninputforcolor.BackColor = System.Drawing.SystemColors.Control;
            this.btninputforcolor.Location = new System.Drawing.Point(166, 193);
            this.btninputforcolor.Name = "btninputforcolor";
            this.btninputforcolor.Size = new System.Drawing.Size(50, 23);
            this.btninputforcolor.TabIndex = 45;
            this.btninputforcolor.Text = "文字色";
            this.btninputforcolor.UseVisualStyleBackColor = false;
            this.btninputforcolor.Click += new System.EventHandler(this.btninputforcolor_Click);
            // 
            // btncancel
            // 
            this.btncancel.BackColor = System.Drawing.SystemColors.Control;
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btncancel.Location = new System.Drawing.Point(243, 398);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(75, 23);
            this.btncancel.TabIndex = 44;
            this.btncancel.Text = "キャンセル";
            this.btncancel.UseVisualStyleBackColor = false;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnok
            // 
            this.btnok.BackColor = System.Drawing.SystemColors.Control;
            this.btnok.Location = new System.Drawing.Point(166, 398);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(75, 23);
            this.btnok.TabIndex = 43;
            this.btnok.Text = "設定";
            this.btnok.UseVisualStyleBackColor = false;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // cmbupdatefield
            // 
            this.cmbupdatefield.FormattingEnabled = true;
            this.cmbupdatefield.Location = new System.Drawing.Point(13, 571);
            this.cmbupdatefield.MaxDropDownItems = 30;
            this.cmbupdatefield.Name = "cmbupdatefield";
            this.cmbupdatefield.Size = new System.Drawing.Size(143, 20);
            this.cmbupdatefield.TabIndex = 42;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 556);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 12);
            this.label7.TabIndex = 41;
            this.label7.Text = "CSV項目名";
            // 
            // cmbime
            // 
            this.cmbime.FormattingEnabled = true;
            this.cmbime.Items.AddRange(new object[] {
            "ひらがな",
            "全角カタカナ",
            "全角英数",
            "半角カタカナ",
            "半角英数",
            "半角数字",
            "直接入力"});
            this.cmbime.Location = new System.Drawing.Point(225, 273);
            this.cmbime.Name = "cmbime";
            this.cmbime.Size = new System.Drawing.Size(93, 20);
            this.cmbime.TabIndex = 37;
            // 
            // lblTitleFont
            // 
            this.lblTitleFont.AutoSize = true;
            this.lblTitleFont.BackColor = System.Drawing.Color.Transparent;
            this.lblTitleFont.Location = new System.Drawing.Point(24, 25);
            this.lblTitleFont.Name = "lblTitleFont";
            this.lblTitleFont.Size = new System.Drawing.Size(29, 12);
            this.lblTitleFont.TabIndex = 34;
            this.lblTitleFont.Text = "文字";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 33;
            this.label2.Text = "入力領域";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 12);
            this.label1.TabIndex = 32;
            this.label1.Text = "タイトル";
            // 
            // btntitlefont
            // 
            this.btntitlefont.BackColor = System.Drawing.SystemColors.Control;
            this.btntitlefont.Location = new System.Drawing.Point(272, 86);
            this.btntitlefont.Name = "btntitlefont";
            this.btntitlefont.Size = new System.Drawing.Size(46, 23);
            this.btntitlefont.TabIndex = 31;
            this.btntitlefont.Text = "フォント";
            this.btntitlefont.UseVisualStyleBackColor = false;
            this.btntitlefont.Click += new System.EventHandler(this.btntitlefont_Click);
            // 
            // btntitlebackcolor
            // 
            this.btntitlebackcolor.BackColor = System.Drawing.SystemColors.Control;
            this.btntitlebackcolor.Location = new System.Drawing.Point(217, 86);
            this.btntitlebackcolor.Name = "btntitlebackcolor";
            this.btntitlebackcolor.Size = new System.Drawing.Size(51, 23);
            this.btntitlebackcolor.TabIndex = 30;
            this.btntitlebackcolor.Text = "背景色";
            this.btntitlebackcolor.UseVisualStyleBackColor = false;
            this.btntitlebackcolor.Click += new System.EventHandler(this.btntitlebackcolor_Click);
            // 
            // btntitleforecolor
            // 
            this.btntitleforecolor.BackColor = System.Drawing.SystemColors.Control;
            this.btntitleforecolor.Location = new System.Drawing.Point(164, 86);
            this.btntitleforecolor.Name = "btntitleforecolor";
            this.btntitleforecolor.Size = new System.Drawing.Size(50, 23);
            this.btntitleforecolor.TabIndex = 29;
            this.btntitleforecolor.Text = "文字色";
            this.btntitleforecolor.UseVisualStyleBackColor = false;
            this.btntitleforecolor.Click += new System.EventHandler(this.btntitleforecolor_Click);
            // 
            // txtbTitle
            // 
            this.txtbTitle.Location = new System.Drawing.Point(141, 22);
            this.txtbTitle.Name = "txtbTitle";
            this.txtbTitle.Size = new System.Drawing.Size(175, 19);
            this.txtbTitle.TabIndex = 28;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdbtnbordertop);
            this.groupBox3.Controls.Add(this.rdbtnborderleft);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(24, 44);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(294, 35);
            this.groupBox3.TabIndex = 51;
            this.groupBox3.TabStop = false;
            // 
            // rdbtnbordertop
            // 
            this.rdbtnbordertop.AutoSize = true;
            this.rdbtnbordertop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdbtnbordertop.Location = new System.Drawing.Point(201, 12);
            this.rdbtnbordertop.Name = "rdbtnbordertop";
            this.rdbtnbordertop.Size = new System.Drawing.Size(59, 16);
            this.rdbtnbordertop.TabIndex = 34;
            this.rdbtnbordertop.Text = "頂端揃";
            this.rdbtnbordertop.UseVisualStyleBackColor = true;
            // 
            // rdbtnborderleft
            // 
            this.rdbtnborderleft.AutoSize = true;
            this.rdbtnborderleft.Checked = true;
            this.rdbtnborderleft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdbtnborderleft.Location = new System.Drawing.Point(120, 12);
            this.rdbtnborderleft.Name = "rdbtnborderleft";
            this.rdbtnborderleft.Size = new System.Drawing.Size(59, 16);
            this.rdbtnborderleft.TabIndex = 32;
            this.rdbtnborderleft.TabStop = true;
            this.rdbtnborderleft.Text = "左端揃";
            this.rdbtnborderleft.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(6, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 31;
            this.label3.Text = "位置指定";
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.BackColor = System.Drawing.Color.Bisque;
            this.lblID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblID.Location = new System.Drawing.Point(36, 406);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(11, 12);
            this.lblID.TabIndex = 67;
            this.lblID.Text = "1";
            this.lblID.Visible = false;
            // 
            // lblIDInfo
            // 
            this.lblIDInfo.AutoSize = true;
            this.lblIDInfo.BackColor = System.Drawing.Color.Bisque;
            this.lblIDInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIDInfo.Location = new System.Drawing.Point(16, 406);
            this.lblIDInfo.Name = "lblIDInfo";
            this.lblIDInfo.Size = new System.Drawing.Size(18, 12);
            this.lblIDInfo.TabIndex = 66;
            this.lblIDInfo.Text = "ID:";
            this.lblIDInfo.Visible = false;
            // 
            // cnudCharCount
            // 
            this.cnudCharCount.Location = new System.Drawing.Point(264, 130);
            this.cnudCharCount.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.cnudCharCount.Name = "cnudCharCount";
            this.cnudCharCount.Size = new System.Drawing.Size(52, 19);
            this.cnudCharCount.TabIndex = 73;
            this.cnudCharCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(194, 133);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 72;
            this.label9.Text = "表示文字数";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rdbtnNone);
            this.groupBox5.Controls.Add(this.rdbtnSingle);
            this.groupBox5.Controls.Add(this.rdbtn3d);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Location = new System.Drawing.Point(6, 152);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(312, 35);
            this.groupBox5.TabIndex = 70;
            this.groupBox5.TabStop = false;
            // 
            // rdbtnNone
            // 
            this.rdbtnNone.AutoSize = true;
            this.rdbtnNone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdbtnNone.Location = new System.Drawing.Point(245, 12);
            this.rdbtnNone.Name = "rdbtnNone";
            this.rdbtnNone.Size = new System.Drawing.Size(44, 16);
            this.rdbtnNone.TabIndex = 34;
            this.rdbtnNone.Text = "無し";
            this.rdbtnNone.UseVisualStyleBackColor = true;
            // 
            // rdbtnSingle
            // 
            this.rdbtnSingle.AutoSize = true;
            this.rdbtnSingle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdbtnSingle.Location = new System.Drawing.Point(173, 12);
            this.rdbtnSingle.Name = "rdbtnSingle";
            this.rdbtnSingle.Size = new System.Drawing.Size(54, 16);
            this.rdbtnSingle.TabIndex = 33;
            this.rdbtnSingle.Text = "フラット";
            this.rdbtnSingle.UseVisualStyleBackColor = true;
            // 
            // rdbtn3d
            // 
            this.rdbtn3d.AutoSize = true;
            this.rdbtn3d.Checked = true;
            this.rdbtn3d.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdbtn3d.Location = new System.Drawing.Point(118, 12);
            this.rdbtn3d.Name = "rdbtn3d";
            this.rdbtn3d.Size = new System.Drawing.Size(37, 16);
            this.rdbtn3d.TabIndex = 32;
            this.rdbtn3d.TabStop = true;
            this.rdbtn3d.Text = "3D";
            this.rdbtn3d.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(11, 14);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 31;
            this.label11.Text = "境界指定";
            // 
            // cbMustInput
            // 
            this.cbMustInput.AutoSize = true;
            this.cbMustInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbMustInput.Location = new System.Drawing.Point(15, 296);
            this.cbMustInput.Name = "cbMustInput";
            this.cbMustInput.Size = new System.Drawing.Size(48, 16);
            this.cbMustInput.TabIndex = 78;
            this.cbMustInput.Text = "必須";
            this.cbMustInput.UseVisualStyleBackColor = true;
            // 
            // cbIme
            // 
            this.cbIme.AutoSize = true;
            this.cbIme.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbIme.Location = new System.Drawing.Point(15, 273);
            this.cbIme.Name = "cbIme";
            this.cbIme.Size = new System.Drawing.Size(135, 16);
            this.cbIme.TabIndex = 77;
            this.cbIme.Text = "入力タイプをチェツクする";
            this.cbIme.UseVisualStyleBackColor = true;
            this.cbIme.CheckedChanged += new System.EventHandler(this.cbIme_CheckedChanged);
            // 
            // cbMustCount
            // 
            this.cbMustCount.AutoSize = true;
            this.cbMustCount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbMustCount.Location = new System.Drawing.Point(15, 227);
            this.cbMustCount.Name = "cbMustCount";
            this.cbMustCount.Size = new System.Drawing.Size(133, 16);
            this.cbMustCount.TabIndex = 76;
            this.cbMustCount.Text = "入力桁数をチェツクする";
            this.cbMustCount.UseVisualStyleBackColor = true;
            this.cbMustCount.CheckedChanged += new System.EventHandler(this.cbMustCount_CheckedChanged);
            // 
            // numMustCount
            // 
            this.numMustCount.Location = new System.Drawing.Point(225, 224);
            this.numMustCount.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numMustCount.Name = "numMustCount";
            this.numMustCount.Size = new System.Drawing.Size(93, 19);
            this.numMustCount.TabIndex = 79;
            this.numMustCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblTabIndex
            // 
            this.lblTabIndex.AutoSize = true;
            this.lblTabIndex.BackColor = System.Drawing.Color.Bisque;
            this.lblTabIndex.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTabIndex.Location = new System.Drawing.Point(189, 370);
            this.lblTabIndex.Name = "lblTabIndex";
            this.lblTabIndex.Size = new System.Drawing.Size(57, 12);
            this.lblTabIndex.TabIndex = 81;
            this.lblTabIndex.Text = "TabIndex=";
            // 
            // cnumTabIndex
            // 
            this.cnumTabIndex.Location = new System.Drawing.Point(265, 366);
            this.cnumTabIndex.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.cnumTabIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.cnumTabIndex.Name = "cnumTabIndex";
            this.cnumTabIndex.Size = new System.Drawing.Size(53, 19);
            this.cnumTabIndex.TabIndex = 80;
            // 
            // cbKeepText
            // 
            this.cbKeepText.AutoSize = true;
            this.cbKeepText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbKeepText.Location = new System.Drawing.Point(15, 319);
            this.cbKeepText.Name = "cbKeepText";
            this.cbKeepText.Size = new System.Drawing.Size(67, 16);
            this.cbKeepText.TabIndex = 82;
            this.cbKeepText.Text = "保持する";
            this.cbKeepText.UseVisualStyleBackColor = true;
            // 
            // numMaxLength
            // 
            this.numMaxLength.Location = new System.Drawing.Point(258, 248);
            this.numMaxLength.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numMaxLength.Name = "numMaxLength";
            this.numMaxLength.Size = new System.Drawing.Size(60, 19);
            this.numMaxLength.TabIndex = 84;
            this.numMaxLength.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // cbRangeLength
            // 
            this.cbRangeLength.AutoSize = true;
            this.cbRangeLength.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbRangeLength.Location = new System.Drawing.Point(15, 250);
            this.cbRangeLength.Name = "cbRangeLength";
            this.cbRangeLength.Size = new System.Drawing.Size(108, 16);
            this.cbRangeLength.TabIndex = 83;
            this.cbRangeLength.Text = "入力文字数範囲";
            this.cbRangeLength.UseVisualStyleBackColor = true;
            this.cbRangeLength.CheckedChanged += new System.EventHandler(this.cbMaxLength_CheckedChanged);
            // 
            // btnAdvance
            // 
            this.btnAdvance.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdvance.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.btnAdvance.Location = new System.Drawing.Point(86, 398);
            this.btnAdvance.Name = "btnAdvance";
            this.btnAdvance.Size = new System.Drawing.Size(75, 23);
            this.btnAdvance.TabIndex = 85;
            this.btnAdvance.Text = "オプション";
            this.btnAdvance.UseVisualStyleBackColor = false;
            this.btnAdvance.Click += new System.EventHandler(this.btnAdvance_Click);
            // 
            // cbCanEdit
            // 
            this.cbCanEdit.AutoSize = true;
            this.cbCanEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbCanEdit.Location = new System.Drawing.Point(15, 342);
            this.cbCanEdit.Name = "cbCanEdit";
            this.cbCanEdit.Size = new System.Drawing.Size(72, 16);
            this.cbCanEdit.TabIndex = 91;
            this.cbCanEdit.Text = "編集可能";
            this.cbCanEdit.UseVisualStyleBackColor = true;
            // 
            // numMinLength
            // 
            this.numMinLength.Location = new System.Drawing.Point(172, 248);
            this.numMinLength.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numMinLength.Name = "numMinLength";
            this.numMinLength.Size = new System.Drawing.Size(60, 19);
            this.numMinLength.TabIndex = 92;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(236, 251);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 93;
            this.label12.Text = "～";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 133);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 95;
            this.label13.Text = "初期値";
            // 
            // txtbInitText
            // 
            this.txtbInitText.Location = new System.Drawing.Point(57, 130);
            this.txtbInitText.Name = "txtbInitText";
            this.txtbInitText.Size = new System.Drawing.Size(130, 19);
            this.txtbInitText.TabIndex = 94;
            // 
            // cbHide
            // 
            this.cbHide.AutoSize = true;
            this.cbHide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbHide.Location = new System.Drawing.Point(15, 365);
            this.cbHide.Name = "cbHide";
            this.cbHide.Size = new System.Drawing.Size(124, 16);
            this.cbHide.TabIndex = 96;
            this.cbHide.Text = "実行時非表示にする";
            this.cbHide.UseVisualStyleBackColor = true;
            // 
            // numLblLength
            // 
            this.numLblLength.Location = new System.Drawing.Point(117, 88);
            this.numLblLength.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numLblLength.Name = "numLblLength";
            this.numLblLength.Size = new System.Drawing.Size(42, 19);
            this.numLblLength.TabIndex = 97;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 12);
            this.label4.TabIndex = 98;
            this.label4.Text = "タイトル固定字数";
            // 
            // clblFont
            // 
            this.clblFont.AutoSize = true;
            this.clblFont.Location = new System.Drawing.Point(18, 198);
            this.clblFont.Name = "clblFont";
            this.clblFont.Size = new System.Drawing.Size(29, 12);
            this.clblFont.TabIndex = 100;
            this.clblFont.Text = "文字";
            // 
            // PropertyShowInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Bisque;
            this.ClientSize = new System.Drawing.Size(332, 432);
            this.Controls.Add(this.clblFont);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numLblLength);
            this.Controls.Add(this.cbHide);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtbInitText);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.numMinLength);
            this.Controls.Add(this.cbCanEdit);
            this.Controls.Add(this.btnAdvance);
            this.Controls.Add(this.numMaxLength);
            this.Controls.Add(this.cbRangeLength);
            this.Controls.Add(this.cbKeepText);
            this.Controls.Add(this.lblTabIndex);
            this.Controls.Add(this.cnumTabIndex);
            this.Controls.Add(this.numMustCount);
            this.Controls.Add(this.cbMustInput);
            this.Controls.Add(this.cbIme);
            this.Controls.Add(this.cbMustCount);
            this.Controls.Add(this.cnudCharCount);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.lblIDInfo);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btninputfont);
            this.Controls.Add(this.btninputbackcolor);
            this.Controls.Add(this.btninputforcolor);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.cmbupdatefield);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbime);
            this.Controls.Add(this.lblTitleFont);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btntitlefont);
            this.Controls.Add(this.btntitlebackcolor);
            this.Controls.Add(this.btntitleforecolor);
            this.Controls.Add(this.txtbTitle);
            this.Name = "PropertyShowInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "入力領域設定";
            this.Load += new System.EventHandler(this.PropertyShowInfo_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cnudCharCount)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMustCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLblLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        /// <summary>
        /// Container disposed by Dispose when it is not null. InitializeComponent shown here does
        /// not assign it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PropertyShowInfo()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }


        /// <summary>
        /// Returns the title text as typed, without the trimming that UpdateField and IMECfg apply.
        /// </summary>
        public string TitileCapture
        {
            set 
            {
                this.txtbTitle.Text = value;
            }
            get
            {
                return this.txtbTitle.Text;
            }
        }

        /// <summary>
        /// Text set here before the form loads is read back in PropertyShowInfo_Load, which
        /// reselects the matching entry after the list is filled.
        /// </summary>
        public string UpdateField
        {
            set 
            {
                this.cmbupdatefield.Text = value;
            }
            get 
            {
                return this.cmbupdatefield.Text.Trim();
            }
        }

        public string IMECfg
        {
            set 
            {
                this.cmbime.Text = value;
            }
            get 
            {
                return this.cmbime.Text.Trim();
            }
        }

        /// <summary>
        /// The title sample label holds the title style. TitleFont, TitleBackColor and
        /// TitleForeColor all return whatever the pickers last applied to it.
        /// </summary>
        public Font TitleFont
        {
            set 
            {
                this.lblTitleFont.Font = value;
            }
            get 
            {
                return this.lblTitleFont.Font;
            }
        }

        /// <summary>
        /// The input sample label clblFont plays the same role for the input-area font and colors.
        /// </summary>
        public Font InputFont
        {
            set
            {
                this.clblFont.Font = value;
            }
            get
            {
                return this.clblFont.Font;
            }
        }

        public Color TitleBackColor
        {
            set 
            {
                this.lblTitleFont.BackColor = value; 
            }
            get 
            {
                return this.lblTitleFont.BackColor;
            }
        }

        public Color InputBackColor
        {
            set
            {
                this.clblFont.BackColor = value;
            }
            get
            {
                return this.clblFont.BackColor;
            }
        }

        public Color TitleForeColor
        {
            set 
            {
                this.lblTitleFont.ForeColor = value; 
            }
            get 
            {
                return this.lblTitleFont.ForeColor;
            }
        }

        public Color InputForeColor
        {
            set
            {
                this.clblFont.ForeColor = value;
            }
            get
            {
                return this.clblFont.ForeColor;
            }
        }

        /// <summary>
        /// Write-only; the value goes to lblID, which the designer hides.
        /// </summary>
        public int ID 
        {
            set
            {
                this.lblID.Text = value.ToString();
            }
        }

        /// <summary>
        /// Both lists come from the caller. Of the two, only the update list is read here, in
        /// PropertyShowInfo_Load.
        /// </summary>
        System.Collections.ArrayList lstreadtable=null;
        System.Collections.ArrayList lstupdatetable=null;

        public System.Collections.ArrayList LstReadTable
        {
            set
            {
                lstreadtable = value;
            }
            get
            {
                return lstreadtable;
            }
        }

        public System.Collections.ArrayList LstUpdateTable
        {
            set
            {
                lstupdatetable = value;
            }
            get
            {
                return lstupdatetable;
            }
        }
        /// <summary>
        /// The spinner accepts 0 to 10000. Setting a value outside that range makes NumericUpDown
        /// throw ArgumentOutOfRangeException. The spinner has no decimal places, so the int cast on
        /// read is exact.
        /// </summary>
        public int CharCount
        {
            set 
            {
                this.cnudCharCount.Value = (decimal)value;
            }
            get 
            {
                return (int)this.cnudCharCount.Value;
            }
        }

        /// <summary>
        /// Bounds for this spinner are set in the designer. A value beyond them throws, the same as
        /// in CharCount.
        /// </summary>
        public int MTabIndex
        {
            set
            {
                this.cnumTabIndex.Value = (decimal)value;
            }
            get
            {
                return (int)this.cnumTabIndex.Value;
            }
        }

        //共通
        public int BorderStyle 
        {
            // Codes other than 0, 1 and 2 are stored but check no radio button. For example,
            // setting 5 while 3D is checked leaves 3D checked, and the getter then returns 0.
            set 
            {
                this.borderstyle = value;
                if (this.borderstyle == 0) this.rdbtn3d.Checked = true;
                if (this.borderstyle == 1) this.rdbtnSingle.Checked = true;
                if (this.borderstyle == 2) this.rdbtnNone.Checked = true;
            }
            // The three radio buttons share groupBox5, so at most one test matches. If none is
            // checked, the last stored code is returned.
            get 
            {
                if (this.rdbtn3d.Checked) this.borderstyle = 0;
                if (this.rdbtnSingle.Checked) this.borderstyle = 1;
                if (this.rdbtnNone.Checked) this.borderstyle = 2;
                return this.borderstyle;
            }
        }

		//共通
        public int TextAlign 
        {
            // Only 1 and 0 change the radio buttons. Any other value is stored, but the next get
            // replaces it with the checked button's code.
            set 
            {
                this.textalign = value;
                if (this.textalign == 1) this.rdbtnborderleft.Checked = true;
                if (this.textalign == 0) this.rdbtnbordertop.Checked = true;
            }
            get 
            {
                if(this.rdbtnborderleft.Checked) this.textalign = 1;
                if(this.rdbtnbordertop.Checked) this.textalign = 0;
                return this.textalign;
            }
        }
    
        public bool MustCount
        {
            set 
            {
                this.cbMustCount.Checked = value;
            }
            get
            {
                return this.cbMustCount.Checked;
            }
        }

        public int NumMustCount
        {
            set 
            {
                this.numMustCount.Value = (decimal)value;
            }
            get
            {
                return (int)this.numMustCount.Value;
            }
        }

        public bool CheckIme
        {
            set 
            {
                this.cbIme.Checked = value;
            }
            get
            {
                return this.cbIme.Checked;
            }
        }

        public bool MustInput
        {
            set
            {
                this.cbMustInput.Checked = value;
            }
            get
            {
                return this.cbMustInput.Checked;
            }
        }

        //共通の扱いにした
        public string MyInpAtr
        {
            set
            {
                myinpatr = value;
                // A null or empty value is stored but leaves the combo selection as it was.
                if (string.IsNullOrEmpty(myinpatr) == false)
                {
                    //在重複同样的数据时，先变化再初始化
                    this.cmbime.SelectedIndex = 0;
                    // If the value is not in the list, IndexOf returns -1, which clears the
                    // selection, and the getter then returns an empty string. Index 0 always
                    // exists because the designer loads seven items.
                    this.cmbime.SelectedIndex = this.cmbime.Items.IndexOf(myinpatr);
                }
            }
            get
            {
                // Typed text with no selected item yields an empty string, not the text.
                if (this.cmbime.SelectedIndex >= 0) return myinpatr = this.cmbime.Text.Trim();
                else return "";
            }
        }

        public bool KeepText
        {
            set 
            {
                this.cbKeepText.Checked = value;
            }
            get 
            {
                // Same value as Checked; the conditional adds nothing.
                return this.cbKeepText.Checked == true ? true : false;
            }
        }

        public bool CanEdit
        {
            set
            {
                this.cbCanEdit.Checked = value;
            }
            get
            {
                return this.cbCanEdit.Checked == true ? true : false;
            }
        }

        public bool IsHide 
        {
            set
            {
                this.cbHide.Checked = value;
            }
            get
            {
                return this.cbHide.Checked == true ? true : false;
            }
        }

        public bool CbRangeLength 
        {
            set 
            {
                this.cbRangeLength.Checked = value;
            }
            get 
            {
                return this.cbRangeLength.Checked;
            }
        }

        /// <summary>
        /// The spinner range is 0 to 99999999. Nothing here makes the maximum at least the minimum.
        /// </summary>
        public int MaxLengthChar
        {
            set 
            {
                this.numMaxLength.Value = (decimal)value;
            }
            get
            {
                return (int)this.numMaxLength.Value;
            }
        }

        /// <summary>
        /// Same range as MaxLengthChar. The spinner is enabled only while cbRangeLength is checked.
        /// </summary>
        public int MinLengthChar
        {
            set 
            {
                this.numMinLength.Value = (decimal)value;
            }
            get
            {
                return (int)this.numMinLength.Value;
            }
        }

        /// <summary>
        /// Stored only. btnAdvance_Click passes it to the options dialog and takes it back on OK.
        /// </summary>
        public bool IsDateFormat
        {
            set 
            {
                this.isdateformat = value;
            }
            get 
            {
                return isdateformat;
            }
        }

        public string TimeFormat
        {
            set 
            {
                this.timeformat = value;
            }
            get 
            {
                return timeformat;
            }
        }

        /// <summary>
        /// Stored and returned here. It is not part of the values exchanged with the options
        /// dialog.
        /// </summary>
        public bool IsSpecityDate
        {
            set 
            {
                this.misspecitydate = value;
            }
            get 
            {
                return misspecitydate;
            }
        }

        public string SpecityDateFormat
        {
            set 
            {
                this.mspecitydateformat = value;
            }
            get 
            {
                return mspecitydateformat;
            }
        }

        public bool IsZipCode
        {
            set
            {
                this.iszipcode = value;
            }
            get
            {
                return iszipcode;
            }
        }

        public string ZipCodeFormat
        {
            set
            {
                this.zipcodeformat = value;
            }
            get
            {
                return zipcodeformat;
            }
        }

        public bool IsPhone
        {
            set 
            {
                this.isphone = value;
            }
            get 
            {
                return this.isphone;
            }
        }

        public bool IsEMail
        {
            set 
            {
                this.isemail = value;
            }
            get 
            {
                return isemail;
            }
        }

        public string InitText
        {
            set 
            {
                this.txtbInitText.Text = value;
            }
            get 
            {
                return this.txtbInitText.Text.Trim();
            }
        }

        /// <summary>
        /// The spinner accepts 0 to 10000, with the same cast rules as CharCount.
        /// </summary>
        public int NumLblLen
        {
            set
            {
                this.numLblLength.Value = (decimal)value;
            }
            get
            {
                return (int)this.numLblLength.Value;
            }
        }

		private void btntitleforecolor_Click(object sender, System.EventArgs e)
		{
            // The current color is passed to the picker, and whatever GetColor returns replaces it
            // on the sample label.
            this.lblTitleFont.ForeColor = PublicDef.Context.GetColor(this.lblTitleFont.ForeColor);
		}

		private void btntitlebackcolor_Click(object sender, System.EventArgs e)
		{
            this.lblTitleFont.BackColor = PublicDef.Context.GetColor(this.lblTitleFont.BackColor);
		}

		private void btntitlefont_Click(object sender, System.EventArgs e)
		{
            // Font pick works the same way as the color buttons; the returned font goes onto the
            // title sample label.
            this.lblTitleFont.Font = PublicDef.Context.GetFont(this.lblTitleFont.Font);
		}

		private void btninputforcolor_Click(object sender, System.EventArgs e)
		{
            this.clblFont.ForeColor = PublicDef.Context.GetColor(this.clblFont.ForeColor);
		}

		private void btninputbackcolor_Click(object sender, System.EventArgs e)
		{
            this.clblFont.BackColor = PublicDef.Context.GetColor(this.clblFont.BackColor);
		}

		private void btninputfont_Click(object sender, System.EventArgs e)
		{
            // Updates the input sample label, which InputFont reads.
            this.clblFont.Font = PublicDef.Context.GetFont(this.clblFont.Font);
		}

		private void btnok_Click(object sender, System.EventArgs e)
		{
            // The main form is notified through PublicDef.SendMessage before DialogResult is set.
            // Setting DialogResult closes the modal dialog, so the notification runs first.
            PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1543, (IntPtr)0, (IntPtr)0);
			this.DialogResult = DialogResult.OK;
		}

		private void btncancel_Click(object sender, System.EventArgs e)
		{
			// The designer also gives this button DialogResult.Cancel, so this assignment repeats
			// it.
			this.DialogResult = DialogResult.Cancel;
		}

        //欄位配置
        public void SetDestFields(string[] _destfields)
        {
            // A leading blank entry lets "no column" be chosen. A null array throws at the Length
            // check. PropertyShowInfo_Load replaces these items when LstUpdateTable has entries.
            this.cmbupdatefield.Items.Clear();
            this.cmbupdatefield.Items.Add("");
            for (int i = 0; i < _destfields.Length; i++)
                this.cmbupdatefield.Items.Add(_destfields[i]);
        }

        /// <summary>
        /// 则立后显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PropertyShowInfo_Load(object sender, EventArgs e)
        {
            // An empty list gets a single blank entry. A list filled by SetDestFields is kept,
            // and the chosen column is reselected from the value saved before any change.
            string updatefield = this.UpdateField;
            if (this.cmbupdatefield.Items.Count == 0)
                this.cmbupdatefield.Items.Add("");
            // If the saved column is missing from the list, IndexOf gives -1 and the selection is
            // cleared.
            if (string.IsNullOrEmpty(updatefield) == false)
                this.cmbupdatefield.SelectedIndex = this.cmbupdatefield.Items.IndexOf(updatefield);

           // A non-empty update list replaces any list from SetDestFields, using each entry's
           // ToString. For example, the entries A and B with saved value B give the items blank, A
           // and B, and select index 2.
           if (lstupdatetable != null)
           {
               if (lstupdatetable.Count > 0)
               {
                   this.cmbupdatefield.Items.Clear();
                   this.cmbupdatefield.Items.Add("");
                   for (int i = 0; i < lstupdatetable.Count; i++)
                   {
                       this.cmbupdatefield.Items.Add(lstupdatetable[i].ToString());
                   }

                   if (string.IsNullOrEmpty(updatefield) == false)
                       this.cmbupdatefield.SelectedIndex = this.cmbupdatefield.Items.IndexOf(updatefield);
               }
           }
            // CheckedChanged fires only on a change, so values set before showing would not update
            // the spinners. Calling the handlers directly syncs their enabled state once.
            cbIme_CheckedChanged(null, null);
            cbMustCount_CheckedChanged(null, null);
            cbMaxLength_CheckedChanged(null, null);
        }

        //ime检查
        private void cbIme_CheckedChanged(object sender, EventArgs e)
        {
        }

        //入力桁数をチェツク
        private void cbMustCount_CheckedChanged(object sender, EventArgs e)
        {
            // The count spinner is editable only while the count check is on.
            if (this.cbMustCount.Checked)
                this.numMustCount.Enabled = true;
            else 
                this.numMustCount.Enabled = false;
        }

        //入力文字数が範囲内に限る
        private void cbMaxLength_CheckedChanged(object sender, EventArgs e)
        {
            // Min and max spinners are enabled together, following the range check box.
            if (this.cbRangeLength.Checked)
            {
                this.numMaxLength.Enabled = true;
                this.numMinLength.Enabled = true;
            }
            else
            {
                this.numMaxLength.Enabled = false;
                this.numMinLength.Enabled = false;
            }
        }

        private void btnAdvance_Click(object sender, EventArgs e)
        {
            try
            {
                // The six format settings are copied into the dialog. They are copied back only
                // when it returns OK, so Cancel leaves the fields unchanged.
                PropertyTextBoxFormat txtFrm = new PropertyTextBoxFormat();
                txtFrm.IsDateFormat = isdateformat;
                txtFrm.TimeFormat = timeformat;
                txtFrm.IsZipCode = iszipcode;
                txtFrm.ZipCodeFormat = zipcodeformat;
                txtFrm.IsPhone = isphone;
                txtFrm.IsEMail = isemail;
                if (txtFrm.ShowDialog() == DialogResult.OK)
                {
                    isdateformat = txtFrm.IsDateFormat;
                    timeformat = txtFrm.TimeFormat;
                    iszipcode = txtFrm.IsZipCode;
                    zipcodeformat = txtFrm.ZipCodeFormat;
                    isphone = txtFrm.IsPhone;
                    isemail = txtFrm.IsEMail;
                }
                // Dispose runs after the values are read back, because ShowDialog does not dispose
                // the form itself.
                txtFrm.Dispose();
            }
            catch
            {

            }

        }
	}
}
