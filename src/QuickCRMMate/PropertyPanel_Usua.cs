/*
 * A dialog for editing a panel's width, height, background color and border style. The caller sets
 * the properties before showing it: the size and color setters copy values into the numeric boxes
 * and color swatch, and the BorderStyle setter checks the matching radio button. The ValueChanged
 * handlers copy edits back into the size fields. On OK, the stored values are applied to the panel
 * given through OpePanel, if one was given. A message then goes to the main form's window handle,
 * and DialogResult becomes OK. The Cancel button closes the dialog through the DialogResult.Cancel
 * set in the designer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuickCRMMate
{
    public partial class PropertyPanel_Usua : BaseForm
    {
        private int mleft; //枠の左
        private int mtop; //枠の上
        private int mwidth; //枠の幅
        private int mheight; //枠の高さ
        private DockStyle mdock; //枠のドッキング指定
        private BorderStyle mborder; //枠の境界指定
        private Color mbackcolor; //枠の背景色
        private Panel mpanel;
        private int borderstyle;

        //プロパティ
        public  int PanelLeft
        {
            get { return mleft;} //枠の左位置
            set { mleft=value;}
        }

        public int PanelTop
        {
            get { return mtop; }//枠の上位置
            set { 
                mtop=value;
                if (mtop < 0) mtop = 0; //マイナスはゼロに変更する
            }
        }
        public int PanelHeight
        {
            get { return mheight; }//枠の高さ
            set {
                mheight=value;//数値
                // Setting Value raises cnudHeight_ValueChanged, which writes mheight again from
                // the box. NumericUpDown throws ArgumentOutOfRangeException for values outside its
                // range, which the designer sets to 0 to 10000.
                cnudHeight.Value = mheight; //数値入力エリアに値を入れる
            }
        }
        public int PanelWidth
        {
            get { return mwidth; }//枠の幅
            set
            {
                mwidth = value;//数値
                // Same path as PanelHeight: cnudWidth_ValueChanged runs, and a value outside 0 to
                // 10000 throws.
                cnudWidth.Value = mwidth; //数値入力エリアに値を入れる
            }
        }

        public DockStyle PanelDock
        {
            get { return mdock; }//枠のドッキング
            set { mdock = value; }
        }

        public BorderStyle PanelBorder
        {
            get { return mborder; }//枠の境界
            set { mborder = value; }
        }

        public Color PanelBackColor
        {
            get { return mbackcolor; }//枠の背景色
            set
            {
                mbackcolor = value;
                // The swatch only displays the color; mbackcolor is what the OK handler applies.
                cpanleBackColor.BackColor = mbackcolor;//色表示エリアに色を入れる
            }
        }

        /// <summary>
        /// This int property hides the BorderStyle enum's name inside the class, so the enum must
        /// be written with its full namespace here and in the OK handler.
        /// </summary>
        public int BorderStyle
        {
            get
            {
                // The radios share one group box, so exactly one is checked and exactly one of
                // these lines assigns the result.
                if (rdbtn3d.Checked) borderstyle = (int)System.Windows.Forms.BorderStyle.Fixed3D;
                if (rdbtnSingle.Checked) borderstyle = (int)System.Windows.Forms.BorderStyle.FixedSingle;
                if (rdbtnNone.Checked) borderstyle = (int)System.Windows.Forms.BorderStyle.None;
                return borderstyle;
            }
            set
            {
                // A value matching none of the three enum members leaves the radios unchanged. The
                // getter then returns whatever radio was already checked, 3D by default.
                borderstyle = value;
                if (borderstyle == (int)System.Windows.Forms.BorderStyle.Fixed3D) rdbtn3d.Checked = true;
                if (borderstyle == (int)System.Windows.Forms.BorderStyle.FixedSingle) rdbtnSingle.Checked = true;
                if (borderstyle == (int)System.Windows.Forms.BorderStyle.None) rdbtnNone.Checked = true;
            }
        }
        public Panel OpePanel
        {
            set //自分で作ったパネルは呼び出し元で作られたパンネルに格納する
            {
                mpanel = value;
            }
        }

        public int ID //コントロールの固有番号
        {
            set
            {
                lblID.Text = value.ToString();
            }
        }

        public int MTabIndex
        {
            get
            {
                return (int)cnumTabIndex.Value;
            }
            set {
                {
                    cnumTabIndex.Value = value;
                }
            }
        }

        public string FrmCaption
        {
            set
            {
                this.Text = value; //フォームのタイトルを設定する
            }
        }

        private bool idvisible=false;
        public bool IDVisible
        {
            set
            {
                idvisible = value;
                if(idvisible == true)
                {
                    this.lblIDlbl.Visible = false;
                    this.lblID.Visible = false;
                }
            }
        }

        public PropertyPanel_Usua()
        {
            InitializeComponent();
        }

        //TabIndexの表示・非表示を設定する
        public void SetTabIndexVisible(bool _flag)
        {
            this.lblTabIndex.Visible=_flag;
            this.cnumTabIndex.Visible=_flag;
        }
        private void cbtnOK_Click(object sender, EventArgs e)
        {
            //ダイアログの結果をセットする
            if (mpanel != null) mpanel.BackColor = mbackcolor;
            // Width and height come from fields kept current by the ValueChanged handlers, not
            // from the boxes directly.
            if (mpanel != null) mpanel.Width = mwidth;
            if (mpanel != null) mpanel.Height = mheight;
            // Reads the radio state at click time and casts it back to the enum.
            if (mpanel != null) mpanel.BorderStyle = (System.Windows.Forms.BorderStyle)BorderStyle;

            //親フォームへ更新メッセージを送信する
            PublicDef.SendMessage(PublicDef.Context.MainFormHandle, 1543, IntPtr.Zero, IntPtr.Zero);

            // On a form shown with ShowDialog, setting DialogResult closes it.
            DialogResult = DialogResult.OK;
        }

        private void cbtnSelBackColor_Click(object sender, EventArgs e)
        {
            //カラー選択ダイアログを呼び出します。
            mbackcolor=PublicDef.Context.GetColor(mbackcolor);
            // GetColor is passed the current color, and its return value becomes the new color.
            cpanleBackColor.BackColor = mbackcolor;
        }

        private void cnudWidth_ValueChanged(object sender, EventArgs e)
        {
            mwidth = (int)cnudWidth.Value;
        }

        private void cnudHeight_ValueChanged(object sender, EventArgs e)
        {
            mheight = (int)cnudHeight.Value;
        }

    }
}
