using System;
using System.Linq;
using PdaDataTypes;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
  /// <summary>
  /// Adds special interface members to PDA instruments.
  /// </summary>
  public interface IPDAFormManagerCompatibility
  {
    /// <summary>
    /// True if server is 1.30 or later
    /// </summary>
    bool IsServer130 { get; }

    /// <summary>
    /// Returns true if the version is the specified version, or optionally can return true if the server is a later version.
    /// </summary>
    /// <param name="orLater">True to return true for later versions, false to return true if version is exactly the required version.</param>
    /// <returns></returns>
    bool IsServer140(bool orLater);

    /// <summary>
    /// Returns true if the version is the specified version, or optionally can return true if the server is a later version.
    /// </summary>
    /// <param name="orLater">True to return true for later versions, false to return true if version is exactly the required version.</param>
    /// <returns></returns>
    bool IsServer150(bool orLater);

    /// <summary>
    /// Returns true if the version is the specified version, or optionally can return true if the server is a later version.
    /// </summary>
    /// <param name="orLater">True to return true for later versions, false to return true if version is exactly the required version.</param>
    /// <returns></returns>
    bool IsServer160(bool orLater);

    /// <summary>
    /// Gets the current client PDA hardware version.
    /// </summary>
    string ClientVersion { get; }

    /// <summary>
    /// Gets the current server PDA hardware version, or the empty string if this information cannot be obtained from the server at this time.
    /// </summary>
    string ServerVersion { get; }

    /// <summary>
    /// Gets the current PDA name.
    /// </summary>
    string PDAName { get; }
    /// <summary>
    /// Gets the current configuration name.
    /// </summary>
    string PDAConfig { get; }

    /// <summary>
    /// Gets the current (cached) status XML document.
    /// </summary>
    string PDAStatusXml { get; }

    /// <summary>
    /// Forces a reset of the server scan parameters for initialization.
    /// </summary>
    void AbortPDA();

    /// <summary>
    /// Forces a re-initialization of the PDA server.
    /// </summary>
    void ResetPDA();

    /// <summary>
    /// Forces a calibration of the leak detector. The call can be made before enabling the leak detector. False is returned if the leak detector is disconnected.
    /// </summary>
    bool CalibratePDALeakDetector();

    /// <summary>
    /// Enables or disables the leak detector.
    /// </summary>
    /// <param name="enable">Set to enable, false to disable.</param>
    void EnablePDALeakDetector(bool enable);

    /// <summary>
    /// Gets the leak detector calibration results, and optionally confirms whether the leak detector hardware is actually connected.
    /// </summary>
    /// <param name="resultsXml">Results xml (only valid on return value true.)</param>
    /// <returns>True if the leak detector results string is valid, false if the leak detector is not connected (there is no point repolling so soon.)</returns>
    bool GetPDALeakDetectorCalibResults(out string resultsXml);

    /// <summary>
    /// Gets or sets the product name for display in PDA specific UI.
    /// </summary>
    string ProductName { get; set; }

    /// <summary>
    /// Gets a value indicating whether the shutter idle is enabled (open)
    /// </summary>
    bool ShutterIdleEnabled { get; }

    /// <summary>
    /// Gets a value indicating if the PDA server and hardware support the function of improved optic engineering
    /// for reducing repeated open or close operations of the shutter.
    /// </summary>
    bool SupportsReducedIO { get; }

    /// <summary>
    /// Gets a value indicating if the PDA server supports temperature control (server 1.40 onwards).
    /// </summary>
    bool SupportsTempControl { get; }

    /// <summary>
    /// Gets a value indicating if the PDA server supports the lamp mem device (server 1.40 onwards).
    /// </summary>
    bool SupportsLampMemDevice { get; }

    /// <summary>
    /// Gets a value indicating if the PDA server supports the flow cell mem device (server 1.40 onwards).
    /// </summary>
    bool SupportsFlowCellMemDevice { get; }

    /// <summary>
    /// Gets a value indicating if the PDA server supports measurement of temperature only.
    /// </summary>
    bool SupportCoolerHardware { get; }

    /// <summary>
    /// Gets or sets the active shutter position.
    /// </summary>
    ServerLibEnum.PDAShutterPosition ShutterPosition { get; set; }

    /// <summary>
    /// Gets the shutter position status (as visible text).
    /// </summary>
    string ShutterPositionStatusText { get; }

    /// <summary>
    /// Sets the target (tracking) temperature.
    /// </summary>
    /// <param name="a">The temperature. Specify 0 to stop tracking.</param>
    void SetTemperatureControllerSetting(int a);

    /// <summary>
    /// Gets the target (tracking) temperature.
    /// </summary>
    /// <param name="b">The current tracked temperature, or 0 if tracking is off.</param>
    /// <returns>True if the tracking to a specific temperature has been set, false otherwise.</returns>
    bool GetTemperatureControllerSetting(out int b);

    /// <summary>
    /// Sets whether the lamp mem device is required.
    /// </summary>
    /// <param name="a">True to request the device. False not.</param>
    void SetLampMemDevRequired(bool a);

    /// <summary>
    /// Gets whether the lamp mem device is required.
    /// </summary>
    /// <param name="a">True if the device is required. False not.</param>
    /// <returns>True if the device state can be confirmed, false if the call failed.</returns>
    bool GetLampMemDevRequired(out bool a);

    /// <summary>
    /// Sets whether the flow cell mem device is required.
    /// </summary>
    /// <param name="c">True to request the device. False not.</param>
    void SetFlowCellMemDevRequired(bool c);

    /// <summary>
    /// Gets whether the flow cell mem device is required.
    /// </summary>
    /// <param name="a">True if the device is required. False not.</param>
    /// <returns>True if the device state can be confirmed, false if the call failed.</returns>
    bool GetFlowCellMemDevRequired(out bool a);

    /// <summary>
    /// Sets the flow cell parameters on the server.
    /// </summary>
    /// <param name="a">Detector SN</param>
    /// <param name="b">Detector name</param>
    /// <param name="c">Detector device ID</param>
    /// <param name="d">Flow cell name</param>
    /// <param name="e">Volume</param>
    /// <param name="f">Path length</param>
    void SetFlowCellData(int a, string b, string c, string d, float e, float f);

    /// <summary>
    /// Gets the PDA Server detector type.
    /// </summary>
    ServerLibEnum.PDADetType DetectorType { get; }

    /// <summary>
    /// Sets the shutter position. (Successful attempt here may mean a suceessful new attempt to set the same value.)
    /// </summary>
    /// <param name="pos">The new shutter position.</param>
    /// <returns>True if the set was logically successful. False otherwise.</returns>
    bool SetShutterPosition(ServerLibEnum.PDAShutterPosition pos);

    /// <summary>
    /// Reads the energy (with wait for shutter. (Retry happens in the server.))
    /// </summary>
    /// <param name="energy">Pixel data to read.</param>
    /// <param name="exposureTime">Exposure time to use (or 0 for default).</param>
    /// <param name="pos">Position to expect for the shutter.</param>
    /// <returns>True if the read observes the given shutter position within the shutter timeout.</returns>
    bool ReadEnergy(out float[] energy, float exposureTime, ServerLibEnum.PDAShutterPosition pos);

    /// <summary>
    /// Reads calibration constants.
    /// </summary>
    /// <param name="lambda1">Calibration constant value of pixel index 1.</param>
    /// <param name="lambda512">Calibration constant value if pixed index 512.</param>
    /// <param name="calType">Type of calibration constants retrieved.</param>
    /// <returns>True if the the constants are regarded valid. False otherwise.</returns>
    bool GetCalibrationConstants(out float lambda1, out float lambda512, out ServerLibEnum.PDACalType calType);

    /// <summary>
    /// Sets the calibration constants.
    /// </summary>
    /// <param name="lambda1">New value for the first lamdba constant.</param>
    /// <param name="lambda512">New value for lambda 512 constant.</param>
    /// <param name="calType">Type of calibration constants to set.</param>
    /// <returns>True if the operation was a logical success.</returns>
    bool SetCalibrationConstants(float lambda1, float lambda512, ServerLibEnum.PDACalType calType);

    /// <summary>
    /// Sets a certain switch to a give state.
    /// </summary>
    /// <param name="sw">The number of the switch to set.</param>
    /// <param name="bOn">True to turn on the switch. False to turn it off.</param>
    void SetSwitchState(int sw, bool bOn);

    /// <summary>
    /// Resets all diagnostics counters (and save).
    /// </summary>
    void ResetAllDiagnostics();

    /// <summary>
    /// Gets the wavelength span of the instrument (by model).
    /// </summary>
    int MaxInstrumentWavelength { get; }

  }
}
