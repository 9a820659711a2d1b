/*
 * Turns each real-time status XML snapshot from the automation server into updates on the console
 * form: the process diagram, function and system LEDs, alarm text, toolbar buttons, and
 * per-instrument status handed on to the flow-module forms. The same partial class holds the menu
 * handlers. Most of them open a modal dialog, fill it from stored system settings, and write the
 * values back only when the user clicks OK. Others send commands such as reset, wash, store or
 * enable/simulate straight to the automation server. State is shared through the static flags
 * validateSolvents, validateColumn and adminLogin, and through the instance fields showProcess and
 * actionsInitialized. Status updates flow only while the form is active, because activation
 * switches realtimeThread updates on and deactivation switches them off.
 */
#region Using directives

using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using Northwoods.Go;
using ElveZa.Remote;

#endregion
///<summary> ElveZa namespace.</summary>
namespace ElveZa
{
    /// <summary>
    /// Main form for the automation console.
    /// </summary>
	public partial class AMTForm : ConsoleForm
	{
		
        /// <summary>
        /// This event handler is called from the RealtimeThread.
        /// </summary>
        /// <param name="oStatusXml">The XML string with real time data from the AutomationServer.</param>
        protected void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            // Any exception during an update is only traced. The form then keeps whatever part of
            // the previous snapshot was not yet overwritten, and the next status event tries again
            // from the top.
            try
            {

                // The event argument is cast to string and parsed once here. Function, Error,
                // TimeRemaining, Led and the per-instrument status XML are all read from this one
                // object below.
                AMTStatus status = new AMTStatus(iAutomation, (string)oStatusXml);

                // Solvent, column and timer displays are refreshed on every snapshot, before the
                // process view and LEDs.
                ShowSolvents(false);
                ShowColumns(false);
                ShowTimers();

                // The process shown is the first running phase in a fixed priority order, and Idle
                // is shown when none are running. For example, if both shutdown and acquisition
                // report running, Shutdown is selected.
                if (showProcess)
                {
                    // The result of this cast is used without a null check, so the automation
                    // server here must implement IAutomationServer2.
                    IAutomationServer2 autoServer = iAutomation.AutomationServer as IAutomationServer2;
                    if (autoServer.IsShutdownRunning)
                        SelectProcess(ProcessView.Shutdown);
                    else if (autoServer.IsStartupRunning)
                        SelectProcess(ProcessView.Startup);
                    else if (autoServer.IsSetupRunning)
                        SelectProcess(ProcessView.Setup);
                    else if (autoServer.IsAcquisitionRunning)
                        SelectProcess(ProcessView.Acquisition);
                    else if (autoServer.IsBatchStartRunning)
                        SelectProcess(ProcessView.BatchStart);
                    else if (autoServer.IsBatchEndRunning)
                        SelectProcess(ProcessView.BatchEnd);
                    else
                        SelectProcess(ProcessView.Idle);
                }

                // The Function string is compared against enum member names produced by
                // ToString("g"), so it must match a name such as "WashColumn" exactly.
                string function  = status.Function;
                string error     = status.Error;
                float  remaining = status.TimeRemaining;

                // A non-empty Error outranks any function name, and an unrecognised name maps to
                // None. With None, the process state falls back to "Startup" while a system
                // startup runs, to "Shutdown" during a shutdown that is not the store-all-columns
                // thread, and otherwise to null.
                AutomationFunction currFunction;
                if (!string.IsNullOrEmpty(error))
                    currFunction = AutomationFunction.Error;
                else if (function == AutomationFunction.SolventSelectValve.ToString("g"))
                    currFunction = AutomationFunction.SolventSelectValve;
                else if (function == AutomationFunction.WashColumn.ToString("g"))
                    currFunction = AutomationFunction.WashColumn;
                else if (function == AutomationFunction.StoreColumn.ToString("g"))
                    currFunction = AutomationFunction.StoreColumn;
                else if (function == AutomationFunction.Equilibration.ToString("g"))
                    currFunction = AutomationFunction.Equilibration;
                else
                    currFunction = AutomationFunction.None;

                // Initially we use function names in the process view state
                if (currFunction != AutomationFunction.None)
                    SetProcessState(currFunction);
                else if (((IAutomationServer2)iAutomation.AutomationServer).IsSystemStartupRunning)
                    SetProcessState("Startup");
                else if (iAutomation.AutomationServer.IsShutdownRunning && !((IAutomationServer2)iAutomation.AutomationServer).IsShutdownStoreAllThreadRunning)
                    SetProcessState("Shutdown");
                else
                    SetProcessState(null);

                // Dim LED variants show the simulation bitmaps and bright ones show the enabled
                // bitmaps. A flashing LED means idle and a steady one means running. Any other
                // value, off included, falls to the disabled image.
                switch (status.Led)
                {
                    case SystemStatusControl.LEDImage.RedLed:
                        automationEnabled.Image = errorBm;
                        break;
                    case SystemStatusControl.LEDImage.GreenLedFlash:
                        automationEnabled.Image = enabledIdleBm;
                        break;
                    case SystemStatusControl.LEDImage.GreenLedFlashDim:
                        automationEnabled.Image = simIdleBm;
                        break;
                    case SystemStatusControl.LEDImage.GreenLed:
                        automationEnabled.Image = enabledRunningBm;
                        break;
                    case SystemStatusControl.LEDImage.GreenLedDim:
                        automationEnabled.Image = simRunningBm;
                        break;
                    default:
                        automationEnabled.Image = disabledBm;
                        break;
                }

                // The console counts as exclusive when the whole system or any single instrument
                // is held exclusively, and both flow-module forms then become read-only. r2 is
                // used unchecked, so iRemote must implement IRemoteSystem2.
                IRemoteSystem2 r2 = iRemote as IRemoteSystem2;
                Exclusive = r2.IsExclusive || r2.IsAnyInstrumentExclusive;
                if (pumpFlowModule != null)
                    pumpFlowModule.ReadOnly = Exclusive;

                if (cmFlowModule != null)
                    cmFlowModule.ReadOnly = Exclusive;

                ManageFlowButtons();

                // The Info button needs the pump online plus one of three things: an interactive
                // system, no pump module, or a pump remote that is not exclusive. The null test
                // comes before pumpFlowModule.iRemote, so short-circuiting keeps a missing module
                // from being dereferenced.
                toolbar.EnableButton(ConsoleToolBar.ToolButton.Info, Globals.IsPumpOnline() && (Globals.Remote.RemoteSystem.IsInteractive || pumpFlowModule == null || !pumpFlowModule.iRemote.IsExclusive));

                // The abort-shutdown window opens only while a startup or shutdown is pending. The
                // Visible test stops it being reshown on every snapshot, and Activate returns
                // focus to this form afterwards.
                if (((IAutomationServer2)iAutomation.AutomationServer).StartupShutdownPendingSecs > 0 && !this.abortShutdown.Visible)
                {
                    this.abortShutdown.Show(this.iParentForm as Form);
                    this.Activate();
                }

                // A null or empty status message clears the label instead of leaving stale text.
                if (string.IsNullOrEmpty(iAutomation.StatusMessage))
                    stateText.Text = string.Empty;
                else
                    stateText.Text = iAutomation.StatusMessage;

                // Each of the four function LEDs is passed its own function name together with the
                // single decoded current function.
                SetFunctionLED(ssvLED, ssvLabel, AutomationFunction.SolventSelectValve.ToString("g"), currFunction);
                SetFunctionLED(washColumnLED, washLabel, AutomationFunction.WashColumn.ToString("g"), currFunction);
                SetFunctionLED(storeColumnLED, storeLabel, AutomationFunction.StoreColumn.ToString("g"), currFunction);
                SetFunctionLED(equilLED, equilLabel, AutomationFunction.Equilibration.ToString("g"), currFunction);

                // Alarm text and its help control appear only in the Error case. Every other
                // snapshot clears them, so an alarm disappears as soon as the server stops
                // reporting an error.
                if (currFunction == AutomationFunction.Error)
                {
                    alarmText.Text = error;
                    alarmHelp.Visible = true;
                }
                else
                {
                    alarmText.Text = "";
                    alarmHelp.Visible = false;
                }

                // These end up referring to the flow modules of the last pump (QSM or BSM) and the
                // last column manager that reported status in this snapshot. They stay null when
                // no such instrument reported.
                IAMTFlowModule pump = null; // pump formManager
                IAMTFlowModule cm = null; // column manager formManager

                // An instrument id is treated as a type prefix, a '#', and a suffix. For
                // "ACQ-CM#1", IndexOf gives 6 and Substring(0, 6) gives "ACQ-CM". Ids without '#'
                // (-1) or starting with it (0) skip the role checks. Instruments with no status in
                // this snapshot are skipped entirely.
                foreach (FormKey key in Globals.InstrumentFormList.Keys)
                {
                    string instrId = key.Key;
                    int i = instrId.IndexOf('#');
                    string instrStatus = status.InstrumentStatusXml(instrId);
                    if (!string.IsNullOrEmpty(instrStatus))
                    {
                        // Forms that are not flow modules get no status XML, but their id is still
                        // checked for a role below.
                        IAMTFlowModule fm = Globals.InstrumentFormList[key] as IAMTFlowModule;
                        if (fm != null)
                            fm.AutomationStatusXml = instrStatus;

                        if (i > 0)
                        {
                            string name = instrId.Substring(0, i);
                            if (name == "ACQ-QSM" || name == "ACQ-BSM")
                            {
                                pump = fm;
                                // Because && binds tighter than ||, Empty is enabled when the
                                // instrument is exclusive, or when it has flow and is online. When
                                // no remote interface is found, the module's HasFlow alone
                                // decides.
                                bool enablePump = pump.HasFlow;
                                bool pumpImg = false;
                                IInstrumentBase instrument = Globals.Remote.GetRemoteInterface(instrId);
                                if (instrument != null)
                                    enablePump = instrument.IsExclusive || (pump.HasFlow || pumpImg) && instrument.IsOnLine;

                                toolbar.EnableButton(ConsoleToolBar.ToolButton.Empty, enablePump);
                                // The Info button shows image 1 while the pump has flow and image
                                // 0 otherwise.
                                toolbar.SetButtonImage(ConsoleToolBar.ToolButton.Info, pump.HasFlow ? 1 : 0);
                            }
                            else if (name == "ACQ-CM")
                            {
                                cm = fm;
                            }
                        }

                    }
                }

                // Both configuration menus are recomputed on every snapshot, so they follow
                // whichever modules reported status last time. The column manager's HasFlow
                // mirrors the pump's only when both are present.
                menuConfigColumns.Enabled = cm != null;
                menuConfigSolvents.Enabled = pump != null;
                if (pump != null && cm != null)
                    cm.HasFlow = pump.HasFlow;

                // The actions panel is built once, on the first snapshot that gets this far. The
                // SSV pair is added only with a pump, store and wash only with a column manager,
                // and equilibration always. Modules that first appear in a later snapshot do not
                // get their LEDs added, because the flag is already set.
                if (!actionsInitialized)
                {
                    if (pump != null)
                    {
                        this.ssvLED.Visible = this.ssvLabel.Visible = true;
                        actionsLayout.Controls.Add(this.ssvLED);
                        actionsLayout.Controls.Add(this.ssvLabel);
                    }
                    if (cm != null)
                    {
                        this.storeColumnLED.Visible = this.storeLabel.Visible = true;
                        actionsLayout.Controls.Add(this.storeColumnLED);
                        actionsLayout.Controls.Add(this.storeLabel);

                        this.washColumnLED.Visible = this.washLabel.Visible = true;
                        actionsLayout.Controls.Add(this.washColumnLED);
                        actionsLayout.Controls.Add(this.washLabel);
                    }

                    this.equilLED.Visible = this.equilLabel.Visible = true;
                    actionsLayout.Controls.Add(this.equilLED);
                    actionsLayout.Controls.Add(this.equilLabel);

                    actionsInitialized = true;
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so the realtime thread keeps delivering
                // later snapshots.
                TraceLog.WriteException(e);
            }
		}


