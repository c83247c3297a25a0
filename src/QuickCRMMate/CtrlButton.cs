/*
 * Wraps a WinForms Button as a configurable form control whose click behaviour is picked by an
 * integer event type. A click either builds a clsTblEventMeno payload and raises it through
 * OnCtrlEvent, or sends window messages to the main form for page jumps and grid copy. In design
 * mode (mEditMode) clicks do nothing; instead a MoveOpe lets the button be dragged and selected,
 * and a context menu leads to a PropertyButton dialog whose results are written back into the
 * fields. GetXML writes the layout and settings into a "Button" node and SetXML reads the same
 * element names back, so the two must stay in step; AppModeChanged re-applies state through that
 * round trip. Shared state in PublicDef.Context is touched throughout: MaxID for unique IDs,
 * LstCallResultBColor for call-result colours, and CurCtrlSelect for the design-time selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using DALVITIX;

namespace QuickCRMMate
{
    /// <summary>
    /// ボタンを管理する
    /// Button control
    /// </summary>
    public class CtrlButton : CtrlBase, IDBOperater, ICtrlSelect, IPanelContentCopy, ICopyOperation,ISelectObj
    {
        private const string ModuleName = "CtrlButton";

        /// <summary>
        /// ボタン表示用　
        /// Button
        /// </summary>
        private Button mButton;
        /// <summary>
        /// メニューを定義する
        /// </summary>
        private ContextMenuStrip mcm;

        /// <summary>
        /// True only while the application is in design mode. It is set in the constructor and
        /// refreshed on AppModeChanged, and it gates every click action, the MoveOpe and the
        /// mouse-down selection.
        /// </summary>
        private bool mEditMode;
		/// <summary>
		/// Drag and selection helper. It exists only while in design mode; it is created by
		/// CreateMoveOpe and released by DeleteMoveOpe, and SelectCtrl and IsSelected treat its
		/// absence as "not selected".
		/// </summary>
		MoveOpe mmoveope;

        /// <summary>
        /// 削除イベント
        /// Delete the event
        /// </summary>
        public event EventHandler OnDeleteing;

        /// <summary>
        /// Quick key text. It is passed into the settings dialog, updated by OnProcButtonSetEvevt
        /// and persisted as QUICKKEY.
        /// </summary>
        private string mQuickKey = "";
        private string mReadField = "";
        private string mUpdateField = "";
        private string mWriteField = "";
        private string mDbCaption = "";

        /// <summary>
        /// Child controls. The DB, copy, selection and event members iterate over it, forwarding
        /// GetTableList, DisplayData, GetData, GetComponent, GetlstObj, SetObjFocus and
        /// DownCtrlEvent.
        /// </summary>
        private List<IBaseControl> mChilds = new List<IBaseControl>();
        /// <summary>
        /// xmlの書き込み用
        /// </summary>
        public XmlNode mFormNode = null;

        /// <summary>
        /// Created only for Copy_Clear buttons in the constructor, so for every other event type it
        /// stays null unless set through LstTextBox_IDInfo.
        /// </summary>
        private List<PublicDef.stTextBox_IDInfo> lstTextBox_IDInfo;
        /// <summary>
        /// Source/target ID pairs used by Copy_Clear clicks. SetXML fills it from COPYITEMS and
        /// stamps each entry with this button's mID, and GetXML writes it back along with its
        /// count.
        /// </summary>
        private List<PublicDef.stCopyContent> lstCopyContent = new List<PublicDef.stCopyContent>();
        /// <summary>
        /// 弹出快捷菜单事件
        /// </summary>
        private OnButton_McmOpeningEvent m_OnButton_McmOpeningEvent;
        /// <summary>
        /// Raised from mcm_Opening after the menu items have been adjusted, with this button as the
        /// argument.
        /// </summary>
        public event OnButton_McmOpeningEvent mOnButton_McmOpeningEvent
        {
            add { m_OnButton_McmOpeningEvent += value; }
            remove { m_OnButton_McmOpeningEvent -= value; }
        }
		/// <summary>
		/// Starts as a list built from three empty ArrayLists, so the GetTableList call near the
		/// end of SetXML always has a value to store and pass to children.
		/// </summary>
		private DALVITIX.GetTableList mTableList = new DALVITIX.GetTableList(new ArrayList(), new ArrayList(), new ArrayList());
        private int mSourcePnlID;
        private int mSeekID;
        /// <summary>
        /// コントロールを所属するデータベースを取得する
        /// </summary>
        /// <returns></returns>
        public int SeekID
        {
            get { return mSeekID; }
            set { mSeekID = value; }
        }

        /// <summary>
        /// mSourcePnlID and mAimPnlID are sent as the two parameters of the main-form message
        /// posted by Grid_Copy_To_Grid clicks, and are persisted as SOURCEPNLID and AIMPNLID.
        /// </summary>
        private int mAimPnlID;
        /// <summary>
        /// mBeforePost and mAfterPost hold booleans as 1 or 0. The settings dialogs convert them
        /// with "== 1" on the way in and "? 1 : 0" on the way out, and they are copied as is into
        /// click payloads.
        /// </summary>
        private int mBeforePost = 0;
        private int mAfterPost = 0;
        /// <summary>
        /// TimerEx ID. It is edited in the settings dialogs, persisted as TIMEREXID, and sent in
        /// the payload of PostForm_UpdateCall clicks.
        /// </summary>
        private int mTimerExID = 0;
        /// <summary>
        /// Current page index. Every navigation click sends it as the first parameter, and
        /// Skip_To_Prev and Skip_To_Next compute their target page from it.
        /// </summary>
        private int mpageindex;
        public int PageIndex
        {
            get { return mpageindex; }
            set { mpageindex = value; }
        }
        /// <summary>
        /// Holds PublicDef.stFieldsRepeatInfo entries (field name, isor flag, orid). Before each
        /// posting click it is sorted by orid with myCompare, and it is persisted under
        /// CHECKREPEATITEMS.
        /// </summary>
        private ArrayList mlstCheckRepeat = new ArrayList();
        /// <summary>
        /// Colour options chosen in the settings dialogs and persisted as DELDATABACKCOLOR and
        /// CALLRESULTBACKCOLOR. The call-result colour is also pushed into LstCallResultBColor by
        /// EditLstCallResultBColor.
        /// </summary>
        private Color mDelDataBackColor = Color.Red;
        private Color mCallResultBColor = Color.Beige;

        /// <summary>
        /// Field names as strings, written and read under SORTFIELDITEMS. mIsSortByDesc is stored
        /// next to them as SORTFIELDTYPE 1 or 0.
        /// </summary>
        private ArrayList mlstSortFields = new ArrayList();
        private bool mIsSortByDesc = false;
        /// <summary>
        /// mIsCheckCallCount and mNeetPostResult default to true, and SetXML keeps true when their
        /// XML text is missing or empty, so layouts saved without these elements still behave as if
        /// the options were on.
        /// </summary>
        private bool mIsCheckCallCount = true;
        private int mHotKeyID = 0;
        private bool mIsMustBespeak = true;
        private bool mNeetPostResult = true;
        private bool mIsRepeatNotPost = false;
        private bool mIsAppend = false;
        private bool mCbCallResultBColor = false;

        /// <summary>
        /// ボタンの幅
        /// </summary>
        public int ButtonWidth
        {
            get { return mButton.Width; }
            set { mButton.Width = value; }
        }

        /// <summary>
        /// ボタンの高さ
        /// </summary>
        public int ButtonHeight
        {
            get { return mButton.Height; }
            set { mButton.Height = value; }
        }

        /// <summary>
        /// ボタンのキャプション
        /// </summary>
        public string ButtonText
        {
            get { return mButton.Text; }
            set { mButton.Text = value; }
        }
        /// <summary>
        /// 読み出すフィールド名
        /// Say field
        /// </summary>
        public string ReadField
        {
            get { return mReadField; }
            set { mReadField = value; }
        }
        /// <summary>
        /// 変更するフィールド名
        /// To change the field name
        /// </summary>
        public string UpdateField
        {
            get { return mUpdateField; }
            set { mUpdateField = value; }
        }

        /// <summary>
        /// 書き込むフィールド名
        /// Field name you want to write
        /// </summary>
        public string WriteField
        {
            get { return mWriteField; }
            set { mWriteField = value; }
        }
        private bool ctiiscomplete = false;
        private int prionty = -1;
        /// <summary>
        /// CTI応答済みかどうか
        /// Is CTI of response already?
        /// </summary>
        public bool CtiIsComplete
        {
            get { return ctiiscomplete; }
            set { ctiiscomplete = value; }
        }
        /// <summary>
        /// CTI対応の優先度
        /// く CTI support priority
        /// </summary>
        public int Prionty
        {
            get { return prionty; }
            set { prionty = value; }
        }

        /// <summary>
        /// Unique control ID. SetXML and GetXML raise PublicDef.Context.MaxID to at least this
        /// value, and RemakeID takes the next one. It also keys this button's entry in
        /// LstCallResultBColor.
        /// </summary>
        private int mID = 0;
        /// <summary>
        /// コントロールのIDを表す
        /// Represents the ID of the control
        /// </summary>
        public int ID
        {
            get { return mID; }
            set { mID = value; }
        }

        private int mCurTableIndex = 0;
        /// <summary>
        /// カレントテーブルのインデクス
        /// Index of the current table
        /// </summary>
        public int CurTableIndex
        {
            get { return mCurTableIndex; }
            set { mCurTableIndex = value; }
        }
        /// <summary>
        /// ボタンのイベントタイプ
        /// Button event type Description
        /// </summary>
        private int mButton_eventtype = 0;
        public int Button_eventtype
        {
            get { return mButton_eventtype; }
            set { mButton_eventtype = value; }
        }

        /// <summary>
        /// ページID
        /// Page ID
        /// </summary>
        private int pageid = 0;
        public int PageID
        {
            get { return pageid; }
            set { pageid = value; }
        }
        /// <summary>
        /// ページ名
        /// Page name
        /// </summary>
        private string pagename = "";
        public string PageName
        {
            get { return pagename; }
            set { pagename = value; }
        }
        /// <summary>
        /// パネルID
        /// Panel ID
        /// </summary>
        private int panelid = 0;
        public int PanelID
        {
            get { return panelid; }
            set { panelid = value; }
        }
        /// <summary>
        /// パネル名
        /// Panel Name
        /// </summary>
        private string panelname = "";
        public string PanelName
        {
            get { return panelname; }
            set { panelname = value; }
        }
        /// <summary>
        /// lstTextBox_IDInfoの操作
        /// </summary>
        public List<PublicDef.stTextBox_IDInfo> LstTextBox_IDInfo
        {
            get { return lstTextBox_IDInfo; }
            set { lstTextBox_IDInfo = value; }
        }
        /// <summary>
        /// 電話予約かどうか
        /// </summary>
        private bool mIsBespeak = false;
        public bool IsBespeak
        {
            get { return mIsBespeak; }
            set { mIsBespeak = value; }
        }
        /// <summary>
        /// 次のレコードに移動する
        /// </summary>
        private bool mIsNextRecord = false;
        public bool IsNextRecord
        {
            get { return mIsNextRecord; }
            set { mIsNextRecord = value; }
        }
        /// <summary>
        /// TimerExのGroupID
        /// -1:TimerEx以外のボタン
        /// </summary>
        private int mBtnGroupID = -1;
        public int BtnGroupID
        {
            get { return mBtnGroupID; }
            set { mBtnGroupID = value; }
        }
        /// <summary>
        /// Call result text. It is trimmed into TextStr of the payload for
        /// PostForm_UpdateCall_bespeak clicks and stored in LstCallResultBColor with the chosen
        /// colour.
        /// </summary>
        private string mCallResult = "";
        public string CallResult
        {
            get { return mCallResult; }
            set { mCallResult = value; }
        }

        #region コンストラクタ メソッド
		/// <summary>
		/// コンストラクタ
		/// Constructor
		/// </summary>

		public CtrlButton(Control _parent, Point _ClickPoint, int _ButtonEventType)
		{
            // Any exception during construction is logged and swallowed, so the constructor never
            // throws to the caller.
            try
            {
                this.mButton_eventtype = _ButtonEventType;

                // The mode is read once here, so CreateMoveOpe below only builds the drag helper
                // when the control is created in design mode.
                mEditMode = (PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode);
                mButton = new Button();
                mButton.Click += new EventHandler(mButton_Click);
                mButton.Parent = _parent;
                mButton.Location = _ClickPoint;
                mButton.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                mButton.Width = PublicDef.Context.DefaButtonWidth;
                mButton.Height = PublicDef.Context.DefaButtonHeight;
                mButton.BackColor = PublicDef.Context.DefaButtonBackColor;
                mButton.Font = PublicDef.Context.DefaFont;
                mButton.ForeColor = PublicDef.Context.DefaForeColor;
                // Only Copy_Clear buttons get a text box ID list; it is created before the menu
                // and drag helper are built.
                if (_ButtonEventType == (int)emEvenFlag.Copy_Clear)
                    this.lstTextBox_IDInfo = new List<PublicDef.stTextBox_IDInfo>();
                // CreateMenu must run before the ContextMenuStrip assignment and the Opening
                // subscription, because both use the mcm it creates.
                CreateMenu();
                mButton.ContextMenuStrip = mcm;
                mButton.MouseDown += new MouseEventHandler(mButton_MouseDown);
                mcm.Opening += new CancelEventHandler(mcm_Opening);
                // Runs after the button has its parent, size and location, since the MoveOpe is
                // built around mButton.
                CreateMoveOpe();
            }
            catch (Exception ex)
            {
                // The message records the exception message, source and target site under this
                // module's name.
                CLog.Context.WriteLine(ModuleName, string.Format("Error at CtrlButton, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
		}
        #endregion

        #region ボタンコントロールのクリックイベント
        /// <summary>
        /// ボタンがクリックされた時
        /// Button is the time you click on
        /// </summary>
        private void mButton_Click(object sender, EventArgs e)
        {
            //電話予約
            if (mButton_eventtype == (int)emEvenFlag.PostForm_UpdateCall_bespeak && mIsBespeak)
            {
                // Bespeak posting. The dialog runs first; if it is confirmed, its time and
                // after-post flag go into the CreatePost payload together with the button text,
                // the duplicate-check list, the flags, UpdateField as the write field and the
                // trimmed call result.
                if (mEditMode) return;

                bool _IsClickCancelBtn = false;
                bool _isAfterPostShowBespeak = false;
                string bespeaktime = "";
				// The post below is skipped when the dialog is cancelled.
				bespeaktime = Form_BespeakSeekShow(out _IsClickCancelBtn, out _isAfterPostShowBespeak);
				// A cancelled dialog ends the click here, so nothing is posted.
				if (_IsClickCancelBtn) return;
				if (OnCtrlEvent != null)
				{
					// Sorting by orid here also reorders the field itself, so the list keeps its
					// sorted order for later clicks and for GetXML.
					myCompare mc = new myCompare();
					mlstCheckRepeat.Sort(mc);
					PublicDef.clsTblEventMeno ofmfi = new PublicDef.clsTblEventMeno();
					ofmfi.BeforePost = mBeforePost;
					ofmfi.AfterPost = mAfterPost;
					ofmfi.BespeakTime = bespeaktime;
					ofmfi.BtnClkHintMsg = mButton.Text.Trim();
					ofmfi.LstCheckRepeat = mlstCheckRepeat;
					ofmfi.IsCheckCallCount = mIsCheckCallCount;
					ofmfi.NeetPostResult = mNeetPostResult;
					// IsCallResultEvent is set only by the two PostForm_UpdateCall_bespeak
					// branches; plain PostForm_UpdateCall clicks leave it at the payload's
					// default.
					ofmfi.IsCallResultEvent = true;
					ofmfi.NextRecord = mIsNextRecord;
					ofmfi.IsRepeatNotPost = mIsRepeatNotPost;
					ofmfi.IsAppend = mIsAppend;
					ofmfi.IsAfterPostShowBespeak = _isAfterPostShowBespeak;
					ofmfi.WriteFieldName = mUpdateField;
					ofmfi.TextStr = mCallResult.Trim();
					ofmfi.ID = mID;
					OnCtrlEvent((int)emCtrlEvenFlag.CreatePost, null, ofmfi, 0, this);
				}
            }
            // The same payload as the bespeak branch, but no dialog is shown and BespeakTime is
            // empty. IsAfterPostShowBespeak keeps the payload's default.
            if (mButton_eventtype == (int)emEvenFlag.PostForm_UpdateCall_bespeak && !mIsBespeak)
            {
                if (mEditMode) return;

                if (OnCtrlEvent != null)
                {
                    myCompare mc = new myCompare();
                    mlstCheckRepeat.Sort(mc);
                    PublicDef.clsTblEventMeno ofmfi = new PublicDef.clsTblEventMeno();
                    ofmfi.BeforePost = mBeforePost;
                    ofmfi.AfterPost = mAfterPost;
                    ofmfi.BespeakTime = "";
                    ofmfi.BtnClkHintMsg = mButton.Text.Trim();
                    ofmfi.LstCheckRepeat = mlstCheckRepeat;
                    ofmfi.IsCheckCallCount = mIsCheckCallCount;
                    ofmfi.NeetPostResult = mNeetPostResult;
                    ofmfi.IsCallResultEvent = true;
                    ofmfi.NextRecord = mIsNextRecord;
                    ofmfi.IsRepeatNotPost = mIsRepeatNotPost;
                    ofmfi.IsAppend = mIsAppend;
                    ofmfi.WriteFieldName = mUpdateField;
                    ofmfi.TextStr = mCallResult.Trim();
                    ofmfi.ID = mID;
                    OnCtrlEvent((int)emCtrlEvenFlag.CreatePost, null, ofmfi, 0, this);
                }
            }
            // From here on, design mode stops every remaining click type before any event or
            // message is sent.
            if (mEditMode) return;
            //ボタン種別 クリア
            if (mButton_eventtype == (int)emEvenFlag.CreateFormAndClear)
            {
                // The clear button raises Delete_CreatePost with an empty payload and leaves the
                // contents of the form to the handler.
                if (OnCtrlEvent != null)
                {
                    PublicDef.clsTblEventMeno ofmfi = new PublicDef.clsTblEventMeno();
                    OnCtrlEvent((int)emCtrlEvenFlag.Delete_CreatePost, null, ofmfi, 0, this);
                }
            }
            // Unlike the bespeak variant, this payload carries TimerExID but not the button text,
            // the ID, the write field or the call result text.
            if (mButton_eventtype == (int)emEvenFlag.PostForm_UpdateCall)
            {
                if (OnCtrlEvent != null)
                {
                    myCompare mc = new myCompare();
                    mlstCheckRepeat.Sort(mc);
                    PublicDef.clsTblEventMeno ofmfi = new PublicDef.clsTblEventMeno();
                    ofmfi.BeforePost = mBeforePost;
                    ofmfi.AfterPost = mAfterPost;
                    ofmfi.BespeakTime = "";
                    ofmfi.LstCheckRepeat = mlstCheckRepeat;
                    ofmfi.IsCheckCallCount = mIsCheckCallCount;
                    ofmfi.NeetPostResult = mNeetPostResult;
                    ofmfi.IsRepeatNotPost = mIsRepeatNotPost;
                    ofmfi.IsAppend = mIsAppend;
                    ofmfi.TimerExID = mTimerExID;
                    OnCtrlEvent((int)emCtrlEvenFlag.CreatePost, null, ofmfi, 0, this);
                }
            }
            //ボタン種別　古い顧客管理CRM
            if (mButton_eventtype == (int)emEvenFlag.ButtonCRM_Old)
            {
                // Raises ButtonCRM_Old_OnClick with the current table index as its only payload
                // value.
                PublicDef.clsTblEventMeno ofmfi = new PublicDef.clsTblEventMeno();
                ofmfi.TableIndex = mCurTableIndex;
                OnCtrlEvent((int)emCtrlEvenFlag.ButtonCRM_Old_OnClick, null, ofmfi, 0, this);
            }
            // Data_Export_All and Data_Formatted_Export below both raise Data_ExportEvent with an
            // empty payload; the handler tells them apart through the sender, which is this
            // button.
            if (mButton_eventtype == (int)emEvenFlag.Data_Export_All)
            {
                if (OnCtrlEvent != null)
                {
                    PublicDef.clsTblEventMeno ofmfi = new PublicDef.clsTblEventMeno();
                    OnCtrlEvent((int)emCtrlEvenFlag.Data_ExportEvent, null, ofmfi, 0, this);
                }
            }
            // The duplicate-check list is sorted by orid before UpdteData is raised, the same as
            // the posting branches, and IsRepeatNotPost goes with it.
            if (mButton_eventtype == (int)emEvenFlag.UpdateData)
            {
                if (OnCtrlEvent != null)
                {
                    myCompare mc = new myCompare();
                    mlstCheckRepeat.Sort(mc);
                    PublicDef.clsTblEventMeno ofmfi = new PublicDef.clsTblEventMeno();
                    ofmfi.LstCheckRepeat = mlstCheckRepeat;
                    ofmfi.IsRepeatNotPost = mIsRepeatNotPost;
                    OnCtrlEvent((int)emCtrlEvenFlag.UpdteData, null, ofmfi, 0, this);
                }
            }
            //ボタン種別 入力済みの情報コピー、or 送信元指定外の情報削除
            if (mButton_eventtype == (int)emEvenFlag.Copy_Clear)
            {
                // Passes this button's source/target pairs, loaded by SetXML, so the handler knows
                // which fields to copy or clear.
                if (OnCtrlEvent != null)
                {
                    PublicDef.clsTblEventMeno ofmfi = new PublicDef.clsTblEventMeno();
                    ofmfi.LstCopyContent = this.lstCopyContent;
                    OnCtrlEvent((int)emCtrlEvenFlag.Copy_ClearEvent, null, ofmfi, 0, this);
                }
            }
            if (mButton_eventtype == (int)emEvenFlag.Data_Formatted_Export)
            {
                if (OnCtrlEvent != null)
                {
                    PublicDef.clsTblEventMeno ofmfi = new PublicDef.clsTblEventMeno();
                    OnCtrlEvent((int)emCtrlEvenFlag.Data_ExportEvent, null, ofmfi, 0, this);
                }
            }
            if (mButton_eventtype == (int)emEvenFlag.Data_Import_All)
            {
                if (OnCtrlEvent != null)
                {
                    PublicDef.clsTblEventMeno ofmfi = new PublicDef.clsTblEventMeno();
                    OnCtrlEvent((int)emCtrlEvenFlag.Data_ImportEvent, null, ofmfi, 0, this);
                }
            }
            //ボタン種別 全選択
            if (mButton_eventtype == (int)emEvenFlag.Select_NbyN)
            {
                if (OnCtrlEvent != null)
                {
                    PublicDef.clsTblEventMeno ofmfi = new PublicDef.clsTblEventMeno();
                    OnCtrlEvent((int)emCtrlEvenFlag.Select_N, null, ofmfi, 0, this);
                }
            }
            //ボタン種別 CSVで顧客を絞り込む
            if (mButton_eventtype == (int)emEvenFlag.Filtration_Client)
            {
                // The CSV filter dialog is modal. After it closes, the shared LstSearchCSVData
                // list is cleared before Filtration_ClientEvent is raised; this happens whatever
                // the dialog's result.
                PropertySeekCSV frm_seekcsv = new PropertySeekCSV();
                frm_seekcsv.ShowDialog();
                PublicDef.Context.LstSearchCSVData.Clear();
                if (OnCtrlEvent != null)
                    OnCtrlEvent((int)emCtrlEvenFlag.Filtration_ClientEvent, null, new PublicDef.clsTblEventMeno(), 0, this);
                frm_seekcsv.Dispose();
                frm_seekcsv = null;
                System.GC.Collect();
            }
            //ボタン種別　CSVに出力
            if (mButton_eventtype == (int)emEvenFlag.Output_To_Excel)
            {
                if (OnCtrlEvent != null)
                {
                    PublicDef.clsTblEventMeno ofmfi = new PublicDef.clsTblEventMeno();
                    try
                    {
                        SaveFileDialog saveFD = new SaveFileDialog();

                        //过滤器字符串设置
                        saveFD.Filter = "*.CSV|*.CSV";
                        // DefaultExt makes the dialog add ".CSV" when the user types a name
                        // without an extension.
                        saveFD.DefaultExt = "CSV";

                        // Output_To_Excel is raised only when the user confirms a file name;
                        // cancelling just disposes the dialog.
                        if (saveFD.ShowDialog() == DialogResult.OK)
                        {
                            ofmfi.OutPutCsvFileName = saveFD.FileName;
                            OnCtrlEvent((int)emCtrlEvenFlag.Output_To_Excel, null, ofmfi, 0, this);
                        }
                        saveFD.Dispose();
                        System.GC.Collect();
                    }
                    catch (Exception ex)
                    {
                        CLog.Context.WriteLine(ModuleName, string.Format("Error at btnOutput_Click, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
                    }
                }
            }
            //ボタン種別　ページ選択
            if (mButton_eventtype == (int)emEvenFlag.Skip_To_Index ||
                mButton_eventtype == (int)emEvenFlag.Skip_To_Page ||
                mButton_eventtype == (int)emEvenFlag.Skip_To_Panel)
            {
                // Three messages to the main form in a fixed order: two synchronous SendMessage
                // calls carrying the current page index, then a queued PostMessage with the target
                // page ID and panel ID. Skip_To_Index, Skip_To_Page and Skip_To_Panel share this
                // sequence.
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1538, (IntPtr)mpageindex, (IntPtr)0);
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1537, (IntPtr)mpageindex, (IntPtr)pageid);
                PublicDef.PostMessage(PublicDef.Context.MainFormHandle, 1539, pageid, panelid);
            }
            //ボタン種別　ページ選択のインデックス
            if (mButton_eventtype == (int)emEvenFlag.Skip_To_FirstPage)
            {
                // Same three-message sequence, with the target fixed at page 0 and panel 0.
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1538, (IntPtr)mpageindex, (IntPtr)0);
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1537, (IntPtr)mpageindex, (IntPtr)0);
                PublicDef.PostMessage(PublicDef.Context.MainFormHandle, 1539, 0, 0);
            }
            if (mButton_eventtype == (int)emEvenFlag.Skip_To_Prev)
            {
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1538, (IntPtr)mpageindex, (IntPtr)0);
                // The target page is mpageindex - 1. For example, with mpageindex 3 both the
                // second SendMessage and the PostMessage carry 2. Skip_To_Next below uses
                // mpageindex + 1 in the same way.
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1537, (IntPtr)mpageindex, (IntPtr)(mpageindex - 1));
                PublicDef.PostMessage(PublicDef.Context.MainFormHandle, 1539, mpageindex - 1, 0);
            }
            if (mButton_eventtype == (int)emEvenFlag.Skip_To_Next)
            {
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1538, (IntPtr)mpageindex, (IntPtr)0);
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1537, (IntPtr)mpageindex, (IntPtr)(mpageindex + 1));
                PublicDef.PostMessage(PublicDef.Context.MainFormHandle, 1539, mpageindex + 1, 0);
            }

            //グリッド間コピー
            if (mButton_eventtype == (int)emEvenFlag.Grid_Copy_To_Grid)
                PublicDef.PostMessage(PublicDef.Context.MainFormHandle, 1548, this.mSourcePnlID, this.mAimPnlID);
        }
        #endregion

        #region ボタンコントロールのマウスダウンイベント
        /// <summary>
        /// マウスがボタン上で押されたイベント
        /// </summary>
        private void mButton_MouseDown(object sender, MouseEventArgs e)
        {
            // The button takes focus on every press. In design mode it also becomes
            // PublicDef.Context.CurCtrlSelect, and the main form is notified synchronously.
            mButton.Focus();
            if (mEditMode)
            {
                PublicDef.Context.CurCtrlSelect = this;
				PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1544, (IntPtr)0, (IntPtr)0);
            }
        }
        #endregion

        #region 右クリックメニューのオープンイベント
        /// <summary>
        /// Runs each time the context menu is about to show.
        /// </summary>
        private void mcm_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip cm = sender as ContextMenuStrip;
            if (cm == null) return;
            foreach (var item in cm.Items)
            {
                ToolStripMenuItem _item = item as ToolStripMenuItem;
                if (_item == null) continue;
                // Items are matched by their Name, compared case-insensitively. The "Change" item
                // is hidden whenever no update field is set.
                if (_item.Name.ToLower().Equals("change") && string.IsNullOrEmpty(mUpdateField))
                    _item.Visible = false;
            }
            // Subscribers receive this control after the menu items have been adjusted.
            if (this.m_OnButton_McmOpeningEvent != null)
                this.m_OnButton_McmOpeningEvent(this);
        }
        #endregion

        #region 左クリック用ハンドラ
        /// <summary>
        /// Relays events from the bespeak dialog to this control's own OnCtrlEvent subscribers,
        /// passing every argument through unchanged.
        /// </summary>
        private void ProcOnCtrlEvent(int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj)
        {
            if (OnCtrlEvent != null)
                OnCtrlEvent(EventNo, type, memoinfo, sendobjtype, sendobj);
        }

        #endregion
        /// <summary>
        /// Tells the main form about selection changes from the drag helper; a different message ID
        /// is sent for selected and for deselected.
        /// </summary>
        private void mmoveope_Onselect(MoveOpe _sender, bool _selected)
        {
            if (_selected)
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1542, (IntPtr)0, (IntPtr)0);
            else
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1543, (IntPtr)0, (IntPtr)0);
        }

        #region バスキャンセルボタンシーク画面
        /// <summary>
        /// Shows the bespeak dialog modally. On OK it returns the dialog's BespeakTime and its
        /// after-post flag. On any other result it returns an empty string with _IsClickCancelBtn
        /// true and _isAfterPostShowBespeak false.
        /// </summary>
        public string Form_BespeakSeekShow(out bool _IsClickCancelBtn,out bool _isAfterPostShowBespeak)
        {
            string mybespeaktime = "";
            _isAfterPostShowBespeak = false;
            PropertyBespeak frm_bespeak = new PropertyBespeak();
            frm_bespeak.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
            // Both out parameters are assigned on every path, which the compiler requires before
            // the method returns.
            if (frm_bespeak.ShowDialog() == DialogResult.OK)
            {
                mybespeaktime = frm_bespeak.BespeakTime;
                _IsClickCancelBtn = false;
                _isAfterPostShowBespeak = frm_bespeak.IsAfterPostShowBespeak;
            }
            else _IsClickCancelBtn = true;
            return mybespeaktime;
        }
        #endregion

        #region パレットを可能にする
        /// <summary>
        /// Disposes the drag helper and clears the field, so SelectCtrl and IsSelected then treat
        /// the button as unselected. Calling it when no helper exists does nothing.
        /// </summary>
        private void DeleteMoveOpe()
        {
            if (this.mmoveope != null)
            {
                mmoveope.Dispose();
                mmoveope = null;
                GC.Collect();
            }
        }
        /// <summary>
        /// Outside design mode this leaves mmoveope as it is.
        /// </summary>
        private void CreateMoveOpe()
        {
            if (mEditMode)
            {
                mmoveope = new MoveOpe(mButton, true, true);
                mmoveope.Onselect += new DALVITIX.MoveOpe.OnSelectHandle(mmoveope_Onselect);
            }
        }
        #endregion

        #region 更新lstCallResultBColor
        /// <summary>
        /// Only non-bespeak PostForm_UpdateCall_bespeak buttons that have the colour option ticked
        /// are recorded in the shared LstCallResultBColor. For any other button this method changes
        /// nothing.
        /// </summary>
        private void EditLstCallResultBColor(int mButton_eventtype)
        {
            if (mButton_eventtype == (int)emEvenFlag.PostForm_UpdateCall_bespeak && !mIsBespeak && mCbCallResultBColor)
            {
                // Looks up the existing entry for this button by mID; a negative index means there
                // is no entry yet.
                int inx = PubFunction.Context.GetIndexInLstCallResultBColor(mID);

                if (inx >= 0)
                {
                    // The entry is read into a local, changed, and stored back at the same index,
                    // so the list holds the new call result and colour whether or not stCallResult
                    // is a value type. The stored field name and value are left as they were.
                    PublicDef.stCallResult mInstance = PublicDef.Context.LstCallResultBColor[inx];
                    mInstance.callresult = mCallResult;
                    mInstance.backcolor = mCallResultBColor;
                    PublicDef.Context.LstCallResultBColor[inx] = mInstance;
                }
                else
                {
                    // New entries are keyed by mID, take UpdateField as the field name, and start
                    // with an empty field value.
                    PublicDef.stCallResult mInstance = new PublicDef.stCallResult();
                    mInstance.id = mID;
                    mInstance.fieldname = mUpdateField;
                    mInstance.fieldvalue = "";
                    mInstance.callresult = mCallResult;
                    mInstance.backcolor = mCallResultBColor;
                    PublicDef.Context.LstCallResultBColor.Add(mInstance);
                }
            }
        }
        #endregion

        #region Menu Edit
        /// <summary>
        /// Pairs a menu item's Name, which aitem_Click switches on, with its displayed text.
        /// </summary>
        struct MenuContext
        {
            public string name;
            public string text;
            public MenuContext(string _name, string _text)
            {
                name = _name;
                text = _text;
            }
        }

        /// <summary>
        /// Full design-time menu: Delete, Change, a separator (the name "Spliter" marks it), and
        /// Setting.
        /// </summary>
        private MenuContext[] MenuContent =
            new MenuContext[]
            {   
                new MenuContext("Delete", "削除"),
                new MenuContext("Change", "形式変更"),
                new MenuContext("Spliter", "-"),
                new MenuContext("Setting", "設定")
            };

        /// <summary>
        /// Reduced menu with Setting only. SetXML installs it for the Select_NbyN,
        /// Filtration_Client and Data_Export_All buttons.
        /// </summary>
        private MenuContext[] MenuContent2 =
            new MenuContext[]
            {   
                new MenuContext("Setting", "設定")
            };

        /// <summary>
        /// Builds mcm only once; later calls return straight away.
        /// </summary>
        private void CreateMenu()
        {
            try
            {
                if (mcm != null) return;
                mcm = new ContextMenuStrip();
                mcm.Opening += new CancelEventHandler(mcm_Opening);
                // In view mode the menu is created and subscribed but left without items.
                if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode) return;
                for (int i = 0; i < MenuContent.Length; i++)
                {
                    // Entries named "Spliter" become separators. Every other entry becomes a menu
                    // item named after MenuContent, with aitem_Click as its click handler.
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
                CLog.Context.WriteLine(ModuleName, string.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }
        /// <summary>
        /// Unlike CreateMenu, this always builds a new menu and replaces mcm, so each call discards
        /// the previous menu. The new menu is returned even if building its items failed.
        /// </summary>
        public ContextMenuStrip CreateMenu2()
        {
            try
            {
                mcm = new ContextMenuStrip();
                mcm.Opening += new CancelEventHandler(mcm_Opening);
                // In view mode the new menu is returned without items.
                if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode) return mcm;
                for (int i = 0; i < MenuContent2.Length; i++)
                {
                    if (MenuContent2[i].name != "Spliter")
                    {
                        ToolStripItem item = new ToolStripMenuItem(MenuContent2[i].text);
                        item.Name = MenuContent2[i].name;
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
                CLog.Context.WriteLine(ModuleName, string.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
            return mcm;
        }
        /// <summary>
        /// Dispatches a menu click on the item's Name. Exceptions from the delete, change or
        /// settings paths are logged and not rethrown.
        /// </summary>
        private void aitem_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item == null) return;
                // "Delete" removes the button through Dispose. "Change" asks the host, through
                // OnCtrlEvent, to change the control's format. "Setting" opens the settings dialog
                // that fits the event type.
                switch (item.Name)
                {
                    case "Delete":
                        ProcDelete();
                        break;
                    case "Change":
                        if (OnCtrlEvent != null)
                            OnCtrlEvent((int)emCtrlEvenFlag.MenuItem_Changing, null, new PublicDef.clsTblEventMeno(), (int)SendObjType.SendCtrlBase, this);
                        break;
                    case "Setting":
                        // The tab index is capped at 9999 before the dialog reads it. For example,
                        // 12000 becomes 9999, and SetXML treats 9999 or more as no tab stop.
                        if (mButton.TabIndex > 9999)
                            mButton.TabIndex = 9999;
                        ProcSetting();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }
        #endregion

        /// <summary>
        /// マウスが押された時の削除キー焦点の起こりイベント<br/>
        /// When the keys pressed occurred delete key focus
        /// </summary>

        public void ProcDelete()
        {
            // Deleting is done entirely by Dispose, which cleans up shared state and raises
            // OnDeleteing.
            this.Dispose();
        }
        /// <summary>
        /// Asks the host to delete the clear buttons of a TimerEx group. The group ID is passed in
        /// the sendobjtype argument, not in the payload.
        /// </summary>
        public void ProcDeleteByBtnGroupID(int btngroupid)
        {
            if (OnCtrlEvent != null)
                OnCtrlEvent((int)emCtrlEvenFlag.Delete_btnClear_sameTimerGroupID, null, new PublicDef.clsTblEventMeno(), btngroupid, this);
        }
        /// <summary>
        /// 性質表示　ボタン　処理後入力フォーム
        /// </summary>
        private void procSetting_PostForm()
        {
            // Settings dialog for the posting buttons. It is seeded with the current size,
            // caption, font, colours, event type, quick key and tab index; appearance changes come
            // back through OnProcButtonSetEvevt while the dialog is open.
            PropertyButton PB = new PropertyButton();
            PB.Button_Width = mButton.Width;
            PB.Button_Height = mButton.Height;
            PB.Button_Caption = mButton.Text;
            PB.Button_Font = mButton.Font;
            PB.Button_ForeColor = mButton.ForeColor;
            PB.Button_BackColor = mButton.BackColor;
            PB.Button_EventType = mButton_eventtype;
            PB.Button_QuickKey = mQuickKey;
            PB.MTabIndex = mButton.TabIndex;
            PB.OnButtonSeting += new OnButtonEventSeting(OnProcButtonSetEvevt);
            if (mButton_eventtype == (int)emEvenFlag.PostForm)
            {
                PB.SetCallResultVisible();
                PB.SetOtherButton = true;
            }
            if (mButton_eventtype == (int)emEvenFlag.PostForm_UpdateCall)
            {
                PB.SetCallResultVisible();
                PB.IsShowCheckBox = true;
                // The 1/0 ints become dialog checkboxes here and are converted back to 1/0 when
                // the dialog is confirmed.
                PB.BeforePost = mBeforePost == 1 ? true : false;
                PB.AfterPost = mAfterPost == 1 ? true : false;
            }
            if (mButton_eventtype == (int)emEvenFlag.PostForm_UpdateCall_bespeak)
            {
                if (mIsBespeak)
                    PB.SetCallResultVisible();
                PB.IsShowCheckBox = false;
                PB.SetCallBtnSize();
                PB.BeforePost = mBeforePost == 1 ? true : false;
                PB.AfterPost = mAfterPost == 1 ? true : false;
                PB.Button_CallResult = mCallResult;
                PB.Button_CallResultBColor = mCallResultBColor;
            }
            PB.ID = mID;
            PB.TimerExID = mTimerExID;
            PB.IsAppend = mIsAppend;
            PB.CbCallResultBColor = mCbCallResultBColor;
            // Only a confirmed dialog updates the posting options. Cancelling leaves them alone,
            // although appearance changes already delivered through OnProcButtonSetEvevt stay.
            if (PB.ShowDialog() == DialogResult.OK)
            {
                mBeforePost = PB.BeforePost ? 1 : 0;
                mAfterPost = PB.AfterPost ? 1 : 0;
                mTimerExID = PB.TimerExID;
                mIsAppend = PB.IsAppend;
                mCallResult = PB.Button_CallResult;
                mCbCallResultBColor = PB.CbCallResultBColor;
                mCallResultBColor = PB.Button_CallResultBColor;
                // Runs after the new call result and colour are stored, so the shared colour list
                // picks up the edited values.
                EditLstCallResultBColor(mButton_eventtype);
            }
            PB.Dispose();
            PB = null;
            System.GC.Collect();
        }

		/// <summary>
		/// Settings dialog for every non-posting button. Each event type turns on its own dialog
		/// options, and a confirmed dialog writes back only the delete colour, the before/after
		/// post flags and the TimerEx ID.
		/// </summary>
		private void procSetting_OtherForm()
		{
			PropertyButton PB = new PropertyButton();
			PB.Button_Width = mButton.Width;
			PB.Button_Height = mButton.Height;
			PB.Button_Caption = mButton.Text;
			PB.Button_Font = mButton.Font;
			PB.Button_ForeColor = mButton.ForeColor;
			PB.Button_BackColor = mButton.BackColor;
			PB.Button_EventType = mButton_eventtype;
			PB.Button_QuickKey = mQuickKey;
			PB.MTabIndex = mButton.TabIndex;
			PB.OnButtonSeting += new OnButtonEventSeting(OnProcButtonSetEvevt);
			if (mButton_eventtype == (int)emEvenFlag.PostForm)
				PB.SetOtherButton = true;
			if (mButton_eventtype == (int)emEvenFlag.PostForm_UpdateCall)
			{
				PB.IsShowCheckBox = true;
				PB.BeforePost = mBeforePost == 1 ? true : false;
				PB.AfterPost = mAfterPost == 1 ? true : false;
			}
			// Clear buttons hide the TimerEx ID in the dialog but still pass its current value, so
			// confirming the dialog keeps it.
			if (mButton_eventtype == (int)emEvenFlag.CreateFormAndClear)
			{
				PB.IsShowCheckBox = false;
				PB.IsAppend = false;
				PB.SetTimerExIDVisible(false);
				PB.TimerExID = mTimerExID;
			}
			if (mButton_eventtype == (int)emEvenFlag.DeleteDate)
			{
				PB.SetDelDataBackColorVisible(true);
				PB.DelDataBackColor = mDelDataBackColor;
			}
			if (mButton_eventtype == (int)emEvenFlag.Filtration_Client || mButton_eventtype == (int)emEvenFlag.Select_NbyN)
			{
				PB.IsShowCheckBox = false;
				PB.IsAppend = false;
				PB.SetTabIndexVisible(false);
			}
			if (mButton_eventtype == (int)emEvenFlag.Other_Client ||
				mButton_eventtype == (int)emEvenFlag.Add_Work_Client)
			{
				PB.TimerExID = mTimerExID;
			}
			if (mButton_eventtype == (int)emEvenFlag.Data_Formatted_Export ||
				mButton_eventtype == (int)emEvenFlag.Data_Export_All)
			{
				PB.IsShowCheckBox = false;
				PB.IsAppend = false;
				PB.SetTabIndexVisible(false);
			}
            PB.ID = mID;
            PB.SetCallResultVisible();
            // The ID and the call-result area are set for every type before the dialog is shown.
            if (PB.ShowDialog() == DialogResult.OK)
			{
				// The same four values are written back whatever the event type, so types that
				// never seed them receive the dialog's own values.
				mDelDataBackColor = PB.DelDataBackColor;
				mBeforePost = PB.BeforePost ? 1 : 0;
				mAfterPost = PB.AfterPost ? 1 : 0;
				mTimerExID = PB.TimerExID;

			}
			PB.Dispose();
			PB = null;
			System.GC.Collect();
		}
        /// <summary>
        /// 处理后表单的处理，所有的表单分为 处理后表单和非处理后表单来处理
        /// </summary>
        private void ProcSetting()
        {
            // Exceptions from either dialog path are logged and not rethrown.
            try
            {
                // PostForm_UpdateCall and PostForm_UpdateCall_bespeak use the posting dialog;
                // every other event type uses procSetting_OtherForm.
                if (mButton_eventtype == (int)emEvenFlag.PostForm_UpdateCall ||
                      mButton_eventtype == (int)emEvenFlag.PostForm_UpdateCall_bespeak)
                {
                    procSetting_PostForm();
                    return;
                }
                procSetting_OtherForm();
            }
            catch (Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at ProcSetting_button, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }
        /// <summary>
        /// Callback from PropertyButton that applies the chosen caption, font, colours, size, event
        /// type, quick key and tab index straight to the button. Changing the event type here
        /// changes what later clicks do.
        /// </summary>
        private void OnProcButtonSetEvevt(string _string, System.Drawing.Color _forecolor, System.Drawing.Color _backcolor, System.Drawing.Font _font, int _width, int _height, int _eventtype, string _quickkey, int _tabindex)
        {
            mButton_eventtype = _eventtype;
            if (_string.Length > _width)
                mButton.Width = _string.Length + 2;
            else
                mButton.Width = _width;
            mButton.Height = _height;
            mButton.Text = _string;
            mButton.Font = _font;
            mButton.Width = _width;
            mButton.Height = _height;
            mButton.ForeColor = _forecolor;
            mButton.BackColor = _backcolor;
            mQuickKey = _quickkey;
            mButton.TabIndex = _tabindex;
        }
        #region 将Button的属性转化为XML格式
        /// <summary>
        /// XMLへ
        /// </summary>
        /// <returns></returns>
        public XmlNode GetXML()
        {
            // Builds a "Button" node with one child element per setting. Counts are written before
            // their item lists so SetXML knows how many numbered children to read back.
            DALVITIX.XMLNodeOpe XO = new DALVITIX.XMLNodeOpe("Button");
            XmlNode _node = XO.RootNode;
            XO.AddChildNode(_node, "LEFT", mButton.Left.ToString());
            XO.AddChildNode(_node, "TOP", mButton.Top.ToString());
            XO.AddChildNode(_node, "WIDTH", mButton.Width.ToString());
            XO.AddChildNode(_node, "HEIGHT", mButton.Height.ToString());
            XO.AddChildNode(_node, "CAPTION", mButton.Text);
            XO.AddChildNode(_node, "FONT", mButton.Font);
            XO.AddChildNode(_node, "FORECOLOR", mButton.ForeColor);
            XO.AddChildNode(_node, "BACKCOLOR", mButton.BackColor);
            XO.AddChildNode(_node, "EVENTTYPE", mButton_eventtype.ToString());
            XO.AddChildNode(_node, "QUICKKEY", mQuickKey);
            XO.AddChildNode(_node, "TABINDEX", mButton.TabIndex.ToString());
            // The CTI flag is written as bool.ToString() ("True"/"False"), while most other flags
            // below are written as "1"/"0"; SetXML reads each element in the matching way.
            XO.AddChildNode(_node, "CTIISCOMPLETE", ctiiscomplete.ToString());
            XO.AddChildNode(_node, "PRIONTY", prionty.ToString());
            XO.AddChildNode(_node, "READFIELDNAME", mReadField);
            XO.AddChildNode(_node, "UPDATEFIELDNAME", mUpdateField);
            XO.AddChildNode(_node, "WRITEFIELDNAME", mWriteField);
            XO.AddChildNode(_node, "PAGEID", pageid.ToString());
            XO.AddChildNode(_node, "PAGENAME", pagename.Trim());
            XO.AddChildNode(_node, "PANELID", panelid.ToString());
            XO.AddChildNode(_node, "PANELNAME", panelname.Trim());
            XO.AddChildNode(_node, "ID", mID.ToString());
            XO.AddChildNode(_node, "SOURCEPNLID", mSourcePnlID.ToString());
            XO.AddChildNode(_node, "AIMPNLID", mAimPnlID.ToString());
            XO.AddChildNode(_node, "BEFOREPOST", mBeforePost.ToString());
            XO.AddChildNode(_node, "AFTERPOST", mAfterPost.ToString());
            XO.AddChildNode(_node, "TIMEREXID", mTimerExID.ToString());
            XO.AddChildNode(_node, "DELDATABACKCOLOR", mDelDataBackColor);
            XO.AddChildNode(_node, "CALLRESULTBACKCOLOR", mCallResultBColor);
            // A null copy list is written as a count of "0", so SetXML then reads no copy items.
            XO.AddChildNode(_node, "COPYIDCOUNT", this.lstCopyContent == null ? "0" : this.lstCopyContent.Count.ToString());
            XO.AddChildNode(_node, "CALLRESULT", mCallResult.Trim());
            // Flags are stored as "1"/"0", and SetXML turns them back into booleans by comparing
            // with 1.
            XO.AddChildNode(_node, "ISBESPEAK", mIsBespeak ? "1" : "0");
            XO.AddChildNode(_node, "ISMUSTBESPEAK", mIsMustBespeak ? "1" : "0");
            XO.AddChildNode(_node, "ISNEXTRECORD", mIsNextRecord ? "1" : "0");
            XO.AddChildNode(_node, "ISCHECKCALLCOUNT", mIsCheckCallCount ? "1" : "0");
            XO.AddChildNode(_node, "NEETPOSTRESULT", mNeetPostResult ? "1" : "0");
            XO.AddChildNode(_node, "ISREPEATNOTPOST", mIsRepeatNotPost ? "1" : "0");
            XO.AddChildNode(_node, "ISAPPEND", mIsAppend ? "1" : "0");
            XO.AddChildNode(_node, "CBCALLBCOLOR", mCbCallResultBColor ? "1" : "0");
            XO.AddChildNode(_node, "TAG", mButton.Tag == null ? "" : mButton.Tag.ToString());
            XmlNode aaa;
            // Copy pairs are written as numbered children. For example, two pairs give COPYITEMS
            // containing SOURCEID0, ARMID0, SOURCEID1 and ARMID1, with COPYIDCOUNT 2.
            if (this.lstCopyContent != null && this.lstCopyContent.Count > 0)
            {
                aaa = XO.addChild(_node, "COPYITEMS");
                for (int ib = 0; ib < this.lstCopyContent.Count; ib++)
                {
                    XO.AddChildNode(aaa, "SOURCEID" + ib.ToString(), this.lstCopyContent[ib].sourceid.ToString());
                    XO.AddChildNode(aaa, "ARMID" + ib.ToString(), this.lstCopyContent[ib].aimid.ToString());
                }
            }
            //read fields information
            XO.AddChildNode(_node, "CHECKREPEATFIELDSCOUNT", mlstCheckRepeat == null ? "0" : mlstCheckRepeat.Count.ToString());
            // Each duplicate-check entry is written as FIELDNAMEn, ISORn and ORIDn under
            // CHECKREPEATITEMS, in the list's current order.
            if (mlstCheckRepeat != null && mlstCheckRepeat.Count > 0)
            {
                aaa = XO.addChild(_node, "CHECKREPEATITEMS");
                for (int ib = 0; ib < mlstCheckRepeat.Count; ib++)
                {
                    PublicDef.stFieldsRepeatInfo mInstance = (PublicDef.stFieldsRepeatInfo)mlstCheckRepeat[ib];
                    XO.AddChildNode(aaa, "FIELDNAME" + ib.ToString(), mInstance.fieldname.ToString());
                    XO.AddChildNode(aaa, "ISOR" + ib.ToString(), mInstance.isor.ToString());
                    XO.AddChildNode(aaa, "ORID" + ib.ToString(), mInstance.orid.ToString());
                }
            }
            // Sort fields are written as FIELDNAMEn under SORTFIELDITEMS; their count goes first.
            XO.AddChildNode(_node, "SORTFIELDSCOUNT", mlstSortFields == null ? "0" : mlstSortFields.Count.ToString());
            if (mlstSortFields != null && mlstSortFields.Count > 0)
            {
                aaa = XO.addChild(_node, "SORTFIELDITEMS");
                for (int ib = 0; ib < mlstSortFields.Count; ib++)
                {
                    XO.AddChildNode(aaa, "FIELDNAME" + ib.ToString(), mlstSortFields[ib].ToString());
                }
            }
            XO.AddChildNode(_node, "SORTFIELDTYPE", mIsSortByDesc ? "1" : "0");
            XO.AddChildNode(_node, "HOTKEYID", mHotKeyID.ToString());
            XO.AddChildNode(_node, "BTNGROUPID", mBtnGroupID.ToString());
            // Keeps the shared MaxID at least as large as this ID, so a later RemakeID on any
            // control does not hand out an ID already saved.
            if (mID > PublicDef.Context.MaxID) PublicDef.Context.MaxID = mID;
            for (int ib = 0; ib < mChilds.Count; ib++)
            {
                //続きを書く
                XmlNode sn = mFormNode;
                XmlNode cn = XO.addChild(_node, sn.Name);
                cn.InnerXml = sn.InnerXml;
            }
            return _node;
        }
        #endregion

        #region SetXML メソッド
        /// <summary>
        /// XMLを定義する<br/>
        /// </summary>
        /// <param name="_root">
        /// _root　XmlNode XML値の属性を指定する
        /// </param>
        /// <param name="_parent">
        /// _parent　　Control コントロール
        /// </param>
        /// <remarks>
        /// </remarks>
        public void SetXML(XmlNode _root, Control _parent)
        {
            try
            {
                // A node with any other name is ignored and the current settings stay as they are.
                if (!_root.Name.Equals("Button")) return;

                this.mButton.Left = XMLOperate.Context.ReadValue(_root["LEFT"]);
                this.mButton.Top = XMLOperate.Context.ReadValue(_root["TOP"]);
                this.mButton.Text = XMLOperate.Context.ReadText(_root["CAPTION"]);
                this.mButton.Font = XMLOperate.Context.ReadFont(_root["FONT"]);
                this.mButton.ForeColor = XMLOperate.Context.ReadColor(_root["FORECOLOR"]);
                this.mButton.BackColor = XMLOperate.Context.ReadColor(_root["BACKCOLOR"]);
                this.mButton.Width = XMLOperate.Context.ReadValue(_root["WIDTH"]);
                this.mButton.Height = XMLOperate.Context.ReadValue(_root["HEIGHT"]);
                mButton_eventtype = XMLOperate.Context.ReadValue(_root["EVENTTYPE"]);
                mQuickKey = XMLOperate.Context.ReadText(_root["QUICKKEY"]);
                this.mButton.TabIndex = XMLOperate.Context.ReadValue(_root["TABINDEX"]);

                // Accepts the CTI flag in any letter case. For example, "True" written by GetXML
                // becomes "TRUE" and sets the flag; any other text clears it.
                if (XMLOperate.Context.ReadText(_root["CTIISCOMPLETE"]).ToUpper().Equals("TRUE"))
                    this.ctiiscomplete = true;
                else
                    this.ctiiscomplete = false;
                this.prionty = XMLOperate.Context.ReadValue(_root["PRIONTY"]);
                mReadField = XMLOperate.Context.ReadText(_root["READFIELDNAME"]);
                mUpdateField = XMLOperate.Context.ReadText(_root["UPDATEFIELDNAME"]);
                mWriteField = XMLOperate.Context.ReadText(_root["WRITEFIELDNAME"]);
                //读取页码
                pageid = XMLOperate.Context.ReadValue(_root["PAGEID"]);
                pagename = XMLOperate.Context.ReadText(_root["PAGENAME"]);
                panelid = XMLOperate.Context.ReadValue(_root["PANELID"]);
                panelname = XMLOperate.Context.ReadText(_root["PANELNAME"]);
                // The saved ID replaces the current one, and MaxID is raised to match further
                // down.
                mID = XMLOperate.Context.ReadValue(_root["ID"]);

                // The copy count is read first and decides how many SOURCEIDn/ARMIDn pairs are
                // read from COPYITEMS further down.
                int icopycount = XMLOperate.Context.ReadValue(_root["COPYIDCOUNT"]);
                mSourcePnlID = XMLOperate.Context.ReadValue(_root["SOURCEPNLID"]);
                mAimPnlID = XMLOperate.Context.ReadValue(_root["AIMPNLID"]);
                mBeforePost = XMLOperate.Context.ReadValue(_root["BEFOREPOST"]);
                mAfterPost = XMLOperate.Context.ReadValue(_root["AFTERPOST"]);
                mTimerExID = XMLOperate.Context.ReadValue(_root["TIMEREXID"]);
                mDelDataBackColor = XMLOperate.Context.ReadColor(_root["DELDATABACKCOLOR"]);
                mCallResultBColor = XMLOperate.Context.ReadColor(_root["CALLRESULTBACKCOLOR"]);
                mCallResult = XMLOperate.Context.ReadText(_root["CALLRESULT"]);
                // Each of these flags is true only when its element reads as exactly 1.
                mIsBespeak = XMLOperate.Context.ReadValue(_root["ISBESPEAK"]) == 1 ? true : false;
                mIsMustBespeak = XMLOperate.Context.ReadValue(_root["ISMUSTBESPEAK"]) == 1 ? true : false;
                mIsNextRecord = XMLOperate.Context.ReadValue(_root["ISNEXTRECORD"]) == 1 ? true : false;
                mIsRepeatNotPost = XMLOperate.Context.ReadValue(_root["ISREPEATNOTPOST"]) == 1 ? true : false;
                mIsAppend = XMLOperate.Context.ReadValue(_root["ISAPPEND"]) == 1 ? true : false;
                string ischeckcallcount = XMLOperate.Context.ReadText(_root["ISCHECKCALLCOUNT"]);
                string mnpr = XMLOperate.Context.ReadText(_root["NEETPOSTRESULT"]);
                mCbCallResultBColor = XMLOperate.Context.ReadValue(_root["CBCALLBCOLOR"]) == 1 ? true : false;
                mButton.Tag = XMLOperate.Context.ReadText(_root["TAG"]);
                // Missing or empty text keeps these two options on; otherwise only "1" turns them
                // on.
                if (string.IsNullOrEmpty(ischeckcallcount))
                    mIsCheckCallCount = true;
                else
                    mIsCheckCallCount = ischeckcallcount == "1" ? true : false;
                if (string.IsNullOrEmpty(mnpr))
                    mNeetPostResult = true;
                else
                    mNeetPostResult = mnpr == "1" ? true : false;

                // Same MaxID rule as in GetXML: loading a button with ID 50 while MaxID is 40
                // raises MaxID to 50.
                if (mID > PublicDef.Context.MaxID) PublicDef.Context.MaxID = mID;
                // A tab index of 9999 or more removes the button from tab navigation, which
                // matches the cap applied before the settings dialog opens.
                if (!(mButton.TabIndex < 9999)) mButton.TabStop = false;
                // A count of zero or less skips this block, so lstCopyContent keeps whatever it
                // already held. The duplicate-check and sort lists below follow the same rule.
                if (icopycount > 0)
                {
                    this.lstCopyContent.Clear();
                    for (int ic = 0; ic < icopycount; ic++)
                    {
                        PublicDef.stCopyContent mInstance = new PublicDef.stCopyContent();
                        mInstance.sourceid = XMLOperate.Context.ReadValue(_root["COPYITEMS"]["SOURCEID" + ic.ToString()]);
                        mInstance.aimid = XMLOperate.Context.ReadValue(_root["COPYITEMS"]["ARMID" + ic.ToString()]);
                        mInstance.btncopyid = mID;
                        this.lstCopyContent.Add(mInstance);
                    }
                }
                //read fields*****************************************************
                int isrCount = XMLOperate.Context.ReadValue(_root["CHECKREPEATFIELDSCOUNT"]);
                // Rebuilds the duplicate-check list from FIELDNAMEn, ISORn and ORIDn. The entries
                // are sorted by orid later, at click time.
                if (isrCount > 0)
                {
                    mlstCheckRepeat.Clear();
                    for (int ic = 0; ic < isrCount; ic++)
                    {
                        string mfn = XMLOperate.Context.ReadText(_root["CHECKREPEATITEMS"]["FIELDNAME" + ic.ToString()]);
                        bool misor = XMLOperate.Context.ReadBoolean(_root["CHECKREPEATITEMS"]["ISOR" + ic.ToString()]);
                        int mor = XMLOperate.Context.ReadValue(_root["CHECKREPEATITEMS"]["ORID" + ic.ToString()]);
                        PublicDef.stFieldsRepeatInfo mInstance = new PublicDef.stFieldsRepeatInfo();
                        mInstance.fieldname = mfn;
                        mInstance.isor = misor;
                        mInstance.orid = mor;
                        mlstCheckRepeat.Add(mInstance);
                    }
                }
                // isrCount is reused for the sort field count.
                isrCount = XMLOperate.Context.ReadValue(_root["SORTFIELDSCOUNT"]);
                if (isrCount > 0)
                {
                    mlstSortFields.Clear();
                    for (int ic = 0; ic < isrCount; ic++)
                    {
                        string mfn = XMLOperate.Context.ReadText(_root["SORTFIELDITEMS"]["FIELDNAME" + ic.ToString()]);
                        mlstSortFields.Add(mfn);
                    }
                }
                mIsSortByDesc = (XMLOperate.Context.ReadValue(_root["SORTFIELDTYPE"]) == 1) ? true : false;
                //btngroupid
                mBtnGroupID = XMLOperate.Context.ReadValue(_root["BTNGROUPID"]);
                // Runs after every option is loaded, so the shared colour list matches the loaded
                // call result, colour and checkbox.
                EditLstCallResultBColor(mButton_eventtype);

                // Passes the stored table list on to the child controls after loading.
                if (mTableList != null)
                    GetTableList(mTableList);

                // These three event types swap in the Setting-only menu. Because CreateMenu2
                // replaces mcm, later mode changes re-attach this reduced menu.
                if (mButton_eventtype == (int)emEvenFlag.Select_NbyN)
                {
                    mButton.ContextMenuStrip = CreateMenu2();
                }

                if (mButton_eventtype == (int)emEvenFlag.Filtration_Client)
                    mButton.ContextMenuStrip = CreateMenu2();

                if (mButton_eventtype == (int)emEvenFlag.Data_Export_All)
                {
                    mButton.ContextMenuStrip = CreateMenu2();
                }
            }
            catch (Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }
        #endregion

        #region 削除
        /// <summary>
        /// Cleanup order: remove this button's entry from the shared colour list, release the drag
        /// helper, raise OnDeleteing while the button still exists, then dispose the button and
        /// notify the main form.
        /// </summary>
        public void Dispose()
        {
            //クリア
            int i = PubFunction.Context.GetIndexInLstCallResultBColor(mID);
            // Uses the same ID lookup as EditLstCallResultBColor; a button without an entry skips
            // the removal.
            if (i >= 0) PublicDef.Context.LstCallResultBColor.RemoveAt(i);

            this.DeleteMoveOpe();

            // Subscribers are called before mButton is disposed, so they can still read the
            // button's state.
            if (OnDeleteing != null)
                OnDeleteing(this, null);
            mButton.Dispose();
            PublicDef.PostMessage(PublicDef.Context.MainFormHandle, 1551, 0, 0);

            // Tells the runtime not to run a finalizer for this object, since cleanup has already
            // been done here.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region IBaseControl メソッド
        /// <summary>
        /// コントロールを取得する<br/>
        /// </summary>
        public Control GetControl()
        {
            // Returns the wrapped Button, which the host uses for layout and rectangle checks.
            return mButton;
        }
        #endregion

        #region IPanel メソッド
        /// <summary>
        /// ラベルのテキスト文字列を取得する
        /// </summary>
        /// <returns></returns>
        public string GetLabelTextStr()
        {
            return mButton.Text;
        }
        /// <summary>
        /// 画面表示
        /// </summary>
        public void DisplayData(DisplayDataItem updateitem)
        {
        }
        /// <summary>
        /// Always returns an empty array.
        /// </summary>
        public UpdateDataItem[] GetUpdateDataItems()
        {
            List<UpdateDataItem> lstupdate = new List<UpdateDataItem>();
            return lstupdate.ToArray();
        }
		/// <summary>
		/// Stores the list and hands the same instance to every child that implements IDBOperater.
		/// </summary>
		public void GetTableList(DALVITIX.GetTableList lsttable)
		{
			mTableList = lsttable;
			for (int i = 0; i < mChilds.Count; i++)
			{
				IDBOperater mchield = this.mChilds[i] as IDBOperater;
				if (mchield != null)
				{
					mchield.GetTableList(lsttable);
				}
			}
		}
		/// <summary>
		/// コントロールを所属するデータベースを取得する
		/// </summary>
		/// <returns></returns>
        public int GetSeekID()
        {
            // Returns the value set through SeekID.
            return mSeekID;
        }
        #endregion

        #region ICtrlSelect メンバ

        /// <summary>
        /// Without a drag helper (outside design mode) this does nothing. Otherwise SetSelect is
        /// called only when the requested state differs from the current one.
        /// </summary>
        public void SelectCtrl(bool _value)
        {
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
        /// Reports false whenever no drag helper exists.
        /// </summary>
        public bool IsSelected()
        {
            if (mmoveope != null)
                return mmoveope.IsSelected;
            return false;
        }

        #endregion
        /// <summary>
        /// Takes the next shared ID. For example, with MaxID 41 both MaxID and mID become 42.
        /// </summary>
        public void RemakeID()
        {
            PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
            mID = PublicDef.Context.MaxID;
        }
        #region ICtrlEvent　IF
		/// <summary>
		/// Single outlet for clicks, menu actions and replies to DownCtrlEvent. Most raising sites
		/// check for subscribers first.
		/// </summary>
		public event CtrlEvent OnCtrlEvent;

        /// <summary>
        /// Handles commands sent down from the host. The early-return cases are handled here only;
        /// every other event, including AppModeChanged, is then forwarded to child controls.
        /// </summary>
        public void DownCtrlEvent(int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj)
        {
            // Reports through shared context flags whether this is a clear button or a bespeak
            // posting button.
            if (EventNo == (int)emCtrlEvenFlag.RsBtnCLR_TimerExID_Clear)
            {
				if (mButton_eventtype == (int)emEvenFlag.CreateFormAndClear)
				{
					PublicDef.Context.IsCreateBtnClear = true;
				}
                if (mButton_eventtype == (int)emEvenFlag.PostForm_UpdateCall_bespeak && mIsBespeak)
				{
					PublicDef.Context.IsCreateBtnBespeak = true;
                }
                return;
            }
            // Re-enables the button; the event is not passed to children.
            if (EventNo == (int)emCtrlEvenFlag.EnabledBtn)
            {
                mButton.Enabled = true;
                return;
            }
            // Posting buttons of either kind reply with RegisterPostBtn so the host can record
            // them; other buttons ignore the request.
            if (EventNo == (int)emCtrlEvenFlag.RsBtnCLR_PostBtn)
            {
                if (mButton_eventtype == (int)emEvenFlag.PostForm_UpdateCall_bespeak ||
                    mButton_eventtype == (int)emEvenFlag.PostForm_UpdateCall)
                {
                    PublicDef.clsTblEventMeno ofmfi = new PublicDef.clsTblEventMeno();
                    OnCtrlEvent((int)emCtrlEvenFlag.RegisterPostBtn, null, ofmfi, 0, this);
                }
                return;
            }
            //モード切替
            if (EventNo == (int)emCtrlEvenFlag.AppModeChanged)
            {
                // The mode flag is refreshed first, so the SetXML round trip and CreateMoveOpe see
                // the new mode.
                mEditMode = (PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode);
                // Serialising and reloading re-applies every setting. For the Select_NbyN,
                // Filtration_Client and Data_Export_All types this also rebuilds the Setting-only
                // menu.
                SetXML(GetXML(), GetControl().Parent);
                // A sendobjtype of 1 removes the drag helper and the context menu. Any other value
                // recreates the helper (only in design mode) and re-attaches mcm.
                if (sendobjtype == 1)
                {
                    DeleteMoveOpe();
                    mButton.ContextMenuStrip = null;
                }
                else
                {
                    CreateMoveOpe();
                    mButton.ContextMenuStrip = mcm;
                }
            }
            // The drag-rectangle payload must be a clsTblEventMeno. If the shared hit test reports
            // a hit, the button replies with SelectByDragRect and passes the payload back.
            if (EventNo == (int)emCtrlEvenFlag.RsMnuItmCLR_DrawRect)
            {
                PublicDef.clsTblEventMeno mclsdr = (PublicDef.clsTblEventMeno)memoinfo;
                if (mclsdr == null) return;
                if (PubFunction.Context.ProcMouseDragRectange(sendobj, this, mclsdr.IsCreatePanel))
                    OnCtrlEvent((int)emCtrlEvenFlag.SelectByDragRect, null, memoinfo, -1, this);
                return;
            }
            // memoinfo is unboxed as a Rectangle. The button is added to the panel only when its
            // whole bounds lie inside that rectangle; partial overlap does not count.
            if (EventNo == (int)emCtrlEvenFlag.RsMnuLstCLR_DrawRect)
            {
                CtrlPanel ppnl = sendobj as CtrlPanel;
                if (ppnl == null) return;
                // For example, a button at (10,10) sized 80x24 is inside a rectangle from (0,0)
                // sized 100x40, but not inside one sized 100x30.
                if (((Rectangle)memoinfo).Contains(new Rectangle(GetControl().Location, GetControl().Size)))
                {
                    PubFunction.Context.AddObjToCreatePanel(ppnl, ppnl.GetControl(), this);

                }
                return;
            }
            //鼠标往上，清空全部。
            if (EventNo == (int)emCtrlEvenFlag.UnSelAllObj)
                SelectCtrl(false);
            // Forwards the event to every child that implements ICtrlSelect.
            for (int i = 0; i < mChilds.Count; i++)
            {
                ICtrlSelect mchield = this.mChilds[i] as ICtrlSelect;
                if (mchield != null)
                {
                    mchield.DownCtrlEvent(EventNo, type, memoinfo, sendobjtype, sendobj);
                }
            }
        }
        #endregion

        #region ISelectObj 成员

        /// <summary>
        /// Always returns an empty array.
        /// </summary>
        public ObjectDataItem[] GetObjectDataItems()
        {
            List<ObjectDataItem> lstObjData = new List<ObjectDataItem>();
            return lstObjData.ToArray();
        }

        /// <summary>
        /// Describes this button alone as a single PanelOBJ entry with its ID and caption; children
        /// are not included.
        /// </summary>
        public ObjectInfo[] GetObjectInfo()
        {
            List<ObjectInfo> lstObjinfo = new List<ObjectInfo>();
            ObjectInfo ObjInfo = new ObjectInfo(mID, mButton.Text, (int)CompObjType.PanelOBJ, this, false, false);
            lstObjinfo.Add(ObjInfo);
            return lstObjinfo.ToArray();
        }
        #endregion
        #region IPanelContentCopy 成员
        /// <summary>
        /// Passes the display data to every child that implements ICopyOperation; the button itself
        /// shows nothing.
        /// </summary>
        public void DisplayData(DispComponentTextStr displaytextstr)
        {
            for (int i = 0; i < mChilds.Count; i++)
            {
                ICopyOperation item = mChilds[i] as ICopyOperation;
                if (item != null)
                    item.DisplayData(displaytextstr);
            }
        }

        /// <summary>
        /// Collects the text data of the children; with no children the result is an empty array.
        /// </summary>
        public GetComponentTextStr[] GetData()
        {
            List<GetComponentTextStr> lstgctstr = new List<GetComponentTextStr>();
            for (int i = 0; i < mChilds.Count; i++)
            {
                ICopyOperation iptcp = mChilds[i] as ICopyOperation;
                if (iptcp != null)
                    lstgctstr.AddRange(iptcp.GetData());
            }
            return lstgctstr.ToArray();
        }

        /// <summary>
        /// Collects the components reported by children that implement IPanelContentCopy.
        /// </summary>
        public GetPanelComponent[] GetComponent()
        {
            List<GetPanelComponent> lstgpc = new List<GetPanelComponent>();
            for (int i = 0; i < mChilds.Count; i++)
            {
                IPanelContentCopy iptcp = mChilds[i] as IPanelContentCopy;
                if (iptcp != null)
                    lstgpc.AddRange(iptcp.GetComponent());
            }
            return lstgpc.ToArray();
        }
        #endregion

		/// <summary>
		/// Returns this button first, followed by the entries returned by each ISelectObj child, in
		/// child order.
		/// </summary>
		public GetObjInfo[] GetlstObj()
		{
			List<GetObjInfo> lstObjInfo = new List<GetObjInfo>();
			GetObjInfo goi = new GetObjInfo(mID,this);
			lstObjInfo.Add(goi);
			for (int i = 0; i < mChilds.Count; i++)
			{
				ISelectObj item = mChilds[i] as ISelectObj;
				if (item != null)
					lstObjInfo.AddRange(item.GetlstObj());
			}
			return lstObjInfo.ToArray();
		}
		/// <summary>
		/// Focuses the button when the ID is its own; otherwise the request goes down to the
		/// children.
		/// </summary>
		public void SetObjFocus(int _id)
		{
            if (mID == _id)
            {
                mButton .Focus();
            }
            else
            {
                for (int i = 0; i < mChilds.Count; i++)
                {
                    ISelectObj item = mChilds[i] as ISelectObj;
                    if (item != null)
                        item.SetObjFocus(_id);
                }
            }
			
		}
        /// <summary>
        /// Orders duplicate-check entries by ascending orid for ArrayList.Sort.
        /// </summary>
        class myCompare : IComparer
        {
            #region IComparer 成员

            public int Compare(object x, object y)
            {
                // Subtracting the orid values gives the sign. For example, orid 3 against orid 1
                // returns 2, so the entry with orid 1 sorts first.
                return ((PublicDef.stFieldsRepeatInfo)x).orid - ((PublicDef.stFieldsRepeatInfo)y).orid;
            }

            #endregion
        }
    }
}
