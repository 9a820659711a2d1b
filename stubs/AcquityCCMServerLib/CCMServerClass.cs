// Stand-in for the CO2 / SFC module's COM server library (AcquityCCMServerLib): one CO2 back-pressure module
// (back-pressure regulator with its heater, CO2 shutoff, vent and injector side-channel valves, leak detector),
// written from the calls the SFC driver (075) makes. It keeps its state and answers from it: the configuration XML
// (packed two ASCII bytes per UTF-16 char, IcsVersion 1.60), the status detail XML (with the ICS texts of the
// module's ICS resource file), the health test results. Like the real server it sends its status to the
// instrument server's status collator once it is identified (it runs inside the server process, where the driver
// creates it, so it writes to the collator's channel buffer directly).
// Pressures are in psi, the BPR power in percent of full power.
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using ElveZa.Remote;
using INSTRUMENTIFCLib;

namespace AcquityCCMServerLib
{
    /// <summary>
    /// The module's own commands.
    /// </summary>
    public interface ICCMDiagnostics
    {
        void SetSerialNumber(string serialNumber);
        void VisualID(int seconds);
        void ResetNVRam();
        void ResetInstrument();
        void SetSFCDiagMode();
        void SetPressure(float state, float setpoint);
        void SetVentValveState(ServerLibEnum.VentValveStatesEnum position);
        void SetCO2ShutoffValvePosition(ServerLibEnum.CO2ValveStatesEnum position);
        void SetInjectorValvePosition(ServerLibEnum.AuxValvePositionEnum position);
        void SetHeaterControl(sbyte on);
        void SetBPRPower(float power);
        void HealthTest();
        void GetHealthTestResults(out string resultsXml);
        void GetDiagnosticData(out string resultsXml);
        void SetLeakDetectConfig(sbyte enable, int index);
    }

    /// <summary>
    /// The CO2 / SFC module's server object.
    /// </summary>
    public class CCMServerClass : IInstrument3, ICCMDiagnostics
    {
        /// <summary>The ICS enumeration texts the status carries (the same as the ICS resource file's).</summary>
        public const string StateInitializing = "Initializing", StateIdle = "Idle", StateRunning = "Running", StateError = "Error";
        public const string FunctionNone = "None", FunctionDiagnostic = "Diagnostic", FunctionChromatogram = "LC Chromatogram";
        /// <summary>The function the health test runs as (tFunction Fid_BPRPowerVsPressure_1009), which its dialog follows.</summary>
        public const string FunctionHealthTest = "BPR Power vs Pressure";
        /// <summary>How long the health test runs (ms).</summary>
        const int healthTestTime = 12000;
        public const string ActivityNotActive = "Not Active", ActivityDiagnostic = "Diagnostic Mode", ActivityHealthTest = "Health Test";
        public const string Off = "Off", On = "On", Open = "Open", Closed = "Closed";
        public const string Vented = "Vented", NotVented = "Not Vented", Injection = "Injection", SystemPosition = "System";
        public const string PressureNormal = "Normal", PressureWarning = "Warning", PressureLow = "Low";
        public const string LeakNone = "No Leak", LeakDisabled = "Disabled", LeakEnabled = "Enabled";

        /// <summary>The CO2 supply pressure with the shutoff valve open, the regulator's pressure with no power (psi).</summary>
        const float supplyPressure = 850.0f, minimumPressure = 1450.0f, ambientTemperature = 22.0f, heaterTemperature = 60.0f;

