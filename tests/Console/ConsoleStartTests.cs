/*
 * Starts one console in its own application domain with a system of three instruments and checks
 * the start job, then chooses pages through the console's navigator. All tests share that one
 * console, so each test that moves to an instrument page goes back to the system node before it
 * ends. The navigator-key test alone needs no console: it builds its own tree.
 */
using System;
using System.Windows.Forms;
using ElveZa.CommonFormsTests;
using NUnit.Framework;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The console's start job through its own classes: the main window connects to the instrument
	/// server, loads the console plug-ins of the system's instruments and lists them in its navigator.
	/// </summary>
	[TestFixture]
	public class ConsoleStartTests
	{
		/// <summary>
		/// The domain the console runs in; unloading it in the teardown ends whatever threads the
		/// console left running.
		/// </summary>
		AppDomain domain;
		ConsoleProcess console;
		/// <summary>
		/// The result of Start, kept so a test can report a failed connection instead of the setup
		/// throwing.
		/// </summary>
		bool connected;

		[OneTimeSetUp]
		public void StartConsole()
		{
			console = ConsoleProcess.Create(out domain);
			// The first entry names the system, which the navigator shows as its top node and the
			// caption repeats; each numbered entry adds one instrument.
			connected = console.Start(ConsoleFolders.ConfigFile, new string[] { "System=Console Test", "1=Plots#1", "2=Counters#1", "3=W2489#W24C001M" });
		}

		[OneTimeTearDown]
		public void CloseConsole()
		{
			// The console is closed before its domain is unloaded.
			console.Close();
			// Ends the console's and the server's threads, as the end of the process does.
			FormTesting.UnloadDomain(domain);
		}

		[Test]
		public void ConsoleConnectsAndListsTheSystemAndItsInstrumentsInTreeOrder()
		{
			Assert.IsTrue(connected);
			Assert.IsTrue(console.IsParentForm);
			// The tree order is not the command-line order: Counters comes before Plots even
			// though Plots is number 1.
			CollectionAssert.AreEqual(new string[] { "Console Test", new CountersFormManager().TopFormNodeName, new PlotsFormManager().TopFormNodeName,
				new TUVFormManager().TopFormNodeName }, console.Navigator());
			Assert.IsTrue(console.SystemViewShown, "the system view is the first page");
			Assert.AreEqual("Console Test", console.Caption);
		}

		[Test]
		public void ChoosingAnInstrumentInTheNavigatorShowsItsPage()
		{
			// Index 0 is the first instrument under the system node, which is Counters in tree
			// order, so the caption becomes "Console Test - " plus that node's name.
			CollectionAssert.Contains(console.Choose(0), "CountersForm");
			Assert.AreEqual("Console Test - " + new CountersFormManager().TopFormNodeName, console.Caption);

			Assert.IsTrue(console.ChooseSystem(), "the system node is selected again");
		}

		[Test]
		public void APageJoiningTheWindowHiddenLeavesTheShownPageActive()
		{
			console.Choose(0);
			Assert.IsTrue(console.ShownPageActiveAfterAHiddenPageJoins());
			console.ChooseSystem();
		}

		[Test]
		public void APageChosenAgainIsActivatedAgain()
		{
			// The pages at index 0 and 1 are chosen in turn and the first is chosen again.
			Assert.IsTrue(console.PageChosenAgainIsActivated(0, 1));
			console.ChooseSystem();
		}

		[Test]
		public void TheCountersPageListsEveryInstrumentsCountersWithTheirCaptionsInView()
		{
			console.Choose(0);
			string[] captions = console.CounterCaptions(false);
			CollectionAssert.IsNotEmpty(captions);
			// Both values of the flag must give the same non-empty list of captions.
			CollectionAssert.AreEqual(captions, console.CounterCaptions(true));
			console.ChooseSystem();
		}

		[Test]
		public void ThePlotsPagesRealTimeButtonFollowsThePlotsUpdates()
		{
			console.Choose(1);
			string[] paused = console.PlotToolButtonsChangedBy(false);
			Assert.AreEqual(1, paused.Length, "one tool button shows whether the plot updates");
			// Both values of the flag must change the same single tool button.
			CollectionAssert.AreEqual(paused, console.PlotToolButtonsChangedBy(true));
			console.ChooseSystem();
		}

		[Test]
		public void APageBelowAnInstrumentPageIsFoundUnderItsParentsName()
		{
			TreeNode system = new TreeNode("System");
			TreeNode instrument = system.Nodes.Add("Column Manager");
			TreeNode column = instrument.Nodes.Add("eCord 1");
			TreeNode qc = column.Nodes.Add("Column QC");

			// A node directly under the system gives its own name alone; a deeper node gives its
			// parent's name and its own joined by '|'. Only one level of parent is used, so
			// "Column QC" gives "eCord 1|Column QC" and not the full path.
			Assert.AreEqual("Column Manager", ParentForm.CallbackKey(instrument));
			Assert.AreEqual("Column Manager|eCord 1", ParentForm.CallbackKey(column));
			Assert.AreEqual("eCord 1|Column QC", ParentForm.CallbackKey(qc));
		}
	}
}
