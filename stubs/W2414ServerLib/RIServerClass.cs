// Stand-in for the RI detector's COM server library (W2414ServerLib; compiled as AcquityRIServerLib too,
// with ACQUITY_RI defined), written from the calls the RI drivers (083, 086) make. It keeps the state of
// one refractive index detector (signal and autozero offset, polarity, purge and recycle valves, rear panel switch, flow cell
// and external column temperatures, lamp optics pot, leak detector) and answers from it: the configuration
// XML (packed two ASCII bytes per UTF-16 char, IcsVersion 1.60), the status detail XML and the results of
// its tests. Once identified it sends its status and signal to the instrument server's status collator
// each second, as the real server does (it runs inside the server process, where the driver creates it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Threading;
using INSTRUMENTIFCLib;

#if ACQUITY_RI
namespace AcquityRIServerLib
#else
namespace W2414ServerLib
#endif
{
    /// <summary>
    /// The RI detector's own commands.
    /// </summary>
    public interface IRIDiagnostics
    {
        void Autozero();
        void CancelAutoZero();
        void SetSwitchState(sbyte on);
        void SetSerialNumber(string serialNumber);
        void VisualID(int seconds);
        string GetContext();
        void SetClockTime(uint time);
        void EnableLeakDetector(sbyte enable);
        void SetLeakDetectConfig(sbyte enable, int index);
        void ResetInstrument();
        void ResetNVRam();
        void GetDiagnosticData(out string resultsXml);
        void GetDriftTestResults(out string resultsXml);
        void GetNoiseTestResults(out string resultsXml);
        void GetOptimizeLampResults(out string resultsXml);
        void GetScanData(out Array wavelength, out Array absorbance);
        void PerformNoiseTest();
        void PerformDriftTest();
        void OptimizeLamp();
        void GetOptimizeLampParameters(out int lampType, out float energy);
        void GetLampOpticsAdjustPotPosition(out float potPosition);
        void SetLampOpticsAdjustPotPosition(float potPosition);
        void SetFlowCellTemp(sbyte on, float temp);
#if !ACQUITY_RI
        void SetExtColumnTemp(sbyte on, float temp);
#endif
        void SetPolarity(sbyte positive);
        void SetPurgeValve(sbyte on);
        void SetRecycleValve(sbyte on);
        void StartPurge(float duration);
        void StopPurge();
    }

#if ACQUITY_RI
    /// <summary>The coclass interface the RI driver holds the server by.</summary>
    public interface RIServer : IInstrument3, IDetector, IRIDiagnostics
    {
    }

    public class RIServerClass : RIServer
#else
    public class RIServerClass : IInstrument3, IDetector, IRIDiagnostics
#endif
    {
        /// <summary>The ICS enumeration texts the status carries (the same as the ICS resource file's).</summary>
        public const string StateInitializing = "Initializing", StateIdle = "Idle", StateRunning = "Running", StateError = "Error";
        public const string FunctionNone = "None", FunctionOptimizeLamp = "Optimize Lamp", FunctionNoiseDrift = "Noise and Drift", FunctionPurge = "Purge", FunctionRun = "Run";
        /// <summary>How long the noise, drift and optimize lamp tests run.</summary>
        public static readonly TimeSpan TestTime = TimeSpan.FromSeconds(3);
        public const string Positive = "Positive", Negative = "Negative";
        public const string PurgeClosed = "Closed", PurgeOpen = "Open";
        public const string RecycleWaste = "Waste", RecycleOn = "Recycle";
        public const string LeakNone = "No Leak", LeakDisabled = "Disabled", LeakEnabled = "Enabled";
        public const string HeaterNotPresent = "Not Present", HeaterPresent = "Present";
        public const float MinFlowCellTemp = 30f, MaxFlowCellTemp = 55f, MinColumnTemp = 30f, MaxColumnTemp = 150f;
        const float ambient = 25f;

        readonly object sync = new object();
        readonly InjectStart injectStart = new InjectStart();
        readonly object sendSync = new object();
        readonly Random noise = new Random(2414);
        string id = "";
        string exclusiveOwner;
        string serialNumber = "";
        string state = StateIdle;
        string function = FunctionNone;
        bool positive = true, purgeValve, recycleValve, leakDetector = true, led = true, switch1;
        bool flowCellOn, extColumnOn;
        float flowCellSet = MinFlowCellTemp, flowCellTemp = ambient, extColumnSet = MinColumnTemp, extColumnTemp = ambient;
        float raw = 1250f, offset, previousOffset, potPosition = 50f, energy = 0.82f;
        DateTime purgeEnd, testEnd, functionStart;
        float functionMinutes;
        bool noisePending, driftPending;
        uint clock;
        string noiseResults = "", driftResults = "", lampResults = "";
        string methodXml = "";
        object buffer;
        Timer statusTimer;
        string[] systemComponents = new string[0];
        float runMinutes;
        DateTime runStart;
        readonly List<float> runData = new List<float>();
        _InstrChannelEnableRange dataRange;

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
                statusTimer = new Timer(delegate { lock (sync) Tick(); SendStatus(); }, null, 0, 1000);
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
                Tick();
                status = state == StateError ? _InstrStatus.InstrStatus_Error : _InstrStatus.InstrStatus_Ready;
                activity = (sbyte)(state == StateRunning ? 1 : 0);
                statusXml = StatusXml();
            }
        }

        /// <summary>Stops whatever runs (a purge ends with the purge valve closed).</summary>
        public void Stop(_InstrStopType stopType)
        {
            injectStart.Disarm();
            lock (sync)
                EndRun();
            SendStatus();
        }

        public void SetupMethod(string methodXml, sbyte applyInitialConditions, sbyte doNotRunEvents, string methodParametersXml)
        {
            injectStart.Method(methodXml);
            lock (sync)
                this.methodXml = methodXml;
        }

        public void RetrieveMethod(out string methodXml)
        {
            lock (sync)
                methodXml = this.methodXml;
        }

        public void RunFunctions(string functionsXml)
        {
        }

        public void SetProperty(string propertyXml)
        {
        }

        public void SetLamp(bool on)
        {
            lock (sync)
                led = on;
        }

        /// <summary>
        /// Arms a run of the given length (minutes); with an external trigger the detector waits for TriggerMethod.
        /// </summary>
        public void EnableRun(sbyte waitForExternalTrigger, float runTime)
        {
            lock (sync)
            {
                runMinutes = runTime;
                function = FunctionRun;
                if (waitForExternalTrigger == 0)
                    StartRun();
                else
                    injectStart.Arm(runTime, delegate (float minutes) { lock (sync) { runMinutes = minutes; StartRun(); } SendStatus(); });
            }
            SendStatus();
        }

        public void TriggerMethod()
        {
            lock (sync)
                if (!injectStart.Start())
                    StartRun();
            SendStatus();
        }

        public void GetStatus(out _InstrStatus status, out sbyte isExclusive)
        {
            lock (sync)
            {
                status = injectStart.Status(state == StateError ? _InstrStatus.InstrStatus_Error : _InstrStatus.InstrStatus_Ready);
                isExclusive = (sbyte)(exclusiveOwner != null ? 1 : 0);
            }
        }

        public void SetSystemComponents(string systemName, string machineName, int count, string[] instruments)
        {
            lock (sync)
                systemComponents = instruments ?? new string[0];
        }

        /// <summary>At method conditions: no purge runs and the flow cell heater is off or within 0.5 degC of its set point.</summary>
        public void AtMethodConditions(out sbyte atConditions)
        {
            lock (sync)
                atConditions = (sbyte)(function != FunctionPurge && (!flowCellOn || Math.Abs(flowCellSet - flowCellTemp) <= 0.5f) ? 1 : 0);
        }

        /// <summary>The detector keeps no error list: none is reported.</summary>
        public void GetErrorInfo(out int count, out IntPtr errorInfo)
        {
            count = 0;
            errorInfo = IntPtr.Zero;
        }

        /// <summary>The method's detector settings (as XML or as text lines).</summary>
        public string PrintMethod(string methodXml, string parametersXml, _InstrPrintType printType)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(methodXml);
            if (printType == _InstrPrintType.InstrPrint_xml)
                return doc.OuterXml;
            StringBuilder sb = new StringBuilder();
            foreach (XmlNode n in doc.DocumentElement.ChildNodes)
                if (n is XmlElement)
                    sb.Append(n.Name).Append(": ").Append(n.InnerText).Append(printType == _InstrPrintType.InstrPrint_html ? "<br/>" : "\r\n");
            return sb.ToString();
        }

        #endregion

        #region IDetector

        /// <summary>One data channel: the RI signal.</summary>
        public void GetChannels(string methodXml, out int count, out IntPtr channels)
        {
            count = 1;
            channels = IntPtr.Zero;
        }

        /// <summary>The RI signal sampled during the run (one float per second).</summary>
        public void GetData(uint channel, ref int numberOfBytes, byte[] data)
        {
            lock (sync)
            {
                float[] samples = runData.ToArray();
                int n = Math.Min(Math.Min(numberOfBytes, data.Length), samples.Length * 4);
                Buffer.BlockCopy(samples, 0, data, 0, n);
                numberOfBytes = n;
            }
        }

        public void SpecifyChannels(int count, ref _InstrChannelEnableRange range)
        {
            lock (sync)
                dataRange = range;
        }

        #endregion

        #region IRIDiagnostics

        /// <summary>The signal the detector shows from now on reads zero.</summary>
        public void Autozero()
        {
            lock (sync)
            {
                previousOffset = offset;
                offset = raw;
            }
            SendStatus();
        }

        /// <summary>Goes back to the offset in force before the last autozero.</summary>
        public void CancelAutoZero()
        {
            lock (sync)
                offset = previousOffset;
            SendStatus();
        }

        /// <summary>The rear panel's contact closure output (switch 1).</summary>
        public void SetSwitchState(sbyte on) { lock (sync) switch1 = on != 0; SendStatus(); }
        public void SetSerialNumber(string serialNumber) { lock (sync) this.serialNumber = serialNumber ?? ""; }
        public void VisualID(int seconds) { }
        public void SetClockTime(uint time) { lock (sync) clock = time; }
        public void EnableLeakDetector(sbyte enable) { lock (sync) leakDetector = enable != 0; SendStatus(); }
        public void SetLeakDetectConfig(sbyte enable, int index) { EnableLeakDetector(enable); }

        public string GetContext()
        {
            lock (sync)
                return string.Format("<Context><ID>{0}</ID><State>{1}</State><Function>{2}</Function></Context>", Escape(id), state, function);
        }

        public void ResetInstrument()
        {
            lock (sync)
            {
                EndRun();
                state = StateIdle;
            }
            SendStatus();
        }

        /// <summary>Back to the factory settings (offset, polarity, valves, temperatures, lamp optics).</summary>
        public void ResetNVRam()
        {
            lock (sync)
            {
                EndRun();
                offset = previousOffset = 0;
                positive = true;
                purgeValve = recycleValve = flowCellOn = extColumnOn = false;
                potPosition = 50f;
                leakDetector = true;
            }
            SendStatus();
        }

        public void GetDiagnosticData(out string resultsXml)
        {
            lock (sync)
                resultsXml = string.Format(CultureInfo.InvariantCulture,
                    "<DiagnosticData><RawSignal>{0:F2}</RawSignal><AutoZeroOffset>{1:F2}</AutoZeroOffset><PreviousOffset>{2:F2}</PreviousOffset>" +
                    "<LampCurrent>{3:F3}</LampCurrent><FlowCellTemperature>{4:F1}</FlowCellTemperature><ExtColumnTemperature>{5:F1}</ExtColumnTemperature>" +
                    "<ClockTime>{6}</ClockTime></DiagnosticData>",
                    raw, offset, previousOffset, energy, flowCellTemp, extColumnTemp, clock);
        }

        /// <summary>Runs the noise test (the noise and drift function); its result is the signal's peak-to-peak noise over 60 samples.</summary>
        public void PerformNoiseTest()
        {
            lock (sync)
            {
                noisePending = true;
                StartTest(FunctionNoiseDrift);
            }
            SendStatus();
        }

        /// <summary>Runs the drift test (the noise and drift function); its result is the drift per hour as the flow cell approaches its set point.</summary>
        public void PerformDriftTest()
        {
            lock (sync)
            {
                driftPending = true;
                StartTest(FunctionNoiseDrift);
            }
            SendStatus();
        }

        void StartTest(string testFunction)
        {
            StartFunction(testFunction, (float)TestTime.TotalMinutes);
            testEnd = DateTime.Now + TestTime;
        }

        /// <summary>The detector runs the function for the given minutes (the status's RunTime and TotalRunTime).</summary>
        void StartFunction(string newFunction, float minutes)
        {
            state = StateRunning;
            function = newFunction;
            functionStart = DateTime.Now;
            functionMinutes = minutes;
        }

        void NoiseResults()
        {
            float min = float.MaxValue, max = float.MinValue;
            for (int i = 0; i < 60; i++)
            {
                float s = Sample();
                min = Math.Min(min, s);
                max = Math.Max(max, s);
            }
            noiseResults = string.Format(CultureInfo.InvariantCulture,
                "<NoiseTestResults><Noise>{0:F3}</Noise><TestFinished>true</TestFinished></NoiseTestResults>", max - min);
        }

        void DriftResults()
        {
            float target = flowCellOn ? flowCellSet : ambient;
            float drift = (target - flowCellTemp) * 0.5f;
            driftResults = string.Format(CultureInfo.InvariantCulture,
                "<DriftTestResults><Drift>{0:F3}</Drift><TestFinished>true</TestFinished></DriftTestResults>", drift * 60f);
        }

        public void GetNoiseTestResults(out string resultsXml) { lock (sync) resultsXml = noiseResults; }
        public void GetDriftTestResults(out string resultsXml) { lock (sync) resultsXml = driftResults; }
        public void GetOptimizeLampResults(out string resultsXml) { lock (sync) resultsXml = lampResults; }

        /// <summary>Runs the optimize lamp function: it balances the two diodes (pot to the middle), which brings the lamp energy up.</summary>
        public void OptimizeLamp()
        {
            lock (sync)
                StartTest(FunctionOptimizeLamp);
            SendStatus();
        }

        void OptimizeLampResults()
        {
            potPosition = 50f;
            energy = 0.95f;
            lampResults = string.Format(CultureInfo.InvariantCulture,
                "<OptimizeLampResult><TestFinished>true</TestFinished><Gain>{0}</Gain><A>{1}</A><B>{2}</B><Current>{3:F1}</Current></OptimizeLampResult>",
                1, DiodeA(), DiodeB(), LampCurrent());
        }

        /// <summary>The diodes' counts: the lamp energy split by the optics pot (balanced at 50 %).</summary>
        int DiodeA() { return (int)(energy * 10000f * (1f + (potPosition - 50f) / 100f)); }
        int DiodeB() { return (int)(energy * 10000f * (1f - (potPosition - 50f) / 100f)); }
        float LampCurrent() { return energy * 100f; }

        public void GetOptimizeLampParameters(out int lampType, out float energy)
        {
            lock (sync)
            {
                lampType = 1;
                energy = this.energy;
            }
        }

        public void GetLampOpticsAdjustPotPosition(out float potPosition) { lock (sync) potPosition = this.potPosition; }

        /// <summary>0..100 %; the lamp energy falls off away from the middle.</summary>
        public void SetLampOpticsAdjustPotPosition(float potPosition)
        {
            if (potPosition < 0 || potPosition > 100)
                throw new ArgumentOutOfRangeException("potPosition");
            lock (sync)
            {
                this.potPosition = potPosition;
                energy = 0.95f - Math.Abs(potPosition - 50f) / 100f;
            }
        }

        public void GetScanData(out Array wavelength, out Array absorbance)
        {
            float[] w = new float[60], s = new float[60];
            lock (sync)
                for (int i = 0; i < w.Length; i++)
                {
                    w[i] = i;
                    s[i] = Sample();
                }
            wavelength = w;
            absorbance = s;
        }

        /// <summary>Flow cell heater on at the set point (30..55 degC) or off.</summary>
        public void SetFlowCellTemp(sbyte on, float temp)
        {
            if (on != 0 && (temp < MinFlowCellTemp || temp > MaxFlowCellTemp))
                throw new ArgumentOutOfRangeException("temp");
            lock (sync)
            {
                flowCellOn = on != 0;
                if (flowCellOn)
                    flowCellSet = temp;
            }
            SendStatus();
        }

