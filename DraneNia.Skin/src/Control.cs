using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DraneNia.Skin
{
	public class Control : System.Windows.Forms.Control, ISkinnedControl
	{
		#region Field

		private bool _customCornerSize = false;
		private Theme _theme;

		#endregion Fields

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		public Control()
		{
			SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw |
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint, true);

			 DoubleBuffered = true;
		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// Whether the control should use a custom corner size
		/// </summary>
		public bool CustomCornerSize
		{
			get
			{
				return _customCornerSize;
			}
			set
			{
				_customCornerSize = value;
				Invalidate();

			}
		}

		private bool _receiveMouseEvents = true;

		public bool ReceiveMouseEvents
		{
			get
			{
				return _receiveMouseEvents;
			}
			set
			{
				_receiveMouseEvents = value;
			}
		}

		protected override void WndProc(ref Message m)
		{
			// 0x84 is WM_NCHITTEST; returning -1 (HTTRANSPARENT) makes the control invisible to
			// the mouse outside the designer, so clicks reach whatever lies beneath.
			if (!DesignMode && !_receiveMouseEvents && m.Msg == 0x84)
			{
				m.Result = (IntPtr)(-1);
				return;
			}
			base.WndProc(ref m);
		}

		private string _imageSet = "button";
		/// <summary>
		/// The set the button image belongs to
		/// </summary>
		public string ImageSet
		{
			get
			{
				return _imageSet;
			}
			set
			{
				_imageSet = value;
				Invalidate();
			}
		}

		private Size _cornerSize = Size.Empty;
		/// <summary>
		/// The corner of the button. The corner is not resized while resizing the button 
		/// to imitate the 3D appearance.
		/// </summary>
		public Size CornerSize
		{
			get
			{
				return _cornerSize;
			}
			set
			{
				_cornerSize = value;
				Invalidate();
			}
		}
		#endregion Propoerties

		#region Methods
		/// <summary>
		/// Wraps the renderer's PreRender() method
		/// </summary>
		/// <param name="bmp">The image to write</param>
		/// <param name="resString">String representation of the image resource in the embedded assembly</param>
		/// <param name="iaPic">Image attributes used for manipulating the bitmap</param>
		public void PreRender(ref Bitmap bmp, string resString, ImageAttributes iaPic)
		{
			// Theme must be set before rendering, as the image is looked up through it.
			Renderer.PreRender(ref bmp, this.Size, this.GetCorners(), Theme.GetImage(resString), iaPic);
		}
		
		/// <summary>
		/// Wraps the renderers PreRender() method
		/// </summary>
		/// <param name="bmp">The image to write</param>
		/// <param name="resBmp">The image resource</param>
		/// <param name="iaPic">Image attributes used for manipulating the bitmap</param>
		public void PreRender(ref Bitmap bmp, Bitmap resBmp, ImageAttributes iaPic)
		{
			Renderer.PreRender(ref bmp, this.Size, this.GetCorners(), resBmp, iaPic);
		}

		/// <summary>
		/// Gets the corners of the control, accounting for the customCornerSize boolean
		/// </summary>
		protected Padding GetCorners()
		{
			// With a custom size, left and right take the width and top and bottom the height,
			// e.g. 6x4 gives Padding(6, 4, 6, 4).
			if (_customCornerSize)
			{
				return new Padding(_cornerSize.Width, _cornerSize.Height, _cornerSize.Width, _cornerSize.Height);
			}
			else
			{
				// Otherwise the theme picks corners by control type; unknown types get no fixed
				// corners, so the whole image is stretched.
				if (this is ProgressBar)
				{
					// Needs Theme set, or this throws.
					return Theme.Settings.ProgressBarCorners;
				}
				else if (this is Button)
				{
					return Theme.Settings.ButtonCorners;
				}
				else if (this is TrackBar)
				{
					return Theme.Settings.TrackBarCorners;
				}
				else if (this is InfoBox)
				{
					return Theme.Settings.InfoBoxCorners;
				}
				else if (this is TextBoxEx)
				{
					return Theme.Settings.TextBoxCorners;
				}
				else
				{
					return Padding.Empty; // some control we don't support yet
				}
			}
		}

		/// <summary>
		/// Adds support for transparent controls without flickering
		/// </summary>
		public new void Invalidate()
		{
			// Transparent controls are redrawn through TransparentControl; only when it declines
			// does the normal invalidation run.
			if (!TransparentControl.Update(this, false))
			{
				base.Invalidate();
			}
		}

		/// <summary>
		/// Unlike the base Refresh, the fallback only invalidates and does not paint synchronously.
		/// </summary>
		public new void Refresh()
		{
			if (!TransparentControl.Update(this, true))
			{
				base.Invalidate();
			}
		}

		/// <summary>
		/// Ignores any attempts to set focus, and forwards to the first
		/// parent control willing to accept the input
		/// </summary>
		protected void SetParentFocus()
		{
			System.Windows.Forms.Control current = this.Parent;
			// Walks up until some ancestor accepts focus; if none does, focus is left where it is.
			while (current != null)
			{
				if (current.Focus())
				{
					break;
				}
				current = current.Parent;
			}
		}

		/// <summary>
		/// Adds support for flicker free updates of child controls when the container
		/// triggers a layout
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			// A layout with no affected control refreshes this control itself; the update runs
			// before the base layout.
			if (levent.AffectedControl == null)
			{
				TransparentControl.Update(this, false);
			}
			else
			{
				TransparentControl.Update(levent.AffectedControl, false);
			}
			base.OnLayout(levent);
		}
		#endregion Methods

		#region Properties

		public Theme Theme
		{
			get
			{
				return _theme;
			}
			set
			{
				// Unlike CustomCornerSize or ImageSet, assigning a theme does not invalidate, so
				// the caller must trigger a repaint.
				_theme = value;
			}
		}
		#endregion Properties

		#region Methods
		/// <summary>
		/// Paints the Skinned Client
		/// </summary>
		public virtual void OnPaintClient(System.Windows.Forms.PaintEventArgs pe)
		{
			if (!Visible)
			{
				return;
			}
			OnPaint(pe);
		}

		#endregion Methods
	}
}
