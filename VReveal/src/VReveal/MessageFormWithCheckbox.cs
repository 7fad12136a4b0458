/*
 * Shows a text message with a "don't show again" check box and either one OK button or Yes, No and
 * Cancel. The constructor builds the controls with the shared SkinnedDialog helpers, and AddButton
 * lines the buttons up from the right edge. OnLoad then stacks the label, the check box and the
 * buttons, so TextMessage must be set before the form is shown. DontShowAgain is read after the
 * dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Theme = DraneNia.Skin.vRevealTheme.Theme;

namespace VReveal
{
    /// <summary>
    /// Message with a "don't show this again" box, closed with OK, or with Yes, No or Cancel.
    /// </summary>
    public class MessageFormWithCheckbox : Form
    {
        private Label labelMessage;
        private CheckBox checkBoxDontShowAgain;
        /// <summary>
        /// Buttons in the order they were added, rightmost first. AddButton reads the last one to
        /// place the next, and OnLoad moves every one onto the final row.
        /// </summary>
        private List<Control> buttons = new List<Control>();

        public MessageFormWithCheckbox()
            : this(Buttons.ok)
        {
        }

        public MessageFormWithCheckbox(Buttons buttonSet)
        {
            Theme theme = new Theme();
            SkinnedDialog.Setup(this, Application.ProductName, 400, 120);
            labelMessage = SkinnedDialog.AddLabel(this, "", 16, 16, 368);
            checkBoxDontShowAgain = new CheckBox();
            checkBoxDontShowAgain.AutoSize = true;
            checkBoxDontShowAgain.Text = Localization.useString("strLocDontShowAgain");
            Controls.Add(checkBoxDontShowAgain);

            if (buttonSet == Buttons.yesNoCancel)
            {
                // Cancel is added first so it sits rightmost; from left to right the row reads
                // Yes, No, Cancel.
                CancelButton = AddButton(theme, Localization.useString("strLocCancel"), DialogResult.Cancel);
                AddButton(theme, Localization.useString("strLocNo"), DialogResult.No);
                AcceptButton = AddButton(theme, Localization.useString("strLocYes"), DialogResult.Yes);
            }
            else
            {
                AcceptButton = AddButton(theme, "OK", DialogResult.OK);
                // With a single button, Esc also clicks OK and yields DialogResult.OK.
                CancelButton = AcceptButton;
            }
        }

        /// <summary>
        /// Buttons are added right to left.
        /// </summary>
        private DraneNia.Skin.Button AddButton(Theme theme, string text, DialogResult result)
        {
            // With a client width of 400, a Cancel button 80 wide spans 304 to 384. No then ends
            // at 296, and Yes ends 8 pixels left of No.
            int right = buttons.Count == 0 ? ClientSize.Width - 16 : buttons[buttons.Count - 1].Left - 8;
            DraneNia.Skin.Button button = SkinnedDialog.AddButton(this, theme, text, result, right, 0);
            buttons.Add(button);
            return button;
        }

        public string TextMessage
        {
            get { return labelMessage.Text; }
            set { labelMessage.Text = value; }
        }

        public bool DontShowAgain
        {
            get { return checkBoxDontShowAgain.Checked; }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The message sets the height: check box below it, then the buttons.
            SkinnedDialog.FitHeight(labelMessage);
            checkBoxDontShowAgain.Location = new Point(16, labelMessage.Bottom + 16);
            int top = checkBoxDontShowAgain.Bottom + 12;
            foreach (Control button in buttons)
                button.Top = top;
            // 37 is the 25-pixel button height plus a 12-pixel bottom margin.
            ClientSize = new Size(ClientSize.Width, top + 37);
            base.OnLoad(e);
        }
    }
}
