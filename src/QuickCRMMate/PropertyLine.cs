/*
 * Dialog for editing a line's width, height and colour, with each value kept directly in its
 * control rather than in separate fields. Callers fill and read the values through the properties.
 * Choosing the colour button asks the shared context for a new colour. OK notifies the main window
 * and closes the dialog, while Cancel closes it by its preset DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security;

namespace QuickCRMMate
{
	/// <summary>
	/// Summary of Property.
	/// </summary>
    public class PropertyLine : BaseForm
	{
		#region Forms Controls
		private System.Windows.Forms.NumericUpDown cnuLineHeight;
		private System.Windows.Forms.Button cbtnCancel;
		private System.Windows.Forms.Button cbtnOK;
		private System.Windows.Forms.Button cbtnSelBackColor;
		private System.Windows.Forms.Panel cpanleBackColor;
		private System.Windows.Forms.NumericUpDown cnuLineWidth;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Forms Container
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblID;
		private System.Windows.Forms.Label lblIDInfo;
		#endregion

		private const int WM_LINE_UPDATE = 1543;

		public PropertyLine()
		{
			InitializeComponent();
		}

		#region プロパティ
		/// <summary>
		/// The setter must stay within the control's 1 to 99999999 range, or NumericUpDown throws
		/// ArgumentOutOfRangeException. The getter truncates the decimal to int.
		/// </summary>
		public int LineWidth
		{
			get{return (int)cnuLineWidth.Value;}
			set{ cnuLineWidth.Value = value; }
		}
		public int LineHeight
		{
			get{return (int)cnuLineHeight.Value;}
			set{ cnuLineHeight.Value = value; }
		}
		public System.Drawing.Color LineBackColor
		{
			get { return cpanleBackColor.BackColor; }
			set{ cpanleBackColor.BackColor = value; }
		}
		/// <summary>
		/// Write-only: the ID goes into a label that starts hidden.
		/// </summary>
		public int ID
		{
			set{ this.lblID.Text = value.ToString(); }
		}
		#endregion

		#region イベント
		void cbtnSelBackColor_Click(object sender, System.EventArgs e)
		{

			// Passes the current panel colour to GetColor and stores whatever it returns.
			this.cpanleBackColor.BackColor = PublicDef.Context.GetColor(cpanleBackColor.BackColor);
		}
		void cbtnOK_Click(object sender, System.EventArgs e)
		{
		     // The main window is messaged before DialogResult is set; setting OK then closes a
		     // modal dialog.
		     PublicDef.SendMessage(PublicDef.Context.MainFormHandle, WM_LINE_UPDATE, IntPtr.Zero, IntPtr.Zero);
		     this.DialogResult = DialogResult.OK;

		}
		#endregion

		#region Forms Code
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
		private void InitializeComponent()
		{
			this.cnuLineHeight = new System.Windows.Forms.NumericUpDown();
			this.cbtnCancel = new System.Windows.Forms.Button();
			this.cbtnOK = new System.Windows.Forms.Button();
			this.cbtnSelBackColor = new System.Windows.Forms.Button();
			this.cpanleBackColor = new System.Windows.Forms.Panel();
			this.cnuLineWidth = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblID = new System.Windows.Forms.Label();
			this.lblIDInfo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.cnuLineHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cnuLineWidth)).BeginInit();
			this.SuspendLayout();
			// 
			// cnuLineHeight
			// 
			this.cnuLineHeight.Location = new System.Drawing.Point(202, 12);
			this.cnuLineHeight.Maximum = new decimal(new int[] {
			99999999,
			0,
			0,
			0});
			this.cnuLineHeight.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.cnuLineHeight.Name = "cnuLineHeight";
			this.cnuLineHeight.Size = new System.Drawing.Size(69, 19);
			this.cnuLineHeight.TabIndex = 30;
			this.cnuLineHeight.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// cbtnCancel
			// 
			this.cbtnCancel.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.cbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cbtnCancel.Location = new System.Drawing.Point(196, 88);
			this.cbtnCancel.Name = "cbtnCancel";
			this.cbtnCancel.Size = new System.Drawing.Size(75, 23);
			this.cbtnCancel.TabIndex = 26;
			this.cbtnCancel.Text = "キャンセル";
			this.cbtnCancel.UseVisualStyleBackColor = false;
			// 
			// cbtnOK
			// 
			this.cbtnOK.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.cbtnOK.Location = new System.Drawing.Point(115, 88);
			this.cbtnOK.Name = "cbtnOK";
			this.cbtnOK.Size = new System.Drawing.Size(75, 23);
			this.cbtnOK.TabIndex = 25;
			this.cbtnOK.Text = "設定";
			this.cbtnOK.UseVisualStyleBackColor = false;
			this.cbtnOK.Click += new System.EventHandler(this.cbtnOK_Click);
			// 
			// cbtnSelBackColor
			// 
			this.cbtnSelBackColor.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.cbtnSelBackColor.Location = new System.Drawing.Point(202, 52);
			this.cbtnSelBackColor.Name = "cbtnSelBackColor";
			this.cbtnSelBackColor.Size = new System.Drawing.Size(69, 22);
			this.cbtnSelBackColor.TabIndex = 24;
			this.cbtnSelBackColor.Text = "線の色";
			this.cbtnSelBackColor.UseVisualStyleBackColor = false;
			this.cbtnSelBackColor.Click += new System.EventHandler(this.cbtnSelBackColor_Click);
			// 
			// cpanleBackColor
			// 
			this.cpanleBackColor.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.cpanleBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cpanleBackColor.Location = new System.Drawing.Point(117, 52);
			this.cpanleBackColor.Name = "cpanleBackColor";
			this.cpanleBackColor.Size = new System.Drawing.Size(73, 21);
			this.cpanleBackColor.TabIndex = 29;
			// 
			// cnuLineWidth
			// 
			this.cnuLineWidth.Location = new System.Drawing.Point(73, 12);
			this.cnuLineWidth.Maximum = new decimal(new int[] {
			99999999,
			0,
			0,
			0});
			this.cnuLineWidth.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.cnuLineWidth.Name = "cnuLineWidth";
			this.cnuLineWidth.Size = new System.Drawing.Size(73, 19);
			this.cnuLineWidth.TabIndex = 27;
			this.cnuLineWidth.Value = new decimal(new int[] {
			6,
			0,
			0,
			0});
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(50, 15);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(17, 12);
			this.label3.TabIndex = 75;
			this.label3.Tag = "";
			this.label3.Text = "幅";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(171, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(25, 12);
			this.label2.TabIndex = 74;
			this.label2.Text = "高さ";
			// 
			// lblID
			// 
			this.lblID.AutoSize = true;
			this.lblID.BackColor = System.Drawing.Color.Bisque;
			this.lblID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblID.Location = new System.Drawing.Point(41, 99);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(11, 12);
			this.lblID.TabIndex = 90;
			this.lblID.Text = "1";
			this.lblID.Visible = false;
			// 
			// lblIDInfo
			// 
			this.lblIDInfo.AutoSize = true;
			this.lblIDInfo.BackColor = System.Drawing.Color.Bisque;
			this.lblIDInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblIDInfo.Location = new System.Drawing.Point(22, 99);
			this.lblIDInfo.Name = "lblIDInfo";
			this.lblIDInfo.Size = new System.Drawing.Size(18, 12);
			this.lblIDInfo.TabIndex = 89;
			this.lblIDInfo.Text = "ID:";
			this.lblIDInfo.Visible = false;
			// 
			// PropertyLine
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 126);
			this.Controls.Add(this.lblID);
			this.Controls.Add(this.lblIDInfo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cnuLineHeight);
			this.Controls.Add(this.cbtnCancel);
			this.Controls.Add(this.cbtnOK);
			this.Controls.Add(this.cbtnSelBackColor);
			this.Controls.Add(this.cpanleBackColor);
			this.Controls.Add(this.cnuLineWidth);
			this.Name = "PropertyLine";
			this.Text = "設定";
			((System.ComponentModel.ISupportInitialize)(this.cnuLineHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cnuLineWidth)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
