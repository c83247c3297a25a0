/*
 * Shows a dialog of radio buttons for a window size and reports the choice as a tag string. Each
 * button's Tag holds either a size string such as W1024H768, the marker max, or DesignerSize.
 * SizeStr reads the Tag of the checked button and selects the button whose Tag matches a given
 * string. OK sets DialogResult.OK and Cancel returns Cancel, which closes the dialog when it is
 * shown modally.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace QuickCRMMate
{
    public class PropertySetMainFormSize : BaseForm
    {
        private System.Windows.Forms.GroupBox gbSize;
        private System.Windows.Forms.Button cbtnCancel;
        private System.Windows.Forms.Button cbtnOK;
        private IContainer components = null;
        private System.Windows.Forms.RadioButton rbtn8;
        private System.Windows.Forms.RadioButton rbtn7;
        private System.Windows.Forms.RadioButton rbtn6;
        private System.Windows.Forms.RadioButton rbtn5;
        private System.Windows.Forms.RadioButton rbtn4;
        private System.Windows.Forms.RadioButton rbtn3;
        private System.Windows.Forms.RadioButton rbtn2;
        private System.Windows.Forms.RadioButton rbtn1;
        private System.Windows.Forms.RadioButton rbtn0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbSize = new System.Windows.Forms.GroupBox();
            this.rbtn0 = new System.Windows.Forms.RadioButton();
            this.rbtn8 = new System.Windows.Forms.RadioButton();
            this.rbtn7 = new System.Windows.Forms.RadioButton();
            this.rbtn6 = new System.Windows.Forms.RadioButton();
            this.rbtn5 = new System.Windows.Forms.RadioButton();
            this.rbtn4 = new System.Windows.Forms.RadioButton();
            this.rbtn3 = new System.Windows.Forms.RadioButton();
            this.rbtn2 = new System.Windows.Forms.RadioButton();
            this.rbtn1 = new System.Windows.Forms.RadioButton();
            this.cbtnCancel = new System.Windows.Forms.Button();
            this.cbtnOK = new System.Windows.Forms.Button();
            this.gbSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSize
            // 
            this.gbSize.Controls.Add(this.rbtn0);
            this.gbSize.Controls.Add(this.rbtn8);
            this.gbSize.Controls.Add(this.rbtn7);
            this.gbSize.Controls.Add(this.rbtn6);
            this.gbSize.Controls.Add(this.rbtn5);
            this.gbSize.Controls.Add(this.rbtn4);
            this.gbSize.Controls.Add(this.rbtn3);
            this.gbSize.Controls.Add(this.rbtn2);
            this.gbSize.Controls.Add(this.rbtn1);
            this.gbSize.Location = new System.Drawing.Point(9, 3);
            this.gbSize.Name = "gbSize";
            this.gbSize.Size = new System.Drawing.Size(207, 241);
            this.gbSize.TabIndex = 0;
            this.gbSize.TabStop = false;
            // 
            // rbtn0
            // 
            this.rbtn0.AutoSize = true;
            this.rbtn0.Location = new System.Drawing.Point(14, 13);
            this.rbtn0.Name = "rbtn0";
            this.rbtn0.Size = new System.Drawing.Size(59, 16);
            this.rbtn0.TabIndex = 8;
            this.rbtn0.Tag = "max";
            this.rbtn0.Text = "最大化";
            this.rbtn0.UseVisualStyleBackColor = true;
            // 
            // rbtn8
            // 
            this.rbtn8.AutoSize = true;
            this.rbtn8.Location = new System.Drawing.Point(14, 213);
            this.rbtn8.Name = "rbtn8";
            this.rbtn8.Size = new System.Drawing.Size(83, 16);
            this.rbtn8.TabIndex = 7;
            this.rbtn8.Tag = "W1280H1024";
            this.rbtn8.Text = "1280×1024";
            this.rbtn8.UseVisualStyleBackColor = true;
            // 
            // rbtn7
            // 
            this.rbtn7.AutoSize = true;
            this.rbtn7.Location = new System.Drawing.Point(14, 188);
            this.rbtn7.Name = "rbtn7";
            this.rbtn7.Size = new System.Drawing.Size(77, 16);
            this.rbtn7.TabIndex = 6;
            this.rbtn7.Tag = "W1280H960";
            this.rbtn7.Text = "1280×960";
            this.rbtn7.UseVisualStyleBackColor = true;
            // 
            // rbtn6
            // 
            this.rbtn6.AutoSize = true;
            this.rbtn6.Location = new System.Drawing.Point(14, 163);
            this.rbtn6.Name = "rbtn6";
            this.rbtn6.Size = new System.Drawing.Size(77, 16);
            this.rbtn6.TabIndex = 5;
            this.rbtn6.Tag = "W1280H720";
            this.rbtn6.Text = "1280×720";
            this.rbtn6.UseVisualStyleBackColor = true;
            // 
            // rbtn5
            // 
            this.rbtn5.AutoSize = true;
            this.rbtn5.Location = new System.Drawing.Point(14, 138);
            this.rbtn5.Name = "rbtn5";
            this.rbtn5.Size = new System.Drawing.Size(77, 16);
            this.rbtn5.TabIndex = 4;
            this.rbtn5.Tag = "W1280H600";
            this.rbtn5.Text = "1280×600";
            this.rbtn5.UseVisualStyleBackColor = true;
            // 
            // rbtn4
            // 
            this.rbtn4.AutoSize = true;
            this.rbtn4.Location = new System.Drawing.Point(14, 113);
            this.rbtn4.Name = "rbtn4";
            this.rbtn4.Size = new System.Drawing.Size(77, 16);
            this.rbtn4.TabIndex = 3;
            this.rbtn4.Tag = "W1152H864";
            this.rbtn4.Text = "1152×864";
            this.rbtn4.UseVisualStyleBackColor = true;
            // 
            // rbtn3
            // 
            this.rbtn3.AutoSize = true;
            this.rbtn3.Location = new System.Drawing.Point(14, 88);
            this.rbtn3.Name = "rbtn3";
            this.rbtn3.Size = new System.Drawing.Size(77, 16);
            this.rbtn3.TabIndex = 2;
            this.rbtn3.Tag = "W1024H768";
            this.rbtn3.Text = "1024×768";
            this.rbtn3.UseVisualStyleBackColor = true;
            // 
            // rbtn2
            // 
            this.rbtn2.AutoSize = true;
            this.rbtn2.Checked = true;
            this.rbtn2.Location = new System.Drawing.Point(14, 63);
            this.rbtn2.Name = "rbtn2";
            this.rbtn2.Size = new System.Drawing.Size(71, 16);
            this.rbtn2.TabIndex = 1;
            this.rbtn2.TabStop = true;
            this.rbtn2.Tag = "W800H600";
            this.rbtn2.Text = "800×600";
            this.rbtn2.UseVisualStyleBackColor = true;
            // 
            // rbtn1
            // 
            this.rbtn1.AutoSize = true;
            this.rbtn1.Location = new System.Drawing.Point(14, 38);
            this.rbtn1.Name = "rbtn1";
            this.rbtn1.Size = new System.Drawing.Size(98, 16);
            this.rbtn1.TabIndex = 0;
            this.rbtn1.Tag = "DesignerSize";
            this.rbtn1.Text = "設計する時size";
            this.rbtn1.UseVisualStyleBackColor = true;
            // 
            // cbtnCancel
            // 
            this.cbtnCancel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbtnCancel.Location = new System.Drawing.Point(141, 251);
            this.cbtnCancel.Name = "cbtnCancel";
            this.cbtnCancel.Size = new System.Drawing.Size(75, 25);
            this.cbtnCancel.TabIndex = 30;
            this.cbtnCancel.Text = "キャンセル";
            this.cbtnCancel.UseVisualStyleBackColor = false;
            // 
            // cbtnOK
            // 
            this.cbtnOK.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cbtnOK.Location = new System.Drawing.Point(60, 251);
            this.cbtnOK.Name = "cbtnOK";
            this.cbtnOK.Size = new System.Drawing.Size(75, 25);
            this.cbtnOK.TabIndex = 29;
            this.cbtnOK.Text = "設定";
            this.cbtnOK.UseVisualStyleBackColor = false;
            this.cbtnOK.Click += new System.EventHandler(this.cbtnOK_Click);
            // 
            // PropertySetMainFormSize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(223, 285);
            this.Controls.Add(this.cbtnCancel);
            this.Controls.Add(this.cbtnOK);
            this.Controls.Add(this.gbSize);
            this.Name = "PropertySetMainFormSize";
            this.Text = "解像度設定";
            this.gbSize.ResumeLayout(false);
            this.gbSize.PerformLayout();
            this.ResumeLayout(false);

        }
        public PropertySetMainFormSize()
        {
            InitializeComponent();
        }
        #region < プロパティ >

        #region Size
        public string SizeStr
        {
            get { return GetSelection(); }
            set { SetSelection(value); }
        }
        #endregion

        #endregion

        #region < プライベート関数 >
        /// <summary>
        /// Tags are compared by value with Equals. An unknown string matches no button and leaves
        /// the current selection in place.
        /// </summary>
        private void SetSelection(string _Size)
        {
            foreach (Control ConA in gbSize.Controls)
            {
                RadioButton rbtnCtrl = ConA as RadioButton;

                if (rbtnCtrl != null)
                {
                    if (rbtnCtrl.Tag.Equals(_Size)) rbtnCtrl.Checked = true;
                }

            }
        }
        /// <summary>
        /// If no button in the group is checked, the result falls back to W800H600, the tag of the
        /// button checked at design time. Radio buttons in one group check one another off, so at
        /// most one tag is normally picked.
        /// </summary>
        private string GetSelection()
        {
            string strSize = "W800H600";

            foreach (Control ConA in gbSize.Controls)
            {
                RadioButton rbtnCtrl = ConA as RadioButton;

                if (rbtnCtrl != null)
                {
                    if (rbtnCtrl.Checked) strSize = (string)rbtnCtrl.Tag;
                }

            }

            return strSize;
        }
        #endregion

        #region < コントロールイベント >
        /// <summary>
        /// Setting DialogResult on a modal form closes it. The Cancel button closes the dialog
        /// through its own DialogResult property, without a handler.
        /// </summary>
        private void cbtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
