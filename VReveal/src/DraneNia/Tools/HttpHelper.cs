using System;
using System.Net;
using System.IO;
using System.Text;


namespace DraneNia.Tools
{
    class HttpHelper
    {
        /// <summary>
        /// This is a complete working page retriever.  It expects a full filepath to the desired file on the server
        /// or the url and provides one-way communication.
        /// </summary>
        /// <param name="httpAddress">Http address of resource requested.</param>
        /// <param name="lengthLimit">Byte size of maximum allowable length for the page contents.</param>
        /// <returns>The page contents as a string.</returns>
        public static string GetPageContent(string httpAddress, int lengthLimit)
        {
            HttpWebRequest req = null;
            HttpWebResponse response = null;
            Stream responseStream = null;
            StreamReader reader = null;
            string resultStr = "";

            try
            {
                // Create the request for the page and set a timeout
                req = (HttpWebRequest)WebRequest.Create(httpAddress);
                // Timeout covers GetResponse, ReadWriteTimeout each read from the stream; both are
                // in milliseconds, so 5000 is five seconds.
                req.Timeout = 5000;
                req.ReadWriteTimeout = 5000;

                // Get the response
                response = (HttpWebResponse)req.GetResponse();

                // Verify that there is a valid content length, then enforce the size restrictions specified.
                if (lengthLimit > 0)
                {
                    // With a positive limit, a missing length (-1 when the server sends no
                    // Content-Length) or a zero length also yields the empty result, so chunked
                    // responses are refused; a limit of zero or less skips all length checks.
                    if ((response.ContentLength > lengthLimit) || (response.ContentLength <= 0))
                    {
                        return resultStr;
                    }
                }

                // Establish a response stream
                responseStream = response.GetResponseStream();
                // The body is always decoded as UTF-8, whatever charset the response declares.
                reader = new StreamReader(responseStream, Encoding.UTF8);

                // Read the results into a string
                resultStr = reader.ReadToEnd();

                return resultStr;
            }
            finally
            {
                // Close all resources
                if (reader != null) reader.Close();
                if (responseStream != null) responseStream.Close();
                if (response != null) response.Close();
            }
        }

        /// <summary>
        /// Opens a system process to browse to the specified link on the local system.
        /// </summary>
        /// <param name="link">URL link to load in browser.</param>
        public static void OpenInBrowser(string link)
        {
            try
            {
                // Starting a URL goes through the shell, which throws Win32Exception when no
                // program is associated with it.
                System.Diagnostics.Process.Start(link);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // handle start when there is no associated program installed locally
                string winDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
                // The ".\" segment resolves to a folder under Program Files; the link is passed as
                // the argument.
                string path = System.IO.Path.Combine(winDir, @".\Internet Explorer\IEXPLORE.EXE");
                System.Diagnostics.Process.Start(path, link);
            }
            catch // exception not handled, still can't open url
            { }
        }
    }
}
