// Stand-in for the W2489 TUV detector's COM server library (W2489ServerLib): one dual-channel
// UV/Vis detector (lamp, channels A and B, single/dual wavelength mode, optical filter, event
// switches, leak detector), written from the calls the TUV driver (088) and console (090) make.
// It keeps its state and answers from it: the configuration XML (packed two ASCII bytes per UTF-16
// char, IcsVersion 1.60, or the firmware's version set for the detector: the string value IcsVersion under
// HKLM\SOFTWARE\Talrelor\Instruments\W2489\Configurations\<instrument id>), the status detail XML, test,
// scan and lamp results. Like the real server it
// sends its status to the instrument server's status collator once it is identified (it runs inside
// the server process, where the driver creates it, so it writes to the collator's channel buffer).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Xml;
using INSTRUMENTIFCLib;
using Microsoft.Win32;

namespace W2489ServerLib
{
    /// <summary>
    /// The detector's own enumerations, as the older console (090) names them.
    /// </summary>
    public class EnumsConstants
    {
        public enum TUVChannel { ChA = 0, ChB = 1 }
        public enum TUVWavelengthMode { Single = 1, Dual = 2, SingleWavelength = Single, DualWavelength = Dual }
        public enum TUVSwitches { eSw1 = 0, eSW2 = 1 }
        public enum TUVFilterPosition { NoFilter = 0, OrderFilter = 1, ErbiumFilter = 2, FilterClosed = 3, AutoSelect = 4 }
    }

