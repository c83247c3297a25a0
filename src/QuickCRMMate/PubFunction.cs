/*
 * Validates form input against per-field rules, supports designer-style editing of controls (copy,
 * paste, delete, nudge, resize, align, retype, move into panels), and loads and saves the customer
 * CSV and its call-history CSV. Almost all working data lives in the PublicDef.Context singleton:
 * the paste target and point, the MaxID counter new controls draw their IDs from, the header lists
 * LstPubFieldInfo and LstHisPubFieldInfo, and the row lists LstCSVData and LstCSVHisData. CSV
 * loading has to run first, because the row append, update, search and save methods match field
 * names against the header lists it builds. Most lookups compare field names trimmed and
 * case-insensitively. Rows carry system fields such as DALVITIX_CU_SysID, and call-history rows
 * point back to their customer through DALVITIX_HY_CustomerID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using WBenInput2;
using DALVITIX;
using System.Globalization;

namespace QuickCRMMate
{
    /// <summary>
    /// Callers reach one shared instance through Context. The only instance state is
    /// mFieldNameMaxLength; every other value is read from or written to PublicDef.Context, so the
    /// helpers here act on that shared state and not on fields of this class.
    /// </summary>
    public class PubFunction
    {
        /// <summary>
        /// Module tag passed to CLog.Context.WriteLine when ProcTwoPanelContentCopy refuses to copy
        /// between panels whose control counts differ.
        /// </summary>
        private const string ModuleName = "PubFunction";

        /// <summary>
        /// Width reserved for the label part of an auto-placed or retyped text field. The whole
        /// control is set to this plus DefaTextBoxWidth, and AutoAddObject adds it plus 20 to step
        /// from one column to the next. Example: with DefaTextBoxWidth 150, a field is 270 wide and
        /// columns are 290 apart.
        /// </summary>
        private int mFieldNameMaxLength = 120;

        /// <summary>
        /// Backing field for Context; it stays null until the first read of Context creates the
        /// instance.
        /// </summary>
        private static PubFunction minstance;

        /// <summary>
        /// Lazily created single instance. Every read after the first returns the same object, and
        /// CheckObjectMustInput also goes through it for the mail check.
        /// </summary>
        public static PubFunction Context
        {
            get
            {
                if (minstance == null)
                    minstance = new PubFunction();

                return minstance;
            }

        }
      
        /// <summary>
        /// 検査输入字符
        /// </summary>
        /// <param name="mSender">控件</param>
        /// <returns>有效返回true，错误返回false</returns>

        public bool CheckCtrlBaseImeContent(IBaseControl _bobj,CtrlBase _obj, string _str, UpdateDataItem _updateitem)
        {
            // Checks one string against the input mode named in _updateitem.ImeStr. On failure it
            // shows a hint, moves focus back to the offending control and returns false. Most
            // modes use a round trip: Strings.StrConv converts the text into the target form and
            // the result is compared with the input, so any character the conversion changes was
            // outside the allowed form. Either control or both may be passed, and each non-null
            // one gets its own message and focus call. "直接入力", or any mode string not listed,
            // leaves ret at true.
            bool ret = true;
            string presentStr = _str;
            string chgStr = "";
            // A field with no input-mode rule passes at once, whatever its text.
            if (_updateitem.IsHaveIme == false)
                return true;
            switch (_updateitem.ImeStr)
            {
                // Hiragana mode: the conversion turns katakana into hiragana, so the text comes
                // back unchanged only if it held no katakana to convert. Any difference between
                // presentStr and chgStr rejects the input.
                case "ひらがな":
                    chgStr = Strings.StrConv(presentStr, VbStrConv.Hiragana, 0);
                    if (presentStr.Equals(chgStr) == false)
                    {
                        // _obj has a label, so its message is prefixed with the label text; _bobj
                        // only gets the bare message. This pattern repeats in every failing case
                        // below.
                        if (_obj != null)
                        {
                            PublicDef.Context.HintMessage(_obj .GetLabelTextStr () + "入力タイブ以外の入力です、再入力して下さい");
                            _obj.GetControl().Focus();
                        }
                        if (_bobj != null)
                        {
                            PublicDef.Context.HintMessage("入力タイブ以外の入力です、再入力して下さい");
                            _bobj.GetWindowsControl().Focus();
                        }
                        return false;
                    }
                    break;
                // Full-width katakana mode: the text is first turned into katakana and then
                // widened, so hiragana and half-width katakana both change under the round trip
                // and are rejected. Example: a half-width katakana letter widens to its full-width
                // form, differs from the input, and fails.
                case "全角カタカナ":
                    chgStr = Strings.StrConv(presentStr, VbStrConv.Katakana, 0);
                    chgStr = Strings.StrConv(chgStr, VbStrConv.Wide, 0);
                    if (presentStr.Equals(chgStr) == false)
                    {
                        if (_obj != null)
                        {
                            PublicDef.Context.HintMessage(_obj.GetLabelTextStr() + "入力タイブ以外の入力です、再入力して下さい");
                            _obj.GetControl().Focus();
                        }
                        if (_bobj != null)
                        {
                            PublicDef.Context.HintMessage("入力タイブ以外の入力です、再入力して下さい");
                            _bobj.GetWindowsControl().Focus();
                        }
                        return false;
                    }
                    break;
                // Full-width alphanumeric mode needs two things: widening must change nothing, and
                // IsLetterOrNumber must accept the text with its second argument true. Example:
                // "ABC" typed in ASCII widens to "ＡＢＣ", differs, and fails before IsLetterOrNumber
                // is reached.
                case "全角英数":
                    chgStr = Strings.StrConv(presentStr, VbStrConv.Wide, 0);
                    if (presentStr.Equals(chgStr) == false)
                    {
                        ret = false;
                    }
                    else
                        ret = PublicDef.Context.IsLetterOrNumber(presentStr,true);
                    if (ret == false)
                    {
                        if (_obj != null)
                        {
                            PublicDef.Context.HintMessage(_obj.GetLabelTextStr() + "入力タイブ以外の入力です、再入力して下さい");
                            _obj.GetControl().Focus();
                        }
                        if (_bobj != null)
                        {
                            PublicDef.Context.HintMessage("入力タイブ以外の入力です、再入力して下さい");
                            _bobj.GetWindowsControl().Focus();
                        }
                        return false;
                    }
                    break;
                // Half-width katakana mode mirrors the full-width case with Narrow in place of
                // Wide, so full-width katakana and hiragana in the input are caught by the round
                // trip.
                case "半角カタカナ":
                    chgStr = Strings.StrConv(presentStr, VbStrConv.Katakana, 0);
                    chgStr = Strings.StrConv(chgStr, VbStrConv.Narrow, 0);
                    if (presentStr.Equals(chgStr) == false)
                    {
                        if (_obj != null)
                        {
                            PublicDef.Context.HintMessage(_obj.GetLabelTextStr() + "入力タイブ以外の入力です、再入力して下さい");
                            _obj.GetControl().Focus();
                        }
                        if (_bobj != null)
                        {
                            PublicDef.Context.HintMessage("入力タイブ以外の入力です、再入力して下さい");
                            _bobj.GetWindowsControl().Focus();
                        }
                        return false;
                    }
                    break;
                // Half-width alphanumeric mode: narrowing must change nothing, and
                // IsLetterOrNumber must accept the text with its second argument false. Example:
                // "ＡＢ" narrows to "AB", differs, and is rejected.
                case "半角英数":
                    chgStr = Strings.StrConv(presentStr, VbStrConv.Narrow, 0);
                    if (presentStr.Equals(chgStr) == false)
                    {
                        ret = false;
                    }
                    else
                        ret = PublicDef.Context.IsLetterOrNumber(presentStr, false);
                    if (ret == false)
                    {
                        if (_obj != null)
                        {
                            PublicDef.Context.HintMessage(_obj.GetLabelTextStr() + "入力タイブ以外の入力です、再入力して下さい");
                            _obj.GetControl().Focus();
                        }
                        if (_bobj != null)
                        {
                            PublicDef.Context.HintMessage("入力タイブ以外の入力です、再入力して下さい");
                            _bobj.GetWindowsControl().Focus();
                        }
                        return false;
                    }
                    break;
                // Half-width digit mode: the narrowing round trip screens out full-width
                // characters, and IsNumber then decides whether what remains counts as a number.
                case "半角数字":
                    chgStr = Strings.StrConv(presentStr, VbStrConv.Narrow, 0);
                    if (presentStr.Equals(chgStr) == false)
                    {
                        ret = false;
                    }
                    else
                        ret = PublicDef.Context.IsNumber(presentStr, false);
                    if (ret == false)
                    {
                        if (_obj != null)
                        {
                            PublicDef.Context.HintMessage(_obj.GetLabelTextStr() + "入力タイブ以外の入力です、再入力して下さい");
                            _obj.GetControl().Focus();
                        }
                        if (_bobj != null)
                        {
                            PublicDef.Context.HintMessage("入力タイブ以外の入力です、再入力して下さい");
                            _bobj.GetWindowsControl().Focus();
                        }
                        return false;
                    }
                    break;
                // Free input: no test runs and ret stays true.
                case "直接入力":
                    break;
            }
            // Every failing path has already returned false, so this return gives true for passing
            // text, for free input and for unlisted modes.
            return ret;
            
            
        }

        /// <summary>
        /// 検査输入字符
        /// </summary>
        /// <param name="lstret">ｺﾝﾎﾟｰﾈﾝﾄ集合</param>
        /// <returns>有效返回true，错误返回false</returns>
        public bool CheckObjectMustInput(List<UpdateDataItem> lstret)
        {
            
            // Walks the field descriptions in list order and stops at the first broken rule,
            // showing a hint and focusing that control; true means every item passed. For each
            // item the checks run in this order: date format, mail format, length range, no past
            // date, input-mode content, then the must-input rules that apply only when IsCheckMust
            // is set. The runtime type of CheckSender selects the checks. CtrlShowInfo gets date,
            // mail, length, mode and required checks; CtrlInputText gets mode, required, length
            // and minimum-count checks; CtrlDateTime gets the past-date check; CtrlComboBox gets a
            // required selection. A null or empty list passes.
            bool ret = true;
            if (lstret == null || lstret.Count <= 0) return ret;
           
            for (int i = 0;i <lstret .Count ;i ++)
            {
                UpdateDataItem t = lstret[i];
                CtrlShowInfo obj0 = t.CheckSender as CtrlShowInfo;
                // A date-formatted field is parsed with its exact format string. Empty text is not
                // tested here and is left to the required check further down.
                if(obj0 != null && (string.IsNullOrEmpty(t.FormatStr))==false && t .IsDateFormat)
                {
                    if (string.IsNullOrEmpty(obj0.TextStr) == false)
                    {
                        DateTime tmpdt = GetValidFromStr(obj0.TextStr, t.FormatStr);
                        // GetValidFromStr returns its fallback value when parsing fails, so a
                        // result at or before that moment counts as a bad entry. Example: text
                        // with month 13 under a year-month-day format fails to parse, gets the
                        // fallback, and is rejected.
                        if (tmpdt <= Convert.ToDateTime("1900-01-01 00:00:00"))
                        {
                            PublicDef.Context.HintMessage(obj0.LabelTextStr + "入力が間違っています。再入力して下さい。");
                            obj0.GetControl().Focus();
                            return false;
                        }
                    }
                }
                // The mail test blocks only non-empty text. An empty mail field fails
                // IsValideMailFormat but still passes here, and whether it may be empty is left to
                // the required check.
                if (obj0 != null && (bool)(t.IsEMailFormat) == true)
                {
                    if (Context.IsValideMailFormat(obj0.TextStr) == false)
                    {
                        if (string.IsNullOrEmpty(obj0.TextStr) == false)
                        {
                            PublicDef.Context.HintMessage(obj0.LabelTextStr + "入力が間違っています。再入力して下さい。");
                            obj0.GetControl().Focus();
                            return false;
                        }
                    }
                }
                // This range test reads t.TextStr, the value held in the item, not the control's
                // own text, and runs only when CbRangeLength is set. Example: a range of 3 to 5
                // rejects "ab" (2 characters) and "abcdef" (6).
                if (obj0 != null && t.IsCheckMust == true)
                {
                    string str = t.TextStr;
                    if (t.CbRangeLength && (str.Length < t.MinInputLength || str.Length > t.MaxInputLength))
                    {
                        PublicDef.Context.HintMessage(obj0.LabelTextStr + "桁数は" + t.MinInputLength.ToString() + "～" + t.MaxInputLength.ToString() + "です。");
                        obj0.GetControl().Focus();
                        return false;
                    }
                    
                }
                
                CtrlDateTime obj = t.CheckSender as CtrlDateTime;
                // A date control flagged with DtpDateInputHint and DtpIsDate rejects a value
                // earlier than today. The comparison is with DateTime.Now.Date, midnight of today,
                // so any time today passes.
                if (obj != null && t.DtpDateInputHint && t.DtpIsDate && t.DtpValue < System.DateTime.Now.Date)
                {
                    PublicDef.Context.HintMessage(obj.LabelTextStr + "過去の日時は登録不可です。");
                    obj.GetControl().Focus();
                    return false;
                }
                
                // Input-mode content is checked on trimmed text, so leading and trailing spaces
                // never cause a mode failure.
                if (obj0 != null &&(CheckCtrlBaseImeContent(null,obj0, obj0.TextStr.Trim(), t) == false))
                {
                    return false;
                }
                //------------
                CtrlInputText obj1 = t.CheckSender as CtrlInputText;
                // The same mode check for CtrlInputText controls, again on trimmed text.
                if (obj1 != null && ( CheckCtrlBaseImeContent(null,obj1, obj1.TextStr.Trim(), t) == false))
                {
                    return false;
                }
                // Everything below enforces must-input rules, and optional items skip it.
                if (t.IsCheckMust == false) continue;
                CtrlInputText obj2 = t.CheckSender as CtrlInputText;
                if (obj2 != null)
                {
                    // Text that is only spaces counts as empty.
                    if (obj2.TextStr.Trim().Length <= 0)
                    {
                        PublicDef.Context.HintMessage(obj2.LabelTextStr + "入力してください.");
                        obj2.GetControl().Focus();
                        return false;
                    }
                    // This length range is measured on the untrimmed text, unlike the emptiness
                    // test above, so surrounding spaces count toward the length.
                    if (t.CbRangeLength && (obj2.TextStr.Length < t.MinInputLength || obj2.TextStr.Length > t.MaxInputLength))
                    {
                        PublicDef.Context.HintMessage(obj2.LabelTextStr + "桁数は" + t.MinInputLength.ToString() + "～" + t.MaxInputLength.ToString() + "です。");
                        obj2.GetControl().Focus();
                        return false;
                    }
                    // CBMustCount requires at least MustInputLength characters after trimming.
                    // Example: MustInputLength 7 rejects " 12345 ", which trims to 5 characters.
                    if (t.CBMustCount)
                    {
                        if (string.IsNullOrEmpty(obj2.TextStr) == false)
                        {
                            if (obj2.TextStr.Trim().Length < t.MustInputLength)
                            {
                                PublicDef.Context.HintMessage(obj2.LabelTextStr + t.MustInputLength.ToString() + "文字で入力してください ");
                                obj2.GetControl().Focus();
                                return false;
                            }
                        }
                    }
                }
                //---
                CtrlShowInfo obj3 = t.CheckSender as CtrlShowInfo;
                if (obj3 != null)
                {
                    // CtrlShowInfo gets the same required and minimum-count rules; its range test
                    // already ran near the top of the loop.
                    if (obj3.TextStr.Trim().Length <= 0)
                    {
                        PublicDef.Context.HintMessage(obj3.LabelTextStr + "入力してください.");
                        obj3.GetControl().Focus();
                        return false;
                    }
                    if (t.CBMustCount)
                    {
                        if (string.IsNullOrEmpty(obj3.TextStr) == false)
                        {
                            if (obj3.TextStr.Trim().Length < t.MustInputLength)
                            {
                                PublicDef.Context.HintMessage(obj3.LabelTextStr + t.MustInputLength.ToString() + "文字で入力してください ");
                                obj3.GetControl().Focus();
                                return false;
                            }
                        }
                    }
                }
                //--------------
                CtrlComboBox obj4 = t.CheckSender as CtrlComboBox;
                if (obj4 != null)
                {
                    // A combo box counts as empty when its ItemIndexStr is blank after trimming.
                    if (obj4.ItemIndexStr.Trim().Length <= 0)
                    {
                        PublicDef.Context.HintMessage(obj4.LabelTextStr + "入力してください.");
                        obj4.GetControl().Focus();
                        return false;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 書式による日時文字列を変換
        /// </summary>
        /// <param name="_strdatetime">日時文字列</param>
        /// <param name="_format">書式</param>
        /// <returns>変換した日時、失敗すれば1900-01-01</returns>
        private DateTime GetValidFromStr(string _strdatetime, string _format)
        {
            // Parses _strdatetime with exactly _format. The provider is null, so the current
            // culture applies, and DateTimeStyles.None makes surrounding spaces fail the parse.
            // Empty text returns the current time, and text that does not fit the format returns
            // the fallback set on this line. CheckObjectMustInput tests the result against that
            // fallback.
            DateTime ret = Convert.ToDateTime("1900-01-01 00:00:00");
            if (_strdatetime.Length <= 0)
            {
                ret = DateTime.Now;
                return ret;
            }
            DateTime tmpdt;
            if (DateTime.TryParseExact(_strdatetime, _format, null, DateTimeStyles.None, out tmpdt))
                ret = tmpdt;
            return ret;
        }

        /// <summary>
        /// pastexのｺﾝﾄﾛｰﾙを作る
        /// </summary>
        /// <param name="_canpastepanel">父親ﾊﾟﾈﾙｺﾝﾄﾛｰﾙ</param>
        /// <param name="lstCopyObject">pasteぉｺﾝﾄﾛｰﾙξ</param>
        /// <param name="_mChilds">子ｺﾝﾄﾛｰﾙ集騁</param>
        /// <param name="_mianpanel">ﾒｲﾝﾌｫｰﾑﾊﾟﾈﾙ</param>
        /// <param name="_mainform">ﾒｲﾝﾌｫｰﾑ</param>
        /// <returns>無し</returns>
        public void PasteObject(CtrlBase _canpastepanel,ArrayList lstCopyObject,ref ArrayList _mChilds, Panel _mianpanel, CtrlBase _mainform)
        {
            // Recreates each copied control inside the current paste target while keeping the
            // group's layout: every copy is placed at PastePoint plus its screen offset from the
            // group's top-left corner. Each copy is rebuilt from the source's XML, given a fresh
            // ID, added to its owner's child list and wired to the owner's events. The target
            // comes from PublicDef.Context.CanPastePanel, not from the _canpastepanel argument,
            // and is cleared at the end, so a later paste needs a target set again.
            if (PublicDef.Context.CanPastePanel == null) return;
            int defx = PublicDef.Context.PastePoint.X;//基本の座標X
            int defy = PublicDef.Context.PastePoint.Y;//基本の座標Y
            Point tmppoint = PublicDef.Context.PastePoint;
            CtrlBase tmppanel = PublicDef.Context.CanPastePanel;
            Control objpanel = tmppanel.GetControl();

            if (lstCopyObject == null || lstCopyObject.Count <= 0) return;
            
            // When the target is the main form, the copies go onto the main panel rather than onto
            // the form's own control.
            if (tmppanel == _mainform) objpanel = _mianpanel;

            // The group's smallest screen X and Y form the anchor, and subtracting them from an
            // item's screen corner gives its offset within the group. Example: items at screen X
            // 300 and 340 with PastePoint X 20 land at X 20 and 60.
            int minpointX = getminpointX(lstCopyObject);
            int minpointY = getminpointY(lstCopyObject);
            int thpointX = 0, thpointY = 0;
            // Each item is tested against every supported type in turn, and only the types listed
            // in this loop produce a copy.
            for (int i = 0; i < lstCopyObject.Count; i++)
            {
                CtrlInputText itemInp0 = lstCopyObject[i] as CtrlInputText;
                if (itemInp0 != null)
                {
                    // Mapping a 1x1 rectangle at the origin to screen gives the control's top-left
                    // corner in screen coordinates, measured the same way getminpointX measured
                    // it.
                    thpointX = itemInp0.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).X - minpointX;
                    thpointY = itemInp0.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Y - minpointY;
                    tmppoint = new Point(defx + thpointX, defy + thpointY);
                    CtrlInputText thstr1 = new CtrlInputText(objpanel, tmppoint);
                    // SetXML loads the source's saved settings. Left and Top are then set again so
                    // that the paste position takes precedence over any location carried in the
                    // XML.
                    thstr1.SetXML(itemInp0.GetXML(), objpanel );
                    thstr1.GetControl().Left = tmppoint.X;
                    thstr1.GetControl().Top = tmppoint.Y;
                    // The shared MaxID counter is raised before use, so each pasted control gets
                    // an ID one above the highest issued so far.
                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    thstr1.ID = PublicDef.Context.MaxID;
                    ProcPasteAddObjectTomChilds(tmppanel ,thstr1,ref _mChilds, _mainform);
                    ProcPasteAddObjectEvent( tmppanel ,thstr1);
                }
                // Info fields follow the same steps: offset, create on the target, load the XML,
                // place, take the next ID, register and wire events.
                CtrlShowInfo itemInp = lstCopyObject[i] as CtrlShowInfo;
                if (itemInp != null)
                {
                    thpointX = itemInp.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).X - minpointX;
                    thpointY = itemInp.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Y - minpointY;
                    tmppoint = new Point(defx + thpointX, defy + thpointY);
                    CtrlShowInfo thstr1 = new CtrlShowInfo(objpanel, tmppoint,false,false);
                    thstr1.SetXML(itemInp.GetXML(), objpanel);
                    thstr1.GetControl().Left = tmppoint.X;
                    thstr1.GetControl().Top = tmppoint.Y;
                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    thstr1.ID = PublicDef.Context.MaxID;
                    ProcPasteAddObjectTomChilds(tmppanel, thstr1, ref _mChilds, _mainform);
                    ProcPasteAddObjectEvent(tmppanel, thstr1);
                }
                CtrlLabelUsua itemla = lstCopyObject[i] as CtrlLabelUsua;
                if (itemla != null)
                {
                    thpointX = itemla.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).X - minpointX;
                    thpointY = itemla.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Y - minpointY;
                    tmppoint = new Point(defx + thpointX, defy + thpointY);
                    CtrlLabelUsua thstr1 = new CtrlLabelUsua(objpanel, tmppoint,false,false,true);
                    thstr1.SetXML(itemla.GetXML(), objpanel);
                    thstr1.GetControl().Left = tmppoint.X;
                    thstr1.GetControl().Top = tmppoint.Y;
                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    thstr1.ID = PublicDef.Context.MaxID;
                    ProcPasteAddObjectTomChilds(tmppanel, thstr1, ref _mChilds, _mainform);
                    ProcPasteAddObjectEvent(tmppanel, thstr1);
                }
                // The date copy is constructed with every flag false, and the source's settings
                // then come in through SetXML.
                CtrlDateTime itemdata = lstCopyObject[i] as CtrlDateTime;
                if (itemdata != null)
                {
                    thpointX = itemdata.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).X - minpointX;
                    thpointY = itemdata.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Y - minpointY;
                    tmppoint = new Point(defx + thpointX, defy + thpointY);
                    CtrlDateTime thstr1 = new CtrlDateTime(objpanel, tmppoint,false,false,false,false,false);
                    thstr1.SetXML(itemdata.GetXML(), objpanel);
                    thstr1.GetControl().Left = tmppoint.X;
                    thstr1.GetControl().Top = tmppoint.Y;
                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    thstr1.ID = PublicDef.Context.MaxID;
                    ProcPasteAddObjectTomChilds(tmppanel, thstr1, ref _mChilds, _mainform);
                    ProcPasteAddObjectEvent(tmppanel, thstr1);
                }
                CtrlPanel_RadioButton itemrb = lstCopyObject[i] as CtrlPanel_RadioButton;
                if (itemrb != null)
                {
                    thpointX = itemrb.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).X - minpointX;
                    thpointY = itemrb.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Y - minpointY;
                    tmppoint = new Point(defx + thpointX, defy + thpointY);
                    CtrlPanel_RadioButton thstr1 = new CtrlPanel_RadioButton(objpanel, tmppoint);
                    thstr1.SetXML(itemrb.GetXML(), objpanel);
                    thstr1.GetControl().Left = tmppoint.X;
                    thstr1.GetControl().Top = tmppoint.Y;
                    // Radio-button panels get their IDs through RemakeID instead of taking the
                    // next MaxID directly.
                    thstr1.RemakeID();
                    ProcPasteAddObjectTomChilds(tmppanel, thstr1, ref _mChilds, _mainform);
                    ProcPasteAddObjectEvent(tmppanel, thstr1);
                }
                CtrlComboBox itemcb = lstCopyObject[i] as CtrlComboBox;
                if (itemcb != null)
                {
                    thpointX = itemcb.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).X - minpointX;
                    thpointY = itemcb.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Y - minpointY;
                    tmppoint = new Point(defx + thpointX, defy + thpointY);
                    // The combo copy starts with no item list and index 0, and its items and
                    // settings are loaded from the source's XML.
                    CtrlComboBox thstr1 = new CtrlComboBox(objpanel, tmppoint,null,0,true, false);
                    thstr1.SetXML(itemcb.GetXML(), objpanel);
                    thstr1.GetControl().Left = tmppoint.X;
                    thstr1.GetControl().Top = tmppoint.Y;
                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    thstr1.ID = PublicDef.Context.MaxID;
                    ProcPasteAddObjectTomChilds(tmppanel, thstr1, ref _mChilds, _mainform);
                    ProcPasteAddObjectEvent(tmppanel, thstr1);
                }
                CtrlImage itemimage = lstCopyObject[i] as CtrlImage;
                if (itemimage != null)
                {
                    thpointX = itemimage.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).X - minpointX;
                    thpointY = itemimage.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Y - minpointY;
                    tmppoint = new Point(defx + thpointX, defy + thpointY);
                    CtrlImage thstr1 = new CtrlImage(objpanel, tmppoint);
                    thstr1.SetXML(itemimage.GetXML(), objpanel);
                    thstr1.GetControl().Left = tmppoint.X;
                    thstr1.GetControl().Top = tmppoint.Y;
                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    thstr1.ID = PublicDef.Context.MaxID;
                    ProcPasteAddObjectTomChilds(tmppanel, thstr1, ref _mChilds, _mainform);
                    ProcPasteAddObjectEvent(tmppanel, thstr1);
                }
                CtrlPanel itempanel = lstCopyObject[i] as CtrlPanel;
                if (itempanel != null)
                {
                    thpointX = itempanel.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).X - minpointX;
                    thpointY = itempanel.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Y - minpointY;
                    tmppoint = new Point(defx + thpointX, defy + thpointY);
                    CtrlPanel thstr1 = new CtrlPanel(objpanel, tmppoint, _mainform,true);
                    thstr1.SetXML(itempanel.GetXML(), objpanel);
                    thstr1.GetControl().Left = tmppoint.X;
                    thstr1.GetControl().Top = tmppoint.Y;
                    // Pasted panels also get their IDs through RemakeID, like radio-button panels.
                    thstr1.RemakeID();
                    ProcPasteAddObjectTomChilds(tmppanel, thstr1, ref _mChilds, _mainform);
                    ProcPasteAddObjectEvent(tmppanel, thstr1);
                }
               
            }
            // Clearing the target ends this paste. ProcessCmdKey clears it again after calling
            // this method.
            PublicDef.Context.CanPastePanel  = null;
        }

        /// <summary>
        /// pasteｺﾝｿﾛｰﾙをADD
        /// </summary>
        /// <param name="_pasteobject">pasteを対象ｺﾝﾄﾛｰﾙがﾒｲﾝﾌｫｰﾑ又はﾊﾟﾈﾙ</param>
        /// <param name="_tmpobj">全部　BaseObj</param>
        /// <param name="_mChilds">子ｺﾝﾄﾛｰﾙ集合</param>
        /// <param name="_mainform">メインフォーム</param>
        /// <returns>無し</returns>
        private void ProcPasteAddObjectTomChilds(object _pasteobject,object _tmpobj,ref ArrayList _mChilds , CtrlBase _mainform)
        {
            // Registers a pasted control with its owner. For the main form it goes into the
            // caller's _mChilds; a CtrlPanel keeps its own list through AddObjectTomChilds. The
            // owner's public-field flag is then pushed down to its children: false for the main
            // form, the panel's IsHasPubReadField for a panel. An owner that is neither the main
            // form nor a CtrlPanel leaves the control unregistered.
            if (_pasteobject == _mainform)
            {
                _mChilds.Add(_tmpobj);
                MainForm tmp = _pasteobject as MainForm;
                if (tmp != null)
                {
                    tmp.ChangeChildsIsHasPubField(false);
                }
            }
            else
            {
                CtrlPanel tmpp = _pasteobject as CtrlPanel;
                if (tmpp != null)
                {
                    tmpp.AddObjectTomChilds(_tmpobj);
                    tmpp.ChangeChildsIsHasPubField(tmpp.IsHasPubReadField);
                }
            }


        }

        /// <summary>
        /// pasteｺﾝｿﾛｰﾙｲﾍﾞﾝﾄを追加
        /// </summary>
        /// <param name="_pasteobject">pasteを対象ｺﾝﾄﾛｰﾙがﾒｲﾝﾌｫｰﾑ又はﾊﾟﾈﾙ</param>
        /// <param name="_tmpobj">全部　BaseObj</param>
        /// <returns>無し</returns>
        private void ProcPasteAddObjectEvent(object _pasteobject, object _tmpobj)
        {
            // Subscribes the pasted control's OnCtrlEvent and OnDeleteing to the owner's
            // ProcOnCtrlEvent and ProcChildDeleteing, so the owner handles the copy like any other
            // child. A MainForm owner is tried first, then a CtrlPanel. Within each, the first
            // matching type subscribes and the method returns.
            MainForm tmp = _pasteobject as MainForm;
            CtrlInputText obj1;
            CtrlShowInfo obj2;
            CtrlLabelUsua obj3;
            CtrlDateTime obj4;
            CtrlPanel_RadioButton obj5;
            CtrlComboBox obj6;
            CtrlImage obj7;
            CtrlPanel obj8;
            if (tmp != null)
            {
                obj1 = _tmpobj as CtrlInputText;
                if (obj1 != null)
                {
                    obj1.OnCtrlEvent += new CtrlEvent(tmp.ProcOnCtrlEvent);
                    obj1.OnDeleteing += new EventHandler(tmp.ProcChildDeleteing);
                    return;
                }
                obj2 = _tmpobj as CtrlShowInfo;
                if (obj2 != null)
                {
                    obj2.OnCtrlEvent += new CtrlEvent(tmp.ProcOnCtrlEvent);
                    obj2.OnDeleteing += new EventHandler(tmp.ProcChildDeleteing);
                    return;
                }
                obj3 = _tmpobj as CtrlLabelUsua;
                if (obj3 != null)
                {
                    obj3.OnCtrlEvent += new CtrlEvent(tmp.ProcOnCtrlEvent);
                    obj3.OnDeleteing += new EventHandler(tmp.ProcChildDeleteing);
                    return;
                }
                obj4 = _tmpobj as CtrlDateTime;
                if (obj4 != null)
                {
                    obj4.OnCtrlEvent += new CtrlEvent(tmp.ProcOnCtrlEvent);
                    obj4.OnDeleteing += new EventHandler(tmp.ProcChildDeleteing);
                    return;
                }
                obj5 = _tmpobj as CtrlPanel_RadioButton;
                if (obj5 != null)
                {
                    obj5.OnCtrlEvent += new CtrlEvent(tmp.ProcOnCtrlEvent);
                    obj5.OnDeleteing += new EventHandler(tmp.ProcChildDeleteing);
                    return;
                }
                obj6 = _tmpobj as CtrlComboBox;
                if (obj6 != null)
                {
                    obj6.OnCtrlEvent += new CtrlEvent(tmp.ProcOnCtrlEvent);
                    obj6.OnDeleteing += new EventHandler(tmp.ProcChildDeleteing);
                    return;
                }
                obj7 = _tmpobj as CtrlImage;
                if (obj7 != null)
                {
                    obj7.OnCtrlEvent += new CtrlEvent(tmp.ProcOnCtrlEvent);
                    obj7.OnDeleteing += new EventHandler(tmp.ProcChildDeleteing);
                    return;
                }
                obj8 = _tmpobj as CtrlPanel;
                if (obj8 != null)
                {
                    obj8.OnCtrlEvent += new CtrlEvent(tmp.ProcOnCtrlEvent);
                    obj8.OnDeleteing += new EventHandler(tmp.ProcChildDeleteing);
                    return;
                }
            }
            // Reached when the owner is not a MainForm, or when it is one but the control matched
            // none of the types above.
            CtrlPanel tmpp = _pasteobject as CtrlPanel;
            if (tmpp != null)
            {
                obj1 = _tmpobj as CtrlInputText;
                if (obj1 != null)
                {
                    obj1.OnCtrlEvent += new CtrlEvent(tmpp.ProcOnCtrlEvent);
                    obj1.OnDeleteing += new EventHandler(tmpp.ProcChildDeleteing);
                    return;
                }
                obj2 = _tmpobj as CtrlShowInfo;
                if (obj2 != null)
                {
                    obj2.OnCtrlEvent += new CtrlEvent(tmpp.ProcOnCtrlEvent);
                    obj2.OnDeleteing += new EventHandler(tmpp.ProcChildDeleteing);
                    return;
                }
                obj3 = _tmpobj as CtrlLabelUsua;
                if (obj3 != null)
                {
                    obj3.OnCtrlEvent += new CtrlEvent(tmpp.ProcOnCtrlEvent);
                    obj3.OnDeleteing += new EventHandler(tmpp.ProcChildDeleteing);
                    return;
                }
                obj4 = _tmpobj as CtrlDateTime;
                if (obj4 != null)
                {
                    obj4.OnCtrlEvent += new CtrlEvent(tmpp.ProcOnCtrlEvent);
                    obj4.OnDeleteing += new EventHandler(tmpp.ProcChildDeleteing);
                    return;
                }
                obj5 = _tmpobj as CtrlPanel_RadioButton;
                if (obj5 != null)
                {
                    obj5.OnCtrlEvent += new CtrlEvent(tmpp.ProcOnCtrlEvent);
                    obj5.OnDeleteing += new EventHandler(tmpp.ProcChildDeleteing);
                    return;
                }
                obj6 = _tmpobj as CtrlComboBox;
                if (obj6 != null)
                {
                    obj6.OnCtrlEvent += new CtrlEvent(tmpp.ProcOnCtrlEvent);
                    obj6.OnDeleteing += new EventHandler(tmpp.ProcChildDeleteing);
                    return;
                }
                obj7 = _tmpobj as CtrlImage;
                if (obj7 != null)
                {
                    obj7.OnCtrlEvent += new CtrlEvent(tmpp.ProcOnCtrlEvent);
                    obj7.OnDeleteing += new EventHandler(tmpp.ProcChildDeleteing);
                    return;
                }
                obj8 = _tmpobj as CtrlPanel;
                if (obj8 != null)
                {
                    obj8.OnCtrlEvent += new CtrlEvent(tmpp.ProcOnCtrlEvent);
                    obj8.OnDeleteing += new EventHandler(tmpp.ProcChildDeleteing);
                    return;
                }
            }
        }

        /// <summary>
        /// 得到ｺﾝｿﾛｰﾙ配列のx最小値
        /// </summary>
        /// <param name="lstCopyObect">ｺﾝｿﾛｰﾙ配列</param>
        /// <returns>ｺﾝｿﾛｰﾙ配列のx最小値</returns>
        private int getminpointX(ArrayList lstCopyObject)
        {
            // Returns the smallest screen X among the items' top-left corners, reading CtrlBase
            // items through GetControl and IBaseControl items through GetWindowsControl. The first
            // item seeds the minimum and the loop starts at index 1; if the first item is neither
            // kind, the seed stays 0. A null or empty list gives 0. Example: corners at screen X
            // 410, 380 and 395 give 380.
            int ret = 0;
            if (lstCopyObject == null || lstCopyObject.Count <= 0) return ret;
            CtrlBase item0 = lstCopyObject[0] as CtrlBase;
            if (item0 != null)
                ret = item0.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Left;
            IBaseControl item1 = lstCopyObject[0] as IBaseControl;
            if (item1 != null)
                ret = item1.GetWindowsControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Left;
            for (int i = 1; i < lstCopyObject.Count; i++)
            {
                CtrlBase item = lstCopyObject[i] as CtrlBase;
                if (item != null)
                {
                    if (ret > item.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Left)
                        ret = item.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Left;
                }
                IBaseControl item2 = lstCopyObject[i] as IBaseControl;
                if (item2 != null)
                {
                    if (ret > item2.GetWindowsControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Left)
                        ret = item2.GetWindowsControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Left;
                }
                
            }
            return ret;
            
            
        }

        /// <summary>
        /// 得到ｺﾝｿﾛｰﾙ配列のY最小値
        /// </summary>
        /// <param name="lstCopyObect">ｺﾝｿﾛｰﾙ配列</param>
        /// <returns>ｺﾝｿﾛｰﾙ配列のY最小値</returns>
        private int getminpointY(ArrayList lstCopyObject)
        {
            // The same scan as getminpointX, taken over the Top of each item's screen corner.
            // PasteObject uses the two results together as the group's anchor point.
            int ret = 0;
            if (lstCopyObject == null || lstCopyObject.Count <= 0) return ret;
            CtrlBase item0 = lstCopyObject[0] as CtrlBase;
            if (item0 != null)
                ret = item0.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Top;
            IBaseControl item1 = lstCopyObject[0] as IBaseControl;
            if (item1 != null)
                ret = item1.GetWindowsControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Top;
            for (int i = 1; i < lstCopyObject.Count; i++)
            {
                CtrlBase item = lstCopyObject[i] as CtrlBase;
                if (item != null)
                {
                    if (ret > item.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Top)
                        ret = item.GetControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Top;
                }
                IBaseControl item2 = lstCopyObject[i] as IBaseControl;
                if (item2 != null)
                {
                    if (ret > item2.GetWindowsControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Top)
                        ret = item2.GetWindowsControl().RectangleToScreen(new Rectangle(0, 0, 1, 1)).Top;
                }
            }
            return ret;


        }


        /// <summary>
        /// Returns true when the object is a CtrlLabelUsua, CtrlDateTime, CtrlShowInfo or
        /// CtrlComboBox, and false for any other object, including null, because an 'as' cast of
        /// null yields null.
        /// </summary>
        private bool CheckValidObjectInCtrlPanel_FindData(object _obj)
        {
            bool ret = false;
            CtrlLabelUsua objtmp = _obj as CtrlLabelUsua;
            if (objtmp != null)
            {
                ret = true;
                return ret;
            }
            CtrlDateTime objdate = _obj as CtrlDateTime;
            if (objdate != null)
            {
                ret = true;
                return ret;
            }
            CtrlShowInfo objdfshow = _obj as CtrlShowInfo;
            if (objdfshow != null)
            {
                ret = true;
                return ret;
            }
            CtrlComboBox objcombo = _obj as CtrlComboBox;
            if (objcombo != null)
            {
                ret = true;
                return ret;
            }

            return ret;
        }
       #region  操作2ﾊﾟﾈﾙの内容をｺﾋﾟｰ

       /// <summary>
       /// 操作2ﾊﾟﾈﾙの内容をｺﾋﾟｰ
       /// </summary>
       /// <param name="_sourcepnlid">ｺﾋﾟｰ対象のﾊﾟﾈﾙのId</param>
       /// <param name="_aimpnlid">ｺﾋﾟｰ目的のﾊﾟﾈﾙのId</param>
       /// <param name="mChilds">子ｺﾝﾄﾛｰﾙ集合</param>
       /// <returns>なｼ</returns>
        public void  ProcTwoPanelContentCopy(int _sourcepnlid, int _aimpnlid, ArrayList mChilds)
        {
            // Copies the current values of one panel's controls into another panel of matching
            // layout. Both panels are read with GetPanelCopyInfo, every per-type count must agree,
            // and values then move by position: the i-th text box of the source goes to the i-th
            // text box of the target. Any mismatch is logged through CLog and nothing is copied.
            // Pairing follows the order in which each panel lists its children.
            PublicDef.stPanelCopy source = GetPanelCopyInfo(_sourcepnlid,mChilds);
            PublicDef.stPanelCopy aim = GetPanelCopyInfo(_aimpnlid, mChilds);
            // The total compares every control collected from each panel before the per-list
            // checks run.
            if (source.count != aim.count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.count != AimPanelInfo.count");
                return;
            }
            // Each list is compared on its own, so the log line names the first list, in the order
            // written here, whose size differs.
            if (source.textbox.Count != aim.textbox.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.textbox.count != AimPanelInfo.textbox.count");
                return;
            }
            if (source.textbox_oneline.Count != aim.textbox_oneline.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.textbox_oneline.count != AimPanelInfo.textbox_oneline.count");
                return;
            }
            if (source.showinfo.Count != aim.showinfo.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.showinfo.count != AimPanelInfo.showinfo.count");
                return;
            }
            if (source.date.Count != aim.date.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.date.count != AimPanelInfo.date.count");
                return;
            }
            if (source.time.Count != aim.time.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.time.count != AimPanelInfo.time.count");
                return;
            }
            if (source.radiobutton.Count != aim.radiobutton.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.radiobutton.count != AimPanelInfo.radiobutton.count");
                return;
            }
            if (source.checkbox.Count != aim.checkbox.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.checkbox.count != AimPanelInfo.checkbox.count");
                return;
            }
            if (source.zipcode.Count != aim.zipcode.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.zipcode.count != AimPanelInfo.zipcode.count");
                return;
            }
            if (source.otherinput.Count != aim.otherinput.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.otherinput.count != AimPanelInfo.otherinput.count");
                return;
            }
            if (source.phonenumber.Count != aim.phonenumber.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.phonenumber.count != AimPanelInfo.phonenumber.count");
                return;
            }
            if (source.customername.Count != aim.customername.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.customername.count != AimPanelInfo.customername.count");
                return;
            }
            if (source.address.Count != aim.address.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.address.count != AimPanelInfo.address.count");
                return;
            }
            if (source.maincombobox.Count != aim.maincombobox.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.maincombobox.count != AimPanelInfo.maincombobox.count");
                return;
            }
            if (source.combobox.Count != aim.combobox.Count)
            {
                CLog.Context.WriteLine(ModuleName, "PanelContentCopy Error:  SourcePanelInfo.combobox.count != AimPanelInfo.combobox.count");
                return;
            }
            // From here the source values are written into the target controls; a null mobject
            // entry is skipped.
            for (int i = 0; i < aim.textbox.Count; i++)
            {
                CtrlInputText aimobj = (CtrlInputText)aim.textbox[i].mobject;
                if (aimobj != null)
                    aimobj.TextStr = source.textbox[i].mvalue;
            }
            for (int i = 0; i < aim.showinfo.Count; i++)
            {
                CtrlShowInfo aimobj = (CtrlShowInfo)aim.showinfo[i].mobject;
                if (aimobj != null)
                    aimobj.TextStr = source.showinfo[i].mvalue;
            }
            // Dates and times travel in separate lists because GetPanelCopyInfo sorts CtrlDateTime
            // controls by IsTime and IsHourMin. The value is written back into mDate or mTime to
            // match.
            for (int i = 0; i < aim.date.Count; i++)
            {
                CtrlDateTime aimobj = (CtrlDateTime)aim.date[i].mobject;
                if (aimobj != null)
                    aimobj.mDate = source.date[i].mvalue;
            }
            for (int i = 0; i < aim.time.Count; i++)
            {
                CtrlDateTime aimobj = (CtrlDateTime)aim.time[i].mobject;
                if (aimobj != null)
                    aimobj.mTime = source.time[i].mvalue;
            }
            // Radio panels carry the number of the checked button, and SetCheck restores that
            // choice on the target.
            for (int i = 0; i < aim.radiobutton.Count; i++)
            {
                CtrlPanel_RadioButton aimobj = (CtrlPanel_RadioButton)aim.radiobutton[i].mobject;
                if (aimobj != null)
                    aimobj.SetCheck(source.radiobutton[i].mvalue);
            }
            
            // Main and secondary combo boxes are paired only within their own lists, as split by
            // IsSecondary.
            for (int i = 0; i < aim.maincombobox.Count; i++)
            {
                CtrlComboBox aimobj = (CtrlComboBox)aim.maincombobox[i].mobject;
                if (aimobj != null)
                    aimobj.ItemIndexStr = source.maincombobox[i].mvalue;
            }
            for (int i = 0; i < aim.combobox.Count; i++)
            {
                CtrlComboBox aimobj = (CtrlComboBox)aim.combobox[i].mobject;
                if (aimobj != null)
                    aimobj.ItemIndexStr = source.combobox[i].mvalue;
            }
        }
       /// <summary>
       /// 操作ﾊﾟﾈﾙの内容を取得
       /// </summary>
       /// <param name="_pnlid">取得対象ﾊﾟﾈﾙID</param>
       /// <param name="mChilds">子ｺﾝﾄﾛｰﾙ集合</param>
       /// <returns>なｼ</returns>
        private PublicDef.stPanelCopy GetPanelCopyInfo(int _pnlid, ArrayList mChilds)
        {
            // Collects the controls of the panel whose ID is _pnlid, with their current values,
            // into typed lists. It goes through every IPanelContentCopy child of mChilds and every
            // component that child returns from GetComponent, and each component with a matching
            // ID adds its children. All lists are created empty first, so callers can read Count
            // on any of them even when nothing matched.
            PublicDef.stPanelCopy ret = new PublicDef.stPanelCopy();
            ret.count = 0;
            ret.textbox_oneline = new List<PublicDef.stObject_Value>();
            ret.textbox = new List<PublicDef.stObject_Value>();
            ret.showinfo = new List<PublicDef.stObject_Value>();
            ret.date = new List<PublicDef.stObject_Value>();
            ret.time = new List<PublicDef.stObject_Value>();
            ret.radiobutton = new List<PublicDef.stObject_Value>();
            ret.checkbox = new List<PublicDef.stObject_Value>();
            ret.zipcode = new List<PublicDef.stObject_Value>();
            ret.otherinput = new List<PublicDef.stObject_Value>();
            ret.phonenumber = new List<PublicDef.stObject_Value>();
            ret.customername = new List<PublicDef.stObject_Value>();
            ret.address = new List<PublicDef.stObject_Value>();
            ret.maincombobox = new List<PublicDef.stObject_Value>();
            ret.combobox = new List<PublicDef.stObject_Value>();
             for (int i = 0; i < mChilds.Count; i++)
             {
                 IPanelContentCopy item = mChilds[i] as IPanelContentCopy;
                 if (item == null) continue;
                 GetPanelComponent []mpnlinfos = item.GetComponent ();
                 for (int j = 0; j < mpnlinfos.Length; j++)
                 {
                     if (mpnlinfos[j].ID == _pnlid)
                     {
                         ArrayList mChilds1 = new ArrayList();
                         // The new ArrayList is replaced at once by the component's own child
                         // list, which is then read directly.
                         mChilds1 = mpnlinfos[j].mChilds ;
                         for (int k = 0; k < mChilds1.Count; k++)
                         {
                             // Types are tried in a fixed order. Each matching control lands in
                             // exactly one list and raises ret.count by one; children of other
                             // types are ignored.
                             CtrlInputText item1 = mChilds1[k] as CtrlInputText;
                             if (item1 != null)
                             {
                                 ret.count = ret.count + 1;
                                 PublicDef.stObject_Value tmp = new PublicDef.stObject_Value();
                                 tmp.mobject = item1;
                                 tmp.mvalue = item1.TextStr;
                                 ret.textbox.Add(tmp);

                             }
                             else
                             {
                                 CtrlShowInfo item2 = mChilds1[k] as CtrlShowInfo;
                                 if (item2 != null)
                                 {
                                     ret.count = ret.count + 1;
                                     PublicDef.stObject_Value tmp = new PublicDef.stObject_Value();
                                     tmp.mobject = item2;
                                     tmp.mvalue = item2.TextStr;
                                     ret.showinfo.Add(tmp);
                                 }
                                 else
                                 {
                                     CtrlDateTime item3 = mChilds1[k] as CtrlDateTime;
                                     if (item3 != null)
                                     {
                                         ret.count = ret.count + 1;
                                         PublicDef.stObject_Value tmp = new PublicDef.stObject_Value();
                                         tmp.mobject = item3;
                                         // Time-only and hour-minute controls both go to the time
                                         // list with their mTime value; every other date control
                                         // goes to the date list with mDate.
                                         if (item3.IsTime)
                                         {
                                             tmp.mvalue = item3.mTime;
                                             ret.time.Add(tmp);
                                         }
                                         else
                                         {
                                             if (item3.IsHourMin)
                                             {
                                                 tmp.mvalue = item3.mTime ;
                                                 ret.time.Add(tmp);
                                             }

                                             else
                                             {
                                                 tmp.mvalue = item3.mDate ;
                                                 ret.date.Add(tmp);
                                             }
                                         }
                                     }
                                     else
                                     {
                                         CtrlPanel_RadioButton item4 = mChilds1[k] as CtrlPanel_RadioButton;
                                         if (item4 != null)
                                         {
                                             ret.count = ret.count + 1;
                                             PublicDef.stObject_Value tmp = new PublicDef.stObject_Value();
                                             tmp.mobject = item4;
                                             tmp.mvalue = item4.GetNumRadioButtonCheck();
                                             ret.radiobutton.Add(tmp);
                                         }
                                         else
                                         {
                                             CtrlComboBox item5 = mChilds1[k] as CtrlComboBox;
                                             if (item5 != null)
                                             {
                                                 ret.count = ret.count + 1;
                                                 PublicDef.stObject_Value tmp = new PublicDef.stObject_Value();
                                                 tmp.mobject = item5;
                                                 // IsSecondary chooses the list; both branches store
                                                 // ItemIndexStr as the value.
                                                 if (!item5.IsSecondary)
                                                 {
                                                     tmp.mvalue = item5.ItemIndexStr;
                                                     ret.maincombobox.Add(tmp);
                                                 }
                                                 else
                                                 {
                                                     tmp.mvalue = item5.ItemIndexStr;
                                                     ret.combobox.Add(tmp);
                                                 }
                                             }
                                         }
                                     }
                                 }
                             }
                         }


                     }
                 }
             }
            return ret;
        }


       #endregion
 
       /// <summary>
       /// 操作選択項目した
       /// </summary>
       /// <param name="mCatchIDForm">ﾌｫｰﾑ</param>
       /// <param name="mNumID">数字ﾎﾞｯｸｽ</param>
       /// <param name="_mainform">ﾒｲﾝﾌｫｰﾑ</param>
       /// <returns>無し</returns>
        public void ProcMoveOpe_Event_Select(BaseForm mCatchIDForm, NumericUpDown mNumID, MainForm  _mainform)
        {
            // Hands the selected control to the ID-catching form. The control's ID is written into
            // the NumericUpDown, and an stCatchIDContent describing it (ID, controltype, label,
            // combo items) is stored in the box's Tag for the form to read. controltype is 1 for
            // text, info and radio controls, 0 for combo boxes, which also pass their item list,
            // and 2 for date controls. Nothing happens unless both the form and a current
            // selection exist.
            if (mCatchIDForm != null && PublicDef.Context.CurCtrlSelect != null)
            {

                if (mNumID != null)
                {
                    PublicDef.stCatchIDContent catchcont = new PublicDef.stCatchIDContent();
                    CtrlInputText objinput = PublicDef.Context.CurCtrlSelect as CtrlInputText;
                    if (objinput != null)
                    {
                        catchcont.id = objinput.ID;
                        catchcont.controltype = 1;
                        catchcont.labelstr = objinput.LabelTextStr;
                        catchcont.cmbcontent = new ArrayList();
                        // NumericUpDown.Value throws when the number lies outside the box's
                        // Minimum and Maximum, so the box's range has to cover every control ID.
                        mNumID.Value = (decimal)objinput.ID;
                    }
                    CtrlShowInfo objinfo = PublicDef.Context.CurCtrlSelect as CtrlShowInfo;
                    if (objinfo != null)
                    {
                        catchcont.id = objinfo.ID;
                        catchcont.controltype = 1;
                        catchcont.labelstr = objinfo.LabelTextStr;
                        catchcont.cmbcontent = new ArrayList();
                        mNumID.Value = (decimal)objinfo.ID;
                    }
                    CtrlComboBox objcb = PublicDef.Context.CurCtrlSelect as CtrlComboBox;
                    if (objcb != null)
                    {
                        catchcont.id = objcb.ID;
                        catchcont.controltype = 0;
                        catchcont.labelstr = objcb.LabelTextStr;
                        catchcont.cmbcontent = objcb.CmblstStr;
                        mNumID.Value = (decimal)objcb.ID;
                    }

                    //--------------------------------------------------------------
                    CtrlRadioButton objrd = PublicDef.Context.CurCtrlSelect as CtrlRadioButton;
                    if (objrd != null)
                    {
                        catchcont.id = objrd.ID;
                        catchcont.controltype = 1;
                        catchcont.labelstr = objrd.LabelTextStr;
                        catchcont.cmbcontent = new ArrayList();
                        mNumID.Value = (decimal)objrd.ID;
                    }
                    CtrlDateTime objdata = PublicDef.Context.CurCtrlSelect as CtrlDateTime;
                    if (objdata != null)
                    {
                        catchcont.id = objdata.ID;
                        catchcont.controltype = 2;
                        catchcont.labelstr = objdata.LabelTextStr;
                        catchcont.cmbcontent = new ArrayList();
                        mNumID.Value = (decimal)objdata.ID;
                    }
                    // Tag is set even when the selection matched none of the types above. In that
                    // case it holds a default stCatchIDContent and Value keeps its previous
                    // number.
                    mNumID.Tag = catchcont;
                    _mainform.Cursor = Cursors.Default;
                   
                }
                //---
                if (mCatchIDForm != null)
                {
                    // Exceptions from showing the form are swallowed, so a failure here still
                    // leaves Tag and Value set.
                    try
                    {
                        mCatchIDForm.Show();
                        mCatchIDForm.BringToFront();
                    }
                    catch
                    {
                    }
                }
            
            }
        }

       /// <summary>
       /// 対象移動対象ｺﾝｿﾛｰﾙｷｰﾌﾟけん
       /// </summary>
       /// <param name="msg">ﾒｯｾｰｼﾞｵﾌﾞｼﾞｪｸﾄ</param>
       /// <param name="keyData">操作ｷｰ</param>
       /// <param name="mChilds">子ｺﾝﾄﾛｰﾙ集合</param>
       /// <param name="EnableCpyList">対象ｺﾝｿﾛｰﾙ集合</param>
       /// <returns>無し</returns>
        public void ProcessCmdKey(ref Message msg, Keys keyData, ref ArrayList mChilds,object [] EnableCpyList , ref ArrayList lstCopyObject, MainForm _mainform,Panel _mianpanel)
        {
            // Applies designer keyboard commands to the controls in EnableCpyList. Delete disposes
            // them and removes them from mChilds; arrows move by 1 pixel and Ctrl with an arrow by
            // 5; Shift with Left or Right narrows or widens by 1, and Shift with Up or Down lowers
            // or raises the height by 1. Ctrl+C fills lstCopyObject and Ctrl+V pastes it. Any
            // other key does nothing.
            if (keyData == Keys.Delete)
            {
                for (int i = 0; i < EnableCpyList.Length; i++)
                {
                    // Each item is disposed before it is removed from mChilds. ArrayList.Remove
                    // does nothing when the item is not in the list.
                    CtrlBase item = EnableCpyList[i] as CtrlBase;
                    if (item != null)
                    {
                        item.Dispose();
                        mChilds.Remove(item);
                    }
                    IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                    if (item1 != null)
                    {
                        item1.Dispose();
                        mChilds.Remove(item1);
                    }
                }
                // The copy list is emptied, so a following Ctrl+V finds nothing to recreate from
                // the deleted controls.
                lstCopyObject.Clear();

            }
            else
                if (keyData == Keys.Left)
                {
                    // Left and Top are in the parent's coordinates, so each control moves within
                    // its own parent even when the selection spans several parents.
                    for (int i = 0; i < EnableCpyList.Length; i++)
                    {

                        CtrlBase item = EnableCpyList[i] as CtrlBase;
                        if (item != null) item.GetControl().Left -= 1;
                        IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                        if (item1 != null) item1.GetWindowsControl().Left -= 1;
                    }


                }
                else
                    if (keyData == Keys.Right)
                    {
                        for (int i = 0; i < EnableCpyList.Length; i++)
                        {
                            CtrlBase item = EnableCpyList[i] as CtrlBase;
                            if (item != null) item.GetControl().Left += 1;
                            IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                            if (item1 != null) item1.GetWindowsControl().Left += 1;
                        }


                    }
                    else
                        if (keyData == Keys.Up)
                        {
                            for (int i = 0; i < EnableCpyList.Length; i++)
                            {
                                CtrlBase item = EnableCpyList[i] as CtrlBase;
                                if (item != null) item.GetControl().Top -= 1;
                                IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                                if (item1 != null) item1.GetWindowsControl().Top -= 1;
                            }


                        }
                        else
                            if (keyData == Keys.Down)
                            {
                                for (int i = 0; i < EnableCpyList.Length; i++)
                                {
                                    CtrlBase item = EnableCpyList[i] as CtrlBase;
                                    if (item != null) item.GetControl().Top += 1;
                                    IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                                    if (item1 != null) item1.GetWindowsControl().Top += 1;
                                }

                            }
                            else
                            {
                                //---------------
                                if (keyData == (Keys.Control | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.LButton))
                                {
                                    for (int i = 0; i < EnableCpyList.Length; i++)
                                    {

                                        CtrlBase item = EnableCpyList[i] as CtrlBase;
                                        if (item != null) item.GetControl().Left -= 5;
                                        IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                                        if (item1 != null) item1.GetWindowsControl().Left -= 5;
                                    }


                                }
                                else
                                    if (keyData == (Keys.Control | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.LButton))
                                    {
                                        for (int i = 0; i < EnableCpyList.Length; i++)
                                        {
                                            CtrlBase item = EnableCpyList[i] as CtrlBase;
                                            if (item != null) item.GetControl().Left += 5;
                                            IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                                            if (item1 != null) item1.GetWindowsControl().Left += 5;
                                        }


                                    }
                                    else
                                        if (keyData == (Keys.Control | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.RButton))
                                        {
                                            for (int i = 0; i < EnableCpyList.Length; i++)
                                            {
                                                CtrlBase item = EnableCpyList[i] as CtrlBase;
                                                if (item != null) item.GetControl().Top -= 5;
                                                IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                                                if (item1 != null) item1.GetWindowsControl().Top -= 5;
                                            }


                                        }
                                        else
                                            if (keyData == (Keys.Control | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Back))
                                            {
                                                for (int i = 0; i < EnableCpyList.Length; i++)
                                                {
                                                    CtrlBase item = EnableCpyList[i] as CtrlBase;
                                                    if (item != null) item.GetControl().Top += 5;
                                                    IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                                                    if (item1 != null) item1.GetWindowsControl().Top += 5;
                                                }

                                            }
                                            else
                                                if (keyData == (Keys.Control | System.Windows.Forms.Keys.C))
                                                {
                                                    // Ctrl+C stores references to the selected controls,
                                                    // not new controls. PasteObject later reads their
                                                    // XML and screen positions at the time of the paste.
                                                    lstCopyObject.Clear();
                                                    for (int i = 0; i < EnableCpyList.Length; i++)
                                                    {
                                                        CtrlBase item = EnableCpyList[i] as CtrlBase;
                                                        if (item != null) lstCopyObject.Add(item);

                                                        IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                                                        if (item1 != null) lstCopyObject.Add(item1);

                                                    }

                                                }
                                                else
                                                    if (keyData == (Keys.Control | System.Windows.Forms.Keys.V))
                                                    {
                                                        // The paste goes to CanPastePanel, which is then
                                                        // cleared, and the main form is asked to refresh its
                                                        // field display.
                                                        PasteObject(PublicDef.Context.CanPastePanel, lstCopyObject, ref mChilds, _mianpanel, _mainform);
                                                        PublicDef.Context.CanPastePanel = null;
                                                        _mainform.dispFieldSInfo();
                                                    }
                                                    else
                                                        if (keyData == (Keys.Shift | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.LButton))
                                                        {
                                                            for (int i = 0; i < EnableCpyList.Length; i++)
                                                            {
                                                                CtrlBase item = EnableCpyList[i] as CtrlBase;
                                                                if (item != null) item.GetControl().Width -= 1;
                                                                IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                                                                if (item1 != null) item1.GetWindowsControl().Width -= 1;
                                                            }


                                                        }
                                                        else
                                                            if (keyData == (Keys.Shift | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.LButton))
                                                            {
                                                                for (int i = 0; i < EnableCpyList.Length; i++)
                                                                {
                                                                    CtrlBase item = EnableCpyList[i] as CtrlBase;
                                                                    if (item != null) item.GetControl().Width += 1;
                                                                    IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                                                                    if (item1 != null) item1.GetWindowsControl().Width += 1;
                                                                }

                                                            }
                                                            else
                                                                if (keyData == (Keys.Shift | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.RButton))
                                                                {
                                                                    for (int i = 0; i < EnableCpyList.Length; i++)
                                                                    {
                                                                        CtrlBase item = EnableCpyList[i] as CtrlBase;
                                                                        if (item != null) item.GetControl().Height -= 1;
                                                                        IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                                                                        if (item1 != null) item1.GetWindowsControl().Height -= 1;
                                                                    }

                                                                }
                                                                else
                                                                    if (keyData == (Keys.Shift | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Back))
                                                                    {
                                                                        for (int i = 0; i < EnableCpyList.Length; i++)
                                                                        {
                                                                            CtrlBase item = EnableCpyList[i] as CtrlBase;
                                                                            if (item != null) item.GetControl().Height += 1;
                                                                            IBaseControl item1 = EnableCpyList[i] as IBaseControl;
                                                                            if (item1 != null) item1.GetWindowsControl().Height += 1;
                                                                        }
                                                                    }

            }
           

        }



        /// <summary>
        /// mlstBaseControls為再設定
        /// </summary>
        /// <param name="mlstBaseControls">選択した集合</param>
        /// <param name="mChilds">子ｺﾝﾄﾛｰﾙ集合</param>
        /// <returns>なｼ</returns>
        public List<GetObjInfo> GetmlstBaseControls(ref List<GetObjInfo> mlstBaseControls, ArrayList mChilds)
        {
            // Rebuilds mlstBaseControls from the ISelectObj children of mChilds. The children are
            // walked from last to first, so objects of later-added children come first. The list
            // is cleared and refilled in place, and that same list object is returned.
            mlstBaseControls.Clear();
            for (int i = mChilds.Count; i > 0; i--)
            {
                ISelectObj tmp = mChilds[i - 1] as ISelectObj;
                if (tmp != null) mlstBaseControls.AddRange(tmp.GetlstObj());
            }
            return mlstBaseControls;
        }



        #region 右クリック
        /// <summary>
        /// Aligns every given control with the left edge of the leftmost one. Edges are compared in
        /// screen coordinates, so controls under different parents line up on screen; -1 marks that
        /// no edge has been read yet.
        /// </summary>
        public void LeftToolStripMenuItem_Click(object sender, EventArgs e, List<Control> Ctrls)
        {
            if (Ctrls == null || Ctrls.Count <= 0) return;
            int left = -1;
            for (int i = 0; i < Ctrls.Count; i++)
            {
                if (left == -1)
                {

                    left = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Left;
                }
                else
                {

                    int tmp = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Left;
                    if (left > tmp) left = tmp;
                }
            }
            for (int i = 0; i < Ctrls.Count; i++)
            {
                // Subtracting the parent's screen origin turns the shared screen edge into the
                // parent-client coordinate that Left uses. Example: the leftmost edge at screen X
                // 500 and a parent whose origin is at screen X 420 give Left 80.
                Ctrls[i].Left = left - Ctrls[i].Parent.RectangleToScreen(new Rectangle(0, 0, 1, 1)).Left;
            }
        }
        /// <summary>
        /// Aligns right edges with the rightmost control. Left becomes the shared edge minus the
        /// parent's screen origin minus the control's own Width. Example: rightmost edge 900,
        /// parent origin 420, Width 100 give Left 380.
        /// </summary>
        public void RightToolStripMenuItem_Click(object sender, EventArgs e, List<Control> Ctrls)
        {
            if (Ctrls == null || Ctrls.Count <= 0) return;
            int right = -1;
            for (int i = 0; i < Ctrls.Count; i++)
            {
                if (right == -1)
                {

                    right = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Right;
                }
                else
                {

                    int tmp = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Right;
                    if (right < tmp) right = tmp;
                }
            }
            for (int i = 0; i < Ctrls.Count; i++)
            {
                Ctrls[i].Left = right - Ctrls[i].Parent.RectangleToScreen(new Rectangle(0, 0, 1, 1)).Left - Ctrls[i].Width;
            }
        }

        /// <summary>
        /// Aligns top edges with the topmost control and converts that screen top back into each
        /// parent's coordinates.
        /// </summary>
        public void TopToolStripMenuItem_Click(object sender, EventArgs e, List<Control> Ctrls)
        {
            if (Ctrls == null || Ctrls.Count <= 0) return;
            int top = -1;
            for (int i = 0; i < Ctrls.Count; i++)
            {
                if (top == -1) top = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Top;
                else
                {
                    int tmp = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Top;
                    if (top > tmp) top = tmp;
                }
            }
            for (int i = 0; i < Ctrls.Count; i++)
            {
                Ctrls[i].Top = top - Ctrls[i].Parent.RectangleToScreen(new Rectangle(0, 0, 1, 1)).Top;
            }

        }
        /// <summary>
        /// Aligns bottom edges with the lowest control: Top becomes the shared bottom minus the
        /// parent's screen top minus the control's Height.
        /// </summary>
        public void BottomToolStripMenuItem_Click(object sender, EventArgs e, List<Control> Ctrls)
        {
            if (Ctrls == null || Ctrls.Count <= 0) return;
            int bot = -1;
            for (int i = 0; i < Ctrls.Count; i++)
            {
                if (bot == -1)
                {

                    bot = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Bottom;
                }
                else
                {

                    int tmp = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Bottom;
                    if (bot < tmp) bot = tmp;
                }
            }
            for (int i = 0; i < Ctrls.Count; i++)
            {
                Ctrls[i].Top = bot - Ctrls[i].Parent.RectangleToScreen(new Rectangle(0, 0, 1, 1)).Top - Ctrls[i].Height;
            }
        }
        /// <summary>
        /// Gives every control the width of the widest client area among them. The width is read
        /// from the client rectangle, so for a control with borders the value set can be smaller
        /// than its current outer Width.
        /// </summary>
        public void WideToolStripMenuItem_Click(object sender, EventArgs e, List<Control> Ctrls)
        {
            if (Ctrls == null || Ctrls.Count <= 0) return;
            int wid = -1;
            for (int i = 0; i < Ctrls.Count; i++)
            {
                if (wid == -1)
                {

                    wid = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Width;
                }
                else
                {

                    int tmp = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Width;
                    if (wid < tmp) wid = tmp;
                }
            }
            for (int i = 0; i < Ctrls.Count; i++)
            {
                Ctrls[i].Width = wid;
            }

        }
        /// <summary>
        /// Gives every control the narrowest client width found among them.
        /// </summary>
        public void NarrowToolStripMenuItem_Click(object sender, EventArgs e, List<Control> Ctrls)
        {
            if (Ctrls == null || Ctrls.Count <= 0) return;
            int wid = -1;
            for (int i = 0; i < Ctrls.Count; i++)
            {
                if (wid == -1)
                {

                    wid = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Width;
                }
                else
                {

                    int tmp = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Width;
                    if (wid > tmp) wid = tmp;
                }
            }
            for (int i = 0; i < Ctrls.Count; i++)
            {
                Ctrls[i].Width = wid;
            }

        }
        /// <summary>
        /// Sets every control's Height to the tallest client height among them.
        /// </summary>
        public void HighToolStripMenuItem2_Click(object sender, EventArgs e, List<Control> Ctrls)
        {
            if (Ctrls == null || Ctrls.Count <= 0) return;
            int hei = -1;
            for (int i = 0; i < Ctrls.Count; i++)
            {
                if (hei == -1)
                {

                    hei = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Height;
                }
                else
                {

                    int tmp = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Height;
                    if (hei < tmp) hei = tmp;
                }
            }
            for (int i = 0; i < Ctrls.Count; i++)
            {
                Ctrls[i].Height = hei;
            }
        }
        /// <summary>
        /// Sets every control's Height to the smallest client height among them.
        /// </summary>
        public void LowToolStripMenuItem1_Click(object sender, EventArgs e, List<Control> Ctrls)
        {
            if (Ctrls == null || Ctrls.Count <= 0) return;
            int hei = -1;
            for (int i = 0; i < Ctrls.Count; i++)
            {
                if (hei == -1)
                {

                    hei = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Height;
                }
                else
                {

                    int tmp = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle).Height;
                    if (hei > tmp) hei = tmp;
                }
            }
            for (int i = 0; i < Ctrls.Count; i++)
            {
                Ctrls[i].Height = hei;
            }
        }


        /// <summary>
        /// Spreads the controls evenly between the leftmost left edge and the rightmost right edge.
        /// The list is first sorted in place by screen left edge, so the caller's list order
        /// changes. The gap is the free space divided by the number of gaps, and each control after
        /// the first is placed one gap after the previous control's new right edge. At least two
        /// controls are needed, since there are Count - 1 gaps.
        /// </summary>
        public void HorizontalToolStripMenuItem_Click(object sender, EventArgs e, List<Control> Ctrls)
        {
            if (Ctrls == null || Ctrls.Count <= 1) return;
            // Selection-style sort: after each swap x is read again, so later comparisons use the
            // new smallest left edge for position i.
            for (int i = 0; i < Ctrls.Count; i++)
            {
                Rectangle x = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle);
                for (int j = i + 1; j < Ctrls.Count; j++)
                {
                    if (Ctrls[j].RectangleToScreen(Ctrls[j].ClientRectangle).Left < x.Left)
                    {
                        Control tmp = Ctrls[i];
                        Ctrls[i] = Ctrls[j];
                        Ctrls[j] = tmp;
                        x = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle);
                    }
                }
            }
            int left = -1;
            int right = -1;
            int tmpwidth = 0;

            for (int i = 0; i < Ctrls.Count; i++)
            {
                Rectangle x = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle);
                if (left == -1) left = x.Left;
                if (right == -1) right = x.Right;
                if (left > x.Left) left = x.Left;
                if (right < x.Right) right = x.Right;
                tmpwidth = tmpwidth + x.Width;
            }
            // Example: three controls 50 wide with left edges 0, 100 and 300 span 0 to 350 with
            // 150 of width, so the gap is (350 - 0 - 150) / 2 = 100 and they end at 0, 150 and
            // 300. Integer division drops any remainder, which can leave the last control a few
            // pixels short of the old right edge.
            int midwidth = (right - left - tmpwidth) / (Ctrls.Count - 1);
            for (int i = 1; i < Ctrls.Count; i++)
            {
                Rectangle x = Ctrls[i - 1].RectangleToScreen(Ctrls[i - 1].ClientRectangle);
                // The previous control is measured again after it moved, so each placement builds
                // on the one before it.
                Ctrls[i].Left = x.Left + x.Width + midwidth - Ctrls[i].Parent.RectangleToScreen(new Rectangle(0, 0, 1, 1)).Left;
            }
        }

        /// <summary>
        /// Sorts by left edge as HorizontalToolStripMenuItem_Click does, then packs the controls
        /// side by side with no gap, each starting at the previous one's right edge. The first
        /// control stays where it is.
        /// </summary>
        public void CancelHorizontalToolStripMenuItem1_Click(object sender, EventArgs e, List<Control> Ctrls)
        {
            if (Ctrls == null || Ctrls.Count <= 0) return;
            for (int i = 0; i < Ctrls.Count; i++)
            {
                Rectangle x = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle);
                for (int j = i + 1; j < Ctrls.Count; j++)
                {
                    if (Ctrls[j].RectangleToScreen(Ctrls[j].ClientRectangle).Left < x.Left)
                    {
                        Control tmp = Ctrls[i];
                        Ctrls[i] = Ctrls[j];
                        Ctrls[j] = tmp;
                        x = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle);
                    }
                }
            }
            for (int i = 1; i < Ctrls.Count; i++)
            {
                Rectangle x = Ctrls[i - 1].RectangleToScreen(Ctrls[i - 1].ClientRectangle);
                Ctrls[i].Left = x.Left + x.Width - Ctrls[i].Parent.RectangleToScreen(new Rectangle(0, 0, 1, 1)).Left;
            }
        }


        /// <summary>
        /// The vertical counterpart of the even spread. It sorts by screen top, takes the free
        /// height between the topmost top and the lowest bottom, and divides it over Count - 1
        /// gaps; here tmpwidth sums heights. Example: height-20 controls at tops 0, 50 and 200 span
        /// 0 to 220, so the gap is (220 - 60) / 2 = 80 and the tops become 0, 100 and 200.
        /// </summary>
        public void VerticalToolStripMenuItem_Click(object sender, EventArgs e, List<Control> Ctrls)
        {
            if (Ctrls == null || Ctrls.Count <= 1) return;
            for (int i = 0; i < Ctrls.Count; i++)
            {
                Rectangle x = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle);
                for (int j = i + 1; j < Ctrls.Count; j++)
                {
                    if (Ctrls[j].RectangleToScreen(Ctrls[j].ClientRectangle).Top < x.Top)
                    {
                        Control tmp = Ctrls[i];
                        Ctrls[i] = Ctrls[j];
                        Ctrls[j] = tmp;
                        x = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle);
                    }
                }
            }
            int top = -1;
            int bottom = -1;
            int tmpwidth = 0;

            for (int i = 0; i < Ctrls.Count; i++)
            {
                Rectangle x = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle);
                if (top == -1) top = x.Top;
                if (bottom == -1) bottom = x.Bottom;
                if (top > x.Top) top = x.Top;
                if (bottom < x.Bottom) bottom = x.Bottom;
                tmpwidth = tmpwidth + x.Height;
            }
            int midwidth = (bottom - top - tmpwidth) / (Ctrls.Count - 1);
            for (int i = 1; i < Ctrls.Count; i++)
            {
                Rectangle x = Ctrls[i - 1].RectangleToScreen(Ctrls[i - 1].ClientRectangle);
                Ctrls[i].Top = x.Top + x.Height + midwidth - Ctrls[i].Parent.RectangleToScreen(new Rectangle(0, 0, 1, 1)).Top;
            }
        }

        /// <summary>
        /// Sorts by top edge and stacks the controls with no gap, each starting at the previous
        /// one's bottom. The topmost control stays where it is.
        /// </summary>
        public void CancelVerticalToolStripMenuItem_Click(object sender, EventArgs e, List<Control> Ctrls)
        {
            if (Ctrls == null || Ctrls.Count <= 0) return;
            for (int i = 0; i < Ctrls.Count; i++)
            {
                Rectangle x = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle);
                for (int j = i + 1; j < Ctrls.Count; j++)
                {
                    if (Ctrls[j].RectangleToScreen(Ctrls[j].ClientRectangle).Top < x.Top)
                    {
                        Control tmp = Ctrls[i];
                        Ctrls[i] = Ctrls[j];
                        Ctrls[j] = tmp;
                        x = Ctrls[i].RectangleToScreen(Ctrls[i].ClientRectangle);
                    }
                }
            }
            for (int i = 1; i < Ctrls.Count; i++)
            {
                Rectangle x = Ctrls[i - 1].RectangleToScreen(Ctrls[i - 1].ClientRectangle);
                Ctrls[i].Top = x.Top + x.Height - Ctrls[i].Parent.RectangleToScreen(new Rectangle(0, 0, 1, 1)).Top;
            }
        }

        #endregion
        /// <summary>
        /// メール検査
        /// </summary>
        /// <param name="_address">検査対象输入文字列</param>
        /// <returns>True：合格　Ｆａｌｓｅ：不合格</returns>
        public bool IsValideMailFormat(string _address)
        {
            bool ret = false;
            if (string .IsNullOrEmpty (_address ) || _address.Trim().Length <=5) return ret;
            if (_address.StartsWith("@") || _address.EndsWith("@")) return ret;
            string[] arrrystr = _address.Split('@');//分割
            if (arrrystr.Length != 2) return ret;
            // Only the first dot in the domain part is looked at.
            if (arrrystr[1].IndexOf('.') > 0 && arrrystr[1].IndexOf('.') < (arrrystr[1].Length - 1)) ret = true;
            return ret;
        }
        /// <summary>
        /// 値から文字列を得る
        /// </summary>
        /// <param name="GetObjectDataItems">値⇔文字列組み参照表</param>
        /// <param name="ID">値</param>
        /// <returns>文字列</returns>
        public string GetTextStrByID(DALVITIX.ObjectDataItem[] GetObjectDataItems, int ID)
        {
            // Searches the value-to-text table in order for the first entry whose ID equals the
            // value and returns its DataText. An empty table, or a table without that ID, gives an
            // empty string.
            string ret = "";
            if (GetObjectDataItems.Length <= 0) return ret;
            for (int i = 0; i < GetObjectDataItems.Length; i++)
            {
                ObjectDataItem tmp = GetObjectDataItems[i];
                if (tmp.ID == ID)
                {
                    ret = tmp.DataText;
                    break;
                }
            }
            return ret;
            
        }
        /// <summary>
        /// ﾒｲﾝﾌｫｰﾑサイス作る
        /// </summary>
        /// <param name="_sizestr">サイス文字列</param>
        /// <param name="_width">幅</param>
        /// <param name="_height">高さ</param>
        /// <param name="_mainform">ﾒｲﾝﾌｫｰﾑ</param>
        public void SetMainFormSize(string _sizestr, int _width, int _height, MainForm _mainform)
        {

            // Maps a size keyword to the main form's size. "max" maximizes; "DesignerSize"
            // restores the form to the passed width and height; each "W…H…" keyword restores it to
            // the width and height written in its name. Any other keyword leaves the form as it
            // is.
            switch (_sizestr)
            {
                case "max":
                    _mainform.WindowState = FormWindowState.Maximized;
                    break;
                case "DesignerSize":
                    _mainform.WindowState = FormWindowState.Normal;
                    _mainform.Width = _width;
                    _mainform.Height = _height;
                    break;
                case "W800H600":
                    _mainform.WindowState = FormWindowState.Normal;
                    _mainform.Width = 800;
                    _mainform.Height = 600;
                    break;
                case "W1024H768":
                    _mainform.WindowState = FormWindowState.Normal;
                    _mainform.Width = 1024;
                    _mainform.Height = 768;
                    break;
                case "W1152H864":
                    _mainform.WindowState = FormWindowState.Normal;
                    _mainform.Width = 1152;
                    _mainform.Height = 864;
                    break;
                case "W1280H600":
                    _mainform.WindowState = FormWindowState.Normal;
                    _mainform.Width = 1280;
                    _mainform.Height = 600;
                    break;
                case "W1280H720":
                    _mainform.WindowState = FormWindowState.Normal;
                    _mainform.Width = 1280;
                    _mainform.Height = 720;
                    break;
                case "W1280H768":
                    _mainform.WindowState = FormWindowState.Normal;
                    _mainform.Width = 1280;
                    _mainform.Height = 768;
                    break;
                case "W1280H960":
                    _mainform.WindowState = FormWindowState.Normal;
                    _mainform.Width = 1280;
                    _mainform.Height = 960;
                    break;
                case "W1280H1024":
                    _mainform.WindowState = FormWindowState.Normal;
                    _mainform.Width = 1280;
                    _mainform.Height = 1024;
                    break;
            }
        }

        /// <summary>
        /// マウスの移動
        /// </summary>
        /// <param name="sendobj">マウス座標</param>
        /// <param name="selectobj">対象コンソール</param>
        /// <param name="isCreatePanel">ハルかどうが</param>
        /// <returns>False:未操作　True 操作</returns>
        public bool ProcMouseDragRectange(object sendobj,ICtrlSelect  selectobj, bool isCreatePanel)
        {
            // Decides whether a control lies wholly inside the rubber-band rectangle the user
            // dragged and, if so, usually selects it. sendobj is the drag rectangle in screen
            // coordinates, boxed as a Rectangle; dragging toward the upper left gives a negative
            // width or height, so the rectangle is first rebuilt with positive size. The control's
            // bounds are taken as MainPanel client coordinates and mapped to screen, and Contains
            // requires the whole control inside. With isCreatePanel set, a CtrlBase is reported
            // but not selected, while an IBaseControl is selected either way.
            bool ret = false;
            bool reverse = false;
            Rectangle rect_screen = (Rectangle)sendobj;
            Rectangle rectScreenReverse = (Rectangle)sendobj;
            Rectangle rectClient = new Rectangle(rect_screen.Location, new Size(rect_screen.Width, rect_screen.Height));
            // Example: a drag starting at (200, 150) with size (-80, -50) becomes the 80 by 50
            // rectangle at (120, 100).
            if (rectClient.Width < 0 || rectClient.Height < 0)
            {
                reverse = true;
                rectClient.Width = (rectClient.Width < 0) ? -rectClient.Width : rectClient.Width;
                rectClient.Height = (rectClient.Height < 0) ? -rectClient.Height : rectClient.Height;
                // Only an axis whose size was negative is shifted by the size.
                rectScreenReverse= new Rectangle(new Point( rect_screen.Width < 0 ? rectClient.Location.X-rectClient.Width : rectClient.Location.X, rect_screen.Height < 0 ? rectClient.Location.Y-rectClient.Height : rectClient.Location.Y),new Size(rectClient.Width,rectClient.Height));
            }

            CtrlBase tmpA = selectobj as CtrlBase;
            if (tmpA != null)
            {
                // The reverse flag means only one of the two tests can succeed: rectClient is used
                // when the drag already had a positive size, rectScreenReverse when it did not.
                if (!reverse && rectClient.Contains(PublicDef.Context.MainPanel.RectangleToScreen(new Rectangle(tmpA.GetControl().Location, tmpA.GetControl().Size))))
                {
                    if (!isCreatePanel) selectobj.SelectCtrl(true);
                    ret = true;
                }

                if (reverse && rectScreenReverse.Contains(PublicDef.Context.MainPanel.RectangleToScreen(new Rectangle(tmpA.GetControl().Location, tmpA.GetControl().Size))))
                {
                    if (!isCreatePanel) selectobj.SelectCtrl(true);
                    ret = true;

                }

            }

            IBaseControl tmpB = selectobj as IBaseControl;
            if (tmpB != null)
            {
                if (!reverse && rectClient.Contains(PublicDef.Context.MainPanel.RectangleToScreen(new Rectangle(tmpB.GetWindowsControl().Location, tmpB.GetWindowsControl().Size))))
                {
                    selectobj.SelectCtrl(true);
                    ret = true;
                }
                if (reverse && rectScreenReverse.Contains(PublicDef.Context.MainPanel.RectangleToScreen(new Rectangle(tmpB.GetWindowsControl().Location, tmpB.GetWindowsControl().Size))))
                {
                    selectobj.SelectCtrl(true);
                    ret = true;
                }


            }


            return ret;

        }
        

       #region　クスタマーﾌｧｲﾙと通話履歴ファイルの関連プロセス
       /// <summary>
       /// CSVﾌｧｲﾙからｶｽﾀﾏ取り込む
       /// </summary>
       /// <param name="filename">CSVﾌｧｲﾙパス</param>
       /// <param name="istitle">表題があっかどうが</param>
       /// <returns>なｼ</returns>
        public void GetDataFromCSVFile(string filename, bool istitle)
        {
            // Loads a customer CSV into PublicDef.Context. The first line becomes the field list
            // LstPubFieldInfo, with any read-only customer fields it lacks appended, and every
            // later line becomes a row of LstCSVData through AddCSVDataToLstCSVData. With istitle
            // true the loop stops after the header, so only the field list is loaded.
            // LstPubFieldInfo is cleared on entry, while LstCSVData is only appended to here.
            // Errors while reading are shown as a hint rather than thrown.
            PublicDef.Context.LstPubFieldInfo.Clear();
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename)) return;
            // IsOpenFile tries to open the file for appending. If that fails, the file counts as
            // held elsewhere and nothing is loaded; the error has already been shown.
            if(IsOpenFile(filename))  
            {
                return;
            }
            try
                {
                    // OpenOrCreate opens the existing file here, since the file was just found to
                    // exist. Encoding.Default reads it in the system's default code page.
                    FileStream fs = new FileStream(filename, FileMode.OpenOrCreate);
                    StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
                    int rowindex = 0;
                    while (!sr.EndOfStream)
                    {
                        // A blank line gives a null array and is skipped, but rowindex still
                        // advances, so a blank line still uses up a row number.
                        string[] arry = GetCSVStrArray(sr.ReadLine().Trim());
                        rowindex++;
                        if (istitle)//即ち第一行を表題として扱う
                        {
                            if (arry != null)
                            {
                                for (int i = 0; i < arry.Length; i++)
                                {
                                    PublicDef.stFields tmp = new PublicDef.stFields();
                                    tmp.fieldname = arry[i].ToString().Trim();//はず表題を加える
                                    tmp.fieldvalue = "";
                                    PublicDef.Context.LstPubFieldInfo.Add(tmp);
                                }
                                // Read-only system columns go after the file's own columns, and
                                // only those the header lacks, compared trimmed and
                                // case-insensitively. A file that already has them keeps its own
                                // column order.
                                for (int i = 0; i < PublicDef.Context.CustomerReadOnlyFields.Length; i++)
                                {
                                    string csysfieldname = PublicDef.Context.CustomerReadOnlyFields[i].fieldname;
                                    if (IsExistFieldInLstPubFieldInfo(csysfieldname) >= 0) continue;
                                    PublicDef.stFields tmp = new PublicDef.stFields();
                                    tmp.fieldname = csysfieldname;//はず表題を加える
                                    tmp.fieldvalue = "";
                                    PublicDef.Context.LstPubFieldInfo.Add(tmp);
                                }
                            }
                            break;
                        }
                        else
                        {
                            // The same header handling as the istitle branch, except that reading
                            // goes on so data rows follow. If the first line is blank, no header
                            // is built and later rows are stored against an empty field list.
                            if (arry != null && rowindex == 1)//もし表題でありな場合
                            {
                                for (int i = 0; i < arry.Length; i++)
                                {
                                    PublicDef.stFields tmp = new PublicDef.stFields();
                                    tmp.fieldname = arry[i].ToString().Trim();//はず表題を加える
                                    tmp.fieldvalue = "";
                                    PublicDef.Context.LstPubFieldInfo.Add(tmp);
                                }
                                for (int i = 0; i < PublicDef.Context.CustomerReadOnlyFields.Length; i++)
                                {
                                    string csysfieldname = PublicDef.Context.CustomerReadOnlyFields[i].fieldname;
                                    if (IsExistFieldInLstPubFieldInfo(csysfieldname) >= 0) continue;
                                    PublicDef.stFields tmp = new PublicDef.stFields();
                                    tmp.fieldname = csysfieldname;//はず表題を加える
                                    tmp.fieldvalue = "";
                                    PublicDef.Context.LstPubFieldInfo.Add(tmp);
                                }
                            }
                        }
                         
                        // Data rows get indexes from 1 (rowindex - 1), matching the numbers later
                        // used for DALVITIX_CU_SysID.
                        if (arry != null && rowindex  > 1)//もし第2行であるの場合，内容を加える
                        {
                            AddCSVDataToLstCSVData(arry, rowindex - 1);
                            
                        }



                    }
                    sr.Close();
                    fs.Close();

                }
                catch (System.Exception ex)
                {
                    PublicDef.Context.HintMessage("Error: " + ex.Message);
                }
            }
        /// <summary>
        /// CSVﾌｧｲﾙの一行からﾃﾞｰﾀﾓｼﾞｭﾙに配列を取る
        /// </summary>
        /// <param name="line">1行のﾃﾞｰﾀ</param>
        /// <returns>ﾃﾞｰﾀﾓｼﾞｭﾙ</returns>
        private string[] GetCSVStrArray(string line)
        {
            // Splits one CSV line into cells and strips surrounding double quotes. If the line
            // contains a quote-comma boundary (,", "," or ",), it is split on those boundaries
            // only, so commas inside quoted cells survive; otherwise it is split on every comma.
            // Example: the line "a","b,c","d" (quotes included) gives a, b,c and d. An empty line
            // returns null.
            if (line == null || line == "") return null;
            string text = ",\"|\",\"|\",";
            string[] tmparry = null;

            // The pattern is an alternation, so IsMatch succeeds when any one of the three
            // boundaries appears anywhere in the line.
            if (Regex.IsMatch(line, text))
            {
                tmparry = Regex.Split(line, ",\"|\",\"|\",");
            }
            else
            
                tmparry = line.Split(',');
            int len = 0;
            if (tmparry == null) return null;
            len = tmparry.Length;
            try
            {
                string[] rtn = new string[len];

                for (int i = 0; i < len; i++)
                {
                    string tmp = tmparry[i];
                    // Trim removes quote characters only at the two ends, so quotes inside a cell
                    // stay.
                    tmp = tmp.Trim('"');
                    rtn[i] = tmp;

                }
                return rtn;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 读入ﾃﾞｰﾀをﾃﾞｰﾀﾌｧｲﾙに追加
        /// </summary>
        /// <param name="csvdata">ﾃﾞｰﾀﾓｼﾞｭﾙ</param>
        /// <param name="rowindex">ｾﾞﾛ数ﾖﾘｽﾄﾀｰｰﾀﾌｧｲﾙのindexと呼ばれる</param>
        /// <returns>なｼ</returns>
        private void AddCSVDataToLstCSVData(string[] csvdata, int rowindex)
        {
            PublicDef.stCSV_FieldInfo onerow = new PublicDef.stCSV_FieldInfo();
            onerow.lstData = new List<PublicDef.stFields>();

            // Fields and cells are paired by position: the i-th cell always goes under the i-th
            // field name.
            if (csvdata.Length >= PublicDef.Context.LstPubFieldInfo.Count)
            {
                onerow = new PublicDef.stCSV_FieldInfo();
                onerow.lstData = new List<PublicDef.stFields>();

                for (int i = 0; i < PublicDef.Context.LstPubFieldInfo.Count; i++)
                {
                    PublicDef.stFields tmp = new PublicDef.stFields();
                    tmp.fieldname = PublicDef.Context.LstPubFieldInfo[i].fieldname;
                    tmp.fieldvalue = (string.IsNullOrEmpty(csvdata[i])) ? "" : csvdata[i].ToString();
                    onerow.lstData.Add(tmp);
                }
                PublicDef.Context.LstCSVData.Add(onerow);
            }
            else
            {
                onerow = new PublicDef.stCSV_FieldInfo();
                onerow.lstData = new List<PublicDef.stFields>();
                for (int i = 0; i < csvdata.Length; i++)
                {
                    PublicDef.stFields tmp = new PublicDef.stFields();
                    tmp.fieldname = PublicDef.Context.LstPubFieldInfo[i].fieldname;
                    tmp.fieldvalue = (string.IsNullOrEmpty(csvdata[i])) ? "" : csvdata[i].ToString();
                    onerow.lstData.Add(tmp);
                }
                for (int i = 0; i < PublicDef.Context.LstPubFieldInfo.Count - csvdata.Length; i++)
                {
                    //---
                    if (PublicDef.Context.LstPubFieldInfo[csvdata.Length + i].fieldname.ToLower().Equals("DALVITIX_CU_SysID".ToLower()))
                    {

                        PublicDef.stFields tmp = new PublicDef.stFields();
                        tmp.fieldname = PublicDef.Context.LstPubFieldInfo[csvdata.Length + i].fieldname;
                        tmp.fieldvalue = rowindex.ToString();
                        onerow.lstData.Add(tmp);
                    }
                    else
                    {
                        PublicDef.stFields tmp = new PublicDef.stFields();
                        tmp.fieldname = PublicDef.Context.LstPubFieldInfo[csvdata.Length + i].fieldname;
                        tmp.fieldvalue = "";
                        onerow.lstData.Add(tmp);
                    }
                }
                PublicDef.Context.LstCSVData.Add(onerow);
            }
        }

        /// <summary>
        /// 読入通話履歴CSVﾌｧｲﾙﾃﾞｰﾀ
        /// </summary>
        /// <param name="csvfilename">ﾌｧｲﾙの相対パス</param>
        public void GetCallHistoryDataFromCSVFile(string csvfilename)
        {
            // Loads the call-history file beside the customer CSV (same name ending in _HY.CSV)
            // into LstHisPubFieldInfo and LstCSVHisData. If that file is missing, a header built
            // from the configured LstHis_Columns plus the read-only history fields is written as a
            // new file. If the file's header no longer matches the configured columns, the file is
            // copied to a _Bak.CSV backup, deleted and recreated with the configured header, and
            // none of its rows are loaded.
            PublicDef.Context.LstHisPubFieldInfo.Clear();
            if (PublicDef.Context.LstHis_Columns.Count < 0) return;
            
            if (string.IsNullOrEmpty(csvfilename) || !File.Exists(csvfilename)) return;
            // The history path is derived from csvfilename here, while SaveCallHistoryDataToCSV
            // derives its own from PublicDef.Context.CSVFile. Both have to name the same customer
            // file for the header to land in this history file.
            string filename = GetCallHistoryFile(csvfilename, false);
            if (!File.Exists(filename))
            {
                for (int i = 0; i < PublicDef.Context.LstHis_Columns.Count; i++)
                {
                    PublicDef.stFields tmp = new PublicDef.stFields();
                    tmp.fieldname = PublicDef.Context.LstHis_Columns[i].ToString();//はず表題を加える
                    tmp.fieldvalue = "";
                    PublicDef.Context.LstHisPubFieldInfo.Add(tmp);
                }
                for (int i = 0; i < PublicDef.Context.CallHistoryReadOnlyFields.Length; i++)
                {
                    string csysfieldname = PublicDef.Context.CallHistoryReadOnlyFields[i].fieldname;
                    if (IsExistFieldInLstHisPubFieldInfo(csysfieldname) >= 0) continue;
                    PublicDef.stFields tmp = new PublicDef.stFields();
                    tmp.fieldname = csysfieldname;//はず表題を加える
                    tmp.fieldvalue = "";
                    PublicDef.Context.LstHisPubFieldInfo.Add(tmp);
                }
                // An empty row list makes SaveCallHistoryDataToCSV write only the header, since
                // the file does not exist yet.
                SaveCallHistoryDataToCSV(new List<PublicDef.stFields>());
            }
            else
            {
                try
                {
                    FileStream fs = new FileStream(filename, FileMode.OpenOrCreate);
                    StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
                    int rowindex = 0;
                    bool ischange = false;
                    while (!sr.EndOfStream)
                    {
                        // A blank line comes back null and is skipped, but still counts in
                        // rowindex.
                        string[] arry = GetCSVStrArray(sr.ReadLine().Trim());
                        rowindex++;
                        if (arry != null && rowindex == 1)//もし表題でありな場合
                        {
                            for (int i = 0; i < arry.Length; i++)
                            {
                                PublicDef.stFields tmp = new PublicDef.stFields();
                                tmp.fieldname = arry[i].ToString().Trim();//はず表題を加える
                                tmp.fieldvalue = "";
                                PublicDef.Context.LstHisPubFieldInfo.Add(tmp);
                            }
                            for (int i = 0; i < PublicDef.Context.CallHistoryReadOnlyFields.Length; i++)
                            {
                                string csysfieldname = PublicDef.Context.CallHistoryReadOnlyFields[i].fieldname;
                                if (IsExistFieldInLstHisPubFieldInfo(csysfieldname) >= 0) continue;
                                PublicDef.stFields tmp = new PublicDef.stFields();
                                tmp.fieldname = csysfieldname;//はず表題を加える
                                tmp.fieldvalue = "";
                                PublicDef.Context.LstHisPubFieldInfo.Add(tmp);
                            }
                            // The comparison runs once, on the header line. When it reports a
                            // change, the data rows after it are not loaded.
                            ischange = CheckLstHis_ColumnsIsChange(PublicDef.Context.LstHis_Columns);

                        }

                        if (!ischange)
                        {
                            if (arry != null && rowindex > 1)//もし第2行であるの場合，内容を加える
                            {
                                AddCallHistoryCSVDataToLstCSVHisData(arry, rowindex - 1);
                            }
                        }

                    }
                    sr.Close();
                    fs.Close();
                    // Rebuilding happens after the reader is closed, because File.Copy and
                    // File.Delete act on the file that was just open.
                    if (ischange)
                    {
                        try
                        {
                            string bakhyfile = GetCallHistoryFile(filename, true);
                            // Copy overwrites any earlier backup with the same name.
                            File.Copy(filename, bakhyfile, true);
                            File.Delete(filename);
                            // The header read from the old file is dropped and rebuilt from the
                            // configured columns, and then written as the only line of the new
                            // file.
                            PublicDef.Context.LstHisPubFieldInfo.Clear();
                            for (int i = 0; i < PublicDef.Context.LstHis_Columns.Count; i++)
                            {
                                PublicDef.stFields tmp = new PublicDef.stFields();
                                tmp.fieldname = PublicDef.Context.LstHis_Columns[i].ToString();//はず表題を加える
                                tmp.fieldvalue = "";
                                PublicDef.Context.LstHisPubFieldInfo.Add(tmp);
                            }
                            for (int i = 0; i < PublicDef.Context.CallHistoryReadOnlyFields.Length; i++)
                            {
                                string csysfieldname = PublicDef.Context.CallHistoryReadOnlyFields[i].fieldname;
                                if (IsExistFieldInLstHisPubFieldInfo(csysfieldname) >= 0) continue;
                                PublicDef.stFields tmp = new PublicDef.stFields();
                                tmp.fieldname = csysfieldname;//はず表題を加える
                                tmp.fieldvalue = "";
                                PublicDef.Context.LstHisPubFieldInfo.Add(tmp);
                            }
                            SaveCallHistoryDataToCSV(new List<PublicDef.stFields>());
                        }
                        catch (System.Exception ex)
                        {
                            PublicDef.Context.HintMessage(ex.Message);
                        }
                    }


                    
                }
                catch (System.Exception ex)
                {
                    PublicDef.Context.HintMessage("Error: " + ex.Message);
                }
 

            }

        }

        /// <summary>
        /// メモリのヘッダフィルドが通話履歴ファイルと違い判断
        /// </summary>
        /// <param name="newlst"></param>
        /// <returns></returns>
        private bool CheckLstHis_ColumnsIsChange(System.Collections.ArrayList newlst)
        {
            // Returns true when the configured history columns and the header just read differ in
            // any non-system field, checked in both directions: a configured column missing from
            // the header, or a header field missing from the configured columns. Read-only history
            // fields are ignored on both sides. The first direction compares case-insensitively
            // through IsExistFieldInLstHisPubFieldInfo, the second case-sensitively through
            // isExistInArraylist, so a column that differs only in letter case counts as a change.
            // An empty list on either side gives false.
            bool ret = false;

            if (newlst.Count <=0 || PublicDef.Context.LstHis_Columns.Count <=0) return ret;
            for (int i = 0; i < newlst.Count; i++)
            {
                string filednewlst = newlst[i].ToString().Trim();
                if (IsExistCallHistoryCSVSysField(filednewlst)) continue;
                if (IsExistFieldInLstHisPubFieldInfo(filednewlst) < 0)
                {
                    ret = true;
                    return ret;
                }

            }
            for (int i = 0; i < PublicDef.Context.LstHisPubFieldInfo.Count; i++)
            {

                string filedHis = PublicDef.Context.LstHisPubFieldInfo[i].fieldname.Trim();
                if (IsExistCallHistoryCSVSysField(filedHis)) continue;
                if (!isExistInArraylist(PublicDef.Context.LstHis_Columns, filedHis))
                {
                    ret = true;
                    return ret;
                }
            }

                return ret;

        }

        /// <summary>
        /// ArrayList　因fieldname存在フィルド
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="fieldname"></param>
        /// <returns></returns>
        private bool isExistInArraylist(ArrayList lst, string fieldname)
        {
            // Exact, case-sensitive match after trimming both sides; each element is turned into
            // text with ToString first.
            bool ret = false;
            for (int i = 0; i < lst.Count; i++)
            {
                string str = lst[i].ToString().Trim();
                if (str.Equals(fieldname.Trim()))
                {
                    ret = true;
                    break;
                }
            }
            return ret;

        }

        /// <summary>
        /// 読み入ﾃﾞｰﾀをﾌｧｲﾙ追加
        /// </summary>
        /// <param name="csvdata">ﾃﾞｰﾀ部</param>
        /// <param name="rowindex">対象のindex</param>
        /// <returns>なｼ</returns>
        private void AddCallHistoryCSVDataToLstCSVHisData(string[] csvdata, int rowindex)
        {
            // The same position pairing as AddCSVDataToLstCSVData, for history rows. Cells map
            // onto LstHisPubFieldInfo by index, extra cells are dropped, and missing trailing
            // fields become empty text; no field value is generated here.
            PublicDef.stCSV_FieldInfo onerow = new PublicDef.stCSV_FieldInfo();
            onerow.lstData = new List<PublicDef.stFields>();

            if (csvdata.Length >= PublicDef.Context.LstHisPubFieldInfo.Count)
            {
                onerow = new PublicDef.stCSV_FieldInfo();
                onerow.lstData = new List<PublicDef.stFields>();

                for (int i = 0; i < PublicDef.Context.LstHisPubFieldInfo.Count; i++)
                {
                    PublicDef.stFields tmp = new PublicDef.stFields();
                    tmp.fieldname = PublicDef.Context.LstHisPubFieldInfo[i].fieldname;
                    tmp.fieldvalue = (string.IsNullOrEmpty(csvdata[i])) ? "" : csvdata[i].ToString();
                    onerow.lstData.Add(tmp);
                }
                PublicDef.Context.LstCSVHisData.Add(onerow);
            }
            else
            {
                onerow = new PublicDef.stCSV_FieldInfo();
                onerow.lstData = new List<PublicDef.stFields>();
                for (int i = 0; i < csvdata.Length; i++)
                {
                    PublicDef.stFields tmp = new PublicDef.stFields();
                    tmp.fieldname = PublicDef.Context.LstHisPubFieldInfo[i].fieldname;
                    tmp.fieldvalue = (string.IsNullOrEmpty(csvdata[i])) ? "" : csvdata[i].ToString();
                    onerow.lstData.Add(tmp);
                }
                for (int i = 0; i < PublicDef.Context.LstHisPubFieldInfo.Count - csvdata.Length; i++)
                {
                    PublicDef.stFields tmp1 = new PublicDef.stFields();
                    tmp1.fieldname = PublicDef.Context.LstHisPubFieldInfo[csvdata.Length + i].fieldname;
                    tmp1.fieldvalue = "";
                    onerow.lstData.Add(tmp1);
                }
                PublicDef.Context.LstCSVHisData.Add(onerow);
            }
        }
        /// <summary>
        /// フィルド名はCSVファイルコラム目取れり
        /// </summary>
        /// <param name="fieldname">ファィルド名</param>
        /// <returns>index</returns>
        private int GetColIndexInLstHisPubFieldInfo(string fieldname)
        {
            // Returns the position of the named field in the history field list, compared trimmed
            // and case-insensitively, or -1 when it is absent or the list is empty.
            int ret = -1;
            if (PublicDef.Context.LstHisPubFieldInfo.Count <= 0) return ret;
            for (int i = 0; i < PublicDef.Context.LstHisPubFieldInfo.Count; i++)
            {
                string str = PublicDef.Context.LstHisPubFieldInfo[i].fieldname.ToLower().Trim();
                if (str.Equals(fieldname.ToLower().Trim()))
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// クスタマーCSV設定リストの通登録数をから指定ﾌｨﾙﾄﾞﾃﾞｰﾀ取る
        /// </summary>
        /// <param name="row">指定数</param>
        /// <param name="fieldname">指定ﾌｨﾙﾄﾞ名前</param>
        /// <returns>指定ﾌｨﾙﾄﾞﾃﾞｰﾀ</returns>
        public string GetOneFieldData(int row, string fieldname)
        {
            // Reads one field of one customer row. row is a zero-based index into LstCSVData, and
            // the first field whose name matches, trimmed and case-insensitively, supplies the
            // value. An out-of-range row, an empty list or an unknown name gives an empty string.
            string ret = "";
            if (PublicDef.Context.LstCSVData == null || PublicDef.Context.LstCSVData.Count <= 0 || row >= PublicDef.Context.LstCSVData.Count) return ret;
            if (row < 0) return ret;
            PublicDef.stCSV_FieldInfo onerow = PublicDef.Context.LstCSVData[row];
            if (onerow.lstData == null || onerow.lstData.Count <= 0) return ret;
            for (int i = 0; i < onerow.lstData.Count; i++)
            {
                if (fieldname.ToLower().Trim().Equals(onerow.lstData[i].fieldname.ToLower().Trim()))
                {
                    ret = onerow.lstData[i].fieldvalue;
                    break;

                }

            }
            return ret;
        }
       #endregion


        /// <summary>
        /// CSVﾌｧｲﾙの内容による自動作画
        /// </summary>
        /// <param name="mPanel">作画位置パネルコントロール</param>
        /// <param name="_mainform">メインフォーム</param>
        /// <param name="mChilds">子Itemsコントロールコレクション</param>
        /// <param name="TopPanelHeight">メインフォームの上パネルの高さ</param>
        /// <param name="BottomPaneHeight">メインフォームの下パネルの高さ</param>
        /// <returns>なし</returns>
        public void AutoAddObject(Panel mPanel, MainForm _mainform, ref ArrayList mChilds, int TopPanelHeight, int BottomPaneHeight)
        {
            // Lays out one CtrlShowInfo per customer field in columns of CountOneCol fields,
            // filling each column top to bottom and moving right by the label width, the box width
            // and 20 pixels per column. Read-only system fields are skipped but keep their slot,
            // so each one leaves an empty row in the grid. Each new control takes the field name
            // as title and update field, is added to mChilds and is wired to the main form's
            // delete and event handlers.
            if (PublicDef.Context.LstPubFieldInfo == null || PublicDef.Context.LstPubFieldInfo.Count <= 0) return;
            // The column count rounds up: 25 fields with CountOneCol 10 give 2 full columns and a
            // remainder of 5, so outcol is 3. CountOneCol is a divisor here and has to be above
            // zero.
            int outcol = PublicDef.Context.LstPubFieldInfo.Count / PublicDef.Context.CountOneCol;
            int remainder = PublicDef.Context.LstPubFieldInfo.Count % PublicDef.Context.CountOneCol;
            outcol = (remainder > 0) ? outcol + 1 : outcol;
            int tmpx = PublicDef.Context.DefaLabelLeft + 20;
            int tmpy = PublicDef.Context.DefaLabelTop + TopPanelHeight;
            // Every column except the last is full and runs CountOneCol rows; the last column,
            // handled below, takes whatever is left.
            for (int j = 0; j < outcol - 1; j++)//最後以外
            {
                for (int i = 0; i < PublicDef.Context.CountOneCol; i++)
                {
                    string curele = PublicDef.Context.LstPubFieldInfo[j * PublicDef.Context.CountOneCol + i].fieldname.Trim();
                    if (!IsCurSysFieldName(curele))
                    {
                        int len = curele.Length;
                        int cx = tmpx + j * (mFieldNameMaxLength + PublicDef.Context.DefaTextBoxWidth + 20);
                        // Rows are 24 pixels plus BetweenSpaces apart. Example: with BetweenSpaces
                        // 6, row 2 sits 60 pixels below row 0.
                        int cy = tmpy + i * (24 + PublicDef.Context.BetweenSpaces);
                        Point pt = new Point(cx, cy);
                        CtrlShowInfo tmpobj = new CtrlShowInfo(mPanel, pt, false, false);
                        tmpobj.TitleTxt = curele;
                        tmpobj.UpdateField = curele;
                        // The whole control is sized to label plus box width, and FixTextBoxWidth
                        // then holds the box part at DefaTextBoxWidth.
                        tmpobj.GetControl().Width = mFieldNameMaxLength + PublicDef.Context.DefaTextBoxWidth;
                        tmpobj.FixTextBoxWidth(PublicDef.Context.DefaTextBoxWidth);
                        mChilds.Add(tmpobj);
                        tmpobj.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                        tmpobj.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    }
                }
            }
        //最後のﾌﾟﾛｾｽ
            int remainder1 = PublicDef.Context.LstPubFieldInfo.Count - (outcol - 1) * PublicDef.Context.CountOneCol;
            // remainder1 is the number of fields in the last column: 25 - 2 × 10 = 5 in the
            // example above, or a full CountOneCol when the count divides evenly (20 fields give
            // 10).
            for (int i = 0; i < remainder1; i++)
            {
                string curele = PublicDef.Context.LstPubFieldInfo[(outcol - 1) * PublicDef.Context.CountOneCol + i].fieldname.Trim();
                if (!IsCurSysFieldName(curele))
                {
                    int len = curele.Length;
                    int cx = tmpx + (outcol - 1) * (mFieldNameMaxLength + PublicDef.Context.DefaTextBoxWidth + 20);
                    int cy = tmpy + i * (24 + PublicDef.Context.BetweenSpaces);
                    Point pt = new Point(cx, cy);
                    CtrlShowInfo tmpobj = new CtrlShowInfo(mPanel, pt, false, false);
                    tmpobj.TitleTxt = curele;
                    tmpobj.UpdateField = curele;
                    tmpobj.GetControl().Width = mFieldNameMaxLength + PublicDef.Context.DefaTextBoxWidth;
                    tmpobj.FixTextBoxWidth(PublicDef.Context.DefaTextBoxWidth);
                    mChilds.Add(tmpobj);
                    tmpobj.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    tmpobj.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                }
            }
        }
       
       /// <summary>
       /// Measures the size a CtrlShowInfo takes for a given character count. It builds a temporary
       /// one on MainPanel at (0, 0), calls SetTextSize with charlength and 1, reads the control's
       /// size and deletes the temporary control again. MainPanel has to exist when this is called.
       /// </summary>
       public System.Drawing.Size GetTextBoxSizeByCharLength(int charlength)
        {
            Size ret=new Size(0,0);
            CtrlShowInfo deltmp = new CtrlShowInfo(PublicDef.Context.MainPanel, new Point(0, 0), false, false);
            deltmp.SetTextSize(charlength,1 );
            ret=deltmp.GetControl ().Size;
            deltmp.ProcDelete();
            return ret;
        }
       /// <summary>
       /// 違う属性に代替ｺﾝｿﾛｰﾙを作る(ﾒｲﾝﾌｫｰﾑ)
       /// </summary>
       /// <param name="mPanel">作画位置パネルコントロール</param>
       /// <param name="_mainform">メインフォーム</param>
       /// <param name="mChilds">子Itemsコントロールコレクション</param>
       /// <param name="objecttype">作画されるについて対象コントロール型名称</param>
       /// <param name="alobject">作画されるについて対象コントロール値リスト(combox)</param>
       /// <param name="Oobjtype">代替対象コントロール型</param>
       /// <param name="Oobj">代替対象コントロールオブジェクト</param>
       /// <param name="UpDateField">UpDateﾌｨﾙﾄﾞ</param>
       /// <param name="mClickPoint">作画位置</param>
       /// <param name="mlabel">元のラベル属性デﾌｫﾙﾄ値活用</param>
       /// <param name="oldobjright">代替対象コントロール右の位置</param>
       /// <returns>なし</returns>
        public void procChangeObjectType(Panel mPanel,MainForm _mainform,ref ArrayList mChilds, string objecttype, ArrayList alobject, PublicDef.ObjType Oobjtype, object Oobj, string UpDateField, Point mClickPoint, Label mlabel, Point oldobjright)
        {
            // Replaces a control on the main panel with a new one of the type named by objecttype,
            // keeping the old label's text, font and colours and taking the next MaxID. The
            // replacement is added to mChilds and wired to the main form's handlers, and then the
            // old control is removed through procDeleteoldObj. Except for multi-value buttons and
            // radio panels, the new control is moved so its right edge sits at oldobjright.X. An
            // unknown objecttype creates nothing and deletes nothing.
            switch (objecttype)
            {
                case "TextBox":
                    // TitleTxt takes the field name, while the visible label text comes from
                    // mlabel a few lines below.
                    CtrlShowInfo tmobjshow = new CtrlShowInfo(mPanel, mClickPoint, false, false);
                    tmobjshow.TitleTxt = UpDateField;
                    tmobjshow.UpdateField = UpDateField;
                    tmobjshow.GetControl().Width = mFieldNameMaxLength + PublicDef.Context.DefaTextBoxWidth;
                    tmobjshow.FixTextBoxWidth(PublicDef.Context.DefaTextBoxWidth);
                    tmobjshow.GetControl().Location = mClickPoint;
                    tmobjshow.LabelTextStr = mlabel.Text;
                    tmobjshow.MLabel.Font = mlabel.Font;
                    tmobjshow.MLabel.BackColor = mlabel.BackColor;
                    tmobjshow.MLabel.ForeColor = mlabel.ForeColor;

                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    tmobjshow.ID = PublicDef.Context.MaxID;
                    mChilds.Add(tmobjshow);
                    tmobjshow.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    tmobjshow.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    // Right-edge alignment: Left = oldobjright.X - Width. Example: a 270-wide
                    // replacement for a control whose right edge was at X 500 starts at 230.
                    tmobjshow.GetControl().Left = oldobjright.X - tmobjshow.GetControl().Width;
                    procDeleteoldObj(Oobjtype, Oobj);
                    break;
                case "MutiTextBox":
                    // LabelTextStr is first set to the field name and then overwritten with the
                    // old label's text.
                    CtrlInputText tmobjtxt = new CtrlInputText(mPanel, mClickPoint);
                    tmobjtxt.LabelTextStr = UpDateField;
                    tmobjtxt.UpdateField = UpDateField;
                    tmobjtxt.GetControl().Location = mClickPoint;
                    tmobjtxt.LabelTextStr = mlabel.Text;
                    tmobjtxt.MLabel.GetControl().Font = mlabel.Font;
                    tmobjtxt.MLabel.GetControl().BackColor = mlabel.BackColor;
                    tmobjtxt.MLabel.GetControl().ForeColor = mlabel.ForeColor;
                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    tmobjtxt.ID = PublicDef.Context.MaxID;
                    mChilds.Add(tmobjtxt);
                    tmobjtxt.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    tmobjtxt.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    tmobjtxt.GetControl().Left = oldobjright.X - tmobjtxt.GetControl().Width;
                    procDeleteoldObj(Oobjtype, Oobj);

                    break;
                case "Combobox":
                    // The combo starts with index -1, and its items come from alobject below.
                    CtrlComboBox tmobjcb = new CtrlComboBox(mPanel, mClickPoint, null,-1,true, false);
                    tmobjcb.UpdateField = UpDateField;
                    tmobjcb.GetControl().Location = mClickPoint;
                    tmobjcb.LabelTextStr = mlabel.Text;
                    tmobjcb.MLabel.Font = mlabel.Font;
                    tmobjcb.MLabel.BackColor = mlabel.BackColor;
                    tmobjcb.MLabel.ForeColor = mlabel.ForeColor;

                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    tmobjcb.ID = PublicDef.Context.MaxID;
                    mChilds.Add(tmobjcb);
                    // Each alobject entry is cast to PublicDef.stProperty, so the list may hold
                    // only that type. An entry flagged OnOrOff becomes the initial value and
                    // index; if several are flagged, the last one wins.
                    if (alobject != null && alobject.Count > 0)
                    {
                        for (int i = 0; i < alobject.Count; i++)
                        {
                            PublicDef.stProperty tmp = (PublicDef.stProperty)alobject[i];
                            if (tmp.OnOrOff)
                            {
                                tmobjcb.Initializevalue = tmp.text;
                                tmobjcb.Initindex  = i;
                            }
                            tmobjcb.AddTextToComboBox(tmp.text);
                        }
                    }
                    tmobjcb.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    tmobjcb.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    tmobjcb.ReSetLabelAlign(PublicDef.LabelAlign .left  );
                    tmobjcb.GetControl().Left = oldobjright.X - tmobjcb.GetControl().Width;
                    procDeleteoldObj(Oobjtype, Oobj);

                    break;
                case "Button":
                    // Replacing a button with a button returns at once and leaves the old button
                    // in place.
                    if (Oobjtype == PublicDef.ObjType.button)
                        return;
          
                    // Without a value list, a single button takes the old label's text and forms a
                    // group of its own, its BtnGroupID equal to its ID.
                    if (alobject == null || alobject.Count <= 0)
                    {
                        CtrlButton button = new CtrlButton(mPanel, mClickPoint, 35);
                        button.GetControl().Text = mlabel.Text;
                        button.GetControl().Font = mlabel.Font;
                        button.GetControl().BackColor = mlabel.BackColor;
                        button.GetControl().ForeColor = mlabel.ForeColor;
                        button.UpdateField = UpDateField;
                        button.GetControl().Width = PublicDef.Context.DefaButtonWidth;
                        button.GetControl().Location = mClickPoint;
                       
                        PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                        button.ID = PublicDef.Context.MaxID;
                        button.BtnGroupID = PublicDef.Context.MaxID;
                        mChilds.Add(button);
                        button.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                        button.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                        button.GetControl().Left = oldobjright.X - button.GetControl().Width;
                        procDeleteoldObj(Oobjtype, Oobj);

                    }
                    else
                    {
                        // With a value list, one button is made per entry, each DefaButtonWidth +
                        // 10 pixels right of the previous, and all share the first button's ID as
                        // BtnGroupID so that procDeleteoldObj can remove them as a group. Example:
                        // DefaButtonWidth 80 places three buttons at X, X + 90 and X + 180.
                        int FirstID = -1;
                        Point ptmp = mClickPoint;
                        for (int i = 0; i < alobject.Count; i++)
                        {
                            if (i > 0) ptmp = new Point(mClickPoint.X + i * (PublicDef.Context.DefaButtonWidth + 10), mClickPoint.Y);
                            CtrlButton button = new CtrlButton(mPanel, ptmp, 35);
                            button.GetControl().Text = ((PublicDef.stProperty)alobject[i]).text;
                            button.GetControl().Font = mlabel.Font;
                            button.GetControl().BackColor = mlabel.BackColor;
                            button.GetControl().ForeColor = mlabel.ForeColor;
                            button.UpdateField = UpDateField;
                            button.GetControl().Width = PublicDef.Context.DefaButtonWidth;
                            
                            PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                            button.ID = PublicDef.Context.MaxID;
                            if (i == 0) FirstID = PublicDef.Context.MaxID;
                            button.BtnGroupID = FirstID;
                            mChilds.Add(button);
                            button.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                            button.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                        }
                        procDeleteoldObj(Oobjtype, Oobj);
                    }
                    break;

                case "RadioButton":
                    CtrlPanel_RadioButton objrd = new CtrlPanel_RadioButton(mPanel, mClickPoint);
                    objrd.UpdateField = UpDateField;
                    objrd.LabelTextStr = mlabel.Text;
                    objrd.MLabel.GetControl().Font = mlabel.Font;
                    objrd.MLabel.GetControl().BackColor = mlabel.BackColor;
                    objrd.MLabel.GetControl().ForeColor = mlabel.ForeColor;
                    // The label goes above the radio items, and the items built from alobject are
                    // laid out inside the panel starting at its own origin.
                    objrd.ReSetLabelAlign((int)PublicDef.LabelAlign.top);
                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    objrd.ID = PublicDef.Context.MaxID;
                    mChilds.Add(objrd);
                    objrd.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    objrd.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    objrd.CreateRadioButtonList(alobject, mlabel.Text, new Point(0, 0), UpDateField);
                    procDeleteoldObj(Oobjtype, Oobj);

                    break;
                case "DateTime":
                    CtrlDateTime objdata = new CtrlDateTime(mPanel, mClickPoint,false,false,false,false,false);
                    objdata.GetControl().Location = mClickPoint;
                    objdata.UpdateField = UpDateField;
                    objdata.LabelTextStr = mlabel.Text;
                    objdata.MLabel.GetControl().Font = mlabel.Font;
                    objdata.MLabel.GetControl().BackColor = mlabel.BackColor;
                    objdata.MLabel.GetControl().ForeColor = mlabel.ForeColor;
                    // Date controls get the label on top and the same right-edge alignment as the
                    // text types.
                    objdata.ReSetLabelAlign((int)PublicDef.LabelAlign.top);
                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    objdata.ID = PublicDef.Context.MaxID;
                    mChilds.Add(objdata);
                    objdata.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    objdata.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    objdata.GetControl().Left = oldobjright.X - objdata.GetControl().Width;
                    procDeleteoldObj(Oobjtype, Oobj);
                    break;
            }
        }

        /// <summary>
        /// 違う属性に代替ｺﾝｿﾛｰﾙを作る(ｵﾌﾞﾚｰﾀ)
        /// </summary>
        /// <param name="objecttype">作画されるについて対象コントロール型名称</param>
        /// <param name="alobject">作画されるについて対象コントロール値リスト(combox)</param>
        /// <param name="Oobjtype">代替対象コントロール型</param>
        /// <param name="Oobj">代替対象コントロールオブジェクト</param>
        /// <param name="UpDateField">UpDateﾌｨﾙﾄﾞ</param>
        /// <param name="mClickPoint">作画位置</param>
        /// <param name="mlabel">元のラベル属性デﾌｫﾙﾄ値活用</param>
        /// <param name="oldobjright">代替対象コントロール右の位置</param>
        /// <returns>なし</returns>
        public void procChangeObjectTypeInCreatePnl(string objecttype, ArrayList alobject, PublicDef.ObjType Oobjtype, object Oobj, string UpDateField, Point mClickPoint, Label mlabel, Point oldobjright)
        {
            // The same replacement as procChangeObjectType, but the new control goes inside the
            // panel held in PublicDef.Context.PnlChangeParent. It is created on that panel's
            // control, added to the panel's child list and wired to the panel's own handlers.
            // PnlChangeParent has to be set before the call, since its control is read on entry.
            // Placement, ID assignment, right-edge alignment and removal of the old control follow
            // the main-form version case by case.
            CtrlPanel objp =PublicDef.Context.PnlChangeParent ;
            Control objpcontrol = PublicDef.Context.PnlChangeParent.GetControl();
            switch (objecttype)
            {
                case "TextBox":
                    CtrlShowInfo tmobjshow = new CtrlShowInfo(objpcontrol, mClickPoint, false, false);
                    tmobjshow.TitleTxt = UpDateField;
                    tmobjshow.UpdateField = UpDateField;
                    tmobjshow.GetControl().Width = mFieldNameMaxLength + PublicDef.Context.DefaTextBoxWidth;
                    tmobjshow.FixTextBoxWidth(PublicDef.Context.DefaTextBoxWidth);
                    tmobjshow.GetControl().Location = mClickPoint;
                    tmobjshow.LabelTextStr = mlabel.Text;
                    tmobjshow.MLabel.Font = mlabel.Font;
                    tmobjshow.MLabel.BackColor = mlabel.BackColor;
                    tmobjshow.MLabel.ForeColor = mlabel.ForeColor;
                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    tmobjshow.ID = PublicDef.Context.MaxID;
                    // The child goes into the panel's list rather than the main form's mChilds, so
                    // the panel owns it from here on.
                    objp.AddObjectTomChilds (tmobjshow);
                    tmobjshow.OnDeleteing += new EventHandler(objp.ProcChildDeleteing);
                    tmobjshow.OnCtrlEvent += new CtrlEvent(objp.ProcOnCtrlEvent);
                    tmobjshow.GetControl().Left = oldobjright.X - tmobjshow.GetControl().Width;
                    procDeleteoldObj(Oobjtype, Oobj);
                    break;
                case "MutiTextBox":
                    CtrlInputText tmobjtxt = new CtrlInputText(objpcontrol, mClickPoint);
                    tmobjtxt.LabelTextStr = UpDateField;
                    tmobjtxt.UpdateField = UpDateField;
                    tmobjtxt.GetControl().Location = mClickPoint;
                    tmobjtxt.LabelTextStr = mlabel.Text;
                    tmobjtxt.MLabel.GetControl().Font = mlabel.Font;
                    tmobjtxt.MLabel.GetControl().BackColor = mlabel.BackColor;
                    tmobjtxt.MLabel.GetControl().ForeColor = mlabel.ForeColor;

                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    tmobjtxt.ID = PublicDef.Context.MaxID;
                    objp.AddObjectTomChilds (tmobjtxt);
                    tmobjtxt.OnDeleteing += new EventHandler(objp.ProcChildDeleteing);
                    tmobjtxt.OnCtrlEvent += new CtrlEvent(objp.ProcOnCtrlEvent);
                    tmobjtxt.GetControl().Left = oldobjright.X - tmobjtxt.GetControl().Width;
                    procDeleteoldObj(Oobjtype, Oobj);

                    break;
                case "Combobox":
                    CtrlComboBox tmobjcb = new CtrlComboBox(objpcontrol, mClickPoint, null, -1, true, false);
                    tmobjcb.UpdateField = UpDateField;
                    tmobjcb.GetControl().Location = mClickPoint;
                    tmobjcb.LabelTextStr = mlabel.Text;
                    tmobjcb.MLabel.Font = mlabel.Font;
                    tmobjcb.MLabel.BackColor = mlabel.BackColor;
                    tmobjcb.MLabel.ForeColor = mlabel.ForeColor;

                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    tmobjcb.ID = PublicDef.Context.MaxID;
                    objp.AddObjectTomChilds(tmobjcb);
                    if (alobject != null && alobject.Count > 0)
                    {
                        for (int i = 0; i < alobject.Count; i++)
                        {
                            PublicDef.stProperty tmp = (PublicDef.stProperty)alobject[i];
                            if (tmp.OnOrOff)
                            {
                                tmobjcb.Initializevalue = tmp.text;
                                tmobjcb.Initindex = i;
                            }
                            tmobjcb.AddTextToComboBox(tmp.text);
                        }
                    }
                    tmobjcb.OnDeleteing += new EventHandler(objp.ProcChildDeleteing);
                    tmobjcb.OnCtrlEvent += new CtrlEvent(objp.ProcOnCtrlEvent);
                    tmobjcb.ReSetLabelAlign(PublicDef.LabelAlign.left);
                    tmobjcb.GetControl().Left = oldobjright.X - tmobjcb.GetControl().Width;
                    procDeleteoldObj(Oobjtype, Oobj);

                    break;
                case "Button":
                    // As in the main-form version, a button replaced by a button leaves everything
                    // unchanged.
                    if (Oobjtype == PublicDef.ObjType.button)
                        return;
                    if (alobject == null || alobject.Count <= 0)
                    {

                        CtrlButton button = new CtrlButton(objpcontrol, mClickPoint, 35);
                        button.GetControl().Text = mlabel.Text;
                        button.GetControl().Font = mlabel.Font;
                        button.GetControl().BackColor = mlabel.BackColor;
                        button.GetControl().ForeColor = mlabel.ForeColor;
                        button.UpdateField = UpDateField;
                        button.GetControl().Width = PublicDef.Context.DefaButtonWidth;
                        button.GetControl().Location = mClickPoint;

                        PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                        button.ID = PublicDef.Context.MaxID;
                        button.BtnGroupID = PublicDef.Context.MaxID;
                        objp.AddObjectTomChilds(button);
                        button.OnDeleteing += new EventHandler(objp.ProcChildDeleteing);
                        button.OnCtrlEvent += new CtrlEvent(objp.ProcOnCtrlEvent);
                        button.GetControl().Left = oldobjright.X - button.GetControl().Width;
                        procDeleteoldObj(Oobjtype, Oobj);
                    }
                    else
                    {
                        int FirstID = -1;
                        Point ptmp = mClickPoint;
                        for (int i = 0; i < alobject.Count; i++)
                        {
                            // Grouped buttons inside the panel are spaced and grouped exactly as
                            // on the main panel, sharing the first button's ID as BtnGroupID.
                            if (i > 0) ptmp = new Point(mClickPoint.X + i * (PublicDef.Context.DefaButtonWidth + 10), mClickPoint.Y);
                            CtrlButton button = new CtrlButton(objpcontrol, ptmp, 35);
                            button.GetControl().Text = ((PublicDef.stProperty)alobject[i]).text;
                            button.GetControl().Font = mlabel.Font;
                            button.GetControl().BackColor = mlabel.BackColor;
                            button.GetControl().ForeColor = mlabel.ForeColor;
                            button.UpdateField = UpDateField;
                            button.GetControl().Width = PublicDef.Context.DefaButtonWidth;

                            PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                            button.ID = PublicDef.Context.MaxID;
                            if (i == 0) FirstID = PublicDef.Context.MaxID;
                            button.BtnGroupID = FirstID;
                            
                            objp.AddObjectTomChilds (button);
                            button.OnDeleteing += new EventHandler(objp.ProcChildDeleteing);
                            button.OnCtrlEvent += new CtrlEvent(objp.ProcOnCtrlEvent);
                        }
                        procDeleteoldObj(Oobjtype, Oobj);
                    }
                    break;

                case "RadioButton":
                    CtrlPanel_RadioButton objrd = new CtrlPanel_RadioButton(objpcontrol, mClickPoint);
                    objrd.UpdateField = UpDateField;
                    objrd.LabelTextStr = mlabel.Text;
                    objrd.MLabel.GetControl().Font = mlabel.Font;
                    objrd.MLabel.GetControl().BackColor = mlabel.BackColor;
                    objrd.MLabel.GetControl().ForeColor = mlabel.ForeColor;
                    objrd.ReSetLabelAlign((int)PublicDef.LabelAlign.top);
                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    objrd.ID = PublicDef.Context.MaxID;
                    objp.AddObjectTomChilds (objrd);
                    objrd.OnDeleteing += new EventHandler(objp.ProcChildDeleteing);
                    objrd.OnCtrlEvent += new CtrlEvent(objp.ProcOnCtrlEvent);
                    objrd.CreateRadioButtonList(alobject, mlabel.Text, new Point(0, 0), UpDateField);
                    procDeleteoldObj(Oobjtype, Oobj);

                    break;
                case "DateTime":
                    CtrlDateTime objdata = new CtrlDateTime(objpcontrol, mClickPoint,false,false,false,false,false);
                    objdata.GetControl().Location = mClickPoint;
                    objdata.UpdateField = UpDateField;
                    objdata.LabelTextStr = mlabel.Text;
                    objdata.MLabel.GetControl().Font = mlabel.Font;
                    objdata.MLabel.GetControl().BackColor = mlabel.BackColor;
                    objdata.MLabel.GetControl().ForeColor = mlabel.ForeColor;
                    objdata.ReSetLabelAlign((int)PublicDef.LabelAlign.top);
                    PublicDef.Context.MaxID = PublicDef.Context.MaxID + 1;
                    objdata.ID = PublicDef.Context.MaxID;
                    objp.AddObjectTomChilds (objdata);
                    objdata.OnDeleteing += new EventHandler(objp.ProcChildDeleteing);
                    objdata.OnCtrlEvent += new CtrlEvent(objp.ProcOnCtrlEvent);
                    objdata.GetControl().Left = oldobjright.X - objdata.GetControl().Width;
                    procDeleteoldObj(Oobjtype, Oobj);
                    break;
            }
        }

        /// <summary>
        /// 代替対象のﾃﾞｰﾀを解消
        /// </summary>
        /// <param name="_oburtype">対象ｵﾌﾞｼﾞｪｸﾄ型</param>
        /// <param name="Oobj">対象ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <returns>なし</returns>
        private void procDeleteoldObj(PublicDef.ObjType _oburtype, Object Oobj)
        {
            // Deletes the control being replaced, choosing how by the declared type. Buttons are
            // removed with their whole BtnGroupID group; every other listed type goes through its
            // own ProcDelete. If the object is not of the declared type, the cast yields null and
            // nothing is deleted.
            switch (_oburtype)
            {
                case PublicDef.ObjType.textbox:
                    CtrlShowInfo objshow = Oobj as CtrlShowInfo;
                    if (objshow != null) objshow.ProcDelete();
                    break;
                case PublicDef.ObjType.combox:
                    CtrlComboBox objcombo = Oobj as CtrlComboBox;
                    if (objcombo != null) objcombo.ProcDelete();
                    break;
                case PublicDef.ObjType.datetime:
                    CtrlDateTime objdatetime = Oobj as CtrlDateTime;
                    if (objdatetime != null) objdatetime.ProcDelete();
                    break;
                case PublicDef.ObjType.radiobutton:
                    CtrlPanel_RadioButton objradio = Oobj as CtrlPanel_RadioButton;
                    if (objradio != null) objradio.ProcDelete();
                    break;
                case PublicDef.ObjType.button:
                    CtrlButton objbtn = Oobj as CtrlButton;
                    if (objbtn != null) objbtn.ProcDeleteByBtnGroupID(objbtn.BtnGroupID);
                    break;
                case PublicDef.ObjType.multitextbox:
                    CtrlInputText objtext = Oobj as CtrlInputText;
                    if (objtext != null) objtext.ProcDelete();
                    break;


            }
        }

        /// <summary>
        /// こ場なっファイルが聞くことができるかどうが
        /// </summary>
        /// <param name="filename">こ場なっファイルが聞くことができるですよ</param>
        /// <returns>true  open  false not open</returns>
        public bool IsOpenFile(string filename)
        {
            // Reports whether a file cannot be opened for writing. It opens the file in Append
            // mode and closes it at once; any exception counts as "open elsewhere" and is shown as
            // a hint. Append mode creates a missing file, and the caller in GetDataFromCSVFile
            // checks File.Exists before calling.
            bool ret = false;
            try
            {
                FileStream fs = new FileStream(filename, System.IO.FileMode.Append);
                fs.Close(); //不要的に閉じ
            }
            catch (System.Exception ex)
            {
                PublicDef.Context.HintMessage("Error: " + ex.Message);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 通話履歴相対パスを得る
        /// </summary>
        /// <param name="csvfilename">クスタマーファイル相対パスを得る</param>
        /// <param name="issetbakfile">バックアップファイル名前をタルかどうが</param>
        /// <returns>通話履歴相対パス</returns>
        public string GetCallHistoryFile(string csvfilename, bool issetbakfile)
        {
            // Builds the history or backup path beside the given file: its directory, a backslash,
            // its name without extension, then "_HY.CSV", or "_Bak.CSV" when issetbakfile is set.
            // Example: dir\cust.csv gives dir\cust_HY.CSV. GetCallHistoryDataFromCSVFile passes
            // the history file name with issetbakfile true, which gives cust_HY_Bak.CSV. A bare
            // file name with no directory gives a path starting with a backslash.
            string ret = "";
            if (issetbakfile)
                ret = Path.GetDirectoryName(csvfilename).Trim() + "\\" + Path.GetFileNameWithoutExtension(csvfilename) + "_Bak.CSV";
            else
                ret = Path.GetDirectoryName(csvfilename).Trim() + "\\"  + Path.GetFileNameWithoutExtension(csvfilename) + "_HY.CSV";
            return ret;
        }
        /// <summary>
        /// 模擬ｸｽﾃﾏｰﾌｨﾙﾄﾞﾘｽﾄﾀｰｰﾀﾌｧｲﾙに存在
        /// </summary>
        /// <param name="fieldname">ﾌｨﾙﾄﾞ名</param>
        /// <returns>-1　存在しない　あるなｽ</returns>
        public int IsExistFieldInLstPubFieldInfo(string fieldname)
        {
            // Returns the index of the field in LstPubFieldInfo, compared trimmed and
            // case-insensitively, or -1. GetDataFromCSVFile uses it to avoid adding a read-only
            // field the file already has.
            int ret = -1;
            if(PublicDef.Context.LstPubFieldInfo == null || PublicDef.Context.LstPubFieldInfo.Count <= 0) return ret ;
            for (int i = 0; i < PublicDef.Context.LstPubFieldInfo.Count; i++)
            {
                string  str = PublicDef.Context.LstPubFieldInfo[i].fieldname;
                if (str.ToLower().Trim().Equals(fieldname.ToLower().Trim()))
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// 現在のｼｽﾃﾑﾌｨﾙﾄﾞ
        /// </summary>
        /// <param name="fieldname">ﾌｨﾙﾄﾞ名</param>
        /// <returns>ture:ｼｽﾃﾑﾌｨﾙﾄﾞ false:ﾕｰｻﾞｰﾌｨﾙﾄﾞ</returns>
        private bool IsCurSysFieldName(string fieldname)
        {
            // True when the name matches one of CustomerReadOnlyFields, trimmed and
            // case-insensitively. AutoAddObject uses it to leave system fields off the screen.
            bool ret = false;
            for (int i = 0; i < PublicDef.Context.CustomerReadOnlyFields.Length; i++)
            {
                if (fieldname.ToLower().Trim().Equals(PublicDef.Context.CustomerReadOnlyFields[i].fieldname.ToLower().Trim()))
                {
                    ret = true;
                    break;
                }

            }
            return ret;
        }
        /// <summary>
        /// 通話履歴のﾌｨﾙﾄﾞがﾘｽﾄに存在
        /// </summary>
        /// <param name="fieldname">ﾌｨﾙﾄﾞ名</param>
        /// <returns>-1　存在しない　あるなｽ</returns>
        public int IsExistFieldInLstHisPubFieldInfo(string fieldname)
        {
            // Returns the index of the field in LstHisPubFieldInfo, compared trimmed and
            // case-insensitively, or -1. The history loaders use it to skip read-only fields the
            // header already has.
            int ret = -1;
            if (PublicDef.Context.LstHisPubFieldInfo == null || PublicDef.Context.LstHisPubFieldInfo.Count <= 0) return ret;
            for (int i = 0; i < PublicDef.Context.LstHisPubFieldInfo.Count; i++)
            {
                string  str = PublicDef.Context.LstHisPubFieldInfo[i].fieldname;
                if (str.ToLower().Trim().Equals(fieldname.ToLower().Trim()))
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// 通話履歴のｼｽﾃﾑﾌｨﾙﾄﾞ
        /// </summary>
        /// <param name="fieldname">ﾌｨﾙﾄﾞ名</param>
        /// <returns>ture:通話ｼｽﾃﾑﾌｨﾙﾄﾞ false:ﾕｰｻﾞｰﾌｨﾙﾄﾞ</returns>
        private bool IsCallHistorySysFieldName(string fieldname)
        {
            // The same name test as IsCurSysFieldName, run against CallHistoryReadOnlyFields.
            bool ret = false;
            for (int i = 0; i < PublicDef.Context.CallHistoryReadOnlyFields.Length; i++)
            {
                if (fieldname.ToLower().Trim().Equals(PublicDef.Context.CallHistoryReadOnlyFields[i].fieldname.ToLower().Trim()))
                {
                    ret = true;
                    break;
                }

            }
            return ret;
        }
        /// <summary>
        /// クスタマーﾃﾞｨﾌｧｲﾙがｼｽﾃﾑﾌｨﾙﾄﾞ
        /// </summary>
        /// <param name="fieldname">ﾌｨﾙﾄﾞ名</param>
        /// <returns>ﾌｨﾙﾄﾞ名&lt;&gt;-1　ｼｽﾃﾑﾌｨﾙﾄﾞ　　　　　因そうじゃない　-1</returns>
        public bool IsExistCuCSVSysField(string fieldname)
        {
            // True for names in CustomerReadOnlyFields, trimmed and case-insensitive.
            // SubCurCSVDataTolstret uses it to strip customer system fields before a customer row
            // is turned into a history row.
            bool ret = false;
            for (int i = 0; i < PublicDef.Context.CustomerReadOnlyFields.Length; i++)
            {
                string str = PublicDef.Context.CustomerReadOnlyFields[i].fieldname;
                if (str.ToLower().Trim().Equals(fieldname.ToLower().Trim()))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// 通話履歴CSVﾌｧｲﾙがｼｽﾃﾑﾌｨﾙﾄﾞ
        /// </summary>
        /// <param name="fieldname">ﾌｨﾙﾄﾞ名</param>
        /// <returns>ﾌｨﾙﾄﾞ名&lt;&gt;-1　ｼｽﾃﾑﾌｨﾙﾄﾞ　　　　　因そうじゃない　-1</returns>
        public bool IsExistCallHistoryCSVSysField(string fieldname)
        {
            // The same test against CallHistoryReadOnlyFields. CheckLstHis_ColumnsIsChange uses it
            // to ignore system columns when comparing headers.
            bool ret = false;
            for (int i = 0; i < PublicDef.Context.CallHistoryReadOnlyFields.Length; i++)
            {
                string str = PublicDef.Context.CallHistoryReadOnlyFields[i].fieldname;
                if (str.ToLower().Trim().Equals(fieldname.ToLower().Trim()))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// ﾃﾞｰﾀﾌｧｲﾙの中から指定index取る
        /// </summary>
        /// <param name="cursysid">対象数id</param>
        /// <returns>index</returns>
        public int GetIndexInlstCSVDataBySysID(string cursysid)
        {
            // Finds the first customer row whose DALVITIX_CU_SysID value equals cursysid after
            // trimming, and returns its index in LstCSVData, or -1. The field name is matched
            // case-insensitively and the value as exact text, so "07" does not match "7". A row
            // with a null field list ends the search with -1.
            int ret = -1;
            for (int i = 0; i < PublicDef.Context.LstCSVData.Count; i++)
            {
                PublicDef.stCSV_FieldInfo tmp = PublicDef.Context.LstCSVData[i];
                if(tmp.lstData == null || tmp.lstData.Count <0) return ret;
                for (int j = 0; j < tmp.lstData.Count; j++)
                {
                    PublicDef.stFields tmp1 = tmp.lstData[j];
                    if(tmp1.fieldname.ToLower().Trim().Equals("DALVITIX_CU_SysID".ToLower()))
                    {
                        if (tmp1.fieldvalue.Trim().Equals(cursysid.Trim()))
                        {
                            ret = i;
                            return ret;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// ﾃﾞｰﾀﾌｧｲﾙの中から指定数を取得する
        /// </summary>
        /// <param name="index">ﾃﾞｰﾀﾌｧｲﾙリストのindex</param>
        /// <returns>IDﾌｨﾙﾄﾞから得た指定数</returns>
        public int GetSysIDInlstCSVDataByIndex(int Index)
        {
            // Reads the DALVITIX_CU_SysID of the row at Index as an integer. An out-of-range
            // index, a row without the field, or a value Convert.ToInt32 rejects gives -1, while a
            // null value converts to 0. Example: "12" gives 12 and "" gives -1.
            int ret = -1;
            if (Index <0 || Index >= PublicDef.Context.LstCSVData.Count) return ret;
            
                PublicDef.stCSV_FieldInfo tmp = PublicDef.Context.LstCSVData[Index];
                if (tmp.lstData == null || tmp.lstData.Count < 0) return ret;
                for (int j = 0; j < tmp.lstData.Count; j++)
                {
                    PublicDef.stFields tmp1 = tmp.lstData[j];
                    if (tmp1.fieldname.ToLower().Trim().Equals("DALVITIX_CU_SysID".ToLower()))
                    {
                        try
                        {
                            ret = Convert.ToInt32(tmp1.fieldvalue);
                        }
                        catch
                        {
                            ret = -1;
                        }
                        return ret;
                    }
                }
            
            return ret;
        }
        /// <summary>
        /// ﾃﾞｰﾀﾌｧｲﾙ一行ファイルから現在の数を得る
        /// </summary>
        /// <param name="OneRowData">ﾃﾞｰﾀﾌｧｲﾙ一行ﾃﾞｰﾀﾌｧｲﾙ</param>
        /// <returns>現在のsysid</returns>
        public int GetSysIDInlstCSVData(PublicDef.stCSV_FieldInfo OneRowData)
        {
            // The same ID conversion as GetSysIDInlstCSVDataByIndex, applied to a row the caller
            // already holds.
            int ret = -1;
                if (OneRowData.lstData == null || OneRowData.lstData.Count < 0) return ret;
                for (int j = 0; j < OneRowData.lstData.Count; j++)
                {
                    PublicDef.stFields tmp1 = OneRowData.lstData[j];
                    if (tmp1.fieldname.ToLower().Trim().Equals("DALVITIX_CU_SysID".ToLower()))
                    {
                        try
                        {
                            ret = Convert.ToInt32(tmp1.fieldvalue);
                        }
                        catch
                        {
                            ret = -1;
                        }
                        return ret;
                    }
                }
            return ret;
        }

        /// <summary>
        /// ﾃﾞｰﾀﾌｧｲﾙ行とﾌｨﾙﾄﾞ名でﾌｨﾙﾄﾞﾃﾞｰﾀを取得する
        /// </summary>
        /// <param name="index">指定行</param>
        /// <param name="fieldname">指定ﾌｨﾙﾄﾞ名</param>
        /// <returns>指定ﾌｨﾙﾄﾞﾃﾞｰﾀ</returns>
        public string GetFieldValueInlstCSVDataByindex(int index,string fieldname)
        {
            // Returns the value of the named field in customer row index, compared trimmed and
            // case-insensitively. A bad index, an empty row or an unknown name gives an empty
            // string. GetBespeakHintstr builds its summary text from this.
            string ret = "";
            if (index >= PublicDef.Context.LstCSVData.Count || index < 0) return ret;
            PublicDef.stCSV_FieldInfo tmp = PublicDef.Context.LstCSVData[index];
            if (tmp.lstData == null || tmp.lstData.Count <= 0) return ret;
            for (int j = 0; j < tmp.lstData.Count; j++)
            {
                PublicDef.stFields tmp1 = tmp.lstData[j];
                if (tmp1.fieldname.ToLower().Trim().Equals(fieldname.ToLower().Trim()))
                {
                    ret = tmp1.fieldvalue;
                    break;
                }
            }
            return ret;

        }

        /// <summary>
        /// ﾃﾞｰﾀﾌｧｲﾙ行とﾌｨﾙﾄﾞ名でﾌｨﾙﾄﾞﾃﾞｰﾀを取得する
        /// </summary>
        /// <param name="index">指定行</param>
        /// <param name="fieldname">指定ﾌｨﾙﾄﾞ名</param>
        /// <returns>指定ﾌｨﾙﾄﾞﾃﾞｰﾀ</returns>
        public string GetFieldValueInlsHistCSVDataByindex(List<PublicDef.stCSV_FieldInfo> lstHisCsvData, int index, string fieldname)
        {
            // The same lookup over a history row list supplied by the caller;
            // GetlstHisCSVByCuCSVSysID passes LstCSVHisData.
            string ret = "";
            if (index >= lstHisCsvData.Count || index < 0) return ret;
            PublicDef.stCSV_FieldInfo tmp = lstHisCsvData[index];
            if (tmp.lstData == null || tmp.lstData.Count <= 0) return ret;
            for (int j = 0; j < tmp.lstData.Count; j++)
            {
                PublicDef.stFields tmp1 = tmp.lstData[j];
                if (tmp1.fieldname.ToLower().Trim().Equals(fieldname.ToLower().Trim()))
                {
                    ret = tmp1.fieldvalue;
                    break;
                }
            }
            return ret;

        }

        /// <summary>
        /// ﾃﾞｰﾀﾌｧｲﾙ一行の情報を関連番組に更新
        /// </summary>
        /// <param name="rowindex">ﾃﾞｰﾀﾌｧｲﾙリストのindex数</param>
        /// <param name="lstret">関連番組ｺﾝﾄﾛｰﾙ情報</param>
        /// <returns></returns>
        public bool UpDateDateTolstCSVData(int rowindex,List<DALVITIX.UpdateDataItem> lstret)
        {
            // Writes the values of lstret into one customer row by field name and stamps the row
            // with the editing user, the time and the host. The row index is clamped rather than
            // rejected: -3 becomes 0, and 15 with 10 rows becomes 9. Items whose names are not in
            // the row are ignored. lstret itself gains the three stamp items, so the caller's list
            // grows by three on each call.
            bool ret = false;
            if (PublicDef.Context.LstCSVData == null || PublicDef.Context.LstCSVData.Count <= 0) return ret;
            if (lstret == null || lstret.Count <= 0) return ret;
            rowindex = rowindex < 0 ? 0 : rowindex;
            rowindex = rowindex >= PublicDef.Context.LstCSVData.Count ? PublicDef.Context.LstCSVData.Count-1 : rowindex ;
            PublicDef.stCSV_FieldInfo tmp = PublicDef.Context.LstCSVData[rowindex];
            if (tmp.lstData == null || tmp.lstData.Count <= 0) return ret;
            // The stamp items are appended before the loop, so they are written into the row like
            // any other field when the row has those columns.
            AddCuCSVDataTolstret(ref lstret, false);
            for (int i = 0; i < lstret.Count; i++)
            {
                UpdateDataItem i2 = lstret[i];
                for (int j = 0; j < tmp.lstData.Count; j++)
                {
                    PublicDef.stFields tmp1 = tmp.lstData[j];
                    if (tmp1.fieldname.ToLower().Trim().Equals(i2.FieldName.ToLower().Trim()))
                    {
                        // The changed field is stored back at index j, so the update reaches the
                        // row held in LstCSVData.
                        tmp1.fieldvalue = i2.TextStr;
                        tmp.lstData[j] = tmp1;
                        break;
                    }
                }
            }
            ret = true;
            return ret;
        }

        /// <summary>
        /// ﾃﾞｰﾀﾌｧｲﾙ一行の情報をﾘｽﾄﾌｧｲﾙﾃﾞｰﾀに更新
        /// </summary>
        /// <param name="lstret">関連番組ｺﾝﾄﾛｰﾙ情報</param>
        /// <param name="isAppend">存在あるかどうが</param>
        /// <returns>なｼ</returns>
        private void AddCuCSVDataTolstret(ref List<DALVITIX.UpdateDataItem> lstret, bool isAppend)
        {
            // Appends customer system items to lstret. For a new row (isAppend) DALVITIX_CU_SysID
            // is set to one more than the current row count; then the staff name, the current time
            // as yyyy-MM-dd HH:mm:ss and the host name are always added, all as string items.
            // Example: with 10 rows loaded, a new row gets SysID "11".
            string thstr = "";
            if (isAppend)
            {
                thstr = Convert.ToString(PublicDef.Context.LstCSVData.Count + 1);
                UpdateDataItem tmpA = new UpdateDataItem("DALVITIX_CU_SysID", thstr, UpdateDataItem.ItemType.String, -1);
                tmpA.TextStr = thstr;
                lstret.Add(tmpA);
            }
            thstr = PublicDef.Context.UserName;
            UpdateDataItem tmpB = new UpdateDataItem("DALVITIX_CU_LastStaffName", thstr, UpdateDataItem.ItemType.String, -1);
            tmpB.TextStr = thstr;
            lstret.Add(tmpB);
            thstr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            UpdateDataItem tmpC = new UpdateDataItem("DALVITIX_CU_LastUpdateDate", thstr, UpdateDataItem.ItemType.String, -1);
            tmpC.TextStr = thstr;
            lstret.Add(tmpC);

            thstr = PublicDef.Context.HostName;
            UpdateDataItem tmpD = new UpdateDataItem("DALVITIX_CU_LastUpdatePCName", thstr, UpdateDataItem.ItemType.String, -1);
            tmpD.TextStr = thstr;
            lstret.Add(tmpD);

        }

        /// <summary>
        /// ﾃﾞｰﾀﾌｧｲﾙ一行の情報を通話履歴関連番組に更新
        /// </summary>
        /// <param name="lstret">関連番組ｺﾝﾄﾛｰﾙ情報</param>
        /// <param name="CuCSVSysID">クスタマーCSVﾌｧｲﾙ保存数</param>
        /// <returns>なｼ</returns>
        private void AddCallHistoryCSVDataTolstret(ref List<DALVITIX.UpdateDataItem> lstret, int CuCSVSysID)
        {
            // Appends history system items to lstret: DALVITIX_HY_CustomerID holding the
            // customer's SysID, which links the history row to its customer, then the staff name,
            // the current time and the host name, all as string items.
            string thstr = "";

            thstr = Convert.ToString(CuCSVSysID);
            UpdateDataItem tmpA = new UpdateDataItem("DALVITIX_HY_CustomerID", thstr, UpdateDataItem.ItemType.String, -1);
            tmpA.TextStr = thstr;
            lstret.Add(tmpA);

            thstr = PublicDef.Context.UserName;
            UpdateDataItem tmpB = new UpdateDataItem("DALVITIX_HY_LastStaffName", thstr, UpdateDataItem.ItemType.String, -1);
            tmpB.TextStr = thstr;
            lstret.Add(tmpB);

            thstr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            UpdateDataItem tmpC = new UpdateDataItem("DALVITIX_HY_LastUpdateDate", thstr, UpdateDataItem.ItemType.String, -1);
            tmpC.TextStr = thstr;
            lstret.Add(tmpC);

            thstr = PublicDef.Context.HostName;
            UpdateDataItem tmpD = new UpdateDataItem("DALVITIX_HY_LastUpdatePCName", thstr, UpdateDataItem.ItemType.String, -1);
            tmpD.TextStr = thstr;
            lstret.Add(tmpD);

        }

        /// <summary>
        /// CSVﾌｧｲﾙ一行の情報を通話履歴関連番組に更新
        /// </summary>
        /// <param name="lstret">関連番組ｺﾝﾄﾛｰﾙ情報</param>
        /// <param name="CuCSVSysID">クスタマーCSVﾌｧｲﾙ保存数</param>
        /// <returns>なｼ</returns>
        private void AddCallHistoryCSVDataTolstret(ref PublicDef.stCSV_FieldInfo lstret, int CuCSVSysID)
        {
            // Row-based overload: the same four history system fields go straight into the row's
            // field list instead of being added as UpdateDataItem entries.
            string thstr = "";

            thstr = Convert.ToString(CuCSVSysID);
            PublicDef.stFields tmpA = new PublicDef.stFields();
            tmpA.fieldname = "DALVITIX_HY_CustomerID";
            tmpA.fieldvalue =thstr ;
            lstret.lstData.Add(tmpA);

            thstr = PublicDef.Context.UserName;
            PublicDef.stFields tmpB = new PublicDef.stFields();
            tmpB.fieldname = "DALVITIX_HY_LastStaffName";
            tmpB.fieldvalue = thstr;
            lstret.lstData.Add(tmpB);

            thstr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            PublicDef.stFields tmpC = new PublicDef.stFields();
            tmpC.fieldname = "DALVITIX_HY_LastUpdateDate";
            tmpC.fieldvalue = thstr;
            lstret.lstData.Add(tmpC);

            thstr = PublicDef.Context.HostName;
            PublicDef.stFields tmpD = new PublicDef.stFields();
            tmpD.fieldname = "DALVITIX_HY_LastUpdatePCName";
            tmpD.fieldvalue = thstr;
            lstret.lstData.Add(tmpD);

        }
        /// <summary>
        /// もし情報にｼｽﾃﾑﾌｨﾙﾄﾞが存在(CuCSVﾌｧｲﾙ)
        /// </summary>
        /// <param name="lstret">一行の情報</param>
        /// <returns></returns>
        private void SubCurCSVDataTolstret(ref PublicDef.stCSV_FieldInfo lstret)
        {
            // Removes every customer system field from the row's list. The loop runs from the end,
            // so RemoveAt does not shift entries that are still to be visited.
            for (int i = lstret.lstData.Count - 1; i >= 0; i--)
            {
                PublicDef.stFields tmp =lstret.lstData [i];
                if(IsExistCuCSVSysField (tmp.fieldname ))
                {
                    lstret.lstData.RemoveAt(i);
                }
            }
        }
       /// <summary>
       /// 一行ﾃﾞｰﾀのコピー
       /// </summary>
       /// <param name="SourceData">コピー対象一行ﾃﾞｰﾀ</param>
       /// <returns>一行コピー複写</returns>
        private PublicDef.stCSV_FieldInfo GetNewOneCurCSVData(PublicDef.stCSV_FieldInfo SourceData)
        {
            // Builds a new field list with the same entries as the source row, so adding or
            // removing fields on the result leaves the source row's list as it was. A null or
            // empty source gives an empty list.
            PublicDef.stCSV_FieldInfo ret = new PublicDef.stCSV_FieldInfo();
            ret.lstData = new List<PublicDef.stFields>();
            if (SourceData.lstData == null || SourceData.lstData.Count <=0) return ret;
            for (int i = 0; i < SourceData.lstData.Count; i++)
            {
                PublicDef.stFields tmp = SourceData.lstData[i];
                ret.lstData.Add(tmp);
            }
            return ret;
        }
        /// <summary>
        /// ﾃﾞｰﾀﾌｧｲﾙ情報
        /// </summary>
        /// <param name="lstret">関連番組ｺﾝﾄﾛｰﾙ情報</param>
        /// <returns>-1保存しない　＞＝０　次のIDｿﾞｰﾛ</returns>
        public int AppendDataTolstCSVData(List<DALVITIX.UpdateDataItem> lstret)
        {
            // Adds a new customer row built from lstret. Every field of LstPubFieldInfo starts
            // empty, values from lstret are filled in by field name, and the row goes at the end
            // of LstCSVData. The returned row count equals the SysID given out through
            // AddCuCSVDataTolstret, e.g. 11 after appending to 10 rows. -1 means nothing was added
            // because lstret or the field list was empty.
            int ret = -1;
            // A missing row list is created first, so the count read after the append holds even
            // on the first row.
            if (PublicDef.Context.LstCSVData == null) PublicDef.Context.LstCSVData = new List<PublicDef.stCSV_FieldInfo>();
            if (lstret == null || lstret.Count <= 0) return ret;
            if (PublicDef.Context.LstPubFieldInfo == null || PublicDef.Context.LstPubFieldInfo.Count <= 0) return ret;
            AddCuCSVDataTolstret(ref lstret, true);
            PublicDef.stCSV_FieldInfo tmp = new PublicDef.stCSV_FieldInfo();
            tmp.lstData = new List<PublicDef.stFields>();
            for (int i = 0; i < PublicDef.Context.LstPubFieldInfo.Count; i++)
            {
                PublicDef.stFields tmp1 = new PublicDef.stFields();
                tmp1.fieldname = PublicDef.Context.LstPubFieldInfo[i].fieldname;
                tmp1.fieldvalue = "";
                tmp.lstData.Add(tmp1);
            }
            for (int i = 0; i < lstret.Count; i++)
            {
                UpdateDataItem i2 = lstret[i];
                for (int j = 0; j < tmp.lstData.Count; j++)
                {
                    PublicDef.stFields tmp1 = tmp.lstData[j];
                    if (tmp1.fieldname.ToLower().Trim().Equals(i2.FieldName.ToLower().Trim()))
                    {
                        tmp1.fieldvalue = i2.TextStr;
                        tmp.lstData[j] = tmp1;
                        break;
                    }
                }
            }
            PublicDef.Context.LstCSVData.Add(tmp);

            return PublicDef.Context.LstCSVData.Count ;
        }

       /// <summary>
       /// ﾃﾞｰﾀﾌｧｲﾙの情報を取る
       /// </summary>
       /// <param name="lstret">関連番組ｺﾝﾄﾛｰﾙ情報</param>
       /// <param name="CuCSVSysID">クスタマーCSVﾌｧｲﾙ保存数</param>
       /// <param name="OneRowCallHisData">関連ﾃﾞｰﾀ情報</param>
       /// <returns>ちゃんと保存すれば　true</returns>
        public bool AppendDataTolstCSVHisData(List<DALVITIX.UpdateDataItem> lstret, int CuCSVSysID, out List<PublicDef.stFields> OneRowCallHisData)
        {
            // Adds a call-history row built from lstret after stamping it with the customer's
            // SysID, the staff, the time and the host. The same values come back in
            // OneRowCallHisData in LstHisPubFieldInfo column order, ready for
            // SaveCallHistoryDataToCSV. Items whose names are not history columns are dropped, and
            // false means nothing was added.
            OneRowCallHisData = new List<PublicDef.stFields>();
            bool ret = false;
            if (PublicDef.Context.LstCSVHisData == null) PublicDef.Context.LstCSVHisData = new List<PublicDef.stCSV_FieldInfo>();
            if (lstret == null || lstret.Count <= 0) return ret;
            if (PublicDef.Context.LstHisPubFieldInfo == null || PublicDef.Context.LstHisPubFieldInfo.Count <= 0) return ret;
            AddCallHistoryCSVDataTolstret(ref lstret, CuCSVSysID);
            PublicDef.stCSV_FieldInfo tmp = new PublicDef.stCSV_FieldInfo();
            tmp.lstData = new List<PublicDef.stFields>();
            for (int i = 0; i < PublicDef.Context.LstHisPubFieldInfo.Count; i++)
            {
                PublicDef.stFields tmp1 = new PublicDef.stFields();
                tmp1.fieldname = PublicDef.Context.LstHisPubFieldInfo[i].fieldname;
                tmp1.fieldvalue = "";
                tmp.lstData.Add(tmp1);
                // The output list is filled in step with the row, so OneRowCallHisData[j] and
                // tmp.lstData[j] describe the same column.
                OneRowCallHisData.Add(tmp1);
            }
            for (int i = 0; i < lstret.Count; i++)
            {
                UpdateDataItem i2 = lstret[i];
                for (int j = 0; j < tmp.lstData.Count; j++)
                {
                    PublicDef.stFields tmp1 = tmp.lstData[j];
                    PublicDef.stFields tmp2 = OneRowCallHisData[j];
                    if (tmp1.fieldname.ToLower().Trim().Equals(i2.FieldName.ToLower().Trim()))
                    {
                        tmp1.fieldvalue = i2.TextStr;
                        tmp2.fieldvalue = i2.TextStr;
                        tmp.lstData[j] = tmp1;
                        OneRowCallHisData[j] = tmp2;
                        break;
                    }
                }
            }
            PublicDef.Context.LstCSVHisData.Add(tmp);
            ret = true;
            return ret;
        }

       /// <summary>
       ///  ﾃﾞｰﾀﾌｧｲﾙの情報を取る
       /// </summary>
       /// <param name="stSourceData">原情報</param>
       /// <param name="CuCSVSysID">クスタマーCSVﾌｧｲﾙ保存数</param>
       /// <param name="OneRowCallHisData">関連ﾃﾞｰﾀ情報</param>
       /// <returns>ちゃんと保存すれば　true</returns>
        public bool AppendDataTolstCSVHisData(PublicDef.stCSV_FieldInfo stSourceData, int CuCSVSysID, out List<PublicDef.stFields> OneRowCallHisData)
        {
            // Adds a call-history row taken from a customer row. The row is copied, its customer
            // system fields are removed, the history system fields for CuCSVSysID are added, and
            // the remaining values are placed into the history columns by name. Customer fields
            // that are not history columns are dropped, and the source row itself is left as it
            // was.
            OneRowCallHisData = new List<PublicDef.stFields>();
            bool ret = false;
            if (PublicDef.Context.LstCSVHisData == null) PublicDef.Context.LstCSVHisData = new List<PublicDef.stCSV_FieldInfo>();
            if (stSourceData.lstData == null || stSourceData.lstData.Count <= 0) return ret;
            if (PublicDef.Context.LstHisPubFieldInfo == null || PublicDef.Context.LstHisPubFieldInfo.Count <= 0) return ret;
            PublicDef.stCSV_FieldInfo CurDataResource = GetNewOneCurCSVData(stSourceData);
            SubCurCSVDataTolstret(ref CurDataResource);
            AddCallHistoryCSVDataTolstret(ref CurDataResource, CuCSVSysID);
            //ちゃんとCSVﾌｧｲﾙの内容を組み立てる
            PublicDef.stCSV_FieldInfo tmp = new PublicDef.stCSV_FieldInfo();
            tmp.lstData = new List<PublicDef.stFields>();
            for (int i = 0; i < PublicDef.Context.LstHisPubFieldInfo.Count; i++)
            {
                PublicDef.stFields tmp1 = new PublicDef.stFields();
                tmp1.fieldname = PublicDef.Context.LstHisPubFieldInfo[i].fieldname;
                tmp1.fieldvalue = "";
                tmp.lstData.Add(tmp1);
                OneRowCallHisData.Add(tmp1);
            }
            for (int i = 0; i < CurDataResource.lstData.Count; i++)
            {
                PublicDef.stFields tmp2 = CurDataResource.lstData[i];
                for (int j = 0; j < tmp.lstData.Count; j++)
                {
                    PublicDef.stFields tmp1 = tmp.lstData[j];
                    PublicDef.stFields tmp3 = OneRowCallHisData[j];
                    if (tmp1.fieldname.ToLower().Trim().Equals(tmp2.fieldname.ToLower().Trim()))
                    {
                        tmp1.fieldvalue = tmp2.fieldvalue;
                        tmp3.fieldvalue =tmp2.fieldvalue    ;
                        tmp.lstData[j] = tmp1;
                        OneRowCallHisData[j] = tmp3;
                        break;
                    }
                }
            }
            PublicDef.Context.LstCSVHisData.Add(tmp);
            ret = true;
            return ret;
        }

        /// <summary>
        /// True only for the three exact field names listed, compared case-sensitively and without
        /// trimming.
        /// </summary>
        private bool CheckIsOutPutCSVFields(string fieldname)
        {
            bool ret = false;

            if (fieldname.Equals("順番"))
            {
                ret = true;
                return ret;
            }else
                if (fieldname.Equals("日付情報"))
                {
                    ret = true;
                    return ret;
                }
                else
                    if (fieldname.Equals("ｵﾍﾞﾚｰﾀ名称"))
                    {
                        ret = true;
                        return ret;
                    }
            return ret;
        }

        /// <summary>
        /// ﾃﾞｰﾀﾌｧｲﾙの情報を取ったあとCSVﾌｧｲﾙに保存保存
        /// </summary>
        /// <returns>ちゃんと保存すれば　true</returns>
        public bool  SaveCSV()
        {
            // Rewrites the customer CSV at PublicDef.Context.CSVFile. FileMode.Create truncates
            // any existing file; the header line lists the field names and each row follows, with
            // every cell in double quotes and cells separated by commas. Example: fields Name and
            // Tel give the header "Name","Tel" (quotes included). Values are written as stored,
            // and GetCSVStrArray splits them on these quote-comma boundaries when the file is read
            // back. With no fields or no rows nothing is written and false is returned.
            bool ret = false;
            try
            {
                if (PublicDef.Context.LstPubFieldInfo == null || PublicDef.Context.LstPubFieldInfo.Count <= 0) return ret;
                if (PublicDef.Context.LstCSVData == null || PublicDef.Context.LstCSVData.Count <= 0) return ret;
                FileStream fs = new FileStream(PublicDef.Context.CSVFile, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                //コラム目追加
                string str = "\"";
                for (int i = 0; i < PublicDef.Context.LstPubFieldInfo.Count; i++)
                {
                        if (i < PublicDef.Context.LstPubFieldInfo.Count - 1)
                            str += PublicDef.Context.LstPubFieldInfo[i].fieldname.Trim() + "\",\"";
                        else
                            str += PublicDef.Context.LstPubFieldInfo[i].fieldname.Trim() + "\"";
                }
                sw.WriteLine(str);

                for (int k = 0; k < PublicDef.Context.LstCSVData.Count;k++ )
                {
                    PublicDef.stCSV_FieldInfo csvField = PublicDef.Context.LstCSVData[k];
                    // A row with an empty field list ends the output, so the rows after it are not
                    // written.
                    if (csvField.lstData == null || csvField.lstData.Count <= 0)
                    {
                        break;
                    }
                    str = "\"";
                    for (int i = 0; i < csvField.lstData.Count; i++)
                    {
                            if (i < csvField.lstData.Count - 1)
                                str += csvField.lstData[i].fieldvalue + "\",\"";
                            else
                                str += csvField.lstData[i].fieldvalue + "\"";
                    }

                    sw.WriteLine(str);
                }
                // ret is set before the writer is closed, so an exception while closing still
                // reaches the catch and turns the result back to false.
                ret = true;
                sw.Close();
                fs.Close();
            }
            catch (System.Exception )
            {
                ret = false;
            }
            return ret;
        }
       /// <summary>
       /// CSVﾌｧｲﾙ通話履歴保存
       /// </summary>
       /// <param name="OneRowCallHisData">関連ﾃﾞｰﾀ</param>
       /// <returns>ちゃんと保存すれば　true</returns>
        public bool  SaveCallHistoryDataToCSV(List<PublicDef.stFields> OneRowCallHisData)
        {
            // Appends one row to the call-history file beside CSVFile, first writing the header
            // from LstHisPubFieldInfo when the file did not exist before this call. An empty
            // OneRowCallHisData writes only that header, or nothing when the file already existed.
            // Missing history columns or an empty field list count as success and leave the file
            // untouched. Cells are quoted and comma-separated as in SaveCSV.
            bool ret = false;
            try
            {
                if (PublicDef.Context.LstHis_Columns == null || PublicDef.Context.LstHis_Columns.Count <= 0) return true;
                if (PublicDef.Context.LstHisPubFieldInfo == null || PublicDef.Context.LstHisPubFieldInfo.Count <= 0) return true;
                string filename = GetCallHistoryFile(PublicDef.Context.CSVFile, false);
                // Existence is checked before opening, because opening in Append mode creates the
                // file and would hide whether a header is needed.
                bool isexist = File.Exists(filename);
                FileStream fs = new FileStream(filename, System.IO.FileMode.Append);
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                //コラム目追加
                string str = "\"";
                if (!isexist)
                {
                    for (int i = 0; i < PublicDef.Context.LstHisPubFieldInfo.Count; i++)
                    {
                            if (i < PublicDef.Context.LstHisPubFieldInfo.Count - 1)
                                str += PublicDef.Context.LstHisPubFieldInfo[i].fieldname.Trim() + "\",\"";
                            else
                                str += PublicDef.Context.LstHisPubFieldInfo[i].fieldname.Trim() + "\"";
                    }
                    sw.WriteLine(str);//ﾌｧｲﾙﾌｨﾙﾄﾞ組を書く
                }
                if (OneRowCallHisData.Count <= 0)
                {
                    ret = true;
                    sw.Close();
                    fs.Close();
                    return ret;
                }
                str = "\"";
                for (int i = 0; i < OneRowCallHisData.Count; i++)
                {
                        if (i < OneRowCallHisData.Count - 1)
                            str += OneRowCallHisData[i].fieldvalue + "\",\"";
                        else
                            str += OneRowCallHisData[i].fieldvalue + "\"";
                }

                sw.WriteLine(str);
                ret = true;
                sw.Close();
                fs.Close();
            }
            catch (System.Exception)
            {
                ret = false;
            }
            return ret;
        }

       /// <summary>
       /// 概要／用件表題
       /// </summary>
       /// <param name="index">CSVﾌｧｲﾙ指定行</param>
       /// <returns></returns>
        public string GetBespeakHintstr(int index)
        {
            // Builds a one-line summary of a customer row from the configured LstBespeak_Columns
            // as "field = value" pairs joined by ", ". Example: columns Name and Tel on a row
            // holding A and 123 give "Name = A, Tel = 123". No configured columns give an empty
            // string.
            string ret = "";

            if (PublicDef.Context.LstBespeak_Columns == null || PublicDef.Context.LstBespeak_Columns.Count <= 0) return ret;
            for (int i = 0; i < PublicDef.Context.LstBespeak_Columns.Count; i++)
            {
                string fieldname = PublicDef.Context.LstBespeak_Columns[i].ToString();
                ret += fieldname + " = " +  GetFieldValueInlstCSVDataByindex(index, fieldname) + ", ";
            }
            // Cutting the last two characters removes the final ", " separator.
            if (ret.Length > 2) ret = ret.Substring(0, ret.Length - 2);
            return ret;
        }

        /// <summary>
        /// CS履歴Count数におじて新な数の
        /// </summary>
        /// <param name="CuCsvSysID">クスタマーCSVﾌｧｲﾙ保存数</param>
        /// <returns>より新しい通話履歴ﾃﾞｰﾀﾌｧｲﾙリスト</returns>
        public List<PublicDef.stCSV_FieldInfo> GetlstHisCSVByCuCSVSysID(int CuCsvSysID)
        {
            // Returns one customer's call-history rows through GetValidlstHisCSVByLimit: at most
            // CallHyCount of them, in reverse of their stored order. Rows with no fields are
            // skipped, and an empty history gives an empty list at once.
            List<PublicDef.stCSV_FieldInfo> ret = new List<PublicDef.stCSV_FieldInfo>();
            if (PublicDef.Context.LstCSVHisData.Count <= 0) return ret;

            for (int i = 0; i < PublicDef.Context.LstCSVHisData.Count; i++)
            {
                PublicDef.stCSV_FieldInfo tmp = PublicDef.Context.LstCSVHisData[i];
                if (tmp.lstData.Count <= 0) continue;
                string thstr = GetFieldValueInlsHistCSVDataByindex(PublicDef.Context.LstCSVHisData, i, "DALVITIX_HY_CustomerID");
                // History rows are matched to the customer on DALVITIX_HY_CustomerID as text, and each
                // match is copied into a new row list.
                if (!thstr.Trim().Equals(CuCsvSysID.ToString())) continue;
                PublicDef.stCSV_FieldInfo tmp1 = new PublicDef.stCSV_FieldInfo();
                tmp1.lstData = new List<PublicDef.stFields>();
                for (int j = 0; j < tmp.lstData.Count; j++)
                {
                    PublicDef.stFields t = tmp.lstData[j];
                    tmp1.lstData.Add(t);
                }
                ret.Add(tmp1);
            }
            ret = GetValidlstHisCSVByLimit(ret);
            return ret;
        }

        /// <summary>
        /// Keeps at most CallHyCount rows, taken from the end of the list and returned last-first.
        /// Example: 7 matching rows with CallHyCount 3 give rows 6, 5 and 4 (zero-based), and 2
        /// rows give both, reversed. When LstCSVHisData is empty the result is empty too, because
        /// ReSortlsthiscsv returns nothing in that case.
        /// </summary>
        private List<PublicDef.stCSV_FieldInfo> GetValidlstHisCSVByLimit(List<PublicDef.stCSV_FieldInfo> lsthiscsv)
        {
            List<PublicDef.stCSV_FieldInfo> ret = new List<PublicDef.stCSV_FieldInfo>();
            if (PublicDef.Context.LstCSVHisData.Count <= 0) return ReSortlsthiscsv(lsthiscsv);

            if (lsthiscsv.Count <= PublicDef.Context.CallHyCount) return ReSortlsthiscsv(lsthiscsv);

            int forB =lsthiscsv.Count - PublicDef.Context.CallHyCount ;
            int j = 0;
             // j counts the rows taken from the end, and the loop stops once it passes
             // CallHyCount.
             for (int i = lsthiscsv.Count-1; i >=0 ; i--)
             {
                 j++;
                 if(j <= PublicDef.Context.CallHyCount)
                 {
                       PublicDef.stCSV_FieldInfo t = lsthiscsv[i];
                       ret.Add(t);
                 }else
                 {
                     break;
                 }
            }
            return ret;
        }
        /// <summary>
        /// Returns a new list with the rows in reverse order. When the global history list is empty
        /// the result is empty, whatever the input holds.
        /// </summary>
        private List<PublicDef.stCSV_FieldInfo> ReSortlsthiscsv(List<PublicDef.stCSV_FieldInfo> lsthiscsv)
        {
            List<PublicDef.stCSV_FieldInfo> ret = new List<PublicDef.stCSV_FieldInfo>();
            if (PublicDef.Context.LstCSVHisData.Count <= 0) return ret;
            for (int i = lsthiscsv.Count-1; i>= 0; i--)
            {
                PublicDef.stCSV_FieldInfo t = lsthiscsv[i];
                ret.Add(t);
            }
            return ret;
        }

       /// <summary>
       /// callresultﾌｨﾙﾄﾞからﾘｽﾄから背景を得る（callresult固有ﾃﾞｰﾀを得る）
       /// </summary>
       /// <param name="fieldname">callresultﾌｨﾙﾄﾞ名称</param>
       /// <param name="callresult">callresultﾌｨﾙﾄﾞ</param>
       /// <returns>-1無しリストｲﾝﾃﾞﾑよれ　＞＝０リストののｲﾝﾃﾞﾑ</returns>
        public int GetIndexInLstCallResultBColor(string fieldname,string callresult)
        {
            // Finds the colour entry whose field name and call-result value both match, trimmed
            // and case-insensitively, and returns its index in LstCallResultBColor, or -1.
            int ret = -1;
            int max = PublicDef.Context.LstCallResultBColor.Count;
            if (max <= 0) return ret;
            for (int i = 0; i < max; i++)
            {
                PublicDef.stCallResult tmp = PublicDef.Context.LstCallResultBColor[i];
                if (tmp.fieldname.ToLower().Trim().Equals(fieldname.ToLower().Trim()) && tmp.callresult.ToLower().Trim().Equals(callresult.ToLower().Trim()))
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }
       /// <summary>
       /// ﾘｽﾄ名簿の最大値
       /// </summary>
       /// <param name="id">ﾘｽﾄ名簿名称のid</param>
       /// <returns>-1無しリストｲﾝﾃﾞﾑよれ　＞＝０リストののｲﾝﾃﾞﾑ</returns>
        public int GetIndexInLstCallResultBColor(int id)
        {
            // Overload that finds the colour entry by its numeric id; -1 when no entry has that
            // id.
            int ret = -1;
            int max = PublicDef.Context.LstCallResultBColor.Count;
            if (max <= 0) return ret;
            for (int i = 0; i < max; i++)
            {
                PublicDef.stCallResult tmp = PublicDef.Context.LstCallResultBColor[i];
                if (tmp.id == id)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// ﾃﾞｰﾀﾌｧｲﾙから検索した数下げる
        /// </summary>
        /// <param name="lstsearch">検索ｺﾝﾄﾛｰﾙ集合</param>
        /// <returns>検索した数の集合</returns>
        public List<PublicDef.stCSV_FieldInfo> GetSearchData(List<DALVITIX.UpdateDataItem> lstsearch)
        {
            // Returns the customer rows that satisfy every search item, as judged by
            // IsExistInOneRowCSVData. An empty search list gives an empty result, not every row.
            List<PublicDef.stCSV_FieldInfo> ret = new List<PublicDef.stCSV_FieldInfo>();
            if (PublicDef.Context.LstCSVData == null || PublicDef.Context.LstCSVData.Count <= 0) return ret;
            if (lstsearch.Count <= 0) return ret;
            for (int i = 0; i < PublicDef.Context.LstCSVData.Count; i++)
            {
                PublicDef.stCSV_FieldInfo t = PublicDef.Context.LstCSVData[i];
                if (IsExistInOneRowCSVData(t, lstsearch))
                    ret.Add(t);
            }

            return ret;
        }

        /// <summary>
        ///　検索数と一行データ比較
        /// </summary>
        /// <param name="OneRowData">一行ﾃﾞｰﾀﾌｧｲﾙ</param>
        /// <param name="lstsearch">検索ｺﾝﾄﾛｰﾙ集合</param>
        /// <returns>true 存在する　false 行分全部検索した数含まれなｲ</returns>
        private bool IsExistInOneRowCSVData(PublicDef.stCSV_FieldInfo OneRowData, List<DALVITIX.UpdateDataItem> lstsearch)
        {
            // A row matches when, for every field that has a search item of the same name, the
            // row's trimmed value contains the item's trimmed text; items naming fields the row
            // lacks are ignored. Containment uses string.IndexOf, which is case-sensitive and
            // finds empty search text in any value. Example: searching for "tan" matches "Stand"
            // but not "STAND". A row with no fields never matches.
            bool ret = true;
            if (OneRowData.lstData == null || OneRowData.lstData.Count <= 0) return false;
            for (int i = 0; i < OneRowData.lstData.Count; i++)
            {
                PublicDef.stFields t = OneRowData.lstData[i];
                t.fieldvalue = string.IsNullOrEmpty(t.fieldvalue) ? "" : t.fieldvalue.Trim();
                for (int j = 0; j < lstsearch.Count; j++)
                {
                    UpdateDataItem tmps = lstsearch[j];
                    if (t.fieldname.ToLower().Trim().Equals(tmps.FieldName.ToLower().Trim()))
                    {
                        if (t.fieldvalue.IndexOf(tmps.TextStr.Trim()) < 0)
                        {
                            ret = false;
                            return ret;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 文字認識フォームの開く
        /// </summary>
        /// <param name="txtboxhandle">対象テキストボックス核心</param>
        /// <param name="beninputtype">入力タィプ</param>
        /// <param name="charstr">入力タィプがウ文字認識フォームとき入力する文字列．</param>
        /// <returns>なし</returns>

        public void BenInputOpen(IntPtr txtboxhandle,string beninputtype, string charstr)
        {
                // Opens one of the WBenInput2 input windows for the text box whose handle is
                // given, chosen by mode name: ten-key pad, calculator, character recognition
                // (given charstr and its length), or full keyboard. Any other mode name opens
                // nothing.
                switch (beninputtype)
                {
                    case "テンキー":
                        WBenInput2.WTenL32.OpenWTen(txtboxhandle, 1);
                        break;
                    case "計算機機能":
                        WBenInput2.WCalcL32.OpenWCalc(txtboxhandle, 1);
                        break;
                    case "文字認識":
                        WBenInput2.WPenL32.OpenWPen(txtboxhandle, charstr, (uint)charstr.Length , 1);
                        break;
                    case "フルキーボード":
                        WBenInput2.WFKeyL32.OpenWFKey(txtboxhandle, 1);
                        break;

                }
        }

        /// <summary>
        /// 電卓を隠すとき
        /// </summary>
        /// <param name="txtboxhandle">対象テキストボックス核心</param>
        /// <param name="beninputtype">入力タィプ</param>
        /// <returns>なし</returns>
        public void HideWCalcInputOpen(IntPtr txtboxhandle, string beninputtype)
        {
            // Hides only the calculator window for the handle; the mode argument does not change
            // which window is hidden.
            WBenInput2.WCalcL32.HideWCalc(txtboxhandle, 1);
        }

        /// <summary>
        /// 色んな入力形式を隠すとき
        /// </summary>
        /// <param name="txtboxhandle">対象テキストボックス核心</param>
        /// <param name="beninputtype">入力タィプ</param>
        /// <returns>なし</returns>
        public void HideBenInputOpen(IntPtr txtboxhandle, string beninputtype)
        {
            // Hides all four input windows for the handle, so the caller does not need to know
            // which mode was opened.
            WBenInput2.WTenL32.HideWTen(txtboxhandle, 1);
            WBenInput2.WCalcL32.HideWCalc(txtboxhandle, 1);
            WBenInput2.WPenL32.HideWPen(txtboxhandle, 1);
            WBenInput2.WFKeyL32.HideWFKey(txtboxhandle, 1);
        }
//ペーストするコンソールが親パネルにADD
//PARAM parentobj　親パネルオブョクト/CtrlBase   /mPanel 親パネルオブョクトのコントロール
//PARAM childobj　子供はコンソール　/CtrlBase　
        public void AddObjToCreatePanel(CtrlPanel parentobj, Control mPanel, object childobj)
        {
            // Moves a control into a panel by recreating it there. A new control of the same type
            // is built on mPanel from the old one's XML and placed at the old Left and Top minus
            // the panel's Left and Top. It is then added to the panel's child list and wired to
            // the panel's handlers, and the source control is deleted with ProcDelete. The
            // subtraction expects the old control and mPanel to share a parent; example: old Left
            // 250 with panel Left 200 gives 50. Types not handled below stay where they are.
            CtrlButton objChildA = childobj as CtrlButton;
            if (objChildA != null)
            {
                CtrlButton objButton = new CtrlButton(mPanel, new Point(0, 0), 8);
                objButton.SetXML(objChildA.GetXML(), mPanel);
                // Parent is set again after SetXML, so the new control ends up under mPanel
                // whatever the XML held.
                objButton.GetControl().Parent = mPanel;
                objButton.GetControl().Left = objChildA.GetControl().Left  - mPanel.Left;
                objButton.GetControl().Top = objChildA.GetControl().Top - mPanel.Top;
                parentobj.AddObjectTomChilds(objButton);
                objButton.OnDeleteing += new EventHandler(parentobj.ProcChildDeleteing);
                objButton.OnCtrlEvent += new CtrlEvent(parentobj.ProcOnCtrlEvent);
                
                // The source is deleted last, so its XML and position are still readable while the
                // new control is placed.
                objChildA.ProcDelete();
            }
            else
            {
                CtrlDateTime objChildB = childobj as CtrlDateTime;
                if (objChildB != null)
                {
                    CtrlDateTime objDateTime = new CtrlDateTime(mPanel, new Point(0, 0),false,false,false,false,false);
                    objDateTime.SetXML(objChildB.GetXML(), mPanel);
                    objDateTime.GetControl().Parent = mPanel;
                    objDateTime.GetControl().Left = objChildB.GetControl().Left - mPanel.Left;
                    objDateTime.GetControl().Top = objChildB.GetControl().Top - mPanel.Top;
                    parentobj.AddObjectTomChilds(objDateTime);
                    objDateTime.OnDeleteing += new EventHandler(parentobj.ProcChildDeleteing);
                    objDateTime.OnCtrlEvent += new CtrlEvent(parentobj.ProcOnCtrlEvent);
                    // Some types have their label background set to the panel's colour, so the
                    // label matches its new container.
                    objDateTime.MLabel.GetControl().BackColor = mPanel.BackColor;
                    objChildB.ProcDelete();
                }
                else
                {
                    CtrlImage objChildC = childobj as CtrlImage;
                    if (objChildC != null)
                    {
                        CtrlImage objImage = new CtrlImage(mPanel, new Point(0, 0));
                        objImage.SetXML(objChildC.GetXML(), mPanel);
                        objImage.GetControl().Parent = mPanel;
                        objImage.GetControl().Left = objChildC.GetControl().Left  - mPanel.Left;
                        objImage.GetControl().Top = objChildC.GetControl().Top - mPanel.Top;
                        parentobj.AddObjectTomChilds(objImage);
                        objImage.OnDeleteing += new EventHandler(parentobj.ProcChildDeleteing);
                        objImage.OnCtrlEvent += new CtrlEvent(parentobj.ProcOnCtrlEvent);
                        objChildC.ProcDelete();
                    }
                    else
                    {
                        CtrlInputText objChildD = childobj as CtrlInputText;
                        if (objChildD != null)
                        {
                            CtrlInputText objInputText = new CtrlInputText(mPanel, new Point(0, 0));
                            objInputText.SetXML(objChildD.GetXML(), mPanel);
                            objInputText.GetControl().Parent = mPanel;
                            objInputText.GetControl().Left = objChildD.GetControl().Left - mPanel.Left;
                            objInputText.GetControl().Top = objChildD.GetControl().Top - mPanel.Top;
                            parentobj.AddObjectTomChilds(objInputText);
                            objInputText.OnDeleteing += new EventHandler(parentobj.ProcChildDeleteing);
                            objInputText.OnCtrlEvent += new CtrlEvent(parentobj.ProcOnCtrlEvent);
                            objInputText.MLabel.GetControl().BackColor = mPanel.BackColor;
                            objChildD.ProcDelete();
                        }
                        else
                        {
                            CtrlLabelUsua objChildE = childobj as CtrlLabelUsua;
                            if (objChildE != null)
                            {
                                CtrlLabelUsua objLabelUsua = new CtrlLabelUsua(mPanel, new Point(0, 0),false,false,true);
                                objLabelUsua.SetXML(objChildE.GetXML(), mPanel);
                                objLabelUsua.GetControl().Parent = mPanel;
                                objLabelUsua.GetControl().Left = objChildE.GetControl().Left  - mPanel.Left;
                                objLabelUsua.GetControl().Top = objChildE.GetControl().Top - mPanel.Top;
                                parentobj.AddObjectTomChilds(objLabelUsua);
                                objLabelUsua.OnDeleteing += new EventHandler(parentobj.ProcChildDeleteing);
                                objLabelUsua.OnCtrlEvent += new CtrlEvent(parentobj.ProcOnCtrlEvent);
                                objLabelUsua.GetControl().BackColor = mPanel.BackColor;
                                objChildE.ProcDelete();
                            }
                            else
                            {
                                CtrlLine objChildF = childobj as CtrlLine;
                                if (objChildF != null)
                                {
                                    // The line is created horizontal and then takes its saved
                                    // settings from the source's XML.
                                    CtrlLine objLine = new CtrlLine(mPanel, new Point(0, 0), PublicDef.AllLineMode.horizontal);
                                    objLine.SetXML(objChildF.GetXML(), mPanel);
                                    objLine.GetControl().Parent = mPanel;
                                    objLine.GetControl().Left = objChildF.GetControl().Left - mPanel.Left;
                                    objLine.GetControl().Top = objChildF.GetControl().Top - mPanel.Top;
                                    parentobj.AddObjectTomChilds(objLine);
                                    objLine.OnDeleteing += new EventHandler(parentobj.ProcChildDeleteing);
                                    objLine.OnCtrlEvent += new CtrlEvent(parentobj.ProcOnCtrlEvent);
                                    objChildF.ProcDelete();
                                }
                                else
                                {
                                    CtrlPanel_Bottom objChildG = childobj as CtrlPanel_Bottom;
                                    if (objChildG != null)
                                    {
                                        CtrlPanel_Bottom objPanel_bottom = new CtrlPanel_Bottom(mPanel, new Point(0, 0));
                                        objPanel_bottom.SetXML(objChildG.GetXML(), mPanel);
                                        objPanel_bottom.GetControl().Parent = mPanel;
                                        objPanel_bottom.GetControl().Left = objChildG.GetControl().Left - mPanel.Left;
                                        objPanel_bottom.GetControl().Top = objChildG.GetControl().Top - mPanel.Top;
                                        parentobj.AddObjectTomChilds(objPanel_bottom);
                                        objPanel_bottom.OnDeleteing += new EventHandler(parentobj.ProcChildDeleteing);
                                        objPanel_bottom.OnCtrlEvent += new CtrlEvent(parentobj.ProcOnCtrlEvent);
                                        objChildG.ProcDelete();
                                    }
                                    else
                                    {
                                        CtrlPanel_ListView objChildI = childobj as CtrlPanel_ListView;
                                        if (objChildI != null)
                                        {
                                            CtrlPanel_ListView objListView = new CtrlPanel_ListView(mPanel, new Point(0, 0));
                                            objListView.SetXML(objChildI.GetXML(), mPanel);
                                            objListView.GetControl().Parent = mPanel;
                                            objListView.GetControl().Left = objChildI.GetControl().Left - mPanel.Left;
                                            objListView.GetControl().Top = objChildI.GetControl().Top - mPanel.Top;
                                            parentobj.AddObjectTomChilds(objListView);
                                            objListView.OnDeleteing += new EventHandler(parentobj.ProcChildDeleteing);
                                            objListView.OnCtrlEvent += new CtrlEvent(parentobj.ProcOnCtrlEvent);
                                            objChildI.ProcDelete();
                                        }
                                        else
                                        {
                                            CtrlPanel_RadioButton objChildJ = childobj as CtrlPanel_RadioButton;
                                            if (objChildJ != null)
                                            {
                                                CtrlPanel_RadioButton objRadioButton = new CtrlPanel_RadioButton(mPanel, new Point(0, 0));
                                                objRadioButton.SetXML(objChildJ.GetXML(), mPanel);
                                                objRadioButton.GetControl().Parent = mPanel;
                                                objRadioButton.GetControl().Left = objChildJ.GetControl().Left  - mPanel.Left;
                                                objRadioButton.GetControl().Top = objChildJ.GetControl().Top - mPanel.Top;
                                                parentobj.AddObjectTomChilds(objRadioButton);
                                                objRadioButton.OnDeleteing += new EventHandler(parentobj.ProcChildDeleteing);
                                                objRadioButton.OnCtrlEvent += new CtrlEvent(parentobj.ProcOnCtrlEvent);
                                                objRadioButton.MLabel.GetControl().BackColor = mPanel.BackColor;
                                                objChildJ.ProcDelete();
                                            }
                                            else
                                            {
                                                CtrlPanel_Top objChildK = childobj as CtrlPanel_Top;
                                                if (objChildK != null)
                                                {
                                                    CtrlPanel_Top objPanelTop = new CtrlPanel_Top(mPanel, new Point(0, 0));
                                                    objPanelTop.SetXML(objChildK.GetXML(), mPanel);
                                                    objPanelTop.GetControl().Parent = mPanel;
                                                    objPanelTop.GetControl().Left = objChildK.GetControl().Left  - mPanel.Left;
                                                    objPanelTop.GetControl().Top = objChildK.GetControl().Top - mPanel.Top ;
                                                    parentobj.AddObjectTomChilds(objPanelTop);
                                                    objPanelTop.OnDeleteing += new EventHandler(parentobj.ProcChildDeleteing);
                                                    objPanelTop.OnCtrlEvent += new CtrlEvent(parentobj.ProcOnCtrlEvent);
                                                    objChildK.ProcDelete();
                                                }
                                                else
                                                {
                                                    CtrlShowInfo objChildL = childobj as CtrlShowInfo;
                                                    if (objChildL != null)
                                                    {
                                                        CtrlShowInfo objShowInfo = new CtrlShowInfo(mPanel, new Point(0, 0),false,false);
                                                        objShowInfo.SetXML(objChildL.GetXML(), mPanel);
                                                        objShowInfo.GetControl().Parent = mPanel;
                                                        objShowInfo.GetControl().Left = objChildL.GetControl().Left  - mPanel.Left;
                                                        objShowInfo.GetControl().Top = objChildL.GetControl().Top - mPanel.Top;
                                                        parentobj.AddObjectTomChilds(objShowInfo);
                                                        objShowInfo.OnDeleteing += new EventHandler(parentobj.ProcChildDeleteing);
                                                        objShowInfo.OnCtrlEvent += new CtrlEvent(parentobj.ProcOnCtrlEvent);
                                                        objShowInfo.MLabel.BackColor = mPanel.BackColor;
                                                        objChildL.ProcDelete();
                                                    }
                                                    else
                                                    {
                                                        CtrlComboBox objChildM = childobj as CtrlComboBox;
                                                        if (objChildM != null)
                                                        {
                                                            // The new combo starts with no items and index -1,
                                                            // and its items and settings come from the source's
                                                            // XML.
                                                            CtrlComboBox objComboBox = new CtrlComboBox(mPanel, new Point(0, 0), null, -1, true,false);
                                                            objComboBox.SetXML(objChildM.GetXML(), mPanel);
                                                            objComboBox.GetControl().Parent = mPanel;
                                                            objComboBox.GetControl().Left = objChildM.GetControl().Left  - mPanel.Left;
                                                            objComboBox.GetControl().Top = objChildM.GetControl().Top - mPanel.Top;
                                                            parentobj.AddObjectTomChilds(objComboBox);
                                                            objComboBox.OnDeleteing += new EventHandler(parentobj.ProcChildDeleteing);
                                                            objComboBox.OnCtrlEvent += new CtrlEvent(parentobj.ProcOnCtrlEvent);
                                                            objComboBox.MLabel.BackColor = mPanel.BackColor;
                                                            objChildM.ProcDelete();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
