using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Menus;
using ElveZa.CommonFormsTests;
using ElveZa.ISMTests;
using NUnit.Framework;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The system page's Control menu of a system with a solvent manager, opened before any page was shown: the
	/// manager's entries ask its screens for their state.
	/// </summary>
	[TestFixture]
	public class ControlMenuTests
	{
		[Test]
		public void TheControlMenuOpensBeforeAnyPageAndItsStopFlowFollowsTheSolventManager()
		{
			RemoteISMTests.InstallIcsFile();
			object stopFlowEnabled = ConsoleProcess.Run(new string[] { "System=Menu Test", "1=ACQ-ISM#I08UPI001M" }, null, OpenTheControlMenu,
				"StopFlowEnabled");
			Assert.IsTrue((bool)stopFlowEnabled, "Stop Flow is enabled while the solvent manager is on line");
		}

		/// <summary>
		/// In the console's domain: waits for the solvent manager to come on line and opens the Control menu as a click
		/// on it does.
		/// </summary>
		static void OpenTheControlMenu()
		{
			Remote.IInstrumentBase ism = Globals.GetFormManager("ACQ-ISM").Instrument;
			FormTesting.PumpUntil(() => ism.IsOnLine && !ism.IsExclusive);
			ToolStripMenuItem control = (ToolStripMenuItem)Globals.theSystemForm.Controls.OfType<MenuControl>().Single().Items[0];
			control.ShowDropDown();
			AppDomain.CurrentDomain.SetData("StopFlowEnabled", control.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Stop Flow").Enabled);
			control.HideDropDown();
		}

		[Test]
		public void ShutDownLeavesTheDetectorsLampAloneWhenItsLampOffBoxIsCleared()
		{
			object lampOn = ConsoleProcess.Run(new string[] { "System=Shutdown Test", "1=ACQ-PDA#F08UPD003M" }, null, ShutDownWithTheLampOffBoxCleared,
				"LampOn");
			Assert.AreEqual("true", lampOn);
		}

		/// <summary>
		/// In the console's domain: with the detector's lamp on, opens Control > Shut down system..., clears its Lamp off
		/// box and presses Start; the detector's lamp state a few seconds later.
		/// </summary>
		static void ShutDownWithTheLampOffBoxCleared()
		{
			Remote.IInstrumentBase pda = Globals.GetFormManager("ACQ-PDA").Instrument;
			Func<string> lampOn = delegate
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(pda.StatusXml);
				return doc.DocumentElement["LampOn"].InnerText;
			};
			FormTesting.PumpUntil(() => pda.IsOnLine && !pda.IsExclusive);
			pda.DoCommand("<Lamp>true</Lamp>");
			FormTesting.PumpUntil(() => lampOn() == "true");
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				Form dialog = Application.OpenForms.OfType<SysShutdownForm>().FirstOrDefault(f => f.Visible && f.Modal);
				if (dialog == null)
					return;
				timer.Dispose();
				FormTesting.Field<ConsoleFlowLayoutPanel>(dialog, "generalOptions").Controls.OfType<ConsoleCheckBox>()
					.Single(b => ((ShutdownOption)b.Tag).name == "LampOff").Checked = false;
				FormTesting.Field<ConsoleButton>(dialog, "startButton").PerformClick();
			};
			timer.Start();
			ToolStripMenuItem control = (ToolStripMenuItem)Globals.theSystemForm.Controls.OfType<MenuControl>().Single().Items[0];
			control.ShowDropDown();
			control.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Shut down system...").PerformClick();
			FormTesting.PumpUntil(() => lampOn() == "false", 3000);
			AppDomain.CurrentDomain.SetData("LampOn", lampOn());
		}
	}
}