    /// <summary>
    /// The TUV detector's own commands.
    /// </summary>
    public interface ITUVDiagnostics
    {
        void Autozero();
        /// <summary>1 cancels the sample channel's (A) autozero, 0 channel B's.</summary>
        void CancelAutoZero(int sampleChannel);
        void SetLamp(sbyte on);
        void SetLampHoursThreshold(float threshold);
        void SetWavelength(int channel, float wavelength);
        /// <summary>1 single wavelength, 2 dual wavelength.</summary>
        void SetMode(int mode);
        void SetSwitchState(int sw, sbyte on);
        void SetSerialNumber(string serialNumber);
        void VisualID(int seconds);
        string GetContext();
        void ChangeLamp(ref string serialNumber, float month, float day, float year);
        void GetLampHistory(out string lampState, out string goodIgnitions, out string totalIgnitions, out Array history);
        void PerformCalibration();
        void GetCalibrationResults(out string resultsXml);
        void PerformNoiseTest();
        void GetNoiseTestResults(out string resultsXml);
        void PerformDriftTest();
        void GetDriftTestResults(out string resultsXml);
        void PerformZeroScan(float startWavelength, float endWavelength, float scanRate);
        void PerformSampleScan(float startWavelength, float endWavelength, float scanRate);
        void GetSampleScanResults(out string resultsXml);
        void GetScanData(out Array wavelengths, out Array absorbances);
        void GetDiagnosticData(out string resultsXml);
        void EnableTuvLeakDetector(sbyte enable);
        void CalibrateTuvLeakDetector();
        void GetTuvLeakDetectorCalibResults(out string resultsXml);
        void SetLeakDetectConfig(sbyte enable, int index);
        void ResetInstrument();
        void ResetNVRam();
        void MinimizeInitialization();
        void SetFilterConfig(sbyte shutterIdleEnabled);
        /// <summary>0 none, 1 order filter, 2 erbium, 3 shutter, 4 auto.</summary>
        void SetFilterPosition(int position);
        void SetTemperatureControllerSetting(int setting);
        void GetTemperatureControllerSetting(out int setting);
        void SetLampMemDevRequired(sbyte required);
        void GetLampMemDevRequired(out sbyte required);
        void SetFlowCellMemDevRequired(sbyte required);
        void GetFlowCellMemDevRequired(out sbyte required);
        void SetClockTime(uint time);
        void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume);
    }

    /// <summary>
    /// The TUV detector server object.
    /// </summary>
    public class TUVServerClass : IInstrument3, IDetector, IConsoleSupport, ITUVDiagnostics
    {
        /// <summary>The ICS enumeration texts the status carries (the same as the ICS resource file's).</summary>
        public const string StateIdle = "Idle", StateRunning = "Running", StateError = "Error";
        public const string FunctionNone = "None", FunctionDiagnostic = "Diagnostic", FunctionCalibrate = "Calibrate";
        /// <summary>The function texts of the detector's tests and scans while they run (as the console's dialogs name them).</summary>
        public const string FunctionNoiseTest = "Noise Test", FunctionDriftTest = "Drift Test", FunctionZeroScan = "Zero Scan", FunctionSampleScan = "Sample Scan";
        /// <summary>How long a test, scan or calibration runs (ms): past the console's diagnostic dialogs' first six seconds,
        /// in which their Stop (a reset of the detector) stays disabled.</summary>
        public const int DiagnosticMilliseconds = 12000;
        public const string NotActive = "Not Active";
        public const string LampOff = "Off", LampOn = "On";
        public const string DataSingle = "Single", DataDual = "Dual";
        public const string LeakNone = "No Leak", LeakDisabled = "Disabled", LeakEnabled = "Enabled";
        public static readonly string[] FilterTexts = { "None", "Order Filter", "Erbium", "Shutter", "Auto" };

        public const float MinWavelength = 190.0f, MaxWavelength = 700.0f;

        readonly object sync = new object();
        readonly object sendSync = new object();
        string id = "";
        string exclusiveOwner = null;
        string state = StateIdle;
        string function = FunctionNone;
        string serialNumber = "";
        string icsVersion = "1.60";
        string methodXml = "";

        bool lampOn;
        float lampHours, lampHoursThreshold = 2000.0f;
        int goodIgnitions, totalIgnitions;
        string lampSerial = "L0001";
        readonly List<string> lampHistory = new List<string>();
        int mode = 1;
        readonly float[] wavelength = { 254.0f, 280.0f };
        readonly float[] zero = { 0.0f, 0.0f };
        int filterPosition = 1;
        bool shutterIdleEnabled = true;
        readonly bool[] switches = new bool[2];
        bool leakDetector = true, leakCalibrated;
        int temperatureControllerSetting;
        bool lampMemDevRequired, flowCellMemDevRequired;
        uint clockTime;
        string flowCell = "<FlowCell><TypeValue>1</TypeValue><Description>Analytical</Description><PartNumber /><SerialNumber /><PathLength>10.0</PathLength><Volume>10.0</Volume></FlowCell>";
        bool minimized;
        bool calibrated, noiseDone, driftDone;
        float[] zeroScan, sampleScan;
        float scanStart;
        int scanRead;

        DateTime diagnosticEnds;
        readonly InjectStart injectStart = new InjectStart();
        float runTime, runElapsed;
        int channelCount;
        readonly List<float>[] runData = { new List<float>(), new List<float>() };
        readonly bool[] headerSent = new bool[2];
        List<string> systemComponents = new List<string>();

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
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Instruments\W2489\Configurations\" + instrumentId, false))
                    if (key != null)
                        icsVersion = (string)key.GetValue("IcsVersion", icsVersion);
            }
            statusTimer = new Timer(delegate { lock (sync) { if (lampOn) lampHours += 1.0f / 3600; Acquire(1.0f / 60); EndDiagnostic(); } SendStatus(); }, null, 0, 1000);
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

        public void GetConfigurationDetail(out string configurationXml)
        {
            configurationXml = Pack(ConfigurationXml());
        }

        public void GetStatusDetail(out _InstrStatus status, out sbyte activity, out string statusXml)
        {
            lock (sync)
            {
                status = state == StateError ? _InstrStatus.InstrStatus_Error : _InstrStatus.InstrStatus_Ready;
                activity = (sbyte)(state == StateRunning ? 1 : 0);
                statusXml = StatusXml();
            }
        }

        public void Stop(_InstrStopType stopType)
        {
            lock (sync)
            {
                injectStart.Disarm();
                state = StateIdle;
                function = FunctionNone;
            }
            SendStatus();
        }

        /// <summary>Keeps the method and goes to its initial conditions: each channel's wavelength.</summary>
        public void SetupMethod(string methodXml, sbyte applyInitialConditions, sbyte doNotRunEvents, string methodParametersXml)
        {
            injectStart.Method(methodXml);
            lock (sync)
                this.methodXml = methodXml;
            float value;
            for (int ch = 0; ch < 2; ch++)
                if (MethodWavelength(ch, out value))
                    SetWavelength(ch, value);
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
            throw new ArgumentException("The TUV has no properties to set.");
        }

        public void SetLamp(bool on)
        {
            SetLamp((sbyte)(on ? 1 : 0));
        }

        /// <summary>Arms a run of runTime minutes that starts at the inject start; without run-time control it starts at once.</summary>
        public void EnableRun(sbyte waitForExternalTrigger, float runTime)
        {
            lock (sync)
            {
                CheckLamp();
                this.runTime = runTime;
                runData[0].Clear();
                runData[1].Clear();
                headerSent[0] = headerSent[1] = false;
                if (waitForExternalTrigger == 0)
                    StartRun();
                else
                    injectStart.Arm(runTime, delegate (float minutes) { lock (sync) { this.runTime = minutes; StartRun(); } SendStatus(); });
            }
            SendStatus();
        }

        public void TriggerMethod()
        {
            if (!injectStart.Start())
                throw new InvalidOperationException("No run is armed.");
        }

        public void GetStatus(out _InstrStatus status, out sbyte isExclusive)
        {
            lock (sync)
            {
                status = injectStart.Status(state == StateError ? _InstrStatus.InstrStatus_Error
                    : state == StateRunning ? _InstrStatus.InstrStatus_Acquiring : _InstrStatus.InstrStatus_Ready);
                isExclusive = (sbyte)(exclusiveOwner != null ? 1 : 0);
            }
        }

        public void SetSystemComponents(string systemName, string machineName, int count, string[] instruments)
        {
            lock (sync)
                systemComponents = new List<string>(instruments ?? new string[0]).GetRange(0, Math.Min(count, instruments == null ? 0 : instruments.Length));
        }

        /// <summary>At conditions: the lamp is on and the method set up last asks for the wavelengths the channels have.</summary>
        public void AtMethodConditions(out sbyte atConditions)
        {
            lock (sync)
            {
                bool at = lampOn;
                float value;
                for (int ch = 0; ch < 2 && at; ch++)
                    if (MethodWavelength(ch, out value))
                        at = value == wavelength[ch];
                atConditions = (sbyte)(at ? 1 : 0);
            }
        }

        /// <summary>The TUV keeps no error list: no errors.</summary>
        public void GetErrorInfo(out int count, out IntPtr errorInfo)
        {
            count = 0;
            errorInfo = IntPtr.Zero;
        }

        public string PrintMethod(string methodXml, string parametersXml, _InstrPrintType printType)
        {
            if (printType == _InstrPrintType.InstrPrint_xml)
                return methodXml;
            StringBuilder sb = new StringBuilder();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(methodXml);
            foreach (XmlNode node in doc.DocumentElement.SelectNodes("//*[not(*)]"))
                sb.AppendFormat(printType == _InstrPrintType.InstrPrint_html ? "<tr><td>{0}</td><td>{1}</td></tr>" : "{0}: {1}\r\n", Escape(node.Name), Escape(node.InnerText));
            return printType == _InstrPrintType.InstrPrint_html ? "<table>" + sb + "</table>" : sb.ToString();
        }

        #endregion

        #region IDetector

        /// <summary>One data channel in single wavelength mode, two in dual: absorbances over minutes, one a second.</summary>
        public void GetChannels(string methodXml, out int count, out IntPtr channels)
        {
            lock (sync)
                count = channelCount > 0 ? channelCount : mode;
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(_InstrChannel));
            channels = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(size * count);
            for (int ch = 0; ch < count; ch++)
            {
                _InstrChannel channel = new _InstrChannel();
                channel.number = (uint)ch;
                channel.displayName = ch == 0 ? "ChA" : "ChB";
                channel.description = "TUV Channel " + (ch == 0 ? "A" : "B");
                channel.dataType = _eInstrDataType.InstrData_2D_Uniform;
                channel.bXIsRate = 1;
                channel.samplingIntervalX = 1;
                channel.unitsX = "min";
                channel.unitsY = "AU";
                System.Runtime.InteropServices.Marshal.StructureToPtr(channel, channels + ch * size, false);
            }
        }

        /// <summary>Copies the absorbances (floats) the run has collected on the channel, and drops them; a run's
        /// first data start with the 2D uniform header: its length, type, version, rate flag and rate, the run's
        /// start and end (minutes), and the x and y units.</summary>
        public void GetData(uint channel, ref int numberOfBytes, byte[] data)
        {
            if (channel > 1)
                throw new ArgumentOutOfRangeException("channel", channel, "No such channel.");
            lock (sync)
            {
                byte[] header = new byte[0];
                if (!headerSent[channel])
                {
                    List<byte> fields = new List<byte> { (byte)_eInstrDataType.InstrData_2D_Uniform, 1, 1 };
                    fields.AddRange(BitConverter.GetBytes(1));
                    fields.AddRange(BitConverter.GetBytes(0.0f));
                    fields.AddRange(BitConverter.GetBytes(runTime));
                    fields.AddRange(Encoding.Unicode.GetBytes("min\0AU\0"));
                    fields.InsertRange(0, BitConverter.GetBytes((ushort)(fields.Count + 2)));
                    header = fields.ToArray();
                    headerSent[channel] = true;
                }
                List<float> points = runData[channel];
                int n = Math.Max(0, Math.Min((Math.Min(numberOfBytes, data.Length) - header.Length) / 4, points.Count));
                Buffer.BlockCopy(header, 0, data, 0, header.Length);
                Buffer.BlockCopy(points.ToArray(), 0, data, header.Length, n * 4);
                points.RemoveRange(0, n);
                numberOfBytes = header.Length + n * 4;
            }
        }

        public void SpecifyChannels(int count, ref _InstrChannelEnableRange range)
        {
            lock (sync)
            {
                channelCount = count;
                runTime = range.dataEnd - range.dataStart;
            }
        }

        #endregion

        #region ITUVDiagnostics

        public string GetContext()
        {
            lock (sync)
                return string.Format("<Context><ID>{0}</ID><State>{1}</State></Context>", Escape(id), state);
        }

        public void SetSerialNumber(string serialNumber) { lock (sync) this.serialNumber = serialNumber; }

        public void VisualID(int seconds)
        {
        }

        public void SetLamp(sbyte on)
        {
            lock (sync)
            {
                bool turnOn = on != 0;
                if (turnOn && !lampOn)
                {
                    goodIgnitions++;
                    totalIgnitions++;
                }
                lampOn = turnOn;
            }
            SendStatus();
        }

        public void SetLampHoursThreshold(float threshold) { lock (sync) lampHoursThreshold = threshold; SendStatus(); }

        public void Autozero()
        {
            lock (sync)
            {
                CheckLamp();
                for (int ch = 0; ch < 2; ch++)
                    zero[ch] = RawAbsorbance(wavelength[ch]);
            }
            SendStatus();
        }

        public void CancelAutoZero(int sampleChannel)
        {
            lock (sync)
                zero[sampleChannel == 1 ? 0 : 1] = 0.0f;
            SendStatus();
        }

        public void SetWavelength(int channel, float wavelength)
        {
            if (channel < 0 || channel > 1)
                throw new ArgumentOutOfRangeException("channel", channel, "No such channel.");
            CheckWavelength(wavelength);
            lock (sync)
            {
                this.wavelength[channel] = wavelength;
                zero[channel] = 0.0f;
            }
            SendStatus();
        }

        public void SetMode(int mode)
        {
            if (mode != 1 && mode != 2)
                throw new ArgumentOutOfRangeException("mode", mode, "No such wavelength mode.");
            lock (sync)
                this.mode = mode;
            SendStatus();
        }

        public void SetSwitchState(int sw, sbyte on)
        {
            if (sw < 0 || sw > 1)
                throw new ArgumentOutOfRangeException("sw", sw, "No such switch.");
            lock (sync)
                switches[sw] = on != 0;
            SendStatus();
        }

        public void ChangeLamp(ref string serialNumber, float month, float day, float year)
        {
            DateTime installed = new DateTime((int)year, (int)month, (int)day);
            lock (sync)
            {
                lampHistory.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:F1} h {2} ignitions", lampSerial, lampHours, totalIgnitions));
                lampSerial = serialNumber;
                lampHours = 0;
                goodIgnitions = totalIgnitions = 0;
                lampHistory.Add(string.Format(CultureInfo.InvariantCulture, "{0} installed {1:yyyy-MM-dd}", lampSerial, installed));
            }
            SendStatus();
        }

        public void GetLampHistory(out string lampState, out string goodIgnitions, out string totalIgnitions, out Array history)
        {
            lock (sync)
            {
                lampState = lampOn ? LampOn : LampOff;
                goodIgnitions = this.goodIgnitions.ToString(CultureInfo.InvariantCulture);
                totalIgnitions = this.totalIgnitions.ToString(CultureInfo.InvariantCulture);
                history = lampHistory.ToArray();
            }
        }

        public void PerformCalibration()
        {
            lock (sync)
            {
                CheckLamp();
                calibrated = true;
                StartDiagnostic(FunctionCalibrate);
            }
            SendStatus();
        }

        public void GetCalibrationResults(out string resultsXml)
        {
            lock (sync)
            {
                CheckDone(calibrated, "calibration");
                resultsXml = string.Format(CultureInfo.InvariantCulture,
                    "<CalibrationResults><Error>0</Error><NumberOfPeaks>2</NumberOfPeaks><Peak1Wavelen>{0:F1}</Peak1Wavelen><Peak1Absorb>{1:F4}</Peak1Absorb>" +
                    "<Peak2Wavelen>{2:F1}</Peak2Wavelen><Peak2Absorb>{3:F4}</Peak2Absorb></CalibrationResults>",
                    486.0f, RawAbsorbance(486.0f), 656.1f, RawAbsorbance(656.1f));
            }
        }

        public void PerformNoiseTest() { lock (sync) { CheckLamp(); noiseDone = true; StartDiagnostic(FunctionNoiseTest); } SendStatus(); }

        public void GetNoiseTestResults(out string resultsXml)
        {
            lock (sync)
            {
                CheckDone(noiseDone, "noise test");
                resultsXml = string.Format(CultureInfo.InvariantCulture, "<NoiseDriftTestResults><Test>Noise</Test><Wavelength>{0:F0}</Wavelength><SegPeakNoise>0.00000500</SegPeakNoise><Drift>0.000100</Drift></NoiseDriftTestResults>", wavelength[0]);
            }
        }

        public void PerformDriftTest() { lock (sync) { CheckLamp(); driftDone = true; StartDiagnostic(FunctionDriftTest); } SendStatus(); }

        public void GetDriftTestResults(out string resultsXml)
        {
            lock (sync)
            {
                CheckDone(driftDone, "drift test");
                resultsXml = string.Format(CultureInfo.InvariantCulture, "<NoiseDriftTestResults><Test>Drift</Test><Wavelength>{0:F0}</Wavelength><SegPeakNoise>0.00000500</SegPeakNoise><Drift>0.000100</Drift></NoiseDriftTestResults>", wavelength[0]);
            }
        }

        public void PerformZeroScan(float startWavelength, float endWavelength, float scanRate)
        {
            lock (sync)
            {
                CheckLamp();
                zeroScan = Scan(startWavelength, endWavelength);
                scanStart = startWavelength;
                sampleScan = null;
                scanRead = 0;
                StartDiagnostic(FunctionZeroScan);
            }
            SendStatus();
        }

        public void PerformSampleScan(float startWavelength, float endWavelength, float scanRate)
        {
            lock (sync)
            {
                CheckLamp();
                float[] scan = Scan(startWavelength, endWavelength);
                if (zeroScan == null || startWavelength != scanStart || scan.Length != zeroScan.Length)
                    throw new InvalidOperationException("A sample scan needs a zero scan over the same range first.");
                // The sample adds a band at 260 nm to the light path.
                for (int i = 0; i < scan.Length; i++)
                {
                    float wl = startWavelength + i;
                    scan[i] += 0.5f * (float)Math.Exp(-(wl - 260.0f) * (wl - 260.0f) / 200.0f);
                }
                sampleScan = scan;
                scanRead = 0;
                StartDiagnostic(FunctionSampleScan);
            }
            SendStatus();
        }

        public void GetSampleScanResults(out string resultsXml)
        {
            lock (sync)
            {
                CheckDone(sampleScan != null, "sample scan");
                float[] abs = ScanAbsorbance();
                int peak = 0;
                for (int i = 1; i < abs.Length; i++)
                    if (abs[i] > abs[peak])
                        peak = i;
                resultsXml = string.Format(CultureInfo.InvariantCulture,
                    "<SampleScanResults><NumberOfPeaks>1</NumberOfPeaks><Peak1Wavelen>{0:F1}</Peak1Wavelen><Peak1Absorb>{1:F4}</Peak1Absorb></SampleScanResults>",
                    scanStart + peak, abs[peak]);
            }
        }

        /// <summary>The points the last scan, zero (the light path's absorbance) or sample (against the zero scan), has measured
        /// since the last call: a scan measures its range evenly over its run, none before the first scan.</summary>
        public void GetScanData(out Array wavelengths, out Array absorbances)
        {
            lock (sync)
            {
                float[] scan = sampleScan != null ? ScanAbsorbance() : zeroScan ?? new float[0];
                bool scanning = state == StateRunning && (function == FunctionZeroScan || function == FunctionSampleScan);
                int measured = scanning ? (int)(scan.Length * (1 - (diagnosticEnds - DateTime.Now).TotalMilliseconds / DiagnosticMilliseconds)) : scan.Length;
                measured = Math.Max(scanRead, Math.Min(measured, scan.Length));
                float[] wl = new float[measured - scanRead], abs = new float[wl.Length];
                for (int i = 0; i < wl.Length; i++)
                {
                    wl[i] = scanStart + scanRead + i;
                    abs[i] = scan[scanRead + i];
                }
                scanRead = measured;
                wavelengths = wl;
                absorbances = abs;
            }
        }

        public void GetDiagnosticData(out string resultsXml)
        {
            lock (sync)
                resultsXml = string.Format(CultureInfo.InvariantCulture,
                    "<DiagnosticData><Item name=\"LampHours\">{0:F1}</Item><Item name=\"LampIgnitions\">{1}</Item>" +
                    "<Item name=\"ChannelAWavelength\">{2:F0}</Item><Item name=\"ChannelBWavelength\">{3:F0}</Item><Item name=\"ClockTime\">{4}</Item>" +
                    "<Item name=\"ChannelAOffset\">{5:F4}</Item><Item name=\"ChannelBOffset\">{6:F4}</Item></DiagnosticData>",
                    lampHours, totalIgnitions, wavelength[0], wavelength[1], clockTime, zero[0], zero[1]);
        }

        public void EnableTuvLeakDetector(sbyte enable) { lock (sync) leakDetector = enable != 0; SendStatus(); }

        public void CalibrateTuvLeakDetector() { lock (sync) leakCalibrated = true; }

        public void GetTuvLeakDetectorCalibResults(out string resultsXml)
        {
            lock (sync)
            {
                CheckDone(leakCalibrated, "leak detector calibration");
                resultsXml = "<LeakDetectorCalibration><Result>Pass</Result></LeakDetectorCalibration>";
            }
        }

        public void SetLeakDetectConfig(sbyte enable, int index) { EnableTuvLeakDetector(enable); }

        public void ResetInstrument()
        {
            lock (sync)
            {
                state = StateIdle;
                function = FunctionNone;
            }
            SendStatus();
        }

        public void ResetNVRam()
        {
            lock (sync)
            {
                lampHoursThreshold = 2000.0f;
                mode = 1;
                wavelength[0] = 254.0f;
                wavelength[1] = 280.0f;
                zero[0] = zero[1] = 0.0f;
                filterPosition = 1;
                shutterIdleEnabled = true;
                switches[0] = switches[1] = false;
                leakDetector = true;
                temperatureControllerSetting = 0;
                lampMemDevRequired = flowCellMemDevRequired = false;
            }
            SendStatus();
        }

        public void MinimizeInitialization() { lock (sync) minimized = true; }

        public void SetFilterConfig(sbyte shutterIdleEnabled) { lock (sync) this.shutterIdleEnabled = shutterIdleEnabled != 0; }

        public void SetFilterPosition(int position)
        {
            if (position < 0 || position >= FilterTexts.Length)
                throw new ArgumentOutOfRangeException("position", position, "No such filter position.");
            lock (sync)
                filterPosition = position;
            SendStatus();
        }

        public void SetTemperatureControllerSetting(int setting) { lock (sync) temperatureControllerSetting = setting; }
        public void GetTemperatureControllerSetting(out int setting) { lock (sync) setting = temperatureControllerSetting; }
        public void SetLampMemDevRequired(sbyte required) { lock (sync) lampMemDevRequired = required != 0; }
        public void GetLampMemDevRequired(out sbyte required) { lock (sync) required = (sbyte)(lampMemDevRequired ? 1 : 0); }
        public void SetFlowCellMemDevRequired(sbyte required) { lock (sync) flowCellMemDevRequired = required != 0; }
        public void GetFlowCellMemDevRequired(out sbyte required) { lock (sync) required = (sbyte)(flowCellMemDevRequired ? 1 : 0); }
        public void SetClockTime(uint time) { lock (sync) clockTime = time; }

        public void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume)
        {
            lock (sync)
                flowCell = string.Format(CultureInfo.InvariantCulture,
                    "<FlowCell><TypeValue>{0}</TypeValue><Description>{1}</Description><PartNumber>{2}</PartNumber><SerialNumber>{3}</SerialNumber>" +
                    "<PathLength>{4:F1}</PathLength><Volume>{5:F1}</Volume></FlowCell>",
                    type, Escape(description), Escape(partNumber), Escape(serialNumber), pathLength, volume);
        }

        #endregion

        #region state

        /// <summary>A test, scan or calibration runs for a while under its function text.</summary>
        void StartDiagnostic(string functionText)
        {
            state = StateRunning;
            function = functionText;
            diagnosticEnds = DateTime.Now.AddMilliseconds(DiagnosticMilliseconds);
        }

        void EndDiagnostic()
        {
            if (state == StateRunning && function != FunctionNone && DateTime.Now >= diagnosticEnds)
            {
                state = StateIdle;
                function = FunctionNone;
            }
        }

        void StartRun()
        {
            runElapsed = 0;
            state = StateRunning;
        }

        /// <summary>A run collects one absorbance per channel each step (minutes) until its run time is over; a test, scan
        /// or calibration running under its function is no run (it ends in EndDiagnostic).</summary>
        void Acquire(float minutes)
        {
            if (state != StateRunning || function != FunctionNone)
                return;
            for (int ch = 0; ch < 2; ch++)
                runData[ch].Add(Absorbance(ch));
            runElapsed += minutes;
            if (runElapsed >= runTime)
                state = StateIdle;
        }

        /// <summary>The wavelength the method set up last asks of a channel, where it gives one.</summary>
        bool MethodWavelength(int ch, out float value)
        {
            string wl = MethodValue(ch == 0 ? "ChannelA" : "ChannelB", "Wavelength");
            value = 0.0f;
            return wl != null && float.TryParse(wl, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        string MethodValue(string parent, string name)
        {
            if (string.IsNullOrEmpty(methodXml))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(methodXml);
            XmlNode node = doc.SelectSingleNode("//" + parent + "/" + name);
            return node == null ? null : node.InnerText;
        }

        void CheckLamp()
        {
            if (!lampOn)
                throw new InvalidOperationException("The lamp is off.");
        }

        static void CheckDone(bool done, string what)
        {
            if (!done)
                throw new InvalidOperationException("No " + what + " has been run.");
        }

        static void CheckWavelength(float wl)
        {
            if (wl < MinWavelength || wl > MaxWavelength)
                throw new ArgumentOutOfRangeException("wavelength", wl, "The wavelength must be 190 to 700 nm.");
        }

        /// <summary>The absorbance of the mobile phase in the flow cell (falls off from the far UV).</summary>
        static float RawAbsorbance(float wl)
        {
            return 0.2f * (float)Math.Exp(-(wl - MinWavelength) / 30.0f);
        }

        static float[] Scan(float start, float end)
        {
            CheckWavelength(start);
            CheckWavelength(end);
            if (end <= start)
                throw new ArgumentException("The scan must end above its start wavelength.");
            float[] scan = new float[(int)(end - start) + 1];
            for (int i = 0; i < scan.Length; i++)
                scan[i] = RawAbsorbance(start + i);
            return scan;
        }

        float[] ScanAbsorbance()
        {
            float[] abs = new float[sampleScan.Length];
            for (int i = 0; i < abs.Length; i++)
                abs[i] = sampleScan[i] - zeroScan[i];
            return abs;
        }

        float Absorbance(int ch)
        {
            return lampOn && filterPosition != 3 ? RawAbsorbance(wavelength[ch]) - zero[ch] : 0.0f;
        }

        string StatusXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<TUVStatus>");
            Element(sb, "State", state);
            Element(sb, "Function", function);
            Element(sb, "FunctionTextID", NotActive);
            Element(sb, "IsExclusive", exclusiveOwner != null ? "true" : "false");
            Element(sb, "Lamp", lampOn ? LampOn : LampOff);
            // The lamp's light: green while the lamp is on.
            Element(sb, "LedState", lampOn ? "Green" : "Off");
            Element(sb, "LampHours", lampHours.ToString("F1", CultureInfo.InvariantCulture));
            Element(sb, "LampHoursThreshold", lampHoursThreshold.ToString("F1", CultureInfo.InvariantCulture));
            Element(sb, "DataMode", mode == 2 ? DataDual : DataSingle);
            for (int ch = 0; ch < 2; ch++)
            {
                sb.Append(ch == 0 ? "<ChannelA>" : "<ChannelB>");
                Element(sb, "Wavelength", wavelength[ch].ToString("F0", CultureInfo.InvariantCulture));
                Element(sb, "Absorbance", Absorbance(ch).ToString("F4", CultureInfo.InvariantCulture));
                sb.Append(ch == 0 ? "</ChannelA>" : "</ChannelB>");
            }
            Element(sb, "FilterPosition", FilterTexts[filterPosition]);
            Element(sb, "Switch1", switches[0] ? "On" : "Off");
            Element(sb, "Switch2", switches[1] ? "On" : "Off");
            Element(sb, "LeakDetectorState", LeakNone);
            Element(sb, "LeakDetectorConfig", leakDetector ? LeakEnabled : LeakDisabled);
            Element(sb, "HasFlowCellID", "true");
            // The run time of the test, scan or calibration that runs and its length (minutes), which its dialog shows.
            bool testing = state == StateRunning && function != FunctionNone;
            Element(sb, "RunTime", (testing ? (DiagnosticMilliseconds - Math.Max(0, (diagnosticEnds - DateTime.Now).TotalMilliseconds)) / 60000.0 : 0).ToString("F3", CultureInfo.InvariantCulture));
            Element(sb, "TotalRunTime", (testing ? DiagnosticMilliseconds / 60000.0 : 0).ToString("F3", CultureInfo.InvariantCulture));
            sb.Append("</TUVStatus>");
            return sb.ToString();
        }

        string ConfigurationXml()
        {
            StringBuilder sb = new StringBuilder();
            lock (sync)
            {
                sb.Append("<TUVConfiguration>");
                Element(sb, "IcsVersion", icsVersion);
                Element(sb, "SerialNumber", serialNumber);
                Element(sb, "FirmwareVersion", icsVersion + ".0");
                Element(sb, "Checksum", Checksum(serialNumber + icsVersion + ".0"));
                Element(sb, "ShutterIdleEnabled", shutterIdleEnabled ? "true" : "false");
                Element(sb, "SupportsReducedIO", "false");
                Element(sb, "SupportsTempControl", "false");
                Element(sb, "SupportsLampMemDevice", "true");
                Element(sb, "SupportsFlowCellMemDevice", "true");
                Element(sb, "SupportsCoolerHardware", "false");
                Element(sb, "TemperatureControllerSetting", temperatureControllerSetting.ToString(CultureInfo.InvariantCulture));
                Element(sb, "LampMemDevRequired", lampMemDevRequired ? "true" : "false");
                Element(sb, "FlowCellMemDevRequired", flowCellMemDevRequired ? "true" : "false");
                Element(sb, "LampSerialNumber", lampSerial);
                Element(sb, "MinimizedInitialization", minimized ? "true" : "false");
                sb.Append(flowCell);
                sb.Append("</TUVConfiguration>");
            }
            return sb.ToString();
        }

        /// <summary>The firmware's checksum as the module information shows it (a 16-bit sum over its identification).</summary>
        static string Checksum(string text)
        {
            int sum = 0;
            foreach (char c in text)
                sum = (sum + c) & 0xFFFF;
            return "0x" + sum.ToString("X4", CultureInfo.InvariantCulture);
        }

        static void Element(StringBuilder sb, string name, string value)
        {
            sb.Append('<').Append(name).Append('>').Append(Escape(value)).Append("</").Append(name).Append('>');
        }

        static string Escape(string s)
        {
            return System.Security.SecurityElement.Escape(s ?? "");
        }

        static string Pack(string xml)
        {
            if (xml.Length % 2 != 0)
                xml += " ";
            return Encoding.Unicode.GetString(Encoding.ASCII.GetBytes(xml));
        }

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
            float absA, absB;
            lock (sync)
            {
                if (id == "")
                    return;
                xml = StatusXml();
                current = state == StateError ? _InstrStatus.InstrStatus_Error.ToString() : _InstrStatus.InstrStatus_Ready.ToString();
                absA = Absorbance(0);
                absB = Absorbance(1);
            }
            try
            {
                ElveZa.ChannelBuffer b = buffer as ElveZa.ChannelBuffer;
                if (b == null)
                {
                    b = ElveZa.StatusCollator.TheCollator.CreateChannelBuffer(id, false,
                        new string[] { "Channel A Absorbance", "Channel B Absorbance" },
                        new string[] { "ChannelAAbsorbance", "ChannelBAbsorbance" },
                        new int[] { 1000, 1000 },
                        new string[] { "AU", "AU" });
                    buffer = b;
                }
                b.OnStatusDetail(current, xml);
                b.OnChannelStatusData(new object[] { new float[] { absA }, new float[] { absB } });
            }
            catch (Exception)
            {
                buffer = null;
            }
        }

        #endregion
    }
}
