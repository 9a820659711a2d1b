/*
 * Starts a one-detector server in this process and opens the PDA console plug-in through the
 * console's own loader, then drives it as an operator would. Each test gets the form manager from
 * Globals.GetFormManager and opens its forms, panel or dialogs inside ConsoleWindow. It then waits
 * for the detector's status to reach the controls, and Status reads the same values straight from
 * the detector's status XML for comparison. Setup and teardown set and clear the console globals
 * that the loader and form managers share. The fixture runs in a single-threaded apartment, as
 * Windows Forms requires.
 */
extern alias PDA;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ElveZa.CommonFormsTests;
using Microsoft.Win32;
using NUnit.Framework;

// Under ServerFolders (namespace ElveZa.ServerTests): the server's data files and folders point at this machine.
namespace ElveZa.ServerTests.PDA
{
	/// <summary>
	/// The PDA console plug-in as the console loads it: the server in this process creates the PDA driver over the
	/// device stand-in from ConsoleComponents.xml for its system of one PDA, the console's loader
	/// (Globals.GetFormManager) loads ElveZa.ConsolePDA from the same file and initializes its form manager.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class ConsolePDATests
	{
		/// <summary>
		/// Type keys the components file and the registry entries; Id names the system's only
		/// instrument.
		/// </summary>
		const string Type = "ACQ-PDA", Id = "ACQ-PDA#F08UPD003M";
		ConsoleWindow mdiParent;

		[OneTimeSetUp]
		public void StartServer()
		{
			// Puts the detector's resource file and registry key where the driver expects them,
			// using the driver fixture's setup.
			new ElveZa.PDATests.RemotePDATests().InstallIcsResources();
			// Names the server driver class, and the console module and form manager class that
			// the loader loads for this instrument type.
			ServerFolders.WriteComponents("<ACQ-PDA><Server><Module>ElveZa.RemotePDA</Module><Class>ElveZa.RemotePDA</Class>" +
				"<Version>0.0.0.0</Version><PublicKeyToken>null</PublicKeyToken></Server><Client><Module>ElveZa.ConsolePDA</Module>" +
				"<FormManager>ElveZa.PDAFormManager</FormManager><TreeOrder>3</TreeOrder><Version>0.0.0.0</Version>" +
				"<PublicKeyToken>null</PublicKeyToken></Client></ACQ-PDA>");
			// The server's system of one PDA detector.
			Remote.IRemote system = new RemoteInstr("PDASystem", "<TalrelorInstruments><Instrument><ID>" + Id + "</ID></Instrument></TalrelorInstruments>");
			system.RemoteSystem.InitializeSystem();
			// The loader and the form managers reach the server through this global.
			Globals.s_IRemote = system;
			// Cleared so the loader starts with no form managers kept from another fixture.
			Globals.instrumentFormList = null;
			// As in a console process that has not read its system's configuration yet (it reads it once).
			typeof(Globals).GetField("systemConfigXml", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, "");
			// The console's main window, which the loader gives the form managers.
			mdiParent = new ConsoleWindow { IsMdiContainer = true };
			Globals.theParentForm = mdiParent;
		}

		[OneTimeTearDown]
		public void StopConsole()
		{
			// Clears the globals so that the next fixture's loader starts afresh.
			Globals.instrumentFormList = null;
			Globals.s_IRemote = null;
			Globals.theParentForm = null;
			mdiParent.Dispose();
		}

		[Test]
		public void ConsoleLoadsThePluginWhoseNodeAndScreensOpen()
		{
			// The loader reads the components file, loads the module and returns its form manager;
			// the cast gives null if the manager is of another type.
			PDAFormManager manager = Globals.GetFormManager(Type) as PDAFormManager;
			Assert.That(manager, Is.Not.Null);
			Assert.That(manager.Instrument, Is.Not.Null);
			// The navigator node has one child, matching the single configured detector.
			TreeNode node = manager.GetSubSystemNavigatorNode(null);
			Assert.That(node.Nodes.Count, Is.EqualTo(1));
			manager.LoadForms();
			// The detector's top form and its schematic, children of the console's main window.
			Assert.That(mdiParent.MdiChildren.Length, Is.EqualTo(2));
			Assert.That(manager.StatusControl, Is.InstanceOf<PDAStatusControl>());
		}

		[Test]
		public void CalibrationConstantsEnteredInTheConsoleReachTheDetector()
		{
			// Compat gives the calls that check the server's version before they are sent.
			IPDAFormManagerCompatibility compat = PDAGlobals.Compat(Id);
			// The stand-in's configuration gives IcsVersion 1.60: every version-gated call goes through.
			Assert.That(compat.IsServer160(true), Is.True);
			Assert.That(compat.SetCalibrationConstants(191.5f, 799.25f, PDA::ElveZa.Remote.ServerLibEnum.PDACalType.ctManual), Is.True);
			float lambda1, lambda512;
			PDA::ElveZa.Remote.ServerLibEnum.PDACalType calType;
			// Reading back returns the values just set, so the constants reached the detector and
			// not only the console.
			Assert.That(compat.GetCalibrationConstants(out lambda1, out lambda512, out calType), Is.True);
			Assert.That(new[] { lambda1, lambda512 }, Is.EqualTo(new[] { 191.5f, 799.25f }));
			Assert.That(calType, Is.EqualTo(PDA::ElveZa.Remote.ServerLibEnum.PDACalType.ctManual));
		}

		/// <summary>
		/// Parses the detector's current status XML and returns the text of one child element of
		/// its root.
		/// </summary>
		static string Status(string element)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(PDAGlobals.Compat(Id).PDAStatusXml);
			return doc.DocumentElement[element].InnerText;
		}

