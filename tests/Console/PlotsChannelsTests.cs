using System;
using System.Diagnostics;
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

		/// <summary>The ids of the curves on the Plots page's plot.</summary>
		public string[] PlotsPageCurves()
		{
			PlotsForm page = Globals.theParentForm.MdiChildren.OfType<PlotsForm>().Single();
			return page.Controls.OfType<StatusPlot>().Single().plotDrawable2D.grobs.Cast<TalriLia.Grob>().Select(g => g.id).ToArray();
		}
	}
}
