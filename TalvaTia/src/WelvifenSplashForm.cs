/*
 * Shows a borderless splash image on its own background STA thread, fading it in when it appears
 * and fading it out when asked to close. ShowSplashScreen starts the thread, which builds the form
 * and runs a message loop for it. A timer drives the fade: each tick moves opacityValue by
 * opacityIncrement and repaints the layered window with that alpha. CloseForm reverses the step so
 * the fade runs downward; at zero the form closes and the shared static instance is cleared.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TalvaTia
{
	public class WelvifenSplashForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// The one live splash, set on the splash thread and cleared in OnFormClosed; while it is
		/// non-null a second launch is ignored.
		/// </summary>
		private static WelvifenSplashForm splashForm = null;
		private static Thread splashThread = null;

		private int opacityValue = 0;
		/// <summary>
		/// Fade-in steps per 50 ms tick: 0, 24, 48 … 240, then 264 clamped to 255, so about 11
		/// ticks.
		/// </summary>
		private int opacityIncrement = 24;
		private int opacityDecrement = 32;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Read in InitializeComponent to pick the image, so it must be set before construction;
		/// setting it while a splash is up only affects the next one.
		/// </summary>
		private static bool premium = false;

		private System.Windows.Forms.Timer timerFade;

		public WelvifenSplashForm()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.CenterScreen;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.ClientSize = BackgroundImage.Size;

			this.TopLevel = true;
			this.TopMost = true;
		}

		public static WelvifenSplashForm SplashForm
		{
			get { return splashForm; }
		}

		public static void ShowSplashScreen(bool premium)
		{
			WelvifenSplashForm.premium = premium;
			ShowSplashScreen();
		}

		public static void ShowSplashScreen()
		{
			// Make sure it is only launched once.
			if (splashForm != null)
			{
				return;
			}

			splashThread = new Thread(new ThreadStart(WelvifenSplashForm.ShowForm));
			splashThread.IsBackground = true;
			// Windows Forms needs an STA thread, and background status lets the process exit
			// without waiting for it.
			splashThread.SetApartmentState(ApartmentState.STA);
			splashThread.Start();
		}

		private static void ShowForm()
		{
			splashForm = new WelvifenSplashForm();
			Application.Run(splashForm);
		}

		public static void CloseForm()
		{
			if (splashForm != null)
			{
				// Fade-out by 32 per tick: from 255 it reaches -1 after 8 ticks and the form
				// closes.
				splashForm.opacityIncrement = -splashForm.opacityDecrement;
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				if (DesignMode)
				{
					return cp;
				}

				cp.ExStyle |= 0x80000;    // WS_EX_LAYERED

				Rectangle screen = Screen.PrimaryScreen.WorkingArea;

				// Centres on the primary working area, e.g. (1920 - 617) / 2 = 651.
				cp.X = (screen.Width - this.Width) / 2;
				cp.Y = (screen.Height - this.Height) / 2;

				return cp;
			}
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			this.RepaintForm((byte)(this.opacityValue));
		}

		private void RepaintForm(byte opacity)
		{
			if (this.BackgroundImage != null)
			{
				WelvifenTools.UpdateLayeredWindowFromBitmap(this, (Bitmap)this.BackgroundImage, opacity);
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// First show with no alpha
			this.RepaintForm((byte)0);

			// Now begin fading in
			this.timerFade.Start();
		}

		private void timerFade_Tick(object sender, EventArgs e)
		{
			// Fully opaque and still fading in: idle until CloseForm flips the step.
			if (this.opacityIncrement > 0 && this.opacityValue == 255)
			{
				return;
			}

			this.opacityValue += this.opacityIncrement;

			if (this.opacityValue <= 0 && splashForm != null)
			{
				this.opacityValue = 0;

				// The owner handle is read before Close so the owner can be sent a message
				// afterwards.
				IntPtr parent = this.Owner != null ? this.Owner.Handle : IntPtr.Zero;

				splashForm.Close();

				if (parent != IntPtr.Zero)
				{
					WelvifenWin32APIs.SendMessage(parent, 1147, 0, 0);
				}

				return;
			}

			if (this.opacityValue > 255)
			{
				this.opacityValue = 255;
			}

			// Refresh raises OnPaint, which pushes the new alpha to the layered window.
			this.Refresh();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);

			splashForm = null;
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

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerFade = new System.Windows.Forms.Timer(this.components);

			this.SuspendLayout();

			// 
			// timerFade
			// 
			this.timerFade.Enabled = true;
			this.timerFade.Interval = 50;
			this.timerFade.Tick += new System.EventHandler(this.timerFade_Tick);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			if (premium)
			{
				this.BackgroundImage = WelvifenResource.GetImage("splash_premium");
			}
			else
			{
				this.BackgroundImage = WelvifenResource.GetImage("splash");
			}
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(617, 318);
			this.FormBorderStyle = FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WelvifenSplashForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "WelvifenSplashForm";
			this.TopMost = true;

			this.ResumeLayout(false);
		}

		#endregion
	}
}
