/*
 * Adds a frame animation to WelvifenSpeedButton. A mouse press while the base class reports the
 * pointer as over starts a timer that steps through the frames of AnimImageList, forward when
 * unchecked and backward when checked, and repaints only the animation rectangle at AnimLocation.
 * timerAnim.Tag carries the current frame index, with -1 meaning idle, and OnPaint reads it to
 * pick what to draw. ImageActivated and ImageSpecial are painted on top afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvaTia
{
    public class WelvifenAnimatedSpeedButton : WelvifenSpeedButton
    {
        private System.ComponentModel.IContainer components;
        public WelvifenAnimatedSpeedButton()
            : base()
        {
            InitializeComponent();
            timerAnim.Interval = 100;
            // Tag holds the frame index to show; -1 marks the animation as idle, which
            // timerAnim_Tick, PlayAnim and OnPaint all rely on.
            timerAnim.Tag = -1;
            timerAnim.Tick += new EventHandler(timerAnim_Tick);
        }

        ImageList _imageListAnim;                        
        Image _animImageOver;
        Image _animImageOverChecked;
        Point _locationAnim = new Point(0, 0);
        Timer timerAnim = new Timer();
        Image _imageActivated;
        Image _imageSpecial;
        bool _activated = false;
        bool _specialFeature = false;

        public ImageList AnimImageList { get { return _imageListAnim; } set { _imageListAnim = value; } }
        public Point AnimLocation { get { return _locationAnim; } set { _locationAnim = value; } }

        /// <summary>
        /// Converts with integer division: setting 30 gives Interval 1000 / 30 = 33, which reads
        /// back as 1000 / 33 = 30; the default Interval of 100 reads as 10.
        /// </summary>
        public int AnimSpeedFPS { get { return 1000 / timerAnim.Interval; } set { timerAnim.Interval = 1000 / value; } }

        /// <summary>
        /// AnimImageOver is stored as given, while the other three image setters pass the image
        /// through WelvifenTools.FixDPI.
        /// </summary>
        public Image AnimImageOver     { get { return _animImageOver; }           set { _animImageOver = value; } }
        public Image AnimImageOverChecked { get { return _animImageOverChecked; } set { _animImageOverChecked = WelvifenTools.FixDPI(value); } }
        public Image ImageActivated { get { return _imageActivated; } set { _imageActivated = WelvifenTools.FixDPI(value); } }
        public Image ImageSpecial   { get { return _imageSpecial; } set { _imageSpecial = WelvifenTools.FixDPI(value); } }
        public bool Activated { get { return _activated; } set { _activated = value; } }
        public bool SpecialFeature { get { return _specialFeature; } set { _specialFeature = value; } }

        bool playingFWD = true;

        /// <summary>
        /// AnimLocation with the frame size of the image list, or an empty rectangle when there is
        /// no image list.
        /// </summary>
        Rectangle rectAnim
        {
            get 
            {
                if (_imageListAnim == null)
                    return new Rectangle(0, 0, 0, 0);
                else
                    return new Rectangle(AnimLocation, _imageListAnim.ImageSize);
            }
        }

        void timerAnim_Tick(object sender, EventArgs e)
        {
            if (_imageListAnim == null)
            {
                timerAnim.Stop();
                timerAnim.Tag = -1;
                return;
            }

            // With 4 frames playing forward, Tag goes 0, 1, 2, 3, then 4, which is out of range,
            // so the timer stops and Tag returns to -1; the Invalidate below still runs so the
            // resting frame gets painted.
            int index;
            if (playingFWD)
                index = (int)timerAnim.Tag + 1;
            else
                index = (int)timerAnim.Tag - 1;
            timerAnim.Tag = index;

            if (index < 0 || index >= _imageListAnim.Images.Count)
            {
                timerAnim.Stop();
                timerAnim.Tag = -1;
            }

            Invalidate(rectAnim);
        }

        void PlayAnim()
        {
            if (_imageListAnim == null)
                return;

            // An unchecked button plays from the first frame up, a checked one from the last frame
            // down.
            playingFWD = !Checked;
            timerAnim.Tag = playingFWD ? 0 : _imageListAnim.Images.Count - 1;
            timerAnim.Start();
            Invalidate(rectAnim);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            if (DesignMode)
                return;

            if (_imageListAnim == null)
                return;

            int index = (int)timerAnim.Tag;
            // When idle, the resting frame follows Checked, and while hovering the matching over
            // image, if set, replaces it by forcing index -1.
            if (index <= -1 || index >= _imageListAnim.Images.Count)
            {
                if (Checked)
                    index = _imageListAnim.Images.Count - 1;
                else
                    index = 0;

                if (over)
                {
                    if (Checked && _animImageOverChecked != null) index = -1;
                    if (!Checked && _animImageOver != null) index = -1;
                }
            }

            Graphics gr = pe.Graphics;

            Bitmap img = null;
            if (index > -1)
                img = (Bitmap)_imageListAnim.Images[index];
            else
                if (Checked)
                    img = (Bitmap)_animImageOverChecked;
                else
                    img = (Bitmap)_animImageOver;

            // The source rectangle always has the frame size of the image list, so an over image
            // is cropped or scaled from its top-left corner to that size.
            if (img != null)
                gr.DrawImage(img, rectAnim, new Rectangle(new Point(0, 0), _imageListAnim.ImageSize), GraphicsUnit.Pixel);

            //activated features
            if (_activated && _imageActivated != null)
            {
                Rectangle edrs = new Rectangle(0, 0, _imageActivated.Width, _imageActivated.Height);
                gr.DrawImage(_imageActivated, edrs, edrs, GraphicsUnit.Pixel);
            }

            //special features
            if (_specialFeature && _imageSpecial != null)
            {
                Rectangle edrs = new Rectangle(0, 0, _imageSpecial.Width, _imageSpecial.Height);
                // ImageSpecial is drawn at its own size flush with the top-right corner, while
                // ImageActivated sits at the top-left.
                Rectangle edrd = new Rectangle(Width - _imageSpecial.Width, 0, _imageSpecial.Width, _imageSpecial.Height);
                gr.DrawImage(_imageSpecial, edrd, edrs, GraphicsUnit.Pixel);
            }
        }

        protected override void OnMouseDown(MouseEventArgs me)
        {
            base.OnMouseDown(me);
            if (!over)
                return;

            if (_imageListAnim == null)
                return;

            PlayAnim();
        }

        #region Component Designer generated code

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
