/*
 * Shows panorama rendering progress by reacting to a PanoramaRenderer's events: the bar,
 * percentage and time-remaining labels, the group title and two GPU hint labels. The constructor
 * hooks every handler through SetProcessor, and ResetProcessor removes them all when the batch
 * finishes. Each item runs in two steps: the Preprocess step fills the first half of the bar and
 * any other step the second half, with ProcessingStarted sizing the bar in milliseconds and
 * Processing mapping progress into the matching half. When the batch ends, the form hides and,
 * unless terminated, hands the last started item to the renderer's FirePanoramaCreated. Usage
 * pings keyed by output file are sent on open, start, finish, termination and error.
 */
using System;
using System.Windows.Forms;

using DraneNia.Core;
using DraneNia.Processing;
using DraneNia.Tools;

using DrareLio;

using VReveal.Controls;
using VReveal.Share;

namespace VReveal.Share.ProgressForms
{
    public class PanoramaProgressForm : CommonProgressForm
    {
        private System.ComponentModel.IContainer components;
        protected DraneNia.Skin.Label labelNoGPU;
        private DraneNia.Skin.Label labelBenefit;
        private VReveal.Tools.Processing.PanoramaRenderer _processVideo;

        DateTime timeBatchStart, timeStartRender;
        /// <summary>
        /// Elapsed seconds at the last accepted Processing event, used to update the display at
        /// most once per whole second.
        /// </summary>
        double oldSecsRendered;

        /// <summary>
        /// Set on each ProcessingStarted (null if the item is not a panorama item), passed to
        /// FirePanoramaCreated at batch end and then cleared.
        /// </summary>
        PanoramaProcessVideoItem _lastItem; // last item processed

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Adds two skin labels to the inherited panelRendering; each SetChildIndex(…, 0) moves a
        /// control to the front in turn, so the last one set ends frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanoramaProgressForm));
            this.labelNoGPU = new DraneNia.Skin.Label();
            this.labelBenefit = new DraneNia.Skin.Label();
            this.panelRendering.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRendering
            // 
            this.panelRendering.Controls.Add(this.labelBenefit);
            this.panelRendering.Controls.Add(this.labelNoGPU);
            resources.ApplyResources(this.panelRendering, "panelRendering");
            this.panelRendering.Controls.SetChildIndex(this.labelNoGPU, 0);
            this.panelRendering.Controls.SetChildIndex(this.labelBenefit, 0);
            this.panelRendering.Controls.SetChildIndex(this.processAnim, 0);
            this.panelRendering.Controls.SetChildIndex(this.progressBarRender, 0);
            this.panelRendering.Controls.SetChildIndex(this.labelRenderPercent, 0);
            this.panelRendering.Controls.SetChildIndex(this.labelRenderTime, 0);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            // 
            // labelNoGPU
            // 
            this.labelNoGPU.BackColor = System.Drawing.Color.Transparent;
            this.labelNoGPU.BulletChar = "";
            this.labelNoGPU.BulletFont = null;
            this.labelNoGPU.CornerSize = new System.Drawing.Size(0, 0);
            this.labelNoGPU.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelNoGPU.CustomCornerSize = false;
            resources.ApplyResources(this.labelNoGPU, "labelNoGPU");
            this.labelNoGPU.ForeColor = System.Drawing.Color.Yellow;
            this.labelNoGPU.ImageSet = "button";
            this.labelNoGPU.Name = "labelNoGPU";
            this.labelNoGPU.ReceiveMouseEvents = true;
            this.labelNoGPU.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNoGPU.Theme = null;
            this.labelNoGPU.Click += new System.EventHandler(this.labelNoGPU_Click);
            // 
            // labelBenefit
            // 
            this.labelBenefit.BackColor = System.Drawing.Color.Transparent;
            this.labelBenefit.BulletChar = "";
            this.labelBenefit.BulletFont = null;
            this.labelBenefit.CornerSize = new System.Drawing.Size(0, 0);
            this.labelBenefit.CustomCornerSize = false;
            resources.ApplyResources(this.labelBenefit, "labelBenefit");
            this.labelBenefit.ImageSet = "button";
            this.labelBenefit.Name = "labelBenefit";
            this.labelBenefit.ReceiveMouseEvents = false;
            this.labelBenefit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelBenefit.Theme = null;
            this.labelBenefit.MouseLeave += new System.EventHandler(this.labelBenefit_MouseLeave);
            this.labelBenefit.Click += new System.EventHandler(this.labelBenefit_Click);
            this.labelBenefit.MouseEnter += new System.EventHandler(this.labelBenefit_MouseEnter);
            // 
            // PanoramaProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PanoramaProgressForm";
            this.panelRendering.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// No renderer is attached here, so _processVideo stays null.
        /// </summary>
        public PanoramaProgressForm()
        {
            InitializeComponent();
        }

