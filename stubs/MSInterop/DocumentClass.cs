// A stand-in for the mass spectrometer's tune-page COM library (MSInterop): the tune page's COM object (DocumentClass).
// As every COM object reaches the one tune page running on the machine, every DocumentClass of every process reaches
// one TunePage: the first process to need it publishes its own over .NET remoting on 127.0.0.1 at the TCP port named
// by HKLM Software\Velrevel "TunePagePort", later ones use that one. Without the setting each process has its own.
using System;
using System.Collections;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace MSInterop
{
    public class DocumentClass : IMSInst
    {
        private static readonly object linkSync = new object();
        private static TunePage shared;

        private static TunePage Page
        {
            get
            {
                lock (linkSync)
                {
                    if (shared == null)
                        shared = Link();
                    return shared;
                }
            }
        }

        private static TunePage Link()
        {
            int port = 0;
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Velrevel"))
                if (key != null && key.GetValue("TunePagePort") != null)
                    port = Convert.ToInt32(key.GetValue("TunePagePort"));
            if (port <= 0)
                return new TunePage();
            string url = "tcp://127.0.0.1:" + port + "/MSTunePage";
            try
            {
                Hashtable properties = new Hashtable();
                properties["name"] = "MSTunePage";
                properties["port"] = port;
                properties["bindTo"] = "127.0.0.1";
                ChannelServices.RegisterChannel(new TcpChannel(properties, null, null), false);
                TunePage page = new TunePage();
                RemotingServices.Marshal(page, "MSTunePage");
                return page;
            }
            catch (SocketException)
            {
                // Another process's tune page holds the port: use that one.
                if (ChannelServices.GetChannel("MSTunePageClient") == null)
                {
                    Hashtable properties = new Hashtable();
                    properties["name"] = "MSTunePageClient";
                    ChannelServices.RegisterChannel(new TcpClientChannel(properties, null), false);
                }
                return (TunePage)Activator.GetObject(typeof(TunePage), url);
            }
        }

        public bool IsLocked { get { return Page.IsLocked; } }
        public string RunningProcess { get { return Page.RunningProcess; } }
        public bool IdexFluidics { get { return Page.IdexFluidics; } set { Page.IdexFluidics = value; } }

        public void GetStatusReport(ref string statusReport) { Page.GetStatusReport(ref statusReport); }
        public bool GetHealthReport(ref string healthReport) { return Page.GetHealthReport(ref healthReport); }
        public bool GetDiagnosticData(ref string report) { return Page.GetDiagnosticData(ref report); }
        public void GenericCommand(string command, string parameter) { Page.GenericCommand(command, parameter); }
        public void ShowTunePage() { Page.ShowTunePage(); }
        public void LockTunePage(int bLock) { Page.LockTunePage(bLock); }
        public void InstrumentPower(int on) { Page.InstrumentPower(on); }
        public void TurnGasOnOrOff() { Page.TurnGasOnOrOff(); }
        public void TurnCollisionGasOnOrOff() { Page.TurnCollisionGasOnOrOff(); }
        public void PumpOrVentInstrument() { Page.PumpOrVentInstrument(); }
        public void ResetGasFailure() { Page.ResetGasFailure(); }
        public void ResetInstrument() { Page.ResetInstrument(); }
        public void SetIonMode(string ionMode) { Page.SetIonMode(ionMode); }
        public void SetMSMSMode(int msms) { Page.SetMSMSMode(msms); }
        public void SetCurrentVoltageMode(int voltageMode) { Page.SetCurrentVoltageMode(voltageMode); }
        public void SetNanoFlowCameraMode(int cameraOn) { Page.SetNanoFlowCameraMode(cameraOn); }
        public void SetSerialNumber(string serialNumber) { Page.SetSerialNumber(serialNumber); }
        public void SetSwitchState(int switchNumber, int on) { Page.SetSwitchState(switchNumber, on); }
        public bool GetSwitchState(int switchNumber) { return Page.GetSwitchState(switchNumber); }
        public void SetInstrumentLED(string ledState, int set) { Page.SetInstrumentLED(ledState, set); }
        public bool CheckSourceLedOnOrOff() { return Page.CheckSourceLedOnOrOff(); }
        public void SetSourceLedOnOrOff(int led) { Page.SetSourceLedOnOrOff(led); }
        public void SetInstrumentParameter(string parameterName, double value) { Page.SetInstrumentParameter(parameterName, value); }
        public void SetPolarityInstrumentParameter(string parameterName, double value, string polarity) { Page.SetPolarityInstrumentParameter(parameterName, value, polarity); }
        public void GetInstrumentParameterLimits(string parameterName, ref double minLimit, ref double maxLimit) { Page.GetInstrumentParameterLimits(parameterName, ref minLimit, ref maxLimit); }
        public double GetInstrumentParameter(string parameterName) { return Page.GetInstrumentParameter(parameterName); }
        public bool TargetRegistryWrite(string group, string name, string value) { return Page.TargetRegistryWrite(group, name, value); }
        public bool TargetRegistryReadStr(string group, string name, ref string value) { return Page.TargetRegistryReadStr(group, name, ref value); }
        public void StartProcess(ref string processName, ref string processMethod) { Page.StartProcess(ref processName, ref processMethod); }
        public void StopProcess() { Page.StopProcess(); }
        public void RunCalibration(int calCheck) { Page.RunCalibration(calCheck); }
        public void SetupCalibration(int altCal, string fileName) { Page.SetupCalibration(altCal, fileName); }
        public void RunResolution() { Page.RunResolution(); }
        public void SetupResolution(int altRes, string fileName, double referenceMass1, double referenceMass2, double referenceMass3, double referenceMass4) { Page.SetupResolution(altRes, fileName, referenceMass1, referenceMass2, referenceMass3, referenceMass4); }
        public void RunSourcePressureTest() { Page.RunSourcePressureTest(); }
        public void OverrideSourcePressureTest() { Page.OverrideSourcePressureTest(); }
        public void AutoRepair() { Page.AutoRepair(); }
        public void LoadFactoryDefaults() { Page.LoadFactoryDefaults(); }
        public void ConfigureStartupBeamCheck(int enable) { Page.ConfigureStartupBeamCheck(enable); }
        public void ReloadHealthMonitorChecks() { Page.ReloadHealthMonitorChecks(); }
        public bool UpdateHealthMonitorChecks(int[] checkEnabled) { return Page.UpdateHealthMonitorChecks(checkEnabled); }
        public bool GetHMCConfigXML(ref string configXml) { return Page.GetHMCConfigXML(ref configXml); }
        public void SaveHMCConfigXML(ref string configXml) { Page.SaveHMCConfigXML(ref configXml); }
        public void FluidicsCommand(string method) { Page.FluidicsCommand(method); }
        public void FluidicsStartStop() { Page.FluidicsStartStop(); }
        public void FluidicsInjection() { Page.FluidicsInjection(); }
        public void FluidicsRefill() { Page.FluidicsRefill(); }
        public void FluidicsPurge() { Page.FluidicsPurge(); }
        public void FluidicsWash(int numWashCycles) { Page.FluidicsWash(numWashCycles); }
        public void FluidicsReset() { Page.FluidicsReset(); }
        public void FluidicsReservoirChange(int reservoir) { Page.FluidicsReservoirChange(reservoir); }
        public void FluidicsFlowStateChange(string flowState) { Page.FluidicsFlowStateChange(flowState); }
        public void FluidicsFlowRateChange(double flowRate) { Page.FluidicsFlowRateChange(flowRate); }
        public void FluidicsFillVolumeChange(double fillVolume) { Page.FluidicsFillVolumeChange(fillVolume); }
        public void FluidicsIlluminationChange(string illuminationMode) { Page.FluidicsIlluminationChange(illuminationMode); }
        public bool AddServiceRecord(string record) { return Page.AddServiceRecord(record); }
        public bool GetServiceRecord(ref string record) { return Page.GetServiceRecord(ref record); }
        public void LoginToEmpower(string details) { Page.LoginToEmpower(details); }
        public void OpenTuneFile(string fileName, ref string data) { Page.OpenTuneFile(fileName, ref data); }
        public void SaveTuneFile(string fileName, string data) { Page.SaveTuneFile(fileName, data); }
        public string GetTuneFile() { return Page.GetTuneFile(); }
        public bool GetTuneFileModified() { return Page.GetTuneFileModified(); }
        public void ResetToMSTuneFunctions() { Page.ResetToMSTuneFunctions(); }
        public void SwitchFunction(int functionIndex, int on) { Page.SwitchFunction(functionIndex, on); }
        public void ManualOptimizationInterchange(string functionDetails) { Page.ManualOptimizationInterchange(functionDetails); }
        public bool GetFunctionDescriptions(string experimentName, ref string functionDescriptions) { return Page.GetFunctionDescriptions(experimentName, ref functionDescriptions); }
        public bool GetChannelDescriptions(string experimentName, int functionNumber, ref string channelDescriptions) { return Page.GetChannelDescriptions(experimentName, functionNumber, ref channelDescriptions); }
        public void RunIntelliStart(string runXml) { Page.RunIntelliStart(runXml); }
        public void AbortIntelliStart() { Page.AbortIntelliStart(); }
        public string IntelliStartProgress() { return Page.IntelliStartProgress(); }
    }
}
