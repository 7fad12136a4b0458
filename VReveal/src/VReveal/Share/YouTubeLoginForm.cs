using System;
using System.Windows.Forms;
using TextBoxEx = DraneNia.Skin.TextBoxEx;
using UploadServices;
using Theme = DraneNia.Skin.vRevealTheme.Theme;

namespace VReveal.Share
{
    /// <summary>
    /// Asks for the YouTube account. Log in closes the dialog with OK once YouTubeUploader.Login
    /// succeeds; a refused login leaves it open. Cancel leaves LoginSuccessful false.
    /// </summary>
    public class YouTubeLoginForm : Form
    {
        private TextBoxEx textBoxUser;
        private TextBoxEx textBoxPassword;
        private CheckBox checkBoxRemember;
        private bool _loginSuccessful;
        private string _youTubeProfileName = "";

        public YouTubeLoginForm()
        {
            DraneNia.Skin.Button buttonLogin = SkinnedDialog.SetupLogin(this, Localization.useString("strLocYouTubeLogin"), Localization.useString("strLocUserName"), out textBoxUser, out textBoxPassword, out checkBoxRemember);
            buttonLogin.Click += new EventHandler(buttonLogin_Click);
            // Callers set it before each showing; a sign-in remembered from desktop.xml, which
            // skips the form, stays remembered.
            checkBoxRemember.Checked = true;
        }

        public bool LoginSuccessful
        {
            get { return _loginSuccessful; }
            set { _loginSuccessful = value; }
        }

        /// <summary>
        /// A name set here (the remembered account) is also the profile name until a login
        /// through the form reports one.
        /// </summary>
        public string loginUsername
        {
            get { return textBoxUser.Text; }
            set { textBoxUser.Text = _youTubeProfileName = value; }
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
        /// The account name YouTube reported at the last successful login, or the remembered one.
        /// </summary>
        public string YouTubeProfileName
        {
            get { return _youTubeProfileName; }
        }

        public void setFocusToTextBoxes()
        {
            ActiveControl = textBoxUser.Text == "" ? textBoxUser : textBoxPassword;
        }

        public void ResetForm()
        {
            _loginSuccessful = false;
            _youTubeProfileName = "";
            loginUsername = "";
            loginPassword = "";
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            if (!Uploader.ConnectionExists())
            {
                MessageBox.Show(Localization.useString("strLocNotConnected"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                YouTubeUploader uploader = new YouTubeUploader();
                _loginSuccessful = uploader.Login(loginUsername, loginPassword);
                _youTubeProfileName = uploader.Username;
            }
            catch (Exception)
            {
                _loginSuccessful = false;
            }
            Cursor = Cursors.Default;
            if (_loginSuccessful)
                DialogResult = DialogResult.OK;
            else
                MessageBox.Show(Localization.useString("strLocLoginFailed"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}
