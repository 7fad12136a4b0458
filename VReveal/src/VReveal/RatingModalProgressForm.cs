using System.Windows.Forms;
using System;
using DraneNia.Processing;
using VReveal.UsageTracking;
using VReveal.Tools.Processing;

namespace VReveal
{
    /// <summary>
    /// A ModalProgressForm that displays a modal progress window until
    /// the rating renderer is done processing.
    /// </summary>
    partial class RatingModalProgressForm : EmptyProgressForm
    {
        /// <summary>
        /// Reset when processing starts, so the timing leaves out the time before the render
        /// begins.
        /// </summary>
        DateTime startTime = DateTime.Now;

        /// <summary>
        /// Initializes a new instance of the <see cref="RatingModalProgressForm"/> class.
        /// </summary>
        /// <param name="owner">Owner form for this modal dialog.</param>
        public RatingModalProgressForm(Form owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Termination and error both report a cancelled rating. Only a finished render stores a
        /// score.
        /// </summary>
        override protected void OnProcessingTerminated(ProcessVideoEventArgs e)
        {
            ProcessVideoItem videoItem = e.item as ProcessVideoItem;
            BBPing.CancelProcessing(BBPing.ProcessingType.rating, videoItem.toolConfig.outputFile);
        }

        /// <summary>
        /// Called when the processing is completed.
        /// </summary>
        /// <param name="eventArgs">Parameters for the event that has occurred.</param>
        override protected void OnProcessingFinished(ProcessVideoEventArgs eventArgs)
        {
            RatingVideoItem videoItem = eventArgs.item as RatingVideoItem;
            BBPing.StopProcessing(BBPing.ProcessingType.rating, videoItem.toolConfig.outputFile);

            if (videoItem == null)
            {
                throw new Exception("Rating error");
            }

            // Wall-clock time from the start event to the finish event. It includes any time the
            // machine spent on other work.
            TimeSpan duration = DateTime.Now - startTime;


            // CPU and GPU scores go to separate fields, so a run on one leaves the other
            // unchanged.
            if (videoItem.toolConfig.useGPU)
            {
                double frameRate = duration.TotalMilliseconds;
                // The render is counted as 24 frames. For example, 2000 ms gives 24000 / 2000 = 12
                // fps. A zero duration gives Infinity, because this divides by a double.
                frameRate = (24 * 1000) / frameRate; // fps
                RatingRenderer.gpuRating = frameRate;
            }
            else
            {
                double frameRate = duration.TotalMilliseconds;
                frameRate = (24 * 1000) / frameRate; // fps
                RatingRenderer.cpuRating = frameRate;
            }
            System.Console.WriteLine(duration.ToString());
        }


        /// <summary>
        /// Called when an error occurs during processing.
        /// </summary>
        /// <param name="eventArgs">Parameters for the event that has occurred.</param>
        override protected void OnProcessingError(ProcessVideoErrorEventArgs eventArgs)
        {
            ProcessVideoItem videoItem = eventArgs.item as ProcessVideoItem;
            BBPing.CancelProcessing(BBPing.ProcessingType.rating, videoItem.toolConfig.outputFile);
        }

        /// <summary>
        /// Called when processing starts.
        /// </summary>
        /// <param name="eventArgs">Parameters for the event that have occurred.</param>
        override protected void OnProcessingStarted(ProcessVideoEventArgs eventArgs)
        {
            ProcessVideoItem videoItem = eventArgs.item as ProcessVideoItem;
            BBPing.StartProcessing(BBPing.ProcessingType.rating, videoItem.toolConfig.outputFile);
            startTime = DateTime.Now;
        }

        /// <summary>
        /// Returns true only when the user answers Yes. No keeps the benchmark running.
        /// </summary>
        override protected bool Cancel()
        {
            string verApp = "Are you sure you want to cancel Performance Indexer?";

            if (MessageBox.Show(
                verApp, 
                Application.ProductName, 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }
    }
}
