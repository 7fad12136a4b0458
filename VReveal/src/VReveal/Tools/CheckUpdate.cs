/*
 * Asks a remote host whether a newer build exists, in the background, and reports the outcome in
 * message boxes. StartCheck records whether this is a startup check and starts the worker.
 * worker_DoWork joins version, revision, fingerprint, hardware id, protection state and distro
 * into one slash-separated string, encrypts it, appends it to the query address and stores the
 * response body in downloadURL. worker_RunWorkerCompleted then reads that field, or an error
 * string from the result. At startup, connection failures and "no update" stay silent.
 */
using System;
using DraneNia.Tools;
using DraneNia.Core;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;
namespace VReveal.Tools
{
    public class CheckUpdate
    {
        /// <summary>
        /// Created once; RunWorkerAsync throws InvalidOperationException while the worker is busy,
        /// so StartCheck must not be called again before the previous check completes.
        /// </summary>
        private BackgroundWorker worker;

        /// <summary>
        /// Read by the completion handler to decide whether "no update" is reported; worker_DoWork
        /// uses the copy passed as the worker argument instead.
        /// </summary>
        private bool startup = true;
        public CheckUpdate()
        {
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        public void StartCheck( bool startup )
        {
            this.startup = startup;

            worker.RunWorkerAsync(startup);
        }

        /// <summary>
        /// Written on the worker thread and read on completion; reset before each query so a stale
        /// address is never offered.
        /// </summary>
        private string downloadURL = "";
        // 32 characters each: the cipher takes a 256-bit key and block.
        private static string key = "<update-check-key-placeholder>__";
        private static string iv = "<update-check-iv-placeholder>___";

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Get local info
            bool startup = true;
            if (e.Argument is bool)
                startup = (bool)e.Argument;

            string fingerprint = "";

            fingerprint = vRevealProtection.GetFingerprint();

            if (fingerprint == "")
            {
                fingerprint = vRevealProtection.EMPTY_FINGERPRINT;
            }
        

            string hardwareId = vRevealProtection.GetHardwareId();
            // Shadows the static key: it holds the protection state as its integer value, not a
            // cipher key.
            string key = ((int)vRevealProtection.State).ToString();

            Version vSystem = Assembly.GetExecutingAssembly().GetName().Version;
            Common.VersionInfo v = Common.GetVersion();

            string revision = SvnData.Revision;

            try
            {
                // Keeps the leading run of digits and hyphens, e.g. "1234M" splits to "1234"; a
                // revision starting with another character gives an empty first element.
                Regex regex = new Regex("[^0-9-]");
                string[] split = regex.Split(revision);

                revision = split[0];
            }
            catch (Exception)
            {
                revision = SvnData.Revision;
            }

            string version = string.Format("{0}.{1}/{2}/{3}/{4}/{5}/{6}", vSystem.Major, vSystem.Minor, revision, fingerprint, hardwareId, key, v.szDistro);
            version = SecurityTools.EncryptPassword(version, CheckUpdate.key, CheckUpdate.iv);
            // Removes '+' and '/' so the encrypted text stays a single path segment of the query
            // URL.
            version = version.Replace("+", "_").Replace("/", "-");

            string queryURI = UploadServices.OutsideHosts.Map("http://updates.product.example/chk/") + version;

            downloadURL = "";
            try
            {
                downloadURL = HttpHelper.GetPageContent(queryURI, 0);
            }
            catch (Exception)
            {
                // Only a manual check stores an error message; at startup the failure is silent
                // and downloadURL stays empty.
                if (startup == false)
                {
                    string msg = Localization.useString("strLocNotConnected");

                    string errorMessage = msg;
                    e.Result = errorMessage;
                }
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An error message takes precedence over any address.
            if (e.Result != null && e.Result is string)
            {
                string message = e.Result as string;
                MessageBox.Show(message, Application.ProductName);

            }
            else if (IsWebAddress(downloadURL))
            {
                // Reached only when the response body is an absolute http or https address; any
                // other body counts as no update.
                string msg = Localization.useString("strLocUpdateAvailable");
                DialogResult result = MessageBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        // Failures to launch the browser are ignored.
                        HttpHelper.OpenInBrowser(downloadURL);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else if (this.startup == false)
            {
                string msg = Localization.useString("strLocUpdateNotAvailable");
                MessageBox.Show(msg, Application.ProductName);
            }
        }

        private static bool IsWebAddress(string address)
        {
            Uri uri;
            return Uri.TryCreate(address, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }
}
