using System;
using System.Windows.Forms;
using System.Drawing;

namespace QuickCRMMate
{
    partial class DataNavigation
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRecord = new System.Windows.Forms.Label();
            this.txtbRecord = new System.Windows.Forms.TextBox();
            this.btnLast = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPri = new System.Windows.Forms.Button();
            this.btnFirst = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblRecord
            // 
            this.lblRecord.AutoSize = true;
            this.lblRecord.Location = new System.Drawing.Point(4, 7);
            this.lblRecord.Name = "lblRecord";
            this.lblRecord.Size = new System.Drawing.Size(47, 12);
            this.lblRecord.TabIndex = 0;
            this.lblRecord.Text = "レコード：";
            this.lblRecord.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblRecord_MouseDown);
            this.lblRecord.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblRecord_MouseMove);
            this.lblRecord.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblRecord_MouseUp);
            // 
            // txtbRecord
            // 
            this.txtbRecord.Location = new System.Drawing.Point(119, 4);
            this.txtbRecord.Name = "txtbRecord";
            this.txtbRecord.ReadOnly = true;
            this.txtbRecord.Size = new System.Drawing.Size(42, 19);
            this.txtbRecord.TabIndex = 9999;
            this.txtbRecord.TabStop = false;
            this.txtbRecord.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtbRecord.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtbRecord_MouseDown);
            this.txtbRecord.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txtbRecord_MouseMove);
            this.txtbRecord.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtbRecord_MouseUp);
            // 
            // btnLast
            // 
            this.btnLast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnLast.Image = global::QuickCRMMate.Properties.Resources._4;
            this.btnLast.Location = new System.Drawing.Point(196, 2);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(29, 23);
            this.btnLast.TabIndex = 9999;
            this.btnLast.TabStop = false;
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            this.btnLast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLast_MouseDown);
            this.btnLast.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnLast_MouseMove);
            this.btnLast.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLast_MouseUp);
            // 
            // btnNext
            // 
            this.btnNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNext.Image = global::QuickCRMMate.Properties.Resources._3;
            this.btnNext.Location = new System.Drawing.Point(165, 2);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(29, 23);
            this.btnNext.TabIndex = 9999;
            this.btnNext.TabStop = false;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNext_MouseDown);
            this.btnNext.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnNext_MouseMove);
            this.btnNext.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNext_MouseUp);
            // 
            // btnPri
            // 
            this.btnPri.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPri.Image = global::QuickCRMMate.Properties.Resources._2;
            this.btnPri.Location = new System.Drawing.Point(86, 2);
            this.btnPri.Name = "btnPri";
            this.btnPri.Size = new System.Drawing.Size(29, 23);
            this.btnPri.TabIndex = 9999;
            this.btnPri.TabStop = false;
            this.btnPri.UseVisualStyleBackColor = true;
            this.btnPri.Click += new System.EventHandler(this.btnPri_Click);
            this.btnPri.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPri_MouseDown);
            this.btnPri.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnPri_MouseMove);
            this.btnPri.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPri_MouseUp);
            // 
            // btnFirst
            // 
            this.btnFirst.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFirst.Image = global::QuickCRMMate.Properties.Resources._1;
            this.btnFirst.Location = new System.Drawing.Point(55, 2);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(29, 23);
            this.btnFirst.TabIndex = 9999;
            this.btnFirst.TabStop = false;
            this.btnFirst.UseVisualStyleBackColor = true;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            this.btnFirst.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFirst_MouseDown);
            this.btnFirst.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnFirst_MouseMove);
            this.btnFirst.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFirst_MouseUp);
            // 
            // DataNavigation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.txtbRecord);
            this.Controls.Add(this.btnPri);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.lblRecord);
            this.Name = "DataNavigation";
            this.Size = new System.Drawing.Size(229, 28);
            this.Resize += new System.EventHandler(this.DataNavigation_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DataNavigation_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblRecord;
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Button btnPri;
        private System.Windows.Forms.TextBox txtbRecord;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnLast;

    }
}
