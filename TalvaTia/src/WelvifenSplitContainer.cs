/*
 * Extends the standard split container so its splitter bar can be custom-painted with a fill
 * colour, an optional raised 3D edge and a centred image. All of this drawing happens in OnPaint
 * over SplitterRectangle, so property setters only record values and changes show on the next
 * repaint. Orientation picks whether edges are drawn as vertical or horizontal lines. A Moved flag
 * also reports whether a mouse button is currently held down on the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalvaTia
{
	/// <summary>
	/// SplitContainer with ability to set image on splitter, check mouse state and paints splitter with small 3D border when set "3D" to true.
	/// </summary>
	public class WelvifenSplitContainer : SplitContainer
	{

		private Image _splitterImage = null;
		private bool _moved = false;

		private Color _splitterColor = ColorSheme.WelsanoSkinColors.White;
		private bool _splitter3D = false;
		private Color _splitterColorLight = ColorSheme.WelsanoSkinColors.WelsanoLight;
		private Color _splitterColorShadow = ColorSheme.WelsanoSkinColors.WelsanoDark;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Initializes a new instance of the <see cref="WelvifenSplitContainer"/> class.
		/// </summary>
		public WelvifenSplitContainer()
		{
			// Starting equal to BackColor means no fill is drawn until a different SplitterColor
			// is set; this replaces the field initializer.
			this._splitterColor = this.BackColor;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Forces a full repaint on resize, since the splitter rectangle and the centred image
			// move with the size.
			this.ResizeRedraw = true;
		}

		public Image SplitterImage
		{
			get { return _splitterImage; }
			set { _splitterImage = value; }
		}

		public bool Moved
		{
			get { return _moved; }
			set { _moved = value; }
		}

		public Color SplitterColor
		{
			get { return _splitterColor; }
			set { _splitterColor = value; }
		}

		public bool Splitter3D
		{
			get { return _splitter3D; }
			set { _splitter3D = value; }
		}

		public Color SplitterColorLight
		{
			get { return _splitterColorLight; }
			set { _splitterColorLight = value; }
		}

		public Color SplitterColorShadow
		{
			get { return _splitterColorShadow; }
			set { _splitterColorShadow = value; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;

			// Skipped when equal to BackColor, because the base paint already shows that colour.
			if(SplitterColor != this.BackColor)
			{
				using (SolidBrush splitterBrush = new SolidBrush(SplitterColor))
					graphics.FillRectangle(splitterBrush, SplitterRectangle);
			}

			Pen shadowPen = new Pen(_splitterColorShadow);
			Pen lightPen = new Pen(_splitterColorLight);

			Rectangle r = SplitterRectangle;
			//Splitter3D
			if(_splitter3D)
			{
				// Vertical splitter: light line on the left edge, shadow line on the right, giving
				// a raised look.
				if(this.Orientation == Orientation.Vertical)
				{
					graphics.DrawLine(lightPen, r.Left, r.Top, r.Left, r.Bottom - 1);
					graphics.DrawLine(shadowPen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
				}
				else
				{
					graphics.DrawLine(lightPen, r.Left, r.Top, r.Right - 1, r.Top);
					graphics.DrawLine(shadowPen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
				}
			}

			if(SplitterImage != null)
			{
				//Paint a border 3D

				if(!_splitter3D)
				{
					if(this.Orientation == Orientation.Vertical)
					{
						graphics.DrawLine(shadowPen, r.Left, r.Top, r.Left, r.Bottom);
						graphics.DrawLine(shadowPen, r.Right - 2, r.Top, r.Right - 2, r.Bottom);
						graphics.DrawLine(lightPen, r.Left + 1, r.Top, r.Left + 1, r.Bottom);
						graphics.DrawLine(lightPen, r.Right - 1, r.Top, r.Right - 1, r.Bottom);
					}
					else
					{
						graphics.DrawLine(shadowPen, r.Left, r.Top, r.Right, r.Top);
						graphics.DrawLine(shadowPen, r.Left, r.Bottom - 2, r.Right, r.Bottom - 2);
						graphics.DrawLine(lightPen, r.Left, r.Top + 1, r.Right, r.Top + 1);
						graphics.DrawLine(lightPen, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
					}
				}

				int imgWidth = SplitterImage.Width;
				int imgHeight = SplitterImage.Height;

				//center in splitter
				int left = r.Left + (r.Width - imgWidth) / 2;
				// Integer centring, e.g. a splitter 6 wide and 400 high with a 4×20 image gives
				// left = r.Left + 1 and top = r.Top + 190; an image wider than the bar gets a
				// negative offset and overhangs evenly.
				int top = r.Top + (r.Height - imgHeight) / 2;

				graphics.DrawImage(SplitterImage, new Rectangle(left, top, imgWidth, imgHeight), new Rectangle(0, 0, imgWidth, imgHeight), GraphicsUnit.Pixel);
			}
			// Disposed by hand rather than with using, so they must stay after every drawing call
			// that uses them.
			shadowPen.Dispose();
			lightPen.Dispose();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Set before the base call so MouseDown handlers already see true.
			this._moved = true;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Cleared after the base call so MouseUp handlers still see true.
			this._moved = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
