/*
 * Dialog for editing a panel's size, background color and border choice, plus its title label's
 * caption, font, colors, alignment and the tab order. The caller sets the properties before
 * showing the dialog, and most setters push their values straight into the controls. Numeric edits
 * flow back into fields through the ValueChanged handlers. Title styling lives only on
 * lblTitleFont, which doubles as the preview. On OK, the held size, back color and PanelBorder
 * value are applied to the working panel if one was set, a message goes to the main form, and the
 * dialog returns OK; Cancel closes it through its designer DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuickCRMMate
{
	/// <summary>
	/// PropertyPanel_RadioButton の概要の説明です。
	/// </summary>
	public class PropertyPanel_RadioButton : BaseForm
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rdbtnNone;
		private System.Windows.Forms.RadioButton rdbtnSingle;
		private System.Windows.Forms.RadioButton rdbtn3d;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button cbtnCancel;
		private System.Windows.Forms.Button cbtnOK;
		private System.Windows.Forms.Button cbtnSelBackColor;
		private System.Windows.Forms.NumericUpDown cnudHeight;
		private System.Windows.Forms.Panel cpanleBackColor;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown cnudWidth;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblID;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblTabIndex;
		private System.Windows.Forms.NumericUpDown cnumTabIndex;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtbTitle;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.RadioButton rdbtnlblbordertop;
		private System.Windows.Forms.RadioButton rdbtnlblborderleft;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label lblTitleFont;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Button btntitlefont;
		private System.Windows.Forms.Button btntitlebackcolor;
		private System.Windows.Forms.Button btntitleforecolor;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numLblLength;
		/// <summary>
		/// mwidth and mheight mirror cnudWidth and cnudHeight through their ValueChanged handlers,
		/// and OK copies them onto the panel.
		/// </summary>
		private int mtop, mwidth, mheight;
		private DockStyle mdock;
		private BorderStyle mborder;
		/// <summary>
		/// Held back color; it is shown in the cpanleBackColor swatch and reaches the panel only
		/// when OK is clicked.
		/// </summary>
		private Color mbackcolor;
		/// <summary>
		/// Working panel set through OpePanel; while it is null, OK only notifies the main form.
		/// </summary>
		private Panel mpanel;
		private int pageid;
		/// <summary>
		/// Backing values for BorderStyle and lblAlign; their getters recompute these from the
		/// radio buttons, so the stored value matters only when no button in the group is checked.
		/// </summary>
		int borderstyle, lblalign;

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		//NameTextBoxの古い値を記憶しておく
		private string oldpanelname = "";

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rdbtnNone = new System.Windows.Forms.RadioButton();
			this.rdbtnSingle = new System.Windows.Forms.RadioButton();
			this.rdbtn3d = new System.Windows.Forms.RadioButton();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.cbtnCancel = new System.Windows.Forms.Button();
			this.cbtnOK = new System.Windows.Forms.Button();
			this.cbtnSelBackColor = new System.Windows.Forms.Button();
			this.cnudHeight = new System.Windows.Forms.NumericUpDown();
			this.cpanleBackColor = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.cnudWidth = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblID = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblTabIndex = new System.Windows.Forms.Label();
			this.cnumTabIndex = new System.Windows.Forms.NumericUpDown();
			this.label16 = new System.Windows.Forms.Label();
			this.txtbTitle = new System.Windows.Forms.TextBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.rdbtnlblbordertop = new System.Windows.Forms.RadioButton();
			this.rdbtnlblborderleft = new System.Windows.Forms.RadioButton();
			this.label13 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lblTitleFont = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.btntitlefont = new System.Windows.Forms.Button();
			this.btntitlebackcolor = new System.Windows.Forms.Button();
			this.btntitleforecolor = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.numLblLength = new System.Windows.Forms.NumericUpDown();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cnudHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cnudWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).BeginInit();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numLblLength)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.rdbtnNone,
																					this.rdbtnSingle,
																					this.rdbtn3d,
																					this.label10});
			this.groupBox2.Location = new System.Drawing.Point(19, 214);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(303, 35);
			this.groupBox2.TabIndex = 167;
			this.groupBox2.TabStop = false;
			// 
			// rdbtnNone
			// 
			this.rdbtnNone.AutoSize = true;
			this.rdbtnNone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdbtnNone.Location = new System.Drawing.Point(223, 12);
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
			this.rdbtnSingle.Location = new System.Drawing.Point(151, 12);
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
			this.rdbtn3d.Location = new System.Drawing.Point(96, 12);
			this.rdbtn3d.Name = "rdbtn3d";
			this.rdbtn3d.Size = new System.Drawing.Size(37, 16);
			this.rdbtn3d.TabIndex = 32;
			this.rdbtn3d.TabStop = true;
			this.rdbtn3d.Text = "3D";
			this.rdbtn3d.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label10.Location = new System.Drawing.Point(11, 14);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(53, 12);
			this.label10.TabIndex = 31;
			this.label10.Text = "境界指定";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(18, 160);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(89, 12);
			this.label8.TabIndex = 160;
			this.label8.Text = "枠のサイズを設定";
			// 
			// cbtnCancel
			// 
			this.cbtnCancel.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.cbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cbtnCancel.Location = new System.Drawing.Point(248, 286);
			this.cbtnCancel.Name = "cbtnCancel";
			this.cbtnCancel.Size = new System.Drawing.Size(75, 23);
			this.cbtnCancel.TabIndex = 153;
			this.cbtnCancel.Text = "キャンセル";
			this.cbtnCancel.UseVisualStyleBackColor = false;
			// 
			// cbtnOK
			// 
			this.cbtnOK.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.cbtnOK.Location = new System.Drawing.Point(163, 286);
			this.cbtnOK.Name = "cbtnOK";
			this.cbtnOK.Size = new System.Drawing.Size(75, 23);
			this.cbtnOK.TabIndex = 152;
			this.cbtnOK.Text = "設定";
			this.cbtnOK.UseVisualStyleBackColor = false;
			this.cbtnOK.Click += new System.EventHandler(this.cbtnOK_Click);
			// 
			// cbtnSelBackColor
			// 
			this.cbtnSelBackColor.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.cbtnSelBackColor.Location = new System.Drawing.Point(238, 183);
			this.cbtnSelBackColor.Name = "cbtnSelBackColor";
			this.cbtnSelBackColor.Size = new System.Drawing.Size(85, 22);
			this.cbtnSelBackColor.TabIndex = 151;
			this.cbtnSelBackColor.Text = "背景色";
			this.cbtnSelBackColor.UseVisualStyleBackColor = false;
			this.cbtnSelBackColor.Click += new System.EventHandler(this.cbtnSelBackColor_Click);
			// 
			// cnudHeight
			// 
			this.cnudHeight.Location = new System.Drawing.Point(254, 157);
			this.cnudHeight.Maximum = new System.Decimal(new int[] {
																	   10000,
																	   0,
																	   0,
																	   0});
			this.cnudHeight.Name = "cnudHeight";
			this.cnudHeight.Size = new System.Drawing.Size(69, 19);
			this.cnudHeight.TabIndex = 157;
			this.cnudHeight.ValueChanged += new System.EventHandler(this.cnudHeight_ValueChanged);
			// 
			// cpanleBackColor
			// 
			this.cpanleBackColor.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.cpanleBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cpanleBackColor.Location = new System.Drawing.Point(151, 184);
			this.cpanleBackColor.Name = "cpanleBackColor";
			this.cpanleBackColor.Size = new System.Drawing.Size(73, 21);
			this.cpanleBackColor.TabIndex = 159;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(257, 142);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(25, 12);
			this.label4.TabIndex = 155;
			this.label4.Text = "高さ";
			// 
			// cnudWidth
			// 
			this.cnudWidth.Location = new System.Drawing.Point(151, 157);
			this.cnudWidth.Maximum = new System.Decimal(new int[] {
																	   10000,
																	   0,
																	   0,
																	   0});
			this.cnudWidth.Name = "cnudWidth";
			this.cnudWidth.Size = new System.Drawing.Size(73, 19);
			this.cnudWidth.TabIndex = 156;
			this.cnudWidth.ValueChanged += new System.EventHandler(this.cnudWidth_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(154, 142);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(17, 12);
			this.label3.TabIndex = 154;
			this.label3.Text = "幅";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(18, 188);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(63, 12);
			this.label6.TabIndex = 158;
			this.label6.Text = "枠の背景色";
			// 
			// lblID
			// 
			this.lblID.AutoSize = true;
			this.lblID.BackColor = System.Drawing.Color.Bisque;
			this.lblID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblID.Location = new System.Drawing.Point(41, 298);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(11, 12);
			this.lblID.TabIndex = 169;
			this.lblID.Text = "1";
			this.lblID.Visible = false;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.BackColor = System.Drawing.Color.Bisque;
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(17, 297);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(18, 12);
			this.label9.TabIndex = 168;
			this.label9.Text = "ID:";
			this.label9.Visible = false;
			// 
			// lblTabIndex
			// 
			this.lblTabIndex.AutoSize = true;
			this.lblTabIndex.BackColor = System.Drawing.Color.Bisque;
			this.lblTabIndex.Location = new System.Drawing.Point(219, 261);
			this.lblTabIndex.Name = "lblTabIndex";
			this.lblTabIndex.Size = new System.Drawing.Size(51, 12);
			this.lblTabIndex.TabIndex = 171;
			this.lblTabIndex.Text = "TabIndex";
			// 
			// cnumTabIndex
			// 
			this.cnumTabIndex.Location = new System.Drawing.Point(274, 258);
			this.cnumTabIndex.Maximum = new System.Decimal(new int[] {
																		 1410065407,
																		 2,
																		 0,
																		 0});
			this.cnumTabIndex.Minimum = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 -2147483648});
			this.cnumTabIndex.Name = "cnumTabIndex";
			this.cnumTabIndex.Size = new System.Drawing.Size(47, 19);
			this.cnumTabIndex.TabIndex = 170;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(128, 31);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(40, 12);
			this.label16.TabIndex = 180;
			this.label16.Text = "タイトル";
			// 
			// txtbTitle
			// 
			this.txtbTitle.Location = new System.Drawing.Point(175, 28);
			this.txtbTitle.Name = "txtbTitle";
			this.txtbTitle.Size = new System.Drawing.Size(146, 19);
			this.txtbTitle.TabIndex = 179;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.rdbtnlblbordertop,
																					this.rdbtnlblborderleft,
																					this.label13});
			this.groupBox5.Location = new System.Drawing.Point(15, 48);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(306, 33);
			this.groupBox5.TabIndex = 178;
			this.groupBox5.TabStop = false;
			// 
			// rdbtnlblbordertop
			// 
			this.rdbtnlblbordertop.AutoSize = true;
			this.rdbtnlblbordertop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdbtnlblbordertop.Location = new System.Drawing.Point(218, 11);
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
			this.rdbtnlblborderleft.Location = new System.Drawing.Point(117, 11);
			this.rdbtnlblborderleft.Name = "rdbtnlblborderleft";
			this.rdbtnlblborderleft.Size = new System.Drawing.Size(59, 16);
			this.rdbtnlblborderleft.TabIndex = 32;
			this.rdbtnlblborderleft.TabStop = true;
			this.rdbtnlblborderleft.Text = "左端揃";
			this.rdbtnlblborderleft.UseVisualStyleBackColor = true;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label13.Location = new System.Drawing.Point(6, 13);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(53, 12);
			this.label13.TabIndex = 31;
			this.label13.Text = "位置指定";
			// 
			// groupBox3
			// 
			this.groupBox3.Location = new System.Drawing.Point(15, 23);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(306, 2);
			this.groupBox3.TabIndex = 177;
			this.groupBox3.TabStop = false;
			// 
			// lblTitleFont
			// 
			this.lblTitleFont.AutoSize = true;
			this.lblTitleFont.BackColor = System.Drawing.Color.Transparent;
			this.lblTitleFont.Location = new System.Drawing.Point(29, 31);
			this.lblTitleFont.Name = "lblTitleFont";
			this.lblTitleFont.Size = new System.Drawing.Size(29, 12);
			this.lblTitleFont.TabIndex = 176;
			this.lblTitleFont.Text = "文字";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(15, 7);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(40, 12);
			this.label15.TabIndex = 175;
			this.label15.Text = "タイトル";
			// 
			// btntitlefont
			// 
			this.btntitlefont.BackColor = System.Drawing.SystemColors.Control;
			this.btntitlefont.Location = new System.Drawing.Point(267, 89);
			this.btntitlefont.Name = "btntitlefont";
			this.btntitlefont.Size = new System.Drawing.Size(50, 23);
			this.btntitlefont.TabIndex = 174;
			this.btntitlefont.Text = "フォント";
			this.btntitlefont.UseVisualStyleBackColor = false;
			this.btntitlefont.Click += new System.EventHandler(this.btntitlefont_Click);
			// 
			// btntitlebackcolor
			// 
			this.btntitlebackcolor.BackColor = System.Drawing.SystemColors.Control;
			this.btntitlebackcolor.Location = new System.Drawing.Point(215, 89);
			this.btntitlebackcolor.Name = "btntitlebackcolor";
			this.btntitlebackcolor.Size = new System.Drawing.Size(50, 23);
			this.btntitlebackcolor.TabIndex = 173;
			this.btntitlebackcolor.Text = "背景色";
			this.btntitlebackcolor.UseVisualStyleBackColor = false;
			this.btntitlebackcolor.Click += new System.EventHandler(this.btntitlebackcolor_Click);
			// 
			// btntitleforecolor
			// 
			this.btntitleforecolor.BackColor = System.Drawing.SystemColors.Control;
			this.btntitleforecolor.Location = new System.Drawing.Point(163, 89);
			this.btntitleforecolor.Name = "btntitleforecolor";
			this.btntitleforecolor.Size = new System.Drawing.Size(50, 23);
			this.btntitleforecolor.TabIndex = 172;
			this.btntitleforecolor.Text = "文字色";
			this.btntitleforecolor.UseVisualStyleBackColor = false;
			this.btntitleforecolor.Click += new System.EventHandler(this.btntitleforecolor_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Location = new System.Drawing.Point(15, 135);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(304, 2);
			this.groupBox4.TabIndex = 182;
			this.groupBox4.TabStop = false;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(15, 119);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(41, 12);
			this.label14.TabIndex = 181;
			this.label14.Text = "枠領域";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(18, 94);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 12);
			this.label1.TabIndex = 184;
			this.label1.Text = "タイトル固定桁数";
			this.label1.Visible = false;
			// 
			// numLblLength
			// 
			this.numLblLength.Location = new System.Drawing.Point(112, 91);
			this.numLblLength.Maximum = new System.Decimal(new int[] {
																		 10000,
																		 0,
																		 0,
																		 0});
			this.numLblLength.Name = "numLblLength";
			this.numLblLength.Size = new System.Drawing.Size(42, 19);
			this.numLblLength.TabIndex = 183;
			this.numLblLength.Visible = false;
			// 
			// PropertyPanel_RadioButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(338, 318);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.numLblLength,
																		  this.groupBox4,
																		  this.label14,
																		  this.label16,
																		  this.txtbTitle,
																		  this.groupBox5,
																		  this.groupBox3,
																		  this.lblTitleFont,
																		  this.label15,
																		  this.btntitlefont,
																		  this.btntitlebackcolor,
																		  this.btntitleforecolor,
																		  this.lblTabIndex,
																		  this.cnumTabIndex,
																		  this.lblID,
																		  this.label9,
																		  this.groupBox2,
																		  this.label8,
																		  this.cbtnCancel,
																		  this.cbtnOK,
																		  this.cbtnSelBackColor,
																		  this.cnudHeight,
																		  this.cpanleBackColor,
																		  this.label4,
																		  this.cnudWidth,
																		  this.label3,
																		  this.label6});
			this.Name = "PropertyPanel_RadioButton";
			this.Text = "枠の設定";
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cnudHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cnudWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numLblLength)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region プロパティ
		/// <summary>
		/// パネルの高さ
		/// </summary>
		public int PanelHeight
		{
			get
			{
				return mheight;
			}
			set
			{
				mheight = value;
				// Assigning Value raises cnudHeight_ValueChanged, which writes mheight again;
				// NumericUpDown throws for a value outside 0..10000.
				cnudHeight.Value = (decimal)mheight;
			}
		}
		/// <summary>
		/// パネルの幅
		/// </summary>
		public int PanelWidth
		{
			get
			{
				return mwidth;
			}
			set
			{
				mwidth = value;
				// Same round trip as PanelHeight, through cnudWidth_ValueChanged.
				cnudWidth.Value = (decimal)mwidth;
			}
		}
		/// <summary>
		/// パネルのドック指定
		/// </summary>
		public DockStyle PanelDock
		{
			get
			{
				return mdock;
			}
			set
			{
				mdock = value;
			}
		}
		/// <summary>
		/// パネルの枠のスタイル
		/// </summary>
		public BorderStyle PanelBorder
		{
			get
			{
				return mborder;
			}
			set
			{
				mborder = value;
			}
		}
		/// <summary>
		/// パネルの背景色
		/// </summary>
		public Color PanelBackColor
		{
			get
			{
				return mbackcolor;
			}
			set
			{
				mbackcolor = value;
				// Keeps the swatch in step with the field, so the dialog opens showing the
				// caller's color.
				cpanleBackColor.BackColor = mbackcolor;
			}
		}
		/// <summary>
		/// プロパティを表示するページのID
		/// </summary>
		public int PageID
		{
			get
			{
				return pageid;
			}
			set
			{
				pageid = value;
			}
		}
		/// <summary>
		/// 操作中のプロパティのオブジェクト名
		/// </summary>
		public string OldPanelName
		{
			get
			{
				return oldpanelname;
			}
			set
			{
				oldpanelname = value;
			}
		}
		/// <summary>
		/// 枠の境界指定
		/// </summary>
		public int BorderStyle
		{
			get
			{
				// Maps the checked button to a code: 3D gives 2, flat gives 1, none gives 0; the
				// group allows only one checked, so at most one branch runs.
				if (rdbtn3d.Checked)
					borderstyle = 2;
				if (rdbtnSingle.Checked)
					borderstyle = 1;
				if (rdbtnNone.Checked)
					borderstyle = 0;
				return borderstyle;
			}
			set
			{
				borderstyle = value;
				// Any value other than 0, 1 or 2 is stored but leaves the buttons as they were,
				// and the next get returns the code of whichever button is checked.
				if (borderstyle == 2)
					rdbtn3d.Checked = true;
				if (borderstyle == 1)
					rdbtnSingle.Checked = true;
				if (borderstyle == 0)
					rdbtnNone.Checked = true;
			}

		}
		/// <summary>
		/// 作業用Panel
		/// </summary>
		public Panel OpePanel
		{
			set
			{
				mpanel = value;
			}
		}
		/// <summary>
		/// ID（設定不可）
		/// </summary>
		public int ID
		{
			set
			{
				lblID.Text = value.ToString();
			}
		}
		/// <summary>
		/// タブオーダー
		/// </summary>
		public int MTabIndex
		{
			get
			{
				// The decimal Value is cast to int, dropping any fractional part.
				return (int)cnumTabIndex.Value;
			}
			set
			{
				cnumTabIndex.Value = (decimal)value;
			}
		}

		/// <summary>
		/// ラベルの背景色
		/// </summary>
		public Color LabelBackColor
		{
			get
			{
				return lblTitleFont.BackColor;
			}
			set
			{
				// Styling is kept on the preview label itself rather than in a field, so the
				// getters return whatever the title buttons last chose.
				lblTitleFont.BackColor = (Color)value;
			}
		}
		/// <summary>
		/// ラベルの文字色
		/// </summary>
		public Color LabelForeColor
		{
			get
			{
				return lblTitleFont.ForeColor;
			}
			set
			{
				lblTitleFont.ForeColor = (Color)value;
			}
		}

		/// <summary>
		/// ラベルフォント
		/// </summary>
		public Font LabelFont
		{
			get
			{
				return lblTitleFont.Font;
			}
			set
			{
				lblTitleFont.Font = (Font)value;
			}
		}

		/// <summary>
		/// （タイトル）ラベルのキャプション
		/// </summary>
		public string TitileCapture
		{
			get
			{
				return txtbTitle.Text;
			}
			set
			{
				txtbTitle.Text = (string)value;
			}
		}
		/// <summary>
		/// 枠の位置指定
		/// </summary>
		public int lblAlign
		{
			get
			{
				// Left alignment reads as 1 and top as 0, matching the codes the setter accepts.
				if (rdbtnlblborderleft.Checked)
					lblalign = 1;
				if (rdbtnlblbordertop.Checked)
					lblalign = 0;
				return lblalign;
			}
			set
			{
				lblalign = value;
				if (lblalign == 1)
					rdbtnlblborderleft.Checked = true;
				if (lblalign == 0)
					rdbtnlblbordertop.Checked = true;
			}

		}
		/// <summary>
		/// ラベルの固定桁数
		/// </summary>
		public int NumLblLen
		{
			get
			{
				return (int)numLblLength.Value;
			}
			set
			{
				// Values outside 0..10000 make NumericUpDown throw.
				numLblLength.Value = (int)value;
			}
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// 枠関連のプロパティ用のフォーム
		/// </summary>
		public PropertyPanel_RadioButton()
		{
			//
			// Windows.Forms デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		#endregion

		#region イベント
		/// <summary>
		/// 背景色設定
		/// </summary>
		private void cbtnSelBackColor_Click(object sender, EventArgs e)
		{
			// GetColor is given the current color as its starting value; the panel is untouched
			// until OK.
			mbackcolor = PublicDef.Context.GetColor(mbackcolor);
			cpanleBackColor.BackColor = mbackcolor;
		}
		/// <summary>
		/// OKボタンクリック
		/// </summary>
		private void cbtnOK_Click(object sender, System.EventArgs e)
		{
			//中間Panelにも背景色の反映指定
			if (mpanel != null)
				mpanel.BackColor = mbackcolor;
			// Each assignment has its own null check, so a missing panel skips all four and the
			// message is still sent.
			if (mpanel != null)
				mpanel.Width = mwidth;
			if (mpanel != null)
				mpanel.Height = mheight;
			if (mpanel != null)
				mpanel.BorderStyle = mborder;
			// Notifies the main form window with message 1543 and zero parameters, before the
			// dialog result is set.
			PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1543, IntPtr.Zero, IntPtr.Zero);
			// cbtnOK has no designer DialogResult, so this assignment is what closes a modal
			// dialog with OK.
			this.DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// パネル枠の幅変更
		/// </summary>
		private void cnudWidth_ValueChanged(object sender, System.EventArgs e)
		{
			// Runs both for user edits and for the PanelWidth setter, keeping mwidth equal to the
			// control's value.
			mwidth = (int)cnudWidth.Value;
		}
		/// <summary>
		/// パネル枠の高さ変更
		/// </summary>
		private void cnudHeight_ValueChanged(object sender, System.EventArgs e)
		{
			mheight = (int)cnudHeight.Value;
		}

		private void btntitleforecolor_Click(object sender, System.EventArgs e)
		{
			// Passes the current color so the picker starts from it; the preview label keeps the
			// result for LabelForeColor.
			lblTitleFont.ForeColor = PublicDef.Context.GetColor(lblTitleFont.ForeColor);
		}

		private void btntitlebackcolor_Click(object sender, System.EventArgs e)
		{
			lblTitleFont.BackColor = PublicDef.Context.GetColor(lblTitleFont.BackColor);
		}

		private void btntitlefont_Click(object sender, System.EventArgs e)
		{
			// The chosen font replaces the preview label's font, which LabelFont returns.
			lblTitleFont.Font = PublicDef.Context.GetFont(lblTitleFont.Font);
		}
		#endregion
	}
}
