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
            DraneNia.Skin.Button buttonLogin = SkinnedDialog.SetupLogin(this, Localization.useString("strLocFacebookLogin"), Localization.useString("strLocEmail"), out textBoxEmail, out textBoxPassword, out checkBoxRemember);
            buttonLogin.Click += delegate { Login(); };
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
