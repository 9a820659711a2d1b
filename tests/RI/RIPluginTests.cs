/*
 * Shows the RI console plug-ins' WinForms screens against live RI and W2414 drivers, then checks
 * that user actions reach the driver and that the driver's status comes back into the controls.
 * The fixture swaps the process-wide Globals.Remote for one TestRemote, to which tests add their
 * drivers so that a form manager given only a name can find them, and restores the old remote
 * after all tests. Tests read private controls through FormTesting.Field, raise protected events
 * by reflection, and wait with Pump while the forms poll the status. InitializePlugins must run
 * before any form is built, because the screens need the plug-ins' resources.
 */
extern alias RI;
extern alias ConsoleRI;
extern alias ConsoleW2414;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ElveZa.CommonFormsTests;
using NUnit.Framework;
using IRemoteRI = RI::ElveZa.Remote.IRemoteRI;
using LampOpticsAdjustForm = ConsoleW2414::ElveZa.LampOpticsAdjustForm;
using OptimizeLamp = ConsoleW2414::ElveZa.OptimizeLamp;
using RIAutoZeroOffset = ConsoleW2414::ElveZa.RIAutoZeroOffset;
using W2414RearPanel = ConsoleW2414::ElveZa.W2414RearPanel;
using RIFormManager = ConsoleRI::ElveZa.RIFormManager;
using RIOffsetDialog = ConsoleRI::ElveZa.RIAutoZeroOffset;
using RIPurgeForm = ConsoleRI::ElveZa.RIPurgeForm;
using W2414FormManager = ConsoleW2414::ElveZa.W2414FormManager;
using W2414RIGlobals = ConsoleW2414::ElveZa.RIGlobals;

namespace ElveZa.RITests
{
	/// <summary>
	/// The RI console plug-ins' screens against the drivers and their device stand-ins: the form
	/// manager creates its pages for the instrument the console's remote system holds; the test and
	/// purge dialogs send their commands and show what comes back in the status.
	/// </summary>
	[TestFixture]
	public class RIPluginTests
	{
		/// <summary>
		/// One instance is shared by every test, and drivers are added but never removed, so each
		/// test uses its own driver name (P1 to P10) to avoid lookups finding another test's
		/// driver.
		/// </summary>
		TestRemote remote = new TestRemote();
		/// <summary>
		/// Holds whatever remote was installed before the fixture so PutRemoteBack can reinstate
		/// it.
		/// </summary>
		ElveZa.Remote.IRemote before;

