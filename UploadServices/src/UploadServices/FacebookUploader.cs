/*
 * Signs in through Facebook.API, then runs one upload on a BackgroundWorker: a video, a plain
 * photo, or, by default for images, a panorama shared through the gallery site and posted as a
 * link. Callers set the public fields and call Login and setupBackgroundWorker before Upload. The
 * FbGraph calls read session values from fbApi. Progress is relayed through OnProgressChanged, and
 * the worker's completion, including any error or cancellation, goes to OnCompleted.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using UploadServices.FacebookAPI;
using System.ComponentModel;

namespace UploadServices
{
    public class FacebookUploader : Uploader
    {

        private Facebook.API fbApi;
        public string fileName;
        public string Response;
        public string title;
        public string description;
        public bool showInPublicGallery;
        public bool loginSuccessful = false;
        private BackgroundWorker backgroundWorker;
        public bool Login(string email, string pass)
        {
            // Log.Init runs at every login, which reopens the day's log file when logging is on.
            Tools.Log.Init();

            Tools.Log.I("FacebookUploader->Login(): email = " + email);

            fbApi = new Facebook.API(email, pass);

            Tools.Log.I("FacebookUploader->Login(): fbi.session_secret set = " + (fbApi.session_secret != null));
            
            // With a session secret, both the video limits and the image permission are checked
            // and logged. With only a non-empty access token, only the video limits are checked.
            // Otherwise login fails.
            if (fbApi.session_secret != null)
            {
                loginSuccessful = true;
                bool videoPermissions = fbApi.CheckVideoUploadLimits();
                bool imagePermissions = fbApi.CheckImageUploadPermission();
                Tools.Log.I("videoPermissions = " + videoPermissions + "    imagePermissions =" + imagePermissions);
                return true;
            }
            else
            {
                if (fbApi.access_token != null && fbApi.access_token != "") {
                    fbApi.CheckVideoUploadLimits();
                    loginSuccessful = true;
                    return true;
                }
                else {
                    loginSuccessful = false;
                    return false;
                }
            }
        }

        public Int32 VideoSizeLimit {
            get { return fbApi.VideoSizeLimit; }
            private set { }
        }
        public Int32 VideoLengthLimit {
            get { return fbApi.VideoLengthLimit; }
            private set { }
        }

        /// <summary>
        /// Must run before Upload or Cancel. Each call makes a new worker with handlers attached
        /// and cancellation enabled.
        /// </summary>
        public void setupBackgroundWorker() {
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new
                DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.RunWorkerCompleted += new
                RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
            backgroundWorker.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Chooses the branch in backgroundWorker_DoWork. When false, IsPanorama then picks gallery
        /// sharing over a plain photo upload.
        /// </summary>
        private bool uploadVideo = true; //otherwise imageUpload
        public bool UploadVideo
        {
            get
            {
                return uploadVideo;
            }
            set
            {
                uploadVideo = value;
            }
        }

        public bool IsPanorama = true;
        public string version = "";

        public override void Upload()
        {
            base.OnStarted();
            backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e){
            OnCompleted(e);
        }

        private void backgroundWorker_DoWork(object sender,
            DoWorkEventArgs e){
            // FbCore.ProgressChanged is static, and its percentages are relayed to this uploader's
            // listeners while it uploads.
            FbCore.ProgressChanged += Web_ProgressChanged;
            try
            {
                if(uploadVideo)
                {
                    Response = FbGraph.UploadTheVideo(fbApi.session_key, fbApi.session_secret, fileName,
                        title, description, backgroundWorker, fbApi.access_token);
                }
                else if(IsPanorama) {
                    Response = FbGraph.ShareImageToVrv(fbApi.session_secret, backgroundWorker, 
                        fbApi.access_token,  fbApi.fb_email, title, description, 
                        fileName, showInPublicGallery, version);
                }
                else
                {
                    Response = FbGraph.UploadTheImage(fbApi.session_key, fbApi.session_secret, fileName,
                        title, description, backgroundWorker, fbApi.access_token);
                }
            }
            finally
            {
                // Unsubscribing in finally stops this uploader from relaying later progress even
                // when the upload throws. The exception then reaches RunWorkerCompleted as
                // e.Error.
                FbCore.ProgressChanged -= Web_ProgressChanged;
            }
            // Only a reply of exactly "canceled" marks the run as cancelled. Any other reply, null
            // included, stays in Response as a completed run.
            if(Response == "canceled") {
                e.Cancel = true;
                return;
            }
            e.Cancel = false;

        }

        public Image GetAlbumCover(string aid) {
            Byte[] CoverPhoto = FbGraph.GetImageFromFb(fbApi.session_key, fbApi.session_secret, fileName,
            title, description, backgroundWorker, fbApi.access_token, aid);

            // A failed download gives null bytes, and the MemoryStream constructor then throws
            // ArgumentNullException. The stream is left open because Image.FromStream needs it for
            // the image's lifetime.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(CoverPhoto);

            Image im = Image.FromStream(ms);
            return im;
        }



        private void Web_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            OnProgressChanged(e.ProgressPercentage);
        }

        /// <summary>
        /// Only requests cancellation. The run ends as cancelled only if the upload call returns
        /// "canceled".
        /// </summary>
        public override void Cancel()
        {
            if (backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
            }
        }
        public bool HasVideoUploadPermission()
        {
            return fbApi.videoUploadPermission;
        }
        public bool HasImageUploadPermission()
        {
            return fbApi.imageUploadPermission;
        }

        public void Logout() {
            fbApi.Logout();
        }

    }
}
