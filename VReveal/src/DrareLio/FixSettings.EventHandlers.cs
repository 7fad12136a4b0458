/*
 * Handles the events of a settings panel made of collapsible sections, each holding trackbars,
 * text boxes and check boxes. Section check boxes show or hide their panel and then re-lay out
 * panelScroller. Trackbars echo a scaled value into a text box. Most value changes only set the
 * shared modified flag; timerRefresh_Elapsed later turns that flag into a single raise of bu.
 * Other handlers keep labels clear of the vertical scroll bar and move focus between the scroll
 * bar, the trackbars and the player.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DrareLio
{
	public partial class FixSettings : UserControl
	{
        /// <summary>
        /// Each section toggle shows its panel and calls PerformLayout, so panelScroller restacks
        /// the sections and accounts for the new height.
        /// </summary>
        private void checkBoxSmoothFlow_CheckedChanged(object sender, EventArgs e)
        {
            panelSmoothFlow.Visible = checkBoxSmoothFlow.Checked;
            panelScroller.PerformLayout();
        }

        private void trackBarMatchingFrames_Scroll(object sender, EventArgs e)
        {
            modified = true;
        }

        private void checkBoxSuperResolution_CheckedChanged(object sender, EventArgs e)
        {
            panelSuperResolution.Visible = checkBoxSuperResolution.Checked;
            panelScroller.PerformLayout();
        }

        private void checkBoxContrast_CheckedChanged(object sender, EventArgs e)
        {
            panelContrast.Visible = checkBoxContrast.Checked;
            panelScroller.PerformLayout();
        }

        private void checkBoxStabilize_CheckedChanged(object sender, EventArgs e)
        {
            panelStabilize.Visible = checkBoxStabilization.Checked;
            panelScroller.PerformLayout();
        }

        /// <summary>
        /// The offset of 100 turns a trackbar value of 0 into "100%" and a value of 25 into "125%".
        /// </summary>
        private void trackBarBorderCrop_Scroll(object sender, EventArgs e)
        {
            int width = trackBarBorderCrop.Value + 100;
            textBoxBorderCrop.Text = width.ToString() + "%";
            modified = true;
        }

        private void trackBarWhiteBalance_Scroll(object sender, EventArgs e)
        {
            modified = true;
        }

        private void checkBoxColor_CheckedChanged(object sender, EventArgs e)
        {
            panelLightColor.Visible = checkBoxColor.Checked;
            panelScroller.PerformLayout();
        }

        private void checkBoxColorize_CheckedChanged(object sender, EventArgs e)
        {
            panelColrize.Visible = checkBoxColorize.Checked;
            panelScroller.PerformLayout();
        }

        private void trackBarFillLight_Scroll(object sender, EventArgs e)
        {
            textBoxFillLight.Text = trackBarFillLight.Value.ToString();
            modified = true;
        }

        private void trackBarSharpenLevel_Scroll(object sender, EventArgs e)
        {
            textBoxSharpenLevel.Text = trackBarSharpenLevel.Value.ToString();
            modified = true;
        }

        private void trackBarSaturation_Scroll(object sender, EventArgs e)
        {
            textBoxSaturation.Text = trackBarSaturation.Value.ToString();
            modified = true;
        }

        private void trackBarColorPreservation_Scroll(object sender, EventArgs e)
        {
            textBoxColorPreservation.Text = trackBarColorPreservation.Value.ToString();
            modified = true;
        }

        private void trackBarShadows_Scroll(object sender, EventArgs e)
        {
            textBoxShadows.Text = trackBarShadows.Value.ToString();
            modified = true;
        }

        private void trackBarHighlights_Scroll(object sender, EventArgs e)
        {
            textBoxHighlights.Text = trackBarHighlights.Value.ToString();
            modified = true;
        }

        /// <summary>
        /// Checking auto contrast disables the manual shadows and highlights controls; unchecking
        /// turns them back on.
        /// </summary>
        private void checkBoxAutoContrast_CheckedChanged(object sender, EventArgs e)
        {
            bool manualContrast = !checkBoxAutoContrast.Checked;
            labelShadows.Enabled = manualContrast;
            textBoxShadows.Enabled = manualContrast;
            trackBarShadows.Enabled = manualContrast;
            labelHighlights.Enabled = manualContrast;
            textBoxHighlights.Enabled = manualContrast;
            trackBarHighlights.Enabled = manualContrast;
            modified = true;
        }


        /// <summary>
        /// Button tooltips take the text of the button's BackgroundControl as their title. Every
        /// other control gets a single space, so a title left over from a button never carries
        /// over.
        /// </summary>
        private void toolTip_Popup(object sender, PopupEventArgs e)
        {
            if (e.AssociatedControl is TalvaTia.CarmelPictureBoxButton)
            {
                TalvaTia.CarmelPictureBoxButton button = e.AssociatedControl as TalvaTia.CarmelPictureBoxButton;
                toolTip.ToolTipTitle = button.BackgroundControl.Text;
            }
            else
            {
                toolTip.ToolTipTitle = " ";
            }
        }

        /// <summary>
        /// Only the first CarmelVScrollBar in the parent panel is considered. If that scroll bar is
        /// hidden, the loop stops without moving focus.
        /// </summary>
        private void trackBar_MouseLeave(object sender, EventArgs e)
        {
            Panel parentPanel = this.Parent as Panel;
            if (parentPanel != null)
            {
                foreach (Control ctrl in parentPanel.Controls)
                {
                    if (ctrl is TalvaTia.CarmelVScrollBar)
                    {
                        if (!ctrl.Visible) break;
                        // Moving focus off the trackbar sends later keyboard input to the scroll
                        // bar instead.
                        ctrl.Focus();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Coalesces many rapid edits into one notification per tick. The flag is cleared before bu
        /// is raised, so an edit made while the handler runs is seen on the next tick.
        /// </summary>
        private void timerRefresh_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (modified)
            {
                modified = false;
                if (this.bu != null)
                {
                    this.bu(this, new EventArgs());
                }
            }
        }

        private void fixSettings_MouseEnter(object sender, EventArgs e)
        {
            this.vScrollBarFixSettings.Focus();
        }

        private void panelContrast_Layout(object sender, LayoutEventArgs e)
        {
            // The check box is centred against the width of the whole control, not of
            // panelContrast.
            this.checkBoxAutoContrast.Left = (this.Width - this.checkBoxAutoContrast.Width) / 2;
        }

        private void checkBox2xSuperRes_CheckedChanged(object sender, EventArgs e)
        {
            this.panel2xSuperRes.Visible = checkBox2xSuperRes.Checked;
            this.panelScroller.PerformLayout();
        }

        private void trackbarFusionLevel_Scroll(object sender, EventArgs e)
        {
            // The trackbar value is shifted by 10, so a value of 10 shows "0" and a value of 0
            // shows "-10".
            this.textBoxFusionLevel.Text = (this.trackBarFusionLevel.Value - 10).ToString();
            this.modified = true;
        }

        private void trackBarStabilization_Scroll(object sender, EventArgs e)
        {
            this.modified = true;
        }

        private void checkBox2xSuperResOn_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        private void checkBoxSmoothFlowOn_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        private void checkBoxDeinterlaceOn_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        /// <summary>
        /// Shares the enable logic with the auto-contrast handler, but that logic lives in
        /// UpdateTrackBarWhiteBalance so other code can call it too.
        /// </summary>
        private void checkBoxAutoColor_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
            UpdateTrackBarWhiteBalance();
        }

        private void FixSettings_Resize(object sender, EventArgs e)
        {
             panelScroller.SetScrollBarValues();
        }

        private void UpdateTrackBarWhiteBalance()
        {
            bool manualColor = !checkBoxAutoColor.Checked;
            trackBarWhiteBalance.Enabled = manualColor;
            labelWhiteBalance.Enabled = manualColor;
            labelWhiteBalCool.Enabled = manualColor;
            labelWhiteBalNeutral.Enabled = manualColor;
            labelWhiteBalWarm.Enabled = manualColor;
        }

        /// <summary>
        /// Walks up the parents to the top-level control and hands focus back to the player when a
        /// trackbar's mouse capture changes.
        /// </summary>
        private void trackBar_MouseCaptureChanged(object sender, EventArgs e)
        {
            Control xx = this.Parent;

            while(xx.Parent != null)
            {
                xx = xx.Parent;
            }

            MainForm mf = xx as MainForm;
            mf.SetPlayerFocus();
        }

        /// <summary>
        /// Runs only while the scroll bar is visible. Any label whose right edge passes the scroll
        /// bar is shifted left. For example, with a width of 300 and a scroll bar 17 wide,
        /// rightLimit is 283, so a label ending at 290 moves left by 7.
        /// </summary>
        private void FixLabelsOcclusion()
        {
            if (this.vScrollBarFixSettings.Visible)
            {
                int rightLimit = this.Width - this.vScrollBarFixSettings.Width;
                if (this.labelCleanHigh.Right > rightLimit) this.labelCleanHigh.Left -= (this.labelCleanHigh.Right - rightLimit);
                if (this.labelWhiteBalCool.Right > rightLimit) this.labelWhiteBalCool.Left -= (this.labelWhiteBalCool.Right - rightLimit);
            }
        }

        private void vScrollBarFixSettings_VisibleChanged(object sender, EventArgs e)
        {
            FixLabels();
        }

        private void checkBoxSharpenHQ_CheckedChanged(object sender, EventArgs e)
        {
            modified = true;
        }

        /// <summary>
        /// Labels are first positioned by PositionTrackLabels and then pulled clear of the scroll
        /// bar; reversing the order would undo the shift.
        /// </summary>
        public void FixLabels()
        {
            this.PositionTrackLabels();
            FixLabelsOcclusion();
        }

        private void trackBarSmoothFlowFactor_Scroll(object sender, EventArgs e)
        {
            // Value 0 shows "Off". Any other value is shown one higher, so a value of 1 shows "2".
            this.textBoxSmoothFlowFactor.Text = trackBarSmoothFlowFactor.Value == 0 ? "Off" : (trackBarSmoothFlowFactor.Value + 1).ToString();
            this.modified = true;
        }

        /// <summary>
        /// Re-centres the auto-color check box and re-applies label positions each time this panel
        /// lays out.
        /// </summary>
        private void panelLightColor_Layout(object sender, LayoutEventArgs e)
        {
            this.checkBoxAutoColor.Left = (this.Width - this.checkBoxAutoColor.Width) / 2;
            this.FixLabels();
        }

        private void panelSuperResolution_Layout(object sender, LayoutEventArgs e)
        {
            this.FixLabels();
        }

        private void panelStabilize_Layout(object sender, LayoutEventArgs e)
        {
            this.FixLabels();
        }

        private void checkBoxHighQuality_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }
        private void colorChooser_ColorChanged(object sender, EventArgs e)
        {
            modified = true;
        }

        /// <summary>
        /// The noise and glow intensity trackbars show "Off" at 0 and the raw value otherwise.
        /// </summary>
        private void trackBarNoiseIntensity_Scroll(object sender, EventArgs e)
        {
            this.textBoxNoiseIntensity.Text = trackBarNoiseIntensity.Value == 0 ? "Off" : trackBarNoiseIntensity.Value.ToString();
            this.modified = true;
        }

        private void checkBoxGlow_CheckedChanged(object sender, EventArgs e)
        {
            this.panelGlow.Visible = checkBoxGlow.Checked;
            this.panelScroller.PerformLayout();
        }

        private void checkBoxNoise2_CheckedChanged(object sender, EventArgs e)
        {
            this.panelNoise.Visible = checkBoxNoise2.Checked;
            this.panelScroller.PerformLayout();
        }

        private void trackBarGlowIntensity_Scroll(object sender, EventArgs e)
        {
            this.textBoxGlowIntensity.Text = trackBarGlowIntensity.Value == 0 ? "Off" : trackBarGlowIntensity.Value.ToString();
            this.modified = true;
        }

        private void trackBarGlowSigma_Scroll(object sender, EventArgs e)
        {
            // Tenths become one decimal place, so a value of 15 shows "1.5". The "N1" format
            // follows the current culture's decimal separator.
            float sigma = trackBarGlowSigma.Value / 10.0f;
            this.textBoxGlowSigma.Text = sigma.ToString("N1");
            this.modified = true;
        }

        private void trackBarGlowThresh_Scroll(object sender, EventArgs e)
        {
            this.textBoxGlowThresh.Text = trackBarGlowThresh.Value.ToString();
            this.modified = true;
        }

        private void trackBarGrainSize_Scroll(object sender, EventArgs e)
        {
            double grainSize = trackBarGrainSize.Value / 10.0;
            this.textBoxGrainSize.Text = grainSize.ToString("N1");
            this.modified = true;
        }

        private void checkBoxVintage_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        private void checkBoxVintageOpen_CheckedChanged(object sender, EventArgs e)
        {
            this.panelVintage.Visible = checkBoxVintageOpen.Checked;
            this.panelScroller.PerformLayout();
        }

        /// <summary>
        /// Keeps SpecialFeature in step with IsTrialVersion at paint time. The check box is
        /// invalidated only when the two differ, so the repaint that follows finds them equal and
        /// does not loop. In the designer this is skipped.
        /// </summary>
        private void checkBoxSuperResolution_Paint(object sender, PaintEventArgs e)
        {
            if (this.DesignMode) return;
            if (this.checkBoxSuperResolution.SpecialFeature != DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
            {
                this.checkBoxSuperResolution.SpecialFeature = DraneNia.Protection.DrmUtil.Protection.IsTrialVersion();
                this.checkBoxSuperResolution.Invalidate();
            }
        }

        private void checkBoxVintageOpen_Paint(object sender, PaintEventArgs e)
        {
            if (this.DesignMode) return;
            if (this.checkBoxVintageOpen.SpecialFeature != DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
            {
                this.checkBoxVintageOpen.SpecialFeature = DraneNia.Protection.DrmUtil.Protection.IsTrialVersion();
                this.checkBoxVintageOpen.Invalidate();
            }
        }

        /// <summary>
        /// Draws a one-pixel grey line along the bottom row of the separator panel.
        /// </summary>
        private void panelTopSeparatorLine_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(new Pen(Color.FromArgb(0xff, 0xa0, 0xa0, 0xa0), 1), new Point(0, panelTopSeparatorLine.Height - 1), new Point(panelTopSeparatorLine.Width, panelTopSeparatorLine.Height - 1));
        }

        private void checkBoxAspectRatio_CheckedChanged(object sender, EventArgs e)
        {
            this.panelAspect.Visible = checkBoxAspectRatio.Checked;
            this.panelScroller.PerformLayout();
        }

        /// <summary>
        /// Scrolls to the top and checks the aspect ratio box. Its CheckedChanged handler then
        /// shows panelAspect, before the combo box is focused and its list opened, because a
        /// control on a hidden panel cannot take focus.
        /// </summary>
        public void ExpandAspectRatioPanel()
        {
            if (this.vScrollBarFixSettings.Value > 0)
            {
                vScrollBarFixSettings.Value = 0;
            }
            checkBoxAspectRatio.Checked = true;
            comboBoxAspectRatio.Focus();
            comboBoxAspectRatio.DroppedDown = true;
        }

        /// <summary>
        /// Marks the settings as changed and repaints the control.
        /// </summary>
        private void comboBoxAspectRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.modified = true;
            this.Invalidate();
        }

		/// <summary>
		/// Disposes the designer's component container only on an explicit dispose, then lets the
		/// base class release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
    }
}
