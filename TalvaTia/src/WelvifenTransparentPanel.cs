using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace TalvaTia
{
	/// <summary>
	/// Borderless layered window. Its look is what the PaintClient handlers draw into a 32-bit
	/// ARGB bitmap of the client size, pushed to the screen with the window's Opacity. The bitmap
	/// is redrawn on Refresh, resize and text changes, and on every Invalidate when alwaysRepaint
	/// is set; otherwise an Invalidate only re-applies the opacity. Focus goes to the Owner.
	/// </summary>
	public class WelvifenTransparentPanel : Form
	{
		/// <summary>
		/// Redraw the bitmap on every Invalidate, for content that changes with the mouse state.
		/// </summary>
		protected bool alwaysRepaint;

		public event PaintEventHandler PaintClient;

		private byte _opacity = 255;
		private Bitmap _bitmap;

		public WelvifenTransparentPanel()
		{
			this.AutoScaleMode = AutoScaleMode.None;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
		}

		public new virtual byte Opacity
		{
			get { return _opacity; }
			set { _opacity = value; this.UpdateLayered(false); }
		}

		protected override CreateParams CreateParams
		{
			get {
				CreateParams cp = base.CreateParams;
				if (!this.DesignMode)
					cp.ExStyle |= (int) WindowExStyles.WS_EX_LAYERED;
				return cp;
			}
		}

		/// <summary>
		/// Draws the client bitmap again (when redraw is set or there is none yet) and pushes it
		/// to the layered window.
		/// </summary>
		private void UpdateLayered(bool redraw)
		{
			if (this.DesignMode || !this.IsHandleCreated || this.Width <= 0 || this.Height <= 0)
				return;
			if (redraw || _bitmap == null || _bitmap.Size != this.ClientSize) {
				if (_bitmap != null)
					_bitmap.Dispose();
				_bitmap = new Bitmap(this.ClientSize.Width, this.ClientSize.Height, PixelFormat.Format32bppArgb);
				using (Graphics g = Graphics.FromImage(_bitmap)) {
					g.Clear(Color.FromArgb(0, 0, 0, 0));
					if (PaintClient != null)
						PaintClient(this, new PaintEventArgs(g, new Rectangle(Point.Empty, this.ClientSize)));
				}
			}
			WelvifenTools.UpdateLayeredWindowFromBitmap(this, _bitmap, this.Opacity);
		}

		public override void Refresh()
		{
			this.UpdateLayered(true);
			base.Refresh();
		}

		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			base.OnInvalidated(e);
			this.UpdateLayered(this.alwaysRepaint);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.UpdateLayered(true);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			this.UpdateLayered(true);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			this.UpdateLayered(true);
		}

		/// <summary>
		/// The panel passes focus on to its Owner, so keys keep going to the owning window.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (this.Owner != null)
				this.Owner.Focus();
		}

		/// <summary>
		/// The Form's own focus handling, for panels that keep the focus.
		/// </summary>
		protected void OnGotFocusOriginal(EventArgs e)
		{
			base.OnGotFocus(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _bitmap != null)
				_bitmap.Dispose();
			base.Dispose(disposing);
		}
	}
}
