using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using Talrelor.WPC.IRemote;

namespace ElveZa.ServerTests.WPC
{
	/// <summary>
	/// The WPC console plug-in as the console loads it: the server in this process creates the WPC driver over
	/// the pump system's stand-in from ConsoleComponents.xml and the instrument configuration, the console's
	/// loader (Globals.GetFormManager) loads ElveZa.ConsoleWPC from the same file and initializes its form manager,
	/// whose control panel shows the pump modules' status.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class ConsoleWPCTests
	{
		Form window;

		[OneTimeSetUp]
		public void StartServer()
		{
			RemoteWPCTests.InstallWPC();
			ServerFolders.WriteComponents("<WPC><Server><Module>ElveZa.RemoteWPC</Module><Class>ElveZa.RemoteWPC</Class>" +
				"<Version>0.0.0.0</Version><PublicKeyToken>null</PublicKeyToken></Server><Client><Module>ElveZa.ConsoleWPC</Module>" +
				"<FormManager>ElveZa.WPCFormManager</FormManager><TreeOrder>6</TreeOrder><Version>0.0.0.0</Version>" +
				"<PublicKeyToken>null</PublicKeyToken></Client></WPC>");
			File.WriteAllText(ServerFolders.InstrumentConfigFile, "<InstrumentConfiguration Standalone=\"Yes\">" +
				"<WPC SerialNumber=\"W08WPC001M\" Use=\"True\" ReadOnly=\"false\" /></InstrumentConfiguration>");
			// As in a freshly started server: no system of the configuration manager's instruments yet.
			while (SystemCollection.Instance.Items["ConfigurationManager"] != null)
				SystemCollection.Instance.ReleaseSystem("ConfigurationManager");
			Remote.IRemote system = new Broker().CreateRemoteSystem("WPCSystem", "");
			system.RemoteSystem.InitializeSystem();
			Globals.s_IRemote = system;
			Globals.instrumentFormList = null;
			// As in a console process that has not read its system's configuration yet (it reads it once).
			typeof(Globals).GetField("systemConfigXml", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, "");
			window = new Form();
		}

		[OneTimeTearDown]
		public void StopConsole()
		{
			Globals.instrumentFormList = null;
			Globals.s_IRemote = null;
			window.Dispose();
		}

		/// <summary>
		/// Waits (up to 10 s, handling the window's messages) for the condition.
		/// </summary>
		static void WaitFor(Func<bool> condition)
		{
			for (int i = 0; i < 100 && !condition(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(100);
			}
			Assert.IsTrue(condition());
		}

		[Test]
		public void TheControlPanelShowsThePumpFlowSetThroughTheDriver()
		{
			WPCFormManager manager = Globals.GetFormManager("WPC") as WPCFormManager;
			Assert.That(manager, Is.Not.Null);
			Assert.That(manager.Instrument, Is.InstanceOf<IRemoteWPC>());
			Assert.AreEqual("WPC", manager.Instrument.ProductName);
			WPCControlPanel panel = (WPCControlPanel)manager.ControlPanel;
			window.Controls.Add(panel);
			window.Show();
			Control name = panel.Controls["name1"], values = panel.Controls["field1"];
			WaitFor(() => name.Text == "Binary Pump-1" && values.Text.StartsWith("0.000000 psi"));
			((IRemoteWPC)manager.Instrument).FlowRate(true);
			WaitFor(() => values.Text.StartsWith("1500.000000 psi"));
			((IRemoteWPC)manager.Instrument).StopPump();
			WaitFor(() => values.Text.StartsWith("0.000000 psi"));
			// The fluidic organizer's valves in the next row (the pump of another kind has none).
			Assert.AreEqual("Fluidic Organizer", panel.Controls["name2"].Text);
			StringAssert.StartsWith("V1 1", panel.Controls["field2"].Text);
		}

		[Test]
		public void APanelMadeBeforeTheConnectionShowsThePumpsOnceConnected()
		{
			Remote.IRemote system = Globals.s_IRemote;
			WPCControlPanel panel;
			// A host makes the panel first, then connects it.
			Globals.s_IRemote = null;
			try
			{
				panel = new WPCControlPanel();
			}
			finally
			{
				Globals.s_IRemote = system;
			}
			using (panel)
			{
				Assert.IsTrue(panel.ConnectToServer(""));
				window.Controls.Add(panel);
				window.Show();
				WaitFor(() => panel.Controls["name1"].Text == "Binary Pump-1");
			}
		}
	}
}