		[Test]
		public void ControlPanelShowsTheDetectorsStateAndSendsAutozero()
		{
			PDAFormManager manager = Globals.GetFormManager(Type) as PDAFormManager;
			using (Form host = new Form())
			{
				UserControl panel = manager.ControlPanel;
				Assert.That(panel, Is.InstanceOf<PDAControlPanel>());
				host.Controls.Add(panel);
				host.Show();
				// The filter position is read from a private control of the panel and must become
				// None before the wait gives up.
				Assert.IsTrue(FormTesting.PumpUntil(() => FormTesting.Field<Control>(panel, "shutterPosition").Text == "None"), "the filter position comes to the panel");
				Assert.IsTrue(((PDAControlPanel)panel).Autozero());
				// The autozero is confirmed from the detector's own status, not from the panel.
				Assert.IsTrue(FormTesting.PumpUntil(() => Status("Autozeroed") == "true"), "the autozero reaches the detector");
			}
		}

		[Test]
		public void FilterChosenInTheConsoleComesBackToTheDetectorWindow()
		{
			PDAFormManager manager = Globals.GetFormManager(Type) as PDAFormManager;
			// LoadForms creates the detector's forms as children of the main window, and the top
			// form is found among them.
			manager.LoadForms();
			Form top = Array.Find(mdiParent.MdiChildren, f => f is PDADetectorTopForm);
			mdiParent.Show();
			top.Show();
			top.Activate();
			// The filter is set through the call layer; then both the detector's status and the
			// window's control must show Erbium.
			Assert.IsTrue(PDAGlobals.Compat(Id).SetShutterPosition(PDA::ElveZa.Remote.ServerLibEnum.PDAShutterPosition.ERBIUM));
			Assert.IsTrue(FormTesting.PumpUntil(() => Status("FilterPosition") == "Erbium"), "the detector moves its filter");
			Assert.IsTrue(FormTesting.PumpUntil(() => FormTesting.Field<Control>(top, "shutterPosition").Text == "Erbium"), "the detector window shows the new filter");
			// Puts the filter back to open for the tests that follow.
			Assert.IsTrue(PDAGlobals.Compat(Id).SetShutterPosition(PDA::ElveZa.Remote.ServerLibEnum.PDAShutterPosition.OPEN));
		}

