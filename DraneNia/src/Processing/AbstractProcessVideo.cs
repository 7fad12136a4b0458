/*
 * Renders a list of items one after another on a BackgroundWorker and reports their progress as
 * events on a UI control. Render starts the worker, whose loop calls Render on each entry in
 * Items. The tools behind the items call OnProcessVideoEvent, which raises the matching event
 * through controlTarget.Invoke and feeds the optional profiler. Terminate sets a flag that is
 * checked between items and also stops the current item. When a terminated batch completes, its
 * remaining output files are deleted. Items is cleared after every batch, so it must be refilled
 * before the next Render.
 */
using System;
using System.IO;
using System.Collections.Generic;
using DraneNia.Core;
using static DraneNia.Core.Tool;
using System.Windows.Forms;
using System.ComponentModel;
using static DraneNia.Core.Common;
using DraneNia.Localization;

namespace DraneNia.Processing
{
	/// <summary>
	/// Carries a ProcessingStatus with the message, so handlers can tell GPU failures apart from
	/// other errors.
	/// </summary>
	public class ProcessingException : Exception
	{
		/// <summary>
		/// Stays ERROR unless the two-argument constructor sets another status.
		/// </summary>
		public ProcessingStatus status = ProcessingStatus.ERROR;

		public ProcessingException()
		{
		}

		public ProcessingException(string message, ProcessingStatus processingStatus)
			: base(message)
		{
			status = processingStatus;
		}
	}

	public class ProcessVideoEventArgs : EventArgs
	{
		public RenderVideoItem item;
		public EventType eventType;
		/// <summary>
		/// Its meaning depends on eventType; for ProcessingError it carries a ProcessingStatus
		/// code.
		/// </summary>
		public double Value;

		public ProcessVideoEventArgs(RenderVideoItem item, EventType eventType, double Value)
		{
			this.item = item;
			this.eventType = eventType;
			this.Value = Value;
		}
	}

	public class ProcessVideoErrorEventArgs : EventArgs
	{
		public RenderVideoItem item;
		public Exception Error;

		public ProcessVideoErrorEventArgs(RenderVideoItem item, Exception Error)
		{
			this.item = item;
			this.Error = Error;
		}
	}

	/// <summary>
	/// Timing values for one run; startTime is taken when the object is created.
	/// </summary>
	[Serializable]
	public class ProfilingData
	{
		public DateTime startTime = DateTime.Now;
		public TimeSpan realDuration = new TimeSpan(0);
		public TimeSpan processingDuration = new TimeSpan(0);
	}

	[Serializable]
	public abstract class AbstractProcessVideo : IDisposable
	{
		private IProcessVideoProfiler profiler = null;

		/// <summary>
		/// Setting a profiler copies the current EnableProfiling value into it, so the two can be
		/// set in either order.
		/// </summary>
		public IProcessVideoProfiler Profiler
		{
			get { return profiler; }
			set 
			{ 
				profiler = value;
				if (profiler != null)
				{
					profiler.Enable = EnableProfiling;
				}
			}
		}

		public List<RenderVideoItem> Items;
		public virtual int CountForDisplay { get { return Items.Count; } }
		/// <summary>
		/// Returns -1 when no item is current, for example before the first Render or after a
		/// termination clears it.
		/// </summary>
		public virtual int CurrentItemIndexForDisplay { get { return Items.IndexOf(CurrentItem); } }

		event EventHandler ProcessingBatchStartedHandle;
		public event EventHandler ProcessingBatchStarted
		{
			// Each event has a private delegate field behind accessors that lock on the instance.
			// The code that raises the events reads the field without that lock.
			add { lock (this) { ProcessingBatchStartedHandle += value; } }
			remove { lock (this) { ProcessingBatchStartedHandle -= value; } }
		}

		public event ProcessVideoEventHandler ProcessingStarted
		{
			add { lock (this) { ProcessingStartedHandle += value; } }
			remove { lock (this) { ProcessingStartedHandle -= value; } }
		}
		event ProcessVideoEventHandler ProcessingStartedHandle;

		public event ProcessVideoEventHandler ProcessingOpened
		{
			add { lock (this) { ProcessingOpenedHandle += value; } }
			remove { lock (this) { ProcessingOpenedHandle -= value; } }
		}
		event ProcessVideoEventHandler ProcessingOpenedHandle;

