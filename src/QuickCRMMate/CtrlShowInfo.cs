/*
 * A form component that pairs a title label with a masked input box and behaves in two ways,
 * chosen by the application mode. In design mode the field can be dragged, given a context menu,
 * set up through a property dialog, and saved to or loaded from XML with GetXML and SetXML. In run
 * mode it shows one field of the current data row, formatted as a date, postal code or phone
 * number when set to, and returns the typed value through GetUpdateDataItems and related getters.
 * The flag mEditMode is set in the constructor and set again on a mode-change event. Both the menu
 * and the drag helper depend on that flag. Numbered events arrive through DownCtrlEvent, and
 * changes to the value go back out through OnCtrlEvent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using DALVITIX;
using System.Drawing.Drawing2D;




namespace QuickCRMMate
{
    /// <summary>
    /// Wraps one ShowInfo control. Every public getter reads from, or writes to, its label and its
    /// InputBox.
    /// </summary>
    class CtrlShowInfo:CtrlBase,IDBOperater,ICopyOperation,ICtrlSelect,ISelectObj 
    {
        #region 基本属性
        /// <summary>
        /// Root element name used by GetXML. SetXML returns at once if the node's name differs, so
        /// a node written for another component type is ignored.
        /// </summary>
        private const  string ModuleName = "ShowInfo";
        private ShowInfo mShowInfo;
        private ContextMenuStrip mcm;
        private bool mEditMode = false;
        private int mLogLevel = 1;
        private MoveOpe mmoveope;
        private string mRefrenceField = "";
        private string mUpdateField = "";

        private EventHandler mDeleteingHandler;
        /// <summary>
        /// 关闭之前发生的时间
        /// </summary>
        public  event EventHandler OnDeleteing
        {
            add
            {
                mDeleteingHandler += value;
            }
            remove
            {
                mDeleteingHandler -= value;
            }
        }

        /// <summary>
        /// Table lists received through GetTableList. The read and update lists are passed on to
        /// the property dialog in ProcSetting.
        /// </summary>
        private System.Collections.ArrayList mlstreadtable ;
        private System.Collections.ArrayList mlstupdatetable ;
        private System.Collections.ArrayList mlstlisttable ;



        /// <summary>
        /// Width of the input box in characters, used by SetTextSize. ProcSetting replaces a value
        /// of zero or less with 10 before it opens the dialog.
        /// </summary>
        private int mCharCount ;//输入框显示的字符数
        //0-Fixed3D  1-FixedSingle 2-none
        private int mborderstyle = 0;
        //0-left  1-rigth  2-center
        private int mAlign =1;

        /// <summary>
        /// Used only when mCbmustcount is set. The key-up handler cuts the text to this many
        /// characters as soon as the trimmed length reaches it.
        /// </summary>
        private int mMustInputLength;//如果启用多长度，那么当实际输入长度小于此字符数，不能保存并报错。
        private bool mcbime;//是否启用输入法
        private bool mmustinput;//是否为必须输入
        private bool mCbmustcount;//是否必须输入多长度
        private string mImeType = "";//输入法类型的文字描述
        private int mKeepText =0;//1-保留填写的值
        /// <summary>
        /// When true, the text is cut to mMaxLengthChar on key-up and on phone formatting, and
        /// InputBox.MaxLength is set to that limit after loading or setting up.
        /// </summary>
        private bool mCbRangeLength = false ;
        private int mMinLengthChar = 0;
        private int mMaxLengthChar = 10;// 多长度 
        private bool mReadOnly = false;
        private bool mIsdateformat = false;
        private string mDateformat = "yyyy-MM-dd";
        private bool mIsSpecityDate = false;
        private string mSpecityDateFormat = "yyyy-MM-dd";
        private bool mIsShowRbtnId = false;

        private bool mIsZipCode = false;//是否使用邮编格式
        private string mZipCodeFormat = "000-0000";//邮编格式
        private bool mIsPhone = false;
        private bool mIsEMail = false;
        private bool mCbSeekAllField = false;//查找时是否通过所有的字段查找
        /// <summary>
        /// Hides the whole control only in run mode. In design mode SetXML keeps it visible so it
        /// can still be edited.
        /// </summary>
        private bool mIsHide = false;

        /// <summary>
        /// Saved and loaded with the layout and copied from a combined panel's settings. This class
        /// does not otherwise use it.
        /// </summary>
        private string mSeekOperator = "=";
        private bool mCanEdit = true;
        /// <summary>
        /// Overlay label created by ProcCanNotEdit when editing is off. It is null whenever editing
        /// is allowed.
        /// </summary>
        private Label mShowDataLbl = null;
        private Color mInputtextforcolor;//输入框字体颜色
        private Color mInputtextbackcolor;//输入框背景色

        /// <summary>
        /// Kept so that SetXML can take the parent's back color for the title area.
        /// </summary>
        private Control mParent;

        /// <summary>
        /// Text placed in the box after loading, after the property dialog, and when switching back
        /// to design mode.
        /// </summary>
        private string mInitText = "";
        

        private bool mIsHasPubReadField = false;
        private string mPubReadField = "";
        private bool mCanEditPubReadField = false;
        private bool mCanEditReadField = false;
        private string mGrp_ReadTableName = "";
        /// <summary>
        /// When true, DisplayData returns before it loads anything from the data row, so the box
        /// keeps whatever it already shows.
        /// </summary>
        private bool mCbReadFieldNotGet = false;
        /// <summary>
        /// When false, SetXML resets mSeekID to 0, so a seek ID only survives a load on OR-mode
        /// fields.
        /// </summary>
        private bool mIsOr = false;
        /// <summary>
        /// Passed to every pen-input open and hide call. It can be changed through the context menu
        /// item whose Name is "BenInput".
        /// </summary>
        private string mBenInputType = "ユーザ定義";

        private bool mShowCbIsOr = false;

        /// <summary>
        /// Sent with each update item and returned by GetSeekID. It is forced to 0 on load unless
        /// mIsOr is set.
        /// </summary>
        private int mSeekID = 0;
        #endregion

        /// <summary>
        /// Pairs a menu item's internal Name, which click handling matches on, with its visible
        /// caption.
        /// </summary>
        private struct MenuContext
        {
            public string name;//菜单名字
            public string text;//显示文字
            public MenuContext(string _name, string _text)
            {
                name = _name;
                text = _text;
            }
        }

        /// <summary>
        /// Design-mode context menu items. aitem_Click and mcm_Opening match on the name strings
        /// here, so renaming one breaks its action. The name "Spliter" becomes a separator, not a
        /// clickable item.
        /// </summary>
        private MenuContext[] MenuContent =
        {
			new MenuContext("Delete","削除"),
            new MenuContext("Change","形式変更"),
            new MenuContext("BenInput","ペン入力"),
            new MenuContext("Spliter","-"),
            new MenuContext("Setting","設定")
		};

        /// <summary>
        /// Shorter menu built by CreateMenu2. It holds only the settings entry.
        /// </summary>
        private MenuContext[] MenuContent2 =
        {
			new MenuContext("Setting","設定")
		};

        private int mRadioButtonID = 0;//如果属于某个组件展内的radiobutton，则填写radiobutton的ID
        private int mID = 0;//本组建的id
        private bool mIsCTIOperInfo = false;
        private bool mIsCTIEventInfo = false;

        private bool mOnlyShowSearchCount = false;


        public int SeekID 
        {
            get { return mSeekID; }
            set { mSeekID = value; }
        }

        public string InitText
        {
            get { return mInitText;}
            set { mInitText = value; }
        }

        public string TitleTxt
        {
            get { return mShowInfo.TitleTxt; }
            set { mShowInfo.TitleTxt = value; }
        }

        public bool ShowCbIsOr
        {
            get { return mShowCbIsOr;}
            set { mShowCbIsOr = value;}
        }

        public int CharCount
        {
            get { return mCharCount; }
            set { mCharCount = value; }
        }

        public int RadioButtonID 
        {
            get { return mRadioButtonID; }
            set { mRadioButtonID = value; }
        }

        public int ID 
        {
            get { return mID; }
            set { mID = value; }
        }

        /// <summary>
        /// The getter runs the trimmed text through GetTextFromControl, so an untouched date mask
        /// reads as an empty string, not as bare separators.
        /// </summary>
        public string TextStr
        {
            get { return GetTextFromControl(mIsdateformat, mShowInfo.InputBox.Text.Trim()); }
            set { mShowInfo.InputBox.Text = value; }
        }

        public bool IsPhone
        {
            get { return mIsPhone; }
            set { mIsPhone = value; }
        }

        public bool IsEMail 
        {
            get { return mIsEMail; }
            set { mIsEMail = value; }
        }

        public int MaxLengthChar 
        {
            get { return mMaxLengthChar; }
            set { mMaxLengthChar= value; }
        }

        public int MinLengthChar
        {
            get { return mMinLengthChar; }
            set { mMinLengthChar = value; }
        }


        public string LabelTextStr
        {
            get { return mShowInfo.MLabel.Text; }
            set { mShowInfo.MLabel.Text = value; }
        }

        public string UpdateField 
        {
            get { return mUpdateField; }
            set { mUpdateField = value; }
        }

        public bool IsHasPubReadField 
        {
            get { return mIsHasPubReadField; }
            set { mIsHasPubReadField = value; }
        }

        public bool CanEdit 
        {
            get { return mCanEdit; }
            set { mCanEdit = value; }
        }

        /// <summary>
        /// Read-only here. It is written only by SetXML and ProcSetting, where 1 means keep the
        /// current text when new data is shown.
        /// </summary>
        public int KeepText
        {
            get { return mKeepText; }
        }

        /// <summary>
        /// Setting either CTI flag gives an untitled field a default caption and a width of 200. A
        /// title that is already set stays as it is.
        /// </summary>
        public bool IsCTIOperInfo
        {
            get { return mIsCTIOperInfo; }
            set
            {
                mIsCTIOperInfo = value;
                if (string.IsNullOrEmpty(mShowInfo.TitleTxt))
                {
                    mShowInfo.TitleTxt = "CTI操作メッセージ";
                    mShowInfo.Width = 200;
                }
            }
        }

        public bool IsCTIEventInfo
        {
            get { return mIsCTIEventInfo; }
            set
            {
                mIsCTIEventInfo = value;
                if (string.IsNullOrEmpty(mShowInfo.TitleTxt))
                {
                    mShowInfo.TitleTxt = "CTI事件メッセージ";
                    mShowInfo.Width = 200;
                }
            }
        }

        public MaskedTextBox InputBox
        {
            get { return mShowInfo.InputBox; }
        }

        public Label MLabel 
        {
            get { return mShowInfo.MLabel ; }
        }

        public Color MBackColor
        {
            get { return mShowInfo.MBackColor; }
            set { mShowInfo.MBackColor = value; }
        }

        public bool OnlyShowSearchCount 
        {
            get { return mOnlyShowSearchCount; }
            set { mOnlyShowSearchCount = value; }
        }

        private int mNumLblLen = 0;
        /// <summary>
        /// Right-aligns the title by padding it on the left with spaces to this length. For
        /// example, title "Name" with value 6 becomes "  Name". A title longer than the value is
        /// left alone. The box is then resized from mCharCount.
        /// </summary>
        public int NumLblLen 
        {
            get { return mNumLblLen; }
            set
            {
                mNumLblLen = value;
                // Trims before measuring, so setting the value again pads the original text again
                // instead of adding more spaces.
                if (mNumLblLen >= mShowInfo.TitleTxt.Trim().Length)
                    mShowInfo.TitleTxt = new string(' ', mNumLblLen - mShowInfo.TitleTxt.Trim().Length) + mShowInfo.TitleTxt.Trim();

                SetTextSize(mCharCount, 1);
            }
        }

        /// <summary>
        /// Builds the ShowInfo view under the given parent at the given point and wires its events.
        /// In design mode it also builds the context menu and the drag helper. Any exception is
        /// logged at level 3 and not rethrown, so a failed build can leave a partly set up control.
        /// </summary>
        public CtrlShowInfo(Control _parent, Point _point, bool _readonly,bool _isshowradiobuttonid)
        {
            try
            {
                mParent = _parent;

                mIsShowRbtnId = _isshowradiobuttonid;
                mReadOnly = _readonly;
                // Must be set before CreateMenu and CreateMoveOpe, because both only do real work
                // in design mode.
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;

                mShowInfo = new ShowInfo();

                mShowInfo.Parent = _parent;
                mShowInfo.Location = _point;
                mShowInfo.Width = PublicDef.Context.DefaTextBoxWidth;
                mShowInfo.Height = PublicDef.Context.DefaTextBoxHeight;
                mShowInfo.BorderStyle = BorderStyle.None;
                mShowInfo.Align =(PublicDef.LabelAlign)mAlign;

                // In design mode the box is disabled so clicks select and drag the component
                // instead of typing. The white background keeps the disabled box looking like an
                // input field.
                if (!mEditMode)
                    mShowInfo.InputBox.Enabled = true;
                else
                {
                    mShowInfo.InputBox.Enabled = false;
                    mShowInfo.InputBox.BackColor = Color.White;
                }
                // The menu is created before it is assigned. Outside design mode CreateMenu leaves
                // it empty.
                CreateMenu();
                mShowInfo.ContextMenuStrip = mcm;
                mShowInfo.MBackColor = _parent.BackColor;

                mShowInfo.MouseDown += new MouseEventHandler(mShowInfo_MouseDown);
                mShowInfo.InputBox.Enter += new EventHandler(InputBox_Enter);
                mShowInfo.InputBox.MouseDown += new MouseEventHandler(InputBox_MouseDown);
                mShowInfo.OnTextBoxKeyUp += new EventHandler(mShowInfo_OnTextBoxKeyUp);
                mShowInfo.InputBox.LostFocus += new EventHandler(mShowInfo_LostFocus);
                mShowInfo.InputBox.KeyPress += new KeyPressEventHandler(InputBox_KeyPress);
                mShowInfo.InputBox.TextChanged += new EventHandler(InputBox_TextChanged);
                // Read-only fields take tab index 0 and refuse typing. SetXML later moves them out
                // of the tab order.
                if (_readonly)
                {
                    mShowInfo.TabIndex = 0;
                    mShowInfo.InputBox.TabIndex = 0;
                    mShowInfo.InputBox.ReadOnly = true;
                }

                CreateMoveOpe();
            }
            catch (Exception _e)
            {
                WriteLog(3, string.Format("Error at constructor of CtrlShowInfo, Message:{0}, Source:{1}, TargetSite:{2}",
                    _e.Message, _e.Source, _e.TargetSite));
            }
        }

        /// <summary>
        /// In run mode with pen input enabled, each change to the text calls the context's
        /// HideWCalcInputOpen with this view's handle and the current pen-input type.
        /// </summary>
        private void InputBox_TextChanged(object sender, EventArgs e)
        {
            if (!mEditMode)
            {
                if (PublicDef.Context.IsHasBenInput)
                    PubFunction.Context.HideWCalcInputOpen(mShowInfo.Handle, mBenInputType);
            }
        }

        /// <summary>
        /// Acts only on the Enter key. It hides the pen-input window, and then, if the text holds
        /// anything other than date separators, raises event 10023 with IsLostFocus false and the
        /// value from GetIDTextStr.
        /// </summary>
        private void InputBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (!mEditMode)
                {
                    if (PublicDef.Context.IsHasBenInput)
                        PubFunction.Context.HideBenInputOpen(mShowInfo.Handle, mBenInputType);
                }

                // Separators are removed before the empty check. Without that, an untouched mask
                // such as "    -  -" would count as input and fire the event.
                if (string.IsNullOrEmpty(CutYearAlsoChar(mShowInfo.InputBox.Text).Trim()))
                    return;
                if (OnCtrlEvent != null)
                {
                    PublicDef.clsTblEventMeno ameno = new PublicDef.clsTblEventMeno();
                    ameno.ReadFieldName = mRefrenceField;
                    ameno.WriteFieldName = mUpdateField;
                    ameno.ReadFieldValue = GetIDTextStr();
                    ameno.IsLostFocus = false;
                    OnCtrlEvent(10023, null, ameno, 0, this);
                }
            }
        }

        /// <summary>
        /// On leaving the box: hide pen input, raise event 10023 if the text is at least
        /// mMaxLengthChar long, then reformat phone numbers.
        /// </summary>
        private void mShowInfo_LostFocus(object sender, EventArgs e)
        {
            if (!mEditMode)
            {
                if (PublicDef.Context.IsHasBenInput)
                    PubFunction.Context.HideBenInputOpen(mShowInfo.Handle, mBenInputType);
            }
            // This check does not depend on mCbRangeLength, so reaching the maximum length raises
            // the event even when length limits are off.
            if (mShowInfo.InputBox.Text.Length >= mMaxLengthChar)
            {
                if (OnCtrlEvent != null)
                {
                    PublicDef.clsTblEventMeno ameno = new PublicDef.clsTblEventMeno();
                    ameno.ReadFieldName = mRefrenceField;
                    ameno.WriteFieldName = mUpdateField;
                    ameno.ReadFieldValue = GetIDTextStr();
                    ameno.IsLostFocus = true;
                    OnCtrlEvent(10023,null, ameno, 0, this);
                }
            }

            // Phone formatting adds hyphens, which can push the text past the limit. The cut that
            // follows applies only when range checking is on.
            if (mIsPhone)
            {
                mShowInfo.InputBox.Text = ShowFormatPhone(mShowInfo.InputBox.Text);
                if (mShowInfo.InputBox.Text.Length >= mMaxLengthChar && mCbRangeLength)
                    mShowInfo.InputBox.Text = mShowInfo.InputBox.Text.Substring(0, mMaxLengthChar);
            }
        }

        /// <summary>
        /// Key-up handler that enforces two length limits while typing: the fixed must-count length
        /// for non-date fields, then the maximum length.
        /// </summary>
        private void mShowInfo_OnTextBoxKeyUp(object sender, EventArgs e)
        {
            // The event args are cast to KeyEventArgs throughout. ShowInfo is expected to pass its
            // key-up args through unchanged.
            if (!mIsdateformat && mCbmustcount && !string.IsNullOrEmpty(mShowInfo.InputBox.Text))
            {
                 // Navigation and deletion keys are skipped: Backspace (8), the arrow keys
                 // (37–40), Delete (46), and on the next line End (35) and Home (36). Moving the
                 // caret or deleting therefore never triggers a cut.
                 if (((KeyEventArgs)e).KeyValue != 8 && ((KeyEventArgs)e).KeyValue != 37 && ((KeyEventArgs)e).KeyValue != 38 && ((KeyEventArgs)e).KeyValue != 39 && ((KeyEventArgs)e).KeyValue != 40 && ((KeyEventArgs)e).KeyValue != 46)
                     {
                         if (((KeyEventArgs)e).KeyValue != 35 && ((KeyEventArgs)e).KeyValue != 36)
                        {
                            // The length is measured on the trimmed text but the cut takes the
                            // untrimmed text. With leading spaces, the result can end with fewer
                            // visible characters than the limit.
                            if (mShowInfo.InputBox.Text.Trim().Length >= mMustInputLength)
                            {
                                mShowInfo.InputBox.Text = mShowInfo.InputBox.Text.Substring(0, mMustInputLength);
                                // Disabling and then re-enabling the outer control moves keyboard
                                // focus away from the box, so further typing does not land in the
                                // field once the limit is reached.
                                this.GetControl().Enabled = false;
                                this.GetControl().Enabled = true;
                            }
                        }
                     }
                
            }

            // The same key filter in one expression. The maximum-length cut happens whether or not
            // the must-count rule above applied.
            if (((KeyEventArgs)e).KeyValue != 8 && ((KeyEventArgs)e).KeyValue != 35 && ((KeyEventArgs)e).KeyValue != 36 && ((KeyEventArgs)e).KeyValue != 37 && ((KeyEventArgs)e).KeyValue != 38 && ((KeyEventArgs)e).KeyValue != 39 && ((KeyEventArgs)e).KeyValue != 40 && ((KeyEventArgs)e).KeyValue != 46)
            {
                // Example: with the maximum at 5, typing a sixth character into "abcde" leaves
                // "abcde", moves focus away and raises event 10023 with IsLostFocus true.
                if (mCbRangeLength && mShowInfo.InputBox.Text.Length >= mMaxLengthChar)
                {
                    mShowInfo.InputBox.Text = mShowInfo.InputBox.Text.Substring(0, mMaxLengthChar);
                    this.GetControl().Enabled = false;
                    this.GetControl().Enabled = true;
                    if (OnCtrlEvent != null)
                    {
                        PublicDef.clsTblEventMeno ameno = new PublicDef.clsTblEventMeno();
                        ameno.ReadFieldName = mRefrenceField;
                        ameno.WriteFieldName = mUpdateField;
                        ameno.ReadFieldValue = GetIDTextStr();
                        ameno.IsLostFocus = true;
                        OnCtrlEvent(10023, null, ameno, 0, this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Entering the box or clicking it in run mode opens the pen-input window, seeded with the
        /// current text.
        /// </summary>
        private void InputBox_Enter(object sender, EventArgs e)
        {
            if (!mEditMode)
            {
                if (PublicDef.Context.IsHasBenInput)
                    PubFunction.Context.BenInputOpen(mShowInfo.Handle, mBenInputType, mShowInfo.InputBox.Text);
            }
        }

        private void InputBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (!mEditMode)
            {
                if (PublicDef.Context.IsHasBenInput)
                    PubFunction.Context.BenInputOpen(mShowInfo.Handle, mBenInputType, mShowInfo.InputBox.Text);
            }
        }

        /// <summary>
        /// A click on the outer control always focuses the box. In design mode it also records this
        /// component as the current selection and posts message 1544 to the main form window.
        /// </summary>
        private void mShowInfo_MouseDown(object sender, MouseEventArgs e)
        {
            mShowInfo.InputBox.Focus();
            if (mEditMode)
            {
                PublicDef.Context.CurCtrlSelect = this;
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1544, (IntPtr)0, (IntPtr)0);
            }
        }

        /// <summary>
        /// Called by the drag helper when its selection changes. It posts 1542 to the main form on
        /// select and 1543 on deselect.
        /// </summary>
        void mmoveope_Onselect(MoveOpe _sender, bool _selected)
        {
            if (_selected)
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1542, (IntPtr)0, (IntPtr)0);
            else
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1543, (IntPtr)0, (IntPtr)0);
        }

        /// <summary>
        /// Passes the width straight to ShowInfo. Unlike SetTextSize, it does not measure any text.
        /// </summary>
        public void FixTextBoxWidth(int _width) 
        {
            mShowInfo.FixTextBoxWidth(_width);
        }

        /// <summary>
        /// 生成可以移动的对象
        /// </summary>
        private void CreateMoveOpe()
        {
            try
            {
                // The drag helper exists only in design mode. Everywhere else mmoveope stays null,
                // and SelectCtrl and IsSelected treat the component as not selectable.
                if (mEditMode)
                {
                    mmoveope = new MoveOpe(mShowInfo, true, true);
                    mmoveope.Onselect += new MoveOpe.OnSelectHandle(mmoveope_Onselect);
                }
            }
            catch (Exception _e)
            {
                WriteLog(3, string.Format("Error at CreateMoveOpe, Message:{0}, Source:{1}, TargetSite:{2}",
                    _e.Message, _e.Source, _e.TargetSite));
            }
        }

        /// <summary>
        /// 删除可以移动的对象
        /// </summary>
        private void DeleteMoveOpe()
        {
            // Clearing the field lets CreateMoveOpe build a new helper when the component returns
            // to design mode.
            if (mmoveope != null)
            {
                mmoveope.Dispose();
                mmoveope = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// 设定边线样式
        /// </summary>
        private void SetBorderstlye()
        { 
            // 0 gives a 3D border, 1 a single line and 2 none. Any other value leaves the current
            // border as it is.
            if(mborderstyle ==0)
                mShowInfo.InputBox.BorderStyle = BorderStyle.Fixed3D;
            if (mborderstyle == 1)
                mShowInfo.InputBox.BorderStyle = BorderStyle.FixedSingle;
            if (mborderstyle == 2)
                mShowInfo.InputBox.BorderStyle = BorderStyle.None;
        }


        /// <summary>
        /// Maps a date or time format to a MaskedTextBox mask of digit slots. For example, "HH:mm"
        /// gives "00:00". Any format not listed falls back to "0000-00-00".
        /// </summary>
        private string GetMaskFromDateFormat(string _format) 
        {
            string mask = "0000-00-00";
            if (_format.Equals("yyyy-MM-dd"))
                mask = "0000-00-00";
            if (_format.Equals("yyyy/MM/dd"))
                mask = "0000/00/00";
            if (_format.Equals("dd/MM/yyyy"))
                mask = "00/00/0000";
            if (_format.Equals("HH:mm:ss"))
                mask = "00:00:00";
            if (_format.Equals("HH:mm"))
                mask = "00:00";
            return mask;
        }

        /// <summary>
        /// 设定语言输入法
        /// </summary>
        public void SetupIme() 
        {
            // Maps the stored IME label to an ImeMode. The two half-width alphanumeric and digit
            // labels both map to Alpha. An empty or unknown label falls to Hiragana.
            switch(mImeType)
            {
                case "ひらがな":
                    mShowInfo.InputBox.ImeMode = ImeMode.Hiragana;
                    break;

                case "全角カタカナ":
                    mShowInfo.InputBox.ImeMode = ImeMode.Katakana;
                    break;

                case "全角英数":
                    mShowInfo.InputBox.ImeMode = ImeMode.AlphaFull;
                    break;

                case "半角カタカナ":
                    mShowInfo.InputBox.ImeMode = ImeMode.KatakanaHalf;
                    break;

                case "半角英数":
                    mShowInfo.InputBox.ImeMode = ImeMode.Alpha;
                    break;

                case "半角数字":
                    mShowInfo.InputBox.ImeMode = ImeMode.Alpha;
                    break;

                case "直接入力":
                    mShowInfo.InputBox.ImeMode = ImeMode.Off;
                    break;

                default:
                    mShowInfo.InputBox.ImeMode = ImeMode.Hiragana;
                    break;
            }
        }

        /// <summary>
        /// 设定输入框长度
        /// </summary>
        /// <param name="DispDigit"></param>
        /// <param name="LineNo"></param>
        public void SetTextSize(int DispDigit, int LineNo)
        {
            // Sizes the box to fit DispDigit sample characters on each of LineNo lines. Any
            // failure is swallowed, so a bad font leaves the previous size.
            try
            {
                // The IME mode is applied first because it decides which sample character is
                // measured below.
                SetupIme();

                // Clearing the text means every call wipes the current input. Callers that need a
                // value in the box set it after this call, as ProcSetting does with mInitText.
                mShowInfo.InputBox.Text = "";
                // Preferred size of the empty box. It is used as padding for the border and
                // internal margins.
                Size s = mShowInfo.InputBox.PreferredSize;
                string ss = "";
                string dd = "";
                string cc = "";
                string z = "";

                int Temptext1Len = 0;
                int Temptext2Len = 0;
                int ImeLen = 0;



                // Picks a sample glyph of the width the user will type: full-width kana or letters
                // for the full-width modes and a narrow Latin letter otherwise. The box is then
                // measured in that glyph.
                switch (mShowInfo.InputBox.ImeMode)
                {
                    case ImeMode.Hiragana:
                        ss = "あ";
                        dd = "ああ";
                        break;
                    case ImeMode.Katakana:
                        ss = "ア";
                        dd = "アア";
                        break;
                    case ImeMode.AlphaFull:
                        ss = "Ａ";
                        dd = "ＡＡ";
                        break;
                    case ImeMode.KatakanaHalf:
                        ss = "ｱ";
                        dd = "ｱｱ";
                        break;
                    case ImeMode.Alpha:
                        ss = "a";
                        dd = "aa";
                        break;

                    default :
                        ss = "a";
                        dd = "aa";
                        break;
                }

                Temptext1Len = TextRenderer.MeasureText(ss, mShowInfo.InputBox.Font).Width;
                Temptext2Len = TextRenderer.MeasureText(dd, mShowInfo.InputBox.Font).Width;

                ImeLen = Temptext2Len - Temptext1Len;

                cc = "";
                // Builds the sample line by repeating the glyph. For example, DispDigit 3 in Alpha
                // mode gives "aaa". DispDigit 0 gives an empty string, and the box then gets only
                // padding width.
                for (int i = 0; i < DispDigit; i++)
                {
                    cc = cc + ss;
                }
                z = "";
                // Joins LineNo copies with newlines. LineNo 2 gives "aaa", a newline, then "aaa".
                // LineNo 0 leaves z empty.
                for (int i = 0; i < LineNo; i++)
                {
                    if (i > 0)
                        z = z + Environment.NewLine + cc;
                    else
                        z = cc;
                }

                Size tempsize = TextRenderer.MeasureText(z, mShowInfo.InputBox.Font);

                // Masked date and postal boxes leave out the preferred-width padding. The mask
                // already fixes their content. When the label sits on the left, its width is added
                // so the label and box fit side by side.
                if (mIsZipCode || mIsdateformat)
                {
                    if (mShowInfo.Align == PublicDef.LabelAlign.left)
                        mShowInfo.InputBox.Width = tempsize.Width + mShowInfo.MLabel.Width + 16;
                    else
                        mShowInfo.InputBox.Width = tempsize.Width + 16;
                }
                else 
                {
                    if (mShowInfo.Align == PublicDef.LabelAlign.left)
                        mShowInfo.InputBox.Width = tempsize.Width + s.Width + mShowInfo.MLabel.Width + 16;
                    else
                        mShowInfo.InputBox.Width = tempsize.Width + s.Width + 16;
                }
                    // The outer control takes the box's size, so the component's bounds follow the
                    // measured text.
                    mShowInfo.InputBox.Height = tempsize.Height + s.Height;
                    GetControl().Width = mShowInfo.InputBox.Width;
                    GetControl().Height = mShowInfo.InputBox.Height;
                    mShowInfo.Update();
            }
            catch
            {
            }
        }

        

        /// <summary>
        /// Parses stored text into a DateTime. If nothing matches, it returns a sentinel value,
        /// which FormatDateTimeFromStr turns into an empty string.
        /// </summary>
        private DateTime GetValidFromStr(string _strdatetime)
        {
            DateTime dt = Convert.ToDateTime("1900-01-01 00:00:00");
            bool timeflg = false;
            // Free-form parsing is tried only when the text contains a colon, so date-only strings
            // go through the exact formats in the listed order.
            if (_strdatetime.IndexOf(":") >= 0) timeflg = true;
            DateTime aval;
            // Exact formats use the current culture, because the provider is null. "01/02/2003"
            // fails both year-first patterns and is read as month/day/year. An eight-digit string
            // with no separators is tried last as yyyyMMdd.
            if (timeflg && DateTime.TryParse(_strdatetime, out aval))
                return dt = aval;
            else if (DateTime.TryParseExact(_strdatetime, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out aval))
                return dt = aval;
            else if (DateTime.TryParseExact(_strdatetime, "yyyy/MM/dd", null, System.Globalization.DateTimeStyles.None, out aval))
                return dt = aval;
            else if (DateTime.TryParseExact(_strdatetime, "MM/dd/yyyy", null, System.Globalization.DateTimeStyles.None, out aval))
                return dt = aval;
            else if (DateTime.TryParseExact(_strdatetime, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out aval))
                return dt = aval;
            else
                return dt;
        }

        /// <summary>
        /// Formats with mDateformat. Any value at or before the sentinel becomes "", so unparsable
        /// data shows as an empty box instead of a placeholder date.
        /// </summary>
        private string FormatDateTimeFromStr(DateTime _datetime)
        {
            string formatdate = "";
            if (_datetime <= Convert.ToDateTime("1900-01-01 00:00:00")) return formatdate;
            formatdate = _datetime.ToString(mDateformat);
            return formatdate;
        }

        /// <summary>
        /// Builds a display string with 年/月/日 markers from a digit run. Any separators are removed
        /// first. Example for "yyyy-MM-dd": "12345678" gives "1234年56月78日", and "12345" gives
        /// "1234年5月". A format not listed in the switch returns "".
        /// </summary>
        private string ShowSpecityDateFormatFieldValue(string _fieldvalue)//yyyy-MM-dd
        {
            string sp = "";
            _fieldvalue = CutYearAlsoChar(_fieldvalue.Trim());
            if (_fieldvalue.Trim().Length <= 0) return sp;
            
            switch (mSpecityDateFormat)
            {
                case "yyyy-MM-dd":
                    // Each later part is added only if enough characters remain, and each slice is
                    // capped at the remaining length. Short input therefore never overruns the
                    // string.
                    sp = _fieldvalue.Substring(0, _fieldvalue.Length >= 4 ? 4 : _fieldvalue.Length) + "年" ;
                    if (_fieldvalue.Length > 4) sp = sp + _fieldvalue.Substring(4, _fieldvalue.Length - 4 > 2 ? 2 : _fieldvalue.Length - 4) + "月";
                    if (_fieldvalue.Length > 6) sp = sp + _fieldvalue.Substring(6, _fieldvalue.Length - 6 > 2 ? 2 : _fieldvalue.Length - 6) + "日";
                    break;
                case "yy-MM-dd":
                    sp = _fieldvalue.Substring(0, _fieldvalue.Length >= 2 ? 2 : _fieldvalue.Length) + "年";
                    if (_fieldvalue.Length > 2) sp = sp + _fieldvalue.Substring(2, _fieldvalue.Length - 2 > 2 ? 2 : _fieldvalue.Length - 2) + "月";
                    if (_fieldvalue.Length > 4) sp = sp + _fieldvalue.Substring(4, _fieldvalue.Length - 4 > 2 ? 2 : _fieldvalue.Length - 4) + "日";
                    break;
                case "MM-dd-yyyy":
                    sp = _fieldvalue.Substring(0, _fieldvalue.Length >= 2 ? 2 : _fieldvalue.Length) + "月";
                    if (_fieldvalue.Length > 2) sp = sp + _fieldvalue.Substring(2, _fieldvalue.Length - 2 > 2 ? 2 : _fieldvalue.Length - 2) + "日";
                    if (_fieldvalue.Length > 4) sp = sp + _fieldvalue.Substring(4, _fieldvalue.Length - 4 > 4 ? 4 : _fieldvalue.Length - 4) + "年";
                    break;
                case "dd-MM-yyyy":
                    sp = _fieldvalue.Substring(0, _fieldvalue.Length >= 2 ? 2 : _fieldvalue.Length) + "日";
                    if (_fieldvalue.Length > 2) sp = sp + _fieldvalue.Substring(2, _fieldvalue.Length - 2 > 2 ? 2 : _fieldvalue.Length - 2) + "月";
                    if (_fieldvalue.Length > 4) sp = sp + _fieldvalue.Substring(4, _fieldvalue.Length - 4 > 4 ? 4 : _fieldvalue.Length - 4) + "年";
                    break;
            }
            return sp;
        }

        /// <summary>
        /// Removes the first 年, 月 and 日, and at most two of each of '-', '/', ':' and space. For
        /// example, "ab-cd-ef-gh" becomes "abcdef-gh". Inputs with more separators keep the extra
        /// ones.
        /// </summary>
        private string CutYearAlsoChar(string _string)//將日期格式中的 - / : 以及空格去掉
        {
            string s = _string;
            int n = s.IndexOf("年");
            if (n >= 0) s = s.Remove(n, 1);
            n = s.IndexOf("月");
            if (n >= 0) s = s.Remove(n, 1);
            n = s.IndexOf("日");
            if (n >= 0) s = s.Remove(n, 1);
            // The second pass over the same four characters handles values with two of each
            // separator, such as a full date "yyyy-MM-dd" or a time "HH:mm:ss".
            n = s.IndexOf("-");
            if (n >= 0) s = s.Remove(n, 1);
            n = s.IndexOf("/");
            if (n >= 0) s = s.Remove(n, 1);
            n = s.IndexOf(":");
            if (n >= 0) s = s.Remove(n, 1);
            n = s.IndexOf(" ");
            if (n >= 0) s = s.Remove(n, 1);
            n = s.IndexOf("-");
            if (n >= 0) s = s.Remove(n, 1);
            n = s.IndexOf("/");
            if (n >= 0) s = s.Remove(n, 1);
            n = s.IndexOf(":");
            if (n >= 0) s = s.Remove(n, 1);
            n = s.IndexOf(" ");
            if (n >= 0) s = s.Remove(n, 1);
            return s;
        }

        /// <summary>
        /// Puts phone hyphens back after removing any existing separators, so formatting a value
        /// twice gives the same result. Inputs shorter than two characters come back unchanged.
        /// </summary>
        private string ShowFormatPhone(string _str)
        {
            string str = CutYearAlsoChar(_str).Trim();
            if (str.Length < 2)
                return str;

            // Two-digit area codes 03 and 06 are grouped 2-4-rest: "0312345678" becomes
            // "03-1234-5678". Up to six digits give a single hyphen: "0312" becomes "03-12", and
            // "03" becomes "03-".
            if (str.Substring(0, 2).Equals("03") || str.Substring(0, 2).Equals("06"))
            {
                if (str.Length > 6)
                    str = str.Substring(0, 2) + "-" + str.Substring(2, 4) + "-" + str.Substring(6, str.Length - 6);
                else
                    str = str.Substring(0, 2) + "-" + str.Substring(2, str.Length - 2);
                return str;
            }
            else if (str.Length < 3)
                return str;
            else if (str.Substring(0, 3).Equals("050") || str.Substring(0, 3).Equals("070") || str.Substring(0, 3).Equals("080") || str.Substring(0, 3).Equals("090"))
            {
                // The mobile and IP prefixes 050, 070, 080 and 090 are grouped 3-4-rest:
                // "09012345678" becomes "090-1234-5678".
                if (str.Length > 7)
                    str = str.Substring(0, 3) + "-" + str.Substring(3, 4) + "-" + str.Substring(7, str.Length - 7);
                else
                    str = str.Substring(0, 3) + "-" + str.Substring(3, str.Length - 3);
                return str;
            }
            else
            {
                // Everything else is grouped 3-3-rest: "0451234567" becomes "045-123-4567".
                // Exactly three digits give "123-".
                if (str.Length > 6)
                    str = str.Substring(0, 3) + "-" + str.Substring(3, 3) + "-" + str.Substring(6, str.Length - 6);
                else
                    str = str.Substring(0, 3) + "-" + str.Substring(3, str.Length - 3);
                return str;
            }
        }


        /// <summary>
        /// When editing is off, a label docked over the input box shows the text instead, so the
        /// value is readable but cannot be typed into. When editing is on, the existing label is
        /// disposed and the field is cleared, so a later call creates a new label.
        /// </summary>
        private void ProcCanNotEdit() 
        {
            // Editing allowed: remove the overlay label so the box itself shows again and takes
            // input.
            if (mCanEdit)
            {
                if (mShowDataLbl != null) mShowDataLbl.Dispose();
                mShowDataLbl = null;
            }
            else
            {
                // The label is reused across calls and only refreshed. DisplayData calls this
                // several times per row, and a new label each time is not needed.
                if (mShowDataLbl == null) mShowDataLbl = new Label();
                this.mShowInfo.InputBox.Enabled = true;
                mShowDataLbl.Parent = mShowInfo.InputBox;
                mShowDataLbl.TextAlign = ContentAlignment.MiddleLeft;
                mShowDataLbl.Location = new Point(0, 0);
                mShowDataLbl.Dock = DockStyle.Fill;
                mShowDataLbl.Font = mShowInfo.InputBox.Font;
                mShowDataLbl.ForeColor = mShowInfo.InputBox.ForeColor;
                mShowDataLbl.BackColor = mShowInfo.InputBox.BackColor;
                mShowDataLbl.Text = mShowInfo.InputBox.Text;
                // A 3D box border is turned into a single line and the 3D border moves to the
                // overlay, so the field does not show two sunken frames.
                if (mShowInfo.InputBox.BorderStyle == BorderStyle.Fixed3D)
                {
                    mShowInfo.InputBox.BorderStyle = BorderStyle.FixedSingle;
                    mShowDataLbl.BorderStyle = BorderStyle.Fixed3D;
                }
                else
                    mShowDataLbl.BorderStyle = mShowInfo.InputBox.BorderStyle;
                mShowInfo.InputBox.TabStop = false;
                mShowDataLbl.Invalidate();
            }
        }

        /// <summary>
        /// 生成菜单
        /// </summary>
        private void CreateMenu()
        {
            // Builds the menu only once. Outside design mode the strip stays empty, so
            // right-clicking at run time shows nothing.
            if (mcm != null)
                return;
            try
            {
                mcm = new ContextMenuStrip();
                if (!mEditMode) return;
                mcm.Opening += new System.ComponentModel.CancelEventHandler(mcm_Opening);
                // Each non-separator entry becomes a menu item whose Name is the entry's name,
                // which aitem_Click switches on.
                for (int i = 0; i < MenuContent.Length; i++)
                {

                    if (MenuContent[i].name != "Spliter")
                    {
                        ToolStripItem  aitem;
                        aitem = new ToolStripMenuItem(MenuContent[i].text);
                        aitem.Name = MenuContent[i].name;
                        mcm.Items.Add(aitem);
                        aitem.Click += new EventHandler(aitem_Click);
                    }
                    else
                    {
                        ToolStripSeparator aitem = new ToolStripSeparator();
                        mcm.Items.Add(aitem);
                    }
                }
            }
            catch (Exception _e)
            {
                WriteLog(3, string.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}",
                    _e.Message, _e.Source, _e.TargetSite));
            }
        }

        /// <summary>
        /// Re-checked each time the menu opens, so the pen-input item appears only while the
        /// context reports pen input as present.
        /// </summary>
        private void mcm_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip cms = sender as ContextMenuStrip;
            if (cms == null) return;
            foreach (ToolStripItem x in cms.Items)
            {
                ToolStripMenuItem ts = x as ToolStripMenuItem;
                if (ts == null) continue;
                if (ts.Name.Equals("BenInput"))
                    ts.Visible = PublicDef.Context.IsHasBenInput;
            }
        }

        /// <summary>
        /// Always replaces mcm with a new strip that holds only the settings entry. In view mode
        /// the strip is returned empty. Errors go to the module log directly, not through WriteLog.
        /// </summary>
        public ContextMenuStrip CreateMenu2()
        {
            try
            {
                mcm = new ContextMenuStrip();
                if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode) return mcm;
                for (int i = 0; i < MenuContent2.Length; i++)
                {

                    if (MenuContent2[i].name != "Spliter")
                    {
                        ToolStripItem aitem;
                        aitem = new ToolStripMenuItem(MenuContent2[i].text);
                        aitem.Name = MenuContent2[i].name;
                        mcm.Items.Add(aitem);
                        aitem.Click += new EventHandler(aitem_Click);
                    }
                    else
                    {
                        ToolStripSeparator aitem = new ToolStripSeparator();
                        mcm.Items.Add(aitem);
                    }
                }
            }
            catch (Exception _e)
            {
                DALVITIX.CLog.Context.WriteLine(ModuleName, string.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}",
                    _e.Message, _e.Source, _e.TargetSite));
            }
            return mcm;
        }

        /// <summary>
        /// Routes menu clicks by item Name. Exceptions from the handlers are logged at level 3.
        /// </summary>
        void aitem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem ameu = sender as ToolStripMenuItem;
            if (ameu == null)
                return;
            try
            {
                switch (ameu.Name)
                {
                    case "Delete":
                        ProcDelete();
                        break;
                    case "Change":
                        if (OnCtrlEvent != null) OnCtrlEvent(10040, null, new PublicDef.clsTblEventMeno(), 0, this);
                        break;
                    case "BenInput":
                        ProcBenInput();
                        break;
                    case "Setting":
                        // The tab index is limited to 9999 before the dialog reads it. SetXML
                        // treats 9999 and above as out of the tab order.
                        if (mShowInfo.InputBox.TabIndex > 9999) mShowInfo.InputBox.TabIndex = 9999;
                        // Read-only components never open the settings dialog.
                        if (!mReadOnly) ProcSetting();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception _e)
            {
                WriteLog(3, string.Format("Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}",
                    _e.Message, _e.Source, _e.TargetSite));
            }
        }

        /// <summary>
        /// 显示属性编辑界面
        /// </summary>
        private void ProcSetting()
        {
            // Copies the current state into the property dialog. On OK it copies every value back
            // and reapplies border, IME, size and masks. On cancel only the CharCount default
            // below remains. Errors are logged at level 3.
            try
            {
                PropertyShowInfo propInfo = new PropertyShowInfo();
                propInfo.IMECfg = PublicDef.Context.GetIMETxt(mShowInfo.InputBox.ImeMode);
                propInfo.TitleBackColor = mShowInfo.MBackColor;
                propInfo.TitleForeColor = mShowInfo.ForeColor;
                propInfo.TitleFont = mShowInfo.Font;
                propInfo.InputBackColor = mShowInfo.InputBackColor;
                propInfo.InputForeColor = mShowInfo.InputForeColor;
                propInfo.InputFont = mShowInfo.InputFont;
                propInfo.TitileCapture = mShowInfo.TitleTxt;
                propInfo.UpdateField = mUpdateField;
                propInfo.ID = mID;
                propInfo.LstReadTable = mlstreadtable;
                propInfo.LstUpdateTable = mlstupdatetable;

                // Writes the field, not just the dialog value, so a component with no width gets
                // 10 characters even if the dialog is cancelled.
                if (mCharCount <= 0) mCharCount = 10;
                propInfo.CharCount = mCharCount;
                propInfo.MTabIndex = mShowInfo.InputBox.TabIndex;
                propInfo.BorderStyle = mborderstyle;
                propInfo.TextAlign = mAlign;
                propInfo.MustCount = mCbmustcount;
                propInfo.NumMustCount = mMustInputLength;
                propInfo.CheckIme = mcbime;
                propInfo.MustInput = mmustinput;
                propInfo.MyInpAtr = mImeType;
                propInfo.KeepText = mKeepText == 1 ? true : false;
                propInfo.CbRangeLength = mCbRangeLength;
                propInfo.MinLengthChar = mMinLengthChar;
                propInfo.MaxLengthChar = mMaxLengthChar;

                propInfo.IsDateFormat = mIsdateformat;
                propInfo.TimeFormat = mDateformat;

                propInfo.IsSpecityDate = mIsSpecityDate;
                propInfo.SpecityDateFormat = mSpecityDateFormat;

                propInfo.IsZipCode = mIsZipCode;
                propInfo.ZipCodeFormat = mZipCodeFormat;
                propInfo.IsPhone = mIsPhone;
                propInfo.IsEMail = mIsEMail;

                propInfo.CanEdit = mCanEdit;

                propInfo.InitText = mInitText;

                propInfo.IsHide = mIsHide;
                propInfo.NumLblLen = mNumLblLen;

                if (propInfo.ShowDialog() == DialogResult.OK)
                {
                    mShowInfo.MBackColor = propInfo.TitleBackColor;
                    mShowInfo.ForeColor = propInfo.TitleForeColor;
                    mShowInfo.Font = propInfo.TitleFont;
                    mShowInfo.InputBackColor = propInfo.InputBackColor;
                    mShowInfo.InputForeColor = propInfo.InputForeColor;
                    mShowInfo.InputFont = propInfo.InputFont;
                    mShowInfo.TitleTxt = propInfo.TitileCapture;
                    mUpdateField = propInfo.UpdateField;
                    mCharCount = propInfo.CharCount;
                    mShowInfo.InputBox.TabIndex = propInfo.MTabIndex;
                    mborderstyle = propInfo.BorderStyle;
                    mAlign = propInfo.TextAlign;
                    mShowInfo.Align = (PublicDef.LabelAlign)mAlign;
                    mCbmustcount = propInfo.MustCount;
                    mMustInputLength = propInfo.NumMustCount;
                    mcbime = propInfo.CheckIme;
                    mmustinput = propInfo.MustInput;
                    mKeepText = propInfo.KeepText ? 1 : 0;
                    mCbRangeLength = propInfo.CbRangeLength;
                    mMaxLengthChar = propInfo.MaxLengthChar;
                    mMinLengthChar = propInfo.MinLengthChar;
                    mNumLblLen = propInfo.NumLblLen;
                    // Same left padding as the NumLblLen setter, applied to the title just
                    // returned by the dialog.
                    if (mNumLblLen >= mShowInfo.TitleTxt.Trim().Length)
                        mShowInfo.TitleTxt = new string(' ', mNumLblLen - mShowInfo.TitleTxt.Trim().Length) + mShowInfo.TitleTxt.Trim();

                    if (mCbRangeLength)
                        mShowInfo.InputBox.MaxLength = mMaxLengthChar;

                    // The dialog's IME choice is applied at once, but SetupIme below overrides it
                    // from mImeType, so the stored label decides the final mode.
                    mShowInfo.InputBox.ImeMode = PublicDef.Context.GetIME(propInfo.IMECfg);
                    // Raising the global MaxID keeps later RemakeID calls from giving out an ID
                    // already taken by this component.
                    if (mID > PublicDef.Context.MaxID) PublicDef.Context.MaxID = mID;
                    SetBorderstlye();
                    mImeType = propInfo.MyInpAtr;
                    SetupIme();
                    // The first sizing uses CharCount. The date and postal branches below size the
                    // box again from their format length, and the one that runs last wins.
                    SetTextSize(mCharCount, 1);

                    mIsZipCode = propInfo.IsZipCode;
                    mZipCodeFormat = propInfo.ZipCodeFormat;
                    mIsPhone = propInfo.IsPhone;
                    mIsEMail = propInfo.IsEMail;

                    mIsSpecityDate = propInfo.IsSpecityDate;
                    mSpecityDateFormat = propInfo.SpecityDateFormat;

                    mIsdateformat = propInfo.IsDateFormat;
                    mDateformat = propInfo.TimeFormat;

                    // Clearing the mask first means turning off the date or postal option removes
                    // the old mask instead of leaving it in place.
                    mShowInfo.InputBox.Mask = null;
                    if (mIsdateformat)
                    {
                        mShowInfo.InputBox.ImeMode = ImeMode.Off;
                        mShowInfo.InputBox.Mask = GetMaskFromDateFormat(mDateformat);
                        // Example: format "HH:mm" gives mask "00:00" and a box sized for 5
                        // characters. The IME is turned off so only the mask's digits are typed.
                        SetTextSize(mDateformat.Length, 1);
                    }
                    if (mIsZipCode)
                    {
                        mShowInfo.InputBox.ImeMode = ImeMode.Off;
                        mShowInfo.InputBox.Mask = mZipCodeFormat;
                        SetTextSize(mZipCodeFormat.Length, 1);
                    }

                    mCanEdit = propInfo.CanEdit;

                    mInitText = propInfo.InitText;
                    // Set last because every SetTextSize call above clears the box.
                    mShowInfo.InputBox.Text = mInitText;

                    mIsHide = propInfo.IsHide;

                }
                // The dialog is disposed on both OK and cancel.
                propInfo.Dispose();
            }
            catch (Exception _e)
            {
                WriteLog(3, string.Format("Error at ProcSetting, Message:{0}, Source:{1}, TargetSite:{2}",
                    _e.Message, _e.Source, _e.TargetSite));
            }
        }

        /// <summary>
        /// 删除对象
        /// </summary>
        public void ProcDelete()
        {
            // Same as Dispose. It is kept separate so the menu's delete entry has a named action.
            Dispose();
        }

        /// <summary>
        /// 显示属性编辑界面
        /// </summary>
        public void ProcBenInput()
        {
            // Lets the designer pick the pen-input type. The type is stored only on OK and saved
            // under BENINPUTTYPE.
            try
            {
                PropertyBenInputType pbit = new PropertyBenInputType(); 
                pbit.BenInputType =mBenInputType;
                if (pbit.ShowDialog() == DialogResult.OK)
                {
                    mBenInputType = pbit.BenInputType;
                }
                pbit.Dispose();
            }
            catch (Exception _e)
            {
                WriteLog(3, string.Format("Error at ProcSetting, Message:{0}, Source:{1}, TargetSite:{2}",
                    _e.Message, _e.Source, _e.TargetSite));
            }
        }

        /// <summary>
        /// 设定属性
        /// </summary>
        /// <param name="tmpst"></param>
        private void SetPropertyBystPanel_Combined(PublicDef.stPanel_Combined tmpst)
        {
            // Applies shared settings received with event 10027: text style, length rules, IME and
            // search options. It does not resize the box. Any exception is swallowed, which leaves
            // the settings partly applied.
            try
            {
                mInitText = tmpst.InitText;
                mShowInfo.InputBox.Text = tmpst.InitText;
                mCharCount = tmpst.CharCount;
                mborderstyle = tmpst.TxtbBorderstyle;
                mShowInfo.InputBox.ForeColor = tmpst.TxtbForceColor;
                mShowInfo.InputBox.BackColor = tmpst.TxtbBackColor;
                mShowInfo.InputBox.Font = tmpst.TxtbFont;


                mCbmustcount = tmpst.cbMustCount;
                mMustInputLength = tmpst.MustInputLength;

                mCbRangeLength = tmpst.cbRangeLength;
                mMinLengthChar = tmpst.MinLengthChar;
                mMaxLengthChar = tmpst.MaxLengthChar;

                mcbime = tmpst.cbIme;
                mImeType = tmpst.ImeMode.Trim();

                mCbSeekAllField = tmpst.cbSeekAllField;
                mSeekOperator = tmpst.SeekOperator.Trim();
                SetupIme();
                SetBorderstlye();
            }
            catch
            { 
            }
        }

        /// <summary>
        /// 取出本组建的属性值
        /// </summary>
        /// <returns></returns>
        public XmlNode GetXML()
        {
            // Writes every persisted setting as a child node, and SetXML reads each tag back by
            // name, so the two methods must change together. Most flags are stored as "1"/"0".
            // MUSTCOUNT, CBIME and MUSTINPUT hold bool.ToString text and are read back with
            // ReadBoolean.
            XMLNodeOpe xmlope = new XMLNodeOpe(ModuleName);
            XmlNode root = xmlope.RootNode;
            xmlope.AddChildNode(root, "LEFT", mShowInfo.Left.ToString());
            xmlope.AddChildNode(root, "TOP", mShowInfo.Top.ToString());
            xmlope.AddChildNode(root, "WIDTH", mShowInfo.Width.ToString());
            xmlope.AddChildNode(root, "HEIGHT", mShowInfo.Height.ToString());
            xmlope.AddChildNode(root, "FORECOLOR", mShowInfo.ForeColor);
            xmlope.AddChildNode(root, "FONT", mShowInfo.Font);
            xmlope.AddChildNode(root, "IMETYPE", mImeType.ToString());
            xmlope.AddChildNode(root, "TEXT", mShowInfo.Text.Trim());
            xmlope.AddChildNode(root, "BACKCOLOR", mShowInfo.MBackColor);
            xmlope.AddChildNode(root, "INPUTBACKCOLOR", mShowInfo.InputBackColor);
            xmlope.AddChildNode(root, "INPUTFORECOLOR", mShowInfo.InputForeColor);
            xmlope.AddChildNode(root, "INPUTFONT", mShowInfo.InputFont);
            xmlope.AddChildNode(root, "INPUTIME", ((int)mShowInfo.InputBox.ImeMode).ToString());

            xmlope.AddChildNode(root, "TITLECAPTION", mShowInfo.TitleTxt);
            xmlope.AddChildNode(root, "LABELALIGN", ((int)mShowInfo.Align).ToString());
            xmlope.AddChildNode(root, "REFERENCEFIELD", mRefrenceField);
            xmlope.AddChildNode(root, "UPDATEFIELD", mUpdateField);

            xmlope.AddChildNode(root, "ID", mID.ToString());
            xmlope.AddChildNode(root, "RADIOBUTTONID", mRadioButtonID.ToString());
            xmlope.AddChildNode(root, "CHARCOUNT", mCharCount.ToString());
            xmlope.AddChildNode(root, "TABINDEX", mShowInfo.InputBox.TabIndex.ToString());
            xmlope.AddChildNode(root, "BORDERSTYLE", mborderstyle.ToString());
            xmlope.AddChildNode(root, "TEXTALIGN", mAlign.ToString());


            xmlope.AddChildNode(root, "MUSTCOUNT", mCbmustcount.ToString());
            xmlope.AddChildNode(root, "NUMMUSTCOUNT", mMustInputLength.ToString());

            xmlope.AddChildNode(root, "CBIME", mcbime.ToString());
            xmlope.AddChildNode(root, "MUSTINPUT", mmustinput.ToString());
            xmlope.AddChildNode(root, "KEEPTEXT", mKeepText.ToString());
            xmlope.AddChildNode(root, "CHECKMAXLENGTH", mCbRangeLength ? "1" : "0");
            xmlope.AddChildNode(root, "MAXLENGTH", mMaxLengthChar.ToString());
            xmlope.AddChildNode(root, "MINLENGTH", mMinLengthChar.ToString());

            xmlope.AddChildNode(root, "READONLY", mReadOnly ? "1" : "0");

            xmlope.AddChildNode(root, "ISDATEFORMAT", mIsdateformat ? "1" : "0");
            xmlope.AddChildNode(root, "DATEFORMAT", mDateformat.Trim());

            xmlope.AddChildNode(root, "ISSPECITYDATEFORMAT", mIsSpecityDate ? "1" : "0");
            xmlope.AddChildNode(root, "SPECITYDATEFORMAT", mSpecityDateFormat.Trim());

            xmlope.AddChildNode(root, "ISZIPCODE", mIsZipCode ? "1" : "0");
            xmlope.AddChildNode(root, "ZIPCODEFORMAT", mZipCodeFormat.Trim());

            xmlope.AddChildNode(root, "ISPHONE", mIsPhone ? "1" : "0");
            xmlope.AddChildNode(root, "ISEMAIL", mIsEMail ? "1" : "0");

            xmlope.AddChildNode(root, "SEEKALLFIELDS", mCbSeekAllField ? "1" : "0");
            xmlope.AddChildNode(root, "SEEKOPERATOR", mSeekOperator);

            xmlope.AddChildNode(root, "CANEDIT", mCanEdit ? "1" : "0");

            xmlope.AddChildNode(root, "INITTEXT", mInitText);
            xmlope.AddChildNode(root, "ISHIDE", mIsHide ? "1" : "0");

            xmlope.AddChildNode(root, "ISHASPUBREADFIELD", mIsHasPubReadField ? "1" : "0");
            xmlope.AddChildNode(root, "PUBREADFIELD", mPubReadField);
            xmlope.AddChildNode(root, "CANEDITPUBREADFIELD", mCanEditPubReadField ? "1" : "0");
            xmlope.AddChildNode(root, "CANEDITREADFIELD", mCanEditReadField ? "1" : "0");
            xmlope.AddChildNode(root, "CBREADFIELDNOTGET", mCbReadFieldNotGet ? "1" : "0");
            xmlope.AddChildNode(root, "ISOR", mIsOr ? "1" : "0");
            xmlope.AddChildNode(root, "SEEKID", mSeekID.ToString());
            xmlope.AddChildNode(root, "ISCTIOPERINFO", mIsCTIOperInfo ? "1" : "0");
            xmlope.AddChildNode(root, "ISCTIEVENTINFO", mIsCTIEventInfo ? "1" : "0");
            xmlope.AddChildNode(root, "ONLYSHOWSEARCHCOUNT", mOnlyShowSearchCount ? "1" : "0");

            xmlope.AddChildNode(root, "NUMLBLLEN", mNumLblLen.ToString());

            xmlope.AddChildNode(root, "BENINPUTTYPE", mBenInputType);
            // The caller receives the root node from XMLNodeOpe. DownCtrlEvent also passes it
            // straight into SetXML to rebuild the component in place.
            return root;
        }

        /// <summary>
        /// 将本组建的XML内容转换成属性
        /// </summary>
        /// <param name="_root"></param>
        /// <param name="_parent"></param>
        public void SetXML(XmlNode _root, Control _parent)//显示窗体 panel 或者有多个字段组成的区域
        {
            // Restores the component from a node made by GetXML. It sets fields first, then
            // derived state: tab order, read-only, IME, masks, sizing, editability and visibility.
            // Errors go to the module log.
            try
            {
                if (!_root.Name.Equals(ModuleName)) return;
                // Read early, but applied only by the SetupIme call after all fields are loaded.
                mImeType = DALVITIX.XMLOperate.Context.ReadText(_root["IMETYPE"]);

                mShowInfo.Font = DALVITIX.XMLOperate.Context.ReadFont(_root["FONT"]);
                mShowInfo.Text = DALVITIX.XMLOperate.Context.ReadText(_root["TEXT"]);
                mShowInfo.Left = DALVITIX.XMLOperate.Context.ReadValue(_root["LEFT"]);
                mShowInfo.Top = DALVITIX.XMLOperate.Context.ReadValue(_root["TOP"]);

                mShowInfo.Size = new Size(DALVITIX.XMLOperate.Context.ReadValue(_root["WIDTH"]), DALVITIX.XMLOperate.Context.ReadValue(_root["HEIGHT"]));

                mShowInfo.ForeColor = DALVITIX.XMLOperate.Context.ReadColor(_root["FORECOLOR"]);
                mShowInfo.MBackColor = DALVITIX.XMLOperate.Context.ReadColor(_root["BACKCOLOR"]);
                // The saved BACKCOLOR is read and then replaced by the parent's color, so after
                // loading the title area takes the parent's background.
                mShowInfo.MBackColor = mParent.BackColor;
                mShowInfo.InputBackColor = DALVITIX.XMLOperate.Context.ReadColor(_root["INPUTBACKCOLOR"]);
                mShowInfo.InputForeColor = DALVITIX.XMLOperate.Context.ReadColor(_root["INPUTFORECOLOR"]);
                mShowInfo.InputFont = DALVITIX.XMLOperate.Context.ReadFont(_root["INPUTFONT"]);
                
                mShowInfo.TitleTxt = DALVITIX.XMLOperate.Context.ReadSpaceText(_root["TITLECAPTION"]);
                mShowInfo.Align =(PublicDef.LabelAlign) DALVITIX.XMLOperate.Context.ReadValue(_root["LABELALIGN"]);
                mRefrenceField = DALVITIX.XMLOperate.Context.ReadText(_root["REFERENCEFIELD"]);
                mUpdateField = DALVITIX.XMLOperate.Context.ReadText(_root["UPDATEFIELD"]);
                mID = DALVITIX.XMLOperate.Context.ReadValue(_root["ID"]);
                mRadioButtonID = DALVITIX.XMLOperate.Context.ReadValue(_root["RADIOBUTTONID"]);
                mCharCount = DALVITIX.XMLOperate.Context.ReadValue(_root["CHARCOUNT"]);
                mShowInfo.InputBox.TabIndex = DALVITIX.XMLOperate.Context.ReadValue(_root["TABINDEX"]);
                mShowInfo.TabIndex = mShowInfo.InputBox.TabIndex;
                mborderstyle = DALVITIX.XMLOperate.Context.ReadValue(_root["BORDERSTYLE"]);
                mAlign = DALVITIX.XMLOperate.Context.ReadValue(_root["TEXTALIGN"]);

                mKeepText = DALVITIX.XMLOperate.Context.ReadValue(_root["KEEPTEXT"]);
                // Numeric flags count as true only when the stored value is exactly 1. Any other
                // number, or a missing value, gives false.
                mCbRangeLength = DALVITIX.XMLOperate.Context.ReadValue(_root["CHECKMAXLENGTH"]) == 1 ? true : false;

                mReadOnly = DALVITIX.XMLOperate.Context.ReadValue(_root["READONLY"]) == 1 ? true : false;

                mIsdateformat = DALVITIX.XMLOperate.Context.ReadValue(_root["ISDATEFORMAT"]) == 1 ? true : false;
                mDateformat = DALVITIX.XMLOperate.Context.ReadText(_root["DATEFORMAT"]);

                mIsSpecityDate = DALVITIX.XMLOperate.Context.ReadValue(_root["ISSPECITYDATEFORMAT"]) == 1 ? true : false;
                mSpecityDateFormat = DALVITIX.XMLOperate.Context.ReadText(_root["SPECITYDATEFORMAT"]);

                mIsZipCode = DALVITIX.XMLOperate.Context.ReadValue(_root["ISZIPCODE"]) == 1 ? true : false;
                mZipCodeFormat = DALVITIX.XMLOperate.Context.ReadText(_root["ZIPCODEFORMAT"]);

                mIsPhone = DALVITIX.XMLOperate.Context.ReadValue(_root["ISPHONE"]) == 1 ? true : false;
                mIsEMail = DALVITIX.XMLOperate.Context.ReadValue(_root["ISEMAIL"]) == 1 ? true : false;

                mMaxLengthChar = DALVITIX.XMLOperate.Context.ReadValue(_root["MAXLENGTH"]);
                mMinLengthChar = DALVITIX.XMLOperate.Context.ReadValue(_root["MINLENGTH"]);

                mCbmustcount = DALVITIX.XMLOperate.Context.ReadBoolean(_root["MUSTCOUNT"]);
                mMustInputLength = DALVITIX.XMLOperate.Context.ReadValue(_root["NUMMUSTCOUNT"]);
                mcbime = DALVITIX.XMLOperate.Context.ReadBoolean(_root["CBIME"]);
                mmustinput = DALVITIX.XMLOperate.Context.ReadBoolean(_root["MUSTINPUT"]);

                mCbSeekAllField = DALVITIX.XMLOperate.Context.ReadValue(_root["SEEKALLFIELDS"]) == 1 ? true : false;
                mIsHide = DALVITIX.XMLOperate.Context.ReadValue(_root["ISHIDE"]) == 1 ? true : false; 

                mSeekOperator = DALVITIX.XMLOperate.Context.ReadText(_root["SEEKOPERATOR"]);

                // Kept as text so an empty value can be told apart from "0" below.
                string cbcanedit = DALVITIX.XMLOperate.Context.ReadText(_root["CANEDIT"]);

                mInitText = DALVITIX.XMLOperate.Context.ReadText(_root["INITTEXT"]);

                mIsHasPubReadField = DALVITIX.XMLOperate.Context.ReadValue(_root["ISHASPUBREADFIELD"]) == 1 ? true : false;
                mPubReadField = DALVITIX.XMLOperate.Context.ReadText(_root["PUBREADFIELD"]);
                mCanEditPubReadField = DALVITIX.XMLOperate.Context.ReadValue(_root["CANEDITPUBREADFIELD"]) == 1 ? true : false;
                mCanEditReadField = DALVITIX.XMLOperate.Context.ReadValue(_root["CANEDITREADFIELD"]) == 1 ? true : false;
                mCbReadFieldNotGet = DALVITIX.XMLOperate.Context.ReadValue(_root["CBREADFIELDNOTGET"]) == 1 ? true : false;
                mIsOr = DALVITIX.XMLOperate.Context.ReadValue(_root["ISOR"]) == 1 ? true : false;


                mSeekID = DALVITIX.XMLOperate.Context.ReadValue(_root["SEEKID"]);
                mIsCTIOperInfo = DALVITIX.XMLOperate.Context.ReadValue(_root["ISCTIOPERINFO"]) == 1 ? true : false;
                mIsCTIEventInfo = DALVITIX.XMLOperate.Context.ReadValue(_root["ISCTIEVENTINFO"]) == 1 ? true : false;
                mOnlyShowSearchCount = DALVITIX.XMLOperate.Context.ReadValue(_root["ONLYSHOWSEARCHCOUNT"]) == 1 ? true : false;
                mNumLblLen = DALVITIX.XMLOperate.Context.ReadValue(_root["NUMLBLLEN"]);
                 mBenInputType = DALVITIX.XMLOperate.Context.ReadText(_root["BENINPUTTYPE"]);

                 mInputtextforcolor = mShowInfo.InputForeColor;
                 mInputtextbackcolor = mShowInfo.InputBackColor;

                 mShowInfo.InputBox.Text = mInitText;

                 // A seek ID only counts for OR-mode fields, so it is dropped here for all others.
                 if (!mIsOr) mSeekID = 0;

                 // An empty CANEDIT value means the field can be edited. Only "1" allows editing
                 // when a value is present.
                 if (string.IsNullOrEmpty(cbcanedit)) mCanEdit = true;
                 else mCanEdit = cbcanedit == "1" ? true : false;

                 // Read-only fields are disabled and removed from tab order with index 9999, so
                 // they are skipped when tabbing through the form.
                 if (mReadOnly)
                 {
                     mShowInfo.TabIndex = 9999;
                     mShowInfo.TabStop = false;
                     mShowInfo.InputBox.ReadOnly = true;
                     mShowInfo.InputBox.Enabled = false;
                     mShowInfo.InputBox.TabIndex = 9999;
                     mShowInfo.InputBox.TabStop = false;
                 }

                 if (mCbRangeLength)
                     mShowInfo.InputBox.MaxLength = mMaxLengthChar;
                 
                 SetupIme();

                 // Keeps the global ID counter ahead of every loaded component so that copies get
                 // unique IDs.
                 if (mID > PublicDef.Context.MaxID)
                     PublicDef.Context.MaxID = mID;

                mShowInfo.TabIndex = mShowInfo.InputBox.TabIndex;
                mShowInfo.Align = (PublicDef.LabelAlign)mAlign;
                // A stored tab index of 9999 or more also takes the field out of the tab order,
                // the same way as a read-only field.
                if (mShowInfo.TabIndex >= 9999 || mShowInfo.InputBox.TabIndex >= 9999)
                {
                    mShowInfo.TabIndex = 9999;
                    mShowInfo.TabStop = false;
                    mShowInfo.InputBox.TabIndex = 9999;
                    mShowInfo.InputBox.TabStop = false;
                }

                // Date and postal masks take over the IME and the width, as in ProcSetting.
                // Because SetTextSize clears the box, these fields end up empty after loading.
                if (mIsdateformat)
                {
                    mShowInfo.InputBox.ImeMode = ImeMode.Off;
                    mShowInfo.InputBox.Mask = GetMaskFromDateFormat(mDateformat);
                    SetTextSize(mDateformat.Length, 1);
                }

                if (mIsZipCode)
                {
                    mShowInfo.InputBox.ImeMode = ImeMode.Off;
                    mShowInfo.InputBox.Mask = mZipCodeFormat;
                    SetTextSize(mZipCodeFormat.Length, 1);
                }
                if (mIsPhone || mIsEMail)
                {
                    mShowInfo.InputBox.ImeMode = ImeMode.Off;
                }
                // Disabled only at run time. In design mode the constructor and mode handling
                // control Enabled.
                if (!mCanEdit && !mEditMode)
                    mShowInfo.InputBox.Enabled = false;
                SetBorderstlye();


                // Hidden fields stay visible in design mode so the designer can still select them.
                if (!mEditMode && mIsHide)
                    mShowInfo.Visible = false;
                else
                    mShowInfo.Visible = true;
                // Count-only fields get an empty menu in place of the design menu.
                if (mOnlyShowSearchCount)
                    mShowInfo.ContextMenuStrip = new ContextMenuStrip();
            }
            catch (Exception _e)
            {
                DALVITIX.CLog.Context.WriteLine(ModuleName, string.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}",
                    _e.Message, _e.Source, _e.TargetSite));
            }

        }

        #region IDBOperater 成员
        /// <summary>
        /// 释放本组建的方法
        /// </summary>
        public void Dispose()
        {
            // Removes the drag helper, raises OnDeleteing while the view still exists, then
            // disposes the view. Errors are logged at level 3 and are not rethrown.
            try
            {
                DeleteMoveOpe();
                mcm = null;
                // Subscribers are told before mShowInfo is disposed, so they can still look at the
                // control.
                if (mDeleteingHandler != null)
                    mDeleteingHandler(this, null);
                mShowInfo.Dispose();
            }
            catch (Exception _e)
            {
                WriteLog(3, string.Format("Error at Dispose, Message:{0}, Source:{1}, TargetSite:{2}",
                    _e.Message, _e.Source, _e.TargetSite));
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 获得本组建在窗体上显示的内容
        /// </summary>
        /// <returns></returns>
        public Control GetWindowsControl()
        {
            return mShowInfo;
        }

        /// <summary>
        /// Returns the same object as GetWindowsControl, the outer ShowInfo view.
        /// </summary>
        public Control GetControl()
        {
            return mShowInfo;
        }

        /// <summary>
        /// 读取本组建的标签
        /// </summary>
        public string GetLabelTextStr() { return mShowInfo.MLabel.Text; }
        #endregion IDBOperater 成员

        #region Def Log
        /// <summary>
        /// 添加组建使用记录槽
        /// </summary>
        public event DignerCtrlEventHandle OnDignerCtrlEvent;

        public event TraceLogHande OnTraceLog;
        /// <summary>
        /// Sets the lowest level WriteLog passes on. The default of 1 lets every level through.
        /// </summary>
        public void SetLogLevel(int _LogLevel)
        {
            mLogLevel = _LogLevel;
        }
        /// <summary>
        /// Drops every message while nothing is subscribed to OnTraceLog, and any message below
        /// mLogLevel. Errors in this class are written at level 3.
        /// </summary>
        private void WriteLog(int _Level, string _msgstr)
        {
            if (OnTraceLog != null)
            {
                if (_Level >= mLogLevel)
                    OnTraceLog(_Level, ModuleName, _msgstr);
            }
        }
        #endregion

        #region Display Property
        /// <summary>
        /// Loads the value of mUpdateField from the current data row into the box and formats it.
        /// The box is cleared first unless KeepText is 1. The editability overlay is refreshed both
        /// before and after loading.
        /// </summary>
        public void DisplayData(DisplayDataItem updateitem)
        {
            ProcCanNotEdit();
            // With the read-field flag set, nothing is loaded and even the clearing below is
            // skipped.
            if (mCbReadFieldNotGet) return;

            string str = "";
            if (mKeepText != 1)
            {
                mShowInfo.InputBox.Text = "";
                ProcCanNotEdit();
            }
            // A negative row leaves the box cleared. A row past the end is moved to the last row,
            // so with three rows, index 7 shows row 2.
            if (updateitem.RowIndex < 0) return;
            if (updateitem.RowIndex >= PublicDef.Context.LstCSVData.Count)
                updateitem.RowIndex = PublicDef.Context.LstCSVData.Count - 1;
            try
            {
                if (!string.IsNullOrEmpty(mUpdateField))
                    str = PubFunction.Context.GetOneFieldData(updateitem.RowIndex, UpdateField);
                mShowInfo.InputBox.Text = str;
                // Each format reads the raw field value, not the previous result. When several
                // flags are set, the last applicable one decides the text: phone beats postal
                // code, which beats the specified date format, which beats the date format.
                if (mIsdateformat)
                    mShowInfo.InputBox.Text = FormatDateTimeFromStr(GetValidFromStr(str));
                if (mIsSpecityDate)
                    mShowInfo.InputBox.Text = ShowSpecityDateFormatFieldValue(str);
                if (mIsZipCode)
                    mShowInfo.InputBox.Text = CutYearAlsoChar(str);
                if (mIsPhone)
                    mShowInfo.InputBox.Text = ShowFormatPhone(str);
            }
            catch { }
            // Copies the final text into the overlay label when editing is off.
            ProcCanNotEdit();
        }

        /// <summary>
        /// Returns one update item for mUpdateField, or an empty array when no field is set or the
        /// view is disabled. It carries the value plus every validation rule used on save.
        /// </summary>
        public UpdateDataItem[] GetUpdateDataItems()
        {
            string s = mShowInfo.InputBox.Text.Trim();
            // Stored values have their separators removed, so "03-1234-5678" is saved as
            // "0312345678" and "1234年56月78日" as "12345678".
            if (mIsSpecityDate || mIsZipCode || mIsPhone) s = CutYearAlsoChar(s);
            List<UpdateDataItem> lstarr = new List<UpdateDataItem>();
            if ((!string.IsNullOrEmpty(mUpdateField)) && (mShowInfo.Enabled))
            {
                UpdateDataItem updateitem = new UpdateDataItem(mUpdateField, GetTextFromControl(mIsdateformat, s), UpdateDataItem.ItemType.String, -1);
                updateitem.IsCheckMust = mmustinput;
                updateitem.CBMustCount = mCbmustcount;
                updateitem.MustInputLength = mMustInputLength;
                updateitem.CbRangeLength = mCbRangeLength;
                updateitem.MaxInputLength = mMaxLengthChar;
                updateitem.MinInputLength = mMinLengthChar;
                updateitem.CheckSender = this;
                updateitem.FormatStr = mDateformat;
                updateitem.IsDateFormat = mIsdateformat;
                updateitem.IsHaveIme = mcbime;
                updateitem.ImeStr = mImeType.ToString();
                updateitem.ID = mID;
                updateitem.TextStr = GetTextFromControl(mIsdateformat, s);
                updateitem.IsPhoneFormat = mIsPhone;
                updateitem.IsEMailFormat = mIsEMail;
                updateitem.IsOr = mIsOr;
                updateitem.SeekID = mSeekID;
                lstarr.Add(updateitem);

            }
            return lstarr.ToArray();
        }


        /// <summary>
        /// Only date-format fields are changed. An untouched mask is returned as "", and any other
        /// text passes through as is.
        /// </summary>
        private string GetTextFromControl(bool _isdateformat, string _text)
        {
            string tmpstr = _text;
            if (!_isdateformat)
                return tmpstr;

            if (isEmptyDateTime(_text))
                return "";

            return _text;
        }

        /// <summary>
        /// Recognizes the trimmed text of an unfilled date or time mask. Empty "0000-00-00" reads
        /// as "-  -", "00:00:00" as ":  :", and "00:00" as ":". Masks not listed here are never
        /// treated as empty.
        /// </summary>
        private bool isEmptyDateTime(string _strdatetime)
        {
            bool isempty = false;
            switch (_strdatetime.Trim())
            {
                case "-  -":
                    isempty = true;
                    break;
                case "/  /":
                    isempty = true;
                    break;
                case ":  :":
                    isempty = true;
                    break;
                case ":":
                    isempty = true;
                    break;
                default:
                    break;
            }
            return isempty;
        }

        /// <summary>
        /// Builds the value sent with event 10023. Phone numbers go out with hyphens, while
        /// GetUpdateDataItems sends them without.
        /// </summary>
        private string GetIDTextStr()
        {
            string tmpstr = "";
            string textstr = mShowInfo.InputBox.Text.Trim();
            if (mIsSpecityDate || mIsZipCode)
                textstr = CutYearAlsoChar(textstr);
            if (mIsPhone)
                textstr =ShowFormatPhone(textstr);
            tmpstr = GetTextFromControl(mIsdateformat, textstr);
            return tmpstr;
        }

        /// <summary>
        /// サブ部品のテーブル！
        /// </summary>
        /// <param name="lsttable"></param>
        public void GetTableList(GetTableList lsttable)
        {
            // Keeps the three lists from the given GetTableList object. ProcSetting hands the read
            // and update lists on to the property dialog.
            mlstreadtable = lsttable.LstReadTable;
            mlstupdatetable = lsttable.LstUpdateTable;
            mlstlisttable = lsttable.LstListTable;
        }

        public int GetSeekID() { return mSeekID; }

        /// <summary>
        /// Applies the text only when the ID matches this component. A null text becomes empty, and
        /// the overlay is refreshed.
        /// </summary>
        public void DisplayData(DispComponentTextStr displaytextstr) 
        {
            if (displaytextstr.ID == mID)
            {
                if (displaytextstr.TextStr == null) displaytextstr.TextStr = "";
                mShowInfo.InputBox.Text = displaytextstr.TextStr.Trim();
                ProcCanNotEdit();
            }
        }

        /// <summary>
        /// Returns the raw box text, with none of the separator removal or date handling the other
        /// getters do.
        /// </summary>
        public GetComponentTextStr[] GetData()
        {
            List<GetComponentTextStr> lstgctxtstr = new List<GetComponentTextStr>();
            GetComponentTextStr gctxtstr = new GetComponentTextStr(mID,mShowInfo.InputBox.Text,0);
            lstgctxtstr.Add(gctxtstr);
            return lstgctxtstr.ToArray();
        }
        #endregion Display Property

        #region Component Select
        /// <summary>
        /// Does nothing outside design mode, where the drag helper is null. It changes selection
        /// only when the requested state differs from the current one.
        /// </summary>
        public void SelectCtrl(bool _value)
        {
            if (mmoveope == null) return;
            if (_value && !mmoveope.IsSelected)
            {
                mmoveope.SetSelect(true);
            }
            else if (!_value && mmoveope.IsSelected)
            {
                mmoveope.SetSelect(false);
            }
        }
        public bool IsSelected()
        {
            if (mmoveope != null)
                return mmoveope.IsSelected;
            else
                return false;
        }
        #endregion

        #region Component Copy
        /// <summary>
        /// Takes the next ID from the global counter. A copied component therefore gets an ID above
        /// every ID loaded or set so far.
        /// </summary>
        public void RemakeID()
        {
            PublicDef.Context.MaxID += 1;
            mID = PublicDef.Context.MaxID;
        }
        #endregion Component Copy

        #region componet event
        public event CtrlEvent OnCtrlEvent;
        /// <summary>
        /// Handles broadcast events by number. Most handlers return after acting. Events 10045,
        /// 10027 and 10037 fall through to the remaining checks, which match no other number.
        /// </summary>
        public void DownCtrlEvent(int EventNo, System.Type type, object memoinfo, int sendobjtype, object sendobj)
        {
            PublicDef.clsTblEventMeno tempmenoinfo;

            #region done
            //カードセットを選択した
            if (EventNo == 10045)
            {
                // Only the title area and label take the new child back color. The input box keeps
                // its own colors.
                tempmenoinfo = (PublicDef.clsTblEventMeno)memoinfo;
                if (tempmenoinfo != null)
                {
                    mShowInfo.MBackColor = tempmenoinfo.ChildBackColor;
                    this.mShowInfo.MLabel.BackColor = tempmenoinfo.ChildBackColor;
                    mShowInfo.Invalidate();
                }

            }
            //自己のプロパティを変更した
            if (EventNo == 10027)
            {
                // Here the settings come in sendobj, not in memoinfo.
                PublicDef.stPanel_Combined tmpst = (PublicDef.stPanel_Combined)sendobj;
                SetPropertyBystPanel_Combined(tmpst);
            }

            //テーブルを変更した; システムがキットでメニューにあった「テーブル融合コントロール」の選択肢と再設定
            if (EventNo == 10028)
            {   
                // With a null memo the handler does not return and falls through to the checks
                // below.
                tempmenoinfo = (PublicDef.clsTblEventMeno)memoinfo;
                if (tempmenoinfo != null)
                {
                    mGrp_ReadTableName = tempmenoinfo.Grp_ReadTableName;
                    return;
                }
            }

            //データを表示する必要あり
            if (EventNo == 10025)
            {
                // Clears the shown value unless this field keeps its text between records.
                if (mKeepText != 1)
                {
                    mShowInfo.InputBox.Text = "";
                    ProcCanNotEdit();

                }
                return;
            }
            #endregion done

            //CTIの操作種別表記
            if (EventNo == 10005)
            {
                // Only the CTI operation field reacts. It shows the caption of the button that
                // raised the event, whether that is one of this program's button components or a
                // plain WinForms Button. Any other sender clears the box.
                if (mIsCTIOperInfo)
                {
                    string tempstr = "";
                    tempmenoinfo = (PublicDef.clsTblEventMeno)memoinfo;
                    if (tempmenoinfo == null)
                        return;

                    CtrlButton tempquickbtn = sendobj as CtrlButton;
                    if (tempquickbtn != null)
                    {
                        tempstr = tempquickbtn.GetControl().Text;
                    }
                    else
                    {
                        Button tempbtn = sendobj as Button;
                        if (tempbtn != null)
                        {
                            tempstr = tempbtn.Text;
                        }

                    }

                    mShowInfo.InputBox.Text = tempstr;
                    ProcCanNotEdit();
                }
                return;
            }

            //操作履歴からデータをダブルクリックしたら主キーデータを
            if (EventNo == 10006)
            {
                // The CTI event field shows the string sent in sendobj. Other fields ignore the
                // event.
                if (mIsCTIEventInfo)
                {
                    mShowInfo.InputBox.Text = (string)sendobj;//*setting data
                    ProcCanNotEdit();
                }
                return;
            }
            // Here sendobjtype holds the target component ID, so only the matching field takes the
            // string.
            if (EventNo == 10033)//ボタンを押した履歴番号を貰う
            {
                if (mID == sendobjtype)
                {
                    mShowInfo.InputBox.Text = (string)sendobj;//*setting data
                    ProcCanNotEdit();
                }
                return;
            }

            // On a mode change, the design flag is recomputed and the component is rebuilt from
            // its own XML. This reapplies visibility, enabling and masks for the new mode.
            if (EventNo == 10036)//アプリケーションモード変更
            {
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
                SetXML(GetXML(), this.GetControl().Parent);
                ProcCanNotEdit();
                // sendobjtype 1 drops the drag helper and the design menu, and enables the box if
                // editing is allowed. Any other value restores design-mode behavior: drag helper,
                // disabled box, initial text and the menu.
                if (sendobjtype == 1)
                {
                    DeleteMoveOpe();
                    if (mCanEdit && !mEditMode) mShowInfo.InputBox.Enabled = true;
                    mShowInfo.ContextMenuStrip = null;
                }
                else
                {
                    CreateMoveOpe();

                    mShowInfo.InputBox.Enabled = false;
                    mShowInfo.InputBox.Text = mInitText;
                    mShowInfo.ContextMenuStrip = mcm;
                }

                return;
            }

            // If the drag rectangle selects this component, event 10039 is raised with the same
            // memo.
            if (EventNo == 10037)//マウスドラック
            {
                tempmenoinfo = (PublicDef.clsTblEventMeno)memoinfo;
                if (tempmenoinfo == null) return;
                if (PubFunction.Context.ProcMouseDragRectange(sendobj, this, tempmenoinfo.IsCreatePanel))
                    OnCtrlEvent(10039, null, memoinfo, -1, this);
            }

            // The component is added to the panel only if its whole bounds fall inside the given
            // rectangle. Partial overlap does not count.
            if (EventNo == 10048) //ドラックしてもセットします
            {
                CtrlPanel temppanel = sendobj as CtrlPanel;
                if (temppanel == null) return;
                if (((Rectangle)memoinfo).Contains(new Rectangle(this.GetControl().Location, this.GetControl().Size)))
                    PubFunction.Context.AddObjToCreatePanel(temppanel, temppanel.GetControl(), this);
                return;
            }

            // Clicking empty canvas deselects this component.
            if (EventNo == 10038)//画布選択なしれば
            {
                SelectCtrl(false);
                return;
            }
            // Count-only fields show the number passed in sendobjtype.
            if (EventNo == 10046)
            {
                if (mOnlyShowSearchCount)
                {
                    mShowInfo.InputBox.Text = sendobjtype.ToString();
                    ProcCanNotEdit();
                }
                return;
            }
        }
        #endregion componet event

        #region SeekFormImport
        /// <summary>
        /// Returns this component's ID with the normalized text: separators removed for the
        /// specified date and postal formats, hyphens added for phones, and empty date masks turned
        /// into "".
        /// </summary>
        public ObjectDataItem[] GetObjectDataItems()
        {
            string s = mShowInfo.InputBox.Text.Trim();
            if (mIsSpecityDate || mIsZipCode) s = CutYearAlsoChar(s);
            if (mIsPhone) s = ShowFormatPhone(s);
            List<ObjectDataItem> lstarr = new List<ObjectDataItem>();
            ObjectDataItem ddi = new ObjectDataItem(mID, GetTextFromControl(mIsdateformat, s));
            lstarr.Add(ddi);
            return lstarr.ToArray();
        }

        /// <summary>
        /// Describes this component as one input-box object, labelled with its current label text.
        /// </summary>
        public ObjectInfo[] GetObjectInfo()
        {
            List<ObjectInfo> lstarr = new List<ObjectInfo>();
            ObjectInfo info = new ObjectInfo(mID, mShowInfo.MLabel.Text, (int)PublicDef.ObjectType.inputbox, this, false, false);
            lstarr.Add(info);
            return lstarr.ToArray();
        }

        /// <summary>
        /// Returns one entry that links this component's ID to the component itself.
        /// </summary>
        public GetObjInfo[] GetlstObj()
        {
            List<GetObjInfo> lstobjinfo = new List<GetObjInfo>();
            GetObjInfo objinfo = new GetObjInfo(mID, this);
            lstobjinfo.Add(objinfo);
            return lstobjinfo.ToArray();
        }

        /// <summary>
        /// Focuses the box only when the requested ID is this component's.
        /// </summary>
        public void SetObjFocus(int _id)
        {
            if (mID == _id)
                mShowInfo.InputBox.Focus();
        }

        #endregion
    }
}
