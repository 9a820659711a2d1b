using System;
using System.IO;
using ElveZa.RITests;
using ElveZa.CommonFormsTests;
using NUnit.Framework;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The RI plug-ins in the console: the server creates the RI drivers from the installation's
	/// ConsoleComponents.xml, the console loads ElveZa.ConsoleRI and ElveZa.ConsoleW2414 for them,
	/// lists them in its navigator and shows their pages.
	/// </summary>
	[TestFixture]
	public class RIConsoleTests
	{
		ConsoleProcess console;
		AppDomain domain;
		bool connected;
		string components, before;

		[OneTimeSetUp]
		public void StartConsole()
		{
			new RemoteRITests().InstallIcsResources();
			components = Path.Combine(ConsoleFolders.Bin, "ConsoleComponents.xml");
			before = File.ReadAllText(components);
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "ConsoleComponents.xml"), components, true);
			console = ConsoleProcess.Create(out domain);
			connected = console.Start(ConsoleFolders.ConfigFile, new string[] { "System=RI Test", "1=ACQ-RI#R08UPR004M", "2=W2414#W14U005M" });
		}

		[OneTimeTearDown]
		public void CloseConsole()
		{
			console.Close();
			File.WriteAllText(components, before);
			// Ends the console's and the server's threads, as the end of the process does.
			FormTesting.UnloadDomain(domain);
		}

		[Test]
		public void BothRIDetectorsAreListedAndShowTheirPages()
		{
			Assert.IsTrue(connected);
			CollectionAssert.AreEqual(new string[] { "RI Test", "RI Detector", "2414 RI Detector" }, console.Navigator());
			CollectionAssert.Contains(console.Choose(0), "RIDetectorTopForm");
			CollectionAssert.Contains(console.Choose(1), "W2414DetectorTopForm");
		}
	}
}
