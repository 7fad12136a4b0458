/*
 * Builds and drives an overlay around a video player: an info strip (file name, date, resolution,
 * frame rate, GPU state), short-lived zoom, Esc, original/enhanced and warning notices, a loading
 * animation, and full-screen and panorama save/exit buttons. The constructor only subscribes to
 * player events. The first PlayerShown builds the controls and timers, and from then on a non-null
 * panelInfo tells every handler the overlay exists. Layout changes and a 500 ms timer refresh text
 * and positions. Notices appear at Opacity 220 and are cleared by one-shot timers, and button
 * clicks are re-raised as the public events.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using TalvaTia;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;
using ElapsedEventHandler = System.Timers.ElapsedEventHandler;
using DrareLio.Controls;
using DrareLio.Properties;

namespace DrareLio {
  [Serializable]
  public class CarmelPlayerDecorator {
    /// <summary>
    /// Raised after the full-screen button is clicked, with the button's own sender and arguments.
    /// </summary>
    public event EventHandler ButtonFullScreenClick;
    public event EventHandler ButtonPanoramaSaveClick;
    public event EventHandler ButtonPanoramaExitClick;
    /// <summary>
    /// Created lazily by InitializeTransparentControls on first show, so it is null until then;
    /// callers outside must allow for that.
    /// </summary>
    public CarmelTransparentButton buttonFullScreen;
    public CarmelTransparentButton buttonPanoramaSave;
    public CarmelTransparentButton buttonPanoramaExit;
    public CarmelTransparentAnimation animPreloader;
    public CarmelTransparentPanel panelInfo;
    private CarmelTransparentPanel panelZoom;
    private CarmelTransparentPanel panelWarning;
    private CarmelTransparentPanel panelLimited;
    private CarmelTransparentPanel panelEsc;
    private CarmelTransparentPanel panelOriginal;
    private CarmelTransparentPanel panelEnhanced;
    private CarmelTransparentPanel panelPanoramaInstruction;
    private Timer timerFramerate;
    private Timer timerZoom;
    private Timer timerPressEsc;
    private Timer timerOrigEnh;
    /// <summary>
    /// The player inside _fixPlayer; all event subscriptions and most measurements go through its
    /// HostControl.
    /// </summary>
    private DraneNia.Player.Player _player;
    private FixPlayer _fixPlayer;
    /// <summary>
    /// Form given to every info panel as Owner in SetOwner.
    /// </summary>
    private Form _owner;
    /// <summary>
    /// Last positive real frame rate read while playing; it stays at that value while playback is
    /// paused or stopped.
    /// </summary>
    private double prevRealFramerate = 0;
    /// <summary>
    /// Recomputed on each UpdateInfoDisplay call: true only when a video is opened and the source
    /// is not a panorama.
    /// </summary>
    private bool showFramerate = true;

    /// <summary>
    /// Only stores references and hooks player events; no controls or timers exist until the first
    /// PlayerShown.
    /// </summary>
    public CarmelPlayerDecorator(FixPlayer fixPlayer, Form owner) {
      this._player = fixPlayer.player;
      this._fixPlayer = fixPlayer;
      this._owner = owner;
      this._player.ZoomChanged += new EventHandler(player_ZoomChanged);
      this._player.HostControl.Layout += new LayoutEventHandler(player_Layout);
      this._player.CompareModeChanged += new EventHandler(player_CompareModeChanged);
      this._player.PlayerShown += new EventHandler(player_PlayerShown);
      this._player.PlayerHidden += new EventHandler(player_PlayerHidden);
    }

    /// <summary>
    /// Fades the info panels out whenever the player is hidden; Hide itself does nothing before the
    /// panels exist.
    /// </summary>
    private void player_PlayerHidden(object sender, EventArgs e) {
      Hide();
    }

    // encapsulated Show()
    private void player_PlayerShown(object sender, EventArgs e) {
      if (panelInfo == null) {
        CreateInfoPanels();
        CreateTimers();
        SetOwner(_owner);
      }
      Show();
    }

    private void player_CompareModeChanged(object sender, EventArgs e) {
      // Leaving compare mode needs no action here; the original/enhanced labels are cleared by
      // timerOrigEnh.
      if (panelInfo == null) return;
      if (_player.CompareMode) {
        ShowOrigEnhPanels();
      }
    }

    /// <summary>
    /// Recomputes the info text first, because PositionInfoPanels centres panelInfo using the width
    /// that UpdateInfoDisplay sets.
    /// </summary>
    private void player_Layout(object sender, LayoutEventArgs e) {
      if (panelInfo == null) return;

      UpdateInfoDisplay();
      PositionInfoPanels();
    }

    /// <summary>
    /// The zoom notice stays visible until timerZoom fires 2 seconds after being enabled.
    /// </summary>
    private void player_ZoomChanged(object sender, EventArgs e) {
      if (panelInfo == null) return;

      //show zoom percent
      string zoomString = Localization.useString("strLocZoomTo");
      // Zoom is truncated to a whole percent with at least two digits, e.g. Zoom 1.5 gives "150%",
      // 0.999 gives "99%" and 0.05 gives "05%".
      panelZoom.Text = zoomString + String.Format("{0:00}%", (int)(_player.Zoom * 100));
      panelZoom.FadeOpacity = true;
      panelZoom.Opacity = 220;
      timerZoom.Enabled = true;
    }

    /// <summary>
    /// Show info panels when video is on and not show if not.
    /// </summary>
    public void Show() {
      // Nothing is shown unless a video is opened or the frame is locked, so the overlay can still
      // show over a locked frame with no file open.
      if (!_player.Opened && !_player.LockFrame) return;

      // update info strings
      UpdateInfoDisplay();
      // resize info panels
      ResizeInfoPanels();
      // Runs after ResizeInfoPanels, which ends by repositioning everything, so panels appear at
      // their final size and place.
      ShowInfoPanels();
    }

    /// <summary>
    /// Clears only panelInfo, panelZoom, panelWarning, panelLimited and panelPanoramaInstruction;
    /// the Esc, original and enhanced panels and the buttons are left as they are.
    /// </summary>
    public void Hide() {
      if (panelInfo != null) {
        // FadeOpacity is switched off while Opacity drops to 0 and switched back on afterwards, so
        // the next opacity change runs with it on again.
        panelInfo.FadeOpacity = false;
        panelZoom.FadeOpacity = false;
        panelWarning.FadeOpacity = false;
        panelLimited.FadeOpacity = false;
        panelPanoramaInstruction.FadeOpacity = false;

        panelInfo.Opacity = 0;
        panelZoom.Opacity = 0;
        panelWarning.Opacity = 0;
        panelLimited.Opacity = 0;
        panelPanoramaInstruction.Opacity = 0;

        panelInfo.FadeOpacity = true;
        panelZoom.FadeOpacity = true;
        panelWarning.FadeOpacity = true;
        panelLimited.FadeOpacity = true;
        panelPanoramaInstruction.FadeOpacity = true;
      }
    }

    /// <summary>
    /// Every timer uses the host control as SynchronizingObject, so Elapsed runs on that control's
    /// UI thread and handlers may touch controls directly.
    /// </summary>
    private void CreateTimers() {
      timerFramerate = new System.Timers.Timer();
      timerZoom = new System.Timers.Timer();
      timerPressEsc = new System.Timers.Timer();
      timerOrigEnh = new System.Timers.Timer();

      // Only the framerate timer starts at once; the others stay disabled until a notice enables
      // them. Their handlers disable them again, which makes each one fire once per showing.
      timerFramerate.Enabled = true;
      timerFramerate.SynchronizingObject = _player.HostControl;
      timerFramerate.Interval = 500;
      timerFramerate.Elapsed += new ElapsedEventHandler(timerFramerate_Elapsed);
      timerZoom.Interval = 2000;
      timerZoom.SynchronizingObject = _player.HostControl;
      timerZoom.Elapsed += new ElapsedEventHandler(timerZoom_Elapsed);
      timerPressEsc.Interval = 1000;
      timerPressEsc.SynchronizingObject = _player.HostControl;
      timerPressEsc.Elapsed += new ElapsedEventHandler(timerPressEsc_Elapsed);
      timerOrigEnh.Interval = 1000;
      timerOrigEnh.SynchronizingObject = _player.HostControl;
      timerOrigEnh.Elapsed += new ElapsedEventHandler(timerOrigEnh_Elapsed);
    }

    /// <summary>
    /// Creates the three buttons and the preloader, placed in screen coordinates from _fixPlayer's
    /// position, then binds the full-screen button to the menu action. It must run before anything
    /// reads buttonFullScreen.
    /// </summary>
    private void InitializeTransparentControls() {
      buttonFullScreen = new CarmelTransparentButton();
      buttonPanoramaSave = new CarmelTransparentButton();
      buttonPanoramaExit = new CarmelTransparentButton();

      ((CarmelTransparentPanel) buttonFullScreen).Opacity = 220;

      #region CarmelTransparentButton
      buttonFullScreen.Image = null;
      buttonFullScreen.ImageAlign = ContentAlignment.MiddleCenter;
      buttonFullScreen.ImageDisabled = null;
      buttonFullScreen.ImageDown = null;
      buttonFullScreen.ImageIcon = Properties.Resources.fullscreen_icon;
      buttonFullScreen.ImageIconDisabled = Properties.Resources.fullscreen_icon_disabled;
      buttonFullScreen.ImageIconDown = Properties.Resources.fullscreen_icon;
      buttonFullScreen.ImageIconDownOver = Properties.Resources.fullscreen_icon;
      buttonFullScreen.ImageIconOver = Properties.Resources.fullscreen_icon;
      buttonFullScreen.ImageIconPosition = new Point(-1, -1);
      buttonFullScreen.ImageOver = null;
      buttonFullScreen.Name = "buttonFullScreen";
      buttonFullScreen.PreRendered = false;
      buttonFullScreen.RenderButtonOnTextChange = true;
      buttonFullScreen.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.BottomLeft;
      buttonFullScreen.TabStop = false;
      buttonFullScreen.TextAlign = ContentAlignment.MiddleCenter;
      string toolTipFullScreen = Localization.useString("strLocFullScreen");
      buttonFullScreen.ToolTip = toolTipFullScreen;
      buttonFullScreen.Click += new EventHandler(buttonFullScreen_Click);
      #endregion CarmelTransparentButton
      buttonFullScreen.Owner = _fixPlayer;
      // Initial spot is 16 px below the player's top and one button width (48 px) from its right
      // edge; PositionTransparentControls later uses 8 px more right margin.
      buttonFullScreen.Top = _fixPlayer.PointToScreen(_fixPlayer.Location).Y + 16;
      buttonFullScreen.Left = _fixPlayer.PointToScreen(_fixPlayer.Location).X + (_fixPlayer.Width - 48);
      buttonFullScreen.Size = new System.Drawing.Size(48, 32);
      buttonFullScreen.Visible = true;

      // The panorama buttons start at Opacity 0 and are shown only by ShowPanoramaControls when
      // the source is a panorama.
      buttonPanoramaSave.Opacity = 0;
      buttonPanoramaSave.Image = null;
      buttonPanoramaSave.ImageAlign = ContentAlignment.MiddleCenter;
      buttonPanoramaSave.ImageDisabled = null;
      buttonPanoramaSave.ImageDown = null;
      buttonPanoramaSave.ImageIcon = Properties.Resources.save_icon;
      buttonPanoramaSave.ImageIconDisabled = Properties.Resources.save_icon_disabled;
      buttonPanoramaSave.ImageIconDown = Properties.Resources.save_icon;
      buttonPanoramaSave.ImageIconDownOver = Properties.Resources.save_icon;
      buttonPanoramaSave.ImageIconOver = Properties.Resources.save_icon;
      buttonPanoramaSave.ImageIconPosition = new Point(0, 0);
      buttonPanoramaSave.ImageOver = null;
      buttonPanoramaSave.Name = "buttonPanoramaSave";
      buttonPanoramaSave.PreRendered = false;
      buttonPanoramaSave.ButtonSkinWidth = -1;
      buttonPanoramaSave.ButtonSkinHeight = 43;
      buttonPanoramaSave.RenderButtonOnTextChange = true;
      buttonPanoramaSave.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Fixed;
      buttonPanoramaSave.TabStop = false;
      buttonPanoramaSave.TextAlign = ContentAlignment.MiddleLeft;
      buttonPanoramaSave.TextLeftOffset = 48;
      buttonPanoramaSave.TextTopOffset = -4;
      string toolTipPanoramaSave = Localization.useString("strLocPanoramaSave");
      buttonPanoramaSave.Text = toolTipPanoramaSave;
      buttonPanoramaSave.Click += new EventHandler(buttonPanoramaSave_Click);
      #region Copy from buttonFullScreen
      buttonPanoramaSave.Owner = _fixPlayer;
      // Top and Left here read the button's Height and Width before the Size below is assigned;
      // PositionTransparentControls recomputes both from the final size.
      buttonPanoramaSave.Top = _fixPlayer.PointToScreen(_fixPlayer.Location).Y + _fixPlayer.Height - buttonPanoramaSave.Height - 16;
      buttonPanoramaSave.Left = _fixPlayer.PointToScreen(_fixPlayer.Location).X + _fixPlayer.Width - buttonPanoramaSave.Width - 56;
      buttonPanoramaSave.Size = new System.Drawing.Size(48, 43);
      #endregion Copy from buttonFullScreen
      buttonPanoramaSave.RenderButton();
      buttonPanoramaSave.Visible = true;

      buttonPanoramaExit.Opacity = 0;
      buttonPanoramaExit.Image = null;
      buttonPanoramaExit.ImageAlign = ContentAlignment.MiddleCenter;
      buttonPanoramaExit.ImageDisabled = null;
      buttonPanoramaExit.ImageDown = null;
      buttonPanoramaExit.ImageIcon = Properties.Resources.close_icon;
      buttonPanoramaExit.ImageIconDisabled = Properties.Resources.close_icon_disabled;
      buttonPanoramaExit.ImageIconDown = Properties.Resources.close_icon;
      buttonPanoramaExit.ImageIconDownOver = Properties.Resources.close_icon;
      buttonPanoramaExit.ImageIconOver = Properties.Resources.close_icon;
      buttonPanoramaExit.ImageIconPosition = new Point(0, 0);
      buttonPanoramaExit.ImageOver = null;
      buttonPanoramaExit.Name = "buttonPanoramaExit";
      buttonPanoramaExit.PreRendered = false;
      buttonPanoramaExit.ButtonSkinWidth = -1;
      buttonPanoramaExit.ButtonSkinHeight = 43;
      buttonPanoramaExit.RenderButtonOnTextChange = true;
      buttonPanoramaExit.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Fixed;
      buttonPanoramaExit.TabStop = false;
      buttonPanoramaExit.TextAlign = ContentAlignment.MiddleLeft;
      buttonPanoramaExit.TextLeftOffset = 48;
      buttonPanoramaExit.TextTopOffset = -4;
      string toolTipPanoramaExit = Localization.useString("strLocPanoramaExit");
      buttonPanoramaExit.Text = toolTipPanoramaExit;
      buttonPanoramaExit.Click += new EventHandler(buttonPanoramaExit_Click);
      #region Copy from buttonFullScreen
      buttonPanoramaExit.Owner = _fixPlayer;
      buttonPanoramaExit.Top = _fixPlayer.PointToScreen(_fixPlayer.Location).Y + _fixPlayer.Height - buttonPanoramaSave.Height - 16;
      buttonPanoramaExit.Left = _fixPlayer.PointToScreen(_fixPlayer.Location).X + _fixPlayer.Width - 48;
      buttonPanoramaExit.Size = new System.Drawing.Size(48, 43);
      #endregion Copy from buttonFullScreen
      buttonPanoramaExit.RenderButton();
      buttonPanoramaExit.Visible = true;

      // The preloader has 24 frames. Its size is taken from the first frame, and it is started at
      // once but kept at Opacity 0 until ShowAnimPreloader.
      animPreloader = new CarmelTransparentAnimation();
      animPreloader.MinimumSize = new System.Drawing.Size(20, 20);
      animPreloader.Name = "animPreloader";
      animPreloader.Owner = _fixPlayer;

      animPreloader.Images = new ArrayList();
      animPreloader.Images.Add(Properties.Resources.preloader_01);
      animPreloader.Images.Add(Properties.Resources.preloader_02);
      animPreloader.Images.Add(Properties.Resources.preloader_03);
      animPreloader.Images.Add(Properties.Resources.preloader_04);
      animPreloader.Images.Add(Properties.Resources.preloader_05);
      animPreloader.Images.Add(Properties.Resources.preloader_06);
      animPreloader.Images.Add(Properties.Resources.preloader_07);
      animPreloader.Images.Add(Properties.Resources.preloader_08);
      animPreloader.Images.Add(Properties.Resources.preloader_09);
      animPreloader.Images.Add(Properties.Resources.preloader_10);
      animPreloader.Images.Add(Properties.Resources.preloader_11);
      animPreloader.Images.Add(Properties.Resources.preloader_12);
      animPreloader.Images.Add(Properties.Resources.preloader_13);
      animPreloader.Images.Add(Properties.Resources.preloader_14);
      animPreloader.Images.Add(Properties.Resources.preloader_15);
      animPreloader.Images.Add(Properties.Resources.preloader_16);
      animPreloader.Images.Add(Properties.Resources.preloader_17);
      animPreloader.Images.Add(Properties.Resources.preloader_18);
      animPreloader.Images.Add(Properties.Resources.preloader_19);
      animPreloader.Images.Add(Properties.Resources.preloader_20);
      animPreloader.Images.Add(Properties.Resources.preloader_21);
      animPreloader.Images.Add(Properties.Resources.preloader_22);
      animPreloader.Images.Add(Properties.Resources.preloader_23);
      animPreloader.Images.Add(Properties.Resources.preloader_24);
      animPreloader.BackgroundImage = animPreloader.Images[0] as Image;
      animPreloader.Size = animPreloader.BackgroundImage.Size;
      animPreloader.Opacity = 0;
      animPreloader.FadeOpacity = false;
      animPreloader.Visible = true;
      animPreloader.Start();

      // Needs buttonFullScreen to exist already; EnableActions is called after the action is
      // assigned.
      _fixPlayer.actionFullScreen = new ActionItem(_fixPlayer.fullScreenToolStripMenuItem, buttonFullScreen);
      _fixPlayer.EnableActions();
    }

    /// <summary>
    /// The warning text is two localized lines joined by CRLF, which ResizeWarningPanel measures
    /// line by line.
    /// </summary>
    private void CreateInfoPanels() {
      InitializeTransparentControls();

      // Info panels
      panelInfo = new CarmelTransparentPanel();
      panelInfo.MinimumSize = new System.Drawing.Size(0, 20);
      panelInfo.Name = "panelInfo";
      panelInfo.Opacity = 0;
      panelInfo.FadeOpacity = true;
      panelInfo.Visible = true;
      panelInfo.Font = _player.HostControl.Font;
      panelInfo.ForeColor = _player.HostControl.ForeColor;

      panelZoom = new CarmelTransparentPanel();
      panelZoom.MinimumSize = new System.Drawing.Size(0, 20);
      panelZoom.Name = "panelZoom";
      panelZoom.Opacity = 0;
      panelZoom.FadeOpacity = true;
      // Placeholder text only; player_ZoomChanged replaces it with the real percentage.
      panelZoom.Text = "100%";
      panelZoom.Font = _player.HostControl.Font;
      panelZoom.ForeColor = _player.HostControl.ForeColor;

      // Localization
      string warning1 = Localization.useString("strLocWarning1");
      string warning2 = Localization.useString("strLocWarning2");
      string warning = warning1 + "\r\n" + warning2;
      string limited = Localization.useString("strLocLimited");
      string press_Esc = Localization.useString("strLocPressEsc");
      string original_flash = Localization.useString("strLocOriginalFlash");
      string enhanced_flash = Localization.useString("strLocEnhancedFlash");
      string panorama_instruction = Localization.useString("strLocPanoramaInstruction");

      panelWarning = new CarmelTransparentPanel();
      panelWarning.Name = "panelWarning";
      panelWarning.Text = warning;
      panelWarning.Opacity = 0;
      panelWarning.FadeOpacity = true;
      // Warning and limited notices use an 8.25 pt font in the host's family and style, and the
      // Esc notice uses 12 pt; the other panels reuse the host font.
      panelWarning.Font = new System.Drawing.Font(_player.HostControl.Font.FontFamily, 8.25f, _player.HostControl.Font.Style);
      panelWarning.ForeColor = _player.HostControl.ForeColor;

      panelLimited = new CarmelTransparentPanel();
      panelLimited.Name = "panelLimited";
      panelLimited.Text = limited;
      panelLimited.Opacity = 0;
      panelLimited.FadeOpacity = true;
      panelLimited.Font = new System.Drawing.Font(_player.HostControl.Font.FontFamily, 8.25f, _player.HostControl.Font.Style);
      panelLimited.ForeColor = _player.HostControl.ForeColor;

      panelEsc = new CarmelTransparentPanel();
      panelEsc.Name = "panelEsc";
      panelEsc.Text = press_Esc;
      panelEsc.Opacity = 0;
      panelEsc.FadeOpacity = true;
      panelEsc.Font = new System.Drawing.Font(_player.HostControl.Font.FontFamily, 12f, _player.HostControl.Font.Style);
      panelEsc.ForeColor = _player.HostControl.ForeColor;

      panelOriginal = new CarmelTransparentPanel();
      panelOriginal.Name = "panelOriginal";
      panelOriginal.Text = original_flash;
      panelOriginal.Opacity = 0;
      panelOriginal.FadeOpacity = true;
      panelOriginal.Font = _player.HostControl.Font;
      panelOriginal.ForeColor = _player.HostControl.ForeColor;

      panelEnhanced = new CarmelTransparentPanel();
      panelEnhanced.Name = "panelEnhanced";
      panelEnhanced.Text = enhanced_flash;
      panelEnhanced.Opacity = 0;
      panelEnhanced.FadeOpacity = true;
      panelEnhanced.Font = _player.HostControl.Font;
      panelEnhanced.ForeColor = _player.HostControl.ForeColor;

      panelPanoramaInstruction = new CarmelTransparentPanel();
      panelPanoramaInstruction.Name = "panelPanoramaInstruction";
      panelPanoramaInstruction.Text = panorama_instruction;
      panelPanoramaInstruction.Opacity = 0;
      panelPanoramaInstruction.FadeOpacity = true;
      panelPanoramaInstruction.Font = _player.HostControl.Font;
      panelPanoramaInstruction.ForeColor = _player.HostControl.ForeColor;

      // Make panels visible for proper size calculation.
      panelInfo.Visible = true;
      panelZoom.Visible = true;
      panelWarning.Visible = true;
      panelLimited.Visible = true;
      panelEsc.Visible = true;
      panelOriginal.Visible = true;
      panelEnhanced.Visible = true;
      panelPanoramaInstruction.Visible = true;
    }

    /// <summary>
    /// Called once, after CreateInfoPanels; all eight info panels get the same owner form.
    /// </summary>
    private void SetOwner(Form owner) {
      panelInfo.Owner = owner;
      panelZoom.Owner = owner;
      panelWarning.Owner = owner;
      panelLimited.Owner = owner;
      panelEsc.Owner = owner;
      panelOriginal.Owner = owner;
      panelEnhanced.Owner = owner;
      panelPanoramaInstruction.Owner = owner;
    }

    /// <summary>
    /// The original label sits 16 px from the host's bottom-left corner and the enhanced label 16
    /// px from its bottom-right, converted to screen coordinates. Their opacity is raised before
    /// Show so UpdateInfoDisplay counts their widths in widthOverlay and shortens the info text.
    /// </summary>
    private void ShowOrigEnhPanels() {
      panelOriginal.Location = _player.HostControl.PointToScreen(
          new Point(16, _player.HostControl.Height - panelOriginal.Height - 16));
      panelOriginal.Opacity = 220;
      panelEnhanced.Location = _player.HostControl.PointToScreen(
          new Point(_player.HostControl.Width - panelEnhanced.Width - 16,
              _player.HostControl.Height - panelEnhanced.Height - 16));
      panelEnhanced.Opacity = 220;
      Show();
      // After 1 second timerOrigEnh_Elapsed hides both labels again.
      timerOrigEnh.Enabled = true;
    }

    private void ShowInfoPanels() {
      panelInfo.Opacity = 220;
      // The limited notice appears only for an opened video whose height FixConfig.AllowEnhance
      // rejects; with nothing opened it is hidden.
      if (_player.Opened && !FixConfig.AllowEnhance(_player.MediaInfo.Video.Height)) {
        panelLimited.Opacity = 220;
      }
      else {
        panelLimited.Opacity = 0;
      }
      if (_fixPlayer.VideoSourceType == SourceType.Panorama) {
        panelPanoramaInstruction.Opacity = 220;
      }
      else {
        panelPanoramaInstruction.Opacity = 0;
      }
    }

    /// <summary>
    /// Does nothing before the buttons exist. Outside panorama mode the button is hidden with
    /// fading off and repainted at once.
    /// </summary>
    private void ShowPanoramaExit() {
      if (buttonPanoramaExit == null) return;

      if (_fixPlayer.VideoSourceType == SourceType.Panorama) {
        buttonPanoramaExit.FadeOpacity = true;
        buttonPanoramaExit.Opacity = 220;
      }
      else {
        buttonPanoramaExit.FadeOpacity = false;
        buttonPanoramaExit.Opacity = 0;
        buttonPanoramaExit.Refresh();
      }
    }

    private void ShowPanoramaSave() {
      if (buttonPanoramaSave == null) return;

      if (_fixPlayer.VideoSourceType == SourceType.Panorama) {
        buttonPanoramaSave.FadeOpacity = true;
        buttonPanoramaSave.Opacity = 220;
      }
      else {
        buttonPanoramaSave.FadeOpacity = false;
        buttonPanoramaSave.Opacity = 0;
        buttonPanoramaSave.Refresh();
      }
    }

    /// <summary>
    /// Save and exit buttons follow the same rule: shown at 220 only when the source is a panorama,
    /// otherwise hidden.
    /// </summary>
    public void ShowPanoramaControls() {
      ShowPanoramaSave();
      ShowPanoramaExit();
    }

    /// <summary>
    /// Hides both panorama buttons regardless of source type, each guarded against not yet being
    /// created.
    /// </summary>
    public void HidePanoramaControls() {
      if (buttonPanoramaSave != null) {
        buttonPanoramaSave.FadeOpacity = false;
        buttonPanoramaSave.Opacity = 0;
        buttonPanoramaSave.Refresh();
      }
      if (buttonPanoramaExit != null) {
        buttonPanoramaExit.FadeOpacity = false;
        buttonPanoramaExit.Opacity = 0;
        buttonPanoramaExit.Refresh();
      }
    }

    /// <summary>
    /// The decorator owns each panel background it renders: the old bitmap is disposed before the
    /// new rendering replaces it, so repeated resizes do not keep old bitmaps alive.
    /// </summary>
    private void DrawPanelBackImage(Control panel) {
      if (panel.BackgroundImage != null) {
        Bitmap preBack = (Bitmap)panel.BackgroundImage;
        preBack.Dispose();
      }
      panel.BackgroundImage = CarmelSkinRenderer.RenderPanel(panel);
    }

    /// <summary>
    /// The full-screen button is placed 16 px from the top and 56 px (48 plus 8) from the right.
    /// The panorama buttons are centred as one group along the host's bottom edge.
    /// </summary>
    public void PositionTransparentControls() {
      if (buttonFullScreen != null) {
        buttonFullScreen.Top = _fixPlayer.PointToScreen(_fixPlayer.Location).Y + 16;
        buttonFullScreen.Left = _fixPlayer.PointToScreen(_fixPlayer.Location).X + (_fixPlayer.Width - 48 - 8);
      }

      if (buttonPanoramaSave == null && buttonPanoramaExit == null) return;

      Point tlPlayer = _player.HostControl.PointToScreen(_player.HostControl.Location);
      // The 8 px gap counts only when both buttons exist. With both 48 px wide the group is 104
      // px; on a 640 px host it starts at (640 - 104) / 2 = 268, Save at 268 and Exit at 268 + 104
      // - 48 = 324.
      int totalButtonWidth = (buttonPanoramaSave == null || buttonPanoramaExit == null) ? 0 : 8;
      if (buttonPanoramaSave != null) totalButtonWidth += buttonPanoramaSave.Width;
      if (buttonPanoramaExit != null) totalButtonWidth += buttonPanoramaExit.Width;
      int buttonHeight = (buttonPanoramaSave != null) ? buttonPanoramaSave.Height :
          ((buttonPanoramaExit != null) ? buttonPanoramaExit.Height : 0);
      Point buttonPosition = new Point(tlPlayer.X +
          ((_player.HostControl.Width - totalButtonWidth) / 2),
          tlPlayer.Y + _player.HostControl.Height - buttonHeight);
      if (buttonPanoramaSave != null) {
        buttonPanoramaSave.Top = buttonPosition.Y;
        buttonPanoramaSave.Left = buttonPosition.X;
      }
      if (buttonPanoramaExit != null) {
        buttonPanoramaExit.Top = buttonPosition.Y;
        buttonPanoramaExit.Left = buttonPosition.X + totalButtonWidth - buttonPanoramaExit.Width;
      }
    }

    /// <summary>
    /// Buttons are positioned even before the info panels exist; the panels themselves need
    /// panelInfo.
    /// </summary>
    public void PositionInfoPanels() {
      PositionTransparentControls();

      if (panelInfo == null) return;

      // In panorama mode the info strip is lifted by the button height (43 px as created) so it
      // sits above the save/exit buttons.
      int bottomOffset = 0;
      if (_fixPlayer.VideoSourceType == SourceType.Panorama) {
        bottomOffset = (buttonPanoramaSave != null) ? buttonPanoramaSave.Height :
            ((buttonPanoramaExit != null) ? buttonPanoramaExit.Height : 0);
      }

      Point tlPlayer = _player.HostControl.PointToScreen(_player.HostControl.Location);
      Point positionInfo = new Point(
          tlPlayer.X + (_player.HostControl.Width / 2) - (panelInfo.Width / 2),
          tlPlayer.Y + _player.HostControl.Height - panelInfo.Height - bottomOffset - 16);
      // Each Location is compared first so unchanged panels are not moved on every 500 ms tick.
      if (positionInfo != panelInfo.Location) {
        panelInfo.Location = positionInfo;
      }
      Point positionZoom = new Point(tlPlayer.X + 16, tlPlayer.Y + 16);
      if (panelZoom.Location != positionZoom) {
        panelZoom.Location = positionZoom;
      }
      Point positionWarning;
      // If the warning would not fit between two zoom-panel widths plus 16 px, it drops from 16 to
      // 56 px below the top to clear the zoom notice. For example, a warning of 300 px with a zoom
      // panel of 100 px needs 516 px, so on a 480 px host it moves down.
      if (panelWarning.Width + 2*panelZoom.Width+16 > _player.HostControl.Width)
        positionWarning = new Point( tlPlayer.X +_player.HostControl.Width /2 - panelWarning.Width /2, tlPlayer.Y +56 );
      else
        positionWarning = new Point( tlPlayer.X +_player.HostControl.Width /2 - panelWarning.Width /2, tlPlayer.Y +16 );
      if (panelWarning.Location != positionWarning) {
        panelWarning.Location = positionWarning;
      }
      Point positionPanoramaInstruction;
      if (panelPanoramaInstruction.Width + 2 * panelZoom.Width + 16 > _player.HostControl.Width)
        positionPanoramaInstruction = new Point(tlPlayer.X + _player.HostControl.Width / 2 -
            panelPanoramaInstruction.Width / 2, tlPlayer.Y + 56);
      else
        positionPanoramaInstruction = new Point(tlPlayer.X + _player.HostControl.Width / 2 -
            panelPanoramaInstruction.Width / 2, tlPlayer.Y + 16);
      if (panelPanoramaInstruction.Location != positionPanoramaInstruction)
        panelPanoramaInstruction.Location = positionPanoramaInstruction;
      Point positionLimited = new Point(
          tlPlayer.X + _player.HostControl.Width / 2 - panelLimited.Width / 2, tlPlayer.Y+16);
      if (panelLimited.Location != positionLimited) {
        panelLimited.Location = positionLimited;
      }
      // The Esc notice and the preloader are centred on the host's size but converted through
      // _fixPlayer's coordinates, not the host control's.
      int left = (_player.HostControl.Width / 2) - (panelEsc.Width / 2);
      int top = (_player.HostControl.Height / 2) - (panelEsc.Height / 2);
      panelEsc.Location = _fixPlayer.PointToScreen(new Point(left, top));

      left = _player.HostControl.Width / 2 - animPreloader.Width / 2;
      top = _player.HostControl.Height / 2 - animPreloader.Height / 2;
      animPreloader.Location = _fixPlayer.PointToScreen(new Point(left, top));
    }

    /// <summary>
    /// Widths come from measuring text with each panel's font; the fixed heights are 24 px, and
    /// panelLimited gets a fixed 280x32. Backgrounds are re-rendered after every size change.
    /// </summary>
    private void ResizeInfoPanels() {
      // Measured on the localized prefix plus " 100%", so a typical percentage fits without
      // resizing on every zoom change.
      panelZoom.Width = (int)CarmelTools.getMeasureGraphics(panelZoom).MeasureString(
          Localization.useString("strLocZoomTo") + " 100%",
          panelZoom.Font).Width;
      panelLimited.Size = new System.Drawing.Size(280, 32);
      SizeF textSize = CarmelTools.getMeasureGraphics(panelEsc).MeasureString(panelEsc.Text, panelEsc.Font);
      int pressEscTextWidth = (int)textSize.Width;
      panelEsc.Size = new System.Drawing.Size((int)pressEscTextWidth + 16, 24);
      textSize = CarmelTools.getMeasureGraphics(panelOriginal).MeasureString(panelOriginal.Text, panelOriginal.Font);
      int origOverlayTextWidth = (int)textSize.Width;
      panelOriginal.Size = new System.Drawing.Size(origOverlayTextWidth + 8, 24);
      textSize = CarmelTools.getMeasureGraphics(panelEnhanced).MeasureString(panelEnhanced.Text, panelEnhanced.Font);
      int enhOverlayTextWidth = (int)textSize.Width;
      panelEnhanced.Size = new System.Drawing.Size(enhOverlayTextWidth + 8, 24);
      int panoramaInstructionTextWidth = (int)CarmelTools.getMeasureGraphics(panelPanoramaInstruction).MeasureString(panelPanoramaInstruction.Text,
          panelPanoramaInstruction.Font).Width;
      panelPanoramaInstruction.Size = new System.Drawing.Size(panoramaInstructionTextWidth + 16, 24);
      
      DrawPanelBackImage(panelLimited);
      DrawPanelBackImage(panelZoom);
      DrawPanelBackImage(panelEsc);
      DrawPanelBackImage(panelOriginal);
      DrawPanelBackImage(panelEnhanced);
      DrawPanelBackImage(panelPanoramaInstruction);
      
      ResizeWarningPanel();
      
      // Repositions last, because centring uses the widths just set.
      PositionInfoPanels();
    }

    private void ResizeWarningPanel() {
      string warning1 = Localization.useString("strLocWarning1");
      string warning2 = Localization.useString("strLocWarning2");

      SizeF messageSize1 = CarmelTools.getMeasureGraphics(panelZoom).MeasureString(warning1, panelWarning.Font);
      SizeF messageSize2 = CarmelTools.getMeasureGraphics(panelZoom).MeasureString(warning2, panelWarning.Font);
      Size textSize = new Size((int)Math.Max(messageSize1.Width, messageSize2.Width), (int)(messageSize1.Height + messageSize2.Height));
      Size panelSize = (textSize.Width + 4 > _player.HostControl.Width - 8) ?
          new Size(_player.HostControl.Width - 8, 44) :
          new Size(textSize.Width + 4, textSize.Height + 8);
      // Only a visible warning is resized and re-rendered; a hidden one keeps its old size until
      // it is shown and this runs again.
      if (panelSize != panelWarning.Size && panelWarning.Opacity > 0) {
        panelWarning.Size = panelSize;
        DrawPanelBackImage(panelWarning);
      }
    }

    /// <summary>
    /// Builds the info strip text and width. File-derived parts come first, live playback figures
    /// replace the file frame rate, then everything is fitted into the host width and the panel is
    /// resized only when its width changes.
    /// </summary>
    private void UpdateInfoDisplay() {
      
      string videoName = "";
      string framerate = "";
      string size = "";
      string gpu = "";
      string panorama = "";
      
      showFramerate = _player.Opened &&
          !(_fixPlayer.VideoSourceType == SourceType.Panorama);
      bool isPanorama = _fixPlayer.VideoSourceType == SourceType.Panorama;
      string fileName = "";
      // A panorama takes its name from PanoramaRenderer and shows a label but no size or frame
      // rate. Otherwise an opened video shows its format name, its nominal frame rate and its
      // size.
      if (isPanorama) {
        fileName = PanoramaRenderer.Instance.OriginalVideoName;
        panorama = "     "+Localization.useString("strLocPanorama");
      }
      else if (_player.Opened) {
        fileName = _player.MediaInfo.Format.name;
        framerate = String.Format("     {0:0.0} fps", _player.MediaInfo.Video.frameRate);
        // If reading VideoSize throws, the size part is simply left empty.
        try {
          Size videoSize = _player.VideoSize;
          size = String.Format("     {0}x{1}", videoSize.Width, videoSize.Height);
        }
        catch (Exception) {
        }
      }
      //show framerate
      if (showFramerate && _player.Playing &&
          _player.Stats.RealFramerate > 0) {
        prevRealFramerate = _player.Stats.RealFramerate;
        double percent = _player.Stats.FrameratePercent;
        // The percentage is capped at 100 for display and for the warning test below.
        if (percent > 100) percent = 100;
        
        string gpuNone = Localization.useString("strLocGPUNo"); //No GPU in the system
        string gpuOn = Localization.useString("strLocGPUOn"); // grabbed available GPU
        string gpuOff = Localization.useString("strLocGPUOff"); //for non-supported Feature
        gpu = gpuNone;
        // GPU label: "none" when the CUDA device reports no memory, otherwise on or off depending
        // on _fixPlayer.UseGPU.
        if (DraneNia.Core.GPU.TotalGPUMemory(_player.CUDADeviceId) > 0) {
          if (_fixPlayer.UseGPU) gpu = gpuOn;
          else gpu = gpuOff;
        }
        // Below 5 fps one decimal is kept, otherwise the rate is truncated, e.g. 3.456 shows "3.5
        // fps" and 24.97 shows "24 fps".
        if (prevRealFramerate < 5)
          framerate = String.Format("     {0:0.0} fps [{1}%]   {2}", prevRealFramerate,
              (int)percent, gpu);
        else
          framerate = String.Format("     {0} fps [{1}%]   {2}", (int)prevRealFramerate,
              (int)percent, gpu);
        // The performance warning is shown only while the limited notice is hidden: it needs
        // filters in use and below 90% of the target rate.
        if (panelLimited.Opacity == 0) {
          panelWarning.Opacity = (percent < 90 && _fixPlayer.HasFilters) ? (byte)220 : (byte)0;
        }
      }
      //show file name, resolution, framerate
      if (_player.Opened || isPanorama) {
        DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
        // Date and time use the short "d" and "t" patterns of Program.systemCulture.
        dtfi = Program.systemCulture.DateTimeFormat;
        var dateModified = _player.DateModified;
        string date = dateModified.ToString("d", dtfi);
        string time = dateModified.ToString("t", dtfi);
        string dateAndTime = "     " + date + ", " + time;
        
        Graphics graphics = Graphics.FromHwnd(_player.HostControl.Handle);
        // Fixed sample strings reserve room for size and frame rate so the layout does not jitter
        // as values change; panoramas reserve none.
        int widthSize = isPanorama ? 0 : (int)graphics.MeasureString("   1920x1080", panelInfo.Font).Width;
        int widthFramerate = isPanorama ? 0 : (int)graphics.MeasureString("   30.0 fps [100%]   " + gpu, panelInfo.Font).Width;
        int widthDateAndTime = (int)graphics.MeasureString(dateAndTime, panelInfo.Font).Width;
        int widthPanorama = (int)graphics.MeasureString(panorama, panelInfo.Font).Width;
        int widthOverlay = 0;
        if (panelOriginal.Opacity > 0) widthOverlay += panelOriginal.Width + 16;
        if (panelEnhanced.Opacity > 0) widthOverlay += panelEnhanced.Width + 16;
        // What remains for the file name is the host width minus a 32 px margin and all reserved
        // parts. For example, 800 - 32 - 80 - 150 - 120 leaves 418 px; if the result is under 150
        // px, the date is dropped and its width is given back.
        int width = _player.HostControl.Width - 32 - widthSize -
            widthFramerate - widthDateAndTime - widthOverlay - widthPanorama;
        if (width < 150) {
          dateAndTime = ""; widthDateAndTime = 0;
          width = _player.HostControl.Width - 32 - widthSize - widthFramerate - widthOverlay -
              widthPanorama;
        }
        // Path.GetFileName can throw on a name that is not a valid path, so the unshortened name
        // is trimmed instead.
        try {
          videoName = CarmelTools.TrimStringEllipsis(Path.GetFileName(fileName),
              panelInfo, width);
        }
        catch (Exception) {
          videoName = CarmelTools.TrimStringEllipsis(fileName, panelInfo, width);
        }
        // The actual width of the trimmed name, not the budget, sets the panel width, so the strip
        // shrinks to fit short names.
        SizeF textSize = graphics.MeasureString(videoName, panelInfo.Font);
        width = (int)textSize.Width;
        graphics.Dispose();
        panelInfo.Text = videoName + dateAndTime + size + framerate + panorama;
        // draw new background only if panel width changes
        if (panelInfo.Width != width + widthDateAndTime + widthSize + widthFramerate + widthPanorama)
        {
          panelInfo.Width = width + widthDateAndTime + widthSize + widthFramerate + widthPanorama;
          DrawPanelBackImage(panelInfo);
        }
        panelInfo.Invalidate ();
        // Re-checked here because UpdateInfoDisplay may have just raised the warning's opacity.
        ResizeWarningPanel();
      }
    }

    /// <summary>
    /// Does nothing before the controls are built; centres the animation on the host size each time
    /// it is shown.
    /// </summary>
    internal void ShowAnimPreloader() {
      if (animPreloader == null) {
        return;
      }
      int left = _player.HostControl.Width / 2 - animPreloader.Width / 2;
      int top = _player.HostControl.Height / 2 - animPreloader.Height / 2;
      animPreloader.Location = _fixPlayer.PointToScreen(new Point(left, top));
      animPreloader.Opacity = 220;
    }

    internal void HideAnimPreloader() {
      if (animPreloader == null) {
        return;
      }
      animPreloader.Opacity = 0;
    }

    /// <summary>
    /// The Esc notice fades out 1 second later through timerPressEsc.
    /// </summary>
    internal void ShowFullScreenMessage() {
      panelEsc.FadeOpacity = true;
      panelEsc.Opacity = 220;
      timerPressEsc.Enabled = true;
    }

    /// <summary>
    /// Immediate hide: fading off, opacity 0 and the pending timer cancelled, so no later fade-out
    /// runs.
    /// </summary>
    internal void HideFullScreenMessage() {
      panelEsc.FadeOpacity = false;
      panelEsc.Opacity = 0;
      timerPressEsc.Enabled = false;
    }

    internal void HideZoomMessage() {
      panelZoom.FadeOpacity = false;
      panelZoom.Opacity = 0;
      timerZoom.Enabled = false;
    }

    /// <summary>
    /// Compare-mode labels vanish 1 second after ShowOrigEnhPanels; the timer disables itself so it
    /// fires once.
    /// </summary>
    private void timerOrigEnh_Elapsed(object sender, ElapsedEventArgs e) {
      panelOriginal.Opacity = 0;
      panelEnhanced.Opacity = 0;
      timerOrigEnh.Enabled = false;
    }

    private void timerPressEsc_Elapsed(object sender, ElapsedEventArgs e) {
      panelEsc.FadeOpacity = true;
      panelEsc.Opacity = 0;
      timerPressEsc.Enabled = false;
    }

    private void timerZoom_Elapsed(object sender, ElapsedEventArgs e) {
      panelZoom.FadeOpacity = true;
      panelZoom.Opacity = 0;
      timerZoom.Enabled = false;
    }

    /// <summary>
    /// Runs every 500 ms while a video is opened and refreshes only text and positions; panel sizes
    /// other than panelInfo and the warning are left alone.
    /// </summary>
    private void timerFramerate_Elapsed(object sender, ElapsedEventArgs e) {
      if (!_player.Opened) return;

      // update info strings
      UpdateInfoDisplay();
      PositionInfoPanels();
    }

    /// <summary>
    /// The button is hidden while subscribers handle the click and focus returns to the player. It
    /// is then made visible again at Opacity 0 with fading off and repainted.
    /// </summary>
    private void buttonFullScreen_Click(object sender, EventArgs e) {
      buttonFullScreen.Visible = false;
      if (ButtonFullScreenClick != null) ButtonFullScreenClick(sender, e);
      _fixPlayer.Focus();
      buttonFullScreen.FadeOpacity = false;
      buttonFullScreen.Opacity = 0;
      buttonFullScreen.Visible = true;
      buttonFullScreen.Refresh();
    }

    /// <summary>
    /// The panorama buttons only forward their clicks; saving and exiting are done by subscribers.
    /// </summary>
    private void buttonPanoramaSave_Click(object sender, EventArgs e) {
      if (ButtonPanoramaSaveClick != null) ButtonPanoramaSaveClick(sender, e);
    }

    private void buttonPanoramaExit_Click(object sender, EventArgs e) {
      if (ButtonPanoramaExitClick != null) ButtonPanoramaExitClick(sender, e);
    }
  }
}
