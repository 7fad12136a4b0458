/*
 * A borderless overlay window kept exactly over the video player's host control, offering arrow
 * buttons that pan a zoomed picture. Host and owner events keep it aligned: layout changes, owner
 * moves and becoming visible all rerun PositionDecoratorControls. Mouse enter, move and leave
 * events on the host and on each arrow rerun SetButtonsVisibility. An arrow shows only while the
 * cursor is over the host and the rendered picture is larger than the client area on that axis.
 * Pressing an arrow stores a direction in _scroll and starts a timer whose ticks move the player's
 * ScrollPosition until release.
 */
using System;
using DraneNia.Skin.vRevealTheme;
using DraneNia.Skin;
using System.Windows.Forms;
using System.Drawing;
using DraneNia.Player;

namespace VReveal.Fix
{
    public class PanoramaDecorator : TransparentControl
    {
        /// <summary>
        /// Supplies the host control, zoom events, RenderRect and ScrollPosition that every method
        /// reads.
        /// </summary>
        Player _player;
        /// <summary>
        /// Owner window, used both for positioning and for taking focus back after scrolling stops.
        /// </summary>
        Form _owner;

        private System.ComponentModel.IContainer components;
        private DraneNia.Skin.InfoBox panelPanoramaInstruction;
        private DraneNia.Skin.vRevealTheme.Theme theme1;
        private DraneNia.Skin.Button buttonPanLeft;
        private DraneNia.Skin.Button buttonPanRight;
        private System.Windows.Forms.Timer timerScroll;
        private DraneNia.Skin.Button buttonPanUp;
        private DraneNia.Skin.Button buttonPanDown;

        /// <summary>
        /// Subscribes to owner and host events before the first show, then positions once so the
        /// overlay starts aligned.
        /// </summary>
        public PanoramaDecorator( Player player, Form owner )
        {
            InitializeComponent();
            _owner = owner;
            Owner = _owner;

            _owner.Move += new EventHandler( _owner_Move );

            _player = player;
            this._player.ZoomChanged += new EventHandler( player_ZoomChanged );
            _player.HostControl.Layout += new LayoutEventHandler( player_Layout );

            this._player.HostControl.MouseEnter += new System.EventHandler( this.event_MouseInOut );
            this._player.HostControl.MouseMove += new System.Windows.Forms.MouseEventHandler( this.event_MouseMove );
            this._player.HostControl.MouseLeave += new System.EventHandler( this.event_MouseInOut );

            PositionDecoratorControls();

            // Stays top-most only until shown. OnShown clears it and hands focus back to the host
            // control.
            TopMost = true;
        }

        /// <summary>
        /// Realigns on every show, so the overlay matches the host's current screen bounds.
        /// </summary>
        protected override void SetVisibleCore( bool value )
        {
            if ( value )
            {
                PositionDecoratorControls();
            }

            base.SetVisibleCore( value );
        }

        protected override void OnShown( EventArgs e )
        {
            base.OnShown( e );

            // Avoid stealing input focus from the host app
            TopMost = false;
            _player.HostControl.Focus();
        }

        #region Event handlers

        /// <summary>
        /// Shared by the host and all four arrows. Visibility is recomputed from the real cursor
        /// position, not from which control raised the event.
        /// </summary>
        private void event_MouseInOut( object sender, EventArgs e )
        {
            SetButtonsVisibility();
        }

        private void event_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
        {
            SetButtonsVisibility();
        }

        void player_ZoomChanged( object sender, EventArgs e )
        {
            SetButtonsVisibility();
        }

        void player_Layout( object sender, LayoutEventArgs e )
        {
            PositionDecoratorControls();
        }

        void _owner_Move( object sender, EventArgs e )
        {
            PositionDecoratorControls();
        }

        #endregion

        #region Control positioning

