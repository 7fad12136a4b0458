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
            Theme theme = new Theme();
            SkinnedDialog.Setup(this, Localization.useString("strLocYouTubeLogin"), 360, 170);
            StartPosition = FormStartPosition.CenterScreen;
            SkinnedDialog.AddLabel(this, Localization.useString("strLocUserName"), 16, 20, 100);
            SkinnedDialog.AddLabel(this, Localization.useString("strLocPassword"), 16, 56, 100);
            textBoxUser = AddTextBox(theme, 16);
            textBoxPassword = AddTextBox(theme, 52);
            textBoxPassword.UseSystemPasswordChar = true;
            checkBoxRemember = new CheckBox();
            checkBoxRemember.AutoSize = true;
            checkBoxRemember.Location = new System.Drawing.Point(120, 88);
            checkBoxRemember.Text = Localization.useString("strLocRememberMe");
            Controls.Add(checkBoxRemember);
            CancelButton = SkinnedDialog.AddButton(this, theme, Localization.useString("strLocCancel"), DialogResult.Cancel, 344, 130);
            DraneNia.Skin.Button buttonLogin = SkinnedDialog.AddButton(this, theme, Localization.useString("strLocLogin"), DialogResult.None, ((Control)CancelButton).Left - 8, 130);
            buttonLogin.Click += new EventHandler(buttonLogin_Click);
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

        public bool LoginSuccessful
        {
            get { return _loginSuccessful; }
            set { _loginSuccessful = value; }
        }

        public string loginUsername
        {
            get { return textBoxUser.Text; }
            set { textBoxUser.Text = value; }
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
        /// The account name YouTube reported at the last successful login.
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
