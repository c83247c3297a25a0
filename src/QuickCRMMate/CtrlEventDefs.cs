/*
 * Maps the names the control and button code uses onto the numeric codes in PublicDef, so that
 * both sets of names stand for the same values at run time. Enum members that take a
 * PublicDef.ButtonMode or ObjectType are cast to int. The En_* codes are used directly, so each
 * must be a compile-time integral constant. Several enums and the DALVITIX Event class give
 * different names to the same En_* code: En_DubegCSV, En_MouseDrag, En_UnSelectControl and
 * En_SelectControl each appear under four or five names. Anything that compares or stores these
 * values sees the aliases as equal.
 */
using System;

namespace QuickCRMMate
{
    /// <summary>
    /// Button kinds (CtrlButton's event type, saved as EVENTTYPE). The values are the
    /// PublicDef.ButtonMode numbers of the same meaning; kinds with no such mode take free numbers.
    /// </summary>
    public enum emEvenFlag
    {
        /// <summary>
        /// Each member takes the number of its ButtonMode. Those numbers are what EVENTTYPE stores,
        /// so changing a mapping changes how saved buttons are read back.
        /// </summary>
        Other_Client = (int)PublicDef.ButtonMode.phonemakecall,
        PostForm = (int)PublicDef.ButtonMode.other,
        ButtonCRM_Old = (int)PublicDef.ButtonMode.getdatafromdb,
        CreateFormAndClear = (int)PublicDef.ButtonMode.cleardata,
        PostForm_UpdateCall = (int)PublicDef.ButtonMode.postdata,
        Skip_To_Index = (int)PublicDef.ButtonMode.btngoto,
        Skip_To_FirstPage = (int)PublicDef.ButtonMode.btntop,
        Skip_To_Prev = (int)PublicDef.ButtonMode.btnpri,
        Skip_To_Next = (int)PublicDef.ButtonMode.btnnext,
        Select_NbyN = (int)PublicDef.ButtonMode.g_datasearch,
        Copy_Clear = (int)PublicDef.ButtonMode.btncopycontent,
        Data_Import_All = (int)PublicDef.ButtonMode.g_getdata,
        Grid_Copy_To_Grid = (int)PublicDef.ButtonMode.panelcontentcopy,
        UpdateData = (int)PublicDef.ButtonMode.btncheckrepeat,
        DeleteDate = (int)PublicDef.ButtonMode.btndeldata,
        PostForm_UpdateCall_bespeak = (int)PublicDef.ButtonMode.btnCallResult,
        Output_To_Excel = (int)PublicDef.ButtonMode.btnOutPutCsvFile,
        Add_Work_Client = (int)PublicDef.ButtonMode.phoneanswer,
        Filtration_Client = (int)PublicDef.ButtonMode.btnShowCSVData,
        /// <summary>
        /// These four are literal numbers. If any ButtonMode used above ever has the same number,
        /// the two kinds can no longer be told apart once stored.
        /// </summary>
        Skip_To_Page = 45,
        Skip_To_Panel = 46,
        Data_Export_All = 47,
        Data_Formatted_Export = 48
    }

    /// <summary>
    /// Event numbers raised and handled by CtrlButton: the PublicDef.En_* codes of the same meaning.
    /// </summary>
    public enum emCtrlEvenFlag
    {
        /// <summary>
        /// The values are copied from PublicDef, so a handler that compares an event number against
        /// either name gets the same result.
        /// </summary>
        Select_N = PublicDef.En_SeekData,
        ButtonCRM_Old_OnClick = PublicDef.En_GrpShowData,
        CreatePost = PublicDef.En_PostData,
        Delete_CreatePost = PublicDef.En_MainClearData,
        UpdteData = PublicDef.En_btnCheckRepeat,
        Copy_ClearEvent = PublicDef.En_btnCopyContent,
        Filtration_ClientEvent = PublicDef.En_RefreshSeekFrmData,
        RsBtnCLR_PostBtn = PublicDef.En_ReqCallResultBtnLst,
        RegisterPostBtn = PublicDef.En_AnsCallResultBtnLst,
        Output_To_Excel = PublicDef.En_OutPutCsvFile_Event,
        /// <summary>
        /// Same value as Def_Event.CE_CHANGE_MODE, CtrlEventKind.W_MOVE,
        /// EventNoFixedValue.ModeChange and DALVITIX.Event.ChangeAppMode. CtrlShowNowTime checks
        /// for this code as its mode change.
        /// </summary>
        AppModeChanged = PublicDef.En_DubegCSV,
        RsMnuItmCLR_DrawRect = PublicDef.En_MouseDrag,
        UnSelAllObj = PublicDef.En_UnSelectControl,
        SelectByDragRect = PublicDef.En_SelectControl,
        MenuItem_Changing = PublicDef.En_ChangeObjType,
        Delete_btnClear_sameTimerGroupID = PublicDef.En_DelObjByBtnGroupID,
        RsBtnCLR_TimerExID_Clear = PublicDef.En_CheckBtnCreate,
        RsMnuLstCLR_DrawRect = PublicDef.En_PanelMoveToAddObj,
        Data_ExportEvent = PublicDef.En_DataExport,
        Data_ImportEvent = PublicDef.En_DataImport,
        EnabledBtn = PublicDef.En_EnabledBtn
    }