        /// <summary>
        /// The overlay takes the host's screen location and client size, so the host's
        /// ClientRectangle also serves as the overlay's own client area. Each arrow is aligned with
        /// a size spanning the full height (left/right) or full width (up/down) of that area.
        /// </summary>
        public void PositionDecoratorControls()
        {
            Location = _player.HostControl.PointToScreen( Point.Empty );
            Size = _player.HostControl.ClientSize;

            Rectangle bounds = _player.HostControl.ClientRectangle;
            buttonPanLeft.Location = Renderer.Align( ContentAlignment.MiddleLeft, bounds, new Size( buttonPanLeft.Width, bounds.Height ) );
            buttonPanRight.Location = Renderer.Align( ContentAlignment.MiddleRight, bounds, new Size( buttonPanRight.Width, bounds.Height ) );
            buttonPanUp.Location = Renderer.Align( ContentAlignment.TopCenter, bounds, new Size( bounds.Width, buttonPanUp.Height ) );
            buttonPanDown.Location = Renderer.Align( ContentAlignment.BottomCenter, bounds, new Size( bounds.Width, buttonPanDown.Height ) );

            panelPanoramaInstruction.Location = Renderer.Align( ContentAlignment.MiddleCenter, bounds, panelPanoramaInstruction.Size );
        }

        /// <summary>
        /// Returns focus to the host so keyboard input keeps reaching the player.
        /// </summary>
        public void SetInstructionsVisible( bool visible )
        {
            panelPanoramaInstruction.Visible = visible;
            this._player.HostControl.Focus();
        }

        #endregion

        #region Arrow button handlers

        private void SetButtonsVisibility()
        {
            // Hit-tests in screen coordinates. The cursor is still inside the host's rectangle
            // while over an arrow, so hovering an arrow does not hide it.
            bool mouseOver = this._player.HostControl.RectangleToScreen( _player.HostControl.ClientRectangle ).Contains( System.Windows.Forms.Control.MousePosition );

            // Example: RenderRect width 1600 against a client width of 800 shows left and right. A
            // height of 600 against a client height of 600 keeps up and down hidden.
            bool panLRVisibility = mouseOver && ( _player.RenderRect.Width > _player.HostControl.ClientSize.Width );
            // Assigns only on change, because this runs on every mouse move.
            if ( buttonPanLeft.Visible != panLRVisibility )
            {
                buttonPanLeft.Visible = panLRVisibility;
            }
            if ( buttonPanRight.Visible != panLRVisibility )
            {
                buttonPanRight.Visible = panLRVisibility;
            }

            bool panUDVisibility = mouseOver && ( _player.RenderRect.Height > _player.HostControl.ClientSize.Height );
            if ( buttonPanUp.Visible != panUDVisibility )
            {
                buttonPanUp.Visible = panUDVisibility;
            }
            if ( buttonPanDown.Visible != panUDVisibility )
            {
                buttonPanDown.Visible = panUDVisibility;
            }

            if ( !mouseOver )
            {
                _player.HostControl.Focus();
            }
        }

        private void buttonPanLeft_MouseDown( object sender, MouseEventArgs e )
        {
            SetScrolling( ScrollDirection.Left );
        }

        private void buttonPanLeft_MouseUp( object sender, MouseEventArgs e )
        {
            SetScrolling( ScrollDirection.None );
        }

        private void buttonPanRight_MouseDown( object sender, MouseEventArgs e )
        {
            SetScrolling( ScrollDirection.Right );
        }

        private void buttonPanRight_MouseUp( object sender, MouseEventArgs e )
        {
            SetScrolling( ScrollDirection.None );
        }

        private void buttonPanUp_MouseDown( object sender, MouseEventArgs e )
        {
            SetScrolling( ScrollDirection.Up );
        }

        private void buttonPanUp_MouseUp( object sender, MouseEventArgs e )
        {
            SetScrolling( ScrollDirection.None );
        }

        private void buttonPanDown_MouseDown( object sender, MouseEventArgs e )
        {
            SetScrolling( ScrollDirection.Down );
        }

        private void buttonPanDown_MouseUp( object sender, MouseEventArgs e )
        {
            SetScrolling( ScrollDirection.None );
        }

        /// <summary>
        /// Direction read by each timer tick. It is written only by SetScrolling, and None stops
        /// the timer.
        /// </summary>
        ScrollDirection _scroll;

