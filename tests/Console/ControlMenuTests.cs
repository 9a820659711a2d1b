using System;
using System.Linq;
using System.Windows.Forms;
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
			ToolStripMenuItem control = (ToolStripMenuItem)((Form)Globals.theSystemForm).Controls.OfType<MenuControl>().Single().Items[0];
			control.ShowDropDown();
			AppDomain.CurrentDomain.SetData("StopFlowEnabled", control.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Stop Flow").Enabled);
			control.HideDropDown();
		}
	}
}
