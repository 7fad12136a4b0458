/*
 * Shows toggle buttons for the basic video fixes, plus a fill-light slider, inside a scrollable
 * panel. The host calls Update to copy a FixConfig into the controls and Apply to write the
 * control states back into a config. User changes set the modified flag, and timerRefresh polls
 * that flag and raises SettingModified. The _updating flag keeps the changes made by Update from
 * setting that flag. Button checked, enabled and visible changes are also forwarded through their
 * own events, and the labels under the buttons are kept in step with them.
 */
using System;
using System.Windows.Forms;
using DrareLio.Properties;
using System.Drawing;
using TalvaTia;
using DrareLio.Tools;
using DraneNia.Protection.DrmUtil;
using DrareLio.Fix;
using DraneNia.Core;

namespace DrareLio
{
    public partial class FixSettingsBasic : UserControl
    {
        /// <summary>
        /// Raised from the timer tick rather than from each change handler. Several changes made
        /// within one tick interval (100 ms by default for a WinForms Timer, since no Interval is
        /// set) produce a single event.
        /// </summary>
        public event EventHandler SettingModified;
        public event EventHandler BasicFilterCheckedChanged;
        public event EventHandler BasicFilterEnabledChanged;
        public event EventHandler BasicFilterVisibleChanged;
        public event EventHandler GoToEffectsClick;

        /// <summary>
        /// Drawn over the top-left corner of buttonClean when running as a trial version.
        /// </summary>
        private System.Drawing.Image imagePremiumRibbon = null;

        /// <summary>
        /// True only while Update runs; it freezes the modified flag.
        /// </summary>
        private bool _updating = false;

        private bool _modified = false;
        /// <summary>
        /// The setter is ignored while _updating is true, so checked-changed handlers triggered by
        /// Update leave the flag as it was. Those handlers still raise BasicFilterCheckedChanged
        /// during Update.
        /// </summary>
        private bool modified
        {
            get { return _modified; }
            set { if (!_updating) _modified = value; }
        }

        public FixSettingsBasic()
        {
            InitializeComponent();
            FontPatcher.SetSystemFont(this);

            imagePremiumRibbon = Resources.premium_ribbon;

            // Replaces the designer's fixed range with one based on actual sizes: the range is the
            // full panel height and one page is the control's visible height.
            vScrollBar1.Minimum = 0;
            vScrollBar1.Maximum = panelButtons.Height;
            vScrollBar1.LargeChange = Height;
            vScrollBar1.SmallChange = 5;
            vScrollBar1.Value = 0;

            // Right-aligns the Go-to-effects button, leaving room for the scroll bar plus a 2 px
            // gap.
            int controlOffset = vScrollBar1.Width + 2;
            buttonGoToEffects.Left = Width - controlOffset - buttonGoToEffects.Width;

            if (buttonGoToEffects.ImageIcon != null)
            {
                // Puts the arrow icon 8 px in from the rendered right edge of the button, keeping
                // its Y position.
                buttonGoToEffects.ImageIconPosition = new Point(buttonGoToEffects.RenderedButtonWidth - 8 - buttonGoToEffects.ImageIcon.Width, buttonGoToEffects.ImageIconPosition.Y);
            }

            // On a changed DPI, the buttons are laid out again in three columns. The first column
            // is at x = 12, and each next column starts 15 px after the previous button's width.
            // For example, a button width of 100 places the light column at 127 and the color
            // column at 242.
            if (CarmelTools.dpiIsChanged)
            {
                int leftOffset = 12;
                buttonStabilize.Left = leftOffset;
                labelStabilize.Left = leftOffset;
                buttonSharpen.Left = leftOffset;
                labelSharpen.Left = leftOffset;
                buttonClean.Left = leftOffset;
                labelClean.Left = leftOffset;
                leftOffset += buttonStabilize.Width + 15;
                buttonLight.Left = leftOffset;
                labelLight.Left = leftOffset;
                panelFillLight.Left = leftOffset;
                pictureBox1.Image = CarmelTools.FixDPI(pictureBox1.Image);
                // Matches the picture box to the rescaled icon so the icon is not clipped.
                pictureBox1.Height = pictureBox1.Image.Height;

                leftOffset += buttonLight.Width + 15;
                buttonColor.Left = leftOffset;
                labelColor.Left = leftOffset;
                buttonDeinterlace.Left = leftOffset;
                labelDeinterlace.Left = leftOffset;
            }
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            if (modified == true)
            {
                // Cleared before raising the event so that a change made by a handler is picked up
                // on the next tick.
                modified = false;

                if (SettingModified != null)
                    this.Invoke(SettingModified, this, new EventArgs());
            }
        }

