/*
 * Declares what a client can ask of a remote mass spectrometer, on top of the members of
 * IInstrumentBase2 and IStatusProvider. It covers read-only model and state members, commands that
 * act on the instrument, and reads that fill caller-supplied variables. Most commands return void,
 * so a caller gets no result from them directly and sees their effect only through what it reads
 * afterwards.
 */
namespace ElveZa.Remote
{
    /// <summary>
    /// The mass spectrometer's remoting contract, as the console plug-in (ElveZa.MSDetector) calls it: the model,
    /// its state, the tune page's commands, fluidics, processes (IntelliStart, system check), the data-system
    /// login and the service record.
    /// </summary>
    public interface IRemoteMS : IInstrumentBase2, IStatusProvider
    {
        // Model
        string MSType { get; }
        string MSName { get; }
        bool IsSQ { get; }
        bool Is3100 { get; }
        bool IsTQ { get; }
        bool IsGQ { get; }
        bool IsSQD2 { get; }
        bool IsTQD2 { get; }
        bool IsKestrel { get; }
        bool IsKestrelTandem { get; }
        bool IsSpitfire { get; }
        bool IsVulcan { get; }
        bool IsSystemCheckSupported();
        bool IsMethodDeveloperSupported();

        // State
        bool IsOffline { get; }
        bool IsOperate { get; }
        bool IsGasOn { get; }
        bool IsCollisionGasOn { get; }
        bool IsPumping { get; }
        bool IsAcquiring { get; }
        bool IsLocked { get; }
        bool TunePageConnected { get; }
        bool IsTunePageVisible { get; }
        /// <summary>
        /// This is the only settable member among the state members; all the others here are
        /// read-only to callers.
        /// </summary>
        string MSConnectionArguments { get; set; }
        LeakDetectorState GetLeakDetectorState(int index);
        /// <summary>
        /// The report comes back through ref: the caller passes a string in and reads the report
        /// from the same variable after the call, alongside the bool result.
        /// </summary>
        bool GetHealth(ref string healthReport);

        // Tune page commands
        void ShowTunePage();
        void SetPower(bool powerOn);
        /// <summary>
        /// Carries no on or off value, unlike SetPower, so the caller cannot name the state it
        /// wants; the same holds for the collision gas and pump or vent calls below.
        /// </summary>
        void TurnGasOnOrOff();
        void TurnCollisionGasOnOrOff();
        void PumpOrVentInstrument();
        void ResetGasFailure();
        void SetIonMode(string strIonMode);
        void SetMSMSMode(bool msms);
        void SetCurrentVoltageMode(bool currentMode);
        void SetNanoFlowCameraMode(bool cameraOn);
        void SetSwitchState(MSSwitches switchNumber, bool bOn);
        void SetSerialNumber(string sn);
        void SetInstrumentParameter(string parameterName, double parameterValue);
        /// <summary>
        /// Both limits come back through ref, so the caller must initialise the two variables
        /// before the call, as C# requires for ref arguments.
        /// </summary>
        void GetInstrumentParameterLimits(string parameterName, ref double minLimit, ref double maxLimit);
        void SetInstrumentLED(string strLEDState, bool bSet);
        bool CheckSourceLedOnOrOff();
        void SetSourceLedOnOrOff(int nLed);
        bool TargetRegistryWrite(string key, string valueName, string value);
        /// <summary>
        /// Reads into value through ref, with the bool result beside it, in the same key and
        /// value-name form that TargetRegistryWrite takes.
        /// </summary>
        bool TargetRegistryReadStr(string key, string valueName, ref string value);
        void LoadFactoryDefaults();
        void AutoRepair();
        void AbortHealthCheckAction();
        void ReloadHealthMonitorChecks();
        void ConfigureStartupBeamCheck(bool enable);

        // Calibration, resolution, source pressure test, processes
        void RunCalibration(bool calCheck);
        void SetupCalibration(bool altCal, string fileName);
        void RunResolution();
        void RunSourcePressureTest();
        void OverrideSourcePressureTest();
        void StartProcess(string processName, string processMethod);
        void StopProcess();

        // Fluidics
        void FluidicsStartStop();
        void FluidicsInjection();
        void FluidicsRefill();
        void FluidicsPurge();
        /// <summary>
        /// numWashCycles is passed as given; this declaration fixes no range for it.
        /// </summary>
        void FluidicsWash(int numWashCycles);
        void FluidicsReset();
        void FluidicsReservoirChange(int reservoir);
        void FluidicsFlowStateChange(string flowState);
        void FluidicsFlowRateChange(double flowRate);
        void FluidicsFillVolumeChange(double fillVolume);
        void FluidicsIlluminationChange(string illuminationMode);

        // The instrument's service (data-system side) and its record
        bool IsTalrelorServiceActive();
        bool StartTalrelorService();
        bool StopTalrelorService();
        bool AddServiceRecord(string recordEntry);
        bool GetServiceRecord(ref string content);

        // Data-system login
        bool NeedToLoginToEmpower { get; }
        bool GotEmpowerLoginDetails { get; }
        string EmpowerDatabaseName { get; }
        string EmpowerProjectName { get; }
        string EmpowerUserName { get; }
        string EmpowerPasswordName { get; }
    }
}
