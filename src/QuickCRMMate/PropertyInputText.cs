/*
 * A modal settings dialog for a multi-line text input field. Its public properties read and write
 * the dialog's controls directly, so a caller sets them before showing the dialog and reads them
 * back once it closes with OK. Fonts and colors are kept only on preview controls (clblFont,
 * lblTitleFont, pnlBackColor2) and are changed through the PublicDef.Context pickers. Load fills
 * the CSV item combo and matches the numeric boxes' Enabled state to their check boxes.
 * SetSomeItemVisible is an optional layout switch that swaps the CSV combo for the ID display.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuickCRMMate
{
	/// <summary>
	/// PropertyInputText の概要の説明です。
	/// </summary>
	public class PropertyInputText : BaseForm
	{
		/// <summary>
		/// Preview label whose Font, ForeColor and BackColor are the stored input-area settings; no
		/// separate fields hold them.
		/// </summary>
		private System.Windows.Forms.Label clblFont;
		private System.Windows.Forms.Button cbtnOK;
		private System.Windows.Forms.Button cbtnCancel;
		private System.Windows.Forms.Button cbtnSetFont;
		private System.Windows.Forms.Button cbtnForeColor;
		private System.Windows.Forms.Button cbtnBackColor;
		/// <summary>
		/// Filled in Load from lstupdatetable, with an empty first entry.
		/// </summary>
		private System.Windows.Forms.ComboBox cbxupdatefile;
		private  System.Windows.Forms.Label lblupdate;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rdbtnborderright;
		private System.Windows.Forms.RadioButton rdbtnbordercenter;
		private System.Windows.Forms.RadioButton rdbtnborderleft;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rdbtnNone;
		private System.Windows.Forms.RadioButton rdbtnSingle;
		private System.Windows.Forms.RadioButton rdbtn3d;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Hidden by the designer; shown only after SetSomeItemVisible.
		/// </summary>
		private System.Windows.Forms.Label lblID;
		private System.Windows.Forms.Label lblIDInfo;
		private System.Windows.Forms.NumericUpDown cnudRowCount;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown cnudCharCount;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Only stored and returned by LstReadTable; nothing in this form reads it.
		/// </summary>
		private System.Collections.ArrayList lstreadtable=null;
		/// <summary>
		/// Read once in Load, so it must be assigned before the form is shown for its items to
		/// appear.
		/// </summary>
		private System.Collections.ArrayList lstupdatetable=null;
		private System.Windows.Forms.Label lblTabIndex;
		private System.Windows.Forms.NumericUpDown cnumTabIndex;
		private System.Windows.Forms.ComboBox cbxIME;
        private System.Windows.Forms.CheckBox cbIme;
		private System.Windows.Forms.CheckBox cbMustCount;
		private System.Windows.Forms.NumericUpDown numMustCount;
		private System.Windows.Forms.CheckBox cbMustInput;
		private System.Windows.Forms.NumericUpDown numMaxLength;
		private System.Windows.Forms.Button btnBackColor2;
		/// <summary>
		/// Panel whose BackColor is the stored second background color, exposed as BackColor2.
		/// </summary>
		private System.Windows.Forms.Panel pnlBackColor2;
		private System.Windows.Forms.NumericUpDown numAlertLength;
		private System.Windows.Forms.CheckBox cbRangeLength;
		private System.Windows.Forms.CheckBox cbKeepText;
		private System.Windows.Forms.CheckBox cbAlert;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Preview label whose Font and colors are the stored title settings.
		/// </summary>
		private System.Windows.Forms.Label lblTitleFont;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btntitlefont;
		private System.Windows.Forms.Button btntitlebackcolor;
		private System.Windows.Forms.Button btntitleforecolor;
		private System.Windows.Forms.TextBox txtbTitle;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.RadioButton rdbtnlblbordertop;
		private System.Windows.Forms.RadioButton rdbtnlblborderleft;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.CheckBox cbCanEdit;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numMinLength;
        private Label label13;
		private System.Windows.Forms.TextBox txtbInitText;
		private System.Windows.Forms.CheckBox cbHide;
		private Label label5;
		private NumericUpDown numLblLength;

		#region 初期化及び破棄
		public PropertyInputText()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		public System.Drawing.Color TextBackColor
		{
			get{return this.clblFont.BackColor;}
			set{this.clblFont.BackColor=value;}
		}
		public System.Drawing.Color TextForeColor
		{
			get{return this.clblFont.ForeColor;}
			set{this.clblFont.ForeColor=value;}
		}
		public System.Drawing.Font TextFont
		{
			get{return this.clblFont.Font;}
			set{this.clblFont.Font=value;}
		}
		public System.Drawing.Color LabelBackColor
		{
			get{return this.lblTitleFont.BackColor;}
			set{this.lblTitleFont.BackColor=value;}
		}
		public System.Drawing.Color LabelForeColor
		{
			get{return this.lblTitleFont.ForeColor;}
			set{this.lblTitleFont.ForeColor=value;}
		}
		public System.Drawing.Font LabelFont
		{
			get{return this.lblTitleFont.Font;}
			set{this.lblTitleFont.Font=value;}
		}
		/// <summary>
		/// NumericUpDown throws ArgumentOutOfRangeException outside its range, which is 0 to 10000
		/// here.
		/// </summary>
		public int CharCount
		{
			get{return (int)this.cnudCharCount.Value;}
			set{this.cnudCharCount.Value=value;}
		}
		public int RowCount
		{
			get{return (int)this.cnudRowCount.Value;}
			// 0 becomes 1 because cnudRowCount's Minimum is 1; other out-of-range values such as
			// -1 or 10001 still throw.
			set{this.cnudRowCount.Value=(value==0? 1:value) ;}
		}
		public int MTabIndex
		{
			get{return (int)this.cnumTabIndex.Value;}
			set{this.cnumTabIndex.Value=value;}
		}

		/// <summary>
		/// Holds the last value set; the getter overwrites it from the radio buttons.
		/// </summary>
		int borderstyle;
		/// <summary>
		/// Codes are 0 = rdbtn3d, 1 = rdbtnSingle, 2 = rdbtnNone. Setting 5 checks no button, and
		/// the getter then returns the code of whichever button is still checked, e.g. 0 with the
		/// designer default.
		/// </summary>
		public int BorderStyle
		{
			get
			{
				if(this.rdbtn3d.Checked)	borderstyle=0;
				if(this.rdbtnSingle.Checked)borderstyle=1;
				if(this.rdbtnNone.Checked)	borderstyle=2;
				return borderstyle;
			}
			set
			{
				borderstyle=value ;
				if(borderstyle==0) this.rdbtn3d.Checked=true;
				if(borderstyle==1) this.rdbtnSingle.Checked=true;
				if(borderstyle==2) this.rdbtnNone.Checked=true;
			}
		}

		int textalign;
		/// <summary>
		/// Codes are 0 = left, 1 = center, 2 = right. Unknown values behave as in BorderStyle.
		/// </summary>
		public int TextAlign
		{
			get
			{
				if(this.rdbtnborderleft.Checked)	textalign=0;
				if(this.rdbtnbordercenter.Checked)textalign=1;
				if(this.rdbtnborderright.Checked)	textalign=2;
				return textalign;
			}
			set
			{
				textalign=value ;
				if(textalign==0) this.rdbtnborderleft.Checked=true;
				if(textalign==1) this.rdbtnbordercenter.Checked=true;
				if(textalign==2) this.rdbtnborderright.Checked=true;
			}
		}

		public string TitileCapture
		{
			get
			{return this.txtbTitle.Text;}
			set
			{this.txtbTitle.Text=value;}
		}

		int lblalign;
		/// <summary>
		/// Here 1 means left and 0 means top, the reverse of the radio buttons' order on screen.
		/// </summary>
		public int lblAlign
		{
			get
			{
				if(this.rdbtnlblborderleft.Checked)	lblalign=1;
				if(this.rdbtnlblbordertop.Checked)lblalign=0;
				return lblalign;
			}
			set
			{
				lblalign=value ;
				if(lblalign==1) this.rdbtnlblborderleft.Checked=true;
				if(lblalign==0) this.rdbtnlblbordertop.Checked=true;
			}
		}

		string myinpatr;
		/// <summary>
		/// Works with the text of cbxIME's fixed item list rather than an index.
		/// </summary>
		public string MyInpAtr
		{
			get
			{
				// With nothing selected the getter returns "" and leaves myinpatr unchanged.
				if(this.cbxIME.SelectedIndex>=0)	myinpatr=this.cbxIME.Text.Trim();
				else return "";
				return myinpatr;
			}
			set
			{
				myinpatr=value ;
				// Null or empty leaves the current selection as it is.
				if(!string.IsNullOrEmpty(myinpatr))
				{
					this.cbxIME.SelectedIndex=0;
					// IndexOf gives -1 for text not in the list, which clears the selection, so
					// the getter then returns "". For example, "半角数字" selects index 5.
					this.cbxIME.SelectedIndex=cbxIME.Items.IndexOf(myinpatr);
				}
			}
		}
		/// <summary>
		/// Write-only; the number is visible only after SetSomeItemVisible.
		/// </summary>
		public int ID
		{
			set
			{this.lblID.Text=value.ToString();}
		}

		public System.Collections.ArrayList  LstReadTable
		{
			get{return lstreadtable;}
			set{lstreadtable=value;}
		}
		public System.Collections.ArrayList  LstUpdateTable
		{
			get{return lstupdatetable;}
			set{lstupdatetable=value;}
		}
		public bool MustCount
		{
			get{return this.cbMustCount.Checked;}
			set{this.cbMustCount.Checked=value;}
		}
		public int NumMustCount
		{
			get{return (int)this.numMustCount.Value;}
			// 0 becomes 1 to match numMustCount's Minimum of 1.
			set{this.numMustCount.Value =(value==0?1:value);}
		}
		public bool CheckIme
		{
			get{return this.cbIme.Checked;}
			set{this.cbIme.Checked=value;}
		}
		public bool MustInput
		{
			get{return cbMustInput.Checked;}
			set{cbMustInput.Checked=value;}
		}

		public int MMaxLength
		{
			get{return (int)this.numMaxLength.Value;}
			set{this.numMaxLength.Value=value;}
		}
		/// <summary>
		/// Each setter writes only its own control; the order of MinLengthChar and MMaxLength is
		/// not checked here.
		/// </summary>
		public int MinLengthChar
		{
			get{return (int)this.numMinLength.Value;}
			set{this.numMinLength.Value=value;}
		}
		public bool CbRangeLength
		{
			get{return this.cbRangeLength.Checked;}
			set{this.cbRangeLength.Checked=value;}
		}
		public int AlertLength
		{
			// Readable even while numAlertLength is disabled by an unchecked cbAlert.
			get{return (int)this.numAlertLength.Value;}
			set{this.numAlertLength.Value=value;}
		}
		public bool CbAlertValue
		{
			get{return this.cbAlert.Checked;}
			set{this.cbAlert.Checked=value;}
		}
		public bool KeepText
		{
			get{return this.cbKeepText.Checked==true;}
			set{this.cbKeepText.Checked=value;}
		}
		public bool CanEdit
		{
			get{return this.cbCanEdit.Checked==true;}
			set{this.cbCanEdit.Checked=value;}
		}
		public bool IsHide
		{
			get{return this.cbHide.Checked==true;}
			set{this.cbHide.Checked=value;}
		}

		string mOptionStr;
		/// <summary>
		/// Has no control behind it; the value set is returned unchanged.
		/// </summary>
		public string OptionStr
		{
			get{return this.mOptionStr;}
			set{this.mOptionStr=value;}
		}

		public string  InitText
		{
			// Trimming drops leading and trailing spaces and line breaks, so "  abc\r\n" reads
			// back as "abc". The setter stores text as given.
			get{return this.txtbInitText.Text.Trim() ;}
			set{this.txtbInitText.Text=value;}
		}
		public int NumLblLen
		{
			// numLblLength is hidden by the designer, so this value changes only through the
			// setter.
			get {
				return (int)this.numLblLength.Value;
			}
			set {
				this.numLblLength.Value = value;
			}
		}

		#endregion

		#region イベント処理
		private void cbtnOK_Click(object sender, System.EventArgs e)
		{
			 // Calls PublicDef.SendMessage with code 1543 to the main form before the dialog
			 // closes. Cancel skips this and closes through cbtnCancel's designer DialogResult.
			 PublicDef.SendMessage(PublicDef.Context.MainFormHandle,1543,IntPtr.Zero,IntPtr.Zero);
			// Setting DialogResult closes a modal form.
			this.DialogResult=DialogResult.OK ;
		}
		public System.Drawing.Color BackColor2
		{
			get{return this.pnlBackColor2.BackColor;}
			set{this.pnlBackColor2.BackColor=value;}
		}

		private void cbtnSetFont_Click(object sender, System.EventArgs e)
		{
			// The current font is passed in, and the result replaces it on the preview label.
			clblFont.Font=PublicDef.Context.GetFont(clblFont.Font) ;
		}
		private void cbtnForeColor_Click(object sender, System.EventArgs e)
		{
			clblFont.ForeColor=PublicDef.Context.GetColor(clblFont.ForeColor) ;
		}
		private void cbtnBackColor_Click(object sender, System.EventArgs e)
		{
			clblFont.BackColor=PublicDef.Context.GetColor(clblFont.BackColor) ;
		}


		private void PropertyInputText_Load(object sender, System.EventArgs e)
		{
			// The combo always starts with one empty entry, even when lstupdatetable is null or
			// empty.
			this.cbxupdatefile.Items.Clear();
			this.cbxupdatefile.Items.Add("");

			if(lstupdatetable!=null && lstupdatetable.Count>0)
			{
				this.cbxupdatefile.Items.Clear();
				this.cbxupdatefile.Items.Add("");
				// Items are added in list order after the empty entry, using ToString.
				for(int i=0;i<lstupdatetable.Count;i++)
				{
					this.cbxupdatefile.Items.Add ( lstupdatetable[i].ToString() );
				}
			}
			// Calling the handlers directly syncs Enabled even when Checked was never changed.
			// Otherwise a default unchecked cbMustCount would leave numMustCount enabled as the
			// designer created it.
			cbIme_CheckedChanged(null,null);
			cbMustCount_CheckedChanged(null,null);
			cbAlert_CheckedChanged(null,null);
		}

		private void cbMustCount_CheckedChanged(object sender, System.EventArgs e)
		{
			// Disabling keeps the numeric value, so NumMustCount still returns it.
			if(this.cbMustCount.Checked) this.numMustCount.Enabled =true;
			else this.numMustCount.Enabled=false;
		}

		private void cbIme_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void btnBackColor2_Click(object sender, System.EventArgs e)
		{
			this.pnlBackColor2.BackColor=PublicDef.Context.GetColor(pnlBackColor2.BackColor);
		}

		private void cbAlert_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.cbAlert.Checked) this.numAlertLength.Enabled=true;
			else this.numAlertLength.Enabled=false;
		}

		private void btntitleforecolor_Click(object sender, System.EventArgs e)
		{
			this.lblTitleFont.ForeColor=PublicDef.Context.GetColor(lblTitleFont.ForeColor);
		}

		private void btntitlebackcolor_Click(object sender, System.EventArgs e)
		{
			this.lblTitleFont.BackColor=PublicDef.Context.GetColor(lblTitleFont.BackColor);
		}

		private void btntitlefont_Click(object sender, System.EventArgs e)
		{
			this.lblTitleFont.Font=PublicDef.Context.GetFont(lblTitleFont.Font);
		}
		public void SetSomeItemVisible()
		{
			// Not idempotent: each call moves the listed controls up 40 more and shrinks the form
			// by 40, so call it at most once.
			this.lblupdate.Visible=false;
			this.cbxupdatefile.Visible=false;
			this.lblIDInfo.Visible=true;
			this.lblID.Visible=true;
			this.lblIDInfo.Top -=40;
			this.lblID.Top -=40;
			this.cbKeepText.Top -=40;
			this.cbMustInput.Top -=40;
			this.cbCanEdit.Top -=40;
			this.cbHide.Top -=40;
			this.cbtnOK.Top -=40;
			this.cbtnCancel.Top -=40;
			this.lblTabIndex.Top -=40;
			this.cnumTabIndex.Top -=40;
			this.Height -=40;
		}

		/// <summary>
		/// Wired to cbRangeLength; it toggles both range boxes together. Load does not call it.
		/// </summary>
		private void cbMaxLength_CheckedChanged(object sender, System.EventArgs e)
		{
			if(cbRangeLength.Checked)
			{
				numMaxLength.Enabled=true;
				numMinLength.Enabled=true;
			}
			else
			{
				numMaxLength.Enabled=false;
				numMinLength.Enabled=false;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// components holds designer-created components that are not child controls.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.cbtnForeColor = new System.Windows.Forms.Button();
			this.cbtnSetFont = new System.Windows.Forms.Button();
			this.clblFont = new System.Windows.Forms.Label();
			this.cbtnOK = new System.Windows.Forms.Button();
			this.cbtnCancel = new System.Windows.Forms.Button();
			this.cbtnBackColor = new System.Windows.Forms.Button();
			this.cbxupdatefile = new System.Windows.Forms.ComboBox();
			this.lblupdate = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rdbtnborderright = new System.Windows.Forms.RadioButton();
			this.rdbtnbordercenter = new System.Windows.Forms.RadioButton();
			this.rdbtnborderleft = new System.Windows.Forms.RadioButton();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rdbtnNone = new System.Windows.Forms.RadioButton();
			this.rdbtnSingle = new System.Windows.Forms.RadioButton();
			this.rdbtn3d = new System.Windows.Forms.RadioButton();
			this.label8 = new System.Windows.Forms.Label();
			this.lblID = new System.Windows.Forms.Label();
			this.lblIDInfo = new System.Windows.Forms.Label();
			this.cnudRowCount = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.cnudCharCount = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.lblTabIndex = new System.Windows.Forms.Label();
			this.cnumTabIndex = new System.Windows.Forms.NumericUpDown();
			this.cbxIME = new System.Windows.Forms.ComboBox();
			this.cbIme = new System.Windows.Forms.CheckBox();
			this.cbMustCount = new System.Windows.Forms.CheckBox();
			this.numMustCount = new System.Windows.Forms.NumericUpDown();
			this.cbMustInput = new System.Windows.Forms.CheckBox();
			this.numMaxLength = new System.Windows.Forms.NumericUpDown();
			this.btnBackColor2 = new System.Windows.Forms.Button();
			this.pnlBackColor2 = new System.Windows.Forms.Panel();
			this.numAlertLength = new System.Windows.Forms.NumericUpDown();
			this.cbRangeLength = new System.Windows.Forms.CheckBox();
			this.cbKeepText = new System.Windows.Forms.CheckBox();
			this.cbAlert = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblTitleFont = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.btntitlefont = new System.Windows.Forms.Button();
			this.btntitlebackcolor = new System.Windows.Forms.Button();
			this.btntitleforecolor = new System.Windows.Forms.Button();
			this.txtbTitle = new System.Windows.Forms.TextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.rdbtnlblbordertop = new System.Windows.Forms.RadioButton();
			this.rdbtnlblborderleft = new System.Windows.Forms.RadioButton();
			this.label12 = new System.Windows.Forms.Label();
			this.cbCanEdit = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.numMinLength = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.txtbInitText = new System.Windows.Forms.TextBox();
			this.cbHide = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.numLblLength = new System.Windows.Forms.NumericUpDown();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cnudRowCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cnudCharCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMustCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMaxLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAlertLength)).BeginInit();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMinLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLblLength)).BeginInit();
			this.SuspendLayout();
			// 
			// cbtnForeColor
			// 
			this.cbtnForeColor.BackColor = System.Drawing.SystemColors.Control;
			this.cbtnForeColor.Location = new System.Drawing.Point(174, 320);
			this.cbtnForeColor.Name = "cbtnForeColor";
			this.cbtnForeColor.Size = new System.Drawing.Size(50, 23);
			this.cbtnForeColor.TabIndex = 20;
			this.cbtnForeColor.Text = "文字色";
			this.cbtnForeColor.UseVisualStyleBackColor = false;
			this.cbtnForeColor.Click += new System.EventHandler(this.cbtnForeColor_Click);
			// 
			// cbtnSetFont
			// 
			this.cbtnSetFont.BackColor = System.Drawing.SystemColors.Control;
			this.cbtnSetFont.Location = new System.Drawing.Point(280, 320);
			this.cbtnSetFont.Name = "cbtnSetFont";
			this.cbtnSetFont.Size = new System.Drawing.Size(50, 23);
			this.cbtnSetFont.TabIndex = 17;
			this.cbtnSetFont.Text = "フォント";
			this.cbtnSetFont.UseVisualStyleBackColor = false;
			this.cbtnSetFont.Click += new System.EventHandler(this.cbtnSetFont_Click);
			// 
			// clblFont
			// 
			this.clblFont.AutoSize = true;
			this.clblFont.BackColor = System.Drawing.Color.Bisque;
			this.clblFont.Location = new System.Drawing.Point(14, 325);
			this.clblFont.Name = "clblFont";
			this.clblFont.Size = new System.Drawing.Size(38, 12);
			this.clblFont.TabIndex = 16;
			this.clblFont.Text = "フォント";
			// 
			// cbtnOK
			// 
			this.cbtnOK.BackColor = System.Drawing.SystemColors.Control;
			this.cbtnOK.Location = new System.Drawing.Point(182, 545);
			this.cbtnOK.Name = "cbtnOK";
			this.cbtnOK.Size = new System.Drawing.Size(72, 24);
			this.cbtnOK.TabIndex = 2;
			this.cbtnOK.Text = "設定";
			this.cbtnOK.UseVisualStyleBackColor = false;
			this.cbtnOK.Click += new System.EventHandler(this.cbtnOK_Click);
			// 
			// cbtnCancel
			// 
			this.cbtnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.cbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cbtnCancel.Location = new System.Drawing.Point(257, 545);
			this.cbtnCancel.Name = "cbtnCancel";
			this.cbtnCancel.Size = new System.Drawing.Size(72, 24);
			this.cbtnCancel.TabIndex = 3;
			this.cbtnCancel.Text = "キャンセル";
			this.cbtnCancel.UseVisualStyleBackColor = false;
			// 
			// cbtnBackColor
			// 
			this.cbtnBackColor.BackColor = System.Drawing.SystemColors.Control;
			this.cbtnBackColor.Location = new System.Drawing.Point(227, 320);
			this.cbtnBackColor.Name = "cbtnBackColor";
			this.cbtnBackColor.Size = new System.Drawing.Size(50, 23);
			this.cbtnBackColor.TabIndex = 21;
			this.cbtnBackColor.Text = "背景色";
			this.cbtnBackColor.UseVisualStyleBackColor = false;
			this.cbtnBackColor.Click += new System.EventHandler(this.cbtnBackColor_Click);
			// 
			// cbxupdatefile
			// 
			this.cbxupdatefile.FormattingEnabled = true;
			this.cbxupdatefile.Location = new System.Drawing.Point(17, 681);
			this.cbxupdatefile.MaxDropDownItems = 30;
			this.cbxupdatefile.Name = "cbxupdatefile";
			this.cbxupdatefile.Size = new System.Drawing.Size(158, 20);
			this.cbxupdatefile.TabIndex = 57;
			// 
			// lblupdate
			// 
			this.lblupdate.AutoSize = true;
			this.lblupdate.Location = new System.Drawing.Point(17, 666);
			this.lblupdate.Name = "lblupdate";
			this.lblupdate.Size = new System.Drawing.Size(64, 12);
			this.lblupdate.TabIndex = 55;
			this.lblupdate.Text = "CSV項目名";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.rdbtnborderright);
			this.groupBox3.Controls.Add(this.rdbtnbordercenter);
			this.groupBox3.Controls.Add(this.rdbtnborderleft);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Location = new System.Drawing.Point(13, 280);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(319, 35);
			this.groupBox3.TabIndex = 60;
			this.groupBox3.TabStop = false;
			// 
			// rdbtnborderright
			// 
			this.rdbtnborderright.AutoSize = true;
			this.rdbtnborderright.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdbtnborderright.Location = new System.Drawing.Point(251, 12);
			this.rdbtnborderright.Name = "rdbtnborderright";
			this.rdbtnborderright.Size = new System.Drawing.Size(59, 16);
			this.rdbtnborderright.TabIndex = 34;
			this.rdbtnborderright.Text = "右端揃";
			this.rdbtnborderright.UseVisualStyleBackColor = true;
			// 
			// rdbtnbordercenter
			// 
			this.rdbtnbordercenter.AutoSize = true;
			this.rdbtnbordercenter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdbtnbordercenter.Location = new System.Drawing.Point(189, 12);
			this.rdbtnbordercenter.Name = "rdbtnbordercenter";
			this.rdbtnbordercenter.Size = new System.Drawing.Size(59, 16);
			this.rdbtnbordercenter.TabIndex = 33;
			this.rdbtnbordercenter.Text = "中央揃";
			this.rdbtnbordercenter.UseVisualStyleBackColor = true;
			// 
			// rdbtnborderleft
			// 
			this.rdbtnborderleft.AutoSize = true;
			this.rdbtnborderleft.Checked = true;
			this.rdbtnborderleft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdbtnborderleft.Location = new System.Drawing.Point(128, 12);
			this.rdbtnborderleft.Name = "rdbtnborderleft";
			this.rdbtnborderleft.Size = new System.Drawing.Size(59, 16);
			this.rdbtnborderleft.TabIndex = 32;
			this.rdbtnborderleft.TabStop = true;
			this.rdbtnborderleft.Text = "左端揃";
			this.rdbtnborderleft.UseVisualStyleBackColor = true;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(11, 14);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(53, 12);
			this.label6.TabIndex = 31;
			this.label6.Text = "位置指定";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rdbtnNone);
			this.groupBox2.Controls.Add(this.rdbtnSingle);
			this.groupBox2.Controls.Add(this.rdbtn3d);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Location = new System.Drawing.Point(13, 244);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(319, 35);
			this.groupBox2.TabIndex = 59;
			this.groupBox2.TabStop = false;
			// 
			// rdbtnNone
			// 
			this.rdbtnNone.AutoSize = true;
			this.rdbtnNone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdbtnNone.Location = new System.Drawing.Point(252, 12);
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
			this.rdbtnSingle.Location = new System.Drawing.Point(190, 12);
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
			this.rdbtn3d.Location = new System.Drawing.Point(128, 12);
			this.rdbtn3d.Name = "rdbtn3d";
			this.rdbtn3d.Size = new System.Drawing.Size(37, 16);
			this.rdbtn3d.TabIndex = 32;
			this.rdbtn3d.TabStop = true;
			this.rdbtn3d.Text = "3D";
			this.rdbtn3d.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(11, 14);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(53, 12);
			this.label8.TabIndex = 31;
			this.label8.Text = "境界指定";
			// 
			// lblID
			// 
			this.lblID.AutoSize = true;
			this.lblID.BackColor = System.Drawing.Color.Bisque;
			this.lblID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblID.Location = new System.Drawing.Point(32, 552);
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
			this.lblIDInfo.Location = new System.Drawing.Point(14, 552);
			this.lblIDInfo.Name = "lblIDInfo";
			this.lblIDInfo.Size = new System.Drawing.Size(18, 12);
			this.lblIDInfo.TabIndex = 66;
			this.lblIDInfo.Text = "ID:";
			this.lblIDInfo.Visible = false;
			// 
			// cnudRowCount
			// 
			this.cnudRowCount.Location = new System.Drawing.Point(279, 150);
			this.cnudRowCount.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.cnudRowCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.cnudRowCount.Name = "cnudRowCount";
			this.cnudRowCount.Size = new System.Drawing.Size(51, 19);
			this.cnudRowCount.TabIndex = 70;
			this.cnudRowCount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(14, 153);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 12);
			this.label3.TabIndex = 71;
			this.label3.Text = "行数";
			// 
			// cnudCharCount
			// 
			this.cnudCharCount.Location = new System.Drawing.Point(279, 127);
			this.cnudCharCount.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.cnudCharCount.Name = "cnudCharCount";
			this.cnudCharCount.Size = new System.Drawing.Size(51, 19);
			this.cnudCharCount.TabIndex = 69;
			this.cnudCharCount.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(14, 130);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 12);
			this.label1.TabIndex = 68;
			this.label1.Text = "1行の表示文字数";
			// 
			// lblTabIndex
			// 
			this.lblTabIndex.AutoSize = true;
			this.lblTabIndex.BackColor = System.Drawing.Color.Bisque;
			this.lblTabIndex.Location = new System.Drawing.Point(207, 517);
			this.lblTabIndex.Name = "lblTabIndex";
			this.lblTabIndex.Size = new System.Drawing.Size(57, 12);
			this.lblTabIndex.TabIndex = 73;
			this.lblTabIndex.Text = "TabIndex=";
			// 
			// cnumTabIndex
			// 
			this.cnumTabIndex.Location = new System.Drawing.Point(270, 513);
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
			this.cnumTabIndex.Size = new System.Drawing.Size(60, 19);
			this.cnumTabIndex.TabIndex = 72;
			// 
			// cbxIME
			// 
			this.cbxIME.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxIME.FormattingEnabled = true;
			this.cbxIME.ImeMode = System.Windows.Forms.ImeMode.On;
			this.cbxIME.Items.AddRange(new object[] {
            "ひらがな",
            "全角カタカナ",
            "全角英数",
            "半角カタカナ",
            "半角英数",
            "半角数字",
            "直接入力"});
			this.cbxIME.Location = new System.Drawing.Point(234, 399);
			this.cbxIME.Name = "cbxIME";
			this.cbxIME.Size = new System.Drawing.Size(96, 20);
			this.cbxIME.TabIndex = 75;
			// 
			// cbIme
			// 
			this.cbIme.AutoSize = true;
			this.cbIme.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbIme.Location = new System.Drawing.Point(14, 401);
			this.cbIme.Name = "cbIme";
			this.cbIme.Size = new System.Drawing.Size(135, 16);
			this.cbIme.TabIndex = 78;
			this.cbIme.Text = "入力タイプをチェツクする";
			this.cbIme.UseVisualStyleBackColor = true;
			this.cbIme.CheckedChanged += new System.EventHandler(this.cbIme_CheckedChanged);
			// 
			// cbMustCount
			// 
			this.cbMustCount.AutoSize = true;
			this.cbMustCount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbMustCount.Location = new System.Drawing.Point(14, 354);
			this.cbMustCount.Name = "cbMustCount";
			this.cbMustCount.Size = new System.Drawing.Size(133, 16);
			this.cbMustCount.TabIndex = 77;
			this.cbMustCount.Text = "入力桁数をチェツクする";
			this.cbMustCount.UseVisualStyleBackColor = true;
			this.cbMustCount.CheckedChanged += new System.EventHandler(this.cbMustCount_CheckedChanged);
			// 
			// numMustCount
			// 
			this.numMustCount.Location = new System.Drawing.Point(234, 351);
			this.numMustCount.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numMustCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numMustCount.Name = "numMustCount";
			this.numMustCount.Size = new System.Drawing.Size(96, 19);
			this.numMustCount.TabIndex = 76;
			this.numMustCount.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
			// 
			// cbMustInput
			// 
			this.cbMustInput.AutoSize = true;
			this.cbMustInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbMustInput.Location = new System.Drawing.Point(14, 425);
			this.cbMustInput.Name = "cbMustInput";
			this.cbMustInput.Size = new System.Drawing.Size(48, 16);
			this.cbMustInput.TabIndex = 79;
			this.cbMustInput.Text = "必須";
			this.cbMustInput.UseVisualStyleBackColor = true;
			// 
			// numMaxLength
			// 
			this.numMaxLength.Location = new System.Drawing.Point(269, 375);
			this.numMaxLength.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
			this.numMaxLength.Name = "numMaxLength";
			this.numMaxLength.Size = new System.Drawing.Size(60, 19);
			this.numMaxLength.TabIndex = 80;
			this.numMaxLength.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// btnBackColor2
			// 
			this.btnBackColor2.BackColor = System.Drawing.SystemColors.Control;
			this.btnBackColor2.Location = new System.Drawing.Point(218, 174);
			this.btnBackColor2.Name = "btnBackColor2";
			this.btnBackColor2.Size = new System.Drawing.Size(51, 19);
			this.btnBackColor2.TabIndex = 82;
			this.btnBackColor2.Text = "背景色";
			this.btnBackColor2.UseVisualStyleBackColor = false;
			this.btnBackColor2.Click += new System.EventHandler(this.btnBackColor2_Click);
			// 
			// pnlBackColor2
			// 
			this.pnlBackColor2.BackColor = System.Drawing.Color.Bisque;
			this.pnlBackColor2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlBackColor2.Location = new System.Drawing.Point(178, 174);
			this.pnlBackColor2.Name = "pnlBackColor2";
			this.pnlBackColor2.Size = new System.Drawing.Size(35, 18);
			this.pnlBackColor2.TabIndex = 93;
			// 
			// numAlertLength
			// 
			this.numAlertLength.Location = new System.Drawing.Point(279, 174);
			this.numAlertLength.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numAlertLength.Name = "numAlertLength";
			this.numAlertLength.Size = new System.Drawing.Size(51, 19);
			this.numAlertLength.TabIndex = 94;
			this.numAlertLength.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// cbRangeLength
			// 
			this.cbRangeLength.AutoSize = true;
			this.cbRangeLength.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbRangeLength.Location = new System.Drawing.Point(14, 376);
			this.cbRangeLength.Name = "cbRangeLength";
			this.cbRangeLength.Size = new System.Drawing.Size(108, 16);
			this.cbRangeLength.TabIndex = 95;
			this.cbRangeLength.Text = "入力文字数範囲";
			this.cbRangeLength.UseVisualStyleBackColor = true;
			this.cbRangeLength.CheckedChanged += new System.EventHandler(this.cbMaxLength_CheckedChanged);
			// 
			// cbKeepText
			// 
			this.cbKeepText.AutoSize = true;
			this.cbKeepText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbKeepText.Location = new System.Drawing.Point(14, 447);
			this.cbKeepText.Name = "cbKeepText";
			this.cbKeepText.Size = new System.Drawing.Size(67, 16);
			this.cbKeepText.TabIndex = 96;
			this.cbKeepText.Text = "保持する";
			this.cbKeepText.UseVisualStyleBackColor = true;
			// 
			// cbAlert
			// 
			this.cbAlert.AutoSize = true;
			this.cbAlert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbAlert.Location = new System.Drawing.Point(14, 175);
			this.cbAlert.Name = "cbAlert";
			this.cbAlert.Size = new System.Drawing.Size(97, 16);
			this.cbAlert.TabIndex = 97;
			this.cbAlert.Text = "アラーム文字数";
			this.cbAlert.UseVisualStyleBackColor = true;
			this.cbAlert.CheckedChanged += new System.EventHandler(this.cbAlert_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(94, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 12);
			this.label2.TabIndex = 105;
			this.label2.Text = "タイトル";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(16, 18);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(315, 2);
			this.groupBox1.TabIndex = 104;
			this.groupBox1.TabStop = false;
			// 
			// lblTitleFont
			// 
			this.lblTitleFont.AutoSize = true;
			this.lblTitleFont.BackColor = System.Drawing.Color.Transparent;
			this.lblTitleFont.Location = new System.Drawing.Point(32, 26);
			this.lblTitleFont.Name = "lblTitleFont";
			this.lblTitleFont.Size = new System.Drawing.Size(29, 12);
			this.lblTitleFont.TabIndex = 103;
			this.lblTitleFont.Text = "文字";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(14, 6);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(40, 12);
			this.label10.TabIndex = 102;
			this.label10.Text = "タイトル";
			// 
			// btntitlefont
			// 
			this.btntitlefont.BackColor = System.Drawing.SystemColors.Control;
			this.btntitlefont.Location = new System.Drawing.Point(280, 81);
			this.btntitlefont.Name = "btntitlefont";
			this.btntitlefont.Size = new System.Drawing.Size(50, 23);
			this.btntitlefont.TabIndex = 101;
			this.btntitlefont.Text = "フォント";
			this.btntitlefont.UseVisualStyleBackColor = false;
			this.btntitlefont.Click += new System.EventHandler(this.btntitlefont_Click);
			// 
			// btntitlebackcolor
			// 
			this.btntitlebackcolor.BackColor = System.Drawing.SystemColors.Control;
			this.btntitlebackcolor.Location = new System.Drawing.Point(228, 81);
			this.btntitlebackcolor.Name = "btntitlebackcolor";
			this.btntitlebackcolor.Size = new System.Drawing.Size(50, 23);
			this.btntitlebackcolor.TabIndex = 100;
			this.btntitlebackcolor.Text = "背景色";
			this.btntitlebackcolor.UseVisualStyleBackColor = false;
			this.btntitlebackcolor.Click += new System.EventHandler(this.btntitlebackcolor_Click);
			// 
			// btntitleforecolor
			// 
			this.btntitleforecolor.BackColor = System.Drawing.SystemColors.Control;
			this.btntitleforecolor.Location = new System.Drawing.Point(176, 81);
			this.btntitleforecolor.Name = "btntitleforecolor";
			this.btntitleforecolor.Size = new System.Drawing.Size(50, 23);
			this.btntitleforecolor.TabIndex = 99;
			this.btntitleforecolor.Text = "文字色";
			this.btntitleforecolor.UseVisualStyleBackColor = false;
			this.btntitleforecolor.Click += new System.EventHandler(this.btntitleforecolor_Click);
			// 
			// txtbTitle
			// 
			this.txtbTitle.Location = new System.Drawing.Point(141, 23);
			this.txtbTitle.Name = "txtbTitle";
			this.txtbTitle.Size = new System.Drawing.Size(188, 19);
			this.txtbTitle.TabIndex = 98;
			// 
			// groupBox4
			// 
			this.groupBox4.Location = new System.Drawing.Point(14, 121);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(317, 2);
			this.groupBox4.TabIndex = 107;
			this.groupBox4.TabStop = false;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(14, 109);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(53, 12);
			this.label11.TabIndex = 106;
			this.label11.Text = "入力領域";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.rdbtnlblbordertop);
			this.groupBox5.Controls.Add(this.rdbtnlblborderleft);
			this.groupBox5.Controls.Add(this.label12);
			this.groupBox5.Location = new System.Drawing.Point(13, 44);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(316, 33);
			this.groupBox5.TabIndex = 108;
			this.groupBox5.TabStop = false;
			// 
			// rdbtnlblbordertop
			// 
			this.rdbtnlblbordertop.AutoSize = true;
			this.rdbtnlblbordertop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdbtnlblbordertop.Location = new System.Drawing.Point(248, 11);
			this.rdbtnlblbordertop.Name = "rdbtnlblbordertop";
			this.rdbtnlblbordertop.Size = new System.Drawing.Size(59, 16);
			this.rdbtnlblbordertop.TabIndex = 34;
			this.rdbtnlblbordertop.Text = "頂端揃";
			this.rdbtnlblbordertop.UseVisualStyleBackColor = true;
			// 
			// rdbtnlblborderleft
			// 
			this.rdbtnlblborderleft.AutoSize = true;
			this.rdbtnlblborderleft.Checked = true;
			this.rdbtnlblborderleft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdbtnlblborderleft.Location = new System.Drawing.Point(167, 11);
			this.rdbtnlblborderleft.Name = "rdbtnlblborderleft";
			this.rdbtnlblborderleft.Size = new System.Drawing.Size(59, 16);
			this.rdbtnlblborderleft.TabIndex = 32;
			this.rdbtnlblborderleft.TabStop = true;
			this.rdbtnlblborderleft.Text = "左端揃";
			this.rdbtnlblborderleft.UseVisualStyleBackColor = true;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label12.Location = new System.Drawing.Point(6, 13);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(53, 12);
			this.label12.TabIndex = 31;
			this.label12.Text = "位置指定";
			// 
			// cbCanEdit
			// 
			this.cbCanEdit.AutoSize = true;
			this.cbCanEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbCanEdit.Location = new System.Drawing.Point(14, 469);
			this.cbCanEdit.Name = "cbCanEdit";
			this.cbCanEdit.Size = new System.Drawing.Size(72, 16);
			this.cbCanEdit.TabIndex = 111;
			this.cbCanEdit.Text = "編集可能";
			this.cbCanEdit.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(248, 379);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(17, 12);
			this.label4.TabIndex = 113;
			this.label4.Text = "～";
			// 
			// numMinLength
			// 
			this.numMinLength.Location = new System.Drawing.Point(184, 375);
			this.numMinLength.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
			this.numMinLength.Name = "numMinLength";
			this.numMinLength.Size = new System.Drawing.Size(60, 19);
			this.numMinLength.TabIndex = 112;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(11, 201);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(41, 12);
			this.label13.TabIndex = 122;
			this.label13.Text = "初期値";
			// 
			// txtbInitText
			// 
			this.txtbInitText.Location = new System.Drawing.Point(56, 198);
			this.txtbInitText.Multiline = true;
			this.txtbInitText.Name = "txtbInitText";
			this.txtbInitText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtbInitText.Size = new System.Drawing.Size(274, 46);
			this.txtbInitText.TabIndex = 121;
			// 
			// cbHide
			// 
			this.cbHide.AutoSize = true;
			this.cbHide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbHide.Location = new System.Drawing.Point(14, 491);
			this.cbHide.Name = "cbHide";
			this.cbHide.Size = new System.Drawing.Size(124, 16);
			this.cbHide.TabIndex = 123;
			this.cbHide.Text = "実行時非表示にする";
			this.cbHide.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(16, 86);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 12);
			this.label5.TabIndex = 130;
			this.label5.Text = "タイトル固定桁数";
			this.label5.Visible = false;
			// 
			// numLblLength
			// 
			this.numLblLength.Location = new System.Drawing.Point(110, 83);
			this.numLblLength.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numLblLength.Name = "numLblLength";
			this.numLblLength.Size = new System.Drawing.Size(42, 19);
			this.numLblLength.TabIndex = 129;
			this.numLblLength.Visible = false;
			// 
			// PropertyInputText
			// 
			this.AcceptButton = this.cbtnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Bisque;
			this.CancelButton = this.cbtnCancel;
			this.ClientSize = new System.Drawing.Size(345, 577);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.numLblLength);
			this.Controls.Add(this.cbHide);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.txtbInitText);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.numMinLength);
			this.Controls.Add(this.cbCanEdit);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblTitleFont);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.btntitlefont);
			this.Controls.Add(this.btntitlebackcolor);
			this.Controls.Add(this.btntitleforecolor);
			this.Controls.Add(this.txtbTitle);
			this.Controls.Add(this.cbAlert);
			this.Controls.Add(this.cbKeepText);
			this.Controls.Add(this.cbRangeLength);
			this.Controls.Add(this.numAlertLength);
			this.Controls.Add(this.pnlBackColor2);
			this.Controls.Add(this.btnBackColor2);
			this.Controls.Add(this.numMaxLength);
			this.Controls.Add(this.cbMustInput);
			this.Controls.Add(this.cbIme);
			this.Controls.Add(this.cbMustCount);
			this.Controls.Add(this.numMustCount);
			this.Controls.Add(this.cbxIME);
			this.Controls.Add(this.lblTabIndex);
			this.Controls.Add(this.cnumTabIndex);
			this.Controls.Add(this.cnudRowCount);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cnudCharCount);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblID);
			this.Controls.Add(this.lblIDInfo);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.cbxupdatefile);
			this.Controls.Add(this.lblupdate);
			this.Controls.Add(this.cbtnBackColor);
			this.Controls.Add(this.cbtnForeColor);
			this.Controls.Add(this.cbtnCancel);
			this.Controls.Add(this.clblFont);
			this.Controls.Add(this.cbtnSetFont);
			this.Controls.Add(this.cbtnOK);
			this.Name = "PropertyInputText";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "複数行入力領域設定";
			this.Load += new System.EventHandler(this.PropertyInputText_Load);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cnudRowCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cnudCharCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMustCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMaxLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numAlertLength)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMinLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLblLength)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