        public PanoramaProgressForm(Form owner, VReveal.Tools.Processing.PanoramaRenderer processVideo) : base(owner)
        {
            InitializeComponent();

            SetProcessor(processVideo);
        }

        /// <summary>
        /// Every handler added here must also be removed in ResetProcessor, which unhooks through
        /// the stored _processVideo.
        /// </summary>
        private void SetProcessor(VReveal.Tools.Processing.PanoramaRenderer processVideo)
        {
            processVideo.Processing += processVideo_Processing;
            processVideo.ProcessingError += processVideo_ProcessingError;
            processVideo.ProcessingStarted += processVideo_ProcessingStarted;
            processVideo.ProcessingOpened += processVideo_ProcessingOpened;
            processVideo.ProcessingFinished += processVideo_ProcessingFinished;
            processVideo.ProcessingTerminated += processVideo_ProcessingTerminated;
            processVideo.ProcessingBatchStarted += processVideo_ProcessingBatchStarted;
            processVideo.ProcessingBatchFinished += processVideo_ProcessingBatchFinished;
            processVideo.ProcessingTestStarted += processVideo_ProcessingTestStarted;
            processVideo.ProcessingTestRunning += processVideo_ProcessingTestRunning;

            _processVideo = processVideo;
        }

        private void processVideo_ProcessingTestRunning(object sender, ProcessVideoEventArgs eventArgs)
        {
            // Out-of-range values are skipped because ProgressBar.Value throws outside
            // Minimum..Maximum.
            if (((int)eventArgs.Value) >= progressBarRender.Minimum && ((int)eventArgs.Value) <= progressBarRender.Maximum)
            {
                progressBarRender.Value = (int)eventArgs.Value;
            }
        }

        private void processVideo_ProcessingTestStarted(object sender, ProcessVideoEventArgs eventArgs)
        {
            String calculate = Localization.useString("strLocCalculating");
            groupBox1.Text = calculate;

            progressBarRender.Value = 0;
            // During the test step the event value is the step count; TestRunning then sets Value
            // directly against it.
            progressBarRender.Maximum = (int)eventArgs.Value;

            // Cancel stays off for the test and is turned back on by ProcessingStarted.
            buttonCancelRendering.Enabled = false;
        }

        private void processVideo_ProcessingBatchFinished(object sender, EventArgs e)
        {
            _owner.Text = Application.ProductName;
            processAnim.Stop();
            progressBarRender.Value = 0;
            labelRenderPercent.Text = "0%";
            labelRenderTime.Text = "";

            // render done
            String save = Localization.useString("strLocSaving");
            groupBox1.Text = save;

            // The owner is kept: under Mono, clearing it moves the window into a hidden one.
            base.Hide();

            // From here on no renderer event reaches this form, and SetProcessor runs only from
            // the constructor.
            ResetProcessor();
            // The panorama is announced only for a batch that was not terminated.
            if (!(_processVideo.Terminated))
            {
                _processVideo.FirePanoramaCreated(_lastItem);
                _lastItem = null;
            }
        }

