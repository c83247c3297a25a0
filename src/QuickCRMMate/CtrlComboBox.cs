/*
 * Wraps a WinForms ComboBox and its caption Label as one form-designer control that can be placed,
 * moved, configured, saved and bound to data. In design mode, mouse clicks and a MoveOpe make it
 * selectable and draggable, and a context menu offers delete, change and a settings dialog whose
 * results are copied back into the private fields. GetXML writes the settings and the item list
 * into a ComboBox node, and SetXML reads the same node names back, so the two must stay in step
 * when a field is added. At run time DisplayData fills the text from a row of the shared CSV data,
 * GetUpdateDataItems and GetData hand the text back, and DownCtrlEvent reacts to numbered events
 * sent by the host.
 */
using System;
using System.Collections.Generic;
using DALVITIX;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32;


namespace QuickCRMMate
{
    /// <summary>
    /// The ComboBox is the control the host sees through GetControl, and the Label is kept beside
    /// it on every move and parent change, so callers should reposition the ComboBox and let the
    /// Label follow.
    /// </summary>
    public class CtrlComboBox : CtrlBase,IDBOperater,ICtrlSelect,ISelectObj,ICopyOperation
    {
        private const string ModuleName = "CtrlComboBox";
        /// <summary>
        /// Created in the constructor with DropDownList style, so the user can only pick listed
        /// items; every other member assumes it is non-null.
        /// </summary>
        private ComboBox mComboBox;
        /// <summary>
        /// One context menu shared by the Label and the ComboBox; in ViewMode it is created empty.
        /// </summary>
        private ContextMenuStrip mcm;
        /// <summary>
        /// True only when the application mode is DesignMode; it decides whether clicks select the
        /// control, whether a MoveOpe exists and whether hidden controls stay visible in SetXML.
        /// </summary>
        private bool mEditMode;
        private Label mLabel;
        private string mReadfield = "";
        private string mUpdateField = "";
        
        private bool mIsHaveRbtnId = false;
        /// <summary>
        /// Null outside design mode and after DeleteMoveOpe, so every use checks for null first.
        /// </summary>
        private MoveOpe mmoveope;
 
        private PublicDef.LabelAlign mLabelAlign = PublicDef.LabelAlign.left;
        /// <summary>
        /// Only SetXML assigns this field; it is saved and exposed through FromDB.
        /// </summary>
        private int mFromDB = 0;//0為從csvifile讀檔貛?1為從DB讀檔貛?
        /// <summary>
        /// Holds the value DisplayData last read for UpdateField; SelectItemIndexFromComboBox
        /// reapplies it after selecting by index, and each DisplayData call clears it first.
        /// </summary>
        private string mTextFromDB = "";
        private bool mMustInput = false;
        /// <summary>
        /// Any value other than 1 means DisplayData and event 10025 reset the selection to
        /// Initializevalue before doing anything else.
        /// </summary>
        private int mKeepText = 0;//0為不存貛資料貛?1為要存貛資料貛?
        /// <summary>
        /// When true the control and its label are hidden outside design mode after SetXML.
        /// </summary>
        private bool mIsHide = false;
        
