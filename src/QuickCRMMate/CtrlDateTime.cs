/*
 * Wraps a WinForms DateTimePicker as a form-designer control with a companion label, a context
 * menu and, in design mode, a move handler. Settings come either from the PropertyDateTime dialog
 * (ProcSetting) or from a "DateTime" XML node (SetXML), and GetXML writes them back. The mIsTime
 * and mIsHourMin flags choose one of three modes, tested in that order everywhere: HH:mm:ss,
 * HH:mm, or a custom date shown with mTimeFormat and stored with mPostTimeFormat. At run time
 * DisplayData fills the picker from a CSV row through mUpdateField, and GetUpdateDataItems and
 * GetObjectDataItems turn the picker back into text, which is empty when its checkbox is
 * unchecked. IDs come from the shared PublicDef.Context.MaxID counter, which the constructor,
 * RemakeID and SetXML all advance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Collections.Generic;
using System.Collections;

using DALVITIX;

using System.Globalization;


namespace QuickCRMMate
{
	//DateTimePickerコントロール
	public class CtrlDateTime : CtrlBase , ICtrlSelect , IDBOperater , ISelectObj
	{
		/// <summary>
		/// Tag passed to CLog with every exception this class catches and logs.
		/// </summary>
		private const string ModuleName = "CtrlDateTime";
		#region イベント
		/// <summary>
		/// Raised from Dispose before the picker and label are disposed, so handlers can still
		/// reach both controls.
		/// </summary>
		public event EventHandler OnDeleteing;
		#endregion
		#region フィールド

		private DateTimePicker mDateTime;//DateTimePickerコントロール

		private ContextMenuStrip mcm;      //コントロールメニュー

		private bool mEditMode;     //編集モード

		private MoveOpe mmoveope;         //コントロール移動操作管理

		/// <summary>
		/// Display format taken from the dialog or the XML. "HH:mm:ss" and "HH:mm" switch the
		/// display mode in ProcSetting, and two Japanese-era values are rewritten in
		/// mDateTime_TextChanged.
		/// </summary>
		private string mTimeFormat = "";
		/// <summary>
		/// Format used to turn the value into stored text and to parse stored text back in
		/// DisplayData. It can differ from the display format.
		/// </summary>
		private string mPostTimeFormat = "";

		// ISHopeTimeが「時間帯希望欄に置いているか」
		private bool mIsTime = false;
		/// <summary>
		/// ProcSetting leaves at most one of mIsTime and mIsHourMin true. Values loaded from XML
		/// can set both; mIsTime is tested first everywhere, so it then wins.
		/// </summary>
		private bool mIsHourMin = false;
		/// <summary>
		/// Only stored here and round-tripped through the ISHAVEID element.
		/// </summary>
		private bool mIsHaveRbtnId = false;

		// DateTime読込データ・更新先
		private string mDateTime_ReadField = "";
		/// <summary>
		/// In week mode this holds the dialog's Week_UpdateField1; otherwise it holds
		/// DateTime_UpdateField.
		/// </summary>
		private string mDateTime_UpDateField = "";

		// 曜日読込データ・更新先
		private string mWeek_ReadField = "";
		/// <summary>
		/// Filled only when week mode is on; it is written to XML either way.
		/// </summary>
		private string mWeek_UpDateField = "";

		// 日時コントロールに曜日選択が発生しているか?
		private bool mHaveWeek = false;

		// 読込データを読出したテーブル
		private System.Collections.ArrayList mlstreadtable = null;

		// 読込データを更新したテーブル
		private System.Collections.ArrayList mlstupdatetable = null;

		// 各コントロール読込テーブル
		private System.Collections.ArrayList mlstlisttable = null;

		// リコールか?
		private bool mIsrecall = false;

		// 初期データ
		private DateTime mInitDateTime = DateTime.Now;

		// 初期値が本日か?
		private bool mInitIsNow = false;

		//初期値に空白を使用するか。
		private bool mInitIsEmpty = true;
		
		// 初期値に年齢・経過日数かを使用するか
		private bool mIsAge = false;

		// ラジオボタンを使用するか?
		private bool mShowRadioButton = false;

		// 照会検索条件
		private string mSeekOperator = "=";
        
        // ラベル位置
        private int mlblAlign = (int)LabelAlignment.RightCenter;

        //タブキー移動時表示設定
        private bool mInputHint = false;

        //必須入力チェック
        private bool mcbMustInput = false;

        //非表示設定
        private bool mIsHide = false;
		//グループ対象テーブル
		private string mGrp_ReadTableName = "";

		/// <summary>
		/// When false, SetXML resets mSeekID to 0 after loading, so a seek ID survives only for OR
		/// searches.
		/// </summary>
		private bool mIsOr = false;
        
        //任意条件設定
		private bool mIsHasPubReadField = false;
		/// <summary>
		/// These optional-condition settings are only carried through GetXML and SetXML here;
		/// nothing else in this class reads them.
		/// </summary>
		private string mPubReadField = "";
		private bool mCanEditPubReadField = false;
		private bool mCanEditReadField = false;
		private string mPubWeekReadField1 = "";
		private string mPubWeekReadField2 = "";
		private bool mCanEditPubWeekReadField =false;
		private bool mCanEditWeekReadField =false;
		private bool mCbReadFieldNotGet = false;
		private bool mCbWeekReadFieldNotGet = false;
        //標準メニューの定義
        struct MenuContext
        {
            public string name;
            public string text;
            public MenuContext(string _name, string _text)
            {
                name = _name; text = _text;
            }
        }
        /// <summary>
        /// Menu items are built in this order. The name "Spliter" becomes a separator, and the
        /// other names are matched in aitem_Click, so renaming one breaks its menu action.
        /// </summary>
        private MenuContext[] MenuContent = { new MenuContext("Delete", "削除"), 
         new MenuContext("Change", "形式変更"), 
         new MenuContext("Spliter", "-"), 
         new MenuContext("Setting", "設定") };

        /// <summary>
        /// Only exposed through ShowCbIsOr; this class never reads it.
        /// </summary>
        private bool mShowCbIsOr = false;
		
		#endregion

		//検索時使用する、メニューに出てるor検索文字列
		private int mSeekID = 0;

		//ラジオボタン検索時使用する、ラジオボタンID
		private int mRadioButtonID = 0;

		//ラベル
		private CtrlLabelUsua mLabel;

		//コントロールイベント
		private CtrlEvent mCtrlEvent;
		
		#region 処理
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="_parent">親コントロール</param>
		/// <param name="_ClickPoint">左上座標</param>
		/// <param name="_isshowset">設定を表示するか</param>
		public CtrlDateTime(Control _parent, Point _ClickPoint
            , bool _isshowset
            , bool _ishaveid
			, bool _isrecall
            , bool _isage
            , bool _showradiobutton)
		{
			// Any exception during setup is logged and not rethrown, so the caller still receives
			// the object even if setup stopped partway.
			try 
			{
				mShowRadioButton = _showradiobutton;
				mIsAge = _isage;
				mIsrecall = _isrecall;
				mIsHaveRbtnId = _ishaveid;

				// モードを確認する.（編集か）
				mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;

				// DateTimePickerコントロールを生成する
				mDateTime = new DateTimePicker();
				// The parent is assigned first because the picker's background colour is copied
				// from it a few steps later.
				mDateTime.Parent = _parent;
				mDateTime.Location = _ClickPoint;
				mDateTime.Format = DateTimePickerFormat.Custom;
				// Default display used until ProcSetting or SetXML replaces the format.
				mDateTime.CustomFormat = "yyyy-MM-dd";
				mDateTime.Size = new Size(100, 30);
				mDateTime.BackColor = _parent.BackColor;
				mDateTime.Font = PublicDef.Context.DefaFont;
				mDateTime.ForeColor = PublicDef.Context.DefaForeColor;

				// The checkbox starts unchecked, which this class treats as "no value": the update
				// and object-data methods emit empty text while it is unchecked.
				mDateTime.ShowCheckBox = true;
				mDateTime.Checked = false;

				// コントロールにメニューを追加する
				CreateMenu();
				// The menu is built once. In ViewMode, CreateMenu returns an empty strip.
				mDateTime.ContextMenuStrip = mcm;

				// イベントを登録する
				mDateTime.MouseDown += new MouseEventHandler(mDateTime_MouseDown);
				// Moving the picker and moving the mouse over it both re-place the label, so the
				// label follows the picker during design drags.
				mDateTime.LocationChanged += new EventHandler(mDateTime_LocationChanged);
				mDateTime.TextChanged += new EventHandler(mDateTime_TextChanged);
				mDateTime.MouseMove += new MouseEventHandler(mDateTime_MouseMove);
				// Keeps the label on the same parent whenever the picker is re-parented.
				mDateTime.ParentChanged += new EventHandler(mDateTime_ParentChanged);

				// ラベルを生成する
				mLabel = new CtrlLabelUsua(_parent, _ClickPoint, false, false , false);

				//タグindex
				PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
				// The label takes the next ID from the shared counter. The picker's own mID stays
				// 0 until SetXML or RemakeID sets it.
				mLabel.ID = PublicDef.Context.MaxID;
				mLabel.LabelText = "";
				mLabel.GetControl().Font = PublicDef.Context.DefaFont;
				// Any alignment other than UpCenter puts the label to the left of the picker.
				ReSetLabelAlign(mlblAlign);
				// 移動制御を生成する
				CreateMoveOpe();

				// 設定画面を表示
				if (mEditMode && _isshowset)
					ProcSetting();
			}
			catch(Exception ex)
			{
				CLog.Context.WriteLine(ModuleName, 
					String.Format("Error at CtrlShowTime, Message:{0}, Source:{1}, TargetSite:{2}"
					, ex.Message, ex.Source, ex.TargetSite));
			}
		}

		#region コントロールイベント
		/// <summary>
		/// コントロールの位置変化イベント
		/// <para>コントロールの位置変化イベント</para>
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベントパラメーター</param>
		void mDateTime_LocationChanged(object sender, EventArgs e)
		{
			//ラベルを再配置する
			ReSetLabelAlign(mlblAlign);
		}

		/// <summary>
		/// Moves the label to the picker's new parent so the two stay together.
		/// </summary>
		void mDateTime_ParentChanged(object sender, EventArgs e)
		{
			mLabel.GetControl().Parent = mDateTime.Parent;
		}

		void mDateTime_MouseMove(object sender, MouseEventArgs e)
		{
			//ラベルを再配置する
			ReSetLabelAlign(mlblAlign);
		}

		/// <summary>
		/// DateTimePickerコントロールテキスト変更
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベントパラメーター</param>
		void mDateTime_TextChanged(object sender, EventArgs e)
		{
			// For the two Japanese-era formats, the current value is formatted with the Japanese
			// calendar, where "gg" gives the era name and "yy" the year within the era. The
			// resulting text becomes the CustomFormat. The comparison is exact and untrimmed, and
			// ProcSetting and SetXML call this method with null arguments to apply a format at
			// once.
			if (mTimeFormat.Equals("平成yy年MM月dd日"))
			{
				CultureInfo ci = new CultureInfo("ja-JP", true);
				// A ja-JP culture uses the Gregorian calendar by default. Swapping in
				// JapaneseCalendar is what makes "gg" and "yy" produce era values.
				ci.DateTimeFormat.Calendar = new System.Globalization.JapaneseCalendar();

				string clstr = mDateTime.Value.ToString("ggyy年MM月dd日", ci);
				mDateTime.CustomFormat = clstr;
			}
			if (mTimeFormat.Equals("平成yy年MM月dd日 dddd"))
			{
				CultureInfo ci = new CultureInfo("ja-JP", true);
				ci.DateTimeFormat.Calendar = new System.Globalization.JapaneseCalendar();

				string clstr = mDateTime.Value.ToString("ggyy年MM月dd日 dddd", ci);
				mDateTime.CustomFormat = clstr;
			}
		}

		/// <summary>
		/// DateTimePickerコントロールマウスダウン
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベントパラメーター</param>
		void mDateTime_MouseDown(object sender, MouseEventArgs e)
		{
			// In edit mode, the click makes this control the current selection and sends
			// WM_SENDPROPERTY to the main form window. At run time the click only focuses the
			// picker.
			mDateTime.Focus();
			if (mEditMode)
			{
				PublicDef.Context.CurCtrlSelect = this;
				PublicDef.SendMessage(PublicDef.Context.MainFormHandle, PublicDef.WndMsg.WM_SENDPROPERTY, IntPtr.Zero, IntPtr.Zero);
			}
		}
		#endregion

		#region 移動管理イベント
		/// <summary>
		/// 移動管理選択イベント
		/// </summary>
		/// <param name="_sender">送信元</param>
		/// <param name="_selected">選択済</param>
		private void mmoveope_Onselect(MoveOpe _sender, bool _selected)
		{
			//選択した
			if (_selected)
				PublicDef.SendMessage(PublicDef.Context.MainFormHandle, PublicDef.WndMsg.WM_CUSTOMCTLSELECTED, IntPtr.Zero, IntPtr.Zero);
			else    //選択をキャンセルした
				PublicDef.SendMessage(PublicDef.Context.MainFormHandle, PublicDef.WndMsg.WM_CUSTOMCTLCANCELSELECTED, IntPtr.Zero, IntPtr.Zero);
		}
		#endregion

		#region ラベル関係
		/// <summary>
		/// ラベルの位置変更
		/// </summary>
		/// <param name="_Align">ラベル位置</param>
		public void ReSetLabelAlign(int _Align)
		{
			//ラベル位置変更
			if (_Align == (int)LabelAlignment.UpCenter)
			{
				// Worked example with the picker at (200,50) and the label 80 wide and 20 high.
				// UpCenter puts the label at (200,28), left-aligned and 2 px above the picker.
				mLabel.LabelLeft = GetControl().Left;
				mLabel.LabelTop = GetControl().Top - mLabel.GetControl().Height - 2;
			}
			else
			{
				// With the same numbers, this branch puts the label at (118,54): its right edge
				// sits 2 px left of the picker and it is lowered 4 px.
				mLabel.LabelLeft = GetControl().Left - mLabel.GetControl().Width - 2 ;
				mLabel.LabelTop = GetControl().Top + 4;

			}
		}
		#endregion

		#region コントロール移動操作メソッド
		/// <summary>
		/// 移動操作を生成する
		/// </summary>
		private void CreateMoveOpe()
		{
			// The move handler is created only in design mode and only once. SelectCtrl and
			// IsSelected treat a null handler as "not selectable".
			if (mEditMode && mmoveope == null)
			{
				mmoveope = new MoveOpe(mDateTime, true, true);
				mmoveope.Onselect += new MoveOpe.OnSelectHandle(mmoveope_Onselect);
			}
		}

		/// <summary>
		/// 移動操作を削除する
		/// </summary>
		private void DeleteMoveOpe()
		{
			if (mmoveope != null)
			{
				mmoveope.Dispose();
				// Clearing the reference lets CreateMoveOpe build a fresh handler when
				// CE_CHANGE_MODE switches back to a design panel.
				mmoveope = null;
				GC.Collect();
			}
		}
		#endregion

		#region 標準メニューに処理
		/// <summary>
		/// メニューを生成する
		/// </summary>
		private void CreateMenu()
		{
			try
			{
				// Repeated calls keep the first strip.
				if (mcm != null) return;

				mcm = new ContextMenuStrip();
				if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode)
					return;
				for (int i = 0; i < MenuContent.Length; i++)
				{
					// Every real item shares aitem_Click, which dispatches on the item's Name.
					if (MenuContent[i].name != "Spliter")
					{
						ToolStripItem item = new ToolStripMenuItem(MenuContent[i].text);
						item.Name = MenuContent[i].name;
						mcm.Items.Add(item);
						item.Click += new EventHandler(aitem_Click);
					}
					else
					{
						mcm.Items.Add(new ToolStripSeparator());
					}
				}
			}
			catch (Exception ex)
			{
				CLog.Context.WriteLine(ModuleName,
					String.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}"
					, ex.Message, ex.Source, ex.TargetSite));
			}
		}

		/// <summary>
		/// メニューが押された時のイベント
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベントパラメーター</param>
		private void aitem_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem mi = sender as ToolStripMenuItem;
				if (mi == null)
					return;

				switch (mi.Name)
				{
					case "Delete":  //削除
						ProcDelete();
						break;
					case "Change":  //形式変更
						// Raises event 10040 to subscribers with an empty memo, sender type 4 and
						// this control. Nothing happens when nobody subscribed through
						// OnCtrlEvent.
						if (mCtrlEvent != null)
							mCtrlEvent(10040, null, new PublicDef.clsTblEventMeno(), 4, this);
						break;
					case "Setting":  //設定
						// Tab indexes above 9999 are clamped before the dialog opens. SetXML turns
						// TabStop off for values of 9999 and above.
						if (mDateTime.TabIndex > 9999)
							mDateTime.TabIndex = 9999;

						ProcSetting();
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				CLog.Context.WriteLine(ModuleName,
					String.Format("Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}"
					, ex.Message, ex.Source, ex.TargetSite));
			}
		}

		/// <summary>
		/// 削除
		/// </summary>
		public void ProcDelete()
		{
			// Deleting the control means disposing it: Dispose raises OnDeleteing and removes both
			// the picker and the label.
			this.Dispose();
		}

		//設定
		private void ProcSetting()
		{
			try
			{

				// Current state is copied into the dialog. Only when it returns OK is the state
				// copied back and the display reapplied; the dialog is disposed on both paths
				// unless an exception is logged first.
				PropertyDateTime dt = new PropertyDateTime();
				dt.LstUpdateTable = mlstupdatetable;
				dt.TimeFormat = mTimeFormat;
				dt.PostTimeFormat = mPostTimeFormat;
				dt.ID = mID;
				
				dt.IsHaveWeek = mHaveWeek;
				dt.InitIsNow = mInitIsNow;
				dt.InitDate = mInitDateTime;
                dt.MTabIndex = mDateTime.TabIndex ;
				dt.InitIsEmpty = mInitIsEmpty;
				dt.TextFont = mDateTime.Font;

				// In week mode, the date column is edited as the dialog's first week field and the
				// weekday column as the second.
				if (mHaveWeek)
				{
					dt.Week_UpdateField1 = mDateTime_UpDateField;
					dt.Week_UpdateField2 = mWeek_UpDateField;
				}
				else
				{
					dt.DateTime_UpdateField = mDateTime_UpDateField;
				}
				dt.lblAlign = mlblAlign;
				dt.TitileCapture = mLabel.GetText(mLabel.LabelText );
				dt.LabelBackColor = mLabel.GetControl().BackColor;
				dt.LabelFont = mLabel.GetControl().Font;
				dt.LabelForeColor = mLabel.GetControl().ForeColor;
				dt.InputHint = mInputHint;
				dt.CBMustInput = mcbMustInput;
				dt.IsHide = mIsHide;
                dt.NumLblLen = mNumLblLen;
				if (dt.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{

					// 背景色を
					mDateTime.BackColor = mDateTime.Parent.BackColor;
					mTimeFormat = dt.TimeFormat;
					mPostTimeFormat = dt.PostTimeFormat;
					mInitIsNow = dt.InitIsNow;
					mInitDateTime = dt.InitDate;
                    mDateTime.Font = dt.TextFont;

                    // The trimmed format picks the mode. "HH:mm:ss" uses the built-in Time format
                    // with a spinner, "HH:mm" uses a custom format with a spinner, and anything
                    // else uses a custom date with the calendar drop-down plus the era rewrite.
                    if (mTimeFormat.Trim().Equals("HH:mm:ss"))
					{
                        mDateTime.Format = DateTimePickerFormat.Time;
                        mDateTime.CustomFormat = mTimeFormat;
						mDateTime.ShowUpDown = true;
						mIsTime = true;
						mIsHourMin = false;
					}
					else     // yyyy年MM月dd日 
                    {
                        if (mTimeFormat.Trim().Equals("HH:mm"))
                        {
                            mDateTime.Format = DateTimePickerFormat.Custom;
                            mDateTime.CustomFormat = mTimeFormat;
                            mDateTime.ShowUpDown = true;
                            mIsHourMin = true;
                            mIsTime = false;
                        }
                        else
                        {
                            mDateTime.CustomFormat = mTimeFormat;
                            mDateTime.Format = DateTimePickerFormat.Custom;
                            mDateTime.ShowUpDown = false;
                            mIsTime = false;
                            mIsHourMin = false;

                            this.mDateTime_TextChanged(null, null);
                        }
					}

					mHaveWeek = dt.IsHaveWeek;
					if (mHaveWeek)
					{
						mDateTime_UpDateField = dt.Week_UpdateField1;
						mWeek_UpDateField = dt.Week_UpdateField2;
					}
					else
					{
						mDateTime_UpDateField = dt.DateTime_UpdateField;
					}

					// The picker shows the fixed initial date; InitIsNow is stored but not applied
					// here. Checked is set true and then cleared again when the initial value is
					// meant to be blank.
					mDateTime.Value = mInitDateTime;
					mDateTime.TabIndex = dt.MTabIndex;
					mInitIsEmpty = dt.InitIsEmpty;
					mDateTime.Checked = true;
					if (mInitIsEmpty)
						mDateTime.Checked = false;

					mlblAlign = dt.lblAlign;
					mLabel.LabelText = dt.TitileCapture;
					mLabel.GetControl().BackColor = dt.LabelBackColor;
					mLabel.GetControl().Font = dt.LabelFont;
					mLabel.GetControl().ForeColor = dt.LabelForeColor;
                    mNumLblLen = dt.NumLblLen;

                    // Left-pads the label to NumLblLen characters when the trimmed text is not
                    // longer than that. Example: NumLblLen 6 with a two-character caption gives
                    // four spaces followed by the caption. A longer caption is left as it is.
                    if (!(NumLblLen < mLabel.GetControl().Text.Trim().Length))
                        mLabel.GetControl().Text = new string(' ', NumLblLen - mLabel.GetControl().Text.Trim().Length) + mLabel.GetControl().Text.Trim();

                    ReSetLabelAlign(mlblAlign);
					
					mLabel.ProcISHORIZONTAL(mLabel.LabelText);
					mInputHint = dt.InputHint;
					mcbMustInput = dt.CBMustInput;
					mIsHide = dt.IsHide;
					// Mandatory input hides the checkbox, so the user cannot blank the value.
					// Otherwise the checkbox is shown.
					if (mcbMustInput)
                        mDateTime.ShowCheckBox = false; 
					else
                        mDateTime.ShowCheckBox = true;
				}
				dt.Dispose();
			}
			catch (Exception ex)
			{
				CLog.Context.WriteLine(ModuleName,
					String.Format("Error at ProcSetting, Message:{0}, Source:{1}, TargetSite:{2}"
					, ex.Message, ex.Source, ex.TargetSite));
			}
		}

		#endregion

		#region XML
		/// <summary>
		/// XMLを生成する
		/// </summary>
		/// <returns>XML</returns>
		public System.Xml.XmlNode GetXML()
		{
			// Writes one child per setting under a "DateTime" node, and SetXML must read the same
			// names. ISTIME, ISHAVEID, ISHAVEWEEK, ISRECALL and INITISNOW are written with
			// bool.ToString(); the other flags are written as "1" or "0", and each is read back
			// with the matching reader.
			XMLNodeOpe no = new XMLNodeOpe("DateTime");
			XmlNode n = no.RootNode;

			// 左位置
			no.AddChildNode(n, "LEFT", mDateTime.Left.ToString());
			// 上位置
			no.AddChildNode(n, "TOP", mDateTime.Top.ToString());

			// 幅
			no.AddChildNode(n, "WIDTH", mDateTime.Width.ToString());
			// 高さ
			no.AddChildNode(n, "HEIGHT", mDateTime.Height.ToString());
			// 前景色
			no.AddChildNode(n, "FORECOLOR", mDateTime.ForeColor);
			// 背景色
			no.AddChildNode(n, "BACKCOLOR", mDateTime.BackColor);
			// フォント
			no.AddChildNode(n, "FONT", mDateTime.Font);

			// 表示方法
			no.AddChildNode(n, "TIMEFORMAT", mTimeFormat);
			// The storage format is saved beside the display format, so DisplayData can parse
			// stored text after reloading.
			no.AddChildNode(n, "POSTTIMEFORMAT", mPostTimeFormat);
			// 時間かのフラグ
			no.AddChildNode(n, "ISTIME", mIsTime.ToString());
			// ラジオボタンのID情報を持つか
			no.AddChildNode(n, "ISHAVEID", mIsHaveRbtnId.ToString());
			// ラジオボタンのIDを保有する
			no.AddChildNode(n, "RADIOBUTTONID", mRadioButtonID.ToString());
			// 部品ID
			no.AddChildNode(n, "ID", mID.ToString());

			// DateTime項

			no.AddChildNode(n, "DATETIME_READFIELD", mDateTime_ReadField);

			no.AddChildNode(n, "DATETIME_UPDATEFIELD", mDateTime_UpDateField);

			// 曜日項

			no.AddChildNode(n, "WEEK_READFIELD", mWeek_ReadField);

			no.AddChildNode(n, "WEEK_UPDATEFIELD", mWeek_UpDateField);

			// mUpdateField is the column the data methods actually use. The two fields above are
			// the dialog's choices.
			no.AddChildNode(n, "UPDATEFIELD", mUpdateField);
			// 曜日表示を使用したかのフラグ
			no.AddChildNode(n, "ISHAVEWEEK", mHaveWeek.ToString());

			no.AddChildNode(n, "ISRECALL", mIsrecall.ToString());

			// 初期値
			no.AddChildNode(n, "INITDATA", String.Format("{0:yyyy-MM-dd}", mInitDateTime));
			// 初期値に当日を使用するかのフラグ
			no.AddChildNode(n, "INITISNOW", mInitIsNow.ToString());
			no.AddChildNode(n, "TABINDEX", mDateTime.TabIndex.ToString());
			// 生年月日・年令か？
			no.AddChildNode(n, "ISAGE", mIsAge ? "1" : "0");
			// ラジオボタンの表示
			no.AddChildNode(n, "SHOWRADIOBUTTON", mShowRadioButton ? "1" : "0");
			// 照会時使用する、検索条件
			no.AddChildNode(n, "SEEKOPERATOR", mSeekOperator);
			//初期値を空白を使用するか
			no.AddChildNode(n, "INITISEMPTY", mInitIsEmpty ? "1" : "0");
			// HOPETIMEテーブル用フィールドか＆時間の表示形式はHH:MM形式
			no.AddChildNode(n, "ISHOURMIN", mIsHourMin ? "1" : "0");

			no.AddChildNode(n, "LBLALIGN", mlblAlign.ToString());
			// The label's orientation, caption, font and colours are saved with the picker, so
			// SetXML can rebuild both together.
			no.AddChildNode(n, "ISHORIZONTAL", mLabel.ISHorizontal ? "1" : "0");
			no.AddChildNode(n, "LBLCAPTION", mLabel.GetText(mLabel.LabelText));
			no.AddChildNode(n, "LBLFONT", mLabel.GetControl().Font);
			no.AddChildNode(n, "LBLFORECOLOR", mLabel.GetControl().ForeColor);
			no.AddChildNode(n, "LBLBACKCOLOR", mLabel.GetControl().BackColor);
			//タブキー移動時表示設定
			no.AddChildNode(n, "INPUTHINT", mInputHint ? "1" : "0");
			//必須入力チェック
			no.AddChildNode(n, "CBMUSTINPUT", mcbMustInput ? "1" : "0");
			//非表示設定
			no.AddChildNode(n, "ISHIDE", mIsHide ? "1" : "0");


			//or情報
			no.AddChildNode(n, "ISOR", mIsOr ? "1" : "0");
			no.AddChildNode(n, "SEEKID", mSeekID.ToString());
            //任意条件
			no.AddChildNode(n, "ISHASPUBREADFIELD", mIsHasPubReadField ? "1":"0");
			no.AddChildNode(n, "PUBREADFIELD", mPubReadField);
			no.AddChildNode(n, "CANEDITPUBREADFIELD", mCanEditPubReadField  ? "1":"0");
			no.AddChildNode(n, "CANEDITREADFIELD", mCanEditReadField   ? "1":"0");
			no.AddChildNode(n, "PUBWEEKREADFIELD1", mPubWeekReadField1);
			no.AddChildNode(n, "PUBWEEKREADFIELD2", mPubWeekReadField2);
			no.AddChildNode(n, "CANEDITPUBWEEKREADFIELD", mCanEditPubWeekReadField  ? "1":"0");
			no.AddChildNode(n, "CANEDITWEEKREADFIELD", mCanEditWeekReadField   ? "1":"0");
			no.AddChildNode(n, "CBREADFIELDNOTGET", mCbReadFieldNotGet  ? "1":"0");
			no.AddChildNode(n, "CBWEEKREADFIELDNOTGET", mCbWeekReadFieldNotGet   ? "1":"0");
            // Saving the label width lets SetXML restore it; note that SetXML only stores the
            // value and does not apply the padding.
            no.AddChildNode(n, "NUMLBLLEN", mNumLblLen.ToString());
			return n;
		}

		/// <summary>
		/// XMLをAXする
		/// </summary>
		/// <param name="_root">XMLデータ項</param>
		/// <param name="_parent">親コントロール</param>
		public void SetXML(XmlNode _root, Control _parent)
		{
			try
			{
				// Nodes with any other name are ignored without logging.
				if (_root.Name != "DateTime") return;

				#region basic class メンバー
				// 左位置
				mDateTime.Left = XMLOperate.Context.ReadValue(_root["LEFT"]);
				// 上位置
				mDateTime.Top = XMLOperate.Context.ReadValue(_root["TOP"]);
				// 幅
				// コントロールの大きさ
				mDateTime.Size = new Size(XMLOperate.Context.ReadValue(_root["WIDTH"]),
										XMLOperate.Context.ReadValue(_root["HEIGHT"]));
				// 前景色
				mDateTime.ForeColor = XMLOperate.Context.ReadColor(_root["FORECOLOR"]);
				// 背景色
				mDateTime.BackColor = XMLOperate.Context.ReadColor(_root["BACKCOLOR"]);
				// フォント
				mDateTime.Font = XMLOperate.Context.ReadFont(_root["FONT"]);


				// The display mode is restored from the ISTIME and ISHOURMIN flags further down,
				// not by re-testing this string as ProcSetting does.
				mTimeFormat = XMLOperate.Context.ReadText(_root["TIMEFORMAT"]);
				mPostTimeFormat = XMLOperate.Context.ReadText(_root["POSTTIMEFORMAT"]);
				// 時間かどうか
				mIsTime = XMLOperate.Context.ReadBoolean(_root["ISTIME"]);
				// ラジオボタンのID
				mIsHaveRbtnId = XMLOperate.Context.ReadBoolean(_root["ISHAVEID"]);
				// ラジオボタンのID
				mRadioButtonID = XMLOperate.Context.ReadValue(_root["RADIOBUTTONID"]);
				// 部品ID
				mID = XMLOperate.Context.ReadValue(_root["ID"]);

				// DateTime項
				// データ取得項
				mDateTime_ReadField = XMLOperate.Context.ReadText(_root["DATETIME_READFIELD"]);

				// データ更新項
				mDateTime_UpDateField = XMLOperate.Context.ReadText(_root["DATETIME_UPDATEFIELD"]);

				// 曜日項
				// データ取得項
				mWeek_ReadField = XMLOperate.Context.ReadText(_root["WEEK_READFIELD"]);

				// データ更新項
				mWeek_UpDateField = XMLOperate.Context.ReadText(_root["WEEK_UPDATEFIELD"]);

				// Supplies the column used by DisplayData and GetUpdateDataItems. ProcSetting
				// never sets it; only this loader and the UpdateField property do.
				mUpdateField = XMLOperate.Context.ReadText(_root["UPDATEFIELD"]);
				// 曜日選択があるか
				mHaveWeek = XMLOperate.Context.ReadBoolean(_root["ISHAVEWEEK"]);

				mDateTime.TabIndex = XMLOperate.Context.ReadValue(_root["TABINDEX"]);

				// 生年月日・年令か
				mIsAge = XMLOperate.Context.ReadText(_root["ISAGE"]) == "1";

				// ラジオボタンの表示
				mShowRadioButton = XMLOperate.Context.ReadText(_root["SHOWRADIOBUTTON"]) == "1";
				#endregion basic class メンバー
				#region DateTime メンバー
				// 初期値
				// 固定日付のときは、読込んだ年月日で現在の年月日データを上書きする
				String tTemp = XMLOperate.Context.ReadText(_root["INITDATA"]);
				// An empty INITDATA keeps the existing value, which is the construction time.
				// Convert.ToDateTime parses with the current culture; if it throws, the catch
				// below skips every later setting.
				if (!String.IsNullOrEmpty(tTemp))
					mInitDateTime = Convert.ToDateTime(tTemp);

				// 生年月日のフラグ
				mIsrecall = XMLOperate.Context.ReadBoolean(_root["ISRECALL"]);

				// 当日使用するか？
				mInitIsNow = XMLOperate.Context.ReadBoolean(_root["INITISNOW"]);
				// 照会時使用する、検索条件
				mSeekOperator = XMLOperate.Context.ReadText(_root["SEEKOPERATOR"]);
				//初期値を空白を使用するか
				mInitIsEmpty = XMLOperate.Context.ReadValue(_root["INITISEMPTY"]) == 1;

				// HOPETIMEテーブル用フィールドか＆時間の表示形式はHH:MM形式
				mIsHourMin = XMLOperate.Context.ReadValue(_root["ISHOURMIN"]) == 1;

				mlblAlign = XMLOperate.Context.ReadValue(_root["LBLALIGN"]);

				//タブキー移動時表示設定
				mInputHint = XMLOperate.Context.ReadValue(_root["INPUTHINT"]) == 1;
				//必須入力チェック
				mcbMustInput = XMLOperate.Context.ReadValue(_root["CBMUSTINPUT"]) == 1;
				//非表示設定
				mIsHide = XMLOperate.Context.ReadValue(_root["ISHIDE"]) == 1;

				mIsOr = XMLOperate.Context.ReadValue(_root["ISOR"]) == 1;
				mSeekID = XMLOperate.Context.ReadValue(_root["SEEKID"]);
				//任意条件
				mIsHasPubReadField  = XMLOperate.Context.ReadValue(_root["ISHASPUBREADFIELD"])  == 1;
				mPubReadField = XMLOperate.Context.ReadText(_root["PUBREADFIELD"]);
				mCanEditPubReadField  = XMLOperate.Context.ReadValue(_root["CANEDITPUBREADFIELD"]) == 1;
				mCanEditReadField  = XMLOperate.Context.ReadValue(_root["CANEDITREADFIELD"])  == 1;
				mPubWeekReadField1 = XMLOperate.Context.ReadText(_root["PUBWEEKREADFIELD1"]);
				mPubWeekReadField2 = XMLOperate.Context.ReadText(_root["PUBWEEKREADFIELD2"]);
				mCanEditPubWeekReadField = XMLOperate.Context.ReadValue(_root["CANEDITPUBWEEKREADFIELD"]) == 1;
				mCanEditWeekReadField = XMLOperate.Context.ReadValue(_root["CANEDITWEEKREADFIELD"]) == 1;
				mCbReadFieldNotGet = XMLOperate.Context.ReadValue(_root["CBREADFIELDNOTGET"]) == 1;
				mCbWeekReadFieldNotGet = XMLOperate.Context.ReadValue(_root["CBWEEKREADFIELDNOTGET"]) == 1;
                mNumLblLen = XMLOperate.Context.ReadValue(_root["NUMLBLLEN"]);

				// Drops a stale seek ID when OR search is off.
				if (!mIsOr)
					mSeekID = 0;

				// A missing or empty ISHORIZONTAL defaults to horizontal, so older XML without
				// this element still loads.
				if (String.IsNullOrEmpty(XMLOperate.Context.ReadText(_root["ISHORIZONTAL"])))
					mLabel.ISHorizontal = true;
				else
				{
					string tstr = XMLOperate.Context.ReadText(_root["ISHORIZONTAL"]);
					if (tstr.Equals("1"))
						mLabel.ISHorizontal = true;
					else
						mLabel.ISHorizontal = false;

				}
				mLabel.LabelText = XMLOperate.Context.ReadSpaceText(_root["LBLCAPTION"]);
				mLabel.ProcISHORIZONTAL(mLabel.LabelText);
				mLabel.GetControl().ForeColor = XMLOperate.Context.ReadColor(_root["LBLFORECOLOR"]);
				mLabel.GetControl().BackColor = XMLOperate.Context.ReadColor(_root["LBLBACKCOLOR"]);
				mLabel.GetControl().Font = XMLOperate.Context.ReadFont(_root["LBLFONT"]);


				// Raises the shared counter to at least the loaded ID, so RemakeID and new
				// controls pick higher numbers.
				if (mID > PublicDef.Context.MaxID)
					PublicDef.Context.MaxID = mID;
				#endregion DateTime メンバー
				#region 表示変更処理
				// mIsTime is tested first, so it takes priority when both flags are set.
				if (mIsTime)
				{
                    mDateTime.Format = DateTimePickerFormat.Time;

                    mDateTime.ShowUpDown = true;
				}
				else
				{
					if (mIsHourMin)
					{
                        mDateTime.Format = DateTimePickerFormat.Custom;

						mDateTime.ShowUpDown = true;
					}
					else     // 年月日
					{
						mDateTime.Format = DateTimePickerFormat.Custom;

						mDateTime.ShowUpDown = false;
					}
				}

				// Tab indexes of 9999 and above drop the control from tab order; TabStop is not
				// switched back on here.
				if (mDateTime.TabIndex >= 9999)
					mDateTime.TabStop = false;

                // The format is assigned after the mode is chosen and then passed through the era
                // rewrite, in the same order ProcSetting uses.
                mDateTime.CustomFormat = mTimeFormat;
                this.mDateTime_TextChanged(null, null);

				// The initial value is applied in steps. The fixed date comes first, "today"
				// overrides it, and a blank initial value unchecks the box after Checked was
				// forced true.
				mDateTime.Value = mInitDateTime;
				mDateTime.Checked = true;
				if (mInitIsNow)
					mDateTime.Value = DateTime.Now;
				if (mInitIsEmpty)
					mDateTime.Checked = false;
				#endregion 表示変更処理
				#region 曜日表示処理
				if (mcbMustInput)
					mDateTime.ShowCheckBox = false;
				else
					mDateTime.ShowCheckBox = true;

				#endregion 曜日表示処理
				//ラベル位置
				ReSetLabelAlign(mlblAlign);

				//非表示設定
				if (!mEditMode && mIsHide)
				{
					mDateTime.Visible = false;
					mLabel.GetControl().Visible = false;
				}
				else
				{
					mDateTime.Visible = true;
					mLabel.GetControl().Visible = true;
				}
			}
			catch (Exception ex)
			{
				CLog.Context.WriteLine(ModuleName,
					String.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}"
					, ex.Message, ex.Source, ex.TargetSite));
			}
		}
		#endregion

		#region Basic Class Method
		/// <summary>
		/// 破棄
		/// </summary>
		public void Dispose()
		{
			// 移動制御を削除する
			DeleteMoveOpe();

			// Listeners are notified before the controls are disposed.
			if (OnDeleteing != null)
				OnDeleteing(this, null);


			// データ入力前コントロール表示
			mDateTime.Dispose();
			this.mLabel.Dispose();
			// Nothing in this class defines a finalizer, so this call has no effect here.
			GC.SuppressFinalize(this);
		}

		//コントロールの取得
		public Control GetControl()
		{
			return this.mDateTime;
		}
		public string GetLabelTextStr()
		{
			return mLabel.LabelText.Trim();
		}
		//コントロールに読み込んだデータを表示する
		public void DisplayData(DisplayDataItem updateitem)
		{
			// Reset to the initial value first, so an out-of-range or unparsable row still shows
			// the default state.
			this.mDateTime.Value = mInitDateTime;
			if (mInitIsNow)
				this.mDateTime.Value = DateTime.Now;
			if (mInitIsEmpty)
				this.mDateTime.Checked = false;

			// A negative row means no data, and the reset state is kept. A row past the end is
			// clamped to the last CSV row, which also changes the caller's item.
			if (updateitem.RowIndex < 0)
				return;
			if (updateitem.RowIndex >= PublicDef.Context.LstCSVData.Count)
				updateitem.RowIndex = PublicDef.Context.LstCSVData.Count - 1;
			

			if (!String.IsNullOrEmpty(this.mUpdateField))
			{
				try
				{
					DateTime dt = new DateTime();
					// The stored text is parsed with the post format under the current culture. On
					// failure dt is DateTime.MinValue, which DateTimePicker rejects with an
					// exception. The empty catch below then keeps the reset value and leaves
					// Checked as it was.
					DateTime.TryParseExact(PubFunction.Context.GetOneFieldData(updateitem.RowIndex, this.mUpdateField), mPostTimeFormat, null, DateTimeStyles.None, out dt);
					this.mDateTime.Value = dt;
					this.mDateTime.Checked = true;
				}
				catch { }
			}
			
		}
		//コントロールのデータをデータベースの更新・登録モードに合わせて、データ作成して、返す
		public DALVITIX.UpdateDataItem[] GetUpdateDataItems()
		{
			List<UpdateDataItem> ltem = new List<UpdateDataItem>();
			// Returns an empty array when no column is bound or the picker is disabled; otherwise
			// it returns exactly one item. Each branch also caches the produced text in TextStr.
			if (!String.IsNullOrEmpty(this.mUpdateField) && this.mDateTime.Enabled)
			{

				UpdateDataItem ud;
				if (mIsTime)
				{
					if (mDateTime.Checked)
					{
                        // Example: a value of 9:05:07 gives "09:05:07". An unchecked picker gives
                        // "".
                        ud = new UpdateDataItem(this.mUpdateField, String.Format("{0:HH:mm:ss}", mDateTime.Value), UpdateDataItem.ItemType.String, -1);
						ud.TextStr = string.Format("{0:HH:mm:ss}", mDateTime.Value);
						mTextStr = ud.TextStr;
					}
					else
					{
						ud = new UpdateDataItem(this.mUpdateField, "", UpdateDataItem.ItemType.String, -1);
						ud.TextStr = "";
						mTextStr = ud.TextStr;
					}
					ud.ID = this.mID;
					ud.DtpDateInputHint = mInputHint;
					ltem.Add(ud);
				}
				else
				{
                    if (mIsHourMin)
                    {
                        if (mDateTime.Checked)
                        {
                            // Same as the time branch but without seconds. Example: 9:05 gives
                            // "09:05".
                            ud = new UpdateDataItem(this.mUpdateField, String.Format("{0:HH:mm}", mDateTime.Value), UpdateDataItem.ItemType.String, -1);
                            ud.TextStr = string.Format("{0:HH:mm}", mDateTime.Value);
                            mTextStr = ud.TextStr;
                        }
                        else
                        {
                            ud = new UpdateDataItem(this.mUpdateField, "", UpdateDataItem.ItemType.String, -1);
                            ud.TextStr = "";
                            mTextStr = ud.TextStr;
                        }
                        ud.ID = this.mID;
                        ud.DtpDateInputHint = mInputHint;
                        ltem.Add(ud);
                    }
                    else
                    {
						if (mDateTime.Checked)
						{
							// The post format is spliced into a composite format. For example
							// "yyyyMMdd" yields eight digits. Only this date branch fills
							// DtpIsDate, DtpValue and CheckSender.
							ud = new UpdateDataItem(this.mUpdateField, 
                            string.Format("{0:" + mPostTimeFormat + "}", mDateTime.Value)
                            
                            ,DALVITIX.UpdateDataItem.ItemType.String,-1);
							ud.TextStr = string.Format("{0:" + mPostTimeFormat + "}", mDateTime.Value);
							ud.DtpDateInputHint = mInputHint;
							ud.DtpIsDate = true;
							ud.DtpValue = mDateTime.Value;
							ud.CheckSender = this;
							mTextStr = ud.TextStr;
						}
						else
						{
							ud = new UpdateDataItem(this.mUpdateField, "", UpdateDataItem.ItemType.String, -1);
							ud.TextStr = "";
							ud.DtpDateInputHint = mInputHint;
							mTextStr = ud.TextStr;
						}
						ud.ID = this.mID;
						ud.DtpDateInputHint = mInputHint;
						ltem.Add(ud);
                    }
				}
			}

			return ltem.ToArray();
		}
		//データベースの呼出対象テーブル・更新対象テーブルをセットする
		public void GetTableList(GetTableList lsttable)
		{
			// The lists are shared by reference; the update list is later handed to the settings
			// dialog.
			mlstreadtable = lsttable.LstReadTable;
			mlstupdatetable = lsttable.LstUpdateTable;
			mlstlisttable = lsttable.LstListTable;
		}
		//照会で使用する検索条件の取得
		public int GetSeekID()
		{
			return mSeekID;
		}
		#endregion

		#region ICtrlSelect メンバ
		/// <summary>
		/// コントロール選択をする
		/// </summary>
		/// <param name="_value">選択設定値</param>
		public void SelectCtrl(bool _value)
		{
			// Outside design mode no move handler exists, so selecting does nothing. Selection is
			// changed only when the state would actually change.
			if (mmoveope == null)
				return;

			if (_value && !mmoveope.IsSelected)
			{
				mmoveope.SetSelect(true);
			}
			else if (!_value && mmoveope.IsSelected)
			{
				mmoveope.SetSelect(false);
			}
		}
		/// <summary>
		/// コントロールが選択済かを取得する
		/// </summary>
		/// <returns>true:選択済, false:未選択</returns>
		public bool IsSelected()
		{
			if (mmoveope != null)
				return mmoveope.IsSelected;
			else
				return false;

		}
		#endregion

		#region IDBOperater メンバ
		/// <summary>
		/// 自動的にIDを振りなおす
		/// </summary>
		public void RemakeID()
		{
			// Takes the next number from the shared counter, the same counter the constructor uses
			// for the label.
			PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
			mID = PublicDef.Context.MaxID;
		}

		#endregion

		#endregion

		#region プロパティ
		public bool ShowCbIsOr
		{
			get { return mShowCbIsOr; }
			set { mShowCbIsOr = value; }
		}

        private int mID = 0;

        /// <summary>
        /// 必要キー項目取得
        /// </summary>
        public int SeekID
        {
            get { return mSeekID; }
            set { mSeekID = value; }
        }

		public int RadioButtonID
		{
			get { return mRadioButtonID; }
			set { mRadioButtonID = value; }
		}

        public int ID { get { return mID; } set { mID = value; } }

		//任意条件
		public bool IsHasPubReadField
		{
			get { return mIsHasPubReadField; }
			set { mIsHasPubReadField = value; }
		}

		/// <summary>
		/// DataTimeのパラメータ
		/// <para>■true:時刻 ■false:年月日</para>
		/// </summary>
		public bool IsTime
		{
			get { return mIsTime; }
			set 
			{ 
				mIsTime = value;
				if (this.mDateTime != null)
				{
					// Setting the flag reapplies the picker mode but neither clears mIsHourMin nor
					// sets CustomFormat. False switches to a custom format without a spinner.
					if (IsTime)
					{
						mDateTime.Format = DateTimePickerFormat.Time;
						mDateTime.ShowUpDown = true;
					}
					else
					{
						mDateTime.Format = DateTimePickerFormat.Custom;
						mDateTime.ShowUpDown = false;
					}
				}
			}
		}

        /// <summary>
        /// 希望時刻か(hh:mm)
        /// </summary>
        public bool IsHourMin
        {
            get { return mIsHourMin; }
            set 
            { 
                mIsHourMin = value;
                if (this.mDateTime != null)
                {
                    // Only true changes the picker; setting false leaves the current display
                    // untouched.
                    if (IsHourMin)
                    {
                        mDateTime.Format = DateTimePickerFormat.Custom;
                        mDateTime.CustomFormat = mTimeFormat;
                        mDateTime.ShowUpDown = true;
                    }
                }
            }
        }
        
		public string mDate
		{
			// These three getters format the current value whether or not the box is checked. The
			// setters parse with Convert.ToDateTime under the current culture and replace the
			// whole value.
			get { return String.Format("{0:yyyy-MM-dd}", mDateTime.Value); }
			set { mDateTime.Value = Convert.ToDateTime(value); }
		}
		public string mTime
		{
			get { return String.Format("{0:HH:mm:ss}", mDateTime.Value); }
			set { mDateTime.Value = Convert.ToDateTime(value); }
		}

        public string mHourMin
        {
            get { return String.Format("{0:HH:mm}", mDateTime.Value); }
            set { mDateTime.Value = Convert.ToDateTime(value); }
        }

		/// <summary>
		/// 要・不要を表示するコントロールか
		/// </summary>
		public bool IsReCall
		{
			get { return mIsrecall; }
			set { mIsrecall = value; }
		}

		private string mTextStr = "";
		public string TextStr
		{
			get { return mTextStr; }
			set { mTextStr = value; }
		}

		private string mUpdateField = "";

		public string UpdateField
		{
			get { return mUpdateField; }
			set { mUpdateField = value; }
		}
		//タイトル文字列
		public string LabelTextStr
		{
			get { return this.mLabel.LabelText.Trim(); }
			set { this.mLabel.LabelText = value; }
		}

		/// <summary>
		/// ラベルコントロール
		/// </summary>
		public CtrlLabelUsua MLabel
		{
			get { return mLabel; }
		}
        int mNumLblLen = 0;
        /// <summary>
        /// ラベルコントロール文字列の長さ
        /// </summary>
        public int NumLblLen
        {
            get { return mNumLblLen; }
            set 
            { 
                mNumLblLen = value;
                // Applies the same left padding as ProcSetting to the label's current text each
                // time the width is set.
                if (!(NumLblLen < mLabel.GetControl().Text.Trim().Length))
                    mLabel.GetControl().Text = new string(' ', NumLblLen - mLabel.GetControl().Text.Trim().Length) + mLabel.GetControl().Text.Trim();
            }
        }

        #endregion プロパティ
        /// <summary>
        /// Custom accessors route subscriptions into mCtrlEvent, the delegate invoked by the menu
        /// and by DownCtrlEvent.
        /// </summary>
        public event CtrlEvent OnCtrlEvent
        {
            add
            {
                mCtrlEvent += value;
            }
            remove
            {
                mCtrlEvent -= value;
            }
        }
        /// <summary>
        /// Handles notifications sent down by the container, dispatched by event number. Unknown
        /// numbers are ignored.
        /// </summary>
        public void DownCtrlEvent(int EventNo, Type type, object memoinfo, int sendobjtype,object sendobj)
        {
            if (EventNo == (int)Def_Event.CE_CHANGE_PANEL_COLOR)
            {
                PublicDef.clsTblEventMeno meno = (PublicDef.clsTblEventMeno)memoinfo;
                if (meno != null)
                {
                    mDateTime.BackColor = meno.ChildBackColor;
                    mLabel.GetControl().BackColor = meno.ChildBackColor;
                }
            }
            else if (EventNo == (int)Def_Event.CE_GROUP)
            {
                PublicDef.clsTblEventMeno meno = (PublicDef.clsTblEventMeno)memoinfo;
                if (meno != null)
                    mGrp_ReadTableName = meno.Grp_ReadTableName;
            }
            else if (EventNo == (int)Def_Event.CE_CHANGE_MODE)
            {
                // After the mode change, the control feeds its own XML back through SetXML to
                // reapply visibility, format and initial value under the new mode. It then drops
                // or restores the menu and the move handler according to the panel type.
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
                this.SetXML(this.GetXML(), this.GetControl().Parent);
                if (sendobjtype == (int)PanelType.ViewPanel)
                {
                    mDateTime.ContextMenuStrip = null;
                    DeleteMoveOpe();
                }
                else
                {
                    mDateTime.ContextMenuStrip = mcm;
                    CreateMoveOpe();
                }
            }
            else if (EventNo == (int)Def_Event.CE_MOUSE_DRAG_RECTANGE)
            {
                PublicDef.clsTblEventMeno meno = (PublicDef.clsTblEventMeno)memoinfo;
                if (meno == null)
                    return;
                // When ProcMouseDragRectange reports true, subscribers are asked to insert a
                // panel, and the drag memo is passed on.
                if (PubFunction.Context.ProcMouseDragRectange(sendobj, this, meno.IsCreatePanel))
                   mCtrlEvent((int)Def_Event.CE_INSERT_PANEL, null, memoinfo, -1, this);
            }
            else if (EventNo == (int)Def_Event.CE_ADD_OBJECT_TO_PANEL)
            {
                CtrlPanel panel = sendobj as CtrlPanel;
                if (panel == null)
                    return;
                // The control joins the panel only when its whole bounds lie inside the dragged
                // rectangle.
                Rectangle rc = (Rectangle)memoinfo;
                if (rc.Contains(new Rectangle(GetControl().Location, GetControl().Size)))
                    PubFunction.Context.AddObjToCreatePanel(panel, panel.GetControl(), this);
            }
            else if (EventNo == (int)Def_Event.CE_UNSELECT_ALL)
                SelectCtrl(false);
        }
        /// <summary>
        /// Always returns one item carrying mID. DataText stays "" while unchecked; otherwise it
        /// uses the same three formats as GetUpdateDataItems, without needing a bound column or an
        /// enabled picker.
        /// </summary>
        public ObjectDataItem[] GetObjectDataItems()
        {
            List<ObjectDataItem> ltem = new List<ObjectDataItem>();
            ObjectDataItem tem = new ObjectDataItem(mID, "");
            if (mIsTime)
            {
                if (mDateTime.Checked)
                    tem.DataText = String.Format("{0:HH:mm:ss}", mDateTime.Value);
            }
            else
            {
                if (mIsHourMin)
                {
                    if (mDateTime.Checked)
                        tem.DataText = String.Format("{0:HH:mm}", mDateTime.Value);
                }
                else
                {
                    if (mDateTime.Checked)
                        tem.DataText = string.Format("{0:" + mPostTimeFormat + "}", mDateTime.Value);
                }
            }
            ltem.Add(tem);
            return ltem.ToArray();
        }

		
		public ObjectInfo[] GetObjectInfo()
		{
			List<ObjectInfo> ltem = new List<ObjectInfo>();
			// Describes the control by its label's displayed text, which may include the NumLblLen
			// padding.
			ObjectInfo tem = new ObjectInfo(mID, this.mLabel.GetControl().Text,12 ,this  ,false,false);
			ltem.Add(tem);
			return ltem.ToArray();
        }

        public GetObjInfo[] GetlstObj()
        {
            List<GetObjInfo> ltem = new List<GetObjInfo>();
            GetObjInfo tem = new GetObjInfo(mID, this);
            ltem.Add(tem);
            return ltem.ToArray();
        }
        public void SetObjFocus(int _id)
        {
            // Only the control whose ID matches takes focus.
            if (mID == _id)
            {
                mDateTime.Focus();
            }
        }
	}
}
