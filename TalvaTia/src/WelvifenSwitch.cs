/*
 * A Windows Forms control that shows a value in a read-only text box beside two checkbox-style
 * buttons, working either as an on/off switch or as a stepped number. Mode picks the behaviour. In
 * Bool mode the buttons set on and off. In Int and Float modes they add or subtract Increment from
 * an integer kept within Minimum and Maximum, and Float mode stores its value in that same
 * integer, scaled by ten to the power of FloatDecimals. Every value change goes through SetBool or
 * SetInt, which store the value and redraw the text, colours and button checked states.
 * ValueModified is raised only by the button and timer handlers, and holding a button in numeric
 * mode repeats the step through a shared timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalvaTia
{
	// WelvifenSwitchMode
	// Bool renders two toggle buttons - ON and OFF - ColorOn and ColorOff colors
	// Int change values on minus/plus buttons
	// Float same as Int but Value is casted to Float and TextBox Value is rendered with given number of decimals

	public enum WelvifenSwitchMode
	{
		Bool,
		Int,
		Float
	}

	// WelvifenSwitch
	// Can be modified with unlimited basic palette to match application UI style

	public class WelvifenSwitch : UserControl
	{
		// const

		private int mouseHoldIntervalInMS = 50;

		// members

		private WelvifenSwitchMode _mode;
		/// <summary>
		/// Meaningful only in Bool mode; SetBool and SetMode force it to false in the numeric
		/// modes.
		/// </summary>
		private bool _valueBool;
		/// <summary>
		/// Holds the numeric value in Int and Float modes (scaled in Float), always clamped and
		/// snapped by SetInt; forced to 0 in Bool mode.
		/// </summary>
		private int _valueInt = 0;
		private int _minimum = 0;
		private bool _minimumIsOff = true;
		private int _maximum = 100;
		private System.Drawing.Color _colorNumber = ColorSheme.WelsanoSkinColors.WindowText;
		private System.Drawing.Color _colorOn = ColorSheme.WelsanoSkinColors.Purple;
		private System.Drawing.Color _colorOff = ColorSheme.WelsanoSkinColors.SteelBlue;
		/// <summary>
		/// Read through FloatDecimals, which reports 0 outside Float mode, so the stored count
		/// applies only there.
		/// </summary>
		private uint _floatDecimals = 2;
		private uint _increment = 1;

		// event

		public event EventHandler ValueModified;

		// IDisposable members

		private IContainer components = null;

		// Windows Forms Designer members

		public System.Windows.Forms.TextBox textBoxValue;
		protected WelvifenRenderedSpeedButton buttonPlus;
		protected WelvifenRenderedSpeedButton buttonMinus;
		/// <summary>
		/// Shared by both buttons; the tick handler tells plus from minus by which button holds
		/// mouse capture.
		/// </summary>
		private System.Windows.Forms.Timer timerMouseHold;

		// constructors

		public WelvifenSwitch()
		{
			// The child controls must exist before the scheme is applied and before SetMode writes
			// button texts; SetMode(Bool) leaves the control showing off.
			InitializeComponent();
			ColorSheme.WelsanoSkinColors.ApplyScheme(this);
			SetMode(WelvifenSwitchMode.Bool);
		}

		// Mode

		private void SetMode(WelvifenSwitchMode val)
		{
			// Clears the value that belongs to the mode being left and relabels the buttons for
			// the new one.
			switch (val)
			{
				case (WelvifenSwitchMode.Bool):
					_valueInt = 0;
					buttonPlus.Text = "on";
					buttonMinus.Text = "off";
					break;

				default:
					_valueBool = false;
					buttonPlus.Text = "+";
					buttonMinus.Text = "-";
					break;
			}
			// Mode must be stored before ResetValue, because SetBool and SetInt decide by Mode
			// whether to render or to zero their field.
			_mode = val;
			ResetValue();
		}

		// Value

		private void ResetValue()
		{
			// Only the setter matching Mode renders; the other zeroes its field. The click and
			// timer handlers call this to redraw after a step.
			SetBool(_valueBool);
			SetInt(_valueInt);
			this.Invalidate();
		}

		/// <summary>
		/// Outside Bool mode the value is discarded. In Bool mode plus is checked for on and minus
		/// for off, so the pair acts like two radio buttons.
		/// </summary>
		private void SetBool(bool val)
		{
			if (Mode == WelvifenSwitchMode.Bool)
			{
				_valueBool = val;
				textBoxValue.BackColor = ColorSheme.WelsanoSkinColors.Control;
				textBoxValue.ForeColor = _valueBool ? ColorOn : ColorOff;
				textBoxValue.Text = _valueBool ? "on" : "off";
				buttonPlus.Checked = _valueBool;
				buttonMinus.Checked = !_valueBool;
			}
			else
			{
				_valueBool = false;
			}
		}
		private void SetInt(int val)
		{
			if (Mode != WelvifenSwitchMode.Bool)
			{
				// Clamps to the range, then snaps down to a multiple of Increment counted from
				// Minimum. With Minimum 3, Increment 5 and val 17: (17 - 3) / 5 = 2, times 5 is
				// 10, stored 13. When the range is not a multiple of Increment, Maximum itself
				// snaps lower: Minimum 0, Maximum 98, Increment 5 stores 95.
				if (val < _minimum) val = _minimum;
				if (val > _maximum) val = _maximum;
				_valueInt = _minimum + ((val - _minimum) / (int)_increment * (int)_increment);
				textBoxValue.BackColor = ColorSheme.WelsanoSkinColors.Control;
				// At Minimum with MinimumIsOff the text reads off in ColorOff. Otherwise the value
				// uses the n format at FloatDecimals places, so Float 150 with 2 decimals shows
				// 1.50, and Int mode shows a whole number with group separators.
				textBoxValue.ForeColor = SpecialTextForMinimum ? ColorOff : ColorNumber;
				textBoxValue.Text = SpecialTextForMinimum ? "off" : String.Format("{0:n" + FloatDecimals.ToString() + "}", ValueFloat);
				// In numeric mode the checked state marks the limits: plus is checked at Maximum,
				// minus at Minimum.
				buttonPlus.Checked = _valueInt == _maximum;
				buttonMinus.Checked = _valueInt == _minimum;
			}
			else
			{
				_valueInt = 0;
			}
		}
		private void SetFloat(float val)
		{
			// Float mode stores the value scaled by 10^FloatDecimals. With 2 decimals, 1.5 becomes
			// ValueInt 150, and any further digits are rounded away.
			int decimals = (Mode == WelvifenSwitchMode.Float) ? (int)Math.Pow(10, FloatDecimals) : 1;
			// Math.Round rounds halves to even here, so in Int mode 2.5 becomes 2 and 3.5 becomes
			// 4; the ValueInt setter then clamps and snaps the result.
			ValueInt = (int)Math.Round((double)val * decimals);
		}
		/// <summary>
		/// Inverse of SetFloat; in Int mode the divisor is 1, so ValueFloat equals ValueInt.
		/// </summary>
		private float GetFloat()
		{
			float decimals = (Mode == WelvifenSwitchMode.Float) ? (float)Math.Pow(10, FloatDecimals) : 1;
			return ((float)ValueInt / decimals);
		}

		// properties

		private bool SpecialTextForMinimum { get { return _minimumIsOff && (_valueInt == _minimum); } }

		// major public properties

		public WelvifenSwitchMode Mode { get { return _mode; } set { SetMode(value); } }
		public bool ValueBool { get { return _valueBool; } set { SetBool(value); } }
		public int ValueInt { get { return _valueInt; } set { SetInt(value); } }
		public float ValueFloat { get { return GetFloat(); } set { SetFloat(value); } }
		/// <summary>
		/// Only invalidates the text box; the off text appears or disappears the next time the
		/// value is set.
		/// </summary>
		public bool MinimumIsOff { get { return _minimumIsOff; } set { _minimumIsOff = value; textBoxValue.Invalidate(); } }
		/// <summary>
		/// Re-assigning the current value re-clamps and re-snaps it to the new bounds; Maximum does
		/// the same.
		/// </summary>
		public int Minimum { get { return _minimum; } set { _minimum = value; ValueInt = _valueInt; } }
		public int Maximum { get{ return _maximum; } set { _maximum = value; ValueInt = _valueInt; } }

		// extra public properties

		public System.Drawing.Color ColorNumber { get { return _colorNumber; } set { _colorNumber = value; } }
		/// <summary>
		/// The colour setters only store the colour; it shows on the next value change.
		/// </summary>
		public System.Drawing.Color ColorOn { get { return _colorOn; } set { _colorOn = value; } }
		public System.Drawing.Color ColorOff { get { return _colorOff; } set { _colorOff = value; } }
		/// <summary>
		/// Returns 0 outside Float mode, which makes the scale factor 1 and the displayed number
		/// whole.
		/// </summary>
		public uint FloatDecimals { get { return (Mode == WelvifenSwitchMode.Float) ? _floatDecimals : 0; } set { _floatDecimals = value; } }
		/// <summary>
		/// Changing Increment does not re-snap the current value; it applies from the next set.
		/// </summary>
		public uint Increment { get { return _increment; } set { _increment = value; } }

		// overrides

		protected override void OnFontChanged(EventArgs e)
		{
			// Keeps the text box and both buttons in the control's font.
			textBoxValue.Font = this.Font;
			buttonPlus.Font = this.Font;
			buttonMinus.Font = this.Font;
			base.OnFontChanged(e);
		}

		// event handlers

		private void buttonMinus_Click(object sender, System.EventArgs e)
		{
			// Steps only when buttonMinus reports Checked; either way the value is redrawn and
			// Checked reassigned, so the button's state follows the value rather than the click.
			if (buttonMinus.Checked)
			{
				if (Mode == WelvifenSwitchMode.Bool) ValueBool = false;
				else ValueInt -= (int)_increment;
				TriggerValueModified();
			}
			// reset value
			ResetValue();
			// In Bool mode minus stays checked while off; in numeric mode only at Minimum.
			buttonMinus.Checked = Mode == WelvifenSwitchMode.Bool ? !_valueBool : _valueInt == _minimum;
		}
		private void buttonMinus_DoubleClick(object sender, System.EventArgs e)
		{
			// Unlike the single click this steps without testing Checked, and ValueModified is
			// raised even when the value is already at its limit.
			if (Mode == WelvifenSwitchMode.Bool) ValueBool = false;
			else ValueInt -= (int)_increment;
			TriggerValueModified();
			// reset value
			ResetValue();
			buttonMinus.Checked = Mode == WelvifenSwitchMode.Bool ? !_valueBool : _valueInt == _minimum;
		}

		/// <summary>
		/// Mirrors buttonMinus_Click for the on side and the upward step; afterwards plus stays
		/// checked while on or at Maximum.
		/// </summary>
		private void buttonPlus_Click(object sender, EventArgs e)
		{
			if (buttonPlus.Checked)
			{
				if (Mode == WelvifenSwitchMode.Bool) ValueBool = true;
				else ValueInt += (int)_increment;
				TriggerValueModified();
			}
			// reset value
			ResetValue();
			buttonPlus.Checked = Mode == WelvifenSwitchMode.Bool ? _valueBool : _valueInt == _maximum;
		}
		private void buttonPlus_DoubleClick(object sender, EventArgs e)
		{
			if (Mode == WelvifenSwitchMode.Bool) ValueBool = true;
			else ValueInt += (int)_increment;
			TriggerValueModified();
			// reset value
			ResetValue();
			buttonPlus.Checked = Mode == WelvifenSwitchMode.Bool ? _valueBool : _valueInt == _maximum;
		}

		private void buttonMinus_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Mode != WelvifenSwitchMode.Bool)
			{
				// Capture marks this button as the held one for the timer; the first tick waits
				// the system mouse hover time before repeating.
				buttonMinus.Capture = true;
				timerMouseHold.Interval = SystemInformation.MouseHoverTime;
				timerMouseHold.Start();
			}
		}
		private void buttonMinus_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Mode != WelvifenSwitchMode.Bool)
			{
				buttonMinus.Capture = false;
				// Restores the initial delay so the next press again waits before repeating.
				timerMouseHold.Stop();
				timerMouseHold.Interval = SystemInformation.MouseHoverTime;
			}
		}

		private void buttonPlus_MouseDown(object sender, MouseEventArgs e)
		{
			if (Mode != WelvifenSwitchMode.Bool)
			{
				buttonPlus.Capture = true;
				timerMouseHold.Interval = SystemInformation.MouseHoverTime;
				timerMouseHold.Start();
			}
		}
		private void buttonPlus_MouseUp(object sender, MouseEventArgs e)
		{
			if (Mode != WelvifenSwitchMode.Bool)
			{
				buttonPlus.Capture = false;
				timerMouseHold.Stop();
				timerMouseHold.Interval = SystemInformation.MouseHoverTime;
			}
		}

		private void timerMouseHold_Tick(object sender, EventArgs e)
		{
			// The timer can still run if Mode became Bool while a button was held, so it stops
			// itself.
			if (Mode == WelvifenSwitchMode.Bool)
			{
				timerMouseHold.Stop();
				return;
			}
			// After the first delayed tick the interval drops to 50 ms, giving a fast repeat while
			// the button is held.
			if ((timerMouseHold.Interval != mouseHoldIntervalInMS)) timerMouseHold.Interval = mouseHoldIntervalInMS;
			if (buttonPlus.Capture) ValueInt += (int)_increment;
			if (buttonMinus.Capture) ValueInt -= (int)_increment;
			// Raised on every tick, including ticks where clamping left the value unchanged.
			TriggerValueModified();
			// reset value
			ResetValue();
		}

		// events

		protected void TriggerValueModified()
		{
			// Not called by the property setters, so values set from code raise no ValueModified.
			if (null != ValueModified) ValueModified(this, new EventArgs());
		}

		// visibility / availability

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new RightToLeft RightToLeft { get { return base.RightToLeft; } set { base.RightToLeft = value; } }
		/// <summary>
		/// These properties are hidden from the designer and IntelliSense. ImeMode, BorderStyle,
		/// AutoSizeMode, AutoSize, AutoScaleMode, AllowDrop and AccessibleRole ignore the assigned
		/// value and force a fixed one; the rest pass it through.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new ImeMode ImeMode { get { return base.ImeMode; } set { base.ImeMode = ImeMode.NoControl; } }
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new bool CausesValidation { get { return base.CausesValidation; } set { base.CausesValidation = value; } }
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new BorderStyle BorderStyle { get { return base.BorderStyle; } set { base.BorderStyle = BorderStyle.None; } }
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new AutoSizeMode AutoSizeMode { get { return base.AutoSizeMode; } set { base.AutoSizeMode = AutoSizeMode.GrowOnly; } }
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new bool AutoSize { get { return base.AutoSize; } set { base.AutoSize = false; } }
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new Size AutoScrollMinSize { get { return base.AutoScrollMinSize; } set { base.AutoScrollMinSize = value; } }
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new Size AutoScrollMargin { get { return base.AutoScrollMargin; } set { base.AutoScrollMargin = value; } }
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new bool AutoScroll { get { return base.AutoScroll; } set { base.AutoScroll = value; } }
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new AutoScaleMode AutoScaleMode { get { return base.AutoScaleMode; } set { base.AutoScaleMode = AutoScaleMode.None; } }
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new bool AllowDrop { get { return base.AllowDrop; } set { base.AllowDrop = false; } }
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new AccessibleRole AccessibleRole { get { return base.AccessibleRole; } set { base.AccessibleRole = AccessibleRole.Default; } }
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new String AccessibleName { get { return base.AccessibleName; } set { base.AccessibleName = value; } }
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] public new String AccessibleDescription { get { return base.AccessibleDescription; } set { base.AccessibleDescription = value; } }
		
		// clean up

		protected override void Dispose(bool disposing)
		{
			// components owns the timer, so disposing it releases the timer along with the
			// control.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The text box is read-only, so the value changes only through the buttons and properties.
		/// The timer's 1000 ms interval is replaced on every MouseDown. Plus sits at x 47, left of
		/// minus at x 78, both in CheckBox mode.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelvifenSwitch));
			this.textBoxValue = new System.Windows.Forms.TextBox();
			this.timerMouseHold = new System.Windows.Forms.Timer(this.components);
			this.buttonMinus = new TalvaTia.WelvifenRenderedSpeedButton();
			this.buttonPlus = new TalvaTia.WelvifenRenderedSpeedButton();
			this.SuspendLayout();
			// textBoxValue
			this.textBoxValue.BackColor = System.Drawing.SystemColors.Control;
			this.textBoxValue.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxValue.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBoxValue.Location = new System.Drawing.Point(5, 5);
			this.textBoxValue.Name = "textBoxValue";
			this.textBoxValue.ReadOnly = true;
			this.textBoxValue.Size = new System.Drawing.Size(36, 23);
			this.textBoxValue.TabIndex = 0;
			this.textBoxValue.Text = "off";
			this.textBoxValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// timerMouseHold
			this.timerMouseHold.Interval = 1000;
			this.timerMouseHold.Tick += new System.EventHandler(this.timerMouseHold_Tick);
			// buttonMinus
			this.buttonMinus.ButtonSkinHeight = -1;
			this.buttonMinus.ButtonSkinWidth = -1;
			this.buttonMinus.Checked = false;
			this.buttonMinus.DisabledIconOpacity = ((byte)(255));
			this.buttonMinus.DisabledOpacity = ((byte)(100));
			this.buttonMinus.DisabledPreservesCheckedState = false;
			this.buttonMinus.DrawBorder = true;
			this.buttonMinus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonMinus.ForegroundControl = null;
			this.buttonMinus.HoodOver = false;
			this.buttonMinus.Image = ((System.Drawing.Image)(resources.GetObject("buttonMinus.Image")));
			this.buttonMinus.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonMinus.ImageDisabled = null;
			this.buttonMinus.ImageDown = null;
			this.buttonMinus.ImageDownOver = null;
			this.buttonMinus.ImageHood = null;
			this.buttonMinus.ImageIcon = null;
			this.buttonMinus.ImageIconDisabled = null;
			this.buttonMinus.ImageIconDown = null;
			this.buttonMinus.ImageIconDownOver = null;
			this.buttonMinus.ImageIconOver = null;
			this.buttonMinus.ImageIconPosition = new System.Drawing.Point(-1, -1);
			this.buttonMinus.ImageOver = null;
			this.buttonMinus.ImageWidthStretched = false;
			this.buttonMinus.Location = new System.Drawing.Point(78, 3);
			this.buttonMinus.Mode = TalvaTia.WelvifenSpeedButtonMode.CheckBox;
			this.buttonMinus.Name = "buttonMinus";
			this.buttonMinus.NeighborButton = null;
			this.buttonMinus.RenderButtonOnTextChange = true;
			this.buttonMinus.RenderingSize = TalvaTia.WelvifenSkinRenderer.WelvifenRenderingButtonSize.Small;
			this.buttonMinus.Size = new System.Drawing.Size(34, 29);
			this.buttonMinus.TabIndex = 2;
			this.buttonMinus.Text = "off";
			this.buttonMinus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonMinus.TextLeftOffset = 0;
			this.buttonMinus.TextTopOffset = 0;
			this.buttonMinus.TwoLinesOfText = false;
			this.buttonMinus.DoubleClick += new System.EventHandler(this.buttonMinus_DoubleClick);
			this.buttonMinus.Click += new System.EventHandler(this.buttonMinus_Click);
			this.buttonMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMinus_MouseDown);
			this.buttonMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonMinus_MouseUp);
			// buttonPlus
			this.buttonPlus.ButtonSkinHeight = -1;
			this.buttonPlus.ButtonSkinWidth = -1;
			this.buttonPlus.Checked = false;
			this.buttonPlus.DisabledIconOpacity = ((byte)(255));
			this.buttonPlus.DisabledOpacity = ((byte)(100));
			this.buttonPlus.DisabledPreservesCheckedState = false;
			this.buttonPlus.DrawBorder = true;
			this.buttonPlus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonPlus.ForegroundControl = null;
			this.buttonPlus.HoodOver = false;
			this.buttonPlus.Image = ((System.Drawing.Image)(resources.GetObject("buttonPlus.Image")));
			this.buttonPlus.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlus.ImageDisabled = null;
			this.buttonPlus.ImageDown = null;
			this.buttonPlus.ImageDownOver = null;
			this.buttonPlus.ImageHood = null;
			this.buttonPlus.ImageIcon = null;
			this.buttonPlus.ImageIconDisabled = null;
			this.buttonPlus.ImageIconDown = null;
			this.buttonPlus.ImageIconDownOver = null;
			this.buttonPlus.ImageIconOver = null;
			this.buttonPlus.ImageIconPosition = new System.Drawing.Point(-1, -1);
			this.buttonPlus.ImageOver = null;
			this.buttonPlus.ImageWidthStretched = false;
			this.buttonPlus.Location = new System.Drawing.Point(47, 3);
			this.buttonPlus.Mode = TalvaTia.WelvifenSpeedButtonMode.CheckBox;
			this.buttonPlus.Name = "buttonPlus";
			this.buttonPlus.NeighborButton = null;
			this.buttonPlus.RenderButtonOnTextChange = true;
			this.buttonPlus.RenderingSize = TalvaTia.WelvifenSkinRenderer.WelvifenRenderingButtonSize.Small;
			this.buttonPlus.Size = new System.Drawing.Size(34, 29);
			this.buttonPlus.TabIndex = 1;
			this.buttonPlus.Text = "on";
			this.buttonPlus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPlus.TextLeftOffset = 0;
			this.buttonPlus.TextTopOffset = 0;
			this.buttonPlus.TwoLinesOfText = false;
			this.buttonPlus.DoubleClick += new System.EventHandler(this.buttonPlus_DoubleClick);
			this.buttonPlus.Click += new System.EventHandler(this.buttonPlus_Click);
			this.buttonPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonPlus_MouseDown);
			this.buttonPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonPlus_MouseUp);
			// WelvifenSwitch
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.buttonMinus);
			this.Controls.Add(this.buttonPlus);
			this.Controls.Add(this.textBoxValue);
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "WelvifenSwitch";
			this.Size = new System.Drawing.Size(115, 32);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}
}