		/// <summary>
		/// Real-time updates run only while this form is the active one.
		/// </summary>
		private void AMTForm_Activated(object sender, System.EventArgs e)
		{
			realtimeThread.EnableUpdates = true;
		}

		private void AMTForm_Deactivate(object sender, System.EventArgs e)
		{
			// Updates stop before ReleaseAndReset, so no status event repaints the form while it
			// is being reset. The F1 help target is then returned to its default.
			realtimeThread.EnableUpdates = false;
			ReleaseAndReset();
			F1HelpFilter.SetDefaultHelpID();
		}

        /// <summary>
        /// Opens the add-log-entry dialog modally. It is static, so it needs no form instance.
        /// </summary>
        public static void addLogMenu_Click(object sender, System.EventArgs e)
        {
            AddLogEntry addLog = new AddLogEntry();
            addLog.ShowDialog();
        }

        /// <summary>
        /// This event handler is called when the user toggles the process view button.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The event data.</param>
        void OnShowProcess(object sender, ToolButtonEventArgs e)
        {
            // The toggle goes through the property rather than the field, so switching off also
            // swaps the diagram back to the system document.
            this.ShowProcess = !ShowProcess;
        }


        /// <summary>
        /// Adds the toolbar to the given form.
        /// </summary>
        /// <param name="f">The form being set up with the toolbar.</param>
        /// <returns>The configured tool bar.</returns>
        internal static ConsoleToolBar AddToolbar(Form f)
        {
            // Only AMTForm and AMTLogForm get a toolbar. Any other form gets null back and nothing
            // is added to it.
            ConsoleToolBar toolBar = null;

            if (f is AMTForm)
            {
                // Main AMT window
                toolBar = new ConsoleToolBar(f.Size, new ConsoleToolBar.ToolButton[]
                {
                    ConsoleToolBar.ToolButton.Info,
                    ConsoleToolBar.ToolButton.Empty,
                    ConsoleToolBar.ToolButton.Help,
                    ConsoleToolBar.ToolButton.ProcessView,
                    ConsoleToolBar.ToolButton.Back
                });

                Bitmap imageProcess = null;
                // The process button image comes from an embedded resource in the named assembly.
                // If that assembly does not load, the image stays null and null is passed to
                // SetButtonImage.
                Assembly assembly = AcquitySettings.LoadWithPartialName("ElveZa.AutoMethodTransition");
                if (assembly != null)
                {
                    Stream stream = assembly.GetManifestResourceStream("ElveZa.Images.ProcessButton.gif");
                    imageProcess = new Bitmap(stream);
                }
                // The tag "process" links the ProcessView button to the image registered under the
                // same key on the next line.
                toolBar.SetButtonTag(ConsoleToolBar.ToolButton.ProcessView, "process");
                toolBar.SetButtonImage("process", imageProcess);
                // The delegate is bound to this particular form instance, so the button toggles
                // the process view of the form that owns the toolbar.
                toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.ProcessView, new ConsoleToolBar.ToolButtonDelegate(((AMTForm)f).OnShowProcess), string.Empty);
            }

