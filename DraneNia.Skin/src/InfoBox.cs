/*
 * A themed label control that draws its text onto a cached bitmap, then paints that bitmap through
 * a color matrix so the whole box can fade on a 0 to 100 opacity scale. Opacity changes either
 * apply at once or step toward a target on a 25 ms fade timer. With AutoHide, each visibility
 * change restores full opacity and starts a one-shot timer that drives opacity to 0 and then hides
 * the control. A substring named by LinkText is measured while the text is painted, and
 * HitTestLink, given client coordinates, toggles an underline and a hand cursor over it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DraneNia.Skin
{
    public class InfoBox : Control
    {
        /// <summary>
        /// Alpha from 0 to 255 for the plain BackColor fill, used only when the theme has no image
        /// for ImageSet; Color.FromArgb throws outside that range.
        /// </summary>
        protected int _backOpacity = 255;
        /// <summary>
        /// Fade steps per 25 ms tick: fading in moves 40 points and fading out moves 10, so 0→100
        /// takes three ticks (40, 80, 100) and 100→0 takes ten.
        /// </summary>
        const byte _opacityStepUp = 40;
        const byte _opacityStepDown = 10;
        private int _autoHideInterval = 1000;
        private System.Windows.Forms.Timer timerFade;
        private System.Windows.Forms.Timer timerAutoHide;
        /// <summary>
        /// _opacity is the value currently painted and _opacitySet is the target the fade timer
        /// moves it toward; both are on a 0–100 scale where 100 is fully opaque.
        /// </summary>
        protected byte _opacity = 100;
        protected byte _opacitySet = 100;
        private bool _autoHide = false;
        private bool _fadeInOpacity = false;
        private bool _fadeOutOpacity = false;
        /// <summary>
        /// Set when Text changes so the next OnPaint redraws the cached bitmap even when its size
        /// has not changed.
        /// </summary>
        protected bool _textChanged = false;
        /// <summary>
        /// Cached rendering of background and text, reused between paints.
        /// </summary>
        protected Bitmap _backBmp;
        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;

        private string _linkText = "";
        /// <summary>
        /// Bounds of the first LinkText occurrence in client coordinates, or Empty when there is
        /// none; _hitTestLink records whether the pointer was last reported inside it.
        /// </summary>
        private Rectangle _linkRectangle = System.Drawing.Rectangle.Empty;
        private bool _hitTestLink = false;

        public InfoBox()
        {
            this.ImageSet = "infobox";

            this.timerFade = new System.Windows.Forms.Timer();
            this.timerFade.Interval = 25;
            this.timerFade.Tick += new EventHandler(timerFade_Tick);

            this.timerAutoHide = new System.Windows.Forms.Timer();
            // The interval is copied into this timer again on each visibility change, so later
            // AutoHideInterval changes still take effect.
            this.timerAutoHide.Interval = _autoHideInterval;
            this.timerAutoHide.Tick += new EventHandler(timerAutoHide_Tick);
            this.VisibleChanged += new EventHandler(InfoBox_VisibleChanged);
        }

        public int BackOpacity
        {
            get
            {
                return _backOpacity;
            }
            set
            {
                _backOpacity = value;
                this.Invalidate();
            }
        }
        public bool AutoHide
        {
            get
            {
                return _autoHide;
            }
            set
            {
                _autoHide = value;
            }
        }
        public int AutoHideInterval
        {
            get
            {
                return _autoHideInterval;
            }
            set
            {
                _autoHideInterval = value;
            }
        }
        public bool FadeInOpacity
        {
            get
            {
                return _fadeInOpacity;
            }
            set
            {
                _fadeInOpacity = value;
            }
        }
        public bool FadeOutOpacity
        {
            get
            {
                return _fadeOutOpacity;
            }
            set
            {
                _fadeOutOpacity = value;
            }
        }
        public virtual byte Opacity
        {
            get
            {
                return _opacity;
            }
            set
            {
                // Ignored in the designer or when the control belongs to a Container, so opacity
                // keeps its current value there.
                if (this.DesignMode || this.Container != null) return;
                
                // Animates only in a direction whose fade flag is set; an equal value or a
                // disabled direction takes the immediate branch. The first step runs at once, then
                // the timer continues.
                if((_opacity < value && _fadeInOpacity) || (_opacity > value && _fadeOutOpacity))
                {
                    _opacitySet = value;
                    timerFade_Tick(this, null);
                    this.timerFade.Enabled = true;
                }
                else
                {
                    _opacity = value;
                    this.Invalidate();
                }
            }
        }
        [Browsable(true)]
        public ContentAlignment TextAlign
        {
            get
            {
                return _textAlign;
            }
            set
            {
                _textAlign = value;
                this.Invalidate();
            }
        }
        [Browsable(true),DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),EditorBrowsable(EditorBrowsableState.Always),Bindable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Assigning the same text sets no flag and triggers no redraw.
                if(base.Text != value)
                {
                    _textChanged = true;
                    base.Text = value;
                    this.Invalidate();
                }
            }
        }

        void InfoBox_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on every visibility change, hiding included; restoring opacity 100 may itself
            // fade in when FadeInOpacity is set.
            if (_autoHide && !this.DesignMode && this.Container == null)
            {
                this.Opacity = 100;
                this.timerAutoHide.Interval = this.AutoHideInterval;
                this.timerAutoHide.Enabled = true;
            }
        }
        void timerFade_Tick(object sender, EventArgs e)
        {
            if (this.DesignMode || this.Container != null) return;

            // The arithmetic is done in int, so no byte wraps, and each step clamps to the target.
            // Example: at 5 fading to 0, 5−10 is not above 0, so opacity becomes 0 and the timer
            // stops.
            if (_opacitySet < _opacity)
            {
                _opacity = _opacity - _opacityStepDown > _opacitySet ? (byte)(_opacity - _opacityStepDown) : _opacitySet;
            }
            else
            {
                _opacity = _opacity + _opacityStepUp < _opacitySet ? (byte)(_opacity + _opacityStepUp) : _opacitySet;
            }
            if (_opacity == _opacitySet)
            {
                this.timerFade.Enabled = false;
                // With fading out enabled, the control is hidden here, once the fade reaches 0,
                // rather than in the auto-hide tick.
                if (_autoHide && _opacity == 0) this.Visible = false;
            }
            this.Refresh();
        }
        void timerAutoHide_Tick(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            // One-shot: the timer is disabled after its first tick. Without FadeOutOpacity the
            // opacity is already 0 and the box hides now; otherwise the fade timer hides it later.
            this.Opacity = 0;
            this.timerAutoHide.Enabled = false;
            if (_opacity == 0) this.Visible = false;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (this.Theme == null || ImageSet == null) return;
            
            bool allocated = Renderer.AllocRenderBitmap(ref _backBmp, Size);
            // The cache is repainted only when AllocRenderBitmap returns true or the text changed;
            // a reused bitmap is first cleared to transparent so old text does not remain.
            if (allocated || _textChanged)
            {
                Graphics gr = Graphics.FromImage(_backBmp);

                if (!allocated)
                {
                    gr.Clear(Color.FromArgb(0, 0, 0, 0));
                }

                // A theme image takes priority; otherwise a non-transparent BackColor is filled
                // with BackOpacity as alpha, and a transparent one leaves the bitmap clear.
                if(this.Theme.GetImage(ImageSet) != null)
                {
                    Renderer.PreRender(gr, Size, GetCorners(), this.Theme.GetImage(ImageSet), null);
                }
                else if(BackColor != Color.Transparent)
                {
                    gr.Clear(Color.FromArgb(_backOpacity, BackColor));
                }

                this.PaintText(gr);
            }

            // The underline runs along the bottom edge of the link rectangle, which sits one pixel
            // below the measured text.
            if (_hitTestLink && _linkRectangle != System.Drawing.Rectangle.Empty)
            {
                Pen pen = new Pen(this.ForeColor, 1.0f);
                Graphics gr = Graphics.FromImage(_backBmp);
                gr.DrawLine(pen, _linkRectangle.X, _linkRectangle.Bottom, _linkRectangle.Right,_linkRectangle.Bottom);
            }

            ImageAttributes imageAttr = new ImageAttributes();
            ColorMatrix colorMatrix = new ColorMatrix();
            // Matrix33 scales alpha: opacity 60 gives 0.6, so each pixel is drawn at 60% of its
            // own alpha.
            colorMatrix.Matrix33 = _opacity / 100f;
            imageAttr.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            Renderer.DrawImage(pe.Graphics, _backBmp, new Rectangle(0, 0, this.Width, this.Height),new Rectangle(0, 0, this.Width, this.Height), imageAttr);
              
            base.OnPaint(pe);
        }
        protected virtual void PaintText(Graphics gr)
        {
            // Anti-alias hinting is chosen only when the image set name is empty and the back
            // colour is transparent; otherwise ClearType is used.
            if (ImageSet == "" && BackColor == Color.Transparent)
            {
                gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            }
            else
            {
                gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            }
            StringFormat format = Renderer.StringFormatFromAlignment(_textAlign);
            Rectangle textRectangle = Rectangle.Empty;
            Rectangle rect = ClientRectangle;

        
            // Padding is removed from the client area: a 200×50 box with padding 5 on each side
            // gives a text rectangle at (5,5) sized 190×40.
            textRectangle = new Rectangle(rect.Left + Padding.Left, ClientRectangle.Top + Padding.Top, ClientRectangle.Width - Padding.Horizontal, ClientRectangle.Height - Padding.Vertical);
            
            gr.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), textRectangle, format);

            // The link is measured with the same format and rectangle used for drawing, so its
            // bounds match the painted glyphs.
            CreateLinkRectangle(gr, format, textRectangle);
        }
        public string LinkText
        {
            get
            {
                return _linkText;
            }
            set
            {
                _linkText = value;
            }
        }
        private void CreateLinkRectangle(Graphics gr, StringFormat format, Rectangle textRectangle)
        {
            _linkRectangle = System.Drawing.Rectangle.Empty;
            // An empty or whitespace LinkText, or a Text that does not contain it, leaves the
            // rectangle Empty. Only the first occurrence counts: Text "Click here for help" with
            // LinkText "here" measures range (6, 4).
            if (_linkText.Trim() != "")
            {
                int i = this.Text.IndexOf(_linkText);
                if (i > -1)
                {
                    CharacterRange[] ranges = { 
                            new CharacterRange(i, _linkText.Length)
                        };
                    format.SetMeasurableCharacterRanges(ranges);
                    Region[] regions = gr.MeasureCharacterRanges(this.Text, this.Font, textRectangle, format);
                    RectangleF rect = regions[0].GetBounds(gr);
                    _linkRectangle = new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
                    // Adds one pixel above and below, so the underline drawn at Bottom sits just
                    // under the glyphs.
                    _linkRectangle.Inflate(0, 1);
                }
            }
        }
        /// <summary>
        /// Expects a point in client coordinates, since the link rectangle is built from
        /// ClientRectangle. It refreshes only when the hover state flips, which adds or drops the
        /// underline.
        /// </summary>
        public bool HitTestLink(Point location)
        {
            bool hit = false;
            if (_linkRectangle != System.Drawing.Rectangle.Empty)
            {
                hit = _linkRectangle.Contains(location);
            }
            if (_hitTestLink != hit)
            {
                _hitTestLink = hit;
                Refresh();
            }
            this.Cursor = hit ? System.Windows.Forms.Cursors.Hand : Cursors.Default;
            return hit;
        }
    }
}
