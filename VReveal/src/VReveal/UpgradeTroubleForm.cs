/*
 * Runs a manual activation dialog: the user enters a license key and an activation code, which are
 * run through UpgradeForm's validators, checked for full length and passed to
 * vRevealProtection.ImportedFunctions.InstallKey. A nonzero result closes the dialog with OK. Zero
 * shows an error and leaves it open. The TextChanged handler swaps text cut off at MaxLength for
 * the full clipboard text. The ReadOnly flag doubles as a guard that stops this handler from
 * reacting to text the code sets itself. The hardware fingerprint is read once in the constructor
 * and feeds both the instructions label and the request email.
 */
using Microsoft.Win32;
using DraneNia.Core;
using DraneNia.Skin;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using VReveal.Tools;

namespace VReveal
{
    public partial class UpgradeTroubleForm : Form
    {
        #region Properties

        /// <summary>
        /// Set once by the constructor and never left empty there, so the label and the mail body
        /// always get some value.
        /// </summary>
        string fingerprint = "";
        private string ActivationCode
        {
            // An empty result from the validator is treated as invalid, as in
            // buttonActivate_Click.
            get { return UpgradeForm.ValidateActivationCode(textBoxActivationCode.Text); }
        }
        private string LicenseKey
        {
            get { return UpgradeForm.ValidateLicenseKey(textBoxLicenseKey.Text); }
            // ReadOnly is raised while assigning, so textBoxKey_TextChanged skips its clipboard
            // logic; without it the assignment could trigger that logic again.
            set
            {
                //don't want the changing text to trigger validation
                textBoxLicenseKey.ReadOnly = true;

                textBoxLicenseKey.Text = UpgradeForm.ValidateLicenseKey(value);

                //enable validation
                textBoxLicenseKey.ReadOnly = false;
            }
        }

        #endregion

        //public functions

        #region Constructor

        public UpgradeTroubleForm()
        {
            // Must run first so every control exists before the font patch and the label14 edit
            // below touch them.
            InitializeComponent();

            VReveal.Tools.FontPatcher.SetSystemFont(this);

            //fingerprint
            fingerprint = vRevealProtection.GetFingerprint();
            // Both null and "" fall back to EMPTY_FINGERPRINT, so the label and the mailto body
            // never end up blank.
            if( fingerprint == null || fingerprint == "" )
                fingerprint = vRevealProtection.EMPTY_FINGERPRINT;

            // The placeholder in the localized label text is swapped for the real fingerprint; if
            // the text lacks the placeholder, the label stays as it is.
            string text = label14.Text;
            text = text.Replace("XXXX-XXXX", fingerprint);
            label14.Text = text;
        }

        #endregion

        #region Events

        //keyboard

        private void textBoxKey_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }
        /// <summary>
        /// Clears any ReadOnly guard left set, so typing always re-enables the paste handling; only
        /// the license key box is wired to this.
        /// </summary>
        private void textBoxKey_KeyUp(object sender, KeyEventArgs e)
        {
            TextBoxEx txt = sender as TextBoxEx;
            txt.ReadOnly = false;
        }

        private void textBoxKey_TextChanged(object sender, EventArgs e)
        {
            TextBoxEx txt = sender as TextBoxEx;

            // A paste longer than MaxLength is cut down to exactly MaxLength characters (27 for
            // the key, 69 for the code), which is what fires this branch.
            if( !txt.ReadOnly && txt.TextLength >= txt.MaxLength )
            {
                // SPLIT INTO LICENSE KEY AND ACTIVATION CODE
                string origText = txt.Text;
                // If the clipboard has no text this is "", IndexOf returns -1 for the non-empty
                // box text, and nothing is replaced.
                string clipText = Clipboard.GetText();

                //for activation, if the clipboard contains both the license key and activation
                // code, then start the parsing off at the license key
                if (clipText.IndexOf(origText) == 0)
                {

                    // ASSIGN LICENSE KEY
                    if (txt == textBoxLicenseKey)
                        LicenseKey = clipText;

                    // ASSIGN ACTIVATION CODE
                    if (txt == textBoxActivationCode)
                    {
                        //disable validation
                        txt.ReadOnly = true;

                        // Uses the whole clipboard text rather than the truncated box text;
                        // ReadOnly stops this assignment from re-entering the handler.
                        textBoxActivationCode.Text =
                           UpgradeForm.ValidateActivationCode(clipText);

                        //enable validation
                        txt.ReadOnly = false;

                    }
                }
            }
        }

