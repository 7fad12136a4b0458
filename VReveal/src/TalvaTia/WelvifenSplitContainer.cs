/*
 * Extends the standard split container so the splitter bar can be painted in a chosen colour, with
 * optional light and shadow edge lines and a centred image. It also tracks whether a mouse press
 * is in progress. The colour, image and 3D settings are plain fields that OnPaint reads on each
 * repaint. Their setters only assign, so a change shows on the next paint. OnMouseDown and
 * OnMouseUp keep the Moved flag set around the base handling of a press.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalvaTia
{
    public class WelvifenSplitContainer : System.Windows.Forms.SplitContainer
    {
        /// <summary>
        /// The constructor overwrites this with BackColor before any paint.
        /// </summary>
        private System.Drawing.Color _splitterColor = Color.White;
        private System.Drawing.Image _splitterImage;
        /// <summary>
        /// Light and shadow colours for the edge lines in OnPaint, used both for the 3D edges and
        /// for the grooves drawn beside an image.
        /// </summary>
        private System.Drawing.Color _splitterColorLight = Color.FromArgb(255, 249, 249, 249);
        private System.Drawing.Color _splitterColorShadow = Color.FromArgb(255, 153, 153, 153);
        /// <summary>
        /// True from a mouse press until its release, but also publicly settable.
        /// </summary>
        private bool _moved;
        private bool _splitter3D;
        private IContainer components;

        public WelvifenSplitContainer()
        {
            // Starting equal to BackColor makes the fill check in OnPaint false, so no fill is
            // drawn until a different SplitterColor is set.
            _splitterColor = this.BackColor;
            InitializeComponent();
            // Repaints the whole control on resize, so the centred image and the edge lines follow
            // the new splitter rectangle.
            this.ResizeRedraw = true;
        }

        public Image SplitterImage
        {
            get
            {
                return _splitterImage;
            }
            set
            {
                _splitterImage = value;
            }
        }

        public bool Moved
        {
            get
            {
                return _moved;
            }
            set
            {
                _moved = value;
            }
        }

        public System.Drawing.Color SplitterColor
        {
            get
            {
                return _splitterColor;
            }
            set
            {
                _splitterColor = value;
            }
        }

        public bool Splitter3D
        {
            get
            {
                return _splitter3D;
            }
            set
            {
                _splitter3D = value;
            }
        }

        public System.Drawing.Color SplitterColorLight
        {
            get
            {
                return _splitterColorLight;
            }
            set
            {
                _splitterColorLight = value;
            }
        }

        public System.Drawing.Color SplitterColorShadow
        {
            get
            {
                return _splitterColorShadow;
            }
            set
            {
                _splitterColorShadow = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Filling with a colour equal to BackColor would change nothing, so that case skips
            // the brush.
            if (SplitterColor != this.BackColor)
            {
                using (SolidBrush splitterBrush = new SolidBrush(SplitterColor))
                {
                    g.FillRectangle(splitterBrush, this.SplitterRectangle);
                }
            }
            Pen shadowPen = new Pen(_splitterColorShadow);
            Pen lightPen = new Pen(_splitterColorLight);
            Rectangle rec = this.SplitterRectangle;
            // On a vertical splitter the light line runs down the left column and the shadow line
            // down the right column; on a horizontal one they are the top and bottom rows. Right -
            // 1 and Bottom - 1 are the last pixels inside the rectangle.
            if (_splitter3D)
            {
                if (this.Orientation == Orientation.Vertical)
                {
                    g.DrawLine(lightPen, rec.Left, rec.Top, rec.Left, rec.Bottom - 1);
                    g.DrawLine(shadowPen, rec.Right - 1, rec.Top, rec.Right - 1, rec.Bottom - 1);
                }
                else
                {
                    g.DrawLine(lightPen, rec.Left, rec.Top, rec.Right - 1, rec.Top);
                    g.DrawLine(shadowPen, rec.Left, rec.Bottom - 1, rec.Right - 1, rec.Bottom - 1);
                }
            }
            if (SplitterImage != null)
            {
                // Without 3D edges an image gets a groove at each side: a shadow line then a light
                // line one pixel inside at the leading edge, and the same pair ending on the last
                // pixel at the trailing edge.
                if (!_splitter3D)
                {
                    if (this.Orientation == Orientation.Vertical)
                    {
                        g.DrawLine(shadowPen, rec.Left, rec.Top, rec.Left, rec.Bottom);
                        g.DrawLine(shadowPen, rec.Right - 2, rec.Top, rec.Right - 2, rec.Bottom);

                        g.DrawLine(lightPen, rec.Left + 1, rec.Top, rec.Left + 1, rec.Bottom);
                        g.DrawLine(lightPen, rec.Right - 1, rec.Top, rec.Right - 1, rec.Bottom);
                    }
                    else
                    {
                        g.DrawLine(shadowPen, rec.Left, rec.Top, rec.Right, rec.Top);
                        g.DrawLine(shadowPen, rec.Left, rec.Bottom - 2, rec.Right, rec.Bottom - 2);

                        g.DrawLine(lightPen, rec.Left, rec.Top + 1, rec.Right, rec.Top + 1);
                        g.DrawLine(lightPen, rec.Left, rec.Bottom - 1, rec.Right, rec.Bottom - 1);
                    }
                }
                //render image
                int imgWidth = SplitterImage.Width;
                int imgHeight = SplitterImage.Height;
                // Centres the image; e.g. a 6-pixel splitter at Left 200 with a 4-pixel image
                // gives locX = 200 + (6 - 4) / 2 = 201. An image wider than the splitter gets a
                // smaller locX and overhangs both sides.
                int locX = rec.Left + ((rec.Width - imgWidth) / 2);
                int locY = rec.Top + ((rec.Height - imgHeight) / 2);
                g.DrawImage(SplitterImage,
                        new Rectangle(locX, locY, imgWidth, imgHeight),
                        new Rectangle(0, 0, imgWidth, imgHeight),
                        GraphicsUnit.Pixel);
            }
            // The pens are created on every paint, whether or not they are drawn with, and
            // released here.
            shadowPen.Dispose();
            lightPen.Dispose();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Set before the base handler, so anything the base raises during the press already
            // sees Moved as true.
            _moved = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Cleared only after the base handler, so events raised while the release is processed
            // still see Moved as true.
            _moved = false;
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
            components = new System.ComponentModel.Container();
        }
    }
}
