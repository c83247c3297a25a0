/*
 * Runs a screen designer and a record screen on one scrolling panel. In design mode the user
 * places, selects, aligns, retypes and deletes custom controls and saves the layout as XML; in
 * view mode the same layout is filled through LoadCustomerData and answers navigation, search and
 * posting events. Every top-level control is held in mChilds. Work is broadcast to the controls
 * through DownCtrlEvent, and they report back through ProcOnCtrlEvent, the deletion event and
 * window messages handled in WndProc. Mode, selection, paste target, CSV data and column lists
 * live in PublicDef.Context, so ClearLayout must reset them before OpenLayout reads a new file.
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
    /// メインフォーム：デザインモードでは画面を作成・編集・保存し、表示モードでは顧客CSVを表示・登録する
    /// </summary>
    public partial class MainForm : Form, CtrlBase
    {
        /// <summary>
        /// Module tag written with each error line that ProcOnCtrlEvent logs through CLog.
        /// </summary>
        private const string ModuleName = "MainForm";

        #region Member
        /// <summary>
        /// Docked, auto-scrolling surface that every top-level control is created on; it is also
        /// published as PublicDef.Context.MainPanel.
        /// </summary>
        private Panel mMainPanel;
        /// <summary>
        /// Top-level controls in creation order. The loaders receive it by ref and append to it,
        /// and AutoAddObject and DissolvePanel take its Count beforehand to find the entries just
        /// appended.
        /// </summary>
        private ArrayList mChilds = new ArrayList();
        /// <summary>
        /// Copy buffer that PubFunction.ProcessCmdKey fills on Ctrl+C and reads on Ctrl+V;
        /// ProcChildDeleteing drops deleted controls from it.
        /// </summary>
        private ArrayList lstCopyObject = new ArrayList();
        /// <summary>
        /// Position of the last right-click on the panel, so a control added from the context menu
        /// appears where the menu was opened; it stays (0,0) until the first right-click.
        /// </summary>
        private Point mClickPoint = new Point(0, 0);
        /// <summary>
        /// Field list built from the CSV headers; null until a CSV has been read, and
        /// dispFieldSInfo and AddChild skip handing it out while it is null.
        /// </summary>
        private GetTableList mTableList;
        /// <summary>
        /// Index of the record on screen; -1 means none, and ClearLayout resets it to -1.
        /// </summary>
        private int mCurRowIndex = -1;
        private int mSearchCount = 0;     // 件数表示に最後に送った件数（顧客数、または検索で見つかった数）
        /// <summary>
        /// Set once closing is accepted or the form is disposed; it lets the ID window really close
        /// and stops a late deletion message from refreshing fields on a dying form.
        /// </summary>
        private bool mIsClosing = false;
        /// <summary>
        /// ID tool window; it is created only when the form starts in design mode and stays null
        /// otherwise.
        /// </summary>
        private BaseForm mCatchIDForm;
        private NumericUpDown mNumID;
        /// <summary>
        /// Ten-second timer whose Tick runs mBespeakTimer_Tick; it is stopped when switching back
        /// to design mode and when closing.
        /// </summary>
        private Timer mBespeakTimer;
        /// <summary>
        /// Screen point where the left-button rubber-band drag began.
        /// </summary>
        private Point mDragStart;
        /// <summary>
        /// Last frame drawn on screen, in screen coordinates; Empty means nothing is drawn, so
        /// nothing has to be erased.
        /// </summary>
        private Rectangle mDragRect = Rectangle.Empty;
        /// <summary>
        /// True from a left press in design mode until the button is released.
        /// </summary>
        private bool mIsDragging = false;
        private MenuStrip mMenu;
        /// <summary>
        /// Mode switch item, kept visible in both modes while its text flips.
        /// </summary>
        private ToolStripMenuItem mnuMode;
        /// <summary>
        /// Top menus hidden in view mode and shown again in design mode.
        /// </summary>
        private List<ToolStripItem> mlstDesignMenu = new List<ToolStripItem>();
        /// <summary>
        /// Menu for adding controls; it is attached to the panel only in design mode.
        /// </summary>
        private ContextMenuStrip mcmAdd;
        /// <summary>
        /// Control waiting for a new type, captured by En_ChangeObjType and consumed by
        /// ChangeObjectType.
        /// </summary>
        private ContextMenuStrip mcmChangeType;
        private object mChangeTypeObj;
        /// <summary>
        /// Object type code sent with the change request, cast to PublicDef.ObjType when the
        /// replacement is made.
        /// </summary>
        private int mChangeTypeObjType;
        /// <summary>
        /// Created panel that holds the control being retyped, or null when the control sits on the
        /// main panel.
        /// </summary>
        private CtrlPanel mChangeTypeParent;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Order matters: the panel is built and published before SetDefaults colours it and before
        /// OpenLayout creates controls on it. Reading Handle creates the window handle now, so
        /// MainFormHandle is valid before any control exists.
        /// </summary>
        public MainForm()
        {
            // Initial caption; ClearLayout later resets this setting to its start-up default.
            Text = PublicDef.Context.DefaMainFormCaption;
            // The same 1024x768 size is restored by mnuNew_Click.
            Size = new Size(1024, 768);
            StartPosition = FormStartPosition.CenterScreen;
            // Lets the form's key events see keys before the focused child control does.
            KeyPreview = true;

            // The drawing panel must exist before any control is created, because every
            // clsTblEventMeno reads MainPanel.BackColor.
            mMainPanel = new Panel();
            mMainPanel.Dock = DockStyle.Fill;
            mMainPanel.AutoScroll = true;
            Controls.Add(mMainPanel);
            PublicDef.Context.MainPanel = mMainPanel;
            PublicDef.Context.MainFormHandle = Handle;
            // Must run after mMainPanel exists, because it sets the panel's BackColor.
            SetDefaults();

            // These three handlers draw and apply the rubber-band selection frame.
            mMainPanel.MouseDown += new MouseEventHandler(mMainPanel_MouseDown);
            mMainPanel.MouseMove += new MouseEventHandler(mMainPanel_MouseMove);
            mMainPanel.MouseUp += new MouseEventHandler(mMainPanel_MouseUp);
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);

            // The timer is created in either mode so Stop is always safe to call; only the
            // Interval and handler are set here.
            mBespeakTimer = new Timer();
            mBespeakTimer.Interval = 10000;
            mBespeakTimer.Tick += new EventHandler(mBespeakTimer_Tick);

            // In a view-mode start, the menus, context menus, mnuMode and the ID window stay null,
            // which is why ChangeAppMode and the type-change event check for null.
            if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode)
            {
                CreateDesignMenu();
                CreateCatchIDForm();
            }
            // The optional start file is opened last, after the menus exist, so its controls see
            // the final mode.
            if (!string.IsNullOrEmpty(PublicDef.Context.StartXMLFile))
                OpenLayout(PublicDef.Context.StartXMLFile);
        }

        /// <summary>
        /// ReadPublicConfig 以外で設定されない既定値を設定する
        /// </summary>
        private void SetDefaults()
        {
            // Fills only the values that the layout's config left empty, so loaded settings win;
            // HostName is overwritten on every call.
            if (PublicDef.Context.DefaFont == null) PublicDef.Context.DefaFont = new Font("ＭＳ ゴシック", 9F);
            if (PublicDef.Context.DefaForeColor.IsEmpty) PublicDef.Context.DefaForeColor = Color.Black;
            if (PublicDef.Context.DefaPanelBackColor.IsEmpty) PublicDef.Context.DefaPanelBackColor = SystemColors.Control;
            if (PublicDef.Context.DefaButtonBackColor.IsEmpty) PublicDef.Context.DefaButtonBackColor = SystemColors.Control;
            if (PublicDef.Context.DefaMainBackColor.IsEmpty) PublicDef.Context.DefaMainBackColor = SystemColors.Control;
            if (PublicDef.Context.DefaPageBackColor.IsEmpty) PublicDef.Context.DefaPageBackColor = SystemColors.Control;
            if (PublicDef.Context.DefaPanelPhoneBackColor.IsEmpty) PublicDef.Context.DefaPanelPhoneBackColor = SystemColors.Control;
            PublicDef.Context.HostName = Environment.MachineName;
            // The panel colour follows DefaMainBackColor as it stands after the defaults are
            // applied.
            mMainPanel.BackColor = PublicDef.Context.DefaMainBackColor;
        }
        #endregion

        #region CtrlBase
        /// <summary>
        /// Returns the form itself, so it can serve as a parent wherever a CtrlBase is expected.
        /// </summary>
        public Control GetControl()
        {
            return this;
        }

        /// <summary>
        /// Clears the shared XMLOperate document and builds a new one under a "QuickCRMMate" root
        /// from the form settings and every child. SaveLayout relies on this filled document, not
        /// on the returned node.
        /// </summary>
        public XmlNode GetXML()
        {
            XMLOperate.Context.Clear();
            XmlNode root = XMLOperate.Context.AddXMLNode(null, "QuickCRMMate");
            ConfigFileOpe.Context.SavePublicConfig(XMLOperate.Context, root, this, mChilds);
            return root;
        }

        /// <summary>
        /// The label text of the form is its current caption.
        /// </summary>
        public string GetLabelTextStr()
        {
            return Text;
        }
        #endregion

        #region 子コントロール
        /// <summary>
        /// 子コントロールから削除イベントが来たときの処理
        /// </summary>
        public void ProcChildDeleteing(object sender, EventArgs e)
        {
            // Removing an object from an ArrayList that lacks it does nothing, so one control can
            // be dropped from both lists safely in any order.
            if (sender == null) return;
            mChilds.Remove(sender);
            lstCopyObject.Remove(sender);
            // Clears the shared selection and paste target when they point at the deleted control,
            // so later key or paste actions never reach it.
            if (PublicDef.Context.CurCtrlSelect == sender) PublicDef.Context.CurCtrlSelect = null;
            if (PublicDef.Context.CanPastePanel == sender) PublicDef.Context.CanPastePanel = null;
        }

        /// <summary>
        /// 全コントロールに公開区分を設定
        /// </summary>
        public void ChangeChildsIsHasPubField(bool _flag)
        {
            // Only the six listed types carry the flag; any other child is skipped, and only
            // top-level children are visited.
            foreach (object child in mChilds)
            {
                if (child is CtrlShowInfo) ((CtrlShowInfo)child).IsHasPubReadField = _flag;
                else if (child is CtrlInputText) ((CtrlInputText)child).IsHasPubReadField = _flag;
                else if (child is CtrlComboBox) ((CtrlComboBox)child).IsHasPubReadField = _flag;
                else if (child is CtrlRadioButton) ((CtrlRadioButton)child).IsHasPubReadField = _flag;
                else if (child is CtrlPanel_RadioButton) ((CtrlPanel_RadioButton)child).IsHasPubReadField = _flag;
                else if (child is CtrlDateTime) ((CtrlDateTime)child).IsHasPubReadField = _flag;
            }
        }

        /// <summary>
        /// 項目一覧を全コントロールに渡す（貼り付けや追加の後、新しいコントロールにも渡るように）
        /// </summary>
        public void dispFieldSInfo()
        {
            // Without a CSV field list there is nothing to hand out. The loop iterates a copy so
            // that it stays valid even if a call adds or removes children.
            if (mTableList == null) return;
            foreach (object child in mChilds.ToArray())
            {
                IDBOperater dbope = child as IDBOperater;
                if (dbope != null) dbope.GetTableList(mTableList);
            }
        }

        /// <summary>
        /// 顧客CSVと通話履歴の項目名から項目一覧を作り、全コントロールに渡す
        /// </summary>
        private void SetTableList()
        {
            // Header names such as Name,Tel become the list ["Name","Tel"]; that same list is
            // passed as both of the first two arguments, and the call-history names go third.
            ArrayList fields = new ArrayList();
            foreach (PublicDef.stFields field in PublicDef.Context.LstPubFieldInfo) fields.Add(field.fieldname);
            ArrayList hisfields = new ArrayList();
            foreach (PublicDef.stFields field in PublicDef.Context.LstHisPubFieldInfo) hisfields.Add(field.fieldname);
            // Every child that reads fields gets the new list right away.
            mTableList = new GetTableList(fields, fields, hisfields);
            dispFieldSInfo();
        }

        /// <summary>
        /// 全コントロールにイベントを送る
        /// </summary>
        private void DownCtrlEvent(int EventNo, object memoinfo, int sendobjtype, object sendobj)
        {
            // Broadcast to every top-level child that implements ICtrlSelect, always with a null
            // Type. A copy is iterated so handlers may change mChilds.
            foreach (object child in mChilds.ToArray())
            {
                ICtrlSelect ctrl = child as ICtrlSelect;
                if (ctrl != null) ctrl.DownCtrlEvent(EventNo, null, memoinfo, sendobjtype, sendobj);
            }
        }

        /// <summary>
        /// 選択中のトップレベルのコントロール
        /// </summary>
        private object[] GetSelectedObjects()
        {
            // Only mChilds is scanned, so a control inside a panel is not listed on its own.
            List<object> lst = new List<object>();
            foreach (object child in mChilds)
            {
                ICtrlSelect ctrl = child as ICtrlSelect;
                if (ctrl != null && ctrl.IsSelected()) lst.Add(child);
            }
            return lst.ToArray();
        }

        /// <summary>
        /// Turns the selected objects into WinForms controls for the alignment functions; objects
        /// that are not CtrlBase are left out.
        /// </summary>
        private List<Control> GetSelectedControls()
        {
            List<Control> lst = new List<Control>();
            foreach (object obj in GetSelectedObjects())
            {
                CtrlBase ctrl = obj as CtrlBase;
                if (ctrl != null) lst.Add(ctrl.GetControl());
            }
            return lst;
        }
        #endregion

        #region ファイル（新規作成・開く・保存）
        /// <summary>
        /// 現在の画面を破棄して、最初の状態に戻す
        /// </summary>
        internal void ClearLayout()
        {
            // Each control is disposed before the list is cleared, then all shared state goes back
            // to an empty design. A copy is iterated because disposing may raise deletion and
            // change mChilds.
            foreach (object child in mChilds.ToArray())
            {
                CtrlBase ctrl = child as CtrlBase;
                if (ctrl != null) ctrl.Dispose();
            }
            mChilds.Clear();
            lstCopyObject.Clear();
            // ID numbering restarts, so the next control added gets the first ID again.
            PublicDef.Context.MaxID = 0;
            PublicDef.Context.CurCtrlSelect = null;
            PublicDef.Context.CanPastePanel = null;
            // Data lists are emptied in place, while the column and colour lists below are
            // replaced with new instances.
            PublicDef.Context.LstCSVData.Clear();
            PublicDef.Context.LstCSVHisData.Clear();
            PublicDef.Context.LstSearchCSVData.Clear();
            PublicDef.Context.LstPubFieldInfo.Clear();
            PublicDef.Context.LstBespeak.Clear();
            PublicDef.Context.StartXMLFile = "";
            // The layout's own settings go back to those of a start with no file.
            PublicDef.Context.CSVFile = "";
            PublicDef.Context.DefaMainFormCaption = "QuickCRM/Mate";
            PublicDef.Context.MainFormSizeStr = PublicDef.MainFormSize.W800H600.ToString();
            PublicDef.Context.LstHis_Columns = new ArrayList();
            PublicDef.Context.LstHis_ColumnsEx = new ArrayList();
            PublicDef.Context.LstBespeak_Columns = new ArrayList();
            PublicDef.Context.LstAddOutPutCSVHis_Columns = new ArrayList();
            PublicDef.Context.LstSeek_Columns = new List<PublicDef.stSeekFields>();
            PublicDef.Context.LstCallResultBColor = new List<PublicDef.stCallResult>();
            // No field list until a CSV is read again, so new controls get none meanwhile.
            mTableList = null;
            mCurRowIndex = -1;
        }

        /// <summary>
        /// 画面ファイルを開いて、全コントロールを作成する
        /// </summary>
        internal void OpenLayout(string _filename)
        {
            // The old layout is always discarded first, even if the file then fails to give a
            // node; that case leaves an empty layout.
            ClearLayout();
            XmlNode node = null;
            ConfigFileOpe.Context.ReadPublicConfig(_filename, this, ref node);
            if (node == null) return;
            // Builds the saved controls onto the main panel, appending them to mChilds.
            ConfigFileOpe.Context.LoadSubComponent(node, mMainPanel, this, ref mChilds, mClickPoint);
            // Design mode needs only the CSV headers for the field list, while view mode loads the
            // customer data itself.
            if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode)
            {
                PubFunction.Context.GetDataFromCSVFile(PublicDef.Context.CSVFile, true);
                SetTableList();
                // The lists made their columns before the CSV's fields were read.
                DownCtrlEvent(PublicDef.En_MainFormSetInfo, null, 0, this);
            }
            else
            {
                LoadCustomerData();
            }
        }

        /// <summary>
        /// 画面をファイルに保存する
        /// </summary>
        internal void SaveLayout(string _filename)
        {
            // The returned node is ignored; GetXML fills XMLOperate.Context, which SaveAsXMLFile
            // then writes.
            GetXML();
            XMLOperate.Context.SaveAsXMLFile(_filename);
            // Remembering the path makes the next plain Save write this same file.
            PublicDef.Context.StartXMLFile = _filename;
        }

        private void mnuNew_Click(object sender, EventArgs e)
        {
            // Nothing happens if the user cancels the save prompt or its Save As dialog.
            if (!AskSave()) return;
            ClearLayout();
            // ClearLayout reset DefaMainFormCaption, so the caption returns to the default.
            Text = PublicDef.Context.DefaMainFormCaption;
            WindowState = FormWindowState.Normal;
            Size = new Size(1024, 768);
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            // The prompt comes before the file dialog, so cancelling it keeps the current layout
            // open.
            if (!AskSave()) return;
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "*.xml|*.xml|*.*|*.*";
                if (ofd.ShowDialog() == DialogResult.OK) OpenLayout(ofd.FileName);
            }
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            SaveAs();
        }

        /// <summary>
        /// Without a known file it falls back to SaveAs; false means the dialog was cancelled,
        /// which lets AskSave and closing be cancelled.
        /// </summary>
        private bool Save()
        {
            if (string.IsNullOrEmpty(PublicDef.Context.StartXMLFile)) return SaveAs();
            SaveLayout(PublicDef.Context.StartXMLFile);
            return true;
        }

        /// <summary>
        /// False when the dialog is dismissed; nothing is written then.
        /// </summary>
        private bool SaveAs()
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Title = PublicDef.SaveAsFileOperation;
                sfd.Filter = "*.xml|*.xml";
                sfd.DefaultExt = "xml";
                if (sfd.ShowDialog() != DialogResult.OK) return false;
                SaveLayout(sfd.FileName);
                return true;
            }
        }

        /// <summary>
        /// 保存するか確認する。キャンセルされたら false
        /// </summary>
        private bool AskSave()
        {
            // There is no prompt in view mode or on an empty design. Cancel gives false, Yes gives
            // the result of Save (false if its dialog is cancelled), and No gives true without
            // saving.
            if (PublicDef.Context.ApplicationMode != PublicDef.AppMode.DesignMode || mChilds.Count == 0) return true;
            DialogResult result = PublicDef.Context.QuestionMessage(PublicDef.MainFrm_NewFileSaveNow);
            if (result == DialogResult.Cancel) return false;
            if (result == DialogResult.Yes) return Save();
            return true;
        }

        /// <summary>
        /// Closing is cancelled when the save prompt is cancelled; mIsClosing is set only after the
        /// close is accepted, which then lets the ID window close.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!AskSave())
            {
                e.Cancel = true;
                return;
            }
            mIsClosing = true;
            mBespeakTimer.Stop();
        }
        #endregion

        #region デザインメニュー
        /// <summary>
        /// A null handler is used for parent items that only open a submenu.
        /// </summary>
        private static ToolStripMenuItem NewItem(string _text, EventHandler _click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(_text);
            if (_click != null) item.Click += _click;
            return item;
        }

        /// <summary>
        /// Builds the design-mode menus. File, align and settings go into mlstDesignMenu to be
        /// hidden in view mode, while mnuMode stays on the bar in both modes.
        /// </summary>
        private void CreateDesignMenu()
        {
            mMenu = new MenuStrip();
            ToolStripMenuItem file = NewItem("ファイル", null);
            file.DropDownItems.Add(NewItem("新規作成", mnuNew_Click));
            file.DropDownItems.Add(NewItem("開く...", mnuOpen_Click));
            file.DropDownItems.Add(NewItem("上書き保存", mnuSave_Click));
            file.DropDownItems.Add(NewItem("名前を付けて保存...", mnuSaveAs_Click));
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(NewItem("終了", delegate { Close(); }));

            ToolStripMenuItem align = NewItem("整列", null);
            // GetSelectedControls runs inside the handler, so each alignment uses the selection at
            // click time, not at menu build time.
            align.DropDownItems.Add(NewItem("左揃え", delegate(object s, EventArgs e) { PubFunction.Context.LeftToolStripMenuItem_Click(s, e, GetSelectedControls()); }));
            align.DropDownItems.Add(NewItem("右揃え", delegate(object s, EventArgs e) { PubFunction.Context.RightToolStripMenuItem_Click(s, e, GetSelectedControls()); }));
            align.DropDownItems.Add(NewItem("上揃え", delegate(object s, EventArgs e) { PubFunction.Context.TopToolStripMenuItem_Click(s, e, GetSelectedControls()); }));
            align.DropDownItems.Add(NewItem("下揃え", delegate(object s, EventArgs e) { PubFunction.Context.BottomToolStripMenuItem_Click(s, e, GetSelectedControls()); }));
            align.DropDownItems.Add(new ToolStripSeparator());
            align.DropDownItems.Add(NewItem("幅を最大に揃える", delegate(object s, EventArgs e) { PubFunction.Context.WideToolStripMenuItem_Click(s, e, GetSelectedControls()); }));
            align.DropDownItems.Add(NewItem("幅を最小に揃える", delegate(object s, EventArgs e) { PubFunction.Context.NarrowToolStripMenuItem_Click(s, e, GetSelectedControls()); }));
            align.DropDownItems.Add(NewItem("高さを最大に揃える", delegate(object s, EventArgs e) { PubFunction.Context.HighToolStripMenuItem2_Click(s, e, GetSelectedControls()); }));
            align.DropDownItems.Add(NewItem("高さを最小に揃える", delegate(object s, EventArgs e) { PubFunction.Context.LowToolStripMenuItem1_Click(s, e, GetSelectedControls()); }));
            align.DropDownItems.Add(new ToolStripSeparator());
            align.DropDownItems.Add(NewItem("左右の間隔を均等にする", delegate(object s, EventArgs e) { PubFunction.Context.HorizontalToolStripMenuItem_Click(s, e, GetSelectedControls()); }));
            align.DropDownItems.Add(NewItem("左右の間隔を詰める", delegate(object s, EventArgs e) { PubFunction.Context.CancelHorizontalToolStripMenuItem1_Click(s, e, GetSelectedControls()); }));
            align.DropDownItems.Add(NewItem("上下の間隔を均等にする", delegate(object s, EventArgs e) { PubFunction.Context.VerticalToolStripMenuItem_Click(s, e, GetSelectedControls()); }));
            align.DropDownItems.Add(NewItem("上下の間隔を詰める", delegate(object s, EventArgs e) { PubFunction.Context.CancelVerticalToolStripMenuItem_Click(s, e, GetSelectedControls()); }));

            ToolStripMenuItem setting = NewItem("設定", null);
            setting.DropDownItems.Add(NewItem("画面タイトル...", mnuCaption_Click));
            setting.DropDownItems.Add(NewItem("画面サイズ...", mnuMainFormSize_Click));
            setting.DropDownItems.Add(new ToolStripSeparator());
            setting.DropDownItems.Add(NewItem("顧客CSVファイル...", mnuCSVFile_Click));
            setting.DropDownItems.Add(NewItem("CSVの項目で画面作成", mnuAutoAddObject_Click));
            setting.DropDownItems.Add(new ToolStripSeparator());
            // Exactly one flag is true per item and chooses which column list the shared dialog
            // edits.
            setting.DropDownItems.Add(NewItem("通話履歴の表示項目...", delegate { ProcLvColumn(true, false, false); }));
            setting.DropDownItems.Add(NewItem("予約架電の表示項目...", delegate { ProcLvColumn(false, true, false); }));
            setting.DropDownItems.Add(NewItem("履歴CSV出力の項目...", delegate { ProcLvColumn(false, false, true); }));
            setting.DropDownItems.Add(NewItem("検索項目...", mnuSeekColumns_Click));

            mnuMode = NewItem("表示モードへ切替", delegate { ChangeAppMode(); });
            mlstDesignMenu.AddRange(new ToolStripItem[] { file, align, setting });
            mMenu.Items.AddRange(new ToolStripItem[] { file, align, setting, mnuMode });
            // Setting MainMenuStrip makes this strip the form's main menu.
            MainMenuStrip = mMenu;
            Controls.Add(mMenu);

            mcmAdd = new ContextMenuStrip();
            mcmAdd.Items.Add(NewItem("文字列", delegate { AddLabel(); }));
            mcmAdd.Items.Add(NewItem("複数行入力", delegate { AddInputText(); }));
            mcmAdd.Items.Add(NewItem("入力項目", delegate { AddShowInfo(); }));
            mcmAdd.Items.Add(NewItem("日付", delegate { AddDateTime(); }));
            mcmAdd.Items.Add(NewItem("コンボボックス", delegate { AddComboBox(); }));
            mcmAdd.Items.Add(NewItem("ラジオボタン", delegate { AddRadioButton(); }));
            ToolStripMenuItem buttons = NewItem("ボタン", null);
            // ButtonKinds gives both the submenu order and the captions.
            foreach (KeyValuePair<emEvenFlag, string> kind in ButtonKinds)
            {
                // The key is copied into a new local on each pass so every handler adds its own
                // button kind instead of one shared loop value.
                emEvenFlag flag = kind.Key;
                buttons.DropDownItems.Add(NewItem(kind.Value, delegate { AddButton(flag); }));
            }
            mcmAdd.Items.Add(buttons);
            mcmAdd.Items.Add(NewItem("画像表示", delegate { AddImage(); }));
            mcmAdd.Items.Add(NewItem("水平線", delegate { AddLine(PublicDef.AllLineMode.horizontal); }));
            mcmAdd.Items.Add(NewItem("垂直線", delegate { AddLine(PublicDef.AllLineMode.vertical); }));
            mcmAdd.Items.Add(new ToolStripSeparator());
            mcmAdd.Items.Add(NewItem("パネル", delegate { AddPanel(); }));
            mcmAdd.Items.Add(NewItem("ヘッダーパネル", delegate { AddPanelTop(); }));
            mcmAdd.Items.Add(NewItem("フッターパネル", delegate { AddPanelBottom(); }));
            mcmAdd.Items.Add(NewItem("通話履歴パネル", delegate { AddPanelListView(); }));
            mcmAdd.Items.Add(NewItem("現在時刻", delegate { AddShowNowTime(); }));
            // The add menu opens at the right-click point recorded in MouseDown, which becomes the
            // new control's position.
            mMainPanel.ContextMenuStrip = mcmAdd;

            mcmChangeType = new ContextMenuStrip();
            // Each pair is a type key passed to ChangeObjectType and the caption shown; typename
            // is copied per pass for the same closure reason as flag above.
            foreach (string[] type in new string[][] { new string[] { "TextBox", "入力項目" }, new string[] { "MutiTextBox", "複数行入力" },
                new string[] { "Combobox", "コンボボックス" }, new string[] { "Button", "ボタン" },
                new string[] { "RadioButton", "ラジオボタン" }, new string[] { "DateTime", "日付" } })
            {
                string typename = type[0];
                mcmChangeType.Items.Add(NewItem(type[1], delegate { ChangeObjectType(typename); }));
            }
        }

        /// <summary>
        /// ボタンの種類と、メニューに表示する名前
        /// </summary>
        internal static readonly KeyValuePair<emEvenFlag, string>[] ButtonKinds = new KeyValuePair<emEvenFlag, string>[]
        {
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.PostForm_UpdateCall, "登録"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.PostForm_UpdateCall_bespeak, "通話結果"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.PostForm, "登録（その他）"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.UpdateData, "重複確認・更新"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.CreateFormAndClear, "クリア"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.DeleteDate, "削除"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Copy_Clear, "データコピー"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Select_NbyN, "検索"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Filtration_Client, "一覧の表示"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Output_To_Excel, "CSV出力"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Data_Export_All, "全データ出力"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Data_Formatted_Export, "履歴の書式出力"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Data_Import_All, "データ取込"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Grid_Copy_To_Grid, "内容複写"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Skip_To_FirstPage, "先頭へ"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Skip_To_Prev, "前へ"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Skip_To_Next, "次へ"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Skip_To_Index, "ページ選択"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Skip_To_Page, "ページへ移動"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Skip_To_Panel, "パネルへ移動"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.ButtonCRM_Old, "旧顧客管理"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Other_Client, "その他の顧客"),
            new KeyValuePair<emEvenFlag, string>(emEvenFlag.Add_Work_Client, "業務の顧客追加")
        };

        /// <summary>
        /// 選択したコントロールのIDを表示するツールウィンドウ
        /// </summary>
        private void CreateCatchIDForm()
        {
            // Builds the ID window as an owned tool window, placed from the main form's bounds at
            // the time of the call, holding one read-only numeric box.
            mCatchIDForm = new BaseForm();
            mCatchIDForm.Text = "ID";
            mCatchIDForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            mCatchIDForm.ShowInTaskbar = false;
            mCatchIDForm.Owner = this;
            mCatchIDForm.StartPosition = FormStartPosition.Manual;
            mCatchIDForm.Location = new Point(Right - 160, Top + 60);
            mCatchIDForm.ClientSize = new Size(130, 32);
            mNumID = new NumericUpDown();
            // The box can show IDs up to 999999.
            mNumID.Maximum = 999999;
            mNumID.ReadOnly = true;
            mNumID.Location = new Point(5, 5);
            mNumID.Width = 120;
            mCatchIDForm.Controls.Add(mNumID);
            // When the main form is disposed, mIsClosing is set first so the handler below does
            // not cancel the close of the ID window.
            Disposed += delegate { mIsClosing = true; mCatchIDForm.Dispose(); };
            mCatchIDForm.FormClosing += delegate(object s, FormClosingEventArgs e)
            {
                // Closing only hides the window, so it can be shown again on the next selection.
                if (!mIsClosing && e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; mCatchIDForm.Hide(); }
            };
        }

        /// <summary>
        /// On OK only Text is refreshed from DefaMainFormCaption; the dialog's Caption property is
        /// not read back here.
        /// </summary>
        private void mnuCaption_Click(object sender, EventArgs e)
        {
            using (SetCaption frm = new SetCaption())
            {
                frm.Caption = PublicDef.Context.DefaMainFormCaption;
                if (frm.ShowDialog() == DialogResult.OK) Text = PublicDef.Context.DefaMainFormCaption;
            }
        }

        private void mnuMainFormSize_Click(object sender, EventArgs e)
        {
            using (PropertySetMainFormSize frm = new PropertySetMainFormSize())
            {
                frm.SizeStr = PublicDef.Context.MainFormSizeStr;
                if (frm.ShowDialog() == DialogResult.OK) SetMainFormSize(frm.SizeStr);
            }
        }

        /// <summary>
        /// Stores the size string for saving, then resizes from the current width and height.
        /// </summary>
        internal void SetMainFormSize(string _sizestr)
        {
            PublicDef.Context.MainFormSizeStr = _sizestr;
            PubFunction.Context.SetMainFormSize(_sizestr, Width, Height, this);
        }

        private void mnuCSVFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "*.csv|*.csv;*.CSV|*.*|*.*";
                if (ofd.ShowDialog() == DialogResult.OK) SetCSVFile(ofd.FileName);
            }
        }

        /// <summary>
        /// 顧客CSVを設定し、その表題を項目一覧として全コントロールに渡す
        /// </summary>
        internal void SetCSVFile(string _filename)
        {
            // Order matters: the path is stored first, then the file is read, then the field list
            // is rebuilt and handed to the controls.
            PublicDef.Context.CSVFile = _filename;
            PubFunction.Context.GetDataFromCSVFile(_filename, true);
            SetTableList();
        }

        private void mnuAutoAddObject_Click(object sender, EventArgs e)
        {
            AutoAddObject();
        }

        /// <summary>
        /// ヘッダーとフッターのパネルの間に、CSVの項目ごとに入力項目を配置する
        /// </summary>
        internal void AutoAddObject()
        {
            // topheight is the lowest Bottom of any header panel, where free space starts;
            // bottomheight is the tallest footer. For example, a header at Top 0 with Height 80
            // and a footer of Height 50 give 80 and 50.
            int topheight = 0, bottomheight = 0;
            foreach (object child in mChilds)
            {
                if (child is CtrlPanel_Top) topheight = Math.Max(topheight, ((CtrlPanel_Top)child).GetControl().Bottom);
                if (child is CtrlPanel_Bottom) bottomheight = Math.Max(bottomheight, ((CtrlPanel_Bottom)child).GetControl().Height);
            }
            // Controls appended by PubFunction do not pass through AddChild, so each new entry
            // gets an ID here. The cast requires every appended item to implement ICtrlSelect.
            int first = mChilds.Count;
            PubFunction.Context.AutoAddObject(mMainPanel, this, ref mChilds, topheight, bottomheight);
            for (int i = first; i < mChilds.Count; i++) ((ICtrlSelect)mChilds[i]).RemakeID();
            // The new controls also need the field list.
            dispFieldSInfo();
        }

        /// <summary>
        /// After OK, the lists are told to rebuild their columns from the edited settings.
        /// </summary>
        private void ProcLvColumn(bool _ishis, bool _isbespeak, bool _isaddoutput)
        {
            using (PropertyLvColumn frm = new PropertyLvColumn())
            {
                frm.IsHis_Columns = _ishis;
                frm.IsBespeakHis_Columns = _isbespeak;
                frm.IsAddOutPutCSVHis = _isaddoutput;
                if (frm.ShowDialog() == DialogResult.OK) DownCtrlEvent(PublicDef.En_MainFormSetInfo, null, 0, this);
            }
        }

        private void mnuSeekColumns_Click(object sender, EventArgs e)
        {
            using (PropertySeekColumns frm = new PropertySeekColumns())
            {
                // Same rebuild broadcast as for the column dialogs.
                if (frm.ShowDialog() == DialogResult.OK) DownCtrlEvent(PublicDef.En_MainFormSetInfo, null, 0, this);
            }
        }

        /// <summary>
        /// デザインモードと表示モードを切り替える
        /// </summary>
        internal void ChangeAppMode()
        {
            // toview is true when leaving design mode. The broadcast sends 1 for view and 0 for
            // design as sendobjtype.
            bool toview = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
            PublicDef.Context.ApplicationMode = toview ? PublicDef.AppMode.ViewMode : PublicDef.AppMode.DesignMode;
            DownCtrlEvent(DALVITIX.Event.ChangeAppMode, null, toview ? 1 : 0, this);
            foreach (ToolStripItem item in mlstDesignMenu) item.Visible = !toview;
            if (mnuMode != null) mnuMode.Text = toview ? "デザインモードへ切替" : "表示モードへ切替";
            // Removing the context menu in view mode stops controls being added there.
            mMainPanel.ContextMenuStrip = toview ? null : mcmAdd;
            // Going back to design mode stops the timer and rereads only the CSV headers for the
            // field list.
            if (toview) LoadCustomerData();
            else
            {
                mBespeakTimer.Stop();
                PubFunction.Context.GetDataFromCSVFile(PublicDef.Context.CSVFile, true);
                SetTableList();
            }
        }
        #endregion

        #region コントロール配置
        /// <summary>
        /// 新しいコントロールを登録する（IDを振り、イベントをつなぎ、項目一覧を渡す）
        /// </summary>
        private void AddChild(object _ctrl)
        {
            // The control is listed before RemakeID is called. The OnCtrlEvent subscription routes
            // its events to ProcOnCtrlEvent, and the field list is passed on only if one exists.
            mChilds.Add(_ctrl);
            // A new control has no children yet, so RemakeID just gives it the next MaxID.
            ICtrlSelect select = (ICtrlSelect)_ctrl;
            select.RemakeID();
            select.OnCtrlEvent += new CtrlEvent(ProcOnCtrlEvent);
            IDBOperater dbope = _ctrl as IDBOperater;
            if (dbope != null && mTableList != null) dbope.GetTableList(mTableList);
        }

        /// <summary>
        /// Every Add method builds at mClickPoint and subscribes deletion before AddChild, so even
        /// a control deleted at once leaves the lists.
        /// </summary>
        internal CtrlLabelUsua AddLabel()
        {
            CtrlLabelUsua ctrl = new CtrlLabelUsua(mMainPanel, mClickPoint, false, false, true);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            AddChild(ctrl);
            return ctrl;
        }

        internal CtrlInputText AddInputText()
        {
            CtrlInputText ctrl = new CtrlInputText(mMainPanel, mClickPoint);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            // Multi-line input starts at 140x60.
            ctrl.GetControl().Width = 140;
            ctrl.GetControl().Height = 60;
            AddChild(ctrl);
            return ctrl;
        }

        internal CtrlShowInfo AddShowInfo()
        {
            CtrlShowInfo ctrl = new CtrlShowInfo(mMainPanel, mClickPoint, false, false);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            AddChild(ctrl);
            return ctrl;
        }

        internal CtrlDateTime AddDateTime()
        {
            CtrlDateTime ctrl = new CtrlDateTime(mMainPanel, mClickPoint, false, false, false, false, false);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            AddChild(ctrl);
            return ctrl;
        }

        internal CtrlComboBox AddComboBox()
        {
            CtrlComboBox ctrl = new CtrlComboBox(mMainPanel, mClickPoint, null, 0, true, false);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            ctrl.IsSecondary = false;
            AddChild(ctrl);
            return ctrl;
        }

        internal CtrlPanel_RadioButton AddRadioButton()
        {
            CtrlPanel_RadioButton ctrl = new CtrlPanel_RadioButton(mMainPanel, mClickPoint);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            AddChild(ctrl);
            // The first radio button is created after the container has its ID.
            ctrl.ProcNewRadioButton();
            return ctrl;
        }

        internal CtrlButton AddButton(emEvenFlag _kind)
        {
            CtrlButton ctrl = new CtrlButton(mMainPanel, mClickPoint, (int)_kind);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            ctrl.PageIndex = -1;
            // Sets the caption of the matching kind; a kind missing from ButtonKinds keeps its
            // constructor text.
            foreach (KeyValuePair<emEvenFlag, string> kind in ButtonKinds)
                if (kind.Key == _kind) ctrl.GetControl().Text = kind.Value;
            AddChild(ctrl);
            return ctrl;
        }

        internal CtrlImage AddImage()
        {
            CtrlImage ctrl = new CtrlImage(mMainPanel, mClickPoint);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            AddChild(ctrl);
            // Settings run after registration, so the control already has an ID.
            ctrl.ProcSetting();
            return ctrl;
        }

        internal CtrlLine AddLine(PublicDef.AllLineMode _mode)
        {
            CtrlLine ctrl = new CtrlLine(mMainPanel, mClickPoint, _mode);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            AddChild(ctrl);
            return ctrl;
        }

        internal CtrlPanel AddPanel()
        {
            // The panel gets this form as an argument, unlike the other controls.
            CtrlPanel ctrl = new CtrlPanel(mMainPanel, mClickPoint, this, true);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            AddChild(ctrl);
            return ctrl;
        }

        internal CtrlPanel_Top AddPanelTop()
        {
            CtrlPanel_Top ctrl = new CtrlPanel_Top(mMainPanel, mClickPoint);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            AddChild(ctrl);
            // Default contents are created after the panel is registered and has its ID.
            ctrl.CreateDefaultControl();
            return ctrl;
        }

        internal CtrlPanel_Bottom AddPanelBottom()
        {
            CtrlPanel_Bottom ctrl = new CtrlPanel_Bottom(mMainPanel, mClickPoint);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            AddChild(ctrl);
            ctrl.CreateDefaultControl();
            return ctrl;
        }

        internal CtrlPanel_ListView AddPanelListView()
        {
            CtrlPanel_ListView ctrl = new CtrlPanel_ListView(mMainPanel, mClickPoint);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            AddChild(ctrl);
            // Marks the new history list as CSV-backed after registration.
            ctrl.IsUsedByCSV(true);
            return ctrl;
        }

        internal CtrlShowNowTime AddShowNowTime()
        {
            CtrlShowNowTime ctrl = new CtrlShowNowTime(mMainPanel, mClickPoint, true);
            ctrl.OnDeleteing += new EventHandler(ProcChildDeleteing);
            AddChild(ctrl);
            return ctrl;
        }
        #endregion

        #region 選択・移動（マウス、キー、メッセージ）
        /// <summary>
        /// Any press makes the form the paste target at that point, and a right press records
        /// mClickPoint. Only a left press in design mode clears the selection and starts a drag,
        /// held in screen coordinates because DrawReversibleFrame draws in screen coordinates.
        /// </summary>
        private void mMainPanel_MouseDown(object sender, MouseEventArgs e)
        {
            PublicDef.Context.CanPastePanel = this;
            PublicDef.Context.PastePoint = e.Location;
            if (e.Button == MouseButtons.Right) mClickPoint = e.Location;
            if (PublicDef.Context.ApplicationMode != PublicDef.AppMode.DesignMode || e.Button != MouseButtons.Left) return;
            DownCtrlEvent(PublicDef.En_UnSelectControl, null, 0, this);
            mIsDragging = true;
            mDragStart = mMainPanel.PointToScreen(e.Location);
            mDragRect = Rectangle.Empty;
        }

        /// <summary>
        /// The reversible frame is erased by drawing it again, then the normalised rectangle is
        /// drawn. A start of (300,200) and a cursor at (250,260) give X 250, Y 200, width 50,
        /// height 60.
        /// </summary>
        private void mMainPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (!mIsDragging) return;
            if (!mDragRect.IsEmpty) ControlPaint.DrawReversibleFrame(mDragRect, mMainPanel.BackColor, FrameStyle.Dashed);
            Point p = mMainPanel.PointToScreen(e.Location);
            mDragRect = new Rectangle(Math.Min(p.X, mDragStart.X), Math.Min(p.Y, mDragStart.Y), Math.Abs(p.X - mDragStart.X), Math.Abs(p.Y - mDragStart.Y));
            ControlPaint.DrawReversibleFrame(mDragRect, mMainPanel.BackColor, FrameStyle.Dashed);
        }

        /// <summary>
        /// A click without movement leaves mDragRect empty, so it only keeps the deselection done
        /// at MouseDown; otherwise the last frame is erased before selecting.
        /// </summary>
        private void mMainPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (!mIsDragging) return;
            mIsDragging = false;
            if (mDragRect.IsEmpty) return;
            ControlPaint.DrawReversibleFrame(mDragRect, mMainPanel.BackColor, FrameStyle.Dashed);
            SelectByRectangle(mDragRect);
            mDragRect = Rectangle.Empty;
        }

        /// <summary>
        /// 範囲内（スクリーン座標）のコントロールを選択する
        /// </summary>
        internal void SelectByRectangle(Rectangle _screenrect)
        {
            // Each child decides from the screen rectangle whether it is inside; IsCreatePanel
            // false asks for selection only.
            PublicDef.clsTblEventMeno memo = new PublicDef.clsTblEventMeno();
            memo.IsCreatePanel = false;
            DownCtrlEvent(PublicDef.En_MouseDrag, memo, -1, _screenrect);
        }

        /// <summary>
        /// Design keys are consumed by returning true, so focused children never see them; every
        /// other key goes to normal handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode && IsDesignKey(keyData))
            {
                PubFunction.Context.ProcessCmdKey(ref msg, keyData, ref mChilds, GetSelectedObjects(), ref lstCopyObject, this, mMainPanel);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Delete counts only with no modifier, and arrows only alone, with Ctrl or with Shift. For
        /// example, Ctrl+Shift+Left gives Control|Shift and returns false. C and V count only with
        /// Ctrl alone.
        /// </summary>
        private static bool IsDesignKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            Keys modifiers = keyData & Keys.Modifiers;
            if (key == Keys.Delete) return modifiers == Keys.None;
            if (key == Keys.Left || key == Keys.Right || key == Keys.Up || key == Keys.Down)
                return modifiers == Keys.None || modifiers == Keys.Control || modifiers == Keys.Shift;
            return modifiers == Keys.Control && (key == Keys.C || key == Keys.V);
        }

        /// <summary>
        /// Custom messages return without calling the base procedure; all other messages go to
        /// base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case PublicDef.WM_SELF_DEFINE1:     // ページ切替：グリッド更新
                case PublicDef.WM_SELF_DEFINE2:     // ページ切替：データ取得
                    // There is no page container, so there is nothing to refresh or fetch; the
                    // posted 1539 that follows shows the target panel.
                    return;
                case PublicDef.WM_SELF_DEFINE3:     // パネル表示
                    // LParam carries the ID of the panel to show.
                    ShowPanel((int)m.LParam);
                    return;
                // Accepted and ignored.
                case PublicDef.WM_SELF_DEFINE6:     // 選択された
                case PublicDef.WM_SELF_DEFINE7:     // 選択解除・設定変更
                    return;
                case PublicDef.WM_SELF_DEFINE8:     // コントロールが押された
                    ProcSelectControl();
                    return;
                case PublicDef.WM_SELF_DEFINE12:    // パネル間コピー
                    // Both message values are passed through as ints, together with mChilds.
                    PubFunction.Context.ProcTwoPanelContentCopy((int)m.WParam, (int)m.LParam, mChilds);
                    return;
                case PublicDef.WM_SELF_DEFINE13:    // 移動量
                    // WParam and LParam are the X and Y offsets.
                    MoveSelected((int)m.WParam, (int)m.LParam);
                    return;
                case PublicDef.WM_SELF_DEFINE14:    // 顧客表示
                    // WParam carries the customer ID, passed on as a string.
                    ShowCustomer(((int)m.WParam).ToString());
                    return;
                case PublicDef.WM_SELF_DEFINE15:    // コントロール削除後
                    // Skipped once closing starts, since the form may already be tearing down its
                    // children.
                    if (!mIsClosing && !IsDisposed) dispFieldSInfo();
                    return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// 押されたコントロールを選択する。Ctrl・Shift を押していなければ、他の選択を解除する
        /// </summary>
        private void ProcSelectControl()
        {
            // The pressed control comes from CurCtrlSelect; nothing happens outside design mode.
            // Ctrl or Shift adds to the selection.
            ICtrlSelect cur = PublicDef.Context.CurCtrlSelect;
            if (cur == null || PublicDef.Context.ApplicationMode != PublicDef.AppMode.DesignMode) return;
            // A press on a control that is already selected keeps the selection, so that the
            // whole group can be dragged.
            if ((Control.ModifierKeys & (Keys.Control | Keys.Shift)) == Keys.None && !cur.IsSelected())
                DownCtrlEvent(PublicDef.En_UnSelectControl, null, 0, this);
            cur.SelectCtrl(true);
            // Updates the ID window for the new selection.
            PubFunction.Context.ProcMoveOpe_Event_Select(mCatchIDForm, mNumID, this);
            Focus();     // the ID window only shows the ID; the keys stay with the main window
        }

        /// <summary>
        /// 押されたコントロール以外の選択中のコントロールを同じだけ移動する
        /// </summary>
        internal void MoveSelected(int _dx, int _dy)
        {
            // Only the selected controls other than the pressed one are shifted. For example, dx 5
            // and dy -3 move each of them 5 right and 3 up.
            foreach (object obj in GetSelectedObjects())
            {
                if (obj == PublicDef.Context.CurCtrlSelect) continue;
                CtrlBase ctrl = obj as CtrlBase;
                if (ctrl == null) continue;
                ctrl.GetControl().Left += _dx;
                ctrl.GetControl().Top += _dy;
            }
        }

        /// <summary>
        /// 指定IDのパネルを表示して前面に出す
        /// </summary>
        internal void ShowPanel(int _panelid)
        {
            // Only the first top-level panel with the ID is shown; an unknown ID does nothing.
            foreach (object child in mChilds)
            {
                CtrlPanel panel = child as CtrlPanel;
                if (panel == null || panel.ID != _panelid) continue;
                panel.GetControl().Visible = true;
                panel.GetControl().BringToFront();
                return;
            }
        }
        #endregion

        #region 子コントロールからのイベント
        /// <summary>
        /// Dispatches child events by number. memo is null whenever memoinfo is not a
        /// clsTblEventMeno, so cases check it. Any exception is logged with the event number and
        /// swallowed.
        /// </summary>
        public void ProcOnCtrlEvent(int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj)
        {
            try
            {
                PublicDef.clsTblEventMeno memo = memoinfo as PublicDef.clsTblEventMeno;
                switch (EventNo)
                {
                    case PublicDef.En_PanelMoveToAddObj:
                        // Forwarded to every child with sendobjtype -1.
                        DownCtrlEvent(PublicDef.En_PanelMoveToAddObj, memoinfo, -1, sendobj);
                        break;
                    case PublicDef.En_CreatePanelDelete:
                        DissolvePanel(memo, sendobj as ArrayList);
                        break;
                    case PublicDef.En_DelObjByBtnGroupID:
                        DeleteButtonGroup(sendobjtype);
                        break;
                    case PublicDef.En_ChangeObjType:
                        // The target and its parent panel are kept until a menu item calls
                        // ChangeObjectType. The shared parent is cleared at once so it is not
                        // reused, and the menu exists only in design mode.
                        mChangeTypeObj = sendobj;
                        mChangeTypeObjType = sendobjtype;
                        mChangeTypeParent = PublicDef.Context.PnlChangeParent;
                        PublicDef.Context.PnlChangeParent = null;
                        if (mcmChangeType != null) mcmChangeType.Show(Cursor.Position);
                        break;
                    case PublicDef.En_DataNavigation:
                        // sendobjtype carries the navigation direction.
                        Navigate((PublicDef.DataNavigationClickFlag)sendobjtype);
                        break;
                    case PublicDef.En_InputBox_EnterEvent:
                        if (memo != null) FindRecord(memo.ReadFieldName, memo.ReadFieldValue);
                        break;
                    case PublicDef.En_lvDoubleClkSelectIndex:
                    case PublicDef.En_GrpShowData:
                        // Only positive system IDs open a customer.
                        if (memo != null && memo.InBoundMasterTblSysID > 0) ShowCustomer(memo.InBoundMasterTblSysID.ToString());
                        break;
                    case PublicDef.En_PostData:
                        // The same post routine runs with true for registering and false for the
                        // duplicate check.
                        PostData(memo, true);
                        break;
                    case PublicDef.En_btnCheckRepeat:
                        PostData(memo, false);
                        break;
                    case PublicDef.En_MainClearData:
                        DownCtrlEvent(PublicDef.En_ClearLVData_Event, new PublicDef.clsTblEventMeno(), 0, this);
                        break;
                    case PublicDef.En_SeekData:
                        Search();
                        break;
                    case PublicDef.En_RefreshSeekFrmData:
                        mSearchCount = PublicDef.Context.LstCSVData.Count;     // 一覧を閉じると検索は解除される
                        ShowRecord(mCurRowIndex);
                        break;
                    case PublicDef.En_OutPutCsvFile_Event:
                        DownCtrlEvent(PublicDef.En_OutPutCsvFile_Event, memoinfo, 0, this);
                        break;
                    case PublicDef.En_btnCopyContent:
                        if (memo != null) CopyContent(memo.LstCopyContent);
                        break;
                    case PublicDef.En_DataExport:
                        // The pressed button is passed when the sender is a CtrlButton, otherwise
                        // null.
                        ExportData(sendobj as CtrlButton, null);
                        break;
                    case PublicDef.En_DataImport:
                        ImportData(null);
                        break;
                }
            }
            catch (Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at ProcOnCtrlEvent({0}), Message:{1}, Source:{2}, TargetSite:{3}", EventNo, ex.Message, ex.Source, ex.TargetSite));
            }
        }

        /// <summary>
        /// パネルを削除し、その中のコントロールをメインパネルに移す
        /// </summary>
        private void DissolvePanel(PublicDef.clsTblEventMeno _memo, ArrayList _srclist)
        {
            // Nothing happens unless LocalObj is a CtrlPanel.
            if (_memo == null) return;
            CtrlPanel panel = _memo.LocalObj as CtrlPanel;
            if (panel == null) return;
            // Each child is serialised under a PUBLIC root, rebuilt as a new control on the main
            // panel, and shifted by the panel's position, since child positions were relative to
            // it. For example, a child at (10,20) in a panel at (100,50) lands at (110,70).
            if (_srclist != null && _srclist.Count > 0)
            {
                // The children are rebuilt on the main panel from their own XML, the way the
                // loader builds a layout, then moved by the panel's offset.
                XMLNodeOpe container = new XMLNodeOpe("PUBLIC");
                foreach (object child in _srclist.ToArray())
                {
                    CtrlBase ctrl = child as CtrlBase;
                    if (ctrl != null) container.RootNode.AppendChild(ctrl.GetXML());
                }
                int first = mChilds.Count;
                ConfigFileOpe.Context.LoadSubComponent(container.RootNode, mMainPanel, this, ref mChilds, mClickPoint);
                for (int i = first; i < mChilds.Count; i++)
                {
                    Control c = ((CtrlBase)mChilds[i]).GetControl();
                    c.Left += panel.GetControl().Left;
                    c.Top += panel.GetControl().Top;
                    // Brought to front so the new controls are not hidden behind others.
                    c.BringToFront();
                }
                // The originals are disposed only after their copies exist.
                foreach (object child in _srclist.ToArray())
                {
                    CtrlBase ctrl = child as CtrlBase;
                    if (ctrl != null) ctrl.Dispose();
                }
            }
            // The panel itself is deleted even when it was empty.
            panel.ProcDelete();
            dispFieldSInfo();
        }

        /// <summary>
        /// 同じグループIDのボタンをすべて削除する
        /// </summary>
        private void DeleteButtonGroup(int _groupid)
        {
            // A copy is iterated so the loop stays valid if deleting removes buttons from mChilds.
            foreach (object child in mChilds.ToArray())
            {
                CtrlButton button = child as CtrlButton;
                if (button != null && button.BtnGroupID == _groupid) button.ProcDelete();
            }
        }

        /// <summary>
        /// 形式変更：選択された形式のコントロールに置き換える
        /// </summary>
        internal void ChangeObjectType(string _objecttype)
        {
            // The stored target is cleared first, so a repeated call without a new request does
            // nothing.
            object oldobj = mChangeTypeObj;
            mChangeTypeObj = null;
            CtrlBase oldctrl = oldobj as CtrlBase;
            if (oldctrl == null) return;
            Control c = oldctrl.GetControl();
            string updatefield = "";
            Control labelctrl = null;
            ArrayList alobject = new ArrayList();
            // The bound field, caption label and option list are taken by type. A button has no
            // label control, so its text comes from GetLabelTextStr.
            if (oldobj is CtrlShowInfo) { updatefield = ((CtrlShowInfo)oldobj).UpdateField; labelctrl = ((CtrlShowInfo)oldobj).MLabel; }
            else if (oldobj is CtrlInputText) { updatefield = ((CtrlInputText)oldobj).UpdateField; labelctrl = ((CtrlInputText)oldobj).MLabel.GetControl(); }
            else if (oldobj is CtrlComboBox) { updatefield = ((CtrlComboBox)oldobj).UpdateField; labelctrl = ((CtrlComboBox)oldobj).MLabel; alobject = ((CtrlComboBox)oldobj).GetComboxAlObj(); }
            else if (oldobj is CtrlPanel_RadioButton) { updatefield = ((CtrlPanel_RadioButton)oldobj).UpdateField; labelctrl = ((CtrlPanel_RadioButton)oldobj).MLabel.GetControl(); alobject = ((CtrlPanel_RadioButton)oldobj).GetRadioButtonAlObj(); }
            else if (oldobj is CtrlDateTime) { updatefield = ((CtrlDateTime)oldobj).UpdateField; labelctrl = ((CtrlDateTime)oldobj).MLabel.GetControl(); }
            else if (oldobj is CtrlButton) { updatefield = ((CtrlButton)oldobj).UpdateField; }
            // The caption label copies the old text, font and colours, or falls back to the
            // defaults when there is no label.
            Label mlabel = new Label();
            mlabel.Text = labelctrl != null ? labelctrl.Text.Trim() : oldctrl.GetLabelTextStr();
            mlabel.Font = labelctrl != null ? labelctrl.Font : PublicDef.Context.DefaFont;
            mlabel.BackColor = labelctrl != null ? labelctrl.BackColor : mMainPanel.BackColor;
            mlabel.ForeColor = labelctrl != null ? labelctrl.ForeColor : PublicDef.Context.DefaForeColor;
            // The old top-left and top-right corners are passed to place the replacement.
            Point location = c.Location;
            Point right = new Point(c.Right, c.Top);
            // Inside a created panel the shared parent is set again for that call; on the main
            // panel the replacement is built into mChilds. The parent is cleared either way
            // afterwards.
            if (mChangeTypeParent != null)
            {
                PublicDef.Context.PnlChangeParent = mChangeTypeParent;
                PubFunction.Context.procChangeObjectTypeInCreatePnl(_objecttype, alobject, (PublicDef.ObjType)mChangeTypeObjType, oldobj, updatefield, location, mlabel, right);
            }
            else
            {
                PubFunction.Context.procChangeObjectType(mMainPanel, this, ref mChilds, _objecttype, alobject, (PublicDef.ObjType)mChangeTypeObjType, oldobj, updatefield, location, mlabel, right);
            }
            PublicDef.Context.PnlChangeParent = null;
            mChangeTypeParent = null;
            dispFieldSInfo();
        }
        #endregion
    }
}
