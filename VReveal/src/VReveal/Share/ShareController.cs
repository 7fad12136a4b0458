/*
 * Handles the program's sharing actions: uploading the current video to YouTube or Facebook,
 * uploading an image to Facebook, and rendering the enhanced video to a file on disk. One
 * instance, made by CreateInstance, owns the login, share, upload-progress and render dialogs and
 * reuses them on every call. Each upload flow loops between a login dialog and a share dialog
 * until the user uploads, cancels or fails to log in. Remembered credentials are read from and
 * written back to DesktopConfig, with the password kept as a Crypton-encrypted string. Share
 * popups get upload notifications before an upload starts, and uploader_Completed removes them
 * when the background upload ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static DraneNia.Core.Common;
using DraneNia.Core;
using VReveal.Fix;
using System.Drawing;
using UploadServices;
using DraneNia.Processing;
using System.IO;
using System.ComponentModel;

using VReveal.Controls;
using VReveal;
using VReveal.Tools;
using static DraneNia.Protection.DrmUtil;
using VReveal.UsageTracking;

namespace VReveal.Share
{
    /// <summary>
    /// The constructor is protected, so the only instance comes from CreateInstance; Instance stays
    /// null until that has run.
    /// </summary>
    public class ShareController
    {
        /// <summary>
        /// Holds the ProcessVideo singleton, read when the field is initialized; SaveToDisk queues
        /// items through ProcessVideo.Instance but starts rendering through this field.
        /// </summary>
        private ProcessVideo processVideo = ProcessVideo.Instance;

        /// <summary>
        /// Supplies the media info, selection range, video size and filter configuration that every
        /// share and save action reads.
        /// </summary>
        private FixPlayer fixPlayer;

        /// <summary>
        /// Holds remembered user names, encrypted password strings, remember flags, GPU settings
        /// and the last saving parameters; the save dialog writes into it by ref.
        /// </summary>
        private DesktopConfig desktopConfig;

        /// <summary>
        /// Created once and shown modelessly each time a render starts, so progress stays visible
        /// while the user keeps working.
        /// </summary>
        private RenderProgressForm renderPopup;

        /// <summary>
        /// Shared by YouTube and Facebook uploads; SetUploadEvents is called on it for each new
        /// upload before it is shown.
        /// </summary>
        private UploadProgressForm uploadPopup;

        private ShareYouTubePopup shareYouTube;

        private YouTubeLoginForm youTubeLoginForm;

        private ShareFacebookPopup shareFacebook;

        private ShareImageToFacebookPopup shareImgFacebook;

        private FacebookLoginForm facebookLoginForm;

        /// <summary>
        /// One uploader object serves Facebook login, video uploads and image uploads, and its
        /// loginSuccessful flag decides whether the Facebook loop shows the login dialog.
        /// </summary>
        private FacebookUploader FBuploader;

        private static ShareController _instance;

        /// <summary>
        /// Stays true until the YouTube share dialog is shown for the first time; only that first
        /// pass loads remembered credentials and allows auto login.
        /// </summary>
        private bool firstStartYt = true;

        /// <summary>
        /// Set by UploadFacebookImage and read by ShowShareFbImagePopup, because the image path
        /// travels through UploadFacebook, which takes no path parameter.
        /// </summary>
        private string imagePath = "";

        /// <summary>
        /// Cleared by whichever Facebook share popup is shown first, so later popups never log in
        /// automatically.
        /// </summary>
        private bool firstStartFb = true;

        public static ShareController Instance => _instance;

        protected ShareController(DesktopConfig desktopConfig, Form target, FixPlayer fixPlayer)
        {
            this.desktopConfig = desktopConfig;
            this.fixPlayer = fixPlayer;
            // The render popup is bound to ProcessVideo.Instance so it can follow the queue that
            // SaveToDisk fills.
            renderPopup = new RenderProgressForm(target, ProcessVideo.Instance);
            uploadPopup = new UploadProgressForm(target);
            shareYouTube = new ShareYouTubePopup();
            shareYouTube.LocaleCode = desktopConfig.culture;
            youTubeLoginForm = new YouTubeLoginForm();
            facebookLoginForm = new FacebookLoginForm();
            shareFacebook = new ShareFacebookPopup(useDrm: true);
            shareFacebook.StartPosition = FormStartPosition.CenterScreen;
            shareImgFacebook = new ShareImageToFacebookPopup();
            shareImgFacebook.StartPosition = FormStartPosition.CenterScreen;
            FBuploader = new FacebookUploader();
            FBuploader.ControlTarget = target;
            // The login form and the uploader share one FacebookUploader, so a successful login in
            // the form shows up in FBuploader.loginSuccessful.
            facebookLoginForm.FBuploader = FBuploader;
            // Runs after ControlTarget and the login form are wired to this uploader.
            FBuploader.setupBackgroundWorker();
        }

        /// <summary>
        /// Calling this again replaces the previous instance together with all of its dialogs.
        /// </summary>
        public static void CreateInstance(DesktopConfig desktopConfig, Form target, FixPlayer fixPlayer)
        {
            _instance = new ShareController(desktopConfig, target, fixPlayer);
        }

        /// <summary>
        /// Loops until the user uploads, leaves the share dialog, or closes the login dialog
        /// without logging in. The login dialog appears only when neither a login from an earlier
        /// call nor remembered credentials are available. In the share dialog, OK stores the
        /// credentials and starts the upload, No drops remembered credentials and goes back to
        /// login, and Change User clears the stored account and goes back to login. Cancel keeps
        /// the user logged in for the next call.
        /// </summary>
        public void UploadYouTube()
        {
            string userName = "";
            string text = "";
            bool rememberMe = false;
            // Only the first call reads the config. Later calls start with rememberMe false and
            // depend on LoginSuccessful surviving from earlier calls.
            if (firstStartYt)
            {
                getYouTubeUserFromDesktopConfig(out userName, out text, out rememberMe);
            }
            while (true)
            {
                // Example: on a first call with rememberYt set in the config, rememberMe is true,
                // so this block is skipped and the share dialog opens directly.
                if (!youTubeLoginForm.LoginSuccessful && !rememberMe)
                {
                    youTubeLoginForm.loginUsername = "";
                    youTubeLoginForm.loginPassword = "";
                    youTubeLoginForm.RememberMe = rememberMe;
                    youTubeLoginForm.setFocusToTextBoxes();
                    youTubeLoginForm.ShowDialog();
                    // Closing the login dialog without a successful login ends the whole upload
                    // attempt.
                    if (!youTubeLoginForm.LoginSuccessful)
                    {
                        break;
                    }
                    // Saves what was typed; if RememberMe is unchecked, YString is emptied while
                    // the user name is still stored.
                    setYouTubeDataToDesktopConfig(youTubeLoginForm.loginUsername, youTubeLoginForm.loginPassword, youTubeLoginForm.RememberMe);
                }
                if (youTubeLoginForm.LoginSuccessful || rememberMe)
                {
                    string name = fixPlayer.MediaInfo.Format.name;
                    shareYouTube.ResetForm();
                    // With remembered credentials the stored user name is used; otherwise the
                    // profile name the login form reports is used.
                    shareYouTube.User = (rememberMe ? userName : youTubeLoginForm.YouTubeProfileName);
                    shareYouTube.Password = (rememberMe ? text : youTubeLoginForm.loginPassword);
                    if (rememberMe)
                    {
                        youTubeLoginForm.loginUsername = userName;
                        youTubeLoginForm.loginPassword = text;
                    }
                    shareYouTube.AutoLogIn = false;
                    // AutoLogIn is true only for the first share dialog of the session, and only
                    // when credentials were remembered.
                    if (firstStartYt)
                    {
                        shareYouTube.AutoLogIn = rememberMe;
                        firstStartYt = false;
                    }
                    shareYouTube.VideoFile = name;
                    shareYouTube.setFocusToTextBoxes();
                    DialogResult dialogResult = shareYouTube.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        // Marks the user as logged in so the next call skips the login dialog.
                        youTubeLoginForm.LoginSuccessful = true;
                        // Credentials are saved again from the share dialog, since the user may
                        // have been logged in through remembered values without ever opening the
                        // login form.
                        setYouTubeDataToDesktopConfig(shareYouTube.User, shareYouTube.Password, youTubeLoginForm.RememberMe);
                        StartYouTubeUpload();
                        break;
                    }
                    // A No result forgets remembered credentials and marks the login as lost, so
                    // the next pass shows the login dialog.
                    if (dialogResult == DialogResult.No)
                    {
                        youTubeLoginForm.RememberMe = false;
                        rememberMe = false;
                        youTubeLoginForm.LoginSuccessful = false;
                        continue;
                    }
                    // Change User empties the stored account in the in-memory config; nothing here
                    // calls desktopConfig.Save.
                    if (shareYouTube.ChangeUser)
                    {
                        youTubeLoginForm.ResetForm();
                        rememberMe = false;
                        youTubeLoginForm.RememberMe = false;
                        desktopConfig.youTubeUser = "";
                        desktopConfig.YString = "";
                        continue;
                    }
                    if (dialogResult != DialogResult.Cancel)
                    {
                        break;
                    }
                    // Cancel sets LoginSuccessful, so the next UploadYouTube call goes straight to
                    // the share dialog.
                    youTubeLoginForm.LoginSuccessful = true;
                    break;
                }
                youTubeLoginForm.RememberMe = false;
            }
        }

        /// <summary>
        /// Notifications are set on all three share popups before any check. Each early exit
        /// removes them and re-enables the YouTube upload button, so the share dialog can be used
        /// again.
        /// </summary>
        private void StartYouTubeUpload()
        {
            YouTubeUploader uploader = new YouTubeUploader();
            shareFacebook.setUploadNotifications();
            shareImgFacebook.setUploadNotifications();
            shareYouTube.setUploadNotifications();
            try
            {
                // Durations are in seconds: anything over 900, i.e. 15 minutes, asks for
                // confirmation first, and Cancel aborts the upload.
                double duration = fixPlayer.MediaInfo.Format.duration;
                if (duration > 900.0)
                {
                    string title = Localization.useString("strLocWarning");
                    string message = Localization.useString("strLocVideoTooLong");
                    MessageBoxEx messageBoxEx = new MessageBoxEx(title, message, showCheckBox: false, checkBoxText: "")
                    {
                        Width = 480,
                        StartPosition = FormStartPosition.CenterParent,
                        CreateButtons = delegate
                        {
                            List<ButtonParam> list = new List<ButtonParam>();
                            ButtonParam continueButton = new ButtonParam();
                            continueButton.DialogResult = DialogResult.OK;
                            continueButton.Text = Localization.useString("strLocContinueAnyway");
                            continueButton.IsAcceptButton = true;
                            list.Add(continueButton);
                            ButtonParam cancelButton = new ButtonParam();
                            cancelButton.DialogResult = DialogResult.Cancel;
                            cancelButton.Text = Localization.useString("strLocCancel");
                            cancelButton.IsCancelButton = true;
                            list.Add(cancelButton);
                            return list;
                        }
                    };
                    if (messageBoxEx.ShowDialog() == DialogResult.Cancel)
                    {
                        shareYouTube.enableUploadButton();
                        shareYouTube.removeUploadNotifications();
                        shareFacebook.removeUploadNotifications();
                        shareImgFacebook.removeUploadNotifications();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // If reading the duration fails, the message is written to the console and the
                // upload goes ahead without the length warning.
                Console.WriteLine(ex.Message);
            }
            // SetUploadParamsYouTube throws when the user or password is null, and that exception
            // is not caught in this method.
            SetUploadParamsYouTube(uploader);
            // The uploader is new on every call, so the handler is attached once per upload.
            uploader.Completed += uploader_Completed;
            try
            {
                long fileLength = new FileInfo(uploader.File).Length;
                // 1073741824 bytes is 1 GiB; a larger file shows a warning with only an OK button
                // and the upload is abandoned.
                if (fileLength > 1073741824L)
                {
                    string message = Localization.useString("strLocShareVideoSizeLimit");
                    string title = Localization.useString("strLocWarning");
                    MessageBoxEx messageBoxEx = new MessageBoxEx(title, message, showCheckBox: false, checkBoxText: "")
                    {
                        Width = 480,
                        StartPosition = FormStartPosition.CenterParent,
                        CreateButtons = delegate
                        {
                            List<ButtonParam> list = new List<ButtonParam>();
                            ButtonParam okButton = new ButtonParam();
                            okButton.DialogResult = DialogResult.OK;
                            okButton.Text = "OK";
                            okButton.IsAcceptButton = true;
                            list.Add(okButton);
                            return list;
                        }
                    };
                    messageBoxEx.ShowDialog();
                    shareYouTube.enableUploadButton();
                    shareYouTube.removeUploadNotifications();
                    shareFacebook.removeUploadNotifications();
                    shareImgFacebook.removeUploadNotifications();
                    return;
                }
            }
            catch (Exception)
            {
            }
            // Events are wired and the popup is restored before Upload runs, so progress from the
            // start reaches the popup.
            uploadPopup.SetUploadEvents(uploader);
            uploadPopup.Minimized = false;
            uploader.Upload();
            uploadPopup.setImage(UploadType.YouTube);
            uploadPopup.Show();
        }

        /// <summary>
        /// The stored password string is decrypted only when rememberYt is set; otherwise the
        /// password comes back empty.
        /// </summary>
        public void getYouTubeUserFromDesktopConfig(out string userName, out string pass, out bool rememberMe)
        {
            userName = desktopConfig.youTubeUser;
            rememberMe = desktopConfig.rememberYt;
            if (rememberMe)
            {
                Crypton crypton = new Crypton();
                pass = crypton.DecryptString(desktopConfig.YString);
            }
            else
            {
                pass = "";
            }
        }

        /// <summary>
        /// The password is always encrypted, but it is kept only when rememberMe is true; otherwise
        /// YString is emptied. The user name and the flag are stored either way, and the method
        /// always returns true.
        /// </summary>
        public bool setYouTubeDataToDesktopConfig(string username, string pass, bool rememberMe)
        {
            desktopConfig.youTubeUser = username;
            desktopConfig.rememberYt = rememberMe;
            Crypton crypton = new Crypton();
            pass = crypton.EncryptToString(pass);
            desktopConfig.YString = (rememberMe ? pass : "");
            return true;
        }

        /// <summary>
        /// Facebook counterpart of the YouTube reader, using fbUser, rememberFb and FString.
        /// </summary>
        public void getFacebookUserFromDesktopConfig(out string userName, out string pass, out bool rememberMe)
        {
            userName = desktopConfig.fbUser;
            rememberMe = desktopConfig.rememberFb;
            if (rememberMe)
            {
                Crypton crypton = new Crypton();
                pass = crypton.DecryptString(desktopConfig.FString);
            }
            else
            {
                pass = "";
            }
        }

        /// <summary>
        /// Stores fbUser and rememberFb unconditionally and keeps the encrypted password only when
        /// rememberMe is true; always returns true.
        /// </summary>
        public bool setFacebookUserToDesktopConfig(string username, string pass, bool rememberMe)
        {
            desktopConfig.fbUser = username;
            desktopConfig.rememberFb = rememberMe;
            Crypton crypton = new Crypton();
            pass = crypton.EncryptToString(pass);
            desktopConfig.FString = (rememberMe ? pass : "");
            return true;
        }

        /// <summary>
        /// Stores the path in a field because UploadFacebook takes no path; the return value is
        /// UploadFacebook's.
        /// </summary>
        public bool UploadFacebookImage(string imagePath, bool isPanorama)
        {
            this.imagePath = imagePath;
            shareImgFacebook.IsPanorama = isPanorama;
            return UploadFacebook(video: false);
        }

        public bool UploadFacebookVideo()
        {
            return UploadFacebook(video: true);
        }

        /// <summary>
        /// Returns false only when the login dialog is closed with Cancel. Every other exit returns
        /// true, including a failed login without Cancel and a share popup closed without
        /// uploading. The popup helpers return false to loop back to login (after No or Change
        /// User) and true to end.
        /// </summary>
        private bool UploadFacebook(bool video)
        {
            string username = "";
            string password = "";
            bool rememberMe = false;
            // The first call pre-fills the login form with remembered values. On later calls
            // username and password stay empty, but rememberMe is false then, so the popups take
            // the credentials from the login form instead.
            if (firstStartFb)
            {
                getFacebookUserFromDesktopConfig(out username, out password, out rememberMe);
                facebookLoginForm.loginUsername = username;
                facebookLoginForm.loginPassword = password;
                facebookLoginForm.RememberMe = rememberMe;
            }
            while (true)
            {
                if (!FBuploader.loginSuccessful && !rememberMe)
                {
                    facebookLoginForm.loginUsername = "";
                    facebookLoginForm.loginPassword = "";
                    facebookLoginForm.RememberMe = rememberMe;
                    facebookLoginForm.setFocusToTextBoxes();
                    if (facebookLoginForm.ShowDialog() == DialogResult.Cancel)
                    {
                        return false;
                    }
                    // This checks the form's own loginSuccessful, while the loop condition checks
                    // the uploader's.
                    if (!facebookLoginForm.loginSuccessful)
                    {
                        break;
                    }
                    setFacebookUserToDesktopConfig(facebookLoginForm.loginUsername, facebookLoginForm.loginPassword, facebookLoginForm.RememberMe);
                }
                if (FBuploader.loginSuccessful || rememberMe)
                {
                    // The video flag only chooses which share popup is shown; login handling is
                    // the same for both.
                    if (video)
                    {
                        if (!ShowShareFbVideoPopup(username, password, ref rememberMe))
                        {
                            continue;
                        }
                        break;
                    }
                    if (!ShowShareFbImagePopup(username, password, ref rememberMe))
                    {
                        continue;
                    }
                    break;
                }
                facebookLoginForm.AutoLogIn = false;
            }
            return true;
        }

        /// <summary>
        /// Returns true to end the Facebook loop (upload started or popup closed) and false to go
        /// back to login (No or Change User), updating rememberMe through ref.
        /// </summary>
        private bool ShowShareFbImagePopup(string username, string pass, ref bool rememberMe)
        {
            shareImgFacebook.Uploader = FBuploader;
            shareImgFacebook.ResetForm();
            // Example: "C:\pics\pano.jpg" gives the default title "pano".
            shareImgFacebook.Title = Path.GetFileNameWithoutExtension(imagePath);
            shareImgFacebook.filename = imagePath;
            shareImgFacebook.User = (rememberMe ? username : facebookLoginForm.loginUsername);
            shareImgFacebook.Password = (rememberMe ? pass : facebookLoginForm.loginPassword);
            shareImgFacebook.AutoLogIn = false;
            // Auto login happens only when this is the first Facebook popup of the session and
            // credentials were remembered.
            if (firstStartFb)
            {
                shareImgFacebook.AutoLogIn = rememberMe;
                firstStartFb = false;
            }
            DialogResult dialogResult = shareImgFacebook.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                StartFacebookImageUpload();
                return true;
            }
            // No drops remembered credentials and clears the form's login flag, so the loop shows
            // the login dialog again.
            if (dialogResult == DialogResult.No)
            {
                facebookLoginForm.RememberMe = false;
                rememberMe = false;
                facebookLoginForm.loginSuccessful = false;
                return false;
            }
            // Change User clears the uploader's login and the stored Facebook account in the
            // in-memory config, so the next pass shows the login dialog with empty fields.
            if (shareImgFacebook.ChangeUser)
            {
                FBuploader.loginSuccessful = false;
                rememberMe = false;
                facebookLoginForm.AutoLogIn = false;
                desktopConfig.fbUser = "";
                desktopConfig.FString = "";
                rememberMe = false;
                return false;
            }
            // Any other result, such as Cancel, ends the loop without an upload.
            return true;
        }

        /// <summary>
        /// Same return rules as the image popup, with an added length check after OK.
        /// </summary>
        private bool ShowShareFbVideoPopup(string username, string pass, ref bool rememberMe)
        {
            shareFacebook.Uploader = FBuploader;
            shareFacebook.ResetForm();
            shareFacebook.Title = Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name);
            shareFacebook.filename = fixPlayer.MediaInfo.Format.name;
            shareFacebook.User = (rememberMe ? username : facebookLoginForm.loginUsername);
            shareFacebook.Password = (rememberMe ? pass : facebookLoginForm.loginPassword);
            shareFacebook.AutoLogIn = false;
            if (firstStartFb)
            {
                shareFacebook.AutoLogIn = rememberMe;
                firstStartFb = false;
            }
            DialogResult dialogResult = shareFacebook.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                // VideoLengthLimit is in minutes and the duration in seconds. Example: a limit of
                // 20 gives 1200 s, so a 1500 s video shows the message with {MIN} replaced by 20
                // and nothing is uploaded. Returning true still ends the loop.
                double lengthLimitSeconds = FBuploader.VideoLengthLimit * 60.0;
                if (fixPlayer.MediaInfo.Format.duration > lengthLimitSeconds)
                {
                    string text = Localization.useString("strLocShareVideoLengthLimit_FB");
                    text = text.Replace("{MIN}", FBuploader.VideoLengthLimit.ToString());
                    MessageBox.Show(text);
                    return true;
                }
                StartFacebookUpload();
                return true;
            }
            if (dialogResult == DialogResult.No)
            {
                facebookLoginForm.RememberMe = false;
                rememberMe = false;
                facebookLoginForm.loginSuccessful = false;
                return false;
            }
            if (shareFacebook.ChangeUser)
            {
                FBuploader.loginSuccessful = false;
                facebookLoginForm.AutoLogIn = false;
                desktopConfig.fbUser = "";
                desktopConfig.FString = "";
                rememberMe = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the shared Facebook uploader, so its fields are overwritten for each upload. Early
        /// exits remove the popup notifications and re-enable the Facebook upload button.
        /// </summary>
        private void StartFacebookUpload()
        {
            FacebookUploader fBuploader = FBuploader;
            shareFacebook.setUploadNotifications();
            shareYouTube.setUploadNotifications();
            shareImgFacebook.setUploadNotifications();
            SetUploadParamsFacebook(fBuploader);
            // Subscribes only while HasEvents is false, because the same uploader object is reused
            // for every Facebook upload.
            if (!fBuploader.HasEvents)
            {
                fBuploader.Completed += uploader_Completed;
            }
            try
            {
                int videoSizeLimit = FBuploader.VideoSizeLimit;
                // VideoSizeLimit is multiplied by 1024 twice, which treats it as megabytes.
                // Example: 1024 gives 1,073,741,824 bytes, and the message would show 1024 / 1024
                // = 1.0 gigabytes.
                double sizeLimitBytes = videoSizeLimit * 1024.0 * 1024;
                long fileLength = new FileInfo(fBuploader.fileName).Length;
                if (fileLength > sizeLimitBytes)
                {
                    double sizeLimitGigabytes = videoSizeLimit / 1024.0;
                    string text = Localization.useString("strLocShareVideoSizeLimit");
                    text = text.Replace("1", sizeLimitGigabytes.ToString("N1"));
                    MessageBox.Show(text);
                    shareFacebook.enableUploadButton();
                    shareYouTube.removeUploadNotifications();
                    shareFacebook.removeUploadNotifications();
                    shareImgFacebook.removeUploadNotifications();
                    return;
                }
            }
            catch (Exception)
            {
            }
            uploadPopup.SetUploadEvents(fBuploader);
            uploadPopup.Minimized = false;
            // Tells the shared uploader this is a video; the image path sets it to false.
            fBuploader.UploadVideo = true;
            fBuploader.Upload();
            uploadPopup.setImage(UploadType.FacebookVideo);
            uploadPopup.Show();
        }

        /// <summary>
        /// Copies every image field from the image popup onto the shared uploader; unlike video
        /// uploads, there is no size or length check.
        /// </summary>
        private void StartFacebookImageUpload()
        {
            FacebookUploader fBuploader = FBuploader;
            shareFacebook.setUploadNotifications();
            shareYouTube.setUploadNotifications();
            shareImgFacebook.setUploadNotifications();
            fBuploader.fileName = shareImgFacebook.filename;
            fBuploader.IsPanorama = shareImgFacebook.IsPanorama;
            fBuploader.title = shareImgFacebook.Title;
            fBuploader.description = shareImgFacebook.Description;
            fBuploader.showInPublicGallery = shareImgFacebook.ShowInPublicGallery;
            // The protection state's numeric value is sent as a string.
            fBuploader.version = ((int)vRevealProtection.State).ToString();
            if (!fBuploader.HasEvents)
            {
                fBuploader.Completed += uploader_Completed;
            }
            uploadPopup.SetUploadEvents(fBuploader);
            uploadPopup.Minimized = false;
            fBuploader.UploadVideo = false;
            fBuploader.Upload();
            uploadPopup.setImage(UploadType.FacebookImg);
            uploadPopup.Show();
        }

        /// <summary>
        /// Looks for an open form registered under the name "BrowseWorkspace". If none is open, or
        /// it is not a BrowseWorkspace, the player's file name is returned unchanged.
        /// </summary>
        private string GetParentEntryFileName(string playerEntryFileName)
        {
            string result = playerEntryFileName;
            BrowseWorkspace browseWorkspace = Application.OpenForms["BrowseWorkspace"] as BrowseWorkspace;
            if (browseWorkspace != null)
            {
                result = browseWorkspace.GetParentEntryFileName(playerEntryFileName);
            }
            return result;
        }

        /// <summary>
        /// Shows the save dialog filled with the last parameters and a suggested file name, asks
        /// before replacing an existing file, saves the chosen parameters, then queues the render.
        /// Returns true only when the private overload queued a render.
        /// </summary>
        public bool SaveToDisk()
        {
            ShareSavePopup shareSavePopup = new ShareSavePopup();
            shareSavePopup.InputFrameSize = fixPlayer.VideoSizeBeforeDownscale;
            shareSavePopup.SetLastSavingParameters(desktopConfig);
            shareSavePopup.AspectRatioLabel = FixConfig.GetAspectRatioLabel(fixPlayer._fixConfig.aspectRatioValue);
            string parentEntryFileName = GetParentEntryFileName(fixPlayer.MediaInfo.Format.name);
            // The suggested name is built from the workspace's parent entry, if there is one, and
            // the dialog's current format.
            string enhancedFileName = ProcessVideo.GetEnhancedFileName(parentEntryFileName, shareSavePopup.Format);
            shareSavePopup.FileName = enhancedFileName;
            if (shareSavePopup.ShowDialog() == DialogResult.OK)
            {
                // If the user declines to replace an existing file, nothing is saved and the
                // parameters are not stored.
                if (File.Exists(shareSavePopup.FileName))
                {
                    string theFileText = Localization.useString("strLocSureReplace1");
                    string alreadyExistsText = Localization.useString("strLocSureReplace2");
                    string replaceQuestion = Localization.useString("strLocSureReplace3");
                    if (MessageBox.Show(theFileText + " " + shareSavePopup.FileName + " " + alreadyExistsText + "\n" + replaceQuestion, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
                else
                {
                    try
                    {
                        // Creates an empty file at the chosen path and closes it at once; any
                        // failure here is ignored and saving continues.
                        FileStream fileStream = File.Create(shareSavePopup.FileName);
                        fileStream.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
                // Parameters are saved and persisted before rendering, so the next dialog is
                // pre-filled even when the trial check then blocks the render.
                shareSavePopup.GetSavingParameters(ref desktopConfig);
                desktopConfig.Save();
                if (SaveToDisk(shareSavePopup.FileName, shareSavePopup.SelectedFrameSize, shareSavePopup.QualitySettings, shareSavePopup.CompareMode, clean2xSuperRes: false) == null)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the queued ToolConfig, or null when a trial restriction stops the save.
        /// </summary>
        private ToolConfig SaveToDisk(string outputFileName, Size frameSize, QualitySettings qualitySettings, bool compareMode, bool clean2xSuperRes)
        {
            // A frame height of 0 means keeping the player's height. The flags record whether the
            // output is taller than 576, whether the source is taller than 576, and whether the
            // output is an .mp4 file.
            int num = (frameSize.Height == 0) ? fixPlayer.player.VideoSize.Height : frameSize.Height;
            bool flag = num > 576;
            bool flag2 = fixPlayer.player.VideoSize.Height > 576;
            bool num2 = clean2xSuperRes;
            bool flag3 = Path.GetExtension(outputFileName).ToLower() == ".mp4";
            // In the trial version, registered filters, an output taller than 576, clean2xSuperRes
            // or .mp4 output each open the upgrade form, and nothing is rendered.
            if (Protection.IsTrialVersion())
            {
                if (fixPlayer._fixConfig.HasRegFilters || flag || num2 || flag3)
                {
                    bool clean = fixPlayer._fixConfig.clean;
                    bool vintage = fixPlayer._fixConfig.vintage;
                    bool colorAuto = fixPlayer._fixConfig.colorAuto;
                    SaveUpgradeForm saveUpgradeForm = new SaveUpgradeForm(flag, clean, vintage, flag3, colorAuto);
                    saveUpgradeForm.ShowDialog();
                    return null;
                }
            }
            // Works on a copy so that the trial changes below never touch the player's live filter
            // settings.
            FixConfig fixConfig = (FixConfig)fixPlayer._fixConfig.Copy();
            ToolConfig toolConfig = new ToolConfig();
            toolConfig.inputFile = fixPlayer.MediaInfo.Format.name;
            if (desktopConfig.useGPU)
            {
                // With GPU enabled, sources 1080 or more rows tall fall back to the CPU when the
                // device reports less memory than GPU_MEMORY_512_MIN.
                if (fixPlayer.player.VideoSize.Height >= 1080 && GPU.TotalGPUMemory(desktopConfig.CUDADeviceId) < FixPlayer.GPU_MEMORY_512_MIN)
                {
                    toolConfig.useGPU = false;
                }
                else
                {
                    toolConfig.useGPU = desktopConfig.useGPU;
                }
            }
            else
            {
                toolConfig.useGPU = desktopConfig.useGPU;
            }
            // Only the range selected in the player controls is rendered.
            toolConfig.startTimestamp = fixPlayer.playerControls.SelectionStart;
            toolConfig.endTimestamp = fixPlayer.playerControls.SelectionEnd;
            toolConfig.duration = fixPlayer.MediaInfo.Format.duration;
            toolConfig.outputFile = outputFileName;
            toolConfig.frameSize = GetTargetSize(fixPlayer.player.VideoSize, frameSize.Height);
            toolConfig.qualitySettings = qualitySettings;
            toolConfig.qualitySettings.mediaLooksPriority = desktopConfig.mediaLooksPriority;
            toolConfig.compareMode = compareMode;
            toolConfig.videoAspect = new SizeF(fixPlayer.MediaInfo.Video.aspectWidth, fixPlayer.MediaInfo.Video.aspectHeight);
            // The reported aspect is adjusted by the chosen aspect ratio setting before rendering.
            fixPlayer.AdjustVideoAspect(ref toolConfig.videoAspect, fixConfig.aspectRatioValue);
            toolConfig.GPUDeviceId = desktopConfig.CUDADeviceId;
            if (desktopConfig.CUDADeviceId >= 0)
            {
                // 921600 is 1280 × 720. The CUDA device is used for encoding when the output is
                // smaller than that, or when the device reports more than 512 memory. Example:
                // 1920 × 1080 = 2,073,600, so it needs more than 512.
                int hdFramePixels = 921600;
                int outputPixels = toolConfig.frameSize.Width * toolConfig.frameSize.Height;
                if (outputPixels < hdFramePixels || GPU.TotalGPUMemory(desktopConfig.CUDADeviceId) > 512)
                {
                    toolConfig.qualitySettings.cudaEncodingDevice = desktopConfig.CUDADeviceId;
                }
            }
            if (num2 && (flag2 || frameSize == Size.Empty || (frameSize.Height < fixPlayer.player.VideoSize.Height && frameSize != Size.Empty)))
            {
                num2 = false;
            }
            if (Protection.IsTrialVersion())
            {
                // Trial renders always drop the clean and vintage filters, on the copy only.
                fixConfig.clean = false;
                fixConfig.vintage = false;
            }
            ProcessVideoItem item = new ProcessVideoItem(ProcessVideo.Instance, toolConfig, fixConfig);
            // The item is queued even while another render is running; the queue handles it later.
            ProcessVideo.Instance.Items.Add(item);
            BBPing.TrackOutputLocation(BBPing.OutputLocation.fs);
            BBPing.TrackFilters(fixConfig);
            BBPing.TrackInputVideoSize(fixPlayer.player.VideoSize);
            BBPing.TrackToolConfig(toolConfig);
            if (ProcessVideo.Instance.Items.Count > 0)
            {
                fixPlayer.playerControls.Pause();
                // Rendering is started only when the queue is idle; otherwise the new item waits,
                // and the ToolConfig is still returned.
                if (!ProcessVideo.Instance.Busy())
                {
                    renderPopup.Minimized = false;
                    renderPopup.Show();
                    processVideo.Render();
                }
                return toolConfig;
            }
            return null;
        }

        /// <summary>
        /// Scales the width to keep proportions, multiplying before dividing to limit truncation.
        /// Example: 1280 × 720 with scaleHeight 480 gives 480 × 1280 / 720 = 853 (integer
        /// division), so 853 × 480. A scaleHeight of 0 returns the size unchanged.
        /// </summary>
        public static Size GetTargetSize(Size outputSize, int scaleHeight)
        {
            Size result = outputSize;
            if (scaleHeight != 0)
            {
                result.Width = scaleHeight * result.Width / result.Height;
                result.Height = scaleHeight;
            }
            return result;
        }

        /// <summary>
        /// Runs for both YouTube and Facebook uploads. Notifications are removed whatever the
        /// outcome, and the share forms are reset only when there was no error, which includes a
        /// cancelled upload. A cancelled upload also shows a message.
        /// </summary>
        private void uploader_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            shareYouTube.removeUploadNotifications();
            shareFacebook.removeUploadNotifications();
            shareImgFacebook.removeUploadNotifications();
            if (e.Error == null)
            {
                shareYouTube.ResetForm();
                shareFacebook.ResetForm();
                shareImgFacebook.ResetForm();
            }
            if (e.Cancelled)
            {
                string text = Localization.useString("strLocUploadCanceled");
                MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void SetUploadParamsYouTube(YouTubeUploader uploader)
        {
            // A null user or password throws before anything is set on the uploader.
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
            // The language sent with the upload is the current culture name, such as "en-US",
            // together with the public flag from the dialog.
            uploader.setAdditionalParameters(System.Globalization.CultureInfo.CurrentCulture.Name, shareYouTube.CheckedPublic);
        }

        /// <summary>
        /// Only the file name, title and description are copied here; the rest of the Facebook
        /// upload comes from the popup's Uploader assignment and the earlier login.
        /// </summary>
        private void SetUploadParamsFacebook(FacebookUploader uploader)
        {
            uploader.fileName = shareFacebook.filename;
            uploader.title = shareFacebook.Title;
            uploader.description = shareFacebook.Description;
        }
    }
}