        public void Update(FixConfig config, MediaInfo streamInfo)
        {
            _updating = true;

            // The whole control is disabled when the video height does not allow enhancement.
            // streamInfo and its Video must be non-null.
            this.Enabled = FixConfig.AllowEnhance(streamInfo.Video.Height);
            buttonClean.Checked = config.clean;
            buttonSharpen.Checked = config.sharpen;
            buttonLight.Checked = config.contrastAuto;
            trackBarFillLight.Value = config.contrastFillLight;
            // Shown as checked only when automatic color is on and color is enabled.
            buttonColor.Checked = config.colorAuto && config.color;

            buttonStabilize.Checked = config.stabilization;

            // Enables or disables the button and positions its overlay before the checked state is
            // set.
            Enable2xResolution(FixConfig.Allow2xSR(streamInfo.Video.Height));
            button2xResolution.Checked = config.clean2xSuperRes;

            buttonDeinterlace.Checked = config.deinterlacing;

            _updating = false;
        }

        /// <summary>
        /// Each filter group is rewritten only when its control differs from the config. Settings
        /// for unchanged filters, possibly tuned elsewhere, are kept as they are. A null config is
        /// ignored.
        /// </summary>
        public void Apply(FixConfig config)
        {
            if (config == null)
                return;

            // CLEAN
            if (config.clean != buttonClean.Checked)
            {
                config.clean = buttonClean.Checked;
                // Derived fields are taken from FixConsts according to the new on/off state.
                config.cleanMatchingFrames = FixConsts.cleanMatchingFrames(buttonClean.Checked);
            }

            // SHARPEN
            if (config.sharpen != buttonSharpen.Checked)
            {
                config.sharpen = buttonSharpen.Checked;
                config.sharpenLevel = FixConsts.sharpenLevel(buttonSharpen.Checked);
                config.sharpenFocus = FixConsts.sharpenFocus(buttonSharpen.Checked);
            }

            // LIGHT
            if (config.contrastAuto != buttonLight.Checked || config.contrastFillLight != trackBarFillLight.Value)
            {
                // Contrast is on if auto-light is checked or the slider is above zero. For
                // example, light unchecked with the slider at 30 gives contrast true. Highlights
                // and shadows are reset to 255 and 0 whenever either light input changes.
                config.contrast = buttonLight.Checked || trackBarFillLight.Value > 0;
                config.contrastAuto = buttonLight.Checked;
                config.contrastFillLight = trackBarFillLight.Value;
                config.contrastHighlights = 255;
                config.contrastShadows = 0;
            }

            // COLOR
            if (config.colorAuto != buttonColor.Checked)
            {
                // Turning auto color on forces color on. Turning it off keeps the previous color
                // value, subject to the check below.
                config.color = buttonColor.Checked || config.color;
                config.colorAuto = buttonColor.Checked;
                if (config.colorAuto == false)
                {
                    //color config won't change sice the user didn't see them in the basic config.
                    //but in case he previously modified autocolor config on the advanced config and now wants to turn it off on the basic config,
                    //we need to check if the color config might have been modified in the advanced config and therefore creates an effect we need to turn off
                    if (config.colorSaturation == 50 && config.colorTemperature == 50)
                    {
                        config.color = false;
                    }
                }
            }

            // DEINTERLACING
            if (config.deinterlacing != buttonDeinterlace.Checked)
            {
                config.deinterlacing = buttonDeinterlace.Checked;
            }

            // STABILIZATION
            if (config.stabilization != buttonStabilize.Checked)
            {
                config.stabilization = buttonStabilize.Checked;
                config.stabilizationSmoothness = FixConsts.stabilizationSmoothness(buttonStabilize.Checked);
                config.stabilizationZoom = FixConsts.stabilizationZoom(buttonStabilize.Checked);
            }

            // 2X RESOLUTION
            if (config.clean2xSuperRes != button2xResolution.Checked)
            {
                config.clean2xSuperRes = button2xResolution.Checked;
            }
        }

        /// <summary>
        /// The transparent region is sized to cover the button and is given the button's tooltip.
        /// When the button is disabled, the region is raised above it so the tooltip can still be
        /// shown from the region; when enabled, the region is sent behind it.
        /// </summary>
        private void Enable2xResolution(bool enable)
        {
            button2xResolution.Enabled = enable;
            rgn2xResolutionDisabled.Location = button2xResolution.Location;
            rgn2xResolutionDisabled.Size = button2xResolution.Size;
            toolTip.SetToolTip(rgn2xResolutionDisabled, toolTip.GetToolTip(button2xResolution));
            if (enable)
                rgn2xResolutionDisabled.SendToBack();
            else
                rgn2xResolutionDisabled.BringToFront();
        }

        private void buttonClean_CheckedChanged(object sender, EventArgs e)
        {
            modified = true;
            if (BasicFilterCheckedChanged != null)
                BasicFilterCheckedChanged(buttonClean, new EventArgs());
        }

        private void buttonSharpen_CheckedChanged(object sender, EventArgs e)
        {
            modified = true;
            if (BasicFilterCheckedChanged != null)
                BasicFilterCheckedChanged(buttonSharpen, new EventArgs());
        }

