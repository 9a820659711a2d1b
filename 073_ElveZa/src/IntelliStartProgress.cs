using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;

namespace ElveZa
{
    /// <summary>
    /// The IntelliStartProgress class encapsulates interpreting the ProgressDetails
    /// parameter from the IntelliStart plugin. The class may be used in two ways:
    ///   - exposes raw data in this.ProgressDetails (this is required for Tune Playback)
    ///   - functionality required for Unicorn client; uses the raw data to determine State and to determine task bitmaps
    /// </summary>
    public class IntelliStartProgress
    {
        /// <summary>
        /// Overall sequence state taken from the State element; anything other than "Running" or
        /// "Internal Error" maps to IDLE.
        /// </summary>
        public enum IntelliStartState
        {
            IDLE,
            RUNNING,
            INTERNAL_ERROR
        }

        public enum IntelliStartType
        {
            SEQUENCE,
            RESOLVE
        }

        public enum IntelliStartResult
        {
            OK, ABORTED, FAILED
        }

        /// <summary>
        /// Value type: copies handed out by the indexer or by GetMergedProgress can be changed
        /// without altering the shared templates.
        /// </summary>
        public struct TaskProgress
        {
            /// <summary>Icon to display to represent task status</summary>
            public Bitmap indicator;
            /// <summary>Tool tip to be displayed over the status icon</summary>
            public string tooltip;
            /// <summary>True if the task has just transitioned to Success from some other state</summary>
            public bool succeeded;
            /// <summary>True if the task has just transitioned to Aborted from some other state</summary>
            public bool aborted;
            /// <summary>XML data contained within the report section of the tune page progress XML markup.</summary>
            public XmlNode taskDetails;

            ///<summary>Used to prioritise task states when several tasks are rolled into one status image. 
            ///Precedence is setup from lowest priority to highest priority:
            /// SUCCEEDED &lt; IDLE &lt; RUNNING &lt; ABORTED &lt; FAILED</summary>
            public int priority; 
        }

        // Map from task ID to displayed information
        private TaskProgress idleTask = new TaskProgress();
        /// <summary>
        /// These five are shared templates; every dictionary entry is a copy of one of them, so a
        /// copy's priority tells which state it came from.
        /// </summary>
        private TaskProgress runningTask = new TaskProgress();
        private TaskProgress succeededTask = new TaskProgress();
        private TaskProgress abortedTask = new TaskProgress();
        private TaskProgress failedTask = new TaskProgress();
        /// <summary>
        /// The locked template sets no priority, so it keeps the default 0, the same as succeeded.
        /// </summary>
        private TaskProgress lockedTask = new TaskProgress();
        private Dictionary<string, TaskProgress> taskProgress = new Dictionary<string,TaskProgress>();

        private IntelliStartState state;
        private IntelliStartType type;
        private IntelliStartResult result;
        private double percentComplete;
        private string progressDetails;

        private bool ignoreTaskStatusXML;

        /// <summary>
        /// Index operator for fetching progress information for a specific task.
        /// State is implicit to the task's indicator bitmap and not directly accessible for this method.
        /// </summary>
        /// <param name="index">Task name</param>
        public TaskProgress this[string index]
        {
            get
            {
                if (taskProgress.ContainsKey(index))
                {
                    return taskProgress[index];
                }
                return idleTask;
            }
        }

        public IntelliStartState State
        {
            get { return state; }
            set { state = value; }
        }

        public IntelliStartType Type
        {
            get { return type; }
            set { type = value; }
        }

        public IntelliStartResult Result
        {
            get { return result; }
        }

        public bool Running
        {
            get { return IntelliStartProgress.IntelliStartState.RUNNING == State; }
        }

        public bool RunningSequence
        {
            get { return Running && IntelliStartProgress.IntelliStartType.SEQUENCE == Type; }
        }

        public bool RunningResolve
        {
            get { return Running && IntelliStartProgress.IntelliStartType.RESOLVE == Type; }
        }

        public double PercentComplete
        {
            get { return percentComplete; }
        }

        public string Details
        {
            get { return progressDetails; }
            set { progressDetails = value; }
        }

        public IntelliStartProgress.TaskProgress IdleTask
        {
            get { return idleTask; }
        }

        public IntelliStartProgress.TaskProgress LockedTask
        {
            get { return lockedTask; }
        }

