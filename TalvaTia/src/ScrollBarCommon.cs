/*
 * Implements a skinnable, fully user-painted scroll bar that wraps another control and passes that
 * control's handle and type to ScrollBarBase.ShowScrollBar with false. It draws itself from
 * bitmaps: end arrow images, a tiled track, and a thumb built from a top piece, a tiled middle
 * with a centred grip, and a bottom piece. Mouse input sets a Normal/Over/Down state for each of
 * those parts, and each state picks the bitmap painted for that part. A change in position is not
 * applied directly: it is posted to the parent window as a WM_VSCROLL or WM_HSCROLL message with
 * SB_THUMBPOSITION. One timer repeats arrow steps while a button is held and follows thumb drags.
 * All geometry is recomputed from size, value, range and images on every read, along the axis that
 * orientation selects.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TalvaTia {
	public class ScrollBarCommon : ScrollBarBase {
		/// <summary>
		/// Chooses the axis for every size and position property below; Vertical measures along
		/// Height, Horizontal along Width.
		/// </summary>
		protected SrollBarOrientation orientation = SrollBarOrientation.Vertical;

		/// <summary>
		/// Repeat period of the held-button timer. OnMouseDown sets the first delay to
		/// SystemInformation.MouseHoverTime, and the first tick puts this value back, so a held
		/// arrow waits once and then steps every 40 ms.
		/// </summary>
		private int mousePressedIntervalInMS = 40;
		private Timer timerMousePressed = new Timer();
		/// <summary>
		/// Thumb leading-edge position taken when a thumb drag starts. Each tick adds the mouse
		/// travel to it.
		/// </summary>
		private int scrlrPos;
		/// <summary>
		/// Mouse coordinate along the axis, taken when the drag starts. It is in screen
		/// coordinates, like every later MouseLocation read, so only the difference counts.
		/// </summary>
		private int mousePos;
		/// <summary>
		/// Guards against a tick running while an earlier tick is still in progress.
		/// </summary>
		private bool timerMousePressedBusy;

		/// <summary>
		/// Gap added past each arrow image. It counts fully at the leading end and less one pixel
		/// at the trailing end.
		/// </summary>
		private int _scrollerOffset;

		public ScrollBarCommon(Control control)
			: base(control) {
			ScrollBarBase.ShowScrollBar(_handle, _type, false);

			// The interval is set before the handler is attached, so the first Start runs at the
			// repeat rate unless OnMouseDown changes it.
			timerMousePressed.Interval = mousePressedIntervalInMS;
			timerMousePressed.Tick += timerMousePressed_Tick;

			// Double buffering together with UserPaint and AllPaintingInWmPaint means OnPaint
			// draws the whole surface, including the background.
			DoubleBuffered = true;
			SetStyle(ControlStyles.UserPaint | ControlStyles.UserMouse | ControlStyles.AllPaintingInWmPaint, true);
		}

		/// <summary>
		/// Hands the held-button timer to the base class.
		/// </summary>
		protected override Timer GetTimer() {
			return timerMousePressed;
		}

		/// <summary>
		/// Each tick turns the part currently held Down into a new value and posts it. When no part
		/// is Down, the timer stops itself. That is how it ends after OnMouseLeave or
		/// NormalizeButons clears the states.
		/// </summary>
		private void timerMousePressed_Tick(object sender, EventArgs e) {
			if(timerMousePressedBusy)
				return;
			timerMousePressedBusy = true;
			// Drops the longer first-press delay that OnMouseDown set, so later ticks repeat at
			// mousePressedIntervalInMS.
			if(timerMousePressed.Interval != mousePressedIntervalInMS)
				timerMousePressed.Interval = mousePressedIntervalInMS;
			int newValue = Value;
			int oldValue = newValue;
			// The thumb-middle check must come before the thumb top and bottom checks. Pressing
			// the middle sets all three thumb parts to Down through SetStateMid, so a drag would
			// otherwise step by SmallChange.
			if(stateBarTop == WelvifenButtonState.Down)
				newValue -= SmallChange;
			else if(stateBarBottom == WelvifenButtonState.Down)
				newValue += SmallChange;
			else if(stateScrollerMid == WelvifenButtonState.Down) {
				// New thumb position equals the thumb position at drag start plus the distance the
				// mouse has moved since then.
				int loc = MouseLocation;
				int dif = loc - mousePos;
				int y = scrlrPos + dif;
				int topOff = _image_ScrollTop == null ? 0 : imageScrollTopDimension + _scrollerOffset;
				// The length the thumb gained over its proportional size is subtracted from the
				// track length. Example: bar 201, proportional thumb 10, minimum thumb 50 gives a
				// divisor of 201 - 40 = 161.
				int divisior = barDimension - (scrollerDimension - scrollerCalculatedDimension);
				if(divisior != 0) {
					// Maps the thumb offset back to a value, the inverse of scrollerTopLeftPos.
					// Example: y 116, topOff 16, range 1000, divisor 200 gives 100 * 1000 / 200 =
					// 500.
					int calc = (int)Math.Round((double)((y - topOff) * (Maximum - Minimum)) / (double)(divisior));
					if(newValue != calc)
						newValue = calc;
				}
			} else if(stateScrollerTop == WelvifenButtonState.Down)
				newValue -= SmallChange;
			else if(stateScrollerBottom == WelvifenButtonState.Down)
				newValue += SmallChange;
			else
				timerMousePressed.Stop();
			// A message is posted only when the value would change, so a still mouse during a drag
			// sends nothing.
			if(oldValue != newValue)
				PostScrollMessage(newValue);
			timerMousePressedBusy = false;
		}

		/// <summary>
		/// Packs the value into the high word of wParam and SB_THUMBPOSITION into the low word, as
		/// WM_VSCROLL and WM_HSCROLL expect. Example: 500 becomes 500 &lt;&lt; 16 plus the command
		/// code. This method does not change Value itself.
		/// </summary>
		private void PostScrollMessage(int newValue) {
			int wParam = (newValue << 16) + (int)WelvifenWin32APIs.ScrollBarCommands.SB_THUMBPOSITION;
			// Orientation picks the message, so a horizontal bar reports to the parent as
			// WM_HSCROLL.
			uint msg = (uint)((orientation == SrollBarOrientation.Vertical) ? WelvifenWin32APIs.WindowsMessages.WM_VSCROLL : WelvifenWin32APIs.WindowsMessages.WM_HSCROLL);
			WelvifenWin32APIs.PostMessage(_parentHandle, msg, wParam, 0);
		}

		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new System.Drawing.Size MinimumSize {
			get {
				// Smallest length that still fits both arrows, both offsets and the minimum thumb.
				// This is one pixel short of the plain sum, matching the -1 in barDimension.
				int size = scrollerMinDimension + imageScrollTopDimension + imageScrollBottomDimension + 2 * _scrollerOffset - 1;
				return orientation == SrollBarOrientation.Vertical ? new System.Drawing.Size(Width, size) : new System.Drawing.Size(size, Height);
			}
		}

		/// <summary>
		/// Changing the offset does not invalidate the control; the new gap shows at the next
		/// repaint.
		/// </summary>
		public int ScrollerOffset {
			get {
				return _scrollerOffset;
			}
			set {
				_scrollerOffset = value;
			}
		}

		/// <summary>
		/// Track length between the arrow images and their offsets. Example: Height 232, both
		/// arrows 16, offset 0 gives topOff 16, bottomOff 15, bar 201. A missing arrow image adds
		/// no offset at that end.
		/// </summary>
		private int barDimension {
			get {
				int topOff = _image_ScrollTop == null ? 0 : imageScrollTopDimension + _scrollerOffset;
				int bottomOff = _image_ScrollBottom == null ? 0 : imageScrollBottomDimension + _scrollerOffset - 1;
				return orientation == SrollBarOrientation.Vertical ? (Height - topOff - bottomOff) : (Width - topOff - bottomOff);
			}
		}

		/// <summary>
		/// Reads pass straight to the base. Writes go through SetValue for clamping and an
		/// immediate repaint.
		/// </summary>
		public override int Value {
			get {
				return base.Value;
			}
			set {
				SetValue(value);
			}
		}

		private bool _scrollOnMouseWheel = true;
		/// <summary>
		/// OnMouseWheel checks this and does nothing further when it is false.
		/// </summary>
		public bool ScrollOnMouseWheel {
			get {
				return _scrollOnMouseWheel;
			}
			set {
				_scrollOnMouseWheel = value;
			}
		}

		private bool _autoLargeChange = true;
		public bool AutoLargeChange {
			get {
				return _autoLargeChange;
			}
			set {
				// Calling PageChanged at once re-derives LargeChange from PageSize when auto mode
				// is being switched on.
				_autoLargeChange = value;
				PageChanged();
			}
		}

		private int _largeChange = 50;
		/// <summary>
		/// While AutoLargeChange is true, a value written here is ignored and PageSize is kept.
		/// </summary>
		public int LargeChange {
			get {
				return _largeChange;
			}
			set {
				SetLargeChange(value);
			}
		}

		private int _smallChange = 10;
		/// <summary>
		/// Step used by the arrow buttons, the thumb end pieces and their timer repeats.
		/// </summary>
		public int SmallChange {
			get {
				return _smallChange;
			}
			set {
				_smallChange = value;
			}
		}

		/// <summary>
		/// Clamps to Minimum and to Maximum minus the control's pixel length along the axis.
		/// Example: Maximum 1000, Height 232 gives an upper bound of 768. The upper bound is
		/// applied last, so it wins when the two bounds cross.
		/// </summary>
		private void SetValue(int val) {
			if(val < Minimum)
				val = Minimum;
			if(val > Maximum - Dimension)
				val = Maximum - Dimension;
			base.Value = val;
			Refresh();
		}

		/// <summary>
		/// In auto mode the argument is ignored and the base PageSize is used; PageChanged passes 0
		/// for that reason.
		/// </summary>
		private void SetLargeChange(Int32 val) {
			_largeChange = _autoLargeChange ? PageSize : val;
			Invalidate();
		}

		/// <summary>
		/// Keeps LargeChange tied to PageSize in auto mode whenever the base reports a page change.
		/// In manual mode the stored value is left alone.
		/// </summary>
		protected override void PageChanged() {
			if(_autoLargeChange)
				SetLargeChange(0);
		}

		// drawing routines

		protected Bitmap _image_ScrollBack;
		/// <summary>
		/// The skin images. Each arrow and thumb part has a normal image plus _Down and _Over
		/// variants, and OnPaint picks one by that part's state. The track background has one image
		/// only.
		/// </summary>
		protected Bitmap _image_ScrollTop;
		protected Bitmap _image_ScrollTop_Down;
		protected Bitmap _image_ScrollTop_Over;
		protected Bitmap _image_ScrollBottom;
		protected Bitmap _image_ScrollBottom_Down;
		protected Bitmap _image_ScrollBottom_Over;
		protected Bitmap _image_ScrollerTop;
		protected Bitmap _image_ScrollerTop_Down;
		protected Bitmap _image_ScrollerTop_Over;
		protected Bitmap _image_ScrollerBottom;
		protected Bitmap _image_ScrollerBottom_Down;
		protected Bitmap _image_ScrollerBottom_Over;
		protected Bitmap _image_ScrollerMid;
		protected Bitmap _image_ScrollerMid_Down;
		protected Bitmap _image_ScrollerMid_Over;
		protected Bitmap _image_ScrollerBack;
		protected Bitmap _image_ScrollerBack_Down;
		protected Bitmap _image_ScrollerBack_Over;

		/// <summary>
		/// Painting happens only when these seven normal-state images are all set. The _Down and
		/// _Over variants are not checked here.
		/// </summary>
		private bool haveSkin {
			get {
				return
					_image_ScrollBack != null &&
					_image_ScrollBottom != null &&
					_image_ScrollTop != null &&
					_image_ScrollerBack != null &&
					_image_ScrollerBottom != null &&
					_image_ScrollerMid != null &&
					_image_ScrollerTop != null;
			}
		}

		/// <summary>
		/// Cached track background, built by tiling the track image along the axis.
		/// </summary>
		private Bitmap _bitmapScrollBack;
		/// <summary>
		/// Rebuilds the cache only when it is shorter than the current track; a longer cached
		/// bitmap is reused. Each tile is stretched across the full cross-axis size. The last
		/// tile's destination is cut to the remaining length, so DrawImage fits the whole image
		/// into that shorter strip.
		/// </summary>
		private Bitmap bitmapScrollBack {
			get {
				Rectangle rectTop = rectBarTop;
				Rectangle rectBottom = rectBarBottom;
				if(orientation == SrollBarOrientation.Vertical) {
					int hght = rectBottom.Top - rectTop.Bottom;
					if(_bitmapScrollBack != null && _bitmapScrollBack.Height < hght) {
						_bitmapScrollBack.Dispose();
						_bitmapScrollBack = null;
					}
					if(_bitmapScrollBack == null) {
						_bitmapScrollBack = new Bitmap(Width, hght, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
						Graphics g = Graphics.FromImage(_bitmapScrollBack);
						System.Drawing.Rectangle destRect = new Rectangle(0, 0, Width, _image_ScrollBack.Height);
						for(int dstRectTop = 0; dstRectTop < hght; dstRectTop += _image_ScrollBack.Height) {
							destRect.Y = dstRectTop;
							if(hght - dstRectTop < _image_ScrollBack.Height)
								destRect.Height = hght - dstRectTop;
							g.DrawImage(_image_ScrollBack, destRect);
						}
						g.Dispose();
					}
				} else {
					int wdth = rectBottom.Left - rectTop.Right;
					if(_bitmapScrollBack != null && _bitmapScrollBack.Width < wdth) {
						_bitmapScrollBack.Dispose();
						_bitmapScrollBack = null;
					}
					if(_bitmapScrollBack == null) {
						_bitmapScrollBack = new Bitmap(wdth, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
						Graphics g = Graphics.FromImage(_bitmapScrollBack);
						System.Drawing.Rectangle destRect = new Rectangle(0, 0, _image_ScrollBack.Width, Height);
						for(int dstRectLft = 0; dstRectLft < wdth; dstRectLft += _image_ScrollBack.Width) {
							destRect.X = dstRectLft;
							if(wdth - dstRectLft < _image_ScrollBack.Width)
								destRect.Width = wdth - dstRectLft;
							g.DrawImage(_image_ScrollBack, destRect);
						}
						g.Dispose();
					}
				}
				return _bitmapScrollBack;
			}
		}

		private Bitmap _bitmapScrollerBack_Norm;
		private Bitmap _bitmapScrollerBack_Down;
		private Bitmap _bitmapScrollerBack_Over;
		/// <summary>
		/// Builds the normal, down and over middle backgrounds together, each tiled from its
		/// matching image. All three are rebuilt when the normal one is shorter than the current
		/// middle rectangle. If that rectangle is empty and nothing is cached yet, nothing is
		/// built.
		/// </summary>
		private Bitmap bitmapScrollerBack(WelvifenButtonState state) {
			Rectangle rectScMid = rectScrollerMid;
			if(_bitmapScrollerBack_Norm != null) {
				bool recreate = orientation == SrollBarOrientation.Vertical ? (_bitmapScrollerBack_Norm.Height < rectScMid.Height) : (_bitmapScrollerBack_Norm.Width < rectScMid.Width);
				if(recreate) {
					_bitmapScrollerBack_Norm.Dispose();
					_bitmapScrollerBack_Down.Dispose();
					_bitmapScrollerBack_Over.Dispose();
					_bitmapScrollerBack_Norm = null;
				}
			}
			if(_bitmapScrollerBack_Norm == null) {
				if(rectScMid.Width > 0 && rectScMid.Height > 0) {
					_bitmapScrollerBack_Norm = new Bitmap(rectScMid.Width, rectScMid.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					_bitmapScrollerBack_Down = new Bitmap(rectScMid.Width, rectScMid.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					_bitmapScrollerBack_Over = new Bitmap(rectScMid.Width, rectScMid.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					Graphics gNorm = Graphics.FromImage(_bitmapScrollerBack_Norm);
					Graphics gDown = Graphics.FromImage(_bitmapScrollerBack_Down);
					Graphics gOver = Graphics.FromImage(_bitmapScrollerBack_Over);
					if(orientation == SrollBarOrientation.Vertical) {
						Rectangle destRect = new Rectangle(0, 0, Width, _image_ScrollerBack.Height);
						for(int destRectY = 0; destRectY < rectScMid.Height; destRectY += _image_ScrollerBack.Height) {
							destRect.Y = destRectY;
							if(rectScMid.Bottom - destRectY < _image_ScrollerBack.Height)
								destRect.Height = rectScMid.Bottom - destRectY;
							gNorm.DrawImage(_image_ScrollerBack, destRect);
							gDown.DrawImage(_image_ScrollerBack_Down, destRect);
							gOver.DrawImage(_image_ScrollerBack_Over, destRect);
						}
					} else {
						Rectangle destRect = new Rectangle(0, 0, _image_ScrollerBack.Width, Height);
						for(int destRectX = 0; destRectX < rectScMid.Width; destRectX += _image_ScrollerBack.Width) {
							destRect.X = destRectX;
							if(rectScMid.Right - destRectX < _image_ScrollerBack.Width)
								destRect.Width = rectScMid.Right - destRectX;
							gNorm.DrawImage(_image_ScrollerBack, destRect);
							gDown.DrawImage(_image_ScrollerBack_Down, destRect);
							gOver.DrawImage(_image_ScrollerBack_Over, destRect);
						}
					}
					gNorm.Dispose();
					gDown.Dispose();
					gOver.Dispose();
				}
			}
			// Returns the cached variant for the current middle-part state.
			switch(stateScrollerMid) {
			case WelvifenButtonState.Down:
				return _bitmapScrollerBack_Down;
			case WelvifenButtonState.Over:
				return _bitmapScrollerBack_Over;
			default:
				return _bitmapScrollerBack_Norm;
			}
		}

		private WelvifenButtonState _stateBarTop;
		/// <summary>
		/// Each of these setters uses normalize true. When the state really changes, every other
		/// part goes back to Normal first, so through these setters at most one part is highlighted
		/// or pressed at a time.
		/// </summary>
		private WelvifenButtonState stateBarTop {
			get {
				return _stateBarTop;
			}
			set {
				SetState(ref _stateBarTop, value, rectBarTop, true);
			}
		}

		private WelvifenButtonState _stateBarBottom;
		private WelvifenButtonState stateBarBottom {
			get {
				return _stateBarBottom;
			}
			set {
				SetState(ref _stateBarBottom, value, rectBarBottom, true);
			}
		}

		private WelvifenButtonState _stateScrollerTop;
		private WelvifenButtonState stateScrollerTop {
			get {
				return _stateScrollerTop;
			}
			set {
				SetState(ref _stateScrollerTop, value, rectScrollerTop, true);
			}
		}

		private WelvifenButtonState _stateScrollerMid;
		/// <summary>
		/// Setting the middle state goes through SetStateMid, which moves the whole thumb together.
		/// </summary>
		private WelvifenButtonState stateScrollerMid {
			get {
				return _stateScrollerMid;
			}
			set {
				SetStateMid(value, true);
			}
		}

		/// <summary>
		/// Normalizes once if asked, then gives the thumb top, bottom and middle the same state
		/// without normalizing again. Pressing or hovering the middle therefore highlights the
		/// entire thumb.
		/// </summary>
		private void SetStateMid(WelvifenButtonState value, bool normalize) {
			if(normalize)
				NormalizeButons();
			SetState(ref _stateScrollerTop, value, rectScrollerTop, false);
			SetState(ref _stateScrollerBottom, value, rectScrollerBottom, false);
			SetState(ref _stateScrollerMid, value, rectScrollerMid, false);
		}

		private WelvifenButtonState _stateScrollerBottom;
		private WelvifenButtonState stateScrollerBottom {
			get {
				return _stateScrollerBottom;
			}
			set {
				SetState(ref _stateScrollerBottom, value, rectScrollerBottom, true);
			}
		}

		/// <summary>
		/// Does nothing when the state is unchanged, so repeated mouse moves over the same part
		/// cause no normalizing or repaint. Otherwise it stores the state and invalidates only that
		/// part's rectangle.
		/// </summary>
		private void SetState(ref WelvifenButtonState state, WelvifenButtonState value, Rectangle rect, bool normalize) {
			if(state != value) {
				if(normalize)
					NormalizeButons();
				state = value;
				Invalidate(rect);
			}
		}

		/// <summary>
		/// Resets all five parts with normalize false, so SetState never calls back into this
		/// method.
		/// </summary>
		private void NormalizeButons() {
			SetState(ref _stateBarTop, WelvifenButtonState.Normal, rectBarTop, false);
			SetState(ref _stateBarBottom, WelvifenButtonState.Normal, rectBarBottom, false);
			SetState(ref _stateScrollerTop, WelvifenButtonState.Normal, rectScrollerTop, false);
			SetState(ref _stateScrollerMid, WelvifenButtonState.Normal, rectScrollerMid, false);
			SetState(ref _stateScrollerBottom, WelvifenButtonState.Normal, rectScrollerBottom, false);
		}

		// positions

		private int scrollerMinDimension {
			// Sum of the three thumb images plus 20 pixels, or 0 if any of them is missing.
			get {
				return  (_image_ScrollerTop == null || _image_ScrollerMid == null || _image_ScrollerBottom == null) ? 0 :
					imageScrollerTopDimension + imageScrollerMidDimension + imageScrollerBottomDimension + 20;
			}
		}

		/// <summary>
		/// Proportional thumb length, bar * Dimension / (Maximum - Minimum). Example: bar 201,
		/// Height 232, range 1000 gives 46632 / 1000 = 46 after integer division. With an empty
		/// range the thumb fills the track.
		/// </summary>
		private int scrollerCalculatedDimension {
			get {
				int barDimension = this.barDimension;
				return Maximum == Minimum ? barDimension : barDimension * Dimension / (Maximum - Minimum);
			}
		}
		
		/// <summary>
		/// The thumb never gets shorter than scrollerMinDimension, which is why the drag and
		/// position formulas subtract the extra length.
		/// </summary>
		private int scrollerDimension {
			get {
				return Math.Max(scrollerMinDimension, scrollerCalculatedDimension);
			}
		}

		/// <summary>
		/// Maps Value onto the track, the inverse of the drag mapping in the timer tick. Example:
		/// topOffset 16, divisor 201, Value 500, range 1000 gives 16 + 100500 / 1000 = 116.
		/// </summary>
		private int scrollerTopLeftPos {
			get {
				int topOffset = _image_ScrollTop == null ? 0 : imageScrollTopDimension + _scrollerOffset;
				if(Maximum == Minimum)
					return topOffset;
				int divisor = barDimension - (scrollerDimension - scrollerCalculatedDimension);
				return topOffset + Value * divisor / (Maximum - Minimum);
			}
		}

		/// <summary>
		/// The whole thumb, from its leading edge over its full length and across the full
		/// cross-axis size.
		/// </summary>
		private Rectangle rectScroller {
			get {
				return orientation == SrollBarOrientation.Vertical ?
					new Rectangle(0, scrollerTopLeftPos, Width, scrollerDimension) :
					new Rectangle(scrollerTopLeftPos, 0, scrollerDimension, Height);
			}
		}

		/// <summary>
		/// Zero-sized when there is no leading arrow image. Otherwise it covers that image's length
		/// at the start of the bar.
		/// </summary>
		private Rectangle rectBarTop {
			get {
				return _image_ScrollTop == null
					? new Rectangle(0, 0, 0, 0)
					: (orientation == SrollBarOrientation.Vertical
						? new Rectangle(0, 0, Width, imageScrollTopDimension)
						: new Rectangle(0, 0, imageScrollTopDimension, Height));
			}
		}

		private bool OverBarTop(int X, int Y) {
			return WelvifenTools.OverRectangle(X, Y, rectBarTop);
		}

		/// <summary>
		/// Trailing arrow, placed against the far edge along the axis.
		/// </summary>
		private Rectangle rectBarBottom {
			get {
				return _image_ScrollBottom == null
					? new Rectangle(0, 0, 0, 0)
					: (orientation == SrollBarOrientation.Vertical
						? new Rectangle(0, Height - imageScrollBottomDimension, Width, imageScrollBottomDimension)
						: new Rectangle(Width - imageScrollBottomDimension, 0, imageScrollBottomDimension, Height));
			}
		}

		private bool OverBarBottom(int X, int Y) {
			return WelvifenTools.OverRectangle(X, Y, rectBarBottom);
		}

		/// <summary>
		/// A thumb end piece counts as its own hit target only when it is longer than one pixel.
		/// Otherwise clicks and hovers fall to the middle, and the handlers copy the middle state
		/// onto the piece.
		/// </summary>
		private bool rectScrollerTopExists {
			get {
				return imageScrollerTopDimension > 1;
			}
		}

		private bool rectScrollerBottomExists {
			get {
				return imageScrollerBottomDimension > 1;
			}
		}

		/// <summary>
		/// Starts at the thumb's leading edge and is as long as the top piece image.
		/// </summary>
		private Rectangle rectScrollerTop {
			get {
				if(_image_ScrollerTop == null)
					return new Rectangle(0, 0, 0, 0);
				int scrlTopLft = scrollerTopLeftPos;
				return orientation == SrollBarOrientation.Vertical
					? new Rectangle(0, scrlTopLft, Width, imageScrollerTopDimension)
					: new Rectangle(scrlTopLft, 0, imageScrollerTopDimension, Height);
			}
		}

		private bool OverScrollerTop(int X, int Y) {
			if(!rectScrollerTopExists) return false;
			return WelvifenTools.OverRectangle(X, Y, rectScrollerTop);
		}

		/// <summary>
		/// Ends at the thumb's trailing edge, so it moves with the thumb's computed length.
		/// </summary>
		private Rectangle rectScrollerBottom {
			get {
				if(_image_ScrollerBottom == null)
					return new Rectangle(0, 0, 0, 0);
				Rectangle rectScr = rectScroller;
				return orientation == SrollBarOrientation.Vertical
					? new Rectangle(0, rectScr.Bottom - imageScrollerBottomDimension, Width, imageScrollerBottomDimension)
					: new Rectangle(rectScr.Right - imageScrollerBottomDimension, 0, imageScrollerBottomDimension, Height);
			}
		}

		private bool OverScrollerBottom(int X, int Y) {
			if(!rectScrollerBottomExists) return false;
			return WelvifenTools.OverRectangle(X, Y, rectScrollerBottom);
		}

		/// <summary>
		/// The thumb minus any end pieces that are hit targets. Example: vertical thumb at 116,
		/// length 46, ends of 8 gives y 124, height 30. In the horizontal branch, top, lft and hght
		/// hold x, width and height.
		/// </summary>
		private Rectangle rectScrollerMid {
			get {
				Rectangle rect = new Rectangle(0, 0, 0, 0);
				if(_image_ScrollerBack == null || _image_ScrollerMid == null)
					return rect;
				Rectangle rectScr = rectScroller;
				int topOff = !rectScrollerTopExists ? 0 : imageScrollerTopDimension;
				int bottomOff = !rectScrollerBottomExists ? 0 : imageScrollerBottomDimension;
				if(orientation == SrollBarOrientation.Vertical) {
					int top = rectScr.Top + topOff;
					int lft = Width;
					int hght = rectScr.Height - topOff - bottomOff;
					rect = new Rectangle(0, top, lft, hght);
				} else {
					int top = rectScr.Left + topOff;
					int lft = rectScr.Width - topOff - bottomOff;
					int hght = Height;
					rect = new Rectangle(top, 0, lft, hght);
				}
				return rect;
			}
		}

		private bool OverScrollerMid(int X, int Y) {
			return WelvifenTools.OverRectangle(X, Y, rectScrollerMid);
		}

		// events

		protected override void OnMouseWheel(MouseEventArgs me) {
			// One wheel notch (Delta 120) moves by LargeChange against the delta's sign. Example:
			// Value 500, LargeChange 50, Delta 120 gives 450; Delta -240 gives 600.
			base.OnMouseWheel(me);
			if(!_scrollOnMouseWheel)
				return;
			int wheelDelta = 120;
			int newValue = Value - LargeChange * me.Delta / wheelDelta;
			PostScrollMessage(newValue);
		}

		protected override void OnMouseDown(MouseEventArgs me) {
			// Tests parts in a fixed order: arrows, thumb ends, thumb middle, then the track. Any
			// mouse button is handled the same way.
			base.OnMouseDown(me);
			int newValue = Value;
			bool editValue = false;
			if(OverBarTop(me.X, me.Y)) {
				stateBarTop = WelvifenButtonState.Down;
				// The first repeat waits for the system hover time; the first tick then drops the
				// interval back to 40 ms.
				timerMousePressed.Interval = SystemInformation.MouseHoverTime;
				timerMousePressed.Start();
				newValue -= SmallChange;
				editValue = true;
			} else if(OverBarBottom(me.X, me.Y)) {
				stateBarBottom = WelvifenButtonState.Down;
				timerMousePressed.Interval = SystemInformation.MouseHoverTime;
				timerMousePressed.Start();
				newValue += SmallChange;
				editValue = true;
			} else if(OverScrollerTop(me.X, me.Y)) {
				stateScrollerTop = WelvifenButtonState.Down;
				timerMousePressed.Interval = SystemInformation.MouseHoverTime;
				timerMousePressed.Start();
				newValue -= SmallChange;
				editValue = true;
			} else if(OverScrollerBottom(me.X, me.Y)) {
				stateScrollerBottom = WelvifenButtonState.Down;
				timerMousePressed.Interval = SystemInformation.MouseHoverTime;
				timerMousePressed.Start();
				newValue += SmallChange;
				editValue = true;
			} else if(OverScrollerMid(me.X, me.Y)) {
				// Starts a drag: the state, thumb position and mouse coordinate are stored for the
				// timer to follow. newValue stays Value, so the posted message repeats the current
				// position.
				stateScrollerMid = WelvifenButtonState.Down;
				if(!rectScrollerTopExists)
					stateScrollerTop = WelvifenButtonState.Down;
				if(!rectScrollerBottomExists)
					stateScrollerBottom = WelvifenButtonState.Down;
				scrlrPos = scrollerTopLeftPos;
				mousePos = MouseLocation;
				timerMousePressed.Start();
				editValue = true;
			} else {
				// A click on the track pages by LargeChange toward the side of the thumb middle
				// where it landed.
				Rectangle rectScr = rectScrollerMid;
				bool upLeft = orientation == SrollBarOrientation.Vertical ? (me.Y < rectScr.Top) : (me.X < rectScr.Left);
				if(upLeft)
					newValue -= LargeChange;
				else
					newValue += LargeChange;
				editValue = true;
			}
			if(editValue)
				PostScrollMessage(newValue);
		}

		protected override void OnMouseUp(MouseEventArgs me) {
			// The repeat interval is reset and the timer stopped before the states are cleared.
			// The next press then starts from a known interval.
			timerMousePressed.Interval = mousePressedIntervalInMS;
			timerMousePressed.Stop();
			base.OnMouseUp(me);
			NormalizeButons();
			// After release, an arrow under the pointer shows its hover image rather than normal.
			if(OverBarTop(me.X, me.Y)) {
				stateBarTop = WelvifenButtonState.Over;
			} else if(OverBarBottom(me.X, me.Y)) {
				stateBarBottom = WelvifenButtonState.Over;
			}
		}

		protected override void OnEnter(EventArgs e) {
			// Entering the control gives it keyboard focus.
			Focus();
			base.OnEnter(e);
		}

		protected override void OnMouseMove(MouseEventArgs me) {
			base.OnMouseMove(me);
			// Hover highlighting runs only while the left button is up, so pressed states and a
			// drag in progress keep their Down images.
			if(me.Button != MouseButtons.Left) {
				if(OverBarTop(me.X, me.Y)) {
					stateBarTop = WelvifenButtonState.Over;
					return;
				}
				if(OverBarBottom(me.X, me.Y)) {
					stateBarBottom = WelvifenButtonState.Over;
					return;
				}
				if(OverScrollerTop(me.X, me.Y)) {
					stateScrollerTop = WelvifenButtonState.Over;
					return;
				}
				if(OverScrollerBottom(me.X, me.Y)) {
					stateScrollerBottom = WelvifenButtonState.Over;
					return;
				}
				// Hovering the middle highlights the whole thumb through SetStateMid. Moving over
				// no part clears every highlight.
				if(OverScrollerMid(me.X, me.Y)) {
					stateScrollerMid = WelvifenButtonState.Over;
					if(!rectScrollerTopExists)
						stateScrollerTop = WelvifenButtonState.Over;
					if(!rectScrollerBottomExists) {
						stateScrollerBottom = WelvifenButtonState.Over;
						return;
					}
				} else
					NormalizeButons();
			}
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			// Clears every state, including Down. The running timer then finds nothing pressed and
			// stops on its next tick.
			NormalizeButons();
		}

		/// <summary>
		/// Paints back to front: track background, both arrows, thumb middle background, thumb
		/// ends, then the grip image on top. When the control is hidden or the skin is incomplete
		/// it only clears to BackColor.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe) {
			Graphics g = pe.Graphics;

			if(!Visible) {
				g.Clear(BackColor);
				return;
			}

			if(!haveSkin) {
				g.Clear(BackColor);
				return;
			}

			Rectangle rectTop = rectBarTop;
			Rectangle rectBottom = rectBarBottom;
			Rectangle rectScTop = rectScrollerTop;
			Rectangle rectScMid = rectScrollerMid;
			Rectangle rectScBottom = rectScrollerBottom;

			Rectangle rectScMidImg;
			Rectangle rectSrcBack;
			if(orientation == SrollBarOrientation.Vertical) {
				// Centres the grip in the thumb middle. Example: middle at 124 with height 30 and
				// a 10-pixel grip gives y 124 + 10 = 134.
				rectScMidImg = new Rectangle(0, rectScMid.Top + (rectScMid.Height - imageScrollerMidDimension) / 2, Width, imageScrollerMidDimension);
				rectSrcBack = new Rectangle(0, rectTop.Bottom, Width, rectBottom.Top - rectTop.Bottom);
			} else {
				rectScMidImg = new Rectangle(rectScMid.Left + (rectScMid.Width - imageScrollerMidDimension) / 2, 0, imageScrollerMidDimension, Height);
				rectSrcBack = new Rectangle(rectTop.Right, 0, rectBottom.Left - rectTop.Right, Height);
			}

			g.DrawImage(bitmapScrollBack, rectSrcBack);

			switch(stateBarTop) {
			case WelvifenButtonState.Normal:
				g.DrawImage(_image_ScrollTop, rectTop);
				break;
			case WelvifenButtonState.Down:
				g.DrawImage(_image_ScrollTop_Down, rectTop);
				break;
			case WelvifenButtonState.Over:
				g.DrawImage(_image_ScrollTop_Over, rectTop);
				break;
			}
			switch(stateBarBottom) {
			case WelvifenButtonState.Normal:
				g.DrawImage(_image_ScrollBottom, rectBottom);
				break;
			case WelvifenButtonState.Down:
				g.DrawImage(_image_ScrollBottom_Down, rectBottom);
				break;
			case WelvifenButtonState.Over:
				g.DrawImage(_image_ScrollBottom_Over, rectBottom);
				break;
			}
			g.DrawImage(bitmapScrollerBack(stateScrollerMid), rectScMid);
			switch(stateScrollerTop) {
			case WelvifenButtonState.Normal:
				g.DrawImage(_image_ScrollerTop, rectScTop);
				break;
			case WelvifenButtonState.Down:
				g.DrawImage(_image_ScrollerTop_Down, rectScTop);
				break;
			case WelvifenButtonState.Over:
				g.DrawImage(_image_ScrollerTop_Over, rectScTop);
				break;
			}
			switch(stateScrollerBottom) {
			case WelvifenButtonState.Normal:
				g.DrawImage(_image_ScrollerBottom, rectScBottom);
				break;
			case WelvifenButtonState.Down:
				g.DrawImage(_image_ScrollerBottom_Down, rectScBottom);
				break;
			case WelvifenButtonState.Over:
				g.DrawImage(_image_ScrollerBottom_Over, rectScBottom);
				break;
			}
			switch(stateScrollerMid) {
			case WelvifenButtonState.Normal:
				g.DrawImage(_image_ScrollerMid, rectScMidImg);
				break;
			case WelvifenButtonState.Down:
				g.DrawImage(_image_ScrollerMid_Down, rectScMidImg);
				break;
			case WelvifenButtonState.Over:
				g.DrawImage(_image_ScrollerMid_Over, rectScMidImg);
				break;
			}
		}

		/// <summary>
		/// The control's length along the axis in pixels. It serves as the page length in SetValue
		/// and scrollerCalculatedDimension.
		/// </summary>
		private int Dimension {
			get {
				return orientation == SrollBarOrientation.Vertical ? Height : Width;
			}
		}

		/// <summary>
		/// Screen coordinate from Control.MousePosition; only differences between two reads are
		/// used.
		/// </summary>
		private int MouseLocation {
			get {
				return orientation == SrollBarOrientation.Vertical ? Control.MousePosition.Y : Control.MousePosition.X;
			}
		}
		/// <summary>
		/// Reads _image_ScrollTop without a null check, so callers such as barDimension and
		/// rectBarTop test that image first.
		/// </summary>
		private int imageScrollTopDimension {
			get {
				return orientation == SrollBarOrientation.Vertical ? _image_ScrollTop.Height : _image_ScrollTop.Width;
			}
		}
		private int imageScrollBottomDimension {
			get {
				return _image_ScrollBottom == null ? 0 :
					(orientation == SrollBarOrientation.Vertical ? _image_ScrollBottom.Height : _image_ScrollBottom.Width);
			}
		}

		private int imageScrollerTopDimension {
			get {
				return _image_ScrollerTop == null ? 0 :
					(orientation == SrollBarOrientation.Vertical ? _image_ScrollerTop.Height : _image_ScrollerTop.Width);
			}
		}

		/// <summary>
		/// No null check; OnPaint reaches it only after haveSkin has confirmed the image exists.
		/// </summary>
		private int imageScrollerMidDimension {
			get {
				return orientation == SrollBarOrientation.Vertical ? _image_ScrollerMid.Height : _image_ScrollerMid.Width;
			}
		}

		private int imageScrollerBottomDimension {
			get {
				return _image_ScrollerBottom == null ? 0 :
					(orientation == SrollBarOrientation.Vertical ? _image_ScrollerBottom.Height : _image_ScrollerBottom.Width);
			}
		}

		/// <summary>
		/// These hidden properties pin fixed values. The getter returns a constant, and the setter
		/// writes that same constant to the base and ignores the value passed in.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new AccessibleRole AccessibleRole {
			get {
				return System.Windows.Forms.AccessibleRole.Default;
			}
			set {
				base.AccessibleRole = System.Windows.Forms.AccessibleRole.Default;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new string AccessibleName {
			get {
				return "";
			}
			set {
				base.AccessibleName = "";
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new string AccessibleDescription {
			get {
				return "";
			}
			set {
				base.AccessibleDescription = "";
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new bool AllowDrop {
			get {
				return false;
			}
			set {
				base.AllowDrop = false;
			}
		}

		/// <summary>
		/// These hidden auto-properties store values in their own backing fields. Setting, for
		/// example, Dock or Size through a ScrollBarCommon reference does not reach the base
		/// Control; only a base-typed reference does.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new AnchorStyles Anchor { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new Image BackgroundImage { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new ImageLayout BackgroundImageLayout { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new bool CausesValidation {
			get {
				return true;
			}
			set {
				base.CausesValidation = true;
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new ContextMenuStrip ContextMenuStrip { get; set; }

		[Browsable(false)]
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new DockStyle Dock { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new Font Font { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new Color ForeColor { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new ImeMode ImeMode { get; set; }

		[Browsable(false)]
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new System.Windows.Forms.Padding Margin { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new Size MaximumSize { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new Padding Padding { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new RightToLeft RightToLeft { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new System.Drawing.Size Size { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new int TabIndex { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new bool TabStop { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new string Text { get; set; }

		// cleanup

		protected override void Dispose(bool disposing) {
			// When disposing, stops and disposes _timer, then the components container, before the
			// base cleanup.
			if(disposing && (_timer != null)) {
				_timer.Stop();
				_timer.Dispose();
			}
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Values for the orientation field, which decides the axis of all geometry and the scroll
		/// message posted.
		/// </summary>
		public enum SrollBarOrientation {
			Horizontal,
			Vertical
		}
	}
}
