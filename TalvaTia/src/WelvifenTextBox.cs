/*
 * A text box that paints itself instead of using the native look. When a frame image is set, it
 * stretches that image over the whole control and draws the text right-aligned on top, in black
 * when enabled and gray when disabled. In design mode, or with no frame image, painting falls back
 * to the base TextBox. The control never keeps focus: on entry it hands focus to the attached
 * trackbar or to its parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace TalvaTia
{
    #region WelvifenTextBox
    public class WelvifenTextBox : TextBox
    {
        private System.ComponentModel.IContainer components;

        public WelvifenTextBox()
        {
            // UserPaint routes drawing through the OnPaint and OnPaintBackground overrides below,
            // and ResizeRedraw repaints on every resize so the stretched frame follows the new
            // size.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
            | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            this.BorderStyle = BorderStyle.None;
            this.BackColor = ColorSheme.WelsanoSkinColors.White;
            this.Font = new Font("Tahoma", 9, GraphicsUnit.Point);
            this.Width = 24;
            // Tab navigation skips this box, and any other way of entering it is redirected by
            // OnEnter.
            this.TabStop = false;

            InitializeComponent();
            // Runs last, after the defaults above and the designer container are in place.
            ColorSheme.WelsanoSkinColors.ApplyScheme(this);
        }

        private Image _frameImage = null;
        public Image FrameImage
        {
            get
            {
                return _frameImage;
            }
            set
            {
                _frameImage = value;
            }
        }

        private Image _frameImageDisabled = null;
        /// <summary>
        /// If no disabled image is set, this returns the normal image, or null when neither is set.
        /// The paint methods only read it once FrameImage is non-null, so they always get an image
        /// to draw.
        /// </summary>
        public Image FrameImageDisabled
        {
            get
            {
                //default to Normal frame image when the Disabled frame image is not specified
                if (_frameImageDisabled == null)
                {
                    return _frameImage;
                }
                else
                {
                    return _frameImageDisabled;
                }
            }
            set
            {
                _frameImageDisabled = value;
            }
        }

        /// <summary>
        /// Uses the same selection as OnPaint (design mode or no frame, then enabled or disabled)
        /// so the background matches the foreground.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            if (this.DesignMode)
            {
                base.OnPaintBackground(pe);
                return;
            }

            if (FrameImage == null)
            {
                //use default display
                base.OnPaintBackground(pe);
                return;
            }

            Graphics g = pe.Graphics;
            if (this.Enabled)
            {
                // The image is scaled to the full control bounds, so a 24x20 control draws it at
                // 24x20 whatever its native size.
                g.DrawImage(FrameImage, new Rectangle(0, 0, this.Width, this.Height));
            }
            else
            {
                g.DrawImage(FrameImageDisabled, new Rectangle(0, 0, this.Width, this.Height));
            }

        }//eof method

        /// <summary>
        /// Draws the frame again, then the text, because with UserPaint set the base control draws
        /// nothing here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (this.DesignMode)
            {
                base.OnPaint(pe);
                return;
            }

            if (FrameImage == null)
            {
                //use default display
                base.OnPaint(pe);
                return;
            }

            Graphics g = pe.Graphics;
            if (this.Enabled)
            {
                g.DrawImage(FrameImage, new Rectangle(0, 0, this.Width, this.Height));
            }
            else
            {
                g.DrawImage(FrameImageDisabled, new Rectangle(0, 0, this.Width, this.Height));
            }

            //paint text right-aligned
            SizeF size = g.MeasureString(this.Text, this.Font);
            // With Width 24 and text measuring 30, left is -6, so the start of the text falls off
            // the left edge and the end stays visible.
            float left = this.Width - size.Width;

            SolidBrush fontBrush;
            if (this.Enabled)
            {
                fontBrush = new SolidBrush(Color.Black);
            }
            else
            {
                fontBrush = new SolidBrush(Color.Gray);
            }
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            g.DrawString(this.Text, this.Font, fontBrush, left, 0);

        }//eof method

        private WelvifenTrackBar _masterTrackBar = null;
        public WelvifenTrackBar MasterTrackBar
        {
            get
            {
                return _masterTrackBar;
            }
            set
            {
                _masterTrackBar = value;
            }
        }

        /// <summary>
        /// Runs whenever the box gains focus, by click or programmatically.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            //transfer focus to TrackBar, if there is one attached
            if (MasterTrackBar == null)
            {
                //no TrackBar is attached, transfer focus to Parent
                this.Parent.Focus();
            }
            else
            {
                MasterTrackBar.Focus();
            }

        }//eof method

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when called from Dispose(), not from a
            // finalizer.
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
        }

        #endregion


    }//eof class
    #endregion


}//eof namespace
