// Stands in for the Facebook sign-in that WebAutomation.Login performs in a hidden WebBrowser,
// which has no engine under Mono: posts the login form's fields email and pass straight to the
// login page and reads where the page sends the browser next; desktopapp.php means signed in, as
// Login.AuthenticatedSuccessfully reads it.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using UploadServices.FacebookAPI;

namespace Facebook
{
    public static class SignInStandIn
    {
        public static bool Login(string loginPage, string email, string pass)
        {
            var request = (HttpWebRequest)WebRequest.Create(loginPage);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.AllowAutoRedirect = false;
            byte[] form = Encoding.UTF8.GetBytes(FbCore.BuildFacebookPostString(new SortedDictionary<string, string> { { "email", email }, { "pass", pass } }));
            using (Stream output = request.GetRequestStream())
                output.Write(form, 0, form.Length);
            using (WebResponse response = request.GetResponse())
                return (response.Headers["Location"] ?? "").Contains("desktopapp.php");
        }
    }
}
