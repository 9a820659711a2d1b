// A stand-in for the mass spectrometer's tune-page COM library (MSInterop): the tune page itself, the one running
// tune page of this machine (see DocumentClass, through which every caller reaches it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace MSInterop
{
    /// <summary>
    /// The tune page: keeps the instrument's state and answers from it. Its status is the MS status XML
    /// (&lt;MSStatus&gt; with one element per value), its IntelliStart progress the progress XML.
    /// </summary>
    public class TunePage : MarshalByRefObject, IMSInst
    {
        public override object InitializeLifetimeService() { return null; }

        private static readonly object sync = new object();
        // Declared before the status it fills (static fields start in their order).
        private static readonly string[] numericElements =
        {
            "AMBIENT_TEMPERATURE_RB", "ANALYSER_VACUUM_READING", "APCI_SAMPLE_CONE_VOLTAGE_RB", "APPI_SAMPLE_CONE_VOLTAGE_RB",
            "CALIBRATION_TEMPERATURE_RB", "CAPILLARY_VOLTAGE_RB", "COLLISION_CELL_ENTRANCE_VOLTAGE_RB",
            "COLLISION_CELL_EXIT_VOLTAGE_RB", "COLLISION_ENERGY_SETTING", "COLLISION_GAS_FLOW_RB", "COLLISION_VACUUM_READING",
            "CONE_GAS_FLOW_RB", "CORONA_CURRENT_RB", "CORONA_VOLTAGE_RB", "DAYS_SINCE_LAST_SERVICE",
            "DESOLVATION_GAS_FLOW_RB", "DESOLVATION_TEMPERATURE_RB", "DIGITAL_INPUT_1_STATUS", "DIGITAL_INPUT_2_STATUS",
            "DIGITAL_OP1_STATUS", "DIGITAL_OP2_STATUS", "DIGITAL_OP3_STATUS", "DIGITAL_OP4_STATUS", "ES_SAMPLE_CONE_VOLTAGE_RB",
            "EXTERNAL_FN_PROGRESS", "EXTRACTION_CONE_VOLTAGE_RB", "FLUIDICS_LEAK_STATUS_FIELD", "FLUIDICS_NUM_WASH_CYCLES",
            "FLUIDICS_PERCENT_LEFT_RB", "FLUIDICS_SELECT_VALVE_STATUS", "FLUIDICS_STATUS", "FLUIDICS_TIME_LEFT_RB",
            "FLUIDICS_VALVE_POSITION_STATUS", "FLUIDICS_VOLUME_LEFT_RB", "FLUIDICS_FILL_VOLUME_RB", "FLUIDICS_FLOW_RATE",
            "FUNCTION1_TIC", "FUNCTION2_TIC", "FUNCTION3_TIC", "FUNCTION4_TIC", "ION_GUIDE_VACUUM_READING", "LC_FLOW_RATE",
            "LEAK_DETECTOR_CONNECTED_STATUS", "LEAK_DETECTOR_LEAKED_STATUS", "LEAK_DETECTOR_LEAK_DETECTED_STATUS",
            "LEAK_DETECTOR_PRESENT_STATUS", "LEAK_DETECTOR_SUPPORTED_STATUS", "LENS_UNIT_TEMPERATURE_INT_RB",
            "NANOFLOW_GAS_PRESSURE_RB", "NANO_FLOW_RB", "NEBULISER_GAS_FLOW_RB", "OPERATE_SWITCHES", "OPERATE_TIME",
            "POLARITY_SWITCHES", "PROBE_IDENTIFICATION_ID", "PROBE_TEMPERATURE_RB", "SAMPLE_CONE_VOLTAGE_RB",
            "SOURCE_TEMPERATURE_RB", "SOURCE_TURBO_SPEED_RB", "STOR_ENTRANCE_RB", "SWAVE_ENTRANCE_RB",
            "TURBO_SPEED_PERCENTAGE_RB", "TURBO_SPEED_RB", "TWAVE2_CH0_RB", "TWAVE2_CH10_RB", "VACUUM_TIME",
            "VALVE_POSITION_STATUS"
        };

        private static readonly Dictionary<string, string> status = NewStatus();
        private static readonly Dictionary<string, double> parameters = new Dictionary<string, double>();
        private static readonly Dictionary<string, string> targetRegistry = new Dictionary<string, string>();
        private static readonly bool[] switches = new bool[8];
        private static readonly bool[] functionsOn = new bool[4];
        // Each function's settings as Manual Optimisation last sent them (its channel's Setting Name/Value).
        private static readonly Dictionary<string, string>[] functionSettings =
            { new Dictionary<string, string>(), new Dictionary<string, string>(), new Dictionary<string, string>(), new Dictionary<string, string>() };
        private static readonly Random counting = new Random();
        private static readonly StringBuilder serviceRecord = new StringBuilder();
        private static string hmcConfigXml = "<HealthMonitorChecks />";
        private static string tuneFile = string.Empty;
        private static string tuneData = string.Empty;
        private static bool tuneFileModified = false;
        private static bool locked = false;
        private static string process = string.Empty;
        private static string runState = "Idle";
        private static string runResult = "OK";
        private static double runPercent = 0;
        private static DateTime fluidicsStarted;
        private static readonly List<string> runTasks = new List<string>();
        private static XmlDocument runDocument;
        // The tune page's link to the embedded PC (EPC_CONNECTED): its status socket (port 7600) at the host
        // HKLM Software\Velrevel "EPCHost" names (else "epc"), tried once a second off the callers' threads.
        private static readonly Timer epcLink = new Timer(CheckEmbeddedPC, null, 0, 1000);
        private static int epcChecking = 0;


        private static Dictionary<string, string> NewStatus()
        {
            Dictionary<string, string> s = new Dictionary<string, string>();
            foreach (string name in numericElements)
                s[name] = "0";
            foreach (string name in new string[] { "ACQUIRING", "COLLISIONGASON", "EMPOWER_BATCH_ACQUIRING", "GASON",
                "MAINTAINANCE_THRESHOLD_REACHED", "NANO_FLOW_CAMERA", "OPERATE", "SYSTEM_QC_ERROR", "TUNEPAGE_VISIBLE",
                "LC_PUMP_STATE", "StopFlowRequested", "MS_HEALTH_IS_START_ERROR_ACTION", "FLUIDICS_SOLENOID_A", "FLUIDICS_SOLENOID_B" })
                s[name] = "false";
            foreach (string name in new string[] { "ES_PLUS", "ES_MINUS", "APCI_PLUS", "APCI_MINUS", "APPI_PLUS", "APPI_MINUS",
                "DUAL_ESCI_PLUS", "DUAL_ESCI_MINUS", "DUAL_APPI_PLUS", "DUAL_APPI_MINUS" })
                s[name] = "true";
            s["PUMPING"] = "true";
            s["ION_MODE"] = "ES+";
            s["MS_MODE"] = "true";
            s["MS_HEALTH"] = "ready";
            s["MS_HEALTH_TRANSLATION_ID"] = string.Empty;
            s["LedState"] = "Green Flashing";
            s["State"] = "Getting Ready";
            s["GAS_FAILED_STATE"] = "OK";
            s["CURRENT_VOLTAGE_MODE"] = "voltage";
            s["APPI_LAMP_STATE"] = "off";
            s["INSTRUMENT_SERIAL_NUMBER"] = string.Empty;
            s["FIRMWARE_PLD_VERSION"] = "1.0";
            s["EPC_VERSION"] = "1.0";
            s["EPC_CONNECTED"] = "false";
            s["MASSLYNX_VERSION"] = "4.1";
            s["FLUIDICS_STATUS"] = "3";
            s["FLUIDICS_RESERVOIR"] = "A";
            s["FLUIDICS_ILLUMINATION"] = "Off";
            s["FLUIDICS_FILL_VOLUME_SETTINGS"] = "250";
            s["FLUIDICS_CACHED_FILL_VOLUME_SETTING"] = "250";
            s["FLUIDICS_FLOW_STATE"] = "Infusion";
            s["TUNE_FILE"] = string.Empty;
            s["CALIBRATION_FILE"] = "Uncal.cal";
            s["PROJECT_PATH"] = string.Empty;
            s["DAYS_SINCE_LAST_SERVICE_THRESHOLD"] = "365";
            // The times and their thresholds are in seconds (a year each).
            s["OPERATE_TIME_THRESHOLD"] = "31536000";
            s["VACUUM_TIME_THRESHOLD"] = "31536000";
            s["OPERATE_SWITCHES_THRESHOLD"] = "10000";
            s["POLARITY_SWITCHES_THRESHOLD"] = "100000";
            s["EXTERNAL_FN_NAME"] = string.Empty;
            s["EXTERNAL_FN_STATUS"] = string.Empty;
            s["EXTERNAL_FN_TEXT"] = string.Empty;
            // The calibrant a calibration uses: the instrument's own ("Internal") until SetupCalibration names a reference file.
            s["AlternativeCalRefFile"] = "Internal";
            // The data-system login, "NOT SET" (as the callers read an unset one) until the data system logs the tune page in.
            foreach (string name in new string[] { "EMPOWER_LOGIN_DATABASE", "EMPOWER_LOGIN_PROJECT", "EMPOWER_LOGIN_USER",
                "EMPOWER_LOGIN_PASSWORD", "EMPOWER_LOGIN_PRIVILEGES", "EMPOWER_LOGIN_SYSTEM", "EMPOWER_LOGIN_USER_TYPE" })
                s[name] = "NOT SET";
            return s;
        }

        private static void Set(string name, string value)
        {
            lock (sync) { status[name] = value; }
        }

        private static void Set(string name, bool value)
        {
            Set(name, value ? "true" : "false");
        }

        private static bool Is(string name)
        {
            lock (sync) { return status[name] == "true"; }
        }

        private static void UpdateLed()
        {
            string led = !Is("PUMPING") ? "Off" : (Is("OPERATE") ? "Green" : "Green Flashing");
            Set("LedState", led);
            Set("State", Is("PUMPING") && Is("OPERATE") ? "Ready" : "Getting Ready");
            // A resolution check (and the startup checks that begin with one) needs the MS ready and its internal calibrant.
            string calibrant;
            lock (sync) { calibrant = status["AlternativeCalRefFile"]; }
            Set("CanRunResolutionCheck", Is("PUMPING") && Is("OPERATE") && calibrant == "Internal");
        }

        private static void CheckEmbeddedPC(object unused)
        {
            if (Interlocked.Exchange(ref epcChecking, 1) == 1)
                return;
            bool connected = false;
            try
            {
                string host = "epc";
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Velrevel"))
                    if (key != null && key.GetValue("EPCHost") is string)
                        host = (string)key.GetValue("EPCHost");
                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult pending = client.BeginConnect(host, 7600, null, null);
                    connected = pending.AsyncWaitHandle.WaitOne(500) && client.Connected;
                }
            }
            catch (Exception)
            {
                connected = false;
            }
            Set("EPC_CONNECTED", connected);
            epcChecking = 0;
        }

        // Status

        public void GetStatusReport(ref string statusReport)
        {
            CurrentTuneFile();
            StringBuilder sb = new StringBuilder("<MSStatus>");
            lock (sync)
            {
                AdvanceCalibration();
                AdvanceFluidics();
                for (int i = 1; i <= functionsOn.Length; i++)
                    status["FUNCTION" + i + "_TIC"] = Tic(i - 1).ToString("0", CultureInfo.InvariantCulture);
                foreach (KeyValuePair<string, string> e in status)
                    sb.Append('<').Append(e.Key).Append('>').Append(System.Security.SecurityElement.Escape(e.Value))
                      .Append("</").Append(e.Key).Append('>');
                // Each function's TIC buffer: a switched-on function's reading, empty for one that is off.
                for (int i = 1; i <= functionsOn.Length; i++)
                    sb.Append("<TIC_BUFFER").Append(i).Append('>').Append(functionsOn[i - 1] ? status["FUNCTION" + i + "_TIC"] : string.Empty)
                      .Append("</TIC_BUFFER").Append(i).Append('>');
            }
            statusReport = sb.Append("</MSStatus>").ToString();
        }

        public bool GetHealthReport(ref string healthReport)
        {
            lock (sync)
            {
                healthReport = string.Format("<Health><MS_HEALTH>{0}</MS_HEALTH><MS_HEALTH_TRANSLATION_ID>{1}</MS_HEALTH_TRANSLATION_ID></Health>",
                                             status["MS_HEALTH"], status["MS_HEALTH_TRANSLATION_ID"]);
            }
            return true;
        }

        public bool GetDiagnosticData(ref string report)
        {
            GetStatusReport(ref report);
            return true;
        }

        public void GenericCommand(string command, string parameter)
        {
            if (command == "STOP_FLOW_REQUEST_CLEAR")
                Set("StopFlowRequested", false);
        }

        // Tune page and instrument

        public void ShowTunePage() { Set("TUNEPAGE_VISIBLE", !Is("TUNEPAGE_VISIBLE")); }
        public void LockTunePage(int bLock) { lock (sync) { locked = bLock != 0; } }
        public bool IsLocked { get { lock (sync) { return locked; } } }

        public void InstrumentPower(int on)
        {
            bool operate = on != 0 && Is("PUMPING");
            if (operate != Is("OPERATE"))
                Count("OPERATE_SWITCHES");
            Set("OPERATE", operate);
            UpdateLed();
        }

        public void TurnGasOnOrOff() { Set("GASON", !Is("GASON")); }
        public void TurnCollisionGasOnOrOff() { Set("COLLISIONGASON", !Is("COLLISIONGASON")); }

        public void PumpOrVentInstrument()
        {
            bool pumping = !Is("PUMPING");
            Set("PUMPING", pumping);
            if (!pumping)
                Set("OPERATE", false);
            UpdateLed();
        }

        public void ResetGasFailure() { Set("GAS_FAILED_STATE", "OK"); }

        public void ResetInstrument()
        {
            Set("MS_HEALTH", "ready");
            Set("MS_HEALTH_TRANSLATION_ID", string.Empty);
            UpdateLed();
        }

        public void SetIonMode(string ionMode)
        {
            string old;
            lock (sync) { old = status["ION_MODE"]; }
            if (old.EndsWith("+") != ionMode.EndsWith("+"))
                Count("POLARITY_SWITCHES");
            Set("ION_MODE", ionMode);
        }

        private static void Count(string counter)
        {
            lock (sync)
            {
                double n = double.Parse(status[counter], CultureInfo.InvariantCulture);
                status[counter] = (n + 1).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>MS_MODE is "true" in MS mode, "false" in MS/MS mode.</summary>
        public void SetMSMSMode(int msms) { Set("MS_MODE", msms == 0); }
        public void SetCurrentVoltageMode(int voltageMode) { Set("CURRENT_VOLTAGE_MODE", voltageMode != 0 ? "voltage" : "current"); }
        public void SetNanoFlowCameraMode(int cameraOn) { Set("NANO_FLOW_CAMERA", cameraOn != 0); }
        public void SetSerialNumber(string serialNumber) { Set("INSTRUMENT_SERIAL_NUMBER", serialNumber); }

        public void SetSwitchState(int switchNumber, int on)
        {
            lock (sync) { switches[switchNumber] = on != 0; }
            if (switchNumber >= 1 && switchNumber <= 4)
                Set("DIGITAL_OP" + switchNumber + "_STATUS", on != 0 ? "1" : "0");
        }

        public bool GetSwitchState(int switchNumber) { lock (sync) { return switches[switchNumber]; } }

        public void SetInstrumentLED(string ledState, int set)
        {
            if (set != 0)
                Set("LedState", ledState == "SYSTEM_RECTIFYING" ? "Yellow" : ledState);
            else
                UpdateLed();
        }

        private static bool sourceLed = false;
        public bool CheckSourceLedOnOrOff() { lock (sync) { return sourceLed; } }
        public void SetSourceLedOnOrOff(int led) { lock (sync) { sourceLed = led != 0; } }

        // Parameters: a set point shows as its read-back (NAME_RB) in the status.

        public void SetInstrumentParameter(string parameterName, double value)
        {
            double min = 0, max = 0;
            GetInstrumentParameterLimits(parameterName, ref min, ref max);
            if (value < min || value > max)
                throw new ArgumentOutOfRangeException(parameterName, value, "outside " + min + " to " + max);
            lock (sync)
            {
                parameters[parameterName] = value;
                if (status.ContainsKey(parameterName + "_RB"))
                    status[parameterName + "_RB"] = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public void SetPolarityInstrumentParameter(string parameterName, double value, string polarity)
        {
            SetInstrumentParameter(parameterName, value);
            lock (sync) { parameters[parameterName + polarity] = value; }
        }

        public void GetInstrumentParameterLimits(string parameterName, ref double minLimit, ref double maxLimit)
        {
            string n = parameterName.ToUpperInvariant();
            minLimit = 0;
            if (n.Contains("TEMPERATURE")) maxLimit = 650;
            else if (n.Contains("CAPILLARY") || n.Contains("CORONA")) { minLimit = 0; maxLimit = 5; }
            else if (n.Contains("GAS")) maxLimit = 1200;
            else maxLimit = 200;
        }

        public double GetInstrumentParameter(string parameterName)
        {
            lock (sync) { double v; return parameters.TryGetValue(parameterName, out v) ? v : 0; }
        }

        // The instrument's own registry

        public bool TargetRegistryWrite(string group, string name, string value)
        {
            lock (sync)
            {
                targetRegistry[group + "\\" + name] = value;
                if (group == "Maintenance Counters" && status.ContainsKey(name))
                    status[name] = value;
            }
            return true;
        }

        public bool TargetRegistryReadStr(string group, string name, ref string value)
        {
            lock (sync)
            {
                string v;
                if (group == "Fluidics" && name == "Flow State")
                    v = status["FLUIDICS_FLOW_STATE"];
                else if (!targetRegistry.TryGetValue(group + "\\" + name, out v))
                    return false;
                value = v;
                return true;
            }
        }

        // Processes, calibration and health checks

        public void StartProcess(ref string processName, ref string processMethod)
        {
            Set("EXTERNAL_FN_NAME", processName);
            Set("EXTERNAL_FN_STATUS", "Running");
            Set("EXTERNAL_FN_TEXT", processMethod);
            lock (sync) { process = processName; }
        }

        public void StopProcess()
        {
            Set("EXTERNAL_FN_STATUS", "Stopped");
            lock (sync) { process = string.Empty; }
        }

        public string RunningProcess { get { lock (sync) { return process; } } }

        // A calibration, its check or a resolution check runs a quarter per status report (RESOLVER_PROGRESS_COUNT, the
        // progress the QDa's page shows); at its end the MS is calibrated with its calibrant (CalibrationState) on that day,
        // or its resolution checked.
        public void RunCalibration(int calCheck)
        {
            Set("EXTERNAL_FN_NAME", calCheck != 0 ? "Calibration Check" : "Calibration");
            Set("EXTERNAL_FN_STATUS", "Running");
            Set("RESOLVER_PROGRESS_COUNT", "1");
        }

        private static void AdvanceCalibration()
        {
            int progress;
            if (!status.ContainsKey("RESOLVER_PROGRESS_COUNT") || (progress = int.Parse(status["RESOLVER_PROGRESS_COUNT"])) == 0)
                return;
            progress = progress >= 75 ? 0 : progress + 25;
            status["RESOLVER_PROGRESS_COUNT"] = progress.ToString(CultureInfo.InvariantCulture);
            if (progress > 0)
                return;
            status["EXTERNAL_FN_STATUS"] = "Complete";
            string today = DateTime.Now.ToString("MM/dd/yy", CultureInfo.InvariantCulture);
            status[status["EXTERNAL_FN_NAME"] == "Resolution" ? "ResolutionCheckDate" : "CalibrationCheckDate"] = today;
            if (status["EXTERNAL_FN_NAME"] == "Calibration")
            {
                status["CalibrationCreatedDate"] = today;
                status["CalibrationState"] = status["AlternativeCalRefFile"] == "Internal" ? "1" : "2";
            }
        }
        /// <summary>An alternative calibrant needs its reference file; without one the calibrant is the internal one.</summary>
        public void SetupCalibration(int altCal, string fileName) { Set("AlternativeCalRefFile", altCal != 0 && !string.IsNullOrEmpty(fileName) ? fileName : "Internal"); UpdateLed(); }
        public void RunResolution() { Set("EXTERNAL_FN_NAME", "Resolution"); Set("EXTERNAL_FN_STATUS", "Running"); Set("RESOLVER_PROGRESS_COUNT", "1"); }
        public void SetupResolution(int altRes, string fileName, double referenceMass1, double referenceMass2, double referenceMass3, double referenceMass4) { }
        public void RunSourcePressureTest() { Set("EXTERNAL_FN_NAME", "Source Pressure Test"); Set("EXTERNAL_FN_STATUS", "Running"); }
        public void OverrideSourcePressureTest() { Set("EXTERNAL_FN_STATUS", "Overridden"); }
        public void AutoRepair() { ResetInstrument(); }
        public void LoadFactoryDefaults() { lock (sync) { parameters.Clear(); } }
        // Kept in the target registry and reported in the status (StartupBeamCheck), which the start-up dialog shows.
        public void ConfigureStartupBeamCheck(int enable)
        {
            lock (sync) { targetRegistry["Startup\\Beam Check"] = enable != 0 ? "1" : "0"; }
            Set("StartupBeamCheck", enable != 0);
        }
        public void ReloadHealthMonitorChecks() { }
        public bool UpdateHealthMonitorChecks(int[] checkEnabled) { return checkEnabled != null; }
        public bool GetHMCConfigXML(ref string configXml) { lock (sync) { configXml = hmcConfigXml; } return true; }
        public void SaveHMCConfigXML(ref string configXml) { lock (sync) { hmcConfigXml = configXml; } }

        // Fluidics

        public void FluidicsCommand(string method) { Set("EXTERNAL_FN_TEXT", method); }
        public void FluidicsStartStop() { Set("LC_PUMP_STATE", !Is("LC_PUMP_STATE")); }
        // FLUIDICS_STATUS as the plug-in numbers it: 3 idle (Ready), 7 refilling, 4 purging (priming the tubing), 0 washing down.
        public void FluidicsInjection() { Set("FLUIDICS_STATUS", "3"); }
        public void FluidicsRefill() { StartFluidics("7"); }

        private static void StartFluidics(string state)
        {
            lock (sync) { status["FLUIDICS_STATUS"] = state; fluidicsStarted = DateTime.Now; }
        }

        // A refill or a purge (priming the tubing) ends at the first status report two seconds after it began (so a screen
        // reading the status each second sees it running): the fluidics are idle again, a refilled syringe full at its fill volume.
        private static void AdvanceFluidics()
        {
            if ((DateTime.Now - fluidicsStarted).TotalSeconds < 2)
                return;
            if (status["FLUIDICS_STATUS"] == "7")
            {
                status["FLUIDICS_FILL_VOLUME_RB"] = status["FLUIDICS_FILL_VOLUME_SETTINGS"];
                status["FLUIDICS_PERCENT_LEFT_RB"] = "100";
            }
            if (status["FLUIDICS_STATUS"] == "7" || status["FLUIDICS_STATUS"] == "4")
                status["FLUIDICS_STATUS"] = "3";
        }
        public void FluidicsPurge() { StartFluidics("4"); }
        public void FluidicsWash(int numWashCycles) { Set("FLUIDICS_STATUS", "0"); Set("FLUIDICS_NUM_WASH_CYCLES", numWashCycles.ToString(CultureInfo.InvariantCulture)); }
        public void FluidicsReset() { Set("FLUIDICS_STATUS", "3"); }
        public void FluidicsReservoirChange(int reservoir) { Set("FLUIDICS_RESERVOIR", reservoir >= 1 && reservoir <= 3 ? "ABC".Substring(reservoir - 1, 1) : "Wash"); }
        /// <summary>
        /// The valve moves to the flow state's position: VALVE_POSITION_STATUS (0 infusion, 1 refill, 2 waste,
        /// 4 combined, 5 combined refill, 6 LC) and, for IDEX fluidics, FLUIDICS_VALVE_POSITION_STATUS (7 infusion,
        /// 1 waste, 3 combined, 5 LC; VALVE_POSITION_STATUS the same).
        /// </summary>
        public void FluidicsFlowStateChange(string flowState)
        {
            string[] names = { "Infusion", "Refill", "Waste", "Combined", "CombinedRefill", "LC" };
            int[] standard = { 0, 1, 2, 4, 5, 6 };
            int[] idex = { 7, -1, 1, 3, -1, 5 };
            int i = Array.IndexOf(names, flowState);
            if (i < 0 || (IdexFluidics && idex[i] < 0))
                throw new ArgumentException("No valve position " + flowState, "flowState");
            Set("FLUIDICS_FLOW_STATE", flowState);
            Set("VALVE_POSITION_STATUS", (IdexFluidics ? idex[i] : standard[i]).ToString(CultureInfo.InvariantCulture));
            if (IdexFluidics)
                Set("FLUIDICS_VALVE_POSITION_STATUS", idex[i].ToString(CultureInfo.InvariantCulture));
        }

        private static bool idexFluidics = false;

        /// <summary>
        /// Whether the instrument's fluidics are IDEX ones (its build; the MS control server sets it).
        /// </summary>
        public bool IdexFluidics { get { lock (sync) { return idexFluidics; } } set { lock (sync) { idexFluidics = value; } } }
        public void FluidicsFlowRateChange(double flowRate) { Set("FLUIDICS_FLOW_RATE", flowRate.ToString(CultureInfo.InvariantCulture)); }
        public void FluidicsFillVolumeChange(double fillVolume) { Set("FLUIDICS_FILL_VOLUME_RB", fillVolume.ToString(CultureInfo.InvariantCulture)); Set("FLUIDICS_FILL_VOLUME_SETTINGS", fillVolume.ToString(CultureInfo.InvariantCulture)); }
        public void FluidicsIlluminationChange(string illuminationMode) { Set("FLUIDICS_ILLUMINATION", illuminationMode); }

        // Service record and data-system login

        public bool AddServiceRecord(string record)
        {
            lock (sync) { serviceRecord.Append(record); }
            Set("DAYS_SINCE_LAST_SERVICE", "0");
            return true;
        }

        public bool GetServiceRecord(ref string record) { lock (sync) { record = serviceRecord.ToString(); } return true; }
        /// <summary>
        /// The data system logs the tune page in to its database: the details are an XML element whose children name
        /// the login's parts as the status does after EMPOWER_LOGIN_ (DATABASE, PROJECT, USER, PASSWORD, PRIVILEGES,
        /// SYSTEM, USER_TYPE); the status then reports them, a part not given as "NOT SET".
        /// </summary>
        public void LoginToEmpower(string details)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(details);
            lock (sync)
            {
                foreach (string name in new List<string>(status.Keys))
                    if (name.StartsWith("EMPOWER_LOGIN_"))
                    {
                        XmlElement part = doc.DocumentElement[name.Substring("EMPOWER_LOGIN_".Length)];
                        status[name] = part == null ? "NOT SET" : part.InnerText;
                    }
            }
        }

        /// <summary>
        /// The ion count of a function (0-based) this reading: none unless it is switched on while the instrument
        /// operates with its gas on. Otherwise its compound's response (falling with its mass), greatest at the
        /// capillary voltage, cone voltage and collision energy that suit that mass, and lowered by the cone gas,
        /// raised by the desolvation temperature and gas; with the counting spread of about its square root.
        /// Called under the lock.
        /// </summary>
        private static double Tic(int function)
        {
            if (!functionsOn[function] || status["OPERATE"] != "true" || status["GASON"] != "true")
                return 0;
            Dictionary<string, string> f = functionSettings[function];
            double mass = Setting(f, "Parent", Setting(f, "Mass", 0));
            if (mass <= 0)
                return 0;
            double capillary = Setting(f, "Capillary", Setting(status, "CAPILLARY_VOLTAGE_RB", 0));
            double cone = Setting(f, "Cone", 0);
            double coneGas = Setting(status, "CONE_GAS_FLOW_RB", 0);
            double desolvationTemp = Setting(status, "DESOLVATION_TEMPERATURE_RB", 0);
            double desolvationGas = Setting(status, "DESOLVATION_GAS_FLOW_RB", 0);
            double ions = 5e6 * Math.Exp(-mass / 1500)
                * Peak(capillary, 3.0, 1.2) * Peak(cone, 10 + mass / 20, 15)
                * 150 / (150 + coneGas)
                * (1 - Math.Exp(-desolvationTemp / 200)) * (1 - Math.Exp(-desolvationGas / 400));
            // A product ion (MRM, daughter scan) is made by the collision energy that suits its precursor.
            if (f.ContainsKey("Daughter"))
                ions *= 0.3 * Peak(Setting(f, "Collision", 0), 5 + mass / 40, 10);
            double spread = Math.Sqrt(-2 * Math.Log(1 - counting.NextDouble())) * Math.Cos(2 * Math.PI * counting.NextDouble());
            return Math.Max(0, ions + spread * Math.Sqrt(ions));
        }

        private static double Peak(double value, double best, double width)
        {
            return Math.Exp(-Math.Pow((value - best) / width, 2));
        }

        private static double Setting(Dictionary<string, string> settings, string name, double otherwise)
        {
            string text;
            double value;
            return settings.TryGetValue(name, out text) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : otherwise;
        }

        // Tune file and Manual Optimisation functions. The tune page keeps its tune files (*.ipr) on disk, in the
        // Acqudb folder of its project Default.pro under the data system's folder (HKLM Software\Velrevel "MLynx"),
        // and starts with default.ipr there, in that project (PROJECT_PATH). It names them as its callers take them apart: the file after the last backslash.
        // The tune file loaded (at start or by OpenTuneFile) sets the instrument's source settings.

        private static string CurrentTuneFile()
        {
            lock (sync)
            {
                if (tuneFile.Length == 0)
                    using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Velrevel"))
                        if (key != null && key.GetValue("MLynx") is string)
                        {
                            string name = Path.Combine((string)key.GetValue("MLynx"), "Default.pro", "Acqudb") + "\\default.ipr";
                            if (File.Exists(OnDisk(name)))
                            {
                                tuneData = File.ReadAllText(OnDisk(name));
                                tuneFile = status["TUNE_FILE"] = name;
                                status["PROJECT_PATH"] = Path.Combine((string)key.GetValue("MLynx"), "Default.pro");
                                ApplyTuneFile();
                            }
                        }
                return tuneFile;
            }
        }

        private static string OnDisk(string fileName) { return fileName.Replace('\\', Path.DirectorySeparatorChar); }

        public void OpenTuneFile(string fileName, ref string data)
        {
            lock (sync) { tuneData = File.ReadAllText(OnDisk(fileName)); tuneFile = fileName; data = tuneData; tuneFileModified = false; status["TUNE_FILE"] = fileName; ApplyTuneFile(); }
        }

        /// <summary>
        /// The loaded tune file's settings for the instrument's ion mode (its section, as Manual Optimisation reads it:
        /// ES_PLUS for ES+, APCI_MINUS for APcI-, DUAL_APPI_PLUS for APPI+/APcI+ ...) become the instrument's set points,
        /// which the source read-backs follow. Called under the lock.
        /// </summary>
        private static void ApplyTuneFile()
        {
            string mode = status["ION_MODE"];
            string source = mode.Replace("Dual ", string.Empty).Replace("+", string.Empty).Replace("-", string.Empty);
            string[,] sections = { { "APcI", "APCI" }, { "ESCi", "DUAL_ESCI" }, { "APPI/APcI", "DUAL_APPI" } };
            for (int i = 0; i < sections.GetLength(0); i++)
                if (source == sections[i, 0])
                    source = sections[i, 1];
            XmlDocument tune = new XmlDocument();
            tune.LoadXml(tuneData);
            XmlElement section = tune.DocumentElement[source + (mode.EndsWith("+") ? "_PLUS" : "_MINUS")];
            if (section == null)
                return;
            foreach (XmlNode setting in section.ChildNodes)
                SetReadback(setting.Name, setting.InnerText);
        }

        public void SaveTuneFile(string fileName, string data)
        {
            lock (sync) { if (data != null) tuneData = data; File.WriteAllText(OnDisk(fileName), tuneData); tuneFile = fileName; tuneFileModified = false; status["TUNE_FILE"] = fileName; }
        }

        public string GetTuneFile() { return CurrentTuneFile(); }
        public bool GetTuneFileModified() { lock (sync) { return tuneFileModified; } }
        public void ResetToMSTuneFunctions() { lock (sync) { Array.Clear(functionsOn, 0, functionsOn.Length); } }
        /// <summary>Functions are numbered from 1.</summary>
        public void SwitchFunction(int functionIndex, int on) { lock (sync) { functionsOn[functionIndex - 1] = on != 0; tuneFileModified = true; } }

        // Manual Optimisation's function settings (ModifyFunction, each channel's Setting Name/Value): each channel's are its
        // function's (Number from 1), and the source settings (named as in the tune file) show as their read-backs.
        private static readonly string[,] channelReadbacks = { { "Capillary", "CAPILLARY_VOLTAGE_RB" }, { "Cone", "SAMPLE_CONE_VOLTAGE_RB" },
            { "DesolvationTemp", "DESOLVATION_TEMPERATURE_RB" }, { "DesolvationGas", "DESOLVATION_GAS_FLOW_RB" }, { "ConeGas", "CONE_GAS_FLOW_RB" },
            { "SourceTemp", "SOURCE_TEMPERATURE_RB" } };

        /// <summary>A source setting (named as in the tune file) shows as its read-back. Called under the lock.</summary>
        private static void SetReadback(string name, string value)
        {
            for (int i = 0; i < channelReadbacks.GetLength(0); i++)
                if (name == channelReadbacks[i, 0])
                    status[channelReadbacks[i, 1]] = value;
        }

        public void ManualOptimizationInterchange(string functionDetails)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(functionDetails);
            lock (sync)
            {
                foreach (XmlElement channel in doc.SelectNodes("//Channel"))
                {
                    int function;
                    bool numbered = int.TryParse(channel.GetAttribute("Number"), out function) && function >= 1 && function <= functionSettings.Length;
                    // A channel carries all of its function's settings.
                    if (numbered)
                        functionSettings[function - 1].Clear();
                    foreach (XmlNode setting in channel.SelectNodes("Setting"))
                    {
                        if (numbered)
                            functionSettings[function - 1][setting["Name"].InnerText] = setting["Value"].InnerText;
                        SetReadback(setting["Name"].InnerText, setting["Value"].InnerText);
                    }
                }
                tuneFileModified = true;
            }
        }

        // MS methods (experiments) are files the develop-method task writes: one function per compound, its mass the
        // channel. Descriptions are '|'-separated, as the callers split them; the function is the caller's 0-based index.

        public bool GetFunctionDescriptions(string experimentName, ref string functionDescriptions)
        {
            XmlNodeList functions = ExperimentFunctions(experimentName);
            if (functions == null)
                return false;
            List<string> names = new List<string>();
            foreach (XmlElement function in functions)
                names.Add(function.GetAttribute("Name"));
            functionDescriptions = string.Join("|", names.ToArray());
            return true;
        }

        public bool GetChannelDescriptions(string experimentName, int functionNumber, ref string channelDescriptions)
        {
            XmlNodeList functions = ExperimentFunctions(experimentName);
            if (functions == null || functionNumber < 0 || functionNumber >= functions.Count)
                return false;
            List<string> channels = new List<string>();
            foreach (XmlNode channel in functions[functionNumber].SelectNodes("Channel"))
                channels.Add(channel.InnerText);
            channelDescriptions = string.Join("|", channels.ToArray());
            return true;
        }

        /// <summary>The functions of the method file; null when there is no such file.</summary>
        private static XmlNodeList ExperimentFunctions(string experimentName)
        {
            if (!File.Exists(OnDisk(experimentName)))
                return null;
            XmlDocument experiment = new XmlDocument();
            experiment.Load(OnDisk(experimentName));
            return experiment.SelectNodes("/Experiment/Function");
        }

        /// <summary>Writes the SIR/MRM methods a finished run's develop-method task names (a bare name in the project's Acqudb).</summary>
        private static void WriteDevelopedMethods(XmlDocument run)
        {
            foreach (XmlNode method in run.SelectNodes("//Task[Type='Develop Method']/ExperimentDetails/*[Name]"))
            {
                string name = method["Name"].InnerText;
                if (name.IndexOf('\\') < 0 && name.IndexOf('/') < 0)
                    name = status["PROJECT_PATH"] + "\\Acqudb\\" + name;
                if (Path.GetExtension(name).Length == 0)
                    name += ".exp";
                if (!Directory.Exists(Path.GetDirectoryName(OnDisk(name))))
                    continue;
                StringBuilder experiment = new StringBuilder("<Experiment Type=\"" + method.Name + "\">");
                foreach (XmlNode compound in method.SelectNodes("../../Compounds/Compound"))
                    experiment.AppendFormat("<Function Name=\"{0}\"><Channel>{1}</Channel></Function>",
                                            System.Security.SecurityElement.Escape(compound["Name"].InnerText),
                                            System.Security.SecurityElement.Escape(compound["Mass"].InnerText));
                File.WriteAllText(OnDisk(name), experiment.Append("</Experiment>").ToString());
            }
        }

        // IntelliStart: a run's tasks (the Type of each Task of the run XML) go from Running to Success, a quarter
        // per progress poll; at its end the methods its develop-method task names are written.

        public void RunIntelliStart(string runXml)
        {
            lock (sync)
            {
                // A plain command (LOAD_TYPE_OF_ANALYSIS) starts no run.
                if (!runXml.TrimStart().StartsWith("<"))
                    return;
                runTasks.Clear();
                runDocument = new XmlDocument();
                runDocument.LoadXml(runXml);
                foreach (XmlNode type in runDocument.SelectNodes("//Task/Type"))
                    runTasks.Add(type.InnerText);
                runState = "Running";
                runResult = "OK";
                runPercent = 0;
            }
        }

        public void AbortIntelliStart()
        {
            lock (sync)
            {
                if (runState == "Running")
                {
                    runState = "Idle";
                    runResult = "Aborted";
                }
            }
        }

        public string IntelliStartProgress()
        {
            lock (sync)
            {
                if (runState == "Running")
                {
                    runPercent = Math.Min(100, runPercent + 25);
                    if (runPercent >= 100)
                    {
                        runState = "Idle";
                        WriteDevelopedMethods(runDocument);
                    }
                }
                string taskState = runState == "Running" ? "Running" : (runResult == "Aborted" ? "Aborted" : "Success");
                StringBuilder sb = new StringBuilder("<IntelliStartProgress>");
                sb.AppendFormat("<State>{0}</State><Result>{1}</Result>", runState, runResult);
                sb.AppendFormat(CultureInfo.CurrentCulture, "<Progress><PercentComplete>{0}</PercentComplete><Details>{1}</Details></Progress><Tasks>", runPercent, runState);
                foreach (string task in runTasks)
                    sb.AppendFormat("<Task><TaskId>{0}</TaskId><State>{1}</State><Tooltip>{0}</Tooltip><Details /></Task>",
                                    System.Security.SecurityElement.Escape(task), taskState);
                return sb.Append("</Tasks></IntelliStartProgress>").ToString();
            }
        }
    }
}
