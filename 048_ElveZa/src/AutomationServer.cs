/*
 * Drives automated column storing, washing, equilibration and solvent-valve flushing across
 * registered instruments ("players"), plus timed startup and shutdown. OpenPlayerList, AddPlayer
 * and ClosePlayerList must run first, since ClosePlayerList creates collatedMethod. OnSetupMethod
 * then adds each instrument's method to it, and its SetupReady event queues work items. A
 * background loop, AutomationProc, polls once a second under AutomationLock and hands the next
 * item to DoWork, which starts one worker thread. RunFunctions and OnRunFunction queue manual
 * items and set the method state to Start. The static threadEnabled flag, cleared on error or
 * Reset, makes the worker stages return early between steps.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Runtime.Remoting;
using System.Text;
using System.Threading;
using System.Xml;
using INSTRUMENTIFCLib;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Derives from MarshalByRefObject, so remoting clients reach this one object through a proxy.
	/// Their calls change the shared server state below, not a copy of it.
	/// </summary>
	internal class AutomationServer : System.MarshalByRefObject, IAutomationServer2, IAutomationJournal
	{
		/// <summary>
		/// Static, so every server instance shares it. Reset, a module error in the status XML and
		/// a method that fails validation all clear it. Worker stages poll IsThreadEnabled between
		/// steps and return early once it is false. Only the outer loop of AutomationProc sets it
		/// back to true, and only after every other kept thread has finished.
		/// </summary>
		private static bool threadEnabled = true;
		/// <summary>
		/// Suffix for thread names, read before the increment at the end of the constructor. The
		/// first server names its threads AutomationProc1 and IdleWatcher1; the second uses 2.
		/// </summary>
		private static int instance = 1;
		private bool enabled = true;
		private bool licensed = false;
		private bool simulationMode = false;
		/// <summary>
		/// Registered instruments, keyed by instrument Name. Role lookups such as Pump, ThePump and
		/// ColumnManager scan this table and take the first match. Hashtable enumeration order is
		/// unspecified, so when several players match, which one wins is not fixed.
		/// </summary>
		private Hashtable players = new Hashtable();
		/// <summary>
		/// Maps an AutomationFunction name, formatted with "g", to a boxed bool. The constructor
		/// fills Prime, WashColumn, StoreColumn and Equilibrate; GetFunctionEnabled yields false
		/// for any name that was never stored.
		/// </summary>
		private Hashtable functionEnabled = new Hashtable();
		private Thread thread = null;
		/// <summary>
		/// Drives AutomationProc. Start makes it dispatch queued work as soon as the system is
		/// idle, Work marks a dispatch in progress, and Ready is set when a collated method
		/// arrives. Reset is what IsWaiting reports; the outer loop sets it while foreign threads
		/// are still active, and ChangeFlow sets it while waiting on the pump.
		/// </summary>
		private AMTMethod.MethodState methodState = AMTMethod.MethodState.Idle;
		/// <summary>
		/// Combined per-instrument method, created by ClosePlayerList. EquilNeeded, ValidateMethod
		/// and CSVChangeNeeded read it, so ClosePlayerList must have run before any of them.
		/// </summary>
		private AMTMethod collatedMethod = null;
		/// <summary>
		/// Pending work items. AutomationProc takes one per poll with Next, and DoWork runs it on
		/// the worker thread.
		/// </summary>
		private AMTWorkList workList = new AMTWorkList();
		private AMTJournal journal = null;
		/// <summary>
		/// The "; "-joined Settings of each method applied by SetupMethodImmediate during the
		/// current setup run. DoSetupMethod empties it when it starts.
		/// </summary>
		private string lastSettingsApplied = "";
		/// <summary>
		/// The "; "-joined Settings of methods received through OnSetupMethod, growing by one entry
		/// per call. DoSetupMethod empties it when it starts.
		/// </summary>
		private string pendingSettings = "";
		/// <summary>
		/// A non-empty value makes HasError true, which turns CurrentFunction into Error and
		/// IsActive false. ShowAutomationError or a module error found by AutomationProc sets it,
		/// and Reset clears it.
		/// </summary>
		private string errorMessage = "";
		/// <summary>
		/// Created by the EquilSecondsRemaining setter whenever a positive count is written. Its
		/// callback decrements equilSecondsRemaining once per second, and the getter disposes it
		/// once the count reaches zero.
		/// </summary>
		private Timer equilTimer = null;
		private int equilSecondsRemaining = 0;
		/// <summary>
		/// Caches one ResourceManager per assembly full name. A failed load is stored as null, and
		/// ContainsKey then stops further load attempts, so that name keeps returning an empty
		/// string.
		/// </summary>
		private Hashtable resourceAssy = new Hashtable();
		/// <summary>
		/// GetColumn reloads this catalog before each lookup; GetECordColumn and GetColumnId search
		/// it without reloading.
		/// </summary>
		private ColumnCatalog cat = new ColumnCatalog();
		/// <summary>
		/// Created on the AutomationProc thread when that thread starts, not in the constructor.
		/// </summary>
		private SolventCatalog solventCatalog = null;
		private bool doRecover = false;
		/// <summary>
		/// Players that need a column selection change for the collated method. method_SetupReady
		/// fills it, forced store and wash runs replace it with every player, and each outer pass
		/// of AutomationProc sets it to null.
		/// </summary>
		private Hashtable csvChangeNeeded = null;
		/// <summary>
		/// Count of columns stored by the latest StoreColumnsProc run; that run zeroes it when it
		/// starts.
		/// </summary>
		private int countStored = 0;
        private string systemName = null;
        private StartupTimer startupTimer = null;
		private ShutdownTimer shutdownTimer = null;
		/// <summary>
		/// AutomationProc sets isShutdownRunning and isStartupRunning from the Source of each
		/// dispatched work item and clears them once the queue is empty. The public
		/// IsShutdownRunning and IsStartupRunning also consult the startup engine's threads.
		/// </summary>
		private bool isShutdownRunning = false;
		/// <summary>
		/// Countdown seconds carried by the last IdleTimerEventArgs. While it is non-zero, the
		/// threshold handlers return without acting; ResetShutdownTime sets it back to 0.
		/// </summary>
		private uint startupShutdownPendingSecs = 0;
        private bool isStartupRunning = false;
		private bool isSystemStartupRunning = false;
        /// <summary>
        /// Set by Shutdown; while it is true, the shutdown threshold handler ignores further
        /// thresholds. ResetShutdownTime, a deferred shutdown, any detected injection or the public
        /// setter set it back to false.
        /// </summary>
        private bool isShutdownCompleted = false;
        private bool isSetupRunning = false;
		private bool isWashColumnRunning = false;
		private bool isStoreColumnRunning = false;
		private bool isStoreAllColumnsRunning = false;
        private bool isAcquisitionRunning = false;
		private bool isBatchStartRunning = false;
		private bool isBatchEndRunning = false;
		/// <summary>
		/// The isAuto flags are caches written only as side effects of the CurrentFunction and
		/// CurrentActivity getters. IsActive, IsEquilibrating, IsSettingTemp and IsEquilTemp
		/// therefore reflect whatever those getters saw last.
		/// </summary>
		private bool isAutoEquilibrating = false;
        private bool isAutoWashingColumn = false;
        private bool isAutoStoringColumn = false;
        private bool isAutoSettingTemp = false;
		private bool isAutoEquilTemp = false;
		/// <summary>
		/// The single dispatched worker thread, guarded by WorkerContext. IsWorking releases it and
		/// sets it to null once it has finished; ShutdownStoreAll also stores its thread here.
		/// </summary>
		private Thread worker = null;
        private Startup startup = null;
		/// <summary>
		/// Bit set of activities: activity value n maps to bit n-1, and value 0 has no bit.
		/// Example: value 3 is bit 2, mask 4.
		/// </summary>
		private uint currentActivities = 0;
		private bool isBatchStartupRunning = false;
		/// <summary>
		/// Run_FlushSSV sets this to the function a solvent flush precedes and returns it to Idle
		/// when the flush ends.
		/// </summary>
		private AutomationFunction pendingFunction = AutomationFunction.Idle;

		/// <summary>
		/// Control panel text per instrument name. SetControlPanelMessage adds entries, and only
		/// ClearControlPanelMessages removes them.
		/// </summary>
		private Hashtable ControlPanelMessages = new Hashtable();
		private IRemote iRemote = null;
        /// <summary>
        /// Copied from Globals in the constructor. When false, the constructor returns before
        /// creating the journal, timers or threads, and most public members return a default such
        /// as false, 0, null or Idle.
        /// </summary>
        private bool isAMTSupported = true;

		/// <summary>
		/// The order matters: the timers must exist before ResetStartupTime and ResetShutdownTime
		/// run. The startup engine is created last, so StartupEngine is still null while the two
		/// threads are already polling. Each thread is registered with KeepThread, and
		/// AutomationProc later inspects that Threads list.
		/// </summary>
		public AutomationServer(string sysName, IRemote r)
		{
            isAMTSupported = Globals.IsAMTSupported;
            if (!isAMTSupported)
                return;
            systemName = sysName;	//Get the System name before loading any of the settings.

            iRemote = r;
			journal = new AMTJournal(iRemote);
            AcquitySettings.SetSystemName(sysName);

			startupTimer = new StartupTimer(sysName);
			startupTimer.ThresholdReached += new IdleTimer.ThresholdReachedEventHandler(startupTimer_ThresholdReached);
			
			shutdownTimer = new ShutdownTimer(sysName);
			shutdownTimer.ThresholdReached += new IdleTimer.ThresholdReachedEventHandler(shutdownTimer_ThresholdReached);
										
			// Only the exact string "true" enables automation; a missing or different value leaves
			// it disabled.
			Enabled = AutomationSettings.LoadSystemSetting(null, "Enable")=="true";
			Licensed = AutomationSettings.IsAutomationLicensed();
			// Hashtable.Add throws on a duplicate key, so each function can be restored only once
			// per server instance.
			RestoreFunctionEnable(AutomationFunction.Prime.ToString("g"));
			RestoreFunctionEnable(AutomationFunction.WashColumn.ToString("g"));
			RestoreFunctionEnable(AutomationFunction.StoreColumn.ToString("g"));
			RestoreFunctionEnable(AutomationFunction.Equilibrate.ToString("g"));

			ResetStartupTime();
			ResetShutdownTime();

			// Long-running polling loop that dispatches queued work. Like every thread started
			// here, it runs under the neutral UI culture.
			thread = new Thread(new ThreadStart(AutomationProc));
			thread.CurrentUICulture = new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);
			thread.Start();
			
			thread.Name = "AutomationProc" + instance.ToString();
			((IRemoteAutomation)iRemote).KeepThread(thread);

			// Samples idleness and injections once a second to arm, trigger and disarm the startup
			// and shutdown timers.
			Thread idleWatcher = new Thread(new ThreadStart(IdleWatcherProc));
			idleWatcher.CurrentUICulture = new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);
			idleWatcher.Start();

			idleWatcher.Name = "IdleWatcher" + instance.ToString();
			((IRemoteAutomation)iRemote).KeepThread(idleWatcher);

            // Until this line runs, StartupEngine is null, and RunStartup, RunShutdown,
            // IsStartupRunning and IsShutdownRunning treat the engine as absent.
            startup = new Startup(this, iRemote);
			instance++;
        }

        /// <summary>
        /// Public read of the static flag. Worker stages and the continue predicates of
        /// AutomationWorkerThread poll it so they stop early after a reset or error.
        /// </summary>
        public bool IsThreadEnabled
        {
            get
            {
                if (!this.isAMTSupported)
                    return false;

                return AutomationServer.threadEnabled;
            }
        }

        /// <summary>
        /// Runs a batch-mode startup, without wash or equilibration, when the startup timer is
        /// enabled. It then blocks this worker, polling once a second, so AutomationProc sees
        /// IsWorking and holds back the next queued item. The wait ends when startup finishes or
        /// the thread is disabled.
        /// </summary>
        private void DoStartup()	//This should only run in a worker thread
		{
			if (StartupTimer.Enabled)
			{
				this.RunStartup("batch", false, false);

				while (this.IsThreadEnabled && this.IsStartupRunning)		//Will break out of this loop once Startup stops running regardless of the exit status.
					Thread.Sleep(1000);
			}
		}

        /// <summary>
        /// Asks each instrument that supports IRemoteStartup to run its shutdown. It then marks the
        /// shutdown completed, so the shutdown threshold handler does nothing until something
        /// clears the flag.
        /// </summary>
        private void Shutdown(bool isAMT)
		{
			foreach (IInstrumentBase instr in iRemote.RemoteInterfaces)
			{
				if (instr is IRemoteStartup)
				{
					((IRemoteStartup)instr).RunShutdown(isAMT);
				}
			}

			isShutdownCompleted = true;
		}

		/// <summary>
		/// Runs StoreColumnsProc on a thread named StoreColumns, held in the worker field, and
		/// joins it, so the caller blocks until every column is stored. A non-null xml argument
		/// makes StoreColumnsProc call Shutdown afterwards.
		/// </summary>
		private void ShutdownStoreAll(string shutdownXml)
		{
			using (WorkerContext ctx = new WorkerContext())
			{
				worker = new Thread(new ParameterizedThreadStart(StoreColumnsProc));
				worker.CurrentUICulture = new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);
				worker.Name = "StoreColumns";
				((IRemoteAutomation)iRemote).KeepThread(worker);
				worker.Start(shutdownXml);
				worker.Join();
			}
		}

		/// <summary>
		/// True only while the worker field holds a live thread named StoreColumns, which in this
		/// class is the one started by ShutdownStoreAll.
		/// </summary>
		public bool IsShutdownStoreAllThreadRunning
		{
			get
			{
                if (!this.isAMTSupported)
                    return false;

                return (this.worker != null && this.worker.Name == "StoreColumns" && this.worker.IsAlive);
            }
		}
		
		/// <summary>
		/// Runs when the shutdown timer reaches its threshold; a busy system just disarms the
		/// timer. An idle-threshold event carries a countdown and acts only once it reaches 0. A
		/// scheduled event always counts as enabled, while an idle one needs ShutdownTimer.Enabled.
		/// If another client holds exclusive control, the shutdown is deferred and journaled;
		/// otherwise RunShutdown builds the request.
		/// </summary>
		void shutdownTimer_ThresholdReached(object sender, EventArgs e)
		{
			using(AutomationLock al = new AutomationLock("ShutdownThreshold"))										
			{
				// Nothing happens if another thread holds the automation lock or a shutdown has
				// already completed.
				if(!al.IsLocked || IsShutdownCompleted) return;

				if(!IsIdle) shutdownTimer.Armed=false;
				else
				{
					bool isEvent = (e is ScheduleEventArgs);
					string mode = "timer";
					if (e is IdleTimerEventArgs)
					{
						mode = "batch";
					
						// StartupShutdownPendingSecs exposes this countdown. Returning here leaves
						// the timer armed, so a later event with a zero countdown can act.
						startupShutdownPendingSecs = ((IdleTimerEventArgs)e).countdownSecs;
					
						if (startupShutdownPendingSecs != 0)
							return;
					}

					// A scheduled event marks the timer busy. Any other event disarms it, so the
					// same idle period does not fire again.
					if(isEvent) shutdownTimer.SetBusy();
					else shutdownTimer.Armed=false;

					// Store-current and store-all follow the ShutdownTimer settings, but only when
					// the task is enabled. Example: an idle event with ShutdownTimer.Enabled false
					// makes all three flags false, and nothing runs.
					bool taskEnabled = (isEvent || ShutdownTimer.Enabled);
					bool doShutdownStore = (taskEnabled && ShutdownTimer.StoreColumn);
					bool doShutdownStoreAll = (taskEnabled && ShutdownTimer.StoreAll);
					bool doShutdown = (taskEnabled);
															
					if(doShutdown)
					{
						bool exclusiveLocked = iRemote.RemoteSystem.IsExclusive;
	                    if (exclusiveLocked)
						{
							JournalAdd("Journal_ShutdownDeferred", Journal.Group.Error);
							if (!isEvent)
							{	//Need to retrigger the shutdown thread since we reset it above.
								shutdownTimer.Reset();
								shutdownTimer.Armed=true;
							}

							// Keeps the completed flag clear so the retriggered timer can try
							// again.
							isShutdownCompleted = false;
						}
						else
							RunShutdown(mode, doShutdownStore, doShutdownStoreAll);
					}
				}
			}
		}

		/// <summary>
		/// Runs when the startup timer reaches its threshold, but only scheduled events start
		/// anything. For an idle-threshold event taskEnabled is false and the handler returns. Wash
		/// and equilibration follow the StartupTimer settings. If another client holds exclusive
		/// control, the startup is deferred with a journal entry.
		/// </summary>
		void startupTimer_ThresholdReached(object sender, EventArgs e)
		{
			using(AutomationLock al = new AutomationLock("StartupThreshold"))										
			{
				if(!al.IsLocked) return;

				bool isEvent = (e is ScheduleEventArgs);

                if (isEvent)
                {
                    // A non-zero countdown returns here, leaving the startup for a later event.
                    startupShutdownPendingSecs = ((IdleTimerEventArgs)e).countdownSecs;

                    if (startupShutdownPendingSecs != 0)
                        return;
                }

                bool taskEnabled = isEvent;
                if (!taskEnabled)
                    return;

                bool doStartupEquil = (taskEnabled && StartupTimer.Equil);
                bool doStartupWash = (taskEnabled && StartupTimer.Wash);
                
                // The timer is marked busy before the exclusivity check, so a deferred startup
                // also leaves it busy.
                startupTimer.SetBusy();

                bool exclusiveLocked = iRemote.RemoteSystem.IsExclusive;
                if (exclusiveLocked)
                {
                    JournalAdd("Journal_StartupDeferred", Journal.Group.Error);
                }
                else
                    RunStartup("timer", doStartupWash, doStartupEquil);
			}
		}
        
		/// <summary>
		/// Builds a fragment with a Shutdown root carrying a mode attribute, the
		/// ShutdownStoreCurrent and ShutdownStoreAll flags, and one Settings element per
		/// instrument, then hands it to the startup engine. Nothing is done while the engine is
		/// null.
		/// </summary>
		private void RunShutdown(string mode, bool doShutdownStore, bool doShutdownStoreAll)
		{
			if (this.StartupEngine != null)
			{
				StringBuilder xmlBuilder = new StringBuilder();

				XmlWriterSettings settings = new XmlWriterSettings();
				// Fragment conformance with no declaration lets the result be passed on as a bare
				// element string.
				settings.ConformanceLevel = ConformanceLevel.Fragment;
				settings.OmitXmlDeclaration = true;
				settings.Indent = true;

				XmlWriter writer = XmlWriter.Create(xmlBuilder, settings);

				writer.WriteStartElement("Shutdown");
				writer.WriteAttributeString("mode", mode);
                writer.WriteElementString("ShutdownStoreCurrent", (doShutdownStore? "true" : "false"));
                writer.WriteElementString("ShutdownStoreAll", (doShutdownStoreAll ? "true" : "false"));

				writer.WriteStartElement("Instruments");

				foreach (IInstrumentBase instr in iRemote.RemoteInterfaces)
				{
					IRemoteStartup startup = instr as IRemoteStartup;
					if (startup != null)
					{
						// Each instrument returns its shutdown settings as XML. Empty results are
						// skipped and the rest are copied in raw, so they must already be
						// well-formed.
						string shutdown = startup.RestoreSettings(true, true);
						if (!String.IsNullOrEmpty(shutdown))
						{
							writer.WriteStartElement("Settings");
							// The name attribute uses the same ElementName mapping that
							// RunFunctions compares against when it reads Settings elements.
							writer.WriteAttributeString("name", AcquitySettings.ElementName(instr.Name));
							writer.WriteRaw(shutdown);
							writer.WriteEndElement();
						}
					}
				}

				writer.WriteEndElement();	//Instruments
				writer.WriteEndElement();	//Shutdown
				
				writer.Flush();
				writer.Close();

				StartupEngine.Shutdown(xmlBuilder.ToString(), true);
			}
		}

		/// <summary>
		/// Built the same way as RunShutdown, with a Startup root and StartupWash and StartupEquil
		/// flags. Instruments restore their non-shutdown settings; the first argument is true for
		/// every mode except "manual".
		/// </summary>
		private void RunStartup(string mode, bool doStartupWash, bool doStartupEquil)
		{
			if (this.StartupEngine != null)
			{
				StringBuilder xmlBuilder = new StringBuilder();

				XmlWriterSettings settings = new XmlWriterSettings();
				settings.ConformanceLevel = ConformanceLevel.Fragment;
				settings.OmitXmlDeclaration = true;
				settings.Indent = true;

				XmlWriter writer = XmlWriter.Create(xmlBuilder, settings);

				writer.WriteStartElement("Startup");
				writer.WriteAttributeString("mode", mode);
                writer.WriteElementString("StartupWash", (doStartupWash ? "true" : "false"));
                writer.WriteElementString("StartupEquil", (doStartupEquil ? "true" : "false"));

				writer.WriteStartElement("Instruments");

				foreach (IInstrumentBase instr in iRemote.RemoteInterfaces)
				{
					IRemoteStartup startup = instr as IRemoteStartup;
					if (startup != null)
					{
						string restore = startup.RestoreSettings(mode != "manual", false);
						if (!String.IsNullOrEmpty(restore))
						{
							writer.WriteStartElement("Settings");
							writer.WriteAttributeString("name", AcquitySettings.ElementName(instr.Name));
							writer.WriteRaw(restore);
							writer.WriteEndElement();
						}
					}
				}

				writer.WriteEndElement();	//Instruments
				writer.WriteEndElement();	//Startup
				
				writer.Flush();
				writer.Close();

				// Only batch mode sets IsBatchStartupRunning; Reset or the public setter clear it.
				if (mode == "batch")
					IsBatchStartupRunning = true;

				StartupEngine.Run(xmlBuilder.ToString(), true);
			}
		}

		public void ClearJournal()
		{
            if (!this.isAMTSupported)
                return;

			this.journal.ClearJournal();
		}

		/// <summary>
		/// Returns to Idle, drops queued work and empties the collated method. The same method
		/// object is kept, so its SetupReady subscription stays in place.
		/// </summary>
		private void ClearMethodState()
		{
			MethodState = AMTMethod.MethodState.Idle;
			workList.Clear();
			if (collatedMethod != null)
				collatedMethod.Clear();
		}

		/// <summary>
		/// Clearing the flag also clears every control panel message.
		/// </summary>
		private bool ThreadEnabled
		{
			get {
				return threadEnabled;
			}

			set {
				threadEnabled = value;
				if (!threadEnabled)
					ClearControlPanelMessages();
			}
		}

		/// <summary>
		/// Works under the automation lock. It disables the thread so running stages stop at their
		/// next check, stops the equilibration countdown, clears activities and marks both timers
		/// busy. It then resets each player's automation, resets the shutdown timer when no
		/// shutdown is running, and clears the method state and error text. AutomationProc enables
		/// the thread again once the other kept threads are gone.
		/// </summary>
		public void Reset()
		{
            if (!this.isAMTSupported)
                return;

            using (AutomationLock al = new AutomationLock("Reset"))
            {
                if (!al.IsLocked)
                    return;
                
                JournalAdd("Journal_AutomationReset");
				ThreadEnabled = false;
				EquilSecondsRemaining = 0;
                currentActivities = 0;
                isBatchStartupRunning = false;
				startupTimer.SetBusy();
				shutdownTimer.SetBusy();
				
				foreach(IAutomationBase automation in players.Values)
					automation.ResetAutomation();
				
				ResetShutdownTime();
				ClearMethodState();
				errorMessage = "";
			}
		}

		/// <summary>
		/// For each slot i, the setting Column(i+1) decides presence. __Current__ counts as present
		/// only when the status XML resolves a catalog column for the slot. __NoColumn__ and the
		/// bracketed NoColumn name count as absent, and anything else, including a missing setting,
		/// counts as present. Example: slot 0 reads Column1.
		/// </summary>
		private void RestoreColumnSelections()
		{
            if (Columns != null)
            {
                int count = Columns.Length;

                for (int i = 0; i < count; i++)
                {
                    string id = AutomationSettings.LoadSystemSetting("Columns", "Column" + (i + 1).ToString());
                    bool isPresent = true;
                    if (id == "__Current__")
                    {
                        ColumnType eCordColumn = GetECordColumn(i);
                        isPresent = (eCordColumn != null);
                    }
                    else
                        isPresent = (id != "__NoColumn__" && id != ColumnCatalog.BracketedName(ColumnListView.NoColumn));

                    SetColumnPresent(i, isPresent);
                }
            }
		}

        /// <summary>
        /// Null, empty or __NoSolvent__ mean absent; any other id counts as present only if the
        /// solvent catalog knows it.
        /// </summary>
        private void RestoreSingleSolvent(int solventIndex, int selectionIndex, string name)
        {
            bool isPresent = true;

            if (String.IsNullOrEmpty(name) || name == "__NoSolvent__")
                isPresent = false;
            else
            {
                SolventType solvent = solventCatalog.GetSolventById(name);
                isPresent = (solvent != null);
            }

            SetSolventPresent(solventIndex, selectionIndex, isPresent);
        }

		/// <summary>
		/// Keys have the form Instrument_Label. A solvent with a selection valve and more than one
		/// selection gets a 1-based selection number appended. Example: instrument X, label A with
		/// two selections reads X_A1 and X_A2; without the valve it reads X_A.
		/// </summary>
		private void RestoreSolventSelections()
		{
			if (Solvents != null && Solvents.Length > 0)
			{
                for (int i = 0; i < Solvents.Length; i++)
                {
                    if (Solvents[i].HasSSV && Solvents[i].Selections > 1)
                    {
                        for (int j = 0; j < Solvents[i].Selections; j++)
                        {
                            string model = Solvents[i].Instrument + "_" + Solvents[i].Label + (j+1).ToString();
                            string name = AutomationSettings.LoadSystemSetting("Solvents", model);

                            RestoreSingleSolvent(i, j, name);
                        }
                    }
                    else
                    {
                        string model = Solvents[i].Instrument + "_" + Solvents[i].Label;
                        string name = AutomationSettings.LoadSystemSetting("Solvents", model);

                        RestoreSingleSolvent(i, 0, name);
                    }
                }
			}
		}

		/// <summary>
		/// Reads {name}Enable from the Configuration section; only the exact string "true" enables
		/// the function.
		/// </summary>
		private void RestoreFunctionEnable(string funcName)
		{
			string enable = AutomationSettings.LoadSystemSetting("Configuration", String.Format("{0}Enable", funcName));
			functionEnabled.Add(funcName, (enable=="true"));
		}

		/// <summary>
		/// Writes the in-memory flag back as "true" or "false".
		/// </summary>
		private void StoreFunctionEnable(string funcName)
		{
			string enable = (bool)functionEnabled[funcName] ? "true" : "false";
			AutomationSettings.StoreSystemSetting("Configuration", String.Format("{0}Enable", funcName), enable);
		}

		private void StopFlow()
		{
			// Targets the first player that is an IPumpBase2; with none, nothing happens.
			IAutomationBase pump = this.Pump;
			if (pump != null)
				((IPumpBase2)pump).StopFlow();
		}

		/// <summary>
		/// Continue predicate for AutomationWorkerThread: polling goes on while the thread is
		/// enabled and any pump still reports flow.
		/// </summary>
		public bool ReduceFlowContinue(object o)		//Waiting until the pump stops flowing.
		{						
            if(!this.isAMTSupported)
                return false;

            return (IsThreadEnabled && IsFlowing);
		}

		/// <summary>
		/// Sends ChangeFlow with null parameters to every player. Unless the thread is disabled, it
		/// then waits on a worker until no pump is flowing. A timed-out wait is journaled as an
		/// error but does not stop the caller.
		/// </summary>
		public void ReduceFlow()
		{
            if (!this.isAMTSupported)
                return;

            foreach (IAutomationBase player in players.Values)
				player.ChangeFlow(null);

			if (this.IsThreadEnabled == false)
				return;

			AutomationWorkerThread worker = new AutomationWorkerThread("ReduceFlow", new ContinueWorkingDelegate(ReduceFlowContinue));
			((IRemoteAutomation)iRemote).KeepThread(worker.Worker);
			worker.Start();
			if (worker.TimedOut)
                JournalAdd("Journal_ReduceFlowFailed", Journal.Group.Error);
		}

		/// <summary>
		/// The getter returns the first IPumpBase3's flow XML, or null. The setter ignores null or
		/// empty values and writes to every IPumpBase3.
		/// </summary>
		private string CurrentFlowXml
		{
			get {
				foreach (IAutomationBase player in players.Values)
					if (player is IPumpBase3)
						return ((IPumpBase3)player).FlowXml;

				return null;
			}

			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					foreach (IAutomationBase player in players.Values)
						if (player is IPumpBase3)
							((IPumpBase3)player).FlowXml = value;
				}
			}
		}

		/// <summary>
		/// Rate of the first IPumpBase2 player; 0 when there is none.
		/// </summary>
		public float FlowRate
		{
			get {
                if (!this.isAMTSupported)
                    return 0;

				foreach (string id in players.Keys)
				{
					IAutomationBase player = (IAutomationBase)players[id];
					if (player is IPumpBase2)
						return ((IPumpBase2)player).Rate;
				}
				return 0;
			}
		}

		/// <summary>
		/// True as soon as any IPumpBase2 player reports flow.
		/// </summary>
		public bool IsFlowing
		{
			get {
                if (!this.isAMTSupported)
                    return false;

                foreach (string id in players.Keys)
				{
					IAutomationBase player = (IAutomationBase)players[id];
					if ((player is IPumpBase2) && ((IPumpBase2)player).IsFlowing)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// First IPumpBase2 player. ThePump instead returns the first IPumpBase3, so the two may
		/// differ.
		/// </summary>
		private IAutomationBase Pump
		{
			get {
				foreach (IAutomationBase player in players.Values)
					if (player is IPumpBase2)
					return player;

				return null;
			}
		}

		/// <summary>
		/// First IColumnManagerBase player with at least one column. Columns requires more than
		/// one, so a manager with a single column is found here while Columns returns null.
		/// </summary>
		private IAutomationBase ColumnManager
		{
			get
			{
				foreach (IAutomationBase player in players.Values)
					if (player is IColumnManagerBase && player.Columns != null && player.Columns.Length > 0)
						return player;

				return null;
			}
		}

		/// <summary>
		/// o is the boxed target position; polling continues while the manager has not reached it.
		/// </summary>
		private bool SetColumnContinue(object o)	//Waiting until the column index has been set
		{
			int columnIndex = (int)o;

			IAutomationBase cm = ColumnManager;
			return IsThreadEnabled && (((IColumnManagerBase)cm).ColumnPosition != columnIndex);
		}

		/// <summary>
		/// Callers here treat positions as 1-based and write 0 after storing; -1 means there is no
		/// column manager or no support. The setter writes the position and waits for the manager
		/// to report it. On success, if flow is running, it marks slot value-1 as not stored.
		/// Example: value 3 with flow 0.5 marks index 2 unstored.
		/// </summary>
		public int ColumnPosition
		{
			get {
                if (!this.isAMTSupported)
                    return -1;

				IAutomationBase cm = ColumnManager;
				if (cm != null)
					return ((IColumnManagerBase)cm).ColumnPosition;
				
				return -1;
			}

			set
			{
                if (!this.isAMTSupported)
                    return;

				IAutomationBase cm = ColumnManager;
				if (cm != null)
				{
					((IColumnManagerBase)cm).ColumnPosition = value;
					AutomationWorkerThread worker = new AutomationWorkerThread("SetColumn", new ContinueWorkingDelegate(SetColumnContinue), value);
					((IRemoteAutomation)iRemote).KeepThread(worker.Worker);
					worker.Start();
					if (worker.TimedOut)
						JournalAdd("Journal_SetColumnFailed", Journal.Group.Error);
					else if (FlowRate > 0.0F)
						SetColumnStored(value - 1, false);
				}
			}
		}

		/// <summary>
		/// True when an error text is set or any player reports the Error function.
		/// </summary>
		private bool HasError
		{
			get {
				if (!String.IsNullOrEmpty(errorMessage))
					return true;

				foreach (string id in players.Keys)
				{
					IAutomationBase player = (IAutomationBase)players[id];
					if (player.AutoFunction == AutomationFunction.Error)
						return true;
				}
				return false;
			}
		}

		public UInt32 StartupShutdownPendingSecs
		{
			get 
			{
                if (!this.isAMTSupported)
                    return 0;

                return startupShutdownPendingSecs;
			}
		}

		/// <summary>
		/// Cleared by ResetShutdownTime and by a deferred shutdown. It is also cleared as a side
		/// effect whenever IsInjectionRunning sees an injection.
		/// </summary>
		public bool IsShutdownCompleted
		{
			get
			{
                return isShutdownCompleted;
			}

			set
			{
                isShutdownCompleted = value;
			}
		}

        public bool IsBatchStartupRunning
        {
			get
			{
                return isBatchStartupRunning;
			}

			set
			{
                isBatchStartupRunning = value;
			}
		}

        /// <summary>
        /// Combines the flag set from the dispatched work item's Source with the startup engine's
        /// own thread state.
        /// </summary>
        public bool IsStartupRunning
		{
            get
            {
                if (!this.isAMTSupported)
                    return false;

                return this.isStartupRunning || (this.StartupEngine != null && this.StartupEngine.IsStartupThreadRunning);
			}
		}

		public bool IsShutdownRunning
		{
			get {
                if (!this.isAMTSupported)
                    return false;

                return this.isShutdownRunning || (this.StartupEngine != null && this.StartupEngine.IsShutdownThreadRunning);
            }
		}

		public bool IsSystemStartupRunning
		{
			get
			{
				return this.isSystemStartupRunning;
			}

			set
			{
				this.isSystemStartupRunning = value;
			}
		}

        public bool IsSetupRunning
        {
            get
            {
				return this.isSetupRunning;
            }

			set
			{
				this.isSetupRunning = value;
			}
        }

		public bool IsAcquisitionRunning
		{
			get
			{
				return this.isAcquisitionRunning;
			}

			set
			{
				this.isAcquisitionRunning = value;
			}
		}

		public bool IsBatchStartRunning
		{
			get 
			{
				return this.isBatchStartRunning;
			}

			set
			{
				this.isBatchStartRunning = value;
			}
		}

		public bool IsBatchEndRunning
		{
			get 
			{
				return this.isBatchEndRunning;
			}

			set
			{
				this.isBatchEndRunning = value;
			}
		}

		/// <summary>
		/// Idle means no worker thread is alive and every player reports the Idle function. Reading
		/// it also releases a finished worker through IsWorking.
		/// </summary>
		private bool IsIdle
		{
			get {
				bool isIdle = (!IsWorking);
				if (isIdle)
				{
					foreach (string id in players.Keys)
					{
						IAutomationBase player = (IAutomationBase)players[id];
						if (player.AutoFunction != AutomationFunction.Idle)
						{
							isIdle = false;
							break;
						}
					}
				}
				return isIdle;
			}
		}

		/// <summary>
		/// Side effect: a worker that has finished is joined and the field set to null, so a later
		/// DoWork does not log an overlap for it.
		/// </summary>
		private bool IsWorking
		{
			get {
				using(WorkerContext workerCtx = new WorkerContext())
				{
					if (worker != null)
					{
						if (worker.IsAlive)
							return true;

						worker.Abort();		//Failsafe
						worker.Join();
						worker = null;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Aborting raises ThreadAbortException in the worker. Its finally blocks, which release
		/// exclusive control and clear the running flags, therefore run before Join returns.
		/// </summary>
		private void StopWorking()
		{
			using(WorkerContext workerCtx = new WorkerContext())
			{
				if (IsWorking)
				{
	                worker.Abort();
	                //Stop any processing that is pending.
	                worker.Join();
					worker = null;
				}
			}
		}

		/// <summary>
		/// Each pass of the outer loop clears the method state unless an error text is pending, so
		/// the failed work stays visible, and drops csvChangeNeeded. The inner loop runs while the
		/// thread is enabled. It sleeps 1 s, then, under the automation lock, checks for module
		/// errors and skips while in error or while a worker runs. Otherwise it dispatches one
		/// queued item.
		/// </summary>
		private void AutomationProc()
		{
			try
			{
				solventCatalog = new SolventCatalog();
				while (true)
				{
					if (String.IsNullOrEmpty(ErrorMessage))
						ClearMethodState();
					csvChangeNeeded = null;

					while (threadEnabled)
					{
						Thread.Sleep(1000);

	                    using (AutomationLock al = new AutomationLock("AutomationProc", true))
						{
							if (al.IsLocked)
							{
								//First check the status module errors (xml) for errors. We may have exclusive remote control so that methods and doSimpleCommand may not
								//work.
								IRemoteAutomation remoteAutomation = (iRemote as IRemoteAutomation);
								string statusXml = remoteAutomation.StatusXml;
								if (!String.IsNullOrEmpty(statusXml))
								{
									XmlDocument xmlDoc = new XmlDocument();
									xmlDoc.LoadXml(statusXml);

									XmlNodeList moduleNodeList = xmlDoc.DocumentElement.SelectNodes("//Modules/Module");
									if (moduleNodeList != null)
									{
										foreach (XmlNode moduleNode in moduleNodeList)
										{
											XmlNode moduleStateNode = moduleNode["State"];
											// The module's State text is compared with the
											// localized status string for an error, so both come
											// from the same resources.
											if (moduleStateNode != null && moduleStateNode.InnerText == Resources.GetString("ComRmtStatus_Error"))
											{
												ThreadEnabled = false;		//The AMT's worker thread will automatically stop running.
																			//We don't want any others to start working at the same time.
												
												foreach (IAutomationBase automation in players.Values)
												{
													// The module's id attribute is matched to a player's
													// Name to fetch that instrument's error text; the
													// first match wins.
													XmlAttribute moduleIdAtt = moduleNode.Attributes["id"];
													if (moduleIdAtt != null && ((IInstrumentBase)automation).Name == moduleIdAtt.InnerText)
													{
														ErrorMessage = ((IRemoteAMT)automation).GetAutomationError();
														break;
													}
												}

												if (IsWorking)		//make sure that Run_WashColumn doesn't run the last method.
													StopWorking();

												break;
											}
										}
									}
								}

								// Nothing is dispatched while in error. Since the thread was
								// disabled above, the inner loop ends and the outer loop takes
								// over.
								if (CurrentFunction == AutomationFunction.Error)
									continue;

								if (IsWorking)
								{
									continue;
								}

								// Start path: dispatch one item, then stay in Start while items
								// remain so the next pass dispatches again. Example: a store, a
								// wash and a setup queued by RunFunctions take three dispatches,
								// each waiting until the previous worker has finished.
								if (methodState == AMTMethod.MethodState.Start && IsIdle)
								{
									MethodState = AMTMethod.MethodState.Work;

									AMTWorkItem workItem = workList.Next();
									if (workItem != null)
									{
										isStartupRunning = (workItem.Source == AMTWorkItem.WorkSource.Startup);
										isShutdownRunning = (workItem.Source == AMTWorkItem.WorkSource.Shutdown);
										DoWork(workItem);
									}
									else 
									{
										isStartupRunning = false;
										isShutdownRunning = false;
									}
									MethodState = ((workList.IsEmpty) ? AMTMethod.MethodState.Idle : AMTMethod.MethodState.Start);
								}
								else if (IsIdle && !IsInjectionRunning)
								{
									// Ordinary path, taken only while no injection runs. With an
									// empty queue, the startup timer is armed again; otherwise
									// both timers are disarmed while the item runs.
									if(workList.IsEmpty)
									{
										isStartupRunning = false;
										isShutdownRunning = false;
										startupTimer.Armed=true;
									}
									else
									{
										startupTimer.Armed=false;
										shutdownTimer.Armed=false;
										AMTWorkItem workItem = workList.Next();
										if (workItem != null)
										{
											isStartupRunning = (workItem.Source == AMTWorkItem.WorkSource.Startup);
											isShutdownRunning = (workItem.Source == AMTWorkItem.WorkSource.Shutdown);
											DoWork(workItem);
										}
										if (workList.IsEmpty)
											MethodState = AMTMethod.MethodState.Idle;
									}
								}
							}
						}
					}

					// Once the thread is disabled, the loop waits until no kept thread is active
					// other than its own AutomationProc, JournalMaintainer and IdleWatcher
					// threads. Until then the state is Reset, and the check repeats a second
					// later.
					bool doReset = false;
					foreach (ManagedThreadInfo thr in ((IRemoteAutomation)iRemote).Threads)
					{
						if (!thr.Name.StartsWith("AutomationProc") && !thr.Name.StartsWith("JournalMaintainer") && !thr.Name.StartsWith("IdleWatcher") && thr.Active)
						{
							doReset = true;
							MethodState = AMTMethod.MethodState.Reset;
							break;
						}
					}

					if (!doReset)
						ThreadEnabled = true;
					
					Thread.Sleep(1000);
				}
			}
			catch (Exception except)
			{
				// Any exception escaping the loops ends this thread. Nothing in this class
				// restarts it, so no queued work is dispatched afterwards.
				journal.JournalRaw(except.Message);
			}
			JournalAdd("Journal_ThreadStopped", Journal.Group.Error);
		}

		/// <summary>
		/// Samples once a second. A change from busy or injecting to fully idle triggers the
		/// startup timer; the first sample never does, because the previous values are still null.
		/// The startup timer is disarmed unless the system is idle and no injection, startup or
		/// shutdown runs. Each sample taken while an injection runs triggers the shutdown timer.
		/// Exceptions are swallowed so the loop keeps going.
		/// </summary>
		private void IdleWatcherProc()
		{
			bool? prevIsIdle = null ;
            bool? prevIdleInjection = null;
			while (true)
			{
				try
				{
					bool isIdle = IsIdle;
					bool isIdleInjection = !IsInjectionRunning;
					if (prevIsIdle != null && prevIdleInjection != null)
                    {
						if ( (prevIsIdle == false || prevIdleInjection == false) && (isIdle && isIdleInjection) )
							startupTimer.Trigger();
					}

					if (!(isIdle && isIdleInjection && !IsStartupRunning && !IsShutdownRunning))
						startupTimer.Armed = false;

					if (!isIdleInjection)
						shutdownTimer.Trigger();

					prevIsIdle = isIdle;
					prevIdleInjection = isIdleInjection;
				}
				catch (Exception)
				{
				}
				Thread.Sleep(1000);
			}
		}

		/// <summary>
		/// Stops any still-running worker and journals the overlap, then starts one named thread
		/// for the item's type. After each start, the caller sleeps 2 s while still holding the
		/// worker context and the automation lock. A WashColumn item with no column manager starts
		/// nothing, so the item is dropped.
		/// </summary>
		private void DoWork(AMTWorkItem workItem)
		{
			IAutomationBase cm = ColumnManager;
			using (WorkerContext ctx = new WorkerContext())
			{
				if (worker != null)
				{
					//Adding a journal log entry for the overlapped thread.
					JournalAdd("Journal_Overlap", Journal.Group.Error, Journal.Detail(null, new string[] { worker.Name, workItem.Name }));
					this.StopWorking();
				}

				switch (workItem.Type)
				{
					case AMTWorkItem.WorkType.Startup:
						worker = new Thread(new ThreadStart(DoStartup));
						worker.CurrentUICulture = new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);
						worker.Name = "StartInstruments";
						((IRemoteAutomation)iRemote).KeepThread(worker);
						worker.Start();
						Thread.Sleep(2000);
						break;

					case AMTWorkItem.WorkType.StoreColumn:
						worker = new Thread(new ParameterizedThreadStart(Run_StoreColumn));
						worker.CurrentUICulture = new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);
						worker.Name = "Run_StoreColumn";
						((IRemoteAutomation)iRemote).KeepThread(worker);
						worker.Start(workItem);
						Thread.Sleep(2000);
						break;

					case AMTWorkItem.WorkType.WashColumn:
						if (cm != null)
						{
							worker = new Thread(new ParameterizedThreadStart(Run_WashColumn));
							worker.CurrentUICulture = new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);
							worker.Name = "Run_WashColumn";
							// Adds a column manager entry with the current ColumnPosition as
							// ValvePosition, so Run_WashColumn's manager method keeps the present
							// valve. Example: position 2 gives a ValvePosition of 2.
							workItem.Method.Add(((IInstrumentBase2)cm).Name, new SetupMethodParameters(cm, 
								String.Format("<SetColumnParameters><ValvePosition>{0}</ValvePosition></SetColumnParameters>", ColumnPosition)));
							((IRemoteAutomation)iRemote).KeepThread(worker);
							worker.Start(workItem);
							Thread.Sleep(2000);
						}
						break;

					case AMTWorkItem.WorkType.Setup:
						worker = new Thread(new ParameterizedThreadStart(DoSetupMethod));
						worker.CurrentUICulture = new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);
						worker.Name = "DoSetupMethod";
						((IRemoteAutomation)iRemote).KeepThread(worker);
						worker.Start(workItem);
						Thread.Sleep(2000);
						break;

					case AMTWorkItem.WorkType.Equilibrate:
						worker = new Thread(new ParameterizedThreadStart(Run_Equil));
						worker.CurrentUICulture = new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);
						worker.Name = "Run_Equil";
						((IRemoteAutomation)iRemote).KeepThread(worker);
						worker.Start(workItem);
						Thread.Sleep(2000);
						break;
				}
			}
		}

		/// <summary>
		/// The loop builds mask 1 &lt;&lt; (n-1). Example: n = 3 sets or clears bit 2, mask 4. n =
		/// 0 is ignored, and from n = 33 on the repeated shifts push the bit out, leaving a mask of
		/// 0.
		/// </summary>
		public void SetActivity(AutomationActivity a, bool sw)
		{
            if (!this.isAMTSupported)
                return;

            uint n = (uint)a;
			if (n != 0)
			{
				uint mask = 1;
				for (uint i=1; i<n; i++)
					mask <<= 1;

				if (sw)
					currentActivities |= mask;
				else
					currentActivities &= ~mask;
			}
		}

		/// <summary>
		/// Uses the same mask as SetActivity; value 0 always reads false.
		/// </summary>
		public bool GetActivity(AutomationActivity a)
        {
            if (!this.isAMTSupported)
                return false;

            bool b = false;
			uint n = (uint)a;
			if (n != 0)
			{
				uint mask = 1;
				for (uint i=1; i<n; i++)
					mask <<= 1;

				b = ((currentActivities & mask) != 0);
			}

			return b;
		}

		/// <summary>
		/// The lowest-numbered set activity wins: with the bits for 2 and 5 set, it returns
		/// activity 2. It also refreshes the temperature flags that IsActive, IsSettingTemp and
		/// IsEquilTemp read.
		/// </summary>
		public AutomationActivity CurrentActivity
		{
			get
			{
                if (!this.isAMTSupported)
                    return AutomationActivity.Idle;

                AutomationActivity a = AutomationActivity.Idle;

				if (currentActivities != 0)
					for (int i=1; i<(int)AutomationActivity.NumActivities; i++)
						if (GetActivity((AutomationActivity)i))
						{
							a = (AutomationActivity)i;
							break;
						} 

				isAutoSettingTemp = (a == AutomationActivity.SettingTemperature);
				isAutoEquilTemp = (a == AutomationActivity.EquilibratingTemperature);

				return a;
			}
		}

		/// <summary>
		/// Runs the setup sequence on the worker thread. It takes exclusive control unless some is
		/// already held, holds the autosampler, stores the current column, washes, flushes the
		/// solvent valves and applies each player's method. It then equilibrates when called for.
		/// Each stage re-reads IsThreadEnabled, and the remaining stages are skipped once it turns
		/// false.
		/// </summary>
		private void DoSetupMethod(object o)
		{
			IRemoteSystem2 remoteSystem2 = iRemote as IRemoteSystem2;
			IInstrumentBase autosampler = remoteSystem2.Autosampler(0);
			IColumnManagerBase cm = ColumnManager as IColumnManagerBase;

			// When a batch or any instrument already holds exclusive control, this run neither
			// requests nor releases it.
			bool isBatchRunning = (remoteSystem2 != null && (remoteSystem2.IsAnyInstrumentExclusive || remoteSystem2.IsExclusive));
			if (!isBatchRunning)
				remoteSystem2.RequestExclusive();

			ClearControlPanelMessages();
			IsSetupRunning = true;
			if (autosampler != null)
			{
				// HoldDrawSample stays true for the whole sequence; the finally block sets it back
				// to false.
				remoteSystem2.SetProperty(autosampler.Name, "<SetProperty><Property name=\"HoldDrawSample\">true</Property></SetProperty>");
				SetControlPanelMessage(autosampler.Name, Resources.GetString("CP_HoldDrawSample"));
			}

			try
			{
				AMTWorkItem workItem = o as AMTWorkItem;
				pendingSettings = "";
				lastSettingsApplied = "";

				bool doNotRunStartupProcs = false;

				// A timer startup means the item's xml has neither manual startup flag and the
				// startup timer is enabled. A batch startup also needs the timer armed and the
				// idle-time criterion met.
				bool startingUpFromTimer = ((!workItem.GetBool("ManualStartupEquil") && !workItem.GetBool("ManualStartupWash")) && StartupTimer.Enabled);
				bool performStartupEquil = (startingUpFromTimer && StartupTimer.Equil);
				bool performStartupWash = (startingUpFromTimer && StartupTimer.Wash);
				bool performBatchStartup = ((startingUpFromTimer && startupTimer.Armed && BatchStartCriterionMet));

                doNotRunStartupProcs = !IsThreadEnabled;
				ArrayList detailStrings = new ArrayList();

				AMTMethod method = (workItem.Source == AMTWorkItem.WorkSource.Idle ? collatedMethod : workItem.Method);		//collatedMethod = combined methods of all the instruments.

				if (!doNotRunStartupProcs)
				{
					// The store runs on a copy of the item that reduces flow afterwards. A startup
					// item stores unforced, so only a column that needs storing is handled.
					AMTWorkItem storeWorkItem = new AMTWorkItem(workItem);
					storeWorkItem.StopFlow = true;
					if(workItem.Source == AMTWorkItem.WorkSource.Startup)
					{
						storeWorkItem.Force = false;
					}
					Run_StoreColumn(storeWorkItem);
					doNotRunStartupProcs = !IsThreadEnabled;
				}

				if (!doNotRunStartupProcs)
				{
					// Column selection change entries are suppressed for the duration of the wash;
					// the finally block re-enables them.
					journal.Suppress("Journal_CSVChangeNeeded", true);
					journal.Suppress("Journal_CSVChangeNotNeeded", true);
					AMTWorkItem washWorkItem = new AMTWorkItem(workItem);
					if(workItem.Source == AMTWorkItem.WorkSource.Startup)
					{
						washWorkItem.Force = performStartupWash || workItem.GetBool("ManualStartupWash");		// Either from timer or from startup controls.
					}
					// The wash follows the store. For startup items it is forced only by the
					// timer's wash setting or the manual wash flag.
					Run_WashColumn(washWorkItem);
					doNotRunStartupProcs = !IsThreadEnabled;
				}

				// Run_Equil reads work.Method, so the chosen method (the collated one, for an idle
				// item) is stored back before equilibration.
				workItem.Method = method;

				// Computed before the methods are applied. It is forced when a batch startup with
				// timer equilibration applies or the manual equilibration flag is set. Besides its
				// result, it rewrites the Name and Enabled fields of all columns and solvents.
				Hashtable equilNeeded = EquilNeeded(performBatchStartup && performStartupEquil || workItem.GetBool("ManualStartupEquil"));
				
				if (!doNotRunStartupProcs)
				{
					// Flushes the valves listed in the item before equilibration; Run_FlushSSV
					// skips this when Prime is disabled.
					Run_FlushSSV(workItem, false, AutomationFunction.Equilibrate);
					doNotRunStartupProcs = !IsThreadEnabled;
				}

				if (!doNotRunStartupProcs)
				{
					// Applies each player's method in turn and stops before the next one once the
					// thread is disabled.
					foreach (string id in players.Keys)
					{
						if (!doNotRunStartupProcs)
						{
							SetupMethodParameters smParams = method.MethodParams(id);
							if (smParams != null)
							{
								GetMethodDetail(id, smParams.MethodXML, detailStrings);
								SetupMethodImmediate(id, smParams.MethodXML, smParams.ApplyInitialConditions, smParams.DoNotRunEvents, smParams.XmlMethodParameters);

								doNotRunStartupProcs = !IsThreadEnabled;
							}
						}
					}
				}
				
				// Equilibration is skipped only when every term holds and the Equilibrate function
				// is disabled. Example: an idle-source setup with Equilibrate enabled reaches
				// Run_Equil. A startup-source setup with the thread still enabled reaches it
				// whatever the setting. Run_Equil itself returns at once if the thread is
				// disabled.
				if ((doNotRunStartupProcs || !(workItem.Source == AMTWorkItem.WorkSource.Startup && workItem.Type == AMTWorkItem.WorkType.Setup)) &&
												!(workItem.Source == AMTWorkItem.WorkSource.Startup && workItem.Type == AMTWorkItem.WorkType.Equilibrate) &&
												!(workItem.Source == AMTWorkItem.WorkSource.Startup && performBatchStartup && performStartupEquil) &&
												!(workItem.Source == AMTWorkItem.WorkSource.Startup && workItem.GetBool("ManualStartupEquil")) && 
												!GetFunctionEnabled(AutomationFunction.Equilibrate))
				{	//Not a startup and not equil manual and equil disabled
				}
				else
				{
					// Forced for startup items or when any player needs equilibration, so
					// Run_Equil runs even when the Equilibrate function is disabled.
					workItem.Force = ((workItem.Source == AMTWorkItem.WorkSource.Startup) || (equilNeeded.Count > 0));
					Run_Equil(workItem);
					doNotRunStartupProcs = !IsThreadEnabled;
				}

				// If new work set the state to Start in the meantime, that work is kept instead of
				// being cleared.
				if (!doNotRunStartupProcs)
				{
					if (MethodState != AMTMethod.MethodState.Start)
						ClearMethodState();
				}
			}
			finally
			{
				if (autosampler != null)
				{
	                // If the column manager is still waiting for temperature, the autosampler is
	                // told to wait for temperature before its hold is released.
	                if (cm != null && cm.IsWaitingForTemperature)
	                    remoteSystem2.SetProperty(autosampler.Name, "<SetProperty><Property name=\"WaitForTemperature\">true</Property></SetProperty>");
					remoteSystem2.SetProperty(autosampler.Name, "<SetProperty><Property name=\"HoldDrawSample\">false</Property></SetProperty>");
					SetControlPanelMessage(autosampler.Name, null);
				}
                journal.Suppress("Journal_CSVChangeNeeded", false);
                journal.Suppress("Journal_CSVChangeNotNeeded", false);
            }
			
			if (cm != null)
			{
				// Polls every 2 s while IsSetupRunning is still true, so IsActive keeps reporting
				// activity until the temperature is reached or the thread is disabled.
				while (cm.IsWaitingForTemperature && IsThreadEnabled)
				{
					Thread.Sleep(2000);
				}
			}

			if (autosampler != null)
				remoteSystem2.SetProperty(autosampler.Name, "<SetProperty><Property name=\"WaitForTemperature\">false</Property></SetProperty>");
			ClearControlPanelMessages();
			IsSetupRunning = false;
			if (!isBatchRunning)
				remoteSystem2.ReleaseExclusive();
		}

		/// <summary>
		/// columnPosition is a 0-based slot index, and the result is null outside the Columns
		/// range. __Current__ resolves through the status XML; any other value is looked up as a
		/// catalog id after the catalog is reloaded.
		/// </summary>
		private ColumnType GetColumn(int columnPosition)
		{
			ColumnType column = null;
			
			if(Columns != null && columnPosition >= 0 && columnPosition < Columns.Length)
			{
                string id = AutomationSettings.LoadSystemSetting("Columns", "Column" + (columnPosition + 1).ToString());
                cat.Load(false);
                if(id == "__Current__")
                    column = GetECordColumn(columnPosition);
                else
                    column = cat.GetColumnById(id);
			}

			return column;
		}

		private ColumnType GetCurrentColumn()
		{
			return GetColumn(ColumnPosition);
		}
		
		/// <summary>
		/// Finds the column for the slot's eCord part number in the status XML; only catalog
		/// entries from the Talrelor vendor are taken.
		/// </summary>
		private ColumnType GetECordColumn(int index)
		{
            // The 0-based index selects the numbered part-number node index+1 anywhere in the
            // status XML, and the first node found is used. The result is null when there is no
            // status, no such node or no catalog column from the expected vendor.
            ColumnType column = null;
			IRemoteAutomation remoteAutomation = (iRemote as IRemoteAutomation);
			string statusXml = remoteAutomation.StatusXml;
			if (!String.IsNullOrEmpty(statusXml))
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(statusXml);

				// Slot index 0 asks for the node numbered 1, index 1 for the node numbered 2.
				string xpath = String.Format("//Modules/Module/eCord{0}/PartNumber", index + 1);
				XmlNode partNumberNode = xmlDoc.DocumentElement.SelectSingleNode(xpath);
				if (partNumberNode != null)
				{
					string partNo = partNumberNode.InnerText;

					List<ColumnType> columnList = cat.GetColumnsByPartNumber(partNo);
					if(columnList != null && columnList.Count > 0)
					{
                        foreach(ColumnType c in columnList)
                        {
                            if (c.Vendor == "Talrelor")
                            {
                                column = c;
                                break;
                            }
                        }
					}
				}
			}

            return column;
		}

		/// <summary>
		/// The EquilByVolume setting chooses between two modes. By volume, time = (system volumes ×
		/// system volume + column volumes × column volume) / flow rate, with defaults of 3, 0.1 and
		/// 5. This gives 0 when flow is 0 and -1 when there is no column. Otherwise EquilTime is
		/// returned, with a default of 1.0. Parse failures are swallowed and return the value
		/// reached so far, usually 0, which Run_Equil journals as a bad time.
		/// </summary>
		private float EquilibrationTime(float flowRate, string flowXml, ColumnType c, out string[] detail)
		{
            float theTime = 0.0F;
            string category = "Equilibration";
            detail = null;

            string setting;

            ArrayList detailStrings = new ArrayList();

			try
			{
                bool isEquilByVolume = (AutomationSettings.LoadSystemSetting(category, "EquilByVolume") == "true");

				if (isEquilByVolume)
				{
					int sysVols, colVols;
					setting = AutomationSettings.LoadSystemSetting(category, "EquilSysVolumes");
					// Volume counts parse with the current culture; volumes and times parse with
					// the invariant culture.
					sysVols = ((setting == null) ? 3 : Int32.Parse(setting));
					setting = AutomationSettings.LoadSystemSetting(category, "EquilColVolumes");
					colVols = ((setting == null) ? 5 : Int32.Parse(setting));
					setting = AutomationSettings.LoadSystemSetting(category, "SystemVolume");
					double sysVol = (setting==null)? 0.1 : Single.Parse(setting, NumberFormatInfo.InvariantInfo);
					
					if (c == null)
						return -1.0f;

					double colVol = c.ColumnVolume;
					// Example: 3 × 0.1 + 5 × 0.2 = 1.3. At flow 0.5 the time is 2.6, which
					// Run_Equil turns into 156 countdown seconds.
					double totalVol = sysVols * sysVol + colVols * colVol;
					if (flowRate > 0.0F)
						theTime = (float)(totalVol / flowRate);

					// The detail lines describe the pump's flow method when both the pump and the
					// method are available; otherwise they give just the rate. The two volume
					// terms follow, and detail is produced only in volume mode.
					if (Pump != null && flowXml != null)
						Pump.AppendMethodInfo(detailStrings, flowXml, null);
					else
						detailStrings.Add(String.Format(Resources.GetString("Journal_EquilFlowRate"), flowRate));
					detailStrings.Add(String.Format(Resources.GetString("Journal_EquilSysVolumes"), sysVols, sysVol));
					detailStrings.Add(String.Format(Resources.GetString("Journal_EquilColVolumes"), colVols, colVol));

					detail = (string[])detailStrings.ToArray(typeof(string));
				}
				else
				{
					setting = AutomationSettings.LoadSystemSetting(category, "EquilTime");
					theTime = (setting==null)? 1.0F : Single.Parse(setting, NumberFormatInfo.InvariantInfo);
				}
			}
			catch (Exception)
			{
			}

			return theTime;
		}

		/// <summary>
		/// Flushes only when the item asks for it or the flush is forced; an unforced flush also
		/// needs Prime enabled. Each idle player listed in SSVChangeNeeded that has method
		/// parameters gets a control panel message chosen by af. It then gets ChangeSSV with the
		/// item's Force flag. Returns true whenever the flush branch ran, even if the thread was
		/// disabled and nothing was flushed.
		/// </summary>
		private bool Run_FlushSSV(AMTWorkItem work, bool forceFlushSSV, AutomationFunction af)		//Runs on a Worker Thread.
		{
			bool hasDoneFlush = false;

			if (work.DoFlushSSV || forceFlushSSV)
			{
				if (!forceFlushSSV && !GetFunctionEnabled(AutomationFunction.Prime))
					return false;

				if (IsThreadEnabled)
					foreach (string id in work.SSVChangeNeeded.Keys)
					{
						if (!IsThreadEnabled) break;

						// PendingFunction tells observers which function this flush precedes; it
						// returns to Idle below.
						PendingFunction = af;

						IAutomationBase soft = (IAutomationBase)work.SSVChangeNeeded[id];

						if (soft.AutoFunction == AutomationFunction.Idle)
						{
							SetupMethodParameters smParams = work.Method.MethodParams(id);
							if (smParams != null)
							{
								string control = "";
								switch (af)
								{
									case AutomationFunction.Equilibrate:
										control = "CP_FlushSSVBeforeEquil";
										break;

									case AutomationFunction.StoreColumn:
										control = "CP_FlushSSVBeforeStore";
										break;
									
									case AutomationFunction.WashColumn:
										control = "CP_FlushSSVBeforeWash";
										break;
									
									default:
										control = "CP_FlushSSVManual";
										break;
								}

								string msg = Resources.GetString(control);
								// The message template may contain {ins}, which is replaced by
								// instrument-specific text derived from the method.
								string ins = soft.GetControlPanelStatusInsertionText(control, smParams.MethodXML);
								if (!String.IsNullOrEmpty(ins))
									msg = msg.Replace("{ins}", ins);
								SetControlPanelMessage(id, msg);
								soft.ChangeSSV(smParams.MethodXML, work.Force);
								SetControlPanelMessage(id, null);
							}
						}
					}

					hasDoneFlush = true;
			}

			PendingFunction = AutomationFunction.Idle;

			return hasDoneFlush;
		}

		/// <summary>
		/// Runs a wash on the worker thread. Forced runs treat every player as needing a column
		/// change. Unforced manual runs need WashColumn enabled, while startup runs proceed
		/// regardless. The valve moves to the first reported target slot, the manager is optionally
		/// flushed and told to wash, and the run polls once a second until a listed player reports
		/// WashColumn or an error appears.
		/// </summary>
		private void Run_WashColumn(object o)		//Runs on the worker Thread
		{
			if (Columns == null)
				return;
			IRemoteSystem2 remoteSystem2 = iRemote as IRemoteSystem2;
			bool isBatchRunning = (remoteSystem2 != null && (remoteSystem2.IsAnyInstrumentExclusive || remoteSystem2.IsExclusive));
			if (!isBatchRunning)
				remoteSystem2.RequestExclusive();

			isWashColumnRunning = true;
			string cmName = ((IInstrumentBase2)ColumnManager).Name;
			try
			{
				AMTWorkItem work = o as AMTWorkItem;
				
				bool force = (work != null) && work.Force;
				if (force)
				{
					csvChangeNeeded = new Hashtable();
					foreach (string id in players.Keys)
					{
						if (!IsThreadEnabled)
							return;
						
						IAutomationBase player = players[id] as IAutomationBase;
						if (player != null)
							csvChangeNeeded[id] = player;
					}
				}
				else
				{
					if (work.Source != AMTWorkItem.WorkSource.Startup && !GetFunctionEnabled(AutomationFunction.WashColumn))		//so called manual wash i.e. from the control panel
						return;
				}

				Hashtable list = null;
				if (csvChangeNeeded != null && csvChangeNeeded.Keys.Count > 0)			//This is internal variable. CSV changes required when we perform the wash!
					list = csvChangeNeeded;
				else if (work.DoSwitchCSV)
					list = work.CSVChangeNeeded;

				int fromIndex = -1;
				int toIndex = -1;
				if (list != null)
				{
					foreach (IAutomationBase soft in list.Values)
					{
						if (!IsThreadEnabled)
							return;

						IInstrumentBase2 csv = soft as IInstrumentBase2;
						if (csv != null)
						{
							SetupMethodParameters smParams = work.Method.MethodParams(csv.Name);
							// The first player reporting a change ends the search, leaving its
							// indices. Indices are 0-based: a toIndex of 1 moves to ColumnPosition
							// 2 and marks slot 1 unstored.
							if (smParams != null && soft.CSVChangeNeeded(smParams.MethodXML, out fromIndex, out toIndex))
								break;
						}
					}

					// With no target index, the valve stays where it is.
					if (toIndex != -1)
					{
						ColumnPosition = toIndex + 1;
						SetColumnStored(toIndex, false);
					}
				}

				if (list != null && list.Count > 0)
				{
					if (!IsThreadEnabled)
						return;
					AMTMethod method = work.Method;
					IAutomationBase pump = Pump;
					IAutomationBase cm = ColumnManager;
					if (cm != null && cm.AutoFunction == AutomationFunction.Idle)
					{
						SetupMethodParameters smParams = method.MethodParams(((IInstrumentBase2)cm).Name);
						string methodXML = (smParams == null ? null : smParams.MethodXML);
						if (GetFunctionEnabled(AutomationFunction.Prime) && (methodXML != null) && (pump != null))
						{
							// The manager derives a pump method for the wash. It is wrapped in its
							// own work item only so the solvent flush runs first.
							string pumpXML = ((IColumnManagerBase)cm).GetWashColumnPumpXml(methodXML, true);

							if (pumpXML != null)
							{
								AMTMethod pumpMethod = new AMTMethod(players);
								pumpMethod.Add(((IInstrumentBase2)pump).Name, new SetupMethodParameters(pump, pumpXML));
								AMTWorkItem pumpWork = new AMTWorkItem(AMTWorkItem.WorkType.Equilibrate, pumpMethod);
								Run_FlushSSV(pumpWork, false, AutomationFunction.WashColumn);
							}
						}

						SetControlPanelMessage(cmName, String.Format(Resources.GetString("CP_WashColumn"), ColumnPosition));

						cm.WashColumn(methodXML, force);
					}

					// Waits, polling every second, until any listed player reports the WashColumn
					// function or an error appears.
					while (HasError == false)
					{
						if (!IsThreadEnabled)
							return;
						bool done = false;
						foreach (string id in list.Keys)
						{
							IAutomationBase soft = (IAutomationBase)list[id];
							if (soft.AutoFunction == AutomationFunction.WashColumn)
							{
								done = true;
								break;
							}
						}
						if (done)
							break;
						Thread.Sleep(1000);
					}

					if (!IsThreadEnabled)
						return;

					// Flow is reduced after the wash only when the item sets StopFlow.
					if (work.StopFlow)
						ReduceFlow();
				}
			}
			finally
			{
				SetControlPanelMessage(cmName, null);
				isWashColumnRunning = false;

				if (!isBatchRunning)
					remoteSystem2.ReleaseExclusive();
			}
		}

		/// <summary>
		/// Checks every remote interface directly. Seeing an injection also clears
		/// IsShutdownCompleted, so a later idle period can shut down again.
		/// </summary>
		private bool IsInjectionRunning
		{
			get
			{
				foreach (IInstrumentBase instr in iRemote.RemoteInterfaces)
				{
					if (instr.IsInjectionRunning)		//Ignoring the remote state here for synchronization
					{									//problems where the remote state might not be active but the instrument reports states such as Processed...
                        IsShutdownCompleted = false;
						return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Writes a SetFlowParameters element. The flow rate and compositions use two decimals, the
		/// ramp and temperature one, all with the invariant culture, while MaxPressure uses default
		/// formatting. Example: a flow of 0.5 is written as 0.50. Flow and solvent values come from
		/// s; the pressure and temperature limits come from the column.
		/// </summary>
		private string GetMethodXML(SolventChange s, ColumnType c)
		{
			StringBuilder xmlBuilder = new StringBuilder();

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.ConformanceLevel = ConformanceLevel.Fragment;
			settings.OmitXmlDeclaration = true;
			settings.Indent = true;

			XmlWriter writer = XmlWriter.Create(xmlBuilder, settings);

			writer.WriteStartElement("SetFlowParameters");
			writer.WriteElementString("FlowRate", s.FlowRate.ToString("F2", NumberFormatInfo.InvariantInfo));
			writer.WriteElementString("CompositionA", s.A.ToString("F2", NumberFormatInfo.InvariantInfo));
			writer.WriteElementString("CompositionB", s.B.ToString("F2", NumberFormatInfo.InvariantInfo));
			writer.WriteElementString("CompositionC", s.C.ToString("F2", NumberFormatInfo.InvariantInfo));
			writer.WriteElementString("CompositionD", s.D.ToString("F2", NumberFormatInfo.InvariantInfo));
			writer.WriteElementString("SolventA", s.PositionA.ToString());
			writer.WriteElementString("SolventB", s.PositionB.ToString());
			writer.WriteElementString("SolventC", s.PositionC.ToString());
			writer.WriteElementString("SolventD", s.PositionD.ToString());
			writer.WriteElementString("FlowRamp", s.FlowRamp.ToString("F1", NumberFormatInfo.InvariantInfo));
			writer.WriteElementString("HighPressureAlarm", c.HighPressureAlarm ? "true" : "false");
			writer.WriteElementString("MaxPressure", c.MaxPressure.ToString());
			writer.WriteElementString("EnableTemperature", c.EnableTemperature ? "true" : "false");
			writer.WriteElementString("Temperature", c.Temperature.ToString("F1", NumberFormatInfo.InvariantInfo));
			writer.WriteEndElement();

			writer.Flush();
			writer.Close();

			return xmlBuilder.ToString();
		}

		/// <summary>
		/// Null when the 0-based slot has no known column or its Flush change is disabled.
		/// </summary>
		private string GetWashColumnMethodXML(int columnIndex)
		{
			string methodXML = null;
			ColumnType column = GetColumn(columnIndex);
			if (!(column == null || !column.Flush.Enable))
				methodXML = GetMethodXML(column.Flush, column);

			return methodXML;
		}

		/// <summary>
		/// Same as the wash variant, but uses the column's Store settings.
		/// </summary>
		private string GetStoreColumnMethodXML(int columnIndex)
		{
			string methodXML = null;
			ColumnType column = GetColumn(columnIndex);
			if (!(column == null || !column.Store.Enable))
				methodXML = GetMethodXML(column.Store, column);

			return methodXML;
		}

		/// <summary>
		/// Copies the column manager's parameters from nextMethod, derives the slot from that
		/// method and adds a pump wash method for it. With no manager the slot is 0. The pump used
		/// is the last IPumpBase3 found, whereas ThePump takes the first.
		/// </summary>
		private AMTMethod GetWashColumnMethod(AMTMethod nextMethod)
		{
			if (Columns == null)
				return null;

			AMTMethod work = new AMTMethod(players);
			IColumnManagerBase cm = ColumnManager as IColumnManagerBase;		//Wash could just be run on a LaminarStak as well
			IPumpBase3 pump = null;
			foreach (string id in players.Keys)
			{
				IAutomationBase player = (IAutomationBase)players[id];

				if (player is IPumpBase3)
					pump = player as IPumpBase3;
			}

			int columnIndex = 0;
			if (cm != null)
			{
				string id = ((IInstrumentBase2)cm).Name;
				SetupMethodParameters smParams = nextMethod.MethodParams(id);
				work.Add(id, smParams);
				columnIndex = cm.ColumnPositionFromMethod(smParams.MethodXML);
			}

			if (pump != null && columnIndex >= 0 && columnIndex < Columns.Length)
			{
				string id = ((IInstrumentBase2)pump).Name;
				string methodXML = GetWashColumnMethodXML(columnIndex);
				
				if (!String.IsNullOrEmpty(methodXML))
				{
					SetupMethodParameters smParams = new SetupMethodParameters(pump as IAutomationBase, methodXML);
					work.Add(id, smParams);
				}
			}
							
			return work;
		}

		/// <summary>
		/// Pump-only method holding the store flow settings for the current slot. It is empty when
		/// there is no pump, the slot is out of range or storing is disabled for that column.
		/// </summary>
		private AMTMethod GetStoreColumnMethod()
		{
			if (Columns == null)
				return null;

			AMTMethod work = new AMTMethod(players);
			IPumpBase3 pump = null;

			foreach (string id in players.Keys)
			{
				IAutomationBase player = (IAutomationBase)players[id];

				if (player is IPumpBase3)
					pump = player as IPumpBase3;
			}

			// ColumnPosition is 1-based, so it is converted to a 0-based index;
			// StoreColumnsProc sets the position before calling this.
			int columnIndex = ColumnPosition - 1;

            if (pump != null && columnIndex >= 0 && columnIndex < Columns.Length)
			{
				string methodXML = this.GetStoreColumnMethodXML(columnIndex);
				if (!String.IsNullOrEmpty(methodXML))
				{
					SetupMethodParameters smParams = new SetupMethodParameters(pump as IAutomationBase, methodXML);
					work.Add(((IInstrumentBase2)pump).Name, smParams);
				}
			}
							
			return work;
		}

		/// <summary>
		/// Runs a store on a worker thread, handling exclusive control as Run_WashColumn does. It
		/// stores only when ColumnPosition is at least 1 and that slot is not yet stored, and waits
		/// until a listed player reports StoreColumn. It then marks the slot stored, optionally
		/// reduces flow and parks the valve at 0. For a shutdown item, Shutdown runs after the
		/// store and also on the early returns for a disabled function or nothing to store, but not
		/// when the thread is disabled or no player needs a change.
		/// </summary>
		private void Run_StoreColumn(object o)
		{
			if (Columns == null)
				return;
			IRemoteSystem2 remoteSystem2 = iRemote as IRemoteSystem2;
			bool isBatchRunning = (remoteSystem2 != null && (remoteSystem2.IsAnyInstrumentExclusive || remoteSystem2.IsExclusive));
			if (!isBatchRunning)
				remoteSystem2.RequestExclusive();
			
			isStoreColumnRunning = true;
			try
			{
                AMTWorkItem work = o as AMTWorkItem;

				bool force = (work != null) && work.Force;
				bool shutdown = (work.Source == AMTWorkItem.WorkSource.Shutdown);
				if (force)
				{
					csvChangeNeeded = new Hashtable();
					foreach (string id in players.Keys)
					{
						if (!IsThreadEnabled)
							return;
						
						IAutomationBase player = players[id] as IAutomationBase;
						if (player != null)
							csvChangeNeeded[id] = player;
					}
				}
				else
				{
					if (work.Source != AMTWorkItem.WorkSource.Startup && !GetFunctionEnabled(AutomationFunction.StoreColumn))
					{
						if (shutdown)
							Shutdown(true);

						return;
					}
				}

                // Example: after a store ColumnPosition is 0, so a repeated store finds nothing to
                // do.
                if (!(ColumnPosition >= 1 && !GetColumnStored(ColumnPosition - 1)))
                {
                    if (shutdown)
                        Shutdown(true);
                    return;
                }

                int fromX = -1;
				int toX = -1;
				// Startup items recompute the change list from the collated method each time.
				if (work.Source == AMTWorkItem.WorkSource.Startup)
					csvChangeNeeded = CSVChangeNeeded(false, out fromX, out toX);

				Hashtable list = null;

                if (csvChangeNeeded != null && csvChangeNeeded.Keys.Count > 0)			//This is internal variable. CSV changes required when we perform the wash!
                    list = csvChangeNeeded;
                else if (work.DoSwitchCSV)
                    list = work.CSVChangeNeeded;

				if (!IsThreadEnabled)
					return;
				
				if (list != null && list.Count > 0)
				{
					if (!IsThreadEnabled)
						return;

					AMTMethod method = work.Method;
					IAutomationBase pump = Pump;
					IAutomationBase cm = ColumnManager;
					if (cm != null && cm.AutoFunction == AutomationFunction.Idle)
					{
						SetupMethodParameters smParams = method.MethodParams(((IInstrumentBase2)cm).Name);
						string methodXML = (smParams == null ? null : smParams.MethodXML);
						// Flushing before the store needs Prime enabled, a manager method and a
						// pump; the run's force flag is passed on to the pump XML request.
						if (GetFunctionEnabled(AutomationFunction.Prime) && (methodXML != null) && (pump != null))
						{
							string pumpXML = ((IColumnManagerBase)cm).GetStoreColumnPumpXml(methodXML, force);
							if (pumpXML != null)
							{
								AMTMethod pumpMethod = new AMTMethod(players);
								pumpMethod.Add(((IInstrumentBase2)pump).Name, new SetupMethodParameters(pump, pumpXML));
								AMTWorkItem pumpWork = new AMTWorkItem(AMTWorkItem.WorkType.Equilibrate, pumpMethod);
								Run_FlushSSV(pumpWork, false, AutomationFunction.StoreColumn);
							}
						}

						// Store-all runs show their own message text, with the current position
						// filled in.
						if(isStoreAllColumnsRunning)
							SetControlPanelMessage(((IInstrumentBase2)cm).Name, String.Format(Resources.GetString("CP_StoreAllColumns"), ColumnPosition));
						else
							SetControlPanelMessage(((IInstrumentBase2)cm).Name, String.Format(Resources.GetString("CP_StoreColumn"), ColumnPosition));
						cm.StoreColumn(methodXML, force);
						// A shutdown store disarms the shutdown timer once the manager has been
						// told to store.
						if (shutdown)
							shutdownTimer.Armed = false;
					}

					while (!HasError)
					{
						if (!IsThreadEnabled)
							return;

						bool done = false;
						foreach (string id in list.Keys)
						{
							IAutomationBase soft = (IAutomationBase)list[id];
							if (soft.AutoFunction == AutomationFunction.StoreColumn)
							{
								done = true;
								break;
							}
						}

						if (done)
							break;

						Thread.Sleep(1000);
					}

					if (!IsThreadEnabled)
						return;

					if (!isStoreAllColumnsRunning)
					{
						string instName = ((IInstrumentBase2)ColumnManager).Name;
						SetControlPanelMessage(instName, null);
					}

					// Marking the slot stored before parking at 0 keeps a later store run from
					// repeating it.
					SetColumnStored(ColumnPosition - 1, true);

					if (work.StopFlow)
						ReduceFlow();

					if (!IsThreadEnabled)
						return;

					// The setter waits for the manager to reach position 0. If flow is still
					// running, it also passes index -1 to SetColumnStored.
					ColumnPosition = 0;

					if (shutdown)
						Shutdown(true);
				}
			}
			finally
			{
				isStoreColumnRunning = false;

				if (!isBatchRunning)
					remoteSystem2.ReleaseExclusive();
			}
		}

		private bool AllIdle()
		{
			// True only when every remote interface reports idle, and also true for an empty list.
			foreach (IInstrumentBase soft in iRemote.RemoteInterfaces)
			{
				if (soft.IsIdle == false)
					return false;
			}

			return true;
		}

		/// <summary>
		/// Continues while the thread is enabled, no error exists and countdown seconds remain. On
		/// every poll it refreshes each equilibrating instrument's control panel text from the
		/// current status message.
		/// </summary>
		private bool EquilibrateContinue(object o)	//Worker thread
		{
			bool shouldContinue = (IsThreadEnabled && !HasError && EquilSecondsRemaining > 0);
			if (shouldContinue)
			{
				Hashtable equilNeeded = o as Hashtable;
				foreach (string id in equilNeeded.Keys)
					SetControlPanelMessage(id, ((IRemoteAutomation)iRemote).StatusMessage);
			}

			return shouldContinue;
		}

		/// <summary>
		/// Runs equilibration on a worker thread. The flow rate comes from the initial flow of the
		/// pump's method; the column comes from the manager's method or, failing that, the current
		/// slot. With a positive time, the current slot is marked unstored, the time is journaled
		/// and the players that need it are set to Equilibrate. Outside simulation mode, the run
		/// then blocks until the countdown ends.
		/// </summary>
		private void Run_Equil(object o)		//Non UI
		{
			IRemoteSystem2 remoteSystem2 = iRemote as IRemoteSystem2;
			bool isBatchRunning = (remoteSystem2 != null && (remoteSystem2.IsAnyInstrumentExclusive || remoteSystem2.IsExclusive));
			if (!isBatchRunning)
				remoteSystem2.RequestExclusive();
            try
            {
                AMTWorkItem work = o as AMTWorkItem;

                bool force = (work != null) && work.Force;

                // With force, every player counts as needing equilibration. The call also
                // refreshes the required column and solvent entries.
                Hashtable equilNeeded = EquilNeeded(force);

                if (!IsThreadEnabled)
                    return;

                if (!force && !GetFunctionEnabled(AutomationFunction.Equilibrate))
                {
                    JournalAdd("Journal_EquilNotEnabled", Journal.Group.Information);
                    return;
                }

                if (equilNeeded.Keys.Count > 0)
                {
                    if (!IsThreadEnabled)
                        return;

                    string[] details = null;
                    float flowRate = 0.0F;	//we need a temporary variable to hold the Flowrate, scope is set accordingly
                    string flowXML = null;

                    IPumpBase3 pump = Pump as IPumpBase3;
                    if (pump != null)
                    {
                        SetupMethodParameters smParams = work.Method.MethodParams(((IInstrumentBase)pump).Name);
                        if (smParams != null)
                        {
                            IMobilePhase flow = pump.InitialFlowFromMethod(smParams.MethodXML);
                            if (flow != null)
                            {
                                flowRate = flow.InitialFlowRate;
                                flowXML = smParams.MethodXML;
                            }
                        }
                    }

                    ColumnType c = null;
                    IColumnManagerBase cm = ColumnManager as IColumnManagerBase;
                    if (cm != null)
                    {
                        SetupMethodParameters smParams = work.Method.MethodParams(((IInstrumentBase)cm).Name);
                        int columnIndex = -1;
                        if (smParams != null)
                            columnIndex = cm.ColumnPositionFromMethod(smParams.MethodXML);
                        // When the method names no column, the current 1-based position is
                        // converted to a 0-based index.
                        if (columnIndex < 0)
                            columnIndex = ColumnPosition - 1;
                        if (columnIndex >= 0)
                            c = GetColumn(columnIndex);
                    }

                    float time = EquilibrationTime(flowRate, flowXML, c, out details);

                    if (time > 0.0F)
                    {
                        SetColumnStored(ColumnPosition - 1, false);
                        JournalAdd("Journal_StartEquil", Journal.Group.Warning, Journal.Detail(new string[] { time.ToString("F2", NumberFormatInfo.InvariantInfo) }, details));

                        foreach (string id in equilNeeded.Keys)
                        {
                            if (!IsThreadEnabled)
                                return;

                            SetControlPanelMessage(id, ((IRemoteAutomation)iRemote).StatusMessage);
                            IAutomationBase player = (IAutomationBase)equilNeeded[id];
                            player.AutoFunction = AutomationFunction.Equilibrate;
                        }

                        if (!SimulationMode)
                        {
                            // Example: 2.6 minutes gives 156 seconds; SetFunctionTime may change
                            // the count while the wait runs.
                            EquilSecondsRemaining = (int)(60.0F * time);
                            AutomationWorkerThread worker = new AutomationWorkerThread("Equilibrate", new ContinueWorkingDelegate(EquilibrateContinue), equilNeeded);
                            ((IRemoteAutomation)iRemote).KeepThread(worker.Worker);
                            worker.MaxRetries = 0;		//indefinite wait
                            worker.Start();
                        }

                        // Players go back to Idle only when no error appeared; after an error they
                        // keep showing Equilibrate. In simulation mode no countdown runs, so they
                        // return to Idle at once.
                        if (HasError == false)
                        {
                            foreach (string id in equilNeeded.Keys)
                            {
                                if (!IsThreadEnabled)
                                    return;

                                IAutomationBase player = (IAutomationBase)equilNeeded[id];
                                player.AutoFunction = AutomationFunction.Idle;
                            }
                        }
                    }
                    else
                        JournalAdd("Journal_BadEquilTime", Journal.Group.Error);
                }
                else
                    JournalAdd("Journal_EquilNotNeeded", Journal.Group.Information);
            }
            finally
            {
                if (!isBatchRunning)
                    remoteSystem2.ReleaseExclusive();
            }
		}

		/// <summary>
		/// Only errors set the message, and only while not already in error, so the first error
		/// text is kept until it is cleared. Param elements become format arguments in document
		/// order. Example: a resource text containing {0} and a single Param of 40 give that text
		/// with 40 in place of {0}.
		/// </summary>
		private void ShowAutomationError(string assyName, string msgResID, Journal.Group icon, string xml)	//For journalling automation errors
		{
			if (icon == Journal.Group.Error && CurrentFunction != AutomationFunction.Error)
			{
				XmlDocument xmlDoc = null;
				if (xml != null)
				{
					xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(xml);
				}

				object[] args = null;
				if (xmlDoc != null)
				{
					XmlNodeList paramNodes = xmlDoc.DocumentElement.SelectNodes("//Params/Param");
					if (paramNodes.Count > 0)
					{
						int i = 0;
						args = new object[paramNodes.Count];
						foreach (XmlNode paramNode in paramNodes)
							args[i++] = paramNode.InnerText;
					}
				}
				errorMessage = GetResourceString(assyName, msgResID);
				if (args != null)
					errorMessage = String.Format(errorMessage, args);
			}
		}

		public void JournalAlarm(string instrument, string msg)
        {
            if (!this.isAMTSupported)
                return;

            journal.JournalAlarm(instrument, msg);
		}

		public void JournalRaw(string msg)
        {
            if (!this.isAMTSupported)
                return;

            journal.JournalRaw(msg);
		}

		public void JournalAdd(string msgResID)
        {
            if (!this.isAMTSupported)
                return;

            journal.JournalAdd(msgResID);
		}

		public void JournalAdd(string msgResID, Journal.Group icon)
        {
            if (!this.isAMTSupported)
                return;

            journal.JournalAdd(msgResID, icon, null);
		}

		public void JournalAdd(string msgResID, Journal.Group icon, string xml)
		{
            if (!this.isAMTSupported)
                return;

            if (xml != null)
			{
				// GetCallingAssembly yields the assembly whose code called this overload, so the
				// message id is resolved from that caller's resources.
				Assembly assy = Assembly.GetCallingAssembly();
				ShowAutomationError(assy.FullName, msgResID, icon, xml);
			}
			
			journal.JournalAdd(msgResID, icon, xml);
		}

		public void JournalAdd(IRemoteAMT iremoteAMT, string msgResID, Journal.Group icon, string xml)
		{
            if (!this.isAMTSupported)
                return;

            if (xml != null)
			{
				// Resolves the message from the assembly that defines the instrument's type.
				Assembly assy = iremoteAMT.GetType().Assembly;
				ShowAutomationError(assy.FullName, msgResID, icon, xml);
			}

			journal.JournalAdd(iremoteAMT, msgResID, icon, xml);
		}

		/// <summary>
		/// Before collecting, clears the Name and Enabled fields of every column and solvent entry.
		/// The loops set properties on the elements, so these are reference types and the changes
		/// reach the players' own entries. Each player with parameters then reports its required
		/// resources into these arrays. Returns the players that need equilibration, or every
		/// non-null player when forced.
		/// </summary>
		public Hashtable EquilNeeded(bool force)
		{
            if (!this.isAMTSupported)
                return new Hashtable();

            AMTMethod method = collatedMethod;
			
			Hashtable instrumentsList = new Hashtable();

			ArrayList stringList = new ArrayList();

			if (Columns != null)
			{
				foreach (AutomationColumn column in Columns)
				{
					column.Name = null;
					column.Enabled = false;
				}
			}

			if (Solvents != null)
			{
				foreach (AutomationSolvent solvent in Solvents)
				{
					solvent.Name = null;
					solvent.Enabled = false;
				}
			}

			AutomationColumn[] columns = Columns;
            AutomationSolvent[] solvents = Solvents;

			foreach (string id in players.Keys)
			{
				IAutomationBase player = (IAutomationBase)players[id];
				SetupMethodParameters smParams = method.MethodParams(id);
				if (player != null && (force || (smParams != null && player.EquilNeeded(smParams.MethodXML))))
					instrumentsList[id] = player;
				
				if (player != null && smParams != null)
					player.GetRequiredResources(smParams.MethodXML, ref columns, ref solvents);
			}

			return instrumentsList;
		}

		/// <summary>
		/// Players without parameters are skipped. Any failing player makes the result false, but
		/// every player is still asked.
		/// </summary>
		public bool ValidateMethod()
		{
			if (!this.isAMTSupported)
				return false;

			AMTMethod method = collatedMethod;
			bool valid = true;
			foreach (string id in players.Keys)
			{
				IAutomationBase player = players[id] as IAutomationBase;
				SetupMethodParameters smParams = method.MethodParams(id);
				if (player != null && smParams != null && !player.ValidateMethod(smParams.MethodXML))
					valid = false;
			}

			return valid;
		}

		/// <summary>
		/// from and to take the first index other than -1 reported by any matching player. Example:
		/// players reporting (-1, 2) and then (0, 3) give from 0 and to 2. With force every player
		/// matches, but the check is short-circuited, so both stay -1.
		/// </summary>
		public Hashtable CSVChangeNeeded(bool force, out int from, out int to)
		{
			from = to = -1;

			if (!this.isAMTSupported)
				return new Hashtable();

			AMTMethod method = collatedMethod;
			Hashtable instrumentsList = new Hashtable();
			foreach (string id in players.Keys)
			{
				IAutomationBase player = players[id] as IAutomationBase;
				SetupMethodParameters smParams = method.MethodParams(id);
				int fromIndex = -1;
				int toIndex = -1;
				if (player != null && (force || (smParams != null && player.CSVChangeNeeded(smParams.MethodXML, out fromIndex, out toIndex))))
				{
					instrumentsList[id] = player;
					if (from==-1 && fromIndex!=-1) from = fromIndex;
					if (to==-1 && toIndex!=-1) to = toIndex;
				}
			}

			return instrumentsList;
		}

		/// <summary>
		/// Enabled needs the stored flag, a license and system support together; the setter changes
		/// only the in-memory flag.
		/// </summary>
		public bool Enabled
		{
			get {
                if (!this.isAMTSupported)
                    return false;

                return enabled && licensed && Globals.SystemSupportsAMT(iRemote);
            }
			set {
				enabled = value;
			}
		}

		public string LicenseKey
		{
			get {
				return AutomationSettings.LicenseKey;
			}
			set {
				AutomationSettings.LicenseKey=value;
			}
		}

		public bool Licensed
		{
			get {
				return licensed;
			}
			set {
				licensed = value;
			}
		}

		public bool SimulationMode
		{
			get {
				return simulationMode;
			}
			set {
				simulationMode = value;
			}
		}

		public void OpenPlayerList()
		{
            if (!this.isAMTSupported)
                return;

            // Starts a new registration; ClosePlayerList must follow the AddPlayer calls.
            players.Clear();
		}

		/// <summary>
		/// Rejects an instrument whose Name is already registered and returns false; players are
		/// keyed by that Name.
		/// </summary>
		public bool AddPlayer(IAutomationBase player)
		{
			if (!this.isAMTSupported)
				return false;

			IInstrumentBase iinstr = player as IInstrumentBase;
			if (iinstr != null)
			{
				foreach (string name in players.Keys)
					if (name == iinstr.Name)
						return false;
			}

			players.Add(iinstr.Name, player);
			return true;
		}

		/// <summary>
		/// Creates a fresh collated method for the current players and subscribes to its SetupReady
		/// event. It then restores column and solvent presence from the settings, which needs the
		/// players' Columns and Solvents.
		/// </summary>
		public void ClosePlayerList()
		{
            if (!this.isAMTSupported)
                return;

            collatedMethod = new AMTMethod(players);
			collatedMethod.SetupReady += new AMTMethod.SetupReadyEventHandler(method_SetupReady);
			RestoreColumnSelections();
			RestoreSolventSelections();
		}

		/// <summary>
		/// Runs when the collated method is complete. Under the lock, it discards queued work and
		/// moves to Ready; a method that fails validation disables the thread and queues nothing.
		/// Otherwise it journals the method summary and whether storing and washing apply. It then
		/// queues either a Startup item followed by a startup-source Setup (when the timer is
		/// enabled, armed and the idle criterion is met) or a single idle-source Setup.
		/// </summary>
		private void method_SetupReady(object sender, EventArgs e)
		{
			AutomationLock al = new AutomationLock("SetupReady"); 
			using (al)
			{
				if (!al.IsLocked)
					return;
				
				workList.Clear();
				MethodState = AMTMethod.MethodState.Ready;
				if (!ValidateMethod())
				{
					ThreadEnabled = false;
					return;
				}

				ArrayList strList = new ArrayList();
				foreach (IAutomationBase player in players.Values)
				{
					IInstrumentBase2 playerChild = player as IInstrumentBase2;
					player.AppendMethodInfo(strList, null, collatedMethod.MethodParams(playerChild.Name).MethodXML);
				}
				JournalAdd("Journal_PreTransition", Journal.Group.Success, Journal.Detail(null, (string[])strList.ToArray(typeof(string))));

				int fromColumnIndex;
				int toColumnIndex;
				csvChangeNeeded = CSVChangeNeeded(false, out fromColumnIndex, out toColumnIndex);

				if (csvChangeNeeded.Keys.Count > 0)
				{
					if (GetFunctionEnabled(AutomationFunction.StoreColumn))
					{
						// The index being left decides the store message; the index being entered
						// decides the wash message.
						string methodXML = this.GetStoreColumnMethodXML(fromColumnIndex);
						if (methodXML == null)
							JournalAdd("Journal_StoreNotNeeded", Journal.Group.Information);
					}
					else
						JournalAdd("Journal_StoreNotEnabled", Journal.Group.Information);

                    if (GetFunctionEnabled(AutomationFunction.WashColumn))
					{
						string methodXML = this.GetWashColumnMethodXML(toColumnIndex);
						if (methodXML == null)
							JournalAdd("Journal_WashNotNeeded", Journal.Group.Information);
					}
					else
						JournalAdd("Journal_WashNotEnabled", Journal.Group.Information);
				}
				else {
					JournalAdd("Journal_NoCSVChangeNeeded", Journal.Group.Information);
				}

				if (StartupTimer.Enabled && startupTimer.Armed && BatchStartCriterionMet)
				{
					workList.Add(new AMTWorkItem(AMTWorkItem.WorkType.Startup, null));

                    workList.Add(new AMTWorkItem(AMTWorkItem.WorkType.Setup, collatedMethod, AMTWorkItem.WorkSource.Startup));
				}
				else
					workList.Add(new AMTWorkItem(AMTWorkItem.WorkType.Setup, collatedMethod, AMTWorkItem.WorkSource.Idle));
			}
		}

		public void CollateMethod(string instrumentId, SetupMethodParameters setupParams)
        {
            if (!this.isAMTSupported)
                return;

            collatedMethod.Add(instrumentId, setupParams);
		}

		public int StoreColumns(bool doWait)
		{
			return StoreColumns(doWait, false);
		}

		/// <summary>
		/// Runs StoreColumnsProc on a new thread. The xml argument is only a marker, non-null when
		/// a shutdown should follow. With doWait the call blocks until all columns are stored. The
		/// return value is 0 in every case.
		/// </summary>
		public int StoreColumns(bool doWait, bool doShutdown)
		{
            if (!this.isAMTSupported)
                return 0;

            if (!doWait)
				JournalAdd("Journal_ManualStoreColumns", Journal.Group.Success);

			Thread doit = new Thread(new ParameterizedThreadStart(StoreColumnsProc));
			doit.CurrentUICulture = new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);
			doit.Name = "StoreColumns";
			((IRemoteAutomation)iRemote).KeepThread(doit);
			doit.Start(doShutdown ? "<DoShutdown/>" : null);

			if (doWait)
				doit.Join();

			return 0;
		}

		/// <summary>
		/// For every slot not yet stored, it reduces flow, moves to slot i+1, runs Run_StoreColumn
		/// on its own thread and joins it, counting each store. Disabling the thread returns early
		/// without the final shutdown. The finally block clears the store-all flag.
		/// </summary>
		private void StoreColumnsProc(object xml)
        {
            if (!this.isAMTSupported)
                return;

            if (Columns == null)
				return;

			isStoreAllColumnsRunning = true;
			try
			{
				bool doShutdown = (xml != null);
				string shutdownXml = (string)xml;
				countStored = 0;
				bool iswashingColumn = false;
				for (int i = 0; i < Columns.Length; i++)
				{
					if (!GetColumnStored(i))
					{
						iswashingColumn = !IsThreadEnabled;
						if (iswashingColumn)
							return;

						ReduceFlow();
						ColumnPosition = i + 1;

						iswashingColumn = !IsThreadEnabled;
						if (iswashingColumn)
							return;

						// Each store item is built for the slot just selected, so
						// GetStoreColumnMethod reads the new position.
						AMTWorkItem work = new AMTWorkItem(AMTWorkItem.WorkType.StoreColumn, GetStoreColumnMethod(), AMTWorkItem.WorkSource.StoreAll, true, true);
						Thread washCol = new Thread(new ParameterizedThreadStart(Run_StoreColumn));
						washCol.CurrentUICulture = new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);
						washCol.Name = String.Format("StoreColumn {0}", i + 1);
						((IRemoteAutomation)iRemote).KeepThread(washCol);
						washCol.Start(work);

						washCol.Join();
						countStored++;
					}
				}

				if (doShutdown)
					Shutdown(true);
			}
			finally
			{
				isStoreAllColumnsRunning = false;
				string instName = ((IInstrumentBase2)ColumnManager).Name;
				SetControlPanelMessage(instName, null);
			}
		}

		public bool GetFunctionEnabled(AutomationFunction f)	//Needs improvement using an array now that for functions
		{													//we just go from 2 to 5 we could use an array.
			return GetFunctionEnabled(f.ToString("g"));
		}

		/// <summary>
		/// A name that was never stored yields a null unbox; its exception is swallowed, giving
		/// false.
		/// </summary>
		public bool GetFunctionEnabled(String funcName)
        {
            if (!this.isAMTSupported)
                return false;

            try
            {
                return (bool)functionEnabled[funcName];
            }
            catch (Exception)
            {
            }
			
			return false;
		}

		/// <summary>
		/// Updates the flag and persists it; exceptions are swallowed.
		/// </summary>
		public void SetFunctionEnabled(string funcName, bool enable)
		{
            if (!this.isAMTSupported)
                return;

            try
            {
                functionEnabled[funcName] = enable;
                StoreFunctionEnable(funcName);
            }
            catch (Exception)
            {
            }
		}

		/// <summary>
		/// Concatenates every player's solvents into a new array, keeping at most 30 entries and
		/// dropping the rest. Returns null when there are none. Example: players with 4 and 3
		/// entries give 7.
		/// </summary>
		public AutomationSolvent[] Solvents
		{
			get {
                if (!this.isAMTSupported)
                    return null;

                AutomationSolvent[] solvents = new AutomationSolvent[30];
				int count = 0;
				
				foreach (object o in players.Values)
				{
					IAutomationBase a = (IAutomationBase)o;
					if (a.Solvents != null)
					{
						foreach (AutomationSolvent s in a.Solvents)
						{
							if (count < solvents.Length)
								solvents[count++] = s;
						}
					}
				}

				if(count == 0)
					return null;

				AutomationSolvent[] resultSolvents = new AutomationSolvent[count];
				for(int i=0; i<count; i++)
					resultSolvents[i]=solvents[i];

				return resultSolvents;
			}
		}

		/// <summary>
		/// index is 0-based and is passed to the column manager; nothing happens without one.
		/// </summary>
		public void SetColumnStored(int index, bool sw)
		{
            if (!this.isAMTSupported)
                return;

            IAutomationBase cm = ColumnManager;
			if (cm != null)
				cm.SetColumnStored(index, sw);
		}

		public void SetColumnPresent(int index, bool sw)
		{
            if (!this.isAMTSupported)
                return;

            IAutomationBase cm = ColumnManager;
			if (cm != null)
				cm.SetColumnPresent(index, sw);
		}

		/// <summary>
		/// Goes to the first player found with more than one solvent entry; with none, nothing
		/// happens.
		/// </summary>
		public void SetSolventPresent(int index, int sel, bool sw)
		{
            if (!this.isAMTSupported)
                return;

            IAutomationBase soft = null;
            foreach (IAutomationBase player in players.Values)
			{
				if (player.Solvents != null && player.Solvents.Length>1)
				{
					if (soft==null)
						soft = player;
				}
			}
			if (soft!=null)
				soft.SetSolventPresent(index, sel, sw);
		}

		/// <summary>
		/// False when there are no columns or index is outside 0 to Length-1.
		/// </summary>
		public bool GetColumnStored(int index)
        {
            if (!this.isAMTSupported)
                return false;

            if (Columns != null && index >= 0 && index < Columns.Length)
				return Columns[index].Stored;
			else
				return false;
		}

		public bool GetColumnPresent(int index)
        {
            if (!this.isAMTSupported)
                return false;

            if (Columns != null && index >= 0 && index < Columns.Length)
				return Columns[index].Present;
			else
				return false;
		}

		public bool GetSolventPresent(int index, int sel)
        {
            if (!this.isAMTSupported)
                return false;

            // Both the solvent index and the selection must be in range; otherwise the result is
            // false.
            if (index >=0 && index < Solvents.Length)
				if (sel >= 0 && sel < Solvents[index].Selections)
					return Solvents[index].Present(sel);
			
			return false;
		}

        /// <summary>
        /// "__Current__" is resolved to the Talrelor catalog id for the slot's eCord part number;
        /// null if there is none.
        /// </summary>
        public string GetColumnId(int index)
        {
            // Other values are returned exactly as stored, which is null for a missing setting.
            // Unlike GetColumn, this does not reload the catalog.
            if (!this.isAMTSupported)
                return String.Empty;

            string columnId = AutomationSettings.LoadSystemSetting("Columns", "Column" + (index + 1).ToString());
            if (columnId == "__Current__")
            {
                columnId = null;
                IRemoteAutomation remoteAutomation = (iRemote as IRemoteAutomation);
                string statusXml = remoteAutomation.StatusXml;
                if (!String.IsNullOrEmpty(statusXml))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(statusXml);

                    string xpath = String.Format("//Modules/Module/eCord{0}/PartNumber", index + 1);
                    XmlNode partNumberNode = xmlDoc.DocumentElement.SelectSingleNode(xpath);
                    if (partNumberNode != null)
                    {
                        string partNo = partNumberNode.InnerText;

                        List<ColumnType> columnList = cat.GetColumnsByPartNumber(partNo);
						if(columnList != null && columnList.Count > 0)
						{
                            foreach(ColumnType c in columnList)
                            {
                                if (c.Vendor == "Talrelor")
                                {
                                    columnId = c.ID;
                                    break;
                                }
                            }
						}
                    }
                }
            }

            return columnId;
        }

		/// <summary>
		/// Returns the columns of the first player with more than one column, and journals an error
		/// each time another such player is found.
		/// </summary>
		public AutomationColumn[] Columns
		{
			get {
                if (!this.isAMTSupported)
                    return null;

                IAutomationBase column = null;
				foreach (object o in players.Values)
				{
					IAutomationBase a = (IAutomationBase)o;
					if (a.Columns != null && a.Columns.Length>1)
					{
						if (column == null)
							column = a;
						else
							JournalAdd("Journal_ErrorMultipleCM");
					}
				}

				if (column==null)
					return null;
				else
					return column.Columns;
			}
		}

		public void OnStopMethod(string id)
        {
            if (!this.isAMTSupported)
                return;

            // Asks the named player to go idle; unknown ids are ignored.
            IAutomationBase player = players[id] as IAutomationBase;
			if (player != null)
				player.GoIdle();
		}

		private AMTMethod.MethodState MethodState
		{
			get
			{
				return (methodState);
			}

			set
			{
				methodState = value;
			}
		}
		
		/// <summary>
		/// Handles manual or procedure requests and is ignored without an IPumpBase3 player. A
		/// Shutdown element marks a shutdown procedure; otherwise Instruments/Settings elements
		/// mark a system startup whose per-instrument settings become a method. Function names then
		/// select store, store-all, wash, equilibrate and the startup flags. Items are queued in
		/// the order store, wash, startup setup, equilibrate, and then the state goes to Start.
		/// </summary>
		public void RunFunctions(string xml)
		{
            if (!this.isAMTSupported)
                return;

            IAutomationBase pump = ThePump;

            XmlDocument functionDoc = new XmlDocument();
			functionDoc.LoadXml(xml);

			XmlNodeList functionNodes = functionDoc.DocumentElement.SelectNodes("//Function");
			if (pump != null && functionNodes != null)
			{
				// Pending work is discarded before the new items are queued.
				ClearMethodState();

				AMTMethod instrumentMethod = new AMTMethod(players);

				XmlNode shutdownNode = functionDoc.DocumentElement.SelectSingleNode("//Shutdown");
				XmlNodeList instrumentSettingsNodes = functionDoc.DocumentElement.SelectNodes("//Instruments/Settings");

				bool isProcedureExecuting = (shutdownNode != null);
				bool isSystemStartupExecuting = (!isProcedureExecuting && instrumentSettingsNodes != null && instrumentSettingsNodes.Count > 0);

				if (isSystemStartupExecuting)
				{
					ArrayList detailStrings = new ArrayList();
					foreach (XmlNode instrManXML in instrumentSettingsNodes)
					{
						foreach (IInstrumentBase instr in iRemote.RemoteInterfaces)
						{
							string id = instr.Name;
							// Settings are matched to instruments by the same name mapping that
							// RunStartup and RunShutdown use. A Settings element without a name
							// attribute throws.
							if (instrManXML.Attributes["name"].InnerText == AcquitySettings.ElementName(id))
							{
								GetStartupDetail(id, instrManXML.OuterXml, detailStrings);
								IAutomationBase player = players[id] as IAutomationBase;
								if (player != null)
								{
									SetupMethodParameters smParams = new SetupMethodParameters(player, instrManXML.InnerXml);
									instrumentMethod.Add(id, smParams);
								}
							}
						}
					}

					foreach (IInstrumentBase instr in iRemote.RemoteInterfaces)
					{
						SetupMethodParameters smParams = instrumentMethod.MethodParams(instr.Name);
						if (smParams != null)
							GetMethodDetail(instr.Name, smParams.MethodXML, detailStrings);
					}
				}

				bool doWash = false;
				bool recover = false;
				bool doEquil = false;
				bool doFlushSSV = false;
				bool doStartupWash = false;
				bool doStartupEquil = false;
				bool shutdownStoreAll = false;
				AMTMethod method = null;
				AMTMethod storeMethod = null;
				foreach (XmlNode functionNode in functionNodes)
				{
					// Every Function needs a name attribute; one without it throws.
					string name = functionNode.Attributes["name"].InnerText;
					if (name == "StartupWash")
					{
						doStartupWash = true;
					}
					else if (name == "StartupEquil")
					{
						doStartupEquil = true;
					}
                    else if (name == "ShutdownStoreAll")
                    {
                        shutdownStoreAll = true;
                    }
					else if (name == AutomationFunction.WashColumn.ToString("g"))
					{
						// Wash and store both work on the current slot, converted to a 0-based
						// index. A function is ignored when the column has no XML for it. Example:
						// at position 2, a StoreColumn and a WashColumn function queue a store and
						// a wash for slot index 1.
						string methodXML = GetWashColumnMethodXML(ColumnPosition - 1);
						if (methodXML != null)
						{
							if (!isSystemStartupExecuting)
								JournalAdd("Journal_ManualWashColumn", Journal.Group.Success);
							doWash = true;
							doFlushSSV = true;
							method = new AMTMethod(players);
							SetupMethodParameters smParams = new SetupMethodParameters(pump, methodXML);
							method.Add(((IInstrumentBase)pump).Name, smParams);
						}
					}
					else if (name == "ShutdownStoreCurrent" || name == AutomationFunction.StoreColumn.ToString("g"))
					{
						string methodXML = GetStoreColumnMethodXML(ColumnPosition - 1);
						if (methodXML != null)
						{
							if (!isSystemStartupExecuting && !isProcedureExecuting)
								JournalAdd("Journal_ManualStoreColumn", Journal.Group.Success);
							recover = true;
							doFlushSSV = true;
							storeMethod = new AMTMethod(players);
							SetupMethodParameters smParams = new SetupMethodParameters(pump, methodXML);
							storeMethod.Add(((IInstrumentBase)pump).Name, smParams);
						}
					}
					else if (name == AutomationFunction.Equilibrate.ToString("g"))
					{
						doEquil = true;
					}
				}

				AMTWorkItem.WorkSource source = AMTWorkItem.WorkSource.Manual;
				if (isProcedureExecuting)
					source = AMTWorkItem.WorkSource.Shutdown;
				else if (isSystemStartupExecuting)
					source = AMTWorkItem.WorkSource.Startup;

				if (recover)
				{
					AMTWorkItem work = new AMTWorkItem(AMTWorkItem.WorkType.StoreColumn, storeMethod, source, true, doFlushSSV);
					if (isProcedureExecuting)
						work.xml=xml;
					workList.Add(work);
				}
                else if (shutdownStoreAll)
                {
                    // Store-all runs synchronously here and blocks until all columns are stored;
                    // it is skipped when a store-current was queued.
                    this.ShutdownStoreAll(xml);
                }					
				
				if (doWash)
				{
					AMTWorkItem work = new AMTWorkItem(AMTWorkItem.WorkType.WashColumn, method, source, true, doFlushSSV);
					workList.Add(work);
				}

				if (!instrumentMethod.IsEmpty)
				{
					AMTWorkItem work = new AMTWorkItem(AMTWorkItem.WorkType.Setup, instrumentMethod, AMTWorkItem.WorkSource.Startup);
					// Builds a Startup element whose ManualStartupEquil and ManualStartupWash
					// children hold true or false; DoSetupMethod reads them through GetBool.
					string msg = "<Startup>";
					msg += string.Format("<ManualStartupEquil>{0}</ManualStartupEquil>", (doStartupEquil ? "true" : "false"));
					msg += string.Format("<ManualStartupWash>{0}</ManualStartupWash>", (doStartupWash ? "true" : "false"));
					msg += "</Startup>";
					work.xml=msg;
					workList.Add(work);

					if (doEquil)
						workList.Add(new AMTWorkItem(AMTWorkItem.WorkType.Equilibrate, instrumentMethod, AMTWorkItem.WorkSource.Startup));
				}

				MethodState = AMTMethod.MethodState.Start;
			}
		}

        /// <summary>
        /// First IPumpBase3 player, or null.
        /// </summary>
        private IAutomationBase ThePump
        {
            get
            {
                IAutomationBase pump = null;

                foreach (string id in players.Keys)
                {
                    IAutomationBase player = (IAutomationBase)players[id];

                    if (player is IPumpBase3)
                    {
                        pump = player;
                        break;
                    }
                }

                return pump;
            }
        }

		/// <summary>
		/// Accepted only while idle and under the lock. Store, wash and equilibrate map to their
		/// own work types, and Setup and Prime map to Setup. The item runs the given xml for that
		/// player alone, with the given force. An unknown player returns the state to Idle.
		/// </summary>
		public void OnRunFunction(string id, AutomationFunction f, bool force, string xml)
		{
            if (!this.isAMTSupported)
                return;

            AutomationLock al = new AutomationLock("OnRunFunction");
            using (al)
            {
                if (!al.IsLocked)
                    return;

                if (methodState == AMTMethod.MethodState.Idle)
                {
                    MethodState = AMTMethod.MethodState.Start;

                    IAutomationBase player = players[id] as IAutomationBase;
                    if (player != null)
                    {
                        AMTWorkItem.WorkType type;
                        switch (f)
                        {
                            case AutomationFunction.StoreColumn:
                                type = AMTWorkItem.WorkType.StoreColumn;
                                break;

                            case AutomationFunction.WashColumn:
                                type = AMTWorkItem.WorkType.WashColumn;
                                break;

                            case AutomationFunction.Equilibrate:
                                type = AMTWorkItem.WorkType.Equilibrate;
                                break;

                            case AutomationFunction.Setup:
                            case AutomationFunction.Prime:
                                type = AMTWorkItem.WorkType.Setup;
                                break;

                            default:
                                return;
                        }

                        AMTMethod method = new AMTMethod(players);
                        SetupMethodParameters smParams = new SetupMethodParameters(player, xml);
                        method.Add(((IInstrumentBase)player).Name, smParams);
                        // Manual items carry the caller's force flag and request no solvent-valve
                        // flush.
                        AMTWorkItem work = new AMTWorkItem(type, method, AMTWorkItem.WorkSource.Manual, force, false);
                        workList.Clear();		//Discard any pending work until we get control over remote non-exclusive/exclusive control.
                        workList.Add(work);
                    }
                    else
                    {
                        MethodState = AMTMethod.MethodState.Idle;
                    }
                }
            }
		}

		/// <summary>
		/// Journals the received method together with its Comment text, adds it to the collated
		/// method and appends its Settings to the pending settings.
		/// </summary>
		public void OnSetupMethod(string id, string methodXML, bool bApplyInitialConditions, bool bDoNotRunEVents, string xmlMethodParameters)
		{
            if (!this.isAMTSupported)
                return;

            string comment = null;
			XmlDocument methodDoc = new XmlDocument();
			methodDoc.LoadXml(methodXML);
			XmlNode commentNode = methodDoc.DocumentElement.SelectSingleNode("//Comment");
			if (commentNode!=null) comment =  commentNode.InnerText;
			ArrayList detailStrings = new ArrayList();
			
			if (!String.IsNullOrEmpty(comment))
				detailStrings.Add(String.Format(Resources.GetString("MethodComment"), comment));
			this.GetMethodDetail(id, methodXML, detailStrings);

			JournalAdd("Journal_ReceivedMethod", Journal.Group.Debug, Journal.Detail(new string[] { id }, (string[])detailStrings.ToArray(typeof(string))));

			IAutomationBase player = players[id] as IAutomationBase;
			SetupMethodParameters smParams
				= new SetupMethodParameters(player, methodXML,
				                            bApplyInitialConditions, bDoNotRunEVents, xmlMethodParameters);

			CollateMethod(id, smParams);
			// Example: settings A and then B give "A; B".
			if (pendingSettings.Length > 0)
				pendingSettings += "; ";
			pendingSettings += smParams.Settings;
		}

		/// <summary>
		/// Continues while the thread is enabled, the pump is busy and no error exists.
		/// </summary>
		public bool ChangeFlowContinue(object o)	//Worker thread
		{
            if (!this.isAMTSupported)
                return false;

			IInstrumentBase pump = Pump as IInstrumentBase;
			return IsThreadEnabled && !pump.IsIdle && !HasError;
		}

		public bool ChangeTemperatureContinue(object o)	//Worker thread
		{
            if (!this.isAMTSupported)
                return false;

			IInstrumentBase cm = ColumnManager as IInstrumentBase;
			return IsThreadEnabled && !cm.IsIdle && !HasError;
		}

		public void ChangeFlow(IFlowParameters flow)	//Should no longer be called
		{
		}

		/// <summary>
		/// A positive temperature setting goes first to the column manager, which is given up to 30
		/// × 60 = 1800 polls at 1 s, 30 minutes, to settle. Then the pump flow changes. While the
		/// pump is not idle, the state is set to Reset, a worker waits on ChangeFlowContinue, and
		/// the previous state is restored.
		/// </summary>
		public void ChangeFlow(IFlowParameters2 flow)
		{
            if (!this.isAMTSupported)
                return;

			if (flow.TemperatureSetting > 0.0F && ColumnManager != null)
			{
				ColumnManager.ChangeFlow(flow);
				AutomationWorkerThread worker = new AutomationWorkerThread("ChangeTemperature", new ContinueWorkingDelegate(ChangeTemperatureContinue));
				((IRemoteAutomation)iRemote).KeepThread(worker.Worker);
				worker.MaxRetries = 30*60;
				worker.SleepMsec = 1000;
				worker.Start();
				if (worker.TimedOut)
					JournalAdd("Journal_ChangeTemperatureFailed", Journal.Group.Error);
			}
			Pump.ChangeFlow(flow);
			IInstrumentBase instr = Pump as IInstrumentBase;

			while (!instr.IsIdle)
			{
				AMTMethod.MethodState remoteState = methodState;

				MethodState = AMTMethod.MethodState.Reset;

				//To prevent the thread to continue with the new method in the work list, we set the MethodState
				//temporarily to reset.
				AutomationWorkerThread worker = new AutomationWorkerThread("ChangeFlow", new ContinueWorkingDelegate(ChangeFlowContinue));
				((IRemoteAutomation)iRemote).KeepThread(worker.Worker);
				worker.Start();
				if (worker.TimedOut)
					JournalAdd("Journal_ChangeFlowFailed", Journal.Group.Error);
				MethodState = remoteState;	//now we restore the remote method state so that the thread picks up
											//the next method to execute.
			}
		}

		private void GetMethodDetail(string id, string methodXML, ArrayList stringList)
		{
            IAutomationBase player = players[id] as IAutomationBase;
			if (player != null)
				player.AppendMethodInfo(stringList, methodXML, null);
		}

		private void GetStartupDetail(string id, string startupXML, ArrayList stringList)
		{
            IAutomationBase player = players[id] as IAutomationBase;
			if (player != null)
				player.AppendMethodInfo(stringList, startupXML, null);
		}

		/// <summary>
		/// Wraps the method root in an Automation element before handing it to the player, and
		/// records its Settings in lastSettingsApplied. Example: a Pump root becomes an Automation
		/// element containing Pump.
		/// </summary>
		private void SetupMethodImmediate(string id, string methodXML, bool bApplyInitialConditions, bool bDoNotRunEvents, string xmlMethodParameters)
		{
            IAutomationBase player = players[id] as IAutomationBase;
			if (player != null)
			{
				XmlDocument methodDoc = new XmlDocument();
				methodDoc.LoadXml(methodXML);
				methodXML = "<Automation>" + methodDoc.DocumentElement.OuterXml + "</Automation>";
				player.SetupMethod(methodXML, bApplyInitialConditions, bDoNotRunEvents, xmlMethodParameters);

				SetupMethodParameters smParams
					= new SetupMethodParameters(player, methodXML,
					                            bApplyInitialConditions, bDoNotRunEvents, xmlMethodParameters);
				// Example: settings A and then B give "A; B".
				if (lastSettingsApplied.Length > 0)
					lastSettingsApplied += "; ";
				lastSettingsApplied += smParams.Settings;
			}
		}

		/// <summary>
		/// Reads Instrument_LetterN from the Solvents settings. Example: index 1 and pos 0 read
		/// X_B1 for instrument X.
		/// </summary>
		public string GetSolvent(string instrument, int index, int pos){
            string model = instrument + "_" + (char)('A' + index) + (pos + 1).ToString();
            string id = AutomationSettings.LoadSystemSetting("Solvents", model);
            return id;
		}

		public void Dispose()
		{
			// Aborts only the AutomationProc thread; the idle watcher and any worker are left
			// running.
			if (thread != null)
				thread.Abort();
		}

		public string LastSettingsApplied{
			get {
                return lastSettingsApplied;
			}
		}

		public string PendingSettings{
			get {
                return pendingSettings;
			}
		}

		public string ErrorMessage{
			get
			{
				return errorMessage;
			}

			set
			{
				errorMessage = value;
			}
		}

		/// <summary>
		/// Null when no message is stored for the id.
		/// </summary>
		public string GetControlPanelMessage(string id)
		{
            if (!this.isAMTSupported)
                return null;

            ControlPanelInfo info = ControlPanelMessages[id] as ControlPanelInfo;
			if (info != null)
				return info.Msg;

			return null;
		}

		public string GetControlPanelMessage(string id, out string xml)
		{
			xml = null;
			
			if (!this.isAMTSupported)
				return null;

			ControlPanelInfo info = ControlPanelMessages[id] as ControlPanelInfo;
			if (info != null)
			{
				xml = info.Xml;
				return info.Msg;
			}

			return null;
		}

		/// <summary>
		/// Null or empty text leaves any existing entry as it is.
		/// </summary>
		private void SetControlPanelMessage(string id, string msg)
		{
            if (!String.IsNullOrEmpty(msg))
                ControlPanelMessages[id] = new ControlPanelInfo(msg);
		}

		private void ClearControlPanelMessages()
		{
			ControlPanelMessages.Clear();
		}

		/// <summary>
		/// Minutes left. Temperature equilibration, wash and store use the largest player
		/// countdown; equilibration uses its own countdown. Example: 156 seconds give 2.6.
		/// </summary>
		public float TimeRemainingInFunction
		{
			get {
                if (!this.isAMTSupported)
                    return 0.0F;

                if (GetActivity(AutomationActivity.EquilibratingTemperature))
					return ColumnSecondsRemaining/60.0f;
				else
				{
				switch (CurrentFunction)
				{
					case AutomationFunction.Equilibrate:
						return EquilSecondsRemaining/60.0f;
						
					case AutomationFunction.WashColumn:
						return ColumnSecondsRemaining/60.0f;
						
					case AutomationFunction.StoreColumn:
						return ColumnSecondsRemaining/60.0f;
				}
				}
				
				return 0.0f;
			}
		}

		public void ResetStartupTime()
		{
            if (!this.isAMTSupported)
                return;

            startupTimer.Reset();
		}

		public void DisarmStartupTimer()
		{
            if (!this.isAMTSupported)
                return;

            startupTimer.Armed = false;
		}

        public void ResetShutdownTime()
        {
            if (!this.isAMTSupported)
                return;

            // Skipped while a shutdown runs. Otherwise it restarts the shutdown timer disarmed and
            // clears the pending countdown and the completed flag.
            if (!IsShutdownRunning)
			{
				shutdownTimer.Reset();
				startupShutdownPendingSecs = 0;
				IsShutdownCompleted = false;
                shutdownTimer.Armed = false;
			}
        }

        public void DisarmShutdownTimer()
        {
            if (!this.isAMTSupported)
                return;

            shutdownTimer.Armed = false;
        }

		/// <summary>
		/// True when the startup timer's elapsed idle minutes exceed the configured time. Example:
		/// with 30 minutes configured and 45 elapsed, the result is true.
		/// </summary>
		public bool BatchStartCriterionMet
		{
			get
            {
                if (!this.isAMTSupported)
                    return false;

                return (StartupTimeMins > StartupTimer.Time.TotalMinutes);
            }
		}

		/// <summary>
		/// Stored flag, read back only through this property.
		/// </summary>
		public bool RecoverBeforeNextRun
		{
			get {
				return(doRecover);
			}

			set {
				doRecover = value;
			}
		}

		public float StartupTimeMins
        {
            get
            {
                if (!this.isAMTSupported)
                    return 0.0F;

                return startupTimer.ElapsedMins;
            }
        }

        public float ShutdownTimeMins
        {
            get
            {
                if (!this.isAMTSupported)
                    return 0.0F;

                return shutdownTimer.ElapsedMins;
            }
        }

		/// <summary>
		/// True when there is no error and either something is running, the state is not Idle or
		/// temperature equilibration is in progress. The isAuto flags used here are refreshed only
		/// by CurrentFunction and CurrentActivity.
		/// </summary>
		public bool IsActive
		{
			get {
                if (!this.isAMTSupported)
                    return false;

                return String.IsNullOrEmpty(ErrorMessage) &&
					                    ( ! (methodState == AMTMethod.MethodState.Idle &&
					                         ! IsStartupRunning &&
					                         ! IsShutdownRunning && 
					                         ! IsBatchStartRunning &&
											 ! IsBatchEndRunning &&
											 ! IsSetupRunning &&
											 ! IsWashingColumn &&
					                         ! IsStoringColumn &&
					                         ! isAutoEquilibrating &&
											 ! isAutoSettingTemp) ||
					isAutoEquilTemp);
			}
		}
		
		public bool IsWaiting
		{
			get {
                if (!this.isAMTSupported)
                    return false;

                return methodState == AMTMethod.MethodState.Reset;
			}
		}

		/// <summary>
		/// Error overrides everything; otherwise the first player with a non-idle function decides.
		/// Also refreshes the flags that IsActive, IsEquilibrating, IsWashingColumn and
		/// IsStoringColumn read.
		/// </summary>
		public AutomationFunction CurrentFunction
		{
			get {
                if (!this.isAMTSupported)
                    return AutomationFunction.Idle;

                AutomationFunction function = AutomationFunction.Idle;
				if (HasError)
					function = AutomationFunction.Error;
				else {
					foreach (string id in players.Keys)
					{
						IAutomationBase player = (IAutomationBase)players[id];
						if (player.AutoFunction != AutomationFunction.Idle)
						{
							function = player.AutoFunction;
							break;
						}
					}
				}

				isAutoEquilibrating = (function == AutomationFunction.Equilibrate);
				isAutoWashingColumn = (function == AutomationFunction.WashColumn);
				isAutoStoringColumn = (function == AutomationFunction.StoreColumn);

				return function;
			}
		}

		public AutomationFunction PendingFunction
		{
			get
			{
                return pendingFunction;
			}

			set
			{
				pendingFunction = value;
			}
		}

		/// <summary>
		/// Runs on a thread-pool timer once a second. The count may go below zero, and the getter
		/// then stops the timer.
		/// </summary>
		private void EquilTimerCallback(Object target)
		{
            if (!this.isAMTSupported)
                return;

            --equilSecondsRemaining;
		}

		/// <summary>
		/// Once the count reaches 0 or less, the getter disposes the timer and reports 0. The
		/// setter replaces any timer and starts a new one for a positive value with no initial
		/// delay, so the first decrement follows at once. Writing 0 stops the countdown.
		/// </summary>
		private int EquilSecondsRemaining
		{
			get {
                if (!this.isAMTSupported)
                    return 0;

                if (equilTimer != null && equilSecondsRemaining <= 0)
				{
					equilTimer.Dispose();
					equilTimer = null;
					equilSecondsRemaining = 0;
				}
				return equilSecondsRemaining;
			}

			set
			{
                if (!this.isAMTSupported)
                    return;

                if (equilTimer != null)
				{
                    equilTimer.Dispose();
					equilTimer = null;
				}

				equilSecondsRemaining = value;
				if (equilSecondsRemaining > 0)
					equilTimer = new Timer(new TimerCallback(EquilTimerCallback), null, 0, 1000);
			}
		}

		/// <summary>
		/// Largest SecondsRemaining among all players; 0 when there are none.
		/// </summary>
		private int ColumnSecondsRemaining
		{
			get {
                if (!this.isAMTSupported)
                    return 0;

                uint maximum = 0;
				foreach (object o in players.Values)
				{
					IAutomationBase a = (IAutomationBase)o;
					uint v = a.SecondsRemaining;
					if (v > maximum)
						maximum = v;
				}

				return (int)maximum;
			}
		}

        // Includes equilibrates that run only for 0.1 minutes to bring the temperature to setting since that's being
        // done as a part of equilibrate
		public bool SetFunctionTime(float minutes)
		{
            // Changes only a running equilibration with more than 6 seconds left. It writes the
            // field directly, so the timer keeps ticking. Example: 1.5 minutes gives 90 seconds; 0
            // ends the wait at the next poll and journals the stop.
            if (!this.isAMTSupported)
                return false;

            if ((CurrentFunction == AutomationFunction.Equilibrate) && (equilSecondsRemaining > 6 /*i.e. greater than 0.1 mins*/))
			{
				equilSecondsRemaining = (int)(60.0f*minutes);
				if (equilSecondsRemaining == 0)
					JournalAdd("Journal_EquilStopped", Journal.Group.Action, null);
				else
					JournalAdd("Journal_EquilTime", Journal.Group.Action, Journal.Detail(new string[] { minutes.ToString("F2", AcquityResources.NumericFormat) }, null));
				return true;
			}
			
			return false;
		}

		public bool IsEquilibrating
		{
			get
			{
				return isAutoEquilibrating;
			}
		}

		public bool IsWashingColumn
		{
			get
			{
				// Also true while a wash run is in progress on the worker.
				return isAutoWashingColumn || isWashColumnRunning;
			}
		}

		public bool IsStoringColumn
		{
			get
			{
                // True for a player reporting StoreColumn, a single store run or a store-all run.
                return (isAutoStoringColumn || isStoreColumnRunning) || isStoreAllColumnsRunning;
			}
		}

		public bool IsSettingTemp
		{
			get
			{
				return isAutoSettingTemp;
			}
		}

		public bool IsEquilTemp
		{
			get
			{
				return isAutoEquilTemp;
			}
		}

		/// <summary>
		/// Loads and caches one ResourceManager per assembly full name. Names with the server
		/// prefix load from the development path when that file exists, and otherwise from the bin
		/// directory; other names load by full name. The base name is the assembly's short name,
		/// parsed from the full name and prefixed as needed. Any failure yields an empty string.
		/// </summary>
		public string GetResourceString(string assyName, string msgResID)
		{
			try
			{
				ResourceManager rm = (ResourceManager)resourceAssy[assyName];
				if (rm == null && !resourceAssy.ContainsKey(assyName))
				{
					Assembly assy = null;
					try
					{
						if (assyName.StartsWith("ACQUITYServer"))
						{
							string fileName = AcquitySettings.DevelopmentAcquityServer;
							bool fileExists = System.IO.File.Exists(fileName);							//If it doesn't exists we're probably in a deployment version. Else we're in Development.
							if (!fileExists)
								fileName = String.Format("{0}\\{1}", AcquitySettings.BinDirectory, "ACQUITYServer.exe");
							assy = Assembly.LoadFrom(fileName);
						}
						else
					        assy = Assembly.Load(assyName);

					}
					catch (Exception)
					{
					}

					if (assy != null)
					{
						AssemblyName name = new AssemblyName(assyName);
						string expectedShortName = name.Name;
						// Resource base names always begin with "ElveZa.", so the short
						// name is prefixed when it lacks it.
						if(!expectedShortName.StartsWith("ElveZa."))
							expectedShortName = "ElveZa." + expectedShortName;
						rm = new ResourceManager(expectedShortName, assy);
					}
					resourceAssy[assyName] = rm;
				}
				
				if (rm == null)
					return "";

				// Sets the resource culture before each lookup, so the text comes back in that
				// culture.
				AcquityResources.SetCulture();
				return rm.GetString(msgResID);
				
			}
			catch (Exception)
			{
				return "";
			}
		}
        public IStartupEngine StartupEngine
        {
            get
            {
                // Null until the constructor has created it, and for a server without support.
                return this.startup;
            }
        }
    }
}
