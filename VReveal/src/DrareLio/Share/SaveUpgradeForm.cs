/*
 * Builds a borderless upgrade prompt that lists the localized name of each feature whose flag is
 * true, one per line, then sizes the form to fit the list. Cancel closes it with Cancel; Upgrade
 * opens UpgradeForm modally and closes this form with OK once that returns. Dragging anywhere on
 * the form moves the window.
 */
using System;
using System.Windows.Forms;

namespace DrareLio.Share
{
	public partial class SaveUpgradeForm : Form
	{
		string strSV = "";
		string strHD = "";
		string strCL = "";
		string strVN = "";
		string strSR = "";
		string strMP4 = "";
		
		public SaveUpgradeForm(bool save, bool hd, bool clean, bool vintage, bool superRes, bool mp4output)
		{
			InitializeComponent();
			Tools.FontPatcher.SetSystemFont(this);
			
			// Clears the designer text so the first feature has nothing before it.
			labelFeatureList.Text = "";
			
			strMP4 = Localization.useString("strLocUpgrade_MP4Output");
			strSV = Localization.useString("strLocUpgrade_BatchSave");
			strHD = Localization.useString("strLocUpgrade_HDSave");
			strCL = Localization.useString("strLocUpgrade_Clean");
			strVN = Localization.useString("strLocUpgrade_Vintage");
			strSR = Localization.useString("strLocUpgrade_SuperRes");

			// Lines follow this fixed order: MP4, batch save, HD, clean, vintage,
			// super-resolution, whatever the parameter order.
			if(mp4output)
			{
				AddFeatureString(strMP4);
			}
			if(save)
			{
				AddFeatureString(strSV);
			}
			if(hd)
			{
				AddFeatureString(strHD);
			}
			if (clean)
			{
				AddFeatureString(strCL);
			}
			if (vintage)
			{
				AddFeatureString(strVN);
			}
			if(superRes)
			{
				AddFeatureString(strSR);
			}
			
			//Need to readjust the height of the form
			
			int height_diff = Height - ClientSize.Height;
			// height_diff is the non-client height; e.g. Height 300, client 270 and list bottom
			// 200 give 200 + 60 + 110 = 370.
			Height = labelFeatureList.Bottom + (2 * height_diff) + 110;
		}
		
		protected override void WndProc(ref Message m)
		{
			if (!DesignMode)
			{
				// Answering WM_NCHITTEST with HTCAPTION makes every point act as the title bar, so
				// the borderless form can be dragged.
				if (m.Msg == 0x84)
				{
					m.Result = (IntPtr)(2);
					return;
				}
				if (m.Msg == 0xA3)
				{ // To prevent double click on top bar
					return;
				}
			}
			base.WndProc(ref m);
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Adds WS_THICKFRAME to the window style.
				cp.Style |= 0x00040000;
				return cp;
			}
		}

		private void AddFeatureString(string str)
		{
			// The separator goes only between entries, so the text has no leading or trailing
			// newline.
			if (labelFeatureList.Text != "")
			{
				labelFeatureList.Text += "\r\n";
			}
			labelFeatureList.Text += str;
		}
		
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void buttonUpgrade_Click(object sender, EventArgs e)
		{
			UpgradeForm up = new UpgradeForm();
			up.ShowDialog();
			
			// Set after the upgrade dialog closes, whatever it returned; setting it closes this
			// modal form.
			this.DialogResult = DialogResult.OK;
		}
	}
}