    /// <summary>
    /// Another set of names for En_* codes. CE_GROUP shares its value with
    /// DALVITIX.Event.CreatePanel.
    /// </summary>
    public enum Def_Event
    {
        CE_GROUP = PublicDef.En_Notify_Grp_ReadTableName,
        CE_CHANGE_MODE = PublicDef.En_DubegCSV,
        CE_MOUSE_DRAG_RECTANGE = PublicDef.En_MouseDrag,
        CE_UNSELECT_ALL = PublicDef.En_UnSelectControl,
        CE_INSERT_PANEL = PublicDef.En_SelectControl,
        CE_CHANGE_PANEL_COLOR = PublicDef.En_ChangeChildBackColor,
        CE_ADD_OBJECT_TO_PANEL = PublicDef.En_PanelMoveToAddObj
    }

    /// <summary>
    /// Six names for the same six codes that EventNoFixedValue and the last six members of
    /// Def_Event use.
    /// </summary>
    public enum CtrlEventKind
    {
        W_MOVE = PublicDef.En_DubegCSV,
        D_MOUSEDRAG_RECTANGLE = PublicDef.En_MouseDrag,
        WD_UNCHECKED = PublicDef.En_UnSelectControl,
        WE_SELECTED = PublicDef.En_SelectControl,
        WD_ANALYSIS = PublicDef.En_ChangeChildBackColor,
        F_PRY_CHECKED = PublicDef.En_PanelMoveToAddObj
    }

    /// <summary>
    /// Holds the same six values as CtrlEventKind, in the same order.
    /// </summary>
    public enum EventNoFixedValue
    {
        ModeChange = PublicDef.En_DubegCSV,
        DragCtrlSelect = PublicDef.En_MouseDrag,
        SelectClear = PublicDef.En_UnSelectControl,
        AltDownProp = PublicDef.En_SelectControl,
        ColorSelect = PublicDef.En_ChangeChildBackColor,
        SelectCtrlName = PublicDef.En_PanelMoveToAddObj
    }

    /// <summary>The footer panel's button kind and ObjectInfo type, and its list button's kind.</summary>
    public enum DignerCompnentType
    {
        /// <summary>
        /// Gives ButtonMode.close and ButtonMode.btnShowCSVData as int values.
        /// </summary>
        DE_BUTTON = (int)PublicDef.ButtonMode.close,
        DE_BUTTONSHOWCSV = (int)PublicDef.ButtonMode.btnShowCSVData
    }

    /// <summary>sendobjtype 1 of the mode-change event: view mode.</summary>
    public enum ObjSendType { ViewMode = 1 }
    /// <summary>
    /// Holds the value 1, the same number as ObjSendType.ViewMode.
    /// </summary>
    public enum PanelType { ViewPanel = 1 }

    /// <summary>sendobjtype of the type-change event raised by a button.</summary>
    public enum SendObjType { SendCtrlBase = (int)PublicDef.ObjType.button }

    /// <summary>Label position: 0 above the field, 1 left of it (PublicDef.LabelAlign).</summary>
    public enum LabelAlignment
    {
        UpCenter = (int)PublicDef.LabelAlign.top,
        RightCenter = (int)PublicDef.LabelAlign.left
    }

    /// <summary>
    /// Only wraps a nested enum, so the name CtrlObjInfo.ObjectType.R_InputText resolves to
    /// PublicDef.ObjectType.mutilinputbox.
    /// </summary>
    public class CtrlObjInfo
    {
        public enum ObjectType { R_InputText = (int)PublicDef.ObjectType.mutilinputbox }
    }

    /// <summary>
    /// A const int rather than an enum member, so it can be compared with plain int object types
    /// without a cast.
    /// </summary>
    public static class CtrlIndex
    {
        public const int DataNavigation = (int)PublicDef.ObjectType.datanavigation;
    }

    /// <summary>
    /// Shares its value with PublicDef.ObjectType.button.
    /// </summary>
    public enum CompObjType { PanelOBJ = (int)PublicDef.ObjectType.button }
}

namespace DALVITIX
{
    /// <summary>
    /// Lives in the DALVITIX namespace, so it names PublicDef in full. The constants are int, which
    /// lets them sit directly in comparisons against the int EventNo in DownCtrlEvent.
    /// </summary>
    public static class Event
    {
        public const int ChangeAppMode = QuickCRMMate.PublicDef.En_DubegCSV;
        public const int MoveCtrlAligenRange = QuickCRMMate.PublicDef.En_MouseDrag;
        public const int ClearAllCtrlSelect = QuickCRMMate.PublicDef.En_UnSelectControl;
        public const int UpdateObjSelect = QuickCRMMate.PublicDef.En_SelectControl;
        public const int CreatePanel = QuickCRMMate.PublicDef.En_Notify_Grp_ReadTableName;
    }

    /// <summary>
    /// A class of constants, not an enum. DALVITIX.ObjectType.RadioButton is a plain int and is
    /// distinct from PublicDef.ObjectType.
    /// </summary>
    public static class ObjectType
    {
        public const int RadioButton = (int)QuickCRMMate.PublicDef.ObjectType.radiobutton;
    }
}
