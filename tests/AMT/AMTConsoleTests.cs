using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using ElveZa.ColumnManagerTests;
using Microsoft.Win32;
using NUnit.Framework;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The automation plug-in in the console: a system listing "AMT" among its instruments (here with the column
	/// manager, and a pump's solvent lines given to its automation server), the installation's ConsoleComponents.xml naming the plug-in, automation supported (registry
	/// value "AMT") but not licensed (ConsoleComponents.xml holds no AMT licence). The console loads
	/// ElveZa.AutoMethodTransition, lists its node and opens its pages; its dialogs store their settings; the
	/// server refuses to enable automation.
	/// </summary>
	[TestFixture]
	public class AMTConsoleTests
	{
		AMTConsole console;
		AppDomain domain;
		bool connected, admin;
		int automation;
		string components, before;
		object amtBefore;

		[OneTimeSetUp]
		public void StartConsole()
		{
			new RemoteCMTests().InstallIcsResources();
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments"))
			{
				amtBefore = key.GetValue("AMT");
				key.SetValue("AMT", "Yes");
			}
			// The column library an installation has in its Settings folder (the plug-in's factory copy; the
			// catalog copies it there itself from the plug-in found in the Bin folder).
			string library = Path.Combine(AcquitySettings.SettingsDirectory, "ColumnLibrary.xml");
			if (!File.Exists(library))
				using (Stream factory = typeof(AMTFormManager).Assembly.GetManifestResourceStream("ElveZa.ColumnLibrary.xml"))
				using (Stream file = File.Create(library))
					factory.CopyTo(file);
			components = Path.Combine(ConsoleFolders.Bin, "ConsoleComponents.xml");
			before = File.ReadAllText(components);
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "ConsoleComponents.xml"), components, true);
			console = AMTConsole.CreateAMT(out domain);
			console.StartLog("AMTConsoleTestsLog.txt");
			// A column manager no other fixture uses: this console's domain stays loaded (see CloseConsole), and its
			// device keeps reporting status under its id.
			connected = console.Start(ConsoleFolders.ConfigFile, new string[] { "System=AMT Test", "1=ACQ-CM#C08UPC023M", "2=AMT" });
			if (connected)
			{
				console.AddPump();
				automation = Array.IndexOf(console.Navigator(), "Automation") - 1;
				console.Choose(automation);
				admin = console.Admin();
			}
		}

		[OneTimeTearDown]
		public void CloseConsole()
		{
			console.Close();
			File.WriteAllText(components, before);
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments"))
			{
				if (amtBefore == null)
					key.DeleteValue("AMT", false);
				else
					key.SetValue("AMT", amtBefore);
			}
			// The console's domain stays loaded: once it is unloaded (with the column manager's status thread in it), Mono
			// crashes natively when a later fixture (ConsoleCMTests) starts that status thread again.
		}

		[Test]
		public void AutomationNodeIsListedAndShowsTheAutomationScreen()
		{
			Assert.IsTrue(connected);
			string[] navigator = console.Navigator();
			Assert.AreEqual("AMT Test", navigator[0]);
			Assert.AreEqual("Automation", navigator[navigator.Length - 1], "the automation node comes last (tree order 9)");
			CollectionAssert.Contains(console.Choose(automation), "AMTForm");
			Assert.IsTrue(admin, "Maintain > Admin offers the administrator's commands");
		}

		[Test]
		public void ProcessViewShowsTheRunningStateOfItsDiagram()
		{
			Assert.AreEqual("Startup|Startup|Now running:\nStartup|True", console.ProcessView("Startup", "Startup"));
		}

		[Test]
		public void EnablingAutomationIsRefusedWithoutALicence()
		{
			Assert.AreEqual("False|False|false|False|True", console.EnableAutomation());
		}

		[Test]
		public void EquilibrationDialogStoresTheTimeEntered()
		{
			float minutes = 1 + DateTime.Now.Second / 10f;
			Assert.AreEqual(minutes.ToString(CultureInfo.InvariantCulture), console.ConfigureEquilibration(minutes));
		}

		[Test]
		public void EquilibrationDialogStaysOpenWhileAnEarlierEntryIsOutOfRange()
		{
			Assert.AreEqual("4", console.ConfigureEquilibrationWithAVolumeOutOfRange(4), "the count out of range is not stored");
		}

		[Test]
		public void SolventSelectValveDialogStoresTheFlushTimeEntered()
		{
			float minutes = 0.5f + DateTime.Now.Second / 10f;
			Assert.AreEqual(minutes.ToString(CultureInfo.InvariantCulture), console.ConfigureSolventSelectValve(minutes));
		}

		[Test]
		public void ColumnTemperatureDialogRefusesABandOutOfRangeWithItsMessage()
		{
			Assert.AreEqual("|2.5", console.ConfigureColumnTemperature("2.5"));
			Assert.AreEqual("Enter a value from 0.1 to 5.0.|2.5", console.ConfigureColumnTemperature("9"), "the band stays as it was");
		}

		[Test]
		public void SolventsDialogStoresTheSolventChosenForALine()
		{
			string[] stored = console.ConfigureSolvents().Split('|');
			Assert.IsNotEmpty(stored[1]);
			Assert.AreEqual(stored[1], stored[0]);
		}

		/// <summary>
		/// The list finds the server by its process name, which Mono takes from the executable file: a process run by a
		/// copy of this runtime named after the server (as the README starts the server) waiting on its input.
		/// </summary>
		[Test]
		public void ServerThreadListShowsTheServersThreadsWhileAProcessOfItsNameRuns()
		{
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "AMTServerName" + Process.GetCurrentProcess().Id)).FullName;
			string runtime = Path.Combine(folder, CompanyBrand.ServerProcessName);
			File.Copy("/proc/self/exe", runtime, true);
			string shell = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "csharp.exe");
			using (Process server = Process.Start(new ProcessStartInfo(runtime, "\"" + shell + "\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true }))
			{
				try
				{
					for (int i = 0; i < 50 && Process.GetProcessById(server.Id).ProcessName != CompanyBrand.ServerProcessName; i++)
						System.Threading.Thread.Sleep(100);
					Assert.That(console.ServerThreads(), Has.Some.StartsWith("AutomationProc").And.Some.StartsWith("IdleWatcher"));
				}
				finally
				{
					server.Kill();
					server.WaitForExit();
					Directory.Delete(folder, true);
				}
			}
		}

		[Test]
		public void JournalPageKeepsTheLastEntrySelectedWhileDownIsHeldAtTheEnd()
		{
			int[] journal = console.JournalHoldingDownAtTheEnd();
			Assert.AreEqual(journal[1] - 1, journal[0]);
		}

		[Test]
		public void JournalPageHidesTheGroupsItsFilterClears()
		{
			int[] counts = console.JournalThroughFilter();
			Assert.AreEqual(1, counts[2], "the journal page is shown");
			Assert.GreaterOrEqual(counts[3], 2);
			Assert.AreEqual(counts[0] - counts[3], counts[1], "the error entries are filtered out");
		}
	}
}
