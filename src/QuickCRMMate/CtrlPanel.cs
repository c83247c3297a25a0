/*
 * Wraps a WinForms Panel as a container on the design surface. It keeps a mixed list of child
 * controls (mChilds), creates them from the context menu, from XML, or by moving them out of a
 * deleted child panel. Most operations are passed on to every child that implements the matching
 * interface: downward events, data display and collection, table lists, XML export, ID
 * renumbering, selection queries and disposal. Child events climb through ProcOnCtrlEvent to this
 * panel's own OnCtrlEvent subscribers, and parent events descend through DownCtrlEvent. Shared
 * state sits in PublicDef.Context: the MaxID counter that hands out component IDs, the application
 * mode, and the current paste target. Each child is wired to ProcChildDeleteing so it drops out of
 * mChilds when it disposes itself.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

using DALVITIX;

namespace QuickCRMMate
{
	/// <summary>
	/// CtrlPanel の概要の説明です。
	/// </summary>
	public class CtrlPanel : CtrlBase,DALVITIX.IDBOperater,ICopyOperation,ICtrlSelect,IPanelContentCopy,ISelectObj
	{
		/// <summary>
		/// Tag passed to CLog.Context.WriteLine by every catch block in this class.
		/// </summary>
		const string ModuleName = "CtrlPanel";

		/// <summary>
		/// The wrapped WinForms panel. Every child is created with it as parent, XML stores its
		/// geometry, and Dispose disposes it only after the children and the OnDeleteing
		/// notification.
		/// </summary>
		private System.Windows.Forms.Panel mPanel;
		/// <summary>
		/// Menu definition read by CreateMenu. An entry named "Spliter" becomes a separator, and
		/// every other Name becomes the ToolStripItem.Name that aitem_Click switches on, so a name
		/// changed here must also change in that switch.
		/// </summary>
		MenuContext [] MenuContent = new MenuContext[]{
			new MenuContext("NewLabel","文字列"),
			new MenuContext("Delete","削除"),
			new MenuContext("Spliter","-"),
			new MenuContext("Setting","設定"),
			};
		/// <summary>
		/// Context menu built once by CreateMenu. DownCtrlEvent detaches it from mPanel in
		/// item-only mode and reattaches it otherwise.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip mcm;
		/// <summary>
		/// True only when the application mode is DesignMode. Set in the constructor and refreshed
		/// on Change_DesignMode; it gates MoveOpe creation and the selection message sent on mouse
		/// down.
		/// </summary>
		private bool mEditMode = false;
		/// <summary>
		/// Panel-relative point of the last right-click. Menu-created children are placed here, and
		/// moved or loaded children start here before their position is overwritten.
		/// </summary>
		private System.Drawing.Point mClickPoint;
		
		/// <summary>
		/// Null whenever the panel is not in design mode; SelectCtrl and IsSelected treat null as
		/// "not selectable / not selected".
		/// </summary>
		private MoveOpe mmoveope;
		/// <summary>
		/// Holds children of many unrelated types. Every loop tests each entry with is/as for the
		/// interface it needs, so an entry lacking that interface is skipped by that loop only.
		/// </summary>
		private ArrayList mChilds;

		/// <summary>
		/// Set by SetLogLevel, which also pushes the level to the children.
		/// </summary>
		private int mLogLevel = 1;
		/// <summary>
		/// Element name of the root GetXML writes. SetXML ignores any node with another name, and a
		/// child node carrying this same name is loaded as a nested CtrlPanel.
		/// </summary>
		private string XMLRoot = "Panel";

        private CtrlComboBox mNextSecondaryComboBox = null;
        /// <summary>
        /// Appended under the root by GetXML when it is not null.
        /// </summary>
        private System.Xml.XmlNode mSMenuXmlNode = null;
        private ArrayList AlCheckBox = new ArrayList();
        /// <summary>
        /// Last table list handed to GetTableList. It is kept so that controls added later from the
        /// menu or by SetXML can be given the same list.
        /// </summary>
        private GetTableList mTableList = null;
        private string mGrp_ReadTableName = "";

		/// <summary>
		/// Returned by GetSeekID and exposed through the SeekID property.
		/// </summary>
		private int mSeekID = 0;

        /// <summary>
        /// 表示幅
        /// </summary>
        public int PanelWidth
        {
            // Width and height go straight to mPanel, so they match the WIDTH/HEIGHT values GetXML
            // writes.
            get { return mPanel.Width; }
            set { mPanel.Width = value; }
        }

        /// <summary>
        /// 表示高さ
        /// </summary>
        public int PanelHeight 
        {
            get { return mPanel.Height; }
            set { mPanel.Height = value; }
        }

        /// <summary>
        /// SeekID
        /// </summary>
        public int SeekID 
        {
            get { return mSeekID; }
            set { mSeekID = value; }
        }


		/// <summary>
		/// Raised by Dispose with this panel as sender and null args, before mPanel is disposed; a
		/// parent panel subscribes ProcChildDeleteing here to drop this panel from its list.
		/// </summary>
		public event EventHandler OnDeleteing;		
		/// <summary>
		/// Records the radio ID last passed to mCtrlRadioButton_RadioButtonControl.
		/// </summary>
		private int mNeedReControlRadioID = 0;

		/// <summary>
		/// Component ID saved as COMPONENTID. Taken from PublicDef.Context.MaxID by RemakeID or
		/// read back by SetXML.
		/// </summary>
		private int mID = 0;

		/// <summary>
		/// Copied into each new field-type child by the Proc* placement methods, and saved as "1"
		/// or "0" in ISHASPUBREADFIELD.
		/// </summary>
		private bool mIsHasPubReadField = false;

		/// <summary>
		/// Owner object given to the constructor; the Delete menu item passes it up in the event
		/// memo.
		/// </summary>
		private Object mParentObj = null;

		/// <summary>
		/// 親オブジェクト参照用
		/// </summary>
		public object ParentObj
		{
			get{return mParentObj;}
			set{mParentObj = value;}
		}

		/// <summary>
		/// 公開システムか
		/// </summary>
		public bool IsHasPubReadField
		{
			get{return mIsHasPubReadField;}
			set{mIsHasPubReadField = value;}
		}

		/// <summary>
		/// ID
		/// </summary>
		public int ID 
		{
			get{return mID;}
			set{mID = value;}
		}

		/// <summary>
		/// パネルコントロール取得
		/// </summary>
		public Panel MPanel
		{
			get { return mPanel; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CtrlPanel(Control _parent, Point _point, object _parentobj, bool isvisible)
		{
			// Any exception is logged and swallowed, leaving a partly built panel. mChilds is
			// assigned first, so the list exists even if a later step fails.
			try
			{
				mChilds = new ArrayList();
				// Must be set before CreateMoveOpe, which builds a MoveOpe only when this is true.
				mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;

				mPanel = new System.Windows.Forms.Panel();
				mPanel.Visible = isvisible;
				mParentObj = _parentobj;
				mPanel.Parent = _parent;
				mPanel.Location = _point;
				// Default size of a new panel; SetXML overwrites it when loading.
				mPanel.Size = new Size(294, 60);
				mPanel.BorderStyle = BorderStyle.FixedSingle;
				mPanel.BackColor = PublicDef.Context.DefaPanelPhoneBackColor;

				// In ViewMode CreateMenu returns after creating the strip, so the panel gets an
				// empty context menu.
				CreateMenu();
				mPanel.ContextMenuStrip = mcm;
				CreateMoveOpe();

				mPanel.TabIndex = 0;
				mPanel.TabStop = true;
				// MouseDown records the paste target and click point; MouseUp reports the panel
				// bounds to the parent.
				mPanel.MouseDown += new MouseEventHandler(mPanel_MouseDown);
				mPanel.MouseUp += new MouseEventHandler(mPanel_MouseUp);
			}
			catch(Exception _ex)
			{
				CLog.Context.WriteLine(ModuleName , string.Format("Error at CtrlPanel_DataInput, Message:{0}, Source:{1}, TargetSite:{2}" ,_ex.Message , _ex.Source , _ex.TargetSite));
			}
		}

		/// <summary>
		/// イベントハンドラー
		/// </summary>
		public event CtrlEvent OnCtrlEvent = null;

		/// <summary>
		/// 子から受けるイベント
		/// </summary>
		public void ProcOnCtrlEvent(int EventNo, Type type, Object memoinfo, int sendobjtype, Object sendobj)
		{
			// 10044 is the event the Delete menu item raises. Coming from a child panel, it is
			// handled here instead of being forwarded, so the child's contents move into this
			// panel before the child is deleted.
			if(EventNo == 10044)
			{
				procOnCreatePanelDeleteEvent(EventNo, type, memoinfo, sendobjtype, sendobj);
			}
			else
			{
				// 10040 first registers this panel as PublicDef.Context.PnlChangeParent, then goes
				// up like any other event.
				if(EventNo == 10040) PublicDef.Context.PnlChangeParent = this;
				// Every event other than 10044 is passed unchanged to this panel's own parent, so
				// child events climb the whole chain of nested panels.
				if(OnCtrlEvent != null) OnCtrlEvent(EventNo, type, memoinfo, sendobjtype, sendobj);
			}
		}

		/// <summary>
		/// 親側から受けるイベント
		/// </summary>
		public void DownCtrlEvent(int EventNo, Type type, Object memoinfo ,int sendobjtype ,Object sendobj)
		{
			// On a mode change, sendobjtype 1 removes the menu and drops the MoveOpe. Any other
			// value restores the menu and rebuilds the MoveOpe, which CreateMoveOpe creates only
			// if mEditMode is now true. The event then also reaches the children through the else
			// branch below.
			if( EventNo == PublicDef._CtrlEventType.Change_DesignMode )
			{
				mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
	
				if(sendobjtype == 1)	//item only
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
		
			// Only this panel's own rectangle is tested; this event is not passed to the children.
			if(EventNo == PublicDef._CtrlEventType.PanelMouseRect)				//マウス指定領域内チェック
			{
				PublicDef.clsTblEventMeno _tblmemo = (PublicDef.clsTblEventMeno)memoinfo;
				// Returns without doing anything when no memo is supplied.
				if(_tblmemo == null) return;

				//指定範囲内かチェック
				if(PubFunction.Context.ProcMouseDragRectange(sendobj ,this , _tblmemo.IsCreatePanel))
				{
					// The matched panel reports itself to the parent as SelectedCtrl, with the
					// original memo.
					OnCtrlEvent(PublicDef._CtrlEventType.SelectedCtrl , null , memoinfo ,-1 , this);
				}
			}
			else
			{
				// A panel mouse-down first clears this panel's own selection, then goes to the
				// children like other events.
				if(EventNo == PublicDef._CtrlEventType.Panel_MouseDown)
				{
					//子の選択を解除する
					SelectCtrl(false);
				}
	
				// PageSaveSeting is not passed to the children here; ProcPanel_PhoneSetting sends
				// it to them directly with its own memo.
				if(EventNo == PublicDef._CtrlEventType.PageSaveSeting)			//10045
				{
				}
				else
				{
					// Nested CtrlPanels also implement ICtrlSelect and repeat this loop, so an
					// event reaches the whole subtree.
					for(int i=0 ;i<mChilds.Count ;i++ )
					{
						ICtrlSelect _obj = mChilds[i] as ICtrlSelect;
						if(_obj != null)
						{
							_obj.DownCtrlEvent(EventNo, type ,memoinfo ,sendobjtype , sendobj);
						}
					}
				}
			}
		}

		private void mPanel_MouseUp(object sender, MouseEventArgs e)
		{
			if(OnCtrlEvent != null)
			{
				// Bounds are in the parent's coordinates, because Left/Top are relative to the
				// panel's own parent.
				Rectangle _select = new Rectangle(new Point(mPanel.Left , mPanel.Top) , new Size(mPanel.Width , mPanel.Height));
				OnCtrlEvent(10048 , null , _select , -1 , this);
			}
		}

        /// <summary>
        /// MouseDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void mPanel_MouseDown(object sender, MouseEventArgs e)
		{
			// For any mouse button this panel becomes the paste target, and the click position in
			// panel coordinates becomes the paste point.
			mPanel.Focus();

			// パネル貼り付け用
			PublicDef.Context.CanPastePanel = this;
			PublicDef.Context.PastePoint = new Point(e.X , e.Y);

			// Only right clicks move mClickPoint, so menu-created controls appear where the menu
			// was opened.
			if(e.Button == MouseButtons.Right)mClickPoint = new Point(e.X,e.Y);
			// In design mode this panel becomes CurCtrlSelect and the main form is told through
			// USER_MAXITEMSELECT.
			if(mEditMode)
			{
				PublicDef.Context.CurCtrlSelect = this;
				PublicDef.SendMessage(PublicDef.Context.MainFormHandle, PublicDef.USER_MAXITEMSELECT, new IntPtr(0), new IntPtr(0));
			}
		}

		/// <summary>
		/// 選択されたとき
		/// </summary>
		private void mmoveope_Onselect(MoveOpe _sender, bool _selected)
		{
			// Relays MoveOpe selection changes to the main form: USER_MINITEMSELECT on select,
			// USER_MINITEMSELECT2 on deselect.
			if(_selected)PublicDef.SendMessage(PublicDef.Context.MainFormHandle, PublicDef.USER_MINITEMSELECT, new IntPtr(0), new IntPtr(0));
			else PublicDef.SendMessage(PublicDef.Context.MainFormHandle, PublicDef.USER_MINITEMSELECT2, new IntPtr(0), new IntPtr(0));
		}

		/// <summary>
		/// 移動オペレーター作る
		/// </summary>
		private void CreateMoveOpe()
		{
			try
			{
				// Outside design mode no MoveOpe exists, so the panel cannot be selected and
				// SelectCtrl does nothing.
				if(mEditMode)
				{
					mmoveope = new MoveOpe(mPanel,true,true);
					mmoveope.Onselect += new MoveOpe.OnSelectHandle(mmoveope_Onselect);
				}
			}
			catch(Exception _ex)
			{
				CLog.Context.WriteLine(ModuleName , string.Format("Error at CreateMoveOpe, Message:{0}, Source:{1}, TargetSite:{2}" ,_ex.Message , _ex.Source , _ex.TargetSite));
			}
		}

		/// <summary>
		/// 移動オペレーター削除
		/// </summary>
		private void DeleteMoveOpe()
		{
			// Nulled after disposal so that SelectCtrl and IsSelected see no operator; a second
			// call finds null and does nothing.
			if(mmoveope != null)
			{
				mmoveope.Dispose();				
				mmoveope = null;
				GC.Collect();		//リソース開放を促す
			}
		}
		/// <summary>
		/// Adds the object to the list only. No OnDeleteing or OnCtrlEvent handler is attached,
		/// unlike the Proc* placement methods.
		/// </summary>
		public void AddObjectTomChilds(object _obj)
		{
			mChilds.Add(_obj);
		}

        /// <summary>
        /// パネル削除イベント
        /// </summary>
        /// <param name="EventNo"></param>
        /// <param name="type"></param>
        /// <param name="memoinfo"></param>
        /// <param name="sendobjtype"></param>
        /// <param name="sendobj"></param>
        public void procOnCreatePanelDeleteEvent(int EventNo, Type type, Object memoinfo, int sendobjtype, Object sendobj)
        {
            #region パネル削除イベント

            // Runs in the parent when a child panel chose Delete. memo.LocalObj is the panel being
            // deleted and sendobj is that panel's own mChilds list. Each child is rebuilt here
            // from its XML at the same screen spot, the original is deleted, and finally the
            // emptied panel is deleted.
            PublicDef.clsTblEventMeno _tblmemo = (PublicDef.clsTblEventMeno)memoinfo;
            if (_tblmemo == null) return;

            //ペースト
            CtrlPanel _newpanel = _tblmemo.LocalObj as CtrlPanel;
            if (_newpanel == null) return;

            //XMLからパネルに登録する
            ArrayList _srclist = sendobj as ArrayList;
            // A panel with no children is deleted straight away.
            if (_srclist == null || _srclist.Count <= 0)
            {
                _newpanel.ProcDelete();
                return;
            }

            // For a CtrlPanel child, ProcDelete raises OnDeleteing, and the deleted panel's
            // ProcChildDeleteing removes it from this same list. Walking from the end keeps the
            // indexes not yet visited valid.
            for (int i = _srclist.Count - 1; i >= 0; i--)
            {
                #region 
                object _obj = _srclist[i];

                #region ボタン
                CtrlButton _ctrlbutton = _obj as CtrlButton;
                if (_ctrlbutton != null)
                {
                    // Every type block does the same steps: build at mClickPoint, copy the XML,
                    // reparent, set the position, add to mChilds, wire handlers, delete the
                    // original, continue. The position is the old child's offset plus the deleted
                    // panel's offset: a child at (10,5) in a panel at (40,100) lands at (50,105)
                    // here.
                    CtrlButton _btnpage = new CtrlButton(mPanel, mClickPoint, PublicDef._PageEventType.BUTTON_LINKPAGE);
                    _btnpage.SetXML(_ctrlbutton.GetXML(), mPanel);
                    ((CtrlButton)_btnpage).GetControl().Parent = mPanel;
                    _btnpage.GetControl().Left = _ctrlbutton.GetControl().Left + _newpanel.GetControl().Left;
                    _btnpage.GetControl().Top = _ctrlbutton.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_btnpage);
                    _btnpage.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _btnpage.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _ctrlbutton.ProcDelete();
                    continue;
                }
                #endregion

                #region コンボボックス
                CtrlComboBox _ctrlcombobox = _obj as CtrlComboBox;
                if (_ctrlcombobox != null)
                {
                    CtrlComboBox _ctrlnew = new CtrlComboBox(mPanel, mClickPoint, null, 0, true, false);
                    _ctrlnew.SetXML(_ctrlcombobox.GetXML(), mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    // Label and background colors take this panel's BackColor, so moved controls
                    // match their new container.
                    _ctrlnew.MLabel.BackColor = mPanel.BackColor;
                    _ctrlnew.GetControl().Left = _ctrlcombobox.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _ctrlcombobox.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _ctrlcombobox.ProcDelete();
                    continue;
                }
                #endregion

                #region DataNavigation
                CtrlDataNavigation _ctrldatanavgation = _obj as CtrlDataNavigation;
                if (_ctrldatanavgation != null)
                {
                    CtrlDataNavigation _ctrlnew = new CtrlDataNavigation(mPanel, mClickPoint);
                    _ctrlnew.SetXML(_ctrldatanavgation.GetXML(), mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.GetControl().BackColor = mPanel.BackColor;
                    _ctrlnew.GetControl().Left = _ctrldatanavgation.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _ctrldatanavgation.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _ctrldatanavgation.ProcDelete();
                    continue;
                }
                #endregion

                #region 日付
                CtrlDateTime _ctrldatetime = _obj as CtrlDateTime;
                if (_ctrldatetime != null)
                {
                    CtrlDateTime _ctrlnew = new CtrlDateTime(mPanel, mClickPoint, false, false, false, false, false);
                    _ctrlnew.SetXML(_ctrldatetime.GetXML() , mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.MLabel.GetControl().BackColor = mPanel.BackColor;					
                    _ctrlnew.GetControl().Left = _ctrldatetime.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _ctrldatetime.GetControl().Top + _newpanel.GetControl().Top;                    				
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _ctrldatetime.ProcDelete();
                    continue;
                }
                #endregion

                #region 画像
                CtrlImage _ctrlimage = _obj as CtrlImage;
                if (_ctrlimage != null)
                {
                    CtrlImage _ctrlnew = new CtrlImage(mPanel, mClickPoint);
                    _ctrlnew.SetXML(_ctrlimage.GetXML(), mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.GetControl().Left = _ctrlimage.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _ctrlimage.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _ctrlimage.ProcDelete();
                    continue;
                }
                #endregion

                #region 入力テキスト
                CtrlInputText _ctrlinputtext = _obj as CtrlInputText;
                if (_ctrlinputtext != null)
                {
                    CtrlInputText _ctrlnew = new CtrlInputText(mPanel, mClickPoint);
                    _ctrlnew.SetXML(_ctrlinputtext.GetXML(), mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.MLabel.GetControl().BackColor = mPanel.BackColor;					
                    _ctrlnew.GetControl().Left = _ctrlinputtext.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _ctrlinputtext.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _ctrlinputtext.ProcDelete();
                    continue;
                }
                #endregion

                #region ラベル
                CtrlLabelUsua _ctrllabel = _obj as CtrlLabelUsua;
                if (_ctrllabel != null)
                {
                    CtrlLabelUsua _ctrlnew = new CtrlLabelUsua(mPanel, mClickPoint, false, true , true);
                    _ctrlnew.SetXML(_ctrllabel.GetXML() , mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.GetControl().BackColor = mPanel.BackColor;
                    _ctrlnew.GetControl().Left = _ctrllabel.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _ctrllabel.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _ctrllabel.ProcDelete();
                    continue;
                }
                #endregion

                #region ライン
                CtrlLine _ctrlline = _obj as CtrlLine;
                if (_ctrlline != null)
                {
                    CtrlLine _ctrlnew = new CtrlLine(mPanel, mClickPoint, PublicDef.AllLineMode.horizontal);
                    _ctrlnew.SetXML(_ctrlline.GetXML(), mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.GetControl().Left = _ctrlline.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _ctrlline.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _ctrlline.ProcDelete();
                    continue;
                }
                #endregion

                #region リスト
                CtrlListView _listview = _obj as CtrlListView;
                if (_listview != null)
                {
                    CtrlListView _ctrlnew = new CtrlListView(mPanel, mClickPoint, null);
                    _ctrlnew.SetXML(_listview.GetXML(), mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.GetControl().Left = _listview.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _listview.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _listview.ProcDelete();
                    continue;
                }
                #endregion

                #region Panel
                CtrlPanel _panel = _obj as CtrlPanel;
                if (_panel != null)
                {
                    // A nested panel is rebuilt with this panel as its parent object, so a later
                    // Delete of it comes back here.
                    CtrlPanel _ctrlnew = new CtrlPanel(mPanel, mClickPoint, this, true);
                    _ctrlnew.SetXML(_panel.GetXML(), mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.GetControl().Left = _panel.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _panel.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _panel.ProcDelete();
                    continue;
                }
                #endregion

                #region Panelボトム
                CtrlPanel_Bottom _panelbottom = _obj as CtrlPanel_Bottom;
                if (_panelbottom != null)
                {
                    CtrlPanel_Bottom _ctrlnew = new CtrlPanel_Bottom(mPanel, mClickPoint);
                    _ctrlnew.SetXML(_panelbottom.GetXML() , mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.GetControl().Left = _panelbottom.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _panelbottom.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _panelbottom.ProcDelete();
                    continue;		
                }
                #endregion

                #region Panelリスト
                CtrlPanel_ListView _panellist = _obj as CtrlPanel_ListView;
                if (_panellist != null)
                {
                    CtrlPanel_ListView _ctrlnew = new CtrlPanel_ListView(mPanel, mClickPoint);
                    _ctrlnew.SetXML(_panellist.GetXML(), mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.GetControl().Left = _panellist.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _panellist.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _panellist.ProcDelete();
                    continue;
                }
                #endregion

                #region ラジオボタン
                CtrlPanel_RadioButton _ctrlradio = _obj as CtrlPanel_RadioButton;
                if (_ctrlradio != null)
                {
                    CtrlPanel_RadioButton _ctrlnew = new CtrlPanel_RadioButton(mPanel , mClickPoint );
                    _ctrlnew.SetXML(_ctrlradio.GetXML(), mPanel);
                    _ctrlnew.GetControl().Parent = mPanel ;
                    _ctrlnew.MLabel.GetControl().BackColor = mPanel.BackColor ;
                    _ctrlnew.GetControl().Left = _ctrlradio.GetControl().Left + _newpanel.GetControl().Left ;
                    _ctrlnew.GetControl().Top = _ctrlradio.GetControl().Top + _newpanel.GetControl().Top ;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _ctrlradio.ProcDelete();
                    continue;
                }
                #endregion

                #region ラジオボタン上
                CtrlPanel_Top _ctrltop = _obj as CtrlPanel_Top;
                if (_ctrltop != null)
                {
                    CtrlPanel_Top _ctrlnew = new CtrlPanel_Top(mPanel, mClickPoint);
                    _ctrlnew.SetXML(_ctrltop.GetXML() , mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.GetControl().Left = _ctrltop.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _ctrltop.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _ctrltop.ProcDelete();
                    continue;
                }
                #endregion

                #region ラジオボタン
                CtrlRadioButton _ctrlradiobutton = _obj as CtrlRadioButton;
                if (_ctrlradiobutton != null)
                {
                    CtrlRadioButton _ctrlnew = new CtrlRadioButton(mPanel, mClickPoint, null, -1, false);
                    _ctrlnew.SetXML(_ctrlradiobutton.GetXML() , mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.GetControl().Left = _ctrlradiobutton.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _ctrlradiobutton.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _ctrlradiobutton.ProcDelete();
                    continue;
                }
                #endregion

                #region 表示用テキスト
                CtrlShowInfo _showinfo = _obj as CtrlShowInfo;
                if (_showinfo != null)
                {
                    CtrlShowInfo _ctrlnew = new CtrlShowInfo(mPanel, mClickPoint, false,false);
                    _ctrlnew.SetXML(_showinfo.GetXML(), mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.MBackColor = mPanel.BackColor;
                    _ctrlnew.GetControl().Left = _showinfo.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _showinfo.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _showinfo.ProcDelete();
                    continue;
                }
                #endregion

                #region 時間取得
                CtrlShowNowTime _ctrlshownowtime = _obj as CtrlShowNowTime;
                if (_ctrlshownowtime != null)
                {
                    CtrlShowNowTime _ctrlnew = new CtrlShowNowTime(mPanel, mClickPoint,false);
                    _ctrlnew.SetXML(_ctrlshownowtime.GetXML(), mPanel);
                    _ctrlnew.GetControl().Parent = mPanel;
                    _ctrlnew.GetControl().Left = _ctrlshownowtime.GetControl().Left + _newpanel.GetControl().Left;
                    _ctrlnew.GetControl().Top = _ctrlshownowtime.GetControl().Top + _newpanel.GetControl().Top;
                    mChilds.Add(_ctrlnew);
                    _ctrlnew.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
                    _ctrlnew.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

                    _ctrlshownowtime.ProcDelete();
                    continue;
                }
                #endregion
                #endregion
            }
            // Once every child is moved, the emptied panel is deleted. Its Dispose raises
            // OnDeleteing, and this panel's ProcChildDeleteing removes it from mChilds.
            _newpanel.ProcDelete();

            #endregion
        }

        /// <summary>
		/// コンテキストメニュー作る
		/// </summary>
		private void CreateMenu()
		{	
			try
			{
				// The strip is built only once; a later call keeps the existing one.
				if(mcm != null) return;

				mcm	 = new System.Windows.Forms.ContextMenuStrip();
				// The Opening handler is attached before the ViewMode check, so even the empty
				// view-mode strip has it.
				mcm.Opening +=new System.ComponentModel.CancelEventHandler(mcm_Opening);

				// In ViewMode no items are added.
				if(PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode)return;
								
				for(int i=0 ;i<MenuContent.Length ;i++ )
				{
					// Each item's Name is copied from MenuContent, and aitem_Click dispatches on
					// it. Child arrays are walked one level deep only.
					if(MenuContent[i].name !="Spliter")
					{
						ToolStripItem _itemm = new ToolStripMenuItem(MenuContent[i].text);
						_itemm.Name = MenuContent[i].name;
						mcm.Items.Add(_itemm );
						_itemm.Click += new System.EventHandler(aitem_Click);
						if(MenuContent[i].Child.Length > 0)
						{
							for(int ii=0 ;ii<MenuContent[i].Child.Length ;ii++)
							{
								if(MenuContent[i].Child[ii].name !="Spliter")
								{
									ToolStripItem _child = new ToolStripMenuItem(MenuContent[i].Child[ii].text);
									_child.Name = MenuContent[i].Child[ii].name;
									(_itemm as ToolStripMenuItem).DropDownItems.Add(_child);
									_child.Click += new System.EventHandler(aitem_Click);
								}
								else
									(_itemm as ToolStripMenuItem).DropDownItems.Add(new ToolStripSeparator());
							}
						}
					}
					else
					{
						mcm.Items.Add(new ToolStripSeparator());
					}
				}
			}
			catch(Exception _ex)
			{
				CLog.Context.WriteLine(ModuleName , string.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}" ,_ex.Message , _ex.Source , _ex.TargetSite));
			}
		}
		
		/// <summary>
		/// メニュー表示前ﾅﾝﾊﾟｰﾁ
		/// </summary>
		private void mcm_Opening(object sender, CancelEventArgs e)
		{
		}

		/// <summary>
		/// リターンコンボボックスがないか
		/// </summary>
		private bool GetChild1(Type _childtype)
		{
			// Returns true only if some child has exactly this runtime type (GetType equality, so
			// subclasses do not match) and is a CtrlComboBox with IsSecondary false.
			// GetChild1(typeof(CtrlComboBox)) with one primary combo gives true; with any other
			// type it gives false.
			for(int i=0 ;i<mChilds.Count ;i++)
			{
				if(mChilds[i].GetType().Equals(_childtype))
				{
					if(mChilds[i] is CtrlComboBox)
					{
						CtrlComboBox _cbo = mChilds[i] as CtrlComboBox;
						if(_cbo != null)
						{
							if(!_cbo.IsSecondary) return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// コンテキストメニューのクリックイベント
		/// </summary>
		private void aitem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem _item = sender as ToolStripMenuItem;
			if(_item == null)return;

			try
			{
				// Cases match the Name strings set from MenuContent in CreateMenu.
				switch(_item.Name)
				{
					#region オブジェクト配置
					case "NewLabel":
						ProcLabel();
						break;
					case "NewInputText":
						ProcNewInputText(); 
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
					// NewSelText falls through, so it and NewButton_Copy both place a SEARCH_SQL
					// button.
					case "NewSelText":/*選択リスト*/
					case "NewButton_Copy":	/*登録ボタン*/
						ProcNewButton(PublicDef._BtnEventType.SEARCH_SQL);
						break;	
					case "NewButton_Search": /*検索ボタン*/
						ProcNewButton(PublicDef._BtnEventType.SEARCH_SEEK);
						break;
					case "NewImage":
						ProcNewImage();
						break;
					#endregion

					#region 独自
					// Delete does not dispose the panel here. It sends 10044 up with this panel
					// and its child list, and the parent's ProcOnCtrlEvent moves the children and
					// deletes this panel. With no subscriber, nothing happens and no message is
					// posted.
					case "Delete":
						if(OnCtrlEvent != null)
						{
							PublicDef.clsTblEventMeno _tblmemo = new PublicDef.clsTblEventMeno();
							_tblmemo.LocalObj = this;
							_tblmemo.ParentObj = mParentObj;
							OnCtrlEvent(10044, null ,_tblmemo , mID ,mChilds);
							// After the parent has handled the delete, USER_DATALIST is posted to
							// the main form.
							PublicDef.PostMessage(PublicDef.Context.MainFormHandle, PublicDef.USER_DATALIST, 0, 0);
						}						
						break;
					case "DeleteAll":
						ProcDeleteAll();
						break;
					case "Setting":
						// The tab index is capped at 9999 before the dialog opens; SetXML turns
						// TabStop off for values of 9999 and above.
						if(mPanel.TabIndex > 9999) mPanel.TabIndex = 9999;
						ProcPanel_PhoneSetting();
						break;


					#endregion
					default:
						break;
				}
			}
			catch(Exception _ex)
			{
				CLog.Context.WriteLine(ModuleName , string.Format("Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}" ,_ex.Message , _ex.Source , _ex.TargetSite));
			}
		}

		#region オブジェクト配置
		/// <summary>
		/// ラベル配置
		/// </summary>
		private void ProcLabel()
		{
			// Each placement method builds at mClickPoint, increments the shared MaxID and takes
			// it as ID, so new IDs never repeat the counter. It then adds the control to mChilds
			// and wires deletion and event handlers. Labels get no public flag and no table list.
			CtrlLabelUsua _ctrl = new CtrlLabelUsua(mPanel , mClickPoint, false,false,true);
			PublicDef.Context.MaxID += 1;
			_ctrl.ID = PublicDef.Context.MaxID;
			mChilds.Add(_ctrl);
			_ctrl.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
			_ctrl.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
		}

		/// <summary>
		/// テキストボックス配置
		/// </summary>
		public void ProcNewInputText()
		{
			CtrlInputText _ctrl = new CtrlInputText(mPanel, mClickPoint);
			// An input text starts at a fixed 140×60, not the control's own default.
			_ctrl.GetControl().Width = 140;
			_ctrl.GetControl().Height = 60;
			PublicDef.Context.MaxID += 1;
			_ctrl.ID = PublicDef.Context.MaxID;
			_ctrl.IsHasPubReadField = mIsHasPubReadField;
			mChilds.Add(_ctrl);
			_ctrl.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
			_ctrl.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
			// GetTableList walks all of mChilds, so resending the stored list also reaches the
			// child just added.
			if(mTableList != null) GetTableList(mTableList);
		}

		/// <summary>
		/// 表示項目置
		/// </summary>
		private void ProcShowInfo()
		{
			CtrlShowInfo _ctrl = new CtrlShowInfo(mPanel, mClickPoint ,false , false);
			PublicDef.Context.MaxID += 1;
			_ctrl.ID = PublicDef.Context.MaxID;
			_ctrl.IsHasPubReadField = mIsHasPubReadField;
			mChilds.Add(_ctrl);
			_ctrl.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
			_ctrl.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
			if(mTableList != null) GetTableList(mTableList);
		}

		/// <summary>
		/// 日付配置
		/// </summary>
		private void ProcDateTime()
		{
			CtrlDateTime _ctrl = new CtrlDateTime(mPanel, mClickPoint ,false ,false ,false ,false,false);
			PublicDef.Context.MaxID += 1;
			_ctrl.ID = PublicDef.Context.MaxID;
			_ctrl.IsHasPubReadField = mIsHasPubReadField;

			mChilds.Add(_ctrl);
			_ctrl.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
			_ctrl.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

			if(mTableList != null) GetTableList(mTableList);
		}

		/// <summary>
		/// コンボボックス配置
		/// </summary>
		private void ProcNewComboBox()
		{
			CtrlComboBox _ctrl = new CtrlComboBox(mPanel, mClickPoint, null, 0, true, false);
			PublicDef.Context.MaxID += 1;
			_ctrl.ID = PublicDef.Context.MaxID;
			// Menu-created combos are primary, which is what GetChild1 counts.
			_ctrl.IsSecondary = false;
			_ctrl.IsHasPubReadField = mIsHasPubReadField;
			mChilds.Add(_ctrl);
			_ctrl.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
			_ctrl.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
			if(mTableList != null) GetTableList(mTableList);
		}

		/// <summary>
		/// ラジオボタン配置
		/// </summary>
		private void ProcNewRadioButton()
		{
			CtrlPanel_RadioButton _ctrl = new CtrlPanel_RadioButton(mPanel, mClickPoint);
			_ctrl.IsHasPubReadField = mIsHasPubReadField;

			PublicDef.Context.MaxID += 1;
			_ctrl.ID = PublicDef.Context.MaxID;
			mChilds.Add(_ctrl);
			_ctrl.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
			_ctrl.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
			if(mTableList != null) GetTableList(mTableList);

			// The radio group's own setup runs after it is wired, so any event it raises reaches
			// this panel.
			_ctrl.ProcNewRadioButton();
		}

		/// <summary>
		/// ラジオボタンの変更を全体に通知
		/// </summary>
		private void mCtrlRadioButton_RadioButtonControl(int _radiobuttonid,bool delflag)
		{
			// Runs in two passes. Pass one disables each DateTime, ComboBox or ShowInfo child
			// bound to a radio that exists in this panel, only when delflag is false. Pass two
			// re-enables children bound to _radiobuttonid and clears the binding if delflag is
			// set. With children bound to radios 3 and 5, a call with (5,false) disables both,
			// then re-enables those bound to 5.
			mNeedReControlRadioID = _radiobuttonid;
			for(int i = 0 ; i < mChilds.Count ; i ++)
			{
				if(mChilds[i] is CtrlDateTime)
				{
					CtrlDateTime _db = mChilds[i] as CtrlDateTime;
					if(_db != null && _db.RadioButtonID > 0 && IsExistRadioButton(_db.RadioButtonID))
					{
						if(!delflag)_db.GetControl().Enabled = false;
					}
				}
				else if(mChilds[i] is CtrlComboBox)
				{
					CtrlComboBox _cbo = mChilds[i] as CtrlComboBox;
					if(_cbo != null && _cbo.RadioButtonID > 0 && IsExistRadioButton(_cbo.RadioButtonID))
					{
						if(!delflag)
						{
							_cbo.GetControl().Enabled = false;
						}
					}
				}
                else if (mChilds[i] is CtrlShowInfo)
                {
                    CtrlShowInfo _cbo = mChilds[i] as CtrlShowInfo;
                    if (_cbo != null)
                    {
                        if (!delflag && _cbo.RadioButtonID > 0 && IsExistRadioButton(_cbo.RadioButtonID))
                        {
                            _cbo.GetControl().Enabled = false;
                            _cbo.GetControl().BackColor = System.Drawing.SystemColors.Control;
                            // A disabled ShowInfo is also greyed and its text cleared; pass two
                            // restores a white background but not the text.
                            _cbo.TextStr = "";
                        }
                    }
                }
            }
			
			//制御対象なら復活させる
			for(int i = 0 ; i < mChilds.Count ; i ++)
			{
				if(mChilds[i] is CtrlDateTime)
				{
					CtrlDateTime _db = mChilds[i] as CtrlDateTime;
					if(_db != null && _db.RadioButtonID == _radiobuttonid)
					{
						_db.GetControl().Enabled = true;
						if(delflag)_db.RadioButtonID = 0;
					}
					
				}
				else if(mChilds[i] is CtrlComboBox)
				{
					CtrlComboBox _cbo = mChilds[i] as CtrlComboBox;
					if(_cbo != null && _cbo.RadioButtonID == _radiobuttonid)
					{
						_cbo.GetControl().Enabled = true;
						if(delflag)_cbo.RadioButtonID = 0;
						
					}
				}
                else if (mChilds[i] is CtrlShowInfo)
                {
                    CtrlShowInfo _cbo = mChilds[i] as CtrlShowInfo;
                    if (_cbo != null)
                    {
                        if (_cbo.RadioButtonID == _radiobuttonid)
                        {
                            _cbo.GetControl().Enabled = true;
                            _cbo.GetControl().BackColor = System.Drawing.Color.White;
                            if (delflag) _cbo.RadioButtonID = 0;
                        }
                    }
                }
            }
		}
		
		/// <summary>
		/// 制御対象のラジオボタンがあるかどうか
		/// </summary>
		private bool IsExistRadioButton(int _radiobuttonid)
		{
			// Checks every CtrlRadioButton child without stopping early; any positive count means
			// some child's ID matched.
			int _tryCnt =0;
			for(int i = 0 ; i < mChilds.Count ; i ++)
			{
				if(mChilds[i] is CtrlRadioButton)
				{
					CtrlRadioButton _radio = mChilds[i] as CtrlRadioButton;
					if(_radio != null)
					{
						if(_radio.ID == _radiobuttonid)
							_tryCnt =999;
					}
				}
			}
			return _tryCnt>0? true :false;
		}
		#endregion

		#region イベント
        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="LogLevel"></param>
        /// <param name="ModuleName"></param>
        /// <param name="MsgStr"></param>
		private void Proc_OnTraceLog(int LogLevel, string ModuleName, string MsgStr)
		{
			// Raised only when something is subscribed to OnTraceLog.
			if(OnTraceLog !=null) OnTraceLog(LogLevel , ModuleName , MsgStr);
		}

        /// <summary>
        /// 制御イベント
        /// </summary>
        /// <param name="EventNo"></param>
        /// <param name="type"></param>
        /// <param name="eventcontrol"></param>
        private void Proc_OnDignerCtrlEvent(int EventNo, System.Type type, DALVITIX.IBaseControl eventcontrol)
		{
			// Raised only when something is subscribed to OnDignerCtrlEvent.
			if(OnDignerCtrlEvent != null) OnDignerCtrlEvent(EventNo , type ,eventcontrol);
		}
		#endregion

		#region 配置系
        /// <summary>
        /// ボタン配置
        /// </summary>
        /// <param name="_btneventtype"></param>
		private void ProcNewButton(int _btneventtype)
		{
			// Buttons placed here start with PageIndex -1.
			CtrlButton _ctrl = new CtrlButton(mPanel, mClickPoint ,_btneventtype);
			_ctrl.PageIndex = -1;
			PublicDef.Context.MaxID += 1;
			_ctrl.ID = PublicDef.Context.MaxID;
			// SEARCH_SQL buttons get a snapshot of the panel's IDs and texts. They also subscribe
			// to their menu-opening event so the snapshot is rebuilt each time that menu opens.
			if(_btneventtype == PublicDef._BtnEventType.SEARCH_SQL)
			{
				_ctrl.LstTextBox_IDInfo = GetlstTextBox_IDInfo();
				_ctrl.mOnButton_McmOpeningEvent += new OnButton_McmOpeningEvent(mCtrlButton_mOnButton_McmOpeningEvent);
			}
			mChilds.Add(_ctrl);
			_ctrl.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
			_ctrl.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
		}

        /// <summary>
        /// mCtrlButton_mOnButton_McmOpeningEvent
        /// </summary>
        /// <param name="sender"></param>
		private void mCtrlButton_mOnButton_McmOpeningEvent(object sender)
		{
			((CtrlButton)sender).LstTextBox_IDInfo = GetlstTextBox_IDInfo();
		}
        
        /// <summary>
        /// 画像配置
        /// </summary>
        private void ProcNewImage()
		{
			CtrlImage _ctrl = new CtrlImage(mPanel, mClickPoint);
			PublicDef.Context.MaxID += 1;
			_ctrl.ID = PublicDef.Context.MaxID;
			mChilds.Add(_ctrl);
			_ctrl.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
			_ctrl.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);					
			// The image's settings are opened right after placement.
			_ctrl.ProcSetting();
		}

		private void ProcNewPubInfo()
		{
			// Same as ProcShowInfo except the third constructor argument is true, and no table
			// list is pushed.
			CtrlShowInfo _ctrl = new CtrlShowInfo(mPanel,mClickPoint,true,false);
			PublicDef.Context.MaxID += 1;
			_ctrl.ID = PublicDef.Context.MaxID;
			_ctrl.IsHasPubReadField =mIsHasPubReadField;
			mChilds.Add(_ctrl);
			_ctrl.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
			_ctrl.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
		}
		#endregion

		public void ProcDelete()
		{
			// Deleting a panel is full disposal, including the OnDeleteing notification to the
			// parent.
			Dispose();
		}

		#region デザイナープロパティ系イベント
		public event DignerCtrlEventHandle OnDignerCtrlEvent;
        public event TraceLogHande OnTraceLog;
        #endregion

        #region	IBaseControlインターフェース

        /// <summary>
        /// ログレベル
        /// </summary>
        /// <param name="_LogLevel"></param>
		public void SetLogLevel(int _LogLevel)
		{
			// The level is stored, then pushed to every IBaseControl child; nested panels pass it
			// on in turn.
			mLogLevel = _LogLevel;
			for(int i = mChilds.Count - 1 ; i >= 0 ; i --)
			{
				if(mChilds[i] is IBaseControl)
				{
					IBaseControl _ctrl = mChilds[i] as IBaseControl;
					if(_ctrl != null)
					{
						_ctrl.SetLogLevel(_LogLevel);
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// 子コントロール削除
		/// </summary>
		public void ProcDeleteAll()
		{
			// Disposes the children but keeps the panel and its MoveOpe. CtrlBase is tried before
			// IBaseControl, so each child is disposed once. The loop runs from the end because a
			// child panel's Dispose removes it from mChilds through ProcChildDeleteing.
			for(int i = mChilds.Count - 1 ; i >= 0 ; i --)
			{
				#region DM_Panelの子供(DALVITIX.BaseControlを継承したクラス)
				if(mChilds[i] is CtrlBase)
				{

					CtrlBase _ctrlbase = mChilds[i] as CtrlBase;
					if(_ctrlbase != null)
					{
						_ctrlbase.Dispose();
					}
				}
				#endregion
				
				#region DM_Panelの子供(DALVITIX.BaseControlを継承していないクラス)
				else if(mChilds[i] is DALVITIX.IBaseControl)
				{
					DALVITIX.IBaseControl _ctrl = mChilds[i] as DALVITIX.IBaseControl;
					if(_ctrl != null)
					{
						_ctrl.Dispose();
					}
				}
				#endregion
			}
		
			// Clearing drops any entry that was not removed by its own deletion event.
			mChilds.Clear();

			// Every menu item is re-enabled after the panel is emptied.
			foreach(ToolStripItem _item in mcm.Items)
			{
				_item.Enabled = true;
			}
		}

		#region パネルのプロパティ表示

		public void ProcPanel_PhoneSetting()
		{
			try
			{
				// The dialog is loaded with current geometry, border, color, ID and tab index, and
				// is given mPanel itself as OpePanel. On OK only BorderStyle and TabIndex are read
				// back here.
				PropertyPanel_Usua _frm = new PropertyPanel_Usua();
				_frm.PanelLeft = mPanel.Left;
				_frm.PanelTop = mPanel.Top;
				_frm.PanelWidth = mPanel.Width;
				_frm.PanelHeight = mPanel.Height;
				_frm.PanelBorder = mPanel.BorderStyle;
				_frm.PanelBackColor = mPanel.BackColor;
				
				_frm.OpePanel = mPanel;
				
				_frm.BorderStyle = (int)mPanel.BorderStyle;
				_frm.ID = mID;
				_frm.MTabIndex = mPanel.TabIndex;
				_frm.SetTabIndexVisible(true);

				if(_frm.ShowDialog() == DialogResult.OK)
				{
					mPanel.BorderStyle = (BorderStyle)_frm.BorderStyle;
					mPanel.TabIndex = _frm.MTabIndex;

					PublicDef.clsTblEventMeno _tblmemo = new PublicDef.clsTblEventMeno();
					// Children receive PageSaveSeting directly with the panel's current BackColor,
					// so they can match the panel's background after the dialog.
					_tblmemo.ChildBackColor = mPanel.BackColor;

					for(int i=0 ;i<mChilds.Count ;i++ )
					{
						ICtrlSelect _obj = mChilds[i] as ICtrlSelect;
						if(_obj != null)
						{
							_obj.DownCtrlEvent(PublicDef._CtrlEventType.PageSaveSeting , null ,_tblmemo ,-1 , this);
						}
					}
				}
				
				// The dialog is disposed whether or not OK was chosen.
				_frm.Dispose();
				_frm = null;
				GC.Collect();
			}
			catch(Exception _ex)
			{
				CLog.Context.WriteLine(ModuleName , string.Format("Error at ProcSetting, Message:{0}, Source:{1}, TargetSite:{2}" ,_ex.Message , _ex.Source , _ex.TargetSite));
			}
		}
		#endregion

		/// <summary>
		/// 全コントロールに公開区分を設定
		/// </summary>
		public void ChangeChildsIsHasPubField(bool _flag)
		{
			#region 全Control分ループ
			// Sets the flag on six child types; the first matching type in the else-if chain wins.
			// This panel's own mIsHasPubReadField and nested panels are left unchanged.
			for(int i=0; i <mChilds.Count;i++ )
			{
				#region ShowInfo
				if(mChilds[i] is CtrlShowInfo)
				{
					CtrlShowInfo _filed = mChilds[i] as CtrlShowInfo;
					if(_filed !=null)
					{
						_filed.IsHasPubReadField = _flag;
					}
				}
				#endregion
	
				#region InputTextBox
				else if(mChilds[i] is CtrlInputText)
				{
					CtrlInputText _filed = mChilds[i] as CtrlInputText;
					if(_filed !=null)
					{
						_filed.IsHasPubReadField = _flag;
					}
				}
				#endregion
	
				#region ComboBox
				else if(mChilds[i] is CtrlComboBox)
				{
					CtrlComboBox _filed = mChilds[i] as CtrlComboBox;
					if(_filed !=null)
					{
						_filed.IsHasPubReadField = _flag;
					}
				}
				#endregion
	
				#region RadioButton
				else if(mChilds[i] is CtrlRadioButton)
				{
					CtrlRadioButton _filed = mChilds[i] as CtrlRadioButton;
					if(_filed !=null)
					{
						_filed.IsHasPubReadField = _flag;
					}
				}
				#endregion
	
				#region RadioButton
				else if(mChilds[i] is CtrlPanel_RadioButton)
				{
					CtrlPanel_RadioButton _filed = mChilds[i] as CtrlPanel_RadioButton;
					if(_filed !=null)
					{
						_filed.IsHasPubReadField = _flag;
					}
				}
				#endregion
				
				#region CtrlDateTime
				else if(mChilds[i] is CtrlDateTime)
				{
					CtrlDateTime _filed = mChilds[i] as CtrlDateTime;
					if(_filed !=null)
					{
						_filed.IsHasPubReadField = _flag;
					}
				}
				#endregion
			}
			#endregion
		}

		#region メンバ変数TextBox_ID
		private List<PublicDef.stTextBox_IDInfo> GetlstTextBox_IDInfo()
		{
            DALVITIX.GetComponentTextStr [] _getcomponents = new DALVITIX.GetComponentTextStr[0];

			#region 全テキストボックスタブストップ順代入をプッシュする
			List<PublicDef.stTextBox_IDInfo> lstTextBox_IDInfo = new List<PublicDef.stTextBox_IDInfo>();
			#endregion

			#region コンポーネントの取得
            List<DALVITIX.GetComponentTextStr> listcomponent = new List<GetComponentTextStr>();
			// Children are read from last to first, but each child's own items keep their order.
			// For mChilds [A, B], where A yields IDs 4 and 0 and B yields 7, the collected order
			// is 7, 4, 0.
			for(int i = mChilds.Count; i > 0; i--)
			{
				if(mChilds[i - 1] is DALVITIX.ICopyOperation)
				{
					DALVITIX.ICopyOperation _copyoperation = mChilds[i - 1] as DALVITIX.ICopyOperation;
					if(_copyoperation != null)
					{
						listcomponent.AddRange(_copyoperation.GetData());
					}
				}
			}
            _getcomponents = listcomponent.ToArray();
            #endregion

            #region コンポーネントの値をRowListに投入
            int _findindex = _getcomponents.Length;
			for( int i = 0 ; i < _findindex ; i ++ )
			{
				// Entries with ID 0 or below are dropped, so the example above returns only 7 and
				// 4.
				if(_getcomponents[i].ID > 0)
				{
					#region パラメータをセット
					PublicDef.stTextBox_IDInfo _stTextBox_IDInfo = new PublicDef.stTextBox_IDInfo();
					_stTextBox_IDInfo.id = _getcomponents[i].ID;
					_stTextBox_IDInfo.text = _getcomponents[i].TextStr;
					_stTextBox_IDInfo.objtype = _getcomponents[i].ObjType;
					lstTextBox_IDInfo.Add(_stTextBox_IDInfo);
					#endregion
				}
			}
			#endregion

			return lstTextBox_IDInfo;
		}
		#endregion

		#region 子コントロールから削除イベントが来たとき
		/// <summary>
		/// 子コントロールから削除イベントが来たときの処理
		/// </summary>
		public void ProcChildDeleteing(object sender, EventArgs e)
		{
			// A sender matched by both checks gets two Remove calls. ArrayList.Remove does nothing
			// when the item is no longer present.
			if(sender != null)
			{
                #region DALVITIX.BaseControlを継承したとき
				if(sender is CtrlBase)
				{
					CtrlBase _obj = sender as CtrlBase;
					if(_obj != null)
					{
						mChilds.Remove(_obj);
					}
				}
				#endregion


                #region DALVITIX.BaseControlを継承していないが
				if(sender is DALVITIX.IBaseControl)
				{
					DALVITIX.IBaseControl _obj = sender as DALVITIX.IBaseControl;
					if(_obj != null)
					{
						mChilds.Remove(_obj);
					}
				}
				#endregion
			}
		}
		#endregion

		#region XML登録

		public System.Xml.XmlNode GetXML()
		{
			//XML作る
			DALVITIX.XMLNodeOpe _xmlope = new DALVITIX.XMLNodeOpe(XMLRoot);
			System.Xml.XmlNode _root = _xmlope.RootNode;

			// The Public subnode holds the panel's own settings; SetXML reads back all of them
			// except DOCK.
			System.Xml.XmlNode _NPublic = _xmlope.addChild( _root , "Public" );
			_xmlope.AddChildNode( _NPublic , "LEFT" , mPanel.Left.ToString()  );
			_xmlope.AddChildNode( _NPublic , "TOP" , mPanel.Top.ToString()  );
			_xmlope.AddChildNode( _NPublic , "WIDTH" , mPanel.Width.ToString() );
			_xmlope.AddChildNode( _NPublic , "HEIGHT" , mPanel.Height.ToString()  );
			_xmlope.AddChildNode( _NPublic , "DOCK" , ((int)mPanel.Dock).ToString()  );
			_xmlope.AddChildNode( _NPublic , "FORECOLOR" ,mPanel.ForeColor);
			_xmlope.AddChildNode( _NPublic , "BACKCOLOR" , mPanel.BackColor);
			_xmlope.AddChildNode( _NPublic , "BORDERSTYLE" , ((int)mPanel.BorderStyle).ToString()  );

			_xmlope.AddChildNode( _NPublic , "COMPONENTID" ,	mID.ToString());
			_xmlope.AddChildNode( _NPublic , "TABINDEX" ,mPanel.TabIndex.ToString()  );
			_xmlope.AddChildNode( _NPublic , "ISHASPUBREADFIELD" ,mIsHasPubReadField ?"1":"0" );

			if(mSMenuXmlNode != null)	_root.AppendChild(mSMenuXmlNode);
			
			for(int i = 0 ; i < mChilds.Count ; i ++)
			{
				#region Panel配置用(DALVITIX.BaseControl継承)
				// CtrlBase children add their own GetXML node.
				if(mChilds[i] is CtrlBase)
				{
					CtrlBase _ctrlbase = mChilds[i] as CtrlBase;
					if(_ctrlbase != null)
					{
						System.Xml.XmlNode _obj = _ctrlbase.GetXML();
						if(_obj != null) _root.AppendChild(_obj);
					}
				}
				#endregion

				#region ライブラリ
				// IBaseControl children add a new node named after their config node, filled from
				// its InnerXml. The config node's own attributes are not part of InnerXml and are
				// not copied.
				if(mChilds[i] is DALVITIX.IBaseControl)
				{
					DALVITIX.IBaseControl _basecontrol = mChilds[i] as DALVITIX.IBaseControl;
					if(_basecontrol != null)
					{
                        System.Xml.XmlNode _ctrlnode = _basecontrol.GetConfig();
						System.Xml.XmlNode _boxnode = _xmlope.addChild( _root , _ctrlnode.Name );
						_boxnode.InnerXml = _ctrlnode.InnerXml;
					}
				}
				#endregion
				
			}
			return _root;
		}
		
		public void SetXML(System.Xml.XmlNode _root , Control _parent)
		{
			try
			{
				// A node with another root name is ignored and nothing changes.
				if(!_root.Name.Equals(XMLRoot)) return;

				mPanel.Left = ( int )DALVITIX.XMLOperate.Context.ReadValue( _root[ "Public" ][ "LEFT" ] );
				mPanel.Top = ( int )DALVITIX.XMLOperate.Context.ReadValue( _root[ "Public" ][ "TOP" ] );
				mPanel.Size = new Size( ( int )DALVITIX.XMLOperate.Context.ReadValue( _root[ "Public" ][ "WIDTH" ] ) , ( int )DALVITIX.XMLOperate.Context.ReadValue( _root[ "Public" ][ "HEIGHT" ] ) );
				mPanel.ForeColor = DALVITIX.XMLOperate.Context.ReadColor( _root[ "Public" ][ "FORECOLOR" ] );
				mPanel.BackColor = DALVITIX.XMLOperate.Context.ReadColor( _root[ "Public" ][ "BACKCOLOR" ] ); 
				mPanel.BorderStyle = (BorderStyle)DALVITIX.XMLOperate.Context.ReadValue( _root[ "Public" ][ "BORDERSTYLE" ] );
				mPanel.TabIndex = ( int )DALVITIX.XMLOperate.Context.ReadValue( _root[ "Public" ][ "TABINDEX" ] );
				mID = ( int )DALVITIX.XMLOperate.Context.ReadValue( _root[ "Public" ][ "COMPONENTID" ] );
				mIsHasPubReadField = ( int )DALVITIX.XMLOperate.Context.ReadValue( _root[ "Public" ][ "ISHASPUBREADFIELD" ] )==1 ?true :false;
				// A tab index of 9999 or more turns TabStop off, matching the cap applied by the
				// Setting menu item.
				if(mPanel.TabIndex >= 9999) mPanel.TabStop = false;

				// Raises the shared counter past loaded IDs. Loading ID 120 while MaxID is 80 sets
				// MaxID to 120, so the next new control gets 121.
				if(mID > PublicDef.Context.MaxID) PublicDef.Context.MaxID = mID;

				// Each known child node becomes a new control that is added and wired before its
				// own SetXML runs, so its position comes from its XML. Unknown names, Public
				// included, are skipped.
				foreach(System.Xml.XmlNode _node in _root)
				{
					#region InputText配置用
					if(_node.Name.Equals("InputText"))
					{
						CtrlInputText _parts = new CtrlInputText(mPanel , new Point(0,0));
						mChilds.Add(_parts);
						_parts.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_parts.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
						_parts.SetXML(_node , mPanel);
					}
					#endregion

					#region PictureBox配置用
					else if(_node.Name.Equals("PICTUREBOX"))
					{
						CtrlImage _parts = new CtrlImage(mPanel , new Point(0,0));
						mChilds.Add(_parts);
						_parts.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_parts.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
						_parts.SetXML(_node , mPanel);
					}
					#endregion

					#region Panel_RadioButton配置用
					else if(_node.Name.Equals("Panel_RadioButton"))
					{
						CtrlPanel_RadioButton _parts = new CtrlPanel_RadioButton(mPanel , new Point(0,0) );	
						// Page index and ID are reset to 0 before loading; SetXML applies whatever
						// the node stores.
						_parts.PageIndex = 0;

						_parts.ID = 0;
						mChilds.Add(_parts);
						_parts.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_parts.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

						_parts.SetXML(_node , mPanel);
					}
					#endregion

					#region Panel_Label配置用
					else if(_node.Name.Equals("LabelUsua"))
					{
						CtrlLabelUsua _parts = new CtrlLabelUsua(mPanel , new Point(0,0) , false , true , true);
						mChilds.Add(_parts);
						_parts.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_parts.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

						_parts.SetXML(_node , mPanel);
					}
					#endregion

					#region Panel_Button配置用
					else if(_node.Name.Equals("Button"))
					{
						// Loaded buttons use BUTTON_LINKPAGE and PageIndex -1 before their XML is
						// applied.
						CtrlButton _parts = new CtrlButton(mPanel , mClickPoint , PublicDef._BtnEventType.BUTTON_LINKPAGE);
						_parts.PageIndex = -1;
						mChilds.Add(_parts);
						_parts.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_parts.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
						_parts.SetXML(_node , mPanel);
					}
					#endregion

					#region Panel配置用
					else if(_node.Name.Equals("Panel"))
					{
						// A "Panel" node loads recursively into a nested CtrlPanel whose parent
						// object is this panel.
						CtrlPanel _parts = new CtrlPanel(mPanel , mClickPoint ,this, true);
						mChilds.Add(_parts);
						_parts.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_parts.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
						_parts.SetXML(_node , mPanel);
					}
					#endregion
					
					#region Panel_Top配置用
					else if(_node.Name.Equals("Panel_Top"))
					{
						CtrlPanel_Top _parts = new CtrlPanel_Top(mPanel , new Point(0,0));
						mChilds.Add(_parts);
						_parts.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_parts.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
						_parts.SetXML(_node , mPanel);
					}
					#endregion

					#region Panel_Bottom配置用
					else if(_node.Name.Equals("Panel_Bottom"))
					{
						CtrlPanel_Bottom _parts = new CtrlPanel_Bottom(mPanel , new Point(0,0));
						mChilds.Add(_parts);
						_parts.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_parts.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
						_parts.SetXML(_node , mPanel);
					}
					#endregion
					#region Panel_ListView配置用
					else if(_node.Name.Equals("Panel_ListView"))
					{
						CtrlPanel_ListView _parts = new CtrlPanel_ListView(mPanel , new Point(0,0));
						mChilds.Add(_parts);
						_parts.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_parts.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
						_parts.SetXML(_node , mPanel);
					}
					#endregion				

					#region 表示用
					else if(_node.Name.Equals("ShowInfo"))
					{
						CtrlShowInfo _ctrlinput = new CtrlShowInfo(mPanel , mClickPoint ,false , false);
						mChilds.Add(_ctrlinput);
						_ctrlinput.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_ctrlinput.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);

						_ctrlinput.SetXML(_node , mPanel);
					}
					#endregion

					#region 日付配置用
					else if(_node.Name.Equals("DateTime"))
					{
						CtrlDateTime _datetime = new CtrlDateTime(mPanel , new Point(0,0) ,false,false,false,false,false);
						mChilds.Add(_datetime);
						_datetime.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_datetime.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
						_datetime.SetXML(_node , mPanel);
					}
					#endregion

					#region 	コンボボックス配置
					else if(_node.Name.Equals("ComboBox"))
					{
						CtrlComboBox _ctrlinput = new CtrlComboBox(mPanel , mClickPoint, null, 0, true, false);
						// Loaded combos are primary before their XML is applied.
						_ctrlinput.IsSecondary = false;
						mChilds.Add(_ctrlinput);
						_ctrlinput.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_ctrlinput.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
						_ctrlinput.SetXML(_node , mPanel);
					}
					#endregion

					#region 線
					else if(_node.Name.Equals("Line"))
					{
						// A line starts vertical; its stored XML is applied after.
						CtrlLine _line = new CtrlLine(mPanel , mClickPoint, PublicDef.AllLineMode.vertical );
						mChilds.Add(_line);
						_line.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_line.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
						_line.SetXML(_node , mPanel);
					}
					#endregion

					#region 時間表示配置用
					else if(_node.Name.Equals("ShowNowTime"))
					{
						CtrlShowNowTime _ctrlshownowtime = new CtrlShowNowTime(mPanel , mClickPoint,false);
						mChilds.Add(_ctrlshownowtime);
						_ctrlshownowtime.OnDeleteing += new System.EventHandler(this.ProcChildDeleteing);
						_ctrlshownowtime.OnCtrlEvent += new DALVITIX.CtrlEvent(ProcOnCtrlEvent);
						_ctrlshownowtime.SetXML(_node , mPanel);
					}
					#endregion
				}
				// Once all children are loaded, a table list received earlier is passed to them.
				if(mTableList != null) GetTableList(mTableList);
			}
			catch(Exception _ex)
			{
				// A failure stops loading at that node; settings and children already applied stay
				// in place.
				CLog.Context.WriteLine(ModuleName , string.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}" ,_ex.Message , _ex.Source , _ex.TargetSite));
			}
		}
		#endregion

		public void Dispose()
		{
			try
			{
				#region DM_Panelの子供
				// Children are disposed from the end, because a child panel's Dispose removes it
				// from mChilds through ProcChildDeleteing.
				for(int i = mChilds.Count - 1 ; i >= 0 ; i --)
				{
					#region DM_Panelの子供(DALVITIX.BaseControlを継承したクラス)
					if(mChilds[i] is CtrlBase)
					{

						CtrlBase _ctrlbase = mChilds[i] as CtrlBase;
						if(_ctrlbase != null)
						{
							_ctrlbase.Dispose();
						}
					}
					#endregion
			
					#region DM_Panelの子供(DALVITIX.BaseControlを継承していないクラス)
					else if(mChilds[i] is DALVITIX.IBaseControl)
					{
						DALVITIX.IBaseControl _ctrl = mChilds[i] as DALVITIX.IBaseControl;
						if(_ctrl != null)
						{
							_ctrl.Dispose();
						}
					}
					#endregion
				}
				#endregion
			
				mChilds.Clear();
				DeleteMoveOpe();
						
				// OnDeleteing is raised before mPanel is disposed, so the parent handler still
				// sees a live control.
				if(OnDeleteing != null)OnDeleteing(this , null);
				mPanel.Dispose();
			}
			catch(Exception _ex)
			{
				CLog.Context.WriteLine(ModuleName , string.Format("Error at Dispose, Message:{0}, Source:{1}, TargetSite:{2}" ,_ex.Message , _ex.Source , _ex.TargetSite));
			}

			// Runs even when the block above threw and was logged.
			GC.SuppressFinalize(this);
		}

		#region	IBaseControlインターフェース
		public System.Windows.Forms.Control GetControl()
		{
			// The panel itself is the control the designer and the parent position and reparent.
			return mPanel ;
		}
		public string GetLabelTextStr()
		{
			// Returns e.g. "ID:12" for mID 12.
			return "ID:" + mID.ToString() ;
		}
		#endregion

		#region IDMInterface
		public void DisplayData(DisplayDataItem updateitem )
		{
			// Passes the item to every IDBOperater child; nested panels repeat this.
			for(int i=0; i<mChilds.Count;i++ )
			{
				if(mChilds[i] is IDBOperater)
				{
					IDBOperater idbope = mChilds[i] as IDBOperater;
					if(idbope != null)
					{
						idbope.DisplayData(updateitem);
					}
				}
			}
		}

		/// <summary>
		/// Concatenates the children's update items in mChilds order; with no IDBOperater child the
		/// result is an empty array.
		/// </summary>
		public UpdateDataItem[] GetUpdateDataItems()
		{
			List<UpdateDataItem> _olist = new List<UpdateDataItem>();
					
			for(int i=0; i<mChilds.Count;i++ )
			{
				if(mChilds[i] is IDBOperater)
				{
					IDBOperater idbope = mChilds[i] as IDBOperater;
					if(idbope != null)
					{	
						_olist.AddRange(idbope.GetUpdateDataItems());
					}
				}
			}
			return _olist.ToArray();
		}
		public void GetTableList(GetTableList lsttable)
		{
			// Stored before the loop so that controls added later get the same list.
			mTableList = lsttable;
			for(int i = 0 ; i < mChilds.Count ; i ++)
			{
				IDBOperater _datagetopeinterface = mChilds[i] as IDBOperater;
				if(_datagetopeinterface != null)
				{
					_datagetopeinterface.GetTableList(lsttable);
				}
			}
		}
		#endregion
		
		#region ICopyOperation
		public int GetSeekID()
		{
			// Returns the value set through the SeekID property.
			return mSeekID;
		}
		public void DisplayData(DispComponentTextStr displaytextstr)
		{
			// Passes the text data to every ICopyOperation child.
			for(int i=0; i<mChilds.Count;i++ )
			{
				#region コピー(ICopyOperation)
				if(mChilds[i] is ICopyOperation)
				{
					ICopyOperation _copyoperation = mChilds[i] as ICopyOperation;
					if(_copyoperation != null)
					{
						_copyoperation.DisplayData(displaytextstr);
					}
				}
				#endregion
			}
		}
		public GetComponentTextStr[] GetData()
		{
            // Collects in forward mChilds order, unlike GetlstTextBox_IDInfo, which reads children
            // from last to first.
            List<GetComponentTextStr> _olist = new List<GetComponentTextStr>();
					for(int i=0; i<mChilds.Count;i++ )
					{
						#region グリッドビュー(IGridPropaty)
						if(mChilds[i] is ICopyOperation)
						{
							ICopyOperation _copyoperation = mChilds[i] as ICopyOperation;
							if(_copyoperation != null)
							{
								_olist.AddRange(_copyoperation.GetData());
							}
						}
						#endregion
					}
			return _olist.ToArray();
		}
		#endregion

		#region ICtrlSelect
		
		/// <summary>
		/// Calls SetSelect only when the requested state differs from the current one; with no
		/// MoveOpe it does nothing.
		/// </summary>
		public void SelectCtrl(bool _value)
		{
			if(mmoveope == null)return;
			if(_value && (!mmoveope.IsSelected))
			{
				mmoveope.SetSelect(true);
			}
			else if(!_value && mmoveope.IsSelected)
			{
				mmoveope.SetSelect(false);
			}
		}

		public bool IsSelected()
		{
			// With no MoveOpe (outside design mode) the panel always reports not selected.
			if(mmoveope != null)
				return mmoveope.IsSelected;
			else 
				return false;
		}
		#endregion

		#region ICtrlSelect

		/// <summary>
		/// コントロールの再設定
		/// </summary>
		public void RemakeID()
		{
			// The panel takes the next ID before its children renumber. With MaxID 50 and two
			// children that each take one ID the same way, the panel gets 51 and the children 52
			// and 53.
			PublicDef.Context.MaxID += 1;
			mID = PublicDef.Context.MaxID;	
			#region 子供
			for(int i = 0 ; i < mChilds.Count ; i ++)
			{
				if(mChilds[i] is ICtrlSelect)
				{
					ICtrlSelect _obj = mChilds[i] as ICtrlSelect;
					if(_obj != null)
					{
						_obj.RemakeID();
					}
				}
			}
			#endregion
		}

		#endregion
		#region ObjDataInfo取得
		public ObjectDataItem[] GetObjectDataItems()
		{
			// Concatenates the children's object data items in mChilds order.
			List<ObjectDataItem> _olist = new List<ObjectDataItem>();
			for(int i=0; i<mChilds.Count;i++ )
			{
				if(mChilds[i] is ICtrlSelect)
				{
					ICtrlSelect _ctrlselect = mChilds[i] as ICtrlSelect;
					if(_ctrlselect != null)
					{
						_olist.AddRange(_ctrlselect.GetObjectDataItems());
					}
				}
			}
			
			return _olist.ToArray();
		}
		#endregion

		#region
		public ObjectInfo[] GetObjectInfo()
		{
			List<ObjectInfo> _olist = new List<ObjectInfo>();

			// The panel's own entry comes first, with its ID, empty text and Panel kind, followed
			// by its children's. Nested panels therefore produce a flattened, parent-first list.
			ObjectInfo _obj = new ObjectInfo(mID , "" ,PublicDef._ListViewKind.Panel, this ,true ,false );
			_olist.Add(_obj);

			for(int i=0; i<mChilds.Count;i++ )
			{
				if(mChilds[i] is ICtrlSelect)
				{
					ICtrlSelect _ctrlselect = mChilds[i] as ICtrlSelect;
					if(_ctrlselect != null)
					{
						_olist.AddRange(_ctrlselect.GetObjectInfo());
					}
				}
			}
			return _olist.ToArray();
		}
		#endregion

		#region
		public GetPanelComponent[] GetComponent()
		{
			List<GetPanelComponent> _olist = new List<GetPanelComponent> ();
			// Adds one entry pairing this panel's ID with its child list, then the entries of each
			// IPanelContentCopy child, so nested panels each add theirs.
			GetPanelComponent _obj = new GetPanelComponent(mID , mChilds);
			_olist.Add(_obj);
			for(int i=0; i<mChilds.Count;i++ )
			{
				if(mChilds[i] is IPanelContentCopy)
				{
					IPanelContentCopy _ctrlselect = mChilds[i] as IPanelContentCopy;
					if(_ctrlselect != null)
					{
						_olist.AddRange(_ctrlselect.GetComponent());
					}
				}
			}
			return _olist.ToArray();
		}
		#endregion

		#region 選択
		public GetObjInfo[] GetlstObj()
		{
			// Collects the selectable objects from every ISelectObj child, in mChilds order.
			List<GetObjInfo>  _olist = new List<GetObjInfo>();
			for(int i=0; i<mChilds.Count;i++ )
			{
				if(mChilds[i] is ISelectObj)
				{
					ISelectObj _ctrlselect = mChilds[i] as ISelectObj;
					if(_ctrlselect != null)
					{
						_olist.AddRange(_ctrlselect.GetlstObj());
					}
				}
			}
			return _olist.ToArray();
		}
		#endregion

		#region 選択フォーカス
		public void SetObjFocus(int _id)
		{
			// Passes the ID to every ISelectObj child; each child decides whether the ID is its
			// own.
			for(int i=0; i<mChilds.Count;i++ )
			{
				if(mChilds[i] is ISelectObj)
				{
					ISelectObj _ctrlselect = mChilds[i] as ISelectObj;
					if(_ctrlselect != null)
					{
						 _ctrlselect.SetObjFocus(_id);
					}
				}
			}
		}
		#endregion

		#region メニューコンテクスト構造体
		/// <summary>
		/// A menu entry: name is the ToolStripItem.Name key, text is the caption, Child holds
		/// submenu entries.
		/// </summary>
		private struct MenuContext
		{
			public string name ;
			public string text ;
			public MenuContext[] Child ;
			
			public MenuContext(string _name ,string _text){
				name = _name;
				text = _text;
				// The two-argument form uses an empty array, so CreateMenu can read Child.Length
				// without a null check.
				Child = new MenuContext[0];
			}
			public MenuContext(string _name ,string _text ,MenuContext[] _child){
				name = _name;
				text = _text;
				Child = _child;
			}
		}
	}
	#endregion

}
