/*
 * Draws a straight line, horizontal or vertical, across the middle of the control on a transparent
 * background. The colour is kept as a Win32 int and turned back into a Color on each paint. Every
 * setter calls Invalidate, so a change shows on the next paint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QuickCRMMate
{
    /// <summary>
    /// 水平線・垂直線を描画するコントロール
    /// </summary>
    public class Line : Control
    {
        private PublicDef.AllLineMode mLineType = PublicDef.AllLineMode.horizontal;
        /// <summary>
        /// Win32 form 0x00BBGGRR, the same form the LineColor property takes.
        /// </summary>
        private int mLineColor = ColorTranslator.ToWin32(Color.Black);
        private int mLineWide = 1;

        public Line()
        {
            // SupportsTransparentBackColor must be set before BackColor can be Transparent.
            // ResizeRedraw repaints after a resize, so the line stays centred.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
        }

        /// <summary>
        /// 線の種類（水平・垂直）
        /// </summary>
        public PublicDef.AllLineMode LineType
        {
            get { return mLineType; }
            set { mLineType = value; Invalidate(); }
        }

        /// <summary>
        /// 線の色（Win32 の色値）
        /// </summary>
        public int LineColor
        {
            get { return mLineColor; }
            set { mLineColor = value; Invalidate(); }
        }

        /// <summary>
        /// 線の太さ（ピクセル）
        /// </summary>
        public int LineWide
        {
            get { return mLineWide; }
            set { mLineWide = value; Invalidate(); }
        }

        /// <summary>
        /// 線をコントロールの中央に描画する
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush brush = new SolidBrush(ColorTranslator.FromWin32(mLineColor)))
            {
                // With Height 11 and a width of 3, the bar starts at (11 - 3) / 2 = 4 and covers
                // rows 4 to 6.
                if (mLineType == PublicDef.AllLineMode.horizontal)
                    e.Graphics.FillRectangle(brush, 0, (Height - mLineWide) / 2, Width, mLineWide);
                else
                    e.Graphics.FillRectangle(brush, (Width - mLineWide) / 2, 0, mLineWide, Height);
            }
        }
    }
}
