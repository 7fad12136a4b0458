using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraneNia.Skin
{
	/// <summary>
	/// Skinned progress bar: the theme image "progressbar_background" over the whole control and
	/// "progressbar_foreground" (or ImageFull) over the part Value covers between Minimum and
	/// Maximum.
	/// </summary>
	public class ProgressBar : Control
	{
		private int _minimum = 0;
		private int _maximum = 100;
		private int _value = 0;
		private Image _imageFull;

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

		public int Value
		{
			get { return _value; }
			set { _value = value; Invalidate(); }
		}

		public Image ImageFull
		{
			get { return _imageFull; }
			set { _imageFull = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			if (Theme == null)
				return;

			Renderer.PreRender(pe.Graphics, Size, GetCorners(), Theme.GetImage("progressbar_background"), null);

			// A value outside the range fills nothing or everything; an empty range fills nothing.
			int range = _maximum - _minimum;
			int done = Math.Max(0, Math.Min(_value - _minimum, range));
			int width = range <= 0 ? 0 : (int)((long)Width * done / range);
			Bitmap full = _imageFull as Bitmap ?? Theme.GetImage("progressbar_foreground");
			if (width > 0)
				Renderer.PreRender(pe.Graphics, new Size(width, Height), GetCorners(), full, null);
		}
	}
}
