using System;
using INSTRUMENTIFCLib;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Provides support for different versions of PDA ServerLib for use in PDAFormManager.
	/// </summary>
	public interface IPDAFormManagerCompatibility
	{
		/// <summary>
		/// Indicate whether we are using ServerLib1.3
		/// </summary>
		bool IsServer130 { get; }
        
		/// <summary>
		/// Indicate whether we are using ServerLib 1.4 or higher
		/// </summary>
		bool IsServer140(bool orLater);

		/// <summary>
		/// Indicate whether we are using ServerLib 1.5 or higher
		/// </summary>
		bool IsServer150(bool orLater);

		/// <summary>
		/// Indicate whether we are using ServerLib 1.6 or higher
		/// </summary>
		bool IsServer160(bool orLater);

		/// <summary>
		/// Get the File Version for the Control Panel.
		/// </summary>
		string ClientVersion { get; }

		/// <summary>
		/// Get the File Version of the PDA ServerLib. Note that this may fail if
		/// ServerLib was not registered properly.
		/// </summary>
		string ServerVersion { get; }

		/// <summary>
		/// Get the detector name
		/// </summary>
		string PDAName { get; }

		/// <summary>
		/// Get the detector configuration.
		/// </summary>
		string PDAConfig { get; }

		/// <summary>
		/// Get the detector's current status.
		/// </summary>
		string PDAStatusXml { get; }

		/// <summary>
		/// This method stops the PDA if it is currently taking an acquisition.
		/// </summary>
		void AbortPDA();

		/// <summary>
		/// This method resets the PDA to factory default conditions.
		/// </summary>
		void ResetPDA();

		/// <summary>
		/// Attempt to calibrate the PDA for the leak detector. This cannot be done if
		/// the pump is running (in reduced power mode).
		/// </summary>
		/// <returns>True if the operation succeeds.</returns>
		bool CalibratePDALeakDetector();

		/// <summary>
		/// Enable (or disable) the PDA leak detector.
		/// </summary>
		/// <param name="enable">Set to true to enable, false to disable.</param>
		void EnablePDALeakDetector(bool enable);

		/// <summary>
		/// Get the raw results of the last leak detector calibration.
		/// </summary>
		/// <param name="resultsXml"></param>
		/// <returns></returns>
		bool GetPDALeakDetectorCalibResults(out string resultsXml);

        /// <summary>
		/// Gets or sets product name for the PDA ControlPanel user show that installed instrument.
		/// </summary>
		string ProductName { get; set; }

		/// <summary>
		/// Gets the shutter idle enabled state. This setting changes whether the PDA closes
		/// the shutter if it is idle (e.g. at least 30 seconds have gone by since the last acquisition).
		/// </summary>
		/// <remarks>
		/// Added as of PDA ServerLib 1.3.
		/// </remarks>
		bool ShutterIdleEnabled { get; }

		/// <summary>
		/// Whether or not the reduced-I/O feature is available on the detector.
		/// </summary>
		bool SupportsReducedIO { get; }

		/// <summary>
		/// Whether or not the instrument supports forcing ON and OFF of the detector lamp.
		/// </summary>
		bool SupportsTempControl { get; }

		/// <summary>
		/// Whether or not the instrument supports disabling/enabling of the lamp's memory
		/// device control. 
		/// </summary>
		bool SupportsLampMemDevice { get; }

		/// <summary>
		/// Whether or not the instrument supports disabling/enabling of the flow-cell's 
		/// memory device control. 
		/// </summary>
		bool SupportsFlowCellMemDevice { get; }
		
		/// <summary>
		/// Whether or not this instrument has cooler hardware, which dictates the options available for the flow cell memdevice disabling
		/// </summary>
		bool SupportCoolerHardware { get; }


		/// <summary>
		/// Gets or sets the position of the shutter.
		/// </summary>
		ServerLibEnum.PDAShutterPosition ShutterPosition { get; set; }

		/// <summary>
		/// Gets the descriptive string representing the shutter's position
		/// </summary>
		string ShutterPositionStatusText { get; }

		/// <summary>
		/// Sets the temperature controller setting
		/// </summary>
		/// <param name="setting"></param>
		void SetTemperatureControllerSetting(int setting);
		/// <summary>
		/// Gets the temperature controller setting
		/// </summary>
		/// <param name="setting"></param>
		/// <returns></returns>
		bool GetTemperatureControllerSetting(out int setting);

		/// <summary>
		/// Allows enabling and disabling of the lamp memory device
		/// </summary>
		/// <param name="required"></param>
		void SetLampMemDevRequired(bool required);
		/// <summary>
		/// Indicates whether or not the lamp memory device is required
		/// </summary>
		/// <param name="required"></param>
		/// <returns></returns>
		bool GetLampMemDevRequired(out bool required);

		/// <summary>
		/// Allows enabling and disabling of the Flow-Cell memory device
		/// </summary>
		/// <param name="required"></param>
		void SetFlowCellMemDevRequired(bool required);
		/// <summary>
		/// Indicates whether or not the flow-cell memory device is required
		/// </summary>
		/// <param name="required"></param>
		/// <returns></returns>
		bool GetFlowCellMemDevRequired(out bool required);

		/// <summary>
		/// Write server USER variables for flow cell material, BSD and HPLC
		/// values.
		/// </summary>
		void SetFlowCellData(
			int index,
			string configname,
			string bsd,
			string hplc,
			float pathlength,
			float volume);  // index is zero-based.

		/// <summary>
		/// Get the PDA Detector Type
		/// </summary>
		ServerLibEnum.PDADetType DetectorType { get; }


		// Energy Acquisition methods

		/// <summary>
		/// Sets the shutter position, overriding whether or not it is locked
		/// </summary>
		bool SetShutterPosition(ServerLibEnum.PDAShutterPosition pos);

		/// <summary>
		/// Read energies for all diodes at the specified exposure time.
		/// </summary>
		bool ReadEnergy(
			out float[] energy, 
			float exposureTime, 
			ServerLibEnum.PDAShutterPosition pos);


		// Calibration

		/// <summary>
		/// Get the calibration constants for the local PDA.
		/// </summary>
		bool GetCalibrationConstants(out float lambda1, out float lambda512, out ServerLibEnum.PDACalType calType);

		/// <summary>
		/// Set the calibration constants for the local PDA.
		/// </summary>
		bool SetCalibrationConstants(float lambda1, float lambda512, ServerLibEnum.PDACalType calType);

		/// <summary>
		/// Switch the given switch on or off.
		/// </summary>
		void SetSwitchState(int sw, bool bOn);


		// Diagnostics
		
		/// <summary>
		/// Reset all diagnostics
		/// </summary>
		void ResetAllDiagnostics();

		/// <summary>
		/// Get the maximum wavelength for the instrument
		/// </summary>
		int MaxInstrumentWavelength { get; }
	}
}
