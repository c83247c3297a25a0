/*
 * Builds and manages the header strip docked to the top of a form. It is a panel that owns a list
 * of child controls, lets a designer add them from a right-click menu, saves and restores them as
 * XML, and passes data, ID and event calls on to them. The constructor creates the panel, its
 * context menu and, in design mode, a MoveOpe that handles selection. Every child is added by
 * CreateDefaultControl, a menu item or SetXML, appended to mChilds, and hooked to
 * ProcChildDeleteing and ProcOnCtrlEvent. This way deletions shrink the list and child events
 * bubble up through OnCtrlEvent. Most interface methods loop over mChilds, cast each entry to the
 * interface they need and skip entries that don't implement it, while PublicDef.Context supplies
 * shared state: MaxID for IDs, ApplicationMode for edit behaviour and MainFormHandle for selection
 * messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DALVITIX;

namespace QuickCRMMate
{
    /// <summary>
    /// Header panel that hosts child controls and implements the selection, data, copy and
    /// object-lookup interfaces by delegating to those children.
    /// </summary>
    public class CtrlPanel_Top : CtrlBase, ICtrlSelect, IDBOperater, IPanelContentCopy, ICopyOperation, ISelectObj
    {
        /// <summary>
        /// Module tag passed to every CLog.WriteLine call in this class so log lines can be traced
        /// back here.
        /// </summary>
        private const String ModuleName = "CtrlPanel_Top";

        private Panel mPanel;
        private ContextMenuStrip mcm;
        /// <summary>
        /// True only when ApplicationMode was DesignMode at construction or at the last 10036
        /// event; gates selection handling in the mouse-down handler and creation of the MoveOpe.
        /// </summary>
        private Boolean mEditMode;

        /// <summary>
        /// Position of the last right-click inside the panel; every menu-created child is placed
        /// here, and SetXML also passes it as the starting point for several children before their
        /// own XML repositions them.
        /// </summary>
        private Point mClickPoint;
        private String XMLRoot = "Panel_Top";
        private XmlNode mSMenuXmlNode = null;
        private MoveOpe mmoveope;
        /// <summary>
        /// Border settings copied onto every CtrlLabelUsua this panel creates, both from the menu
        /// and from XML.
        /// </summary>
        private PublicDef.BorderDefine mBorderDefine = default(PublicDef.BorderDefine);
        /// <summary>
        /// Untyped list holding every child, which may be a CtrlBase or an IBaseControl; callers
        /// must cast each entry and skip those that don't match.
        /// </summary>
        private ArrayList mChilds;
        private readonly ArrayList AlCheckBox = new ArrayList();
        private int mLogLevel = 1;
        /// <summary>
        /// Last table list received through GetTableList; kept so that children added later can be
        /// handed the same list.
        /// </summary>
        private DALVITIX.GetTableList mTableList = null;
        private CtrlComboBox mNextSecondaryComboBox = null;

        public event EventHandler OnDeleteing;
        public event DataNavigationClickEvent OnDataNavigationClickEvent;

        /// <summary>
        /// Creates the top-docked panel (initially 350x40, steel blue, no border, out of the tab
        /// order) under _parent. Any exception is logged and swallowed, leaving a partly built
        /// object rather than throwing to the caller.
        /// </summary>
        public CtrlPanel_Top(Control _parent, Point _point)
        {
            try
            {
                mChilds = new ArrayList();
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;

                mPanel = new Panel();
                mPanel.Parent = _parent;
                mPanel.Location = _point;
                mPanel.Size = new Size(350, 40);
                mPanel.Dock = DockStyle.Top;
                mPanel.BorderStyle = BorderStyle.None;
                mPanel.BackColor = Color.SteelBlue;
                // CreateMenu must run before the next line, otherwise mcm would still be null when
                // assigned as the panel's menu.
                CreateMenu();
                mPanel.ContextMenuStrip = mcm;
                // Only builds a MoveOpe in design mode; in other modes mmoveope stays null and the
                // selection methods become no-ops.
                CreateMoveOpe();
                mPanel.TabIndex = 0;
                mPanel.TabStop = false;

                mPanel.MouseDown += mPanel_MouseDown;
            }
            catch (Exception ex)
            {
                DALVITIX.CLog.Context.WriteLine(ModuleName, string.Format("Error at CtrlPanel_Top, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }

        /// <summary>
        /// Relays MoveOpe selection changes to the main form as a window message, using one message
        /// code for selected and another for deselected, with both parameters zero.
        /// </summary>
        void mmoveope_Onselect(MoveOpe _sender, bool _selected)
        {
            if (_selected) PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1542, (IntPtr)0, (IntPtr)0);
            else PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1543, (IntPtr)0, (IntPtr)0);
        }

        /// <summary>
        /// Focuses the panel on any click. On a right-click it stores the click point so the
        /// context menu's "new" items place the child where the menu was opened.
        /// </summary>
        private void mPanel_MouseDown(object sender, MouseEventArgs e)
        {
            mPanel.Focus();
            if (e.Button == MouseButtons.Right) mClickPoint = new Point(e.X, e.Y);
            // In design mode, a click makes this panel the current selection in the shared context
            // and notifies the main form.
            if (mEditMode)
            {
                PublicDef.Context.CurCtrlSelect = this;
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1544, (IntPtr)0, (IntPtr)0);
            }
        }

        /// <summary>
        /// Backing delegate for OnCtrlEvent; children's events are routed into it through
        /// ProcOnCtrlEvent.
        /// </summary>
        private event CtrlEvent mCtrlEvent;
        public event CtrlEvent OnCtrlEvent
        {
            add { mCtrlEvent += value; }
            remove { mCtrlEvent -= value; }
        }

        /// <summary>
        /// Forwards a child's control event to this panel's subscribers unchanged, so events bubble
        /// up one level per panel; does nothing when nobody subscribed.
        /// </summary>
        private void ProcOnCtrlEvent(Int32 EventNo, Type type, Object memoinfo, Int32 sendobjtype, Object sendobj)
        {
            if (mCtrlEvent != null) mCtrlEvent(EventNo, type, memoinfo, sendobjtype, sendobj);
        }

        /// <summary>
        /// Called from the constructor and again when a 10036 event switches editing back on;
        /// exceptions from MoveOpe construction are logged, not thrown.
        /// </summary>
        private void CreateMoveOpe()
        {
            try
            {
                if (mEditMode)
                {
                    mmoveope = new MoveOpe(mPanel, true, true);
                    mmoveope.Onselect += mmoveope_Onselect;
                }
            }
            catch (Exception ex)
            {
                DALVITIX.CLog.Context.WriteLine(ModuleName, string.Format("Error at CreateMoveOpe, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }

        /// <summary>
        /// Tears down the MoveOpe and forces a garbage collection; the null check makes repeated
        /// calls (from DownCtrlEvent and Dispose) harmless.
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

        /// <summary>
        /// Fills a fresh header with a standard set of children: a clock at the right, then from
        /// the left a data navigator, a list-display button, a record-count box and a search
        /// button. Each one takes the next MaxID and is kept out of the tab order with TabIndex
        /// 9999 and TabStop false.
        /// </summary>
        public void CreateDefaultControl()
        {
            // Clock position: with the default 40-pixel height, y is 40/2-10 = 10, and x is 180
            // pixels in from the current right edge; the Top|Right anchor keeps it there as the
            // panel widens.
            Point lpoint = new Point(mPanel.Width - 180, mPanel.Height/2 - 10);
            var cCtrlShowNowTime = new CtrlShowNowTime(mPanel, lpoint, false);
            cCtrlShowNowTime.GetControl().Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PublicDef.Context.MaxID += 1;
            cCtrlShowNowTime.ID = PublicDef.Context.MaxID;
            cCtrlShowNowTime.LabelInfo = "現在時刻: ";
            cCtrlShowNowTime.TimeFormat = "yyyy-MM-dd HH:mm:ss";
            cCtrlShowNowTime.GetControl().ForeColor = Color.White;
            cCtrlShowNowTime.GetControl().Width = 200;
            cCtrlShowNowTime.GetControl().TabIndex = 9999;
            cCtrlShowNowTime.GetControl().TabStop = false;
            mChilds.Add(cCtrlShowNowTime);
            cCtrlShowNowTime.OnDeleteing += ProcChildDeleteing;
            cCtrlShowNowTime.OnCtrlEvent += ProcOnCtrlEvent;

            // Vertical centring for 30-pixel controls: 40/2-15 = 5 at the default height.
            lpoint = new Point(mPanel.Left + 10, mPanel.Height / 2 - 15);
            var cCtrlDataNavigation = new CtrlDataNavigation(mPanel, lpoint);
            cCtrlDataNavigation.GetControl().Anchor = AnchorStyles.Top | AnchorStyles.Left;
            PublicDef.Context.MaxID += 1;
            cCtrlDataNavigation.ID = PublicDef.Context.MaxID;
            cCtrlDataNavigation.GetControl().TabIndex = 9999;
            cCtrlDataNavigation.GetControl().TabStop = false;
            cCtrlDataNavigation.OnDeleteing += ProcChildDeleteing;
            cCtrlDataNavigation.OnCtrlEvent += ProcOnCtrlEvent;
            mChilds.Add(cCtrlDataNavigation);

            // Each later control is placed relative to the previous one's width and left edge, so
            // changing one control's width shifts everything after it.
            lpoint = new Point(cCtrlDataNavigation.GetControl().Width + 10, mPanel.Height / 2 - 15);
            var cCtrlButton1 = new CtrlButton(mPanel, lpoint, 44);
            cCtrlButton1.GetControl().Anchor = AnchorStyles.Top | AnchorStyles.Left;
            cCtrlButton1.PageIndex = -1;
            PublicDef.Context.MaxID += 1;
            cCtrlButton1.ID = PublicDef.Context.MaxID;
            cCtrlButton1.ButtonWidth = 80;
            cCtrlButton1.ButtonHeight = 30;
            cCtrlButton1.ButtonText = "一覧の表示";
            cCtrlButton1.GetControl().TabIndex = 9999;
            cCtrlButton1.GetControl().TabStop = false;
            cCtrlButton1.OnDeleteing += ProcChildDeleteing;
            cCtrlButton1.OnCtrlEvent += ProcOnCtrlEvent;
            cCtrlButton1.GetControl().ContextMenuStrip = cCtrlButton1.CreateMenu2();
            mChilds.Add(cCtrlButton1);

            // Example: if the button sits at Left 60 with its 80-pixel width, the record-count box
            // starts at 60+80+20 = 160.
            lpoint = new Point(cCtrlButton1.GetControl().Left + cCtrlButton1.GetControl().Width + 20, mPanel.Height / 2 - 12);
            var cCtrlShowInfo1 = new CtrlShowInfo(mPanel, lpoint, false, false);
            PublicDef.Context.MaxID += 1;
            cCtrlShowInfo1.ID = PublicDef.Context.MaxID;
            cCtrlShowInfo1.CanEdit = false;
            cCtrlShowInfo1.CharCount = 5;
            cCtrlShowInfo1.GetControl().Width = 100;
            cCtrlShowInfo1.OnlyShowSearchCount = true;
            cCtrlShowInfo1.TitleTxt = "レコード";
            // Gives the count box its own empty context menu so right-clicking it shows nothing
            // instead of falling through to the panel's design menu.
            cCtrlShowInfo1.GetControl().ContextMenuStrip = new ContextMenuStrip();
            cCtrlShowInfo1.GetControl().TabIndex = 9999;
            cCtrlShowInfo1.GetControl().TabStop = false;
            cCtrlShowInfo1.InputBox.TabIndex = 9999;
            cCtrlShowInfo1.InputBox.TabStop = false;
            mChilds.Add(cCtrlShowInfo1);
            cCtrlShowInfo1.OnDeleteing += ProcChildDeleteing;
            cCtrlShowInfo1.OnCtrlEvent += ProcOnCtrlEvent;

            lpoint = new Point(cCtrlShowInfo1.GetControl().Left + cCtrlShowInfo1.GetControl().Width + 10, mPanel.Height / 2 - 15);
            var cCtrlButton2 = new CtrlButton(mPanel, lpoint, 28);
            cCtrlButton2.PageIndex = -1;
            PublicDef.Context.MaxID += 1;
            cCtrlButton2.ID = PublicDef.Context.MaxID;
            cCtrlButton2.ButtonWidth = 60;
            cCtrlButton2.ButtonHeight = 30;
            cCtrlButton2.ButtonText = "検索";
            cCtrlButton2.GetControl().TabIndex = 9999;
            cCtrlButton2.GetControl().TabStop = false;
            cCtrlButton2.OnDeleteing += ProcChildDeleteing;
            cCtrlButton2.OnCtrlEvent += ProcOnCtrlEvent;
            cCtrlButton2.GetControl().ContextMenuStrip = cCtrlButton2.CreateMenu2();
            mChilds.Add(cCtrlButton2);
        }

        #region メニュー関しの処理

        /// <summary>
        /// Menu description record: a name used as the ToolStripItem name, the display text, and
        /// optional child entries; the single-argument constructor gives an empty child array
        /// rather than null.
        /// </summary>
        private struct MenuContext
        {
            public String name;
            public String text;
            public MenuContext[] Child;

            public MenuContext(String _name, String _text)
            {
                name = _name;
                text = _text;
                Child = new MenuContext[0];
            }

            public MenuContext(String _name, String _text, MenuContext[] _child)
            {
                name = _name;
                text = _text;
                Child = _child;
            }
        }

        /// <summary>
        /// Entries for the panel's right-click menu; CreateMenu turns the name "Spliter" into a
        /// separator, and each other name is matched in aitem_Click.
        /// </summary>
        private DALVITIX.BaseControl.MenuContext[] MenuContent = new DALVITIX.BaseControl.MenuContext[] {
            new DALVITIX.BaseControl.MenuContext("NewLabel", "文字列"),
            new DALVITIX.BaseControl.MenuContext("NewImage", "画像表示"),
            new DALVITIX.BaseControl.MenuContext("Spliter", "-"),
            new DALVITIX.BaseControl.MenuContext("Setting", "設定")
        };


        /// <summary>
        /// Builds the context menu once; later calls return at the first check. In ViewMode the
        /// menu object exists with its Opening handler but has no items.
        /// </summary>
        private void CreateMenu()
        {
            try
            {
                if (mcm != null) return;

                mcm = new ContextMenuStrip();
                mcm.Opening += mcm_Opening;

                // 見るだけのモードのとき承知メニュー生成無し
                if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode) return;

                for (int counter = 0; counter < MenuContent.Length; counter++)
                {
                    // Regular entries become clickable items named after MenuContent.name, so
                    // aitem_Click can dispatch on the Name property.
                    if (MenuContent[counter].name != "Spliter")
                    {
                        ToolStripItem aitem = new ToolStripMenuItem(MenuContent[counter].text);
                        aitem.Name = MenuContent[counter].name;
                        mcm.Items.Add(aitem);
                        aitem.Click += aitem_Click;

                        // Child entries are nested one level under their parent item and share the
                        // same click handler; deeper nesting in MenuContext is not walked.
                        if (MenuContent[counter].Child.Length > 0)
                        {
                            for (int i = 0; i < MenuContent[counter].Child.Length; i++)
                            {
                                if (MenuContent[counter].Child[i].name != "Spliter")
                                {
                                    var bitem = new ToolStripMenuItem(MenuContent[counter].Child[i].text);
                                    bitem.Name = MenuContent[counter].Child[i].name;
                                    (aitem as ToolStripMenuItem).DropDownItems.Add(bitem);
                                    bitem.Click += aitem_Click;
                                }
                                else (aitem as ToolStripMenuItem).DropDownItems.Add(new ToolStripSeparator());
                            }
                        }
                    }
                    else
                    {
                        mcm.Items.Add(new ToolStripSeparator());
                    }
                }
            }
            catch (Exception ex)
            {
                DALVITIX.CLog.Context.WriteLine(ModuleName, string.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }

        /// <summary>
        /// Walks the menu's items on opening and skips anything that isn't a ToolStripMenuItem,
        /// such as separators.
        /// </summary>
        void mcm_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var cms = sender as ContextMenuStrip;
            if (cms == null) return;

            foreach (var item in cms.Items)
            {
                ToolStripMenuItem mitem = item as ToolStripMenuItem;

                if (mitem == null)
                    continue;
            }
        }

        /// <summary>
        /// Returns true only when mChilds holds an entry whose runtime type is exactly _childtype
        /// and which is a non-secondary CtrlComboBox. For example, GetChild1(typeof(CtrlComboBox))
        /// is true once a primary combo box exists, while GetChild1(typeof(CtrlButton)) is false
        /// even when buttons exist, because the CtrlComboBox cast fails.
        /// </summary>
        private bool GetChild1(Type _childtype)
        {
            for (var counter = 0; counter < mChilds.Count; counter++)
            {
                if (mChilds[counter].GetType().Equals(_childtype))
                {
                    var cbx = mChilds[counter] as CtrlComboBox;
                    if (cbx != null && !cbx.IsSecondary)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Dispatches a menu click by the clicked item's Name; names matching no case do nothing,
        /// and any exception thrown by the chosen handler is logged rather than passed on.
        /// </summary>
        private void aitem_Click(object sender, EventArgs e)
        {
            var tmsitem = sender as ToolStripMenuItem;

            if (tmsitem == null)
            {
                return;
            }

            try
            {
                switch (tmsitem.Name)
                {
                    case "NewShowNowTime":
                        ProcShowNowTime();
                        break;
                    case "NewDataNavigation":
                        ProcNewDataNavigation();
                        break;
                    case "NewButtonShowCSVData":
                        ProcButtonShowCSVData();
                        break;
                    case "NewButtonSearchData":
                        ProcButtonSearchData();
                        break;
                    case "NewLabel":
                        ProcLabel();
                        break;
                    case "NewInputText":
                        ProcInputText();
                        break;
                    case "NewShowCount":
                        ProcShowInfo();
                        break;
                    case "NewDateTime":
                        ProcDateTime();
                        break;
                    case "NewRadioButton":
                        ProcNewRadioButton();
                        break;
                    case "NewComboBox":
                        ProcNewComboBox();
                        break;
                    case "NewImage":
                        ProcNewImage();
                        break;

                    case "Delete":
                        ProcDelete();
                        break;
                    case "DeleteAll":
                        ProcDeleteAll();
                        break;
                    case "Setting":
                        // A TabIndex above 9999 is clamped before the settings dialog shows it, so
                        // the dialog never starts from a value past the out-of-tab-order marker.
                        if (mPanel.TabIndex > 9999)
                            mPanel.TabIndex = 9999;
                        ProcSetting();
                        break;
                }
            }
            catch (Exception ex)
            {
                DALVITIX.CLog.Context.WriteLine(ModuleName, string.Format("Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }

        }

        /// <summary>
        /// Removes a deleted child from mChilds. Both casts are tried; ArrayList.Remove ignores
        /// items that aren't present, so the second call is harmless once the first has removed the
        /// child.
        /// </summary>
        private void ProcChildDeleteing(Object sender, EventArgs e)
        {
            var lcb = sender as CtrlBase;
            if (lcb != null) mChilds.Remove(lcb);

            var lic = sender as IBaseControl;
            if (lic != null) mChilds.Remove(lic);
        }


        /// <summary>
        /// Menu-created clock at the last right-click point, taking the next MaxID and hooked for
        /// deletion and event bubbling like every other child.
        /// </summary>
        void ProcShowNowTime()
        {
            var lcb = new CtrlShowNowTime(mPanel, mClickPoint, true);
            PublicDef.Context.MaxID += 1;
            lcb.ID = PublicDef.Context.MaxID;
            mChilds.Add(lcb);
            lcb.OnDeleteing += ProcChildDeleteing;
            lcb.OnCtrlEvent += ProcOnCtrlEvent;
        }

        #endregion

        private void ProcNewDataNavigation()
        {
            CtrlDataNavigation mCtrlDataNavigation = new CtrlDataNavigation(mPanel, mClickPoint);
            PublicDef.Context.MaxID += 1;
            mCtrlDataNavigation.ID = PublicDef.Context.MaxID;
            mChilds.Add(mCtrlDataNavigation);
            mCtrlDataNavigation.OnDeleteing += ProcChildDeleteing;
            mCtrlDataNavigation.OnCtrlEvent += ProcOnCtrlEvent;
        }

        /// <summary>
        /// Relays a data-navigation click to this panel's OnDataNavigationClickEvent subscribers
        /// with the same sender and flag.
        /// </summary>
        void mCtrlDataNavigation_OnDataNavigationClickEvent(object sender, PublicDef.DataNavigationClickFlag _flag)
        {
            if (OnDataNavigationClickEvent != null) OnDataNavigationClickEvent(sender, _flag);
        }

        /// <summary>
        /// Adds a 100x30 list-display button at the right-click point. PageIndex -1 is set the same
        /// way for every button this panel creates, both here and in CreateDefaultControl and
        /// SetXML.
        /// </summary>
        void ProcButtonShowCSVData()
        {
            CtrlButton mCtrlButton = new CtrlButton(mPanel, mClickPoint, 44);
            mCtrlButton.PageIndex = -1;
            PublicDef.Context.MaxID += 1;
            mCtrlButton.ID = PublicDef.Context.MaxID;
            mCtrlButton.ButtonWidth = 100;
            mCtrlButton.ButtonHeight = 30;
            mCtrlButton.ButtonText = "一覧の表示";
            mCtrlButton.OnDeleteing += ProcChildDeleteing;
            mCtrlButton.OnCtrlEvent += ProcOnCtrlEvent;
            // Builds the button's secondary menu without assigning it to the control's
            // ContextMenuStrip, unlike CreateDefaultControl which attaches the returned menu.
            mCtrlButton.CreateMenu2();
            mChilds.Add(mCtrlButton);
        }


        /// <summary>
        /// Same as ProcButtonShowCSVData but with a 60x30 search button and a different number
        /// passed to the CtrlButton constructor.
        /// </summary>
        void ProcButtonSearchData()
        {
            CtrlButton mCtrlButton = new CtrlButton(mPanel, mClickPoint, 28);
            mCtrlButton.PageIndex = -1;
            PublicDef.Context.MaxID += 1;
            mCtrlButton.ID = PublicDef.Context.MaxID;
            mCtrlButton.ButtonWidth = 60;
            mCtrlButton.ButtonHeight = 30;
            mCtrlButton.ButtonText = "検索";
            mCtrlButton.OnDeleteing += ProcChildDeleteing;
            mCtrlButton.OnCtrlEvent += ProcOnCtrlEvent;
            mCtrlButton.CreateMenu2();
            mChilds.Add(mCtrlButton);
        }

        /// <summary>
        /// Adds a label at the right-click point, applying the panel's shared border settings.
        /// </summary>
        void ProcLabel()
        {
            CtrlLabelUsua mCtrlUsuaLabel = new CtrlLabelUsua(mPanel, mClickPoint, false, true, true);
            PublicDef.Context.MaxID += 1;
            mCtrlUsuaLabel.ID = PublicDef.Context.MaxID;
            mCtrlUsuaLabel.Mborder = mBorderDefine;
            mChilds.Add(mCtrlUsuaLabel);
            mCtrlUsuaLabel.OnDeleteing += ProcChildDeleteing;
            mCtrlUsuaLabel.OnCtrlEvent += ProcOnCtrlEvent;
        }

        public event TraceLogHande OnTraceLog;

        /// <summary>
        /// Raises OnTraceLog with the given level, module and message when anyone subscribed.
        /// </summary>
        void Proc_OnTraceLog(int LogLevel, String ModuleName, String MsgStr)
        {
            if (OnTraceLog != null) OnTraceLog(LogLevel, ModuleName, MsgStr);
        }

        public event DignerCtrlEventHandle OnDignerCtrlEvent;

        /// <summary>
        /// Raises OnDignerCtrlEvent with the event number, type and control when anyone subscribed.
        /// </summary>
        void Proc_OnDignerCtrlEvent(int EventNo, Type type, IBaseControl eventcontrol)
        {
            if (OnDignerCtrlEvent != null) OnDignerCtrlEvent(EventNo, type, eventcontrol);
        }

        /// <summary>
        /// ログレべルの設定
        /// </summary>
        public void SetLogLevel(int _LogLevel)
        {
            // Stores the level and pushes it to every child implementing IBaseControl;
            // CtrlBase-only children are not updated here.
            mLogLevel = _LogLevel;
            for (int ctcnt = mChilds.Count - 1; ctcnt >= 0; ctcnt--)
            {
                var IBase = mChilds[ctcnt] as IBaseControl;
                if (IBase != null) IBase.SetLogLevel(_LogLevel);
            }
        }

        void ProcInputText()
        {
            CtrlInputText mCtrlInputText = new CtrlInputText(mPanel, mClickPoint);
            PublicDef.Context.MaxID += 1;
            mCtrlInputText.ID = PublicDef.Context.MaxID;
            mChilds.Add(mCtrlInputText);
            mCtrlInputText.OnDeleteing += ProcChildDeleteing;
            mCtrlInputText.OnCtrlEvent += ProcOnCtrlEvent;
            // Re-sends the stored table list to all children, which includes the new input so it
            // can offer tables and fields; skipped until a list has been received.
            if (mTableList != null) GetTableList(mTableList);
        }

        void ProcShowInfo()
        {
            // Adds a read-only record-count box (five characters, 100 pixels wide) configured like
            // the one in CreateDefaultControl, minus the tab-order settings.
            CtrlShowInfo mCtrlShowInfo = new CtrlShowInfo(mPanel, mClickPoint, false, false);
            PublicDef.Context.MaxID += 1;
            mCtrlShowInfo.ID = PublicDef.Context.MaxID;
            mCtrlShowInfo.CanEdit = false;
            mCtrlShowInfo.CharCount = 5;
            mCtrlShowInfo.GetControl().Width = 100;
            mCtrlShowInfo.TitleTxt = "レコード";
            mCtrlShowInfo.OnlyShowSearchCount = true;
            mChilds.Add(mCtrlShowInfo);
            mCtrlShowInfo.OnDeleteing += ProcChildDeleteing;
            mCtrlShowInfo.OnCtrlEvent += ProcOnCtrlEvent;
            if (mTableList != null) GetTableList(mTableList);
        }

        void ProcDateTime()
        {
            // Adds a date-time child at the right-click point, then hands it the stored table list
            // when one exists.
            CtrlDateTime mCtrlDateTime = new CtrlDateTime(mPanel, mClickPoint, false, true, false, false, false);
            PublicDef.Context.MaxID += 1;
            mCtrlDateTime.ID = PublicDef.Context.MaxID;
            mChilds.Add(mCtrlDateTime);
            mCtrlDateTime.OnDeleteing += ProcChildDeleteing;
            mCtrlDateTime.OnCtrlEvent += ProcOnCtrlEvent;
            if (mTableList != null) GetTableList(mTableList);
        }

        void ProcNewRadioButton()
        {
            CtrlPanel_RadioButton mCtrlPanel_RadioButton = new CtrlPanel_RadioButton(mPanel, mClickPoint);
            PublicDef.Context.MaxID += 1;
            mCtrlPanel_RadioButton.ID = PublicDef.Context.MaxID;
            mChilds.Add(mCtrlPanel_RadioButton);
            mCtrlPanel_RadioButton.OnDeleteing += ProcChildDeleteing;
            mCtrlPanel_RadioButton.OnCtrlEvent += ProcOnCtrlEvent;
            if (mTableList != null) GetTableList(mTableList);
            // The radio-button panel gets the table list before its first button is created by the
            // call below.
            mCtrlPanel_RadioButton.ProcNewRadioButton();
        }

        void ProcNewComboBox()
        {
            // Menu-created combo boxes are always primary (IsSecondary false), which is what
            // GetChild1 looks for.
            CtrlComboBox mCtrlComboBox = new CtrlComboBox(mPanel, mClickPoint, null, 0, true, true);
            PublicDef.Context.MaxID += 1;
            mCtrlComboBox.ID = PublicDef.Context.MaxID;
            mCtrlComboBox.IsSecondary = false;
            mChilds.Add(mCtrlComboBox);
            mCtrlComboBox.OnDeleteing += ProcChildDeleteing;
            mCtrlComboBox.OnCtrlEvent += ProcOnCtrlEvent;
            if (mTableList != null) GetTableList(mTableList);
        }

        void ProcNewImage()
        {
            var img = new CtrlImage(mPanel, mClickPoint);
            PublicDef.Context.MaxID += 1;
            img.ID = PublicDef.Context.MaxID;
            mChilds.Add(img);
            img.OnDeleteing += ProcChildDeleteing;
            img.OnCtrlEvent += ProcOnCtrlEvent;
            // Opens the new image's settings right away so an image can be chosen as soon as the
            // control is placed.
            img.ProcSetting();
        }

        /// <summary>
        /// Deletes the whole header panel, not a single child: it runs Dispose, which also raises
        /// OnDeleteing for the owner.
        /// </summary>
        public void ProcDelete()
        {
            Dispose();
        }

        /// <summary>
        /// Disposes children from the last index to the first, so if a child's disposal removes it
        /// from mChilds through ProcChildDeleteing, the indexes still to be visited stay valid.
        /// </summary>
        public void ProcDeleteAll()
        {
            for (int ctcnt = mChilds.Count; ctcnt > 0; ctcnt--)
            {
                var stringctrl = mChilds[ctcnt - 1] as CtrlBase;
                if (stringctrl != null) stringctrl.Dispose();
                else
                {
                    var icontrl = mChilds[ctcnt - 1] as IBaseControl;
                    if (icontrl != null) icontrl.Dispose();
                }
            }

            // Clears the list even for entries that matched neither cast, then re-enables every
            // menu item.
            mChilds.Clear();

            foreach (ToolStripItem item in mcm.Items)
            {
                item.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the header settings dialog prefilled from the panel. On OK it applies border
        /// style, height, back colour and tab index; the width is shown but not written back,
        /// because the panel is top-docked and its width follows the parent.
        /// </summary>
        public void ProcSetting()
        {
            try
            {
                var frmlabel = new PropertyPanel_Usua();

                frmlabel.PanelWidth = mPanel.Width;
                frmlabel.PanelHeight = mPanel.Height;
                frmlabel.PanelBackColor = mPanel.BackColor;
                frmlabel.BorderStyle = (Int32)mPanel.BorderStyle;
                frmlabel.ID = mID;
                frmlabel.MTabIndex = mPanel.TabIndex;
                
                frmlabel.FrmCaption = "ヘッダーの設定";
                frmlabel.IDVisible = true;

                if (frmlabel.ShowDialog() == DialogResult.OK)
                {
                    mPanel.BorderStyle = (BorderStyle)frmlabel.BorderStyle;
                    mPanel.Height = frmlabel.PanelHeight;
                    mPanel.BackColor = frmlabel.PanelBackColor;
                    mPanel.TabIndex = frmlabel.MTabIndex;
                }

                // The dialog is disposed and collected whether the user pressed OK or cancelled.
                frmlabel.Dispose();
                frmlabel = null;

                GC.Collect();
            }
            catch (Exception ex)
            {
                DALVITIX.CLog.Context.WriteLine(ModuleName, string.Format("Error at ProcSetting, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }

        // IExports

        /// <summary>
        /// 書式設定ファイルのノードを作成する
        /// </summary>
        /// <returns>XML Node</returns>
        public System.Xml.XmlNode GetXML()
        {
            // Serialises the panel as a Panel_Top element holding a Public child with geometry,
            // dock, colours, border, component ID and tab index. After that come the optional
            // extra menu node and one node per child, in mChilds order.
            var aXMLNodeOpe = new DALVITIX.XMLNodeOpe(XMLRoot);
            XmlNode rnode = aXMLNodeOpe.RootNode;
            XmlNode pnode = aXMLNodeOpe.addChild(rnode, "Public");

            aXMLNodeOpe.AddChildNode(pnode, "LEFT", mPanel.Left.ToString());
            aXMLNodeOpe.AddChildNode(pnode, "TOP", mPanel.Top.ToString());
            aXMLNodeOpe.AddChildNode(pnode, "WIDTH", mPanel.Width.ToString());
            aXMLNodeOpe.AddChildNode(pnode, "HEIGHT", mPanel.Height.ToString());
            aXMLNodeOpe.AddChildNode(pnode, "DOCK", ((Int32)mPanel.Dock).ToString());

            aXMLNodeOpe.AddChildNode(pnode, "FORECOLOR", mPanel.ForeColor);
            aXMLNodeOpe.AddChildNode(pnode, "BACKCOLOR", mPanel.BackColor);
            aXMLNodeOpe.AddChildNode(pnode, "BORDERSTYLE", ((Int32)mPanel.BorderStyle).ToString());

            aXMLNodeOpe.AddChildNode(pnode, "COMPONENTID", mID.ToString());
            aXMLNodeOpe.AddChildNode(pnode, "TABINDEX", mPanel.TabIndex.ToString());

            if (mSMenuXmlNode != null) rnode.AppendChild(mSMenuXmlNode);

            // A CtrlBase child contributes its own XML node (skipped when null); an IBaseControl
            // child's config is copied into a new element with the same name and inner XML, so
            // only its name and content are carried over.
            for (int ctcnt = 0; ctcnt < mChilds.Count; ctcnt++)
            {
                var StringCtrl = mChilds[ctcnt] as CtrlBase;
                if (StringCtrl != null)
                {
                    XmlNode anode = StringCtrl.GetXML();
                    if (anode != null) rnode.AppendChild(anode);
                }
                var icontrl = mChilds[ctcnt] as IBaseControl;
                if (icontrl != null)
                {
                    var cnode = icontrl.GetConfig();
                    aXMLNodeOpe.addChild(rnode, cnode.Name).InnerXml = cnode.InnerXml;
                }
            }

            return rnode;
        }

        /// <summary>
        /// 指定されたXMLの書式ノードを再現する
        /// </summary>
        /// <param name="_root">XMLの書式ノード</param>     
        /// <param name="_parent">親コントロール</param>     
        public void SetXML(XmlNode _root, Control _parent)
        {
            try
            {
                if (!_root.Name.Equals(XMLRoot)) return;

                mPanel.Left = DALVITIX.XMLOperate.Context.ReadValue(_root["Public"]["LEFT"]);
                mPanel.Top = DALVITIX.XMLOperate.Context.ReadValue(_root["Public"]["TOP"]);
                // Height is read both here as part of Size and again two lines below; both read
                // the same HEIGHT element.
                mPanel.Size = new Size(DALVITIX.XMLOperate.Context.ReadValue(_root["Public"]["WIDTH"]), DALVITIX.XMLOperate.Context.ReadValue(_root["Public"]["HEIGHT"]));
                mPanel.ForeColor = DALVITIX.XMLOperate.Context.ReadColor(_root["Public"]["FORECOLOR"]);
                mPanel.BackColor = DALVITIX.XMLOperate.Context.ReadColor(_root["Public"]["BACKCOLOR"]);
                mPanel.Height = DALVITIX.XMLOperate.Context.ReadValue(_root["Public"]["HEIGHT"]);
                mPanel.BorderStyle = (BorderStyle)DALVITIX.XMLOperate.Context.ReadValue(_root["Public"]["BORDERSTYLE"]);
                mID = DALVITIX.XMLOperate.Context.ReadValue(_root["Public"]["COMPONENTID"]);
                mPanel.TabIndex = DALVITIX.XMLOperate.Context.ReadValue(_root["Public"]["TABINDEX"]);
                // Treats TabIndex 0 or 9999 and above as out of the tab order, matching the 9999
                // marker that CreateDefaultControl gives its children.
                if (mPanel.TabIndex >= 9999 || mPanel.TabIndex == 0) mPanel.TabStop = false;

                // Raises the shared MaxID to at least this panel's ID so IDs handed out later stay
                // above it; for example, a loaded ID of 57 with MaxID 40 makes the next new
                // control 58.
                if (mID > PublicDef.Context.MaxID) PublicDef.Context.MaxID = mID;

                // Each child element creates the matching control type, registers it in mChilds
                // with the deletion and event hooks, then lets it read its own XML. Elements with
                // unknown names, including Public, create nothing.
                foreach (XmlNode item in _root)
                {
                    if (item.Name.Equals("ShowNowTime"))
                    {
                        var lcb = new CtrlShowNowTime(mPanel, mClickPoint, false);
                        mChilds.Add(lcb);
                        lcb.OnDeleteing += ProcChildDeleteing;
                        lcb.OnCtrlEvent += ProcOnCtrlEvent;
                        lcb.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("DataNavigation"))
                    {
                        var lcd = new CtrlDataNavigation(mPanel, mClickPoint);
                        mChilds.Add(lcd);
                        lcd.OnDeleteing += ProcChildDeleteing;
                        lcd.OnCtrlEvent += ProcOnCtrlEvent;
                        lcd.SetXML(item, mPanel);
                    }

                    // This begins a second if-chain separate from the one above, so every element
                    // is tested against both; the names are distinct, so at most one branch
                    // creates a control.
                    if (item.Name.Equals("Button"))
                    {
                        // Default size and position for a loaded button, used for anything its own
                        // XML doesn't override.
                        var lpb = new CtrlButton(mPanel, new Point(0, 0), 7);
                        lpb.PageIndex = -1;
                        lpb.ButtonWidth = 70;
                        lpb.ButtonHeight = 30;
                        lpb.GetControl().Left = 280;
                        lpb.GetControl().Top = 30;
                        lpb.OnDeleteing += ProcChildDeleteing;
                        lpb.OnCtrlEvent += ProcOnCtrlEvent;
                        mChilds.Add(lpb);
                        lpb.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("LabelUsua"))
                    {
                        var lplsb = new CtrlLabelUsua(mPanel, new Point(0, 0), false, true, true);
                        lplsb.Mborder = mBorderDefine;
                        mChilds.Add(lplsb);
                        lplsb.OnDeleteing += ProcChildDeleteing;
                        lplsb.OnCtrlEvent += ProcOnCtrlEvent;
                        lplsb.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("InputText"))
                    {
                        var litl = new CtrlInputText(mPanel, mClickPoint);
                        litl.GetControl().Width = 140;
                        litl.GetControl().Height = 60;
                        mChilds.Add(litl);
                        litl.OnDeleteing += ProcChildDeleteing;
                        litl.OnCtrlEvent += ProcOnCtrlEvent;
                        litl.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("ShowInfo"))
                    {
                        var lsi = new CtrlShowInfo(mPanel, mClickPoint, false, false);
                        mChilds.Add(lsi);
                        lsi.OnDeleteing += ProcChildDeleteing;
                        lsi.OnCtrlEvent += ProcOnCtrlEvent;
                        lsi.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("DateTime"))
                    {
                        var ldtm = new CtrlDateTime(mPanel, new Point(0, 0), false, false, false, false, false);
                        mChilds.Add(ldtm);
                        ldtm.OnDeleteing += ProcChildDeleteing;
                        ldtm.OnCtrlEvent += ProcOnCtrlEvent;
                        ldtm.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("Panel_RadioButton"))
                    {
                        // Starts the radio panel at page 0 and ID 0; any ID it ends with comes
                        // from its own SetXML.
                        var lrb = new CtrlPanel_RadioButton(mPanel, new Point(0, 0));
                        lrb.PageIndex = 0;
                        lrb.ID = 0;
                        mChilds.Add(lrb);
                        lrb.OnDeleteing += ProcChildDeleteing;
                        lrb.OnCtrlEvent += ProcOnCtrlEvent;
                        lrb.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("ComboBox"))
                    {
                        var lcbx = new CtrlComboBox(mPanel, mClickPoint, null, 0, true, false);
                        lcbx.IsSecondary = false;
                        mChilds.Add(lcbx);
                        lcbx.OnDeleteing += ProcChildDeleteing;
                        lcbx.OnCtrlEvent += ProcOnCtrlEvent;
                        lcbx.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("PICTUREBOX"))
                    {
                        var limg = new CtrlImage(mPanel, new Point(0, 0));
                        mChilds.Add(limg);
                        limg.OnDeleteing += ProcChildDeleteing;
                        limg.OnCtrlEvent += ProcOnCtrlEvent;
                        limg.SetXML(item, mPanel);
                    }
                }

                // Once all children exist, re-sends the stored table list so loaded children
                // receive it too.
                if (mTableList != null) GetTableList(mTableList);
            }
            catch (Exception ex)
            {
                DALVITIX.CLog.Context.WriteLine(ModuleName, string.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }

        /// <summary>
        /// リソースの解放
        /// </summary>
        public void Dispose()
        {
            try
            {
                for (int ctcnt = mChilds.Count - 1; ctcnt >= 0; ctcnt--)
                {
                    var baseCtrl = mChilds[ctcnt] as CtrlBase;
                    if (baseCtrl != null) baseCtrl.Dispose();
                    else
                    {
                        var baseIfCtrl = mChilds[ctcnt] as IBaseControl;
                        if (baseIfCtrl != null) baseIfCtrl.Dispose();
                    }
                }

                mChilds.Clear();
                DeleteMoveOpe();
                if (OnDeleteing != null) OnDeleteing(this, null);
                mPanel.Dispose();
            }
            catch (Exception ex)
            {
                DALVITIX.CLog.Context.WriteLine(ModuleName, string.Format("Error at Dispose, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Controlの取得
        /// </summary>
        /// <returns>Control</returns>
        public System.Windows.Forms.Control GetControl()
        {
            return mPanel;
        }

        /// <summary>
        /// テーブル名および項目名のテキストの取得
        /// </summary>
        /// <returns>テーブル名および項目名のテキスト</returns>
        public String GetLabelTextStr()
        {
            // Text shown for this panel in lists: "ID:" followed by the component ID, for example
            // "ID:12".
            return "ID:" + mID.ToString();
        }

        /// <summary>
        /// Passes a data item to every IDBOperater child, in mChilds order.
        /// </summary>
        public void DisplayData(DALVITIX.DisplayDataItem updateitem)
        {
            for (int counter = 0; counter < mChilds.Count; counter++)
            {
                var mInterface1 = mChilds[counter] as IDBOperater;
                if (mInterface1 != null) mInterface1.DisplayData(updateitem);
            }
        }

        /// <summary>
        /// Concatenates the update items of all IDBOperater children in mChilds order; returns an
        /// empty array when none implement it.
        /// </summary>
        public DALVITIX.UpdateDataItem[] GetUpdateDataItems()
        {
            var ret = new List<DALVITIX.UpdateDataItem>();
            for (int counter = 0; counter < mChilds.Count; counter++)
            {
                var mInterface1 = mChilds[counter] as IDBOperater;
                if (mInterface1 != null) ret.AddRange(mInterface1.GetUpdateDataItems());
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Stores the list for later-added children and forwards it to every current IDBOperater
        /// child.
        /// </summary>
        public void GetTableList(DALVITIX.GetTableList lsttable)
        {
            mTableList = lsttable;
            for (int counter = 0; counter < mChilds.Count; counter++)
            {
                var mInterface1 = mChilds[counter] as IDBOperater;
                if (mInterface1 != null) mInterface1.GetTableList(lsttable);
            }
        }

        private int mSeekID = 0;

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

        public int GetSeekID()
        {
            return mSeekID;
        }
        #region ICtrlSelect メンバー

        /// <summary>
        /// Changes the MoveOpe selection only when the requested state differs from the current
        /// one; does nothing outside design mode because there is no MoveOpe.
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

        /// <summary>
        /// False whenever there is no MoveOpe, i.e. outside design mode.
        /// </summary>
        public bool IsSelected()
        {
            if (mmoveope != null) return mmoveope.IsSelected;
            return false;
        }

        /// <summary>
        /// Gives this panel the next MaxID, then recursively re-numbers every ICtrlSelect child;
        /// for example, with MaxID 30 the panel gets 31 and its first renumbered child 32 if that
        /// child takes one ID.
        /// </summary>
        public void RemakeID()
        {
            PublicDef.Context.MaxID += 1;
            mID = PublicDef.Context.MaxID;
            for (int ctcnt = 0; ctcnt < mChilds.Count; ctcnt++)
            {
                var icontrl = mChilds[ctcnt] as ICtrlSelect;
                if (icontrl != null) icontrl.RemakeID();
            }
        }
        #endregion

        #region ICtrlEvent メンバー

        private int mID;

        public int ID
        {
            get
            {
                return mID;
            }
            set
            {
                mID = value;
            }
        }

        /// <summary>
        /// コントロールイベントを下へ伝達させる
        /// </summary>
        /// <param name="EventNo">ロジカルイベントNo</param>
        /// <param name="sendobjtype">送信オブジェクトのタイプ</param>
        /// <param name="sendobj">　送信オブジェクト</param>
        public void DownCtrlEvent(Int32 EventNo, Type type, Object memoinfo, Int32 sendobjtype, Object sendobj){
            if (EventNo == 10036)
            {
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
                if (sendobjtype == 1){
                    mPanel.ContextMenuStrip = null;
                    DeleteMoveOpe();
                }
                else
                {
                    mPanel.ContextMenuStrip = mcm;
                    CreateMoveOpe();
                }
            }

            if (EventNo == 10037)
            {
                // Event 10037 carries a drag-rectangle memo; if ProcMouseDragRectange reports a
                // hit on this panel, 10039 is raised to subscribers with this panel as sender. It
                // is not forwarded to children.
                PublicDef.clsTblEventMeno lmo = (PublicDef.clsTblEventMeno)memoinfo;
                if (lmo == null) return;
                if (PubFunction.Context.ProcMouseDragRectange(sendobj, this, lmo.IsCreatePanel)) mCtrlEvent(10039, null, memoinfo, -1, this);
            }
            else
            {
                // Event 10038 deselects this panel and is then forwarded to the children as well;
                // 10045 stops here and reaches no child.
                if (EventNo == 10038)
                {
                    SelectCtrl(false);
                }
                if (EventNo == 10045) return;

                // Event 10048 adds this panel to the create-panel only when the rectangle in
                // memoinfo fully contains the panel's bounds. It is not forwarded to children, and
                // it returns early when sendobj is not a CtrlPanel.
                if (EventNo == 10048)
                {
                    var cpl = sendobj as CtrlPanel;
                    if (cpl == null) return;

                    Rectangle rel = (Rectangle)memoinfo;

                    if (rel.Contains(new Rectangle(GetControl().Location, GetControl().Size)))
                        PubFunction.Context.AddObjToCreatePanel(cpl, cpl.GetControl(), this);
                }else{
                    // パネル内及びグループボックス内部分
                    for (int counter = 0; counter < mChilds.Count; counter++)
                    {
                        var mInterface1 = mChilds[counter] as ICtrlSelect;
                        if (mInterface1 != null) mInterface1.DownCtrlEvent(EventNo, type, memoinfo, sendobjtype, sendobj);
                    }
                }
            }
        }

        /// <summary>
        /// オブジェクトデータ情報の取得
        /// </summary>
        /// <returns></returns>
        public DALVITIX.ObjectDataItem[] GetObjectDataItems()
        {
            // Gathers object data items from every ICtrlSelect child; the panel adds none of its
            // own.
            var ret = new List<DALVITIX.ObjectDataItem>();
            for (int counter = 0; counter < mChilds.Count; counter++)
            {
                var mInterface1 = mChilds[counter] as ICtrlSelect;
                if (mInterface1 != null) ret.AddRange(mInterface1.GetObjectDataItems());
            }
            return ret.ToArray();
        }

        /// <summary>
        /// オブジェクト情報の取得
        /// </summary>
        /// <returns>オブジェクト情報</returns>
        public DALVITIX.ObjectInfo[] GetObjectInfo()
        {
            // The panel's own entry always comes first, built from its ID with an empty name,
            // followed by the entries of each ICtrlSelect child in mChilds order.
            var ret = new List<DALVITIX.ObjectInfo>();
            DALVITIX.ObjectInfo lObj = new DALVITIX.ObjectInfo(mID, "", 7, this, true, false);
            ret.Add(lObj);
            for (int counter = 0; counter < mChilds.Count; counter++)
            {
                var mInterface1 = mChilds[counter] as ICtrlSelect;
                if (mInterface1 != null) ret.AddRange(mInterface1.GetObjectInfo());
            }
            return ret.ToArray();
        }
        #endregion

        #region IPanelContentCopy
        /// <summary>
        /// Passes copied text to every ICopyOperation child so each can fill in its own part.
        /// </summary>
        public void DisplayData(DALVITIX.DispComponentTextStr displaytextstr)
        {
            for (int counter = 0; counter < mChilds.Count; counter++)
            {
                var mInterface1 = mChilds[counter] as ICopyOperation;
                if (mInterface1 != null) mInterface1.DisplayData(displaytextstr);
            }
        }
        #endregion

        #region ICopyOperation

        /// <summary>
        /// Collects the text of every ICopyOperation child into one array, in mChilds order, for a
        /// later copy into another panel.
        /// </summary>
        public DALVITIX.GetComponentTextStr[] GetData()
        {
            var ret = new List<DALVITIX.GetComponentTextStr>();
            for (int counter = 0; counter < mChilds.Count; counter++)
            {
                var mInterface1 = mChilds[counter] as ICopyOperation;
                if (mInterface1 != null) ret.AddRange(mInterface1.GetData());
            }
            return ret.ToArray();
        }
        #endregion

        #region IExports メンバー

        /// <summary>
        /// The first entry describes this panel by its ID and its whole mChilds list; entries from
        /// IPanelContentCopy children follow.
        /// </summary>
        public DALVITIX.GetPanelComponent[] GetComponent()
        {
            var ret = new List<DALVITIX.GetPanelComponent>();

            DALVITIX.GetPanelComponent lGetPanelComponent = new DALVITIX.GetPanelComponent(mID, mChilds);
            ret.Add(lGetPanelComponent);

            for (int counter = 0; counter < mChilds.Count; counter++)
            {
                var mInterface1 = mChilds[counter] as IPanelContentCopy;
                if (mInterface1 != null) ret.AddRange(mInterface1.GetComponent());
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Concatenates the object lists of every ISelectObj child; empty when no child implements
        /// it.
        /// </summary>
        public DALVITIX.GetObjInfo[] GetlstObj()
        {
            var ret = new List<DALVITIX.GetObjInfo>();
            for (int counter = 0; counter < mChilds.Count; counter++)
            {
                var mInterface1 = mChilds[counter] as ISelectObj;
                if (mInterface1 != null) ret.AddRange(mInterface1.GetlstObj());
            }
            return ret.ToArray();
        }
        /// <summary>
        /// Passes the ID to every ISelectObj child and leaves it to each child to act on a match.
        /// </summary>
        public void SetObjFocus(int _id)
        {
            for (int counter = 0; counter < mChilds.Count; counter++)
            {
                var mInterface1 = mChilds[counter] as ISelectObj;
                if (mInterface1 != null) mInterface1.SetObjFocus(_id);
            }
        }

        #endregion
    }
}
