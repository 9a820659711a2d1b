// Stand-in for the PDA detector's COM server library (AcquityPDAServerLib): one photodiode-array
// detector (deuterium lamp, 512 diodes, filter wheel, leak detector), written from the calls the PDA
// driver (081) makes. It keeps its state and answers from it: the configuration XML (packed two
// ASCII bytes per UTF-16 char, IcsVersion 1.60), the status detail XML, energies, scans, calibration
// constants, the lamp history, the fitted flow cell and a run's spectra (a method's spectral channel). Like the real server it sends its status to the instrument
// server's status collator once it is identified (it runs inside the server process, where the driver
// creates it, so it writes to the collator's channel buffer directly).
// Filter positions are numbered as the family's ServerLibEnum.PDAShutterPosition: 0 erbium, 1 shutter,
// 2 open (no filter), 3 order filter.
// The diodes see light through the optics' own wavelength scale (wider than the nominal range), not
// through the calibration constants the detector holds: the deuterium lamp (continuum and its Balmer lines),
// a mercury calibration lamp when one is fitted in the light path (MercuryLampFitted, a hand act with no
// command), and the erbium filter's absorption bands when that filter is in the path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using INSTRUMENTIFCLib;

namespace AcquityPDAServerLib
{
    /// <summary>
    /// The PDA detector's own commands.
    /// </summary>
    public interface IPDADiagnostics
    {
        void SetLamp(sbyte on);
        void Autozero();
        void CancelAutoZero(int channel);
        void PerformCalibration();
        void PerformVerifyCalibration();
        void GetCalibrationResults(out string resultsXml);
        void GetVerifyCalibrationResults(out string resultsXml);
        void SetLampHoursThreshold(float threshold);
        void PerformNoiseAndDriftDiagnostic();
        void PerformZeroScan(float startWavelength, float endWavelength, float scanRate);
        void PerformSampleScan(float startWavelength, float endWavelength, float scanRate);
        void GetSampleScanResults(out string resultsXml);
        void GetScanData(out Array wavelength, out Array absorbance);
        void EnablePdaLeakDetector(sbyte enable);
        void CalibratePdaLeakDetector();
        void GetPdaLeakDetectorCalibResults(out string resultsXml);
        void SetLeakDetectConfig(sbyte enable, int index);
        void ResetNVRam();
        void ResetAllDiagnostics();
        void ResetInstrument();
        void MinimizeInitialization();
        void GetFullWavelenList(out Array wavelengths);
        void SetCalibrationConstants(float lambda1, float lambda512, int calType);
        void GetCalibrationConstants(out float lambda1, out float lambda512, out int calType);
        void GetLampHistory(out string lampState, out string goodIgnitions, out string totalIgnitions, out Array history);
        void ChangeLamp(ref string serialNumber, float month, float day, float year);
        void GetDiagnosticData(out string resultsXml);
        void SetSwitchState(int sw, sbyte on);
        void SetTemperatureControllerSetting(int setting);
        void GetTemperatureControllerSetting(out int setting);
        void SetLampMemDevRequired(sbyte required);
        void GetLampMemDevRequired(out sbyte required);
        void SetFlowCellMemDevRequired(sbyte required);
        void GetFlowCellMemDevRequired(out sbyte required);
        void ReadEnergy(out Array energy, float exposureTime, int shutterPosition);
        void SetShutterPosition(int position);
        string GetContext();
        void SetSerialNumber(string serialNumber);
        void VisualID(int seconds);
        void SetClockTime(uint time);
        void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume);
    }

    /// <summary>
    /// The PDA server object.
    /// </summary>
    public class PDAServerClass : IInstrument3, IDetector, IPDADiagnostics
    {
        /// <summary>The ICS enumeration texts the status carries (the same as the ICS resource file's).</summary>
        public const string StateInitializing = "Initializing", StateIdle = "Idle", StateRunning = "Running", StateError = "Error";
        public const string FunctionNone = "None", FunctionCalibrate = "Calibrate", FunctionChromatogram = "LC Chromatogram";
        public const string FunctionVerify = "Verify Calibration", FunctionZeroScan = "Zero Scan", FunctionSampleScan = "Sample Scan";
        /// <summary>The exposure (ms) of the detector's own spectra and the rate (Hz) of its run data.</summary>
        const float ExposureTime = 25.0f, SamplingRate = 1.0f;
        /// <summary>How long a calibration, verification or scan keeps the detector running (its results are ready at once).</summary>
        const int FunctionMilliseconds = 3000;
        public const string LeakNone = "No Leak", LeakDisabled = "Disabled", LeakEnabled = "Enabled";
        public const string LampOffText = "Off", LampOnText = "On", NotActive = "Not Active";
        public const string BooleanOff = "Off", BooleanOn = "On", DataSingle = "Single";
        public static readonly string[] FilterTexts = { "Erbium", "Shutter", "None", "Order" };

        const int diodes = 512;
        /// <summary>The wavelength the status reports absorbance at (the autozero wavelength).</summary>
        const float MonitorWavelength = 250.0f;

        readonly object sync = new object();
        readonly InjectStart injectStart = new InjectStart();
        readonly object sendSync = new object();
        string id = "";
        string exclusiveOwner = null;
        string state = StateIdle;
        string function = FunctionNone;
        string serialNumber = "";
        string detectorType = "DetectorType_2";
        string context = "";
        string system = "";
        bool lampOn = true;
        int goodIgnitions = 1, totalIgnitions = 1;
        float lampHours, lampHoursThreshold = 2000;
        // Each lamp fitted by Install ("install date,serial number", the console's fields) and the hours of each one taken out.
        readonly List<string> lampHistory = new List<string>();
        readonly List<float> lampHistoryHours = new List<float>();
        int filterPosition = 2;
        float lambda1 = 190.0f, lambda512 = 800.0f;
        bool mercuryLampFitted;
        int calType = 1;
        string calibrationResults = "", verifyResults = "";
        float[] zeroScan, scanWavelength, scanAbsorbance;
        bool autozeroed;
        float autozeroEnergy;
        bool leakEnabled = true;
        bool leakCalibrated;
        int tempController;
        bool lampMemDevRequired, flowCellMemDevRequired;
        readonly bool[] switches = new bool[3];
        uint clockTime;
        // The fitted flow cell, as its memory device holds it (the flow-cell dialog's defaults until Configure > Flow Cell writes it).
        int flowCellType = 1;
        string flowCellDescription = "ANALYTICAL_LG", flowCellPartNumber = "", flowCellSerialNumber = "";
        float flowCellPathLength = 10, flowCellVolume = 0.5f;
        string lampSerialNumber = "";
        float runTime;
        int channels;
        float[] runData = new float[0];
        // The spectral (3D) channel: the method's range, resolution (nm) and data rate (Hz); the run's spectra sent so far.
        float spectraStart = 190, spectraEnd = 800, spectraResolution = 1.2f, spectraRate = SamplingRate;
        bool spectra;
        int spectraSent = -1;
        DateTime runStart;
        Timer runTimer;
        readonly Random shotNoise = new Random(1);

        object buffer;
        Timer statusTimer;
        Timer functionTimer;

        #region IInstrument

        public void Identify(string instrumentId, int timeout)
        {
            lock (sync)
            {
                id = instrumentId;
                int hash = instrumentId.IndexOf('#');
                serialNumber = hash >= 0 ? instrumentId.Substring(hash + 1) : instrumentId;
            }
            statusTimer = new Timer(delegate { SendStatus(); }, null, 0, 1000);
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
            {
                channels = methodXml == null ? 0 : CountOf(methodXml, "<Channel");
                if (methodXml == null || !methodXml.Contains("<SpectralChannel>"))
                    return;
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(methodXml);
                System.Xml.XmlElement root = doc.DocumentElement, channel = root["SpectralChannel"];
                spectraStart = float.Parse(channel["StartWavelength"].InnerText, CultureInfo.InvariantCulture);
                spectraEnd = float.Parse(channel["EndWavelength"].InnerText, CultureInfo.InvariantCulture);
                spectraResolution = float.Parse(channel["Resolution"].InnerText, CultureInfo.InvariantCulture);
                if (root["DataRate"] != null)
                    spectraRate = float.Parse(root["DataRate"].InnerText, CultureInfo.InvariantCulture);
            }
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

        /// <summary>
        /// Arms a run; with an external trigger the detector waits (exclusive to the system) until TriggerMethod.
        /// </summary>
        public void EnableRun(sbyte waitForExternalTrigger, float runTime)
        {
            lock (sync)
            {
                this.runTime = runTime;
                if (waitForExternalTrigger != 0)
                    injectStart.Arm(runTime, null);
                else
                    StartRun();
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

        public void SetSystemComponents(string systemName, string machineName, int count, string[] instruments)
        {
            lock (sync)
                system = systemName;
        }

        /// <summary>
        /// At method conditions: the lamp is on and the detector neither runs nor is in error.
        /// </summary>
        public void AtMethodConditions(out sbyte atConditions)
        {
            lock (sync)
                atConditions = (sbyte)(lampOn && state == StateIdle ? 1 : 0);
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
            string text = "PDA Detector: " + CountOf(methodXml ?? "", "<Channel") + " channel(s)";
            return printType == _InstrPrintType.InstrPrint_html ? "<p>" + Escape(text) + "</p>" : text;
        }

        #endregion

        #region IDetector

        void IDetector.SetLamp(bool on)
        {
            SetLamp((sbyte)(on ? 1 : 0));
        }

        public void GetChannels(string methodXml, out int count, out IntPtr channelList)
        {
            lock (sync)
                count = methodXml == null ? channels : CountOf(methodXml, "<Channel");
            channelList = IntPtr.Zero;
        }

        public void GetData(uint channel, ref int numberOfBytes, byte[] data)
        {
            lock (sync)
            {
                if (spectra && channel == 0)
                {
                    numberOfBytes = SpectraData(Math.Min(numberOfBytes, data.Length) - 1, data);
                    return;
                }
                int n = Math.Min(Math.Min(numberOfBytes, data.Length), runData.Length * 4);
                Buffer.BlockCopy(runData, 0, data, 0, n);
                numberOfBytes = n;
            }
        }

        public void SpecifyChannels(int count, ref _InstrChannelEnableRange range)
        {
            lock (sync)
            {
                channels = count;
                runTime = range.dataEnd - range.dataStart;
                spectra = range.channel == 0;
            }
        }

        #endregion

        #region IPDADiagnostics

        public void SetLamp(sbyte on)
        {
            lock (sync)
            {
                if (on != 0 && !lampOn)
                {
                    totalIgnitions++;
                    goodIgnitions++;
                }
                lampOn = on != 0;
                autozeroed = false;
            }
            SendStatus();
        }

        /// <summary>
        /// Takes the present energy as the zero (needs the lamp on).
        /// </summary>
        public void Autozero()
        {
            lock (sync)
            {
                autozeroed = lampOn;
                autozeroEnergy = lampOn ? Energy(MonitorWavelength, 1.0f) : 0;
            }
            SendStatus();
        }

        public void CancelAutoZero(int channel)
        {
            lock (sync)
                autozeroed = false;
            SendStatus();
        }

        /// <summary>
        /// Calibrates against the lines of the source the filter gives (erbium filter: erbium, else deuterium);
        /// the wavelength scale is set so its lines fall where they are.
        /// </summary>
        public void PerformCalibration()
        {
            lock (sync)
            {
                if (!lampOn)
                {
                    calibrationResults = "<CalibrationResults><Result>Failed</Result><Reason>Lamp off</Reason></CalibrationResults>";
                    return;
                }
                lambda1 = (float)OpticalWavelength(0);
                lambda512 = (float)OpticalWavelength(diodes - 1);
                calType = filterPosition == 0 ? 2 : 1;
                calibrationResults = string.Format(CultureInfo.InvariantCulture,
                    "<CalibrationResults><Result>Passed</Result><Lambda1>{0:F2}</Lambda1><Lambda512>{1:F2}</Lambda512></CalibrationResults>", lambda1, lambda512);
            }
            RunFunction(FunctionCalibrate);
        }

        public void PerformVerifyCalibration()
        {
            lock (sync)
            {
                // The deuterium line at 656.1 nm falls on the diode the constants give.
                float step = (lambda512 - lambda1) / (diodes - 1);
                float found = lambda1 + (float)Math.Round((656.1f - lambda1) / step) * step;
                float error = Math.Abs(found - 656.1f);
                bool passed = lampOn && error <= 1.0f;
                verifyResults = string.Format(CultureInfo.InvariantCulture,
                    "<VerifyCalibrationResults><Result>{0}</Result><Wavelength>656.1</Wavelength><Error>{1:F2}</Error><CalPassed>{2}</CalPassed><CalErrorNm>{1:F2}</CalErrorNm></VerifyCalibrationResults>",
                    passed ? "Passed" : "Failed", error, passed ? "true" : "false");
            }
            RunFunction(FunctionVerify);
        }

        /// <summary>
        /// The detector runs the function for a while (Running, with its function text in the status), then is idle again.
        /// </summary>
        void RunFunction(string functionText)
        {
            lock (sync)
            {
                state = StateRunning;
                function = functionText;
                if (functionTimer != null)
                    functionTimer.Dispose();
                functionTimer = new Timer(delegate
                {
                    lock (sync)
                    {
                        if (function != functionText)
                            return;
                        state = StateIdle;
                        function = FunctionNone;
                    }
                    SendStatus();
                }, null, FunctionMilliseconds, Timeout.Infinite);
            }
            SendStatus();
        }

        public void GetCalibrationResults(out string resultsXml)
        {
            lock (sync)
                resultsXml = calibrationResults;
        }

        public void GetVerifyCalibrationResults(out string resultsXml)
        {
            lock (sync)
                resultsXml = verifyResults;
        }

        public void SetLampHoursThreshold(float threshold)
        {
            lock (sync)
                lampHoursThreshold = threshold;
        }

        public void PerformNoiseAndDriftDiagnostic()
        {
            lock (sync)
                context = "NoiseAndDrift";
        }

        public void PerformZeroScan(float startWavelength, float endWavelength, float scanRate)
        {
            lock (sync)
                zeroScan = Spectrum(startWavelength, endWavelength, scanRate, out scanWavelength);
            RunFunction(FunctionZeroScan);
        }

        /// <summary>
        /// Absorbance of the cell against the zero scan over the same range.
        /// </summary>
        public void PerformSampleScan(float startWavelength, float endWavelength, float scanRate)
        {
            lock (sync)
            {
                float[] wl;
                float[] sample = Spectrum(startWavelength, endWavelength, scanRate, out wl);
                scanAbsorbance = new float[sample.Length];
                for (int i = 0; i < sample.Length; i++)
                {
                    float zero = zeroScan != null && i < zeroScan.Length ? zeroScan[i] : sample[i];
                    scanAbsorbance[i] = sample[i] > 0 && zero > 0 ? (float)Math.Log10(zero / sample[i]) : 0;
                }
                scanWavelength = wl;
            }
            RunFunction(FunctionSampleScan);
        }

        public void GetSampleScanResults(out string resultsXml)
        {
            lock (sync)
                resultsXml = string.Format("<SampleScanResults><Points>{0}</Points></SampleScanResults>", scanAbsorbance == null ? 0 : scanAbsorbance.Length);
        }

        public void GetScanData(out Array wavelength, out Array absorbance)
        {
            lock (sync)
            {
                wavelength = scanWavelength ?? new float[0];
                absorbance = scanAbsorbance ?? zeroScan ?? new float[0];
            }
        }

        public void EnablePdaLeakDetector(sbyte enable)
        {
            lock (sync)
                leakEnabled = enable != 0;
            SendStatus();
        }

        public void CalibratePdaLeakDetector()
        {
            lock (sync)
                leakCalibrated = leakEnabled;
        }

        public void GetPdaLeakDetectorCalibResults(out string resultsXml)
        {
            lock (sync)
                resultsXml = "<LeakDetectorCalibration><Result>" + (leakCalibrated ? "Passed" : "Failed") + "</Result></LeakDetectorCalibration>";
        }

        public void SetLeakDetectConfig(sbyte enable, int index)
        {
            EnablePdaLeakDetector(enable);
        }

        public void ResetNVRam()
        {
            lock (sync)
            {
                lampHoursThreshold = 2000;
                tempController = 0;
                lampMemDevRequired = flowCellMemDevRequired = false;
            }
        }

        public void ResetAllDiagnostics()
        {
            lock (sync)
            {
                calibrationResults = verifyResults = "";
                zeroScan = scanWavelength = scanAbsorbance = null;
                filterPosition = 2;
            }
            SendStatus();
        }

        public void ResetInstrument()
        {
            lock (sync)
            {
                state = StateIdle;
                function = FunctionNone;
                exclusiveOwner = null;
                filterPosition = 2;
            }
            SendStatus();
        }

        public void MinimizeInitialization()
        {
        }

        public void GetFullWavelenList(out Array wavelengths)
        {
            lock (sync)
            {
                float[] w = new float[diodes];
                for (int i = 0; i < diodes; i++)
                    w[i] = lambda1 + (lambda512 - lambda1) * i / (diodes - 1);
                wavelengths = w;
            }
        }

        public void SetCalibrationConstants(float lambda1, float lambda512, int calType)
        {
            lock (sync)
            {
                this.lambda1 = lambda1;
                this.lambda512 = lambda512;
                this.calType = calType;
            }
        }

        public void GetCalibrationConstants(out float lambda1, out float lambda512, out int calType)
        {
            lock (sync)
            {
                lambda1 = this.lambda1;
                lambda512 = this.lambda512;
                calType = this.calType;
            }
        }

        public void GetLampHistory(out string lampState, out string goodIgnitions, out string totalIgnitions, out Array history)
        {
            lock (sync)
            {
                lampState = lampOn ? "On" : "Off";
                goodIgnitions = this.goodIgnitions.ToString(CultureInfo.InvariantCulture);
                totalIgnitions = this.totalIgnitions.ToString(CultureInfo.InvariantCulture);
                string[] h = new string[lampHistory.Count];
                for (int i = 0; i < h.Length; i++)
                {
                    // The hours as the console reads them: whole hours, then minutes.
                    float hours = i < lampHistoryHours.Count ? lampHistoryHours[i] : lampHours;
                    h[i] = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", lampHistory[i], Math.Floor(hours), Math.Round((hours - Math.Floor(hours)) * 60));
                }
                history = h;
            }
        }

        /// <summary>
        /// A new lamp: its serial number and date go into the history, the counters start again.
        /// </summary>
        public void ChangeLamp(ref string serialNumber, float month, float day, float year)
        {
            lock (sync)
            {
                if (lampHistory.Count > 0)
                    lampHistoryHours.Add(lampHours);
                lampHistory.Add(string.Format(CultureInfo.InvariantCulture, "{0:0000}-{1:00}-{2:00},{3}", year, month, day, serialNumber));
                lampSerialNumber = serialNumber;
                lampHours = 0;
                goodIgnitions = totalIgnitions = lampOn ? 1 : 0;
            }
        }

        public void GetDiagnosticData(out string resultsXml)
        {
            lock (sync)
                resultsXml = string.Format(CultureInfo.InvariantCulture,
                    "<DiagnosticData><LampOn>{0}</LampOn><LampHours>{1:F1}</LampHours><LampHoursThreshold>{2:F0}</LampHoursThreshold><ReferenceEnergy>{3:F0}</ReferenceEnergy><ClockTime>{4}</ClockTime></DiagnosticData>",
                    lampOn ? "true" : "false", lampHours, lampHoursThreshold, lampOn ? Energy(254.0f, 1.0f) : 0, clockTime);
        }

        public void SetSwitchState(int sw, sbyte on)
        {
            lock (sync)
                switches[sw] = on != 0;
            SendStatus();
        }

        public void SetTemperatureControllerSetting(int setting)
        {
            lock (sync)
                tempController = setting;
        }

        public void GetTemperatureControllerSetting(out int setting)
        {
            lock (sync)
                setting = tempController;
        }

        public void SetLampMemDevRequired(sbyte required)
        {
            lock (sync)
                lampMemDevRequired = required != 0;
        }

        public void GetLampMemDevRequired(out sbyte required)
        {
            lock (sync)
                required = (sbyte)(lampMemDevRequired ? 1 : 0);
        }

        public void SetFlowCellMemDevRequired(sbyte required)
        {
            lock (sync)
                flowCellMemDevRequired = required != 0;
        }

        public void GetFlowCellMemDevRequired(out sbyte required)
        {
            lock (sync)
                required = (sbyte)(flowCellMemDevRequired ? 1 : 0);
        }

        /// <summary>
        /// The energy on each of the 512 diodes for the exposure (ms), with the filter at the position given;
        /// no exposure (0, as the console sends before it has optimized one) is the detector's own.
        /// </summary>
        public void ReadEnergy(out Array energy, float exposureTime, int shutterPosition)
        {
            if (exposureTime <= 0)
                exposureTime = ExposureTime;
            lock (sync)
            {
                float[] e = new float[diodes];
                for (int i = 0; shutterPosition != 1 && i < diodes; i++)
                {
                    // A diode collects the light over its width (five points across it).
                    double light = 0;
                    for (int k = -2; k <= 2; k++)
                    {
                        double wl = OpticalWavelength(i + k / 5.0);
                        double l = (lampOn ? DeuteriumLight(wl) : 0) + (mercuryLampFitted ? MercuryLight(wl) : 0);
                        light += l * (shutterPosition == 0 ? ErbiumTransmission(wl) : 1.0) / 5;
                    }
                    e[i] = (float)Math.Min(FullWell, light * exposureTime);
                }
                energy = e;
            }
        }

        /// <summary>The filter position now in the light path.</summary>
        protected int FilterPosition
        {
            get { lock (sync) return filterPosition; }
        }

        public void SetShutterPosition(int position)
        {
            if (position < 0 || position >= FilterTexts.Length)
                throw new ArgumentOutOfRangeException("position");
            lock (sync)
                filterPosition = position;
            SendStatus();
        }

        public string GetContext()
        {
            lock (sync)
                return context;
        }

        public void SetSerialNumber(string serialNumber)
        {
            lock (sync)
                this.serialNumber = serialNumber;
        }

        public void VisualID(int seconds)
        {
        }

        public void SetClockTime(uint time)
        {
            lock (sync)
                clockTime = time;
        }

        public void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume)
        {
            lock (sync)
            {
                flowCellType = type;
                flowCellDescription = description;
                flowCellPartNumber = partNumber;
                flowCellSerialNumber = serialNumber;
                flowCellPathLength = pathLength;
                flowCellVolume = volume;
            }
        }

        #endregion

        #region State

        _InstrStatus IcsStatus()
        {
            return state == StateError ? _InstrStatus.InstrStatus_Error : _InstrStatus.InstrStatus_Ready;
        }

        void StartRun()
        {
            state = StateRunning;
            function = FunctionChromatogram;
            int points = (int)Math.Max(0, runTime * 60 * SamplingRate);
            runData = new float[points];
            for (int i = 0; i < points; i++)
                runData[i] = lampOn ? (float)Math.Exp(-Math.Pow((i - points / 2.0) / (points / 10.0 + 1), 2)) : 0;
            // The run ends after its run time.
            runStart = DateTime.Now;
            spectraSent = -1;
            if (runTimer != null)
                runTimer.Dispose();
            runTimer = runTime <= 0 ? null : new Timer(delegate
            {
                lock (sync)
                {
                    if (state != StateRunning || function != FunctionChromatogram)
                        return;
                    state = StateIdle;
                    function = FunctionNone;
                }
                SendStatus();
            }, null, (int)(runTime * 60000), Timeout.Infinite);
        }

        /// <summary>
        /// The spectral channel's data acquired since the last read, as much as fits: first its header (the format
        /// Uniform3D_ZandX, units as UTF-16 text ending in a null, the wavelengths), then each spectrum (its time in minutes, the absorbance (AU) at each
        /// wavelength: the shot noise of the light one sample collects). Returns the number of bytes.
        /// </summary>
        int SpectraData(int room, byte[] data)
        {
            int points = (int)Math.Round((spectraEnd - spectraStart) / spectraResolution) + 1;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            if (spectraSent < 0)
            {
                byte[] units = Encoding.Unicode.GetBytes("nm\0" + "AU\0" + "nm\0");
                // Its auxiliary data: the detector, its calibration and the run's reference energies, as UTF-16 XML.
                StringBuilder aux = new StringBuilder("<PDASpectrum><Instrument>");
                Element(aux, "Model", detectorType);
                Element(aux, "Firmware", "1.60");
                Element(aux, "SerialNumber", serialNumber);
                Element(aux, "LampSN", lampSerialNumber);
                Element(aux, "LampHours", lampHours.ToString("F1", CultureInfo.InvariantCulture));
                aux.Append("</Instrument><Calibration>");
                Element(aux, "Lambda1", lambda1.ToString("F2", CultureInfo.InvariantCulture));
                Element(aux, "Lambda512", lambda512.ToString("F2", CultureInfo.InvariantCulture));
                Element(aux, "CalibrationType", calType.ToString(CultureInfo.InvariantCulture));
                aux.Append("</Calibration><AcquisitionParameters>");
                Element(aux, "SamplingRate", spectraRate.ToString(CultureInfo.InvariantCulture));
                aux.Append("</AcquisitionParameters><Spectra><Point3D><Data>");
                for (int i = 0; i < points; i++)
                    aux.AppendFormat(CultureInfo.InvariantCulture, "<Point><Y>{0:F0}</Y><Z>{1}</Z></Point>",
                        lampOn ? Energy(spectraStart + i * spectraResolution, ExposureTime) : 0, spectraStart + i * spectraResolution);
                aux.Append("</Data></Point3D></Spectra></PDASpectrum>");
                byte[] auxiliary = Encoding.Unicode.GetBytes(aux.ToString());
                int length = 2 + 2 + 8 + 6 + 6 + 2 + 12 + 6 + 2 + points * 4 + auxiliary.Length;
                writer.Write((ushort)length);
                writer.Write((byte)3);
                writer.Write((byte)1);
                writer.Write(0f);
                writer.Write(runTime);
                writer.Write(units, 0, 12);
                writer.Write((byte)1);
                writer.Write((byte)1);
                writer.Write(spectraRate);
                writer.Write(spectraStart);
                writer.Write(spectraEnd);
                writer.Write(units, 12, 6);
                writer.Write((ushort)points);
                for (int i = 0; i < points; i++)
                    writer.Write(spectraStart + i * spectraResolution);
                writer.Write(auxiliary);
                spectraSent = 0;
            }
            int acquired = (int)(Math.Min((DateTime.Now - runStart).TotalMinutes, runTime) * 60 * spectraRate);
            for (; spectraSent < acquired && stream.Length + 4 * (points + 1) <= room; spectraSent++)
            {
                writer.Write(spectraSent / spectraRate / 60);
                for (int i = 0; i < points; i++)
                {
                    double counts = Math.Max(1, (lampOn ? DeuteriumLight(spectraStart + i * spectraResolution) : 0) * 1000 / spectraRate);
                    double gauss = Math.Sqrt(-2 * Math.Log(1 - shotNoise.NextDouble())) * Math.Cos(2 * Math.PI * shotNoise.NextDouble());
                    writer.Write((float)(gauss / Math.Sqrt(counts) / Math.Log(10)));
                }
            }
            writer.Flush();
            stream.Position = 0;
            return stream.Read(data, 0, (int)stream.Length);
        }

        /// <summary>
        /// The deuterium lamp's energy (counts) at a wavelength for an exposure (ms).
        /// </summary>
        static float Energy(float wavelength, float exposureTime)
        {
            return (float)Math.Min(FullWell, DeuteriumLight(wavelength) * exposureTime);
        }

        /// <summary>A diode's full well (counts): brighter light saturates there.</summary>
        const double FullWell = 262143;

        /// <summary>The deuterium lamp's light (counts per ms): its continuum and its Balmer lines at 486.14 and 656.1 nm.</summary>
        static double DeuteriumLight(double wavelength)
        {
            double shape = Math.Exp(-Math.Pow((wavelength - 250.0) / 180.0, 2));
            double line = Math.Exp(-Math.Pow((wavelength - 656.1) / 2.0, 2)) * 0.8 + Math.Exp(-Math.Pow((wavelength - 486.14) / 2.0, 2)) * 0.3;
            return 1200.0 * (shape + line + 0.05);
        }

        /// <summary>The mercury lamp's emission lines (nm, counts per ms at the line's centre), as the optics blur them.</summary>
        static readonly double[,] MercuryLines = { { 253.652, 12000 }, { 312.889, 1200 }, { 404.656, 1600 }, { 435.833, 2500 }, { 546.074, 2500 } };

        static double MercuryLight(double wavelength)
        {
            double light = 0;
            for (int i = 0; i < MercuryLines.GetLength(0); i++)
                light += MercuryLines[i, 1] * Math.Exp(-0.5 * Math.Pow((wavelength - MercuryLines[i, 0]) / 0.4, 2));
            return light;
        }

        /// <summary>The erbium filter's transmission: a grey half with the erbium absorption bands (nm, peak absorbance, width nm).</summary>
        static readonly double[,] ErbiumBands = { { 256.46, 0.4, 3.0 }, { 378.914, 0.8, 2.5 }, { 521.4, 0.6, 3.0 } };

        static double ErbiumTransmission(double wavelength)
        {
            double absorbance = 0;
            for (int i = 0; i < ErbiumBands.GetLength(0); i++)
                absorbance += ErbiumBands[i, 1] * Math.Exp(-0.5 * Math.Pow((wavelength - ErbiumBands[i, 0]) / ErbiumBands[i, 2], 2));
            return 0.5 * Math.Pow(10, -absorbance);
        }

        /// <summary>The wavelength (nm) the optics put on a diode (fractional): 188 nm to 2 nm past the type's range.</summary>
        double OpticalWavelength(double diode)
        {
            double last = detectorType == "DetectorType_0" ? 502.0 : 802.0;
            return 188.0 + (last - 188.0) * diode / (diodes - 1);
        }

        /// <summary>Whether a mercury calibration lamp is fitted in the light path (done by hand at the detector).</summary>
        public bool MercuryLampFitted
        {
            get { lock (sync) return mercuryLampFitted; }
            set { lock (sync) mercuryLampFitted = value; }
        }

        float[] Spectrum(float start, float end, float rate, out float[] wavelengths)
        {
            int n = Math.Max(1, (int)Math.Abs(end - start) + 1);
            wavelengths = new float[n];
            float[] e = new float[n];
            for (int i = 0; i < n; i++)
            {
                wavelengths[i] = start + Math.Sign(end - start) * i;
                e[i] = lampOn ? Energy(wavelengths[i], ExposureTime) : 0;
            }
            return e;
        }

        static int CountOf(string text, string what)
        {
            int count = 0;
            for (int i = text.IndexOf(what, StringComparison.Ordinal); i >= 0; i = text.IndexOf(what, i + 1, StringComparison.Ordinal))
                count++;
            return count;
        }

        string StatusXml()
        {
            StringBuilder sb = new StringBuilder("<PDAStatus>");
            Element(sb, "State", state);
            Element(sb, "Function", function);
            Element(sb, "IsExclusive", exclusiveOwner != null ? "true" : "false");
            Element(sb, "FunctionTextID", function == FunctionNone ? NotActive : function);
            Element(sb, "LampOn", lampOn ? "true" : "false");
            Element(sb, "Lamp", lampOn ? LampOnText : LampOffText);
            Element(sb, "LedState", state == StateError ? "Red" : state == StateRunning ? "Green Flashing" : lampOn ? "Green" : "Off");
            sb.Append("<LedAlarm><Text></Text><TypeValue>0</TypeValue></LedAlarm>");
            Element(sb, "MbfCountdown", "0");
            Element(sb, "Autozeroed", autozeroed ? "true" : "false");
            Element(sb, "AutozeroEnergy", autozeroEnergy.ToString("F0", CultureInfo.InvariantCulture));
            Element(sb, "FilterPosition", FilterTexts[filterPosition]);
            Element(sb, "Wavelength", MonitorWavelength.ToString("F0", CultureInfo.InvariantCulture));
            // Absorbance at the monitor wavelength against the autozero energy (or the full scale before an autozero).
            Element(sb, "Absorbance", lampOn ? Math.Log10((autozeroed ? autozeroEnergy : 60000.0) / Energy(MonitorWavelength, 1.0f)).ToString("F4", CultureInfo.InvariantCulture) : "");
            Element(sb, "LeakDetectorState", LeakNone);
            Element(sb, "LeakDetectorConfig", leakEnabled ? LeakEnabled : LeakDisabled);
            Element(sb, "Switch1", switches[1] ? "true" : "false");
            Element(sb, "Switch2", switches[2] ? "true" : "false");
            // The rear panel's view: the contact closures and the (unwired) inputs, as ICS booleans.
            Element(sb, "SwitchState1", switches[1] ? BooleanOn : BooleanOff);
            Element(sb, "SwitchState2", switches[2] ? BooleanOn : BooleanOff);
            Element(sb, "RemoteInputState", BooleanOff);
            Element(sb, "LampInputState", BooleanOff);
            Element(sb, "ChartMarkInputState", BooleanOff);
            Element(sb, "AutoZeroInputState", BooleanOff);
            Element(sb, "DataMode", DataSingle);
            Element(sb, "HasFlowCellID", "true");
            Element(sb, "FlowCellType", flowCellType.ToString(CultureInfo.InvariantCulture));
            Element(sb, "FlowCellTypeStr", flowCellDescription);
            Element(sb, "FlowCellSerialNumberStr", flowCellSerialNumber);
            Element(sb, "FlowCellPathLengthMM", flowCellPathLength.ToString("F1", CultureInfo.InvariantCulture));
            Element(sb, "FlowCellVolumeUL", flowCellVolume.ToString("F1", CultureInfo.InvariantCulture));
            Element(sb, "LampSerialNumber", lampSerialNumber);
            Element(sb, "ActualExposureTime", ExposureTime.ToString(CultureInfo.InvariantCulture));
            Element(sb, "ActualSamplingRate", SamplingRate.ToString(CultureInfo.InvariantCulture));
            Element(sb, "Lambda1", lambda1.ToString("F2", CultureInfo.InvariantCulture));
            Element(sb, "Lambda512", lambda512.ToString("F2", CultureInfo.InvariantCulture));
            // The run's time so far and its length (minutes).
            Element(sb, "RunTime", (function == FunctionChromatogram ? Math.Min((DateTime.Now - runStart).TotalMinutes, runTime) : 0).ToString("F2", CultureInfo.InvariantCulture));
            Element(sb, "TotalRunTime", runTime.ToString("F2", CultureInfo.InvariantCulture));
            // The lamp has no memory device: its serial number and ignitions are entered by hand (Change Lamp's Install).
            Element(sb, "HasLampMemDevice", "false");
            Element(sb, "LampHours", lampHours.ToString("F1", CultureInfo.InvariantCulture));
            Element(sb, "LampHoursThreshold", lampHoursThreshold.ToString("F0", CultureInfo.InvariantCulture));
            sb.Append("</PDAStatus>");
            return sb.ToString();
        }

        string ConfigurationXml()
        {
            StringBuilder sb = new StringBuilder("<PDAConfiguration>");
            lock (sync)
            {
                Element(sb, "IcsVersion", "1.60");
                Element(sb, "SerialNumber", serialNumber);
                Element(sb, "FirmwareVersion", "1.60");
                Element(sb, "Checksum", Checksum(serialNumber + "1.60"));
                Element(sb, "DetectorType", detectorType);
                Element(sb, "ShutterIdleEnabled", "true");
                Element(sb, "SupportsReducedIO", "false");
                Element(sb, "SupportsTempControl", "true");
                Element(sb, "SupportsLampMemDevice", "true");
                Element(sb, "SupportsFlowCellMemDevice", "true");
                Element(sb, "SupportsCoolerHardware", "false");
                sb.AppendFormat(CultureInfo.InvariantCulture,
                    "<FlowCellType>{0}</FlowCellType><FlowCellDescription>{1}</FlowCellDescription><FlowCellPartNumber>{2}</FlowCellPartNumber><FlowCellSerialNumber>{3}</FlowCellSerialNumber><FlowCellPathLength>{4}</FlowCellPathLength><FlowCellVolume>{5}</FlowCellVolume>",
                    flowCellType, Escape(flowCellDescription), Escape(flowCellPartNumber), Escape(flowCellSerialNumber), flowCellPathLength, flowCellVolume);
            }
            sb.Append("</PDAConfiguration>");
            return sb.ToString();
        }

        /// <summary>The firmware's checksum as the module information shows it (a 16-bit sum over its identification).</summary>
        static string Checksum(string text)
        {
            int sum = 0;
            foreach (char c in text ?? "")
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
            lock (sync)
            {
                if (id == "")
                    return;
                xml = StatusXml();
                current = IcsStatus().ToString();
            }
            try
            {
                ElveZa.ChannelBuffer b = buffer as ElveZa.ChannelBuffer;
                if (b == null)
                {
                    b = ElveZa.StatusCollator.TheCollator.CreateChannelBuffer(id, false,
                        new string[] { "Lamp Energy" }, new string[] { "LampEnergy" }, new int[] { 1000 }, new string[] { "counts" });
                    buffer = b;
                }
                b.OnStatusDetail(current, xml);
                b.OnChannelStatusData(new object[] { new float[] { lampOn ? Energy(254.0f, 1.0f) : 0 } });
            }
            catch (Exception)
            {
                buffer = null;
            }
        }

        #endregion
    }
}
