// Stand-in for the ELS detector's COM server library (W2424ServerLib; compiled a second time as
// AcquityELSDServerLib for the UPLC family): one evaporative light-scattering detector (lamp, PMT
// gain, nebulizer gas, nebulizer / drift tube / column heaters, rear-panel switches and inputs,
// leak detector), written from the calls the ELSD driver (013/078) makes. It keeps its state and
// answers from it: the configuration XML (packed two ASCII bytes per UTF-16 char, IcsVersion 1.60),
// the status detail XML, the PMT calibration, the test results and the lamp history. Heaters and
// gas pressure move towards their set points once a second; tests run for a few seconds (State
// Running, Function the test's name) and then leave their results. Like the real server it sends
// its status to the instrument server's status collator once it is identified (it runs inside the
// server process, where the driver creates it).
// Set points of -1 mean off (the heaters take 0 or below as off, as the console sends it; the nebulizer's -2 means cooling);
// the heaters' limits are the +/- band the console allows (5 to 25); a gain of 0 means off.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using INSTRUMENTIFCLib;

#if ACQUITY_ELSD
namespace AcquityELSDServerLib
#else
namespace W2424ServerLib
#endif
{
    /// <summary>
    /// The ELS detector's own commands.
    /// </summary>
    public interface IELSDDiagnostics
    {
        void VisualID(int seconds);
        void ResetFlowAndDiagnostics();
        void GetGain(out float gain);
        void SetGain(float gain);
        void GetGasPressure(out float pressure);
        void SetGasPressure(float pressure);
        void GetNebulizerTemperature(out float temperature, out float limit);
        void SetNebulizerTemperature(float temperature, float limit);
        void GetDriftTubeTemperature(out float temperature, out float limit);
        void SetDriftTubeTemperature(float temperature, float limit);
        void GetColumnHeaterTemperature(out float temperature, out float limit);
        void SetColumnHeaterTemperature(float temperature, float limit);
        void SetSwitchState(int switchNumber, sbyte on);
        void GetSwitchState(int switchNumber, out sbyte on);
        void GetInputState(int inputNumber, out sbyte on);
        void SetLamp(sbyte on);
        void SetLampHoursThreshold(float threshold);
        void GetLampHistory(out Array installDates, out Array serialNumbers, out Array hours);
        void ChangeLamp(ref string serialNumber, float month, float day, float year);
        void PerformNoiseTest();
        void GetNoiseTestResults(out string resultsXml);
        void PerformDriftTest();
        void GetDriftTestResults(out string resultsXml);
        void GetPmtCalibration(out float a0, out float a1, out float a2, out float a3, out float a4, out float n, out float f);
        void SetPmtCalibration(float a0, float a1, float a2, float a3, float a4, float n, float f);
        void CalibratePmt();
        void GetPmtCalibrationResults(out string resultsXml);
        void SetSerialNumber(string serialNumber);
        void NormalizeLamp();
        void GetLampNormalizationResults(out string resultsXml);
        void EnableLeakDetector(sbyte enable);
        void CalibrateLeakDetector();
        void GetLeakDetectorCalibrationResults(out string resultsXml);
        void SetLeakDetectConfig(sbyte enable, int index);
        void ResetNvMemory(int parameter);
        void AutoZero();
        void GetAutoZeroOffset(out float offset);
        void CancelAutoZero();
        void ResetInstrument();
        void GetDiagnosticData(out string resultsXml);
        string GetContext();
    }

    /// <summary>
    /// The ELSD server object.
    /// </summary>
    public class ELSDServerClass : IInstrument3, IDetector, IELSDDiagnostics
    {
        /// <summary>The ICS enumeration texts the status carries (the same as the ICS resource file's).</summary>
        public const string StateInitializing = "Initializing", StateIdle = "Idle", StateRunning = "Running", StateError = "Error";
        public const string FunctionNone = "None", LampOff = "Off", LampOn = "On", On = "On", Off = "Off", True = "True", False = "False";
        public const string LeakNone = "No Leak", LeakDisabled = "Disabled", LeakEnabled = "Enabled";
        /// <summary>The functions the tests run as (the console's names of them).</summary>
        public const string FunctionNoiseTest = "Noise Test", FunctionDriftTest = "Drift Test", FunctionPmtCalibration = "PMT Calibration",
            FunctionLampNormalization = "Lamp Normalization", FunctionLeakCalibration = "Calibrate Leak Detector", FunctionAutoZero = "Auto Zero";
        /// <summary>Seconds a test runs (long enough for a console's Stop, which it enables a few seconds after Start).</summary>
        public static int TestSeconds = 12;

        readonly object sync = new object();
        readonly InjectStart injectStart = new InjectStart();
        readonly object sendSync = new object();
        string id = "";
        string exclusiveOwner = null;
        string state = StateIdle;
        string function = FunctionNone;
        int functionSeconds;
        string serialNumber = "";
        string context = "";
        string methodXml = "";
        bool lampOn = true;
        float lampHours, lampHoursThreshold = 2000;
        readonly List<string> lampDates = new List<string>(), lampSerials = new List<string>();
        readonly List<float> lampHistoryHours = new List<float>();
        float gain = 1.0f;
        float gasPressure, gasPressureSetPoint = 3.5f;
        float nebulizerTemp = 25, nebulizerSetPoint = 40, nebulizerLimit = 50;
        float driftTubeTemp = 25, driftTubeSetPoint = 50, driftTubeLimit = 25;
        float columnTemp = 25, columnSetPoint = -1, columnLimit = 25;
        readonly bool[] switches = new bool[3];
        readonly bool[] inputs = new bool[5];
        float[] pmt = { 0, 1, 0, 0, 0, 1, 1 };
        float autoZeroOffset;
        string noiseResults = "", driftResults = "", pmtResults = "", normalizationResults = "", leakResults = "";
        bool leakEnabled = true;
        readonly Random noise = new Random(1);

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
            if (statusTimer == null)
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
            configuration = Pack(ConfigurationXml());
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

        public void Stop(_InstrStopType stopType)
        {
            injectStart.Disarm();
            lock (sync)
            {
                state = StateIdle;
                function = FunctionNone;
            }
            SendStatus();
        }

        public void SetupMethod(string methodXml, sbyte applyInitialConditions, sbyte doNotRunEvents, string methodParametersXml)
        {
            injectStart.Method(methodXml);
            lock (sync)
                this.methodXml = methodXml ?? "";
        }

        public void RetrieveMethod(out string methodXml)
        {
            lock (sync)
                methodXml = this.methodXml;
        }

        public void RunFunctions(string functionsXml)
        {
            throw new NotSupportedException();
        }

        /// <summary>The detector has no run of its own: it is armed for the run time, which starts at once without run-time control.</summary>
        public void EnableRun(sbyte waitForExternalTrigger, float runTime)
        {
            injectStart.Arm(runTime, null);
            if (waitForExternalTrigger == 0)
                injectStart.Start();
        }

        public void TriggerMethod()
        {
            injectStart.Start();
        }

        public void SetSystemComponents(string systemName, string machineName, int count, string[] instruments)
        {
        }

        public void AtMethodConditions(out sbyte atConditions)
        {
            lock (sync)
                atConditions = (sbyte)(state == StateIdle && AtSetPoints() ? 1 : 0);
        }

        public void GetErrorInfo(out int count, out IntPtr errorInfo)
        {
            lock (sync)
                count = state == StateError ? 1 : 0;
            errorInfo = IntPtr.Zero;
        }

        public string PrintMethod(string methodXml, string parametersXml, _InstrPrintType printType)
        {
            return methodXml;
        }

        public void SetProperty(string propertyXml)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IDetector

        void IDetector.SetLamp(bool on)
        {
            SetLamp((sbyte)(on ? 1 : 0));
        }

        public void GetChannels(string methodXml, out int count, out IntPtr channels)
        {
            throw new NotSupportedException();
        }

        public void GetData(uint channel, ref int numberOfBytes, byte[] data)
        {
            throw new NotSupportedException();
        }

        public void SpecifyChannels(int count, ref _InstrChannelEnableRange range)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IELSDDiagnostics

        public void VisualID(int seconds)
        {
        }

        public void ResetFlowAndDiagnostics()
        {
            lock (sync)
                noiseResults = driftResults = pmtResults = normalizationResults = leakResults = "";
        }

        public void GetGain(out float gain)
        {
            lock (sync)
                gain = this.gain;
        }

        public void SetGain(float gain)
        {
            lock (sync)
                this.gain = gain;
            SendStatus();
        }

        public void GetGasPressure(out float pressure)
        {
            lock (sync)
                pressure = gasPressureSetPoint;
        }

        public void SetGasPressure(float pressure)
        {
            lock (sync)
                gasPressureSetPoint = pressure;
            SendStatus();
        }

        public void GetNebulizerTemperature(out float temperature, out float limit)
        {
            lock (sync)
            {
                temperature = nebulizerSetPoint;
                limit = nebulizerLimit;
            }
        }

        public void SetNebulizerTemperature(float temperature, float limit)
        {
            lock (sync)
            {
                nebulizerSetPoint = temperature;
                nebulizerLimit = limit;
            }
            SendStatus();
        }

        public void GetDriftTubeTemperature(out float temperature, out float limit)
        {
            lock (sync)
            {
                temperature = driftTubeSetPoint;
                limit = driftTubeLimit;
            }
        }

        public void SetDriftTubeTemperature(float temperature, float limit)
        {
            lock (sync)
            {
                driftTubeSetPoint = temperature > 0 ? temperature : -1;
                driftTubeLimit = limit;
            }
            SendStatus();
        }

        public void GetColumnHeaterTemperature(out float temperature, out float limit)
        {
            lock (sync)
            {
                temperature = columnSetPoint;
                limit = columnLimit;
            }
        }

        public void SetColumnHeaterTemperature(float temperature, float limit)
        {
            lock (sync)
            {
                columnSetPoint = temperature > 0 ? temperature : -1;
                columnLimit = limit;
            }
            SendStatus();
        }

        /// <summary>Switch 1 is the stop-flow switch, 2 the auxiliary switch.</summary>
        public void SetSwitchState(int switchNumber, sbyte on)
        {
            lock (sync)
                switches[switchNumber] = on != 0;
            SendStatus();
        }

        public void GetSwitchState(int switchNumber, out sbyte on)
        {
            lock (sync)
                on = (sbyte)(switches[switchNumber] ? 1 : 0);
        }

        /// <summary>Inputs 1 chart mark, 2 auto-zero, 3 inject start, 4 lamp: nothing is wired to them.</summary>
        public void GetInputState(int inputNumber, out sbyte on)
        {
            lock (sync)
                on = (sbyte)(inputs[inputNumber] ? 1 : 0);
        }

        public void SetLamp(sbyte on)
        {
            lock (sync)
                lampOn = on != 0;
            SendStatus();
        }

        public void SetLampHoursThreshold(float threshold)
        {
            lock (sync)
                lampHoursThreshold = threshold;
            SendStatus();
        }

        public void GetLampHistory(out Array installDates, out Array serialNumbers, out Array hours)
        {
            lock (sync)
            {
                installDates = lampDates.ToArray();
                serialNumbers = lampSerials.ToArray();
                hours = lampHistoryHours.ToArray();
            }
        }

        /// <summary>
        /// A new lamp: its serial number and date go into the history with the hours the old one ran; the hours start again.
        /// </summary>
        public void ChangeLamp(ref string serialNumber, float month, float day, float year)
        {
            lock (sync)
            {
                lampDates.Add(string.Format(CultureInfo.InvariantCulture, "{0:00}/{1:00}/{2:0000}", month, day, year));
                lampSerials.Add(serialNumber);
                lampHistoryHours.Add(lampHours);
                lampHours = 0;
            }
            SendStatus();
        }

        public void PerformNoiseTest()
        {
            Start(FunctionNoiseTest);
        }

        public void GetNoiseTestResults(out string resultsXml)
        {
            lock (sync)
                resultsXml = noiseResults;
        }

        public void PerformDriftTest()
        {
            Start(FunctionDriftTest);
        }

        public void GetDriftTestResults(out string resultsXml)
        {
            lock (sync)
                resultsXml = driftResults;
        }

        public void GetPmtCalibration(out float a0, out float a1, out float a2, out float a3, out float a4, out float n, out float f)
        {
            lock (sync)
            {
                a0 = pmt[0]; a1 = pmt[1]; a2 = pmt[2]; a3 = pmt[3]; a4 = pmt[4]; n = pmt[5]; f = pmt[6];
            }
        }

        public void SetPmtCalibration(float a0, float a1, float a2, float a3, float a4, float n, float f)
        {
            lock (sync)
                pmt = new float[] { a0, a1, a2, a3, a4, n, f };
        }

        public void CalibratePmt()
        {
            Start(FunctionPmtCalibration);
        }

        public void GetPmtCalibrationResults(out string resultsXml)
        {
            lock (sync)
                resultsXml = pmtResults;
        }

        public void SetSerialNumber(string serialNumber)
        {
            lock (sync)
                this.serialNumber = serialNumber;
        }

        public void NormalizeLamp()
        {
            Start(FunctionLampNormalization);
        }

        public void GetLampNormalizationResults(out string resultsXml)
        {
            lock (sync)
                resultsXml = normalizationResults;
        }

        public void EnableLeakDetector(sbyte enable)
        {
            lock (sync)
                leakEnabled = enable != 0;
            SendStatus();
        }

        public void CalibrateLeakDetector()
        {
            Start(FunctionLeakCalibration);
        }

        public void GetLeakDetectorCalibrationResults(out string resultsXml)
        {
            lock (sync)
                resultsXml = leakResults;
        }

        public void SetLeakDetectConfig(sbyte enable, int index)
        {
            EnableLeakDetector(enable);
        }

        /// <summary>
        /// Resets a region of the non-volatile memory (0 all, 1 lamp lifetime, 2 lamp history, 3 PMT history,
        /// 4 gas pressure transducer history, 5 configuration, 6 acquisition parameters, 7 methods).
        /// </summary>
        public void ResetNvMemory(int parameter)
        {
            if (parameter < 0 || parameter > 7)
                throw new ArgumentOutOfRangeException("parameter");
            lock (sync)
            {
                bool all = parameter == 0;
                if (all || parameter == 1)
                    lampHours = 0;
                if (all || parameter == 2)
                {
                    lampDates.Clear();
                    lampSerials.Clear();
                    lampHistoryHours.Clear();
                }
                if (all || parameter == 3)
                    pmt = new float[] { 0, 1, 0, 0, 0, 1, 1 };
                if (all || parameter == 6)
                {
                    gain = 1.0f;
                    gasPressureSetPoint = 3.5f;
                    nebulizerSetPoint = 40; nebulizerLimit = 50;
                    driftTubeSetPoint = 50; driftTubeLimit = 25;
                    columnSetPoint = -1; columnLimit = 25;
                }
                if (all || parameter == 7)
                    methodXml = "";
            }
            SendStatus();
        }

        /// <summary>
        /// Takes the present signal as the zero.
        /// </summary>
        public void AutoZero()
        {
            lock (sync)
                autoZeroOffset += Signal();
            SendStatus();
        }

        public void GetAutoZeroOffset(out float offset)
        {
            lock (sync)
                offset = autoZeroOffset;
        }

        public void CancelAutoZero()
        {
            lock (sync)
                autoZeroOffset = 0;
            SendStatus();
        }

        public void ResetInstrument()
        {
            lock (sync)
            {
                state = StateIdle;
                function = FunctionNone;
                functionSeconds = 0;
                exclusiveOwner = null;
            }
            SendStatus();
        }

        public void GetDiagnosticData(out string resultsXml)
        {
            lock (sync)
                resultsXml = string.Format(CultureInfo.InvariantCulture,
                    "<DiagnosticData><LampOn>{0}</LampOn><LampHours>{1:F1}</LampHours><Gain>{2:F3}</Gain><GasPressure>{3:F3}</GasPressure><AutoZeroOffset>{4:F3}</AutoZeroOffset></DiagnosticData>",
                    lampOn ? "true" : "false", lampHours, gain, gasPressure, autoZeroOffset);
        }

        public string GetContext()
        {
            lock (sync)
                return context;
        }

        #endregion

        #region State

        _InstrStatus IcsStatus()
        {
            return state == StateError ? _InstrStatus.InstrStatus_Error : _InstrStatus.InstrStatus_Ready;
        }

        /// <summary>
        /// Starts a test; it ends after TestSeconds and leaves its results.
        /// </summary>
        void Start(string test)
        {
            lock (sync)
            {
                if (state == StateRunning)
                    throw new InvalidOperationException("A function is running: " + function);
                state = StateRunning;
                function = test;
                functionSeconds = TestSeconds;
                context = test;
            }
            SendStatus();
        }

        void Finish()
        {
            float signal = Signal();
            switch (function)
            {
                case FunctionNoiseTest:
                case FunctionDriftTest:
                    float rms = lampOn ? 0.02f * Math.Max(gain, 1) : 0, drift = lampOn ? 0.05f : 0;
                    string results = string.Format(CultureInfo.InvariantCulture,
                        "<{0}><Drift>{1:F3}</Drift><RmsNoise>{2:F4}</RmsNoise><PeakNoise>{3:F4}</PeakNoise><SegDrift>{4:F3}</SegDrift><SegRmsNoise>{5:F4}</SegRmsNoise><SegPeakNoise>{6:F4}</SegPeakNoise><SNR>{7:F1}</SNR></{0}>",
                        function == FunctionNoiseTest ? "NoiseTestResults" : "DriftTestResults",
                        drift, rms, rms * 5, drift / 10, rms / 2, rms * 2.5f, rms > 0 ? signal / rms : 0);
                    if (function == FunctionNoiseTest)
                        noiseResults = results;
                    else
                        driftResults = results;
                    break;
                case FunctionPmtCalibration:
                    // The fit of the PMT response needs light on the tube.
                    bool passed = lampOn && gain > 0;
                    if (passed)
                        pmt = new float[] { 0.01f, 1.02f, -0.003f, 0.0001f, 0, 1.0f, gain };
                    pmtResults = string.Format(CultureInfo.InvariantCulture,
                        "<PmtCalibrationResults><Result>{0}</Result><Alpha>{1:F4}</Alpha><Beta>{2:F4}</Beta><Gamma>{3:F4}</Gamma><Theta>{4:F4}</Theta><Phi>{5:F4}</Phi><OutputCorrelationCoefficient>{6:F4}</OutputCorrelationCoefficient><InputCorrelationCoefficient>{7:F4}</InputCorrelationCoefficient></PmtCalibrationResults>",
                        passed ? "true" : "false", pmt[0], pmt[1], pmt[2], pmt[3], pmt[5], passed ? 0.9991f : 0, passed ? 0.9987f : 0);
                    break;
                case FunctionLampNormalization:
                    normalizationResults = string.Format(CultureInfo.InvariantCulture,
                        "<LampNormalizationResults><Result>{0}</Result><RaylieghFactor>{1:F3}</RaylieghFactor></LampNormalizationResults>",
                        lampOn ? "true" : "false", lampOn ? 1.0f / (1.0f + lampHours / 10000.0f) : 0);
                    break;
                case FunctionLeakCalibration:
                    leakResults = string.Format(CultureInfo.InvariantCulture,
                        "<LeakDetectorCalibrationResults><ELSDLeakDetPassed>{0}</ELSDLeakDetPassed><ELSDLeakDetectCalValue>{1:F2}</ELSDLeakDetectCalValue></LeakDetectorCalibrationResults>",
                        leakEnabled ? True : False, leakEnabled ? 2.5f : 0);
                    break;
            }
            state = StateIdle;
            function = FunctionNone;
        }

        bool AtSetPoints()
        {
            return Near(nebulizerTemp, nebulizerSetPoint) && Near(driftTubeTemp, driftTubeSetPoint) && Near(columnTemp, columnSetPoint)
                && Math.Abs(gasPressure - Math.Max(gasPressureSetPoint, 0)) < 0.05f;
        }

        static bool Near(float actual, float setPoint)
        {
            return setPoint < 0 || Math.Abs(actual - setPoint) < 0.5f;
        }

        /// <summary>
        /// The scattered light the PMT sees (LSU): with the lamp on, gas flowing and the drift tube warm.
        /// </summary>
        float Signal()
        {
            if (!lampOn || gain <= 0)
                return 0;
            float light = gasPressure > 0.5f ? 1.0f + 0.05f * (float)noise.NextDouble() : 0.2f;
            return light * gain * (driftTubeTemp > 30 ? 1.0f : 1.5f) - autoZeroOffset;
        }

        /// <summary>
        /// One second: the heaters and the gas move towards their set points (off: towards the room), the lamp
        /// counts hours, a running test counts down.
        /// </summary>
        void Tick()
        {
            lock (sync)
            {
                nebulizerTemp = Approach(nebulizerTemp, nebulizerSetPoint < 0 ? (nebulizerSetPoint <= -2 ? 15 : 25) : nebulizerSetPoint);
                driftTubeTemp = Approach(driftTubeTemp, driftTubeSetPoint < 0 ? 25 : driftTubeSetPoint);
                columnTemp = Approach(columnTemp, columnSetPoint < 0 ? 25 : columnSetPoint);
                gasPressure = Approach(gasPressure, Math.Max(gasPressureSetPoint, 0));
                if (lampOn)
                    lampHours += 1.0f / 3600;
                if (state == StateRunning && --functionSeconds <= 0)
                    Finish();
            }
            SendStatus();
        }

        static float Approach(float value, float target)
        {
            float step = (target - value) / 2;
            return Math.Abs(step) < 0.05f ? target : value + step;
        }

        static string SetPoint(float value, string format)
        {
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        string StatusXml()
        {
            string inv(float v, string f) => v.ToString(f, CultureInfo.InvariantCulture);
            StringBuilder sb = new StringBuilder("<ELSDStatus>");
            Element(sb, "State", state);
            Element(sb, "Function", function);
            Element(sb, "FunctionTextID", function);
            // The running test's seconds so far and in all (0 when none runs).
            Element(sb, "RunTime", (state == StateRunning ? TestSeconds - functionSeconds : 0).ToString(CultureInfo.InvariantCulture));
            Element(sb, "TotalRunTime", (state == StateRunning ? TestSeconds : 0).ToString(CultureInfo.InvariantCulture));
            Element(sb, "IsExclusive", exclusiveOwner != null ? "true" : "false");
            Element(sb, "Lamp", lampOn ? LampOn : LampOff);
            Element(sb, "LedState", state == StateError ? "Red" : state == StateRunning ? "Green Flashing" : "Green");
            sb.Append("<LedAlarm><Text></Text><Type></Type><TypeValue>0</TypeValue></LedAlarm>");
            Element(sb, "LampHours", inv(lampHours, "F1"));
            Element(sb, "LampHoursThreshold", inv(lampHoursThreshold, "F1"));
            Element(sb, "CurrentSignal", inv(Signal(), "F3"));
            Element(sb, "SampleEnergy", inv(lampOn ? 1000 * gain : 0, "F0"));
            Element(sb, "Gain", inv(gain, "F3"));
            Element(sb, "GasPressure", inv(gasPressure, "F3"));
            Element(sb, "GasPressureSetPoint", SetPoint(gasPressureSetPoint, "F3"));
            Element(sb, "NebulizerActualTemperature", inv(nebulizerTemp, "F1"));
            Element(sb, "NebulizerSetPointTemperature", SetPoint(nebulizerSetPoint, "F1"));
            Element(sb, "DriftTubeActualTemperature", inv(driftTubeTemp, "F1"));
            Element(sb, "DriftTubeSetPointTemperature", SetPoint(driftTubeSetPoint, "F1"));
            Element(sb, "ColumnHeaterActualTemperature", inv(columnTemp, "F1"));
            Element(sb, "ColumnHeaterSetPointTemperature", SetPoint(columnSetPoint, "F1"));
            Element(sb, "SignalFilterDelay", "0");
            Element(sb, "LeakDetectorState", LeakNone);
            Element(sb, "LeakDetectorConfig", leakEnabled ? LeakEnabled : LeakDisabled);
            Element(sb, "StopFlowSwitchState", switches[1] ? On : Off);
            Element(sb, "SwitchState", switches[2] ? On : Off);
            Element(sb, "ChartMarkInputState", inputs[1] ? On : Off);
            Element(sb, "AutoZeroInputState", inputs[2] ? On : Off);
            Element(sb, "RemoteInputState", inputs[3] ? On : Off);
            Element(sb, "LampInputState", inputs[4] ? On : Off);
            sb.Append("</ELSDStatus>");
            return sb.ToString();
        }

        string ConfigurationXml()
        {
            StringBuilder sb = new StringBuilder("<ELSDConfiguration>");
            lock (sync)
            {
                Element(sb, "IcsVersion", "1.60");
                Element(sb, "SerialNumber", serialNumber);
                Element(sb, "FirmwareVersion", "1.60");
                Element(sb, "Checksum", "0x5A3C");
                Element(sb, "InstrumentType", "InstrumentType_1");
                Element(sb, "ColumnHeaterPresent", "true");
            }
            sb.Append("</ELSDConfiguration>");
            return sb.ToString();
        }

        static void Element(StringBuilder sb, string name, string value)
        {
            sb.Append('<').Append(name).Append('>').Append(System.Security.SecurityElement.Escape(value ?? "")).Append("</").Append(name).Append('>');
        }

        /// <summary>
        /// Packs ASCII text two bytes per UTF-16 char (an odd length is padded with a space).
        /// </summary>
        static string Pack(string xml)
        {
            if (xml.Length % 2 != 0)
                xml += " ";
            return Encoding.Unicode.GetString(Encoding.ASCII.GetBytes(xml));
        }

        /// <summary>
        /// Sends the status detail and the channels to the status collator's buffer for this instrument.
        /// </summary>
        void SendStatus()
        {
            // One status at a time: a status taken before a command is delivered before the command's own, never after it.
            lock (sendSync)
                SendStatusInOrder();
        }

        void SendStatusInOrder()
        {
            string xml, current;
            object[] channels;
            lock (sync)
            {
                if (id == "")
                    return;
                xml = StatusXml();
                current = IcsStatus().ToString();
                // One array of readings per channel, in the buffer's channel order.
                channels = new object[] { new float[] { Signal() }, new float[] { gasPressure }, new float[] { nebulizerTemp },
                    new float[] { driftTubeTemp }, new float[] { columnTemp } };
            }
            try
            {
                ElveZa.ChannelBuffer b = buffer as ElveZa.ChannelBuffer;
                if (b == null)
                {
                    b = ElveZa.StatusCollator.TheCollator.CreateChannelBuffer(id, false,
                        new string[] { "Signal", "Gas Pressure", "Nebulizer", "Drift Tube", "Column Heater" },
                        new string[] { "Signal", "GasPressure", "Nebulizer", "DriftTube", "ColumnHeater" },
                        new int[] { 1000, 1000, 1000, 1000, 1000 }, new string[] { "LSU", "psi", "C", "C", "C" });
                    buffer = b;
                }
                b.OnStatusDetail(current, xml);
                b.OnChannelStatusData(channels);
            }
            catch (Exception)
            {
                buffer = null;
            }
        }

        #endregion
    }
}
