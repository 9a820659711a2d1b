/*
 * Checks that the status client finds a status server published the way the instrument server
 * publishes its own, and that calls on the returned buffer travel back to the server. The test
 * opens a TCP remoting channel on port 1581 and marshals a recording StatusServer under the
 * process name plus ".StatusServer". Client.GetBuffer must resolve that name, and the buffer it
 * returns stays a remote reference. The channel and object are released in finally, so the port is
 * free again even when an assertion fails.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using ElveZa.RemoteStatus;
using NUnit.Framework;

namespace ElveZa.RemoteStatusTests
{
	/// <summary>
	/// The status client reaches a status server published as the instrument server publishes its own:
	/// "<ServerProcessName>.StatusServer" on the server's default port, 1581.
	/// </summary>
	[TestFixture]
	public class RemoteStatusClientTests
	{
		/// <summary>
		/// Records the instrument name it was asked for and always returns its one Buffer, so the
		/// test can inspect what reached it.
		/// </summary>
		private class StatusServer : MarshalByRefObject, IRemoteStatusServer
		{
			public string Instrument;
			public Buffer Last = new Buffer();

			public IRemoteBuffer GetBuffer(string instrumentName, bool enableInjectionMarks, string[] channelNames,
				string[] channelIds, int[] resolutionsInMS, string[] units)
			{
				Instrument = instrumentName;
				return Last;
			}
		}

		private class Buffer : MarshalByRefObject, IRemoteBuffer
		{
			public float[] Data;
			public void OnStatusDetail(string currentState, string statusDetail) { }
			/// <summary>
			/// Keeps only the last array received; the channel index is ignored.
			/// </summary>
			public void OnSingleChannelStatusData(int channelIndex, float[] data) { Data = data; }
			public void OnChannelStatusData(object[] data) { }
		}

		[Test]
		public void GetBufferReachesTheServerOnItsDefaultPort()
		{
			IDictionary props = new Hashtable();
			props["name"] = "StatusServerTest";
			props["port"] = 1581;
			// As the server publishes: TypeFilterLevel Full.
			BinaryServerFormatterSinkProvider sink = new BinaryServerFormatterSinkProvider();
			sink.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
			TcpChannel channel = new TcpChannel(props, null, sink);
			ChannelServices.RegisterChannel(channel, false);
			StatusServer server = new StatusServer();
			// Published under the same URI the client builds from the process name.
			RemotingServices.Marshal(server, CompanyBrand.ServerProcessName + ".StatusServer");
			try
			{
				IRemoteBuffer buffer = new Client().GetBuffer("PDA", false, new string[] { "UV" }, new string[] { "UV" },
					new int[] { 100 }, new string[] { "AU" });
				// Buffer derives from MarshalByRefObject, so this call runs on the server's own
				// Buffer; that is why server.Last.Data holds 1.5 afterwards.
				buffer.OnSingleChannelStatusData(0, new float[] { 1.5f });

				Assert.AreEqual("PDA", server.Instrument);
				Assert.AreEqual(new float[] { 1.5f }, server.Last.Data);
			}
			finally
			{
				RemotingServices.Disconnect(server);
				ChannelServices.UnregisterChannel(channel);
			}
		}
	}
}
