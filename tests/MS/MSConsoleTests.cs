extern alias MS;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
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
			Remote.IRemote system = new Broker().CreateRemoteSystem("MSSystem", "");
			system.RemoteSystem.InitializeSystem();
			Globals.s_IRemote = system;
			Globals.instrumentFormList = null;
			ForgetSystemConfig();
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
			try { manager.LoadForms(); } catch (Exception e) { Console.WriteLine(e); throw; }
			Assert.That(mdiParent.MdiChildren, Has.Some.InstanceOf<MSDetectorTopForm>());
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
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\Velrevel"))
				key.SetValue("MLynx", Root);
			// The installation names its MS (MSGlobals.RemoteMS looks it up by this id).
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\Talrelor\Instruments"))
				key.SetValue("MSDetector", "ACQ-TQD");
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