        enum ScrollDirection
        {
            None,
            Left,
            Right,
            Up,
            Down
        }

        /// <summary>
        /// On press, one step runs at once, then there is a 500 ms pause before repeats. The first
        /// tick drops the interval to 50 ms. On release, the timer stops and focus goes to the
        /// owner.
        /// </summary>
        private void SetScrolling( ScrollDirection direction )
        {
            _scroll = direction;
            if ( direction == ScrollDirection.None )
            {
                timerScroll.Stop();
                _owner.Focus();
            }
            else
            {
                timerScroll_Tick( this, null );
                timerScroll.Interval = 500;
                timerScroll.Start();
            }
        }

        #endregion

        #region Scrolling
        private void timerScroll_Tick( object sender, EventArgs e )
        {
            // Speed up after the initial pause
            timerScroll.Interval = 50;

            // Starts from the current position, so the axis not being scrolled keeps its value.
            int horizontal = _player.ScrollPosition.X;
            int vertical = _player.ScrollPosition.Y;

            // At 50 ms ticks this moves up to 1000 pixels per second after the initial pause.
            const int pixelsToScroll = 50;

            switch ( this._scroll )
            {
            case ScrollDirection.Left:
                // Example: X at 120 steps to 70, then 20, then is clamped to 0.
                horizontal = Math.Max( 0, _player.ScrollPosition.X - pixelsToScroll );
                break;

            case ScrollDirection.Right:
                // The upper bound is render width minus host width. Example: 1600 − 800 caps X at
                // 800.
                horizontal = Math.Min( _player.RenderRect.Width - _player.HostControl.Width, _player.ScrollPosition.X + pixelsToScroll );
                break;

            case ScrollDirection.Up:
                vertical = Math.Max( 0, _player.ScrollPosition.Y - pixelsToScroll );
                break;

            case ScrollDirection.Down:
                vertical = Math.Min( _player.RenderRect.Height - _player.HostControl.Height, _player.ScrollPosition.Y + pixelsToScroll );
                break;

            // None reaches here through SetScrolling's direct call only if the direction is None,
            // and stops any running timer.
            default:
                timerScroll.Stop();
                return;
            }

            _player.ScrollPosition = new Point( horizontal, vertical );
        }
        #endregion

