/*
 * Draws a skinned button on a transparent panel. A skin renderer builds normal, down, over,
 * down-over and disabled bitmaps from this control and RenderingSize, and the control then resizes
 * to the normal bitmap. Mouse enter, leave, down and up set a state field, and each change of
 * state invalidates the control. Painting then draws the bitmap for that state and the Enabled
 * flag, with the aligned text on top. The skipRender flag blocks RenderButton until the
 * constructor ends and while RenderButton changes the size, because a resize in the designer calls
 * RenderButton again. Outside the designer, PreRendered stops rendering, and any bitmap still null
 * is filled in during paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;


namespace TalvaTia
{
	public class WelvifenTransparentButton : WelvifenTransparentPanel
	{
		#region Private Properties
		private IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// Set only by OnMouseEnter and OnMouseLeave; the mouse down and up handlers do nothing
		/// while it is false.
		/// </summary>
		private Boolean _over;
		private WelvifenButtonState _state;

		private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
		private int _textLeftOffset;
		private int _textTopOffset;

		private Image _image;
		private Image _imageDown;
		private Image _imageOver;
		private Image _imageDisabled;
		[Browsable(false)]
		public Image ImageDownOver;
		private ContentAlignment _imageAlign = ContentAlignment.MiddleCenter;
		private Image _imageIcon;
		private Image _imageIconDown;
		private Image _imageIconOver;
		private Image _imageIconDownOver;
		private Image _imageIconDisabled;
		/// <summary>
		/// Starts at (-1, -1) and is read only through the ImageIconPosition property here.
		/// </summary>
		private Point _imageIconPosition = new Point (-1, -1);

		/// <summary>
		/// Both skin sizes start at -1. Setting either one re-renders the button, but only in the
		/// designer.
		/// </summary>
		private Int32 _buttonSkinWidth = -1;
		private Int32 _buttonSkinHeight = -1;
		private Boolean _preRendered;

		private WelvifenSkinRenderer.WelvifenRenderingButtonSize _renderingSize;


		/// <summary>
		/// Starts true so that nothing is rendered during construction. The constructor clears it
		/// as its last setup step.
		/// </summary>
		private Boolean skipRender = true;
		private Boolean _renderButtonOnTextChange = true;
		#endregion

		public WelvifenTransparentButton ()
		{
			this.InitializeComponent ();
			this.alwaysRepaint = true;

			Image = null; //makes sure renderer will not recall renderbutton on resize
			ImageDown = null;
			ImageOver = null;
			ImageDisabled = null;

			this.skipRender = false; //renderer will be called at resize
			this.PaintClient += new PaintEventHandler (WelvifenTransparentButton_PaintClient);
		}

		#region Public Properties
		public string ToolTip {
			get { return this.toolTip1.GetToolTip (this); }
			set { this.toolTip1.SetToolTip (this, value); }
		}

		protected Boolean over
		{
			get { return this._over; }
		}
		protected WelvifenButtonState state
		{
			get { return this._state; }
			set { this.SetState (value); }
		}
		/// <summary>
		/// Invalidates only on a real change, so repeated mouse events in the same state cause no
		/// repaint.
		/// </summary>
		private void SetState (WelvifenButtonState newState)
		{
			if (this._state != newState) {
				this._state = newState;
				this.Invalidate ();
			}
		}

		public int TextLeftOffset
		{
			get { return this._textLeftOffset; }
			set { this._textLeftOffset = value; }
		}
		public int TextTopOffset
		{
			get { return this._textTopOffset; }
			set { this._textTopOffset = value; }
		}
		[Browsable (true)]
		public ContentAlignment TextAlign
		{
			get { return this._textAlign; }
			set { this._textAlign = value; }
		}

		[Browsable (true)]
		public ContentAlignment ImageAlign
		{
			get { return this._imageAlign; }
			set { this._imageAlign = value; }
		}

		public Image Image
		{
			get { return this._image; }
			set { this._image = value; }
		}
		public Image ImageDown
		{
			get { return this._imageDown; }
			set { this._imageDown = value; }
		}
		public Image ImageOver
		{
			get { return this._imageOver; }
			set { this._imageOver = value; }
		}
		public Image ImageDisabled
		{
			get { return this._imageDisabled; }
			set { this._imageDisabled = value; }
		}

		public Point ImageIconPosition
		{
			get { return this._imageIconPosition; }
			set { this._imageIconPosition = value; this.DesignerRenderButton (); }
		}
		public Image ImageIcon
		{
			get { return this._imageIcon; }
			set { this._imageIcon = value; this.DesignerRenderButton (); }
		}
		
		public Image ImageIconDown
		{
			// Each state icon falls back to ImageIcon when it has not been set, so a button with a
			// single icon shows it in every state.
			get { return (this._imageIconDown != null) ? this._imageIconDown : this._imageIcon; }
			set { this._imageIconDown = value; }
		}
		public Image ImageIconOver
		{
			get { return (this._imageIconOver != null) ? this._imageIconOver : this._imageIcon; }
			set { this._imageIconOver = value; }
		}
		
		public Image ImageIconDownOver
		{
			get { return (this._imageIconDownOver != null) ? this._imageIconDownOver : this._imageIcon; }
			set { this._imageIconDownOver = value; }
		}
		
		public Image ImageIconDisabled
		{
			get { return (this._imageIconDisabled != null) ? this._imageIconDisabled : this._imageIcon; }
			set { this._imageIconDisabled = value; }
		}

		/// <summary>
		/// When set, images are not rendered outside the designer.
		/// </summary>
		public bool PreRendered
		{
			get { return this._preRendered; }
			set { this._preRendered = value; }
		}

		/// <summary>
		/// Width of button in skin.
		/// </summary>
		public int ButtonSkinWidth
		{
			get { return this._buttonSkinWidth; }
			set { this._buttonSkinWidth = value; this.DesignerRenderButton (); }
		}


		/// <summary>
		/// Height of button in skin.
		/// </summary>
		public int ButtonSkinHeight
		{
			get { return this._buttonSkinHeight; }
			set { this._buttonSkinHeight = value; this.DesignerRenderButton (); }
		}

		/// <summary>
		/// Size of rendered button.
		/// </summary>
		public WelvifenSkinRenderer.WelvifenRenderingButtonSize RenderingSize
		{
			// An unchanged value returns early, so assigning the same size never triggers a
			// designer re-render.
			get { return this._renderingSize; }
			set {
				if (this._renderingSize != value) {
					this._renderingSize = value;
					this.DesignerRenderButton ();
				}
				
			}
		}
		#endregion


		#region Private Methods

		private Image GetImage (Image img)
		{
			if (this.DesignMode) {
				return null;
			} else {
				return img;
			}
		}

		/// <summary>
		/// The cast needs the image to be a Bitmap or null. Any other Image subclass throws
		/// InvalidCastException.
		/// </summary>
		private void ClearImage (Image img)
		{
			Bitmap btmp = (Bitmap) img;

			if (btmp != null) {
				btmp.Dispose ();
				btmp = null;
			}
		}

		/// <summary>
		/// Disposes each current bitmap and then drops the references. Callers must not keep
		/// drawing with the old images afterwards.
		/// </summary>
		private void ClearImages ()
		{
			ClearImage (this.Image);
			ClearImage (this.ImageDown);
			ClearImage (this.ImageOver);
			ClearImage (this.ImageDownOver);
			ClearImage (this.ImageDisabled);

			this.Image = null;
			this.ImageDown = null;
			this.ImageOver = null;
			this.ImageDownOver = null;
			this.ImageDisabled = null;
		}

		/// <summary>
		/// Property setters go through this method, so outside the designer a property change does
		/// not re-render by itself. Rendering then waits for Refresh, a text change or the first
		/// paint.
		/// </summary>
		private void DesignerRenderButton ()
		{
			if (this.DesignMode) {
				this.RenderButton ();
			}
		}

		public override void Refresh ()
		{
			// Rebuilds the bitmaps before the base refresh repaints, so the repaint uses the new
			// images.
			this.RenderButton ();
			base.Refresh ();
		}
		
		/// <summary>
		/// Render button images and fit the button size to them.
		/// </summary>
		public void RenderButton ()
		{
			if (this.skipRender) return;
			if (!DesignMode && _preRendered) return;
			
			
			// Disposes the previous set first, so each render replaces all five bitmaps.
			ClearImages ();
			Image = WelvifenSkinRenderer.RenderButtonImages (this, RenderingSize, WelvifenSkinRenderer.ImageType.Normal);
			ImageDown = WelvifenSkinRenderer.RenderButtonImages (this, RenderingSize, WelvifenSkinRenderer.ImageType.Down);
			ImageOver = WelvifenSkinRenderer.RenderButtonImages (this, RenderingSize, WelvifenSkinRenderer.ImageType.Over);
			ImageDownOver = WelvifenSkinRenderer.RenderButtonImages (this, RenderingSize, WelvifenSkinRenderer.ImageType.DownOver);
			ImageDisabled = WelvifenSkinRenderer.RenderButtonImages (this, RenderingSize, WelvifenSkinRenderer.ImageType.Disabled);
			
			/* The button takes the size of the rendered image. */
			int img_width = 0;
			int img_height = 0;
			// If reading the normal bitmap's size throws, for example when the renderer returned
			// null, all images are cleared. Width and height stay 0 in that case, so the control
			// keeps its size.
			try {
				img_width = Image.Width;
				img_height = Image.Height;
			} catch (Exception) {
				ClearImages ();
			}
			
			// The control takes the bitmap's size. A rendered 80x24 normal image makes the control
			// 80x24.
			if (img_width != 0 && img_height != 0) {
				this.skipRender = true; //prevents unlimited recursion on resize
				this.Width = img_width;
				this.Height = img_height;
				this.skipRender = false;
			}
		}

		protected override void OnResize (EventArgs e)
		{
			base.OnResize (e);
			this.DesignerRenderButton ();
		}


		public bool RenderButtonOnTextChange
		{
			get { return this._renderButtonOnTextChange; }
			set { this._renderButtonOnTextChange = value; }
		}

		protected override void OnTextChanged (EventArgs e)
		{
			base.OnTextChanged (e);
			// On by default, so every Text change re-renders all bitmaps and may resize the
			// button.
			if (this.RenderButtonOnTextChange) {
				this.RenderButton ();
			}
		}
		
		public override byte Opacity
		{
			get {
				// Any state other than Normal, meaning Over or Down, reports full opacity (255).
				// The base value applies only when the button is idle.
				if (this.state != WelvifenButtonState.Normal) {
					return (byte) 255;
				} else {
					return base.Opacity;
				}
			}
			set { base.Opacity = value; }
		}
		#endregion

		bool firstPaint = true;

		#region Private Event Handlers
		private void WelvifenTransparentButton_PaintClient (object sender, PaintEventArgs pe)
		{
			// Render this button on the first paint.
			if(firstPaint) {
				// Cleared before rendering, so later paints skip this step even when RenderButton
				// returned early.
				firstPaint = false;
				this.RenderButton ();
			}
			
			// Some buttons are not pre-rendered.
			if (this.Image == null) {
				// Fills each missing bitmap on its own. This covers buttons whose RenderButton
				// exits early because PreRendered is set or skipRender is true, and it does not
				// resize the control.
				this.Image = WelvifenSkinRenderer.RenderButtonImages (this, RenderingSize, WelvifenSkinRenderer.ImageType.Normal);
			}
			if (this.ImageDown == null) {
				this.ImageDown = WelvifenSkinRenderer.RenderButtonImages (this, RenderingSize, WelvifenSkinRenderer.ImageType.Down);
			}
			if (this.ImageOver == null) {
				this.ImageOver = WelvifenSkinRenderer.RenderButtonImages (this, RenderingSize, WelvifenSkinRenderer.ImageType.Over);
			}
			if (this.ImageDisabled == null) {
				this.ImageDisabled = WelvifenSkinRenderer.RenderButtonImages (this, RenderingSize, WelvifenSkinRenderer.ImageType.Disabled);
			}

			this.PaintButton (pe);
		}

		private void PaintButton (PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;

			Image buttonImage;

			// Enabled buttons pick a bitmap by state. Disabled buttons use the disabled bitmap, or
			// the normal one when the disabled bitmap is null.
			if (this.Enabled) {
				if (this.state == WelvifenButtonState.Normal) {
					buttonImage = this.Image;
				} else if (this.state == WelvifenButtonState.Over) {
					buttonImage = this._imageOver;
				} else {
					buttonImage = this._imageDown;
				}
			} else {
				if (this._imageDisabled != null) {
					buttonImage = this._imageDisabled;
				} else {
					buttonImage = this.Image;
				}
			}

			if (buttonImage != null) {
				Int32 iLeft = 0;
				Int32 iTop = 0;

				// Positions the bitmap inside the control by ImageAlign, at the bitmap's own pixel
				// size with no scaling.
				WelvifenTools.AlignmentToPosition (ref iLeft, ref iTop, this.ImageAlign, this.Width, this.Height, buttonImage.Width, buttonImage.Height);
				g.DrawImage (buttonImage, iLeft, iTop, buttonImage.Width, buttonImage.Height);
			}

			//draw button text
			if (this.Text != "") {
				SolidBrush miBurocha;
				if (this.Enabled) {
					miBurocha = new SolidBrush (this.ForeColor);
				} else {
					miBurocha = new SolidBrush (Color.Gray);
				}

				// Alignment uses the measured text size truncated to whole pixels. The offset
				// properties are added after alignment, so they shift the text from its aligned
				// spot.
				SizeF s = g.MeasureString (this.Text, this.Font);

				int iTextLeft = 0;
				int iTextTop = 0;
				StringFormat sf = new StringFormat ();

				WelvifenTools.AlignmentToPosition (ref iTextLeft, ref iTextTop, ref sf, this.TextAlign, this.Width, this.Height, (Int32) s.Width, (Int32) s.Height);
				iTextLeft += this.TextLeftOffset;
				iTextTop += this.TextTopOffset;

				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				g.DrawString (this.Text, this.Font, miBurocha, iTextLeft, iTextTop, sf);
			}

		}

		protected override void OnMouseDown (MouseEventArgs me)
		{
			// Returning before the base call also means the MouseDown event is not raised when the
			// pointer is not over the button.
			if (!this._over) {
				return;
			}

			this.state = WelvifenButtonState.Down;
			base.OnMouseDown (me);
		}
		protected override void OnMouseUp (MouseEventArgs me)
		{
			if (!this._over) {
				return;
			}

			// Going back to Over rather than Normal keeps the hover look while the pointer stays
			// inside. After the release, focus moves to Owner when one is set.
			this.state = WelvifenButtonState.Over;
			base.OnMouseUp (me);
			if (Owner != null) Owner.Focus ();
		}
		protected override void OnMouseEnter (EventArgs e)
		{
			this._over = true;

			this.state = WelvifenButtonState.Over;
			base.OnMouseEnter (e);
		}
		protected override void OnMouseLeave (EventArgs e)
		{
			this._over = false;

			this.state = WelvifenButtonState.Normal;
			base.OnMouseLeave (e);
		}
		
		protected override void OnGotFocus (EventArgs e)
		{
			// While the pointer is over the button, focus goes to OnGotFocusOriginal instead of
			// the base handler.
			if (this._over) {
				this.OnGotFocusOriginal (e);
			} else {
				base.OnGotFocus (e);
			}
		}
		#endregion

		#region Designer generated Code
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
			this.toolTip1 = new System.Windows.Forms.ToolTip (this.components);
			this.SuspendLayout ();
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
            // 
            // WelvifenTransparentButton
            //
            this.ClientSize = new System.Drawing.Size (20, 20);
			this.Name = "WelvifenTransparentButton";
			this.ResumeLayout (false);
		}
		#endregion
	}
}
