// Stand-in for the ISM pump's COM server library (AcquityISMServerLib): one isocratic solvent manager (a primary and an
// accumulator plunger, a solvent selection valve on line A, a vent valve, a seal-wash pump, a degasser, a leak sensor),
// written from the calls the ISM driver (079) makes. It keeps its state and answers from it: the configuration XML
// (packed two ASCII bytes per UTF-16 char, IcsVersion 1.60), the status detail XML (with the ICS texts of the pump's
// ICS resource file), the leak test results and the diagnostic data. Like the real server it sends its status to the
// instrument server's status collator once it is identified (it runs inside the server process, where the driver
// creates it, so it writes to the collator's channel buffer directly).
// Flow in mL/min, pressure in psi, durations of primes in minutes; one tick of the pump is one second.
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using ElveZa.Remote;
using INSTRUMENTIFCLib;

namespace AcquityISMServerLib
{
    /// <summary>
    /// The pump's own commands.
    /// </summary>
    public interface IISMDiagnostics
    {
        string GetContext();
        void SetFlowParameters(float flow, float percentA, float percentB, float percentC, float percentD);
        void SetFlowRampRate(float flowRampRate);
        void SetHighPressureLimit(float highPressureLimit);
        void SetVentValvePosition(ServerLibEnum.ISM_VENT_VALVE_STATES position);
        void PrimePump(float duration, sbyte[] solventA, sbyte[] solventB, sbyte[] solventC, sbyte[] solventD, sbyte primeSealWash);
        void SetSealWashPumpState(ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES state);
        void SupportsSystemLeakTest(out sbyte supports);
        void PerformLeakTest(float accTargetPressure, ServerLibEnum.ISM_SOLVENTS solvent, ServerLibEnum.ISM_SOLVENT_SELECTION_VALVE_POSITIONS ssvPosition,
            float primeMinutes, ServerLibEnum.ISM_LEAK_TEST_END_POINTS endPoint, int testRetriesMax);
        void GetLeakTestResults(out string resultsXml);
        void TellSMToExitDiagnosticMode();
        void RunWashPlungersDiagnostic();
        void GetNoFlowShutdownConfiguration(out int timeLimit);
        void SetNoFlowShutdownConfiguration(int timeLimit);
        void GetAutomaticPrimeConfiguration(out float flowRate, out float timePerSolvent);
        void SetAutomaticPrimeConfiguration(float flowRate, float timePerSolvent);
        void SetGPV(ServerLibEnum.ISM_SOLVENTS valveToOpen);
        void SetClockTime(uint time);
        void SetRole(ServerLibEnum.ISM_ROLES role);
        void SetSolventSelectionValvePosition(ServerLibEnum.ISM_SOLVENTS valve, int position);
        void MovePlunger(ServerLibEnum.ISM_PLUNGERS plunger, ServerLibEnum.ISM_PLUNGER_DIRECTIONS direction);
        void SetLeakDetectConfig(sbyte enable, int index);
        void SetLitersPumped(float liters);
        void SetLitersPumpedThreshold(float threshold);
        void GetDiagnosticData(out string resultsXml);
        void SetSerialNumber(string serialNumber);
        void VisualID(int seconds);
        void ResetNVRam();
        void ResetInstrument();
    }

    /// <summary>
    /// The ISM pump's server object.
    /// </summary>
    public class ISMServerClass : IInstrument3, IISMDiagnostics
    {
        /// <summary>The ICS enumeration texts the status carries (the same as the ICS resource file's).</summary>
        public const string StateIdle = "Idle", StateRunning = "Running", StateError = "Error";
        public const string FunctionNone = "None", FunctionPrime = "Prime", FunctionWashPlungers = "Wash Plungers", FunctionLeakTest = "Leak Test";
        public const string FunctionHeadMaintenance = "Head Maintenance";
        public const string Off = "Off", On = "On", Priming = "Priming";
        public const string ValveVent = "Vent", ValveSystem = "System", ValveClosed = "Closed";
        public const string NoLeak = "No Leak", Enabled = "Enabled", Disabled = "Disabled";

        /// <summary>Positions of the solvent selection valve on line A; lines B-D have none (255).</summary>
        const int ssvPositions = 6, notInstalled = 255;
        /// <summary>The column's back pressure per mL/min of flow, the plungers' stroke volume (uL).</summary>
        const float psiPerFlow = 4000.0f, strokeVolume = 40.0f;

