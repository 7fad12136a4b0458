using System;
using System.Collections.Generic;
using UploadServices;
using UploadServices.FacebookAPI;
using System.Windows.Forms;

namespace Facebook
{
    /// <summary>
    /// This class handle the first login
    /// </summary>
    public class Login : Web
    {
        internal static getSession LoginAndGetSession(string email, string pass, bool browserVisible, Form owner)
        {
            string authToken = CreateAuthToken();
            LoginToFacebook(ref authToken, email, pass, browserVisible,owner);
            return GetSession(authToken);
        }

        /// <summary>
        /// This function create the first token: to log the user
        /// </summary>
        /// <returns></returns>
        internal static string CreateAuthToken()
        {
            //send call
            string jsonOutput = Web.SendCallToFacebook(new SortedDictionary<string, string> { { "method", "facebook.auth.createToken" } });
            //parse output, take only the first result
            return StripSingleResult(jsonOutput);
        }

        /// <summary>
        /// This function show the login page and automates login from the token create previously;
        /// the hidden login makes its own token, which is handed back
        /// </summary>
        /// <param name="facebookAuthToken"></param>
        private static void LoginToFacebook(ref string facebookAuthToken, string email, string pass, bool browserVisible, Form owner)
        {
            LoginForm loginFrm = new LoginForm(GetFacebookLoginPage(facebookAuthToken));
            
            if (browserVisible)
            {
                loginFrm.ShowDialog();
            }
            else
            {
                WebAutomation wa = new WebAutomation(loginFrm.browser);
                loginFrm.browser.Navigate(GetFacebookLoginPage(facebookAuthToken));
                wa.waitLoadFinished();
                wa.Login(email, pass);
                facebookAuthToken = wa.authToken;
                wa.waitLoadFinished();

                if (!AuthenticatedSuccessfully(loginFrm.browser))
                {
                    throw new Exception("Error: facebook login failure");
                }
            }
        }
        /// <summary>
        /// This function return true if the login is successful
        /// </summary>
        /// <returns></returns>
        public static bool AuthenticatedSuccessfully(WebBrowser webBrowser)
        {
            if (webBrowser.Url != null &&
                webBrowser.Url.ToString().Contains("&error"))
            {
                return false;
            }
            if (webBrowser.Url != null &&
                (webBrowser.Url.ToString().Contains("desktopapp.php")
                ))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This function polls the GetSession() function to
        /// get the Session key from facebook
        /// </summary>
        /// <returns></returns>
        private static getSession GetSession(string facebookAuthToken)
        {
            string jsonResult = Web.SendCallToFacebook(new SortedDictionary<string, string> { 
                    { "method", "facebook.auth.getSession" }, 
                    { "auth_token", facebookAuthToken },
                    { "generate_session_secret", "true" }                
                });
            return JSONDeserialize(jsonResult);
        }

        /// <summary>
        /// This function opens fb page, where the user gives the access to the application
        /// </summary>
        public static void GetVideoUploadPermission(bool browserVisible, Form owner)
        {
            LoginForm loginFrm = new LoginForm(Web.AllowExtendedPermissionLink);
            if (browserVisible)
            {
                loginFrm.Size = new System.Drawing.Size(1080, 768);
                loginFrm.ShowDialog();
            }
            else
            {
                WebAutomation wa = new WebAutomation(loginFrm.browser);
                loginFrm.browser.Navigate(Web.AllowExtendedPermissionLink);
                wa.waitLoadFinished();
                wa.Permissions();
                wa.waitLoadFinished();
            }
        }

        /// <summary>
        /// Take in a JSON result - converts it to a getSession class
        /// </summary>
        private static getSession JSONDeserialize(string jsonResult)
        {
            if (jsonResult.Contains("error"))
            {
                throw new Exception("Errror in JSON response: " + jsonResult);
            }

            getSession output = new getSession();

            //{"session_key": "...", "uid": ..., "expires": 0, "secret": "..."} 
            string[] parts = jsonResult.Split(',');

            string q = parts[0].Split(':')[1];
            q = q.Remove(0, 1);
            q = q.Remove(q.Length - 1, 1);
            output.session_key = q;

            string u = parts[1].Split(':')[1];
            output.uid = Convert.ToInt64(u);

            string exp = parts[2].Split(':')[1];
            output.expires = Convert.ToDouble(exp);

            string s = parts[3].Split(':')[1];            
            s = s.Remove(0, 1);
            s = s.Remove(s.Length - 2, 2);
            output.secret = s;

            return output;
        }

        /// <summary>
        /// This function returns the login url, filled with relevant data
        /// </summary>
        /// <param name="auth_token"></param>
        /// <returns></returns>
        internal static string GetFacebookLoginPage(string auth_token)
        {
            return string.Format(Web.LoginUrl, Web.ApplicationKey, auth_token, Web.ApiVersion);
        }

        /// <summary>
        /// This function removes the quotation marks from the JSON output.
        /// You should on only call this function if you are certain that 
        /// the output is a single result
        /// </summary>
        public static string StripSingleResult(string jsonIn)
        {
            if (jsonIn.StartsWith("\"") && jsonIn.EndsWith("\""))
            {
                return jsonIn.Replace("\"", "");//now it is no quotation marks
            }
            throw new Exception("Error, string not in correct format for StripSingleResult: " + jsonIn);
        }
    }
}
