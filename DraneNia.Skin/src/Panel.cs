/*
 * Stretches an optional BackgroundImage over the whole control on each paint, and keeps that image
 * in its own field rather than in the base property.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DraneNia.Skin
{
	public class Panel : UserControl
	{		
		private Image _backImage;
		
		public Image BackgroundImage
		{
			get { return _backImage; }
			set { _backImage = value; }
		}
		
		public Panel()
		{
		}
		
		protected override void OnPaint(PaintEventArgs pe)
		{
			if (_backImage != null)
				pe.Graphics.DrawImage(_backImage, new Rectangle(0, 0, this.Width, this.Height), new Rectangle(0, 0, _backImage.Width - 1, _backImage.Height - 1), GraphicsUnit.Pixel);
		}
	}
}
