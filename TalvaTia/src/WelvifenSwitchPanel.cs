/*
 * Shows an on/off toggle button with a description label, plus minus/plus buttons and a value box
 * that appear only outside Bool mode. The Checked and ValueBool setters keep buttonOnOff in step
 * with the base ValueBool while in Bool mode. Every setter for a value or state ends in
 * EnableButtons, so the numeric controls are usable only while the toggle is on and the value is
 * inside Minimum..Maximum. OnLayout right-aligns the numeric controls using the toggle's left
 * margin, and toggle clicks report changes through TriggerValueModified.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaTia
{
    public class WelvifenSwitchPanel : WelvifenSwitch
    {
        /// <summary>
        /// Foreground colours for the toggle text, chosen in buttonOnOff_CheckedChanged by its
        /// checked state.
        /// </summary>
        Color colorOff = ColorSheme.WelsanoSkinColors.WelsanoLightFont;
        Color colorOn = ColorSheme.WelsanoSkinColors.White;

        public WelvifenSwitchPanel()
        {
            InitializeComponent();
            ColorSheme.WelsanoSkinColors.ApplyScheme(this);

            // Goes through the Mode setter below, so the numeric controls are hidden as well as
            // the mode being stored.
            Mode = WelvifenSwitchMode.Bool;
            buttonMinus.Visible = false;
            buttonPlus.Visible = false;
            textBoxValue.Visible = false;
            textBoxValue.BackColor = ColorSheme.WelsanoSkinColors.Window;
            labDescription.ForeColor = ForeColor;
            // Starts the toggle from the inherited boolean value; a later CheckedChanged then
            // recolours it.
            buttonOnOff.Checked = ValueBool;
            MinimumIsOff = false;

            EnableButtons();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // Layout can be raised by the base constructor before InitializeComponent here has
            // created buttonOnOff.
            if (buttonOnOff != null)
            {
                // The toggle's left margin is mirrored on the right. With Width 350, left 10 and
                // buttonPlus width 30, plus lands at 310, the 35-wide box at 271 and minus at 237,
                // each with a 4-pixel gap.
                int xOffset = buttonOnOff.Left;
                
                buttonPlus.Left = Width - xOffset - buttonPlus.Width;
                textBoxValue.Left = buttonPlus.Left - 4 - textBoxValue.Width;
                buttonMinus.Left = textBoxValue.Left - 4 - buttonMinus.Width;
                
                labDescription.Left = buttonOnOff.Right + 4;
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }

            set
            {
                // The label may not exist yet when the base class sets ForeColor during
                // construction.
                if (labDescription != null)
                {
                    labDescription.ForeColor = value;
                }
                base.ForeColor = value;
            }
        }

        private void buttonOnOff_CheckedChanged(object sender, EventArgs e)
        {
            // Recolours on every check change, whether it comes from a click or from the Checked
            // or ValueBool setters.
            buttonOnOff.ForeColor = buttonOnOff.Checked ? colorOn : colorOff;
            EnableButtons();
        }

        private void buttonOnOff_Click(object sender, EventArgs e)
        {
            TriggerValueModified();
        }

        private void buttonOnOff_DoubleClick(object sender, EventArgs e)
        {
            // Going through Checked updates ValueBool in Bool mode before the change is reported.
            Checked = !Checked;
            TriggerValueModified();
        }

        #region Properties

        /// <summary>
        /// Declared with new, so code holding a WelvifenSwitch reference sets the base Mode and
        /// skips these visibility changes.
        /// </summary>
        public new WelvifenSwitchMode Mode
        {
            get
            {
                return base.Mode;
            }

            set
            {
                base.Mode = value;

                // All three controls are hidden only in Bool mode; every numeric mode shows them.
                buttonMinus.Visible = !(value == WelvifenSwitchMode.Bool);
                buttonPlus.Visible = !(value == WelvifenSwitchMode.Bool);
                textBoxValue.Visible = !(value == WelvifenSwitchMode.Bool);
            }
        }
  
        public string PanelText
        {
            get
            {
                return labDescription.Text;
            }

            set
            {
                labDescription.Text = value;
            }
        }

        public new Font Font
        {
            get
            {
                return base.Font;
            }

            set
            {
                base.Font = value;
                // The label gets its own copy of the font. The plus and minus buttons use the same
                // family fixed at 10 pt regular, and the toggle keeps the size but drops to
                // regular style.
                labDescription.Font = (Font) base.Font.Clone();
                buttonPlus.Font = new Font(base.Font.FontFamily, 10.0F, FontStyle.Regular);
                buttonMinus.Font = new Font(base.Font.FontFamily, 10.0F, FontStyle.Regular);
                buttonOnOff.Font = new Font(base.Font, FontStyle.Regular);
            }
        }

        #endregion Properties

        /// <summary>
        /// For example, with Minimum 0, Maximum 10 and ValueInt 10 while on, plus is disabled and
        /// minus enabled. While off, all three controls are disabled whatever the value.
        /// </summary>
        private void EnableButtons()
        {
            buttonPlus.Enabled = ValueInt < Maximum && buttonOnOff.Checked;
            buttonMinus.Enabled = ValueInt > Minimum && buttonOnOff.Checked;
            textBoxValue.Enabled = buttonOnOff.Checked;
        }

        #region Bool properties

        public bool Checked
        {
            get
            {
                return buttonOnOff.Checked;
            }

            set
            {
                if (Mode == WelvifenSwitchMode.Bool)
                {
                    ValueBool = value; // so event gets fired
                }
                else
                {
                    buttonOnOff.Checked = value;
                }

                EnableButtons();
            }
        }

        public new bool ValueBool
        {
            get
            {
                return base.ValueBool;
            }

            set
            {
                base.ValueBool = value;
                
                // In numeric modes the toggle is not driven by the boolean value.
                if (Mode == WelvifenSwitchMode.Bool)
                {
                    buttonOnOff.Checked = value;
                }
                
                EnableButtons();
            }
        }
     
        #endregion Bool properties

        #region Numeric properties

        public new int ValueInt
        {
            get
            {
                return base.ValueInt;
            }

            set
            {
                base.ValueInt = value;
                EnableButtons();
            }
        }

        public new float ValueFloat
        {
            get
            {
                return base.ValueFloat;
            }

            set
            {
                base.ValueFloat = value;
                // Reassigns the unchanged int value only to run EnableButtons after the float
                // value has changed.
                ValueInt = ValueInt;
            }
        }

        #endregion Numeric properties

        #region GUI

        /// <summary>
        /// The plus and minus click handlers only refresh the enabled state against the current
        /// value and bounds.
        /// </summary>
        private void buttonMinus_Click(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void buttonMinus_DoubleClick(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void buttonPlus_Click(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void buttonPlus_DoubleClick(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void buttonMinus_MouseUp(object sender, MouseEventArgs e)
        {
            // The plus and minus buttons are cleared on release so they never stay latched down.
            buttonMinus.Checked = false;
        }

        private void buttonMinus_KeyUp(object sender, KeyEventArgs e)
        {
            buttonMinus.Checked = false;
        }

        private void buttonPlus_MouseUp(object sender, MouseEventArgs e)
        {
            buttonPlus.Checked = false;
        }

        private void buttonPlus_KeyUp(object sender, KeyEventArgs e)
        {
            buttonPlus.Checked = false;
        }

        #endregion GUI

        #region Automatically genarated code

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelvifenSwitchPanel));
            this.buttonOnOff = new TalvaTia.WelvifenRenderedSpeedButton();
            this.labDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxValue
            // 
            this.textBoxValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxValue.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxValue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxValue.Location = new System.Drawing.Point(271, 8);
            this.textBoxValue.Size = new System.Drawing.Size(35, 20);
            this.textBoxValue.TabIndex = 2;
            // 
            // buttonPlus
            // 
            this.buttonPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPlus.ButtonSkinHeight = 22;
            this.buttonPlus.ButtonSkinWidth = 30;
            this.buttonPlus.DisabledIconOpacity = ((byte)(100));
            this.buttonPlus.DisabledOpacity = ((byte)(255));
            this.buttonPlus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPlus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.buttonPlus.Image = ((System.Drawing.Image)(resources.GetObject("buttonPlus.Image")));
            this.buttonPlus.Location = new System.Drawing.Point(310, 7);
            this.buttonPlus.RenderingSize = TalvaTia.WelvifenSkinRenderer.WelvifenRenderingButtonSize.Tiny;
            this.buttonPlus.Size = new System.Drawing.Size(30, 22);
            this.buttonPlus.TabIndex = 4;
            this.buttonPlus.DoubleClick += new System.EventHandler(this.buttonPlus_DoubleClick);
            this.buttonPlus.Click += new System.EventHandler(this.buttonPlus_Click);
            this.buttonPlus.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonPlus_KeyUp);
            this.buttonPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonPlus_MouseUp);
            // 
            // buttonMinus
            // 
            this.buttonMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMinus.ButtonSkinHeight = 22;
            this.buttonMinus.ButtonSkinWidth = 30;
            this.buttonMinus.DisabledIconOpacity = ((byte)(100));
            this.buttonMinus.DisabledOpacity = ((byte)(255));
            this.buttonMinus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMinus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.buttonMinus.Image = ((System.Drawing.Image)(resources.GetObject("buttonMinus.Image")));
            this.buttonMinus.Location = new System.Drawing.Point(237, 7);
            this.buttonMinus.RenderingSize = TalvaTia.WelvifenSkinRenderer.WelvifenRenderingButtonSize.Tiny;
            this.buttonMinus.Size = new System.Drawing.Size(30, 22);
            this.buttonMinus.TabIndex = 3;
            this.buttonMinus.DoubleClick += new System.EventHandler(this.buttonMinus_DoubleClick);
            this.buttonMinus.Click += new System.EventHandler(this.buttonMinus_Click);
            this.buttonMinus.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonMinus_KeyUp);
            this.buttonMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonMinus_MouseUp);
            // 
            // buttonOnOff
            // 
            this.buttonOnOff.ButtonSkinHeight = 29;
            this.buttonOnOff.ButtonSkinWidth = 34;
            this.buttonOnOff.Checked = false;
            this.buttonOnOff.DisabledIconOpacity = ((byte)(100));
            this.buttonOnOff.DisabledOpacity = ((byte)(255));
            this.buttonOnOff.DisabledPreservesCheckedState = true;
            this.buttonOnOff.DrawBorder = true;
            this.buttonOnOff.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOnOff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.buttonOnOff.ForegroundControl = null;
            this.buttonOnOff.HoodOver = false;
            this.buttonOnOff.Image = ((System.Drawing.Image)(resources.GetObject("buttonOnOff.Image")));
            this.buttonOnOff.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonOnOff.ImageDisabled = null;
            this.buttonOnOff.ImageDown = null;
            this.buttonOnOff.ImageDownOver = null;
            this.buttonOnOff.ImageHood = null;
            this.buttonOnOff.ImageIcon = null;
            this.buttonOnOff.ImageIconDisabled = null;
            this.buttonOnOff.ImageIconDown = null;
            this.buttonOnOff.ImageIconDownOver = null;
            this.buttonOnOff.ImageIconOver = null;
            this.buttonOnOff.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.buttonOnOff.ImageOver = null;
            this.buttonOnOff.ImageWidthStretched = false;
            this.buttonOnOff.Location = new System.Drawing.Point(10, 5);
            this.buttonOnOff.Mode = TalvaTia.WelvifenSpeedButtonMode.CheckBox;
            this.buttonOnOff.Name = "buttonOnOff";
            this.buttonOnOff.NeighborButton = null;
            this.buttonOnOff.RenderButtonOnTextChange = true;
            this.buttonOnOff.RenderingSize = TalvaTia.WelvifenSkinRenderer.WelvifenRenderingButtonSize.TinyBlue;
            this.buttonOnOff.Size = new System.Drawing.Size(34, 29);
            this.buttonOnOff.TabIndex = 1;
            this.buttonOnOff.Text = "ON";
            this.buttonOnOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonOnOff.TextLeftOffset = 0;
            this.buttonOnOff.TextTopOffset = 0;
            this.buttonOnOff.TwoLinesOfText = false;
            this.buttonOnOff.DoubleClick += new System.EventHandler(this.buttonOnOff_DoubleClick);
            this.buttonOnOff.Click += new System.EventHandler(this.buttonOnOff_Click);
            this.buttonOnOff.CheckedChanged += new System.EventHandler(this.buttonOnOff_CheckedChanged);
            // 
            // labDescription
            // 
            this.labDescription.AutoSize = true;
            this.labDescription.BackColor = System.Drawing.Color.Transparent;
            this.labDescription.Location = new System.Drawing.Point(48, 11);
            this.labDescription.Name = "labDescription";
            this.labDescription.Size = new System.Drawing.Size(70, 14);
            this.labDescription.TabIndex = 0;
            this.labDescription.Text = "description";
            // 
            // WelvifenSwitchPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labDescription);
            this.Controls.Add(this.buttonOnOff);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "WelvifenSwitchPanel";
            this.Size = new System.Drawing.Size(350, 36);
            this.Controls.SetChildIndex(this.textBoxValue, 0);
            this.Controls.SetChildIndex(this.buttonPlus, 0);
            this.Controls.SetChildIndex(this.buttonMinus, 0);
            this.Controls.SetChildIndex(this.buttonOnOff, 0);
            this.Controls.SetChildIndex(this.labDescription, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Protected, unlike the label, so derived classes can reach the toggle.
        /// </summary>
        protected WelvifenRenderedSpeedButton buttonOnOff;
        private Label labDescription;
        #endregion Automatically genarated code
    }
}
