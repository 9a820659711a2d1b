/*
 * Gives the ELSD plug-in a remote system that holds one driver, created fresh for each test, and
 * runs its form manager, its windows and its dialogs in this process. The tests read the screens'
 * private controls through FormTesting.Field and pump messages until the detector's status shows
 * there. A screen's handler is called through reflection, and modal dialogs are answered by timers
 * that tick inside ShowDialog's message loop. Globals.Remote and TestSeconds are process-wide, so
 * each test puts them back as it found them.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElveZa.CommonFormsTests;
using ElveZa.Remote;
using NUnit.Framework;

namespace ElveZa.ELSDTests
{
	/// <summary>
	/// The ELSD console plug-in as the console joins it: its form manager gets the driver from the remote
	/// system (here the driver over the device stand-in, in this process) and makes its navigator node, status
	/// control and screens, which show the detector's status and send its commands.
	/// </summary>
	[TestFixture]
	public class ELSDConsoleTests
	{
		/// <summary>
		/// The counter goes into each driver's name, so no two tests share one detector: the first
		/// test's driver ends in "N1", the next in "N2".
		/// </summary>
		static int next;
		/// <summary>
		/// The process-wide remote from before the test, put back in the teardown.
		/// </summary>
		IRemote savedRemote;
		TestRemote remote;
		RemoteELSD driver;

		[OneTimeSetUp]
		public void LoadPlugIn()
		{
			// 2 is the fixture's value; the noise test raises it to 60 and puts 2 back in its
			// finally block.
			AcquityELSDServerLib.ELSDServerClass.TestSeconds = 2;
			RemoteELSDTests.InstallIcsFile();
			// As the console does when it loads a plug-in assembly: its resources are initialized.
			foreach (Assembly a in new[] { typeof(RemoteELSD).Assembly, typeof(ELSDFormManager).Assembly })
				foreach (Type t in a.GetTypes())
					if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
						t.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, null, new object[] { a });
		}

		[SetUp]
		public void ConnectSystem()
		{
			savedRemote = Globals.Remote;
			// Interlocked keeps the numbers distinct even when tests run on several threads.
			driver = new RemoteELSD(null, "ACQ-ELSD#C" + RemoteELSDTests.Run + "N" + System.Threading.Interlocked.Increment(ref next));
			remote = new TestRemote();
			remote.Instruments.Add(driver);
			Globals.Remote = remote;
		}

		[TearDown]
		public void PutRemoteBack()
		{
			Globals.Remote = savedRemote;
		}

		/// <summary>
		/// Shows the window and gives it the activation a window manager gives it (Xvfb has none).
		/// </summary>
		static void ShowActive(Form form)
		{
			form.Show();
			// OnActivated is protected, so it is called through reflection to raise Activated as a
			// real activation would.
			typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
		}

		static float Number(Control owner, string field)
		{
			float value;
			// Text that does not parse gives NaN, which equals no number, so a PumpUntil that
			// compares stays false until a number shows.
			return float.TryParse(Text(owner, field), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out value) ? value : float.NaN;
		}

		static string Text(Control owner, string field)
		{
			return FormTesting.Field<Control>(owner, field).Text;
		}

		[Test]
		public void FormManagerGivesNavigatorNodeImageAndStatusControl()
		{
			ELSDFormManager manager = new ELSDFormManager();
			// Only the driver's name is passed in; the manager finds the driver in Globals.Remote,
			// which holds only this driver.
			manager.Initialize(driver.Name, null, null, null);

			TreeNode node = manager.GetSubSystemNavigatorNode(null);
			Assert.AreEqual("ELS Detector", node.Text);
			Assert.AreEqual("Interactive Display", node.Nodes[0].Text);
			Assert.IsInstanceOf<ElsdInstrumentImage>(manager.Image);

			using (Form host = new Form())
			{
				UserControl status = manager.StatusControl;
				host.Controls.Add(status);
				host.Show();
				((IStatusControl)status).UpdateControl();
				Assert.IsTrue(FormTesting.PumpUntil(() => Number(status, "gain") == 1f), "the status control shows the detector's gain");
			}
		}

		[Test]
		public void DetectorWindowShowsTheStatusThatFollowsACommand()
		{
			using (ELSDDetectorTopForm top = new ELSDDetectorTopForm(driver))
			{
				ShowActive(top);
				Assert.IsTrue(FormTesting.PumpUntil(() => Number(top, "gain") == 1f), "the detector window shows the gain");
				// The gain is set on the driver directly; the window must show it through the
				// status it polls.
				driver.Gain = 5;
				Assert.IsTrue(FormTesting.PumpUntil(() => Number(top, "gain") == 5f), "the new gain comes back through the status");
				Assert.IsNotNull(top.toolbar);
			}
		}

		[Test]
		public void InteractiveDisplayShowsHeatersAndOffSetPoints()
		{
			// A column heater set point of -1 must show as "Off" on the schematic.
			driver.SetColumnHeaterTemperature(-1, 90);
			using (ELSDDetectorTopForm top = new ELSDDetectorTopForm(driver))
			using (ELSDSchematicForm schematic = new ELSDSchematicForm(driver, top))
			{
				ShowActive(schematic);
				Assert.IsTrue(FormTesting.PumpUntil(() => Text(schematic, "driftTubeSetPoint") == "50.0"), "the drift tube set point is shown");
				Assert.AreEqual("Off", Text(schematic, "columnHeaterSetPoint"));
				Assert.IsNotNull(schematic.toolbar);
			}
		}

		/// <summary>
		/// Calls a screen's own handler (a click on the control or menu item it serves).
		/// </summary>
		static void Click(object screen, string handler)
		{
			Type t = screen.GetType();
			MethodInfo m = null;
			// Each level of the class chain is searched with DeclaredOnly, so a private handler
			// declared in a base class is found too. A name found nowhere leaves m null, and the
			// Invoke fails.
			for (; m == null && t != null; t = t.BaseType)
				m = t.GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			// The sender is null and the event arguments are empty, as the handlers under test
			// need no more.
			m.Invoke(screen, new object[] { null, EventArgs.Empty });
		}

		/// <summary>
		/// Answers the next dialog of type T the screen opens (ShowDialog runs its own message loop, in which this timer
		/// ticks) once it is ready; the dialog is closed with Cancel if the answer leaves it open unanswered.
		/// </summary>
		static void WhenShown<T>(Func<T, bool> ready, Action<T> answer) where T : Form
		{
			// A Windows Forms timer ticks on the UI thread's message loop, so it keeps ticking
			// inside a modal dialog's loop.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
				if (dialog == null || !ready(dialog))
					return;
				// The timer is disposed before the answer, so it answers only one dialog even if
				// the answer opens another.
				timer.Dispose();
				answer(dialog);
				// A dialog the answer left open and unanswered is closed with Cancel, so
				// ShowDialog returns and the test goes on.
				if (dialog.Visible && dialog.DialogResult == DialogResult.None)
					dialog.DialogResult = DialogResult.Cancel;
			};
			timer.Start();
		}

		[Test]
		public void NebulizerDialogOffersCoolingAndTheDetectorCools()
		{
			using (ELSDDetectorTopForm top = new ELSDDetectorTopForm(driver))
			using (ELSDSchematicForm schematic = new ELSDSchematicForm(driver, top))
			{
				ShowActive(schematic);
				Assert.IsTrue(FormTesting.PumpUntil(() => Text(schematic, "nebulizerSetPoint") == "40.0"));
				string[] modes = null;
				// The answer is set up before the click because the click blocks in ShowDialog
				// until the dialog closes.
				WhenShown<ELSDNebulizerForm>(d => true, dialog =>
				{
					ConsoleDropdown mode = FormTesting.Field<ConsoleDropdown>(dialog, "mode");
					modes = mode.Items.Cast<string>().ToArray();
					// Index 2 is "Cooling" in the list of modes checked below.
					mode.SelectedIndex = 2;
					Click(dialog, "okButton_Click");
				});
				Click(schematic, "nebulizer_Click");
				CollectionAssert.AreEqual(new[] { "Heating", "Off", "Cooling" }, modes, "the nebulizer's modes, cooling with them");
				Assert.IsTrue(FormTesting.PumpUntil(() => Text(schematic, "nebulizerSetPoint") == "Cooling"), "the detector cools, as its status says");
			}
		}

		[Test]
		public void StopOfTheNoiseTestResetsTheDetector()
		{
			// The run time is raised so the test is still running when Stop is offered, and it is
			// put back even if the test fails.
			AcquityELSDServerLib.ELSDServerClass.TestSeconds = 60;
			try
			{
				using (ELSDAnalogNoiseAndDrift dialog = new ELSDAnalogNoiseAndDrift(driver))
				{
					dialog.Show();
					Button startStop = FormTesting.Field<Button>(dialog, "startStopButton");
					Assert.IsTrue(FormTesting.PumpUntil(() => startStop.Enabled), "the dialog takes the detector's first status");
					startStop.PerformClick();
					Assert.IsTrue(FormTesting.PumpUntil(() => Text(dialog, "functionState") == "Noise Test"), "the running test shows with its run time");
					// Stop is offered a few seconds after Start.
					Assert.IsTrue(FormTesting.PumpUntil(() => startStop.Enabled));
					startStop.PerformClick();
					// The state is read right after the click, with no pumping, so Stop must reset
					// the detector before the click returns.
					Assert.AreEqual("Idle", RemoteELSDTests.Status(driver, "State"), "Stop resets the detector");
				}
			}
			finally
			{
				AcquityELSDServerLib.ELSDServerClass.TestSeconds = 2;
			}
		}

		[Test]
		public void PmtCalibrationFromTheDetectorWindowLeavesTheGainAndTakesTheCoefficients()
		{
			using (ELSDDetectorTopForm top = new ELSDDetectorTopForm(driver))
			{
				ShowActive(top);
				Assert.IsTrue(FormTesting.PumpUntil(() => Number(top, "gain") == 1f));
				float gainDuringCalibration = 0;
				// The setup dialog records the gain while it is open and is answered OK.
				WhenShown<ELSDCalibratePmtSetupForm>(d => true, setup =>
				{
					gainDuringCalibration = driver.Gain;
					setup.DialogResult = DialogResult.OK;
				});
				string passed = null;
				// The calibration window is answered only once its result reads Yes or No.
				WhenShown<ELSDCalibratePmtForm>(d => Text(d, "resultPassed") == "Yes" || Text(d, "resultPassed") == "No", calibration =>
				{
					passed = Text(calibration, "resultPassed");
					calibration.Close();
				});
				// This call returns only after both timers have answered their dialogs.
				Click(top, "OnCalibratePmt");
				// The gain is 1000 during the calibration and goes back to 1 afterwards.
				Assert.AreEqual(1000f, gainDuringCalibration, "the calibration runs at full gain");
				Assert.AreEqual("Yes", passed);
				Assert.AreEqual(1f, driver.Gain, "the gain shown before comes back");
				float a0, a1, a2, a3, a4, n, f;
				driver.GetPmtCalibration(out a0, out a1, out a2, out a3, out a4, out n, out f);
				Assert.AreEqual(1.02f, a1);
				Assert.IsFalse(driver.IsExclusive, "the detector is released");
			}
		}

		[Test]
		public void LeakSensorControlOfTheFormManagerDisablesTheDetectorsSensor()
		{
			ELSDFormManager manager = new ELSDFormManager();
			manager.Initialize(driver.Name, null, null, null);
			using (Form host = new Form())
			{
				// The ELSD's form manager gives exactly one leak sensor control.
				LeakDetectorUserControl leak = manager.LeakDetControls.Single();
				host.Controls.Add(leak);
				host.Show();
				// false must reach the detector as LeakDetectorConfig.Disabled for its sensor 0.
				leak.SetLeakDetectConfig(false);
				leak.UpdateControl();
				Assert.AreEqual(LeakDetectorConfig.Disabled, driver.Config(0), "the setting reaches the detector");
				Assert.AreEqual("Disabled", Text(leak, "config"), "and comes back to the leak sensor's control");
			}
		}

		[Test]
		public void GasPressureDialogOfTheStatusControlWorksInTheChosenUnit()
		{
			Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\Locale\Pressure").Close();
			Globals.PressureUnits = "kPa";
			try
			{
				driver.GasPressure = 40;
				// The pressure set on the driver reaches the status as "40.000", with a wait of
				// 20000 in place of PumpUntil's default.
				Assert.IsTrue(FormTesting.PumpUntil(() => RemoteELSDTests.Status(driver, "GasPressure") == "40.000", 20000));
				using (Form host = new Form())
				{
					UserControl status = new ELSDStatusControl(driver, false);
					host.Controls.Add(status);
					host.Show();
					((IStatusControl)status).UpdateControl();
					// 40 psi is 40 × 6.895 ≈ 275.8 kPa, which shows rounded as 276.
					Assert.IsTrue(FormTesting.PumpUntil(() => Number(status, "gasPressure") == 276f), "40 psi shows as kPa");
					string shown = null;
					WhenShown<ELSDGasFlowForm>(d => true, dialog =>
					{
						shown = Text(dialog, "gasPressure");
						Click(dialog, "okButton_Click");
					});
					Click(status, "gasPressureSetPoint_Click");
					Assert.AreEqual("276", shown, "the dialog offers the pressure shown");
					// Confirming 276 kPa gives 276 / 6.895 ≈ 40.03 psi, within the 0.1 tolerance
					// of 40.
					Assert.AreEqual(40f, driver.GasPressure, 0.1f, "confirming it keeps the pressure");
				}
			}
			finally
			{
				// The units are put back to psi even if the test fails.
				Globals.PressureUnits = "psi";
			}
		}

		[Test]
		public void GainDialogKeepsOffAsZero()
		{
			ELSDGainForm dialog = new ELSDGainForm();
			// A negative gain is stored as 0, the value that stands for Off.
			dialog.Gain = -3;
			Assert.AreEqual(0f, dialog.Gain);
			dialog.Gain = 250;
			Assert.AreEqual(250f, dialog.Gain);
		}
	}
}
