using System.Collections.Generic;
using Facebook;
using Newtonsoft.Json;

namespace UploadServices.FacebookAPI
{
    /// <summary>
    /// The Facebook core the uploaders call: the REST and upload helpers of Web and the token and
    /// login page of Login, plus the session sign-in and the photo permission.
    /// </summary>
    public class FbCore : Login
    {
        /// <summary>
        /// Signs in on the login page of a new auth token, then asks for that token's session. A
        /// refused sign-in gives a session with no secret and no access token.
        /// </summary>
        public static SessionInfo LoginAndGetSession(string email, string pass)
        {
            string authToken = CreateAuthToken();
            var session = new SessionInfo();
            if (SignInStandIn.Login(GetFacebookLoginPage(authToken), email, pass))
            {
                session = JsonConvert.DeserializeObject<SessionInfo>(SendCallToFacebook(new SortedDictionary<string, string> {
                    { "method", "facebook.auth.getSession" },
                    { "auth_token", authToken },
                    { "generate_session_secret", "true" }
                }));
            }
            session.authToken = authToken;
            return session;
        }

        /// <summary>
        /// "0" when the user has not granted photo uploads.
        /// </summary>
        public static string GetImageUploadPermission(string session_key, string session_secret)
        {
            return GetVideoUploadPermission(session_key, session_secret, "photo_upload");
        }

        /// <summary>
        /// Grants photo uploads on the permission page, in the signed-in browser.
        /// </summary>
        public static void AllowImageUploadPermission()
        {
            WebAutomation.Instance.Navigate(AllowExtendedPermissionLink.Replace("video_upload", "photo_upload"));
            WebAutomation.Instance.waitLoadFinished();
            WebAutomation.Instance.Permissions();
        }
    }
}