        /// <summary>
        /// Checks run in order: hide old balloons, return silently on an empty field, then check
        /// the key and the code for full length and format, then install.
        /// </summary>
        private void buttonActivate_Click(object sender, EventArgs e)
        {
            //
            // IS THE UPGRADE INFO VALID?
            //
            toolTip1.Hide(textBoxLicenseKey);
            toolTip1.Hide(textBoxActivationCode);

            if(textBoxLicenseKey.Text == "" || textBoxActivationCode.Text == "")
                return;

            // Full length is required before format, so a 26-character key fails here without
            // reaching the validator.
            bool valid = textBoxLicenseKey.TextLength == textBoxLicenseKey.MaxLength;
            if(valid)
                valid = LicenseKey != "";
            if(!valid)
            {
                ShowBadLicenseFormatMsg();
                return;
            }

            // Same rule for the activation code: exactly MaxLength characters, then a non-empty
            // validator result.
            valid = textBoxActivationCode.TextLength == textBoxActivationCode.MaxLength;
            if(valid)
                valid = UpgradeForm.ValidateActivationCode( textBoxActivationCode.Text ) != "";
            if(!valid)
            {
                ShowBadActivationFormatMsg();
                return;
            }

            //
            // TRY TO INSTALL KEY
            //
            if (vRevealProtection.ImportedFunctions.InstallKey(LicenseKey, ActivationCode) == 0)
            {
                // InstallKey returning 0 is handled as failure; the dialog stays open so the user
                // can correct the input.
                string bad = Localization.useString("strLocActivationErrShort");
                string msg = bad;
                MessageBox.Show(msg, Application.ProductName, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Win32API.ShellExecute(System.IntPtr.Zero, "open", 
                "mailto:activation-support@product.example", "", "", 1);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // %0D%0A is a URL-encoded CR LF, so each field of the prefilled body starts on its own
            // line; the fingerprint is appended unencoded.
            string query = "?subject=vReveal Activation Code Request";
            string into = "&body=" +
                          "License key: " + "%0D%0A" +
                          "Registered email address: " + "%0D%0A" +
                          "Hardware fingerprint: " + fingerprint;
            string mailto = "mailto:activation-support@product.example" + query + into;

            Win32API.ShellExecute(System.IntPtr.Zero, "open", mailto, "", "", 1);
        }

        #endregion

        //interface

        #region Tool tips

        private void ShowBadLicenseFormatMsg()
        {
            string sBadLicenseFormat = Localization.useString("strLocIncorrectFormat");
            string sLicenseFormat = Localization.useString("strLocLicenceKeyFormat");

            string bad = sBadLicenseFormat;
            // Only okay becomes the balloon body, because bad is shown as the title set below.
            string okay = sLicenseFormat + "\r\n'XXXXXX-XXXXXX-XXXXXX-XXXXXX'";
            string msg = bad + "\r\n" + okay;
            int h = (int)SkinTools.getMeasureGraphics( this ).MeasureString(
                msg, SystemFonts.DefaultFont ).Height;
            toolTip1.ToolTipTitle = bad;
            // The y offset puts the balloon above the box: with Height 20 and h 45, y = 10 - 45 -
            // 50 = -85 px; it shows for 5000 ms.
            Point loc = new Point( textBoxLicenseKey.Width/2, textBoxLicenseKey.Height/2 - h - 50 );
            toolTip1.Show (okay, textBoxLicenseKey, loc, 5000 );
        }

        private void ShowBadActivationFormatMsg()
        {
            string sIncorrectFormat = Localization.useString("strLocIncorrectFormat");
            string sActivationFormat = Localization.useString("strLocActivationCodeFormat");
            string bad = sIncorrectFormat;
            // The expected format spans two lines here, where the license key format fits on one.
            string okay = sActivationFormat + "\r\n'XXXXXX-XXXXXX-XXXXXX-XXXXXX-XXXXXX-" + 
                "\r\nXXXXXX-XXXXXX-XXXXXX-XXXXXX-XXXXXX'";
            string msg = bad + "\r\n" + okay;
            int h = (int)SkinTools.getMeasureGraphics( this ).MeasureString(
                msg, SystemFonts.DefaultFont ).Height;
            toolTip1.ToolTipTitle = bad;
            // The same placement rule as for the license key box, so the balloon sits above the
            // activation code box.
            Point loc = new Point( textBoxActivationCode.Width/2, textBoxActivationCode.Height/2 - h - 50 );
            toolTip1.Show (okay, textBoxActivationCode, loc, 5000 );
        }

        #endregion

        #region Buttons
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel and makes it the form's
            // CancelButton, so Escape ends the dialog the same way.
            DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