        #region 讀檔的檔案問題
        private bool mIsHasPubReadField = false; //是否有讀檔專用欄位
        private string mPubReadField = ""; // 讀檔專用欄位
        private bool mCanEditPubReadField = false;// 讀檔專用欄位是否可編輯
        private bool mCanEditReadField = false; // 讀檔欄位是否可編輯
        private string mGrp_ReadTableName = "";
        #endregion 讀檔的檔案問題
        #region 條件式OR問題
        private bool mIsOr = false; //是否設定成條件式的Or欄位
        /// <summary>
        /// Name/caption pair for one context menu entry; the name is what aitem_Click switches on,
        /// the text is what the user sees.
        /// </summary>
        private struct MenuContext
        {
            public MenuContext(string _name, string _text)
            {
                name = _name;
                text = _text;
            }
            public string name;
            public string text;
        }
        /// <summary>
        /// Order here is menu order; the "Spliter" entry becomes a ToolStripSeparator instead of a
        /// clickable item.
        /// </summary>
        private MenuContext[] MenuContent = {
            new MenuContext("Delete","削除"),
            new MenuContext("Change","形式変更"),
            new MenuContext("Spliter","-"),
            new MenuContext("Setting","設定")
        };
        #endregion 條件式OR問題
        #region ORCollection
        private bool mShowCbIsOr = false;
        /// <summary>
        /// SetXML forces this back to 0 whenever the control is not marked as an OR field.
        /// </summary>
        private int mSeekID = 0;//設定查詢的群組，0為唯一OR的群組
        #endregion ORCollection
        public bool ShowCbIsOr
        {
            get
            {
                return mShowCbIsOr;
            }
            set
            {
                mShowCbIsOr = value;
            }
        }
        public int SeekID
        {
            get
            {
                return mSeekID;
            }
            set
            {
                mSeekID = value;
            }
        }
        public int RadioButtonID
        {
            get
            {
                return mRadioButtonID;
            }
            set
            {
                mRadioButtonID = value;
            }
        }
        public event EventHandler OnDeleteing;
        public string ReadField
        {
            get
            {
                return mReadfield;
            }
            set
            {
                mReadfield = value;
            }
        }
        public string UpdateField
        {
            get
            {
                return mUpdateField;
            }
            set
            {
                mUpdateField = value;
            }
        }
        /// <summary>
        /// Returns an empty string while the list has no items, and the setter does nothing then,
        /// so text cannot be set before items are loaded.
        /// </summary>
        public string ItemIndexStr
        {
            get
            {
                if (mComboBox.Items.Count > 0)
                    return mComboBox.Text;
                else
                    return "";
            }
            set
            {
                if (mComboBox.Items.Count > 0)
                    mComboBox.Text = value;
            }
        }
        private int pageid = -1;//pageID
        private int panelid = -1;//panelID
        private bool issecondary = false;
        private string itemfilepath = "";
        /// <summary>
        /// Saved as SECONDARYCOMBOXINDEX; -1 until set.
        /// </summary>
        private int cmbindex = -1;
        #region ID
        private int mRadioButtonID = 0;
        private int mID = 0;
        private bool isControlByMainCombox = false;
        private string mcsvfile = "";
        private int mcurcol = 0;
        private string mcurcolname = "";
        private int misexisttitle = 1;
        /// <summary>
        /// SetXML and the ComboxParentID setter assign it; the ID setter resets it to 0 for a
        /// non-secondary control.
        /// </summary>
        private int mComboxParentID = 0;//此欄位是為了Excel存檔用，因為從Excel檔讀檔，Form沒有辦法決定其為MainComboBox，還是SecondComboBox
        #endregion ID
        #region AccessID
        public int PageID
        {
            get
            {
                return pageid;
            }
            set
            {
                pageid = value;
            }
        }
        public int PanelID
        {
            get
            {
                return panelid;
            }
            set
            {
                panelid = value;
            }
        }
        public bool IsSecondary
        {
            get
            {
                return issecondary;
            }
            set
            {
                issecondary = value;
            }
        }
        public string ItemFilePath
        {
            get
            {
                return itemfilepath;
            }
            set
            {
                itemfilepath = value;
            }
        }
        public int CmbIndex
        {
            get
            {
                return cmbindex;
            }
            set
            {
                cmbindex = value;
            }
        }
        public ComboBox MComboBox
        {
            get
            {
                return mComboBox;
            }
        }
        public Label MLabel
        {
            get
            {
                return mLabel;
            }
        }
        public int FromDB
        {
            get
            {
                return mFromDB;
            }
        }
        #endregion
        public int ID
        {
            get
            {
                return mID;
            }
            set
            {
                // Because a non-secondary control clears ComboxParentID here, IsSecondary must
                // already be true before ID is set, or the parent link is lost.
                mID = value;
                if (!issecondary)
                    mComboxParentID = 0;
            }
        }
        public bool IsControlByMainComBox
        {
            get
            {
                return isControlByMainCombox;
            }
            set
            {
                isControlByMainCombox = value;
            }
        }
        public string CsvFile
        {
            get
            {
                return mcsvfile;
            }
            set
            {
                mcsvfile = value;
            }
        }
        public int CurCol
        {
            get
            {
                return mcurcol;
            }
            set
            {
                mcurcol = value;
            }
        }
        public string CurColName
        {
            get
            {
                return mcurcolname;
            }
            set
            {
                mcurcolname = value;
            }
        }
        public bool IsExistTitle
        {
            get
            {
                // Stored as 1 or 0 so it can be written to XML as a number; any other stored value
                // reads back as false.
                return (misexisttitle == 1) ? true : false;
            }
            set
            {
                misexisttitle = (value) ? 1 : 0;
            }
        }
        public int ComboxParentID
        {
            get
            {
                return mComboxParentID;
            }
            set
            {
                mComboxParentID = value;
            }
        }
        public string LabelTextStr
        {
            set
            {
                mLabel.Text = value;
            }
            get
            {
                return mLabel.Text;
            }
        }
        /// <summary>
        /// Builds a fresh list on each read, so changing the returned ArrayList does not change the
        /// ComboBox.
        /// </summary>
        public ArrayList CmblstStr
        {
            get
            {
                return GetComboxlstStr();
            }
        }
        public bool IsHasPubReadField
        {
            get
            {
                return mIsHasPubReadField;
            }
            set
            {
                mIsHasPubReadField = value;
            }
        }
        public int KeepText
        {
            get
            {
                return mKeepText;
            }
        }
        public bool ParentIsPanel_combine
        {
            get
            {
                return mparentispanel_combine;
            }
            set
            {
                mparentispanel_combine = value;
            }
        }

        #region 預設初始值問題
        private string mInitializevalue = "";//初始化時預設值
        /// <summary>
        /// Index of the item marked "On" by GetComboxAlObj; -1 marks no item.
        /// </summary>
        private int mInitindex = -1;
        public string Initializevalue
        {
            get
            {
                return mInitializevalue;
            }
            set
            {
                mInitializevalue = value;
            }
        }
        public int Initindex
        {
            get
            {
                return mInitindex;;
            }
            set
            {
                mInitindex = value;
            }
        }
        #endregion 預設初始值問題

        private bool mparentispanel_combine = false;
        
        #region 控件折行長度問題
        /// <summary>
        /// Target character width for the label caption; the caption is left-padded with spaces to
        /// this length so captions line up on their right edge.
        /// </summary>
        private int mNumLblLen = 0;
        public int NumLblLen
        {
            set
            {
                // Pads the trimmed caption to the new width, e.g. caption "Name" with width 6
                // becomes "  Name"; a width shorter than the trimmed caption, such as 3, leaves
                // the caption as it was, untrimmed.
                mNumLblLen = value;
                if (!(NumLblLen < this.mLabel.Text.Trim().Length))
                    this.mLabel.Text = new String(' ', NumLblLen - this.mLabel.Text.Trim().Length) + this.mLabel.Text.Trim();
            }
            get
            {
                return mNumLblLen;
            }
        }
        #endregion 控件折行長度問題