		public event ProcessVideoEventHandler ProcessingTerminated
		{
			add { lock (this) { ProcessingTerminatedHandle += value; } }
			remove { lock (this) { ProcessingTerminatedHandle -= value; } }
		}
		event ProcessVideoEventHandler ProcessingTerminatedHandle;


		public event ProcessVideoEventHandler ProcessingFinished
		{
			add { lock (this) { ProcessingFinishedHandle += value; } }
			remove { lock (this) { ProcessingFinishedHandle -= value; } }
		}
		event ProcessVideoEventHandler ProcessingFinishedHandle;


		public event ProcessVideoEventHandler ProcessingPartStarted
		{
			add { lock (this) { ProcessingPartStartedHandle += value; } }
			remove { lock (this) { ProcessingPartStartedHandle -= value; } }
		}
		event ProcessVideoEventHandler ProcessingPartStartedHandle;

		public event ProcessVideoEventHandler ProcessingPartFinished
		{
			add { lock (this) { ProcessingPartFinishedHandle += value; } }
			remove { lock (this) { ProcessingPartFinishedHandle -= value; } }
		}
		event ProcessVideoEventHandler ProcessingPartFinishedHandle;

		public event EventHandler ProcessingBatchFinished
		{
			add { lock (this) { ProcessingBatchFinishedHandle += value; } }
			remove { lock (this) { ProcessingBatchFinishedHandle -= value; } }
		}
		event EventHandler ProcessingBatchFinishedHandle;

		public event ProcessVideoEventHandler Processing
		{
			add { lock (this) { ProcessingHandle += value; } }
			remove { lock (this) { ProcessingHandle -= value; } }
		}
		event ProcessVideoEventHandler ProcessingHandle;


		public event ProcessVideoErrorEventHandler ProcessingError
		{
			add { lock (this) { ProcessingErrorHandle += value; } }
			remove { lock (this) { ProcessingErrorHandle -= value; } }
		}
		event ProcessVideoErrorEventHandler ProcessingErrorHandle;

		public event ProcessVideoEventHandler ProcessingTestStarted
		{
			add { lock (this) { ProcessingTestStartedHandle += value; } }
			remove { lock (this) { ProcessingTestStartedHandle -= value; } }
		}
		event ProcessVideoEventHandler ProcessingTestStartedHandle;


		public event ProcessVideoEventHandler ProcessingTestRunning
		{
			add { lock (this) { ProcessingTestRunningHandle += value; } }
			remove { lock (this) { ProcessingTestRunningHandle -= value; } }
		}
		event ProcessVideoEventHandler ProcessingTestRunningHandle;


		/// <summary>
		/// The worker sets this before each item renders. After a normal batch it still points at
		/// the last item; only a termination clears it.
		/// </summary>
		RenderVideoItem _currentItem = null;
		public RenderVideoItem CurrentItem
		{
			get
			{
				return _currentItem;
			}
		}

		/// <summary>
		/// Kept in step with the profiler's Enable flag.
		/// </summary>
		public bool EnableProfiling
		{
			get { return _profiling; }
			set 
			{ 
				_profiling = value;
				if (Profiler != null)
				{
					Profiler.Enable = value;
				}
			}
		}

		/// <summary>
		/// There is one worker per instance, so only one batch runs at a time.
		/// </summary>
		protected BackgroundWorker backgroundWorker = new BackgroundWorker();

		double startTestPosition = 0.5;
		double endTestPosition = 1;

		protected AbstractProcessVideo()
		{
			InitializeBackgroundWorker();
			Items = new List<RenderVideoItem>();
		}

		/// <summary>
		/// True while a batch is running.
		/// </summary>
		public bool Busy()
		{
			return backgroundWorker.IsBusy;
		}

		#region Background Processing Setup
		private void InitializeBackgroundWorker()
		{
			backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
			backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
			backgroundWorker.WorkerSupportsCancellation = true;
		}
		#endregion

		#region Properties
		public bool Terminated
		{
			get
			{
				return _terminated;
			}			
		}
		#endregion

		/// <summary>
		/// Stops the rest of the batch and the item now rendering; the worker loop sees the flag
		/// before it starts the next item.
		/// </summary>
		public void Terminate()
		{
			_terminated = true;
			if (_currentItem != null)
				_currentItem.Terminate();
		}

