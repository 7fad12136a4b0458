/*
 * Lets the user draw, move and resize a rectangular selection over a video shown by a Player. The
 * selection is kept in video pixels and scaled by the player's zoom for drawing and hit-testing.
 * The constructor hooks the host control's mouse events, which reach MouseDown, MouseMove and
 * MouseUp only while Active. A press records the start point, the grabbed handle and a snapshot of
 * the selection. Each move rebuilds the selection from that snapshot plus the total pointer
 * offset, clamps it to the video and minimum sizes and raises SelectionChanging, and the release
 * raises SelectionChanged. The owner calls Paint to draw it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using DraneNia.Player;

namespace VReveal
{
	internal class SelectTool
	{
		/// <summary>
		/// Top through BottomRight must stay contiguous and in this order, because HitTest loops
		/// from Top to BottomRight and DrawSelection loops from TopLeft to BottomRight. Inner means
		/// the pointer is inside the selection, and Dragging means a new selection is being drawn.
		/// </summary>
		enum ResizeHandle
		{
			None,
			Inner,
			Top,Left,Bottom,Right,
			TopLeft,TopRight,BottomLeft,BottomRight,
			Dragging
		}

		/// <summary>
		/// Size in screen pixels of the square handles. Each square is centred on its point, so a
		/// corner at X spans X-3 to X+3.
		/// </summary>
		const int handleSize = 6;
		/// <summary>
		/// Stored in video pixels, not screen pixels; Rectangle.Empty means there is no selection.
		/// </summary>
		Rectangle _selection;
		/// <summary>
		/// Snapshot taken at the press. Every move restarts from it, so truncation errors don't
		/// build up over many moves.
		/// </summary>
		Rectangle _selection_down;
		Point _point_down;
		Player _target;
		/// <summary>
		/// Handle grabbed at the press. None means no drag is in progress, which also makes
		/// MouseMove leave the selection alone.
		/// </summary>
		ResizeHandle _handleClicked = ResizeHandle.None;
		public bool ResizeHandles = true;
        public bool Active = true;
        bool _lockZoom = false;
        /// <summary>
        /// While _lockZoom is set, this size replaces the player's VideoSize in all clamping.
        /// </summary>
        Size _lockVideoSize = Size.Empty;
		public Size MinSelectionSize = new Size(16,16);
		/// <summary>
		/// Required width/height ratio of the selection; 0 leaves the ratio free.
		/// </summary>
		public double Aspect = 0;
		/// <summary>
		/// When set, a press outside the selection and its handles discards it and starts drawing a
		/// new one.
		/// </summary>
		public bool ResizeDragging = false;
		/// <summary>
		/// When set, dragging inside the selection resizes it with the top-left corner fixed
		/// instead of moving it.
		/// </summary>
		public bool QuickResizing = false;
		public event EventHandler SelectionChanging;
		public event EventHandler SelectionChanged;
		/// <summary>
		/// Set while the selection changes during a drag or a CorrectSelection call; MouseUp
		/// consumes it to raise SelectionChanged once.
		/// </summary>
		bool _selectionChanged = false;

		public SelectTool(Player target)
		{
			_target = target;
			_target.HostControl.MouseDown += new MouseEventHandler(_targetControl_MouseDown);
			_target.HostControl.MouseUp += new MouseEventHandler(_targetControl_MouseUp);
			_target.HostControl.MouseMove += new MouseEventHandler(_targetControl_MouseMove);
		}

		PointF Zoom
		{
			get
			{
				// The player has a single zoom factor, so both axes get the same value.
				return new PointF ((float)_target.Zoom,(float)_target.Zoom);
			}
		}
		Size VideoSize
		{
			get
			{
				if (_lockZoom)
				{
					return _lockVideoSize;
				}
				return _target.VideoSize;
			}
		}
		private void _targetControl_MouseMove(object sender, MouseEventArgs e)
		{
            if (Active)
                MouseMove(e);
		}

		private void _targetControl_MouseUp(object sender, MouseEventArgs e)
		{
            if (Active)
                MouseUp(e);
		}

		private void _targetControl_MouseDown(object sender, MouseEventArgs e)
		{
            if (Active)
                MouseDown(e);
		}

		/// <summary>
		/// The setter neither clamps nor raises events; CorrectSelection applies the clamps
		/// afterwards.
		/// </summary>
		public Rectangle Selection 
		{
			get
			{
				return _selection;
			}
			set
			{
				_selection = value;
			}
		}

		/// <summary>
		/// Rounds to the nearest pixel, so X=10 at zoom 1.25 gives 12.5+0.5, which is 13.
		/// </summary>
		Rectangle Zoomed(Rectangle rect)
		{
			Rectangle result = new Rectangle(
				(int)(rect.X * Zoom.X + 0.5),
				(int)(rect.Y * Zoom.Y + 0.5),
				(int)(rect.Width * Zoom.X + 0.5),
				(int)(rect.Height * Zoom.Y + 0.5));
			return result;
		}

		/// <summary>
		/// Truncates instead of rounding, so it is not an exact inverse of Zoomed: 13/1.25=10.4
		/// gives 10.
		/// </summary>
		Rectangle UnZoomed(Rectangle rect)
		{
			Rectangle result = new Rectangle(
				(int)(rect.X / Zoom.X),
				(int)(rect.Y / Zoom.Y),
				(int)(rect.Width / Zoom.X),
				(int)(rect.Height / Zoom.Y));
			return result;
		}

		/// <summary>
		/// Works on the current selection in zoomed pixels relative to the render rectangle's
		/// origin, the same frame HitTest uses for points.
		/// </summary>
		private Rectangle HandleRect(ResizeHandle resizeHandle)
		{
			Rectangle sel = Zoomed(_selection);
			return HandleRect(resizeHandle,sel);
		}

		/// <summary>
		/// Returns the band along an edge between its two corner squares, as thick as a handle.
		/// With zsel Left=10, Top=20, Right=110 the corners are (7,17,6,6) and (107,17,6,6), so the
		/// Top band is (13,17,94,6).
		/// </summary>
		private Rectangle LineRect(ResizeHandle resizeHandle,Rectangle zsel)
		{
			switch(resizeHandle)
			{
				case ResizeHandle.Top:
				{
					Rectangle hand1 = HandleRect(zsel.Left,zsel.Top);
					Rectangle hand2 = HandleRect(zsel.Right,zsel.Top);
					return new Rectangle(
						hand1.Right,
						hand1.Top,
						hand2.Left-hand1.Right,
						hand1.Height);
				}
				case ResizeHandle.Left:
				{
					Rectangle hand1 = HandleRect(zsel.Left,zsel.Top);
					Rectangle hand2 = HandleRect(zsel.Left,zsel.Bottom);
					return new Rectangle(
						hand1.Left,
						hand1.Bottom,
						hand1.Width,
						hand2.Top-hand1.Bottom);
				}
				case ResizeHandle.Bottom:
				{
					Rectangle hand1 = HandleRect(zsel.Left,zsel.Bottom);	
					Rectangle hand2 = HandleRect(zsel.Right,zsel.Bottom);
					return new Rectangle(
						hand1.Right,
						hand1.Top,
						hand2.Left-hand1.Right,
						hand1.Height);
				}
				case ResizeHandle.Right:
				{
					Rectangle hand1 = HandleRect(zsel.Right,zsel.Top);	
					Rectangle hand2 = HandleRect(zsel.Right,zsel.Bottom);
					return new Rectangle(
						hand1.Left,
						hand1.Bottom,
						hand1.Width,
						hand2.Top-hand1.Bottom);
				}
				default:
				{
                    String strErr = Localization.useString("strLocInvalidHandle");
					throw new Exception(strErr);
				}
			}
		}

		/// <summary>
		/// Edges get the band between corners and corners get a single square. The enum values
		/// None, Inner and Dragging throw.
		/// </summary>
		private Rectangle HandleRect(ResizeHandle resizeHandle,Rectangle zsel)
		{
			switch(resizeHandle)
			{
				case ResizeHandle.Top:
				case ResizeHandle.Left:
				case ResizeHandle.Bottom:
				case ResizeHandle.Right:
				{
					return LineRect(resizeHandle,zsel);
				}
				case ResizeHandle.TopLeft:
				{
					return HandleRect(zsel.Left,zsel.Top);
				}
				case ResizeHandle.TopRight:
				{
					return HandleRect(zsel.Right,zsel.Top);
				}
				case ResizeHandle.BottomLeft:
				{
					return HandleRect(zsel.Left,zsel.Bottom);
				}
				case ResizeHandle.BottomRight:
				{
					return HandleRect(zsel.Right,zsel.Bottom);
				}
				default:
				{
                    String strErr = Localization.useString("strLocInvalidHandle");
					throw new Exception(strErr);
				}
			}
		}

		private Rectangle HandleRect(int X,int Y)
		{
			return new Rectangle(
				X-handleSize/2,
				Y-handleSize/2,
				handleSize,
				handleSize);
		}

		/// <summary>
		/// Draws a black copy one pixel down and right, then a white copy on top, so the outline
		/// shows on both light and dark video. No render-rect offset is added; the drawing lines up
		/// with hit-testing only if the graphics origin is already at the render rectangle.
		/// </summary>
		public void Paint(Graphics graphics)
		{
			if (!_selection.IsEmpty)
			{
				Rectangle sel = Zoomed(_selection);
				sel.Offset(1,1);
				DrawSelection(graphics,sel,Color.Black);
				sel = Zoomed(_selection);
				DrawSelection(graphics,sel,Color.White);
			}
		}

		/// <summary>
		/// Only the four corner squares are filled. The edge bands are not drawn, yet HitTest still
		/// picks them up.
		/// </summary>
		private void DrawSelection(Graphics graphics,Rectangle rect,Color color)
		{
            Pen dots = new Pen(color);
            dots.Width = 1;
            dots.DashStyle = DashStyle.Dot;
            graphics.DrawRectangle(dots, rect);
            if (ResizeHandles)
            {
                SolidBrush handles = new SolidBrush(color);
                for (ResizeHandle handle = ResizeHandle.TopLeft; handle <= ResizeHandle.BottomRight; handle++)
                {
                    graphics.FillRectangle(handles, HandleRect(handle, rect));
                }
            }
		}

        /// <summary>
        /// Expects a point in zoomed pixels relative to the render rectangle. Edge bands and corner
        /// squares are tested before the selection body, so a handle overlapping the selection's
        /// inside still wins.
        /// </summary>
        private ResizeHandle HitTest(Point pt)
		{
			if (ResizeHandles)
			{
				for (ResizeHandle handle = ResizeHandle.Top; handle <=ResizeHandle.BottomRight; handle++)
				{
					Rectangle rect = HandleRect(handle);
					if (rect.Contains(pt))
						return handle;
				}
			}
			if (Zoomed(_selection).Contains(pt))
				return ResizeHandle.Inner;
			return ResizeHandle.None;
		}
        
        public void MouseDown(MouseEventArgs e)
        {
            // Presses are ignored while the player is dragging its split line.
            if (_target.SplitLineDrag)
                return;

            // Capture keeps move and up messages coming when the pointer leaves the control. It is
            // taken for any button and any position, and MouseUp releases it.
            _target.HostControl.Capture = true;
            if (e.Button == MouseButtons.Left)
            {
                Rectangle rect = _target.RenderRect;
                if (rect.Contains(e.Location))
                {
                    // The press point is kept in video pixels for delta maths. The offset copy
                    // below is in zoomed screen pixels, as HitTest needs.
                    _point_down = PointToRenderRect(e.Location);
                    Point point = e.Location;
                    rect = _target.RenderRect;

                    point.Offset(-rect.X, -_target.RenderRect.Y);
                    _handleClicked = HitTest(point);

                    // Starts a new zero-size selection at the press point, dropping the old one,
                    // only when the press missed every handle and ResizeDragging is on.
                    if (_handleClicked == ResizeHandle.None && ResizeDragging)
                    {
                        _selection_down = new Rectangle(_point_down, Size.Empty);

                        _handleClicked = ResizeHandle.Dragging;
                        _selection = Rectangle.Empty;
                        _selectionChanged = true;
                    }
                    else
                        _selection_down = _selection;
                    if (_handleClicked != ResizeHandle.None)
                    {
                        // Turns off player scrolling while a handle is grabbed; MouseUp turns it
                        // back on.
                        _target.MouseScroll = false;
                    }
                    if (SelectionChanging != null)
                        SelectionChanging(this, null);
                }
            }
        }

		/// <summary>
		/// Removes the render-rect origin and divides by zoom, truncating: X=150 with Left=50 at
		/// zoom 2 gives 50.
		/// </summary>
		Point PointToRenderRect(Point point)
		{
			Point result = new Point();
            result.X = (int)(((double)point.X - (double)_target.RenderRect.Left) / Zoom.X);
            result.Y = (int)(((double)point.Y - (double)_target.RenderRect.Top) / Zoom.Y);
			return result;
		}
        
        /// <summary>
        /// Runs on every move, even with no button down, so the cursor always updates. Without a
        /// grabbed handle the switch matches nothing, but the clamp below still runs.
        /// </summary>
        public void MouseMove(MouseEventArgs e)
		{
			SetCursor(e.Location);
			Point point = PointToRenderRect(e.Location);
			int deltaX = point.X - _point_down.X;
			int deltaY = point.Y - _point_down.Y;
			Rectangle sel_prev = _selection;
			if (_handleClicked != ResizeHandle.None)
			{
				_selection = _selection_down;
			}
			switch(_handleClicked)
			{
				// The snapshot has zero size at the press point. Absolute deltas grow the size and
				// negative deltas move the origin, so the rectangle spans both points in any
				// direction. Pressing at (100,100) and moving to (80,130) gives (80,100,20,30).
				case ResizeHandle.Dragging:
				{
					_selection.Width+=Math.Abs(deltaX);
					_selection.Height+=Math.Abs(deltaY);
					if(deltaX < 0)
						_selection.X+=deltaX;
					if(deltaY < 0)
						_selection.Y+=deltaY;
					break;
				}
				case ResizeHandle.Inner:
				{
					if (QuickResizing)
					{
						// The size grows by 1.5 times the pointer offset: width 100 with deltaX 10
						// gives 115, then CorrectAspect adjusts it.
						int width = (int)(_selection.Width+1.5f*deltaX);
						int height = (int)(_selection.Height+1.5f*deltaY);
						Size sz = CorrectAspect(new Size(width,height));
						_selection.Width = sz.Width;
						_selection.Height = sz.Height;
					}
					else
						_selection.Offset(deltaX,deltaY);
					break;
				}
				case ResizeHandle.Top:
				{
					Size sz = CorrectAspect(new Size(_selection.Width,_selection.Height-deltaY));
					// The bottom edge stays fixed: Y becomes the old bottom minus the corrected
					// height.
					_selection.Y = _selection.Y + _selection.Height - sz.Height;
					_selection.Height = sz.Height;
					break;
				}
				case ResizeHandle.Left:
				{
					Size sz = CorrectAspect(new Size(_selection.Width-deltaX,_selection.Height));
					
					_selection.X = _selection.X + _selection.Width - sz.Width;
					_selection.Width = sz.Width;
					break;
				}
				case ResizeHandle.Bottom:
				{
					Size sz = CorrectAspect(new Size(_selection.Width,_selection.Height+deltaY));
					_selection.Height = sz.Height;
					break;
				}
				case ResizeHandle.Right:
				{
					Size sz = CorrectAspect(new Size(_selection.Width+deltaX,_selection.Height));
					_selection.Width = sz.Width;
					break;
				}
				case ResizeHandle.TopLeft:
				{
					// The far corner stays fixed on both axes, in the same way as the Top and Left
					// cases.
					Size sz = CorrectAspect(new Size(_selection.Width-deltaX,_selection.Height-deltaY));
					
					_selection.X = _selection.X + _selection.Width - sz.Width;
					_selection.Width = sz.Width;
					_selection.Y = _selection.Y + _selection.Height - sz.Height;
					_selection.Height = sz.Height;
					break;
				}
				case ResizeHandle.TopRight:
				{
					Size sz = CorrectAspect(new Size(_selection.Width+deltaX,_selection.Height-deltaY));
					
					_selection.Width = sz.Width;
					_selection.Y = _selection.Y + _selection.Height - sz.Height;
					_selection.Height = sz.Height;
					break;
				}
				case ResizeHandle.BottomLeft:
				{
					Size sz = CorrectAspect(new Size(_selection.Width-deltaX,_selection.Height+deltaY));
					
					_selection.X = _selection.X + _selection.Width - sz.Width;
					_selection.Width = sz.Width;
					_selection.Height = sz.Height;
					break;
				}
				case ResizeHandle.BottomRight:
				{
					Size sz = CorrectAspect(new Size(_selection.Width+deltaX,_selection.Height+deltaY));
					
					_selection.Width = sz.Width;
					_selection.Height = sz.Height;
					break;
				}

			}
            // Clamps after every move, even when nothing is grabbed.
            CorrectPosAndSize();
			// Only changes made during a drag are reported; a clamp with no handle grabbed changes
			// the selection silently.
			if (_selection != sel_prev && _handleClicked != ResizeHandle.None)
			{
				_selectionChanged = true;
				if (SelectionChanging != null)
					SelectionChanging(this,null);
			}
		}

		/// <summary>
		/// Clamps the selection on request, for example after Selection was set or the video size
		/// changed. It raises only SelectionChanging, but sets the flag so the next MouseUp raises
		/// SelectionChanged.
		/// </summary>
		public void CorrectSelection()
		{
			Rectangle sel_prev = _selection;
			CorrectPosAndSize();
			if (_selection != sel_prev)
			{
				_selectionChanged = true;
				if (SelectionChanging != null)
					SelectionChanging(this,null);
			}
		}

		private void CorrectPosAndSize()
		{
            // Does nothing while inactive, so a selection set then stays unclamped.
            if (!this.Active)
                return;
            // A negative X shortens the width by the overflow and pins X at 0. With X=-10 and
            // width 100 the result is X=0 and width 90.
            if (_selection.Left < 0)
            {
                _selection.Width += _selection.Left;
                _selection.X = 0;
            }
            else if (_selection.Left > VideoSize.Width - MinSelectionSize.Width)
            {
                _selection.X = VideoSize.Width - MinSelectionSize.Width;
            }
            if (_selection.Right < MinSelectionSize.Width)
            {
                _selection.Width = MinSelectionSize.Width;
            }
            else if (_selection.Right > VideoSize.Width)
            {
                _selection.Width = VideoSize.Width - _selection.Left;
            }
            if (_selection.Top < 0)
            {
                _selection.Height += _selection.Top;
                _selection.Y = 0;
            }
            else if (_selection.Top > VideoSize.Height - MinSelectionSize.Height)
            {
                _selection.Y = VideoSize.Height - MinSelectionSize.Height;
            }
            // When the bottom is above the minimum height, the height is set to the minimum and
            // the lower-bound clamp is skipped.
            if (_selection.Bottom < MinSelectionSize.Height)
            {
                _selection.Height = MinSelectionSize.Height;
                return;
            }
            if (_selection.Bottom > VideoSize.Height)
            {
                _selection.Height = VideoSize.Height - _selection.Top;
            }
		}

        public void SetCursor(Point Location)
		{
			Point Point = Location;
			ResizeHandle Handle;
			Cursor cursor;
            bool capture;
            Rectangle rect = _target.RenderRect;
			Point.Offset(-rect.X,-_target.RenderRect.Y);
			// During a drag the grabbed handle sets the cursor, so it doesn't change when the
			// pointer slips off the handle.
			Handle = _handleClicked;
			if (Handle == ResizeHandle.None)
				Handle = HitTest(Point);

            cursor = Cursors.Default;
            capture = true;

            switch (Handle)
			{
				case ResizeHandle.None:
					if (ResizeDragging)
				    {
						cursor = Cursors.Cross;
				    }
				    else
				    {
					    // Outside the selection with ResizeDragging off, the player's
					    // CaptureCursor is cleared and the host cursor is left as it is.
					    capture = false;
				    }
					break;
				case ResizeHandle.Inner:
					cursor = QuickResizing ? Cursors.SizeNWSE : Cursors.SizeAll;
					break;
				case ResizeHandle.Top:
				case ResizeHandle.Bottom:
					cursor = Cursors.SizeNS;
					break;
				case ResizeHandle.Left:
				case ResizeHandle.Right:
					cursor = Cursors.SizeWE;
					break;
				case ResizeHandle.TopLeft:
				case ResizeHandle.BottomRight:
					cursor = Cursors.SizeNWSE;
					break;
				case ResizeHandle.TopRight:
				case ResizeHandle.BottomLeft:
					cursor = Cursors.SizeNESW;
					break;
			}
            _target.CaptureCursor = capture;
            if (capture)
            {
                _target.HostControl.Cursor = cursor;
            }
		}

		/// <summary>
		/// Width is clamped to the range from minimum width to video width. With an Aspect, the
		/// height bounds come from those width bounds divided by Aspect, which also keeps a width
		/// derived from the height within the video. The requested size then picks the side that
		/// sets the other: with Aspect 2, (300,100) has ratio 3, so the height becomes 150, and
		/// (100,100) has ratio 1, so the width becomes 200.
		/// </summary>
		Size CorrectAspect(Size size)
		{
			Size result = size;
            if (result.Width<MinSelectionSize.Width)
                result.Width = MinSelectionSize.Width;
            if (result.Width > VideoSize.Width)
            {
                result.Width = VideoSize.Width;
            }
            if (Aspect != 0)
			{
                if (result.Height < MinSelectionSize.Width / Aspect)
                {
                    result.Height = (int)(MinSelectionSize.Width / Aspect);
                }
                if (result.Height > VideoSize.Width / Aspect)
                {
                    result.Height = (int)(VideoSize.Width / Aspect);
                }
            }
            else
            {
                if (result.Height < MinSelectionSize.Height)
                {
                    result.Height = MinSelectionSize.Height;
                }
                if (result.Height > VideoSize.Height)
                {
                    result.Height = VideoSize.Height;
                }
            }
			if (Aspect != 0)
			{
                // The ratio is taken from the unclamped request, not from the clamped result.
                double cur_aspect = (double)size.Width / (double)size.Height;
                if (cur_aspect > Aspect)
                {
                    result.Height = (int)(result.Width / Aspect);
                }
                else
                {
                    result.Width = (int)(result.Height * Aspect);
                }
			}
			return result;
		}
		
		/// <summary>
		/// Runs for any button. A changed selection smaller than the minimum on either axis is
		/// dropped before SelectionChanged is raised.
		/// </summary>
		public void MouseUp(MouseEventArgs e)
		{
				_handleClicked = ResizeHandle.None;
				if (_selectionChanged)
				{
					if (_selection.Width < MinSelectionSize.Width || 
                        _selection.Height < MinSelectionSize.Height)
					{
						_selection = Rectangle.Empty;
					}
					if (SelectionChanged != null)
						SelectionChanged(this,null);
					_selectionChanged = false;
				}
				_target.MouseScroll = true;
			_target.HostControl.Capture = false;
		}

        /// <summary>
        /// Maps a rectangle in a frame of refSize to the same area after rotating the frame by the
        /// angle, swapping width and height for 90 and 270. With refSize 640x480 and rect
        /// (10,20,100,50), 90 gives (20,530,50,100). Any other angle returns an empty rectangle.
        /// </summary>
        public static Rectangle RotateRect(Rectangle rect, Size refSize, int angle)
        {
            Rectangle result = new Rectangle();
		
            switch (angle)
            {
                case 0:
                case 360:
                    result = rect;
                    break;

                case 90:
                {
                    result.Y = refSize.Width - rect.Right;
                    result.X = rect.Top;
                    result.Width = rect.Height;
                    result.Height = rect.Width;
                    break;
                }
                case 180:
                {
                    result.Y = refSize.Height - rect.Bottom;
                    result.X = refSize.Width - rect.Right;
                    result.Width = rect.Width;
                    result.Height = rect.Height;
                    break;
                }
                case 270:
                {
                    result.Y = rect.Left;
                    result.X = refSize.Height - rect.Bottom;
                    result.Width = rect.Height;
                    result.Height = rect.Width;
                    break;
                }
            }

            return result;
        }

		#region Zoom

		/// <summary>
		/// Clears the selection without raising any event.
		/// </summary>
		internal void Reset()
		{
			_selection = Rectangle.Empty;
		}

		internal void UnlockZoom()
		{
			_lockZoom = false;
		}

		/// <summary>
		/// Clamping uses the given size until UnlockZoom is called; zoom and hit-testing still
		/// follow the player.
		/// </summary>
		internal void LockZoom(Size size)
		{
			_lockZoom = true;
			_lockVideoSize = size;
		}

		#endregion
	}
}
