/*
 * Defines the remoting contract for a sample manager: the enums its calls take and the IRemoteSM,
 * IRemoteSMStatus and IRemoteSmartColumn interfaces. Most ServerLibEnum enums give one value
 * several names, so the RMT_ codes, the short names and the configuration names for one setting
 * all convert to the same integer. The top-level enums reuse some of those type names with their
 * own numbering, so mapping between the two families must go by meaning, not by casting. Members
 * marked [OneWay] are fire-and-forget: the caller neither waits nor receives errors. Outcomes come
 * back only through separate calls, such as the Get...Results methods that return a bool and XML
 * through an out parameter.
 */
using System.Collections.Generic;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

using ElveZa;

namespace ElveZa.Remote
{
    /// <summary>
    /// Only a holder for nested enums, reached as ServerLibEnum.X, which keeps them apart from the
    /// same-named top-level enums below.
    /// </summary>
    public class ServerLibEnum
    {
        /// <summary>
        /// Starts at 1, so 0 has no name. Left, AxisAtHomePos and RMT_MOTORS_HOME are all 1, and
        /// Right, AxisOffHomePos and RMT_MOTORS_AWAY are all 2. Because names share values,
        /// ToString on a value may yield any of its aliases, so compare values rather than strings.
        /// </summary>
        public enum AxisLocations
        {
            RMT_MOTORS_HOME = 1,
            RMT_MOTORS_AWAY,
            Left = RMT_MOTORS_HOME,
            Right = RMT_MOTORS_AWAY,
            AxisAtHomePos = RMT_MOTORS_HOME,
            AxisOffHomePos = RMT_MOTORS_AWAY,
        }

        /// <summary>
        /// Same 1/2 scheme as AxisLocations: Up and MotorATCW equal RMT_MOTORS_HOME (1), and Down
        /// and MotorCCW equal RMT_MOTORS_AWAY (2). This matches the top-level MotorLocations by
        /// value (MHome 1, MAway 2).
        /// </summary>
        public enum MotorLocations
        {
            RMT_MOTORS_HOME = 1,
            RMT_MOTORS_AWAY,
            Up = RMT_MOTORS_HOME,
            Down = RMT_MOTORS_AWAY,
            MotorATCW = RMT_MOTORS_HOME,
            MotorCCW = RMT_MOTORS_AWAY,
        }

        /// <summary>
        /// Values run from 1 to 3, the same as the top-level AxisToJog (RAxis 1, TAxis 2, ZAxis 3),
        /// so a cast between them keeps the axis.
        /// </summary>
        public enum AxisToJog
        {
            RMT_JOG_R_AXIS = 1,
            RMT_JOG_T_AXIS,
            RMT_JOG_Z_AXIS,
        }

        /// <summary>
        /// Numbered from 1: FILL 1, BYPASS 2, NEEDLE 3, ERROR 4, then Aspirate 5 through AirLoad 8.
        /// The SAMPLESYRINGE_ names and SSV_UNKNOWN alias 1 to 4, and the values line up with the
        /// top-level enum of the same name (Fill 1 to AirLoad 8).
        /// </summary>
        public enum SampleSyringeValvePosition
        {
            RMT_SAMPSYRVLVPOS_FILL = 1,
            RMT_SAMPSYRVLVPOS_BYPASS,
            RMT_SAMPSYRVLVPOS_NEEDLE,
            RMT_SAMPSYRVLVPOS_ERROR,
            Aspirate,
            Dispense,
            Load,
            AirLoad,
            SAMPLESYRINGE_FILL = RMT_SAMPSYRVLVPOS_FILL,
            SAMPLESYRINGE_BYPASS = RMT_SAMPSYRVLVPOS_BYPASS,
            SAMPLESYRINGE_NEEDLE = RMT_SAMPSYRVLVPOS_NEEDLE,
            SSV_UNKNOWN = RMT_SAMPSYRVLVPOS_ERROR,
        }

