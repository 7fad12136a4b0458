/*
 * Shows a borderless, topmost notice at 90% opacity in a bottom-right corner. Each time it becomes
 * visible, a 5-second timer starts; when it fires, a 50 ms timer fades the form out and hides it.
 */
using System;
using System.Windows.Forms;

namespace DrareLio.Share
{
	public partial class SaveCompleteForm : Form
	{
		/// <summary>
		/// When set and not minimized, the Layout handler places the form against this form's
		/// client area instead of the screen.
		/// </summary>
		public System.Windows.Forms.Form VirtualOwner;
		
		public SaveCompleteForm()
		{
			InitializeComponent();
			Tools.FontPatcher.SetSystemFont(this);
		}
		
		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Hide();
		}

		private void timerHide_Tick(object sender, EventArgs e)
		{
			timerHide.Enabled = false;
			timerFadeout.Enabled = true;
		}

		private void timerFadeout_Tick(object sender, EventArgs e)
		{
			// Form clamps opacity below 0 to 0, so from 0.9 the steps are 0.7, 0.5, 0.3, 0.1, then
			// 0 on the fifth tick, about 250 ms.
			this.Opacity -= 0.2;
			if(this.Opacity == 0)
			{
				timerFadeout.Enabled = false;
				this.Hide();
				// Restores the starting opacity so the next showing does not appear invisible.
				this.Opacity = 0.9;
			}
		}

		private void SaveCompleteForm_Layout(object sender, LayoutEventArgs e)
		{
			if(VirtualOwner != null && VirtualOwner.WindowState != FormWindowState.Minimized)
			{
				// Owner at (100,50) with an 800x600 client and a 300x100 form gives Left 600 and
				// Top 470.
				Left = VirtualOwner.Location.X + VirtualOwner.ClientSize.Width - Width;
				Top = VirtualOwner.Location.Y + VirtualOwner.ClientSize.Height - Height - 80;
			}
			else
			{
				Left = Screen.PrimaryScreen.WorkingArea.Width - Width - 4;
				Top = Screen.PrimaryScreen.WorkingArea.Height - Height - 4;
			}
		}

		private void SaveCompleteForm_VisibleChanged(object sender, EventArgs e)
		{
			if(Visible)
			{
				timerHide.Enabled = true;
			}
		}
	}
}
