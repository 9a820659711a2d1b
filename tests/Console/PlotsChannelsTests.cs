using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ElveZa.CommonFormsTests;
using NUnit.Framework;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The Plots page draws the status channels the instrument's identity names as console plots: a console
	/// whose system holds the Plots page and a W2489 TUV detector (driver over the device stand-in).
	/// </summary>
	[TestFixture]
	public class PlotsChannelsTests
	{
		const string Detector = "W2489#W24P001M";
		AppDomain domain;
		ConsoleProcess console;
		PlotsPageProbe probe;

		[OneTimeSetUp]
		public void StartConsole()
		{
			console = ConsoleProcess.Create(out domain);
			probe = (PlotsPageProbe)domain.CreateInstanceAndUnwrap(typeof(PlotsPageProbe).Assembly.FullName, typeof(PlotsPageProbe).FullName);
			probe.InitializeResourcesAsTheConsoleDoes();
			Assert.IsTrue(console.Start(ConsoleFolders.ConfigFile, new string[] { "System=Plots Test", "1=Plots#1", "2=" + Detector }));
		}

		[OneTimeTearDown]
		public void CloseConsole()
		{
			console.Close();
			FormTesting.UnloadDomain(domain);
		}

		[Test]
		public void ThePlotsPageDrawsTheDetectorsConsolePlotChannels()
		{
			// The page takes the channels the status collator holds when it is first shown.
			Assert.IsTrue(probe.WaitForChannels(Detector), "the detector's status reaches the collator");
			console.Choose(0);
			CollectionAssert.AreEquivalent(new string[] { Detector + ".ChannelAAbsorbance", Detector + ".ChannelBAbsorbance" },
				probe.PlotsPageCurves());
		}
	}

	/// <summary>
	/// Save Plot As on the Plots page: the console opens the file and the server's status collator writes into it through
	/// remoting, calling back into the console. The server runs as the program it is, a process of its own, on the port
	/// its config in Bin names.
	/// </summary>
	[TestFixture]
	public class PlotSaveTests
	{
		[Test]
		public void SavePlotAsWritesARowForEachStoredPointOfTheDetectorsTraces()
		{
			int port = ConsoleProcess.FreePort();
			string serverConfig = Path.Combine(ConsoleFolders.Bin, CompanyBrand.ServerProcessName + ".exe.config");
			File.WriteAllText(serverConfig, "<configuration><appSettings><add key=\"Remoting Port\" value=\"" + port + "\" /></appSettings></configuration>");
			AppDomain domain;
			ConsoleProcess console = ConsoleProcess.Create(out domain);
			using (Process server = Process.Start(new ProcessStartInfo(Path.Combine(TestContext.CurrentContext.TestDirectory,
				CompanyBrand.ServerProcessName + ".exe")) { UseShellExecute = false }))
			{
				try
				{
					Assert.IsTrue(FormTesting.PumpUntil(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }, 30000),
						"the server listens");
					FormTesting.PumpUntil(() => false, 5000); // the time the console's start gives a server it starts to initialize
					PlotsPageProbe probe = (PlotsPageProbe)domain.CreateInstanceAndUnwrap(typeof(PlotsPageProbe).Assembly.FullName, typeof(PlotsPageProbe).FullName);
					probe.InitializeResourcesAsTheConsoleDoes();
					string file = Path.Combine(Path.GetTempPath(), "PlotSaveTest.csv");
					string[] lines = WithoutTestContext(() =>
					{
						if (!console.Start(ConsoleFolders.ConfigFile, new string[] { "System=Plot Save Test", "1=Plots#1", "2=W2489#W24S001M" }, port))
							return null;
						return probe.SaveThePlotsPage("W2489#W24S001M", file);
					});
					File.Delete(file);
					Assert.IsNotNull(lines, "the console connects");
					Assert.AreEqual("Time MS,,", lines[2], "the header of the two traces");
					Assert.GreaterOrEqual(lines.Count(l => System.Text.RegularExpressions.Regex.IsMatch(l, @"^\d+,[-.\dE]+,[-.\dE]+$")), 3,
						"a row of both traces for each second stored");
				}
				finally
				{
					server.Kill();
					server.WaitForExit();
					File.Delete(serverConfig);
					WithoutTestContext(() => { console.Close(); return true; });
					FormTesting.UnloadDomain(domain);
				}
			}
		}
		/// <summary>
		/// NUnit keeps its test context in the thread's call context, with which it travels on every remoting call: from the
		/// console to a server process, which can't call back into the test's domain. The calls into the console go without it.
		/// </summary>
		static T WithoutTestContext<T>(Func<T> call)
		{
			const string slot = "NUnit.Framework.TestExecutionContext";
			object context = CallContext.LogicalGetData(slot);
			CallContext.LogicalSetData(slot, null);
			try
			{
				return call();
			}
			finally
			{
				CallContext.LogicalSetData(slot, context);
			}
		}
	}

	/// <summary>In the console's application domain: its start's resource set-up, the status collator, the Plots page.</summary>
	public class PlotsPageProbe : MarshalByRefObject
	{
		/// <summary>The console's Main hooks its AssemblyLoad handler (resource strings of each of our assemblies).</summary>
		public void InitializeResourcesAsTheConsoleDoes()
		{
			AssemblyLoadEventHandler handler = (AssemblyLoadEventHandler)Delegate.CreateDelegate(typeof(AssemblyLoadEventHandler),
				typeof(AcquityConsole).GetMethod("AcquityConsole_AssemblyLoad", BindingFlags.NonPublic | BindingFlags.Static));
			AppDomain.CurrentDomain.AssemblyLoad += handler;
			foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
				handler(null, new AssemblyLoadEventArgs(loaded));
		}

		public bool WaitForChannels(string instrument)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (watch.ElapsedMilliseconds < 15000)
			{
				if (StatusCollator.TheCollator.GetInstrumentNames().Contains(instrument) &&
					StatusCollator.TheCollator.GetChannelIds(instrument).Length > 0)
					return true;
				Application.DoEvents();
				Thread.Sleep(100);
			}
			return false;
		}

		/// <summary>
		/// Once the server's status collator holds a few seconds of the instrument's channels, the Plots page (the first in the
		/// navigator) is chosen and its Save Plot As answered as a user would: the file name typed, OK with every trace
		/// ticked. The file's lines (none when the save's failure message is shown).
		/// </summary>
		public string[] SaveThePlotsPage(string instrument, string file)
		{
			Remote.IRemoteStatusCollator collator = Globals.Remote.RemoteStatusCollator;
			FormTesting.PumpUntil(() => collator.GetInstrumentNames().Contains(instrument) && collator.GetChannelIds(instrument).Length > 0, 20000);
			// Counted from this run's first status: the collator's earliest time can be a status file an earlier run left.
			DateTime first = collator.GetLatestDataTime();
			FormTesting.PumpUntil(() => collator.GetLatestDataTime() - first > TimeSpan.FromSeconds(3), 20000);
			ParentForm parentForm = (ParentForm)Globals.theParentForm;
			parentForm.NavigatorTree.SelectNode(parentForm.NavigatorTree.Nodes[0].Nodes[0]);
			StatusPlot plot = parentForm.MdiChildren.OfType<PlotsForm>().Single().Controls.OfType<StatusPlot>().Single();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form shown in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray())
					if (shown is SaveAsForm)
					{
						FormTesting.Field<Control>(shown, "filenameTextBox").Text = file;
						FormTesting.Field<Button>(shown, "okButton").PerformClick();
					}
					else
						shown.Close();
			};
			timer.Start();
			plot.MenuClickSaveAs(null, EventArgs.Empty);
			timer.Dispose();
			return File.ReadAllLines(file);
		}

		/// <summary>The ids of the curves on the Plots page's plot.</summary>
		public string[] PlotsPageCurves()
		{
			PlotsForm page = Globals.theParentForm.MdiChildren.OfType<PlotsForm>().Single();
			return page.Controls.OfType<StatusPlot>().Single().plotDrawable2D.grobs.Cast<TalriLia.Grob>().Select(g => g.id).ToArray();
		}
	}
}