        /// <summary>
        /// Places the label at the click point and the ComboBox 2 pixels below it, and hooks menu,
        /// mouse, move and parent events; any exception is only logged, so a failure can leave a
        /// partly built control.
        /// </summary>
        public CtrlComboBox(Control _parent, Point _ClickPoint, ArrayList _alcombobox, int _comboboxtag, bool _iscreatelabel, bool _ishaveid)
            : base()
        {
            try
            {
                mIsHaveRbtnId = _ishaveid;
                // Read once here; event 10036 refreshes it when the application mode changes
                // later.
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
                mLabel = new Label();
                mLabel.Location = _ClickPoint;
                mLabel.Parent = _parent;
                mLabel.Text = "";
                mLabel.AutoSize = true;
                // The menu must exist before it is assigned to the Label and the ComboBox below.
                CreateMenu();
                mLabel.ContextMenuStrip = mcm;
                mLabel.MouseDown += new MouseEventHandler(mLabel_MouseDown);
                // A label that is not wanted is still created and positioned, only made invisible,
                // so the code that aligns it and writes it to XML still works.
                if (!_iscreatelabel)
                    mLabel.Visible = false;
                mComboBox = new ComboBox();
                mComboBox.Parent = _parent;
                mComboBox.Location = new Point(_ClickPoint.X, mLabel.Top + mLabel.Height + 2);
                mComboBox.Width = PublicDef.Context.DefaComBoxWidth;
                mComboBox.Height = PublicDef.Context.defaComBoxHeight;
                // SetXML later replaces this with the number read from XML, and GetXML calls
                // Tag.ToString, so Tag must not be null when saving.
                mComboBox.Tag = _comboboxtag;
                mComboBox.Font = PublicDef.Context.DefaFont;
                mComboBox.ForeColor = PublicDef.Context.DefaForeColor;
                mComboBox.Move += new EventHandler(mComboBox_Move);
                mComboBox.ParentChanged +=new EventHandler(mComboBox_ParentChanged);
                mComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                mComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
                mComboBox.AutoCompleteMode = AutoCompleteMode.Append;
                mComboBox.ContextMenuStrip = mcm;
                mComboBox.MouseDown += new MouseEventHandler(mComboBox_MouseDown);
                // Must come after the ComboBox exists, because MoveOpe is attached to it.
                CreateMoveOpe();
            }
            catch (Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at CtrlComboBox, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }
        #region Movement
        /// <summary>
        /// Keeps the label in the same container as the ComboBox, for example when the ComboBox is
        /// moved into another parent control.
        /// </summary>
        private void mComboBox_ParentChanged(object sender, EventArgs e)
        {
            this.mLabel.Parent = this.mComboBox.Parent;
        }
        /// <summary>
        /// In design mode a click on the label selects the whole control, the same as a click on
        /// the ComboBox, by registering it as the current selection and notifying the main form
        /// window.
        /// </summary>
        private void mLabel_MouseDown(object sender, MouseEventArgs e)
        {
            if (mEditMode)
            {
                PublicDef.Context.CurCtrlSelect = this;
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 0x600 + 8, (IntPtr)0, (IntPtr)0);
            }
        }
        void mComboBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (mEditMode)
            {
                PublicDef.Context.CurCtrlSelect = this;
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 0x600 + 8, (IntPtr)0, (IntPtr)0);
            }
        }

        /// <summary>
        /// Every move of the ComboBox repositions the label using the current alignment, so
        /// dragging keeps the pair together.
        /// </summary>
        void mComboBox_Move(object sender, EventArgs e)
        {
            ReSetLabelAlign(mLabelAlign);
        }

        /// <summary>
        /// Forwards the MoveOpe selection change to the main form window as one of two message
        /// codes, one for selected and one for deselected.
        /// </summary>
        void mmoveope_Onselect(MoveOpe _sender, bool _selected)
        {
            if (_selected)
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 0x600 + 6, (IntPtr)0, (IntPtr)0);
            else
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 0x600 + 7, (IntPtr)0, (IntPtr)0);
        }
        #endregion
        #region ComboBoxState
        public void AddTextToComboBox(string _text)
        {
            mComboBox.Items.Add(_text);
        }
        public void ClearComboBoxData()
        {
            mComboBox.Items.Clear();
        }
        /// <summary>
        /// An index at or past Items.Count is ignored; -1 clears the selection. A value fetched by
        /// DisplayData then overrides the index choice.
        /// </summary>
        public void SelectItemIndexFromComboBox(int _index)
        {
            if (mComboBox.Items.Count > _index)
            {
                mComboBox.SelectedIndex = _index;
            }
            if (!string.IsNullOrEmpty(mTextFromDB))
                mComboBox.Text = mTextFromDB;
        }
        private ArrayList GetComboxlstStr()
        {
            ArrayList lstStr = new ArrayList();
            if (mComboBox.Items.Count <= 0)
                return lstStr;
            for (int i = 0; i < mComboBox.Items.Count; i++)
            {
                lstStr.Add(mComboBox.Items[i].ToString());
            }
            return lstStr;
        }
        /// <summary>
        /// 從comboBox的items轉換成stProperty的清單，初始選項標記為On。
        /// </summary>
        /// <returns></returns>
        public ArrayList GetComboxAlObj()
        {
            ArrayList lstObj = new ArrayList();
            if (mComboBox.Items.Count <= 0)
                return lstObj;
            for (int i = 0; i < mComboBox.Items.Count; i++)
            {
                PublicDef.stProperty s = new PublicDef.stProperty();
                s.text = mComboBox.Items[i].ToString();
                if (Initindex == i)
                {
                    s.on_off = "On";
                    s.OnOrOff = true;
                }
                lstObj.Add(s);
            }
            return lstObj;
        }
        public void SetComboboxItems(ArrayList sb)
        {
            // An empty list returns before Clear, so the existing items stay; callers cannot empty
            // the list through this method.
            if (sb.Count <= 0) return;
            mComboBox.Items.Clear();
            for (int i = 0; i < sb.Count; i++)
            {
                mComboBox.Items.Add(sb[i].ToString());
            }
        }
        /// <summary>
        /// Top puts the label directly above the ComboBox with a 2-pixel gap; any other value puts
        /// it left of the ComboBox, e.g. ComboBox.Left 100 and label width 40 gives label Left 58,
        /// and 4 pixels lower than the ComboBox top.
        /// </summary>
        public void ReSetLabelAlign(PublicDef.LabelAlign _Align)
        {
            if (_Align == PublicDef.LabelAlign.top)
            {
                mLabel.Left = mComboBox.Left;
                mLabel.Top = mComboBox.Top - 2 - mLabel.Height;
            }
            else
            {
                mLabel.Left = mComboBox.Left - mLabel.Width - 2;
                mLabel.Top = mComboBox.Top + 4;
            }
        }
        #endregion ComboBoxState
        #region MoveOpe
        /// <summary>
        /// Only design mode gets a MoveOpe, which is why SelectCtrl and IsSelected treat a null
        /// MoveOpe as not selectable.
        /// </summary>
        private void CreateMoveOpe()
        {
            if (mEditMode)
            {
                mmoveope = new MoveOpe(mComboBox, true, true);
                mmoveope.Onselect += new MoveOpe.OnSelectHandle(mmoveope_Onselect);
            }
        }
        /// <summary>
        /// Safe to call twice, since the MoveOpe is nulled after disposal.
        /// </summary>
        private void DeleteMoveOpe()
        {
            if (mmoveope != null)
            {
                mmoveope.Dispose();
                mmoveope = null;
                GC.Collect();
            }
        }
        #endregion MoveOpe
      
        private void CreateMenu()
        {
            try
            {
                // Guards against building the menu twice, which would duplicate items and click
                // handlers.
                if (mcm != null)
                    return;
                mcm = new ContextMenuStrip();
                // In ViewMode the strip exists but stays empty, so right-clicking shows no
                // actions.
                if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode)
                    return;
                for (int i = 0; i < MenuContent.Length; i++)
                {
                    if (MenuContent[i].name != "Spliter")
                    {
                        ToolStripItem aitem = new ToolStripMenuItem(MenuContent[i].text);
                        aitem.Name = MenuContent[i].name;
                        mcm.Items.Add(aitem);
                        aitem.Click += new EventHandler(aitem_Click);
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
        /// Dispatches on the item Name taken from MenuContent, not on its caption, so captions can
        /// change without affecting behaviour.
        /// </summary>
        void aitem_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem itm = sender as ToolStripMenuItem;
                    
                if (itm == null) 
                    return;
                switch (itm.Name)
                {
                    case "Delete":
                        ProcDelete();
                        break;
                    case "Change":
                        // Raises the host event with a new, empty memo object; nothing happens if
                        // no handler is attached.
                        if (this.OnCtrlEvent != null)
                            this.OnCtrlEvent(10040, null, new PublicDef.clsTblEventMeno(), 2, this);
                        break;
                    case "Setting":
                        //改變TabIndex問題
                        if (mComboBox.TabIndex > 9999) mComboBox.TabIndex = 9999;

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
        #region procedure
        public void ProcDelete()
        {
            // Deleting from the menu disposes both controls and raises OnDeleteing, so the host
            // must drop its reference in that handler.
            Dispose();
        }
        /// <summary>
        /// Only non-secondary controls open the dialog; for secondary ones the Setting item does
        /// nothing. Current state is copied into the dialog, and on OK copied back, so a cancelled
        /// dialog leaves the control unchanged.
        /// </summary>
        private void ProcSetting()
        {
            try
            {
                if (!issecondary)
                {
                    PropertyComboBox setCombox = new PropertyComboBox(mComboBox);
                    setCombox.ComboBox_Font = mComboBox.Font;
                    setCombox.ComboBox_ForeColor = mComboBox.ForeColor;
                    // The dialog can replace the item list through this event before it closes,
                    // independently of the OK result.
                    setCombox.OnComboBoxSeting += new OnComboBoxEventSeting(OnProcComboBoxSetEvent);
                    setCombox.Label_Caption = mLabel.Text;
                    setCombox.Label_Font = mLabel.Font;
                    setCombox.Label_ForeColor = mLabel.ForeColor;
                    setCombox.Align = mLabelAlign;
                    // Passes the table list last received by GetTableList, which starts empty.
                    setCombox.LstUpdateTable = mlstupdatetable;
                    setCombox.ID = mID;
                    setCombox.MTabIndex = mComboBox.TabIndex;
                    setCombox.CsvFileName = mcsvfile;
                    setCombox.CurCol = mcurcol;
                    setCombox.CurColName = mcurcolname;
                    setCombox.IsExistTitle = (misexisttitle == 1) ? true : false;
                    
                    setCombox.MustInput = mMustInput;
                    setCombox.InitIndex = mInitindex;
                    setCombox.InitializeValue = mInitializevalue;
                    setCombox.KeepText = (mKeepText == 1) ? true : false;
                    setCombox.IsHide = mIsHide;
                    setCombox.IsHasPubReadField = mIsHasPubReadField;
                    //折行長度

                    setCombox.NumLblLen = this.mNumLblLen;

                    if (setCombox.ShowDialog() == DialogResult.OK)
                    {
                        mLabel.Text = setCombox.Label_Caption;
                        mLabel.Font = setCombox.Label_Font;
                        mLabel.ForeColor = setCombox.Label_ForeColor;
                        mLabelAlign = setCombox.Align;
                        // Realigns at once because the new caption, font or alignment change the
                        // label size.
                        ReSetLabelAlign(mLabelAlign);
                        mComboBox.TabIndex = setCombox.MTabIndex;
                        mcsvfile = setCombox.CsvFileName;
                        mcurcol = setCombox.CurCol;
                        mcurcolname = setCombox.CurColName;
                        misexisttitle = (setCombox.IsExistTitle) ? 1 : 0;
                        mMustInput = setCombox.MustInput;
                        mInitindex = setCombox.InitIndex;
                        mInitializevalue = setCombox.InitializeValue;
                        mKeepText = (setCombox.KeepText) ? 1 : 0;
                        mIsHide = setCombox.IsHide;
                        mNumLblLen = setCombox.NumLblLen;
                        // Sets the field directly instead of using NumLblLen, so the padding rule
                        // of the setter is repeated here; both places must change together.
                        if (!(mNumLblLen < this.mLabel.Text.Trim().Length))
                            this.mLabel.Text = new String(' ', mNumLblLen - this.mLabel.Text.Trim().Length) + this.mLabel.Text.Trim();
                    }
                    setCombox.Dispose();
                    setCombox = null;
                    // Disposes the dialog and forces a collection on either result.
                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at ProcSetting, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }
        #endregion procedure
        /// <summary>
        /// Replaces the items with the checked entries of the dialog list in list order; font and
        /// colour change only if at least one entry is checked.
        /// </summary>
        private void OnProcComboBoxSetEvent(ListView _listview, Font _font, Color _forecolor)
        {
            mComboBox.Items.Clear();
            for (int i = 0; i < _listview.Items.Count; i++)
            {
                ListViewItem item = _listview.Items[i];
                if (item.Checked)
                {
                    mComboBox.Items.Add(item.Text);
                    mComboBox.Font = _font;
                    mComboBox.ForeColor = _forecolor;
                }
            }
        }
        #region xml
        /// <summary>
        /// Builds a "ComboBox" node with one child per setting plus an ITEMS node holding ITEM0,
        /// ITEM1 and so on; ITEMSCOUNT tells SetXML how many ITEM children to read.
        /// </summary>
        public XmlNode GetXML()
        {
            XMLNodeOpe xmlOper = new XMLNodeOpe("ComboBox");
            XmlNode nodRoot = xmlOper.RootNode;
            xmlOper.AddChildNode(nodRoot, "LABELLEFT", mLabel.Left.ToString());
            xmlOper.AddChildNode(nodRoot, "LABELTOP", mLabel.Top.ToString());
            xmlOper.AddChildNode(nodRoot, "LABELWIDTH", mLabel.Width.ToString());
            xmlOper.AddChildNode(nodRoot, "LABELHEIGHT", mLabel.Height.ToString());
            xmlOper.AddChildNode(nodRoot, "LABELCAPTION", mLabel.Text);
            xmlOper.AddChildNode(nodRoot, "LABELFONT", mLabel.Font);
            xmlOper.AddChildNode(nodRoot, "LABELFORECOLOR", mLabel.ForeColor);
            // Alignment is stored as the enum's integer value, and SetXML casts it back.
            xmlOper.AddChildNode(nodRoot, "LABELALIGN", ((int)mLabelAlign).ToString());

            xmlOper.AddChildNode(nodRoot, "LEFT", mComboBox.Left.ToString());
            xmlOper.AddChildNode(nodRoot, "TOP", mComboBox.Top.ToString());
            xmlOper.AddChildNode(nodRoot, "WIDTH", mComboBox.Width.ToString());
            xmlOper.AddChildNode(nodRoot, "HEIGHT", mComboBox.Height.ToString());
            xmlOper.AddChildNode(nodRoot, "FORECOLOR", mComboBox.ForeColor);
            xmlOper.AddChildNode(nodRoot, "BACKCOLOR", mComboBox.BackColor);
            xmlOper.AddChildNode(nodRoot, "FONT", mComboBox.Font);
            xmlOper.AddChildNode(nodRoot, "TAG", mComboBox.Tag.ToString());
            xmlOper.AddChildNode(nodRoot, "ITEMSCOUNT", mComboBox.Items.Count.ToString());
            xmlOper.AddChildNode(nodRoot, "READFIELDNAME", mReadfield);
            xmlOper.AddChildNode(nodRoot, "UPDATEFIELDNAME", mUpdateField);
            xmlOper.AddChildNode(nodRoot, "ISSECONDARY", IsSecondary.ToString());
            xmlOper.AddChildNode(nodRoot, "PAGEID", pageid.ToString());
            xmlOper.AddChildNode(nodRoot, "PANELID", panelid.ToString());
            xmlOper.AddChildNode(nodRoot, "ISHAVEID", mIsHaveRbtnId.ToString());
            xmlOper.AddChildNode(nodRoot, "RADIOBUTTONID", mRadioButtonID.ToString());
            xmlOper.AddChildNode(nodRoot, "SECONDARYCOMBOXINDEX", cmbindex.ToString());
            // The initial value is trimmed here, so leading or trailing spaces do not survive a
            // save.
            xmlOper.AddChildNode(nodRoot, "INITDATA", mInitializevalue.Trim());
            xmlOper.AddChildNode(nodRoot, "INITINDEX", mInitindex.ToString());
            xmlOper.AddChildNode(nodRoot, "ID", mID.ToString());
            xmlOper.AddChildNode(nodRoot, "TABINDEX", mComboBox.TabIndex.ToString());
            xmlOper.AddChildNode(nodRoot, "ISCONTROL", isControlByMainCombox.ToString());
            xmlOper.AddChildNode(nodRoot, "FROMDB", mFromDB.ToString());
            xmlOper.AddChildNode(nodRoot, "CSVFILE", mcsvfile);
            xmlOper.AddChildNode(nodRoot, "CURCOL", mcurcol.ToString());
            xmlOper.AddChildNode(nodRoot, "CURCOLNAME", mcurcolname);
            xmlOper.AddChildNode(nodRoot, "ISEXISTTITLE",misexisttitle.ToString());
            xmlOper.AddChildNode(nodRoot, "COMBOXPARENTID", mComboxParentID.ToString());
            // Booleans in this block are written as "1" or "0", while ISSECONDARY, ISHAVEID and
            // ISCONTROL above use bool.ToString; SetXML reads each with the matching method.
            xmlOper.AddChildNode(nodRoot, "MUSTINPUT", mMustInput ? "1" : "0");
            xmlOper.AddChildNode(nodRoot, "ISHIDE", mIsHide ? "1" : "0");
            xmlOper.AddChildNode(nodRoot, "KEEPTEXT", mKeepText.ToString());
            xmlOper.AddChildNode(nodRoot, "ISHASPUBREADFIELD", mIsHasPubReadField ? "1" : "0");
            xmlOper.AddChildNode(nodRoot, "PUBREADFIELD", mPubReadField);
            xmlOper.AddChildNode(nodRoot, "CANEDITPUBREADFIELD", mCanEditPubReadField ? "1" : "0");
            xmlOper.AddChildNode(nodRoot, "CANEDITREADFIELD", mCanEditReadField ? "1" : "0");
            xmlOper.AddChildNode(nodRoot, "ISOR", mIsOr ? "1" : "0");
            xmlOper.AddChildNode(nodRoot, "SEEKID", mSeekID.ToString());
            xmlOper.AddChildNode(nodRoot, "NUMLBLLEN", mNumLblLen.ToString());
            // With no items no ITEMS node is written, matching the count of 0 that SetXML then
            // skips.
            if (mComboBox.Items.Count > 0)
            {
                XmlNode nodItem = xmlOper.addChild(nodRoot, "ITEMS");
                for (int i = 0; i < mComboBox.Items.Count; i++)
                {
                    xmlOper.AddChildNode(nodItem, "ITEM" + i.ToString(), mComboBox.Items[i].ToString());
                }
            }
            return nodRoot;
        }
        /// <summary>
        /// Restores every setting written by GetXML; a node whose name is not "ComboBox" is
        /// ignored, and any read failure is only logged, leaving the fields read so far applied.
        /// The _parent argument is not used.
        /// </summary>
        public void SetXML(XmlNode _root, Control _parent)
        {
            try
            {
                int count = 0;
                if (!_root.Name.Equals("ComboBox"))
                    return;
                mLabel.Left = XMLOperate.Context.ReadValue(_root["LABELLEFT"]);
                mLabel.Top = XMLOperate.Context.ReadValue(_root["LABELTOP"]);
                mLabel.Size = new Size(XMLOperate.Context.ReadValue(_root["LABELWIDTH"]), XMLOperate.Context.ReadValue(_root["LABELHEIGHT"]));
                mLabel.Text = XMLOperate.Context.ReadSpaceText(_root["LABELCAPTION"]);
                mLabel.Font = XMLOperate.Context.ReadFont(_root["LABELFONT"]);
                mLabel.ForeColor = XMLOperate.Context.ReadColor(_root["LABELFORECOLOR"]);
                mLabelAlign = (PublicDef.LabelAlign)XMLOperate.Context.ReadValue(_root["LABELALIGN"]);
                mComboBox.Left = XMLOperate.Context.ReadValue(_root["LEFT"]);
                mComboBox.Top = XMLOperate.Context.ReadValue(_root["TOP"]);
                mComboBox.Size = new Size(XMLOperate.Context.ReadValue(_root["WIDTH"]), XMLOperate.Context.ReadValue(_root["HEIGHT"]));
                mComboBox.ForeColor = XMLOperate.Context.ReadColor(_root["FORECOLOR"]);
                mComboBox.BackColor = XMLOperate.Context.ReadColor(_root["BACKCOLOR"]);
                mComboBox.Font = XMLOperate.Context.ReadFont(_root["FONT"]);
                mComboBox.Tag = XMLOperate.Context.ReadValue(_root["TAG"]);
                // The count read here decides how many ITEMn children are expected under ITEMS.
                count = XMLOperate.Context.ReadValue(_root["ITEMSCOUNT"]);
                mReadfield = XMLOperate.Context.ReadText(_root["READFIELDNAME"]);
                mUpdateField = XMLOperate.Context.ReadText(_root["UPDATEFIELDNAME"]);
                mFromDB = XMLOperate.Context.ReadValue(_root["FROMDB"]);
                issecondary = XMLOperate.Context.ReadBoolean(_root["ISSECONDARY"]);
                pageid = XMLOperate.Context.ReadValue(_root["PAGEID"]);
                panelid = XMLOperate.Context.ReadValue(_root["PANELID"]);

                mIsHaveRbtnId = XMLOperate.Context.ReadBoolean(_root["ISHAVEID"]);
                mRadioButtonID = XMLOperate.Context.ReadValue(_root["RADIOBUTTONID"]);
                cmbindex = XMLOperate.Context.ReadValue(_root["SECONDARYCOMBOXINDEX"]);
                mID = XMLOperate.Context.ReadValue(_root["ID"]);
                mInitializevalue = XMLOperate.Context.ReadText(_root["INITDATA"]);
                mInitindex = XMLOperate.Context.ReadValue(_root["INITINDEX"]);
                mComboBox.TabIndex = XMLOperate.Context.ReadValue(_root["TABINDEX"]);
                
                mcsvfile = XMLOperate.Context.ReadText(_root["CSVFILE"]);
                mcurcol = XMLOperate.Context.ReadValue(_root["CURCOL"]);
                mcurcolname = XMLOperate.Context.ReadText(_root["CURCOLNAME"]);
                misexisttitle = XMLOperate.Context.ReadValue(_root["ISEXISTTITLE"]);
                mComboxParentID = XMLOperate.Context.ReadValue(_root["COMBOXPARENTID"]);
                mMustInput = (XMLOperate.Context.ReadValue(_root["MUSTINPUT"]) == 1) ? true : false;
                mIsHide = (XMLOperate.Context.ReadValue(_root["ISHIDE"]) == 1) ? true : false;
                isControlByMainCombox = XMLOperate.Context.ReadBoolean(_root["ISCONTROL"]);
                mKeepText = XMLOperate.Context.ReadValue(_root["KEEPTEXT"]);
                mIsHasPubReadField = (XMLOperate.Context.ReadValue(_root["ISHASPUBREADFIELD"]) == 1) ? true : false;
                mPubReadField = XMLOperate.Context.ReadText(_root["PUBREADFIELD"]);
                mCanEditPubReadField = (XMLOperate.Context.ReadValue(_root["CANEDITPUBREADFIELD"]) == 1) ? true : false;
                mCanEditReadField = (XMLOperate.Context.ReadValue(_root["CANEDITREADFIELD"]) == 1) ? true : false;
                mIsOr = (XMLOperate.Context.ReadValue(_root["ISOR"]) == 1) ? true : false;
                mSeekID = XMLOperate.Context.ReadValue(_root["SEEKID"]);
                mNumLblLen = XMLOperate.Context.ReadValue(_root["NUMLBLLEN"]);
                
                #region 轉型成OR的comboBox的防呆措施。
                //若轉型時，此comboBox不是OR轉型，則重值SeekID為0
                if (!mIsOr)
                    mSeekID = 0;
                #endregion

                // Raises the shared MaxID to the highest loaded ID, so RemakeID later hands out an
                // ID above every loaded control.
                if (mID > PublicDef.Context.MaxID)
                    PublicDef.Context.MaxID = mID;
                // A TabIndex of 9999 or more, e.g. one clamped by the Setting menu, removes the
                // ComboBox from tab order.
                if (!(mComboBox.TabIndex < 9999)) mComboBox.TabStop = false;
                mComboBox.Items.Clear();
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        // Each ITEMn child must exist for n below the saved count; items are added
                        // in index order so positions match INITINDEX.
                        string itemstr = XMLOperate.Context.ReadText(_root["ITEMS"]["ITEM" + i.ToString()]);
                        mComboBox.Items.Add(itemstr);
                    }
                }
                // The saved initial value is applied as the current text once the items are in
                // place.
                mComboBox.Text = mInitializevalue;
                // Alignment is reapplied after sizes, caption and font are set, since the label
                // position depends on them.
                ReSetLabelAlign(mLabelAlign);
                // Hidden controls stay visible in design mode so they can still be edited.
                if (!mEditMode && mIsHide)
                {
                    mComboBox.Visible = false;
                    mLabel.Visible = false;
                }
                else
                {
                    mComboBox.Visible = true;
                    mLabel.Visible = true;
                }
            }
            catch (Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }
        #endregion xml
        /// <summary>
        /// Removes the move handles first, then raises OnDeleteing while the controls still exist,
        /// then disposes the label and ComboBox.
        /// </summary>
        public void Dispose()
        {
            DeleteMoveOpe();
            if (OnDeleteing != null)
                OnDeleteing(this, null);
            mLabel.Dispose();
            mComboBox.Dispose();
            
            GC.SuppressFinalize(this);
        }
        public Control GetControl()
        {
            return mComboBox;
        }
        public string GetLabelTextStr()
        {
            return mLabel.Text;
        }
        /// <summary>
        /// Resets the selection unless KeepText is 1, then, for a non-negative row, reads
        /// UpdateField from that row of the shared CSV data; a row past the end is clamped to the
        /// last row, and read errors are swallowed, leaving the reset text.
        /// </summary>
        public void DisplayData(DisplayDataItem updateitem)
        {
            mTextFromDB = "";
            if (!(mKeepText==1))
            {
                mComboBox.SelectedIndex = -1;
                mComboBox.Text = mInitializevalue;
            }
            if (updateitem.RowIndex < 0)
                return;
            // Example: with 5 rows loaded, RowIndex 7 is changed to 4 before the read.
            if (!(updateitem.RowIndex < PublicDef.Context.LstCSVData.Count))
                updateitem.RowIndex = PublicDef.Context.LstCSVData.Count - 1;
            if (!string.IsNullOrEmpty(mUpdateField))
            {
                try
                {
                    mTextFromDB = PubFunction.Context.GetOneFieldData(updateitem.RowIndex, UpdateField);
                    this.MComboBox.Text = mTextFromDB;
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Returns at most one item: none when UpdateField is empty or the ComboBox is disabled,
        /// otherwise the trimmed text tagged with this control's ID.
        /// </summary>
        public UpdateDataItem[] GetUpdateDataItems()
        {
            List<UpdateDataItem> lstupdatedataitem = new List<UpdateDataItem>();
            if (!string.IsNullOrEmpty(this.mUpdateField) && this.mComboBox.Enabled)
            {
                UpdateDataItem Sampleitem = new UpdateDataItem(mUpdateField, mComboBox.Text.Trim(), UpdateDataItem.ItemType.String, -1);
                Sampleitem.ID = ID;
                Sampleitem.TextStr = this.mComboBox.Text.Trim();
                lstupdatedataitem.Add(Sampleitem);
            }
            return lstupdatedataitem.ToArray();
        }
        ArrayList mlstreadtable = new ArrayList();
        ArrayList mlstupdatetable = new ArrayList();
        ArrayList mlstlisttable = new ArrayList();
        /// <summary>
        /// Keeps the lists passed in, not copies; ProcSetting later hands the update table list to
        /// the settings dialog.
        /// </summary>
        public void GetTableList(GetTableList lsttable)
        {
            mlstreadtable = lsttable.LstReadTable;
            mlstupdatetable = lsttable.LstUpdateTable;
            mlstlisttable = lsttable.LstListTable;
        }

        public int GetSeekID()
        {
            return mSeekID;
        }

        /// <summary>
        /// Changes the MoveOpe selection only when it differs from the request; without a MoveOpe
        /// the call does nothing.
        /// </summary>
        public void SelectCtrl(bool _value)
        {
            if (mmoveope == null) return;
            if (_value)
            {
                if (!this.mmoveope.IsSelected)
                {
                    this.mmoveope.SetSelect(true);
                    
                }
            }
            else
                if (this.mmoveope.IsSelected) this.mmoveope.SetSelect(false);
        }

        public bool IsSelected()
        {
            if(this.mmoveope!=null)
                return this.mmoveope.IsSelected;
            return false;
        }
        #region ICopyOperation Members

        /// <summary>
        /// Used when the control is copied: the shared MaxID is increased and taken, so the copy
        /// gets an ID no other control holds after load.
        /// </summary>
        public void RemakeID()
        {
            PublicDef.Context.MaxID += 1;
            this.mID = PublicDef.Context.MaxID;
        }

        #endregion
        #region IEventProc Members
        public event CtrlEvent OnCtrlEvent;
        /// <summary>
        /// Handles host events by number. The first chain sets the label back colour or stores the
        /// group read table name; the second resets text, switches modes, handles drag selection,
        /// panel capture or deselection. A memo that is not a clsTblEventMeno throws from the cast.
        /// </summary>
        public void DownCtrlEvent(int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj)
        {
            if (EventNo == 10045)
            {
                PublicDef.clsTblEventMeno c1 = (PublicDef.clsTblEventMeno)memoinfo;
                if (c1 != null)
                    this.mLabel.BackColor = c1.ChildBackColor;
            }
            else
                #region mucgrptablename
                if (EventNo == 10028)
                {
                    PublicDef.clsTblEventMeno c1 = (PublicDef.clsTblEventMeno)memoinfo;
                    if (c1 != null)
                    {
                        this.mGrp_ReadTableName = c1.Grp_ReadTableName;
                        // Returns only when the memo was supplied; with a null memo the event
                        // falls through to the second chain, which does not match it.
                        return;
                    }
                }
                #endregion mucgrptablename
            if (EventNo == 10025)
            {
                // Same reset as DisplayData: selection cleared and initial value shown unless
                // KeepText is 1.
                if (!(this.mKeepText==1))
                {
                    mComboBox.SelectedIndex = -1;
                    mComboBox.Text = mInitializevalue;
                }
            }
            else
                if (EventNo == 10036)
                {
                    // Re-reads the mode, then round-trips the own state through GetXML and SetXML
                    // so visibility rules for hidden controls are applied for the new mode.
                    mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
                    SetXML(GetXML(), GetControl().Parent);
                    // Send type 1 removes the ComboBox menu and move handles; any other type
                    // restores them. The label keeps its menu either way.
                    if (sendobjtype == 1)
                    {
                        this.mComboBox.ContextMenuStrip = null;
                        DeleteMoveOpe();
                    }
                    else
                    {
                        this.mComboBox.ContextMenuStrip = mcm;
                        CreateMoveOpe();
                    }
                }
                else
                    if (EventNo == 10037)
                    {
                        PublicDef.clsTblEventMeno c1 = (PublicDef.clsTblEventMeno)memoinfo;
                        if (c1 == null)
                            return;
                        // When the helper reports this control inside the dragged rectangle, event
                        // 10039 is raised back to the host with the same memo; OnCtrlEvent is
                        // called without a null check here.
                        if (PubFunction.Context.ProcMouseDragRectange(sendobj, this, c1.IsCreatePanel))
                            OnCtrlEvent(10039, null, memoinfo, -1, this);
                    }
                    else
                        if (EventNo == 10048)
                        {
                            CtrlPanel tbl = sendobj as CtrlPanel;
                            if (tbl == null)
                                return;
                            // Only a ComboBox lying completely inside the rectangle carried in
                            // memoinfo is added to the panel; a partly covered one stays where it
                            // is.
                            Rectangle rChild = new Rectangle(GetControl().Location, GetControl().Size);
                            if (((Rectangle)memoinfo).Contains(rChild))//子件是否完全在Panel內
                                PubFunction.Context.AddObjToCreatePanel(tbl, tbl.GetControl(), this);
                        }
                        else
                            if (EventNo == 10038)
                                SelectCtrl(false);

        }
        #endregion IEventProc Members

        #region IDBOperater Members

        /// <summary>
        /// Always returns exactly one entry: this control's ID with the trimmed text, even when the
        /// text is empty.
        /// </summary>
        public ObjectDataItem[] GetObjectDataItems()
        {
            List<ObjectDataItem> lsthasidupdatedataitem = new List<ObjectDataItem>();
            ObjectDataItem Sampleitem = new ObjectDataItem(this.ID, this.mComboBox.Text.Trim());
            lsthasidupdatedataitem.Add(Sampleitem);
            return lsthasidupdatedataitem.ToArray();
        }

        /// <summary>
        /// Always one entry using the label caption as the display name.
        /// </summary>
        public ObjectInfo[] GetObjectInfo()
        {
            List<ObjectInfo> lstobjinfo = new List<ObjectInfo>();
            ObjectInfo info = new ObjectInfo(this.ID, this.mLabel.Text, 3, this, false, false);
            lstobjinfo.Add(info);
            return lstobjinfo.ToArray();
        }

        #endregion

        #region IObjectSelect Members

        public GetObjInfo[] GetlstObj()
        {
            List<GetObjInfo> lstget = new List<GetObjInfo>();
            GetObjInfo info = new GetObjInfo(ID, this); 
            lstget.Add(info);
            return lstget.ToArray();
        }

        /// <summary>
        /// Focuses only when the ID matches, so the host can broadcast this to every control.
        /// </summary>
        public void SetObjFocus(int _id)
        {
            if (this.ID == _id)
                mComboBox.Focus();
        }

        /// <summary>
        /// Acts only for a matching ID; a null text counts as empty, and a text not found in the
        /// items gives IndexOf -1, which clears the selection.
        /// </summary>
        public void DisplayData(DispComponentTextStr displaytextstr)
        {
           if(displaytextstr.ID==this.ID)
           {
               if (displaytextstr.TextStr == null) displaytextstr.TextStr = "";
               this.mComboBox.SelectedIndex = this.mComboBox.Items.IndexOf(displaytextstr.TextStr.Trim());
           }
        }

        /// <summary>
        /// Unlike GetObjectDataItems, the text is returned untrimmed.
        /// </summary>
        public GetComponentTextStr[] GetData()
        {
            List<GetComponentTextStr> lstget = new List<GetComponentTextStr>();
            GetComponentTextStr info = new GetComponentTextStr(ID, this.mComboBox.Text, 2);
            lstget.Add(info);
            return lstget.ToArray();
        }

        #endregion
    }
}
