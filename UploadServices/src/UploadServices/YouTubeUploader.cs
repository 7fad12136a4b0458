/*
 * Uploads one video to YouTube through the GData client and turns the service's async events into
 * the Uploader events. Login authenticates a service and sets Username, and the setters,
 * setVideoParameters and setAdditionalParameters store the metadata. Upload then builds a fresh
 * request from Username and Password, points the service field at it and starts InsertAsync.
 * Progress is forwarded only while the service field is non-null, and the completion handler
 * raises Completed, detaches itself and clears that field.
 */
using System;
using System.ComponentModel;

using Google.GData.Client;
using Google.GData.Extensions.MediaRss;
using Google.GData.YouTube;

using Google.YouTube;


namespace UploadServices
{
    public class YouTubeUploader
        : Uploader
    {
        /// <summary>
        /// Passed both to YouTubeService in Login and to YouTubeRequestSettings in Upload.
        /// </summary>
        public string appName = "YOUR_APP_NAME";
        public string developerKey = "YOUR_DEVELOPER_KEY";

        /// <summary>
        /// Held per instance; the completion handler sets it null, which also
        /// stops further progress reports.
        /// </summary>
        YouTubeService service;
        string _username;
        /// <summary>
        /// Login never stores its password here, so Password must be set before Upload, which
        /// builds its credentials from Username and Password.
        /// </summary>
        string _password;

        string _fileToUpload;
        string _title;
        string _description;
        string _category;
        string _tags;

        string _language;

        public bool public_check;

        #region UserStateClass
        public class UserState
        {
            public enum OperationType { upload, wait };
            public string filename = null;
            public OperationType opType;
            public YouTubeFeed feed = null;
            public int counter = 0;
            public string foldername = null;
        }
        #endregion

        #region Public parameters


        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string File
        {
            get { return _fileToUpload; }
            set { _fileToUpload = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        ///   <category scheme='http://gdata.youtube.com/schemas/2007/categories.cat' 
        ///           label='Music'>Music</category>
        /// </summary>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public string Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }

        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }
        #endregion

        public void setVideoParameters(
                        string title, string description,
                        string category, string tags)
        {                        
            _title = title;
            _description = description;

            _category = category;

            // Only leading characters from this set are removed. For example "'cats, dogs.fun"
            // becomes "cats, dogs.fun", splits into cats, dogs and fun, and is stored as "cats,
            // dogs, fun, " with a trailing separator. A null tags value throws after title,
            // description and category have already been set.
            char[] charsToTrim = { '\\', '/', '*', '\"', '\'', '<', '>', '|' };
            tags = tags.TrimStart(charsToTrim);

            var newTags = new System.Text.StringBuilder();
            var delim = new[] { ' ', '.', ',', ';' };
            string[] arrTags = tags.Split(delim, StringSplitOptions.RemoveEmptyEntries);
            foreach (var s in arrTags)
            {
                newTags.Append(s).Append(", ");
            }
            _tags = newTags.ToString();
        }

        public void setAdditionalParameters(string language, bool public_check)
        {            
            _language = language;
            this.public_check = public_check;
        }

        /// <summary>
        /// Builds this uploader's service, gets a ClientLogin token and reads the default profile so
        /// Username holds the account name; the given username is used when the entry is not a
        /// profile.
        /// </summary>
        public bool Login(string username, string password)
        {
            string token = null;

            service = new YouTubeService(appName, developerKey);
            service.Credentials = new GDataCredentials(username, password);
            service.AsyncOperationProgress += service_AsyncOperationProgress;
            service.AsyncOperationCompleted += service_AsyncOperationCompleted;

            var gdataRF = service.RequestFactory as GDataRequestFactory;
            gdataRF.Timeout = 1000000;
            token = service.QueryClientLoginToken();
            service.SetAuthenticationToken(token);
            

            var videoEntryUrl = OutsideHosts.Map("https://gdata.youtube.com/feeds/api/users/default");
            var profileEntry = service.Get(videoEntryUrl);
            var profile = profileEntry as ProfileEntry;
            if (profile != null)
                Username = profile.UserName;
            else
                Username = username;
            if (token == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Error and cancellation pass through, the result is always null. Afterwards both handlers
        /// are detached and the service cleared, so Cancel and progress reports do nothing.
        /// </summary>
        void service_AsyncOperationCompleted(object sender, AsyncOperationCompletedEventArgs e)
        {
            OnCompleted(new RunWorkerCompletedEventArgs(null, e.Error, e.Cancelled));
            service.AsyncOperationProgress -= service_AsyncOperationProgress;
            service.AsyncOperationCompleted -= service_AsyncOperationCompleted;
            service = null;
        }

        
        void service_AsyncOperationProgress(object sender, AsyncOperationProgressEventArgs e)
        {
            Console.WriteLine(sender);
            if (service != null)
            {
                // Negative percentages are logged but still forwarded unchanged.
                if (e.ProgressPercentage < 0)
                    Console.WriteLine("YT negative progress: " + e.ProgressPercentage);

                OnProgressChanged(e.ProgressPercentage);
            }
        }

        public override void Upload()
        {
            // prepare the upload in a batch, since we want to do some auth before.
            YouTubeRequestSettings settings =
              new YouTubeRequestSettings(appName, developerKey, Username, Password);

            YouTubeRequest request = new YouTubeRequest(settings);

            // create the upload entry
            newVideo = new Video();
            newVideo.Title = Title;
            // The category goes in as a MediaCategory with the library's default scheme, while the
            // same Tags string is stored both as keywords and, two lines below, as a developer
            // tag.
            newVideo.Tags.Add(new MediaCategory(Category));
            newVideo.Keywords = Tags;
            newVideo.Description = Description;
            newVideo.YouTubeEntry.Private = !public_check; //not public
            newVideo.Tags.Add(new MediaCategory(Tags, "http://gdata.youtube.com/schemas/2007/developertags.cat"));

            // the path to the media file
            string mimeType = "video/avi";
            newVideo.YouTubeEntry.MediaSource = new MediaFileSource(_fileToUpload, mimeType);

            GDataRequestFactory f;
            f = (GDataRequestFactory)request.Service.RequestFactory;
            f.Timeout = 9999999;
            // The raised timeout and disabled KeepAlive apply only to this request's factory; the
            // service built in Login keeps its own settings.
            f.KeepAlive = false;
            // The service now points at this request's service, so Cancel and the progress
            // filter act on this upload.
            service = request.Service;
            request.Service.AsyncOperationProgress += service_AsyncOperationProgress;
            request.Service.AsyncOperationCompleted += service_AsyncOperationCompleted;

            OnStarted();
            // newVideo is passed as the user state, and Cancel hands the same object to
            // CancelAsync to stop this operation.
            request.Service.InsertAsync(new Uri(OutsideHosts.Map(@"https://uploads.gdata.youtube.com/feeds/api/users/default/uploads")), newVideo.AtomEntry, newVideo);
        }

        /// <summary>
        /// Holds the last video started by Upload; a second Upload replaces it, so Cancel then
        /// targets the newer one.
        /// </summary>
        Video newVideo;
        public override void Cancel()
        {
            if (service != null)
            {
                service.CancelAsync(newVideo);
            }
        }

    }
}
