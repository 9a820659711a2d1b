extern alias MS;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using ElveZa.Remote;
using MSFormManager = MS::ElveZa.MSFormManager;
using MSDetectorTopForm = MS::ElveZa.MSDetectorTopForm;

// Under ServerFolders (namespace ElveZa.ServerTests): the server's data files and folders point at this machine.
namespace ElveZa.ServerTests.MS
{
	/// <summary>
	/// The MS plug-in as the console loads it: the server in this process creates the MS instrument (the control
	/// server's stand-in) from ConsoleComponents.xml and the instrument configuration, the console's loader
	/// (Globals.GetFormManager) loads ElveZa.MSDetector from the same file and initializes its form manager.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class MSConsoleTests
	{
		const string Type = "ACQ-TQD";
		ConsoleWindow mdiParent;
		// Mono posts every worker's completion (LoadForms builds the screens in them) to one control, made on the thread
		// that first used WinForms: another fixture's, ended by now. Here it is put on this fixture's thread.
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
			// As in a freshly started server: no system of the configuration manager's instruments yet.
			while (SystemCollection.Instance.Items["ConfigurationManager"] != null)
				SystemCollection.Instance.ReleaseSystem("ConfigurationManager");
			Remote.IRemote system = new Broker().CreateRemoteSystem("MSSystem", "");
			system.RemoteSystem.InitializeSystem();
			Globals.s_IRemote = system;
			Globals.instrumentFormList = null;
			ForgetSystemConfig();
			mdiParent = new ConsoleWindow { IsMdiContainer = true };
			if (invokeControl != null)
			{
				savedInvokeControl = invokeControl.GetValue(null);
				invokeHere = new Control();
				invokeHere.Handle.ToString();
				invokeControl.SetValue(null, invokeHere);
			}
			Globals.theParentForm = mdiParent;
		}

		[OneTimeTearDown]
		public void StopConsole()
		{
			Globals.instrumentFormList = null;
			Globals.s_IRemote = null;
			Globals.theParentForm = null;
			ForgetSystemConfig();
			mdiParent.Dispose();
			if (invokeControl != null)
			{
				invokeControl.SetValue(null, savedInvokeControl);
				invokeHere.Dispose();
			}
		}

		static void ForgetSystemConfig()
		{
			typeof(Globals).GetField("systemConfigXml", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, "");
		}

		static MSFormManager Manager()
		{
			MSFormManager manager = Globals.GetFormManager(Type) as MSFormManager;
			Assert.That(manager, Is.Not.Null);
			return manager;
		}

		[Test]
		public void ConsoleLoadsThePluginWhoseNodeAndTopFormOpen()
		{
			MSFormManager manager = Manager();
			TreeNode node = manager.GetSubSystemNavigatorNode(null);
			Assert.That(node.Text, Is.EqualTo("TQ Detector"));
			// A TQ is no Kestrel: IntelliStart, Manual Optimisation, the MS display and the interactive display.
			Assert.That(node.Nodes.Count, Is.EqualTo(4));
			manager.LoadForms();
			Assert.That(mdiParent.MdiChildren, Has.Some.InstanceOf<MSDetectorTopForm>());
		}