            else if (f is AMTLogForm)
            {
                toolBar = new ConsoleToolBar(f.Size, new ConsoleToolBar.ToolButton[]
                {
                    ConsoleToolBar.ToolButton.Info,
                    ConsoleToolBar.ToolButton.Empty,
                    ConsoleToolBar.ToolButton.Help,
                    ConsoleToolBar.ToolButton.MaxAndRestore,
                    ConsoleToolBar.ToolButton.Back
                });
            }

            // The toolbar is attached to the form, and then handed to every pump (QSM, BSM) or
            // column manager child form, recognised by id prefix including '#'. Back is wired to
            // return home for both form kinds.
            if (toolBar != null)
            {
                f.Controls.Add(toolBar); // add to the main form.
                // Give the child forms the toolbar so that they show its status
                for (int i = 0; i < Globals.InstrumentFormList.Count; i++)
                {
                    IFormManager fm = (IFormManager)Globals.InstrumentFormList.GetByIndex(i);
                    string id = fm.InstrumentId;
                    if (id.StartsWith("ACQ-QSM#") || id.StartsWith("ACQ-BSM#") || id.StartsWith("ACQ-CM#"))
                        fm.SetSystemToolBar(toolBar);
                }

                toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.Back, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
            }
            return toolBar;
        }

