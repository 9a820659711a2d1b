using System;
using System.Runtime.Remoting.Messaging;
using ElveZa;

namespace ElveZa.Remote
{
    /// <summary>An enumeration used by a client to specify ELSD inputs.</summary>
    public enum ELSDInputs
    {
        /// <summary>
        /// Numbering starts at 1 so that the values match the input numbers 1 to 4 named in
        /// GetInputState; reordering or inserting members would shift the numbers sent for each
        /// input.
        /// </summary>
        ChartMark = 1,
        /// <summary>
        /// Implicitly 2, one above ChartMark.
        /// </summary>
        AutoZero,
        /// <summary>
        /// Implicitly 3.
        /// </summary>
        StartInject,
        /// <summary>
        /// Implicitly 4; a new input must be appended after this member to keep the existing
        /// values.
        /// </summary>
        Lamp
    };

    /// <summary>An enumeration used by a client to specify ELSD switch</summary>
    public enum ELSDSwitches
    {
        /// <summary>
        /// Starts at 1, like ELSDInputs, so zero names no switch; a default-initialized
        /// ELSDSwitches value matches no member.
        /// </summary>
        StopFlowSwitch = 1,
        /// <summary>
        /// Implicitly 2; keep this spelling, since renaming a member of a remoted enum changes how
        /// it is written as text.
        /// </summary>
        AuxilarySwitch
    }

    /// <summary>An enumeration used by a client to specify non-volatile memory resets.</summary>
    public enum ELSDNvMemoryParameter
    {
        /// <summary>
        /// Zero selects every region at once, so a default-initialized value of this enum asks for
        /// a full reset rather than none.
        /// </summary>
        All = 0,
        /// <summary>
        /// Each value is given explicitly so the numbers for each memory region stay fixed even if
        /// members are reordered.
        /// </summary>
        LampLifetime = 1,
        LampHistory = 2,
        PmtHistory = 3,
        GasPressureTransducerHistory = 4,
        InstrumentConfiguration = 5,
        AcquisitionParameters = 6,
        /// <summary>
        /// New regions must take new numbers after this member; reusing a number would reset a
        /// different region for callers built against the old enum.
        /// </summary>
        Methods = 7
    }

    /// <summary>IRemoteELSD instances expose remote control method of an ELSD.</summary>
    public interface IRemoteELSD : IInstrumentBase2, IInstrumentBase, IConsolePlots
    {
        /// <summary>Gets the ELSD instrument name.</summary>
        string ELSDName { get; }

        /// <summary>Gets the configuration xml string associated with the ELSD instrument's configuration.</summary>
        string ELSDConfig { get; }

        /// <summary>Gets an xml string containing the status data for the ELSD instrument.</summary>
        string ELSDStatusXml { get; }

        /// <summary>Gets or sets the XML string associated with the current ELSD method.</summary>
        string ELSDMethodXml { get; set; }

        /// <summary>Gets the ELSD ICS board status information</summary>
        string ELSDIcsStatus { get; }

        /// <summary>Gets a value indicating whether a column heater is present.</summary>
        bool ColumnHeaterPresent { get; }

        /// <summary>Gets the ELSD Type, as Low flow or High flow ELSD</summary>
        string ElsdType { get; }

        /// <summary> Reset flow meter and instrument diagnostics.</summary>
        [OneWay]
        void ResetFlowAndDiagnostics();

        /// <summary>Gets or sets the gain.</summary>
        float Gain {get; set;}

        /// <summary>Gets or sets the gas pressure.</summary>
        float GasPressure { get; set; }

        /// <summary>Gets the temperature of the nebulizer.</summary>
        /// <param name="temperature">[out] The temperature of the nebulizer oven heater, in degrees Celsius.</param>
        /// <param name="limit">[out] The running temperature threshold of the nebulizer oven heater, in degrees Celsius.</param>
        void GetNebulizerTemperature(out float temperature, out float limit);

        /// <summary>Sets the temperature of the nebulizer.</summary>
        /// <param name="temperature">The temperature of the nebulizer oven heater, in degrees Celsius.</param>
        /// <param name="limit">The temperature threshold of the nebulizer oven heater, in degrees Celsius.</param>
        [OneWay]
        void SetNebulizerTemperature(float temperature, float limit);

