namespace VReveal
{
    partial class VideoBrowser
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tooltipTr.Dispose();
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoBrowser));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ResetEnhMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenWithMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoveGalleryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VScrollBar = new DraneNia.Skin.ScrollBarVertical();
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.panelFoldersParent = new System.Windows.Forms.Panel();
            this.panelFolders = new VideoFolderBrowserParent();
            this.groupBox1 = new DraneNia.Skin.GroupBox();
            this.contextMenuStrip1.SuspendLayout();
            this.panelFoldersParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ResetEnhMenuItem,
            this.locateMenuItem,
            this.OpenWithMenuItem,
            this.deleteMenuItem,
            this.RemoveGalleryMenuItem,
            this.propertiesMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // ResetEnhMenuItem
            // 
            this.ResetEnhMenuItem.Name = "ResetEnhMenuItem";
            resources.ApplyResources(this.ResetEnhMenuItem, "ResetEnhMenuItem");
            this.ResetEnhMenuItem.Click += new System.EventHandler(this.ResetEnhMenuItem_Click);
            // 
            // locateMenuItem
            // 
            this.locateMenuItem.Name = "locateMenuItem";
            resources.ApplyResources(this.locateMenuItem, "locateMenuItem");
            this.locateMenuItem.Click += new System.EventHandler(this.locateMenuItem_Click);
            // 
            // OpenWithMenuItem
            // 
            this.OpenWithMenuItem.Name = "OpenWithMenuItem";
            resources.ApplyResources(this.OpenWithMenuItem, "OpenWithMenuItem");
            this.OpenWithMenuItem.Click += new System.EventHandler(this.OpenWithMenuItem_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = "deleteMenuItem";
            resources.ApplyResources(this.deleteMenuItem, "deleteMenuItem");
            this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
            // 
            // RemoveGalleryMenuItem
            // 
            this.RemoveGalleryMenuItem.Name = "RemoveGalleryMenuItem";
            resources.ApplyResources(this.RemoveGalleryMenuItem, "RemoveGalleryMenuItem");
            this.RemoveGalleryMenuItem.Click += new System.EventHandler(this.RemoveGalleryMenuItem_Click);
            // 
            // propertiesMenuItem
            // 
            this.propertiesMenuItem.Name = "propertiesMenuItem";
            resources.ApplyResources(this.propertiesMenuItem, "propertiesMenuItem");
            this.propertiesMenuItem.Click += new System.EventHandler(this.propertiesMenuItem_Click);
            // 
            // VScrollBar
            // 
            resources.ApplyResources(this.VScrollBar, "VScrollBar");
            this.VScrollBar.AutoLargeChange = true;
            this.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.VScrollBar.CornerSize = new System.Drawing.Size(0, 0);
            this.VScrollBar.CustomCornerSize = false;
            this.VScrollBar.ImageSet = "button";
            this.VScrollBar.Inertial = true;
            this.VScrollBar.LargeChange = 0;
            this.VScrollBar.Maximum = 100;
            this.VScrollBar.Minimum = 0;
            this.VScrollBar.Name = "VScrollBar";
            this.VScrollBar.PageSize = 0;
            this.VScrollBar.ReceiveMouseEvents = true;
            this.VScrollBar.SmallChange = 10;
            this.VScrollBar.TabStop = false;
            this.VScrollBar.Theme = this.theme1;
            this.VScrollBar.Value = 0;
            this.VScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrollPanel_VScroll_Scroll);
            this.VScrollBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.carmelVScrollBar_MouseDown);
            this.VScrollBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.carmelVScrollBar_MouseUp);
            // 
            // panelFoldersParent
            // 
            this.panelFoldersParent.BackColor = System.Drawing.Color.Transparent;
            this.panelFoldersParent.Controls.Add(this.panelFolders);
            this.panelFoldersParent.Controls.Add(this.VScrollBar);
            resources.ApplyResources(this.panelFoldersParent, "panelFoldersParent");
            this.panelFoldersParent.Name = "panelFoldersParent";
            // 
            // panelFolders
            // 
            resources.ApplyResources(this.panelFolders, "panelFolders");
            this.panelFolders.Name = "panelFolders";
            this.panelFolders.ReceiveMouseEvents = true;
            this.panelFolders.Theme = null;
            this.panelFolders.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelFolders_Layout);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.BackOpacity = 255;
            this.groupBox1.Corners = new System.Windows.Forms.Padding(0);
            this.groupBox1.CustomCornerSize = false;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.ImageSet = "groupbox_light0";
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Opacity = 100;
            this.groupBox1.ReceiveMouseEvents = true;
            this.groupBox1.Theme = this.theme1;
            // 
            // VideoBrowser
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelFoldersParent);
            this.Controls.Add(this.groupBox1);
            this.Name = "VideoBrowser";
            this.contextMenuStrip1.ResumeLayout(false);
            this.panelFoldersParent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem locateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenWithMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ResetEnhMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RemoveGalleryMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private DraneNia.Skin.vRevealTheme.Theme theme1;
        private DraneNia.Skin.ScrollBarVertical VScrollBar;
        private VideoFolderBrowserParent panelFolders;
        private System.Windows.Forms.Panel panelFoldersParent;
        private DraneNia.Skin.GroupBox groupBox1;
    }
}
