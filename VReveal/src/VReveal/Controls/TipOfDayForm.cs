/*
 * Shows a borderless dialog that loads numbered HTML tip pages from a tips folder beside the
 * executable and displays one at a time in an embedded web browser. The constructor builds the
 * controls, then LoadTips gathers the tip file paths in order, then ShowRandomTip picks a starting
 * tip. currentTip indexes tipsList and is shared by the navigation methods, each of which ends in
 * ShowTip. Web links inside a tip open outside the dialog, and the startup checkbox is exposed
 * through ShowTipOnStartup.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using VReveal.Properties;

namespace VReveal.Controls {
    public class TipOfDayForm : Form {
        private List<string> tipsList;
        private const string TIP_RESOURCE_PREFIX = "tip_";

        /// <summary>
        /// Stays -1 when no tip files are found.
        /// </summary>
        private int currentTip = -1;        
        private List<int> recentTips = new List<int>();

        private System.ComponentModel.IContainer components;
        private DraneNia.Skin.vRevealTheme.Theme theme;
        private DraneNia.Skin.Panel panel1;
        private DraneNia.Skin.Panel panelCentral;
        private DraneNia.Skin.Panel panelHeader;
        private DraneNia.Skin.PictureBox pictureBox6;
        private DraneNia.Skin.Separator separator1;
        private DraneNia.Skin.Label labelTipCaption;
        private DraneNia.Skin.Panel panelFooter;
        private DraneNia.Skin.Button buttonClose;
        private System.Windows.Forms.CheckBox checkBoxShowOnStartup;
        private DraneNia.Skin.Button buttonNextTip;
        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.WebBrowser webBrowser;

        /// <summary>
        /// Constructs a new TipOfDayForm object
        /// </summary>
        public TipOfDayForm() {
            // InitializeComponent must come first because ShowTip uses webBrowser, and LoadTips
            // must precede ShowRandomTip because it creates randomGenerator.
            InitializeComponent();
            LoadTips();
            ShowRandomTip();
        }

        private void LoadTips() {
            tipsList = new List<string>();
            randomGenerator = new Random(DateTime.Now.Millisecond);

            int tipCounter = 1;
            bool done = false;
            string prefix = "";

            string tipsFolder = Application.StartupPath + "\\tips\\";            

            // For a non-English culture a suffix such as ".de" is added, so for counter 3 the loop
            // tries tip_3.de.htm before falling back to tip_3.htm.
            if (!CultureInfo.CurrentCulture.TwoLetterISOLanguageName.Equals("en")) {
                prefix = "." + CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            }

            // Numbering starts at 1 and stops at the first gap: with tip_1, tip_2 and tip_4
            // present, only two tips load. An exception also ends the scan, keeping the tips found
            // so far.
            while (!done) {
                try {
                    string testTip = tipsFolder + TIP_RESOURCE_PREFIX + tipCounter + prefix + ".htm";

                    if (!File.Exists(testTip)) {
                        testTip = tipsFolder + TIP_RESOURCE_PREFIX + tipCounter + ".htm";

                        if (!File.Exists(testTip)) {
                            done = true;
                            continue;
                        }
                    }

                    tipsList.Add(testTip);
                    tipCounter++;
                } catch {
                   done = true;
                }
            }

            Console.WriteLine(tipsList.Count);

            if (tipsList.Count > 0)
                currentTip = randomGenerator.Next(0, tipsList.Count);
        }

        private string TipText {
            get {
                return "";
            }
            set {
            }
        }

        /// <summary>
        /// Created in LoadTips, seeded with the current millisecond (0 to 999).
        /// </summary>
        Random randomGenerator;

        private void ShowRandomTip() {
            if (tipsList == null || tipsList.Count == 0)
                return;

            // Next(0, Count) returns 0 through Count - 1, so the range checks below leave a valid
            // index unchanged.
            currentTip = randomGenerator.Next(0, tipsList.Count);

            if (currentTip < 0) {
                currentTip = 0;
            }

            if (currentTip >= tipsList.Count) {
                currentTip = 0;
            }

            ShowTip();
        }

        private void PrevTip() {
            if (tipsList == null || tipsList.Count == 0)
                return;

            // Wraps backwards: with 5 tips, index 0 becomes 4.
            currentTip--;

            if (currentTip < 0) {
                currentTip = tipsList.Count - 1;
            }

            if (currentTip >= tipsList.Count) {
                currentTip = 0;
            }

            ShowTip();
        }

        private void NextTip() {
            if (tipsList == null || tipsList.Count == 0)
                return;

            // Wraps forwards: with 5 tips, index 4 becomes 0.
            currentTip++;

            if (currentTip < 0) {
                currentTip = tipsList.Count - 1;
            }

            if (currentTip >= tipsList.Count) {
                currentTip = 0;
            }

            ShowTip();
        }

        private void ShowTip() {
            if (tipsList == null || tipsList.Count == 0)
                return;
            
            // The stored value is a local file path, which Navigate loads directly.
            string tip = tipsList[currentTip];

            webBrowser.Navigate(tip);
        }

        /// <summary>
        /// Gets or sets a flag controlling whether the dialog is displayed when the application opens
        /// </summary>
        public bool ShowTipOnStartup {
            get {
                // Reads the checkbox live; it starts checked as set in InitializeComponent.
                return checkBoxShowOnStartup.Checked;
            }

            set {
                checkBoxShowOnStartup.Checked = value;
            }
        }

        private void buttonContinue_Click(object sender, EventArgs e) {
            // Assigning DialogResult closes the form when it was shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void buttonNextTip_Click(object sender, EventArgs e) {
            NextTip();
        }

        private void richTextBox1_LinkClicked(object sender, LinkClickedEventArgs e) {
            DraneNia.Tools.HttpHelper.OpenInBrowser(e.LinkText);            
        }

        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e) {
            // URLs beginning with "http", which covers https, go to the external opener and are
            // cancelled here, while local tip files still load in the dialog.
            if (e.Url.OriginalString.StartsWith("http")) {
                DraneNia.Tools.HttpHelper.OpenInBrowser(e.Url.OriginalString);
                e.Cancel = true;
            } 
        }

        protected override void Dispose(bool disposing) {
            // components owns the theme created in InitializeComponent.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources sets each control's localized layout and text from the form's resources;
        /// the browser has drops, context menu, shortcuts and scrollbars turned off.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipOfDayForm));
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.panel1 = new DraneNia.Skin.Panel();
            this.panelContent = new System.Windows.Forms.Panel();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.panelCentral = new DraneNia.Skin.Panel();
            this.panelHeader = new DraneNia.Skin.Panel();
            this.pictureBox6 = new DraneNia.Skin.PictureBox();
            this.separator1 = new DraneNia.Skin.Separator();
            this.labelTipCaption = new DraneNia.Skin.Label();
            this.panelFooter = new DraneNia.Skin.Panel();
            this.buttonClose = new DraneNia.Skin.Button();
            this.buttonNextTip = new DraneNia.Skin.Button();
            this.checkBoxShowOnStartup = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.panelContent);
            this.panel1.Controls.Add(this.panelCentral);
            this.panel1.Controls.Add(this.panelHeader);
            this.panel1.Controls.Add(this.panelFooter);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            this.panel1.ReceiveMouseEvents = true;
            this.panel1.Theme = this.theme;
            // 
            // panelContent
            // 
            this.panelContent.AccessibleDescription = null;
            this.panelContent.AccessibleName = null;
            resources.ApplyResources(this.panelContent, "panelContent");
            this.panelContent.BackColor = System.Drawing.Color.Transparent;
            this.panelContent.BackgroundImage = null;
            this.panelContent.Controls.Add(this.webBrowser);
            this.panelContent.Font = null;
            this.panelContent.Name = "panelContent";
            // 
            // webBrowser
            // 
            this.webBrowser.AccessibleDescription = null;
            this.webBrowser.AccessibleName = null;
            this.webBrowser.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowser, "webBrowser");
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
            // 
            // panelCentral
            // 
            this.panelCentral.AccessibleDescription = null;
            this.panelCentral.AccessibleName = null;
            resources.ApplyResources(this.panelCentral, "panelCentral");
            this.panelCentral.BackColor = System.Drawing.Color.Transparent;
            this.panelCentral.BackgroundImage = null;
            this.panelCentral.Font = null;
            this.panelCentral.Name = "panelCentral";
            this.panelCentral.ReceiveMouseEvents = true;
            this.panelCentral.Theme = this.theme;
            // 
            // panelHeader
            // 
            this.panelHeader.AccessibleDescription = null;
            this.panelHeader.AccessibleName = null;
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.BackColor = System.Drawing.Color.Transparent;
            this.panelHeader.BackgroundImage = Resources.gallery_back_flip;
            this.panelHeader.Controls.Add(this.pictureBox6);
            this.panelHeader.Controls.Add(this.separator1);
            this.panelHeader.Controls.Add(this.labelTipCaption);
            this.panelHeader.Font = null;
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.ReceiveMouseEvents = true;
            this.panelHeader.Theme = this.theme;
            // 
            // pictureBox6
            // 
            this.pictureBox6.AccessibleDescription = null;
            this.pictureBox6.AccessibleName = null;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Animate = false;
            this.pictureBox6.BackgroundImage = null;
            this.pictureBox6.CornerSize = new System.Drawing.Size(0, 0);
            this.pictureBox6.CustomCornerSize = false;
            this.pictureBox6.Font = null;
            this.pictureBox6.Image = Resources.vReveal02;
            this.pictureBox6.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pictureBox6.ImageList = null;
            this.pictureBox6.ImageSet = "button";
            this.pictureBox6.ImageSize = new System.Drawing.Size(0, 0);
            this.pictureBox6.Interval = 100;
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.OneShot = false;
            this.pictureBox6.ReceiveMouseEvents = true;
            this.pictureBox6.Theme = this.theme;
            // 
            // separator1
            // 
            this.separator1.AccessibleDescription = null;
            this.separator1.AccessibleName = null;
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.BackgroundImage = null;
            this.separator1.CornerSize = new System.Drawing.Size(0, 0);
            this.separator1.CustomCornerSize = false;
            this.separator1.Font = null;
            this.separator1.ForeColor = System.Drawing.Color.Gray;
            this.separator1.ImageSet = "button";
            this.separator1.Name = "separator1";
            this.separator1.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
            this.separator1.ReceiveMouseEvents = true;
            this.separator1.Theme = this.theme;
            // 
            // labelTipCaption
            // 
            this.labelTipCaption.AccessibleDescription = null;
            this.labelTipCaption.AccessibleName = null;
            resources.ApplyResources(this.labelTipCaption, "labelTipCaption");
            this.labelTipCaption.BackgroundImage = null;
            this.labelTipCaption.BulletChar = "";
            this.labelTipCaption.BulletFont = null;
            this.labelTipCaption.CornerSize = new System.Drawing.Size(0, 0);
            this.labelTipCaption.CustomCornerSize = false;
            this.labelTipCaption.ForeColor = System.Drawing.Color.LightGray;
            this.labelTipCaption.ImageSet = "button";
            this.labelTipCaption.Name = "labelTipCaption";
            this.labelTipCaption.ReceiveMouseEvents = true;
            this.labelTipCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTipCaption.Theme = this.theme;
            // 
            // panelFooter
            // 
            this.panelFooter.AccessibleDescription = null;
            this.panelFooter.AccessibleName = null;
            resources.ApplyResources(this.panelFooter, "panelFooter");
            this.panelFooter.BackColor = System.Drawing.Color.Transparent;
            this.panelFooter.BackgroundImage = Resources.gallery_back_flip;
            this.panelFooter.Controls.Add(this.buttonClose);
            this.panelFooter.Controls.Add(this.buttonNextTip);
            this.panelFooter.Controls.Add(this.checkBoxShowOnStartup);
            this.panelFooter.Font = null;
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.ReceiveMouseEvents = true;
            this.panelFooter.Theme = this.theme;
            // 
            // buttonClose
            // 
            this.buttonClose.AccessibleDescription = null;
            this.buttonClose.AccessibleName = null;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BackgroundImage = null;
            this.buttonClose.Checked = false;
            this.buttonClose.CheckOnClick = false;
            this.buttonClose.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonClose.CustomCornerSize = false;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.buttonClose.Image = null;
            this.buttonClose.ImageDown = null;
            this.buttonClose.ImageOver = null;
            this.buttonClose.ImageSet = "button";
            this.buttonClose.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.OverlayImage = null;
            this.buttonClose.RadioButton = false;
            this.buttonClose.ReceiveMouseEvents = true;
            this.buttonClose.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonClose.Theme = this.theme;
            this.buttonClose.Click += new System.EventHandler(this.buttonContinue_Click);
            // 
            // buttonNextTip
            // 
            this.buttonNextTip.AccessibleDescription = null;
            this.buttonNextTip.AccessibleName = null;
            resources.ApplyResources(this.buttonNextTip, "buttonNextTip");
            this.buttonNextTip.BackColor = System.Drawing.Color.Transparent;
            this.buttonNextTip.BackgroundImage = null;
            this.buttonNextTip.Checked = false;
            this.buttonNextTip.CheckOnClick = false;
            this.buttonNextTip.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonNextTip.CustomCornerSize = false;
            this.buttonNextTip.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonNextTip.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.buttonNextTip.Image = null;
            this.buttonNextTip.ImageDown = null;
            this.buttonNextTip.ImageOver = null;
            this.buttonNextTip.ImageSet = "button";
            this.buttonNextTip.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonNextTip.Name = "buttonNextTip";
            this.buttonNextTip.OverlayImage = null;
            this.buttonNextTip.RadioButton = false;
            this.buttonNextTip.ReceiveMouseEvents = true;
            this.buttonNextTip.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonNextTip.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonNextTip.Theme = this.theme;
            this.buttonNextTip.Click += new System.EventHandler(this.buttonNextTip_Click);
            // 
            // checkBoxShowOnStartup
            // 
            this.checkBoxShowOnStartup.AccessibleDescription = null;
            this.checkBoxShowOnStartup.AccessibleName = null;
            resources.ApplyResources(this.checkBoxShowOnStartup, "checkBoxShowOnStartup");
            this.checkBoxShowOnStartup.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxShowOnStartup.BackgroundImage = null;
            this.checkBoxShowOnStartup.Checked = true;
            this.checkBoxShowOnStartup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowOnStartup.Font = null;
            this.checkBoxShowOnStartup.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBoxShowOnStartup.Name = "checkBoxShowOnStartup";
            this.checkBoxShowOnStartup.UseVisualStyleBackColor = false;
            // 
            // TipOfDayForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.BackgroundImage = null;
            this.CancelButton = this.buttonClose;
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "TipOfDayForm";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