        /// <summary>Gets the temperature of the drift tube.</summary>
        /// <param name="temperature">[out] The temperature of the drift tube heater, in degrees Celsius.</param>
        /// <param name="limit">[out] The running temperature threshold of the drift tube heater, in degrees Celsius.</param>
        void GetDriftTubeTemperature(out float temperature, out float limit);

        /// <summary>Sets the temperature of the drift tube.</summary>
        /// <param name="temperature">The temperature of the drift tube heater, in degrees Celsius.</param>
        /// <param name="limit">The temperature threshold of the drift tube heater, in degrees Celsius.</param>
        [OneWay]
        void SetDriftTubeTemperature(float temperature, float limit);

        /// <summary>Gets the temperature of the column.</summary>
        /// <param name="temperature">The temperature of the Column heater, in degrees Celsius.</param>
        /// <param name="limit">The temperature threshold of the Column heater, in degrees Celsius.</param>
        void GetColumnHeaterTemperature(out float temperature, out float limit);

        /// <summary>Sets the temperature of the Column.</summary>
        /// <param name="temperature">The temperature of the Column heater, in degrees Celsius.</param>
        /// <param name="limit">The temperature threshold of the Column heater, in degrees Celsius.</param>
        [OneWay]
        void SetColumnHeaterTemperature(float temperature, float limit);

        /// <summary>Sets the state of an ELSD switch.</summary>
        /// <param name="switchNumber">One of StopFlowSwitch or Aux.</param>
        /// <param name="bOn">The state indicates whether the stop flow switch is on.</param>
        [OneWay]
        void SetSwitchState(ELSDSwitches switchNumber, bool bOn);

        /// <summary>Gets the state of an ELSD switch.</summary>
        /// <param name="switchNumber">The number of the switch to query.</param>
        bool GetSwitchState(ELSDSwitches switchNumber);

        /// <summary>Gets the state of the ELSD input.</summary>
        /// <param name="inputNumber">The input number. 1 ChartMark, 2 AutoZero, 3 StartInject, 4 Lamp.</param>
        bool GetInputState(ELSDInputs inputNumber);

        /// <summary>Turn the lamp on or off.</summary>
        /// <param name="bOn">True indicates the lamp should be on.</param>
        [OneWay]
        void SetLamp(bool bOn);

        /// <summary>Sets the lamp hours threshold.</summary>
        /// <param name="lampHoursThreshold">The threshold, in hours, to be used for lamp maintenance notification.</param>
        [OneWay]
        void SetLampHoursThreshold(float lampHoursThreshold);

        /// <summary> Gets the lamp history.</summary>
        /// <param name="installDates">[out] The dates at which the lamps were serviced/installed</param>
        /// <param name="serialNumbers">[out] The serial numbers of the installed/serviced lamps.</param>
        /// <param name="hours">[out] The hours of runtime accumulated at installation/service date</param>
        /// <returns>True if data returned okay.</returns>
        bool GetLampHistory(out string[] installDates, out string[] serialNumbers, out float[] hours);

        /// <summary>Logs a lamp change, to the run cycle database.</summary>
        /// <param name="serialNumber">The serial number of the installed lamp.</param>
        /// <param name="month">The month at which the lamp was installed.</param>
        /// <param name="day">The day on which the lamp was installed.</param>
        /// <param name="year">The year in which the lamp was installed.</param>
        /// <returns>True if the data was stored successfully.</returns>
        bool ChangeLamp(string serialNumber, float month, float day, float year);

        /// <summary> Performs a noise test.</summary>
        /// <returns>True if the test passes.</returns>
        bool PerformNoiseTest();

        /// <summary>Gets the results of a noise test.</summary>
        /// <param name="resultsXml">[out] The results of the noise test.</param>
        /// <returns>True if the results were acquired.</returns>
        bool GetNoiseTestResults(out string resultsXml);

        /// <summary>Performs a drift test.</summary>
        /// <returns>True if the test passes.</returns>
        bool PerformDriftTest();

