/*
 * Paints a single line in ForeColor, using a default-width pen, along the control's padded area. A
 * horizontal line runs at the top padding offset, from the left padding to the width minus the
 * right padding. A vertical line runs at the left padding offset, from the top padding down to the
 * height minus the bottom padding.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DraneNia.Skin
{
	/// <summary>
	/// Horizontal or vertical separator line.
	/// </summary>
	public class Separator : Control
	{
		#region Orientation
		public enum SeparatorOrientation{ Horizontal, Vertical}
		private SeparatorOrientation _orientation;
		public SeparatorOrientation Orientation
		{
			get{ return _orientation; }
			// The setter does not invalidate the control, so a new orientation appears on the next
			// repaint.
			set{ _orientation = value; }
		}
		#endregion

		#region Separator
		public Separator() : base()
		{
		}
		#endregion

		#region Override On Paint
		protected override void OnPaint(PaintEventArgs pe)
		{
			Pen p = new Pen(this.ForeColor);
			if(this._orientation == SeparatorOrientation.Horizontal)
                pe.Graphics.DrawLine(p, new Point(Padding.Left, Padding.Top), new Point(this.Width - Padding.Right, Padding.Top));
			else
                pe.Graphics.DrawLine(p, new Point(Padding.Left, Padding.Top), new Point(Padding.Left, this.Height - Padding.Bottom));
		}
		#endregion
	}
}
