using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Collections;
using System.Runtime.Remoting.Channels.Tcp;
using System.Security.Principal;

namespace DraneNia.Core
{
	public class IPCHelper
	{
		/// <summary>
		/// Combined with the application's startup folder when a runtime is launched; launching
		/// throws while it is empty.
		/// </summary>
		public static String RuntimeExecutable = "";

		public const bool SpotlightUseRemoting = true;
		public const bool UseRemoting = true;

		public const bool ShowConsole = false;

		/// <summary>
		/// Total milliseconds GetRemoteObject spends in 50 ms retry sleeps before it gives up.
		/// </summary>
		private const int timeout = 60000; // 60s

		public static void CreateServer(String ipcChannel, String ipcObject, Type ipcObjType)
		{
			if (ChannelServices.GetChannel(ipcChannel) == null)
			{
				BinaryServerFormatterSinkProvider serverProv = new BinaryServerFormatterSinkProvider();				
				// At the Full filter level the server can deserialize object references and
				// delegates sent by clients; the Low level rejects them.
				serverProv.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;

				Hashtable t = new Hashtable();
				t["name"] = ipcChannel;
				t["portName"] = ipcChannel;
				using (WindowsIdentity currentUser = WindowsIdentity.GetCurrent())
				{
					// Only the current Windows account may connect to the pipe.
					t["authorizedGroup"] = currentUser.Name;
				}
								
				IpcChannel serverChannel = new IpcChannel(t, null, serverProv);
				ChannelServices.RegisterChannel(serverChannel, false);
				// The service is registered once per URI, even when several channels are created.
				if (RemotingServices.GetServerTypeForUri(ipcObject) == null)
					RemotingConfiguration.RegisterWellKnownServiceType(ipcObjType, ipcObject, WellKnownObjectMode.Singleton);
			}
		}

		public static object CreateRemoteInstanceAndWait(String ipcChannel, String ipcObject, Type ipcObjType)
		{
			CreateRemoteInstance(ipcChannel, ipcObject, ipcObjType);
			return GetRemoteObject(ipcChannel, ipcObject, ipcObjType);
		}

		public static void CreateRemoteInstance(String ipcChannel, String ipcObject, Type ipcObjType)
		{
			if (ChannelServices.GetChannel(ipcChannel) == null)
			{
				BinaryClientFormatterSinkProvider prov = new BinaryClientFormatterSinkProvider();

				IpcClientChannel clientChannel = new IpcClientChannel(ipcChannel, prov);				
				
				ChannelServices.RegisterChannel(clientChannel, false);

				// The type is mapped only once; a later registration for the same type is skipped.
				if (RemotingConfiguration.IsWellKnownClientType(ipcObjType) == null)
					RemotingConfiguration.RegisterWellKnownClientType(ipcObjType, "ipc://" + ipcChannel + "/" + ipcObject);			
			}
		}

		public static object GetRemoteObject(String ipcChannel, String ipcObject, Type ipcObjType)
		{
			object Obj;
			int time = 0;
			// This first one-second wait gives the server process time to create its channel and
			// does not count toward the timeout.
			System.Threading.Thread.Sleep(1000);
			Exception err = null;
			while (time < timeout)
			{
				try
				{
					Obj = Activator.GetObject(ipcObjType, "ipc://" + ipcChannel + "/" + ipcObject);
					// Activator.GetObject only builds a proxy and does not contact the server;
					// this call forces a round trip, so an unreachable server throws here.
					Obj.ToString();
					return Obj;
				}
				catch (Exception ex)
				{
					err = ex;
					System.Threading.Thread.Sleep(50);
					time += 50;
				}
			}
			// Rethrows the last connection error so the caller sees why the final attempt failed.
			throw err;
		}

		public static void UnregisterChannel(String ipcChannel)
		{
			IChannel ichannel = null;
			if ((ichannel = ChannelServices.GetChannel(ipcChannel)) != null)
			{
				try
				{
					ChannelServices.UnregisterChannel(ichannel);
				}
				catch (System.Threading.ThreadAbortException)
				{
					// Mono stops a server channel by aborting the threads serving it, this one too when
					// the call came in on it; the call goes on and answers.
					System.Threading.Thread.ResetAbort();
				}
			}
		}
	}
}
