/*
 * A fixed modal dialog that lists upgrade features chosen by the constructor's flags, with upgrade
 * and cancel buttons. Each true flag appends one localized feature name to the list label, one per
 * line, in a fixed order: MP4 output, HD, clean, vintage, white balance. Upgrade opens UpgradeForm
 * modally and then closes this dialog with OK; cancel closes it with Cancel.
 */
using DraneNia.Skin;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VReveal.Tools;

namespace VReveal.Share
{
	public class SaveUpgradeForm : System.Windows.Forms.Form
	{
		private IContainer components;
        private DraneNia.Skin.Button buttonUpgrade;
        private DraneNia.Skin.Button buttonCancel;
        private DraneNia.Skin.Label labelFeatures;
        private DraneNia.Skin.Label labelFeatureList;
        private DraneNia.Skin.Label label1;
        private DraneNia.Skin.Label label2;
        private DraneNia.Skin.vRevealTheme.Theme theme;

		string strSV = "";
		string strHD = "";
		string strCL = "";
		string strVN = "";
		string strSR = "";
		string strMP4 = "";
		string strWB = "";

		public SaveUpgradeForm( bool hd, bool clean, bool vintage, bool mp4output, bool whiteBalance )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			FontPatcher.SetSystemFont(this);

			// Clears the designer text so that AddFeatureString sees an empty label and puts no
			// line break before the first feature.
			labelFeatureList.Text = "";
			strMP4 = Localization.useString("strLocUpgrade_MP4Output");
			strHD  = Localization.useString("strLocUpgrade_HDSave");
			strCL  = Localization.useString("strLocUpgrade_Clean");
			strVN  = Localization.useString("strLocUpgrade_Vintage");
			strWB  = Localization.useString("strLocUpgrade_WB");

			if ( mp4output )
				AddFeatureString( strMP4 );
			if ( hd )
				AddFeatureString( strHD );
			if ( clean )
				AddFeatureString( strCL );
			if ( vintage )
				AddFeatureString( strVN );
			if ( whiteBalance )
				AddFeatureString( strWB );
		}
		
		private void AddFeatureString( string str )
		{
			// The separator goes only between entries: with hd and clean set, the text becomes the
			// HD string, a CRLF, then the clean string, with no trailing break.
			if ( labelFeatureList.Text != "" )
				labelFeatureList.Text += "\r\n";
			labelFeatureList.Text += str;
		}
		
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void buttonUpgrade_Click(object sender, EventArgs e)
        {
			UpgradeForm formUpgrade = new UpgradeForm( );
			formUpgrade.ShowDialog();
            DialogResult = DialogResult.OK;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveUpgradeForm));
            this.buttonUpgrade = new DraneNia.Skin.Button();
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.buttonCancel = new DraneNia.Skin.Button();
            this.label2 = new DraneNia.Skin.Label();
            this.label1 = new DraneNia.Skin.Label();
            this.labelFeatureList = new DraneNia.Skin.Label();
            this.labelFeatures = new DraneNia.Skin.Label();
            this.SuspendLayout();
            // 
            // buttonUpgrade
            // 
            this.buttonUpgrade.AccessibleDescription = null;
            this.buttonUpgrade.AccessibleName = null;
            resources.ApplyResources(this.buttonUpgrade, "buttonUpgrade");
            this.buttonUpgrade.BackColor = System.Drawing.Color.Transparent;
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
            this.buttonUpgrade.TabStop = false;
            this.buttonUpgrade.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonUpgrade.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonUpgrade.Theme = this.theme;
            this.buttonUpgrade.Click += new System.EventHandler(this.buttonUpgrade_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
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
            this.buttonCancel.TabStop = false;
            this.buttonCancel.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonCancel.Theme = this.theme;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.BackgroundImage = null;
            this.label2.BulletChar = "";
            this.label2.BulletFont = null;
            this.label2.CornerSize = new System.Drawing.Size(0, 0);
            this.label2.CustomCornerSize = false;
            this.label2.ImageSet = "button";
            this.label2.Name = "label2";
            this.label2.ReceiveMouseEvents = false;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Theme = null;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BackgroundImage = null;
            this.label1.BulletChar = "";
            this.label1.BulletFont = null;
            this.label1.CornerSize = new System.Drawing.Size(0, 0);
            this.label1.CustomCornerSize = false;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label1.ImageSet = "button";
            this.label1.Name = "label1";
            this.label1.ReceiveMouseEvents = false;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Theme = null;
            // 
            // labelFeatureList
            // 
            this.labelFeatureList.AccessibleDescription = null;
            this.labelFeatureList.AccessibleName = null;
            resources.ApplyResources(this.labelFeatureList, "labelFeatureList");
            this.labelFeatureList.BackColor = System.Drawing.Color.Transparent;
            this.labelFeatureList.BackgroundImage = null;
            this.labelFeatureList.BulletChar = "";
            this.labelFeatureList.BulletFont = null;
            this.labelFeatureList.CornerSize = new System.Drawing.Size(0, 0);
            this.labelFeatureList.CustomCornerSize = false;
            this.labelFeatureList.ImageSet = "button";
            this.labelFeatureList.Name = "labelFeatureList";
            this.labelFeatureList.ReceiveMouseEvents = false;
            this.labelFeatureList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFeatureList.Theme = null;
            // 
            // labelFeatures
            // 
            this.labelFeatures.AccessibleDescription = null;
            this.labelFeatures.AccessibleName = null;
            resources.ApplyResources(this.labelFeatures, "labelFeatures");
            this.labelFeatures.BackColor = System.Drawing.Color.Transparent;
            this.labelFeatures.BackgroundImage = null;
            this.labelFeatures.BulletChar = "";
            this.labelFeatures.BulletFont = null;
            this.labelFeatures.CornerSize = new System.Drawing.Size(0, 0);
            this.labelFeatures.CustomCornerSize = false;
            this.labelFeatures.ImageSet = "button";
            this.labelFeatures.Name = "labelFeatures";
            this.labelFeatures.ReceiveMouseEvents = false;
            this.labelFeatures.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFeatures.Theme = null;
            // 
            // SaveUpgradeForm
            // 
            this.AcceptButton = this.buttonUpgrade;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.BackgroundImage = global::VReveal.Properties.Resources.gallery_back_flip;
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.buttonUpgrade);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelFeatureList);
            this.Controls.Add(this.labelFeatures);
            this.Controls.Add(this.label2);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveUpgradeForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
