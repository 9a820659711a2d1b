/*
 * Adapts a column-manager instrument, through its RemoteCoreCM base, to an automation server. It
 * builds the column list and looks up each column's type from system settings or the instrument's
 * status. It turns wash and storage parameters into flow changes, journal entries and timed waits.
 * Wash and store runs set AutoFunction and load automationSecondsRemaining from GetDurationInfo,
 * then block on a worker thread whose loop step, DecrementSecondsRemaining, counts down until
 * ColumnContinue sees zero or a stopped server. SetupMethod selects a column and calls
 * TransitionTemperature, which sets the zone, polls status until the temperature is inside the
 * dead band and may then wait out an equilibration time. Startup runs on its own thread, and
 * shutdown switches temperatures off or moves the valve as its saved settings require.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Xml;

using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Column numbers come in two forms here: ActiveColumn and a method's SelectedColumn are
    /// 0-based, while ColumnPosition and valve positions sent to module 3 are 1-based, so most
    /// calls add or subtract one.
    /// </summary>
    public class RemoteCoreCMAMT : RemoteCoreCM, IAutomationBase, IRemoteAMT, IColumnManagerBase, IRemoteStartup
    {

        #region Startup

        /// <summary>
        /// Changed only through SetState; RunStartup's thread moves it to Starting and back to
        /// Idle, and InterruptStartup forces Idle.
        /// </summary>
        protected StState startupState;
        /// <summary>
        /// StartupProc's wait loops run only while this differs from Null; RunStartup,
        /// InterruptStartup and StartupProc itself all put it back to Null.
        /// </summary>
        protected Stage startupStage = Stage.Null;
        public enum Stage
        {
            Null
        }
        /// <summary>
        /// RunStartup refuses to start a second startup while this thread is still alive.
        /// </summary>
        protected Thread startupThread = null;
        /// <summary>
        /// Set by every RunStartup call; when true, StartupProc returns at once without touching
        /// the startup state.
        /// </summary>
        private bool deferSetupMethod = false;

        #endregion

        #region Automation

        /// <summary>
        /// Holds the method parsed by the last SetupMethod call; SetProperties declares a local
        /// with the same name, so it does not update this field.
        /// </summary>
        private CMMethod amtCurrentMethod = null;
        /// <summary>
        /// Shared countdown: wash and store runs load it with a duration in seconds, the
        /// equilibration wait in TransitionTemperature rewrites it each second, and
        /// SecondsRemaining reports it with negatives shown as 0.
        /// </summary>
        private int automationSecondsRemaining = 0;
        /// <summary>
        /// CSVChangeNeeded reads this to skip column changes while a column is being stored or
        /// washed.
        /// </summary>
        private AutomationFunction currentFunction = AutomationFunction.None;
        private string automationError = null;

        /// <summary>
        /// DateTime.MinValue means GoIdle has never been called; MinutesSinceIdle then reports
        /// float.MaxValue.
        /// </summary>
        private DateTime whenSetIdle = DateTime.MinValue;

        /// <summary>
        /// Lazy cache built by the Columns getter; any assignment to Columns drops it so the next
        /// read rebuilds it.
        /// </summary>
        private AutomationColumn[] columns = null;

        /// <summary>
        /// Column catalog reloaded before each lookup in GetColumnType and AppendMethodInfo.
        /// </summary>
        private ColumnCatalog cat = null;

        #endregion

        #region .ctor

        public RemoteCoreCMAMT()
        {
            // The catalog is created once here and reused; only its contents are reloaded later.
            cat = new ColumnCatalog();
        }
        #endregion

        #region IAutomationBase properties

        public AutomationFunction AutoFunction 
        { 
            // WashColumn and StoreColumn set this to WashColumn or StoreColumn for the length of
            // the run, then None on success or Offline on failure.
            get { return currentFunction; } 
            set { currentFunction = value; }
        }

        public AutomationRole AutoRole
        {
            // Always reports the column-selector role, whatever the instrument's state.
            get { return AutomationRole.ColumnSelector; }
        }

        public string AutoStatus
        {
            // Same text as AutomationStatusXml, so an AutomationError element is included whenever
            // AutoError is set.
            get { return AutomationStatusXml; }
        }

        public string AutoError 
        {
            get { return automationError; }
            set { automationError = value; }
        }

        public string AutomationStatusXml
        {
            // Returns the children of the status root, not the root itself, with an
            // AutomationError element appended when an error is set; for example status
            // "<S><A>1</A></S>" with error "x" gives
            // "<A>1</A><AutomationError>x</AutomationError>". LoadXml throws if StatusXml is not
            // well-formed.
            get
            {
                string xml = this.StatusXml;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                if (!String.IsNullOrEmpty(this.AutoError))
                {
                    XmlElement elem = doc.CreateElement("AutomationError");
                    elem.InnerText = this.AutoError;
                    doc.DocumentElement.AppendChild(elem);
                }
                return doc.DocumentElement.InnerXml;
            }
        }

        #endregion

        #region Mapping

        /// <summary>
        /// Reverse lookup through the logical-to-physical map: it returns the first logical index
        /// whose entry equals physicalIndex, or -1 when none does. With a map {2,0,1}, physical 0
        /// gives 1 and physical 5 gives -1.
        /// </summary>
        private int ColumnNumber(int physicalIndex)
        {
            int[] logicalToPhysicalMap = this.LogicalToPhysicalMap;
            for (int z = 0; z < logicalToPhysicalMap.Length; z++)
            {
                if (physicalIndex == logicalToPhysicalMap[z])
                {
                    return z;
                }
            }
            return -1;
        }

        #endregion

        #region IAutomationBase methods

        /// <summary>
        /// Indexes are checked against NumColumns, not the array length; an index out of range, or
        /// no columns, is ignored without error. Reading Columns here builds the cache if needed.
        /// </summary>
        public void SetColumnStored(int index, bool sw)
        {
            AutomationColumn[] columns = this.Columns;
            if ((columns != null) && (NumColumns > 0) && (index >= 0) && (index < NumColumns))
            {
                columns[index].Stored = sw;
            }
        }

        public void SetColumnPresent(int index, bool sw)
        {
            // Same bounds rule as SetColumnStored; out-of-range indexes change nothing.
            AutomationColumn[] columns = this.Columns;
            if ((columns != null) && (NumColumns > 0) && (index >= 0) && (index < NumColumns))
                columns[index].Present = sw;
        }

        public void SetSolventPresent(int index, int sel, bool sw)
        {
        }

        public AutomationColumn[] Columns
        {
            // Built on first read with one entry per column reported by NumColumns, each labelled
            // with its 1-based number and tagged with cmID. When NumColumns is 0 or less the
            // result is null and nothing is cached, so the next read tries again.
            get
            {
                if (columns == null)
                {
                    string xml = ConfigurationXml;
                    int physNumColumns = NumColumns;       // actual number of columns present
                    if (physNumColumns > 0)
                    {
                        columns = new AutomationColumn[physNumColumns];
                        for (int i = 0; i < physNumColumns; i++)
                        {
                            int physicalIndex = ColumnNumber(i);      // physical valve position of this LU
                            // Labels are 1-based: i = 0 gives "1", i = 5 gives "6".
                            string label = (i + 1).ToString();
                            columns[i] = new AutomationColumn(label, cmID);
                        }
                    }
                }
                return columns;
            }
            // The assigned value is ignored; any assignment only clears the cache so the next get
            // rebuilds the array from the current NumColumns.
            set { columns = null; }
        }

        public AutomationSolvent[] Solvents
        {
            // No solvent inventory is kept here, so callers always get null.
            get { return null; }
        }

        /// <summary>
        /// Does this method change the column?
        /// </summary>
        /// <param name="methodXML">incoming method</param>
        /// <param name="fromCSVIndex">current column</param>
        /// <param name="toCSVIndex">target column</param>
        /// <returns>true or false</returns>
        public bool CSVChangeNeeded(string methodXML, out int fromCSVIndex, out int toCSVIndex)
        {
            // Both out values start at -1 and stay so, with false returned, while a column is
            // being stored or washed.
            fromCSVIndex = toCSVIndex = -1;
            bool retVal = false;

            if (currentFunction != AutomationFunction.StoreColumn &&
                currentFunction != AutomationFunction.WashColumn)               // not storing or washing a column
            {
                // get current column
                CMMethod method = new CMMethod(methodXML);
                // from is the active 0-based column and to the method's 0-based column; for
                // example active 2 and method 4 gives true with from 2 and to 4, while equal
                // columns give false.
                int from = this.ActiveColumn;
                int to = method.SelectedColumn;

                retVal = (from != to);
                fromCSVIndex = from;
                toCSVIndex = to;
            }

            return retVal;
        }

        /// <summary>
        /// change SSV
        /// </summary>
        /// <param name="methodXML">method to get info from</param>
        /// <param name="force">true to change the column, even if current column is the same as on incoming method</param>
        public void ChangeSSV(string methodXML, bool force)
        {
        }

        /// <summary>
        /// Reads system setting "Columns"/"Column&lt;n&gt;" with n 1-based, so index 0 reads
        /// Column1. "__NoColumn__" gives null; "__Current__" reads the part number from the
        /// instrument's status; any other value is taken as a catalog id.
        /// </summary>
        private ColumnType GetColumnType(int columnIndex)
        {
            string partNumber = AutomationSettings.LoadSystemSetting("Columns", string.Format("Column{0}", columnIndex + 1));
            if (partNumber == "__NoColumn__")
            {
                return null;
            }
            if (partNumber == "__Current__")
            {
                ColumnType detectedCol = null;
                // The status used here comes from the global remote object, not from this
                // instance's StatusXml.
                IRemoteAutomation jab = Globals.s_IRemote as IRemoteAutomation;
                string statusXml = jab.StatusXml;
                if(!String.IsNullOrEmpty(statusXml))
                {
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(statusXml);
                    // For columnIndex 0 this selects //Modules/Module/eCord1/PartNumber; a missing
                    // node leaves the result null.
                    string xpath = string.Format("//Modules/Module/eCord{0}/PartNumber",columnIndex+1);
                    XmlNode node = xd.DocumentElement.SelectSingleNode(xpath);
                    if (node != null)
                    {

                        //find the column
                        cat.Load(false);    // load up contents of Columns.xml
                        // One part number can match several catalog entries; the first from the
                        // one vendor checked here that also carries an eCord wins, and none gives
                        // null.
                        List<ColumnType> alist = cat.GetColumnsByPartNumber(node.InnerText);
                        if (alist != null && alist.Count > 0)
                        {
                            foreach (ColumnType ct in alist)
                            {
                                if (ct.Vendor == "Talrelor" && ct.HasEcord)
                                {
                                    detectedCol = ct;
                                    break;
                                }
                            }
                        }
                    }
                }
                return detectedCol;
            }
            // The catalog is reloaded from its file on every call before the id lookup; an unknown
            // id gives whatever GetColumnById returns.
            cat.Load(false);    // load up contents of Columns.xml
            return cat.GetColumnById(partNumber);
        }

        /// <summary>
        /// wash a column
        /// </summary>
        /// <param name="methodXML">method</param>
        /// <param name="force">true to wash, even if wash flow is the same as before</param>
        public void WashColumn(string methodXML, bool force)
        {
            // A method decides the column when given; a null methodXML washes the active column
            // instead.
            int columnIndex;
            if (methodXML != null)
                columnIndex = ColumnPositionFromMethod(methodXML);
            else
                columnIndex = ActiveColumn;
            // Out-of-range columns, including -1 from an offline valve, make the call a no-op.
            if (columnIndex >= 0 && columnIndex < NumColumns)
            {
                ColumnType columnType = GetColumnType(columnIndex); 
                ColumnParameters columnParameters = new ColumnParameters(ColumnParameters.ColumnParameterType.Flush, columnType, columnIndex + 1);
                if (columnParameters != null && columnParameters.Enabled)
                {
                    // Four solvent lines are assumed unless the first pump exposes its composition
                    // table, whose row count then sets the number.
                    int nPumpSolvents = 4;
                    IInstrumentBase ib = Globals.s_IRemote.RemoteSystem.Pump(0);
                    if (ib is IPumpBase3)
                        nPumpSolvents = ((IPumpBase3)ib).Composition.GetLength(0);

                    string flow = "";
                    // Builds one composition string per solvent line, lettered from 65 + i so 0
                    // gives A and 3 gives D, joined by ", "; a position of 0 or less is written as
                    // an empty string.
                    for (int i = 0; i < nPumpSolvents; i++)
                    {
                        string comp;
                        if (columnParameters.Flow.Solvent[i].Position > 0)
                            comp = string.Format(Resources.GetString("Detail_Composition"),
                            ((char)(65 + i)).ToString(), columnParameters.Flow.Solvent[i].Position,
                            columnParameters.Flow.Solvent[i].Percent);
                        else
                            comp = string.Format(Resources.GetString("Detail_Composition"),
                            ((char)(65 + i)).ToString(), "", columnParameters.Flow.Solvent[i].Percent);
                        if (i == 0)
                            flow = comp;
                        else
                            flow = flow + ", " + comp;
                    }

                    // Detail text carries the 1-based column number, the column name and its
                    // volume for the journal entry.
                    string strColumnDetails = string.Format(Resources.GetString("Detail_Column"), columnIndex + 1, columnParameters.ColumnName, columnParameters.ColumnVolume);
                    string durationString;

                    // Duration in seconds; it is 0 when the flow rate is 0 or the computed time is
                    // not positive, which skips the wash below.
                    int duration = GetDurationInfo(columnParameters.Flow, out durationString);
                    string detailRamp = string.Format(Resources.GetString("Detail_FlowRamp"), columnParameters.Flow.FlowRamp);

                    // Nothing runs or is journaled unless the duration is positive and either
                    // force is set or the server is not in simulation mode.
                    if (duration > 0 && (force || !AutomationServer.SimulationMode))
                    {

                        AutomationJournal.JournalAdd("Journal_StartWashColumn", Journal.Group.Column, Journal.Detail(
                                                         new string[] { (columnIndex + 1).ToString(), (duration / 60.0f).ToString("F2", System.Globalization.NumberFormatInfo.InvariantInfo) },
                                                         new string[] { strColumnDetails, flow, durationString, detailRamp }));

                        Thread workerThread = null;

                        try
                        {
                            SetValvePosition(3, columnIndex + 1);	// Switch to selected column
                            IAutomationServer2 ias2 = this.AutomationServer as IAutomationServer2;
                            // The flow change comes first; the valve has already been switched so
                            // the wash flow goes through the selected column.
                            ias2.ChangeFlow(columnParameters.Flow);
                            // Function and countdown are set before the thread starts so
                            // CSVChangeNeeded and SecondsRemaining see the wash while Start
                            // blocks.
                            AutoFunction = AutomationFunction.WashColumn;
                            automationSecondsRemaining = duration;
                            // ColumnContinue keeps the thread going while the server allows it and
                            // seconds remain; each loop calls DecrementSecondsRemaining.
                            AutomationWorkerThread th = new AutomationWorkerThread("CMWashColumn", new ContinueWorkingDelegate(ColumnContinue));
                            ((IRemoteAutomation)Globals.Remote).KeepThread(th.Worker);
                            th.MaxRetries = 0;  // don't retry
                            th.LoopWorker = new WorkerLoopDelegate(DecrementSecondsRemaining);
                            th.Start();  // wait till operation completes
                            // Reset to None only on normal return; an exception leaves the Offline
                            // state set below.
                            AutoFunction = AutomationFunction.None;
                        }
                        catch (Exception)
                        {
                            if (workerThread != null)
                                workerThread.Abort();
                            // Any exception from the valve, flow change or thread is journaled as
                            // a fault and the function is marked Offline rather than rethrown.
                            AutomationJournal.JournalAdd("Journal_WashThreadFailed", Journal.Group.Fault);
                            AutoFunction = AutomationFunction.Offline;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The boxed argument is the 0-based column, compared with the 1-based ColumnPosition, so
        /// column 2 waits until ColumnPosition is 3 or the server disables the thread.
        /// </summary>
        private bool SetColumnContinue(object o)
        {
            int columnIndex = (int)o;
            // not done if server says we should stop or we've reached the desired column
            return (AutomationServer.IsThreadEnabled && (ColumnPosition != columnIndex + 1));
        }

        /// <summary>
        /// Loop step for wash and store runs; each call takes one second off the countdown.
        /// </summary>
        private void DecrementSecondsRemaining()
        {
            automationSecondsRemaining--;
        }

        /// <summary>
        /// Wash and store threads stop when the countdown reaches zero or the server stops
        /// automation threads.
        /// </summary>
        private bool ColumnContinue(object o)
        {
            return (AutomationServer.IsThreadEnabled && automationSecondsRemaining > 0);
        }

        /// <summary>
        /// store a column
        /// </summary>
        /// <param name="methodXML">current method</param>
        /// <param name="force">true to run the storage, even if the storage event is turned off in software</param>
        public void StoreColumn(string methodXML, bool force)
        {
            // Always stores the active column; methodXML is not read here.
            int columnIndex = ActiveColumn;

            if (columnIndex >= 0 && columnIndex < NumColumns)
            {
                ColumnType columnType = GetColumnType(columnIndex);
                // Unlike WashColumn, an unknown or unset column type ends the call before any
                // parameters are built.
                if(columnType == null)
                    return;
                ColumnParameters columnParameters = new ColumnParameters(ColumnParameters.ColumnParameterType.Storage, columnType, columnIndex + 1);
                // Runs when storage is enabled for this column or when forced; force also gets
                // past the simulation-mode check below.
                if (columnParameters.Enabled | force)
                {
                    int nPumpSolvents = 4;
                    IInstrumentBase ib = Globals.s_IRemote.RemoteSystem.Pump(0);
                    if (ib is IPumpBase3)
                        nPumpSolvents = ((IPumpBase3)ib).Composition.GetLength(0);

                    string flow = "";
                    for (int i = 0; i < nPumpSolvents; i++)
                    {
                        string comp;
                        if (columnParameters.Flow.Solvent[i].Position > 0)
                            comp = string.Format(Resources.GetString("Detail_Composition"),
                            ((char)(65 + i)).ToString(), columnParameters.Flow.Solvent[i].Position,
                            columnParameters.Flow.Solvent[i].Percent);
                        else
                            comp = string.Format(Resources.GetString("Detail_Composition"),
                            ((char)(65 + i)).ToString(), "", columnParameters.Flow.Solvent[i].Percent);
                        if (i == 0)
                            flow = comp;
                        else
                            flow = flow + ", " + comp;
                    }

                    string strColumnDetails = string.Format(Resources.GetString("Detail_Column"), columnIndex + 1, columnParameters.ColumnName, columnParameters.ColumnVolume);
                    string durationString;

                    int duration = GetDurationInfo(columnParameters.Flow, out durationString);
                    string detailRamp = string.Format(Resources.GetString("Detail_FlowRamp"), columnParameters.Flow.FlowRamp);

                    // Unlike WashColumn, the valve is not moved; storage flow goes to whatever
                    // column is active.
                    if (duration > 0 && (force || !AutomationServer.SimulationMode))
                    {

                        AutomationJournal.JournalAdd("Journal_StartStoreColumn", Journal.Group.Column, Journal.Detail(
                                                         new string[] { (columnIndex + 1).ToString(), (duration / 60.0f).ToString("F2", System.Globalization.NumberFormatInfo.InvariantInfo) },
                                                         new string[] { strColumnDetails, flow, durationString, detailRamp }));

                        Thread workerThread = null;

                        try
                        {
                            IAutomationServer2 ias2 = this.AutomationServer as IAutomationServer2;
                            ias2.ChangeFlow(columnParameters.Flow);
                            // Set before the blocking thread start so CSVChangeNeeded declines
                            // column changes during storage.
                            AutoFunction = AutomationFunction.StoreColumn;
                            automationSecondsRemaining = duration;
                            AutomationWorkerThread th = new AutomationWorkerThread("CMStoreColumn", new ContinueWorkingDelegate(ColumnContinue));
                            ((IRemoteAutomation)Globals.Remote).KeepThread(th.Worker);
                            th.MaxRetries = 0;  // don't retry
                            th.LoopWorker = new WorkerLoopDelegate(DecrementSecondsRemaining);
                            th.Start();  // wait till operation completes
                            // Reached only when the worker returns normally; failures below leave
                            // Offline.
                            AutoFunction = AutomationFunction.None;
                        }
                        catch (Exception)
                        {
                            if (workerThread != null)
                                workerThread.Abort();
                            // Failures are journaled and the function is set Offline; the
                            // exception is not rethrown.
                            AutomationJournal.JournalAdd("Journal_StoreThreadFailed", Journal.Group.Fault);
                            AutoFunction = AutomationFunction.Offline;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts the flow parameters to minutes, then seconds, truncating. By column volumes:
        /// volume 1.5 times amount 10 over rate 0.5 is 30 minutes, 1800 s. By volume: 3 over 0.6 is
        /// 5 minutes, 300 s. Otherwise Amount is the time in minutes. A rate of 0 or less, or any
        /// non-positive result, gives 0 s and an empty description.
        /// </summary>
        private int GetDurationInfo(FlowParameters fp, out string durationString)
        {
            durationString = String.Empty;
            float duration = 0.0f;
            int seconds = 0;

            if (fp.Mode == (int)FlowParameters.VolumeMode.ByColumnVolumes)
            {
                if (fp.InitialFlowRate > 0.0f)
                {
                    duration = (fp.ColumnVolume * fp.Amount) / fp.InitialFlowRate;
                    durationString = string.Format(Resources.GetString("Detail_Duration_Volumes"), fp.Amount, fp.InitialFlowRate, duration);
                }
            }
            else if (fp.Mode == (int)FlowParameters.VolumeMode.ByVolume)
            {
                if (fp.InitialFlowRate > 0.0f)
                {
                    duration = fp.Amount / fp.InitialFlowRate;
                    durationString = string.Format(Resources.GetString("Detail_Duration_Volume"), fp.Amount, fp.InitialFlowRate, duration);
                }
            }
            else
            {
                duration = fp.Amount;
                durationString = string.Format(Resources.GetString("Detail_Duration_Time"), fp.InitialFlowRate, duration);
            }
            if (duration > 0)
                seconds = (int)(duration * 60.0f);
            else
            {
                seconds = 0;
                durationString = string.Empty;
            }
            return seconds;
        }

        /// <summary>
        /// is startup needed?
        /// </summary>
        /// <returns>true or false</returns>
        public bool DailyStartupNeeded()
        {
            // No daily startup is ever requested by this class.
            return false;
        }

        /// <summary>
        /// is recondition needed?
        /// </summary>
        /// <returns>true or false</returns>
        public bool ReconditionNeeded()
        {
            // No reconditioning is ever requested by this class.
            return false;
        }

        /// <summary>
        /// Mark the current time as the beginning of a span of undisturbed idleness.
        /// </summary>
        public void GoIdle()
        {
            // UTC keeps the idle span free of local clock changes such as daylight-saving shifts.
            whenSetIdle = DateTime.UtcNow;
        }

        /// <summary>
        /// Minutes elapsed since the most recent parameterless call to GoIdle().
        /// </summary>
        public float MinutesSinceIdle
        {
            get
            {
                // MinValue means GoIdle was never called, so the longest possible idle time is
                // reported.
                if (whenSetIdle == DateTime.MinValue)
                    return float.MaxValue;
                else
                {
                    return (float)(DateTime.UtcNow - whenSetIdle).TotalMinutes;
                }
            }
        }

        /// <summary>
        /// The original CM reports one ColumnTemperature value and ignores n. Other models read
        /// zone n of TemperatureZones/Zone, where n is 1-based, and n of 0 or less returns -1.
        /// Values are parsed with a fixed numeric format, not the current culture.
        /// </summary>
        private float GetTemperature(string statusXml, int n)
        {
            float retVal = -1.0f;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(statusXml);
            XmlNode el = doc.DocumentElement;
            if (IsOriginalCM)
            {
                retVal = Convert.ToSingle(el["ColumnTemperature"].InnerText, AcquityResources.NumericFormat);
            }

            else if (n > 0)
            {
                XmlNodeList zones = el.SelectNodes("TemperatureZones/Zone");
                XmlNode zone = zones[n - 1];
                retVal = Convert.ToSingle(zone["ZoneTemperature"].InnerText, AcquityResources.NumericFormat);
            }
            return retVal;
        }

        /// <summary>
        /// add info about method to a list
        /// </summary>
        /// <param name="stringList">list to add info to</param>
        /// <param name="methodXML">method</param>
        /// <param name="nextMethodXML">another method</param>
        /// <remarks>used for addMethodDetails event on AMT, status/methodinfo on Connect web server</remarks>
        public void AppendMethodInfo(ArrayList stringList, string methodXML, string nextMethodXML)
        {
            // Adds two lines to stringList: the column line (or an offline valve line) and the
            // temperature line. With no method, the column is the active one and the temperature
            // is read live from the status for the next method's column, or the active one. With a
            // method, both come from the method and nextMethodXML is ignored.
            int columnNum = -1;
            int nextColumnNum = -1;
            float temperature = -1.0f;

            if (string.IsNullOrEmpty(methodXML))
            {
                columnNum = nextColumnNum = ActiveColumn;
                // Maps a 0-based column to a zone-map slot, so column 3 uses GetMapValue(4); only
                // columns 0 to 5 have an entry, which is why both branches check for less than 6.
                int[] lut = new int[]{0,1,2,4,6,7};
                string statusXml = this.StatusXml;
                if (String.IsNullOrEmpty(nextMethodXML))
                {
                    if (columnNum >= 0 && columnNum < 6)
                    {
                        int n = GetMapValue(lut[columnNum]);
                        temperature = GetTemperature(statusXml, n);
                    }
                }
                else
                {
                    CMMethod nextMethod = new CMMethod(nextMethodXML);
                    // The next method's column replaces the active one only for the temperature
                    // and the displayed number; columnNum stays the active column.
                    nextColumnNum = nextMethod.SelectedColumn;
                    if (nextColumnNum >= 0 && nextColumnNum < 6)
                    {
                        int n = GetMapValue(lut[nextColumnNum]);
                        temperature = GetTemperature(statusXml, n);
                    }
                }
            }
            else
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(methodXML);

                XmlNode settings = doc.DocumentElement.SelectSingleNode("//Settings");

                CMMethod method = new CMMethod(methodXML);

                // nextColumnNum stays -1 in this branch, so the active column is never shown.
                columnNum = method.SelectedColumn;
                temperature = method.Temperature;
            }

            // A missing column type falls back to the catalog's "Col_Default" entry; if that is
            // also missing, the name is empty and the volume is shown as 0.0.
            if (columnNum >= 0)
            {
                string ourColumnName = string.Empty;
                ColumnType ct = GetColumnType(columnNum);
                if(ct == null)
                {
                    cat.Load(false);    // load up contents of Columns.xml
                    ct = cat.GetColumnByName("Col_Default", false);
                }
                if (ct != null)
                    ourColumnName = ct.LocalName;
                stringList.Add(string.Format(Resources.GetString("Detail_Column"), columnNum + 1, ourColumnName, ct == null ? 0.0 : ct.ColumnVolume));
            }
            else
            {
                // either offline or the eCord is missing
                string s = Resources.GetString("ValvePos_Offline");	// default "unknown" state
                stringList.Add(string.Format(Resources.GetString("Detail_Valve"), s));
            }

            // Shows the next method's column when one was found, otherwise the current one, as a
            // 1-based number.
            int display = nextColumnNum;
            if (display == -1)
                display = columnNum;
            // A temperature of 0 or less, including the -1 from an unread zone, is shown as
            // temperature off.
            if (temperature > 0.0f)
                stringList.Add(string.Format(Resources.GetString("MethodDetail"), string.Format(Resources.GetString("Temperature"), display + 1, temperature)));
            else
                stringList.Add(string.Format(Resources.GetString("MethodDetail"), string.Format(Resources.GetString("Temperature_Off"), display + 1)));
        }

        public string GetControlPanelStatusInsertionText(string resID, string xml)
        {
            // NOP for generic column managers
            return null;
        }

        /// <summary>
        /// Change SSV if Automatic SSW are present and Column solvents are different then method solvents
        /// used by IHasSSVState.ChangeSSV command
        /// </summary>
        /// <param name="methodXML">method</param>
        /// <param name="solventIndex">index of solvent to be changed</param>
        /// <param name="fromSSVIndex">from SSV position</param>
        /// <param name="toSSVIndex">to SSV position</param>
        /// <returns>true or false</returns>
        public bool SSVChangeNeeded(string methodXML, out int solventIndex, out int fromSSVIndex, out int toSSVIndex)
        {
            // All three out values are -1 and no solvent-valve change is ever reported.
            int temp;
            toSSVIndex = temp = -1;
            fromSSVIndex = temp = temp;
            solventIndex = temp;
            return false;
        }

        /// <summary>
        /// is equilibration needed for a method
        /// </summary>
        /// <param name="methodXML">method</param>
        /// <returns>true or false</returns>
        public bool EquilNeeded(string methodXML)
        {
            // Equilibration is never requested through this call; TransitionTemperature handles
            // waiting during setup.
            return false;
        }

        /// <summary>
        /// setup the current method
        /// </summary>
        /// <param name="methodXML">method XML</param>
        /// <param name="bApplyInitialConditions">apply initial conditions</param>
        /// <param name="bDoNotRunEvents">do not execute user function events</param>
        /// <param name="xmlMethodParameters">configuration parameters (need not match method)</param>
        public void SetupMethod(string methodXML, bool bApplyInitialConditions, bool bDoNotRunEvents, string xmlMethodParameters)
        {
            // Does nothing when no instrument interface is attached.
            if (this.iCMInstr != null)
            {
                // Parsed once and kept so later calls can see the current method.
                amtCurrentMethod = new CMMethod(methodXML);
                int column = amtCurrentMethod.SelectedColumn;
                float temp = amtCurrentMethod.Temperature;

                if (amtCurrentMethod.IsStartup)       // don't move valve, it is in valvebypass by startup and xt doesn't cope with that
                {
                    // Startup methods set position and temperature directly and skip the
                    // instrument's method setup and the temperature wait.
                    this.ColumnPosition = column + 1;
                    this.SetColumnTemp(temp > 0.0f, temp);
                }
                else
                {
                    // Instrument setup runs first, then TransitionTemperature, which blocks until
                    // the zone is in band and any equilibration has passed, or the server stops
                    // threads.
                    iCMInstr.SetupMethod(methodXML, Convert.ToSByte(bApplyInitialConditions), Convert.ToSByte(bDoNotRunEvents), xmlMethodParameters);
                    TransitionTemperature(temp, column + 1);
                }

                // The 0-based column is handed to SetColumnContinue, which waits until
                // ColumnPosition equals column + 1.
                AutomationWorkerThread th = new AutomationWorkerThread("CMSetColumn", new ContinueWorkingDelegate(SetColumnContinue), column);
                ((IRemoteAutomation)Globals.Remote).KeepThread(th.Worker);
                th.Start();  // wait till setting column completes
                // A timeout is journaled as a fault but SetupMethod still returns normally.
                if (th.TimedOut)
                    AutomationJournal.JournalAdd(this, "Journal_ColumnSelectionFailed", Journal.Group.Fault, null);
            }
            return;
        }

        public void SetProperties(string methodXML)
        {
            // Module 3 is the same valve module used by every SetValvePosition call in this class.
            const int IPumpModule = 3;
            // just switch a column and set sactuator
            CMMethod amtCurrentMethod = new CMMethod(methodXML);

            // Unlike SetupMethod, this neither waits for the valve nor for temperature.
            this.SetValvePosition(IPumpModule, amtCurrentMethod.SelectedColumn + 1);

            float temp = amtCurrentMethod.Temperature;
            // A temperature of 0 or less switches column heating off.
            if (temp <= 0.0f)
                serverLib.IDiag.SetColumnTemp(Convert.ToSByte(false), 0.0f);
            else
                serverLib.IDiag.SetColumnTemp(Convert.ToSByte(true), temp);
        }

        public void GetRequiredResources(string methodXML, ref AutomationColumn[] columns, ref AutomationSolvent[] solvents)
        {
            // Only the selected column is marked; solvents are left as given.
            CMMethod mtd = new CMMethod(methodXML);

            // The 0-based index addresses the caller's array directly, so it must be longer than
            // the selected column.
            int index = mtd.SelectedColumn;
            if (index >= 0)
            {
                ColumnType t = GetColumnType(index);
                // A column with no known type is left unchanged in the caller's array.
                if (t != null)
                {
                    columns[index].Enabled = true;
                    columns[index].Name = t.LocalName;
                }
            }
            return;
        }

        #endregion

        public string MethodAutomationSettings(string methodXML, bool startup)
        {
            // No per-method automation settings are provided.
            return null;
        }

        #region IRemoteAMT Methods

        public bool IsAutomationEnabled()
        {
            // False when the broker cannot supply a server for this instrument's Name.
            return (AutomationServer != null) && AutomationServer.Enabled;
        }

        public bool IsAutomationEnabled(AutomationFunction f)
        {
            // The "g" format gives the enum member's name, so WashColumn is looked up as
            // "WashColumn".
            return IsAutomationEnabled() && AutomationServer.GetFunctionEnabled(f.ToString("g"));
        }

        public int GetAutomationState()
        {
            // 1 only when the server is both enabled and active, otherwise 0.
            int state = 0;
            if (!AutomationServer.Enabled || !AutomationServer.IsActive)
            {
                state = 0;      // NOP
            }
            else
            {
                state = 1;
            }

            return state;
        }

        public string GetAutomationError()
        {
            return AutoError;
        }

        public void SetAutomationError(string s)
        {
            // The "__Reset__" value resets the server and stores an empty string as the error
            // instead of the marker.
            if (s == "__Reset__")
            {
                AutomationServer.Reset();
                s = "";
            }
            AutoError = s;
        }

        public void JournalAdd(string msgResID, int icon, string xml)
        {
            // The integer is cast straight to Journal.Group with no range check.
            AutomationJournal.JournalAdd(msgResID, (Journal.Group)icon, xml);
        }

        public void OnSetupMethod(string methodXML, bool bApplyInitialConditions, bool bDoNotRunEvents, string xmlMethodParameters)
        {
            return;
        }

        public void OnStopMethod()
        {
            return;
        }

        public void OnRunFunction(AutomationFunction f, bool force, string xml)
        {
            // Forwards the request with this instrument's Name so the server knows which module
            // asked.
            AutomationServer.OnRunFunction(Name, f, force, xml);
        }

        public bool GetColumnPresent(int index)
        {
            // Presence comes from the server, not from the Columns array kept here.
            return AutomationServer.GetColumnPresent(index);
        }

        public bool GetSolventPresent(int index, int sel)
        {
            // Solvent presence is never reported.
            return false;
        }

        public string GetColumnId(int index)
        {
            return AutomationServer.GetColumnId(index);
        }

        public string GetSolvent(int index, int pos)
        {
            // The server is queried with this instrument's Name, index and position.
            return AutomationServer.GetSolvent(this.Name, index, pos);
        }

        #endregion

        #region IRemoteAMT ColumnActuator methods

        private bool TransitionTemperature(float setpoint, int column)
        {
            // Used only to flag WaitingForTemp and WaitingForTempEquil activities, which
            // IsWaitingForTemperature reads.
            IAutomationServer2 ias2 = this.AutomationServer as IAutomationServer2;
            // the zonemap for this instrument is physical in nature, but
            // here we've got a method that is working in terms of the static map.
            // so, first determine which of the 6 (9 lutB) positions we currently have
            int[] lut = new int[]{ 0, 1, 2, 4, 6, 7 };
            // The temperature is read from the zone the setpoint goes to below. The original CM
            // has a single temperature, so there the column is passed on as it is. Otherwise
            // column is 1-based and must be 1..6: column 1 maps to slot 0 and column 4 to slot 4,
            // for example, and that slot indexes the zonemap. A value outside that range throws
            // IndexOutOfRange.
            int zone = (setpoint > 0.0f && !this.IsOriginalCM) ? GetMapValue(lut[column - 1]) : column;
            // Read once to decide the direction of change before the new setpoint is sent.
            float currTemp = GetTemperature(this.StatusXml, zone);

            // A setpoint of 0 or less switches heating off and returns true without any wait.
            if (setpoint <= 0.0f)
                serverLib.IDiag.SetColumnTemp(Convert.ToSByte(false), 0.0f);
            else
            {
                string section = "TempEquilibration";
                // The dead band in degrees; a "TempEquilibration"/"Band" setting replaces 0.5.
                float defaultDeadBand = 0.5f;       // used if the XML doesn't specify one
                string tempDeadBand = AutomationSettings.LoadSystemSetting(section, "Band");
                if (!String.IsNullOrEmpty(tempDeadBand))
                    defaultDeadBand = float.Parse(tempDeadBand, System.Globalization.NumberFormatInfo.InvariantInfo);

                // Outside the band only: with setpoint 40, current 38 and band 0.5, increasing is
                // true; with current 39.8 neither is, so no wait or equilibration follows.
                bool increasing = (setpoint > currTemp + defaultDeadBand);
                bool decreasing = (setpoint < currTemp - defaultDeadBand);
                bool changing = (increasing || decreasing);

                // When set, cooling is not waited for and only rising temperatures get an
                // equilibration period.
                bool increaseOnly = (AutomationSettings.LoadSystemSetting(section, "IncreaseOnly") == "true");

                if (this.IsOriginalCM)
                {
                    this.SetTemperature(setpoint.ToString("F1", System.Globalization.NumberFormatInfo.InvariantInfo));
                }
                else
                {
                    // request the column's zone to be at the given temperature
                    this.SetTempZone(zone, setpoint);
                }

                // The setpoint has been sent, but a stopping server skips all waiting and reports
                // false.
                if (!this.AutomationServer.IsThreadEnabled)  // if stopping, get out asap
                    return false;

                // No polling when simulated, when cooling is allowed to proceed unwatched, or when
                // already in band.
                bool ready = this.AutomationServer.SimulationMode || (decreasing && increaseOnly) || !changing;

                if (!ready)
                {
                    ias2.SetActivity(AutomationActivity.WaitingForTemp, true);
                    AutomationJournal.JournalAdd(this, "Journal_SettingTemperature", Journal.Group.Temperature,
                                                 Journal.Detail(new string[]{setpoint.ToString("F1", System.Globalization.NumberFormatInfo.InvariantInfo), defaultDeadBand.ToString("F1", System.Globalization.NumberFormatInfo.InvariantInfo)},null));
                }
                while (!ready)
                {
                    // Polls every two seconds; with setpoint 40 and band 0.5, ready means 39.5 to
                    // 40.5 inclusive.
                    System.Threading.Thread.Sleep(2000);

                    if (!this.AutomationServer.IsThreadEnabled) // if stopping, get out asap
                    {
                        // The activity flag is cleared before each early return so
                        // IsWaitingForTemperature does not stay set.
                        ias2.SetActivity(AutomationActivity.WaitingForTemp, false);
                        return false;
                    }

                    currTemp = GetTemperature(this.StatusXml, zone);
                    ready = (currTemp >= (setpoint - defaultDeadBand)) && (currTemp <= (setpoint + defaultDeadBand));
                }
                ias2.SetActivity(AutomationActivity.WaitingForTemp, false);

                
                // Equilibration runs only after a real change, when the "Enable" setting is "true"
                // and the change was not a fall while increaseOnly is set.
                bool eq = false;
                // Minutes; a "Time" setting replaces 30.
                float eqTime = 30.0f;       // defaults
                if(changing)
                    eq = (AutomationSettings.LoadSystemSetting(section, "Enable") == "true") &&
                                       (!increaseOnly || (increaseOnly && increasing));
                if (eq)
                {
                    string tempEqTime = AutomationSettings.LoadSystemSetting(section, "Time");
                    if (!String.IsNullOrEmpty(tempEqTime))
                        eqTime = float.Parse(tempEqTime, System.Globalization.NumberFormatInfo.InvariantInfo);

                    ias2.SetActivity(AutomationActivity.WaitingForTempEquil, true);
                    AutomationJournal.JournalAdd(this, "Journal_EquilibratingTemperature", Journal.Group.Temperature,
                                                 Journal.Detail(new string[] { eqTime.ToString("F1", System.Globalization.NumberFormatInfo.InvariantInfo) }, null));

                    // Local clock time measures the wait; it runs until eqTime minutes have
                    // passed, checking once a second.
                    DateTime start = System.DateTime.Now;
                    TimeSpan ts = System.DateTime.Now - start;
                    while (ts.TotalMinutes < eqTime)
                    {
                        // Feeds SecondsRemaining: with eqTime 30 and 10.5 minutes gone, 1170
                        // seconds are reported.
                        automationSecondsRemaining = (int)(60.0 * (eqTime - ts.TotalMinutes));  // AMT wants seconds

                        if (!this.AutomationServer.IsThreadEnabled)   // if stopping, get out asap
                        {
                            ias2.SetActivity(AutomationActivity.WaitingForTempEquil, false);
                            return false;
                        }

                        System.Threading.Thread.Sleep(1000); // Wait for 1 sec
                        ts = System.DateTime.Now - start;
                    }
                    ias2.SetActivity(AutomationActivity.WaitingForTempEquil, false);
                }
            }
            // True whenever the wait was not cut short by the server stopping threads.
            return true;
        }

        public bool ChangeFlow(IFlowParameters2 flow)
        {
            // Nothing happens, and false is returned, unless both a positive temperature and a
            // positive column position are given.
            if (flow != null && flow.TemperatureSetting > 0.0f && flow.ColumnPosition > 0)
            {
                float temp = (float)flow.TemperatureSetting;
                int column = flow.ColumnPosition;

                // The position is 1-based, as TransitionTemperature takes it.
                TransitionTemperature(temp, column);
                // True even when TransitionTemperature returned early because threads were
                // stopped.
                return true;
            }
            return false;
        }

        #endregion

        #region IRemoteAMT ColumnManager methods

        // validate - used to be done in managerbase2/3, but was removed because it is out of date as of I128
        // so do it here. Check for missing columns only.
        public bool ValidateMethod(string methodXML)
        {
            // Only the presence of a known column type for the selected column is checked.
            CMMethod method = new CMMethod(methodXML);
            bool retVal = (GetColumnType(method.SelectedColumn) != null);
            
            if (!retVal)
            {
                // The 1-based column number goes into both the error text and the journal detail.
                string c = (method.SelectedColumn + 1).ToString();
                SetAutomationError(string.Format(Resources.GetString("Journal_ColumnMissing"), c));
                AutomationJournal.JournalAdd(this, "Journal_ColumnMissing", Journal.Group.Fault, Journal.Detail(new string[] {c}, null));
            }
            return retVal;
        }

        #endregion

        #region IRemoteAutomationEx2 methods

        public uint SecondsRemaining 
        {
            get 
            { 
                // A countdown that went below zero is reported as 0 because the result is
                // unsigned.
                return (uint) (automationSecondsRemaining > 0 ? automationSecondsRemaining : 0);
            }
        }

        public IAutomationServer AutomationServer
        {
            get
            {
                // Looked up by Name on every access, so it follows whatever server the broker
                // currently holds; null when the broker is not an IBroker2.
                IBroker2 broker = Globals.Broker as IBroker2;
                if (broker != null)
                    return broker.GetAutomationServerById(Name);
                else
                    return null;
            }
        }

        public IAutomationJournal AutomationJournal
        {
            get
            {
                // The server object itself serves as the journal, so journal calls fail the same
                // way when no server is found.
                IAutomationServer server = this.AutomationServer;
                return server;
            }
        }

        public void ResetAutomation()
        {
			// Clears the function and countdown only; AutoError is left as it was.
			currentFunction = AutomationFunction.None;
	        automationSecondsRemaining = 0;
            return;
        }

        #endregion

        #region IRemoteAMT ValvePosition methods

        public int ColumnPosition
        {
            get
            {
                // 1-based: active column 0 reads as 1, and an ActiveColumn of -1 reads as 0.
                return this.ActiveColumn + 1;
            }
            set
            {
                // Position 0 is sent to the valve as -2; any other value is passed as the 1-based
                // column.
                if (value == 0)
                    this.SetValvePosition(3, -2);
                else
                    this.SetValvePosition(3, value);
            }
        }

        public int ColumnPositionFromMethod(string methodXML)
        {
            // Returns the 0-based SelectedColumn, unlike ColumnPosition, which is 1-based.
            CMMethod mtd = new CMMethod(methodXML);
            return mtd.SelectedColumn;
        }

        /// <summary>
        /// Builds the pump XML for storing the current column. Null unless a change is needed or
        /// forced and the column type is known. Its type and its parameters' position both come
        /// from currentIndex.
        /// </summary>
        public string GetStoreColumnPumpXml(string xml, bool force)
        {
            int currentIndex = -1;
            int nextIndex = -1;

            string flowXml = null;

            // currentIndex is the active column and nextIndex the method's; during a store or wash
            // both come back -1 and b is false, so only force gets past.
            bool b = CSVChangeNeeded(xml, out currentIndex, out nextIndex);
            if (b || force)
            {
                ColumnType columnType = GetColumnType(currentIndex);
                if(columnType != null)
                {
                    ColumnParameters columnParameters = new ColumnParameters(ColumnParameters.ColumnParameterType.Storage, columnType, currentIndex + 1);

                    //redundant logic to maintain delphi 
                    FlowParameters flow = columnParameters.Flow;
                    // Produces, for example,
                    // <SetFlowParameters><FlowRate>0.3</FlowRate><CompositionA>50.00</CompositionA><SolventA>1</SolventA>…</SetFlowParameters>,
                    // with one composition and solvent pair per solvent entry.
                    flowXml = "<SetFlowParameters>" +
                              "<FlowRate>" + flow.InitialFlowRate.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "</FlowRate>";
                    for (int i = 0; i < flow.Solvent.GetLength(0); i++)
                    {
                        string zcol = ((char)(65 + i)).ToString();
                        // Percent is written with two decimals and a decimal point, as the flow
                        // rate is.
                        flowXml += String.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "<Composition{0}>{1:F2}</Composition{0}>", zcol, flow.Solvent[i].Percent);
                        // The solvent position is written as plain text beside each composition,
                        // with the same letter.
                        flowXml += String.Format("<Solvent{0}>{1}</Solvent{0}>", zcol, flow.Solvent[i].Position);
                    }
                    flowXml += "</SetFlowParameters>";
                }
            }

            return flowXml;
        }

        public string GetWashColumnPumpXml(string xml, bool force)
        {
            int currentIndex = -1;
            int nextIndex = -1;

            string flowXml = null;

            bool b = CSVChangeNeeded(xml, out currentIndex, out nextIndex);
            if (b || force)
            {
                // Washing targets the method's column, nextIndex, where storage uses the current
                // one.
                ColumnType columnType = GetColumnType(nextIndex);
                if (columnType != null)
                {
                    ColumnParameters columnParameters = new ColumnParameters(ColumnParameters.ColumnParameterType.Flush, columnType, nextIndex + 1);

                    FlowParameters flow = columnParameters.Flow;
                    // Besides rate and compositions, wash XML also carries ramp, pressure alarm
                    // and limit, and the temperature switch and value.
                    flowXml = "<SetFlowParameters>" +
                              "<FlowRate>" + flow.InitialFlowRate.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "</FlowRate>" +
                              "<FlowRamp>" + flow.FlowRamp.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "</FlowRamp>" +
                              "<PressureAlarm>" + (flow.PressureAlarm ? "true" : "false") + "</PressureAlarm>" +
                              "<PressureLimit>" + flow.PressureLimit.ToString() + "</PressureLimit>" +
                              "<SetTemperature>" + (flow.SetTemperature ? "true" : "false") + "</SetTemperature>" +
                              "<Temperature>" + flow.Temperature.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "</Temperature>";
                    for (int i = 0; i < flow.Solvent.GetLength(0); i++)
                    {
                        // Letters run from A for solvent 0 upward, as in the store XML.
                        string zcol = ((char)(65 + i)).ToString();
                        flowXml += String.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "<Composition{0}>{1:F2}</Composition{0}>", zcol, flow.Solvent[i].Percent);
                        flowXml += String.Format("<Solvent{0}>{1}</Solvent{0}>", zcol, flow.Solvent[i].Position);
                    }
                    flowXml += "</SetFlowParameters>";
                }
            }

            return flowXml;
        }

        /// <summary>
        /// do nothing
        /// </summary>
        /// <returns>return value</returns>
        public bool AdvanceStartup()
        {
            // NOP - support done in autostart.cs
            return true;
        }

        public string RestoreSettings(bool isAMT, bool isShutdown)
        {
            CMStartupSettingsBase mtd;
            // Shutdown and startup settings are kept in separate objects tied to this instrument's
            // Name and the AMT flag.
            if (isShutdown)
                mtd = new CMRemoteShutdownSettings(Name, isAMT);
            else
                mtd = new CMRemoteStartupSettings(Name, isAMT);
            string retVal = mtd.Restore();
            // For shutdown, the Detail text of the two settings is filled in when their Value is
            // "true"; both Setting nodes must exist in the restored XML.
            if (isShutdown)
            {
                XmlDocument doc2 = new XmlDocument();
                doc2.LoadXml(retVal);
                XmlNode el = doc2.SelectSingleNode(String.Format("//Settings/Setting[@name='{0}']", "ShutdownTemperatureOff"));
                if (el["Value"].InnerText == "true")
                    el["Detail"].InnerText = Resources.GetString("Shutdown_TemperatureOff");
                el = doc2.SelectSingleNode(String.Format("//Settings/Setting[@name='{0}']", "ShutdownValveBypass"));
                if (el["Value"].InnerText == "true")
                    el["Detail"].InnerText = Resources.GetString("Shutdown_ValveBypass");
                retVal = doc2.OuterXml;
            }
            return retVal;
        }

        public void StoreSettings(bool isAMT, bool isShutdown, string xml)
        {
            CMStartupSettingsBase mtd;
            // The given XML is handed to the settings object, which then saves it.
            if (isShutdown)
                mtd = new CMRemoteShutdownSettings(Name, isAMT, xml);
            else
                mtd = new CMRemoteStartupSettings(Name, isAMT, xml);

            mtd.Store();
        }

        public void InterruptStartup()
        {
            // Does not stop the startup thread; with the stage at Null, StartupProc's wait loops
            // end on their next check.
            SetState(StState.Idle);
            StartupStage = (int)Stage.Null;
        }

        void SetState(StState newState)
        {
            // Assigns only on an actual change of state.
            if (startupState != newState)
            {
                startupState = newState;
                return;
            }
        }

        public bool LogResult(bool isAMT, string functionName, string instrumentName, string context)
        {
            // No result is logged; the call always reports success.
            bool retVal = true;

            return retVal;
        }

        public bool RunStartup(bool isAMT, bool _deferSetupMethod)
        {
            // Stored before the running check, so a rejected call still changes what the next
            // StartupProc does.
            deferSetupMethod = _deferSetupMethod;
            // A startup already in progress is not restarted; its stage is reset to Null, which
            // lets its wait loops finish, and false is returned.
            if ((startupThread != null) && startupThread.IsAlive)
            {
                StartupStage = (int)Stage.Null;
                return false;
            }

            try
            {
                startupThread = new Thread(new ParameterizedThreadStart(StartupProc));
                startupThread.Name = String.Format("Startup Thread - {0}", Name);
                // isAMT is boxed and unpacked in StartupProc.
                startupThread.Start(isAMT);
                return true;
            }
            catch (Exception e)
            {
                // A failure to create or start the thread is logged and reported as false.
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotenBSM.RunStartup");
                return false;
            }
        }

        public bool RunShutdown(bool isAMT)
        {
            // Settings are restored fresh on each call.
            CMRemoteShutdownSettings setData = new CMRemoteShutdownSettings(Name, isAMT);
            setData.Restore();

            // True only when at least one shutdown action was configured.
            if (setData.Parameters.shutdownTemperatureOff || setData.Parameters.shutdownValveBypass)
            {
                if (setData.Parameters.shutdownTemperatureOff)
                {
                    if (this.IsOriginalCM)
                        SetColumnTemp(false, 0.0f);
                    else
                    {
                        // The same six zone-map slots as the column lookup table in
                        // AppendMethodInfo are each set to 0 degrees.
                        this.SetTempZone(GetMapValue(0), 0.0f);
                        this.SetTempZone(GetMapValue(1), 0.0f);
                        this.SetTempZone(GetMapValue(2), 0.0f);
                        this.SetTempZone(GetMapValue(4), 0.0f);
                        this.SetTempZone(GetMapValue(6), 0.0f);
                        this.SetTempZone(GetMapValue(7), 0.0f);
                    }
                }

                // Setting ColumnPosition to 0 sends valve position -2.
                if (setData.Parameters.shutdownValveBypass)
                    this.ColumnPosition = 0;
                return true;
            }
            return false;
        }

        public int StartupStage
        {
            get
            {
                return (int)startupStage;
            }
            set
            {
                // The integer is cast to Stage without a range check.
                startupStage = (Stage)value;
            }
        }
        public void ApplyMethod(bool isAMT) { }
        public StState StartupState
        {
            get
            {
                return startupState;
            }
        }

        void StartupProc(object _isAMT)
        {
            // With deferral set, neither the valve, the temperature nor the startup state is
            // touched.
            if (deferSetupMethod)
                return;
            bool isAMT = (bool)_isAMT;
            CMRemoteStartupSettings data = new CMRemoteStartupSettings(Name, isAMT);
            // Restore loads data.Parameters, which supplies the valve position and temperature
            // below.
            string xml = data.Restore();

            StartupStage = (int)Stage.Null;
            SetState(StState.Starting);

            try
            {
                int valvePosition = data.Parameters.valvePosition;
                float valveTemperature = data.Parameters.temperature;

                // The valve is switched before the temperature is set, with a three-second pause
                // between them.
                SetValvePosition(3, valvePosition);	// Switch to selected column
                System.Threading.Thread.Sleep(3000);
                // A temperature of 0 or less switches heating off.
                SetColumnTemp(valveTemperature > 0.0f, valveTemperature);
                // Waits in two-second steps until the instrument is idle, unless the stage has
                // already returned to Null.
                while (!IsIdle && ((Stage)StartupStage != Stage.Null))
                {
                    System.Threading.Thread.Sleep(2000);
                }
                // Then waits until something outside this method resets the stage to Null.
                while ((Stage)StartupStage != Stage.Null)
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception e)
            {
                // Errors are logged; the state is still returned to Idle below.
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteSM.RunStartup");
            }

            // Every path that starts the procedure ends with the stage at Null and the state Idle.
            StartupStage = (int)Stage.Null;
            SetState(StState.Idle);
        }

        #endregion

        #region IRemoteAmt2 Properties

        public override bool IsWaitingForTemperature
        {
            get
            {
                // Server activities count only when automation is enabled.
                bool amtwaiting = false;
                if (IsAutomationEnabled())
                {
                    IAutomationServer2 ias2 = this.AutomationServer as IAutomationServer2;
                    // These are the flags TransitionTemperature raises while polling or
                    // equilibrating.
                    amtwaiting = (ias2.GetActivity(AutomationActivity.WaitingForTemp) || 
                                  ias2.GetActivity(AutomationActivity.WaitingForTempEquil));
                }
                // True when either the base class's own flag or an automation wait is set.
                return isWaitingForTemperature | amtwaiting;
            }
        }

        #endregion
    }
}
