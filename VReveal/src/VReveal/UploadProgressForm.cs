/*
 * Shows the progress of an upload driven by an Uploader, using the progress bar, animation, labels
 * and cancel button of CommonProgressForm. SetUploadEvents should be called before the upload
 * starts, because it hooks the uploader's Started, ProgressChanged and Completed events and keeps
 * the uploader so that cancelling can reach it. setImage picks the site icon and the completion
 * popup's link and text for the upload type. Started resets the display and records the start
 * time, ProgressChanged uses that time to estimate how long remains, and Completed resets the
 * display, reports success or error, and hides the form.
 */
namespace VReveal
{
    using System;

    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DraneNia.Skin;

    using DraneNia.Tools;

    using VReveal.Share;
    using UploadServices;
    using DraneNia.Core;


    public class UploadProgressForm : CommonProgressForm
    {
        /// <summary>
        /// Compared with tick differences in ProgressChanged, so it is held in ticks (10,000,000
        /// per second) rather than seconds.
        /// </summary>
        private const long updatePeriod = TimeSpan.TicksPerSecond;    // update period - 1s

        /// <summary>
        /// Created once per form and reused for every upload; Started hides it if it is still
        /// showing from an earlier upload.
        /// </summary>
        private UploadCompleteForm uploadCompletePopup;

        Uploader _uploader = null;

        DateTime timeStartUpload;

        /// <summary>
        /// Tick time of the last remaining-time update. It starts at zero, so the first progress
        /// event that qualifies always updates the label.
        /// </summary>
        long previousProgressChangeTime;
        long currentProggresChangeTime;

        DraneNia.Skin.PictureBox panelSite;

        public UploadProgressForm( Form owner ) : base( owner )
        {
            InitializeComponent();
            uploadCompletePopup = new UploadCompleteForm( owner );
        }

        protected override void InitializeVisualControls()
        {
            progressBarRender.Value = 0;
            labelRenderTime.Text = "";

            groupBox1.Text = Localization.useString("strLocUploading");

            processAnim.ImageList = new ArrayList();
            processAnim.ImageList.Add(VReveal.Properties.Resources.upload01);
            processAnim.ImageList.Add(VReveal.Properties.Resources.upload02);
            processAnim.ImageList.Add(VReveal.Properties.Resources.upload03);
            processAnim.ImageList.Add(VReveal.Properties.Resources.upload04);
        }

        public void SetUploadEvents(Uploader uploader)
        {
            // Handlers are attached only when the uploader reports HasEvents as false; otherwise
            // its existing handlers are kept and only the stored uploader changes.
            if (!uploader.HasEvents)
            {
                uploader.Started += new EventHandler(uploader_Started);
                uploader.Completed += new RunWorkerCompletedEventHandler(uploader_Completed);
                uploader.ProgressChanged += new ProgressChangedEventHandler(uploader_ProgressChanged);
            }

            _uploader = uploader;
        }

        /// <summary>
        /// Any other upload type leaves the icon, popup link and popup text as they were.
        /// </summary>
        public void setImage( UploadType upType )
        {
            string uploadComplete = Localization.useString("strLocUploadComplete");
            string viewVideos = Localization.useString("strLocYouCanViewVideos");
            string viewPhotos = Localization.useString("strLocYouCanViewPhotos");

            // YouTube
            if( upType == UploadType.YouTube ){
                panelSite.Image = VReveal.Properties.Resources.youtube_icon;
                uploadCompletePopup.SetLink( "http://www.youtube.com/my_videos" );
                uploadCompletePopup.NotificationText = uploadComplete + " \n" + viewVideos;
            }
            
            // Facebook
            if( upType == UploadType.FacebookVideo ){
                panelSite.Image = VReveal.Properties.Resources.facebook_icon;
                uploadCompletePopup.SetLink("http://www.facebook.com/video/");
                uploadCompletePopup.NotificationText = uploadComplete + " \n" + viewVideos;
            }

            // Facebook photos
            if (upType == UploadType.FacebookImg){
                panelSite.Image = VReveal.Properties.Resources.facebook_icon;
                uploadCompletePopup.SetLink("http://www.facebook.com/profile.php");
                uploadCompletePopup.NotificationText = uploadComplete + " \n" + viewPhotos;
            }
        }

        void uploader_Started(object sender, EventArgs e)
        {
            progressBarRender.Value = 0;
            processAnim.Start();
            if (uploadCompletePopup.Visible) uploadCompletePopup.Hide();

            // Start time that ProgressChanged measures the elapsed upload time from.
            timeStartUpload = DateTime.Now;
            progressBarRender.Value = 0;

            // The check skips the owner when it is this form, because a form cannot own itself.
            if (_owner != this)
            {
                Owner = _owner;
            }
        }


        void uploader_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restores the owner's caption, which ProgressChanged replaces with the group title
            // and percentage.
            _owner.Text = Application.ProductName;

            processAnim.Stop();
            progressBarRender.Value = 0;
            labelRenderPercent.Text = "0%";
            labelRenderTime.Text = "";

            string uploading = Localization.useString("strLocUploading");
            this.groupBox1.Text = uploading;