        readonly object sync = new object();
        readonly InjectStart injectStart = new InjectStart();
        readonly object sendSync = new object();
        string id = "";
        string exclusiveOwner = null;
        string serialNumber = "";
        string firmwareVersion = "1.60.12";
        string system = "";
        string state = StateIdle, function = FunctionNone, activity = ActivityNotActive;
        bool diagMode;
        bool pressureControl;
        float pressureSetpoint, pressure = minimumPressure;
        float bprPower;
        bool heaterOn;
        float temperature = ambientTemperature;
        ServerLibEnum.CO2ValveStatesEnum co2Valve = ServerLibEnum.CO2ValveStatesEnum.RMT_C02V_OPEN;
        ServerLibEnum.VentValveStatesEnum ventValve = ServerLibEnum.VentValveStatesEnum.RMT_VV_NOTVENTED;
        ServerLibEnum.AuxValvePositionEnum auxValve = ServerLibEnum.AuxValvePositionEnum.RMT_AUXVALVE_INJECT;
        bool leakEnabled = true;
        int visualIdUntil;
        string healthResults = "";
        int healthTestEnd;
        object buffer;
        Timer statusTimer;

        #region IInstrument

        public void Identify(string instrumentId, int timeout)
        {
            lock (sync)
            {
                id = instrumentId;
                int hash = instrumentId.IndexOf('#');
                serialNumber = hash >= 0 ? instrumentId.Substring(hash + 1) : instrumentId;
            }
            statusTimer = new Timer(delegate { Tick(); }, null, 0, 1000);
        }

        public void RequestExclusive(string client, out sbyte granted)
        {
            lock (sync)
            {
                granted = (sbyte)(exclusiveOwner == null || exclusiveOwner == client ? 1 : 0);
                if (granted != 0)
                    exclusiveOwner = client;
            }
            SendStatus();
        }

        public void ReleaseExclusive()
        {
            lock (sync)
                exclusiveOwner = null;
            SendStatus();
        }

        public void GetConfiguration(out string configuration)
        {
            string xml;
            lock (sync)
                xml = string.Format("<SFCManagerConfig><IcsVersion>1.60</IcsVersion><SerialNumber>{0}</SerialNumber>" +
                    "<FirmwareVersion>{1}</FirmwareVersion><Checksum>{2:X4}</Checksum></SFCManagerConfig>",
                    Escape(serialNumber), firmwareVersion, Checksum(firmwareVersion));
            configuration = Pack(xml);
        }

        public void GetStatusDetail(out _InstrStatus status, out sbyte activity, out string statusXml)
        {
            lock (sync)
            {
                status = IcsStatus();
                activity = (sbyte)(state == StateRunning ? 1 : 0);
                statusXml = StatusXml();
            }
        }

        public void GetStatus(out _InstrStatus status, out sbyte isExclusive)
        {
            lock (sync)
            {
                status = injectStart.Status(IcsStatus());
                isExclusive = (sbyte)(exclusiveOwner != null ? 1 : 0);
            }
        }

        /// <summary>
        /// Stops what runs (a health test, a run, diagnostic mode); the regulator stops controlling pressure.
        /// </summary>
        public void Stop(_InstrStopType stopType)
        {
            injectStart.Disarm();
            lock (sync)
            {
                Idle();
                pressureControl = false;
            }
            SendStatus();
        }

        public void SetupMethod(string methodXml, sbyte applyInitialConditions, sbyte doNotRunEvents, string methodParametersXml)
        {
            injectStart.Method(methodXml);
        }

        public void RetrieveMethod(out string methodXml)
        {
            methodXml = "";
        }

        public void RunFunctions(string functionsXml)
        {
        }

        public void SetProperty(string propertyXml)
        {
        }

        public void EnableRun(sbyte waitForExternalTrigger, float runTime)
        {
            lock (sync)
                if (waitForExternalTrigger == 0)
                    StartRun();
                else
                    injectStart.Arm(runTime, null);
            SendStatus();
        }

        public void TriggerMethod()
        {
            lock (sync)
                if (!injectStart.Start())
                    StartRun();
            SendStatus();
        }

        public void SetSystemComponents(string systemName, string machineName, int count, string[] instruments)
        {
            lock (sync)
                system = systemName;
        }

        /// <summary>
        /// At method conditions: the regulator holds its set point and the module neither runs nor is in error.
        /// </summary>
        public void AtMethodConditions(out sbyte atConditions)
        {
            lock (sync)
                atConditions = (sbyte)(state == StateIdle && (!pressureControl || Math.Abs(pressure - pressureSetpoint) < 10) ? 1 : 0);
        }

