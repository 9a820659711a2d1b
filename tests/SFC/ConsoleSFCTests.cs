extern alias SFC;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using IRemoteSFC = SFC::ElveZa.Remote.IRemoteSFC;
using ServerLibEnum = SFC::ElveZa.Remote.ServerLibEnum;

// Under ServerFolders (namespace ElveZa.ServerTests): the server's data files and folders point at this machine.
namespace ElveZa.ServerTests.SFC
{
	/// <summary>
	/// The SFC console plug-in as the console loads it: the server in this process creates the SFC driver over the
	/// device stand-in from ConsoleComponents.xml and the instrument configuration, the console's loader
	/// (Globals.GetFormManager) loads ElveZa.ConsoleSFC from the same file and initializes its form manager.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class ConsoleSFCTests
	{
		const string Type = "ACQ-CCM";
		ConsoleWindow mdiParent;

		[OneTimeSetUp]
		public void StartServer()
		{
			new ElveZa.SFCTests.RemoteSFCTests().InstallIcsResources();
			ServerFolders.WriteComponents("<ACQ-CCM><Server><Module>ElveZa.RemoteSFC</Module><Class>ElveZa.RemoteSFC</Class>" +
				"<Version>0.0.0.0</Version><PublicKeyToken>null</PublicKeyToken></Server><Client><Module>ElveZa.ConsoleSFC</Module>" +
				"<FormManager>ElveZa.SFCFormManager</FormManager><TreeOrder>6</TreeOrder><Version>0.0.0.0</Version>" +
				"<PublicKeyToken>null</PublicKeyToken></Client></ACQ-CCM>");
			// The server's system of one SFC module (named here: the instrument configuration the broker reads is the
			// process's, which other fixtures fill first).
			Remote.IRemote system = new RemoteInstr("SFCSystem", "<TalrelorInstruments><Instrument><ID>ACQ-CCM#F08UPC004M</ID></Instrument></TalrelorInstruments>");
			system.RemoteSystem.InitializeSystem();
			Globals.s_IRemote = system;
			Globals.instrumentFormList = null;
			ForgetSystemConfig();
			// The plug-in's resources, initialized as the console does on loading it.
			foreach (System.Type t in typeof(SFCFormManager).Assembly.GetTypes())
				if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
					t.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });
			// The console's main window, which the loader gives the form managers.
			mdiParent = new ConsoleWindow { IsMdiContainer = true };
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
		}

		/// <summary>
		/// The console reads the system's configuration once per process; here it starts afresh as a new console would.
		/// </summary>
		static void ForgetSystemConfig()
		{
			typeof(Globals).GetField("systemConfigXml", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, "");
		}

		static SFCFormManager Manager()
		{
			SFCFormManager manager = Globals.GetFormManager(Type) as SFCFormManager;
			Assert.That(manager, Is.Not.Null);
			return manager;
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

		[Test]
		public void ConsoleLoadsThePluginWhoseNodeAndScreensOpen()
		{
			SFCFormManager manager = Manager();
			TreeNode node = manager.GetSubSystemNavigatorNode(null);
			Assert.That(node.Text, Is.EqualTo("SFC Manager"));
			Assert.That(node.Nodes[0].Text, Is.EqualTo("Interactive Display"));
			manager.LoadForms();
			// The module's top form and its schematic, children of the console's main window.
			Assert.That(mdiParent.MdiChildren, Has.Some.InstanceOf<SFCManagerTopForm>().And.Some.InstanceOf<SFCSchematicForm>());
			Assert.That(manager.StatusControl, Is.InstanceOf<SFCStatusControl>());
			Assert.That(manager.Image, Is.InstanceOf<CmInstrumentImage>());
			Assert.That(manager.LeakDetControls.Length, Is.EqualTo(1));
		}

		[Test]
		public void TheHeaterAndValveStatesComeBackToTheInteractiveDisplay()
		{
			SFCFormManager manager = Manager();
			mdiParent.Show();
			manager.ShowForm("Interactive Display");
			Form schematic = Array.Find(mdiParent.MdiChildren, f => f is SFCSchematicForm);
			// The user brings the screen to the front: it polls the status while it is the active one.
			schematic.Activate();
			Application.DoEvents();
			IRemoteSFC sfc = (IRemoteSFC)manager.Instrument;
			sfc.SetHeaterControl(true);
			sfc.SetVentValveState(ServerLibEnum.VentValveStatesEnum.RMT_VV_VENTED);
			WaitForText(schematic, "heater", "On");
			WaitForText(schematic, "ventValveState", "Vented");
			sfc.SetHeaterControl(false);
			WaitForText(schematic, "heater", "Off");
		}

		[Test]
		public void BackPressureSetPointTakenInInteractiveModeComesBackToTheDisplay()
		{
			SFCFormManager manager = Manager();
			mdiParent.Show();
			manager.ShowForm("Interactive Display");
			Form schematic = Array.Find(mdiParent.MdiChildren, f => f is SFCSchematicForm);
			schematic.Activate();
			ConsoleLabel setPoint = (ConsoleLabel)schematic.Controls.Find("abprPressureSetPoint", true)[0];
			WaitForText(schematic, "abprPressureSetPoint", "Off");
			// The toolbar's interactive button: the console takes the system and the module's diagnostic mode.
			typeof(SFCSchematicForm).GetMethod("ActivateSchematic_ButtonClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(schematic, new object[] { null, EventArgs.Empty });
			try
			{
				for (int i = 0; i < 200 && setPoint.Exclusive; i++) { Application.DoEvents(); Thread.Sleep(50); }
				Assert.That(setPoint.Exclusive, Is.False, "the set point takes clicks once the display is interactive");
				// What the set point dialog sends on OK for 3000 (pressure control on).
				((IRemoteSFC)manager.Instrument).SetPressure(1, 3000);
				WaitForText(schematic, "abprPressureSetPoint", "3000");
				((IRemoteSFC)manager.Instrument).SetPressure(0, 0);
				WaitForText(schematic, "abprPressureSetPoint", "Off");
			}
			finally
			{
				// As leaving interactive mode does (ReleaseAndReset, without its message box).
				Globals.s_IRemote.RemoteSystem.ReleaseInteractive();
				((IRemoteSFC)manager.Instrument).ResetSFCManager();
			}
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
		public string SystemDesciption { get { return "SFCSystem"; } }
		public void ShowPage(object sender, EventArgs e) { }
		public void ShowSystem(object sender, EventArgs e) { }
		public void PopulateNavigator() { }
		public void SetStatusBarText(string s) { SubStatus.Text = s; }
	}
}
