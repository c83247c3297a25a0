/*
 * Modal dialog that edits a user label's caption, font, colour and orientation. The caller fills
 * the properties, subscribes to OnLabelUsuaSeting and calls ShowDialog. Font and colour are
 * previewed on clblFont and picked through PublicDef.Context. OK pushes the edited values to the
 * subscriber, notifies the main form and closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace QuickCRMMate
{
    public partial class PropertyLabelUsua : BaseForm
    {
        const int WM_SETXMLCHANGE = 1543;

        public PropertyLabelUsua()
        {
            InitializeComponent();
        }

        #region メッソッド
        /// <summary>
        /// 文字色を設定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbtnForeColor_Click(object sender, EventArgs e)
        {
            // The current colour is passed to the picker, and the result stays on the preview
            // label that LabelUsua_ForeColor reads.
            clblFont.ForeColor = PublicDef.Context.GetColor(clblFont.ForeColor);
        }

        /// <summary>
        /// ラベルフォントを設定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbtnSetFont_Click(object sender, EventArgs e)
        {
            // The chosen font is kept on the preview label, which LabelUsua_Font returns.
            clblFont.Font = PublicDef.Context.GetFont(clblFont.Font);
        }

        /// <summary>
        /// ユーザーラベルの値を更新する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbtnOK_Click(object sender, EventArgs e)
        {
            // The callback runs before the main-form message and before DialogResult closes the
            // dialog, and -1 is sent as the label ID.
            if (OnLabelUsuaSeting != null)
                OnLabelUsuaSeting(ctxtbText.Text,clblFont.Font,clblFont.ForeColor,-1);
            PublicDef.SendMessage(PublicDef.Context.MainFormHandle, WM_SETXMLCHANGE, IntPtr.Zero, IntPtr.Zero);
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ラベルの表示文字（外側から設定、取得可能）
        /// </summary>
        public string LabelUsua_Caption
        {
            get { return ctxtbText.Text; }
            set { ctxtbText.Text = value; }
        }
        /// <summary>
        /// ユーザーラベルのフォント（外側から設定、取得可能）
        /// </summary>
        public Font LabelUsua_Font
        {
            get { return clblFont.Font; }
            set { clblFont.Font = value; }
        }
        /// <summary>
        /// ユーザーラベルのフォント色（外側から設定、取得可能）
        /// </summary>
        public Color LabelUsua_ForeColor
        {
            get { return clblFont.ForeColor; }
            set { clblFont.ForeColor = value; }
        }
        /// <summary>
        /// ユーザーラベルの表示方向（外側から設定、取得可能）
        /// </summary>
        public bool IsHorizontal
        {
            get { return rbtnHorizontal.Checked; }
            // Both radio buttons sit on the same form, so checking one unchecks the other; false
            // checks rbtnVertical.
            set { if (value) rbtnHorizontal.Checked = value; else rbtnVertical.Checked = true; }
        }
        /// <summary>
        /// ユーザーラベルのID（外側から設定のみ）
        /// </summary>
        public int ID
        {
            // Write-only; the value goes to lblID, which the designer hides.
            set { lblID.Text = value.ToString(); }
        }
        #endregion

        #region イベント
        /// <summary>
        /// ユーザーラベル設定用通信のイベント
        /// </summary>
        public OnLabelUsuaEventSeting OnLabelUsuaSeting;
        #endregion
    }
}
