/*
 * Gives console plug-in code an environment with no server. TUVSystem answers the remote system
 * interfaces for a single driver, and TUVParentForm acts as the console main window, keeping only
 * the caption. Each fixture swaps Globals.Remote for a TUVSystem over a RemoteTUV from
 * RemoteTUVTests.Driver, then builds form managers, dialogs or control panels. It checks their
 * effect in the driver's status XML, using RemoteTUVTests.WaitFor where a change shows later.
 * Private dialog members are reached by reflection, and the container fixture loads both container
 * assemblies late bound.
 */
extern alias TUV;
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;
using NUnit.Framework;
using Talrelor.Controls;
using ServerLibEnum = TUV::ElveZa.Remote.ServerLibEnum;

namespace ElveZa.TUVTests
{
	/// <summary>
	/// The server's remote system as the console reaches it, holding one W2489 TUV driver.
	/// </summary>
	public class TUVSystem : MarshalByRefObject, IRemote, IRemoteSystem
	{
		readonly IInstrumentBase tuv;
		public TUVSystem(IInstrumentBase tuv) { this.tuv = tuv; }

		public IRemoteSystem RemoteSystem { get { return this; } }
		/// <summary>
		/// Only an exact name matches.
		/// </summary>
		public IInstrumentBase GetRemoteInterface(string instrument) { return instrument == tuv.Name ? tuv : null; }
		/// <summary>
		/// Also accepts the type prefix before '#': a driver named X#1 is found by "X#1" or "X",
		/// but not by "X#" or a shorter prefix.
		/// </summary>
		public IInstrumentBase GetControlPanelRemoteInterface(string instrNameIn) { return instrNameIn == tuv.Name || tuv.Name.StartsWith(instrNameIn + "#") ? tuv : null; }
		public IInstrumentBase[] RemoteInterfaces { get { return new[] { tuv }; } }
		/// <summary>
		/// Null: this system has no status collator.
		/// </summary>
		public IRemoteStatusCollator RemoteStatusCollator { get { return null; } }
		public void InitializeSystem() { }
		public object GetInstrumentSystem() { return null; }
		public bool IsInteractive { get { return true; } }
		public bool IsExclusive { get { return false; } }
		/// <summary>
		/// Interactive and exclusive requests always succeed, and releasing does nothing.
		/// </summary>
		public bool RequestInteractive() { return true; }
		public void ReleaseInteractive() { }
		public bool RequestExclusive() { return true; }
		public void ReleaseExclusive() { }
		public ExclusiveOperationState ExclusiveOperation { get; set; }
		public string GetContext() { return "<Context />"; }
		public bool HasInstrument(string instrument) { return instrument == tuv.Name; }
		public string MachineName { get { return Environment.MachineName; } }
		public string InstrumentList { get { return ""; } }
		/// <summary>
		/// One Instrument entry with the driver's name, the same shape as the server's system
		/// configuration.
		/// </summary>
		public string SystemConfigXml { get { return "<TalrelorInstruments><Instrument><ID>" + tuv.Name + "</ID></Instrument></TalrelorInstruments>"; } }
		public IInstrumentBase[] SimilarModules(SystemRole role) { return new IInstrumentBase[0]; }
		public IInstrumentBase Autosampler(int index) { return null; }
		public IInstrumentBase Pump(int index) { return null; }
	}

	/// <summary>
	/// The console's main window as a plug-in's form manager uses it (captions, painting).
	/// </summary>
	public class TUVParentForm : Form, IParentForm
	{
		/// <summary>
		/// Public so that tests can read the caption the form manager set last.
		/// </summary>
		public string Caption;
		public void SetFormCaption(string caption) { Caption = caption; }
		public bool FreezePainting { get; set; }
		public void SetSchematicSize() { }
		/// <summary>
		/// A new empty list on every call, so anything added to it is lost.
		/// </summary>
		public SortedList InstrumentFormList { get { return new SortedList(); } }
		public PictureBox SystemLed { get { return null; } }
		public ToolTip ToolTipOnParentForm { get { return null; } }
		public ConsoleLabel SubStatus { get { return null; } }
		public CounterControl RuntimeCounter { get { return null; } }
		public ConsoleLabel InjectionsRemainingValue { get { return null; } }
		public ConsoleLabel InjectionsRemainingText { get { return null; } }
		public void SetRuntimeCounter(double currentRuntime, double maxRuntime) { }
		public Bitmap GetLed(string ledState, out int rank) { rank = 0; return null; }
		public ConsoleTreeView NavigatorTree { get { return null; } }
		public string SystemDesciption { get { return ""; } }
		public void ShowPage(object sender, EventArgs e) { }
		public void ShowSystem(object sender, EventArgs e) { }
		public void PopulateNavigator() { }
		public void SetStatusBarText(string s) { }
	}

