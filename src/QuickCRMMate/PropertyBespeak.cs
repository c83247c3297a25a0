/*
 * A modal dialog for choosing the date and time of a scheduled call, plus a flag to show the
 * booking after it is posted. The time passes in and out as a string in BespeakTimeFormat. OK
 * checks that the chosen moment is still in the future before it closes the dialog, and otherwise
 * shows a hint and keeps the dialog open. Cancel closes the dialog through its DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DALVITIX;

namespace QuickCRMMate
{
    /// <summary>
    /// 予約架電日時の設定画面
    /// </summary>
    public class PropertyBespeak : BaseForm
    {
        /// <summary>
        /// 予約時刻の書式（保存と比較に使う）
        /// </summary>
        public const string BespeakTimeFormat = "yyyy/MM/dd HH:mm";

        private DateTimePicker dtpBespeak;
        private CheckBox cbAfterPostShow;
        private Button cbtnOK;
        private Button cbtnCancel;

        public PropertyBespeak()
        {
            Text = "予約架電";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 115);
            Label lblTime = new Label();
            lblTime.Text = "予約日時";
            lblTime.Location = new Point(12, 17);
            lblTime.AutoSize = true;
            dtpBespeak = new DateTimePicker();
            dtpBespeak.Format = DateTimePickerFormat.Custom;
            dtpBespeak.CustomFormat = BespeakTimeFormat;
            // The default is one hour ahead, so the untouched value passes the future-time check
            // in cbtnOK_Click.
            dtpBespeak.Value = DateTime.Now.AddHours(1);
            dtpBespeak.Location = new Point(90, 14);
            dtpBespeak.Width = 175;
            cbAfterPostShow = new CheckBox();
            cbAfterPostShow.Text = "登録後に予約を表示する";
            cbAfterPostShow.Location = new Point(90, 45);
            cbAfterPostShow.AutoSize = true;
            cbtnOK = new Button();
            cbtnOK.Text = "OK";
            cbtnOK.Location = new Point(110, 80);
            // OK has no DialogResult of its own, so the dialog closes only when the handler sets
            // one. Because OK is also the AcceptButton, pressing Enter runs the same check.
            cbtnOK.Click += new EventHandler(cbtnOK_Click);
            cbtnCancel = new Button();
            cbtnCancel.Text = "キャンセル";
            cbtnCancel.Location = new Point(190, 80);
            cbtnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblTime, dtpBespeak, cbAfterPostShow, cbtnOK, cbtnCancel });
            AcceptButton = cbtnOK;
            CancelButton = cbtnCancel;
        }

        private void cbtnOK_Click(object sender, EventArgs e)
        {
            // A time equal to now is rejected as well. The comparison uses the picker's full
            // value, including seconds that the minute-level display does not show.
            if (dtpBespeak.Value <= DateTime.Now)
            {
                // The early return leaves DialogResult unset, so the form stays open for
                // correction.
                PublicDef.Context.HintMessage(PublicDef.dtpInputHint);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 予約日時（外側から設定、取得可能）
        /// </summary>
        public string BespeakTime
        {
            // The format drops seconds. A value of 14:05:37 on some day comes back as that date
            // followed by "14:05", and this is the form used for saving and comparing.
            get { return dtpBespeak.Value.ToString(BespeakTimeFormat); }
            // A string that does not parse (DateTime.TryParse uses the current culture) leaves the
            // picker at its previous value, which is one hour from construction by default.
            set { DateTime dt; if (DateTime.TryParse(value, out dt)) dtpBespeak.Value = dt; }
        }

        /// <summary>
        /// 登録後に予約を表示するか
        /// </summary>
        public bool IsAfterPostShowBespeak
        {
            get { return cbAfterPostShow.Checked; }
            set { cbAfterPostShow.Checked = value; }
        }

        public event CtrlEvent OnCtrlEvent;
    }
}