        private void buttonLight_CheckedChanged(object sender, EventArgs e)
        {
            modified = true;
            if (BasicFilterCheckedChanged != null)
                BasicFilterCheckedChanged(buttonLight, new EventArgs());
        }

        private void buttonStabilize_CheckedChanged(object sender, EventArgs e)
        {
            modified = true;
            if (BasicFilterCheckedChanged != null)
                BasicFilterCheckedChanged(buttonStabilize, new EventArgs());
        }

        private void buttonDeinterlace_CheckedChanged(object sender, EventArgs e)
        {
            modified = true;
            if (BasicFilterCheckedChanged != null)
                BasicFilterCheckedChanged(buttonDeinterlace, new EventArgs());
        }

        private void buttonColor_CheckedChanged(object sender, EventArgs e)
        {
            modified = true;
            if (BasicFilterCheckedChanged != null)
                BasicFilterCheckedChanged(buttonColor, new EventArgs());
        }

        private void trackBarFillLight_Scroll(object sender, EventArgs e)
        {
            modified = true;
        }

        private void button2xResolution_CheckedChanged(object sender, EventArgs e)
        {
            modified = true;
            if (BasicFilterCheckedChanged != null)
                BasicFilterCheckedChanged(button2xResolution, new EventArgs());
        }

        private void toolTip_Popup(object sender, PopupEventArgs e)
        {
            // Suppresses the tooltip of the disabled button itself and restores the overlay, which
            // then shows the same text.
            if (e.AssociatedControl == button2xResolution && button2xResolution.Enabled == false)
            {
                e.Cancel = true;
                Enable2xResolution(false);
            }
        }

        /// <summary>
        /// Maps a speed button to the label beneath it. Senders with no branch here, such as
        /// buttonDeinterlace, give null, so their label is not updated by the handlers below.
        /// </summary>
        private Label GetButtonLabel(object sender)
        {
            if (!(sender is CarmelRenderedSpeedButton))
                return null;

            Label lbl = null;
            if (sender == button2xResolution)
                lbl = label2xResolution;
            else if (sender == buttonClean)
                lbl = labelClean;
            else if (sender == buttonColor)
                lbl = labelColor;
            else if (sender == buttonLight)
                lbl = labelLight;
            else if (sender == buttonSharpen)
                lbl = labelSharpen;
            else if (sender == buttonStabilize)
                lbl = labelStabilize;

            return lbl;
        }

        /// <summary>
        /// Label visibility follows its button. The event is raised with buttonClean as sender,
        /// whichever button changed.
        /// </summary>
        private void button_VisibleChange(object sender, EventArgs e)
        {
            Label lbl = GetButtonLabel(sender);
            if (lbl != null)
                lbl.Visible = (sender as CarmelRenderedSpeedButton).Visible;

            if (BasicFilterVisibleChanged != null)
                BasicFilterVisibleChanged(buttonClean, new EventArgs());
        }

        /// <summary>
        /// labelClean is excluded, so an enabled change on buttonClean neither greys its label nor
        /// raises the event. Other labels turn gray when their button is disabled.
        /// </summary>
        private void button_EnabledChange(object sender, EventArgs e)
        {
            Label lbl = GetButtonLabel(sender);

            if (lbl != null && lbl != labelClean)
            {
                bool enabled = (sender as CarmelRenderedSpeedButton).Enabled;

                lbl.ForeColor = enabled ? Color.FromKnownColor(KnownColor.ControlText) : Color.Gray;

                if (BasicFilterEnabledChanged != null)
                    BasicFilterEnabledChanged(buttonClean, new EventArgs());
            }
        }

        private void buttonGoToEffects_Click(object sender, EventArgs e)
        {
            if (GoToEffectsClick != null)
                GoToEffectsClick(sender, e);
        }

        /// <summary>
        /// Skipped in the designer, where the protection check is not run. The ribbon is drawn at
        /// its own size at the button's top-left corner.
        /// </summary>
        private void buttonClean_Paint(object sender, PaintEventArgs e)
        {
            if (DesignMode)
                return;

            if (Protection.IsTrialVersion())
            {
                Rectangle dest = new Rectangle(0, 0, imagePremiumRibbon.Width, imagePremiumRibbon.Height);
                e.Graphics.DrawImage(imagePremiumRibbon, dest, dest, GraphicsUnit.Pixel);
            }
        }

        private void FixSettingsBasic_Resize(object sender, EventArgs e)
        {
            // Recomputes the scroll range for the new size.
            panelButtons.SetScrollBarValues();

            if (panelButtons.Width < this.Width)
            {
                // Docking is turned off while the width is set and then restored to Top, so the
                // panel is at least as wide as the control.
                panelButtons.Dock = DockStyle.None;
                panelButtons.Width = this.Width;
                panelButtons.Dock = DockStyle.Top;
            }
        }

        /// <summary>
        /// Lets the host recompute the scroll range, for example after buttons are shown or hidden.
        /// </summary>
        public void CheckScrollBar()
        {
            panelButtons.SetScrollBarValues();
        }
    }
}
