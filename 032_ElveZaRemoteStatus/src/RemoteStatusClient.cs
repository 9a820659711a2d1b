/*
 * Gives COM callers a client for a status server in another process. Each request reads protocol
 * and port from settings, registers a remoting channel once per process, gets a proxy to the
 * server and asks it for a buffer or remote AMT object. Results are wrapped in local forwarding
 * classes, and Client2 differs only by applying the brand when constructed.
 */
using System;
using System.Collections;
using System.Threading;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.InteropServices;

using ElveZa.RemoteStatus;
using ElveZa.Remote;

namespace ElveZa.RemoteStatus
{
	/// <summary>
	/// This class is a wrapper for IRemoteBuffer. It is used to pass the IRemoteBuffer between the remoting process and the main process. 
	/// Here the COM compliant methods are defined. As COM interoperability is prefered in remoting, these methods are  
	/// then called in the unmanaged code. 
	/// </summary>
	[Guid("8855B70D-416E-43cb-A5B7-992EBB3D1237"), ClassInterface(ClassInterfaceType.None)]
	public class RemoteBuffer: IRemoteBuffer
	{
		/// <summary>
		/// This is the remote buffer that every call is forwarded to; it is set once in the
		/// constructor and never replaced.
		/// </summary>
		private IRemoteBuffer _buffer;

		public RemoteBuffer (IRemoteBuffer buffer)
		{
			_buffer = buffer;
		}

		public void OnStatusDetail(string currentState, string statusDetail)
		{
			_buffer.OnStatusDetail(currentState, statusDetail);
		}

		public void OnSingleChannelStatusData(int channelIndex, float[] data)
		{
      		_buffer.OnSingleChannelStatusData(channelIndex, data);
		}

		public void OnChannelStatusData(object[] data)
		{
			_buffer.OnChannelStatusData(data);
		}
	}

	[Guid("795EDBAA-0F65-40ad-A849-85D74352902C"), ClassInterface(ClassInterfaceType.None)]
	public class Client: IRemoteStatusServer, IRemoteAMTServer
	{
		TcpChannel tcpChannel;
		HttpChannel httpChannel;
		/// <summary>
		/// This process-wide flag stays 0 until the first GetServer call claims it, and it is
		/// shared by all Client and Client2 instances.
		/// </summary>
		static int _channelRegistered = 0;

		public Client()
		{
		}

		private IRemoteStatusServer GetServer()
		{
			// Get the connection info form the configuration
			AcquitySettings settings = new AcquitySettings(false);
			
			string channelUri = Environment.MachineName;

			string protocol = settings.GetConfig("Remoting Protocol", "Tcp");
			int channelPort;

			// Register the channel if it isn't already registered
			if (Interlocked.CompareExchange(ref _channelRegistered, 1, 0) == 0)
			{
				IDictionary props = new Hashtable();
				props["name"] = "";

				// Any setting other than exactly "Http" selects TCP, including a lower-case
				// "http".
				if (protocol != "Http")
				{
					tcpChannel = new TcpChannel(props,
						new BinaryClientFormatterSinkProvider(),
						new BinaryServerFormatterSinkProvider());

					ChannelServices.RegisterChannel(tcpChannel, false);
				}
				else
				{
					httpChannel = new HttpChannel(props,
						new BinaryClientFormatterSinkProvider(),
						new BinaryServerFormatterSinkProvider());

					ChannelServices.RegisterChannel(httpChannel, false);
				}
			}

			channelPort = settings.GetConfig("Remoting Port", 1581);

			// Create an instance of the remote object
			string moniker = string.Format("{0}://{1}:{2}/"+CompanyBrand.ServerProcessName+".StatusServer", protocol, channelUri, channelPort.ToString());

			try
			{
							
				// GetObject only builds a proxy, so a server that is not running shows up as an
				// exception on the first method call rather than here.
				return (IRemoteStatusServer)Activator.GetObject(
					typeof (IRemoteStatusServer), 
					moniker);
			}
			catch (Exception)
			{
				// Do nothing, return null
			}

			return null;
		}

		/// <summary>
		/// Gets an instance of an IRemoteBuffer.
		/// </summary>
		/// <param name="channelNames">The names of the data channels to be sent (i.e. {"UV1", "TOF"})</param>
		/// <param name="resolutionsInMS">The resolution of each data channel in milliseconds (i.e. {100, 50})</param>
		/// <returns>An instance of the IRemoteBuffer interface</returns>
		public IRemoteBuffer GetBuffer(string instrumentName, bool enableInjectionMarks,
			string[] channelNames, string[] channelIds,
			int[] resolutionsInMS,
			string[] units)
		{
			IRemoteStatusServer server = GetServer();
			if (server != null)
			{
				IRemoteBuffer remoteBuffer = server.GetBuffer(instrumentName, enableInjectionMarks,
					channelNames, channelIds,
					resolutionsInMS,
					units);

				return new RemoteBuffer(remoteBuffer);
			}

			return null;
		}

		public IRemoteAMT GetRemoteAMT(string instrumentID)
		{
			IRemoteStatusServer server = GetServer();
			// When GetServer returns null, the as-cast also yields null and the method falls
			// through to return null.
			IRemoteAMTServer amtServer = server as IRemoteAMTServer;
			if (amtServer != null)
			{
				IRemoteAMT amtInterface = amtServer.GetRemoteAMT(instrumentID);
				if (amtInterface != null)
				{
					return new RemoteAMT(amtInterface);
				}
			}

			return null;
		}

	}

	[Guid("E18914E1-CDFF-42de-8EFC-20389AF8CD93"), ClassInterface(ClassInterfaceType.None)]
	public class Client2: Client
	{
		/// <summary>
		/// ApplyBrand runs after the empty base constructor and before this instance can reach
		/// GetServer.
		/// </summary>
		public Client2()
		{
			AcquitySettings.ApplyBrand();
		}
	}
}
