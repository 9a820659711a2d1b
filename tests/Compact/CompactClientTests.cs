extern alias CompactCM;
extern alias CompactPDA;
extern alias CompactTUV;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ElveZa.CompactUtilities;
using ElveZa.Remote;
using NUnit.Framework;

namespace ElveZa.ServerTests.Compact
{
	/// <summary>
	/// The compact clients (019 CM, 052 PDA, 053 TUV) as their host joins them: each instrument interface builds its
	/// SOAP proxy and page, pointed at the web services that the xsp4 stand-in serves here (ICSWebServices, over
	/// HTTP on 127.0.0.1); the services reach their back ends and the server's system (published in this
	/// process on Tcp://localhost:8584). The pages poll their status as on the device.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class CompactClientTests
	{
		const string System = "CompactSystem";
		Process xsp;
		string address;
		readonly global::System.Collections.Generic.List<InstrumentPageInterface> shown = new global::System.Collections.Generic.List<InstrumentPageInterface>();

		// Serial numbers of their own: the families keep per-instrument state by name across systems.
		const string CM = "ACQ-CM#C08UPC013M", PDA = "ACQ-PDA#F08UPD013M", TUV = "W2489#W24U011M";
		IRemote system;
		IChannel channel;
		readonly global::System.Collections.Generic.List<MarshalByRefObject> backEnds = new global::System.Collections.Generic.List<MarshalByRefObject>();

		static string Driver(string type, string module, string client)
		{
			return string.Format("<{0}><Server><Module>{1}</Module><Class>{1}</Class><Version>1.60.0.0</Version>" +
				"<PublicKeyToken>null</PublicKeyToken></Server>{2}</{0}>", type, module, client);
		}

		/// <summary>
		/// The server's system of a column manager, a PDA and a TUV over the device stand-ins, as the web host's start
		/// connects the console's Globals to it, and the back ends on Tcp://localhost:8584 as the web host publishes
		/// them (here as objects this fixture can withdraw again; the web tests' published types, once there, serve).
		/// </summary>
		[OneTimeSetUp]
		public void StartWebServices()
		{
			new ElveZa.ColumnManagerTests.RemoteCMTests().InstallIcsResources();
			new ElveZa.PDATests.RemotePDATests().InstallIcsResources();
			new ElveZa.TUVTests.TUVSetUp().InstallIcsResources();
			ServerFolders.WriteComponents(Driver("ACQ-CM", "ElveZa.RemoteCM", "<Client><Module>ElveZa.ConsoleCM</Module>" +
				"<FormManager>ElveZa.CMFormManager</FormManager><TreeOrder>4</TreeOrder><Version>0.0.0.0</Version>" +
				"<PublicKeyToken>null</PublicKeyToken></Client>") + Driver("ACQ-PDA", "ElveZa.RemotePDA", "") +
				Driver("W2489", "ElveZa.RemoteTUV", "<Client><Module>ElveZa.ConsoleTUV</Module>" +
				"<FormManager>ElveZa.TUVFormManager</FormManager><TreeOrder>5</TreeOrder><Version>1.60.0.0</Version>" +
				"<PublicKeyToken>null</PublicKeyToken></Client>") +
				// The components the web tests' system has too (the server reads them once).
				Driver("ACQ-ISM", "MisaFen.RemoteISM", ""));
			system = new RemoteInstr(System, "<TalrelorInstruments><Instrument><ID>" + CM + "</ID></Instrument><Instrument><ID>" + PDA +
				"</ID></Instrument><Instrument><ID>" + TUV + "</ID></Instrument></TalrelorInstruments>");
			system.RemoteSystem.InitializeSystem();
			Globals.s_IRemote = system;
			Globals.instrumentFormList = null;
			GlobalsField("systemConfigXml").SetValue(null, "");
			bool published = false;
			foreach (WellKnownServiceTypeEntry entry in RemotingConfiguration.GetRegisteredWellKnownServiceTypes())
				published |= entry.ObjectUri == "CMCom";
			if (!published)
			{
				backEnds.Add(new CMCom());
				backEnds.Add(new PDACom());
				backEnds.Add(new TUVCom());
				foreach (MarshalByRefObject backEnd in backEnds)
					RemotingServices.Marshal(backEnd, backEnd.GetType().Name);
			}
			global::System.Collections.Hashtable properties = new global::System.Collections.Hashtable();
			properties["port"] = 8584;
			BinaryServerFormatterSinkProvider formatter = new BinaryServerFormatterSinkProvider();
			formatter.TypeFilterLevel = global::System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
			channel = new TcpChannel(properties, null, formatter);
			ChannelServices.RegisterChannel(channel, false);

			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			address = "127.0.0.1:" + port;
			// The web application's folder (its bin is the build's bin), found above the tests' folder.
			string services = TestContext.CurrentContext.TestDirectory;
			while (!Directory.Exists(Path.Combine(services, "000_WebHost", "ICSWebServices")))
				services = Path.GetDirectoryName(services);
			services = Path.Combine(services, "000_WebHost", "ICSWebServices");
			ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" --address 127.0.0.1 --port {1} --root . --applications /ICSWebServices:.",
				Path.Combine(services, "bin", "xsp4.exe"), port));
			start.WorkingDirectory = services;
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			xsp = Process.Start(start);
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			xsp.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
			xsp.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
			xsp.BeginOutputReadLine();
			xsp.BeginErrorReadLine();
			InstrumentPageInterface.TheSystemName = System;
			// The first request compiles the service page.
			for (int i = 0; i < 120; i++)
			{
				try
				{
					using (WebClient client = new WebClient())
						client.DownloadString("http://" + address + "/ICSWebServices/ACQ-CM.asmx?WSDL");
					return;
				}
				catch (WebException e)
				{
					lock (output) output.AppendLine(e.Message);
					Thread.Sleep(500);
				}
			}
			Assert.Fail("the web services did not start: " + (xsp.HasExited ? "exit " + xsp.ExitCode + " " : "") + output.ToString(0, Math.Min(3000, output.Length)));
		}

		[OneTimeTearDown]
		public void StopWebServices()
		{
			if (xsp != null && !xsp.HasExited)
			{
				xsp.Kill();
				xsp.WaitForExit(10000);
			}
			foreach (MarshalByRefObject backEnd in backEnds)
				RemotingServices.Disconnect(backEnd);
			ChannelServices.UnregisterChannel(channel);
			Globals.instrumentFormList = null;
			Globals.s_IRemote = null;
			GlobalsField("remoteSystemCreated").SetValue(null, false);
			GlobalsField("consoleArgs").SetValue(null, "");
		}

		static global::System.Reflection.FieldInfo GlobalsField(string name)
		{
			return typeof(Globals).GetField(name, global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Static);
		}

		/// <summary>
		/// The pages stop polling.
		/// </summary>
		[TearDown]
		public void ClosePages()
		{
			foreach (InstrumentPageInterface instrument in shown)
				instrument.PageControlInstance.Dispose();
			shown.Clear();
		}

		/// <summary>
		/// Shows the page (its window starts its polling) and pumps its messages until the condition holds (up to 20 s).
		/// </summary>
		void Until(InstrumentPageInterface instrument, Func<bool> condition, string what)
		{
			if (!shown.Contains(instrument))
				shown.Add(instrument);
			instrument.PageControlInstance.CreateControl();
			for (int i = 0; i < 200 && !Holds(condition); i++)
			{
				Application.DoEvents();
				Thread.Sleep(100);
			}
			Assert.IsTrue(condition(), what);
		}

		static bool Holds(Func<bool> condition)
		{
			try
			{
				return condition();
			}
			catch (XmlException)
			{
				// A status the back end could not build ("") while the instrument was busy.
				return false;
			}
		}

		static T Find<T>(InstrumentPageInterface instrument, string name) where T : Control
		{
			return (T)instrument.PageControlInstance.Controls.Find(name, true)[0];
		}

		static string State(string statusXml, string control, string property)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(statusXml);
			return doc.DocumentElement["Page"]["ControlsState"][control][property].InnerText;
		}

		static BaseMenuItem Item(InstrumentPageInterface instrument, string text)
		{
			instrument.MainMenuItem.PerformClick();
			return instrument.MainMenuItem.MenuItems.Find(item => item.Text == text);
		}

		[Test]
		public void CMPageTakesItsLimitsFromTheColumnManagerAndSendsTheSetPoint()
		{
			var cm = new CompactCM::ElveZa.CMInterface(address);
			ControllerWritableLabel setPoint = Find<ControllerWritableLabel>(cm, "cwl_TempSetPoint");
			// The page's defaults come from the instrument: its lowest column temperature (4), not the designer's 10.
			Until(cm, () => setPoint.Minimum == 4 && setPoint.Maximum == 90, "limits read");

			Item(cm, "Parameter Entry").PerformSelect();
			Assert.IsTrue(cm.PageControlInstance.Editing);
			Assert.IsFalse(setPoint.SetUserValue("95"), "above the limit");
			Assert.IsTrue(setPoint.SetUserValue("42"));
			Until(cm, () => State(CompactCM::ElveZa.CoreCMInterface.InstrumentControl.GetControlStatusXml(System), "cwl_TempSetPoint", "Text") == "42.0",
				"set point at the column manager");
		}

		[Test]
		public void CMValveChosenOnThePageMovesTheValveAndShowsOnThePage()
		{
			var cm = new CompactCM::ElveZa.CMInterface(address);
			ControllerSelectorLabel valve = Find<ControllerSelectorLabel>(cm, "csl_ValveStatus");
			Item(cm, "Parameter Entry").PerformSelect();
			valve.SelectItem(1);
			valve.Text = "";
			Until(cm, () => valve.Text == "Column 2", "valve position shown from the status");
		}

		/// <summary>
		/// The system page's column manager row reads its limits (GetConfigXml) and set point (GetInstrumentStatusXml)
		/// from the column manager through the web service.
		/// </summary>
		[Test]
		public void CMSystemRowTakesItsLimitsAndSetPointFromTheColumnManager()
		{
			var cm = new CompactCM::ElveZa.CMInterface(address);
			CompactCM::ElveZa.CoreCMInterface.InstrumentControl.SetColumnTemp(System, 38f);
			var row = new CompactCM::ElveZa.CMSystemControl();
			row.InstrumentID = CM;
			cm.PageControlInstance.Controls.Add(row);
			ControllerWritableLabel setPoint = (ControllerWritableLabel)row.Controls.Find("cwl_ColumnTempSetPoint", true)[0];
			Until(cm, () => setPoint.Minimum == 4 && setPoint.Maximum == 90 && setPoint.Value == "38.0", "limits and set point read");
		}

		[Test]
		public void PDALampMenuSwitchesTheLampAndOffersTheOtherAction()
		{
			var pda = new CompactPDA::ElveZa.PDAInterface(address);
			ILamp page = (ILamp)pda.PageControlInstance;
			BaseMenuItem toggle = pda.MainMenuItem.MenuItems[0];
			pda.MainMenuItem.PerformClick();
			bool wasOn = page.LampOn;
			Until(pda, () => { pda.MainMenuItem.PerformClick(); return toggle.Text == (page.LampOn ? "Turn Lamp Off" : "Turn Lamp On"); }, "menu follows the lamp");
			wasOn = page.LampOn;
			toggle.PerformSelect();
			Until(pda, () => page.LampOn != wasOn, "lamp switched");
			pda.MainMenuItem.PerformClick();
			Assert.AreEqual(wasOn ? "Turn Lamp On" : "Turn Lamp Off", toggle.Text);
		}

		[Test]
		public void TUVWavelengthEnteredOnThePageReachesTheDetector()
		{
			var tuv = new CompactTUV::ElveZa.TUVInterface(address);
			ControllerWritableLabel wave = Find<ControllerWritableLabel>(tuv, "cwl_ChannelAWave");
			Until(tuv, () => wave.Text != "", "wavelength shown");
			Item(tuv, "Parameter Entry").PerformSelect();
			Assert.IsTrue(wave.SetUserValue("280"));
			Until(tuv, () => State(CompactTUV::ElveZa.CoreTUVInterface.InstrumentControl.GetControlStatusXml(System), "cwl_ChannelAWave", "Text") == "280",
				"wavelength at the detector");
		}

		/// <summary>
		/// The status page sits in the back end's outer element: the TUV page finds channel B hidden (single data
		/// mode) and moves channel A to the middle.
		/// </summary>
		[Test]
		public void TUVPageInSingleDataModeMovesChannelAToTheMiddle()
		{
			var tuv = new CompactTUV::ElveZa.TUVInterface(address);
			ControllerLabel absorbance = Find<ControllerLabel>(tuv, "cwl_ChannelAAbsorbance");
			int left = absorbance.Left;
			Until(tuv, () => absorbance.Left == left + 80, "channel A moved");
		}

		/// <summary>
		/// Auto Zero from the TUV page's menu zeroes the detector: its absorbance reads 0 at the set wavelength.
		/// </summary>
		[Test]
		public void TUVAutoZeroFromThePageZeroesTheAbsorbance()
		{
			var tuv = new CompactTUV::ElveZa.TUVInterface(address);
			var service = CompactTUV::ElveZa.CoreTUVInterface.InstrumentControl;
			service.LampOn(System, true);
			service.SetAWaveLength(System, 230f);
			Until(tuv, () => State(service.GetControlStatusXml(System), "cwl_ChannelAWave", "Text") == "230"
				&& State(service.GetControlStatusXml(System), "cwl_ChannelAAbsorbance", "Text") == "0.0527", "lamp on, absorbance before the zero");
			Item(tuv, "Auto Zero").PerformSelect();
			Until(tuv, () => State(service.GetControlStatusXml(System), "cwl_ChannelAAbsorbance", "Text") == "0.0000", "absorbance zeroed");
		}
	}
}