        /// <summary>
        /// BLOCKED 1, LOAD 2, INJECT 3, ERROR 4, LoadSampleWash 5, InjectSampleWash 6. Load and
        /// INJECTVALVE_LOAD are both 2, and Inject and INJECTVALVE_INJECT are both 3, matching the
        /// top-level InjectValvePosition value for value.
        /// </summary>
        public enum InjectValvePosition
        {
            RMT_INJVLVPOS_BLOCKED = 1,
            RMT_INJVLVPOS_LOAD,
            RMT_INJVLVPOS_INJECT,
            RMT_INJVLPOS_ERROR,
            LoadSampleWash,
            InjectSampleWash,
            Load = RMT_INJVLVPOS_LOAD,
            Inject = RMT_INJVLVPOS_INJECT,
            INJECTVALVE_LOAD = RMT_INJVLVPOS_LOAD,
            INJECTVALVE_INJECT = RMT_INJVLVPOS_INJECT,
        }

        /// <summary>
        /// Unlike most enums here, this one starts at 0 (RMT_NEEDLE_NONE). DRAIN is 1, V1 is 4,
        /// PIERCE_VIAL is 9 and RMT_NEEDLE_LAST_ENUM is 10, one past the last position. The
        /// NeedlePosition names alias 1 to 9, and none aliases 0 or 10.
        /// </summary>
        public enum NeedlePosition
        {
            RMT_NEEDLE_NONE = 0,
            RMT_NEEDLE_DRAIN,
            RMT_NEEDLE_WASH,
            RMT_NEEDLE_SEAL,
            RMT_NEEDLE_V1,
            RMT_NEEDLE_V2,
            RMT_NEEDLE_V3,
            RMT_NEEDLE_V4,
            RMT_NEEDLE_FOOTSENSOR,
            RMT_PIERCE_VIAL,
            RMT_NEEDLE_LAST_ENUM,
            NeedlePositionDrain = RMT_NEEDLE_DRAIN,
            NeedlePositionWash = RMT_NEEDLE_WASH,
            NeedlePositionSeal = RMT_NEEDLE_SEAL,
            NeedlePositionV1 = RMT_NEEDLE_V1,
            NeedlePositionV2 = RMT_NEEDLE_V2,
            NeedlePositionV3 = RMT_NEEDLE_V3,
            NeedlePositionV4 = RMT_NEEDLE_V4,
            NeedlePositionFootSensor = RMT_NEEDLE_FOOTSENSOR,
            NeedlePositionPierceVial = RMT_PIERCE_VIAL,
        }

        /// <summary>
        /// Zero-based index: Sm100uL 0, Sm250uL 1, Sm500uL 2, with N_METER_SYRINGES 3 as the count.
        /// The top-level SampleSyringeSizes numbers differently (SS100uL is 3, SS500uL is 5), so
        /// casting one to the other does not keep the size.
        /// </summary>
        public enum SampleSyringeSizes
        {
            Sm100uL = 0,
            Sm250uL,
            Sm500uL,
            N_METER_SYRINGES,
            VSampleSyringeSize100uL_0 = Sm100uL,
            VSampleSyringeSize250uL_1 = Sm250uL,
            VSampleSyringeSize500uL_2 = Sm500uL,
        }

        /// <summary>
        /// Zero-based, from Loop0uL 0 up to Loop1000uL 4, with N_LOOP_SIZES 5 as the count. Each
        /// V..._n alias carries its value in the suffix.
        /// </summary>
        public enum LoopSize
        {
            Loop0uL = 0,
            Loop50uL,
            Loop100uL,
            Loop250uL,
            Loop1000uL,
            N_LOOP_SIZES,
            VLoop0uL_0 = Loop0uL,
            VLoop50uL_1 = Loop50uL,
            VLoop100uL_2 = Loop100uL,
            VLoop250uL_3 = Loop250uL,
            VLoop1000uL_4 = Loop1000uL,
        }

