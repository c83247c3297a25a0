using System;
using System.Windows.Forms;

namespace QuickCRMMate
{
    /// <summary>
    /// プロパティ Label のWindowsフォーム定義
    /// </summary>
    public partial class PropertyLabelUsua
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。　
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbtnForeColor = new System.Windows.Forms.Button();
            this.cbtnCancel = new System.Windows.Forms.Button();
            this.clblFont = new System.Windows.Forms.Label();
            this.cbtnSetFont = new System.Windows.Forms.Button();
            this.cbtnOK = new System.Windows.Forms.Button();
            this.ctxtbText = new System.Windows.Forms.TextBox();
            this.rbtnHorizontal = new System.Windows.Forms.RadioButton();
            this.rbtnVertical = new System.Windows.Forms.RadioButton();
            this.lblID = new System.Windows.Forms.Label();
            this.lblIDInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbtnForeColor
            // 
            this.cbtnForeColor.BackColor = System.Drawing.SystemColors.Control;
            this.cbtnForeColor.Location = new System.Drawing.Point(251, 12);
            this.cbtnForeColor.Name = "cbtnForeColor";
            this.cbtnForeColor.Size = new System.Drawing.Size(72, 23);
            this.cbtnForeColor.TabIndex = 26;
            this.cbtnForeColor.Text = "文字色";
            this.cbtnForeColor.UseVisualStyleBackColor = false;
            this.cbtnForeColor.Click += new System.EventHandler(this.cbtnForeColor_Click);
            // 
            // cbtnCancel
            // 
            this.cbtnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.cbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbtnCancel.Location = new System.Drawing.Point(250, 96);
            this.cbtnCancel.Name = "cbtnCancel";
            this.cbtnCancel.Size = new System.Drawing.Size(74, 23);
            this.cbtnCancel.TabIndex = 22;
            this.cbtnCancel.Text = "キャンセル";
            this.cbtnCancel.UseVisualStyleBackColor = false;
            // 
            // clblFont
            // 
            this.clblFont.AutoSize = true;
            this.clblFont.BackColor = System.Drawing.Color.Bisque;
            this.clblFont.Location = new System.Drawing.Point(20, 40);
            this.clblFont.Name = "clblFont";
            this.clblFont.Size = new System.Drawing.Size(38, 12);
            this.clblFont.TabIndex = 23;
            this.clblFont.Text = "フォント";
            // 
            // cbtnSetFont
            // 
            this.cbtnSetFont.BackColor = System.Drawing.SystemColors.Control;
            this.cbtnSetFont.Location = new System.Drawing.Point(251, 45);
            this.cbtnSetFont.Name = "cbtnSetFont";
            this.cbtnSetFont.Size = new System.Drawing.Size(72, 22);
            this.cbtnSetFont.TabIndex = 24;
            this.cbtnSetFont.Text = "フォント";
            this.cbtnSetFont.UseVisualStyleBackColor = false;
            this.cbtnSetFont.Click += new System.EventHandler(this.cbtnSetFont_Click);
            // 
            // cbtnOK
            // 
            this.cbtnOK.BackColor = System.Drawing.SystemColors.Control;
            this.cbtnOK.Location = new System.Drawing.Point(171, 96);
            this.cbtnOK.Name = "cbtnOK";
            this.cbtnOK.Size = new System.Drawing.Size(75, 23);
            this.cbtnOK.TabIndex = 21;
            this.cbtnOK.Text = "設定";
            this.cbtnOK.UseVisualStyleBackColor = false;
            this.cbtnOK.Click += new System.EventHandler(this.cbtnOK_Click);
            // 
            // ctxtbText
            // 
            this.ctxtbText.Location = new System.Drawing.Point(20, 15);
            this.ctxtbText.Name = "ctxtbText";
            this.ctxtbText.Size = new System.Drawing.Size(225, 19);
            this.ctxtbText.TabIndex = 25;
            // 
            // rbtnHorizontal
            // 
            this.rbtnHorizontal.AutoSize = true;
            this.rbtnHorizontal.Checked = true;
            this.rbtnHorizontal.Location = new System.Drawing.Point(20, 70);
            this.rbtnHorizontal.Name = "rbtnHorizontal";
            this.rbtnHorizontal.Size = new System.Drawing.Size(69, 16);
            this.rbtnHorizontal.TabIndex = 27;
            this.rbtnHorizontal.TabStop = true;
            this.rbtnHorizontal.Text = "横の方向";
            this.rbtnHorizontal.UseVisualStyleBackColor = true;
            // 
            // rbtnVertical
            // 
            this.rbtnVertical.AutoSize = true;
            this.rbtnVertical.Location = new System.Drawing.Point(114, 70);
            this.rbtnVertical.Name = "rbtnVertical";
            this.rbtnVertical.Size = new System.Drawing.Size(69, 16);
            this.rbtnVertical.TabIndex = 28;
            this.rbtnVertical.Text = "縦の方向";
            this.rbtnVertical.UseVisualStyleBackColor = true;
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.BackColor = System.Drawing.Color.Bisque;
            this.lblID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblID.Location = new System.Drawing.Point(40, 103);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(11, 12);
            this.lblID.TabIndex = 88;
            this.lblID.Text = "1";
            this.lblID.Visible = false;
            // 
            // lblIDInfo
            // 
            this.lblIDInfo.AutoSize = true;
            this.lblIDInfo.BackColor = System.Drawing.Color.Bisque;
            this.lblIDInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIDInfo.Location = new System.Drawing.Point(21, 103);
            this.lblIDInfo.Name = "lblIDInfo";
            this.lblIDInfo.Size = new System.Drawing.Size(18, 12);
            this.lblIDInfo.TabIndex = 87;
            this.lblIDInfo.Text = "ID:";
            this.lblIDInfo.Visible = false;
            // 
            // PropertyLabelUsua
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Bisque;
            this.ClientSize = new System.Drawing.Size(337, 131);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.lblIDInfo);
            this.Controls.Add(this.rbtnVertical);
            this.Controls.Add(this.rbtnHorizontal);
            this.Controls.Add(this.cbtnForeColor);
            this.Controls.Add(this.cbtnCancel);
            this.Controls.Add(this.clblFont);
            this.Controls.Add(this.cbtnSetFont);
            this.Controls.Add(this.cbtnOK);
            this.Controls.Add(this.ctxtbText);
            this.Name = "PropertyLabelUsua";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Button cbtnForeColor;
        private Button cbtnCancel;
        private Label clblFont;
        private Button cbtnSetFont;
        private Button cbtnOK;
        private TextBox ctxtbText;
        private RadioButton rbtnHorizontal;
        private RadioButton rbtnVertical;
        private Label lblID;
        private Label lblIDInfo;
    }
}
