/*
 * Shows the progress of an upload driven by an Uploader's Started, ProgressChanged and Completed
 * events, updating a progress bar, percent and remaining-time labels and mirroring the percent
 * into the owner's title. The form can collapse into a small strip placed near the owner's lower
 * right corner and later return to its saved full-size bounds; the Layout handler enforces
 * whichever bounds apply. It has no border and can be dragged by any point, or by the handle panel
 * while collapsed. SetUploadEvents stores the uploader that the cancel button later calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DrareLio.Controls;
using DrareLio.Share;
using DrareLio.Tools;
using UploadServices;


namespace DrareLio
{
    public partial class UploadProgressForm : Form
    {
        /// <summary>
        /// Changed only through the Minimized property, so Minimize or Restore runs once per actual
        /// transition.
        /// </summary>
        private bool _minimized;
        /// <summary>
        /// Full-size panel geometry, captured on the first Minimize and reapplied by Restore.
        /// </summary>
        private Size panelRendering_Size;
        private Point panelRendering_Location;

        /// <summary>
        /// One second in ticks; the remaining-time label and owner title are refreshed at most once
        /// per this period.
        /// </summary>
        private const long updatePeriod = TimeSpan.TicksPerSecond;
        /// <summary>
        /// Starts at zero, so the first event that passes the guards always refreshes the time
        /// label.
        /// </summary>
        private long previousProgressChangeTime;
        private long currentProggresChangeTime;

        /// <summary>
        /// Restore puts the cancel button back here, because Minimize reparents it onto the handle
        /// panel.
        /// </summary>
        private readonly Point buttonCancelRendering_Location = new Point(359, 32);

        /// <summary>
        /// Full-size form bounds captured once; an empty this_Size means the form was never
        /// minimized, so Layout leaves the bounds alone.
        /// </summary>
        private Point this_Location;
        private Size this_Size;

        private bool isMoving;
        /// <summary>
        /// Cursor position relative to the form's client origin at mouse-down, kept so the form
        /// does not jump while dragged.
        /// </summary>
        private Point ptOffset;

        /// <summary>
        /// Size of the collapsed strip, also used by Layout to place it against the owner.
        /// </summary>
        private readonly Size minimizedSize = new Size(240, 50);
        readonly Form _owner;
        public UploadCompleteForm uploadCompletePopup;

        private Uploader _uploader;
        private DateTime timeStartUpload;

        public UploadProgressForm(Form owner)
        {
            InitializeComponent();

            FontPatcher.SetSystemFont(this);
            _owner = owner;
            uploadCompletePopup = new UploadCompleteForm();
            uploadCompletePopup.VirtualOwner = owner;

            // Resets the designer's placeholder value of 20.
            progressBarRender.Value = 0;
            labelRenderTime.Text = "";
            labelExporting.Text = Localization.useString("strLocUploading");

            processAnim.Images = new System.Collections.ArrayList();
            processAnim.Images.Add(Properties.Resources.upload01);
            processAnim.Images.Add(Properties.Resources.upload02);
            processAnim.Images.Add(Properties.Resources.upload03);
            processAnim.Images.Add(Properties.Resources.upload04);
        }
        public void SetUploadEvents(Uploader uploader)
        {
            // Handlers are attached only when the uploader reports none; the uploader is stored
            // either way so cancel still reaches it.
            if (!uploader.HasEvents)
            {
                uploader.Started += uploader_Started;
                uploader.Completed += uploader_Completed;
                uploader.ProgressChanged += uploader_ProgressChanged;
            }
            _uploader = uploader;
        }

        /// <summary>
        /// Sets the service logo and the link shown after completion; any other type leaves the
        /// previous logo and link in place.
        /// </summary>
        public void setImage(UploadType upType)
        {
            if (upType == UploadType.YouTube)
            {
                panel1.BackgroundImage = DrareLio.Properties.Resources.youtube_logo;
                uploadCompletePopup.setLink("http://www.youtube.com/my_videos");
            }
            if(upType == UploadType.Facebook)
            {
                panel1.BackgroundImage = DrareLio.Properties.Resources.share_facebook_logo;
                uploadCompletePopup.setLink("http://www.facebook.com/video/");
            }
        }

        void uploader_Started(object sender, EventArgs e)
        {
            progressBarRender.Value = 0;
            processAnim.Start();
            if (uploadCompletePopup.Visible)
                uploadCompletePopup.Hide();
            timeStartUpload = DateTime.Now;
            progressBarRender.Value = 0;
            // Setting Owner keeps this form above the owner window during the upload.
            if (_owner != this)
            {
                // this will also put us on top of owner
                Owner = _owner;
            }
        }

        /// <summary>
        /// Resets the UI for the next upload, shows the completion popup only on success without
        /// cancellation, reports errors in a message box, then detaches from the owner and hides.
        /// </summary>
        void uploader_Completed(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            _owner.Text = Application.ProductName;
            processAnim.Stop();
            progressBarRender.Value = 0;
            labelRenderPercent.Text = "0%";
            labelRenderTime.Text = "";
            String label = Localization.useString("strLocUploading");
            labelExporting.Text = label;

            if (!e.Cancelled && e.Error == null)
            {
                uploadCompletePopup.Show();
            }

            if (e.Error != null)
            {
                String strUploadErrMsg = Localization.useString("strLocUploadSuccessNotificationError2");
                String txt = strUploadErrMsg + "\n" + e.Error.Message;
                MessageBox.Show(txt, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Owner = null;
            this.Hide();
        }

        void uploader_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            double dPercents = (double)e.ProgressPercentage;
            DateTime dt = DateTime.Now;
            // Elapsed seconds since Started, at 10,000,000 ticks per second.
            double dTime = (dt.Ticks - timeStartUpload.Ticks) / 10000000.0;
            progressBarRender.Value = e.ProgressPercentage;
            // Skips the estimate at 0%, which would divide by zero, and during the first three
            // seconds, when a rate would be unreliable.
            if (dPercents <= 0 || dTime < 3)
                return;
            // Linear extrapolation: 25% after 60 s gives 60 * 75 / 25 = 180 s, shown as 00:03:00.
            int secondsRemaining = (int)((dTime * (100.0 - dPercents)) / dPercents);
            labelRenderPercent.Text = String.Format("{0}%", (int)dPercents);
            currentProggresChangeTime = DateTime.Now.Ticks;
            long delta = currentProggresChangeTime - previousProgressChangeTime;
            // The percent label updates on every event, but the time label and owner title only
            // once per updatePeriod.
            if (delta < updatePeriod) return;
            previousProgressChangeTime = DateTime.Now.Ticks;
            String strTimeRemaining = Localization.useString("strLocTimeRemaining");
            labelRenderTime.Text = string.Format(strTimeRemaining + " {0:00}:{1:00}:{2:00}",
                secondsRemaining / 3600, (secondsRemaining / 60) % 60, secondsRemaining % 60);
            // Owner title becomes the uploading text followed by " - 42%", for example.
            _owner.Text = labelExporting.Text + " - " + labelRenderPercent.Text;
        }

        public bool Minimized
        {
            get { return _minimized; }
            set
            {
                if (_minimized != value)
                {
                    _minimized = value;
                    if (value)
                        Minimize();
                    else
                        Restore();
                }
            }
        }

        private void Restore()
        {
            this.BackgroundImage = Properties.Resources.background;
            panelHandle.Visible = false;
            panelRendering.Size = panelRendering_Size;
            panelRendering.Location = panelRendering_Location;
            buttonCancelRendering.Parent = this;
            // Anchor is cleared while the button moves so the new location is not adjusted against
            // the old parent, then set back.
            buttonCancelRendering.Anchor = AnchorStyles.None;
            buttonCancelRendering.Location = buttonCancelRendering_Location;
            buttonCancelRendering.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            buttonMaximize.Visible = false;
            PerformLayout();
        }

        private void Minimize()
        {
            // Only the first minimize captures geometry; later ones would otherwise record the
            // collapsed size.
            if (this_Size.IsEmpty)
            {
                this_Location = this.Location;
                this_Size = this.Size;
                panelRendering_Size = panelRendering.Size;
                panelRendering_Location = panelRendering.Location;
            }
            this.BackgroundImage = Properties.Resources.background_minimized;
            panelRendering.Left = 20;
            panelRendering.Top = 4;
            // With the 240-wide strip this gives a 196-pixel panel, leaving room for the handle
            // and buttons.
            panelRendering.Width = minimizedSize.Width - 44;
            buttonCancelRendering.Parent = panelHandle;
            buttonCancelRendering.Anchor = AnchorStyles.None;
            buttonCancelRendering.Location = new Point(2, 2);
            buttonCancelRendering.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            panelHandle.Visible = true;
            buttonMaximize.Visible = true;
            buttonMaximize.Location = new Point(2, 2);
            PerformLayout();
        }

        protected override void WndProc(ref Message m)
        {
            if (!DesignMode)
            {
                // Reporting every point as caption (2) lets the borderless form be dragged from
                // anywhere.
                if (m.Msg == 0x84) // WM_NCHITTEST
                {
                    m.Result = (IntPtr)2; // HTCAPTION
                    return;
                }
                // Swallowing caption double-clicks keeps Windows from maximizing or restoring the
                // form.
                if (m.Msg == 0xA3) // WM_NCLBUTTONDBLCLK
                    return;
            }
            base.WndProc(ref m);
        }

        private void UploadProgressForm_Layout(object sender, LayoutEventArgs e)
        {
            if (Visible)
            {
                if (_minimized)
                {
                    // Collapsed strip sits 4 px from the owner's right edge and 235 px above its
                    // bottom: an 800x600 owner at (100,100) gives (656,465).
                    Point parentUploadButtonsLocation = _owner.Location;
                    var newBounds = new Rectangle(parentUploadButtonsLocation.X + _owner.Width - minimizedSize.Width - 4,
                                                  parentUploadButtonsLocation.Y + _owner.Height - minimizedSize.Height - 135 - minimizedSize.Height,
                                                  minimizedSize.Width, minimizedSize.Height);

                    // Bounds are assigned only when they differ, since setting them can raise
                    // Layout again.
                    if (Bounds != newBounds)
                        Bounds = newBounds;
                }
                if (!_minimized && !this_Size.IsEmpty)
                {
                    var newBounds = new Rectangle(this_Location, this_Size);
                    if (Bounds != newBounds)
                        Bounds = newBounds;
                }
            }
        }

        private void buttonCancelRendering_Click(object sender, EventArgs e)
        {
            String strMesg = Localization.useString("strLocSureToCancelUpload");
            // Only a Yes answer cancels; any exception from Cancel is ignored.
            if (MessageBox.Show(strMesg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    _uploader.Cancel();
                }
                catch (Exception)
                {
                }
            }
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            Minimized = true;
        }

        private void panelHandle_MouseDown(object sender, MouseEventArgs e)
        {
            isMoving = true;
            // Adds the handle's offset because the mouse coordinates are relative to the handle,
            // not the form.
            ptOffset = new Point(e.X + panelHandle.Left, e.Y + panelHandle.Top);
        }

        private void panelHandle_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMoving)
            {
                // Screen position minus the stored offset gives the form's new top-left corner.
                Point pt = panelHandle.PointToScreen(e.Location);
                this.Left = pt.X - ptOffset.X;
                this.Top = pt.Y - ptOffset.Y;
            }
        }

        private void panelHandle_MouseUp(object sender, MouseEventArgs e)
        {
            isMoving = false;
        }

        private void carmelButton1_Click(object sender, EventArgs e)
        {
            Minimized = false;
        }

        /// <summary>
        /// Hides after the timer's 200 ms interval; the tick disables the timer so Hide runs once.
        /// </summary>
        internal void HideDelayed()
        {
            timerDelayHide.Enabled = true;
        }

        private void timerDelayHide_Tick(object sender, EventArgs e)
        {
            timerDelayHide.Enabled = false;
            Hide();
        }
    }
}
