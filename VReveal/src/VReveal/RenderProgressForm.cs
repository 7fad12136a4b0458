/*
 * Shows and updates a progress window while a batch of videos is rendered, driven entirely by
 * events from a ProcessVideo instance that the constructor subscribes to. Batch start and item
 * start reset the timers and size the progress bar; each progress event updates the bar, the
 * percentage, the estimated time left, the window title and the GPU labels; finishing, error and
 * cancellation hide the form and restore the owner's title. A separate test pass reuses the same
 * bar with its own scale and disables cancelling until the real render starts. Opening, finishing,
 * termination and error of an item are each reported to BBPing with the item's output file.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DraneNia.Core;
using DraneNia.Processing;
using DraneNia.Skin;
using DraneNia.Tools;

namespace VReveal
{
    public class RenderProgressForm : CommonProgressForm
    {
        #region Declarations

        /// <summary>
        /// Set only through SetProcessor; the parameterless constructor leaves it null, so
        /// CancelClicked needs the public constructor.
        /// </summary>
        private ProcessVideo _processVideo;
        /// <summary>
        /// Stamped when a batch starts and read when it finishes, to show the total elapsed time.
        /// </summary>
        private DateTime timeBatchStart;
        /// <summary>
        /// Stamped per item; elapsed seconds since this drive the remaining-time estimate.
        /// </summary>
        private DateTime timeStartRender;
        /// <summary>
        /// Last elapsed time for which the display was refreshed; reset to zero per item.
        /// </summary>
        private double oldSecsRendered;
        private string filenameText = "";

        private DraneNia.Skin.Label labelBenefit;
		protected DraneNia.Skin.Label labelNoGPU;

        #endregion

        #region Constructors & Destructor

		/// <summary>
		/// Builds the controls only: no processor is attached and no events are subscribed.
		/// </summary>
		protected RenderProgressForm()
		{
			InitializeComponent();
		}

        public RenderProgressForm(Form owner, ProcessVideo processVideo)
            : base(owner)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            SetProcessor(processVideo);
        }

        /// <summary>
        /// Each call adds another full set of handlers, so it should run once per processor.
        /// </summary>
        private void SetProcessor(ProcessVideo processVideo)
        {
            processVideo.Processing += processVideo_Processing;
            processVideo.ProcessingError += processVideo_ProcessingError;
            processVideo.ProcessingStarted += processVideo_ProcessingStarted;
            processVideo.ProcessingOpened += processVideo_ProcessingOpened; // UsageTracking line                    
            processVideo.ProcessingFinished += processVideo_ProcessingFinished; // UsageTracking line                    
            processVideo.ProcessingTerminated += processVideo_ProcessingTerminated;    // UsageTracking 
            processVideo.ProcessingBatchStarted += processVideo_ProcessingBatchStarted;
            processVideo.ProcessingBatchFinished += processVideo_ProcessingBatchFinished;
            processVideo.ProcessingTestStarted += processVideo_ProcessingTestStarted;
            processVideo.ProcessingTestRunning += processVideo_ProcessingTestRunning;
            _processVideo = processVideo;
        }

        #endregion

        #region Box Resizing

        /// <summary>
        /// Re-trims the file title to the new width, since the ellipsis depends on the form's
        /// width.
        /// </summary>
        protected override void OnResizeEnd(System.EventArgs e)
        {
            SetFileNametext(this.Bounds.Width);
            base.OnResizeEnd(e);
        }
        #endregion Box Resizing

        #region ProcessVideo Events

        void processVideo_ProcessingBatchFinished(object sender, EventArgs e)
        {
            // Undoes the title that progress updates copy onto the owner.
            _owner.Text = Application.ProductName;
            processAnim.Stop();
            progressBarRender.Value = 0;
            this.labelRenderPercent.Text = "0%";
            this.labelRenderTime.Text = "";
            string savingText = Localization.useString("strLocSaving");
            this.groupBox1.Text = savingText;
            
            #region UsageTracking
            // The summary window appears only for a batch that was not cancelled.
            if (!ProcessVideo.Instance.Terminated)
            {
                TimeSpan ts = DateTime.Now - timeBatchStart;
                VReveal.Share.SaveCompleteForm sf = null;
                sf = new VReveal.Share.SaveCompleteForm(_owner);
                string totalTime = Localization.useString("strLocTotalTime");
                sf.labelTotalTime.Text = totalTime + string.Format(
                    " {0:00}:{1:00}:{2:00}",
                    ts.Hours, ts.Minutes, ts.Seconds);
                sf.Show();
            }
            #endregion UsageTracking
    
            // The owner is kept: under Mono, clearing it moves the window into a hidden one.
            Hide();
        }

        void processVideo_ProcessingBatchStarted(object sender, EventArgs e)
        {
            // The bar is zeroed here and again at each item start, since every item has its own
            // scale.
            timeBatchStart = DateTime.Now;
            progressBarRender.Value = 0;
            processAnim.Start();
            labelBenefit.Visible = false;
            // Re-attaches the owner at every batch, because finishing hides the form but keeps it
            // owned.
            Owner = _owner;
		}

        #region UsageTracking
        /// <summary>
        /// Reports the cancelled item's output file; the cast assumes every item is a
        /// RenderToolVideoItem.
        /// </summary>
        void processVideo_ProcessingTerminated(object sender, ProcessVideoEventArgs e)
        {
            RenderToolVideoItem item = e.item as RenderToolVideoItem;
            VReveal.UsageTracking.BBPing.CancelProcessing(
                    VReveal.UsageTracking.BBPing.ProcessingType.standard,
                    item.toolConfig.outputFile);
        }
        void processVideo_ProcessingFinished(object sender, ProcessVideoEventArgs e)
        {
            RenderToolVideoItem item = e.item as RenderToolVideoItem;
            VReveal.UsageTracking.BBPing.StopProcessing(
                    VReveal.UsageTracking.BBPing.ProcessingType.standard,
                    item.toolConfig.outputFile);
        }
        #endregion UsageTracking
        
        /// <summary>
        /// Re-enables cancelling, which the test pass turned off, and rescales the bar to
        /// milliseconds of the item's range.
        /// </summary>
        void processVideo_ProcessingStarted(
            object sender, ProcessVideoEventArgs eventArgs)
        {
            timeStartRender = DateTime.Now;
            oldSecsRendered = 0;
            progressBarRender.Value = 0;
            buttonCancelRendering.Enabled = true;
            RenderToolVideoItem item = eventArgs.item as RenderToolVideoItem;
            #region UsageTracking
            // An end timestamp of zero means "to the end", so the full duration is used.
            double endTime = (item.toolConfig.endTimestamp == 0) ?
                    item.toolConfig.duration : item.toolConfig.endTimestamp;
            #endregion UsageTracking
            progressBarRender.Value = 0;
            // The +1 keeps Maximum above zero even for an empty range. Example: start 2.0 s, end
            // 10.5 s gives 8.5 * 1000 + 1 = 8501.
            progressBarRender.Maximum = (int)(((endTime - item.toolConfig.startTimestamp) * 1000) + 1);
        }

        #region UsageTracking
        void processVideo_ProcessingOpened(object sender, ProcessVideoEventArgs e)
        {
            RenderToolVideoItem item = e.item as RenderToolVideoItem;
            VReveal.UsageTracking.BBPing.StartProcessing(
                    VReveal.UsageTracking.BBPing.ProcessingType.standard,
                    item.toolConfig.outputFile);
        }
        #endregion UsageTracking

        /// <summary>
        /// Reports the failure, hides the form and then blocks in a modal dialog until the user
        /// closes it.
        /// </summary>
        void processVideo_ProcessingError(
            object sender, ProcessVideoErrorEventArgs eventArgs)
        {
            RenderToolVideoItem item = eventArgs.item as RenderToolVideoItem;

            #region UsageTracking
            VReveal.UsageTracking.BBPing.CancelProcessing(
                    VReveal.UsageTracking.BBPing.ProcessingType.standard,
                    item.toolConfig.outputFile);
            #endregion UsageTracking

            _owner.Text = Application.ProductName;
            processAnim.Stop();
            Hide();
            string strMsg = Localization.useString("strLocErrorProcessing");
            strMsg = strMsg + " " + item.toolConfig.outputFile;
            // Wraps the processor's exception so the error dialog can show it.
            var threadEventArgs = new ThreadExceptionEventArgs(eventArgs.Error);
            new DrareLio.FatalErrorForm{ TextMessage = strMsg, exception = threadEventArgs }.ShowDialog();
		}

        /// <summary>
        /// Builds "saving name (n of total)" with a 1-based index, e.g. index 1 of 5 items gives
        /// "(2 of 5)", then trims it to fit the group box.
        /// </summary>
        private void SetFileNametext (int formWidth)
        {
            if (ProcessVideo.Instance.CurrentItem == null)
                return;
            string outputFile =
                    (ProcessVideo.Instance.CurrentItem as
                    RenderToolVideoItem).toolConfig.outputFile;
            outputFile = System.IO.Path.GetFileName(outputFile);
            int currentFileIndex = ProcessVideo.Instance.Items.IndexOf(
                    ProcessVideo.Instance.CurrentItem);
            int fileCount = ProcessVideo.Instance.Items.Count;
            string strSaving = Localization.useString("strLocSaving");
            string strOf = Localization.useString("strLocOf");
            string labelText = string.Format(
                    strSaving + " {2}" +
                    " ({0} " + strOf + " {1})",
                    currentFileIndex + 1, fileCount, outputFile);

            // format label with padded margins
			int labelMargins = this.groupBox1.Padding.Horizontal + this.buttonCancelRendering.Width * 4 + 16;
            int textAreaWidth = formWidth - labelMargins;
			string trimmedText = SkinTools.TrimStringEllipsis(labelText, groupBox1, textAreaWidth);
            groupBox1.Text = trimmedText;

        }
        void processVideo_Processing(
            object sender, ProcessVideoEventArgs eventArgs)
        {
			if (progressBarRender.Maximum == 0)
			{
				return;     // If progress bar fires before process has reported a start time
			}

            // Value is in seconds while Maximum is milliseconds plus one. Example: Value 4.25 with
            // Maximum 8501 gives 4.25 * 100 / 8.501, which is about 50%.
            double percentDone = eventArgs.Value * 100 / (progressBarRender.Maximum / 1000.0);
            double secsRendered = (DateTime.Now.Ticks-timeStartRender.Ticks) / 1E7;
            // Throttles display work to one refresh per whole elapsed second; events within the
            // same second are dropped.
            if ((int)secsRendered == (int)oldSecsRendered)
                return;
            oldSecsRendered = secsRendered;
            SetFileNametext(this.Width);
            var item = eventArgs.item as ProcessVideoItem;
            int seekValue = (int)(eventArgs.Value * 1000);
            // The upper bound is exclusive, so the extra millisecond added at item start is never
            // reached.
            if ((seekValue >= progressBarRender.Minimum) &&
                (seekValue < progressBarRender.Maximum))
            {
                progressBarRender.Value = seekValue;
            }
            // 0% and 100% are skipped, which avoids dividing by zero in the estimate below.
            if (percentDone > 0 && percentDone < 100)
            {
                // Linear extrapolation: 30 s elapsed at 25% gives 30 * 75 / 25 = 90 s, shown as
                // 00:01:30.
                int timeRemaining = (int)(
                        secsRendered * (100 - percentDone) / percentDone);
                labelRenderPercent.Text =
                        String.Format(
                        "{0}%",
                        (int)percentDone);
                this.labelRenderTime.Text = String.Format(
                        Localization.useString("strLocTimeRemaining") +
                        " {0:00}:{1:00}:{2:00}",
                        timeRemaining / 3600,
                        (timeRemaining / 60) % 60,
                        timeRemaining % 60);
                SetGPULabels( item );
                // Mirrors the trimmed file title and percentage into the owner's title bar.
                _owner.Text = groupBox1.Text + " - " +
                        labelRenderPercent.Text;
            }
        }

        /// <summary>
        /// Hides both GPU labels when minimizing; SetGPULabels keeps them hidden while Minimized
        /// stays true.
        /// </summary>
        protected override void Minimizing()
		{
			labelNoGPU.Visible = false;
			labelBenefit.Visible = false;
	        base.Minimizing();
		}

		/// <summary>
		/// Checks in order: minimized, then no GPU memory on the configured device, then whether
		/// GPU use is on. The no-GPU branch leaves labelBenefit as it was.
		/// </summary>
		private void SetGPULabels(ProcessVideoItem item)
        {
            if( Minimized )
			{
				labelNoGPU.Visible = false;
				labelBenefit.Visible = false;
				return;
			}

            RenderToolVideoItem renderItem = (RenderToolVideoItem)item;

            // Adjust GPU status labels
			if (GPU.TotalGPUMemory (renderItem.toolConfig.GPUDeviceId) == 0)
			{
				labelNoGPU.Visible = true;
				return;
			}

			if (renderItem.toolConfig.useGPU)
			{
				CustomTools.SetGPUonText( labelBenefit );
				labelBenefit.Visible = true;
				// The label takes clicks, and shows a hand cursor, only when the flag is set; the
				// click handler checks the same flag.
				labelBenefit.ReceiveMouseEvents = Program.LlanoGPUVisionDetected;
				labelBenefit.Cursor = Program.LlanoGPUVisionDetected ? Cursors.Hand : Cursors.Default;
			}
			else
			{
				string locActivateGPU = Localization.useString("strLocActivateGPU");
				labelBenefit.Text = locActivateGPU;
				labelBenefit.Visible = true;
				labelBenefit.ReceiveMouseEvents = false;
				labelBenefit.Cursor = Cursors.Default;
				// Clears only the underline bit and keeps the other style flags of the current
				// font.
				labelBenefit.Font = new Font(labelBenefit.Font, labelBenefit.Font.Style & ~FontStyle.Underline);
			}
        }

        /// <summary>
        /// Test values are used unscaled, matching the Maximum set at test start, and the upper
        /// bound here is inclusive.
        /// </summary>
        void processVideo_ProcessingTestRunning(
            object sender, ProcessVideoEventArgs eventArgs)
        {
            int seekValue = (int)eventArgs.Value;
            if ((seekValue >= progressBarRender.Minimum) &&
                (seekValue <= progressBarRender.Maximum))
            {
                progressBarRender.Value = seekValue;
            }
        }

        void processVideo_ProcessingTestStarted(
            object sender, ProcessVideoEventArgs eventArgs)
        {
            string locCalculating =
                    Localization.useString("strLocCalculating");
            groupBox1.Text = locCalculating;
            progressBarRender.Value = 0;
            // The test's total comes straight from the event value; ProcessingStarted later
            // replaces this scale.
            progressBarRender.Maximum = (int)eventArgs.Value;
            buttonCancelRendering.Enabled = false;
        }
        /// <summary>
        /// Asks for confirmation first; Terminate then leads to the terminated and batch-finished
        /// events, where the summary is skipped.
        /// </summary>
        protected override void CancelClicked()
        {
            string cancelSaveMsg = Localization.useString("strLocCancelSave");
            if (MessageBox.Show(cancelSaveMsg, Application.ProductName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.Yes)
            {
                _processVideo.Terminate();
            }
        }
        #endregion ProcessVideo Events

        #region LabelBenefit
        /// <summary>
        /// Any exception from opening the browser is discarded, so a failure leaves the form
        /// unchanged.
        /// </summary>
        private void labelNoGPU_Click(object sender, EventArgs e)
        {
			try
			{
				HttpHelper.OpenInBrowser("http://redirect.example/app/v3/no_compatible_gpu-2");
			}
			catch (Exception)
			{
			}
        }
        /// <summary>
        /// Ignores clicks unless the flag is set, even though ReceiveMouseEvents already follows
        /// that flag.
        /// </summary>
        private void labelBenefit_Click(object sender, EventArgs e)
        {
			if( !Program.LlanoGPUVisionDetected )
				return;

			try
			{
				HttpHelper.OpenInBrowser( "http://redirect.example/app/v3/vision-3" );
			}
			catch( Exception )
			{
			}
        }

        private void labelBenefit_MouseEnter(object sender, EventArgs e)
        {
            labelBenefit.ForeColor = Color.Yellow;
            labelBenefit.Refresh();
        }

        private void labelBenefit_MouseLeave(object sender, EventArgs e)
        {
            // Restores the panel's colour, not a fixed one, so the label follows the panel's
            // theme.
            labelBenefit.ForeColor = this.panelRendering.ForeColor;
            labelBenefit.Refresh();
        }
        #endregion LabelBenefit

		/// <summary>
		/// Frees the designer's component container only on an explicit dispose, then lets the base
		/// form release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenderProgressForm));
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
			this.processAnim.Image = global::VReveal.Properties.Resources.render_01;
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
			// RenderProgressForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
			this.Name = "RenderProgressForm";
			this.TopMost = true;
			this.panelRendering.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
