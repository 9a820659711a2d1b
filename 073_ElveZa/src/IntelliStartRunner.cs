/*
 * Turns the settings held by the IntelliStartConfiguration singleton into an IntelliStartRun XML
 * request, sends it through an MSInterop.DocumentClass instance, and tracks the run by polling its
 * progress. A caller first uses StartSequence or StartResolveISD. Each of these increments runId,
 * rebuilds runXml, optionally logs that XML to a file, and then calls Start, which sends the
 * request only if no run is already RUNNING. The caller then polls UpdateProgress. It parses the
 * progress XML into the shared IntelliStartProgress object and raises OnCompleteEvent on a RUNNING
 * to IDLE change; Abort raises the same event directly. The static isExtended flag is shared by
 * every instance and selects which mass range and calibration speed tables the builders read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

namespace ElveZa
{
    /// <summary>
    /// This class is responsible for initiating, configuring and reporting IntelliStart operations
    /// such as Resolution, Calibration, Sample Tune, and Method Development. Resolution and Calibration
    /// are collectively referred to as Instrument Setup.
    /// </summary>
    public class IntelliStartRunner
    {
        /// <summary>
        /// Shared link name for fluidics. Each fluidics task lists it under LinkedTasks, and
        /// AddStopFluidicsTask writes it as both the Type and the LinkId of the single stop task
        /// near the end of the sequence.
        /// </summary>
        private const string stopFluidicsLinkId = "Stop Fluidics";
        /// <summary>
        /// Shared link name for raw file deletion. LinkToDeleteRawFilesTask lists it under
        /// LinkedTasks, and only the end-of-sequence Delete Raw Files task carries it as LinkId.
        /// </summary>
        private const string deleteRawFilesLinkId = "DeleteRawFiles";

        /// <summary>
        /// Receives the state and result at completion. UpdateProgress passes the freshly parsed
        /// values, while Abort always passes IDLE and ABORTED.
        /// </summary>
        public delegate void CompleteEvent(IntelliStartProgress.IntelliStartState state, IntelliStartProgress.IntelliStartResult result);
        /// <summary>
        /// Backing delegate for OnCompleteEvent. Raisers copy it into a local first, so a handler
        /// removed between the null check and the call cannot leave them invoking null.
        /// </summary>
        private CompleteEvent q;

        /// <summary>
        /// The Synchronized attribute on these instance accessors locks on this object, so
        /// concurrent subscribe and unsubscribe calls cannot lose an update to q.
        /// </summary>
        public event CompleteEvent OnCompleteEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                q += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                q -= value;
            }
        }

        /// <summary>
        /// Starts at 0 and is incremented by each Configure call before the XML is built, so the
        /// first request carries RunId 1. The counter still advances when Start later declines to
        /// send or XML creation throws.
        /// </summary>
        private int runId;

        public int RunId
        {
            get { return runId; }
        }

        /// <summary>
        /// Holds the most recent request built by ConfigureSequence or ConfigureResolveISD. Start
        /// sends whatever is stored here.
        /// </summary>
        private string runXml;

        public string RunXml
        {
            get { return runXml; }
        }

        /// <summary>
        /// Raw text of the last progress query. If the query throws, the previous text is kept.
        /// </summary>
        private string progressXml;

        public string ProgressXml
        {
            get { return progressXml; }
        }

        /// <summary>
        /// A single progress object serves every run. Start resets it, Parse overwrites it, and
        /// Abort and UpdateProgress change its state and task entries.
        /// </summary>
        private IntelliStartProgress intelliStartProgress = new IntelliStartProgress();
        public IntelliStartProgress Progress
        {
            get { return intelliStartProgress; }
        }

        private string resolveFunction;

        public string ResolveFunction
        {
            get { return resolveFunction; }
            set { resolveFunction = value; }
        }

        private string resolveParameter;

        public string ResolveParameter
        {
            get { return resolveParameter; }
            set { resolveParameter = value; }
        }

        private bool systemHealthy;

        public bool SystemHealthy
        {
            get { return systemHealthy; }
            set { systemHealthy = value; }
        }

        /// <summary>
        /// Starts an IntelliStart Sequence, running one or more of the available IntelliStart operations. Prior
        /// to starting an IntelliStart Sequence, all settings should be configured as required, through the 
        /// use of the <see cref="IntelliStartConfiguration"/> class. <br />
        /// When this method is called, the request is sent to the instrument and the call returns immediately.
        /// Once the instrument has accepted the request, the method returns.
        /// To determine how the request is progressing, use the <see cref="UpdateProgress"/> method.
        /// To wait for the request to complete use the <see cref="OnCompleteEvent"/> event.
        /// To find out if an IntelliStart transaction is in progress use the <see cref="IntelliStartState.RUNNING"/>
        /// property on the <see cref="Progress"/> property of this class.
        /// </summary>
        public void StartSequence()
        {
            // configure the Sequence settings
            intelliStartProgress.Type = IntelliStartProgress.IntelliStartType.SEQUENCE;

            // Any exception thrown while building the XML, such as the InvalidOperationException
            // and ArgumentException raised by the task builders, passes out of StartSequence
            // uncaught. By then Type is already SEQUENCE and runId has advanced, but neither the
            // setting nor Start has run yet.
            ConfigureSequence();
            // record on the instrument that an IntelliStart Sequence is occurring, since this affects some of the commands
            IntelliStartConfiguration.Instance.SetSetting("IntelliStartInProgress", true);
            // The in-progress setting is set before Start. If Start finds a run already RUNNING
            // and sends nothing, the setting is still left true.
            Start();
            // Clears the flag that UpdateProgress sets after detecting an aborted run. This runs
            // even when Start ended in INTERNAL_ERROR or skipped the send.
            intelliStartProgress.IgnoreTaskStatusXML = false;
        }

        public void StartResolveISD(string function, string parameter)
        {
            // configure the Resolve ISD request
            intelliStartProgress.Type = IntelliStartProgress.IntelliStartType.RESOLVE;

            // Increments runId, replaces runXml with a one-task Resolve ISD request, and may write
            // it to the resolve log file.
            ConfigureResolveISD(function, parameter);

            // Resolve ISD can be performed during an IntelliStart Sequence so is not distinguished here.
            Start();

            // Same reset as in StartSequence. The IntelliStartInProgress setting is not touched
            // for Resolve ISD requests.
            intelliStartProgress.IgnoreTaskStatusXML = false;
        }

        /// <summary>
        /// runDoc carries commands (run, abort, load), and progressDoc is used only for polling.
        /// Each is created lazily and set back to null after any exception, so the next call builds
        /// a fresh instance.
        /// </summary>
        MSInterop.DocumentClass runDoc;
        MSInterop.DocumentClass progressDoc;

        public void LoadTypeOfAnalysisToTunePage()
        {
            try
            {
                // Created on first use, or again after a failure discarded the previous instance.
                if (runDoc == null)
                    runDoc = new MSInterop.DocumentClass();
                // Sends a fixed command word through the same RunIntelliStart entry point that
                // Start uses for run XML. No progress state is changed here.
                runDoc.RunIntelliStart("LOAD_TYPE_OF_ANALYSIS");
            }
            catch (Exception)
            {
                // Any exception, whether from construction or the call, is treated as a lost tune
                // page connection.
                ConnectionLost();
                runDoc = null;  //force it to be recreated
            }
        }

        /// <summary>
        /// Performs an "emergency stop" on the IntelliStart run. Attempts to cancel all IntelliStart tasks immediately.
        /// Note that the abort request will not be accepted if the TargetLynx Tune Page is locked.
        /// </summary>
        public void Abort()
        {
            try
            {
                // Abort shares runDoc with Start and LoadTypeOfAnalysisToTunePage. It creates its
                // own instance if none survives.
                if (runDoc == null)
                    runDoc = new MSInterop.DocumentClass();
                runDoc.AbortIntelliStart();
                // This line, the IDLE reset and the event run only after AbortIntelliStart
                // returns. If that call throws, the local state stays as it was and no event is
                // raised.
                IntelliStartConfiguration.Instance.SetSetting("IntelliStartInProgress", false);
                // If the aborted task is RESOLVE_ISD, then it should be OK to reset to idle state in either case:
                // - IntelliStart Sequence -> no new idle status until end of Sequence
                // - Instrument using Isocratic Flow -> no message sent from MassLynx Server
                intelliStartProgress.State = IntelliStartProgress.IntelliStartState.IDLE;
                // Unlike UpdateProgress, handlers here run after IntelliStartInProgress has been
                // cleared. Because the local state is now IDLE, the next poll sees IDLE as
                // previousState and cannot detect a RUNNING to IDLE change from this run.
                CompleteEvent handler = q;
                if (handler != null)
                    handler(IntelliStartProgress.IntelliStartState.IDLE, IntelliStartProgress.IntelliStartResult.ABORTED);
            }
            catch (Exception)
            {
                // Exceptions thrown by a completion handler also end up here and are reported as a
                // lost connection.
                ConnectionLost();
                runDoc = null;  //force it to be recreated
            }
        }

        /// <summary>
        /// Updates the IntelliStart progress information. Call this frequently to get up-to-date information
        /// on the progress of the current operation.
        /// </summary>
        public void UpdateProgress()
        {
            try
            {
                // cache state in order to determine when the task has changed to complete
                IntelliStartProgress.IntelliStartState previousState = this.intelliStartProgress.State;

                if (progressDoc == null)
                    progressDoc = new MSInterop.DocumentClass();
                
                // progressDoc is separate from runDoc, so a failed poll only discards the polling
                // instance and the command instance stays in use.
                progressXml = progressDoc.IntelliStartProgress();
                intelliStartProgress.Parse(progressXml);
                
                // Completion is detected only on a RUNNING to IDLE change between two consecutive
                // polls. For example, if poll 1 parses RUNNING and poll 2 parses IDLE, the event
                // fires once; poll 3 parsing IDLE again does nothing. A run that starts and
                // finishes between two polls is never seen.
                if (IntelliStartProgress.IntelliStartState.RUNNING == previousState &&
                    IntelliStartProgress.IntelliStartState.IDLE == intelliStartProgress.State)
                {
                    // When no OnCompleteEvent handler is attached, no event is raised. Handlers run before
                    // IntelliStartInProgress is cleared and before the aborted tasks are marked.
                    CompleteEvent handler = q;
                    if (handler != null)
                        handler(intelliStartProgress.State, intelliStartProgress.Result);
                    IntelliStartConfiguration.Instance.SetSetting("IntelliStartInProgress", false);
                    // On an aborted result the three setup and tune task entries are forced to
                    // Aborted, and IgnoreTaskStatusXML stays true until the next StartSequence or
                    // StartResolveISD clears it.
                    if (intelliStartProgress.Result == IntelliStartProgress.IntelliStartResult.ABORTED)
                    {
                        intelliStartProgress.ModifyTaskBitMap("Instrument Resolution", "Aborted");
                        intelliStartProgress.ModifyTaskBitMap("Instrument Calibration", "Aborted");
                        intelliStartProgress.ModifyTaskBitMap("Sample Tune", "Aborted");
                        intelliStartProgress.IgnoreTaskStatusXML = true;
                    }
                }
            }
            catch (Exception)
            {
                // Every exception lands here, including a Parse failure, a SetSetting failure or
                // one thrown by a handler. Each is reported as a lost connection, and the polling
                // document is discarded.
                ConnectionLost();
                progressDoc = null; //force it to be recreated
            }
        }

        /// <summary>
        /// Begins an IntelliStart run, in either Sequence mode or Resolve ISD mode.
        /// </summary>
        private void Start()
        {
            try
            {
                // If a run is already RUNNING, nothing is sent and the current progress is left
                // untouched, even though the caller has already replaced runXml and advanced
                // runId.
                if (IntelliStartProgress.IntelliStartState.RUNNING != intelliStartProgress.State)
                {
                    // The state is set to RUNNING before the send. If Reset, construction or
                    // RunIntelliStart throws, the catch replaces it with INTERNAL_ERROR.
                    intelliStartProgress.State = IntelliStartProgress.IntelliStartState.RUNNING;
                    intelliStartProgress.Reset();
                    if (runDoc == null)
                        runDoc = new MSInterop.DocumentClass();
                    // Sends whatever the preceding Configure call stored. Start is private and is
                    // only reached through the two public Start methods, which always configure
                    // first.
                    runDoc.RunIntelliStart(runXml);
                }

            }
            catch (Exception ex)
            {
                // Fairly serious internal error happened, so that the command is not even running
                // Need to indicate this as a problem to the user
                intelliStartProgress.State = IntelliStartProgress.IntelliStartState.INTERNAL_ERROR;
                // The exception message is exposed through Details. This path does not call
                // ConnectionLost, so the tune page connection flag keeps its value.
                this.Progress.Details = string.Format("Internal error: {0}", ex.Message);
                runDoc = null;  //force it to be recreated
                return;
            }
        }

        /// <summary>
        /// Configures the Sequence run.
        /// </summary>
        private void ConfigureSequence()
        {
            // Incremented before the XML is built so the new RunId element carries the updated
            // value.
            runId += 1;
            runXml = CreateRunXml();

            // write to Xml log file if required
            string tempFile = IntelliStartConfiguration.Instance.GetSetting<string>("IntelliStart Run Xml Log File");
            // The log is written only when the path setting is non-empty. The file is overwritten
            // on every run, and any IO exception passes out of StartSequence before Start is
            // reached.
            if (!string.IsNullOrEmpty(tempFile))
            {
                // StreamWriter writes UTF-8 by default, while the declaration produced by an
                // XmlWriter over a StringBuilder names utf-16. The replace makes the logged
                // declaration match the file's actual bytes.
                using (StreamWriter file = new StreamWriter(tempFile))
                {
                    // The XML spec says that the document has no encoding, so UTF-8 should be assumed.
                    file.WriteLine(runXml.Replace("utf-16", "utf-8"));
                }
            }
        }

        /// <summary>
        /// Configures a Resolve ISD run.
        /// </summary>
        /// <param name="function"></param>
        /// <param name="parameter"></param>
        private void ConfigureResolveISD(string function, string parameter)
        {
            // Resolve requests share the runId counter with sequences, so RunId values increase
            // across both kinds of request.
            runId += 1;
            runXml = CreateResolveXml(function, parameter);

            // Uses its own log path setting, separate from the sequence log, with the same
            // empty-path skip and overwrite behaviour.
            string tempFile = IntelliStartConfiguration.Instance.GetSetting<string>("IntelliStart Resolve Xml Log File");
            if (!string.IsNullOrEmpty(tempFile))
            {
                using (StreamWriter file = new StreamWriter(tempFile))
                {
                    // Same utf-16 to utf-8 declaration rewrite as the sequence log.
                    file.WriteLine(runXml.Replace("utf-16", "utf-8"));
                }
            }
        }

        /// <summary>
        /// Called when server call fails.
        /// </summary>
        private void ConnectionLost()
        {
            // set bool so that display appropriately
            MSStatusUpdater.Instance.IsTunePageConnected = false;
        }

        /// <summary>
        /// Creates the XML for the IntelliStart Sequence run based on the user settings.
        /// </summary>
        /// <returns></returns>
        private string CreateRunXml()
        {
            // Because the target is a StringBuilder, the output is a .NET string and the
            // declaration names utf-16 whatever this Encoding says. The Configure methods rewrite
            // the declaration when logging.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = System.Text.Encoding.ASCII;

            StringBuilder stringBuilder = new StringBuilder();

            // Disposing the writer at the end of the using block flushes buffered output into the
            // builder. The builder is read only after that, so the closing tags are present.
            using (XmlWriter writer = XmlWriter.Create(stringBuilder, settings))
            {
                // The root holds RunId followed by one Tasks element whose children are written by
                // AddTasks in run order.
                writer.WriteStartElement("IntelliStartRun");
                writer.WriteElementString("RunId", runId.ToString());
                AddTasks(writer);
                writer.WriteEndElement();
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Add the tasks node in the XML.
        /// </summary>
        /// <param name="writer"></param>
        private void AddTasks(XmlWriter writer)
        {
            // Tasks are written in this order: lock, initial delete, setup initial conditions,
            // resolution, calibration, sample tune initial conditions, sample tune, method
            // development, stop fluidics, system check, final delete and unlock. Fluidics and
            // settle tasks are placed in front of the steps that use them.
            writer.WriteStartElement("Tasks");

            // Lock and Unlock bracket the whole sequence. Both depend on the same setting, so they
            // are either both present or both absent.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Lock Tune Page"))
            {
                AddLockTunePageTask(writer, true);
            }

            // The first delete task has no LinkId. The one appended at the end carries the LinkId
            // that the tasks' LinkedTasks entries name.
            if (IntelliStartConfiguration.Instance.SecurityProvider.DeleteIntelliStartFilesRequired)
            {
                AddDeleteRawFilesTask(writer, false);
            }

            bool bInstrumentResolution = IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution");
            bool bInstrumentCalibration = IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Calibration");
            // Setup initial conditions are written only when Set Initial Conditions is on and
            // resolution or calibration will run. With both setup steps off, the task is skipped
            // even if the setting is on.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Set Initial Conditions"))
            {
                // Only add initial conditions if instruments will be tuned
                if (bInstrumentResolution || bInstrumentCalibration)
                {
                    AddInstrumentSetupInitialConditionsTask(writer, bInstrumentResolution, bInstrumentCalibration);
                    // AddInstrumentSettleTask writes nothing when Enable Settle is off, so every
                    // settle call in this method can be a no-op.
                    AddInstrumentSettleTask(writer);
                }
            }
            if (bInstrumentResolution)
            {
                // The fluidics task and its settle task come before the resolution task, so the
                // setup flow is started ahead of the measurement.
                if (IntelliStartConfiguration.Instance.GetSetting<bool>("Enable Fluidics"))
                {
                    AddInstrumentResolutionFluidicsTask(writer);
                    AddInstrumentSettleTask(writer);
                }
                AddInstrumentResolutionTask(writer);
            }
            if (bInstrumentCalibration)
            {
                // Calibration gets its own fluidics task with the calibration reservoir even when
                // resolution already started fluidics with the resolution reservoir.
                if (IntelliStartConfiguration.Instance.GetSetting<bool>("Enable Fluidics"))
                {
                    AddInstrumentCalibrationFluidicsTask(writer);
                    AddInstrumentSettleTask(writer);
                }
                AddInstrumentCalibrationTask(writer);
            }
            // This gate differs from the setup one above.
            // AddInstrumentSampleTuneInitialConditionsTask returns without writing when Tune and
            // Method Development is off, so that case can produce a settle task alone.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Set Initial Conditions"))
            {
                AddInstrumentSampleTuneInitialConditionsTask(writer);
                AddInstrumentSettleTask(writer);
            }
            
            // Sample tune and SIR or MRM development each get their own fluidics and settle pair.
            // With both enabled, two fluidics tasks are written back to back around the sample
            // tune.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development"))
            {
                if (IntelliStartConfiguration.Instance.GetSetting<bool>("Develop Sample Tune"))
                {
                    AddDevelopMethodFluidicsTask(writer);
                    AddInstrumentSettleTask(writer);
                    AddSampleTuneTask(writer);
                }
                if (IntelliStartConfiguration.Instance.GetSetting<bool>("Develop SIR") || IntelliStartConfiguration.Instance.GetSetting<bool>("Develop MRM"))
                {
                    AddDevelopMethodFluidicsTask(writer);
                    AddInstrumentSettleTask(writer);
                    AddDevelopMethodTask(writer);
                }
            }
            // One stop task closes all fluidics tasks linked to it. It is added whenever fluidics
            // is enabled, even when Nano ion modes caused every fluidics task to be skipped.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Enable Fluidics"))
            {
                AddStopFluidicsTask(writer);
            }
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("System Check"))
            {
                AddSystemCheckTask(writer);
            }
            // The final delete task carries LinkId deleteRawFilesLinkId and matches the
            // LinkedTasks entries written by LinkToDeleteRawFilesTask.
            if (IntelliStartConfiguration.Instance.SecurityProvider.DeleteIntelliStartFilesRequired)
            {
                AddDeleteRawFilesTask(writer, true);
            }
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Lock Tune Page"))
            {
                AddLockTunePageTask(writer, false);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// The Lock task names Unlock Tune Page under LinkedTasks, and the Unlock task carries that
        /// same string as its LinkId, pairing the two.
        /// </summary>
        private void AddLockTunePageTask(XmlWriter writer, bool lockTunePage)
        {
            writer.WriteStartElement("Task");
            writer.WriteElementString("Type", "Lock Tune Page");
            writer.WriteElementString("Action", lockTunePage ? "Lock" : "Unlock");
            if (lockTunePage)
            {
                writer.WriteStartElement("LinkedTasks");
                writer.WriteElementString("LinkedTask", "Unlock Tune Page");
                writer.WriteEndElement();
            }
            else
            {
                writer.WriteElementString("LinkId", "Unlock Tune Page");
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Add an InstrumentSetup initial conditions task.
        /// </summary>
        /// <param name="writer"></param>
        private void AddInstrumentSetupInitialConditionsTask(XmlWriter writer, bool instrumentResolution, bool instrumentCalibration)
        {
            // The type of analysis is looked up by the name stored in the Type of analysis
            // setting. Its Name is then used both as a value in the XML and as part of setting
            // keys.
            TypeOfAnalysis typeOfAnalysis = IntelliStartConfiguration.Instance.TypesOfAnalysis[IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")];

            writer.WriteStartElement("Task");
            writer.WriteElementString("Type", "Initial Conditions");

            if (IntelliStartConfiguration.Instance.SecurityProvider.DeleteIntelliStartFilesRequired)
            {
                LinkToDeleteRawFilesTask(writer);
            }

            // When resolution runs, a new resolution tune named after the type of analysis is
            // created. Otherwise the tune named by that type's Positive Resolution Method setting
            // is loaded.
            writer.WriteStartElement("TuneConditions");
            if (instrumentResolution)
            {
                writer.WriteElementString("Action", "Create Resolution Tune");
                writer.WriteElementString("Name", typeOfAnalysis.Name);
            }
            else
            {
                string settingName = IntelliStartConfiguration.TypeOfAnalysisRegKey + typeOfAnalysis.Name + ":Positive Resolution Method";
                // The setting key is TypeOfAnalysisRegKey + name + ":Positive Resolution Method".
                // If the key is missing, XML creation stops with InvalidOperationException, which
                // passes out of StartSequence.
                if (!IntelliStartConfiguration.Instance.SettingExists(settingName))
                {
                    throw new InvalidOperationException("Positive resolution for type of analysis \"" + typeOfAnalysis.Name + "\" is not valid");
                }
                writer.WriteElementString("Action", "Load Tune");
                writer.WriteElementString("Name", IntelliStartConfiguration.Instance.GetSetting<string>(settingName));
            }
            writer.WriteEndElement();

            writer.WriteStartElement("CalibrationConditions");
            // There are three outcomes. Calibration with pre-checks loads an existing calibration,
            // calibration without pre-checks creates one named after the type of analysis, and no
            // calibration clears it.
            if (instrumentCalibration)
            {
                if (IntelliStartConfiguration.Instance.GetSetting<bool>("Calibration Pre-checks"))
                {
                    // Built the same way as the resolution key, with a ":Calibration Method"
                    // suffix. SettingExists is not checked here.
                    string settingName = IntelliStartConfiguration.TypeOfAnalysisRegKey + typeOfAnalysis.Name + ":Calibration Method";
                    writer.WriteElementString("Action", "Load Calibration");
                    writer.WriteElementString("Name", IntelliStartConfiguration.Instance.GetSetting<string>(settingName));
                }
                else
                {
                    writer.WriteElementString("Action", "Create Calibration");
                    writer.WriteElementString("Name", typeOfAnalysis.Name);
                }
            }
            else
            {
                writer.WriteElementString("Action", "Clear Calibration");
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        private void AddDevelopMethodFluidicsTask(XmlWriter writer)
        {
            string ionMode = IntelliStartConfiguration.Instance.GetSetting<string>("Ion Mode");
            // Removes the trailing polarity character, so a hypothetical "NanoFlow+" becomes
            // "NanoFlow" and skips fluidics. An empty setting makes Substring throw
            // ArgumentOutOfRangeException.
            ionMode = ionMode.Substring(0, ionMode.Length - 1);
            if (ionMode.StartsWith("Nano"))
            {
                return;
            }

            // This check matters because AddTasks calls this method without checking Enable
            // Fluidics. The resolution and calibration variants are only reached with fluidics
            // already on.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Enable Fluidics"))
            {
                writer.WriteStartElement("Task");
                writer.WriteElementString("Type", "Fluidics");
                writer.WriteElementString("Reservoir", IntelliStartConfiguration.Instance.GetSetting<string>("Develop Method Reservoir"));
                writer.WriteElementString("FlowState", IntelliStartConfiguration.Instance.GetSetting<string>("Develop Method Flow Path"));
                writer.WriteElementString("FlowRate", IntelliStartConfiguration.Instance.GetSetting<string>("Develop Method Flow Rate"));
                writer.WriteElementString("MinimumFlowTime", IntelliStartConfiguration.Instance.GetSetting<string>("Develop Method Minimum Flow Time"));
                writer.WriteStartElement("LinkedTasks");
                // Links this task to the single stop fluidics task appended later in AddTasks.
                writer.WriteElementString("LinkedTask", stopFluidicsLinkId);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        private void AddInstrumentSampleTuneInitialConditionsTask(XmlWriter writer)
        {
            // AddTasks calls this under Set Initial Conditions only, so this check is what stops
            // tune initial conditions being written when tune development is off.
            if (!IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development")) return;

            string sampleTuneName = IntelliStartConfiguration.Instance.GetSetting<string>("Sample Tune Name");
            // An empty or null Sample Tune Name stops XML creation with InvalidOperationException.
            if (string.IsNullOrEmpty(sampleTuneName))
            {
                throw new InvalidOperationException("Sample tune name is invalid");
            }

            writer.WriteStartElement("Task");
            // When Export LCMS is on, the Export element is written before Type inside this task.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Export LCMS"))
            {
                writer.WriteElementString("Export", "True");
            }
            
            writer.WriteElementString("Type", "Initial Conditions");
            
            writer.WriteStartElement("TuneConditions");
            // Creates a new sample tune when one is being developed. Otherwise the existing tune
            // with that name is loaded (the else branch near the end).
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Develop Sample Tune"))
            {
                TypeOfAnalysis typeOfAnalysis = IntelliStartConfiguration.Instance.TypesOfAnalysis[IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")];
                writer.WriteElementString("Action", "Create Sample Tune");
                writer.WriteElementString("Name", sampleTuneName);
                
                // add ionmodes
                string ionMode = IntelliStartConfiguration.Instance.GetSetting<string>("Ion Mode");
                bool hasAPCI = false;
                // The polarity suffix is stripped here, and ionMode is reused below when writing
                // Value elements and choosing the lookup table.
                ionMode = ionMode.Substring(0, ionMode.Length - 1);
                // Both conditions must hold. For example, a stripped value starting with "APPI"
                // and containing "APcI" writes the combined "APPI+/APcI+" value; any other mode
                // writes stripped mode plus sign.
                if (ionMode.StartsWith("APPI") && ionMode.Contains("APcI"))
                {
                    hasAPCI = true;
                }
                writer.WriteStartElement("IonModes");
                string settingName;
                // One IonMode element is written per polarity when either the standard or the dual
                // setting for that polarity is on. Both on still gives a single element.
                if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Positive Ion Mode") ||
                    IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Positive Ion Mode"))
                {
                    settingName = IntelliStartConfiguration.TypeOfAnalysisRegKey + typeOfAnalysis.Name + ":Positive Resolution Method";
                    writer.WriteStartElement("IonMode");
                    if (hasAPCI)
                    {
                        writer.WriteElementString("Value", "APPI+/APcI+");
                    }
                    else
                    {
                        writer.WriteElementString("Value", ionMode + "+");
                    }
                    // BasedOn names the type of analysis resolution method only when this sequence
                    // will not produce a resolution for this polarity. For example, Instrument
                    // Resolution on with Positive on omits BasedOn for the positive mode.
                    if (!IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution") ||
                        !IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution - Positive Ion Mode"))
                    {
                        writer.WriteElementString("BasedOn", IntelliStartConfiguration.Instance.GetSetting<string>(settingName));
                    }
                    writer.WriteEndElement();
                }
                if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Negative Ion Mode") ||
                    IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Negative Ion Mode"))
                {
                    settingName = IntelliStartConfiguration.TypeOfAnalysisRegKey + typeOfAnalysis.Name + ":Negative Resolution Method";
                    writer.WriteStartElement("IonMode");
                    if (hasAPCI)
                    {
                        writer.WriteElementString("Value", "APPI-/APcI-");
                    }
                    else
                    {
                        writer.WriteElementString("Value", ionMode + "-");
                    }
                    // Same rule for negative. It uses the Negative Resolution Method key, with no
                    // existence check before reading it.
                    if (!IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution") ||
                        !IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution - Negative Ion Mode"))
                    {
                        writer.WriteElementString("BasedOn", IntelliStartConfiguration.Instance.GetSetting<string>(settingName));
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                
                // add overrides for flow
                double lcFlowRate = MSGlobals.LCFlowRate;
                // Flow overrides are written only when the Develop Method Flow Path setting, read
                // as an integer, equals 1 and the LC flow rate is above zero.
                if ((IntelliStartConfiguration.Instance.GetSetting<int>("Develop Method Flow Path") == 1) && (lcFlowRate > 0.0))
                {
                    writer.WriteStartElement("Overrides");
                    string lookupTableName = "Combined Flow Lookup Tables APCI";
                    // ES-prefixed modes such as ES or ESCi use one of two ES tables chosen by the
                    // MSGlobals.RemoteMS instrument flags. Every other mode keeps the APCI table.
                    if (ionMode.StartsWith("ES"))
                    {
                        if (   MSGlobals.RemoteMS.IsSpitfire || MSGlobals.RemoteMS.IsVulcan || MSGlobals.RemoteMS.IsSQD2 || 
                               MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem)
                        {
                            lookupTableName = "Combined Flow Lookup Tables Xevo";
                        }
                        else
                        {
                            lookupTableName = "Combined Flow Lookup Tables Trinity";
                        }
                    }

                    // Each outer entry becomes one Override named by its key. Its inner map holds
                    // an optional Symbol plus numeric key and value pairs, both parsed with
                    // double.Parse in the current culture.
                    foreach (KeyValuePair<string, Dictionary<string, string>> combinedFlowLookupTableInfo in IntelliStartConfiguration.Instance.CustomConfigurations[lookupTableName])
                    {
                        try
                        {
                            double valueToSet = 0;
                            // Tracks the chosen key and its value as the entries are enumerated.
                            double theSmallestBiggerOne = double.NaN;
                            string symbol = null;
                            foreach (KeyValuePair<string, string> entry in combinedFlowLookupTableInfo.Value)
                            {
                                if (entry.Key == "Symbol")
                                {
                                    symbol = entry.Value;
                                }
                                else
                                {
                                    double key = double.Parse(entry.Key);
                                    double value = double.Parse(entry.Value);
                                    // The first numeric entry is always taken, then later keys
                                    // replace it only if they are below the flow rate and above
                                    // the current choice. For example, with keys 0.1, 0.5, 1.0 and
                                    // flow 0.7, the choice moves to 0.1, then 0.5, and 1.0 is
                                    // rejected.
                                    if (double.IsNaN(theSmallestBiggerOne) || ((lcFlowRate > key) && (key > theSmallestBiggerOne)))
                                    {
                                        theSmallestBiggerOne = key;
                                        valueToSet = value;
                                    }
                                }
                            }
                            // The Override element starts only after every entry has parsed. A
                            // FormatException therefore skips this override without leaving a
                            // half-written element.
                            writer.WriteStartElement("Override");
                            writer.WriteElementString("Name", combinedFlowLookupTableInfo.Key);
                            if (!string.IsNullOrEmpty(symbol))
                            {
                                writer.WriteElementString("Symbol", symbol);
                            }
                            // If the table has only a Symbol entry, valueToSet stays 0 and "0" is
                            // written. The value is formatted with the current culture.
                            writer.WriteElementString("Value", valueToSet.ToString());
                            writer.WriteEndElement();
                        }
                        catch (FormatException)
                        {
                            // Don't add an override if something is wrong
                        }
                    }
                    
                    writer.WriteEndElement();
                }

            }
            else
            {
                // Without sample tune development, the named tune is loaded as is, with no ion
                // modes or overrides.
                writer.WriteElementString("Action", "Load Tune");
                writer.WriteElementString("Name", sampleTuneName);
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
        
        /// <summary>
        /// Add a resolution fluidics task.
        /// </summary>
        /// <param name="writer"></param>
        private void AddInstrumentResolutionFluidicsTask(XmlWriter writer)
        {
            string ionMode = IntelliStartConfiguration.Instance.GetSetting<string>("Ion Mode");
            // Same Nano skip as the other fluidics builders, using the stripped global ion mode.
            ionMode = ionMode.Substring(0, ionMode.Length - 1);
            if (ionMode.StartsWith("Nano"))
            {
                return;
            }

            // Redundant with the caller's check but harmless. Reservoir differs from the
            // calibration variant, while flow path, rate and time come from the shared Instrument
            // Setup settings.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Enable Fluidics"))
            {
                writer.WriteStartElement("Task");
                writer.WriteElementString("Type", "Fluidics");
                writer.WriteElementString("Reservoir", IntelliStartConfiguration.Instance.GetSetting<string>("Tune and Calibrate Resolution Reservoir"));
                writer.WriteElementString("FlowState", IntelliStartConfiguration.Instance.GetSetting<string>("Instrument Setup Flow Path"));
                writer.WriteElementString("FlowRate", IntelliStartConfiguration.Instance.GetSetting<string>("Instrument Setup Flow Rate"));
                writer.WriteElementString("MinimumFlowTime", IntelliStartConfiguration.Instance.GetSetting<string>("Instrument Setup Minimum Flow Time"));
                writer.WriteStartElement("LinkedTasks");
                // Linked to the stop fluidics task so that it ends the flow started here.
                writer.WriteElementString("LinkedTask", stopFluidicsLinkId);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Add a Calibration fluidics task.
        /// </summary>
        /// <param name="writer"></param>
        private void AddInstrumentCalibrationFluidicsTask(XmlWriter writer)
        {
            string ionMode = IntelliStartConfiguration.Instance.GetSetting<string>("Ion Mode");
            // Nano ion modes write no fluidics task here either.
            ionMode = ionMode.Substring(0, ionMode.Length - 1);
            if (ionMode.StartsWith("Nano"))
            {
                return;
            }

            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Enable Fluidics"))
            {
                writer.WriteStartElement("Task");
                writer.WriteElementString("Type", "Fluidics");
                // Uses the calibration reservoir. All other fluidics values match the resolution
                // variant.
                writer.WriteElementString("Reservoir", IntelliStartConfiguration.Instance.GetSetting<string>("Tune and Calibrate Calibration Reservoir"));
                writer.WriteElementString("FlowState", IntelliStartConfiguration.Instance.GetSetting<string>("Instrument Setup Flow Path"));
                writer.WriteElementString("FlowRate", IntelliStartConfiguration.Instance.GetSetting<string>("Instrument Setup Flow Rate"));
                writer.WriteElementString("MinimumFlowTime", IntelliStartConfiguration.Instance.GetSetting<string>("Instrument Setup Minimum Flow Time"));
                writer.WriteStartElement("LinkedTasks");
                writer.WriteElementString("LinkedTask", stopFluidicsLinkId);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Add an InstrumentSetup settling task to the XML.
        /// </summary>
        /// <param name="writer"></param>
        private void AddInstrumentSettleTask(XmlWriter writer)
        {
            // When Enable Settle is off the whole task is omitted, which makes every settle call
            // in AddTasks a no-op.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Enable Settle"))
            {
                writer.WriteStartElement("Task");

                writer.WriteElementString("Type", "Settle");

                writer.WriteStartElement("Parameters");

                string ionMode = IntelliStartConfiguration.Instance.GetSetting<string>("Ion Mode");
                // The suffix is stripped before the switch, so "ESCi-" matches the ESCi case.
                ionMode = ionMode.Substring(0, ionMode.Length - 1);

                string settleParametersName = string.Empty;
                // ES and ESCi share the ES parameter set, NanoFlow has its own, and every other
                // mode falls back to the APCI set.
                switch (ionMode)
                {
                    case "ES":
                    case "ESCi":
                        settleParametersName = "Settle Parameters ES";
                        break;
                    case "NanoFlow":
                        settleParametersName = "Settle Parameters NanoFlow";
                        break;
                    default:
                        settleParametersName = "Settle Parameters APCI";
                        break;
                }
                // Writes one Parameter per instrument parameter name in the chosen table.
                foreach (String instrumentParameter in IntelliStartConfiguration.Instance.CustomConfigurations[settleParametersName].Keys)
                {
                    writer.WriteStartElement("Parameter");
                    // Setting and Readback are read without a ContainsKey check, so each table
                    // entry needs both keys. The tolerances below are optional.
                    writer.WriteElementString(
                        "Setting",
                        IntelliStartConfiguration.Instance.CustomConfigurations[settleParametersName][instrumentParameter]["Setting"]);
                    writer.WriteElementString(
                        "Readback",
                        IntelliStartConfiguration.Instance.CustomConfigurations[settleParametersName][instrumentParameter]["Readback"]);
                    // Either, both or neither tolerance may be written, depending on which keys
                    // the entry has.
                    if (IntelliStartConfiguration.Instance.CustomConfigurations[settleParametersName][instrumentParameter].ContainsKey("Absolute Tolerance"))
                    {
                        writer.WriteElementString(
                            "AbsoluteTolerance",
                            IntelliStartConfiguration.Instance.CustomConfigurations[settleParametersName][instrumentParameter]["Absolute Tolerance"]);
                    }
                    if (IntelliStartConfiguration.Instance.CustomConfigurations[settleParametersName][instrumentParameter].ContainsKey("Percentage Tolerance"))
                    {
                        writer.WriteElementString(
                            "PercentageTolerance",
                            IntelliStartConfiguration.Instance.CustomConfigurations[settleParametersName][instrumentParameter]["Percentage Tolerance"]);
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                
                // The wait time is written only with fluidics on. Because settle tasks always
                // follow a fluidics or initial conditions task, it applies to both kinds.
                if (IntelliStartConfiguration.Instance.GetSetting<bool>("Enable Fluidics"))
                {
                    writer.WriteElementString("FluidicsWaitTime", IntelliStartConfiguration.Instance.GetSetting<string>("Fluidics Settle Time"));
                }

                // With Enable Gas on, API gas is set on and collision gas off. Otherwise neither
                // gas element is written.
                if (IntelliStartConfiguration.Instance.GetSetting<bool>("Enable Gas"))
                {
                    writer.WriteElementString("APIGasAction", "On");
                    writer.WriteElementString("CollisionGasAction", "Off");
                }

                writer.WriteElementString("MaximumTime", IntelliStartConfiguration.Instance.GetSetting<string>("Maximum Settle Time"));

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Adds an Instrument Resolution task.
        /// </summary>
        /// <param name="writer"></param>
        private void AddInstrumentResolutionTask(XmlWriter writer)
        {
            string startMass = string.Empty;
            string endMass = string.Empty;
            string extendedResolutionToleranceName = string.Empty;
            double extendedResolutionToleranceValue = 0.0;
            double ms1OriginalResolutionValue;
            
            // This method and the calibration and development builders each repeat the same Type
            // of analysis lookup.
            TypeOfAnalysis typeOfAnalysis = IntelliStartConfiguration.Instance.TypesOfAnalysis[IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")];

            writer.WriteStartElement("Task");
            writer.WriteElementString("TaskId", "Instrument Resolution");
            writer.WriteElementString("Type", "Instrument Resolution");
            writer.WriteStartElement("Mode");
            // The Mode element comes from the global Ion Mode setting, not from any compound row.
            AddIonModeAndPolarity(writer, IntelliStartConfiguration.Instance.GetSetting<string>("Ion Mode"));
            writer.WriteEndElement();

            if (IntelliStartConfiguration.Instance.SecurityProvider.DeleteIntelliStartFilesRequired)
            {
                // Links this task to the end-of-sequence delete task and marks the link at start.
                LinkToDeleteRawFilesTask(writer);
            }

            // Writes the resolution scan settings, including Scans. Scans is also written again
            // near the end of this task.
            AddScanDetails(writer, eTaskScanInfo.RESOLUTION);

            writer.WriteStartElement("Reference");
            writer.WriteElementString("Positive", typeOfAnalysis.Reference.Positive);
            writer.WriteElementString("Negative", typeOfAnalysis.Reference.Negative);
            writer.WriteEndElement();

            writer.WriteStartElement("MassRange");

            bool bAdvancedMode = IntelliStartConfiguration.Instance.GetSetting<bool>("Advanced Mode");
            // Start and End come from the normal or extended mass range table, depending on the
            // static isExtended flag.
            GetStartEndMasses(typeOfAnalysis, ref startMass, ref endMass);

            writer.WriteElementString("Start", startMass);
            writer.WriteElementString("End", endMass);
            writer.WriteEndElement();

            writer.WriteStartElement("Resolution");
            // MS1 and MS2 resolution values are looked up in the Resolution table by the names
            // from the type of analysis.
            writer.WriteElementString("MS1", IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][typeOfAnalysis.Resolution.MS1.Name]["Value"]);
            writer.WriteElementString("MS2", IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][typeOfAnalysis.Resolution.MS2.Name]["Value"]);
            writer.WriteElementString("Tolerance", IntelliStartConfiguration.Instance.GetSetting<string>("Resolution Check Tolerance"));
            extendedResolutionToleranceName = "Extended " + typeOfAnalysis.Resolution.MS1.Name + " Resolution Check Tolerance";
            extendedResolutionToleranceValue = IntelliStartConfiguration.Instance.GetSetting<double>(extendedResolutionToleranceName);
            // A configured extended tolerance above zero is used as is. Zero or below triggers the
            // fallback below.
            if (extendedResolutionToleranceValue <= 0.0)
            {
                ms1OriginalResolutionValue = Double.Parse(IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][typeOfAnalysis.Resolution.MS1.Name]["Value"]);
                // This is compared against the High entry first, then Low. For example, with
                // hypothetical values High 0.5 and Low 1.0, an MS1 of 0.4 uses the High tolerance,
                // 1.2 uses Low, and 0.7 uses Unit. All values are parsed in the current culture.
                if (ms1OriginalResolutionValue < Double.Parse(IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"]["High"]["Value"]))
                {
                    extendedResolutionToleranceValue = IntelliStartConfiguration.Instance.GetSetting<double>("Extended High Resolution Check Tolerance");
                }
                else if (ms1OriginalResolutionValue > Double.Parse(IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"]["Low"]["Value"]))
                {
                    extendedResolutionToleranceValue = IntelliStartConfiguration.Instance.GetSetting<double>("Extended Low Resolution Check Tolerance");
                }
                else
                {
                    extendedResolutionToleranceValue = IntelliStartConfiguration.Instance.GetSetting<double>("Extended Unit Resolution Check Tolerance");
                }
            }
            writer.WriteElementString("ExtendedTolerance", extendedResolutionToleranceValue.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("PolarityModes");
            string referenceFiles = string.Empty;
            // Each enabled polarity adds a PolarityMode element and its reference file path under
            // the root directory's Ref folder.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution - Positive Ion Mode"))
            {
                writer.WriteElementString("PolarityMode", "Positive");
                referenceFiles = MSGlobals.GetRootDirectory() + "Ref\\" + typeOfAnalysis.Reference.Positive.ToString() + ".ref";
            }
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution - Negative Ion Mode"))
            {
                writer.WriteElementString("PolarityMode", "Negative");
                // The separator is added only when a positive file already exists. Both polarities
                // give "pos.ref , neg.ref"-style joined paths, and neither gives an empty element.
                if (referenceFiles.Length > 0)
                {
                    referenceFiles += " , ";
                }
                referenceFiles += MSGlobals.GetRootDirectory() + "Ref\\" + typeOfAnalysis.Reference.Negative.ToString() + ".ref";
            }
            writer.WriteEndElement();

            writer.WriteStartElement("ReferenceFiles");
            writer.WriteElementString("ReferenceFilesUsed", referenceFiles);
            writer.WriteEndElement();

            // These remaining values are copied from settings as strings without conversion.
            writer.WriteElementString("BeamCheck", IntelliStartConfiguration.Instance.GetSetting<string>("Enable Beam Check"));
            writer.WriteElementString("PrintReport", IntelliStartConfiguration.Instance.GetSetting<string>("Print Resolution Report"));
            writer.WriteElementString("PrintPDFReport", IntelliStartConfiguration.Instance.GetSetting<string>("Print PDF Resolution Report"));
            writer.WriteElementString("KeepHTMLReport", IntelliStartConfiguration.Instance.GetSetting<string>("Keep HTML Resolution Report"));
            writer.WriteElementString("Scans", IntelliStartConfiguration.Instance.GetSetting<string>("Number of Scans"));

            writer.WriteEndElement();
        }

        /// <summary>
        /// Adds an Instrument Calibration task.
        /// </summary>
        /// <param name="writer"></param>
        private void AddInstrumentCalibrationTask(XmlWriter writer)
        {
            string startMass = string.Empty;
            string endMass = string.Empty;
            string scanSpeedLow = string.Empty;
            string scanSpeedHigh = string.Empty;
            
            TypeOfAnalysis typeOfAnalysis = IntelliStartConfiguration.Instance.TypesOfAnalysis[IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")];

            writer.WriteStartElement("Task");
            writer.WriteElementString("TaskId", "Instrument Calibration");
            writer.WriteElementString("Type", "Instrument Calibration");
            // Calibration is always requested in positive polarity with the calibration reference.
            writer.WriteElementString("Polarity", "Positive");
            writer.WriteElementString("Reference", typeOfAnalysis.Reference.Calibration);
            writer.WriteElementString("PrintReport", IntelliStartConfiguration.Instance.GetSetting<string>("Print Calibration Report"));
            writer.WriteElementString("PrintPDFReport", IntelliStartConfiguration.Instance.GetSetting<string>("Print PDF Calibration Report"));
            writer.WriteElementString("KeepHTMLReport", IntelliStartConfiguration.Instance.GetSetting<string>("Keep HTML Calibration Report"));
            // Writes the Pre-checks setting as a string. The same setting also decides Load versus
            // Create Calibration in the setup initial conditions.
            writer.WriteElementString("PreChecks", IntelliStartConfiguration.Instance.GetSetting<string>("Calibration Pre-checks"));

            writer.WriteStartElement("MassRange");
            bool bAdvancedMode = IntelliStartConfiguration.Instance.GetSetting<bool>("Advanced Mode");
            // Uses the same isExtended-dependent mass range as the resolution task.
            GetStartEndMasses(typeOfAnalysis, ref startMass, ref endMass);
            writer.WriteElementString("Start", startMass);
            writer.WriteElementString("End", endMass);
            writer.WriteEndElement();

            writer.WriteStartElement("CalibrationRange");
            // The scan speed range comes from the normal or extended Calibration Speed table, also
            // chosen by isExtended.
            GetCalibrationSpeed(typeOfAnalysis, ref scanSpeedLow, ref scanSpeedHigh);
            writer.WriteElementString("Start", scanSpeedLow);
            writer.WriteElementString("End", scanSpeedHigh);
            writer.WriteEndElement();

            // The Debug element appears only when stopping on error is disabled. Otherwise the
            // element is absent.
            if (!(IntelliStartConfiguration.Instance.GetSetting<bool>("Enable Stop Calibration On Error")))
            {
                writer.WriteStartElement("Debug");
                writer.WriteElementString("StopOnError", "False");
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Adds a Sample Tune task.
        /// </summary>
        /// <param name="writer"></param>
        private void AddSampleTuneTask(XmlWriter writer)
        {
            writer.WriteStartElement("Task");
            writer.WriteElementString("TaskId", "Sample Tune");
            writer.WriteElementString("Type", "Sample Tune");
            // Like the resolution and development tasks, this links to the final delete task when
            // deletion is required.
            if (IntelliStartConfiguration.Instance.SecurityProvider.DeleteIntelliStartFilesRequired)
            {
                LinkToDeleteRawFilesTask(writer);
            }
            
            AddScanDetails(writer, eTaskScanInfo.AUTOTUNE);

            // AddCompoundsNode throws ArgumentException if no compound polarity is selected, which
            // stops the whole XML build.
            AddCompoundsNode(writer);

            writer.WriteElementString("BeamCheck", IntelliStartConfiguration.Instance.GetSetting<string>("Enable Beam Check"));
            writer.WriteElementString("StopOnFailure", IntelliStartConfiguration.Instance.GetSetting<string>("Enable Stop On Sample Tune Failure"));
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Export LCMS"))
            {
                writer.WriteElementString("Export", "True");
            }
            // Clean-up is disallowed when a Develop Method task will follow in this run, the same
            // condition AddTasks uses to add that task.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Develop SIR") || IntelliStartConfiguration.Instance.GetSetting<bool>("Develop MRM"))
            {
                writer.WriteElementString("AllowCleanUp", "False");
            }
            else
            {
                writer.WriteElementString("AllowCleanUp", "True");
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Adds a Develop Method task.
        /// </summary>
        /// <param name="writer"></param>
        private void AddDevelopMethodTask(XmlWriter writer)
        {
            string startMass = string.Empty;
            string endMass = string.Empty;

            writer.WriteStartElement("Task");
            writer.WriteElementString("TaskId", "Develop Method");
            writer.WriteElementString("Type", "Develop Method");

            if(IntelliStartConfiguration.Instance.SecurityProvider.DeleteIntelliStartFilesRequired)
            {
                LinkToDeleteRawFilesTask(writer);
            }

            // Develop Method reuses the same Compounds node as the sample tune, so both see
            // identical compounds and modes.
            AddCompoundsNode(writer);

            writer.WriteStartElement("ExperimentDetails");

            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Develop SIR"))
            {
                writer.WriteStartElement("SIR");
                writer.WriteElementString("Name", IntelliStartConfiguration.Instance.GetSetting<string>("SIR Method Name"));
                writer.WriteEndElement();
            }
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Develop MRM"))
            {
                writer.WriteStartElement("MRM");
                writer.WriteElementString("Name", IntelliStartConfiguration.Instance.GetSetting<string>("MRM Method Name"));
                writer.WriteEndElement();
            }
            writer.WriteElementString("EndTime", IntelliStartConfiguration.Instance.GetSetting<string>("Develop Method End Time"));
            writer.WriteElementString("DwellTime", IntelliStartConfiguration.Instance.GetSetting<string>("Develop Method Dwell Time"));
            writer.WriteStartElement("Report");
            // ".xml" is appended to the configured name. The delete task writes the same name as
            // DevReportName, so the two must stay in step.
            string devReportName = IntelliStartConfiguration.Instance.GetSetting<string>("Develop Method Report Name") + ".xml";
            writer.WriteElementString("Name", devReportName);
            writer.WriteElementString("Print", IntelliStartConfiguration.Instance.GetSetting<string>("Print Develop Method Report"));
            writer.WriteElementString("PrintPDF", IntelliStartConfiguration.Instance.GetSetting<string>("Print PDF Develop Method Report"));
            writer.WriteElementString("KeepHTML", IntelliStartConfiguration.Instance.GetSetting<string>("Keep HTML Develop Method Report"));
            if (IntelliStartConfiguration.Instance.SecurityProvider.DeleteIntelliStartFilesRequired)
            {
                // Marks the report for deletion only when raw file deletion is required.
                writer.WriteElementString("Delete", "True");
            }
            writer.WriteEndElement();
            writer.WriteStartElement("DataFiles");
            writer.WriteElementString("Parent", IntelliStartConfiguration.Instance.GetSetting<string>("Parent Optimise Data File"));
            // The MRM data files are added only for MRM. Parent is written for SIR as well.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Develop MRM"))
            {
                writer.WriteElementString("Daughter", IntelliStartConfiguration.Instance.GetSetting<string>("Daughter Search Data File"));
                writer.WriteElementString("Center", IntelliStartConfiguration.Instance.GetSetting<string>("Daughter Center Data File"));
            }
            writer.WriteEndElement();
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Append to existing method"))
            {
                writer.WriteElementString("Append", "True");
            }
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Export LCMS"))
            {
                writer.WriteElementString("Export", "True");
            }
            writer.WriteEndElement();

            writer.WriteStartElement("ParentDetails");

            writer.WriteStartElement("ScanDetails");
            writer.WriteElementString("ScanTime", IntelliStartConfiguration.Instance.GetSetting<string>("Autotune Scan Time"));
            writer.WriteElementString("InterScanTime", IntelliStartConfiguration.Instance.GetSetting<string>("Autotune Inter-Scan Time"));
            writer.WriteElementString("Span", IntelliStartConfiguration.Instance.GetSetting<string>("Autotune Span"));
            writer.WriteEndElement();

            writer.WriteStartElement("ConeVoltage");
            // Advanced Mode uses the range chosen in the Cone Voltage Range setting. Otherwise the
            // Default entry of the same table is used.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Advanced Mode"))
            {
                writer.WriteElementString("Start",
                    IntelliStartConfiguration.Instance.CustomConfigurations["Cone Voltage Range"][IntelliStartConfiguration.Instance.GetSetting<string>("Cone Voltage Range")]["Start"]);
                writer.WriteElementString("End",
                    IntelliStartConfiguration.Instance.CustomConfigurations["Cone Voltage Range"][IntelliStartConfiguration.Instance.GetSetting<string>("Cone Voltage Range")]["End"]);
            }
            else
            {
                writer.WriteElementString("Start", IntelliStartConfiguration.Instance.CustomConfigurations["Cone Voltage Range"]["Default"]["Start"]);
                writer.WriteElementString("End", IntelliStartConfiguration.Instance.CustomConfigurations["Cone Voltage Range"]["Default"]["End"]);
            }

            writer.WriteElementString("Step", IntelliStartConfiguration.Instance.GetSetting<string>("Cone Voltage Step Size"));
            writer.WriteElementString("Repeats", IntelliStartConfiguration.Instance.GetSetting<string>("Cone Voltage Repeats"));
            writer.WriteEndElement();

            writer.WriteEndElement();

            writer.WriteStartElement("DaughterDetails");
            writer.WriteStartElement("ScanDetails");
            writer.WriteElementString("ScanRate", IntelliStartConfiguration.Instance.GetSetting<string>("Daughter Search Scan Rate"));
            writer.WriteElementString("InterScanTime", IntelliStartConfiguration.Instance.GetSetting<string>("Autotune Inter-Scan Time"));
            writer.WriteEndElement();
            writer.WriteStartElement("MassRange");
            writer.WriteElementString("Start", IntelliStartConfiguration.Instance.GetSetting<string>("Lowest Fragment Ion"));
            // The lookup is placed here because typeOfAnalysis is needed for the daughter end mass
            // and again for Resolution below.
            TypeOfAnalysis typeOfAnalysis = IntelliStartConfiguration.Instance.TypesOfAnalysis[IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")];
            // The daughter mass range gets an End only for multiply charged parents, taken from
            // the isExtended-dependent mass range. Otherwise only Start is written.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Multiply Charged Parents"))
            {
                GetStartEndMasses(typeOfAnalysis, ref startMass, ref endMass);
                writer.WriteElementString("End", endMass);
            }
            writer.WriteEndElement();
            writer.WriteStartElement("CollisionEnergy");
            // Same Advanced Mode versus Default choice as the cone voltage range, applied to the
            // collision energy table.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Advanced Mode"))
            {
                writer.WriteElementString("Start",
                    IntelliStartConfiguration.Instance.CustomConfigurations["Collision Energy Range"][IntelliStartConfiguration.Instance.GetSetting<string>("Collision Energy Range")]["Start"]);
                writer.WriteElementString("End",
                    IntelliStartConfiguration.Instance.CustomConfigurations["Collision Energy Range"][IntelliStartConfiguration.Instance.GetSetting<string>("Collision Energy Range")]["End"]);
            }
            else
            {
                writer.WriteElementString("Start", IntelliStartConfiguration.Instance.CustomConfigurations["Collision Energy Range"]["Default"]["Start"]);
                writer.WriteElementString("End", IntelliStartConfiguration.Instance.CustomConfigurations["Collision Energy Range"]["Default"]["End"]);
            }

            writer.WriteElementString("Step", IntelliStartConfiguration.Instance.GetSetting<string>("Collision Energy Step Size"));
            writer.WriteElementString("Repeats", IntelliStartConfiguration.Instance.GetSetting<string>("Collision Energy Repeats"));
            writer.WriteEndElement();
            writer.WriteElementString("Transitions", IntelliStartConfiguration.Instance.GetSetting<string>("Number of MRM Transitions"));
            // Losses are written inside DaughterDetails, after the transitions count.
            AddLosses(writer);
            writer.WriteEndElement();

            writer.WriteStartElement("Resolution");
            // Reads the same Resolution table entries as the resolution task, but without any
            // tolerances.
            writer.WriteElementString("MS1", IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][typeOfAnalysis.Resolution.MS1.Name]["Value"]);
            writer.WriteElementString("MS2", IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][typeOfAnalysis.Resolution.MS2.Name]["Value"]);
            writer.WriteEndElement();

            // Settle, beam check and minimum flow time are passed as setting strings inside this
            // task as well.
            writer.WriteElementString("EnableSettle", IntelliStartConfiguration.Instance.GetSetting<string>("Enable Settle"));
            writer.WriteElementString("BeamCheck", IntelliStartConfiguration.Instance.GetSetting<string>("Enable Beam Check"));
            writer.WriteElementString("MinimumFlowTime", IntelliStartConfiguration.Instance.GetSetting<string>("Minimum Method Develop Flow Time"));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Adds a System Check task.
        /// </summary>
        /// <param name="writer"></param>
        private void AddSystemCheckTask(XmlWriter writer)
        {
            // A bare task with only TaskId and Type. It is added near the end, after stop fluidics
            // and before the final delete.
            writer.WriteStartElement("Task");
            writer.WriteElementString("TaskId", "System Check");
            writer.WriteElementString("Type", "System Check");
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes into the caller's open Task element. LinkTaskAtStart follows the LinkedTasks
        /// block, so the caller must not have closed its task yet.
        /// </summary>
        private void LinkToDeleteRawFilesTask(XmlWriter writer)
        {
            writer.WriteStartElement("LinkedTasks");
            writer.WriteElementString("LinkedTask", deleteRawFilesLinkId);
            writer.WriteEndElement();
            writer.WriteElementString("LinkTaskAtStart", "True");
        }

        /// <summary>
        /// Called twice per sequence. The first call has no LinkId, and the second, with
        /// bEndOfSequenceDelete true, carries the link target and the MethodReport flag.
        /// </summary>
        private void AddDeleteRawFilesTask(XmlWriter writer, bool bEndOfSequenceDelete)
        {
            writer.WriteStartElement("Task");
            writer.WriteElementString("TaskId", "Delete Raw Files");
            writer.WriteElementString("Type", "Delete Raw Files");
            if (bEndOfSequenceDelete)
            {
                writer.WriteElementString("LinkId", deleteRawFilesLinkId);
            }

            bool bInstrumentResolution = IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution");

            writer.WriteStartElement("DeleteIonModes");
            string ionMode = "";
            // Collects the stripped modes already written, so each IonMode appears at most once
            // per delete task.
            List<String> ionModesGenerated = new List<string>();
            string settingStart;
            // Compound rows are numbered from 1 to the row count inclusive. A count of zero writes
            // no modes in the multiply charged branch.
            int compoundsRowCount = IntelliStartConfiguration.Instance.GetSetting<int>("Compounds row count");
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Multiply Charged Parents"))
            {
                for (int compoundsRow = 1; compoundsRow <= compoundsRowCount; ++compoundsRow)
                {
                    // For row 2 the keys read are "Compound Setting 2 Enabled" and "Compound
                    // Setting 2 Ion Mode".
                    settingStart = "Compound Setting " + compoundsRow.ToString() + " ";

                    if (IntelliStartConfiguration.Instance.GetSetting<bool>(settingStart + "Enabled"))
                    {
                        ionMode = IntelliStartConfiguration.Instance.GetSetting<string>(settingStart + "Ion Mode");
                        // Each enabled row's own ion mode loses its polarity sign. For example,
                        // hypothetical rows "ES+" and "ES-" both reduce to "ES", which is written
                        // once.
                        ionMode = ionMode.Substring(0, ionMode.Length - 1);
                        if (!ionModesGenerated.Contains(ionMode))
                        {
                            writer.WriteElementString("IonMode", ionMode);
                            ionModesGenerated.Add(ionMode);
                        }
                    }
                }
            }
            else
            {
                IList<string> positiveIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Positive);
                // Matches AddCompoundsNode: with two or more compatible modes, index 1 serves the
                // standard polarity setting and index 0 the dual one. With a single mode, the dual
                // setting is ignored. With an empty list and the standard setting on, positiveIonModes[0] throws
                // ArgumentOutOfRangeException.
                if (positiveIonModes.Count > 1)
                {
                    if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Positive Ion Mode"))
                    {
                        ionMode = positiveIonModes[1].Substring(0, positiveIonModes[1].Length - 1);
                        if (!ionModesGenerated.Contains(ionMode))
                        {
                            writer.WriteElementString("IonMode", ionMode);
                            ionModesGenerated.Add(ionMode);
                        }
                    }
                    if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Positive Ion Mode"))
                    {
                        ionMode = positiveIonModes[0].Substring(0, positiveIonModes[0].Length - 1);
                        if (!ionModesGenerated.Contains(ionMode))
                        {
                            writer.WriteElementString("IonMode", ionMode);
                            ionModesGenerated.Add(ionMode);
                        }
                    }
                }
                else if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Positive Ion Mode"))
                {
                    ionMode = positiveIonModes[0].Substring(0, positiveIonModes[0].Length - 1);
                    if (!ionModesGenerated.Contains(ionMode))
                    {
                        writer.WriteElementString("IonMode", ionMode);
                        ionModesGenerated.Add(ionMode);
                    }
                }

                // The negative list follows the same index rules as the positive list above,
                // including the single-mode case.
                IList<string> negativeIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Negative);
                if (negativeIonModes.Count > 1)
                {
                    if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Negative Ion Mode"))
                    {
                        ionMode = negativeIonModes[1].Substring(0, negativeIonModes[1].Length - 1);
                        if (!ionModesGenerated.Contains(ionMode))
                        {
                            writer.WriteElementString("IonMode", ionMode);
                            ionModesGenerated.Add(ionMode);
                        }
                    }
                    if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Negative Ion Mode"))
                    {
                        ionMode = negativeIonModes[0].Substring(0, negativeIonModes[0].Length - 1);
                        if (!ionModesGenerated.Contains(ionMode))
                        {
                            writer.WriteElementString("IonMode", ionMode);
                            ionModesGenerated.Add(ionMode);
                        }
                    }
                }
                else if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Negative Ion Mode"))
                {
                    ionMode = negativeIonModes[0].Substring(0, negativeIonModes[0].Length - 1);
                    if (!ionModesGenerated.Contains(ionMode))
                    {
                        writer.WriteElementString("IonMode", ionMode);
                        ionModesGenerated.Add(ionMode);
                    }
                }
            }
            writer.WriteEndElement();

            if (bInstrumentResolution)
            {
                // The two resolution polarity settings are copied as strings. This element appears
                // only when Instrument Resolution is on.
                writer.WriteStartElement("Resolution");
                writer.WriteElementString("Positive", IntelliStartConfiguration.Instance.GetSetting<string>("Instrument Resolution - Positive Ion Mode"));
                writer.WriteElementString("Negative", IntelliStartConfiguration.Instance.GetSetting<string>("Instrument Resolution - Negative Ion Mode"));
                writer.WriteEndElement();
            }

            bool bTuneAndMethodDevelopment = IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development");
            if (bTuneAndMethodDevelopment)
            {
                // Records which polarities tune and method development covered. Each polarity is
                // "True" when either its standard or its dual setting is on.
                writer.WriteStartElement("TuneAndMethod");
                if ((IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Positive Ion Mode") ||
                     IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Positive Ion Mode")))
                {
                    writer.WriteElementString("Positive", "True");
                }
                else
                {
                    writer.WriteElementString("Positive", "False");
                }
                if ((IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Negative Ion Mode") ||
                     IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Negative Ion Mode")))
                {
                    writer.WriteElementString("Negative", "True");
                }
                else
                {
                    writer.WriteElementString("Negative", "False");
                }

                if (IntelliStartConfiguration.Instance.GetSetting<bool>("Develop Sample Tune"))
                {
                    writer.WriteElementString("Sample", "Enabled");
                }

                if (IntelliStartConfiguration.Instance.GetSetting<bool>("Develop SIR") || IntelliStartConfiguration.Instance.GetSetting<bool>("Develop MRM"))
                {
                    writer.WriteStartElement("MethodDevel");
                    // MethodReport is written only in the end-of-sequence delete task.
                    if (bEndOfSequenceDelete)
                    {
                        writer.WriteElementString("MethodReport", "True");
                    }
                    // Builds the same report name as AddDevelopMethodTask.
                    string devReportName = IntelliStartConfiguration.Instance.GetSetting<string>("Develop Method Report Name") + ".xml";
                    writer.WriteElementString("DevReportName", devReportName);
                    writer.WriteElementString("Parent", IntelliStartConfiguration.Instance.GetSetting<string>("Parent Optimise Data File"));
                    if (IntelliStartConfiguration.Instance.GetSetting<bool>("Develop MRM"))
                    {
                        writer.WriteStartElement("MRM");
                        writer.WriteElementString("Daughter", IntelliStartConfiguration.Instance.GetSetting<string>("Daughter Search Data File"));
                        writer.WriteElementString("Center", IntelliStartConfiguration.Instance.GetSetting<string>("Daughter Center Data File"));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Any value other than the two enum members writes nothing.
        /// </summary>
        private void AddScanDetails(XmlWriter writer, eTaskScanInfo taskType)
        {
            if (eTaskScanInfo.AUTOTUNE == taskType)
            {
                writer.WriteStartElement("ScanDetails");
                writer.WriteElementString("ScanTime", IntelliStartConfiguration.Instance.GetSetting<string>("Autotune Scan Time"));
                writer.WriteElementString("InterScanTime", IntelliStartConfiguration.Instance.GetSetting<string>("Autotune Inter-Scan Time"));
                writer.WriteElementString("Span", IntelliStartConfiguration.Instance.GetSetting<string>("Autotune Span"));
                writer.WriteEndElement();
            }
            else if (eTaskScanInfo.RESOLUTION == taskType)
            {
                writer.WriteStartElement("ScanDetails");
                writer.WriteElementString("ScanTime", IntelliStartConfiguration.Instance.GetSetting<string>("Resolution Scan Time"));
                writer.WriteElementString("InterScanTime", IntelliStartConfiguration.Instance.GetSetting<string>("Resolution Inter-Scan Time"));
                writer.WriteElementString("Span", IntelliStartConfiguration.Instance.GetSetting<string>("Resolution Span"));
                writer.WriteElementString("Scans", IntelliStartConfiguration.Instance.GetSetting<string>("Number of Scans"));
                writer.WriteEndElement();
            }
        }

        private void AddCompoundsNode(XmlWriter writer)
        {
            // Set whenever a Mode is written for some compound, and checked after the loop.
            bool atLeastOneSettingToDevelop = false;
            bool bMultiplyCharged = IntelliStartConfiguration.Instance.GetSetting<bool>("Multiply Charged Parents");
            writer.WriteStartElement("Compounds");

            bool bAdvancedMode = IntelliStartConfiguration.Instance.GetSetting<bool>("Advanced Mode");

            int compoundsRowCount = IntelliStartConfiguration.Instance.GetSetting<int>("Compounds row count");
            for (int compoundsRow = 1; compoundsRow <= compoundsRowCount; ++compoundsRow)
            {
                string settingStart = "Compound Setting " + compoundsRow.ToString() + " ";

                if (IntelliStartConfiguration.Instance.GetSetting<bool>(settingStart + "Enabled"))
                {
                    writer.WriteStartElement("Compound");
                    writer.WriteElementString("Name", IntelliStartConfiguration.Instance.GetSetting<string>(settingStart + "Name"));
                    writer.WriteElementString("Mass", IntelliStartConfiguration.Instance.GetSetting<string>(settingStart + "Mass"));
                    // bool.ToString writes "True" or "False".
                    writer.WriteElementString("MultiplyCharged", bMultiplyCharged.ToString());
                    writer.WriteStartElement("Modes");
                    // For multiply charged parents, each compound uses its own row's ion mode and
                    // polarity in a single Mode. Otherwise the global polarity settings and
                    // compatible mode lists apply.
                    if (bMultiplyCharged)
                    {
                        writer.WriteStartElement("Mode");
                        AddIonModeAndPolarity(writer, IntelliStartConfiguration.Instance.GetSetting<string>(settingStart + "Ion Mode"));
                        writer.WriteEndElement();
                        atLeastOneSettingToDevelop = true;
                    }
                    else
                    {
                        // The compatible mode lists are queried again for every enabled row. The
                        // same index rule applies: index 1 for the standard setting and index 0
                        // for the dual one when two or more modes exist.
                        IList<string> positiveIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Positive);
                        
                        if (positiveIonModes.Count > 1)
                        {
                            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Positive Ion Mode"))
                            {
                                AddPositiveCompound(writer, bAdvancedMode, settingStart, positiveIonModes[1]);
                                atLeastOneSettingToDevelop = true;
                            }
                            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Positive Ion Mode"))
                            {
                                AddPositiveCompound(writer, bAdvancedMode, settingStart, positiveIonModes[0]);
                                atLeastOneSettingToDevelop = true;
                            }
                        }
                        else if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Positive Ion Mode"))
                        {
                            AddPositiveCompound(writer, bAdvancedMode, settingStart, positiveIonModes[0]);
                            atLeastOneSettingToDevelop = true;
                        }

                        IList<string> negativeIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Negative);
                        if (negativeIonModes.Count > 1)
                        {
                            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Negative Ion Mode"))
                            {
                                AddNegativeCompound(writer, bAdvancedMode, settingStart, negativeIonModes[1]);
                                atLeastOneSettingToDevelop = true;
                            }
                            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Negative Ion Mode"))
                            {
                                AddNegativeCompound(writer, bAdvancedMode, settingStart, negativeIonModes[0]);
                                atLeastOneSettingToDevelop = true;
                            }
                        }
                        else if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Negative Ion Mode"))
                        {
                            AddNegativeCompound(writer, bAdvancedMode, settingStart, negativeIonModes[0]);
                            atLeastOneSettingToDevelop = true;
                        }
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();  // end of Compounds child

            // The exception is thrown after Compounds is closed. Zero enabled rows, or no polarity
            // selected, therefore stop XML creation and pass out of StartSequence.
            if (!atLeastOneSettingToDevelop)
            {
                throw new ArgumentException("Cannot create compound node when neither positive nor negative polarities are selected");
            }
        }

        //<Mode>
        //  <IonMode>SonicSpray</IonMode>
        //  <Polarity>Positive</Polarity>
        //  <Adducts>
        //    <Adduct>18.03456</Adduct>
        //    <Adduct>22.98922</Adduct>
        //  </Adducts>
        //</Mode>
        private void AddPositiveCompound(XmlWriter writer, bool advancedMode, string settingStart, string ionMode)
        {
            // Writes one Mode holding the ion mode, the polarity derived from the mode's trailing
            // sign, and positive adduct masses.
            writer.WriteStartElement("Mode");
            AddIonModeAndPolarity(writer, ionMode);
            writer.WriteStartElement("Adducts");
            if (advancedMode)
            {
                string tempAdductA = IntelliStartConfiguration.Instance.GetSetting<string>(settingStart + "Adduct A+");
                string tempAdductB = IntelliStartConfiguration.Instance.GetSetting<string>(settingStart + "Adduct B+");
                // Each adduct name chosen for the row is looked up in the Positive Adducts table.
                // Empty names are skipped, so two empty names give an empty Adducts element.
                if (!string.IsNullOrEmpty(tempAdductA))
                {
                    writer.WriteElementString("Adduct", IntelliStartConfiguration.Instance.CustomConfigurations["Positive Adducts"][tempAdductA]["Mass"]);
                }
                if (!string.IsNullOrEmpty(tempAdductB))
                {
                    writer.WriteElementString("Adduct", IntelliStartConfiguration.Instance.CustomConfigurations["Positive Adducts"][tempAdductB]["Mass"]);
                }
            }
            else
            {
                // Outside Advanced Mode, only the fixed "[M+H]+" adduct mass is written.
                writer.WriteElementString("Adduct", IntelliStartConfiguration.Instance.CustomConfigurations["Positive Adducts"]["[M+H]+"]["Mass"]);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        //<Mode>
        //  <IonMode>SonicSpray</IonMode>
        //  <Polarity>Negative</Polarity>
        //  <Adducts>
        //    <Adduct>16.03456</Adduct>
        //    <Adduct>20.98922</Adduct>
        //  </Adducts>
        //</Mode>
        private void AddNegativeCompound(XmlWriter writer, bool advancedMode, string settingStart, string ionMode)
        {
            writer.WriteStartElement("Mode");
            AddIonModeAndPolarity(writer, ionMode);
            writer.WriteStartElement("Adducts");
            if (advancedMode)
            {
                string tempAdductA = IntelliStartConfiguration.Instance.GetSetting<string>(settingStart + "Adduct A-");
                string tempAdductB = IntelliStartConfiguration.Instance.GetSetting<string>(settingStart + "Adduct B-");
                // Same rule with the Negative Adducts table and the row's A- and B- settings.
                if (!string.IsNullOrEmpty(tempAdductA))
                {
                    writer.WriteElementString("Adduct", IntelliStartConfiguration.Instance.CustomConfigurations["Negative Adducts"][tempAdductA]["Mass"]);
                }
                if (!string.IsNullOrEmpty(tempAdductB))
                {
                    writer.WriteElementString("Adduct", IntelliStartConfiguration.Instance.CustomConfigurations["Negative Adducts"][tempAdductB]["Mass"]);
                }
            }
            else
            {
                // Outside Advanced Mode, only the fixed "[M-H]-" adduct mass is written.
                writer.WriteElementString("Adduct", IntelliStartConfiguration.Instance.CustomConfigurations["Negative Adducts"]["[M-H]-"]["Mass"]);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private void AddIonModeAndPolarity(XmlWriter writer, string ionMode)
        {
            // A null or empty mode throws ArgumentNullException before anything is written.
            if (string.IsNullOrEmpty(ionMode))
            {
                throw new ArgumentNullException("ionMode", "AddIonModeAndPolarity - ion mode is null or empty");
            }

            // IonMode is written before the sign is checked. For example, "ESCi-" writes IonMode
            // "ESCi" then Polarity "Negative", while a mode without a sign writes IonMode and then
            // throws ArgumentException.
            writer.WriteElementString("IonMode", ionMode.Substring(0, ionMode.Length - 1));

            if (ionMode.EndsWith("+"))
            {
                writer.WriteElementString("Polarity", "Positive");
            }
            else if (ionMode.EndsWith("-"))
            {
                writer.WriteElementString("Polarity", "Negative");
            }
            else
            {
                throw new ArgumentException("Invalid ion mode, could not get polarity", "ionMode");
            }
        }

        private void AddLosses(XmlWriter writer)
        {
            writer.WriteStartElement("Losses");
            IEnumerable<string> lossesEnumerable;
            // In Advanced Mode the configured list of loss names is used. Otherwise the default
            // comma list is split without trimming, so each piece must match a key exactly, spaces
            // included.
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Advanced Mode"))
            {
                lossesEnumerable = IntelliStartConfiguration.Instance.GetSettingList<string>("Losses");
            }
            else
            {
                lossesEnumerable = IntelliStartConfiguration.Instance.DefaultSetting["Losses"].Split(',');
            }
            foreach (string loss in lossesEnumerable)
            {
                // Each loss name is turned into the value stored in the Losses table.
                writer.WriteElementString("Loss", IntelliStartConfiguration.Instance.CustomConfigurations["Losses"][loss]["Value"]);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Static, so one call to SetIsExtended switches the mass range and calibration speed
        /// tables for every instance and for the public static helpers below.
        /// </summary>
        static bool isExtended = false;
        public static void GetStartEndMasses(TypeOfAnalysis typeOfAnalysis, ref string startMass, ref string endMass)
        {
            // The incoming ref values are ignored and both are always overwritten from the table
            // chosen by isExtended.
            startMass = isExtended ? 
                    IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range Extended"][typeOfAnalysis.MassRangeExtended.Name]["Start"] : 
                    IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range"][typeOfAnalysis.MassRange.Name]["Start"];
            endMass = isExtended ?
                    IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range Extended"][typeOfAnalysis.MassRangeExtended.Name]["End"] :
                    IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range"][typeOfAnalysis.MassRange.Name]["End"];
        }

        public static void GetCalibrationSpeed(TypeOfAnalysis typeOfAnalysis, ref string ScanSpeedLow, ref string ScanSpeedHigh)
        {
            // Same rule as for masses. Extended reads the type's CalibrationRangeExtended entry,
            // normal reads CalibrationRange.
            ScanSpeedLow = isExtended ?
                    IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"][typeOfAnalysis.CalibrationRangeExtended.Name]["Start"] :
                    IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"][typeOfAnalysis.CalibrationRange.Name]["Start"];
            ScanSpeedHigh = isExtended ?
                    IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"][typeOfAnalysis.CalibrationRangeExtended.Name]["End"] :
                    IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"][typeOfAnalysis.CalibrationRange.Name]["End"];
        }

        /// <summary>
        /// Takes effect for XML built after the call. runXml that was already built keeps the
        /// tables chosen at build time.
        /// </summary>
        public static void SetIsExtended(bool value)
        {
            isExtended = value;
        }

        private void AddStopFluidicsTask(XmlWriter writer)
        {
            writer.WriteStartElement("Task");
            // Type and LinkId share the same string, so the fluidics tasks' LinkedTasks entries
            // resolve to this task.
            writer.WriteElementString("Type", stopFluidicsLinkId);
            writer.WriteElementString("LinkId", stopFluidicsLinkId);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Creates the XML for a Resolve ISD request using the user selected settings.
        /// </summary>
        /// <param name="function"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private string CreateResolveXml(string function, string parameter)
        {
            // Same writer setup as CreateRunXml, with the same utf-16 declaration behaviour.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = System.Text.Encoding.ASCII;

            StringBuilder stringBuilder = new StringBuilder();

            using (XmlWriter writer = XmlWriter.Create(stringBuilder, settings))
            {
                writer.WriteStartElement("IntelliStartRun");
                writer.WriteElementString("RunId", runId.ToString());

                writer.WriteStartElement("Tasks");
                writer.WriteStartElement("Task");
                writer.WriteElementString("TaskId", "Resolve ISD");
                writer.WriteElementString("Type", "Resolve ISD");
                // function and parameter are written as given, with no validation.
                writer.WriteElementString("Function", function);
                writer.WriteElementString("Parameter", parameter);
                writer.WriteEndElement();   // task
                writer.WriteEndElement();   // tasks

                writer.WriteEndElement();
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Selects which scan settings AddScanDetails writes.
        /// </summary>
        public enum eTaskScanInfo
        {
            RESOLUTION = 0,
            AUTOTUNE = 1
        }
    }
}