		/// <summary>
		/// Runs the screens' workers: LoadForms builds the display and fluidics screens when its workers complete.
		/// </summary>
		static void Pump()
		{
			for (int i = 0; i < 20; i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		[TestCase("MS Display", typeof(MS::ElveZa.MSDisplayTQForm))]
		[TestCase("Interactive Display", typeof(MS::ElveZa.InteractiveDisplayForm))]
		[TestCase("Manual Optimisation", typeof(MS::ElveZa.ManualOptimisationForm))]
		[TestCase("IntelliStart", typeof(MS::ElveZa.IntelliStartMainForm))]
		public void EachScreenOpensFromItsNavigatorName(string name, Type screen)
		{
			MSFormManager manager = Manager();
			manager.LoadForms();
			Pump();
			manager.ShowForm(name);
			Pump();
			Assert.That(mdiParent.MdiChildren, Has.Some.InstanceOf(screen));
			// The user goes on to another screen.
			Array.Find(mdiParent.MdiChildren, f => f.GetType() == screen).Close();
		}
		/// <summary>
		/// Pumps the screen's messages (up to 10 s) until the named control of the form shows the text.
		/// </summary>
		static void WaitForText(Control form, string control, string text)
		{
			Control c = form.Controls.Find(control, true)[0];
			for (int i = 0; i < 200 && c.Text != text; i++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.That(c.Text, Is.EqualTo(text));
		}

		static IRemoteMS Instrument()
		{
			return (IRemoteMS)Globals.s_IRemote.GetRemoteInterface(Type);
		}

		[Test]
		public void TheStatusPaneShowsTheSourceTemperatureAndValveTheInstrumentReports()
		{
			Control pane = Manager().StatusControl;
			using (Form host = new Form())
			{
				host.Controls.Add(pane);
				host.Show();
				Instrument().SetInstrumentParameter("SOURCE_TEMPERATURE", 120);
				Instrument().FluidicsFlowStateChange("Waste");
				WaitForText(pane, "sourceTempReadbackLabel", "120");
				WaitForText(pane, "sourceTempUnitsLabel", "\u00b0C");
				WaitForText(pane, "valvePositionLabel", "Valve Pos Waste");
			}
		}

		/// <summary>
		/// The status panes' observer goes on polling after a read of the instrument's status fails (as when the
		/// connection drops for a moment): the next status reaches the pane.
		/// </summary>
		[Test]
		public void TheStatusObserverGoesOnPollingAfterAFailedRead()
		{
			Manager();
			int updates = 0;
			using (ContainerControl pane = new ContainerControl())
			{
				new MS::ElveZa.StatusObserver(new FailingOnce()).Register(pane, s => Interlocked.Increment(ref updates));
				for (int i = 0; i < 100 && updates == 0; i++)
					Thread.Sleep(50);
			}
			Assert.That(updates, Is.GreaterThan(0));
		}

		/// <summary>The instrument's status, after one read that fails.</summary>
		class FailingOnce : IStatusProvider
		{
			bool failed;
			public string MSStatusXml
			{
				get
				{
					if (!failed)
					{
						failed = true;
						throw new InvalidOperationException("The connection to the instrument was lost.");
					}
					return Instrument().MSStatusXml;
				}
			}
		}

		/// <summary>
		/// The Interactive Display's fluidics control names the valve from the form's own status code: the stand-in's
		/// idle valve (VALVE_POSITION_STATUS 0) is at Infusion.
		/// </summary>
		[Test]
		public void TheInteractiveDisplayReadsTheIdleValveAsInfusion()
		{
			Manager();
			Instrument().FluidicsFlowStateChange("Infusion");
			using (MSDetectorTopForm top = new MSDetectorTopForm(Instrument()))
			using (Form display = new MS::ElveZa.InteractiveDisplayForm(Instrument(), top))
			{
				display.Show();
				// Only the status code writes the label again (its designer text is Infusion).
				display.Controls.Find("valvePositionLabel", true)[0].Text = "";
				// As the console's window activates it.
				MSOptimisationTests.Invoke(display, "InteractiveDisplayForm_Activated", display, EventArgs.Empty);
				WaitForText(display, "valvePositionLabel", "Infusion");
			}
		}

		[Test]
		public void TheDetectorPageShowsTheIonModeSetOnTheInstrument()
		{
			MSFormManager manager = Manager();
			Instrument().SetIonMode("ES-");
			mdiParent.Show();
			manager.ShowForm("TQ Detector");
			Form top = Array.Find(mdiParent.MdiChildren, f => f is MSDetectorTopForm);
			top.Activate();
			WaitForText(top, "ionModeLabel", "ES-");
		}

		/// <summary>
		/// The status page as the console opens it: its plot draws the channels the tune-page bridge keeps for the
		/// instrument, and it reads back the loaded tune file's source settings (its cone gas, 50 L/hr).
		/// </summary>
		[Test]
		public void TheStatusPagePlotsTheInstrumentsChannelsAndReadsBackTheTuneFile()
		{
			Manager();
			MSOptimisationTests.BridgeBuffers();
			using (MSDetectorTopForm top = new MSDetectorTopForm(Instrument()))
			{
				top.Show();
				// As the console's window activates it.
				MSOptimisationTests.Invoke(top, "MSDetectorTopForm_Activated", top, EventArgs.Empty);
				WaitForText(top, "parameter3ReadbackLabel", "50");
				StatusPlot plot = (StatusPlot)top.Controls.Find("msPlot", true)[0];
				Assert.That(plot.plotDrawable2D.grobs.Cast<TalriLia.Grob>().Select(g => g.id),
					Has.Some.StartsWith(MS::ElveZa.MSStatusUpdater.Instance.MSID + "."));
			}
		}

		/// <summary>
		/// Under the chromatography data system (its folder set, its server running), which logs the tune page in to a
		/// database whose storage holds two reference files: a QDa's page builds its advanced calibration dialog from
		/// the instrument's status, and the dialog lists both files.
		/// </summary>
		[Test]
		public void UnderTheDataSystemTheAdvancedCalibrationDialogListsTheDatabasesReferenceFiles()
		{
			Manager();
			string storage = Path.Combine(Path.GetTempPath(), "ElveZaTests", "Storage"), refs = Path.Combine(storage, "Lab", "MsCalRef");
			Directory.CreateDirectory(refs);
			foreach (string name in new[] { "Sodium Formate", "Leucine Enkephalin" })
				File.WriteAllText(Path.Combine(refs, name + ".ref"), "556.2771\t100\n");
			// The data system's server, known by its process name.
			string server = Path.Combine(Path.GetTempPath(), "ElveZaTests", "QuickSet");
			File.Copy("/bin/sleep", server, true);
			System.Reflection.FieldInfo firstCheck = typeof(DataSystemCheck).GetField("isFirstTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
			using (System.Diagnostics.Process dataSystem = System.Diagnostics.Process.Start(server, "60"))
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Empower"))
			{
				try
				{
					key.SetValue("BinDirectory", Path.GetDirectoryName(server));
					key.SetValue("StorageDirectory", storage);
					// As in a process started now.
					firstCheck.SetValue(null, true);
					new MSInterop.DocumentClass().LoginToEmpower("<Login><DATABASE>Lab</DATABASE><PROJECT>Default</PROJECT><USER>System</USER><PASSWORD>manager</PASSWORD></Login>");
					IRemoteMS qda = new ElveZa.RemoteMS(null, "ACQ-QDA#Q08QDA001M");
					using (MSDetectorTopForm top = new MSDetectorTopForm(qda))
					using (MS::ElveZa.ConfigureAdvancedCalibrationForm dialog = new MS::ElveZa.ConfigureAdvancedCalibrationForm())
					{
						dialog.ConfigureDialog(new MS::ElveZa.StatusUpdate(qda, qda.MSStatusXml).AlternativeCalRefFile, top);
						Assert.That(((ComboBox)dialog.Controls.Find("referenceFileDropDown", true)[0]).Items,
							Is.EqualTo(new[] { "Leucine Enkephalin", "Sodium Formate" }));
					}
				}
				finally
				{
					new MSInterop.DocumentClass().LoginToEmpower("<Login />");
					key.DeleteValue("BinDirectory");
					dataSystem.Kill();
					firstCheck.SetValue(null, true);
				}
			}
		}

		/// <summary>
		/// Another model's display page (an SQ's) as its designer resources lay it out: each readback beside its caption.
		/// </summary>
		[Test]
		public void AnSQDisplayShowsEachReadbackBesideItsCaption()
		{
			MSFormManager manager = Manager();
			manager.LoadForms();
			Pump();
			MSDetectorTopForm top = (MSDetectorTopForm)Array.Find(mdiParent.MdiChildren, f => f is MSDetectorTopForm);
			using (Form display = new MS::ElveZa.MSDisplaySQForm(new ElveZa.RemoteMS(null, "ACQ-SQD#Q08TQD001M"), top))
			{
				foreach (string[] row in new[] { new[] { "sourceLabel", "sourceTempReadbackLabel" }, new[] { "coneLabel", "coneReadbackLabel" },
					new[] { "analyserLabel", "analyserReadbackLabel" } })
				{
					Control caption = display.Controls.Find(row[0], true)[0], readback = display.Controls.Find(row[1], true)[0];
					Assert.That(caption.Top, Is.EqualTo(readback.Top), row[1]);
					Assert.That(caption.Right, Is.LessThanOrEqualTo(readback.Left), row[1]);
				}
			}
		}

		/// <summary>
		/// A service entered on the service form is recorded on the instrument and read back by the service history.
		/// </summary>
		[Test]
		public void AServiceRecordedOnTheServiceFormShowsInTheServiceHistory()
		{
			Manager();
			// Both forms are internal to the plug-in: made as its detector page makes them, with the instrument.
			System.Reflection.Assembly plugin = typeof(MSFormManager).Assembly;
			using (Form service = (Form)Activator.CreateInstance(plugin.GetType("ElveZa.ServiceForm"), Instrument()))
			{
				service.Show();
				service.Controls.Find("engineerName", true)[0].Text = "Hill";
				((DateTimePicker)service.Controls.Find("nextServiceDateTimePicker", true)[0]).Value = DateTime.Now.AddDays(180);
				((Button)service.Controls.Find("recordServiceButton", true)[0]).PerformClick();
			}
			using (Form history = (Form)Activator.CreateInstance(plugin.GetType("ElveZa.ServiceHistoryForm"), Instrument()))
				Assert.That(history.Controls.Find("serviceHistory", true)[0].Text, Does.Contain("Service performed by Hill"));
		}

		[Test]
		public void IntelliStartSetUpShowsTheConfiguredTypeOfAnalysis()
		{
			using (MS::ElveZa.IntelliStartConfigurationForm form = new MS::ElveZa.IntelliStartConfigurationForm())
			{
				// As the IntelliStart page opens it: all tabs, no sequence run from here.
				form.ConfigureDialog(false, true, true, false, true, true);
				// The drop-down sits on a tab page of the set-up's tab control.
				Control dropdown = (Control)typeof(MS::ElveZa.IntelliStartConfigurationForm).GetField("bRCTypeOfAnalysisDropdown",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
				Assert.That(dropdown.Text, Is.EqualTo("Small Molecule"));
				// Laid out: the tabs above the dialog's buttons.
				Control tabs = (Control)typeof(MS::ElveZa.IntelliStartConfigurationForm).GetField("tabControl",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
				Control ok = (Control)typeof(MS::ElveZa.IntelliStartConfigurationForm).GetField("okButton",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
				Assert.That(tabs.Bottom, Is.LessThanOrEqualTo(ok.Top));
			}
		}

		/// <summary>
		/// IntelliStart set-up, System Check > Set schedule...: a weekly schedule of a saved type of system check is kept
		/// and shown again when the dialog reopens; its reports as the tab names them.
		/// </summary>
		[Test]
		public void AWeeklySystemCheckScheduleIsKeptAndShownAgain()
		{
			MSDataSystem.Install();
			MS::ElveZa.IntelliStartConfiguration settings = MS::ElveZa.IntelliStartConfiguration.Instance;
			// As the tab's Save type keeps one.
			MS::ElveZa.TypeOfSystemCheck check = new MS::ElveZa.TypeOfSystemCheck { Name = "Weekly check", Comment = "",
				TuneMethod = MSDataSystem.Root + "default.ipr", LCMethod = MSDataSystem.Root + "check.olp", MSMethod = MSDataSystem.Root + "check.exp" };
			check.PreRunInjections.Vial = "1:A,1";
			check.RunInjections.Vial = "1:A,2";
			settings.TypesOfSystemCheck.Save(check);
			settings.SyncTypeOfSystemCheckToCustomConfiguration();
			try
			{
				using (MS::ElveZa.SystemCheckScheduleForm form = new MS::ElveZa.SystemCheckScheduleForm())
				{
					form.Show();
					((ComboBox)form.Controls.Find("typeDropdown", true)[0]).SelectedItem = "Weekly check";
					((ComboBox)form.Controls.Find("frequencyDropdown", true)[0]).SelectedIndex = (int)MS::ElveZa.SystemCheckSchedule.eScheduleFrequency.Weekly;
					((CheckBox)form.Controls.Find("SystemCheckScheduleWed", true)[0]).Checked = true;
					Assert.That(form.Controls.Find("printReportBox", true)[0].Text, Is.EqualTo("Print report"));
					((Button)form.Controls.Find("okButton", true)[0]).PerformClick();
					Assert.That(form.DialogResult, Is.EqualTo(DialogResult.OK));
				}
				using (MS::ElveZa.SystemCheckScheduleForm form = new MS::ElveZa.SystemCheckScheduleForm())
				{
					Assert.That(form.Text, Does.StartWith("Weekly at").And.EndWith("Wed "));
					Assert.That(((ComboBox)form.Controls.Find("typeDropdown", true)[0]).SelectedItem, Is.EqualTo("Weekly check"));
					Assert.That(((CheckBox)form.Controls.Find("SystemCheckScheduleWed", true)[0]).Checked, Is.True);
				}
			}
			finally
			{
				settings.TypesOfSystemCheck.Delete("Weekly check");
				settings.SyncTypeOfSystemCheckToCustomConfiguration();
			}
		}

		[Test]
		public void TheGetMSReadyCalibrationPageStartsATQAt40Da()
		{
			MS::ElveZa.GetMSReadyConfigForm form = MS::ElveZa.MSGlobals.intelliStartSetup;
			form.LoadSettings();
			System.Xml.XmlDocument page = new System.Xml.XmlDocument();
			page.LoadXml(form.getCalibrationXML(false));
			Assert.That(page.SelectSingleNode("//param[@name='CALIBRATION_START_MASS']").InnerText, Is.EqualTo("40"));
			Assert.That(page.SelectSingleNode("//param[@name='CALIBRATION_SLOW_SPEED']").InnerText, Is.EqualTo("10"));
		}
	}

	/// <summary>
	/// The tune page as the plug-in's tune-page bridge (MSStatusUpdater) and IntelliStart (IntelliStartProgress) use it.
	/// </summary>
	[TestFixture]
	public class MSTunePageTests
	{
		[Test]
		public void TheTunePageBridgeSendsTheIonModeAndReadsItBackInTheStatus()
		{
			MS::ElveZa.MSStatusUpdater bridge = MS::ElveZa.MSStatusUpdater.Instance;
			bridge.SetIonMode("APcI+");
			Assert.That(bridge.GetMSStatusXML(), Does.Contain("<ION_MODE>APcI+</ION_MODE>"));
			// The instrument's control server shares the one tune page of this machine.
			Assert.That(new ElveZa.RemoteMS(null, "ACQ-TQD#Q08TQD001M").MSStatusXml, Does.Contain("<ION_MODE>APcI+</ION_MODE>"));
		}

		/// <summary>
		/// Outside stand-alone mode the bridge pings the embedded PC, at the host HKLM Software\Velrevel EPCHost names.
		/// </summary>
		[Test]
		public void OutsideStandAloneModeTheBridgeFindsTheEmbeddedPCAtItsSetHost()
		{
			MS::ElveZa.MSStatusUpdater bridge = MS::ElveZa.MSStatusUpdater.Instance;
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\Velrevel"))
			using (EmbeddedPC.EmbeddedPC epc = new EmbeddedPC.EmbeddedPC("127.0.0.1", EmbeddedPC.EmbeddedPC.Port))
			{
				key.SetValue("EPCHost", "127.0.0.1");
				try
				{
					bridge.IsStandalone = false;
					for (int i = 0; i < 100 && !bridge.IsTargetConnected; i++)
						Thread.Sleep(100);
					Assert.That(bridge.IsTargetConnected, Is.True);
					Assert.That(epc.Pings, Is.GreaterThan(0));
				}
				finally
				{
					bridge.IsStandalone = true;
					key.DeleteValue("EPCHost");
				}
			}
		}

		/// <summary>
		/// IntelliStart's sequence as its page starts it: the runner writes the run from the shipped settings (tune and
		/// method development for one compound, its adduct, losses and ranges) and follows it on the tune page to its end.
		/// </summary>
		[Test]
		public void AnIntelliStartSequenceRunsFromTheShippedSettings()
		{
			MSDataSystem.Install();
			MS::ElveZa.IntelliStartConfiguration settings = MS::ElveZa.IntelliStartConfiguration.Instance;
			settings.SetSetting("Compound Setting 1 Enabled", true);
			settings.SetSetting("Compound Setting 1 Name", "Caffeine");
			settings.SetSetting("Compound Setting 1 Mass", "195.1");
			settings.SetSetting("Compound Setting 1 Ion Mode", "ES+");
			MS::ElveZa.IntelliStartRunner runner = new MS::ElveZa.IntelliStartRunner();
			bool ended = false;
			runner.OnCompleteEvent += delegate { ended = true; };
			runner.StartSequence();
			Assert.That(runner.RunXml, Does.Contain("<Adduct>1.0073</Adduct>").And.Contain("<Loss>18.0106</Loss>"));
			Assert.That(runner.Progress.RunningSequence, Is.True);
			for (int i = 0; i < 10 && !ended; i++)
				runner.UpdateProgress();
			Assert.That(runner.Progress.Result, Is.EqualTo(MS::ElveZa.IntelliStartProgress.IntelliStartResult.OK));
			Assert.That(runner.Progress["Develop Method"].succeeded, Is.True);
		}

	}

	/// <summary>
	/// The MS data system's folder on this machine (HKLM Software\Velrevel, MLynx): a copy of the IntelliStart
	/// configuration the plug-in's project ships (bin/MassLynx); and the installation's MS.
	/// </summary>
	static class MSDataSystem
	{
		public static readonly string Root = Path.Combine(Path.GetTempPath(), "ElveZaTests", "MassLynx") + Path.DirectorySeparatorChar;

		public static void Install()
		{
			string shipped = Path.Combine(Path.GetDirectoryName(typeof(MSFormManager).Assembly.Location), "MassLynx");
			foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
			{
				string target = Path.Combine(Root, file.Substring(shipped.Length + 1));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target, true);
			}
			foreach (string dir in new[] { "AnalysisTypes", "SystemCheckTypes" })
				Directory.CreateDirectory(Path.Combine(Root, "IntelliStart", "Configuration", dir));
			// The data system runs standalone here (no embedded PC to ping).
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\Velrevel"))
			{
				key.SetValue("MLynx", Root);
				key.SetValue("Standalone", "true");
			}
			// The installation names its MS (MSGlobals.RemoteMS looks it up by this id).
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\Talrelor\Instruments"))
				key.SetValue("MSDetector", "ACQ-TQD");
		}

		/// <summary>
		/// A freshly started server's system of one TQ (the server side alone), as the console's globals hold it; its MS.
		/// </summary>
		public static IRemoteMS StartTQD()
		{
			Install();
			ServerFolders.WriteComponents("<ACQ-TQD><Server><Module>ElveZa.RemoteMS</Module><Class>ElveZa.RemoteMS</Class>" +
				"<Version>0.0.0.0</Version><PublicKeyToken>null</PublicKeyToken></Server></ACQ-TQD>");
			File.WriteAllText(ServerFolders.InstrumentConfigFile, "<InstrumentConfiguration Standalone=\"Yes\">" +
				"<ACQ-TQD SerialNumber=\"Q08TQD001M\" Use=\"True\" ReadOnly=\"false\" /></InstrumentConfiguration>");
			while (SystemCollection.Instance.Items["ConfigurationManager"] != null)
				SystemCollection.Instance.ReleaseSystem("ConfigurationManager");
			Remote.IRemote system = new Broker().CreateRemoteSystem("MSSystem", "");
			system.RemoteSystem.InitializeSystem();
			Globals.s_IRemote = system;
			MS::ElveZa.MSGlobals.RemoteMS = null;
			return MS::ElveZa.MSGlobals.RemoteMS;
		}
	}

	/// <summary>The console's main window as the form managers use it (the navigator, the status bar).</summary>
	class ConsoleWindow : ConsoleForm, IParentForm
	{
		public void SetFormCaption(string caption) { Text = caption; }
		public bool FreezePainting { get; set; }
		public void SetSchematicSize() { }
		public SortedList InstrumentFormList { get { return Globals.instrumentFormList; } }
		public PictureBox SystemLed { get; } = new PictureBox();
		public ToolTip ToolTipOnParentForm { get; } = new ToolTip();
		public ConsoleLabel SubStatus { get; } = new ConsoleLabel();
		public Talrelor.Controls.CounterControl RuntimeCounter { get { return null; } }
		public ConsoleLabel InjectionsRemainingValue { get; } = new ConsoleLabel();
		public ConsoleLabel InjectionsRemainingText { get; } = new ConsoleLabel();
		public void SetRuntimeCounter(double currentRuntime, double maxRuntime) { }
		public Bitmap GetLed(string ledState, out int rank) { rank = 0; return null; }
		public ConsoleTreeView NavigatorTree { get; } = new ConsoleTreeView();
		public string SystemDesciption { get { return "MSSystem"; } }
		public void ShowPage(object sender, EventArgs e) { }
		public void ShowSystem(object sender, EventArgs e) { }
		public void PopulateNavigator() { }
		public void SetStatusBarText(string s) { SubStatus.Text = s; }
	}
}