        /// <summary>
        /// Needle15uL is 0 and Needle30uL is 1, with N_NEEDLE_SIZES 2 as the count. The aliases
        /// name the same two values.
        /// </summary>
        public enum NeedleSize
        {
            Needle15uL = 0,
            Needle30uL,
            N_NEEDLE_SIZES,
            VNeedleSize15uL_0 = Needle15uL,
            VNeedleSize30uL_1 = Needle30uL,
        }

        /// <summary>
        /// RMT_ZPHOME 1, RMT_ZPAWAY 2, RMT_ZPPLATE 3, then Wash 4, Sample 5, SealWash 6. These are
        /// the same values as the top-level ZPrimeAxisLocations (ZPHome 1 to SealWash 6).
        /// </summary>
        public enum ZPrimeAxisLocations
        {
            RMT_ZPHOME = 1,
            RMT_ZPAWAY,
            RMT_ZPPLATE,
            Wash,
            Sample,
            SealWash,
            ZPrimeAxisAtHomePos = RMT_ZPHOME,
            ZPrimeAxisOffHomePos = RMT_ZPAWAY,
        }

        /// <summary>
        /// Has one value, 1, under two names. ProductID on IRemoteSM returns this type.
        /// </summary>
        public enum ProductId
        {
            RMT_CPSM_FTN_R_PID = 1,
            FTN_1 = RMT_CPSM_FTN_R_PID,
        }

        /// <summary>
        /// Three name sets over the values 0 to 3; for example, ECORD_IDLE, RECOGNIZED_COLUMN and
        /// eCordOut are all 2. The top-level ECordStates uses the same 0 to 3 order (Idle is 2).
        /// </summary>
        public enum ECordStates
        {
            ECORD_NOT_PRESENT = 0,
            ECORD_READING,
            ECORD_IDLE,
            ECORD_WRITING,
            NO_COLUMN = ECORD_NOT_PRESENT,
            INTERROGATING_COLUMN = ECORD_READING,
            RECOGNIZED_COLUMN = ECORD_IDLE,
            NEW_COLUMN = ECORD_WRITING,
            NoEcord = ECORD_NOT_PRESENT,
            eCord = ECORD_READING,
            eCordOut = ECORD_IDLE,
            eCordWrite = ECORD_WRITING,
        }

        /// <summary>
        /// DISABLE 0, ACTIVE 1, PASSIVE 2. Only the first two have short aliases, so passive is
        /// named only as RMT_PREHEATER_PASSIVE.
        /// </summary>
        public enum PreheaterMode
        {
            RMT_PREHEATER_DISABLE = 0,
            RMT_PREHEATER_ACTIVE,
            RMT_PREHEATER_PASSIVE,
            Disabled = RMT_PREHEATER_DISABLE,
            Active = RMT_PREHEATER_ACTIVE,
        }

        /// <summary>
        /// Zero-based: upper 0, lower 1, column 2, and RMT_ALL_LEAK_DET 3, which has no short
        /// alias. SetLeakDetectConfig takes one of these values.
        /// </summary>
        public enum LeakDetEnum
        {
            RMT_SM_UPPER_LEAK_DET = 0,
            RMT_SM_LOWER_LEAK_DET,
            RMT_EXTCOLMGR_LEAK_DET,
            RMT_ALL_LEAK_DET,
            UpperSample = RMT_SM_UPPER_LEAK_DET,
            LowerSample = RMT_SM_LOWER_LEAK_DET,
            Column = RMT_EXTCOLMGR_LEAK_DET,
        }

