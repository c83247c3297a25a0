/*
 * Provides a dialog for editing the items of a drop-down list and how it is shown. The constructor
 * copies the items of a given ComboBox into a two-column ListView, where the second column marks
 * at most one row "On" as the initial value. The user adds or edits rows through the text box and
 * update button, moves rows with the up and down buttons, and double-clicks a row to make it the
 * initial value. The caller fills and later reads the public properties, which mostly pass through
 * to controls. OK first hands the ListView to the OnComboBoxSeting delegate, then sets the initial
 * index from the "On" column, sends message 1543 to the main form handle and closes with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Threading;

namespace QuickCRMMate
{
    public class PropertyComboBox : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Index of the initial-value row, -1 for none; the double-click handler, the OK button and
        /// the InitIndex setter update it, and the InitializeValue setter reads it.
        /// </summary>
        private int initindex=-1;       // 初期値のインデックス

        //--------------------------
        // DB更新項目リスト
        //--------------------------
        private ArrayList lstupdatetable = null;
        //--------------------------
        // CSVファイル名
        //--------------------------
        private string csvfilename = "";
        //--------------------------
        // CSV項目名
        //--------------------------
        private int curcol = 0;
        //--------------------------
        // CSV項目名
        //--------------------------
        private string curcolname = "";
        //--------------------------
        // CSVファイルにタイトル行が存在するか？
        //--------------------------
        private bool isexisttitle = false;

        /// <summary>
        /// Every copied row starts checked and marked "Off", in the combo box's own font and
        /// colour; the sample label takes that font and colour only when the combo box has at least
        /// one item.
        /// </summary>
        public PropertyComboBox(ComboBox _ComboBox)
        {
            InitializeComponent();
            ListView.Items.Clear();
            if (_ComboBox.Items.Count > 0)
            {
                for (int i = 0; i < _ComboBox.Items.Count; i++)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = _ComboBox.Items[i].ToString();
                    item.Checked = true;
                    item.ForeColor = _ComboBox.ForeColor;
                    item.Font = _ComboBox.Font;
                    item.SubItems.Add("Off");
                    ListView.Items.Add(item);
                }
                this.clblFont.Font = _ComboBox.Font;
                this.clblFont.ForeColor = _ComboBox.ForeColor;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public string Label_Caption
        {
            get
            {
                return this.ctxtbText2.Text;
            }
            set
            {
                this.ctxtbText2.Text = value;
            }
        }
        public Font Label_Font
        {
            get
            {
                return this.clblFont2.Font;
            }
            set
            {
                this.clblFont2.Font = value;
            }
        }
        public Color Label_ForeColor
        {
            get
            {
                return this.clblFont2.ForeColor;
            }
            set
            {
                this.clblFont2.ForeColor = value;
            }
        }

        /// <summary>
        /// Backed by the sample label clblFont, which also takes the font of whichever row is
        /// selected, so after editing it holds the last font shown there.
        /// </summary>
        public Font ComboBox_Font
        {
            get
            {
                return this.clblFont.Font;
            }
            set
            {
                this.clblFont.Font = value;
            }
        }
        public Color ComboBox_ForeColor
        {
            get
            {
                return this.clblFont.ForeColor;
            }
            set
            {
                this.clblFont.ForeColor = value;
            }
        }
        /// <summary>
        /// Set InitIndex before this property and a valid index stops the text from re-marking
        /// rows; set it after, and the text decides which row is "On".
        /// </summary>
        public string InitializeValue
        {
            get
            {
                return this.txtbInitialzeValue.Text;
            }
            set
            {
                this.txtbInitialzeValue.Text = value;
                // Rows are re-marked from the text when initindex is negative or not below the row
                // count. With a valid index, the text is stored and the On/Off column is left as
                // it is.
                if (this.initindex < 0 || !(this.initindex < this.ListView.Items.Count))
                {
                    this.SetCheckOnByInitValue(value);
                }
            }
        }
        /// <summary>
        /// The setter marks the row "On" without clearing other rows or checking the box; an
        /// out-of-range value such as 5 with 3 rows is stored but marks nothing.
        /// </summary>
        public int InitIndex
        {
            get
            {
                return this.initindex;
            }
            set
            {
                this.initindex = value;
                if (this.initindex < this.ListView.Items.Count && this.initindex >= 0)
                {
                    this.ListView.Items[value].SubItems[1].Text = "On";
                }
            }
        }
        /// <summary>
        /// The value passes through NumericUpDown.Value, which throws ArgumentOutOfRangeException
        /// when outside the control's Minimum and Maximum.
        /// </summary>
        public int MTabIndex
        {
            get
            {
                return (int)cnumTabIndex.Value;
            }
            set
            {
                cnumTabIndex.Value = (decimal)value;
            }
        }
        /// <summary>
        /// The getter derives the value from the radio buttons and caches it in align; in the
        /// setter any value other than left selects the top button.
        /// </summary>
        public PublicDef.LabelAlign Align
        {
            get
            {
                if (this.rdbtnborderleft.Checked)
                {
                    align = PublicDef.LabelAlign.left;
                }
                else
                {
                    align = PublicDef.LabelAlign.top;
                }
                return align;
            }
            set
            {
                align = value;
                if (align == PublicDef.LabelAlign.left)
                {
                    rdbtnborderleft.Checked = true;
                }
                else
                {
                    rdbtnbordertop.Checked = true;
                }
            }
        }
        /// <summary>
        /// Write-only; the value is shown in lblID, which the designer code leaves hidden.
        /// </summary>
        public int ID
        {
            set
            {
                this.lblID.Text = value.ToString();
            }
        }
        /// <summary>
        /// The setter rebuilds the drop-down as an empty first entry followed by each element's
        /// ToString(), then selects the empty entry; a null or empty list leaves the previous
        /// entries in place.
        /// </summary>
        public ArrayList LstUpdateTable
        {
            get
            {
                return lstupdatetable;
            }
            set
            {
                lstupdatetable = value;

                //------------------------------
                // DB更新項目リスト
                //------------------------------
                if (lstupdatetable != null && lstupdatetable.Count > 0)
                {
                    this.cbxupdatefile.Items.Clear();
                    this.cbxupdatefile.Items.Add("");
                    for (int ii = 0; ii < lstupdatetable.Count; ii++)
                    {
                        this.cbxupdatefile.Items.Add(lstupdatetable[ii].ToString());
                    }
                    if (this.cbxupdatefile.Items.Count > 0)
                        this.cbxupdatefile.SelectedIndex = 0;
                }
            }
        }

        public string CsvFileName
        {
            get
            {
                return csvfilename;
            }
            set
            {
                csvfilename = value;
            }
        }
        public int CurCol
        {
            get
            {
                return curcol;
            }
            set
            {
                curcol = value;
            }
        }
        public string CurColName
        {
            get
            {
                return curcolname;
            }
            set
            {
                curcolname = value;
            }
        }
        public bool IsExistTitle
        {
            get
            {
                return isexisttitle;
            }
            set
            {
                isexisttitle = value;
            }
        }
        public bool MustInput
        {
            get
            {
                return cbMustInput.Checked;
            }
            set
            {
                cbMustInput.Checked = value;
            }
        }
        public bool KeepText
        {
            get
            {
                if (this.cbKeepText.Checked)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                this.cbKeepText.Checked = value;
            }
        }
        public bool IsHide
        {
            get
            {
                if (this.cbHide.Checked)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                this.cbHide.Checked = value;
            }
        }
        /// <summary>
        /// Backing field refreshed by both accessors of Align.
        /// </summary>
        private PublicDef.LabelAlign align;
        private bool mIsHasPubReadField = false;
        public bool IsHasPubReadField
        {
            set { mIsHasPubReadField = value; }
            get { return mIsHasPubReadField; }
        }
        /// <summary>
        /// numLblLength is hidden and limited to 0..10000, so setting a value outside that range
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public int NumLblLen
        {
            get
            {
                return (int)numLblLength.Value;
            }
            set
            {
                numLblLength.Value = (decimal)value;
            }
        }
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyComboBox));
            this.cbtnForeColor = new System.Windows.Forms.Button();
            this.btnupdate = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.clblFont = new System.Windows.Forms.Label();
            this.cbtnSetFont = new System.Windows.Forms.Button();
            this.btnok = new System.Windows.Forms.Button();
            this.ctxtbText = new System.Windows.Forms.TextBox();
            this.cbxupdatefile = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.clblFont2 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.ctxtbText2 = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdbtnbordertop = new System.Windows.Forms.RadioButton();
            this.rdbtnborderleft = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.lblID = new System.Windows.Forms.Label();
            this.lblIDInfo = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtbInitialzeValue = new System.Windows.Forms.TextBox();
            this.lblTabIndex = new System.Windows.Forms.Label();
            this.cnumTabIndex = new System.Windows.Forms.NumericUpDown();
            this.cbMustInput = new System.Windows.Forms.CheckBox();
            this.btnBottom = new System.Windows.Forms.Button();
            this.btnTop = new System.Windows.Forms.Button();
            this.ListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.cbKeepText = new System.Windows.Forms.CheckBox();
            this.cbHide = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numLblLength = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLblLength)).BeginInit();
            this.SuspendLayout();
            // 
            // cbtnForeColor
            // 
            this.cbtnForeColor.BackColor = System.Drawing.SystemColors.Control;
            this.cbtnForeColor.Location = new System.Drawing.Point(152, 250);
            this.cbtnForeColor.Name = "cbtnForeColor";
            this.cbtnForeColor.Size = new System.Drawing.Size(75, 23);
            this.cbtnForeColor.TabIndex = 44;
            this.cbtnForeColor.Text = "文字色";
            this.cbtnForeColor.UseVisualStyleBackColor = false;
            this.cbtnForeColor.Click += new System.EventHandler(this.cbtnForeColor_Click);
            // 
            // btnupdate
            // 
            this.btnupdate.BackColor = System.Drawing.SystemColors.Control;
            this.btnupdate.Location = new System.Drawing.Point(233, 216);
            this.btnupdate.Name = "btnupdate";
            this.btnupdate.Size = new System.Drawing.Size(74, 23);
            this.btnupdate.TabIndex = 42;
            this.btnupdate.Text = "更新";
            this.btnupdate.UseVisualStyleBackColor = false;
            this.btnupdate.Click += new System.EventHandler(this.btnupdate_Click);
            // 
            // btncancel
            // 
            this.btncancel.BackColor = System.Drawing.SystemColors.Control;
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btncancel.Location = new System.Drawing.Point(233, 373);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(74, 23);
            this.btncancel.TabIndex = 47;
            this.btncancel.Text = "キャンセル";
            this.btncancel.UseVisualStyleBackColor = false;
            // 
            // clblFont
            // 
            this.clblFont.AutoSize = true;
            this.clblFont.BackColor = System.Drawing.Color.Bisque;
            this.clblFont.Location = new System.Drawing.Point(15, 255);
            this.clblFont.Name = "clblFont";
            this.clblFont.Size = new System.Drawing.Size(38, 12);
            this.clblFont.TabIndex = 43;
            this.clblFont.Text = "フォント";
            // 
            // cbtnSetFont
            // 
            this.cbtnSetFont.BackColor = System.Drawing.SystemColors.Control;
            this.cbtnSetFont.Location = new System.Drawing.Point(233, 249);
            this.cbtnSetFont.Name = "cbtnSetFont";
            this.cbtnSetFont.Size = new System.Drawing.Size(74, 24);
            this.cbtnSetFont.TabIndex = 45;
            this.cbtnSetFont.Text = "フォント";
            this.cbtnSetFont.UseVisualStyleBackColor = false;
            this.cbtnSetFont.Click += new System.EventHandler(this.cbtnSetFont_Click);
            // 
            // btnok
            // 
            this.btnok.BackColor = System.Drawing.SystemColors.Control;
            this.btnok.Location = new System.Drawing.Point(152, 373);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(75, 23);
            this.btnok.TabIndex = 46;
            this.btnok.Text = "設定";
            this.btnok.UseVisualStyleBackColor = false;
            this.btnok.Click += new System.EventHandler(this.cbtnOK_Click);
            // 
            // ctxtbText
            // 
            this.ctxtbText.Location = new System.Drawing.Point(57, 218);
            this.ctxtbText.Name = "ctxtbText";
            this.ctxtbText.Size = new System.Drawing.Size(170, 19);
            this.ctxtbText.TabIndex = 41;
            // 
            // cbxupdatefile
            // 
            this.cbxupdatefile.FormattingEnabled = true;
            this.cbxupdatefile.Location = new System.Drawing.Point(15, 517);
            this.cbxupdatefile.MaxDropDownItems = 30;
            this.cbxupdatefile.Name = "cbxupdatefile";
            this.cbxupdatefile.Size = new System.Drawing.Size(136, 20);
            this.cbxupdatefile.TabIndex = 57;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 501);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 12);
            this.label2.TabIndex = 55;
            this.label2.Text = "CSV項目名";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.Location = new System.Drawing.Point(235, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 23);
            this.button1.TabIndex = 80;
            this.button1.Text = "文字色";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // clblFont2
            // 
            this.clblFont2.AutoSize = true;
            this.clblFont2.BackColor = System.Drawing.Color.Bisque;
            this.clblFont2.Location = new System.Drawing.Point(20, 40);
            this.clblFont2.Name = "clblFont2";
            this.clblFont2.Size = new System.Drawing.Size(38, 12);
            this.clblFont2.TabIndex = 77;
            this.clblFont2.Text = "フォント";
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.SystemColors.Control;
            this.button2.Location = new System.Drawing.Point(235, 36);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 22);
            this.button2.TabIndex = 78;
            this.button2.Text = "フォント";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ctxtbText2
            // 
            this.ctxtbText2.Location = new System.Drawing.Point(63, 12);
            this.ctxtbText2.Name = "ctxtbText2";
            this.ctxtbText2.Size = new System.Drawing.Size(163, 19);
            this.ctxtbText2.TabIndex = 79;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdbtnbordertop);
            this.groupBox3.Controls.Add(this.rdbtnborderleft);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Location = new System.Drawing.Point(13, 61);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(292, 35);
            this.groupBox3.TabIndex = 84;
            this.groupBox3.TabStop = false;
            // 
            // rdbtnbordertop
            // 
            this.rdbtnbordertop.AutoSize = true;
            this.rdbtnbordertop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdbtnbordertop.Location = new System.Drawing.Point(181, 12);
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
            this.rdbtnborderleft.Location = new System.Drawing.Point(100, 12);
            this.rdbtnborderleft.Name = "rdbtnborderleft";
            this.rdbtnborderleft.Size = new System.Drawing.Size(59, 16);
            this.rdbtnborderleft.TabIndex = 32;
            this.rdbtnborderleft.TabStop = true;
            this.rdbtnborderleft.Text = "左端揃";
            this.rdbtnborderleft.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(6, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 31;
            this.label4.Text = "位置指定";
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.BackColor = System.Drawing.Color.Bisque;
            this.lblID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblID.Location = new System.Drawing.Point(34, 380);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(11, 12);
            this.lblID.TabIndex = 86;
            this.lblID.Text = "1";
            this.lblID.Visible = false;
            // 
            // lblIDInfo
            // 
            this.lblIDInfo.AutoSize = true;
            this.lblIDInfo.BackColor = System.Drawing.Color.Bisque;
            this.lblIDInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIDInfo.Location = new System.Drawing.Point(15, 380);
            this.lblIDInfo.Name = "lblIDInfo";
            this.lblIDInfo.Size = new System.Drawing.Size(18, 12);
            this.lblIDInfo.TabIndex = 85;
            this.lblIDInfo.Text = "ID:";
            this.lblIDInfo.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 666);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 87;
            this.label5.Text = "初期値";
            // 
            // txtbInitialzeValue
            // 
            this.txtbInitialzeValue.Location = new System.Drawing.Point(58, 663);
            this.txtbInitialzeValue.Name = "txtbInitialzeValue";
            this.txtbInitialzeValue.Size = new System.Drawing.Size(87, 19);
            this.txtbInitialzeValue.TabIndex = 88;
            // 
            // lblTabIndex
            // 
            this.lblTabIndex.AutoSize = true;
            this.lblTabIndex.BackColor = System.Drawing.Color.Bisque;
            this.lblTabIndex.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTabIndex.Location = new System.Drawing.Point(189, 346);
            this.lblTabIndex.Name = "lblTabIndex";
            this.lblTabIndex.Size = new System.Drawing.Size(57, 12);
            this.lblTabIndex.TabIndex = 90;
            this.lblTabIndex.Text = "TabIndex=";
            // 
            // cnumTabIndex
            // 
            this.cnumTabIndex.Location = new System.Drawing.Point(253, 343);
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
            this.cnumTabIndex.TabIndex = 89;
            // 
            // cbMustInput
            // 
            this.cbMustInput.AutoSize = true;
            this.cbMustInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbMustInput.Location = new System.Drawing.Point(16, 285);
            this.cbMustInput.Name = "cbMustInput";
            this.cbMustInput.Size = new System.Drawing.Size(48, 16);
            this.cbMustInput.TabIndex = 92;
            this.cbMustInput.Text = "必須";
            this.cbMustInput.UseVisualStyleBackColor = true;
            // 
            // btnBottom
            // 
            this.btnBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBottom.BackColor = System.Drawing.SystemColors.Control;
            this.btnBottom.Image = ((System.Drawing.Image)(resources.GetObject("btnBottom.Image")));
            this.btnBottom.Location = new System.Drawing.Point(286, 161);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new System.Drawing.Size(26, 26);
            this.btnBottom.TabIndex = 94;
            this.btnBottom.UseVisualStyleBackColor = false;
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // btnTop
            // 
            this.btnTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTop.BackColor = System.Drawing.SystemColors.Control;
            this.btnTop.Image = ((System.Drawing.Image)(resources.GetObject("btnTop.Image")));
            this.btnTop.Location = new System.Drawing.Point(286, 131);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(26, 26);
            this.btnTop.TabIndex = 93;
            this.btnTop.UseVisualStyleBackColor = false;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // ListView
            // 
            this.ListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ListView.CheckBoxes = true;
            this.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.ListView.FullRowSelect = true;
            this.ListView.GridLines = true;
            this.ListView.HideSelection = false;
            this.ListView.Location = new System.Drawing.Point(11, 105);
            this.ListView.Name = "ListView";
            this.ListView.Size = new System.Drawing.Size(269, 103);
            this.ListView.TabIndex = 96;
            this.ListView.UseCompatibleStateImageBehavior = false;
            this.ListView.View = System.Windows.Forms.View.Details;
            this.ListView.DoubleClick += new System.EventHandler(this.ListView_DoubleClick);
            this.ListView.SelectedIndexChanged += new System.EventHandler(this.ListView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "項目名";
            this.columnHeader1.Width = 140;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "初期値";
            this.columnHeader2.Width = 100;
            // 
            // cbKeepText
            // 
            this.cbKeepText.AutoSize = true;
            this.cbKeepText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbKeepText.Location = new System.Drawing.Point(16, 310);
            this.cbKeepText.Name = "cbKeepText";
            this.cbKeepText.Size = new System.Drawing.Size(67, 16);
            this.cbKeepText.TabIndex = 97;
            this.cbKeepText.Text = "保持する";
            this.cbKeepText.UseVisualStyleBackColor = true;
            // 
            // cbHide
            // 
            this.cbHide.AutoSize = true;
            this.cbHide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbHide.Location = new System.Drawing.Point(16, 332);
            this.cbHide.Name = "cbHide";
            this.cbHide.Size = new System.Drawing.Size(124, 16);
            this.cbHide.TabIndex = 125;
            this.cbHide.Text = "実行時非表示にする";
            this.cbHide.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 221);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 126;
            this.label1.Text = "項目名";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 480);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 12);
            this.label3.TabIndex = 128;
            this.label3.Text = "タイトル固定桁数";
            this.label3.Visible = false;
            // 
            // numLblLength
            // 
            this.numLblLength.Location = new System.Drawing.Point(103, 477);
            this.numLblLength.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numLblLength.Name = "numLblLength";
            this.numLblLength.Size = new System.Drawing.Size(42, 19);
            this.numLblLength.TabIndex = 127;
            this.numLblLength.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(17, 14);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 12);
            this.label8.TabIndex = 129;
            this.label8.Text = "タイトル";
            // 
            // PropertyComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Bisque;
            this.ClientSize = new System.Drawing.Size(325, 406);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numLblLength);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbHide);
            this.Controls.Add(this.cbKeepText);
            this.Controls.Add(this.ListView);
            this.Controls.Add(this.btnBottom);
            this.Controls.Add(this.btnTop);
            this.Controls.Add(this.cbMustInput);
            this.Controls.Add(this.lblTabIndex);
            this.Controls.Add(this.cnumTabIndex);
            this.Controls.Add(this.txtbInitialzeValue);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.lblIDInfo);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.clblFont2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.ctxtbText2);
            this.Controls.Add(this.cbxupdatefile);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbtnForeColor);
            this.Controls.Add(this.btnupdate);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.clblFont);
            this.Controls.Add(this.cbtnSetFont);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.ctxtbText);
            this.Name = "PropertyComboBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "プルダウン設定";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PropertyComboBox_FormClosed);
            this.Load += new System.EventHandler(this.PropertyComboBox_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLblLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cbtnForeColor;
        private System.Windows.Forms.Button btnupdate;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Label clblFont;
        private System.Windows.Forms.Button cbtnSetFont;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.TextBox ctxtbText;
        private System.Windows.Forms.ComboBox cbxupdatefile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label clblFont2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox ctxtbText2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rdbtnbordertop;
        private System.Windows.Forms.RadioButton rdbtnborderleft;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.Label lblIDInfo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtbInitialzeValue;
        private System.Windows.Forms.Label lblTabIndex;
        private System.Windows.Forms.NumericUpDown cnumTabIndex;
        private System.Windows.Forms.CheckBox cbMustInput;
        private System.Windows.Forms.Button btnBottom;
        private System.Windows.Forms.Button btnTop;
        private System.Windows.Forms.ListView ListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.CheckBox cbKeepText;
        //--------------------------------------
        // CSVを読み込むためのスレッド
        //--------------------------------------
        private CsvFileRead mCsvFileRead = null;
        /// <summary>
        /// FormClosed aborts this thread when it is non-null and discards any exception the abort
        /// raises.
        /// </summary>
        private Thread mProcCsvFileThread = null;
        //--------------------------------------
        // 実行時に非表示に設定するかどうか
        //--------------------------------------
        private CheckBox cbHide;
        private Label label1;
        private Label label3;
        private NumericUpDown numLblLength;
        private Label label8;
        /// <summary>
        /// Raised by the OK button with the live ListView and the sample label's font and colour;
        /// when null, nothing is raised.
        /// </summary>
        public OnComboBoxEventSeting OnComboBoxSeting;

        /// <summary>
        /// コンボボックスにあらかじめ表示する文字列の指定
        /// </summary>
        private void btnupdate_Click(object sender, EventArgs e)
        {
            // The text is used as typed, so an empty box adds or writes an empty row.
            string val = "";
            string xmlpath = "";
            if (this.cbxupdatefile.Items.Count > 0)
            {
                //-----------------------
                // DB更新ファイル名
                //-----------------------
                xmlpath = this.cbxupdatefile.Text.Trim();
            }
            // With no selection a new row is appended, checked and "Off", in the sample label's
            // font and colour; otherwise the selected row is overwritten and keeps its "On"/"Off"
            // mark.
            if (ListView.SelectedItems.Count <= 0)
            {
                ListViewItem item = new ListViewItem();
                item.Text = ctxtbText.Text;
                item.Checked = true;
                item.ForeColor = clblFont.ForeColor;
                item.Font = clblFont.Font;
                item.SubItems.Add("Off");
                ListView.Items.Add(item);
            }
            else
            {
                int selectedindex = ListView.SelectedItems[0].Index;
                ListView.Items[selectedindex].Text = ctxtbText.Text;
                ListView.Items[selectedindex].SubItems[0].Text = ctxtbText.Text;
                ListView.Items[selectedindex].ForeColor = clblFont.ForeColor;
                ListView.Items[selectedindex].Font = clblFont.Font;
            }
            // Deselecting makes the next click append rather than overwrite, and also raises
            // SelectedIndexChanged, which clears the text box.
            if (ListView.SelectedItems.Count > 0)
            {
                ListView.SelectedItems[0].Selected = false;
            }
            ctxtbText.Text = "";
            ctxtbText.Focus();
        }

        private void cbtnForeColor_Click(object sender, EventArgs e)
        {
            // The colour picker starts from the current colour; the result becomes the colour for
            // new or edited rows and the ListView's default.
            this.clblFont.ForeColor = PublicDef.Context.GetColor(this.clblFont.ForeColor);
            ListView.ForeColor = clblFont.ForeColor;
        }

        private void cbtnSetFont_Click(object sender, EventArgs e)
        {
            // The chosen font becomes the font for new or edited rows and the ListView's default.
            this.clblFont.Font = PublicDef.Context.GetFont(this.clblFont.Font);
            this.ListView.Font = this.clblFont.Font;
        }

        /// <summary>
        /// The delegate runs first and sees the rows as they are; initindex is then taken from the
        /// "On" column, e.g. rows A Off, B On, C Off give 1.
        /// </summary>
        private void cbtnOK_Click(object sender, EventArgs e)
        {

            if (OnComboBoxSeting != null)
            {
                OnComboBoxSeting(ListView, clblFont.Font, clblFont.ForeColor);
            }
            initindex = GetInitIndex();
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1543, IntPtr.Zero, IntPtr.Zero);
            // Setting DialogResult closes the dialog when it is shown modally.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Runs when the dialog closes, by either button or the window frame.
        /// </summary>
        private void PropertyComboBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.mProcCsvFileThread != null)
            {
                try
                {
                    this.mProcCsvFileThread.Abort();
                }
                catch
                {
                }
            }
        }

        private void PropertyComboBox_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The picker starts from the item label's colour, and the result goes to the title label.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            clblFont2.ForeColor = PublicDef.Context.GetColor(clblFont.ForeColor);
        }

        /// <summary>
        /// The picker starts from the item label's font, and the result goes to the title label.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            clblFont2.Font = PublicDef.Context.GetFont(clblFont.Font);
        }

        /// <summary>
        /// Moves the selected row up by one by swapping it with the row above; at the top it only
        /// reselects row 0.
        /// </summary>
        private void btnTop_Click(object sender, EventArgs e)
        {
            if (ListView.SelectedItems.Count <= 0)
                return;
            int i = ListView.SelectedItems[0].Index;
            if (i <= 0)
            {
                ListView.Items[0].Selected = true;
                ListView.Focus();
                return;
            }
            // Row i is removed before row i-1 so that i-1 still points at the row above. For
            // [A,B,C] with index 2 selected, removing gives [A], inserting gives [A,C,B], and
            // index 1 is selected.
            ListViewItem item1 = ListView.Items[i];
            ListViewItem item2 = ListView.Items[(i - 1)];
            ListView.Items[i].Remove();
            ListView.Items[(i - 1)].Remove();
            ListView.Items.Insert(i - 1, item1);
            ListView.Items.Insert(i, item2);
			ListView.Items[(i - 1)].Selected = true;
			ListView.Focus();
        }

        /// <summary>
        /// Moves the selected row down by one by swapping it with the row below; on the last row it
        /// only reselects that row.
        /// </summary>
        private void btnBottom_Click(object sender, EventArgs e)
        {
            if (ListView.SelectedItems.Count <= 0)
                return;
            int i = ListView.SelectedItems[0].Index;
            if (i >= ListView.Items.Count - 1)
            {
                ListView.Items[ListView.Items.Count-1].Selected = true;
                ListView.Focus();
                return;
            }
            // Row i+1 is removed before row i so that i still points at the selected row. For
            // [A,B,C] with index 0 selected, removing gives [C], inserting gives [B,A,C], and
            // index 1 is selected.
            ListViewItem item1 = ListView.Items[i];
            ListViewItem item2 = ListView.Items[(i + 1)];
            ListView.Items[(i + 1)].Remove();
            ListView.Items[i].Remove();
            ListView.Items.Insert(i, item2);
            ListView.Items.Insert(i+1, item1);
			ListView.Items[(i + 1)].Selected = true;
			ListView.Focus();
        }

        /// <summary>
        /// Clears every row to "Off", then marks and checks the given row, so exactly one row is
        /// "On"; the index must be a valid row.
        /// </summary>
        private void SetInitVaueInListView(int _index)
        {
            for (int i = 0; i < ListView.Items.Count; i++)
            {
                ListViewItem item = ListView.Items[i];
                item.SubItems[1].Text = "Off";
            }
            ListView.Items[_index].SubItems[1].Text = "On";
            ListView.Items[_index].Checked = true;
        }

        /// <summary>
        /// Marks the first row whose trimmed text equals the trimmed value, so " Red " matches
        /// "Red"; with no match every row stays "Off", and an empty list is left untouched.
        /// </summary>
        private void SetCheckOnByInitValue(string _initvalue)
        {
            if (!(ListView.Items.Count > 0))
            {
                return;
            }
            for (int j = 0; j < ListView.Items.Count; j++)
            {
                ListViewItem item1 = ListView.Items[j];
                item1.SubItems[1].Text = "Off";
            }
            for (int i = 0; i < ListView.Items.Count; i++)
            {
                ListViewItem item2 = ListView.Items[i];
                if (item2.Text.Trim().Equals(_initvalue.Trim()))
                {
                    item2.SubItems[1].Text = "On";
                    break;
                }
            }
        }

        /// <summary>
        /// Copies the row text into the initial-value box and makes the row the only "On" row, so
        /// the box, the column and initindex agree.
        /// </summary>
        private void ListView_DoubleClick(object sender, EventArgs e)
        {
            if (ListView.SelectedItems.Count <= 0)
                return;
            txtbInitialzeValue.Text = ListView.SelectedItems[0].Text.ToString();
            SetInitVaueInListView(ListView.SelectedItems[0].Index);

            initindex = ListView.SelectedItems[0].Index;
        }

        /// <summary>
        /// Returns the index of the first row whose second column reads "On", or -1 when the list
        /// is empty or no row is marked.
        /// </summary>
        private int GetInitIndex()
        {
            int rtnindex = -1;
            if (!(ListView.Items.Count > 0))
                return rtnindex;
            else
            {
                for (int i = 0; i < ListView.Items.Count; i++)
                {
                    ListViewItem item = ListView.Items[i];
                    if (item.SubItems[1].Text.Trim().Equals("On"))
                    {
                        rtnindex = i;
                        break;
                    }
                }
                return rtnindex;
            }
        }

        /// <summary>
        /// The text box is cleared first so that deselecting leaves it empty; a selected row is
        /// loaded into the editor so the update button overwrites it.
        /// </summary>
        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctxtbText.Text = "";
            if (ListView.SelectedItems.Count <= 0)
                return;
            int index = ListView.SelectedItems[0].Index;
            ListViewItem item = ListView.Items[index];
            ctxtbText.Text = item.Text;
            this.clblFont.ForeColor = item.ForeColor;
            this.clblFont.Font = item.Font;
        }
    }
}
