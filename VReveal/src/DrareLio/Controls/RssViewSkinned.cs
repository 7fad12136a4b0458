/*
 * Shows one news image at a time inside a skinned strip, fed by an RssPresenter through the
 * IRssView methods. Paging runs Next or Previous, then Lock, then a 500 ms pause on a background
 * worker, then presenter.NextPage or PreviousPage on completion, then Unlock. A 30-second timer
 * also calls Next. panelImage is the shared state: Lock swaps it for a GlassDecorator, and while
 * it is wrapped, sizing and image changes go to its Parent instead. Paging does nothing until
 * SetPresenter has been called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;

using DrareLio.Tools;
using GlassPane;
using AldeZo;
using AldeZo.view;
using AldeZo.model;
using AldeZo.presenter;

namespace DrareLio.Controls {
    public class RssViewSkinned : UserControl, IRssView{
        public event EventHandler CloseButtonClickHandler;

        private Bitmap eppImage;
        private string newsLink;
        private BackgroundWorker worker;
        private Bitmap logo;
        /// <summary>
        /// When false, Next and Previous call the presenter at once, with no Lock and no worker
        /// pause.
        /// </summary>
        private bool useFakeDelay = true;
        /// <summary>
        /// Auto-slide period in milliseconds: one Next every 30 s while the timer runs.
        /// </summary>
        private int autoSlideTime = 30000;
        private Timer autoSlideTimer;
        RssPresenter presenter;
        private System.ComponentModel.IContainer components;

        public Bitmap Logo {
            get {
                // Loads the placeholder resource on first read, and later reads return that same
                // cached Bitmap.
                if (logo == null)
                    logo = Properties.Resources.msg_no_message;
                return logo;
            }
            set {
            }
        }

        private TalvaTia.CarmelButton buttonClose;
        private TalvaTia.CarmelButton buttonPrevious;
        private TalvaTia.CarmelButton buttonNext;
        private Control panelImage;

        public RssViewSkinned() {
            InitializeComponent();
            FontPatcher.SetSystemFont(this);

            panelImage.BackgroundImageLayout = ImageLayout.Center;
            panelImage.BackColor = Color.Transparent;
            // Re-centers the image whenever the strip is resized or the panel's image changes.
            this.SizeChanged += new EventHandler(event_occured);
            panelImage.BackgroundImageChanged += new EventHandler(event_occured);
            panelImage.Click += new EventHandler(panelImage_Click);
            panelImage.SendToBack();

            //Worker
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

            //auto slide
            autoSlideTimer = new Timer();
            autoSlideTimer.Interval = autoSlideTime;
            autoSlideTimer.Tick += new EventHandler(autoSlideTimer_Tick);
            // Started here, so sliding begins as soon as the control exists; ShowRss and HideRss
            // restart and stop it later.
            autoSlideTimer.Start();

            this.Disposed+=new EventHandler(RssViewSkinned_Disposed);
            
        }

        private void RssViewSkinned_Disposed(object sender, EventArgs e)
        {
            // Stops the timer so Tick cannot call Next on a disposed control.
            autoSlideTimer.Stop();
            autoSlideTimer.Dispose();
        }

        private void autoSlideTimer_Tick(object sender, EventArgs e) {
            Next();
        }

        /// <summary>
        /// Runs on the UI thread once worker_DoWork finishes, and the Result string picks the
        /// direction. If DoWork left Result null, ToString throws and is swallowed, so no page
        /// change happens, but Unlock still runs and the panel does not stay locked.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            try {
                if (e.Result.ToString() == "next")
                    presenter.NextPage();
                else
                    presenter.PreviousPage();
            }
            catch (Exception) { }
            Unlock();
        }

        void worker_DoWork(object sender, DoWorkEventArgs e) {
            try {
                // Only the worker thread sleeps, so the UI keeps responding while the panel is
                // locked.
                System.Threading.Thread.Sleep(500);
                e.Result = e.Argument;
            }
            catch (Exception) { }
        }

        private void panelImage_Click(object sender, EventArgs e) {
            try {
                Uri uri;
                // Only absolute http or https links are opened. Relative links, other schemes and
                // a null newsLink fail these checks and nothing happens.
                if (Uri.TryCreate(this.newsLink, UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                    Process.Start(uri.AbsoluteUri);
            }
            catch (Exception) { }
        }

        private void event_occured(object sender, EventArgs e) {
            UpdatePosition();
        }

        private void UpdatePosition() {
            Control c = panelImage;
            // While locked, the image host is the decorator's Parent, so that is the control
            // resized and moved.
            if (panelImage is GlassDecorator)
                c = panelImage.Parent;

            if (c == null)
                return;

            if (c.BackgroundImage == null)
                return;

            Image image = c.BackgroundImage;

            c.Size = image.Size;
            // Centers horizontally and sits 5 px below vertical center. For example, a 412x144
            // strip with a 200x136 image gives x = (412-200)/2 = 106 and y = (144-136)/2+5 = 9.
            int x = (this.Width - image.Width) / 2;
            int y = (this.Height - image.Height) / 2 + 5;
            c.Location = new Point(x, y);
            c.BackgroundImageLayout = ImageLayout.Center;
        }

        #region IRssView Members

        public void SetTitle(string title) {

        }

        public void SetItems(List<NewsItem> items) {

            // Only items[0] is shown, matching NumberOfNewsItems = 1 set in SetPresenter. An empty
            // list, or any failure while loading, shows the logo.
            if (items.Count > 0) {
                try {
                    SetImage(items[0].ImageLink);
                    this.newsLink = items[0].Link;
                }
                catch (Exception) {
                    SetLogo();
                }
            }
            else {
                SetLogo();
            }
        }

        public void SetState(RssState state) {
            // Only networkunavail changes the display; other states keep the current image.
            switch (state) {
                case RssState.nothing:
                    break;
                case RssState.networkunavail:
                    SetLogo();
                    break;
                default:
                    break;
            }
        }
        private void SetLogo() {
            if (panelImage is GlassDecorator) {
                panelImage.Parent.Size = Logo.Size;
                panelImage.Parent.BackgroundImage = Logo;
            }
            else {
                panelImage.Size = Logo.Size;
                panelImage.BackgroundImage = Logo;
            }
            // Points the click target at a fixed site, so clicking the logo still opens a page.
            this.newsLink = "http://www.videoapp.example/";
        }
        private void SetImage(string link) {

            try {

                // Blocks the calling thread until the response has arrived and been decoded.
                WebRequest req = WebRequest.Create(link);
                using (WebResponse resp = req.GetResponse())
                using (Stream stream = resp.GetResponseStream())
                using (Bitmap loaded = new Bitmap(stream))
                    eppImage = new Bitmap(loaded);

                if (panelImage is GlassDecorator) {
                    panelImage.Parent.Size = eppImage.Size;
                    panelImage.Parent.BackgroundImage = eppImage;
                }
                else {
                    panelImage.Size = eppImage.Size;
                    panelImage.BackgroundImage = eppImage;
                }
            }
            catch (Exception) {
                SetLogo();
            }
        }

        public void Lock() {
            if (!(panelImage is GlassDecorator)) {
                // Wraps only once, so a repeated Lock is a no-op, and Unlock likewise unwraps only
                // when wrapped.
                panelImage = new GlassDecorator(panelImage);
            }
        }

        public void Unlock() {
            if (panelImage is GlassDecorator) {
                panelImage = ((GlassDecorator)panelImage).Undecorate();
            }
        }

        #endregion

        #region IView Members

        public void ShowTitle(bool show) {

        }

        public bool IsTitleVisible() {
            return false;
        }

        public void SetPresenter(RssPresenter p) {
            this.presenter = p;
            // The view shows a single item, so the presenter is told to supply one item per page.
            this.presenter.NumberOfNewsItems = 1;
        }
        #endregion 

        private void buttonPrevious_Click(object sender, EventArgs e) {
            this.Previous();
        }

        private void buttonNext_Click(object sender, EventArgs e) {
            this.Next();
        }

        private void Next() {
            if (this.presenter == null)
                return;

            // RunWorkerAsync on a busy BackgroundWorker throws InvalidOperationException, so
            // clicks and ticks during the 500 ms pause are dropped.
            if (this.worker.IsBusy)
                return;

            if (this.useFakeDelay) {
                Lock();
                this.worker.RunWorkerAsync("next");
            }
            else
                presenter.NextPage();
        }
        private void Previous() {
            if (this.presenter == null)
                return;

            if (this.worker.IsBusy)
                return;
            if (this.useFakeDelay) {
                Lock();
                this.worker.RunWorkerAsync("previous");
            }
            else
                presenter.PreviousPage();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Only raises the event. The control does not hide itself, so closing is up to the
            // subscriber.
            if (this.CloseButtonClickHandler != null)
                this.CloseButtonClickHandler(this, e);
        }

        public void ShowRss() {
            // Resumes the auto-sliding that HideRss stopped.
            autoSlideTimer.Start();
            this.Visible = true;
        }

        public void HideRss() {
            autoSlideTimer.Stop();
            this.Visible = false;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.buttonClose = new TalvaTia.CarmelButton();
            this.panelImage = new ImagePanel();
            this.buttonPrevious = new TalvaTia.CarmelButton();
            this.buttonNext = new TalvaTia.CarmelButton();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonClose.DrawBorder = false;
            this.buttonClose.Font = new System.Drawing.Font("Tahoma", 8F);
            this.buttonClose.Image = DrareLio.Properties.Resources.close_btn;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonClose.ImageDisabled = DrareLio.Properties.Resources.close_btn_disabled;
            this.buttonClose.ImageDown = DrareLio.Properties.Resources.close_btn_down;
            this.buttonClose.ImageOver = DrareLio.Properties.Resources.close_btn_over;
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(389, 10);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.NeighborButton = null;
            this.buttonClose.Size = new System.Drawing.Size(20, 20);
            this.buttonClose.TabIndex = 9;
            this.buttonClose.TabStop = false;
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.TextLeftOffset = 0;
            this.buttonClose.TextTopOffset = 0;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panelImage
            // 
            this.panelImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelImage.Location = new System.Drawing.Point(111, 8);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(200, 136);
            this.panelImage.TabIndex = 1;
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.BackColor = System.Drawing.Color.Transparent;
            this.buttonPrevious.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonPrevious.DrawBorder = false;
            this.buttonPrevious.Font = new System.Drawing.Font("Tahoma", 8F);
            this.buttonPrevious.Image = DrareLio.Properties.Resources.save_comp_prev_up;
            this.buttonPrevious.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPrevious.ImageDisabled = DrareLio.Properties.Resources.save_comp_prev_disabled;
            this.buttonPrevious.ImageDown = DrareLio.Properties.Resources.save_comp_prev_down;
            this.buttonPrevious.ImageOver = DrareLio.Properties.Resources.save_comp_prev_over;
            this.buttonPrevious.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPrevious.Location = new System.Drawing.Point(3, 10);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.NeighborButton = null;
            this.buttonPrevious.Size = new System.Drawing.Size(20, 20);
            this.buttonPrevious.TabIndex = 9;
            this.buttonPrevious.TabStop = false;
            this.buttonPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPrevious.TextLeftOffset = 0;
            this.buttonPrevious.TextTopOffset = 0;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.BackColor = System.Drawing.Color.Transparent;
            this.buttonNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonNext.DrawBorder = false;
            this.buttonNext.Font = new System.Drawing.Font("Tahoma", 8F);
            this.buttonNext.Image = DrareLio.Properties.Resources.save_comp_next_up;
            this.buttonNext.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonNext.ImageDisabled = DrareLio.Properties.Resources.save_comp_next_disabled;
            this.buttonNext.ImageDown = DrareLio.Properties.Resources.save_comp_next_down;
            this.buttonNext.ImageOver = DrareLio.Properties.Resources.save_comp_next_over;
            this.buttonNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNext.Location = new System.Drawing.Point(23, 10);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.NeighborButton = null;
            this.buttonNext.Size = new System.Drawing.Size(20, 20);
            this.buttonNext.TabIndex = 9;
            this.buttonNext.TabStop = false;
            this.buttonNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNext.TextLeftOffset = 0;
            this.buttonNext.TextTopOffset = 0;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // RssViewSkinned
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = DrareLio.Properties.Resources.msg_gradient;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.panelImage);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(3000, 144);
            this.MinimumSize = new System.Drawing.Size(50, 144);
            this.Name = "RssViewSkinned";
            this.Size = new System.Drawing.Size(412, 144);
            this.ResumeLayout(false);
        }
    }
}
