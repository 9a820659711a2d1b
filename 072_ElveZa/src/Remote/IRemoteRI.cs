/*
 * Declares the contract an instrument exposes to remote callers, extending IInstrumentBase2. It
 * has read-only name, configuration and status strings, start-then-fetch test pairs whose results
 * come back as XML text, scan and diagnostic data, and commands for settings, valves, purging and
 * resets. Members marked OneWay are sent without waiting for the server, so the caller gets no
 * reply and no exception from them.
 */
using System;

namespace ElveZa.Remote
{
	public interface IRemoteRI : IInstrumentBase2
	{
		#region properties
		string RIName { get; }
		string RIConfig { get; }
		string RIStatusXml { get; }
		string RIIcsStatus { get; }
		#endregion properties

		[System.Runtime.Remoting.Messaging.OneWay]	void Autozero();

		/// <summary>
		/// Each Perform call returns only a bool; its results are read separately through the XML
		/// out parameter of the matching Get...Results call.
		/// </summary>
		bool PerformNoiseTest();
		bool GetNoiseTestResults(out string resultsXml);

		bool PerformDriftTest();
		bool GetDriftTestResults(out string resultsXml);

		bool OptimizeLamp();
		bool GetOptimizeLampResults(out string resultsXml);

		[System.Runtime.Remoting.Messaging.OneWay]	void ResetRI();

		[System.Runtime.Remoting.Messaging.OneWay]	void AbortRI();

		[System.Runtime.Remoting.Messaging.OneWay]	void EnableLeakDetector(bool enable);
		bool GetScanData(out float[] wavelength, out float[] absorbance);

		bool GetDiagnosticData(out string resultsXml);
		bool SetSerialNumber(string serialNumber);

		[System.Runtime.Remoting.Messaging.OneWay]	void CancelAutoZero();

		[System.Runtime.Remoting.Messaging.OneWay]	void SetSwitchState(bool bOn);

		[System.Runtime.Remoting.Messaging.OneWay]	void ResetNVRam();

		bool SetClockTime(System.UInt32 time);

		[System.Runtime.Remoting.Messaging.OneWay]	void SetFlowCellTemp(bool on, float temp);

		[System.Runtime.Remoting.Messaging.OneWay]	void StartPurge(float duration);

		[System.Runtime.Remoting.Messaging.OneWay]	void StopPurge();

		[System.Runtime.Remoting.Messaging.OneWay]	void SetPurgeValve(bool on);

		[System.Runtime.Remoting.Messaging.OneWay]	void SetRecycleValve(bool on);

		[System.Runtime.Remoting.Messaging.OneWay]	void SetLampOpticsAdjustPotPosition(float potPosition);

		void GetLampOpticsAdjustPotPosition(out float potPosition);

		void GetOptimizeLampParameters(out int lampType, out float energy);

		[System.Runtime.Remoting.Messaging.OneWay]	void SetPolarity(bool positive);


		/// <summary>
		/// These bounds are only exposed here; the interface itself does not enforce them on
		/// SetFlowCellTemp.
		/// </summary>
		float MinFlowCellTemperature { get; }

		float MaxFlowCellTemperature { get; }

		bool IsPurging  { get; }
	}
}