        /// <summary>
        /// INJ_START is 1 and STOP_RUN is 2. The top-level SMSwitches puts SwitchRunStopped at 6,
        /// so the two agree only on the value 1.
        /// </summary>
        public enum SMSwitches
        {
            RMT_SW_INJ_START = 1,
            RMT_SW_STOP_RUN
        }
        /// <summary>
        /// Zero-based: wash 0, aspiration 1, with upper-case aliases of the same values.
        /// SetSolenoidPump takes this type.
        /// </summary>
        public enum SolenoidPumpType
        {
            WashSolenoid,
            AspirationSolenoid,
            WASHPUMP = WashSolenoid,
            ASPIRATEPUMP = AspirationSolenoid,
        }
        /// <summary>
        /// Four values, 0 to 3, each with several aliases; for example, CH30A_3, IND_CM_PN205700,
        /// LiquidFlowThrough and _COLD_VALVE are all 3. The _n suffix on an alias gives its value.
        /// </summary>
        public enum ColumnModuleType
        {
            UnknownColMgr,
            AllianceTypeHeater,
            AllianceTypeHeaterCooler,
            SampleManagerInternal,
            // The names the configuration (ColumnModuleType element) and the callers use, by value.
            ColumnModuleType_Unknown_0 = UnknownColMgr,
            ColumnModuleType_CH_1 = AllianceTypeHeater,
            ColumnModuleType_CHC_2 = AllianceTypeHeaterCooler,
            ColumnModuleType_CH30A_3 = SampleManagerInternal,
            CH_1 = AllianceTypeHeater,
            CHC_2 = AllianceTypeHeaterCooler,
            CH30A_3 = SampleManagerInternal,
            Unknown = UnknownColMgr,
            IND_CM_NONE = UnknownColMgr,
            // The sample manager's own 30 cm column module: it has the eCord reader and its own leak detector.
            IND_CM_PN205700 = SampleManagerInternal,
            LiquidFlowThrough = SampleManagerInternal,
            _COLD_VALVE = SampleManagerInternal,
        }
        /// <summary>
        /// Values 0 to 3. Every no-valve name (Standard, NoColumnValve, NO_COLUMN_VALVE,
        /// IND_CMV_NONE, cmvtNoValve and others) is 0, and SMART_COLUMN_VALVE equals
        /// ThreeWayColumn, 1.
        /// </summary>
        public enum ColumnModuleValveType
        {
            UnknownValveType,
            ThreeWayColumn,
            SixWayColumn,
            Regeration,
            // The names the configuration (ColumnModuleValveType element) and the callers use, by value.
            ColumnModuleValveType_Unknown_0 = UnknownValveType,
            ColumnModuleValveType_Valve6Port_1 = ThreeWayColumn,
            ColumnModuleValveType_Valve10Port_2 = SixWayColumn,
            ColumnModuleValveType_ValveExchange10Port_3 = Regeration,
            // No column selection valve.
            Standard = UnknownValveType,
            NoColumnValve = UnknownValveType,
            NO_COLUMN_VALVE = UnknownValveType,
            VALVE_TYPE_NONE = UnknownValveType,
            IND_CMV_NONE = UnknownValveType,
            cmvtNoValve = UnknownValveType,
            SMART_COLUMN_VALVE = ThreeWayColumn,
        }
        /// <summary>
        /// Unknown is 0, NoChange is 1 and ColumnPosition is 2, so the default value of the type is
        /// Unknown.
        /// </summary>
        public enum ExtColMgrValvePosCommand
        {
            Unknown,
            NoChange,
            ColumnPosition,
        };

    }

    /// <summary>
    /// Zero-based, from NotPresent 0 to Writing 3, matching ServerLibEnum.ECordStates value for
    /// value.
    /// </summary>
    public enum ECordStates
    {
        NotPresent,
        Reading,
        Idle,
        Writing,
    }

    /// <summary>
    /// LO_ATS 0, UP_ATS 1, ETS 2. XAxis and YAxis alias 0 and 2, and UP_ATS has no alias.
    /// MoveSampleOrganizerAxis takes this type together with a SampleOrganizerSensor target.
    /// </summary>
    public enum SampleOrganizerAxis
    {
        LO_ATS,
        UP_ATS,
        ETS,
        // The shuttle's axes by their directions: X (the lower shuttle, organizer to sample manager), Y (front to rear).
        XAxis = LO_ATS,
        YAxis = ETS,
    }