	/// <summary>
	/// The TUV console plug-in (ElveZa.ConsoleTUV) as the console loads it (TUVFormManager from
	/// ConsoleComponents.xml), over the driver and the device stand-in.
	/// </summary>
	[TestFixture]
	public class ConsoleTUVTests
	{
		RemoteTUV driver;
		IRemote savedRemote;
		TUVParentForm parent;

		[SetUp]
		public void ConnectToSystem()
		{
			// A fresh driver per test, so device state does not carry over.
			driver = RemoteTUVTests.Driver();
			savedRemote = Globals.Remote;
			Globals.Remote = new TUVSystem(driver);
			// An MDI container because the form manager opens its screens as MDI children. Shown
			// so that those children can become visible.
			parent = new TUVParentForm { IsMdiContainer = true };
			parent.Show();
		}

		[TearDown]
		public void Disconnect()
		{
			parent.Dispose();
			Globals.Remote = savedRemote;
		}

		/// <summary>
		/// A form manager initialized on the current driver's name, with callbacks that do nothing.
		/// </summary>
		TUVFormManager Manager()
		{
			TUVFormManager fm = new TUVFormManager();
			fm.Initialize(driver.Name, parent, delegate { }, delegate { });
			return fm;
		}

		/// <summary>
		/// Searches direct children only. First throws InvalidOperationException when there is
		/// none.
		/// </summary>
		static T Find<T>(Control parent) where T : Control
		{
			return parent.Controls.OfType<T>().First();
		}

		[Test]
		public void FormManagerGivesNavigatorNodeStatusAndScreens()
		{
			TUVFormManager fm = Manager();
			Assert.IsInstanceOf<IStatusControl>(fm.StatusControl);
			// The detector node is expected to have one child node, whose Name ShowForm accepts.
			TreeNode node = fm.GetSubSystemNavigatorNode("");
			Assert.AreEqual(1, node.Nodes.Count, "the interactive display under the detector");

			fm.ShowForm(fm.TopFormNodeName);
			// ShowForm sets the parent's caption to the node name it showed.
			Assert.AreEqual(fm.TopFormNodeName, parent.Caption);
			Assert.IsTrue(parent.MdiChildren.OfType<TUVDetectorTopForm>().Single().Visible);
			fm.ShowForm(node.Nodes[0].Name);
			Assert.IsTrue(parent.MdiChildren.OfType<TUVSchematicForm>().Single().Visible);
		}

		[Test]
		public void FormManagerGivesConnectedControlPanel()
		{
			ConsoleFacadeType facade = ConsoleFontDef.Facade;
			try
			{
				using (UserControl panel = Manager().ControlPanel)
				{
					Assert.IsInstanceOf<TUVControlPanel>(panel);
					// A second connect to the same system must also succeed.
					Assert.IsTrue(((TUVControlPanel)panel).ConnectToServer(""), "connects again to the same system");
				}
			}
			finally
			{
				// The panel sets the console's facade for the whole process.
				ConsoleFontDef.Facade = facade;
			}
		}

		[Test]
		public void ControlPanelFollowsANewConfiguration()
		{
			// A second driver; Globals.Remote is swapped mid-test so that SetConfig resolves the
			// new name through the new system. TearDown restores the saved remote either way.
			RemoteTUV other = RemoteTUVTests.Driver();
			using (TUVControlPanel panel = new TUVControlPanel())
			{
				panel.SetConfig(driver.Name);
				Assert.AreEqual(driver.Name, panel.InstrumentID);
				Globals.Remote = new TUVSystem(other);
				panel.SetConfig(other.Name);
				Assert.AreEqual(other.Name, panel.InstrumentID, "status, online and exclusive checks follow the new detector");
			}
		}

		[Test]
		public void VersionGatesFollowTheDetectorsIcsVersion()
		{
			TUVFormManager fm = Manager();
			// With the driver at 1.60, IsServer150 is expected true when passed true and false
			// when passed false, and IsServer160(false) true.
			Assert.AreEqual("1.60", fm.ServerVersion);
			Assert.IsTrue(fm.IsServer150(true));
			Assert.IsFalse(fm.IsServer150(false), "1.60 is later than 1.50");
			Assert.IsTrue(fm.IsServer160(false));
		}

