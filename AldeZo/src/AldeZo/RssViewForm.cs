/*
 * WinForms control that shows one feed: a blue title bar above a main panel in which one
 * NewsItemControll per item is stacked top to bottom. The presenter fills it through SetTitle,
 * SetItems and SetState. While a feed loads, it calls Lock, which wraps the main panel in a
 * GlassDecorator overlay, and then Unlock, which starts the overlay's fade-out and restores the
 * plain panel. Item positions are recomputed on every resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AldeZo.model;
using AldeZo.view;
using AldeZo.presenter;
using AldeZo;


namespace AldeZo
{
    /// <summary>
    /// Summary description for RssViewForm.
    /// </summary>
    public class RssViewForm : System.Windows.Forms.UserControl,IRssView
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Item controls currently on the main panel, in display order; RemoveAllNews and FixSizes
        /// rely on it matching the panel's contents.
        /// </summary>
        private List<NewsItemControll> newsControls=new List<NewsItemControll>();
        private Panel pnlTitle;
        private Label lblTitle;
        /// <summary>
        /// Lock and Unlock swap this between the plain panel and a GlassDecorator that wraps it.
        /// </summary>
        private Control pnpMain; //<Control> because I need it to be changable, can be glasspane or panel
        private RssState state;
        private RssPresenter presenter;


        public RssViewForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

       
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        public void SetTitle(String title) {
            lblTitle.Text = title;
        }

        /// <summary>
        /// Items start 3 pixels from the left and 16 pixels below the title label, each one 2
        /// pixels under the last. With a 17-pixel label and 40-pixel items, they land at y=33 and
        /// y=75.
        /// </summary>
        public void SetItems(List<NewsItem> items) {
            int x=3; //left position
            //locate y to be under the title and leave spaces between controls
            int y = lblTitle.Size.Height + 16;


            // Runs first; otherwise controls from the previous feed would stay on the panel and in
            // newsControls.
            RemoveAllNews();//remove old news from previous RSS

            //add now
            foreach ( NewsItem item in items) {
                NewsItemControll itemControl = CreateNewsItemControll(item);

                itemControl.Location = new Point(x,y);
                this.pnpMain.Controls.Add(itemControl);
                y += itemControl.Size.Height + 2;
                    
                this.newsControls.Add(itemControl);
                
            }
            
         }

        public void SetState(RssState state) {
            this.state = state;
        }

        /// <summary>
        /// The type check keeps a second Lock from wrapping the decorator in another decorator.
        /// </summary>
        public void Lock() {
            if (!(this.pnpMain is GlassPane.GlassDecorator<Control>)) 
                this.pnpMain = new GlassPane.GlassDecorator<Control>(this.pnpMain);
            
        }
        /// <summary>
        /// Undecorate starts the fade-out and returns the wrapped panel at once.
        /// </summary>
        public void Unlock() {
            if(this.pnpMain is GlassPane.GlassDecorator<Control>)
                this.pnpMain = ((GlassPane.GlassDecorator<Control>)this.pnpMain).Undecorate();
        }


        /// <summary>
        /// Width is the view's width minus 6, which leaves the same 3-pixel margin on both sides;
        /// left and right anchoring lets it stretch with the view.
        /// </summary>
        private NewsItemControll CreateNewsItemControll(NewsItem model) {
            NewsItemControll item = new NewsItemControll(model);
            item.Size = new Size(this.Size.Width - 6, 32);
            item.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            return item;
        }

        

        private void RssView_Resize(object sender, EventArgs e)
        {
            FixSizes();
        }

        /// <summary>
        /// Scrolls the view back to the top, then restacks items with the same margins and gap as
        /// SetItems, so items whose heights changed on resize do not overlap.
        /// </summary>
        private void FixSizes()
        {
            this.AutoScrollPosition = new Point (0,0);
            int x = 3; //left position
            //locate y to be under the title and leave spaces between controls
            int y = this.lblTitle.Size.Height + 16;
            foreach (NewsItemControll i in this.newsControls)
            {
                i.Location = new Point(x, y);
                y += i.Size.Height + 2;
            }
        }
        private void RemoveAllNews() {
            foreach (NewsItemControll item in this.newsControls) {
                this.pnpMain.Controls.Remove(item);
            }
            this.newsControls.Clear();
        }

        private void RssView_SizeChanged(object sender, EventArgs e)
        {
            FixSizes();
        }

        /// <summary>
        /// pnpMain is still a plain Panel here, which is what makes the cast for AutoScroll valid.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnpMain = new System.Windows.Forms.Panel();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTitle.BackColor = System.Drawing.Color.Blue;
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(578, 28);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(6, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(72, 17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Rss Title";
            // 
            // pnpMain
            // 
            this.pnpMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            ((Panel)this.pnpMain).AutoScroll = true;
            this.pnpMain.Location = new System.Drawing.Point(-1, 28);
            this.pnpMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnpMain.Name = "pnpMain";
            this.pnpMain.Size = new System.Drawing.Size(579, 437);
            this.pnpMain.TabIndex = 1;
            // 
            // RssViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnpMain); 
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RssViewForm";
            this.Size = new System.Drawing.Size(578, 465);
            this.Resize += new System.EventHandler(this.RssView_Resize);
            this.SizeChanged += new System.EventHandler(this.RssView_SizeChanged);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);

        }



        public void ShowTitle(bool show)
        {
            this.pnlTitle.Visible = show;
        }
        public bool IsTitleVisible()
        {
            return this.pnlTitle.Visible;
        }
        public void SetPresenter(RssPresenter p)
        {
            this.presenter = p;
        }
    }
}
