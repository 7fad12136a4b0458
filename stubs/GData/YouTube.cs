// Stands in for Google's GData .NET client library (Google.GData.YouTube,
// Google.GData.Extensions.MediaRss, Google.YouTube, served by no package registry): only the
// members UploadServices.YouTubeUploader uses, doing the ClientLogin sign-in, entry reads and
// the direct upload over HTTP.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Google.GData.Client;
using Google.GData.Extensions.MediaRss;
using Google.GData.YouTube;

namespace Google.GData.Extensions.MediaRss
{
    /// <summary>
    /// A media:category; without a scheme it is a YouTube category.
    /// </summary>
    public class MediaCategory
    {
        internal readonly string Value, Scheme;

        public MediaCategory(string value)
            : this(value, "http://gdata.youtube.com/schemas/2007/categories.cat")
        {
        }

        public MediaCategory(string value, string scheme)
        {
            Value = value;
            Scheme = scheme;
        }
    }
}

namespace Google.GData.YouTube
{
    public class YouTubeFeed
    {
    }

    public class ProfileEntry : AtomEntry
    {
        public string UserName { get; internal set; }
    }

    public class YouTubeEntry : AtomEntry
    {
        internal string Title, Description, Keywords;
        internal readonly List<MediaCategory> Categories = new List<MediaCategory>();

        public bool Private { get; set; }
        public MediaFileSource MediaSource { get; set; }

        internal string ToXml()
        {
            XNamespace atom = "http://www.w3.org/2005/Atom", media = "http://search.yahoo.com/mrss/", yt = "http://gdata.youtube.com/schemas/2007";
            var group = new XElement(media + "group",
                new XElement(media + "title", new XAttribute("type", "plain"), Title),
                new XElement(media + "description", new XAttribute("type", "plain"), Description),
                new XElement(media + "keywords", Keywords),
                Categories.Select(c => new XElement(media + "category", new XAttribute("scheme", c.Scheme), c.Value)));
            if (Private)
                group.Add(new XElement(yt + "private"));
            return new XElement(atom + "entry", new XAttribute(XNamespace.Xmlns + "media", media),
                new XAttribute(XNamespace.Xmlns + "yt", yt), group).ToString();
        }
    }

    /// <summary>
    /// Signs in with ClientLogin, reads entries and uploads videos. Requests carry the developer key
    /// and, once known, the sign-in token; an upload signs in first when it has credentials and no
    /// token. Progress and completion are raised through AsyncOperation, so on the thread that
    /// started the upload when it has a synchronization context.
    /// </summary>
    public class YouTubeService
    {
        // The library's own sign-in address. The program's appSettings key OutsideHosts, which
        // points the hosts the program names at a stand-in, points this one there too; it is read
        // from the .config file because under Mono System.Web can swap what ConfigurationManager
        // serves.
        const string ClientLoginUrl = "https://www.google.com/accounts/ClientLogin";
        static readonly string config = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
        static readonly string standIn = File.Exists(config) ? XDocument.Load(config).Descendants("appSettings").Elements("add")
            .Where(add => (string)add.Attribute("key") == "OutsideHosts").Select(add => (string)add.Attribute("value")).FirstOrDefault() : null;

        readonly string applicationName, developerKey;
        readonly Dictionary<object, bool> cancelled = new Dictionary<object, bool>();
        string token;

        public GDataCredentials Credentials { get; set; }
        public GDataRequestFactory RequestFactory { get; } = new GDataRequestFactory();
        public event AsyncOperationProgressEventHandler AsyncOperationProgress;
        public event AsyncOperationCompletedEventHandler AsyncOperationCompleted;

        public YouTubeService(string applicationName, string developerKey)
        {
            this.applicationName = applicationName;
            this.developerKey = developerKey;
        }

        /// <summary>
        /// Null when the reply holds no Auth line; a refused sign-in (HTTP 403) throws.
        /// </summary>
        public string QueryClientLoginToken()
        {
            string url = string.IsNullOrEmpty(standIn) ? ClientLoginUrl : standIn.TrimEnd('/') + new Uri(ClientLoginUrl).PathAndQuery;
            HttpWebRequest request = Request(url, "POST", "application/x-www-form-urlencoded");
            byte[] body = Encoding.UTF8.GetBytes("accountType=HOSTED_OR_GOOGLE&service=youtube&source=" + Uri.EscapeDataString(applicationName)
                + "&Email=" + Uri.EscapeDataString(Credentials.Username) + "&Passwd=" + Uri.EscapeDataString(Credentials.Password));
            using (Stream output = request.GetRequestStream())
                output.Write(body, 0, body.Length);
            return Read(request).Split('\n').Where(l => l.StartsWith("Auth=")).Select(l => l.Substring(5).Trim()).FirstOrDefault();
        }

        public void SetAuthenticationToken(string token)
        {
            this.token = token;
        }

        /// <summary>
        /// An entry with a yt:username comes back as a ProfileEntry.
        /// </summary>
        public AtomEntry Get(string uri)
        {
            XElement user = XElement.Parse(Read(Request(uri, "GET", null))).Element(XName.Get("username", "http://gdata.youtube.com/schemas/2007"));
            return user == null ? new AtomEntry() : new ProfileEntry { UserName = user.Value };
        }

