using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvaTia
{
    /// <summary>
    /// Speed button whose state images are built by WelvifenSkinRenderer from the skin pieces of
    /// its RenderingSize, with an optional icon drawn on them. The images are rendered on the first
    /// paint, on text changes while RenderButtonOnTextChange is set, and on RenderButton calls.
    /// </summary>
    public class WelvifenRenderedSpeedButton : WelvifenSpeedButton
    {
        private WelvifenSkinRenderer.WelvifenRenderingButtonSize _renderingSize;
        private int _buttonSkinWidth = -1;
        private int _buttonSkinHeight = -1;
        private Image _imageIcon;
        private Image _imageIconDown;
        private Image _imageIconOver;
        private Image _imageIconDownOver;
        private Image _imageIconDisabled;
        private Point _imageIconPosition = new Point(-1, -1);
        private byte _disabledOpacity = 255;
        private byte _disabledIconOpacity = 255;
        private bool _disabledPreservesCheckedState;
        private bool _renderButtonOnTextChange = true;
        private bool firstPaint = true;

        public WelvifenSkinRenderer.WelvifenRenderingButtonSize RenderingSize
        {
            get { return _renderingSize; }
            set { _renderingSize = value; }
        }

        /// <summary>
        /// Width the resizeable skins are stretched to; -1 fits them to the text.
        /// </summary>
        public int ButtonSkinWidth
        {
            get { return _buttonSkinWidth; }
            set { _buttonSkinWidth = value; }
        }

        /// <summary>
        /// Height the resizeable skins are stretched to; -1 keeps the skin height.
        /// </summary>
        public int ButtonSkinHeight
        {
            get { return _buttonSkinHeight; }
            set { _buttonSkinHeight = value; }
        }

        public Image ImageIcon
        {
            get { return _imageIcon; }
            set { _imageIcon = value; }
        }

        // The state icons fall back to ImageIcon when their own icon is unset.
        public Image ImageIconDown
        {
            get { return _imageIconDown != null ? _imageIconDown : _imageIcon; }
            set { _imageIconDown = value; }
        }

        public Image ImageIconOver
        {
            get { return _imageIconOver != null ? _imageIconOver : _imageIcon; }
            set { _imageIconOver = value; }
        }

        public Image ImageIconDownOver
        {
            get { return _imageIconDownOver != null ? _imageIconDownOver : _imageIcon; }
            set { _imageIconDownOver = value; }
        }

        public Image ImageIconDisabled
        {
            get { return _imageIconDisabled != null ? _imageIconDisabled : _imageIcon; }
            set { _imageIconDisabled = value; }
        }

        /// <summary>
        /// Icon position on the button image; (-1, -1) centres it.
        /// </summary>
        public Point ImageIconPosition
        {
            get { return _imageIconPosition; }
            set { _imageIconPosition = value; }
        }

        /// <summary>
        /// Opacity of the whole disabled image; 255 leaves it unfaded.
        /// </summary>
        public byte DisabledOpacity
        {
            get { return _disabledOpacity; }
            set { _disabledOpacity = value; }
        }

        /// <summary>
        /// Opacity of the icon on the disabled image; 255 leaves it unfaded.
        /// </summary>
        public byte DisabledIconOpacity
        {
            get { return _disabledIconOpacity; }
            set { _disabledIconOpacity = value; }
        }

        /// <summary>
        /// When set, the disabled image is the checked or unchecked skin, faded, instead of the
        /// skin's own disabled pieces.
        /// </summary>
        public bool DisabledPreservesCheckedState
        {
            get { return _disabledPreservesCheckedState; }
            set { _disabledPreservesCheckedState = value; }
        }

        public bool RenderButtonOnTextChange
        {
            get { return _renderButtonOnTextChange; }
            set { _renderButtonOnTextChange = value; }
        }

        /// <summary>
        /// Renders all five state images from the current settings.
        /// </summary>
        public void RenderButton()
        {
            Image = WelvifenSkinRenderer.RenderButtonImages(this, RenderingSize, WelvifenSkinRenderer.ImageType.Normal);
            ImageDown = WelvifenSkinRenderer.RenderButtonImages(this, RenderingSize, WelvifenSkinRenderer.ImageType.Down);
            ImageOver = WelvifenSkinRenderer.RenderButtonImages(this, RenderingSize, WelvifenSkinRenderer.ImageType.Over);
            ImageDownOver = WelvifenSkinRenderer.RenderButtonImages(this, RenderingSize, WelvifenSkinRenderer.ImageType.DownOver);
            ImageDisabled = WelvifenSkinRenderer.RenderButtonImages(this, RenderingSize, WelvifenSkinRenderer.ImageType.Disabled);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (firstPaint)
            {
                firstPaint = false;
                RenderButton();
            }
            base.OnPaint(pe);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Before the first paint the images are rendered there, with the final settings.
            if (RenderButtonOnTextChange && !firstPaint)
            {
                RenderButton();
                Invalidate();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // A disabled image that keeps the checked state is rendered for the state at the time
            // the button is disabled.
            if (!Enabled && DisabledPreservesCheckedState && !firstPaint)
            {
                ImageDisabled = WelvifenSkinRenderer.RenderButtonImages(this, RenderingSize, WelvifenSkinRenderer.ImageType.Disabled);
            }
            base.OnEnabledChanged(e);
        }
    }
}
