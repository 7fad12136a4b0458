/*
 * Paints a horizontal timeline: a strip of frames cut from a wide source image, a darkened area
 * outside the selected range, a selection frame with fade-in and fade-out overlays, and a position
 * pointer. Values from 0 to Maximum map linearly onto the padded bar width through ValueToBarPos
 * and BarPosToValue. Mouse down uses HitTest to pick the left handle, right handle or pointer; a
 * click on empty bar jumps the pointer there. Mouse move then drags that marker. Drags only set
 * change flags; a 25 ms timer turns them into SelectionStartChanged, SelectionEndChanged and
 * Scroll events, and mouse up flushes them before EndThumbDrag.
 */
using System.Drawing;
using System.Windows.Forms;

using Localize = VReveal.Localization;
using Props = VReveal.Properties.Resources;
using Renderer = DraneNia.Skin.Renderer;
using StringTable = VReveal.Localization;

namespace VReveal.Controls
{
	public class StripeSelection : DraneNia.Skin.Control
	{
		/// <summary>
		/// Drags keep the selection start and end more than this many value units apart.
		/// </summary>
		private const int MinimumSelectionLength = 1000;

		private string strLocClickToSeek;
		private string strLocClickDragStart;
		private string strLocClickDragEnd;

		/// <summary>
		/// Batches change notifications: mouse handlers set flags and each tick raises at most one
		/// event per flag.
		/// </summary>
		private System.Windows.Forms.Timer _timerEvents = new System.Windows.Forms.Timer();

		public enum Marker
		{
			None, Left, Right, Pos
		}
 
		public StripeSelection()
		{
			_timerEvents.Interval = 25; // 25 msec tick
			_timerEvents.Tick += new System.EventHandler(_timerEvents_Tick);
            if (!DesignMode)
            {
                // The timer starts only outside design mode, so no events fire while the control
                // sits in a designer.
                _timerEvents.Start();
            }

			// Shows the hover hints chosen in OnMouseMove after a 500 ms delay.
			toolTip1 = new ToolTip();
			toolTip1.InitialDelay = 500;

			// Localized hint texts, compared against the current tooltip text in OnMouseMove.
			strLocClickDragStart = Localize.useString("strLocClickDragStart");
			strLocClickDragEnd = Localize.useString("strLocClickDragEnd");
			strLocClickToSeek = Localize.useString("strLocClickToSeek");
		}
 
		public int SelectionStart
		{
			get { return _selectionStart; }
			// Setting stores the raw value and repaints; there is no clamping, and no event is
			// raised, since events come only from mouse interaction.
			set
			{
				_selectionStart = value;
				Invalidate();
			}
		}

		public int SelectionEnd
		{
			get { return _selectionEnd; }
			set
			{
				_selectionEnd = value;
				Invalidate();
			}
		}

		public bool HasSelection
		{
			get { return _hasSelection; }
			set
			{
				_hasSelection = value;
				Invalidate();
			}
		}

		public int MinimumSelection
		{
			get { return _minimumSelection; }
			// Only stored; the drag limits use MinimumSelectionLength.
			set { _minimumSelection = value; }
		}

		public int Maximum
		{
			get { return _maximum; }
			set
			{
				_maximum = value;
				Invalidate();
			}
		}

