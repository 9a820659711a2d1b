/*
 * Shows that a client connection finds the broker at the remoting port named in the console's
 * config file. The test publishes a TestBroker on a TCP channel at a free loopback port and writes
 * that port into the config file. It then calls Connection with a machine and system string and
 * checks that the system name reached the broker. The finally block removes the channel and the
 * broker, and restores the config file or deletes it if there was none.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using ElveZa.Remote;
using NUnit.Framework;

namespace ElveZa.CommonFormsTests
{
	[TestFixture]
	public class ConnectionTests
	{
		/// <summary>
		/// Test double for the server's broker: it records the system asked for and has none to give.
		/// </summary>
		public class TestBroker : MarshalByRefObject, IBroker
		{
			/// <summary>
			/// Static so the test can read it after a call arrives over the channel; it is set to
			/// null before each call.
			/// </summary>
			public static string AskedSystem;
			public IRemote CreateRemoteSystem(string systemName, string systemConfigXml) { AskedSystem = systemName; return null; }
			public IConfigurationManager ConfigurationManager { get { return null; } }
			public string GetEthernetInstrumentXml() { return ""; }
		}

		[Test]
		public void BrokerIsReachedAtThePortTheConsoleConfigNames()
		{
			// Port 0 lets the operating system pick a free port; the listener is stopped straight
			// away so the channel can bind it.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			string config = Path.Combine(CommonFormsSetup.Bin, CompanyBrand.ClientProcessName + ".exe.config");
			// null records that no config file existed, so cleanup deletes the file rather than
			// rewriting it.
			string saved = File.Exists(config) ? File.ReadAllText(config) : null;
			IDictionary props = new Hashtable();
			props["name"] = "CommonFormsTestServer";
			props["port"] = port;
			// The Full filter level lifts the binary formatter's Low restrictions on what calls to
			// the published object may carry. The name keeps this channel distinct from others
			// registered in the process.
			TcpChannel server = new TcpChannel(props, null, new BinaryServerFormatterSinkProvider { TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full });
			ChannelServices.RegisterChannel(server, false);
			TestBroker broker = new TestBroker();
			try
			{
				File.WriteAllText(config, "<configuration><appSettings><add key=\"Remoting Port\" value=\"" + port + "\" /></appSettings></configuration>");
				RemotingServices.Marshal(broker, CompanyBrand.ServerProcessName + ".Broker");
				TestBroker.AskedSystem = null;

				IRemote remote = new Connection().CreateRemoteSystem("Machine=127.0.0.1 System=\"Bench System\"");

				Assert.AreEqual("Bench System", TestBroker.AskedSystem, "the broker at tcp://127.0.0.1:<configured port>/" + CompanyBrand.ServerProcessName + ".Broker was called");
				Assert.IsNull(remote, "a broker with no system gives no remote");
			}
			finally
			{
				ChannelServices.UnregisterChannel(server);
				RemotingServices.Disconnect(broker);
				if (saved != null) File.WriteAllText(config, saved); else File.Delete(config);
			}
		}
	}
}