        /*
        * see processVideo_ProcessingBatchFinished to see where we call this
        */ 
        private void ResetProcessor()
        {
            _processVideo.Processing -= processVideo_Processing;
            _processVideo.ProcessingError -= processVideo_ProcessingError;
            _processVideo.ProcessingStarted -= processVideo_ProcessingStarted;
            _processVideo.ProcessingOpened -= processVideo_ProcessingOpened;
            _processVideo.ProcessingFinished -= processVideo_ProcessingFinished;
            _processVideo.ProcessingTerminated -= processVideo_ProcessingTerminated;
            _processVideo.ProcessingBatchStarted -= processVideo_ProcessingBatchStarted;
            _processVideo.ProcessingBatchFinished -= processVideo_ProcessingBatchFinished;
            _processVideo.ProcessingTestStarted -= processVideo_ProcessingTestStarted;
            _processVideo.ProcessingTestRunning -= processVideo_ProcessingTestRunning;
        }

        private void processVideo_ProcessingBatchStarted(object sender, EventArgs e)
        {
            // Recorded for the batch; the time estimate uses timeStartRender instead.
            timeBatchStart = DateTime.Now;

            progressBarRender.Value = 0;
            processAnim.Start();

            // The owner is set again at every batch start.
            this.Owner = _owner;
        }

        private void processVideo_ProcessingTerminated(object sender, ProcessVideoEventArgs e)
        {
            ProcessVideoItem item = e.item as ProcessVideoItem;
            // Cancellation ping for this item's output file.
            VReveal.UsageTracking.BBPing.CancelProcessing(VReveal.UsageTracking.BBPing.ProcessingType.panorama, item.toolConfig.outputFile);
        }

        private void processVideo_ProcessingFinished(object sender, ProcessVideoEventArgs e)
        {
            ProcessVideoItem item = e.item as ProcessVideoItem;
            VReveal.UsageTracking.BBPing.StopProcessing(VReveal.UsageTracking.BBPing.ProcessingType.panorama, item.toolConfig.outputFile);
        }

        private void processVideo_ProcessingOpened(object sender, ProcessVideoEventArgs e)
        {
            ProcessVideoItem item = e.item as ProcessVideoItem;
            // The same start ping is sent again from ProcessingStarted.
            VReveal.UsageTracking.BBPing.StartProcessing(VReveal.UsageTracking.BBPing.ProcessingType.panorama, item.toolConfig.outputFile);
        }

        private void processVideo_ProcessingStarted(object sender, ProcessVideoEventArgs eventArgs)
        {
            ProcessVideoItem item = eventArgs.item as ProcessVideoItem;
            // Null when the item is not a PanoramaProcessVideoItem, which makes Processing treat
            // it as single-step.
            _lastItem = item as PanoramaProcessVideoItem;
            PanoramaProcessVideoItem myItem = item as PanoramaProcessVideoItem;

            VReveal.UsageTracking.BBPing.StartProcessing(VReveal.UsageTracking.BBPing.ProcessingType.panorama, item.toolConfig.outputFile);

            SetAMDVisionLink(item);

            buttonCancelRendering.Enabled = true;

            // An endTimestamp of 0 falls back to the full duration; e.g. start 2 s, end 0,
            // duration 10 s gives (10 − 2) × 1000 + 1 = 8001.
            double duration = item.toolConfig.endTimestamp == 0 ? item.toolConfig.duration : item.toolConfig.endTimestamp;

            int maxValue = (int)((duration - item.toolConfig.startTimestamp) * 1000.0 + 1);
            progressBarRender.Maximum = maxValue;

            //reset time
            if (myItem != null && myItem.Step == PanoramaMode.Preprocess)
            {
                // Elapsed time restarts only for the Preprocess step, so the estimate for the
                // later step counts time from the start of preprocessing.
                oldSecsRendered = 0;
                progressBarRender.Value = 0;
                timeStartRender = DateTime.Now;
            }
            else
            {
                // A non-Preprocess step begins at the half-way point of the bar.
                progressBarRender.Value = progressBarRender.Maximum / 2;
                labelRenderPercent.Text = String.Format("{0}%", 50);
            }
        }