        public void GetErrorInfo(out int count, out IntPtr errorInfo)
        {
            lock (sync)
                if (state == StateError)
                    throw new NotSupportedException("GetErrorInfo");
            count = 0;
            errorInfo = IntPtr.Zero;
        }

        public string PrintMethod(string methodXml, string parametersXml, _InstrPrintType printType)
        {
            if (printType == _InstrPrintType.InstrPrint_xml)
                return methodXml;
            string text = "SFC Manager";
            return printType == _InstrPrintType.InstrPrint_html ? "<p>" + text + "</p>" : text;
        }

        #endregion

        #region ICCMDiagnostics

        public void SetSerialNumber(string serialNumber)
        {
            lock (sync)
                this.serialNumber = serialNumber;
        }

        public void VisualID(int seconds)
        {
            lock (sync)
                visualIdUntil = Environment.TickCount + seconds * 1000;
            SendStatus();
        }

        /// <summary>
        /// Back to the factory state: no set point, no BPR power, heater off, valves in their start positions.
        /// </summary>
        public void ResetNVRam()
        {
            lock (sync)
            {
                pressureControl = false;
                pressureSetpoint = 0;
                bprPower = 0;
                heaterOn = false;
                leakEnabled = true;
                co2Valve = ServerLibEnum.CO2ValveStatesEnum.RMT_C02V_OPEN;
                ventValve = ServerLibEnum.VentValveStatesEnum.RMT_VV_NOTVENTED;
                auxValve = ServerLibEnum.AuxValvePositionEnum.RMT_AUXVALVE_INJECT;
                healthResults = "";
                Idle();
            }
            SendStatus();
        }

        /// <summary>
        /// Leaves diagnostic mode and whatever runs; the settings stay.
        /// </summary>
        public void ResetInstrument()
        {
            lock (sync)
                Idle();
            SendStatus();
        }

        public void SetSFCDiagMode()
        {
            lock (sync)
            {
                diagMode = true;
                function = FunctionDiagnostic;
                activity = ActivityDiagnostic;
            }
            SendStatus();
        }

        /// <summary>
        /// state 1: the regulator controls the pressure at the set point; 0: no pressure control.
        /// </summary>
        public void SetPressure(float state, float setpoint)
        {
            lock (sync)
            {
                pressureControl = state != 0;
                if (pressureControl)
                    pressureSetpoint = setpoint;
            }
            SendStatus();
        }

        public void SetVentValveState(ServerLibEnum.VentValveStatesEnum position)
        {
            lock (sync)
                ventValve = position;
            SendStatus();
        }

        public void SetCO2ShutoffValvePosition(ServerLibEnum.CO2ValveStatesEnum position)
        {
            lock (sync)
            {
                if (co2Valve == position)
                    return;
                co2Valve = position;
            }
            SendStatus();
        }

        public void SetInjectorValvePosition(ServerLibEnum.AuxValvePositionEnum position)
        {
            lock (sync)
                auxValve = position;
            SendStatus();
        }

        public void SetHeaterControl(sbyte on)
        {
            lock (sync)
                heaterOn = on != 0;
            SendStatus();
        }

        public void SetBPRPower(float power)
        {
            lock (sync)
                bprPower = Math.Max(0, Math.Min(100, power));
            SendStatus();
        }

