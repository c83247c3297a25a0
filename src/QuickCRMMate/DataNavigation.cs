/*
 * A record-navigation strip made of a label, first/previous/next/last buttons and a read-only text
 * box that shows a record count. Each button click raises OnDataNavigationClickEvent with a flag
 * naming the direction, and the subscriber does the actual record moving. ReSetDataNavigationSize
 * lays the children out left to right on every Resize and Paint, fixing the height at 28 and
 * giving any spare width to the text box. When the application runs in design mode, mouse input on
 * the child controls is re-sent to this control's own window as mouse messages, in this control's
 * coordinates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuickCRMMate
{
    public partial class DataNavigation : UserControl
    {
        /// <summary>
        /// Read once in the constructor. Every forwarding handler returns at once when it is false,
        /// so outside design mode the children handle their own mouse input.
        /// </summary>
        private bool mEditMode;

        /// <summary>
        /// Raised only by the four Click handlers below. The sender is the clicked button, not this
        /// control.
        /// </summary>
        public event DataNavigationClickEvent OnDataNavigationClickEvent;

        public DataNavigation()
        {
            InitializeComponent();

            // A later change of ApplicationMode is not seen, because this is not re-read.
            mEditMode = (PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode);

            //Set Button Background
            btnFirst.BackColor = SystemColors.Control;
            btnPri.BackColor = SystemColors.Control;
            btnNext.BackColor = SystemColors.Control;
            btnLast.BackColor = SystemColors.Control;

            // Applies the layout once so the control already has its fixed height and its
            // positions before the first Resize or Paint.
            ReSetDataNavigationSize();
        }


        /// <summary>
        /// Write-only. The string is shown verbatim in the read-only box, with no parsing or
        /// formatting.
        /// </summary>
        public string RecordCount
        {
            set { txtbRecord.Text = value; }
        }

        private void DataNavigation_Resize(object sender, EventArgs e)
        {
            ReSetDataNavigationSize();
        }

        /// <summary>
        /// Places the children left to right with a 1-pixel gap. Only the text box width varies,
        /// and it sits between btnPri and btnNext.
        /// </summary>
        private void ReSetDataNavigationSize()
        {
            this.Height = 28;//固定大小

            lblRecord.Height = this.Height - 5;
            btnFirst.Height = this.Height - 5;
            btnPri.Height = this.Height - 5;
            btnNext.Height = this.Height - 5;
            btnLast.Height = this.Height - 5;
            txtbRecord.Height = this.Height - 5;


            // The 4 is the four gaps between the label and the buttons. With the designer sizes
            // (label 47, buttons 29) the limit is 47+116+4 = 167.
            if (this.Width <= lblRecord.Width + btnFirst.Width + btnPri.Width + btnNext.Width + btnLast.Width + 4)
            {
                // Widens the control to the minimum (173 with the designer sizes). Setting Width
                // raises Resize and re-enters this method, where 173 falls into the else branch
                // and gives the text box a width of 0.
                this.Width = lblRecord.Width + btnFirst.Width + btnPri.Width + btnNext.Width + btnLast.Width + 4 + 6;//最小值

                txtbRecord.Width = 0;
                lblRecord.Left = 0;
                btnFirst.Left = lblRecord.Width + 1;
                btnPri.Left = btnFirst.Left + btnFirst.Width + 1;
                btnNext.Left = btnPri.Left + btnPri.Width + 1;
                btnLast.Left = btnNext.Left + btnNext.Width + 1;
            }
            else
            {
                // The extra 6 leaves room for the two gaps around the text box. Example at the
                // designer width of 229: the box gets 229-173 = 56 at Left 108, btnNext goes to
                // 165 and btnLast to 195.
                txtbRecord.Width = this.Width - (lblRecord.Width + btnFirst.Width + btnPri.Width + btnNext.Width + btnLast.Width + 4 + 6);

                lblRecord.Left = 0;
                btnFirst.Left = lblRecord.Width + 1;
                btnPri.Left = btnFirst.Left + btnFirst.Width + 1;
                txtbRecord.Left = btnPri.Left + btnPri.Width + 1;
                btnNext.Left = txtbRecord.Left + txtbRecord.Width + 1;
                btnLast.Left = btnNext.Left + btnNext.Width + 1;
            }
        }

        /// <summary>
        /// Re-applies the layout on every repaint, so the fixed height and positions hold even if
        /// something else changes a child's size.
        /// </summary>
        private void DataNavigation_Paint(object sender, PaintEventArgs e)
        {
            ReSetDataNavigationSize();
        }

        /// <summary>
        /// Packs x into the low 16 bits and y into the high 16 bits, as mouse-message lParam
        /// expects. Example: (51, 4) gives (4&lt;&lt;16)|51 = 262195. A negative x is masked to its
        /// 16-bit form, so -3 becomes 0xFFFD.
        /// </summary>
        private int MakeLParam(int LoWord, int HiWord)
        {
            return ((HiWord << 16) | (LoWord & 0xffff));
        }

        /// <summary>
        /// Converts the child-local point to screen coordinates, then subtracts this control's
        /// screen origin to get a point relative to this control. For example, (3, 4) in a child
        /// whose client area starts at (48, 0) becomes (51, 4). The other forwarding handlers
        /// repeat this conversion for their own message.
        /// </summary>
        private void txtbRecord_MouseUp(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;

            TextBox txt = sender as TextBox;
            if (txt == null) return;

            Point p = txt.PointToScreen(new Point(e.X, e.Y));//控件局部转全局
            Point pDataNavigation = this.PointToScreen(new Point(0, 0));//控件局部转全局
            // A wParam of 1 is the MK_LBUTTON key-state flag, marking the left button as held in
            // the message.
            PublicDef.SendWindowMessage(this.Handle, PublicDef.WindowsMessage.WM_LBUTTONUP, (IntPtr)1, (IntPtr)MakeLParam(p.X - pDataNavigation.X, p.Y - pDataNavigation.Y));
        }

        private void txtbRecord_MouseMove(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;

            TextBox txt = sender as TextBox;
            if (txt == null) return;

            Point p = txt.PointToScreen(new Point(e.X, e.Y));//控件局部转全局
            Point pDataNavigation = this.PointToScreen(new Point(0, 0));//控件局部转全局
            PublicDef.SendWindowMessage(this.Handle, PublicDef.WindowsMessage.WM_MOUSEMOVE, (IntPtr)1, (IntPtr)MakeLParam(p.X - pDataNavigation.X, p.Y - pDataNavigation.Y));
        }

        private void txtbRecord_MouseDown(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;

            TextBox txt = sender as TextBox;
            if (txt == null) return;

            Point p = txt.PointToScreen(new Point(e.X, e.Y));//控件局部转全局
            Point pDataNavigation = this.PointToScreen(new Point(0, 0));//控件局部转全局
            PublicDef.SendWindowMessage(this.Handle, PublicDef.WindowsMessage.WM_LBUTTONDOWN, (IntPtr)1, (IntPtr)MakeLParam(p.X - pDataNavigation.X, p.Y - pDataNavigation.Y));
        }

        private void lblRecord_MouseDown(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;

            Label lbl = sender as Label;
            if (lbl == null) return;

            Point p = lbl.PointToScreen(new Point(e.X, e.Y));//控件局部转全局
            Point pDataNavigation = this.PointToScreen(new Point(0, 0));//控件局部转全局
            PublicDef.SendWindowMessage(this.Handle, PublicDef.WindowsMessage.WM_LBUTTONDOWN, (IntPtr)1, (IntPtr)MakeLParam(p.X - pDataNavigation.X, p.Y - pDataNavigation.Y));
        }

        private void lblRecord_MouseMove(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;

            Label lbl = sender as Label;
            if (lbl == null) return;

            Point p = lbl.PointToScreen(new Point(e.X, e.Y));//控件局部转全局
            Point pDataNavigation = this.PointToScreen(new Point(0, 0));//控件局部转全局
            PublicDef.SendWindowMessage(this.Handle, PublicDef.WindowsMessage.WM_MOUSEMOVE, (IntPtr)1, (IntPtr)MakeLParam(p.X - pDataNavigation.X, p.Y - pDataNavigation.Y));
        }

        private void lblRecord_MouseUp(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;

            Label lbl = sender as Label;
            if (lbl == null) return;

            Point p = lbl.PointToScreen(new Point(e.X, e.Y));//控件局部转全局
            Point pDataNavigation = this.PointToScreen(new Point(0, 0));//控件局部转全局
            PublicDef.SendWindowMessage(this.Handle, PublicDef.WindowsMessage.WM_LBUTTONUP, (IntPtr)1, (IntPtr)MakeLParam(p.X - pDataNavigation.X, p.Y - pDataNavigation.Y));
        }

        /// <summary>
        /// Shared by the MouseDown handlers of all four buttons. The button is taken from sender,
        /// so one method serves each of them.
        /// </summary>
        private void btn_mousedown(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;

            Button btn = sender as Button;
            if (btn == null) return;

            Point p = btn.PointToScreen(new Point(e.X, e.Y));//控件局部转全局
            Point pDataNavigation = this.PointToScreen(new Point(0, 0));//控件局部转全局
            PublicDef.SendWindowMessage(this.Handle, PublicDef.WindowsMessage.WM_MOUSEMOVE, (IntPtr)1, (IntPtr)MakeLParam(p.X - pDataNavigation.X, p.Y - pDataNavigation.Y));
        }

        /// <summary>
        /// Shared by the MouseMove handlers of all four buttons.
        /// </summary>
        private void btn_mousemove(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;

            Button btn = sender as Button;
            if (btn == null) return;

            Point p = btn.PointToScreen(new Point(e.X, e.Y));//控件局部转全局
            Point pDataNavigation = this.PointToScreen(new Point(0, 0));//控件局部转全局
            PublicDef.SendWindowMessage(this.Handle, PublicDef.WindowsMessage.WM_MOUSEMOVE, (IntPtr)1, (IntPtr)MakeLParam(p.X - pDataNavigation.X, p.Y - pDataNavigation.Y));
        }

        /// <summary>
        /// Shared by the MouseUp handlers of all four buttons. Like the others, it does nothing
        /// unless mEditMode is set.
        /// </summary>
        private void btn_mouseup(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;

            Button btn = sender as Button;
            if (btn == null) return;

            Point p = btn.PointToScreen(new Point(e.X, e.Y));//控件局部转全局
            Point pDataNavigation = this.PointToScreen(new Point(0, 0));//控件局部转全局
            PublicDef.SendWindowMessage(this.Handle, PublicDef.WindowsMessage.WM_LBUTTONUP, (IntPtr)1, (IntPtr)MakeLParam(p.X - pDataNavigation.X, p.Y - pDataNavigation.Y));
        }


        private void btnFirst_MouseDown(object sender, MouseEventArgs e)
        {
            btn_mousedown(sender, e);
        }

        private void btnFirst_MouseMove(object sender, MouseEventArgs e)
        {
            btn_mousemove(sender, e);
        }

        private void btnFirst_MouseUp(object sender, MouseEventArgs e)
        {
            btn_mouseup(sender, e);
        }

        private void btnPri_MouseDown(object sender, MouseEventArgs e)
        {
            btn_mousedown(sender, e);
        }

        private void btnPri_MouseMove(object sender, MouseEventArgs e)
        {
            btn_mousemove(sender, e);
        }

        private void btnPri_MouseUp(object sender, MouseEventArgs e)
        {
            btn_mouseup(sender, e);
        }

        private void btnNext_MouseDown(object sender, MouseEventArgs e)
        {
            btn_mousedown(sender, e);
        }

        private void btnNext_MouseMove(object sender, MouseEventArgs e)
        {
            btn_mousemove(sender, e);
        }

        private void btnNext_MouseUp(object sender, MouseEventArgs e)
        {
            btn_mouseup(sender, e);
        }

        private void btnLast_MouseDown(object sender, MouseEventArgs e)
        {
            btn_mousedown(sender, e);
        }

        private void btnLast_MouseMove(object sender, MouseEventArgs e)
        {
            btn_mousemove(sender, e);
        }

        private void btnLast_MouseUp(object sender, MouseEventArgs e)
        {
            btn_mouseup(sender, e);
        }        

        /// <summary>
        /// With no subscriber the click does nothing. Subscribers tell the direction apart by the
        /// flag, not by the sender.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            if (OnDataNavigationClickEvent != null)
                OnDataNavigationClickEvent(sender, PublicDef.DataNavigationClickFlag.first);
        }

        private void btnPri_Click(object sender, EventArgs e)
        {
            if (OnDataNavigationClickEvent != null)
                OnDataNavigationClickEvent(sender, PublicDef.DataNavigationClickFlag.pri);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (OnDataNavigationClickEvent != null)
                OnDataNavigationClickEvent(sender, PublicDef.DataNavigationClickFlag.next);
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            if (OnDataNavigationClickEvent != null)
                OnDataNavigationClickEvent(sender, PublicDef.DataNavigationClickFlag.last);
        }

    }
}
