/*
 * Keeps a rectangle selection over a video player's host control, stored in unzoomed video pixels,
 * and lets the user draw, move or resize it with the mouse. Screen points are turned into video
 * coordinates by subtracting the render rectangle origin and dividing by the zoom; painting and
 * hit testing scale the selection back up. MouseDown records the start point, a copy of the
 * selection and which part was hit. Each MouseMove rebuilds the selection from that copy plus the
 * total mouse delta, keeps it inside the video size and raises SelectionChanging. MouseUp ends the
 * drag, empties selections below the minimum size and raises SelectionChanged.
 */
using System;
using System.Drawing;
using DraneNia.Player;
using System.Windows.Forms;

namespace DrareLio
{
	
	class SelectTool
	{
		/// <summary>
		/// Side of each square corner handle; HandleRect subtracts 2, so the 5-pixel square is
		/// centred on the corner point.
		/// </summary>
		int handleSize = 5;
		private Rectangle _selection;
		/// <summary>
		/// Copy of the selection taken at mouse down. The deltas in MouseMove are measured from
		/// _point_down, so they must be applied to this copy; applying them to the current
		/// selection would add them again on every move.
		/// </summary>
		private Rectangle _selection_down;
		/// <summary>
		/// Stays None between drags, so MouseMove leaves the selection alone when no button drag is
		/// in progress.
		/// </summary>
		private ResizeHandle _handleClicked;

		
		/// <summary>
		/// Drag start in video coordinates, not control pixels.
		/// </summary>
		private Point _point_down;
		private Player _target;

		/// <summary>
		/// While _lockZoom is set, VideoSize returns this size instead of the player's, which
		/// changes the bounds used by clamping and CorrectAspect.
		/// </summary>
		private Size _lockVideoSize = Size.Empty;
		private bool _lockZoom;

		public event EventHandler SelectionChanging;

		public event EventHandler SelectionChanged;

		/// <summary>
		/// Controls both whether the corner handles are drawn and whether HitTest checks them.
		/// </summary>
		public bool ResizeHandles = true;
		public bool Active = true;

		/// <summary>
		/// Width divided by height; 0 lets width and height change independently.
		/// </summary>
		public double Aspect;
		/// <summary>
		/// When set, a click outside the selection starts a new one, and the cursor shows a cross
		/// there.
		/// </summary>
		public bool ResizeDragging;
		/// <summary>
		/// When set, dragging inside the selection resizes it from the top-left corner instead of
		/// moving it.
		/// </summary>
		public bool QuickResizing;

