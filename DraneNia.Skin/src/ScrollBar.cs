/*
 * Implements a themed scroll bar whose Value stays between Minimum and Maximum minus PageSize.
 * Arrow buttons, thumb dragging and page clicks change it on mouse input. A repeating timer
 * continues a button or thumb press while it is held. A second, always-running timer turns wheel
 * notches into decaying inertial steps. Every change goes through SetValueEvent, which clamps via
 * the Value setter, repaints and raises Scroll through OnScroll. Painting draws bitmaps
 * pre-rendered from theme images for the normal, down and over states.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DraneNia.Skin
{
	// b/w compat
	public class ScrollBar : Control
	{
		#region Variables

		/// <summary>
		/// Raised by OnScroll: with ThumbPosition on each value change, and with EndScroll on mouse
		/// up or when inertia runs out.
		/// </summary>
		public new event ScrollEventHandler Scroll;	// new to work around an issue of this.Scroll not being visible during design time (CP6)

		/// <summary>
		/// Selects the axis for lengths, rectangles, mouse coordinate, button size, corners and
		/// theme image names. Vertical is the default.
		/// </summary>
		protected ScrollOrientation _orientation = ScrollOrientation.VerticalScroll;

		/// <summary>
		/// Thumb offset and mouse coordinate captured at thumb press. A drag moves the thumb to
		/// _scrollerPos plus the mouse travel since then.
		/// </summary>
		private int _scrollerPos;
		private int _mousePos;
		private int mousePressedIntervalInMS = 10;

		/// <summary>
		/// Repeats the current press action every 10 ms while the mouse is held on a button or the
		/// thumb.
		/// </summary>
		private Timer timerMousePressed = new Timer();
		/// <summary>
		/// Enabled from construction and ticking constantly; its handler returns at once while
		/// _inertialEnergy is zero.
		/// </summary>
		private Timer timerInertialScrolling = new Timer();

		/// <summary>
		/// Stops a tick from running while the previous tick is still in progress.
		/// </summary>
		private bool timerMousePressedBusy;

		/// <summary>
		/// Mirrors the last value set or reported, exposed as InertialValue.
		/// </summary>
		private int _inertialValue;
		private int _value;
		private int _minimum;
		private int _maximum = 100;
		private int _pageSize;
		private bool _autoLargeChange = true;
		private int _largeChange = 50;
		private int _smallChange = 10;

		/// <summary>
		/// The int values of these states index the three-element bitmap arrays and the suffix list
		/// in PreRenderBitmaps, so each state used must map to 0, 1 or 2.
		/// </summary>
		private Button.State _stateButtonTop;
		private Button.State _stateButtonBottom;
		private Button.State _stateScroller;

		private bool _inertial = true;

		public bool Inertial
		{
			get { return _inertial; }
			set { _inertial = value; }
		}

		/// <summary>
		/// Energy is the amount subtracted from Value on each inertial tick and decays by a tenth
		/// per tick. The coefficient grows by 4 per same-direction wheel notch and falls by 2 per
		/// tick.
		/// </summary>
		private int _inertialEnergy = 0;
		private int _inertialCoef = 4;

		// cached draw resources
		private Bitmap _bitmapBackground = null;
		/// <summary>
		/// Per-state caches filled by PreRenderBitmaps on every paint.
		/// </summary>
		private Bitmap[] _bitmapButtonTop = new Bitmap[3];
		private Bitmap[] _bitmapButtonBottom = new Bitmap[3];
		private Bitmap[] _bitmapScroller = new Bitmap[3];

		#endregion

		#region Constructor

		public ScrollBar()
			: base()
		{
			timerMousePressed.Interval = mousePressedIntervalInMS;
			timerMousePressed.Tick += new EventHandler(timerMousePressed_Tick);

			timerInertialScrolling.Interval = 10;
			timerInertialScrolling.Tick += new EventHandler(timerInertialScrollingScrolling_Tick);
			timerInertialScrolling.Enabled = true;

			DoubleBuffered = true;
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.UserMouse | ControlStyles.AllPaintingInWmPaint, true);
		}

		/// <summary>
		/// Timers are stopped before disposal so no tick touches the control afterwards.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				timerInertialScrolling.Stop();
				timerInertialScrolling.Dispose();
				timerMousePressed.Stop();
				timerMousePressed.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Handy Properties

		/// <summary>
		/// The track between the two buttons, e.g. height 200 with buttons 17 high gives 166.
		/// </summary>
		private int BarLength { get { return ((_orientation == ScrollOrientation.VerticalScroll) ? Height - 2 * ButtonSize.Height : Width - 2 * ButtonSize.Width); } }
		/// <summary>
		/// The thumb covers the share PageSize / (Maximum - Minimum) of the track, but never less
		/// than the theme minimum. When the page exceeds the range it fills the whole track. E.g.
		/// page 20, range 100, track 166 gives round(33.2) = 33.
		/// </summary>
		private int ScrollerLength
		{
			get
			{
				if (PageSize > Maximum - Minimum)
					return BarLength;
				int length = (int)Math.Round((double)(PageSize * BarLength) / (double)(Maximum - Minimum));
				if(_orientation == ScrollOrientation.VerticalScroll)
				{
					if (length < this.Theme.Settings.ScrollBarMinThumbSize)
						length = this.Theme.Settings.ScrollBarMinThumbSize;
				}
				else
				{
					if (length < Theme.Settings.ScrollBarMinThumbSize)
						length = Theme.Settings.ScrollBarMinThumbSize;
				}
				return length;
			}
		}
		/// <summary>
		/// The page size whose thumb would be one button high, capped at the range; e.g. button 17,
		/// range 100, track 166 gives round(10.24) = 10.
		/// </summary>
		private int MinimumPageSize
		{
			get
			{
				int minimumPageSize = (int)Math.Round((double)(this.Theme.Settings.ScrollBarButtonSize.Height * (Maximum - Minimum)) / (double)BarLength);
				if (minimumPageSize > (Maximum - Minimum))
					minimumPageSize = (Maximum - Minimum);
				return minimumPageSize;
			}
		}

		/// <summary>
		/// Maps a value to the thumb's offset in the free track length. It returns -1 for values
		/// outside Minimum..Maximum-PageSize and 0 when nothing can scroll. E.g. value 40, range
		/// 0-100, page 20, track 166, thumb 33 gives round(40*133/80) = round(66.5) = 66, since
		/// Math.Round rounds halves to even.
		/// </summary>
		private int ValueToBarPos(int value)
		{
			if (value < Minimum || value > Maximum - PageSize)
				return -1;
			if (Maximum - Minimum - PageSize <= 0)
				return 0;
			return (int)Math.Round((double)((value - Minimum) * (BarLength - ScrollerLength)) / (double)(Maximum - Minimum - PageSize));
		}
		/// <summary>
		/// Inverse of ValueToBarPos, clamped to the valid value range; with the numbers above,
		/// offset 66 gives round(39.7) = 40.
		/// </summary>
		private int BarPosToValue(int barPos)
		{
			if (BarLength - ScrollerLength <= 0)
				return 0;
			int currentValue = Minimum + (int)Math.Round((double)(barPos * (Maximum - Minimum - PageSize)) / (double)(BarLength - ScrollerLength));
			if (currentValue < Minimum)
				currentValue = Minimum;
			if (currentValue > (Maximum - PageSize))
				currentValue = Maximum - PageSize;
			return currentValue;
		}

		#endregion

		#region User Input

		/// <summary>
		/// Page-area presses never start this timer, so only arrow steps and thumb drags repeat.
		/// The thumb case recomputes the value from the total mouse travel since the press, not
		/// from the last tick.
		/// </summary>
		private void timerMousePressed_Tick(object sender, EventArgs e)
		{
			if (timerMousePressedBusy)
				return;
			timerMousePressedBusy = true;

			int currentValue = Value;
			if (_stateButtonTop == Button.State.Down)
			{
				currentValue -= SmallChange;
			}
			else if (_stateButtonBottom == Button.State.Down)
			{
				currentValue += SmallChange;
			}
			else if (_stateScroller == Button.State.Down)
			{
				int mouseCurrentPos = MouseLocation;
				int scrollerNewPos = _scrollerPos + mouseCurrentPos - _mousePos;
				currentValue = BarPosToValue(scrollerNewPos);
			}

			SetValueEvent(currentValue);

			timerMousePressedBusy = false;
		}

		// set Value but take inertial scrolling into consideration
		private void SetValueEvent(int newValue)
		{
			int oldValue = Value;
			if (Value != newValue)
			{
					Value = newValue;
					Invalidate();
					OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, oldValue, newValue));
			}
		}

		/// <summary>
		/// Records the reported value in _inertialValue before notifying listeners.
		/// </summary>
		private void OnScroll(ScrollEventArgs eventArgs)
		{
			_inertialValue = eventArgs.NewValue;
			if (Scroll != null)
				Scroll(this, eventArgs);
		}

		public int InertialValue
		{
			get { return _inertialValue; }
		}

		/// <summary>
		/// Reads as 0 while the control is not Visible. Writes are clamped by SetValue.
		/// </summary>
		public int Value
		{
			get { return (Visible) ? _value : 0; }
			set { SetValue(value); }
		}

		/// <summary>
		/// Minimum and Maximum only repaint; the current value is clamped on its next assignment.
		/// </summary>
		public int Minimum
		{
			get { return _minimum; }
			set { _minimum = value; Invalidate(); }
		}

		public int Maximum
		{
			get { return _maximum; }
			set { _maximum = value; Invalidate(); }
		}

		public bool AutoLargeChange
		{
			get { return _autoLargeChange; }
			set { _autoLargeChange = value; }
		}

		public int LargeChange
		{
			get { return _largeChange; }
			set { _largeChange = value; }
		}

		public int SmallChange
		{
			get { return _smallChange; }
			set { _smallChange = value; }
		}

		/// <summary>
		/// Clamps to the upper end first, then the lower, so Minimum wins when the range is smaller
		/// than the page. E.g. Maximum 100, page 20, input 95 gives 80.
		/// </summary>
		private void SetValue(int val)
		{
			if (val > Maximum - PageSize)
				val = Maximum - PageSize;
			if (val < Minimum)
				val = Minimum;

			_inertialValue = val;
			_value = val;

			Invalidate();
		}


		/// <summary>
		/// Does not repaint. With AutoLargeChange on, it also sets LargeChange through
		/// OnPageSizeChanged.
		/// </summary>
		public int PageSize
		{
			get { return _pageSize; }
			set
			{
				_pageSize = value;
				OnPageSizeChanged();
			}
		}

		protected void OnPageSizeChanged()
		{
			if (_autoLargeChange)
				_largeChange = PageSize;
		}

		private Rectangle rectBar
		{
			get
			{
				if (_orientation == ScrollOrientation.VerticalScroll)
					return new Rectangle(0, ButtonSize.Height, Width, Height - 2 * ButtonSize.Height);
				return new Rectangle(ButtonSize.Width, 0, Width - 2 * ButtonSize.Width, Height);
			}
		}
		/// <summary>
		/// Placed after the first button at the offset ValueToBarPos gives for the current Value,
		/// with length ScrollerLength.
		/// </summary>
		private Rectangle rectScroller
		{
			get
			{
				int valuePos = ValueToBarPos(Value);
				if(_orientation == ScrollOrientation.VerticalScroll)
					return new Rectangle(0, valuePos + ButtonSize.Height, Width, ScrollerLength);
				return new Rectangle(valuePos + ButtonSize.Width, 0, ScrollerLength, Height);
			}
		}
		/// <summary>
		/// The first button sits at the origin in both orientations; only the second one moves with
		/// orientation.
		/// </summary>
		private Rectangle rectButtonTop
		{
			get
			{
				return new Rectangle(0, 0, ButtonSize.Width, ButtonSize.Height);
			}
		}
		private Rectangle rectButtonBottom
		{
			get
			{
				if (_orientation == ScrollOrientation.VerticalScroll)
					return new Rectangle(0, Height - ButtonSize.Height, ButtonSize.Width, ButtonSize.Height);
				return new Rectangle(Width - ButtonSize.Width, 0, ButtonSize.Width, ButtonSize.Height);
			}
		}

		/// <summary>
		/// Positive energy lowers Value. Decay uses integer division, so 12 goes 10, 9, 8, ... 1,
		/// 0, and negative energy truncates toward zero the same way. Reaching zero raises
		/// EndScroll once.
		/// </summary>
		private void timerInertialScrollingScrolling_Tick(object sender, EventArgs e)
		{
			if (_inertialEnergy == 0)
				return;

			int newValue = Value - _inertialEnergy; ;
			SetValueEvent(newValue);
			_inertialEnergy = (_inertialEnergy * 9) / 10;

			if (_inertialCoef > 0)
				_inertialCoef -= 2;

            if (_inertialEnergy == 0)
                OnScroll(new ScrollEventArgs(ScrollEventType.EndScroll, Value, Value));
		}

		/// <summary>
		/// Public so other controls can pass wheel input here. Without inertia, one notch of Delta
		/// 120 with a wheel delta of 120 and SmallChange 10 moves Value by 10. With inertia, the
		/// first notch or a reversal restarts at energy 4 * Delta / wheelSteps = 4. Further
		/// same-direction notches raise the coefficient by 4 and add the new product to the
		/// remaining energy.
		/// </summary>
		public void DoMouseWheel(MouseEventArgs me)
		{
			int wheelSteps = SystemInformation.MouseWheelScrollDelta;

			if (_inertial == false)
			{
				int newValue = Value - SmallChange * me.Delta / wheelSteps;

				SetValueEvent(newValue);
			}
			else
			{
				if (_inertialEnergy == 0 || me.Delta*_inertialEnergy < 0)
				{
					_inertialCoef = 4;
					_inertialEnergy = _inertialCoef * me.Delta / wheelSteps;
				}
				else
				{
					_inertialCoef += 4;
					_inertialEnergy += _inertialCoef * me.Delta / wheelSteps;
				}
			}
		}
		protected override void OnMouseWheel(MouseEventArgs me)
		{
			base.OnMouseWheel(me);

			DoMouseWheel(me);
		}

		/// <summary>
		/// Hit-testing goes top button, bottom button, thumb, then page area; the first match wins.
		/// Button presses step once immediately, and the timer repeats the step. A thumb press only
		/// records the start positions for dragging.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs me)
		{
			base.OnMouseDown(me);

			int currentValue = Value;

			// top button pressed
			if (rectButtonTop.Contains(me.Location))
			{
				_stateButtonTop = Button.State.Down;
				timerMousePressed.Start();
				currentValue -= SmallChange;
			}
			// bottom button pressed
			else if (rectButtonBottom.Contains(me.Location))
			{
				_stateButtonBottom = Button.State.Down;
				timerMousePressed.Start();
				currentValue += SmallChange;
			}
			// scroller pressed
			else if (rectScroller.Contains(me.Location))
			{
				_stateScroller = Button.State.Down;
				_scrollerPos = ValueToBarPos(Value);
				_mousePos = MouseLocation;
				timerMousePressed.Start();
			}
			// page up or down pressed
			else
			{
				// A click before the thumb's leading edge pages back by LargeChange; a click
				// anywhere else pages forward.
				bool topArea = (_orientation == ScrollOrientation.VerticalScroll) ? me.Y < rectScroller.Top : me.X < rectScroller.Left;
				if (topArea)
					currentValue -= LargeChange;
				else
					currentValue += LargeChange;
			}

			SetValueEvent(currentValue);
		}

		/// <summary>
		/// Stops repetition, reports EndScroll and clears only the Down bit of each state, treating
		/// State as bit flags.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs me)
		{
			timerMousePressed.Interval = mousePressedIntervalInMS;
			timerMousePressed.Stop();

			OnScroll(new ScrollEventArgs(ScrollEventType.EndScroll, Value, Value));

			// clears the 'down' state
			_stateButtonTop &= (Button.State)(~Button.State.Down);
			_stateButtonBottom &= (Button.State)(~Button.State.Down);
			_stateScroller &= (Button.State)(~Button.State.Down);

			Invalidate();

			base.OnMouseUp(me);
		}

		/// <summary>
		/// Hover states change only while the left button is up, so a held press keeps its Down
		/// state during a drag.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs me)
		{
			base.OnMouseMove(me);

			if (me.Button != MouseButtons.Left)
			{
				_stateButtonTop = Button.State.Normal;
				_stateButtonBottom = Button.State.Normal;
				_stateScroller = Button.State.Normal;

				// mouse hover over top button
				if (rectButtonTop.Contains(me.Location))
				{
					_stateButtonTop = Button.State.Over;
				}
				// mouse hover over bottom button
				else if (rectButtonBottom.Contains(me.Location))
				{
					_stateButtonBottom = Button.State.Over;
				}
				// mouse hover over scroller
				else if (rectScroller.Contains(me.Location))
				{
					_stateScroller = Button.State.Over;
				}

				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			_stateButtonTop = Button.State.Normal;
			_stateButtonBottom = Button.State.Normal;
			_stateScroller = Button.State.Normal;

			Invalidate();
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Without a theme nothing is drawn. All three states are re-rendered on every paint
		/// because the thumb size follows PageSize and the control size.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			if (this.Theme == null)
				return;

			PreRenderBitmaps(Button.State.Normal);
			PreRenderBitmaps(Button.State.Down);
			PreRenderBitmaps(Button.State.Over);

			// background
			if (_bitmapBackground != null)
			{
				Renderer.DrawImage(
					pe.Graphics,
					_bitmapBackground,
					rectBar,
					new Rectangle(0, 0, rectBar.Width, rectBar.Height),
					null
					);
			}

			// up button
			if (_bitmapButtonTop[(int)_stateButtonTop] != null)
				Renderer.DrawImage(pe.Graphics,
					_bitmapButtonTop[(int)_stateButtonTop],
					rectButtonTop,
					new Rectangle(0, 0, ButtonSize.Width, ButtonSize.Height),
					null);

			// down button
			if (_bitmapButtonBottom[(int)_stateButtonBottom] != null)
				Renderer.DrawImage(pe.Graphics,
					_bitmapButtonBottom[(int)_stateButtonBottom],
					rectButtonBottom,
					new Rectangle(0, 0, ButtonSize.Width, ButtonSize.Height),
					null);

			// The thumb and its grab image are drawn only while the page is smaller than Maximum.
			if (PageSize < Maximum)
			{
				// scroller background
				if (_bitmapScroller[(int)_stateScroller] != null)
					Renderer.DrawImage(pe.Graphics,
						_bitmapScroller[(int)_stateScroller],
						rectScroller,
						new Rectangle(0, 0, rectScroller.Width, rectScroller.Height),
						null);

				// scroller grab image
				string name = "scrollbar_grab_vertical";
				if (_orientation == ScrollOrientation.HorizontalScroll)
					name = "scrollbar_grab_horizontal";

				// grab image
				Bitmap bmp = this.Theme.GetImage(name);
				if (bmp != null)
				{
					// The grab image is centred on the thumb rectangle.
					Point location = Renderer.Align(ContentAlignment.MiddleCenter, rectScroller, bmp.Size);
					Renderer.DrawImage(pe.Graphics,
						this.Theme.GetImage(name),
						new Rectangle(location, bmp.Size),
						new Rectangle(0, 0, bmp.Width, bmp.Height),
						null
						);
				}
			}
		}

		/// <summary>
		/// Builds theme image names from an orientation prefix plus a state suffix. The top button
		/// falls back to the generic button image. The bottom button reuses the top bitmap when it
		/// has no image of its own. The thumb falls back to the top button's source image. The
		/// background has a single image for all states and is re-rendered only when that image
		/// exists.
		/// </summary>
		private void PreRenderBitmaps(Button.State state)
		{
			Bitmap bmp = null;
			Bitmap bmpBottom = null;
			Bitmap bmpThumb = null;
			Bitmap bmpBackground = null;

			string[] stateFileSuffix = new string[] { "_up", "_down", "_over" };
			string prefixButton = "scrollbar_button";
			string prefixButtonTop = "scrollbar_button_top";
			string prefixButtonBottom = "scrollbar_button_bottom";
			string prefixThumb = "scrollbar_thumb_vertical";
			string prefixBackground = "scrollbar_background_vertical";

			if(_orientation == ScrollOrientation.HorizontalScroll)
			{
				prefixButtonTop = "scrollbar_button_left";
				prefixButtonBottom = "scrollbar_button_right";
				prefixThumb = "scrollbar_thumb_horizontal";
				prefixBackground = "scrollbar_background_horizontal";
			}

			bmp = this.Theme.GetImage(prefixButtonTop + stateFileSuffix[(int)state]);  // set as "up"
			if (bmp == null)
				bmp = this.Theme.GetImage(prefixButton + stateFileSuffix[(int)state]);  // default top if not set

			Renderer.PreRender(ref _bitmapButtonTop[(int)state], ButtonSize, Corners, bmp);

			bmpBottom = this.Theme.GetImage(prefixButtonBottom + stateFileSuffix[(int)state]);
			if (bmpBottom != null)
				Renderer.PreRender(ref _bitmapButtonBottom[(int)state], ButtonSize, Corners, bmpBottom);
			else
				_bitmapButtonBottom[(int)state] = _bitmapButtonTop[(int)state];

			// scroller
			bmpThumb = this.Theme.GetImage(prefixThumb + stateFileSuffix[(int)state]);  // set as "up"
			if (bmpThumb == null)
				bmpThumb = bmp;  // default thumb if not set
			Renderer.PreRender(ref _bitmapScroller[(int)state], rectScroller.Size, Corners, bmpThumb);

			// bitmap is static across all states
			bmpBackground = this.Theme.GetImage(prefixBackground);
			if (bmpBackground != null)
				Renderer.PreRender(ref _bitmapBackground, rectBar.Size, Corners, bmpBackground);
		}
		#endregion

		#region AdjustSize
		/// <summary>
		/// Forces the thickness to the button size: width for vertical bars, height for horizontal
		/// ones.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);

			if (Theme != null)
			{
				if (_orientation == ScrollOrientation.VerticalScroll)
				{
					Width = ButtonSize.Width;
				}
				else if (_orientation == ScrollOrientation.HorizontalScroll)
				{
					Height = ButtonSize.Height;
				}
			}
		}
		#endregion

		#region Orientation Dependant Size/Mouse/Corner/Background Properties

		/// <summary>
		/// Uses screen coordinates; only differences between two readings are used, so the
		/// control's position does not matter.
		/// </summary>
		private int MouseLocation
		{
			get
			{
				return (_orientation == ScrollOrientation.VerticalScroll) ? Control.MousePosition.Y : Control.MousePosition.X;
			}
		}
		/// <summary>
		/// Horizontal bars transpose the theme size, e.g. 17x20 becomes 20x17.
		/// </summary>
		private Size ButtonSize
		{
			get
			{
				return (_orientation == ScrollOrientation.VerticalScroll) ? this.Theme.Settings.ScrollBarButtonSize : new Size(Theme.Settings.ScrollBarButtonSize.Height, Theme.Settings.ScrollBarButtonSize.Width);
			}
		}

		private Padding Corners
		{
			get
			{
				// Padding takes (left, top, right, bottom), so horizontal corners are transposed:
				// the theme's Top becomes Left, Left becomes Top, Bottom becomes Right and Right
				// becomes Bottom.
				return (_orientation == ScrollOrientation.VerticalScroll) ? this.Theme.Settings.ScrollBarCorners : new Padding(this.Theme.Settings.ScrollBarCorners.Top, this.Theme.Settings.ScrollBarCorners.Left, this.Theme.Settings.ScrollBarCorners.Bottom, this.Theme.Settings.ScrollBarCorners.Right);
			}
		}
		#endregion


		// ***************************************************************
		// hiding Control properties (to workaround a CP6 designer problem
		#region b/w compat
		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new AccessibleRole AccessibleRole
		{
			// These hidden properties always read a fixed value, and their setters force the base
			// property to that value.
			get { return AccessibleRole.Default; }
			set { base.AccessibleRole = System.Windows.Forms.AccessibleRole.Default; }
		}

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new string AccessibleName
		{
			get { return ""; }
			set { base.AccessibleName = ""; }
		}

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new string AccessibleDescription
		{
			get { return ""; }
			set { base.AccessibleDescription = ""; }
		}

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new bool AllowDrop
		{
			get { return false; }
			set { base.AllowDrop = false; }
		}

		/// <summary>
		/// These auto-properties hold their own storage separate from the base members they hide,
		/// so setting them leaves the control's real Anchor, Font, ForeColor, Padding, Text and the
		/// rest unchanged.
		/// </summary>
		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new AnchorStyles Anchor { get; set; }

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new Image BackgroundImage { get; set; }

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new ImageLayout BackgroundImageLayout { get; set; }

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new bool CausesValidation
		{
			get { return true; }
			set { base.CausesValidation = true; }
		}

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new ContextMenuStrip ContextMenuStrip { get; set; }

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new Font Font { get; set; }

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new Color ForeColor { get; set; }

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new ImeMode ImeMode { get; set; }

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new Padding Margin { get; set; }

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new Size MaximumSize { get; set; }

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new Padding Padding { get; set; }

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new RightToLeft RightToLeft { get; set; }

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new int TabIndex{ get; set; }

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new bool TabStop { get; set; }

		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new string Text { get; set; }
		#endregion
	}
}
