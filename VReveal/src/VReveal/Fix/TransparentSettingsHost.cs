/*
 * Hosts a themed, semi-opaque group box in a transparent control and lets the user drag the whole
 * host by the group box. The three mouse handlers share isMoving, ptDown and ptLeftTop: MouseDown
 * records the host's screen origin and the press point, MouseMove shifts the host by the distance
 * the cursor has moved, and MouseUp ends the drag.
 */
using System.Windows.Forms;
using DraneNia.Skin;
using System.Drawing;

namespace VReveal.Fix
{
	public class TransparentSettingsHost : TransparentControl
	{
		private System.ComponentModel.IContainer components = null;
		public DraneNia.Skin.GroupBox groupBox;

		public TransparentSettingsHost()
		{
			InitializeComponent();
		}

		private bool isMoving = false;
		private Point ptDown;
		private Point ptLeftTop;
		private DraneNia.Skin.vRevealTheme.Theme theme1;

		private void panel_MouseDown(object sender, MouseEventArgs e)
		{
			this.isMoving = true;

			ptLeftTop = PointToScreen(Point.Empty);
			ptDown = PointToScreen(e.Location);
		}

		private void panel_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.isMoving)
			{
				Point ptNow = PointToScreen(e.Location);

				// New position is the starting origin plus the cursor's travel. For example, an
				// origin of (100,50), a press at (120,60) and the cursor now at (150,70) give Left
				// 130 and Top 60.
				this.Left = ptLeftTop.X + (ptNow.X - ptDown.X);
				this.Top = ptLeftTop.Y + (ptNow.Y - ptDown.Y);
			}
		}

		private void panel_MouseUp(object sender, MouseEventArgs e)
		{
			this.isMoving = false;
		}

		private void groupBox_Layout(object sender, LayoutEventArgs e)
		{
		}

		private void groupBox_ControlAdded(object sender, ControlEventArgs e)
		{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransparentSettingsHost));
			this.groupBox = new DraneNia.Skin.GroupBox();
			this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
			this.SuspendLayout();
			// 
			// groupBox
			// 
			this.groupBox.BackOpacity = 255;
			this.groupBox.Corners = new System.Windows.Forms.Padding(0);
			this.groupBox.CustomCornerSize = false;
			resources.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.ImageSet = "fix_background";
			this.groupBox.Name = "groupBox";
			this.groupBox.Opacity = 70;
			this.groupBox.ReceiveMouseEvents = false;
			this.groupBox.Theme = this.theme1;
			this.groupBox.Layout += new System.Windows.Forms.LayoutEventHandler(this.groupBox_Layout);
			this.groupBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_MouseMove);
			this.groupBox.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.groupBox_ControlAdded);
			this.groupBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_MouseDown);
			this.groupBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_MouseUp);
			// 
			// TransparentSettingsHost
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox);
			this.FadeOutOpacity = true;
			this.Moveable = true;
			this.Name = "TransparentSettingsHost";
			this.ResumeLayout(false);
		}
	}
}