        /// <summary>
        /// The components container owns the theme and the scroll timer, so both are disposed here.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Each arrow routes enter, leave and move to the visibility handlers and press/release to
        /// SetScrolling. The timer gets no interval here; SetScrolling and the tick set it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( PanoramaDecorator ) );
            this.panelPanoramaInstruction = new DraneNia.Skin.InfoBox();
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme( this.components );
            this.buttonPanLeft = new DraneNia.Skin.Button();
            this.buttonPanRight = new DraneNia.Skin.Button();
            this.timerScroll = new System.Windows.Forms.Timer( this.components );
            this.buttonPanUp = new DraneNia.Skin.Button();
            this.buttonPanDown = new DraneNia.Skin.Button();
            this.SuspendLayout();
            // 
            // panelPanoramaInstruction
            // 
            this.panelPanoramaInstruction.AutoHide = true;
            this.panelPanoramaInstruction.AutoHideInterval = 2000;
            this.panelPanoramaInstruction.BackOpacity = 255;
            this.panelPanoramaInstruction.CornerSize = new System.Drawing.Size( 0, 0 );
            this.panelPanoramaInstruction.CustomCornerSize = false;
            this.panelPanoramaInstruction.FadeInOpacity = false;
            this.panelPanoramaInstruction.FadeOutOpacity = true;
            resources.ApplyResources( this.panelPanoramaInstruction, "panelPanoramaInstruction" );
            this.panelPanoramaInstruction.ForeColor = System.Drawing.Color.White;
            this.panelPanoramaInstruction.ImageSet = "infobox";
            this.panelPanoramaInstruction.LinkText = "";
            this.panelPanoramaInstruction.Name = "panelPanoramaInstruction";
            this.panelPanoramaInstruction.Opacity = ( (byte)( 100 ) );
            this.panelPanoramaInstruction.ReceiveMouseEvents = true;
            this.panelPanoramaInstruction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelPanoramaInstruction.Theme = this.theme1;
            // 
            // buttonPanLeft
            // 
            this.buttonPanLeft.Checked = false;
            this.buttonPanLeft.CheckOnClick = false;
            this.buttonPanLeft.CornerSize = new System.Drawing.Size( 0, 0 );
            this.buttonPanLeft.CustomCornerSize = false;
            this.buttonPanLeft.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources( this.buttonPanLeft, "buttonPanLeft" );
            this.buttonPanLeft.ForeColor = System.Drawing.Color.White;
            this.buttonPanLeft.Image = global::VReveal.Properties.Resources.arrow_pan_left;
            this.buttonPanLeft.ImageDown = global::VReveal.Properties.Resources.arrow_pan_left;
            this.buttonPanLeft.ImageOver = global::VReveal.Properties.Resources.arrow_pan_left;
            this.buttonPanLeft.ImageSet = "button_pan_left";
            this.buttonPanLeft.ImageSize = new System.Drawing.Size( 0, 0 );
            this.buttonPanLeft.Name = "buttonPanLeft";
            this.buttonPanLeft.OverlayImage = null;
            this.buttonPanLeft.RadioButton = false;
            this.buttonPanLeft.ReceiveMouseEvents = true;
            this.buttonPanLeft.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPanLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonPanLeft.Theme = this.theme1;
            this.buttonPanLeft.MouseLeave += new System.EventHandler( this.event_MouseInOut );
            this.buttonPanLeft.MouseMove += new System.Windows.Forms.MouseEventHandler( this.event_MouseMove );
            this.buttonPanLeft.MouseDown += new System.Windows.Forms.MouseEventHandler( this.buttonPanLeft_MouseDown );
            this.buttonPanLeft.MouseUp += new System.Windows.Forms.MouseEventHandler( this.buttonPanLeft_MouseUp );
            this.buttonPanLeft.MouseEnter += new System.EventHandler( this.event_MouseInOut );
            // 
            // buttonPanRight
            // 
            this.buttonPanRight.Checked = false;
            this.buttonPanRight.CheckOnClick = false;
            this.buttonPanRight.CornerSize = new System.Drawing.Size( 0, 0 );
            this.buttonPanRight.CustomCornerSize = false;
            this.buttonPanRight.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources( this.buttonPanRight, "buttonPanRight" );
            this.buttonPanRight.ForeColor = System.Drawing.Color.White;
            this.buttonPanRight.Image = global::VReveal.Properties.Resources.arrow_pan_right;
            this.buttonPanRight.ImageDown = global::VReveal.Properties.Resources.arrow_pan_right;
            this.buttonPanRight.ImageOver = global::VReveal.Properties.Resources.arrow_pan_right;
            this.buttonPanRight.ImageSet = "button_pan_right";
            this.buttonPanRight.ImageSize = new System.Drawing.Size( 0, 0 );
            this.buttonPanRight.Name = "buttonPanRight";
            this.buttonPanRight.OverlayImage = null;
            this.buttonPanRight.RadioButton = false;
            this.buttonPanRight.ReceiveMouseEvents = true;
            this.buttonPanRight.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPanRight.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonPanRight.Theme = this.theme1;
            this.buttonPanRight.MouseLeave += new System.EventHandler( this.event_MouseInOut );
            this.buttonPanRight.MouseMove += new System.Windows.Forms.MouseEventHandler( this.event_MouseMove );
            this.buttonPanRight.MouseDown += new System.Windows.Forms.MouseEventHandler( this.buttonPanRight_MouseDown );
            this.buttonPanRight.MouseUp += new System.Windows.Forms.MouseEventHandler( this.buttonPanRight_MouseUp );
            this.buttonPanRight.MouseEnter += new System.EventHandler( this.event_MouseInOut );
            // 
            // timerScroll
            // 
            this.timerScroll.Tick += new System.EventHandler( this.timerScroll_Tick );
            // 
            // buttonPanUp
            // 
            this.buttonPanUp.Checked = false;
            this.buttonPanUp.CheckOnClick = false;
            this.buttonPanUp.CornerSize = new System.Drawing.Size( 0, 0 );
            this.buttonPanUp.CustomCornerSize = false;
            this.buttonPanUp.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources( this.buttonPanUp, "buttonPanUp" );
            this.buttonPanUp.ForeColor = System.Drawing.Color.White;
            this.buttonPanUp.Image = global::VReveal.Properties.Resources.arrow_pan_up;
            this.buttonPanUp.ImageDown = global::VReveal.Properties.Resources.arrow_pan_up;
            this.buttonPanUp.ImageOver = global::VReveal.Properties.Resources.arrow_pan_up;
            this.buttonPanUp.ImageSet = "button_pan_up";
            this.buttonPanUp.ImageSize = new System.Drawing.Size( 0, 0 );
            this.buttonPanUp.Name = "buttonPanUp";
            this.buttonPanUp.OverlayImage = null;
            this.buttonPanUp.RadioButton = false;
            this.buttonPanUp.ReceiveMouseEvents = true;
            this.buttonPanUp.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPanUp.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonPanUp.Theme = this.theme1;
            this.buttonPanUp.MouseLeave += new System.EventHandler( this.event_MouseInOut );
            this.buttonPanUp.MouseMove += new System.Windows.Forms.MouseEventHandler( this.event_MouseMove );
            this.buttonPanUp.MouseDown += new System.Windows.Forms.MouseEventHandler( this.buttonPanUp_MouseDown );
            this.buttonPanUp.MouseUp += new System.Windows.Forms.MouseEventHandler( this.buttonPanUp_MouseUp );
            this.buttonPanUp.MouseEnter += new System.EventHandler( this.event_MouseInOut );
            // 
            // buttonPanDown
            // 
            this.buttonPanDown.Checked = false;
            this.buttonPanDown.CheckOnClick = false;
            this.buttonPanDown.CornerSize = new System.Drawing.Size( 0, 0 );
            this.buttonPanDown.CustomCornerSize = false;
            this.buttonPanDown.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources( this.buttonPanDown, "buttonPanDown" );
            this.buttonPanDown.ForeColor = System.Drawing.Color.White;
            this.buttonPanDown.Image = global::VReveal.Properties.Resources.arrow_pan_down;
            this.buttonPanDown.ImageDown = global::VReveal.Properties.Resources.arrow_pan_down;
            this.buttonPanDown.ImageOver = global::VReveal.Properties.Resources.arrow_pan_down;
            this.buttonPanDown.ImageSet = "button_pan_down";
            this.buttonPanDown.ImageSize = new System.Drawing.Size( 0, 0 );
            this.buttonPanDown.Name = "buttonPanDown";
            this.buttonPanDown.OverlayImage = null;
            this.buttonPanDown.RadioButton = false;
            this.buttonPanDown.ReceiveMouseEvents = true;
            this.buttonPanDown.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPanDown.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonPanDown.Theme = this.theme1;
            this.buttonPanDown.MouseLeave += new System.EventHandler( this.event_MouseInOut );
            this.buttonPanDown.MouseMove += new System.Windows.Forms.MouseEventHandler( this.event_MouseMove );
            this.buttonPanDown.MouseDown += new System.Windows.Forms.MouseEventHandler( this.buttonPanDown_MouseDown );
            this.buttonPanDown.MouseUp += new System.Windows.Forms.MouseEventHandler( this.buttonPanDown_MouseUp );
            this.buttonPanDown.MouseEnter += new System.EventHandler( this.event_MouseInOut );
            // 
            // PanoramaDecorator
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.buttonPanUp );
            this.Controls.Add( this.buttonPanDown );
            this.Controls.Add( this.buttonPanRight );
            this.Controls.Add( this.buttonPanLeft );
            this.Controls.Add( this.panelPanoramaInstruction );
            this.Name = "PanoramaDecorator";
            this.Selectable = true;
            this.ResumeLayout( false );
        }
    }
}
