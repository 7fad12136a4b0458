namespace VReveal.Upgrade
{
    partial class PanoramaUpgradeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanoramaUpgradeForm));
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.buttonUpgrade = new DraneNia.Skin.Button();
            this.buttonContinue = new DraneNia.Skin.Button();
            this.label1 = new DraneNia.Skin.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabelPremium2 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPremium1 = new System.Windows.Forms.LinkLabel();
            this.linkLabelTrial = new System.Windows.Forms.LinkLabel();
            this.labelFeatureList = new DraneNia.Skin.Label();
            this.labelFeatures = new DraneNia.Skin.Label();
            this.panel1.SuspendLayout();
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
            this.buttonUpgrade.ForeColor = System.Drawing.Color.White;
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
            // buttonContinue
            // 
            this.buttonContinue.AccessibleDescription = null;
            this.buttonContinue.AccessibleName = null;
            resources.ApplyResources(this.buttonContinue, "buttonContinue");
            this.buttonContinue.BackColor = System.Drawing.Color.Transparent;
            this.buttonContinue.BackgroundImage = null;
            this.buttonContinue.Checked = false;
            this.buttonContinue.CheckOnClick = false;
            this.buttonContinue.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonContinue.CustomCornerSize = false;
            this.buttonContinue.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonContinue.Font = null;
            this.buttonContinue.ForeColor = System.Drawing.Color.White;
            this.buttonContinue.Image = null;
            this.buttonContinue.ImageDown = null;
            this.buttonContinue.ImageOver = null;
            this.buttonContinue.ImageSet = "button";
            this.buttonContinue.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.OverlayImage = null;
            this.buttonContinue.RadioButton = false;
            this.buttonContinue.ReceiveMouseEvents = true;
            this.buttonContinue.TabStop = false;
            this.buttonContinue.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonContinue.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonContinue.Theme = this.theme;
            this.buttonContinue.Click += new System.EventHandler(this.buttonContinue_Click);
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
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.linkLabelPremium2);
            this.panel1.Controls.Add(this.linkLabelPremium1);
            this.panel1.Controls.Add(this.linkLabelTrial);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // linkLabelPremium2
            // 
            this.linkLabelPremium2.AccessibleDescription = null;
            this.linkLabelPremium2.AccessibleName = null;
            resources.ApplyResources(this.linkLabelPremium2, "linkLabelPremium2");
            this.linkLabelPremium2.Font = null;
            this.linkLabelPremium2.ForeColor = System.Drawing.Color.White;
            this.linkLabelPremium2.LinkColor = System.Drawing.Color.Yellow;
            this.linkLabelPremium2.Name = "linkLabelPremium2";
            this.linkLabelPremium2.TabStop = true;
            this.linkLabelPremium2.UseCompatibleTextRendering = true;
            this.linkLabelPremium2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPremium2_LinkClicked);
            // 
            // linkLabelPremium1
            // 
            this.linkLabelPremium1.AccessibleDescription = null;
            this.linkLabelPremium1.AccessibleName = null;
            resources.ApplyResources(this.linkLabelPremium1, "linkLabelPremium1");
            this.linkLabelPremium1.Font = null;
            this.linkLabelPremium1.ForeColor = System.Drawing.Color.White;
            this.linkLabelPremium1.LinkColor = System.Drawing.Color.Yellow;
            this.linkLabelPremium1.Name = "linkLabelPremium1";
            this.linkLabelPremium1.TabStop = true;
            this.linkLabelPremium1.UseCompatibleTextRendering = true;
            this.linkLabelPremium1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPremium1_LinkClicked);
            // 
            // linkLabelTrial
            // 
            this.linkLabelTrial.AccessibleDescription = null;
            this.linkLabelTrial.AccessibleName = null;
            resources.ApplyResources(this.linkLabelTrial, "linkLabelTrial");
            this.linkLabelTrial.Font = null;
            this.linkLabelTrial.ForeColor = System.Drawing.Color.White;
            this.linkLabelTrial.LinkColor = System.Drawing.Color.Yellow;
            this.linkLabelTrial.Name = "linkLabelTrial";
            this.linkLabelTrial.TabStop = true;
            this.linkLabelTrial.UseCompatibleTextRendering = true;
            this.linkLabelTrial.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTrial_LinkClicked);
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
            this.labelFeatureList.ForeColor = System.Drawing.Color.White;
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
            this.labelFeatures.ForeColor = System.Drawing.Color.White;
            this.labelFeatures.ImageSet = "button";
            this.labelFeatures.Name = "labelFeatures";
            this.labelFeatures.ReceiveMouseEvents = false;
            this.labelFeatures.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFeatures.Theme = null;
            // 
            // PanoramaUpgradeForm
            // 
            this.AcceptButton = this.buttonUpgrade;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::VReveal.Properties.Resources.gallery_back_flip;
            this.CancelButton = this.buttonContinue;
            this.ControlBox = false;
            this.Controls.Add(this.buttonUpgrade);
            this.Controls.Add(this.buttonContinue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelFeatureList);
            this.Controls.Add(this.labelFeatures);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.Name = "PanoramaUpgradeForm";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DraneNia.Skin.vRevealTheme.Theme theme;
        private DraneNia.Skin.Button buttonUpgrade;
        private DraneNia.Skin.Button buttonContinue;
        private DraneNia.Skin.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel linkLabelTrial;
        private System.Windows.Forms.LinkLabel linkLabelPremium2;
        private System.Windows.Forms.LinkLabel linkLabelPremium1;
        private DraneNia.Skin.Label labelFeatureList;
        private DraneNia.Skin.Label labelFeatures;
    }
}
