extern alias ISM;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Menus;
using ElveZa.CommonFormsTests;
using ElveZa.ISMTests;
using IRemoteISM = ISM::MisaFen.IRemoteISM;
using NUnit.Framework;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The system page's Control > Start up system... of a system with a solvent manager and a detector: the startup
	/// form primes the solvent manager, advances it once every module has done its step, and it equilibrates to the
	/// method's flow; the form's button reads Start again.
	/// </summary>
	[TestFixture]
	public class SystemStartupTests
	{
		[Test]
		public void StartupPrimesThenEquilibratesTheSolventManagerToTheMethodsFlow()
		{
			RemoteISMTests.InstallIcsFile();
			object result = ConsoleProcess.Run(new string[] { "System=Startup Test", "1=ACQ-ISM#I08UPI001M", "2=W2489#W24U001M" }, null,
				RunTheStartup, "Result");
			Assert.AreEqual("0.500 Start", result);
		}

		/// <summary>
		/// In the console's domain: opens the startup dialog from the Control menu, shortens the prime and presses Start;
		/// waits for the solvent manager's flow.
		/// </summary>
		static void RunTheStartup()
		{
			IFormManager manager = Globals.GetFormManager("ACQ-ISM");
			IRemoteISM ism = FormTesting.Field<IRemoteISM>(manager, "iRemoteISM");
			FormTesting.PumpUntil(() => manager.Instrument.IsOnLine && !manager.Instrument.IsExclusive);
			Form dialog = null;
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				dialog = Application.OpenForms.OfType<CompatSysStartupForm>().FirstOrDefault(f => f.Visible && f.Modal);
				if (dialog == null)
					return;
				timer.Dispose();
				FormTesting.Field<NumericUpDown>(((IStartupFormManager)manager).PrimeControl, "primeTime").Value = 0.1m;
				FormTesting.Field<Button>(dialog, "startButton").PerformClick();
			};
			timer.Start();
			ToolStripMenuItem control = (ToolStripMenuItem)Globals.theSystemForm.Controls.OfType<MenuControl>().Single().Items[0];
			control.ShowDropDown();
			control.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Start up system...").PerformClick();

			Func<string> flow = delegate
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(ism.PumpStatusXml);
				return doc.DocumentElement["Flow"].InnerText;
			};
			Button start = FormTesting.Field<Button>(dialog, "startButton");
			FormTesting.PumpUntil(() => flow() == "0.500" && start.Text == "Start", 60000);
			AppDomain.CurrentDomain.SetData("Result", flow() + " " + start.Text);
		}
	}
}
