/*
 * Builds WinForms context menus from arrays of MenuContext entries and holds shared integer
 * constants for event codes and log levels. CreateMenu walks an entry array in order and adds a
 * separator for each entry named Menu_Spliter and a menu item for every other entry. For an entry
 * with children it calls itself to build a temporary strip, then moves those items into the parent
 * item's drop-down list. One click handler is attached to every item at every depth. Failures are
 * logged to an attached debugger, and the menu built so far is returned.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace DALVITIX
{
    public class BaseControl
    {
        #region EventParam

        /// <summary>
        /// These are plain integers. In this file only Log_Level_Debug is read, as the level
        /// argument passed to Debugger.Log.
        /// </summary>
        public const int Event_ReqSel = 6;
        public const int Event_UnSelect = 5;
        public const int Event_Select = 4;
        public const int Event_Delete = 3;
        public const int Event_Copy = 2;
        public const int Event_New = 1;
        public const int Log_Level_Debug = 0;
        public const int Log_Level_Information = 1;
        public const int Log_Level_Waring = 2;
        public const int Log_Level_Error = 3;
        public const int Event_Value_ControlBase = 1000;

        #endregion

        #region < Menu >

        /// <summary>
        /// CreateMenu compares an entry's name, not its text, with this value. A separator entry's
        /// text and children are ignored, and it gets no click handler.
        /// </summary>
        public const string Menu_Spliter = "Spliter";
        /// <summary>
        /// A default MenuContext, such as the elements of a freshly allocated MenuContext[n], has
        /// null name, text and Child. CreateMenu checks Child for null before recursing. The
        /// constructors instead give an empty child array and an empty Menu_ID. CreateMenu does not
        /// read Menu_ID.
        /// </summary>
        public struct MenuContext
        {
            public string name;
            public string text;
            public MenuContext[] Child;
            public string Menu_ID;

            public MenuContext(string _name, string _text)
            {
                name = _name;
                text = _text;
                Child = new MenuContext[0];
                Menu_ID = "";
            }

            public MenuContext(string _name, string _text, MenuContext[] _child)
            {
                name = _name;
                text = _text;
                Child = _child;
                Menu_ID = "";
            }


            public MenuContext(string _name, string _text, string _menu_id)
            {
                name = _name;
                text = _text;
                Child = new MenuContext[0];
                Menu_ID = _menu_id;
            }

            public MenuContext(string _name, string _text, MenuContext[] _child, string _menu_id)
            {
                name = _name;
                text = _text;
                Child = _child;
                Menu_ID = _menu_id;
            }


        }  

        #endregion

        #region < メニュー用のメソッド >

        /// <summary>
        /// Example: the entries A, Spliter, and B with children B1 and B2 give the strip A,
        /// separator, B, and B opens a drop-down with B1 and B2. Each of A, B, B1 and B2 raises
        /// _itemClickProc when clicked. A parent item raises it too, not only its leaves.
        /// </summary>
        public static ContextMenuStrip CreateMenu(MenuContext[] _menu, EventHandler _itemClickProc)
        {
            ContextMenuStrip mnucontext = new ContextMenuStrip();

            try
            {
                for (int i = 0; i < _menu.Length; i++)
                {
                    if (_menu[i].name != Menu_Spliter)
                    {
                        ToolStripItem item = new ToolStripMenuItem(_menu[i].text) as ToolStripItem;
                        item.Name = _menu[i].name;
                        mnucontext.Items.Add(item);
                        // WinForms passes the clicked item as sender. Its Name is the entry's
                        // name, so one shared handler can tell the items apart.
                        item.Click += new EventHandler(_itemClickProc.Invoke);

                        if (_menu[i].Child != null && _menu[i].Child.Length > 0)
                        {
                            // Children are first built into a separate strip by the same rules, so
                            // separators and deeper nesting work at every level.
                            ContextMenuStrip tmpMenu = CreateMenu(_menu[i].Child, _itemClickProc);

                            if (tmpMenu != null && tmpMenu.Items.Count > 0)
                            {
                                int j = 0;
                                // Adding an item to DropDownItems takes it out of tmpMenu.Items.
                                // Count therefore drops by one on each pass, which ends the loop,
                                // and always taking index 0 keeps the child order.
                                while (tmpMenu.Items.Count > 0)
                                {
                                    (item as ToolStripMenuItem).
                                        DropDownItems.Add(tmpMenu.Items[0]);
                                    j++;
                                }
                            }
                        }

                    }
                    else
                    {
                        mnucontext.Items.Add(new ToolStripSeparator() as ToolStripItem);
                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception, including a null _menu array, ends the loop. The message is sent
                // to an attached debugger and the partly filled strip is still returned, so
                // callers never get null.
                Debugger.Log(Log_Level_Debug, "BaseControl", 
                    String.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}",
                    exp.Message, exp.Source, exp.TargetSite));
            }

            return mnucontext;
        }

        /// <summary>
        /// This overload builds the same menu structure as the two-argument version. Nested levels
        /// are built through the two-argument overload.
        /// </summary>
        public static ContextMenuStrip CreateMenu(MenuContext[] _menu, EventHandler _itemClickProc, 
            bool _ischeck)
        {
            ContextMenuStrip mnucontext = new ContextMenuStrip();

            try
            {
                for (int i = 0; i < _menu.Length; i++)
                {
                    if (_menu[i].name != Menu_Spliter)
                    {
                        ToolStripItem item = new ToolStripMenuItem(_menu[i].text);
                        item.Name = _menu[i].name;
                        mnucontext.Items.Add(item);
                        item.Click += new EventHandler(_itemClickProc.Invoke);

                        if (_menu[i].Child != null && _menu[i].Child.Length > 0)
                        {
                            ContextMenuStrip tmpMenu = CreateMenu(_menu[i].Child, _itemClickProc);

                            if (tmpMenu != null && tmpMenu.Items.Count > 0)
                            {
                                int j = 0;
                                while (tmpMenu.Items.Count > 0)
                                {
                                    (item as ToolStripMenuItem).
                                        DropDownItems.Add(tmpMenu.Items[0]);
                                    j++;
                                }
                            }
                        }
                    }
                    else
                    {
                        mnucontext.Items.Add(new ToolStripSeparator() as ToolStripItem);
                    }
                }
            }
            catch (Exception exp)
            {
                Debugger.Log(Log_Level_Debug, "BaseControl",
                    String.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}",
                    exp.Message, exp.Source, exp.TargetSite));
            }

            return mnucontext;
        }

        #endregion
    }
}
