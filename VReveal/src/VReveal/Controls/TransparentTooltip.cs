/*
 * A tooltip window that shows measured text above a small arrow image and fades out after a
 * timeout. ShowTooltip sizes the window to the text, places it, shows it under its owner if
 * hidden, sets full opacity and restarts the timer. The timer's tick stops it and starts the
 * fade-out, and the fade-out completion handler hides the window.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DraneNia.Skin;

namespace VReveal.Controls
{
    public class TransparentTooltip : DraneNia.Skin.TransparentControl
    {
        private System.ComponentModel.IContainer components;
        private DraneNia.Skin.vRevealTheme.Theme theme;
        private DraneNia.Skin.GroupBox panelInfo;
        private DraneNia.Skin.PictureBox pictureBox1;
        private DraneNia.Skin.Label label1;
        private System.Windows.Forms.Timer timer;
        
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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.panelInfo = new DraneNia.Skin.GroupBox();
            this.label1 = new DraneNia.Skin.Label();
            this.pictureBox1 = new DraneNia.Skin.PictureBox();
            this.panelInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInfo
            // 
            this.panelInfo.BackOpacity = 255;
            this.panelInfo.Controls.Add(this.label1);
            this.panelInfo.Corners = new System.Windows.Forms.Padding(6);
            this.panelInfo.CustomCornerSize = true;
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInfo.ForeColor = System.Drawing.Color.White;
            this.panelInfo.ImageSet = "tooltip_cloud";
            this.panelInfo.Location = new System.Drawing.Point(0, 0);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Opacity = 100;
            this.panelInfo.Padding = new System.Windows.Forms.Padding(4, 2, 4, 4);
            this.panelInfo.ReceiveMouseEvents = true;
            this.panelInfo.Size = new System.Drawing.Size(271, 43);
            this.panelInfo.TabIndex = 8;
            this.panelInfo.Theme = this.theme;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BulletChar = "";
            this.label1.BulletFont = null;
            this.label1.CornerSize = new System.Drawing.Size(0, 0);
            this.label1.CustomCornerSize = false;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.ImageSet = "button";
            this.label1.Location = new System.Drawing.Point(4, 2);
            this.label1.Name = "label1";
            this.label1.ReceiveMouseEvents = true;
            this.label1.Size = new System.Drawing.Size(263, 37);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1 \r\nlabel2\r\n";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Theme = null;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Animate = false;
            this.pictureBox1.CornerSize = new System.Drawing.Size(0, 0);
            this.pictureBox1.CustomCornerSize = false;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox1.Image = global::VReveal.Properties.Resources.tooltip_arrow;
            this.pictureBox1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.pictureBox1.ImageList = null;
            this.pictureBox1.ImageSet = "button";
            this.pictureBox1.ImageSize = new System.Drawing.Size(0, 0);
            this.pictureBox1.Interval = 100;
            this.pictureBox1.Location = new System.Drawing.Point(0, 43);
            this.pictureBox1.MaximumSize = new System.Drawing.Size(26, 11);
            this.pictureBox1.MinimumSize = new System.Drawing.Size(26, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.OneShot = false;
            this.pictureBox1.Padding = new System.Windows.Forms.Padding(10, 2, 0, 1);
            this.pictureBox1.ReceiveMouseEvents = true;
            this.pictureBox1.Size = new System.Drawing.Size(26, 11);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.Text = "pictureBox1";
            this.pictureBox1.Theme = null;
            // 
            // TransparentTooltip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(271, 54);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.pictureBox1);
            this.FadeInOpacity = true;
            this.FadeOutOpacity = true;
            this.Name = "TransparentTooltip";
            this.Theme = this.theme;
            this.panelInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public TransparentTooltip()
        {
            InitializeComponent();

            Tools.FontPatcher.SetSystemFont(this);

            // Manual placement lets the Location set in ShowTooltip take effect.
            this.StartPosition = FormStartPosition.Manual;
            this.timer = new System.Windows.Forms.Timer();
            // Overwritten by each ShowTooltip call with the caller's duration.
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);

            this.FadeInComplete += new EventHandler(TransparentTooltip_FadeInComplete);
            this.FadeOutComplete += new EventHandler(TransparentTooltip_FadeOutComplete);

            _opacityStepUp = 30;
            _opacityStepDown = 30;
        }

        void TransparentTooltip_FadeOutComplete(object sender, EventArgs e)
        {
            try
            {
                label1.Text = ".";
                this.Hide();
            }
            catch (Exception)
            {
            }
        }

        void TransparentTooltip_FadeInComplete(object sender, EventArgs e)
        {
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes the timer fire once per ShowTooltip call, so the fade-out
                // begins duration milliseconds after the latest call.
                timer.Stop();
                label1.Text = ".";
                label1.Invalidate();
                this.FadeOut(true);
            }
            catch (Exception)
            {
            }
        }

        public void ShowTooltip(string text, IWin32Window owner, int x, int y, int duration)
        {
            try
            {
                timer.Stop();
                // WinForms rejects an interval below 1, and the catch below then swallows the
                // error, so the tooltip is not shown at all.
                timer.Interval = duration;

                Size s = TextRenderer.MeasureText(text, this.panelInfo.Font);

                label1.Text = text;
                // Example: text measuring 200 by 30 gives a window 210 wide and 30 + 11 + 10 = 51
                // high, where 11 is the arrow box's fixed height.
                this.Width = s.Width + 10;
                this.Height = s.Height + pictureBox1.Height + 10;
                this.panelInfo.Size = this.Size;
                this.Location = new Point(x, y);

                if (!this.Visible)
                {
                    this.Show(owner);
                }
                // Called even when already visible, so a repeated call sets full opacity again
                // before the timer restarts.
                this.FadeIn(true);
                timer.Start();
            }
            catch (Exception)
            {
            }
        }

        internal void FadeOut(bool slowly)
        {
            base.FadeOutOpacity = slowly;
            this.Opacity = 0;
        }

        internal void FadeIn(bool slowly)
        {
            base.FadeInOpacity = slowly;
            this.Opacity = 255;
        }
    }
}