    /// <summary>
    /// Numbered 1 to 3, so default(SCReadDataType), which is 0, is not a named value.
    /// </summary>
    public enum SCReadDataType
    {
        ManufacturingData = 1,
        SummaryData,
        SampleSetAndCommentData
    }

    /// <summary>
    /// Off 0, Home 1, Away 2, MidPoint 3. Both sample organizer move calls take this type as their
    /// target.
    /// </summary>
    public enum SampleOrganizerSensor
    {
        Off,
        Home,
        Away,
        MidPoint
    }

    /// <summary>
    /// SwitchInjectStart is 1, Switch1 to Switch4 are 2 to 5, and SwitchRunStopped is 6.
    /// </summary>
    public enum SMSwitches
    {
        SwitchInjectStart = 1,
        Switch1,
        Switch2,
        Switch3,
        Switch4,
        SwitchRunStopped
    }
    public enum MotorLocations
    {
        MHome = 1,
        MAway,
        Up = MHome,
        Down = MAway,
    }
    public enum AxisToJog
    {
        RAxis = 1,
        TAxis,
        ZAxis
    }
    public enum SampleSyringeValvePosition
    {
        Fill = 1,
        Bypass,
        Needle,
        Error,
        Aspirate,
        Dispense,
        Load,
        AirLoad,
    }
    public enum InjectValvePosition
    {
        Blocked = 1,
        Load,
        Inject,
        Error,
        LoadSampleWash,
        InjectSampleWash,
    }
    /// <summary>
    /// Numbered 1 to 4, from StrongFill to PressureAssist, so 0 has no name.
    /// </summary>
    public enum ManifoldValves
    {
        StrongFill = 1,
        WashSolvent,
        WeakFill,
        PressureAssist
    }
    /// <summary>
    /// Zero-based, nine sizes from SS12_5uL 0 to SS5000uL 8. SS100uL is 3 here but 0 in
    /// ServerLibEnum.SampleSyringeSizes, and SetSampSyrSize takes only the nested type.
    /// </summary>
    public enum SampleSyringeSizes
    {
        SS12_5uL = 0,
        SS25uL,
        SS50uL,
        SS100uL,
        SS250uL,
        SS500uL,
        SS1000uL,
        SS2500uL,
        SS5000uL
    }
    public enum ZPrimeAxisLocations
    {
        ZPHome = 1,
        ZPAway,
        ZPTopOfPlate,
        Wash,
        Sample,
        SealWash,
    }
    public enum NeedleType
    {
        PEEK = 0,
        PEEKsil,
        StainlessSteel
    }
    /// <summary>
    /// XHome 1, XAway 2, XReference 3. Left and Right alias 1 and 2, and XReference has no alias.
    /// </summary>
    public enum XAxisLocations
    {
        XHome = 1,
        XAway,
        XReference,
        Left = XHome,
        Right = XAway,
    }
    public enum PumpSelection
    {
        PumpSelection_BSM = 0,
        PumpSelection_ASM
    }
    /// <summary>
    /// The values are written out explicitly. NoAction is 0, so the default value of the type means
    /// no action.
    /// </summary>
    public enum TrapValveOperation
    {
        TrapValveOperation_NoAction = 0,
        TrapValveOperation_Trap= 1,
        TrapValveOperation_System = 2
    }
    /// <summary>
    /// Remote contract for one sample manager, extending IInstrumentBase2 and IConsolePlots. Every
    /// [OneWay] member is void with no out parameter, as one-way remoting requires, and the caller
    /// returns at once without seeing server exceptions. Void members without [OneWay], such as
    /// WashNeedle or SetFlowAndValve, block the caller until the server returns. Hardware-setting
    /// parameters use the nested ServerLibEnum types; only the sample organizer moves take
    /// top-level enums.
    /// </summary>
    public interface IRemoteSM : IInstrumentBase2, IConsolePlots
    {
        #region From RemoteSMStatus
        /// <summary>
        /// These two properties are also declared on IRemoteSMStatus, so a class implementing both
        /// interfaces can serve both with one pair of properties.
        /// </summary>
        string AutosamplerIcsStatus { get; }
        string AutosamplerStatusXml { get; }