        /// <summary>
        /// Size and style are looked up from resource names through ConsoleFontDef, while the
        /// family string is passed to Font unchanged.
        /// </summary>
        private Font CreatePrinterFont(string familyRes, string sizeRes, string styleRes)
        {

            float size = ConsoleFontDef.GetFontSize(sizeRes);
            FontStyle style = ConsoleFontDef.GetFontStyle(styleRes);
            return new Font(familyRes, size, style);
        }

        private void print_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Opens the startup/shutdown configuration dialog modally. It saves nothing itself.
        /// </summary>
        private static void configureStartupShutdownMenu_Click(object sender, System.EventArgs e)
        {

            StartupShutdown startupShutdownForm = new StartupShutdown();
            startupShutdownForm.ShowDialog();
        }

        /// <summary>
        /// Opens the options dialog modally and ignores its result.
        /// </summary>
        private static void configureOptions_Click(object sender, System.EventArgs e)
        {

            AMTOptions options = new AMTOptions();

            options.ShowDialog();
        }

        /// <summary>
        /// A column counts as absent only when the setting is the "__NoColumn__" marker or the
        /// bracketed NoColumn catalog name. Any other value, including null, empty or
        /// "__Current__", marks the position present on the server.
        /// </summary>
        private static void SetColumnPresent(int index, string s)
        {
            bool noColumn = s == "__NoColumn__" || s == ColumnCatalog.BracketedName(ColumnListView.NoColumn);
            IRemoteAutomation remote = Globals.Remote as IRemoteAutomation;
            remote.AutomationServer.SetColumnPresent(index, !noColumn);
        }

        /// <summary>
        /// Builds one key/value pair per server column, with key "1", "2", … and value the stored
        /// "ColumnN" setting. For two columns the keys are "1" and "2", read from Column1 and
        /// Column2. Reading it also pushes each column's present flag to the server as a side
        /// effect. It returns null when the server reports no column array.
        /// </summary>
        private static ArrayList ColumnChoices
        {
            get
            {
                IRemoteAutomation remote = Globals.Remote as IRemoteAutomation;
                AutomationColumn[] cols = remote.AutomationServer.Columns;
                ArrayList list = new ArrayList();
                if (cols != null)
                {
                    int ncols = cols.Length;
                    if (ncols > 0)
                    {
                        for (int i = 0; i < ncols; i++)
                        {
                            string s = AutomationSettings.LoadSystemSetting("Columns", "Column" + (i + 1).ToString());
                            list.Add(new System.Collections.Generic.KeyValuePair<string, string>((i + 1).ToString(), s));;
                            SetColumnPresent(i, s);
                        }
                    }
                }
                else
                    list = null;
                return list;
            }
        }

