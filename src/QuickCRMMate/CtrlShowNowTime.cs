/*
 * Shows a caption followed by the current time in a Label. The text is refreshed once a second by
 * a Windows Forms timer and again whenever the caption or format changes. In design mode the label
 * also gets a delete menu and a MoveOpe that moves and selects it. A mouse-down stores the control
 * as the current selection and sends the main form a property message. GetXML and SetXML save and
 * restore the position, size, colours, font, texts and ID. A mode change rebuilds the state by
 * writing the XML out and reading it straight back in. DownCtrlEvent answers the shared control
 * events, and Dispose releases the MoveOpe, the timer and the label in that order.
 */
using DALVITIX;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;

namespace QuickCRMMate
{
    /// <summary>
    /// 現在時刻表示コントロール（見出しと現在時刻を一秒ごとに表示する）
    /// </summary>
    class CtrlShowNowTime : CtrlBase, ICtrlSelect
    {
        /// <summary>
        /// Used both as the XML root name that SetXML checks for and as the log tag.
        /// </summary>
        private const string ModuleName = "ShowNowTime";
        #region Member
        private Label mLabel;
        private Timer mTimer;
        private ContextMenuStrip mcm;
        /// <summary>
        /// Recomputed from ApplicationMode on every mode change. It decides whether the menu gets
        /// its delete item, whether a MoveOpe exists and whether a mouse-down selects the control.
        /// </summary>
        private bool mEditMode;
        /// <summary>
        /// Null outside design mode. SelectCtrl and IsSelected treat null as "not selected".
        /// </summary>
        private MoveOpe mmoveope;
        private string mLabelInfo = "";
        /// <summary>
        /// A format string that .NET rejects makes ShowNowTime fall back to the default DateTime
        /// text.
        /// </summary>
        private string mTimeFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Raised from Dispose while the label still exists, with null event arguments.
        /// </summary>
        public event EventHandler OnDeleteing;
        #endregion

        #region property
        private int mID = 0;
        public int ID
        {
            get { return mID; }
            set { mID = value; }
        }
        /// <summary>
        /// 時刻の前に表示する文字
        /// </summary>
        public string LabelInfo
        {
            get { return mLabelInfo; }
            // Redraws at once rather than waiting up to a second for the next tick.
            set { mLabelInfo = value; ShowNowTime(); }
        }
        /// <summary>
        /// 時刻の表示書式
        /// </summary>
        public string TimeFormat
        {
            get { return mTimeFormat; }
            set { mTimeFormat = value; ShowNowTime(); }
        }
        #endregion

        #region "Constructor"
        public CtrlShowNowTime(Control _parent, Point _point, bool _isnew)
        {
            try
            {
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
                mLabel = new Label();
                mLabel.Parent = _parent;
                mLabel.Location = _point;
                mLabel.AutoSize = false;
                // AutoSize is off, so a longer time text is clipped rather than resizing the
                // label. SetXML later replaces this size with the saved one.
                mLabel.Size = new Size(200, 20);
                mLabel.TextAlign = ContentAlignment.MiddleLeft;
                if (PublicDef.Context.DefaFont != null) mLabel.Font = PublicDef.Context.DefaFont;
                // Only a newly placed control gets the default caption. A loaded one gets its
                // caption from SetXML.
                if (_isnew) mLabelInfo = "現在時刻: ";
                // The menu is built before it is attached. In view mode it stays an empty strip.
                CreateMenu();
                mLabel.ContextMenuStrip = mcm;
                mLabel.MouseDown += new MouseEventHandler(mLabel_MouseDown);
                // Timer resolves to System.Windows.Forms.Timer, so Tick runs on the UI thread and
                // may set the label text directly.
                mTimer = new Timer();
                mTimer.Interval = 1000;
                mTimer.Tick += new EventHandler(mTimer_Tick);
                mTimer.Start();
                ShowNowTime();
                CreateMoveOpe();
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so the object can exist with later fields
                // still null. ShowNowTime checks mLabel for this reason.
                CLog.Context.WriteLine(ModuleName, string.Format("Error at constructor of CtrlShowNowTime, Message:{0}, Source:{1}, TargetSite:{2}", e.Message, e.Source, e.TargetSite));
            }
        }
        #endregion

        private void mTimer_Tick(object sender, EventArgs e)
        {
            ShowNowTime();
        }

        /// <summary>
        /// 現在時刻を表示する
        /// </summary>
        private void ShowNowTime()
        {
            if (mLabel == null) return;
            try
            {
                // With the caption "現在時刻: " and the format "HH:mm", the label reads "現在時刻: "
                // followed by hours and minutes.
                mLabel.Text = mLabelInfo + DateTime.Now.ToString(mTimeFormat);
            }
            catch (FormatException)
            {
                mLabel.Text = mLabelInfo + DateTime.Now.ToString();
            }
        }

