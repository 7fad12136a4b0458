/*
 * Builds thumbnail stripe images for video entries on a low-priority background worker, one queued
 * entry at a time. Entries are queued only while their stripe file is missing, and urgent requests
 * go to a second list that EmergencyReorder moves to the front of the main queue after each step.
 * When a stripe is written and the manager is not stopped, StripeCreated is raised on the UI
 * thread of the video manager's parent control through BeginInvoke. Nothing runs until Start;
 * Pause and Stop cancel the worker, and Dispose makes its loop return.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace VReveal
{
    public class StripeQueueManager : IDisposable
    {
        /// <summary>
        /// Backing delegate for StripeCreated; the synchronized accessors lock the instance so
        /// concurrent subscribe and unsubscribe calls do not lose handlers.
        /// </summary>
        event FileCreatedEventHandler ec;
        public event FileCreatedEventHandler StripeCreated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                ec += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                ec -= value;
            }
        }

        /// <summary>
        /// Both flags start true, so the worker idles until Start clears them.
        /// </summary>
        bool _stopped = true;
        bool _paused = true;
        VideoManager _manager;
        List<VideoEntry> _queue;
        /// <summary>
        /// Urgent requests, guarded by the lock on _queue rather than their own lock.
        /// </summary>
        List<VideoEntry> _emergencyQueue;
        BackgroundWorker _worker;

        public StripeQueueManager(VideoManager videoManager)
        {
            _manager = videoManager;
            _queue = new List<VideoEntry>();
            _emergencyQueue = new List<VideoEntry>();
            _worker = new BackgroundWorker();
            _worker.WorkerSupportsCancellation = true;
            _worker.DoWork += new DoWorkEventHandler(_worker_DoWork);
            _paused = true;
            _stopped = true;
        }

        Thread _workerThread = null;
        /// <summary>
        /// Set when the next loop pass should sleep instead of building, either because the queue
        /// is empty or because its only entry is still saving.
        /// </summary>
        bool _waitAWhile;

        public bool Paused
        {
            get { return _paused; }
        }

        public void Pause()
        {
            if (_worker.IsBusy)
            {
                _worker.CancelAsync();
            }
            _paused = true;
        }

        public void Stop()
        {
            if (_worker.IsBusy)
            {
                _worker.CancelAsync();
            }
            _paused = true;
            _stopped = true;
        }

        /// <summary>
        /// If the worker is still busy after a Pause, clearing _paused keeps its loop alive,
        /// because the loop exits only when cancellation is pending and _paused is set together.
        /// </summary>
        public void Start()
        {
            _stopped = false;
            _paused = false;
            if (!_worker.IsBusy)
            {
                _worker.RunWorkerAsync();
            }
        }

        bool _disposing = false;

        void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            _workerThread = Thread.CurrentThread;
            _workerThread.Priority = ThreadPriority.Lowest;
            while (true)
            {
                // Pause and Stop end the loop here at the top of a pass, never in the middle of
                // building a stripe.
                if (_disposing || (_worker.CancellationPending && _paused))
                {
                    return;
                }

                if (_queue.Count == 0)
                {
                    _waitAWhile = true;
                }

                if (_waitAWhile)
                {
                    _waitAWhile = false;
                    Thread.Sleep(500);
                }
                else
                {
                    CreateVideoEntryStripe();
                }

                // While paused, the loop keeps going only if urgent entries were just moved up.
                // That way a run started by AddToTopOfQueue builds the front entry, finds no more
                // urgent work, and stops.
                if (!EmergencyReorder() && _paused)
                {
                    break;
                }
            }
        }


        /// <summary>
        /// Returns true when any urgent entry was taken, even one FindEntry no longer knows, which
        /// is simply dropped.
        /// </summary>
        private bool EmergencyReorder()
        {
            bool reordered = false;

            lock (_queue)
            while (_emergencyQueue.Count > 0)
            {
                reordered = true;

                VideoEntry ventry = _manager.FindEntry(
                    _emergencyQueue[0].sourceVideoName);
                if (ventry != null)
                {
                    if (_queue.Count == 0)
                    {
                        _queue.Add(ventry);
                    }
                    else
                    {
                        _queue.Insert(0, ventry);
                        // Only the first later copy of the moved entry is removed, so the queue
                        // keeps one occurrence of it.
                        for (int i = 1; i < _queue.Count; i++)
                        {
                            if (ventry.sourceVideoName == _queue[i].sourceVideoName)
                            {
                                _queue.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }

                _emergencyQueue.RemoveAt(0);
            }

            return reordered;
        }



        private void CreateVideoEntryStripe()
        {
            if (_queue.Count == 0)
            {
                return;
            }

            VideoEntry ventry = _manager.FindEntry(_queue[0].sourceVideoName);

            // The entry is looked up again by source name, so a video removed from the manager
            // (null) or already given a stripe is dropped without work.
            if (!EntryNeedsStripe(ventry))
            {
                lock (_queue)
                {
                    _queue.RemoveAt(0);
                }
                return;
            }

            // An entry still being saved goes to the back so others are built first; if it is
            // alone, the next pass sleeps 500 ms and tries again.
            if (ventry.ContainsFlags(VideoEntry.Flags.Saving))
            {
                if (_queue.Count == 1)
                {
                    _waitAWhile = true;
                    return;
                }

                lock (_queue)
                {
                    _queue.RemoveAt(0);
                    _queue.Add(ventry);
                }
                return;
            }

            string stripeFile = ThumbStripeFile(ventry);

            VReveal.Tools.ThumbGen td = new VReveal.Tools.ThumbGen();
            td.CreateStripe = true;
            td.Create(ventry.sourceVideoName, stripeFile);

            lock (_queue)
            {
                _queue.RemoveAt(0);
            }

            // After Stop the finished stripe stays on disk, but no event is raised.
            if (_stopped)
            {
                return;
            }

            Control ctrl = _manager.Parent;

            // The handler is queued on the parent's UI thread, and only while that control has a
            // live handle, since BeginInvoke needs one.
            if (ec != null && !ctrl.Disposing && !ctrl.IsDisposed && ctrl.IsHandleCreated)
            {
                ctrl.BeginInvoke(ec, this, new FileCreatedEventArgs(stripeFile));
            }
        }

        /// <summary>
        /// For a thumbName of "clip.jpg" this yields ThumbPath\clip.stripe.jpg; the file's
        /// existence is what marks an entry as done.
        /// </summary>
        private string ThumbStripeFile(VideoEntry videoEntry)
        {
            return VideoDatabase.ThumbPath + "\\" +
                Path.GetFileNameWithoutExtension(videoEntry.thumbName) + ".stripe.jpg";
        }

        private bool EntryNeedsStripe(VideoEntry videoEntry)
        {
            if (videoEntry == null)
            {
                return false;
            }

            return (!File.Exists(ThumbStripeFile(videoEntry)));
        }

        public void InitialDatabaseCheck()
        {
            foreach (VideoEntry videoEntry in _manager.Videos)
            {
                Add(videoEntry);
            }
        }

        public void Add(VideoEntry item)
        {
            if (EntryNeedsStripe(item))
            {
                lock (_queue)
                {
                    _queue.Add(item);
                }
            }
        }

        public void AddToTopOfQueue(VideoEntry item)
        {
            if (!EntryNeedsStripe(item))
            {
                return;
            }

            lock (_queue)
            {
                _emergencyQueue.Add(item);
            }

            // While paused with an idle worker, urgent entries are moved to the front on the
            // caller's thread and the worker is started, so an urgent preview is built even when
            // normal work is paused.
            if (_paused && !_worker.IsBusy && EmergencyReorder())
            {
                _worker.RunWorkerAsync();
            }
        }


        #region IDisposable Members

        /// <summary>
        /// If the worker is in its 500 ms sleep, Dispose waits one sleep length so the loop can see
        /// _disposing before the worker is disposed.
        /// </summary>
        public void Dispose()
        {
            _disposing = true;
            _worker.CancelAsync();
            if (_workerThread != null)
            {
                if (_workerThread.ThreadState == System.Threading.ThreadState.WaitSleepJoin)
                {
                    Thread.Sleep(500);
                }
            }

            _worker.Dispose();
        }

        #endregion
    }
}
