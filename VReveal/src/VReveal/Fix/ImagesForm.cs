/*
 * A themed popup lets the user choose one background image file and three more image files, each
 * shown as a thumbnail on a large button with a small delete button beside it. The constructor
 * copies the caller's paths, pads the image list to three slots and calls RefreshButtons, which
 * loads thumbnails and shows delete buttons only for files that exist. A thumbnail click opens a
 * file dialog and stores the chosen path; a delete click restores the spacer image and clears the
 * path. BackgroundImagePath and Images expose the result; the OK and close buttons carry the OK
 * and Cancel dialog results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DraneNia.Skin;
using VReveal.Properties;
using Button = DraneNia.Skin.Button;
using GroupBox = DraneNia.Skin.GroupBox;
using Panel = System.Windows.Forms.Panel;

namespace VReveal.Fix
{
    public class ImagesForm : TransparentControl
    {
        private IContainer components;
        public Button buttonBackground;
        private TableLayoutPanel tableLayoutPanel1;
        public Button button3;
        public Button button2;
        public Button button1;
        private GroupBox groupBox;
        private DraneNia.Skin.vRevealTheme.Theme theme1;
        private Separator separator1;
        private Panel panel1;
        private Button buttonDeleteBackground;
        private Panel panel4;
        private Panel panel3;
        private Button buttonDeleteImage2;
        private Panel panel2;
        private Button buttonDeleteImage1;
        private Button buttonDeleteImage3;
        private Panel panel5;
        private Button buttonClose;
        private Button buttonOk;
        public String BackgroundImagePath { get { return _backgroundImagePath; } }

        /// <summary>
        /// These two lists are parallel: index i in each pairs with Images[i], and the handlers map
        /// between them with IndexOf, so the order in which the constructor adds the buttons must
        /// match.
        /// </summary>
        private List<Button> _buttons = new List<Button>();
        private List<Button> _buttonsDelete = new List<Button>();
        private String _backgroundImagePath = "";
        /// <summary>
        /// After construction this list has at least three entries, and an empty string marks an
        /// empty slot; entries past the third are kept but never shown.
        /// </summary>
        public List<string> Images = new List<string>();

        public ImagesForm(string backgroundImagePath, List<String> images)
        {
            // Must run first, because the button fields are null until the designer code creates
            // them.
            InitializeComponent();

            _buttons.Add(button1);
            _buttons.Add(button2);
            _buttons.Add(button3);

            _buttonsDelete.Add(buttonDeleteImage1);
            _buttonsDelete.Add(buttonDeleteImage2);
            _buttonsDelete.Add(buttonDeleteImage3);

            _backgroundImagePath = backgroundImagePath;

            foreach (string s in images)
            {
                Images.Add(s);
            }

            // Padding lets the click handlers assign Images[0..2] by index without going out of
            // range, e.g. a one-path list becomes [path, "", ""].
            while (Images.Count < 3)
                Images.Add("");

            RefreshButtons();
        }

        private void RefreshButtons()
        {
            try
            {
                // File.Exists is false for an empty string, so a cleared path falls to the spacer
                // branch.
                if (BackgroundImagePath != null && File.Exists(BackgroundImagePath))
                {
                    buttonBackground.Image = (Bitmap)Image.FromFile(BackgroundImagePath);
                    buttonDeleteBackground.Visible = true;
                }
                else
                {
                    buttonBackground.Image = Resources.spacer;
                    buttonDeleteBackground.Visible = false;
                }

                for (int i = 0; i < _buttons.Count; i++)
                {
                    Button button = _buttons[i];
                    if (i < Images.Count && File.Exists(Images[i]))
                    {
                        button.Image = (Bitmap)Image.FromFile(Images[i]);
                        _buttonsDelete[i].Visible = true;
                    }
                    else
                    {
                        button.Image = Resources.spacer;
                        _buttonsDelete[i].Visible = false;
                    }
                }
            }
            catch { }
        }

        private void button_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();

            if (open.ShowDialog() == DialogResult.OK)
            {
                Button button = sender as Button;
                try
                {
                    // The file is loaded before any path is stored, so a file that fails to load
                    // leaves the path and delete-button visibility unchanged.
                    button.Image = (Bitmap)Image.FromFile(open.FileName);

                    if (button == this.buttonBackground)
                    {
                        _backgroundImagePath = open.FileName;
                        buttonDeleteBackground.Visible = true;
                    }
                    else
                    {
                        // IndexOf gives the slot 0 to 2, which also indexes Images and
                        // _buttonsDelete.
                        Images[_buttons.IndexOf(button)] = open.FileName;
                        _buttonsDelete[_buttons.IndexOf(button)].Visible = true;
                    }
                }
                catch { }
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == buttonDeleteBackground)
            {
                buttonBackground.Image = Resources.spacer;
                _backgroundImagePath = "";
            }
            else
            {
                // The delete button's index picks the same slot in _buttons and Images.
                _buttons[_buttonsDelete.IndexOf(button)].Image = Resources.spacer;
                Images[_buttonsDelete.IndexOf(button)] = "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Thumbnail buttons are wired to button_Click and delete buttons to buttonDelete_Click
        /// here; the table puts the background in column 0, a separator in column 1 and image slots
        /// one to three in columns 2 to 4.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImagesForm));
            this.groupBox = new DraneNia.Skin.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonDeleteBackground = new DraneNia.Skin.Button();
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.buttonBackground = new DraneNia.Skin.Button();
            this.separator1 = new DraneNia.Skin.Separator();
            this.panel4 = new System.Windows.Forms.Panel();
            this.buttonDeleteImage3 = new DraneNia.Skin.Button();
            this.button3 = new DraneNia.Skin.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonDeleteImage2 = new DraneNia.Skin.Button();
            this.button2 = new DraneNia.Skin.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonDeleteImage1 = new DraneNia.Skin.Button();
            this.button1 = new DraneNia.Skin.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.buttonOk = new DraneNia.Skin.Button();
            this.buttonClose = new DraneNia.Skin.Button();
            this.groupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.AccessibleDescription = null;
            this.groupBox.AccessibleName = null;
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.BackgroundImage = null;
            this.groupBox.BackOpacity = 255;
            this.groupBox.Controls.Add(this.tableLayoutPanel1);
            this.groupBox.Controls.Add(this.panel5);
            this.groupBox.Controls.Add(this.buttonClose);
            this.groupBox.Corners = new System.Windows.Forms.Padding(0);
            this.groupBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBox.CustomCornerSize = false;
            this.groupBox.Font = null;
            this.groupBox.ForeColor = System.Drawing.Color.White;
            this.groupBox.ImageSet = "groupbox_popup";
            this.groupBox.Name = "groupBox";
            this.groupBox.Opacity = 90;
            this.groupBox.ReceiveMouseEvents = true;
            this.groupBox.Theme = this.theme1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AccessibleDescription = null;
            this.tableLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackgroundImage = null;
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.separator1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 2, 0);
            this.tableLayoutPanel1.Font = null;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.buttonDeleteBackground);
            this.panel1.Controls.Add(this.buttonBackground);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // buttonDeleteBackground
            // 
            this.buttonDeleteBackground.AccessibleDescription = null;
            this.buttonDeleteBackground.AccessibleName = null;
            resources.ApplyResources(this.buttonDeleteBackground, "buttonDeleteBackground");
            this.buttonDeleteBackground.BackColor = System.Drawing.Color.Transparent;
            this.buttonDeleteBackground.BackgroundImage = null;
            this.buttonDeleteBackground.Checked = false;
            this.buttonDeleteBackground.CheckOnClick = false;
            this.buttonDeleteBackground.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonDeleteBackground.CustomCornerSize = false;
            this.buttonDeleteBackground.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonDeleteBackground.Font = null;
            this.buttonDeleteBackground.ForeColor = System.Drawing.Color.White;
            this.buttonDeleteBackground.Image = global::VReveal.Properties.Resources.close_icon;
            this.buttonDeleteBackground.ImageDown = null;
            this.buttonDeleteBackground.ImageOver = null;
            this.buttonDeleteBackground.ImageSet = "button_small";
            this.buttonDeleteBackground.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonDeleteBackground.Name = "buttonDeleteBackground";
            this.buttonDeleteBackground.OverlayImage = null;
            this.buttonDeleteBackground.RadioButton = false;
            this.buttonDeleteBackground.ReceiveMouseEvents = true;
            this.buttonDeleteBackground.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonDeleteBackground.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonDeleteBackground.Theme = this.theme1;
            this.buttonDeleteBackground.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonBackground
            // 
            this.buttonBackground.AccessibleDescription = null;
            this.buttonBackground.AccessibleName = null;
            resources.ApplyResources(this.buttonBackground, "buttonBackground");
            this.buttonBackground.BackgroundImage = null;
            this.buttonBackground.Checked = false;
            this.buttonBackground.CheckOnClick = false;
            this.buttonBackground.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonBackground.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonBackground.CustomCornerSize = false;
            this.buttonBackground.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonBackground.Image = global::VReveal.Properties.Resources.filter_base;
            this.buttonBackground.ImageDown = null;
            this.buttonBackground.ImageOver = null;
            this.buttonBackground.ImageSet = "filter";
            this.buttonBackground.ImageSize = new System.Drawing.Size(225, 150);
            this.buttonBackground.Name = "buttonBackground";
            this.buttonBackground.OverlayImage = null;
            this.buttonBackground.RadioButton = false;
            this.buttonBackground.ReceiveMouseEvents = true;
            this.buttonBackground.TextImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonBackground.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonBackground.Theme = this.theme1;
            this.buttonBackground.Click += new System.EventHandler(this.button_Click);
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
            this.separator1.ForeColor = System.Drawing.Color.Silver;
            this.separator1.ImageSet = "button";
            this.separator1.Name = "separator1";
            this.separator1.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
            this.separator1.ReceiveMouseEvents = true;
            this.separator1.Theme = null;
            // 
            // panel4
            // 
            this.panel4.AccessibleDescription = null;
            this.panel4.AccessibleName = null;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackgroundImage = null;
            this.panel4.Controls.Add(this.buttonDeleteImage3);
            this.panel4.Controls.Add(this.button3);
            this.panel4.Font = null;
            this.panel4.Name = "panel4";
            // 
            // buttonDeleteImage3
            // 
            this.buttonDeleteImage3.AccessibleDescription = null;
            this.buttonDeleteImage3.AccessibleName = null;
            resources.ApplyResources(this.buttonDeleteImage3, "buttonDeleteImage3");
            this.buttonDeleteImage3.BackColor = System.Drawing.Color.Transparent;
            this.buttonDeleteImage3.BackgroundImage = null;
            this.buttonDeleteImage3.Checked = false;
            this.buttonDeleteImage3.CheckOnClick = false;
            this.buttonDeleteImage3.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonDeleteImage3.CustomCornerSize = false;
            this.buttonDeleteImage3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonDeleteImage3.Font = null;
            this.buttonDeleteImage3.ForeColor = System.Drawing.Color.White;
            this.buttonDeleteImage3.Image = global::VReveal.Properties.Resources.close_icon;
            this.buttonDeleteImage3.ImageDown = null;
            this.buttonDeleteImage3.ImageOver = null;
            this.buttonDeleteImage3.ImageSet = "button_small";
            this.buttonDeleteImage3.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonDeleteImage3.Name = "buttonDeleteImage3";
            this.buttonDeleteImage3.OverlayImage = null;
            this.buttonDeleteImage3.RadioButton = false;
            this.buttonDeleteImage3.ReceiveMouseEvents = true;
            this.buttonDeleteImage3.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonDeleteImage3.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonDeleteImage3.Theme = this.theme1;
            this.buttonDeleteImage3.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // button3
            // 
            this.button3.AccessibleDescription = null;
            this.button3.AccessibleName = null;
            resources.ApplyResources(this.button3, "button3");
            this.button3.BackgroundImage = null;
            this.button3.Checked = false;
            this.button3.CheckOnClick = false;
            this.button3.CornerSize = new System.Drawing.Size(0, 0);
            this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button3.CustomCornerSize = false;
            this.button3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button3.Image = global::VReveal.Properties.Resources.filter_base;
            this.button3.ImageDown = null;
            this.button3.ImageOver = null;
            this.button3.ImageSet = "filter";
            this.button3.ImageSize = new System.Drawing.Size(225, 150);
            this.button3.Name = "button3";
            this.button3.OverlayImage = null;
            this.button3.RadioButton = false;
            this.button3.ReceiveMouseEvents = true;
            this.button3.TextImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button3.Theme = this.theme1;
            this.button3.Click += new System.EventHandler(this.button_Click);
            // 
            // panel3
            // 
            this.panel3.AccessibleDescription = null;
            this.panel3.AccessibleName = null;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackgroundImage = null;
            this.panel3.Controls.Add(this.buttonDeleteImage2);
            this.panel3.Controls.Add(this.button2);
            this.panel3.Font = null;
            this.panel3.Name = "panel3";
            // 
            // buttonDeleteImage2
            // 
            this.buttonDeleteImage2.AccessibleDescription = null;
            this.buttonDeleteImage2.AccessibleName = null;
            resources.ApplyResources(this.buttonDeleteImage2, "buttonDeleteImage2");
            this.buttonDeleteImage2.BackColor = System.Drawing.Color.Transparent;
            this.buttonDeleteImage2.BackgroundImage = null;
            this.buttonDeleteImage2.Checked = false;
            this.buttonDeleteImage2.CheckOnClick = false;
            this.buttonDeleteImage2.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonDeleteImage2.CustomCornerSize = false;
            this.buttonDeleteImage2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonDeleteImage2.Font = null;
            this.buttonDeleteImage2.ForeColor = System.Drawing.Color.White;
            this.buttonDeleteImage2.Image = global::VReveal.Properties.Resources.close_icon;
            this.buttonDeleteImage2.ImageDown = null;
            this.buttonDeleteImage2.ImageOver = null;
            this.buttonDeleteImage2.ImageSet = "button_small";
            this.buttonDeleteImage2.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonDeleteImage2.Name = "buttonDeleteImage2";
            this.buttonDeleteImage2.OverlayImage = null;
            this.buttonDeleteImage2.RadioButton = false;
            this.buttonDeleteImage2.ReceiveMouseEvents = true;
            this.buttonDeleteImage2.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonDeleteImage2.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonDeleteImage2.Theme = this.theme1;
            this.buttonDeleteImage2.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // button2
            // 
            this.button2.AccessibleDescription = null;
            this.button2.AccessibleName = null;
            resources.ApplyResources(this.button2, "button2");
            this.button2.BackgroundImage = null;
            this.button2.Checked = false;
            this.button2.CheckOnClick = false;
            this.button2.CornerSize = new System.Drawing.Size(0, 0);
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.CustomCornerSize = false;
            this.button2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button2.Image = global::VReveal.Properties.Resources.filter_base;
            this.button2.ImageDown = null;
            this.button2.ImageOver = null;
            this.button2.ImageSet = "filter";
            this.button2.ImageSize = new System.Drawing.Size(225, 150);
            this.button2.Name = "button2";
            this.button2.OverlayImage = null;
            this.button2.RadioButton = false;
            this.button2.ReceiveMouseEvents = true;
            this.button2.TextImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button2.Theme = this.theme1;
            this.button2.Click += new System.EventHandler(this.button_Click);
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.Controls.Add(this.buttonDeleteImage1);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            // 
            // buttonDeleteImage1
            // 
            this.buttonDeleteImage1.AccessibleDescription = null;
            this.buttonDeleteImage1.AccessibleName = null;
            resources.ApplyResources(this.buttonDeleteImage1, "buttonDeleteImage1");
            this.buttonDeleteImage1.BackColor = System.Drawing.Color.Transparent;
            this.buttonDeleteImage1.BackgroundImage = null;
            this.buttonDeleteImage1.Checked = false;
            this.buttonDeleteImage1.CheckOnClick = false;
            this.buttonDeleteImage1.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonDeleteImage1.CustomCornerSize = false;
            this.buttonDeleteImage1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonDeleteImage1.Font = null;
            this.buttonDeleteImage1.ForeColor = System.Drawing.Color.White;
            this.buttonDeleteImage1.Image = global::VReveal.Properties.Resources.close_icon;
            this.buttonDeleteImage1.ImageDown = null;
            this.buttonDeleteImage1.ImageOver = null;
            this.buttonDeleteImage1.ImageSet = "button_small";
            this.buttonDeleteImage1.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonDeleteImage1.Name = "buttonDeleteImage1";
            this.buttonDeleteImage1.OverlayImage = null;
            this.buttonDeleteImage1.RadioButton = false;
            this.buttonDeleteImage1.ReceiveMouseEvents = true;
            this.buttonDeleteImage1.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonDeleteImage1.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonDeleteImage1.Theme = this.theme1;
            this.buttonDeleteImage1.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // button1
            // 
            this.button1.AccessibleDescription = null;
            this.button1.AccessibleName = null;
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackgroundImage = null;
            this.button1.Checked = false;
            this.button1.CheckOnClick = false;
            this.button1.CornerSize = new System.Drawing.Size(0, 0);
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.CustomCornerSize = false;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button1.Image = global::VReveal.Properties.Resources.filter_base;
            this.button1.ImageDown = null;
            this.button1.ImageOver = null;
            this.button1.ImageSet = "filter";
            this.button1.ImageSize = new System.Drawing.Size(225, 150);
            this.button1.Name = "button1";
            this.button1.OverlayImage = null;
            this.button1.RadioButton = false;
            this.button1.ReceiveMouseEvents = true;
            this.button1.TextImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button1.Theme = this.theme1;
            this.button1.Click += new System.EventHandler(this.button_Click);
            // 
            // panel5
            // 
            this.panel5.AccessibleDescription = null;
            this.panel5.AccessibleName = null;
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.BackgroundImage = null;
            this.panel5.Controls.Add(this.buttonOk);
            this.panel5.Font = null;
            this.panel5.ForeColor = System.Drawing.Color.White;
            this.panel5.Name = "panel5";
            // 
            // buttonOk
            // 
            this.buttonOk.AccessibleDescription = null;
            this.buttonOk.AccessibleName = null;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.BackgroundImage = null;
            this.buttonOk.Checked = false;
            this.buttonOk.CheckOnClick = false;
            this.buttonOk.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonOk.CustomCornerSize = false;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Font = null;
            this.buttonOk.Image = null;
            this.buttonOk.ImageDown = null;
            this.buttonOk.ImageOver = null;
            this.buttonOk.ImageSet = "button";
            this.buttonOk.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.OverlayImage = null;
            this.buttonOk.RadioButton = false;
            this.buttonOk.ReceiveMouseEvents = true;
            this.buttonOk.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonOk.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonOk.Theme = this.theme1;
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
            this.buttonClose.Font = null;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Image = global::VReveal.Properties.Resources.close_icon;
            this.buttonClose.ImageDown = null;
            this.buttonClose.ImageOver = null;
            this.buttonClose.ImageSet = "button_small";
            this.buttonClose.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.OverlayImage = null;
            this.buttonClose.RadioButton = false;
            this.buttonClose.ReceiveMouseEvents = true;
            this.buttonClose.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonClose.Theme = this.theme1;
            // 
            // ImagesForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox);
            this.Icon = null;
            this.Name = "ImagesForm";
            this.groupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
