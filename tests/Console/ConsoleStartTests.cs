using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The console's start job through its own classes: the main window connects to the server
	/// running in this process (ConsoleFolders), loads the console plug-ins of the system's
	/// instruments and lists them in its navigator. Globals keeps one connection per process, so
	/// the window connects once for all tests here.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class ConsoleStartTests
	{
		ParentForm parentForm;
		bool connected;

		[OneTimeSetUp]
		public void StartConsole()
		{
			// As in a fresh console process: no system yet (an in-process server sets Globals.Remote itself).
			Globals.Remote = null;
			Globals.instrumentFormList = null;
			parentForm = new ParentForm();
			connected = parentForm.Connect(AcquityConsole.ConsoleArgs(new string[] { "System=Console Test", "1=Plots#1", "2=Counters#1" }));
			parentForm.Show();
			Application.DoEvents();
		}

		[OneTimeTearDown]
		public void CloseConsole()
		{
			parentForm.Close();
			parentForm.Dispose();
		}

		[Test]
		public void ConsoleConnectsAndListsTheSystemAndItsInstrumentsInTreeOrder()
		{
			Assert.IsTrue(connected);
			Assert.AreSame(parentForm, Globals.theParentForm);
			Assert.AreEqual(1, parentForm.NavigatorTree.Nodes.Count);
			TreeNode system = parentForm.NavigatorTree.Nodes[0];
			Assert.AreEqual("Console Test", system.Text);
			CollectionAssert.AreEqual(new string[] { new CountersFormManager().TopFormNodeName, new PlotsFormManager().TopFormNodeName },
				system.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
			Assert.IsTrue(Globals.theSystemForm.Visible, "the system view is the first page");
			Assert.AreEqual("Console Test", parentForm.Text);
		}

		[Test]
		public void ChoosingAnInstrumentInTheNavigatorShowsItsPage()
		{
			TreeNode counters = parentForm.NavigatorTree.Nodes[0].Nodes[0];

			parentForm.NavigatorTree.SelectNode(counters);
			Application.DoEvents();

			Assert.IsTrue(parentForm.MdiChildren.OfType<CountersForm>().Single().Visible);
			Assert.AreEqual("Console Test - " + counters.Text, parentForm.Text);

			parentForm.ShowSystem(this, EventArgs.Empty);
			Assert.AreSame(parentForm.NavigatorTree.Nodes[0], parentForm.NavigatorTree.SelectedNode);
		}

		[Test]
		public void APageBelowAnInstrumentPageIsFoundUnderItsParentsName()
		{
			TreeNode system = new TreeNode("System");
			TreeNode instrument = system.Nodes.Add("Column Manager");
			TreeNode column = instrument.Nodes.Add("eCord 1");
			TreeNode qc = column.Nodes.Add("Column QC");

			Assert.AreEqual("Column Manager", ParentForm.CallbackKey(instrument));
			Assert.AreEqual("Column Manager|eCord 1", ParentForm.CallbackKey(column));
			Assert.AreEqual("eCord 1|Column QC", ParentForm.CallbackKey(qc));
		}
	}
}
