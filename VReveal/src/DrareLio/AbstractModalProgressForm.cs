/*
 * Runs an AbstractProcessVideo render behind a borderless, topmost form and shows its progress.
 * When the form is shown it subscribes to the processor's events and calls Render. The handlers
 * then drive the progress bar, the percent and remaining-time labels and the animation, and they
 * record an outcome in _dialogResult. When the batch finishes, the form unsubscribes and assigns
 * DialogResult, which closes the form if it was opened with ShowDialog. Subclasses supply hooks
 * for start, finish, error and termination, and Cancel decides whether the cancel button stops the
 * work; ProcessVideo must be set before the form is shown.
 */
using System;
using System.Windows.Forms;

using DraneNia.Processing;

namespace DrareLio
{
    public abstract partial class AbstractModalProgressForm : Form
    {
        #region Member Variables
        private AbstractProcessVideo _processVideo = null;
        /// <summary>
        /// Holds the batch outcome until the batch-finished handler copies it into DialogResult.
        /// The value set by the latest event is the one applied: OK at batch start or item finish,
        /// Cancel on termination, Abort on error.
        /// </summary>
        private DialogResult _dialogResult;
        private System.DateTime timeStartRender;
        /// <summary>
        /// Elapsed seconds at the last label refresh; comparing whole seconds limits refreshes to
        /// about one per second.
        /// </summary>
        private double oldSecsRendered;
        #endregion
        #region Properties

        public AbstractProcessVideo ProcessVideo
        {
            get { return _processVideo; }
            set { _processVideo = value; }
        }
        #endregion

        /// <summary>
        /// Clears the preview value the designer set (20) and adds the four animation frames to
        /// processAnim.
        /// </summary>
        public AbstractModalProgressForm(Form owner)
        {
            InitializeComponent();
            DrareLio.Tools.FontPatcher.SetSystemFont(this);
            this.progressBarRender.Value = 0;
            this.labelRenderTime.Text = "";
            processAnim.Images.Add(Properties.Resources.render_anim01);
            processAnim.Images.Add(Properties.Resources.render_anim02);
            processAnim.Images.Add(Properties.Resources.render_anim03);
            processAnim.Images.Add(Properties.Resources.render_anim04);
        }

        #region Methods

        /// <summary>
        /// Must be paired with ResetProcessor; otherwise showing the form again would attach each
        /// handler twice. Removal with a new delegate works because delegates compare equal by
        /// target and method.
        /// </summary>
        private void SetProcessor()
        {
            _processVideo.Processing += new ProcessVideoEventHandler(processVideo_Processing);
            _processVideo.ProcessingError += new ProcessVideoErrorEventHandler(processVideo_ProcessingError);
            _processVideo.ProcessingStarted += new ProcessVideoEventHandler(processVideo_ProcessingStarted);
            _processVideo.ProcessingFinished += new ProcessVideoEventHandler(processVideo_ProcessingFinished);
            _processVideo.ProcessingTerminated += new ProcessVideoEventHandler(processVideo_ProcessingTerminated);

            _processVideo.ProcessingBatchStarted += new EventHandler(processVideo_ProcessingBatchStarted);
            _processVideo.ProcessingBatchFinished += new EventHandler(processVideo_ProcessingBatchFinished);
        }

        private void ResetProcessor()
        {
            _processVideo.Processing -= new ProcessVideoEventHandler(processVideo_Processing);
            _processVideo.ProcessingError -= new ProcessVideoErrorEventHandler(processVideo_ProcessingError);
            _processVideo.ProcessingStarted -= new ProcessVideoEventHandler(processVideo_ProcessingStarted);
            _processVideo.ProcessingFinished -= new ProcessVideoEventHandler(processVideo_ProcessingFinished);
            _processVideo.ProcessingTerminated -= new ProcessVideoEventHandler(processVideo_ProcessingTerminated);

            _processVideo.ProcessingBatchStarted -= new EventHandler(processVideo_ProcessingBatchStarted);
            _processVideo.ProcessingBatchFinished -= new EventHandler(processVideo_ProcessingBatchFinished);
        }

        /// <summary>
        /// Answering WM_NCHITTEST with 2 (caption) lets the user drag the borderless form from any
        /// point of its own surface. Swallowing the non-client double-click stops that "caption"
        /// from maximizing the form.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (!DesignMode)
            {
                switch (m.Msg)
                {
                    case 0x84: // WM_NCHITTEST
                        m.Result = (IntPtr)2;
                        return;
                    case 0xa3: // WM_NCLBUTTONDBLCLK
                           return;
                }
            }
            base.WndProc(ref m);
        }

        #endregion

        #region Handlers

        private void processVideo_ProcessingBatchStarted(object sender, EventArgs e)
        {
            _dialogResult = DialogResult.OK;
            this.progressBarRender.Value = 0;
            // A Maximum of 0 makes processVideo_Processing ignore progress until an item start
            // sets a real range.
            this.progressBarRender.Maximum = 0;
            this.labelRenderPercent.Text = "0%";
            this.labelRenderTime.Text = "";
            this.processAnim.Start();

        }

        private void processVideo_ProcessingBatchFinished(object sender, EventArgs e)
        {
            processAnim.Stop();

            this.progressBarRender.Value = 0;
            this.progressBarRender.Maximum = 0;
            this.labelRenderPercent.Text = "0%";
            this.labelRenderTime.Text = "";

            // Handlers are detached before DialogResult is assigned, so no event reaches a closing
            // form.
            ResetProcessor();

            DialogResult = _dialogResult;
        }

