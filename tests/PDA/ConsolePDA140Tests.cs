/*
 * Loads the older PDA console plug-in through the console's loader, with the components file
 * naming that plug-in, against a server system of one detector that reports version 1.60. The
 * extern aliases tell apart the plug-in's types and the driver's enum types, which share
 * namespaces with other referenced assemblies. The test checks the plug-in's two screens and its
 * control panel. It also checks that the plug-in's version-gated calls are refused for this
 * server.
 */
extern alias PDA;
extern alias ConsolePDA140;
using System;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using PDA140 = ConsolePDA140::ElveZa;

namespace ElveZa.ServerTests.PDA
{
	/// <summary>
	/// The PDA's older ("1.40") console plug-in, ElveZa.ConsolePDA140, loaded by the console's loader when the components
	/// file names it for the PDA, against the server's PDA driver over the device stand-in (IcsVersion 1.60).
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class ConsolePDA140Tests
	{
		const string Type = "ACQ-PDA", Id = "ACQ-PDA#F08UPD140M";
		ConsoleWindow mdiParent;

		[OneTimeSetUp]
		public void StartServer()
		{
			// Reuses the driver fixture's setup so the detector's resources are in place before
			// the server creates its driver.
			new ElveZa.PDATests.RemotePDATests().InstallIcsResources();
			ServerFolders.WriteComponents("<ACQ-PDA><Server><Module>ElveZa.RemotePDA</Module><Class>ElveZa.RemotePDA</Class>" +
				"<Version>0.0.0.0</Version><PublicKeyToken>null</PublicKeyToken></Server><Client><Module>ElveZa.ConsolePDA140</Module>" +
				"<FormManager>ElveZa.PDAFormManager</FormManager><TreeOrder>3</TreeOrder><Version>0.0.0.0</Version>" +
				"<PublicKeyToken>null</PublicKeyToken></Client></ACQ-PDA>");
			Remote.IRemote system = new RemoteInstr("PDA140System", "<TalrelorInstruments><Instrument><ID>" + Id + "</ID></Instrument></TalrelorInstruments>");
			system.RemoteSystem.InitializeSystem();
			Globals.s_IRemote = system;
			Globals.instrumentFormList = null;
			// Clears the console's private cached configuration string so it is read again for the
			// system built above.
			typeof(Globals).GetField("systemConfigXml", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, "");
			mdiParent = new ConsoleWindow { IsMdiContainer = true };
			Globals.theParentForm = mdiParent;
		}

		[OneTimeTearDown]
		public void StopConsole()
		{
			Globals.instrumentFormList = null;
			Globals.s_IRemote = null;
			Globals.theParentForm = null;
			mdiParent.Dispose();
		}

		[Test]
		public void OlderPluginLoadsItsScreensAndSendsVersionGatedCallsOnlyToItsServers()
		{
			// The cast is to the older plug-in's type, so a null result means the loader picked
			// some other module.
			PDA140.PDAFormManager manager = Globals.GetFormManager(Type) as PDA140.PDAFormManager;
			Assert.That(manager, Is.Not.Null, "the console loads ElveZa.ConsolePDA140's form manager");
			manager.LoadForms();
			Assert.That(mdiParent.MdiChildren.Length, Is.EqualTo(2));
			using (Form host = new Form())
			{
				UserControl panel = manager.ControlPanel;
				Assert.That(panel, Is.InstanceOf<PDA140.PDAControlPanel>());
				host.Controls.Add(panel);
			}
			// The 1.40 build sends calibration constants only to 1.30/1.40 servers: this detector reports 1.60.
			Assert.That(manager.IsServer140(false), Is.False);
			Assert.That(manager.SetCalibrationConstants(191.5f, 799.25f, PDA::ElveZa.Remote.ServerLibEnum.PDACalType.Erbium), Is.False);
		}
	}
}