        public void InsertAsync(Uri feedUri, AtomEntry entry, object userState)
        {
            AsyncOperation operation = AsyncOperationManager.CreateOperation(userState);
            lock (cancelled)
                cancelled[userState] = false;
            ThreadPool.QueueUserWorkItem(delegate
            {
                Exception error = null;
                try
                {
                    Upload(feedUri, (YouTubeEntry)entry, userState, operation);
                }
                catch (Exception e)
                {
                    error = e;
                }
                bool wasCancelled;
                lock (cancelled)
                {
                    wasCancelled = cancelled[userState];
                    cancelled.Remove(userState);
                }
                operation.PostOperationCompleted(delegate
                {
                    AsyncOperationCompleted?.Invoke(this, new AsyncOperationCompletedEventArgs(wasCancelled ? null : error, wasCancelled, userState));
                }, null);
            });
        }

        /// <summary>
        /// Stops the upload started with this user state; it then completes as cancelled.
        /// </summary>
        public void CancelAsync(object userState)
        {
            lock (cancelled)
                if (cancelled.ContainsKey(userState))
                    cancelled[userState] = true;
        }

        /// <summary>
        /// A YouTube direct upload: one multipart/related POST holding the Atom entry, then the file.
        /// </summary>
        void Upload(Uri feedUri, YouTubeEntry entry, object userState, AsyncOperation operation)
        {
            if (token == null && Credentials != null)
                SetAuthenticationToken(QueryClientLoginToken());
            string boundary = "END_OF_PART_" + DateTime.Now.Ticks.ToString("x");
            byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Type: application/atom+xml; charset=UTF-8\r\n\r\n" + entry.ToXml()
                + "\r\n--" + boundary + "\r\nContent-Type: " + entry.MediaSource.ContentType + "\r\nContent-Transfer-Encoding: binary\r\n\r\n");
            byte[] tail = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
            HttpWebRequest request = Request(feedUri.AbsoluteUri, "POST", "multipart/related; boundary=\"" + boundary + "\"");
            request.Headers["Slug"] = Path.GetFileName(entry.MediaSource.Path);
            request.AllowWriteStreamBuffering = false;
            using (FileStream file = File.OpenRead(entry.MediaSource.Path))
            {
                request.ContentLength = head.Length + file.Length + tail.Length;
                using (Stream output = request.GetRequestStream())
                {
                    output.Write(head, 0, head.Length);
                    byte[] buffer = new byte[65536];
                    long sent = 0;
                    for (int n; (n = file.Read(buffer, 0, buffer.Length)) > 0; )
                    {
                        lock (cancelled)
                            if (cancelled[userState])
                            {
                                request.Abort();
                                return;
                            }
                        output.Write(buffer, 0, n);
                        sent += n;
                        int percent = (int)(sent * 100 / file.Length);
                        operation.Post(delegate
                        {
                            AsyncOperationProgress?.Invoke(this, new AsyncOperationProgressEventArgs(percent, userState));
                        }, null);
                    }
                    output.Write(tail, 0, tail.Length);
                }
            }
            Read(request);
        }

        HttpWebRequest Request(string uri, string method, string contentType)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.ContentType = contentType;
            request.Timeout = RequestFactory.Timeout;
            request.KeepAlive = RequestFactory.KeepAlive;
            request.Headers["GData-Version"] = "2";
            request.Headers["X-GData-Key"] = "key=" + developerKey;
            if (token != null)
                request.Headers["Authorization"] = "GoogleLogin auth=" + token;
            return request;
        }

        static string Read(WebRequest request)
        {
            using (WebResponse response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }
    }
}

namespace Google.YouTube
{
    public class YouTubeRequestSettings
    {
        internal readonly string ApplicationName, DeveloperKey, Username, Password;

        public YouTubeRequestSettings(string applicationName, string developerKey, string username, string password)
        {
            ApplicationName = applicationName;
            DeveloperKey = developerKey;
            Username = username;
            Password = password;
        }
    }

    /// <summary>
    /// A service signed in lazily with the settings' account.
    /// </summary>
    public class YouTubeRequest
    {
        public YouTubeService Service { get; }

        public YouTubeRequest(YouTubeRequestSettings settings)
        {
            Service = new YouTubeService(settings.ApplicationName, settings.DeveloperKey)
            {
                Credentials = new GDataCredentials(settings.Username, settings.Password)
            };
        }
    }

    /// <summary>
    /// A video to upload; its properties are those of its YouTubeEntry.
    /// </summary>
    public class Video
    {
        public YouTubeEntry YouTubeEntry { get; } = new YouTubeEntry();
        public AtomEntry AtomEntry { get { return YouTubeEntry; } }
        public List<MediaCategory> Tags { get { return YouTubeEntry.Categories; } }

        public string Title
        {
            get { return YouTubeEntry.Title; }
            set { YouTubeEntry.Title = value; }
        }

        public string Description
        {
            get { return YouTubeEntry.Description; }
            set { YouTubeEntry.Description = value; }
        }

        public string Keywords
        {
            get { return YouTubeEntry.Keywords; }
            set { YouTubeEntry.Keywords = value; }
        }
    }
}
