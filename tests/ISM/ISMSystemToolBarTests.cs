using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElveZa.CommonFormsTests;
using ElveZa.ISMTests;
using ElveZa.Remote;
using MisaFen;
using NUnit.Framework;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The flow buttons the solvent manager adds to the console's system tool bar: Flow opens Set Flow, whose flow
	/// reaches the pump, and Stop Flow stops it (a console test: ConsoleFolders sets up its Bin folder).
	/// </summary>
	[TestFixture]
	public class ISMSystemToolBarTests
	{
		[Test]
		public void SystemToolBarFlowButtonsSetAndStopThePumpsFlow()
		{
			RemoteISMTests.InstallIcsFile();
			float[] rates = (float[])ConsoleProcess.Run(new string[] { "System=Tool Bar Test", "1=ACQ-ISM#I08UPI001M" }, null,
				SetAndStopTheFlow, "Rates");
			Assert.AreEqual(new float[] { 0.5f, 0f }, rates);
		}

		/// <summary>In the console's domain: the flow set with the Flow button, then after Stop Flow.</summary>
		static void SetAndStopTheFlow()
		{
			IInstrumentBase ism = Globals.GetFormManager("ACQ-ISM").Instrument;
			IPumpBase2 pump = (IPumpBase2)ism;
			ToolStrip toolBar = Globals.theSystemForm.Controls.OfType<SystemToolBar>().Single();
			ToolStripItem flow = toolBar.Items.Cast<ToolStripItem>().SingleOrDefault(i => i.Text == "Flow");
			ToolStripItem stop = toolBar.Items.Cast<ToolStripItem>().SingleOrDefault(i => i.Text == "Stop Flow");
			Assert.IsNotNull(flow, "the Flow button");
			Assert.IsNotNull(stop, "the Stop Flow button");
			Assert.IsTrue(FormTesting.PumpUntil(() => ism.IsOnLine && !ism.IsExclusive && stop.Enabled), "Stop Flow is enabled on line");

			Timer answer = new Timer { Interval = 100 };
			answer.Tick += delegate
			{
				CoreISMFlowForm dialog = Application.OpenForms.OfType<CoreISMFlowForm>().FirstOrDefault(f => f.Visible && f.Modal);
				if (dialog == null)
					return;
				answer.Dispose();
				dialog.Flow = "0.500";
				typeof(CoreISMFlowForm).GetMethod("okButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
			};
			answer.Start();
			flow.PerformClick();
			float[] rates = new float[2];
			FormTesting.PumpUntil(() => Math.Abs(pump.Rate - 0.5f) < 0.001f);
			rates[0] = pump.Rate;
			stop.PerformClick();
			FormTesting.PumpUntil(() => pump.Rate == 0);
			rates[1] = pump.Rate;
			AppDomain.CurrentDomain.SetData("Rates", rates);
		}
	}
}