		protected Control controlTarget;

		/// <summary>
		/// Events are raised only while the target control still exists, because Invoke throws on a
		/// disposed control.
		/// </summary>
		private bool IsControlTargetValid
		{
			get
			{
				return controlTarget != null && !controlTarget.Disposing && !controlTarget.IsDisposed;
			}
		}

		#region OnProcessVideoEvent
		protected bool _terminated = false;
		protected bool _profiling = false;
        /// <summary>
        /// Set by Dispose; after that, OnProcessVideoEvent ignores every event.
        /// </summary>
        private bool _disposed = false;
		/// <summary>
		/// Should be called by other class that contained reference to this class.
		/// </summary>
		/// <param name="tool">ITool interface</param>
		/// <param name="eventType"></param>
		/// <param name="value"></param>
		public void OnProcessVideoEvent(ITool tool, EventType eventType, double value)
		{
            if (_disposed) return;

            if (!IsControlTargetValid) return;

			// Uses the item that is current at the time of the call.
			ProcessVideoEventArgs processVideoEventArgs = new ProcessVideoEventArgs(CurrentItem, eventType, value);
			switch (eventType)
			{
				case EventType.Started:
					if (ProcessingStartedHandle != null)
					{
						// Invoke blocks the calling thread until the UI thread has run the
						// handlers, so a slow handler slows processing.
						if (IsControlTargetValid)
							controlTarget.Invoke(ProcessingStartedHandle, new object[] { this, processVideoEventArgs });
					}
					break;

				case EventType.Opened:
					if (Profiler != null)
					{
						Profiler.ProfileStart(_currentItem);
					}
					if (ProcessingOpenedHandle != null)
					{
						if (IsControlTargetValid)
							controlTarget.Invoke(ProcessingOpenedHandle, new object[] { this, processVideoEventArgs });
					}
					break;

				case EventType.Running:
			        // Negative values are dropped before they reach the profiler or the handlers.
			        if(value < 0) break;

					if (Profiler != null)
					{
						Profiler.ProfileRunning(_currentItem, value);
					}

					if (IsControlTargetValid && ProcessingHandle != null)			
					{
						controlTarget.Invoke(ProcessingHandle, new object[] { this, processVideoEventArgs });
					}
					break;

				case EventType.Finished:
					if (Profiler != null)
					{
						Profiler.ProfileFinished(_currentItem);
					}

					if (ProcessingFinishedHandle != null)
					{
						if (IsControlTargetValid)
							controlTarget.Invoke(ProcessingFinishedHandle, new object[] { this, processVideoEventArgs });
					}
					break;

				case EventType.Terminated:
					if (ProcessingTerminatedHandle != null)
					{
						if (IsControlTargetValid)
							controlTarget.Invoke(ProcessingTerminatedHandle, new object[] { this, processVideoEventArgs });
					}
					break;

				case EventType.PartStarted:
					if (ProcessingPartStartedHandle != null)
					{
						if (IsControlTargetValid)
							controlTarget.Invoke(ProcessingPartStartedHandle, new object[] { this, processVideoEventArgs });
					}
					break;

				case EventType.PartFinished:
					if (ProcessingPartFinishedHandle != null)
					{
						if (IsControlTargetValid)
							controlTarget.Invoke(ProcessingPartFinishedHandle, new object[] { this, processVideoEventArgs });
					}
					break;

				case EventType.ProcessingError:
					// Throws instead of raising an event, reading the double value as a
					// ProcessingStatus. The two GPU statuses keep their code; any other status
					// becomes ERROR with a generic message.
					if ((ProcessingStatus)value == ProcessingStatus.CUDAERROR || (ProcessingStatus)value == ProcessingStatus.GPUOUTOFMEM)
					{
						string s = LocalizationPelsaviaCore.useString("strLocGpuError");
						throw new ProcessingException(s, (ProcessingStatus)value);
					}
					else
					{
						string msg = LocalizationPelsaviaCore.useString("strLocInternalError");
						throw new ProcessingException(msg, ProcessingStatus.ERROR);
					}
			}
		}		
		#endregion

