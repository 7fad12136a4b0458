using System.Windows.Forms;
using UploadServices.FacebookAPI;

namespace Facebook
{
    /// <summary>
    /// The host form with a browser showing the given page, for Login's visible or automated
    /// sign-in.
    /// </summary>
    public class LoginForm : Form1
    {
        public WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };

        public LoginForm(string url)
        {
            Controls.Add(browser);
            browser.Navigate(url);
        }
    }
}
