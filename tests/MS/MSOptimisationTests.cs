extern alias MS;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using ElveZa.Remote;
using Crownwood.DotNetMagic.Controls.Command;
using MSFormManager = MS::ElveZa.MSFormManager;

namespace ElveZa.ServerTests.MS
{
	/// <summary>
	/// The MS plug-in's Manual Optimisation screen and its system tool bar buttons, over the server in this process
	/// (set up as in MSConsoleTests).
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class MSOptimisationTests
	{
		const string Type = "ACQ-TQD";
		ConsoleWindow mdiParent;
		// As in MSConsoleTests: the screens' worker completions are posted to a control of this fixture's thread.
		static readonly System.Reflection.FieldInfo invokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control",
			System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
		object savedInvokeControl;
		Control invokeHere;

		[OneTimeSetUp]
		public void StartServer()
		{
			MSDataSystem.Install();
			ServerFolders.WriteComponents("<ACQ-TQD><Server><Module>ElveZa.RemoteMS</Module><Class>ElveZa.RemoteMS</Class>" +
				"<Version>0.0.0.0</Version><PublicKeyToken>null</PublicKeyToken></Server><Client><Module>ElveZa.MSDetector</Module>" +
				"<FormManager>ElveZa.MSFormManager</FormManager><TreeOrder>7</TreeOrder><Version>0.0.0.0</Version>" +
				"<PublicKeyToken>null</PublicKeyToken></Client></ACQ-TQD>");
			File.WriteAllText(ServerFolders.InstrumentConfigFile, "<InstrumentConfiguration Standalone=\"Yes\">" +
				"<ACQ-TQD SerialNumber=\"Q08TQD001M\" Use=\"True\" ReadOnly=\"false\" /></InstrumentConfiguration>");
			Remote.IRemote system = new Broker().CreateRemoteSystem("MSOptSystem", "");
			system.RemoteSystem.InitializeSystem();
			Globals.s_IRemote = system;
			Globals.instrumentFormList = null;
			mdiParent = new ConsoleWindow { IsMdiContainer = true };
			savedInvokeControl = invokeControl.GetValue(null);
			invokeHere = new Control();
			invokeHere.Handle.ToString();
			invokeControl.SetValue(null, invokeHere);
			Globals.theParentForm = mdiParent;
		}

		[OneTimeTearDown]
		public void StopConsole()
		{
			Globals.instrumentFormList = null;
			Globals.s_IRemote = null;
			Globals.theParentForm = null;
			mdiParent.Dispose();
			invokeControl.SetValue(null, savedInvokeControl);
			invokeHere.Dispose();
		}

		static MSFormManager Manager()
		{
			return (MSFormManager)Globals.GetFormManager(Type);
		}

		static void Pump(int times)
		{
			for (int i = 0; i < times; i++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
		}

		/// <summary>
		/// Manual Optimisation as the console shows it, its status-plot buffers bridged to the instrument.
		/// </summary>
		Form ShowManualOptimisation()
		{
			MSFormManager manager = Manager();
			manager.LoadForms();
			Pump(20);
			BridgeBuffers();
			manager.ShowForm("Manual Optimisation");
			Pump(20);
			return Array.Find(mdiParent.MdiChildren, f => f is MS::ElveZa.ManualOptimisationForm);
		}

		/// <summary>
		/// The screen loads its ion modes on activation, before any status has named the source's mode.
		/// (The screen stays open for the next test, as the console switches screens without closing them.)
		/// </summary>
		[Test]
		public void ManualOptimisationLoadsItsIonModesBeforeTheStatusNamesOne()
		{
			MSFormManager manager = Manager();
			manager.LoadForms();
			Pump(20);
			manager.ShowForm("Manual Optimisation");
			Pump(20);
			Form form = Array.Find(mdiParent.MdiChildren, f => f is MS::ElveZa.ManualOptimisationForm);
			Assert.DoesNotThrow(() => typeof(MS::ElveZa.ManualOptimisationForm).GetMethod("LoadIonModes",
				System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, null),
				form.Controls.Find("ionModeLabel", true)[0].Text);
		}

		/// <summary>
		/// The screen opens on the tune page's current tune file, with its settings loaded and its controls enabled; a
		/// capillary voltage entered on it reaches the instrument, whose status reads it back, also when the screen's
		/// realtime thread handed it the instrument's status before its first activation and showing had loaded it.
		/// </summary>
		[Test]
		public void ManualOptimisationLoadsTheTuneFileAndSendsTheCapillaryVoltage()
		{
			Form form = ShowManualOptimisation();
			IRemoteMS ms = (IRemoteMS)Globals.s_IRemote.GetRemoteInterface(Type);
			Invoke(form, "DisplayStatusData", ms.MSStatusXml);
			// As the screen's first activation and showing run it (the console's window is not shown here).
			Invoke(form, "ManualOptimisationForm_Activated", form, EventArgs.Empty);
			Invoke(form, "ManualOptimisationForm_Shown", form, EventArgs.Empty);
			Assert.That(form.Controls.Find("tuneDropdown", true)[0].Text, Is.EqualTo("default.ipr"));
			Control capillary = form.Controls.Find("capillaryPositiveTextBox", true)[0];
			Assert.That(capillary.Enabled, Is.True);
			// The tune file's ES+ capillary voltage, once the status has named the source's mode (as the screen's
			// realtime thread hands it the instrument's status).
			Invoke(form, "DisplayStatusData", ms.MSStatusXml);
			Assert.That(capillary.Text, Is.EqualTo("3.00"));
			capillary.Text = "2.5";
			Invoke(form, "polarityInstParam_KeyDown", capillary, new KeyEventArgs(Keys.Return));
			System.Xml.XmlDocument status = new System.Xml.XmlDocument();
			for (int i = 0; i < 100; i++)
			{
				status.LoadXml(ms.MSStatusXml);
				if (status.DocumentElement["CAPILLARY_VOLTAGE_RB"].InnerText == "2.5")
					break;
				Pump(1);
			}
			Assert.That(status.DocumentElement["CAPILLARY_VOLTAGE_RB"].InnerText, Is.EqualTo("2.5"));
			form.Close();
		}

		/// <summary>
		/// The screen's fluidics panel as the instrument's status sets it: the idle fluidics read Ready and offer the purge,
		/// on the panel and in the Control menu (with the reservoir change). (The screen stays open for the next tests.)
		/// </summary>
		[Test]
		public void ManualOptimisationFluidicsPanelOffersThePurgeWhenTheFluidicsAreIdle()
		{
			Form form = ShowManualOptimisation();
			// As the screen's realtime thread hands it the instrument's status, each second.
			for (int i = 0; i < 2; i++)
				Invoke(form, "DisplayStatusData", ((IRemoteMS)Globals.s_IRemote.GetRemoteInterface(Type)).MSStatusXml);
			Control panel = form.Controls.Find("miniFluidicsControl1", true)[0];
			Assert.That(panel.Controls.Find("statusLabel", true)[0].Text, Does.StartWith("Ready"));
			Assert.That(panel.Controls.Find("purgeButton", true)[0].Enabled, Is.True);
			Assert.That(MS::ElveZa.MSGlobals.purgeAvailable && MS::ElveZa.MSGlobals.changeReservoirAvailable, Is.True);
		}

		/// <summary>
		/// The bridge's status tick reads each function's TIC buffer (a switched-on function's readings, an empty one for
		/// a function that is off) and goes on to the instrument's plots: a source temperature reaches the plot buffer.
		/// </summary>
		[Test]
		public void TheBridgesStatusTickReadsTheTICBuffersAndFeedsThePlots()
		{
			Manager();
			MS::ElveZa.MSStatusUpdater bridge = MS::ElveZa.MSStatusUpdater.Instance;
			Recorder plots = new Recorder(), tics = new Recorder();
			Buffer(bridge, "msPlots", "m_curSetMSType", "m_curSetMSID", bridge.MSID, "m_iRemoteBuffer", plots);
			Buffer(bridge, "ticPlots", "curSetTICType", "curSetTICID", "TICplots", "iTicRemoteBuffer", tics);
			bridge.SwitchFunction(1, 1);
			((IRemoteMS)Globals.s_IRemote.GetRemoteInterface(Type)).SetInstrumentParameter("SOURCE_TEMPERATURE", 135);
			for (int i = 0; i < 100 && !plots.Has(135f); i++)
				Thread.Sleep(50);
			Assert.That(plots.Has(135f), Is.True);
			Assert.That(tics.Data, Is.Not.Null);
		}

		/// <summary>
		/// Before an id of type and serial ("type#serial") has chosen the instrument's plots, the bridge's status tick
		/// still reads the instrument's status and its TIC buffers.
		/// </summary>
		[Test]
		public void BeforeTheInstrumentsPlotsAreChosenTheBridgesStatusTickReadsTheTICBuffers()
		{
			Manager();
			MS::ElveZa.MSStatusUpdater bridge = MS::ElveZa.MSStatusUpdater.Instance;
			System.Reflection.FieldInfo msPlots = bridge.GetType().GetField("msPlots",
				System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			object plots = msPlots.GetValue(bridge);
			Recorder tics = new Recorder();
			Buffer(bridge, "ticPlots", "curSetTICType", "curSetTICID", "TICplots", "iTicRemoteBuffer", tics);
			msPlots.SetValue(bridge, null);
			try
			{
				for (int i = 0; i < 100 && tics.Data == null; i++)
					Thread.Sleep(50);
				Assert.That(tics.Data, Is.Not.Null);
			}
			finally
			{
				msPlots.SetValue(bridge, plots);
			}
		}

		/// <summary>
		/// The source changing from nanoflow (which hides the desolvation temperature) to APGC shows the probe
		/// temperature's caption, box and units again, as the screen's status path sets its ion mode. (Named to run
		/// while the screen is open, before the test that closes it.)
		/// </summary>
		[Test]
		public void ManualOptimisationAfterANanoflowSourceShowsTheAPGCProbeTemperature()
		{
			MS::ElveZa.ManualOptimisationForm form = (MS::ElveZa.ManualOptimisationForm)ShowManualOptimisation();
			string before = form.InstrumentIonMode;
			// Shown as far as the control itself goes (the console's window is not shown here).
			System.Reflection.FieldInfo shown = typeof(Control).GetField("is_visible",
				System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			try
			{
				form.InstrumentIonMode = "NanoFlow+";
				form.InstrumentIonMode = "APGC+";
				foreach (string name in new[] { "desolvationTempLabel", "desolvationTempTextBox", "desolvationTempUnitLabel" })
					Assert.That(shown.GetValue(form.Controls.Find(name, true)[0]), Is.True, name);
			}
			finally
			{
				form.InstrumentIonMode = before;
			}
		}

		class Recorder : MarshalByRefObject, ElveZa.RemoteStatus.IRemoteBuffer
		{
			public volatile object[] Data;
			public void OnStatusDetail(string currentState, string statusDetail) { }
			public void OnSingleChannelStatusData(int channelIndex, float[] data) { }
			public void OnChannelStatusData(object[] data) { Data = data; }
			public bool Has(float value) { object[] d = Data; return d != null && Array.Exists(d, c => Array.IndexOf((float[])c, value) >= 0); }
		}

		/// <summary>
		/// The tune-page bridge's plot and TIC buffers as the server's status server makes them (the bridge asks for
		/// them over remoting, which nothing publishes in this process): its plots' channels, under the MS's id and "TICplots".
		/// </summary>
		internal static void BridgeBuffers()
		{
			MS::ElveZa.MSStatusUpdater bridge = MS::ElveZa.MSStatusUpdater.Instance;
			Buffer(bridge, "msPlots", "m_curSetMSType", "m_curSetMSID", bridge.MSID, "m_iRemoteBuffer");
			Buffer(bridge, "ticPlots", "curSetTICType", "curSetTICID", "TICplots", "iTicRemoteBuffer");
		}

		static void Buffer(object bridge, string plots, string typeField, string idField, string id, string bufferField,
			ElveZa.RemoteStatus.IRemoteBuffer buffer = null)
		{
			System.Reflection.BindingFlags f = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			object p = bridge.GetType().GetField(plots, f).GetValue(bridge);
			Func<string, object> get = m => p.GetType().GetMethod(m).Invoke(p, null);
			bridge.GetType().GetField(typeField, f).SetValue(bridge, p.GetType().GetProperty("MSType").GetValue(p));
			bridge.GetType().GetField(idField, f).SetValue(bridge, id);
			bridge.GetType().GetField(bufferField, f).SetValue(bridge, buffer ?? new RemoteStatusServer().GetBuffer(id, false,
				(string[])get("GetPlotNames"), (string[])get("GetPlotIds"), (int[])get("GetPlotResolutions"), (string[])get("GetPlotUnits")));
		}

		/// <summary>
		/// Runs one of the screen's own handlers, as its window or its realtime thread would.
		/// </summary>
		internal static void Invoke(Form form, string handler, params object[] args)
		{
			form.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic |
				System.Reflection.BindingFlags.Instance).Invoke(form, args);
		}

		static ButtonCommand Button(ConsoleToolBar toolBar, string tag)
		{
			foreach (object c in toolBar.Commands)
				if (c is ButtonCommand && (string)((ButtonCommand)c).Tag == tag)
					return (ButtonCommand)c;
			return null;
		}

		[Test]
		public void TheSystemToolBarsGasButtonFollowsTheInstrument()
		{
			MSFormManager manager = Manager();
			SystemToolBar toolBar = new SystemToolBar();
			manager.SetSystemToolBar(toolBar);
			// The system page shows the instrument's picture (its LEDs) before its updates.
			Assert.That(manager.Image, Is.Not.Null);
			manager.UpdateSystemGui();
			ButtonCommand gas = Button(toolBar, "Gas");
			Assert.That(gas.Enabled, Is.True);
			string before = gas.Tooltip;
			((IRemoteMS)Globals.s_IRemote.GetRemoteInterface(Type)).TurnGasOnOrOff();
			manager.UpdateSystemGui();
			Assert.That(gas.Tooltip, Is.Not.EqualTo(before));
		}
	}
}
