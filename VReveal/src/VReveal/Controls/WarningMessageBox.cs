/*
 * Provides a dark custom message box whose caption, message and optional check box are set through
 * properties, and whose buttons are built only when the form is shown. The buttons come from a
 * CreateButtons delegate, which the list-taking constructor fills with a function returning that
 * list. ButtonParam entries give each button's text, dialog result, and accept or cancel role.
 * Setting Message also resizes the client height to fit the text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VReveal.Controls
{
    /// <summary>
    /// Returns the buttons to build; MessageBoxEx calls it from OnShown.
    /// </summary>
    public delegate List<ButtonParam> CreateButtonsDelegate();

    /// <summary>
    /// Custom message box
    /// </summary>
    public class MessageBoxEx : Form
    {

        private List<ButtonParam> buttonParams;
        private CreateButtonsDelegate createButtons;
        private IContainer components;
        private Panel panelContent;
        private Panel panelBottom;
        private CheckBox checkBox;
        private Label label1;
        private DraneNia.Skin.vRevealTheme.Theme theme1;

        /// <summary>
        /// Constructor
        /// </summary>
        public MessageBoxEx()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the setter is public; BuildButtons is the one reader.
        /// </summary>
        public CreateButtonsDelegate CreateButtons
        {
            private get
            {
                return createButtons;
            }
            set
            {
                createButtons = value;
            }
        }

        /// <summary>
        /// Passes null buttons, so CreateButtons must be set before the box is shown or
        /// BuildButtons throws.
        /// </summary>
        public MessageBoxEx(string caption, string message, bool showCheckBox, string checkBoxText)
            : this(null, caption, message, showCheckBox, checkBoxText)
        {
        }

        public MessageBoxEx(List<ButtonParam> buttons, string caption, string message, bool showCheckBox, string checkBoxText)
            : this()
        {
            Caption = caption;
            Message = message;
            ShowCheckBox = showCheckBox;
            CheckBoxText = checkBoxText;
            if (buttons != null)
            {
                // Wraps the list in a function that returns that same list on every call.
                CreateButtonsDelegate createFunction = () => buttons;
                CreateButtons = createFunction;
            }

        }

        protected override void OnShown(EventArgs e)
        {
            // Buttons are built before the base raises Shown, so Shown handlers see them in place.
            BuildButtons();
            base.OnShown(e);
        }

        private void BuildButtons()
        {
            if (CreateButtons != null)
            {
                buttonParams = CreateButtons();
            }
            // Either no delegate was set or it returned null or an empty list; showing the box
            // then throws here.
            if (buttonParams == null || buttonParams.Count == 0)
            {
                throw new Exception("Buttons not set");
            }
            Panel p;
            DraneNia.Skin.Button newButton;
            foreach (ButtonParam param in buttonParams)
            {
                // Each button gets a 12-pixel-wide transparent spacer panel, docked right next to
                // it, to separate the buttons.
                p = new Panel();
                p.Dock = DockStyle.Right;
                p.Size = new Size(12, 4);
                p.BackColor = Color.Transparent;
                panelBottom.Controls.Add(p);
                newButton = new DraneNia.Skin.Button();
                newButton.DialogResult = param.DialogResult;
                newButton.Text = param.Text;
                newButton.ForeColor = Color.FromArgb(204, 204, 204);
                newButton.Dock = DockStyle.Right;
                newButton.ImageSet = "button";
                // Width fits the text plus 25 pixels; e.g. text measuring 40 pixels gives a
                // 65-pixel button.
                newButton.Width = TextRenderer.MeasureText(param.Text, newButton.Font).Width + 25;
                // If several entries are flagged, the last one wins, since each assignment
                // replaces the one before.
                if (param.IsAcceptButton)
                {
                    this.AcceptButton = newButton;
                }
                if (param.IsCancelButton)
                {
                    this.CancelButton = newButton;
                }
                newButton.Theme = theme1;
                panelBottom.Controls.Add(newButton);
            }
        }

        public string Caption
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        public string Message
        {
            get
            {
                return label1.Text;
            }
            set
            {
                label1.Text = value;
                // Client height becomes the label's preferred height plus 32 plus the bottom
                // panel; e.g. 60 + 32 + 40 = 132.
                this.ClientSize = new System.Drawing.Size(this.Width, label1.PreferredHeight + 32 + panelBottom.Height);

            }
        }

        public bool ShowCheckBox
        {
            get
            {
                return checkBox.Visible;
            }
            set
            {
                checkBox.Visible = value;
            }
        }

        public string CheckBoxText
        {
            get
            {
                return checkBox.Text;
            }
            set
            {
                checkBox.Text = value;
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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VReveal.Controls.MessageBoxEx));
            this.panelContent = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.checkBox = new System.Windows.Forms.CheckBox();
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.panelContent.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.label1);
            resources.ApplyResources(this.panelContent, "panelContent");
            this.panelContent.Name = "panelContent";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.label1.Name = "label1";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.checkBox);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // checkBox
            // 
            resources.ApplyResources(this.checkBox, "checkBox");
            this.checkBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.checkBox.Name = "checkBox";
            this.checkBox.UseVisualStyleBackColor = true;
            // 
            // MessageBoxEx
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.ControlBox = false;
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MessageBoxEx";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.panelContent.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }

    public class ButtonParam
    {
        public string Text = "";
        /// <summary>
        /// Assigned to the built button's DialogResult; defaults to None.
        /// </summary>
        public DialogResult DialogResult;
        public bool IsAcceptButton;
        public bool IsCancelButton;
    }
}
