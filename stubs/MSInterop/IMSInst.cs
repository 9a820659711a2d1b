// A stand-in for the mass spectrometer's tune-page COM library (MSInterop): the instrument interface of the tune page.
namespace MSInterop
{
    /// <summary>
    /// The tune page's instrument: commands and queries as the console calls them (flags as 0/1 ints).
    /// </summary>
    public interface IMSInst
    {
        void GetStatusReport(ref string statusReport);
        bool GetHealthReport(ref string healthReport);
        bool GetDiagnosticData(ref string report);
        void GenericCommand(string command, string parameter);

        void ShowTunePage();
        void LockTunePage(int bLock);
        void InstrumentPower(int on);
        void TurnGasOnOrOff();
        void TurnCollisionGasOnOrOff();
        void PumpOrVentInstrument();
        void ResetGasFailure();
        void ResetInstrument();
        void SetIonMode(string ionMode);
        void SetMSMSMode(int msms);
        void SetCurrentVoltageMode(int voltageMode);
        void SetNanoFlowCameraMode(int cameraOn);
        void SetSerialNumber(string serialNumber);
        void SetSwitchState(int switchNumber, int on);
        bool GetSwitchState(int switchNumber);
        void SetInstrumentLED(string ledState, int set);
        bool CheckSourceLedOnOrOff();
        void SetSourceLedOnOrOff(int led);

        void SetInstrumentParameter(string parameterName, double value);
        void SetPolarityInstrumentParameter(string parameterName, double value, string polarity);
        void GetInstrumentParameterLimits(string parameterName, ref double minLimit, ref double maxLimit);

        bool TargetRegistryWrite(string group, string name, string value);
        bool TargetRegistryReadStr(string group, string name, ref string value);

        void StartProcess(ref string processName, ref string processMethod);
        void StopProcess();
        void RunCalibration(int calCheck);
        void SetupCalibration(int altCal, string fileName);
        void RunResolution();
        void SetupResolution(int altRes, string fileName, double referenceMass1, double referenceMass2, double referenceMass3, double referenceMass4);
        void RunSourcePressureTest();
        void OverrideSourcePressureTest();
        void AutoRepair();
        void AbortIntelliStart();
        void LoadFactoryDefaults();
        void ConfigureStartupBeamCheck(int enable);
        void ReloadHealthMonitorChecks();
        bool UpdateHealthMonitorChecks(int[] checkEnabled);
        bool GetHMCConfigXML(ref string configXml);
        void SaveHMCConfigXML(ref string configXml);

        void FluidicsCommand(string method);
        void FluidicsStartStop();
        void FluidicsInjection();
        void FluidicsRefill();
        void FluidicsPurge();
        void FluidicsWash(int numWashCycles);
        void FluidicsReset();
        void FluidicsReservoirChange(int reservoir);
        void FluidicsFlowStateChange(string flowState);
        void FluidicsFlowRateChange(double flowRate);
        void FluidicsFillVolumeChange(double fillVolume);
        void FluidicsIlluminationChange(string illuminationMode);

        bool AddServiceRecord(string record);
        bool GetServiceRecord(ref string record);
        void LoginToEmpower(string loginDetails);

        void OpenTuneFile(string fileName, ref string data);
        void SaveTuneFile(string fileName, string data);
        string GetTuneFile();
        bool GetTuneFileModified();
        void ResetToMSTuneFunctions();
        void SwitchFunction(int functionIndex, int on);
        void ManualOptimizationInterchange(string functionDetails);
        bool GetFunctionDescriptions(string experimentName, ref string functionDescriptions);
        bool GetChannelDescriptions(string experimentName, int functionNumber, ref string channelDescriptions);
    }
}
