/*
 * A fixed modal dialog with an upgrade button and a cancel button, its text and layout taken from
 * the form's resources. Upgrading opens UpgradeForm modally and then closes this dialog with OK,
 * while cancelling closes it with Cancel.
 */
using DraneNia.Skin;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VReveal.Tools;

namespace VReveal.Controls
{
	public class RssUpgradeForm : System.Windows.Forms.Form
	{
		private IContainer components;
        private System.Windows.Forms.Label label1;
        private DraneNia.Skin.Button buttonUpgrade;
        private DraneNia.Skin.Button buttonCancel;
        private System.Windows.Forms.Label labelFeatures;
        private DraneNia.Skin.vRevealTheme.Theme theme1;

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

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RssUpgradeForm));
            this.label1 = new System.Windows.Forms.Label();
            this.buttonUpgrade = new DraneNia.Skin.Button();
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.buttonCancel = new DraneNia.Skin.Button();
            this.labelFeatures = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label1.Name = "label1";
            // 
            // buttonUpgrade
            // 
            this.buttonUpgrade.AccessibleDescription = null;
            this.buttonUpgrade.AccessibleName = null;
            resources.ApplyResources(this.buttonUpgrade, "buttonUpgrade");
            this.buttonUpgrade.BackgroundImage = null;
            this.buttonUpgrade.Checked = false;
            this.buttonUpgrade.CheckOnClick = false;
            this.buttonUpgrade.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonUpgrade.CustomCornerSize = false;
            this.buttonUpgrade.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonUpgrade.Font = null;
            this.buttonUpgrade.Image = null;
            this.buttonUpgrade.ImageDown = null;
            this.buttonUpgrade.ImageOver = null;
            this.buttonUpgrade.ImageSet = "button";
            this.buttonUpgrade.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonUpgrade.Name = "buttonUpgrade";
            this.buttonUpgrade.OverlayImage = null;
            this.buttonUpgrade.RadioButton = false;
            this.buttonUpgrade.ReceiveMouseEvents = true;
            this.buttonUpgrade.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonUpgrade.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonUpgrade.Theme = this.theme1;
            this.buttonUpgrade.Click += new System.EventHandler(this.buttonUpgrade_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.Checked = false;
            this.buttonCancel.CheckOnClick = false;
            this.buttonCancel.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonCancel.CustomCornerSize = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = null;
            this.buttonCancel.Image = null;
            this.buttonCancel.ImageDown = null;
            this.buttonCancel.ImageOver = null;
            this.buttonCancel.ImageSet = "button";
            this.buttonCancel.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.OverlayImage = null;
            this.buttonCancel.RadioButton = false;
            this.buttonCancel.ReceiveMouseEvents = true;
            this.buttonCancel.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonCancel.Theme = this.theme1;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelFeatures
            // 
            this.labelFeatures.AccessibleDescription = null;
            this.labelFeatures.AccessibleName = null;
            resources.ApplyResources(this.labelFeatures, "labelFeatures");
            this.labelFeatures.Name = "labelFeatures";
            // 
            // RssUpgradeForm
            // 
            this.AcceptButton = this.buttonUpgrade;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.BackgroundImage = null;
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonUpgrade);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelFeatures);
            this.Font = null;
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RssUpgradeForm";
            this.ResumeLayout(false);

		}

		public RssUpgradeForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Called after InitializeComponent so the controls it may change already exist.
			FontPatcher.SetSystemFont(this);
		}
		
        private void buttonUpgrade_Click(object sender, EventArgs e)
        {
			UpgradeForm formUpgrade = new UpgradeForm( );
			formUpgrade.ShowDialog();
            // Set only once the upgrade dialog has closed, whatever that dialog returned; setting
            // DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
	}
}
