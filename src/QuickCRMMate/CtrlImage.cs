/*
 * Places a resizable picture on a design surface, saves it to and loads it from a PICTUREBOX XML
 * node, and follows application-wide events. Everything is built around one PictureBox created in
 * the constructor. In design mode the class also creates a MoveOpe for dragging and selection, and
 * a context menu whose Delete and Setting items lead to Dispose and to a property dialog. The
 * parent sends event numbers through DownCtrlEvent, and a few of them are passed up again through
 * OnCtrlEvent. Shared state sits in PublicDef.Context: the application mode, the currently
 * selected control and the running MaxID used when IDs are handed out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using DALVITIX;

namespace QuickCRMMate
{
	/// <summary>
	/// Every position, size and image value comes from the wrapped PictureBox, so the class holds
	/// no separate copy of them apart from mpoint.
	/// </summary>
	class CtrlImage:CtrlBase, ICtrlSelect 
	{
		#region プライベート変数

		/// <summary>
		/// Passed as the source name on every CLog entry written by this class.
		/// </summary>
		private const string ModuleName = "CtrlImage";
		private System.Windows.Forms.PictureBox mPictureBox = null;
		private System.Windows.Forms.ContextMenuStrip mcm = null;
		private bool mEditMode = false;
		/// <summary>
		/// Exists only while design mode is on and is null otherwise; SelectCtrl and IsSelected
		/// check for null before using it.
		/// </summary>
		private MoveOpe mmoveope = null;
		/// <summary>
		/// Raised from Dispose before the PictureBox is disposed, so subscribers can still read the
		/// control.
		/// </summary>
		private EventHandler mDeletingHandler;

		/// <summary>
		/// 削除イベントを追加
		/// </summary>
		public event EventHandler OnDeleteing
		{
			add
			{
				mDeletingHandler += value;
			}
			remove
			{
				mDeletingHandler -= value;
			}
		}

		private struct MenuContext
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
		/// An entry named "Spliter" becomes a separator and every other entry becomes a menu item;
		/// aitem_Click switches on these same names, so renaming one means changing both places.
		/// </summary>
		private MenuContext[] MenuContent = new MenuContext[] {	new MenuContext("Delete", "削除"), 
																new MenuContext("Spliter", "-"),
																new MenuContext("Setting", "設定")
															  };

		/// <summary>
		/// Last known position of the picture; SetXML and ProcSetting refresh it, and ProcSetting
		/// puts it back after its dialog closes.
		/// </summary>
		private Point mpoint;
		private int mSeekID = 0;
		private int mID = 0;
		/// <summary>
		/// Saved as ISUSECTI, with "1" for true and "0" for false.
		/// </summary>
		private bool mIsUseCTI = false;

		/// <summary>
		///  検索画面での順番
		/// </summary>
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
		/// オブジェクトID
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
		///  PictureBoxのLeft座標
		/// </summary>
		public int ImageLeft
		{
			get
			{
				return mPictureBox.Left;
			}
			set
			{
				mPictureBox.Left = value;
			}
		}

		/// <summary>
		///  PictureBoxのTop座標
		/// </summary>
		public int ImageTop
		{
			get
			{
				return mPictureBox.Top;
			}
			set
			{
				mPictureBox.Top = value;
			}
		}

		/// <summary>
		///  CTIボタンとして使うか（判定用）
		/// </summary>
		public bool IsUseCTI
		{
			get
			{
				return mIsUseCTI;
			}
			set
			{
				mIsUseCTI = value;
			}
		}


		#endregion プライベート変数

		#region 初期化処理
		/// <summary>
		/// CtrlImageオブジェクトのコンストラクタ
		/// </summary>
		/// <param name="_parent">親コントロール</param>
		/// <param name="_point">オブジェクトの配置位置</param>
		public CtrlImage(Control _parent, Point _point)
		{
            try
            {
                mpoint = _point;
                // Set once here; event 10036 sets it again when the mode changes, and
                // CreateMoveOpe and the MouseDown handler read it.
                mEditMode = (PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode);
                //PictureBoxを生成
                mPictureBox = new PictureBox();
                mPictureBox.Parent = _parent;
                mPictureBox.Location = _point;
                mPictureBox.Width = 50;
                mPictureBox.Height = 50;
                mPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
                mPictureBox.Tag = "onhook";
                // 右クリックメニューを作成
                CreateMenu();
                mPictureBox.ContextMenuStrip = mcm;
                // マウスのイベント設定
                mPictureBox.MouseDown += new MouseEventHandler(mPictureBox_MouseDown);
                // 移動用と後で使うハンドラ登録
                CreateMoveOpe();

            }
            catch (System.Exception ex)
            {
                // The exception is logged and not rethrown, so the caller still gets an instance
                // even if setup stopped partway.
                CLog.Context.WriteLine(ModuleName, String.Format("Error at CtrlImage, Message:{0}, Source:{1}, TargetSite:{2}", 
									ex.Message, ex.Source, ex.TargetSite));
            }

		}
		#endregion 初期化処理

        #region MouseDown,選択時イベント
        void mPictureBox_MouseDown(object sender, MouseEventArgs e)
		{
            // In design mode a click makes this the current selection and then sends message 1544
            // to the main form; outside design mode a click does nothing.
            if (mEditMode)
            {
                PublicDef.Context.CurCtrlSelect = this;
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1544, IntPtr.Zero, IntPtr.Zero);
            }
            
		}

		void mmoveope_Onselect(MoveOpe _sender, bool _selected)
		{
			// The main form receives 1542 when this becomes selected and 1543 when it is
			// deselected.
			if(_selected)
				PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1542, IntPtr.Zero, IntPtr.Zero);
			else
				PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1543, IntPtr.Zero, IntPtr.Zero);
		}

        #endregion MouseDown,選択時イベント

        #region 移動用ハンドラ作成、削除処理
		
        private void CreateMoveOpe()
		{
            if (mEditMode)
            {
                mmoveope = new MoveOpe(mPictureBox, true, true);
                mmoveope.Onselect += new MoveOpe.OnSelectHandle(mmoveope_Onselect);
            }
		}

		private void DeleteMoveOpe()
		{
			// Can be called more than once, because the field is set to null after the first
			// disposal.
			if(mmoveope!=null)
			{
				mmoveope.Dispose();
				mmoveope = null;
				GC.Collect();
			}
			
		}
		#endregion 移動用ハンドラ作成、削除処理
		
        #region メニュー作成、メニュー選択処理
        private void CreateMenu()
		{
			// Calling it again returns early and keeps the existing menu.
			if(mcm!=null)
				return;
			try
			{
				mcm = new ContextMenuStrip();
                // 閲覧モードの場合は帰る
				if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode) return;

				for(int i=0; i<MenuContent.Length;i++)
				{
					if(MenuContent[i].name!="Spliter")
					{
						ToolStripMenuItem aitem = new ToolStripMenuItem(MenuContent[i].text);
						aitem.Name = MenuContent[i].name;
						mcm.Items.Add(aitem);
						// All items share one handler, which tells them apart by Name.
						aitem.Click += new EventHandler(aitem_Click);
					}
					else
					{
						mcm.Items.Add(new ToolStripSeparator());
					}
				}
			}
			catch(System.Exception ex)
			{
				CLog.Context.WriteLine(ModuleName, String.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}", 
									ex.Message, ex.Source, ex.TargetSite));
			}
		}
		

		private void aitem_Click(object sender, EventArgs e)
		{
			try
			{	
				ToolStripMenuItem item = sender as ToolStripMenuItem;
				if(item == null)
					return;
				string newname = item.Name;
				// Names that match no case are ignored.
				switch(newname)
				{
					case "Delete":
						ProcDelete();
						break;
					case "Setting":
						ProcSetting();
						break;
					default:
						break;
				}
			}
			catch(System.Exception ex)
			{
				CLog.Context.WriteLine(ModuleName, String.Format("Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}", 
					ex.Message, ex.Source,  ex.TargetSite));
			}
		}

		/// <summary>
		/// コントロールを削除する処理
		/// </summary>
        public void ProcDelete()
		{
			// Deleting goes through Dispose, so OnDeleteing subscribers are told before the
			// PictureBox disappears.
			Dispose();
		}

		/// <summary>
		/// コントロールの設定をする処理
		/// </summary>
		public void ProcSetting()
		{
			try
			{
				PropertyPicture frmSetting = new PropertyPicture();
				frmSetting.PictureWidth = mPictureBox.Width;
				frmSetting.PictureHeight = mPictureBox.Height;
				frmSetting.PictureImage = mPictureBox.Image;
				frmSetting.OpePicture = mPictureBox;
				// The position is saved before the dialog opens because the dialog is handed the
				// PictureBox itself; on OK the saved position is applied again.
				mpoint = new Point(mPictureBox.Left, mPictureBox.Top);
				frmSetting.ID = this.mID;
				if (frmSetting.ShowDialog() == DialogResult.OK)
				{
					// Only OK applies the new size and image; Cancel leaves the control as it was.
					this.mPictureBox.BringToFront();
					this.mPictureBox.Width = frmSetting.PictureWidth;
					this.mPictureBox.Height = frmSetting.PictureHeight;
					this.mPictureBox.Image = frmSetting.PictureImage;
					this.mPictureBox.Location = mpoint;
				}
				// The dialog is disposed after either result.
				frmSetting.Dispose();
				GC.Collect();
			}
			catch (System.Exception ex)
			{
				CLog.Context.WriteLine(ModuleName, String.Format("Error at ProcSetting, Message:{0}, Source:{1}, TargetSite:{2}", 
					ex.Message, ex.Source, ex.TargetSite));
			}
		}

		#endregion メニュー作成、メニュー選択処理

		#region SetXML()メソッド
		/// <summary>
		/// XMLファイルから情報を取得してオブジェクトを配置する
		/// </summary>
		/// <param name="_imageroot">PICTUREBOXのXmlNode</param>
		/// <param name="_parent">配置するコントロールの親コントロール</param>
		public void SetXML(XmlNode _imageroot, Control _parent)
		{
			try
			{
				// A node with any other name is skipped and every current value stays as it was.
				if (!_imageroot.Name.Equals("PICTUREBOX")) return;
				mPictureBox.Left = XMLOperate.Context.ReadValue(_imageroot["LEFT"]);
				mPictureBox.Top = XMLOperate.Context.ReadValue(_imageroot["TOP"]);
				mPictureBox.Size = new Size(XMLOperate.Context.ReadValue(_imageroot["WIDTH"]), XMLOperate.Context.ReadValue(_imageroot["HEIGHT"]));
				mPictureBox.Image = XMLOperate.Context.ReadeImage(_imageroot["IMAGE"]);
				mID = XMLOperate.Context.ReadValue(_imageroot["ID"]);
				// Only the value 1 counts as true; any other number gives false.
				mIsUseCTI = (XMLOperate.Context.ReadValue(_imageroot["ISUSECTI"]) == 1 ? true : false);
                // Keeps the shared MaxID at or above every loaded ID. For example, loading IDs 3
                // and 7 onto a MaxID of 5 raises it to 7, so RemakeID hands out 8 next.
                if (mID > PublicDef.Context.MaxID) PublicDef.Context.MaxID = mID;
				// Keeps mpoint matching the loaded LEFT and TOP values.
				mpoint = new Point(mPictureBox.Left, mPictureBox.Top);
			}
			catch (System.Exception ex)
			{
				CLog.Context.WriteLine(ModuleName, String.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}", 
					ex.Message, ex.Source, ex.TargetSite));
			}
		}

		/// <summary>
		/// オブジェクトの設定をXMLノードで取得する
		/// </summary>
		/// <returns>PICTUREBOXのXmlNode</returns>
		public XmlNode GetXML()
		{
			// Writes the same element names that SetXML reads, so the two must be changed
			// together; event 10036 depends on this round trip.
			XMLNodeOpe ctrlnodeope = new XMLNodeOpe("PICTUREBOX");
			XmlNode node = ctrlnodeope.RootNode;
			ctrlnodeope.AddChildNode(node, "LEFT", mPictureBox.Left.ToString());
			ctrlnodeope.AddChildNode(node, "TOP", mPictureBox.Top.ToString());
			ctrlnodeope.AddChildNode(node, "WIDTH", mPictureBox.Width.ToString());
			ctrlnodeope.AddChildNode(node, "HEIGHT", mPictureBox.Height.ToString());
			ctrlnodeope.AddChildNode(node, "IMAGE", mPictureBox.Image);
			ctrlnodeope.AddChildNode(node, "ID", mID.ToString());
			ctrlnodeope.AddChildNode(node, "ISUSECTI", mIsUseCTI ? "1" : "0");
			return node; 
		}


		#endregion SetXML()メソッド
	
		#region Dispose()メソッド
		/// <summary>
		/// Dispose処理
		/// </summary>
		public void Dispose()
		{
			// MoveOpe is released first, then the deleting handlers are called with this, and only
			// after that is the PictureBox disposed.
			DeleteMoveOpe();
			if (mDeletingHandler != null)
                mDeletingHandler(this, null);
			mPictureBox.Dispose();
			GC.SuppressFinalize(this);
		}
		#endregion Dispose()メソッド

		#region ICtrlSelect IFの実装
		/// <summary>
		/// The PictureBox stands for this object in location, size and parent lookups.
		/// </summary>
		public Control GetControl()
		{
			return mPictureBox;
		}

		public string GetLabelTextStr()
		{
			// For example, mID 12 gives "ID:12".
			return "ID:" + mID.ToString();
		}

		/// <summary>
		/// Does nothing outside design mode, and calls SetSelect only when the requested state
		/// differs from the current one.
		/// </summary>
		public void SelectCtrl(bool _value)
		{
			if(mmoveope==null)
				return;
			if(_value == true && !mmoveope.IsSelected)
			{
				mmoveope.SetSelect(true);
			}
			else if(_value == false && mmoveope.IsSelected)
			{
				mmoveope.SetSelect(false);
			}

		}

		public bool IsSelected()
		{
			if( mmoveope != null)
				return mmoveope.IsSelected;
			else
				return false;
		}

        /// <summary>
        /// オブジェクトIDをリメイクする（置き換え作業で利用）
        /// </summary>
        public void RemakeID()
        {
            // Increments the shared counter and then takes it, so a MaxID of 7 becomes 8 and mID
            // becomes 8.
            PublicDef.Context.MaxID += 1;
            mID = PublicDef.Context.MaxID;
        }

		#endregion ICtrlSelect IFの実装

		#region CtrlEventインターフェース

		/// <summary>
		/// Receives the events this control passes up to its parent, such as 10039.
		/// </summary>
		private CtrlEvent mCtrlEventHandler;

		public event CtrlEvent OnCtrlEvent
		{
			add
			{
				mCtrlEventHandler += value;
			}
			remove
			{
				mCtrlEventHandler -= value;
			}
		}


		/// <summary>
		/// 親クラスからのイベント通知
		/// </summary>
		/// <param name="EventNo">イベント番号</param>
		/// <param name="type">イベント情報の型</param>
		/// <param name="memoinfo">イベント情報</param>
		/// <param name="sendobjtype"></param>
		/// <param name="sendobj"></param>
		public void DownCtrlEvent(int EventNo, Type type, Object memoinfo, int sendobjtype, Object sendobj)
		{
			//■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■
			//■■■　イベント処理（複数ケースを作成すること）　　■■■
			//■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■
			switch (EventNo)
			{
                case 10045:                          // イベントメモ変更
                    // memoinfo must be a clsTblEventMeno or null; null leaves BackColor unchanged.
                    PublicDef.clsTblEventMeno memo = (PublicDef.clsTblEventMeno)memoinfo;
					if (memo != null)
					{
						this.mPictureBox.BackColor = memo.ChildBackColor;
					}
					break;
                case 10036:                           // アプリケーション動作モードの変更
                    // Designerモード
                    // Viewモードに変える場合
                    this.mEditMode = (PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode);                    
                    // Reads the current values back through GetXML and SetXML, which also
                    // refreshes mpoint and MaxID.
                    SetXML(GetXML(), GetControl().Parent);
					// A sendobjtype of 1 removes the menu and MoveOpe; any other value attaches
					// the menu again and calls CreateMoveOpe, which uses the mEditMode value
					// updated above.
					if (sendobjtype == 1)
					{
						this.mPictureBox.ContextMenuStrip = null;
						DeleteMoveOpe();
					}
					else
					{
						this.mPictureBox.ContextMenuStrip = mcm;
						CreateMoveOpe();
					}
					break;
                case 10037:                           // マウス移動
                    PublicDef.clsTblEventMeno info = (PublicDef.clsTblEventMeno)memoinfo;
                    if (info == null)
                        break;
					// When the helper returns true, event 10039 goes up with the same memoinfo and
					// this as the sender.
					if ( PubFunction.Context.ProcMouseDragRectange(sendobj, this, info.IsCreatePanel) )
                    {
                        // オブジェクトの選択状態の確認によって親に送信するデータを変更する
                        mCtrlEventHandler(10039, null, memoinfo, -1, this);
					}

                    break;  
                case 10048: 
					// 選択範囲を作成する時マウスで動いている範囲に該当するかどうかチェックする為
					CtrlPanel senderpanel = sendobj as CtrlPanel;
					if(senderpanel == null)
						break;
					Rectangle dragRect = (Rectangle)memoinfo;
					if (dragRect.Contains(new Rectangle(GetControl().Location, GetControl().Size)))
                    {
						// 配下の選択を左親に伝える() 
						PubFunction.Context.AddObjToCreatePanel(senderpanel, senderpanel.GetControl(), this);

                    }
                    break;
                case 10038:
					// オブジェクトの選択解除
					SelectCtrl(false);

					break;
				default:
					break;
			}
		}



		/// <summary>
		/// データ提供要求
		/// </summary>
		/// <returns></returns>
		public ObjectDataItem[] GetObjectDataItems()
		{
			// This control offers no data items, so it returns an empty array.
			List<ObjectDataItem> list = new List<ObjectDataItem>();

			return list.ToArray();
		}

		/// <summary>
		/// オブジェクト提供要求
		/// </summary>
		/// <returns></returns>
		public ObjectInfo[] GetObjectInfo()
		{
			List<ObjectInfo> list = new List<ObjectInfo>();

			// Reports exactly one entry, carrying mID, an empty string, 8 and two false flags.
			ObjectInfo items = new ObjectInfo(mID, "", 8, this, false, false);
			list.Add(items);

			return list.ToArray();
		}
		#endregion CtrlEventインターフェース
	}
}