        /// <summary>Gets the results of a drift test.</summary>
        /// <param name="resultsXml">[out] The results of the noise tests.</param>
        /// <returns>True if the results were acquired.</returns>
        bool GetDriftTestResults(out string resultsXml);

        /// <summary>Gets the pmt calibration.</summary>
        /// <param name="a0">[out] a0, a1, a2, a3, a4 - polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        /// <param name="a1">[out] a0, a1, a2, a3, a4 - polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        /// <param name="a2">[out] a0, a1, a2, a3, a4 - polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        /// <param name="a3">[out] a0, a1, a2, a3, a4 - polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        /// <param name="a4">[out] a0, a1, a2, a3, a4 - polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        /// <param name="n">[out] n polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        /// <param name="f">[out] f polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        void GetPmtCalibration(out float a0, out float a1, out float a2, out float a3, out float a4, out float n,
            out float f);

        /// <summary>Sets the pmt calibration.</summary>
        /// <param name="a0">a0, a1, a2, a3, a4 - polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        /// <param name="a1">a0, a1, a2, a3, a4 - polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        /// <param name="a2">a0, a1, a2, a3, a4 - polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        /// <param name="a3">a0, a1, a2, a3, a4 - polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        /// <param name="a4">a0, a1, a2, a3, a4 - polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        /// <param name="n">n, f - polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        /// <param name="f">n, f - polynomial coefficients relating to the baseline of the photo-multiplier tube</param>
        [OneWay]
        void SetPmtCalibration(float a0, float a1, float a2, float a3, float a4, float n, float f);

        /// <summary> Calibrates the pmt.</summary>
        [OneWay]
        void CalibratePmt();

        /// <summary>Gets the pmt calibration results.</summary>
        /// <param name="resultsXml">[out] The results of the PMT calibration.</param>
        void GetPmtCalibrationResults(out string resultsXml);

        /// <summary>Flushes out the configuration if the serial number exists, otherwise merges the serial number with the current configuration and then flushes out the configuration.</summary>
        /// <param name="serialNumber">ELSD instrument serial number</param>
        /// <returns>Status whether the configuration was saved.</returns>
        bool SetSerialNumber(string serialNumber);

        /// <summary>Performs a lamp normalization.</summary>
        [OneWay]
        void NormalizeLamp();

        /// <summary>Gets the lamp normalization results.</summary>
        /// <param name="resultsXml">[out] The results of the lamp normalization.</param>
        /// <returns> True if the results were acquired.</returns>
        bool GetLampNormalizationResults(out string resultsXml);

        /// <summary> Sets a state indicating whether [enable leak detector].</summary>
        /// <param name="enable">True to enable leak detector.</param>
        [OneWay]
        void EnableLeakDetector(bool enable);

        /// <summary>Calibrates the leak detector.</summary>
        /// <returns> True if the test passes.</returns>
        bool CalibrateLeakDetector();

        /// <summary>Gets the leak detector calibration results.</summary>
        /// <param name="resultsXml">[out] The results of the leak detector calibration.</param>
        /// <returns> True if the results were acquired.</returns>
        bool GetLeakDetectorCalibrationResults(out string resultsXml);

        /// <summary>Resets the nv memory.</summary>
        /// <param name="parameter">Specifies the type of non-volatile memory to reset.</param>
        bool ResetNvMemory(ELSDNvMemoryParameter parameter);

        /// <summary>Performs an autozero.</summary>
        [OneWay]
        void Autozero();

        /// <summary>Gets the autozero offset.</summary>
        /// <param name="offset">[out] An offset of the photomultiplier tube.</param>
        void GetAutozeroOffset(out float offset);

        /// <summary>Cancels an active autozero.</summary>
        [OneWay]
        void CancelAutoZero();

        /// <summary>Performs a remote, partial re-initialization of the ELSD during runtime.</summary>
        [OneWay]
        void ResetELSD();

        /// <summary>Returns available diagnostic data.</summary>
        /// <param name="resultsXml">[out] An xml string containing summarized diagnostic data.</param>
        bool GetDiagnosticData(out string resultsXml);
    }
}   // namespace ElveZa.Remote
