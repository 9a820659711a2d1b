using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;
using NUnit.Framework;

namespace ElveZa.ColumnManagerTests
{
	/// <summary>
	/// The column manager's console plug-in as the console joins it: the instrument server (in this
	/// process) creates the driver from the installation's ConsoleComponents.xml, and the console core
	/// loads the plug-in named there and hands out its form manager.
	/// </summary>
	[TestFixture]
	public class ConsoleCMTests
	{
		const string Id = "ACQ-CM#C08UPC003M";
		string components;
		byte[] savedComponents;
		IFormManager formManager;
		IRemoteCM cm;

		[OneTimeSetUp]
		public void LoadThePlugIn()
		{
			components = AcquitySettings.AcquityComponentsFile;
			savedComponents = File.Exists(components) ? File.ReadAllBytes(components) : null;
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "ConsoleComponents.xml"), components, true);

			RemoteInstr system = new RemoteInstr("CM System", "<TalrelorInstruments><Instrument><ID>" + Id + "</ID></Instrument></TalrelorInstruments>");
			system.InitializeSystem();
			Globals.s_IRemote = system;
			Globals.instrumentFormList = null;
			formManager = Globals.GetFormManager(Id);
			cm = Globals.s_IRemote.GetRemoteInterface(Id) as IRemoteCM;
		}

		[OneTimeTearDown]
		public void PutTheComponentsBack()
		{
			if (savedComponents == null)
				File.Delete(components);
			else
				File.WriteAllBytes(components, savedComponents);
		}

		static string Status(IRemoteCM cm, string element)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(cm.ColumnManagerStatusXml);
			return doc.DocumentElement[element].InnerText;
		}

		static void WaitForStatus(IRemoteCM cm, string element, string value)
		{
			for (int i = 0; i < 100 && Status(cm, element) != value; i++)
				Thread.Sleep(100);
			Assert.AreEqual(value, Status(cm, element), element);
		}

		[Test]
		public void TheFormManagerListsTheECordsAndCareAndUseUnderTheInstrument()
		{
			Assert.IsInstanceOf<CMFormManager>(formManager);
			TreeNode node = formManager.GetSubSystemNavigatorNode(null);
			Assert.AreEqual(5, node.Nodes.Count);
			Assert.IsNotNull(formManager.Image);
		}

		[Test]
		public void TheTemperatureDialogSetsTheDevicesSetPoint()
		{
			using (TemperatureControlForm form = new TemperatureControlForm(cm))
			{
				form.Show();
				form.SetPoint = "45.0";
				((Button)form.AcceptButton).PerformClick();
				Assert.AreEqual(DialogResult.OK, form.DialogResult);
			}
			WaitForStatus(cm, "ColumnTemperatureSetPoint", "45.0");
		}

		[Test]
		public void TheValveDialogMovesTheColumnValve()
		{
			using (CMValvePositionForm form = new CMValvePositionForm(cm, null))
			{
				form.Show();
				((ListBox)form.Controls[0]).SelectedIndex = 2;
				((Button)form.AcceptButton).PerformClick();
			}
			WaitForStatus(cm, "ValveCurrentPosition", "Column 3");
		}
	}
}
