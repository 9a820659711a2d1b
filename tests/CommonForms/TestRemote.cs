/*
 * Test doubles for the remote system and a single instrument. TestRemote answers instrument
 * lookups from its Instruments list and serves SystemXml as the system configuration.
 * TestInstrument is a set of settable properties that accepts every command and grants exclusive
 * control.
 */
using System;
using System.Collections.Generic;
using ElveZa.Remote;

namespace ElveZa.CommonFormsTests
{
	/// <summary>
	/// Test double for the server's remote system: it holds the system XML and the instruments it is given.
	/// </summary>
	public class TestRemote : MarshalByRefObject, IRemote, IRemoteSystem
	{
		public string SystemXml = "<Instruments />";
		/// <summary>
		/// Searched by Name in list order: with duplicate names the first one added wins, and a
		/// missing name gives null.
		/// </summary>
		public List<IInstrumentBase> Instruments = new List<IInstrumentBase>();

		public IRemoteSystem RemoteSystem { get { return this; } }
		public IInstrumentBase GetRemoteInterface(string instrument) { return Instruments.Find(i => i.Name == instrument); }
		/// <summary>
		/// Uses the same lookup as GetRemoteInterface.
		/// </summary>
		public IInstrumentBase GetControlPanelRemoteInterface(string instrNameIn) { return GetRemoteInterface(instrNameIn); }
		/// <summary>
		/// Builds a new array on each read, so adding to Instruments does not change an array
		/// already handed out.
		/// </summary>
		public IInstrumentBase[] RemoteInterfaces { get { return Instruments.ToArray(); } }
		public IRemoteStatusCollator RemoteStatusCollator { get { return null; } }

		public void InitializeSystem() { }
		public object GetInstrumentSystem() { return null; }
		// Interactive control is held from a request to its release, as the server keeps it.
		public bool IsInteractive { get; private set; }
		public bool IsExclusive { get { return false; } }
		/// <summary>
		/// Always granted; the value of the assignment is what is returned.
		/// </summary>
		public bool RequestInteractive() { return IsInteractive = true; }
		public void ReleaseInteractive() { IsInteractive = false; }
		public bool RequestExclusive() { return true; }
		public void ReleaseExclusive() { }
		public ExclusiveOperationState ExclusiveOperation { get; set; }
		public string GetContext() { return "<Context />"; }
		public bool HasInstrument(string instrument) { return GetRemoteInterface(instrument) != null; }
		public string MachineName { get { return Environment.MachineName; } }
		public string InstrumentList { get { return ""; } }
		public string SystemConfigXml { get { return SystemXml; } }
		/// <summary>
		/// Matches on Role and keeps list order; the array is empty when nothing matches.
		/// </summary>
		public IInstrumentBase[] SimilarModules(SystemRole role) { return Instruments.FindAll(i => i.Role == role).ToArray(); }
		/// <summary>
		/// Returns no autosampler or pump, whatever the index.
		/// </summary>
		public IInstrumentBase Autosampler(int index) { return null; }
		public IInstrumentBase Pump(int index) { return null; }
	}

	/// <summary>
	/// Test double for an instrument driver: values are whatever the test sets.
	/// </summary>
	public class TestInstrument : RemoteCommon, IInstrumentBase
	{
		public string Name { get; set; }
		public string ProductName { get; set; }
		public string InstrumentType { get; set; }
		public string SerialNumber { get; set; }
		public string SoftwareVersion { get; set; }
		public int Rank { get; set; }
		public SystemRole Role { get; set; }
		public string ConfigurationXml { get; set; }
		public string StatusXml { get; set; }
		public bool IsOnLine { get; set; }
		public bool IsIdle { get; set; }
		public bool IsAvailable { get; set; }
		public bool IsExclusive { get; set; }
		public bool IsInjectionRunning { get; set; }
		/// <summary>
		/// Pressure and Firmware are not part of IInstrumentBase; the adapter tests read them as
		/// their regularly and singly updated values.
		/// </summary>
		public int Pressure { get; set; }
		public string Firmware { get; set; }
		/// <summary>
		/// Always grants exclusive control.
		/// </summary>
		public void RequestExclusive(out sbyte granted) { granted = 1; }
		public void ReleaseExclusive() { }
		public void ResetInstrument() { }
		public bool DoCommand(string commandXml) { return true; }
		public bool DoCommand(string commandXml, out string resultXml) { resultXml = ""; return true; }
		public string GetContext() { return ""; }
		public bool GetDiagnosticXmlData(out string resultsXml) { resultsXml = ""; return true; }
		public void VisualID(int seconds) { }
	}
}