        /// <summary>
        /// Measures the regulator's pressure with no power and with full power; it passes when CO2 flows
        /// and the regulator reaches its minimum pressure without power and more than that with power.
        /// The results are there at once; the module then shows the test running (state Running,
        /// function FunctionHealthTest) for healthTestTime and is idle again, which its dialog waits for.
        /// </summary>
        public void HealthTest()
        {
            lock (sync)
            {
                bool flow = co2Valve == ServerLibEnum.CO2ValveStatesEnum.RMT_C02V_OPEN;
                float noPower = flow ? RegulatedPressure(0) : 0;
                float fullPower = flow ? RegulatedPressure(100) : 0;
                healthResults = string.Format(CultureInfo.InvariantCulture,
                    "<HealthTestResults><ZeroPowerTestPass>{0}</ZeroPowerTestPass><PowerTestPass>{1}</PowerTestPass>" +
                    "<MinPressurePSI>{2:F1}</MinPressurePSI><ABPRPressurePSI>{3:F1}</ABPRPressurePSI></HealthTestResults>",
                    flow && noPower >= minimumPressure ? "true" : "false", flow && fullPower > noPower ? "true" : "false", noPower, fullPower);
                state = StateRunning;
                function = FunctionHealthTest;
                activity = ActivityHealthTest;
                healthTestEnd = Environment.TickCount + healthTestTime;
            }
            SendStatus();
        }

        public void GetHealthTestResults(out string resultsXml)
        {
            lock (sync)
                resultsXml = healthResults;
        }

        public void GetDiagnosticData(out string resultsXml)
        {
            lock (sync)
                resultsXml = string.Format(CultureInfo.InvariantCulture,
                    "<DiagnosticData><System>{0}</System><DiagMode>{1}</DiagMode><BPRPower>{2:F1}</BPRPower><HealthTest>{3}</HealthTest></DiagnosticData>",
                    Escape(system), diagMode ? "true" : "false", bprPower, healthResults);
        }

        public void SetLeakDetectConfig(sbyte enable, int index)
        {
            lock (sync)
                leakEnabled = enable != 0;
            SendStatus();
        }

        #endregion

        #region state

        void Idle()
        {
            diagMode = false;
            state = StateIdle;
            function = FunctionNone;
            activity = ActivityNotActive;
        }

        void StartRun()
        {
            state = StateRunning;
            function = FunctionChromatogram;
        }

        /// <summary>
        /// The pressure the regulator holds: its minimum with no flow restriction, raised by the BPR power.
        /// </summary>
        float RegulatedPressure(float power)
        {
            return minimumPressure + power * 45.0f;
        }

        /// <summary>
        /// One second of the module: the pressure and heater temperature move toward their targets.
        /// </summary>
        void Tick()
        {
            lock (sync)
            {
                if (function == FunctionHealthTest && Environment.TickCount - healthTestEnd >= 0)
                {
                    state = StateIdle;
                    function = FunctionNone;
                    activity = diagMode ? ActivityDiagnostic : ActivityNotActive;
                }
                bool flow = co2Valve == ServerLibEnum.CO2ValveStatesEnum.RMT_C02V_OPEN
                    && ventValve == ServerLibEnum.VentValveStatesEnum.RMT_VV_NOTVENTED;
                float target = !flow ? 0 : pressureControl ? pressureSetpoint : RegulatedPressure(bprPower);
                pressure = Approach(pressure, target, 500);
                temperature = Approach(temperature, heaterOn ? heaterTemperature : ambientTemperature, 5);
            }
            SendStatus();
        }

        static float Approach(float value, float target, float step)
        {
            return Math.Abs(target - value) <= step ? target : value + Math.Sign(target - value) * step;
        }

        _InstrStatus IcsStatus()
        {
            return state == StateError ? _InstrStatus.InstrStatus_Error : _InstrStatus.InstrStatus_Ready;
        }

