/*
 * Builds a tab control from a header strip of speed buttons and a page area that holds
 * caller-supplied panels. Each panel and its header button reference each other through Tag.
 * Checking a button moves its panel to child index 0 of the page area, the front of the z-order,
 * which with Fill docking makes it the visible page. ActiveTab reads and sets the selection
 * through the buttons' Checked state. AddTab and RemoveTab keep the two collections paired and
 * reselect a page when needed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalvaTia
{
    public class WelvifenTabControl : UserControl
    {
        /// <summary>
        /// The width and the two images are read only inside AddTab, so changing them affects only
        /// tabs added afterwards.
        /// </summary>
        private int _headerBtnWidth = 100;
        private Image _headerBtnImageOn;
        private Image _headerBtnImageOff;

        public WelvifenTabControl()
        {
            InitializeComponent();
        }

        #region Properties

        public int HeaderBtnWidth
        {
            get { return _headerBtnWidth; }
            set { _headerBtnWidth = value; }
        }

        public int HeaderHeight
        {
            get { return panelHeader.Height; }
            set { panelHeader.Height = value; }
        }

        public Color HeaderBackColor
        {
            get { return panelHeader.BackColor; }
            set { panelHeader.BackColor = value; }
        }

        public Image HeaderBackImage
        {
            get { return panelHeader.BackgroundImage; }
            set { panelHeader.BackgroundImage = value; }
        }

        public Image HeaderBtnImageOn
        {
            get { return _headerBtnImageOn; }
            set { _headerBtnImageOn = value; }
        }

        public Image HeaderBtnImageOff
        {
            get { return _headerBtnImageOff; }
            set { _headerBtnImageOff = value; }
        }

        public Color PageBackColor
        {
            get { return panelPage.BackColor; }
            set { panelPage.BackColor = value; }
        }

        public Image PageBackImage
        {
            get { return panelPage.BackgroundImage; }
            set { panelPage.BackgroundImage = value; }
        }

        #endregion

        #region Public

        public void AddTab(Panel tabPanel)
        {
            WelvifenSpeedButton tabBtn = null;

            // Re-adding a panel reuses the button already tagged with it instead of creating a
            // second one.
            foreach (Control ctrl in panelHeader.Controls)
            {
                if (ctrl.Tag == tabPanel)
                {
                    tabBtn = ctrl as WelvifenSpeedButton;
                }
            }

            if (tabBtn == null)
            {
                tabBtn = new WelvifenSpeedButton();
                tabBtn.Name = @"btn" + tabPanel.Name;
                string tabBtnName = tabBtn.Name;
                int i = 0;
                bool found;
                // Rescans until the name is unused. A panel "Main" gives "btnMain", then
                // "btnMain_0", then "btnMain_1" as clashes are found.
                do
                {
                    found = false;
                    foreach (Control ctrl in panelHeader.Controls)
                    {
                        if (ctrl.Name == tabBtnName)
                        {
                            found = true;
                            tabBtnName = tabBtn.Name + @"_" + (i++);
                            break;
                        }
                    }
                } while (found);
                tabBtn.Name = tabBtnName;
                tabBtn.Width = _headerBtnWidth;
                tabBtn.Height = panelHeader.Height;
                // A panel with empty Text is labelled with the generated button name.
                tabBtn.Text = (tabPanel.Text != "" ? tabPanel.Text : tabBtn.Name);
                tabBtn.Tag = tabPanel;
                tabBtn.Mode = WelvifenSpeedButtonMode.RadioButton;
                tabBtn.BackColor = HeaderBackColor;
                tabBtn.ForeColor = ForeColor;
                tabBtn.Image = HeaderBtnImageOff;
                tabBtn.ImageOver = HeaderBtnImageOff;
                tabBtn.ImageDown = HeaderBtnImageOn;
                tabBtn.ImageDownOver = HeaderBtnImageOn;
                tabBtn.ImageDisabled = HeaderBtnImageOff;
                // Left docking lines the buttons up in the header in the order they are added.
                tabBtn.Dock = DockStyle.Left;
                tabBtn.CheckedChanged += tabBtn_CheckedChanged;
                
                panelHeader.Controls.Add(tabBtn);
            }

            // Closes the two-way link that ActiveTab and tabBtn_CheckedChanged depend on.
            tabPanel.Tag = tabBtn;
            tabPanel.Dock = DockStyle.Fill;
            tabPanel.BackColor = ColorSheme.WelsanoSkinColors.Transparent;
            panelPage.Controls.Add(tabPanel);
            
            // Checking the button normally brings the panel forward. The explicit SetChildIndex
            // still covers a button that was already checked and so raises no CheckedChanged.
            ActiveTab = tabPanel;
            panelPage.Controls.SetChildIndex(tabPanel, 0);
        }

        public void RemoveTab(Panel tabPanel)
        {
            if (!panelPage.Controls.Contains(tabPanel))
            {
                return;
            }

            // Child index 0 is the front, visible page; only when that page is removed does a new
            // one need to be shown.
            bool removeIsVisible = (panelPage.Controls.GetChildIndex(tabPanel) == 0);
            foreach (Control ctrl in panelHeader.Controls)
            {
                if (ctrl.Tag == tabPanel)
                {
                    panelHeader.Controls.Remove(ctrl);
                }
            }
            panelPage.Controls.Remove(tabPanel);
            if (removeIsVisible && panelPage.Controls.Count > 0)
            {
                // Whichever panel is now frontmost becomes active, so its button shows as checked.
                ActiveTab = panelPage.Controls[0] as Panel;
            }
        }

        #endregion

        #region Private
        
        private void tabBtn_CheckedChanged(object sender, EventArgs e) {
            WelvifenSpeedButton tabBtn = sender as WelvifenSpeedButton;

            // Unchecking is ignored; the newly checked button's own event brings its panel
            // forward.
            if (tabBtn.Checked)
            {
                panelPage.Controls.SetChildIndex(tabBtn.Tag as Panel, 0);
            }
        }

        public Panel ActiveTab
        {
            get
            {
                foreach (Control c in panelPage.Controls)
                {
                    // Panels without a Tag are skipped; any other Tag is treated as the paired
                    // button.
                    if (c.Tag != null && (c.Tag as WelvifenSpeedButton).Checked)
                    {
                        return c as Panel;
                    }
                }
                return null;
            }

            set
            {
                // Panels not in the page area are ignored, so passing an unadded panel changes
                // nothing.
                if (panelPage.Controls.Contains(value))
                {
                    (value.Tag as WelvifenSpeedButton).Checked = true;
                }
            }
        }

        #endregion

        #region Autogenerated
        private IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panelPage = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(450, 31);
            this.panelHeader.TabIndex = 0;
            // 
            // panelPage
            // 
            this.panelPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPage.Location = new System.Drawing.Point(0, 31);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new System.Drawing.Size(450, 516);
            this.panelPage.TabIndex = 1;
            // 
            // WelvifenTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelPage);
            this.Controls.Add(this.panelHeader);
            this.Name = "WelvifenTabControl";
            this.Size = new System.Drawing.Size(450, 547);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The header strip holds only the tab buttons, and the page area holds only the tab
        /// panels.
        /// </summary>
        private Panel panelHeader;
        private Panel panelPage;

        #endregion Autogenerated
    }
}