        public bool IgnoreTaskStatusXML
        {
            get { return ignoreTaskStatusXML; }
            set { ignoreTaskStatusXML = value; }
        }

        /// <summary>
        /// The bitmaps are loaded from embedded resources, so each resource name must match the
        /// image's namespace-qualified manifest name or construction throws.
        /// </summary>
        public IntelliStartProgress()
        {
            succeededTask.indicator = new Bitmap(GetType().Assembly.GetManifestResourceStream("ElveZa.Images.Logo_Success.gif"));
            idleTask.indicator = new Bitmap(GetType().Assembly.GetManifestResourceStream("ElveZa.Images.Logo_Idle.gif"));
            runningTask.indicator = new Bitmap(GetType().Assembly.GetManifestResourceStream("ElveZa.Images.Logo_Running.gif"));
            abortedTask.indicator = new Bitmap(GetType().Assembly.GetManifestResourceStream("ElveZa.Images.Logo_Aborted.gif"));
            failedTask.indicator = new Bitmap(GetType().Assembly.GetManifestResourceStream("ElveZa.Images.Logo_Fail.gif"));
            lockedTask.indicator = new Bitmap(GetType().Assembly.GetManifestResourceStream("ElveZa.Images.Logo_Locked.gif"));

            succeededTask.tooltip = Resources.GetString("IntelliStartIndicatorTip_Success");
            idleTask.tooltip = string.Empty;
            runningTask.tooltip = Resources.GetString("IntelliStartIndicatorTip_Running");
            abortedTask.tooltip = Resources.GetString("IntelliStartIndicatorTip_Aborted");
            failedTask.tooltip = Resources.GetString("IntelliStartIndicatorTip_Failed");
            // Unlike the other tooltips, this text is fixed and not taken from the resources.
            lockedTask.tooltip = "You do not have the security permissions to run this task;";

            // These numbers decide which state wins in GetMergedProgress; their order must stay
            // succeeded < idle < running < aborted < failed.
            succeededTask.priority = 0;
            idleTask.priority = 1;
            runningTask.priority = 2;
            abortedTask.priority = 3;
            failedTask.priority = 4;

            succeededTask.succeeded = true;
            abortedTask.aborted = true;
        }

        /// <summary>
        /// State and Type are kept; only per-run progress and task entries are cleared.
        /// </summary>
        public void Reset()
        {
            percentComplete = 0;
            result = IntelliStartResult.OK;
            this.IgnoreTaskStatusXML = false;
            taskProgress.Clear();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xmlDetails"></param>
        public void Parse(string xmlDetails)
        {
            try
            {
                // Once INTERNAL_ERROR is set, later XML is ignored until something outside this
                // class changes State, because Reset does not clear it.
                if (IntelliStartState.INTERNAL_ERROR != state)
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external entities and DTDs are not fetched while the XML
                    // loads.
                    doc.XmlResolver = null;
                    doc.LoadXml(xmlDetails);
                    XmlNode root = doc.DocumentElement;
                    ParseGlobalSection(root);
                    if (!this.IgnoreTaskStatusXML)
                    {
                    // Every call rebuilds the whole task map, so tasks missing from the latest XML
                    // go back to idle through the indexer.
                    taskProgress.Clear();
                    // A missing Tasks element throws here, which the catch below reports as an
                    // internal error.
                    foreach (XmlNode taskNode in root["Tasks"].ChildNodes)
                    {
                        ParseTask(taskNode);
                    }
                    }
                }
            }
            catch (Exception e)
            {
                // Any parse failure, including a missing element or a bad number, becomes an
                // internal error and stops all later parsing.
                state = IntelliStartState.INTERNAL_ERROR;
                progressDetails = string.Format("Internal error processing IntelliStart progress: {0}", e.Message);
                percentComplete = 0;
            }
        }

