/*
 * A progress form with no behaviour of its own: both constructors pass straight to the base form,
 * every processing callback is an empty override, and Cancel answers false.
 */
using System.Windows.Forms;
using DraneNia.Processing;

namespace VReveal
{
    /// <summary>
    /// This ModalProgressForm has no override functions.
    ///
    /// It also has no controls or layout.
    /// </summary>
    public class EmptyProgressForm : AbstractModalProgressForm
    {
        public EmptyProgressForm()
            : base()
        {
        }

        public EmptyProgressForm(Form owner)
            : base(owner)
        {
        }

        override protected void OnProcessingTerminated(ProcessVideoEventArgs e) { }
        override protected void OnProcessingFinished(ProcessVideoEventArgs e) { }
        override protected void OnProcessingError(ProcessVideoErrorEventArgs eventArgs) { }
        override protected void OnProcessingStarted(ProcessVideoEventArgs eventArgs) { }
        /// <summary>
        /// Answers false without showing any prompt to the user.
        /// </summary>
        override protected bool Cancel() { return false; }
    }
}
