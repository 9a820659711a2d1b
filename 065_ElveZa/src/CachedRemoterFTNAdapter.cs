/*
 * Adapts one remote instrument object to several interfaces: sample manager commands and status,
 * leak detector, startup, smart column and instrument interface accessors. OnInitialize casts the
 * object handed over by the base class into each interface and keeps the results in fields. Most
 * commands that return nothing pass their arguments to the inherited TriggerMethodCall, while
 * calls that return a value or fill out parameters go straight to the cast interface. Properties
 * tagged [RegularUpdate] read through the inherited GetValue<T>, and their few setters go through
 * TriggerPropertySet.
 */
using System.Collections;
using System.Collections.Generic;
using ElveZa.Remote;
using INSTRUMENTIFCLib;

namespace ElveZa
{
    /// <summary>
    /// Every interface listed here is served by the same remote object passed to OnInitialize,
    /// through the casts held in the fields below.
    /// </summary>
    public class CachedRemoterFTNAdapter : CachedRemoteAdapter2,
                                           IRemoteSM, 
                                           IRemoteSMStatus,
                                           IInstrumentInterfaces,
                                           ILeakDetector, 
                                           IRemoteStartup, 
                                           IRemoteSmartColumn
    {
        /// <summary>
        /// Each field stays null when the remote object does not implement that interface; members
        /// that call such a field directly then throw NullReferenceException, while members using
        /// TriggerMethodCall do not touch these fields in this class.
        /// </summary>
        protected IRemoteSM    iRemoteSM           = null;
        protected ILeakDetector iLeakDetector      = null;
        protected IRemoteStartup iRemoteStartup    = null;
        protected IRemoteSmartColumn iRemoteSmartColumn    = null;

        #region builtin_methods
        /// <summary>
        /// Base initialization runs first, then each cast uses 'as', which yields null instead of
        /// throwing for an interface the object lacks. This must run before any member that
        /// forwards directly to a field.
        /// </summary>
        protected override void OnInitialize(IInstrumentBase iRemote)
        {
            base.OnInitialize(iRemote);
            iRemoteSM = iRemote as IRemoteSM;
            iLeakDetector = iRemote as ILeakDetector;
            iRemoteStartup = iRemote as IRemoteStartup;
            iRemoteSmartColumn = iRemote as IRemoteSmartColumn;
        }

        #region cachedproperties
        /// <summary>
        /// Each field matches, by name with a lowercase first letter, a status property below; this
        /// class itself neither reads nor writes them.
        /// </summary>
        protected string autosamplerIcsStatus;
        protected string autosamplerStatusXml;
        protected string autosamplerName;
        protected string autosamplerConfig;
        
        protected bool    hasElevator;

        protected float   minColumnHeaterTemp,
                          maxColumnHeaterTemp;

        protected string plateConfig;
        protected string plateStatus;
        protected string bedLayout;
        protected bool   isError;
        protected bool hasSampleHeaterCooler;
        protected bool hasSampleOrganizerTemp;
        protected bool hasPreHeater;
        protected ServerLibEnum.ProductId productID;
        protected string plateTraversal;
        protected float minSampleTemp,
                        maxSampleTemp;

        protected StState startupState;

        protected int startupStage;

        protected IInstrument2       instrumentInterface;
        protected IDetector          detectorInterface;
        protected IAutoSampler       autosamplerInterface;

        protected bool hasColumnModule;
        protected ServerLibEnum.ColumnModuleType  columnModuleType;
        protected ServerLibEnum.ColumnModuleValveType columnModuleValveType;

        protected bool hasPressureXducer;
        protected bool hasAspirationPump;
        #endregion
        #endregion
        #region Implementation of IRemoteSM
        /// <summary>
        /// Most void commands from here on hand their arguments, in the order declared, to the
        /// inherited TriggerMethodCall instead of calling iRemoteSM.
        /// </summary>
        public void ResetAutosampler()
        {
            TriggerMethodCall();
        }
        public void SetSerialNumber(string serialNumber)
        {
            TriggerMethodCall(serialNumber);
        }

        /// <summary>
        /// Sends the flag and the leak detector enum as one call; the index-based
        /// ILeakDetector.EnableConfig further down is a separate command.
        /// </summary>
        public void SetLeakDetectConfig(bool enable, ServerLibEnum.LeakDetEnum leakDet)
        {
            TriggerMethodCall(enable, leakDet);
        }

        public void SetValvePosition(int position)
        {
            TriggerMethodCall(position);
        }

        public void SetPreheater(ServerLibEnum.PreheaterMode setting)
        {
            TriggerMethodCall(setting);
        }

        public void SetColumnTemp(bool on, float temp)
        {
            TriggerMethodCall(on, temp);
        }
        public void SetSampleTemp(bool on, float temp)
        {
            TriggerMethodCall(on, temp);
        }
        public void SetTemperature(string columnSet, string sampleSet)
        {
            TriggerMethodCall(columnSet, sampleSet);
        }

        public void SetSampleOrganizerID(string serialNumber, string ipAddress)
        {
            TriggerMethodCall(serialNumber, ipAddress);
        }

        /// <summary>
        /// Fills its out parameters by calling iRemoteSM directly, as every member here that
        /// returns data does.
        /// </summary>
        public void GetSampleOrganizerID(out string serialNumber, out string ipAddress)
        {
            iRemoteSM.GetSampleOrganizerID(out serialNumber, out ipAddress);
        }

        public void ConfigureSampleOrganizer()
        {
            TriggerMethodCall();
        }

        public void GetSampleOrganizerPlate(int plate)
        {
            TriggerMethodCall(plate);
        }

        public void PutSampleOrganizerPlate()
        {
            TriggerMethodCall();
        }

        public void SetSampleOrganizerTemperature(float temperature)
        {
            TriggerMethodCall(temperature);
        }

        /// <summary>
        /// Returns the work list straight from iRemoteSM; SetSampleOrganizerWork below sends a list
        /// back through TriggerMethodCall.
        /// </summary>
        public int[] GetSampleOrganizerWork()
        {
            return iRemoteSM.GetSampleOrganizerWork();
        }

        public void SetSampleOrganizerWork(int[] list)
        {
            TriggerMethodCall(list);
        }
        
        public void MoveSampleOrganizerAxis(SampleOrganizerAxis axis, 
                                            SampleOrganizerSensor sensor)
        {
            TriggerMethodCall(axis, sensor);
        }

        public void MoveSampleOrganizerZAxis(SampleOrganizerSensor sensor, 
                                             float millimeters)
        {
            TriggerMethodCall(sensor, millimeters);
        }

        public void ScanSampleOrganizer(bool validate)
        {
            TriggerMethodCall(validate);
        }

        public void SetSampleOrganizerSerialNumber(string sn)
        {
            TriggerMethodCall(sn);
        }

        public void PrimeAutosamplerDI(float cycles, float time)
        {
            TriggerMethodCall(cycles, time);
        }
        
        public void WashNeedle(float washTime)
        {
            TriggerMethodCall(washTime);
        }

        public void CalibrateTray(int stepNumber)
        {
            TriggerMethodCall(stepNumber);
        }

        /// <summary>
        /// The bool result and XML out parameter come straight from iRemoteSM; the R, Z, needle
        /// seal, diagnostic, sample syringe and heater-cooler result getters below follow the same
        /// pattern.
        /// </summary>
        public bool GetCalibrateTrayResults(out string resultsXml)
        {
            return iRemoteSM.GetCalibrateTrayResults(out resultsXml);
        }

        /// <summary>
        /// Returns a bool, so it calls iRemoteSM directly, whereas the void StartZCalibration below
        /// goes through TriggerMethodCall.
        /// </summary>
        public bool StartRCalibration()
        {
            return iRemoteSM.StartRCalibration();
        }

        public void JogForCalibrateR(ServerLibEnum.AxisToJog axis, float mmToMove)
        {
            TriggerMethodCall(axis, mmToMove);
        }

        public void CalibrateR()
        {
            TriggerMethodCall();
        }

        public void StartZCalibration()
        {
            TriggerMethodCall();
        }

        public void JogForCalibrateZ(float mmToMove)
        {
            TriggerMethodCall(mmToMove);
        }

        public bool GetCalibrateRResults(out string resultsXml)
        {
            return iRemoteSM.GetCalibrateRResults(out resultsXml);
        }

        public void CalibrateZ()
        {
            TriggerMethodCall();
        }

        public bool GetCalibrateZResults(out string resultsXml)
        {
            return iRemoteSM.GetCalibrateZResults(out resultsXml);
        }

        public bool NeedleSealReadinessTest()
        {
            return iRemoteSM.NeedleSealReadinessTest();
        }

        public bool GetNeedleSealReadinessResults(out string resultsXml)
        {
            return iRemoteSM.GetNeedleSealReadinessResults(out resultsXml);
        }

        /// <summary>
        /// The three strings and the trapping flag reach TriggerMethodCall in the same order as
        /// declared.
        /// </summary>
        public void SetFlowAndValve(string bsm1, string bsm2, string asm, bool isTrapping)
        {
            TriggerMethodCall(bsm1, bsm2, asm, isTrapping);
        }

        public void SetInjCntThreshold(int threshold)
        {
            TriggerMethodCall(threshold);
        }

        public void SetColumnModuleValveCyclesThreshold(int threshold)
        {
            TriggerMethodCall(threshold);
        }

        public void SetInjCnt(int count)
        {
            TriggerMethodCall(count);
        }

        public void SetColumnModuleValveCyclesCnt(int count)
        {
            TriggerMethodCall(count);
        }

        public void SetChamberLight(bool on)
        {
            TriggerMethodCall(on);
        }

        public void SetSolenoidPump(ServerLibEnum.SolenoidPumpType pump, bool on)
        {
            TriggerMethodCall(pump, on);
        }

        public void SetSpotLight(bool on)
        {
            TriggerMethodCall(on);
        }

        public void SetBothLights(bool on)
        {
            TriggerMethodCall(on);
        }

        public void TurnLightOn(bool sw)
        {
            TriggerMethodCall(sw);
        }

        public void SetNeedleSize(ServerLibEnum.NeedleSize sizeMicroL)
        {
            TriggerMethodCall(sizeMicroL);
        }

        public void SetLoopSize(ServerLibEnum.LoopSize sizeMicroL)
        {
            TriggerMethodCall(sizeMicroL);
        }

        /// <summary>
        /// Although void, this command calls iRemoteSM directly rather than TriggerMethodCall, so
        /// it needs iRemoteSM to be non-null.
        /// </summary>
        public void ChangeSampleSyringe()
        {
            iRemoteSM.ChangeSampleSyringe();
        }

        public void ChangeNeedle()
        {
            TriggerMethodCall();
        }

        public void DisableMotors()
        {
            TriggerMethodCall();
        }

        public void ParkInjectValve()
        {
            TriggerMethodCall();
        }
        
        public void RunDiagnostic(string xml)
        {
            TriggerMethodCall(xml);
        }

        public bool GetDiagnosticData(out string resultsXml)
        {
            return iRemoteSM.GetDiagnosticData(out resultsXml);
        }

        public bool StaticTestSampleSyr()
        {
            return iRemoteSM.StaticTestSampleSyr();
        }

        public bool GetStaticTestSampleSyrResults(out string resultsXml)
        {
            return iRemoteSM.GetStaticTestSampleSyrResults(out resultsXml);
        }

        /// <summary>
        /// The reset and setup commands here take no argument or a single one, and each goes
        /// through TriggerMethodCall.
        /// </summary>
        public void ResetNVRam()
        {
            TriggerMethodCall();
        }
        public void ResetSONVRam()
        {
            TriggerMethodCall();
        }
        public void ReadPlateSetup()
        {
            TriggerMethodCall();
        }
        public void WarnOnMissingVial(bool sw)
        {
            TriggerMethodCall(sw);
        }
        public void RequireEcord(bool sw)
        {
            TriggerMethodCall(sw);
        }
        public void SetInjectValvePosition(ServerLibEnum.InjectValvePosition position)
        {
            TriggerMethodCall(position);
        }
        public void SetSampleSyringeValvePosition(ServerLibEnum.SampleSyringeValvePosition position)
        {
            TriggerMethodCall(position);
        }
        public void SetNeedlePosition(ServerLibEnum.NeedlePosition position)
        {
            TriggerMethodCall(position);
        }
        public void SetTrayPosition(int degrees)
        {
            TriggerMethodCall(degrees);
        }

        /// <summary>
        /// Returns the remote bool, so it reaches iRemoteSM directly, unlike the setters around it.
        /// </summary>
        public bool SetClockTime(uint time)
        {
            return iRemoteSM.SetClockTime(time);
        }

        public void RMoveDiag(ServerLibEnum.AxisLocations location)
        {
            TriggerMethodCall(location);
        }

        public void TMoveDiag(ServerLibEnum.MotorLocations location)
        {
            TriggerMethodCall(location);
        }

        public void ZMoveDiag(ServerLibEnum.MotorLocations location)
        {
            TriggerMethodCall(location);
        }

        public void ZPrimeMoveDiag(ServerLibEnum.ZPrimeAxisLocations location)
        {
            TriggerMethodCall(location);
        }

        public void SampSyrMotorMoveDiag(ServerLibEnum.MotorLocations location)
        {
            TriggerMethodCall(location);
        }
        public void ShutterMotorMoveDiag(ServerLibEnum.MotorLocations location)
        {
            TriggerMethodCall(location);
        }
        public void ShuttleMotorMoveDiag(ServerLibEnum.MotorLocations location)
        {
            TriggerMethodCall(location);
        }
        public void SetSampSyrSize(ServerLibEnum.SampleSyringeSizes size)
        {
            TriggerMethodCall(size);
        }
        public void ChangeSeal()
        {
            TriggerMethodCall();
        }

        public void SetSwitchState(ServerLibEnum.SMSwitches sw, bool bOn)
        {
            TriggerMethodCall(sw, bOn);
        }
        #region Sample Organizer

        /// <summary>
        /// In this region IsCPSO queries iRemoteSM directly, while each SO command passes its
        /// single argument to TriggerMethodCall.
        /// </summary>
        public bool IsCPSO()
        {
            return iRemoteSM.IsCPSO();
        }

        public void SOPlateTransfer(int cycles)
        {
            TriggerMethodCall(cycles);
        }

        public void SOPlateSensor(bool bOn)
        {
            TriggerMethodCall(bOn);
        }

        public void SOSetPlateLatch(bool bOn)
        {
            TriggerMethodCall(bOn);
        }

        public void SOSetDumpValve(bool bOn)
        {
            TriggerMethodCall(bOn);
        }

        public void SODisableShelfCheck(bool bOn)
        {
            TriggerMethodCall(bOn);
        }
        #endregion

        public string[] GetPlateNames()
        {
            return iRemoteSM.GetPlateNames();
        }

        /// <summary>
        /// Passes the dictionary itself as the single argument, while GetPlateNames above returns a
        /// plain string array from iRemoteSM.
        /// </summary>
        public void SetPlateNames(Dictionary<int, string> plates)
        {
            TriggerMethodCall(plates);
        }

        public void HeaterCoolerUserCheck()
        {
            TriggerMethodCall();
        }

        public bool GetHeaterCoolerUserCheckResults(out string resultsXml)
        {
            return iRemoteSM.GetHeaterCoolerUserCheckResults(out resultsXml);
        }

        public void HeaterCoolerServDiagTest()
        {
            TriggerMethodCall();
        }

        public bool GetHeaterCoolerServDiagTestResults(out string resultsXml)
        {
            return iRemoteSM.GetHeaterCoolerServDiagTestResults(out resultsXml);
        }

        public bool ShowConsolePlot(string channelID)
        {
            return iRemoteSM.ShowConsolePlot(channelID);
        }
        #endregion
        #region Implementation of IRemoteSMStatus
        /// <summary>
        /// Each status getter reads through the inherited GetValue&lt;T&gt;, whose type argument
        /// matches the property type.
        /// </summary>
        [RegularUpdate]
        public string AutosamplerIcsStatus 
        {
            get { return GetValue<string>(); }
        }
        [RegularUpdate]
        public string AutosamplerStatusXml
        {
            get { return GetValue<string>(); }
        }
        [RegularUpdate]
        public string AutosamplerName
        {
            get { return GetValue<string>(); }
        }
        /// <summary>
        /// Unlike its neighbours, this property carries no [RegularUpdate] tag and reads
        /// iRemoteSM.AutosamplerConfig directly, so it needs a non-null iRemoteSM.
        /// </summary>
        public string AutosamplerConfig
        {
            get { return iRemoteSM.AutosamplerConfig; }
        }
        [RegularUpdate]
        public ServerLibEnum.ProductId ProductID
        {
            get { return GetValue<ServerLibEnum.ProductId>(); }
        }
        [RegularUpdate]
        public bool IsError
        {
            get { return GetValue<bool>(); }
        }
        [RegularUpdate]
        public bool HasColumnModule
        {
            get { return GetValue<bool>(); }
        }
        [RegularUpdate]
        public ServerLibEnum.ColumnModuleType ColumnModuleType
        {
            get { return GetValue<ServerLibEnum.ColumnModuleType>(); }
        }
        [RegularUpdate]
        public ServerLibEnum.ColumnModuleValveType ColumnModuleValveType
        {
            get { return GetValue<ServerLibEnum.ColumnModuleValveType>(); }
        }
        [RegularUpdate]
        public bool HasPreHeater
        {
            get { return GetValue<bool>(); }
        }
        [RegularUpdate]
        public float MinColumnHeaterTemp
        {
            get { return GetValue<float>(); }
        }
        [RegularUpdate]
        public float MaxColumnHeaterTemp
        {
            get { return GetValue<float>(); }
        }
        [RegularUpdate]
        public bool HasSampleHeaterCooler
        {
            get { return GetValue<bool>(); }
        }
        [RegularUpdate]
        public float MinSampleTemp
        { 
            get { return GetValue<float>(); }
        }
        [RegularUpdate]
        public float MaxSampleTemp
        {
            get { return GetValue<float>(); }
        }
        [RegularUpdate]
        public bool HasPressureXducer
        {
            get { return GetValue<bool>(); }
        }
        [RegularUpdate]
        public bool HasAspirationPump
        {
            get { return GetValue<bool>(); }
        }
        [RegularUpdate]
        public bool HasElevator
        {
            get { return GetValue<bool>(); }
        }
        [RegularUpdate]
        public string PlateConfig
        {
            get { return GetValue<string>(); }
        }
        [RegularUpdate]
        public string PlateStatus
        {
            get { return GetValue<string>(); }
        }
        /// <summary>
        /// One of three [RegularUpdate] properties in this class that has a setter; a written value
        /// goes to the inherited TriggerPropertySet, while reads still use GetValue&lt;string&gt;.
        /// </summary>
        [RegularUpdate]
        public string BedLayout
        {
            get { return GetValue<string>();}
            set { TriggerPropertySet(value); }
        }
        [RegularUpdate]
        public bool HasSampleOrganizerTemp
        {
            get { return GetValue<bool>(); }
        }

        [RegularUpdate]
        public string PlateTraversal
        {
            get { return GetValue<string>(); }
            set { TriggerPropertySet(value); }
        }
        #endregion

        #region Implementation of ILeakDetector
        /// <summary>
        /// Only EnableConfig goes through TriggerMethodCall; Config and State return per-index
        /// objects from iLeakDetector directly.
        /// </summary>
        public void EnableConfig(bool enable, int index)
        {
            TriggerMethodCall(enable, index);
        }
        public LeakDetectorConfig Config(int index)
        {
            return iLeakDetector.Config(index);
        }
        public LeakDetectorState State(int index)
        {
            return iLeakDetector.State(index);
        }

        #endregion
        #region Implementation of IRemoteStartup
        /// <summary>
        /// Startup state and stage are read with GetValue like the other status values;
        /// StartupStage also takes writes through TriggerPropertySet.
        /// </summary>
        [RegularUpdate]
        public StState StartupState
        {
            get { return GetValue<StState>(); }
        }

        [RegularUpdate]
        public int StartupStage
        {
            get { return GetValue<int>(); }
            set { TriggerPropertySet(value); }
        }

        #region Methods

        /// <summary>
        /// Members with a result (RestoreSettings, RunStartup, RunShutdown, AdvanceStartup,
        /// LogResult) call iRemoteStartup directly; StoreSettings, ApplyMethod, InterruptStartup
        /// and AppendMethodInfo route through TriggerMethodCall.
        /// </summary>
        public string RestoreSettings(bool isAMT, bool isShutdown)
        {
            return iRemoteStartup.RestoreSettings(isAMT, isShutdown);
        }

        /// <summary>
        /// The two flags and the settings XML go to TriggerMethodCall in declared order;
        /// RestoreSettings above reads settings back as a string from iRemoteStartup.
        /// </summary>
        public void StoreSettings(bool isAMT, bool isShutdown, string xml)
        {
            TriggerMethodCall(isAMT, isShutdown, xml);
        }

        public void ApplyMethod(bool isAMT)
        {
            TriggerMethodCall(isAMT);
        }

        public bool RunStartup(bool isAMT, bool deferSetupMethod)
        {
            return iRemoteStartup.RunStartup(isAMT, deferSetupMethod);
        }

        public bool RunShutdown(bool isAMT)
        {
            return iRemoteStartup.RunShutdown(isAMT);
        }

        public bool AdvanceStartup()
        {
            return iRemoteStartup.AdvanceStartup();
        }

        public void InterruptStartup()
        {
            TriggerMethodCall();
        }

        /// <summary>
        /// The ArrayList is passed to TriggerMethodCall as one argument; nothing in this class
        /// reads it back afterwards.
        /// </summary>
        public void AppendMethodInfo(ArrayList stringList, string methodXML, string nextMethodXML)
        {
            TriggerMethodCall(stringList, methodXML, nextMethodXML);
        }

        public bool LogResult(bool isAMT, string functionName, string instrumentName, string context)
        {
            return iRemoteStartup.LogResult(isAMT, functionName, instrumentName, context);
        }
        #endregion
        #endregion

        #region Smart Columns

        /// <summary>
        /// The smart column data properties have no [RegularUpdate] tag and no GetValue call; each
        /// read goes to iRemoteSmartColumn, which must be non-null.
        /// </summary>
        public string SmartColumnManufacturingData
        {
            get { return iRemoteSmartColumn.SmartColumnManufacturingData; }
        }

        public string SmartColumnSummaryData
        {
            get { return iRemoteSmartColumn.SmartColumnSummaryData; }
        }

        public string SmartColumnSampleSetAndCommentData
        {
            get { return iRemoteSmartColumn.SmartColumnSampleSetAndCommentData; }
        }

        /// <summary>
        /// Returns the raw bytes from iRemoteSmartColumn unchanged.
        /// </summary>
        public byte[] ReadSmartColumnManufacturingDataFile()
        {
            return iRemoteSmartColumn.ReadSmartColumnManufacturingDataFile();
        }

        public void SetSmartColumnInjectionCountThreshold(int injections)
        {
            TriggerMethodCall(injections);
        }

        public void SetSmartColumnUserComment(string comment)
        {
            TriggerMethodCall(comment);
        }

        /// <summary>
        /// Fills the comment through the out parameter from iRemoteSmartColumn directly, while
        /// SetSmartColumnUserComment sends one through TriggerMethodCall.
        /// </summary>
        public void GetSmartColumnUserComment(out string comment)
        {
            iRemoteSmartColumn.GetSmartColumnUserComment(out comment);
        }
        #endregion

        #region IInstrumentInterfaces implementation
        /// <summary>
        /// The three instrument interface objects are read through GetValue&lt;T&gt; like the
        /// status values, not through the cast fields set in OnInitialize.
        /// </summary>
        [RegularUpdate]
        public IInstrument2 InstrumentInterface
        {
            get { return GetValue<IInstrument2>(); }
        }

        [RegularUpdate]
        public IDetector DetectorInterface
        {
            get { return GetValue<IDetector>(); }
        }

        [RegularUpdate]
        public IAutoSampler AutosamplerInterface
        {
            get { return GetValue<IAutoSampler>(); }
        }
        #endregion
    }
}
