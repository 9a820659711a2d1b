/*
 * Declares the enums and contracts an automation participant uses. These cover leak-detector
 * configuration and state read per index, automation state, function and activity, and role. They
 * also include IAutomationBase, through which a caller hands over method XML to validate or set
 * up, to check for solvent-valve, column or equilibration changes, and to wash, store or go idle.
 * Several enums give extra names to the same values, so those names are interchangeable in code
 * and in Enum.Parse. For a value with several names, which name Enum.ToString returns is not fixed
 * by .NET.
 */
using System.Collections;

namespace ElveZa.Remote
{
    /// <summary>
    /// Disabled is 0 and Enabled is 1, so a default-initialized field reads Disabled.
    /// </summary>
    public enum LeakDetectorConfig
    {
        Disabled, Enabled,
        // Other names the parts use for the same values.
        Disable = Disabled, DISABLED = Disabled, lcDisabled = Disabled, LeakDetectorConfigDisabled = Disabled, LEAK_DETECTOR_DISABLED = Disabled,
        Enable = Enabled, ENABLED = Enabled, lcEnabled = Enabled, LeakDetectorConfigEnabled = Enabled, LEAK_DETECTOR_ENABLED = Enabled, Installed = Enabled,
    }
    /// <summary>
    /// The six distinct values run from LeakDetected (0) to ShutDown (5). Every alias below maps to
    /// one of the first four, and default(LeakDetectorState) is LeakDetected.
    /// </summary>
    public enum LeakDetectorState
    {
        LeakDetected, NoLeak, NotPresent, HWNotSupported,
        LeakDetectorStateNotInitialized, ShutDown,
        // Other names the parts use for the same values.
        Leak = LeakDetected, LEAK = LeakDetected, LeakDetectorStateDetected = LeakDetected,
        NO_LEAK = NoLeak, LeakDetectorStateNone = NoLeak,
        NOT_PRESENT = NotPresent, LeakDetectorStateNotPresent = NotPresent, LeakDetector_NotPresent = NotPresent,
        NotSupported = HWNotSupported, NoHWSupport = HWNotSupported, HardwareNotSupported = HWNotSupported,
        LeakDetector_HWNotSupported = HWNotSupported, HW_EDIT_REQUIRED = HWNotSupported,
    };

    /// <summary>
    /// Each member takes an index selecting one detector, and the interface sets no range for it.
    /// </summary>
    public interface ILeakDetector
    {
        void EnableConfig(bool enable, int index);
        LeakDetectorConfig Config(int index);
        LeakDetectorState State(int index);
    }

    public enum AutomationState { AMT_Off, AMT_SettingMethod, AMT_Idle }
    /// <summary>
    /// Nineteen distinct values run from Idle (0) to Apply (18). Every alias maps to Idle, Error,
    /// FlushSSV, WashColumn, StoreColumn or Equilibrate, so for example Busy, Offline and Exception
    /// all equal Error (1).
    /// </summary>
    public enum AutomationFunction
    {
        Idle, Error, FlushSSV, WashColumn, StoreColumn, Equilibrate, Batch,
        Setup, Prepare, Standby, SetPressureLimit, Sample, Running, Priming, Purging, Blending,
        Hold, Steady, Apply,
        // Other names the parts use for the same functions; the server and the console compare
        // functions by value and by ToString("g") of a value, so these stay equal.
        None = Idle, CMNone = Idle,
        CMError = Error, Offline = Error, StateAlarm = Error, Exception = Error, Busy = Error, ErrorPause = Error,
        Prime = FlushSSV, Flush = FlushSSV, afFlushSSV = FlushSSV, SolventSelectValve = FlushSSV, SelectSolvents = FlushSSV,
        SmartSolventValves = FlushSSV, CommandSsv = FlushSSV,
        Wash = WashColumn, afWashColumn = WashColumn, CMWashColumn = WashColumn, CommandWashColumn = WashColumn,
        Store = StoreColumn, afStoreColumn = StoreColumn, CMStoreColumn = StoreColumn, CommandStoreColumn = StoreColumn,
        Equilibration = Equilibrate, EquilibrateColumn = Equilibrate, afEquilibrateColumn = Equilibrate,
        InitializeSystem = Equilibrate, CommandEquilColumnFlow = Equilibrate,
    }
    public enum AutomationActivity
    {
        Idle,                       // not doing anything (not running a method)
        SettingTemperature,         // waiting for temperature to be set
        EquilibratingTemperature,   // waiting for temperature to be equilibrated
        RampingFlow,                // ramping flow up / down
        Calibrating,
        LastActivity,

        // Other names the parts use for the same activities.
        None = Idle,
        WaitingForTemp = SettingTemperature,
        WaitingForTempEquil = EquilibratingTemperature,
        WaitingFlowstate = RampingFlow,
        /// <summary>
        /// NumActivities equals LastActivity (5), which is the count of the five activities Idle
        /// through Calibrating before it.
        /// </summary>
        NumActivities = LastActivity,
    }
    
    public enum AutomationRole { PrimaryPump, SecondaryPump, Autosampler, ColumnSelector };

    public interface IAutomationBase
    {
        void ResetAutomation();

        AutomationRole AutoRole { get; }

        string AutoStatus { get; }

        AutomationFunction AutoFunction { get; set; }
        string AutoError { get; set; }

        AutomationSolvent[] Solvents { get; }
        AutomationColumn[] Columns { get; set; }

        void SetColumnStored(int index, bool sw);
        void SetColumnPresent(int index, bool sw);
        void SetSolventPresent(int index, int sel, bool sw);

        bool ValidateMethod(string methodXML);
        void SetupMethod(string methodXML, bool bApplyInitialConditions, bool bDoNotRunEvents, string xmlMethodParameters);
        void SetProperties(string xml);

        /// <summary>
        /// The arrays are passed by ref, so the implementation can replace the caller's arrays as
        /// well as fill them.
        /// </summary>
        void GetRequiredResources(string methodXML, ref AutomationColumn[] columns, ref AutomationSolvent[] solvents);

        /// <summary>
        /// C# requires every out index to be assigned before return, so they hold values even when
        /// the method returns false.
        /// </summary>
        bool SSVChangeNeeded(string methodXML, out int solventIndex, out int fromSSVIndex, out int toSSVIndex);
        bool EquilNeeded(string methodXML);
        bool CSVChangeNeeded(string methodXML, out int fromColumnIndex, out int toColumnIndex);

        bool ReconditionNeeded();
        bool DailyStartupNeeded();

        void ChangeSSV(string methodXML, bool force);
        void WashColumn(string methodXML, bool force);
        void StoreColumn(string methodXML, bool force);
        void GoIdle();

        string MethodAutomationSettings(string methodXML, bool startup);

        bool ChangeFlow(IFlowParameters2 flow);

        uint SecondsRemaining { get; }

        string AutomationStatusXml { get; }   
        float MinutesSinceIdle { get; }        
        void AppendMethodInfo(System.Collections.ArrayList stringList, string methodXML, string nextMethodXML);
        string GetControlPanelStatusInsertionText(string resID, string xml);
    }
}
