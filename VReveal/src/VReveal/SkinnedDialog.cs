/*
 * Builds the controls of the code-built dialogs. Setup gives a form its dark fixed frame,
 * AddButton and AddLabel place skinned buttons and wrapping labels, and SetupLogin assembles the
 * sign-in layout from these pieces. Positions are in client pixels with a 16-pixel margin. Labels
 * take their height from their text, and FitHeight can be called again after the text changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Theme = DraneNia.Skin.vRevealTheme.Theme;

namespace VReveal
{
    /// <summary>
    /// Layout shared by the code-built dialogs: the dark fixed frame of MessageBoxEx, grey text
    /// and skinned buttons.
    /// </summary>
    internal static class SkinnedDialog
    {
        /// <summary>
        /// Used for the form's ForeColor and for each button, so labels and check boxes on the form
        /// inherit it.
        /// </summary>
        public static readonly Color TextColor = Color.FromArgb(204, 204, 204);

        public static void Setup(Form form, string title, int width, int height)
        {
            form.Text = title;
            form.BackColor = Color.FromArgb(53, 53, 53);
            form.ForeColor = TextColor;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowIcon = false;
            form.ShowInTaskbar = false;
            // Centres the form on the owner passed to ShowDialog; SetupLogin and StartForm switch
            // to CenterScreen afterwards.
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new Size(width, height);
        }

        /// <summary>
        /// Places the button with its right edge at right; it is at least 80 pixels wide.
        /// </summary>
        public static DraneNia.Skin.Button AddButton(Control parent, Theme theme, string text, DialogResult result, int right, int top)
        {
            DraneNia.Skin.Button button = new DraneNia.Skin.Button();
            button.Theme = theme;
            button.ImageSet = "button";
            button.ForeColor = TextColor;
            button.Text = text;
            button.DialogResult = result;
            // The width is the text width plus 25, with a minimum of 80: text measuring 40 gives
            // 80, and text measuring 70 gives 95.
            button.Size = new Size(Math.Max(80, TextRenderer.MeasureText(text, button.Font).Width + 25), 25);
            button.Location = new Point(right - button.Width, top);
            parent.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Label of fixed width whose text wraps; FitHeight sizes it to the text.
        /// </summary>
        /// <summary>
        /// The sign-in layout both login dialogs share: user and password boxes, remember-me, and
        /// Cancel beside the returned log-in button.
        /// </summary>
        public static DraneNia.Skin.Button SetupLogin(Form form, string title, string userLabel, out DraneNia.Skin.TextBoxEx user, out DraneNia.Skin.TextBoxEx password, out CheckBox remember)
        {
            Theme theme = new Theme();
            Setup(form, title, 360, 170);
            // Replaces the CenterParent position that Setup set.
            form.StartPosition = FormStartPosition.CenterScreen;
            AddLabel(form, userLabel, 16, 20, 100);
            AddLabel(form, Localization.useString("strLocPassword"), 16, 56, 100);
            user = AddTextBox(form, theme, 16);
            // The boxes run from 120 to 344, which is also Cancel's right edge, 16 pixels inside
            // the 360-wide form.
            password = AddTextBox(form, theme, 52);
            password.UseSystemPasswordChar = true;
            remember = new CheckBox();
            remember.AutoSize = true;
            remember.Location = new Point(120, 88);
            remember.Text = Localization.useString("strLocRememberMe");
            form.Controls.Add(remember);
            form.CancelButton = AddButton(form, theme, Localization.useString("strLocCancel"), DialogResult.Cancel, 344, 130);
            // DialogResult.None keeps a click from closing the form, so the caller's Click handler
            // decides the result. Its right edge is 8 pixels left of Cancel, so Cancel must be
            // added first.
            DraneNia.Skin.Button buttonLogin = AddButton(form, theme, Localization.useString("strLocLogin"), DialogResult.None, ((Control)form.CancelButton).Left - 8, 130);
            form.AcceptButton = buttonLogin;
            return buttonLogin;
        }

        private static DraneNia.Skin.TextBoxEx AddTextBox(Form form, Theme theme, int top)
        {
            DraneNia.Skin.TextBoxEx textBox = new DraneNia.Skin.TextBoxEx();
            textBox.Theme = theme;
            textBox.SetBounds(120, top, 224, 24);
            form.Controls.Add(textBox);
            return textBox;
        }

        public static Label AddLabel(Control parent, string text, int left, int top, int width)
        {
            Label label = new Label();
            // The height stays 0 until FitHeight measures the text at this width.
            label.SetBounds(left, top, width, 0);
            label.Text = text;
            FitHeight(label);
            parent.Controls.Add(label);
            return label;
        }

        public static void FitHeight(Label label)
        {
            // Measures the text word-wrapped within the label's width, with no height limit, then
            // adds 2 pixels.
            label.Height = TextRenderer.MeasureText(label.Text, label.Font, new Size(label.Width, int.MaxValue),
                TextFormatFlags.WordBreak).Height + 2;
        }
    }
}
