/*
 * A small dialog edits a caption string: the caller seeds it through Caption, and OK stores the
 * trimmed text both here and in PublicDef.Context.DefaMainFormCaption, while cancel leaves both
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuickCRMMate
{
	/// <summary>
	/// キャプションの設定画面
	/// </summary>
	public class SetCaption : BaseForm
	{
		private System.Windows.Forms.TextBox ctxtbcaption;
		private System.Windows.Forms.Button cbtnCancel;
		private System.Windows.Forms.Button cbtnOK;

		private System.ComponentModel.IContainer components = null;
		private string mcaption;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{

			ctxtbcaption = new System.Windows.Forms.TextBox();
			cbtnCancel = new System.Windows.Forms.Button();
			cbtnOK = new System.Windows.Forms.Button();

			SuspendLayout();

			// ctxtbcaption
			ctxtbcaption.Location = new System.Drawing.Point(12, 17);
			ctxtbcaption.Name = "ctxtbcaption";
			ctxtbcaption.Size = new System.Drawing.Size(266, 19);
			ctxtbcaption.TabIndex = 0;

			// cbtnCancel
			cbtnCancel.BackColor = System.Drawing.SystemColors.Control;
			cbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cbtnCancel.Location = new System.Drawing.Point(205, 45);
			cbtnCancel.Name = "cbtnCancel";
			cbtnCancel.Size = new System.Drawing.Size(75, 23);
			cbtnCancel.TabIndex = 25;
			cbtnCancel.Text = "キャンセル";
			cbtnCancel.UseVisualStyleBackColor = false;

			// cbtnOK
			cbtnOK.BackColor = System.Drawing.SystemColors.Control;
			cbtnOK.Location = new System.Drawing.Point(127, 45);
			cbtnOK.Name = "cbtnOK";
			cbtnOK.Size = new System.Drawing.Size(75, 23);
			cbtnOK.TabIndex = 24;
			cbtnOK.Text = "設定";
			cbtnOK.UseVisualStyleBackColor = false;
			cbtnOK.Click += new System.EventHandler(cbtnOK_Click);
	
			// SetCaption
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.Bisque;
			ClientSize = new System.Drawing.Size(292, 79);
			Controls.Add(cbtnCancel);
			Controls.Add(cbtnOK);
			Controls.Add(ctxtbcaption);
			Name = "SetCaption";
			Text = "キャプション";
	
			ResumeLayout(false);
			PerformLayout();
		}
	
		/// <summary>
		/// キャプション
		/// </summary>
		public string Caption
		{
			get { return mcaption; }
			// The setter also fills the text box, so the caller can preset the shown text after
			// construction and before showing the dialog.
			set 
			{ 
				mcaption = value;
				ctxtbcaption.Text = value;
			}
		}

		/// <summary>
		/// 生成者
		/// </summary>
		public SetCaption()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		/// <summary>
		/// OKボタンをクリック
		/// </summary>
		private void cbtnOK_Click(object sender, System.EventArgs e)
		{
			// Trimming happens only here, so a caption passed to the setter is shown exactly as
			// given.
			mcaption = ctxtbcaption.Text.Trim();
			PublicDef.Context.DefaMainFormCaption = mcaption;
			DialogResult = DialogResult.OK;
		}
	}
}
