/*
 * A skinned user control that stores a Theme and raises ThemeChanged each time one is assigned. It
 * can let mouse hit tests fall through, and it paints its client by stretching any background
 * image over it before OnPaint runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace DraneNia.Skin
{
	public class UserControl : System.Windows.Forms.UserControl, ISkinnedControl
	{
		public event EventHandler ThemeChanged;

		#region Fields

		private Theme _theme;

		#endregion Fields

		#region Constructors
		
		public UserControl()
		{
			this.SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw |
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer, true);
		}

		#endregion Constructors

		#region Properties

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

		/// <summary>
		/// Message 0x84 is WM_NCHITTEST. Outside design mode, answering -1 (HTTRANSPARENT) passes
		/// mouse input to the window underneath, so the designer can still select the control.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (!DesignMode && !_receiveMouseEvents && m.Msg == 0x84)
			{
				m.Result = (IntPtr)(-1);
				return;
			}
			base.WndProc(ref m);
		}

		public Theme Theme
		{
			get
			{
				return _theme;
			}
			set
			{
				_theme = value;
				// Raised on every assignment, even when the same theme is set again.
				OnThemeChanged();
			}
		}

		#region Methods

		protected virtual void OnThemeChanged()
		{
			if (ThemeChanged != null)
			{
				// Handlers receive null rather than an EventArgs instance.
				ThemeChanged(this, null);
			}
		}

		/// <summary>
		/// Paints the Skinned Client
		/// </summary>
		public virtual void OnPaintClient(System.Windows.Forms.PaintEventArgs pe)
		{
			if (!Visible)
			{
				return;
			}

			if (BackgroundImage != null)
			{
				// Stretches the whole image to the control size, so a 100x20 image on a 200x40
				// control is drawn at double scale.
				pe.Graphics.DrawImage(this.BackgroundImage,
					new Rectangle(0, 0, this.Width, this.Height),
					new Rectangle(0, 0, this.BackgroundImage.Width, this.BackgroundImage.Height),
					GraphicsUnit.Pixel);
			}

			OnPaint(pe);
		}
		#endregion Methods

		#endregion Properties
	}
}
