namespace QuickCRMMate
{
    partial class PropertyPanel_Usua
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdbtnNone = new System.Windows.Forms.RadioButton();
            this.rdbtnSingle = new System.Windows.Forms.RadioButton();
            this.rdbtn3d = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.lblID = new System.Windows.Forms.Label();
            this.lblIDlbl = new System.Windows.Forms.Label();
            this.lblTabIndex = new System.Windows.Forms.Label();
            this.cnumTabIndex = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.cnudHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cnudWidth)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 12);
            this.label8.TabIndex = 23;
            this.label8.Text = "枠のサイズを設定";
            // 
            // cbtnCancel
            // 
            this.cbtnCancel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbtnCancel.Location = new System.Drawing.Point(226, 148);
            this.cbtnCancel.Name = "cbtnCancel";
            this.cbtnCancel.Size = new System.Drawing.Size(75, 23);
            this.cbtnCancel.TabIndex = 17;
            this.cbtnCancel.Text = "キャンセル";
            this.cbtnCancel.UseVisualStyleBackColor = false;
            // 
            // cbtnOK
            // 
            this.cbtnOK.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cbtnOK.Location = new System.Drawing.Point(145, 148);
            this.cbtnOK.Name = "cbtnOK";
            this.cbtnOK.Size = new System.Drawing.Size(75, 23);
            this.cbtnOK.TabIndex = 15;
            this.cbtnOK.Text = "設定";
            this.cbtnOK.UseVisualStyleBackColor = false;
            this.cbtnOK.Click += new System.EventHandler(this.cbtnOK_Click);
            // 
            // cbtnSelBackColor
            // 
            this.cbtnSelBackColor.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cbtnSelBackColor.Location = new System.Drawing.Point(232, 49);
            this.cbtnSelBackColor.Name = "cbtnSelBackColor";
            this.cbtnSelBackColor.Size = new System.Drawing.Size(69, 22);
            this.cbtnSelBackColor.TabIndex = 14;
            this.cbtnSelBackColor.Text = "背景色";
            this.cbtnSelBackColor.UseVisualStyleBackColor = false;
            this.cbtnSelBackColor.Click += new System.EventHandler(this.cbtnSelBackColor_Click);
            // 
            // cnudHeight
            // 
            this.cnudHeight.Location = new System.Drawing.Point(232, 23);
            this.cnudHeight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.cnudHeight.Name = "cnudHeight";
            this.cnudHeight.Size = new System.Drawing.Size(69, 19);
            this.cnudHeight.TabIndex = 20;
            this.cnudHeight.ValueChanged += new System.EventHandler(this.cnudHeight_ValueChanged);
            // 
            // cpanleBackColor
            // 
            this.cpanleBackColor.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cpanleBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cpanleBackColor.Location = new System.Drawing.Point(147, 50);
            this.cpanleBackColor.Name = "cpanleBackColor";
            this.cpanleBackColor.Size = new System.Drawing.Size(73, 21);
            this.cpanleBackColor.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(230, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "高さ";
            // 
            // cnudWidth
            // 
            this.cnudWidth.Location = new System.Drawing.Point(147, 23);
            this.cnudWidth.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.cnudWidth.Name = "cnudWidth";
            this.cnudWidth.Size = new System.Drawing.Size(73, 19);
            this.cnudWidth.TabIndex = 19;
            this.cnudWidth.ValueChanged += new System.EventHandler(this.cnudWidth_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(149, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "幅";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 12);
            this.label6.TabIndex = 21;
            this.label6.Text = "枠の背景色";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdbtnNone);
            this.groupBox2.Controls.Add(this.rdbtnSingle);
            this.groupBox2.Controls.Add(this.rdbtn3d);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(17, 82);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(284, 35);
            this.groupBox2.TabIndex = 24;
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(11, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 31;
            this.label1.Text = "境界指定";
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.BackColor = System.Drawing.Color.Bisque;
            this.lblID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblID.Location = new System.Drawing.Point(39, 160);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(11, 12);
            this.lblID.TabIndex = 157;
            this.lblID.Text = "1";
            this.lblID.Visible = false;
            // 
            // lblIDlbl
            // 
            this.lblIDlbl.AutoSize = true;
            this.lblIDlbl.BackColor = System.Drawing.Color.Bisque;
            this.lblIDlbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIDlbl.Location = new System.Drawing.Point(15, 159);
            this.lblIDlbl.Name = "lblIDlbl";
            this.lblIDlbl.Size = new System.Drawing.Size(18, 12);
            this.lblIDlbl.TabIndex = 156;
            this.lblIDlbl.Text = "ID:";
            this.lblIDlbl.Visible = false;
            // 
            // lblTabIndex
            // 
            this.lblTabIndex.AutoSize = true;
            this.lblTabIndex.BackColor = System.Drawing.Color.Bisque;
            this.lblTabIndex.Location = new System.Drawing.Point(199, 126);
            this.lblTabIndex.Name = "lblTabIndex";
            this.lblTabIndex.Size = new System.Drawing.Size(51, 12);
            this.lblTabIndex.TabIndex = 159;
            this.lblTabIndex.Text = "TabIndex";
            this.lblTabIndex.Visible = false;
            // 
            // cnumTabIndex
            // 
            this.cnumTabIndex.Location = new System.Drawing.Point(254, 123);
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
            this.cnumTabIndex.Size = new System.Drawing.Size(47, 19);
            this.cnumTabIndex.TabIndex = 158;
            this.cnumTabIndex.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.cnumTabIndex.Visible = false;
            // 
            // PropertyPanel_Usua
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Bisque;
            this.ClientSize = new System.Drawing.Size(317, 180);
            this.Controls.Add(this.lblTabIndex);
            this.Controls.Add(this.cnumTabIndex);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.lblIDlbl);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbtnCancel);
            this.Controls.Add(this.cbtnOK);
            this.Controls.Add(this.cbtnSelBackColor);
            this.Controls.Add(this.cnudHeight);
            this.Controls.Add(this.cpanleBackColor);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cnudWidth);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Name = "PropertyPanel_Usua";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "枠の設定";
            ((System.ComponentModel.ISupportInitialize)(this.cnudHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cnudWidth)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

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
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdbtnNone;
        private System.Windows.Forms.RadioButton rdbtnSingle;
        private System.Windows.Forms.RadioButton rdbtn3d;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.Label lblIDlbl;
        private System.Windows.Forms.Label lblTabIndex;
        private System.Windows.Forms.NumericUpDown cnumTabIndex;
    }
}
