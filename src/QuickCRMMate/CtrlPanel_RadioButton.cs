/*
 * Implements a designer group control: a bordered Panel that holds CtrlRadioButton children, plus
 * a caption label (CtrlLabelUsua) placed above or to the left of it on the same parent. Children
 * are rebuilt from a settings dialog's ListView or from a list of stProperty records, and each
 * rebuild also refills AlRadioButton, which is handed to every child constructor and to the
 * PropertyRadioButton dialog. GetXML and SetXML save and restore the panel settings and each
 * child's XML. Data, copy, selection and down-events are mostly forwarded to every element of
 * mChilds. In design mode the control also owns a context menu and a MoveOpe for dragging and
 * selection, which DownCtrlEvent removes or recreates when the mode changes. GetUpdateDataItems
 * records each child's check state in lstKeep, and DisplayData reapplies that record when CBKEEP
 * is on, so a save must come before a display for the kept state to be restored.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DALVITIX;

namespace QuickCRMMate
{
	public class CtrlPanel_RadioButton : CtrlBase, ICtrlSelect, IDBOperater, IPanelContentCopy, ICopyOperation, ISelectObj
	{
		/// <summary>
		/// Module tag passed to CLog, so every error caught in this class is logged under one name.
		/// </summary>
		private const string ModuleName = "CtrlPanel_RadioButton";
		
		public int PageIndex
		{
			get { return mpageindex; }
			set { mpageindex = value; }
		}
		
		public int ID
		{
			get { return mID; }
			set { mID = value; }
		}

		public int SeekID
		{
			get { return mSeekID; }
			set { mSeekID = value; }
		}

		/// <summary>
		/// Describes one menu entry by its item Name and display text, with optional sub-entries;
		/// the two-argument constructor sets an empty Child array, so the Child.Length checks in
		/// CreateMenu never see null.
		/// </summary>
		private struct MenuContext
		{
			public string name;
			public string text;
			public MenuContext[] Child;

			public MenuContext(string _name, string _text)
			{
				name = _name; text = _text; Child = new MenuContext[0];
			}

			public MenuContext(string _name, string _text, MenuContext[] _child)
			{
				name = _name; text = _text; Child = _child;
			}
		}

		public string mPanelName
		{
			get { return mpanelname; }
			set { mpanelname = value; }
		}
		
		/// <summary>
		/// The setter pushes the flag into each CtrlRadioButton that exists now; children created
		/// later get the flag through CreateRadioButtonList's parameter instead.
		/// </summary>
		public bool IsHasPubReadField
		{
			set
			{
				mIsHasPubReadField = value;
				ChangeChildsIsHasPubField(mIsHasPubReadField);
			}
			get
			{
				return mIsHasPubReadField;
			}
		}
		
		/// <summary>
		/// The getter trims, but the setter stores the value as given, so any leading spaces added
		/// by the NumLblLen padding are not returned here.
		/// </summary>
		public string LabelTextStr
		{
			set { mLabel.LabelText = value; }
			get { return mLabel.LabelText.Trim(); }
		}
		
		public string UpdateField
		{
			set { mUpdateField = value; }
			get { return mUpdateField; }
		}
		
		public CtrlLabelUsua MLabel
		{
			get { return mLabel; }
		}
		
		/// <summary>
		/// Left-pads the label control's Text with spaces up to the given length, e.g. text "Name"
		/// (4 chars) and length 7 gives "   Name". When the length is smaller than the trimmed
		/// text, the text is left as it is. The padding is computed from the trimmed text, so
		/// setting the value again does not add more spaces.
		/// </summary>
		public int NumLblLen
		{
			set
			{
				mNumLblLen = value;
				if(NumLblLen >= mLabel.GetControl().Text.Trim().Length)
				{
					mLabel.GetControl().Text = new string(' ',NumLblLen - mLabel.GetControl().Text.Trim().Length) + mLabel.GetControl().Text.Trim();
				}
			}
			get { return mNumLblLen; }
		}
		
		/// <summary>
		/// The panel is the container of the radio buttons; the caption label is a sibling on the
		/// same parent, and mPanel_ParentChanged keeps that parent in sync.
		/// </summary>
		Panel mPanel;
		CtrlLabelUsua mLabel;
		
		ContextMenuStrip mcm;
		/// <summary>
		/// True only in design mode; it controls whether MouseDown selects this control and whether
		/// a MoveOpe is created.
		/// </summary>
		bool mEditMode;
		/// <summary>
		/// Reset to the origin on right-click and handed to PropertyRadioButton as the starting
		/// point for new buttons.
		/// </summary>
		Point mClickPoint = new Point(0,0);
		/// <summary>
		/// Exists only in edit mode and is null otherwise, so SelectCtrl and IsSelected check for
		/// null first.
		/// </summary>
		MoveOpe mmoveope;
		/// <summary>
		/// Child controls, in practice CtrlRadioButton instances; a child's index in this list is
		/// the value that SetCheck and GetNumRadioButtonCheck use.
		/// </summary>
		ArrayList mChilds;
		
		/// <summary>
		/// Item names are matched in aitem_Click; an entry named "Spliter" becomes a separator and
		/// gets no click handler.
		/// </summary>
		MenuContext[] MenuContent = new MenuContext[]
		{
			new MenuContext("Delete","削除"),
			new MenuContext("Change","形式変更"),
			new MenuContext("Spliter","-"),
			new MenuContext("Setting","設定")
		};
		
		MenuContext[] TopMenuContent = new MenuContext[]
		{
			new MenuContext("NewPanel","パネルの作成"),
			new MenuContext("NewLable","ラベルの作成"),
			new MenuContext("NewPictureBox","イメージの作成"),
			new MenuContext("NewJobSelector","ジョブ選択の作成"),
			new MenuContext("NewGrid","表の作成")
		};

		int mpageindex;
		int mID;
		int mSeekID = 0;
		string mpanelname = "";
		bool mIsHasPubReadField;
		string mUpdateField = "";
		int mNumLblLen = 0;
		
		public event EventHandler OnDeleteing;
		
		/// <summary>
		/// One stProperty per created child, holding its position, text, tag index and ID;
		/// CreateRadioButtonList keeps it in the same order as the radio children in mChilds.
		/// </summary>
		ArrayList AlRadioButton = new ArrayList();
		/// <summary>
		/// The three table lists come from GetTableList and are passed on to every child created
		/// afterwards.
		/// </summary>
		ArrayList mlstreadtable;
		ArrayList mlstupdatetable;
		ArrayList mlstlisttable;
		bool mCheckGoto = false;
		bool mMustCheck = false;
		/// <summary>
		/// Snapshot of (child ID, checked) pairs taken by GetUpdateDataItems and read by
		/// DisplayData and CheckOnlyOne.
		/// </summary>
		List<stkeepcheck> lstKeep = new List<stkeepcheck>();
		/// <summary>
		/// 0 places the label above the panel; any other value places it to the left.
		/// </summary>
		int mlblAlign = 1;
		bool mCbkeep = false;
		string mPubReadField = "";
		bool mCanEditPubReadField = false;
		bool mCanEditReadField = false;
		string mGrp_ReadTableName = "";
		/// <summary>
		/// One saved check state, keyed by the child's ID rather than by its index.
		/// </summary>
		public struct stkeepcheck
		{
			public int id;
			public bool check;
		}
		
		/// <summary>
		/// Builds a 300x30 bordered panel at the given point, with its menu and MoveOpe, then the
		/// caption label. The label takes a new ID by incrementing the global MaxID. TabIndex 9999
		/// with TabStop off is the starting state that SetXML also uses. Exceptions are logged, not
		/// rethrown, so a failure leaves a partly built object.
		/// </summary>
		public CtrlPanel_RadioButton(Control _parent, Point _point)
		{
			try
			{
				mChilds = new ArrayList();
				AlRadioButton = new ArrayList();
				mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
				
				mPanel = new Panel();
				mPanel.Parent = _parent;
				mPanel.Location = _point;
				mPanel.Size = new System.Drawing.Size(300,30);
				mPanel.BorderStyle = BorderStyle.FixedSingle;
				CreateMenu();
				mPanel.ContextMenuStrip = mcm;
				CreateMoveOpe();
				mPanel.TabIndex = 9999;
				mPanel.TabStop = false;
				mPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(mPanel_MouseDown);
				mPanel.ParentChanged += new System.EventHandler(mPanel_ParentChanged);
				mPanel.LocationChanged += new System.EventHandler(mPanel_LocationChanged);
				mPanel.Move += new System.EventHandler(mPanel_Move);
				
				mLabel = new CtrlLabelUsua(_parent,_point,false,false,false);
				PublicDef.Context.MaxID += 1;
				mLabel.ID = PublicDef.Context.MaxID;
				mLabel.LabelText = "";
				mLabel.GetControl().Font = PublicDef.Context.DefaFont;
				// Must run after the panel location is set, because ReSetLabelAlign reads the
				// panel's Left and Top.
				ReSetLabelAlign(mlblAlign);
				
			}
			catch(Exception ex)
			{
				CLog.Context.WriteLine(ModuleName,string.Format("Error at CtrlPanel_RadioButton, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
			}
		}
		
		/// <summary>
		/// Move and LocationChanged both reposition the label so that it follows the panel.
		/// </summary>
		void mPanel_Move(object sender, EventArgs e)
		{
			ReSetLabelAlign(mlblAlign);
		}
		
		void mPanel_LocationChanged(object sender, EventArgs e)
		{
			ReSetLabelAlign(mlblAlign);
		}
		
		/// <summary>
		/// The label lives on the panel's parent, not inside the panel, so moving the panel to a
		/// new parent has to move the label as well.
		/// </summary>
		void mPanel_ParentChanged(object sender, EventArgs e)
		{
			mLabel.GetControl().Parent = mPanel.Parent;
		}

		/// <summary>
		/// Passes a child's event up to this control's subscribers; it does nothing when there are
		/// none.
		/// </summary>
		private void ProcOnCtrlEvent(int EventNo, Type type, object memoinfo,
                                     int sendobjtype, object sendobj)
		{
			if (OnCtrlEvent != null)
				OnCtrlEvent(EventNo, type, memoinfo, sendobjtype, sendobj);
		}
		
		/// <summary>
		/// A right-click resets mClickPoint. In edit mode any button makes this the current
		/// selection and sends message 1544 to the main form window.
		/// </summary>
		void mPanel_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				mClickPoint = new Point(0, 0);
			if (mEditMode)
			{
				PublicDef.Context.CurCtrlSelect = this;
				PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1544, (IntPtr)0, (IntPtr)0);
			}
		}
		
		/// <summary>
		/// Tells the main form about selection changes, with message 1542 when selected and 1543
		/// when deselected.
		/// </summary>
		void mmoveope_Onselect(MoveOpe _sender, bool _selected)
		{
			if (_selected)
				PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1542, (IntPtr)0, (IntPtr)0);
			else
				PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1543, (IntPtr)0, (IntPtr)0);
		}
		
		/// <summary>
		/// The layout comes from the mlblAlign field, not from _Align, so callers must set the
		/// field first. Example: panel at (100,50) with a 60x20 label gives (100,28) for align 0
		/// and (38,54) for any other value.
		/// </summary>
		public void ReSetLabelAlign(int _Align)
		{
			if (mlblAlign == 0)
			{
				mLabel.LabelLeft   = GetControl().Left;
				mLabel.LabelTop    = GetControl().Top - mLabel.GetControl().Height - 2;
			}
			else
			{
				mLabel.LabelLeft   = GetControl().Left - mLabel.GetControl().Width - 2;
				mLabel.LabelTop    = GetControl().Top + 4;
			}
		}
		
		/// <summary>
		/// Only CtrlRadioButton children are updated; other elements are skipped.
		/// </summary>
		public void ChangeChildsIsHasPubField(bool _flag)
		{
			for(int i = 0; i < mChilds.Count; i++)
			{
				CtrlRadioButton obj = mChilds[i] as CtrlRadioButton;
				if (obj != null)
				{
					obj.IsHasPubReadField = _flag;
				}
			}

		}
		
		/// <summary>
		/// checktext must be a decimal index into mChilds. Only that child is set to "True"; the
		/// others are not changed here.
		/// </summary>
		public void SetCheck(string checktext)
		{
			CtrlRadioButton obj = mChilds[Convert.ToInt32(checktext)] as CtrlRadioButton;
			if (obj != null)
				obj.CheckStr = "True";
		}
		
		/// <summary>
		/// Returns the index of the last child whose CheckStr is "true" in any case, or "0" when
		/// none is checked, the same value as when the first child is checked.
		/// </summary>
		public string GetNumRadioButtonCheck()
		{
			string checktext = "0";
			for(int i = 0; i < mChilds.Count; i++)
			{
				CtrlRadioButton obj = mChilds[i] as CtrlRadioButton;
				if (obj != null)
				{
					if (obj.CheckStr.ToLower().Equals("true"))
					{
						checktext = i.ToString();
					}
				}

			}
			
			return checktext;
		}
		
		/// <summary>
		/// Produces one stProperty per child, in order. Children that are not radio buttons still
		/// add a default record, and unchecked children keep the struct's default on/off values.
		/// </summary>
		public ArrayList GetRadioButtonAlObj()
		{
			ArrayList alobj = new ArrayList();
			if (mChilds.Count <= 0)
				return alobj;
			
			for(int i = 0; i < mChilds.Count; i++)
			{
				PublicDef.stProperty stpro = new PublicDef.stProperty();
				CtrlRadioButton obj = mChilds[i] as CtrlRadioButton;
				if (obj != null)
				{
					stpro.text = obj.GetControl().Text;
					if(obj.CheckStr.ToLower().Equals("true"))
					{
						stpro.on_off= "On";
						stpro.OnOrOff = true;
					}
						
				}
				
				alobj.Add(stpro);
			}
			
			return alobj;
		}
		
		/// <summary>
		/// Only in edit mode; the selection callback forwards selection changes to the main form.
		/// </summary>
		void CreateMoveOpe()
		{
			try
			{
				if (mEditMode)
				{
					mmoveope = new MoveOpe(this.mPanel, true, true);
					mmoveope.Onselect += new MoveOpe.OnSelectHandle(mmoveope_Onselect);
				}
			}
			catch(Exception ex)
			{
				CLog.Context.WriteLine(ModuleName,string.Format("Error at CreateMoveOpe, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
			}
		}
		
		/// <summary>
		/// Disposes and nulls the MoveOpe, so IsSelected and SelectCtrl treat the control as having
		/// none.
		/// </summary>
		void DeleteMoveOpe()
		{
			if (mmoveope != null)
			{
				mmoveope.Dispose();
				mmoveope = null;
				GC.Collect();
			}
		}
		
		/// <summary>
		/// Builds the menu once; later calls return early while it has items. In view mode the strip
		/// stays empty so no design actions are offered.
		/// </summary>
		void CreateMenu()
		{
			try
			{
				if (mcm != null && mcm.Items.Count > 0)
					return;
				if (mcm == null)
					mcm = new ContextMenuStrip();
				// The strip is created before the view-mode return, so mPanel always gets a
				// non-null ContextMenuStrip.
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
						// Sub-items are wired to the same aitem_Click, so their names must not
						// clash with top-level names.
						if (MenuContent[i].Child.Length > 0)
						{
							for (int j = 0; j < MenuContent[i].Child.Length; j++)
							{
								if (MenuContent[i].Child[j].name != "Spliter")
								{
									ToolStripItem item = new ToolStripMenuItem(MenuContent[i].Child[j].text);
									item.Name = MenuContent[i].Child[j].name;
									(aitem as ToolStripMenuItem).DropDownItems.Add(item);
									item.Click += new EventHandler(aitem_Click);
								}
								else
									(aitem as ToolStripMenuItem).DropDownItems.Add(new ToolStripSeparator());
							}
						}
					}
					else
					{
						mcm.Items.Add(new ToolStripSeparator());
					}
				}
			}
			catch(Exception ex)
			{
				CLog.Context.WriteLine(ModuleName,string.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
			}
		}
		
		void mcm_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ContextMenuStrip mcm = sender as ContextMenuStrip;
			if (mcm == null)
				return;
			foreach (ToolStripItem item in mcm.Items)
			{
				ToolStripMenuItem tsmi = item as ToolStripMenuItem;

				if (tsmi == null)
				{
					continue;
				}
			}
		}
		
		/// <summary>
		/// Dispatches on the clicked item's Name. "Change" raises event 10040 with this panel as
		/// the sender, and "Setting" lowers TabIndex to at most 9999 before opening the dialog.
		/// </summary>
		void aitem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem ai = sender as ToolStripMenuItem;
			if(ai == null){return;}
			try
			{
				switch(ai.Name)
				{
					case "NewRadioButton":
						ProcNewRadioButton();
						break;
						
					case "Delete":
						ProcDelete();
						break;
						
					case "Change":
						if (OnCtrlEvent != null)
							OnCtrlEvent(10040, null, new PublicDef.clsTblEventMeno(), 3, this);
						break;

					case "DeleteAll":
						ProcDeleteAll();
						break;
						
					case "Setting":
						if (mPanel.TabIndex > 9999)
							mPanel.TabIndex = 9999;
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
		/// Deletes the whole control, children and label included, by running Dispose, which also
		/// raises OnDeleteing.
		/// </summary>
		public void ProcDelete()
		{
			this.Dispose();
		}
		
		/// <summary>
		/// Disposes the children in reverse order, empties mChilds and AlRadioButton and re-enables
		/// every menu item; the panel and label themselves stay.
		/// </summary>
		public void ProcDeleteAll()
		{
			for (int i = mChilds.Count - 1; i >= 0; i--)
			{
				CtrlBase obj = mChilds[i] as CtrlBase;
				if (obj != null)
					obj.Dispose();

			}
			
			mChilds.Clear();
			foreach (ToolStripItem item in mcm.Items)
			{
				item.Enabled = true;
			}
			ClearAlRadioButton();
		}
		
		/// <summary>
		/// Copies the current panel and label state into PropertyPanel_RadioButton. An empty panel
		/// name is replaced by the ID as text before the dialog opens, and that replacement stays
		/// in mpanelname whatever the dialog result.
		/// </summary>
		public void ProcSetting()
		{
			try
			{
				PropertyPanel_RadioButton frm = new PropertyPanel_RadioButton();
				string oldpanelname = "";
				frm.PanelWidth = mPanel.Width;
				frm.PanelHeight = mPanel.Height;
				frm.PanelBorder = mPanel.BorderStyle;
				frm.PanelBackColor = mPanel.BackColor;
				
				frm.BorderStyle = (int)mPanel.BorderStyle;
				frm.OpePanel = mPanel;
				oldpanelname = mpanelname;
				if (mpanelname.Trim().Length <= 0)
					mpanelname = mID.ToString();
				frm.OldPanelName = mpanelname;
				frm.PageID = mpageindex;
				frm.ID = mID;
				frm.MTabIndex = mPanel.TabIndex;
				
				frm.lblAlign = mlblAlign;
				frm.TitileCapture = mLabel.GetText(mLabel.LabelText);
				frm.LabelBackColor = mLabel.GetControl().BackColor;
				frm.LabelFont = mLabel.GetControl().Font;
				frm.LabelForeColor = mLabel.GetControl().ForeColor;
				frm.NumLblLen = mNumLblLen;
				
				// On OK the border, tab index and label settings are applied, the dialog's back
				// color goes to every child control (and to a DataGridView's background), and the
				// label is padded and repositioned the same way the NumLblLen setter and
				// ReSetLabelAlign do it.
				if (frm.ShowDialog()== DialogResult.OK)
				{
					mPanel.BorderStyle = (BorderStyle)frm.BorderStyle;
					mPanel.TabIndex = frm.MTabIndex;
					
					// Each element of mChilds is cast to CtrlBase here; a failed cast ends in the
					// catch block and is logged.
					foreach (CtrlBase child in mChilds)
					{
						Control ctrl = child.GetControl();
						if (ctrl != null)
						{
							child.GetControl().BackColor = frm.PanelBackColor;
							if (ctrl as DataGridView != null)
							{
								(ctrl as DataGridView).BackgroundColor = frm.PanelBackColor;
							}
						}
					}

					mlblAlign     = frm.lblAlign;
					mLabel.LabelText    = frm.TitileCapture;
					mLabel.GetControl().BackColor = frm.LabelBackColor;
					mLabel.GetControl().Font = frm.LabelFont;
					mLabel.GetControl().ForeColor = frm.LabelForeColor;
					mNumLblLen = frm.NumLblLen;
					if(NumLblLen >= mLabel.GetControl().Text.Trim().Length)
					{
						mLabel.GetControl().Text = new string(' ',NumLblLen - mLabel.GetControl().Text.Trim().Length) + mLabel.GetControl().Text.Trim();
					}
					
					ReSetLabelAlign(mlblAlign);
					mLabel.ProcISHORIZONTAL(mLabel.LabelText);
				}
				
				frm.Dispose();
				frm = null;
				GC.Collect();
			}
			catch(Exception ex)
			{
				CLog.Context.WriteLine(ModuleName,string.Format("Error at ProcSetting, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
			}
		}
		
		/// <summary>
		/// Refreshes the stored positions first so the dialog sees where the children are now. The
		/// dialog gets OnProcRadioButtonSetEvevt to rebuild the children. OK keeps its MustCheck;
		/// cancel with NeedDetePanel set deletes the whole panel.
		/// </summary>
		public void ProcNewRadioButton()
		{
			
			try
			{
				RefreshRadioButtonLocaltionInAlRadioButton(AlRadioButton);
				PropertyRadioButton frm = new PropertyRadioButton(this.AlRadioButton,new Point(mClickPoint.X,mClickPoint.Y));
				frm.RadioButton_Font = PublicDef.Context.DefaFont;
				frm.RadioButton_ForeColor = PublicDef.Context.DefaForeColor;
				frm.MustCheck = mMustCheck;
				frm.OnRadioButtonSeting += new OnRadioButtonEventSeting(OnProcRadioButtonSetEvevt);
				frm.LstUpdateTable = mlstupdatetable;
				frm.KeepText = mCbkeep;
				
				if (frm.ShowDialog()== DialogResult.OK)
				{
					mMustCheck = frm.MustCheck;
				}
				else
				{
					if (frm.NeedDetePanel)
						ProcDelete();

				}
				frm.Dispose();
				frm = null;
				GC.Collect();
				
			}
			catch(Exception ex)
			{
				CLog.Context.WriteLine(ModuleName,string.Format("Error at ProcSetting, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
			}
		}
		
		/// <summary>
		/// Linear search by ID; the direct cast requires every element of mChilds to be a
		/// CtrlRadioButton.
		/// </summary>
		private CtrlRadioButton GetCtrlRadioButtonByID(int _id)
		{
			CtrlRadioButton ret = null;
			if (mChilds == null || mChilds.Count <= 0)
				return ret;
			for (int i = 0; i < mChilds.Count; i++)
			{
				CtrlRadioButton obj = (CtrlRadioButton)mChilds[i];
				if (obj != null && obj.ID == _id)
				{
					ret = obj;
					break;
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Copies each child's current RadioButtonPoint into its stProperty and writes the record
		/// back into the list; records with no matching child are left unchanged.
		/// </summary>
		private void RefreshRadioButtonLocaltionInAlRadioButton(ArrayList _AlRadioButton)
		{
			if (_AlRadioButton == null || _AlRadioButton.Count <= 0)
				return;
			for (int i = 0; i < _AlRadioButton.Count; i++)
			{
				PublicDef.stProperty stpro = (PublicDef.stProperty)_AlRadioButton[i];
				CtrlRadioButton child = GetCtrlRadioButtonByID(stpro.ID);
				if (child != null)
				{
					stpro.posleft = child.RadioButtonPoint.X;
					stpro.postop  = child.RadioButtonPoint.Y;
					_AlRadioButton[i] = stpro;
				}
			}
		}
		
		/// <summary>
		/// Rebuilds from the dialog's ListView, and does nothing when it has no items. Existing
		/// radio children and AlRadioButton records are removed first, then one child is created
		/// for each checked item. j counts created children only and is used for the tag and the
		/// default x position.
		/// </summary>
		private void CreateRadioButtonList(ListView _listview, string _string, Font _font, Point _point, int _procdatatype, string _readfieldname, string _updatefieldname, int _tabsindex, bool _cbkeep, bool _ishaspubreadfield, string _pubreadfield, bool _editreadfield, bool _editpubreadfield)
		{
			if (_listview.Items.Count <= 0)
				return;
			
			ClearAlRadioButton();
			
			for (int i = mChilds.Count - 1; i >= 0; i--)
			{
				CtrlRadioButton childradio = mChilds[i] as CtrlRadioButton;
				if (childradio != null)
				{
					childradio.Dispose();
					mChilds.Remove(childradio);
				}
					
			}
			
			int j = 0;
			int posleft = 0;
			int postop = 4;
			
			// The width is divided by all items, checked or not. Example: panel width 300 with 3
			// items gives 100, so the second created child defaults to x=110 and y=_point.Y+4. The
			// early return keeps the divisor above zero.
			int intWidth = mPanel.Width/_listview.Items.Count;
			
			for (int i = 0; i < _listview.Items.Count; i++)
			{
				ListViewItem lvitem = _listview.Items[i];
				PublicDef.stProperty stpro = (PublicDef.stProperty)lvitem.Tag;
				if (lvitem.Checked == false)
				{
					continue;
				}
				// A stored position is used when either coordinate is positive; otherwise the
				// evenly spaced default applies.
				if (stpro.posleft > 0 || stpro.postop > 0)
				{
					posleft = stpro.posleft;
					postop  = stpro.postop;
				}
				else
				{
					posleft = intWidth*j + 10;
					postop  = _point.Y + 4 ;
				}
				CtrlRadioButton child = new CtrlRadioButton(this.mPanel, new Point(posleft, postop), this.AlRadioButton, j, false);
				child.CheckGoTo = mCheckGoto;
				child.MustCheck = mMustCheck;
				child.PageIndex = mpageindex;
				
				child.OnRadioButtonSeting += new OnRadioButtonEventSeting(OnProcRadioButtonSetEvevt);
				// A new ID is taken from the global counter only when the child has none.
				if (child.ID <= 0)
				{
					PublicDef.Context.MaxID += 1;
					child.ID = PublicDef.Context.MaxID;
				}
				
				child.GetControl().ForeColor = lvitem.ForeColor;
				child.GetControl().Font = lvitem.Font;
				child.GetControl().Text = lvitem.Text;
				child.ReadField = _readfieldname;
				child.UpdateField = _updatefieldname;
				
				mChilds.Add(child);
				child.OnDeleteing += new EventHandler(ProcChildDeleteing);
				child.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
				// SubItems[1] must exist and holds "On" for a button that is on; any other text
				// counts as off.
				bool onoroff = lvitem.SubItems[1].Text == "On" ? true : false;
				child.OnOrOff = lvitem.SubItems[1].Text;
				
				child.MTabIndex = _tabsindex;
				
				child.CBKeep = _cbkeep;
				child.IsHasPubReadField = _ishaspubreadfield;
				child.PubReadField = _pubreadfield;
				child.CanEditReadField = _editreadfield;
				child.CanEditPubReadField = _editpubreadfield;
				
				// The record is added after the child, so AlRadioButton keeps the same order as
				// the radio children in mChilds.
				AddDataToAlRadioButton(posleft, postop, lvitem.Text, "", "", lvitem.ForeColor, lvitem.Font, j, _readfieldname, _updatefieldname, onoroff, _tabsindex, child.ID);
				j++;
				IDBOperater ible = child as IDBOperater;
				if (ible != null)
					ible.GetTableList(new GetTableList(mlstreadtable, mlstupdatetable, mlstlisttable));
			}//for (int i = 0; i < _listview.Items.Count; i++)
		}
		
		/// <summary>
		/// Callback from the dialogs and children: stores the settings that GetXML saves and that
		/// new children receive, then rebuilds. mIsHasPubReadField is set directly, bypassing the
		/// property setter, and the new children get the flag through the parameter.
		/// </summary>
		public void OnProcRadioButtonSetEvevt(ListView _listview, string _string, Font _font, Point _point, int _procdatatype, string _readfieldname, string _updatefieldname, bool _checkgoto, bool _mustcheck, int _tabindex, bool _cbkeep, bool _ishaspubreadfield, string _pubreadfield, bool _editreadfield, bool _editpubreadfield)
		{
			this.mCheckGoto = _checkgoto;
			this.mMustCheck = _mustcheck;
			this.mCbkeep = _cbkeep;
			this.mIsHasPubReadField = _ishaspubreadfield;
			this.mPubReadField = _pubreadfield;
			this.mCanEditReadField = _editreadfield;
			this.mCanEditPubReadField = _editpubreadfield;
			this.CreateRadioButtonList(_listview,_string,_font,_point,_procdatatype,_readfieldname,_updatefieldname, _tabindex, _cbkeep, _ishaspubreadfield, _pubreadfield, _editreadfield, _editpubreadfield);	
		}
		/// <summary>
		/// Rebuilds from stProperty records. Unlike the ListView overload it uses every entry,
		/// always assigns a fresh ID, sets CheckStr from OnOrOff, turns CBKeep off and records tab
		/// index 999 with an empty read field. Example: 4 entries on a 300-wide panel give width
		/// 75, so the third child defaults to x=160.
		/// </summary>
		public void CreateRadioButtonList(ArrayList alobject, string _string, Point _point, string _updatefieldname)
		{
			if (alobject.Count <= 0)
				return;
			
			ClearAlRadioButton();
			
			for (int i = mChilds.Count - 1; i >= 0; i--)
			{
				CtrlRadioButton childradio = mChilds[i] as CtrlRadioButton;
				if (childradio != null)
				{
					childradio.Dispose();
					mChilds.Remove(childradio);
				}
					
			}
			
			int j = 0;
			int posleft = 0;
			int postop = 4;
			
			int intWidth = mPanel.Width/alobject.Count;
			
			for (int i = 0; i < alobject.Count; i++)
			{
				PublicDef.stProperty stpro = (PublicDef.stProperty)alobject[i];				
				if (stpro.posleft > 0 || stpro.postop > 0)
				{
					posleft = stpro.posleft;
					postop  = stpro.postop;
				}
				else
				{
					posleft = intWidth*j + 10;
					postop  = _point.Y + 4 ;
				}
				CtrlRadioButton child = new CtrlRadioButton(this.mPanel, new Point(posleft, postop), this.AlRadioButton, j, false);
				child.CheckGoTo = mCheckGoto;
				child.MustCheck = mMustCheck;
				child.PageIndex = mpageindex;
				
				child.OnRadioButtonSeting += new OnRadioButtonEventSeting(OnProcRadioButtonSetEvevt);
				PublicDef.Context.MaxID += 1;
				child.ID = PublicDef.Context.MaxID;
				
				child.GetControl().Text = stpro.text;
				child.UpdateField = _updatefieldname;
				
				mChilds.Add(child);
				child.OnDeleteing += new EventHandler(ProcChildDeleteing);
				child.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
				bool onoroff = stpro.OnOrOff;
				child.OnOrOff = stpro.OnOrOff == true ? "On" : "Off";
				child.CheckStr = stpro.OnOrOff == true ? "True" : "False";
				
				child.CBKeep = false;
				
				AddDataToAlRadioButton(posleft, postop, stpro.text, "", "", mPanel.ForeColor, mPanel.Font, j, "", _updatefieldname, onoroff, 999, child.ID);
				j++;
				IDBOperater ible = child as IDBOperater;
				if (ible != null)
					ible.GetTableList(new GetTableList(mlstreadtable, mlstupdatetable, mlstlisttable));
			}//for (int i = 0; i < alobject.Count; i++)
		}
		
		void ProcChildDeleteing(object sender, EventArgs e)
		{
			CtrlBase ctrl = sender as CtrlBase;
			if (ctrl == null)
				return;
		}
		
		/// <summary>
		/// Builds one record from the given values and appends it; the page and panel name fields
		/// are passed empty by both callers.
		/// </summary>
		private void AddDataToAlRadioButton(int _posleft, int _postop, string _text, string _pagename, string _panelname, Color _forecolor, Font _font, int _radiobuttontag, string _readfieldname, string _updatefieldname, bool _onoroff, int _tabindex,  int _id)
		{
			PublicDef.stProperty stpro = new PublicDef.stProperty();
			stpro.text      = _text;
			stpro.forecolor = _forecolor;
			stpro.font      = _font;
			stpro.tag       = _radiobuttontag;
			stpro.pagename   = _pagename;
			stpro.panelname  = _panelname;
			stpro.readfieldname = _readfieldname;
			stpro.updatefieldname = _updatefieldname;
			stpro.OnOrOff = _onoroff;
			stpro.tabindex = _tabindex;
			stpro.ID = _id;
			stpro.posleft = _posleft;
			stpro.postop = _postop;
			AlRadioButton.Add(stpro);
		}
		
		/// <summary>
		/// Leaves AlRadioButton empty while keeping the same ArrayList instance that was handed to
		/// the children and dialogs.
		/// </summary>
		private void ClearAlRadioButton()
		{
			for (int i = AlRadioButton.Count - 1; i > 0; i--)
			{
				AlRadioButton.Remove(AlRadioButton[i]);
			}
			AlRadioButton.Clear();
		}
		
		/// <summary>
		/// Same lookup as GetCtrlRadioButtonByID, but elements that are not radio buttons are
		/// skipped instead of cast.
		/// </summary>
		private CtrlRadioButton GetObjByID(int _id)
		{
			CtrlRadioButton ret = null;
			for (int i = 0; i < mChilds.Count; i++)
			{
				CtrlRadioButton child = mChilds[i] as CtrlRadioButton;
				if (child != null)
				{
					if (child.ID == _id)
					{
						ret = child;
						break;
					}
				}
			}
			return ret;
		}
		
		/// <summary>
		/// True when nothing has been saved yet or when at least one saved child was checked; false
		/// when a snapshot exists and no child was checked.
		/// </summary>
		public bool CheckOnlyOne()
		{
			bool ret = false;
			if (lstKeep == null || lstKeep.Count <= 0)
				return true;
			for (int i = 0; i < lstKeep.Count; i++)
			{
				if (lstKeep[i].check == true)
				{
					ret = true;
					break;
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Writes the settings into a "Public" node under the root, then appends each child's own
		/// XML to the root beside "Public". SetXML reads the same tag names, so a new setting must
		/// be added on both sides. CBKEEP, ISHORIZONTAL and the CANEDIT flags are written as
		/// "1"/"0", while CHECKGOTO and MUSTCHECK use bool text, matching ReadValue and ReadBoolean
		/// in SetXML.
		/// </summary>
		public System.Xml.XmlNode GetXML()
		{
			XMLNodeOpe xmlope = new XMLNodeOpe("Panel_RadioButton");
			System.Xml.XmlNode root = xmlope.RootNode;
			System.Xml.XmlNode node = xmlope.addChild(root, "Public");
			xmlope.AddChildNode(node, "LEFT", mPanel.Left.ToString());
			xmlope.AddChildNode(node, "TOP", mPanel.Top.ToString());
			xmlope.AddChildNode(node, "WIDTH", mPanel.Width.ToString());
			xmlope.AddChildNode(node, "HEIGHT", mPanel.Height.ToString());
			xmlope.AddChildNode(node, "DOCK", ((int)mPanel.Dock).ToString());
			xmlope.AddChildNode(node, "FORECOLOR", mPanel.ForeColor);
			xmlope.AddChildNode(node, "BACKCOLOR", mPanel.BackColor);
			xmlope.AddChildNode(node, "BORDERSTYLE", ((int)mPanel.BorderStyle).ToString());
			xmlope.AddChildNode(node, "LBLALIGN", mlblAlign.ToString());
			xmlope.AddChildNode(node, "ISHORIZONTAL", mLabel.ISHorizontal ? "1" : "0");
			xmlope.AddChildNode(node, "LBLCAPTION", mLabel.GetText(mLabel.LabelText));
			xmlope.AddChildNode(node, "LBLFONT", mLabel.GetControl().Font);
			xmlope.AddChildNode(node, "LBLFORECOLOR", mLabel.GetControl().ForeColor);
			xmlope.AddChildNode(node, "LBLBACKCOLOR", mLabel.GetControl().BackColor);
			xmlope.AddChildNode(node, "COMPONENTID", mID.ToString());
			xmlope.AddChildNode(node, "COMPONENTNAME", mpanelname.Trim());
			xmlope.AddChildNode(node, "CHECKGOTO", mCheckGoto.ToString());
			xmlope.AddChildNode(node, "MUSTCHECK", mMustCheck.ToString());
			xmlope.AddChildNode(node, "TABINDEX", mPanel.TabIndex.ToString());
			xmlope.AddChildNode(node, "CBKEEP", mCbkeep ? "1" : "0");
			xmlope.AddChildNode(node, "PUBREADFIELD", mPubReadField);
			xmlope.AddChildNode(node, "CANEDITPUBREADFIELD", mCanEditPubReadField ? "1" : "0");
			xmlope.AddChildNode(node, "CANEDITREADFIELD", mCanEditReadField ? "1" : "0");
			xmlope.AddChildNode(node, "UPDATEFIELD", mUpdateField);
			xmlope.AddChildNode(node, "NUMLBLLEN", mNumLblLen.ToString());
			
			for (int i = 0; i < this.mChilds.Count; i++)
			{
				CtrlBase ctrl = this.mChilds[i] as CtrlBase;
				if (ctrl != null)
				{
					System.Xml.XmlNode child = ctrl.GetXML();
					if (child != null)
						root.AppendChild(child);
				}
			}
			
			return root;
		}
		
		/// <summary>
		/// Returns at once for any root not named "Panel_RadioButton". Every read goes through
		/// _root["Public"], so a missing node ends in the catch block and is logged. NUMLBLLEN is
		/// stored but no padding is applied here.
		/// </summary>
		public void SetXML(System.Xml.XmlNode _root, Control _parent)
		{
			try
			{
				if (!_root.Name.Equals("Panel_RadioButton"))
					return;
				
				mPanel.Left = XMLOperate.Context.ReadValue(_root["Public"]["LEFT"]);
				mPanel.Top = XMLOperate.Context.ReadValue(_root["Public"]["TOP"]);
				mPanel.Size = new Size(XMLOperate.Context.ReadValue(_root["Public"]["WIDTH"]), XMLOperate.Context.ReadValue(_root["Public"]["HEIGHT"]));
				mPanel.ForeColor = XMLOperate.Context.ReadColor(_root["Public"]["FORECOLOR"]);
				mPanel.BackColor = XMLOperate.Context.ReadColor(_root["Public"]["BACKCOLOR"]);
				mPanel.BorderStyle = (BorderStyle)XMLOperate.Context.ReadValue(_root["Public"]["BORDERSTYLE"]);
				mID = XMLOperate.Context.ReadValue(_root["Public"]["COMPONENTID"]);
				mpanelname = XMLOperate.Context.ReadText(_root["Public"]["COMPONENTNAME"]);
				mPanel.TabIndex = XMLOperate.Context.ReadValue(_root["Public"]["TABINDEX"]);
				mCbkeep = XMLOperate.Context.ReadValue(_root["Public"]["CBKEEP"]) == 1 ? true : false;
				mCheckGoto = XMLOperate.Context.ReadBoolean(_root["Public"]["CHECKGOTO"]);
				mMustCheck = XMLOperate.Context.ReadBoolean(_root["Public"]["MUSTCHECK"]);
				mPubReadField = XMLOperate.Context.ReadText(_root["Public"]["PUBREADFIELD"]);
				mCanEditPubReadField = XMLOperate.Context.ReadValue(_root["Public"]["CANEDITPUBREADFIELD"]) == 1 ? true : false;
				mCanEditReadField = XMLOperate.Context.ReadValue(_root["Public"]["CANEDITREADFIELD"]) == 1 ? true : false;
				mlblAlign = XMLOperate.Context.ReadValue(_root["Public"]["LBLALIGN"]);
				string _ishorizontal = XMLOperate.Context.ReadText(_root["Public"]["ISHORIZONTAL"]);
				mUpdateField = XMLOperate.Context.ReadText(_root["Public"]["UPDATEFIELD"]);
				mNumLblLen = XMLOperate.Context.ReadValue(_root["Public"]["NUMLBLLEN"]);
				// A missing or empty ISHORIZONTAL value means horizontal.
				if (string.IsNullOrEmpty(_ishorizontal))
					mLabel.ISHorizontal = true;
				else
				{
					if (_ishorizontal.Equals("1"))
						mLabel.ISHorizontal = true;
					else
						mLabel.ISHorizontal = false;
				}
				mLabel.LabelText = XMLOperate.Context.ReadSpaceText(_root["Public"]["LBLCAPTION"]);
				mLabel.ProcISHORIZONTAL(mLabel.LabelText);
				mLabel.GetControl().ForeColor = XMLOperate.Context.ReadColor(_root["Public"]["LBLFORECOLOR"]);
				mLabel.GetControl().BackColor = XMLOperate.Context.ReadColor(_root["Public"]["LBLBACKCOLOR"]);
				mLabel.GetControl().Font = XMLOperate.Context.ReadFont(_root["Public"]["LBLFONT"]);
				ReSetLabelAlign(mlblAlign);

				// As in the constructor, a tab index of 9999 or more means the panel is skipped by
				// the Tab key.
				if (mPanel.TabIndex >= 9999)
					mPanel.TabStop = false;

				// Raises the global counter to at least the loaded ID, so IDs handed out later
				// don't collide with it.
				if (mID > PublicDef.Context.MaxID)
					PublicDef.Context.MaxID = mID;
				// Each "RadioButton" node creates a new child at the origin and gets the panel's
				// settings before child.SetXML runs. Existing children are not removed first, so
				// calling this on a filled panel adds to it.
				foreach (System.Xml.XmlNode _node in _root)
				{
					if (_node.Name.Equals("RadioButton"))
					{
						CtrlRadioButton child = new CtrlRadioButton(this.mPanel, new Point(0, 0), this.AlRadioButton, 0, false);
						child.PageIndex = mpageindex;
						child.CheckGoTo = mCheckGoto;
						child.MustCheck = mMustCheck;
						child.OnRadioButtonSeting += new OnRadioButtonEventSeting(OnProcRadioButtonSetEvevt);
						child.MTabIndex = mPanel.TabIndex;
						mChilds.Add(child);
						child.OnDeleteing += new EventHandler(ProcChildDeleteing);
						child.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
						child.SetXML(_node, mPanel);
						IDBOperater ible = child as IDBOperater;
						if (ible != null)
							ible.GetTableList(new GetTableList(mlstreadtable, mlstupdatetable, mlstlisttable));
					}//if (_node.Name.Equals("RadioButton"))
				}//foreach (System.Xml.XmlNode _node in _root)
				
			}//try
			catch(Exception ex)
			{
				CLog.Context.WriteLine(ModuleName,string.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
			}
		}
		
		/// <summary>
		/// Disposes the children in reverse order, clears both lists, removes the MoveOpe, then
		/// raises OnDeleteing with null arguments before the panel and label are disposed. Errors
		/// are logged, and SuppressFinalize runs in either case.
		/// </summary>
		public void Dispose()
		{
			try
			{
				for (int i = mChilds.Count - 1; i >= 0; i--)
				{
					CtrlBase obj = mChilds[i] as CtrlBase;
					if (obj != null)
						obj.Dispose();

				}
				
				mChilds.Clear();
				ClearAlRadioButton();
				DeleteMoveOpe();
				if (this.OnDeleteing != null)
					this.OnDeleteing(this, null);
				mPanel.Dispose();
				mLabel.Dispose();
			}//try
			catch(Exception ex)
			{
				CLog.Context.WriteLine(ModuleName,string.Format("Error at Dispose, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
			}
			GC.SuppressFinalize(this);
		}
		
		public Control GetControl()
		{
			return mPanel;
		}
		
		public string GetLabelTextStr()
		{
			return mLabel.LabelText.Trim();
		}

		/// <summary>
		/// Forwards the data to each IDBOperater child, then, when CBKEEP is on, overwrites their
		/// check states from lstKeep. Example: saved {12: checked, 13: not} sets child 12 to "True"
		/// and child 13 to "False"; saved IDs with no matching child are ignored.
		/// </summary>
		public void DisplayData(DisplayDataItem updateitem)
		{
			for(int i = 0; i < this.mChilds.Count; i++)
			{
				IDBOperater obj = mChilds[i] as IDBOperater;
				if (obj != null)
				{
					obj.DisplayData(updateitem);
				}
			}
			if (!mCbkeep)
				return;
			if(lstKeep == null)
					return;
			for (int i = 0; i < lstKeep.Count; i++)
			{
				stkeepcheck keepcheck = lstKeep[i];
				CtrlRadioButton obj = GetObjByID(keepcheck.id);
				if (obj != null)
				{
					obj.CheckStr = keepcheck.check ? "True" : "False";
				}
			}
		}
		
		/// <summary>
		/// Clears lstKeep and refills it while collecting each child's update items; this is the
		/// only place the snapshot is taken.
		/// </summary>
		public UpdateDataItem[] GetUpdateDataItems()
		{
			lstKeep.Clear();
			List<UpdateDataItem> updateitems = new List<UpdateDataItem>();
			for(int i = 0; i < this.mChilds.Count; i++)
			{
				IDBOperater obj = mChilds[i] as IDBOperater;
				
				if (obj != null)
				{
					updateitems.AddRange(obj.GetUpdateDataItems());
				}
				
				stkeepcheck keepcheck = new stkeepcheck();
				
				CtrlRadioButton objchk = mChilds[i] as CtrlRadioButton;
				
				if (objchk != null)
				{	
					keepcheck.id = objchk.ID;
					keepcheck.check = objchk.CheckStr.ToLower().Equals("true") ? true : false;
					lstKeep.Add(keepcheck);
				}
			}
			return updateitems.ToArray();
		}
		
		/// <summary>
		/// Keeps the lists for children created later and forwards them to the existing children.
		/// </summary>
		public void GetTableList(GetTableList lsttable)
		{
			mlstreadtable = lsttable.LstReadTable;
			mlstupdatetable = lsttable.LstUpdateTable;
			mlstlisttable = lsttable.LstListTable;
			for(int i = 0; i < this.mChilds.Count; i++)
			{
				IDBOperater obj = mChilds[i] as IDBOperater;
				if (obj != null)
					obj.GetTableList(lsttable);
			}
		}
		
		public int GetSeekID()
		{
			return mSeekID;
		}

        #region ICtrlSelect メンバ
		
		/// <summary>
		/// Changes the MoveOpe selection only when it differs from the requested value; without a
		/// MoveOpe (view mode) nothing happens.
		/// </summary>
		public void SelectCtrl(bool _value)
		{
			if (this.mmoveope == null)
				return;
			
			if(_value == true && this.mmoveope.IsSelected == false)
			{
				this.mmoveope.SetSelect(true);
				return;
			}
			
			if (_value == false && this.mmoveope.IsSelected == true)
			{
				this.mmoveope.SetSelect(false);
				return;
			}
		}

		public bool IsSelected()
		{
			if (this.mmoveope != null)
				return this.mmoveope.IsSelected;
			else
				return false;
		}

		/// <summary>
		/// Takes a new ID from the global counter and lets each child renew its own; the label's ID
		/// is not changed.
		/// </summary>
		public void RemakeID()
		{
			PublicDef.Context.MaxID += 1;
			mID = PublicDef.Context.MaxID;
			for(int i = 0; i < this.mChilds.Count; i++)
			{
				ICtrlSelect obj = mChilds[i] as ICtrlSelect;
				if (obj != null)
					obj.RemakeID();
			}
		}

		public event CtrlEvent OnCtrlEvent;//(コントロール、コピー、宣言などのイベント)
		//EventNoの一部は、DownCtrlEvent(下位へのイベント通知)関数から転送する内容もある。
		//EventNoを追加する時は、他にも対応するところがあるので調整すること。
		public void DownCtrlEvent(int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj)
		{
			//編集モード/表示モード切替
			if (EventNo == (int)EventNoFixedValue.ModeChange)			
			{
				// ModeChange: view mode removes the menu and the MoveOpe; any other mode rebuilds
				// them, and CreateMenu returns early when the menu is already filled. The event is
				// not matched again below, so it also reaches the final else and is forwarded to
				// every child.
				mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
				if (sendobjtype == (int)ObjSendType.ViewMode)
				{
					mPanel.ContextMenuStrip = null;
					this.DeleteMoveOpe();
				}
				else
				{
					CreateMenu();
					mPanel.ContextMenuStrip = mcm;
					this.CreateMoveOpe();
				}
			}
			//コントロールセレクト領域＆コントロールセレクト
			if (EventNo == (int)EventNoFixedValue.DragCtrlSelect)			
			{
				// memoinfo must be a clsTblEventMeno. When the drag rectangle test succeeds,
				// AltDownProp is raised; this event is not forwarded to the children.
				PublicDef.clsTblEventMeno memolst = (PublicDef.clsTblEventMeno)memoinfo;
				if (memolst == null)
					return;
				
				if (PubFunction.Context.ProcMouseDragRectange(sendobj, this, memolst.IsCreatePanel))
					OnCtrlEvent((int)EventNoFixedValue.AltDownProp, null, memoinfo, -1, this);
			}
			else
			{
				//セレクトクリア
				if (EventNo == (int)EventNoFixedValue.SelectClear)			
				{
					// After deselecting this panel, SelectClear matches neither branch below and
					// so is also forwarded to every child.
					this.SelectCtrl(false);
				}
				//色変更
				if (EventNo == (int)EventNoFixedValue.ColorSelect)			
				{
					// Only the caption label's back color changes; this event is not forwarded.
					PublicDef.clsTblEventMeno memolst = (PublicDef.clsTblEventMeno)memoinfo;
					if (memolst != null)
						mLabel.GetControl().BackColor = memolst.ChildBackColor;
				}
				//コントロール選択
				else if (EventNo == (int)EventNoFixedValue.SelectCtrlName)			
				{
					// sendobj must be a CtrlPanel and memoinfo a Rectangle. This control is added
					// only when its whole bounds lie inside the rectangle.
					CtrlPanel objpanel = sendobj as CtrlPanel;
					if (objpanel == null)
						return;
					if (((Rectangle)memoinfo).Contains(new Rectangle(GetControl().Location, GetControl().Size)))
						PubFunction.Context.AddObjToCreatePanel(objpanel, objpanel.GetControl(), this);
				}
				else
				{
					for (int i = 0; i < this.mChilds.Count; i++)
					{
						ICtrlSelect child = mChilds[i] as ICtrlSelect;
						if (child != null)
							child.DownCtrlEvent(EventNo, type, memoinfo, sendobjtype, sendobj);
					}
				}
			}
			
			
		}//public void DownCtrlEvent(int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj)
		
		#endregion

		#region IPanelContentCopy メンバ

		/// <summary>
		/// Only the children's items are collected; the panel adds none of its own.
		/// </summary>
		public ObjectDataItem[] GetObjectDataItems()
		{
            List<ObjectDataItem> objdataitems = new List<ObjectDataItem>();

            for (int i = 0; i < this.mChilds.Count; i++)
            {
                ICtrlSelect child = mChilds[i] as ICtrlSelect;

                if (child != null)
                    objdataitems.AddRange(child.GetObjectDataItems());
            }

            return objdataitems.ToArray();
		}
		
		/// <summary>
		/// The panel's own entry comes first, using the label's text and the RadioButton kind,
		/// followed by the entries of each child.
		/// </summary>
		public ObjectInfo[] GetObjectInfo()
		{
			List<ObjectInfo> objlistproperty = new List<ObjectInfo>();
			ObjectInfo objlistpanelproperty = new ObjectInfo(mID, mLabel.GetControl().Text, (int)PublicDef.ControlName.RadioButton, this, true, false);
			objlistproperty.Add(objlistpanelproperty);
			for (int i = 0; i < this.mChilds.Count; i++)
			{
				ICtrlSelect child = mChilds[i] as ICtrlSelect;
				
				if (child != null)
					objlistproperty.AddRange(child.GetObjectInfo());
			}
			
			return objlistproperty.ToArray();
		}

		#endregion
		#region ICopyOperation メンバ

		/// <summary>
		/// Forwards to each child that supports copy operations; the panel keeps no copy data of
		/// its own.
		/// </summary>
		public void DisplayData(DispComponentTextStr displaytextstr)
		{
			for(int i = 0; i < this.mChilds.Count; i++)
			{
				ICopyOperation obj = mChilds[i] as ICopyOperation;
				if (obj != null)
				{
					obj.DisplayData(displaytextstr);
				}
			}
		}

		/// <summary>
		/// Joins the children's text data in child order.
		/// </summary>
		public GetComponentTextStr[] GetData()
		{
			List<GetComponentTextStr> GetTextStrlst = new List<GetComponentTextStr>();
			for(int i = 0; i < this.mChilds.Count; i++)
			{
				ICopyOperation obj = mChilds[i] as ICopyOperation;
				
				if (obj != null)
				{
					GetTextStrlst.AddRange(obj.GetData());
				}
			}
			return GetTextStrlst.ToArray();
		}

		#endregion

		#region IPanelContentCopy メンバ

		/// <summary>
		/// The first entry pairs this control's ID with the whole mChilds list, followed by each
		/// child's own components.
		/// </summary>
		public GetPanelComponent[] GetComponent()
        {
            List<GetPanelComponent> objlistproperty = new List<GetPanelComponent>();
            GetPanelComponent objlistpanelproperty = new GetPanelComponent(mID, mChilds);
            objlistproperty.Add(objlistpanelproperty);

            for (int i = 0; i < mChilds.Count; i++)
            {
                IPanelContentCopy child = mChilds[i] as IPanelContentCopy;

                if (child != null)
                    objlistproperty.AddRange(child.GetComponent());
            }

            return objlistproperty.ToArray();
		}

		#endregion
		#region ISelectObj メンバ

		/// <summary>
		/// Only the children's entries are collected; the panel itself is not listed.
		/// </summary>
		public GetObjInfo[] GetlstObj()
		{
			List<GetObjInfo> objGetObjInfo = new List<GetObjInfo>();
            for (int i = 0; i < this.mChilds.Count; i++)
            {
                ISelectObj child = mChilds[i] as ISelectObj;

                if (child != null)
                    objGetObjInfo.AddRange(child.GetlstObj());
            }

            return objGetObjInfo.ToArray();
		}

		/// <summary>
		/// Each child receives the ID and decides whether it matches.
		/// </summary>
		public void SetObjFocus(int _id)
		{
			for (int i = 0; i < this.mChilds.Count; i++)
			{
				ISelectObj child = mChilds[i] as ISelectObj;

				if (child != null)
					child.SetObjFocus(_id);

			}
		}
		#endregion
	}
}
