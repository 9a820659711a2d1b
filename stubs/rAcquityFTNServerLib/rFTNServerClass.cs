// Stand-in for the rFTN sample manager's COM server library (rAcquityFTNServerLib): one flow-through-needle sample
// manager with its column compartment (heater, column valve, eCord column chip) and its sample organizer
// (elevator with shelves, shuttle axes, plate latch, dump valve), written from the calls the driver (082) makes.
// It keeps its state and answers from it: the configuration XML (packed two ASCII bytes per UTF-16 char,
// IcsVersion 1.60), the status detail XML (with the ICS texts of the module's ICS resource file), the results of
// its tests and calibrations, the bed layout (one for each instrument id) and the organizer's plate status. Like
// the real server it sends its status to the instrument server's status collator once it is identified (it runs
// inside the server process, where the driver creates it, so it writes to the collator's channel buffer directly).
// The objects of one instrument id in the process are one module with one state, as the server's systems and the
// instrument system each make their own.
// Temperatures are in degrees C, lengths in mm, volumes in microlitres.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Threading;
using INSTRUMENTIFCLib;

namespace rAcquityFTNServerLib
{
    /// <summary>
    /// The sample manager's own commands (diagnostics, calibration, maintenance, eCord).
    /// </summary>
    public interface IrFTNDiagnostics
    {
        string GetContext();
        void ShutterMotorMoveDiag(int location);
        void ShuttleMotorMoveDiag(int location);
        void SampSyrMotorMoveDiag(int location);
        void RMoveDiag(int location);
        void TMoveDiag(int location);
        void ZMoveDiag(int location);
        void ZPrimeMoveDiag(int location);
        void SetInjectValvePosition(int position);
        void SetSampleSyringeValvePosition(int position);
        void SetNeedlePosition(int position);
        void SetTrayPosition(int degrees);
        void SetValvePosition(int position);
        void SetClockTime(uint time);
        void RunDiagnostics(string xml);
        void GetDiagnosticData(out string resultsXml);
        void SetColumnTemp(sbyte on, float temp);
        void SetSampleTemp(sbyte on, float temp);
        void SetPreheater(int mode);
        void SetSpotLight(sbyte on);
        void SetChamberLight(sbyte on);
        void SetBothLights(sbyte on);
        void TurnLightOn(sbyte on);
        void SetSolenoidPump(int pump, sbyte on);
        void SetInjCntThreshold(int threshold);
        void SetInjCnt(int count);
        void SetColumnModuleValveCyclesThreshold(int threshold);
        void SetColumnModuleValveCyclesCnt(int count);
        void SetNeedleSize(float size);
        void SetLoopSize(float size);
        void SetSampSyrSize(int size);
        void SetSwitchState(int sw, sbyte on);
        void SetLeakDetectConfig(sbyte enable, int leakDetector);
        void SetSerialNumber(string serialNumber);
        void WarnOnMissingVial(sbyte on);
        void RequireEcord(sbyte on);
        void VisualID(int seconds);
        void ResetInstrument();
        void ResetNVRam();
        void PrimeSystemDI(float cycles, float time);
        void WashNeedle(float washTime);
        void ChangeNeedle();
        void ChangeSeal();
        void ChangeSampleSyringe();
        void DisableMotors();
        void ParkInjectValve();
        void CalibrateTray(int stepNumber);
        void GetCalibrateTrayResults(out string resultsXml);
        void StartRCalibration();
        void JogForCalibrateR(int axis, float mmToMove);
        void CalibrateR();
        void GetCalibrateRResults(out string resultsXml);
        void StartZCalibration();
        void JogForCalibrateZ(float mmToMove);
        void CalibrateZ();
        void GetCalibrateZResults(out string resultsXml);
        void NeedleSealReadinessTest();
        void GetNeedleSealReadinessResults(out string resultsXml);
        void StaticTestSampleSyr();
        void GetStaticTestSampleSyrResults(out string resultsXml);
        void HeaterCoolerUserCheck();
        void GetHeaterCoolerUserCheckResults(out string resultsXml);
        void HeaterCoolerServDiagTest();
        void GetHeaterCoolerServDiagTestResults(out string resultsXml);
        void SCReadData(int dataType, out string data);
        void SCReadFile(string path);
        void SCSetInjCntThreshold(int injections);
        void SCSetUserComment(string comment);
        void SCGetUserComment(out string comment);
    }

    /// <summary>
    /// The sample organizer's (elevator's) commands.
    /// </summary>
    public interface IElevatorDiagnostics
    {
        void SetSampleOrganizerID(string serialNumber, string ipAddress);
        void GetSampleOrganizerID(out string serialNumber, out string ipAddress);
        void SetSampleOrganizerSerialNumber(string serialNumber);
        void ConfigureSampleOrganizer();
        void GetSampleOrganizerConfiguration(out string configurationXml);
        void GetSampleOrganizerPlateStatus(out string plateStatusXml);
        void GetSampleOrganizerPlate(int plate);
        void PutSampleOrganizerPlate(sbyte toShelf);
        void SetSampleOrganizerTemperature(float temperature);
        void MoveSampleOrganizerAxis(int axis, int sensor);
        void MoveSampleOrganizerZAxis(int sensor, float millimeters);
        void ScanSampleOrganizer(sbyte validate);
        void ResetSONVRam();
        void SOPlateTransfer(int cycles);
        void SOPlateSensor(sbyte on);
        void SOSetPlateLatch(sbyte on);
        void SOSetDumpValve(sbyte on);
        void SODisableShelfCheck(sbyte on);
    }

    /// <summary>
    /// The sample manager's server object.
    /// </summary>
    public class rFTNServerClass : IInstrument3, IAutoSampler, IrFTNDiagnostics, IElevatorDiagnostics
    {
        /// <summary>The ICS enumeration texts the status carries (the same as the ICS resource file's).</summary>
        public const string StateInitializing = "Initializing", StateIdle = "Idle", StateRunning = "Running", StateError = "Error";
        public const string FunctionNone = "None", FunctionInject = "Inject", FunctionPrime = "Prime", FunctionWash = "Wash Needle",
            FunctionDiagnostic = "Diagnostic", FunctionCalibrate = "Calibrate", FunctionStartup = "Startup";
        // The tests run as their own functions, which their dialogs watch for.
        public const string FunctionSealTest = "Seal Readiness Test", FunctionStaticTest = "Static Sample Syringe Test",
            FunctionCalibrateTray = "Calibrate Tray", FunctionHeaterCheck = "Sample Heater Cooler Check",
            FunctionHeaterServiceTest = "Sample Heater Cooler Service Test";
        const int TestSeconds = 5;
        public const string FunctionScan = "Scan", NotActive = "Not Active", Scanning = "Scanning";
        public const string InjectValveParked = "Inject Valve Parked", MotorCurrentDisabled = "Motor Current Disabled";
        public const string Off = "Off", Controlling = "Controlling";
        public const string LeakNone = "No Leak", LeakDisabled = "Disabled", LeakEnabled = "Enabled";
        public const int Shelves = 21;

