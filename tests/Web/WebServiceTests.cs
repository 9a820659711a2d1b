/*
 * Tests the web services end to end on a single live system. Each service call goes out over TCP
 * remoting to its back end, and the test then checks the instrument's own status and the XML page
 * the service builds. The one-time setup runs first: it installs every instrument's ICS resources
 * and writes the component list. It then creates and initializes a four-instrument system, points
 * Globals at that system, and publishes the back ends from the web host's config. Teardown
 * unregisters the channel that publishing added and resets the Globals statics. Device status
 * arrives after a command, so tests poll with WaitForStatus before reading a page.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Threading;
using System.Xml;
using ElveZa.Remote;
using NUnit.Framework;

// Under ServerFolders (namespace ElveZa.ServerTests): the server's data files and folders point at this machine.
namespace ElveZa.ServerTests.Web
{
	/// <summary>
	/// The web layer as the program joins it: the web services' classes call their back ends over remoting at
	/// Tcp://localhost:8584/<X>Com, published by the web host from its config file; the back ends reach the
	/// instruments of the console's system (Globals), here the server's system of a column manager, a PDA, a TUV
	/// and an ISM whose drivers run over the device stand-ins.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class WebServiceTests
	{
		/// <summary>
		/// Inside this class, System names this constant, not the namespace, so framework types are
		/// referred to through the using directives.
		/// </summary>
		const string System = "WebSystem", CM = "ACQ-CM#C08UPC003M", PDA = "ACQ-PDA#F08UPD003M", TUV = "W2489#W24U001M", ISM = "ACQ-ISM#I08UPI001M";
		/// <summary>
		/// The system every test commands; one test swaps a different system into Globals for a
		/// while and then puts this one back.
		/// </summary>
		IRemote system;
		/// <summary>
		/// Kept so teardown can unregister exactly the channel that publishing added, freeing its
		/// port for other fixtures.
		/// </summary>
		IChannel channel;

		/// <summary>
		/// Builds one instrument entry of the components file, in which the module and class names
		/// are the same.
		/// </summary>
		static string Driver(string type, string module)
		{
			return string.Format("<{0}><Server><Module>{1}</Module><Class>{1}</Class><Version>1.60.0.0</Version>" +
				"<PublicKeyToken>null</PublicKeyToken></Server></{0}>", type, module);
		}

		[OneTimeSetUp]
		public void PublishBackEnds()
		{
			// Calls each instrument fixture's setup directly, because these tests need all four
			// sets of resources whichever fixture ran before.
			new ElveZa.ColumnManagerTests.RemoteCMTests().InstallIcsResources();
			new ElveZa.PDATests.RemotePDATests().InstallIcsResources();
			new ElveZa.TUVTests.TUVSetUp().InstallIcsResources();
			new ElveZa.ISMTests.RemoteISMTests().InstallIcsResources();
			// Replace puts a Client element right after Server for the column manager and the TUV,
			// giving those two a form manager and tree order; the PDA and ISM entries have only a
			// Server part.
			ServerFolders.WriteComponents(Driver("ACQ-CM", "ElveZa.RemoteCM").Replace("</Server>", "</Server><Client><Module>ElveZa.ConsoleCM</Module>" +
				"<FormManager>ElveZa.CMFormManager</FormManager><TreeOrder>4</TreeOrder><Version>0.0.0.0</Version>" +
				"<PublicKeyToken>null</PublicKeyToken></Client>") + Driver("ACQ-PDA", "ElveZa.RemotePDA") +
				Driver("W2489", "ElveZa.RemoteTUV").Replace("</Server>", "</Server><Client><Module>ElveZa.ConsoleTUV</Module>" +
				"<FormManager>ElveZa.TUVFormManager</FormManager><TreeOrder>5</TreeOrder><Version>1.60.0.0</Version>" +
				"<PublicKeyToken>null</PublicKeyToken></Client>") + Driver("ACQ-ISM", "MisaFen.RemoteISM"));
			// Lists the four instruments by ID, so the back ends can find each one in this system.
			system = new RemoteInstr(System, "<TalrelorInstruments><Instrument><ID>" + CM + "</ID></Instrument><Instrument><ID>" + PDA +
				"</ID></Instrument><Instrument><ID>" + TUV + "</ID></Instrument><Instrument><ID>" + ISM + "</ID></Instrument></TalrelorInstruments>");
			// Initializing creates the system's drivers, and the status reads below depend on
			// them.
			system.RemoteSystem.InitializeSystem();
			// The console's connection to its system, as the web host's start makes it.
			Globals.s_IRemote = system;
			// The form list and the system configuration are reset before publishing, so that
			// state left by another fixture in the same process is not used.
			Globals.instrumentFormList = null;
			GlobalsField("systemConfigXml").SetValue(null, "");
			// Publish is expected to add its channel after those already registered, so the count
			// taken before it is the index of the new channel.
			int before = ChannelServices.RegisteredChannels.Length;
			WebHost.Publish(Path.Combine(TestContext.CurrentContext.TestDirectory, "ElveZa.WebHost.exe.config"));
			channel = ChannelServices.RegisteredChannels[before];
		}

		[OneTimeTearDown]
		public void Unpublish()
		{
			ChannelServices.UnregisterChannel(channel);
			Globals.instrumentFormList = null;
			Globals.s_IRemote = null;
			// Private statics are reset through reflection, because Globals exposes no setter for
			// them.
			GlobalsField("remoteSystemCreated").SetValue(null, false);
			GlobalsField("consoleArgs").SetValue(null, "");
		}

		static FieldInfo GlobalsField(string name)
		{
			// Returns null when no private static field has that name, and the SetValue calls
			// would then throw.
			return typeof(Globals).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
		}

		string Status(string instrument, string element)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(system.GetRemoteInterface(instrument).StatusXml);
			// Reads a direct child of the status root by name; the TUV's channel values are nested
			// one level deeper, which is why ChannelA exists.
			return doc.DocumentElement[element].InnerText;
		}

		/// <summary>
		/// Waits (up to 10 s) for the device's status to show the value: the device sends it after the command.
		/// </summary>
		void WaitForStatus(string instrument, string element, string value)
		{
			// Polls every 100 ms for up to 10 s, then asserts on a fresh read with the element
			// name as the message.
			for (int i = 0; i < 100 && Status(instrument, element) != value; i++)
				Thread.Sleep(100);
			Assert.AreEqual(value, Status(instrument, element), element);
		}

		static XmlNode Page(string xml)
		{
			Assert.That(xml, Is.Not.Null.And.Not.Empty);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			// A status page sits in the back end's outer element; a page's defaults are the page itself.
			return doc.SelectSingleNode("descendant-or-self::Page");
		}

		[Test]
		public void ColumnTemperatureSetReachesTheColumnManager()
		{
			new CMService().SetColumnTemp(System, 35f);
			WaitForStatus(CM, "ColumnTemperatureSetPoint", "35.0");
		}

		[Test]
		public void ColumnTemperatureOfZeroOrBelowTurnsTheHeaterOff()
		{
			new CMService().SetColumnTemp(System, 40f);
			WaitForStatus(CM, "ColumnTemperatureSetPoint", "40.0");
			// A setpoint of zero or less is not sent as a temperature; it turns the heater off.
			new CMService().SetColumnTemp(System, -5f);
			WaitForStatus(CM, "ColumnTemperatureState", "Off");
		}

		[Test]
		public void ValvePositionSetMovesTheColumnValve()
		{
			new CMService().SetValvePosition(System, 2);
			WaitForStatus(CM, "ValveCurrentPosition", "Column 2");
		}

		[Test]
		public void CMStatusPageShowsTheValveAndTemperatureTheServiceSet()
		{
			CMService service = new CMService();
			service.SetColumnTemp(System, 45f);
			service.SetValvePosition(System, 2);
			WaitForStatus(CM, "ValveCurrentPosition", "Column 2");
			WaitForStatus(CM, "ColumnTemperatureSetPoint", "45.0");
			XmlNode page = Page(service.GetControlStatusXml(System));
			Assert.AreEqual("CMControl", page["Name"].InnerText);
			// Valve position 2 appears on the page as selection 1.
			Assert.AreEqual("1", page["ControlsState"]["csl_ValveStatus"]["Selection"].InnerText);
			Assert.AreEqual("true", page["ControlsState"]["csl_ValveStatus"]["Visible"].InnerText);
			Assert.AreEqual("45.0", page["ControlsState"]["cwl_TempSetPoint"]["Text"].InnerText);
			Assert.AreEqual("false", page["GeneralStatus"]["Offline"].InnerText);
			Assert.AreEqual("false", page["ControlsState"]["crl_State"]["Error"].InnerText);
		}

		[Test]
		public void TemperatureLimitsOfThePageComeFromTheColumnManager()
		{
			XmlNode page = Page(new CMService().GetPageControlDefaultsXml(System, "CMControl"));
			XmlNode setPoint = page["ControlsDefaults"]["cwl_TempSetPoint"];
			// The stand-in's configuration: 4.0 to 90.0 degrees.
			Assert.AreEqual("4", setPoint["Minimum"].InnerText);
			Assert.AreEqual("90", setPoint["Maximum"].InnerText);
			// An unknown page name gives an empty string, not an error.
			Assert.AreEqual("", new CMService().GetPageControlDefaultsXml(System, "NoSuchPage"));
		}

		[Test]
		public void LampSwitchedOffReachesThePDA()
		{
			new PDAService().LampOn(System, true);
			WaitForStatus(PDA, "LampOn", "true");
			new PDAService().LampOn(System, false);
			WaitForStatus(PDA, "LampOn", "false");
			XmlNode page = Page(new PDAService().GetControlStatusXml(System));
			Assert.AreEqual("PDAControl", page["Name"].InnerText);
			Assert.AreEqual("False", page["GeneralStatus"]["LampOn"].InnerText);
			Assert.AreEqual("Off", page["ControlsState"]["lsc_Lamp"]["Selection"].InnerText);
		}

		[Test]
		public void TUVStatusPageShowsTheLampTheServiceSwitched()
		{
			TUVService service = new TUVService();
			service.LampOn(System, false);
			// The lamp text comes from the ICS enumeration, so the expected values match the
			// installed resource file.
			WaitForStatus(TUV, "Lamp", TUVLampText(false));
			XmlNode page = Page(service.GetControlStatusXml(System));
			Assert.AreEqual("TUVControl", page["Name"].InnerText);
			Assert.AreEqual("False", page["GeneralStatus"]["LampOn"].InnerText);
			Assert.AreEqual("false", page["GeneralStatus"]["Offline"].InnerText);
			// With the lamp off, the absorbance field shows the lamp's state and hides its units.
			Assert.AreEqual(TUVLampText(false), page["ControlsState"]["cwl_ChannelAAbsorbance"]["Text"].InnerText);
			Assert.AreEqual("false", page["ControlsState"]["cl_ChannelAAbsUnits"]["Visible"].InnerText);

			service.LampOn(System, true);
			WaitForStatus(TUV, "Lamp", TUVLampText(true));
			page = Page(service.GetControlStatusXml(System));
			Assert.AreEqual("True", page["GeneralStatus"]["LampOn"].InnerText);
			Assert.AreEqual(ChannelA("Absorbance"), page["ControlsState"]["cwl_ChannelAAbsorbance"]["Text"].InnerText);
		}

		[Test]
		public void CommandsAreRefusedWhileAnotherClientHoldsTheInstrument()
		{
			TUVService service = new TUVService();
			service.LampOn(System, false);
			WaitForStatus(TUV, "Lamp", TUVLampText(false));
			// Takes the instrument directly, outside the web service, to act as a second client
			// holding it.
			IInstrumentBase tuv = system.GetRemoteInterface(TUV);
			sbyte granted;
			tuv.RequestExclusive(out granted);
			try
			{
				Assert.AreEqual(1, granted);
				service.LampOn(System, true);
				// A refused command changes no status, so there is nothing to poll; a fixed wait
				// gives a wrongly accepted command time to show.
				Thread.Sleep(1000);
				Assert.AreEqual(TUVLampText(false), Status(TUV, "Lamp"));
				Assert.AreEqual("true", Page(service.GetControlStatusXml(System))["GeneralStatus"]["Exclusive"].InnerText);
			}
			finally
			{
				// Releasing in finally keeps a failed assert from leaving the TUV held, which
				// would make later tests' commands be refused.
				tuv.ReleaseExclusive();
			}
			service.LampOn(System, true);
			WaitForStatus(TUV, "Lamp", TUVLampText(true));
		}

		[Test]
		public void WavelengthSetShowsOnTheTUVStatusPage()
		{
			TUVService service = new TUVService();
			service.SetAWaveLength(System, 280f);
			// Waits for the wavelength without asserting, because the check that matters is the
			// one made on the page below.
			for (int i = 0; i < 100 && ChannelA("Wavelength") != "280"; i++)
				Thread.Sleep(100);
			XmlNode page = Page(service.GetControlStatusXml(System));
			Assert.AreEqual("280", page["ControlsState"]["cwl_ChannelAWave"]["Text"].InnerText);
		}

		/// <summary>
		/// The ISM's back end has no web service: it is reached over remoting as the services reach theirs.
		/// </summary>
		[Test]
		public void FlowSetThroughTheISMBackEndShowsOnItsStatusPage()
		{
			// Activator.GetObject only builds a proxy to the URL; the first call on it is what
			// reaches the back end.
			MisaFen.ISMCom com = (MisaFen.ISMCom)Activator.GetObject(typeof(MisaFen.ISMCom), "Tcp://localhost:8584/ISMCom");
			com.SetFlowParameters(System, 0.5f, 100f, 0f, 0f, 0f);
			WaitForStatus(ISM, "Flow", "0.500");
			XmlNode page = Page(com.GetControlStatusXml(System));
			Assert.AreEqual("ISMControl", page["Name"].InnerText);
			Assert.AreEqual("0.500", page["ControlsState"]["cwl_FlowStatus"]["Text"].InnerText);
			Assert.AreEqual("Green", page["ControlsState"]["lsc_Flow"]["Selection"].InnerText);
			com.StopPump(System);
			WaitForStatus(ISM, "Flow", "0.000");
		}

		[Test]
		public void ASystemWithoutTheInstrumentGivesAnOfflinePage()
		{
			// A system with no instruments, used to check how a page looks when the instrument is
			// missing.
			IRemote empty = new RemoteInstr("WebSystemEmpty", "<TalrelorInstruments></TalrelorInstruments>");
			empty.RemoteSystem.InitializeSystem();
			Globals.s_IRemote = empty;
			try
			{
				XmlNode page = Page(new TUVService().GetControlStatusXml("WebSystemEmpty"));
				Assert.AreEqual("true", page["GeneralStatus"]["Offline"].InnerText);
				Assert.AreEqual("Not connected", page["GeneralStatus"]["StatusMessage"].InnerText);
				Assert.AreEqual("Off", page["ControlsState"]["lsc_Lamp"]["Selection"].InnerText);
			}
			finally
			{
				// Restores the shared system even if an assert fails, because the other tests read
				// Globals.s_IRemote.
				Globals.s_IRemote = system;
			}
		}

		string ChannelA(string element)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(system.GetRemoteInterface(TUV).StatusXml);
			return doc.DocumentElement["ChannelA"][element].InnerText;
		}

		static string TUVLampText(bool on)
		{
			// The enumeration names for lamp on and lamp off are looked up in the W2489 resources
			// installed during setup.
			return AcquityResources.GetICSEnumeration("W2489", "tLampState", on ? "LampOn_3" : "LampOff_0");
		}
	}
}