		/// <summary>
		/// Returns the first tool item whose input file matches exactly, or null. Other kinds of
		/// item are skipped.
		/// </summary>
		public RenderVideoItem FindItem(string fileName)
		{
			foreach (RenderVideoItem item in Items)
			{
				if (item is RenderToolVideoItem && (item as RenderToolVideoItem).toolConfig.inputFile == fileName)
					return item;
			}

			return null;
		}


		/// <summary>
		/// BackgroundWorker throws InvalidOperationException if a batch is already running.
		/// </summary>
		public void Render()
		{
			backgroundWorker.RunWorkerAsync();
		}

		#region backgroundWorker_DoWork
		void backgroundWorker_DoWork(object sender, DoWorkEventArgs eventArgs)		
		{
			// Cleared at the start, so an earlier Terminate does not stop the new batch.
			_terminated = false;

			if (ProcessingBatchStartedHandle != null)
			{
				if (IsControlTargetValid)
					controlTarget.Invoke(ProcessingBatchStartedHandle, new object[] { this, new EventArgs() });
			}

			try
			{
				int i;
				// Items are rendered in list order, and the flag is checked before each one.
				for (i = 0; i < Items.Count; i++)
				{
					if (_terminated)
						break;
					RenderVideoItem item = Items[i];

					_currentItem = item;

					item.Render();
				}
			}
			catch (Exception ex)
			{
                // An exception from any item ends the whole batch and is not rethrown.
                // RunWorkerCompleted therefore usually sees no Error and still raises
                // ProcessingBatchFinished.
                Items.Clear();

				if (CurrentItem != null)
				{
					// A failure after Terminate is reported as a termination; any other failure is
					// reported as ProcessingError with the exception.
					if (_terminated)
					{
						ProcessVideoEventArgs processVideoEventArgs = new ProcessVideoEventArgs(CurrentItem, EventType.Terminated, 0.0);
						if (ProcessingTerminatedHandle != null)
						{
							if (IsControlTargetValid)
								controlTarget.Invoke(ProcessingTerminatedHandle, new object[] { this, processVideoEventArgs });
						}
					}
					else
					{
						ProcessVideoErrorEventArgs processVideoEventArgs = new ProcessVideoErrorEventArgs(CurrentItem, ex);
						if (ProcessingErrorHandle != null)
						{
							if (IsControlTargetValid)
								controlTarget.Invoke(ProcessingErrorHandle, new object[] { this, processVideoEventArgs });
						}
					}					
				}
			}
		}
		#endregion

		#region backgroundWorker_RunWorkerCompleted
		void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs eventArgs)
		{
			// On termination, the current item and every later item lose their output files, while
			// earlier finished outputs are kept. If the catch in DoWork has already cleared Items,
			// this loop has nothing to delete.
			if (_terminated)
			{
				int currentIndex = Items.IndexOf(CurrentItem);

				foreach (RenderVideoItem item in Items)
				{
					ProcessVideoItem i = item as ProcessVideoItem;
					if (i != null)
					{
						int itemIdx = Items.IndexOf(i);

						try
						{
							// Only ProcessVideoItem entries are checked. With five items and the
							// batch stopped during the third (index 2), the outputs of items 2, 3
							// and 4 are deleted if they exist; failed deletes are ignored.
							if (File.Exists(i.toolConfig.outputFile) && (itemIdx >= currentIndex))
								File.Delete(i.toolConfig.outputFile);
						}
						catch (Exception)
						{
						}
					}
				}
				_currentItem = null;
			}

			// Every batch leaves Items empty.
			Items.Clear();

			if (eventArgs.Error != null)
			{
				ProcessVideoErrorEventArgs processVideoEventArgs = new ProcessVideoErrorEventArgs(CurrentItem, eventArgs.Error);
				if (ProcessingErrorHandle != null)
				{
					// These handlers are called directly, not through controlTarget.
					ProcessingErrorHandle(this, processVideoEventArgs);
				}
			}
			else
			{
				// BeginInvoke queues the handlers without waiting for them to run.
				if (ProcessingBatchFinishedHandle != null)
				{
					if (IsControlTargetValid)
						controlTarget.BeginInvoke(ProcessingBatchFinishedHandle, new object[] { this, new EventArgs() });
				}
			}
		}
		#endregion

		/// <summary>
		/// Marks the object disposed first, so events that arrive during termination are ignored.
		/// </summary>
		public void Dispose()
		{
            _disposed = true;
            Terminate();
		}
	}
}
