/*
 * Builds and manages a footer panel docked to the bottom of a designer form. It holds a list of
 * child controls such as labels, images, buttons and inputs, creates them from a right-click menu
 * at the clicked spot, and saves or rebuilds them through XML. Each new child takes its ID from
 * the shared PublicDef.Context.MaxID counter, and its deletion and control events are wired back
 * to this panel, so mChilds is the list every broadcast method walks. Data display, update items,
 * table lists, copy and selection calls go to each child that implements the matching interface,
 * and their results are concatenated. Editing support (the menu items and the MoveOpe selection
 * helper) exists only in design mode, and DownCtrlEvent switches it on or off when the mode
 * changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using DALVITIX;
using System.Data;

namespace QuickCRMMate
{
	/// <summary>
	/// Acts as a container. Its own state is the panel's geometry, colors, tab index and ID. Most
	/// interface members loop over mChilds and cast each entry to the interface they need, skipping
	/// entries that do not implement it.
	/// </summary>
	public class CtrlPanel_Bottom : CtrlBase, ICtrlSelect, IDBOperater, IPanelContentCopy, ICopyOperation, ISelectObj
	{
        /// <summary>
        /// The footer itself. Every child control is created with this panel as its parent, and
        /// GetControl returns it.
        /// </summary>
        private Panel mPanel;
        /// <summary>
        /// Right-click menu built once by CreateMenu. DownCtrlEvent detaches it from the panel and
        /// reattaches it when the mode changes.
        /// </summary>
        private ContextMenuStrip mcm;
        /// <summary>
        /// True only while the application is in design mode. It is read when deciding whether to
        /// create the MoveOpe helper, and DownCtrlEvent re-reads it.
        /// </summary>
        private bool mEditMode;
        /// <summary>
        /// Last right-click position in panel coordinates, recorded by mPanel_MouseDown. The Proc
        /// creators place new children here, so a child added from the menu appears where the menu
        /// was opened.
        /// </summary>
        private Point mClickPoint;
        /// <summary>
        /// Selection and move helper for the panel. It is null outside design mode, which makes
        /// SelectCtrl do nothing and IsSelected return false.
        /// </summary>
        private MoveOpe mmoveope;
        /// <summary>
        /// Entries may be CtrlBase or IBaseControl instances, so each loop casts per entry.
        /// ProcChildDeleteing removes an entry when its control reports deletion.
        /// </summary>
        private ArrayList mChilds;//内包のコントロールリスト
        private const string ModuleName = "CtrlPanel_Bottom";
        /// <summary>コントロールの削除されたのを通知するイベントです。</summary>
        public event EventHandler OnDeleteing;
        /// <summary>ボタンのクリックイベントです</summary>
        public event DataNavigationClickEvent OnDataNavigationClickEvent;
        private string XMLRoot = "Panel_Top";
        private XmlNode mSMenuXmlNode = null;//XMLからジェネートされたSトライングメニューを保存する
        /// <summary>
        /// Border settings handed to each label, both when it is created from the menu and when it
        /// is restored by SetXML.
        /// </summary>
        private PublicDef.BorderDefine mBorderDefine = new PublicDef.BorderDefine();
        /// <summary>
        /// Once set by GetTableList, the list is pushed again each time a data control is created
        /// or loaded, so new children also receive it.
        /// </summary>
        private GetTableList mTableList = null;//現在テーブルのリスト、アサインはリストを登録するのに必要です
        private ArrayList AlCheckBox = new ArrayList();
        /// <summary>
        /// Stored by SetLogLevel, which also passes the level on to children. It starts at 1.
        /// </summary>
        private int mLogLevel = 1;
        /// <summary>
        /// Exposes mID. The same value is written as the COMPONENTID tag and shown by
        /// GetLabelTextStr.
        /// </summary>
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
        /// Backing field for ID. It is written by SetXML from COMPONENTID and by RemakeID, and
        /// saved to XML as COMPONENTID.
        /// </summary>
        private Int32 mID;
        private CtrlComboBox mNextSecondaryComboBox = null;

        /// <summary>
        /// Template for the right-click menu. CreateMenu turns each entry into an item named after
        /// its name field, and an entry named Spliter becomes a separator. aitem_Click switches on
        /// that item name, so a new menu action needs both an entry here and a case there.
        /// </summary>
        private MenuContext[] MenuContent = 
		{
			new MenuContext("NewLabel", "文字列"),
            new MenuContext("NewImage", "画像表示"),
			new MenuContext("Spliter", "-"),
            new MenuContext("Setting", "設定")
		};

        /// <summary>
        /// Value returned by GetSeekID. It changes only through the SeekID property.
        /// </summary>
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

        /// <summary>
        /// Menu template node. Child holds submenu entries, and CreateMenu expands one level of
        /// them.
        /// </summary>
        private struct MenuContext
        {
            public string name;
            public string text;
            public MenuContext[] Child;
            /// <summary>
            /// The two-argument form sets Child to an empty array rather than null, so CreateMenu
            /// can read Child.Length without a null check.
            /// </summary>
            public MenuContext(string _name, string _text)
            {
                name = _name;
                text = _text;
                Child = new MenuContext[0];
            }
            public MenuContext(string _name, string _text, MenuContext[] _child)
            {
                name = _name;
                text = _text;
                Child = _child;
            }
        }
		/// <summary>
		/// コントロールを作成する。
		/// </summary>
		public CtrlPanel_Bottom(Control  _parent, Point _point)
		{
			//マテリアルコントロールを追加

			try
			{
                // Created before anything else, so the list exists even if a later step throws
                // into the catch below.
                mChilds = new ArrayList();
				// Evaluated once here. DownCtrlEvent re-evaluates it when a W_MOVE event arrives.
				mEditMode = (PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode);

               
				mPanel = new Panel();
				mPanel.Parent = _parent; 
				mPanel.Location=_point;
				// The initial 40-pixel height is what CreateDefaultControl uses to place its
				// button. Docking to the bottom then lets the parent set the width and position,
				// so _point has no lasting effect.
				mPanel.Size= new Size(350,40);             
				mPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
				mPanel.BorderStyle =BorderStyle.None;
				mPanel.BackColor = System.Drawing.Color.SteelBlue;
                // The menu must exist before it is attached on the next line. CreateMenu returns
                // early if it already exists.
                CreateMenu();
                mPanel.ContextMenuStrip = mcm;
                // Creates the helper only in design mode.
                CreateMoveOpe();

                mPanel.TabIndex = 0;
                mPanel.TabStop = false;
                // Records right-click positions for the menu actions that follow.
                mPanel.MouseDown += new MouseEventHandler(mPanel_MouseDown);
       
			}
			catch(Exception ex)
			{
                // Construction errors are logged, not rethrown, so a caller can receive a partly
                // initialised instance.
                CLog.Context.WriteLine(ModuleName, string.Format("Error at CtrlPanel_Bottom, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
			}
			
		}

        void mPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Focus is taken on every button press. Only a right click records the position.
            mPanel.Focus();
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                mClickPoint = new Point(e.X, e.Y);
        }



        #region "コントロールイベントの送信関数処理"
        //受信コントロールのイベントよりほかのコントロールへの送信関数処理
        private void ProcOnCtrlEvent(int EventNo,Type type, Object memoinfo, int sendobjtype, Object sendobj)
        {
            // Relays child events upward unchanged. With no subscriber they are dropped.
            if (OnCtrlEvent != null)
                OnCtrlEvent(EventNo, type, memoinfo, sendobjtype, sendobj);
        }
        #endregion
        /// <summary>
        /// Reports selection changes to the main form by sending one of two message numbers to its
        /// handle: the first when selected, the second when deselected.
        /// </summary>
        private void mmoveope_Onselect(MoveOpe _sender, bool _selected)
        {
            if (_selected)
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1542, IntPtr.Zero, IntPtr.Zero);
            else
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1543, IntPtr.Zero, IntPtr.Zero);
        }


        /// <summary>
        /// ムーブオペグループを作成する。
        /// </summary>
        private void CreateMoveOpe()
        {
            try
            {
                // Outside design mode no helper is created, which disables selection for this
                // panel.
                if (mEditMode)
                {
                    mmoveope = new MoveOpe(mPanel, true, true);
                }
            }
            catch (Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at CreateMoveOpe, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }

        /// <summary>
        /// ムーブオペグループを削除する。
        /// </summary>
        private void DeleteMoveOpe()
        {
            // Disposing the helper and clearing the field lets DownCtrlEvent call this before
            // CreateMoveOpe without leaving two helpers attached. A second call finds null and
            // does nothing.
            if (mmoveope != null)
            {
                mmoveope.Dispose();
                mmoveope = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Adds the standard back button at the right end of the footer. With the default 350x40
        /// panel, the point is (350-100, 40/2-15) = (250, 5), and a 30-pixel-high button then spans
        /// 5 to 35, centred vertically.
        /// </summary>
        public void CreateDefaultControl()
        {
            //戻るボタンを新規プロセスする
            Point point = new Point(mPanel.Width - 100, mPanel.Height / 2 - 15);
            CtrlButton mCtrlButton = new CtrlButton(mPanel, point, (int)DignerCompnentType.DE_BUTTON);
            // Top and Right anchoring keeps the button at the same distance from the right edge
            // when the docked panel widens.
            mCtrlButton.GetControl().Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            mCtrlButton.PageIndex = -1;
            // Increment first, then assign, so the ID comes from the counter shared by all
            // controls. Every Proc creator below follows the same pattern.
            PublicDef.Context.MaxID++;
            mCtrlButton.ID = PublicDef.Context.MaxID;
            mCtrlButton.ButtonWidth = 70;
            mCtrlButton.ButtonHeight = 30;
            mCtrlButton.ButtonText = "戻る";
            // Tab index 9999 with TabStop off keeps the button out of tab navigation. SetXML
            // applies the same 9999 threshold to the panel.
            mCtrlButton.GetControl().TabIndex = 9999;
            mCtrlButton.GetControl().TabStop = false;
            // OnDeleteing lets the button remove itself from mChilds, and OnCtrlEvent relays its
            // events upward through this panel.
            mCtrlButton.OnDeleteing += new EventHandler(ProcChildDeleteing);
            mCtrlButton.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
            // Unlike buttons created from the menu, this one gets its menu from the button's own
            // CreateMenu2.
            mCtrlButton.GetControl().ContextMenuStrip = mCtrlButton.CreateMenu2();
            mChilds.Add(mCtrlButton);
        }

        /// <summary>
        /// コンテキストメニューを作成する。
        /// </summary>
        private void CreateMenu()
        {
            try
            {
                // Prevents building a second menu.
                if (mcm != null) return;
                mcm = new ContextMenuStrip();
                mcm.Opening += new System.ComponentModel.CancelEventHandler(mcm_Opening);

                // In view mode the strip is left with no items but is still attached to the panel
                // by the constructor.
                if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode) return;

                for (int i = 0; i < MenuContent.Length; i++)
                {
                    // Spliter entries become separators. Every other entry becomes a clickable
                    // item routed to aitem_Click by its Name.
                    if (MenuContent[i].name != "Spliter")
                    {
                        ToolStripItem item = new ToolStripMenuItem(MenuContent[i].text);
                        item.Name = MenuContent[i].name;
                        mcm.Items.Add(item);
                        item.Click += new EventHandler(aitem_Click);

                        // Submenu entries get the same click handler, so aitem_Click must
                        // recognise child names too.
                        if (MenuContent[i].Child.Length > 0)
                        {
                            for (int j = 0; j < MenuContent[i].Child.Length; j++)
                            {
                                if (MenuContent[i].Child[j].name != "Spliter")
                                {
                                    ToolStripItem item2 = new ToolStripMenuItem(MenuContent[i].Child[j].text);
                                    item2.Name = MenuContent[i].Child[j].name;

                                    (item as ToolStripMenuItem).DropDownItems.Add(item2);
                                    item2.Click += new EventHandler(aitem_Click);
                                }
                                else
                                    (item as ToolStripMenuItem).DropDownItems.Add(new ToolStripSeparator());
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
                CLog.Context.WriteLine(ModuleName, string.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }

        }

        void mcm_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip acm = sender as ContextMenuStrip;
            if (acm == null) return;
            foreach (ToolStripItem item in acm.Items)
            {
                ToolStripMenuItem citem = item as ToolStripMenuItem;
                if (citem == null) continue;
            }
        }

        /// <summary>
        /// _childtypeの一次コンボボックスがmChildsの中にあるかを返す。
        /// </summary>
        /// <param name="_childtype"></param>
        /// <returns></returns>
        private bool GetChild1(Type _childtype)
        {
            // Returns true when mChilds has an entry of exactly _childtype that is a CtrlComboBox
            // with IsSecondary false. GetType is compared, so subclasses do not match. Entries of
            // a matching type that are not combo boxes are passed over, so the result is false for
            // any type that is not a combo box.
            for (int i = 0; i < mChilds.Count; i++)
            {
                if (mChilds[i].GetType().Equals(_childtype))
                {
                    CtrlComboBox comb = mChilds[i] as CtrlComboBox;
                    if (comb != null)
                    {
                        if (!comb.IsSecondary)
                            return true;
                    }
                }
            }
            return false;

        }
        #region "右メニュー対応処理"

        /// <summary>
        /// 右メニューが選択された時の処理、メニュー名により処理を分ける
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aitem_Click(object sender, EventArgs e)
        {
            // Anything other than a menu item returns at once.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null) return;
            try
            {
                // Dispatches on the item Name that CreateMenu assigned from MenuContent.
                switch (item.Name)
                {
                    case "NewButton":
                        ProcButton();
                        break;

                    case "NewDataNavigation":
                        ProcNewDataNavigation();
                        break;
                    case "NewButtonShowCSVData":
                        ProcButtonShowCSVData();
                        break;

                    case "NewLabel":
                        ProcLabel();
                        break;
                    case "NewInputText":
                        ProcInputText();
                        break;

                    case "NewShowInfo":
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

                    case "NewPubInfo":
                        ProcNewPubInfo();
                        break;

                    case "Delete":
                        ProcDelete();
                        break;

                    case "DeleteAll":
                        ProcDeleteAll();
                        break;
                    case "Setting":
                        // Caps the index before the dialog reads it. For example, a tab index of
                        // 10050 is shown as 9999.
                        if (mPanel.TabIndex > 9999) mPanel.TabIndex = 9999;//フッターコントロールに対する設定すべきタブ番が９９９９の場合、制御が必要です
                        ProcSetting();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from any action are logged, and the menu click returns normally.
                CLog.Context.WriteLine(ModuleName, string.Format("Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }


        /// <summary>
        /// 子コントロールが削除された時、コントロールリストから削除する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcChildDeleteing(Object sender, EventArgs e)
        {
            // Tries both the CtrlBase and the IBaseControl view of the sender. ArrayList.Remove
            // does nothing when the entry is absent, so the second call changes nothing when the
            // first already removed it.
            CtrlBase csender = sender as CtrlBase;
            if (csender != null) mChilds.Remove(csender);
            IBaseControl ictr = (sender as IBaseControl);
            if (ictr != null) mChilds.Remove(ictr);
        }

        #region "新規ボタン"

        /// <summary>
        /// ボタンをプロセスする
        /// </summary>
        private void ProcButton()
        {
            // Same as CreateDefaultControl but at the right-click point, without anchoring, tab
            // settings or the button's own menu.
            CtrlButton mCtrlButton = new CtrlButton(mPanel, mClickPoint, (int)DignerCompnentType.DE_BUTTON);
            mCtrlButton.PageIndex = -1;
            PublicDef.Context.MaxID++;
            mCtrlButton.ID = PublicDef.Context.MaxID;
            mCtrlButton.ButtonWidth = 70;
            mCtrlButton.ButtonHeight = 30;
            mCtrlButton.ButtonText = "戻る";
            mCtrlButton.OnDeleteing += new EventHandler(ProcChildDeleteing);
            mCtrlButton.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
            mChilds.Add(mCtrlButton);
        }
        #endregion

        #region "新規データナビゲーション"


        /// <summary>
        /// データナビゲーションコントロールを作成する
        /// </summary>
        private void ProcNewDataNavigation()
        {
            // The ID is drawn from the shared counter after the control is constructed, as in the
            // other creators.
            CtrlDataNavigation mCtrlDataNavigation = new CtrlDataNavigation(mPanel, mClickPoint);
            PublicDef.Context.MaxID += 1;

            mCtrlDataNavigation.ID = PublicDef.Context.MaxID;
            mChilds.Add(mCtrlDataNavigation);
            mCtrlDataNavigation.OnDeleteing += new EventHandler(ProcChildDeleteing);
            mCtrlDataNavigation.OnCtrlEvent+=new CtrlEvent (ProcOnCtrlEvent);
        }

        /// <summary>
        /// Forwards a navigation click to this panel's own OnDataNavigationClickEvent subscribers,
        /// passing on the original sender and flag.
        /// </summary>
        private void mCtrlDataNavigation_OnDataNavigationClickEvent(object sender, PublicDef.DataNavigationClickFlag _flag)
        {
            if (OnDataNavigationClickEvent != null)
                OnDataNavigationClickEvent(sender, _flag);
        }

        #endregion
        #region "新規文字列"

        /// <summary>
        /// 文字列コントロールを作成する
        /// </summary>
        private void ProcLabel()
        {
            // Labels receive the panel's border settings. The boolean arguments match those used
            // when a LabelUsua node is restored in SetXML.
            CtrlLabelUsua mLabel = new CtrlLabelUsua(mPanel, mClickPoint, false, true, true);

            PublicDef.Context.MaxID++;
            mLabel.ID = PublicDef.Context.MaxID;
            mLabel.Mborder = mBorderDefine;

            mChilds.Add(mLabel);
            mLabel.OnDeleteing += new EventHandler(ProcChildDeleteing);
            mLabel.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
        }

        #endregion

        #region "一覧表示ボタン"

        /// <summary>
        /// 一覧表示のボタンを作成する
        /// </summary>
        private void ProcButtonShowCSVData()
        {
            // Same as ProcButton but with the list-display component type, a width of 100 pixels
            // and its own caption.
            CtrlButton mCtrlButton = new CtrlButton(mPanel, mClickPoint, (int)DignerCompnentType.DE_BUTTONSHOWCSV);
            mCtrlButton.PageIndex = -1;
            PublicDef.Context.MaxID++;
            mCtrlButton.ID = PublicDef.Context.MaxID;
            mCtrlButton.ButtonWidth = 100;
            mCtrlButton.ButtonHeight = 30;
            mCtrlButton.ButtonText = "一覧の表示";
            mCtrlButton.OnDeleteing += new EventHandler(ProcChildDeleteing);
            mCtrlButton.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
            mChilds.Add(mCtrlButton);
        }


        #endregion
        #region "ログ・イベント"
        #region "トレースLOG"
        public event TraceLogHande OnTraceLog;

        //受信オブジェクトの受信イベントよりほかの手続きに送信する
        private void Proc_OnTraceLog(int LogLevel, string ModuleName, string MsgStr)
        {
            // Passes trace messages on to subscribers. With none they are dropped.
            if (OnTraceLog != null)
            {
                OnTraceLog(LogLevel, ModuleName, MsgStr);
            }
        }
		#endregion
		
        #region　"CtrlEvent"
        //受信オブジェクトの受信イベントよりほかの手続きに送信する
        public event DignerCtrlEventHandle OnDignerCtrlEvent;

        /// <summary>
        /// Passes designer control events on to subscribers. With none they are dropped.
        /// </summary>
        private void Proc_OnDignerCtrlEvent(int EventNo, Type type, IBaseControl eventcontrol)
        {
            if (OnDignerCtrlEvent != null)
            {
                OnDignerCtrlEvent(EventNo, type, eventcontrol);
            }
        }

        #endregion

        /// <summary>
        /// ログレベルを設定し、子コントロールへ伝える
        /// </summary>
        /// <param name="_LogLevel"></param>
        public void SetLogLevel(int _LogLevel)
        {
            mLogLevel = _LogLevel;
            // Passes the level to every child that implements IBaseControl. Other children keep
            // their own level.
            for (int i = mChilds.Count - 1; i >= 0; i--)//コントロール準列
            {
                IBaseControl ictr = (mChilds[i] as IBaseControl);
                if (ictr != null) ictr.SetLogLevel(_LogLevel);
            }
        }

        #endregion
        #region "新規入力テキスト"
        /// <summary>
        /// 入力テキストボックスを作成する
        /// </summary>
        private void ProcInputText()
        {
            CtrlInputText cinptext = new CtrlInputText(mPanel, mClickPoint);
            PublicDef.Context.MaxID += 1;
            cinptext.ID = PublicDef.Context.MaxID;
            mChilds.Add(cinptext);
            cinptext.OnDeleteing += new EventHandler(ProcChildDeleteing);
            cinptext.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
            // When a table list is known, it is pushed to all children again, including the new
            // one. Before GetTableList has been called, the child gets no list until that call.
            if (mTableList != null) GetTableList(mTableList);
        }
        #endregion
        #region "新規情報表示"


        /// <summary>
        /// 情報表示コントロールを作成する
        /// </summary>
        private void ProcShowInfo()
        {
            // The false first flag is what separates this from ProcNewPubInfo, which passes true.
            CtrlShowInfo cShowInfo = new CtrlShowInfo(mPanel, mClickPoint, false, false);
            PublicDef.Context.MaxID += 1;
            cShowInfo.ID = PublicDef.Context.MaxID;
            mChilds.Add(cShowInfo);
            cShowInfo.OnDeleteing += new EventHandler(ProcChildDeleteing);
            cShowInfo.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
            if (mTableList != null) GetTableList(mTableList);
        }
        #endregion
        #region "日付編集コントロールを新規する"
        /// <summary>
        /// 日付編集コントロールを新規する
        /// </summary>
        private void ProcDateTime()
        {
            CtrlDateTime cDateTime = new CtrlDateTime(mPanel, mClickPoint, false, true, false, false, false);
            PublicDef.Context.MaxID += 1;
            cDateTime.ID = PublicDef.Context.MaxID;
            mChilds.Add(cDateTime);
            cDateTime.OnDeleteing += new EventHandler(ProcChildDeleteing);
            cDateTime.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
            if (mTableList != null) GetTableList(mTableList);
        }
        #endregion
        #region "新規ラジオボタン"
        /// <summary>
        /// ラジオボタンを新規する
        /// </summary>
        private void ProcNewRadioButton()
        {
            CtrlPanel_RadioButton cPaRadio = new CtrlPanel_RadioButton(mPanel, mClickPoint);
            PublicDef.Context.MaxID += 1;
            cPaRadio.ID = PublicDef.Context.MaxID;
            mChilds.Add(cPaRadio);
            cPaRadio.OnDeleteing += new EventHandler(ProcChildDeleteing);
            cPaRadio.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
            if (mTableList != null) GetTableList(mTableList);
            // The child's own ProcNewRadioButton runs last, after the child is registered, wired
            // and given the table list.
            cPaRadio.ProcNewRadioButton();
        }
        #endregion
        #region "新規コンボボックス"
        /// <summary>
        /// 新規コンボボックス
        /// </summary>
        private void ProcNewComboBox()
        {
            CtrlComboBox newComBox = new CtrlComboBox(mPanel, mClickPoint, null, 0,true,true);
            PublicDef.Context.MaxID += 1;
            newComBox.ID = PublicDef.Context.MaxID;
            // With IsSecondary false, GetChild1 counts this box as a primary combo box.
            newComBox.IsSecondary = false;
            mChilds.Add(newComBox);
            newComBox.OnDeleteing += new EventHandler(ProcChildDeleteing);
            newComBox.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
            if (mTableList != null)
                GetTableList(mTableList);
        }
        #endregion

        /// <summary>
        /// _menunameのメニューアイテムの使用可否を再帰的に処理する
        /// </summary>
        /// <param name="aitem"></param>
        /// <param name="_menuname"></param>
        /// <param name="_flag"></param>
        private void SetMenuEnabled(ToolStripMenuItem aitem, string _menuname,bool _flag)
        {
            // Walks the submenu tree depth first. Every item at any depth whose Name equals
            // _menuname gets Enabled set, and the search continues below a match, so matches at
            // several levels all change. aitem itself is not tested, only its descendants.
            foreach (ToolStripItem item in aitem.DropDownItems)
            {
                ToolStripMenuItem citem = item as ToolStripMenuItem;
                if (citem == null) continue;
                if (citem.Name.Equals(_menuname))
                    citem.Enabled = _flag;
                SetMenuEnabled(citem, _menuname, _flag);
            }

        }

        #region "画像のコントロールを作成する"

        /// <summary>
        /// 画像コントロールを作成する
        /// </summary>
        private void ProcNewImage()
        {
            CtrlImage cImage = new CtrlImage(mPanel, mClickPoint);
            PublicDef.Context.MaxID += 1;
            cImage.ID = PublicDef.Context.MaxID;
            mChilds.Add(cImage);
            cImage.OnDeleteing += new EventHandler(ProcChildDeleteing);
            cImage.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
            // The new image child's ProcSetting runs right after the child is registered and
            // wired.
            cImage.ProcSetting();
        }

        #endregion


        #region "公開情報"


        /// <summary>
        /// 公開情報コントロールを新規する
        /// </summary>
        private void ProcNewPubInfo()
        {
            CtrlShowInfo cShowInfo = new CtrlShowInfo(mPanel, mClickPoint, true, false);
            PublicDef.Context.MaxID += 1;
            cShowInfo.ID = PublicDef.Context.MaxID;
            mChilds.Add(cShowInfo);
            cShowInfo.OnDeleteing += new EventHandler(ProcChildDeleteing);
            cShowInfo.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
        }

        #endregion

        #region "削除"
        /// <summary>
        /// 削除する
        /// </summary>
        public void ProcDelete()
        {
            // Deletes the whole footer, not a single child. Dispose frees every child and the
            // panel and raises OnDeleteing.
            Dispose();
        }
        #endregion

        #region "全削除"
        /// <summary>
        /// 子コントロールをすべて削除する。
        /// </summary>
        public void ProcDeleteAll()
        {
            // Walks from the last entry to the first. If a child's disposal removes it from
            // mChilds through ProcChildDeleteing, the entries still to visit keep their indices.
            // With three children, indices 2, 1 and 0 are visited.
            for (int i = mChilds.Count; i >0 ; i--)
            {
                CtrlBase cctrlbase = mChilds[i-1] as CtrlBase;
                if (cctrlbase != null)
                {
                    cctrlbase.Dispose();
                    continue;
                }
                IBaseControl ictrl = (mChilds[i-1] as IBaseControl);
                if (ictrl != null)
                {
                    ictrl.Dispose();
                    continue;
                }
            }
            // Clear drops any entries left, including those that implement neither type.
            mChilds.Clear();
            // Every top-level menu item is enabled again. Submenu items are not touched.
            foreach (ToolStripItem item in mcm.Items)
            {
                item.Enabled = true;
            }
        }
        #endregion
        #region "設置"

        public void ProcSetting()
        {
            try
            {
                // The dialog is filled with the current panel values, which are applied back only
                // on OK.
                PropertyPanel_Usua Config = new PropertyPanel_Usua();
                Config.PanelWidth = mPanel.Width;
                Config.PanelHeight = mPanel.Height;
                Config.PanelBackColor = mPanel.BackColor;
                Config.BorderStyle = (int)mPanel.BorderStyle;
                Config.ID = this.mID;
                Config.MTabIndex=mPanel.TabIndex;
                Config.FrmCaption = "フッターの設定";
                Config.IDVisible = true;

                // Width is passed to the dialog but not written back, because the docked panel's
                // width comes from its parent.
                if (Config.ShowDialog() == DialogResult.OK)
                {
                    mPanel.BorderStyle = (BorderStyle)Config.BorderStyle;
                    mPanel.Height = Config.PanelHeight;
                    mPanel.BackColor = Config.PanelBackColor;
                    mPanel.TabIndex = Config.MTabIndex;
                }

                // The dialog is disposed whether the user confirmed or cancelled.
                Config.Dispose();
                Config = null;

                GC.Collect();
            }
            catch (Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at ProcSetting, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }
        #endregion

        #endregion

        #region "コントールを導出する"

        /// <summary>
        /// XML式によるコントロールを写出する
        /// </summary>
        /// <returns></returns>
        public XmlNode GetXML()
        {
            // Builds a Panel_Bottom element whose first child is Public, holding the panel's
            // geometry, colors, border, ID and tab index. SetXML reads these tag names, so
            // renaming one breaks loading.
            XMLNodeOpe xmldom = new XMLNodeOpe("Panel_Bottom");
            XmlNode root = xmldom.RootNode;

            XmlNode pnode = xmldom.addChild(root, "Public");
            xmldom.AddChildNode(pnode, "LEFT", mPanel.Left.ToString());
            xmldom.AddChildNode(pnode, "TOP", mPanel.Top.ToString());
            xmldom.AddChildNode(pnode, "WIDTH", mPanel.Width.ToString());
            xmldom.AddChildNode(pnode, "HEIGHT", mPanel.Height.ToString());
            // Enum values are stored as integers. SetXML casts BORDERSTYLE back, while DOCK is
            // written but not read there.
            xmldom.AddChildNode(pnode, "DOCK", ((int)mPanel.Dock).ToString());
            xmldom.AddChildNode(pnode, "FORECOLOR", mPanel.ForeColor);
            xmldom.AddChildNode(pnode, "BACKCOLOR", mPanel.BackColor);
            xmldom.AddChildNode(pnode, "BORDERSTYLE", ((int)mPanel.BorderStyle).ToString());
            xmldom.AddChildNode(pnode, "COMPONENTID", mID.ToString());
            xmldom.AddChildNode(pnode, "TABINDEX", mPanel.TabIndex.ToString());

            if (mSMenuXmlNode != null) root.AppendChild(mSMenuXmlNode);
            // Children are written in mChilds order, which is their creation or load order. SetXML
            // recreates them in document order.
            for (int i = 0; i < mChilds.Count; i++)//コントロール準列
            {
                CtrlBase ictr = mChilds[i] as CtrlBase;
                if (ictr != null)
                {
                    // A child that returns no node is left out of the output.
                    XmlNode itemnode = ictr.GetXML();//下位コントロールのノード
                    if (itemnode != null) root.AppendChild(itemnode);
                }
                IBaseControl ictrl = (mChilds[i] as IBaseControl);//コントロールをカスタマイズする
                if (ictrl != null)
                {
                    XmlNode cnode = ictrl.GetConfig();//配置ノードを取得する
                    // A new element with the same name is created in this document, and only
                    // cnode's inner XML is copied. cnode itself, which may belong to another
                    // XmlDocument, is never appended, and attributes on cnode itself are not
                    // carried over.
                    xmldom.addChild(root, cnode.Name).InnerXml = cnode.InnerXml;//内部ノードの記入を加える
                }
            }

            return root;
        }
        #endregion
        #region "XMLからコントロールを復元する"

        /// <summary>
        /// XML式類にコントロールを送り出す
        /// </summary>
        /// <param name="_root">XML情報</param>
        /// <param name="_parent">親コントロール</param>
        public void SetXML(XmlNode _root, Control _parent)
        {
            try
            {
                CtrlComboBox cCom = null;
                // Any root other than Panel_Bottom is ignored and nothing changes.
                if (!_root.Name.Equals("Panel_Bottom")) return;
                // A missing Public child makes the XmlNode indexer return null, so the chained
                // ["LEFT"] throws. The catch logs that, leaving the panel partly restored.
                mPanel.Left = XMLOperate.Context.ReadValue(_root["Public"]["LEFT"]);
                mPanel.Top = XMLOperate.Context.ReadValue(_root["Public"]["TOP"]);
                mPanel.Size = new Size(XMLOperate.Context.ReadValue(_root["Public"]["WIDTH"]), XMLOperate.Context.ReadValue(_root["Public"]["HEIGHT"]));
                mPanel.ForeColor = XMLOperate.Context.ReadColor(_root["Public"]["FORECOLOR"]);
                mPanel.BackColor = XMLOperate.Context.ReadColor(_root["Public"]["BACKCOLOR"]);
                mPanel.Height = XMLOperate.Context.ReadValue(_root["Public"]["HEIGHT"]);
                mPanel.BorderStyle = (BorderStyle)(XMLOperate.Context.ReadValue(_root["Public"]["BORDERSTYLE"]));
                mPanel.TabIndex = XMLOperate.Context.ReadValue(_root["Public"]["TABINDEX"]);
                mID = XMLOperate.Context.ReadValue(_root["Public"]["COMPONENTID"]);

                // A tab index of 0, or 9999 and above, removes the panel from tab navigation.
                // TABINDEX 9999 gives TabStop false, while 5 leaves TabStop unchanged.
                if (mPanel.TabIndex >= 9999 || mPanel.TabIndex == 0) mPanel.TabStop = false;


                // Raises the shared counter to at least the loaded ID, so IDs handed out later are
                // higher. With MaxID 10 and COMPONENTID 25, MaxID becomes 25 and the next new
                // control gets 26.
                if (mID > PublicDef.Context.MaxID) PublicDef.Context.MaxID = mID;
                // Each child node is matched by element name. The Public node and any unknown name
                // fall through every branch and are skipped.
                foreach (XmlNode item in _root)
                {
                    if (item.Name.Equals("Button"))
                    {
                        // The size, the position (280, 30) and the caption are set before
                        // btn.SetXML reads the node.
                        CtrlButton btn = new CtrlButton(mPanel, new Point(0, 0), (int)DignerCompnentType.DE_BUTTON);
                        btn.PageIndex = -1;
                        btn.ButtonWidth = 70;
                        btn.ButtonHeight = 30;
                        btn.GetControl().Left = 280;
                        btn.GetControl().Top = 30;
                        btn.ButtonText = "戻る";
                        btn.OnDeleteing += new EventHandler(ProcChildDeleteing);
                        btn.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
                        // Each branch adds the child and wires its handlers before calling the
                        // child's SetXML. Unlike the menu creators, no new ID is drawn from MaxID
                        // here.
                        mChilds.Add(btn);
                        btn.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("DataNavigation"))
                    {
                        CtrlDataNavigation btnNavigation = new CtrlDataNavigation(mPanel, mClickPoint);
                        mChilds.Add(btnNavigation);
                        btnNavigation.OnDeleteing += new EventHandler(ProcChildDeleteing);
                        btnNavigation.OnCtrlEvent+=new CtrlEvent (ProcOnCtrlEvent);
                        btnNavigation.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("LabelUsua"))
                    {
                        CtrlLabelUsua nlabel = new CtrlLabelUsua(mPanel, new Point(0, 0), false, true, true);
                        nlabel.Mborder = mBorderDefine;
                        mChilds.Add(nlabel);
                        nlabel.OnDeleteing += new EventHandler(ProcChildDeleteing);
                        nlabel.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
                        nlabel.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("InputText"))
                    {
                        CtrlInputText ninputtext = new CtrlInputText(mPanel, mClickPoint);
                        ninputtext.GetControl().Width = 140;
                        ninputtext.GetControl().Height = 60;
                        mChilds.Add(ninputtext);
                        ninputtext.OnDeleteing += new EventHandler(ProcChildDeleteing);
                        ninputtext.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
                        ninputtext.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("ShowInfo"))
                    {
                        CtrlShowInfo nshowinfo = new CtrlShowInfo(mPanel, mClickPoint, false, false);
                        mChilds.Add(nshowinfo);
                        nshowinfo.OnDeleteing += new EventHandler(ProcChildDeleteing);
                        nshowinfo.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
                        nshowinfo.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("DateTime"))
                    {
                        CtrlDateTime cdatetime = new CtrlDateTime(mPanel, new Point(0, 0), false, false, false, false, false);
                        mChilds.Add(cdatetime);
                        cdatetime.OnDeleteing += new EventHandler(ProcChildDeleteing);
                        cdatetime.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
                        cdatetime.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("Panel_RadioButton"))
                    {
                        CtrlPanel_RadioButton paRadio = new CtrlPanel_RadioButton(mPanel, new Point(0, 0));
                        paRadio.PageIndex = 0;
                        paRadio.ID = 0;
                        mChilds.Add(paRadio);
                        paRadio.OnDeleteing += new EventHandler(ProcChildDeleteing);
                        paRadio.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
                        paRadio.SetXML(item, mPanel);
                    }
                    else if (item.Name.Equals("ComboBox"))
                    {
                        // cCom is declared outside the loop, so after the loop it refers to the
                        // last ComboBox loaded. The sixth constructor argument is false here but
                        // true in ProcNewComboBox.
                        cCom = new CtrlComboBox(mPanel, mClickPoint, null, 0, true,false);
                        cCom.IsSecondary = false;
                        mChilds.Add(cCom);
                        cCom.OnDeleteing += new EventHandler(ProcChildDeleteing);
                        cCom.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
                        cCom.SetXML(item, mPanel);
                    }

                    else if (item.Name.Equals("PICTUREBOX"))
                    {
                        CtrlImage cImage = new CtrlImage(mPanel, new Point(0, 0));
                        mChilds.Add(cImage);
                        cImage.OnDeleteing += new EventHandler(ProcChildDeleteing);
                        cImage.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);

                        cImage.SetXML(item, mPanel);
                    }
                }
                // After all children exist, the stored table list is pushed to them in one pass.
                if (mTableList != null) GetTableList(mTableList);
            }
            catch (Exception ex)
            {
                // Any load error is logged. Children added before the failure stay in mChilds.
                CLog.Context.WriteLine(ModuleName, string.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }

        #endregion
        #region "破棄"

        /// <summary>
        /// コントロールを解放する
        /// </summary>
        public void Dispose()
        {
            try
            {
                    // Walks backwards for the same reason as ProcDeleteAll: entries removed by
                    // ProcChildDeleteing during disposal do not shift the indices still to visit.
                    for (int i = mChilds.Count - 1; i >= 0; i--)
                    {
                        CtrlBase cckey = mChilds[i] as CtrlBase;
                        if (cckey!= null)
                        {
                            cckey.Dispose();
                            continue;
                        }

                        IBaseControl item = (mChilds[i] as IBaseControl);
                        if (item != null)  item.Dispose();
                    }
                mChilds.Clear();
                DeleteMoveOpe();
                // Raised after the children and helper are gone but before the panel is disposed,
                // with null event arguments.
                if (OnDeleteing != null) OnDeleteing(this, null);
                mPanel.Dispose();
            }
            catch (Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at Dispose, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
            // Runs whether or not the cleanup above threw.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region "ICtrl実現 文字列表示値確認"
        #region "コントロール取得"
        /// <summary>
        /// パネルを返す
        /// </summary>
        /// <returns></returns>
        public Control GetControl()
        {
            // Callers reach the WinForms panel through this. DownCtrlEvent uses its Location and
            // Size for the containment test.
            return this.mPanel;
        }
        #endregion


        #region "ラベル文字列を取得する"


        /// <summary>
        /// ラベル表示用の文字列を返す
        /// </summary>
        /// <returns></returns>
        public string GetLabelTextStr()
        {
            string mExVTextStr = "";

            // For example, an ID of 12 yields ID:12.
            mExVTextStr = "ID:" + this.mID.ToString();

            return mExVTextStr;
        }
        #endregion
        #region "データ表示"
        /// <summary>
        /// 子コントロールにデータを表示する
        /// </summary>
        /// <param name="updateitem"></param>
        public void DisplayData(DisplayDataItem updateitem)
        {
            // Each child that implements IDBOperater receives the same item, in mChilds order.
            for (int i = 0; i < mChilds.Count; i++)//コントロール準列
            {
                IDBOperater ictrl = (mChilds[i] as IDBOperater);
                if (ictrl != null) ictrl.DisplayData(updateitem);
            }
        }
        #endregion
        #region "更新データ取得"

        /// <summary>
        /// 子コントロールの更新データ項目をすべて返す
        /// </summary>
        /// <returns></returns>
        public UpdateDataItem[] GetUpdateDataItems()
        {
            // Concatenates each child's items in mChilds order. With no data children the result
            // is an empty array, never null.
            List<UpdateDataItem> uitems = new List<UpdateDataItem>();
            for (int i = 0; i < mChilds.Count; i++)//コントロール準列
            {
                IDBOperater ictrl = (mChilds[i] as IDBOperater);
                if (ictrl != null) uitems.AddRange(ictrl.GetUpdateDataItems());
            }
            return uitems.ToArray();
        }
        #endregion

        #region "現在のテーブルを取る"

        /// <summary>
        /// テーブルリストを保持し、子コントロールへ渡す
        /// </summary>
        /// <param name="lsttable"></param>
        public void GetTableList(GetTableList lsttable)
        {
            // Stored before forwarding, so children created or loaded later receive the same list.
            mTableList = lsttable;
            for (int i = 0; i < mChilds.Count; i++)//コントロール準列
            {
                 IDBOperater ictrl = (mChilds[i] as IDBOperater);
                if (ictrl != null) ictrl.GetTableList(lsttable);
            }
        }
        #endregion
        #region "SeekID"
        /// <summary>
        /// SeekIDを返す
        /// </summary>
        /// <returns></returns>
        public int GetSeekID()
        {
            return mSeekID;
        }
        #endregion
        #region "制御"
        /// <summary>
        /// 選択状態を設定する
        /// </summary>
        /// <returns></returns>
        public void SelectCtrl(bool _value)
        {
            // Without a MoveOpe helper, as outside design mode, selection requests are ignored.
            if (mmoveope == null) return;

            // SetSelect is called only when the requested state differs from the current one, so
            // repeated calls do not trigger the helper again.
            if (_value && !mmoveope.IsSelected)
            {
                mmoveope.SetSelect(_value);
            }
            else if (!_value && mmoveope.IsSelected)
            {
                mmoveope.SetSelect(_value);
                return;
            }

        }

        /// <summary>
        /// 選択されているかを返す
        /// </summary>
        /// <returns></returns>
        public bool IsSelected()
        {
            if (mmoveope != null)
                return mmoveope.IsSelected;
            else
                return false;
        }

        #endregion
        #region "コントロールIDを再建する"
        public void RemakeID()
        {
            // With MaxID 40 the panel gets 41. Each ICtrlSelect child then renews its own ID in
            // list order.
            PublicDef.Context.MaxID += 1;
            mID = PublicDef.Context.MaxID;

            for (int i = 0; i < mChilds.Count; i++)
            {
                ICtrlSelect ictr = (mChilds[i] as ICtrlSelect);
                if (ictr != null) ictr.RemakeID();
            }
        }
        #endregion
        #endregion

        #region "ICtrlSelect  メンバー"
        #region "CallBackを下に伝える"

        public event CtrlEvent OnCtrlEvent;

        /// <summary>
        /// コントロールイベント　ー＞下へ向かう
        /// </summary>
        /// <param name="EventNo"> IDT DesignerSet, DignerCompnentType, EC_KIND  を確認する</param>
        /// <param name="type"></param>
        /// <param name="memoinfo"></param>
        /// <param name="sendobjtype"></param>
        /// <param name="sendobj"></param>
        public void DownCtrlEvent(int EventNo, Type type, Object memoinfo, int sendobjtype, Object sendobj)
        {
            // A mode change. Edit mode is re-read; sendobjtype 1 detaches the menu and removes the
            // helper, while any other value reattaches the menu and rebuilds the helper, which
            // CreateMoveOpe does only in design mode. Processing continues, so the event also
            // reaches the children.
            if (EventNo == (int)(CtrlEventKind.W_MOVE))
            {
                mEditMode = (PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode);
                if (sendobjtype == 1)
                {
                    mPanel.ContextMenuStrip = null;
                    DeleteMoveOpe();
                }
                else
                {
                    mPanel.ContextMenuStrip = mcm;
                    DeleteMoveOpe();
                    CreateMoveOpe();
                }
            }

            //範囲選択されたオブジェクトを通知する
            if (EventNo == (int)(CtrlEventKind.D_MOUSEDRAG_RECTANGLE))
            {
                // memoinfo must be a clsTblEventMeno or null. Null returns at once without
                // forwarding.
                PublicDef.clsTblEventMeno CEM = (PublicDef.clsTblEventMeno)memoinfo;
                if (CEM == null) return;

                // When the drag test reports a hit, this panel announces itself with WE_SELECTED.
                // Either way the event stops here and is not passed to children.
                if (PubFunction.Context.ProcMouseDragRectange(sendobj, this, CEM.IsCreatePanel))
                {
                    OnCtrlEvent((int)(CtrlEventKind.WE_SELECTED), null, memoinfo, -1, this);
                }
                return;
            }
            //選択を解除する
            if (EventNo == (int)(CtrlEventKind.WD_UNCHECKED))
            {
                // Deselects this panel only. The loop below then passes the same event to the
                // children.
                SelectCtrl(false);
            }

            //範囲内にある場合、パネルに追加する
            if (EventNo == (int)(CtrlEventKind.F_PRY_CHECKED))
            {
                CtrlPanel cpanel = sendobj as CtrlPanel;
                if (cpanel == null) return;

                // memoinfo is cast to a Rectangle, and the panel joins cpanel only when its whole
                // bounds lie inside it. Bounds (0,400,350,40) fit inside (0,380,400,100), since
                // 400+40 <= 480 and 350 <= 400.
                if (((Rectangle)memoinfo).Contains(new Rectangle(GetControl().Location, GetControl().Size)))
                    PubFunction.Context.AddObjToCreatePanel(cpanel, cpanel.GetControl(), this);
                return;
            }
            // Analysis events are not forwarded to children.
            if (EventNo == (int)(CtrlEventKind.WD_ANALYSIS))
                return;
            //子コントロールへ伝える
            for (int i = 0; i < mChilds.Count; i++)//コントロール準列
            {
                ICtrlSelect ictr = (mChilds[i] as ICtrlSelect);
                if (ictr != null) ictr.DownCtrlEvent(EventNo, type, memoinfo, sendobjtype, sendobj);
            }
        }
        #endregion

        #region "子コントロールのデータ項目"
        /// <summary>
        /// 子コントロールのオブジェクトデータ項目を返す
        /// </summary>
        /// <returns></returns>
        public ObjectDataItem[] GetObjectDataItems()
        {
            // Concatenates the children's object data items. With no such children the result is
            // an empty array.
            List<ObjectDataItem>list = new List<ObjectDataItem>();
            for (int i = 0; i < mChilds.Count; i++)//コントロール準列
            {
                ICtrlSelect ictr = (mChilds[i] as ICtrlSelect);
                if (ictr != null) list.AddRange(ictr.GetObjectDataItems());
            }
            return list.ToArray();
        }
        #endregion

        #region "クラスを選択できるすべてのオブジェクトを取得する"
        /// <summary>
        /// 自身と子コントロールのオブジェクト情報を返す
        /// </summary>
        /// <returns></returns>
        public ObjectInfo[] GetObjectInfo()
        {
            List<ObjectInfo> forms = new List<ObjectInfo>();
            // The panel's own entry comes first, built from mID and this instance, followed by the
            // entries of every child.
            ObjectInfo ainfo = new ObjectInfo(mID, "", (int)DignerCompnentType.DE_BUTTON, this, true, false);
            forms.Add(ainfo);

            for (int i = 0; i < mChilds.Count; i++)//コントロール準列
            {
                ICtrlSelect ictrl = (mChilds[i] as ICtrlSelect);
                if (ictrl != null) forms.AddRange(ictrl.GetObjectInfo());
            }

            return forms.ToArray();
        }
        #endregion
        #endregion

        #region "ICtrlContents Copy  メンバー"
        /// <summary>
        /// 子コントロールに文字列を表示する
        /// </summary>
        /// <param name="displaytextstr"></param>
        public void DisplayData(DispComponentTextStr displaytextstr)
        {
            // Each child that implements ICopyOperation receives the same text data.
            for (int i = 0; i < mChilds.Count; i++)//コントロール準列
            {
                ICopyOperation ictrl = (mChilds[i] as ICopyOperation);
                if (ictrl != null) ictrl.DisplayData(displaytextstr);
            }
        }
        /// <summary>
        /// 構成要素のコンポーネントの値
        /// </summary>
        /// <returns></returns>
        public GetComponentTextStr[] GetData()
        {
            // Concatenates the children's component values in list order.
            List<GetComponentTextStr> components = new List<GetComponentTextStr>();
            for (int i = 0; i < mChilds.Count; i++)//コントロール準列
            {
                ICopyOperation ictrl = (mChilds[i] as ICopyOperation);
                if (ictrl != null) components.AddRange(ictrl.GetData());
            }
            return components.ToArray();
        }
        /// <summary>
        /// パネルと子コントロールの構成を返す
        /// </summary>
        /// <returns></returns>
        public GetPanelComponent[] GetComponent()
        {
            List<GetPanelComponent> components = new List<GetPanelComponent>();
            // The first entry describes this panel with its ID and child list. Children that are
            // panels themselves then add their entries, so nested layouts flatten into one array.
            GetPanelComponent cpanel = new GetPanelComponent(mID, mChilds);
            components.Add(cpanel);

            for (int i = 0; i < mChilds.Count; i++)//コントロール準列
            {
                IPanelContentCopy ictrl = (mChilds[i] as IPanelContentCopy);
                if (ictrl != null) components.AddRange(ictrl.GetComponent());
            }
            return components.ToArray();
        }
        #endregion
        #region "オブジェクト選択"
        /// <summary>
        /// 子コントロールのオブジェクト情報一覧を返す
        /// </summary>
        /// <returns></returns>
        public GetObjInfo[] GetlstObj()
        {
            // Concatenates the object lists of the children that implement ISelectObj.
            List<GetObjInfo> objnamelist = new List<GetObjInfo>();
            for (int i = 0; i < mChilds.Count; i++)//コントロール準列
            {
                ISelectObj ictrl = (mChilds[i] as ISelectObj);
                if (ictrl != null) objnamelist.AddRange(ictrl.GetlstObj());
            }
            return objnamelist.ToArray();
        }
        /// <summary>
        /// コントロールフォーカスを設置する
        /// </summary>
        /// <param name="_id"></param>
        public void SetObjFocus(int _id)
        {
            // The ID is passed to every child. This panel does not check whether any child matches
            // it.
            for (int i = 0; i < mChilds.Count; i++)//コントロール準列
            {
                ISelectObj ictrl = (mChilds[i] as ISelectObj);
                if (ictrl != null) ictrl.SetObjFocus(_id);
            }
        }
        #endregion
    }
}
