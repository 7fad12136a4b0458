/*
 * Wraps the Facebook Graph calls used for uploading: photos, videos, album creation, a picture
 * download, the signed-in user's id and name, and sharing an image through a gallery site whose
 * returned link is then posted to the user's feed. Requests are built from key/value pairs with
 * the access token added and a "sig" from Security.GenerateSignature, which PrepareLink leaves out
 * when the secret is empty. File uploads go through FbCore.GetFileQueryResponse, reads go through
 * PrepareLink and a WebClient, and form posts go through CallFbFunctionPost. Each request URL is
 * passed through OutsideHosts.Map first.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.ComponentModel;
using System.Web;
using System.Collections.Generic;

using UploadServices.FacebookAPI.JsonData;
using System.Security.Cryptography;

namespace UploadServices.FacebookAPI {
    public class FbGraph {

        /// <summary>
        /// Passes no album id, so the photo goes to the signed-in user's own photos endpoint.
        /// </summary>
        public static string UploadTheImage(string session_key, string session_secret, string filename, string title, string description, BackgroundWorker bw, string access_token) {
            return UploadTheImage(session_key, session_secret, filename, title, description, bw, access_token, null);
        }

        private static string UploadTheImage(string session_key, string session_secret, 
            string filename, string title, string description, BackgroundWorker bw, string access_token, string albumId) {

		    // The signature covers access_token and message, because it is computed before sig
		    // itself is added.
		    Dictionary<string, string> Params = new Dictionary<string, string>();
            Params.Add("access_token", access_token);
            Params.Add("message", description);
            Params.Add("sig", Security.GenerateSignature(Params, session_secret));

		    string flink = OutsideHosts.Map("https://graph.facebook.com/me/photos");

            // A non-null album id sends the photo to that album's photos endpoint instead of the
            // user's own.
            if(albumId != null){
                flink = OutsideHosts.Map("https://graph.facebook.com/" + albumId + "/photos");
            }

		    // The file is always sent as image/jpeg, and FbCore's reply text is returned
		    // unchanged.
		    string response = FbCore.GetFileQueryResponse(Params, filename, bw, "image/jpeg", flink, true);

		    return response;
	    }


        public static AlbumData CreateAlbum(string session_key, string session_secret,
            string title, string description, string access_token){
            string functionUrl = OutsideHosts.Map("https://graph.facebook.com/me/albums");

            // Pairs alternate name and value. CallFbFunctionPost adds the token and signature, and
            // returns an empty string if the request fails after it is sent.
            string json = CallFbFunctionPost(functionUrl, access_token, session_secret, new[] { "name", title, "message", description });
		    try{
                // Only the "id" field is kept. A reply that isn't JSON, or has no id (SelectToken
                // gives null, so ToString throws), is written to the console and yields null.
                Newtonsoft.Json.Linq.JObject sent = Newtonsoft.Json.Linq.JObject.Parse(json);
                Newtonsoft.Json.Linq.JToken result = sent.SelectToken("id");
                String strId = result.ToString();

                return new AlbumData(){Aid=strId};
		    }catch (Exception){
			    Console.WriteLine(json);
		    }
		    return null;
	    }

        public static Byte[] GetImageFromFb(string session_key, string session_secret,
            string filename, string title, string description, BackgroundWorker bw,
            string access_token, string albumId){

                string functionUrl = OutsideHosts.Map("https://graph.facebook.com/me/picture");

                if (albumId != null) {
                    functionUrl = OutsideHosts.Map("https://graph.facebook.com/" + albumId + "/picture");
                }

                // DownloadData returns null on any download failure, so callers get null rather
                // than an exception in that case.
                byte[] CoverPhoto = DownloadData(functionUrl, access_token, session_secret, new string[0]);

                return CoverPhoto;
        }

	    public static string UploadTheVideo(string session_key, string session_secret, 
		    string filename, string title, string description, BackgroundWorker bw, string access_token) {
		    // Signed over access_token, title and description; the file is sent as video/x-ms-wmv.
		    Dictionary<string, string> Params = new Dictionary<string, string>();
            Params.Add("access_token", access_token);
		    Params.Add("title", title);
		    Params.Add("description", description);
            Params.Add("sig", Security.GenerateSignature(Params, session_secret));

		    string flink = OutsideHosts.Map("https://graph.facebook.com/me/videos");

		    string response = FbCore.GetFileQueryResponse(Params, filename, 
                bw, "video/x-ms-wmv", flink, true);
		    return response;
	    }

        private static string PostTheUrl(string session_secret, string link,
            BackgroundWorker bw, string access_token) {
            string functionUrl = OutsideHosts.Map("https://graph.facebook.com/me/links");
            // Posts the link to the user's feed and returns the raw reply, which is empty if the
            // request fails after it is sent.
            string response = CallFbFunctionPost(functionUrl, access_token, session_secret, new[] { "link", link });
            return response;
        }

        public static string ShareImageToVrv(string session_secret, BackgroundWorker bw,
		    string access_token, string fb_email, string title, string description,
                string filename, bool showInPublicGallery, string version) {

		    // The id is fetched first because the avatar URL is built from it. Without an id
		    // nothing is uploaded and null is returned, but a failed Graph request throws instead.
		    string me_id = GetMyUserId(access_token, session_secret);
            if (me_id == null) return null;
		    // The name comes from a second request to the same endpoint. If it can't be read,
		    // fb_name is added with a null value.
		    string me_name = GetMyFbName(access_token, session_secret);
            string me_avatar = "https://graph.facebook.com/" + me_id + "/picture";

		    string link_to_share = UploadImageToVrvSite(me_id, fb_email, me_name, me_avatar,
			    title, description,showInPublicGallery,
			    filename, bw, session_secret, access_token, version);

            // The gallery site's reply is used as the link to post, so this returns the feed
            // post's reply, not the gallery's.
            return PostTheUrl(session_secret, link_to_share, bw, access_token);
        }
        private static string GetMyUserId(string access_token, string session_secret){
            string functionUrl = OutsideHosts.Map("https://graph.facebook.com/me");
            // A failed request throws from CallFbFunctionGet here, outside the try, rather than
            // giving null.
            var meString = CallFbFunctionGet(functionUrl, access_token, session_secret, new string[0]);
            try {
                // The "id" field, wherever it stands in the reply; a reply that is not JSON gives
                // null.
                return (string)Newtonsoft.Json.Linq.JObject.Parse(meString).SelectToken("id");
            }
            catch (Exception) { return null; }

        }

        private static string GetMyFbName(string access_token, string session_secret) {
            string functionUrl = OutsideHosts.Map("https://graph.facebook.com/me");
            var meString = CallFbFunctionGet(functionUrl, access_token, session_secret, new string[0]);
            try {
                // The "name" field, whole and wherever it stands: "name":"Lee, Ann" gives Lee, Ann.
                return (string)Newtonsoft.Json.Linq.JObject.Parse(meString).SelectToken("name");
            }
            catch (Exception) { return null; }
        }

        private static string UploadImageToVrvSite(string fb_id, string fb_email, string fb_name,
    string fb_avatar, string title, string description, bool showInPublicGallery,
    string filename, BackgroundWorker bw, string session_secret, string access_token, string version) {
		    // These go to the gallery site, not to the Graph API: no access token or signature is
		    // included, and public is sent as 1 or 0.
		    Dictionary<string, string> Params = new Dictionary<string, string>();
		    Params.Add("fb_id", fb_id);
		    Params.Add("fb_email", fb_email);
		    Params.Add("title", title);
		    Params.Add("description", description);
		    Params.Add("public", showInPublicGallery ? "1" : "0");
		    Params.Add("fb_name", fb_name);
		    Params.Add("fb_avatar", fb_avatar);
            Params.Add("version", version);

		    string flink = OutsideHosts.Map("http://panorama-gallery.example/p/");
            string response = FbCore.GetFileQueryResponse(Params, filename, bw,
                "image/jpeg", flink, false);
			    return response;
	    }

	    /// <summary>
	    /// Returns the text after the first paramName= up to the next &amp;, or to the end. For
	    /// example, link a?x=1&amp;code=ab&amp;y=2 with paramName code gives ab.
	    /// </summary>
	    private static string ExtractParamFromUrl(string link, string paramName){
		    if (!paramName.EndsWith("=")) paramName += "=";
		    int startIdx = link.IndexOf(paramName);
		    link = link.Substring(startIdx + paramName.Length);
		    int ampIdx = link.IndexOf("&");
		    string res = "";
		    if (ampIdx != -1) res = link.Substring(0, ampIdx);
		    else res = link;
		    return res;
	    }
        internal static void GetVideoLimitsGraph(string access_token, out string videoLengthLimit, out string videoSizeLimit){
            videoLengthLimit = "";
            videoSizeLimit = "";
            string functionUrl = OutsideHosts.Map("https://graph.facebook.com/me");
            // Sent unsigned because the secret is empty. A failed request throws from here,
            // outside the try below.
            var meString =  CallFbFunctionGet(functionUrl, access_token, "",
                new[] { "fields", "video_upload_limits" });
            try{
                // Reads the reply by text search, not by JSON parsing. It skips "length" plus two
                // characters (quote and colon) and takes up to the first comma, then does the same
                // after "size" up to the first }. For example,
                // {"video_upload_limits":{"length":1200,"size":5000}} gives 1200 and 5000, with
                // any quotes removed. If any step throws, fixed defaults are used for both.
                int Idx = meString.IndexOf("length") + "length".Length + 2;
                meString = meString.Substring(Idx);
                Idx = 0;
                int commaIdx = meString.IndexOf(",");
                int lenLenght = commaIdx - Idx;
                videoLengthLimit = meString.Substring(Idx, lenLenght);
                videoLengthLimit = videoLengthLimit.Replace("\"", "");
                Idx = meString.IndexOf("size") + "size".Length + 2;
                meString = meString.Substring(Idx);
                Idx = 0;
                commaIdx = meString.IndexOf("}");
                int lenSize = commaIdx - Idx;
                videoSizeLimit = meString.Substring(Idx, lenSize);
                videoSizeLimit = videoSizeLimit.Replace("\"", "");
                Console.WriteLine(meString);
            }
            catch(Exception) { videoLengthLimit = "120"; videoSizeLimit = "104857600"; }

        }

    
        private static string CallFbFunctionGet(string functionUrl, string access_token, string session_secret, string[] parameters) {
		    string link = PrepareLink(functionUrl, access_token, session_secret, parameters);

            using (WebClient w = new WebClient())
            {
                string json = "";
                try
                {
                    // Any download failure is rethrown as a plain Exception carrying the error
                    // message and the full request URL.
                    json = w.DownloadString(new Uri(link));
                }
                catch (Exception ex)
                {
                    json = ex.Message;
                    throw new Exception(String.Format("Error calling facebook API!\nJSON: {0} \nAPI CALL: {1}", json, link));
                }

                // Graph error replies are detected only by an "error_code" key in the text, and
                // are thrown the same way.
                if (json.Contains("\"error_code\"")) {
                    throw new Exception(String.Format("Error calling facebook API!\nJSON: {0} \nAPI CALL: {1}", json, link));
                }
                return json;
            }
        }

        private static string CallFbFunctionPost(string functionUrl, string access_token, string session_secret, string[] parameters){
            string username = null;
            string password = null;
            int timeout = 20000;
            string postDataEncoding = "UTF-8";
            string dataEncoding = "UTF-8";
            string result = "";

            // Parameters come as name, value, name, value; an odd count throws before any request
            // is made.
            if (parameters.Length % 2 != 0)
            {
                throw new Exception("invalid num of params");
            }

            // Keys are kept sorted. A name repeated in parameters, or given as access_token, makes
            // Add throw. The signature is computed before its own entry is added.
            SortedDictionary<string, string> Params = new SortedDictionary<string, string>();
            Params.Add("access_token", access_token);
            for (var i = 0; i < parameters.Length; i += 2)
            {
                var idx = parameters[i];
                var value = parameters[i + 1];
                Params.Add(idx, value);
            }
            Params.Add("sig", Security.GenerateSignature(Params, session_secret));

            var finalData = FbCore.BuildFacebookPostString(Params);

            HttpWebRequest objRequest = null;
            objRequest = (HttpWebRequest)HttpWebRequest.Create(functionUrl);
            objRequest.Method = "POST";
            objRequest.KeepAlive = false;
            objRequest.ContentType = "multipart/form-data";
            objRequest.Timeout = timeout;
            // Redirects are not followed, and the request times out after 20000 ms.
            objRequest.AllowAutoRedirect = false;



            //Applj credentials to web-request if we have them
            if (username != null && username != "" && password != null && password != "") {
                objRequest.PreAuthenticate = true;
                objRequest.Credentials = new NetworkCredential(username, password).GetCredential(new Uri(functionUrl), "Basic");
            }

            // Sending happens outside the try, so a failure opening or writing the request stream
            // throws to the caller.
            Stream objRequestStream = objRequest.GetRequestStream();
            Encoding PostDataEncoding = Encoding.GetEncoding(postDataEncoding);
            byte[] byteData = PostDataEncoding.GetBytes(finalData);
            objRequestStream.Write(byteData, 0, byteData.Length);
            objRequestStream.Close();

            //Execute our web-request
            HttpWebResponse objResponse = null;

            Stream objResponseStream = null;

            StreamReader objResponseStreamReader = null;

            //Define the encoding of our returned data

            Encoding objResponseEncoding = Encoding.GetEncoding(dataEncoding);
            try
            {

                objResponse = (HttpWebResponse)objRequest.GetResponse();
                objResponseStream = objResponse.GetResponseStream();
                objResponseStreamReader = new StreamReader(objResponseStream, objResponseEncoding);

                //read the results
                result = objResponseStreamReader.ReadToEnd();

            }
            catch (Exception ex)
            {
                // Response failures, including HTTP error statuses, are only written to the
                // console, and the method then returns an empty string.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (objResponseStream != null)
                {
                    objResponseStream.Close();
                }
                if (objResponseStreamReader != null)
                {
                    objResponseStreamReader.Close();
                }
                if (objResponse != null)
                {
                    objResponse.Close();
                }
            }


            //Return the result to the function

            return result;
        }

            private static string PrepareLink(string functionUrl, string access_token, string session_secret, string[] parameters){
		    if (parameters.Length % 2 != 0) {
			    throw new Exception("invalid num of params");
		    }
		    //		access_token check
		    ////////////////////////
		    SortedDictionary<string, string> Params = new SortedDictionary<string, string>();
		    Params.Add("access_token", access_token);
		    for (int i = 0; i < parameters.Length; i += 2) {
			    string idx = parameters[i];
			    string value = parameters[i + 1];
			    Params.Add(idx, value);
		    }
            // An empty secret leaves out the signature, which GetVideoLimitsGraph relies on.
            if (session_secret != "")
            {
                Params.Add("sig", Security.GenerateSignature(Params, session_secret));
            }
		    string pattern = functionUrl + "?{0}";
		    string link = String.Format(pattern, FbCore.BuildFacebookPostString(Params));
            return link;
         }

            private static byte[] DownloadData(string functionUrl, string access_token, string session_secret, string[] parameters)
            {
                string link = PrepareLink(functionUrl, access_token, session_secret, parameters);

                using (WebClient w = new WebClient())
                {
                    byte[] data = null;
                    try
                    {
                        data = w.DownloadData(new Uri(link));
                    }
                    catch (Exception)
                    {
                        // Any failure, including an HTTP error, gives null rather than an
                        // exception.
                        return null;
                    }
                    return data;
                }
            }

    }
}
