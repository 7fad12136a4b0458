/*
 * Holds a Facebook session obtained through FbCore and answers upload questions against it. The
 * constructor logs in and stores the SessionInfo in a static field, so every API instance reads
 * the latest login's key, token and expiry. A failed login or a failed check sets that field to
 * null for all instances. CheckVideoUploadLimits has to run before the limit properties mean
 * anything, because it fills the two raw limit strings that VideoSizeLimit and VideoLengthLimit
 * parse.
 */
using System;
using Tools;
using UploadServices.FacebookAPI;

namespace Facebook
{
    public class API
    {
        public System.DateTime SessionExpires
        {
            get { return API.sessionInfo.expires_DateTime; }
        }
        public string session_key
        {
            get { return API.sessionInfo.session_key; }
        }

        public string access_token
        {
            get { return API.sessionInfo.access_token; }
        }

        public string session_secret;

        /// <summary>
        /// Shared by all instances, replaced by each constructor call and set to null on any
        /// failure, after which the session properties above throw NullReferenceException.
        /// </summary>
        static SessionInfo sessionInfo;

        public int VideoSizeLimit
        {
            get
            {
                try
                {
                    // Until CheckVideoUploadLimits fills the string this returns 1024. For example
                    // "524288000" gives 524288000 / 1024 / 1024 = 500, and null or unparsable text
                    // lands in the catch and also gives 1024.
                    if (videoSizeLimit == "")
                        return 1024;

                    var tmp = long.Parse(videoSizeLimit);
                    var i = tmp / 1024 / 1024;
                    return (int)i;
                }
                catch (Exception)
                { 
                    return 1024; 
                }
            }
            set 
            { 
            }
        }

        public int VideoLengthLimit
        {
            get
            {
                try
                {
                    // Works the same way in units of 60: "900" gives 900 / 60 = 15, while empty,
                    // null or unparsable text gives 10.
                    if (videoLengthLimit == "")
                        return 10;

                    var tmp = long.Parse(videoLengthLimit);
                    var i = tmp / 60;
                    return (int)i;                   
                }
                catch (Exception)
                { 
                    return 10;
                }
            }
            set { }
        }

        public string fb_email = "";
        public string fb_id = "";
        
        private string videoSizeLimit = "";

        public string videoLengthLimit = "";

        public bool videoUploadPermission;
        
        public bool imageUploadPermission;

        public API(string email, string pass)
        {
            try
            {
                API.sessionInfo = new SessionInfo();
                Tools.Log.I("FacebookAPI->API");
                // The result overwrites the empty SessionInfo from two lines above; if login
                // throws, the catch sets the field to null instead.
                API.sessionInfo = FbCore.LoginAndGetSession(email, pass);            

                fb_email = email;
                this.session_secret = API.sessionInfo.secret;
                Tools.Log.I("FacebookAPI->API: session_secret received");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Tools.Log.E("Exception: " + e.ToString());
                API.sessionInfo = null;
            }
        }

        public bool CheckVideoUploadLimits()
        {
            try
            {
               // Writes both raw limit strings through out parameters using the current access
               // token; any exception drops the shared session and reports false.
               FbGraph.GetVideoLimitsGraph(access_token, out videoLengthLimit, out videoSizeLimit); 
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                API.sessionInfo = null;
                return false;
            }
            return true;
            
        }

        internal bool CheckImageUploadPermission()
        {
            try
            {
                string hasPermission = FbCore.GetImageUploadPermission(session_key, session_secret);
                
                // "0" means no permission, so one grant attempt is made and the permission is read
                // once more; any other answer counts as granted.
                if (hasPermission == "0")
                {
                    FbCore.AllowImageUploadPermission();
                    hasPermission = FbCore.GetImageUploadPermission(session_key, session_secret);
                }

                if (hasPermission == "0")
                {
                    imageUploadPermission = false;
                }
                else
                {
                    imageUploadPermission = true;
                    Console.WriteLine(hasPermission);
                }                
            }
            catch (Exception e)
            {
                // On failure imageUploadPermission keeps whatever it held before, and that value
                // is returned.
                Console.WriteLine(e.Message);
                API.sessionInfo = null;
            }
            return imageUploadPermission;

        }

        public void Logout()
        {
            // Goes through the WebAutomation singleton, not through a browser passed to the public
            // WebAutomation constructor.
            WebAutomation.Instance.Logout();
        }
    }
}
