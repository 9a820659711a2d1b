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
		/// The screen loads its ion modes on activation, before any status has named the source's mode.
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
			form.Close();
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
