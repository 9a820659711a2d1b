extern alias MS;
using System;
using System.Globalization;
using System.Xml;
using NUnit.Framework;
using ElveZa.Remote;
using MSPlots = MS::ElveZa.OldMSDetector.MSPlots;

namespace ElveZa.ServerTests.MS
{
	/// <summary>
	/// The older MS plots (src/MSDetector, namespace ElveZa.OldMSDetector): ten channels named for the instrument's
	/// type, each holding the latest value of its read-back, fed from the instrument's status as the older status
	/// updater fed them. No current class uses them (the current updater picks a plot class per model).
	/// </summary>
	[TestFixture]
	public class OldMSPlotsTests
	{
		[Test]
		public void TheOlderPlotsCarryTheInstrumentsReadbacksUnderItsTypesNames()
		{
			// The MS as the server creates it; its source is set to 120 degrees.
			IRemoteMS ms = new ElveZa.RemoteMS(null, "ACQ-TQD#Q08TQD001M");
			ms.SetInstrumentParameter("SOURCE_TEMPERATURE", 120);
			MSPlots plots = new MSPlots();
			plots.MSType = ms.MSType;
			XmlDocument status = new XmlDocument();
			status.LoadXml(ms.MSStatusXml);
			XmlElement root = status.DocumentElement;
			plots.TIC = Convert.ToDouble(root["FUNCTION1_TIC"].InnerText, CultureInfo.InvariantCulture);
			plots.SourceTemperatureData = Convert.ToDouble(root["SOURCE_TEMPERATURE_RB"].InnerText, CultureInfo.InvariantCulture);
			plots.DesolvationTemperatureData = Convert.ToDouble(root["DESOLVATION_TEMPERATURE_RB"].InnerText, CultureInfo.InvariantCulture);

			int source = Array.IndexOf(plots.GetPlotIds(), "SourceTemp");
			Assert.That(plots.GetChannelData()[source][0], Is.EqualTo(120f));
			Assert.That(plots.GetPlotNames()[source], Is.EqualTo(GetMSReadyWizardTests.Text("PlotNamePrefix_ACQ-TQD") + " " +
				GetMSReadyWizardTests.Text("PlotTitle_SourceTemp")));
			Assert.That(plots.GetPlotUnits()[source], Is.EqualTo(GetMSReadyWizardTests.Text("PlotUnits_SourceTemp")));
			Assert.That(plots.GetChannelData().Length, Is.EqualTo(plots.NumberOfPlots));
		}
	}
}