		[OneTimeSetUp]
		public void InitializePlugins()
		{
			// Reuses the driver fixture's setup to put the ICS files in place and initialize the
			// drivers' resources. The loop below does the same for the two console plug-in
			// assemblies.
			new RemoteRITests().InstallIcsResources();
			foreach (Type plugin in new Type[] { typeof(RIFormManager), typeof(W2414FormManager) })
				foreach (Type t in plugin.Assembly.GetTypes())
					if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
						t.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });
			// Read from the field before the property setter replaces it, so the original
			// survives.
			before = Globals.s_IRemote;
			Globals.Remote = remote;
		}

		[OneTimeTearDown]
		public void PutRemoteBack()
		{
			Globals.Remote = before;
		}

		static bool Pump(Func<bool> condition)
		{
			// Every wait in these tests goes through FormTesting.PumpUntil with the same limit of
			// 15000. Callers assert on the result, so a condition that never comes true fails the
			// test instead of hanging it.
			return FormTesting.PumpUntil(condition, 15000);
		}

		[Test]
		public void W2414FormManagerCreatesItsTopFormAndSchematic()
		{
			RemoteW2414 driver = new RemoteW2414(null, "W2414#P1");
			// The manager below is given only driver.Name and must find this driver through the
			// shared remote.
			remote.Instruments.Add(driver);
			using (ParentForm parent = new ParentForm())
			{
				W2414FormManager manager = new W2414FormManager();
				manager.Initialize(driver.Name, parent, null, null);
				manager.LoadForms();
				// AreEquivalent ignores order, so only which MDI children were created matters,
				// not the order they were opened in.
				CollectionAssert.AreEquivalent(new string[] { "W2414DetectorTopForm", "W2414SchematicForm" },
					Array.ConvertAll(parent.MdiChildren, f => f.GetType().Name));
				Assert.AreEqual("2414 RI Detector", manager.TopFormNodeName);
				// Only type names are compared, so the check holds whatever the image or status
				// control contains.
				Assert.AreEqual("RiInstrumentImage", manager.Image.GetType().Name, "the system view's image");
				Assert.AreEqual("RIStatusControl", manager.StatusControl.GetType().Name, "the system view's status");
			}
		}

		[Test]
		public void RIFormManagerCreatesItsTopFormAndSchematic()
		{
			RemoteRI driver = new RemoteRI(null, "ACQ-RI#P2");
			remote.Instruments.Add(driver);
			using (ParentForm parent = new ParentForm())
			{
				RIFormManager manager = new RIFormManager();
				manager.Initialize(driver.Name, parent, null, null);
				manager.LoadForms();
				CollectionAssert.AreEquivalent(new string[] { "RIDetectorTopForm", "RISchematicForm" },
					Array.ConvertAll(parent.MdiChildren, f => f.GetType().Name));
			}
		}

		[Test]
		public void OptimizeLampDialogRunsTheTestAndShowsItsResult()
		{
			RemoteW2414 driver = new RemoteW2414(null, "W2414#P3");
			// Moving the pot off its middle position leaves the test with something to balance. It
			// later expects 50.
			driver.SetLampOpticsAdjustPotPosition(80f);
			using (OptimizeLamp dialog = new OptimizeLamp(driver))
			{
				dialog.Show();
				Button start = FormTesting.Field<ConsoleButton>(dialog, "startStopButton");
				// The start button stays disabled until the detector's first status arrives, so
				// clicking earlier would do nothing.
				Assert.IsTrue(Pump(() => start.Enabled), "the dialog waits for the detector's first status");
				start.PerformClick();
				ConsoleLabel verdict = FormTesting.Field<ConsoleLabel>(dialog, "passFailBox");
				Assert.IsTrue(Pump(() => verdict.Text.StartsWith("Passed")), verdict.Text);
				Control results = FormTesting.Field<ConsolePanel>(dialog, "resultsPanel");
				// Checks layout as well as text, because a verdict outside a hidden or shrunken
				// results panel would be invisible to the user.
				Assert.IsTrue(results.ClientRectangle.Contains(verdict.Bounds), "the verdict shows within the results panel");
				Assert.IsTrue(dialog.ClientRectangle.IntersectsWith(results.Bounds), "the results panel shows once the results came");
				float pot;
				driver.GetLampOpticsAdjustPotPosition(out pot);
				Assert.AreEqual(50f, pot, "the lamp optics were balanced");
			}
		}

		[Test]
		public void LampOpticsFormSetsThePotAndShowsTheDiodesImbalance()
		{
			RemoteW2414 driver = new RemoteW2414(null, "W2414#P5");
			using (LampOpticsAdjustForm form = new LampOpticsAdjustForm(driver))
			{
				form.Show();
				// The form polls the status while it is the active window (Xvfb has no window manager to activate it).
				typeof(Form).GetMethod("OnActivated", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
				NumericUpDown gain = FormTesting.Field<NumericUpDown>(form, "gainSpinner");
				// The driver is never set here, so 50 is the position the driver reports by
				// default.
				Assert.AreEqual(50m, gain.Value, "the pot position read from the detector");
				// Setting Value is all the user does; no button is pressed, so the form must send
				// the position on the change itself, which the driver read below confirms.
				gain.Value = 60m;
				float pot;
				driver.GetLampOpticsAdjustPotPosition(out pot);
				Assert.AreEqual(60f, pot);
				ConsoleLabel aMinusB = FormTesting.Field<ConsoleLabel>(form, "AMinusBValue");
				System.Xml.XmlDocument status = new System.Xml.XmlDocument();
				status.LoadXml(driver.RIStatusXml);
				// A minus B taken from the driver's own status, so the label can be compared with
				// the detector's figure rather than with a fixed number.
				int imbalance = int.Parse(status.DocumentElement["DiodeA"].InnerText) - int.Parse(status.DocumentElement["DiodeB"].InnerText);
				Assert.Greater(imbalance, 0, "the pot off the middle unbalances the diodes");
				// Shown with the culture's group separator.
				Assert.IsTrue(Pump(() => System.Text.RegularExpressions.Regex.Replace(aMinusB.Text, "[^0-9-]", "") == imbalance.ToString()), aMinusB.Text);
			}
		}

		/// <summary>The user brings the dialog to the front: it polls the status while it is the active window.</summary>
		static void Activate(Form form)
		{
			// OnActivated is protected on Form, so it is found with NonPublic | Instance and
			// invoked with empty event args, which raises the Activated event the form's polling
			// depends on.
			typeof(Form).GetMethod("OnActivated", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
		}

		[Test]
		public void AutozeroOffsetDialogShowsTheOffsetAndResetsIt()
		{
			RemoteW2414 driver = new RemoteW2414(null, "W2414#P6");
			// The autozero is done before the dialog opens, so the first status the dialog reads
			// already holds the offset it took.
			driver.Autozero();
			using (RIAutoZeroOffset dialog = new RIAutoZeroOffset(driver))
			{
				dialog.Show();
				Activate(dialog);
				ConsoleLabel offset = FormTesting.Field<ConsoleLabel>(dialog, "RIValueLabel");
				// StartsWith allows for the decimal places and group separators the label formats
				// the value with.
				Assert.IsTrue(Pump(() => offset.Text.StartsWith("1250")), "the offset the autozero took: " + offset.Text);
				FormTesting.Field<ConsoleButton>(dialog, "resetOffsetButton").PerformClick();
				// The reset brings the label back to exactly "0.000", the offset before the
				// autozero.
				Assert.IsTrue(Pump(() => offset.Text == "0.000"), "back to the offset before the autozero: " + offset.Text);
			}
		}

		[Test]
		public void AutozeroOffsetResetIsLoggedAsTheOffsetResult()
		{
			RemoteRI driver = new RemoteRI(null, "ACQ-RI#P9");
			driver.Autozero();
			// One second back, in the same sortable text form as DATETIMETZ, so an entry written
			// by the dialog just after this point still compares as on or after it.
			string start = DateTime.Now.AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
			using (RIOffsetDialog dialog = new RIOffsetDialog(driver))
			{
				dialog.Show();
				Activate(dialog);
				ConsoleLabel offset = FormTesting.Field<ConsoleLabel>(dialog, "RIValueLabel");
				Assert.IsTrue(Pump(() => offset.Text.StartsWith("1250")), offset.Text);
				FormTesting.Field<ConsoleButton>(dialog, "resetOffsetButton").PerformClick();
				// Cancel closes the dialog. The entry for the reset is then expected to be in the
				// log.
				FormTesting.Field<ConsoleButton>(dialog, "cancelButton").PerformClick();
			}
			// The diagnostic log entry the dialog wrote, read back as the console's log viewer reads it.
			using (System.Data.IDbCommand command = new LogWriter().GetNewCommand("SELECT DATA FROM ACQUITYDATA WHERE CLASS='Diagnostic' AND SOURCE=@s AND DATETIMETZ>=@t"))
			{
				System.Data.IDbDataParameter source = command.CreateParameter();
				source.ParameterName = "@s";
				// Entries are filtered by the driver's RIName, so entries from other drivers in
				// the same log are not picked up.
				source.Value = driver.RIName;
				command.Parameters.Add(source);
				System.Data.IDbDataParameter since = command.CreateParameter();
				since.ParameterName = "@t";
				since.Value = start;
				command.Parameters.Add(since);
				command.Connection.Open();
				// ExecuteScalar returns the DATA of the first matching row. The same declaration
				// also introduces text for XmlToText's output.
				string entry = (string)command.ExecuteScalar(), text;
				command.Connection.Close();
				// The console's form manager must recognise the entry as an offset result and turn
				// it into text; the offset before the reset, 1250, must appear in that text.
				Assert.IsTrue(new RIFormManager().XmlToText(entry, out text), "the entry is the offset's result: " + entry);
				StringAssert.Contains("1250", text, "the offset before the reset");
			}
		}

		[Test]
		public void RearPanelSwitchReachesTheDetectorAndItsStateComesBack()
		{
			RemoteW2414 driver = new RemoteW2414(null, "W2414#P7");
			using (W2414RearPanel panel = new W2414RearPanel(driver))
			{
				panel.Show();
				Activate(panel);
				PictureBox switch1 = FormTesting.Field<PictureBox>(panel, "switch1Image");
				// OnClick is protected on Control, so the picture-box switch is clicked by
				// reflection, as a user click would.
				typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(switch1, new object[] { EventArgs.Empty });
				System.Xml.XmlDocument status = new System.Xml.XmlDocument();
				status.LoadXml(driver.RIStatusXml);
				Assert.AreEqual("On", status.DocumentElement["Switch1"].InnerText, "the switch closed on the detector");
				// The switch is changed on the driver side this time; the panel's private
				// switch1On flag must follow through its status polling.
				driver.SetSwitchState(false);
				Assert.IsTrue(Pump(() => !FormTesting.Field<bool>(panel, "switch1On")), "the panel shows the switch the detector reports");
			}
		}

		[Test]
		public void LeakDetectorFormSetsTheSensorOfTheDetector()
		{
			RemoteW2414 driver = new RemoteW2414(null, "W2414#P8");
			remote.Instruments.Add(driver);
			// The global form list is replaced for this test and restored in the finally block, so
			// other tests and forms see the original list.
			System.Collections.SortedList before = Globals.instrumentFormList;
			using (ParentForm parent = new ParentForm())
			{
				W2414FormManager manager = new W2414FormManager();
				manager.Initialize(driver.Name, parent, null, null);
				// The leak detector form finds instrument managers through this list, keyed by
				// FormKey and ordered by FormKeyCompare; here it holds only this driver's manager.
				Globals.instrumentFormList = new System.Collections.SortedList(new FormKeyCompare());
				Globals.instrumentFormList.Add(new FormKey(1, driver.Name), manager);
				try
				{
					using (LeakDetectorForm form = new LeakDetectorForm(parent))
					{
						form.Show();
						Activate(form);
						// The manager's first leak-sensor control, which the form is expected to
						// have placed on itself.
						LeakDetectorUserControl sensor = manager.LeakDetControls[0];
						Assert.AreSame(form, sensor.LeakDetectorControl.FindForm(), "the detector's sensor is listed");
						ConsoleLabel config = FormTesting.Field<ConsoleLabel>(sensor, "config");
						Assert.IsTrue(Pump(() => config.Text == "Enabled"), config.Text);
						sensor.SetLeakDetectConfig(false);
						// ILeakDetector is named explicitly to read the sensor's configuration
						// through that interface.
						Assert.AreEqual(ElveZa.Remote.LeakDetectorConfig.Disabled, ((ElveZa.Remote.ILeakDetector)driver).Config(0));
						Assert.IsTrue(Pump(() => config.Text == "Disabled"), config.Text);
					}
				}
				finally
				{
					Globals.instrumentFormList = before;
				}
			}
		}

		[Test]
		public void FlowCellTemperatureDialogSendsTheTemperatureUnderADecimalCommaLocale()
		{
			RemoteW2414 driver = new RemoteW2414(null, "W2414#P10");
			// Waits until the driver is on line before opening the dialog.
			Assert.IsTrue(Pump(() => driver.IsOnLine));
			// A WinForms timer ticks on the UI thread even while ShowSetFlowCellTemp runs its
			// modal loop. That lets it find the modal dialog and answer it as a user would.
			Timer answer = new Timer { Interval = 100 };
			answer.Tick += delegate
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
				if (dialog == null)
					return;
				// Disposing the timer on the first tick that finds a dialog means the dialog is
				// answered once only.
				answer.Dispose();
				// 45.5 is set as a float and then confirmed through the private okButton_Click
				// handler.
				dialog.GetType().GetProperty("SettingValue").SetValue(dialog, 45.5f, null);
				dialog.GetType().GetMethod("okButton_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
				// If the OK handler left the dialog open, Cancel ends the modal loop. The test
				// then fails on its result instead of hanging.
				if (dialog.Visible && dialog.DialogResult == DialogResult.None)
					dialog.DialogResult = DialogResult.Cancel;
			};
			CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// de-DE writes decimals with a comma, so 45.5 would be text "45,5". The test checks
			// the value still reaches the detector as 45.5.
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				answer.Start();
				Assert.IsTrue(W2414RIGlobals.ShowSetFlowCellTemp(driver, "40.0"));
			}
			finally
			{
				// Restored in finally so the German culture never leaks into later tests on this
				// thread.
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
			System.Xml.XmlDocument status = new System.Xml.XmlDocument();
			// The status is reloaded on every pump because the driver's status text is replaced as
			// new status arrives; the set point must read "45.5" with a point.
			Assert.IsTrue(Pump(() => { status.LoadXml(driver.RIStatusXml); return status.DocumentElement["FlowCellTempSetpoint"].InnerText == "45.5"; }),
				status.DocumentElement["FlowCellTempSetpoint"].InnerText);
		}

		[Test]
		public void PurgeDialogStartsAndStopsThePurge()
		{
			RemoteRI driver = new RemoteRI(null, "ACQ-RI#P4");
			using (RIPurgeForm dialog = new RIPurgeForm(driver))
			{
				dialog.Show();
				Button start = FormTesting.Field<ConsoleButton>(dialog, "startStopButton");
				Assert.IsTrue(Pump(() => start.Enabled));
				start.PerformClick();
				Assert.IsTrue(Pump(() => driver.IsPurging), "the purge runs");
				Assert.IsTrue(Pump(() => start.Enabled), "the start button became the stop button");
				start.PerformClick();
				Assert.IsTrue(Pump(() => !driver.IsPurging), "the purge stops");
			}
		}
	}
}
