using System.Drawing;
using System.Windows.Forms;
using TalvaTia;

namespace DrareLio
{
	partial class VideoBrowser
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



		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoBrowser));
			this.carmelVScrollBar = new CarmelVScrollBar();
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.enhanceMenuItem = new ToolStripMenuItem();
			this.ResetEnhMenuItem = new ToolStripMenuItem();
			this.shareMenuItem = new ToolStripMenuItem();
			this.locateMenuItem = new ToolStripMenuItem();
			this.locateInGalleryToolStripMenuItem = new ToolStripMenuItem();
			this.OpenWithMenuItem = new ToolStripMenuItem();
			this.deleteMenuItem = new ToolStripMenuItem();
			this.RemoveGalleryMenuItem = new ToolStripMenuItem();
			this.renameMenuItem = new ToolStripMenuItem();
			this.propertiesMenuItem = new ToolStripMenuItem();
			this.timerVisibility = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			// carmelVScrollBar
			//
			resources.ApplyResources(this.carmelVScrollBar, "carmelVScrollBar");
			this.carmelVScrollBar.Image_ScrollBack = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollBack")));
			this.carmelVScrollBar.Image_ScrollBottom = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollBottom")));
			this.carmelVScrollBar.Image_ScrollBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollBottom_Down")));
			this.carmelVScrollBar.Image_ScrollBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollBottom_Over")));
			this.carmelVScrollBar.Image_ScrollerBack = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerBack")));
			this.carmelVScrollBar.Image_ScrollerBack_Down = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerBack_Down")));
			this.carmelVScrollBar.Image_ScrollerBack_Over = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerBack_Over")));
			this.carmelVScrollBar.Image_ScrollerBottom = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerBottom")));
			this.carmelVScrollBar.Image_ScrollerBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerBottom_Down")));
			this.carmelVScrollBar.Image_ScrollerBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerBottom_Over")));
			this.carmelVScrollBar.Image_ScrollerMid = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerMid")));
			this.carmelVScrollBar.Image_ScrollerMid_Down = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerMid_Down")));
			this.carmelVScrollBar.Image_ScrollerMid_Over = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerMid_Over")));
			this.carmelVScrollBar.Image_ScrollerTop = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerTop")));
			this.carmelVScrollBar.Image_ScrollerTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerTop_Down")));
			this.carmelVScrollBar.Image_ScrollerTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerTop_Over")));
			this.carmelVScrollBar.Image_ScrollTop = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollTop")));
			this.carmelVScrollBar.Image_ScrollTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollTop_Down")));
			this.carmelVScrollBar.Image_ScrollTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollTop_Over")));
			this.carmelVScrollBar.LargeChange = 100;
			this.carmelVScrollBar.Maximum = 150;
			this.carmelVScrollBar.Minimum = 0;
			this.carmelVScrollBar.Name = "carmelVScrollBar";
			this.carmelVScrollBar.PanelScroller = null;
			this.carmelVScrollBar.ScrollingIdle = 250;
			this.carmelVScrollBar.SmallChange = 10;
			this.carmelVScrollBar.Value = 0;
			this.carmelVScrollBar.ScrollingBegin += new System.EventHandler(this.carmelVScrollBar_ScrollingBegin);
			this.carmelVScrollBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.carmelVScrollBar_MouseDown);
			this.carmelVScrollBar.ScrollingEnd += new System.EventHandler(this.carmelVScrollBar_ScrollingEnd);
			this.carmelVScrollBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.carmelVScrollBar_MouseUp);
			//
			// contextMenuStrip1
			//
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enhanceMenuItem,
            this.ResetEnhMenuItem,
            this.shareMenuItem,
            this.locateMenuItem,
            this.locateInGalleryToolStripMenuItem,
            this.OpenWithMenuItem,
            this.deleteMenuItem,
            this.RemoveGalleryMenuItem,
            this.renameMenuItem,
            this.propertiesMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.ShowImageMargin = false;
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			//
			// enhanceMenuItem
			//
			this.enhanceMenuItem.Name = "enhanceMenuItem";
			resources.ApplyResources(this.enhanceMenuItem, "enhanceMenuItem");
			this.enhanceMenuItem.Click += new System.EventHandler(this.enhanceMenuItem_Click);
			//
			// ResetEnhMenuItem
			//
			this.ResetEnhMenuItem.Name = "ResetEnhMenuItem";
			resources.ApplyResources(this.ResetEnhMenuItem, "ResetEnhMenuItem");
			this.ResetEnhMenuItem.Click += new System.EventHandler(this.ResetEnhMenuItem_Click);
			//
			// shareMenuItem
			//
			this.shareMenuItem.Name = "shareMenuItem";
			resources.ApplyResources(this.shareMenuItem, "shareMenuItem");
			this.shareMenuItem.Click += new System.EventHandler(this.shareMenuItem_Click);
			//
			// locateMenuItem
			//
			this.locateMenuItem.Name = "locateMenuItem";
			resources.ApplyResources(this.locateMenuItem, "locateMenuItem");
			this.locateMenuItem.Click += new System.EventHandler(this.locateMenuItem_Click);
			//
			// locateInGalleryToolStripMenuItem
			//
			this.locateInGalleryToolStripMenuItem.Name = "locateInGalleryToolStripMenuItem";
			resources.ApplyResources(this.locateInGalleryToolStripMenuItem, "locateInGalleryToolStripMenuItem");
			this.locateInGalleryToolStripMenuItem.Click += new System.EventHandler(this.locateInGalleryToolStripMenuItem_Click);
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
			// renameMenuItem
			//
			this.renameMenuItem.Name = "renameMenuItem";
			resources.ApplyResources(this.renameMenuItem, "renameMenuItem");
			this.renameMenuItem.Click += new System.EventHandler(this.renameMenuItem_Click);
			//
			// propertiesMenuItem
			//
			this.propertiesMenuItem.Name = "propertiesMenuItem";
			resources.ApplyResources(this.propertiesMenuItem, "propertiesMenuItem");
			this.propertiesMenuItem.Click += new System.EventHandler(this.propertiesMenuItem_Click);
			//
			// timerVisibility
			//
			this.timerVisibility.Interval = 200;
			this.timerVisibility.Tick += new System.EventHandler(this.timerVisibility_Tick);
			//
			// VideoBrowser
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
			this.Controls.Add(this.carmelVScrollBar);
			this.DoubleBuffered = true;
			this.Name = "VideoBrowser";
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}



		#region Auto-generated code declarations

		public CarmelVScrollBar carmelVScrollBar;

		#endregion


		private ToolStripMenuItem enhanceMenuItem;
		private ToolStripMenuItem shareMenuItem;
		private ToolStripMenuItem renameMenuItem;
		private ToolStripMenuItem deleteMenuItem;
		private ToolStripMenuItem locateMenuItem;
		private ToolStripMenuItem propertiesMenuItem;

		private System.Windows.Forms.Timer timerVisibility;

		private ToolStripMenuItem OpenWithMenuItem;
		private ToolStripMenuItem ResetEnhMenuItem;
		private ToolStripMenuItem RemoveGalleryMenuItem;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem locateInGalleryToolStripMenuItem;
	}
}
