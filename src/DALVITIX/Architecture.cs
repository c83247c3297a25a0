/*
 * Declares only contracts, with no implementation: interfaces and delegate types for controls, in
 * two namespaces. IBaseControl and CtrlBase both expose a Windows Forms Control, XML configuration
 * and Dispose. Events in IBaseControl and ICtrlSelect use delegate types declared here. CtrlEvent
 * has the same parameter list as ICtrlSelect.DownCtrlEvent, so events can be passed from one
 * control to another without adapters.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

namespace DALVITIX
{
    public interface IDBOperater
    {
        void DisplayData(DisplayDataItem displayitem);
        UpdateDataItem[] GetUpdateDataItems();
        void GetTableList(GetTableList lsttable);
        int GetSeekID();
    }

    public delegate void TraceLogHande(int LogLevel, string ModuleName, string MsgStr);
    /// <summary>
    /// Configuration is read and written as an XmlNode. Dispose is declared directly rather than by
    /// inheriting IDisposable, so a variable typed as IBaseControl cannot be used in a using
    /// statement.
    /// </summary>
    public interface IBaseControl
    {
        XmlNode GetConfig();
        void SetConfig(XmlNode _configstr);

        event DignerCtrlEventHandle OnDignerCtrlEvent;
        event TraceLogHande OnTraceLog;
        void SetLogLevel(int _LogLevel);
        void Dispose();
        Control GetWindowsControl();
    }

    public interface ICopyOperation
    {
        void DisplayData(DispComponentTextStr displaytextstr);
        GetComponentTextStr[] GetData();
    }

    public interface ICtrlSelect
    {
        bool IsSelected();
        void SelectCtrl(bool _value);
        void RemakeID();
        event CtrlEvent OnCtrlEvent;
        /// <summary>
        /// The parameters match CtrlEvent exactly, so one control's DownCtrlEvent method group can
        /// be subscribed straight to another control's OnCtrlEvent.
        /// </summary>
        void DownCtrlEvent(int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj);
        ObjectDataItem[] GetObjectDataItems();
        ObjectInfo[] GetObjectInfo();
    }

    public delegate void CtrlEvent(int EventNo, Type type, object memoinfo, int sendobjtype, object sendobj);
    /// <summary>
    /// Unlike CtrlEvent, this handler carries the sending IBaseControl itself as its third
    /// argument, so subscribers receive the control instance.
    /// </summary>
    public delegate void DignerCtrlEventHandle(int EventNo, Type type, IBaseControl copycontrol);

    public interface ISelectObj
    {
        GetObjInfo[] GetlstObj();
        void SetObjFocus(int _id);
    }

    public interface IPanelContentCopy
    {
        GetPanelComponent[] GetComponent();
    }
}

namespace QuickCRMMate
{
    public delegate void OnRadioButtonEventSeting(ListView _listview, string _string, Font _font, Point _point,
        int _procdatatype, string _readfieldname, string _updatefieldname,
        bool _checkgoto, bool _mustcheck, int _tabindex, bool _cbkeep,
        bool _ishaspubreadfield, string _pubreadfield,
        bool _editreadfield, bool _editpubreadfield);

    public delegate void OnLabelUsuaEventSeting(string _string, Font _font, Color _forecolor, int _labelid);
    public delegate void OnInputTextClickEvent(object sender, EventArgs e);
    public delegate void DataNavigationClickEvent(object sender, PublicDef.DataNavigationClickFlag _flag);
    public delegate void OnButtonEventSeting(
        string _string
        , Color _forecolor
        , Color _backcolor
        , Font _font
        , int _width
        , int _height
        , int _eventtype
        , string _quickkey
        , int _tabindex);
    public delegate void OnFormXMLNode(XmlNode _xmlnode);
    public delegate void OnComboBoxEventSeting(
        ListView _listview
        , Font _font
        , Color _forecolor);
    public delegate void OnButton_McmOpeningEvent(object sender);
    public delegate void OnListViewEventSeting(
        ListView _listview
        , Font _font
        , Color _forecolor
        , Color _backcolor);

    /// <summary>
    /// Like IBaseControl, this interface declares Dispose itself rather than inheriting
    /// IDisposable.
    /// </summary>
    public interface CtrlBase
    {
        void Dispose();
        XmlNode GetXML();
        Control GetControl();
        string GetLabelTextStr();
    }
}
