/*
 * Draws a button whose face is one of several images picked by mouse state, enablement and default
 * or focus status, with aligned text on top. Hover is decided per pixel: OnMouseMove sets the over
 * flag only when the pointer is on a pixel of Image with alpha above zero, and the Down and Up
 * handlers act only then, so transparent parts of the image do not respond. State changes go
 * through SetState. A click with a DialogResult other than None hands it to the top-level form
 * when that form is modal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalvaTia
{
    public class WelvifenButton : Control, IButtonControl
    {
        System.ComponentModel.IContainer components;
        public WelvifenButton()
        {
            InitializeComponent();
            // User painting with double buffering lets OnPaint draw everything itself without
            // flicker; SupportsTransparentBackColor allows a transparent BackColor.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = true;
        }

        private bool _drawBorder = true;
        bool _over;
        /// <summary>
        /// True only while the pointer is on a non-transparent pixel of Image, as computed in
        /// OnMouseMove.
        /// </summary>
        protected bool over
        {
            get { return _over; }
        }

        WelvifenButtonState _state;
        protected WelvifenButtonState state
        {
            get { return _state; }
            set { SetState(value); }
        }
        /// <summary>
        /// Assigning the current state again does nothing, so repeated mouse moves do not cause
        /// repaints.
        /// </summary>
        void SetState(WelvifenButtonState newState)
        {
            if (_state != newState)
            {
                _state = newState;
                this.Invalidate();
            }
        }

        public bool DrawBorder { get { return _drawBorder; } set { _drawBorder = value; } }
        int _textLeftOffset;
        int _textTopOffset;
        WelvifenButton _neighborButton;

        public int TextLeftOffset{ get { return _textLeftOffset; } set { _textLeftOffset = value; } }
        public int TextTopOffset { get { return _textTopOffset; } set { _textTopOffset = value; } }
        public WelvifenButton NeighborButton { get { return _neighborButton; } set { _neighborButton = value; } }


        ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
        [Browsable(true)]
        public ContentAlignment TextAlign { get { return _textAlign; } set { _textAlign = value; } }
        ContentAlignment _imageAlign = ContentAlignment.MiddleCenter;
        [Browsable(true)]
        public ContentAlignment ImageAlign { get { return _imageAlign; } set { _imageAlign = value; } }
        Image _image;
        [Browsable(true)]
        public Image Image
        {
            get { return _image; }
            // Conversion happens at assignment, so DoDPIResize must be set before the image for it
            // to apply; changing it later leaves stored images as they are.
            set { _image = doFixDPI(value); }
        }

        bool doDPIResize = true;
        public bool DoDPIResize { get { return doDPIResize; } set { doDPIResize = value; } }
        Image doFixDPI(Image img)
        {
            if (doDPIResize)
                return WelvifenTools.FixDPI(img);
            else
                return img;
        }

        [Browsable(true)]
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        private DialogResult _dialogResult;

        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            set
            {
                // Values outside the DialogResult enumeration are ignored and the previous value
                // stays.
                if (Enum.IsDefined(typeof(DialogResult), value))
                {
                    _dialogResult = value;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // With DrawBorder set the base painting, including Paint handlers, runs; otherwise the
            // background is filled here.
            if (DrawBorder)
                base.OnPaint(pe);

            Graphics gr = pe.Graphics;

            if (!DrawBorder)
            {
                if (BackgroundImage != null)
                {
                    Rectangle rect = new Rectangle(0, 0, Width, Height);
                    // Drawn at its own pixel size from the top-left and cropped to the control,
                    // whatever BackgroundImageLayout says.
                    gr.DrawImage(BackgroundImage, rect, rect, GraphicsUnit.Pixel);
                }
                else
                {
                    Color backColor = BackColor;
                    // A BackColor equal to the skin's transparent color leaves the surface
                    // uncleared.
                    if (BackColor != ColorSheme.WelsanoSkinColors.Transparent)
                        gr.Clear(backColor);
                }
            }

            // Disabled shows ImageDisabled, else Image. Normal shows ImageOver when the button is
            // default or focused, and Image otherwise; a null ImageOver then draws no image. Over
            // and Down show ImageOver or ImageDown, falling back to Image when that one is null.
            Image img = Enabled ? state == WelvifenButtonState.Normal ? (isDefault || Focused ? _imageOver : Image) : ((state == WelvifenButtonState.Over ? _imageOver : _imageDown) ?? Image) : (_imageDisabled != null ? _imageDisabled : Image);

            if (img != null)
            {
                int imgx = 0;
                int imgy = 0;
                // Same placement as the hit test in OnMouseMove, so the drawn face and the
                // clickable area line up when the face has the size of Image.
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
                WelvifenTools.AlignmentToPosition(ref x, ref y, ref strf, TextAlign, Width, Height, (int)size.Width, (int)size.Height);
                x += TextLeftOffset;
                y += TextTopOffset;
                gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                gr.DrawString(Text, Font, br, x, y, strf);
            }
        }

        protected override void OnMouseDown(MouseEventArgs me)
        {
            // Presses off the opaque pixels are dropped, and base.OnMouseDown is skipped, so
            // MouseDown handlers never see them.
            if (!_over)
                return;

            state = WelvifenButtonState.Down;
            base.OnMouseDown(me);
        }

        protected override void OnMouseUp(MouseEventArgs me)
        {
            if (!_over)
                return;

            // Releasing on an opaque pixel returns to Over, not Normal, since the pointer is still
            // on the image.
            state = WelvifenButtonState.Over;
            base.OnMouseUp(me);
        }


        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _over = false;
            state = WelvifenButtonState.Normal;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseMove(MouseEventArgs me)
        {
            base.OnMouseMove(me);

            // Without an Image the over flag is never set, so every press and release is ignored.
            if (Image == null)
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

            // Example: Image 20x20 placed at (10, 4) gives right 30 and bottom 24; a pointer at
            // (15, 30) lies below it and is not over, while (15, 10) reads pixel (5, 6).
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

            // While pressed, moves leave the state alone, so the pressed face stays until MouseUp
            // or MouseLeave.
            if (state != WelvifenButtonState.Down)
            {
                state = _over ? WelvifenButtonState.Over : WelvifenButtonState.Normal;
            }

        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (DialogResult != DialogResult.None)
            {
                Control parentForm = Parent;
                // Walks up to the outermost parent; DialogResult is assigned only if that control
                // is a Form shown modally.
                while (parentForm.Parent != null)
                {
                    parentForm = parentForm.Parent;
                }
                if (parentForm is Form)
                    if (((parentForm as Form).Modal))
                        (parentForm as Form).DialogResult = DialogResult;
            }
        }

        Image _imageDown;
        public Image ImageDown
        {
            get { return _imageDown; }
            set { _imageDown = doFixDPI(value); }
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
                _imageOver = doFixDPI(value);
            }
        }

        Image _imageDisabled;
        public Image ImageDisabled
        {
            get
            {
                return _imageDisabled;
            }
            set { _imageDisabled = doFixDPI(value); }
        }

        #region IButtonControl Members

        bool isDefault = false;
        /// <summary>
        /// Only records the flag that OnPaint reads; no repaint is requested here.
        /// </summary>
        public void NotifyDefault(bool value)
        {
            if (isDefault != value)
            {
                isDefault = value;
            }
        }

        public void PerformClick()
        {
            // Runs the click path, DialogResult handling included, only for an enabled button.
            if (this.Enabled)
                OnClick(new EventArgs());
        }

        #endregion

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
