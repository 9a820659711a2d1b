/*
 * Defines the contract of the automation engine. The base interface exposes enable and simulation
 * switches, read-only state flags, the current function with its timings, and per-index column and
 * solvent state. IAutomationServer2 adds the startup engine, activity flags, pending function and
 * column storing. Both inherit the journal members of IAutomationJournal, so one reference serves
 * for control and for the journal.
 */
namespace ElveZa.Remote
{
    /// <summary>
    /// The server's automation engine as the console and the drivers see it. It also keeps the
    /// automation journal, so it is an IAutomationJournal too.
    /// </summary>
    public interface IAutomationServer : IAutomationJournal
    {
        /// <summary>
        /// Enabled and SimulationMode are the only settable flags of this interface; the Is
        /// properties below only report state.
        /// </summary>
        bool Enabled { get; set; }
        bool Licensed { get; }
        bool SimulationMode { get; set; }
        bool IsThreadEnabled { get; }
        bool IsActive { get; }
        bool IsWaiting { get; }
        bool IsStartupRunning { get; }
        bool IsShutdownRunning { get; }

        void Reset();
        void RunFunctions(string xml);
        void OnRunFunction(string id, AutomationFunction f, bool force, string xml);
        bool GetFunctionEnabled(string funcName);
        void SetFunctionEnabled(string funcName, bool enable);
        void ChangeFlow(IFlowParameters2 flow);

        AutomationFunction CurrentFunction { get; }
        string LastSettingsApplied { get; }
        string PendingSettings { get; }
        string ErrorMessage { get; }
        float TimeRemainingInFunction { get; }
        float StartupTimeMins { get; }
        float ShutdownTimeMins { get; }
        float FlowRate { get; }

        AutomationColumn[] Columns { get; }
        AutomationSolvent[] Solvents { get; }
        int ColumnPosition { get; }
        /// <summary>
        /// Columns are addressed by index, in both the setters and the getters that follow.
        /// </summary>
        void SetColumnStored(int index, bool sw);
        void SetColumnPresent(int index, bool sw);
        /// <summary>
        /// Solvents take an index and a second selector, sel, unlike the single index of the column
        /// calls.
        /// </summary>
        void SetSolventPresent(int index, int sel, bool sw);
        bool GetColumnStored(int index);
        bool GetColumnPresent(int index);
        string GetColumnId(int index);
        string GetSolvent(string instrument, int index, int pos);

        /// <summary>
        /// The text of a message resource of the named assembly (journal entries name the
        /// assembly that wrote them).
        /// </summary>
        string GetResourceString(string assyName, string msgResID);
    }

    /// <summary>
    /// A caller holding only IAutomationServer must cast to this interface to reach these members.
    /// </summary>
    public interface IAutomationServer2 : IAutomationServer
    {
        IStartupEngine StartupEngine { get; }
        /// <summary>
        /// Unlike the read-only state flags of the base interface, these two can be set by the
        /// caller.
        /// </summary>
        bool IsSystemStartupRunning { get; set; }
        bool IsShutdownCompleted { get; set; }
        bool IsShutdownStoreAllThreadRunning { get; }
        bool IsSetupRunning { get; }
        bool IsAcquisitionRunning { get; }
        bool IsBatchStartRunning { get; }
        bool IsBatchEndRunning { get; }
        uint StartupShutdownPendingSecs { get; }
        AutomationFunction PendingFunction { get; }
        AutomationActivity CurrentActivity { get; }
        /// <summary>
        /// Activities are switched and queried one at a time through a flag argument.
        /// </summary>
        void SetActivity(AutomationActivity a, bool sw);
        bool GetActivity(AutomationActivity a);
        int StoreColumns(bool doWait, bool doShutdown);
        string GetControlPanelMessage(string id);
    }
}
