using DraneNia.Processing;
using System.Windows.Forms;
using VReveal;
using VReveal.UsageTracking;

namespace DrareLio
{
    class PanoramaModalProgressForm : AbstractModalProgressForm
    {
        public PanoramaModalProgressForm(Form owner)
            : base(owner)
        {
        }

        #region Custom processing alert events
        /// <summary>
        /// Virtual method called when processing has been aborted.
        /// </summary>
        protected override void OnProcessingTerminated(ProcessVideoEventArgs e)
        {
            // Both user abort and error are reported as cancelled processing, and only a normal
            // finish counts as stopped.
            BBPing.CancelProcessing(BBPing.ProcessingType.panorama, "null");
        }

        /// <summary>
        /// Virtual method called when processing has finished.
        /// </summary>
        protected override void OnProcessingFinished(ProcessVideoEventArgs e)
        {
            BBPing.StopProcessing(BBPing.ProcessingType.panorama, "null");
        }

        /// <summary>
        /// Virtual method called when processing has been stopped by an error.
        /// </summary>
        /// <param name="eventArgs">Error event data.</param>
        protected override void OnProcessingError(ProcessVideoErrorEventArgs eventArgs)
        {
            BBPing.CancelProcessing(BBPing.ProcessingType.panorama, "null");
        }

        /// <summary>
        /// Virtual method called when processing has started.
        /// </summary>
        protected override void OnProcessingStarted(ProcessVideoEventArgs eventArgs)
        {
            BBPing.StartProcessing(BBPing.ProcessingType.panorama, "null");
        }

        #endregion

        /// <summary>
        /// Returning true lets the base form abort processing. No aborts nothing and processing
        /// continues.
        /// </summary>
        protected override bool Cancel()
        {
            string msg = Localization.useString("strLocCancelPanorama");
            if (MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }
    }
}