        #endregion
        #region From RemoteSMAsmStatus
        string AutosamplerName { get; }
        string AutosamplerConfig { get; }
        ServerLibEnum.ProductId ProductID { get; }
        /// <summary>
        /// One-way: the call does not wait for the reset and reports nothing back.
        /// </summary>
        [OneWay]
        void ResetAutosampler();
        bool IsError { get; }
        [OneWay]
        void SetSerialNumber(string serialNumber);
        [OneWay]
        void SetLeakDetectConfig(bool enable, ServerLibEnum.LeakDetEnum leakDet);
        bool HasColumnModule { get; }
        ServerLibEnum.ColumnModuleType ColumnModuleType { get; }
        ServerLibEnum.ColumnModuleValveType ColumnModuleValveType { get; }
        [OneWay]
        void SetValvePosition(int position);
        bool HasPreHeater { get; }
        [OneWay]
        void SetPreheater(ServerLibEnum.PreheaterMode setting);
        /// <summary>
        /// The bounds are exposed as properties beside the setters. SetColumnTemp and SetSampleTemp
        /// are one-way, so an out-of-range value is not reported back to the caller.
        /// </summary>
        float MinColumnHeaterTemp { get; }
        float MaxColumnHeaterTemp { get; }
        [OneWay]
        void SetColumnTemp(bool on, float temp);
        bool HasSampleHeaterCooler { get; }
        float MinSampleTemp { get; }
        float MaxSampleTemp { get; }
        [OneWay]
        void SetSampleTemp(bool on, float temp);
        /// <summary>
        /// Sends both setpoints as strings in one one-way call, so any failure on the server side
        /// never reaches the caller.
        /// </summary>
        [OneWay]
        void SetTemperature(string columnSet, string sampleSet); // column, sample
        bool HasPressureXducer { get; }
        bool HasAspirationPump { get; }
        bool HasElevator { get; }
        /// <summary>
        /// One-way, so a caller that needs to confirm the change reads it back through
        /// GetSampleOrganizerID. That method is synchronous because it returns through out
        /// parameters.
        /// </summary>
        [OneWay]
        void SetSampleOrganizerID(string serialNumber, string ipAddress);
        void GetSampleOrganizerID(out string serialNumber, out string ipAddress);
        [OneWay]
        void ConfigureSampleOrganizer();
        /// <summary>
        /// Despite the Get prefix, this call is one-way and void: it only starts the action and
        /// hands nothing back. PlateStatus and PlateConfig are the readable properties.
        /// </summary>
        [OneWay]
        void GetSampleOrganizerPlate(int plate);
        [OneWay]
        void PutSampleOrganizerPlate();
        [OneWay]
        void SetSampleOrganizerTemperature(float temperature);
        /// <summary>
        /// Synchronous and returns the list as an int array. SetSampleOrganizerWork sends a list
        /// the other way, one-way.
        /// </summary>
        int[] GetSampleOrganizerWork();
        [OneWay]
        void SetSampleOrganizerWork(int[] list);
        [OneWay]
        void MoveSampleOrganizerAxis(SampleOrganizerAxis axis, SampleOrganizerSensor sensor);
        [OneWay]
        void MoveSampleOrganizerZAxis(SampleOrganizerSensor sensor,float millimeters);
        string PlateConfig { get; }
        string PlateStatus { get; }

