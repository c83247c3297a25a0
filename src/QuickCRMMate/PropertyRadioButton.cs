/*
 * A dialog that edits a list of radio button entries, each row holding a caption, an On/Off
 * initial value, a font and a text color. Load fills the list from the stProperty entries passed
 * to the constructor. The text box, the On/Off buttons and the update button add or change rows,
 * and the up and down buttons reorder them. The label clblFont previews the current font and color
 * and is where they are stored. OK raises the subscribed event with the list view and the form's
 * settings, notifies the main window and closes the form. Cancel records in NeedDetePanel whether
 * any row is checked.
 */
namespace QuickCRMMate
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Threading;
	using System.Windows.Forms;

	public class PropertyRadioButton : BaseForm
	{
		/// <summary>
		/// Holds the list given to LstUpdateTable; the ToString value of each entry fills the combo
		/// box after a leading empty entry.
		/// </summary>
		private ArrayList lstupdatetable = null;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ComboBox cbxupdatefile;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cbtnForeColor;
		private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ListView ListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.Label clblFont;
		private System.Windows.Forms.Button cbtnSetFont;
		private System.Windows.Forms.Button btnok;
		private System.Windows.Forms.TextBox ctxtbText;
		/// <summary>
		/// Backing delegate for OnRadioButtonSeting; it is null when nothing has subscribed, and OK
		/// then skips the call.
		/// </summary>
		private OnRadioButtonEventSeting am;
		private System.Windows.Forms.NumericUpDown cnudPanelID;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown cnudPadeID;
		private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private RadioButton rbtnOn;
        private RadioButton rbtnOff;
        private Label label4;
        private Label lblTabIndex;
        private NumericUpDown cnumTabIndex;
        private CheckBox cbMustCheck;
        private Button btnBottom;
        private Button btnTop;
        private CsvFileRead mCsvFileRead;
        private CheckBox cbKeepText;
        private Thread mProcCsvFileThread;
        private string updatefieldname;
        /// <summary>
        /// Stays false until Cancel decides it; it is read only through NeedDetePanel.
        /// </summary>
        private bool needdetepanel = false;
        /// <summary>
        /// Entries are cast to PublicDef.stProperty on Load, so an element of any other type throws
        /// InvalidCastException there.
        /// </summary>
        private ArrayList alradiobutton = null;
        /// <summary>
        /// Passed unchanged to the event handlers when OK is clicked.
        /// </summary>
        private Point checkboxpoint;
        private Label label1;
        /// <summary>
        /// Only stores its arguments; the list view is not filled until the Load event runs.
        /// </summary>
        public PropertyRadioButton(ArrayList _alradiobutton, Point _point)
		{
            alradiobutton = _alradiobutton;
            checkboxpoint = _point;
			InitializeComponent();
		}

		#region クリーンアップ
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード 
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyRadioButton));
            this.cbxupdatefile = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbtnForeColor = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.ListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.btncancel = new System.Windows.Forms.Button();
            this.clblFont = new System.Windows.Forms.Label();
            this.cbtnSetFont = new System.Windows.Forms.Button();
            this.btnok = new System.Windows.Forms.Button();
            this.ctxtbText = new System.Windows.Forms.TextBox();
            this.cnudPanelID = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.cnudPadeID = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.rbtnOn = new System.Windows.Forms.RadioButton();
            this.rbtnOff = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTabIndex = new System.Windows.Forms.Label();
            this.cnumTabIndex = new System.Windows.Forms.NumericUpDown();
            this.cbMustCheck = new System.Windows.Forms.CheckBox();
            this.btnBottom = new System.Windows.Forms.Button();
            this.btnTop = new System.Windows.Forms.Button();
            this.cbKeepText = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cnudPanelID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cnudPadeID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // cbxupdatefile
            // 
            this.cbxupdatefile.FormattingEnabled = true;
            this.cbxupdatefile.Location = new System.Drawing.Point(12, 454);
            this.cbxupdatefile.MaxDropDownItems = 30;
            this.cbxupdatefile.Name = "cbxupdatefile";
            this.cbxupdatefile.Size = new System.Drawing.Size(161, 20);
            this.cbxupdatefile.TabIndex = 71;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 438);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 12);
            this.label2.TabIndex = 69;
            this.label2.Text = "CSV項目名";
            // 
            // cbtnForeColor
            // 
            this.cbtnForeColor.BackColor = System.Drawing.SystemColors.Control;
            this.cbtnForeColor.Location = new System.Drawing.Point(130, 405);
            this.cbtnForeColor.Name = "cbtnForeColor";
            this.cbtnForeColor.Size = new System.Drawing.Size(58, 22);
            this.cbtnForeColor.TabIndex = 63;
            this.cbtnForeColor.Text = "文字色";
            this.cbtnForeColor.UseVisualStyleBackColor = false;
            this.cbtnForeColor.Click += new System.EventHandler(this.cbtnForeColor_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.Location = new System.Drawing.Point(192, 155);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(57, 24);
            this.button1.TabIndex = 61;
            this.button1.Text = "更新";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ListView
            // 
            this.ListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ListView.CheckBoxes = true;
            this.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader4});
            this.ListView.FullRowSelect = true;
            this.ListView.GridLines = true;
            this.ListView.HideSelection = false;
            this.ListView.Location = new System.Drawing.Point(13, 8);
            this.ListView.Name = "ListView";
            this.ListView.Size = new System.Drawing.Size(236, 138);
            this.ListView.TabIndex = 59;
            this.ListView.UseCompatibleStateImageBehavior = false;
            this.ListView.View = System.Windows.Forms.View.Details;
            this.ListView.SelectedIndexChanged += new System.EventHandler(this.ListView_SelectedIndexChanged);
            this.ListView.Click += new System.EventHandler(this.ListView_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "項目名";
            this.columnHeader1.Width = 140;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "初期値";
            // 
            // btncancel
            // 
            this.btncancel.BackColor = System.Drawing.SystemColors.Control;
            this.btncancel.Location = new System.Drawing.Point(175, 251);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(74, 26);
            this.btncancel.TabIndex = 66;
            this.btncancel.Text = "キャンセル";
            this.btncancel.UseVisualStyleBackColor = false;
            this.btncancel.Click += new System.EventHandler(this.cbtnCancel_Click);
            // 
            // clblFont
            // 
            this.clblFont.AutoSize = true;
            this.clblFont.BackColor = System.Drawing.Color.Bisque;
            this.clblFont.Location = new System.Drawing.Point(10, 413);
            this.clblFont.Name = "clblFont";
            this.clblFont.Size = new System.Drawing.Size(38, 12);
            this.clblFont.TabIndex = 62;
            this.clblFont.Text = "フォント";
            // 
            // cbtnSetFont
            // 
            this.cbtnSetFont.BackColor = System.Drawing.SystemColors.Control;
            this.cbtnSetFont.Location = new System.Drawing.Point(193, 404);
            this.cbtnSetFont.Name = "cbtnSetFont";
            this.cbtnSetFont.Size = new System.Drawing.Size(57, 23);
            this.cbtnSetFont.TabIndex = 64;
            this.cbtnSetFont.Text = "フォント";
            this.cbtnSetFont.UseVisualStyleBackColor = false;
            this.cbtnSetFont.Click += new System.EventHandler(this.cbtnSetFont_Click);
            // 
            // btnok
            // 
            this.btnok.BackColor = System.Drawing.SystemColors.Control;
            this.btnok.Location = new System.Drawing.Point(95, 251);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(75, 26);
            this.btnok.TabIndex = 65;
            this.btnok.Text = "設定";
            this.btnok.UseVisualStyleBackColor = false;
            this.btnok.Click += new System.EventHandler(this.cbtnOK_Click);
            // 
            // ctxtbText
            // 
            this.ctxtbText.Location = new System.Drawing.Point(60, 157);
            this.ctxtbText.Name = "ctxtbText";
            this.ctxtbText.Size = new System.Drawing.Size(128, 19);
            this.ctxtbText.TabIndex = 60;
            // 
            // cnudPanelID
            // 
            this.cnudPanelID.Location = new System.Drawing.Point(212, 629);
            this.cnudPanelID.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.cnudPanelID.Name = "cnudPanelID";
            this.cnudPanelID.Size = new System.Drawing.Size(76, 19);
            this.cnudPanelID.TabIndex = 99;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Bisque;
            this.label7.Location = new System.Drawing.Point(159, 632);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 12);
            this.label7.TabIndex = 98;
            this.label7.Text = "PanelID";
            // 
            // cnudPadeID
            // 
            this.cnudPadeID.Location = new System.Drawing.Point(58, 629);
            this.cnudPadeID.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.cnudPadeID.Name = "cnudPadeID";
            this.cnudPadeID.Size = new System.Drawing.Size(76, 19);
            this.cnudPadeID.TabIndex = 97;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Bisque;
            this.label5.Location = new System.Drawing.Point(13, 632);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 96;
            this.label5.Text = "PageID";
            // 
            // rbtnOn
            // 
            this.rbtnOn.AutoSize = true;
            this.rbtnOn.Location = new System.Drawing.Point(140, 185);
            this.rbtnOn.Name = "rbtnOn";
            this.rbtnOn.Size = new System.Drawing.Size(37, 16);
            this.rbtnOn.TabIndex = 104;
            this.rbtnOn.Text = "On";
            this.rbtnOn.UseVisualStyleBackColor = true;
            // 
            // rbtnOff
            // 
            this.rbtnOff.AutoSize = true;
            this.rbtnOff.Checked = true;
            this.rbtnOff.Location = new System.Drawing.Point(206, 185);
            this.rbtnOff.Name = "rbtnOff";
            this.rbtnOff.Size = new System.Drawing.Size(39, 16);
            this.rbtnOff.TabIndex = 105;
            this.rbtnOff.TabStop = true;
            this.rbtnOff.Text = "Off";
            this.rbtnOff.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(85, 187);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 106;
            this.label4.Text = "初期値";
            // 
            // lblTabIndex
            // 
            this.lblTabIndex.AutoSize = true;
            this.lblTabIndex.BackColor = System.Drawing.Color.Bisque;
            this.lblTabIndex.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTabIndex.Location = new System.Drawing.Point(133, 209);
            this.lblTabIndex.Name = "lblTabIndex";
            this.lblTabIndex.Size = new System.Drawing.Size(57, 12);
            this.lblTabIndex.TabIndex = 109;
            this.lblTabIndex.Text = "TabIndex=";
            this.lblTabIndex.Visible = false;
            // 
            // cnumTabIndex
            // 
            this.cnumTabIndex.Location = new System.Drawing.Point(200, 206);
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
            this.cnumTabIndex.Size = new System.Drawing.Size(49, 19);
            this.cnumTabIndex.TabIndex = 108;
            this.cnumTabIndex.Visible = false;
            // 
            // cbMustCheck
            // 
            this.cbMustCheck.AutoSize = true;
            this.cbMustCheck.Location = new System.Drawing.Point(12, 231);
            this.cbMustCheck.Name = "cbMustCheck";
            this.cbMustCheck.Size = new System.Drawing.Size(48, 16);
            this.cbMustCheck.TabIndex = 110;
            this.cbMustCheck.Text = "必須";
            this.cbMustCheck.UseVisualStyleBackColor = true;
            // 
            // btnBottom
            // 
            this.btnBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBottom.BackColor = System.Drawing.SystemColors.Control;
            this.btnBottom.Image = ((System.Drawing.Image)(resources.GetObject("btnBottom.Image")));
            this.btnBottom.Location = new System.Drawing.Point(254, 78);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new System.Drawing.Size(26, 26);
            this.btnBottom.TabIndex = 112;
            this.btnBottom.UseVisualStyleBackColor = false;
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // btnTop
            // 
            this.btnTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTop.BackColor = System.Drawing.SystemColors.Control;
            this.btnTop.Image = ((System.Drawing.Image)(resources.GetObject("btnTop.Image")));
            this.btnTop.Location = new System.Drawing.Point(254, 48);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(26, 26);
            this.btnTop.TabIndex = 111;
            this.btnTop.UseVisualStyleBackColor = false;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // cbKeepText
            // 
            this.cbKeepText.AutoSize = true;
            this.cbKeepText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbKeepText.Location = new System.Drawing.Point(12, 209);
            this.cbKeepText.Name = "cbKeepText";
            this.cbKeepText.Size = new System.Drawing.Size(67, 16);
            this.cbKeepText.TabIndex = 115;
            this.cbKeepText.Text = "保持する";
            this.cbKeepText.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 160);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 116;
            this.label1.Text = "項目名";
            // 
            // PropertyRadioButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Bisque;
            this.ClientSize = new System.Drawing.Size(286, 288);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbKeepText);
            this.Controls.Add(this.btnBottom);
            this.Controls.Add(this.btnTop);
            this.Controls.Add(this.cbMustCheck);
            this.Controls.Add(this.lblTabIndex);
            this.Controls.Add(this.cnumTabIndex);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.rbtnOff);
            this.Controls.Add(this.rbtnOn);
            this.Controls.Add(this.cnudPanelID);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cnudPadeID);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbxupdatefile);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbtnForeColor);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.ListView);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.clblFont);
            this.Controls.Add(this.cbtnSetFont);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.ctxtbText);
            this.Name = "PropertyRadioButton";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ラジオボタン設定";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PropertyRadioButton_FormClosed);
            this.Load += new System.EventHandler(this.PropertyRadioButton_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cnudPanelID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cnudPadeID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        #region 公開メソッド

        /// <summary>
        /// ラジオボタン設定時イベント
        /// </summary>
        public event OnRadioButtonEventSeting OnRadioButtonSeting
        {
            // Handlers are stored in the am field, which cbtnOK_Click invokes directly.
            add { am += value; }
            remove { am -= value; }
        }

        /// <summary>
        /// ラジオボタンキャプション
        /// </summary>
        public string RadioButton_Caption
        {
            get
            {
                // Returns the text box as it is now; after each update click the box is cleared,
                // so this reads "" unless a row was selected or text was typed since.
                return this.ctxtbText.Text;
            }
        }
		
        /// <summary>
        /// ラジオボタンフォント
        /// </summary>
        public System.Drawing.Font RadioButton_Font
		{
			get
			{
                // The preview label is where the chosen font is stored, so setting this property
                // also changes what the label shows.
                return this.clblFont.Font;
			}
			set
			{
				this.clblFont.Font=value;
			}
		}

		/// <summary>
        /// ラジオボタンフォント色
        /// </summary>
        public System.Drawing.Color RadioButton_ForeColor
		{
			get
			{
                return clblFont.ForeColor;
			}
			set
			{
                clblFont.ForeColor = value;
			}
		}

        /// <summary>
        /// 連携項目名
        /// </summary>
        public string UpdateFieldName
        {
            set
            {
                updatefieldname = value;
                // A null or empty value is stored but leaves the combo selection alone; a value
                // not among the items makes IndexOf return -1, which clears the selection.
                if (updatefieldname != null)
                {
                    if (!string.IsNullOrEmpty(updatefieldname))
                        cbxupdatefile.SelectedIndex = cbxupdatefile.Items.IndexOf(value);
                }
            }
            get
            {
                return updatefieldname;
            }
        }

        /// <summary>
        /// 連携項目リスト
        /// </summary>
        public ArrayList LstUpdateTable
        {
            set
            {

                lstupdatetable = value;
                if (lstupdatetable != null)
                {
                    // A null or empty list keeps the existing items; otherwise the combo is
                    // rebuilt. Example: a list of "A" and "B" gives the items "", "A" and "B".
                    if (lstupdatetable.Count > 0)
                    {
                        cbxupdatefile.Items.Clear();
                        cbxupdatefile.Items.Add("");
                        for (int i = 0; i < lstupdatetable.Count; i++)
                        {
                            cbxupdatefile.Items.Add(lstupdatetable[i].ToString());
                        }
                    }
                }
                // The empty first entry is selected, so any earlier UpdateFieldName selection is
                // lost if this setter runs after it.
                if (cbxupdatefile.Items.Count > 0)
                    cbxupdatefile.SelectedIndex = 0;

            }
            get { return lstupdatetable; }

        }

        /// <summary>
        /// 必須フラグ
        /// </summary>
        public bool MustCheck
        {
            get
            {
                // Reflects only the check box; the value is read again when OK raises the event.
                if (cbMustCheck.Checked)
                    return true;
                else
                    return false;
            }
            set
            {
                cbMustCheck.Checked = value;
            }
        }

        /// <summary>
        /// 保持情報
        /// </summary>
        public bool KeepText
        {
            get
            {
                if (this.cbKeepText.Checked)
                    return true;
                else
                    return false;
            }
            set
            {
                this.cbKeepText.Checked = value;
            }
        }
        /// <summary>
        /// 点線枠を削除必要性
        /// </summary>
        public bool NeedDetePanel
        {
            get
            {
                // Only cbtnCancel_Click assigns the field, so after OK this stays false.
                return needdetepanel;
            }

        }
        #endregion
        #region 各種イベントメソッド

        /// <summary>
        /// フォント設定クリック時の処理
        /// </summary>
        /// <param name="sender">フォント設定オブジェクト</param>
        /// <param name="e">クリックイベント</param>
        private void cbtnSetFont_Click(object sender, System.EventArgs e)
        {
            // フォントの指定
            clblFont.Font = PublicDef.Context.GetFont(clblFont.Font);
        }

        /// <summary>
        /// 設定クリック時の処理
        /// </summary>
        /// <param name="sender">設定オブジェクト</param>
        /// <param name="e">クリックイベント</param>
        private void cbtnOK_Click(object sender, System.EventArgs e)
        {
            //メイン画面のカスタマイズ画面で設定を行う
            if (am != null)
            {
                // The shown text is used, whether chosen from the list, typed or loaded, so a name
                // missing from the list is kept. Index 0 is the empty entry added by LstUpdateTable,
                // so choosing it yields "". The text is trimmed, so surrounding spaces never reach
                // the field name.
                updatefieldname = cbxupdatefile.Text.Trim();
                // The list view itself is passed, so handlers see the current row order, checked
                // state, sub-items and Tag values rather than a copy of the settings.
                am(ListView, ctxtbText.Text, clblFont.Font, checkboxpoint, 0, "", updatefieldname, false, this.MustCheck, (int)this.cnumTabIndex.Value, this.cbKeepText.Checked, false,"",false,false);
            }
            // The main window is notified through its handle whether or not any handler ran.
            PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1543, (IntPtr)0, (IntPtr)0);

            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.OK;               //  フォーム終了
        }
       
        /// <summary>
        /// 文字色クリック時の処理
        /// </summary>
        /// <param name="sender">文字色オブジェクト</param>
        /// <param name="e">クリックイベント</param>
        private void cbtnForeColor_Click(object sender, System.EventArgs e)
        {
            // 文字色の指定
            clblFont.ForeColor = PublicDef.Context.GetColor(clblFont.ForeColor);

        }
        /// <summary>
        /// 更新クリック時の処理
        /// </summary>
        /// <param name="sender">更新オブジェクト</param>
        /// <param name="e">クリックイベント</param>
        private void button1_Click(object sender, System.EventArgs e)
        {
            string selectitem = "";//グリッド項目名
            string updfieldname = "";//連携項目名
            if (cbxupdatefile.Items.Count > 0)
            {
                updfieldname = cbxupdatefile.Text.Trim();
            }
            // A caption that is empty or only spaces makes the click do nothing.
            if (ctxtbText.Text.Trim().Length <= 0)
            {
                return;
            }
            if (ListView.SelectedItems.Count <= 0)
            {
                if (ctxtbText.Text.Trim().Length <= 0)
                    return;
                ListViewItem item = new ListViewItem();
                item.Text = ctxtbText.Text.Trim();
                // Turning every existing row Off first leaves the new row as the only one showing
                // On.
                if (rbtnOn.Checked)
                {
                    setRadioButtonOffInlistView();
                    item.SubItems.Add("On");
                }
                if (rbtnOff.Checked)
                    item.SubItems.Add("Off");
                item.Checked = true;
                item.ForeColor = clblFont.ForeColor;
                item.Font = clblFont.Font;
                // A new row gets a default stProperty as its Tag; rows loaded in Load keep the
                // entry they came from.
                PublicDef.stProperty stproperty = new PublicDef.stProperty();
                item.Tag = stproperty;
                ListView.Items.Add(item);
            }
            else
            {
                // With a selection the row is edited in place; its Tag and checked state are left
                // unchanged.
                int i = ListView.SelectedItems[0].Index;
                ListView.Items[i].Text = ctxtbText.Text;
                if (rbtnOn.Checked)
                {
                    // All rows go Off first and then the selected row is set On, so it ends as the
                    // only On row.
                    setRadioButtonOffInlistView();
                    ListView.Items[i].SubItems[1].Text = "On";
                }
                if (rbtnOff.Checked)
                    ListView.Items[i].SubItems[1].Text = "Off";
                ListView.Items[i].ForeColor = clblFont.ForeColor;
                ListView.Items[i].Font = clblFont.Font;
            }
            // Clearing the selection makes the next click add a new row instead of editing this
            // one.
            if (ListView.SelectedItems.Count > 0)
                ListView.SelectedItems[0].Selected = false;
            ctxtbText.Text = "";
            ctxtbText.Focus();
        }

        //リストビュー内のオンオフをオフにする
        private void setRadioButtonOffInlistView()
        {
            // Each row needs a sub-item at index 1; rows added here and in Load always have one.
            if (ListView.Items.Count <= 0) return;
            for (int i = 0; i < ListView.Items.Count; i++)
            {
                ListView.Items[i].SubItems[1].Text = "Off";
            }
        }

        /// <summary>
        /// 画面ロード時の処理
        /// </summary>
        /// <param name="sender">画面オブジェクト</param>
        /// <param name="e">ロードイベント</param>
        private void PropertyRadioButton_Load(object sender, System.EventArgs e)
        {
            PublicDef.stProperty stproperty;
            if (alradiobutton != null)
            {
                for (int i = 0; i < alradiobutton.Count; i++)
                {
                    stproperty = (PublicDef.stProperty)alradiobutton[i];
                    ListViewItem item = new ListViewItem();
                    item.Text = stproperty.text;
                    // The ID goes into a third sub-item, which the two defined columns do not
                    // show.
                    item.SubItems.Add(stproperty.OnOrOff ? "On" : "Off");
                    item.SubItems.Add(stproperty.ID.ToString());
                    item.ForeColor = stproperty.forecolor;
                    item.Font = stproperty.font;
                    item.Checked = true;
                    item.Tag = stproperty;
                    ListView.Items.Add(item);
                    // Each pass overwrites these values, so the last entry decides them. Example:
                    // with three entries, the field name and tab index come from the third.
                    updatefieldname = stproperty.updatefieldname;
                    cnumTabIndex.Value = (decimal)stproperty.tabindex;
                }
            }
            // When no entries were passed, the combo shows whatever UpdateFieldName stored before
            // Load.
            cbxupdatefile.Text = updatefieldname;
        }

        /// <summary>
        /// リストビュークリック時の処理
        /// </summary>
        /// <param name="sender">リストビュークリックオブジェクト</param>
        /// <param name="e">クリックイベント</param>
        private void ListView_Click(object sender, System.EventArgs e)
        {
            // Only the font and color are synced here; ListView_SelectedIndexChanged also loads
            // the caption and On/Off state.
            if (this.ListView.SelectedItems.Count <= 0) return;
            int i = ListView.SelectedItems[0].Index;
            //ラジオボタンのテキスト
            clblFont.ForeColor = this.ListView.Items[i].ForeColor;
            clblFont.Font = this.ListView.Items[i].Font;
        }

        /// <summary>
        /// 閉じる時の処理
        /// </summary>
        /// <param name="sender">閉じるクリックオブジェクト</param>
        /// <param name="e">クリックイベント</param>
        private void PropertyRadioButton_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any exception from Abort is swallowed so that closing carries on.
            if ((mProcCsvFileThread != null))
            {
                try
                { mProcCsvFileThread.Abort(); }
                catch { }
            }
            
        }

        /// <summary>
        /// 項目を上へ移動ボタン押下時の処理
        /// </summary>
        /// <param name="sender">項目を上へ移動オブジェクト</param>
        /// <param name="e">クリックイベント</param>
        private void btnTop_Click(object sender, EventArgs e)
        {
            if (ListView.SelectedItems.Count <= 0) return;
            int i = ListView.SelectedItems[0].Index;
            // The top row cannot move up; it is reselected and given focus instead.
            if (i <= 0)
            {
                ListView.Items[0].Selected = true;
                ListView.Focus();
                return;
            }
            ListViewItem item = ListView.Items[i];
            ListViewItem item1 = ListView.Items[i - 1];
            // The higher index is removed first so that index i-1 still names the neighbor.
            // Example with i=3: remove rows 3 and 2, insert the moved item at 2 and its neighbor
            // at 3.
            ListView.Items[i].Remove();
            ListView.Items[i - 1].Remove();
            ListView.Items.Insert(i - 1, item);
            ListView.Items.Insert(i, item1);
            ListView.Items[i - 1].Selected = true;
            ListView.Focus();
        }

        /// <summary>
        /// 項目を下へ移動ボタン押下時の処理
        /// </summary>
        /// <param name="sender">項目を下へ移動オブジェクト</param>
        /// <param name="e">クリックイベント</param>
        private void btnBottom_Click(object sender, EventArgs e)
        {
            if (ListView.SelectedItems.Count <= 0) return;
            int i = ListView.SelectedItems[0].Index;
            // The last row cannot move down; it is reselected instead.
            if (i >= ListView.Items.Count - 1)
            {
                ListView.Items[ListView.Items.Count - 1].Selected = true;
                ListView.Focus();
                return;
            }
            ListViewItem item = ListView.Items[i];
            ListViewItem item1 = ListView.Items[i + 1];
            // The neighbor at i+1 goes first so that index i stays valid. Example with i=1: rows 1
            // and 2 swap, and the moved item ends selected at 2.
            ListView.Items[i + 1].Remove();
            ListView.Items[i].Remove();
            ListView.Items.Insert(i, item1);
            ListView.Items.Insert(i + 1, item);
            ListView.Items[i + 1].Selected = true;
            ListView.Focus();
        }


        /// <summary>
        /// キャンセル時の処理
        /// </summary>
        /// <param name="sender">キャンセルオブジェクト</param>
        /// <param name="e">クリックイベント</param>
        private void cbtnCancel_Click(object sender, EventArgs e)
        {
            // The flag stays true for an empty list or one with no checked row; a single checked
            // row sets it to false.
            needdetepanel = true;
            if (ListView.Items.Count <= 0)
            {
                needdetepanel = true;
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            for (int i = 0; i < ListView.Items.Count; i++)
            {
                if (ListView.Items[i].Checked)
                {
                    needdetepanel = false;
                    break;
                }
            }
            this.DialogResult = DialogResult.Cancel;               //  フォーム終了
        }
        /// <summary>
        /// ListView.SelectedIndexChanged イベント
        /// </summary>
        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The box is cleared first so that deselecting all rows leaves it empty.
            ctxtbText.Text = "";
            if (ListView.SelectedItems.Count <= 0) return;
            int i = ListView.SelectedItems[0].Index;

            ListViewItem item = ListView.Items[i];
            //ラジオボタンのテキスト
            ctxtbText.Text = item.Text;
            //ラジオボタンのオンオフ
            if (item.SubItems[1].Text.Equals("On"))
                rbtnOn.Checked = true;
            else
                rbtnOff.Checked = true;

            // The selected row's color and font go to the preview label, which the next update or
            // OK click reads.
            clblFont.ForeColor = item.ForeColor;
            clblFont.Font = item.Font;
        }

        #endregion

    }

}
