/*
 * Draws a user-painted toggle button that shows one of several images, chosen by its mood (Normal,
 * Over, Down, DownOver), by a hood flag, or by being disabled, with optional aligned or wrapped
 * text. Mouse handlers decide whether the pointer is over an opaque pixel of Image and set the
 * mood from that and from Checked. A click flips Checked, which in any mode other than Independent
 * also unchecks sibling speed buttons in the same parent. Hovering an unchecked button sets
 * HoodOver on its NeighborButton, and the Invoke methods let other code feed mouse events in at
 * the centre point.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using TalvaTia;
using ColorSheme;

namespace TalvaTia
{
    /// <summary>
    /// A button with some more images related to mouse actions: down, up, down with hood opening
    /// It can also be checked, which changes its mood.
    /// </summary>
    public class WelvifenSpeedButton : UserControl
    {
        #region Members

        private Image _image;
        private EventHandler _checkedChanged;
        private bool _checked;
        private WelvifenSpeedButtonMode _mode;
        private bool _over;
        private WelvifenButtonState _state;
        private int _textLeftOffset;
        private int _textTopOffset;
        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
        private ContentAlignment _imageAlign = ContentAlignment.MiddleCenter;
        private Control _foregroundControl;
        private WelvifenSpeedButton _neighborButton;
        private bool _hoodOver;
        private bool _twoLinesOfText;
        private bool _imageWidthStretched;
        private bool _drawBorder = true;
        /// <summary>
        /// Makes the first OnPaint derive the mood from Checked, writing the field directly so that
        /// no Invalidate is raised while painting.
        /// </summary>
        private bool firstPaint = true;
        /// <summary>
        /// Cache for the horizontally tiled Image. It starts as a 10x10 placeholder and is rebuilt
        /// at client size by OnLayout when ImageWidthStretched is set.
        /// </summary>
        private Bitmap _bmpTile = new Bitmap(10, 10);
        protected Image _imageDown;
        protected Image _imageOver;
        protected Image _imageDownOver;
        protected Image _imageHood;
        protected Image _imageDisabled;
        private IContainer components;
        #endregion

        /// <summary>
        /// With UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer set, all drawing goes
        /// through OnPaint into an off-screen buffer, which avoids flicker when the mood changes.
        /// </summary>
        public WelvifenSpeedButton()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region Properties
        [Browsable(true)]
        public ContentAlignment TextAlign
        {
            get { return _textAlign; }
            set { _textAlign = value; }
        }

        [Browsable(true)]
        public ContentAlignment ImageAlign
        {
            get { return _imageAlign; }
            set { _imageAlign = value; }
        }

        [Browsable(true)]
        public Image Image
        {
            get { return _image; }
            // Each image setter stores the result of WelvifenTools.FixDPI, not the object
            // assigned.
            set { _image = WelvifenTools.FixDPI(value); }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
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

        #region Events
        /// <summary>
        /// Occurs when checked state has changed
        /// </summary>
        public event EventHandler CheckedChanged
        {
            add
            {
                lock (this)
                {
                    _checkedChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _checkedChanged -= value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets whether checked state is active
        /// </summary>
        [Browsable(true)]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                // In a mode other than Independent, setting true stores it and unchecks every
                // other WelvifenSpeedButton in Parent.Controls through Uncheck, so the button must
                // already have a parent. Setting false leaves _checked true, while the mood
                // refresh and CheckedChanged below still run, so a click never clears such a
                // button.
                if (_checked != value)
                {
                    if (Mode == WelvifenSpeedButtonMode.Independent)
                    {
                        this._checked = value;
                    }
                    else if (value)
                    {
                        this._checked = value;
                        foreach (Control item in this.Parent.Controls)
                        {
                            if (item != this)
                            {
                                if (item is WelvifenSpeedButton || item is WelvifenRenderedSpeedButton)
                                {
                                    (item as WelvifenSpeedButton).Uncheck();
                                }
                            }
                        }
                    }
                    // Checked and hovered gives DownOver, checked alone gives Down, unchecked and
                    // hovered gives Over, and otherwise the mood is Normal.
                    this.state = _checked ? (_over ? WelvifenButtonState.DownOver : WelvifenButtonState.Down) : (_over ? WelvifenButtonState.Over : WelvifenButtonState.Normal);
                    this.Invalidate();
                    this.OnCheckedChanged();
                }
            }
        }

        /// <summary>
        /// Just unchecks the button. Only mode "MultiOne" uses this
        /// </summary>
        public void Uncheck()
        {
            // Writes the field directly, bypassing the Checked setter, so no siblings are touched
            // and no CheckedChanged is raised for this button.
            this._checked = false;
            this.state = _over ? WelvifenButtonState.Over : WelvifenButtonState.Normal;
            this.Invalidate();
        }

        /// <summary>
        /// Gets or sets this button's mode
        /// </summary>
        public WelvifenSpeedButtonMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// Gets or sets whether mouse is over this button
        /// </summary>
        protected bool over
        {
            get { return _over; }
            set
            {
                if (_over != value)
                {
                    _over = value;
                    this.AlterNeighborState();
                }
            }
        }

        /// <summary>
        /// Change moods of neighbor button appropriately
        /// </summary>
        private void AlterNeighborState()
        {
            // The neighbour shows its hood only while this button is hovered and unchecked. This
            // is refreshed on hover changes and on mouse up, not when Checked is set from code.
            if (this.NeighborButton != null)
            {
                this.NeighborButton.HoodOver = !this.Checked && this._over;
            }
        }

        /// <summary>
        /// Gets or sets this button's mood
        /// </summary>
        protected WelvifenButtonState state
        {
            get { return _state; }
            set
            {
                SetState(value);
            }
        }
        private void SetState(WelvifenButtonState newState)
        {
            if (this._state != newState)
            {
                this._state = newState;
                Invalidate();
            }
        }
        public bool DrawBorder
        {
            get { return _drawBorder; }
            set { _drawBorder = value; }
        }
        public int TextLeftOffset
        {
            get { return _textLeftOffset; }
            set { _textLeftOffset = value; }
        }

        public int TextTopOffset
        {
            get { return _textTopOffset; }
            set { _textTopOffset = value; }
        }

        public Control ForegroundControl
        {
            get { return _foregroundControl; }
            set { _foregroundControl = value; }
        }

        public WelvifenSpeedButton NeighborButton
        {
            get { return _neighborButton; }
            set { _neighborButton = value; }
        }

        /// <summary>
        /// Has effect only if this.Image != null || ImageHood != null
        /// Sets whether mood if set
        /// </summary>
        public bool HoodOver
        {
            get { return _hoodOver; }
            set
            {
                if (_hoodOver != value)
                {
                    // The comparison uses the incoming value, but true is stored only when
                    // ImageHood is non-null. Since ImageHood falls back to Image, the hood is
                    // suppressed only when both images are null.
                    _hoodOver = this.ImageHood != null ? value : false;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether text may have two lines.
        /// If true, then text may be wrapped
        /// </summary>
        public bool TwoLinesOfText
        {
            get { return _twoLinesOfText; }
            set { _twoLinesOfText = value; }
        } 
        #endregion

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics dc = pe.Graphics;
            // With DrawBorder false, the background is painted here. It uses the client-sized
            // top-left part of BackgroundImage at pixel scale, or else a fill with BackColor
            // unless that equals the skin's Transparent.
            if (!_drawBorder)
            {
                if (BackgroundImage != null)
                {
                    Rectangle RectangleTarget = new Rectangle(0, 0, Width, Height);
                    dc.DrawImage(BackgroundImage, RectangleTarget, RectangleTarget, GraphicsUnit.Pixel);
                }
                else if (BackColor != ColorSheme.WelsanoSkinColors.Transparent)
                {
                    dc.Clear(BackColor);
                }
            }

            if (firstPaint)
            {
                _state = this.Checked ? WelvifenButtonState.Down : WelvifenButtonState.Normal;
                firstPaint = false;
            }
            // Once set here, the field is no longer null, so ImageDownOver stays tied to what
            // ImageDown returned on the first paint; setting ImageDown later does not change it.
            if (_imageDownOver == null)
            {
                _imageDownOver = this.ImageDown;
            }
            // Normal shows ImageHood when HoodOver is set and Image otherwise, Over shows
            // ImageOver, DownOver shows ImageDownOver, and Down shows ImageDown. A disabled button
            // uses ImageDisabled instead.
            Image currentImage = state == WelvifenButtonState.Normal ? this.HoodOver ? this.ImageHood : this.Image : state == WelvifenButtonState.Over ? this.ImageOver : state == WelvifenButtonState.DownOver ? this.ImageDownOver : this.ImageDown;
            Image drImage = this.Enabled ? currentImage : ImageDisabled;
            // Text is drawn only inside this block, so a button with no image to draw shows no
            // text.
            if (drImage != null)
            {
                int x = 0;
                int y = 0;
                // In stretched mode the tile cached by OnLayout fills the client area, and drImage
                // only decides whether anything is drawn.
                if (ImageWidthStretched)
                {
                    dc.DrawImage(_bmpTile, this.ClientRectangle);
                }
                else
                {
                    WelvifenTools.AlignmentToPosition(ref x, ref y, ImageAlign, this.Width, this.Height, drImage.Width, drImage.Height);
                    dc.DrawImage(drImage, x, y, drImage.Width, drImage.Height);
                }
                if (this.Text != "")
                {
                    SolidBrush br = this.Enabled ? new SolidBrush(ForeColor) : new SolidBrush(Color.Gray);
                    dc.PageUnit = GraphicsUnit.Pixel;
                    SizeF sz = dc.MeasureString(Text, Font);

                    dc.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                    if (!this.TwoLinesOfText)
                    {
                        x = 0;
                        y = 0;
                        StringFormat sfrmt = new StringFormat();
                        WelvifenTools.AlignmentToPosition(ref x, ref y, ref sfrmt, TextAlign, this.Width, this.Height, (int)sz.Width, (int)sz.Height);
                        x += TextLeftOffset;
                        y += TextTopOffset;
                        dc.DrawString(Text, this.Font, br, x, y, sfrmt);
                    }
                    else
                    {
                        // Example: with Width 80 and TextLeftOffset 4, w is 72. Text measuring 60
                        // wide fits within Width, so it stays on one line, centred vertically.
                        // Text measuring 100 wide is re-measured wrapped at 72 pixels and drawn
                        // top-aligned in a rectangle of the measured height.
                        bool fourceOneLine = sz.Width <= this.Width;
                        RectangleF rText;
                        StringFormat strFormat = new StringFormat();
                        strFormat.LineAlignment = fourceOneLine ? StringAlignment.Center : StringAlignment.Near;
                        strFormat.Alignment = StringAlignment.Center;
                        float w = this.Width - 2 * TextLeftOffset;
                        float h = this.Height - TextTopOffset;
                        if (fourceOneLine)
                        {
                            rText = new RectangleF(TextLeftOffset, TextTopOffset, w, h);
                        }
                        else
                        {
                            sz = dc.MeasureString(Text, Font, (int)w);
                            rText = new RectangleF(TextLeftOffset, TextTopOffset, w, sz.Height);
                        }
                        dc.DrawString(Text, this.Font, br, rText, strFormat);
                    }
                }
            }
            // When ForegroundControl is set, the image chosen for this paint becomes Parent's
            // BackgroundImage, so the parent shows the button's current mood.
            if (this.ForegroundControl != null)
            {
                this.Parent.BackgroundImage = drImage;
            }
            base.OnPaint(pe);
        }

        /// <summary>
        /// Toggles Checked, then raises mouse down at the centre with _over forced true for the
        /// call only, so the guard in OnMouseDown passes. The field is written directly, so the
        /// neighbour is not updated; InvokeMouseUp follows the same pattern without touching
        /// Checked.
        /// </summary>
        public void InvokeMouseDown(MouseEventArgs me)
        {
            this.Checked = !this.Checked;
            this._over = true;
            OnMouseDown(new MouseEventArgs(me.Button, me.Clicks, this.Width / 2, this.Height / 2, me.Delta));
            this._over = false;
        }
        public void InvokeMouseUp(MouseEventArgs me)
        {
            this._over = true;
            OnMouseUp(new MouseEventArgs(me.Button, me.Clicks, this.Width / 2, this.Height / 2, me.Delta));
            this._over = false;
        }

        /// <summary>
        /// OnMouseMove runs its hit test at the centre point. Hover is then cleared through the
        /// property, which resets the neighbour's hood while the mood computed by OnMouseMove
        /// stays.
        /// </summary>
        public void InvokeMouseMove(MouseEventArgs me)
        {
            OnMouseMove(new MouseEventArgs(me.Button, me.Clicks, this.Width / 2, this.Height / 2, me.Delta));
            this.over = false;
        }
        public void InvokeMouseLeave()
        {
            OnMouseLeave(new EventArgs());
        }
        protected override void OnMouseDown(MouseEventArgs me)
        {
            // Presses outside the opaque image area are dropped, so MouseDown handlers do not fire
            // there. An unchecked button shows DownOver while pressed, and a checked one keeps its
            // mood.
            if (!this._over)
            {
                return;
            }
            base.OnMouseDown(me);
            this.state = this.Checked ? this.state : WelvifenButtonState.DownOver;
        }

        protected override void OnMouseUp(MouseEventArgs me)
        {
            if (!this._over)
            {
                return;
            }
            // WinForms raises Click before MouseUp, so Checked already holds the value toggled in
            // OnClick. An unchecked button returns to Over.
            base.OnMouseUp(me);
            state = Checked ? state : WelvifenButtonState.Over;
            this.AlterNeighborState();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clearing hover through the property also clears the neighbour's hood before the mood
            // drops to Down or Normal.
            this.over = false;
            this.state = Checked ? WelvifenButtonState.Down : WelvifenButtonState.Normal;
        }

        protected override void OnMouseMove(MouseEventArgs me)
        {
            base.OnMouseMove(me);
            // While the left button is held, hover is not re-evaluated, so a drag does not
            // overwrite the pressed mood.
            if (me.Button == MouseButtons.Left)
            {
                return;
            }
            // Test bitmap bounds
            if (this.Image == null || this.ImageWidthStretched)
            {
                // Without an image, or in stretched mode, the whole control counts as hovered.
                this.over = true;
                return;
            }
            else
            {
                // Bitmap will be aligned to control client area with ImageAlign property
                int x = 0;
                int y = 0;
                // Example: if alignment places a 32x32 image at (34,4), it covers x 34 to 65 and y
                // 4 to 35. A pointer at (40,10) reads pixel (6,6), and hover is true only if that
                // pixel's alpha is above zero, so transparent parts of the image do not count.
                WelvifenTools.AlignmentToPosition(ref x, ref y, this.ImageAlign, this.Width, this.Height, this.Image.Width, this.Image.Height);

                int rightBound = x + this.Image.Width;
                int bottomBound = y + this.Image.Height;

                int localX = me.X;
                int localY = me.Y;
                if (localX < x || localX >= rightBound || localY < y || localY >= bottomBound)
                {
                    this.over = false;
                }
                else
                {
                    localX -= x;
                    localY -= y;
                    // The cast requires Image to be a Bitmap.
                    Bitmap img = (Bitmap)this.Image;
                    Color pixelColor = img.GetPixel(localX, localY);
                    this.over = pixelColor.A > 0;
                }
            }
            this.state = this.Checked ? (this._over ? WelvifenButtonState.DownOver : WelvifenButtonState.Down) : (this._over ? WelvifenButtonState.Over : WelvifenButtonState.Normal);
        }

        private void OnCheckedChanged()
        {
            if (_checkedChanged != null)
            {
                _checkedChanged(this, new EventArgs());
            }
        }

        protected override void OnLayout(LayoutEventArgs le)
        {
            // The tile is rebuilt only outside the designer, for a non-null stretched Image, with
            // a non-empty client area whose size differs from the current tile. The old bitmap is
            // disposed before it is replaced.
            if (!this.DesignMode && this.Image != null && this.ImageWidthStretched)
            {
                int w, h;
                if (this.ClientRectangle.Width > 0 && this.ClientRectangle.Height > 0)
                {
                    // check for background image size changes
                    if (_bmpTile.Width != ClientRectangle.Width || _bmpTile.Height != ClientRectangle.Height)
                    {
                        w = ClientRectangle.Width;
                        h = ClientRectangle.Height;

                        _bmpTile.Dispose();
                        _bmpTile = new Bitmap(w, h);
                        using (Graphics g = Graphics.FromImage(_bmpTile))
                        {
                            WelvifenTools.DrawHorizontallyTiledImage(g, w, Image);
                        }
                    }
                }
            }
            base.OnLayout(le);
        }

        public bool ImageWidthStretched
        {
            set { _imageWidthStretched = value; }
            get { return _imageWidthStretched; }
        }

        public Bitmap BmpTile
        {
            get { return _bmpTile; }
        }

        public Image ImageDown
        {
            // Each of these getters returns Image when its own image is unset, so a button with
            // only Image set shows that image in every mood.
            get { return _imageDown == null ? this.Image : _imageDown; }
            set { _imageDown = WelvifenTools.FixDPI(value); }
        }

        public Image ImageOver
        {
            get { return _imageOver == null ? this.Image : _imageOver; }
            set { _imageOver = WelvifenTools.FixDPI(value); }
        }

        public Image ImageDownOver
        {
            get { return _imageDownOver == null ? this.Image : _imageDownOver; }
            set { _imageDownOver = WelvifenTools.FixDPI(value); }
        }

        public Image ImageHood
        {
            get { return _imageHood == null ? this.Image : _imageHood; }
            set { _imageHood = WelvifenTools.FixDPI(value); }
        }

        public Image ImageDisabled
        {
            get { return _imageDisabled == null ? this.Image : _imageDisabled; }
            set { _imageDisabled = WelvifenTools.FixDPI(value); }
        }

        protected override void OnClick(EventArgs e)
        {
            // Checked is toggled before the Click event fires, so Click handlers see the new
            // value.
            this.Checked = !this.Checked;

            base.OnClick(e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WelvifenSpeedButton
            // 
            this.Name = "WelvifenSpeedButton";
            this.ResumeLayout(false);

        }
    }
}
