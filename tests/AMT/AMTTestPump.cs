/*
 * Presents one pump to the automation code. It has a fixed identity, is always on line, idle and
 * available, and has two solvent lines that the constructor builds once. The only state that
 * changes is the automation function and the error text: the AutoFunction and AutoError setters
 * write them, and ResetAutomation or GoIdle clear them. Every query about a method answers that
 * nothing is needed. It derives from MarshalByRefObject, so it can be handed across a remoting
 * boundary by reference.
 */
using System;
using System.Collections;
using ElveZa.Remote;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// A pump as the automation server keeps it among its players (no pump family is part of this build): its solvent lines (A with a
	/// two-way solvent select valve, B without) as the automation server collects them from its players;
	/// it runs no function and needs nothing for a method.
	/// </summary>
	public class AMTTestPump : MarshalByRefObject, IInstrumentBase, IAutomationBase
	{
		/// <summary>
		/// Built once and returned by reference from Solvents, so every caller holding the array
		/// sees presence changes made through SetSolventPresent.
		/// </summary>
		readonly AutomationSolvent[] solvents;
		/// <summary>
		/// Starts at None and goes back to None on ResetAutomation and GoIdle; only the
		/// AutoFunction setter moves it anywhere else.
		/// </summary>
		AutomationFunction function = AutomationFunction.None;
		string error = "";

		public AMTTestPump()
		{
			// Solvent A has the solvent select valve and two selections; B has one selection and
			// no valve.
			AutomationSolvent a = new AutomationSolvent { Label = "A", Instrument = "ACQ-BSM", Enabled = true, HasSSV = true, Selections = 2 };
			AutomationSolvent b = new AutomationSolvent { Label = "B", Instrument = "ACQ-BSM", Enabled = true, Selections = 1 };
			solvents = new[] { a, b };
		}

		/// <summary>
		/// A null lease keeps the remoted object alive for as long as the process runs, so a caller
		/// holding a proxy does not lose it when the default lease runs out.
		/// </summary>
		public override object InitializeLifetimeService() { return null; }

		public string Name { get { return "ACQ-BSM#AMTTEST"; } }
		public string ProductName { get { return "Pump"; } set { } }
		public string InstrumentType { get { return "ACQ-BSM"; } }
		public string SerialNumber { get { return "AMTTEST"; } }
		public string SoftwareVersion { get { return "1.0"; } }
		public int Rank { get { return 0; } set { } }
		public SystemRole Role { get { return SystemRole.Pump; } }
		public string ConfigurationXml { get { return ""; } }
		public string StatusXml { get { return "<Status />"; } }
		public bool IsOnLine { get { return true; } }
		public bool IsIdle { get { return true; } }
		public bool IsAvailable { get { return true; } }
		public bool IsExclusive { get { return false; } }
		public bool IsInjectionRunning { get { return false; } }
		/// <summary>
		/// Always refuses exclusive control: granted comes back as 0.
		/// </summary>
		public void RequestExclusive(out sbyte granted) { granted = 0; }
		public void ReleaseExclusive() { }
		public void ResetInstrument() { }
		public bool DoCommand(string commandXml) { return false; }
		public bool DoCommand(string commandXml, out string resultXml) { resultXml = ""; return false; }
		public string GetContext() { return ""; }
		public bool GetDiagnosticXmlData(out string resultsXml) { resultsXml = ""; return false; }
		public void VisualID(int seconds) { }

		public AutomationSolvent[] Solvents { get { return solvents; } }
		/// <summary>
		/// No columns are reported, and any assignment is discarded.
		/// </summary>
		public AutomationColumn[] Columns { get { return null; } set { } }
		public AutomationRole AutoRole { get { return AutomationRole.PrimaryPump; } }
		public string AutoStatus { get { return ""; } }
		public AutomationFunction AutoFunction { get { return function; } set { function = value; } }
		public string AutoError { get { return error; } set { error = value; } }
		public uint SecondsRemaining { get { return 0; } }
		public string AutomationStatusXml { get { return "<Status />"; } }
		public float MinutesSinceIdle { get { return 0; } }

		public void ResetAutomation() { function = AutomationFunction.None; error = ""; }
		public void SetColumnStored(int index, bool sw) { }
		public void SetColumnPresent(int index, bool sw) { }
		/// <summary>
		/// Index 0 is solvent A and 1 is B; any other index throws IndexOutOfRangeException at the
		/// array access before SetPresent is reached.
		/// </summary>
		public void SetSolventPresent(int index, int sel, bool sw) { solvents[index].SetPresent(sel, sw); }
		public bool ValidateMethod(string methodXML) { return true; }
		public void SetupMethod(string methodXML, bool bApplyInitialConditions, bool bDoNotRunEvents, string xmlMethodParameters) { }
		public void SetProperties(string xml) { }
		public void GetRequiredResources(string methodXML, ref AutomationColumn[] columns, ref AutomationSolvent[] solvents) { }
		/// <summary>
		/// Always reports that no change is needed, with all three indices set to -1 so none of
		/// them names a real line or position.
		/// </summary>
		public bool SSVChangeNeeded(string methodXML, out int solventIndex, out int fromSSVIndex, out int toSSVIndex)
		{
			solventIndex = fromSSVIndex = toSSVIndex = -1;
			return false;
		}
		public bool EquilNeeded(string methodXML) { return false; }
		public bool CSVChangeNeeded(string methodXML, out int fromColumnIndex, out int toColumnIndex)
		{
			fromColumnIndex = toColumnIndex = -1;
			return false;
		}
		public bool ReconditionNeeded() { return false; }
		public bool DailyStartupNeeded() { return false; }
		public void ChangeSSV(string methodXML, bool force) { }
		public void WashColumn(string methodXML, bool force) { }
		public void StoreColumn(string methodXML, bool force) { }
		/// <summary>
		/// Unlike ResetAutomation, this leaves AutoError as it was.
		/// </summary>
		public void GoIdle() { function = AutomationFunction.None; }
		public string MethodAutomationSettings(string methodXML, bool startup) { return ""; }
		public bool ChangeFlow(IFlowParameters2 flow) { return false; }
		public void AppendMethodInfo(ArrayList stringList, string methodXML, string nextMethodXML) { }
		public string GetControlPanelStatusInsertionText(string resID, string xml) { return ""; }
	}
}
