namespace DrareLio.Share
{
	partial class SaveUpgradeForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveUpgradeForm));
			this.buttonUpgrade = new TalvaTia.CarmelRenderedButton();
			this.buttonCancel = new TalvaTia.CarmelRenderedButton();
			this.panelButtons = new TalvaTia.CarmelPanel();
			this.panelDistancer = new TalvaTia.CarmelPanel();
			this.label2 = new DrareLio.Controls.LabelIgnoreMouse();
			this.label1 = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelFeatureList = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelFeatures = new DrareLio.Controls.LabelIgnoreMouse();
			this.pictureBox1 = new DrareLio.Controls.PictureBoxIgnoreMouse();
			this.panelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonUpgrade
			// 
			this.buttonUpgrade.AccessibleDescription = null;
			this.buttonUpgrade.AccessibleName = null;
			resources.ApplyResources(this.buttonUpgrade, "buttonUpgrade");
			this.buttonUpgrade.BackColor = System.Drawing.Color.Transparent;
			this.buttonUpgrade.BackgroundImage = null;
			this.buttonUpgrade.ButtonSkinHeight = -1;
			this.buttonUpgrade.ButtonSkinWidth = 75;
			this.buttonUpgrade.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonUpgrade.DisabledIconOpacity = ((byte)(255));
			this.buttonUpgrade.DisabledOpacity = ((byte)(255));
			this.buttonUpgrade.DoDPIResize = true;
			this.buttonUpgrade.DrawBorder = true;
			this.buttonUpgrade.Font = null;
			this.buttonUpgrade.Image = ((System.Drawing.Image)(resources.GetObject("buttonUpgrade.Image")));
			this.buttonUpgrade.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUpgrade.ImageDisabled = null;
			this.buttonUpgrade.ImageDown = null;
			this.buttonUpgrade.ImageIcon = null;
			this.buttonUpgrade.ImageIconDisabled = null;
			this.buttonUpgrade.ImageIconDown = null;
			this.buttonUpgrade.ImageIconDownOver = null;
			this.buttonUpgrade.ImageIconOver = null;
			this.buttonUpgrade.ImageIconPosition = new System.Drawing.Point(-1, -1);
			this.buttonUpgrade.ImageOver = null;
			this.buttonUpgrade.Name = "buttonUpgrade";
			this.buttonUpgrade.NeighborButton = null;
			this.buttonUpgrade.PreRendered = false;
			this.buttonUpgrade.RenderButtonOnTextChange = true;
			this.buttonUpgrade.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
			this.buttonUpgrade.TabStop = false;
			this.buttonUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUpgrade.TextLeftOffset = 0;
			this.buttonUpgrade.TextTopOffset = 0;
			this.buttonUpgrade.Click += new System.EventHandler(this.buttonUpgrade_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = null;
			this.buttonCancel.AccessibleName = null;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
			this.buttonCancel.BackgroundImage = null;
			this.buttonCancel.ButtonSkinHeight = -1;
			this.buttonCancel.ButtonSkinWidth = 75;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.DisabledIconOpacity = ((byte)(255));
			this.buttonCancel.DisabledOpacity = ((byte)(255));
			this.buttonCancel.DoDPIResize = true;
			this.buttonCancel.DrawBorder = true;
			this.buttonCancel.Font = null;
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCancel.ImageDisabled = null;
			this.buttonCancel.ImageDown = null;
			this.buttonCancel.ImageIcon = null;
			this.buttonCancel.ImageIconDisabled = null;
			this.buttonCancel.ImageIconDown = null;
			this.buttonCancel.ImageIconDownOver = null;
			this.buttonCancel.ImageIconOver = null;
			this.buttonCancel.ImageIconPosition = new System.Drawing.Point(-1, -1);
			this.buttonCancel.ImageOver = null;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.NeighborButton = null;
			this.buttonCancel.PreRendered = false;
			this.buttonCancel.RenderButtonOnTextChange = true;
			this.buttonCancel.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
			this.buttonCancel.TabStop = false;
			this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCancel.TextLeftOffset = 0;
			this.buttonCancel.TextTopOffset = 0;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// panelButtons
			// 
			this.panelButtons.AccessibleDescription = null;
			this.panelButtons.AccessibleName = null;
			resources.ApplyResources(this.panelButtons, "panelButtons");
			this.panelButtons.BackColor = System.Drawing.Color.Transparent;
			this.panelButtons.BackgroundImage = null;
			this.panelButtons.BackgroundImageClient = null;
			this.panelButtons.BackgroundImageTop = null;
			this.panelButtons.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.Stretch;
			this.panelButtons.Controls.Add(this.buttonUpgrade);
			this.panelButtons.Controls.Add(this.panelDistancer);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Font = null;
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.ReceiveMouseEvents = false;
			// 
			// panelDistancer
			// 
			this.panelDistancer.AccessibleDescription = null;
			this.panelDistancer.AccessibleName = null;
			resources.ApplyResources(this.panelDistancer, "panelDistancer");
			this.panelDistancer.BackColor = System.Drawing.Color.Transparent;
			this.panelDistancer.BackgroundImage = null;
			this.panelDistancer.BackgroundImageClient = null;
			this.panelDistancer.BackgroundImageTop = null;
			this.panelDistancer.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.Stretch;
			this.panelDistancer.Font = null;
			this.panelDistancer.Name = "panelDistancer";
			this.panelDistancer.ReceiveMouseEvents = false;
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Name = "label2";
			this.label2.ReceiveMouseEvents = false;
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			this.label1.ReceiveMouseEvents = false;
			// 
			// labelFeatureList
			// 
			this.labelFeatureList.AccessibleDescription = null;
			this.labelFeatureList.AccessibleName = null;
			resources.ApplyResources(this.labelFeatureList, "labelFeatureList");
			this.labelFeatureList.BackColor = System.Drawing.Color.Transparent;
			this.labelFeatureList.Name = "labelFeatureList";
			this.labelFeatureList.ReceiveMouseEvents = false;
			// 
			// labelFeatures
			// 
			this.labelFeatures.AccessibleDescription = null;
			this.labelFeatures.AccessibleName = null;
			resources.ApplyResources(this.labelFeatures, "labelFeatures");
			this.labelFeatures.BackColor = System.Drawing.Color.Transparent;
			this.labelFeatures.Name = "labelFeatures";
			this.labelFeatures.ReceiveMouseEvents = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = null;
			this.pictureBox1.AccessibleName = null;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImage = null;
			this.pictureBox1.ErrorImage = null;
			this.pictureBox1.Font = null;
			this.pictureBox1.Image = global::DrareLio.Properties.Resources.premium_ribbon_invert;
			this.pictureBox1.ImageLocation = null;
			this.pictureBox1.InitialImage = null;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.ReceiveMouseEvents = false;
			this.pictureBox1.TabStop = false;
			// 
			// SaveUpgradeForm
			// 
			this.AcceptButton = this.buttonUpgrade;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::DrareLio.Properties.Resources.window_bck;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelFeatureList);
			this.Controls.Add(this.labelFeatures);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveUpgradeForm";
			this.ShowInTaskbar = false;
			this.panelButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private DrareLio.Controls.LabelIgnoreMouse labelFeatures;
		private TalvaTia.CarmelRenderedButton buttonUpgrade;
		private TalvaTia.CarmelRenderedButton buttonCancel;
		private DrareLio.Controls.LabelIgnoreMouse labelFeatureList;
		private DrareLio.Controls.LabelIgnoreMouse label1;
		private DrareLio.Controls.LabelIgnoreMouse label2;
		private DrareLio.Controls.PictureBoxIgnoreMouse pictureBox1;
		private TalvaTia.CarmelPanel panelButtons;
		private TalvaTia.CarmelPanel panelDistancer;
	}
}