		[Test]
		public void InteractiveDisplayShowsTheDetectorsValues()
		{
			PDAFormManager manager = Globals.GetFormManager(Type) as PDAFormManager;
			manager.LoadForms();
			// Changes the lamp to serial L65 along with three numeric settings; that serial must
			// then appear at the end of the page's field.
			Assert.IsTrue(((PDA::ElveZa.Remote.IRemotePDA)manager.Instrument).ChangeLamp("L65", 12f, 15f, 2026f));
			Form schematic = Array.Find(mdiParent.MdiChildren, f => f is PDASchematicForm);
			mdiParent.Show();
			schematic.Show();
			schematic.Activate();
			Assert.IsTrue(FormTesting.PumpUntil(() => FormTesting.Field<Control>(schematic, "lampSerialNumber").Text.EndsWith("L65")), "the new lamp's serial number comes to the page");
			// StartWith lets the page add text after the value taken from the status.
			Assert.That(FormTesting.Field<Control>(schematic, "wavelength1").Text, Does.StartWith(Status("Lambda1")));
			Assert.That(FormTesting.Field<Control>(schematic, "exposureTime").Text, Does.StartWith(Status("ActualExposureTime")));
		}

		[Test]
		public void EnergyReadFromTheConsoleIsDarkBehindTheShutter()
		{
			IPDAFormManagerCompatibility compat = PDAGlobals.Compat(Id);
			float[] open, dark;
			// Each read returns one value per diode, 512 in all, and with the filter open some are
			// lit.
			Assert.IsTrue(compat.ReadEnergy(out open, 25f, PDA::ElveZa.Remote.ServerLibEnum.PDAShutterPosition.OPEN));
			Assert.That(open.Length, Is.EqualTo(512));
			Assert.That(open, Has.Some.GreaterThan(0f), "the lit lamp's light reaches the diodes");
			// With the shutter closed, every diode reads zero.
			Assert.IsTrue(compat.ReadEnergy(out dark, 25f, PDA::ElveZa.Remote.ServerLibEnum.PDAShutterPosition.SHUTTER));
			Assert.That(dark, Has.All.EqualTo(0f));
		}

		[Test]
		public void CalibrationVerifiedFromItsDialogShowsTheDeviationWithinSpecification()
		{
			PDAFormManager manager = Globals.GetFormManager(Type) as PDAFormManager;
			using (PDACalibrationVerification dialog = new PDACalibrationVerification((PDA::ElveZa.Remote.IRemotePDA)manager.Instrument))
			{
				dialog.Show();
				Button start = FormTesting.Field<Button>(dialog, "startStopButton");
				// The dialog enables Start once the detector reports idle.
				Assert.IsTrue(FormTesting.PumpUntil(() => start.Enabled), "the idle detector lets the test start");
				start.PerformClick();
				// The verification takes longer than the other waits, so this one is given 20000
				// ms.
				Assert.IsTrue(FormTesting.PumpUntil(() => FormTesting.Field<Control>(dialog, "calErrorNm").Text != "", 20000), "the verification's results come back");
				// The deviation is parsed in the invariant culture so a decimal point reads the
				// same whatever the thread's culture, and it must be at most 1.
				Assert.That(float.Parse(FormTesting.Field<Control>(dialog, "calErrorNm").Text, System.Globalization.CultureInfo.InvariantCulture), Is.LessThanOrEqualTo(1f));
			}
		}

		[Test]
		public void NoiseAndDriftShowsEachResultBesideItsCaptionWithinTheDialog()
		{
			PDAFormManager manager = Globals.GetFormManager(Type) as PDAFormManager;
			using (NoiseDriftDiagSimplified dialog = new NoiseDriftDiagSimplified((PDA::ElveZa.Remote.IRemotePDA)manager.Instrument))
			{
				dialog.Show();
				Assert.That(dialog.Text, Is.Not.Empty);
				FormTesting.Field<Button>(dialog, "resultsButton").PerformClick();
				// Each pair is a caption and the value shown beside it, and an equal Top means the
				// two are on the same row.
				foreach (string[] pair in new[] { new[] { "consoleLabel5", "totalDrift" }, new[] { "consoleLabel45", "segmentPeakNoise" } })
				{
					Control caption = FormTesting.Field<Control>(dialog, pair[0]), value = FormTesting.Field<Control>(dialog, pair[1]);
					Assert.That(caption.Text, Is.Not.Empty, pair[0]);
					Assert.That(caption.Top, Is.EqualTo(value.Top), pair[0] + " beside " + pair[1]);
				}
				// What the dialog shows after Results: its own controls and the results panel's, in its client area.
				Control panel = FormTesting.Field<Control>(dialog, "resultsPanel");
				// Hidden controls and the results panel itself are exempt, and every other control
				// must lie inside the client area.
				foreach (Control c in dialog.Controls)
					Assert.That(!c.Visible || c == panel || dialog.ClientRectangle.Contains(c.Bounds), c.Name + " within the dialog");
				// Panel children are placed relative to the panel, so the panel's offset is added:
				// a child at (10, 5) in a panel at (200, 40) is checked at (210, 45).
				foreach (Control c in panel.Controls)
					Assert.That(dialog.ClientRectangle.Contains(new Rectangle(c.Left + panel.Left, c.Top + panel.Top, c.Width, c.Height)), c.Name + " within the dialog");
			}
		}