		public int Value
		{
			get { return _value; }
			set
			{
				_value = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Length in value units, turned into pixels with ValueToBarPos when painted; drawn only if
		/// HasFadeIn and HasSelection are both set.
		/// </summary>
		public int FadeInLength
		{
			get { return _fadeInLength; }
			set
			{
				_fadeInLength = value;
				Invalidate();
			}
		}

		public int FadeOutLength
		{
			get { return _fadeOutLength; }
			set
			{
				_fadeOutLength = value;
				Invalidate();
			}
		}
 
		public bool HasFadeIn
		{
			get { return _hasFadeIn; }
			set
			{
				_hasFadeIn = value;
				Invalidate();
			}
		}

		public bool HasFadeOut
		{
			get { return _hasFadeOut; }
			set
			{
				_hasFadeOut = value;
				Invalidate();
			}
		}

		private int _selectionStart;

		private int _selectionEnd = 100;
		private bool _hasSelection = false;
		private int _minimumSelection = 0;
		private int _maximum = 100;
		private int _value = 50;

		private int _fadeInLength = 0;
		private int _fadeOutLength = 0;
		private bool _hasFadeIn = false;
		private bool _hasFadeOut = false;

		public event System.EventHandler SelectionStartChanged;
		public event System.EventHandler SelectionEndChanged;
		public event System.EventHandler Scroll;
		public event System.EventHandler StartThumbDrag;
		public event System.EventHandler EndThumbDrag;

		private Image _image;

		private Bitmap _bmpFadeIn;
		private Bitmap _bmpFadeOut;
		[System.ComponentModel.Browsable(true)]
		public Image Image
		{
			get { return _image; }
			// Replacing the image drops the cached frame strip so the next paint rebuilds it.
			set
			{
				_image = value;
				if (_imageScreen != null)
				{
					_imageScreen.Dispose();
					_imageScreen = null;
				}
				Invalidate();
			}
		}
		/// <summary>
		/// Cached frame strip sized to the padded bar; rebuilt when that size changes or the image
		/// is replaced.
		/// </summary>
		private Bitmap _imageScreen;

		private Bitmap _bmpSelection;

		/// <summary>
		/// Returns the pixel offset from the bar's left edge; values outside 0..Maximum, or Maximum
		/// 0, give 0. Example: Width 210 with 5 px padding each side gives a 200 px bar, so value
		/// 50 of Maximum 100 maps to 100.
		/// </summary>
		private int ValueToBarPos(int value)
		{
			int minimum = 0;

			if (value < minimum || value > Maximum
				|| Maximum == minimum)
				return 0;

			Rectangle rectBar = new Rectangle(
				Padding.Left, Padding.Top,
				Width - Padding.Horizontal, Height - Padding.Vertical);

			return (int)System.Math.Round(
				(double)(value - minimum) * rectBar.Width
				/ (Maximum - minimum));
		}
		
		/// <summary>
		/// Inverse of ValueToBarPos, clamped to 0..Maximum. Example: on a 200 px bar with Maximum
		/// 100, offset 150 gives 75, and offset -20 clamps to 0.
		/// </summary>
		private int BarPosToValue(int barPos)
		{
			int minimum = 0;
			
			Rectangle rectBar = new Rectangle(
				Padding.Left, Padding.Top,
				Width - Padding.Horizontal, Height - Padding.Vertical);

			int value = minimum + (int)System.Math.Round(
				((double)barPos * (Maximum - minimum)/ rectBar.Width));

			if (value < minimum)
				value = minimum;
			if (value > Maximum)
				value = Maximum;
			return value;
		}

		/// <summary>
		/// Layers are painted in order: frames, dimming, border, selection frame, fades, then the
		/// pointer, so the pointer stays on top.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			Rectangle rect = new Rectangle(
				Padding.Left, Padding.Top,
				Width - Padding.Horizontal, Height - Padding.Vertical);
			
			if (_image != null)
			{
				// The source image is read as a row of frames, each 3:2 wide. Example: height 60
				// gives 90 px frames, so a 900 px wide image holds 10 frames.
				int barLength = _image.Height * 3 / 2; // 3:2
				int imageLength = _image.Width / barLength;
				if (imageLength > 0)
				{
					// The frame count to show is estimated from the control's 3:2 cells and then
					// snapped to all, a half, a third or a quarter of the source frames so frames
					// are sampled evenly. Example: Height 40 and Width 300 give 60 px cells and 5
					// bars; with 10 source frames, 5 is not above 10/2 but is above 10/3, so 5
					// stays.
					int screenBarLength = Height * 3 / 2;
					int numBars = (int)((double)Width / screenBarLength + 0.5);
					if (numBars > imageLength)
						numBars = imageLength;
					else if (numBars > imageLength / 2)
						numBars = imageLength;
					else if (numBars > imageLength / 3)
						numBars = imageLength / 2;
					else if (numBars > imageLength / 4)
						numBars = imageLength / 3;
					else
						numBars = imageLength / 4;

					// Step between sampled source frames; with 10 frames and 5 bars every second
					// frame is used.
					int barSkip = imageLength / numBars;

					// barHeight is the source width that would fill the bar at the source scale,
					// and mod is each frame's excess, cropped half from each side. Example: a
					// 200x40 bar with a 60 px high image gives 300, and with 5 bars of 90, mod is
					// (450-300)/5 = 30, so 15 px is cut from each side.
					int barHeight = rect.Width * _image.Height / rect.Height;
					int mod = (numBars * barLength - barHeight) / numBars;
					if (mod < 0)
						mod = 0;

					if (_imageScreen != null
						&& _imageScreen.Size != rect.Size)
					{
						_imageScreen.Dispose();
						_imageScreen = null;
					}
					if (_imageScreen == null)
					{
						_imageScreen = new Bitmap(
							rect.Width, rect.Height,
							System.Drawing.Imaging.PixelFormat.Format24bppRgb);
						Graphics screenGraphics = Graphics.FromImage(_imageScreen);
						screenGraphics.InterpolationMode
							= System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						for (int i = 0; i < numBars; i++)
						{
							// The width is rounded up so neighbouring tiles leave no gap.
							Rectangle dest = new Rectangle(
								i * rect.Width / numBars,
								0,
								(int)((double)rect.Width / numBars + .99),
								rect.Height);
							Rectangle src = new Rectangle(
								i * barSkip * barLength + mod / 2,
								0,
								barLength - mod, _image.Height);
							screenGraphics.DrawImage(_image, dest, src, GraphicsUnit.Pixel);
							// Divider lines go between frames, not before the first.
							if (i > 0)
							{
								screenGraphics.DrawLine(Pens.Black, dest.Left, dest.Top, dest.Left, dest.Bottom);
							}
						}
					}

					pe.Graphics.InterpolationMode
						= System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					Renderer.DrawImage(pe.Graphics, _imageScreen, rect,
						new Rectangle(0, 0, _imageScreen.Width, _imageScreen.Height));
				}
			}

			if (_hasSelection)
			{
				int x1 = rect.Left + ValueToBarPos(SelectionStart);
				int x2 = rect.Left + ValueToBarPos(SelectionEnd);

				// Black at alpha 192 dims the parts outside the selection.
				Brush darkBrush = new SolidBrush(
					Color.FromArgb(192, 0, 0, 0));
				pe.Graphics.FillRectangle(darkBrush,
					new Rectangle(
						rect.Left, rect.Top,
						ValueToBarPos(SelectionStart), rect.Height));
				pe.Graphics.FillRectangle(darkBrush,
					new Rectangle(
						x2, rect.Top,
						rect.Width - ValueToBarPos(SelectionEnd), rect.Height));

				pe.Graphics.DrawRectangle(System.Drawing.Pens.Black, rect);

				// The frame is 24 px wider, a 12 px padding on each side for the handles, and 5 px
				// taller; it is drawn starting 12 px left of x1 and 2 px above the bar.
				System.Drawing.Size sizeBmp
					= new Size(x2 - x1 + 24, rect.Height + 5);

				Image imgMarker = Props.timeline_marker;
				// The ref lets PreRender reuse or replace the bitmap held in the field.
				Renderer.PreRender(ref _bmpSelection, sizeBmp,
									new Padding(12, 4, 12, 4), imgMarker);

				pe.Graphics.DrawImage(_bmpSelection,
					new Rectangle(
						x1 - (24 / 2), rect.Top - 2,
						_bmpSelection.Width,
						_bmpSelection.Height),
					new Rectangle(
						0, 0,
						_bmpSelection.Width, _bmpSelection.Height),
					GraphicsUnit.Pixel);

				if (_hasFadeIn)
				{
					// Fade In
					Image imgFadeIn = Props.fade_in_up;
					Renderer.PreRender(ref _bmpFadeIn,
						new Size(this.ValueToBarPos(_fadeInLength), rect.Height),
						new Padding(2, 1, 2, 1), imgFadeIn);
				
					// Drawn only if PreRender left a bitmap in the field; the fade-in starts at
					// the selection start and extends right.
					if (_bmpFadeIn != null)
					{
						pe.Graphics.DrawImage(_bmpFadeIn,
							new Rectangle(
								x1, rect.Top,
								this.ValueToBarPos(_fadeInLength), rect.Height),
							new Rectangle(
								0, 0,
								_bmpFadeIn.Width, _bmpFadeIn.Height),
							GraphicsUnit.Pixel);
					}
				}

				if (_hasFadeOut)
				{
					// Fade Out
					Image imgFadeOut = Props.fade_out_up;
					Renderer.PreRender(ref _bmpFadeOut,
						new Size(this.ValueToBarPos(_fadeOutLength), rect.Height),
						new Padding(2, 1, 2, 1), imgFadeOut);

					if (_bmpFadeOut != null)
					{
						pe.Graphics.DrawImage(_bmpFadeOut,
							new Rectangle(
								x2 - this.ValueToBarPos(_fadeOutLength), rect.Top,
								this.ValueToBarPos(_fadeOutLength), rect.Height),
							new Rectangle(
								0, 0,
								_bmpFadeOut.Width, _bmpFadeOut.Height),
							GraphicsUnit.Pixel);

					}
				}
			}

			// The pointer is centred on the value and stretched to the bar height plus one pixel.
			int x = rect.Left + ValueToBarPos(Value);

			Image imgPointer = Props.timeline_pointer;
			pe.Graphics.DrawImage(imgPointer,
					new Rectangle(
						x - imgPointer.Width / 2,
						rect.Top,
						imgPointer.Width,
						rect.Height + 1),
					new Rectangle(0, 0,
						imgPointer.Width,
						imgPointer.Height),
					GraphicsUnit.Pixel);
		}

