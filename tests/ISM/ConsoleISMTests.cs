/*
 * Drives the ISM console plug-in through its form manager, dialogs and forms, against a RemoteISM
 * driver held in a TestRemote that replaces Globals.Remote during each test. Each SetUp makes a
 * new driver and waits until it is online; TearDown stops the pump and restores the original
 * remote. Tests act through controls, or through private handlers called by reflection, then poll
 * the driver or its status with the RemoteISMTests helpers.
 */
extern alias ISM;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using ElveZa.CommonFormsTests;
using ElveZa.Remote;
using MisaFen;
using NUnit.Framework;
using ServerLibEnum = ISM::ElveZa.Remote.ServerLibEnum;

namespace ElveZa.ISMTests
{
	/// <summary>
	/// The ISM console plug-in as the console joins it: its form manager gets the driver from the remote system (here
	/// the driver over the device stand-in, in this process) and makes its navigator node, status control, startup and
	/// screens, which show the pump's status and send its commands.
	/// </summary>
	[TestFixture]
	public class ConsoleISMTests
	{
		/// <summary>
		/// The remote in place before the test, put back in TearDown so the global is left as it
		/// was found.
		/// </summary>
		IRemote savedRemote;
		TestRemote remote;
		RemoteISM driver;

		[OneTimeSetUp]
		public void LoadPlugIn()
		{
			RemoteISMTests.InstallIcsFile();
			// As the console does when it loads a plug-in assembly: its resources are initialized.
			foreach (Assembly a in new[] { typeof(RemoteISM).Assembly, typeof(ISMFormManager).Assembly })
				foreach (Type t in a.GetTypes())
					if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
						t.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, null, new object[] { a });
		}

		[SetUp]
		public void ConnectSystem()
		{
			savedRemote = Globals.Remote;
			driver = RemoteISMTests.Driver();
			remote = new TestRemote();
			remote.Instruments.Add(driver);
			// The manager is given only the driver's name, so the plug-in must find the driver
			// through this global.
			Globals.Remote = remote;
			RemoteISMTests.WaitFor(() => driver.IsOnLine);
		}

		[TearDown]
		public void PutRemoteBack()
		{
			// Stopped before the global is restored, so any flow or priming a test left running
			// ends with it.
			driver.StopPump();
			Globals.Remote = savedRemote;
		}

		ISMFormManager Manager()
		{
			ISMFormManager manager = new ISMFormManager();
			manager.Initialize(driver.Name, null, null, null);
			return manager;
		}

		/// <summary>
		/// Shows the window and gives it the activation a window manager gives it (Xvfb has none).
		/// </summary>
		static void ShowActive(Form form)
		{
			form.Show();
			// OnActivated is protected, so it is raised by reflection; forms that fill their
			// fields on activation need this before their fields are read.
			typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
		}

		static void Click(object owner, string handler)
		{
			// Runs a private handler as the button would, with a null sender; a wrong name makes
			// GetMethod return null, and errors from the handler arrive wrapped in
			// TargetInvocationException.
			owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
		}

		[Test]
		public void FormManagerGivesNavigatorNodesImageStatusAndCounters()
		{
			ISMFormManager manager = Manager();
			TreeNode node = manager.GetSubSystemNavigatorNode(null);
			Assert.AreEqual("Solvent Manager", node.Text);
			Assert.AreEqual("Interactive Display", node.Nodes[0].Text);
			Assert.AreEqual("Performance", node.Nodes[1].Text);
			Assert.AreEqual("Solvent Manager", driver.ProductName);
			Assert.IsInstanceOf<ISMInstrumentImage>(manager.Image);
			Assert.IsInstanceOf<CoreISMStatusControl>(manager.StatusControl);
			Assert.AreEqual(1, manager.LeakDetControls.Length);
			Assert.IsInstanceOf<CoreISMLitersPumpedCounterControl>(manager.CounterControls[0]);
		}

		[Test]
		public void FlowIsSetFromTheFlowControlAndStopped()
		{
			CoreISMFlowControl flow = (CoreISMFlowControl)Manager().FlowControl;
			flow.Flow = "0.600";
			Assert.IsTrue(flow.OnOk());
			// Polled with a tolerance, because the rate comes back as a float through the status.
			RemoteISMTests.WaitFor(() => Math.Abs(driver.Rate - 0.6f) < 0.001f);
			BRADERELGlobals.StopFlow(driver);
			RemoteISMTests.WaitFor(() => driver.Rate == 0);
		}

