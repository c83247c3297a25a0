/*
 * Wraps a WinForms Label that is placed on a parent at a click point. In design mode it can be
 * moved, selected, deleted and edited through a context menu and the PropertyLabelUsua dialog. The
 * dialog's OK handler calls OnProcLabelUsuaSetEvent before the dialog closes, and ProcSetting then
 * reflows the caption with ProcISHORIZONTAL. GetXML and SetXML save and restore position, size,
 * caption, font, colour, flags and ID, with captions stored without line breaks. DownCtrlEvent
 * applies numbered events broadcast by the host, and selection changes reach the main window
 * through SendMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DALVITIX;
using System.Drawing;

namespace QuickCRMMate
{
    /// <summary>
    /// ユーザ定義ラベルの管理
    /// </summary>
    public class CtrlLabelUsua : CtrlBase, ICtrlSelect
    {
        /// <summary>
        /// Tag passed to CLog by every catch block in this class.
        /// </summary>
        const string ModuleName = "CtrlLabelUsua";
        const string SPLITER = "Spliter";
        const string MENU_DELETE = "Delete";
        const string MENU_SETTING = "Setting";
        /// <summary>
        /// The WM_SELECTOPEON, WM_SELECTOPEOFF and WM_SETSELECTCTRLINFO values are sent to the main
        /// form's handle through PublicDef.SendMessage. The CTRLEVENT values and WM_SELECTOPECLOSE
        /// are event numbers that DownCtrlEvent matches or that are raised through OnCtrlEvent.
        /// </summary>
        const int WM_SELECTOPEON = 1542;
        const int WM_SELECTOPEOFF = 1543;
        const int WM_SETSELECTCTRLINFO = 1544;
        const int CTRLEVENTSETLABELINFO = 10033;
        const int CTRLEVENTXROMCHANGED = 10036;
        const int CTRLEVENTXROMBEFCHANGED = 10037;
        const int WM_SELECTOPECLOSE = 10038;
        const int CTRLEVENTSEND_BEFCREATEFACTPANEL = 10039;
        const int CTRLEVENTBACKCOLOR = 10045;
        const int CTRLEVENTADDNEWCTRL = 10048;
        /// <summary>
        /// ラベルのインスタンス
        /// </summary>
        Label mLabel; 
        /// <summary>
        /// コンテキストメニュ
        /// </summary>
        ContextMenuStrip mcm;
        /// <summary>
        /// エディットモード
        /// </summary>
        bool mEditMode;
        /// <summary>
        /// ラベル内容（-1は任意変更）
        /// </summary>
        int mLabelID = -1;
        /// <summary>
        /// 移動操作のインスタンス
        /// </summary>
        MoveOpe mmoveope;

        /// <summary>
        /// Whether a MoveOpe is created. It is saved as CREATEMOVEOPE and read back in SetXML,
        /// where false removes the MoveOpe the constructor made in design mode.
        /// </summary>
        bool mCreateMove = true;
        #region メニュの内容
        /// <summary>
        /// One context-menu entry. Name becomes the item's Name, which aitem_Click switches on, and
        /// text is its caption. An entry named Spliter becomes a separator instead.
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
        /// メニュ内容
        /// </summary>
        MenuContext[] MenuContent = new MenuContext[] { 
            new MenuContext("Delete", "削除"), 
            new MenuContext("Spliter", "-"), 
            new MenuContext("Setting", "設定") };
        #endregion

        #region メンバ変数
        /// <summary>
        /// 検索用ID
        /// </summary>
        int mSeekID = 0;
        /// <summary>
        /// Plain accessor; nothing else in this class reads mSeekID, and GetXML does not save it.
        /// </summary>
        public int SeekID
        {
            get { return mSeekID; }
            set { mSeekID = value; }
        }
        /// <summary>
        /// 識別用ID
        /// </summary>
        int mID = 0;
        /// <summary>
        /// mID is saved as ID, matched against sendobjtype for CTRLEVENTSETLABELINFO and reissued
        /// by RemakeID. Setting it here does not raise PublicDef.Context.MaxID the way SetXML does.
        /// </summary>
        public int ID
        {
            get { return mID; }
            set { mID = value; }
        }
        /// <summary>
        /// ラベル位置：左
        /// </summary>
        public int LabelLeft
        {
            get { return mLabel.Left; }
            set { mLabel.Left = value; }
        }
        /// <summary>
        /// ラベル内容：文字列
        /// </summary>
        public string LabelText
        {
            // Strips the line breaks that ProcISHORIZONTAL inserts, so a vertical caption
            // "A\r\nB\r\n" reads back as "AB".
            get { return GetText(mLabel.Text); }
            set 
            { 
                // The text is stored first and then reflowed, so in vertical mode the label shows
                // one character per line; a horizontal label keeps the value as given.
                mLabel.Text = value;
                ProcISHORIZONTAL(value);
            }
        }
        /// <summary>
        /// ラベル位置：上
        /// </summary>
        public int LabelTop
        {
            get { return mLabel.Top; }
            set { mLabel.Top = value; }
        }
        /// <summary>
        /// ボーダスタイル
        /// </summary>
        bool setborderstyle = false;
        public bool SetBorderStyle
        {
            get { return setborderstyle; }
            set 
            { 
                setborderstyle = value;
                // Only true is pushed to the label; setting false records the flag and leaves the
                // current BorderStyle in place.
                if (setborderstyle) mLabel.BorderStyle = BorderStyle.FixedSingle;
            }
        }
        /// <summary>
        /// 自動サイズ変更
        /// </summary>
        bool setautosize = true;
        public bool SetAutoSize
        {
            get { return setautosize; }
            set 
            { 
                setautosize = value;
                // Only false is pushed to the label; setting true records the flag without turning
                // AutoSize back on.
                if (!setautosize) mLabel.AutoSize = false;
            }
        }
        /// <summary>
        /// ラベルの高さ
        /// </summary>
        public int HeightEx
        {
            get { return mLabel.Height; }
            set { mLabel.Height = value; }
        }
        /// <summary>
        /// ラベルの幅
        /// </summary>
        public int WidthEx
        {
            get { return mLabel.Width; }
            set { mLabel.Width = value; }
        }
        /// <summary>
        /// ラベル文字をセンターに置く
        /// </summary>
        bool setcharcenter = false;
        public bool SetCharCenter
        {
            get { return setcharcenter; }
            set { setcharcenter = value;
            // Only true changes the alignment; false records the flag and leaves TextAlign as it
            // is.
            if (setcharcenter) mLabel.TextAlign = ContentAlignment.MiddleCenter;
            }
        }
        /// <summary>
        /// ボーダ
        /// </summary>
        PublicDef.BorderDefine mborder;
        /// <summary>
        /// Stored only; this class neither applies it to the label nor saves it in GetXML.
        /// </summary>
        public PublicDef.BorderDefine Mborder
        {
            get { return mborder; }
            set
            {
               mborder=value;
            }
        }
        /// <summary>
        /// 横方向の表示
        /// </summary>
        bool isHorizontal=true;
        /// <summary>
        /// Setting this does not reflow the current text; the new orientation takes effect on the
        /// next LabelText assignment, ProcISHORIZONTAL call or SetXML.
        /// </summary>
        public bool ISHorizontal
        {
            get { return isHorizontal; }
            set{isHorizontal=value;}
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_parent"></param>
        /// <param name="_ClickPoint"></param>
        /// <param name="_isneedid"></param>
        /// <param name="_isneedresize"></param>
        public CtrlLabelUsua(Control _parent, Point _ClickPoint, bool _isneedid, bool _isneedresize,bool _createmove)
        {
            // Any exception raised here is logged and swallowed, so the caller can still receive a
            // partly built instance.
            try
            {
                mCreateMove = _createmove;
                // Edit mode is fixed from the application mode at creation; DownCtrlEvent
                // refreshes it on CTRLEVENTXROMCHANGED.
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;

                mLabel = new Label();
                mLabel.Parent = _parent;
                mLabel.Location = _ClickPoint;
                // Without an ID request the label reads "Label" with mLabelID -1, which is the
                // only case in which ProcSetting opens the dialog. With one it reads "MSG" with
                // mLabelID 1, and the Setting menu then does nothing.
                if (!_isneedid)
                {
                    mLabel.Text = "Label";
                    mLabelID = -1;
                }
                else
                {
                    mLabel.Text = "MSG";
                    mLabelID = 1;
                }
                mLabel.AutoSize = true;
                mLabel.Font = PublicDef.Context.DefaFont;
                mLabel.ForeColor = PublicDef.Context.DefaForeColor;
                // In ViewMode CreateMenu leaves the strip empty, so right-clicking shows no items.
                CreateMenu();
                mLabel.ContextMenuStrip = mcm;
                mLabel.MouseDown += new MouseEventHandler(mLabel_MouseDown);
                // Both handlers point to mLabel_LocationChanged, whose body is empty.
                if (_isneedresize)
                {
                    mLabel.LocationChanged += new EventHandler(mLabel_LocationChanged);
                    mLabel.Resize += new EventHandler(mLabel_LocationChanged);
                }
                // CreateMoveOpe checks edit mode itself, so outside design mode no MoveOpe exists
                // and SelectCtrl and IsSelected take their no-MoveOpe paths.
                if (mCreateMove) CreateMoveOpe();
            }
            catch (Exception e)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at CtrlLabelUsua, Message:{0}, Source:{1}, TargetSite:{2}",
                        e.Message, e.Source, e.TargetSite));
            }
        }
        #endregion


        #region メソッド

        void mLabel_LocationChanged(object sender, EventArgs e)
        {
        }

        void mLabel_MouseDown(object sender, MouseEventArgs e)
        {
            // The shared context is pointed at this control before the message is sent, so
            // CurCtrlSelect is already set when the main form receives WM_SETSELECTCTRLINFO.
            if (mEditMode)
            {
                PublicDef.Context.CurCtrlSelect = this;
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, WM_SETSELECTCTRLINFO, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// MoveOpe raises this when its selection changes; it forwards the new state to the main
        /// form as WM_SELECTOPEON or WM_SELECTOPEOFF.
        /// </summary>
        void mmoveope_Onselect(MoveOpe _sender, bool _selected)
        {
            if (_selected)
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, WM_SELECTOPEON, IntPtr.Zero, IntPtr.Zero);
            else
            {
                 PublicDef.SendMessage(PublicDef.Context.MainFormHandle, WM_SELECTOPEOFF, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// When vertical, rewrites the label text with one character per line, so "AB" becomes
        /// "A\r\nB\r\n". Horizontal mode or a blank or whitespace-only value leaves the text as it
        /// is. Callers pass the caption without line breaks: the setter value, the dialog's
        /// caption, or the stripped caption from XML.
        /// </summary>
        public void ProcISHORIZONTAL(string _text)
        {
            if (isHorizontal)return;
            if (_text.Trim().Length <= 0) return;
            mLabel.Text = "";
            for (int i = 0; i < _text.Length; i++)
            {
                mLabel.Text = mLabel.Text +_text[i].ToString()+ "\r\n";
            }
        }

        /// <summary>
        /// エンター文字を除く
        /// </summary>
        /// <param name="_text"></param>
        /// <returns></returns>
        public string GetText(string _text)
        {
            // Removes CRLF pairs one at a time, and the loop ends when IndexOf returns -1 or 0.
            // For example, "A\r\nB\r\n" finds index 1 and then index 2, giving "AB".
            string str = _text;
            while (true)
            {
                int ind = str.IndexOf("\r\n");
                if (ind > 0)
                {
                    str = str.Remove(ind, "\r\n".Length);
                }
                else break;
            }
            return str;
        }

        /// <summary>
        /// 移動操作を作る
        /// </summary>
        void CreateMoveOpe()
        {
            // Only design mode gets a MoveOpe, and its selection event is wired to
            // mmoveope_Onselect.
            if (mEditMode)
            {
                mmoveope = new MoveOpe(mLabel, true, true);
                mmoveope.Onselect += new MoveOpe.OnSelectHandle(mmoveope_Onselect);
            }
        }


        /// <summary>
        /// 移動操作を削除する
        /// </summary>
        void DeleteMoveOpe()
        {
            // Does nothing when no MoveOpe exists; otherwise it disposes it and clears the field
            // so IsSelected and SelectCtrl see none.
            if (mmoveope != null)
            {
                mmoveope.Dispose();
                mmoveope = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// コンテキストメニュの生成
        /// </summary>
        void CreateMenu()
        {
            try
            {
                // Returns once items exist, so repeated calls from DownCtrlEvent do not add
                // duplicates. An empty strip left in ViewMode is filled on a later call if the
                // mode has changed.
                if (mcm != null && mcm.Items.Count > 0) return;
                if (mcm == null) mcm = new ContextMenuStrip();
                if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode) return;
                for (int i = 0; i < MenuContent.Length; i++)
                {
                    // Each non-separator item carries its key in Name for aitem_Click to switch
                    // on.
                    if (MenuContent[i].name != SPLITER)
                    {
                        ToolStripItem item = new ToolStripMenuItem(MenuContent[i].text);
                        item.Name = MenuContent[i].name;
                        mcm.Items.Add(item);
                        item.Click += new EventHandler(aitem_Click);
                    }
                    else
                    {
                        ToolStripSeparator split = new ToolStripSeparator();
                        mcm.Items.Add(split);
                    }
                }
            }
            catch (Exception e)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}",
                        e.Message, e.Source, e.TargetSite));

            }
        }


        /// <summary>
        /// メニュに対応する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void aitem_Click(object sender, EventArgs e)
        {
            try
            {
                // Anything that is not a ToolStripMenuItem is ignored, and names other than Delete
                // and Setting fall through the default case.
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item == null) return;
                switch (item.Name)
                {
                    case MENU_DELETE:
                        ProcDelete();
                        break;
                    case MENU_SETTING:
                        ProcSetting();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}",
                        ex.Message, ex.Source, ex.TargetSite));
            }
        }

        /// <summary>
        /// メニュ:削除の実現
        /// </summary>
        public void ProcDelete()
        {
            // Deleting is the same as Dispose, which raises OnDeleteing before the label is
            // disposed.
            Dispose();
        }

        /// <summary>
        /// メニュ:設定の実現
        /// </summary>
        void ProcSetting()
        {
            try
            {
                // Only labels with a negative mLabelID open the dialog; for others the Setting
                // menu does nothing.
                if (mLabelID < 0)
                {
                    PropertyLabelUsua prop = new PropertyLabelUsua();
                    // The dialog gets the caption without line breaks, so vertical text is edited
                    // as one line.
                    prop.LabelUsua_Caption = GetText(mLabel.Text);
                    prop.LabelUsua_Font = mLabel.Font;
                    prop.LabelUsua_ForeColor = mLabel.ForeColor;
                    // The dialog calls this handler from its OK button before closing, so text,
                    // font, colour and mLabelID are already updated when ShowDialog returns.
                    prop.OnLabelUsuaSeting += new OnLabelUsuaEventSeting(OnProcLabelUsuaSetEvent);
                    prop.IsHorizontal = isHorizontal;
                    prop.ID = mID;
                    // Orientation changes only on OK. At this point mLabel.Text holds the plain
                    // caption from the dialog, which ProcISHORIZONTAL splits if vertical was
                    // chosen; Cancel leaves everything unchanged.
                    if (prop.ShowDialog() == DialogResult.OK)
                    {
                        isHorizontal = prop.IsHorizontal;
                        ProcISHORIZONTAL(mLabel.Text);
                    }
                    prop.Dispose();
                    prop = null;
                    GC.Collect();
                    
                }
            }
            catch (Exception e)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at ProcSetting_LabelUsua, Message:{0}, Source:{1}, TargetSite:{2}",
                        e.Message, e.Source, e.TargetSite));
            }
        }

        /// <summary>
       /// 設定保存
        /// </summary>
       /// <param name="_string"></param>
       /// <param name="_font"></param>
       /// <param name="_forecolor"></param>
       /// <param name="_labelid"></param>
        void OnProcLabelUsuaSetEvent(string _string, Font _font, Color _forecolor, int _labelid)
        {
            // Text is assigned without reflowing, which ProcSetting does afterwards. The dialog
            // passes -1 for the label ID, so the label stays editable through Setting.
            mLabel.Text = _string;
            mLabel.Font = _font;
            mLabel.ForeColor = _forecolor;
            mLabelID = _labelid;
        }

        #region インタフェース
        /// <summary>
        /// 現在設定内容をXMLノードに転送
        /// </summary>
        /// <returns></returns>
        public XmlNode GetXML()
        {
            // Builds a LabelUsua node whose child names match what SetXML reads, with the caption
            // saved without line breaks. The three Set flags use bool.ToString ("True"/"False"),
            // while CREATEMOVEOPE and ISHORIZONTAL use "1"/"0".
            XMLNodeOpe opath = new XMLNodeOpe("LabelUsua");
            XmlNode rootnode = opath.RootNode;
            opath.AddChildNode(rootnode, "LEFT", mLabel.Left.ToString());
            opath.AddChildNode(rootnode, "TOP", mLabel.Top.ToString());
            opath.AddChildNode(rootnode, "WIDTH", mLabel.Width.ToString());
            opath.AddChildNode(rootnode, "HEIGHT", mLabel.Height.ToString());
            opath.AddChildNode(rootnode, "CAPTION", GetText(mLabel.Text));
            opath.AddChildNode(rootnode, "FONT", mLabel.Font);
            opath.AddChildNode(rootnode, "FORECOLOR", mLabel.ForeColor);
            opath.AddChildNode(rootnode, "LABELID", mLabelID.ToString());
            opath.AddChildNode(rootnode, "SETAUTOSIZE", setautosize.ToString());
            opath.AddChildNode(rootnode, "SETBORDERSTYLE", setborderstyle.ToString());
            opath.AddChildNode(rootnode, "SETCHARCENTER", setcharcenter.ToString());
            opath.AddChildNode(rootnode, "CREATEMOVEOPE", mCreateMove ? "1" : "0");
            opath.AddChildNode(rootnode, "ISHORIZONTAL", isHorizontal ? "1" : "0");
            opath.AddChildNode(rootnode, "ID", mID.ToString());

            return rootnode;
        }

        /// <summary>
        /// XMLノードから設定を読み込む
        /// </summary>
        /// <param name="_root"></param>
        /// <param name="_parent"></param>
        public void SetXML(XmlNode _root, Control _parent)
        {
            try
            {
                // Nodes with any other name are ignored.
                if (!_root.Name.Equals("LabelUsua")) return;
                mLabel.Left = XMLOperate.Context.ReadValue(_root["LEFT"]);
                mLabel.Top = XMLOperate.Context.ReadValue(_root["TOP"]);
                mLabel.Size = new Size(XMLOperate.Context.ReadValue(_root["WIDTH"]), XMLOperate.Context.ReadValue(_root["HEIGHT"]));
                string caption = XMLOperate.Context.ReadText(_root["CAPTION"]);
                mLabel.Font = XMLOperate.Context.ReadFont(_root["FONT"]);
                mLabel.ForeColor = XMLOperate.Context.ReadColor(_root["FORECOLOR"]);
                mLabelID = XMLOperate.Context.ReadValue(_root["LABELID"]);
                // Only the value 1 enables moving.
                mCreateMove = XMLOperate.Context.ReadValue(_root["CREATEMOVEOPE"])==1?true:false ;
                string ishorizontal=XMLOperate.Context.ReadText(_root["ISHORIZONTAL"]);
                mID = XMLOperate.Context.ReadValue(_root["ID"]);
                // Keeps the shared MaxID at least as large as every loaded ID, so RemakeID issues
                // a larger one.
                if (mID > PublicDef.Context.MaxID)PublicDef.Context.MaxID = mID;
                // A missing or empty ISHORIZONTAL means horizontal, and any text other than "1"
                // means vertical.
                if (string.IsNullOrEmpty(ishorizontal)) isHorizontal = true;
                else
                {
                    if (ishorizontal.Equals("1")) isHorizontal = true;
                    else isHorizontal = false;
                }
                mLabel.Text = caption;
                // Removes the MoveOpe the constructor made when the saved layout disables moving.
                if (!mCreateMove && mEditMode) DeleteMoveOpe(); 
                // Flags only move away from their defaults: "False" turns autosize off, and "True"
                // turns the border or centering on. Any other text leaves the current state
                // untouched.
                if (XMLOperate.Context.ReadText(_root["SETAUTOSIZE"]).Equals("False"))
                {
                    setautosize = false;
                    mLabel.AutoSize = false;
                }
                if (XMLOperate.Context.ReadText(_root["SETBORDERSTYLE"]).Equals("True"))
                {
                    setborderstyle = true;
                    mLabel.BorderStyle = BorderStyle.FixedSingle;
                }
                if (XMLOperate.Context.ReadText(_root["SETCHARCENTER"]).Equals("True"))
                {
                    setcharcenter = true;
                    mLabel.TextAlign = ContentAlignment.MiddleCenter;
                }
                // Reflow runs last, after isHorizontal is set, so a vertical caption "AB" is shown
                // as "A\r\nB\r\n".
                ProcISHORIZONTAL(caption);
            }
            catch (Exception e)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}",
                        e.Message, e.Source, e.TargetSite));
            }
        }

        public void Dispose()
        {
            // The MoveOpe goes first. OnDeleteing subscribers are then told, with null event args,
            // while the label still exists, and only then is the label disposed.
            DeleteMoveOpe();
            if (OnDeleteing != null)
                OnDeleteing(this, null);
            mLabel.Dispose();
            GC.SuppressFinalize(this);
        }


        public Control GetControl()
        {
            return mLabel;
        }


        public string GetLabelTextStr()
        {
            // For example, mID 7 gives "ID:7".
            return "ID:" + mID.ToString();
        }

        /// <summary>
        /// コントロール選択函数
        /// </summary>
        /// <param name="_value">選択フラグ</param>
        public void SelectCtrl(bool _value)
        {
            // Without a MoveOpe, either outside design mode or with moving disabled, selection is
            // ignored. SetSelect is called only when the requested state differs from the current
            // one.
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
            if (mmoveope != null) return mmoveope.IsSelected;
            return false;
        }

        public void RemakeID()
        {
            // Takes the next shared number: with MaxID 5 the label becomes ID 6, and MaxID becomes
            // 6.
            PublicDef.Context.MaxID += 1;
            mID = PublicDef.Context.MaxID;
        }

        public event EventHandler OnDeleteing;
        #endregion




        /// <summary>
        /// 部品内容イベント
        /// </summary>
        public event CtrlEvent OnCtrlEvent;

        public void DownCtrlEvent(int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj)
        {

            // Dispatches on EventNo, and numbers not listed here are ignored.
            if (EventNo == CTRLEVENTBACKCOLOR)
            {
                PublicDef.clsTblEventMeno child = (PublicDef.clsTblEventMeno)memoinfo;
                // memoinfo is expected to be a clsTblEventMeno, and a null value leaves the back
                // colour unchanged.
                if (child != null)
                {
                    mLabel.BackColor = child.ChildBackColor;
                }
            }
            else if (EventNo == CTRLEVENTSETLABELINFO)
            {
                // Here sendobjtype carries the target ID; only the matching label takes the
                // string, and it is not reflowed.
                if (mID == sendobjtype)
                {
                    mLabel.Text = (string)sendobj;
                }
            }
            else if (EventNo == CTRLEVENTXROMCHANGED)
            {
                // Edit mode is refreshed first, then the settings are round-tripped through GetXML
                // and SetXML to reapply them. A sendobjtype of 1 removes the menu and MoveOpe; any
                // other value restores them, with the MoveOpe only when moving is enabled and the
                // mode is design.
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
                SetXML(GetXML(), GetControl().Parent);
                if (sendobjtype == 1)
                {
                    mLabel.ContextMenuStrip = null;
                    DeleteMoveOpe();
                }
                else
                {
                    CreateMenu();
                    mLabel.ContextMenuStrip = mcm;
                    if (mCreateMove) CreateMoveOpe();
                }
            }
            else if (EventNo == CTRLEVENTXROMBEFCHANGED)
            {
                PublicDef.clsTblEventMeno child = (PublicDef.clsTblEventMeno)memoinfo;
                if (child == null) return;
                // When the drag check returns true, the control forwards itself with
                // CTRLEVENTSEND_BEFCREATEFACTPANEL, which needs OnCtrlEvent to have a subscriber.
                if ( PubFunction.Context.ProcMouseDragRectange(sendobj, this, child.IsCreatePanel))
                    OnCtrlEvent(CTRLEVENTSEND_BEFCREATEFACTPANEL, null, memoinfo, -1, this);
            }
            else if (EventNo == CTRLEVENTADDNEWCTRL)
            {
                CtrlPanel panel = sendobj as CtrlPanel;
                if (panel == null) return;
                // memoinfo is the area Rectangle, and the label joins the panel only if its whole
                // bounds lie inside it. For example, a 50x20 label at (10,10) fits within
                // (0,0,100,100).
                if (((Rectangle)memoinfo).Contains(new Rectangle(GetControl().Location, GetControl().Size)))
                    PubFunction.Context.AddObjToCreatePanel(panel, panel.GetControl(), this);
            }
            else if (EventNo == WM_SELECTOPECLOSE)
            {
                SelectCtrl(false);
            }
        }

        public ObjectDataItem[] GetObjectDataItems()
        {
            // Returns an empty array every time.
            List<DALVITIX.ObjectDataItem> objs = new List<ObjectDataItem>();
            return objs.ToArray();
        }

        public ObjectInfo[] GetObjectInfo()
        {
            // Reports one entry with the ID and the displayed text, which keeps the line breaks of
            // a vertical caption.
            List<ObjectInfo> objs = new List<ObjectInfo>();
            ObjectInfo e = new ObjectInfo(
                mID,
                mLabel.Text,
                0,
                this,
                false,
                false);
            objs.Add(e);
            return objs.ToArray();
        }


        #endregion

    }
}
