/*
 * Queues video file paths and imports them one at a time on a background worker. Import starts or
 * extends the queue and starts the worker if it is idle; the worker makes a thumbnail for each
 * file, checks its size and adds accepted files to the video manager, announcing each on the
 * browser's thread. The completion handler trims the files the run processed, reruns for any added
 * late, and otherwise clears the queue and raises ImportFinished.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using DraneNia.Tools;
using System.ComponentModel;

namespace VReveal
{
    class ImportWorker
    {
        public event EventHandler VideoIsImported;
        public event EventHandler ImportFinished;

        List<string> _filesToImport;
        /// <summary>
        /// How far the last run got in the queue; the completion handler removes this many entries
        /// from the front.
        /// </summary>
        int _filesReached;

        BackgroundWorker _worker;

        private BrowseWorkspace _browser;
        private VideoManager _videoManager; 

        private VideoMonitor _videoMonitor;

        public ImportWorker(BrowseWorkspace browser, VideoManager manager, VideoMonitor monitor)
        {
            _browser = browser;
            _videoManager = manager;
            _videoMonitor = monitor;

            _worker = new BackgroundWorker();
            _worker.WorkerSupportsCancellation = false;
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker_RunWorkerCompleted);
            _worker.DoWork += new DoWorkEventHandler(_worker_DoWork);
        }

        void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            VideoEntry entry = null;

            // Import adds files from the UI thread meanwhile, so the list is read under its lock;
            // the completion handler drops only the files this run reached.
            for (int i = 0; ; i++)
            {
                string file;
                lock (_filesToImport)
                {
                    // Set before the bounds check, so on exit it equals the count read: with 3
                    // files the loop breaks at i = 3 and 3 are removed.
                    _filesReached = i;
                    if (i >= _filesToImport.Count)
                        break;
                    file = _filesToImport[i];
                }

                double duration = 0.0;
                Size resolution = Size.Empty;
                string thumbnailPath = "";

                // A file that fails, like one that is not a proper video, is skipped; the rest
                // are still imported.
                try
                {
                    // When false, no thumbnail is generated: a name is built from the file name
                    // and a fixed 640x480 size stands in for the real resolution in the size
                    // check.
                    bool regular_import = this.RegularImport;
                    if (regular_import)
                        thumbnailPath = _videoManager.createThumbnail(file, ref duration, ref resolution);
                    else
                    {
                        thumbnailPath = Path.GetFileNameWithoutExtension(file) + ".thumb.jpg";
                        resolution = new Size( 640, 480 );
                    }

                    VideoManager.CheckVideoState state = _videoManager.CheckVideoSize(resolution);

                    // Consume only proper videos
                    if (state == VideoManager.CheckVideoState.OK)
                    {
                        entry = _videoManager.Add(file, thumbnailPath, true );

                        // Update workspace
                        if (_browser != null && !_browser.Disposing && !_browser.IsDisposed)
                        {
                            if (VideoIsImported != null)
                                _browser.Invoke( this.VideoIsImported, new object[] { entry, new EventArgs()} );
                        }
                    }
                }
                catch (Exception)
                {
                }

            }

            // After a run, the video monitor restarts if it is still scanning, or otherwise
            // prepares for a fresh scan.
            RegularImport = true;

            if (_videoMonitor.StillScanning)
            {
                _videoMonitor.restart();
            }
            else
            {
                _videoMonitor.PrepareConfigAndDatabaseForScanning();
            }
        }

        void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any files appended after the loop's last check sit beyond _filesReached and survive
            // this removal.
            lock (_filesToImport)
                _filesToImport.RemoveRange(0, _filesReached);
            // Files added after the loop had ended get a run of their own.
            if (_filesToImport.Count > 0)
            {
                _worker.RunWorkerAsync();
                return;
            }
            // A null queue makes the next Import build a new list instead of appending.
            _filesToImport = null;

            if (!_browser.Disposing && !e.Cancelled && ImportFinished != null)
                ImportFinished(this, new EventArgs());
        }

        bool RegularImport = true;
        public void Import(List<string> files)
        {
           
                // The queue is non-null while a run is in progress, since only the completion
                // handler clears it.
                if (_filesToImport == null)
                {
                    _filesToImport = new List<string>(files);
                }
                else
                {
                    lock (_filesToImport)
                        _filesToImport.AddRange(files);
                }
            

            // Files added while the worker is busy are read by the running loop or by the rerun
            // the completion handler starts.
            if (!_worker.IsBusy)
            {
                _worker.RunWorkerAsync();
            }
        }
    }
}