        /// <summary>
        /// Builds one entry per solvent, or one per selection when the solvent has an SSV with more
        /// than one selection. The key is Instrument_Label plus the 1-based selection number. With
        /// instrument "P", label "A" and 3 selections the keys are P_A1, P_A2 and P_A3; a
        /// single-selection label "B" gives P_B. The result is empty, never null, when there are no
        /// solvents.
        /// </summary>
        private static ArrayList SolventChoices
        {
            get
            {
                IRemoteAutomation remote = Globals.Remote as IRemoteAutomation;
                AutomationSolvent[] solvents = remote.AutomationServer.Solvents;
                ArrayList list = new ArrayList();
                if (solvents != null && solvents.Length != 0)
                {
                    int nsolv = solvents.Length;
                    if (nsolv > 0)
                    {
                        // Determine the number of selections and label components.
                        int n = 0;
                        string[] labels = new string[100];
                        for (int i = 0; i < nsolv; i++)
                        {
                            if (solvents[i].HasSSV && solvents[i].Selections > 1)
                            {
                                for (int j = 0; j < solvents[i].Selections; j++)
                                {
                                    labels[n] = solvents[i].Instrument + "_" + solvents[i].Label + (j + 1).ToString();
                                    string s = AutomationSettings.LoadSystemSetting("Solvents", labels[n]);
                                    list.Add(new System.Collections.Generic.KeyValuePair<string, string>(labels[n++], s));;
                                }
                            }
                            else
                            {
                                labels[n] = solvents[i].Instrument + "_" + solvents[i].Label;
                                string s = AutomationSettings.LoadSystemSetting("Solvents", labels[n]);
                                list.Add(new System.Collections.Generic.KeyValuePair<string, string>(labels[n++], s));
                            }
                        }
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Dialog slot i matches entry i of SolventChoices, so saving writes each choice back under
        /// the same key it was loaded from. A null choice is saved as an empty string. Cancel
        /// leaves every setting untouched.
        /// </summary>
        private static void configureSolventsMenu_Click(object sender, System.EventArgs e)
        {
            IRemoteAutomation remote = Globals.Remote as IRemoteAutomation;
            AutomationSolvent[] solvents = remote.AutomationServer.Solvents;

            int nsolv = solvents.Length;

            if (nsolv > 0)
            {
                SolventConfig config = new SolventConfig(remote);
                ArrayList list = SolventChoices;

                for (int i = 0; i < list.Count; i++)
                {
                    System.Collections.Generic.KeyValuePair<string, string> kvp = (System.Collections.Generic.KeyValuePair<string, string>)list[i];
                    config.SetSolventChoice(i, kvp.Value);
                }

                config.ValidateAgainstMethod = validateSolvents;

                if (config.ShowDialog() == DialogResult.OK)
                {
                    // User clicked OK - save the new values.
                    for (int i = 0; i < list.Count; i++)
                    {
                        string s = config.SolventChoice(i);
                        if (s == null)
                            s = "";
                        string key = ((System.Collections.Generic.KeyValuePair<string, string>)list[i]).Key;
                        AutomationSettings.StoreSystemSetting("Solvents", key, s);
                    }
                    // The validate-against-method flag is saved together with the choices, under
                    // the same "Method"/"ConfirmSolvents" key that the menu toggle uses.
                    validateSolvents = config.ValidateAgainstMethod;
                    AutomationSettings.StoreSystemSetting("Method", "ConfirmSolvents", validateSolvents ? "true" : "false");
                }
            }
        }

        /// <summary>
        /// Opens the column library dialog modally with the current pump form manager.
        /// </summary>
        private static void columnLibraryMenu_Click(object sender, System.EventArgs e)
        {
            ColumnLibraryForm columnLibrary = new ColumnLibraryForm(pumpFormManager);

            columnLibrary.ShowDialog();
        }

        /// <summary>
        /// Opens the solvent library dialog modally.
        /// </summary>
        private static void solventLibraryMenu_Click(object sender, System.EventArgs e)
        {
            SolventLibraryForm solventLibrary = new SolventLibraryForm();

            solventLibrary.ShowDialog();
        }

        /// <summary>
        /// A null column array is treated as zero columns, so the dialog never opens then. Reading
        /// ColumnChoices also refreshes the present flags before the dialog is shown.
        /// </summary>
        private static void configureColumnsMenu_Click(object sender, System.EventArgs e)
        {
            IRemoteAutomation remote = Globals.Remote as IRemoteAutomation;

            int ncols = 0;
            if (remote.AutomationServer.Columns != null)
                ncols = remote.AutomationServer.Columns.Length;
            if (ncols > 0)
            {
                ColumnConfig config = new ColumnConfig(remote, pumpFormManager);

                ArrayList list = ColumnChoices;
                for (int i = 0; i < list.Count; i++)
                    config.SetColumnChoice(i, ((System.Collections.Generic.KeyValuePair<string, string>)list[i]).Value, true);

                // On OK, a column marked "current" is stored as the "__Current__" marker in place
                // of its selection. The stored flag from the dialog is pushed to the server, and
                // the present flag is recomputed from the value just saved.
                if (config.ShowDialog() == DialogResult.OK)
                {
                    // User clicked OK - save the new values.
                    for (int i = 0; i < ncols; i++)
                    {
                        bool current;
                        string s = config.ColumnChoice(i, out current);
                        if (current)
                            s = "__Current__";
                        if (s == null)
                            s = "";
                        AutomationSettings.StoreSystemSetting("Columns", "Column" + (i + 1).ToString(), s);
                        remote.AutomationServer.SetColumnStored(i, config.IsStored(i));
                        SetColumnPresent(i, s);
                    }
                }
            }
        }


        /// <summary>
        /// Sends a reset to the automation server with no confirmation.
        /// </summary>
        private static void resetMenu_Click(object sender, System.EventArgs e)
        {
            IRemoteAutomation remote = Globals.Remote as IRemoteAutomation;
            remote.AutomationServer.Reset();
        }

        private static void startupMenu_Click(object sender, System.EventArgs e)
        {

            // Defaults are applied before the dialog is shown, so it opens with default values.
            SysStartupForm startupForm = new SysStartupForm(true, true, true);
            startupForm.ApplyDefaults();
            startupForm.ShowDialog();
        }

        private static void shutdownMenu_Click(object sender, System.EventArgs e)
        {

            // The shutdown form also gets its defaults applied before it is shown.
            SysShutdownForm shutdownForm = new SysShutdownForm(true, true);
            shutdownForm.ApplyDefaults();
            shutdownForm.ShowDialog();
        }

        /// <summary>
        /// Prime runs only when the pump form manager supports the AMT pump interface; otherwise
        /// the click does nothing.
        /// </summary>
        private static void primeMenu_Click(object sender, System.EventArgs e)
        {
            if (pumpFormManager is IFormManagerAMTPump)
                ((IFormManagerAMTPump)pumpFormManager).OnWetPrimeClick(sender, e);
        }

        /// <summary>
        /// Sends a request to run one function: &lt;RunFunctions&gt;&lt;Functions&gt;&lt;Function
        /// name="WashColumn"/&gt;&lt;/Functions&gt;&lt;/RunFunctions&gt;.
        /// </summary>
        private static void washMenu_Click(object sender, EventArgs e)
        {
            IRemoteAutomation remote = Globals.Remote as IRemoteAutomation;

            int position = remote.AutomationServer.ColumnPosition;
            string xml = "<RunFunctions>";
            xml += "<Functions>";
            xml += string.Format("<Function name=\"{0}\"/>", AutomationFunction.WashColumn.ToString("g"));
            xml += "</Functions>";
            xml += "</RunFunctions>";
            remote.AutomationServer.RunFunctions(xml);
        }

        private static void storeAllMenu_Click(object sender, EventArgs e)
        {
            // Stores all columns through the IAutomationServer2 interface, passing false for both
            // of its flags.
            IRemoteAutomation remote = Globals.Remote as IRemoteAutomation;
            (remote.AutomationServer as IAutomationServer2).StoreColumns(false, false);
        }

        private static void storeMenu_Click(object sender, EventArgs e)
        {
            IRemoteAutomation remote = Globals.Remote as IRemoteAutomation;

            // ColumnPosition is 1-based, while SetColumnStored takes a 0-based index. Position 2,
            // for example, clears index 1.
            int position = remote.AutomationServer.ColumnPosition;
            remote.AutomationServer.SetColumnStored(position-1, false); //(false to true transition on store)
            string xml = "<RunFunctions>";
            xml += "<Functions>";
            xml += string.Format("<Function name=\"{0}\"/>", AutomationFunction.StoreColumn.ToString("g"));
            xml += "</Functions>";
            xml += "</RunFunctions>";
            remote.AutomationServer.RunFunctions(xml);
        }

        /// <summary>
        /// Missing settings fall back to time 1, system volumes 3, column volumes 5 and system
        /// volume 0.1. Floats are parsed and saved with invariant culture, so "0.1" round-trips in
        /// any locale, while the integers use the current culture.
        /// </summary>
        private static void configureEquilMenu_Click(object sender, System.EventArgs e)
        {
            string section = "Equilibration";

            EquilConfig eq = new EquilConfig();
            eq.ByVolume = AutomationSettings.LoadSystemSetting(section, "EquilByVolume") == "true";
            string x = AutomationSettings.LoadSystemSetting(section, "EquilTime");
            eq.Time = x == null ? 1 : float.Parse(x, System.Globalization.NumberFormatInfo.InvariantInfo);
            x = AutomationSettings.LoadSystemSetting(section, "EquilSysVolumes");
            eq.SystemVolumes = x == null ? 3 : int.Parse(x);
            x = AutomationSettings.LoadSystemSetting(section, "EquilColVolumes");
            eq.ColumnVolumes = x == null ? 5 : int.Parse(x);
            x = AutomationSettings.LoadSystemSetting(section, "SystemVolume");
            eq.SystemVolume = x == null ? 0.1f : float.Parse(x, System.Globalization.NumberFormatInfo.InvariantInfo);

            IRemoteAutomation remote = Globals.Remote as IRemoteAutomation;

            // The server's flow rate is used only when it is positive. The column volume comes
            // from the catalog entry stored for the current 1-based position. Neither value is
            // saved back on OK.
            float f = remote.AutomationServer.FlowRate;
            int position = remote.AutomationServer.ColumnPosition;
            if (f > 0)
                eq.FlowRate = f;

            if (position >= 1)
            {
                string colid = AutomationSettings.LoadSystemSetting("Columns", "Column" + position.ToString());
                ColumnType column = TheColumnCatalog.GetColumnById(colid);
                if (column != null)
                    eq.ColumnVolume = (float)column.ColumnVolume;
            }

            // The estimate is computed from the values loaded above before the dialog opens.
            eq.ShowEstimate();

            if (eq.ShowDialog() == DialogResult.OK)
            {
                // User clicked OK - save the new values.
                AutomationSettings.StoreSystemSetting(section, "EquilByVolume", eq.ByVolume ? "true" : "false");
                AutomationSettings.StoreSystemSetting(section, "EquilTime", eq.Time.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                AutomationSettings.StoreSystemSetting(section, "EquilSysVolumes", eq.SystemVolumes.ToString());
                AutomationSettings.StoreSystemSetting(section, "EquilColVolumes", eq.ColumnVolumes.ToString());
                AutomationSettings.StoreSystemSetting(section, "SystemVolume", eq.SystemVolume.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            }
        }

        /// <summary>
        /// Missing settings fall back to time 0.5, volume 1 and flow rate 4. All four values are
        /// saved in invariant format when the user clicks OK.
        /// </summary>
        private static void configureSSVMenu_Click(object sender, System.EventArgs e)
        {
            string section = "SolventSelect";

            SSVConfig ssv = new SSVConfig();
            ssv.ByVolume = AutomationSettings.LoadSystemSetting(section, "SSVByVolume") == "true";
            string x = AutomationSettings.LoadSystemSetting(section, "SSVTime");
            ssv.Time = x == null ? 0.5f : float.Parse(x, System.Globalization.NumberFormatInfo.InvariantInfo);
            string y = AutomationSettings.LoadSystemSetting(section, "SSVVolume");
            ssv.Volume = y == null ? 1 : float.Parse(y, System.Globalization.NumberFormatInfo.InvariantInfo);
            string z = AutomationSettings.LoadSystemSetting(section, "SSVFlowRate");
            ssv.FlowRate = z == null ? 4 : float.Parse(z, System.Globalization.NumberFormatInfo.InvariantInfo);

            if (ssv.ShowDialog() == DialogResult.OK)
            {
                // User clicked OK - save the new values.
                AutomationSettings.StoreSystemSetting(section, "SSVByVolume", ssv.ByVolume ? "true" : "false");
                AutomationSettings.StoreSystemSetting(section, "SSVTime", ssv.Time.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                AutomationSettings.StoreSystemSetting(section, "SSVVolume", ssv.Volume.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                AutomationSettings.StoreSystemSetting(section, "SSVFlowRate", ssv.FlowRate.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            }
        }

        private static void configureFlushMenu_Click(object sender, System.EventArgs e)
        {
        }

        private static void configureStoreMenu_Click(object sender, System.EventArgs e)
        {
        }

		/// <summary>
		/// Opens the automation system configuration dialog modally.
		/// </summary>
		private static void configureAutomation_Click(object sender, System.EventArgs e)
		{
            AutomationSystem configSystem = new AutomationSystem();
            configSystem.ShowDialog();
		}


        /// <summary>
        /// Each click flips the flag and saves it at once as "true" or "false". No confirmation
        /// dialog is involved.
        /// </summary>
        private static void validateSolventsMenu_Click(object sender, EventArgs e)
        {
            validateSolvents = !validateSolvents;
            AutomationSettings.StoreSystemSetting("Method", "ConfirmSolvents", validateSolvents ? "true" : "false");
        }

        /// <summary>
        /// Same pattern for column confirmation, saved under "Method"/"ConfirmColumn".
        /// </summary>
        private static void validateColumnMenu_Click(object sender, EventArgs e)
        {
            validateColumn = !validateColumn;
            AutomationSettings.StoreSystemSetting("Method", "ConfirmColumn", validateColumn ? "true" : "false");
        }


        /// <summary>
        /// Determines whether to display the process view.
        /// </summary>
        /// <value><b>true</b> to display the process view, otherwise <b>false</b>.</value>
        public bool ShowProcess
        {
            get { return showProcess; }
            set 
            { 
                // Switching off swaps the diagram back to the system document right away.
                // Switching on leaves the current document until the next status update, which
                // calls SelectProcess while showProcess is set.
                showProcess = value;
                if (!showProcess)
                    goView1.Document = systemDoc;
            }
        }

        /// <summary>
        /// The menu check mark and the process view of the form stored in the command's Tag are
        /// kept in step. Senders of any other type are ignored.
        /// </summary>
        private static void configureAMTProcess_Click(object sender, EventArgs e)
        {
            if (sender is Crownwood.DotNetMagic.Menus.MenuCommand)
            {
                Crownwood.DotNetMagic.Menus.MenuCommand cmd = (Crownwood.DotNetMagic.Menus.MenuCommand)sender;
                cmd.Checked = !cmd.Checked;
                AMTForm form = (AMTForm)cmd.Tag;
                form.ShowProcess = cmd.Checked;
            }
        }

        /// <summary>
        /// The mode is chosen by comparing the menu text with localized resource strings. Enable
        /// means enabled and not simulating, Simulate means enabled and simulating, and Disable
        /// turns both off. Any other text returns before anything is saved. Both flags are then
        /// saved with a null section.
        /// </summary>
        private static void configureEnableAMT_Click(object sender, EventArgs e)
        {
            IRemoteAutomation remote = Globals.Remote as IRemoteAutomation;
            IAutomationServer server = remote.AutomationServer;

            if (sender is Crownwood.DotNetMagic.Menus.MenuCommand)
            {
                string text = ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Text;
                if (text == Resources.GetString("MenuEnableAMT"))
                {
                    server.Enabled = true;
                    server.SimulationMode = false;
                }
                else if (text == Resources.GetString("MenuSimulateAMT"))
                {
                    server.Enabled = true;
                    server.SimulationMode = true;
                }
                else if (text == Resources.GetString("MenuDisableAMT"))
                {
                    server.Enabled = false;
                    server.SimulationMode = false;
                }
                else return;
                AutomationSettings.StoreSystemSetting(null, "Enable", server.Enabled ? "true" : "false");
                AutomationSettings.StoreSystemSetting(null, "Simulate", server.SimulationMode ? "true" : "false");
            }
        }

        /// <summary>
        /// adminLogin flips on every click, even when the Tag holds no AMTForm. While it is on, the
        /// four function LEDs are enabled and show a hand cursor.
        /// </summary>
        private static void adminMenu_Click(object sender, EventArgs e)
        {
            Crownwood.DotNetMagic.Menus.MenuCommand cmd = sender as Crownwood.DotNetMagic.Menus.MenuCommand;
            adminLogin = !adminLogin;
            if (cmd.Tag is AMTForm)
            {
                AMTForm form = cmd.Tag as AMTForm;
                form.ssvLED.Enabled = adminLogin;
                form.equilLED.Enabled = adminLogin;
                form.washColumnLED.Enabled = adminLogin;
                form.storeColumnLED.Enabled = adminLogin;
                form.ssvLED.Cursor = adminLogin ? Cursors.Hand : Cursors.Default;
                form.equilLED.Cursor = adminLogin ? Cursors.Hand : Cursors.Default;
                form.washColumnLED.Cursor = adminLogin ? Cursors.Hand : Cursors.Default;
                form.storeColumnLED.Cursor = adminLogin ? Cursors.Hand : Cursors.Default;
                form.equilLabel.Cursor = adminLogin ? Cursors.Hand : Cursors.Default;
                form.ssvLabel.Cursor = adminLogin ? Cursors.Hand : Cursors.Default;
            }
        }

        /// <summary>
        /// When opened from the log form, that form subscribes to the journal-cleared event, so it
        /// can react when the journal is emptied.
        /// </summary>
        private static void maintainJournal_Click(object sender, System.EventArgs e)
        {
            Crownwood.DotNetMagic.Menus.MenuCommand cmd = sender as Crownwood.DotNetMagic.Menus.MenuCommand;
            MaintainJournal journalForm = new MaintainJournal();
            if (cmd.Tag is AMTLogForm)
            {
                AMTLogForm logForm = cmd.Tag as AMTLogForm;
                journalForm.JournalClearedEvent += new ElveZa.Remote.JournalChangedEventHandler(logForm.AMTLogForm_JournalClearedEvent);
            }
            journalForm.ShowDialog();
        }

        /// <summary>
        /// Shows the thread list window.
        /// </summary>
        private static void troubleshootThreads_Click(object sender, System.EventArgs e)
        {
            ThreadList.ShowThreads();
        }

        private static void exportSettings_Click(object sender, EventArgs e)
        {
            ShareSettings exportForm = new ShareSettings();
            exportForm.ShowDialog();
        }

        /// <summary>
        /// Writes the current process diagram to Diagram.xml in the temp folder, replacing any
        /// earlier file. It does nothing when the view holds another document type, and all
        /// exceptions are ignored.
        /// </summary>
        private static void troubleshootSaveDiagram_Click(object sender, System.EventArgs e)
        {
            try
            {
                Crownwood.DotNetMagic.Menus.MenuCommand cmd = sender as Crownwood.DotNetMagic.Menus.MenuCommand;
                AMTForm form = (AMTForm)cmd.Tag;
                ProcessDocument doc = form.goView1.Document as ProcessDocument;
                if (doc != null)
                {
                    string xmlPath = Path.Combine(Path.GetTempPath(), "Diagram.xml");
                    Stream wr = File.Open(xmlPath, FileMode.Create);
                    if (wr != null)
                        doc.Store(wr);
                }
            }
            catch (Exception)
            {
                // This is for troubleshooting only
            }
        }

        /// <summary>
        /// Gets the flow module with the given name.
        /// </summary>
        /// <param name="name">The name of the module.</param>
        /// <returns>The flow module, or <b><i>null</i></b>.</returns>
        public IAMTFlowModule GetModule(string name)
        {
            // Scans the parent form's instrument forms in index order, and the first flow module
            // whose name matches exactly wins. The lookup also sets that module's host to this
            // form before returning it. It returns null when nothing matches.
            for (int i = 0; i < iParentForm.InstrumentFormList.Count; i++)
            {
                IFormManager fm = (IFormManager)iParentForm.InstrumentFormList.GetByIndex(i);
                if (fm is IAMTFlowModule)
                {
                    IAMTFlowModule pump = (IAMTFlowModule)fm;
                    if (pump.FlowModule != null && pump.FlowModule.Name == name)
                    {
                        pump.FlowModule.flowModuleHost = this;
                        return pump;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A temporary MenuCommand carries the localized text, so configureEnableAMT_Click's text
        /// comparison chooses the branch. An enabled server, including one in simulation, is
        /// disabled; a disabled one is enabled without simulation.
        /// </summary>
        private void automationEnable_Click(object sender, EventArgs e)
        {
            IRemoteAutomation remote = Globals.Remote as IRemoteAutomation;
            string key = remote.AutomationServer.Enabled ? "MenuDisableAMT" : "MenuEnableAMT";
            configureEnableAMT_Click(new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString(key)), e);
        }
	}
}
