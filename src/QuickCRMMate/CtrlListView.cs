/*
 * Wraps a WinForms DataGridView as a control that can be placed on a form and lists the history
 * CSV rows of one customer record. Its columns are built from global column lists, and
 * mIsUsedByHisCsv chooses which list. GetXML saves position, colours, font, options and columns;
 * SetXML restores them and then rebuilds the columns from those global lists. DisplayData fills
 * the rows and gives each row a tag holding its record index, SysID and delete flag. The selection
 * helpers and click handlers read those tags back and report through numbered OnCtrlEvent calls.
 * In design mode a MoveOpe adds drag and resize, selection changes go to the main form as window
 * messages, and DownCtrlEvent carries commands from the parent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using DALVITIX;

namespace QuickCRMMate
{
    /// <summary>
    /// カスタマイズ用リビューコントロールクラス
    /// </summary>
    public class CtrlListView : CtrlBase, IDBOperater, ICtrlSelect
    {

        #region 定数の定義
        /// <summary>
        /// クラス名の定義
        /// </summary>
        private const string ModuleName = "CtrlListView";
        #endregion

        #region モジュールの内部変数定義
        /// <summary>
        /// リビューウィジェットコントロール
        /// </summary>
        private DataGridView mListView;

        /// <summary>
        /// Right-click menu, built once by CreateMenu and attached to the grid in the constructor.
        /// Event 10036 in DownCtrlEvent detaches or reattaches it.
        /// </summary>
        private ContextMenuStrip mcm;

        /// <summary>
        /// メニューエレメント定義
        /// </summary>
        private MenuContext[] MenuContent = {
													new MenuContext("Delete", "削除"),
													new MenuContext("Spliter", "-"),
													new MenuContext("Setting", "設定")
												};

        /// <summary>
        /// 編集モードフラグ
        /// </summary>
        private bool mEditMode;

        /// <summary>
        /// マウスによるサイズ・位置調整操作オブジェクト
        /// </summary>
        private DALVITIX.MoveOpe mmoveope;

        /// <summary>
        /// 削除中のイベント定義
        /// </summary>
        public event EventHandler OnDeleteing;

        /// <summary>
        /// 読込テーブルリスト
        /// </summary>
        private ArrayList mlstreadtable;

        /// <summary>
        /// 更新テーブルリスト
        /// </summary>
        private ArrayList mlstupdatetable;

        /// <summary>
        /// リスト用テーブルリスト
        /// </summary>
        private ArrayList mlstlisttable;

        /// <summary>
        /// リスト作成経由指示を表すフラグ
        /// </summary>
        private bool mIsHaveIDBCallListData = false;
        public bool IsHaveIDBCallListData
        {
            set { mIsHaveIDBCallListData = value; }
            get { return mIsHaveIDBCallListData; }
        }

        /// <summary>
        /// 受注客先マスターデータ照会表示指示フラグ
        /// </summary>
        private bool mIsInboundMasterData = false;
        public bool IsInboundMasterData
        {
            set { mIsInboundMasterData = value; }
            get { return mIsInboundMasterData; }
        }

        /// <summary>
        /// 照会ID
        /// </summary>
        private int mSeekID = 0;
        /// <summary>
        /// Holds the same value that GetSeekID returns.
        /// </summary>
        public int SeekID
        {
            set { mSeekID = value; }
            get { return mSeekID; }
        }

        /// <summary>
        /// IDBOperater メンバを参照
        /// </summary>
        private DALVITIX.GetTableList mTableList = null;

        /// <summary>
        /// リストビュー列クリック時のセルインデックス
        /// </summary>
        private int mClickColumnIndex = 0;

        /// <summary>
        /// リストビュー表示レコード最大限度値
        /// </summary>
        private int mShowRecordCount = 9999999;

        /// <summary>
        /// ダブルクリック設定フラグ
        /// </summary>
        private bool mIsDoubleClk = false;

        /// <summary>
        /// 非表示設定フラグ
        /// </summary>
        private bool mIsHide = false;

        /// <summary>
        /// ローカルグループ表示設定フラグ
        /// </summary>
        private bool mcbLocalGrpShow = false;

        /// <summary>
        /// コントロールID
        /// </summary>
        private int mID = 0;
        /// <summary>
        /// Set from the saved XML in SetXML or to a new number in RemakeID. GetLabelTextStr and
        /// GetObjectInfo report it.
        /// </summary>
        public int ID
        {
            set { mID = value; }
            get { return mID; }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// リストビュー行集合プロパティ
        /// </summary>
        public DataGridViewRowCollection lvRows
        {
            // Exposes the live row collection, so callers see the rows DisplayData filled,
            // together with their tags.
            get { return mListView.Rows; }
        }

        /// <summary>
        /// 選択セルのインデックスのプロパティ
        /// </summary>
        public int GetSelectIndex
        {
            // Returns the record index stored in the selected row's tag, not the row's display
            // position, so it still names the right history record after the user sorts a column.
            // With no selected row it returns 0, the same value the first record gives.
            get
            {
                if (mListView.SelectedRows.Count > 0)
                {
                    // 一行も表示していない空リストの場合、
                    if (mListView.SelectedRows[0].Index < 0)
                        return 0;
                    // Needs the row's Tag to be a stlvTagInfo, which DisplayData sets on every row
                    // it creates.
                    return ((PublicDef.stlvTagInfo)mListView.SelectedRows[0].Tag).recordindex;
                }
                return 0;
            }
        }

        /// <summary>
        /// IDBCallListの列構成設定としての使用設定プロパティ
        /// </summary>
        private bool mIsUsedByHisCsv = true;
        /// <summary>
        /// True selects the history column list (SetColumnsByHisCSV) and false the CSV field list
        /// (SetColumnsByCSV). GetXML saves the value as ISUSEDBYHISCSV.
        /// </summary>
        public bool IsUsedByHisCsv
        {
            set
            {
                mIsUsedByHisCsv = value;
                // Setting this property rebuilds the columns straight away; SetXML sets the field
                // directly and makes the same rebuild at its end.
                if (mIsUsedByHisCsv == true)
                    SetColumnsByHisCSV();
                else
                    SetColumnsByCSV();
            }
            get { return mIsUsedByHisCsv; }
        }

        /// <summary>
        /// リストビューのセレクションモードとしてのプロパティー
        /// </summary>
        private DataGridViewSelectionMode mSelMode = DataGridViewSelectionMode.CellSelect;
        /// <summary>
        /// The value reaches the grid only at the next mouse down, in mListView_MouseDown, not when
        /// this property is set.
        /// </summary>
        public DataGridViewSelectionMode SelMode
        {
            set { mSelMode = value; }
            get { return mSelMode; }
        }

        /// <summary>
        /// NOを作る指示フラグ
        /// </summary>
        private bool mIsHasNo = false;
        /// <summary>
        /// Both column builders read this flag: when it is true they put a Sys_AutoNo numbering
        /// column first, which DisplayData fills with 1-based row numbers. Setting the flag does
        /// not rebuild the columns by itself.
        /// </summary>
        public bool IsHasNo
        {
            set { mIsHasNo = value; }
            get { return mIsHasNo; }
        }
        #endregion

        #region ローカルプロシージャ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_parent">呼ぶ親のクラス　（PictureBox控制項）</param>
        /// <param name="_ClickPoint">クリックマウスのポイント</param>
        public CtrlListView(Control _parent, Point _ClickPoint, ArrayList _allistview)
        {
            // DataGridView コントロールのコンストラクタ
            //
            try
            {
                // Edit mode is captured once here and decides whether CreateMoveOpe attaches the
                // drag handler. After this only event 10036 reads it again.
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;

                mListView = new DataGridView();

                // 親と座標指定
                mListView.Parent = _parent;
                mListView.Location = _ClickPoint;

                // サイズ指定
                System.Drawing.Size _Size = new Size(200, 100);
                mListView.Size = _Size;

                // フォント指定
                mListView.Font = PublicDef.Context.DefaFont;
                mListView.ForeColor = PublicDef.Context.DefaForeColor;
                // The grid background follows the parent, so the area below the last row blends
                // in, while DefaultCellStyle keeps the cells white.
                mListView.BackgroundColor = _parent.BackColor;

                // DataGridView のスタイル設定
                mListView.BorderStyle = BorderStyle.FixedSingle;    // 枠の表示スタイル
                mListView.MultiSelect = false;      // 複数行選択不可
                mListView.RowHeadersVisible = false;  // 行ヘッダを表示しない
                mListView.ReadOnly = true;          // 編集不可
                mListView.DefaultCellStyle.BackColor = Color.White;
                mListView.AllowUserToResizeRows = false;
                mListView.RowHeadersWidth = 22;
                mListView.RowHeadersVisible = true;
                mListView.ScrollBars = ScrollBars.Both;

                // タブイベント設定
                mListView.TabIndex = 9999;
                // A TabIndex of 9999 with TabStop off keeps the control out of the tab order.
                // SetXML keeps TabStop off for any loaded TabIndex of 9999 or more.
                mListView.TabStop = false;

            // マウスイベント登録
            mListView.MouseDown += new MouseEventHandler(mListView_MouseDown);

            // Click and DoubleClick report to the parent through OnCtrlEvent, and only when a row
            // is selected.
            mListView.Click += new EventHandler(mListView_Click);
            mListView.DoubleClick += new EventHandler(mListView_DoubleClick);

            // 列クリック時のメソッドを登録
            mListView.ColumnHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(mListView_ColumnHeaderMouseDoubleClick);

            // 列の並べ替えを許可し、行追加を行わない設定
            mListView.AllowUserToOrderColumns = true;
                mListView.AllowUserToAddRows = false;

                // 列ヘッダの作成
                ColumnHeader _ch = new ColumnHeader();

            // Adds a placeholder column, which SetColumnsByHisCSV clears again at the end of the
            // constructor.
            mListView.Columns.Add("", "");
                CreateMenu();
                // CreateMenu must run before this assignment, because it is what creates mcm.
                mListView.ContextMenuStrip = mcm;

                // つかむ機能作るところ
                CreateMoveOpe();

                // 列構成設定
                SetColumnsByHisCSV();
            }
            catch (Exception _e)
            {
                // Any exception during construction stops setup at the failing step. It is logged
                // and not rethrown, so the caller still gets the object.
                CLog.Context.WriteLine(ModuleName, string.Format("Error at CtrlmListView, Message:{0}, Source:{1}, TargetSite:{2}", _e.Message, _e.Source, _e.TargetSite));
            }
        }

        /// <summary>
        /// リストビュー表示セルのダブルクリック処理
        /// </summary>
        /// <param name="sender">There is no comment.</param>
        /// <param name="e">There is no comment.</param>
        private void mListView_DoubleClick(object sender, EventArgs e)
        {
            // Sends event 10010 with the selected row's SysID and record index. Event 10002
            // follows only when the saved CBDOUBLECLK option is on. Both reads need a selected row
            // whose Tag was set by DisplayData.
            if (OnCtrlEvent != null && mListView.SelectedRows.Count > 0)
            {
                PublicDef.clsTblEventMeno _memo = new PublicDef.clsTblEventMeno();
                _memo.InBoundMasterTblSysID = ((PublicDef.stlvTagInfo)mListView.SelectedRows[0].Tag).DALVITIX_CU_SysID;
                _memo.LvSelectIndex = GetSelectIndex;
                OnCtrlEvent(10010, null, _memo, 0, this);
                if (mIsDoubleClk == true)
                    OnCtrlEvent(10002, null, _memo, 0, this);
            }
        }

        /// <summary>
        /// リストビュー表示セルのクリック処理
        /// </summary>
        /// <param name="sender">There is no comment.</param>
        /// <param name="e">There is no comment.</param>
        private void mListView_Click(object sender, EventArgs e)
        {
            // Sends event 10009 with only the record index in the memo; unlike the double-click
            // path, it sets no SysID.
            if (OnCtrlEvent != null && mListView.SelectedRows.Count > 0)
            {
                PublicDef.clsTblEventMeno _memo = new PublicDef.clsTblEventMeno();
                _memo.LvSelectIndex = GetSelectIndex;
                OnCtrlEvent(10009, null, _memo, 0, this);
            }
        }

        /// <summary>
        /// 列ヘッダダブルクリック時の列インデックス保持
        /// </summary>
        /// <param name="sender">There is no comment.</param>
        /// <param name="e">There is no comment.</param>
        private void mListView_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            mClickColumnIndex = e.ColumnIndex;
        }

        /// <summary>
        /// マウスダウン時の選択処理
        /// </summary>
        /// <param name="sender">There is no comment.</param>
        /// <param name="e">There is no comment.</param>
        private void mListView_MouseDown(object sender, MouseEventArgs e)
        {
            // Focus is taken explicitly because TabStop is off, so the grid would not otherwise
            // get it through the tab order.
            mListView.Focus();
            DataGridView _dgv = sender as DataGridView;
            // The selection mode chosen through SelMode is applied here, on every mouse down.
            mListView.SelectionMode = mSelMode;

            if (mEditMode == true)
            {
                // Sets CurCtrlSelect before sending message 1544 to the main form, so the current
                // selection is already in place when the message goes out. Outside design mode
                // nothing is sent.
                PublicDef.Context.CurCtrlSelect = (ICtrlSelect)this;
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1544, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// 選択状態の変化をメインフォームに通知する
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_selected"></param>
        private void mmoveope_Onselect(DALVITIX.MoveOpe _sender, bool _selected)
        {
            // MoveOpe reports selection changes here. They are passed on as message 1542 when the
            // control is selected and 1543 when it is deselected.
            if (_selected == true)
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1542, IntPtr.Zero, IntPtr.Zero);
            else
                PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1543, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// リストビュー表示チャンネルのセル選択処理
        /// </summary>
        /// <param name="_index">There is no comment.</param>
        public void SetListViewSelected(int _index)
        {
            // Searches the rows by the record index in each tag, not by position, because sorting
            // moves rows. The first match is selected and scrolled to the top of the view; an
            // index that matches nothing changes nothing.
            for (int i = 0; i < mListView.Rows.Count; i++)
            {
                int _recordindex = ((PublicDef.stlvTagInfo)mListView.Rows[i].Tag).recordindex;
                if (_index == _recordindex)
                {
                    mListView.Rows[i].Selected = true;
                    mListView.Update();
                    mListView.FirstDisplayedScrollingRowIndex = mListView.Rows[i].Index;
                    break;
                }
            }
        }

        /// <summary>
        /// 行インデックスからレコードインデックスを取得
        /// </summary>
        /// <param name="_itemindex">There is no comment.</param>
        public int GetRecordIndexByListItemIndex(int _itemindex)
        {
            // An index past the end falls back to the last row's record index. For example, with 5
            // rows, index 9 gives the record index of row 4. Callers must pass an index of 0 or
            // more and have at least one row.
            if (_itemindex < mListView.Rows.Count)
                return ((PublicDef.stlvTagInfo)mListView.Rows[_itemindex].Tag).recordindex;

            return ((PublicDef.stlvTagInfo)mListView.Rows[mListView.Rows.Count - 1].Tag).recordindex;
        }

        /// <summary>
        /// レコードインデックスから行インデックスを取得
        /// </summary>
        /// <param name="_recordindex">There is no comment.</param>
        public int GetListViewIndexByRecordIndex(int _recordindex)
        {
            // A linear scan that returns the display position of the row holding this record
            // index. When no row matches it returns 0, the same result as a match in the first
            // row. For example, after a descending sort of 3 rows, record index 2 is found at
            // position 0.
            int _index = 0;
            for (int i = 0; i < mListView.Rows.Count; i++)
            {
                int _tmp = ((PublicDef.stlvTagInfo)mListView.Rows[i].Tag).recordindex;
                if (_recordindex == _tmp)
                {
                    _index = i;
                    break;
                }
            }
            return _index;
        }

        /// <summary>
        /// 行の削除フラグと背景色設定
        /// </summary>
        /// <param name="_lvitemindex">There is no comment.</param>
        /// <param name="_DelBackColor">There is no comment.</param>
        public void SetDeleteFlagInListView(int _lvitemindex, Color _DelBackColor)
        {
            // Takes a display position, not a record index, and ignores positions out of range.
            // The colour marks the row for the user; the tag's flag is what
            // CheckDelDataFromListView tests.
            if (_lvitemindex < 0 || _lvitemindex >= mListView.Rows.Count) return;
            mListView.Rows[_lvitemindex].DefaultCellStyle.BackColor = _DelBackColor;
            // The tag is read, changed and assigned back to the row, so the stored tag itself
            // carries the flag.
            PublicDef.stlvTagInfo _tag = (PublicDef.stlvTagInfo)mListView.Rows[_lvitemindex].Tag;
            _tag.DelDataFlag = "DeleteFlag";
            mListView.Rows[_lvitemindex].Tag = _tag;
        }

        /// <summary>
        /// 行の削除フラグ確認処理
        /// </summary>
        /// <param name="_lvitemindex">There is no comment.</param>
        public bool CheckDelDataFromListView(int _lvitemindex)
        {
            bool _ret = false;
            if (_lvitemindex < 0 || _lvitemindex >= mListView.Rows.Count) return _ret;

            // Compares against the literal that SetDeleteFlagInListView writes. DisplayData starts
            // each row it fills with an empty flag, so those rows are not null here.
            if (((PublicDef.stlvTagInfo)mListView.Rows[_lvitemindex].Tag).DelDataFlag.Equals("DeleteFlag"))
                _ret = true;

            return _ret;
        }

        #endregion

        #region モジュールの外部メソッドおよびプロパティ

        /// <summary>
        /// ビジビリティプロパティ
        /// </summary>
        /// <param name="_flag"></param>
        public void SetVisable(bool _flag)
        {
            // Update repaints the grid straight away after the visibility change.
            mListView.Visible = _flag;
            mListView.Update();
        }

        /// <summary>
        /// つかむ機能作成メソッド
        /// </summary>
        private void CreateMoveOpe()
        {
            // Only design mode gets a MoveOpe. Elsewhere mmoveope stays null, which makes
            // SelectCtrl do nothing and IsSelected return false.
            if (mEditMode == true)
            {
                mmoveope = new DALVITIX.MoveOpe(mListView, true, true);
                mmoveope.Onselect += new DALVITIX.MoveOpe.OnSelectHandle(mmoveope_Onselect);
            }
        }

        /// <summary>
        /// つかむ機能削除メソッド　（接続点：オブジェクト削除時のメソッド）
        /// </summary>
        private void DeleteMoveOpe()
        {
            // Does nothing when no MoveOpe exists, so both Dispose and event 10036 can call it
            // whether or not one was created.
            if (mmoveope != null)
            {
                mmoveope.Dispose();
                mmoveope = null;
                System.GC.Collect();
            }
        }

        /// <summary>
        /// 履歴CSVによる列設定方法
        /// </summary>
        private void SetColumnsByHisCSV()
        {
            // 列名設定
            mListView.Columns.Clear();

            // 拡張列の設定
            bool IsautoNoInEventInfo = false;
            // Builds the columns in two passes. The first adds the fixed extension columns named
            // in LstHis_ColumnsEx, in list order. The second adds one column per entry of
            // LstHis_Columns, each named after its own header text, so DisplayData can look values
            // up by name.
            int i = 0;
            string _str;
            int _index;
            while (i < PublicDef.Context.LstHis_ColumnsEx.Count)
            {
                _str = PublicDef.Context.LstHis_ColumnsEx[i].ToString();
                // Only these three labels make columns; any other entry in LstHis_ColumnsEx is
                // skipped.
                if (_str.Equals("順番"))
                {
                    // Columns.Add takes the column name first and the header text second. The "80"
                    // name is replaced by the Name assignment below, and that Name is what
                    // DisplayData matches on.
                    _index = mListView.Columns.Add("80", "順番");
                    mListView.Columns[_index].SortMode = DataGridViewColumnSortMode.Automatic;
                    mListView.Columns[_index].Width = 80;
                    mListView.Columns[_index].Name = "Sys_AutoNo";  // 順番
                    // Recording that a numbering column exists stops the second pass from adding
                    // another.
                    IsautoNoInEventInfo = true;
                }
                else if (_str.Equals("日付情報"))
                {
                    _index = mListView.Columns.Add("100", "日付情報");
                    mListView.Columns[_index].SortMode = DataGridViewColumnSortMode.Automatic;
                    mListView.Columns[_index].Width = 100;
                    mListView.Columns[_index].Name = "DALVITIX_HY_LastUpdateDate";  // 日付情報
                }
                else if (_str.Equals("ｵﾍﾞﾚｰﾀ名称"))
                {
                    _index = mListView.Columns.Add("100", "ｵﾍﾞﾚｰﾀ名称");
                    mListView.Columns[_index].SortMode = DataGridViewColumnSortMode.Automatic;
                    mListView.Columns[_index].Width = 100;
                    mListView.Columns[_index].Name = "DALVITIX_HY_LastStaffName"; // オベレータ名称
                }
                i++;
            }

            i = 0;
            for (; i < PublicDef.Context.LstHis_Columns.Count; i++)
            {
                _str = PublicDef.Context.LstHis_Columns[i].ToString();
                // Example: with IsHasNo true and no 順番 entry, LstHis_Columns [A, B] gives
                // Sys_AutoNo (width 50), A, B. With a 順番 entry, the 80-wide column from the first
                // pass is the only numbering column. An empty LstHis_Columns gives no 50-wide
                // column.
                if (i == 0 && mIsHasNo && IsautoNoInEventInfo == false)
                {
                    _index = mListView.Columns.Add("50", "順番");
                    mListView.Columns[_index].SortMode = DataGridViewColumnSortMode.Automatic;
                    mListView.Columns[_index].Width = 50;
                    mListView.Columns[_index].Name = "Sys_AutoNo";
                }
                int _len = mListView.Columns.Add("100", _str);
                mListView.Columns[_len].SortMode = DataGridViewColumnSortMode.Automatic;
                mListView.Columns[_len].Width = 100;
                mListView.Columns[_len].Name = _str;
            }
        }

        /// <summary>
        /// CSV列選択設定方法
        /// </summary>
        public void SetColumnsByCSV()
        {
            // 列名設定
            mListView.Columns.Clear();
            int _index;
            // Makes one column per entry of LstPubFieldInfo, in list order, skipping the system
            // fields that IsExistCuCSVSysField reports.
            for (int i = 0; i < PublicDef.Context.LstPubFieldInfo.Count; i++)
            {
                PublicDef.stFields _tmpstfield = PublicDef.Context.LstPubFieldInfo[i];

                // システム標準のフィールドの場合は列を作らない
                if (PubFunction.Context.IsExistCuCSVSysField(_tmpstfield.fieldname))
                {
                    continue;
                }

                // Checking Columns.Count rather than the loop counter puts the numbering column
                // before the first non-system field, even when the list starts with system fields.
                // If every field is a system field, no column is made at all.
                if (mListView.Columns.Count == 0 && mIsHasNo)
                {
                    _index = mListView.Columns.Add("50", "順番");
                    mListView.Columns[_index].SortMode = DataGridViewColumnSortMode.Automatic;
                    mListView.Columns[_index].Width = 50;
                    mListView.Columns[_index].Name = "Sys_AutoNo";
                }
                int _len = mListView.Columns.Add("100", _tmpstfield.fieldname);
                mListView.Columns[_len].SortMode = DataGridViewColumnSortMode.Automatic;
                mListView.Columns[_len].Width = 100;
                mListView.Columns[_len].Name = _tmpstfield.fieldname;
            }
        }

        /// <summary>
        /// 右クリックメニュー作成Event
        /// </summary>
        private void CreateMenu()
        {
            try
            {
                // 表示モードでは項目を作らない
                if (mcm != null) return;
                // The strip is created before the view-mode check. In view mode the grid therefore
                // still gets a menu object, but one with no items.
                mcm = new ContextMenuStrip();
                int i;
                if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode)
                    return;
                // Entries named Spliter become separators. The others become items whose Name
                // aitem_Click later matches.
                for (i = 0; i < MenuContent.Length; i++)
                {
                    if (MenuContent[i].name != "Spliter")
                    {
                        ToolStripMenuItem aitem = new ToolStripMenuItem(MenuContent[i].text);
                        aitem.Name = MenuContent[i].name;
                        mcm.Items.Add(aitem);
                        aitem.Click += new EventHandler(aitem_Click);
                    }
                    else
                    {
                        mcm.Items.Add(new ToolStripSeparator());
                    }
                }
            }
            catch (Exception _e)
            {
                // Errors while building the menu are logged and not rethrown.
                CLog.Context.WriteLine(ModuleName, string.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}", _e.Message, _e.Source, _e.TargetSite));
            }
        }

        /// <summary>
        /// 右クリックメニュー選択処理Event
        /// </summary>
        /// <param name="sender">There is no comment.</param>
        /// <param name="e">There is no comment.</param>
        private void aitem_Click(object sender, EventArgs e)
        {
            try
            {

                ToolStripMenuItem aitem = sender as ToolStripMenuItem;
                if (aitem == null) return;
                // Only Delete has an action; Setting falls into the default branch and does
                // nothing.
                switch (aitem.Name)
                {
                    case "Delete":
                            ProcDelete();
                        break;
                    case "Setting":
                    default:
                        break;
                }
            }
            catch (Exception _e)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}", _e.Message, _e.Source, _e.TargetSite));
            }
        }

        /// <summary>
        /// 削除メッセージ処理メソッド
        /// </summary>
        public void ProcDelete()
        {
            // Deleting means disposing: the owner learns of it through OnDeleteing, which Dispose
            // raises.
            Dispose();
        }

        /// <summary>
        /// ListView設定値変更メソッド接続点
        /// </summary>
        /// <param name="_listview"></param>
        /// <param name="_font"></param>
        /// <param name="_forecolor"></param>
        /// <param name="_backcolor"></param>
        private void OnProcListViewSetEvent(ListView _listview, Font _font, Color _forecolor, Color _backcolor)
        {
            // 列名設定
            mListView.Columns.Clear();

            // Rebuilds the columns from a settings ListView: first a No column that this method
            // always adds, then one column per checked item. The item text is the header,
            // SubItems[1] the width and SubItems[2] the column name. For example, a checked item
            // ("Tel", "120", "TelNo") makes a 120-pixel column headed Tel and named TelNo.
            // SubItems[1] must parse as an integer.
            ColumnHeader _ch = new ColumnHeader();
            // テキストの設定
            _ch.Text = "No";
            int _index = mListView.Columns.Add(_ch.Text, _ch.Text);
            mListView.Columns[_index].Width = 50;
            mListView.Columns[_index].Name = "Sys_AutoNo";

            // アイテム数分繰り返し
            for (int i = 0; i < _listview.Items.Count; i++)
            {
                // 作業用変数に取得
                ListViewItem _item = _listview.Items[i];
                if (_item.Checked == true)
                {
                    // 列ヘッダの作成
                    _ch = new ColumnHeader();

                    // テキストの設定
                    _ch.Text = _item.Text;
                    int _len = mListView.Columns.Add(_item.SubItems[1].Text, _ch.Text);
                    mListView.Columns[_len].Width = Convert.ToInt32(_item.SubItems[1].Text);
                    mListView.Columns[_len].Name = _item.SubItems[2].Text;
                }
            }
            // The back colour goes to the default cell style, the same value GetXML saves as
            // BACKCOLOR.
            mListView.ForeColor = _forecolor;
            mListView.DefaultCellStyle.BackColor = _backcolor;
            mListView.Font = _font;
        }

        /// <summary>
        /// 設定値をXMLノードとして生成する
        /// </summary>
        /// <returns>XmlNode</returns>
        public XmlNode GetXML()
        {
            // Builds a ListView node whose child names match what SetXML reads. Boolean options
            // are written as "1" or "0".
            XMLNodeOpe _xml = new XMLNodeOpe("ListView"); // ルートノードを作成
            XmlNode _lvnode = _xml.RootNode;
            _xml.AddChildNode(_lvnode, "LEFT", mListView.Left.ToString());
            _xml.AddChildNode(_lvnode, "TOP", mListView.Top.ToString());
            _xml.AddChildNode(_lvnode, "WIDTH", mListView.Width.ToString());
            _xml.AddChildNode(_lvnode, "HEIGHT", mListView.Height.ToString());
            _xml.AddChildNode(_lvnode, "FORECOLOR", mListView.ForeColor);
            // BACKCOLOR is the cell back colour, not the grid's BackgroundColor, which follows the
            // parent.
            _xml.AddChildNode(_lvnode, "BACKCOLOR", mListView.DefaultCellStyle.BackColor);
            _xml.AddChildNode(_lvnode, "FONT", mListView.Font);
            _xml.AddChildNode(_lvnode, "TABINDEX", mListView.TabIndex.ToString());
            _xml.AddChildNode(_lvnode, "COLUMNSCOUNT", mListView.Columns.Count.ToString());
            _xml.AddChildNode(_lvnode, "SHOWRECORDCOUNT", mShowRecordCount.ToString());
            _xml.AddChildNode(_lvnode, "CBDOUBLECLK", mIsDoubleClk == true ? "1" : "0");
            _xml.AddChildNode(_lvnode, "ISHIDE", mIsHide == true ? "1" : "0");
            _xml.AddChildNode(_lvnode, "CBLOCALGRPSHOW", mcbLocalGrpShow == true ? "1" : "0");
            _xml.AddChildNode(_lvnode, "ISUSEDBYHISCSV", mIsUsedByHisCsv == true ? "1" : "0");
            _xml.AddChildNode(_lvnode, "ID", mID.ToString());
            // The COLUMNS child is added only when columns exist. Column i is written as COLUMNi,
            // COLWIDTHi and COLNAMEi; for example, two columns give COLUMN0 through COLNAME1, and
            // COLUMNSCOUNT tells SetXML how many to read.
            if (mListView.Columns.Count > 0)
            {
                XmlNode _pnode = _xml.addChild(_lvnode, "COLUMNS");
                for (int i = 0; i < mListView.Columns.Count; i++)
                {
                    _xml.AddChildNode(_pnode, "COLUMN" + i.ToString(), mListView.Columns[i].HeaderText);
                    _xml.AddChildNode(_pnode, "COLWIDTH" + i.ToString(), mListView.Columns[i].Width.ToString());
                    _xml.AddChildNode(_pnode, "COLNAME" + i.ToString(), mListView.Columns[i].Name.ToString());
                }
            }
            return _lvnode;
        }

        /// <summary>
        /// XMLロード処理
        /// </summary>
        /// <param name="_root">XMLのルートのノード</param>
        /// <param name="_parent">There is no comment.</param>
        public void SetXML(XmlNode _root, Control _parent)
        {
            try
            {
                int i = 0;
                // A node not named ListView is ignored and nothing changes.
                if (!_root.Name.Equals("ListView")) return;
                // All reads run in a fixed order inside one try. If one throws, the later settings
                // keep their earlier values and the error is only logged.
                mListView.Left = XMLOperate.Context.ReadValue(_root["LEFT"]);
                mListView.Top = XMLOperate.Context.ReadValue(_root["TOP"]);
                mListView.Size = new Size(XMLOperate.Context.ReadValue(_root["WIDTH"]), XMLOperate.Context.ReadValue(_root["HEIGHT"]));
                mListView.ForeColor = XMLOperate.Context.ReadColor(_root["FORECOLOR"]);
                mListView.DefaultCellStyle.BackColor = XMLOperate.Context.ReadColor(_root["BACKCOLOR"]);
                mListView.Font = XMLOperate.Context.ReadFont(_root["FONT"]);
                mListView.TabIndex = XMLOperate.Context.ReadValue(_root["TABINDEX"]);
                i = XMLOperate.Context.ReadValue(_root["COLUMNSCOUNT"]);
                // A SHOWRECORDCOUNT of zero or less becomes 20. For example, 0 gives 20 and 50
                // stays 50. The field's initial 9999999 holds only until a layout is loaded.
                mShowRecordCount = XMLOperate.Context.ReadValue(_root["SHOWRECORDCOUNT"]) <= 0 ? 20 : XMLOperate.Context.ReadValue(_root["SHOWRECORDCOUNT"]);
                // Each flag becomes true only when the stored value is exactly 1; any other number
                // reads as false.
                mIsDoubleClk = (XMLOperate.Context.ReadValue(_root["CBDOUBLECLK"]) == 1 ? 1 : 0) == 1 ? true : false;
                mIsHide = (XMLOperate.Context.ReadValue(_root["ISHIDE"]) == 1 ? 1 : 0) == 1 ? true : false;
                mcbLocalGrpShow = (XMLOperate.Context.ReadValue(_root["CBLOCALGRPSHOW"]) == 1 ? 1 : 0) == 1 ? true : false;
                mIsUsedByHisCsv = (XMLOperate.Context.ReadValue(_root["ISUSEDBYHISCSV"]) == 1 ? 1 : 0) == 1 ? true : false;
                mID = XMLOperate.Context.ReadValue(_root["ID"]);
                // Keeping MaxID at least as large as every loaded ID lets RemakeID give out
                // numbers above all of them. For example, loading IDs 3 and 7 leaves MaxID at 7 or
                // more, so the next RemakeID gives at least 8.
                if (mID > PublicDef.Context.MaxID) PublicDef.Context.MaxID = mID;
                // A TabIndex of 9999 or more keeps the control out of the tab order, matching the
                // constructor's default.
                if (!(mListView.TabIndex < 9999))
                {
                    mListView.TabStop = false;
                }
                // 列名設定
                mListView.Columns.Clear();
                if (i > 0)
                {
                    int _index;
                    for (int j = 0; j < i; j++)
                    {
                        string _text = XMLOperate.Context.ReadText(_root["COLUMNS"]["COLUMN" + j.ToString()]);
                        string _width = XMLOperate.Context.ReadText(_root["COLUMNS"]["COLWIDTH" + j.ToString()]);
                        // If the first saved column is not headed No, a 50-wide Sys_AutoNo column
                        // headed No is put before it. For example, saved [Name, Tel] loads as [No,
                        // Name, Tel], while saved [No, Name] loads unchanged.
                        if (j == 0 && !_text.Trim().Equals("No"))
                        {
                            _index = mListView.Columns.Add("50", "No");
                            mListView.Columns[_index].SortMode = DataGridViewColumnSortMode.Automatic;
                            mListView.Columns[_index].Width = 50;
                            mListView.Columns[_index].Name = "Sys_AutoNo";  // 順番
                        }
                        int _len = mListView.Columns.Add(_width, _text);
                        mListView.Columns[_len].SortMode = DataGridViewColumnSortMode.Automatic;
                        // COLWIDTHi must parse as an integer; otherwise Convert.ToInt32 throws and
                        // the rest of SetXML is skipped.
                        mListView.Columns[_len].Width = Convert.ToInt32(_width);
                        mListView.Columns[_len].Name = XMLOperate.Context.ReadText(_root["COLUMNS"]["COLNAME" + j.ToString()]);
                    }
                }
                // 初期化イベント通知
                if (OnCtrlEvent != null)
                {
                    // The loaded record limit and the local-group option are passed to the parent
                    // as event 10011.
                    PublicDef.clsTblEventMeno _memo = new PublicDef.clsTblEventMeno();
                    _memo.LvLimitedCount = mShowRecordCount;
                    _memo.LocalGrpShow = mcbLocalGrpShow;
                    OnCtrlEvent(10011, null, _memo, 0, this);
                }

                // Hiding applies only outside design mode, so a hidden list stays visible in the
                // designer.
                if (mEditMode == false)
                {
                    // 非表示設定の場合、実行時はリストを表示しない
                    if ((mIsHide) == true)
                    {
                        mListView.Visible = false;
                    }
                }

                // This rebuild clears the columns loaded from COLUMNS above. The shown columns
                // therefore come from the global lists and IsHasNo, not from the saved set.
                if (mIsUsedByHisCsv == true)
                    SetColumnsByHisCSV();
                else
                    SetColumnsByCSV();
            }
            catch (Exception _e)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}", _e.Message, _e.Source, _e.TargetSite));
            }
        }
        #endregion

        #region IDBオペレータインターフェース処理
        #region Dispose
        /// <summary>
        /// 解放メソッドとしてのインターフェース
        /// </summary>
        public void Dispose()
        {
            // つかむ機能削除メソッド　（接続点：オブジェクト削除時のメソッド）
            DeleteMoveOpe();

            // 削除メッセージ開始
            if (OnDeleteing != null) OnDeleteing(this, null);
            // The order matters. The MoveOpe is removed first, then listeners get OnDeleteing
            // (with null EventArgs) while the grid still exists, and only after that is the grid
            // disposed.
            mListView.Dispose();

            GC.SuppressFinalize(this);
        }
        #endregion

        #region GetControl
        /// <summary>
        /// コントロールを返す
        /// </summary>
        /// <returns></returns>
        public Control GetControl()
        {
            // Returns the inner grid, not this object; DownCtrlEvent uses it to reach the parent.
            return mListView;
        }
        #endregion

        #region GetLabelTextStr
        /// <summary>
        /// ヒント表示処理メソッド接続点
        /// </summary>
        /// <returns></returns>
        public string GetLabelTextStr()
        {
            // The label holds only the control ID; for example, ID 12 gives "ID:12".
            return "ID:" + mID.ToString();
        }
        #endregion

        #region DisplayData
        /// <summary>
        /// データの表示方法メソッド接続点
        /// </summary>
        /// <param name="displayitem"></param>
        public void DisplayData(DisplayDataItem displayitem)
        {
            // 初期化時操作
            mListView.Rows.Clear();

            // 表示する行なし
            if (displayitem.RowIndex < 0 || mListView.ColumnCount <= 0) return;

            // 履歴CSVデータ取得
            int _DALVITIX_CU_SysID = displayitem.CurCSVSysID;
            // Rows are cleared first, and nothing is filled when RowIndex is negative or there are
            // no columns. The history rows for the current customer CSV SysID are fetched, and
            // RowCount is set to their count so that every row exists before cells are written by
            // index.
            List<PublicDef.stCSV_FieldInfo> lsthiscsv = PubFunction.Context.GetlstHisCSVByCuCSVSysID(_DALVITIX_CU_SysID);

            // 行数設定
            mListView.RowCount = lsthiscsv.Count;

            // デフォルトのセル色設定
            Color _dgvCellColor = Color.Beige;

            // 背景色変更フラグ
            bool BackColorChangeFlag = false;

            for (int i = 0; i < lsthiscsv.Count; i++)
            {
                BackColorChangeFlag = false;

                for (int j = 0; j < mListView.Columns.Count; j++)
                {
                    // Numbers are written only when Sys_AutoNo is the first column. A numbering
                    // column in any other position goes through the name lookup below instead.
                    if (j == 0 && mListView.Columns[j].Name.Equals("Sys_AutoNo"))
                    {
                        // Numbers start at 1 and are right-aligned to six characters; for example,
                        // row 0 shows "     1" and row 41 shows "    42". The padding keeps the
                        // automatic text sort in numeric order up to 999999.
                        mListView.Rows[i].Cells[j].Value = Convert.ToString(i + 1).PadLeft(6);
                    }
                    else
                    {
                        // Columns with a blank name stay empty.
                        if (mListView.Columns[j].Name.Trim().Length > 0)
                        {
                            try
                            {
                                // A lookup that throws is ignored, leaving the cell null, which
                                // the next line turns into an empty string.
                                mListView.Rows[i].Cells[j].Value = PubFunction.Context.GetFieldValueInlsHistCSVDataByindex(lsthiscsv, i, mListView.Columns[j].Name);
                            }
                            catch
                            { }
                            mListView.Rows[i].Cells[j].Value = (mListView.Rows[i].Cells[j].Value == null) ? "" : mListView.Rows[i].Cells[j].Value.ToString();

                            //　通話ステータスにより背景色設定
                            int _colorindex = PubFunction.Context.GetIndexInLstCallResultBColor(mListView.Columns[j].Name, mListView.Rows[i].Cells[j].Value.ToString());
                            // When a column name and cell value match an entry in
                            // LstCallResultBColor, that entry's colour is remembered. If several
                            // cells in one row match, the last matching column's colour wins, and
                            // it is painted on every cell of the row below.
                            if (_colorindex >= 0)
                            {
                                _dgvCellColor = PublicDef.Context.LstCallResultBColor[_colorindex].backcolor;
                                BackColorChangeFlag = true;
                            }
                        }
                    }
                }

                if (BackColorChangeFlag == true)
                {
                    for (int j = 0; j < mListView.Columns.Count; j++)
                    {
                        mListView.Rows[i].Cells[j].Style.BackColor = _dgvCellColor;
                    }
                }

                // 行情報をTAGに設定
                PublicDef.stlvTagInfo stlvTagInfo;
                // The tag links the display row to its place in the fetched history list
                // (recordindex is the list index i), so the selection helpers still work after
                // sorting. DelDataFlag starts empty, and the whole history entry is stored with
                // the row.
                stlvTagInfo = new PublicDef.stlvTagInfo();
                stlvTagInfo.recordindex = i;
                stlvTagInfo.DelDataFlag = "";
                stlvTagInfo.DALVITIX_CU_SysID = _DALVITIX_CU_SysID;
                stlvTagInfo.HisCsvSt = lsthiscsv[i];
                mListView.Rows[i].Tag = stlvTagInfo;
            }
        }
        #endregion

        #region GetUpdateDataItems
        /// <summary>
        /// 更新データ項目取得
        /// </summary>
        /// <returns></returns>
        public UpdateDataItem[] GetUpdateDataItems()
        {
            List<UpdateDataItem> listatt = new List<UpdateDataItem>();
            // Returns an empty array, so this control adds no update items.
            return listatt.ToArray();
        }
        #endregion

        #region GetTableList
        /// <summary>
        /// フォームからのリストリード
        /// </summary>
        /// <param name="lsttable"></param>
        public void GetTableList(GetTableList lsttable)
        {
            mTableList = lsttable;

            mlstreadtable = lsttable.LstReadTable;
            mlstupdatetable = lsttable.LstUpdateTable;
            mlstlisttable = lsttable.LstListTable;

            // When the form gives no list tables, the read tables are used for listing.
            if (mlstlisttable == null || mlstlisttable.Count <= 0) mlstlisttable = mlstreadtable;
        }
        #endregion

        #region GetSeekID
        /// <summary>
        /// IDの返戻値
        /// </summary>
        /// <returns></returns>
        public int GetSeekID()
        {
            return mSeekID;
        }
        #endregion
        #endregion

        #region 選択処理
        /// <summary>
        /// つかむ機能　（編集時モード）
        /// </summary>
        /// <param name="_value"></param>
        public void SelectCtrl(bool _value)
        {
            // Calls SetSelect only when the requested state differs from the current one, so
            // repeated calls do not trigger MoveOpe again. Outside design mode there is no MoveOpe
            // and nothing happens.
            if (mmoveope == null) return;
            if (_value == true && mmoveope.IsSelected == false)
            {
                mmoveope.SetSelect(_value);
            }
            else if (_value == false && mmoveope.IsSelected == true)
            {
                mmoveope.SetSelect(_value);
            }
        }

        /// <summary>
        /// オブジェクト選択状況取得メソッド　（編集時モード）
        /// </summary>
        /// <returns></returns>
        public bool IsSelected()
        {
            if (mmoveope != null)
                return mmoveope.IsSelected;

            return false;
        }
        #endregion

        #region ID再取得
        /// <summary>
        /// 新しいIDを採番する（編集時モード）
        /// </summary>
        public void RemakeID()
        {
            // MaxID is raised before it is copied, so the new ID is one above the previous
            // maximum. For example, MaxID 7 gives this control 8 and leaves MaxID at 8.
            PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
            mID = PublicDef.Context.MaxID;
        }
        #endregion

        #region OnCtrlEvent
        /// <summary>
        /// カスタマイズメッセージ処理メソッド定義
        /// </summary>
        public event DALVITIX.CtrlEvent OnCtrlEvent;

        /// <summary>
        /// 下位コントロールイベント処理メソッド
        /// </summary>
        /// <param name="EventNo"></param>
        /// <param name="type"></param>
        /// <param name="memoinfo"></param>
        /// <param name="sendobjtype"></param>
        /// <param name="sendobj"></param>
        public void DownCtrlEvent(int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj)
        {
            // Event 10024 is tested on its own, outside the else-if chain below. After the CSV is
            // written the chain is still checked but matches nothing. A null memo returns at once,
            // and a memo of another type throws on the cast.
            if (EventNo == 10024)
            {
                // CSVファイル出力
                PublicDef.clsTblEventMeno _memo = (PublicDef.clsTblEventMeno)memoinfo;
                if (_memo == null) return;
                // The grid itself is passed, so the CSV output works from the rows and columns as
                // they are shown.
                PublicDef.Context.WriteCsvFile(mListView, _memo.OutPutCsvFileName);

            }

            if (EventNo == 10025)
            {
                mListView.Rows.Clear();
            }
            else if (EventNo == 10036)
            {
                // The mode is read again, and the current settings go through GetXML and then
                // SetXML. This applies hiding for the new mode and rebuilds the columns.
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
                SetXML(GetXML(), GetControl().Parent);

                // A sendobjtype of 1 removes the menu and the drag handler. Any other value clears
                // the rows, restores the menu and calls CreateMoveOpe, which attaches a MoveOpe
                // only when the mode just read is design mode.
                if (sendobjtype == 1)
                {
                    mListView.ContextMenuStrip = null;
                    DeleteMoveOpe();
                }
                else
                {
                    mListView.Rows.Clear();
                    mListView.ContextMenuStrip = mcm;
                    CreateMoveOpe();
                }
            }
            else if (EventNo == 10043)
            {
                // Rebuilds the columns with the builder that IsUsedByHisCsv selects.
                if (mIsUsedByHisCsv == true)
                    SetColumnsByHisCSV();
                else
                    SetColumnsByCSV();
            }
            else if (EventNo == 10037)
            {
                // マウスドラッグ処理
                PublicDef.clsTblEventMeno _memo = (PublicDef.clsTblEventMeno)memoinfo;
                if (_memo == null) return;
                // When ProcMouseDragRectange returns true, the same memo is passed on as event
                // 10039 with sendobjtype -1.
                if (PubFunction.Context.ProcMouseDragRectange(sendobj, this, _memo.IsCreatePanel))
                    OnCtrlEvent(10039, null, memoinfo, -1, this);
            }
            else if (EventNo == 10038)
            {
                // Deselects through SelectCtrl, so nothing happens when the control is not
                // selected or not in design mode.
                SelectCtrl(false);
            }
        }
        #endregion

        #region インターフェースメソッド
        /// <summary>
        /// オブジェクトデータ項目取得
        /// </summary>
        /// <returns></returns>
        public DALVITIX.ObjectDataItem[] GetObjectDataItems()
        {
            List<DALVITIX.ObjectDataItem> _lstods = new List<DALVITIX.ObjectDataItem>();
            // Returns an empty array.
            return _lstods.ToArray();
        }

        /// <summary>
        /// ObjectInfo集合を取得するメソッド
        /// </summary>
        /// <returns></returns>
        public ObjectInfo[] GetObjectInfo()
        {
            List<ObjectInfo> _lstobjs = new List<ObjectInfo>();
            // 自分の情報をObjectInfoに登録
            ObjectInfo _objinfo = new ObjectInfo(this.mID, "", 17, this, false, false);
            // The single entry carries this control's ID, an empty string, type number 17 and the
            // control itself.
            _lstobjs.Add(_objinfo);
            return _lstobjs.ToArray();
        }
        #endregion

        /// <summary>
        /// メニュー項目定義
        /// </summary>
        private struct MenuContext
        {
            /// <summary>
            /// aitem_Click matches on name, and the name Spliter marks a separator; text is the
            /// caption shown in the menu.
            /// </summary>
            public string name;
            public string text;

            public MenuContext(string _name, string _text)
            {
                name = _name;
                text = _text;
            }
        }
    }

}
