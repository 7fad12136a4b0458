/*
 * Shows every slide template as a large button in a horizontal strip, each with the base image,
 * the template's rendered overlay and its name, and lets the user pick one. The constructor
 * renders all templates through SlideTemplateCollection, builds one button per item and fills each
 * from Renderers and Items by the same index. Previous and Next move _startImageIndex,
 * SetScrollTarget turns that index into a pixel target, and a 10 ms timer eases panelHolder toward
 * it. Clicking a template stores its button and sets DialogResult to OK, and SelectedTemplate then
 * returns that button's text.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using DraneNia.Skin;

namespace VReveal.Fix
{
    public class TemplateForm : DraneNia.Skin.TransparentControl
    {
        private System.ComponentModel.IContainer components;
        private DraneNia.Skin.GroupBox groupBox;
        private DraneNia.Skin.vRevealTheme.Theme theme1;
        private DraneNia.Skin.Button buttonClose;
        private System.Windows.Forms.Panel panelParent;
        private System.Windows.Forms.Panel panel1;
        private DraneNia.Skin.Button buttonNext;
        private DraneNia.Skin.Button buttonPrevious;
        private System.Windows.Forms.Panel panel2;
        private DraneNia.Skin.Button button6;
        private DraneNia.Skin.Button button4;
        private DraneNia.Skin.Button button5;
        private DraneNia.Skin.Button button7;
        private DraneNia.Skin.Panel panelHolder;
        public DraneNia.Skin.Button button3;
        public DraneNia.Skin.Button button2;
        public DraneNia.Skin.Button button1;
        /// <summary>
        /// Set only by button_Click, so it stays null until a template is clicked.
        /// </summary>
        private DraneNia.Skin.Button _selectedButton;

        /// <summary>
        /// Disposing components also disposes theme1, because theme1 was constructed with that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three buttons placed in panelHolder here are dropped by the constructor's
        /// Controls.Clear, so only the generated buttons remain.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VReveal.Fix.TemplateForm));
            this.groupBox = new DraneNia.Skin.GroupBox();
            this.panelParent = new System.Windows.Forms.Panel();
            this.panelHolder = new DraneNia.Skin.Panel();
            this.button3 = new DraneNia.Skin.Button();
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.button2 = new DraneNia.Skin.Button();
            this.button1 = new DraneNia.Skin.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button7 = new DraneNia.Skin.Button();
            this.button6 = new DraneNia.Skin.Button();
            this.button4 = new DraneNia.Skin.Button();
            this.button5 = new DraneNia.Skin.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonNext = new DraneNia.Skin.Button();
            this.buttonPrevious = new DraneNia.Skin.Button();
            this.buttonClose = new DraneNia.Skin.Button();
            this.groupBox.SuspendLayout();
            this.panelParent.SuspendLayout();
            this.panelHolder.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.AccessibleDescription = null;
            this.groupBox.AccessibleName = null;
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.BackgroundImage = null;
            this.groupBox.BackOpacity = 255;
            this.groupBox.Controls.Add(this.panelParent);
            this.groupBox.Controls.Add(this.panel2);
            this.groupBox.Controls.Add(this.panel1);
            this.groupBox.Controls.Add(this.buttonClose);
            this.groupBox.Corners = new System.Windows.Forms.Padding(0);
            this.groupBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBox.CustomCornerSize = false;
            this.groupBox.Font = null;
            this.groupBox.ForeColor = System.Drawing.Color.White;
            this.groupBox.ImageSet = "groupbox_popup";
            this.groupBox.Name = "groupBox";
            this.groupBox.Opacity = 95;
            this.groupBox.ReceiveMouseEvents = true;
            this.groupBox.Theme = this.theme1;
            // 
            // panelParent
            // 
            this.panelParent.AccessibleDescription = null;
            this.panelParent.AccessibleName = null;
            resources.ApplyResources(this.panelParent, "panelParent");
            this.panelParent.BackgroundImage = null;
            this.panelParent.Controls.Add(this.panelHolder);
            this.panelParent.Font = null;
            this.panelParent.Name = "panelParent";
            // 
            // panelHolder
            // 
            this.panelHolder.AccessibleDescription = null;
            this.panelHolder.AccessibleName = null;
            resources.ApplyResources(this.panelHolder, "panelHolder");
            this.panelHolder.BackgroundImage = null;
            this.panelHolder.Controls.Add(this.button3);
            this.panelHolder.Controls.Add(this.button2);
            this.panelHolder.Controls.Add(this.button1);
            this.panelHolder.Font = null;
            this.panelHolder.Name = "panelHolder";
            this.panelHolder.ReceiveMouseEvents = true;
            this.panelHolder.Theme = null;
            // 
            // button3
            // 
            this.button3.AccessibleDescription = null;
            this.button3.AccessibleName = null;
            resources.ApplyResources(this.button3, "button3");
            this.button3.BackgroundImage = null;
            this.button3.Checked = false;
            this.button3.CheckOnClick = true;
            this.button3.CornerSize = new System.Drawing.Size(0, 0);
            this.button3.CustomCornerSize = false;
            this.button3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button3.Image = global::VReveal.Properties.Resources.filter_base;
            this.button3.ImageDown = null;
            this.button3.ImageOver = null;
            this.button3.ImageSet = "filter";
            this.button3.ImageSize = new System.Drawing.Size(300, 200);
            this.button3.Name = "button3";
            this.button3.OverlayImage = null;
            this.button3.RadioButton = false;
            this.button3.ReceiveMouseEvents = true;
            this.button3.TextImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button3.Theme = this.theme1;
            // 
            // button2
            // 
            this.button2.AccessibleDescription = null;
            this.button2.AccessibleName = null;
            resources.ApplyResources(this.button2, "button2");
            this.button2.BackgroundImage = null;
            this.button2.Checked = false;
            this.button2.CheckOnClick = true;
            this.button2.CornerSize = new System.Drawing.Size(0, 0);
            this.button2.CustomCornerSize = false;
            this.button2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button2.Image = global::VReveal.Properties.Resources.filter_base;
            this.button2.ImageDown = null;
            this.button2.ImageOver = null;
            this.button2.ImageSet = "filter";
            this.button2.ImageSize = new System.Drawing.Size(300, 200);
            this.button2.Name = "button2";
            this.button2.OverlayImage = null;
            this.button2.RadioButton = false;
            this.button2.ReceiveMouseEvents = true;
            this.button2.TextImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button2.Theme = this.theme1;
            // 
            // button1
            // 
            this.button1.AccessibleDescription = null;
            this.button1.AccessibleName = null;
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackgroundImage = null;
            this.button1.Checked = false;
            this.button1.CheckOnClick = true;
            this.button1.CornerSize = new System.Drawing.Size(0, 0);
            this.button1.CustomCornerSize = false;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button1.Image = global::VReveal.Properties.Resources.filter_base;
            this.button1.ImageDown = null;
            this.button1.ImageOver = null;
            this.button1.ImageSet = "filter";
            this.button1.ImageSize = new System.Drawing.Size(300, 200);
            this.button1.Name = "button1";
            this.button1.OverlayImage = null;
            this.button1.RadioButton = false;
            this.button1.ReceiveMouseEvents = true;
            this.button1.TextImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button1.Theme = this.theme1;
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.Controls.Add(this.button7);
            this.panel2.Controls.Add(this.button6);
            this.panel2.Controls.Add(this.button4);
            this.panel2.Controls.Add(this.button5);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            // 
            // button7
            // 
            this.button7.AccessibleDescription = null;
            this.button7.AccessibleName = null;
            resources.ApplyResources(this.button7, "button7");
            this.button7.BackgroundImage = null;
            this.button7.Checked = true;
            this.button7.CheckOnClick = true;
            this.button7.CornerSize = new System.Drawing.Size(0, 0);
            this.button7.CustomCornerSize = false;
            this.button7.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button7.Font = null;
            this.button7.Image = null;
            this.button7.ImageDown = null;
            this.button7.ImageOver = null;
            this.button7.ImageSet = "button_left";
            this.button7.ImageSize = new System.Drawing.Size(0, 0);
            this.button7.Name = "button7";
            this.button7.OverlayImage = null;
            this.button7.RadioButton = true;
            this.button7.ReceiveMouseEvents = true;
            this.button7.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button7.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.button7.Theme = this.theme1;
            // 
            // button6
            // 
            this.button6.AccessibleDescription = null;
            this.button6.AccessibleName = null;
            resources.ApplyResources(this.button6, "button6");
            this.button6.BackgroundImage = null;
            this.button6.Checked = false;
            this.button6.CheckOnClick = true;
            this.button6.CornerSize = new System.Drawing.Size(0, 0);
            this.button6.CustomCornerSize = false;
            this.button6.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button6.Font = null;
            this.button6.Image = null;
            this.button6.ImageDown = null;
            this.button6.ImageOver = null;
            this.button6.ImageSet = "button_right";
            this.button6.ImageSize = new System.Drawing.Size(0, 0);
            this.button6.Name = "button6";
            this.button6.OverlayImage = null;
            this.button6.RadioButton = true;
            this.button6.ReceiveMouseEvents = true;
            this.button6.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button6.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.button6.Theme = this.theme1;
            // 
            // button4
            // 
            this.button4.AccessibleDescription = null;
            this.button4.AccessibleName = null;
            resources.ApplyResources(this.button4, "button4");
            this.button4.BackgroundImage = null;
            this.button4.Checked = false;
            this.button4.CheckOnClick = true;
            this.button4.CornerSize = new System.Drawing.Size(0, 0);
            this.button4.CustomCornerSize = false;
            this.button4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button4.Font = null;
            this.button4.Image = null;
            this.button4.ImageDown = null;
            this.button4.ImageOver = null;
            this.button4.ImageSet = "button_mid";
            this.button4.ImageSize = new System.Drawing.Size(0, 0);
            this.button4.Name = "button4";
            this.button4.OverlayImage = null;
            this.button4.RadioButton = true;
            this.button4.ReceiveMouseEvents = true;
            this.button4.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button4.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.button4.Theme = this.theme1;
            // 
            // button5
            // 
            this.button5.AccessibleDescription = null;
            this.button5.AccessibleName = null;
            resources.ApplyResources(this.button5, "button5");
            this.button5.BackgroundImage = null;
            this.button5.Checked = false;
            this.button5.CheckOnClick = true;
            this.button5.CornerSize = new System.Drawing.Size(0, 0);
            this.button5.CustomCornerSize = false;
            this.button5.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button5.Font = null;
            this.button5.Image = null;
            this.button5.ImageDown = null;
            this.button5.ImageOver = null;
            this.button5.ImageSet = "button_mid";
            this.button5.ImageSize = new System.Drawing.Size(0, 0);
            this.button5.Name = "button5";
            this.button5.OverlayImage = null;
            this.button5.RadioButton = true;
            this.button5.ReceiveMouseEvents = true;
            this.button5.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button5.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.button5.Theme = this.theme1;
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.buttonNext);
            this.panel1.Controls.Add(this.buttonPrevious);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // buttonNext
            // 
            this.buttonNext.AccessibleDescription = null;
            this.buttonNext.AccessibleName = null;
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.BackgroundImage = null;
            this.buttonNext.Checked = false;
            this.buttonNext.CheckOnClick = false;
            this.buttonNext.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonNext.CustomCornerSize = false;
            this.buttonNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonNext.Font = null;
            this.buttonNext.Image = null;
            this.buttonNext.ImageDown = null;
            this.buttonNext.ImageOver = null;
            this.buttonNext.ImageSet = "button_right";
            this.buttonNext.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.OverlayImage = null;
            this.buttonNext.RadioButton = false;
            this.buttonNext.ReceiveMouseEvents = true;
            this.buttonNext.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonNext.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonNext.Theme = this.theme1;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.AccessibleDescription = null;
            this.buttonPrevious.AccessibleName = null;
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.BackgroundImage = null;
            this.buttonPrevious.Checked = false;
            this.buttonPrevious.CheckOnClick = false;
            this.buttonPrevious.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonPrevious.CustomCornerSize = false;
            this.buttonPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonPrevious.Font = null;
            this.buttonPrevious.Image = null;
            this.buttonPrevious.ImageDown = null;
            this.buttonPrevious.ImageOver = null;
            this.buttonPrevious.ImageSet = "button_left";
            this.buttonPrevious.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.OverlayImage = null;
            this.buttonPrevious.RadioButton = false;
            this.buttonPrevious.ReceiveMouseEvents = true;
            this.buttonPrevious.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonPrevious.Theme = this.theme1;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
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
            // $this
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox);
            this.Icon = null;
            this.Name = "TemplateForm";
            this.Selectable = true;
            this.groupBox.ResumeLayout(false);
            this.panelParent.ResumeLayout(false);
            this.panelHolder.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the template Name that RefreshButtons wrote into the clicked button's Text, or
        /// an empty string when nothing has been clicked.
        /// </summary>
        public string SelectedTemplate
        {
            get
            {
                if (_selectedButton != null)
                {
                    return _selectedButton.Text;
                }
                else
                {
                    return "";
                }
            }
        }

        private Timer scrollTimer = new Timer();
        private List<DraneNia.Skin.Button> _buttons = new List<DraneNia.Skin.Button>();
        private Bitmap _baseImage;

        /// <summary>
        /// The number of pixels the strip should be shifted left; the timer drives panelHolder.Left
        /// toward its negation.
        /// </summary>
        private int ScrollTarget;
        /// <summary>
        /// Keeps the leftmost visible button 17 px in from the edge: index 0 sits at X 0, so the
        /// target is -17 and Left settles at 17.
        /// </summary>
        private int leftOffset = 17;

        /// <summary>
        /// Index of the leftmost visible template. Next and Previous keep it between 0 and Count -
        /// 3.
        /// </summary>
        private int _startImageIndex;

        public TemplateForm(SlideConfig slideConfig, Size targetSize, Bitmap baseImage)
        {
            InitializeComponent();

            // Must run before RefreshButtons, which reads each renderer's renderedImage.
            SlideTemplateCollection.RenderAll(slideConfig, targetSize);

            panelHolder.Controls.Clear();
            int width = 0;
            foreach (SlideTemplate slideTemplate in SlideTemplateCollection.Items)
            {
                DraneNia.Skin.Button button = CreateButton();
                // With DockStyle.Left, bringing each new button to the front docks it to the right
                // of the earlier ones, so the buttons run left to right in Items order.
                panelHolder.Controls.Add(button);
                button.BringToFront();
                _buttons.Add(button);
                // CreateButton gives every button a width of 312, so the last width stands for all
                // of them; for example, 5 templates make the panel 1560 px wide.
                width = button.Width;
            }

            panelHolder.Width = SlideTemplateCollection.Items.Count * width;

            _baseImage = baseImage;

            scrollTimer.Interval = 10;
            scrollTimer.Tick += new EventHandler(scrollTimer_Tick);
            scrollTimer.Enabled = false;
            // SetScrollTarget, called from RefreshButtons, overwrites this with the real target
            // for index 0.
            ScrollTarget = -leftOffset;

            ResetButtons();
            RefreshButtons();
            EnableDisableButtons();

            // Matches the main window's TopMost setting when a form named MainForm is open.
            MainForm form = Application.OpenForms["MainForm"] as MainForm;
            if (form != null)
            {
                this.TopMost = form.TopMost;
            }
        }

        private void scrollTimer_Tick(object sender, EventArgs e)
        {
            if (panelHolder.Left != -this.ScrollTarget)
            {
                // Each tick moves half the remaining distance, truncated toward zero and capped at
                // 250 px. Going from Left 17 to -295 takes steps of -156, -78, -39, -19 and so on,
                // until the gap is 1 px; then step is 0, so the panel snaps to the target and the
                // timer stops.
                int step = (-this.ScrollTarget - panelHolder.Left) / 2;
                if (Math.Abs(step) > 250)
                {
                    step = (step < 0) ? -250 : 250;
                }
                if (step != 0)
                {
                    panelHolder.Left += step;
                }
                else
                {
                    panelHolder.Left = -this.ScrollTarget;
                    this.scrollTimer.Enabled = false;
                }
            }
            this.Refresh();
        }

        private void ResetButtons()
        {
            foreach (DraneNia.Skin.Button button in _buttons)
            {
                button.OverlayImage = null;
                button.Image = null;
                button.Text = "";
            }
        }

        /// <summary>
        /// Pairs button i with Renderers[i] and Items[i], so both collections must hold at least as
        /// many entries as _buttons.
        /// </summary>
        private void RefreshButtons()
        {
            for (int i = 0; i < _buttons.Count; i++)
            {
                DraneNia.Skin.Button button = _buttons[i];
                SlideRenderer renderer = SlideTemplateCollection.Renderers[i];
                button.Image = _baseImage;
                button.OverlayImage = renderer.renderedImage;
                button.Text = SlideTemplateCollection.Items[i].Name;
            }
            this.SetScrollTarget();
        }

        private void SetScrollTarget()
        {
            // Example: index 1 is at X 312, which gives a target of 295; the strip then scrolls
            // until Left is -295.
            DraneNia.Skin.Button button = _buttons[_startImageIndex];
            ScrollTarget = button.Location.X - leftOffset;
            scrollTimer.Enabled = true;
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            if (_startImageIndex > 0)
            {
                _startImageIndex--;
                SetScrollTarget();
                EnableDisableButtons();
            }
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Allowed only while a template lies beyond the three shown. With 5 templates the
            // index can go 0 to 1 to 2, and stops at 2 because 2 + 3 = 5.
            if (_startImageIndex + 3 < SlideTemplateCollection.Renderers.Count)
            {
                _startImageIndex++;
                SetScrollTarget();
                EnableDisableButtons();
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            // Every generated button shares this handler, so the sender identifies which template
            // was chosen.
            _selectedButton = sender as DraneNia.Skin.Button;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Uses the same conditions as the click guards, so a button is disabled exactly when its
        /// click would do nothing.
        /// </summary>
        private void EnableDisableButtons()
        {
            if (_startImageIndex + 3 >= SlideTemplateCollection.Renderers.Count)
            {
                buttonNext.Enabled = false;
            }
            else
            {
                buttonNext.Enabled = true;
            }

            if (_startImageIndex <= 0)
            {
                buttonPrevious.Enabled = false;
            }
            else
            {
                buttonPrevious.Enabled = true;
            }
        }

        /// <summary>
        /// The fixed 312×246 size is what the constructor's width calculation and the scroll
        /// positions depend on.
        /// </summary>
        private DraneNia.Skin.Button CreateButton()
        {
            DraneNia.Skin.Button button = new DraneNia.Skin.Button();
            button.Checked = false;
            button.CheckOnClick = true;
            button.CornerSize = new Size(0, 0);
            button.CustomCornerSize = false;
            button.DialogResult = DialogResult.None;
            button.Dock = DockStyle.Left;
            button.Font = new Font("Tahoma", 9F);
            button.Image = global::VReveal.Properties.Resources.filter_base;
            button.ImageDown = null;
            button.ImageOver = null;
            button.ImageSet = "filter";
            button.ImageSize = new Size(300, 200);
            button.ImeMode = ImeMode.NoControl;
            button.Location = new Point(0, 0);
            button.Margin = new Padding(8);
            button.OverlayImage = null;
            button.Padding = new Padding(0, 7, 0, 0);
            button.RadioButton = false;
            button.ReceiveMouseEvents = true;
            button.Size = new Size(312, 246);
            button.TabIndex = 197;
            button.Text = "";
            button.TextImageAlign = ContentAlignment.TopCenter;
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.Theme = this.theme1;
            button.Click += new EventHandler(this.button_Click);
            return button;
        }
    }
}
