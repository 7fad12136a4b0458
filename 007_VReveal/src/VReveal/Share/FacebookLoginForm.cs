using System;
using System.Windows.Forms;
using TextBoxEx = DraneNia.Skin.TextBoxEx;
using UploadServices;
using Theme = DraneNia.Skin.vRevealTheme.Theme;

namespace VReveal.Share
{
    /// <summary>
    /// Asks for the Facebook account and logs the shared FBuploader in on the UI thread (its login
    /// drives a web browser). Log in closes the dialog with OK once the login succeeds; a refused
    /// login leaves it open. With AutoLogIn and both fields filled it logs in when shown.
    /// </summary>
    public class FacebookLoginForm : Form
    {
        private TextBoxEx textBoxEmail;
        private TextBoxEx textBoxPassword;
        private CheckBox checkBoxRemember;

        public FacebookUploader FBuploader;
        public bool AutoLogIn;

        public FacebookLoginForm()
        {
            Theme theme = new Theme();
            SkinnedDialog.Setup(this, Localization.useString("strLocFacebookLogin"), 360, 170);
            StartPosition = FormStartPosition.CenterScreen;
            SkinnedDialog.AddLabel(this, Localization.useString("strLocEmail"), 16, 20, 100);
            SkinnedDialog.AddLabel(this, Localization.useString("strLocPassword"), 16, 56, 100);
            textBoxEmail = AddTextBox(theme, 16);
            textBoxPassword = AddTextBox(theme, 52);
            textBoxPassword.UseSystemPasswordChar = true;
            checkBoxRemember = new CheckBox();
            checkBoxRemember.AutoSize = true;
            checkBoxRemember.Location = new System.Drawing.Point(120, 88);
            checkBoxRemember.Text = Localization.useString("strLocRememberMe");
            Controls.Add(checkBoxRemember);
            CancelButton = SkinnedDialog.AddButton(this, theme, Localization.useString("strLocCancel"), DialogResult.Cancel, 344, 130);
            DraneNia.Skin.Button buttonLogin = SkinnedDialog.AddButton(this, theme, Localization.useString("strLocLogin"), DialogResult.None, ((Control)CancelButton).Left - 8, 130);
            buttonLogin.Click += delegate { Login(); };
            AcceptButton = buttonLogin;
        }

        private TextBoxEx AddTextBox(Theme theme, int top)
        {
            TextBoxEx textBox = new TextBoxEx();
            textBox.Theme = theme;
            textBox.SetBounds(120, top, 224, 24);
            Controls.Add(textBox);
            return textBox;
        }

        public string loginUsername
        {
            get { return textBoxEmail.Text; }
            set { textBoxEmail.Text = value; }
        }

        public string loginPassword
        {
            get { return textBoxPassword.Text; }
            set { textBoxPassword.Text = value; }
        }

        public bool RememberMe
        {
            get { return checkBoxRemember.Checked; }
            set { checkBoxRemember.Checked = value; }
        }

        /// <summary>
        /// The uploader's login state, so clearing it here makes the next share ask again.
        /// </summary>
        public bool loginSuccessful
        {
            get { return FBuploader.loginSuccessful; }
            set { FBuploader.loginSuccessful = value; }
        }

        public void setFocusToTextBoxes()
        {
            ActiveControl = textBoxEmail.Text == "" ? textBoxEmail : textBoxPassword;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (AutoLogIn && loginUsername != "" && loginPassword != "")
                Login();
        }

        private void Login()
        {
            if (!Uploader.ConnectionExists())
            {
                MessageBox.Show(Localization.useString("strLocNotConnected"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            Cursor = Cursors.WaitCursor;
            bool successful = false;
            try
            {
                successful = FBuploader.Login(loginUsername, loginPassword);
            }
            catch (Exception)
            {
            }
            Cursor = Cursors.Default;
            if (successful)
                DialogResult = DialogResult.OK;
            else
                MessageBox.Show(Localization.useString("strLocLoginFailed"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}
