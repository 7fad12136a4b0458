/*
 * Draws a text string inside the control's padded area at a chosen ContentAlignment, optionally
 * preceded by a bullet string in its own font. Each property setter stores its value and
 * invalidates. OnPaint then measures both strings and has Renderer.Align place the block. It draws
 * the bullet at that point and the text after the bullet.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DraneNia.Skin
{
	// b/w compat
	public class Label : Control
	{
		/// <summary>
		/// The bullet is drawn only when this is non-null and _bulletChar is non-empty; OnPaint
		/// checks both together.
		/// </summary>
		private Font _bulletFont;
		private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
		private string _bulletChar = "";

	    public Label()
		{
		}

		[Browsable(true)]
		public ContentAlignment TextAlign
		{
			get { return _textAlign; }
			set
			{
				_textAlign = value;
				Invalidate();
			}
		}

		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				Invalidate();
			}
		}

		public string BulletChar
		{
			get { return _bulletChar; }
			set
			{
				_bulletChar = value;
				Invalidate();
			}
		}

		public Font BulletFont
		{
			get { return _bulletFont; }
			set
			{
				_bulletFont = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			Point location = Point.Empty;
			SizeF sizef;

			// Measured sizes are truncated to whole pixels. The block height becomes the taller of
			// text and bullet, so both share one vertical placement.
			sizef = pe.Graphics.MeasureString(Text, Font);
			Size textSize = new Size((int)sizef.Width, (int)sizef.Height);

			Size bulletSize = Size.Empty;
			if (_bulletChar != "" && _bulletFont != null)
			{
				sizef = pe.Graphics.MeasureString(_bulletChar, _bulletFont);  // measure bullet size
				bulletSize = new Size((int)sizef.Width, (int)sizef.Height);

				textSize.Height = Math.Max(bulletSize.Height, textSize.Height); // page size height to tallest item
            }

			// Renderer.Align works in this padded area, so its point ignores the padding; only the
			// text adds Padding.Left and Padding.Top later.
			Size size = new Size(Size.Width - Padding.Left - Padding.Right, Size.Height - Padding.Top - Padding.Bottom);

			location = Renderer.Align(_textAlign, size, textSize);

			// The disabled colour averages each channel with mid-grey 128, e.g. ForeColor (200,
			// 100, 0) becomes (164, 114, 64).
			Color disabledForeColor = Color.FromArgb((ForeColor.R + 128) / 2, (+ForeColor.G + 128) / 2, (ForeColor.B + 128) / 2);

            SolidBrush brush = Enabled ? new SolidBrush(ForeColor) : new SolidBrush(disabledForeColor);
			StringFormat format = new StringFormat();

			// draw bullet
			if (_bulletChar != "" && _bulletFont != null)
			{
				pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

				pe.Graphics.DrawString(_bulletChar, _bulletFont, brush, location.X, location.Y, format);
			}

			if (Text != "")  // draw text
			{
				// offset by padding
				location.X += Padding.Left;
				location.Y += Padding.Top;

				TextFormatFlags textFormatFlags = TextFormatFlags.Default;
				textFormatFlags = TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.PreserveGraphicsTranslateTransform;

				// DrawString anchors Near text at its left edge, Center text at its middle and Far
				// text at its right edge. X therefore moves by half or all of the measured width,
				// keeping the string's left edge where Align put it; e.g. X 10 with width 80
				// becomes 50 when centred.
				if (_textAlign == ContentAlignment.BottomLeft || _textAlign == ContentAlignment.MiddleLeft || _textAlign == ContentAlignment.TopLeft)
				{
					format.Alignment = StringAlignment.Near;

					textFormatFlags |= TextFormatFlags.Left;
				}
				else if (_textAlign == ContentAlignment.BottomCenter || _textAlign == ContentAlignment.MiddleCenter || _textAlign == ContentAlignment.TopCenter)
				{
					format.Alignment = StringAlignment.Center;
					location.X += textSize.Width / 2;
          textFormatFlags |= TextFormatFlags.HorizontalCenter;
        }
				else
				{
					format.Alignment = StringAlignment.Far;
					location.X += textSize.Width;

					textFormatFlags |= TextFormatFlags.Right;
				}
				format.LineAlignment = StringAlignment.Near;

				// The text starts after the bullet. bulletSize stays empty when no bullet is
				// drawn, so this adds nothing then.
				location.X += bulletSize.Width;

				pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				pe.Graphics.DrawString(Text, Font, brush, location.X, location.Y, format);
			}
		}
	}
}