        const float ambient = 22.0f;

        readonly object sync = new object();
        readonly InjectStart injectStart = new InjectStart();
        readonly object sendSync = new object();
        string id = "";
        string exclusiveOwner;
        string serialNumber = "", firmwareVersion = "1.60.21", context = "";
        string state = StateIdle, function = FunctionNone;
        int busyUntil, busySeconds;
        bool columnOn, sampleOn;
        float columnSet = 30, sampleSet = 10, columnTemp = ambient, sampleTemp = ambient;
        int preheater = 1;
        int columnValve = 1, injectValve = 2, syringeValve = 1, needle, tray;
        int rAxis = 1, tAxis = 1, zAxis = 1, zPrime = 1, syringeMotor = 1, shutter = 1, shuttle = 1;
        bool spotLight, chamberLight, washPump, aspirationPump;
        int injections, injectionThreshold = 50000, valveCycles, valveThreshold = 25000;
        float needleSize = 15, loopSize = 50;
        int syringeSize = 100;
        readonly bool[] switches = new bool[8];
        readonly bool[] leakEnabled = { true, true, true };
        bool warnMissingVial = true, requireEcord;
        int visualIdUntil;
        uint clock;
        string lastDiagnostic = "";
        // Calibration: the steps done and the offsets jogged so far.
        int trayStep;
        bool rCalibrating, zCalibrating;
        float rJog, tJog, zJog, rOffset, tOffset, zOffset;
        string trayResults = "", rResults = "", zResults = "", sealResults = "", staticResults = "", heaterCheckResults = "", heaterServResults = "";
        // eCord column chip.
        int columnInjections, columnInjectionThreshold;
        float columnMaxPressure, columnMaxTemperature;
        DateTime columnFirstInjection, columnLastInjection, columnMaxPressureDate, columnMaxTemperatureDate;
        string columnComment = "";
        // Sample organizer.
        string soSerialNumber = "", soAddress = "";
        float soTemperature = 20;
        readonly string[] shelves = new string[Shelves + 1];
        int shuttlePlate;
        readonly int[] soAxes = new int[3];
        int soZSensor;
        float soZ;
        bool soLatch, soDumpValve, soPlateSensor, soShelfCheckDisabled;
        int soTransfers;
        // The bed layout is the device's: every object of one instrument id in the process (a driver each for the
        // server's systems) answers with the same.
        static readonly Dictionary<string, string> bedLayouts = new Dictionary<string, string>();
        object buffer;
        Timer statusTimer;
        // The objects of one instrument id in the process (a driver each for the server's systems) are one module: each
        // hands what it changes to the others with its status, and the first one alone runs the module's clock.
        static readonly Dictionary<string, List<rFTNServerClass>> modules = new Dictionary<string, List<rFTNServerClass>>();
        static readonly FieldInfo[] moduleFields = Array.FindAll(typeof(rFTNServerClass).GetFields(BindingFlags.Instance | BindingFlags.NonPublic),
            f => f.Name != "statusTimer");

        #region IInstrument

        public void Identify(string instrumentId, int timeout)
        {
            lock (sync)
            {
                id = instrumentId;
                int hash = instrumentId.IndexOf('#');
                serialNumber = hash >= 0 ? instrumentId.Substring(hash + 1) : instrumentId;
            }
            rFTNServerClass first;
            lock (modules)
            {
                if (!modules.ContainsKey(instrumentId))
                    modules[instrumentId] = new List<rFTNServerClass>();
                if (!modules[instrumentId].Contains(this))
                    modules[instrumentId].Add(this);
                first = modules[instrumentId][0];
            }
            if (first != this)
                lock (first.sendSync)
                    lock (first.sync)
                        first.Share(this);
            else if (statusTimer == null)
                statusTimer = new Timer(delegate { Tick(); }, null, 0, 1000);
        }

        void Share(rFTNServerClass peer)
        {
            foreach (FieldInfo field in moduleFields)
                field.SetValue(peer, field.GetValue(this));
        }

        public void RequestExclusive(string client, out sbyte granted)
        {
            sbyte given = 0;
            Set(() =>
            {
                given = (sbyte)(exclusiveOwner == null || exclusiveOwner == client ? 1 : 0);
                if (given != 0)
                    exclusiveOwner = client;
            });
            granted = given;
        }

        public void ReleaseExclusive()
        {
            Set(() => exclusiveOwner = null);
        }

