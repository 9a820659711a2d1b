/*
 * Publishes a broker on a free TCP port and writes that port into the console's config file. It
 * copies in a components file, then lets the control panel connect, show the detector and send an
 * autozero. The config file, the components file, the channels and Globals.Remote are process-wide
 * or on disk, so the finally block puts every one of them back.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;
using ElveZa.CommonFormsTests;
using NUnit.Framework;

namespace ElveZa.ELSDTests
{
	/// <summary>
	/// The ELSD control panel as the console's panel view shows it: it connects to the server's broker (published
	/// here over TCP at the port the console's config names), which builds the system named on the console's command
	/// line from the installation's components file and creates the ELSD's driver over the device stand-in.
	/// </summary>
	[TestFixture]
	public class ELSDControlPanelTests
	{
		[Test]
		public void ControlPanelConnectsThroughTheBrokerShowsTheDetectorAndSendsAutozero()
		{
			// Binding port 0 makes the system pick a free port, which is freed again for the
			// server channel to take.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string config = Path.Combine(AcquitySettings.BinDirectory, CompanyBrand.ClientProcessName + ".exe.config");
			// Null records that the file did not exist, so the finally block deletes it and does
			// not restore it.
			string savedConfig = File.Exists(config) ? File.ReadAllText(config) : null;
			string components = AcquitySettings.AcquityComponentsFile;
			byte[] savedComponents = File.Exists(components) ? File.ReadAllBytes(components) : null;
			IDictionary props = new Hashtable();
			props["name"] = "ElsdTestServer";
			props["port"] = port;
			// The Full filter level lets remoting calls carry the types that the default Low level
			// rejects, such as object references passed to the server.
			TcpChannel server = new TcpChannel(props, null, new BinaryServerFormatterSinkProvider { TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full });
			ChannelServices.RegisterChannel(server, false);
			Remote.IRemote savedRemote = Globals.Remote;
			Broker broker = new Broker();
			try
			{
				// The panel reads the port for its connection from this file, so it must be
				// written before the panel connects.
				File.WriteAllText(config, "<configuration><appSettings><add key=\"Remoting Port\" value=\"" + port + "\" /></appSettings></configuration>");
				File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "ConsoleComponents.xml"), components, true);
				// A W2424: the plug-in serves it besides the ACQ-ELSD its identity names.
				string id = "W2424#P" + RemoteELSDTests.Run;
				// The broker is published under the server process name plus ".Broker", the URI
				// the panel connects to.
				RemotingServices.Marshal(broker, CompanyBrand.ServerProcessName + ".Broker");
				RemoteELSDTests.InstallIcsFile();

				using (Form host = new Form())
				{
					ELSDControlPanel panel = new ELSDControlPanel(id);
					host.Controls.Add(panel);
					host.Show();
					// The connection string names the machine, the system and the one instrument,
					// numbered 1, whose id the panel was created with.
					Assert.IsTrue(panel.ConnectToServer("Machine=127.0.0.1 System=ElsdBench 1=" + id), "the panel reaches the ELSD's driver");
					Assert.IsTrue(FormTesting.PumpUntil(() => Number(panel, "gain") == 1f), "the panel shows the detector's gain");
					Assert.IsTrue(FormTesting.PumpUntil(() => Number(panel, "signal") > 0.5f), "the panel shows the signal");
					Assert.IsTrue(panel.Autozero());
					// After the autozero, the signal shown must fall from above 0.5 to within 0.2
					// of zero.
					Assert.IsTrue(FormTesting.PumpUntil(() => Math.Abs(Number(panel, "signal")) < 0.2f), "the zeroed signal comes back to the panel");
				}
			}
			finally
			{
				Globals.Remote = savedRemote;
				// The system name the connection set is cleared so that later tests start with
				// none.
				AcquitySettings.SetSystemName(null);
				RemotingServices.Disconnect(broker);
				// The server channel and any channel with an empty name are unregistered, so no
				// channel stays registered for the tests that follow.
				foreach (IChannel channel in ChannelServices.RegisteredChannels)
					if (channel == server || channel.ChannelName == "")
						ChannelServices.UnregisterChannel(channel);
				if (savedConfig != null) File.WriteAllText(config, savedConfig); else File.Delete(config);
				if (savedComponents != null) File.WriteAllBytes(components, savedComponents); else File.Delete(components);
			}
		}

		/// <summary>
		/// Parses a control's text with the current culture; text that does not parse gives NaN, so
		/// a wait that compares with it stays false.
		/// </summary>
		static float Number(Control owner, string field)
		{
			float value;
			return float.TryParse(FormTesting.Field<Control>(owner, field).Text, System.Globalization.NumberStyles.Float,
				System.Globalization.CultureInfo.CurrentCulture, out value) ? value : float.NaN;
		}
	}
}
