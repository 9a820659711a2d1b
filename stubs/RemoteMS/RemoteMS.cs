// A stand-in for the mass spectrometer's control server (outside code): the MS instrument the server creates
// (ctor (object, instrument id)) and the console reaches through remoting as ElveZa.Remote.IRemoteMS. It keeps
// the instrument's state in its tune page (MSInterop.DocumentClass, the tune-page stand-in of this process) and
// answers from it; the model comes from the instrument id ("XEVO-TQD#serial" ...), which is also its name (MSName).
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using ElveZa.Remote;
using MSInterop;

namespace ElveZa
{
    public class RemoteMS : MarshalByRefObject, IRemoteMS
    {
        private readonly object sync = new object();
        private readonly DocumentClass tunePage = new DocumentClass();
        private readonly string id;
        private readonly string type;
        private readonly string serial;
        private string productName = string.Empty;
        private int rank = 0;
        private bool exclusive = false;
        private bool serviceActive = true;
        private string connectionArguments = string.Empty;
        private string roleRoot = "MS", roleId = "MS", roleName = string.Empty;
        private int roleIndex = 0, roleCount = 0;

        public RemoteMS(object unused, string instrumentId)
        {
            id = instrumentId;
            int hash = instrumentId.IndexOf('#');
            type = hash > 0 ? instrumentId.Substring(0, hash) : instrumentId;
            serial = hash > 0 ? instrumentId.Substring(hash + 1) : string.Empty;
            tunePage.SetSerialNumber(serial);
            tunePage.IdexFluidics = IsSpitfire || IsVulcan || IsSQD2 || IsTQD2 || IsKestrel || IsKestrelTandem;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        private string Status(string name)
        {
            string xml = null;
            tunePage.GetStatusReport(ref xml);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlElement e = doc.DocumentElement[name];
            return e == null ? string.Empty : e.InnerText;
        }

        // IInstrumentBase

        public string Name { get { return id; } }
        public string ProductName { get { return productName; } set { productName = value; } }
        public string InstrumentType { get { return type; } }
        public string SerialNumber { get { return Status("INSTRUMENT_SERIAL_NUMBER"); } }
        public string SoftwareVersion { get { return Status("FIRMWARE_PLD_VERSION"); } }
        public int Rank { get { return rank; } set { rank = value; } }
        public SystemRole Role { get { return SystemRole.Detector; } }

        public string ConfigurationXml
        {
            get
            {
                return string.Format("<MSConfiguration><IcsVersion>1.60</IcsVersion><InstrumentType>{0}</InstrumentType>" +
                    "<SerialNumber>{1}</SerialNumber><FirmwareVersion>{2}</FirmwareVersion></MSConfiguration>",
                    type, System.Security.SecurityElement.Escape(SerialNumber), SoftwareVersion);
            }
        }

        public string StatusXml { get { return MSStatusXml; } }
        public bool IsOnLine { get { return true; } }
        public bool IsIdle { get { return !IsAcquiring && tunePage.RunningProcess.Length == 0; } }
        public bool IsAvailable { get { return IsOnLine && !exclusive; } }
        public bool IsExclusive { get { lock (sync) { return exclusive; } } }
        public bool IsInjectionRunning { get { return IsAcquiring; } }

        public void RequestExclusive(out sbyte granted)
        {
            lock (sync)
            {
                granted = (sbyte)(exclusive ? 0 : 1);
                exclusive = true;
            }
        }

        public void ReleaseExclusive() { lock (sync) { exclusive = false; } }
        public void ResetInstrument() { tunePage.ResetInstrument(); }

        public bool DoCommand(string commandXml)
        {
            string result;
            return DoCommand(commandXml, out result);
        }

        /// <summary>
        /// Runs a generic command (&lt;Command Name="..." Parameter="..."/&gt;) on the tune page.
        /// </summary>
        public bool DoCommand(string commandXml, out string resultXml)
        {
            resultXml = string.Empty;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(commandXml);
            string name = doc.DocumentElement.GetAttribute("Name");
            if (name.Length == 0)
                return false;
            tunePage.GenericCommand(name, doc.DocumentElement.GetAttribute("Parameter"));
            return true;
        }

        public string GetContext() { return MSStatusXml; }

        public bool GetDiagnosticXmlData(out string resultsXml)
        {
            string report = null;
            bool ok = tunePage.GetDiagnosticData(ref report);
            resultsXml = report;
            return ok;
        }

        public void VisualID(int seconds) { tunePage.SetInstrumentLED("Visual Identify", seconds > 0 ? 1 : 0); }

        // IInstrumentBase2

        public string RoleRoot { get { return roleRoot; } set { roleRoot = value; } }
        public string RoleID { get { return roleId; } set { roleId = value; } }
        public string RoleName { get { return roleName; } set { roleName = value; } }
        public int RoleIndex { get { return roleIndex; } set { roleIndex = value; } }
        public int RoleCount { get { return roleCount; } set { roleCount = value; } }
        /// <summary>
        /// Role n (from 1) of the system's MSs: index n-1, id "MS" for the first, "MS-n" after it.
        /// </summary>
        public void ApplyRole(int roleNumber)
        {
            roleIndex = Math.Max(roleNumber, 1) - 1;
            roleId = roleNumber <= 1 ? roleRoot : roleRoot + "-" + roleNumber;
        }
        public void ApplyRole(string name) { roleName = name; }

        // IStatusProvider

        public string MSStatusXml
        {
            get
            {
                string xml = null;
                tunePage.GetStatusReport(ref xml);
                return xml;
            }
        }

        // Model

        public string MSType { get { return type; } }
        public string MSName { get { return id; } }
        public bool IsSQ { get { return type == "ACQ-SQD"; } }
        public bool Is3100 { get { return type == "W3100"; } }
        public bool IsTQ { get { return type == "ACQ-TQD"; } }
        public bool IsGQ { get { return false; } }
        public bool IsSQD2 { get { return type == "ACQ-SQD2" || type == "XEVO-SQD2"; } }
        public bool IsTQD2 { get { return type == "XEVO-TQD"; } }
        public bool IsKestrel { get { return type == "ACQ-QDA"; } }
        public bool IsKestrelTandem { get { return type == "ACQ-TQDA"; } }
        public bool IsSpitfire { get { return type == "XEVO-TQMS"; } }
        public bool IsVulcan { get { return type == "XEVO-TQS"; } }
        public bool IsSystemCheckSupported() { return !IsKestrel; }
        public bool IsMethodDeveloperSupported() { return IsTQ || IsTQD2 || IsSpitfire || IsVulcan || IsKestrelTandem; }

        // State

        public bool IsOffline { get { return !IsOnLine; } }
        public bool IsOperate { get { return Status("OPERATE") == "true"; } }
        public bool IsGasOn { get { return Status("GASON") == "true"; } }
        public bool IsCollisionGasOn { get { return Status("COLLISIONGASON") == "true"; } }
        public bool IsPumping { get { return Status("PUMPING") == "true"; } }
        public bool IsAcquiring { get { return Status("ACQUIRING") == "true"; } }
        public bool IsLocked { get { return tunePage.IsLocked; } }
        public bool TunePageConnected { get { return true; } }
        public bool IsTunePageVisible { get { return Status("TUNEPAGE_VISIBLE") == "true"; } }
        public string MSConnectionArguments { get { return connectionArguments; } set { connectionArguments = value; } }

        /// <summary>
        /// The MS has one leak detector (index 0).
        /// </summary>
        public LeakDetectorState GetLeakDetectorState(int index)
        {
            if (index != 0 || Status("LEAK_DETECTOR_PRESENT_STATUS") == "0")
                return LeakDetectorState.NotPresent;
            return Status("LEAK_DETECTOR_LEAK_DETECTED_STATUS") == "0" ? LeakDetectorState.NoLeak : LeakDetectorState.LeakDetected;
        }

        public bool GetHealth(ref string healthReport) { return tunePage.GetHealthReport(ref healthReport); }

        // Tune page commands

        public void ShowTunePage() { tunePage.ShowTunePage(); }
        public void SetPower(bool powerOn) { tunePage.InstrumentPower(powerOn ? 1 : 0); }
        public void TurnGasOnOrOff() { tunePage.TurnGasOnOrOff(); }
        public void TurnCollisionGasOnOrOff() { tunePage.TurnCollisionGasOnOrOff(); }
        public void PumpOrVentInstrument() { tunePage.PumpOrVentInstrument(); }
        public void ResetGasFailure() { tunePage.ResetGasFailure(); }
        public void SetIonMode(string strIonMode) { tunePage.SetIonMode(strIonMode); }
        public void SetMSMSMode(bool msms) { tunePage.SetMSMSMode(msms ? 1 : 0); }
        public void SetCurrentVoltageMode(bool currentMode) { tunePage.SetCurrentVoltageMode(currentMode ? 1 : 0); }
        public void SetNanoFlowCameraMode(bool cameraOn) { tunePage.SetNanoFlowCameraMode(cameraOn ? 1 : 0); }
        public void SetSwitchState(MSSwitches switchNumber, bool bOn) { tunePage.SetSwitchState((int)switchNumber, bOn ? 1 : 0); }
        public void SetSerialNumber(string sn) { tunePage.SetSerialNumber(sn); }
        public void SetInstrumentParameter(string parameterName, double parameterValue) { tunePage.SetInstrumentParameter(parameterName, parameterValue); }
        public void GetInstrumentParameterLimits(string parameterName, ref double minLimit, ref double maxLimit) { tunePage.GetInstrumentParameterLimits(parameterName, ref minLimit, ref maxLimit); }
        public void SetInstrumentLED(string strLEDState, bool bSet) { tunePage.SetInstrumentLED(strLEDState, bSet ? 1 : 0); }
        public bool CheckSourceLedOnOrOff() { return tunePage.CheckSourceLedOnOrOff(); }
        public void SetSourceLedOnOrOff(int nLed) { tunePage.SetSourceLedOnOrOff(nLed); }
        public bool TargetRegistryWrite(string key, string valueName, string value) { return tunePage.TargetRegistryWrite(key, valueName, value); }
        public bool TargetRegistryReadStr(string key, string valueName, ref string value) { return tunePage.TargetRegistryReadStr(key, valueName, ref value); }
        public void LoadFactoryDefaults() { tunePage.LoadFactoryDefaults(); }
        public void AutoRepair() { tunePage.AutoRepair(); }
        public void AbortHealthCheckAction() { tunePage.AbortIntelliStart(); }
        public void ReloadHealthMonitorChecks() { tunePage.ReloadHealthMonitorChecks(); }
        public void ConfigureStartupBeamCheck(bool enable) { tunePage.ConfigureStartupBeamCheck(enable ? 1 : 0); }

        // Calibration, resolution, source pressure test, processes

        public void RunCalibration(bool calCheck) { tunePage.RunCalibration(calCheck ? 1 : 0); }
        public void SetupCalibration(bool altCal, string fileName) { tunePage.SetupCalibration(altCal ? 1 : 0, fileName); }
        public void RunResolution() { tunePage.RunResolution(); }
        public void RunSourcePressureTest() { tunePage.RunSourcePressureTest(); }
        public void OverrideSourcePressureTest() { tunePage.OverrideSourcePressureTest(); }
        public void StartProcess(string processName, string processMethod) { tunePage.StartProcess(ref processName, ref processMethod); }
        public void StopProcess() { tunePage.StopProcess(); }

        // Fluidics

        public void FluidicsStartStop() { tunePage.FluidicsStartStop(); }
        public void FluidicsInjection() { tunePage.FluidicsInjection(); }
        public void FluidicsRefill() { tunePage.FluidicsRefill(); }
        public void FluidicsPurge() { tunePage.FluidicsPurge(); }
        public void FluidicsWash(int numWashCycles) { tunePage.FluidicsWash(numWashCycles); }
        public void FluidicsReset() { tunePage.FluidicsReset(); }
        public void FluidicsReservoirChange(int reservoir) { tunePage.FluidicsReservoirChange(reservoir); }
        public void FluidicsFlowStateChange(string flowState) { tunePage.FluidicsFlowStateChange(flowState); }
        public void FluidicsFlowRateChange(double flowRate) { tunePage.FluidicsFlowRateChange(flowRate); }
        public void FluidicsFillVolumeChange(double fillVolume) { tunePage.FluidicsFillVolumeChange(fillVolume); }
        public void FluidicsIlluminationChange(string illuminationMode) { tunePage.FluidicsIlluminationChange(illuminationMode); }

        // The instrument's data-system service and its record

        public bool IsTalrelorServiceActive() { lock (sync) { return serviceActive; } }
        public bool StartTalrelorService() { lock (sync) { serviceActive = true; return true; } }
        public bool StopTalrelorService() { lock (sync) { serviceActive = false; return true; } }
        public bool AddServiceRecord(string recordEntry) { return tunePage.AddServiceRecord(recordEntry); }
        public bool GetServiceRecord(ref string content) { return tunePage.GetServiceRecord(ref content); }

        // Data-system login (as the tune page reports it in its status)

        public bool NeedToLoginToEmpower { get { return EmpowerDatabaseName.Length == 0; } }
        public bool GotEmpowerLoginDetails { get { return EmpowerDatabaseName.Length > 0; } }
        public string EmpowerDatabaseName { get { return Login("DATABASE"); } }
        public string EmpowerProjectName { get { return Login("PROJECT"); } }
        public string EmpowerUserName { get { return Login("USER"); } }
        public string EmpowerPasswordName { get { return Login("PASSWORD"); } }

        /// <summary>A part of the login; empty while the tune page reports it "NOT SET".</summary>
        private string Login(string part)
        {
            string value = Status("EMPOWER_LOGIN_" + part);
            return value == "NOT SET" ? string.Empty : value;
        }
    }
}
