/*
 * Lets the user move and resize a WinForms control with the mouse. MoveOpe hooks the control's
 * mouse events. Hovering over a 5-pixel border zone picks a resize cursor, and a left press
 * records the control's screen rectangle and starts a dashed reversible frame. Moving the mouse
 * redraws that frame, and release converts it back to parent coordinates and applies it with
 * SetBounds. SetSelect adds a SelectObj outline and a small PictureBox move bar that forward their
 * mouse events to the same handlers, and the Resize and LocationChanged handlers keep them aligned
 * with the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALVITIX
{
	/// <summary>
	/// Shows only a coloured frame: its Region is the union of four strips, each Border pixels
	/// wide, along the edges, so the middle shows what lies beneath.
	/// </summary>
	public class SelectObj : System.Windows.Forms.Control
	{
		int mborder = 2;
		Color mcolor = Color.Blue;

		public SelectObj()
		{
			Width = 50;
			Height = 25;
		}
		public int Border { 
			get { return mborder; }
			set { mborder = value; Invalidate(); }
		}
		public Color DisplayColor { 
			get {return mcolor; } 
			set {mcolor = value; Invalidate();}
		}
		/// <summary>
		/// The Region is rebuilt from the current size on every paint, and Winding fill keeps the
		/// overlapping corners inside. For a 50 x 25 control with Border 2, the frame is two 50 x 2
		/// strips at top and bottom plus two 2 x 25 strips at the sides.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Drawing2D.GraphicsPath sp = new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
			sp.AddRectangle(new Rectangle(0, 0, Width, mborder));
			sp.AddRectangle(new Rectangle(0, 0, mborder, Height));
			sp.AddRectangle(new Rectangle(0, Height-mborder, Width, mborder));
			sp.AddRectangle(new Rectangle(Width - mborder, 0, mborder, Height));

			this.BackColor = mcolor;
			
			Region = new System.Drawing.Region(sp);

			base.OnPaint(e);
		}
		/// <summary>
		/// Invalidating forces OnPaint, which recomputes the Region for the new size.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			this.Invalidate();

			base.OnResize(e);
		}
	}
    public class MoveOpe
    {
        const int MIN_SIZE = 1;//最小尺寸
        const int BOX_SIZE = 7;//移动边框小方块的尺寸
        const int MOVEBAR_SIZE = 12;//移动条的大小
        /// <summary>
        /// Width in pixels of the border zone that counts as a resize handle, both for the hover
        /// cursor and for hit testing at mouse-down.
        /// </summary>
        const int SIDE_SIZE = 5;//侧边5范围内都为缩放选择

        #region <枚举与委托>

        //缩放类型
        enum ResizeType
        {
            topleft = 0, top, topright,
            left, right,
            bottomleft, bottom, bottomright,
            none
        };

        //选中与取消选中
        public delegate void OnSelectHandle(MoveOpe _sender, bool _selected);
        /// <summary>
        /// Raised with true when SetSelect first creates the selection frame, and with false when
        /// SetSelect removes it.
        /// </summary>
        public event OnSelectHandle Onselect = null;

        /// <summary>
        /// Raised on a right-button press over the move bar, with this MoveOpe as sender and null
        /// arguments.
        /// </summary>
        public event EventHandler OnMoveBarRightClick = null;
        #endregion

        /// <summary>
        /// True when the current press came from the move bar; such a press moves the control and
        /// never resizes it.
        /// </summary>
        Boolean _IsMoveBar = false;
        Control _MControl = null;
        /// <summary>
        /// Hooks every mouse and layout event the tracker needs on the target control; Leave is
        /// hooked only for controls that can take focus.
        /// </summary>
        void NewOpe(Control moveControl, bool allowMove, bool allowResize)
        {
            _MControl = moveControl;
            _MControl.Cursor = Cursors.Hand;
            _MControl.MouseDown += new MouseEventHandler(Control_MouseDown);
            _MControl.MouseUp += new MouseEventHandler(Control_MouseUp);
            _MControl.MouseMove += new MouseEventHandler(Control_MouseMove);
            _MControl.Click += new EventHandler(Control_Click);
            _MControl.Resize += new EventHandler(_MControl_Resize);
            _MControl.LocationChanged += new EventHandler(_MControl_LocationChanged);
            if (_MControl.CanFocus) _MControl.Leave += new EventHandler(_MControl_Leave);

            Control_Click(_MControl, EventArgs.Empty);

            AllowMove = allowMove;
            AllowResize = allowResize;
        }

        /// <summary>
        /// Losing focus ends any drag in progress. Control_MouseUp never reads its arguments, so
        /// nulls are passed.
        /// </summary>
        void _MControl_Leave(object sender, EventArgs e)
        {
            this.Control_MouseUp(null, null);
        }

        public MoveOpe(Control moveControl, bool allowMove, bool allowResize)
        {
            NewOpe(moveControl, allowMove, allowResize);

        }
        public MoveOpe(Control moveControl)
        {
            NewOpe(moveControl, true, true);
        }
        /// <summary>
        /// Same cleanup as Dispose, run when the object is finalized.
        /// </summary>
        ~MoveOpe()
        {
            if (_MControl != null)
                _MControl.Cursor = Cursors.Default;
            AllowResize = false;
            AllowMove = false;
            _MControl = null;
            if (mselectobj != null)
            {
                mselectobj.Dispose();
                mselectobj = null;
                _picbox.Dispose();
                _picbox = null;
            }
        }
        /// <summary>
        /// Restores the default cursor, turns moving and resizing off, and disposes the selection
        /// frame together with the move bar.
        /// </summary>
        public void Dispose()
        {
            if (_MControl != null)
                _MControl.Cursor = Cursors.Default;
            AllowResize = false;
            AllowMove = false;
            _MControl = null;
            if (mselectobj != null)
            {
                mselectobj.Dispose();
                mselectobj = null;
                _picbox.Dispose();
                _picbox = null;
            }
        }

        void Control_Click(object sender, EventArgs e)
        {
            if (!AllowMove) return;
            _MControl = sender as Control;
        }
        Boolean _IsMouseDown = false;//是否按下鼠标
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if (_MControl == null) return;
            if (!AllowMove) return;//不允许移动
            // Presses can come from the control, the SelectObj frame or the move bar, because all
            // three share this handler; e.X and e.Y are relative to whichever one raised the
            // event.
            if (sender.Equals(_picbox)) _IsMoveBar = true; //是点击移动条
            else _IsMoveBar = false;

            //移动条上的右击事件
            if (_IsMoveBar && e.Button == MouseButtons.Right)
            {
                if (OnMoveBarRightClick != null)
                    OnMoveBarRightClick(this, null);
            }

            // Only the left button starts a move or a resize.
            if (e.Button != MouseButtons.Left) return;//非左键按下

            if (_MControl == null || _MControl.Parent == null) return;
            _IsMouseDown = true;
            Point _pointClicked = new Point(e.X, e.Y);
            Int32 _x = _MControl.Width;
            Int32 _y = _MControl.Height;

            //实现点击尺寸大小的功能功能
            if (!_IsMoveBar)
            {
                // The cursor left by the last hover shows which kind of zone was hit, and the
                // click point then picks the side. Example: on a 100 x 40 control showing
                // SizeNWSE, a press at (97, 38) lies in the bottom square (95, 35, 5, 5), so
                // bottomright is chosen.
                if (_MControl.Cursor == Cursors.SizeNWSE)//斜向尺寸左上右下边
                {
                    Rectangle _rectTop = new Rectangle(new Point(0, 0), new Size(SIDE_SIZE, SIDE_SIZE));
                    Rectangle _rectBottom = new Rectangle(new Point(_x - SIDE_SIZE, _y - SIDE_SIZE), new Size(SIDE_SIZE, SIDE_SIZE));
                    if (_rectTop.Contains(_pointClicked))
                    {
                        _ReSizeType = ResizeType.topleft;
                    }
                    else if (_rectBottom.Contains(_pointClicked))
                    {
                        _ReSizeType = ResizeType.bottomright;
                    }
                }
                else if (_MControl.Cursor == Cursors.SizeNESW)//左右尺寸 右上左下边
                {
                    Rectangle _rectTop = new Rectangle(new Point(_x - SIDE_SIZE, 0), new Size(SIDE_SIZE, SIDE_SIZE));
                    Rectangle _rectBottom = new Rectangle(new Point(0, _y - SIDE_SIZE), new Size(SIDE_SIZE, SIDE_SIZE));
                    if (_rectTop.Contains(_pointClicked))
                    {
                        _ReSizeType = ResizeType.topright;
                    }
                    else if (_rectBottom.Contains(_pointClicked))
                    {
                        _ReSizeType = ResizeType.bottomleft;
                    }
                }
                else if (_MControl.Cursor == Cursors.SizeNS)//垂直尺寸 上下边
                {
                    Rectangle _rectTop = new Rectangle(new Point(SIDE_SIZE, 0), new Size(_x - SIDE_SIZE * 2, SIDE_SIZE));
                    Rectangle _rectBottom = new Rectangle(new Point(SIDE_SIZE, _y - SIDE_SIZE), new Size(_x - SIDE_SIZE * 2, SIDE_SIZE));
                    if (_rectTop.Contains(_pointClicked))
                    {
                        _ReSizeType = ResizeType.top;
                    }
                    else if (_rectBottom.Contains(_pointClicked))
                    {
                        _ReSizeType = ResizeType.bottom;
                    }
                }
                else if (_MControl.Cursor == Cursors.SizeWE)//水平尺寸 左右边
                {
                    Rectangle _rectTop = new Rectangle(new Point(0, SIDE_SIZE), new Size(SIDE_SIZE, _y - SIDE_SIZE * 2));
                    Rectangle _rectBottom = new Rectangle(new Point(_x - SIDE_SIZE, SIDE_SIZE), new Size(SIDE_SIZE, _y - SIDE_SIZE * 2));
                    if (_rectTop.Contains(_pointClicked))
                    {
                        _ReSizeType = ResizeType.left;
                    }
                    else if (_rectBottom.Contains(_pointClicked))
                    {
                        _ReSizeType = ResizeType.right;
                    }
                }
                else
                    _ReSizeType = ResizeType.none;
            }
            else //点击的是移动条
            {
                _MControl.Cursor = Cursors.Hand;
                _ReSizeType = ResizeType.none;
            }


            // Bounds are converted to screen coordinates because DrawReversibleFrame draws on the
            // screen. The frame is drawn in reversible mode, so drawing the same rectangle a
            // second time erases it; every later step therefore redraws _LastRect before drawing a
            // new rectangle.
            Rectangle _parentRectangle = _MControl.Parent.RectangleToScreen(_MControl.Bounds);
            _LastRect = _parentRectangle;

            //绘画控件虚框
            ControlPaint.DrawReversibleFrame(_LastRect, _MControl.BackColor, FrameStyle.Dashed);

            // Any cursor other than Hand means a resize. _ResizeRect keeps the starting rectangle
            // that later mouse offsets are added to.
            if (_MControl.Cursor != Cursors.Hand)
            {
                _Resizeing = true;
                _ResizeRect = _LastRect;
            }

            // MouseMove measures its offsets from this point; the control itself does not move
            // until mouse-up.
            _oPointClicked = new Point(e.X, e.Y);
        }
        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            if (_MControl == null) return;
            if (!AllowMove) return;//不允许移动

            // An empty _LastRect means no frame is on screen, so a second mouse-up, or a Leave
            // with no drag, changes nothing.
            if (_IsMouseDown && !_LastRect.IsEmpty)
            {
                _Resizeing = false;
                //清除虚框
                ControlPaint.DrawReversibleFrame(_LastRect, _MControl.BackColor, FrameStyle.Dashed);

                // The frame is in screen coordinates; subtracting the parent's screen origin
                // converts it to the parent's client coordinates, which SetBounds expects.
                Point _parentPoint = _MControl.Parent.PointToScreen(new Point(0, 0));
                Rectangle _rr = ConvertRect(_LastRect);

                // A control docked with Fill is sized by its parent, so its bounds are left alone.
                if (_MControl.Dock != DockStyle.Fill)
                {
                    _MControl.SetBounds(_rr.X - _parentPoint.X, _rr.Y - _parentPoint.Y, _rr.Width, _rr.Height);
                    if (_MControl.Left < 0) _MControl.Left = 0;
                    if (_MControl.Top < 0) _MControl.Top = 0;
                    // Keeps at least MIN_SIZE (1) pixel of width and height.
                    if (_MControl.Width < MIN_SIZE) _MControl.Width = MIN_SIZE;
                    if (_MControl.Height < MIN_SIZE) _MControl.Height = MIN_SIZE;
                }
                // Cleared so that the next press has no frame to erase.
                _LastRect = new Rectangle(0, 0, 0, 0);
            }

            _IsMouseDown = false;
            _MControl.Cursor = Cursors.Hand;
            _MControl.Visible = true;
        }

        /// <summary>
        /// Turns a rectangle with negative width or height into the same area with positive sizes;
        /// this happens when an edge is dragged past the opposite edge. Example: X 200 with width
        /// -30 becomes X 170 with width 30.
        /// </summary>
        Rectangle ConvertRect(Rectangle _rect)
        {
            int _x = _rect.X;
            int _y = _rect.Y;
            int _width = _rect.Width;
            int _height = _rect.Height;
            if (_width < 0)
            {
                _x += _width;
                _width = Math.Abs(_width);
            }
            if (_height < 0)
            {
                _y += _height;
                _height = Math.Abs(_height);
            }
            return new Rectangle(_x, _y, _width, _height);
        }
        /// <summary>
        /// True from a resize press until mouse-up.
        /// </summary>
        Boolean _Resizeing = false;
        ResizeType _ReSizeType = ResizeType.none;//控件尺寸
        /// <summary>
        /// Press point, relative to the control that raised the mouse-down.
        /// </summary>
        Point _oPointClicked;//鼠标的原始坐标点
        /// <summary>
        /// Screen rectangle of the control at the moment the resize started.
        /// </summary>
        Rectangle _ResizeRect;//调整大小虚框坐标
        /// <summary>
        /// Screen rectangle of the frame now drawn; empty when no frame is drawn.
        /// </summary>
        Rectangle _LastRect;//活动虚框坐标
        /// <summary>
        /// Set only from the constructor arguments. Control_MouseDown and Control_MouseUp return at
        /// once when AllowMove is false, so resizing also needs AllowMove.
        /// </summary>
        Boolean AllowMove, AllowResize;//允许移动 允许改变大小

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (_MControl == null) return;

            Point p = new Point(e.X, e.Y);

            //鼠标形状控制 
            if (!AllowResize && !AllowMove)
            {
                //如果没有允许移动和缩放则返回标准形状
                _MControl.Cursor = Cursors.Default;
            }
            else if (!_IsMouseDown)
            {
                //标签不能缩放  如果是标签控件则返回
                Label lab = _MControl as Label;
                // Auto-sized labels keep their current cursor, since their size follows their
                // text.
                if (lab != null) if (lab.AutoSize) return;

                if (!AllowResize)
                {
                    _MControl.Cursor = Cursors.Hand;
                    return;
                }

                //鼠标位移时判断设置鼠标形状
                int _x = _MControl.Width;
                // Hover zones are 5 x 5 corner squares plus 5-pixel edge strips between them. On a
                // 100 x 40 control the top strip spans x 5 to 94, and the right strip spans x 95
                // to 99 and y 5 to 34. Corners are tested first, so a corner wins where zones
                // meet.
                int _y = _MControl.Height;
                //小方块定位
                Rectangle _rectTopLeft = new Rectangle(new Point(0, 0), new Size(5, 5));
                Rectangle _rectTopRight = new Rectangle(new Point(_x - 5, 0), new Size(5, 5));
                Rectangle _rectBottomLeft = new Rectangle(new Point(0, _y - 5), new Size(5, 5));
                Rectangle _rectBottomRight = new Rectangle(new Point(_x - 5, _y - 5), new Size(5, 5));

                Rectangle _rectTop = new Rectangle(new Point(SIDE_SIZE, 0), new Size(_x - SIDE_SIZE * 2, 5));
                Rectangle _rectLeft = new Rectangle(new Point(0, SIDE_SIZE), new Size(5, _y - SIDE_SIZE * 2));
                Rectangle _rectRight = new Rectangle(new Point(_x - SIDE_SIZE, SIDE_SIZE), new Size(SIDE_SIZE, _y - SIDE_SIZE * 2));
                Rectangle _rectBottom = new Rectangle(new Point(SIDE_SIZE, _y - SIDE_SIZE), new Size(_x - SIDE_SIZE * 2, SIDE_SIZE));

                if (_rectTopLeft.Contains(p) || _rectBottomRight.Contains(p))
                {
                    _MControl.Cursor = Cursors.SizeNWSE;
                }
                else if (_rectTopRight.Contains(p) || _rectBottomLeft.Contains(p))
                {
                    _MControl.Cursor = Cursors.SizeNESW;
                }
                else if (_rectTop.Contains(p) || _rectBottom.Contains(p))
                {
                    _MControl.Cursor = Cursors.SizeNS;
                }
                else if (_rectLeft.Contains(p) || _rectRight.Contains(p))
                {
                    _MControl.Cursor = Cursors.SizeWE;
                }
                else
                {
                    if (!AllowMove)
                        _MControl.Cursor = Cursors.Default;
                    else
                        _MControl.Cursor = Cursors.Hand;
                }
            }
            else if (_IsMouseDown)
            {

                // A Hand cursor means a move. The new left is the control's Left, which is
                // unchanged since the press, plus the mouse offset. It is clamped to at least 0
                // and at most the parent's client width minus 10. Example: with a parent width of
                // 300, a computed left of 295 becomes 290.
                if (_MControl.Cursor == Cursors.Hand)
                {
                    ControlPaint.DrawReversibleFrame(_LastRect, _MControl.BackColor, FrameStyle.Dashed);

                    int _x = _MControl.Left;
                    int _y = _MControl.Top;
                    int _nx = _MControl.Left + e.X - _oPointClicked.X;
                    int _ny = _MControl.Top + e.Y - _oPointClicked.Y;
                    int _width = _MControl.Width;
                    int _height = _MControl.Height;

                    _nx = (_nx < 0) ? 0 : (_nx + 10 > _MControl.Parent.ClientRectangle.Width) ? _MControl.Parent.ClientRectangle.Width - 10 : _nx;
                    _ny = (_ny < 0) ? 0 : (_ny + 10 > _MControl.Parent.ClientRectangle.Height) ? _MControl.Parent.ClientRectangle.Height - 10 : _ny;

                    Rectangle _rect = new Rectangle(new Point(_nx, _ny), new Size(_width, _height));//客户区坐标

                    _rect = _MControl.Parent.RectangleToScreen(_rect);//屏幕坐标
                    // The frame may not extend above or to the left of the parent's display area
                    // on screen.
                    Rectangle _parent = _MControl.Parent.RectangleToScreen(_MControl.Parent.DisplayRectangle);//parent最大为可视区域
                    //不允许移出可视窗体
                    if (_rect.Left < _parent.X) _rect.X = _parent.X;
                    if (_rect.Top < _parent.Y) _rect.Y = _parent.Y;

                    // Posts message 1549 to the main form, carrying the frame's x and y shift
                    // since the previous frame.
                    QuickCRMMate.PublicDef.PostMessage(QuickCRMMate.PublicDef.Context.MainFormHandle, 1549,
                        _rect.X - _LastRect.X, _rect.Y - _LastRect.Y);

                    // Stored so that the next move erases this frame before drawing its own.
                    _LastRect = _rect;

                    ControlPaint.DrawReversibleFrame(_rect, _MControl.BackColor, FrameStyle.Dashed);

                    _MControl.Invalidate();

                }
                else
                {
                    if (_Resizeing)
                    {
                        int _left = _ResizeRect.Left;
                        int _top = _ResizeRect.Top;
                        int _right = _ResizeRect.Right;
                        int _bottom = _ResizeRect.Bottom;
                        ControlPaint.DrawReversibleFrame(_LastRect, _MControl.BackColor, FrameStyle.Dashed);
                        // Pointer offset since the press, added only to the sides the chosen
                        // ResizeType moves. Example: bottomright, with start right 300, bottom 200
                        // and offset (20, -10), gives right 320 and bottom 190.
                        Point p1 = new Point(e.X - _oPointClicked.X, e.Y - _oPointClicked.Y);
                        //相对位移
                        if (_ReSizeType == ResizeType.topleft)
                        {
                            _left += p1.X;
                            _top += p1.Y;
                        }
                        else if (_ReSizeType == ResizeType.bottomright)
                        {
                            _right += p1.X;
                            _bottom += p1.Y;
                        }
                        else if (_ReSizeType == ResizeType.topright)
                        {
                            _right += p1.X;
                            _top += p1.Y;
                        }
                        else if (_ReSizeType == ResizeType.bottomleft)
                        {
                            _left += p1.X;
                            _bottom += p1.Y;
                        }
                        else if (_ReSizeType == ResizeType.top)
                        {
                            _top += p1.Y;
                        }
                        else if (_ReSizeType == ResizeType.bottom)
                        {
                            _bottom += p1.Y;
                        }
                        else if (_ReSizeType == ResizeType.left)
                        {
                            _left += p1.X;
                        }
                        else if (_ReSizeType == ResizeType.right)
                        {
                            _right += p1.X;
                        }
                        // Width or height can turn negative at this point; ConvertRect normalizes
                        // it on mouse-up.
                        _left = (_left < 0) ? 0 : _left;
                        _top = (_top < 0) ? 0 : _top;
                        Rectangle _rect = new Rectangle(new Point(_left, _top), new Size(_right - _left, _bottom - _top));
                        Rectangle _parent = _MControl.Parent.RectangleToScreen(_MControl.Parent.DisplayRectangle);//parent最大为可视区域

                        //不允许移出可视窗体
                        if (_rect.Left < _parent.X) _rect.X = _parent.X;
                        if (_rect.Top < _parent.Y) _rect.Y = _parent.Y;

                        
                        QuickCRMMate.PublicDef.PostMessage(QuickCRMMate.PublicDef.Context.MainFormHandle, 1549,
                        _rect.X - _LastRect.X, _rect.Y - _LastRect.Y);
                        
                        _LastRect = _rect;
                        ControlPaint.DrawReversibleFrame(_rect, _MControl.BackColor, FrameStyle.Dashed);
                        _MControl.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// When the control's location leaves the parent, hides the control and pulls it back
        /// inside, keeping left and top between 0 and the parent's width or height minus 10.
        /// </summary>
        private void ControlLocality()
        {
            if (_MControl == null) return;
            //开始准备移出本窗体时设置为不显示并缩回来
            if (_MControl.Location.X < 0)
            {
                _MControl.Visible = false;
                _MControl.Left = 0;
            }
            if (_MControl.Location.Y < 0)
            {
                _MControl.Visible = false;
                _MControl.Top = 0;
            }
            if (_MControl.Location.X + 10 > _MControl.Parent.Width)
            {
                _MControl.Visible = false;
                _MControl.Left = _MControl.Parent.Width - 10;
            }
            if (_MControl.Location.Y + 10 > _MControl.Parent.Height)
            {
                _MControl.Visible = false;
                _MControl.Top = _MControl.Parent.Height - 10;
            }
        }

        public Control GetControl()
        {
            return _MControl;
        }

        /// <summary>
        /// 选择尺寸集
        /// </summary>
        private SelectObj mselectobj;
        /// <summary>
        /// Set by SetSelect and read through IsSelected.
        /// </summary>
        Boolean mIsselected;
        public Boolean IsSelected
        {
            get { return this.mIsselected; }
        }
        /// <summary>
        /// With true, creates the frame and move bar on first use only, and wires their mouse
        /// events to the shared handlers so that dragging either one acts on the target control. It
        /// then places the frame over the control and the 10 x 10 bar 8 pixels above its top,
        /// swallowing any exception. With false, disposes both and raises Onselect(false) only if a
        /// frame existed.
        /// </summary>
        public void SetSelect(Boolean _value)
        {
            mIsselected = _value;

            if (_value)
            {
                if (mselectobj == null)
                {
                    mselectobj = new SelectObj();
                    mselectobj.MouseDown += new MouseEventHandler(this.Control_MouseDown);
                    mselectobj.MouseMove += new MouseEventHandler(this.Control_MouseMove);
                    mselectobj.MouseUp += new MouseEventHandler(this.Control_MouseUp);
                    if (Onselect != null) Onselect(this, true);

                    _picbox = new PictureBox();
                    _picbox.CreateControl();
                    _picbox.BackColor = Color.Gray;
                    _picbox.Cursor = Cursors.SizeAll;
                    _picbox.Margin = new Padding(0);
                    _picbox.BackColor = Color.White;
                    _picbox.ContextMenuStrip = new ContextMenuStrip();
                    _picbox.Width = 10;
                    _picbox.Height = 10;
                    _picbox.BorderStyle = BorderStyle.FixedSingle;
                    _picbox.MouseDown += new MouseEventHandler(this.Control_MouseDown);
                    _picbox.MouseUp += new MouseEventHandler(this.Control_MouseUp);
                    _picbox.MouseMove += new MouseEventHandler(this.Control_MouseMove);
                    _picbox.BackgroundImageLayout = ImageLayout.Center;
                    _picbox.BackgroundImage = QuickCRMMate.Properties.Resources.MoveBar;

                }
                try
                {
                    mselectobj.Location = _MControl.Location;
                    mselectobj.Bounds = _MControl.Bounds;
                    mselectobj.Parent = _MControl.Parent;
                    mselectobj.BringToFront();

                    _picbox.Location = new Point(_MControl.Left, _MControl.Top - 8);//在控件上方显示移动条
                    _picbox.Parent = _MControl.Parent;
                    _picbox.BringToFront();
                }
                catch  //捕获掉非法异常
                {
                }
            }
            else
            {
                if (mselectobj != null)
                {
                    mselectobj.Dispose();
                    mselectobj = null;

                    if (_picbox != null)
                        _picbox.Dispose();
                    _picbox = null;

                    if (Onselect != null) Onselect(this, false);
                }
            }
        }
        /// <summary>
        /// Created and disposed together with mselectobj, so it is non-null whenever mselectobj is;
        /// _MControl_LocationChanged relies on this.
        /// </summary>
        PictureBox _picbox;

        /// <summary>
        /// Keeps the selection frame on the control's bounds; skipped when resizing is not allowed.
        /// </summary>
        private void _MControl_Resize(object sender, EventArgs e)
        {
            if (_MControl == null) return;
            if (!AllowResize) return;

            if (mselectobj != null)
            {
                mselectobj.Bounds = _MControl.Bounds;
                mselectobj.Invalidate();
            }
        }
        /// <summary>
        /// Keeps the frame and the move bar following the control; skipped when moving is not
        /// allowed.
        /// </summary>
        private void _MControl_LocationChanged(object sender, EventArgs e)
        {
            if (_MControl == null) return;
            if (!AllowMove) return;

            if (mselectobj != null)
            {
                mselectobj.Location = _MControl.Location;
                mselectobj.Invalidate();
                _picbox.Location = new Point(_MControl.Left, _MControl.Top - 8);//在控件上方显示移动条
            }
        }
    }
}