        readonly object sync = new object();
        readonly InjectStart injectStart = new InjectStart();
        readonly object sendSync = new object();
        string id = "";
        string exclusiveOwner = null;
        string serialNumber = "";
        string firmwareVersion = "1.60.20";
        string system = "";
        string state = StateIdle, function = FunctionNone;
        /// <summary>The step of the function under way (FunctionTextID): the plunger a head maintenance moves and its direction.</summary>
        string functionText = "";
        float flowSetpoint, flow;
        float[] composition = { 100, 0, 0, 0 };
        int[] ssv = { 1, notInstalled, notInstalled, notInstalled };
        float rampRate = 0.45f, highPressureLimit = 15000;
        ServerLibEnum.ISM_VENT_VALVE_STATES ventValve = ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_SYSTEM_POSITION;
        ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES sealWash = ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES.ISM_SEAL_WASH_PUMP_STATE_OFF;
        ServerLibEnum.ISM_ROLES role = ServerLibEnum.ISM_ROLES.ISM_ROLE_PRIMARY;
        ServerLibEnum.ISM_SOLVENTS openGpv = ServerLibEnum.ISM_SOLVENTS.ISM_SOLVENT_NONE;
        bool leakEnabled = true;
        int noFlowShutdownMinutes = 5;
        float autoPrimeFlow = 2, autoPrimeMinutes = 1;
        float litersPumped, litersThreshold = 1000, lifetimeLiters;
        /// <summary>Plunger positions in percent of stroke (0 = back, 100 = fully forward).</summary>
        float primaryPlunger = 50, accumulatorPlunger = 50;
        int secondsLeft;
        /// <summary>Seconds the timed function has run (RunTime; with secondsLeft its TotalRunTime).</summary>
        int runSeconds;
        bool primingSealWash;
        int ventValveCycles, flowStops, runs;
        uint clock;
        int visualIdUntil;
        int noFlowSeconds;
        string leakResults = "";
        float leakTarget;
        int leakRetries;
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
                xml = string.Format("<ISMConfig><IcsVersion>1.60</IcsVersion><SerialNumber>{0}</SerialNumber>" +
                    "<FirmwareVersion>{1}</FirmwareVersion><Checksum>{2:X4}</Checksum><HasIntellIntakeValve>false</HasIntellIntakeValve>" +
                    "<HasDegasserDev>true</HasDegasserDev><SolventSelectionValveAPositionCount>{3}</SolventSelectionValveAPositionCount>" +
                    "<SolventSelectionValveBPositionCount>0</SolventSelectionValveBPositionCount>" +
                    "<SolventSelectionValveCPositionCount>0</SolventSelectionValveCPositionCount>" +
                    "<SolventSelectionValveDPositionCount>0</SolventSelectionValveDPositionCount></ISMConfig>",
                    Escape(serialNumber), firmwareVersion, Checksum(firmwareVersion), ssvPositions);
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
        /// Stops the flow and whatever function runs (a prime, a leak test, a plunger wash); an abort also clears an error.
        /// </summary>
        public void Stop(_InstrStopType stopType)
        {
            injectStart.Disarm();
            lock (sync)
            {
                StopFlow();
                Idle();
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

        /// <summary>
        /// &lt;Functions&gt;&lt;Pump&gt;&lt;Flow&gt;On|Off&lt;/Flow&gt;...: Off stops the flow, On resumes the last set point.
        /// </summary>
        public void RunFunctions(string functionsXml)
        {
            lock (sync)
            {
                if (functionsXml.Contains("<Flow>Off</Flow>"))
                    StopFlow();
                else if (functionsXml.Contains("<Flow>On</Flow>") && flowSetpoint == 0)
                    flowSetpoint = autoPrimeFlow;
            }
            SendStatus();
        }

        /// <summary>
        /// &lt;SetProperty&gt;&lt;Property name="PrimaryFlow"&gt;true|false...: the pump's role.
        /// </summary>
        public void SetProperty(string propertyXml)
        {
            lock (sync)
                if (propertyXml.Contains("name=\"PrimaryFlow\""))
                    role = propertyXml.Contains(">false<") ? ServerLibEnum.ISM_ROLES.ISM_ROLE_SECONDARY : ServerLibEnum.ISM_ROLES.ISM_ROLE_PRIMARY;
        }

        public void EnableRun(sbyte waitForExternalTrigger, float runTime)
        {
            lock (sync)
                runs++;
            if (waitForExternalTrigger != 0)
                injectStart.Arm(runTime, null);
        }

        public void TriggerMethod()
        {
            injectStart.Start();
        }

        public void SetSystemComponents(string systemName, string machineName, int count, string[] instruments)
        {
            lock (sync)
                system = systemName;
        }

        /// <summary>At method conditions: the flow has reached its set point and nothing runs.</summary>
        public void AtMethodConditions(out sbyte atConditions)
        {
            lock (sync)
                atConditions = (sbyte)(state == StateIdle && flow == flowSetpoint ? 1 : 0);
        }

        public void GetErrorInfo(out int count, out IntPtr errorInfo)
        {
            count = 0;
            errorInfo = IntPtr.Zero;
        }

        public string PrintMethod(string methodXml, string parametersXml, _InstrPrintType printType)
        {
            if (printType == _InstrPrintType.InstrPrint_xml)
                return methodXml;
            string text = "Solvent Manager";
            return printType == _InstrPrintType.InstrPrint_html ? "<p>" + text + "</p>" : text;
        }

        #endregion

        #region IISMDiagnostics

        /// <summary>The firmware's diagnostic state machine: the function that runs and its seconds left.</summary>
        public string GetContext()
        {
            lock (sync)
                return string.Format("<Context><State>{0}</State><Function>{1}</Function><SecondsLeft>{2}</SecondsLeft></Context>",
                    state, function, secondsLeft);
        }

        public void SetFlowParameters(float flow, float percentA, float percentB, float percentC, float percentD)
        {
            lock (sync)
            {
                if (state == StateError)
                    return;
                flowSetpoint = Math.Max(0, flow);
                composition = new float[] { percentA, percentB, percentC, percentD };
                noFlowSeconds = 0;
            }
            SendStatus();
        }

        public void SetFlowRampRate(float flowRampRate)
        {
            lock (sync)
                rampRate = flowRampRate;
        }

        public void SetHighPressureLimit(float highPressureLimit)
        {
            lock (sync)
                this.highPressureLimit = highPressureLimit;
        }

        public void SetVentValvePosition(ServerLibEnum.ISM_VENT_VALVE_STATES position)
        {
            lock (sync)
            {
                if (ventValve != position)
                    ventValveCycles++;
                ventValve = position;
            }
            SendStatus();
        }

        /// <summary>
        /// Primes the lines of solvent A whose flags are set (at the automatic prime flow), each for the duration in
        /// minutes, and, if asked, the seal wash.
        /// </summary>
        public void PrimePump(float duration, sbyte[] solventA, sbyte[] solventB, sbyte[] solventC, sbyte[] solventD, sbyte primeSealWash)
        {
            lock (sync)
            {
                bool lines = Array.Exists(solventA, delegate(sbyte s) { return s != 0; });
                primingSealWash = primeSealWash != 0;
                if (!lines && !primingSealWash)
                    return;
                int count = Math.Max(1, Array.FindAll(solventA, delegate(sbyte s) { return s != 0; }).Length);
                secondsLeft = (int)Math.Ceiling(duration * 60 * count);
                if (lines)
                {
                    state = StateRunning;
                    function = FunctionPrime;
                    flowSetpoint = autoPrimeFlow;
                    flow = autoPrimeFlow;
                    for (int i = 0; i < solventA.Length; i++)
                        if (solventA[i] != 0)
                            ssv[0] = i + 1;
                }
                if (primingSealWash)
                    sealWash = ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES.ISM_SEAL_WASH_PUMP_STATE_PRIMING;
            }
            SendStatus();
        }

        public void SetSealWashPumpState(ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES state)
        {
            lock (sync)
            {
                sealWash = state;
                primingSealWash = false;
            }
            SendStatus();
        }

        /// <summary>This pump has no system leak test.</summary>
        public void SupportsSystemLeakTest(out sbyte supports)
        {
            supports = 0;
        }

        /// <summary>
        /// Compresses the accumulator and then the primary head to the target pressure against the closed end point and
        /// watches the pressure decay; the test runs some seconds and leaves its results.
        /// </summary>
        public void PerformLeakTest(float accTargetPressure, ServerLibEnum.ISM_SOLVENTS solvent, ServerLibEnum.ISM_SOLVENT_SELECTION_VALVE_POSITIONS ssvPosition,
            float primeMinutes, ServerLibEnum.ISM_LEAK_TEST_END_POINTS endPoint, int testRetriesMax)
        {
            lock (sync)
            {
                StopFlow();
                if (ssvPosition != ServerLibEnum.ISM_SOLVENT_SELECTION_VALVE_POSITIONS.ISM_SOLVENT_SELECTION_VALVE_POSITION_NO_CHANGE)
                    ssv[0] = Math.Min((int)ssvPosition, ssvPositions);
                state = StateRunning;
                function = FunctionLeakTest;
                leakTarget = accTargetPressure;
                leakRetries = testRetriesMax;
                leakResults = "";
                secondsLeft = 3;
            }
            SendStatus();
        }

        public void GetLeakTestResults(out string resultsXml)
        {
            lock (sync)
                resultsXml = leakResults;
        }

        public void TellSMToExitDiagnosticMode()
        {
            lock (sync)
                if (state == StateRunning && function != FunctionNone)
                    Idle();
            SendStatus();
        }

        /// <summary>Strokes both plungers through their seal wash for a few seconds.</summary>
        public void RunWashPlungersDiagnostic()
        {
            lock (sync)
            {
                StopFlow();
                state = StateRunning;
                function = FunctionWashPlungers;
                secondsLeft = 3;
            }
            SendStatus();
        }

        public void GetNoFlowShutdownConfiguration(out int timeLimit)
        {
            lock (sync)
                timeLimit = noFlowShutdownMinutes;
        }

        public void SetNoFlowShutdownConfiguration(int timeLimit)
        {
            lock (sync)
                noFlowShutdownMinutes = timeLimit;
        }

        public void GetAutomaticPrimeConfiguration(out float flowRate, out float timePerSolvent)
        {
            lock (sync)
            {
                flowRate = autoPrimeFlow;
                timePerSolvent = autoPrimeMinutes;
            }
        }

        public void SetAutomaticPrimeConfiguration(float flowRate, float timePerSolvent)
        {
            lock (sync)
            {
                autoPrimeFlow = flowRate;
                autoPrimeMinutes = timePerSolvent;
            }
        }

        public void SetGPV(ServerLibEnum.ISM_SOLVENTS valveToOpen)
        {
            lock (sync)
                openGpv = valveToOpen;
            SendStatus();
        }

        public void SetClockTime(uint time)
        {
            lock (sync)
                clock = time;
        }

        public void SetRole(ServerLibEnum.ISM_ROLES role)
        {
            lock (sync)
                this.role = role;
        }

        public void SetSolventSelectionValvePosition(ServerLibEnum.ISM_SOLVENTS valve, int position)
        {
            lock (sync)
            {
                int line = (int)valve;
                if (line < 0 || line > 3 || ssv[line] == notInstalled || position < 1)
                    return;
                ssv[line] = Math.Min(position, ssvPositions);
            }
            SendStatus();
        }

        /// <summary>Moves a plunger a tenth of its stroke (head maintenance, a second); it stops at either end.</summary>
        public void MovePlunger(ServerLibEnum.ISM_PLUNGERS plunger, ServerLibEnum.ISM_PLUNGER_DIRECTIONS direction)
        {
            lock (sync)
            {
                StopFlow();
                state = StateRunning;
                function = FunctionHeadMaintenance;
                secondsLeft = 2;
                float step = direction == ServerLibEnum.ISM_PLUNGER_DIRECTIONS.ISM_PLUNGER_DIRECTION_FORWARD ? 10 : -10;
                functionText = (plunger == ServerLibEnum.ISM_PLUNGERS.ISM_PLUNGER_PRIMARY ? "Primary A" : "Accumulator A") + (step > 0 ? " forward" : " back");
                if (plunger == ServerLibEnum.ISM_PLUNGERS.ISM_PLUNGER_PRIMARY)
                    primaryPlunger = Math.Max(0, Math.Min(100, primaryPlunger + step));
                else
                    accumulatorPlunger = Math.Max(0, Math.Min(100, accumulatorPlunger + step));
            }
            SendStatus();
        }

        public void SetLeakDetectConfig(sbyte enable, int index)
        {
            lock (sync)
                leakEnabled = enable != 0;
            SendStatus();
        }

        public void SetLitersPumped(float liters)
        {
            lock (sync)
                litersPumped = liters;
            SendStatus();
        }

        public void SetLitersPumpedThreshold(float threshold)
        {
            lock (sync)
                litersThreshold = threshold;
            SendStatus();
        }

        /// <summary>The pump's counters, one "Name: value" line each, and its leak sensor's "Name = value" lines.</summary>
        public void GetDiagnosticData(out string resultsXml)
        {
            lock (sync)
                resultsXml = string.Format(CultureInfo.InvariantCulture,
                    "Version: {0}\nSerial Number: {1}\nChecksum: {2:X4}\nRun counter: {3}\nVent valve cycles: {4}\n" +
                    "User liters pumped: {5:F2}\nLiters pumped threshold: {6:F2}\nLifetime liters pumped: {7:F2}\n" +
                    "Number of times flow stopped: {8}\nState = {9}\nEnabled = {10}\nCounts = 0\n",
                    firmwareVersion, serialNumber, Checksum(firmwareVersion), runs, ventValveCycles, litersPumped, litersThreshold,
                    lifetimeLiters, flowStops, NoLeak, leakEnabled ? "Yes" : "No");
        }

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

        /// <summary>Back to the factory state: no flow, default limits and configurations, counters cleared.</summary>
        public void ResetNVRam()
        {
            lock (sync)
            {
                StopFlow();
                Idle();
                rampRate = 0.45f;
                highPressureLimit = 15000;
                noFlowShutdownMinutes = 5;
                autoPrimeFlow = 2;
                autoPrimeMinutes = 1;
                litersPumped = 0;
                litersThreshold = 1000;
                leakEnabled = true;
                ssv[0] = 1;
                sealWash = ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES.ISM_SEAL_WASH_PUMP_STATE_OFF;
                leakResults = "";
            }
            SendStatus();
        }

        /// <summary>Clears an error and leaves whatever runs; the settings stay.</summary>
        public void ResetInstrument()
        {
            lock (sync)
                Idle();
            SendStatus();
        }

        #endregion

        #region state

        void Idle()
        {
            if (function == FunctionPrime)
                StopFlow();
            state = StateIdle;
            function = FunctionNone;
            functionText = "";
            secondsLeft = 0;
            runSeconds = 0;
            if (primingSealWash)
                sealWash = ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES.ISM_SEAL_WASH_PUMP_STATE_OFF;
            primingSealWash = false;
        }

        void StopFlow()
        {
            if (flowSetpoint > 0 || flow > 0)
                flowStops++;
            flowSetpoint = 0;
            flow = 0;
        }

        float Pressure
        {
            get { return ventValve == ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_VENT_POSITION ? flow * 50 : flow * psiPerFlow; }
        }

        /// <summary>The heads' pressure: a leak test holds them at its target (a tight pump), else the flow's.</summary>
        float HeadPressure
        {
            get { return function == FunctionLeakTest ? leakTarget : Pressure; }
        }

        /// <summary>
        /// One second of the pump: the flow ramps toward its set point, the volume pumped grows, a timed function counts
        /// down, an over-pressure stops the pump with an error and a long stop without flow turns the seal wash off.
        /// </summary>
        void Tick()
        {
            lock (sync)
            {
                // A ramp rate of 0 is no ramp; a high pressure limit of 0 is no limit.
                float step = rampRate > 0 ? rampRate : float.MaxValue;
                flow = Math.Abs(flowSetpoint - flow) <= step ? flowSetpoint : flow + Math.Sign(flowSetpoint - flow) * step;
                litersPumped += flow / 60000;
                lifetimeLiters += flow / 60000;
                if (highPressureLimit > 0 && Pressure > highPressureLimit)
                {
                    StopFlow();
                    Idle();
                    state = StateError;
                }
                noFlowSeconds = flow > 0 ? 0 : noFlowSeconds + 1;
                if (noFlowSeconds > noFlowShutdownMinutes * 60 && sealWash == ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES.ISM_SEAL_WASH_PUMP_STATE_ON)
                    sealWash = ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES.ISM_SEAL_WASH_PUMP_STATE_OFF;
                if (secondsLeft > 0)
                    runSeconds++;
                if (secondsLeft > 0 && --secondsLeft == 0)
                {
                    if (function == FunctionLeakTest)
                        leakResults = LeakTestResults();
                    Idle();
                }
            }
            SendStatus();
        }

        /// <summary>
        /// A tight pump holds the target pressure: each head is compressed in one attempt and its pressure decays by the
        /// seal's small leak only. Results are the ICS texts of tResult.
        /// </summary>
        string LeakTestResults()
        {
            float volume = leakTarget / 15000 * strokeVolume / 4;
            return string.Format(CultureInfo.InvariantCulture,
                "<LeakTestResults><TestAttempts>1</TestAttempts>" +
                "<AccCompressResult>Passed compress accumulator</AccCompressResult><AccMonitorResult>Passed monitor accumulator</AccMonitorResult>" +
                "<AccCompressAttempts>1</AccCompressAttempts><AccPressureMax>{0:F0}</AccPressureMax><AccVolumeForCompress>{1:F2}</AccVolumeForCompress>" +
                "<AccPercentOfStrokeForCompress>{2:F1}</AccPercentOfStrokeForCompress><AccLeakRateDuringAccMonitoring>0.10</AccLeakRateDuringAccMonitoring>" +
                "<PriCompressResult>Passed compress primary</PriCompressResult><PriMonitorResult>Passed monitor primary</PriMonitorResult>" +
                "<PriCompressAttempts>1</PriCompressAttempts><PriPressureMax>{0:F0}</PriPressureMax><PriVolumeForCompress>{1:F2}</PriVolumeForCompress>" +
                "<PriPercentOfStrokeForCompress>{2:F1}</PriPercentOfStrokeForCompress><PriLeakRate>0.10</PriLeakRate>" +
                "<TestRetriesMax>{3}</TestRetriesMax></LeakTestResults>",
                leakTarget, volume, volume / strokeVolume * 100, leakRetries);
        }

        _InstrStatus IcsStatus()
        {
            return state == StateError ? _InstrStatus.InstrStatus_Error : _InstrStatus.InstrStatus_Ready;
        }

        static string VentText(ServerLibEnum.ISM_VENT_VALVE_STATES v)
        {
            switch (v)
            {
                case ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_VENT_POSITION: return ValveVent;
                case ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_SYSTEM_POSITION: return ValveSystem;
                case ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_CLOSED_POSITION: return ValveClosed;
                default: return "Unknown";
            }
        }

        string StatusXml()
        {
            bool identifying = Environment.TickCount - visualIdUntil < 0;
            float p = HeadPressure;
            string wash = sealWash == ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES.ISM_SEAL_WASH_PUMP_STATE_PRIMING ? Priming
                : sealWash == ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES.ISM_SEAL_WASH_PUMP_STATE_ON ? On : Off;
            return string.Format(CultureInfo.InvariantCulture,
                "<ISMStatus><State>{0}</State><Function>{1}</Function><FunctionTextID>{34}</FunctionTextID><RunTime>{35:F3}</RunTime><TotalRunTime>{36:F3}</TotalRunTime><IsExclusive>{2}</IsExclusive><LedState>{3}</LedState>" +
                "<Flow>{4:F3}</Flow><TargetFlowRate>{24:F3}</TargetFlowRate><Pressure>{5:F0}</Pressure><PrimaryPressure>{5:F0}</PrimaryPressure><AccumulatorPressure>{5:F0}</AccumulatorPressure>" +
                "<CompositionA>{6:F1}</CompositionA><CompositionB>{7:F1}</CompositionB><CompositionC>{8:F1}</CompositionC><CompositionD>{9:F1}</CompositionD>" +
                "<SolventSelectionValveAPosition>{10}</SolventSelectionValveAPosition><SolventSelectionValveBPosition>{11}</SolventSelectionValveBPosition>" +
                "<SolventSelectionValveCPosition>{12}</SolventSelectionValveCPosition><SolventSelectionValveDPosition>{13}</SolventSelectionValveDPosition>" +
                "<SolventNameA>A{10}</SolventNameA><IsPriming>{14}</IsPriming><SealWashPumpState>{15}</SealWashPumpState>" +
                "<IsSealWashActive>{16}</IsSealWashActive><VentValveState>{17}</VentValveState><DegasserState>On</DegasserState>" +
                "<DegasserPressure>0.60</DegasserPressure><LeakSensorState>{18}</LeakSensorState><LeakSensorConfiguration>{19}</LeakSensorConfiguration>" +
                "<LitersPumped>{20:F3}</LitersPumped><LitersPumpedThreshold>{21:F1}</LitersPumpedThreshold>" +
                "<PrimaryPlungerPosition>{22:F0}</PrimaryPlungerPosition><AccumulatorPlungerPosition>{23:F0}</AccumulatorPlungerPosition>" +
                "<PrimaryPressureTransducerOffset>0.0</PrimaryPressureTransducerOffset><AccumulatorPressureTransducerOffset>0.0</AccumulatorPressureTransducerOffset>" +
                "<VCC>5.00</VCC><VCCGround>0.00</VCCGround><P15VDC>15.00</P15VDC><N15VDC>-15.00</N15VDC><P24VDC>24.00</P24VDC><P24VDCGround>0.00</P24VDCGround>" +
                "<SealWashPumpRate>{25:F2}</SealWashPumpRate><LeakTestTestAttempts>{26}</LeakTestTestAttempts>" +
                "<AccumulatorLeakRate>{27}</AccumulatorLeakRate><PrimaryLeakRate>{27}</PrimaryLeakRate>" +
                "<LeakTestAccPreviousTestAttemptResult>{28}</LeakTestAccPreviousTestAttemptResult>" +
                "<LeakTestPriPreviousTestAttemptResult>{28}</LeakTestPriPreviousTestAttemptResult>" +
                "<CompressionToDecompressionRatio>{29:F2}</CompressionToDecompressionRatio><Compressibility>{30:F1}</Compressibility>" +
                "<PressureRippleMin>{31:F0}</PressureRippleMin><PressureRippleMax>{32:F0}</PressureRippleMax><PressureRippleDelta>{33:F0}</PressureRippleDelta>" +
                "<StatusMessage></StatusMessage></ISMStatus>",
                state, function, exclusiveOwner != null ? "true" : "false",
                identifying ? "Green Flashing" : state == StateError ? "Red" : "Green",
                flow, p, composition[0], composition[1], composition[2], composition[3], ssv[0], ssv[1], ssv[2], ssv[3],
                function == FunctionPrime ? "true" : "false", wash, sealWash != ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES.ISM_SEAL_WASH_PUMP_STATE_OFF ? "true" : "false",
                VentText(ventValve), NoLeak, leakEnabled ? Enabled : Disabled, litersPumped, litersThreshold, primaryPlunger, accumulatorPlunger, flowSetpoint,
                sealWash == ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES.ISM_SEAL_WASH_PUMP_STATE_PRIMING ? 30f : sealWash == ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES.ISM_SEAL_WASH_PUMP_STATE_ON ? 6f : 0f,
                function == FunctionLeakTest ? 1 : 0, function == FunctionLeakTest ? "0.10" : "0.00", function == FunctionLeakTest ? "Test not run" : "",
                // The heads compress the solvent (about 4.6 % per 10000 psi) before delivering; the pressure ripples by 1 %.
                flow > 0 ? 1 + p * 4.6e-6 : 0, p * 4.6e-4, p * 0.99, p * 1.01, p * 0.02, functionText,
                runSeconds / 60f, (runSeconds + secondsLeft) / 60f);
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
            float p, f;
            lock (sync)
            {
                if (id == "")
                    return;
                xml = StatusXml();
                current = IcsStatus().ToString();
                p = HeadPressure;
                f = flow;
            }
            try
            {
                ElveZa.ChannelBuffer b = buffer as ElveZa.ChannelBuffer;
                if (b == null)
                {
                    b = ElveZa.StatusCollator.TheCollator.CreateChannelBuffer(id, false,
                        new string[] { "System Pressure", "Flow Rate" }, new string[] { "SystemPressure", "FlowRate" }, new int[] { 1000, 1000 },
                        new string[] { "psi", "mL/min" });
                    buffer = b;
                }
                b.OnStatusDetail(current, xml);
                b.OnChannelStatusData(new object[] { new float[] { p }, new float[] { f } });
            }
            catch (Exception)
            {
                buffer = null;
            }
        }

        #endregion
    }
}
