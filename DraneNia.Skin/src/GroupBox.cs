/*
 * Draws a skinned group box. Each paint builds a cached background bitmap from the theme's image
 * set, faded by Opacity, then a header strip across the top Padding.Top pixels with Text placed by
 * bottom-center alignment. Without a Theme nothing is drawn. When ReceiveMouseEvents is off, the
 * box passes hit tests through and relays its children's mouse events to its own handlers.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace DraneNia.Skin
{
	public class GroupBox : Panel, ISkinnedControl
	{
		/// <summary>
		/// Set through the Theme property; OnPaint returns at once while it is null.
		/// </summary>
		private Theme _theme;
		private bool _customCornerSize = false;
		private string _imageSet = "groupbox";
		/// <summary>
		/// Cached bitmaps given to Renderer.PreRender by reference; the ImageSet setter nulls both
		/// so the next paint starts with no cache.
		/// </summary>
		private Bitmap _backSkin;
		private Bitmap _bmpHeader;
		private Padding _corners = Padding.Empty;
		/// <summary>
		/// A percentage; OnPaint divides it by 100 to get the alpha scale for skin images.
		/// </summary>
		private int _opacity = 100;
		/// <summary>
		/// Alpha, from 0 to 255, for the plain BackColor fill, which is used only when there is no
		/// background skin bitmap.
		/// </summary>
		private int _backOpacity = 255;
		private bool _receiveMouseEvents = true;
		
		[EditorBrowsable(EditorBrowsableState.Always), Bindable(true), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; this.Invalidate(); }
		}

		public string ImageSet
		{
			get { return _imageSet; }
			set
			{
				_imageSet = value;
				_backSkin = null;
				_bmpHeader = null;
				Invalidate();
			}
		}
		
		public bool CustomCornerSize
		{
			get { return _customCornerSize; }
			set
			{
				_customCornerSize = value;
				Invalidate();
			}
		}
		
		public Padding Corners
		{
			get { return _corners; }
			set
			{
				_corners = value;
				Invalidate();
			}
		}
		
		public int Opacity
		{
			get { return _opacity; }
			set { _opacity = value; }
		}
		
		public int BackOpacity
		{
			get { return _backOpacity; }
			set { _backOpacity = value; Invalidate(); }
		}
		
		public bool ReceiveMouseEvents
		{
			get { return _receiveMouseEvents; }
			set { _receiveMouseEvents = value; }
		}
		
		public GroupBox()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
			this.DoubleBuffered = true;
		}
		
		protected override void WndProc(ref Message m)
		{			
			if (!DesignMode)
				if (!_receiveMouseEvents)
				{				
					// Returning -1 (HTTRANSPARENT) without calling base hides the box from hit
					// testing. In design mode every message goes to base.
					if (m.Msg == 0x84) // WM_NCHITTEST message
					{
						// pass the message to the parent control
						m.Result = (IntPtr)(-1);
						return;
					}
				}

			base.WndProc(ref m);
		}
		
		protected override void OnPaint(PaintEventArgs pe)
		{		
			if (this.Theme == null) return;
			
			ImageAttributes attrib = new ImageAttributes();
			ColorMatrix cm = new ColorMatrix();
			// Matrix33 scales alpha: Opacity 100 gives 1.0 and 40 gives 0.4.
			cm.Matrix33 = ((float)_opacity) / 100;
			attrib.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			
			// Background
			Padding cornerSize = _customCornerSize ? _corners : this.Theme.Settings.GroupBoxCorners;
			Renderer.PreRender(ref _backSkin, this.Size, cornerSize, this.Theme.GetImage(_imageSet), attrib);
			if (_backSkin != null)
				Renderer.DrawImage(pe.Graphics, _backSkin, new Rectangle(0, 0, this.Width, this.Height), new Rectangle(0, 0, this.Width, this.Height));
			else if (this.BackColor != Color.Transparent)
				pe.Graphics.Clear(Color.FromArgb(_backOpacity, this.BackColor));
			
			// Header
			if (this.Text != null && this.Text != "")
			{
				SizeF size = pe.Graphics.MeasureString(this.Text, this.Font);
				
				Size sizeText = new Size((int)size.Width, (int)size.Height);
				// The strip spans the full width and is Padding.Top high, so a top padding of zero
				// gives it no height.
				Size sizeBanner = new Size(this.Width, this.Padding.Top);
				
				Point location = Renderer.Align(ContentAlignment.BottomCenter, sizeBanner, sizeText);
				
				// The header uses the image named ImageSet plus "_header" and the theme's header
				// corners, never Corners.
				Renderer.PreRender(ref _bmpHeader, sizeBanner, this.Theme.Settings.GroupBoxHeaderCorners, this.Theme.GetImage(_imageSet + "_header"), attrib);
				if (_bmpHeader != null)
					Renderer.DrawImage(pe.Graphics, _bmpHeader, new Rectangle(0, 0, sizeBanner.Width, sizeBanner.Height), new Rectangle(0, 0, sizeBanner.Width, sizeBanner.Height));
				
				SolidBrush brush;						
				// A disabled box draws its caption in gray instead of ForeColor.
				if (this.Enabled)
					brush = new SolidBrush(this.ForeColor);
				else
					brush = new SolidBrush(Color.Gray);
				
				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Near;
				format.LineAlignment = StringAlignment.Near;
				
				pe.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				pe.Graphics.DrawString(this.Text, this.Font, brush, location.X, location.Y - 2, format);
			}
		}
		
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			
			// Refreshes transparency for the child whose layout changed, or for the box itself
			// when no child is given.
			if (levent.AffectedControl != null)
				TransparentControl.Update(levent.AffectedControl, false);
			else
				TransparentControl.Update(this, false);
		}
		
		/// <summary>
		/// Hides Control.Invalidate, so only calls made through a GroupBox reference reach it,
		/// including the setters here. When TransparentControl.Update returns false, normal
		/// invalidation runs.
		/// </summary>
		public new void Invalidate()
		{
			if (!TransparentControl.Update(this, false))
				base.Invalidate();
		}
		
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			
			// Checked only when a child is added; changing ReceiveMouseEvents later leaves
			// existing children as they are.
			if (!_receiveMouseEvents)
			{
				e.Control.MouseDown += new MouseEventHandler(Control_MouseDown);
				e.Control.MouseMove += new MouseEventHandler(Control_MouseMove);
				e.Control.MouseUp += new MouseEventHandler(Control_MouseUp);
			}
		}
		
		/// <summary>
		/// The child's MouseEventArgs are passed on unchanged, so coordinates are relative to the
		/// child, not the box.
		/// </summary>
		void Control_MouseUp(object sender, MouseEventArgs e)
		{
			this.OnMouseUp(e);
		}
		
		void Control_MouseMove(object sender, MouseEventArgs e)
		{
			this.OnMouseMove(e);
		}
		
		void Control_MouseDown(object sender, MouseEventArgs e)
		{
			this.OnMouseDown(e);
		}
		
		#region ISkinnedControl implementation
		public Theme Theme
		{
			get { return _theme; }
			set { _theme = value; }
		}
		
		/// <summary>
		/// Paints through OnPaint with the caller's graphics; a hidden box draws nothing.
		/// </summary>
		public virtual void OnPaintClient(PaintEventArgs pe)
		{
			if (!this.Visible) return;
			
			this.OnPaint(pe);
		}
		#endregion

	}
}
