/*
 * Saves and restores the program's shared settings and form layout as XML, and rebuilds the
 * designer controls from that XML. SavePublicConfig gathers main-form geometry, the
 * PublicDef.Context defaults, several column lists, search fields, call-result colors and each
 * child control's XML into one PUBLIC node, and attaches it to the caller's parent node.
 * ReadPublicConfig opens a file, reads the same element names back into the main form and
 * PublicDef.Context, and returns the PUBLIC node through its ref argument. LoadSubComponent walks
 * such a node and creates one control for each element name it recognises. The LstBespeak entries
 * live in a separate file whose path is derived from PublicDef.Context.StartXMLFile, so
 * ReadPublicConfig sets that path before it calls ReadXMLlstBespeak.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using DALVITIX;
using Microsoft.VisualBasic;


namespace QuickCRMMate
{
    /// <summary>
    /// Holds no per-call state of its own: every method reads and writes the shared
    /// PublicDef.Context and XMLOperate.Context singletons, or the form, panel and list passed in.
    /// </summary>
    public class ConfigFileOpe
    {
        /// <summary>
        /// Tag written with each log line so that errors from this class can be told apart in the
        /// CLog output.
        /// </summary>
        private const string ModuleName = "ConfigFileOpe";

        /// <summary>
        /// Backing field for Context. It stays null until the first read of Context.
        /// </summary>
        static private ConfigFileOpe minstance;
        /// <summary>
        /// Single shared instance. The getter creates it on first access and returns the same
        /// object on every later access.
        /// </summary>
        static public ConfigFileOpe Context
        {
            get
            {
                if (minstance == null) minstance = new ConfigFileOpe();
                return minstance;
            }
        }

        /// <summary>
        /// Builds a PUBLIC element in a separate XMLNodeOpe and attaches it to _parentnode only at
        /// the very end, so _parentnode receives nothing until every setting and every control has
        /// been written. Element names here must match the ones ReadPublicConfig looks up. mChilds
        /// is the live control list that LoadSubComponent fills.
        /// </summary>
        public void SavePublicConfig(DALVITIX.XMLOperate _xmlope, System.Xml.XmlNode _parentnode, MainForm _mainform, System.Collections.ArrayList mChilds)
        {
            XMLNodeOpe newxmlop = new XMLNodeOpe("PUBLIC");
            XmlNode newactflownode = newxmlop.RootNode;

            // Writes "0" only when the form is maximized and "1" for any other state.
            // ReadPublicConfig maps 1 back to Normal, so a minimized form is saved as "1" and
            // restored as Normal.
            newxmlop.AddChildNode(newactflownode, "MAINFORMSTATUS", _mainform.WindowState == FormWindowState.Maximized ? "0" : "1");
            newxmlop.AddChildNode(newactflownode, "MAINFORMWIDTH", _mainform.Width.ToString());
            newxmlop.AddChildNode(newactflownode, "MAINFORMHEIGHT", _mainform.Height.ToString());
            // The size string and the caption come from PublicDef.Context, not from the form. On
            // load the caption is pushed back onto the form only after every other setting has
            // been read.
            newxmlop.AddChildNode(newactflownode, "MAINFORMSIZESTR", PublicDef.Context.MainFormSizeStr);
            newxmlop.AddChildNode(newactflownode, "MAINFORMLEFT", _mainform.Left.ToString());
            newxmlop.AddChildNode(newactflownode, "MAINFORMTOP", _mainform.Top.ToString());
            newxmlop.AddChildNode(newactflownode, "MAINFORMCAPTION", PublicDef.Context.DefaMainFormCaption);
            newxmlop.AddChildNode(newactflownode, "PANELBACKCOLOR", PublicDef.Context.DefaPanelBackColor);
            newxmlop.AddChildNode(newactflownode, "LABELTOP", PublicDef.Context.DefaLabelTop.ToString());
            newxmlop.AddChildNode(newactflownode, "LABELBOTTOM", PublicDef.Context.DefaLabelBottom.ToString());
            newxmlop.AddChildNode(newactflownode, "LABELLEFT", PublicDef.Context.DefaLabelLeft.ToString());
            newxmlop.AddChildNode(newactflownode, "LABELRIGHT", PublicDef.Context.DefaLabelRight.ToString());
            newxmlop.AddChildNode(newactflownode, "PAGEBACKCOLOR", PublicDef.Context.DefaPageBackColor);
            newxmlop.AddChildNode(newactflownode, "PANELPHONEBACKCOLOR", PublicDef.Context.DefaPanelPhoneBackColor);
            newxmlop.AddChildNode(newactflownode, "BUTTONWIDTH", PublicDef.Context.DefaButtonWidth.ToString());
            newxmlop.AddChildNode(newactflownode, "BUTTONHEIGHT", PublicDef.Context.DefaButtonHeight.ToString());
            newxmlop.AddChildNode(newactflownode, "BUTTONBACKCOLOR", PublicDef.Context.DefaButtonBackColor);
            newxmlop.AddChildNode(newactflownode, "DEFAFONT", PublicDef.Context.DefaFont);
            newxmlop.AddChildNode(newactflownode, "DEFAFORECOLOR", PublicDef.Context.DefaForeColor);
            newxmlop.AddChildNode(newactflownode, "MAINFORMBACKCOLOR", PublicDef.Context.DefaMainBackColor);
            //是否加密
            newxmlop.AddChildNode(newactflownode, "ISENCRYPT", "1");

            newxmlop.AddChildNode(newactflownode, "DEFATEXTBOXWIDTH", PublicDef.Context.DefaTextBoxWidth.ToString());
            newxmlop.AddChildNode(newactflownode, "DEFATEXTBOXHEIGHT", PublicDef.Context.DefaTextBoxHeight.ToString());
            newxmlop.AddChildNode(newactflownode, "DEFACOMBOXWIDTH", PublicDef.Context.DefaComBoxWidth.ToString());
            // Uses the lower-case defaComBoxHeight member, the same one ReadPublicConfig assigns
            // to.
            newxmlop.AddChildNode(newactflownode, "DEFACOMBOXHEIGHT", PublicDef.Context.defaComBoxHeight.ToString());

            newxmlop.AddChildNode(newactflownode, "CSVFILE", PublicDef.Context.CSVFile);
            newxmlop.AddChildNode(newactflownode, "COUNTONECOL", PublicDef.Context.CountOneCol.ToString());
            newxmlop.AddChildNode(newactflownode, "BETWEENSPACES", PublicDef.Context.BetweenSpaces.ToString());
            newxmlop.AddChildNode(newactflownode, "CALLHYCOUNT", PublicDef.Context.CallHyCount.ToString());
            //客户颜色
            XmlNode customercolorsnode = newxmlop.addChild(newactflownode, "CUSTOMERCOLOR");
            Color[] custcolors = PublicDef.Context.GetCustomerColors();
            for (int fni = 0; fni < custcolors.Length; fni++ ) newxmlop.AddChildNode(customercolorsnode, "COLOR", custcolors[fni]);

            // Reused as the container node for each of the four string-list sections below.
            XmlNode childnode;
            // Each list section is written only when its list is non-null and non-empty. The count
            // element and the FIELDNAME0..FIELDNAMEn-1 children go together; the reader loops up
            // to the count and looks each child up by its index suffix. For example, a list of
            // three writes HIS_COLUMNSEXCOUNT=3 and FIELDNAME0, FIELDNAME1 and FIELDNAME2.
            if (PublicDef.Context.LstHis_ColumnsEx != null && PublicDef.Context.LstHis_ColumnsEx.Count > 0)
            {
                newxmlop.AddChildNode(newactflownode, "HIS_COLUMNSEXCOUNT", PublicDef.Context.LstHis_ColumnsEx.Count.ToString());
                childnode = newxmlop.addChild(newactflownode, "HIS_COLUMNSEXFIELDSINFO");
                for (int fni = 0; fni < PublicDef.Context.LstHis_ColumnsEx.Count; fni++)
                {
                    // Entries are converted with ToString and trimmed, so leading and trailing
                    // spaces are not kept through a save and load.
                    string str = PublicDef.Context.LstHis_ColumnsEx[fni].ToString().Trim();
                    newxmlop.AddChildNode(childnode, "FIELDNAME" + fni.ToString(), str);
                }
            }
            if (PublicDef.Context.LstAddOutPutCSVHis_Columns != null && PublicDef.Context.LstAddOutPutCSVHis_Columns.Count > 0)
            {
                newxmlop.AddChildNode(newactflownode, "ADDCSV_COLUMNSCOUNT", PublicDef.Context.LstAddOutPutCSVHis_Columns.Count.ToString());
                childnode = newxmlop.addChild(newactflownode, "ADDCSV_COLUMNSFIELDSINFO");
                for (int fni = 0; fni < PublicDef.Context.LstAddOutPutCSVHis_Columns.Count; fni++)
                {
                    string str = PublicDef.Context.LstAddOutPutCSVHis_Columns[fni].ToString().Trim();
                    newxmlop.AddChildNode(childnode, "FIELDNAME" + fni.ToString(), str);
                }
            }
            if (PublicDef.Context.LstHis_Columns != null && PublicDef.Context.LstHis_Columns.Count > 0)
            {
                newxmlop.AddChildNode(newactflownode, "HIS_COLUMNSCOUNT", PublicDef.Context.LstHis_Columns.Count.ToString());
                childnode = newxmlop.addChild(newactflownode, "HIS_COLUMNSFIELDSINFO");
                for (int fni = 0; fni < PublicDef.Context.LstHis_Columns.Count; fni++)
                {
                    string str = PublicDef.Context.LstHis_Columns[fni].ToString().Trim();
                    newxmlop.AddChildNode(childnode, "FIELDNAME" + fni.ToString(), str);
                }
            }
            if (PublicDef.Context.LstBespeak_Columns != null && PublicDef.Context.LstBespeak_Columns.Count > 0)
            {
                newxmlop.AddChildNode(newactflownode, "BESPEAK_COLUMNSCOUNT", PublicDef.Context.LstBespeak_Columns.Count.ToString());
                childnode = newxmlop.addChild(newactflownode, "BESPEAK_COLUMNSFIELDSINFO");
                for (int fni = 0; fni < PublicDef.Context.LstBespeak_Columns.Count; fni++)
                {
                    string str = PublicDef.Context.LstBespeak_Columns[fni].ToString().Trim();
                    newxmlop.AddChildNode(childnode, "FIELDNAME" + fni.ToString(), str);
                }
            }

            // The search fields are saved one RECORDINDEXn group per entry with name, value and
            // sign; ReadPublicConfig reads them back the same way.
            if (PublicDef.Context.LstSeek_Columns != null && PublicDef.Context.LstSeek_Columns.Count > 0)
            {
                newxmlop.AddChildNode(newactflownode, "SEEK_COLUMNSCOUNT", PublicDef.Context.LstSeek_Columns.Count.ToString());
                XmlNode seekchildnode = newxmlop.addChild(newactflownode, "SEEKFIELDSINFO");
                for (int fni = 0; fni < PublicDef.Context.LstSeek_Columns.Count; fni++)
                {
                    XmlNode childnode1 = newxmlop.addChild(seekchildnode, "RECORDINDEX" + fni.ToString());
                    PublicDef.stSeekFields st = PublicDef.Context.LstSeek_Columns[fni];
                    newxmlop.AddChildNode(childnode1, "FIELDNAME", st.fieldname);
                    newxmlop.AddChildNode(childnode1, "FIELDVALUE", st.fieldvalue);
                    newxmlop.AddChildNode(childnode1, "SIGN", st.sign);
                }
            }


            // Each call-result entry becomes a RECORDINDEXn group. The field name and the
            // call-result text are trimmed, while the field value is written exactly as it is.
            if (PublicDef.Context.LstCallResultBColor != null && PublicDef.Context.LstCallResultBColor.Count > 0)
            {
                newxmlop.AddChildNode(newactflownode, "CALLRESULT_BACKCOLORCOUNT", PublicDef.Context.LstCallResultBColor.Count.ToString());
                XmlNode callresultchildnode = newxmlop.addChild(newactflownode, "CALLRESULT_BACKCOLORINFO");
                for (int fni = 0; fni < PublicDef.Context.LstCallResultBColor.Count; fni++)
                {
                    XmlNode childnode1 = newxmlop.addChild(callresultchildnode, "RECORDINDEX" + fni.ToString());
                    PublicDef.stCallResult st = PublicDef.Context.LstCallResultBColor[fni];
                    newxmlop.AddChildNode(childnode1, "ID", st.id.ToString());
                    newxmlop.AddChildNode(childnode1, "FIELDNAME", st.fieldname.Trim());
                    newxmlop.AddChildNode(childnode1, "FIELDVALUE", st.fieldvalue);
                    newxmlop.AddChildNode(childnode1, "CALLRESULT", st.callresult.Trim());
                    newxmlop.AddChildNode(childnode1, "BACKCOLOR", st.backcolor);
                }
            }

            // A list entry that is both a CtrlBase and an IBaseControl contributes two nodes, one
            // from each branch, because the two checks are independent.
            for (int mindex = 0; mindex < mChilds.Count; mindex++)
            {
                CtrlBase tempctrl;
                tempctrl = mChilds[mindex] as CtrlBase;
                if (tempctrl != null)
                {
                    XmlNode tempnode = tempctrl.GetXML();
                    // A CtrlBase whose GetXML returns null adds nothing, and the loop moves on to
                    // the next entry.
                    if (tempnode != null) newactflownode.AppendChild(tempnode);
                }

                IBaseControl abc = mChilds[mindex] as IBaseControl;
                if (abc != null)
                {
                    XmlNode cfgnode = abc.GetConfig();
                    // Copies only the returned element's name and inner XML into a new node owned
                    // by this document. Attributes on the returned element itself are not part of
                    // InnerXml and are not carried over.
                    XmlNode newcfgnode = newxmlop.addChild(newactflownode, cfgnode.Name);
                    newcfgnode.InnerXml = cfgnode.InnerXml;
                }
            }
            // Attaching the PUBLIC node is the last step, so the caller's tree receives it
            // complete.
            _parentnode.AppendChild(newxmlop.RootNode);
        }

        /// <summary>
        /// Loads the file into the shared XMLOperate.Context and applies every PUBLIC setting. On
        /// return, childnode refers to the last PUBLIC element found, or to the document root if
        /// there is none. Any exception, including a file that fails to open, is logged and
        /// reported through HintMessage instead of being thrown, and then ReadXMLlstBespeak is
        /// skipped.
        /// </summary>
        public void ReadPublicConfig(string _ConfigFile, MainForm _mainform, ref System.Xml.XmlNode childnode)
        {
            try
            {
                // Brings the main form's control to the front before any settings are applied.
                _mainform.GetControl().BringToFront();
                string strConfigFile = Strings.StrConv(_ConfigFile, VbStrConv.Narrow, 0);
                // A failed open is turned into an IOException so that it reaches the shared catch
                // block below, which logs it and shows the hint.
                if (!XMLOperate.Context.OpenXMLFile(_ConfigFile)) throw new IOException(_ConfigFile);
                // Must be set before ReadXMLlstBespeak runs at the end, because that method
                // derives the bespeak file path from StartXMLFile.
                PublicDef.Context.StartXMLFile = _ConfigFile;
                // Gives the caller the root node even when no PUBLIC element follows, so childnode
                // is never left as it was passed in once the file has opened.
                childnode = DALVITIX.XMLOperate.Context.RootNode;
                // Every PUBLIC child is processed; if there are several, the settings and
                // childnode from the last one win.
                foreach (XmlNode tempnode in DALVITIX.XMLOperate.Context.RootNode)
                {
                    if (tempnode.Name.Equals("PUBLIC"))
                    {
                        int statu = XMLOperate.Context.ReadValue(tempnode["MAINFORMSTATUS"]);
                        // Only a stored value of 1 restores Normal. Any other number, including 0,
                        // maximizes the form, which matches the "0" that SavePublicConfig writes
                        // for a maximized form.
                        if (statu == 1) _mainform.WindowState = FormWindowState.Normal;
                        else _mainform.WindowState = FormWindowState.Maximized;
                        _mainform.Width = XMLOperate.Context.ReadValue(tempnode["MAINFORMWIDTH"]);
                        _mainform.Height = XMLOperate.Context.ReadValue(tempnode["MAINFORMHEIGHT"]);
                        PublicDef.Context.MainFormSizeStr = XMLOperate.Context.ReadText(tempnode["MAINFORMSIZESTR"]);

                        _mainform.Left = XMLOperate.Context.ReadValue(tempnode["MAINFORMLEFT"]);
                        _mainform.Top = XMLOperate.Context.ReadValue(tempnode["MAINFORMTOP"]);
                        PublicDef.Context.DefaMainFormCaption = XMLOperate.Context.ReadText(tempnode["MAINFORMCAPTION"]);

                        PublicDef.Context.DefaPanelBackColor = XMLOperate.Context.ReadColor(tempnode["PANELBACKCOLOR"]);
                        PublicDef.Context.DefaLabelTop = XMLOperate.Context.ReadValue(tempnode["LABELTOP"]);
                        PublicDef.Context.DefaLabelBottom = XMLOperate.Context.ReadValue(tempnode["LABELBOTTOM"]);
                        PublicDef.Context.DefaLabelLeft = XMLOperate.Context.ReadValue(tempnode["LABELLEFT"]);
                        PublicDef.Context.DefaLabelRight = XMLOperate.Context.ReadValue(tempnode["LABELRIGHT"]);
                        PublicDef.Context.DefaPageBackColor = XMLOperate.Context.ReadColor(tempnode["PAGEBACKCOLOR"]);
                        PublicDef.Context.DefaPanelPhoneBackColor = XMLOperate.Context.ReadColor(tempnode["PANELPHONEBACKCOLOR"]);
                        PublicDef.Context.DefaButtonWidth = XMLOperate.Context.ReadValue(tempnode["BUTTONWIDTH"]);
                        PublicDef.Context.DefaButtonHeight = XMLOperate.Context.ReadValue(tempnode["BUTTONHEIGHT"]);
                        PublicDef.Context.DefaButtonBackColor = XMLOperate.Context.ReadColor(tempnode["BUTTONBACKCOLOR"]);
                        PublicDef.Context.DefaFont = XMLOperate.Context.ReadFont(tempnode["DEFAFONT"]);
                        PublicDef.Context.DefaForeColor = XMLOperate.Context.ReadColor(tempnode["DEFAFORECOLOR"]);
                        PublicDef.Context.DefaMainBackColor = XMLOperate.Context.ReadColor(tempnode["MAINFORMBACKCOLOR"]);

                        // The text box and combo box sizes are replaced only when the stored value
                        // is positive, so 0 or a negative value keeps the size already held in
                        // PublicDef.Context.
                        if (XMLOperate.Context.ReadValue(tempnode["DEFATEXTBOXWIDTH"]) > 0) PublicDef.Context.DefaTextBoxWidth = XMLOperate.Context.ReadValue(tempnode["DEFATEXTBOXWIDTH"]);
                        if (XMLOperate.Context.ReadValue(tempnode["DEFATEXTBOXHEIGHT"]) > 0) PublicDef.Context.DefaTextBoxHeight = XMLOperate.Context.ReadValue(tempnode["DEFATEXTBOXHEIGHT"]);
                        if (XMLOperate.Context.ReadValue(tempnode["DEFACOMBOXWIDTH"]) > 0) PublicDef.Context.DefaComBoxWidth = XMLOperate.Context.ReadValue(tempnode["DEFACOMBOXWIDTH"]);
                        if (XMLOperate.Context.ReadValue(tempnode["DEFACOMBOXHEIGHT"]) > 0) PublicDef.Context.defaComBoxHeight = XMLOperate.Context.ReadValue(tempnode["DEFACOMBOXHEIGHT"]);

                        PublicDef.Context.CSVFile = XMLOperate.Context.ReadText(tempnode["CSVFILE"]);
                        PublicDef.Context.CountOneCol = XMLOperate.Context.ReadValue(tempnode["COUNTONECOL"]);
                        PublicDef.Context.BetweenSpaces = XMLOperate.Context.ReadValue(tempnode["BETWEENSPACES"]);
                        PublicDef.Context.CallHyCount = XMLOperate.Context.ReadValue(tempnode["CALLHYCOUNT"]);
                        // A non-positive count falls back to 10. For example, a stored "0" or "-3"
                        // gives CallHyCount 10, while "5" stays 5.
                        PublicDef.Context.CallHyCount = PublicDef.Context.CallHyCount <= 0 ? 10 : PublicDef.Context.CallHyCount;

                        // The list is replaced with a new empty ArrayList before reading, so a
                        // file without this section leaves it empty instead of keeping earlier
                        // entries.
                        PublicDef.Context.LstHis_ColumnsEx = new ArrayList();
                        int hiscolumns = XMLOperate.Context.ReadValue(tempnode["HIS_COLUMNSEXCOUNT"]);
                        if (hiscolumns > 0)
                        {
                            // Reads FIELDNAME0 up to FIELDNAME(count-1) from the container. If the
                            // container element is absent, the loop stops at once and the list
                            // stays empty.
                            for (int i = 0; i < hiscolumns; i++)
                            {
                                XmlNode hischildnode = tempnode["HIS_COLUMNSEXFIELDSINFO"];
                                if (hischildnode == null) break;
                                string readstr = XMLOperate.Context.ReadText(hischildnode["FIELDNAME" + i.ToString()]);
                               PublicDef.Context.LstHis_ColumnsEx.Add(readstr);
                            }
                        }

                        PublicDef.Context.LstAddOutPutCSVHis_Columns = new ArrayList();
                        int addcolumns = XMLOperate.Context.ReadValue(tempnode["ADDCSV_COLUMNSCOUNT"]);
                        if (addcolumns > 0)
                        {
                            for (int i = 0; i < addcolumns; i++)
                            {
                                XmlNode hischildnode = tempnode["ADDCSV_COLUMNSFIELDSINFO"];
                                if (hischildnode == null) break;
                                string readstr = XMLOperate.Context.ReadText(hischildnode["FIELDNAME" + i.ToString()]);
                                PublicDef.Context.LstAddOutPutCSVHis_Columns.Add(readstr);
                            }
                        }

                        PublicDef.Context.LstHis_Columns = new ArrayList();
                        int hiscount = XMLOperate.Context.ReadValue(tempnode["HIS_COLUMNSCOUNT"]);
                        if (hiscount > 0)
                        {
                            for (int i = 0; i < hiscount; i++)
                            {
                                XmlNode hischildnode = tempnode["HIS_COLUMNSFIELDSINFO"];
                                if (hischildnode == null) break;
                                string str1 = XMLOperate.Context.ReadText(hischildnode["FIELDNAME" + i.ToString()]);
                                PublicDef.Context.LstHis_Columns.Add(str1);
                            }
                        }

                        PublicDef.Context.LstBespeak_Columns = new ArrayList();
                        int bespeakcount = XMLOperate.Context.ReadValue(tempnode["BESPEAK_COLUMNSCOUNT"]);
                        if (bespeakcount > 0)
                        {
                            for (int i = 0; i < bespeakcount; i++)
                            {
                                XmlNode hischildnode = tempnode["BESPEAK_COLUMNSFIELDSINFO"];
                                if (hischildnode == null) break;
                                string str1 = XMLOperate.Context.ReadText(hischildnode["FIELDNAME" + i.ToString()]);
                                PublicDef.Context.LstBespeak_Columns.Add(str1);
                            }
                        }

                        // The search fields are read from the RECORDINDEXn groups under
                        // SEEKFIELDSINFO, up to SEEK_COLUMNSCOUNT. The loop stops early only when
                        // SEEKFIELDSINFO itself is absent.
                        PublicDef.Context.LstSeek_Columns = new List<PublicDef.stSeekFields>();
                        int seekcount = XMLOperate.Context.ReadValue(tempnode["SEEK_COLUMNSCOUNT"]);
                        for (int i = 0; i < seekcount; i++)
                        {
                            XmlNode seekchildnode = tempnode["SEEKFIELDSINFO"];
                            if (seekchildnode == null) break;
                            seekchildnode = seekchildnode["RECORDINDEX" + i.ToString()];
                            PublicDef.stSeekFields st;
                            st.fieldname = XMLOperate.Context.ReadText(seekchildnode["FIELDNAME"]);
                            st.fieldvalue = XMLOperate.Context.ReadText(seekchildnode["FIELDVALUE"]);
                            st.sign = XMLOperate.Context.ReadText(seekchildnode["SIGN"]);
                            PublicDef.Context.LstSeek_Columns.Add(st);
                        }

                        // Each customer color is passed to AddCutomerColor, so colors are added to
                        // PublicDef.Context one by one instead of being assigned as a single
                        // array.
                        if (tempnode["CUSTOMERCOLOR"] != null)
                        {
                            foreach (XmlNode colornode in tempnode["CUSTOMERCOLOR"]) PublicDef.Context.AddCutomerColor(XMLOperate.Context.ReadColor(colornode));
                        }

                        // The call-result list is recreated empty, then filled from RECORDINDEXn
                        // groups under CALLRESULT_BACKCOLORINFO. ID is read as a number and
                        // BACKCOLOR as a color.
                        PublicDef.Context.LstCallResultBColor = new List<PublicDef.stCallResult>();
                        int callresultcount = XMLOperate.Context.ReadValue(tempnode["CALLRESULT_BACKCOLORCOUNT"]);
                        if (callresultcount > 0)
                        {
                            for (int i = 0; i < callresultcount; i++)
                            {
                                XmlNode callresultchildnode = tempnode["CALLRESULT_BACKCOLORINFO"]["RECORDINDEX" + i.ToString()];
                                PublicDef.stCallResult st = new PublicDef.stCallResult();
                                st.id = XMLOperate.Context.ReadValue(callresultchildnode["ID"]);
                                st.fieldname = XMLOperate.Context.ReadText(callresultchildnode["FIELDNAME"]);
                                st.fieldvalue = XMLOperate.Context.ReadText(callresultchildnode["FIELDVALUE"]);
                                st.callresult = XMLOperate.Context.ReadText(callresultchildnode["CALLRESULT"]);
                                st.backcolor = XMLOperate.Context.ReadColor(callresultchildnode["BACKCOLOR"]);
                                PublicDef.Context.LstCallResultBColor.Add(st);
                            }
                        }
                        // The caption is applied to the form only after all settings are read,
                        // using the value loaded from MAINFORMCAPTION.
                        _mainform.Text = PublicDef.Context.DefaMainFormCaption;
                        // Replaces the root node given earlier, so the caller receives the PUBLIC
                        // element that holds the saved control nodes.
                        childnode = tempnode;
                    }
                }
                // Runs only when the whole loop has completed without an exception, because an
                // exception jumps straight to the catch block.
                ReadXMLlstBespeak();
            }
            catch (Exception exp)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at LoadConfig, Message:{0}, Source:{1}, TargetSite:{2}", exp.Message, exp.Source, exp.TargetSite));
                PublicDef.Context.HintMessage("業務設定ﾌｧｲﾙが見つかりません｡");
            	return;
            }
        }

        /// <summary>
        /// Sets the panel background from the loaded main back color, then creates one control for
        /// each child element whose name matches a known type; other element names are skipped.
        /// Each control is added to mChilds and wired to the main form's delete and control-event
        /// handlers before SetXML applies the node. mChilds therefore follows document order, which
        /// SavePublicConfig later walks to write the controls back.
        /// </summary>
        public void LoadSubComponent(System.Xml.XmlNode childnode, Panel mPanel,MainForm _mainform,ref ArrayList mChilds, Point mClickPoint)
        {
            mPanel.BackColor = PublicDef.Context.DefaMainBackColor;

            foreach (XmlNode tempnode in childnode)
            {
                if (tempnode.Name.Equals("InputText"))
                {
                    // The constructor receives the panel and a placeholder point of (0,0); the
                    // saved node is applied afterwards through SetXML.
                    CtrlInputText newbase1 = new CtrlInputText(mPanel, new Point(0, 0));
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
                else if (tempnode.Name.Equals("PICTUREBOX"))
                {
                    CtrlImage newbase1 = new CtrlImage(mPanel, new Point(0, 0));
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
                else if (tempnode.Name.Equals("Panel_RadioButton"))
                {
                    CtrlPanel_RadioButton newbase1 = new CtrlPanel_RadioButton(mPanel, new Point(0, 0));
                    // PageIndex and ID are both set to 0 before SetXML runs.
                    newbase1.PageIndex = 0;
                    newbase1.ID = 0;
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
                else if (tempnode.Name.Equals("LabelUsua"))
                {
                    CtrlLabelUsua newbase1 = new CtrlLabelUsua(mPanel, new Point(0, 0), false, true, true);
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
                else if (tempnode.Name.Equals("Button"))
                {
                    // Unlike most types, Button, Panel, ShowInfo, ComboBox, Line and ShowNowTime
                    // are constructed at mClickPoint instead of (0,0).
                    CtrlButton newbase1 = new CtrlButton(mPanel, mClickPoint, 9);
                    // PageIndex is set to -1 before SetXML runs.
                    newbase1.PageIndex = -1;
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
                else if (tempnode.Name.Equals("Panel"))
                {
                    // CtrlPanel is the only type here that also receives the main form in its
                    // constructor.
                    CtrlPanel newbase1 = new CtrlPanel(mPanel, mClickPoint,_mainform,true);
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
                else if (tempnode.Name.Equals("Panel_Top"))
                {
                    CtrlPanel_Top newbase1 = new CtrlPanel_Top(mPanel, new Point(0, 0));
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
                else if (tempnode.Name.Equals("Panel_Bottom"))
                {
                    CtrlPanel_Bottom newbase1 = new CtrlPanel_Bottom(mPanel, new Point(0, 0));
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
                else if (tempnode.Name.Equals("Panel_ListView"))
                {
                    CtrlPanel_ListView newbase1 = new CtrlPanel_ListView(mPanel, new Point(0, 0));
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
                else if (tempnode.Name.Equals("ShowInfo"))
                {
                    CtrlShowInfo newbase1 = new CtrlShowInfo(mPanel, mClickPoint,false,false);
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
                else if (tempnode.Name.Equals("DateTime"))
                {
                    CtrlDateTime newbase1 = new CtrlDateTime(mPanel, new Point(0, 0), false, false, false, false, false);
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
                else if (tempnode.Name.Equals("ComboBox"))
                {
                    // Constructed with a null third argument and IsSecondary set to false before
                    // SetXML runs.
                    CtrlComboBox newbase1 = new CtrlComboBox(mPanel, mClickPoint, null, 0, true, false);
                    newbase1.IsSecondary = false;
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
                else if (tempnode.Name.Equals("Line"))
                {
                    // Every Line starts in vertical mode; SetXML then receives the saved node.
                    CtrlLine newbase1 = new CtrlLine(mPanel, mClickPoint, PublicDef.AllLineMode.vertical);
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
                else if (tempnode.Name.Equals("ShowNowTime"))
                {
                    CtrlShowNowTime newbase1 = new CtrlShowNowTime(mPanel, mClickPoint,false);
                    mChilds.Add(newbase1);
                    newbase1.OnDeleteing += new EventHandler(_mainform.ProcChildDeleteing);
                    newbase1.OnCtrlEvent += new CtrlEvent(_mainform.ProcOnCtrlEvent);
                    newbase1.SetXML(tempnode, mPanel);
                }
            }
        }

        /// <summary>
        /// Works in two passes over mChilds. The first pass, when delflag is false, disables every
        /// CtrlDateTime, CtrlComboBox and CtrlShowInfo whose RadioButtonID is positive and names a
        /// CtrlRadioButton still in the list; a CtrlShowInfo is also grayed and has its text
        /// cleared. The second pass enables the controls bound to _radiobuttonid and, when delflag
        /// is true, unbinds them by setting RadioButtonID to 0. For example, with radio buttons 1
        /// and 2 present and a call with 2 and false, controls bound to 1 end disabled and controls
        /// bound to 2 end enabled.
        /// </summary>
        private void mCtrlRadioButton_RadioButtonControl(int _radiobuttonid,bool delflag,ArrayList mChilds)
        {
            int i = 0;
            while (i < mChilds.Count)
            {
                CtrlDateTime cc1 = mChilds[i] as CtrlDateTime;
                // A control is only disabled when its radio button ID is positive and
                // IsExistRadioButton finds a matching CtrlRadioButton, so controls bound to a
                // radio button that is no longer in the list keep their state.
                if ((cc1 != null) && (cc1.RadioButtonID > 0) && (IsExistRadioButton(cc1.RadioButtonID,mChilds)))
                {
                    if(!delflag) cc1.GetControl().Enabled = false;
                }
                else
                {
                    CtrlComboBox cc3 = mChilds[i] as CtrlComboBox;
                    if ((cc3 != null) && (cc3.RadioButtonID > 0) && (IsExistRadioButton(cc3.RadioButtonID,mChilds)))
                    {
                        if (!delflag)
                        {
                            cc3.GetControl().Enabled = false;
                        }
                    }
                    else
                    {
                        CtrlShowInfo cc4 =mChilds[i] as CtrlShowInfo;
                        if (cc4 != null)
                        {
                            // For a CtrlShowInfo, delflag is tested in the same condition, so with
                            // delflag true this branch does nothing.
                            if (!delflag && cc4.RadioButtonID > 0 && IsExistRadioButton(cc4.RadioButtonID, mChilds))
                            {
                                cc4.GetControl().Enabled = false;
                                cc4.GetControl().BackColor = SystemColors.Control;
                                cc4.TextStr = "";
                            }
                        }
                        else
                        {
                        }
                    }
                }
                i++;
            }
            // The second pass runs after every control has been through the first pass, so the
            // chosen group is enabled after the others have been disabled.
            for (i = 0; i < mChilds.Count; i++)
            {
                CtrlDateTime cc1 = mChilds[i] as CtrlDateTime;
                if (cc1 != null)
                {
                    if (cc1.RadioButtonID == _radiobuttonid)
                    {
                        cc1.GetControl().Enabled = true;
                        if(delflag) cc1.RadioButtonID = 0;
                        // continue skips the combo box and show-info casts, which could not match
                        // an object that is already a CtrlDateTime.
                        continue;
                    }
                }
                CtrlComboBox cc3 = mChilds[i] as CtrlComboBox;
                if (cc3 != null)
                {
                    if (cc3.RadioButtonID == _radiobuttonid)
                    {
                        cc3.GetControl().Enabled = true;
                        if (delflag) cc3.RadioButtonID = 0;
                        continue;
                    }
                }
                CtrlShowInfo cc4 = mChilds[i] as CtrlShowInfo;
                if (cc4 != null)
                {
                    if (cc4.RadioButtonID == _radiobuttonid)
                    {
                        cc4.GetControl().Enabled = true;
                        // An enabled CtrlShowInfo gets a white background, the counterpart of the
                        // SystemColors.Control gray set in the first pass.
                        cc4.GetControl().BackColor = Color.White;
                        if(delflag) cc4.RadioButtonID = 0;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Scans mChilds in order and returns true at the first CtrlRadioButton whose ID matches.
        /// It returns false for an empty list or when no radio button carries that ID.
        /// </summary>
        private bool IsExistRadioButton(int _radiobuttonid,ArrayList mChilds)
        {
            bool blrt = false;
            for (int i = 0; i < mChilds.Count; i++)
            {
                CtrlRadioButton cc = mChilds[i] as CtrlRadioButton;
                if (cc != null)
                {
                    if (cc.ID == _radiobuttonid)
                    {
                        blrt = true;
                        break;
                    }
                }
            }
            return blrt;
        }

        /// <summary>
        /// Writes PublicDef.Context.LstBespeak to a file next to the start file. For example, a
        /// StartXMLFile of C:\cfg\Sales.xml gives C:\cfg\Sales_Bespeak.XML. The method returns
        /// without writing when StartXMLFile is null or empty. The file's root element is
        /// QuickCRMMate, and it holds one BespeakInfo element laid out the way ReadXMLlstBespeak
        /// expects.
        /// </summary>
        public void WriteXMLlstBespeak()
        {
            string str1 = PublicDef.Context.StartXMLFile;
            string fn = System.IO.Path.GetFileNameWithoutExtension(str1);
            if (string.IsNullOrEmpty(str1)) return;
            string bespeakfn = System.IO.Path.GetDirectoryName(str1).Trim() + @"\" + fn + "_Bespeak.XML";
            // Uses its own XMLOperate instance instead of the shared XMLOperate.Context, so the
            // loaded configuration document is left untouched.
            XMLOperate newxmlop = new XMLOperate();
            newxmlop.Clear();
            newxmlop.AddXMLNode(null, "QuickCRMMate");
            XMLNodeOpe bespeaknodeop = new XMLNodeOpe("BespeakInfo");
            XmlNode newactflownode;
            // With an empty list, BespeakInfo is still written, but with no count and no records.
            if (PublicDef.Context.LstBespeak.Count > 0)
            {
                newactflownode = bespeaknodeop.RootNode;
                bespeaknodeop.AddChildNode(newactflownode, "BespeakCOUNT", PublicDef.Context.LstBespeak.Count.ToString());
                for (int fni = 0; fni < PublicDef.Context.LstBespeak.Count; fni++)
                {
                    // The record element names use the mixed-case prefix RecordIndex, unlike the
                    // RECORDINDEX names in the main configuration; the reader uses the same
                    // mixed-case spelling.
                    XmlNode bespeakxtn = bespeaknodeop.addChild(newactflownode, "RecordIndex" + fni.ToString());
                    PublicDef.stBespeak st = (PublicDef.stBespeak)PublicDef.Context.LstBespeak[fni];
                    bespeaknodeop.AddChildNode(bespeakxtn, "CurSysID", st.CurSysID.ToString());
                    bespeaknodeop.AddChildNode(bespeakxtn, "Time", st.Time);
                    // The flag is stored as "1" or "0". On reading, only a stored 1 becomes true.
                    bespeaknodeop.AddChildNode(bespeakxtn, "IsAfterPostBespeak", st.IsAfterPostBespeak ? "1" : "0");
                }
            }
            // The assembled BespeakInfo content is copied into the new document by name and inner
            // XML before the document is saved.
            XmlNode newxn = newxmlop.AddXMLNode(newxmlop.RootNode, bespeaknodeop.RootNode.Name);
            newxn.InnerXml = bespeaknodeop.RootNode.InnerXml;
            newxmlop.SaveAsXMLFile(bespeakfn);
        }

        /// <summary>
        /// Clears PublicDef.Context.LstBespeak first, so the list ends up empty when the bespeak
        /// file does not exist. Otherwise the list is refilled from every BespeakInfo element in
        /// that file. Any exception is logged and not thrown, and the entries added before the
        /// failure stay in the list.
        /// </summary>
        public void ReadXMLlstBespeak()
        {
            try
            {
                PublicDef.Context.LstBespeak.Clear();
                string str1 = PublicDef.Context.StartXMLFile;
                string fn = System.IO.Path.GetFileNameWithoutExtension(str1);
                // Derives the same _Bespeak.XML path as WriteXMLlstBespeak, which is why
                // StartXMLFile must already be set.
                string bespathfn = System.IO.Path.GetDirectoryName(str1).Trim() + @"\" + fn + "_Bespeak.XML";
                if (!File.Exists(bespathfn)) return;
                XMLOperate newxmlop = new XMLOperate();
                newxmlop.OpenXMLFile(bespathfn);

                XmlNode tempnode = newxmlop.RootNode;
                foreach (XmlNode activitynode in newxmlop.RootNode)
                {
                    if (activitynode.Name.Equals("BespeakInfo"))
                    {
                        int bespeakcount = newxmlop.ReadValue(activitynode["BespeakCOUNT"]);
                        // Reads RecordIndex0 up to RecordIndex(count-1), the names
                        // WriteXMLlstBespeak writes for each entry.
                        for (int fni = 0; fni < bespeakcount; fni++)
                        {
                            XmlNode subactnode = activitynode["RecordIndex" + fni.ToString().Trim()];
                            PublicDef.stBespeak st = default(PublicDef.stBespeak);
                            st.CurSysID = newxmlop.ReadValue(subactnode["CurSysID"]);
                            st.Time = newxmlop.ReadText(subactnode["Time"]);
                            // Becomes true only when the stored value is exactly 1; any other
                            // number gives false.
                            st.IsAfterPostBespeak = (newxmlop.ReadValue(subactnode["IsAfterPostBespeak"]) == 1 ? 1 : 0) != 0;
                            PublicDef.Context.LstBespeak.Add(st);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                CLog.Context.WriteLine(ModuleName, string.Format("Error at AppendConfig, Message:{0}, Source:{1}, TargetSite:{2}", exp.Message, exp.Source, exp.TargetSite));
            }
        }

    }
}
