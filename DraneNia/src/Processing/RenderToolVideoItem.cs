/*
 * Runs a named tool in a separate runtime process and talks to it over remoting IPC. Render
 * registers the shared event sink, starts the runtime with a GUID made for that render, waits for
 * the remote tool proxy, hooks the parent's event handler and hands the tool to the subclass's
 * Render overload. Teardown in the finally block kills the process, unregisters both channels
 * named with the GUID, releases GPU devices and unhooks the handler. Terminate asks the tool to
 * stop and starts a 5-second timer that forces the same teardown.
 */
using System;
using DraneNia.Core;
using System.Windows.Forms;
using System.Diagnostics;


namespace DraneNia.Processing
{
	[Serializable()]
	public abstract class RenderToolVideoItem : RenderVideoItem
	{
		public ProfilingData gpuProfilingData = new ProfilingData();
		public ProfilingData cpuProfilingData = new ProfilingData();

	    public ToolConfig toolConfig;
		public IBackendConfig fixConfig;
		private string _toolName = "";
		private ITool _tool = null;
		private Timer _timerTerminateTimeout;
		private Process _welsanoRuntimeProcess = null;
		/// <summary>
		/// A value of -1 means no device is held; doReleaseGpuDevices calls ReleaseGpuDevices only
		/// when either ID is set, then resets both.
		/// </summary>
		protected int cudaGpuDeviceID = -1;
		protected int cudaGpuEncodingDeviceID = -1;
		private Guid toolGuid;
		// The UI's own tool event sink, served under "ToolEvents" to every runtime (see Render).
		private static readonly Tool.ToolEvents _toolEvents = new Tool.ToolEvents();
		public ProcessPriorityClass PriorityClass = ProcessPriorityClass.Normal;

		public RenderToolVideoItem(AbstractProcessVideo parent, string toolName, ToolConfig toolConfig, IBackendConfig fixConfig)
			: base(parent)
		{
			_toolName = toolName;
			this.fixConfig = fixConfig.Copy();
			this.toolConfig = toolConfig.Copy();
		}

		protected abstract void Render(ITool tool);
		protected virtual void AllocGpuDevices()
		{
		}
		protected virtual void ReleaseGpuDevices()
		{
		}
		private void doReleaseGpuDevices()
		{
			if (cudaGpuDeviceID > -1 ||
				cudaGpuEncodingDeviceID > -1)
			{
				ReleaseGpuDevices();
				cudaGpuDeviceID = -1;
				cudaGpuEncodingDeviceID = -1;
			}

		}

		public override void Terminate()
		{
			if (_tool != null)
			{
				_tool.Terminate();
				// After 5000 ms the timer calls DestroyTool in case Render's finally has not yet
				// torn down; DestroyTool stops the timer through TimerEnd.
				TimerStart();
                doReleaseGpuDevices();
			}
		}
		private void TimerStart()
		{
			_timerTerminateTimeout = new Timer();
			_timerTerminateTimeout.Interval = 5000;
			_timerTerminateTimeout.Tick += new EventHandler(TimerTick);
			_timerTerminateTimeout.Start();
		}
		private void TimerTick(object sender, EventArgs e)
		{
			DestroyTool(_tool);
		}

		private void TimerEnd()
		{
			if (_timerTerminateTimeout != null)
			{
				_timerTerminateTimeout.Stop();
				_timerTerminateTimeout.Dispose();
				_timerTerminateTimeout = null;
			}
		}

		public override void Render()
		{
			ITool processVideoTool = null;
		    toolGuid = Guid.NewGuid();

			// The sink is static, so it is marshaled once per process and reused by later renders.
			if (System.Runtime.Remoting.RemotingServices.GetServerTypeForUri("ToolEvents") == null)
				System.Runtime.Remoting.RemotingServices.Marshal(_toolEvents, "ToolEvents");
			IPCHelper.CreateServer("ToolSink"+toolGuid.ToString(), "ToolEvents", typeof(Tool.ToolEvents));

            ProcessStartInfo RuntimePsi=new ProcessStartInfo();
            // The runtime gets the GUID so both sides can build the same ToolSink and ToolProxy
            // channel names.
            RuntimePsi.Arguments="/process "+toolGuid.ToString();
            RuntimePsi.CreateNoWindow = true;
            RuntimePsi.UseShellExecute = false;
			RuntimePsi.FileName=System.IO.Path.Combine(Application.StartupPath, IPCHelper.RuntimeExecutable);
            _welsanoRuntimeProcess=Process.Start(RuntimePsi);
			_welsanoRuntimeProcess.PriorityClass = PriorityClass;

			processVideoTool = (ITool) IPCHelper.CreateRemoteInstanceAndWait("ToolProxy" + toolGuid.ToString(), "Tool", typeof(Tool));

			// Handlers go on the local sink; processVideoTool.Events, read back from the runtime,
			// does not resolve to it under Mono.
			_toolEvents.CallbackEvent -= new ToolEventHandler(_parent.OnProcessVideoEvent);
			_toolEvents.CallbackEvent += new ToolEventHandler(_parent.OnProcessVideoEvent);
			processVideoTool.Create(_toolName);
			_tool = processVideoTool;

			// Render blocks until the tool is done. Teardown follows on this same thread, also after
			// a failed render, so its runtime and event handler do not outlive it.
			try
			{
				Render(processVideoTool);
			}
			finally
			{
				DestroyTool(processVideoTool);
			}

		}

		private void DestroyTool(ITool processVideoTool)
		{
			// Once the tool is cleared, a second call, such as the timer firing after the finally
			// block, only stops the timer.
			if (processVideoTool != null)
			{
				processVideoTool.Destroy();
				_tool = null;
				Uninitialize();
			}
			TimerEnd();
		}

		private void Uninitialize()
		{
			if(_welsanoRuntimeProcess != null)
			{
				_welsanoRuntimeProcess.Kill(); // process not shutting down properly
				_welsanoRuntimeProcess = null;
			}

			IPCHelper.UnregisterChannel("ToolProxy"+toolGuid.ToString()); // Bug: 20267
			IPCHelper.UnregisterChannel("ToolSink"+toolGuid.ToString());

            doReleaseGpuDevices();
			_toolEvents.CallbackEvent -= new ToolEventHandler(_parent.OnProcessVideoEvent);
		}

	}
}