        private void processVideo_ProcessingError(object sender, ProcessVideoErrorEventArgs eventArgs)
        {
            ProcessVideoItem item = eventArgs.item as ProcessVideoItem;
            VReveal.UsageTracking.BBPing.CancelProcessing(VReveal.UsageTracking.BBPing.ProcessingType.panorama, item.toolConfig.outputFile);

            _owner.Text = Application.ProductName;

            processAnim.Stop();

            this.Hide();

            String message = Localization.useString("strLocErrorProcessing");
            message = message + " " + item.toolConfig.outputFile;

            FatalErrorForm dialog = new FatalErrorForm();
            dialog.TextMessage = message;
            dialog.exception = new System.Threading.ThreadExceptionEventArgs(eventArgs.Error);
            dialog.ShowDialog();
        }

        private void processVideo_Processing(object sender, ProcessVideoEventArgs eventArgs)
        {
            if (progressBarRender.Maximum == 0)
            {
                // Maximum is 0 before any item has started, and percent divides by it.
                return;
            }

            // Maximum is in milliseconds, so this is seconds done over seconds total; e.g. Value 4
            // with Maximum 8001 gives 4 × 100 / 8.001 ≈ 50.
            double percent = eventArgs.Value * 100.0 / (progressBarRender.Maximum / 1000.0);

            DateTime timeNow = DateTime.Now;
            // DateTime ticks are 100 ns, so dividing by 10^7 gives seconds.
            double secsRendered = (timeNow.Ticks - timeStartRender.Ticks) / 10000000.0;

            //avoid flickering
            if ((int)secsRendered == (int)oldSecsRendered)
            {
                // Events within the same whole second are dropped; since oldSecsRendered starts at
                // 0, nothing updates during the first second.
                return;
            }
            oldSecsRendered = secsRendered;


            ProcessVideoItem item = eventArgs.item as ProcessVideoItem;

            PanoramaProcessVideoItem myItem = item as PanoramaProcessVideoItem;
            groupBox1.Text = item.ToString();

            int startHalf = 0;
            double maskDuration = 0.0;
            // Progress in milliseconds, on the same scale as the bar.
            int newVal = (int)(eventArgs.Value * 1000);
            if (myItem != null)
            {
                if (myItem.Step == PanoramaMode.Preprocess)
                {
                    startHalf = 0;
                    maskDuration = 0.0;
                }
                else
                {
                    // Half the span in milliseconds is the offset for the second step; e.g. start
                    // 2 s, end 10 s gives 4000.
                    maskDuration = (myItem.toolConfig.endTimestamp - myItem.toolConfig.startTimestamp) * 1000 / 2;
                    // A zero span falls back to half of the full duration.
                    maskDuration = maskDuration == 0 ? (myItem.toolConfig.duration * 1000 / 2) : maskDuration;
                    startHalf = 50;
                }

                // Continuing the example: Value 4 gives 4000/2 + 4000 = 6000 of 8001 in the second
                // step, and 2000 in Preprocess.
                newVal = newVal / 2 + (int)maskDuration;
            }


            // The upper bound is exclusive, so this path never fills the bar completely.
            if (newVal >= progressBarRender.Minimum && newVal < progressBarRender.Maximum)
            {
                progressBarRender.Value = newVal;
            }

            // Same halving for the percentage: about 50% of the second step shows as 50/2 + 50 =
            // 75.
            percent = percent / 2 + startHalf;
            Console.WriteLine("newVal: " + newVal + "        percent: " + percent + "     " + maskDuration);

            if (percent <= 0 || percent >= 100 || secsRendered < 3)
            {
                return; // no point giving a time estimate
            }

            // Remaining time is elapsed × (100 − p) / p; e.g. 30 s at 75% gives 10 s.
            int secsLeft = (int)(secsRendered * (100.0 - percent) / percent);

            labelRenderPercent.Text = String.Format("{0}%", (int)percent);

            String remaining = Localization.useString("strLocTimeRemaining");
            // Formats as hh:mm:ss; 3725 s shows as 01:02:05.
            labelRenderTime.Text = String.Format(remaining + " {0:00}:{1:00}:{2:00}", secsLeft / 3600, (secsLeft / 60) % 60, secsLeft % 60);
        }

