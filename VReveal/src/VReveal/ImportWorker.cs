using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using DraneNia.Tools;
using System.ComponentModel;

namespace VReveal
{
    /// <summary>
    /// Imports queued video files on a background thread. Import appends to the list that a running
    /// loop walks, and the loop reads Count on every pass.
    /// </summary>
    class ImportWorker
    {
        public event EventHandler VideoIsImported;
        public event EventHandler ImportFinished;

        List<string> _filesToImport;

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

        /// <summary>
        /// Runs on the worker thread. A file enters the video manager only when its resolution
        /// passes the size check, and each new entry is announced on the gallery's thread.
        /// </summary>
        void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            VideoEntry entry = null;

            for (int i = 0; i < _filesToImport.Count; i++)
            {
                string file = _filesToImport[i];

                double duration = 0.0;
                Size resolution = Size.Empty;
                string thumbnailPath = "";

                // With RegularImport false, no thumbnail is made: "clip.avi" gets the name
                // "clip.thumb.jpg", a fixed 640x480 resolution and a duration of 0.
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

            // Reset after every run, so the next batch makes thumbnails unless the flag is cleared
            // again.
            RegularImport = true;

            // Scanning continues after the batch: a monitor still scanning is restarted, otherwise
            // it is prepared to scan.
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
            _filesToImport.Clear();
            // With the list dropped, the next Import starts a fresh one.
            _filesToImport = null;

            if (!_browser.Disposing && !e.Cancelled && ImportFinished != null)
                ImportFinished(this, new EventArgs());
        }

        bool RegularImport = true;
        public void Import(List<string> files)
        {
           
                if (_filesToImport == null)
                {
                    _filesToImport = new List<string>(files);
                }
                else
                {
                    _filesToImport.AddRange(files);
                }
            

            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so it is
            // started only when idle.
            if (!_worker.IsBusy)
            {
                _worker.RunWorkerAsync();
            }
        }
    }
}
