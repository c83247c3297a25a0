/*
 * Wraps a DataNavigation control placed on a given parent at a given point, and lets the host work
 * with it through the IDBOperater and ICtrlSelect interfaces. The constructor reads the
 * design-mode flag once, builds the context menu, hooks the click and mouse-down handlers and, in
 * design mode, attaches a MoveOpe whose selection changes are sent to the main form as messages.
 * Settings go out through GetXML and come back through SetXML under a root node named by
 * ModuleName. DownCtrlEvent reacts to numbered host events, one of which re-reads the mode and
 * swaps the menu and MoveOpe. Caught errors go to WriteLog, which forwards them to OnTraceLog only
 * at or above the current log level.
 */
using DALVITIX;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace QuickCRMMate
{
    class CtrlDataNavigation : CtrlBase, IDBOperater, ICtrlSelect
    {
        private const string ModuleName = "DataNavigation";
        /// <summary>
        /// WriteLog forwards a message only when its level is not below this value, so with the
        /// default of 1 the level-3 error messages used throughout the class are forwarded.
        /// </summary>
        private int mLogLevel = 1;
        #region Member

        private DataNavigation mDataNavigation;
        private ContextMenuStrip mcm;
        /// <summary>
        /// Pairs an item Name, which aitem_Click switches on, with its display text; the name
        /// "Spliter" produces a separator instead of a menu item.
        /// </summary>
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
        /// True when the application is in DesignMode. It is read in the constructor and read again
        /// on event 10036, and it decides whether clicks are forwarded, whether mouse-down selects,
        /// whether menu items are built and whether a MoveOpe exists.
        /// </summary>
        private bool mEditMode;

        /// <summary>
        /// As initialized this array has no entries, so the loop in CreateMenu adds no items.
        /// </summary>
        private MenuContext[] MenuContent = new MenuContext[0];
        public event EventHandler OnDeleteing;
        /// <summary>
        /// Set only in edit mode; SelectCtrl and IsSelected treat null as "cannot be selected" and
        /// "not selected".
        /// </summary>
        private MoveOpe mmoveope;
        #endregion
        #region property
        private int mSeekID = 0;
        public int SeekID
        {
            get { return mSeekID; }
            set { mSeekID = value; }
        }
        private int mID = 0;
        public int ID
        {
            get { return mID; }
            set { mID = value; }
        }
        #endregion
        #region "Constructor"
        public CtrlDataNavigation(Control _parent, Point _point)
        {
            try
            {
                // mEditMode must be set before CreateMenu and CreateMoveOpe, because both of them
                // test it.
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
                mDataNavigation = new DataNavigation();
                mDataNavigation.Parent = _parent;
                mDataNavigation.Location = _point;
                mDataNavigation.BorderStyle = BorderStyle.None;
                // The menu is built before it is assigned, so that ContextMenuStrip receives a
                // non-null strip.
                CreateMenu();
                mDataNavigation.ContextMenuStrip = mcm;
                mDataNavigation.OnDataNavigationClickEvent += new DataNavigationClickEvent(mDataNavigation_OnDataNavigationClickEvent);
                mDataNavigation.MouseDown += new MouseEventHandler(mDataNavigation_MouseDown);
                CreateMoveOpe();
            }
            catch (System.Exception e)
            {
                WriteLog(3, string.Format("Error at constructor of CtrlDataNavigation, Message:{0}, Source:{1}, TargetSite:{2}", e.Message, e.Source, e.TargetSite));
            }
        }

        /// <summary>
        /// Outside edit mode, a navigation click is passed to the host as event 10042, with the
        /// click flag cast to int as sendobjtype; in edit mode the click is ignored.
        /// </summary>
        private void mDataNavigation_OnDataNavigationClickEvent(object sender, PublicDef.DataNavigationClickFlag _flag)
        {
            if(mEditMode) return;
            if (OnCtrlEvent != null) OnCtrlEvent(10042, null, new PublicDef.clsTblEventMeno(), (int)_flag, this);
        }

        private void mDataNavigation_MouseDown(object sender, MouseEventArgs e)
        {
            // In design mode, pressing the mouse on the control records this wrapper as the
            // current selection and then sends message 1544 to the main form.
            if (mEditMode)
            {
                PublicDef.Context.CurCtrlSelect = this;
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1544, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private void mmoveope_Onselect(MoveOpe _sender, bool _selected)
        {
            // The main form receives 1542 when the MoveOpe becomes selected and 1543 when it is
            // deselected.
            if (_selected) PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1542, IntPtr.Zero, IntPtr.Zero);
            else PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1543, IntPtr.Zero, IntPtr.Zero);
        }
        /// <summary>
        /// Builds a MoveOpe only in edit mode and subscribes to its Onselect event. It is called
        /// from the constructor and from the event-10036 path, and DeleteMoveOpe is its
        /// counterpart.
        /// </summary>
        private void CreateMoveOpe()
        {
            try
            {
                if (mEditMode)
                {
                    mmoveope = new MoveOpe(mDataNavigation, true, true);
                    mmoveope.Onselect += new MoveOpe.OnSelectHandle(mmoveope_Onselect);
                }
            }
            catch (Exception e)
            {
                WriteLog(3, string.Format("Error at CreateMoveOpe, Message:{0}, Source:{1}, TargetSite:{2}", e.Message, e.Source, e.TargetSite));
            }
        }
        private void DeleteMoveOpe()
        {
            // The null check plus clearing the field makes repeated calls harmless.
            if (mmoveope != null)
            {
                mmoveope.Dispose();
                mmoveope = null;
            }
        }
        /// <summary>
        /// メニュー作成    
        /// </summary>
        private void CreateMenu()
        {
            // Only the first call builds a strip; Dispose clears mcm.
            if (mcm != null) return;
            try
            {
                mcm = new ContextMenuStrip();
                // Outside edit mode the strip is created but left without items.
                if (!mEditMode) return;
                for (int i = 0; i < MenuContent.Length; i++)
                {
                    if (MenuContent[i].name != "Spliter")
                    {
                        ToolStripItem item = new ToolStripMenuItem(MenuContent[i].text);
                        item.Name = MenuContent[i].name;
                        mcm.Items.Add(item);
                        item.Click += new EventHandler(aitem_Click);
                    }
                    else
                    {
                        mcm.Items.Add(new ToolStripSeparator());
                    }

                }
            }
            catch (System.Exception e)
            {
                WriteLog(3, string.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}", e.Message, e.Source, e.TargetSite));
            }

        }
        /// <summary>
        /// メニュークリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aitem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem aitem = sender as ToolStripMenuItem;
            if (aitem == null) return;
            try
            {
                switch (aitem.Name)
                {
                    case "Setting":
                            // Caps the tab index at 9999 before the settings step runs.
                            if (mDataNavigation.TabIndex > 9999) mDataNavigation.TabIndex = 9999;
                            ProcSetting();
                        break;

                    case "Delete":
                        // Deleting from the menu disposes this whole wrapper through ProcDelete.
                        ProcDelete();
                        break;


                    default: break;
                }

            }
            catch (Exception me)
            {
                WriteLog(3, string.Format("Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}", me.Message, me.Source, me.TargetSite));

            }
        }
        private void ProcSetting()
        {

        }
        /// <summary>
        /// 削除処理
        /// </summary>
        public void ProcDelete()
        {
            Dispose();
        }

        /// <summary>
        /// 設定情報をXMLの形で提供
        /// </summary>
        /// <returns>XMLデータ</returns>
        public XmlNode GetXML()
        {
            // Builds a node named after ModuleName whose children hold position and size as
            // decimal strings, the colors and font through XMLNodeOpe overloads, and the ID. Only
            // the root node is returned.
            XMLNodeOpe _obj = new XMLNodeOpe(ModuleName);
            XmlNode _root = _obj.RootNode;
            _obj.AddChildNode(_root, "LEFT", mDataNavigation.Left.ToString());
            _obj.AddChildNode(_root, "TOP", mDataNavigation.Top.ToString());
            _obj.AddChildNode(_root, "WIDTH", mDataNavigation.Width.ToString());
            _obj.AddChildNode(_root, "HEIGHT", mDataNavigation.Height.ToString());
            _obj.AddChildNode(_root, "FORECOLOR", mDataNavigation.ForeColor);
            _obj.AddChildNode(_root, "FONT", mDataNavigation.Font);
            _obj.AddChildNode(_root, "BACKCOLOR", mDataNavigation.BackColor);
            _obj.AddChildNode(_root, "ID", mID.ToString());
            return _root;
        }

        /// <summary>
        /// 設定情報の変更
        /// </summary>
        /// <param name="_root">設定情報基点</param>
        public void SetXML(XmlNode _root, Control _parent)
        {
            try
            {
                // Nodes with any other name are ignored, so settings meant for another module type
                // never apply here.
                if (!_root.Name.Equals(ModuleName)) return;
                mDataNavigation.Font = XMLOperate.Context.ReadFont(_root["FONT"]);
                mDataNavigation.Left = XMLOperate.Context.ReadValue(_root["LEFT"]);
                mDataNavigation.Top = XMLOperate.Context.ReadValue(_root["TOP"]);
                mDataNavigation.Size = new Size(XMLOperate.Context.ReadValue(_root["WIDTH"]), XMLOperate.Context.ReadValue(_root["HEIGHT"]));
                mDataNavigation.ForeColor = XMLOperate.Context.ReadColor(_root["FORECOLOR"]);
                mDataNavigation.BackColor = XMLOperate.Context.ReadColor(_root["BACKCOLOR"]);
                mID = XMLOperate.Context.ReadValue(_root["ID"]);
                // Keeps the shared MaxID at least as large as every loaded ID. For example,
                // loading ID 7 while MaxID is 5 raises MaxID to 7, so the next RemakeID hands out
                // 8.
                if (mID > PublicDef.Context.MaxID) PublicDef.Context.MaxID = mID;
                // After every load the control is moved to the end of the tab order and removed
                // from tabbing.
                mDataNavigation.TabIndex = 9999;
                mDataNavigation.TabStop = false;
            }
            catch (System.Exception e)
            {
                // Errors here go to CLog instead of WriteLog, so neither mLogLevel nor OnTraceLog
                // plays any part.
                CLog.Context.WriteLine(ModuleName, string.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}", e.Message, e.Source, e.TargetSite));
            }
        }
        /// <summary>
        /// オブジェクトの消去
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Order matters: the MoveOpe is removed, the menu reference is dropped and
                // OnDeleteing is raised with null args while the control still exists, and only
                // then is the control disposed. SuppressFinalize runs even if one of these steps
                // throws.
                DeleteMoveOpe();
                mcm = null;
                if (OnDeleteing != null) OnDeleteing(this, null);
                mDataNavigation.Dispose();

            }
            catch (System.Exception e)
            {
                WriteLog(3, string.Format("Error at Dispose, Message:{0}, Source:{1}, TargetSite:{2}", e.Message, e.Source, e.TargetSite));
            }
            GC.SuppressFinalize(this);
        }
        /// <summary>
        ///  データナビゲーションコントロールの実体を返す
        /// </summary>
        /// <returns></returns>
        public Control GetWindowsControl()
        {
            // Returns the same instance as GetControl.
            return mDataNavigation;
        }
        /// <summary>
        /// データナビゲーションコントロールの実体を返す
        /// </summary>
        /// <returns></returns>
        public Control GetControl()
        {
            return mDataNavigation;
        }
        /// <summary>
        /// ID表示用テキストの取得
        /// </summary>
        /// <returns></returns>
        public string GetLabelTextStr()
        {
            
            return "ID:" + mID.ToString();
        }

        #endregion
        #region "Trace機能"
        public event DignerCtrlEventHandle OnDignerCtrlEvent;
        public event TraceLogHande OnTraceLog;

        public void SetLogLevel(int _LogLevel)
        {
            mLogLevel = _LogLevel;
        }
        private void WriteLog(int _Level, string _msgstr)
        {
            if (OnTraceLog != null)
            {
                // This is level >= mLogLevel. For example, with mLogLevel at 1 a level-3 message
                // is forwarded, while with mLogLevel at 4 it is dropped.
                if (! (_Level < mLogLevel)) OnTraceLog(_Level, ModuleName, _msgstr);
            }
        }
        #endregion
        #region "IDBOperater"
        public void DisplayData(DisplayDataItem updateitem)
        {
            if (updateitem.RowIndex < 0) return;
            // Shows the position counting from 1. RowIndex 4 with RecordCount 20 gives "5/20", and
            // a negative RowIndex leaves the text unchanged.
            mDataNavigation.RecordCount = (updateitem.RowIndex + 1).ToString().Trim() + "/" + updateitem.RecordCount.ToString();
        }
        /// <summary>
        /// Always returns an empty array, since this control contributes no values to update.
        /// </summary>
        public UpdateDataItem[] GetUpdateDataItems()
        {
            List<UpdateDataItem> itemlst = new List<UpdateDataItem>();
            return itemlst.ToArray();
        }
        private ArrayList mlstreadtable;
        private ArrayList mlstupdatetable;
        private ArrayList mlstlisttable;
        /// <summary>
        /// Keeps references to the three ArrayList instances exposed by the argument, not copies of
        /// them.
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
        /// Changes the MoveOpe only when the requested state differs from its current state;
        /// without a MoveOpe nothing happens.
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
            if (mmoveope != null) return mmoveope.IsSelected;
            else return false;
        }
        #endregion
        #region "ID振なおし"
        /// <summary>
        /// Takes the next number from the shared counter. For example, MaxID 12 becomes 13 and this
        /// control gets ID 13.
        /// </summary>
        public void RemakeID()
        {
            PublicDef.Context.MaxID += 1;
            mID = PublicDef.Context.MaxID;
        }
        #endregion
        #region "CtrlEvent"
        public event DALVITIX.CtrlEvent OnCtrlEvent;
        public void DownCtrlEvent(int EventNo, System.Type type, object memoinfo, int sendobjtype, object sendobj)
        {
            PublicDef.clsTblEventMeno memo;
            if (EventNo == 10045)
            {
                // A null memoinfo gives a null memo and is skipped, while an object of another
                // type makes the cast throw.
                memo = (PublicDef.clsTblEventMeno)memoinfo;
                if (memo != null)
                {
                    mDataNavigation.BackColor = memo.ChildBackColor;
                }


            }
            if (EventNo == 10036)
            {
                // Event 10036 re-reads the mode and reapplies this control's own settings through
                // a GetXML/SetXML round trip, which also resets TabIndex and TabStop and raises
                // MaxID if needed. With sendobjtype 1 the menu and MoveOpe are removed; otherwise
                // the record text is cleared, the menu is restored and a MoveOpe is created, but
                // only in edit mode.
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
                SetXML(GetXML(), GetControl().Parent);
                if (sendobjtype == 1)
                {
                    mDataNavigation.ContextMenuStrip = null;
                    DeleteMoveOpe();
                }
                else
                {
                    mDataNavigation.RecordCount = "";
                    mDataNavigation.ContextMenuStrip = mcm;
                    CreateMoveOpe();
                }
            }
            else if (EventNo == 10037)
            {
                memo = (PublicDef.clsTblEventMeno)memoinfo;
                if (memo == null) return;
                // When the drag helper returns true, the host receives event 10039 with the same
                // memo and this control as sender.
                if (PubFunction.Context.ProcMouseDragRectange(sendobj, this, memo.IsCreatePanel))
                    OnCtrlEvent(10039, null, memoinfo, -1, this);       // パネル移動先のコントロールをセレクトさせる
            }
            else if (EventNo == 10048)
            {
                // 画面作成モードの時はランプサンプル用パネルにコピー作成されている際は
                //その配下にコピー　パネルに配置
                if (!(sendobj is CtrlPanel)) return;
                CtrlPanel ctrlpanel = (CtrlPanel)sendobj;
                // memoinfo is unboxed as a Rectangle, and the control joins the panel only when
                // its whole bounds lie inside that rectangle.
                Rectangle rect = (Rectangle)memoinfo;
                if (rect.Contains(new Rectangle(GetControl().Location, GetControl().Size)))
                    PubFunction.Context.AddObjToCreatePanel(ctrlpanel, ctrlpanel.GetControl(), this);
            }
            else if (EventNo == 10038)  // 他のコントロールが選択された
            {
                // Event 10038 deselects this control.
                SelectCtrl(false);
            }
        }
        #endregion
        #region "概要データ提供処理"
        /// <summary>
        /// Always returns an empty array.
        /// </summary>
        public ObjectDataItem[] GetObjectDataItems()
        {
            List<ObjectDataItem> itemlst = new List<ObjectDataItem>();
            return itemlst.ToArray();
        }
        #endregion
        #region "情報提供"
        public ObjectInfo[] GetObjectInfo()
        {
            List<ObjectInfo> itemlst = new List<ObjectInfo>();
            // Describes this control as a single entry built from its ID, an empty string, the
            // DataNavigation index, this wrapper and two false flags.
            ObjectInfo objinfo = new ObjectInfo(mID, "", CtrlIndex.DataNavigation, this, false,false);
            itemlst.Add(objinfo);
            return itemlst.ToArray();
        }

        #endregion
    }
}