		/// <summary>
		/// The marker being dragged; None from mouse up until the next mouse down.
		/// </summary>
		public Marker SelectedMarker
		{
			get { return _selectedMarker; }
		}
 
		private Marker _selectedMarker;
		/// <summary>
		/// Marker pixel offset at mouse down; OnMouseMove adds the drag distance to it.
		/// </summary>
		private int _selectedMarkerX;

		private System.Drawing.Point pointDown = Point.Empty;

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs me)
		{
			_selectedMarker = HitTest(me.Location);

			if (_selectedMarker == Marker.Left)
			{
				_selectedMarkerX = ValueToBarPos(_selectionStart);
			}
			else if (_selectedMarker == Marker.Right)
			{
				_selectedMarkerX = ValueToBarPos(_selectionEnd);
			}
			else if (_selectedMarker == Marker.Pos)
			{
				_selectedMarkerX = ValueToBarPos(_value);
			}
			else
			{
				// Empty-bar click: the value jumps to the clicked offset, the pointer is dragged
				// from there, and the flag makes the next tick raise Scroll.
				int oldPos = BarPosToValue(me.X - Padding.Left);
                _selectedMarkerX = me.X - Padding.Left;
				_selectedMarker = Marker.Pos;

                if (oldPos != _value)
                {
                    _value = oldPos;
                    _valueChanged = true;
                }
            }

			// Raised on every mouse down, seek clicks included.
			if (StartThumbDrag != null)
				StartThumbDrag(this, null);

			// Anchor for the drag distance in OnMouseMove.
			pointDown = me.Location;
			base.OnMouseDown(me);
		}

