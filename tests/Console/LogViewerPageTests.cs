using System;
using System.IO;
using System.Windows.Forms;
using ElveZa.CommonFormsTests;
using NUnit.Framework;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The log viewer as the console's own page, joined by the shipped ConsoleComponents.xml (argument N=LogViewer#1).
	/// </summary>
	[TestFixture]
	public class LogViewerPageTests
	{
		AppDomain domain;
		ConsoleProcess console;
		bool connected;
		string components, before;

		[OneTimeSetUp]
		public void StartConsole()
		{
			components = ConsoleFolders.ComponentsFile;
			before = File.ReadAllText(components);
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "ConsoleComponents.xml"), components, true);
			console = ConsoleProcess.Create(out domain);
			connected = console.Start(ConsoleFolders.ConfigFile, new string[] { "System=Log Test", "1=LogViewer#1" });
		}

		[OneTimeTearDown]
		public void CloseConsole()
		{
			console.Close();
			File.WriteAllText(components, before);
			FormTesting.UnloadDomain(domain);
		}

		[Test]
		public void TheLogViewerIsAPageOfTheSystem()
		{
			Assert.IsTrue(connected);
			CollectionAssert.AreEqual(new string[] { "Log Test", new LogViewerManager().TopFormNodeName }, console.Navigator());
			domain.DoCallBack(ChooseTheLogsNode);
			Assert.IsTrue((bool)domain.GetData("LogShown"), "the page is shown and has read the log");
		}

		/// <summary>
		/// In the console's domain: chooses the node as a click in the navigator does and waits for the page to read the
		/// log (the form manager's page, which the service profile reads too).
		/// </summary>
		static void ChooseTheLogsNode()
		{
			ConsoleTreeView tree = ((ParentForm)Globals.theParentForm).NavigatorTree;
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			LogViewer page = LogViewerManager.TheLogsForm;
			AppDomain.CurrentDomain.SetData("LogShown", FormTesting.PumpUntil(() => page != null && page.Visible &&
				FormTesting.Field<DataGrid>(page, "dataGrid1").DataSource != null));
		}
	}
}
