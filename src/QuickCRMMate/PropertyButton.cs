/*
 * A settings dialog for one layout button, covering caption, font, colors, size, tab index, field
 * names, posting options, counter ID and result display. Callers fill the public properties before
 * showing the form, and may call the Set…Visible / Set…Size methods, which hide groups of controls
 * and move the OK and Cancel buttons up. On load, stored field names are matched to combo box
 * items. Most values live directly in the controls: font and colors sit on the preview label
 * clblFont, and extra colors sit on panels. On OK, the remaining values are copied into fields,
 * the OnButtonSeting handler is raised, the main window is messaged and the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuickCRMMate
{
	/// <summary>
	/// PropertyButton の概要の説明です
	/// </summary>
	public class PropertyButton : BaseForm
	{
		private System.Windows.Forms.Button cbtnCancel;
		private System.Windows.Forms.Label clblFont;
		private System.Windows.Forms.Button cbtnSetFont;
		private System.Windows.Forms.Button cbtnOK;
		private System.Windows.Forms.TextBox ctxtbText;
		private System.Windows.Forms.NumericUpDown cnudheight;
		private System.Windows.Forms.NumericUpDown cnudWidth;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cbtnBackColor;
		private System.Windows.Forms.Button cbtnForeColor;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblTabIndex;
		private System.Windows.Forms.NumericUpDown cnumTabIndex;
		private System.Windows.Forms.ComboBox cbxquickkey;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cbxreadfile;
		private System.Windows.Forms.Label lblupdate;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtbWriteField;
        private System.Windows.Forms.CheckBox cbBeforePost;
        private System.Windows.Forms.CheckBox cbAfterPost;
        private System.Windows.Forms.Label lblTimerExID;
        private System.Windows.Forms.NumericUpDown numTimerExID;
		private System.Windows.Forms.Label lblID;
		private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel pnlDelDataBackColor;
        private System.Windows.Forms.Label lblDelDataBackColor;
        private System.Windows.Forms.Button btnDelDataBackColor;
        private System.Windows.Forms.ComboBox cbxupdatefile;
        private System.Windows.Forms.Label lblread;
        private System.Windows.Forms.CheckBox cbAppend;
        private System.Windows.Forms.TextBox txtbCallResult;
        private System.Windows.Forms.Label lblCallResult;
        private System.Windows.Forms.Panel pnlCallResultBColor;
        private System.Windows.Forms.Button btnCallResultBColor;
        private System.Windows.Forms.CheckBox CBCallResultBColor;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Stored names are kept apart from the combo boxes so that PropertyButton_Load can select
        /// them again. An empty string means no name, so no selection is made.
        /// </summary>
        private string readfieldname = "";
        private string updatefieldname = "";

		/// <summary>
		/// Backing delegate for OnButtonSeting. It is null when nobody subscribed, which
		/// cbtnOK_Click checks before invoking it.
		/// </summary>
		private OnButtonEventSeting ba;							// 設定し終わったときのイベント

		/// <summary>
		/// No control edits this value. It is passed unchanged to the handler, and
		/// PropertyButton_Load tests it for 0 or 40.
		/// </summary>
		private int mbutton_eventtype;							// イベント
		/// <summary>
		/// Refreshed by the Button_QuickKey getter. cbtnOK_Click overwrites it only when a
		/// selection index above 0 is chosen.
		/// </summary>
		private string mbutton_quickkey;						// ショートカットキー
		/// <summary>
		/// Mirrors cnumTabIndex. It is refreshed by the MTabIndex getter and by cbtnOK_Click.
		/// </summary>
		private int mtabindex ;									// タブ番号

		private string writefieldname ;							// 書き込みを行うフィールド

		private bool mIsShowCheckBox;							// チェックボッスクの設定有無
		/// <summary>
		/// Set through SetOtherButton. Only a true value changes the layout.
		/// </summary>
		private bool setotherbutton = false;					// ボタンのサイズ

		// チェックボボックスの設定有無
		public bool IsShowCheckBox
		{
			// Write-only. The designer leaves cbAppend visible but the other two hidden, so
			// setting false hides cbAppend as well.
			set
			{
				mIsShowCheckBox = value ;
				if( value )
				{
					this.cbBeforePost.Visible = true;
					this.cbAfterPost.Visible = true;
					this.cbAppend.Visible = true;
				}
				else
				{
					this.cbBeforePost.Visible = false;
					this.cbAfterPost.Visible = false;
					this.cbAppend.Visible = false;
				}
			}
		}

		// 登録前に確認をする を取得/セットする
		public bool BeforePost
		{
			get
			{
				// These checkbox properties have no backing field. A read after the dialog closes
				// returns whatever the user left checked.
				return this.cbBeforePost.Checked ;
			}
			set
			{
				this.cbBeforePost.Checked = value;
			}
		}

		// 登録後に次のレコードを読み込む を取得/セットする
		public bool AfterPost
		{
			get
			{
				return this.cbAfterPost.Checked ;
			}
			set
			{
				this.cbAfterPost.Checked = value;
			}
		}

		// 指定データのみ を取得/セットする
		public bool IsAppend
		{
			get
			{
				return this.cbAppend.Checked ;
			}
			set
			{
				this.cbAppend.Checked = value;
			}
		}

        // ボタンイベントをするときのEventID
		public int TimerExID
		{
			get
			{
				// The designer range is 0 to 10000. NumericUpDown throws
				// ArgumentOutOfRangeException for a value outside it.
				return (int)this.numTimerExID.Value ;
			}
			set
			{
				this.numTimerExID.Value = value ;
			}
		}

        // ボタンの設定が終わったときのイベント
		public event OnButtonEventSeting OnButtonSeting
		{
			// Subscriptions go straight to ba, so the handler sees exactly the values passed in
			// cbtnOK_Click.
			add 
			{
				ba += value ;
			}

			remove
			{
				ba -= value ;
			}
		}
		
		public PropertyButton()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		// ボタンの幅を取得/セットする
		public int Button_Width	
		{
			get
			{
				// The spin box has no decimal places, so the conversion yields the shown whole
				// number. The setter accepts 0 to 10000 and throws outside that range.
				return Convert.ToInt32( cnudWidth.Value );
			}
			set
			{
				cnudWidth.Value = value  ;
			}
		}

		// ボタンの高さを取得/セットする
		public int Button_Height
		{
			get
			{
				return Convert.ToInt32( cnudheight.Value );
			}
			set
			{
				cnudheight.Value = value ;
			}
		}

        // ボタンのキャプチャを取得/セットする
		public string Button_Caption
		{
			get
			{
				return this.ctxtbText.Text;
			}
			set
			{
				this.ctxtbText.Text = value ;
			}
		}

        // フォントを取得/セットする
		public Font Button_Font
		{
			get
			{
				// The preview label is the only store for font and colors. The picker handlers
				// write back to it, so the label always shows the current choice.
				return this.clblFont.Font ;
			}
			set
			{
				this.clblFont.Font = value;
			}
		}
    
        // 前景色を取得/セットする
		public Color Button_ForeColor
		{
			get
			{
				return this.clblFont.ForeColor ;
			}
			set
			{
				this.clblFont.ForeColor = value;
			} 
		}

        // 後景色を取得/セットする
		public Color Button_BackColor
		{
			get
			{
				return this.clblFont.BackColor ;
			}
			set
			{
				this.clblFont.BackColor = value;
			} 
		}
		
        // ボタンイベントのタイプを取得/セットする
		public int Button_EventType
		{
			get
			{
				return this.mbutton_eventtype ;
			}
			set
			{
				this.mbutton_eventtype = value;
			}
		}

        // クイックキーを取得/セットする
		public string Button_QuickKey
		{
			get
			{
                // With no selection (index -1) the getter returns "". Otherwise it returns the
                // item text, such as "F3", and also updates the field.
                if (this.cbxquickkey.SelectedIndex < 0)
                {
                    mbutton_quickkey = "";
                    return mbutton_quickkey;
                }
                else
                {
                    mbutton_quickkey = this.cbxquickkey.Text;
                    return this.cbxquickkey.Text;
                }

			}
			set
			{
				this.mbutton_quickkey = value;
                // Clearing first means a value missing from F1–F9 leaves nothing selected, because
                // IndexOf then returns -1 and no old choice remains.
                this.cbxquickkey.SelectedIndex = -1;
                this.cbxquickkey.SelectedIndex = this.cbxquickkey.Items.IndexOf(value);
			}		
		}

        #region [ボタン削除時の色]
        /// <summary>
        /// ボタン削除時の色を取得/セットする
        /// </summary>
        public Color DelDataBackColor
        {
            get { return this.pnlDelDataBackColor.BackColor; }
            set { this.pnlDelDataBackColor.BackColor = value; }
        }
        #endregion

        #region [結果表示]
        #region プロパティ
        /// <summary>
        /// ボタンの結果表示を取得/セットする
        /// </summary>
        public string Button_CallResult
        {
            // Only the getter trims, so "  Done " typed in the box reads back as "Done".
            get { return this.txtbCallResult.Text.Trim(); }
            set { this.txtbCallResult.Text = value; }
        }
        /// <summary>
        /// 結果の背景色を取得/セットする
        /// </summary>
        public Color Button_CallResultBColor
        {
            get { return this.pnlCallResultBColor.BackColor; }
            set { this.pnlCallResultBColor.BackColor = value; }
        }
        /// <summary>
        /// True:結果を表示する False:結果を表示しない
        /// </summary>
        public bool CbCallResultBColor
        {
            // Toggling this checkbox fires CBCallResultBColor_CheckedChanged, which enables or
            // disables the color button.
            get { return this.CBCallResultBColor.Checked; }
            set { this.CBCallResultBColor.Checked = value; }
        }

        #endregion

        #region メソッド
        /// <summary>
        /// 結果表示のオブジェクトを表示しない
        /// </summary>
        public void SetCallResultVisible()
        {
            // 結果表示のオブジェクトを非表示
            this.lblCallResult.Visible = false;
            // Hides the result group, then moves OK and Cancel up 70 px and shrinks the form by
            // 70. Each call shifts again, so calling it twice moves everything up 140.
            this.txtbCallResult.Visible = false;
            this.CBCallResultBColor.Visible = false;
            this.pnlCallResultBColor.Visible = false;
            this.btnCallResultBColor.Visible = false;

            // 配置を元に戻す
            this.cbtnOK.Top -= 70;
            this.cbtnCancel.Top -= 70;
            this.Height -= 70;
        }
        /// <summary>
        /// ボタンのフォームを圧宿する
        /// </summary>
        public void SetCallBtnSize()
        {
            // Shifts the result group and buttons up 46 px. Combined with SetCallResultVisible, OK
            // and Cancel end up 116 px higher than designed.
            this.lblCallResult.Top -= 46;
            this.txtbCallResult.Top -= 46;
            this.CBCallResultBColor.Top -= 46;
            this.pnlCallResultBColor.Top -= 46;
            this.btnCallResultBColor.Top -= 46;
            this.cbtnOK.Top -= 46;
            this.cbtnCancel.Top -= 46;
            this.Height -= 46;
        }
        #endregion
        #endregion

        #region [参照、更新情報表示有無]
        /// <summary>
        /// 参照、更新情報表示有無を設定する
        /// </summary>
        public bool SetOtherButton
        {
            get
            {
                return this.setotherbutton; 
            }
            set
            {
                this.setotherbutton = value;
                // Setting false later does not restore the hidden controls. Setting true twice
                // shrinks the form twice.
                if (this.setotherbutton) this.SetOtherButtonSize();
            }
        }
        /// <summary>
        /// 参照、更新の情報をフォームから削除する
        /// </summary>
        private void SetOtherButtonSize()
        {
            // The read/update combos sit below the designed client height of 267. Even so, OK,
            // Cancel and the form still move up by 70.
            this.lblread.Visible = false;
            this.lblupdate.Visible = false;
            this.lblTabIndex.Visible = false;
            this.cbxreadfile.Visible = false;
            this.cbxupdatefile.Visible = false;
            this.cnumTabIndex.Visible = false;
            this.cbtnOK.Top -= 70;
            this.cbtnCancel.Top -= 70;
            this.Height -= 70;
        }
        #endregion

		// ボタンのタブコードを取得/セットする
		public int MTabIndex
		{
			get
			{
				// The getter also refreshes the field, so MTabIndex and mtabindex agree after any
				// read.
				return this.mtabindex = (int)this.cnumTabIndex.Value;
			}
			set
			{
				this.mtabindex = value ;
				this.cnumTabIndex.Value = value;
			}
		}

        //ボタン削除時のオブジェクト表示有無
        #region [ボタン削除時のオブジェクト表示有無]
        /// <summary>
        /// ボタン削除時のオブジェクト表示有無
        /// </summary>
        /// <param name="flag"></param>
        public void SetDelDataBackColorVisible(bool flag)
        {
            // Only changes visibility. No control moves, unlike the result-group methods.
            this.lblDelDataBackColor.Visible = flag;
            this.pnlDelDataBackColor.Visible = flag;
            this.btnDelDataBackColor.Visible = flag;
        }
        #endregion

        // ボタンの読み取りフィールドを取得/セットする
		public string ReadFieldName
		{
			get
			{
				return readfieldname;
			}
			set
			{
				readfieldname = value;
				// The name is stored even when it is not in the list. A missing name gives IndexOf
				// -1, which clears the selection. PropertyButton_Load applies the name again in
				// case items were added after this set.
				if( readfieldname != "" && readfieldname != null )
					this.cbxreadfile.SelectedIndex = this.cbxreadfile.Items.IndexOf ( value);
			}
		}

        // ボタンの更新情報フィールドを取得/セットする
		public string UpdateFieldName
		{
			get
			{
				return updatefieldname;
			}
			set
			{
				updatefieldname = value;
				if( updatefieldname != "" && updatefieldname != null )
					this.cbxupdatefile.SelectedIndex = this.cbxupdatefile.Items.IndexOf ( value);
			}
		}

        // ボタンの書込情報フィールドを取得/セットする
		public string WriteFieldName
		{
			get
			{
				return writefieldname;
			}
			set
			{
				// The getter returns the field, not the text box. The user's edits reach the field
				// only through cbtnOK_Click.
				this.txtbWriteField.Text = value ;
				writefieldname = value;
			}
		}
		
        #region [カウンターIDオブジェクトの表示を行うかどうか]
        /// <summary>
        /// カウンターIDオブジェクトの表示を行うかどうか
        /// </summary>
        /// <param name="_flag"></param>
        public void SetTimerExIDVisible(bool _flag)
        {
            // PropertyButton_Load forces these visible when the event type is 0 or 40, overriding
            // a false set before the form is shown.
            lblTimerExID.Visible = _flag;
            numTimerExID.Visible = _flag;
        }
        #endregion

        #region [レイアウト ボタン編集]
        /// <summary>
        /// レイアウトボタンのタブインデックスの表示有無
        /// </summary>
        /// <param name="_flag">True:表示する False:表示しない</param>
        public void SetTabIndexVisible(bool _flag)
        {
            this.lblTabIndex.Visible = _flag;
            this.cnumTabIndex.Visible = _flag;
        }
        #endregion

        // 外部よりIDを設定する
		public int ID
		{
			set
			{
				// Write-only, and shown in lblID, which the designer hides.
				this.lblID.Text = value.ToString();
			}
		}
		
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only disposes the designer container. Child controls are released by base.Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.cbtnCancel = new System.Windows.Forms.Button();
            this.clblFont = new System.Windows.Forms.Label();
            this.cbtnSetFont = new System.Windows.Forms.Button();
            this.cbtnOK = new System.Windows.Forms.Button();
            this.ctxtbText = new System.Windows.Forms.TextBox();
            this.cnudheight = new System.Windows.Forms.NumericUpDown();
            this.cnudWidth = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbtnBackColor = new System.Windows.Forms.Button();
            this.cbtnForeColor = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTabIndex = new System.Windows.Forms.Label();
            this.cnumTabIndex = new System.Windows.Forms.NumericUpDown();
            this.cbxquickkey = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxreadfile = new System.Windows.Forms.ComboBox();
            this.lblupdate = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtbWriteField = new System.Windows.Forms.TextBox();
            this.cbBeforePost = new System.Windows.Forms.CheckBox();
            this.cbAfterPost = new System.Windows.Forms.CheckBox();
            this.lblTimerExID = new System.Windows.Forms.Label();
            this.numTimerExID = new System.Windows.Forms.NumericUpDown();
            this.lblID = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlDelDataBackColor = new System.Windows.Forms.Panel();
            this.lblDelDataBackColor = new System.Windows.Forms.Label();
            this.btnDelDataBackColor = new System.Windows.Forms.Button();
            this.cbxupdatefile = new System.Windows.Forms.ComboBox();
            this.lblread = new System.Windows.Forms.Label();
            this.cbAppend = new System.Windows.Forms.CheckBox();
            this.txtbCallResult = new System.Windows.Forms.TextBox();
            this.lblCallResult = new System.Windows.Forms.Label();
            this.pnlCallResultBColor = new System.Windows.Forms.Panel();
            this.btnCallResultBColor = new System.Windows.Forms.Button();
            this.CBCallResultBColor = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cnudheight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cnudWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimerExID)).BeginInit();
            this.SuspendLayout();
            // 
            // cbtnCancel
            // 
            this.cbtnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.cbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbtnCancel.Location = new System.Drawing.Point(245, 236);
            this.cbtnCancel.Name = "cbtnCancel";
            this.cbtnCancel.Size = new System.Drawing.Size(74, 23);
            this.cbtnCancel.TabIndex = 33;
            this.cbtnCancel.Text = "キャンセル";
            this.cbtnCancel.UseVisualStyleBackColor = false;
            // 
            // clblFont
            // 
            this.clblFont.AutoSize = true;
            this.clblFont.BackColor = System.Drawing.Color.Bisque;
            this.clblFont.Location = new System.Drawing.Point(17, 40);
            this.clblFont.Name = "clblFont";
            this.clblFont.Size = new System.Drawing.Size(38, 12);
            this.clblFont.TabIndex = 23;
            this.clblFont.Text = "フォント";
            // 
            // cbtnSetFont
            // 
            this.cbtnSetFont.BackColor = System.Drawing.SystemColors.Control;
            this.cbtnSetFont.Location = new System.Drawing.Point(255, 34);
            this.cbtnSetFont.Name = "cbtnSetFont";
            this.cbtnSetFont.Size = new System.Drawing.Size(64, 24);
            this.cbtnSetFont.TabIndex = 29;
            this.cbtnSetFont.Text = "フォント";
            this.cbtnSetFont.UseVisualStyleBackColor = false;
            this.cbtnSetFont.Click += new System.EventHandler(this.cbtnSetFont_Click);
            // 
            // cbtnOK
            // 
            this.cbtnOK.BackColor = System.Drawing.SystemColors.Control;
            this.cbtnOK.Location = new System.Drawing.Point(167, 236);
            this.cbtnOK.Name = "cbtnOK";
            this.cbtnOK.Size = new System.Drawing.Size(75, 23);
            this.cbtnOK.TabIndex = 32;
            this.cbtnOK.Text = "設定";
            this.cbtnOK.UseVisualStyleBackColor = false;
            this.cbtnOK.Click += new System.EventHandler(this.cbtnOK_Click);
            // 
            // ctxtbText
            // 
            this.ctxtbText.Location = new System.Drawing.Point(77, 8);
            this.ctxtbText.Name = "ctxtbText";
            this.ctxtbText.Size = new System.Drawing.Size(241, 19);
            this.ctxtbText.TabIndex = 28;
            // 
            // cnudheight
            // 
            this.cnudheight.Location = new System.Drawing.Point(271, 69);
            this.cnudheight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.cnudheight.Name = "cnudheight";
            this.cnudheight.Size = new System.Drawing.Size(48, 19);
            this.cnudheight.TabIndex = 27;
            // 
            // cnudWidth
            // 
            this.cnudWidth.Location = new System.Drawing.Point(184, 69);
            this.cnudWidth.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.cnudWidth.Name = "cnudWidth";
            this.cnudWidth.Size = new System.Drawing.Size(52, 19);
            this.cnudWidth.TabIndex = 26;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(242, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 12);
            this.label2.TabIndex = 35;
            this.label2.Text = "高さ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(165, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 36;
            this.label3.Tag = "";
            this.label3.Text = "幅";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Bisque;
            this.label1.Location = new System.Drawing.Point(17, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 37;
            this.label1.Text = "文字表示";
            // 
            // cbtnBackColor
            // 
            this.cbtnBackColor.BackColor = System.Drawing.SystemColors.Control;
            this.cbtnBackColor.Location = new System.Drawing.Point(189, 34);
            this.cbtnBackColor.Name = "cbtnBackColor";
            this.cbtnBackColor.Size = new System.Drawing.Size(64, 24);
            this.cbtnBackColor.TabIndex = 39;
            this.cbtnBackColor.Text = "背景色";
            this.cbtnBackColor.UseVisualStyleBackColor = false;
            this.cbtnBackColor.Click += new System.EventHandler(this.cbtnBackColor_Click);
            // 
            // cbtnForeColor
            // 
            this.cbtnForeColor.BackColor = System.Drawing.SystemColors.Control;
            this.cbtnForeColor.Location = new System.Drawing.Point(123, 34);
            this.cbtnForeColor.Name = "cbtnForeColor";
            this.cbtnForeColor.Size = new System.Drawing.Size(64, 23);
            this.cbtnForeColor.TabIndex = 38;
            this.cbtnForeColor.Text = "文字色";
            this.cbtnForeColor.UseVisualStyleBackColor = false;
            this.cbtnForeColor.Click += new System.EventHandler(this.cbtnForeColor_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Bisque;
            this.label4.Location = new System.Drawing.Point(17, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 12);
            this.label4.TabIndex = 40;
            this.label4.Text = "ボタンのサイズを定義";
            // 
            // lblTabIndex
            // 
            this.lblTabIndex.AutoSize = true;
            this.lblTabIndex.BackColor = System.Drawing.Color.Bisque;
            this.lblTabIndex.Location = new System.Drawing.Point(217, 97);
            this.lblTabIndex.Name = "lblTabIndex";
            this.lblTabIndex.Size = new System.Drawing.Size(51, 12);
            this.lblTabIndex.TabIndex = 63;
            this.lblTabIndex.Text = "TabIndex";
            // 
            // cnumTabIndex
            // 
            this.cnumTabIndex.Location = new System.Drawing.Point(272, 94);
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
            this.cnumTabIndex.TabIndex = 31;
            // 
            // cbxquickkey
            // 
            this.cbxquickkey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxquickkey.FormattingEnabled = true;
            this.cbxquickkey.Items.AddRange(new object[] {
            "F1",
            "F2",
            "F3",
            "F4",
            "F5",
            "F6",
            "F7",
            "F8",
            "F9"});
            this.cbxquickkey.Location = new System.Drawing.Point(8, 369);
            this.cbxquickkey.Name = "cbxquickkey";
            this.cbxquickkey.Size = new System.Drawing.Size(26, 20);
            this.cbxquickkey.TabIndex = 61;
            this.cbxquickkey.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(40, 372);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 12);
            this.label6.TabIndex = 60;
            this.label6.Text = "ショートカットキー";
            this.label6.Visible = false;
            // 
            // cbxreadfile
            // 
            this.cbxreadfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxreadfile.FormattingEnabled = true;
            this.cbxreadfile.Location = new System.Drawing.Point(150, 426);
            this.cbxreadfile.Name = "cbxreadfile";
            this.cbxreadfile.Size = new System.Drawing.Size(105, 20);
            this.cbxreadfile.TabIndex = 30;
            // 
            // lblupdate
            // 
            this.lblupdate.AutoSize = true;
            this.lblupdate.Location = new System.Drawing.Point(146, 411);
            this.lblupdate.Name = "lblupdate";
            this.lblupdate.Size = new System.Drawing.Size(53, 12);
            this.lblupdate.TabIndex = 65;
            this.lblupdate.Text = "参照情報";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(41, 387);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 68;
            this.label9.Text = "書込情報";
            // 
            // txtbWriteField
            // 
            this.txtbWriteField.Location = new System.Drawing.Point(98, 384);
            this.txtbWriteField.Name = "txtbWriteField";
            this.txtbWriteField.Size = new System.Drawing.Size(156, 19);
            this.txtbWriteField.TabIndex = 28;
            // 
            // cbBeforePost
            // 
            this.cbBeforePost.AutoSize = true;
            this.cbBeforePost.Location = new System.Drawing.Point(17, 95);
            this.cbBeforePost.Name = "cbBeforePost";
            this.cbBeforePost.Size = new System.Drawing.Size(121, 16);
            this.cbBeforePost.TabIndex = 69;
            this.cbBeforePost.Text = "登録前に確認をする";
            this.cbBeforePost.UseVisualStyleBackColor = true;
            this.cbBeforePost.Visible = false;
            // 
            // cbAfterPost
            // 
            this.cbAfterPost.AutoSize = true;
            this.cbAfterPost.Location = new System.Drawing.Point(17, 119);
            this.cbAfterPost.Name = "cbAfterPost";
            this.cbAfterPost.Size = new System.Drawing.Size(172, 16);
            this.cbAfterPost.TabIndex = 70;
            this.cbAfterPost.Text = "登録後次のレコードを読み込む";
            this.cbAfterPost.UseVisualStyleBackColor = true;
            this.cbAfterPost.Visible = false;
            // 
            // lblTimerExID
            // 
            this.lblTimerExID.AutoSize = true;
            this.lblTimerExID.BackColor = System.Drawing.Color.Bisque;
            this.lblTimerExID.Location = new System.Drawing.Point(206, 121);
            this.lblTimerExID.Name = "lblTimerExID";
            this.lblTimerExID.Size = new System.Drawing.Size(61, 12);
            this.lblTimerExID.TabIndex = 72;
            this.lblTimerExID.Text = "カウンターID";
            this.lblTimerExID.Visible = false;
            // 
            // numTimerExID
            // 
            this.numTimerExID.Location = new System.Drawing.Point(272, 118);
            this.numTimerExID.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numTimerExID.Name = "numTimerExID";
            this.numTimerExID.Size = new System.Drawing.Size(47, 19);
            this.numTimerExID.TabIndex = 71;
            this.numTimerExID.Visible = false;
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.BackColor = System.Drawing.Color.Bisque;
            this.lblID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblID.Location = new System.Drawing.Point(41, 248);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(11, 12);
            this.lblID.TabIndex = 161;
            this.lblID.Text = "1";
            this.lblID.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Bisque;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(17, 247);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(18, 12);
            this.label11.TabIndex = 160;
            this.label11.Text = "ID:";
            this.label11.Visible = false;
            // 
            // pnlDelDataBackColor
            // 
            this.pnlDelDataBackColor.BackColor = System.Drawing.Color.Red;
            this.pnlDelDataBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDelDataBackColor.Location = new System.Drawing.Point(197, 341);
            this.pnlDelDataBackColor.Name = "pnlDelDataBackColor";
            this.pnlDelDataBackColor.Size = new System.Drawing.Size(52, 21);
            this.pnlDelDataBackColor.TabIndex = 201;
            this.pnlDelDataBackColor.Visible = false;
            // 
            // lblDelDataBackColor
            // 
            this.lblDelDataBackColor.AutoSize = true;
            this.lblDelDataBackColor.BackColor = System.Drawing.Color.Bisque;
            this.lblDelDataBackColor.Location = new System.Drawing.Point(17, 346);
            this.lblDelDataBackColor.Name = "lblDelDataBackColor";
            this.lblDelDataBackColor.Size = new System.Drawing.Size(99, 12);
            this.lblDelDataBackColor.TabIndex = 200;
            this.lblDelDataBackColor.Text = "削除の記録背景色";
            this.lblDelDataBackColor.Visible = false;
            // 
            // btnDelDataBackColor
            // 
            this.btnDelDataBackColor.BackColor = System.Drawing.SystemColors.Control;
            this.btnDelDataBackColor.Location = new System.Drawing.Point(266, 339);
            this.btnDelDataBackColor.Name = "btnDelDataBackColor";
            this.btnDelDataBackColor.Size = new System.Drawing.Size(53, 24);
            this.btnDelDataBackColor.TabIndex = 199;
            this.btnDelDataBackColor.Text = "背景色";
            this.btnDelDataBackColor.UseVisualStyleBackColor = false;
            this.btnDelDataBackColor.Visible = false;
            this.btnDelDataBackColor.Click += new System.EventHandler(this.btnDelDataBackColor_Click);
            // 
            // cbxupdatefile
            // 
            this.cbxupdatefile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxupdatefile.FormattingEnabled = true;
            this.cbxupdatefile.Location = new System.Drawing.Point(19, 426);
            this.cbxupdatefile.Name = "cbxupdatefile";
            this.cbxupdatefile.Size = new System.Drawing.Size(105, 20);
            this.cbxupdatefile.TabIndex = 202;
            // 
            // lblread
            // 
            this.lblread.AutoSize = true;
            this.lblread.Location = new System.Drawing.Point(17, 411);
            this.lblread.Name = "lblread";
            this.lblread.Size = new System.Drawing.Size(53, 12);
            this.lblread.TabIndex = 203;
            this.lblread.Text = "参照情報";
            // 
            // cbAppend
            // 
            this.cbAppend.AutoSize = true;
            this.cbAppend.Location = new System.Drawing.Point(17, 143);
            this.cbAppend.Name = "cbAppend";
            this.cbAppend.Size = new System.Drawing.Size(76, 16);
            this.cbAppend.TabIndex = 204;
            this.cbAppend.Text = "新規データ";
            this.cbAppend.UseVisualStyleBackColor = true;
            // 
            // txtbCallResult
            // 
            this.txtbCallResult.Location = new System.Drawing.Point(74, 168);
            this.txtbCallResult.Name = "txtbCallResult";
            this.txtbCallResult.Size = new System.Drawing.Size(243, 19);
            this.txtbCallResult.TabIndex = 206;
            // 
            // lblCallResult
            // 
            this.lblCallResult.AutoSize = true;
            this.lblCallResult.Location = new System.Drawing.Point(17, 171);
            this.lblCallResult.Name = "lblCallResult";
            this.lblCallResult.Size = new System.Drawing.Size(53, 12);
            this.lblCallResult.TabIndex = 205;
            this.lblCallResult.Text = "登録情報";
            // 
            // pnlCallResultBColor
            // 
            this.pnlCallResultBColor.BackColor = System.Drawing.Color.LightBlue;
            this.pnlCallResultBColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCallResultBColor.Location = new System.Drawing.Point(185, 200);
            this.pnlCallResultBColor.Name = "pnlCallResultBColor";
            this.pnlCallResultBColor.Size = new System.Drawing.Size(58, 21);
            this.pnlCallResultBColor.TabIndex = 209;
            // 
            // btnCallResultBColor
            // 
            this.btnCallResultBColor.BackColor = System.Drawing.SystemColors.Control;
            this.btnCallResultBColor.Location = new System.Drawing.Point(265, 198);
            this.btnCallResultBColor.Name = "btnCallResultBColor";
            this.btnCallResultBColor.Size = new System.Drawing.Size(53, 24);
            this.btnCallResultBColor.TabIndex = 207;
            this.btnCallResultBColor.Text = "背景色";
            this.btnCallResultBColor.UseVisualStyleBackColor = false;
            this.btnCallResultBColor.Click += new System.EventHandler(this.btnCallResultBColor_Click);
            // 
            // CBCallResultBColor
            // 
            this.CBCallResultBColor.AutoSize = true;
            this.CBCallResultBColor.Location = new System.Drawing.Point(17, 203);
            this.CBCallResultBColor.Name = "CBCallResultBColor";
            this.CBCallResultBColor.Size = new System.Drawing.Size(128, 16);
            this.CBCallResultBColor.TabIndex = 210;
            this.CBCallResultBColor.Text = "一覧表示での背景色";
            this.CBCallResultBColor.UseVisualStyleBackColor = true;
            this.CBCallResultBColor.CheckedChanged += new System.EventHandler(this.CBCallResultBColor_CheckedChanged);
            // 
            // PropertyButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Bisque;
            this.ClientSize = new System.Drawing.Size(335, 267);
            this.Controls.Add(this.CBCallResultBColor);
            this.Controls.Add(this.pnlCallResultBColor);
            this.Controls.Add(this.btnCallResultBColor);
            this.Controls.Add(this.txtbCallResult);
            this.Controls.Add(this.lblCallResult);
            this.Controls.Add(this.cbAppend);
            this.Controls.Add(this.lblread);
            this.Controls.Add(this.cbxupdatefile);
            this.Controls.Add(this.pnlDelDataBackColor);
            this.Controls.Add(this.lblDelDataBackColor);
            this.Controls.Add(this.btnDelDataBackColor);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.lblTimerExID);
            this.Controls.Add(this.numTimerExID);
            this.Controls.Add(this.cbAfterPost);
            this.Controls.Add(this.cbBeforePost);
            this.Controls.Add(this.txtbWriteField);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cbxreadfile);
            this.Controls.Add(this.lblupdate);
            this.Controls.Add(this.lblTabIndex);
            this.Controls.Add(this.cnumTabIndex);
            this.Controls.Add(this.cbxquickkey);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbtnBackColor);
            this.Controls.Add(this.cbtnForeColor);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cnudheight);
            this.Controls.Add(this.cnudWidth);
            this.Controls.Add(this.cbtnCancel);
            this.Controls.Add(this.clblFont);
            this.Controls.Add(this.cbtnSetFont);
            this.Controls.Add(this.cbtnOK);
            this.Controls.Add(this.ctxtbText);
            this.Name = "PropertyButton";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ボタンの設定";
            this.Load += new System.EventHandler(this.PropertyButton_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cnudheight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cnudWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cnumTabIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimerExID)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

        /// <summary>
        /// OKボタンをクリックしたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void cbtnOK_Click(object sender, System.EventArgs e)
		{
			// For a DropDownList with no selection, Text is "". So an unselected combo stores an
			// empty name, and the getters then return "".
			this.readfieldname = this.cbxreadfile.Text.Trim();
			this.updatefieldname = this.cbxupdatefile.Text.Trim();
			// Index 0 (F1) and no selection both leave the previous key in place.
			if( this.cbxquickkey.SelectedIndex > 0)
				this.mbutton_quickkey = this.cbxquickkey.Text.Trim();
			this.mtabindex = (int)this.cnumTabIndex.Value;
			this.writefieldname = this.txtbWriteField.Text ;

			// Values come from the live controls, not the properties. Width and height are taken
			// from the spin boxes, and font and colors from the preview label.
			if ( ba != null ) ba( ctxtbText.Text, clblFont.ForeColor, clblFont.BackColor, clblFont.Font, Convert.ToInt32( cnudWidth.Value ), Convert.ToInt32( cnudheight.Value ), mbutton_eventtype, mbutton_quickkey, mtabindex );	

			// Sent before DialogResult is set, so the main window is notified while this dialog is
			// still open.
			PublicDef.SendMessage( PublicDef.Context.MainFormHandle , 0x0600+7 ,(IntPtr)0, (IntPtr)0 );

			// Setting DialogResult closes a modal dialog. Cancel closes through its own
			// DialogResult.Cancel and skips this handler, so no event fires and the fields are not
			// updated.
			this.DialogResult = DialogResult.OK;
		}

        /// <summary>
        /// フォント設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void cbtnSetFont_Click(object sender, System.EventArgs e)
		{
			// The current preview font is passed as the starting choice, and the return value
			// replaces it on the label.
			clblFont.Font = PublicDef.Context.GetFont( this.Button_Font  );
		}

        /// <summary>
        /// 前景色設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void cbtnForeColor_Click(object sender, System.EventArgs e)
		{
			this.clblFont.ForeColor = PublicDef.Context.GetColor( this.clblFont.ForeColor );
		}

        /// <summary>
        /// 後景色設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void cbtnBackColor_Click(object sender, System.EventArgs e)
		{
			this.clblFont.BackColor = PublicDef.Context.GetColor( this.clblFont.BackColor );
		}

        /// <summary>
        /// 初期表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PropertyButton_Load(object sender, System.EventArgs e)
        {
                // The update combo first defaults to item 0. The stored name below overrides it
                // when present. The read combo gets no default.
                if (this.cbxupdatefile.Items.Count > 0)
                    this.cbxupdatefile.SelectedIndex = 0;

                if (this.readfieldname != "" && this.readfieldname != null)
                    this.cbxreadfile.SelectedIndex = this.cbxreadfile.Items.IndexOf(this.readfieldname);
                if (this.updatefieldname != "" && this.updatefieldname != null)
                    this.cbxupdatefile.SelectedIndex = this.cbxupdatefile.Items.IndexOf(this.updatefieldname);

                // For event type 0 or 40, the counter ID controls are made visible and relabeled,
                // regardless of earlier visibility calls.
                if (this.mbutton_eventtype == 0 || this.mbutton_eventtype == 40)
                {
                    this.lblTimerExID.Visible = true;
                    this.lblTimerExID.Text = "電話番号ID";
                    this.numTimerExID.Visible = true;
                }

                // Syncs the button once at load. CheckedChanged fires only on a change, and the
                // designer leaves the button enabled while the box starts unchecked.
                CBCallResultBColor_CheckedChanged(null, null);
        }

        /// <summary>
        /// ボタン削除時の色設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelDataBackColor_Click(object sender, EventArgs e)
        {
            // The panel's BackColor is the store read by DelDataBackColor. The current color is
            // passed as the starting value.
            this.pnlDelDataBackColor.BackColor = PublicDef.Context.GetColor(this.pnlDelDataBackColor.BackColor);
        }

        /// <summary>
        /// 結果表示の背景色をセットする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCallResultBColor_Click(object sender, EventArgs e)
        {
            // The panel's BackColor is the store read by Button_CallResultBColor.
            this.pnlCallResultBColor.BackColor = PublicDef.Context.GetColor(this.pnlCallResultBColor.BackColor);
        }

        /// <summary>
        /// 結果表示の背景色を決定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CBCallResultBColor_CheckedChanged(object sender, EventArgs e)
        {
            // The color button is usable only while the checkbox is checked. The chosen panel
            // color is kept either way.
            if (CBCallResultBColor.Checked)
                this.btnCallResultBColor.Enabled = true;
            else
                this.btnCallResultBColor.Enabled = false;
        }
    }
}