		public Size MinSelectionSize = new Size(16, 16);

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
				return new PointF((float)_target.Zoom, (float)_target.Zoom);
			}
		}

		Size VideoSize
		{
			get
			{
				if (_lockZoom)
					return _lockVideoSize;
				else
					return _target.VideoSize;
			}
		}

		void _targetControl_MouseMove(object sender, MouseEventArgs e)
		{
			if (Active)
				MouseMove(e);
		}

		void _targetControl_MouseUp(object sender, MouseEventArgs e)
		{
			if (Active)
				MouseUp(e);
		}

		void _targetControl_MouseDown(object sender, MouseEventArgs e)
		{
			if (Active)
				MouseDown(e);
		}

		private bool _selectionChanged = false;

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
		/// Rounds to the nearest pixel with +0.5, e.g. X=3 at zoom 1.5 gives 4.5+0.5 = 5. UnZoomed
		/// truncates instead, so 5 gives back 3.
		/// </summary>
		Rectangle Zoomed(Rectangle rect)
		{
			return new Rectangle(
				(int)(rect.X * Zoom.X + 0.5),
				(int)(rect.Y * Zoom.Y + 0.5),
				(int)(rect.Width * Zoom.X + 0.5),
				(int)(rect.Height * Zoom.Y + 0.5));
		}

		Rectangle UnZoomed(Rectangle rect)
		{
			return new Rectangle(
				(int)(rect.X / Zoom.X),
				(int)(rect.Y / Zoom.Y),
				(int)(rect.Width / Zoom.X),
				(int)(rect.Height / Zoom.Y));
		}

		Rectangle HandleRect(ResizeHandle resizeHandle)
		{
			Rectangle rect = Zoomed(_selection);
			return HandleRect(resizeHandle, rect);
		}

		/// <summary>
		/// Takes a selection already zoomed and relative to the render rectangle; any value other
		/// than the four corners, such as Inner, throws.
		/// </summary>
		Rectangle HandleRect(ResizeHandle resizeHandle, Rectangle zsel)
	    {
			switch (resizeHandle)
			{
				case ResizeHandle.TopLeft: return HandleRect(zsel.Left, zsel.Top);
				case ResizeHandle.TopRight: return HandleRect(zsel.Right, zsel.Top);
				case ResizeHandle.BottomLeft: return HandleRect(zsel.Left, zsel.Bottom);
				case ResizeHandle.BottomRight: return HandleRect(zsel.Right, zsel.Bottom);
				default:
					string strMsg = Localization.useString("strLocInvalidHandle");
					throw(new Exception(strMsg));
			}
		}

		Rectangle HandleRect(int X, int Y)
		{
			return new Rectangle(X - 2, Y - 2, handleSize, handleSize);
		}

		/// <summary>
		/// Draws in render-rect-relative coordinates, the same space HitTest uses. The black copy
		/// shifted by one pixel sits under the white dotted frame, so the frame stays visible on
		/// both light and dark video.
		/// </summary>
		public void Paint(Graphics graphics)
		{
			if (!_selection.IsEmpty)
			{
				// black outline
				Rectangle rect = Zoomed(_selection);
				rect.Offset(1, 1);
				DrawSelection(graphics, rect, Color.Black);

				// dashed line selection
				rect = Zoomed(_selection);
				DrawSelection(graphics, rect, Color.White);
			}
		}

		private void DrawSelection(Graphics graphics, Rectangle rect, Color color)
		{
			
			Pen penFrame = new Pen(color, 1.0f);
			penFrame.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

			graphics.DrawRectangle(penFrame, rect);
			

			if (ResizeHandles)
			{
				SolidBrush brushHandle = new SolidBrush(color);
                
				// corners
				for (ResizeHandle handle = ResizeHandle.TopLeft; handle <= ResizeHandle.BottomRight; handle++)
					graphics.FillRectangle(brushHandle, HandleRect(handle, rect));
			}
		}

		/// <summary>
		/// Expects a point relative to the render rectangle. Corners are tested before the
		/// interior, so a click on a handle inside the selection resizes rather than moves.
		/// </summary>
		ResizeHandle HitTest(Point pt)
		{
			if (ResizeHandles)
			{
				// test corner handles
				for (ResizeHandle handle = ResizeHandle.TopLeft; handle <= ResizeHandle.BottomRight; handle++)
				{
					Rectangle r = HandleRect(handle);
					if (r.Contains(pt))
						return handle;
				}
			}

			// inner selection
			if (Zoomed(_selection).Contains(pt))
				return ResizeHandle.Inner;

			return ResizeHandle.None;
		}

		public void MouseDown(MouseEventArgs e)
		{
			// A split-line drag on the player takes priority, so no selection drag starts.
			if (_target.SplitLineDrag)
				return;

			if (e.Button == MouseButtons.Left)
			{
				if (_target.RenderRect.Contains(e.Location))
				{
					// grab the start of this drag
					_point_down = PointToRenderRect(e.Location);
                    
					// save before clicking
					Point pt = e.Location;
					pt.Offset(-_target.RenderRect.X, -_target.RenderRect.Y);
					_handleClicked = HitTest(pt);

					// A new selection starts as a zero-size rectangle at the click point and grows
					// in MouseMove.
					if (_handleClicked == ResizeHandle.None && ResizeDragging)
					{
						// whole new selection
						_selection_down = new Rectangle(_point_down, Size.Empty);
						_handleClicked = ResizeHandle.Dragging;
						_selection = Rectangle.Empty;
						_selectionChanged = true;
					}
					else
						_selection_down = _selection;

					// Player scrolling is turned off for the whole drag; MouseUp turns it back on.
					if (_handleClicked != ResizeHandle.None)
						_target.MouseScroll = false;

					if (SelectionChanging != null)
						SelectionChanging(this, null);
				}
			}
		}

		/// <summary>
		/// E.g. RenderRect.Left 100, zoom 2, X 150 gives (150-100)/2 = 25.
		/// </summary>
		Point PointToRenderRect(Point point)
		{
			return new Point()
			{
				X = (int)((point.X - _target.RenderRect.Left) / Zoom.X),
				Y = (int)((point.Y - _target.RenderRect.Top) / Zoom.Y),
			};
		}

		public void MouseMove(MouseEventArgs e)
		{
			SetCursor(e.Location);

			Point point = PointToRenderRect(e.Location);

			int dx = point.X - _point_down.X;
			int dy = point.Y - _point_down.Y;

			Rectangle _last_selection = _selection;


			if (_handleClicked != ResizeHandle.None)
				_selection = _selection_down;

			Size size;
			switch (_handleClicked)
			{
				// The start point stays fixed and the rectangle grows by the absolute delta,
				// moving its origin when the delta is negative. From (10,10) to (4,20): dx -6, dy
				// 10 gives X 4, width 6, Y 10, height 10.
				case ResizeHandle.Dragging:
					_selection.Width += Math.Abs(dx);
					_selection.Height += Math.Abs(dy);
					if (dx < 0) _selection.X += dx;
					if (dy < 0) _selection.Y += dy;

					break;

				case ResizeHandle.Inner:
                    if (QuickResizing)
                    {
                        // Width and height grow by 1.5 times the delta, e.g. width 100 with dx 10
                        // gives 115; the top-left corner does not move.
                        int x = (int)(_selection.Width + 1.5f * dx);
                        int y = (int)(_selection.Height + 1.5f * dy);
                        size = CorrectAspect(new Size(x,y));
                        _selection.Width = size.Width;
                        _selection.Height = size.Height;
                    }
                    else
					    _selection.Offset(dx, dy);
					break;

				case ResizeHandle.TopLeft:
					// Shifting X and Y by the size difference keeps the opposite corner fixed:
					// width 50 at X 20 with dx 10 gives width 40 and X 30, so Right stays 70.
					size = CorrectAspect(new Size(_selection.Width - dx, _selection.Height - dy));
					_selection.X += _selection.Width - size.Width;
					_selection.Width = size.Width;
					_selection.Y += _selection.Height - size.Height;
					_selection.Height = size.Height;
					break;

				case ResizeHandle.TopRight:
					size = CorrectAspect(new Size(_selection.Width + dx, _selection.Height - dy));
					_selection.Width = size.Width;
					_selection.Y += _selection.Height - size.Height;
					_selection.Height = size.Height;
					break;

				case ResizeHandle.BottomLeft:
					size = CorrectAspect(new Size(_selection.Width - dx, _selection.Height + dy));
					_selection.X += _selection.Width - size.Width;
					_selection.Width = size.Width;
					_selection.Height = size.Height;
					break;

				case ResizeHandle.BottomRight:
					size = CorrectAspect(new Size(_selection.Width + dx, _selection.Height + dy));
					_selection.Width = size.Width;
					_selection.Height = size.Height;
					break;
			}

			// Out of bounds, the axis goes back to its value from the previous move instead of
			// being cut to the edge, so the rectangle stops where it last fit.
			if (_selection.Left < 0 || _selection.Right > VideoSize.Width)
			{
				_selection.X = _last_selection.X;
				_selection.Width = _last_selection.Width;
			}

			if (_selection.Top < 0 || _selection.Bottom > VideoSize.Height)
			{
				_selection.Y = _last_selection.Y;
				_selection.Height = _last_selection.Height;
			}

			// Fires only while a drag is active and the selection differs from its mouse-down
			// copy.
			if (_selection != _selection_down && _handleClicked != ResizeHandle.None)
			{
				_selectionChanged = true;
				if (SelectionChanging != null)
					SelectionChanging(this, null);
			}
		}

		public void SetCursor(Point Location)
		{
			// save before clicking
			Point pt = Location;
			pt.Offset(-_target.RenderRect.X, -_target.RenderRect.Y);

			ResizeHandle resizeHandle = _handleClicked;

			if (resizeHandle == ResizeHandle.None)
				resizeHandle = HitTest(pt);

			Cursor _cursor = Cursors.Default;
			bool capture = true;
			// Dragging has no case here, so a new selection shows the default cursor while capture
			// stays on.
			switch (resizeHandle)
			{
				case ResizeHandle.None:
					if (ResizeDragging)
						_cursor = Cursors.Cross;
					else
						capture = false;
					break;

				case ResizeHandle.Inner:
					_cursor = (QuickResizing ? Cursors.SizeNWSE : Cursors.SizeAll);
					break;

				case ResizeHandle.TopLeft:
				case ResizeHandle.BottomRight:
					_cursor = Cursors.SizeNWSE;
					break;

				case ResizeHandle.TopRight:
				case ResizeHandle.BottomLeft:
					_cursor = Cursors.SizeNESW;
					break;
			}
			_target.CaptureCursor = capture;
			if (capture)
				_target.HostControl.Cursor = _cursor;
		}

		/// <summary>
		/// Width is limited to between the minimum and the video width. With Aspect set, height is
		/// limited by those widths divided by Aspect, then the axis that is too small for the
		/// requested ratio is recalculated. Aspect 2: 100x30 has ratio 3.33, so height becomes 50;
		/// 60x40 has ratio 1.5, so width becomes 80.
		/// </summary>
		Size CorrectAspect(Size size)
		{
			Size rc = size;

			if (rc.Width < MinSelectionSize.Width)
				rc.Width = MinSelectionSize.Width;

			if (rc.Width > VideoSize.Width)
				rc.Width = VideoSize.Width;

			if (Aspect != 0)
			{
				if (rc.Height < (int)(MinSelectionSize.Width / Aspect))
					rc.Height = (int)(MinSelectionSize.Width / Aspect);

				if (rc.Height > (int)(VideoSize.Width / Aspect))
					rc.Height = (int)(VideoSize.Width / Aspect);
			}
			else
			{
				if (rc.Height < MinSelectionSize.Height)
					rc.Height = MinSelectionSize.Height;

				if (rc.Height > VideoSize.Height)
					rc.Height = VideoSize.Height;
			}

			// enforce aspect ratio
			if (Aspect != 0)
			{
				double aspect = (double)size.Width / size.Height;

				if (aspect > Aspect)
					// use width
					rc.Height = (int)(rc.Width / Aspect);
				else
					// use height
					rc.Width = (int)(rc.Height * Aspect);
			}

			return rc;
		}

		public void MouseUp(MouseEventArgs e)
		{
			_handleClicked = ResizeHandle.None;

			if (_selectionChanged)
			{
				// A selection below the minimum size is emptied, and SelectionChanged is still
				// raised.
				if (_selection.Width < MinSelectionSize.Width || _selection.Height < MinSelectionSize.Height)
					_selection = Rectangle.Empty;

				if (SelectionChanged != null)
					SelectionChanged(this, null);

				_selectionChanged = false;
			}

			_target.MouseScroll = true;
		}

		private enum ResizeHandle {
			None,
			Inner,
			TopLeft,
			TopRight,
			BottomLeft,
			BottomRight,
			Dragging
		}

		/// <summary>
		/// Maps rect into the frame rotated by angle, where refSize is the frame size before
		/// rotation; angles other than 0, 90, 180, 270 and 360 give an empty rectangle. At 90,
		/// (10,20,30,40) in 200x100 becomes X 20, Y 200-40 = 160, width 40, height 30.
		/// </summary>
		public static Rectangle RotateRect(Rectangle rect, Size refSize, int angle)
		{
			Rectangle rc = new Rectangle();
			switch (angle)
			{
				case 0:
				case 360:
					rc = rect;
					break;
				case 90:
					rc.Y = refSize.Width - rect.Right;
					rc.X = rect.Top;
					rc.Width = rect.Height;
					rc.Height = rect.Width;
					break;
				case 180:
					rc.Y = refSize.Height - rect.Bottom;
					rc.X = refSize.Width - rect.Right;
					rc.Width = rect.Width;
					rc.Height = rect.Height;
					break;
				case 270:
					rc.Y = rect.Left;
					rc.X = refSize.Height - rect.Bottom;
					rc.Width = rect.Height;
					rc.Height = rect.Width;
					break;
			}
			return rc;
		}

		/// <summary>
		/// Clears the selection without raising either event.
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
		/// Only the size used for bounds is fixed; Zoom still reads the player's current value.
		/// </summary>
		internal void LockZoom(Size size)
		{
			_lockZoom = true;
			_lockVideoSize = size;
		}
	}
}