            // The popup is shown only when the upload was neither cancelled nor failed; a
            // cancelled upload just resets and hides the form.
            if (!e.Cancelled && e.Error == null)
            {
                TimeSpan passedTime = DateTime.Now - timeStartUpload;
                string totalTime = Localization.useString("strLocTotalTime");
                uploadCompletePopup.Show();
            }

            if (e.Error != null)
            {
                string uploadFailed = Localization.useString("strLocUploadSuccessNotificationError2");
                string msg = uploadFailed + "\n" + e.Error.Message;
                MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The owner is kept: under Mono, clearing it moves the window into a hidden one.
            Hide();
        }

        void uploader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            double progress = e.ProgressPercentage;

            DateTime now = DateTime.Now;
            // Elapsed seconds as a fraction, e.g. 25,000,000 ticks give 2.5.
            double passedTime = (now.Ticks - timeStartUpload.Ticks) / (double)TimeSpan.TicksPerSecond;  // passed time in second

            progressBarRender.Value = e.ProgressPercentage;

            const double minimumElapsedTime = 3;    // 3 seconds to avoid initial incorrect time remaining

            // No estimate at 0% (which would divide by zero) or during the first 3 seconds; the
            // bar still moves on every event.
            if (progress > 0 && passedTime >= minimumElapsedTime )
            {
                // Extrapolates linearly from the rate so far: 25% after 30 s gives (100 - 25) * 30
                // / 25 = 90 seconds left.
                int remainingTime = (int)((100 - progress) * passedTime / progress); // remaining time in second
                labelRenderPercent.Text = String.Format("{0}%", (int)progress);

                currentProggresChangeTime = DateTime.Now.Ticks;
                long passed = currentProggresChangeTime - previousProgressChangeTime;

                // update remaining time once per update period
                if (passed >= updatePeriod)
                {
                    previousProgressChangeTime = DateTime.Now.Ticks;

                    string timeRemaining = Localization.useString("strLocTimeRemaining");
                    // Splits the seconds into hours, minutes and seconds: 3725 gives 01:02:05. The
                    // localized text is part of the format string, so it must not contain braces.
                    labelRenderTime.Text =
                        String.Format(timeRemaining+" {0:00}:{1:00}:{2:00}", remainingTime / 3600, remainingTime / 60 % 60, remainingTime % 60);
                    // Mirrors progress in the owner's caption, e.g. "Uploading - 40%", until
                    // Completed restores it.
                    _owner.Text = this.groupBox1.Text + " - " + labelRenderPercent.Text;
                }
            }
        }

        protected override void Restoring()
        {
            panelSite.Visible = true;
        }

        protected override void Minimizing()
        {
            // Hides the site icon and widens the progress panel to span the minimized width,
            // starting 4 pixels in and leaving 32 pixels less than the full width.
            panelSite.Visible = false;
            panelRendering.Left = 4;
            panelRendering.Width = minimizedSize.Width - 32;
        }

        protected override void CancelClicked()
        {
            string sureToCancel = Localization.useString("strLocSureToCancelUpload");
            DialogResult result = MessageBox.Show(
                                    sureToCancel,
                                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // The upload is cancelled only on Yes. An exception from Cancel is written to the
            // console and swallowed, so the form stays open.
            if (result == DialogResult.Yes)
            {
                try
                {
                    _uploader.Cancel();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        #region Code automatically generated by Winforms Designer

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose call, not on the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadProgressForm));
            this.panelSite = new DraneNia.Skin.PictureBox();
            this.panelRendering.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRendering
            // 
            resources.ApplyResources(this.panelRendering, "panelRendering");
            // 
            // labelRenderTime
            // 
            resources.ApplyResources(this.labelRenderTime, "labelRenderTime");
            // 
            // labelRenderPercent
            // 
            resources.ApplyResources(this.labelRenderPercent, "labelRenderPercent");
            // 
            // progressBarRender
            // 
            resources.ApplyResources(this.progressBarRender, "progressBarRender");
            // 
            // processAnim
            // 
            this.processAnim.Image = VReveal.Properties.Resources.upload01;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panelSite);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.SetChildIndex(this.buttonMaximize, 0);
            this.groupBox1.Controls.SetChildIndex(this.buttonCancelRendering, 0);
            this.groupBox1.Controls.SetChildIndex(this.panelSite, 0);
            this.groupBox1.Controls.SetChildIndex(this.panelRendering, 0);
            // 
            // panelSite
            // 
            this.panelSite.Animate = false;
            this.panelSite.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panelSite, "panelSite");
            this.panelSite.CornerSize = new System.Drawing.Size(0, 0);
            this.panelSite.CustomCornerSize = false;
            this.panelSite.Image = VReveal.Properties.Resources.youtube_icon;
            this.panelSite.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.panelSite.ImageList = null;
            this.panelSite.ImageSet = "button";
            this.panelSite.ImageSize = new System.Drawing.Size(48, 22);
            this.panelSite.Interval = 100;
            this.panelSite.Name = "panelSite";
            this.panelSite.OneShot = false;
            this.panelSite.ReceiveMouseEvents = false;
            this.panelSite.Theme = null;
            // 
            // UploadProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.Name = "UploadProgressForm";
            this.panelRendering.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