		[Test]
		public void CompatibilitySettersReachTheDevice()
		{
			TUVFormManager fm = Manager();
			fm.SetWavelength(ServerLibEnum.TUVChannel.TUV_CHANNEL_A, 230.0f);
			fm.SetFilterPosition(ServerLibEnum.TUVFilterPosition.SHUTTER_POSITION);
			// Waits for the wavelength, then reads the filter position without waiting.
			RemoteTUVTests.WaitFor(() => Status("ChannelA/Wavelength"), "230");
			Assert.AreEqual("Shutter", Status("FilterPosition"));
			Assert.AreEqual(ServerLibEnum.TUVFilterPosition.SHUTTER_POSITION, fm.FilterPosition);
		}

		/// <summary>
		/// Parses the driver's status XML afresh on each call and selects relative to its root
		/// element. A missing path throws NullReferenceException.
		/// </summary>
		string Status(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(driver.TuvStatusXml);
			return doc.DocumentElement.SelectSingleNode(path).InnerText;
		}

		[Test]
		public void LampChangeScreenRecordsTheNewLampOnTheDevice()
		{
			// Shown non-modally so that its controls exist. The first TextBox takes the lamp
			// serial, and the accept button is clicked in code.
			using (TUVChangeLamp dialog = new TUVChangeLamp(driver))
			{
				dialog.Show();
				Find<TextBox>(dialog).Text = "L7777";
				((Button)dialog.AcceptButton).PerformClick();
				Assert.AreEqual(DialogResult.OK, dialog.DialogResult);
			}
			string state, good, total;
			string[] history;
			// The newest history entry is expected to start with the serial entered above.
			Assert.IsTrue(driver.GetLampHistory(out state, out good, out total, out history));
			StringAssert.StartsWith("L7777 installed", history.Last());
		}

		[Test]
		public void FlowCellDialogNamesTheTypeAsThePDADoes()
		{
			using (FlowCellData dialog = new FlowCellData(driver))
			{
				dialog.Show();
				// The first ComboBox is expected to name the driver's flow cell type.
				Assert.AreEqual("Analytical LG", Find<ComboBox>(dialog).Text);
			}
		}

		[Test]
		public void RearPanelSwitchReachesTheDevice()
		{
			using (TUVRearPanel dialog = new TUVRearPanel(driver))
				dialog.Controls.OfType<CheckBox>().ElementAt(1).Checked = true;
			RemoteTUVTests.WaitFor(() => Status("Switch2"), "On");
			using (TUVRearPanelReduced reduced = new TUVRearPanelReduced(driver))
				Assert.AreEqual(1, reduced.Controls.OfType<CheckBox>().Count(), "the reduced rear panel has one event output");
		}

		[Test]
		public void StartupSettingsGoBackAndForthAsXml()
		{
			TUVFormManager fm = Manager();
			// Set is called before EquilControl is read. Apply then writes lampOn false into the
			// control, and Retrieve reads it back into a new object.
			fm.Set("", "");
			TUVEquilControl equil = (TUVEquilControl)fm.EquilControl;
			TUVStartupParameters p = new TUVStartupParameters { lampOn = false };
			equil.Apply(p);
			TUVStartupParameters back = new TUVStartupParameters();
			equil.Retrieve(back);
			Assert.IsFalse(back.lampOn);
		}

		[Test]
		public void ResultsReadAsTextByTheirKind()
		{
			TUVFormManager fm = Manager();
			// The lamp is switched on before the noise test and calibration run.
			driver.SetLamp(true);
			string noise, calibration, text;
			Assert.IsTrue(driver.PerformNoiseTest());
			Assert.IsTrue(driver.GetNoiseTestResults(out noise));
			Assert.IsTrue(fm.XmlToText(noise, out text));
			StringAssert.Contains("Noise: 0.00000500", text, "noise and drift results");
			Assert.IsTrue(driver.PerformCalibration());
			Assert.IsTrue(driver.GetCalibrationResults(out calibration));
			Assert.IsTrue(fm.XmlToText(calibration, out text));
			StringAssert.Contains("Peak 2: 656.1 nm", text, "calibration results");
			// XML that is neither kind of result returns false.
			Assert.IsFalse(fm.XmlToText("<Other />", out text), "other XML is no result the TUV knows");
		}