        private void mLabel_MouseDown(object sender, MouseEventArgs e)
        {
            // In view mode a click does nothing here. In design mode CurCtrlSelect is set before
            // the message goes out, so the main form can see which control sent it.
            if (mEditMode)
            {
                PublicDef.Context.CurCtrlSelect = this;
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, PublicDef.WndMsg.WM_SENDPROPERTY, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private void mmoveope_Onselect(MoveOpe _sender, bool _selected)
        {
            // Turns MoveOpe's selection state into one of two window messages to the main form.
            if (_selected) PublicDef.SendMessage(PublicDef.Context.MainFormHandle, PublicDef.WndMsg.WM_CUSTOMCTLSELECTED, IntPtr.Zero, IntPtr.Zero);
            else PublicDef.SendMessage(PublicDef.Context.MainFormHandle, PublicDef.WndMsg.WM_CUSTOMCTLCANCELSELECTED, IntPtr.Zero, IntPtr.Zero);
        }

        private void CreateMoveOpe()
        {
            // Creates a MoveOpe only in design mode and only when none exists, so repeated mode
            // changes never stack two of them on the label.
            if (mEditMode && mmoveope == null)
            {
                mmoveope = new MoveOpe(mLabel, true, true);
                mmoveope.Onselect += new MoveOpe.OnSelectHandle(mmoveope_Onselect);
            }
        }

        private void DeleteMoveOpe()
        {
            if (mmoveope != null)
            {
                // Setting the field back to null is what lets CreateMoveOpe build a fresh one
                // later.
                mmoveope.Dispose();
                mmoveope = null;
            }
        }

        /// <summary>
        /// メニュー作成
        /// </summary>
        private void CreateMenu()
        {
            // Does nothing once a menu exists. The mode-change code sets mcm to null first so the
            // menu is rebuilt.
            if (mcm != null) return;
            mcm = new ContextMenuStrip();
            if (!mEditMode) return;
            ToolStripItem item = new ToolStripMenuItem("削除");
            item.Name = "Delete";
            item.Click += new EventHandler(aitem_Click);
            mcm.Items.Add(item);
        }

        private void aitem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem aitem = sender as ToolStripMenuItem;
            // Picks the action by the item's Name, not its visible text.
            if (aitem != null && aitem.Name == "Delete") ProcDelete();
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        public void ProcDelete()
        {
            // Deleting a control means fully disposing it. The owner learns of this through
            // OnDeleteing.
            Dispose();
        }

        /// <summary>
        /// 設定情報をXMLの形で提供
        /// </summary>
        public XmlNode GetXML()
        {
            XMLNodeOpe _obj = new XMLNodeOpe(ModuleName);
            XmlNode _root = _obj.RootNode;
            // Position and size are stored as strings. Colours and the font are passed as objects
            // for XMLNodeOpe to convert.
            _obj.AddChildNode(_root, "LEFT", mLabel.Left.ToString());
            _obj.AddChildNode(_root, "TOP", mLabel.Top.ToString());
            _obj.AddChildNode(_root, "WIDTH", mLabel.Width.ToString());
            _obj.AddChildNode(_root, "HEIGHT", mLabel.Height.ToString());
            _obj.AddChildNode(_root, "FORECOLOR", mLabel.ForeColor);
            _obj.AddChildNode(_root, "FONT", mLabel.Font);
            _obj.AddChildNode(_root, "BACKCOLOR", mLabel.BackColor);
            _obj.AddChildNode(_root, "LABELINFO", mLabelInfo);
            _obj.AddChildNode(_root, "TIMEFORMAT", mTimeFormat);
            _obj.AddChildNode(_root, "ID", mID.ToString());
            return _root;
        }

        /// <summary>
        /// 設定情報の変更
        /// </summary>
        public void SetXML(XmlNode _root, Control _parent)
        {
            try
            {
                // A node of any other name is ignored and leaves the control unchanged.
                if (!_root.Name.Equals(ModuleName)) return;
                mLabel.Font = XMLOperate.Context.ReadFont(_root["FONT"]);
                mLabel.Left = XMLOperate.Context.ReadValue(_root["LEFT"]);
                mLabel.Top = XMLOperate.Context.ReadValue(_root["TOP"]);
                mLabel.Size = new Size(XMLOperate.Context.ReadValue(_root["WIDTH"]), XMLOperate.Context.ReadValue(_root["HEIGHT"]));
                mLabel.ForeColor = XMLOperate.Context.ReadColor(_root["FORECOLOR"]);
                mLabel.BackColor = XMLOperate.Context.ReadColor(_root["BACKCOLOR"]);
                mLabelInfo = XMLOperate.Context.ReadText(_root["LABELINFO"]);
                mTimeFormat = XMLOperate.Context.ReadText(_root["TIMEFORMAT"]);
                mID = XMLOperate.Context.ReadValue(_root["ID"]);
                // Raising MaxID to the highest loaded ID means the next RemakeID call cannot reuse
                // it.
                if (mID > PublicDef.Context.MaxID) PublicDef.Context.MaxID = mID;
                // Keeps the clock out of the tab order.
                mLabel.TabIndex = 9999;
                mLabel.TabStop = false;
                ShowNowTime();
            }
            catch (Exception e)
            {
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
                // The timer is stopped before the label is disposed, so no tick writes to a
                // disposed label. OnDeleteing fires while GetControl still returns a live label.
                DeleteMoveOpe();
                mTimer.Stop();
                mTimer.Dispose();
                mcm = null;
                if (OnDeleteing != null) OnDeleteing(this, null);
                mLabel.Dispose();
            }
            catch (Exception e)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at Dispose, Message:{0}, Source:{1}, TargetSite:{2}", e.Message, e.Source, e.TargetSite));
            }
            // Runs even when a step above threw.
            GC.SuppressFinalize(this);
        }

        public Control GetControl()
        {
            return mLabel;
        }

        public string GetLabelTextStr()
        {
            // For mID 7 this returns "ID:7".
            return "ID:" + mID.ToString();
        }

        #region "ICtrlSelect"
        public void SelectCtrl(bool _value)
        {
            // In view mode no MoveOpe exists, so the call does nothing. A call with the current
            // state is also skipped.
            if (mmoveope == null) return;
            if (_value != mmoveope.IsSelected) mmoveope.SetSelect(_value);
        }
        public bool IsSelected()
        {
            return mmoveope != null && mmoveope.IsSelected;
        }
        public void RemakeID()
        {
            // If MaxID is 12, the control becomes ID 13 and MaxID is left at 13.
            PublicDef.Context.MaxID += 1;
            mID = PublicDef.Context.MaxID;
        }
        public event DALVITIX.CtrlEvent OnCtrlEvent;
        public void DownCtrlEvent(int EventNo, System.Type type, object memoinfo, int sendobjtype, object sendobj)
        {
            PublicDef.clsTblEventMeno memo;
            if (EventNo == PublicDef.En_ChangeChildBackColor)
            {
                memo = memoinfo as PublicDef.clsTblEventMeno;
                // Only a memo of the right type changes the colour; anything else is ignored.
                if (memo != null) mLabel.BackColor = memo.ChildBackColor;
            }
            else if (EventNo == DALVITIX.Event.ChangeAppMode)
            {
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
                // Writing the XML out and reading it straight back reapplies the saved settings
                // under the new mode, including the fixed TabIndex.
                SetXML(GetXML(), GetControl().Parent);
                // sendobjtype 1 is ObjSendType.ViewMode. The menu is detached and the MoveOpe
                // removed, so the label cannot be moved or deleted.
                if (sendobjtype == 1)
                {
                    mLabel.ContextMenuStrip = null;
                    DeleteMoveOpe();
                }
                else
                {
                    // The menu is rebuilt, not reused, so that it gets the delete item if
                    // mEditMode is now true.
                    mcm = null;
                    CreateMenu();
                    mLabel.ContextMenuStrip = mcm;
                    CreateMoveOpe();
                }
            }
            else if (EventNo == PublicDef.En_MouseDrag)
            {
                memo = memoinfo as PublicDef.clsTblEventMeno;
                if (memo == null) return;
                // When the drag rectangle selects this control, the control raises
                // En_SelectControl itself, with sendobjtype -1 and itself as the sender.
                if (PubFunction.Context.ProcMouseDragRectange(sendobj, this, memo.IsCreatePanel) && OnCtrlEvent != null)
                    OnCtrlEvent(PublicDef.En_SelectControl, null, memoinfo, -1, this);
            }
            else if (EventNo == PublicDef.En_PanelMoveToAddObj)
            {
                CtrlPanel ctrlpanel = sendobj as CtrlPanel;
                if (ctrlpanel == null) return;
                // memoinfo must be a boxed Rectangle for this event, or the cast throws.
                Rectangle rect = (Rectangle)memoinfo;
                // Only a label lying wholly inside the rectangle is added to the panel. One that
                // only overlaps it stays where it is.
                if (rect.Contains(new Rectangle(GetControl().Location, GetControl().Size)))
                    PubFunction.Context.AddObjToCreatePanel(ctrlpanel, ctrlpanel.GetControl(), this);
            }
            else if (EventNo == PublicDef.En_UnSelectControl)
            {
                SelectCtrl(false);
            }
        }
        public ObjectDataItem[] GetObjectDataItems()
        {
            // Returns no data items, so the clock takes no part in showing or posting records.
            return new ObjectDataItem[0];
        }
        public ObjectInfo[] GetObjectInfo()
        {
            // Lists the control under the lbl object type, with the caption as its text.
            return new ObjectInfo[] { new ObjectInfo(mID, mLabelInfo, (int)PublicDef.ObjectType.lbl, this, false, false) };
        }
        #endregion
    }
}