		[Test]
		public void ContainerConnectsTheControlPanelOfTheDetectorsVersion()
		{
			// The container sizes itself from the instrument type's registry values.
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\" + Type))
			{
				key.SetValue("PanelWidth", 258);
				key.SetValue("PanelHeight", 96);
			}
			// The plug-ins sit in the installation's Bin folder, where the container looks them up by name.
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "ElveZa.ConsolePDA.dll"),
				Path.Combine(AcquitySettings.BinDirectory, "ElveZa.ConsolePDA.dll"), true);
			using (PDAControlPanelContainer container = new PDAControlPanelContainer())
			{
				// The argument joins "1=" with the instrument id, and the container must connect
				// and create its inner panel.
				Assert.IsTrue(container.ConnectToServer("1=" + Id));
				// The stand-in reports IcsVersion 1.60: the baseline plug-in's panel.
				Assert.That(container.InnerControl.GetType().Assembly.GetName().Name, Is.EqualTo("ElveZa.ConsolePDA"));
				Assert.That(container.InnerControl.GetType().FullName, Is.EqualTo("ElveZa.PDAControlPanel"));
				// The size is 20 more than the registry values in each direction: 258 becomes 278
				// and 96 becomes 116.
				Assert.That(container.Size, Is.EqualTo(new Size(278, 116)));
			}
		}
	}

	/// <summary>The console's main window as the form managers use it (the navigator, the status bar).</summary>
	class ConsoleWindow : ConsoleForm, IParentForm
	{
		public void SetFormCaption(string caption) { Text = caption; }
		public bool FreezePainting { get; set; }
		public void SetSchematicSize() { }
		/// <summary>
		/// Returns the same list the tests clear through Globals, so the window and the loader
		/// share it.
		/// </summary>
		public SortedList InstrumentFormList { get { return Globals.instrumentFormList; } }
		public PictureBox SystemLed { get; } = new PictureBox();
		public ToolTip ToolTipOnParentForm { get; } = new ToolTip();
		public ConsoleLabel SubStatus { get; } = new ConsoleLabel();
		public Talrelor.Controls.CounterControl RuntimeCounter { get { return null; } }
		public ConsoleLabel InjectionsRemainingValue { get; } = new ConsoleLabel();
		public ConsoleLabel InjectionsRemainingText { get; } = new ConsoleLabel();
		/// <summary>
		/// These members do nothing, or return null, rank 0 or a fixed description; the tests look
		/// only at forms, panels and status text.
		/// </summary>
		public void SetRuntimeCounter(double currentRuntime, double maxRuntime) { }
		public Bitmap GetLed(string ledState, out int rank) { rank = 0; return null; }
		public ConsoleTreeView NavigatorTree { get; } = new ConsoleTreeView();
		public string SystemDesciption { get { return "PDASystem"; } }
		public void ShowPage(object sender, EventArgs e) { }
		public void ShowSystem(object sender, EventArgs e) { }
		public void PopulateNavigator() { }
		/// <summary>
		/// Status bar text goes to SubStatus, where it can be read back.
		/// </summary>
		public void SetStatusBarText(string s) { SubStatus.Text = s; }
	}
}
