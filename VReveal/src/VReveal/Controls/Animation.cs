/*
 * Plays a frame sequence by swapping the control's BackgroundImage on each tick of a Windows Forms
 * timer. Assigning Images shows the first frame at once; Start copies Interval into the timer and
 * enables it, and Stop disables it. Each tick shows the frame at imageIndex, or its mirror when
 * Forward is false, then advances the index modulo the image count. With OneShot set, the tick
 * that shows the last frame also turns the timer off.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace VReveal.Controls
{
    public class Animation : Control
    {
        Timer timer;
        int imageIndex;
        /// <summary>
        /// Matches the timer's initial interval; a later change reaches the timer only on the next
        /// Start.
        /// </summary>
        int interval = 100;
        ArrayList images;

        public bool OneShot;
        public bool Forward = true;

        /// <summary>
        /// The control paints itself, double-buffered, so swapping background frames does not
        /// flicker, and it accepts a transparent BackColor.
        /// </summary>
        public Animation()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DoubleBuffered = true;

            timer = new Timer();
            timer.Interval = 100;
            timer.Tick += new EventHandler(timer_Tick);
        }


        public int Interval
        {
            get
            {
                return interval;
            }

            set
            {
                // Stored only; a running timer keeps its old interval until Start is called again.
                interval = value;
            }
        }

        public ArrayList Images
        {
            get
            {
                return images;
            }

            set
            {
                // Entries are read with an 'as Image' cast, so a non-Image entry shows as no
                // background.
                images = value;
                if ((images != null) && (images.Count > 0))
                {
                    this.BackgroundImage = images[0] as Image;
                }
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            Image img = null;
            if (Forward)
            {
                img = images[imageIndex] as Image;
            }
            else
            {
                // Mirrored index: with 4 images, imageIndex 0 shows images[3] and 3 shows
                // images[0].
                img = images[images.Count - 1 - imageIndex] as Image;
            }
            this.BackgroundImage = img;
            // Checked before the increment, so the last frame is still shown on this tick; the
            // index then wraps to 0, so a later Start replays from the first frame.
            if (OneShot && (imageIndex == images.Count-1))
            {
                timer.Enabled = false;
            }
            imageIndex = (imageIndex + 1) % images.Count;
        }

        public void Start()
        {
            // Only a null list is rejected here.
            if (images == null)
                throw new Exception("Image list not set");

            timer.Interval = interval;
            timer.Enabled = true;
        }

        public void Stop()
        {
            // imageIndex is kept, so Start resumes from the next frame rather than the first.
            timer.Enabled = false;
        }
    }
}
