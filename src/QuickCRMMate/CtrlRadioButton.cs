/*
 * Wraps a WinForms RadioButton so it can be placed and edited on a designed screen and then used
 * at run time to show and collect one data field. In design mode the button gets a Delete/Setting
 * context menu and a MoveOpe for dragging, and it reports selection and moves to the main form
 * through SendMessage. In run mode a click can trigger page and grid refresh messages. The caller
 * passes in an ArrayList of PublicDef.stProperty entries, and that list is shared by reference:
 * this class writes its position into the entry with its ID, appends an entry when loaded from
 * XML, and removes an entry by tag when deleted. GetXML and SetXML round-trip the settings, and
 * DownCtrlEvent reuses that round trip to reapply them when the application mode changes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using DALVITIX;

namespace QuickCRMMate
{
	/// <summary>
	/// CtrlRadioButton の概要の説明です。
	/// </summary>
	public class CtrlRadioButton : CtrlBase , DALVITIX.IDBOperater , DALVITIX.ICtrlSelect, DALVITIX.ISelectObj  
	{
		#region "--<constant definition>"
		/// <summary>
		/// Passed as the module tag to every CLog.WriteLine call in this class's catch blocks.
		/// </summary>
		private const string	ModuleName			= "CtrlmRadioButton";
		#endregion
		#region "--<local structure>"
		/// <summary>
		/// Pairs a menu item's Name with its display text; aitem_Click dispatches on the Name, and
		/// CreateMenu turns the name "Spliter" into a separator.
		/// </summary>
		private struct MenuContext
		{
			public string name;
			public string text;
			public MenuContext(string _name ,string _text) 
			{
				name= _name;
				text = _text;
			}
		}
		#endregion
		#region "--<local variable>"
		/// <summary>
		/// Raised from Dispose with null EventArgs; for non-single buttons the shared list entry is
		/// removed only when this event has a subscriber.
		/// </summary>
		public event EventHandler OnDeleteing;
		public event OnRadioButtonEventSeting OnRadioButtonSeting;//コントロールマスタプロパティ
		private RadioButton mRadioButton = null;
		/// <summary>
		/// Replaced in the constructor by the caller's list, so changes here are seen by the caller
		/// and by other buttons sharing it; entries are stProperty values, so edits must be written
		/// back into the list.
		/// </summary>
		private ArrayList alradiobutton = new ArrayList();
		private string mReadField = "";//表示データフィールド名
		private string mUpdateField = "";//更新データフィールド名
		private ContextMenuStrip mcm;
		/// <summary>
		/// True only in design mode; set in the constructor and recomputed on the ChangeAppMode
		/// event.
		/// </summary>
		private bool mEditMode = false;
		/// <summary>
		/// Created only in design mode by CreateMoveOpe and set to null by DeleteMoveOpe;
		/// SelectCtrl and IsSelected treat null as not selectable.
		/// </summary>
		private MoveOpe mmoveope;//移動オペレータ
		
		private ArrayList mlstreadtable = null;//読込みテーブルリスト
		/// <summary>
		/// Filled by GetTableList and handed to the settings dialog as its update table list.
		/// </summary>
		private ArrayList mlstupdatetable = null;//更新テーブルリスト
		private ArrayList mlstlisttable = null;//リストテーブルリスト
		/// <summary>
		/// Array order fixes the menu order: Delete, a separator, then Setting.
		/// </summary>
		private MenuContext[] MenuContent = { new MenuContext("Delete","削除") 
											  ,new MenuContext("Spliter","-") 
											  ,new MenuContext("Setting","設定") 
											};//メニューエレメント

		/// <summary>
		/// Returned by GetSeekID and copied into each UpdateDataItem.
		/// </summary>
		private int mSeekID = 0;
		private int pageid = 0;
		/// <summary>
		/// Page messages on click are sent only when this is greater than 0.
		/// </summary>
		private int mpageindex = 0;
		private int panelid = 0;
		private string pagename = "";
		private string panelname = "";
		private int mID = 0;
		private bool checkgoto = false;
		private bool mustcheck = false;
		private bool cbkeep = false;
		/// <summary>
		/// Configured initial state; SetXML checks for exactly "On", while DisplayData compares it
		/// to "on" ignoring case.
		/// </summary>
		private string onoroff = "";
		/// <summary>
		/// Applied to the button's TabIndex in SetXML; values of 9999 or more turn off TabStop
		/// there.
		/// </summary>
		private int tabindex = 0;//タブインデックス

		/// <summary>
		/// Chooses the Dispose path: non-single buttons also remove their tag's entry from the
		/// shared list.
		/// </summary>
		private bool mIsSingle = false;
		private bool mIsHasPubReadField = false;//共通読込みフィールド有無
		private string mPubReadField = "";//共通読込みフィールド
		private bool mCanEditPubReadField = false;//共通読込みフィールドを編集できるか
		private bool mCanEditReadField = false;//読込みフィールドを編集できるか

				
		/// <summary>
		/// Set from the CreatePanel event's memo.
		/// </summary>
		private string mGrp_ReadTableName = "";//共通読込みフィールド用のテーブル名
		
		public event DALVITIX.CtrlEvent OnCtrlEvent;
		#endregion
		#region "--<Property>"
		/// <summary>
		/// 表示データフィールド名
		/// </summary>
		public string ReadField
		{
			get { return mReadField; }
			set { mReadField = value; }
		}

		/// <summary>
		/// 更新データフィールド名
		/// </summary>
		public string UpdateField
		{
			get { return mUpdateField; }
			set { mUpdateField = value; }
		}

		/// <summary>
		/// ページインデックス
		/// </summary>
		public int PageIndex
		{
			get { return mpageindex; }
			set { mpageindex = value; }
		}

		/// <summary>
		/// シークID
		/// </summary>
		public int SeekID
		{
			get { return mSeekID; }
			set { mSeekID = value; }
		}

		/// <summary>
		/// ページID
		/// </summary>
		public int PageID
		{
			get { return pageid; }
			set { pageid = value; }
		}

		/// <summary>
		/// パネルID
		/// </summary>
		public int PanelID
		{
			get { return panelid; }
			set { panelid = value; }
		}

		/// <summary>
		/// ページ名
		/// </summary>
		public string PageName
		{
			get { return pagename; }
			set { pagename = value; }
		}

		/// <summary>
		/// パネル名
		/// </summary>
		public string PanelName
		{
			get { return panelname; }
			set { panelname = value; }
		}

		/// <summary>
		/// ページ遷移
		/// </summary>
		public bool CheckGoTo
		{
			get { return checkgoto; }
			set { checkgoto = value; }
		}

		/// <summary>
		/// 必須入力チェック
		/// </summary>
		public bool MustCheck
		{
			get { return mustcheck; }
			set { mustcheck = value; }
		}

		/// <summary>
		/// 入力保持
		/// </summary>
		public bool CBKeep
		{
			get { return cbkeep; }
			set { cbkeep = value; }
		}

		/// <summary>
		/// ID
		/// </summary>
		public int ID
		{
			get { return mID; }
			set { mID = value; }
		}

		/// <summary>
		/// on/off
		/// </summary>
		public string OnOrOff
		{
			get { return onoroff; }
			set { onoroff = value; }
		}

		/// <summary>
		/// タブインデックス
		/// </summary>
		public int MTabIndex
		{
			get { return tabindex; }
			set { tabindex = value; }
		}

		/// <summary>
		/// チェック状態文字列
		/// </summary>
		public string CheckStr
		{
			get
			{
				// Reports the live Checked state as "True" or "False".
				if(mRadioButton.Checked)
					return "True";
				else
					return "False";
			}
			set
			{
				// Compared case-insensitively, so "TRUE" checks the button and any other text
				// unchecks it.
				if(value.ToLower().Equals("true"))
					mRadioButton.Checked = true;
				else
					mRadioButton.Checked = false;
			}
		}

		/// <summary>
		/// ラジオボタン文字列
		/// </summary>
		public string LabelTextStr
		{
			// The getter trims spaces, but the setter stores the text as given.
			get { return mRadioButton.Text.Trim(); }
			set { mRadioButton.Text = value; }
		}

		/// <summary>
		/// ラジオボタン位置
		/// </summary>
		public Point RadioButtonPoint
		{
			get { return mRadioButton.Location; }
			set { mRadioButton.Location = value; }
		}

		/// <summary>
		/// 共通読込みフィールド有無
		/// </summary>
		public bool IsHasPubReadField
		{
			get { return mIsHasPubReadField; }
			set { mIsHasPubReadField = value; }
		}

		/// <summary>
		/// 共通読込みフィールド
		/// </summary>
		public string PubReadField
		{
			get { return mPubReadField; }
			set { mPubReadField = value; }
		}

		/// <summary>
		/// 読込みフィールドを編集できるか
		/// </summary>
		public bool CanEditReadField
		{
			get { return mCanEditReadField; }
			set { mCanEditReadField = value; }
		}

		/// <summary>
		/// 共通読込みフィールドを編集できるか
		/// </summary>
		public bool CanEditPubReadField
		{
			get { return mCanEditPubReadField; }
			set { mCanEditPubReadField = value; }
		}
		#endregion
		#region "--<Create Functions>"
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="_parent">呼び出し元親</param>
		/// <param name="_ClickPoint">ポイント</param>
		/// <param name="_alradiobutton">ラジオボタンArraylist</param>
		/// <param name="_radiobuttontag">ラジオボタンタグ</param>
		/// <param name="_issingle">単独タグ</param>
		public CtrlRadioButton(Control _parent,Point _ClickPoint,ArrayList _alradiobutton,int _radiobuttontag,bool _issingle)
		{
			try
			{
				mIsSingle = _issingle;
				alradiobutton = _alradiobutton;
				// The mode is captured once here; later changes arrive through DownCtrlEvent.
				mEditMode = (PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode);

				mRadioButton = new RadioButton();
				mRadioButton.Click += new EventHandler(mRadioButton_Click);
				// The LocationChanged handler is attached before Location is set, so the
				// assignment below already runs the shared list refresh.
				mRadioButton.LocationChanged += new EventHandler(mRadioButton_LocationChanged);
				mRadioButton.Parent = _parent;
				mRadioButton.Location = _ClickPoint;
				Size size = new Size(70, 30);
				mRadioButton.Size =size;
				// AutoSize is switched on after the 70x30 size, so the button is resized to fit
				// its text.
				mRadioButton.AutoSize = true;
				// The integer tag is the key that deleteradiobuttonfromalcheck searches for;
				// SetXML and Dispose cast it back to int.
				mRadioButton.Tag = _radiobuttontag;
				mRadioButton.Font = PublicDef.Context.DefaFont;
				mRadioButton.ForeColor =PublicDef.Context.DefaForeColor;
				// The menu is built before it is attached; in ViewMode CreateMenu leaves it empty.
				CreateMenu();//メニュー作成
				mRadioButton.ContextMenuStrip = mcm;
				mRadioButton.MouseDown +=new MouseEventHandler(mRadioButton_MouseDown);

				// Does nothing outside design mode.
				CreateMoveOpe();//移動オペレータ作成
			} 
			catch(Exception e)
			{
				// Errors are logged and not rethrown, so construction can finish with the button
				// only partly set up.
				CLog.Context.WriteLine(ModuleName,string.Format("Error at CtrlRadioButton, Message:{0}, Source:{1}, TargetSite:{2}", e.Message, e.Source, e.TargetSite));
			}
		}

		/// <summary>
		/// ラジオボタンの位置更新
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mRadioButton_LocationChanged(object sender, EventArgs e)
		{
			// Keeps posleft/postop of this button's list entry in step with every move, including
			// drags done through MoveOpe.
			RefreshRadioButtonLocaltionInAlRadioButton(alradiobutton);//ラジオボタン情報をリストへ格納
		}

		/// <summary>
		/// ラジオボタンマウスダウンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mRadioButton_MouseDown(object sender, MouseEventArgs e)
		{
			// In design mode the control publishes itself as CurCtrlSelect before the synchronous
			// CW_SELECTOBJ message, so the main form's handler can read it.
			mRadioButton.Focus();
			if(mEditMode)
			{
				PublicDef.Context.CurCtrlSelect = this;
				PublicDef.SendMessage(PublicDef.Context.MainFormHandle,PublicDef.WindowsMessage.CW_SELECTOBJ,
					(IntPtr)0,(IntPtr)0);
			}
		}

		/// <summary>
		/// ラジオボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mRadioButton_Click(object sender, EventArgs e)
		{
			// Only the run mode reacts to clicks; design-mode clicks are handled by MouseDown and
			// MoveOpe.
			if(!mEditMode)
			{
				//ページイベント
				if(mpageindex > 0)
				{
					// Both SendMessage calls return only after the main form has handled them;
					// CW_SHOWPANEL is posted, so showing the panel is queued after the data load
					// and grid update.
					PublicDef.SendMessage(PublicDef.Context.MainFormHandle,PublicDef.WindowsMessage.CW_GETDATABASE,
						(IntPtr)mpageindex,(IntPtr)0);//SendMessage
					PublicDef.SendMessage(PublicDef.Context.MainFormHandle,PublicDef.WindowsMessage.CW_UPDATEGRID,
						(IntPtr)mpageindex,(IntPtr)pageid);//SendMessage
					PublicDef.PostMessage(PublicDef.Context.MainFormHandle,PublicDef.WindowsMessage.CW_SHOWPANEL,
						pageid,panelid);//ShowPanel
				}
			}
		}
		#endregion
		#region "--<Utility Functions>"
		/// <summary>
		/// 移動オペレータ動作イベント
		/// </summary>
		/// <param name="_sender"></param>
		/// <param name="_selected"></param>
		private void mmoveope_Onselect(MoveOpe _sender,bool _selected)
		{
			// Selecting through MoveOpe sends CW_MOVING; deselecting sends CW_MOVED.
			if(_selected)
				PublicDef.SendMessage(PublicDef.Context.MainFormHandle,PublicDef.WindowsMessage.CW_MOVING,
					(IntPtr)0,(IntPtr)0);
			else
				PublicDef.SendMessage(PublicDef.Context.MainFormHandle,PublicDef.WindowsMessage.CW_MOVED,
					(IntPtr)0,(IntPtr)0);
		}

		/// <summary>
		/// 移動オペレータ作成
		/// </summary>
		private void CreateMoveOpe()
		{
			if(mEditMode)
			{
				mmoveope = new MoveOpe(mRadioButton,true,true);
				mmoveope.Onselect +=new MoveOpe.OnSelectHandle(mmoveope_Onselect);
			}
		}

		/// <summary>
		/// 移動オペレータ削除
		/// </summary>
		private void DeleteMoveOpe()
		{
			// The null check allows repeated calls, which happen on ChangeAppMode and from
			// Dispose.
			if(mmoveope!=null)
			{
				mmoveope.Dispose();
				mmoveope = null;
				System.GC.Collect();
			}
		}

		/// <summary>
		/// ラジオボタンの チェック処理 
		/// </summary>
		/// <param name="_flag">true:チェック，false:解除</param>
		public void SetCheck(bool _flag)
		{
			mRadioButton.Checked = _flag;
		}
		#endregion
		#region "--<Popup Menu Functions>"
		/// <summary>
		/// ポップアップメニュー作成
		/// </summary>
		private void CreateMenu()
		{
			try
			{
				// Once the menu has items, later calls keep the existing one.
				if(mcm!=null && mcm.Items.Count>0)
					return;
				// The strip is created even in ViewMode, so the control still gets a
				// ContextMenuStrip there, just with no items.
				if(mcm==null)
					mcm = new ContextMenuStrip();//ポップアップメニューの作成
				if(PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode)
					return;
				for(int i=0;i<MenuContent.Length;i++)
				{
					// Each non-separator item's Name is set to the dispatch key that aitem_Click
					// switches on.
					if(MenuContent[i].name!="Spliter")
					{
						ToolStripItem aitem = new ToolStripMenuItem(MenuContent[i].text);
						aitem.Name = MenuContent[i].name;
						mcm.Items.Add(aitem);
						aitem.Click +=new EventHandler(aitem_Click);
					}
					else
					{
						mcm.Items.Add(new ToolStripSeparator());//セパレーター
					}
				}
			}				
			catch(Exception e)
			{
				CLog.Context.WriteLine(ModuleName,string.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}", e.Message, e.Source, e.TargetSite));
			}
		}

		/// <summary>
		/// メニュー選択イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void aitem_Click(object sender, System.EventArgs e)
		{
			try
			{
				ToolStripMenuItem titem = sender as ToolStripMenuItem;
				if(titem==null)
					return;
				string tstr = titem.Name;
				switch(tstr)
				{
					case "Delete":
						ProcDelete();
						break;
					case "Setting":
						// A TabIndex above 9999 is lowered to 9999, the value SetXML treats as the
						// start of no-tab-stop.
						if(mRadioButton.TabIndex > 9999)
							mRadioButton.TabIndex = 9999;
						ProcSetting();
						break;
				}
			}				
			catch(Exception ex)
			{
				CLog.Context.WriteLine(ModuleName,string.Format("Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
			}
		}

		/// <summary>
		/// 削除処理
		/// </summary>
		public void ProcDelete()
		{
			// Deletion is the same as Dispose, including the OnDeleteing notification and the list
			// removal.
			Dispose();
		}

		/// <summary>
		/// ラジオボタン設定画面表示処理
		/// </summary>
		private void ProcSetting()
		{
			try
			{
				// The position is written to the shared list first, so the dialog sees the
				// button's current location.
				RefreshRadioButtonLocaltionInAlRadioButton(alradiobutton);//ラジオボタン情報をリストへ格納
				PropertyRadioButton aContrl = new PropertyRadioButton(alradiobutton,new Point(mRadioButton.Left,mRadioButton.Top));//プロパティ設定画面を開く
				aContrl.RadioButton_Font = mRadioButton.Font;
				aContrl.RadioButton_ForeColor = mRadioButton.ForeColor;
				aContrl.LstUpdateTable = mlstupdatetable;
				aContrl.UpdateFieldName = mUpdateField;
				aContrl.MustCheck = mustcheck;
				aContrl.KeepText = cbkeep;
				// Values pushed through this event are stored whenever the dialog raises it,
				// regardless of the dialog result; after OK, the update field name and mandatory
				// flag are also read back from the dialog.
				aContrl.OnRadioButtonSeting +=new OnRadioButtonEventSeting(OnProcRadioButtonSetEvevt);
				if(aContrl.ShowDialog() == DialogResult.OK)
				{
					mUpdateField = aContrl.UpdateFieldName;
					mustcheck = aContrl.MustCheck;
				}
				aContrl.Dispose();
				aContrl = null;
				System.GC.Collect();
			}
			catch(Exception e)
			{
				CLog.Context.WriteLine(ModuleName,string.Format("Error at ProcSetting, Message:{0}, Source:{1}, TargetSite:{2}", e.Message, e.Source, e.TargetSite));
			}
		}

		/// <summary>
		/// ラジオボタンの位置情報の更新処理
		/// </summary>
		/// <param name="_AlRadioButton">_AlRadioButton</param>
		private void RefreshRadioButtonLocaltionInAlRadioButton(ArrayList _AlRadioButton)
		{
			// An empty or null list leaves nothing to update.
			if((_AlRadioButton==null)||(_AlRadioButton==null)||(_AlRadioButton.Count <=0))
				return;
			for(int i=0;i<_AlRadioButton.Count;i++)
			{
				// Unboxing copies the struct, so the modified copy must be stored back into the
				// list slot; only the first entry whose ID equals mID is updated.
				PublicDef.stProperty apro = (PublicDef.stProperty)_AlRadioButton[i];
				if(this.mID == apro.ID)
				{
					apro.posleft = mRadioButton.Left;
					apro.postop  = mRadioButton.Top;
					_AlRadioButton[i] = apro;
					return;
				}
			}
		}

		/// <summary>
		/// ラジオボタン設定応答イベント
		/// </summary>
		/// <param name="_listview">リストビュー</param>
		/// <param name="_string">コントロールの場所</param>
		/// <param name="_font">フォント</param>
		/// <param name="_point">ポイント</param>
		/// <param name="_procdatatype">求め方</param>
		/// <param name="_readfieldname">表示データ項目名</param>
		/// <param name="_updatefieldname">更新データ項目名</param>
		/// <param name="_checkgoto">ページ遷移</param>
		/// <param name="_mustcheck">必須入力チェック</param>
		/// <param name="_tabindex">タブインデックス</param>
		private void OnProcRadioButtonSetEvevt(ListView _listview,string _string,Font _font,Point _point,int _procdatatype,
			string _readfieldname,string _updatefieldname,bool _checkgoto,bool _mustcheck,int _tabindex,bool _cbkeep,
			bool _ishaspubreadfield,string _pubreadfield,bool _editreadfield,bool _editpubreadfield)
		{
			// Stores the page-transition, mandatory, tab index, keep, and common-read-field
			// settings; the tab index reaches the button's TabIndex only on the next SetXML.
			checkgoto = _checkgoto;
			mIsHasPubReadField = _ishaspubreadfield;
			mustcheck = _mustcheck;
			tabindex = _tabindex;
			cbkeep = _cbkeep;
			mPubReadField = _pubreadfield;
			mCanEditReadField = _editreadfield;
			mCanEditPubReadField = _editpubreadfield;
		}

		/// <summary>
		/// ラジオボタン情報追加処理
		/// </summary>
		/// <param name="_posleft">横位置</param>
		/// <param name="_postop">縦位置</param>
		/// <param name="_text">ラジオボタン文字列</param>
		/// <param name="_pagename">ページ名</param>
		/// <param name="_panelname">パネル名</param>
		/// <param name="_forecolor">文字色</param>
		/// <param name="_font">フォント</param>
		/// <param name="_checkboxtag">チェックボタンタグ</param>
		/// <param name="_readfieldname">表示データ項目名</param>
		/// <param name="_updatefieldname">更新データ項目名</param>
		/// <param name="_onoroff">on/off</param>
		/// <param name="_tabindex">タブインデックス</param>
		/// <param name="_id">ID</param>
		private void AddDataToAlRadioButton(int _posleft,int _postop,string _text,string _pagename, string _panelname,
			Color _forecolor,Font _font,int _checkboxtag,string _readfieldname,string _updatefieldname,bool _onoroff,int _tabindex,int _id)
		{
			// Builds a new entry and appends it without checking for an existing one with the same
			// ID; the ChangeAppMode branch removes the extra entry that its own SetXML call adds.
			PublicDef.stProperty stpro=new PublicDef.stProperty();
			stpro.text=_text;
			stpro.forecolor=_forecolor;
			stpro.font=_font;
			stpro.tag=_checkboxtag;
			stpro.pagename =_pagename;
			stpro.panelname=_panelname;
			stpro.readfieldname=_readfieldname;
			stpro.updatefieldname = _updatefieldname;
			stpro.OnOrOff = _onoroff;
			stpro.tabindex = _tabindex;
			stpro.ID = _id;
			stpro.posleft = _posleft;
			stpro.postop = _postop;
			// The list is created here only if the constructor was given null.
			if(alradiobutton==null)
				alradiobutton		= new ArrayList();
			alradiobutton.Add(stpro);
		}

		/// <summary>
		/// ラジオボタンをリストから削除
		/// </summary>
		/// <param name="_radiobuttontag"></param>
		private void deleteradiobuttonfromalcheck(int _radiobuttontag)
		{
			// Walks from the end and removes one entry whose tag matches, then stops; if no entry
			// matches, the list is unchanged.
			for(int i= alradiobutton.Count-1;i>=0;i--)
			{
				if(((PublicDef.stProperty)alradiobutton[i]).tag==_radiobuttontag)
				{
					alradiobutton.Remove(alradiobutton[i]);
					return;
				}
			}
		}
		#endregion
		#region "--XML Functions"
		/// <summary>
		/// XML生成処理
		/// </summary>
		/// <returns>XMLノード</returns>
		public XmlNode GetXML()
		{
			// Writes a node named "RadioButton", the only name SetXML accepts; booleans are
			// written as "1"/"0" and read back by comparing to 1.
			XMLNodeOpe aope = new XMLNodeOpe("RadioButton");
			XmlNode root = aope.RootNode;
			aope.AddChildNode(root, "LEFT"		        ,mRadioButton.Left.ToString());
			aope.AddChildNode(root, "TOP"		        ,mRadioButton.Top.ToString());
			aope.AddChildNode(root, "WIDTH"		        ,mRadioButton.Width.ToString());
			aope.AddChildNode(root, "HEIGHT"	        ,mRadioButton.Height.ToString());
			aope.AddChildNode(root, "FORECOLOR"         ,mRadioButton.ForeColor);
			aope.AddChildNode(root, "BACKCOLOR"         ,mRadioButton.BackColor);
			aope.AddChildNode(root, "CAPTION"           ,mRadioButton.Text);
			aope.AddChildNode(root, "FONT"				,mRadioButton.Font);
			aope.AddChildNode(root, "TAG"				,mRadioButton.Tag.ToString());
			aope.AddChildNode(root, "READFIELDNAME"     ,mReadField);
			aope.AddChildNode(root, "UPDATEFIELDNAME"   ,mUpdateField);
			aope.AddChildNode(root, "PAGENAME",pagename.Trim());
			aope.AddChildNode(root, "PAGEID",pageid.ToString());
			aope.AddChildNode(root, "PANELNAME",panelname.Trim());
			aope.AddChildNode(root, "PANELID",panelid.ToString());
			aope.AddChildNode(root, "RADIOBUTTONID",mID.ToString());
			// Saves the configured on/off string, not the current Checked state.
			aope.AddChildNode(root, "ONOROFF"			,onoroff.ToString());
			aope.AddChildNode(root, "TABINDEX"			,tabindex.ToString());
			aope.AddChildNode(root, "CBKEEP",cbkeep?"1":"0");//入力保持	
			aope.AddChildNode(root, "ISHASPUBREADFIELD",mIsHasPubReadField?"1":"0");//共通読込みフィールド有無
			aope.AddChildNode(root, "PUBREADFIELD",mPubReadField);//共通読込みフィールド
			aope.AddChildNode(root, "CANEDITPUBREADFIELD",mCanEditPubReadField?"1":"0");//共通読込みフィールドを編集できるか
			aope.AddChildNode(root, "CANEDITREADFIELD",mCanEditReadField?"1":"0");//読込みフィールドを編集できるか

			return root;
		}

		/// <summary>
		/// XMLノードから設定情報を読み込む
		/// </summary>
		/// <param name="_root">XMLルートノード</param>
		/// <param name="_parent">親Control</param>
		public void SetXML(XmlNode _root,Control _parent)
		{
			try
			{
				// A node with any other name is ignored and nothing changes.
				if(!(_root.Name.Equals("RadioButton")))
					return;
				mRadioButton.Left = XMLOperate.Context.ReadValue(_root["LEFT"]); 
				mRadioButton.Top = XMLOperate.Context.ReadValue(_root["TOP"]); 

				mRadioButton.Size = new Size(XMLOperate.Context.ReadValue(_root["WIDTH"]),XMLOperate.Context.ReadValue(_root["HEIGHT"])); 
				
				mRadioButton.ForeColor = XMLOperate.Context.ReadColor(_root["FORECOLOR"]);
				mRadioButton.BackColor = XMLOperate.Context.ReadColor(_root["BACKCOLOR"]);
				mRadioButton.Text = XMLOperate.Context.ReadText(_root["CAPTION"]);
				mRadioButton.Font = XMLOperate.Context.ReadFont(_root["FONT"]);
				// Tag becomes the integer from ReadValue, which the AddDataToAlRadioButton call
				// below and Dispose cast back to int.
				mRadioButton.Tag = XMLOperate.Context.ReadValue(_root["TAG"]);
				mReadField = XMLOperate.Context.ReadText(_root["READFIELDNAME"]);
				mUpdateField = XMLOperate.Context.ReadText(_root["UPDATEFIELDNAME"]);
				pageid = XMLOperate.Context.ReadValue(_root["PAGEID"]);
				pagename = XMLOperate.Context.ReadText(_root["PAGENAME"]);
				panelid = XMLOperate.Context.ReadValue(_root["PANELID"]); 
				panelname = XMLOperate.Context.ReadText(_root["PANELNAME"]);
				mID = XMLOperate.Context.ReadValue(_root["RADIOBUTTONID"]); 
				mRadioButton.Width = XMLOperate.Context.ReadValue(_root["WIDTH"]); 
				mRadioButton.Height = XMLOperate.Context.ReadValue(_root["HEIGHT"]); 
				onoroff= XMLOperate.Context.ReadText(_root["ONOROFF"]);
				tabindex = XMLOperate.Context.ReadValue(_root["TABINDEX"]);//タブインデックス
				cbkeep = (XMLOperate.Context.ReadValue(_root["CBKEEP"]) == 1 ? true : false);//入力保持
				mIsHasPubReadField = (XMLOperate.Context.ReadValue(_root["ISHASPUBREADFIELD"]) == 1 ? true : false);//共通読込みフィールド有無
				mPubReadField = XMLOperate.Context.ReadText(_root["PUBREADFIELD"]);//共通読込みフィールド
				mCanEditPubReadField = (XMLOperate.Context.ReadValue(_root["CANEDITPUBREADFIELD"]) == 1 ? true : false);//共通読込みフィールドを編集できるか
				mCanEditReadField = (XMLOperate.Context.ReadValue(_root["CANEDITREADFIELD"]) == 1 ? true : false);//読込みフィールドを編集できるか

				// Raises the global MaxID so later RemakeID calls do not reuse a loaded ID; for
				// example, loading IDs 3 and 7 leaves MaxID at 7, and RemakeID then gives 8.
				if(mID > PublicDef.Context.MaxID)
					PublicDef.Context.MaxID = mID;
				// The Checked state is reset from the stored string, and only an exact "On" checks
				// the button.
				mRadioButton.Checked = (onoroff=="On"?true:false);
				mRadioButton.TabIndex = tabindex;
				// A TabIndex of 9999 or more disables tab navigation; lower values leave TabStop
				// as it already was.
				if(mRadioButton.TabIndex >= 9999)//9999以上はタブキーで遷移しない
					mRadioButton.TabStop = false;
				// Registers the loaded button in the shared list, using the Checked value just
				// derived from onoroff.
				AddDataToAlRadioButton(mRadioButton.Left,
					mRadioButton.Top,
					mRadioButton.Text,
					pagename,
					panelname,
					mRadioButton.ForeColor,
					mRadioButton.Font,
					(int)mRadioButton.Tag,
					mReadField,
					mUpdateField,
					(bool)mRadioButton.Checked,
					tabindex,
					mID);
			}
			catch(Exception e)
			{
				CLog.Context.WriteLine(ModuleName,string.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}", e.Message, e.Source, e.TargetSite));
			}
		}
		#endregion
		#region "--IDBOperater 実装"
		public void Dispose()
		{
			// Order matters: MoveOpe is released first, then listeners are told, then the list
			// entry is removed by tag, and the button is disposed last.
			DeleteMoveOpe();//移動オペレータ削除
			if(!mIsSingle)//単独タグではないとき
			{
				if(OnDeleteing!=null)
				{
					OnDeleteing(this,null);
					deleteradiobuttonfromalcheck((int)mRadioButton.Tag);
				}
			}
			// A single button raises OnDeleteing but leaves the shared list untouched.
			if(mIsSingle && OnDeleteing!=null)
				OnDeleteing(this,null);
			mRadioButton.Dispose();
			System.GC.SuppressFinalize(this);//ガベージコレクションによるオブジェクト破棄を防止（2回削除したときのエラー防止）
		}

		public Control GetControl()
		{
			return mRadioButton;
		}

		/// <summary>
		/// デフォルトのLabelTextStr取得処理
		/// </summary>
		/// <returns>デフォルトのLabelTextStr</returns>
		public string GetLabelTextStr()
		{
			return mRadioButton.Text;
		}

		/// <summary>
		/// 表示処理
		/// </summary>
		/// <param name="updateitem">アップデートするデータ</param>
		public void DisplayData(DisplayDataItem updateitem)
		{
			// Starts as false and becomes true only when a valid row and an update field name are
			// present; otherwise the on/off default decides the state.
			bool flag = false;
			if(updateitem!=null && updateitem.RowIndex >= 0)
			{
				// An out-of-range row is clamped to the last CSV row; for example, row 10 with 5
				// rows becomes row 4.
				if(updateitem.RowIndex >= PublicDef.Context.LstCSVData.Count)
					updateitem.RowIndex = PublicDef.Context.LstCSVData.Count - 1;
				if(!string.IsNullOrEmpty(mUpdateField))
				{				
					flag = true;
					
					try
					{
						// The button is checked when the row's field value equals its caption,
						// ignoring case and surrounding spaces (" Yes " matches "yes"); a mismatch
						// does not uncheck it, and lookup errors are ignored.
						if(PubFunction.Context.GetOneFieldData(updateitem.RowIndex,UpdateField).Trim().ToLower() == mRadioButton.Text.Trim().ToLower())
							mRadioButton.Checked = true;
					}
					catch
					{}
				}
			}
			if(!flag )
			{
				if(onoroff.ToLower().Equals("on"))
					mRadioButton.Checked = true;
				else
					mRadioButton.Checked = false;
			}
		}

		/// <summary>
		/// 更新情報のオブジェクト配列を返す。
		/// </summary>
		/// <returns>更新情報のオブジェクト配列</returns>
		public UpdateDataItem[] GetUpdateDataItems()
		{
			List<UpdateDataItem> list = new List<UpdateDataItem>();
			// Produces zero or one item: one only when an update field is set and the button is
			// checked, and its value is the trimmed caption.
			if (!string.IsNullOrEmpty(mUpdateField)&&mRadioButton.Checked)
			{
				UpdateDataItem item = new UpdateDataItem(mUpdateField, mRadioButton.Text.Trim(),UpdateDataItem.ItemType.String,-1);
				item.ID = mID;
				item.TextStr = mRadioButton.Text.Trim();
				item.SeekID = mSeekID;
				list.Add(item);
			}
			return list.ToArray();
		}

		/// <summary>
		/// テーブル情報返却処理
		/// </summary>
		/// <param name="lsttable">テーブル情報クラス</param>
		public void GetTableList(GetTableList lsttable)
		{
			// Keeps references to the caller's lists rather than copying them.
			mlstreadtable = lsttable.LstReadTable;
			mlstupdatetable = lsttable.LstUpdateTable;
			mlstlisttable = lsttable.LstListTable;
		}

		/// <summary>
		/// データテーブルのシーク情報を取得する。
		/// </summary>
		/// <returns>データテーブルのシーク行</returns>
		public int GetSeekID()
		{
			return mSeekID;
		}
		#endregion
		#region "--<IDBOperater 実装>"
		/// <summary>
		/// コントロールを選択状態にする
		/// </summary>
		/// <param name="_value">選択状態</param>
		public void SelectCtrl(bool _value)
		{
			// Does nothing when there is no MoveOpe, as in run mode or after the tab-selected
			// branch of ChangeAppMode.
			if(mmoveope==null)
				return;
			if(_value&& !mmoveope.IsSelected)
			{
				this.mmoveope.SetSelect(true);
			}
			else if(!_value && mmoveope.IsSelected)
			{
				mmoveope.SetSelect(false);
			}
		}

		/// <summary>
		/// コントロールが選択状態かどうか
		/// </summary>
		/// <returns>選択状態</returns>
		public bool IsSelected()
		{
			if(mmoveope!=null)return mmoveope.IsSelected;
			return false;
		}

		/// <summary>
		/// コントロールのIDの再設定
		/// </summary>
		public void RemakeID()
		{
			// Takes the next value of the global counter, so the new ID is one above the highest
			// one loaded or issued so far.
			PublicDef.Context.MaxID += 1;
			mID = PublicDef.Context.MaxID;
		}
		#endregion
		#region "--<IDownCtrlTable 実装>"

		/// <summary>
		/// タブ制御イベント
		/// </summary>
		/// <param name="EventNo"> DALVITIX.EVENT.XYZ</param>
		/// <param name="type">型</param>
		/// <param name="memoinfo">DALVITIX.EventMenutInfo</param>
		/// <param name="sendobjtype">0:ctrlbase , 1:ctrltab</param>
		/// <param name="sendobj">対応する Ctrl</param>
		public void DownCtrlEvent(int EventNo, System.Type type, object memoinfo, int sendobjtype ,object sendobj)
		{
			switch(EventNo)
			{
				case DALVITIX.Event.ChangeAppMode:
					// The edit mode is recomputed, then the control's XML is reapplied through
					// SetXML; this also resets Checked from onoroff.
					mEditMode = (PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode);
					// SetXML appends a new list entry, so the count is noted first and the entry
					// at that index is removed; for example, with 4 entries SetXML adds one at
					// index 4, and RemoveAt(4) drops it.
					int count = (alradiobutton==null)?0:alradiobutton.Count;
					this.SetXML(this.GetXML(),this.GetControl().Parent);
					if(alradiobutton!=null && alradiobutton.Count>count)
						alradiobutton.RemoveAt(count);
					if(sendobjtype==1)//タブが選択中のときはメニュー解除
					{
						// When sendobjtype is 1 (a tab is selected), the menu and MoveOpe are
						// detached; otherwise they are rebuilt, and CreateMenu keeps an existing
						// filled menu.
						mRadioButton.ContextMenuStrip = null;
						DeleteMoveOpe();
					}
					else//タブが選択中以外のときはメニュー追加
					{
						CreateMenu();//メニュー作成
						mRadioButton.ContextMenuStrip = mcm;
						CreateMoveOpe();//移動オペレータ作成
					}
					break;
					
				case DALVITIX.Event.MoveCtrlAligenRange:
					// The memo must be a clsTblEventMeno; a null memo ends handling with no
					// selection change.
					PublicDef.clsTblEventMeno evmemo = (PublicDef.clsTblEventMeno)memoinfo;
					if(evmemo == null)
						return;
					// When the drag rectangle takes in this control, UpdateObjSelect is raised to
					// the parent through OnCtrlEvent.
					if(PubFunction.Context.ProcMouseDragRectange(sendobj,this,evmemo.IsCreatePanel))
						OnCtrlEvent(DALVITIX.Event.UpdateObjSelect,null,memoinfo,-1,this);
					break;
				case DALVITIX.Event.ClearAllCtrlSelect: 
					SelectCtrl(false);
					break;
				case DALVITIX.Event.CreatePanel:
					// CreatePanel only records the group read table name from the memo.
					PublicDef.clsTblEventMeno csvmemo = (PublicDef.clsTblEventMeno)memoinfo;
					if(csvmemo!=null)
					{
						this.mGrp_ReadTableName = csvmemo.Grp_ReadTableName;
					}
					break;
				default:
					break;
			}
		}
		#endregion
		#region "<ObjSelect 実装>"
		/// <summary>
		/// 情報を取得
		/// </summary>
		/// <returns></returns>
		public ObjectDataItem[] GetObjectDataItems()
		{
			List<DALVITIX.ObjectDataItem> list = new List<DALVITIX.ObjectDataItem>();
			// Returns one item with the ID and trimmed caption when checked, or an empty array
			// otherwise.
			if(mRadioButton.Checked)
			{
				DALVITIX.ObjectDataItem oitem = new DALVITIX.ObjectDataItem(mID,mRadioButton.Text.Trim());
				list.Add(oitem);
			}
			return list.ToArray();
		}
		/// <summary>
		/// 情報を取得
		/// </summary>
		/// <returns></returns>
		public ObjectInfo[] GetObjectInfo()
		{
			List<ObjectInfo> list = new List<ObjectInfo>();
			// Always returns exactly one entry describing this control, using the untrimmed
			// caption.
			DALVITIX.ObjectInfo oinfo = new DALVITIX.ObjectInfo(mID,this.mRadioButton.Text,DALVITIX.ObjectType.RadioButton,this,false,false);
			list.Add(oinfo);
			return list.ToArray();
		}
		/// <summary>
		/// 情報を取得
		/// </summary>
		/// <returns></returns>
		public GetObjInfo[] GetlstObj()
		{
			List<GetObjInfo> list = new List<GetObjInfo>();
			DALVITIX.GetObjInfo oitem = new DALVITIX.GetObjInfo(mID,this);
			list.Add(oitem);
			return list.ToArray();
		}
		/// <summary>
		/// フォーカスを位置		
		/// </summary>
		/// <param name="_id"></param>
		public void SetObjFocus(int _id)
		{
			// Focuses the button only when the requested ID is this control's ID.
			if(mID == _id)
				this.mRadioButton.Focus();
		}
		#endregion
	}
}
