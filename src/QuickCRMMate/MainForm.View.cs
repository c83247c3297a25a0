/*
 * Runs the main form in view mode, where all data is held in the shared PublicDef.Context lists
 * and written back through PubFunction. ShowRecord is the one place where a row reaches the
 * screen: it builds a DisplayDataItem and hands it to every child that implements IDBOperater.
 * Navigation, search, posting, import and due bookings all finish by calling it. PostData collects
 * the children's input, checks required fields and duplicates, then appends or updates a row and
 * saves the CSV, optionally adding call history and a booking. mCurRowIndex and mSearchCount are
 * shared by these methods and kept in step after every change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DALVITIX;

namespace QuickCRMMate
{
    /// <summary>
    /// メインフォームの表示モード：顧客CSVの表示、移動、登録、検索、出力、予約架電
    /// </summary>
    public partial class MainForm
    {
        #region データ読込・表示
        /// <summary>
        /// 顧客CSVと通話履歴を読み込み、最初の顧客を表示する
        /// </summary>
        internal void LoadCustomerData()
        {
            // Customer rows are loaded before the call history, and both before any control is
            // told to show data. The booking timer starts only after the first record is
            // displayed.
            PubFunction.Context.GetDataFromCSVFile(PublicDef.Context.CSVFile, false);
            PubFunction.Context.GetCallHistoryDataFromCSVFile(PublicDef.Context.CSVFile);
            SetTableList();
            DownCtrlEvent(PublicDef.En_MainFormSetInfo, null, 0, this);
            // Before any search, the count shown is the full number of rows.
            mSearchCount = PublicDef.Context.LstCSVData.Count;
            ShowRecord(0);
            mBespeakTimer.Start();
        }

        /// <summary>
        /// 指定行の顧客を全コントロールに表示する。件数表示は表示で消えるので、最後の件数を送り直す
        /// </summary>
        internal void ShowRecord(int _rowindex)
        {
            // With no rows, nothing is shown and mCurRowIndex keeps its old value.
            int count = PublicDef.Context.LstCSVData.Count;
            if (count == 0) return;
            // With 10 rows, a request for row 12 shows row 9 and a request for -1 shows row 0.
            // This is what lets PostData ask for "current + 1" without checking the end.
            _rowindex = Math.Max(0, Math.Min(_rowindex, count - 1));
            mCurRowIndex = _rowindex;
            DisplayDataItem item = new DisplayDataItem(0, null, _rowindex);
            item.RecordCount = count;
            item.CurCSVSysID = PubFunction.Context.GetSysIDInlstCSVDataByIndex(_rowindex);
            // Loops over the ToArray result rather than mChilds itself.
            foreach (object child in mChilds.ToArray())
            {
                IDBOperater dbope = child as IDBOperater;
                if (dbope != null) dbope.DisplayData(item);
            }
            // The count sent is the last search count, not the full row count.
            DownCtrlEvent(PublicDef.En_NotifySearchCount, null, mSearchCount, this);
        }

        /// <summary>
        /// 現在表示中の行
        /// </summary>
        internal int CurRowIndex
        {
            get { return mCurRowIndex; }
        }

        /// <summary>
        /// システムIDで顧客を探して表示する
        /// </summary>
        internal void ShowCustomer(string _sysid)
        {
            int index = PubFunction.Context.GetIndexInlstCSVDataBySysID(_sysid);
            // A system ID that is not found leaves the display unchanged and gives no message.
            if (index >= 0) ShowRecord(index);
        }

        /// <summary>
        /// 先頭・前・次・最後へ移動する（端では止まる）
        /// </summary>
        internal void Navigate(PublicDef.DataNavigationClickFlag _flag)
        {
            int last = PublicDef.Context.LstCSVData.Count - 1;
            if (last < 0) return;
            switch (_flag)
            {
                case PublicDef.DataNavigationClickFlag.first: ShowRecord(0); break;
                // Previous at row 0, or next at the last row, does nothing.
                case PublicDef.DataNavigationClickFlag.pri: if (mCurRowIndex > 0) ShowRecord(mCurRowIndex - 1); break;
                case PublicDef.DataNavigationClickFlag.next: if (mCurRowIndex < last) ShowRecord(mCurRowIndex + 1); break;
                case PublicDef.DataNavigationClickFlag.last: ShowRecord(last); break;
            }
        }

        /// <summary>
        /// 項目の値が一致する最初の顧客を表示する
        /// </summary>
        internal bool FindRecord(string _fieldname, string _value)
        {
            if (string.IsNullOrEmpty(_fieldname)) return false;
            for (int i = 0; i < PublicDef.Context.LstCSVData.Count; i++)
            {
                // Both sides are trimmed, and the comparison is case-sensitive. The first matching
                // row wins.
                if (PubFunction.Context.GetFieldValueInlstCSVDataByindex(i, _fieldname).Trim() == _value.Trim())
                {
                    ShowRecord(i);
                    return true;
                }
            }
            PublicDef.Context.HintMessage(PublicDef.ReSelectRecord);
            return false;
        }

        /// <summary>
        /// 全コントロールの入力内容
        /// </summary>
        private List<UpdateDataItem> GetUpdateDataItems()
        {
            // Items come in the order of mChilds, each child's items together.
            List<UpdateDataItem> items = new List<UpdateDataItem>();
            foreach (object child in mChilds.ToArray())
            {
                IDBOperater dbope = child as IDBOperater;
                if (dbope != null) items.AddRange(dbope.GetUpdateDataItems());
            }
            return items;
        }
        #endregion

        #region 登録
        /// <summary>
        /// 入力内容を現在の顧客に登録（または追加）し、CSVに保存する。_ispost のときは通話履歴も追加する
        /// </summary>
        internal bool PostData(PublicDef.clsTblEventMeno _memo, bool _ispost)
        {
            if (_memo == null || PublicDef.Context.LstPubFieldInfo.Count == 0) return false;
            // A call-result button asks with its own text: 「不在でよろしいですか？」
            string question = _memo.IsCallResultEvent ? _memo.BtnClkHintMsg + PublicDef.Before_Post_Info2 : PublicDef.Before_Post_Info;
            // Asks only when BeforePost is 1. Any answer but Yes stops the post before anything
            // changes.
            if (_memo.BeforePost == 1 && PublicDef.Context.QuestionMessage(question) != DialogResult.Yes)
                return false;
            List<UpdateDataItem> items = GetUpdateDataItems();
            if (!PubFunction.Context.CheckObjectMustInput(items)) return false;
            // The button's own field and text are added after the required-field check, so that
            // check does not cover them.
            if (!string.IsNullOrEmpty(_memo.WriteFieldName))
            {
                UpdateDataItem result = new UpdateDataItem(_memo.WriteFieldName, _memo.TextStr, UpdateDataItem.ItemType.String, -1);
                result.TextStr = _memo.TextStr;
                items.Add(result);
            }
            // Appending is forced when no row is current.
            bool isappend = _memo.IsAppend || mCurRowIndex < 0;
            // An update leaves its own row out of the duplicate check. An append passes -1, so
            // every row is compared.
            if (IsRepeat(items, _memo.LstCheckRepeat, isappend ? -1 : mCurRowIndex))
            {
                // IsRepeatNotPost refuses outright. Otherwise the user may choose to post anyway.
                if (_memo.IsRepeatNotPost)
                {
                    PublicDef.Context.HintMessage(PublicDef.RecordRepeat);
                    return false;
                }
                if (MessageBox.Show(PublicDef.MainFrm_RepeatAndPost, PublicDef.Public_HintMsgHeader, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return false;
            }
            int sysid;
            if (isappend)
            {
                sysid = PubFunction.Context.AppendDataTolstCSVData(items);
                // The new row is at the end of the list, and it becomes the current row.
                mCurRowIndex = PublicDef.Context.LstCSVData.Count - 1;
            }
            else
            {
                PubFunction.Context.UpDateDateTolstCSVData(mCurRowIndex, items);
                sysid = PubFunction.Context.GetSysIDInlstCSVDataByIndex(mCurRowIndex);
            }
            if (sysid < 0 || !PubFunction.Context.SaveCSV())
            {
                PublicDef.Context.HintMessage(PublicDef.Operation_Fail);
                return false;
            }
            // Call history is written only for a real post, after the customer CSV has been saved.
            if (_ispost)
            {
                List<PublicDef.stFields> hisrow;
                if (PubFunction.Context.AppendDataTolstCSVHisData(items, sysid, out hisrow))
                    PubFunction.Context.SaveCallHistoryDataToCSV(hisrow);
            }
            if (!string.IsNullOrEmpty(_memo.BespeakTime)) AddBespeak(sysid, _memo.BespeakTime, _memo.IsAfterPostShowBespeak);
            if (_memo.AfterPost == 1) PublicDef.Context.HintMessage(PublicDef.Operation_Sucess);
            // Tells the controls to re-enable their buttons.
            DownCtrlEvent(PublicDef.En_EnabledBtn, null, 0, this);
            mSearchCount = PublicDef.Context.LstCSVData.Count;
            // If the current row is the last one, NextRecord stays on it, because ShowRecord
            // clamps the index.
            ShowRecord(_memo.NextRecord ? mCurRowIndex + 1 : mCurRowIndex);
            return true;
        }

        /// <summary>
        /// 重複確認：重複確認の項目を orid ごとにまとめ、どれかのまとまりの全項目が入力内容と一致する
        /// 他の顧客（_exceptrow 以外）があれば重複とする。空の入力は比較しない
        /// </summary>
        internal static bool IsRepeat(List<UpdateDataItem> _items, ArrayList _lstcheckrepeat, int _exceptrow)
        {
            // For example, entries (orid 1, name), (orid 1, tel) and (orid 2, mail) form two
            // groups. A row counts as a duplicate if its name and tel both match the input, or if
            // its mail matches.
            if (_lstcheckrepeat == null || _lstcheckrepeat.Count == 0) return false;
            Dictionary<int, List<string>> groups = new Dictionary<int, List<string>>();
            foreach (PublicDef.stFieldsRepeatInfo info in _lstcheckrepeat)
            {
                if (!groups.ContainsKey(info.orid)) groups[info.orid] = new List<string>();
                groups[info.orid].Add(info.fieldname);
            }
            for (int row = 0; row < PublicDef.Context.LstCSVData.Count; row++)
            {
                if (row == _exceptrow) continue;
                foreach (List<string> fields in groups.Values)
                {
                    bool match = true;
                    foreach (string field in fields)
                    {
                        string value = null;
                        foreach (UpdateDataItem item in _items)
                            if (item.FieldName.Trim().ToLower() == field.Trim().ToLower()) value = item.TextStr.Trim();
                        // A field with no input, or only blanks, makes its whole group fail to
                        // match. Blank input can never cause a duplicate.
                        if (string.IsNullOrEmpty(value) || PubFunction.Context.GetFieldValueInlstCSVDataByindex(row, field).Trim() != value)
                        {
                            match = false;
                            break;
                        }
                    }
                    if (match) return true;
                }
            }
            return false;
        }
        #endregion

        #region 検索・コピー
        /// <summary>
        /// 入力した値で顧客を検索し、最初の一致を表示する
        /// </summary>
        internal int Search()
        {
            List<UpdateDataItem> items = new List<UpdateDataItem>();
            foreach (UpdateDataItem item in GetUpdateDataItems())
                if (!string.IsNullOrEmpty(item.TextStr) && item.TextStr.Trim() != "") items.Add(item);
            PublicDef.Context.LstSearchCSVData = PubFunction.Context.GetSearchData(items);
            int count = PublicDef.Context.LstSearchCSVData.Count;
            mSearchCount = count;
            DownCtrlEvent(PublicDef.En_NotifySearchCount, null, count, this);
            if (count == 0)
            {
                PublicDef.Context.HintMessage(PublicDef.ReSelectRecord);
                return 0;
            }
            // The first hit is located again by its system ID and shown at its position in the
            // full list.
            ShowCustomer(PubFunction.Context.GetSysIDInlstCSVData(PublicDef.Context.LstSearchCSVData[0]).ToString());
            return count;
        }

        /// <summary>
        /// コピー元の項目の内容をコピー先の項目に表示する
        /// </summary>
        internal void CopyContent(List<PublicDef.stCopyContent> _lstcopy)
        {
            if (_lstcopy == null) return;
            // All sources are collected once, before any target is written.
            List<GetComponentTextStr> components = new List<GetComponentTextStr>();
            foreach (object child in mChilds.ToArray())
            {
                ICopyOperation copy = child as ICopyOperation;
                if (copy != null) components.AddRange(copy.GetData());
            }
            foreach (PublicDef.stCopyContent pair in _lstcopy)
            {
                // A pair whose source ID no child reports is skipped.
                GetComponentTextStr source = components.Find(delegate(GetComponentTextStr c) { return c.ID == pair.sourceid; });
                if (source == null) continue;
                foreach (object child in mChilds.ToArray())
                {
                    ICopyOperation copy = child as ICopyOperation;
                    // Every copy-capable child receives the text, tagged with the target ID aimid.
                    if (copy != null) copy.DisplayData(new DispComponentTextStr(pair.aimid, source.TextStr));
                }
            }
        }
        #endregion

        #region 出力・取込
        /// <summary>
        /// 全データ出力（顧客CSVの全行）または書式出力（通話履歴に追加項目を付けて）。_filename が null なら尋ねる
        /// </summary>
        internal bool ExportData(CtrlButton _sender, string _filename)
        {
            if (_filename == null) _filename = AskFileName(true);
            // If the user cancels the dialog, nothing is written and the method returns false.
            if (_filename == null) return false;
            List<string> header = new List<string>();
            List<List<string>> rows = new List<List<string>>();
            // Only a button whose event type is Data_Formatted_Export makes the history export. A
            // null sender, or any other button, exports the full customer CSV.
            if (_sender != null && _sender.Button_eventtype == (int)emEvenFlag.Data_Formatted_Export)
            {
                // The columns chosen in 履歴CSV出力の項目, in their order, then the call history's own
                // fields. fields holds the history field each column reads (null: the row number).
                List<string> fields = new List<string>();
                foreach (object column in PublicDef.Context.LstAddOutPutCSVHis_Columns)
                {
                    string name = column.ToString().Trim();
                    header.Add(name);
                    // "順番" is given the row number. "日付情報" and "ｵﾍﾞﾚｰﾀ名称" read two history system
                    // fields. Every other column is read under its own name.
                    fields.Add(name == "順番" ? null : name == "日付情報" ? "DALVITIX_HY_LastUpdateDate" : name == "ｵﾍﾞﾚｰﾀ名称" ? "DALVITIX_HY_LastStaffName" : name);
                }
                foreach (PublicDef.stFields field in PublicDef.Context.LstHisPubFieldInfo)
                {
                    // History system fields are left out of the trailing columns.
                    if (PubFunction.Context.IsExistCallHistoryCSVSysField(field.fieldname)) continue;
                    header.Add(field.fieldname);
                    fields.Add(field.fieldname);
                }
                List<PublicDef.stCSV_FieldInfo> his = PublicDef.Context.LstCSVHisData;
                for (int i = 0; i < his.Count; i++)
                {
                    List<string> row = new List<string>();
                    foreach (string field in fields)
                        row.Add(field == null ? (i + 1).ToString() : PubFunction.Context.GetFieldValueInlsHistCSVDataByindex(his, i, field));
                    rows.Add(row);
                }
            }
            else
            {
                // The header is the customer field list, and each row's values are read by those
                // same names.
                foreach (PublicDef.stFields field in PublicDef.Context.LstPubFieldInfo) header.Add(field.fieldname);
                for (int i = 0; i < PublicDef.Context.LstCSVData.Count; i++)
                {
                    List<string> row = new List<string>();
                    foreach (string field in header) row.Add(PubFunction.Context.GetFieldValueInlstCSVDataByindex(i, field));
                    rows.Add(row);
                }
            }
            try
            {
                // An existing file is overwritten, using Encoding.Default.
                using (StreamWriter sw = new StreamWriter(_filename, false, System.Text.Encoding.Default))
                {
                    sw.WriteLine(ToCSVLine(header));
                    foreach (List<string> row in rows) sw.WriteLine(ToCSVLine(row));
                }
            }
            catch (Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at ExportData, Message:{0}", ex.Message));
                PublicDef.Context.HintMessage(PublicDef.OutputCSVFail);
                return false;
            }
            PublicDef.Context.HintMessage(PublicDef.OutputCSVSuccess);
            return true;
        }

        private static string ToCSVLine(List<string> _values)
        {
            List<string> quoted = new List<string>();
            // Each value is quoted and inner quotes are doubled: ab"c becomes "ab""c", and null
            // becomes "".
            foreach (string value in _values) quoted.Add("\"" + (value ?? "").Replace("\"", "\"\"") + "\"");
            return string.Join(",", quoted.ToArray());
        }

        private static string AskFileName(bool _save)
        {
            using (FileDialog dlg = _save ? (FileDialog)new SaveFileDialog() : new OpenFileDialog())
            {
                dlg.Filter = "*.CSV|*.CSV;*.csv";
                dlg.DefaultExt = "CSV";
                // Returns null when the user cancels. Both callers take null to mean stop.
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
            }
        }

        /// <summary>
        /// 顧客CSVと同じ表題のCSVを取り込み、顧客データに追加して保存する。_filename が null なら尋ねる
        /// </summary>
        internal int ImportData(string _filename)
        {
            // Without field definitions there is nothing to map columns to, so nothing is
            // imported.
            if (PublicDef.Context.LstPubFieldInfo.Count == 0) return 0;
            if (_filename == null) _filename = AskFileName(false);
            if (_filename == null) return 0;
            CsvFileRead reader = new CsvFileRead();
            if (!reader.OpenFile(_filename)) return 0;
            int count = 0;
            try
            {
                string[] header = reader.MyReadLine();
                // Every header name must be a known field. One unknown name aborts the import
                // before any row is added, and finally still closes the file.
                foreach (string field in header ?? new string[0])
                {
                    if (PubFunction.Context.IsExistFieldInLstPubFieldInfo(field.Trim()) < 0)
                    {
                        PublicDef.Context.HintMessage(PublicDef.Input_Error);
                        return 0;
                    }
                }
                while (!reader.Eof)
                {
                    string[] values = reader.MyReadLine();
                    // A line the reader returns as null is skipped.
                    if (values == null) continue;
                    List<UpdateDataItem> items = new List<UpdateDataItem>();
                    // Values are paired with header names by position, up to whichever is shorter.
                    // Extra values are dropped.
                    for (int i = 0; i < header.Length && i < values.Length; i++)
                    {
                        UpdateDataItem item = new UpdateDataItem(header[i].Trim(), values[i], UpdateDataItem.ItemType.String, -1);
                        item.TextStr = values[i];
                        items.Add(item);
                    }
                    // Only rows for which AppendDataTolstCSVData returns a positive ID are
                    // counted.
                    if (PubFunction.Context.AppendDataTolstCSVData(items) > 0) count++;
                }
            }
            finally
            {
                reader.CloseFile();
            }
            // The CSV is saved once, after all rows. The display is refreshed only if at least one
            // row was added and the save succeeded.
            if (count > 0 && PubFunction.Context.SaveCSV())
            {
                mSearchCount = PublicDef.Context.LstCSVData.Count;
                ShowRecord(mCurRowIndex);
            }
            return count;
        }
        #endregion

        #region 予約架電
        /// <summary>
        /// 予約を追加して保存する
        /// </summary>
        private void AddBespeak(int _sysid, string _time, bool _isafterpost)
        {
            PublicDef.stBespeak st = new PublicDef.stBespeak();
            st.CurSysID = _sysid;
            st.Time = _time;
            st.IsAfterPostBespeak = _isafterpost;
            PublicDef.Context.LstBespeak.Add(st);
            // The booking list is written to the config file as soon as a booking is added.
            ConfigFileOpe.Context.WriteXMLlstBespeak();
        }

        private void mBespeakTimer_Tick(object sender, EventArgs e)
        {
            // The timer stays stopped while a due booking's message is shown. It restarts only if
            // the form is not closing and is still in view mode.
            mBespeakTimer.Stop();
            CheckBespeak(DateTime.Now);
            if (!mIsClosing && PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode) mBespeakTimer.Start();
        }

        /// <summary>
        /// 時刻になった予約を通知し、その顧客を表示して予約を外す
        /// </summary>
        internal void CheckBespeak(DateTime _now)
        {
            // At most one due booking is handled per call. Times that cannot be parsed are skipped
            // and stay in the list.
            for (int i = 0; i < PublicDef.Context.LstBespeak.Count; i++)
            {
                PublicDef.stBespeak st = PublicDef.Context.LstBespeak[i];
                DateTime time;
                if (!DateTime.TryParse(st.Time, out time) || time > _now) continue;
                // The booking is removed and the list saved before the message is shown, so it is
                // not announced twice.
                PublicDef.Context.LstBespeak.RemoveAt(i);
                ConfigFileOpe.Context.WriteXMLlstBespeak();
                int index = PubFunction.Context.GetIndexInlstCSVDataBySysID(st.CurSysID.ToString());
                // If the customer is no longer found, the display stays where it is, but the
                // message is still shown using that index.
                if (index >= 0) ShowRecord(index);
                PublicDef.Context.HintMessage(PublicDef.BeginBespeakHint + st.Time + "\n" + PubFunction.Context.GetBespeakHintstr(index));
                return;
            }
        }
        #endregion
    }
}
