/*
 * Gives a PictureBox the face switching and per-pixel hit testing of WelvifenButton. OnMouseMove
 * sets the over flag from the alpha of the pixel of Image under the pointer; presses and releases
 * off the opaque pixels skip this control's own handling and go through
 * InvokeBackgroundControlEvent instead, and moves are forwarded as a move or a leave depending on
 * that flag. After each paint ForegroundControl is invalidated so it is redrawn over this control.
 * State changes go through SetState, which repaints only on a real change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaTia
{
    /// <summary>
    /// PictureBox variant of WelvifenButton. Images are not DPI-adjusted, and mouse input on
    /// transparent pixels is passed to BackgroundControl.
    /// </summary>
    public class WelvifenPictureBoxButton : PictureBox
    {
        System.ComponentModel.IContainer components;
        public WelvifenPictureBoxButton()
        {
            // Starts with the skin's transparent color as BackColor.
            this.BackColor = ColorSheme.WelsanoSkinColors.Transparent;
            if (this.InitialImage == null) { this.InitialImage.Dispose(); this.InitialImage = null; }
            if (this.ErrorImage == null) { this.ErrorImage.Dispose(); this.ErrorImage = null; }
            
            InitializeComponent();
        }

        bool _over;
        private bool _drawBorder = true;
        WelvifenButtonState _state;
        WelvifenButtonState state
        {
            get { return _state; }
            set { SetState(value); }
        }
        void SetState(WelvifenButtonState newState)
        {
            if (_state != newState)
            {
                _state = newState;
                this.Invalidate();
            }
        }

        public bool DrawBorder { get { return _drawBorder; } set { _drawBorder = value; } }

        Control _backgroundControl;
        public Control BackgroundControl { get { return _backgroundControl; } set {_backgroundControl = value;} }
        Control _foregroundControl;
        public Control ForegroundControl { get { return _foregroundControl; } set {_foregroundControl = value;} }
        int _textLeftOffset;
        int _textTopOffset;
        WelvifenButton _neighborButton;

        public int TextLeftOffset{ get { return _textLeftOffset; } set { _textLeftOffset = value; } }
        public int TextTopOffset { get { return _textTopOffset; } set { _textTopOffset = value; } }
        public WelvifenButton NeighborButton { get { return _neighborButton; } set { _neighborButton = value; } }

        ContentAlignment _imageAlign = ContentAlignment.MiddleCenter;
        public ContentAlignment ImageAlign { get { return _imageAlign; } set { _imageAlign = value; } }
        ContentAlignment _textAlign = ContentAlignment.MiddleLeft;
        public ContentAlignment TextAlign { get { return _textAlign; } set { _textAlign = value; } }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // In the designer only the PictureBox painting runs, so state images and text are not
            // drawn there.
            if (DesignMode)
            {
                base.OnPaint(pe);
                return;
            }

            // With DrawBorder set the PictureBox painting, including Paint handlers, runs first;
            // otherwise the background image is drawn here.
            if (DrawBorder)
                base.OnPaint(pe);

            Graphics gr = pe.Graphics;

            if (!DrawBorder)
            {
                if (BackgroundImage != null)
                {
                    // Stretch scales the background over the whole control; any other layout draws
                    // it once at its own size at the top-left.
                    if (BackgroundImageLayout == ImageLayout.Stretch)
                    {
                        Rectangle rect = new Rectangle(0, 0, Width, Height);
                        gr.DrawImage(BackgroundImage, rect);
                    }
                    else
                        gr.DrawImageUnscaled(BackgroundImage,0,0);
                }
            }

            // Unlike WelvifenButton, the Normal state always shows Image, with no default or focus
            // highlight.
            Image img = Enabled ? state == WelvifenButtonState.Normal ? Image : ((state == WelvifenButtonState.Over ? _imageOver : _imageDown) ?? Image) : (_imageDisabled != null ? _imageDisabled : Image);

            if (img != null)
            {
                int imgx = 0;
                int imgy = 0;
                // Placed with ImageAlign as in OnMouseMove, so hit testing follows the drawn face
                // when it has the size of Image.
                WelvifenTools.AlignmentToPosition(ref imgx, ref imgy, ImageAlign, Width, Height, img.Width, img.Height);
                gr.DrawImage(img, imgx, imgy, img.Width, img.Height);
            }

            if (Text != "")
            {
                SolidBrush br = Enabled ? new SolidBrush(ForeColor) : new SolidBrush(Color.Gray);
                SizeF size = gr.MeasureString(Text, Font);
                int x = 0;
                int y = 0;
                StringFormat strf = new StringFormat();
                // Text is placed by TextAlign, which defaults to MiddleLeft here, and then shifted
                // by the offsets.
                WelvifenTools.AlignmentToPosition(ref x, ref y, ref strf, TextAlign, Width, Height, (int)size.Width, (int)size.Height);
                x += TextLeftOffset;
                y += TextTopOffset;
                gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                gr.DrawString(Text, Font, br, x, y, strf);
            }

            if (ForegroundControl != null)
            {
                // Repainting ForegroundControl after this control keeps it drawn over the freshly
                // painted surface.
                ForegroundControl.Invalidate();
            }
        }

        enum BCEventType
        {
            MDown, MUp, MMove, MLeave
        }
        void InvokeBackgroundControlEvent(BCEventType type, MouseEventArgs me)
        {
            // Only a WelvifenSpeedButton receives forwarded input; any other background control is
            // ignored.
            if (BackgroundControl != null && (BackgroundControl is WelvifenSpeedButton))
            {
                WelvifenSpeedButton b = ((BackgroundControl as WelvifenSpeedButton));
                switch (type)
                {
                    case BCEventType.MDown:
                        b.InvokeMouseDown(me);
                        break;
                    case BCEventType.MUp:
                        b.InvokeMouseUp(me);
                        break;
                    case BCEventType.MMove:
                        b.InvokeMouseMove(me);
                            break;
                    case BCEventType.MLeave:
                        b.InvokeMouseLeave();
                        break;
                    default:
                        break;
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs me)
        {
            if (!_over)
            {
                // A press off the opaque pixels goes to the background button instead; neither the
                // state nor base.OnMouseDown is touched.
                InvokeBackgroundControlEvent(BCEventType.MDown, me);
                return;
            }

            state = WelvifenButtonState.Down;
            base.OnMouseDown(me);
        }

        protected override void OnMouseUp(MouseEventArgs me)
        {
            if (!_over)
            {
                InvokeBackgroundControlEvent(BCEventType.MUp, me);
                return;
            }

            state = WelvifenButtonState.Over;
            base.OnMouseUp(me);
        }


        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving this control also ends any hover passed to the background button, sent with
            // empty mouse arguments.
            InvokeBackgroundControlEvent(BCEventType.MLeave, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            _over = false;
            state = WelvifenButtonState.Normal;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseMove(MouseEventArgs me)
        {
            base.OnMouseMove(me);

            // With no Image the over flag stays false, so presses and releases are always
            // forwarded, but moves are not forwarded at all.
            if(Image==null)
                return;

            int imgx = 0;
            int imgy = 0;
            WelvifenTools.AlignmentToPosition(ref imgx, ref imgy, ImageAlign, Width, Height, Image.Width, Image.Height);

            int left = imgx;
            int top = imgy;
            int right = left + Image.Width;
            int bottom = top + Image.Height;

            int cx = me.X;
            int cy = me.Y;

            // Example: image at (8, 8) sized 16x16 covers x 8 to 23 and y 8 to 23; a pointer at
            // (12, 20) reads bitmap pixel (4, 12).
            if (cx < left || cx >= right || cy < top || cy >= bottom)
            {
                _over = false;
            }
            else
            {
                cx = cx - left;
                cy = cy - top;

                // Requires Image to be a Bitmap; the cast throws for any other Image type.
                Bitmap bmp = (Bitmap)Image;
                Color c = bmp.GetPixel(cx, cy);
                _over = c.A > 0;
            }

            // A held press keeps its Down face while the pointer moves.
            if (state != WelvifenButtonState.Down)
            {
                state = _over ? WelvifenButtonState.Over : WelvifenButtonState.Normal;
            }

            // On an opaque pixel the background button is sent a leave so it drops its own hover;
            // on a transparent pixel it gets the move, as if it were under the pointer.
            if (_over)
                InvokeBackgroundControlEvent(BCEventType.MLeave, me);
            else
                InvokeBackgroundControlEvent(BCEventType.MMove, me);
        }

        Image _imageDown;
        public Image ImageDown
        {
            get { return _imageDown; }
            set { _imageDown = value; }
        }

        Image _imageOver;
        public Image ImageOver
        {
            get
            {
                return _imageOver;
            }
            set
            {
                _imageOver = value;
            }
        }

        Image _imageDisabled;
        public Image ImageDisabled
        {
            get
            {
                return _imageDisabled;
            }
            set
            {
                _imageDisabled = value;
            }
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
