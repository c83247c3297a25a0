/*
 * A labelled input control that places a label and a masked text box either on one row or with the
 * label above, depending on an alignment setting. SetLabelAlign recomputes the child positions and
 * the control's height; it runs on every Resize, on every paint (which also reapplies the stored
 * background colour), and whenever Align is set. In design mode, which is checked once in the
 * constructor, mouse down, move and up on either child are re-sent to this control's own window as
 * left-button messages in its client coordinates, so that the control itself receives the mouse
 * input instead of its children. Leaving the text box and key releases in it are passed on through
 * two public events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuickCRMMate
{
    public class ShowInfo : UserControl
    {
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int MK_LBUTTON = 0x0001;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblDisplayMsg;
        private System.Windows.Forms.MaskedTextBox txtbInputBox;

        private QuickCRMMate.PublicDef.LabelAlign align = PublicDef.LabelAlign.top;
        private bool mEditMode;

        /// <summary>
        /// Applied to BackColor on each paint rather than when MBackColor is set, so a change shows
        /// only after the next repaint.
        /// </summary>
        private System.Drawing.Color mBaclColor;

        public event EventHandler OnTextBoxLostFocus;
        public event EventHandler OnTextBoxKeyUp;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDisplayMsg = new System.Windows.Forms.Label();
            this.txtbInputBox = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // lblDisplayMsg
            // 
            this.lblDisplayMsg.AutoSize = true;
            this.lblDisplayMsg.Location = new System.Drawing.Point(5, 9);
            this.lblDisplayMsg.Name = "lblDisplayMsg";
            this.lblDisplayMsg.Size = new System.Drawing.Size(35, 12);
            this.lblDisplayMsg.TabIndex = 1;
            this.lblDisplayMsg.Text = "label1";
            this.lblDisplayMsg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDisplayMsg_MouseDown);
            this.lblDisplayMsg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblDisplayMsg_MouseMove);
            this.lblDisplayMsg.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDisplayMsg_MouseUp);
            // 
            // txtbInputBox
            // 
            this.txtbInputBox.Location = new System.Drawing.Point(44, 6);
            this.txtbInputBox.Name = "txtbInputBox";
            this.txtbInputBox.Size = new System.Drawing.Size(142, 19);
            this.txtbInputBox.TabIndex = 2;
            this.txtbInputBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtbInputBox_MouseUp);
            this.txtbInputBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txtbInputBox_MouseMove);
            this.txtbInputBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtbInputBox_MouseDown);
            this.txtbInputBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtbInputBox_KeyUp);
            this.txtbInputBox.Leave += new System.EventHandler(this.txtbInputBox_Leave);
            // 
            // ShowInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.txtbInputBox);
            this.Controls.Add(this.lblDisplayMsg);
            this.Name = "ShowInfo";
            this.Size = new System.Drawing.Size(192, 29);
            this.Resize += new System.EventHandler(this.ShowInfo_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ShowInfo()
        {
            InitializeComponent();
            // Read once, so a later change of application mode does not affect instances that
            // already exist.
            mEditMode = QuickCRMMate.PublicDef.Context.ApplicationMode == PublicDef.AppMode.DesignMode;
            // With top alignment, an empty title makes SetLabelAlign use the single-row layout
            // until a title is set.
            lblDisplayMsg.Text="";
            this.Paint += new PaintEventHandler(Address_Paint);
        }
        public Label MLabel
        {
            get
            {
                return this.lblDisplayMsg;
            }
        }
        public System.Drawing.Color MBackColor
        {
            get
            {
                return mBaclColor;
            }
            set
            {
                mBaclColor = value;
            }
        }

        /// <summary>
        /// Layout is redone on every paint, so title or font changes take effect at the next
        /// repaint without an explicit SetLabelAlign call.
        /// </summary>
        void Address_Paint(object sender, PaintEventArgs e)
        {
            this.BackColor = mBaclColor;
            SetLabelAlign();
        }

        private void ShowInfo_Resize(object sender, EventArgs e)
        {
            SetLabelAlign();
        }

        /// <summary>
        /// Left layout example, with a 35x12 label, a box 19 high and a control width of 192:
        /// height = 19+6 = 25, label top = 6, box top = 3, box left = 2+35+4 = 41, box width =
        /// 192-35-8 = 149, leaving a 2px right margin. Any align value other than left or top
        /// leaves the layout unchanged.
        /// </summary>
        public void SetLabelAlign()
        {
            if (align == PublicDef.LabelAlign.left)
            {
                this.lblDisplayMsg.Left = 2;
                txtbInputBox.Left = lblDisplayMsg.Left + lblDisplayMsg.Width + 4;
                if (lblDisplayMsg.Height > txtbInputBox.Height)
                    this.Height = lblDisplayMsg.Height + 6;
                else
                    this.Height = txtbInputBox.Height + 6;
                lblDisplayMsg.Top = (this.Height - lblDisplayMsg.Height) / 2;
                txtbInputBox.Top = (this.Height - txtbInputBox.Height) / 2;
                txtbInputBox.Width = this.Width - lblDisplayMsg.Width - 8;
            }
            if (align == PublicDef.LabelAlign.top)
            {
                // A blank or whitespace-only title falls back to the one-row layout, so no empty
                // row is reserved above the box.
                if (lblDisplayMsg.Text.Trim().Length <= 0)
                {
                    this.lblDisplayMsg.Left = 2;
                    txtbInputBox.Left = lblDisplayMsg.Left + lblDisplayMsg.Width + 4;
                    if (lblDisplayMsg.Height > txtbInputBox.Height)
                        this.Height = lblDisplayMsg.Height + 6;
                    else
                        this.Height = txtbInputBox.Height + 6;
                    lblDisplayMsg.Top = (this.Height - lblDisplayMsg.Height) / 2;
                    txtbInputBox.Top = (this.Height - txtbInputBox.Height) / 2;
                    txtbInputBox.Width = this.Width - lblDisplayMsg.Width - 8;
                }
                else
                {
                    // Stacked example with the same sizes: label at y=4, box at 4+12+4 = 20,
                    // height 12+19+10 = 41, which leaves 2px below the box. The box spans the
                    // width minus 6.
                    this.lblDisplayMsg.Left = 2;
                    txtbInputBox.Left = 2;
                    lblDisplayMsg.Top = 4;
                    txtbInputBox.Top = lblDisplayMsg.Top + lblDisplayMsg.Height + 4;
                    this.Height = lblDisplayMsg.Height + txtbInputBox.Height + 10;
                    txtbInputBox.Width = this.Width - 6;
                }
            }
        }

        public void FixTextBoxWidth(int _width)
        {
            Point P = this.Location;
            Size S = this.Size;
            // SetLabelAlign, which runs again on Resize and on each paint, sizes the box from the
            // control's width, so the control grows by what the box must gain.
            SetLabelAlign();
            this.Width += _width - txtbInputBox.Width;
            // Changing Width on the previous line raises Resize and reruns SetLabelAlign, so the
            // box width is set again here to make _width the final value.
            txtbInputBox.Width = _width;
            // Keeps the right edge fixed. For example, at X=100 with width 192, growing by 20
            // gives width 212 and Left 80, and the right edge stays at 292.
            this.Left = P.X + S.Width - this.Width;
        }

        /// <summary>
        /// Packs x into the low 16 bits and y into the high 16 bits, the lParam layout of mouse
        /// messages. For example, x=10 and y=5 give 0x0005000A.
        /// </summary>
        private int MakeLParam(int LoWord, int HiWord)
        {
            return ((HiWord << 16) | (LoWord & 0xffff));
        }

        /// <summary>
        /// The point is converted from the label's client space through screen coordinates into
        /// this control's client space. For a label at (5,9), a press at (3,2) is sent as (8,11).
        /// wParam is MK_LBUTTON in all three label handlers, including the move handler.
        /// </summary>
        private void lblDisplayMsg_MouseDown(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;
            Label ctrlLabel = sender as Label;
            if (ctrlLabel == null) return;
            Point ptLabel = ctrlLabel.PointToScreen(new Point(e.X, e.Y));
            Point ptThis = this.PointToScreen(new Point(0,0));
            PublicDef.SendWindowMessage(this.Handle, WM_LBUTTONDOWN, (IntPtr)MK_LBUTTON, (IntPtr)MakeLParam((ptLabel.X - ptThis.X), (ptLabel.Y - ptThis.Y)));
        }

        private void lblDisplayMsg_MouseUp(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;
            Label ctrlLabel = sender as Label;
            if (ctrlLabel == null) return;
            Point ptLabel = ctrlLabel.PointToScreen(new Point(e.X, e.Y));
            Point ptThis = this.PointToScreen(new Point(0, 0));
            PublicDef.SendWindowMessage(this.Handle, WM_LBUTTONUP, (IntPtr)MK_LBUTTON, (IntPtr)MakeLParam((ptLabel.X - ptThis.X), (ptLabel.Y - ptThis.Y)));
        }

        private void lblDisplayMsg_MouseMove(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;
            Label ctrlLabel = sender as Label;
            if (ctrlLabel == null) return;
            Point ptLabel = ctrlLabel.PointToScreen(new Point(e.X, e.Y));
            Point ptThis = this.PointToScreen(new Point(0, 0));
            PublicDef.SendWindowMessage(this.Handle, WM_MOUSEMOVE, (IntPtr)MK_LBUTTON, (IntPtr)MakeLParam((ptLabel.X - ptThis.X), (ptLabel.Y - ptThis.Y)));
        }

        /// <summary>
        /// Mirrors the label handlers for the text box, so a press on either child is delivered to
        /// this control.
        /// </summary>
        private void txtbInputBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;
            MaskedTextBox ctrlTextBox = sender as MaskedTextBox;
            if (ctrlTextBox == null) return;
            Point ptLabel = ctrlTextBox.PointToScreen(new Point(e.X, e.Y));
            Point ptThis = this.PointToScreen(new Point(0, 0));
            PublicDef.SendWindowMessage(this.Handle, WM_LBUTTONDOWN, (IntPtr)MK_LBUTTON, (IntPtr)MakeLParam((ptLabel.X - ptThis.X), (ptLabel.Y - ptThis.Y)));
        }

        private void txtbInputBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;
            MaskedTextBox ctrlTextBox = sender as MaskedTextBox;
            if (ctrlTextBox == null) return;
            Point ptLabel = ctrlTextBox.PointToScreen(new Point(e.X, e.Y));
            Point ptThis = this.PointToScreen(new Point(0, 0));
            PublicDef.SendWindowMessage(this.Handle, WM_MOUSEMOVE, (IntPtr)MK_LBUTTON, (IntPtr)MakeLParam((ptLabel.X - ptThis.X), (ptLabel.Y - ptThis.Y)));
        }

        private void txtbInputBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (!mEditMode) return;
            MaskedTextBox ctrlTextBox = sender as MaskedTextBox;
            if (ctrlTextBox == null) return;
            Point ptLabel = ctrlTextBox.PointToScreen(new Point(e.X, e.Y));
            Point ptThis = this.PointToScreen(new Point(0, 0));
            PublicDef.SendWindowMessage(this.Handle, WM_LBUTTONUP, (IntPtr)MK_LBUTTON, (IntPtr)MakeLParam((ptLabel.X - ptThis.X), (ptLabel.Y - ptThis.Y)));
        }
        
        /// <summary>
        /// Input appearance properties pass straight through to the text box without rerunning the
        /// layout. A font that changes the box height is picked up at the next paint or resize.
        /// </summary>
        public Color InputBackColor
        {
            get
            {
                return txtbInputBox.BackColor;
            }
            set 
            {
                txtbInputBox.BackColor = value;
            }
        }

        public Color InputForeColor
        {
            get 
            {
                return txtbInputBox.ForeColor;
            }
            set
            {
                txtbInputBox.ForeColor = value;
            }
        }

        public Font InputFont
        {
            get
            {
                return txtbInputBox.Font;
            }
            set
            {
                txtbInputBox.Font = value;
            }
        }
        public MaskedTextBox InputBox
        {
            get
            {
                return txtbInputBox;
            }
        }

        /// <summary>
        /// Setting the title does not re-lay out immediately. The label auto-sizes, and its new
        /// width and height are used at the next paint or resize.
        /// </summary>
        public string TitleTxt
        {
            get
            {
                return lblDisplayMsg.Text;
            }
            set
            {
                lblDisplayMsg.Text = value;
            }
        }

        public QuickCRMMate.PublicDef.LabelAlign Align
        {
            get
            {
                return align;
            }
            set
            {
                // Unlike the other setters, this one re-lays out at once.
                align = value;
                SetLabelAlign();
            }
        }

        /// <summary>
        /// The event's sender is the text box, not this control.
        /// </summary>
        private void txtbInputBox_Leave(object sender, EventArgs e)
        {
            if (this.OnTextBoxLostFocus != null)
                this.OnTextBoxLostFocus(sender, e);
        }

        private void txtbInputBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.OnTextBoxKeyUp != null)
            {
                this.OnTextBoxKeyUp(sender, e);
            }
        }
    }
}