#if !ACQUITY_RI
        /// <summary>External column heater on at the set point (30..150 degC) or off.</summary>
        public void SetExtColumnTemp(sbyte on, float temp)
        {
            if (on != 0 && (temp < MinColumnTemp || temp > MaxColumnTemp))
                throw new ArgumentOutOfRangeException("temp");
            lock (sync)
            {
                extColumnOn = on != 0;
                if (extColumnOn)
                    extColumnSet = temp;
            }
            SendStatus();
        }
#endif

        public void SetPolarity(sbyte positive) { lock (sync) this.positive = positive != 0; SendStatus(); }
        public void SetPurgeValve(sbyte on) { lock (sync) purgeValve = on != 0; SendStatus(); }
        public void SetRecycleValve(sbyte on) { lock (sync) recycleValve = on != 0; SendStatus(); }

        /// <summary>Opens the purge valve for the given minutes; the detector runs the purge function meanwhile.</summary>
        public void StartPurge(float duration)
        {
            if (duration <= 0)
                throw new ArgumentOutOfRangeException("duration");
            lock (sync)
            {
                purgeValve = true;
                StartFunction(FunctionPurge, duration);
                purgeEnd = DateTime.Now.AddMinutes(duration);
            }
            SendStatus();
        }

        public void StopPurge()
        {
            lock (sync)
                if (function == FunctionPurge)
                    EndRun();
            SendStatus();
        }

        #endregion

        #region state, status and configuration

        void StartRun()
        {
            StartFunction(FunctionRun, runMinutes);
            runStart = DateTime.Now;
            runData.Clear();
        }

        void EndRun()
        {
            if (function == FunctionPurge)
                purgeValve = false;
            state = StateIdle;
            function = FunctionNone;
        }

        /// <summary>One second of the detector: temperatures move to their set points, a purge times out.</summary>
        void Tick()
        {
            flowCellTemp = Approach(flowCellTemp, flowCellOn ? flowCellSet : ambient);
            extColumnTemp = Approach(extColumnTemp, extColumnOn ? extColumnSet : ambient);
            raw = 1250f + (flowCellTemp - ambient) * 2f + (float)(noise.NextDouble() - 0.5) * 0.05f;
            if (function == FunctionPurge && DateTime.Now >= purgeEnd)
                EndRun();
            if ((function == FunctionNoiseDrift || function == FunctionOptimizeLamp) && DateTime.Now >= testEnd)
            {
                if (function == FunctionOptimizeLamp)
                    OptimizeLampResults();
                if (noisePending)
                    NoiseResults();
                if (driftPending)
                    DriftResults();
                noisePending = driftPending = false;
                EndRun();
            }
            if (function == FunctionRun && state == StateRunning)
            {
                runData.Add(Signal());
                if ((DateTime.Now - runStart).TotalMinutes >= runMinutes)
                    EndRun();
            }
        }

        static float Approach(float value, float target)
        {
            float step = 2.5f;
            return Math.Abs(target - value) <= step ? target : value + Math.Sign(target - value) * step;
        }

        float Sample()
        {
            return raw + (float)(noise.NextDouble() - 0.5) * 0.05f - offset;
        }

        /// <summary>The signal in RIU, signed by the polarity.</summary>
        float Signal()
        {
            return (positive ? 1 : -1) * (raw - offset);
        }

        string StatusXml()
        {
            StringBuilder sb = new StringBuilder("<RIStatus>");
            Element(sb, "State", state);
            Element(sb, "Function", function);
            Element(sb, "FunctionTextID", function == FunctionNone ? "Not Active" : function);
            Element(sb, "RunTime", (state == StateRunning ? (DateTime.Now - functionStart).TotalMinutes : 0).ToString("F3", CultureInfo.InvariantCulture));
            Element(sb, "TotalRunTime", (state == StateRunning ? functionMinutes : 0).ToString("F3", CultureInfo.InvariantCulture));
            Element(sb, "IsExclusive", exclusiveOwner != null ? "true" : "false");
            Element(sb, "LedState", led ? "On" : "Off");
            Element(sb, "RIUSignal", Signal().ToString("F3", CultureInfo.InvariantCulture));
            Element(sb, "AutoZeroOffset", offset.ToString("F3", CultureInfo.InvariantCulture));
            Element(sb, "PreviousOffset", previousOffset.ToString("F3", CultureInfo.InvariantCulture));
            Element(sb, "DiodeA", DiodeA().ToString(CultureInfo.InvariantCulture));
            Element(sb, "DiodeB", DiodeB().ToString(CultureInfo.InvariantCulture));
            Element(sb, "LampCurrent", LampCurrent().ToString("F1", CultureInfo.InvariantCulture));
            Element(sb, "Polarity", positive ? Positive : Negative);
            Element(sb, "PurgeValveState", purgeValve ? PurgeOpen : PurgeClosed);
            Element(sb, "RecycleValveState", recycleValve ? RecycleOn : RecycleWaste);
            Element(sb, "FlowCellTempEnable", flowCellOn ? "true" : "false");
            Element(sb, "FlowCellTempSetpoint", flowCellSet.ToString("F1", CultureInfo.InvariantCulture));
            Element(sb, "FlowCellTempCurrent", flowCellTemp.ToString("F1", CultureInfo.InvariantCulture));
#if !ACQUITY_RI
            Element(sb, "HasExternalColumnHeater", HeaterPresent);
            Element(sb, "ExtColumnTempEnable", extColumnOn ? "true" : "false");
            Element(sb, "ExtColumnTempSetpoint", extColumnSet.ToString("F1", CultureInfo.InvariantCulture));
            Element(sb, "ExtColumnTempCurrent", extColumnTemp.ToString("F1", CultureInfo.InvariantCulture));
#endif
            // The rear panel: its switch, and its inputs, which nothing drives here (no other instrument is wired to them).
            Element(sb, "Switch1", switch1 ? "On" : "Off");
            foreach (string input in new string[] { "InjectStart", "Purge", "Polarity", "ChartMark", "AutoZero", "RecycleValve", "PolarityEnable" })
                Element(sb, input + "InputState", "Off");
            Element(sb, "LeakDetectorState", leakDetector ? LeakNone : "Not Present");
            Element(sb, "LeakDetectorConfig", leakDetector ? LeakEnabled : LeakDisabled);
            sb.Append("</RIStatus>");
            return sb.ToString();
        }

        string ConfigurationXml()
        {
            StringBuilder sb = new StringBuilder("<RIConfiguration>");
            lock (sync)
            {
                Element(sb, "IcsVersion", "1.60");
                Element(sb, "SerialNumber", serialNumber);
                Element(sb, "FirmwareVersion", "1.60.0");
                Element(sb, "Checksum", "0x2414");
            }
            sb.Append("</RIConfiguration>");
            return sb.ToString();
        }

        static void Element(StringBuilder sb, string name, string value)
        {
            sb.Append('<').Append(name).Append('>').Append(Escape(value)).Append("</").Append(name).Append('>');
        }

        static string Escape(string s)
        {
            return System.Security.SecurityElement.Escape(s ?? "");
        }

        /// <summary>Packs ASCII text two bytes per UTF-16 char (an odd length is padded with a space).</summary>
        static string Pack(string xml)
        {
            if (xml.Length % 2 != 0)
                xml += " ";
            return Encoding.Unicode.GetString(Encoding.ASCII.GetBytes(xml));
        }

        /// <summary>Sends the status detail and the signal to the status collator's buffer for this instrument.</summary>
        void SendStatus()
        {
            // One status at a time: a status taken before a command is delivered before the command's own, never after it.
            lock (sendSync)
                SendStatusInOrder();
        }

        void SendStatusInOrder()
        {
            string xml, current;
            float signal, cellTemp;
            lock (sync)
            {
                if (id == "")
                    return;
                xml = StatusXml();
                current = state == StateError ? _InstrStatus.InstrStatus_Error.ToString() : _InstrStatus.InstrStatus_Ready.ToString();
                signal = Signal();
                cellTemp = flowCellTemp;
            }
            try
            {
                ElveZa.ChannelBuffer b = buffer as ElveZa.ChannelBuffer;
                if (b == null)
                {
                    b = ElveZa.StatusCollator.TheCollator.CreateChannelBuffer(id, false,
                        new string[] { "RI Signal", "Flow Cell Temperature" },
                        new string[] { "RIUSignalCh", "FlowCellTemperatureCh" },
                        new int[] { 1000, 1000 },
                        new string[] { "nRIU", "\u00b0C" });
                    buffer = b;
                }
                b.OnStatusDetail(current, xml);
                b.OnChannelStatusData(new object[] { new float[] { signal }, new float[] { cellTemp } });
            }
            catch (Exception)
            {
                buffer = null;
            }
        }

        #endregion
    }
}
