/*
 * Implements a design-surface panel that hosts labels, list views and data navigation controls and
 * saves itself and its children as XML. The constructor builds the WinForms Panel and its
 * right-click menu, and in design mode a MoveOpe for dragging and selection. Menu clicks create
 * children at the last right-click point, register them in mChilds and subscribe to their deletion
 * and control events. Most interface methods fan out over mChilds, casting each child to the
 * relevant interface and skipping children that do not implement it. Dispose tears down the
 * children, raises OnDeleteing so the owner can drop this object, notifies the main form and
 * disposes the panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using DALVITIX;

namespace QuickCRMMate
{
	/// <summary>
	/// Acts both as a node of the control tree and as a container: GetObjectInfo and GetComponent
	/// report the panel itself first and then append whatever each child returns.
	/// </summary>
	public class CtrlPanel_ListView : CtrlBase, DALVITIX.IDBOperater, DALVITIX.ICtrlSelect, DALVITIX.IPanelContentCopy, DALVITIX.ICopyOperation, DALVITIX.ISelectObj
	{
		private const string ModuleName = "CtrlPanel_ListView";
		private Panel mPanel = null;
		/// <summary>
		/// Created once by CreateMenu; in ViewMode it stays an empty strip with no items or
		/// handlers.
		/// </summary>
		private ContextMenuStrip mcm = null;

		public event EventHandler OnDeleteing;
		public event DataNavigationClickEvent OnDataNavigationClickEvent;

		private bool mEditMode = false;
		/// <summary>
		/// Last right-click position in panel coordinates; children created from the menu or by
		/// IsUsedByCSV are placed here, so it is (0,0) until the user right-clicks.
		/// </summary>
		private Point mClickPoint = new Point(0, 0);

		/// <summary>
		/// Exists only while in design mode; when null, SelectCtrl does nothing and IsSelected
		/// reports false.
		/// </summary>
		private MoveOpe mmoveope = null;

		//自分がもってるCtrl
		private ArrayList mChilds = null;
		/// <summary>
		/// Element name that GetXML writes and SetXML requires; SetXML returns without changing
		/// anything when the node has a different name.
		/// </summary>
		private string XMLRoot = "Panel_ListView";
		private XmlNode mSMenuXmlNode = null;
	
		//テーブル名のリストを持っておく
		private DALVITIX.GetTableList mTableList = null;

		/// <summary>
		/// Each name becomes the ToolStripItem.Name that aitem_Click switches on, and each text
		/// becomes the caption; the "Spliter" entry becomes a separator, and array order is menu
		/// order.
		/// </summary>
		private DALVITIX.BaseControl.MenuContext[] MenuContent = { new DALVITIX.BaseControl.MenuContext( "NewLabel", "文字列"),
		                                      new DALVITIX.BaseControl.MenuContext( "Delete", "削除" ),
		                                      new DALVITIX.BaseControl.MenuContext( "Spliter", "-" ),
		                                      new DALVITIX.BaseControl.MenuContext( "Setting", "設定" ) };	
		//パネルではなく、ページのフォーマットを変えている場合はこちらを使う
		private DALVITIX.BaseControl.MenuContext[] TopMenuContent = {new DALVITIX.BaseControl.MenuContext( "NewPanel", "パネルの作成"),
		                                        new DALVITIX.BaseControl.MenuContext( "NewLable", "ラベルの作成" ),
		                                        new DALVITIX.BaseControl.MenuContext( "NewPictureBox", "イメージの作成" ),
		                                        new DALVITIX.BaseControl.MenuContext( "NewJobSelector", "ジョブ選択の作成" ),
                                                new DALVITIX.BaseControl.MenuContext( "NewGrid", "表の作成" ) };

		struct MenuContext 
		{
			 public MenuContext( string _name, string _text )
			 { 
			 	name = _name; 
			 	text = _text; 
			 }
			 public String name;
			 public String text;
		}
		
		private int mpageindex = 0;
		private int mID = 0;
		private int mSeekID = 0; //シーク時のIndex
		/// <summary>
		/// Copied into each CtrlListView when it is created, so changing it later does not reach
		/// existing list views.
		/// </summary>
		private bool mIsHaveIDBCallListData = false;
		public int PageIndex{ set{ mpageindex = value; } get{ return mpageindex; } }
		public int ID{ set{ mID = value; } get{ return mID; } }
		public int SeekID{ set{ mSeekID = value; } get{ return mSeekID; } }
		public bool IsHaveIDBCallListData{ set{ mIsHaveIDBCallListData = value; } get{ return mIsHaveIDBCallListData; } }
		
		/// <summary>
		/// Any exception is logged and swallowed, so a failure partway leaves a panel without the
		/// later steps, such as no menu or no MoveOpe.
		/// </summary>
		public CtrlPanel_ListView( Control _parent, Point _point )
		{
			try
			{
				mChilds = new ArrayList();
				
				//編集モード
				mEditMode = ( PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode );
				
				mPanel = new Panel();
				mPanel.Parent = _parent;
				mPanel.Location = _point;
				mPanel.Size = new Size( 300, 200 );
				mPanel.BackColor = PublicDef.Context.DefaPanelBackColor;
				mPanel.BorderStyle = BorderStyle.FixedSingle;
				
				// CreateMenu must run before the assignment below, because mcm is null until it
				// does.
				CreateMenu();
				mPanel.ContextMenuStrip = mcm;
				
				CreateMoveOpe();
				
				// 9999 is the threshold used elsewhere: the Setting menu caps TabIndex at 9999,
				// and SetXML turns TabStop off at 9999 or above.
				mPanel.TabIndex = 9999;
				mPanel.TabStop = false;
				
				mPanel.MouseDown += new MouseEventHandler( mPanel_MouseDown );
			}
			catch( Exception _e )
			{ 
				CLog.Context.WriteLine( ModuleName, string.Format( "Error at CtrlPanel_ListView, Message:{0}, Source:{1}, TargetSite:{2}", _e.Message, _e.Source, _e.TargetSite ) );
			}
		}
		
		/// <summary>
		/// A right button press records the point for the next menu-created child; in edit mode any
		/// button press also makes this panel the current selection and sends message 1544
		/// synchronously to the main form.
		/// </summary>
		void mPanel_MouseDown( object sender, MouseEventArgs e )
		{
			if( e.Button == MouseButtons.Right )
				mClickPoint = new Point( e.X, e.Y );

			if( mEditMode )
			{
				PublicDef.Context.CurCtrlSelect = this;
				PublicDef.SendMessage( PublicDef.Context.MainFormHandle, 1544, (IntPtr)0, (IntPtr)0 );
			}
		}
		
		/// <summary>
		/// Backs OnCtrlEvent; ProcOnCtrlEvent is attached to every child's OnCtrlEvent, so child
		/// events bubble up unchanged through this panel.
		/// </summary>
		private CtrlEvent az = null;
		public event CtrlEvent OnCtrlEvent
		{add{ az+=value; } remove{ az-=value; }}
		private void ProcOnCtrlEvent( int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj )
		{
			if( az != null ) az( EventNo, type, memoinfo, sendobjtype, sendobj );
		}
		
		//データ表示コントロール→子の表示コントロールにイベント発生
		private void mCtrlDataNavigation_OnDataNavigationClickEvent( object sender, PublicDef.DataNavigationClickFlag _flag )
		{
			// Passes the original sender through rather than this panel.
			if( OnDataNavigationClickEvent != null ) OnDataNavigationClickEvent( sender, _flag );
		}

		/// <summary>
		/// Sends 1542 to the main form when MoveOpe reports selection and 1543 when it reports
		/// deselection.
		/// </summary>
		void mmoveope_Onselect( MoveOpe _sender, bool _selected )
		{
			if( _selected )
				PublicDef.SendMessage( PublicDef.Context.MainFormHandle, 1542, (IntPtr)0, (IntPtr)0 );
			else
				PublicDef.SendMessage( PublicDef.Context.MainFormHandle, 1543, (IntPtr)0, (IntPtr)0 );

		}
		
		/// <summary>
		/// Does nothing outside edit mode, leaving mmoveope null; DownCtrlEvent calls it again when
		/// switching back to design mode.
		/// </summary>
		private void CreateMoveOpe()
		{
			try
			{
				if( mEditMode )
				{
					mmoveope = new MoveOpe( (Control)mPanel, true, true );
					mmoveope.Onselect += new MoveOpe.OnSelectHandle( mmoveope_Onselect );
				}
			}
			catch( Exception _e )
			{ 
				CLog.Context.WriteLine( ModuleName, string.Format( "Error at CreateMoveOpe, Message:{0}, Source:{1}, TargetSite:{2}", _e.Message, _e.Source, _e.TargetSite ) );
			}
		}

		//消すかどうか
		private void DeleteMoveOpe()
		{
			// The null check makes repeated calls harmless, and clearing the field makes
			// IsSelected report false afterwards.
			if( mmoveope != null )
			{
				mmoveope.Dispose();
				mmoveope = null;
				GC.Collect();
			}
		}
	

		/// <summary>
		/// Only true has an effect: it creates one list view at mClickPoint, in the same way as the
		/// menu path.
		/// </summary>
		public void IsUsedByCSV( bool _flag )
		{
			if( _flag )
			{
				ProcNewListView();
			}
		}
		


		void CreateMenu()
		{
			// Makes repeated calls return early without rebuilding the menu.
			if( mcm != null )
				return;

			try
			{
				mcm = new ContextMenuStrip();
				
				//ビューモードの場合はコンテキストメニューを作成しない
				if( PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode )
					return;
				
				mcm.Opening += new System.ComponentModel.CancelEventHandler( mcm_Opening );

				// Items are added in MenuContent order and each clickable item shares the
				// aitem_Click handler.
				for( int i=0; i<MenuContent.Length; i++ )
				{
					if( MenuContent[i].name != "Spliter" )
					{
						ToolStripItem ai = new ToolStripMenuItem( MenuContent[i].text );
						ai.Name = MenuContent[i].name;
						mcm.Items.Add( ai );
						ai.Click += new EventHandler( aitem_Click );
					}
					else
					{
						mcm.Items.Add( new ToolStripSeparator() );
					}
				}	
			}
			catch( Exception _e )
			{ 
				CLog.Context.WriteLine( ModuleName, string.Format( "Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}", _e.Message, _e.Source, _e.TargetSite ) );
			}
		}

		void mcm_Opening( object sender, System.ComponentModel.CancelEventArgs e )
		{
			ContextMenuStrip cm = sender as ContextMenuStrip;
			if( cm == null )
				return;
			
			ToolStripMenuItem itm;
			foreach( ToolStripItem li in cm.Items )
			{
				itm = li as ToolStripMenuItem;
				if( itm == null )
					continue;
			}
		}


		/// <summary>
		/// Dispatches on the item's Name; a name not handled by the switch falls to default and
		/// does nothing, and exceptions from the handlers are logged here.
		/// </summary>
		private void aitem_Click( object sender, EventArgs e )
		{
			ToolStripMenuItem aitem = sender as ToolStripMenuItem;
			if( aitem == null )
				return;
			
			try
			{
				string name = aitem.Name;
				if( name != null )
				{
					switch( name )
					{
							case "NewLabel":
								ProcLabel();
								break;

							case "NewListView":
								ProcNewListView();
								break;
							case "NewDataNavigation":
								ProcNewDataNavigation();
								break;

							// Disposes the whole panel with its children, not only one child.
							case "Delete":
								ProcDelete();
								break;
							case "DeleteAll":
								ProcDeleteAll();
								break;
							// The cap applies before the dialog opens, so a stored TabIndex of
							// 10500 is shown and edited as 9999.
							case "Setting":
								//データ表示コントロールのTabIndexは少し大きめに設定し、データ表示後の項目に飛ばないようにした
								if( mPanel.TabIndex > 9999 )
									mPanel.TabIndex = 9999;
								ProcSetting();
								break;

						default:
							break;
					}
				}

			}catch( Exception _e )
			{ 
				CLog.Context.WriteLine( ModuleName, string.Format( "Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}", _e.Message, _e.Source, _e.TargetSite ) );
			}
		}

		/// <summary>
		/// Every child-creation path follows the same steps: create at mClickPoint, increment the
		/// shared MaxID and use it as the ID, add the child to mChilds, then subscribe to
		/// OnDeleteing so the child can remove itself and to OnCtrlEvent so its events bubble up.
		/// </summary>
		private void ProcLabel()
		{
			CtrlLabelUsua _ctrl = new CtrlLabelUsua( mPanel, mClickPoint, false, false, true );
			
			PublicDef.Context.MaxID += 1;
			_ctrl.ID = PublicDef.Context.MaxID;
			mChilds.Add( _ctrl );

			_ctrl.OnDeleteing += new EventHandler( ProcChildDeleteing );
			_ctrl.OnCtrlEvent += new CtrlEvent( ProcOnCtrlEvent );
		}

		/// <summary>
		/// If a table list has been cached, it is re-sent to every IDBOperater child, which
		/// includes the new list view as well as existing ones.
		/// </summary>
		private void ProcNewListView()
		{

			CtrlListView _ctrl = new CtrlListView( mPanel, mClickPoint, null);
			_ctrl.IsHaveIDBCallListData = mIsHaveIDBCallListData;
			PublicDef.Context.MaxID += 1;
			_ctrl.IsUsedByHisCsv = true;
			_ctrl.ID = PublicDef.Context.MaxID;
			mChilds.Add( _ctrl );

			_ctrl.OnDeleteing += new EventHandler( ProcChildDeleteing );
			_ctrl.OnCtrlEvent += new CtrlEvent( ProcOnCtrlEvent );

			//テーブル情報を渡す
			if( mTableList != null )
				GetTableList( mTableList );
		}

		/// <summary>
		/// Same creation pattern as ProcLabel, with no extra state copied.
		/// </summary>
		private void ProcNewDataNavigation(){

			CtrlDataNavigation _ctrl = new CtrlDataNavigation( mPanel, mClickPoint );
			PublicDef.Context.MaxID += 1;
			_ctrl.ID = PublicDef.Context.MaxID;
			mChilds.Add( _ctrl );
			_ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
			_ctrl.OnCtrlEvent += new CtrlEvent( ProcOnCtrlEvent );

		}
		
		//パネルに乗ってるラベルを削除
		public void ProcDelete()
		{
			Dispose();
		}
		/// <summary>
		/// Iterating from the end keeps the remaining indices valid if a child's Dispose removes it
		/// from mChilds through ProcChildDeleteing; the Clear afterwards drops any child left over.
		/// </summary>
		public void ProcDeleteAll()
		{
			for( int i=mChilds.Count-1; i>=0; i-- )
			{
				CtrlBase li = mChilds[i] as CtrlBase;
				if( li != null )
					li.Dispose();
			}
			mChilds.Clear();

			//メニューを使えるようにする
			foreach( ToolStripItem itm in mcm.Items )
			{
				// Re-enables every item in the menu, separators included.
				itm.Enabled = true;
			}
		}
		
		/// <summary>
		/// The dialog receives the current geometry and colours; only the border style and tab
		/// index are read back here, and only when it closes with OK.
		/// </summary>
		public void ProcSetting()
		{
			try
			{
				PropertyPanel_Usua _pp = new PropertyPanel_Usua();
				_pp.PanelLeft = mPanel.Left;
				_pp.PanelTop = mPanel.Top;
				_pp.PanelWidth = mPanel.Width;
				_pp.PanelHeight = mPanel.Height;
				_pp.PanelBorder = mPanel.BorderStyle;
				_pp.PanelBackColor = mPanel.BackColor;
				
				_pp.OpePanel = mPanel;
				_pp.BorderStyle = (int)mPanel.BorderStyle;
				_pp.ID = mID;
				_pp.MTabIndex = mPanel.TabIndex;
				
				//表示
				if( _pp.ShowDialog() == DialogResult.OK )
				{
					mPanel.BorderStyle = (BorderStyle)_pp.BorderStyle;
					mPanel.TabIndex = _pp.MTabIndex;
				}

				//終了処理
				_pp.Dispose();
				_pp = null;
				GC.Collect();
			}
			catch( Exception _e )
			{ 
				CLog.Context.WriteLine( ModuleName, string.Format( "Error at ProcSetting, Message:{0}, Source:{1}, TargetSite:{2}", _e.Message, _e.Source, _e.TargetSite ) );
			}
		}
		
		/// <summary>
		/// Tries both CtrlBase and IBaseControl so either kind of child is removed by reference;
		/// ArrayList.Remove does nothing for an object that is not in the list.
		/// </summary>
		void ProcChildDeleteing( object sender, EventArgs e )
		{
				CtrlBase _ctrl = sender as CtrlBase;
				if( _ctrl != null )
					mChilds.Remove( _ctrl );
				IBaseControl _ctrl2 = sender as IBaseControl;
				if( _ctrl2 != null )
					mChilds.Remove( _ctrl2 );
		}
		
		/// <summary>
		/// Builds a Panel_ListView root with a Public node holding geometry, colours, border, ID
		/// and tab index, then appends each child's XML in mChilds order, skipping children that
		/// return null.
		/// </summary>
		public XmlNode GetXML()
		{
			XMLNodeOpe _xmls = new XMLNodeOpe( XMLRoot );
			XmlNode root = _xmls.RootNode ;
			
			//公通情報
			XmlNode _childp = _xmls.addChild( root, "Public" );
			
			_xmls.AddChildNode( _childp, "LEFT", mPanel.Left.ToString() );
			_xmls.AddChildNode( _childp, "TOP",  mPanel.Top.ToString() );
			_xmls.AddChildNode( _childp, "WIDTH",  mPanel.Width.ToString() );
			_xmls.AddChildNode( _childp, "HEIGHT",  mPanel.Height.ToString() );
			_xmls.AddChildNode( _childp, "DOCK",  ((int)mPanel.Dock).ToString() );
			_xmls.AddChildNode( _childp, "FORECOLOR", mPanel.ForeColor );
			_xmls.AddChildNode( _childp, "BACKCOLOR", mPanel.BackColor );
			_xmls.AddChildNode( _childp, "BORDERSTYLE", ((int)mPanel.BorderStyle ).ToString() );
				
			_xmls.AddChildNode( _childp, "COMPONENTID",  mID.ToString());
			_xmls.AddChildNode( _childp, "TABINDEX", mPanel.TabIndex.ToString() );
			
			//パネルに乗ってるオブジェクトは、必ずroot直下にパネルを作成して登録
			if( mSMenuXmlNode != null )
				root.AppendChild( mSMenuXmlNode );
			
			for( int i=0; i<mChilds.Count; i++ )
			{
				CtrlBase li = mChilds[i] as CtrlBase;
				if( li != null )
				{
					XmlNode _xmlnode = li.GetXML();
					if( _xmlnode != null )
						root.AppendChild( _xmlnode );
				}
			}
			
			return root ;
		}
		
		/// <summary>
		/// Reads the Public values written by GetXML, then creates one child for each LabelUsua,
		/// ListView or DataNavigation element; other element names, including Public, are ignored.
		/// </summary>
		public void SetXML( XmlNode _root, Control _parent )
		{
			try
			{
				if( !_root.Name.Equals( XMLRoot ) )
					return;
				
				//公通情報
				mPanel.Left = XMLOperate.Context.ReadValue( _root["Public"]["LEFT"] );
				mPanel.Top = XMLOperate.Context.ReadValue( _root["Public"]["TOP"] );
				mPanel.Size = new Size( XMLOperate.Context.ReadValue( _root["Public"]["WIDTH"] ), XMLOperate.Context.ReadValue( _root["Public"]["HEIGHT"] ) );
				mPanel.ForeColor = XMLOperate.Context.ReadColor( _root["Public"]["FORECOLOR"] );
				mPanel.BackColor = XMLOperate.Context.ReadColor( _root["Public"]["BACKCOLOR"] );
				mPanel.BorderStyle = (BorderStyle)XMLOperate.Context.ReadValue( _root["Public"]["BORDERSTYLE"] );
				mID = XMLOperate.Context.ReadValue( _root["Public"]["COMPONENTID"] );
				mPanel.TabIndex = XMLOperate.Context.ReadValue( _root["Public"]["TABINDEX"] );
				// Mirrors the constructor: a tab index of 9999 or more keeps the panel out of tab
				// order.
				if( mPanel.TabIndex >= 9999 )
				{
					mPanel.TabStop = false;
				}

				// Keeps the shared counter at least as large as any loaded ID; if the loaded ID is
				// 42 and MaxID is 30, MaxID becomes 42 and the next child created from the menu
				// gets 43.
				if( mID > PublicDef.Context.MaxID )
					PublicDef.Context.MaxID = mID;
				
				if( mpageindex == 0 )
				{
					if( mID > PublicDef.Context.MaxID )
						PublicDef.Context.MaxID = mID;
				}
				
				//手持ちのコントロール作成
				foreach( XmlNode child in _root )
				{
					//ラベル
					if( child.Name.Equals( "LabelUsua" ) )
					{
						// Each child is added to mChilds and its handlers are attached before its
						// own SetXML runs.
						CtrlLabelUsua _ctrl = new CtrlLabelUsua( mPanel, new Point( 0,0 ), false, false, true );
						mChilds.Add( _ctrl );
						
						_ctrl.OnDeleteing += new EventHandler( ProcChildDeleteing );
						_ctrl.OnCtrlEvent += new CtrlEvent( ProcOnCtrlEvent );
						_ctrl.SetXML( child, mPanel );
					}
					//リストビュー
					else if( child.Name.Equals( "ListView" ) )
					{
						CtrlListView _ctrl = new CtrlListView( mPanel, mClickPoint, null );
						_ctrl.IsHaveIDBCallListData = mIsHaveIDBCallListData;
						mChilds.Add( _ctrl );
						
						_ctrl.OnDeleteing += new EventHandler( ProcChildDeleteing );
						_ctrl.OnCtrlEvent += new CtrlEvent( ProcOnCtrlEvent );
						_ctrl.SetXML( child, mPanel );
					}
					else if( child.Name.Equals( "DataNavigation" ) )
					{
						CtrlDataNavigation _ctrl = new CtrlDataNavigation( mPanel, mClickPoint );
						mChilds.Add( _ctrl );
						
						_ctrl.OnDeleteing += new EventHandler( ProcChildDeleteing );
						_ctrl.OnCtrlEvent += new CtrlEvent( ProcOnCtrlEvent );
						_ctrl.SetXML( child, mPanel );
					}
				}
			}
			catch( Exception _e )
			{ 
				// The exception is logged, so a bad node stops loading and keeps whatever values
				// and children were read before it.
				CLog.Context.WriteLine( ModuleName, string.Format( "Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}", _e.Message, _e.Source, _e.TargetSite ) );
			}
		}
		
		/// <summary>
		/// Order matters: children go first, then MoveOpe; OnDeleteing follows with null EventArgs
		/// so the owner can drop this panel; then 1551 is posted asynchronously to the main form,
		/// and only then is the panel control disposed.
		/// </summary>
		public void Dispose() 
		{
			try
			{
				//子要素もdispose
				for( int i=mChilds.Count-1; i>=0; i-- )
				{
					CtrlBase _ctrl = mChilds[i] as CtrlBase;
					if( _ctrl != null )
						_ctrl.Dispose();
				}
				mChilds.Clear();

				DeleteMoveOpe();
				
				if( OnDeleteing != null ) OnDeleteing( this, null );

				PublicDef.PostMessage( PublicDef.Context.MainFormHandle, 1551, 0, 0 );
				mPanel.Dispose();
				
			}catch( Exception _e )
			{ 
				CLog.Context.WriteLine( ModuleName, string.Format( "Error at Dispose, Message:{0}, Source:{1}, TargetSite:{2}", _e.Message, _e.Source, _e.TargetSite ) );
			}
			
			//Disosedを他から呼ばれた時を想定
			GC.SuppressFinalize( this );
		}
		
		//Control取得
		public Control GetControl()
		{
			return mPanel;
		}
		
		public string GetLabelTextStr()
		{
			// For example, ID 42 gives "ID:42".
			return "ID:" + mID.ToString();
		}

		#region public void DisplayData( DisplayDataItem updateitem ) //DALVITIX.IDBOperater   
		/// <summary>
		/// Forwards the same item to every child that implements IDBOperater, in mChilds order.
		/// </summary>
		public void DisplayData( DALVITIX.DisplayDataItem updateitem )
		{
			//子供全員に対してデータ表示の要求
			for( int i=0; i<mChilds.Count; i++ )
			{
				IDBOperater li = mChilds[i] as IDBOperater;
				CtrlListView litest = mChilds[i] as CtrlListView;
				if( li != null )
					li.DisplayData( updateitem );
			}
		}
		#endregion
		
		#region public UpdateDataItem[] GetUpdateDataItems() //DALVITIX.IDBOperater   
		/// <summary>
		/// Concatenates the children's items in mChilds order and returns an empty array when no
		/// child implements IDBOperater.
		/// </summary>
		public DALVITIX.UpdateDataItem[] GetUpdateDataItems()
		{
			List<DALVITIX.UpdateDataItem> _result = new List<DALVITIX.UpdateDataItem>();
			
			//子供全員からデータ取得
			for( int i=0; i<mChilds.Count; i++ )
			{
				IDBOperater li = mChilds[i] as IDBOperater;
				if( li != null )
					_result.AddRange( li.GetUpdateDataItems() );
			}
			
			return _result.ToArray();
		}
		#endregion
		
		#region public void GetTableList( GetTableList lsttable ) //DALVITIX.IDBOperater   
		public void GetTableList( DALVITIX.GetTableList lsttable )
		{
			// Stored before forwarding, so ProcNewListView can later pass the same list to a new
			// list view.
			mTableList = lsttable;

			//子供全員に対してデータ取得
			for( int i=0; i<mChilds.Count; i++ )
			{
				IDBOperater li = mChilds[i] as IDBOperater;
				if( li != null )
					li.GetTableList( lsttable );
			}
		}
		#endregion

		public int GetSeekID() //DALVITIX.IDBOperater
		{
			return mSeekID;
		}


		#region public void SelectCtrl( bool _value ) //DALVITIX.ICtrlSelect   
		/// <summary>
		/// Calls SetSelect only when the requested state differs from the current one, and does
		/// nothing outside edit mode.
		/// </summary>
		public void SelectCtrl( bool _value )
		{
			if( mmoveope == null )
				return;

			if( _value && !mmoveope.IsSelected )
			{
				mmoveope.SetSelect( true );
				return;
			}
			if(!_value && mmoveope.IsSelected )
			{
				mmoveope.SetSelect( false );
				return;
			}
		}
		#endregion
		
		#region public bool IsSelected() //DALVITIX.ICtrlSelect   
		public bool IsSelected()
		{
			if( mmoveope != null )
				return mmoveope.IsSelected;
			return false;
		}
		#endregion
		
		#region public void RemakeID() //DALVITIX.ICtrlSelect   
		//ID振り直し
		public void RemakeID()
		{
			// The panel takes the next value before any child is asked to renumber; with MaxID at
			// 50 the panel becomes 51.
			PublicDef.Context.MaxID += 1;
			mID = PublicDef.Context.MaxID;

			for( int i=0; i<mChilds.Count; i++ )
			{
				ICtrlSelect li = mChilds[i] as ICtrlSelect;
				if( li != null )
					li.RemakeID();
			}
		}
		#endregion

		#region public void DownCtrlEvent( int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj ) //DALVITIX.ICtrlSelect   
		/// <summary>
		/// Some event numbers are handled here and return, while others also reach the children
		/// through the loop at the end: 10047 sets a global flag and stops, 10037, 10045 and 10048
		/// stop here, and 10036 and 10038 are handled here and then forwarded.
		/// </summary>
		public void DownCtrlEvent( int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj )
		{
			if( EventNo == 10047 )
			{
				PublicDef.Context.IsCreateLVHis = true;
				return;
			}

			//編集モード切替
			if( EventNo == 10036 )
			{
				mEditMode = ( PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode );
				
				// A sendobjtype of 1 removes the menu and MoveOpe; any other value restores the
				// menu and recreates MoveOpe, which CreateMoveOpe does only when the recomputed
				// mode is design mode.
				if( sendobjtype == 1 )
				{
					mPanel.ContextMenuStrip = null;
					DeleteMoveOpe();
				}
				else
				{
					mPanel.ContextMenuStrip = mcm;
					CreateMoveOpe();
				}
			}

			//マウスドラッグイベント
			if( EventNo == 10037 )
			{
				// A direct cast, so memoinfo must be a clsTblEventMeno or null; null ends
				// handling.
				PublicDef.clsTblEventMeno _evinfo = (PublicDef.clsTblEventMeno)memoinfo;

				if( _evinfo == null )
					return;

				//子要素でselect済みの状態が変化した場合
				if( PubFunction.Context.ProcMouseDragRectange( sendobj, this, _evinfo.IsCreatePanel ) )
					az( 10039, null, memoinfo, -1, this );

				return;
			};
			
			//マウスドラッグのリセット
			if( EventNo == 10038 )
				SelectCtrl( false );

			//伝播してほしくないイベント
			if( EventNo == 10045 ) //MouseUp
				return;

			//スクエア作成終了
			if( EventNo == 10048 ) //スクエア作成終了
			{
				CtrlPanel _cp = sendobj as CtrlPanel;
				if( _cp == null )
					return;
				
				// memoinfo must hold a Rectangle here; it is compared with the panel's bounds in
				// its parent's coordinates.
				Rectangle _pr = (Rectangle)memoinfo;
				
				//スクエアが自分を包括しているかどうか
				Rectangle _cr = new Rectangle( this.GetControl().Location, this.GetControl().Size );
				
				// The whole panel must lie inside the rectangle: a rectangle (0,0,500,400)
				// contains a panel at (10,10) of size 300x200, but not the same panel at (250,10).
				if( _pr.Contains( _cr ) )
					PubFunction.Context.AddObjToCreatePanel( _cp, _cp.GetControl(), this );
				
				return;
			}

			//子要素に送信
			for( int i=0; i<mChilds.Count; i++ )
			{
				// Events that reach this loop go to every child implementing ICtrlSelect, in
				// mChilds order.
				ICtrlSelect li = mChilds[i] as ICtrlSelect;
				if( li != null )
				{
					li.DownCtrlEvent( EventNo, type, memoinfo, sendobjtype, sendobj );
				}
			}
		}
		#endregion
		
		//子要素からObjectDataItemを取得
		#region public ObjectDataItem[] GetObjectDataItems() //DALVITIX.ICtrlSelect   
		public ObjectDataItem[] GetObjectDataItems()
		{
			// Gathers items from children only; the panel adds none of its own.
			List<DALVITIX.ObjectDataItem> _result = new List<DALVITIX.ObjectDataItem>();
			
			//子要素全てから取得
			for( int i=0; i<mChilds.Count; i++ )
			{
				ICtrlSelect _co = mChilds[i] as ICtrlSelect;
				if( _co != null )
					_result.AddRange( _co.GetObjectDataItems() );
			}
			
			return _result.ToArray();
		}
		#endregion

		#region public ObjectInfo[] GetObjectInfo() //DALVITIX.ICtrlSelect   
		public ObjectInfo[] GetObjectInfo()
		{
			List<ObjectInfo> _result = new List<ObjectInfo>();

			//自分自身
			ObjectInfo _obj = new ObjectInfo( mID, "", 7, this, true, false );
			// The panel's own entry comes first, so the result lists each panel before its
			// children.
			_result.Add( _obj );

			//子要素全てから取得
			for( int i=0; i<mChilds.Count; i++ )
			{
				ICtrlSelect _co = mChilds[i] as ICtrlSelect;
				if( _co != null )
					_result.AddRange( _co.GetObjectInfo() );
			}
			
			return _result.ToArray();
		}
		#endregion
		
		//コピーに使用する外部要素の取得、貼り付けに使用
		#region public void DisplayData( DispComponentTextStr displaytextstr ) //DALVITIX.ICopyOperation   
		public void DisplayData( DispComponentTextStr displaytextstr )
		{
			//子要素に渡す
			for( int i=0; i<mChilds.Count; i++ )
			{
				// Passes the same value to every child implementing ICopyOperation.
				ICopyOperation _co = mChilds[i] as ICopyOperation;
				if( _co != null )
					_co.DisplayData( displaytextstr );
			}
		}
		#endregion
		#region public GetComponentTextStr[] GetData() //DALVITIX.ICopyOperation   
		public GetComponentTextStr[] GetData()
		{
			List<GetComponentTextStr> _result = new List<GetComponentTextStr>();
			
			//子要素全てから取得
			for( int i=0; i<mChilds.Count; i++ )
			{
				ICopyOperation _co = mChilds[i] as ICopyOperation;
				if( _co != null )
					_result.AddRange( _co.GetData() );
			}

			return _result.ToArray();
		}
		#endregion

		#region public GetPanelComponent[] GetComponent() //DALVITIX.IPanelContentCopy   
		public GetPanelComponent[] GetComponent()
		{
			List<GetPanelComponent> _result = new List<GetPanelComponent>();

			//自分自身を登録
			GetPanelComponent _self = new GetPanelComponent( mID, mChilds );
			// The panel's entry carries mChilds itself, then entries from children implementing
			// IPanelContentCopy follow.
			_result.Add( _self );

			//子要素からも取得
			for( int i=0; i<mChilds.Count; i++ )
			{
				IPanelContentCopy _co = mChilds[i] as IPanelContentCopy;
				if( _co != null )
					_result.AddRange( _co.GetComponent() );
			}
			
			return _result.ToArray();
		}
		#endregion
		
		#region public GetObjInfo[] GetlstObj() //DALVITIX.ISelectObj   
		public GetObjInfo[] GetlstObj()
		{
			// Children's results are concatenated in mChilds order; the panel adds no entry of its
			// own.
			List<GetObjInfo> _result = new List<GetObjInfo>();
			
			//子要素全てから取得
			for( int i=0; i<mChilds.Count; i++ )
			{
				ISelectObj _co = mChilds[i] as ISelectObj;
				if( _co != null )
					_result.AddRange( _co.GetlstObj() );
			}

			return _result.ToArray();
		}
		#endregion

		#region public void SetObjFocus( int _id ) //DALVITIX.ISelectObj   
		public void SetObjFocus( int _id )
		{
			//子に委譲
			for( int i=0; i<mChilds.Count; i++ )
			{
				// The id goes to every child implementing ISelectObj; the panel itself does
				// nothing with it.
				ISelectObj _co = mChilds[i] as ISelectObj;
				if( _co != null )
					_co.SetObjFocus( _id );
			}
		}
		#endregion
	}
}
