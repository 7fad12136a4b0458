/*
 * Shows a topmost popup with an icon, a public label and a close button, anchored to the
 * bottom-right corner of its owner or of the primary screen's working area. Becoming visible sets
 * full opacity and starts a one-minute timer, whose first tick stops it and drops opacity to zero.
 * The close button or the FadeOutComplete event closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DraneNia.Skin;

namespace VReveal.Share
{
	public class SaveCompleteForm : TransparentControl
	{
		public SaveCompleteForm(Form Owner)
			: base()
		{
			this.InitializeComponent();
			Tools.FontPatcher.SetSystemFont( this);
			this.Owner = Owner;
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void timerHide_Tick(object sender, EventArgs e)
		{
			// Disabling first makes the hide one-shot.
			this.timerHide.Enabled = false;
			this.Opacity = 0;
		}

		private void SaveCompleteForm_Layout(object sender, LayoutEventArgs e)
		{
			// A minimized owner gives no usable position, so the popup falls back to the screen
			// corner.
			if (this.Owner != null && this.Owner.WindowState != FormWindowState.Minimized)
			{
				// Example: owner at X=100, client width 800, popup width 300 gives Left =
				// 100+800-300-20 = 580.
				this.Left = this.Owner.Location.X + this.Owner.ClientSize.Width - this.Width - 20;
				this.Top = this.Owner.Location.Y + this.Owner.ClientSize.Height - this.Height - 40;
			}
			else
			{
				this.Left = Screen.PrimaryScreen.WorkingArea.Width - this.Width - 20;
				this.Top = Screen.PrimaryScreen.WorkingArea.Height - this.Height - 40;
			}
		}

		private void SaveCompleteForm_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible && !this.DesignMode)
			{
				this.Opacity = 255;
				this.timerHide.Enabled = true;
			}
		}

		private void SaveCompleteForm_FadeOutComplete(object sender, EventArgs e)
		{
			this.Close();
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveCompleteForm));
			this.buttonClose = new DraneNia.Skin.Button();
			this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
			this.pictureBox = new DraneNia.Skin.PictureBox();
			this.labelTotalTime = new DraneNia.Skin.Label();
			this.timerHide = new System.Windows.Forms.Timer(this.components);
			this.groupBox1 = new DraneNia.Skin.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonClose
			// 
			this.buttonClose.AccessibleDescription = null;
			this.buttonClose.AccessibleName = null;
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.BackgroundImage = null;
			this.buttonClose.Checked = false;
			this.buttonClose.CheckOnClick = false;
			this.buttonClose.CornerSize = new System.Drawing.Size(9, 9);
			this.buttonClose.CustomCornerSize = true;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonClose.Font = null;
			this.buttonClose.Image = global::VReveal.Properties.Resources.close_icon;
			this.buttonClose.ImageDown = null;
			this.buttonClose.ImageOver = null;
			this.buttonClose.ImageSet = "filter0";
			this.buttonClose.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.OverlayImage = null;
			this.buttonClose.RadioButton = false;
			this.buttonClose.ReceiveMouseEvents = true;
			this.buttonClose.TabStop = false;
			this.buttonClose.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonClose.Theme = this.theme;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// pictureBox
			// 
			this.pictureBox.AccessibleDescription = null;
			this.pictureBox.AccessibleName = null;
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.Animate = false;
			this.pictureBox.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox.BackgroundImage = null;
			this.pictureBox.CornerSize = new System.Drawing.Size(0, 0);
			this.pictureBox.CustomCornerSize = false;
			this.pictureBox.Font = null;
			this.pictureBox.Image = global::VReveal.Properties.Resources.save_complete_icon;
			this.pictureBox.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pictureBox.ImageList = null;
			this.pictureBox.ImageSet = "button";
			this.pictureBox.ImageSize = new System.Drawing.Size(0, 0);
			this.pictureBox.Interval = 100;
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.OneShot = false;
			this.pictureBox.ReceiveMouseEvents = true;
			this.pictureBox.Theme = null;
			// 
			// labelTotalTime
			// 
			this.labelTotalTime.AccessibleDescription = null;
			this.labelTotalTime.AccessibleName = null;
			resources.ApplyResources(this.labelTotalTime, "labelTotalTime");
			this.labelTotalTime.BackColor = System.Drawing.Color.Transparent;
			this.labelTotalTime.BackgroundImage = null;
			this.labelTotalTime.BulletChar = "";
			this.labelTotalTime.BulletFont = null;
			this.labelTotalTime.CornerSize = new System.Drawing.Size(0, 0);
			this.labelTotalTime.CustomCornerSize = false;
			this.labelTotalTime.Font = null;
			this.labelTotalTime.ImageSet = "button";
			this.labelTotalTime.Name = "labelTotalTime";
			this.labelTotalTime.ReceiveMouseEvents = true;
			this.labelTotalTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelTotalTime.Theme = null;
			// 
			// timerHide
			// 
			this.timerHide.Interval = 60000;
			this.timerHide.Tick += new System.EventHandler(this.timerHide_Tick);
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.BackOpacity = 255;
			this.groupBox1.Controls.Add(this.buttonClose);
			this.groupBox1.Controls.Add(this.pictureBox);
			this.groupBox1.Controls.Add(this.labelTotalTime);
			this.groupBox1.Corners = new System.Windows.Forms.Padding(0);
			this.groupBox1.CustomCornerSize = false;
			this.groupBox1.Font = null;
			this.groupBox1.ImageSet = "groupbox_popup";
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Opacity = 90;
			this.groupBox1.ReceiveMouseEvents = true;
			this.groupBox1.Theme = this.theme;
			// 
			// SaveCompleteForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
			this.BackgroundImage = null;
			this.Controls.Add(this.groupBox1);
			this.DoubleBuffered = true;
			this.FadeOutOpacity = true;
			this.ForeColor = System.Drawing.Color.White;
			this.Icon = null;
			this.Name = "SaveCompleteForm";
			this.Selectable = true;
			this.TopMost = true;
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SaveCompleteForm_Layout);
			this.VisibleChanged += new System.EventHandler(this.SaveCompleteForm_VisibleChanged);
			this.FadeOutComplete += new System.EventHandler(this.SaveCompleteForm_FadeOutComplete);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private IContainer components;
		private DraneNia.Skin.Button buttonClose;
		private DraneNia.Skin.PictureBox pictureBox;
		private System.Windows.Forms.Timer timerHide;
		public DraneNia.Skin.Label labelTotalTime;
		private DraneNia.Skin.vRevealTheme.Theme theme;
		private DraneNia.Skin.GroupBox groupBox1;
	}
}