		[Test]
		public void SystemStartupPrimesTheLinesAndTheSealWash()
		{
			// RestoreSettings needs a settings file; an empty one is written only when none
			// exists, so an installed file is kept.
			if (!File.Exists(AcquitySettings.SettingsFilePath))
				File.WriteAllText(AcquitySettings.SettingsFilePath, "<Settings />");
			ISMFormManager manager = Manager();
			manager.Log = new MessageLog();
			manager.RestoreSettings();
			ISMStartupParameters startup = new ISMStartupParameters();
			startup.primeA1 = false;
			startup.primeA2 = true;
			startup.primeSealWash = true;
			startup.primeTime = 0.5f;
			manager.Settings = startup.ToString();
			Assert.IsTrue(manager.RunStartup());
			RemoteISMTests.WaitFor(() => driver.IsPumpPriming && driver.IsSealWashPumpPriming);
			// Priming A2 turns solvent valve A to position 2.
			Assert.AreEqual("2", RemoteISMTests.Status(driver, "SolventSelectionValveAPosition"));
			manager.InterruptStartup();
			RemoteISMTests.WaitFor(() => !driver.IsPumpPriming && driver.IsIdle);
		}

		[Test]
		public void StartupFlowDialogKeepsTheFlowUnderADecimalCommaLocale()
		{
			ISMStartupParameters startup = new ISMStartupParameters();
			CoreISMStatusControl status = (CoreISMStatusControl)Manager().StatusControl;
			// A WinForms timer ticks on this thread, in the message loop that the modal dialog
			// runs; it finds the dialog, clicks OK and disposes itself so it acts only once.
			Timer answer = new Timer { Interval = 100 };
			answer.Tick += delegate
			{
				CoreISMFlowForm dialog = Application.OpenForms.OfType<CoreISMFlowForm>().FirstOrDefault(f => f.Visible && f.Modal);
				if (dialog == null)
					return;
				answer.Dispose();
				Click(dialog, "okButton_Click");
				// If OK left the dialog open without a result, it is cancelled so the modal call
				// returns instead of hanging the test.
				if (dialog.Visible && dialog.DialogResult == DialogResult.None)
					dialog.DialogResult = DialogResult.Cancel;
			};
			CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// German culture writes 0.5 as 0,5; it applies only around the dialog and is restored
			// in finally so later tests keep their own culture.
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			string output;
			try
			{
				answer.Start();
				status.ShowInstDialog("CoreISMFlowForm", startup.ToString(), out output);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
			Assert.IsNotNull(output, "the dialog was accepted");
			startup.Set(output);
			// The flow must come back through the dialog under the comma culture as 0.5, not as 5
			// or 0.
			Assert.AreEqual(0.5f, startup.finalFlowRate, 0.001f);
			Assert.AreEqual(100f, startup.finalPercentA, 0.001f);
		}

		[Test]
		public void SealWashPrimeRequestStopsAPrimingSealWash()
		{
			// No solvent line is chosen and the seal wash flag is set, so only the seal wash
			// primes.
			driver.PrimePump(1, new bool[6], true);
			RemoteISMTests.WaitFor(() => driver.IsSealWashPumpPriming);
			CoreISMTopForm.SealWashPrimeRequested(driver);
			RemoteISMTests.WaitFor(() => !driver.IsSealWashPumpPriming);
		}

		[Test]
		public void ManualPlungerButtonsMoveTheChosenHead()
		{
			using (CoreISMManualPlungerCtrl dialog = new CoreISMManualPlungerCtrl(driver))
			{
				// The checked positions show that right moves the accumulator to 60 and left moves
				// the primary to 40, each a step of 10 from 50.
				FormTesting.Field<RadioButton>(dialog, "right").Checked = true;
				Click(dialog, "moveForward_Click");
				RemoteISMTests.WaitFor(() => RemoteISMTests.Status(driver, "AccumulatorPlungerPosition") == "60");
				FormTesting.Field<RadioButton>(dialog, "left").Checked = true;
				Click(dialog, "moveBackward_Click");
				RemoteISMTests.WaitFor(() => RemoteISMTests.Status(driver, "PrimaryPlungerPosition") == "40");
			}
		}

		[Test]
		public void LeakTestReportShowsTheResultsOfEachHead()
		{
			driver.PerformLeakTest(9000, ServerLibEnum.ISM_SOLVENTS.ISM_SOLVENT_A,
				ServerLibEnum.ISM_SOLVENT_SELECTION_VALVE_POSITIONS.ISM_SOLVENT_SELECTION_VALVE_POSITION_FIRST, 0,
				ServerLibEnum.ISM_LEAK_TEST_END_POINTS.ISM_LEAK_TEST_END_POINT_COLUMN, 1);
			string results = null;
			// Results exist only once the leak test ends; false or an empty string keeps the wait
			// going, and results is captured by the lambda.
			RemoteISMTests.WaitFor(() => driver.GetLeakTestResults(out results) && results.Length > 0);
			string report = CoreISMLeakTest.XmlToText(results);
			// A head whose compression passed is reported by its monitoring result.
			StringAssert.Contains("Result: Passed monitor accumulator", report);
			StringAssert.Contains("Result: Passed monitor primary", report);
			StringAssert.Contains("Test attempts: 1", report);
		}

		[Test]
		public void NoFlowShutdownFormShowsOffAndSendsTheNewTimeLimit()
		{
			driver.SetNoFlowShutdownConfiguration(0);
			using (CoreISMNoFlowShutdownConfigForm form = new CoreISMNoFlowShutdownConfigForm(driver))
			{
				ShowActive(form);
				Assert.AreEqual("Off", form.minutesEditBox.Text);
				form.minutesEditBox.Text = "45";
				// The form is disposed before the read-back, so the minutes checked come from the
				// driver.
				Click(form, "acceptButton_Click");
			}
			int minutes;
			driver.GetNoFlowShutdownConfiguration(out minutes);
			Assert.AreEqual(45, minutes);
		}

		[Test]
		public void NoFlowShutdownFormRefusesATimeOutsideItsRange()
		{
			driver.SetNoFlowShutdownConfiguration(10);
			using (CoreISMNoFlowShutdownConfigForm form = new CoreISMNoFlowShutdownConfigForm(driver))
			{
				ShowActive(form);
				form.minutesEditBox.Text = "2";
				Click(form, "acceptButton_Click");
				// 2 is below the accepted range: the box is cleared and nothing is sent, so the 10
				// set earlier stays.
				Assert.AreEqual("", form.minutesEditBox.Text);
			}
			int minutes;
			driver.GetNoFlowShutdownConfiguration(out minutes);
			Assert.AreEqual(10, minutes);
		}

		[Test]
		public void PerformanceDataComesFromThePumpCounters()
		{
			driver.SetVentValvePosition(ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_VENT_POSITION);
			ISMFormManager manager = Manager();
			string xml = manager.DetailXml;
			StringAssert.Contains("Vent valve cycles", xml);
			StringAssert.Contains(driver.SerialNumber, xml);
			using (CoreISMTopForm top = new CoreISMTopForm(driver))
			using (CoreISMPerformanceForm performance = new CoreISMPerformanceForm(driver, top))
			{
				ShowActive(performance);
				Assert.IsNotNull(performance.toolbar);
			}
		}

		[Test]
		public void SchematicShowsTheVentValveStateThatFollowsACommand()
		{
			using (CoreISMTopForm top = new CoreISMTopForm(driver))
			using (CoreISMSchematicForm schematic = new CoreISMSchematicForm(driver, top))
			{
				ShowActive(schematic);
				// The label changes only when the form handles the new status, so it is polled; it
				// reads System before the command and Vent after it.
				Assert.IsTrue(FormTesting.PumpUntil(() => FormTesting.Field<Control>(schematic, "ventValve").Text == "System"), "the schematic shows the vent valve");
				driver.SetVentValvePosition(ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_VENT_POSITION);
				Assert.IsTrue(FormTesting.PumpUntil(() => FormTesting.Field<Control>(schematic, "ventValve").Text == "Vent"), "the new position comes back through the status");
			}
		}

		[Test]
		public void VersionGatesFollowTheServersIcsVersion()
		{
			ISMFormManager manager = Manager();
			Assert.AreEqual("1.60", manager.ServerVersion);
			Assert.IsTrue(manager.IsServer160(false));
			// With ICS version 1.60, IsServer150 answers differently for true and false, so the
			// flag changes how the version is compared.
			Assert.IsTrue(manager.IsServer150(true));
			Assert.IsFalse(manager.IsServer150(false));
			// From 1.60 on the ramp rate is the driver's (its registry default).
			Assert.AreEqual(0.45f, manager.FlowRampRate, 0.001f);
		}

		[Test]
		public void ShutdownMenuStaysHiddenWithoutAnAutomationLicence()
		{
			ISMFormManager manager = Manager();
			MenuControl menu = new MenuControl();
			menu.MenuCommands.Add(new MenuCommand("System"));
			manager.SetSystemMenu(menu);
			MenuCommand shutdown = null;
			foreach (MenuCommand c in menu.MenuCommands[0].MenuCommands)
				if (c.Text == "System Shutdown")
					shutdown = c;
			Assert.IsNotNull(shutdown);
			// OnUpdate is protected and is raised by reflection, as the menu would raise it before
			// showing; the item must stay hidden after it.
			typeof(MenuCommand).GetMethod("OnUpdate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(shutdown, new object[] { EventArgs.Empty });
			Assert.IsFalse(shutdown.Visible);
		}
	}
}
