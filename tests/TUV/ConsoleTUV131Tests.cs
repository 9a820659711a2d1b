/*
 * Tests the 1.31 console plug-in against a RemoteTUV driver whose registry configuration gives
 * IcsVersion 1.31. SetUp writes a uniquely named configuration key and then creates the driver. It
 * also swaps Globals.Remote for a TUVSystem over that driver, saving the previous remote and the
 * console facade, and TearDown restores both and deletes the key. The extern aliases let the 1.31
 * plug-in's TUVFormManager and the TUV assembly's enums be named beside same-named types.
 */
extern alias TUV;
extern alias ConsoleTUV131;
using System;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;
using Microsoft.Win32;
using NUnit.Framework;
using ServerLibEnum = TUV::ElveZa.Remote.ServerLibEnum;
using TUVFormManager131 = ConsoleTUV131::ElveZa.TUVFormManager;

namespace ElveZa.TUVTests
{
	/// <summary>
	/// A W2489 whose firmware is 1.31 (the stand-in's IcsVersion setting for the instrument), with the 1.31 console plug-in
	/// (Talrelor.W2489.TUVDetector131) as the 006 container and the console load it.
	/// </summary>
	[TestFixture]
	public class ConsoleTUV131Tests
	{
		const string Key = @"SOFTWARE\Talrelor\Instruments\W2489\Configurations\";
		string id;
		RemoteTUV driver;
		IRemote savedRemote;
		ConsoleFacadeType facade;

		[SetUp]
		public void Detector131()
		{
			// The tick suffix is 0 to 99999, so runs rarely reuse a key left over from another
			// run.
			id = string.Format("W2489#T{0}V131", DateTime.Now.Ticks % 100000);
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key + id))
				key.SetValue("IcsVersion", "1.31");
			driver = new RemoteTUV(null, id);
			savedRemote = Globals.Remote;
			Globals.Remote = new TUVSystem(driver);
			facade = ConsoleFontDef.Facade;
		}

		[TearDown]
		public void Disconnect()
		{
			Globals.Remote = savedRemote;
			ConsoleFontDef.Facade = facade;
			// false: a missing key throws no exception.
			Registry.LocalMachine.DeleteSubKeyTree(Key + id, false);
		}

		[Test]
		public void ContainerLoadsThe131PanelForA131Detector()
		{
			string plugIn = System.IO.Path.Combine(AcquitySettings.BinDirectory, "Talrelor.W2489.TUVDetector131.dll");
			// Records whether this test put the DLL there, so that finally removes only its own
			// copy.
			bool copied = !System.IO.File.Exists(plugIn);
			System.IO.Directory.CreateDirectory(AcquitySettings.BinDirectory);
			if (copied)
				System.IO.File.Copy(typeof(TUVFormManager131).Assembly.Location, plugIn);
			try
			{
				// The container reads its panel size from these values.
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\W2489"))
				{
					key.SetValue("PanelWidth", 300);
					key.SetValue("PanelHeight", 140);
				}
				// Loaded late bound by assembly and type name, as a host program does.
				Type t = System.Reflection.Assembly.Load("ElveZa.W2489ControlPanelContainer").GetType("ElveZa.TUVControlPanelContainer");
				using (UserControl container = (UserControl)Activator.CreateInstance(t))
				{
					Assert.IsTrue((bool)t.InvokeMember("ConnectToServer", System.Reflection.BindingFlags.InvokeMethod, null, container, new object[] { "" }));
					UserControl panel = (UserControl)t.GetProperty("InnerControl").GetValue(container, null);
					// The inner panel's assembly name shows which plug-in the container chose for
					// the 1.31 detector.
					Assert.AreEqual("Talrelor.W2489.TUVDetector131", panel.GetType().Assembly.GetName().Name);
				}
			}
			finally
			{
				if (copied)
					System.IO.File.Delete(plugIn);
			}
		}

		[Test]
		public void The131FormManagerSendsWavelengthAndModeToThe131Detector()
		{
			TUVFormManager131 fm = new TUVFormManager131();
			// The MDI parent is disposed right after Initialize, and the two callbacks do nothing.
			using (Form parent = new Form { IsMdiContainer = true })
				fm.Initialize(id, parent, delegate { }, delegate { });
			Assert.IsTrue(fm.IsServer131);
			fm.SetWavelength(ServerLibEnum.TUVChannel.ChB, 320.0f);
			fm.SetMode(ServerLibEnum.TUVWavelengthMode.DualWavelength);
			XmlDocument doc = new XmlDocument();
			// Waits until the data mode shows Dual, then checks the channel B wavelength in the
			// same loaded document, where 320.0f reads as "320".
			RemoteTUVTests.WaitFor(() => { doc.LoadXml(driver.TuvStatusXml); return doc.DocumentElement.SelectSingleNode("DataMode").InnerText; }, "Dual");
			Assert.AreEqual("320", doc.DocumentElement.SelectSingleNode("ChannelB/Wavelength").InnerText);
		}
	}
}