        void processVideo_ProcessingTerminated(object sender, ProcessVideoEventArgs e)
        {
            OnProcessingTerminated(e);
            _dialogResult = DialogResult.Cancel;
            processAnim.Stop();
        }


        private void processVideo_ProcessingFinished(object sender, ProcessVideoEventArgs e)
        {
            _dialogResult = DialogResult.OK;
            processAnim.Stop();

            OnProcessingFinished(e);
        }

        private void processVideo_ProcessingError(object sender, ProcessVideoErrorEventArgs eventArgs)
        {
            OnProcessingError(eventArgs);
            _dialogResult = DialogResult.Abort;
            processAnim.Stop();

            // Blocks this handler until the user dismisses the box.
            MessageBox.Show(eventArgs.Error.ToString());
        }

        private void processVideo_ProcessingStarted(object sender, ProcessVideoEventArgs eventArgs)
        {
            OnProcessingStarted(eventArgs);

            timeStartRender = System.DateTime.Now;
            oldSecsRendered = 0;

            this.progressBarRender.Value = 0;
            this.buttonCancelRendering.Enabled = true;

            ProcessVideoItem item = eventArgs.item as ProcessVideoItem;

            // An endTimestamp of 0 means "to the end", so duration is used instead; the item is
            // assumed to be a RenderToolVideoItem.
            double endForDuration = (item as RenderToolVideoItem).toolConfig.endTimestamp == 0 ? (item as RenderToolVideoItem).toolConfig.duration : (item as RenderToolVideoItem).toolConfig.endTimestamp;

            this.progressBarRender.Value = 0;
            // The range is in milliseconds plus one. Example: start 2 s, end 0, duration 10 s
            // gives (10 - 2) * 1000 + 1 = 8001. The extra unit lets a final value of 8000 pass the
            // value < Maximum check in processVideo_Processing.
            this.progressBarRender.Maximum = (int)((endForDuration - (item as RenderToolVideoItem).toolConfig.startTimestamp) * 1000 + 1);
            
            this.processAnim.Start();
        }

        /// <summary>
        /// eventArgs.Value is read as seconds processed. Example: a Value of 4 with Maximum 8001
        /// gives 4 * 100 / 8.001 ≈ 49.99%.
        /// </summary>
        private void processVideo_Processing(object sender, ProcessVideoEventArgs eventArgs)
        {
            if (this.progressBarRender.Maximum == 0) {
                return;
            }

            double percent = eventArgs.Value * 100 / (this.progressBarRender.Maximum / 1000.0);

            
            // One tick is 100 ns, so 10,000,000 ticks make one second.
            double secsRendered = (System.DateTime.Now.Ticks - timeStartRender.Ticks) / (10.0 * 1000 * 1000); // 10 000 000 tick=1 seconde
            if ((int)secsRendered != (int)oldSecsRendered)
            {
                oldSecsRendered = secsRendered;

                ProcessVideoItem item = eventArgs.item as ProcessVideoItem;
                this.labelExporting.Text = item.ToString();

                int value = (int)(eventArgs.Value * 1000);
                // Values outside [Minimum, Maximum) are skipped and the bar keeps its previous
                // value.
                if (value >= this.progressBarRender.Minimum && value < this.progressBarRender.Maximum)
                    this.progressBarRender.Value = value;

                // The range check keeps the division by percent nonzero, and no estimate is shown
                // during the first 3 s.
                if (percent > 0 && percent< 100 && secsRendered >= 3)
                {
                    // Elapsed time scaled by the remaining share. Example: 10 s elapsed at 25%
                    // gives 10 * 75 / 25 = 30 s, shown as 00:00:30.
                    int timeRemaining = (int)(secsRendered * (100 - percent) / percent);

                    this.labelRenderPercent.Text = string.Format("{0}%", (int)percent);
                    string sRemaining = Localization.useString("strLocTimeRemaining");
                    this.labelRenderTime.Text = string.Format(sRemaining + " {0:00}:{1:00}:{2:00}", timeRemaining / 3600, timeRemaining / 60 % 60, timeRemaining % 60);
                }
            }
        }

        /// <summary>
        /// Cancel lets the subclass confirm first; the processor is terminated only when it returns
        /// true.
        /// </summary>
        private void buttonCancelRendering_Click(object sender, EventArgs e)
        {
            if (Cancel())
            {
                _processVideo.Terminate();
            }
        }
        #endregion
        protected abstract void OnProcessingTerminated(ProcessVideoEventArgs e);
        protected abstract void OnProcessingFinished(ProcessVideoEventArgs e);
        protected abstract void OnProcessingError(ProcessVideoErrorEventArgs eventArgs);
        protected abstract void OnProcessingStarted(ProcessVideoEventArgs eventArgs);
        protected abstract bool Cancel();
        /// <summary>
        /// Lets subclasses stop processing directly, without going through Cancel.
        /// </summary>
        protected void Terminate()
        {
            _processVideo.Terminate();
        }

        private void PanoramaProgressForm_Shown(object sender, EventArgs e)
        {
            labelExporting.Text = "";

            string sPreprocess = Localization.useString("strLocPanoramaPreprocess");

            // Subscribing before Render ensures that no early event is missed.
            SetProcessor();
            _processVideo.Render();
        }
    }
}