		/// <summary>
		/// Set by the mouse handlers, raised and cleared by _timerEvents_Tick.
		/// </summary>
		private bool _selectionStartChanged;
		private bool _selectionEndChanged;
		private bool _valueChanged;

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs me)
		{
			Rectangle rectBar = new Rectangle(
				Padding.Left, Padding.Top,
				Width - Padding.Horizontal, Height - Padding.Vertical);
			
			// Keeps the grab offset within the handle. Example: marker at 100, pressed at x 95,
			// now at 120, gives 125.
			int mouseX = _selectedMarkerX + me.X - pointDown.X;
			
			if (_selectedMarker == Marker.Left)
			{
				int oldPos = BarPosToValue(mouseX);
				// A move that would bring start within MinimumSelectionLength of end is ignored,
				// and the handle stays where it last was.
				if (oldPos < _selectionEnd - MinimumSelectionLength)
                {
                    if (oldPos != _selectionStart)
                    {
                        _selectionStart = oldPos;
                        _selectionStartChanged = true;
                    }
                }

			}

			if (_selectedMarker == Marker.Right)
			{
				int oldPos = BarPosToValue(mouseX);
				// Same rule for the end handle, measured from the start.
				if (oldPos > _selectionStart + MinimumSelectionLength)
                {
                    if (oldPos != _selectionEnd)
                    {
                        _selectionEnd = oldPos;
                        _selectionEndChanged = true;
                    }
                }

			}

			if (_selectedMarker == Marker.Pos)
			{
				int oldPos = BarPosToValue(mouseX);
                if (oldPos != _value)
                {
                    _value = oldPos;
                    _valueChanged = true;
                }
            }

            // With no drag in progress, hovering only updates cursor and tooltip; the tooltip text
            // is replaced, after hiding the old tip, only when it differs.
            if (_selectedMarker == Marker.None)
            {
                switch (HitTest(me.Location))
                {
                    case Marker.Left:
                        #region Left
                        string test = toolTip1.GetToolTip(this);
                        if (!this.strLocClickDragStart.Equals(test))
                        {
                            toolTip1.Hide(this);
                            toolTip1.SetToolTip(this, this.strLocClickDragStart);
                        }
                        Cursor = Cursors.SizeWE;
                        #endregion
                        break;

                    case Marker.Right:
                        #region Right
                        string test2 = toolTip1.GetToolTip(this);
                        if (!this.strLocClickDragEnd.Equals(test2))
                        {
                            toolTip1.Hide(this);
                            toolTip1.SetToolTip(this, this.strLocClickDragEnd);
                        }
                        Cursor = Cursors.SizeWE;
                        #endregion
                        break;

                    // The pointer zone changes the cursor but keeps the current tooltip.
                    case Marker.Pos:
                        Cursor = Cursors.Hand;
                        break;

                    case Marker.None:
                        string test3 = toolTip1.GetToolTip(this);
                        if (!this.strLocClickToSeek.Equals(test3))
                        {
                            toolTip1.Hide(this);
                            toolTip1.SetToolTip(this, this.strLocClickToSeek);
                        }
                        Cursor = Cursors.Arrow;
                        break;
                }
            }
		
			base.OnMouseMove(me);
		}

		/// <summary>
		/// Each pending flag raises its event once and is cleared, so many moves within 25 ms
		/// produce one event. OnMouseUp also calls this directly.
		/// </summary>
		private void _timerEvents_Tick(object sender, System.EventArgs e)
		{
			if (_selectionStartChanged)
				OnSelectionStartChanged();
			_selectionStartChanged = false;
			if (_selectionEndChanged)
				OnSelectionEndChanged();
			_selectionEndChanged = false;
			if (_valueChanged)
				OnScroll();
			_valueChanged = false;
		}

		private void OnSelectionStartChanged()
		{
			if (SelectionStartChanged != null)
				SelectionStartChanged(this, null);
		}
		private void OnSelectionEndChanged()
		{
			if (SelectionEndChanged != null)
				SelectionEndChanged(this, null);
		}
		private void OnScroll()
		{
			if (Scroll != null)
				Scroll(this, null);
		}

		/// <summary>
		/// Width in pixels of the pointer's hit zone, centred on the pointer.
		/// </summary>
		private int ScrollSensitiveWidth = 16;
		
		/// <summary>
		/// The left zone spans the handle image width left of the start and the right zone spans it
		/// right of the end; right is checked last, so it wins where both overlap, and the pointer
		/// is tried only if neither handle is hit. Handles are tested even when HasSelection is
		/// false.
		/// </summary>
		Marker HitTest(Point point)
		{
			Rectangle rect = new Rectangle(
				Padding.Left, Padding.Top,
				Width - Padding.Horizontal, Height - Padding.Vertical);

			int x1 = rect.Left + ValueToBarPos(SelectionStart);
			int x2 = rect.Left + ValueToBarPos(SelectionEnd);
			int x = rect.Left + ValueToBarPos(Value);

			Marker hitTest = Marker.None;

			Image imgLeft = Props.timeline_left_up;
			Image imgRight = Props.timeline_right_up;
			
			if (imgLeft != null && imgRight != null)
			{
				Rectangle rectLeft = new Rectangle(x1 - imgLeft.Width, rect.Top, imgLeft.Width, rect.Height);
				Rectangle rectRight = new Rectangle(x2, rect.Top, imgRight.Width, rect.Height);
				if (rectLeft.Contains(point))
					hitTest = Marker.Left;
				if (rectRight.Contains(point))
					hitTest = Marker.Right;
			}
			
			if (hitTest == Marker.None)
			{
				Rectangle rectPos = new Rectangle(
					x - ScrollSensitiveWidth / 2, rect.Top,
					ScrollSensitiveWidth, rect.Height);

				if (rectPos.Contains(point))
					hitTest = Marker.Pos;
			}
			
			return hitTest;
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs me)
		{
			// Pending changes are flushed first so EndThumbDrag listeners see the final values.
			_timerEvents_Tick(this, null);

			if (EndThumbDrag != null)
				EndThumbDrag(this, null);
		
			// Clearing the marker returns OnMouseMove to hover mode.
			_selectedMarker = Marker.None;

			base.OnMouseUp(me);
		}

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// StripeSelection
			// 
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.ToolTip toolTip1;
    }
}
