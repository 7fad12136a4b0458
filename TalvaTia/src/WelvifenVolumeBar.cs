/*
 * Volume slider built entirely from images. A mute toggle sits at the left, and to its right is an
 * indicator as wide as ImageEmpty, filled with ImageFull up to Value. A knob runs below the
 * indicator. Every rectangle is recomputed from the current images on each call, so a missing
 * image collapses its area to empty. Mouse down on the mute area toggles Mute and raises
 * MuteChanged. Mouse down on the knob or the indicator's wedge catches the knob, and moves while
 * it is caught, plus the release, map X to Value and raise VolumeChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace TalvaTia
{
	public class WelvifenVolumeBar : System.Windows.Forms.UserControl, IWelvifenVolumeBar
	{
		public event System.EventHandler MuteChanged;
		public void OnMuteChanged ()
		{
			if (MuteChanged != null) {
				MuteChanged (this, new EventArgs ());
			}
		}

		public event System.EventHandler VolumeChanged;
		public void OnVolumeChanged ()
		{
			if (this.VolumeChanged != null) {
				this.VolumeChanged (this, new EventArgs ());
			}
		}

		
		#region Private Properties
		/// <summary>
		/// Default range is 0 to 255, with the value starting at 200.
		/// </summary>
		private int _maximum = 255;
		private int _minimum;
		private int _value = 200;

		private Image _imageEmpty;
		private Image _imageFull;
		private Image _imageKnob;
		private Image _imageMuteOn;
		private Image _imageMuteOff;

		private bool mute;
		/// <summary>
		/// True from a press on the knob or wedge until the next mouse up.
		/// </summary>
		private bool knobCatched;
		#endregion


		private System.ComponentModel.IContainer components;

		#region ConstructionDisposal
		public WelvifenVolumeBar ()
		{
			this.InitializeComponent ();

			this.DoubleBuffered = true;
		}
		#endregion


		#region Designer generated Code
		protected override void Dispose (bool disposing)
		{
			if (disposing && this.components != null) {
				this.components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
		}
		#endregion

		#region Public Properties
		public int Maximum
		{
			get { return this._maximum; }
			set { this.SetMaximum (value); }
		}
		public int Minimum
		{
			get { return this._minimum; }
			set { this.SetMinimum (value); }
		}
		public int Value
		{
			get { return this._value; }
			set { this.SetValue (value); }
		}

		public Image ImageEmpty
		{
			get { return this._imageEmpty; }
			set { this._imageEmpty = value; }
		}
		public Image ImageFull
		{
			get { return this._imageFull; }
			set { this._imageFull = value; }
		}
		public Image ImageKnob
		{
			get { return this._imageKnob; }
			set { this._imageKnob = value; }
		}
		public Image ImageMuteOn
		{
			get { return this._imageMuteOn; }
			set { this._imageMuteOn = value; }
		}
		public Image ImageMuteOff
		{
			get { return this._imageMuteOff; }
			set { this._imageMuteOff = value; }
		}
		#endregion


		#region Private Methods
		private void SetMaximum (int val)
		{
			this._maximum = val;
			
			// Repaints from half a knob left of the mute area's right edge to the control's right
			// edge, which covers the indicator and the full knob travel. Value is not re-clamped
			// when the bounds change.
			int iRepaintStart = this.muteRect.Right - this.knobRect.Width / 2;

			this.Invalidate (new Rectangle (iRepaintStart, 0, this.Width - iRepaintStart, this.Height));
			this.Invalidate ();
		}
		private void SetMinimum (int val)
		{
			this._minimum = val;
			
			int iRepaintStart = this.muteRect.Right - this.knobRect.Width / 2;
			
			this.Invalidate (new Rectangle (iRepaintStart, 0, this.Width - iRepaintStart, this.Height));
		}
		private void SetValue (int val)
		{
			// Clamps into [Minimum, Maximum]. With the defaults, 300 becomes 255 and -5 becomes 0.
			this._value = ((val > this._maximum) ? this._maximum : ((val < this._minimum) ? this._minimum : val));
			
			int iRepaintStart = this.muteRect.Right - this.knobRect.Width / 2;
			
			this.Invalidate (new Rectangle (iRepaintStart, 0, this.Width - iRepaintStart, this.Height));
		}

		public bool Mute
		{
			get { return this.mute; }
			// Invalidates only the mute area. MuteChanged is raised only by a mouse press, not by
			// this setter.
			set {
				this.mute = value;
				this.Invalidate (this.muteRect);
			}
		}
		
		private Rectangle muteRect
		{
			get {
				if (this._imageMuteOff == null) {
					return new Rectangle (0, 0, 0, 0);
				}

				int iHeightEmpty = (this._imageEmpty != null) ? this._imageEmpty.Height : 0;
				
				int border = 3;
				
				int x = 0;
				// Places the mute image so its bottom lies 3 px below the indicator's bottom. With
				// an indicator 20 high and a mute image 16 high, y = 7 and the bottom is at 23.
				int y = iHeightEmpty + border - this._imageMuteOff.Height;
				int width = this._imageMuteOff.Width;
				int height = this._imageMuteOff.Height;

				return new Rectangle (x, y, width, height);
			}
		}
		private Rectangle knobRect
		{
			get {
				if (this._imageKnob == null) {
					return new Rectangle (0, 0, 0, 0);
				}

				int iWidthMute = (this._imageMuteOff != null) ? this._imageMuteOff.Width : 0;
				int iHeightEmpty = (this._imageEmpty != null) ? this._imageEmpty.Height : 0;
				int iWidthEmpty = (this._imageEmpty != null) ? this._imageEmpty.Width : 0;

				// Value 200 in the range 0 to 255 on an indicator 100 wide gives 20000 / 255 = 78.
				// With a mute image 16 wide and a knob 10 wide, the knob then starts at x = 78 +
				// 16 - 5 = 89, centred on pixel 94.
				int offset = (int) (((float) ((this.Value - this.Minimum) * iWidthEmpty)) / (this.Maximum - this.Minimum));

				int x = offset + iWidthMute - this._imageKnob.Width/2;
				int y = iHeightEmpty;
				int width = this._imageKnob.Width;
				int height = this._imageKnob.Height;

				return new Rectangle (x, y, width, height);
			}
		}
		private Rectangle knobBarRect
		{
			get {
				if (this._imageKnob == null) {
					return new Rectangle (0, 0, 0, 0);
				}

				int iWidthMute = (this._imageMuteOff != null) ? this._imageMuteOff.Width : 0;
				int iHeightEmpty = (this._imageEmpty != null) ? this._imageEmpty.Height : 0;
				int iWidthEmpty = (this._imageEmpty != null) ? this._imageEmpty.Width : 0;

				// Covers the whole knob travel, from a knob centred at the indicator's left edge
				// to one centred at its right edge.
				int x = iWidthMute - this._imageKnob.Width / 2;
				int y = iHeightEmpty;
				int width = iWidthEmpty + this._imageKnob.Width;
				int height = this._imageKnob.Height;

				return new Rectangle (x, y, width, height);
			}
		}
		private Rectangle indicatorRect
		{
			get {
				if (this._imageEmpty == null) {
					return new Rectangle (0, 0, 0, 0);
				}

				int iWidthMute = (this._imageMuteOff != null) ? this._imageMuteOff.Width : 0;

				int x = iWidthMute;
				int y = 0;
				int width = this._imageEmpty.Width;
				int height = this._imageEmpty.Height;

				return new Rectangle (x, y, width, height);
			}
		}

		private void SetVolume (int X)
		{
			if (this._imageKnob == null) {
				return;
			}

			Rectangle barrect = this.knobBarRect;

			// The travel runs from xStart to xEnd over ofs pixels, which is the indicator width.
			// With mute width 16, indicator width 100 and range 0 to 255, X = 66 gives offset 50
			// and Value 127. X values outside the bar map to the ends.
			int xStart = barrect.Left + this._imageKnob.Width / 2;
			int xEnd = barrect.Right - this._imageKnob.Width / 2;
			int ofs = barrect.Width - this._imageKnob.Width;

			int xOffset = X - xStart;
			if (X < xStart) {
				xOffset = 0;
			} else if (X > xEnd) {
				xOffset = ofs;
			}

			this.Value = (int) (((float) (xOffset * (this.Maximum - this.Minimum))) / ofs) + this.Minimum;
			
			// Raised on every call, even when Value has not changed.
			this.OnVolumeChanged ();
		}

		private bool OverMute (int X, int Y)
		{
			return WelvifenTools.OverRectangle (X, Y, this.muteRect);
		}
		private bool OverKnob (int X, int Y)
		{
			return WelvifenTools.OverRectangle (X, Y, this.knobRect);
		}
		/// <summary>
		/// True inside the indicator only where Y is at least r.Height - (X-r.Left)*r.Height/r.Width, a line
		/// that rises as X grows, so only the wedge below it hits.
		/// </summary>
		private bool OverTriangle (int X, int Y)
		{
			bool over = false;

			Rectangle r = this.indicatorRect;
			if (WelvifenTools.OverRectangle (X, Y, r)) {
				// For an indicator 100 by 20 at Left 16, X = 66 gives a threshold of 20 - 10 = 10,
				// so only Y values of 10 or more hit.
				over = (Y >= (r.Height - (int) (((double) ((X - r.Left) * r.Height)) / ((double) r.Width))));
			}

			return over;
		}
		#endregion

		#region Event Handlers
		protected override void OnMouseMove (MouseEventArgs me)
		{
			base.OnMouseMove (me);
			
			// Shows a hand cursor over any of the three interactive areas. Dragging continues
			// while the knob is caught, even outside them.
			this.Cursor = (this.OverMute (me.X, me.Y) || this.OverKnob (me.X, me.Y) || this.OverTriangle (me.X, me.Y)) ? Cursors.Hand : Cursors.Default;

			if (this.knobCatched) {
				this.SetVolume (me.X);
			}
		}
		protected override void OnMouseDown (MouseEventArgs me)
		{
			base.OnMouseDown (me);

			if (this.OverMute (me.X, me.Y)) {
				this.Mute = !this.Mute;
				this.OnMuteChanged ();
			}

			if (this.OverKnob (me.X, me.Y)) {
				this.knobCatched = true;
			}

			// A click in the wedge jumps the value to the click position and also catches the
			// knob, so a drag can follow.
			if (this.OverTriangle (me.X, me.Y)) {
				this.SetVolume (me.X);
				this.knobCatched = true;
			}
		}
		protected override void OnMouseUp (MouseEventArgs me)
		{
			base.OnMouseUp (me);

			if (this.knobCatched) {
				// Applies the release position once more before letting the knob go.
				this.SetVolume (me.X);
			}
			this.knobCatched = false;
		}

		protected override void OnPaint (PaintEventArgs pe)
		{
			base.OnPaint (pe);

			Graphics g = pe.Graphics;

			if (this._imageEmpty != null && this._imageFull != null) {
				// Integer pixel split point. Value 200 in the range 0 to 255 on an indicator 100
				// wide gives 78, so pixels 0 to 77 come from the full image and the rest from the
				// empty image.
				int xInnerOffset = (this.Value - this.Minimum) * this._imageEmpty.Width / (this.Maximum - this.Minimum);
				Rectangle r = this.indicatorRect;

				if (xInnerOffset > 0) {
					g.DrawImage (this._imageFull,
					  new Rectangle (r.Left, r.Top, xInnerOffset, this._imageFull.Height),
					  new Rectangle (0, 0, xInnerOffset, this._imageFull.Height),
					  GraphicsUnit.Pixel);
				}
				if (xInnerOffset < this._imageEmpty.Width) {
					g.DrawImage (this._imageEmpty,
					  new Rectangle (r.Left + xInnerOffset, r.Top, this._imageEmpty.Width - xInnerOffset - 1, this._imageEmpty.Height),
					  new Rectangle (xInnerOffset, 0, this._imageEmpty.Width - xInnerOffset - 1, this._imageEmpty.Height),
					  GraphicsUnit.Pixel);
				}
			}

			Image imageMute = this.Mute ? this._imageMuteOn : this._imageMuteOff;
			if (imageMute != null) {
				g.DrawImage (imageMute, this.muteRect);
			}

			// The knob is drawn last, so it sits on top of the indicator and the mute image.
			if (this._imageKnob != null) {
				g.DrawImage (this._imageKnob, this.knobRect);
			}

		}
		#endregion
	}
}
