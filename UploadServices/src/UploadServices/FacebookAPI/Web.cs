using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Net;
using System.IO;
using System.Web;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace UploadServices.FacebookAPI
{
    public class Web
    {
        /// <summary>
        /// Your application key
        /// </summary>
        public static string ApplicationKey = "YOUR_APPLICATION_KEY";
        /// <summary>
        /// Your application secret
        /// </summary>
        public static string Secret = "YOUR_APPLICATION_SECRET";
        /// <summary>
        /// Your applications version
        /// </summary>
        public static string ApiVersion = "1.0";
        /// <summary>
        /// Login URL 
        /// </summary>
        public static string LoginUrl = OutsideHosts.Map(@"https://login.facebook.com/login.php?api_key={0}&auth_token={1}&v={2}&popup");
        /// <summary>
        /// Normal facebook API url!
        /// </summary>
        public static string ApiUrl = OutsideHosts.Map(@"https://api.facebook.com/restserver.php?{0}");
        /// <summary>
        /// API url for video stuff!
        /// </summary>
        public static string ApiUrlVideo = OutsideHosts.Map(@"http://api-video.facebook.com/restserver.php");

        /// <summary>
        /// Access to User_Video Permission.
        /// </summary>
        public static string AllowExtendedPermissionLink = OutsideHosts.Map(@"http://www.facebook.com/authorize.php?api_key=" + ApplicationKey + "&v=1.0&ext_perm=video_upload");
        

        /// <summary>
        /// This event is raised from GetFileQueryResponse, and is used to report the 
        /// percentage of which the video is uploaded.
        /// </summary>
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Builds a serialized parameter string for a HTTP Post.
        /// This can be used either for JSON REST API calls, or
        /// can be on a REST JSON URL.
        /// </summary>
        /// <param name="parameters">Parameters in name-value pairs that are sent to Facebook</param>
        /// <returns>Parameters in HTTP POST string</returns>
        internal static string BuildFacebookPostString(SortedDictionary<string, string> parameters)
        {
            StringBuilder outV = new StringBuilder();
            foreach (string colKeyItem in parameters.Keys)
            {
                outV.Append(colKeyItem + "=" + HttpUtility.UrlEncode(parameters[colKeyItem] ) + "&"); 
            }
            return outV.Remove(outV.Length - 1, 1).ToString(); //remove last char (&)
        }

        /// <summary>
        /// Use this function for making a normal API callec to Facebook.com website.
        /// </summary>
        public static string SendCallToFacebook(SortedDictionary<string, string> parameters)
        {
            //add security fields
            parameters.Add("api_key", Web.ApplicationKey);
            parameters.Add("v", Web.ApiVersion);
            parameters.Add("call_id", DateTime.Now.Ticks.ToString());
            parameters.Add("format", "JSON");
            //front secret field
            parameters.Add("sig", Security.GenerateFacebookParametersMD5Hash(parameters, Web.Secret));

            using (WebClient client = new WebClient())
            {
                string res = string.Format(Web.ApiUrl, Web.BuildFacebookPostString(parameters));
                string o = client.DownloadString(res);

                //examine output check for exceptions and return
                if (o.Contains("\"error_code\""))
                {
                    throw new Exception(string.Format("Error calling facebook API!\nJSON: {0} \nAPI CALL: {1}", o, res));
                }
                return o;
            }
        }

        /// <summary>
        /// This function gets the application access permission granted by the user.
        /// </summary>
        public static string GetVideoUploadPermission(string session_key, string session_secret, string ext_perm = "video_upload")
        {
            SortedDictionary<string, string> kvSortedDictionaryItems = new SortedDictionary<string, string>();
            kvSortedDictionaryItems.Add("method", "users.hasAppPermission");
            kvSortedDictionaryItems.Add("ext_perm", ext_perm);
            kvSortedDictionaryItems.Add("session_key", session_key);
            kvSortedDictionaryItems.Add("api_key", Web.ApplicationKey);
            kvSortedDictionaryItems.Add("v", Web.ApiVersion);
            kvSortedDictionaryItems.Add("call_id", DateTime.Now.Ticks.ToString());
            kvSortedDictionaryItems.Add("format", "JSON");
            kvSortedDictionaryItems.Add("sig", Security.GenerateSignature(kvSortedDictionaryItems, session_secret));
            //html POST
            using (WebClient client = new WebClient())
            {
                string apiUri = string.Format(Web.ApiUrl, Web.BuildFacebookPostString(kvSortedDictionaryItems));
                string responseString = client.DownloadString(apiUri);
                //examine output check for exceptions and return
                if (responseString.Contains("\"error_code\""))
                {
                    throw new Exception(string.Format("Error calling facebook API!\nJSON: {0} \nAPI CALL: {1}", responseString, apiUri));
                }
                return responseString;
            }

        }

        /// <summary>
        /// This function uploads the video on facebook as a multipart POST to "http://api-video.facebook.com/restserver.php"
        /// </summary>     
        public static string UploadTheVideo(string session_key, string session_secret, string filename, string title, string description, BackgroundWorker bw)
        {
            //Multipart form dictionary.        
            Dictionary<string, string> kvDictionaryItems = new Dictionary<string, string>();
            kvDictionaryItems.Add("method", "facebook.video.upload");
            kvDictionaryItems.Add("session_key", session_key);
            kvDictionaryItems.Add("api_key", Web.ApplicationKey);
            kvDictionaryItems.Add("v", Web.ApiVersion);
            kvDictionaryItems.Add("call_id", DateTime.Now.Ticks.ToString());
            kvDictionaryItems.Add("title", title);
            kvDictionaryItems.Add("description", description);
            kvDictionaryItems.Add("sig", Security.GenerateSignature(kvDictionaryItems, session_secret));

            //send the file.
            string fileResult = GetFileQueryResponse(kvDictionaryItems, filename, bw, "video/x-ms-wmv", Web.ApiUrlVideo, true);
            return fileResult;
        }
        //---------------------------------------
        // <summary> POST file and return response; checkFbError drops a Facebook error reply </summary>               
        //---------------------------------------
        internal static string GetFileQueryResponse(IEnumerable<KeyValuePair<string, string>> parameterDictionary, string filename, BackgroundWorker bw, string contentType, string url, bool checkFbError)
        {
            FileInfo file = new FileInfo(filename);
            //Multipart bounday.
            string boundaryStr = DateTime.Now.Ticks.ToString("x", System.Globalization.CultureInfo.InvariantCulture);

            #region Beginning of the boundary

            StringBuilder sb = new StringBuilder();

            // Append parameters and values
            foreach (KeyValuePair<string, string> keyValuePair in parameterDictionary)
            {
                sb.Append("--").Append(boundaryStr).Append("\r\n");
                sb.Append("Content-Disposition: form-data; name=\"").Append(keyValuePair.Key).Append("\"");
                sb.Append("\r\n");
                sb.Append("\r\n");
                sb.Append(keyValuePair.Value);
                sb.Append("\r\n");
            }

            string res;

            sb.Append("--").Append(boundaryStr).Append("\r\n");

            sb.Append("Content-Disposition: form-data; filename=\"").Append(file.Name).Append("\"").Append("\r\n");

            sb.Append("Content-Type: " + contentType).Append("\r\n").Append("\r\n");

            // Encode string
            byte[] outputBytes = Encoding.UTF8.GetBytes(sb.ToString());

            #endregion

            //Read file-stream to bytes array
            byte[] stream = File.ReadAllBytes(file.FullName);

            byte[] endOfBoundaryByteData = Encoding.ASCII.GetBytes("\r\n" + "--" + boundaryStr
                + "--" + "\r\n");

            //Now we are build a raw post with file.            
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentLength = outputBytes.Length + stream.Length + endOfBoundaryByteData.Length;
            request.ContentType = "multipart/form-data; boundary=" + boundaryStr;
            request.Method = "POST";//set it to post
            request.KeepAlive = false;
            request.Timeout = int.MaxValue; //uploading might take long :)
            // Sent as written (Mono otherwise holds the whole body until it is complete), so a cancel
            // between the slices stops the upload.
            request.AllowWriteStreamBuffering = false;
            // Sending the bytes over.
            // Open request stream 
            Stream output = request.GetRequestStream();

            //here we start send the video
            try
            {
                output.Write(outputBytes, 0, outputBytes.Length);
                // Write file
                int numberOfBytesToWrite = 4096;
                //loop all data to send it in slices of "count"
                for (int count = 0; count < stream.Length; count += numberOfBytesToWrite)
                {
                    //check if the next piece of data is less than "bytesToWrite" to send
                    if ((count + numberOfBytesToWrite) <= stream.Length)
                    {
                        //write this piece of data
                        try
                        {
                            output.Write(stream, count, numberOfBytesToWrite);
                        }
                        catch (Exception expWrite)
                        {
                            MessageBox.Show(expWrite.Message);
                            return "canceled";
                        }
                    }
                    else if ((stream.Length > count) && (stream.Length - count) < numberOfBytesToWrite)
                    {
                        //if it less we write the latest slice of data
                        output.Write(stream, count, stream.Length - count);
                        break;//stop while
                    }
                    //Cancel?
                    if (bw.CancellationPending)
                    {
                        try
                        {
                            request.Abort();
                            Type objStream = output.GetType();
                            FieldInfo f = objStream.GetField("m_IgnoreSocketErrors", BindingFlags.Instance | BindingFlags.NonPublic);
                            f.SetValue(output, true);
                            output.Close();
                        }
                        catch (Exception)
                        {
                        }

                        return "canceled";
                    }

                    //event is raised to indicate the new percentage of the upload
                    if (ProgressChanged != null)
                    {
                        long numForCalc = count * 100L;
                        int percentDone = (int)(numForCalc / stream.Length);
                        if (percentDone < 0)
                        {
                            Console.WriteLine("Negative percent: " + percentDone);
                        }
                        if ((count * 100 / stream.Length) < 0)
                        {
                            Console.WriteLine("___________Negative percent: [fixed] " + percentDone);
                        }
                        ProgressChanged(null, new ProgressChangedEventArgs(percentDone, null));
                    }
                }//loop
                output.Write(endOfBoundaryByteData, 0, endOfBoundaryByteData.Length);
            }
            finally
            {
                output.Dispose();
            }
            
            //Get the response back!
            try
            {
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                using (StreamReader sr1 = new StreamReader(response.GetResponseStream()))
                {
                    res = sr1.ReadToEnd();
                }

                //examine output check for exceptions and return
                if (checkFbError && res.Contains("\"error_code\""))
                {
                    throw new Exception(string.Format("Error calling facebook API!\nJSON: {0} \nAPI CALL: {1}", res,
                                                      string.Format(Web.ApiUrlVideo,
                                                                    Web.BuildFacebookPostString(
                                                                        (SortedDictionary<string, string>)
                                                                        parameterDictionary))));
                }
                //res now contains the response form server
                return res;
            }
            catch (Exception)//"bad file system" popped up when user press "cancel" button
            {
                // Only a cancel ends quietly; any other failure reaches the caller.
                if (!bw.CancellationPending)
                    throw;
            }
            return "";
        }//----------
        public static string GetVideoLimits(string session_key, string session_secret, out string lengthInSec, out string sizeInB)
        {
            lengthInSec = "";
            sizeInB = "";

            SortedDictionary<string, string> kvSortedDictionaryItems = new SortedDictionary<string, string>();
            kvSortedDictionaryItems.Add("method", "video.getUploadLimits");
            kvSortedDictionaryItems.Add("session_key", session_key);
            kvSortedDictionaryItems.Add("api_key", Web.ApplicationKey);
            kvSortedDictionaryItems.Add("v", Web.ApiVersion);
            kvSortedDictionaryItems.Add("call_id", DateTime.Now.Ticks.ToString());
            kvSortedDictionaryItems.Add("format", "JSON");
            kvSortedDictionaryItems.Add("sig", Security.GenerateSignature(kvSortedDictionaryItems, session_secret));
            //html POST
            using (WebClient client = new WebClient())
            {
                string apiUri = string.Format(Web.ApiUrl, Web.BuildFacebookPostString(kvSortedDictionaryItems));
                string responseString = client.DownloadString(apiUri);
                //examine output check for exceptions and return
                if (responseString.Contains("\"error_code\""))
                {
                    throw new Exception(string.Format("Error calling facebook API!\nJSON: {0} \nAPI CALL: {1}", responseString, apiUri));
                }
                //{"length":600, "size":104857600, ...} in any order
                Newtonsoft.Json.Linq.JObject limits = Newtonsoft.Json.Linq.JObject.Parse(responseString);
                lengthInSec = (string)limits["length"];
                sizeInB = (string)limits["size"];
                //res now contains the response form server
                return responseString;
            }
        }


    }
}