        [OneWay]
        void ScanSampleOrganizer(bool validate);
        [OneWay]
        void SetSampleOrganizerSerialNumber(string sn);
        [OneWay]
        void PrimeAutosamplerDI(float cycles, float time);
        /// <summary>
        /// Not one-way, so the caller blocks until the server returns from the wash.
        /// </summary>
        void WashNeedle(float washTime);
        /// <summary>
        /// A one-way step call. Its outcome is read through GetCalibrateTrayResults, which returns
        /// a bool and XML through an out parameter.
        /// </summary>
        [OneWay]
        void CalibrateTray(int stepNumber);
        bool GetCalibrateTrayResults(out string resultsXml);
        /// <summary>
        /// Unlike StartZCalibration, this call is synchronous and returns a bool. R calibration
        /// then goes through the one-way JogForCalibrateR and CalibrateR, and GetCalibrateRResults
        /// gives the outcome.
        /// </summary>
        bool StartRCalibration();
        [OneWay]
        void JogForCalibrateR(ServerLibEnum.AxisToJog axis, float mmToMove);
        [OneWay]
        void CalibrateR();
        [OneWay]
        void StartZCalibration();
        [OneWay]
        void JogForCalibrateZ(float mmToMove);
        bool GetCalibrateRResults(out string resultsXml);
        [OneWay]
        void CalibrateZ();
        bool GetCalibrateZResults(out string resultsXml);
        bool NeedleSealReadinessTest();
        bool GetNeedleSealReadinessResults(out string resultsXml);
        /// <summary>
        /// Synchronous. The three flow values are strings and trapping is a plain bool; no member
        /// of this interface takes TrapValveOperation or PumpSelection.
        /// </summary>
        void SetFlowAndValve(string bsm1, string bsm2, string asm, bool isTrapping);
        [OneWay]
        void SetInjCntThreshold(int threshold);
        [OneWay]
        void SetColumnModuleValveCyclesThreshold(int threshold);
        [OneWay]
        void SetInjCnt(int count);
        [OneWay]
        void SetColumnModuleValveCyclesCnt(int count);
        [OneWay]
        void SetChamberLight(bool on);
        [OneWay]
        void SetSolenoidPump(ServerLibEnum.SolenoidPumpType pump, bool on);
        [OneWay]
        void SetSpotLight(bool on);
        [OneWay]
        void SetBothLights(bool on);
        [OneWay]
        void TurnLightOn(bool sw);
        /// <summary>
        /// Takes the nested zero-based NeedleSize, so Needle15uL is sent as 0.
        /// </summary>
        [OneWay]
        void SetNeedleSize(ServerLibEnum.NeedleSize sizeMicroL);
        [OneWay]
        void SetLoopSize(ServerLibEnum.LoopSize sizeMicroL);
        [OneWay]
        void ChangeSampleSyringe();
        [OneWay]
        void ChangeNeedle();
        [OneWay]
        void DisableMotors();
        [OneWay]
        void ParkInjectValve();
        /// <summary>
        /// One-way with an XML request. Results come back only through GetDiagnosticData.
        /// </summary>
        [OneWay]
        void RunDiagnostic(string xml);
        bool GetDiagnosticData(out string resultsXml);
        bool StaticTestSampleSyr();
        bool GetStaticTestSampleSyrResults(out string resultsXml);
        [OneWay]
        void ResetNVRam();
        [OneWay]
        void ResetSONVRam();
        /// <summary>
        /// Along with PlateTraversal, this is one of only two settable properties in the interface.
        /// </summary>
        string BedLayout { get; set; }
        void ReadPlateSetup();
        void WarnOnMissingVial(bool sw);
        void RequireEcord(bool sw);
        bool HasSampleOrganizerTemp { get; }
        [OneWay]
        void SetInjectValvePosition(ServerLibEnum.InjectValvePosition position);
        [OneWay]
        void SetSampleSyringeValvePosition(ServerLibEnum.SampleSyringeValvePosition position);
        [OneWay]
        void SetNeedlePosition(ServerLibEnum.NeedlePosition position);
        [OneWay]
        void SetTrayPosition(int degrees);
        /// <summary>
        /// Unlike the other setters, this call is synchronous and returns a bool to the caller.
        /// </summary>
        bool SetClockTime(uint time);
        /// <summary>
        /// The diagnostic moves take two-state location enums: R uses AxisLocations, T, Z and the
        /// other motors use MotorLocations, and Z-prime uses the six-value ZPrimeAxisLocations.
        /// </summary>
        [OneWay]
        void RMoveDiag(ServerLibEnum.AxisLocations location);
        [OneWay]
        void TMoveDiag(ServerLibEnum.MotorLocations location);
        [OneWay]
        void ZMoveDiag(ServerLibEnum.MotorLocations location);
        [OneWay]
        void ZPrimeMoveDiag(ServerLibEnum.ZPrimeAxisLocations location);
        [OneWay]
        void SampSyrMotorMoveDiag(ServerLibEnum.MotorLocations location);
        [OneWay]
        void ShutterMotorMoveDiag(ServerLibEnum.MotorLocations location);
        [OneWay]
        void ShuttleMotorMoveDiag(ServerLibEnum.MotorLocations location);
        [OneWay]
        void SetSampSyrSize(ServerLibEnum.SampleSyringeSizes size);
        [OneWay]
        void ChangeSeal();
        /// <summary>
        /// Takes the nested SMSwitches (1 or 2), not the top-level one, where run-stopped is 6.
        /// </summary>
        [OneWay]
        void SetSwitchState(ServerLibEnum.SMSwitches sw, bool bOn);
        bool IsCPSO();
        [OneWay]
        void SOPlateTransfer(int cycles);
        [OneWay]
        void SOPlateSensor(bool bOn);
        [OneWay]
        void SOSetPlateLatch(bool bOn);
        [OneWay]
        void SOSetDumpValve(bool bOn);
        [OneWay]
        void SODisableShelfCheck(bool bOn);
        string[] GetPlateNames();
        /// <summary>
        /// Takes names keyed by int, but GetPlateNames returns a plain string array, so the keys do
        /// not come back.
        /// </summary>
        void SetPlateNames(Dictionary<int, string> plates);
        string PlateTraversal { get; set; }
        /// <summary>
        /// Synchronous void, but its results are still read separately through
        /// GetHeaterCoolerUserCheckResults.
        /// </summary>
        void HeaterCoolerUserCheck();
        bool GetHeaterCoolerUserCheckResults(out string resultsXml);
        void HeaterCoolerServDiagTest();
        bool GetHeaterCoolerServDiagTestResults(out string resultsXml);
        #endregion
    }

    #region From RemoteSMAsmStatus
    /// <summary>
    /// Exposes only the two status strings. IRemoteSM declares the same two properties without
    /// inheriting this interface, so an IRemoteSM reference converts to IRemoteSMStatus only if the
    /// implementing class also lists it.
    /// </summary>
    public interface IRemoteSMStatus
    {
        string AutosamplerIcsStatus { get; }
        string AutosamplerStatusXml { get; }
    }

    /// <summary>
    /// Three string views of the column data, the manufacturing data also as raw bytes, a one-way
    /// injection threshold, and a user comment that is set directly and read back through an out
    /// parameter.
    /// </summary>
    public interface IRemoteSmartColumn
    {
        string SmartColumnManufacturingData { get; }
        byte[] ReadSmartColumnManufacturingDataFile();
        string SmartColumnSummaryData { get; }
        string SmartColumnSampleSetAndCommentData { get; }
        [OneWay]
        void SetSmartColumnInjectionCountThreshold(int injections);
        void SetSmartColumnUserComment(string comment);
        void GetSmartColumnUserComment(out string comment);
    }
    #endregion
}
