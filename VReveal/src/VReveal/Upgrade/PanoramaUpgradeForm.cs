/*
 * A fixed dialog that offers an upgrade and shows only the links that fit the current license.
 * Trial builds keep the trial link and drop both premium links, and other builds do the reverse.
 * Hidden links are also removed from panel1. The upgrade button and one premium link open
 * UpgradeForm modally, the other two links open a web page in the browser, and Continue closes the
 * dialog with OK.
 */
using System;
using System.Windows.Forms;

namespace VReveal.Upgrade
{
    public partial class PanoramaUpgradeForm : Form
    {
        public PanoramaUpgradeForm()
        {
            InitializeComponent();

            if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
            {
                linkLabelPremium1.Visible = false;
                linkLabelPremium2.Visible = false;
                panel1.Controls.Remove(linkLabelPremium1);
                panel1.Controls.Remove(linkLabelPremium2);
            }
            else
            {
                linkLabelTrial.Visible = false;
                panel1.Controls.Remove(linkLabelTrial);
            }
        }

        /// <summary>
        /// Reads and writes the trial link's text, which is visible only in trial builds.
        /// </summary>
        public string InfoText
        {
            get { return linkLabelTrial.Text; }
            set { linkLabelTrial.Text = value; }
        }

        private void linkLabelTrial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DraneNia.Tools.HttpHelper.OpenInBrowser("http://store.example/buynow/premium-with-panorama-2");
        }

        private void linkLabelPremium1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DraneNia.Tools.HttpHelper.OpenInBrowser("http://store.example/buynow/panorama-add-on");
        }

        private void linkLabelPremium2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UpgradeForm upgradeForm = new UpgradeForm();
            upgradeForm.ShowDialog();
        }

        private void buttonUpgrade_Click(object sender, EventArgs e)
        {
            UpgradeForm upgradeForm = new UpgradeForm();
            upgradeForm.ShowDialog();
        }

        private void buttonContinue_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog with OK, replacing the Cancel result the
            // button carries.
            DialogResult = DialogResult.OK;
        }
    }
}
