namespace VReveal.Fix
{
    partial class PlayerDecorator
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayerDecorator));
            this.animPreloader = new DraneNia.Skin.PictureBox();
            this.buttonUpgradePremium = new DraneNia.Skin.Button();
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.panelEsc = new DraneNia.Skin.InfoBox();
            this.panelWarning = new DraneNia.Skin.InfoBox();
            this.infoBoxPrevVideo = new DraneNia.Skin.Button();
            this.infoBoxNextVideo = new DraneNia.Skin.Button();
            this.panelEnhanced = new DraneNia.Skin.InfoBox();
            this.panelOriginal = new DraneNia.Skin.InfoBox();
            this.panelInfo = new DraneNia.Skin.InfoBox();
            this.panelZoom = new DraneNia.Skin.InfoBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // animPreloader
            // 
            this.animPreloader.Animate = true;
            this.animPreloader.CornerSize = new System.Drawing.Size(0, 0);
            this.animPreloader.CustomCornerSize = false;
            this.animPreloader.Image = global::VReveal.Properties.Resources.preloader_01;
            this.animPreloader.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.animPreloader.ImageList = null;
            this.animPreloader.ImageSet = "button";
            this.animPreloader.ImageSize = new System.Drawing.Size(0, 0);
            this.animPreloader.Interval = 100;
            resources.ApplyResources(this.animPreloader, "animPreloader");
            this.animPreloader.Name = "animPreloader";
            this.animPreloader.OneShot = false;
            this.animPreloader.ReceiveMouseEvents = true;
            this.animPreloader.Theme = null;
            // 
            // buttonUpgradePremium
            // 
            resources.ApplyResources(this.buttonUpgradePremium, "buttonUpgradePremium");
            this.buttonUpgradePremium.Checked = false;
            this.buttonUpgradePremium.CheckOnClick = false;
            this.buttonUpgradePremium.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonUpgradePremium.CustomCornerSize = false;
            this.buttonUpgradePremium.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonUpgradePremium.ForeColor = System.Drawing.Color.White;
            this.buttonUpgradePremium.Image = null;
            this.buttonUpgradePremium.ImageDown = null;
            this.buttonUpgradePremium.ImageOver = null;
            this.buttonUpgradePremium.ImageSet = "button_spec";
            this.buttonUpgradePremium.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonUpgradePremium.Name = "buttonUpgradePremium";
            this.buttonUpgradePremium.OverlayImage = null;
            this.buttonUpgradePremium.RadioButton = false;
            this.buttonUpgradePremium.ReceiveMouseEvents = true;
            this.buttonUpgradePremium.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonUpgradePremium.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonUpgradePremium.Theme = this.theme1;
            this.buttonUpgradePremium.Click += new System.EventHandler(this.buttonUpgradePremium_Click);
            // 
            // panelEsc
            // 
            this.panelEsc.AutoHide = true;
            this.panelEsc.AutoHideInterval = 1000;
            this.panelEsc.BackOpacity = 255;
            this.panelEsc.CornerSize = new System.Drawing.Size(0, 0);
            this.panelEsc.CustomCornerSize = false;
            this.panelEsc.FadeInOpacity = false;
            this.panelEsc.FadeOutOpacity = true;
            resources.ApplyResources(this.panelEsc, "panelEsc");
            this.panelEsc.ForeColor = System.Drawing.Color.White;
            this.panelEsc.ImageSet = "infobox";
            this.panelEsc.LinkText = "";
            this.panelEsc.Name = "panelEsc";
            this.panelEsc.Opacity = 100;
            this.panelEsc.ReceiveMouseEvents = true;
            this.panelEsc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelEsc.Theme = this.theme1;
            // 
            // panelWarning
            // 
            resources.ApplyResources(this.panelWarning, "panelWarning");
            this.panelWarning.AutoHide = false;
            this.panelWarning.AutoHideInterval = 2000;
            this.panelWarning.BackColor = System.Drawing.Color.Transparent;
            this.panelWarning.BackOpacity = 255;
            this.panelWarning.CornerSize = new System.Drawing.Size(0, 0);
            this.panelWarning.CustomCornerSize = false;
            this.panelWarning.FadeInOpacity = false;
            this.panelWarning.FadeOutOpacity = true;
            this.panelWarning.ForeColor = System.Drawing.Color.Yellow;
            this.panelWarning.ImageSet = "";
            this.panelWarning.LinkText = "";
            this.panelWarning.Name = "panelWarning";
            this.panelWarning.Opacity = 100;
            this.panelWarning.ReceiveMouseEvents = true;
            this.panelWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelWarning.Theme = this.theme1;
            // 
            // infoBoxPrevVideo
            // 
            resources.ApplyResources(this.infoBoxPrevVideo, "infoBoxPrevVideo");
            this.infoBoxPrevVideo.Checked = false;
            this.infoBoxPrevVideo.CheckOnClick = false;
            this.infoBoxPrevVideo.CornerSize = new System.Drawing.Size(8, 8);
            this.infoBoxPrevVideo.CustomCornerSize = true;
            this.infoBoxPrevVideo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.infoBoxPrevVideo.ForeColor = System.Drawing.Color.White;
            this.infoBoxPrevVideo.Image = global::VReveal.Properties.Resources.arrow_previous;
            this.infoBoxPrevVideo.ImageDown = global::VReveal.Properties.Resources.arrow_previous;
            this.infoBoxPrevVideo.ImageOver = global::VReveal.Properties.Resources.arrow_previous_over;
            this.infoBoxPrevVideo.ImageSet = "previous";
            this.infoBoxPrevVideo.ImageSize = new System.Drawing.Size(0, 0);
            this.infoBoxPrevVideo.Name = "infoBoxPrevVideo";
            this.infoBoxPrevVideo.OverlayImage = null;
            this.infoBoxPrevVideo.RadioButton = false;
            this.infoBoxPrevVideo.ReceiveMouseEvents = true;
            this.infoBoxPrevVideo.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.infoBoxPrevVideo.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.infoBoxPrevVideo.Theme = this.theme1;
            this.toolTip1.SetToolTip(this.infoBoxPrevVideo, resources.GetString("infoBoxPrevVideo.ToolTip"));
            this.infoBoxPrevVideo.MouseLeave += new System.EventHandler(this.infoBoxNextVideo_MouseLeave);
            this.infoBoxPrevVideo.Click += new System.EventHandler(this.infoBoxPrevVideo_Click);
            this.infoBoxPrevVideo.MouseEnter += new System.EventHandler(this.infoBoxPrevVideo_MouseEnter);
            // 
            // infoBoxNextVideo
            // 
            resources.ApplyResources(this.infoBoxNextVideo, "infoBoxNextVideo");
            this.infoBoxNextVideo.Checked = false;
            this.infoBoxNextVideo.CheckOnClick = false;
            this.infoBoxNextVideo.CornerSize = new System.Drawing.Size(8, 8);
            this.infoBoxNextVideo.CustomCornerSize = true;
            this.infoBoxNextVideo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.infoBoxNextVideo.ForeColor = System.Drawing.Color.White;
            this.infoBoxNextVideo.Image = global::VReveal.Properties.Resources.arrow_next;
            this.infoBoxNextVideo.ImageDown = global::VReveal.Properties.Resources.arrow_next;
            this.infoBoxNextVideo.ImageOver = global::VReveal.Properties.Resources.arrow_next_over;
            this.infoBoxNextVideo.ImageSet = "previous";
            this.infoBoxNextVideo.ImageSize = new System.Drawing.Size(0, 0);
            this.infoBoxNextVideo.Name = "infoBoxNextVideo";
            this.infoBoxNextVideo.OverlayImage = null;
            this.infoBoxNextVideo.RadioButton = false;
            this.infoBoxNextVideo.ReceiveMouseEvents = true;
            this.infoBoxNextVideo.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.infoBoxNextVideo.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.infoBoxNextVideo.Theme = this.theme1;
            this.toolTip1.SetToolTip(this.infoBoxNextVideo, resources.GetString("infoBoxNextVideo.ToolTip"));
            this.infoBoxNextVideo.MouseLeave += new System.EventHandler(this.infoBoxNextVideo_MouseLeave);
            this.infoBoxNextVideo.Click += new System.EventHandler(this.infoBoxNextVideo_Click);
            this.infoBoxNextVideo.MouseEnter += new System.EventHandler(this.infoBoxNextVideo_MouseEnter);
            // 
            // panelEnhanced
            // 
            this.panelEnhanced.AutoHide = true;
            this.panelEnhanced.AutoHideInterval = 1000;
            this.panelEnhanced.BackOpacity = 255;
            this.panelEnhanced.CornerSize = new System.Drawing.Size(0, 0);
            this.panelEnhanced.CustomCornerSize = false;
            this.panelEnhanced.FadeInOpacity = false;
            this.panelEnhanced.FadeOutOpacity = true;
            resources.ApplyResources(this.panelEnhanced, "panelEnhanced");
            this.panelEnhanced.ForeColor = System.Drawing.Color.White;
            this.panelEnhanced.ImageSet = "infobox";
            this.panelEnhanced.LinkText = "";
            this.panelEnhanced.Name = "panelEnhanced";
            this.panelEnhanced.Opacity = 100;
            this.panelEnhanced.ReceiveMouseEvents = true;
            this.panelEnhanced.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelEnhanced.Theme = this.theme1;
            // 
            // panelOriginal
            // 
            this.panelOriginal.AutoHide = true;
            this.panelOriginal.AutoHideInterval = 1000;
            this.panelOriginal.BackOpacity = 255;
            this.panelOriginal.CornerSize = new System.Drawing.Size(0, 0);
            this.panelOriginal.CustomCornerSize = false;
            this.panelOriginal.FadeInOpacity = false;
            this.panelOriginal.FadeOutOpacity = true;
            resources.ApplyResources(this.panelOriginal, "panelOriginal");
            this.panelOriginal.ForeColor = System.Drawing.Color.White;
            this.panelOriginal.ImageSet = "infobox";
            this.panelOriginal.LinkText = "";
            this.panelOriginal.Name = "panelOriginal";
            this.panelOriginal.Opacity = 100;
            this.panelOriginal.ReceiveMouseEvents = true;
            this.panelOriginal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelOriginal.Theme = this.theme1;
            // 
            // panelInfo
            // 
            this.panelInfo.AutoHide = false;
            this.panelInfo.AutoHideInterval = 2000;
            this.panelInfo.BackColor = System.Drawing.Color.FromArgb(39, 39, 42);
            resources.ApplyResources(this.panelInfo, "panelInfo");
            this.panelInfo.BackOpacity = 200;
            this.panelInfo.CornerSize = new System.Drawing.Size(14, 1);
            this.panelInfo.CustomCornerSize = true;
            this.panelInfo.FadeInOpacity = false;
            this.panelInfo.FadeOutOpacity = false;
            this.panelInfo.ForeColor = System.Drawing.Color.White;
            this.panelInfo.ImageSet = "";
            this.panelInfo.LinkText = "";
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Opacity = 100;
            this.panelInfo.ReceiveMouseEvents = true;
            this.panelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelInfo.Theme = this.theme1;
            // 
            // panelZoom
            // 
            this.panelZoom.AutoHide = true;
            this.panelZoom.AutoHideInterval = 2000;
            this.panelZoom.BackOpacity = 255;
            this.panelZoom.CornerSize = new System.Drawing.Size(0, 0);
            this.panelZoom.CustomCornerSize = false;
            this.panelZoom.FadeInOpacity = false;
            this.panelZoom.FadeOutOpacity = true;
            resources.ApplyResources(this.panelZoom, "panelZoom");
            this.panelZoom.ForeColor = System.Drawing.Color.White;
            this.panelZoom.ImageSet = "infobox";
            this.panelZoom.LinkText = "";
            this.panelZoom.Name = "panelZoom";
            this.panelZoom.Opacity = 100;
            this.panelZoom.ReceiveMouseEvents = true;
            this.panelZoom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelZoom.Theme = this.theme1;
            // 
            // PlayerDecorator
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonUpgradePremium);
            this.Controls.Add(this.animPreloader);
            this.Controls.Add(this.panelEsc);
            this.Controls.Add(this.panelWarning);
            this.Controls.Add(this.infoBoxPrevVideo);
            this.Controls.Add(this.infoBoxNextVideo);
            this.Controls.Add(this.panelEnhanced);
            this.Controls.Add(this.panelOriginal);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.panelZoom);
            this.FadeOutOpacity = true;
            this.Name = "PlayerDecorator";
            this.ResumeLayout(false);
        }

        #endregion

        private DraneNia.Skin.vRevealTheme.Theme theme1;
        private DraneNia.Skin.InfoBox panelZoom;
        private DraneNia.Skin.InfoBox panelInfo;
        private DraneNia.Skin.InfoBox panelOriginal;
        private DraneNia.Skin.InfoBox panelEnhanced;
        private DraneNia.Skin.InfoBox panelWarning;
        private DraneNia.Skin.InfoBox panelEsc;
        private DraneNia.Skin.PictureBox animPreloader;
        private DraneNia.Skin.Button infoBoxNextVideo;
        private DraneNia.Skin.Button infoBoxPrevVideo;
        private DraneNia.Skin.Button buttonUpgradePremium;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
