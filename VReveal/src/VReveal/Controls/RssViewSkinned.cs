/*
 * Shows a news feed one item at a time as a skinned strip with a background image, a logo image
 * and a line of text, all pulled from markup in the item's description. Next and Previous, started
 * by the buttons, a 30-second timer or the first non-empty SetItems call, lock the view and run a
 * background worker. The worker waits 300 ms and then asks the presenter to page. SetItems
 * converts the items and downloads the first item's images into fields. When the worker finishes,
 * the completion handler applies whatever those fields hold, shows the first item's text and
 * unlocks the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraneNia.Skin;
using UserControl = System.Windows.Forms.UserControl;
using DraneNia.Skin.vRevealTheme;
using System.Diagnostics;
using AldeZo.presenter;
using System.Threading;
using System.Net;
using System.IO;
using AldeZo;
using AldeZo.view;
using VReveal.Properties;
using AldeZo.readers;
using AldeZo.model;
using GlassPane;

namespace VReveal.Controls
{
    /// <summary>
    /// Wraps a NewsItem by copying its date, description, link and title. It then extracts a
    /// background image source, a logo image source and a text value from the "bgimg", "logoimg"
    /// and "text" markup inside Description.
    /// </summary>
    internal class vRevealNewsItem : NewsItem
    {
        string bgImgLink;
        string logoImgLink;
        string text = "";

        public string BgImgLink
        {
            // Null reads as "". An empty link makes WebRequest.Create in GetImageFromUrl throw,
            // which sends SetItems into its catch branch.
            get { return bgImgLink == null ? "" : bgImgLink; }
            set { bgImgLink = value; }
        }

        public string LogoImgLink
        {
            get { return logoImgLink == null ? "" : logoImgLink; }
            set { logoImgLink = value; }
        }

        public string Text
        {
            get { return text == null ? "" : text; }
            set { text = value; }
        }


        public vRevealNewsItem(NewsItem item)
        {
            Date = item.Date;
            Description = item.Description;
            Link = item.Link;
            Title = item.Title;   

            // Must run after Description is copied, because the parsing reads it.
            fillProperties();
        }

        void fillProperties()
        {
            // With an empty description all three properties read as "": text starts as "", and
            // the link fields are null, which the getters turn into "".
            if (Description == "")
                return;

            BgImgLink = ParsingTools.TryToFindImageSrc(Description, "bgimg");
            LogoImgLink = ParsingTools.TryToFindImageSrc(Description, "logoimg");
            Text = ParsingTools.TryToFindTagValue(Description, "text");            
        }

    }
    /// <summary>
    /// a view for the RSS component
    /// </summary>
    public partial class RssViewSkinned : UserControl, IRssView
    {
        /// <summary>
        /// Starts as panelBackground. Lock replaces it with a GlassDecorator wrapping that box, and
        /// Unlock puts the undecorated box back.
        /// </summary>
        System.Windows.Forms.Control bgControl;

        public event EventHandler CloseButtonClickHandler;

        Bitmap eppImage;
        Bitmap bgImage;

        /// <summary>
        /// When true, paging goes through the worker with a 300 ms pause and a locked view. When
        /// false, the presenter is called directly on the caller's thread.
        /// </summary>
        bool useFakeDelay = true;

        /// <summary>
        /// Opened by link_Click. It is set from the first item when the worker completes, or to a
        /// fixed site address by SetDefaultLogo.
        /// </summary>
        string newsLink;       
        
        BackgroundWorker worker;
        Bitmap vrlogo;        

        System.Windows.Forms.Timer autoSlideTimer;
        /// <summary>
        /// Milliseconds between automatic Next calls, so 30 seconds.
        /// </summary>
        int autoSlideTime = 30000;
        List<vRevealNewsItem> vrItems = new List<vRevealNewsItem>();

        RssPresenter presenter;

        /// <summary>
        /// Loaded from resources on first read. The setter ignores its value.
        /// </summary>
        public Bitmap Logo
        {
              get
            {
                if (vrlogo == null)
                    vrlogo = Resources.vreveal_noc;
                return vrlogo;
            }
            set { }
        }

        public RssViewSkinned()
        {
            InitializeComponent();

            if (DesignMode)
                return;
            InitPanelBg();

            // Assigned after InitPanelBg, so the box that Lock wraps already carries theme1.
            bgControl = panelBackground;

            panelImage.BackgroundImageLayout = ImageLayout.Center;
            panelImage.BackColor = Color.Transparent;

            this.SizeChanged += new EventHandler(event_occured);
            panelImage.BackgroundImageChanged += new EventHandler(event_occured);
            panelImage.Click += new EventHandler(link_Click);
            
            // Moves the image panel to the back of panelBackground's z-order, behind the buttons
            // and the label.
            panelImage.SendToBack();

            // NextP and PrevP are private events that worker_DoWork raises on the worker thread.
            PrevP += new EventHandler(RssViewSkinned_PrevP);
            NextP += new EventHandler(RssViewSkinned_NextP);          

            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

            autoSlideTimer = new System.Windows.Forms.Timer();
            autoSlideTimer.Interval = autoSlideTime;
            autoSlideTimer.Tick += new EventHandler(autoSlideTimer_Tick);            
            // Paging starts with construction, but Next returns early until SetPresenter supplies
            // a presenter.
            autoSlideTimer.Start();
            
            labelDescription.Text = "";

            Disposed += new EventHandler(RssViewSkinned_Disposed);
        }

        /// <summary>
        /// Overrides the designer's values for this box: corners become 1 instead of 0, the theme
        /// becomes theme1 instead of null, and autosizing is set to grow and shrink.
        /// </summary>
        private void InitPanelBg()
        {
            RssGroupBox b = panelBackground;

            b.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            b.BackOpacity = 255;
            b.Corners = new System.Windows.Forms.Padding(1);
            b.CustomCornerSize = false;
            b.ImageSet = "groupbox";
            b.Opacity = 100;
            b.ReceiveMouseEvents = true;
            
            b.Theme = this.theme1;
        }

        void RssViewSkinned_Disposed(object sender, EventArgs e)
        {
            autoSlideTimer.Stop();
            autoSlideTimer.Dispose();
        }

        /// <summary>
        /// Runs every 30 s. Next ignores the tick while the worker is still busy.
        /// </summary>
        void autoSlideTimer_Tick(object sender, EventArgs e)
        {
            Next();
        }

        /// <summary>
        /// Runs after DoWork ends. It applies the downloaded images and then the first item's text
        /// and link. Any exception is swallowed, and Unlock runs either way.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                UpdateBgImage();
                UpdateLogoImage();

                // Only the first item is shown, which matches the one item per page set in
                // SetPresenter.
                if (vrItems != null && vrItems.Count > 0)
                {
                    SetDescription(vrItems[0].Text);                    
                    newsLink = vrItems[0].Link;
                }
            }
            catch (Exception ex)
            {                
            }

            Unlock();
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Thread.Sleep(300);
                // Next passes "next" and Previous passes "previous". Any argument other than
                // "next" pages back.
                if (e.Argument.ToString() == "next")
                {
                    NextP(this, null);
                    
                }                
                else
                    PrevP(this, null);
            }
            catch (Exception ex)
            {
            }
        }

        event EventHandler NextP;
        event EventHandler PrevP;
        

        /// <summary>
        /// Runs on the worker thread. Next and Previous have already checked that presenter is set.
        /// </summary>
        void RssViewSkinned_NextP(object sender, EventArgs e)
        {
            presenter.NextPage();
        }

        void RssViewSkinned_PrevP(object sender, EventArgs e)
        {
            presenter.PreviousPage();
        }

        /// <summary>
        /// Opens newsLink only when it parses as an absolute http or https URI. Null, relative or
        /// other schemes do nothing, and exceptions are swallowed.
        /// </summary>
        void link_Click(object sender, EventArgs e)
        {
            
            try
            {
                Uri uri;
                if (Uri.TryCreate(newsLink, UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                    DraneNia.Tools.HttpHelper.OpenInBrowser(newsLink);
            }
            catch (Exception ex)
            {
            }
        }

        void event_occured(object sender, EventArgs e)
        {
            this.UpdatePosition();
        }

        void UpdatePosition()
        {
        }
        #region IRssView Members

        public void SetTitle(string title)
        {
        }

        /// <summary>
        /// Rebuilds vrItems from the items and downloads only the first item's background and logo
        /// on the calling thread. An empty list just shows the default logo.
        /// </summary>
        public void SetItems(List<NewsItem> items)
        {
            if (items.Count > 0)
            {
                try
                {
                    vrItems.Clear();
                    vRevealNewsItem vrNewsItem;
                    foreach (NewsItem item in items)
                    {
                        vrNewsItem = new vRevealNewsItem(item);
                        vrItems.Add(vrNewsItem);
                    }

                    bgImage = GetImageFromUrl(vrItems[0].BgImgLink);
                    eppImage = GetImageFromUrl(vrItems[0].LogoImgLink);
                }
                catch (Exception ex)
                {
                    // If either download fails, for example on an empty link, both images are
                    // cleared.
                    bgImage = null;
                    eppImage = null;
                    // SetDefaultLogo touches controls, so here it is called only when already on
                    // the control's thread.
                    if (!InvokeRequired)
                        SetDefaultLogo();
                }

                // The first non-empty list starts paging once through Next, provided a presenter
                // is set and the worker is idle.
                if (firstTime)
                {
                    Next();
                    firstTime = false;
                }
            }
            else
            {
                SetDefaultLogo();
            }
        }

        private void SetDescription(string p)
        {
            labelDescription.Text = p;
            this.Invalidate();
        }

        /// <summary>
        /// Only NOK changes anything, by falling back to the default logo.
        /// </summary>
        public void SetState(RssState state)
        {
            switch (state)
            {
                case RssState.LOADING:
                    
                    break;
                case RssState.READY:
                    
                    break;
                case RssState.NOK:
                    SetDefaultLogo();
                    
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Restores the black background, sizes the image panel exactly to the logo by fixing its
        /// minimum and maximum too, and points the link at a fixed site address.
        /// </summary>
        private void SetDefaultLogo()
        {
            if (Logo == null)
                return;
            panelBackground.BackgroundImage = Resources.black;
            
            panelImage.BackgroundImage = Logo;
            panelImage.Size = Logo.Size;
            panelImage.MinimumSize = Logo.Size;
            panelImage.MaximumSize = Logo.Size;

            newsLink = "http://www.product-site.example/";
        }

        bool firstTime = true;

        private void UpdateBgImage()
        {
            // Saves the current cross-thread check setting so it can be put back after the panel
            // updates.
            bool check = System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls;
            try
            {
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                if (bgImage != null)
                {
                    // The size is clamped by the designer limits of 150–3000 by 60, so an 800x90
                    // image gives an 800x60 panel.
                    panelBackground.Size = bgImage.Size;
                    panelBackground.BackgroundImage = bgImage;
                    panelBackground.BackgroundImageLayout = ImageLayout.Tile;
                }
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = check;
            }catch(Exception e)
            {
                SetDefaultLogo();
            }

            
        }

        private void UpdateLogoImage()
        {
            try
            {
                // Height is fixed at 60 and width comes from the logo. A null eppImage throws here
                // and falls back to the default logo.
                Size auxSize = new Size(eppImage.Size.Width, 60);
                panelImage.BackgroundImage = eppImage;
                panelImage.BackgroundImageLayout = ImageLayout.None;
                panelImage.Size = auxSize;
                panelImage.MinimumSize = auxSize;
                panelImage.MaximumSize = auxSize;
            }
            catch (Exception ex)
            {
                SetDefaultLogo();
            }         
            
        }



        /// <summary>
        /// Fetches synchronously and decodes the response into a bitmap. It then copies that bitmap
        /// so the result does not depend on the stream closed by the using blocks.
        /// </summary>
        private Bitmap GetImageFromUrl(string link)
        {
            Bitmap bmp;
            WebRequest request = WebRequest.Create(link);
            using (WebResponse response = request.GetResponse())
            using (Stream responseStream = response.GetResponseStream())
            using (Bitmap streamBmp = new Bitmap(responseStream))
                bmp = new Bitmap(streamBmp);
            return bmp;
        }

        #endregion

        #region IView Members

        /// <summary>
        /// lock the view
        /// </summary>
        public void Lock()
        {
            // Wraps only once, so repeated Lock calls do nothing.
            if (!(bgControl is GlassDecorator<RssGroupBox>))
                bgControl = new GlassDecorator<RssGroupBox>(bgControl as RssGroupBox);
        }

        /// <summary>
        /// unlock the view
        /// </summary>
        public void Unlock()
        {
            if (bgControl is GlassDecorator<RssGroupBox>)
                bgControl = ((GlassDecorator<RssGroupBox>)bgControl).Undecorate();
        }

        /// <summary>
        /// show/hide title
        /// </summary>
        /// <param name="show"></param>
        public void ShowTitle(bool show)
        {
        }

        /// <summary>
        /// query whether the title is visible
        /// </summary>
        /// <returns></returns>
        public bool IsTitleVisible()
        {
            return false;
        }

        #endregion
        /// <summary>
        /// set presenter
        /// </summary>
        /// <param name="p"></param>
        public void SetPresenter(RssPresenter p)
        {
            this.presenter = p;
            // One item per page, since the view shows only vrItems[0].
            p.NumberOfNewsItems = 1;
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            Previous();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            Next();
        }

        private void Next()
        {
            if (presenter == null)
                return;

            // Requests arriving while a page change is in progress are dropped, not queued.
            if (worker.IsBusy)
                return;

            if (useFakeDelay)
            {
                                
                this.Lock();
                worker.RunWorkerAsync("next");

            }
            else
            {
                presenter.NextPage();
            }
        }

        private void Previous()
        {
            if (presenter == null)
                return;

            if (worker.IsBusy)
                return;

            if (useFakeDelay)
            {
                
                this.Lock();
                worker.RunWorkerAsync("previous");

            }else
            {
                presenter.PreviousPage();
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (CloseButtonClickHandler != null)
                CloseButtonClickHandler(this, e);
        }

        /// <summary>
        /// Showing and hiding also start and stop the automatic paging.
        /// </summary>
        public void ShowRss()
        {
            autoSlideTimer.Start();
            this.Visible = true;
        }

        public void HideRss()
        {
            autoSlideTimer.Stop();
            this.Visible = false;
        }

        private void groupBox1_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the label beside the image. For example, a 500-wide background and a 120-wide
            // image in a 66-high control give a maximum of 364x54.
            labelDescription.MaximumSize = new Size(panelBackground.Width - panelImage.Width - 16, this.Height - 12);
        }
    }
}