        /// <summary>
        /// Merge progress information from a set of task ids. 
        /// The merged progress combines progress as follows (ranked by priority):
        ///   Merged task has higher priority than its componentTasks: merged task is unchanged
        ///   Merged task has lower priority than one or more componentTasks: the highest priority componentTask is returned
        ///   Merged task has same priority as one or more componentTasks: the highest priority valid task status is returned.
        /// For example: 3 tasks with SUCCEEDED, DISABLED and RUNNING states; this function returns the RUNNING task.
        /// </summary>
        /// <param name="ids">Variable length list of task ids</param>
        /// <returns>TaskProgress object representing a merged set of component tasks</returns>
        public TaskProgress GetMergedProgress(params string[] ids)
        {
            // An empty list throws; a list in which no id is known returns the idle template.
            if (ids.Length <= 0)
            {
                throw new ArgumentException("No progress tasks to merge", "ids");
            }
            int firstTask = 0;
            for (; firstTask < ids.Length; firstTask++)
            {
                if (taskProgress.ContainsKey(ids[firstTask]))
                {
                    break;
                }
            }
            if (firstTask == ids.Length)
            {
                return idleTask;
            }
            // Ids without entries are skipped, so unknown tasks never raise the merged priority.
            TaskProgress mergedState = this[ids[firstTask]];
            for (int i = firstTask + 1; 
                 i < ids.Length; i++)
            {
                if (taskProgress.ContainsKey(ids[i]))
                {
                    TaskProgress tp = this[ids[i]];
                    // Only a strictly higher priority replaces the current one, so on a tie the
                    // earlier id in the list is kept.
                    if (tp.priority > mergedState.priority)
                    {
                        // Special case: if the initial state is SUCCESS, the task has started
                        // and it has just discovered a tuned state, it may go directly from SUCCESS to DISABLED.
                        // This is handled by reporting the merged task as running.

                        if ((mergedState.priority == succeededTask.priority) && 
                           (tp.priority == idleTask.priority))
                        {
                            // For example, ids with Success then Not Run give running, not idle.
                            mergedState = runningTask;
                        }
                        else
                        {
                            mergedState = tp;
                        }
                    }
                }
            }
            return mergedState;
        }

