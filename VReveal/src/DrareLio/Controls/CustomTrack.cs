/*
 * The panel stretches its BackgroundImage over the client area, then draws two optional end images
 * at their own width and full height, one flush left and one flush right.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrareLio.Controls
{
    public class CustomTrack : Panel
    {
        private Image _backgroundImageLeft;
        private Image _backgroundImageRight;

        public CustomTrack ( ) : base ( )
        {
            // With double buffering, painting goes to an off-screen buffer first, which reduces
            // flicker while the panel redraws.
            DoubleBuffered = true;

            BackgroundImageLayout = ImageLayout.Stretch;
        }

        public Image BackgroundImageLeft
        {
            get { return _backgroundImageLeft; }

            set { _backgroundImageLeft = value; }
        }

        public Image BackgroundImageRight
        {
            get { return _backgroundImageRight; }

            set { _backgroundImageRight = value; }
        }

        protected override void OnPaint( PaintEventArgs pe )
        {
            // The end images are drawn after base.OnPaint raises Paint, so they cover anything
            // drawn by Paint handlers.
            base.OnPaint( pe );
            
            Graphics gr = pe.Graphics;
            
            if ( BackgroundImageLeft != null )
            {
                Rectangle rect = new Rectangle ( 0, 0, 
                                    BackgroundImageLeft.Width, 
                                        ClientRectangle.Height );

                gr.DrawImage ( BackgroundImageLeft, rect );
            }
            
            if ( BackgroundImageRight != null )
            {
                Rectangle rc = ClientRectangle;

                // The right image is aligned to the right edge; for example, width 300 and an
                // image 12 wide give x 288.
                Int32 toLeft = rc.Width - BackgroundImageRight.Width;

                Rectangle rect = new Rectangle ( toLeft, 0, 
                                    BackgroundImageRight.Width, 
                                        ClientRectangle.Height );

                gr.DrawImage ( BackgroundImageRight, rect );
            }
        }
    }
}
