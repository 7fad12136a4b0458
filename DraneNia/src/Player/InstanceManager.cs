/*
 * Launches a runtime process for a preview and connects to it over IPC. StartNextInstance serves
 * the UI's event sink on a channel named with a new GUID and starts IPCHelper.RuntimeExecutable
 * with that GUID as an argument. It then registers a client channel for the runtime's
 * PlayerWrapper and leaves the connection attempt to a background worker. GetInstance blocks until
 * that worker has stored either the proxy or an error. Only one InstanceData is held, so each call
 * to StartNextInstance replaces the previous one.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting;
using System.ComponentModel;
using System.Windows.Forms;
using DraneNia.Core;
using System.Runtime.Remoting.Channels.Tcp;

namespace DraneNia.Player
{
	/// <summary>
	/// Results for one launched runtime. playerWrapper and error stay null until the connection
	/// attempt ends, and then one of them is set.
	/// </summary>
	public class InstanceData
	{
		public Process runtimeProcess;
		public Guid playerWrapperGuid;
		public IPlayerWrapper playerWrapper;
		public Exception error;
	}

	public class InstanceManager
	{
		private static InstanceData _instanceData = null;
		/// <summary>
		/// The worker holds this lock for its whole connection attempt, so GetInstance can wait on
		/// it.
		/// </summary>
		private static Object _workerLock = new object();
		// The UI's own event sink, served under "PlayerWrapperEvents" to every runtime; the UI adds its
		// handlers here, as an Events read back from the runtime does not resolve to it under Mono.
		public static readonly PlayerWrapperEvents Events = new PlayerWrapperEvents();
		
		public static void StartNextInstance()
		{
			_instanceData = new InstanceData();
			_instanceData.playerWrapperGuid = System.Guid.NewGuid();

			// The shared Events object is published once per process; later instances reuse it on
			// their own channels.
			if (RemotingServices.GetServerTypeForUri("PlayerWrapperEvents") == null)
				RemotingServices.Marshal(Events, "PlayerWrapperEvents");
			// The GUID in the channel name gives each runtime its own pipe.
			IPCHelper.CreateServer("PlayerWrapperSink" + _instanceData.playerWrapperGuid.ToString(), "PlayerWrapperEvents", typeof(PlayerWrapperEvents));

			ProcessStartInfo ProcessInfo = new ProcessStartInfo();
			// The same GUID is part of both channel names used for this instance.
			ProcessInfo.Arguments = "/preview " + _instanceData.playerWrapperGuid.ToString();
			ProcessInfo.UseShellExecute = false;
			ProcessInfo.CreateNoWindow = true;

			if(IPCHelper.RuntimeExecutable == "")
			{
				throw new Exception("IPCHelper.RuntimeExecutable not set");
			}

			ProcessInfo.FileName = System.IO.Path.Combine(Application.StartupPath, IPCHelper.RuntimeExecutable);

			_instanceData.runtimeProcess = Process.Start(ProcessInfo);

			// Only the client side is registered here, so this method returns without waiting up
			// to a minute for the connection.
			IPCHelper.CreateRemoteInstance("PlayerWrapperProxy" + _instanceData.playerWrapperGuid.ToString(), "PlayerWrapper", typeof(IPlayerWrapper));
			_instanceData.playerWrapper = null;
			_instanceData.error = null;

			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += new DoWorkEventHandler(worker_DoWork);
			worker.RunWorkerAsync();
		}

		private static void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			lock (_workerLock)
			{
				try
				{
					_instanceData.playerWrapper = (IPlayerWrapper)IPCHelper.GetRemoteObject("PlayerWrapperProxy" + _instanceData.playerWrapperGuid.ToString(), "PlayerWrapper", typeof(IPlayerWrapper));
				}
				catch (Exception ex)
				{
					_instanceData.error = ex;
				}
			}
		}

		/// <summary>
		/// Must follow StartNextInstance, because _instanceData is null before it. If the
		/// connection failed, this rethrows the worker's error.
		/// </summary>
		public static InstanceData GetInstance()
		{
			// The worker may not have taken the lock yet: wait until it has a result.
			while (_instanceData.playerWrapper == null && _instanceData.error == null)
				System.Threading.Thread.Sleep(10);
			// The empty lock blocks until the worker has left its locked block, so its write is
			// complete.
			lock (_workerLock)
			{
			}
			if (_instanceData.error != null)
				throw _instanceData.error;
			return _instanceData;
		}
	}
}
