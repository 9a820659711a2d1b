/*
 * Runs the sample manager's console plug-in against a server system built in this process.
 * StartServer writes the components file, creates and initializes the system, and points the
 * static Globals at it and at one MDI window, so Globals.GetFormManager loads the plug-in and its
 * extra pages. Every test shares that window and the one driver interface. A test changes the
 * device through the driver, or clicks through a dialog. WaitFor then pumps window messages until
 * the screens, which poll while they are active, show the new state. StopConsole clears the same
 * statics afterwards, so later fixtures in the process start without them.
 */
extern alias SM;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using IRemoteSM = SM::ElveZa.Remote.IRemoteSM;
using ServerLibEnum = SM::ElveZa.Remote.ServerLibEnum;

// Under ServerFolders (namespace ElveZa.ServerTests): the server's data files and folders point at this machine.
namespace ElveZa.ServerTests.SampleManager
{
	/// <summary>
	/// The sample manager's console plug-in as the console loads it: the server's system in this process creates the
	/// driver over the device stand-in from ConsoleComponents.xml; the console's loader
	/// (Globals.GetFormManager) loads ElveZa.ConsolerFTN from the same file, initializes its form manager and,
	/// for the additional forms it names, the column page (ElveZa.CoreColumn) and the sample organizer's
	/// (ElveZa.CoreSampleOrganizer).
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class ConsolerFTNTests
	{
		/// <summary>
		/// Type is the key both of the components entry and of GetFormManager. Id is the instrument
		/// ID that is put in the system XML and passed to GetRemoteInterface, and it begins with
		/// Type followed by '#'.
		/// </summary>
		const string Type = "ACQ-rFTN", Id = "ACQ-rFTN#M08UPS001M";
		/// <summary>
		/// Only the ACQ-rFTN entry has a Server part, so only it gets a driver. The column and
		/// organizer entries have only Client parts, and their keys are the AdditionalForms that
		/// the first test expects.
		/// </summary>
		const string Components =
			"<ACQ-rCOLUMNFTN><Client><Module>ElveZa.CoreColumn</Module><FormManager>ElveZa.ColumnFormManager</FormManager>" +
			"<TreeOrder>8</TreeOrder><Version>0.0.0.0</Version><PublicKeyToken>null</PublicKeyToken></Client></ACQ-rCOLUMNFTN>" +
			"<ACQ-rFTN><Server><Module>ElveZa.RemoterFTN</Module><Class>ElveZa.RemoteRFTN</Class><Version>0.0.0.0</Version>" +
			"<PublicKeyToken>null</PublicKeyToken></Server><Client><Module>ElveZa.ConsolerFTN</Module>" +
			"<FormManager>ElveZa.rFTNFormManager</FormManager><TreeOrder>2</TreeOrder><Version>0.0.0.0</Version>" +
			"<PublicKeyToken>null</PublicKeyToken></Client></ACQ-rFTN>" +
			"<ACQ-rSAMPLEORGANIZERFTN><Client><Module>ElveZa.CoreSampleOrganizer</Module><FormManager>ElveZa.SOFormManager</FormManager>" +
			"<TreeOrder>7</TreeOrder><Version>0.0.0.0</Version><PublicKeyToken>null</PublicKeyToken></Client></ACQ-rSAMPLEORGANIZERFTN>";
		/// <summary>
		/// One MDI container serves the whole fixture, so forms that earlier tests showed or loaded
		/// stay among its MdiChildren.
		/// </summary>
		SMConsoleWindow mdiParent;
		/// <summary>
		/// Set once in StartServer. Tests call it directly to change device state that the screens
		/// and dialogs must then show.
		/// </summary>
		IRemoteSM driver;

		[OneTimeSetUp]
		public void StartServer()
		{
			// Reuses the other fixture's setup on a throwaway instance. It puts the registry key
			// and ICS resource file in place and initializes the driver assembly's resources
			// before the system creates a driver.
			new ElveZa.SampleManagerTests.RemoteRFTNTests().InstallIcsResources();
			// Written before RemoteInstr is created, because the system builds the driver from the
			// components file.
			ServerFolders.WriteComponents(Components);
			// The server's system of one sample manager.
			Remote.IRemote system = new RemoteInstr("SMSystem", "<TalrelorInstruments><Instrument><ID>" + Id + "</ID></Instrument></TalrelorInstruments>");
			// Must run before GetRemoteInterface below hands out the driver.
			system.RemoteSystem.InitializeSystem();
			// The console loader reads the system from this static. The two lines after it clear
			// the form list and configuration left cached by any earlier fixture, so they are read
			// afresh.
			Globals.s_IRemote = system;
			Globals.instrumentFormList = null;
			ForgetSystemConfig();
			// The sample manager has its organizer (as Configure > Sample organizer leaves it).
			driver = (IRemoteSM)system.GetRemoteInterface(Id);
			// Gives the driver an organizer, whose serial number "SO0042" the organizer page test
			// expects back through SOFormManager.SerialNumber.
			driver.SetSampleOrganizerID("SO0042", "10.0.0.9");
			// The plug-ins' resources, initialized as the console does on loading them.
			foreach (System.Type main in new[] { typeof(rFTNFormManager), typeof(ColumnFormManager), typeof(SOFormManager) })
				foreach (System.Type t in main.Assembly.GetTypes())
					if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
						t.InvokeMember("Initialize", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static,
							null, null, new object[] { t.Assembly });
			// IsMdiContainer lets LoadForms and ShowForm add the screens as MdiChildren, which
			// Show and the assertions search.
			mdiParent = new SMConsoleWindow { IsMdiContainer = true };
			// The form managers reach the main window only through this static, typed as
			// IParentForm.
			Globals.theParentForm = mdiParent;
		}

		[OneTimeTearDown]
		public void StopConsole()
		{
			// Resets the statics that StartServer set, so nothing refers to this system after the
			// fixture ends.
			Globals.instrumentFormList = null;
			Globals.s_IRemote = null;
			Globals.theParentForm = null;
			ForgetSystemConfig();
			mdiParent.Dispose();
		}

		static void ForgetSystemConfig()
		{
			// Writes an empty string into the private static field by reflection. If the field did
			// not exist, GetField would return null and SetValue would throw.
			typeof(Globals).GetField("systemConfigXml", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
		}

		static T Manager<T>(string type) where T : class
		{
			// Through "as", both a null manager and one of another class come out as null, and the
			// assertion fails the test for either.
			T manager = Globals.GetFormManager(type) as T;
			Assert.That(manager, Is.Not.Null);
			return manager;
		}

		/// <summary>
		/// Pumps the screen's messages (up to 10 s) until the condition holds.
		/// </summary>
		static void WaitFor(Func<bool> condition)
		{
			// At most 200 rounds of DoEvents plus a 50 ms sleep, about 10 s. DoEvents is what lets
			// timer-driven status polling run on this STA thread. The condition is tested once
			// more after the loop, so a state reached on the last round still passes.
			for (int i = 0; i < 200 && !condition(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.That(condition(), Is.True);
		}

		Form Show(IFormManager manager, string name, System.Type type)
		{
			// The parent is shown first, so that ShowForm's child has a visible MDI container to
			// open in.
			mdiParent.Show();
			manager.ShowForm(name);
			// Takes the first MDI child of the requested class, whether this call created it or an
			// earlier test did. If there is none, Find returns null and Activate throws.
			Form form = Array.Find(mdiParent.MdiChildren, f => type.IsInstanceOfType(f));
			// The user brings the screen to the front: it polls the status while it is the active one.
			form.Activate();
			// Processes the activation messages before the caller starts changing device state.
			Application.DoEvents();
			return form;
		}

		static object Field(object o, string name)
		{
			// Looks the field up on the runtime type. A private field declared on a base class is
			// not found, so GetField returns null and GetValue throws.
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
		}

		[Test]
		public void ConsoleLoadsThePluginWithItsScreensAndAdditionalPages()
		{
			rFTNFormManager manager = Manager<rFTNFormManager>(Type);
			// The child nodes' texts are the screen names that Show appends to TopFormNodeName,
			// and the order checked is Interactive Display first, then R-Theta.
			TreeNode node = manager.GetSubSystemNavigatorNode(null);
			Assert.That(node.Text, Is.EqualTo("Sample Manager FTN-R"));
			Assert.That(new[] { node.Nodes[0].Text, node.Nodes[1].Text }, Is.EqualTo(new[] { "Interactive Display", "R-Theta" }));
			// The sample manager's 30 cm column module and its organizer get their own pages.
			Assert.That(manager.AdditionalForms, Is.EquivalentTo(new[] { "ACQ-rCOLUMNFTN", "ACQ-rSAMPLEORGANIZERFTN" }));
			// LoadForms creates the three screens as MDI children in one call, and it also fills
			// the status control, the image and the two counter controls checked below.
			manager.LoadForms();
			Assert.That(mdiParent.MdiChildren, Has.Some.InstanceOf<rFTNTopForm>().And.Some.InstanceOf<rFTNSchematicForm>()
				.And.Some.InstanceOf<rFTNRotaryMechanismForm>());
			Assert.That(manager.StatusControl, Is.InstanceOf<rFTNStatusControl>());
			Assert.That(manager.Image, Is.InstanceOf<rFTNInstrumentImage>());
			Assert.That(manager.CounterControls.Length, Is.EqualTo(2));
		}

		[Test]
		public void TheValveAndTemperatureComeBackToTheInteractiveDisplay()
		{
			rFTNFormManager manager = Manager<rFTNFormManager>(Type);
			// A screen's name is TopFormNodeName, a space and its node text, as the navigator node
			// test lists them.
			Form schematic = Show(manager, manager.TopFormNodeName + " Interactive Display", typeof(rFTNSchematicForm));
			// Changes the device through the fixture's driver, not through the screen. The
			// schematic learns of it only by polling while it is active.
			driver.SetColumnTemp(true, 45);
			driver.SetInjectValvePosition(ServerLibEnum.InjectValvePosition.Inject);
			Control valve = schematic.Controls.Find("injectionValveState", true)[0];
			Control setPoint = schematic.Controls.Find("columnTempSetPoint", true)[0];
			// The set point shows with one decimal (45 becomes "45.0"). Turning the column heater
			// off makes it read "Off".
			WaitFor(() => valve.Text == "Inject" && setPoint.Text == "45.0");
			driver.SetColumnTemp(false, 0);
			WaitFor(() => setPoint.Text == "Off");
		}

		[Test]
		public void TheNeedleAxisSensorComesBackToTheRThetaScreen()
		{
			rFTNFormManager manager = Manager<rFTNFormManager>(Type);
			Form rTheta = Show(manager, manager.TopFormNodeName + " R-Theta", typeof(rFTNRotaryMechanismForm));
			// ZHomeLED is a private field of the R-Theta form.
			ConsoleStatusLED zHome = (ConsoleStatusLED)Field(rTheta, "ZHomeLED");
			// Moving the needle down leaves the Z home sensor, so the LED turns off. Moving it
			// back up turns the LED green.
			driver.ZMoveDiag(ServerLibEnum.MotorLocations.Down);
			WaitFor(() => zHome.Mode == LED.Mode.Off);
			driver.ZMoveDiag(ServerLibEnum.MotorLocations.Up);
			WaitFor(() => zHome.Mode == LED.Mode.Green);
		}

		[Test]
		public void RAxisCalibrationThroughItsDialog()
		{
			rFTNFormManager manager = Manager<rFTNFormManager>(Type);
			// The dialog is given the manager's own driver interface, which is read from its
			// "iRemoterFTN" field.
			using (CalibrateRAxisForm form = new CalibrateRAxisForm((IRemoteSM)Field(manager, "iRemoterFTN")))
			{
				Assert.That(form.StartCalibration(), Is.True);
				// A 0.2 mm R jog comes back in the results text with two decimals, as "ROffset
				// 0.20 mm".
				form.Jog(ServerLibEnum.AxisToJog.RMT_JOG_R_AXIS, 0.2f);
				form.Calibrate();
				// Results arrive asynchronously, so the test waits until the text starts with
				// "Passed".
				WaitFor(() => form.Results.StartsWith("Passed"));
				StringAssert.Contains("ROffset 0.20 mm", form.Results);
			}
		}

		[Test]
		public void NeedleCalibrationThatJogsTooFarFails()
		{
			rFTNFormManager manager = Manager<rFTNFormManager>(Type);
			using (CalibrateNeedleZAxisForm form = new CalibrateNeedleZAxisForm((IRemoteSM)Field(manager, "iRemoterFTN")))
			{
				form.StartCalibration();
				// A 5.5 Z jog is expected to end in a result starting with "Failed".
				form.Jog(ServerLibEnum.AxisToJog.RMT_JOG_Z_AXIS, 5.5f);
				form.Calibrate();
				WaitFor(() => form.Results.StartsWith("Failed"));
			}
		}

		[Test]
		public void ThePreheaterSettingComesBackWhenItsDialogReopens()
		{
			// The same driver interface that the console's dialogs use, read from the manager.
			IRemoteSM sm = (IRemoteSM)Field(Manager<rFTNFormManager>(Type), "iRemoterFTN");
			using (SMConfigPreheater form = new SMConfigPreheater(sm))
			{
				// The dialog is shown first, so its controls exist before the radio button is set
				// and OK is clicked.
				form.Show();
				((RadioButton)Field(form, "preheaterDisabled")).Checked = true;
				((Button)Field(form, "okButton")).PerformClick();
			}
			// Opens a new dialog on every round, disposing each one, until a freshly loaded dialog
			// shows the preheater as disabled.
			WaitFor(() => { using (SMConfigPreheater form = new SMConfigPreheater(sm)) return ((RadioButton)Field(form, "preheaterDisabled")).Checked; });
		}

		[Test]
		public void TheCompartmentTestTellsWhatToDoWhileTheSampleTemperatureIsOffAndCaptionsEachValue()
		{
			// This dialog is built on the fixture's driver directly, with no form manager
			// involved.
			using (CompartmentTemperatureTestForm form = new CompartmentTemperatureTestForm(driver))
			{
				form.Show();
				// The instructions are filled in after the dialog loads, so the test waits for
				// non-empty text before checking how it starts.
				WaitFor(() => ((Control)Field(form, "instructions")).Text != "");
				StringAssert.StartsWith("Set a sample temperature", ((Control)Field(form, "instructions")).Text);
				StringAssert.StartsWith("Checks that the sample compartment temperature", ((Control)Field(form, "functionState")).Text);
				((Button)Field(form, "resultsButton")).PerformClick();
				// Each pair names a caption field and the value field it labels.
				foreach (string[] pair in new[] { new[] { "consoleLabel8", "sampleSetpointBox" }, new[] { "consoleLabel16", "sampleTempBox" },
					new[] { "consoleLabel1", "roomTempBox" }, new[] { "consoleLabel7", "testPassed" }, new[] { "sampleCompTempDrop", "minSpec" } })
				{
					Control caption = (Control)Field(form, pair[0]), value = (Control)Field(form, pair[1]);
					Assert.That(caption.Text, Is.Not.Empty, pair[0]);
					// "Beside" means the same parent, the same Top, and the caption's right edge
					// at or left of the value's left edge.
					Assert.That(caption.Parent == value.Parent && caption.Top == value.Top && caption.Right <= value.Left, pair[0] + " beside " + pair[1]);
				}
				// The results panel's captions, values and Print button lie within the dialog once Results shows them.
				Control panel = (Control)Field(form, "resultsPanel");
				// Child bounds are relative to the panel, so they are shifted by the panel's Left
				// and Top before being tested against the dialog's client area.
				foreach (Control c in panel.Controls)
					Assert.That(form.ClientRectangle.Contains(new Rectangle(c.Left + panel.Left, c.Top + panel.Top, c.Width, c.Height)), c.Name + " within the dialog");
			}
		}

		[Test]
		public void TheVolumeConfigurationShowsTheDevicesLoopSize()
		{
			rFTNFormManager manager = Manager<rFTNFormManager>(Type);
			// The loop size is set on the device before the dialog opens, so the dialog can only
			// learn it from the device.
			driver.SetLoopSize(ServerLibEnum.LoopSize.VLoop250uL_3);
			using (VolumeConfigurationForm form = new VolumeConfigurationForm((IRemoteSM)Field(manager, "iRemoterFTN")))
			{
				form.Show();
				ComboBox loop = (ComboBox)Field(form, "loopSize");
				// OK parses the chosen size as a number; the device's size comes back through its status.
				Assert.That(loop.Items, Is.EqualTo(new[] { "0", "50", "100", "250", "1000" }));
				// VLoop250uL_3 is expected to select "250". The test waits because the value
				// arrives with the device's status.
				WaitFor(() => loop.Text == "250");
			}
		}

		[Test]
		public void PlateSetupAndNumericReferencingDialogs()
		{
			rFTNFormManager manager = Manager<rFTNFormManager>(Type);
			IRemoteSM sm = (IRemoteSM)Field(manager, "iRemoterFTN");
			// CreateDirectory returns the existing folder if there is one, so reruns do not fail
			// here.
			string plates = Directory.CreateDirectory(Path.Combine(AcquitySettings.InstrumentsDirectory, "Plates")).FullName;
			File.WriteAllText(Path.Combine(plates, "Current Plate Setup.xml"), "<PlateSetup />");
			// The module's own plate setup starts as a copy of the system's.
			File.Delete(Path.Combine(plates, Id + " Plate Setup.xml"));
			// The plate definition's traversal is the value that the dialog is expected to show
			// first.
			File.WriteAllText(Path.Combine(plates, "384 well.plate"), "<Plate><Position>0</Position><PlateDef><Name>384 well</Name>" +
				"<Referencing><PlateTraversal>HorizontalDiscontinuous</PlateTraversal></Referencing></PlateDef></Plate>");
			using (NumericReferencing form = new NumericReferencing(sm))
			{
				Assert.That(form.Traversal, Is.EqualTo("HorizontalDiscontinuous"));
				form.Show();
				// Once OK is clicked, the new traversal must be readable from the fixture's
				// driver. Both interfaces belong to the same instrument Id.
				form.Traversal = "VerticalDiscontinuous";
				((Button)form.AcceptButton).PerformClick();
			}
			Assert.That(driver.PlateTraversal, Is.EqualTo("VerticalDiscontinuous"));
			// Assigns the "384 well" plate to position 1. PlateSetup must then list it there, and
			// the bed layout must contain its definition.
			sm.SetPlateNames(new System.Collections.Generic.Dictionary<int, string> { { 1, "384 well" } });
			using (PlateSetup form = new PlateSetup(sm))
				Assert.That(form.Plates[1], Is.EqualTo("384 well"));
			StringAssert.Contains("<Name>384 well</Name>", driver.BedLayout);
		}

		[Test]
		public void TheSampleOrganizerPageShowsTheShelvesAfterAScan()
		{
			// The organizer page's manager is loaded by its own components key.
			SOFormManager manager = Manager<SOFormManager>("ACQ-rSAMPLEORGANIZERFTN");
			Assert.That(manager.SerialNumber, Is.EqualTo("SO0042"));
			Form top = Show(manager, manager.TopFormNodeName, typeof(SampleOrganizerTopForm));
			// Scan returns true once the scan starts. The shelves' plate count then comes back
			// through status, so the test waits for the label to read "21".
			Assert.That(((SampleOrganizerTopForm)top).Scan(), Is.True);
			ConsoleLabel plates = (ConsoleLabel)Field(top, "plates");
			WaitFor(() => plates.Text == "21");
			Assert.That(mdiParent.MdiChildren, Has.Some.InstanceOf<SOSchematicForm>());
		}

		[Test]
		public void TheOrganizerConfigurationOffersTheOrganizerTheNetworkScanFinds()
		{
			// Configure > Sample organizer lists the organizers of the server's network scan (the scan stand-in's list).
			using (SMConfiguration config = new SMConfiguration("M08UPS001M"))
			{
				config.SerialNumber = "S08UPO003M";
				Assert.That(config.SerialNumber, Is.EqualTo("S08UPO003M"));
				Assert.That(config.IpAddress, Is.EqualTo("127.0.0.13"));
			}
		}

		[Test]
		public void TheColumnPageLoadsForTheColumnModule()
		{
			ColumnFormManager manager = Manager<ColumnFormManager>("ACQ-rCOLUMNFTN");
			TreeNode node = manager.GetSubSystemNavigatorNode(null);
			// The column page's navigator node has three screens.
			Assert.That(node.Nodes.Count, Is.EqualTo(3));
			manager.LoadForms();
			Assert.That(mdiParent.MdiChildren, Has.Some.InstanceOf<ColumnTopForm>());
			// The image matches the CH30A column module that the driver reports for this sample
			// manager.
			Assert.That(manager.Image, Is.InstanceOf<CH30AInstrumentImage>());
		}

		[Test]
		public void TheSealTestsResultsShowBesideTheirCaptionsWithinTheDialog()
		{
			using (SMNeedleSealReadinessTest form = new SMNeedleSealReadinessTest(driver))
			{
				form.Show();
				((Button)Field(form, "resultsButton")).PerformClick();
				// Processes the messages that lay out the results panel once the Results button
				// has shown it.
				Application.DoEvents();
				Control panel = (Control)Field(form, "resultsPanel");
				foreach (string[] row in new[] { new[] { "passedLabel", "testPassed" }, new[] { "pressureDiffLabel", "pressureDifference" }, new[] { "flowLabel", "flow" } })
				{
					Control caption = (Control)Field(form, row[0]), value = (Control)Field(form, row[1]);
					Assert.That(caption.Text, Is.Not.Empty);
					Assert.That(caption.Right, Is.LessThanOrEqualTo(value.Left), row[0]);
					// The caption's vertical middle must fall within the value's top and bottom.
					Assert.That(caption.Top + caption.Height / 2, Is.InRange(value.Top, value.Bottom), row[0]);
				}
				foreach (Control c in panel.Controls)
					if (c.Visible)
						Assert.That(form.ClientRectangle.Contains(form.RectangleToClient(panel.RectangleToScreen(c.Bounds))), Is.True, c.Name);
			}
		}
	}

	/// <summary>The console's main window as the form managers use it (the navigator, the status bar).</summary>
	class SMConsoleWindow : ConsoleForm, IParentForm
	{
		/// <summary>
		/// Implements IParentForm for the form managers, where most members do nothing or hold
		/// controls that no one displays.
		/// </summary>
		public void SetFormCaption(string caption) { Text = caption; }
		public bool FreezePainting { get; set; }
		public void SetSchematicSize() { }
		/// <summary>
		/// Hands back the same static list that the fixture clears, so managers and Globals see one
		/// list.
		/// </summary>
		public SortedList InstrumentFormList { get { return Globals.instrumentFormList; } }
		public PictureBox SystemLed { get; } = new PictureBox();
		public ToolTip ToolTipOnParentForm { get; } = new ToolTip();
		public ConsoleLabel SubStatus { get; } = new ConsoleLabel();
		/// <summary>
		/// There is no runtime counter. GetLed returns no image and rank 0, so anything rendering
		/// LEDs gets null.
		/// </summary>
		public Talrelor.Controls.CounterControl RuntimeCounter { get { return null; } }
		public ConsoleLabel InjectionsRemainingValue { get; } = new ConsoleLabel();
		public ConsoleLabel InjectionsRemainingText { get; } = new ConsoleLabel();
		public void SetRuntimeCounter(double currentRuntime, double maxRuntime) { }
		public Bitmap GetLed(string ledState, out int rank) { rank = 0; return null; }
		public ConsoleTreeView NavigatorTree { get; } = new ConsoleTreeView();
		public string SystemDesciption { get { return "SMSystem"; } }
		public void ShowPage(object sender, EventArgs e) { }
		public void ShowSystem(object sender, EventArgs e) { }
		public void PopulateNavigator() { }
		/// <summary>
		/// Status bar text is kept in the SubStatus label, where a test can read it.
		/// </summary>
		public void SetStatusBarText(string s) { SubStatus.Text = s; }
	}
}
