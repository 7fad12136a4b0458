/*
 * Drives the share panel of the editor, where the current clip can be saved to disk, e-mailed, or
 * rendered and uploaded to YouTube or Facebook. Every output path goes through SaveToDisk, which
 * builds a ToolConfig, queues a ProcessVideoItem on the shared ProcessVideo singleton and starts
 * rendering when the renderer is idle. Flags and a copy of the render settings are stored so that
 * the singleton's ProcessingBatchFinished event can send the e-mail or start the chosen upload,
 * and ProcessingTerminated clears those flags. The sub-forms are stacked as child controls, and
 * the visible one is switched by moving it to z-order index 0. The fields fixPlayer, renderPopup
 * and uploadPopup, and desktopConfig through SetupDesktop, must be set before any button is used,
 * because the handlers use them without null checks.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DrareLio.Share;
using DraneNia.Core.Common;
using DraneNia.Processing;
using DraneNia.Protection.DrmUtil;
using System.Drawing;
using DraneNia.Tools;
using UploadServices;
using DrareLio.Tools;
using Facebook;

namespace DrareLio
{
    /// <summary>
    /// Hosts embedded share sub-forms and coordinates rendering with uploading and e-mailing
    /// through ProcessVideo events.
    /// </summary>
    public class ShareWorkspace : Form
    {
        /// <summary>
        /// Source of the input file name, selection range, video size and current fix settings; it
        /// is assigned from outside after construction.
        /// </summary>
        public FixPlayer fixPlayer;
        /// <summary>
        /// Set through SetupDesktop; supplies GPU options, the media priority and the remembered
        /// YouTube user name.
        /// </summary>
        DesktopConfig desktopConfig;
		/// <summary>
		/// Shown and un-minimized by SaveToDisk when a render starts; it is also the owner of the
		/// "wait" message box shown while busy.
		/// </summary>
		public RenderProgressForm renderPopup;
        /// <summary>
        /// Receives the uploader's events and is shown when an upload starts.
        /// </summary>
        public UploadProgressForm uploadPopup;
        /// <summary>
        /// Holds the same singleton as ProcessVideo.Instance; SaveToDisk starts rendering through
        /// it.
        /// </summary>
        ProcessVideo processVideo = ProcessVideo.Instance;
        /// <summary>
        /// Copy of the fix settings used for the last upload render. It starts as a new FixConfig
        /// so that the first comparison has an object to check against.
        /// </summary>
        FixConfig fixConfig = new FixConfig();

		#region vRevealSkinUI
		public event SplitterEventHandler ResizeSplitter;
        /// <summary>
        /// Raised when the save sub-form asks to go back to fine tuning; the event is forwarded
        /// unchanged.
        /// </summary>
        public event EventHandler GoToFineTuningClicked;
		#endregion vRevealSkinUI
		
        SaveFileDialog saveFileDialog;

        ShareMain shareMain;
        ShareSavePopup shareSave;

        ShareYouTubePopup shareYouTube;
        ShareEmailPopup shareEmail;

        YouTubeLoginForm youTubeLoginForm;

        ShareFacebookPopup shareFacebook;
        ShareFacebookLoginForm facebookLoginForm;

        /// <summary>
        /// Set after an upload render is queued; ProcessingBatchFinished then starts the upload
        /// selected by upType.
        /// </summary>
        bool process2upload;
        UploadType upType;
        /// <summary>
        /// Set after an e-mail render is queued; ProcessingBatchFinished then sends emailFile and
        /// clears the flag.
        /// </summary>
        bool process2email;
        string emailFile;
        /// <summary>
        /// Tool settings of the last render queued for upload. It stays null until the first one,
        /// so CheckIfVideoIsAlreadyProcessed returns false until then.
        /// </summary>
        ToolConfig toolConfig;
        private System.ComponentModel.IContainer components;
        
        //This parts was added to fix the wrong behaviour of the Upload loginForm and UploadForm
        //Now the Upload forms remain embedded in the main window.
        #region Embedded Upload Forms
        UploadServices.FacebookUploader FBuploader;

        /// <summary>
        /// Builds each sub-form, subscribes to its buttons, embeds it in this form, and subscribes
        /// to the ProcessVideo batch events that drive the e-mail and upload steps.
        /// </summary>
        public ShareWorkspace()
        {
            InitializeComponent();

            FontPatcher.SetSystemFont(this);

            // iniciar controles

            shareMain = new ShareMain();
            shareMain.Dock = DockStyle.Fill;
            shareMain.ButtonSaveClicked += new EventHandler(shareMain_ButtonSaveClicked);
            shareMain.ButtonEmailClicked += new EventHandler(shareMain_ButtonEmailClicked);
            shareMain.ButtonYouTubeClicked += new EventHandler(shareMain_ButtonYouTubeClicked);
            shareMain.ButtonFacebookClicked += new EventHandler(shareMain_ButtonFacebookClicked);
            this.Controls.Add(shareMain);

            shareSave = new ShareSavePopup();
            shareSave.SetEmbedded(this);
            shareSave.ButtonCancelClicked += new EventHandler(shareSave_ButtonCancelClicked);
            shareSave.ButtonSaveClicked += new EventHandler(shareSave_ButtonSaveClicked);
            shareSave.GoToFineTuningClicked += new EventHandler(shareSave_GoToFineTuningClicked);
            this.Controls.Add(shareSave);

            shareYouTube = new ShareYouTubePopup();
			shareYouTube.fixPlayer = fixPlayer;
            shareYouTube.SetEmbedded(this);
            shareYouTube.ButtonCancelClicked += new EventHandler(shareYouTube_ButtonCancelClicked);
            shareYouTube.ButtonUploadClicked += new EventHandler(shareYouTube_ButtonUploadClicked);
            shareYouTube.LinkChangeUserClicked += new EventHandler(shareYouTube_LinkChangeUserClicked);
            shareYouTube.LinkUsernameClicked += new EventHandler(shareYouTube_LinkUsernameClicked);
            this.Controls.Add(shareYouTube);
            
            // These handlers are attached to the singleton, so they fire for every batch it
            // finishes or terminates, including plain saves; the process2upload and process2email
            // flags decide whether anything follows.
            ProcessVideo.Instance.ProcessingBatchFinished += new EventHandler(processVideo_ProcessingBatchFinished);
            ProcessVideo.Instance.ProcessingTerminated += new ProcessVideoEventHandler(processVideo_ProcessingTerminated);

            youTubeLoginForm = new YouTubeLoginForm();
            youTubeLoginForm.ButtonCancelClicked += new EventHandler(youTubeLoginForm_ButtonCancelClicked);
            youTubeLoginForm.ButtonNextClicked += new EventHandler(youTubeLoginForm_ButtonNextClicked);
            youTubeLoginForm.SetEmbedded(this);
            this.Controls.Add(youTubeLoginForm);

            shareEmail = new ShareEmailPopup();
            shareEmail.SetEmbedded(this);
            shareEmail.ButtonCancelClicked += new EventHandler(shareEmail_ButtonCancelClicked);
            shareEmail.ButtonSendClicked += new EventHandler(shareEmail_ButtonSendClicked);
            this.Controls.Add(shareEmail);

            shareFacebook = new ShareFacebookPopup();
            shareFacebook.SetEmbedded(this);
            shareFacebook.ButtonUploadClicked += new EventHandler(shareFacebook_ButtonUploadClicked);
            shareFacebook.ButtonCancelClicked += new EventHandler(shareFacebook_ButtonCancelClicked);
            shareFacebook.LinkChangeUserClicked += new EventHandler(shareFacebook_LinkChangeUserClicked);
            shareFacebook.LinkUsernameClicked += new EventHandler(shareFacebook_LinkUsernameClicked);
            this.Controls.Add(shareFacebook);

            facebookLoginForm = new ShareFacebookLoginForm();
            facebookLoginForm.SetEmbedded(this);
	        facebookLoginForm.ButtonNextClicked += new EventHandler(facebookLoginForm_ButtonNextClicked);
	        facebookLoginForm.ButtonCancelClicked += new EventHandler(facebookLoginForm_ButtonCancelClicked);
            this.Controls.Add(facebookLoginForm);

            // initialize facebook uploader
            FBuploader = new UploadServices.FacebookUploader();
            FBuploader.ControlTarget = this;
            // The Facebook login form and the upload path share this single uploader instance, so
            // login state and limits come from one object.
            facebookLoginForm.uploader = this.FBuploader;
            FBuploader.setupBackgroundWorker();
			
            // Brings the main share menu to the front so it is the panel shown first.
            this.Controls.SetChildIndex(shareMain, 0);
        }

        /// <summary>
        /// Skips the login form if a YouTube login already succeeded. Otherwise it pre-fills the
        /// user name saved in desktopConfig.
        /// </summary>
        void shareMain_ButtonYouTubeClicked(object sender, EventArgs e)
        {
            if (youTubeLoginForm.loginSuccessful)
            {
                // The output sits next to the input, e.g. C:\clips\party.avi becomes
                // C:\clips\party_enhanced_youtube.wmv. The same path is built again in the upload
                // handler, so both must stay identical for the already-rendered check to find the
                // file.
                string videoFile = Path.GetDirectoryName(fixPlayer.MediaInfo.Format.name) + "\\" + Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name) + "_enhanced_youtube.wmv";
                shareYouTube.ResetForm();
                shareYouTube.VideoFile = videoFile;
                shareYouTube.InputFrameSize = fixPlayer.player.VideoSize;
                this.Controls.SetChildIndex(shareYouTube, 0);
            }
            else
            {
                youTubeLoginForm.loginUsername = getYouTubeUserFromDesktopConfig();
                youTubeLoginForm.setFocusToTextBoxes();
                this.Controls.SetChildIndex(youTubeLoginForm, 0);
            }
        }

        void youTubeLoginForm_ButtonCancelClicked(object sender, EventArgs e)
        {
            this.Controls.SetChildIndex(shareMain, 0);
        }

        /// <summary>
        /// After login, this passes the profile name and password to the YouTube form, fills in the
        /// output file and input size, shows that form and saves the login user name to
        /// desktopConfig.
        /// </summary>
        void youTubeLoginForm_ButtonNextClicked(object sender, EventArgs e)
        {
            shareYouTube.User = youTubeLoginForm.YouTubeProfileName;
            shareYouTube.SetUserLabel();
            shareYouTube.Password = youTubeLoginForm.loginPassword;

            string videoFile = Path.GetDirectoryName(fixPlayer.MediaInfo.Format.name) + "\\" + Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name) + "_enhanced_youtube.wmv";
            shareYouTube.VideoFile = videoFile;
            shareYouTube.InputFrameSize = fixPlayer.player.VideoSize;
            shareYouTube.setFocusToTextBoxes();
            Size frameSize = shareYouTube.SelectedFrameSize;

            this.Controls.SetChildIndex(shareYouTube, 0);
            setYouTubeUserToDesktopConfig(youTubeLoginForm.loginUsername);
        }

        /// <summary>
        /// Uploads at once when a matching render already exists on disk. Otherwise it renders
        /// first and lets ProcessingBatchFinished start the upload. If the renderer is busy, the
        /// user is told to wait and nothing is queued.
        /// </summary>
        void shareYouTube_ButtonUploadClicked(object sender, EventArgs e)
        {
            if (ProcessVideo.Instance.Busy())
            {
                string alertMessage = Localization.useString("strLocWaitSaving");
                MessageBox.Show(this.renderPopup, alertMessage, Application.ProductName);
                return;
            }
            string videoFile = Path.GetDirectoryName(fixPlayer.MediaInfo.Format.name) + "\\" + Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name) + "_enhanced_youtube.wmv";
            shareYouTube.VideoFile = videoFile;
            Size frameSize = shareYouTube.SelectedFrameSize;

            // The file must exist, and the stored tool and fix settings must match the current
            // input, selection, GPU choice, fix settings and chosen frame size; otherwise the clip
            // is rendered again.
            if (File.Exists(videoFile) && CheckIfVideoIsAlreadyProcessed(toolConfig, fixConfig, frameSize))
            {
                StartYouTubeUpload();
                // Cleared so that a later batch finish does not start a second upload of the same
                // file.
                process2upload = false;
                return;
            }
            // Selections longer than 900 SelectionRange units are rejected before any rendering is
            // done.
            if (fixPlayer.SelectionRange > 900)
            {
                string alert = Localization.useString("strLocShareVideoLengthLimit_YT");
                MessageBox.Show(alert);
                return;
            }

            QualitySettings qualitySettings = setBestAvailableCompressor();

            ToolConfig toolconfig = SaveToDisk(videoFile, frameSize, qualitySettings, false, false);

            // SaveToDisk returns null when the trial upgrade dialog stopped the render; in that
            // case no state changes.
            if (toolconfig!=null)
            {
                // Both upload buttons stay disabled until ProcessingTerminated or a later state
                // change enables them, so a second render cannot be queued for upload.
                shareYouTube.disableUploadButton();
                shareFacebook.disableUploadButton();

                toolConfig = toolconfig;
                // A copy is stored so that later edits in the player cannot change this baseline;
                // comparing against the live object would always report the settings as equal.
                fixConfig = fixPlayer._fixConfig.Copy() as FixConfig;
                upType = UploadType.YouTube;
                process2upload = true;
            }
        }

        /// <summary>
        /// Clears the stored credentials and shows the login form again, with Next disabled until
        /// new input is entered.
        /// </summary>
        void shareYouTube_LinkChangeUserClicked(object sender, EventArgs e)
        {
            youTubeLoginForm.loginUsername = "";
            youTubeLoginForm.loginPassword = "";
            youTubeLoginForm.setFocusToTextBoxes();
            youTubeLoginForm.disableNextButton();
            this.Controls.SetChildIndex(youTubeLoginForm, 0);
        }

        void shareYouTube_LinkUsernameClicked(object sender, EventArgs e)
        {
            // Opens the channel page for the logged-in profile name in the default browser.
            string url = "http://www.youtube.com/" + youTubeLoginForm.YouTubeProfileName;
            HttpHelper.OpenInBrowser(url);
        }

        void shareYouTube_ButtonCancelClicked(object sender, EventArgs e)
        {
            this.Controls.SetChildIndex(shareMain, 0);
        }

        void shareMain_ButtonEmailClicked(object sender, EventArgs e)
        {
            this.Controls.SetChildIndex(shareEmail, 0);
        }

        /// <summary>
        /// Renders a 160x120, best-quality "_enhanced.wmv" copy next to the input. The mail is sent
        /// only when ProcessingBatchFinished sees process2email.
        /// </summary>
        void shareEmail_ButtonSendClicked(object sender, EventArgs e)
        {
            string saveToFile = Path.GetDirectoryName(fixPlayer.MediaInfo.Format.name) + "\\" + Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name) + "_enhanced.wmv";
            Size frameSize = new Size(160, 120); // default small size for e-mail
            QualitySettings compressor = new DraneNia.Core.Common.QualitySettings(videoQuality.best);

            if (SaveToDisk(saveToFile, frameSize, compressor, false, false) != null)
            {
                emailFile = saveToFile;
                process2email = true;
            } 
        }

        void shareEmail_ButtonCancelClicked(object sender, EventArgs e)
        {
            this.Controls.SetChildIndex(shareMain, 0);
        }

        void shareFacebook_LinkUsernameClicked(object sender, EventArgs e)
        {
            HttpHelper.OpenInBrowser("http://www.facebook.com/home.php?");
        }

        void shareFacebook_LinkChangeUserClicked(object sender, EventArgs e)
        {

        }

        void shareFacebook_ButtonCancelClicked(object sender, EventArgs e)
        {
            this.Controls.SetChildIndex(shareMain, 0);
        }

        /// <summary>
        /// Works like the YouTube upload, but the reuse check also requires the stored output file
        /// to be this Facebook file. This stops a YouTube render with the same settings from being
        /// taken as the Facebook file.
        /// </summary>
        void shareFacebook_ButtonUploadClicked(object sender, EventArgs e)
        {
            if (ProcessVideo.Instance.Busy())
            {
                string alertMessage = Localization.useString("strLocWaitSaving");
                MessageBox.Show(this.renderPopup, alertMessage, Application.ProductName);
                return;
            }
            string filename = Path.GetDirectoryName(fixPlayer.MediaInfo.Format.name) + "\\" + Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name) + "_enhanced_facebook.wmv";
            Size frameSize = shareFacebook.SelectedFrameSize;

            if (File.Exists(filename) && toolConfig != null && toolConfig.outputFile == filename && CheckIfVideoIsAlreadyProcessed(toolConfig, fixConfig, frameSize))
            {
                shareFacebook.filename = filename;
                StartFacebookUpload();
                process2upload = false;
                return;
            }

            // check length
            double fbLimit = FBuploader.VideoLengthLimit * 60;
            // The uploader's length limit is multiplied by 60 before it is compared; e.g. a limit
            // of 20 becomes 1200. The raw limit replaces {MIN} in the alert text.
            if (fixPlayer.SelectionRange > fbLimit){
                string alert = Localization.useString("strLocShareVideoLengthLimit_FB");
                alert = alert.Replace("{MIN}", FBuploader.VideoLengthLimit.ToString());
                MessageBox.Show(alert);
                return;
            }
            // Set before rendering because SetUploadParamsFacebook later reads the file name from
            // the form.
            shareFacebook.filename = filename;

            QualitySettings qualitySettings = new DraneNia.Core.Common.QualitySettings(videoQuality.best);

            ToolConfig toolconfig = SaveToDisk(filename, frameSize, qualitySettings, false, false);
            if (toolconfig != null)
            {
                shareFacebook.disableUploadButton();

                toolConfig = (ToolConfig)toolconfig;
                fixConfig = (FixConfig)fixPlayer._fixConfig.Copy();
                upType = UploadType.Facebook;
                process2upload = true;
            }
        }

        /// <summary>
        /// On the first use, this logs in through the shared uploader. It asks for the video upload
        /// permission if needed and sets up the form with the input size, default title and the
        /// uploader's size and length limits. If Login returns false, nothing is shown.
        /// </summary>
        void shareMain_ButtonFacebookClicked(object sender, EventArgs e)
        {
            if (!FBuploader.loginSuccessful)
            {
                try
                {
	                    if (FBuploader.Login((string)null, (string)null, true, null ))
	                    {
	                        FBuploader.loginSuccessful = true;

	                        if (FBuploader.permissionsNeeded())
	                        {
	                            Facebook.Login.GetVideoUploadPermission(true, null);
	                        }

	                        this.shareFacebook.ResetForm();
                            this.shareFacebook.InputFrameSize = fixPlayer.player.VideoSize;
                            this.shareFacebook.Title = Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name);
	                        this.shareFacebook.SetLimits(FBuploader.VideoSizeLimit, FBuploader.VideoLengthLimit);

	                        this.Controls.SetChildIndex(shareFacebook, 0);

	                        shareFacebook.RemoveLinks();
	                    }
                }
                catch (Exception exception)
                {

                    // Any login failure is reported in a message box, with the inner exception's
                    // message added when there is one, and the menu stays on the main panel.
                    if (exception.InnerException != null)
                    {
                        MessageBox.Show(exception.Message + "\n" + exception.InnerException.Message);
                    }
                    else
                    {
                        MessageBox.Show(exception.Message);
                    }

                }
            }
            else
            {
                // If a login has already happened, only the form is reset and shown; SetLimits and
                // RemoveLinks are not called again on this path.
                this.shareFacebook.ResetForm();
                this.shareFacebook.InputFrameSize = fixPlayer.player.VideoSize;
                this.shareFacebook.Title = Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name);
                this.Controls.SetChildIndex(shareFacebook, 0);
            }
        }

        void facebookLoginForm_ButtonCancelClicked(object sender, EventArgs e)
        {
            this.Controls.SetChildIndex(shareMain, 0);
        }

        void facebookLoginForm_ButtonNextClicked(object sender, EventArgs e)
        {
            this.Controls.SetChildIndex(shareFacebook, 0);
        }
        #endregion

        #region Embedded Render Form for Share

        /// <summary>
        /// Fills the save form with the input size and aspect label, resets it, and then proposes
        /// an output name from the input folder, base name and the form's current format.
        /// </summary>
        void shareMain_ButtonSaveClicked(object sender, EventArgs e)
        {
            shareSave.InputFrameSize = fixPlayer.player.VideoSize;
            shareSave.AspectRatioLabel = FixConfig.GetAspectRatioLabel(fixPlayer._fixConfig.aspectRatioValue);

            shareSave.ResetForm();
			shareSave.FileName =  ProcessVideo.GetOutputFileName(Path.GetDirectoryName(fixPlayer.MediaInfo.Format.name), Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name), shareSave.Format);

			this.Controls.SetChildIndex(shareSave, 0);
        }

        /// <summary>
        /// Asks before overwriting an existing file; any answer other than Yes cancels. No flags
        /// are set, so a finished save batch starts neither an upload nor an e-mail.
        /// </summary>
        void shareSave_ButtonSaveClicked(object sender, EventArgs e)
        {
			if (File.Exists(shareSave.FileName))
            {
                string s1 = Localization.useString("strLocSureReplace1");
                string s2 = Localization.useString("strLocSureReplace2");
                string s3 = Localization.useString("strLocSureReplace3");
                if (MessageBox.Show(s1 + " " + shareSave.FileName + " " + s2 + "\n" + s3, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            SaveToDisk(shareSave.FileName, shareSave.SelectedFrameSize, shareSave.QualitySettings, shareSave.CompareMode, shareSave.Clean2xSuperRes);
        }

        void shareSave_ButtonCancelClicked(object sender, EventArgs e)
        {
            this.Controls.SetChildIndex(shareMain, 0);
        }

        /// <summary>
        /// A terminated batch cancels any pending e-mail or upload and enables the upload buttons
        /// again.
        /// </summary>
        void processVideo_ProcessingTerminated(object sender, ProcessVideoEventArgs eventArgs)
        {
            process2upload = false;
            process2email = false;
            shareFacebook.enableUploadButton();
            shareYouTube.enableUploadButton();
        }

        /// <summary>
        /// E-mail is handled before upload; both flags are cleared once they have been acted on, so
        /// each queued share runs only once.
        /// </summary>
        void processVideo_ProcessingBatchFinished(object sender, EventArgs e)
        {
            if (process2email)
            {
                process2email = false;
                shareEmail.SendEmail(emailFile, shareEmail.Email);
            }
            if (process2upload)
            {
                if (upType == UploadType.YouTube)
                {
                   StartYouTubeUpload();
                }
                if (upType == UploadType.Facebook)
                {
                    StartFacebookUpload();
                }

                process2upload = false;
            }
        }

        /// <summary>
        /// A new YouTube uploader is created for each upload, so the Completed handler is attached
        /// to a fresh object each time.
        /// </summary>
        void StartYouTubeUpload()
        {
            YouTubeUploader uploader = new YouTubeUploader();

            shareFacebook.setUploadNotifications();
            shareYouTube.setUploadNotifications();

            // Throws "login error" when the user or password is missing; this happens outside the
            // try block below, so the exception leaves this method.
            SetUploadParamsYouTube(uploader);

            uploader.Completed += new System.ComponentModel.RunWorkerCompletedEventHandler(uploader_Completed);

            try
            {
                FileInfo fiVideo = new FileInfo(uploader.File);
                // Files larger than 1073741824 bytes (1024 × 1024 × 1024) are refused and the
                // upload button is enabled again.
                if (fiVideo.Length > 1073741824)
                {
                    string alert = Localization.useString("strLocShareVideoSizeLimit");
                    MessageBox.Show(alert);
                    shareYouTube.enableUploadButton();
                    return;
                }
            }
            catch(Exception)
            {

            }

            // Events are wired into the popup before Upload is called, so the popup receives
            // progress from the start.
            this.uploadPopup.SetUploadEvents(uploader);
            uploadPopup.Minimized = false;
            uploader.Upload();
            uploadPopup.setImage(UploadType.YouTube);
            uploadPopup.Show();
        }

        /// <summary>
        /// Reuses the shared FBuploader, which holds the login and the size and length limits.
        /// </summary>
        void StartFacebookUpload()
        {
            UploadServices.FacebookUploader uploader = this.FBuploader;

            shareFacebook.setUploadNotifications();
            shareYouTube.setUploadNotifications();

            SetUploadParamsFacebook(uploader);
            // The completion handler is added only when the uploader reports no events, so reusing
            // the same uploader does not stack duplicate handlers.
            if (uploader.HasEvents == false)
            {
                uploader.Completed += new System.ComponentModel.RunWorkerCompletedEventHandler(uploader_Completed);
            }

            try
            {
                int maxFileSize = FBuploader.VideoSizeLimit;
                // The limit is converted to bytes by multiplying by 1024 twice; e.g. 1024 gives
                // 1073741824.
                double maxLimitBytes = maxFileSize * 1024.0 * 1024; //eg.: 1024 MB
                FileInfo fiVideo = new FileInfo(uploader.fileName);
                if (fiVideo.Length > maxLimitBytes)
                {
                    double maxSizeMB = maxFileSize / (1024.0d);
                    string alert = Localization.useString("strLocShareVideoSizeLimit");
                    alert = alert.Replace("1", maxSizeMB.ToString("N1"));
                    MessageBox.Show(alert);
                    shareFacebook.enableUploadButton();
                    return;
                }
            }
            catch (Exception)
            {
            }

            this.uploadPopup.SetUploadEvents(uploader);
            uploadPopup.Minimized = false;
            uploader.Upload();
            uploadPopup.setImage(UploadType.Facebook);
            uploadPopup.Show();
        }

        /// <summary>
        /// Runs for both services. Notifications are always removed, the forms are reset only when
        /// there is no error, and a cancel shows a warning.
        /// </summary>
        void uploader_Completed(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            shareYouTube.removeUploadNotifications();
            shareFacebook.removeUploadNotifications();

            if (e.Error == null)
            {
                shareYouTube.ResetForm();
                shareFacebook.ResetForm();
            }

            if (e.Cancelled)
            {
                string canceledMsg = Localization.useString("strLocUploadCanceled");
                MessageBox.Show(canceledMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Requires both the user and the password from the login step; after that it copies the
        /// file path and the metadata from the YouTube form.
        /// </summary>
        internal void SetUploadParamsYouTube(YouTubeUploader uploader)
        {
            if (shareYouTube.User != null && shareYouTube.Password != null)
            {
                uploader.Username = shareYouTube.User;
                uploader.Password = shareYouTube.Password;
            }
            else
            {
                throw new Exception("login error");
            }

            uploader.File = shareYouTube.VideoFile;
            uploader.setVideoParameters(shareYouTube.Title, shareYouTube.Description, shareYouTube.CategoryProperty, shareYouTube.Tags);
            uploader.setAdditionalParameters(shareYouTube.Language, shareYouTube.CheckedPublic);
        }

        internal void SetUploadParamsFacebook(FacebookUploader uploader)
        {
            uploader.fileName = shareFacebook.filename;
            uploader.title = shareFacebook.Title;
            uploader.description = shareFacebook.Description;
        }

        void shareSave_GoToFineTuningClicked(object sender, EventArgs e)
        {
            if (this.GoToFineTuningClicked != null)
            {
                this.GoToFineTuningClicked(this, new EventArgs());
            }
        }

        /// <summary>
        /// Checks trial limits, builds the tool settings and an adjusted copy of the fix settings,
        /// queues the item and starts rendering if the renderer is idle. It returns the queued
        /// ToolConfig, or null when the trial upgrade dialog stopped the save.
        /// </summary>
        ToolConfig SaveToDisk(string outputFileName, Size frameSize, QualitySettings qualitySettings, bool compareMode, bool clean2xSuperRes)
        {
            // A frame height of 0 means the input height is used; e.g. an empty size on a 1280x720
            // input gives 720, which is above 576, so the output counts as 720p.
            int outputHeight = (frameSize.Height == 0) ? fixPlayer.player.VideoSize.Height : frameSize.Height;

            bool renderAt720p = (outputHeight > 576);

            Size inputVideoSize = fixPlayer.player.VideoSize;
            bool inputAbove720p = (inputVideoSize.Height > 576);
            bool outputIsMp4 = Path.GetExtension(outputFileName).ToLower() == ".mp4";

            // format restriction
            if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
            {
				bool showUpgradeForm = false;
                if (fixPlayer._fixConfig.HasRegFilters)
                {
                    showUpgradeForm = true;
                }
                if (renderAt720p)
                {
                    showUpgradeForm = true;
                }
                if (clean2xSuperRes)
                {
                    showUpgradeForm = true;
                }
                if (outputIsMp4)
                {
                    showUpgradeForm = true;
                }

                if (showUpgradeForm)
                {
                    SaveUpgradeForm upgradeForm = new SaveUpgradeForm(false, renderAt720p, fixPlayer._fixConfig.clean, fixPlayer._fixConfig.vintage, clean2xSuperRes, outputIsMp4);
                    upgradeForm.ShowDialog();
                    return null;
                }
            }

            // fix config
            FixConfig alteredFixConfig = (FixConfig)fixPlayer._fixConfig.Copy();

            // setup tool config for filters, duration

            ToolConfig item = new ToolConfig();
            item.inputFile = fixPlayer.MediaInfo.Format.name;
            item.useGPU = desktopConfig.useGPU;
            item.startTimestamp = fixPlayer.SelectionStart;
            item.endTimestamp = fixPlayer.SelectionEnd;
            item.duration = fixPlayer.MediaInfo.Format.duration;

            // setup tool config for outputs

            item.outputFile = outputFileName;
            item.frameSize = frameSize;
            item.qualitySettings = qualitySettings;
            item.qualitySettings.mediaLooksPriority = desktopConfig.mediaLooksPriority;
            item.compareMode = compareMode;
            item.videoAspect = new SizeF(fixPlayer.MediaInfo.Video.aspectWidth, fixPlayer.MediaInfo.Video.aspectHeight);
            // Adjusts videoAspect in place from the source aspect and the configured aspect ratio
            // value.
            fixPlayer.AdjustVideoAspect(ref item.videoAspect, alteredFixConfig.aspectRatioValue);
            item.GPUDeviceId = desktopConfig.CUDADeviceId;

            // handle clean 2X superres possibility here (cannot happen with trial restriction rules) - default is this:
            bool applyClean2xSuperRes = clean2xSuperRes;

            // For input above 720p, no explicit frame size or a frame size smaller than the input - drop that filter
            bool invoke2xFilter = false;
            // 2x super-resolution is kept only for an explicit frame size at least as tall as the
            // input; e.g. a 480-high input asked for at 960 keeps it, while an output 240 high
            // drops it.
            if (frameSize != Size.Empty && frameSize.Height >= fixPlayer.player.VideoSize.Height)
            {
                invoke2xFilter = true;
            }
            // The filter is also dropped for any input taller than 576, whatever frame size was
            // asked for.
            if (inputAbove720p || !invoke2xFilter)
            {
                applyClean2xSuperRes = false; // Remove 2x SuperRes filter if the input is above 720p
            }

            // alter our fix config consistent with our adjustments
            alteredFixConfig.clean2xSuperRes = applyClean2xSuperRes;

            // create the queue item & invoke tools
			//restrictions for export videos in trial version
			if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
			{
				alteredFixConfig.clean = false;
				alteredFixConfig.vintage = false;
				alteredFixConfig.clean2xSuperRes = false;
			}
			ProcessVideoItem queueItem = new ProcessVideoItem(ProcessVideo.Instance, item, alteredFixConfig);
            ProcessVideo.Instance.Items.Add(queueItem);
            #region PingCore
            // Records usage data: the output location, the filters, the input size and the tool
            // settings.
            DrareLio.UsageTracking.BBPing.TrackOutputLocation(DrareLio.UsageTracking.BBPing.OutputLocation.fs);
            DrareLio.UsageTracking.BBPing.TrackFilters(alteredFixConfig);
            DrareLio.UsageTracking.BBPing.TrackInputVideoSize(fixPlayer.player.VideoSize);
            DrareLio.UsageTracking.BBPing.TrackToolConfig(item);
            #endregion
            if (ProcessVideo.Instance.Items.Count > 0)
            {
                // The player is paused before rendering. If a render is already running, the item
                // is only added to the queue and no new render is started here.
                fixPlayer.Pause();
                if (!ProcessVideo.Instance.Busy())
                {
                    // Invoke the renderer
                    renderPopup.Minimized = false;
                    renderPopup.Show();

                    processVideo.Render();
                }

				// success
				return item;
            }
			//else something wrong; failed
			return null;
        }

        /// <summary>
        /// Returns true only when both saved objects exist, the input file, GPU choice, selection
        /// start and end, and frame size all match, and the saved fix settings equal the player's
        /// current settings.
        /// </summary>
        bool CheckIfVideoIsAlreadyProcessed(ToolConfig toolConfig, FixConfig fixConfig, Size frameSize)
        {
            if (toolConfig == null)
            {
                return false;
            }
            if (fixConfig == null)
            {
                return false;
            }
            bool equalToolConfig = (toolConfig.inputFile == fixPlayer.MediaInfo.Format.name) &&
                (toolConfig.useGPU == desktopConfig.useGPU) &&
                (toolConfig.startTimestamp == fixPlayer.SelectionStart) &&
                (toolConfig.endTimestamp == fixPlayer.SelectionEnd) &&
                (toolConfig.frameSize == frameSize);

            bool equalFixConfig = fixConfig.Equal(fixPlayer._fixConfig);

            if (equalToolConfig)
            {
                if (equalFixConfig)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a new best-quality QualitySettings on each call.
        /// </summary>
        static QualitySettings setBestAvailableCompressor()
        {
            QualitySettings defaultBest;
            QualitySettings huffyuv = new QualitySettings(videoQuality.best);
            defaultBest = huffyuv;

            QualitySettings set = defaultBest;
            return set;
        }
        #endregion

        #region Code for Embedded Form (VR-1742)
        /// <summary>
		/// Set the desktop config in the ShareForm
		/// </summary>
		public void SetupDesktop(DesktopConfig desktopConfig)
		{
			// Must be called before any share action, since the save, render and YouTube login
			// paths read this config.
			this.desktopConfig = desktopConfig;
		}

        /// <summary>
		/// Set the main controls on top
		/// </summary>
		public void ShowMain()
		{
			// Brings the main share menu back to the front.
			this.Controls.SetChildIndex(shareMain, 0);
		}
        #endregion
        #region Embedded form saving to Registry 
        /// <summary>
        /// Returns an empty string instead of null, so the login form always gets a string.
        /// </summary>
        public String getYouTubeUserFromDesktopConfig()
        {
            string result = desktopConfig.youTubeUser;
            if (result == null)
            {
                return "";
            }
            return result;
        }

        /// <summary>
        /// Stores the name in the shared desktop config and always reports success.
        /// </summary>
        public bool setYouTubeUserToDesktopConfig(string username)
        {
            desktopConfig.youTubeUser = username;
            return true;
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees only designer-created components; the sub-forms are child controls and are
            // disposed by the base Form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // ShareWorkspace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 266);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ShareWorkspace";
            this.Text = "ShareWorkspace";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