        private void SetAMDVisionLink(ProcessVideoItem item)
        {
            // No GPU hints are shown while minimized.
            if (Minimized)
            {
                labelNoGPU.Visible = false;
                labelBenefit.Visible = false;
                return;
            }

            // With no GPU memory on the configured device only the no-GPU label is turned on;
            // labelBenefit keeps its current visibility.
            if (DraneNia.Core.GPU.TotalGPUMemory(item.toolConfig.GPUDeviceId) == 0)
            {
                labelNoGPU.Visible = true;
            }
            else if (item.toolConfig.useGPU)
            {
                CustomTools.SetGPUonText(labelBenefit);
                labelBenefit.Visible = true;
                // The benefit label is clickable only when Program.LlanoGPUVisionDetected is set,
                // matching the check in labelBenefit_Click.
                labelBenefit.ReceiveMouseEvents = Program.LlanoGPUVisionDetected;
                labelBenefit.Cursor = Program.LlanoGPUVisionDetected ? Cursors.Hand : Cursors.Default;
            }
            else
            {
                String useGPU = Localization.useString("strLocActivateGPU");
                labelBenefit.Text = useGPU;
                labelBenefit.Visible = true;
                labelBenefit.ReceiveMouseEvents = false;
                labelBenefit.Cursor = Cursors.Default;
                // Clears only the underline bit, keeping the font's other styles, since this text
                // is not a link.
                labelBenefit.Font = new System.Drawing.Font(labelBenefit.Font, labelBenefit.Font.Style & (~System.Drawing.FontStyle.Underline));
            }
        }

        protected override void Minimizing()
        {
            // Hidden before the base minimize runs, as in SetAMDVisionLink.
            labelNoGPU.Visible = false;
            labelBenefit.Visible = false;

            base.Minimizing();
        }

        private void labelNoGPU_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to open the browser is ignored.
                HttpHelper.OpenInBrowser("http://redirect.videoapp.example/app/v3/no_compatible_gpu-1");
            }
            catch (Exception)
            {
            }
        }

        private void labelBenefit_Click(object sender, EventArgs e)
        {
            if (Program.LlanoGPUVisionDetected)
            {
                try
                {
                    HttpHelper.OpenInBrowser("http://redirect.videoapp.example/app/v3/vision-2");
                }
                catch (Exception)
                {
                }
            }
        }

        private void labelBenefit_MouseEnter(object sender, EventArgs e)
        {
            // Hover highlight; MouseLeave restores the panel's text colour.
            labelBenefit.ForeColor = System.Drawing.Color.Yellow;
            labelBenefit.Refresh();
        }

        private void labelBenefit_MouseLeave(object sender, EventArgs e)
        {
            labelBenefit.ForeColor = panelRendering.ForeColor;
            labelBenefit.Refresh();
        }

        protected override void CancelClicked()
        {
            string cancelSave = Localization.useString("strLocCancelSave");
            DialogResult result = MessageBox.Show(cancelSave, Application.ProductName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Only Yes asks the renderer to terminate; No leaves rendering running.
            if (result == DialogResult.Yes)
            {
                _processVideo.Terminate();
            }
        }
    }
}
