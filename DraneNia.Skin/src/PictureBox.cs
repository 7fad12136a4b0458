/*
 * Draws either one fixed image or the current frame of an image list inside the control's padded
 * area. Start checks that ImageList is set, copies Interval into the timer and enables it. Each
 * tick repaints with the current frame and then advances the shared frame index, wrapping to zero.
 * In one-shot mode the timer is switched off once the last frame has been painted. OnPaint uses
 * the list only when Animate is true and the list is non-empty; otherwise it uses the Image
 * property.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;

namespace DraneNia.Skin
{
	/// <summary>
	/// Picture box that shows a single image or animates a list of images.
	/// </summary>
	public class PictureBox : Control
	{
        private bool _animate = false;
        private bool _oneShot = false;
		protected ArrayList _imageList;
		/// <summary>
		/// Ticks only after Start enables it, and stops after Stop or a finished one-shot run.
		/// </summary>
		protected Timer timer = new Timer();
		/// <summary>
		/// This is the frame shown by the next paint, in the range 0 to ImageList.Count - 1 while
		/// the list is unchanged.
		/// </summary>
		protected int _imageIndex = 0;
		private Image _image;
		private ContentAlignment _imageAlign = ContentAlignment.MiddleCenter;
		private Size _imageSize = Size.Empty;
        private int _interval = 100;

		#region PictureBox
		public PictureBox() : base()
		{
			timer.Tick += new EventHandler(timer_Tick);
		}
		#endregion

		#region Animation Image
		[Browsable(true)]
		public ContentAlignment ImageAlign
		{
			get{ return _imageAlign; }
			set
			{
				_imageAlign = value;
				this.Invalidate();
			}
		}		

		public Size ImageSize
		{
			get{ return _imageSize; }
			set{ _imageSize = value; }
		}

		public int Interval
		{
			get{ return _interval; }
			// The timer only reads this value in Start, so a change takes effect on the next
			// Start.
			set{ _interval = value; }
		}

		public bool Animate
		{
			get{ return _animate; }
            set { _animate = value; }
		}

        public bool OneShot
        {
            get { return _oneShot; }
            set { _oneShot = value; }
        }

		public ArrayList ImageList
		{
			get{ return _imageList; }
			// Resetting the index keeps it from pointing past the end of a shorter new list.
			set{ _imageList = value; _imageIndex = 0; }
		}
		#endregion

		#region Image
		[Browsable(true)]
		public Image Image
		{
			get{ return _image; }
			set
			{
				_image = value;
                Invalidate();
			}
		}
		#endregion

		#region Event Timer Tick
		protected virtual void timer_Tick(object sender, EventArgs e)
		{
            // While hidden, ticks neither repaint nor advance, so the animation pauses on its
            // current frame.
            if (!this.Visible)
            {
                return;
            }
			this.Refresh();

            // This check runs after Refresh, so the last frame is painted before the timer stops.
            if (OneShot & (_imageIndex == (_imageList.Count - 1)))
            {
                timer.Enabled = false;
            }

			// With 3 frames, the index goes 0, 1, 2, 0 because it is incremented first and then
			// reduced modulo the count.
			if (_imageList.Count > 0)
				_imageIndex = ++_imageIndex % _imageList.Count;
		}
		#endregion
			
		#region Start Animate
		public void Start()
		{
			if(this._imageList == null)
				throw new Exception("Image list not set");
			timer.Interval = _interval;
			timer.Enabled = true;
		}
		#endregion

		#region Stop Animate
		public void Stop()
		{
			timer.Enabled = false;
		}
		#endregion

		#region Override On Paint
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
            Point loc = Point.Empty;
            // For example, a width of 100 with left and right padding of 5 leaves 90 pixels for
            // alignment.
            int maxWidth = this.Size.Width - this.Padding.Left - this.Padding.Right;
            int maxHeight = this.Size.Height - this.Padding.Top - this.Padding.Bottom;
            Size max = new Size(maxWidth, maxHeight);
            Image image = null;

			if(this._animate == true && this._imageList != null && _imageList.Count > 0)
			{
				image = _imageList[_imageIndex] as Image;
			}
			else
				image = this._image;

			if(image != null)
			{
				// An empty ImageSize draws the image at its natural size; otherwise the whole
				// source image is stretched into ImageSize.
				Size s = this._imageSize.IsEmpty ? image.Size : this._imageSize;
				loc = Renderer.Align(this._imageAlign, max, s);
                // The offset from Renderer.Align is relative to the padded area, so the top-left
                // padding is added to convert it to control coordinates.
                loc.X += this.Padding.Left;
                loc.Y += this.Padding.Top;
				pe.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
				// The cast requires every displayed image to be a Bitmap; any other Image type
				// throws InvalidCastException.
				Renderer.DrawImage(pe.Graphics, (Bitmap)image, new Rectangle(loc.X, loc.Y, s.Width, s.Height), new Rectangle(0, 0, image.Width, image.Height));
			}
		}
		#endregion
	}
}
