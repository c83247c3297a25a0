/*
 * Holds the shared definitions and state for the screens and their designer: numeric event codes
 * and their aliases, Win32 message numbers and API imports, enums and structs for controls, fields
 * and CSV rows, and the Japanese message texts shown to users. One PublicDef instance, created on
 * the first read of Context, carries the user's values, default control sizes and colours, the
 * mode flags and the lists that CSV export and call history share. Its helpers show colour, font,
 * message and file dialogs, map IME modes to and from Japanese labels, write ListView or
 * DataGridView contents as quoted CSV through CLog, and classify characters to validate
 * letter-or-digit input. The two XML methods open a file through XMLOperate.Context, find its
 * PUBLIC section and read each TABLEINFO node in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Xml;
using System.Threading;
using System.Media;
using Microsoft.VisualBasic;
using DALVITIX;

namespace QuickCRMMate
{
    /// <summary>
    /// Constants and nested types are reached through the class name, while the stateful members
    /// are instance members read through Context, so every caller sees one shared set of values for
    /// the life of the process.
    /// </summary>
    public class PublicDef
    {
        #region Const String
        /// <summary>
        /// Passed as the first argument of each CLog.Context.WriteLine call here, so log lines from
        /// the XML readers carry this tag.
        /// </summary>
        private const string ModuleName = "PublicDef";

        /// <summary>
        /// Opens _xmlfile through the shared XMLOperate.Context, picks the section to scan, then
        /// reads FIELDSCOUNT from each TABLEINFO child of that section. Any exception raised while
        /// opening or reading is logged, and the method returns normally, so the caller gets no
        /// signal that loading failed.
        /// </summary>
        public void OpenTableDesignerReadXMLFile(string _xmlfile)
        {
            // The path is logged before anything is opened, so a failed load still leaves the file
            // name in the log.
            CLog.Context.WriteLine(ModuleName, string.Format("Load config file: {0}", _xmlfile));
            try
            {
                // RootNode is read only after this call, so these two steps must stay in this
                // order.
                XMLOperate.Context.OpenXMLFile(_xmlfile);
                // Starts as the root so that, when no PUBLIC child exists, the TABLEINFO search
                // below runs over the root's own children instead.
                XmlNode _xn = XMLOperate.Context.RootNode;

                // The loop does not stop at the first match: with two PUBLIC children, the later
                // one is the section that gets scanned.
                foreach (XmlNode xn in XMLOperate.Context.RootNode)
                {
                    if (xn.Name.Equals("PUBLIC"))
                        _xn = xn;
                }

                foreach (XmlNode xn in _xn)
                {
                    // String.Equals is case-sensitive, so a child named tableinfo or TableInfo is
                    // skipped.
                    if (xn.Name.Equals("TABLEINFO"))
                    {
                        //project info,
                        int _bacolumnScount = XMLOperate.Context.ReadValue(xn["FIELDSCOUNT"]);
                    }

                }

            }
            catch (Exception ex)
            {
                // Both XML methods log the same LoadConfig text; TargetSite names the method that
                // actually threw, which tells the two apart.
                CLog.Context.WriteLine(ModuleName, string.Format("Error at LoadConfig, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
                return;
            }
        }

        /// <summary>
        /// Same file open and PUBLIC lookup as OpenTableDesignerReadXMLFile, then for each
        /// TABLEINFO node it walks the numbered field children and reads each one's FIELDNAME text.
        /// Errors are logged and swallowed in the same way.
        /// </summary>
        public void OpenTableDesignerUpDateXMLFile(string _xmlfile)
        {
            CLog.Context.WriteLine(ModuleName, string.Format("Load config file: {0}", _xmlfile));
            try
            {
                XMLOperate.Context.OpenXMLFile(_xmlfile);
                XmlNode _xn = XMLOperate.Context.RootNode;

                // As in the reader above, the last PUBLIC child wins, and the root itself is used
                // when there is none.
                foreach (XmlNode xn in XMLOperate.Context.RootNode)
                {
                    if (xn.Name.Equals("PUBLIC"))
                        _xn = xn;
                }

                foreach (XmlNode xn in _xn)
                {
                    if (xn.Name.Equals("TABLEINFO"))
                    {
                        //project info,
                        int _bacolumnScount = XMLOperate.Context.ReadValue(xn["FIELDSCOUNT"]);
                        // Field children are looked up by name from Field0 up to FieldN-1, where N
                        // is FIELDSCOUNT: with FIELDSCOUNT 3 the loop reads Field0, Field1 and
                        // Field2 and never looks at a Field3.
                        for (int _aFieldIndex = 0; _aFieldIndex < _bacolumnScount; _aFieldIndex++)
                        {
                            // XmlNode's string indexer returns null for an absent child, so a
                            // missing FieldN element makes the following ["FIELDNAME"] throw
                            // NullReferenceException; the remaining fields are then not read, and
                            // the catch below logs it.
                            string _fieldname = XMLOperate.Context.ReadText(
                                 xn["Field" + _aFieldIndex.ToString()]["FIELDNAME"]
                                 );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at LoadConfig, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
                return;
            }

        }

        #endregion

        #region Operation Define

        /// <summary>
        /// Operation codes are 10001..10051 and each must stay unique, because handlers tell events
        /// apart by value. A new code takes the next free number.
        /// </summary>
        public const int En_SeekData = 10001;
        public const int En_GrpShowData = 10002;
        public const int En_PostData = 10003;
        public const int En_CloseForm = 10004;

        public const int En_CTICommand = 10005;//CTI CMD
        public const int En_CTIEvent = 10006;//CTI EVENT
        public const int En_CTI_BtnOper = 10007; //CTI 按钮操作

        public const int En_MainClearData = 10008;//清除主数据
        public const int En_lvSelectIndex = 10009;//lv
        public const int En_lvDoubleClkSelectIndex = 10010;//lv
        public const int En_lvLimitedCount = 10011;//lv显示数据限制
        public const int En_btnCheckRepeat = 10012;//CheckRepeat按钮
        public const int En_btnDelData = 10013;
        public const int En_btnCopyContent = 10014;
        public const int En_FormModalClose = 10015;//表单模态关闭
        public const int En_RefreshSeekFrmData = 10016;//刷新检索窗口
        public const int En_HideMainForm = 10017;//隐藏主界面

        public const int En_CatchIDForm = 10018;//CatchIDForm
        public const int En_OnCatchIDEvent = 10019;//CatchIDForm

        public const int En_ReqCallResultBtnLst = 10020;//通信结果保存区用来返回按钮Name的事件
        public const int En_AnsCallResultBtnLst = 10021;//通信结果保存区用来返回按钮Name的事件响应 按钮状态颜色改变

        public const int En_HotKeyEvent = 10022;//热键事件.

        public const int En_InputBox_EnterEvent = 10023;//回车时触发事件.

        public const int En_OutPutCsvFile_Event = 10024;//导出CSV文件.

        public const int En_ClearLVData_Event = 10025;//清除LV数据

        public const int En_ReqShowCallHistory = 10026;//请求显示呼出历史.

        public const int En_ComboxSelectIndex_Event = 10027;//组合框选择事件.

        public const int En_Notify_Grp_ReadTableName = 10028;//Notify里面要得到的控件对象.

        public const int En_Edit_GrpReadTableData = 10029;//TranslateTo_GrpReadTableData

        public const int En_ShowCallHisoryData = 10030;

        public const int En_ClearCallHisoryData = 10031;

        public const int En_CTI_InBoundRing = 10032; //CTI的有呼入响铃时就会收到一个不带参数的EVENT 然后PC进行参数设置，UP OR DW

        public const int En_ShowDataByID = 10033; //显示指定的ID.

        public const int En_URLID = 10034; //得到URL的ID的功能.

        public const int En_ModifyInboundCallHistory = 10035; //根据电话号码查找呼入检索

        /// <summary>
        /// En_DubegCSV through En_SelectControl (10036 to 10039) are also exposed under other names
        /// in _CtrlEventType and TblEventKeys, so changing one of these values changes those
        /// aliases as well.
        /// </summary>
        public const int En_DubegCSV = 10036;

        public const int En_MouseDrag = 10037;

        public const int En_UnSelectControl = 10038;

        public const int En_SelectControl = 10039;

        public const int En_ChangeObjType = 10040;

        public const int En_DelObjByBtnGroupID = 10041;

        public const int En_DataNavigation = 10042;

        public const int En_MainFormSetInfo = 10043;

        public const int En_CreatePanelDelete = 10044;

        /// <summary>
        /// 10045 is also _CtrlEventType.PageSaveSeting.
        /// </summary>
        public const int En_ChangeChildBackColor = 10045;

        public const int En_NotifySearchCount = 10046;

        public const int En_CheckBtnCreate = 10047;

        /// <summary>
        /// 10048 is also TblEventKeys.evnPanelMouseDown.
        /// </summary>
        public const int En_PanelMoveToAddObj = 10048;

        public const int En_DataExport = 10049;

        public const int En_DataImport = 10050;

        public const int En_EnabledBtn = 10051;

        /// <summary>
        /// Other names of the event codes above, as the controls use them.
        /// </summary>
        public static class _CtrlEventType
        {
            /// <summary>
            /// Each alias is a compile-time copy of an En_ value, so Change_DesignMode, En_DubegCSV
            /// and 10036 are the same number, and a handler switching on either name matches the
            /// same event.
            /// </summary>
            public const int Change_DesignMode = En_DubegCSV;
            public const int PanelMouseRect = En_MouseDrag;
            /// <summary>
            /// The similarly named TblEventKeys.evnPanelMouseDown is 10048, not this 10038, so the
            /// two mouse-down names are not interchangeable.
            /// </summary>
            public const int Panel_MouseDown = En_UnSelectControl;
            public const int SelectedCtrl = En_SelectControl;
            public const int PageSaveSeting = En_ChangeChildBackColor;
        }

        /// <summary>
        /// Members take the integer codes directly, so (int)TblEventKeys.evnPanelMouseUp is 10037
        /// and an int code can be cast to this enum for a switch; a code with no member still
        /// casts, just to an unnamed value.
        /// </summary>
        public enum TblEventKeys
        {
            evnNodeMenuPropertyChanged = En_DubegCSV,
            evnPanelMouseUp = En_MouseDrag,
            evnClearSelected = En_UnSelectControl,
            /// <summary>
            /// Shares 10039 with _CtrlEventType.SelectedCtrl.
            /// </summary>
            evnDocumentModified = En_SelectControl,
            evnPanelMouseDown = En_PanelMoveToAddObj
        }

        /// <summary>
        /// These aliases take ObjectType's implicit positions: line is at index 11, so objLine is
        /// 11, while radiobutton gives 6 and panle gives 7 in the next two lines. Inserting or
        /// reordering ObjectType members shifts all three.
        /// </summary>
        public enum ObjectData { objLine = (int)ObjectType.line }
        public enum ControlName { RadioButton = (int)ObjectType.radiobutton }
        public static class _ListViewKind { public const int Panel = (int)ObjectType.panle; }

        /// <summary>Button kinds of the buttons a panel creates (see emEvenFlag).</summary>
        public static class _BtnEventType
        {
            /// <summary>
            /// The button kinds are the integer values of emEvenFlag members, so they change
            /// whenever that enum is renumbered.
            /// </summary>
            public const int SEARCH_SQL = (int)emEvenFlag.Copy_Clear;
            public const int SEARCH_SEEK = (int)emEvenFlag.Select_NbyN;
            public const int BUTTON_LINKPAGE = (int)emEvenFlag.Skip_To_Page;
        }
        /// <summary>
        /// Equal to _BtnEventType.BUTTON_LINKPAGE, since both come from emEvenFlag.Skip_To_Page.
        /// </summary>
        public static class _PageEventType { public const int BUTTON_LINKPAGE = (int)emEvenFlag.Skip_To_Page; }

        #endregion

        #region Fields Define
        /// <summary>
        /// Pairs a field name with its value. Both strings are set by the constructor, but a
        /// default instance holds two nulls.
        /// </summary>
        public struct stCallListFields
        {
            public string fieldname;
            public string fieldvalue;
            public stCallListFields(string _fieldname, string _fieldvalue)
            {
                this.fieldname = _fieldname;
                this.fieldvalue = _fieldvalue;
            }
        }

        /// <summary>
        /// Holds one entry, BespokeTime, with an empty value. Because this is an instance field of
        /// the shared Context object and array elements of a struct type are edited in place, a
        /// change to an element is seen by every other caller.
        /// </summary>
        public stCallListFields[] ReceCallListFields = new PublicDef.stCallListFields[]
        {
         new PublicDef.stCallListFields("BespokeTime", "")          
        };

        /// <summary>
        /// Describes one column: name, type label, length, nullable flag, identity flag, default
        /// value as text, caption shown to users and a memo. The constructor takes them in that
        /// order.
        /// </summary>
        public struct stReadOnlyFields
        {
            public string fieldname;
            public string fieldtype;
            public int fieldlength;
            public bool isnull;
            public bool isIdentity;
            public string defaultvalue;
            public string charname;
            public string memo;
            public stReadOnlyFields(string _fieldname, string _fieldtype, int _fieldlength, bool _isnull, bool _isIdentity, string _defaultvalue, string _charname, string _memo)
            {
                this.fieldname = _fieldname;
                this.fieldtype = _fieldtype;
                this.fieldlength = _fieldlength;
                this.isnull = _isnull;
                this.isIdentity = _isIdentity;
                this.defaultvalue = _defaultvalue;
                this.charname = _charname;
                this.memo = _memo;
            }
        }

        /// <summary>
        /// Four fixed columns, all nullable and none an identity column. Defaults are held as
        /// strings whatever the column type: -1 for the integer id, an empty string for text, and
        /// 1900-01-01 00:00:00.000 for the date.
        /// </summary>
        public stReadOnlyFields[] CustomerReadOnlyFields = new PublicDef.stReadOnlyFields[]
        {
            new PublicDef.stReadOnlyFields("DALVITIX_CU_SysID", "整数", 4, true, false, "-1", "SysID", ""),
            new PublicDef.stReadOnlyFields("DALVITIX_CU_LastStaffName", "テキスト", 50, true, false, "", "最終更新者", ""),
            new PublicDef.stReadOnlyFields("DALVITIX_CU_LastUpdateDate", "日付、時間", 8, true, false, "1900-01-01 00:00:00.000", "最終更新日時", ""),
            new PublicDef.stReadOnlyFields("DALVITIX_CU_LastUpdatePCName", "テキスト", 50, true, false, "", "最終更新端末名", "")
        };

        /// <summary>
        /// Mirrors CustomerReadOnlyFields entry by entry: an integer id column with default -1,
        /// then the three last-update columns with the same types, lengths, defaults and captions.
        /// </summary>
        public stReadOnlyFields[] CallHistoryReadOnlyFields = new PublicDef.stReadOnlyFields[]
        {
            new PublicDef.stReadOnlyFields("DALVITIX_HY_CustomerID", "整数", 4, true, false, "-1", "顧客ﾃﾞｰﾀのＩＤ", ""),
            new PublicDef.stReadOnlyFields("DALVITIX_HY_LastStaffName", "テキスト", 50, true, false, "", "最終更新者", ""),
            new PublicDef.stReadOnlyFields("DALVITIX_HY_LastUpdateDate", "日付、時間", 8, true, false, "1900-01-01 00:00:00.000", "最終更新日時", ""),
            new PublicDef.stReadOnlyFields("DALVITIX_HY_LastUpdatePCName", "テキスト", 50, true, false, "", "最終更新端末名", "")
        };

       

        /// <summary>
        /// Three extra columns with empty captions and memos: an integer with default -1, followed
        /// by two text columns of length 50.
        /// </summary>
        public stReadOnlyFields[] AddOutPutCSVFields = new PublicDef.stReadOnlyFields[]
        {
            new PublicDef.stReadOnlyFields("順番", "整数", 4, true, false, "-1", "", ""),
            new PublicDef.stReadOnlyFields("日付情報", "テキスト", 50, true, false, "", "", ""),
            new PublicDef.stReadOnlyFields("ｵﾍﾞﾚｰﾀ名称", "テキスト", 50, true, false, "", "", "")
            
        };

        /// <summary>
        /// Mutable holder of table, record, list-view, copy, sort, call-result and temporary field
        /// state, exposed through plain properties. Each getter and setter reads or writes its
        /// backing field with no validation, so a setter can store null in a list property, and
        /// later readers must allow for that.
        /// </summary>
        public class clsTblEventMeno
        {
            /// <summary>
            /// A new instance starts with ids and indexes at 0, except SeekGrpID and
            /// InBoundMasterTblSysID, which start at -1.
            /// </summary>
            int mTimerExID = 0;
            string mtablename = "";
            System.Data.DataTable mDataTbl = null;
            bool mIsUpdateData = false;
            int mtableindex = 0;
            int mrecordindex = 0;
            int mbeforepost = 0;
            int mafterpost = 0;

            int mlvSelectIndex = 0;
            int mlvLimitedCount = 0;//参数就表示，当数据行数满了，切换到正常Table显示时的行数.
            BaseForm mCatchIDFrom = null;//当在检索窗口选择完数据后，关闭检索窗口时用到.
            /// <summary>
            /// The collection fields start as empty instances, so on a fresh object LstCheckRepeat,
            /// LstCopyContent, LstFieldName, LstFieldValue and LstSortFields are empty rather than
            /// null.
            /// </summary>
            System.Collections.ArrayList mlstCheckRepeat = new System.Collections.ArrayList();//查重的时候选择性List.
            System.Drawing.Color mDelRecordBackColor = System.Drawing.Color.Red;//默认删除行时的背景色
            bool mCatchIDFromIsClose = false;//标志着检索窗口是否关闭了， 如果越窗口关闭了， 那么将把lvGrp中的数据进行销毁.

            List<stCopyContent> mlstCopyContent = new List<stCopyContent>();//记录复制信息的List

            //在登录和更新的时候 控件上的内容没取出来时 暂时记录下控件的变量的位置.
            List<stFields> mlstFieldname = new List<stFields>();//=> updatename
            List<stFields> mlstFieldvalue = new List<stFields>();//==>updatevalue

            string mReadFieldName = "";
            string mWriteFieldName = "";
            bool mIsLostFocus = false;

            string mOutPutCsvFileName = "1.csv";//导出CSV的文件名称

            int mInBoundMasterTblSysID = -1; //事前信息得到的呼入候补检索的SysID

            #region 临时记录控件数据用片断.

            string mTextStr = "";//在DBControl 中 EV_LostFoucus时，TEXT是没有被LostFocus触发的, 所以要记录下来.

            string mReadFieldValue = "";

            #endregion

            int mSeekGrpID = -1; //组合框的group的ID.

            string mGrp_ReadTableName = "";

            bool mLocalGrpShow = false;

            bool mIsCallResultEvent = false;//通话结果是否触发内部事件的标记，用于判断通话结果保存完后直接关闭表单所用
            string mCallResult = "";

            bool mIsComplete = false;//判断是否是完了操作
            bool mNextRecord = false;//点击通话结果中的跳转者

            /// <summary>
            /// Three flags start true (IsCreatePanel, IsCheckCallCount and NeetPostResult); every
            /// other bool in this class starts false.
            /// </summary>
            bool mIsCreatePanle = true;

            bool mIsCheckCallCount = true;

            bool mNeetPostResult = true;//完了之前是否保存通话结果.

            bool mIsRepeatNotPost = false;//查重后，如果有记录，直接刷出结果，不再进行登录.

            bool mIsAppend = false;//是否是PostAppend呼出时候调用.

            bool mIsAfterPostShowBespeak = false;//登录表示之后是否弹出时间表单
            string mBespeakTime = "";

            System.Collections.ArrayList mlstSortFields = new System.Collections.ArrayList();//指定一个链表存储单击LV指定的列时进行排序指定的字段名称
            bool mIsSortByDesc = false;//降序排序.

            string mBtnClkHintMsg = "";//按钮触发某些已经定义好的操作的时候，可以看这个标识来确定按钮要做的操作.

            int mID = 0;//备用.

            /// <summary>
            /// LocalObj and ParentObj are typed object, so readers must cast them and find out only
            /// at run time whether the stored type matches.
            /// </summary>
            object mLocalObj = null;

            object mParentObj = null;

            /// <summary>
            /// This initializer runs on every construction and reads PublicDef.Context.MainPanel,
            /// so MainPanel must be assigned before any clsTblEventMeno is created; while it is
            /// still null, construction throws NullReferenceException. Color is a struct, so the
            /// value is copied once, and later changes to the panel's BackColor do not reach an
            /// existing instance.
            /// </summary>
            System.Drawing.Color mChildBackColor = PublicDef.Context.MainPanel.BackColor;//控件的BackColor随着父控件的BackColor变化而变化.

            public System.Drawing.Color ChildBackColor
            {
                get { return mChildBackColor; }
                set { mChildBackColor = value; }
            }

            public object LocalObj
            {
                get { return mLocalObj; }
                set { mLocalObj = value; }
            }

            public object ParentObj
            {
                get { return mParentObj; }
                set { mParentObj = value; }
            }

            public string TableName
            {
                get { return mtablename; }
                set { mtablename = value; }
            }

            /// <summary>
            /// DataTable is a reference type, so this stores the same table the caller holds, and
            /// changes made through either reference are visible to both.
            /// </summary>
            public System.Data.DataTable DataTbl
            {
                get { return mDataTbl; }
                set { mDataTbl = value; }
            }

            public bool IsUpdateData
            {
                get { return mIsUpdateData; }
                set { mIsUpdateData = value; }
            }

            public int TableIndex
            {
                get { return mtableindex; }
                set { mtableindex = value; }
            }

            public int RecordIndex
            {
                get { return mrecordindex; }
                set { mrecordindex = value; }
            }

            public int BeforePost
            {
                get { return mbeforepost; }
                set { mbeforepost = value; }
            }

            public int AfterPost
            {
                get { return mafterpost; }
                set { mafterpost = value; }
            }

            public int TimerExID
            {
                get { return mTimerExID; }
                set { mTimerExID = value; }
            }

            public int ID
            {
                get { return mID; }
                set { mID = value; }
            }

            public int LvSelectIndex
            {
                get { return mlvSelectIndex; }
                set { mlvSelectIndex = value; }
            }

            public int LvLimitedCount
            {
                get { return mlvLimitedCount; }
                set { mlvLimitedCount = value; }
            }

            public System.Collections.ArrayList LstCheckRepeat
            {
                get { return mlstCheckRepeat; }
                set { mlstCheckRepeat = value; }
            }

            public bool IsCheckCallCount
            {
                get { return mIsCheckCallCount; }
                set { mIsCheckCallCount = value; }
            }

            public List<stFields> LstFieldName
            {
                get { return mlstFieldname; }
                set { mlstFieldname = value; }
            }

            public List<stFields> LstFieldValue
            {
                get { return mlstFieldvalue; }
                set { mlstFieldvalue = value; }
            }

            public System.Drawing.Color DelRecordBackColor
            {
                get { return mDelRecordBackColor; }
                set { mDelRecordBackColor = value; }
            }

            public List<stCopyContent> LstCopyContent
            {
                get { return mlstCopyContent; }
                set { mlstCopyContent = value; }
            }

            /// <summary>
            /// Holds the form reference only; CatchIDFormIsClose is a separate flag and is not
            /// updated when this is set or cleared.
            /// </summary>
            public BaseForm CatchIDForm
            {
                get { return mCatchIDFrom; }
                set { mCatchIDFrom = value; }
            }

            public bool CatchIDFormIsClose
            {
                get { return mCatchIDFromIsClose; }
                set { mCatchIDFromIsClose = value; }
            }

            public bool IsCallResultEvent
            {
                get { return mIsCallResultEvent; }
                set { mIsCallResultEvent = value; }
            }

            public bool LocalGrpShow
            {
                get { return mLocalGrpShow; }
                set { mLocalGrpShow = value; }
            }

            public string CallResult
            {
                get { return mCallResult; }
                set { mCallResult = value; }
            }

            public bool IsComplete
            {
                get { return mIsComplete; }
                set { mIsComplete = value; }
            }

            public bool NextRecord
            {
                get { return mNextRecord; }
                set { mNextRecord = value; }
            }

            public bool IsCreatePanel
            {
                get { return mIsCreatePanle; }
                set { mIsCreatePanle = value; }
            }

            public string BespeakTime
            {
                get { return mBespeakTime; }
                set { mBespeakTime = value; }
            }

            /// <summary>
            /// An untyped ArrayList, so element types are not checked here, and readers must cast
            /// each entry.
            /// </summary>
            public System.Collections.ArrayList LstSortFields
            {
                get { return mlstSortFields; }
                set { mlstSortFields = value; }
            }

            public bool IsSortByDesc
            {
                get { return mIsSortByDesc; }
                set { mIsSortByDesc = value; }
            }

            public string BtnClkHintMsg
            {
                get { return mBtnClkHintMsg; }
                set { mBtnClkHintMsg = value; }
            }

            public string ReadFieldName
            {
                get { return mReadFieldName; }
                set { mReadFieldName = value; }
            }

            public string ReadFieldValue
            {
                get { return mReadFieldValue; }
                set { mReadFieldValue = value; }
            }

            public string WriteFieldName
            {
                get { return mWriteFieldName; }
                set { mWriteFieldName = value; }
            }

            public bool IsLostFocus
            {
                get { return mIsLostFocus; }
                set { mIsLostFocus = value; }
            }

            public bool NeetPostResult
            {
                get { return mNeetPostResult; }
                set { mNeetPostResult = value; }
            }

            public bool IsRepeatNotPost
            {
                get { return mIsRepeatNotPost; }
                set { mIsRepeatNotPost = value; }
            }

            public bool IsAppend
            {
                get { return mIsAppend; }
                set { mIsAppend = value; }
            }

            public bool IsAfterPostShowBespeak
            {
                get { return mIsAfterPostShowBespeak; }
                set { mIsAfterPostShowBespeak = value; }
            }

            public string OutPutCsvFileName
            {
                get { return mOutPutCsvFileName; }
                set { mOutPutCsvFileName = value; }
            }

            public int InBoundMasterTblSysID
            {
                get { return mInBoundMasterTblSysID; }
                set { mInBoundMasterTblSysID = value; }
            }

            public string TextStr
            {
                get { return mTextStr; }
                set { mTextStr = value; }
            }

            public int SeekGrpID
            {
                get { return mSeekGrpID; }
                set { mSeekGrpID = value; }
            }

            public string Grp_ReadTableName
            {
                get { return mGrp_ReadTableName; }
                set { mGrp_ReadTableName = value; }
            }
        }
        #endregion

        /// <summary>
        /// Twelve values: four sides, then corners named side-first (left_top is 4), then corners
        /// named vertical-first (top_left is 8). Both orders exist as distinct values.
        /// </summary>
        public enum AllArrowMode
        {
            top, bottom, left, right, left_top, right_top, left_bottom, right_bottom, top_left, bottom_left, top_right, bottom_right
        };
        public enum AllLineMode
        {
            horizontal, vertical
        }

        /// <summary>
        /// DesignerSize is 0 and max is 8. The default MainFormSizeStr, W800H600, matches the name
        /// of member 1, so the string and the enum line up by member name.
        /// </summary>
        public enum MainFormSize
        {
            DesignerSize,
            W800H600,
            W1024H768,
            W1152H864,
            W1280H600,
            W1280H720,
            W1280H960,
            W1280H1024,
            max
        }


        /// <summary>
        /// Backing field for Context, which stays null until Context is first read.
        /// </summary>
        private static PublicDef minstance = null;
        private string usercode;
        private string username;
        /// <summary>
        /// Rank starts as "0", and UserID and UserLevel start as "-1", all as strings. The code,
        /// name, power, password and host name stay null until assigned.
        /// </summary>
        private string rank = "0";
        private string userid = "-1";
        private string userlevel = "-1";
        private string userpower;
        private string userpass;
        private string mHostName;
        /// <summary>
        /// Starts in ViewMode, so SendWindowMessage sends nothing until ApplicationMode is switched
        /// to DesignMode.
        /// </summary>
        private AppMode mapplicationmode = AppMode.ViewMode;
        /// <summary>
        /// Color fields declared without an initializer hold Color.Empty, and defafont holds null
        /// until a caller sets them.
        /// </summary>
        private Color mbackcolor;
        /// <summary>
        /// Both dialogs are created on first use and then reused, so a colour or font chosen
        /// earlier stays selected the next time. Custom colours added by AddCutomerColor also
        /// appear in later GetColor calls.
        /// </summary>
        private ColorDialog mcolordialog = null;
        private FontDialog mfontdialog = null;
        private IntPtr mainformhandle;//存储主界面的窗口句柄，可用于关闭窗口等操作
        private Panel mMainPanel;//存储主界面由UC包含的Panel的句柄，可用于关闭窗口等操作

        private int movetopcount = 5;//移动鼠标时每次移动的像素.
        private string defamainformcaption = "QuickCRM/Mate";
        private Color defapanelbackcolor;
        /// <summary>
        /// Label margins default to 10 on each side. Button, text box and combo box sizes default
        /// to 70x30, 100x30 and 100x30.
        /// </summary>
        private int defalabeltop = 10;
        private int defalabelbottom = 10;
        private int defalabelleft = 10;
        private int defalabelright = 10;
        private Color defapagebackcolor;
        private Color defapanelphonebackcolor;
        private Color defabuttonbackcolor;
        private int defabuttonwidth = 70;
        private int defabuttonheight = 30;
        private int defatextboxwidth = 100;
        private int defatextboxheight = 30;
        private int defacomboxwidth = 100;
        private int defacomboxheight = 30;
        private Font defafont;
        private Color defaforecolor;
        private Color defamainbackcolor;
        private string zipcode = "";
        /// <summary>
        /// Mode_Predictive, Mode_Preview and Mode_Receive are the three values defined for this
        /// field.
        /// </summary>
        private string mode = Mode_Predictive;
        private int maxid = 0;
        DALVITIX.ICtrlSelect curctrlselect = null;
        CtrlBase canpastepanel = null;
        Point pastepoint = new Point(0, 0);
        string mstartconfigfile;//记录编辑窗口打开的文件名.
        string mMainFormSizeStr = "W800H600";

        /// <summary>
        /// The shared lists below start empty and have setters as well as getters, so a caller may
        /// replace a list outright; anyone still holding the old reference keeps the old contents.
        /// </summary>
        List<stBespeak> mlstBespeak = new List<stBespeak>();

        List<stFields> mlstPubFieldInfo = new List<stFields>();//公共区域数据存储，登录和满了备份时用到.

        List<stFields> mlstHisPubFieldInfo = new List<stFields>();//呼出历史公共区域数据存储.

        List<stCSV_FieldInfo> mlstCSVData = new List<stCSV_FieldInfo>();//记录导出CSV的所有数据.保存的是呼入候补信息关联的数据

        List<stCSV_FieldInfo> mlstSearchCSVData = new List<stCSV_FieldInfo>();//记录导出CSV的数据 保存的是呼入信息查询中符合条件的数据

        List<stCSV_FieldInfo> mlstCSVHisData = new List<stCSV_FieldInfo>();//记录导出的CSV数据，当是导出呼出历史时用到.

        /// <summary>
        /// The ArrayList members are untyped and hold whatever callers add.
        /// </summary>
        System.Collections.ArrayList lstAddOutPutCSVHis_Columns = new ArrayList();//呼出历史导出字段名.

        System.Collections.ArrayList lstHis_ColumnsEx = new System.Collections.ArrayList();//显示呼出历史的时候需要用到的数组指标.
        System.Collections.ArrayList lstHis_Columns = new System.Collections.ArrayList();//记录符合条件的呼出历史字段名称，用于导出CSV
        System.Collections.ArrayList lstBespeak_Columns = new System.Collections.ArrayList();

        List<stSeekFields> lstSeek_Columns = new List<stSeekFields>();//同用于备份

        List<stCallResult> lstCallResultBColor = new List<stCallResult>();//记录了通话结果按钮的关联ID和状态颜色等.

        int mCountOneCol = 12;//每行分12列
        int mBetweenSpaces = 4;

        int mCallHyCount = 3;//显示呼出历史默认为3所用
        string mCSVFile = "";

        /// <summary>
        /// Private, so the only instance is the one that Context creates.
        /// </summary>
        private PublicDef()
        {
        }

        /// <summary>
        /// The instance is created on the first read and the same one is returned on every read
        /// after that, so all callers share it for the life of the process.
        /// </summary>
        public static PublicDef Context
        {
            get
            {
                if (minstance == null)
                    minstance = new PublicDef();
                return minstance;
            }
        }

        /// <summary>
        /// Kept in LstCallResultBColor. Because it is a struct, an item read from the list is a
        /// copy: changing that copy leaves the list unchanged, so the list entry has to be assigned
        /// back to update it.
        /// </summary>
        public struct stCallResult
        {
            public int id;//ID值.
            public string fieldname;//字段名称.
            public string fieldvalue;//字段值.
            public string callresult;//通话结果按钮的Name值,在ToolTips上显示.
            public System.Drawing.Color backcolor;//颜色.
        }

        #region NodeType

        /// <summary>
        /// 控件类型
        /// </summary>
        public enum NodeType
        {
            combobox, checkbox, radiobutton, textbox,datetime
        }

        #endregion

        /// <summary>
        /// Because it is nested here, inside PublicDef this name hides
        /// System.Windows.Forms.BorderStyle; stTabControlInfo.borderstyle uses this enum.
        /// </summary>
        public enum BorderStyle
        {
            Fix3D,
            FixSingle,
            None
        }

        /// <summary>
        /// Four edge values with no constructor; a default instance has all four edges at 0.
        /// </summary>
        public struct BorderDefine
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// Result type of checkType. IsLetterOrNumber and IsNumber accept only LETTER and NUM, so
        /// DELIMITER, OTHER and CHINESE all lead to rejection.
        /// </summary>
        private enum CharType
        {
            DELIMITER,
            NUM,
            LETTER,
            OTHER,
            CHINESE
        }

        #region ProcEmptyData.
        public enum ProcEmptyData
        {
            nulltype,
            emptystrtype
        }
        #endregion

        #region application mode
        public enum AppMode
        {
            DesignMode,
            ViewMode
        }
        #endregion

        public enum LabelAlign
        {
            top,
            left
        }

        #region scrollbar type
        public enum ScrollBarType
        {
            both,
            none
        }
        #endregion

        #region object content type

        public const int Must_Input = 0;
        public const int Cannot_Input = 1;
        public const int Default_Input = 2;

        #endregion

        #region TextAlign
        public enum TextAlign
        {
            left,
            center,
            right,
            top
        }
        #endregion

        #region ObjType
        /// <summary>
        /// ObjType and ObjectType are separate enums with different numbering: combox is 2 here but
        /// 3 in ObjectType, so an int taken from one must not be read as the other.
        /// </summary>
        public enum ObjType
        {
            textbox,
            multitextbox,
            combox,
            radiobutton,
            datetime,
            button
        }

        /// <summary>
        /// Implicit values run from lbl = 0 to mutilcombox = 20. ObjectData, ControlName and
        /// _ListViewKind depend on the positions of line, radiobutton and panle.
        /// </summary>
        public enum ObjectType
        {
            lbl,
            mutilinputbox,
            inputbox,
            combox,
            button,
            checkbox,
            radiobutton,
            panle,
            image,
            age,
            count,
            line,
            datetime,
            arrow,
            datanavigation,
            tabcontrol,
            rectangle,
            history,  //呼出历史
            slip,     //リボン
            phone,     //電話機
            mutilcombox //聴取日時
        }
        #endregion

        #region DataNavigation Buttons
        public enum DataNavigationClickFlag
        {
            first,
            pri,
            next,
            last
        }
        #endregion

        #region Define Output Show Time Type.
        public enum ShowTimeType
        {
            shorttype,
            longtype
        }

        #endregion

        #region define button modle
        /// <summary>
        /// Members carry the implicit values shown in the comments, from phonemakecall 0 to
        /// btnShowCSVData 44. Adding new members at the end keeps the existing numbers stable.
        /// </summary>
        public enum ButtonMode
        {
            phonemakecall, //0 電話発信操作
            phonedrop,//1 電話切断操作
            phonehold,//2 電話保留
            ask,      //3
            returnback,//4
            clear,//5 clear data on pnlphone
            disconnect, //6
            close, //7
            other, //8
            hideform, //9
            getdatafromdb, //10
            nextrecord,//11 次のお客様 操作
            prerecord,//12 前のお客様 操作
            quit,//13 変わらずに終わる
            cleardata,//14 画面上のデータ消去する
            postdata,//15 データ登録する
            cticommand,//16 CTIコマンド操作
            btnyes, //17 [はい]
            btnno,//18 [いいえ]
            btngoto,//19 [次へ]
            btntop,//20 先頭へ
            btnpri,//21 [前へ]
            btnnext,//22 [次へ]
            btnanswer, //23 [応答]
            btnreoutbound,//24 [再架電]
            g_notify, //25 [お知らせ]
            g_search, //26 [検索]
            g_input,  //27［入力］
            g_datasearch,//28 [データ検索]
            g_manager,//29 [マネージャー]
            btncopycontent,//30 [データコピー]
            g_getdata,//31 [データ取得]
            panelcontentcopy,//32 ［内容複写]
            btncheckrepeat,//33 [リピート確認]
            btndeldata,//34 [削除]
            btnCallResult,//35 [通話結果]
            btnOutPutCsvFile,//36 [CSV出力]
            phoneready,//37 待機
            phonenotready,//38 内線解除
            phoneunhold,//39 保留解除
            phoneanswer,//40 応答
            phonetransfer,//41 着信転送
            phonereject,//42 着信拒否
            btnModifyInboundCallHistory,//43 呼出履歴編集
            btnShowCSVData,//44 データ返す
        }
        #endregion

        #region ImeType.
        /// <summary>
        /// Separate from System.Windows.Forms.ImeMode. GetIME and GetIMETxt below work with label
        /// strings and ImeMode, not with this enum.
        /// </summary>
        public enum ImeType
        {
            Hiragana,//ひらがな
            Katakana,//全角カタカナ
            Alphafull,//全角英数
            Katakanahalf,//半角カタカナ
            Alpha,//半角英数
            OnHalf//半角
        }
        #endregion

        #region Main Form define
        /// <summary>
        /// Caption of every box shown by HintMessage and QuestionMessage.
        /// </summary>
        public const string Public_HintMsgHeader = "メッセージ";
        public const string MainFrm_NewFileSaveNow = "ファイルを保存しますか？";
        public const string MainFrm_RepeatAndPost = "入力した内容と重複しています, 登録しますか？";
        public const string Public_SingleInstance = "プログラムはすでに実行しました。";
        #endregion

        #region Operation define
        public const string PageName_Empty = "ページ枠名を入力してください.";
        public const string Pagename_Exist = "ページ枠名は既に存在することです";
        public const string Panelname_Exist = "ScriptID名は既に存在することです";
        public const string ItemNameExist = "項目名は既に存在することです";
        public const string Operation_Sucess = "登録しました。";
        public const string Operation_Fail = "更新失敗しました。";
        public const string Record_Exist = "記録は既に存在するため、更新登録できません。";
        public const string TextBox_Empty = "入力してください.";
        public const string CheckBox_Empty = "チェックボックスしてください.";
        public const string Input_Error = "入力が間違っています。再入力して下さい。";
        public const string TextBox_MuseCount = "文字で入力してください ";
        public const string Before_Post_Info = "この登録内容でよろしいですか？";
        public const string Before_Post_Info2 = "でよろしいですか？";
        public const string ReocrdCount_limited1 = "対象データが多数の為、";
        public const string ReocrdCount_limited2 = "件で検索を中止しました。";

        public const string RecordRepeat = "入力した内容と重複しています";
        public const string DelRecordInfo = "このデータを削除しますが、よろしいですが。YES/NO";

        public const string ImeError = "入力タイブ以外の入力です、再入力して下さい";

        public const string dtpInputHint = "過去の日時は登録不可です。";

        public const string LengthFormatstr = "桁数は";
        public const string LengthFormatstr_1 = "～";
        public const string LengthFormatstr_2 = "です。";

        public const string IsPaste = "現在の内容をクリアして貼り付けますか?";

        public const string CallResultCheckError1 = "が必須項目です。";
        public const string CallResultCheckError2 = "の入力内容が不正。";

        public const string OutputCSVSuccess = "出力が完了しました。";
        public const string OutputCSVFail = "出力が失敗しました。";

        public const string AppendFileOperation = "追加しますか?";
        public const string SaveAsFileOperation = "名前を付けて保存しますか?";
        public const string ReSelectRecord = "お客様の情報を選択してください。";
        public const string BeginBespeakHint = "予約架電時間通知:";
        #endregion

        public const string Mode_Predictive = "PREDICTIVE";
        public const string Mode_Preview = "PREVIEW";
        public const string Mode_Receive = "RECEIVE";

        #region CatchID Form
        public const int CatchFrm_Combox = 0;
        public const int CatchFrm_TextBox = 1;
        public const int CatchFrm_DateTime = 2;
        #endregion

        #region 函数类型
        public const int WM_LBUTTONDOWN = 0x0201; //鼠标左键按下的消息
        public const int WM_LBUTTONUP = 0x0202; //鼠标左键弹起的消息
        public const int WM_LBUTTONDBLCLK = 0x0203; //鼠标左键双击的消息
        public const int WM_MOUSEMOVE = 0x0200;  //鼠标移动的消息
        public const int WM_NOTIFY = 0x004e; //通知消息

        public const int SBM_SETRANGE = 0x00E;
        public const int SBM_SETRANGEREDRAW = 0x00E6;

        /// <summary>
        /// 277 is 0x0115, the Win32 WM_VSCROLL value written in decimal.
        /// </summary>
        public const int WM_VSCROLL = 277;
        /// <summary>
        /// Evaluates to 1536, so the custom messages below run from 1537 (WM_SELF_DEFINE1) to 1551
        /// (WM_SELF_DEFINE15).
        /// </summary>
        public const int WM_USER = 1024 + 512;//构造用户自定义消息的一种方式.

        #endregion

        #region  定义自定义消息

        public const int WM_SELF_DEFINE1 = WM_USER + 1;

        public const int WM_SELF_DEFINE2 = WM_USER + 2;

        public const int WM_SELF_DEFINE3 = WM_USER + 3;

        public const int WM_SELF_DEFINE4 = WM_USER + 4;

        public const int WM_SELF_DEFINE5 = WM_USER + 5; //TEL连接失败事件.

        public const int WM_SELF_DEFINE6 = WM_USER + 6; //TEL接续完成

        public const int WM_SELF_DEFINE7 = WM_USER + 7; //TEL切断要求

        public const int WM_SELF_DEFINE8 = WM_USER + 8;

        public const int WM_SELF_DEFINE9 = WM_USER + 9;

        public const int WM_SELF_DEFINE10 = WM_USER + 10;

        public const int WM_SELF_DEFINE11 = WM_USER + 11;

        public const int WM_SELF_DEFINE12 = WM_USER + 12;

        public const int WM_SELF_DEFINE13 = WM_USER + 13;

        public const int WM_SELF_DEFINE14 = WM_USER + 14;

        public const int WM_SELF_DEFINE15 = WM_USER + 15;// 架電ﾘｸｴｽﾄﾀｲﾏｰ

        /// <summary>
        /// These names reuse custom numbers. USER_MINITEMSELECT is 1542, the same as
        /// WindowsMessage.CW_MOVING and WndMsg.WM_CUSTOMCTLSELECTED, so a window that receives 1542
        /// cannot tell from the number which name the sender used.
        /// </summary>
        public const int USER_MINITEMSELECT = WM_SELF_DEFINE6;
        public const int USER_MINITEMSELECT2 = WM_SELF_DEFINE7;
        public const int USER_MAXITEMSELECT = WM_SELF_DEFINE8;
        /// <summary>
        /// USER_DATALIST is 1551, the value of WM_SELF_DEFINE15.
        /// </summary>
        public const int USER_DATALIST = WM_SELF_DEFINE15;

        /// <summary>Other names of the messages above, as the controls send them.</summary>
        public static class WindowsMessage
        {
            /// <summary>
            /// These refer back to the outer constants, so they stay equal if the outer values
            /// change.
            /// </summary>
            public const int WM_LBUTTONDOWN = PublicDef.WM_LBUTTONDOWN;
            public const int WM_LBUTTONUP = PublicDef.WM_LBUTTONUP;
            public const int WM_MOUSEMOVE = PublicDef.WM_MOUSEMOVE;
            /// <summary>
            /// CW_UPDATEGRID is 1537, CW_GETDATABASE 1538 and CW_SHOWPANEL 1539. CW_MOVING,
            /// CW_MOVED and CW_SELECTOBJ are 1542 to 1544, the same numbers used by the USER_ and
            /// WndMsg names.
            /// </summary>
            public const int CW_UPDATEGRID = WM_SELF_DEFINE1;
            public const int CW_GETDATABASE = WM_SELF_DEFINE2;
            public const int CW_SHOWPANEL = WM_SELF_DEFINE3;
            public const int CW_MOVING = WM_SELF_DEFINE6;
            public const int CW_MOVED = WM_SELF_DEFINE7;
            public const int CW_SELECTOBJ = WM_SELF_DEFINE8;
        }

        /// <summary>
        /// A third set of names for 1542 to 1544; the three members equal CW_MOVING, CW_MOVED and
        /// CW_SELECTOBJ.
        /// </summary>
        public static class WndMsg
        {
            public const int WM_CUSTOMCTLSELECTED = WM_SELF_DEFINE6;
            public const int WM_CUSTOMCTLCANCELSELECTED = WM_SELF_DEFINE7;
            public const int WM_SENDPROPERTY = WM_SELF_DEFINE8;
        }

        #endregion


        #region AnimateWindow

        /// <summary>
        /// AnimateWindow flags are bits and are combined with |; for example, AW_SLIDE |
        /// AW_HOR_POSITIVE is 0x00040001.
        /// </summary>
        public const int AW_HOR_POSITIVE = 0x00000001;

        public const int AW_HOR_NEGATIVE = 0x00000002;

        public const int AW_VER_POSITIVE = 0x00000004;

        public const int AW_VER_NEGATIVE = 0x00000008;

        public const int AW_CENTER = 0x00000010;

        /// <summary>
        /// With AW_HIDE the window is hidden while it animates; without it, the call shows the
        /// window.
        /// </summary>
        public const int AW_HIDE = 0x00010000;

        public const int AW_ACTIVATE = 0x00020000;

        public const int AW_SLIDE = 0x00040000;

        public const int AW_BLEND = 0x00080000;

        #endregion

        #region APIFUN
        /// <summary>
        /// SendMessage returns only after the target window has handled the message, and its int
        /// result is the window procedure's return value.
        /// </summary>
        [DllImport("User32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// PostMessage queues the message and returns at once, so true means the message was
        /// queued, not that it was handled. WParam and LParam are plain ints here.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        public static extern bool PostMessage(IntPtr hWnd, int Msg, int WParam, int LParam);

        /// <summary>
        /// dwTime is in milliseconds, and dwFlags takes the AW_ values above.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "AnimateWindow")]
        public static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

        /// <summary>
        /// prect and hrgnUpdate are pointers; passing IntPtr.Zero for both targets the whole client
        /// area, subject to the flags.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RedrawWindow")]
        public static extern bool RedrawWindow(IntPtr hWnd, IntPtr prect, IntPtr hrgnUpdate, uint flags);

        /// <summary>
        /// A snapshot of a control's editable settings. Font is a reference type, so a copy of this
        /// struct shares the same Font object.
        /// </summary>
        public struct stProperty
        {
            public string text;
            public Color forecolor;
            public Font font;
            public int tag;
            public int procdatatype;
            public string readfieldname;
            public string updatefieldname;
            public string on_off;
            public string pagename;
            public string panelname;
            public bool OnOrOff;
            public int tabindex;
            public int ID;
            public int posleft;
            public int postop;
            public bool IsFlag;
            public bool IsHasPubReadField;
            public bool CanEditReadField;
            public bool CanEditPubReadField;
            public string PubReadField;
        }

        #endregion

        #region Define Hot Key

        /// <summary>
        /// [Flags] lets modifiers combine: Ctrl | Shift is 6, and Alt | Ctrl is 3.
        /// </summary>
        [Flags]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Ctrl = 2,
            Shift = 4,
            WindowsKey = 8
        }

        /// <summary>
        /// SetLastError lets a false return be followed by Marshal.GetLastWin32Error to read the
        /// reason, such as the key combination already being registered elsewhere.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(
            IntPtr hWnd,                // 要定义热键的窗口的句柄
            int id,                     // 定义热键ID （不能与其它ID重复）
            KeyModifiers fsModifiers,   // 标识热键是否在按Alt、Ctrl、Shift、Windows等键时才会生效
            Keys vk                     // 定义热键的内容
            );
        /// <summary>
        /// Takes the same window handle and id that were passed to RegisterHotKey.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(
            IntPtr hWnd,                // 要取消热键的窗口的句柄
            int id                      // 要取消热键的ID
            );


        #endregion

        public struct stFieldsRepeatInfo
        {
            public string fieldname;
            public bool isor;
            public int orid;
        }

        /// <summary>
        /// The name and value pair used by most of the field lists here; a default instance holds
        /// two nulls.
        /// </summary>
        public struct stFields
        {
            public string fieldname;
            public string fieldvalue;
        }

        /// <summary>
        /// lstID is an untyped ArrayList and is null in a default instance, so it must be created
        /// before ids are added.
        /// </summary>
        public struct stID_FieldInfo
        {
            public string fieldname;
            public string fieldvalue;
            public int id;
            public ArrayList lstID;
        }

        /// <summary>
        /// Copying this struct copies the list references, so both copies edit the same lists, and
        /// in a default instance all four lists and lstControls are null.
        /// </summary>
        public struct stCtrlTextAndID
        {
            public string textstr;
            public int id;

            public List<stControls> lstControls;

            public List<stID_FieldInfo> lstUpdateFieldInfo;
            public List<stID_FieldInfo> lstReadFieldInfo;

            public List<stID_FieldInfo> lstUpdateFieldsIDInfo;
            public List<stID_FieldInfo> lstReadFieldsIDInfo;
        }

        /// <summary>
        /// The two list fields are null in a default instance. ishavecondition is stored separately
        /// and is not derived from lstCtrlCondition by anything here.
        /// </summary>
        public struct stControls
        {
            public int btncallresultid;//通話結果ボタン＋Ｉｄ
            public string title;
            public string ctrltype;
            public int id;
            public bool ishavecondition;
            public List<stCtrlCondition> lstCtrlCondition;
            public List<stCtrlValue> lstCtrlValue;
        }

        public struct stCtrlCondition
        {
            public int conditionid;
            public string match;
            public string conditionvalue;
            public int iscaninput;
            public string defaultvalue;
        }

        public struct stCtrlValue
        {
            public bool ishavevalue;
            public string valuestr;
            public int iscaninput;
        }

        /// <summary>
        /// Pairs any object with a string value; readers cast mobject back to its real type.
        /// </summary>
        public struct stObject_Value
        {
            public object mobject;
            public string mvalue;
        }

        /// <summary>
        /// Each list is null in a default instance and must be created before use. count is set
        /// separately from the lists.
        /// </summary>
        public struct stPanelCopy
        {
            public int count;
            public List<stObject_Value> textbox_oneline;
            public List<stObject_Value> textbox;
            public List<stObject_Value> showinfo;
            public List<stObject_Value> date;
            public List<stObject_Value> time;
            public List<stObject_Value> radiobutton;
            public List<stObject_Value> checkbox;
            public List<stObject_Value> zipcode;
            public List<stObject_Value> otherinput;
            public List<stObject_Value> phonenumber;
            public List<stObject_Value> customername;
            public List<stObject_Value> address;
            public List<stObject_Value> maincombobox;
            public List<stObject_Value> combobox;
        }

        public struct stCatchIDContent
        {
            public int id;
            public int controltype;//  Must_Input, Cannot_Input, Default_Input	0-必須入力 1-入力不可 2-任意入力 
            public string labelstr;
            public ArrayList cmbcontent;
        }

        public struct stTextBox_IDInfo
        {
            public int id;
            public string text;
            public int objtype;
        }

        #region 定义导出CSV的结构体.

        /// <summary>
        /// Links a copy button id to a source id and a target id; clsTblEventMeno.LstCopyContent
        /// holds a list of these.
        /// </summary>
        public struct stCopyContent
        {
            public int btncopyid;
            public int sourceid;
            public int aimid;
        }

        /// <summary>
        /// One CSV row as a list of name/value pairs, with lstData null in a default instance.
        /// LstCSVData, LstSearchCSVData and LstCSVHisData each hold lists of these rows.
        /// </summary>
        public struct stCSV_FieldInfo
        {
            public List<PublicDef.stFields> lstData;
        }

        #endregion

        private CtrlPanel mPnlChangeParent = null;

        public CtrlPanel PnlChangeParent
        {
            get { return mPnlChangeParent; }
            set { mPnlChangeParent = value; }
        }

        #region Define Public About DataGridView Params.

        /// <summary>
        /// Four creation flags, all false until set through the matching properties further down.
        /// </summary>
        bool mIsCreateBtnClear = false;
        bool mIsCreateBtnBespeak = false;
        bool mIsCreateLVHis = false;
        bool mIsHasBenInput = false;

        #endregion


        #region 发进程内信息
        /// <summary>
        /// 进程内信息发送
        /// </summary>
        /// <param name="wMsg">消息ID</param>
        /// <param name="wParam">Int类型数据</param>
        /// <param name="lParam">字符串数据</param>
        /// <returns></returns>
        public static int SendWindowMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam)
        {
            // Only DesignMode sends. In ViewMode, the default, the message is dropped and 0 is
            // returned, which a window procedure could also return, so callers cannot tell a
            // skipped send from a handled one by the result. This static method still reads the
            // shared Context instance.
            if (PublicDef.Context.ApplicationMode == AppMode.DesignMode)
                return PublicDef.SendMessage(hWnd, wMsg, wParam, lParam);

            return 0;
        }
        #endregion

        #region About Bespeak Function.
        /// <summary>
        /// Time is a string, so no date format is enforced here.
        /// </summary>
        public struct stBespeak
        {
            public int CurSysID;
            public bool IsAfterPostBespeak;
            public string Time;
        }
        #endregion

        #region stlvTagInfo.
        /// <summary>
        /// HisCsvSt is an stCSV_FieldInfo, and its lstData list is shared with any copy of this
        /// struct.
        /// </summary>
        public struct stlvTagInfo
        {
            public int recordindex;
            public string DelDataFlag;

            public int DALVITIX_CU_SysID;

            /// <summary>
            /// 呼び出し履歴ラブデータ用
            /// 電話履歴編集で、戻る場合に使用
            /// </summary>
            public PublicDef.stCSV_FieldInfo HisCsvSt;
        }
        #endregion

        #region stPanel_Combined.
        /// <summary>
        /// Plain data: no field here is checked, so a MinLengthChar above MaxLengthChar is stored
        /// exactly as given.
        /// </summary>
        public struct stPanel_Combined
        {
            public int ComboxID;
            public string ComboxContent;
            public int TextBoxID;
            public string InitText;
            public int CharCount;
            public int TxtbBorderstyle;
            public Color TxtbForceColor;
            public Color TxtbBackColor;
            public Font TxtbFont;
            public bool cbMustCount;
            public int MustInputLength;
            public bool cbRangeLength;
            public int MinLengthChar;
            public int MaxLengthChar;
            public bool cbIme;
            public string ImeMode;
            public bool cbSeekAllField;
            public string SeekOperator;

        }
        #endregion

        #region stFields_Repyee
        /// <summary>
        /// Holds a sign string next to the field name and value; LstSeek_Columns keeps a list of
        /// these.
        /// </summary>
        public struct stSeekFields
        {
            public string fieldname;
            public string fieldvalue;
            public string sign;
        }
        #endregion

        #region Public LvData Keep Columns Interval
        public int CountOneCol //12;//每行分12列 首页11列,次页12列.
        {
            get { return mCountOneCol; }
            set { mCountOneCol = value; }
        }

        public int BetweenSpaces//4;
        {
            get { return mBetweenSpaces; }
            set { mBetweenSpaces = value; }
        }

        #endregion

        #region TabControlInfo.
        /// <summary>
        /// borderstyle uses PublicDef.BorderStyle, not the Windows Forms enum.
        /// </summary>
        public struct stTabControlInfo
        {
            public string text;
            public Color backcolor;
            public Color forcecolor;
            public Font font;
            public BorderStyle borderstyle;
            public int pageindex;
            public bool ischeck;
        }

        #endregion

        #region 显示呼出历史的数量.
        public int CallHyCount
        {
            get { return mCallHyCount; }
            set { mCallHyCount = value; }
        }
        #endregion


        public string CSVFile
        {
            get { return mCSVFile; }
            set { mCSVFile = value; }
        }

        #region 保存基本属性
        public string UserCode
        {
            get { return usercode; }
            set { usercode = value; }
        }

        public string UserName
        {
            get { return username; }
            set { username = value; }
        }

        public string Rank
        {
            get { return rank; }
            set { rank = value; }
        }

        public string UserID
        {
            get { return userid; }
            set { userid = value; }
        }

        public string UserLevel
        {
            get { return userlevel; }
            set { userlevel = value; }
        }

        public string UserPower
        {
            get { return userpower; }
            set { userpower = value; }
        }
        public string UserPass
        {
            get { return userpass; }
            set { userpass = value; }
        }

        public string HostName
        {
            get { return mHostName; }
            set { mHostName = value; }
        }

        #region AppMode.
        public AppMode ApplicationMode
        {
            get { return mapplicationmode; }
            set { mapplicationmode = value; }
        }
        #endregion


        public Color BackGroundColor
        {
            get { return mbackcolor; }
            set { mbackcolor = value; }
        }

        /// <summary>
        /// Puts _color into the first white slot of the shared colour dialog's custom colours,
        /// unless it is already there. Adding white itself changes nothing, because white slots
        /// match in the first loop. When no slot is white, the colour is not added, and the array
        /// is written back unchanged.
        /// </summary>
        public void AddCutomerColor(Color _color)
        {
            if (mcolordialog == null)
            {
                mcolordialog = new ColorDialog();
                mcolordialog.FullOpen = true;
            }

            mcolordialog.AllowFullOpen = true;

            int[] _colors = new int[16];

            _colors = mcolordialog.CustomColors;

            // ToWin32 packs R, G and B as 0x00BBGGRR and drops alpha: Color.Red becomes 255 and
            // white becomes 16777215, so colours that differ only in alpha count as equal here.
            int _argb = Getargbvalue(_color);
            // Any existing entry with the same value means the colour is already offered, so the
            // method returns without changing anything.
            for (int _index = 0; _index < _colors.Length; _index++)
            {
                if (_argb.Equals(_colors[_index]))
                    return;
            }

            int _whitecolor = Getargbvalue(Color.White);
            // Only the first white slot is replaced; with slots [red, white, white], adding blue
            // gives [red, blue, white].
            for (int _index = 0; _index < _colors.Length; _index++)
            {
                if (_colors[_index].Equals(_whitecolor))
                {
                    _colors[_index] = _argb;
                    break;
                }
            }
            // Writes the edited array back to the dialog.
            mcolordialog.CustomColors = _colors;
        }

        /// <summary>
        /// Returns the custom colours except white slots, in slot order. Before any colour dialog
        /// has been created, it returns an empty array.
        /// </summary>
        public Color[] GetCustomerColors()
        {
            if (mcolordialog == null)
                return new Color[0];

            List<Color> _backcolors = new List<Color>();

            int[] _colors = new int[16];
            _colors = mcolordialog.CustomColors;

            int _intwhitecolor = Getargbvalue(Color.White);
            for (int _index = 0; _index < _colors.Length; _index++)
            {
                if (_colors[_index].Equals(_intwhitecolor))
                    continue;
                // FromWin32 rebuilds an opaque colour from the packed value. The result is not a
                // named colour, so compare it with ToArgb rather than with a named Color such as
                // Color.Red.
                _backcolors.Add(System.Drawing.ColorTranslator.FromWin32(_colors[_index]));
            }
            return _backcolors.ToArray();
        }

        /// <summary>
        /// Shared by the custom colour methods, so both compare and store values in the same packed
        /// form.
        /// </summary>
        private int Getargbvalue(Color _color)
        {
            return System.Drawing.ColorTranslator.ToWin32(_color);
        }

        /// <summary>
        /// Shows the shared colour dialog preset to _defaultcolor and returns the user's pick, or
        /// _defaultcolor unchanged when the user cancels.
        /// </summary>
        public Color GetColor(Color _defaultcolor)
        {
            Color _color = new Color();
            if (mcolordialog == null)
            {
                mcolordialog = new ColorDialog();
                mcolordialog.FullOpen = true;
            }
            mcolordialog.Color = _defaultcolor;
            _color = _defaultcolor;
            if (mcolordialog.ShowDialog() == DialogResult.OK)
            {
                _color = mcolordialog.Color;
            }
            return _color;
        }

        /// <summary>
        /// Same pattern for fonts: the shared FontDialog opens on _defaultfont, and the caller gets
        /// _defaultfont back on cancel.
        /// </summary>
        public Font GetFont(Font _defaultfont)
        {
            Font _font = null;
            if (mfontdialog == null)
                mfontdialog = new FontDialog();
            mfontdialog.Font = _defaultfont;
            _font = _defaultfont;
            if (mfontdialog.ShowDialog() == DialogResult.OK)
            {
                _font = mfontdialog.Font;
            }
            return _font;
        }

        /// <summary>
        /// The owner is null, so the box is not tied to any particular window.
        /// </summary>
        public void HintMessage(string _msgstr)
        {
            MessageBox.Show(null, _msgstr, PublicDef.Public_HintMsgHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The box offers Yes, No and Cancel, and closing it from the title bar returns Cancel, so
        /// callers must handle all three outcomes.
        /// </summary>
        public DialogResult QuestionMessage(string _msgstr)
        {
            return MessageBox.Show(null, _msgstr, PublicDef.Public_HintMsgHeader, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Maps a Japanese IME label to ImeMode. Any label not listed, including null, leaves the
        /// HangulFull starting value.
        /// </summary>
        public System.Windows.Forms.ImeMode GetIME(string _imetxt)
        {
            System.Windows.Forms.ImeMode _mode = System.Windows.Forms.ImeMode.HangulFull;
            switch (_imetxt)
            {
                case "ひらがな":
                    _mode = System.Windows.Forms.ImeMode.Hiragana;
                    break;
                case "全角カタカナ":
                    _mode = System.Windows.Forms.ImeMode.Katakana;
                    break;
                case "全角英数":
                    _mode = System.Windows.Forms.ImeMode.AlphaFull;
                    break;
                case "半角カタカナ":
                    _mode = System.Windows.Forms.ImeMode.KatakanaHalf;
                    break;
                // 半角英数 and 半角数字 both give Alpha, so GetIMETxt(GetIME("半角数字")) returns 半角英数, not
                // the original label.
                case "半角英数":
                    _mode = System.Windows.Forms.ImeMode.Alpha;
                    break;
                case "半角数字":
                    _mode = System.Windows.Forms.ImeMode.Alpha;
                    break;
                case "直接入力":
                    _mode = System.Windows.Forms.ImeMode.Off;
                    break;
            }
            return _mode;
        }

        /// <summary>
        /// Reverse of GetIME for the six modes GetIME can produce. Any other mode, HangulFull
        /// included, yields ひらがな, so an unknown label sent through GetIME and back comes out as
        /// ひらがな.
        /// </summary>
        public string GetIMETxt(System.Windows.Forms.ImeMode _ime)
        {
            string _imetxt = "ひらがな";
            switch (_ime)
            {
                case System.Windows.Forms.ImeMode.Hiragana:
                    _imetxt = "ひらがな";
                    break;
                case System.Windows.Forms.ImeMode.KatakanaHalf:
                    _imetxt = "半角カタカナ";
                    break;
                case System.Windows.Forms.ImeMode.AlphaFull:
                    _imetxt = "全角英数";
                    break;
                case System.Windows.Forms.ImeMode.Katakana:
                    _imetxt = "全角カタカナ";
                    break;
                case System.Windows.Forms.ImeMode.Alpha:
                    _imetxt = "半角英数";
                    break;
                case System.Windows.Forms.ImeMode.Off:
                    _imetxt = "直接入力";
                    break;
            }
            return _imetxt;
        }
        #endregion
        public CtrlBase CanPastePanel
        {
            get { return canpastepanel; }
            set { canpastepanel = value; }
        }

        public Point PastePoint
        {
            get { return pastepoint; }
            set { pastepoint = value; }
        }

        public string StartXMLFile
        {
            // On the first read, a null field is replaced with an empty string and stored, so this
            // property never returns null.
            get { if (mstartconfigfile == null) mstartconfigfile = ""; return mstartconfigfile; }
            set { mstartconfigfile = value; }
        }

        public string MainFormSizeStr
        {
            get { return mMainFormSizeStr; }
            set { mMainFormSizeStr = value; }
        }

        /// <summary>
        /// 选中的Control
        /// </summary>
        public DALVITIX.ICtrlSelect CurCtrlSelect
        {
            get { return curctrlselect; }
            set { curctrlselect = value; }
        }

        public List<PublicDef.stBespeak> LstBespeak
        {
            get { return mlstBespeak; }
            set { mlstBespeak = value; }
        }

        public List<stFields> LstPubFieldInfo
        {
            get { return mlstPubFieldInfo; }
            set { mlstPubFieldInfo = value; }
        }

        public List<stFields> LstHisPubFieldInfo
        {
            get { return mlstHisPubFieldInfo; }
            set { mlstHisPubFieldInfo = value; }
        }

        public List<stCSV_FieldInfo> LstCSVData
        {
            get { return mlstCSVData; }
            set { mlstCSVData = value; }
        }

        public List<stCSV_FieldInfo> LstSearchCSVData
        {
            get { return mlstSearchCSVData; }
            set { mlstSearchCSVData = value; }
        }

        public List<stCSV_FieldInfo> LstCSVHisData
        {
            get { return mlstCSVHisData; }
            set { mlstCSVHisData = value; }
        }

        public System.Collections.ArrayList LstAddOutPutCSVHis_Columns
        {
            get { return lstAddOutPutCSVHis_Columns; }
            set { lstAddOutPutCSVHis_Columns = value; }
        }

        public System.Collections.ArrayList LstHis_ColumnsEx
        {
            get { return lstHis_ColumnsEx; }
            set { lstHis_ColumnsEx = value; }
        }

        public System.Collections.ArrayList LstHis_Columns
        {
            get { return lstHis_Columns; }
            set { lstHis_Columns = value; }
        }

        public System.Collections.ArrayList LstBespeak_Columns
        {
            get { return lstBespeak_Columns; }
            set { lstBespeak_Columns = value; }
        }

        public List<stSeekFields> LstSeek_Columns
        {
            get { return lstSeek_Columns; }
            set { lstSeek_Columns = value; }
        }

        public List<stCallResult> LstCallResultBColor
        {
            get { return lstCallResultBColor; }
            set { lstCallResultBColor = value; }
        }

        #region Public Control

        /// <summary>
        /// IntPtr.Zero until the main form's handle is stored here.
        /// </summary>
        public IntPtr MainFormHandle
        {
            get { return mainformhandle; }
            set { mainformhandle = value; }
        }

        public System.Windows.Forms.Panel MainPanel
        {
            get { return mMainPanel; }
            set { mMainPanel = value; }
        }

        public bool IsCreateBtnClear { get { return mIsCreateBtnClear; } set { mIsCreateBtnClear = value; } }

        public bool IsCreateBtnBespeak { get { return mIsCreateBtnBespeak; } set { mIsCreateBtnBespeak = value; } }

        public bool IsCreateLVHis { get { return mIsCreateLVHis; } set { mIsCreateLVHis = value; } }

        public bool IsHasBenInput { get { return mIsHasBenInput; } set { mIsHasBenInput = value; } }
        #endregion

        #region Main Form Operation Define
        public int MoveTopCount
        {
            get { return movetopcount; }
            set { movetopcount = value; }
        }

        public string DefaMainFormCaption
        {
            get { return defamainformcaption; }
            set { defamainformcaption = value; }
        }

        //Control属性.
        public Color DefaPanelBackColor
        {
            get { return defapanelbackcolor; }
            set { defapanelbackcolor = value; }
        }
        public int DefaLabelTop
        {
            get { return defalabeltop; }
            set { defalabeltop = value; }
        }
        public int DefaLabelBottom
        {
            get { return defalabelbottom; }
            set { defalabelbottom = value; }
        }
        public int DefaLabelLeft
        {
            get { return defalabelleft; }
            set { defalabelleft = value; }
        }
        public int DefaLabelRight
        {
            get { return defalabelright; }
            set { defalabelright = value; }
        }
        public Color DefaPageBackColor
        {
            get { return defapagebackcolor; }
            set { defapagebackcolor = value; }
        }

        public Color DefaPanelPhoneBackColor
        {
            get { return defapanelphonebackcolor; }
            set { defapanelphonebackcolor = value; }
        }

        public Color DefaButtonBackColor
        {
            get { return defabuttonbackcolor; }
            set { defabuttonbackcolor = value; }
        }
        public int DefaButtonWidth
        {
            get { return defabuttonwidth; }
            set { defabuttonwidth = value; }
        }
        public int DefaButtonHeight
        {
            get { return defabuttonheight; }
            set { defabuttonheight = value; }
        }
        public int DefaTextBoxWidth
        {
            get { return defatextboxwidth; }
            set { defatextboxwidth = value; }
        }
        public int DefaTextBoxHeight
        {
            get { return defatextboxheight; }
            set { defatextboxheight = value; }
        }
        public int DefaComBoxWidth
        {
            get { return defacomboxwidth; }
            set { defacomboxwidth = value; }
        }
        /// <summary>
        /// Unlike DefaComBoxWidth, this name starts with a lower-case letter, and callers must use
        /// it as spelled.
        /// </summary>
        public int defaComBoxHeight
        {
            get { return defacomboxheight; }
            set { defacomboxheight = value; }
        }
        public Font DefaFont
        {
            get { return defafont; }
            set { defafont = value; }
        }
        public Color DefaForeColor
        {
            get { return defaforecolor; }
            set { defaforecolor = value; }
        }
        public Color DefaMainBackColor
        {
            get { return defamainbackcolor; }
            set { defamainbackcolor = value; }
        }
        #endregion

        public string ZipCode
        {
            get { return zipcode; }
            set { zipcode = value; }
        }

        public string Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        /// <summary>
        /// Starts at 0; nothing in this class changes it, so callers read and write it directly.
        /// </summary>
        public int MaxID
        {
            get { return maxid; }
            set { maxid = value; }
        }

        /// <summary>
        /// Asks the user for a .itm file, starting at filename when it is not blank, and returns
        /// every line trimmed, in file order. On cancel it returns an empty array and newfilename
        /// stays empty; on OK newfilename receives the chosen path. filename must not be null,
        /// because Trim is called on it.
        /// </summary>
        public string[] ReadItmFile(string filename, out string newfilename)
        {
            newfilename = "";
            List<string> _tmpstrlst = new List<string>();
            OpenFileDialog _aPprimport = new OpenFileDialog();
            _aPprimport.Filter = "*.itm|*.itm|*.*|*.*";
            if (filename.Trim().Length > 0)
            {
                _aPprimport.FileName = filename;
            }
            if (_aPprimport.ShowDialog() == DialogResult.OK)
            {
                newfilename = _aPprimport.FileName;
                FileStream _afs = new FileStream(_aPprimport.FileName, FileMode.OpenOrCreate);
                // Reads with Encoding.Default, so a file saved in a different encoding may decode
                // wrongly.
                StreamReader _asr = new System.IO.StreamReader(_afs, Encoding.Default);
                while (_asr.EndOfStream != true)
                {
                    // Each line is trimmed, so leading and trailing spaces are lost; blank lines
                    // become empty strings but are kept in the result.
                    _tmpstrlst.Add(_asr.ReadLine().Trim());
                }
                _asr.Close();
                _afs.Close();
            }
            return _tmpstrlst.ToArray();
        }

        /// <summary>
        /// Returns the _curcol-th comma-separated piece of _str, counting from 0: for "a,b,c", 1
        /// gives "b" and 3 gives an empty string. Quotes are not recognised, so a quoted value that
        /// contains a comma is split in two.
        /// </summary>
        private string getStringByCurCol(string _str, int _curcol)
        {
            string _tmpstr = "";
            string[] _splitstr = _str.Split(new char[1] { ',' });
            if (_splitstr.Length > 0)
            {
                if (_splitstr.Length <= _curcol)
                    return _tmpstr;
                _tmpstr = _splitstr[_curcol].ToString();
            }
            return _tmpstr;
        }

        /// <summary>
        /// Writes the grid's header row and then every row through a CLog opened on filename, with
        /// each value trimmed, wrapped in double quotes and separated by commas. Shows a success
        /// box after the last row, or a failure box if any exception occurs.
        /// </summary>
        public void WriteCsvFile(DataGridView mListView, string filename)
        {
            try
            {
                CLog _writelog = new CLog(filename, true);
                string _savecontent = "\"";
                // For headers Name and Tel the line becomes "Name","Tel": each header except the
                // last is followed by "," and the last one closes the quote.
                for (int j = 0; j < mListView.Columns.Count; j++)
                {
                    if (j < mListView.Columns.Count - 1)
                        _savecontent += mListView.Columns[j].HeaderText.Trim() + "\",\"";
                    else
                        _savecontent += mListView.Columns[j].HeaderText.Trim() + "\"";
                }
                //全角から半角への変化
                _savecontent = Microsoft.VisualBasic.Strings.StrConv(_savecontent, Microsoft.VisualBasic.VbStrConv.Narrow, 0);

                // The header has been converted from full-width to half-width characters just
                // before this; the data rows below are written without that conversion.
                _writelog.WriteLineWithoutTime(_savecontent);
                for (int i = 0; i < mListView.Rows.Count; i++)
                {
                    _savecontent = "\"";
                    for (int j = 0; j < mListView.Columns.Count; j++)
                    {
                        if (j < mListView.Columns.Count - 1)
                            _savecontent += Convert.ToString(mListView.Rows[i].Cells[j].Value).Trim() + "\",\"";
                        else
                            _savecontent += Convert.ToString(mListView.Rows[i].Cells[j].Value).Trim() + "\"";
                    }
                    _writelog.WriteLineWithoutTime(_savecontent);
                    // Pauses 3 ms per row, so a 1000-row export takes at least 3 extra seconds.
                    Thread.Sleep(3);
                }
                PublicDef.Context.HintMessage(PublicDef.OutputCSVSuccess);
            }
            catch
            {
                PublicDef.Context.HintMessage(PublicDef.OutputCSVFail);
            }

        }

        /// <summary>
        /// ListView version: NotOutFirstCol drops column 0 from the header and every row, and
        /// IsChkSelect writes only checked items. Values are trimmed but not converted to
        /// half-width. Each item needs a subitem for every column; otherwise SubItems throws and
        /// the failure box is shown.
        /// </summary>
        public void WriteCsvFile(ListView mListView, string filename, bool NotOutFirstCol, bool IsChkSelect)
        {
            try
            {
                CLog _writelog = new CLog(filename, true);
                string _savecontent = "\"";
                for (int j = 0; j < mListView.Columns.Count; j++)
                {
                    // With columns A, B and C and NotOutFirstCol set, the header becomes "B","C";
                    // the opening quote comes from the initial value, not from column 0.
                    if (j == 0 && NotOutFirstCol)
                    {
                    }
                    else
                        if (j < mListView.Columns.Count - 1)
                            _savecontent += mListView.Columns[j].Text.Trim() + "\",\"";
                        else
                            _savecontent += mListView.Columns[j].Text.Trim() + "\"";
                }
                _writelog.WriteLineWithoutTime(_savecontent);
                for (int i = 0; i < mListView.Items.Count; i++)
                {
                    ListViewItem _litem = mListView.Items[i];
                    // Unchecked items are skipped only when IsChkSelect is true; otherwise the
                    // Checked state is ignored.
                    if (IsChkSelect && !_litem.Checked) continue;
                    _savecontent = "\"";
                    for (int j = 0; j < mListView.Columns.Count; j++)
                    {
                        if (j == 0 && NotOutFirstCol)
                        {
                        }
                        else
                            if (j < mListView.Columns.Count - 1)
                                _savecontent += _litem.SubItems[j].Text.Trim() + "\",\"";
                            else
                                _savecontent += _litem.SubItems[j].Text.ToString().Trim() + "\"";
                    }
                    _writelog.WriteLineWithoutTime(_savecontent);
                    Thread.Sleep(3);
                }
                PublicDef.Context.HintMessage(PublicDef.OutputCSVSuccess);
            }
            catch
            {
                PublicDef.Context.HintMessage(PublicDef.OutputCSVFail);
            }

        }

        /// <summary>
        /// Writes only the columns from begcol onward, for the header and for every item: with
        /// columns A, B and C and begcol 1, the header is "B","C" and each row uses subitems 1 and
        /// 2. begcol must not be negative.
        /// </summary>
        public void WriteCsvFile(ListView mListView, int begcol, string filename, bool NotOutFirstCol, bool IsChkSelect)
        {
            try
            {
                CLog _writelog = new CLog(filename, true);
                string _savecontent = "\"";
                for (int j = begcol; j < mListView.Columns.Count; j++)//把限制区域的呼出时间给取掉.
                {
                    if (j < mListView.Columns.Count - 1)
                        _savecontent += mListView.Columns[j].Text.Trim() + "\",\"";
                    else
                        _savecontent += mListView.Columns[j].Text.Trim() + "\"";
                }
                _writelog.WriteLineWithoutTime(_savecontent);
                for (int i = 0; i < mListView.Items.Count; i++)
                {
                    ListViewItem _litem = mListView.Items[i];
                    if (IsChkSelect && !_litem.Checked) continue;
                    _savecontent = "\"";
                    for (int j = begcol; j < mListView.Columns.Count; j++)
                    {
                        if (j < mListView.Columns.Count - 1)
                            _savecontent += _litem.SubItems[j].Text.Trim() + "\",\"";
                        else
                            _savecontent += _litem.SubItems[j].Text.ToString().Trim() + "\"";
                    }
                    _writelog.WriteLineWithoutTime(_savecontent);
                    Thread.Sleep(3);
                }
                PublicDef.Context.HintMessage(PublicDef.OutputCSVSuccess);
            }
            catch
            {
                PublicDef.Context.HintMessage(PublicDef.OutputCSVFail);
            }

        }

        /// <summary>
        /// Returns true when every character, after conversion to full-width (_iswide) or
        /// half-width, is a letter or digit according to checkType. An empty or all-blank string
        /// also returns true, so callers that need a value must check for emptiness separately.
        /// </summary>
        public bool IsLetterOrNumber(string _str, bool _iswide)
        {
            bool _islettnum = true;

            if (_iswide)
                _str = Microsoft.VisualBasic.Strings.StrConv(_str, Microsoft.VisualBasic.VbStrConv.Wide, 0);
            else
                _str = Microsoft.VisualBasic.Strings.StrConv(_str, Microsoft.VisualBasic.VbStrConv.Narrow, 0);

            // Whitespace inside a non-blank value still counts: "ab 1" fails because the space
            // (32) is classed as OTHER.
            if (_str.Trim().Length <= 0) return _islettnum;

            for (int i = 0; i < _str.Length; i++)
            {
                // Examples: "abc123" passes, and "ab-1" fails on '-' (45, DELIMITER). With _iswide
                // set, "abc" becomes full-width letters in the range 65345 to 65370 and passes.
                if (checkType(_str[i]) != CharType.LETTER && checkType(_str[i]) != CharType.NUM)
                {
                    _islettnum = false;
                    break;
                }
            }

            return _islettnum;
        }

        /// <summary>
        /// Same flow as IsLetterOrNumber, but only NUM is accepted: "１２３" converted to half-width
        /// "123" passes, while "12.5" and "-5" fail on '.' and '-'. Blank input also returns true.
        /// </summary>
        public bool IsNumber(string _str, bool _iswide)
        {
            bool _isnumber = true;

            if (_iswide)
                _str = Microsoft.VisualBasic.Strings.StrConv(_str, Microsoft.VisualBasic.VbStrConv.Wide, 0);
            else
                _str = Microsoft.VisualBasic.Strings.StrConv(_str, Microsoft.VisualBasic.VbStrConv.Narrow, 0);

            if (_str.Trim().Length <= 0) return _isnumber;

            for (int i = 0; i < _str.Length; i++)
            {
                if (checkType(_str[i]) != CharType.NUM)
                {
                    _isnumber = false;
                    break;
                }
            }

            return _isnumber;
        }

        /// <summary>
        /// Classifies one UTF-16 code unit by the numeric range it falls in. Characters outside
        /// every range, such as space (32), control characters and hiragana like あ (12354), come
        /// out as OTHER.
        /// </summary>
        private CharType checkType(char c)
        {
            CharType cType = CharType.NUM;

            // For example, 漢 (28450) is classed as CHINESE.
            if (c >= 19968 && c <= 40891)
            {
                cType = CharType.CHINESE;
            }
            else if (c >= 65280 && c <= 65519)
            {
                // Ａ is 65313 and ｚ is 65370, the two ends of the full-width letter ranges; ５ is
                // 65301, so it is NUM.
                if ((c >= 65313 && c <= 65338) || (c >= 65345 && c <= 65370))
                {
                    cType = CharType.LETTER;
                }
                else if (c >= 65296 && c <= 65305)
                {
                    cType = CharType.NUM;
                }
                else
                    cType = CharType.DELIMITER;
            }
            else if (c >= 33 && c <= 126)
            {
                if (c >= 48 && c <= 57)
                {
                    cType = CharType.NUM;
                }
                else if ((c >= 65 && c <= 90) || (c >= 97 && c <= 122))
                {
                    cType = CharType.LETTER;
                }
                else
                    cType = CharType.DELIMITER;
            }
            else if (c >= 161 && c <= 255)
            {
                // é (233) and À (192) count as LETTER, while ¥ (165) and ¿ (191) are DELIMITER.
                if (c >= 192 && c <= 255)
                {
                    cType = CharType.LETTER;
                }
                else
                    cType = CharType.DELIMITER;
            }
            else
                cType = CharType.OTHER;

            return cType;
        }
    }
}
