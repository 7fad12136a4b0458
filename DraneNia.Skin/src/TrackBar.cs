/*
 * A skinned horizontal slider control: it keeps an integer Value clamped to [Minimum, Maximum] and
 * draws it with theme images for the bar, an optional selection band, tick marks and a knob. Value
 * and pixel offsets along the bar are converted back and forth by ValueToBarPos and BarPosToValue,
 * and both use the geometry from barRect. Keyboard, mouse wheel and clicks on the bar change the
 * value at once through SetValue. Pressing on the knob sets _down and starts a 25 ms timer that
 * polls the mouse position until the button is released. SetValue raises ValueChanged on every
 * change, and only the user-driven paths also raise Scroll.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace DraneNia.Skin
{
	public class TrackBar : Control
	{
        private int _tickFrequency = 1;
        private TickMarks _tickMarks;
        private int _largeChange = 1;
        private int _smallChange = 1;
        private int _maximum = 100;
        private int _minimum = 0;
        private int _value = 50;

        /// <summary>
        /// Point in knob-image coordinates that sits on the bar's centre line; it is used only when
        /// CustomHotPoint is true, otherwise the theme's TrackBarKnobHotPoint applies.
        /// </summary>
        private Point _hotPoint = Point.Empty;
        private bool _customHotPoint = false;

        private bool _hasSelection = false;
        private int _selectionStart;
        private int _selectionEnd;
        private int _minimumSelection;

        /// <summary>
        /// Value the knob snaps to while dragging when within 10 pixels of it; any negative value,
        /// including the initial -1, turns snapping off.
        /// </summary>
        private int _lockingValue = -1;

        /// <summary>
        /// Target of ToDefault and position of the OnDefaultValue tick; the initial -1 lies outside
        /// a 0-based range, so ToDefault does nothing until it is set.
        /// </summary>
        private int _defaultValue = -1;

        /// <summary>
        /// Cached bar height; 0 means not yet resolved, so the TrackBarHeight getter keeps retrying
        /// while it stays 0.
        /// </summary>
        private int _trackBarHeight = 0;

        /// <summary>
        /// Knob and bar images are resolved or rendered lazily in OnPaint and PreRenderStates, and
        /// a null _imageKnobNorm makes painting and hit-testing give up.
        /// </summary>
        private Bitmap _imageKnobNorm;
        private Bitmap _imageKnobOver;
        private Bitmap _imageKnobDown;
        private Bitmap _imageKnobDownOver;
        private Bitmap _imageKnobDisabled;
        private Bitmap _imageBar;
        private Bitmap _imageTick;
        private bool _drawFocusedRect = false;

        /// <summary>
        /// Drag state: _down is true between a press on the knob and mouse-up, and _knobX and
        /// _mouseX hold the knob left edge and the screen mouse X taken at that press.
        /// </summary>
        private bool _down;
        private bool _over;
        private int _knobX;
        private int _mouseX;

        public event EventHandler Scroll;
        public event EventHandler ScrollingBegin;
        public event EventHandler ScrollingEnd;
        public event EventHandler ValueChanged;

        private DateTime dtMouseLeftDown = DateTime.Now;
        /// <summary>
        /// Polls the mouse while dragging instead of reacting to MouseMove; its Interval of 25 ms
        /// gives about 40 value updates per second.
        /// </summary>
        private Timer timerMousePressed = new Timer();

        public TrackBar():base()
        {
            // Double buffering keeps the several image draws in OnPaint from flickering.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.EnableNotifyMessage, true);

            timerMousePressed.Interval = 25;
            timerMousePressed.Tick+=new EventHandler(timerMousePressed_Tick);

            // Prefix for every theme image looked up, for example "trackbar_bar" and
            // "trackbar_knob_up".
            ImageSet = "trackbar";
        }

        public void ToDefault()
        {
            // A default outside the current range is ignored rather than clamped, so with Minimum
            // 0 the unset default of -1 leaves Value unchanged.
            if (DefaultValue < Minimum || DefaultValue > Maximum)
                return;

            SetValue(DefaultValue);
        }

        private int ValueToBarPos(int value)
        {
            // A zero-width range would divide by zero below, so every value maps to the bar's left
            // edge.
            if (Maximum == Minimum)
                return 0;

            // Out-of-range values also map to 0 instead of being clamped.
            if (value < Minimum || value > Maximum)
                return 0;

            // Linear map from value to pixels: with Minimum 0, Maximum 100 and a bar 200 px wide,
            // value 50 gives 50 * 2 = 100.
            return (int)Math.Round((
                (double)(value - Minimum) * ((double)(barRect.Width) / (double)(Maximum - Minimum))));
        }

        private int BarPosToValue(int barPos)
        {
            int val;

            // Inverse of ValueToBarPos, with the result clamped to the range: on a 0..100 range
            // over 200 px, barPos 130 gives round(65) = 65, and barPos -20 gives -10, which is
            // clamped to 0.
            val = Minimum + (int)Math.Round((
                (double)barPos * ((double)(Maximum - Minimum) / (double)(barRect.Width))));

            if (val < Minimum)
                val = Minimum;

            if (val > Maximum)
                val = Maximum;

            return val;
        }

        public int TickFrequency
        {
            get
            {
                return _tickFrequency;
            }
            set
            {
                _tickFrequency = value;
            }
        }

        public TickMarks ShowTickMarks 
        {
            get
            {
                return _tickMarks;
            }
            set
            {
                _tickMarks = value;
                Invalidate();
            }
        }

        public int LargeChange
        {
            get
            {
                return _largeChange;
            }
            set
            {
                _largeChange = value;
            }
        }

        public int SmallChange
        {
            get
            {
                return _smallChange;
            }
            set
            {
                _smallChange = value;
            }
        }

        public int Maximum
        {
            get
            {
                return _maximum;
            }
            set
            {
                SetMaximum(value);
            }
        }

        public int Minimum
        {
            get
            {
                return _minimum;
            }
            set
            {
                SetMinimum(value);
            }
        }

        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                // While the user drags the knob, assignments from code are dropped so they cannot
                // fight the drag.
                if (_down)
                    return;
                
                SetValue (value);
            }
        }

        public bool CustomHotPoint
        {
            get
            {
                return _customHotPoint;
            }
            set
            {
                _customHotPoint = value;
            }
        }

        public Point HotPoint
        {
            get
            {
                return _hotPoint;
            }
            set
            {
                _hotPoint = value;
            }
        }

        private Point KnobHotPoint
        {
            get
            {
                // Knob image point placed on the bar's vertical centre and on the bar's left
                // inset.
                if (!_customHotPoint)
                    return Theme.Settings.TrackBarKnobHotPoint;

                return _hotPoint;
            }
        }

        public bool Scrolling
        {
            get
            {
                // True only while the knob is held down for a drag.
                return _down;
            }
        }

        public int LockingValue
        {
            get
            {
                return _lockingValue;
            }
            set
            {
                _lockingValue = value;
            }
        }

        public int DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                _defaultValue = value;
            }
        }

        public bool HasSelection
        {
            get
            {
                return _hasSelection;
            }
            set
            {
                _hasSelection = value;
                Invalidate();
            }
        }

        public int SelectionStart
        {
            get
            {
                return _selectionStart;
            }
            set
            {
                // Clamped against the range as it stands when set; later changes to Minimum or
                // Maximum do not re-clamp the selection.
                if (value < _minimum) value = _minimum;
                if (value > _maximum) value = _maximum;

                _selectionStart = value;
                Invalidate();
            }
        }

        public int SelectionEnd
        {
            get
            {
                return _selectionEnd;
            }
            set
            {
                if (value < _minimum) value = _minimum;
                if (value > _maximum) value = _maximum;

                _selectionEnd = value;
                Invalidate();
            }
        }

        public int MinimumSelection
        {
            get
            {
                return _minimumSelection;
            }
            set
            {
                _minimumSelection = value;
            }
        }

        private void SetMaximum(int val)
        {
            // Lowering the maximum below the current value pulls the value down and raises
            // ValueChanged; Minimum is not adjusted.
            _maximum = val;

            if (_value > _maximum)
                SetValue(_maximum);

            Invalidate();
        }

        private void SetMinimum(int val)
        {
            _minimum = val;

            if (_value < _minimum)
                SetValue(_minimum);

            Invalidate();
        }

        private void SetValue(int val)
        {
            // The equality check runs before clamping, so a request equal to the current value
            // exits early, and an out-of-range request is clamped first and only then applied.
            if (_value == val)
                return;

            if (val < Minimum)
                val = Minimum;

            if (val > Maximum)
                val = Maximum;

            _value = val;
            OnValueChanged();
            Invalidate();
        }

        private int TrackBarHeight
        {
            get
            {
                // Resolution order is the theme's explicit TrackBarHeight setting, then the height
                // of the "_bar" image; the first non-zero result is cached for the control's
                // lifetime.
                if (_trackBarHeight == 0)
                {
                    if (Theme != null && Theme.Settings.TrackBarHeight != 0)
                    {
                        _trackBarHeight = Theme.Settings.TrackBarHeight;
                    }
                    else if (Theme != null)
                    {
                        Bitmap img = Theme.GetImage(ImageSet + "_bar");
                        if (img != null)
                            _trackBarHeight = img.Height;
                    }
                }
                return _trackBarHeight;
            }
        }

        public bool DrawFocusedRect
        {
            get
            {
                return _drawFocusedRect;
            }
            set
            {
                _drawFocusedRect = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (Theme == null)
                return;

            Graphics gr = pe.Graphics;

            // for accurate size and transparency, set the
            // images
            PreRenderStates();

            // Without a normal knob image nothing is drawn, because knobRect and the hit tests all
            // depend on its size.
            if (_imageKnobNorm == null)
                return;

            ImageAttributes attr = null;
            // Disabled takes precedence over hover; the chosen attributes tint the bar and
            // selection, while the knob uses its own pre-rendered state images.
            if (!Enabled)
            {
                attr = Theme.Settings.DisabledImageAttr;
            }
            else if (_over)
            {
                attr = Theme.Settings.OverImageAttr;
            }

            // draw bar image
            Renderer.PreRender(ref _imageBar, barRect.Size, Theme.Settings.TrackBarCorners,
                Theme.GetImage(ImageSet + "_bar"), null);
            // The bar is drawn first, then the selection, the ticks and the knob, so the knob ends
            // up on top.
            Renderer.DrawImage(pe.Graphics, _imageBar, barRect,
                new Rectangle(0, 0, _imageBar.Width, _imageBar.Height), attr);

            // draw selection
            if (_hasSelection)
            {
                //render selection
                Image imageSelection = Theme.GetImage(ImageSet + "_selection");
                if (imageSelection != null)
                {
                    // Selection band spans the bar positions of the two selection values: on a 200
                    // px bar over 0..100, start 20 and end 60 give x offset 40 and width 80.
                    Rectangle r = new Rectangle(
                        barRect.Left + ValueToBarPos(_selectionStart),
                        barRect.Top,
                        ValueToBarPos(_selectionEnd) - ValueToBarPos(_selectionStart),
                        barRect.Height);
                    Renderer.DrawImage(pe.Graphics, (Bitmap)imageSelection, r,
                        new Rectangle(0, 0, imageSelection.Width, imageSelection.Height), attr);
                }
            }

            // draw tick marks
            DrawTicks(gr);

            // draw knob
            if (!Enabled && _imageKnobDisabled != null)
                gr.DrawImage(_imageKnobDisabled, knobRect);
            else if (_down && _over && _imageKnobDownOver != null)
                gr.DrawImage(_imageKnobDownOver, knobRect);
            else if (_down && _imageKnobDown != null)
                gr.DrawImage(_imageKnobDown, knobRect);
            else if (_over && _imageKnobOver != null)
                gr.DrawImage(_imageKnobOver, knobRect);
            else
                gr.DrawImage(_imageKnobNorm, knobRect);

            // Dotted outline around the whole control, drawn at run time only and only when
            // focused and enabled by DrawFocusedRect.
            if (!DesignMode && _drawFocusedRect && Focused)
            {
                Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
                Pen p = new Pen( Color.Black, 1 );
                p.DashStyle = DashStyle.Dot;
                gr.DrawRectangle(p, r);
            }
        }

        private void PreRenderStates()
        {
            // The normal knob, pressed knob and tick images are cached after their first
            // successful lookup.
            if (_imageKnobNorm == null)
                _imageKnobNorm = Theme.GetImage(ImageSet + "_knob_up");

            if (_imageKnobNorm == null)
                return;

            if (_imageKnobDown == null)
                _imageKnobDown = Theme.GetImage(ImageSet + "_knob_down");

            // Hover, pressed-hover and disabled knobs are re-resolved on every paint: a dedicated
            // theme image is used when present, otherwise one is rendered from the normal or
            // pressed knob with the theme's over or disabled attributes.
            if (Theme.GetImage(ImageSet + "_knob_over") != null)
                _imageKnobOver = Theme.GetImage(ImageSet + "_knob_over");
            else
                Renderer.PreRender(ref _imageKnobOver, _imageKnobNorm.Size, Padding.Empty,
                    _imageKnobNorm, Theme.Settings.OverImageAttr);

            if (Theme.GetImage(ImageSet + "_knob_down_over") != null)
                _imageKnobDownOver = Theme.GetImage(ImageSet + "_knob_down_over");
            else if(_imageKnobDown != null)
                Renderer.PreRender(ref _imageKnobDownOver, _imageKnobDown.Size, Padding.Empty,
                    _imageKnobDown, Theme.Settings.OverImageAttr);

            if (Theme.GetImage(ImageSet + "_knob_disabled") != null)
                _imageKnobDisabled = Theme.GetImage(ImageSet + "_knob_disabled");
            else
                Renderer.PreRender(ref _imageKnobDisabled, _imageKnobNorm.Size, Padding.Empty,
                    _imageKnobNorm, Theme.Settings.DisabledImageAttr);

            if (_imageTick == null)
                _imageTick = Theme.GetImage(ImageSet + "_tick");
        }

        private void DrawTicks(Graphics gr)
		{
            if (!Enabled)
                return;

            if (_imageTick == null)
                return;

            // Ticks sit below the bar, offset by the theme's TrackBarTickOffset.
            int tickY = barRect.Bottom + Theme.Settings.TrackBarTickOffset;

            if (_tickMarks == TickMarks.OnFrequency)
            {
                if (TickFrequency <= 0)
                    return;

                // Number of intervals between ticks, using integer division: range 0..100 with
                // TickFrequency 10 gives 10 steps and therefore 11 ticks.
                int Steps = (Maximum - Minimum) / TickFrequency;
                if (Steps <= 0)
                    return;

                // Integer pixel spacing, so any remainder is left at the right end: a 205 px bar
                // with 10 steps gives delta 20 and a last tick at offset 200.
                int delta = barRect.Width / Steps;

                for (int i = 0; i <= Steps; i++)
                {
                    gr.DrawImage(_imageTick, barRect.Left + i * delta, tickY);
                }
            }

            // These modes draw one tick at the locking or default value; when that value is
            // outside the range, ValueToBarPos puts it at the left edge.
            if (_tickMarks == TickMarks.OnLockingValue)
            {
                gr.DrawImage(_imageTick, barRect.Left + ValueToBarPos(_lockingValue), tickY);
            }
            else if (_tickMarks == TickMarks.OnDefaultValue)
            {
                gr.DrawImage(_imageTick, barRect.Left + ValueToBarPos(_defaultValue), tickY);
            }
		}

        private Rectangle hitRect
        {
            get
            {
                if (_imageKnobNorm == null)
                    return Rectangle.Empty;

                // Clickable bar area spans the bar's width and the knob image's full height from
                // the top of the control, which is taller than the bar itself.
                return new Rectangle(barRect.Left,
                    0,
                    barRect.Width,
                    _imageKnobNorm.Height);
            }
        }

        private Rectangle barRect
        {
            get
            {
                if (Theme == null)
                    return Rectangle.Empty;

                // figure out where the track bar should go
                int barY = KnobHotPoint.Y - TrackBarHeight / 2;
                // Keeps the bar inside the control when the hot point is closer to the top than
                // half the bar height.
                if (barY < 0)
                    barY = 0;

                Point barTopLeft = new Point(KnobHotPoint.X, barY);

                // The hot point X insets the bar on both sides: with hot point (8, 10), bar height
                // 6, zero padding and Width 216, this gives (8, 7, 200, 6).
                return new Rectangle(
                    barTopLeft.X + Padding.Left,
                    barTopLeft.Y + Padding.Top,
                    Width - 2 * barTopLeft.X - Padding.Horizontal,
                    TrackBarHeight);
            }
        }

        private Rectangle knobRect
        {
            get
            {
                if (_imageKnobNorm == null)
                    return Rectangle.Empty;

                // Vertically places the hot point on the bar centre: with the bar at Top 7 and
                // height 6, the knob top is 7 + 3 - 10 = 0.
                return new Rectangle(
                    ValueToBarPos(Value) + Padding.Left,
                    barRect.Top + TrackBarHeight / 2 - KnobHotPoint.Y,
                    _imageKnobNorm.Width,
                    _imageKnobNorm.Height);
            }
        }

        private bool OverKnob(int X, int Y)
        {
            bool Result = false;
            Rectangle knobArea = knobRect;

            // Strict comparisons exclude the rectangle's edges, which also keeps the local
            // coordinates below valid GetPixel bounds.
            if (X > knobArea.X && X < knobArea.Right && Y > knobArea.Y && Y < knobArea.Bottom)
            {
                X -= knobArea.X;
                Y -= knobArea.Y;

                Bitmap im = _imageKnobNorm;
                // Only opaque pixels count, so clicks on transparent corners of the knob image
                // fall through to the bar hit test.
                Result = (im.GetPixel(X, Y).A > 0);
            }

            return Result;
        }

        private bool OverBar(int X, int Y)
        {
            bool Result = false;


            Rectangle rectArea = hitRect;

            // Edges are excluded here too, matching OverKnob.
            if (X > rectArea.X && X < rectArea.Right && Y > rectArea.Y && Y < rectArea.Bottom)
                Result = true;

            return Result;
        }
        
        private void timerMousePressed_Tick(object sender, EventArgs e)
        {
            if (_down == false)
                return;

            // Knob position is the start position plus the horizontal screen distance the mouse
            // has moved since the press, so a move of 40 px right gives _knobX + 40.
            int knobX = _knobX + Control.MousePosition.X - _mouseX;

            // Snapping: with LockingValue 50 at bar position 100, any knobX from 91 to 109 sets
            // the value to exactly 50 and raises Scroll on every tick, even if the value was
            // already 50.
            if (_lockingValue > -1 && Math.Abs(knobX-ValueToBarPos(_lockingValue)) < 10)
            {
                knobX = ValueToBarPos(_lockingValue);
                SetValue(LockingValue);
                OnScroll();
            }
            else
            {
                int newVal = BarPosToValue(knobX);
                if (Value != newVal)
                {
                    SetValue(newVal);
                    OnScroll();
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool Result = true;

            int val = Value;

            // Left and Up decrease, Right and Down increase by SmallChange; PageUp and PageDown
            // move by LargeChange; Home and End jump to the range ends.
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                    val-=SmallChange;
                    break;
                case Keys.Right:
                case Keys.Down:
                    val+=SmallChange;
                    break;
                case Keys.Prior:
                    val -= LargeChange;
                    break;
                case Keys.Next:
                    val += LargeChange;
                    break;
                case Keys.Home:
                    val = Minimum;
                    break;
                case Keys.End:
                    val = Maximum;
                    break;
                default:
                    // Unhandled keys go to the base class, whose result is returned; handled keys
                    // return true so they are consumed here.
                    Result = base.ProcessCmdKey(ref msg, keyData);
                    break;
            }

            // SetValue clamps the result, so with Value 2 and SmallChange 5, Left gives -3 and the
            // value becomes Minimum.
            if ( val != Value )
            {
                SetValue(val);
                OnScroll();
            }

            return Result;
        }

        private bool _processMouseWheel = true;
        public bool ProcessMouseWheel
        {
            get
            {
                return _processMouseWheel;
            }

            set
            {
                _processMouseWheel = value;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs me)
        {
            base.OnMouseWheel(me);

            if (!_processMouseWheel)
                return;

            int delta = 120;
            // One wheel notch (Delta 120) moves by three SmallChanges, and rolling forward
            // decreases the value: Delta 120 with SmallChange 1 gives -3, Delta -240 gives +6;
            // Scroll is raised even when clamping leaves the value unchanged.
            SetValue(Value - 3 * SmallChange * me.Delta / delta);
            OnScroll();
        }

        protected override void OnMouseMove(MouseEventArgs me)
        {
            base.OnMouseMove(me);

            bool overBar = OverBar(me.X, me.Y);
            bool overKnob = OverKnob(me.X, me.Y);
            // Hand cursor over the knob; elsewhere the current cursor is kept while the mouse is
            // captured, otherwise it is reset to the default.
            Cursor = overKnob ? Cursors.Hand : (Capture) ? Cursor : Cursors.Default;

            bool drawOver = overKnob || overBar;

            // Hover covers both the knob and the bar strip; entering takes keyboard focus and
            // leaving hands it to the parent, so the keys and wheel act only while hovered.
            if (_over != drawOver)
            {
                _over = drawOver;
                Invalidate();
                if (_over)
                    Focus();
                else
                    SetParentFocus();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Clears hover even if the pointer left during a drag; _down stays set until mouse-up.
            _over = false;
            Invalidate();
            SetParentFocus();

            base.OnMouseLeave (e);
        }

        protected override void OnMouseDown(MouseEventArgs me)
        {
            base.OnMouseDown(me);

            // A press on an opaque knob pixel starts a drag; a press elsewhere on the bar pages by
            // LargeChange.
            if (OverKnob(me.X, me.Y))
            {
                _down = true;
                _knobX = knobRect.X;
                _mouseX = Control.MousePosition.X;
                timerMousePressed.Start();
            }
            else
            {
                Rectangle knobArea = knobRect;
                if (OverBar(me.X, me.Y))
                {
                    // The page direction depends on which side of the knob centre was clicked; the
                    // knob does not jump to the click point.
                    if (me.X < knobArea.Left + knobArea.Width / 2)
                    {
                        SetValue(Value - LargeChange);
                    }
                    else
                    {
                        SetValue(Value + LargeChange);
                    }
                    OnScroll();
                }
            }

            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs me)
        {
            base.OnMouseUp(me);
            
            // Ends any drag; the timer stops polling and Value accepts external assignments again.
            _down = false;
            timerMousePressed.Stop();
            Invalidate();

        }

        /// <summary>
        /// Tick drawing modes read by DrawTicks.
        /// </summary>
        public enum TickMarks
        {
            None,
            OnFrequency,
            OnLockingValue,
            OnDefaultValue,
            Both,
            BottomRight
        }

        private void OnScroll()
        {
            // Raised only for user-initiated changes: keys, wheel, drag ticks and bar clicks.
            if (Scroll != null)
                Scroll(this, new EventArgs());
        }

        protected void OnScrollingBegin(EventArgs eventArgs)
        {
            if (ScrollingBegin != null)
                ScrollingBegin(this, eventArgs);
        }

        protected void OnScrollingEnd(EventArgs eventArgs)
        {
            if (ScrollingEnd != null)
                ScrollingEnd(this, eventArgs);
        }

        private void OnValueChanged()
        {
            // Raised from SetValue on every actual change, including changes made by code and by
            // range adjustments.
            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }
    }
}