        string StatusXml()
        {
            bool co2Open = co2Valve == ServerLibEnum.CO2ValveStatesEnum.RMT_C02V_OPEN;
            float inlet = co2Open ? supplyPressure : 0;
            bool identifying = Environment.TickCount - visualIdUntil < 0;
            // The run time of what runs and its length (minutes), which the health test's dialog shows.
            bool testing = function == FunctionHealthTest;
            return string.Format(CultureInfo.InvariantCulture,
                "<SFCManagerStatus><State>{0}</State><Function>{1}</Function><FunctionTextID>{2}</FunctionTextID>" +
                "<IsExclusive>{3}</IsExclusive><LedState>{4}</LedState><LedAlarm><Type></Type><TypeValue>0</TypeValue></LedAlarm>" +
                "<PressureMeasurement>{5:F1}</PressureMeasurement><PressureSetpoint>{6:F1}</PressureSetpoint>" +
                "<PressureControlActive>{7}</PressureControlActive><InletPressurePSI>{8:F1}</InletPressurePSI>" +
                "<InletPressureState>{9}</InletPressureState><SFCManCO2State>{10}</SFCManCO2State>" +
                "<HeaterTemperature>{11:F1}</HeaterTemperature><HeaterControlActive>{12}</HeaterControlActive>" +
                "<CO2Concentration>{13}</CO2Concentration><SolenoidDutyCyclePercentPower>{14:F1}</SolenoidDutyCyclePercentPower>" +
                "<CO2ValveState>{15}</CO2ValveState><AuxValvePosition>{16}</AuxValvePosition><VentValveState>{17}</VentValveState>" +
                "<LeakDetectorState>{18}</LeakDetectorState><LeakDetectorConfig>{19}</LeakDetectorConfig>" +
                "<RunTime>{20:F3}</RunTime><TotalRunTime>{21:F3}</TotalRunTime></SFCManagerStatus>",
                state, function, activity, exclusiveOwner != null ? "true" : "false",
                identifying ? "Green Flashing" : state == StateError ? "Red" : "Green",
                pressure, pressureSetpoint, pressureControl ? On : Off, inlet,
                inlet >= 700 ? PressureNormal : inlet >= 300 ? PressureWarning : PressureLow, co2Open ? On : Off,
                temperature, heaterOn ? On : Off, co2Open && ventValve == ServerLibEnum.VentValveStatesEnum.RMT_VV_VENTED ? "0.5%" : "0.0%",
                bprPower, co2Open ? Open : Closed,
                auxValve == ServerLibEnum.AuxValvePositionEnum.RMT_AUXVALVE_INJECT ? Injection : SystemPosition,
                ventValve == ServerLibEnum.VentValveStatesEnum.RMT_VV_VENTED ? Vented : NotVented,
                LeakNone, leakEnabled ? LeakEnabled : LeakDisabled,
                testing ? (healthTestTime - Math.Max(0, healthTestEnd - Environment.TickCount)) / 60000.0 : 0,
                testing ? healthTestTime / 60000.0 : 0);
        }

        static int Checksum(string text)
        {
            int sum = 0;
            foreach (char c in text)
                sum = (sum + c) & 0xFFFF;
            return sum;
        }

        static string Escape(string text)
        {
            return (text ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// Packs ASCII text two bytes per UTF-16 char, as the server sends configurations.
        /// </summary>
        static string Pack(string xml)
        {
            if (xml.Length % 2 != 0)
                xml += " ";
            return Encoding.Unicode.GetString(Encoding.ASCII.GetBytes(xml));
        }

        /// <summary>
        /// Sends the status detail to the status collator's buffer for this instrument.
        /// </summary>
        void SendStatus()
        {
            // One status at a time: a status taken before a command is delivered before the command's own, never after it.
            lock (sendSync)
                SendStatusInOrder();
        }

        void SendStatusInOrder()
        {
            string xml;
            string current;
            float p;
            lock (sync)
            {
                if (id == "")
                    return;
                xml = StatusXml();
                current = IcsStatus().ToString();
                p = pressure;
            }
            try
            {
                ElveZa.ChannelBuffer b = buffer as ElveZa.ChannelBuffer;
                if (b == null)
                {
                    b = ElveZa.StatusCollator.TheCollator.CreateChannelBuffer(id, false,
                        new string[] { "System Pressure" }, new string[] { "SystemPressure" }, new int[] { 1000 }, new string[] { "psi" });
                    buffer = b;
                }
                b.OnStatusDetail(current, xml);
                b.OnChannelStatusData(new object[] { new float[] { p } });
            }
            catch (Exception)
            {
                buffer = null;
            }
        }

        #endregion
    }
}