		[Test]
		public void NoiseAndDriftDialogRunsTheChosenTest()
		{
			driver.SetLamp(true);
			using (TUVAnalogNoiseAndDrift dialog = new TUVAnalogNoiseAndDrift(driver))
			{
				// Private field read by name, so renaming testSelectInput breaks this test.
				ConsoleDropdown tests = (ConsoleDropdown)typeof(TUVAnalogNoiseAndDrift).GetField("testSelectInput",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
				CollectionAssert.AreEqual(new[] { "Noise Test", "Drift Test" }, tests.Items.Cast<string>().ToArray());
				Assert.IsTrue((bool)typeof(TUVAnalogNoiseAndDrift).GetMethod("Start", System.Reflection.BindingFlags.NonPublic
					| System.Reflection.BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(dialog, null));
				StringAssert.Contains("Noise Test", driver.TuvStatusXml, "the noise test runs on the detector");
			}
		}

		[Test]
		public void ScanDialogGetsTheZeroScanAsItRuns()
		{
			driver.SetLamp(true);
			using (TUVNewScan dialog = new TUVNewScan(driver))
			{
				System.Reflection.BindingFlags f = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
				Assert.IsTrue((bool)typeof(TUVNewScan).GetMethod("Start", f, null, Type.EmptyTypes, null).Invoke(dialog, null), "a zero scan from 190 to 600 nm");
				float[] x = new float[0];
				// Polls up to 50 times, 100 ms apart (about 5 s), until a poll returns three
				// items. The second item is the wavelength array.
				for (int i = 0; i < 50 && x.Length == 0; i++, System.Threading.Thread.Sleep(100))
				{
					Queue polled = (Queue)typeof(TUVNewScan).GetMethod("GetStatusAndData", f).Invoke(dialog, null);
					x = polled.Count == 3 ? (float[])polled.ToArray()[1] : x;
				}
				Assert.AreEqual(190.0f, x.FirstOrDefault(), "the dialog's poll gets the zero scan's first points");
				// A zero scan from 190 to 600 nm at 1 nm steps would hold 411 points, so fewer
				// points show the poll read data while the scan was still running.
				Assert.Less(x.Length, 411, "while the scan runs");
			}
		}
	}
}

namespace ElveZa.TUVTests
{
	/// <summary>
	/// The COM-visible containers (006 for the W2489, 068 for the ACQ-TUV) as a host program uses them: late bound,
	/// ConnectToServer loads the TUV plug-in from the Bin folder by name and hosts its control panel.
	/// </summary>
	[TestFixture]
	public class TUVContainerTests
	{
		[Test]
		public void ContainersConnectAndHostTheTUVControlPanel()
		{
			RemoteTUV driver = RemoteTUVTests.Driver();
			IRemote savedRemote = Globals.Remote;
			ConsoleFacadeType facade = ConsoleFontDef.Facade;
			string plugIn = System.IO.Path.Combine(AcquitySettings.BinDirectory, "ElveZa.ConsoleTUV.dll");
			// As installed: the plug-in in the Bin folder (put there for the test when the folder lacks it).
			bool copied = !System.IO.File.Exists(plugIn);
			System.IO.Directory.CreateDirectory(AcquitySettings.BinDirectory);
			if (copied)
				System.IO.File.Copy(typeof(TUVControlPanel).Assembly.Location, plugIn);
			try
			{
				Globals.Remote = new TUVSystem(driver);
				// Both instrument types need a panel size before their container connects.
				foreach (string type in new[] { "W2489", "ACQ-TUV" })
					using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\" + type))
					{
						key.SetValue("PanelWidth", 300);
						key.SetValue("PanelHeight", 140);
					}
				foreach (string assembly in new[] { "ElveZa.W2489ControlPanelContainer", "ElveZa.TUVControlPanelContainer" })
				{
					// Both assemblies expose the same type name, so one loop body covers both
					// containers.
					Type t = System.Reflection.Assembly.Load(assembly).GetType("ElveZa.TUVControlPanelContainer");
					using (UserControl container = (UserControl)Activator.CreateInstance(t))
					{
						Assert.IsTrue((bool)t.InvokeMember("ConnectToServer", System.Reflection.BindingFlags.InvokeMethod, null, container, new object[] { "" }), assembly);
						UserControl panel = (UserControl)t.GetProperty("InnerControl").GetValue(container, null);
						Assert.AreEqual("ElveZa.TUVControlPanel", panel.GetType().FullName);
						// 300 x 140 from the registry plus 20 in each dimension gives 320 x 160.
						Assert.AreEqual(new Size(320, 160), container.Size, "the panel size of the registry and a margin");
					}
				}
			}
			finally
			{
				// Restored in finally, so a failed assertion still leaves the process's remote,
				// facade and Bin folder as before.
				Globals.Remote = savedRemote;
				ConsoleFontDef.Facade = facade;
				if (copied)
					System.IO.File.Delete(plugIn);
			}
		}
	}
}
