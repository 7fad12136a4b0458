/*
 * Wraps a standard ComboBox in a user control whose visible face is a themed ComboBoxButton.
 * Clicking the button, or clicking or pressing a key in the hidden TextBox, toggles the list and
 * focuses the combo. Text, selection and commit changes in the combo copy its text onto the button
 * caption and are re-raised with this control as sender. Most public properties pass through to
 * the inner combo, but Text reads and writes the button caption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DraneNia.Skin
{
    public class ComboBoxEx : UserControl
    {
        private System.ComponentModel.IContainer components;
        private ComboBox comboBox;
        private ComboBoxButton button;
        private TextBox textBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button is added first, so it has index 0 in Controls and is frontmost in the
        /// z-order, covering the combo box.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComboBoxEx));
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.textBox = new System.Windows.Forms.TextBox();
            this.button = new DraneNia.Skin.ComboBoxButton();
            this.SuspendLayout();
            // 
            // comboBox
            // 
            this.comboBox.DropDownWidth = 344;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new System.Drawing.Point(0, 0);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(355, 21);
            this.comboBox.TabIndex = 0;
            this.comboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            this.comboBox.SelectionChangeCommitted += new EventHandler(comboBox_SelectionChangeCommitted);
            this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            this.comboBox.Enter += new System.EventHandler(this.comboBox_Enter);
            this.comboBox.TextChanged += new System.EventHandler(this.comboBox_TextChanged);
            // 
            // textBox
            // 
            this.textBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBox.BackgroundImage")));
            this.textBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.textBox.Font = new System.Drawing.Font("Tahoma", 9F);
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(40, 22);
            this.textBox.TabIndex = 2;
            this.textBox.Visible = false;
            this.textBox.DoubleClick += new System.EventHandler(this.textBox_DoubleClick);
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox.Click += new System.EventHandler(this.textBox_Click);
            this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // button
            // 
            this.button.BackColor = System.Drawing.Color.Transparent;
            this.button.Checked = false;
            this.button.CheckOnClick = false;
            this.button.CornerSize = new System.Drawing.Size(0, 0);
            this.button.CustomCornerSize = false;
            this.button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button.Image = null;
            this.button.ImageDown = null;
            this.button.ImageOver = null;
            this.button.ImageSet = "button_small";
            this.button.ImageSize = new System.Drawing.Size(0, 0);
            this.button.Location = new System.Drawing.Point(0, 0);
            this.button.Name = "button";
            this.button.OverlayImage = null;
            this.button.RadioButton = false;
            this.button.ReceiveMouseEvents = true;
            this.button.Size = new System.Drawing.Size(355, 35);
            this.button.TabIndex = 1;
            this.button.TextImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.button.Theme = null;
            this.button.Click += new System.EventHandler(this.button_Click);
            // 
            // ComboBoxEx
            // 
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.button);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.comboBox);
            this.Name = "ComboBoxEx";
            this.Size = new System.Drawing.Size(355, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public ComboBoxEx()
        {
            InitializeComponent();
            comboBox.DropDown += new EventHandler(comboBox_DropDown);
        }

        /// <summary>
        /// Button padding is one pixel less than the theme's button corners on each side, so
        /// corners of 5 and 5 give padding 4, 0, 4, 0. OnLayout uses this padding to inset the
        /// combo.
        /// </summary>
        protected override void OnThemeChanged()
        {
            button.Theme = this.Theme;
            if (this.Theme != null)
            {
                button.Padding = new Padding(this.Theme.Settings.ButtonCorners.Left - 1, 0, this.Theme.Settings.ButtonCorners.Right - 1, 0);
            }
            base.OnThemeChanged();
        }

        void comboBox_DropDown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The control and button take the combo's height, and the combo sits inside the button's
        /// side padding. At width 355 with padding 4 and 4, the combo is at left 4 and is 347 wide,
        /// with a list of the same width.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            this.Height = comboBox.Height;
            button.Width = this.Width;
            button.Height = comboBox.Height;

            comboBox.Left = button.Padding.Left;
            comboBox.Width = this.Width - button.Padding.Horizontal;
            comboBox.DropDownWidth = this.Width - button.Padding.Horizontal;

        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            comboBox.Font = this.Font;
            textBox.Font = this.Font;
            button.Font = this.Font;
        }

        /// <summary>
        /// Returns the inner combo's own collection, so Add, AddRange and edits through Items all
        /// change one list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [MergableProperty(false)]
        [Bindable(true)]
        [Localizable(true)]
        public ComboBox.ObjectCollection Items
        {
            get { return comboBox.Items; }
        }

        private DrawMode GetDrawMode()
        {
            return comboBox.DrawMode;
        }

        private void SetDrawMode(DrawMode value)
        {
            comboBox.DrawMode = value;
        }

        public DrawMode DrawMode
        {
            get { return GetDrawMode(); }
            set { SetDrawMode(value); }
        }

        public void AddRange(object[] items)
        {
            comboBox.Items.AddRange(items);
        }

        public void Add(object item)
        {
            comboBox.Items.Add(item);
        }

        public int SelectedIndex
        {
            get
            {
                return comboBox.SelectedIndex;
            }
            // Values at or above the item count are ignored, so with three items, setting 3 leaves
            // the selection as it was.
            set
            {
                /// bad index requested, don't set
                if (Items.Count > value)
                    comboBox.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Reads and writes the button caption, which the change handlers below overwrite with the
        /// combo's text.
        /// </summary>
        public string Text
        {
            get { return button.Text; }
            set { button.Text = value; }
        }

        public bool FormattingEnabled
        {
            get { return comboBox.FormattingEnabled; }
            set { comboBox.FormattingEnabled = value; }
        }

        public ComboBoxStyle DropDownStyle
        {
            get
            {
                return comboBox.DropDownStyle;
            }
            set
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        [Browsable(true)]
        public event EventHandler TextChanged;
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectionChangeCommited;
        public event EventHandler DrawItem;

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mono's list raises no TextChanged for a selection set in code, so the caption follows here too.
            button.Text = comboBox.Text;
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, e);
            }
        }

        private void comboBox_TextChanged(object sender, EventArgs e)
        {
            button.Text = comboBox.Text;
            if (TextChanged != null)
                TextChanged(this, e);
        }

        private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            button.Text = comboBox.Text;
            if (SelectionChangeCommited != null)
                SelectionChangeCommited(this, e);
        }

        private void comboBox_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Text is copied only when it differs, so unchanged text does not trigger the combo's
        /// TextChanged and this control's event.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (textBox.Text != comboBox.Text)
            {
                comboBox.Text = textBox.Text;
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            doDropDown();
        }

        private void textBox_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        /// <summary>
        /// This control's Click is raised first, then the list is toggled, and the cursor is reset
        /// only when the list opened.
        /// </summary>
        private void textBox_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
            if (doDropDown())
                this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
            if (doDropDown())
                this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Returns the DroppedDown state after the flip, so true means the list is now showing.
        /// </summary>
        private bool doDropDown()
        {
            comboBox.DroppedDown = !comboBox.DroppedDown;
            if (comboBox.DroppedDown)
                comboBox.Focus();
            return comboBox.DroppedDown;
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                button.BackColor = value;
            }
        }

        public int DropDownWidth
        {
            get
            {
                return comboBox.DropDownWidth;
            }
            set
            {
                comboBox.DropDownWidth = value;
            }
        }

        public int DropDownHeight
        {
            get
            {
                return comboBox.DropDownHeight;
            }
            set
            {
                comboBox.DropDownHeight = value;
            }
        }

        public bool DroppedDown
        {
            get
            {
                return comboBox.DroppedDown;
            }
            set
            {
                comboBox.DroppedDown = value;
            }
        }

        /// <summary>
        /// WinForms raises this only when DrawMode is an owner-draw mode.
        /// </summary>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (DrawItem != null)
                DrawItem(this, e);
        }
    }
}