        public static bool HasChild(XmlNode node, string childName)
        {
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.Name == childName)
                {
                    return true;
                }
            }
            return false;
        }

        public void ModifyTaskBitMap(string taskID, string taskCurState)
        {
            try
            {
                // The state string is passed as the tooltip too, so a "Failed" update shows the
                // tooltip "Failed: Failed".
                TaskProgress updatedProgress = ConvertTaskState(taskCurState, taskCurState);

                //Update the task status dictionary with the new status
                taskProgress[taskID] = updatedProgress;
            }
            catch (Exception ex)
            {
                // Errors are only traced, so the caller is not told the update failed.
                System.Diagnostics.Trace.WriteLine("Exception in modifying bitmap -" + ex.Message );
            }
        }

        private void ParseGlobalSection(XmlNode root)
        {
            // Retrieve global state section of the details.xml file
            state = ConvertState(root["State"].InnerText);

            // Result, percentage and details keep their previous values when the tune page reports
            // an internal error.
            if (IntelliStartState.INTERNAL_ERROR == state)
            {
                progressDetails = "Internal error indicated from tune page";
                return;
            }

            // Once IntelliStart is running, the task status XML is no longer ignored
            if ((IntelliStartState.RUNNING == state) && (this.ignoreTaskStatusXML == true))
            {
                this.ignoreTaskStatusXML = false;
            }

            result = ConvertResult(root["Result"].InnerText);
            // Double.Parse uses the current culture, so the decimal separator must match the
            // machine's locale. Example: 120 is clamped to 100 and -5 to 0.
            percentComplete = Double.Parse(root["Progress"]["PercentComplete"].InnerText);
            if (percentComplete < 0)
            {
                percentComplete = 0;
            }
            else if (percentComplete > 100)
            {
                percentComplete = 100;
            }
            progressDetails = root["Progress"]["Details"].InnerText;
        }

        private void ParseTask(XmlNode taskNode)
        {
            // Task nodes without a TaskId child, or with an empty one, are skipped.
            if (HasChild(taskNode, "TaskId"))
            {
                string taskID = taskNode["TaskId"].InnerText;
                if (!string.IsNullOrEmpty(taskID))
                {
                    // State, Tooltip and Details are read here; a missing State or Tooltip throws
                    // and Parse turns that into an internal error.
                    TaskProgress tp = ConvertTaskState(taskNode["State"].InnerText, taskNode["Tooltip"].InnerText);
                    tp.taskDetails = taskNode["Details"];
                    taskProgress[taskID] = tp;
                }
            }
        }

        private IntelliStartState ConvertState(string state)
        {
            if ("Running" == state)
            {
                return IntelliStartState.RUNNING;
            }
            else
                if ("Internal Error" == state)
                {
                    return IntelliStartState.INTERNAL_ERROR;
                }
            return IntelliStartState.IDLE;
        }

        private IntelliStartResult ConvertResult(string resultText)
        {
            switch (resultText)
            {
                case "OK":
                    return IntelliStartResult.OK;
                case "Aborted":
                    return IntelliStartResult.ABORTED;
            }
            // Any result text other than "OK" or "Aborted", including an empty one, counts as
            // failed.
            return IntelliStartResult.FAILED;
        }

        private TaskProgress ConvertTaskState(string taskState, string tooltip)
        {
            switch (taskState)
            {
                case "Success":
                    return succeededTask;
                case "Not Run":
                    return idleTask;
                case "Running":
                    return runningTask;
                case "Aborted":
                    return abortedTask;
                case "Failed":
                    // Edits a copy so that the shared failed template keeps its own tooltip.
                    TaskProgress failed = failedTask;
                    failed.tooltip = string.Format("Failed: {0}", tooltip);
                    return failed;
            }
            // Unrecognised task states are shown as idle.
            return idleTask;
        }
    }

    public interface IDataSystemSpecificConfiguration
    {
        ISecurityProvider SecurityProvider
        {
            get;
        }

        string[] GetReferences();
    }

    public enum SecurityRight
    {
        ACCESS_TUNE_PAGE, 
        RUN_CONSOLE,
        RUN_INTELLISTART, 
        CREATE_TUNE_METHOD, 
        ALTER_TUNE_METHOD, 
        CREATE_EXPERIMENT_METHOD, 
        ALTER_EXPERIMENT_METHOD, 
        RUN_CALIBRATION, 
        CREATE_CALIBRATION_METHOD, 
        ALTER_CALIBRATION_METHOD, 
        START_FROM_SAMPLE_LIST,
        OVERWRITE_RAW_DATA
    }

    public enum SlErrorActions
    {
        NONE,
        PAUSE,
        SHUTDOWN
    }

    public enum SlStartErrorActions
    {
        NONE,
        WARN,
        BLOCK
    }

    public interface ISecurityProvider
    {
        bool AccessTunePageAllowed { get; }
        bool IntelliStartAllowed { get; }
        bool ResolutionTuneAllowed { get; }
        bool CalibrationAllowed { get; }
        bool SampleTuneAllowed { get; }
        bool MethodDevelopAllowed { get; }
        bool ExportLCMSAllowed { get; }
        bool SystemCheckAllowed { get; }
        bool ManualOptimisationAllowed { get; }
        bool DeleteIntelliStartFilesRequired { get; }
        bool UsesSecurityLight { get; }
        int CurrentRole { get; }

        bool CheckPermission(SecurityRight requiredRight);
        bool CheckPermissionSilent(SecurityRight requiredRight);
        bool CheckFilename(string strFilename);
    }

    public enum IDEXFluidicsControlType
    {
        IDEX_FLUIDICS_CONTROL,
        IDEX_FLUIDICS_HST_300_CONTROL
    };

    namespace UI.Controls
    {
        /// <summary>
        /// Interface for classes implementing IDEX fluidics control functionality
        /// This interface should be implemented by all classes that display or contain IDEX fluidics 
        /// information
        /// </summary>
        /// <remarks>
        /// Inherits from IContainerControl since all of our IDEX fluidics controls are hosted inside of
        /// a fluidics device panel.  This gives us validation and sizing capabilities for free.
        /// </remarks>
        internal interface IIDEXFluidicsInterface : System.Windows.Forms.IContainerControl
        {
            Remote.IRemoteMS RemoteInterface
            {
                set;
                        
            }
            
            bool IsLocked
            {
                get;
                set;
            }            

            void SetDivertValvePosition(int divertValvePosition);

            void SetSelectValvePosition(int selectValvePosition);

            void SetIlluminationMode(string illuminationMode);

            void SetSyringePosition(double percentRemaining);

            void SetTimeRemaining(double timeRemaining);

            void SetFlowRate(string flowRate);
            void SetFlowRate(string flowRate, string volumeLeft);

            void SetVolumeLeft(string volumeLeft);

            void SetFillVolume(string fillVolume);

            void SetFillVolumeSettingsFile(string fileName);

            void SetStatusText(string status);

            void SetStatus(int status);

            bool IsRefillRequired();

            void SetIsAcquiring(bool isAcquiring);

            void SetSelectedReservoir(string selectedReservoir);

            void OverrideLockState();

        }
    }//namespace UI.Controls
}