        public void GetConfiguration(out string configuration)
        {
            string xml;
            lock (sync)
                xml = string.Format(CultureInfo.InvariantCulture,
                    "<AutosamplerConfig><IcsVersion>1.60</IcsVersion><ProductID>FTN_1</ProductID><SerialNumber>{0}</SerialNumber>" +
                    "<FirmwareVersion>{1}</FirmwareVersion><Checksum>{2:X4}</Checksum>" +
                    "<ColumnModuleType>CH30A_3</ColumnModuleType><ColumnModuleValveType>ColumnModuleValveType_1</ColumnModuleValveType>" +
                    "<ColumnModulePreheaterPresent>True</ColumnModulePreheaterPresent><ColumnModuleMinTemp>4.0</ColumnModuleMinTemp>" +
                    "<ColumnModuleMaxTemp>90.0</ColumnModuleMaxTemp><SampleHeaterCooler>True</SampleHeaterCooler>" +
                    "<MinSampleSupTempDegC>4.0</MinSampleSupTempDegC><MaxSampleSupTempDegC>40.0</MaxSampleSupTempDegC>" +
                    "<HasAspirationPump>True</HasAspirationPump><PressXDucerPresent>True</PressXDucerPresent>" +
                    "<Elevator>{3}</Elevator><ElevatorSerialNumber>{4}</ElevatorSerialNumber><ElevatorFirmwareVersion>1.20.4</ElevatorFirmwareVersion>" +
                    "<NeedleSizeUl>{5}</NeedleSizeUl><LoopSizeUl>{6}</LoopSizeUl><SampleSyrSizeUl>{7}</SampleSyrSizeUl>" +
                    "<WarnOnMissingVial>{8}</WarnOnMissingVial><ChamberLight>{9}</ChamberLight><RequireEcord>{10}</RequireEcord>" +
                    "<PreHeaterConfig>PreHeaterConfig_{11}</PreHeaterConfig></AutosamplerConfig>",
                    Escape(serialNumber), firmwareVersion, Checksum(firmwareVersion), soSerialNumber != "" ? "True" : "False",
                    Escape(soSerialNumber), needleSize, loopSize, syringeSize, Bool(warnMissingVial), Bool(chamberLight), Bool(requireEcord), preheater);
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

        public void Stop(_InstrStopType stopType)
        {
            injectStart.Disarm();
            Set(Idle);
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

        /// <summary>
        /// A run is one injection: the counters go up. Under run-time control the run is armed; the injection
        /// (DrawSample) starts it.
        /// </summary>
        public void EnableRun(sbyte waitForExternalTrigger, float runTime)
        {
            if (waitForExternalTrigger == 0)
                TriggerMethod();
            else
                injectStart.Arm(runTime, null);
        }

        public void TriggerMethod()
        {
            Set(Inject);
            injectStart.Start();
        }

        /// <summary>
        /// An injection: the injector is busy a while, the counters go up.
        /// </summary>
        void Inject()
        {
            lock (sync)
            {
                Busy(FunctionInject, 3);
                state = StateRunning;
                injections++;
                columnInjections++;
                DateTime now = DateTime.Now;
                if (columnFirstInjection == DateTime.MinValue)
                    columnFirstInjection = now;
                columnLastInjection = now;
                if (3500f > columnMaxPressure)
                {
                    columnMaxPressure = 3500f;
                    columnMaxPressureDate = now;
                }
                if (columnTemp > columnMaxTemperature)
                {
                    columnMaxTemperature = columnTemp;
                    columnMaxTemperatureDate = now;
                }
            }
        }

        public void SetSystemComponents(string systemName, string machineName, int count, string[] instruments)
        {
        }

        public void AtMethodConditions(out sbyte atConditions)
        {
            lock (sync)
                atConditions = (sbyte)(state == StateIdle && (!columnOn || Math.Abs(columnTemp - columnSet) < 1)
                    && (!sampleOn || Math.Abs(sampleTemp - sampleSet) < 1) ? 1 : 0);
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
            return printType == _InstrPrintType.InstrPrint_html ? "<p>Sample Manager</p>" : "Sample Manager";
        }

        #endregion

        #region IAutoSampler

        public void GetBedLayout(out string bedLayoutXml)
        {
            lock (bedLayouts)
                if (!bedLayouts.TryGetValue(id, out bedLayoutXml))
                    bedLayoutXml = "<BedLayout><Plates></Plates></BedLayout>";
        }

        public void SetBedLayout(string bedLayoutXml)
        {
            lock (bedLayouts)
                bedLayouts[id] = bedLayoutXml ?? "";
        }

        /// <summary>The injection, as TriggerMethod's; it gives the inject start to the instruments armed for the run.</summary>
        public void DrawSample(_InstrSampleInjection source, int flags, _InstrSampleInjection destination)
        {
            Set(Inject);
            InjectStart.Close();
        }

        #endregion

        #region IrFTNDiagnostics: motors, valves, lights

        public string GetContext()
        {
            lock (sync)
                return context;
        }

        public void ShutterMotorMoveDiag(int location) { Set(() => shutter = location); }
        public void ShuttleMotorMoveDiag(int location) { Set(() => shuttle = location); }
        public void SampSyrMotorMoveDiag(int location) { Set(() => syringeMotor = location); }
        public void RMoveDiag(int location) { Set(() => rAxis = location); }
        public void TMoveDiag(int location) { Set(() => tAxis = location); }
        public void ZMoveDiag(int location) { Set(() => zAxis = location); }
        public void ZPrimeMoveDiag(int location) { Set(() => zPrime = location); }
        public void SetInjectValvePosition(int position) { Set(() => injectValve = position); }
        public void SetSampleSyringeValvePosition(int position) { Set(() => syringeValve = position); }
        public void SetNeedlePosition(int position) { Set(() => needle = position); }
        public void SetTrayPosition(int degrees) { Set(() => tray = ((degrees % 360) + 360) % 360); }

        /// <summary>
        /// A new column valve position is one valve cycle.
        /// </summary>
        public void SetValvePosition(int position)
        {
            Set(() => { if (position != columnValve) valveCycles++; columnValve = position; });
        }

        public void SetClockTime(uint time) { Set(() => clock = time); }
        public void SetSpotLight(sbyte on) { Set(() => spotLight = on != 0); }
        public void SetChamberLight(sbyte on) { Set(() => chamberLight = on != 0); }
        public void SetBothLights(sbyte on) { Set(() => spotLight = chamberLight = on != 0); }
        public void TurnLightOn(sbyte on) { Set(() => chamberLight = on != 0); }

        /// <summary>
        /// pump 0: the wash solenoid pump, 1: the aspiration pump.
        /// </summary>
        public void SetSolenoidPump(int pump, sbyte on)
        {
            Set(() => { if (pump == 0) washPump = on != 0; else aspirationPump = on != 0; });
        }

        public void SetColumnTemp(sbyte on, float temp) { Set(() => { columnOn = on != 0; if (columnOn) columnSet = temp; }); }
        public void SetSampleTemp(sbyte on, float temp) { Set(() => { sampleOn = on != 0; if (sampleOn) sampleSet = temp; }); }
        public void SetPreheater(int mode) { Set(() => preheater = mode); }
        public void SetInjCntThreshold(int threshold) { Set(() => injectionThreshold = threshold); }
        public void SetInjCnt(int count) { Set(() => injections = count); }
        public void SetColumnModuleValveCyclesThreshold(int threshold) { Set(() => valveThreshold = threshold); }
        public void SetColumnModuleValveCyclesCnt(int count) { Set(() => valveCycles = count); }
        // The sizes come as the index of the size in its list (the driver sends its size enumeration); the status gives uL.
        static readonly float[] NeedleSizesUl = { 15, 30 }, LoopSizesUl = { 0, 50, 100, 250, 1000 };
        static readonly int[] SyringeSizesUl = { 100, 250, 500 };
        public void SetNeedleSize(float size) { Set(() => needleSize = NeedleSizesUl[(int)size]); }
        public void SetLoopSize(float size) { Set(() => loopSize = LoopSizesUl[(int)size]); }
        public void SetSampSyrSize(int size) { Set(() => syringeSize = SyringeSizesUl[size]); }
        public void SetSwitchState(int sw, sbyte on) { Set(() => switches[Math.Max(0, Math.Min(switches.Length - 1, sw))] = on != 0); }

        /// <summary>
        /// leakDetector 0: the upper sample, 1: the lower sample, 2: the column compartment's, 3: all of them.
        /// </summary>
        public void SetLeakDetectConfig(sbyte enable, int leakDetector)
        {
            Set(() =>
            {
                for (int i = 0; i < leakEnabled.Length; i++)
                    if (leakDetector == i || leakDetector >= leakEnabled.Length)
                        leakEnabled[i] = enable != 0;
            });
        }

        public void SetSerialNumber(string serialNumber) { Set(() => this.serialNumber = serialNumber ?? ""); }
        public void WarnOnMissingVial(sbyte on) { Set(() => warnMissingVial = on != 0); }
        public void RequireEcord(sbyte on) { Set(() => requireEcord = on != 0); }
        public void VisualID(int seconds) { Set(() => visualIdUntil = Environment.TickCount + seconds * 1000); }
        /// <summary>
        /// Ends what runs; the motors are powered and homed, a parked inject valve goes to load.
        /// </summary>
        public void ResetInstrument()
        {
            Set(() => { Idle(); rAxis = tAxis = zAxis = zPrime = 1; injectValve = injectValve == 1 ? 2 : injectValve; });
        }

        /// <summary>
        /// Back to the factory settings: temperatures off, counters and calibrations cleared, axes home.
        /// </summary>
        public void ResetNVRam()
        {
            Set(() =>
            {
                Idle();
                columnOn = sampleOn = false;
                injections = valveCycles = 0;
                rOffset = tOffset = zOffset = 0;
                trayResults = rResults = zResults = sealResults = staticResults = "";
                rAxis = tAxis = zAxis = zPrime = 1;
                for (int i = 0; i < leakEnabled.Length; i++)
                    leakEnabled[i] = true;
            });
        }

        /// <summary>
        /// The xml names the diagnostic by its root element; a Startup one runs the startup (wash, purge, temperatures).
        /// </summary>
        public void RunDiagnostics(string xml)
        {
            Set(() =>
            {
                lastDiagnostic = xml;
                if (xml.StartsWith("<Startup>"))
                {
                    float t;
                    string column = Element(xml, "ColumnTemperature"), sample = Element(xml, "SampleTemperature");
                    if (column != null && float.TryParse(column, NumberStyles.Float, CultureInfo.InvariantCulture, out t))
                    {
                        columnOn = t != 0;
                        columnSet = columnOn ? t : columnSet;
                    }
                    if (sample != null && float.TryParse(sample, NumberStyles.Float, CultureInfo.InvariantCulture, out t))
                    {
                        sampleOn = t != 0;
                        sampleSet = sampleOn ? t : sampleSet;
                    }
                    Busy(FunctionStartup, 5);
                }
                else
                    Busy(FunctionDiagnostic, 2);
            });
        }

        /// <summary>
        /// The module's diagnostic report: "name: value" lines, as the console's summary reads them.
        /// </summary>
        public void GetDiagnosticData(out string resultsXml)
        {
            lock (sync)
                resultsXml = string.Format(CultureInfo.InvariantCulture,
                    "Version: {0} CS: {1:X4}\r\nSM sn: {2}\r\nInjections: {3}\r\nRun cnt. threshold: {4}\r\n" +
                    "External column manager valve moves: {5}\r\nExternal column manager valve move threshold: {6}\r\n" +
                    "Configured Instrument Volumes:\r\nSample syringe volume: {7}\r\nExtension loop volume: {8}\r\nNeedle volume: {9}\r\n" +
                    "Clock time: {10}\r\nR offset: {11:F2}\r\nT offset: {12:F2}\r\nZ offset: {13:F2}\r\nLast diagnostic: {14}\r\n",
                    firmwareVersion, Checksum(firmwareVersion), serialNumber, injections, injectionThreshold, valveCycles, valveThreshold,
                    syringeSize, loopSize, needleSize, clock, rOffset, tOffset, zOffset, lastDiagnostic);
        }

        #endregion

        #region IrFTNDiagnostics: prime, wash, maintenance

        /// <summary>
        /// Primes the syringes: busy for the time given (seconds), at least a second a cycle.
        /// </summary>
        public void PrimeSystemDI(float cycles, float time)
        {
            Set(() => Busy(FunctionPrime, Math.Max((int)Math.Ceiling(time), (int)Math.Ceiling(cycles))));
        }

        public void WashNeedle(float washTime)
        {
            Set(() => { needle = 2; Busy(FunctionWash, Math.Max(1, (int)Math.Ceiling(washTime))); });
        }

        // A part's replacement holds the module in its diagnostic function (the parts at their replacement positions)
        // until it is reset.
        public void ChangeNeedle() { Set(() => { zAxis = 2; needle = 0; Hold(); }); }
        public void ChangeSeal() { Set(() => { zAxis = 2; needle = 3; Hold(); }); }
        public void ChangeSampleSyringe() { Set(() => { syringeMotor = 2; Hold(); }); }

        void Hold()
        {
            state = StateRunning;
            function = FunctionDiagnostic;
            busyUntil = 0;
        }
        public void DisableMotors() { Set(() => rAxis = tAxis = zAxis = zPrime = 0); }
        public void ParkInjectValve() { Set(() => injectValve = 1); }

        #endregion

        #region IrFTNDiagnostics: calibrations and tests

        /// <summary>
        /// The tray calibration goes by steps (1, 2, ...); each step turns the tray a quarter and records its offset
        /// (degrees).
        /// </summary>
        public void CalibrateTray(int stepNumber)
        {
            Set(() =>
            {
                trayStep = stepNumber;
                tray = (stepNumber * 90) % 360;
                trayResults = string.Format(CultureInfo.InvariantCulture,
                    "<CalibrateTrayResults><Step>{0}</Step><TrayPosition>{1}</TrayPosition><RotaryTrayOffset>{2:F1}</RotaryTrayOffset></CalibrateTrayResults>",
                    stepNumber, tray, 0.4f * stepNumber);
                Busy(FunctionCalibrateTray, TestSeconds);
            });
        }

        public void GetCalibrateTrayResults(out string resultsXml) { lock (sync) resultsXml = trayResults; }

        public void StartRCalibration()
        {
            Set(() => { rCalibrating = true; rJog = tJog = 0; state = StateRunning; function = FunctionCalibrate; busyUntil = 0; });
        }

        /// <summary>
        /// axis 1: R, 2: theta, 3: Z (ServerLibEnum.AxisToJog).
        /// </summary>
        public void JogForCalibrateR(int axis, float mmToMove)
        {
            Set(() => { if (axis == 2) tJog += mmToMove; else rJog += mmToMove; });
        }

        public void CalibrateR()
        {
            Set(() =>
            {
                bool passed = rCalibrating && Math.Abs(rJog) <= 5 && Math.Abs(tJog) <= 5;
                if (passed)
                {
                    rOffset += rJog;
                    tOffset += tJog;
                }
                rResults = string.Format(CultureInfo.InvariantCulture,
                    "<CalibrateRResults><Passed>{0}</Passed><ROffset>{1:F2}</ROffset><TOffset>{2:F2}</TOffset></CalibrateRResults>",
                    passed ? "true" : "false", rOffset, tOffset);
                rCalibrating = false;
                Idle();
            });
        }

        public void GetCalibrateRResults(out string resultsXml) { lock (sync) resultsXml = rResults; }

        public void StartZCalibration()
        {
            Set(() => { zCalibrating = true; zJog = 0; state = StateRunning; function = FunctionCalibrate; busyUntil = 0; });
        }

        public void JogForCalibrateZ(float mmToMove) { Set(() => zJog += mmToMove); }

        public void CalibrateZ()
        {
            Set(() =>
            {
                bool passed = zCalibrating && Math.Abs(zJog) <= 5;
                if (passed)
                    zOffset += zJog;
                zResults = string.Format(CultureInfo.InvariantCulture,
                    "<CalibrateZResults><Passed>{0}</Passed><ZOffset>{1:F2}</ZOffset></CalibrateZResults>", passed ? "true" : "false", zOffset);
                zCalibrating = false;
                Idle();
            });
        }

        public void GetCalibrateZResults(out string resultsXml) { lock (sync) resultsXml = zResults; }

        /// <summary>
        /// The seal holds when the inject valve can be closed on it (it is not parked).
        /// </summary>
        public void NeedleSealReadinessTest()
        {
            Set(() =>
            {
                bool passed = injectValve != 1;
                sealResults = string.Format(CultureInfo.InvariantCulture,
                    "<NeedleSealReadinessResults><PassNeedleSealReadiness>{0}</PassNeedleSealReadiness>" +
                    "<PressureDifferentialFlowing_PSI>{1:F1}</PressureDifferentialFlowing_PSI><FlowRateUsed_MLperMIN>0.500</FlowRateUsed_MLperMIN>" +
                    "</NeedleSealReadinessResults>", Bool(passed), passed ? 12.5 : 900.0);
                Busy(FunctionSealTest, TestSeconds);
            });
        }

        public void GetNeedleSealReadinessResults(out string resultsXml) { lock (sync) resultsXml = sealResults; }

        /// <summary>
        /// The sample syringe holds pressure (psi; volumes in uL) when its valve is closed toward the needle.
        /// </summary>
        public void StaticTestSampleSyr()
        {
            Set(() =>
            {
                bool passed = syringeValve != 2;
                float end = passed ? 4985 : 1200;
                staticResults = string.Format(CultureInfo.InvariantCulture,
                    "<StaticTestSampleSyrResults><PressFinished>{0}</PressFinished><TestPressPsi>5000</TestPressPsi>" +
                    "<CompressVolUl>{1:F1}</CompressVolUl><DecompressVolUl>{2:F1}</DecompressVolUl><StarPressPsi>5000</StarPressPsi>" +
                    "<EndPressPsi>{3:F0}</EndPressPsi><DeltaPressPsi>{4:F0}</DeltaPressPsi><AvrLeakPsiSec>{5:F2}</AvrLeakPsiSec></StaticTestSampleSyrResults>",
                    Bool(passed), syringeSize * 0.04, syringeSize * 0.039, end, 5000 - end, (5000 - end) / 30);
                Busy(FunctionStaticTest, TestSeconds);
            });
        }

        public void GetStaticTestSampleSyrResults(out string resultsXml) { lock (sync) resultsXml = staticResults; }

        /// <summary>
        /// The compartment holds its set point within 2 degrees (off: the supported range).
        /// </summary>
        public void HeaterCoolerUserCheck()
        {
            Set(() =>
            {
                heaterCheckResults = string.Format(CultureInfo.InvariantCulture,
                    "<HeaterCoolerUserCheckResults><ActualCompartmentDegC>{0:F1}</ActualCompartmentDegC><CompartmentSetPointDegC>{1:F1}</CompartmentSetPointDegC>" +
                    "<AmbientDegC>{2:F1}</AmbientDegC><MinSampleSupTempDegC>{3:F1}</MinSampleSupTempDegC><MaxSampleSupTempDegC>{4:F1}</MaxSampleSupTempDegC>" +
                    "</HeaterCoolerUserCheckResults>", sampleTemp, sampleOn ? sampleSet : ambient, ambient, sampleOn ? sampleSet - 2 : 4, sampleOn ? sampleSet + 2 : 40);
                Busy(FunctionHeaterCheck, TestSeconds);
            });
        }

        public void GetHeaterCoolerUserCheckResults(out string resultsXml) { lock (sync) resultsXml = heaterCheckResults; }

        /// <summary>
        /// The cooler's service test: the compartment cools from ambient at its rate (degrees C a minute).
        /// </summary>
        public void HeaterCoolerServDiagTest()
        {
            Set(() =>
            {
                heaterServResults = string.Format(CultureInfo.InvariantCulture,
                    "<HeaterCoolerServDiagTestResults><Pass>true</Pass><AmbientDegC>{0:F1}</AmbientDegC><PassCoolRateCriteriaDegCpMin>0.5</PassCoolRateCriteriaDegCpMin>" +
                    "<SampleCompTempDropDegC>6.0</SampleCompTempDropDegC><HeatSinkCoolingRateDegCpMin>1.2</HeatSinkCoolingRateDegCpMin></HeaterCoolerServDiagTestResults>", ambient);
                Busy(FunctionHeaterServiceTest, TestSeconds);
            });
        }

        public void GetHeaterCoolerServDiagTestResults(out string resultsXml) { lock (sync) resultsXml = heaterServResults; }

        #endregion

        #region IrFTNDiagnostics: eCord

        /// <summary>
        /// dataType 1: manufacturing data, 2: summary data, 3: sample set and comment data.
        /// </summary>
        public void SCReadData(int dataType, out string data)
        {
            lock (sync)
            {
                switch (dataType)
                {
                    case 1:
                        data = ManufacturingData();
                        break;
                    case 2:
                        data = string.Format(CultureInfo.InvariantCulture, "<SummaryData><TotalInjections>{0}</TotalInjections>" +
                            "<InjectCountThreshold>{1}</InjectCountThreshold><TotalSamples>{0}</TotalSamples><TotalQueues>0</TotalQueues>" +
                            "<MaxPressure>{2:F0}</MaxPressure><MaxTemperature>{3:F1}</MaxTemperature><LastMaxPressure>{4}</LastMaxPressure>" +
                            "<LastMaxTemperature>{5}</LastMaxTemperature><FirstInjection>{6}</FirstInjection><LastInjection>{7}</LastInjection>" +
                            "<ColumnTemperature>{8:F1}</ColumnTemperature><SampleTemperature>{9:F1}</SampleTemperature></SummaryData>",
                            columnInjections, columnInjectionThreshold, columnMaxPressure, columnMaxTemperature, Date(columnMaxPressureDate),
                            Date(columnMaxTemperatureDate), Date(columnFirstInjection), Date(columnLastInjection), columnTemp, sampleTemp);
                        break;
                    case 3:
                        data = string.Format("<SampleSetAndCommentData><Comment>{0}</Comment><SampleSets></SampleSets></SampleSetAndCommentData>",
                            Escape(columnComment));
                        break;
                    default:
                        throw new ArgumentException("dataType");
                }
            }
        }

        /// <summary>
        /// Writes the column's specification file (a zip holding the manufacturing data) to path.
        /// </summary>
        public void SCReadFile(string path)
        {
            string data;
            lock (sync)
                data = ManufacturingData();
            using (FileStream file = new FileStream(path, FileMode.Create))
            using (ZipArchive zip = new ZipArchive(file, ZipArchiveMode.Create))
            {
                using (StreamWriter writer = new StreamWriter(zip.CreateEntry("column.xml").Open()))
                    writer.Write(data);
                using (StreamWriter writer = new StreamWriter(zip.CreateEntry("column.html").Open()))
                    writer.Write("<HTML><HEAD><TITLE>Column</TITLE></HEAD><BODY><P>Column QC: C18 1.7um 2.1 x 50 mm, 01234567890123</P></BODY></HTML>");
                using (StreamWriter writer = new StreamWriter(zip.CreateEntry("batch.html").Open()))
                    writer.Write("<HTML><HEAD><TITLE>Batch</TITLE></HEAD><BODY><P>Batch QC: batch 0123</P></BODY></HTML>");
            }
        }

        public void SCSetInjCntThreshold(int injections) { Set(() => columnInjectionThreshold = injections); }
        public void SCSetUserComment(string comment) { Set(() => columnComment = comment ?? ""); }
        public void SCGetUserComment(out string comment) { lock (sync) comment = columnComment; }

        string ManufacturingData()
        {
            return "<ManufacturingData><ColumnName>C18 1.7um 2.1 x 50 mm</ColumnName><PartNumber>186002350</PartNumber>" +
                "<SerialNumber>01234567890123</SerialNumber><BatchNumber>0123</BatchNumber></ManufacturingData>";
        }

        /// <summary>
        /// A date as the column's chip keeps it (invariant); empty for none.
        /// </summary>
        static string Date(DateTime date)
        {
            return date == DateTime.MinValue ? "" : date.ToString("s", CultureInfo.InvariantCulture);
        }

        #endregion

        #region IElevatorDiagnostics

        public void SetSampleOrganizerID(string serialNumber, string ipAddress)
        {
            Set(() => { soSerialNumber = serialNumber ?? ""; soAddress = ipAddress ?? ""; });
        }

        public void GetSampleOrganizerID(out string serialNumber, out string ipAddress)
        {
            lock (sync)
            {
                serialNumber = soSerialNumber;
                ipAddress = soAddress;
            }
        }

        public void SetSampleOrganizerSerialNumber(string serialNumber) { Set(() => soSerialNumber = serialNumber ?? ""); }

        /// <summary>
        /// Configuring the organizer finds its shelves empty until it is scanned.
        /// </summary>
        public void ConfigureSampleOrganizer()
        {
            Set(() => { for (int i = 1; i <= Shelves; i++) shelves[i] = null; shuttlePlate = 0; });
        }

        /// <summary>
        /// The organizer's shelves: row 0 (the sample manager's plate holder, no LED) and one row a shelf, from the
        /// top: its LED (0 to 20), plate position (0 to 20, shown as plate numbers 2 to 22) and Z distances (mm).
        /// </summary>
        public void GetSampleOrganizerConfiguration(out string configurationXml)
        {
            StringBuilder xml = new StringBuilder();
            lock (sync)
            {
                xml.AppendFormat(CultureInfo.InvariantCulture, "<SampleOrganizerConfig><SerialNumber>{0}</SerialNumber><Address>{1}</Address>" +
                    "<ShelfCount>{2}</ShelfCount><Plates>", Escape(soSerialNumber), Escape(soAddress), Shelves);
                for (int row = 0; row <= Shelves; row++)
                    xml.AppendFormat(CultureInfo.InvariantCulture, "<PlateRow><LEDIndex>{0}</LEDIndex><PlatePosition>{0}</PlatePosition>" +
                        "<PlateHeight>{1:F1}</PlateHeight><ShelfDistance>{2:F1}</ShelfDistance><PlateTopDistance>{3:F1}</PlateTopDistance>" +
                        "<ShelfTopDistance>{4:F1}</ShelfTopDistance></PlateRow>",
                        row - 1, PlateHeight(row), 20 + 15 * row, 20 + 15 * row - PlateHeight(row), 20 + 15 * row - 1);
            }
            configurationXml = xml.Append("</Plates></SampleOrganizerConfig>").ToString();
        }

        /// <summary>
        /// The plates on the shelves (by the rows of the configuration): a shelf with a plate has its height.
        /// </summary>
        public void GetSampleOrganizerPlateStatus(out string plateStatusXml)
        {
            StringBuilder xml = new StringBuilder("<PlateStatus><Plates>");
            lock (sync)
                for (int row = 0; row <= Shelves; row++)
                    xml.AppendFormat(CultureInfo.InvariantCulture, "<PlateRow><LEDIndex>{0}</LEDIndex><PlateHeight>{1:F1}</PlateHeight>" +
                        "<PlateName>{2}</PlateName></PlateRow>", row - 1, PlateHeight(row), Escape(row > 0 ? shelves[row] ?? "" : ""));
            plateStatusXml = xml.Append("</Plates></PlateStatus>").ToString();
        }

        float PlateHeight(int row)
        {
            return row > 0 && shelves[row] != null ? 14.5f : 0;
        }

        /// <summary>
        /// Takes the plate of a plate number (2 to 22: the shelf's plate position + 2) onto the shuttle into the sample
        /// manager; an empty shelf or a loaded shuttle changes nothing.
        /// </summary>
        public void GetSampleOrganizerPlate(int plate)
        {
            Set(() =>
            {
                int shelf = plate - 1;
                if (shelf >= 1 && shelf <= Shelves && shelves[shelf] != null && shuttlePlate == 0)
                {
                    shuttlePlate = shelf;
                    soTransfers++;
                }
            });
        }

        /// <summary>
        /// Puts the shuttle's plate back on its shelf.
        /// </summary>
        public void PutSampleOrganizerPlate(sbyte toShelf)
        {
            Set(() => { if (shuttlePlate != 0) { shuttlePlate = 0; soTransfers++; } });
        }

        public void SetSampleOrganizerTemperature(float temperature) { Set(() => soTemperature = temperature); }

        /// <summary>
        /// axis: the organizer's axis (0, 1, 2); sensor: where it goes (0 off, 1 home, 2 away).
        /// </summary>
        public void MoveSampleOrganizerAxis(int axis, int sensor)
        {
            Set(() => soAxes[Math.Max(0, Math.Min(2, axis))] = sensor);
        }

        public void MoveSampleOrganizerZAxis(int sensor, float millimeters)
        {
            Set(() => { soZSensor = sensor; soZ = sensor == 1 ? 0 : millimeters; });
        }

        /// <summary>
        /// Scans the shelves: every shelf of the organizer holds a plate once scanned (named by its shelf).
        /// </summary>
        public void ScanSampleOrganizer(sbyte validate)
        {
            Set(() =>
            {
                for (int i = 1; i <= Shelves; i++)
                    if (shelves[i] == null && i != shuttlePlate)
                        shelves[i] = "Plate " + i.ToString(CultureInfo.InvariantCulture);
                Busy(FunctionScan, 2);
            });
        }

        public void ResetSONVRam()
        {
            Set(() => { soTemperature = 20; soShelfCheckDisabled = false; soLatch = soDumpValve = soPlateSensor = false; soTransfers = 0; });
        }

        /// <summary>
        /// Moves a plate out and back for the cycles given (each cycle counts two transfers).
        /// </summary>
        public void SOPlateTransfer(int cycles) { Set(() => soTransfers += 2 * Math.Max(0, cycles)); }
        public void SOPlateSensor(sbyte on) { Set(() => soPlateSensor = on != 0); }
        public void SOSetPlateLatch(sbyte on) { Set(() => soLatch = on != 0); }
        public void SOSetDumpValve(sbyte on) { Set(() => soDumpValve = on != 0); }
        public void SODisableShelfCheck(sbyte on) { Set(() => soShelfCheckDisabled = on != 0); }

        #endregion

        #region state

        void Set(Action change)
        {
            // The change and the status that hands it to the module's other objects go together.
            lock (sendSync)
            {
                lock (sync)
                    change();
                SendStatus();
            }
        }

        void Busy(string what, int seconds)
        {
            state = StateRunning;
            function = what;
            busyUntil = Environment.TickCount + seconds * 1000;
            busySeconds = seconds;
        }

        void Idle()
        {
            state = StateIdle;
            function = FunctionNone;
            busyUntil = 0;
            rCalibrating = zCalibrating = false;
        }

        /// <summary>
        /// One second of the module: what it runs ends in its time, the compartments move toward their set points.
        /// </summary>
        void Tick()
        {
            Set(() =>
            {
                if (busyUntil != 0 && Environment.TickCount - busyUntil >= 0)
                {
                    if (function == FunctionWash)
                        needle = 0;
                    // A tray calibration step waits in the diagnostic function for the next step or a reset.
                    if (function == FunctionCalibrateTray)
                        Hold();
                    else
                        Idle();
                }
                columnTemp = Approach(columnTemp, columnOn ? columnSet : ambient, 2);
                sampleTemp = Approach(sampleTemp, sampleOn ? sampleSet : ambient, 2);
            });
        }

        static float Approach(float value, float target, float step)
        {
            return Math.Abs(target - value) <= step ? target : value + Math.Sign(target - value) * step;
        }

        _InstrStatus IcsStatus()
        {
            return state == StateError ? _InstrStatus.InstrStatus_Error : _InstrStatus.InstrStatus_Ready;
        }

        /// <summary>
        /// "Off", or "Controlling" while the zone holds its set point (tPIDTempControlState).
        /// </summary>
        static string TempState(bool on)
        {
            return on ? Controlling : Off;
        }

        /// <summary>
        /// The heater's power (%) that holds the zone: more the further it is from its set point.
        /// </summary>
        static float Power(bool on, float actual, float set)
        {
            return on ? Math.Min(100, 10 + Math.Abs(set - actual) * 20) : 0;
        }

        static readonly string[] syringeValveTexts = { "Unknown", "Fill", "Bypass", "Needle" };
        static readonly string[] injectValveTexts = { "Unknown", "Parked", "Load", "Inject" };

        string StatusXml()
        {
            bool identifying = Environment.TickCount - visualIdUntil < 0;
            bool hasOrganizer = soSerialNumber != "";
            StringBuilder xml = new StringBuilder("<AutosamplerStatus>");
            Add(xml, "State", state);
            Add(xml, "Function", function);
            Add(xml, "FunctionTextID", function != FunctionNone ? function : rAxis == 0 ? MotorCurrentDisabled : injectValve == 1 ? InjectValveParked : NotActive);
            // Minutes of the function that runs for a known time.
            Add(xml, "RunTime", (busyUntil == 0 ? 0 : busySeconds / 60.0 - (busyUntil - Environment.TickCount) / 60000.0).ToString("F3", CultureInfo.InvariantCulture));
            Add(xml, "TotalRunTime", (busyUntil == 0 ? 0 : busySeconds / 60.0).ToString("F3", CultureInfo.InvariantCulture));
            Add(xml, "IsExclusive", Bool(exclusiveOwner != null));
            Add(xml, "LedState", identifying ? "Green Flashing" : state == StateError ? "Red" : "Green");
            xml.Append("<LedAlarm><Text></Text><Type></Type><TypeValue>0</TypeValue></LedAlarm>");
            Add(xml, "SerialNumber", serialNumber);
            // Temperatures.
            Add(xml, "ColumnTemperatureDegC", F1(columnTemp));
            Add(xml, "ColumnTempSetPointDegC", F1(columnSet));
            Add(xml, "ColumnTempState", TempState(columnOn));
            Add(xml, "ColumnPercentPower", F1(Power(columnOn, columnTemp, columnSet)));
            Add(xml, "ColumnPreheaterTemperatureDegC", F1(preheater == 1 && columnOn ? columnTemp : ambient));
            Add(xml, "SampleTemperatureDegC", F1(sampleTemp));
            Add(xml, "SampleTempSetPointDegC", F1(sampleSet));
            Add(xml, "SampleTempState", TempState(sampleOn));
            Add(xml, "SampleHeaterPercentPower", F1(Power(sampleOn, sampleTemp, sampleSet)));
            Add(xml, "SampleOverTempSensor", "false");
            Add(xml, "AmbientTemperatureDegC", F1(ambient));
            // Valves, needle, axes.
            Add(xml, "InjectionValveState", injectValveTexts[Math.Max(0, Math.Min(3, injectValve))]);
            Add(xml, "SampleSyrValveState", syringeValveTexts[Math.Max(0, Math.Min(3, syringeValve))]);
            Add(xml, "SampleSyrHomeSensor", Bool(syringeMotor == 1));
            Add(xml, "SampleSyrPercentFull", syringeMotor == 1 ? "0" : "100");
            Add(xml, "NeedlePosition", needle.ToString(CultureInfo.InvariantCulture));
            Add(xml, "TrayPosition", tray.ToString(CultureInfo.InvariantCulture));
            Add(xml, "ColumnSelection", columnValve.ToString(CultureInfo.InvariantCulture));
            Add(xml, "TrapValveState", injectValve == 3 ? "Trap" : "System");
            Add(xml, "RaxisHomeSensor", Bool(rAxis == 1));
            Add(xml, "TaxisHomeSensor", Bool(tAxis == 1));
            Add(xml, "ZaxisHomeSensor", Bool(zAxis == 1));
            Add(xml, "ZPaxisHomeSensor", Bool(zPrime == 1));
            Add(xml, "ZPaxisTopSensor", Bool(zPrime == 3));
            Add(xml, "LastLostStepsZ", "0");
            Add(xml, "LastLostStepsZp", "0");
            Add(xml, "SampleLocation", needle >= 4 && needle <= 7 ? "V" + (needle - 3).ToString(CultureInfo.InvariantCulture) : "");
            Add(xml, "SamplePressurePsi", F1(state == StateRunning && function == FunctionInject ? 3500f : 0f));
            Add(xml, "SamplePressureV", F1(state == StateRunning && function == FunctionInject ? 1.75f : 0.5f));
            Add(xml, "SamplePressureZeroOffsetV", "0.5");
            Add(xml, "PowerSupply24Volts", "24.1");
            // Counters and volumes.
            Add(xml, "RunCounter", injections.ToString(CultureInfo.InvariantCulture));
            Add(xml, "RunCounterThreshold", injectionThreshold.ToString(CultureInfo.InvariantCulture));
            Add(xml, "InjectionsRemaining", Math.Max(0, injectionThreshold - injections).ToString(CultureInfo.InvariantCulture));
            Add(xml, "ColumnModuleValveCycleCounter", valveCycles.ToString(CultureInfo.InvariantCulture));
            Add(xml, "ColumnModuleValveCycleCounterThreshold", valveThreshold.ToString(CultureInfo.InvariantCulture));
            Add(xml, "NeedleSizeUl", needleSize.ToString(CultureInfo.InvariantCulture));
            Add(xml, "LoopSizeUl", loopSize.ToString(CultureInfo.InvariantCulture));
            Add(xml, "SampleSyrSizeUl", syringeSize.ToString(CultureInfo.InvariantCulture));
            Add(xml, "WeakWashName", "Weak wash");
            Add(xml, "PurgeWashName", "Purge");
            // Doors, lights, pumps, leak detectors, eCord.
            Add(xml, "IsDoorOpen", "false");
            Add(xml, "IsColumnHeaterDoorOpen", "false");
            Add(xml, "IsChamberLightOn", Bool(chamberLight));
            Add(xml, "IsSpotLightOn", Bool(spotLight));
            Add(xml, "SolWashPumpOn", Bool(washPump));
            Add(xml, "AspiratePumpOn", Bool(aspirationPump));
            Add(xml, "SampleUpperLeakDetectState", LeakNone);
            Add(xml, "SampleUpperLeakDetectConfig", leakEnabled[0] ? LeakEnabled : LeakDisabled);
            Add(xml, "SampleLowerLeakDetectState", LeakNone);
            Add(xml, "SampleLowerLeakDetectConfig", leakEnabled[1] ? LeakEnabled : LeakDisabled);
            Add(xml, "ColLeakDetectState", LeakNone);
            Add(xml, "ColLeakDetectConfig", leakEnabled[2] ? LeakEnabled : LeakDisabled);
            Add(xml, "HasSmartColumn", "2");
            Add(xml, "SmartColumnSerialNumber", "01234567890123");
            Add(xml, "WarnOnMissingVial", Bool(warnMissingVial));
            Add(xml, "RequireEcord", Bool(requireEcord));
            // The sample organizer.
            Add(xml, "ElevFunctionTextID", !hasOrganizer ? "" : state == StateRunning && function == FunctionScan ? Scanning : NotActive);
            Add(xml, "ElevTemperatureDegC", F1(soTemperature));
            Add(xml, "ElevTempSetPointDegC", F1(soTemperature));
            Add(xml, "ElevHeaterCoolerPercentPower", "20.0");
            Add(xml, "ElevPlateNumInAS1", shuttlePlate == 0 ? "0" : (shuttlePlate + 1).ToString(CultureInfo.InvariantCulture));
            Add(xml, "LoATSHomeSensor", Bool(soAxes[0] == 1));
            Add(xml, "LoATSAwaySensor", Bool(soAxes[0] == 2));
            Add(xml, "UpATSHomeSensor", Bool(!soLatch));
            Add(xml, "UpATSAwaySensor", Bool(soLatch));
            Add(xml, "ETSHomeSensor", Bool(soAxes[2] != 2));
            Add(xml, "ETSAwaySensor", Bool(soAxes[2] == 2));
            Add(xml, "ElevHomeSensor", Bool(soZSensor == 1 || soZSensor == 0 && soZ == 0));
            Add(xml, "ElevAwaySensor", Bool(soZSensor == 2));
            Add(xml, "ElevLoATSHomeTimeSecs", "1.20");
            Add(xml, "ElevLoATSAwayTimeSecs", "1.25");
            Add(xml, "ElevETSHomeTimeSecs", "0.80");
            Add(xml, "ElevETSAwayTimeSecs", "0.85");
            Add(xml, "PlateLatchHomeTimeSecs", "0.30");
            Add(xml, "PlateLatchAwayTimeSecs", "0.35");
            Add(xml, "PlateSensor", Bool(soPlateSensor));
            Add(xml, "ShelfSensor", Bool(!soShelfCheckDisabled));
            Add(xml, "DumpValveActivated", Bool(soDumpValve));
            Add(xml, "IsElevDoorOpen", "false");
            Add(xml, "ElevPlateOverTravelSensor", "false");
            Add(xml, "PneumaticPressurePsi", "60.0");
            Add(xml, "PneumaticUsingHouseAir", "false");
            Add(xml, "LeakRateValid", "true");
            Add(xml, "PneumaticLeakRatePSIperMin", "0.5");
            Add(xml, "PneumaticLeakRateThreshold", "2.0");
            Add(xml, "PneumaticLeakRateExceeded", "false");
            Add(xml, "PowerSupply24vValue", "24.1");
            return xml.Append("</AutosamplerStatus>").ToString();
        }

        static void Add(StringBuilder xml, string name, string value)
        {
            xml.Append('<').Append(name).Append('>').Append(Escape(value)).Append("</").Append(name).Append('>');
        }

        static string F1(float value)
        {
            return value.ToString("F1", CultureInfo.InvariantCulture);
        }

        static string Bool(bool on)
        {
            return on ? "true" : "false";
        }

        static string Element(string xml, string name)
        {
            int start = xml.IndexOf("<" + name + ">");
            int end = xml.IndexOf("</" + name + ">");
            return start < 0 || end < start ? null : xml.Substring(start + name.Length + 2, end - start - name.Length - 2);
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
            string xml, current;
            float column, sample;
            rFTNServerClass[] module;
            lock (modules)
                module = modules.ContainsKey(id) ? modules[id].ToArray() : new rFTNServerClass[0];
            lock (sync)
            {
                if (id == "")
                    return;
                foreach (rFTNServerClass peer in module)
                    if (peer != this)
                        Share(peer);
                xml = StatusXml();
                current = IcsStatus().ToString();
                column = columnTemp;
                sample = sampleTemp;
            }
            try
            {
                ElveZa.ChannelBuffer b = buffer as ElveZa.ChannelBuffer;
                if (b == null)
                {
                    b = ElveZa.StatusCollator.TheCollator.CreateChannelBuffer(id, false,
                        new string[] { "Sample Temperature", "Column Temperature" }, new string[] { "SampleTemperature", "ColumnTemperature" },
                        new int[] { 1000, 1000 }, new string[] { "°C", "°C" });
                    buffer = b;
                }
                b.OnStatusDetail(current, xml);
                b.OnChannelStatusData(new object[] { new float[] { sample }, new float[] { column } });
            }
            catch (Exception)
            {
                buffer = null;
            }
        }

        #endregion
    }
}
