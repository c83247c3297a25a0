/*
 * Builds one form element from a text input box and a caption label, which are laid out in design
 * mode and filled with record data in view mode. The constructor places both controls on the given
 * parent, wires the box events and, in design mode only, attaches a move handle. The same set of
 * fields is written to and read from an "InputText" XML node by GetXML and SetXML, and the
 * settings dialog rewrites those fields. Record data enters through DisplayData and DownCtrlEvent
 * and leaves through GetUpdateDataItems, GetData and OnCtrlEvent notifications. The application
 * mode, the global MaxID counter and the CSV row list are shared through PublicDef.Context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using DALVITIX;

namespace QuickCRMMate
{
    /// <summary>
    /// One instance owns an InputText container (mInputText, whose TxtBox holds the text) and a
    /// CtrlLabelUsua caption (mLabel). Both are created in the constructor and disposed together in
    /// Dispose. The label's position is always derived from the box position and mlblAlign, so any
    /// code that moves the box or changes label size must call ReSetLabelAlign afterwards.
    /// </summary>
    public class CtrlInputText : CtrlBase, IDBOperater, ICopyOperation, ICtrlSelect, ISelectObj
    {
        #region "定数定義"
        private const string ModuleName = "CtrlInputText";
        /// <summary>
        /// ShowOptionStrByEmptyFieldValue searches for this opening marker. That method splits on
        /// the closing bracket as a char literal, not on mendsign.
        /// </summary>
        private const string mbegsign = "〔";   //開始
        private const string mendsign = "〕";    //終了

        //ウィンドウメッセージ
        private const int WM_CLOSE_SELECT_TIMER = 1542;
        /// <summary>
        /// These window message numbers are posted to the main form handle through
        /// PublicDef.SendMessage, and the main form must use the same numbers for the selection
        /// blink timer and same-control selection to work.
        /// </summary>
        private const int WM_START_SELECT_TIMER = 1543;
        private const int WM_SELCTSAMECONTROL = 1544;

        //イベント番号
        private const int EventNo_EvenjudgRead = 10023;
        /// <summary>
        /// DownCtrlEvent compares incoming event numbers with these values, and some of them are
        /// also raised outward through OnCtrlEvent. They have to agree with the other controls and
        /// forms that send or handle the same events.
        /// </summary>
        private const int EventNo_SetObjData = 10025;
        private const int EventNo_ST_EvenjudgReadTableNameOP = 10028;
        private const int EventNo_JudgSelecttwo = 10033;
        private const int EventNo_ChangeDesignView = 10036;
        private const int EventNo_PitchOFF_Judge = 10037;
        private const int EventNo_ClosePosSelectObj = 10038;
        private const int EventNo_DeleteHilColor = 10039;
        private const int EventNo_ChangeShape = 10040;
        private const int EventNo_SetBackGroundColor_EX = 10045;
        private const int EventNo_AddObjToCreatePanel = 10048;
        #endregion

        #region "メンバー変数定義"
        //型
        bool mEditMode;                         //編集モード
        /// <summary>
        /// The container control returned by GetControl. Position, visibility and tab order are set
        /// on it, while text, colours and input behaviour are set on its inner TxtBox.
        /// </summary>
        InputText mInputText = null;
        ContextMenuStrip mcm = null;            //ショートカットメニュー
        /// <summary>
        /// This handle exists only while in design mode (see CreateMoveOpe) and is null in view
        /// mode. SelectCtrl and IsSelected check for null before using it.
        /// </summary>
        MoveOpe mmoveope = null;                //移動対象操作
        /// <summary>
        /// Dispose raises this before it disposes the controls, so handlers still see a live
        /// control.
        /// </summary>
        private EventHandler OnDeleteingEvent = null;  //削除イベント
        #endregion

        #region "内部変数定義"
        /// <summary>
        /// Border code used by SetBorderstyle and saved as BORDERSTYLE: 0 = Fixed3D, 1 =
        /// FixedSingle, 2 = None.
        /// </summary>
        int mborderstyle = 0;
        /// <summary>
        /// Alignment code used by SetTextBoxAlign and saved as TEXTALIGN: 0 = Left, 1 = Center, 2 =
        /// Right.
        /// </summary>
        int mAlign = 0;
        int mSeekID = 0;
        /// <summary>
        /// Element ID, read from XML or assigned by RemakeID. It is matched against event arguments
        /// in DownCtrlEvent, DisplayData(DispComponentTextStr) and SetObjFocus, so it must be
        /// unique across the form.
        /// </summary>
        int mID = 0;
        /// <summary>
        /// Width, in characters, that the caption is left-padded to with spaces. It has no effect
        /// when the caption is already this long or longer.
        /// </summary>
        int mNumLblLen = 0;

        /// <summary>
        /// The table lists arrive through GetTableList and only the read and update lists are
        /// passed on to the settings dialog.
        /// </summary>
        ArrayList mlstreadtable = null;         //複写元テーブルのリスト
        ArrayList mlstupdatetable = null;       //複写先テーブルのリスト
        ArrayList mlstlisttable = null;         //書込みテーブルのリスト

        /// <summary>
        /// Box size in characters and rows, passed to InputText.SetTextSize. ProcSetting resets a
        /// count of 0 or less to 10 before showing the dialog.
        /// </summary>
        int mCharCount = 10;
        int mRowCount = 5;
        string mImeType = "";
        string mReadField = "";
        string mUpdateField = "";
        /// <summary>
        /// These validation settings are not enforced here. GetUpdateDataItems copies them into
        /// each UpdateDataItem so the caller can check them.
        /// </summary>
        int mMustInputLength = 0;
        bool mCbmustcount = false;
        bool mcbime = false;
        bool mmustinput = false;
        bool mCbAlert = false;
        /// <summary>
        /// Background used by TxtBox_KeyUp once the trimmed text reaches mAlertLength characters,
        /// when mCbAlert is on.
        /// </summary>
        Color mMaxLengthBackColor = Color.Bisque;
        bool mCbRangeLength = false;
        int mAlertLength = 100;
        /// <summary>
        /// 1 keeps the current text when a new record is shown (DisplayData, EventNo_SetObjData).
        /// Any other value clears the text or refills it from the option template.
        /// </summary>
        int mKeepText = 0;
        CtrlLabelUsua mLabel = null;    //ラベル
        /// <summary>
        /// 0 puts the caption above the box, and any other value puts it to the left. The default
        /// is 1 (left).
        /// </summary>
        int mlblAlign = 1;
        /// <summary>
        /// When mIsOption is set, an emptied box is filled from this template by
        /// ShowOptionStrByEmptyFieldValue instead of being left blank. In this class only SetXML
        /// assigns mIsOption.
        /// </summary>
        string mOptionStr = "";
        bool mIsOption = false;
        int mMaxLengthChar = 50;
        int mMinLengthChar = 0;
        /// <summary>
        /// When false, ProcCanNotEdit covers the box with a read-only label overlay, and SetXML
        /// disables the box in view mode.
        /// </summary>
        bool mCanEdit = true;
        bool mIsHide = false;
        /// <summary>
        /// The normal box background, restored by TxtBox_KeyUp and DisplayData after the alert
        /// colour. It is set only by SetXML and ProcSetting.
        /// </summary>
        Color mTextBackColor;
        string mInitText = "";

        //閲覧優先ファイル
        bool mIsHasPubReadField = false;			//閲覧優先ファイルを保存しているか
        /// <summary>
        /// These read-priority settings are only kept and round-tripped through GetXML and SetXML
        /// in this class.
        /// </summary>
        string mPubReadField = "";					//閲覧優先ファイル
        bool mCanEditPubReadField = false;			//閲覧優先ファイル書込み可
        bool mCanEditReadField = false;				//自テンプレート閲覧優先書込み可
        /// <summary>
        /// Set by EventNo_ST_EvenjudgReadTableNameOP in DownCtrlEvent.
        /// </summary>
        string mGrp_ReadTableName = "";

        //編集不可の場合の表示用
        System.Windows.Forms.Label mShowDataLbl = null;
        /// <summary>
        /// The overlay used by ProcCanNotEdit: a scrolling panel docked inside TxtBox that holds an
        /// auto-sized label showing the text. Both are null while the control is editable.
        /// </summary>
        System.Windows.Forms.Panel mShowDataPnl = null;
        #endregion

        #region "プロパティ定義"
        //イベント
        public event EventHandler OnDeleteing
        {
            // Handlers added here are combined into OnDeleteingEvent and called once from Dispose
            // with this control as sender and null event arguments.
            add { OnDeleteingEvent += value; }
            remove { OnDeleteingEvent -= value; }
        }

        //番号
        public int SeekID
        {
            get { return mSeekID; }
            set { mSeekID = value; }
        }
        //テキスト入力ボックスの位置
        public int InPutTextTop
        {
            // These pass straight through to the container and the text box, with no caption
            // realignment and no overlay refresh. Callers that need either must call
            // ReSetLabelAlign or ProcCanNotEdit themselves.
            set { mInputText.Top = value; }
            get { return mInputText.Top; }
        }
        //テキスト値
        public string TextStr
        {
            set { mInputText.TxtBox.Text = value; }
            get { return mInputText.TxtBox.Text; }
        }
        //番号
        public int ID
        {
            set { mID = value; }
            get { return mID; }
        }
        //分類名
        public string LabelTextStr
        {
            set { mLabel.LabelText = value; }
            // The getter trims, so the leading padding added for NumLblLen is not returned.
            get { return mLabel.LabelText.Trim(); }
        }
        //参照するかどうか
        public bool IsHasPubReadField
        {
            get { return mIsHasPubReadField; }
            set { mIsHasPubReadField = value; }
        }
        public string UpdateField
        {
            get { return mUpdateField; }
            set { mUpdateField = value; }
        }
        public CtrlLabelUsua MLabel
        {
            get { return mLabel; }
        }
        public int NumLblLen
        {
            get { return mNumLblLen; }
            set
            {
                mNumLblLen = value;
                // The caption is right-aligned by left-padding it with spaces. Example: a caption
                // of "Name" (4 chars) with NumLblLen 6 becomes "  Name". With NumLblLen 3 the text
                // is left unchanged, untrimmed.
                if (mNumLblLen >= mLabel.GetControl().Text.Trim().Length)
                mLabel.GetControl().Text = new string(' ', mNumLblLen - mLabel.GetControl().Text.Trim().Length) + mLabel.GetControl().Text.Trim();
            }
        }
        #endregion

        #region "メニュー情報"
       /// <summary>
       /// A context-menu entry. name is the ToolStripItem.Name that aitem_Click and mcm_Opening
       /// switch on, and text is the caption shown to the user.
       /// </summary>
       struct MenuContext
       {
           public string name;
           public string text;
           public MenuContext(string _name, string _text)
           {
               this.name = _name;
               this.text = _text;
           }
       }

       /// <summary>
       /// CreateMenu builds the menu in this order. The entry named "Spliter" becomes a separator
       /// instead of a clickable item.
       /// </summary>
       MenuContext[] MenuContent = new MenuContext[]{
		new MenuContext("Delete", "削除"),
		new MenuContext("Change", "形式変更"),
        new MenuContext("BenInput", "ペン入力"),
		new MenuContext("Spliter", "-"),
		new MenuContext("Setting", "設定")
        };

       /// <summary>
       /// Pen input type passed to the PubFunction pen-input calls. ProcBenInput changes it and it
       /// is saved as BENINPUTTYPE.
       /// </summary>
       string mBenInputType = "ユーザ定義";
        #endregion

        #region "コンストラクタ、デストラクタ"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_parent">親MDIフォーム</param>
        /// <param name="_ClickPoint">親にClickされたポイント</param>
        public CtrlInputText(Control _parent, Point _ClickPoint)
        {
            try
            {
                // The mode is captured once here. Only EventNo_ChangeDesignView in DownCtrlEvent
                // refreshes it later.
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;

                mInputText = new InputText();
                mInputText.Parent = _parent;
                // The box is placed at the point where the parent was clicked. The label is
                // created at the same point and is moved beside the box by ReSetLabelAlign further
                // down.
                mInputText.Location = _ClickPoint;

                mInputText.mParentControl = _parent;

                mInputText.Font = PublicDef.Context.DefaFont;
                mInputText.ForeColor = PublicDef.Context.DefaForeColor;
                mInputText.TxtBox.BorderStyle = BorderStyle.Fixed3D;
                mInputText.TxtBox.TextAlign = HorizontalAlignment.Left;

                //ViewモードならEnabledは常にtrue
                if (!mEditMode) mInputText.EnabledEx = true;
                
                // The menu must exist before it is attached, because CreateMenu creates mcm on its
                // first call and a second call returns the same instance.
                CreateMenu();
                mInputText.ContextMenuStrip = mcm;
                mInputText.MouseDown += new MouseEventHandler(mInputText_MouseDown);
                mInputText.TxtBox.MouseDown += new MouseEventHandler(TxtBox_MouseDown);
                mInputText.TxtBox.Enter += new EventHandler(TxtBox_Enter);
                mInputText.LocationChanged += new EventHandler(mInputText_LocationChanged);
                mInputText.TxtBox.LocationChanged += new EventHandler(mInputText_LocationChanged);
                mInputText.TxtBox.KeyUp += new KeyEventHandler(TxtBox_KeyUp);
                mInputText.MouseMove += new MouseEventHandler(mInputText_MouseMove);
                mInputText.TxtBox.KeyPress += new KeyPressEventHandler(TxtBox_KeyPress);
                mInputText.TxtBox.LostFocus += new EventHandler(TxtBox_LostFocus);
                mInputText.ParentChanged += new EventHandler(mInputText_ParentChanged);
                mInputText.TxtBox.TextChanged += new EventHandler(TxtBox_TextChanged);

                // Taking the next value of the global MaxID gives the caption its own ID, separate
                // from mID, which SetXML or RemakeID set later.
                mLabel = new CtrlLabelUsua(_parent, _ClickPoint, false, false, false);
                PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                mLabel.ID = PublicDef.Context.MaxID; 
                mLabel.LabelText = "";
                mLabel.GetControl().Font = PublicDef.Context.DefaFont;
                 
                ReSetLabelAlign(mlblAlign);

                // The move handle is created last. It wraps mInputText, so the box must already
                // exist at this point.
                CreateMoveOpe();
            }
            catch (Exception err)
            {
                // Errors are logged and not rethrown. A failure part-way leaves the object only
                // partly built, for example with no label or move handle.
                CLog.Context.WriteLine(ModuleName, string.Format("Error at CtrlInputText, Message:{0}, Source:{1}, TargetSite:{2}",
                    err.Message, err.Source, err.TargetSite));
            }
        }

        void TxtBox_TextChanged(object sender, EventArgs e)
        {
            // In view mode with pen input available, every text change calls HideWCalcInputOpen
            // for this box's handle and pen input type.
            if (!mEditMode && PublicDef.Context.IsHasBenInput)
                PubFunction.Context.HideWCalcInputOpen(mInputText.Handle, mBenInputType);
        }

        void mInputText_LocationChanged(object sender, EventArgs e)
        {
            ReSetLabelAlign(mlblAlign);
        }
        void mInputText_ParentChanged(object sender, EventArgs e)
        {
            // The caption follows the box to any new parent so that the two stay in the same
            // coordinate space that ReSetLabelAlign relies on.
            mLabel.GetControl().Parent = mInputText.Parent;
        }
        //閲覧優先入力ボックス欄割り込み処理
        void TxtBox_LostFocus(object sender, EventArgs e)
        {
            //復活させる
            if (!mEditMode && PublicDef.Context.IsHasBenInput)
                PubFunction.Context.HideBenInputOpen(mInputText.Handle, this.mBenInputType);

            //未入力であれば処理しない
            if (mInputText.TxtBox.Text == "") return;
            // A non-empty box notifies listeners with the read and write field names. IsLostFocus
            // = true tells the handler that focus left, as opposed to the Enter key path in
            // TxtBox_KeyPress.
            if (OnCtrlEvent != null)
            {
                PublicDef.clsTblEventMeno memoinfoEx = new PublicDef.clsTblEventMeno();

                memoinfoEx.ReadFieldName = mReadField;
                memoinfoEx.WriteFieldName = mUpdateField;
                memoinfoEx.IsLostFocus = true;
                OnCtrlEvent(EventNo_EvenjudgRead, null, memoinfoEx, 0, this);
            }
        }
        //閲覧優先入力ボックス欄割り込み処理
        void TxtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Enter押下
            if (e.KeyChar == 13)
            {
                //復活させる
                if (!mEditMode && PublicDef.Context.IsHasBenInput)
                    PubFunction.Context.HideBenInputOpen(mInputText.Handle, this.mBenInputType);

                //未入力であれば処理しない
                if (mInputText.TxtBox.Text == "") return;
                // This is the same notification as on focus loss, but with IsLostFocus = false. It
                // is raised only for KeyChar 13 (carriage return) and only when the box is not
                // empty.
                if (OnCtrlEvent != null)
                {
                    PublicDef.clsTblEventMeno memoinfoEx = new PublicDef.clsTblEventMeno();

                    memoinfoEx.ReadFieldName = mReadField;
                    memoinfoEx.WriteFieldName = mUpdateField;
                    memoinfoEx.IsLostFocus = false;
                    OnCtrlEvent(EventNo_EvenjudgRead, null, memoinfoEx, 0, this);
                }
            }
        }
        #endregion

        /// <summary>
        /// の位置がかわったら
        /// </summary>
        /// <param name="sender">シグナルを発出したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        void mInputText_MouseMove(object sender, MouseEventArgs e)
        {
            ReSetLabelAlign(mlblAlign);//分類は入力ボックスが移動したら、位置調整必要
        }
        /// <summary>
        /// キー入力後の文字数チェック
        /// </summary>
        /// <param name="sender">シグナルを発出したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        void TxtBox_KeyUp(object sender, KeyEventArgs e)
        {
            //改行を除いた文字数で判定する
            string str = mInputText.TxtBox.Text.Trim();

            // tmips counts the characters removed as CR/LF pairs, so the cut below can convert a
            // limit on visible characters into a position in the real text.
            int tmips = 0;
            while (true)
            {//削除回数
                int i = str.IndexOf("\r\n");
                // The loop ends at the first search that returns 0 or -1, so a pair found at the
                // very start of the string is not removed.
                if (i > 0)
                {
                    str = str.Remove(i, "\r\n".Length);
                    tmips += "\r\n".Length;
                }
                else
                {
                    break;
                }
            }

            // Backspace (8), End, Home, the arrow keys (35–40) and Delete (46) skip both checks,
            // so moving the caret or deleting does not trigger a recolour or a cut.
            if (!(e.KeyValue == 8 || e.KeyValue == 35 || e.KeyValue == 36 || e.KeyValue == 37 || e.KeyValue == 38 ||
                e.KeyValue == 39 || e.KeyValue == 40 || e.KeyValue == 46))
            {
                //指定文字数以上(デフォルトは100)の場合にbackcolorを切り替える
                if (str.Trim().Length >= mAlertLength && mCbAlert == true)
                    mInputText.TxtBox.BackColor = mMaxLengthBackColor;
                else

                    mInputText.TxtBox.BackColor = mTextBackColor;

                //指定文字の範囲に限定する場合は自動的に制限する
                if (mCbRangeLength == true)
                {
                    //切りとり処理。
                    if (str.Trim().Length >= mMaxLengthChar)
                    {
                        // Worked example: the text "abc\r\ndef" gives str "abcdef" and tmips 2.
                        // With mMaxLengthChar 5, the length 6 is at least 5, so the text becomes
                        // Substring(0, 5 + 2) = "abc\r\nde", which is 5 visible characters.
                        mInputText.TxtBox.Text = mInputText.TxtBox.Text.Substring(0, mMaxLengthChar + tmips);
                        // After the cut the caret goes to the end of the text, because assigning
                        // Text moves it back to the start.
                        mInputText.TxtBox.SelectionStart = (mInputText.TxtBox.Text.Length - 1 >= 0) ? mInputText.TxtBox.Text.Length : 0; //制限数まできたら、最後にカーソル移動
                        mInputText.TxtBox.SelectionLength = 0;
                    }
                }
            }
        }

        /// <summary>
        /// フォーカスを得た時
        /// </summary>
        /// <param name="sender">シグナルを発出したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        void TxtBox_Enter(object sender, EventArgs e)
        {
            if (!mEditMode && PublicDef.Context.IsHasBenInput)
                PubFunction.Context.BenInputOpen(mInputText.Handle, this.mBenInputType, mInputText.TxtBox.Text);
        }

        void TxtBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (!mEditMode && PublicDef.Context.IsHasBenInput)
                PubFunction.Context.BenInputOpen(mInputText.Handle, this.mBenInputType, mInputText.TxtBox.Text);
        }

        /// <summary>
        /// マウス押下時の処理
        /// </summary>
        /// <param name="sender">シグナルを発出したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        void mInputText_MouseDown(object sender, MouseEventArgs e)
        {
            // A click on the container moves focus into the inner box first, so typing works
            // wherever the element is clicked.
            mInputText.TxtBox.Focus(); //フォーカスをTextboxに移動させる
            if (mEditMode)
            {
                //设计模式下则选择按下的控件为当前控件
                PublicDef.Context.CurCtrlSelect = this;
                // In design mode this control becomes the current selection, and the main form is
                // told by a window message so it can update the other selected controls.
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, WM_SELCTSAMECONTROL, IntPtr.Zero, IntPtr.Zero);
            }
        }
        /// <summary>
        /// 入力ボックスが選択された場合に通知を受け取る
        /// </summary>
        /// <param name="_sender">シグナルを発出したオブジェクト</param>
        /// <param name="_selected">選択状態</param>
        void mmoveope_Onselect(MoveOpe _sender, bool _selected)
        {
            // While this handle is selected, the main form stops the blinking selection timer, and
            // the timer starts again on deselection.
            if (_selected)
            {
                //選択中の可動子が点滅しないようにする
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, WM_CLOSE_SELECT_TIMER, IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                //選択中の可動子点滅再開させる
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, WM_START_SELECT_TIMER, IntPtr.Zero, IntPtr.Zero);
            }
        }
        
        #region "入力ボックスと分類の位置を調整"
        /// <summary>
        /// 入力ボックスと分類の位置を調整
        /// <param name="_Align">分類の配置フラグで、0：上、1：左</param>
        /// </summary>
        void ReSetLabelAlign(int _Align)
        {
            // The placement is chosen from mlblAlign. With 0 the caption sits 2 px above the box,
            // left edges aligned. Otherwise it ends 2 px left of the box and sits 4 px lower than
            // the box top.
            if (mlblAlign == 0)
            {
                mLabel.LabelLeft = GetControl().Left;
                mLabel.LabelTop = GetControl().Top - mLabel.GetControl().Height - 2;
            }
            else
            {
                mLabel.LabelLeft = GetControl().Left - mLabel.GetControl().Width - 2;
                mLabel.LabelTop = GetControl().Top + 4;
            }
        }
        #endregion
        #region "入力ボックスのプロパティを更新する"       
        /// <summary>
        /// 入力ボックスのプロパティを更新する
        /// </summary>
        void SetBorderstyle()
        {
            // Codes other than 0, 1 and 2 leave the current border unchanged.
            if (mborderstyle == 0) mInputText.TxtBox.BorderStyle = BorderStyle.Fixed3D;
            if (mborderstyle == 1) mInputText.TxtBox.BorderStyle = BorderStyle.FixedSingle;
            if (mborderstyle == 2) mInputText.TxtBox.BorderStyle = BorderStyle.None;
        }
        /// <summary>
        /// 入力ボックスのプロパティを更新する
        /// </summary>
        void SetTextBoxAlign()
        {
            // Codes other than 0, 1 and 2 leave the current alignment unchanged.
            if (mAlign == 0) mInputText.TxtBox.TextAlign = HorizontalAlignment.Left;
            if (mAlign == 1) mInputText.TxtBox.TextAlign = HorizontalAlignment.Center;
            if (mAlign == 2) mInputText.TxtBox.TextAlign = HorizontalAlignment.Right;
        }
        #endregion

        #region "可動子オブジェクト処理"
        /// <summary>
        ///可動子オブジェクト作成
        /// </summary>
        void CreateMoveOpe()
        {
            if (mEditMode == true)
            {
                // Created only in design mode. Its Onselect drives the blink-timer messages in
                // mmoveope_Onselect.
                mmoveope = new MoveOpe(mInputText, true, true);
                mmoveope.Onselect += new MoveOpe.OnSelectHandle(mmoveope_Onselect);
            }
        }
        /// <summary>
        ///可動子オブジェクト除去
        /// </summary>
        void DeleteMoveOpe()
        {
            // The field is set to null after Dispose, so a second call does nothing and
            // CreateMoveOpe can build a new handle later.
            if (mmoveope != null)
            {
                mmoveope.Dispose();
                mmoveope = null;
                GC.Collect();
            }
        }
        #endregion

        #region "Emptyの場合に選択文字列リストを表示"
        /// <summary>
        /// Emptyの場合に選択文字列リストを表示
        /// <param name="_OptionStr">選択文字列リスト</param>
        /// </summary>
        void ShowOptionStrByEmptyFieldValue(string _OptionStr)
        {
            // Each part produced by the split keeps the text before the last opening marker, and
            // the bracketed text is replaced by the same number of spaces. Example: "ab〔SM〕cd〔MD〕"
            // splits into "ab〔SM", "cd〔MD" and "", and produces "ab  cd  ". Parts without a marker
            // are dropped entirely.
            string outstr = "";
			//全体は〔SM〕〔MD〕のような形になる、split(〕)で分割して。
			//各要素の〔の位置を探して、その後ろの文字数だけスペースを挿入する
            foreach (string part in _OptionStr.Split('〕'))
            {
                if (part.Length == 0) continue;
                int markPosition = part.LastIndexOf(mbegsign);
                //該当「〔」が見つからない場合、Index=-1
                if (markPosition < 0) continue;
                // part.Length - markPosition - 1 is the number of characters after the marker. For
                // "ab〔SM" that is 5 - 2 - 1 = 2 spaces.
                string spaceStr = new string(' ', part.Length - markPosition - 1);
                outstr += part.Substring(0, markPosition) + spaceStr;
            }
            // The text goes through TextStr, so TxtBox events such as TextChanged fire as they do
            // for a typed change.
            TextStr = outstr;
        }
        #endregion

        #region "閲覧を抑制されている項目は、入力ボックスをラベルで覆う"
        /// <summary>
        /// 閲覧を抑制されている項目は、入力ボックスをラベルで覆う
        /// </summary>
        void ProcCanNotEdit()
        {
            //編集可能な場合、入力ボックスを覆うラベルを破棄する
            if (mCanEdit == true)
            {
                // When editable, any overlay is disposed and both fields are set to null, so a
                // later non-editable call builds new ones.
                if (mShowDataLbl != null) mShowDataLbl.Dispose();
                if (mShowDataPnl != null) mShowDataPnl.Dispose();
                mShowDataLbl = null;
                mShowDataPnl = null;
            }
            else
            {
                // Existing overlay controls are reused, so repeated calls (DisplayData,
                // DownCtrlEvent) only refresh the text and styling.
                if (mShowDataPnl == null) mShowDataPnl = new System.Windows.Forms.Panel();
                if (mShowDataLbl == null) mShowDataLbl = new System.Windows.Forms.Label();

                mShowDataPnl.AutoScroll = true;
                mInputText.TxtBox.ScrollBars = ScrollBars.None;
                // The panel is a child of the text box and fills it, so it covers the box exactly
                // and scrolls the label when the text is larger than the box.
                mShowDataPnl.Parent = mInputText.TxtBox;
                mShowDataPnl.Dock = DockStyle.Fill;

                //枠線の調整
                if (mInputText.TxtBox.BorderStyle == BorderStyle.Fixed3D)
                    mShowDataPnl.BorderStyle = BorderStyle.Fixed3D;
                else
                    mShowDataPnl.BorderStyle = mInputText.TxtBox.BorderStyle;

                // WinForms disables child controls of a disabled parent, so without this line the
                // docked panel and its scroll bars would be unusable. SetXML disables the box when
                // it is not editable in view mode.
                mInputText.TxtBox.Enabled = true;

                mShowDataLbl.Parent = mShowDataPnl;
                mShowDataLbl.TextAlign = ContentAlignment.MiddleLeft;
                mShowDataLbl.Location = new Point(0, 0);
                mShowDataLbl.Font = mInputText.TxtBox.Font;
                mShowDataLbl.ForeColor = mInputText.TxtBox.ForeColor;
                mShowDataLbl.BackColor = mInputText.TxtBox.BackColor;
                // The label takes a copy of the text at the time of the call. Callers must set the
                // box text first and call this afterwards, which is why DisplayData ends with a
                // call here.
                mShowDataLbl.Text = mInputText.TxtBox.Text;
                mShowDataLbl.TextAlign = ContentAlignment.TopLeft;
                mShowDataLbl.BorderStyle = BorderStyle.None;
                mShowDataLbl.AutoSize = true;
                // The covered box is taken out of the tab order so that keyboard navigation does
                // not land on the hidden box.
                mInputText.TxtBox.TabStop = false;
                mShowDataLbl.Invalidate();
            }
        }
        #endregion

        #region "ショートカットメニューを作成する"
        /// <summary>
        /// ショートカットメニューを作成する
        /// </summary>
        void CreateMenu()
        {
            try
            {
                // If the menu already exists the method returns at once, so calling it again never
                // adds duplicate items.
                if (mcm != null) return;

                mcm = new ContextMenuStrip();

                // In view mode the menu stays empty with no Opening handler, so the right-click
                // menu offers no design actions.
                if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode) return;
                mcm.Opening += new System.ComponentModel.CancelEventHandler(mcm_Opening);

                for (int i = 0; i < MenuContent.Length; i++)
                {
                    if (MenuContent[i].name != "Spliter")
                    {
                        ToolStripItem item = new ToolStripMenuItem(MenuContent[i].text);
                        item.Name = MenuContent[i].name;
                        mcm.Items.Add(item);
                        // All items share one handler, which tells them apart by item.Name taken
                        // from MenuContent.
                        item.Click += new EventHandler(aitem_Click);
                    }
                    else
                    {
                        mcm.Items.Add(new ToolStripSeparator());
                    }
                }
            }
            catch (System.Exception err)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}",
                    err.Message, err.Source, err.TargetSite));
            }


        }
        #endregion

        #region "ショートカットメニュー起動前処理"
        void mcm_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip f = sender as ContextMenuStrip;
            if (f == null) return;

            foreach (ToolStripItem t in f.Items)
            {
                ToolStripMenuItem ts = t as ToolStripMenuItem;
                if (ts == null) continue;

                // The pen input item is shown only when pen input is available. This is checked on
                // every opening, so the item tracks the current state.
                if (ts.Name.Equals("BenInput")) 
                    ts.Visible = PublicDef.Context.IsHasBenInput;

            }
        }
        #endregion

        #region "ショートカットメニュー"
        /// <summary>
        /// ショートカットメニュー
        /// </summary>
        /// <param name="sender">シグナルを発出したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        void aitem_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast fails for separators and other item types, and in that case nothing
                // happens.
                ToolStripMenuItem f = sender as ToolStripMenuItem;
                if (f == null) return;
                switch (f.Name)
                {
                    case "Delete":
                        ProcDelete();
                        break;
                    case "Change":
                        //メセージ送信をテキスト入力ボックスシグナルに発送し、相応な切り替え処理を実行する
                        if (OnCtrlEvent != null) OnCtrlEvent(EventNo_ChangeShape, null, new PublicDef.clsTblEventMeno(), 1, this);
                        break;
                    case "BenInput":
                        ProcBenInput();
                        break;
                    case "Setting":
                        // TabIndex is clamped to 9999 before the dialog sees it. SetXML treats
                        // 9999 or more as "not in tab order".
                        if (mInputText.TxtBox.TabIndex > 9999)
                        {
                            mInputText.TxtBox.TabIndex = 9999;
                        }
                        ProcSetting();
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception err)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}",
                    err.Message, err.Source, err.TargetSite));
            }
        }
        /// <summary>
        /// 削除
        /// </summary>
        public void ProcDelete()
        {
            // Deletion is a full Dispose: the move handle is removed, OnDeleteing listeners are
            // notified, and the box and caption are destroyed.
            Dispose();
        }
        /// <summary>
        /// ﾍﾟﾝ入力ﾀｲﾌﾟ
        /// </summary>
        public void ProcBenInput()
        {
            try
            {
                PropertyBenInputType propertyBenInput = new PropertyBenInputType();
                propertyBenInput.BenInputType = mBenInputType;
                // The pen input type changes only on OK. The dialog is disposed in both cases, but
                // an exception skips that Dispose and is swallowed silently.
                if (propertyBenInput.ShowDialog() == DialogResult.OK)
                {
                    mBenInputType = propertyBenInput.BenInputType;
                }
                propertyBenInput.Dispose();
            }
            catch (Exception)
            {
            }
}
        /// <summary>
        /// 設定
        /// </summary>
        void ProcSetting()
        {
            try
            {
                PropertyInputText propertyInputText = new PropertyInputText();
                propertyInputText.TextForeColor = mInputText.ForeColor;
                propertyInputText.TextBackColor = mInputText.TxtBox.BackColor;
                propertyInputText.BackColor2 = mMaxLengthBackColor;
                propertyInputText.TextFont = mInputText.Font;
                // A count of 0 or less is reset to 10 before the dialog sees it, and the reset
                // persists even if the dialog is cancelled.
                if (mCharCount <= 0) mCharCount = 10;
                propertyInputText.CharCount = mCharCount;
                propertyInputText.RowCount = mRowCount;
                propertyInputText.MyInpAtr = mImeType;
                propertyInputText.MTabIndex = mInputText.TxtBox.TabIndex;
                propertyInputText.BorderStyle = mborderstyle;
                propertyInputText.TextAlign = mAlign;
                propertyInputText.ID = mID;
                propertyInputText.LstReadTable = mlstreadtable;
                propertyInputText.LstUpdateTable = mlstupdatetable;
                propertyInputText.MustCount = mCbmustcount;
                propertyInputText.NumMustCount = mMustInputLength;
                propertyInputText.CheckIme = mcbime;
                propertyInputText.MustInput = mmustinput;
                propertyInputText.MMaxLength = mMaxLengthChar;
                propertyInputText.MinLengthChar = mMinLengthChar;
                propertyInputText.CbRangeLength = mCbRangeLength;
                propertyInputText.AlertLength = mAlertLength;
                // The int 0/1 flag is exposed as a bool to the dialog and converted back after OK.
                propertyInputText.KeepText = mKeepText == 1 ? true : false;
                propertyInputText.CbAlertValue = mCbAlert;
                propertyInputText.lblAlign = mlblAlign;
                propertyInputText.TitileCapture = mLabel.GetText(mLabel.LabelText);
                propertyInputText.LabelBackColor = mLabel.GetControl().BackColor;
                propertyInputText.LabelFont = mLabel.GetControl().Font;
                propertyInputText.LabelForeColor = mLabel.GetControl().ForeColor;
                propertyInputText.OptionStr = mOptionStr;
                propertyInputText.CanEdit = mCanEdit;
                propertyInputText.InitText = mInitText;
                propertyInputText.IsHide = mIsHide;
                propertyInputText.NumLblLen = mNumLblLen;
                if (propertyInputText.ShowDialog() == DialogResult.OK)
                {
                    mInputText.ForeColor = propertyInputText.TextForeColor;
                    mInputText.TxtBox.ForeColor = propertyInputText.TextForeColor;
                    mInputText.BackColor = propertyInputText.TextBackColor;
                    mInputText.TxtBox.BackColor = propertyInputText.TextBackColor;
                    // The normal background is saved again from the new choice, so KeyUp and
                    // DisplayData restore the colour the user just picked.
                    mTextBackColor = mInputText.TxtBox.BackColor;
                    mMaxLengthBackColor = propertyInputText.BackColor2;
                    mInputText.Font = propertyInputText.TextFont;
                    mInputText.TxtBox.Font = propertyInputText.TextFont;
                    mCharCount = propertyInputText.CharCount;
                    mRowCount = propertyInputText.RowCount;
                    mImeType = propertyInputText.MyInpAtr;
                    mInputText.TxtBox.TabIndex = propertyInputText.MTabIndex;
                    mCbmustcount = propertyInputText.MustCount;
                    mMustInputLength = propertyInputText.NumMustCount;
                    mcbime = propertyInputText.CheckIme;
                    mmustinput = propertyInputText.MustInput;
                    mMaxLengthChar = propertyInputText.MMaxLength;
                    mMinLengthChar = propertyInputText.MinLengthChar;
                    mCbRangeLength = propertyInputText.CbRangeLength;
                    mAlertLength = propertyInputText.AlertLength;
                    //単行の場合、スクロールバーを使用しない
                    if (mRowCount <= 1) mInputText.TxtBox.ScrollBars = ScrollBars.None;
                    // Must follow the mImeType update above. MyInpAtr is assigned first so that
                    // SetupIme sees the newly chosen input attribute.
                    mInputText.MyInpAtr = mImeType;
                    mInputText.SetupIme();

                    mborderstyle = propertyInputText.BorderStyle;
                    mAlign = propertyInputText.TextAlign;
                    mInputText.RowCount = mRowCount;
                    mInputText.CharCount = mCharCount;
                    // RowCount and CharCount are stored on the InputText before SetTextSize
                    // recomputes the box size from them.
                    mInputText.SetTextSize(mCharCount, mRowCount);
                    mKeepText = propertyInputText.KeepText ? 1 : 0;
                    mCbAlert = propertyInputText.CbAlertValue;
                    mlblAlign = propertyInputText.lblAlign;

                    // The caption text changes its width, so the padding, the placement and
                    // ProcISHORIZONTAL must run after the caption properties are set.
                    mLabel.LabelText = propertyInputText.TitileCapture;
                    mLabel.GetControl().BackColor = propertyInputText.LabelBackColor;
                    mLabel.GetControl().Font = propertyInputText.LabelFont;
                    mLabel.GetControl().ForeColor = propertyInputText.LabelForeColor;

                    mNumLblLen = propertyInputText.NumLblLen;
                    // The padding is the same as in the NumLblLen setter, applied here because the
                    // field is assigned directly and not through the property.
                    if (mNumLblLen >= mLabel.GetControl().Text.Trim().Length)
                        mLabel.GetControl().Text = new string(' ', mNumLblLen - mLabel.GetControl().Text.Trim().Length) + mLabel.GetControl().Text.Trim();

                    //入力ボックスと分類の位置を調整
                    ReSetLabelAlign(mlblAlign);

                    //分類の改行属性を再設定する
                    mLabel.ProcISHORIZONTAL(mLabel.LabelText);

                    // These read mborderstyle and mAlign, so they must run after both fields are
                    // updated from the dialog.
                    SetBorderstyle();
                    SetTextBoxAlign();
                    mOptionStr = propertyInputText.OptionStr;
                    mCanEdit = propertyInputText.CanEdit;
                    mInitText = propertyInputText.InitText;
                    // Confirming the dialog replaces the current text with the initial text.
                    mInputText.TxtBox.Text = mInitText;
                    mIsHide = propertyInputText.IsHide;
                }
                propertyInputText.Dispose();
            }
            catch (System.Exception err)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at ProcSetting, Message:{0}, Source:{1}, TargetSite:{2}",
                    err.Message, err.Source, err.TargetSite));
            }
        }
        #endregion

        #region "XMLn保存する"
        /// <summary>
        /// XMLへ保存する
        /// </summary>
        /// <returns>XMLドキュメント構造ポインタ</returns>
        public XmlNode GetXML()
        {
            // Every field that SetXML reads is written here, and the tag names in both methods
            // must match. The width and height come from TxtBox, while the position comes from the
            // container.
            XMLNodeOpe XMLDoc = new XMLNodeOpe("InputText");
            XmlNode root = XMLDoc.RootNode;
            XMLDoc.AddChildNode(root, "LEFT", mInputText.Left.ToString());
            XMLDoc.AddChildNode(root, "TOP", mInputText.Top.ToString());
            XMLDoc.AddChildNode(root, "WIDTH", mInputText.TxtBox.Width.ToString());
            XMLDoc.AddChildNode(root, "HEIGHT", mInputText.TxtBox.Height.ToString());
            XMLDoc.AddChildNode(root, "FORECOLOR", mInputText.ForeColor);
            XMLDoc.AddChildNode(root, "BACKCOLOR", mInputText.BackColorEx);
            XMLDoc.AddChildNode(root, "BACKCOLOR2", mMaxLengthBackColor);
            XMLDoc.AddChildNode(root, "FONT", mInputText.Font);
            XMLDoc.AddChildNode(root, "CHARCOUNT", mCharCount.ToString());
            XMLDoc.AddChildNode(root, "ROWCOUNT", mRowCount.ToString());
            XMLDoc.AddChildNode(root, "MAXLENGTH", mMaxLengthChar.ToString());
            XMLDoc.AddChildNode(root, "MINLENGTH", mMinLengthChar.ToString());
            XMLDoc.AddChildNode(root, "IMETYPE", mImeType.ToString());
            XMLDoc.AddChildNode(root, "TABINDEX", mInputText.TxtBox.TabIndex.ToString());
            XMLDoc.AddChildNode(root, "READFIELDNAME", mReadField);
            XMLDoc.AddChildNode(root, "UPDATEFIELDNAME", mUpdateField);
            XMLDoc.AddChildNode(root, "BORDERSTYLE", mborderstyle.ToString());
            XMLDoc.AddChildNode(root, "TEXTALIGN", mAlign.ToString());
            XMLDoc.AddChildNode(root, "ID", mID.ToString());
            // These three flags are saved with bool.ToString() and read back with ReadBoolean,
            // while the other flags are saved as "1"/"0" and read with ReadValue. Changing one
            // side requires changing the other.
            XMLDoc.AddChildNode(root, "MUSTCOUNT", mCbmustcount.ToString());
            XMLDoc.AddChildNode(root, "NUMMUSTCOUNT", mMustInputLength.ToString());
            XMLDoc.AddChildNode(root, "CBIME", mcbime.ToString());
            XMLDoc.AddChildNode(root, "MUSTINPUT", mmustinput.ToString());
            XMLDoc.AddChildNode(root, "CBMAXLENGTH", mCbRangeLength == true ? "1" : "0");
            XMLDoc.AddChildNode(root, "ALERTLENGTH", mAlertLength.ToString());
            XMLDoc.AddChildNode(root, "CBALERT", mCbAlert == true ? "1" : "0");
            XMLDoc.AddChildNode(root, "KEEPTEXT", mKeepText.ToString());
            XMLDoc.AddChildNode(root, "LBLALIGN", mlblAlign.ToString());
            // The caption's horizontal state is saved as "1"/"0". SetXML treats a missing or empty
            // value as horizontal.
            XMLDoc.AddChildNode(root, "ISHORIZONTAL", mLabel.ISHorizontal ? "1" : "0");
            XMLDoc.AddChildNode(root, "LBLCAPTION", mLabel.GetText(mLabel.LabelText));
            XMLDoc.AddChildNode(root, "LBLFONT", mLabel.GetControl().Font);
            XMLDoc.AddChildNode(root, "LBLFORECOLOR", mLabel.GetControl().ForeColor);
            XMLDoc.AddChildNode(root, "LBLBACKCOLOR", mLabel.GetControl().BackColor);
            XMLDoc.AddChildNode(root, "ISOPTION", mIsOption == true ? "1" : "0");
            XMLDoc.AddChildNode(root, "OPTIONSTR", mOptionStr);
            XMLDoc.AddChildNode(root, "CANEDIT", mCanEdit == true ? "1" : "0");
            XMLDoc.AddChildNode(root, "ISHIDE", mIsHide == true ? "1" : "0");
            XMLDoc.AddChildNode(root, "INITTEXT", mInitText);
            
            XMLDoc.AddChildNode(root, "ISHASPUBREADFIELD", mIsHasPubReadField == true ? "1" : "0");
            XMLDoc.AddChildNode(root, "PUBREADFIELD", mPubReadField);
            XMLDoc.AddChildNode(root, "CANEDITPUBREADFIELD", mCanEditPubReadField == true ? "1" : "0");
            XMLDoc.AddChildNode(root, "CANEDITREADFIELD", mCanEditReadField == true ? "1" : "0");
            XMLDoc.AddChildNode(root, "NUMLBLLEN", mNumLblLen.ToString());
            XMLDoc.AddChildNode(root, "BENINPUTTYPE", mBenInputType);
            return root;
        }
        #endregion
        #region "GETXML実装"
        /// <summary>
        /// XMLからInputTextオブジェクト生成を実現する
        /// <param name="_root">ポインタXML (InputTextノードから)を指向した</param>
        /// <param name="_parent">親フォーム</param>
        /// </summary>
        public void SetXML(XmlNode _root, Control _parent)
        {
            try
            {
                // A node that is not an "InputText" node is ignored without any error.
                if (!_root.Name.Equals("InputText")) return;

                int left = XMLOperate.Context.ReadValue(_root["LEFT"]);
                int top = XMLOperate.Context.ReadValue(_root["TOP"]);
                // Position and size are read now but applied only near the end, after the row and
                // character counts, so the saved size wins over any size those counts would set.
                Size size = new Size(XMLOperate.Context.ReadValue(_root["WIDTH"]), XMLOperate.Context.ReadValue(_root["HEIGHT"]));
                mInputText.ForeColor = XMLOperate.Context.ReadColor(_root["FORECOLOR"]);
                mInputText.BackColorEx = XMLOperate.Context.ReadColor(_root["BACKCOLOR"]);
                // The saved background also becomes the normal colour that the alert logic
                // restores.
                mTextBackColor = mInputText.BackColorEx;
                mMaxLengthBackColor = XMLOperate.Context.ReadColor(_root["BACKCOLOR2"]);
                mInputText.Font = XMLOperate.Context.ReadFont(_root["FONT"]);
                mCharCount = XMLOperate.Context.ReadValue(_root["CHARCOUNT"]);
                mRowCount = XMLOperate.Context.ReadValue(_root["ROWCOUNT"]);
                mImeType = XMLOperate.Context.ReadText(_root["IMETYPE"]);
                mInputText.TxtBox.TabIndex = XMLOperate.Context.ReadValue(_root["TABINDEX"]);
                // The container takes the same tab position as its inner box.
                mInputText.TabIndex = mInputText.TxtBox.TabIndex;
                mReadField = XMLOperate.Context.ReadText(_root["READFIELDNAME"]);
                mUpdateField = XMLOperate.Context.ReadText(_root["UPDATEFIELDNAME"]);
                mborderstyle = XMLOperate.Context.ReadValue(_root["BORDERSTYLE"]);
                mAlign = XMLOperate.Context.ReadValue(_root["TEXTALIGN"]);
                mID = XMLOperate.Context.ReadValue(_root["ID"]);
                // For "1"/"0" flags only 1 means true, so a missing node or any other value gives
                // false.
                mCbRangeLength = XMLOperate.Context.ReadValue(_root["CBMAXLENGTH"]) == 1 ? true : false;
                mMaxLengthChar = XMLOperate.Context.ReadValue(_root["MAXLENGTH"]);
                mMinLengthChar = XMLOperate.Context.ReadValue(_root["MINLENGTH"]);
                mAlertLength = XMLOperate.Context.ReadValue(_root["ALERTLENGTH"]);
                mCbAlert = XMLOperate.Context.ReadValue(_root["CBALERT"]) == 1 ? true : false;
                mIsHide = XMLOperate.Context.ReadValue(_root["ISHIDE"]) == 1 ? true : false;
                mKeepText = XMLOperate.Context.ReadValue(_root["KEEPTEXT"]);
                mlblAlign = XMLOperate.Context.ReadValue(_root["LBLALIGN"]);
                string ISHorizontal = XMLOperate.Context.ReadText(_root["ISHORIZONTAL"]);
                string cbCanEdit = XMLOperate.Context.ReadText(_root["CANEDIT"]);

                mInitText = XMLOperate.Context.ReadText(_root["INITTEXT"]);


                mIsHasPubReadField = (XMLOperate.Context.ReadValue(_root["ISHASPUBREADFIELD"])) == 1? true:false;
                mPubReadField = XMLOperate.Context.ReadText(_root["PUBREADFIELD"]);
                mCanEditPubReadField = (XMLOperate.Context.ReadValue(_root["CANEDITPUBREADFIELD"])) == 1? true:false;
                mCanEditReadField = (XMLOperate.Context.ReadValue(_root["CANEDITREADFIELD"])) == 1? true:false;
                mNumLblLen = XMLOperate.Context.ReadValue(_root["NUMLBLLEN"]);
                mBenInputType = XMLOperate.Context.ReadText(_root["BENINPUTTYPE"]);

                // A missing or empty CANEDIT means editable, and otherwise only "1" means
                // editable.
                if (string.IsNullOrEmpty(cbCanEdit)) mCanEdit = true;
                else
                {
                    mCanEdit = cbCanEdit == "1" ? true : false;
                }

                // A missing or empty ISHORIZONTAL defaults to horizontal, before ProcISHORIZONTAL
                // is applied to the caption below.
                if (string.IsNullOrEmpty(ISHorizontal)) mLabel.ISHorizontal = true;
                else
                {
                    if (ISHorizontal.Equals("1")) mLabel.ISHorizontal = true;
                    else mLabel.ISHorizontal = false; 
                }
                
                // The caption is read with ReadSpaceText, and ProcISHORIZONTAL is applied after
                // the text so it works on the restored caption.
                mLabel.LabelText = XMLOperate.Context.ReadSpaceText(_root["LBLCAPTION"]);
                mLabel.ProcISHORIZONTAL(mLabel.LabelText);
                mLabel.GetControl().ForeColor = XMLOperate.Context.ReadColor(_root["LBLFORECOLOR"]);
                mLabel.GetControl().BackColor = XMLOperate.Context.ReadColor(_root["LBLBACKCOLOR"]);
                mLabel.GetControl().Font = XMLOperate.Context.ReadFont(_root["LBLFONT"]);
                mIsOption = XMLOperate.Context.ReadValue(_root["ISOPTION"]) == 1 ? true : false;
                mOptionStr = XMLOperate.Context.ReadText(_root["OPTIONSTR"]);

                //必須入力属性
                mCbmustcount = XMLOperate.Context.ReadBoolean(_root["MUSTCOUNT"]);
                mMustInputLength = XMLOperate.Context.ReadValue(_root["NUMMUSTCOUNT"]);
                mcbime = XMLOperate.Context.ReadBoolean(_root["CBIME"]);
                mmustinput = XMLOperate.Context.ReadBoolean(_root["MUSTINPUT"]);

                //XMLファイルIDを最大値に更新する
                if (mID > PublicDef.Context.MaxID) PublicDef.Context.MaxID = mID;

                // Loading always replaces the box text with the saved initial text.
                mInputText.TxtBox.Text = mInitText;
                mInputText.TxtBox.BackColor = mInputText.BackColorEx;
                mInputText.TxtBox.Font = mInputText.Font;
                mInputText.TxtBox.ForeColor = mInputText.ForeColor;
                // The inner box takes the container's current size here. The container is then
                // resized to the saved size a few lines below.
                mInputText.TxtBox.Size = mInputText.Size;
                mInputText.MyInpAtr = mImeType;
                mInputText.SetupIme();
                SetBorderstyle();
                SetTextBoxAlign();


                mInputText.RowCount = mRowCount;
                mInputText.CharCount = mCharCount;
                //InputText大きさはTextboxの大きさと絶えずに対応することがあるので、リロードから
                mInputText.Size = size;//必ずTextDimのサイズを指定することよりも優先されるように

                // A tab index of 9999 or more removes both the container and the box from the tab
                // order. Example: 10000 becomes 9999 on the container, and neither control is a
                // tab stop.
                if (mInputText.TxtBox.TabIndex >= 9999)
                {
                    mInputText.TabIndex = 9999;
                    mInputText.TabStop = false;
                    mInputText.TxtBox.TabStop = false;
                }
                //単行の場合、スクロールバーを閉じる
                if (mRowCount <= 1)
                {
                    // One row or fewer forces a single-line box with no scroll bars.
                    mInputText.TxtBox.Multiline = false;
                    mInputText.TxtBox.ScrollBars = ScrollBars.None;
                }
                mInputText.Left = left;
                mInputText.Top = top;

                //編集不可かつ閲覧モードの場合、入力ボックスを無効にする
                if (mCanEdit == false && mEditMode == false) mInputText.TxtBox.Enabled = false;

                // The caption is placed after Left and Top are restored, because its position is
                // derived from the box.
                ReSetLabelAlign(mlblAlign);
                // Hidden elements are hidden only in view mode. In design mode both the box and
                // the caption stay visible so they can still be edited.
                if (mEditMode == false && mIsHide == true)
                {
                    mInputText.Visible = false;
                    mLabel.GetControl().Visible = false;
                }
                else
                {
                    mInputText.Visible = true;
                    mLabel.GetControl().Visible = true;
                }
            }
            catch (System.Exception err)
            {
                // Errors are logged and not rethrown. Fields already read before the failure keep
                // their new values.
                CLog.Context.WriteLine(ModuleName, string.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}",
                    err.Message, err.Source, err.TargetSite));
            }
        }
        #endregion

        #region "インターフェース実装"

        #region "IDisposable要素実装"
        /// <summary>
        /// 処理可能なクリーン
        /// </summary>
        public void Dispose()
        {
            //キャンセル割当
            DeleteMoveOpe();
            //MainFrame delete
            if (OnDeleteingEvent != null) OnDeleteingEvent(this, null);
            //dispose
            mInputText.Dispose();
            // The caption is disposed together with the box, after OnDeleteing listeners have run.
            mLabel.Dispose();
            // GC.SuppressFinalize only affects this object's finalizer. The controls are disposed
            // explicitly above.
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// InputTextへのアクセス
        /// </summary>
        /// <returns>InputTextオブジェクトポインタ</returns>
        public Control GetControl()
        {
            // Callers position and parent the container returned here. The caption is kept in step
            // through the LocationChanged and ParentChanged handlers.
            return mInputText;
        }

        #region "Lebal取得処理"
        public string GetLabelTextStr()
        {
            return mLabel.LabelText.Trim();
        }
        #endregion

        #region "ICtrlData要素実装"
        /// <summary>
        /// テキスト入力ボックスの表示データを修正し、対応するデータフィールドを成長させる
        /// <param name="updateitem">更新データテキスト入力ボックスの態勢</param>
        /// </summary>
        public void DisplayData(DisplayDataItem updateitem)
        {
            // Each record starts from the normal background, removing any alert colour left over
            // from the previous record.
            mInputText.TxtBox.BackColor = mTextBackColor;

            //KeepTextの値が1の場合は、前テキスト入力ボックスの値を継承する
            //Empty属性の場合
            if (mKeepText != 1 && mIsOption == false)
            {
                // When text is not kept, the box is cleared, or filled from the option template
                // when mIsOption is set, before the new row is applied.
                mInputText.TxtBox.Text = "";
                ProcCanNotEdit();
            }
            //Optionプロパティの場合
            if (mKeepText != 1 && mIsOption == true)
            {
                ShowOptionStrByEmptyFieldValue(mOptionStr);
                ProcCanNotEdit();
            }

            // A negative row index stops after the reset, so the box stays empty or shows the
            // option template.
            if (updateitem.RowIndex < 0) return;
            // An index past the end is clamped to the last row, and the caller's item is changed.
            // Example: with 3 rows, RowIndex 5 becomes 2.
            if (updateitem.RowIndex >= PublicDef.Context.LstCSVData.Count) updateitem.RowIndex = PublicDef.Context.LstCSVData.Count - 1;

            try
            {
                //更新フィールドが設定されている場合
                if (!string.IsNullOrEmpty(mUpdateField)) mInputText.TxtBox.Text = PubFunction.Context.GetOneFieldData(updateitem.RowIndex, UpdateField);
            }
            catch { }

            // The overlay is refreshed last, so a non-editable box shows the text loaded for this
            // row.
            ProcCanNotEdit();
        }

        /// <summary>
        /// オブジェクトのクラスはクラスと呼ばれるセットの中でインスタンス化オブジェクトの詳細情報を更新します
        /// <return>クラスオブジェクトオブジェクトポインタ</return>
        /// </summary>
        public UpdateDataItem[] GetUpdateDataItems()
        {
            List<UpdateDataItem> lstuddata = new List<UpdateDataItem>();

            // An empty array comes back when no update field is set or the container is disabled.
            // Otherwise exactly one item is returned.
            if (!string.IsNullOrEmpty(mUpdateField) && mInputText.Enabled)
            {
                // The trimmed text is written. The validation settings copied below travel with
                // the item so the receiver can check them, with CheckSender pointing back to this
                // control.
                UpdateDataItem aitem = new UpdateDataItem(mUpdateField, mInputText.TxtBox.Text.Trim(), UpdateDataItem.ItemType.String, -1);
                aitem.IsCheckMust = mmustinput;
                aitem.MustInputLength = mMustInputLength;
                aitem.CbRangeLength = mCbRangeLength;
                aitem.MaxInputLength = mMaxLengthChar;
                aitem.MinInputLength = mMinLengthChar;
                aitem.CBMustCount = mCbmustcount;
                aitem.CheckSender = this;
                aitem.IsHaveIme = mcbime;
                aitem.ImeStr = mImeType.ToString();
                aitem.ID = mID;
                aitem.TextStr = mInputText.TxtBox.Text.Trim();
                aitem.SeekID = mSeekID;
                lstuddata.Add(aitem);
            }

            return lstuddata.ToArray();
        }
        #endregion

        #region "IDBOperater 要素実装"
        /// <summary>
        /// 操作可能なテーブル一覧取得
        /// <param name="lsttable">クラスオブジェクトテーブルを受け入れます。ポインタ</param>
        /// </summary>
        public void GetTableList(GetTableList lsttable)
        {
            // Only the list references are stored. The read and update lists are later handed to
            // the settings dialog.
            mlstreadtable = lsttable.LstReadTable;
            mlstupdatetable = lsttable.LstUpdateTable;
            mlstlisttable = lsttable.LstListTable;
        }
        #endregion
        #region "ICopyOperation 要素実体"
        /// <summary>
        /// 移動対象操作オブジェクト対応、証明する必要があります
        /// <return>ターゲットオブジェクトで、シリーズナンバーを指すことができます</return>
        /// </summary>
        public int GetSeekID()
        {
            return mSeekID;
        }
        /// <summary>
        /// 対象物の対処可能な、読譲受人の性質、表現段階に出力することができます
        /// <param name="displaytextstr">取得したテキスト</param>
        /// </summary>
        public void DisplayData(DispComponentTextStr displaytextstr)
        {
            if (displaytextstr.ID == mID)
            {
                // A null text is replaced with "" on the caller's object before it is trimmed.
                // Items for other IDs are ignored.
                if (displaytextstr.TextStr == null) displaytextstr.TextStr = "";
                mInputText.TxtBox.Text = displaytextstr.TextStr.Trim();
            }
        }
        /// <summary>
        /// 切割払われて対処可能な<文字列>返還パラメータ配置
        /// <return>切割払われて対処可能な<文字列>構造ポインタ</return>
        /// </summary>
        public GetComponentTextStr[] GetData()
        {
            List<GetComponentTextStr> lstComponent = new List<GetComponentTextStr>();

            // The one entry returned carries the untrimmed text, unlike GetUpdateDataItems and
            // GetObjectDataItems, which trim it.
            GetComponentTextStr aComponent = new GetComponentTextStr(mID, mInputText.TxtBox.Text, 1);
            lstComponent.Add(aComponent);
            return lstComponent.ToArray();
        }
        #endregion

        #region "ICtrlSelect要素製作"
        public void SelectCtrl(bool _value)
        {
            // Without a move handle (view mode) selection requests are ignored. SetSelect is
            // called only when the state actually changes.
            if (mmoveope == null) return;
            if (_value == true && mmoveope.IsSelected == false)
            {
                mmoveope.SetSelect(true);
            }
            else if (_value == false && mmoveope.IsSelected == true)
            {
                mmoveope.SetSelect(false);
            }
        }

        public bool IsSelected()
        {
            // In view mode, with no move handle, the control always reports not selected.
            if (mmoveope != null) return mmoveope.IsSelected;
            else return false;
        }
        #endregion

        #region "ID付け替え"
        public void RemakeID()
        {
            //ﾕﾆｰｸなIDを再生し、ペースト操作を実現する
            PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
            // A new ID from the global counter replaces mID, so a pasted copy does not share its
            // source's ID. The caption's ID is not changed.
            mID = PublicDef.Context.MaxID;
        }
        #endregion

        #region "ICtrlEvent要素実装"

        /// <summary>
        /// オブジェクトが特異値に回答することができるのイベントかどうか
        /// </summary>
        public event CtrlEvent OnCtrlEvent;

        /// <summary>
        /// コントロールメッセージ処理
        /// </summary>
        public void DownCtrlEvent(int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj)
        {
            //ﾚｲﾔｰ切替
            if (EventNo == EventNo_SetBackGroundColor_EX)
            {
                // memoinfo must be a clsTblEventMeno or null, because any other type makes the
                // cast throw.
                PublicDef.clsTblEventMeno tblEventMemoInfo = (PublicDef.clsTblEventMeno)memoinfo;
                if (tblEventMemoInfo != null)
                {
                    //LabelのBackColorを設定する
                    mLabel.GetControl().BackColor = tblEventMemoInfo.ChildBackColor;
                }
            }
            else if (EventNo == EventNo_ST_EvenjudgReadTableNameOP)
            {
                //閲覧優先ファイル追加処理
                PublicDef.clsTblEventMeno tblEventMemoInfo = (PublicDef.clsTblEventMeno)memoinfo;
                if (tblEventMemoInfo != null)
                {
                    // The read table group name is stored and the method returns when memo info is
                    // present. Without memo info, control falls through to the second chain below.
                    mGrp_ReadTableName = tblEventMemoInfo.Grp_ReadTableName;
                    return;
                }
            }
            // This second chain is checked separately from the one above, so
            // EventNo_SetBackGroundColor_EX reaches it too but matches nothing here.
            if (EventNo == EventNo_SetObjData)
            {
                // A new record clears the text unless it is kept or filled from an option
                // template. The overlay is refreshed in both cases.
                if (mKeepText != 1 && !mIsOption) mInputText.TxtBox.Text = "";
                ProcCanNotEdit();
            }
            else if (EventNo == EventNo_JudgSelecttwo)
            {
                // For this event sendobjtype carries a target element ID and sendobj carries the
                // text, so only the element whose ID matches takes the string.
                if (mID == sendobjtype)
                {
                    mInputText.TxtBox.Text = (string)sendobj;
                    ProcCanNotEdit();
                }
            }
            else if (EventNo == EventNo_ChangeDesignView)
            {
                // A mode switch re-reads the mode and round-trips all settings through GetXML and
                // SetXML, so visibility, enabling and tab order are recomputed for the new mode.
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
                //一時的な画面を切り替えることによって
                //XML再入力
                SetXML(GetXML(), GetControl().Parent);
                ProcCanNotEdit();
                // With sendobjtype 1, the menu and move handle are removed and editable boxes are
                // enabled in view mode. With any other value, the box is disabled, reset to its
                // initial text, and the menu and move handle are restored.
                if (sendobjtype == 1)
                {
                    if (mCanEdit == true && mEditMode == false) mInputText.TxtBox.Enabled = true;
                    mInputText.ContextMenuStrip = null;
                    DeleteMoveOpe();
                }
                else
                {
                    mInputText.TxtBox.Enabled = false;
                    mInputText.TxtBox.Text = mInitText;
                    mInputText.ContextMenuStrip = mcm;
                    CreateMoveOpe();
                }
            }
            else if (EventNo == EventNo_PitchOFF_Judge)
            {
                 //メモ情報が無ければ、直接リターンする
                    PublicDef.clsTblEventMeno tblEventMemoInfo = (PublicDef.clsTblEventMeno)memoinfo;
                    // Without memo info nothing is done. Otherwise, when ProcMouseDragRectange
                    // returns true, EventNo_DeleteHilColor is raised with the same memo info.
                    if (tblEventMemoInfo == null)
                        return;

                    //区分選択の場合のパネルを作成するかどうか
                    if (PubFunction.Context.ProcMouseDragRectange(sendobj, this, tblEventMemoInfo.IsCreatePanel) == true)
                        OnCtrlEvent(EventNo_DeleteHilColor, null, memoinfo, -1, this);

            }
            else if (EventNo == EventNo_AddObjToCreatePanel)
            {
                CtrlPanel f = sendobj as CtrlPanel;
                if (f == null) return;
                // memoinfo must be a Rectangle here. The element joins the panel only if its whole
                // bounds lie inside it: (0,0,200,100) contains (10,10,50,20), but a box that
                // overlaps the edge is not added.
                Rectangle w = (Rectangle)memoinfo;
                Rectangle r = new Rectangle(GetControl().Location, GetControl().Size);
                
                if (w.Contains(r))
                    PubFunction.Context.AddObjToCreatePanel(f, f.GetControl(), this);
            }
            else if (EventNo == EventNo_ClosePosSelectObj)
            {
                // This event only clears selection, using the same change-only rule as SelectCtrl.
                SelectCtrl(false);
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// ファイルを渡す操作
        /// </summary>
        /// <returns>坐標等情報生成</returns>
        public ObjectDataItem[] GetObjectDataItems()
        {
            List<ObjectDataItem> lstObjData = new List<ObjectDataItem>();
            // Returns a single item holding the element ID and the trimmed text.
            ObjectDataItem aobj = new ObjectDataItem(mID, mInputText.TxtBox.Text.Trim());
            lstObjData.Add(aobj);
            return lstObjData.ToArray();
        }
        /// <summary>
        /// オブジェクトの場所を渡す
        /// </summary>
        /// <returns></returns>
        public ObjectInfo[] GetObjectInfo()
        {
            List<ObjectInfo> lstObjData = new List<ObjectInfo>();
            // The name passed is the caption control's raw text, which can include the leading
            // spaces added for NumLblLen.
            ObjectInfo aobjconfig = new ObjectInfo(mID, this.mLabel.GetControl().Text, (int)CtrlObjInfo.ObjectType.R_InputText, this, false, false);
            lstObjData.Add(aobjconfig);
            return lstObjData.ToArray();
        }

        public GetObjInfo[] GetlstObj()
        {
            List<GetObjInfo> lstObjData = new List<GetObjInfo>();
            // Returns a single entry pairing the element ID with this control.
            GetObjInfo aobj = new GetObjInfo(mID, this);
            lstObjData.Add(aobj);
            return lstObjData.ToArray();
        }

        public void SetObjFocus(int _id)
        {
            // Only the element whose ID matches moves focus to its inner box, and other IDs are
            // ignored.
            if (mID == _id)
            {
                mInputText.TxtBox.Focus();//フォーカスをTextboxに移動させる
            }
        }
    }
}
