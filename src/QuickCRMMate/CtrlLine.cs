/*
 * Wraps a Line control as one element of a design surface: the constructor places it on the parent
 * at the click point, gives it a default size for its orientation, and attaches a context menu and
 * a MoveOpe mouse helper that only work in design mode. Selection moves through MoveOpe, which
 * reports back through mmoveope_Onselect, and the main form window is told by numbered messages
 * through PublicDef.SendMessage. GetXML and SetXML write and read the same child node names, so a
 * line can be saved and rebuilt. DownCtrlEvent takes events from the surrounding surface, and it
 * is where the menu and MoveOpe are torn down or rebuilt when the application mode changes. State
 * shared with other controls lives in PublicDef.Context: ApplicationMode, CurCtrlSelect and MaxID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DALVITIX;

namespace QuickCRMMate
{
    /// <summary>
    /// Implements ICtrlSelect, so outside code can set or query selection through SelectCtrl and
    /// IsSelected.
    /// </summary>
    public class CtrlLine : CtrlBase, DALVITIX.ICtrlSelect
    {
        #region 定数定義

        /// <summary>
        /// モジュール名を指定します。
        /// </summary>
        private const String ModuleName = "CtrlLine";

        /// <summary>
        /// メニュー定義
        /// </summary>
        private MenuContext[] MenuContent = 
        {
            new MenuContext("Delete", "削除"),
            new MenuContext("Spliter", "-"),
            new MenuContext("Setting", "設定")
        };

        #endregion 定数定義

        #region 宣言

        /// <summary>
        /// エディットモードならば、trueを指定します。
        /// </summary>
        private Boolean mEditMode;

        /// <summary>
        /// ラインコントロール
        /// </summary>
        private Line mLine;

        /// <summary>
        /// ラインのコンテキストメニュー
        /// </summary>
        private ContextMenuStrip mcm;

        /// <summary>
        /// マウスでの操作クラス
        /// </summary>
        private DALVITIX.MoveOpe mmoveope;

        /// <summary>
        /// 削除時発生のイベントです。
        /// </summary>
        public event EventHandler OnDeleteing;

        /// <summary>
        /// 要求IDを指定します。
        /// </summary>
        public int SeekID
        {
            get { return mSeekID; }
            set { mSeekID = value; }
        }

        /// <summary>
        /// IDです。再生時に利用されます。
        /// </summary>
        private int mID;
        /// <summary>
        /// The ID is saved under the ID node, shown by GetLabelTextStr and passed into ObjectInfo.
        /// SetXML and RemakeID keep PublicDef.Context.MaxID at least as large as it.
        /// </summary>
        public int ID
        {
            get { return mID; }
            set { mID = value; }
        }

        #endregion 宣言

        /// <summary>
        /// Subclassメニューのコンテキスト
        /// </summary>
        struct MenuContext
        {
            /// <summary>
            /// メニュー定義の名前を指定します。
            /// </summary>
            public String name;

            /// <summary>
            /// メニュー定義の文字列を指定します。
            /// </summary>
            public String text;

            /// <summary>
            /// 初期化します。
            /// </summary>
            /// <param name="_name">メニュー定義の名前</param>
            /// <param name="_text">メニュー定義の文字列</param>
            public MenuContext(string _name, string _text)
            {
                name = _name;
                text = _text;
            }
        }

        /// <summary>
        /// 要求IDを保持しています。
        /// </summary>
        private int mSeekID = 0;

        /// <summary>
        /// クラスの初期化を行います。
        /// </summary>
        public CtrlLine(Control _parent, Point _ClickPoint, PublicDef.AllLineMode _LineType)
        {
            // Any exception is logged and not rethrown, so the caller still gets an object, but
            // its setup may have stopped partway.
            try
            {
                //編集モードの設定を行います。
                mEditMode = (PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode);

                //ラインコントロールを生成します。
                mLine = new Line();

                //ラインのタイプを定義します。
                mLine.LineType = _LineType;

                //ラインのデータ設定を行います。
                mLine.Parent = _parent;
                mLine.Location = _ClickPoint;
                // The default size depends on orientation: vertical gives 10x200 and horizontal
                // gives 200x10. Any other LineType keeps the Line's own default size.
                if (_LineType == PublicDef.AllLineMode.vertical)
                    mLine.Size = new Size(10, 200);
                if (_LineType == PublicDef.AllLineMode.horizontal)
                    mLine.Size = new Size(200, 10);
                mLine.ForeColor = Color.Black;
                // LineColor stores a Win32 color integer. ProcSetting and GetXML turn it back into
                // a Color with FromWin32.
                mLine.LineColor = ColorTranslator.ToWin32(Color.Black);
                mLine.TabIndex = 0;
                mLine.TabStop = false;
                mLine.Invalidate();
                // The handler is attached in every mode, but it checks mEditMode each time it
                // runs, so it follows later mode changes made in DownCtrlEvent.
                mLine.MouseDown += new MouseEventHandler(mLine_MouseDown);

                //メニューの生成を行います。
                CreateMenu();

                //ラインにコンテキストメニューを設定します（エディットモードのときのみ機能）。
                mLine.ContextMenuStrip = mcm;

                //マウスでの操作クラスを生成します（エディットモードのときのみ機能）。
                CreateMoveOpe();
            }
            catch (System.Exception ex)
            {
                // The log entry records the message, source and target site of the exception.
                CLog.Context.WriteLine(ModuleName, String.Format("Error at CtrlLine, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }

        /// <summary>
        /// ラインのマウスダウンイベント。選択されたラインを現在コントロールに設定します（編集モードのみ）。
        /// </summary>
        private void mLine_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // In design mode a mouse press makes this line the current selection, then posts
            // message 1544 to the main form window.
            if (mEditMode)
            {
                //現在選択コントロールに、当コントロールを設定します。
                PublicDef.Context.CurCtrlSelect = this;

                //プロパティ情報の更新を行います。
                PublicDef.SendMessage(
                    PublicDef.Context.MainFormHandle,
                    1544,
                    (IntPtr)0,
                    (IntPtr)0);
            }
        }

         /// <summary>
        /// ラインの右クリック（MoveOpeのイベントが機能させる）
        /// </summary>
        private void mmoveope_OnMoveBarRightClick(object sender, EventArgs e)
        {
            //編集モードのときのみ、コンテキストメニューを表示します。
            if (mEditMode)
                mcm.Show(GetControl(), new Point(0, 0));
        }

        /// <summary>
        /// ラインの選択結果の取得
        /// </summary>
        private void mmoveope_Onselect(MoveOpe _sender, bool _selected)
        {
            // A selection change from MoveOpe becomes message 1542 when selected and 1543 when
            // deselected, both sent to the main form window.
            if (_selected)
                PublicDef.SendMessage(
                    PublicDef.Context.MainFormHandle,
                    1542,
                    (IntPtr)0,
                    (IntPtr)0);
            else
                PublicDef.SendMessage(
                    PublicDef.Context.MainFormHandle,
                    1543,
                    (IntPtr)0,
                    (IntPtr)0);
        }

        /// <summary>
        /// MoveOpe（マウス操作で、コントロールの移動・サイズ変更を行う）の生成します。
        /// </summary>
        private void CreateMoveOpe()
        {
            // The null check prevents a second MoveOpe on the same line. After DeleteMoveOpe, a
            // later call builds a fresh instance with new event subscriptions.
            if (mEditMode && mmoveope == null)
            {
                //マウスでの操作クラスを生成します。
                mmoveope = new MoveOpe(mLine, true, true);

                // These two subscriptions are the only route for selection changes and right
                // clicks while MoveOpe exists.
                mmoveope.Onselect += new DALVITIX.MoveOpe.OnSelectHandle(mmoveope_Onselect);
                mmoveope.OnMoveBarRightClick += new EventHandler(mmoveope_OnMoveBarRightClick);
            }
        }

        /// <summary>
        /// MoveOpe（マウス操作で、コントロールの移動・サイズ変更を行う）の破棄を行います。
        /// </summary>
        private void DeleteMoveOpe()
        {
            // The null check lets Dispose and DownCtrlEvent both call this without disposing
            // twice. Each real teardown also forces a full garbage collection.
            if (mmoveope != null)
            {
                mmoveope.Dispose();
                mmoveope = null;

                GC.Collect();
            }
        }

        /// <summary>
        /// コンテキストメニューを生成します。
        /// </summary>
        private void CreateMenu()
        {
            // The early return stops repeated calls (constructor, then each property-changed
            // event) from adding the items twice. An empty menu left over from view mode gets
            // filled by a later call.
            try
            {
                //既に生成済みであれば、生成処理を抜けます。
                if (mcm != null && mcm.Items.Count > 0)
                    return;

                //コンテキストメニューを生成します。
                if (mcm == null)
                    mcm = new ContextMenuStrip();

                // In view mode the menu is created but left empty. A later call fills it once the
                // application is in design mode.
                if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode)
                    return;

                //メニューの生成を行います。
                for (int i = 0; i < MenuContent.Length; i++)
                {
                    // An entry named "Spliter" becomes a separator and its text is ignored. The
                    // three entries give: Delete, separator, Setting.
                    if (MenuContent[i].name != "Spliter")
                    {
                        ToolStripItem item;

                        item = new ToolStripMenuItem(MenuContent[i].text);
                        item.Name = MenuContent[i].name;
                        mcm.Items.Add(item);
                        // Each menu item sends its Click to aitem_Click, which tells the items
                        // apart by Name. Separators get no handler.
                        item.Click += new EventHandler(aitem_Click);
                    }
                    else
                    {
                        mcm.Items.Add(new ToolStripSeparator());
                    }
                }
            }
            catch (System.Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, String.Format("Error at CreateMenu, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }

        /// <summary>
        /// メニューがクリックされたとき、呼び出されます。
        /// </summary>
        private void aitem_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item == null)
                    return;

                // Only the "Delete" and "Setting" names do something. Any other name falls through
                // and nothing happens.
                switch (item.Name)
                {
                    case "Delete":
                        ProcDelete();
                        break;
                    case "Setting":
                        ProcSetting();
                        break;
                }
            }
            catch (System.Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, String.Format("Error at aitem_Click, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }

        /// <summary>
        /// 削除処理コマンド
        /// </summary>
        public void ProcDelete()
        {
            // Deleting is the same as Dispose, which raises OnDeleteing so the owner can drop this
            // object.
            Dispose();
        }

        /// <summary>
        /// 設定コマンド
        /// </summary>
        private void ProcSetting()
        {
            //コントロール情報設定用のプロパティエディタを生成します。
            PropertyLine frm = new PropertyLine();

            //対象オブジェクトから値を取り出して、取り出した値をプロパティエディタに設定します。
            if (mLine.LineType == PublicDef.AllLineMode.horizontal)
            {
                // A horizontal line shows its length (Width) as width and its thickness (LineWide)
                // as height. For example, 200x10 with LineWide 3 shows as 200 by 3. A vertical
                // line swaps the roles.
                frm.LineWidth = mLine.Width;
                frm.LineHeight = mLine.LineWide;
            }
            else
            {
                frm.LineWidth = mLine.LineWide;
                frm.LineHeight = mLine.Height;
            }
            frm.LineBackColor = ColorTranslator.FromWin32(mLine.LineColor);
            // The ID is shown in the editor, but it is not read back after OK.
            frm.ID = mID;

            //プロパティエディタの生成が成功したときは、編集結果を取り出して対象オブジェクトへ値を設定します。
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The values are written back with the same mapping used to fill the editor, so
                // thickness and length keep their roles.
                if (mLine.LineType == PublicDef.AllLineMode.horizontal)
                {
                    mLine.Width = frm.LineWidth;
                    mLine.LineWide = frm.LineHeight;
                }
                else
                {
                    mLine.LineWide = frm.LineWidth;
                    mLine.Height = frm.LineHeight;
                }
                mLine.LineColor = ColorTranslator.ToWin32(frm.LineBackColor);

                //ラインを再描画を行います。
                mLine.Invalidate();
            }
            // The editor is disposed after both OK and cancel.
            frm.Dispose();
        }

        /// <summary>
        /// 現在情報を、XMLノード情報に変換して返します。
        /// </summary>
        public System.Xml.XmlNode GetXML()
        {
            // Builds a standalone "Line" node holding position, size, thickness, type as an
            // integer, color and ID. SetXML reads these same names back.
            DALVITIX.XMLNodeOpe item = new DALVITIX.XMLNodeOpe("Line");
            System.Xml.XmlNode ctrlnode = item.RootNode;

            item.AddChildNode(ctrlnode, "LEFT", mLine.Left.ToString());
            item.AddChildNode(ctrlnode, "TOP", mLine.Top.ToString());
            item.AddChildNode(ctrlnode, "WIDTH", mLine.Width.ToString());
            item.AddChildNode(ctrlnode, "HEIGHT", mLine.Height.ToString());
            item.AddChildNode(ctrlnode, "LINEWIDE", mLine.LineWide.ToString());
            item.AddChildNode(ctrlnode, "TYPE", ((int)mLine.LineType).ToString());
            // The color is passed as a Color converted from the stored Win32 value. SetXML reads
            // it with ReadColor.
            item.AddChildNode(ctrlnode, "FORECOLOR", ColorTranslator.FromWin32(mLine.LineColor));
            item.AddChildNode(ctrlnode, "ID", mID.ToString());
            return ctrlnode;
        }

        /// <summary>
        /// 指定したXMLノード情報を、現在のラインへ反映します。
        /// </summary>
        /// <param name="_root">XMLのノードを指定します。</param>
        /// <param name="_parent">親コントロールを指定します。</param>
        public void SetXML(System.Xml.XmlNode _root, Control _parent)
        {
            try
            {
                // A node with another name is ignored without a log entry. Fields are then applied
                // in order, and an exception stops reading at that field, keeping values already
                // set, and is logged.
                if (!_root.Name.Equals("Line"))
                    return;
                mLine.Left = DALVITIX.XMLOperate.Context.ReadValue(_root["LEFT"]);
                mLine.Top = DALVITIX.XMLOperate.Context.ReadValue(_root["TOP"]);
                mLine.Size = new Size(DALVITIX.XMLOperate.Context.ReadValue(_root["WIDTH"]), DALVITIX.XMLOperate.Context.ReadValue(_root["HEIGHT"]));
                mLine.LineWide = DALVITIX.XMLOperate.Context.ReadValue(_root["LINEWIDE"]);
                mID = DALVITIX.XMLOperate.Context.ReadValue(_root["ID"]);
                // MaxID is raised to the loaded ID. For example, after loading IDs 4 and 9, MaxID
                // is at least 9, so RemakeID then gives 10.
                if (mID > PublicDef.Context.MaxID)
                    PublicDef.Context.MaxID = mID;
                mLine.LineType = (PublicDef.AllLineMode)DALVITIX.XMLOperate.Context.ReadValue(_root["TYPE"]);
                mLine.LineColor = ColorTranslator.ToWin32(DALVITIX.XMLOperate.Context.ReadColor(_root["FORECOLOR"]));
            }
            catch (System.Exception ex)
            {
                CLog.Context.WriteLine(ModuleName, String.Format("Error at SetXML, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }

        /// <summary>
        /// オブジェクトの破棄を行います。
        /// </summary>
        public void Dispose()
        {
            //MoveOpeクラスを破棄します。
            DeleteMoveOpe();

            // MoveOpe is torn down first. OnDeleteing is raised with null args while mLine still
            // exists, and mLine is disposed last.
            if (OnDeleteing != null)
                OnDeleteing(this, null);

            //ラインコントロールを破棄します。
            mLine.Dispose();

            //ファイナライザの呼び出しを抑止します。
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 生成したコントロールを、返します。
        /// </summary>
        public Control GetControl()
        {
            // Returns mLine. The context menu position and the rectangle check in DownCtrlEvent
            // both use it.
            return mLine;
        }

        /// <summary>
        /// コントロール情報を表示するための、情報文字列を返します。
        /// </summary>
        public string GetLabelTextStr()
        {
            // Gives, for example, "ID:7" when mID is 7.
            return "ID:" + mID.ToString();
        }

        #region ICtrlSelect メンバ

        /// <summary>
        /// 対象のラインを選択状態にします（点線を制御）。
        /// </summary>
        public void SelectCtrl(bool _value)
        {
            // Without a MoveOpe (outside design mode), this does nothing. SetSelect is called only
            // when the requested state differs from the current one.
            if (mmoveope == null)
                return;

            if (_value && !mmoveope.IsSelected)
                mmoveope.SetSelect(true);
            else if (!_value && mmoveope.IsSelected)
                mmoveope.SetSelect(false);
        }

        /// <summary>
        /// ラインは選択されているか。
        /// </summary>
        public bool IsSelected()
        {
            // Reports false whenever no MoveOpe exists.
            if (mmoveope != null)
                return mmoveope.IsSelected;
            else
                return false;
        }

        #endregion

        /// <summary>
        /// IDの再発行を行います。
        /// </summary>
        public void RemakeID()
        {
            // Bumps the shared counter, then takes it as the new ID. For example, MaxID 9 becomes
            // 9+1=10, and the line gets ID 10.
            PublicDef.Context.MaxID += 1;
            mID = PublicDef.Context.MaxID;
        }

        #region ICtrlEvent メンバ

        /// <summary>
        /// コントロールのイベント発生時イベント情報です。
        /// </summary>
        public event CtrlEvent OnCtrlEvent;

        /// <summary>
        /// コントロールのイベントを通知します。
        /// </summary>
        /// <param name="EventNo">イベント番号</param>
        /// <param name="type">送信元のオブジェクトタイプ（未使用）</param>
        /// <param name="memoinfo">イベント情報（メンバ変数渡し用）</param>
        /// <param name="sendobjtype">送信元オブジェクト型（オブジェクトを渡すときは、設定を行う）</param>
        /// <param name="sendobj">送信元オブジェクト</param>
        public void DownCtrlEvent(int EventNo, Type type, Object memoinfo, int sendobjtype, object sendobj)
        {
            // On a property change, the edit mode is read again, and a GetXML/SetXML round trip
            // applies the line's current values once more. The branch below depends on
            // sendobjtype, not on mEditMode.
            if (EventNo == (Int32)PublicDef.TblEventKeys.evnNodeMenuPropertyChanged)
            {
                mEditMode = PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;

                //元のコントロール位置を保存
                SetXML(GetXML(), GetControl().Parent);

                // A sendobjtype of 1 removes the menu and the MoveOpe. Any other value rebuilds
                // them.
                if (sendobjtype == 1)//画面とサンプルはイベントを停止
                {
                    //コントロールにコンテキストメニューを設定します（非エディットモードのとき）。
                    mLine.ContextMenuStrip = null;
                    //マウスでの操作クラスを破棄します（非エディットモードのとき）。
                    DeleteMoveOpe();
                }
                else
                {
                    //コントロールにコンテキストメニューを設定します（エディットモードのとき）。
                    CreateMenu();
                    // The menu is attached after CreateMenu, so it has its items whenever the mode
                    // is no longer view mode.
                    mLine.ContextMenuStrip = mcm;
                    //マウスでの操作クラスを生成します（エディットモードのとき）。
                    CreateMoveOpe();
                }
            }
            else if (EventNo == (Int32)PublicDef.TblEventKeys.evnPanelMouseUp)
            {
                //マウスイベントの通知
                PublicDef.clsTblEventMeno memo = (PublicDef.clsTblEventMeno)memoinfo;
                // The direct cast throws if memoinfo is some other type. OnCtrlEvent is invoked
                // without a null check, so a handler must be attached before this path runs.
                if (memo == null)
                    return;
                //範囲指定のありなしのコントロール位置を選択する。
                if (PubFunction.Context.ProcMouseDragRectange(sendobj, this, memo.IsCreatePanel))
                    OnCtrlEvent((Int32)PublicDef.TblEventKeys.evnDocumentModified, null, memo, -1, this);
            }
            else if (EventNo == (Int32)PublicDef.TblEventKeys.evnPanelMouseDown)
            {
                //マウスイベントの通知
                CtrlPanel ctrlpanel = sendobj as CtrlPanel;
                // memoinfo is unboxed as a Rectangle, and the line is added only if its whole
                // bounds lie inside it. For example, (0,0,300,300) holds a 200x10 line at (50,50),
                // but not a 10x300 one, which reaches y=350.
                if (ctrlpanel == null)
                    return;
                //範囲指定のありなしのコントロール位置を選択する。
                if (((Rectangle)memoinfo).Contains(new Rectangle(this.GetControl().Location, this.GetControl().Size)))
                    PubFunction.Context.AddObjToCreatePanel(ctrlpanel, ctrlpanel.GetControl(), this);
            }
            else if (EventNo == (Int32)PublicDef.TblEventKeys.evnClearSelected)
            {
                //選択解除
                SelectCtrl(false);
            }
        }

        /// <summary>
        /// 使用している、データを指定します。
        /// </summary>
        /// <returns>データ定義の配列</returns>
        public DALVITIX.ObjectDataItem[] GetObjectDataItems()
        {
            //作成情報の返還
            List<ObjectDataItem> lstitem = new List<ObjectDataItem>();
            // The line uses no data items, so this returns an empty array.
            return lstitem.ToArray();
        }

        /// <summary>
        /// コントロールに登録している定義情報を返します。
        /// </summary>
        /// <returns>定義情報の配列</returns>
        public DALVITIX.ObjectInfo[] GetObjectInfo()
        {
            List<ObjectInfo> lstitem = new List<ObjectInfo>();
            // Returns exactly one entry for this line: its ID, an empty string, the line object
            // kind, the control itself and two false flags.
            ObjectInfo item = new ObjectInfo(mID, "", (int)PublicDef.ObjectData.objLine, (CtrlBase)this, false, false);

            lstitem.Add(item);

            return lstitem.ToArray();
        }
        #endregion
    }
}
