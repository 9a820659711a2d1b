/*
 * Turns an instrument's plain-text diagnostic log into a read-only XML property list. Parse passes
 * each line to ParseLine, which matches an exact label before the first colon (or, for leak-sensor
 * lines, before " = ") and stores the converted value in a field or histogram bin. GetXml then
 * reads those fields and writes them as Property and Value elements, with display names,
 * categories and units taken from Resources. Parse must run before GetXml for the output to hold
 * log values; otherwise every field keeps its initial zero or empty value. Fields are never reset,
 * so parsing a second log overwrites only the labels that log contains.
 */
using System;
using System.Xml;
using System.Text;
using System.IO;
using System.Globalization;

namespace MisaFen
{
	public class CoreISMDiagnosticData
	{
		// instance variables
		private string instName = "Instrument";
		private string version = String.Empty;
		private string serialNumber = String.Empty;
		private string checksum = String.Empty;
		/// <summary>
		/// Kept in minutes as logged; ParseLine derives countPowerOnHours from it, and GetXml
		/// writes only the hours value.
		/// </summary>
		private UInt32 countPowerOnMinutes = 0;
		private float countPowerOnHours = 0;
		private UInt32 countRun = 0;
		private UInt32 countVentValveCycles = 0;
		private float countLifetimeLitersPumped = 0;
		private float countUserLitersPumped = 0;
		private float litersPumpedThreshold = 0;
		private UInt32 countPumpCycles = 0;
		private UInt32 countI2VCycles = 0;
		private UInt32 countTimesFlowStopped = 0;
		private UInt32 countTimesFlowResumed = 0;
		/// <summary>
		/// One bin per pressure range: index 0 holds minutes at 0 to 50 psi, index 1 holds 50 to
		/// 1000, then one bin per 1000 psi band, and index 15 holds above 14000.
		/// </summary>
		private float[] pressureHistory = new float[16];
		/// <summary>
		/// Twenty flow bins of 0.1 mL/min each, from index 0 for 0 to 0.100 up to index 19 for
		/// 1.900 to 2.000, each holding minutes.
		/// </summary>
		private float[] flowHistory = new float[20];
		private UInt32[] ssvCycles = new UInt32[4];
		private UInt32[] gpvCycles = new UInt32[4];
		private string leakSensorState = String.Empty;
		private bool leakSensorEnabled = false;
		private UInt32 leakSensorCounts = 0;

		/// <summary>
		/// Default contructor hidden. 
		/// </summary>
		private CoreISMDiagnosticData() {}

		/// <summary>
		/// Construct A CoreISMDiagnosticData object
		/// </summary>
		/// <param name="instrumentName">optional identifier</param>
		public CoreISMDiagnosticData(string instrumentName)
		{
			// instrumentName becomes the name attribute of the root Properties element in GetXml.
			instName = instrumentName;
		}

