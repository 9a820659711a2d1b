using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElveZa.CommonFormsTests;
using ElveZa.ISMTests;
using NUnit.Framework;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The example host's part for the data system's controls, each in a domain whose instrument server is published as
	/// the console's connection finds it: the ISM's container and the MS control panel by their types, and one
	/// SystemControlPanel laid out for an options XML.
	/// </summary>
	[TestFixture]
	public class ContainerHostTests
	{
		[Test]
		public void TheISMContainerShowsThePumpsFlow()
		{
			RemoteISMTests.InstallIcsFile();
			string[] texts = (string[])ConsoleProcess.Run(new[] { "System=HostTest", "1=ACQ-ISM#I08UPI001M" }, null, HostTheISM, "Texts");
			Assert.That(texts, Has.Member("0.000 mL/min"));
		}

		[Test]
		public void TheMSControlPanelShowsTheDetectorAndItsValve()
		{
			ServerTests.MS.MSDataSystem.Install();
			string[] texts = (string[])ConsoleProcess.Run(new[] { "System=HostTest", "1=W2489#W24U001M" }, null, HostTheMS, "Texts");
			Assert.That(texts, Has.Member("TQ Detector").And.Member("Infusion"));
		}

		[Test]
		public void TheSystemControlPanelLaysTheOptionsInstrumentsInARow()
		{
			RemoteISMTests.InstallIcsFile();
			int[] tops = (int[])ConsoleProcess.Run(new[] { "System=HostTest", "1=W2489#W24U001M" }, null, LayOutTwoInstruments, "Tops");
			Assert.That(tops, Has.Length.EqualTo(2).And.All.EqualTo(tops[0]));
		}

		static void HostTheISM()
		{
			Show(Host("ACQ-ISM#I08UPI001M", "System=HostTest 1=ACQ-ISM#I08UPI001M"), t => t.Contains("mL/min"));
		}

		static void HostTheMS()
		{
			Show(Host("ACQ-TQD#Q08TQD001M", "System=MSHostTest 1=ACQ-TQD#Q08TQD001M"), t => t == "Infusion");
		}

		static void LayOutTwoInstruments()
		{
			SystemControlPanel panel = new SystemControlPanel();
			new Form { Controls = { panel } }.Show();
			panel.HorizontalMode("<Options><SystemName>RowTest</SystemName><Instruments><Instrument>W2489#W24U001M</Instrument>" +
				"<Instrument>ACQ-ISM#I08UPI001M</Instrument></Instruments></Options>");
			AppDomain.CurrentDomain.SetData("Tops", panel.Controls[0].Controls.Cast<Control>().Select(c => c.Top).ToArray());
		}

		static Control Host(string id, string consoleArgs)
		{
			return (Control)typeof(ContainerHost).GetMethod("CreateContainer", BindingFlags.NonPublic | BindingFlags.Static)
				.Invoke(null, new object[] { id, consoleArgs });
		}

		/// <summary>Shows the control until one of its labels reads as asked; the labels' texts.</summary>
		static void Show(Control control, Func<string, bool> shown)
		{
			new Form { Controls = { control } }.Show();
			FormTesting.PumpUntil(() => Texts(control).Any(shown));
			AppDomain.CurrentDomain.SetData("Texts", Texts(control));
		}

		static string[] Texts(Control control)
		{
			return control.Controls.Cast<Control>().SelectMany(c => Texts(c)).Concat(control is Label ? new[] { control.Text } : new string[0]).ToArray();
		}
	}
}