		/// <summary>
		/// Parse values from the diag log
		/// </summary>
		/// <param name="text">diag log</param>
		/// <returns>true on success</returns>
		public bool Parse(string text)
		{
			bool result = true;
			// Any exception, including the one StringReader throws for a null text, is caught and
			// turns the result into false; lines handled before the failure keep their stored
			// values.
			try
			{
				// split into lines
				string line;
				StringReader sr = new StringReader(text);
				line = sr.ReadLine();
				while (line != null)
				{
					// Lines with an unknown label or no separator are ignored, so a log with no
					// recognized lines still returns true.
					ParseLine(line);
					line = sr.ReadLine();
				}
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		public string GetXml()
		{
			StringBuilder sb = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			// Fragment conformance and no declaration let the output be embedded in a larger
			// document; the text collects in sb until the writer is flushed and closed at the end.
			settings.ConformanceLevel = ConformanceLevel.Fragment;
			settings.OmitXmlDeclaration = true;
			settings.Indent = true;

			XmlWriter xtw = XmlWriter.Create(sb, settings);

			// start the property list
			xtw.WriteStartElement("Properties");
			xtw.WriteAttributeString("name", instName);

			// Software Category
			string cs = Resources.GetString("Category_Software");
			// AppendPropertyXml resolves each display name from the resource key DisplayName_ plus
			// the property name, so Version looks up DisplayName_Version.
			AppendPropertyXml(xtw, "Version", cs, "string", version, "", "");
			AppendPropertyXml(xtw, "SerialNumber", cs, "string", serialNumber, "", "");
			AppendPropertyXml(xtw, "Checksum", cs, "checksum", checksum, "", "");

			// Counters
			string cc = Resources.GetString("Category_Counters");
			// Hours come from minutes divided by 60 and are shown with one decimal, so 90 logged
			// minutes appear as 1.5.
			AppendPropertyXml(xtw, "CountPowerOnHours", cc, "float", countPowerOnHours.ToString("F1"), Resources.GetString("Units_Hours"), "");
			AppendPropertyXml(xtw, "CountRun", cc, "int", countRun.ToString(), "", "");
			AppendPropertyXml(xtw, "CountVentValveCycles", cc, "int", countVentValveCycles.ToString(), "", "");
			AppendPropertyXml(xtw, "CountLifetimeLitersPumped", cc, "float", countLifetimeLitersPumped.ToString("F2"), Resources.GetString("Units_Liters"), "");
			AppendPropertyXml(xtw, "CountUserLitersPumped", cc, "float", countUserLitersPumped.ToString("F2"), Resources.GetString("Units_Liters"), "");
			AppendPropertyXml(xtw, "LitersPumpedThreshold", cc, "float", litersPumpedThreshold.ToString("F2"), Resources.GetString("Units_Liters"), "");
			AppendPropertyXml(xtw, "CountPumpCycles", cc, "int", countPumpCycles.ToString(), "", "");
			AppendPropertyXml(xtw, "CountI2VCycles", cc, "int", countI2VCycles.ToString(), "", "");
			AppendPropertyXml(xtw, "CountTimesFlowStopped", cc, "int", countTimesFlowStopped.ToString(), "", "");
			AppendPropertyXml(xtw, "CountTimesFlowResumed", cc, "int", countTimesFlowResumed.ToString(), "", "");

			// History
			string ch = Resources.GetString("Category_History");
			
			// pressure
			string cp = Resources.GetString("Category_Pressure");
			string dp = Resources.GetString("DisplayName_PressureMinutes");
			string name, ticks;
			int start = 0;
			int end = 0;
			// The pressure histogram is a PropertyList of Value elements rather than Property
			// elements, and it is closed right after the loop.
			xtw.WriteStartElement("PropertyList");
			xtw.WriteAttributeString("name", cp);
			xtw.WriteAttributeString("category", ch);
			xtw.WriteAttributeString("type", "float-bargraph");
			xtw.WriteAttributeString("yUnits", Resources.GetString("Units_Hours"));
			xtw.WriteAttributeString("xUnits", Resources.GetString("Units_PSI"));
			xtw.WriteAttributeString("precision", "1");
			for (int i = 0; i < pressureHistory.Length; i++)
			{
				// Bin edges: the first three bins are fixed, and each later bin starts at the
				// previous end and adds 1000 psi, so i=3 gives 2000 to 3000 and i=15 gives 14000
				// to 15000.
				switch(i)
				{
					case 0:
						start = 0;
						end = 50;
						break;
					case 1:
						start = 50;
						end = 1000;
						break;
					case 2:
						start = 1000;
						end = 2000;
						break;
					default:
						start = end;
						end += 1000;
						break;
				}

				ticks = end.ToString();
				// The last bin uses the open-ended format with its start only (14000 for i=15),
				// while its tick is still the computed end.
				if (i == pressureHistory.Length - 1) name = String.Format(Resources.GetString("DisplayName_PressureMinutesLast"), start);
				else name = String.Format(dp, start, end);

				// Stored minutes are converted to hours with two decimals, so 90 minutes become
				// 1.50.
				AppendPropertyValue(xtw, name, ticks, "float", (pressureHistory[i]/60f).ToString("F2"), Resources.GetString("Units_Hours"));
			}
			xtw.WriteEndElement();

			// flow
			string cf = Resources.GetString("Category_Flow");
			string df = Resources.GetString("DisplayName_FlowMinutes");
			float last = 0;
			// last and current walk the flow bin edges in 0.1 steps: bin 0 spans 0 to 0.1 and bin
			// 1 spans 0.1 to 0.2, up to bin 19, whose name uses the open-ended format with only
			// its start of about 1.9.
			float current = 0.1f;
			xtw.WriteStartElement("PropertyList");
			xtw.WriteAttributeString("name", cf);
			xtw.WriteAttributeString("category", ch);
			xtw.WriteAttributeString("type", "float-bargraph");
			xtw.WriteAttributeString("yUnits", Resources.GetString("Units_Hours"));
			xtw.WriteAttributeString("xUnits", Resources.GetString("Units_MlMin"));
			xtw.WriteAttributeString("precision", "1");
			for (int i = 0; i < flowHistory.Length; i++)
			{
				if (i == flowHistory.Length - 1) name = String.Format(Resources.GetString("DisplayName_FlowMinutesLast"), last);
				else name = String.Format(df, last, current);
				// The tick is the bin's upper edge rounded to three decimals, so the first bin
				// gets 0.100.
				ticks = current.ToString("F3");

				AppendPropertyValue(xtw, name, ticks, "float", (flowHistory[i]/60f).ToString("F2"), Resources.GetString("Units_Hours"));
				last = current;
				// Edges grow by repeated float addition of 0.1, and the F3 format on the tick
				// rounds away the small binary error this builds up.
				current += 0.1f;
			}
			xtw.WriteEndElement();

			// Solvent Select
				string cv = Resources.GetString("Category_SSV");
				string dv = Resources.GetString("DisplayName_ValveCycles");
				for (int i = 0; i < 1; i++)
				{
					name = String.Format(dv, String.Empty);
					// The valve-cycle label is built here rather than looked up by key, so it goes
					// straight to AppendPropertyXmlWithName.
					AppendPropertyXmlWithName(xtw, name, cv, "int", ssvCycles[i].ToString(), "", "");
				}

			// Leak Sensor
			string cl = Resources.GetString("Category_LeakSensor");
			AppendPropertyXml(xtw, "LeakSensorState", cl, "string", leakSensorState, "", "");
			// The value text is True or False from bool.ToString, tagged with the bool-yesno type.
			AppendPropertyXml(xtw, "LeakSensorEnabled", cl, "bool-yesno", leakSensorEnabled.ToString(), "", "");
			AppendPropertyXml(xtw, "LeakSensorCounts", cl, "int", leakSensorCounts.ToString(), "", "");

			// Closes the root Properties element opened at the start; both PropertyList elements
			// were already closed.
			xtw.WriteEndElement();//propertyList
			// Flush and Close push any pending output into sb, so sb is read only after both.
			xtw.Flush();
			xtw.Close();
			return sb.ToString();
		}

		/// <summary>
		/// Looks up the display name under DisplayName_ plus propertyName, then writes the element
		/// through AppendPropertyXmlWithName.
		/// </summary>
		private void AppendPropertyXml(XmlWriter xtw, string propertyName, string category, string type, string initial, string units, string comment)
		{
			string name = Resources.GetString("DisplayName_" + propertyName);
			AppendPropertyXmlWithName(xtw, name, category, type, initial, units, comment);
		}


		private void AppendPropertyXmlWithName(XmlWriter xtw, string propertyName, string category, string type, string initial, string units, string comment)
		{
			// Each property becomes one Property element whose text is the value; the units and
			// comment attributes are written even when empty, and readonly is always true.
			xtw.WriteStartElement("Property");
			xtw.WriteAttributeString("category", category);
			xtw.WriteAttributeString("name", propertyName);
			xtw.WriteAttributeString("type", type);
			xtw.WriteAttributeString("units", units);
			xtw.WriteAttributeString("comment", comment);
			xtw.WriteAttributeString("readonly", "true");
			xtw.WriteValue(initial);
			xtw.WriteEndElement();//property
		}

		private void AppendPropertyValue(XmlWriter xtw, string propertyName, string tick, string type, string initial, string units)
		{
			// Writes one histogram bar inside the currently open PropertyList: its label, its
			// x-axis tick and its value in the given units.
			xtw.WriteStartElement("Value");
			xtw.WriteAttributeString("name", propertyName);
			xtw.WriteAttributeString("tick", tick);
			xtw.WriteAttributeString("type", type);
			xtw.WriteAttributeString("units", units);
			xtw.WriteValue(initial);
			xtw.WriteEndElement();//Value
		}

		private string StringValue(string[] segments)
		{
			// Callers only pass arrays of exactly two parts, so index 1 exists; trimming removes
			// the spaces around the value, so "Version: 2.1 " gives "2.1".
			return segments[1].Trim();
		}

		private UInt32 IntValue(string[] segments)
		{
			string tmp = StringValue(segments);
			UInt32 val;
			// Text that is not a plain unsigned integer, such as a negative number, a decimal or a
			// value with thousands separators, yields 0 instead of an error.
			if (!UInt32.TryParse(tmp, out val))
				val = 0;
			return val;
		}

		private float FloatValue(string[] segments)
		{
			string tmp = StringValue(segments);
			float val;
			// Parsing uses the invariant culture, so a value like "1.5" reads the same under any
			// regional setting; values that do not parse fall back to 0.
			if (!float.TryParse(tmp, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val))
				val = 0;
			return val;
		}

		private bool BoolValue(string[] segments)
		{
			string tmp = StringValue(segments);
			bool val = false;
			// Only Yes, in any letter case, counts as true; any other text, including "true",
			// yields false.
			if (String.Compare(tmp, "Yes", true) == 0)
				val = true;
			return val;
		}

		private void ParseLine(string line)
		{
			// segments
			string[] segments = line.Split(new char[] { ':' }, 2);
			// The split happens at the first colon only, so a value that contains colons stays
			// whole in segments[1]; lines with no colon fall through to the " = " form.
			if (segments.Length == 2)
			{
				// get segment[0]
				switch (segments[0])
				{
					// Labels must match exactly, including case and spacing, because nothing is
					// trimmed from the label side; a repeated label overwrites the earlier value.
					case "Version":
						version = StringValue(segments);
						break;
					case "Serial Number":
						serialNumber = StringValue(segments);
						break;
					case "Checksum":
						checksum = StringValue(segments);
						break;
					case "Power on minutes":
						countPowerOnMinutes = IntValue(segments);
						// Integer minutes become float hours, so 150 minutes give 2.5.
						countPowerOnHours = countPowerOnMinutes / 60.0f;
						break;
					case "Run counter":
						countRun = IntValue(segments);
						break;
					case "Vent valve cycles":
						countVentValveCycles = IntValue(segments);
						break;
					case "User liters pumped":
						countUserLitersPumped = FloatValue(segments);
						break;
					case "Liters pumped threshold":
						litersPumpedThreshold = FloatValue(segments);
						break;
					case "Pump cycles":
						countPumpCycles = IntValue(segments);
						break;
					case "Lifetime liters pumped":
						countLifetimeLitersPumped = FloatValue(segments);
						break;
					case "Intelligent Intake Valve cycles":
						countI2VCycles = IntValue(segments);
						break;
					case "Number of times flow stopped":
						countTimesFlowStopped = IntValue(segments);
						break;
					case "Number of times flow resumed from stopped state":
						countTimesFlowResumed = IntValue(segments);
						break;
					case "Minutes at 0 to 50 psi":
						pressureHistory[0] = FloatValue(segments);
						break;
					case "Minutes at 50 to 1000 psi":
						pressureHistory[1] = FloatValue(segments);
						break;
					case "Minutes at 1000 to 2000 psi":
						pressureHistory[2] = FloatValue(segments);
						break;
					case "Minutes at 2000 to 3000 psi":
						pressureHistory[3] = FloatValue(segments);
						break;
					case "Minutes at 3000 to 4000 psi":
						pressureHistory[4] = FloatValue(segments);
						break;
					case "Minutes at 4000 to 5000 psi":
						pressureHistory[5] = FloatValue(segments);
						break;
					case "Minutes at 5000 to 6000 psi":
						pressureHistory[6] = FloatValue(segments);
						break;
					case "Minutes at 6000 to 7000 psi":
						pressureHistory[7] = FloatValue(segments);
						break;
					case "Minutes at 7000 to 8000 psi":
						pressureHistory[8] = FloatValue(segments);
						break;
					case "Minutes at 8000 to 9000 psi":
						pressureHistory[9] = FloatValue(segments);
						break;
					case "Minutes at 9000 to 10000 psi":
						pressureHistory[10] = FloatValue(segments);
						break;
					case "Minutes at 10000 to 11000 psi":
						pressureHistory[11] = FloatValue(segments);
						break;
					case "Minutes at 11000 to 12000 psi":
						pressureHistory[12] = FloatValue(segments);
						break;
					case "Minutes at 12000 to 13000 psi":
						pressureHistory[13] = FloatValue(segments);
						break;
					case "Minutes at 13000 to 14000 psi":
						pressureHistory[14] = FloatValue(segments);
						break;
					// This open-ended label fills the final bin, which GetXml names with the Last
					// format.
					case "Minutes above 14000 psi":
						pressureHistory[15] = FloatValue(segments);
						break;
					case "Minutes at 0 to 0.100 mL/min":
						flowHistory[0] = FloatValue(segments);
						break;
					case "Minutes at 0.100 to 0.200 mL/min":
						flowHistory[1] = FloatValue(segments);
						break;
					case "Minutes at 0.200 to 0.300 mL/min":
						flowHistory[2] = FloatValue(segments);
						break;
					case "Minutes at 0.300 to 0.400 mL/min":
						flowHistory[3] = FloatValue(segments);
						break;
					case "Minutes at 0.400 to 0.500 mL/min":
						flowHistory[4] = FloatValue(segments);
						break;
					case "Minutes at 0.500 to 0.600 mL/min":
						flowHistory[5] = FloatValue(segments);
						break;
					case "Minutes at 0.600 to 0.700 mL/min":
						flowHistory[6] = FloatValue(segments);
						break;
					case "Minutes at 0.700 to 0.800 mL/min":
						flowHistory[7] = FloatValue(segments);
						break;
					case "Minutes at 0.800 to 0.900 mL/min":
						flowHistory[8] = FloatValue(segments);
						break;
					case "Minutes at 0.900 to 1.000 mL/min":
						flowHistory[9] = FloatValue(segments);
						break;
					case "Minutes at 1.000 to 1.100 mL/min":
						flowHistory[10] = FloatValue(segments);
						break;
					case "Minutes at 1.100 to 1.200 mL/min":
						flowHistory[11] = FloatValue(segments);
						break;
					case "Minutes at 1.200 to 1.300 mL/min":
						flowHistory[12] = FloatValue(segments);
						break;
					case "Minutes at 1.300 to 1.400 mL/min":
						flowHistory[13] = FloatValue(segments);
						break;
					case "Minutes at 1.400 to 1.500 mL/min":
						flowHistory[14] = FloatValue(segments);
						break;
					case "Minutes at 1.500 to 1.600 mL/min":
						flowHistory[15] = FloatValue(segments);
						break;
					case "Minutes at 1.600 to 1.700 mL/min":
						flowHistory[16] = FloatValue(segments);
						break;
					case "Minutes at 1.700 to 1.800 mL/min":
						flowHistory[17] = FloatValue(segments);
						break;
					case "Minutes at 1.800 to 1.900 mL/min":
						flowHistory[18] = FloatValue(segments);
						break;
					case "Minutes at 1.900 to 2.000 mL/min":
						flowHistory[19] = FloatValue(segments);
						break;
					case "Solvent selection valve A cycles":
						ssvCycles[0] = IntValue(segments);
						break;
					case "Solvent selection valve B cycles":
						ssvCycles[1] = IntValue(segments);
						break;
					case "Solvent selection valve C cycles":
						ssvCycles[2] = IntValue(segments);
						break;
					case "Solvent selection valve D cycles":
						ssvCycles[3] = IntValue(segments);
						break;
					case "Valve A cycles":
						gpvCycles[0] = IntValue(segments);
						break;
					case "Valve B cycles":
						gpvCycles[1] = IntValue(segments);
						break;
					case "Valve C cycles":
						gpvCycles[2] = IntValue(segments);
						break;
					case "Valve D cycles":
						gpvCycles[3] = IntValue(segments);
						break;
				}
			}
			else
			{
				// maybe different splitter: " = "
				string[] subsegments = line.Split(new string[] { " = " }, StringSplitOptions.None);
				// The line must contain " = " exactly once to give two parts, so a line with more
				// is ignored. Because the colon test runs first, a leak-sensor line that also
				// contains a colon is checked against the first switch instead.
				if (subsegments.Length == 2)
				{
					switch (subsegments[0])
					{
						// These short labels are only tested on lines without a colon, which keeps
						// them apart from the colon-labelled counters.
						case "State":
							leakSensorState = StringValue(subsegments);
							break;
						case "Enabled":
							leakSensorEnabled = BoolValue(subsegments);
							break;
						case "Counts":
							leakSensorCounts = IntValue(subsegments);
							break;
					}
				}
			}
		}
	}
}
