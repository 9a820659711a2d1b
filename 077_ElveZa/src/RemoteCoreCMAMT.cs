// disable obsolete warning
#pragma warning disable 612

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Xml;
using SystemXml = System.Xml;

using ElveZa.CommonForms;
using ElveZa.Remote;

namespace ElveZa
{
  /// <summary>
  /// Column manager automation layer: keeps a per-column resource table, runs timed wash and store
  /// flows on worker threads, applies method column and temperature settings, builds pump flow XML
  /// for column changes, and drives startup and shutdown from saved settings. Most state lives in
  /// the fields below, shared by the public calls and by the worker thread delegates.
  /// </summary>
  public class RemoteCoreCMAMT : RemoteCoreCM, IAutomationBase, IRemoteAMT, IColumnManagerBase
  {
    /// <summary>
    /// Changed only through SetState and read through StartupState. StartupProc sets it to Running
    /// while it works and to NotRunning when it ends; InterruptStartup also sets NotRunning.
    /// </summary>
    protected StState startupState;
    /// <summary>
    /// Replaced with a freshly parsed method on each SetupMethod call. ValidateMethod declares a
    /// local of the same name, so validation does not touch this field.
    /// </summary>
    private CMMethod amtCurrentMethod = null; // = amt method not yet loaded
    /// <summary>
    /// WashColumn and StoreColumn set this to the profile duration. DecrementSecondsRemaining
    /// lowers it by one on each worker loop, and ColumnContinue stops the worker once it reaches 0.
    /// SecondsRemaining reports any negative value as 0, and ResetAutomation zeroes it.
    /// </summary>
    private int automationSecondsRemaining = 0;
    /// <summary>
    /// Starts as the enum's zero value. CSVChangeNeeded reads it to skip the column comparison
    /// while a store or wash is in progress.
    /// </summary>
    private AutomationFunction currentFunction = 0;
    /// <summary>
    /// AutomationStatusXml appends this as an extra element when it is non-empty.
    /// SetAutomationError turns the reset sentinel into an empty string here.
    /// </summary>
    private string automationError = null;
    /// <summary>
    /// DateTime.MinValue marks that GoIdle has never been called; MinutesSinceIdle then reports
    /// float.MaxValue.
    /// </summary>
    private DateTime whenSetIdle = DateTime.MinValue;
    /// <summary>
    /// Built lazily by the Columns getter. Any assignment to Columns clears it so that the next
    /// read rebuilds it.
    /// </summary>
    private AutomationColumn[] columns = null;
    /// <summary>
    /// Created once here and loaded on demand in GetColumnType before each catalog query.
    /// </summary>
    private ColumnCatalog cat = null;

    public RemoteCoreCMAMT()
      : base()
    {
      cat = new ColumnCatalog();
    }

    #region IRemoteAMT Members
    // primary service

    public AutomationFunction AutoFunction
    {
      get
      {
        return currentFunction;
      }
      set
      {
        currentFunction = value;
      }
    }

    public string AutoError
    {
      get
      {
        return automationError;
      }
      set
      {
        automationError = value;
      }
    }

    /// <summary>
    /// Requires StatusXml to be well-formed, or LoadXml throws. The result is the root's InnerXml,
    /// so callers get the child elements without the enclosing root tag. AutomationError is added
    /// last, only when AutoError is non-empty.
    /// </summary>
    public string AutomationStatusXml
    {
      get
      {
        string statusXml = StatusXml;

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(statusXml);

        if (!String.IsNullOrEmpty(AutoError))
        {
          XmlElement xmlAutoError = doc.CreateElement("AutomationError");
          xmlAutoError.InnerText = AutoError;
          doc.DocumentElement.AppendChild(xmlAutoError);
        }

        return doc.DocumentElement.InnerXml;
      }
    }

    /// <summary>
    /// Linear search of LogicalToPhysicalMap for the logical index whose entry equals
    /// physicalIndex, or -1 if there is none. Example: map {2, 0, 1} with physicalIndex 0 returns
    /// 1.
    /// </summary>
    private int ColumnNumber(int physicalIndex)
    {
      int[] map = LogicalToPhysicalMap;
      for (int i = 0; i < map.Length; i++)
        if (physicalIndex == map[i])
          return i;
      return -1;
    }

    // change the state of specific resources

    public void SetColumnStored(int index, bool sw)
    {
      // Reading Columns may build the table first. An index outside 0..NumColumns-1, or an empty
      // table, is ignored without error.
      AutomationColumn[] columns = Columns;
      if (columns != null && NumColumns > 0 && index >= 0 && index < NumColumns)
      {
        columns[index].Stored = sw;
      }
    }

    /// <param name="index">Zero-based index of the column</param>
    /// <param name="sw">If true the column is present, false otherwise</param>
    public void SetColumnPresent(int index, bool sw)
    {
      // Same bounds rule as SetColumnStored: out-of-range indexes change nothing.
      AutomationColumn[] columns = Columns;
      if (columns != null && NumColumns > 0 && index >= 0 && index < NumColumns)
        columns[index].Present = sw;
    }

    public void SetSolventPresent(int index, int sel, bool sw)
    {
      ;
    }

    public AutomationColumn[] Columns
    {
      // Builds the table once. NumColumns is read only after ConfigurationXml, and each entry is
      // named by its 1-based position, so three columns become "1", "2" and "3". When NumColumns
      // is 0 or less, the table stays null, null is returned, and the build is retried on the next
      // read.
      get
      {
        if (columns == null)
        {
          string statusXml = ConfigurationXml;  // forces a cache fill
          int columnsShallHave = NumColumns;
          if (columnsShallHave > 0)
          {
            columns = new AutomationColumn[columnsShallHave];
            string cname;
            for (int i = 0; i < columnsShallHave; i++)
            {
              int col = ColumnNumber(i);
              cname = (i + 1).ToString();
              columns[i] = new AutomationColumn(cname, cmID);
            }
          }
        }
        return columns;
      }
      // The assigned value is discarded. Assigning only clears the cache so that the next get
      // rebuilds it from NumColumns.
      set
      {
        columns = null;
      }
    }

    public AutomationSolvent[] Solvents
    {
      get
      {
        // not yet supported for C&M
        return null;
      }
    }

    // perform method setup
    /// <summary>
    /// Determine if a column change is needed
    /// </summary>
    /// <param name="methodXML">Method data. A CMMethod wants this.</param>
    /// <param name="fromCSVIndex">Returns the active column, or -1.</param>
    /// <param name="toCSVIndex">Returns the method's column, or -1.</param>
    /// <returns>True if the method's column differs from the active column</returns>
    public bool CSVChangeNeeded(string methodXML, out int fromCSVIndex,
      out int toCSVIndex)
    {
      // Both outputs default to -1. While a store or wash is running, callers receive -1, -1 and
      // false.
      fromCSVIndex = toCSVIndex = -1;
      bool change = false;

      // skipped while washing or storing the columns
      if (currentFunction != AutomationFunction.CMStoreColumn
        && currentFunction != AutomationFunction.CMWashColumn)
      {
        // must be setting us up for a method
        CMMethod meth = new CMMethod(methodXML);
        int activeCol = ActiveColumn;
        int methodCol = meth.SelectedColumn; // 0-based
        // Example: active column 0 and method column 2 give true, with from = 0 and to = 2. The
        // indexes are 0-based.
        change = (activeCol != methodCol);
        fromCSVIndex = activeCol;
        toCSVIndex = methodCol;
      }
      return change;
    }

    public void ChangeSSV(string methodXML, bool force)
    {
      ;
    }

    /// <summary>
    /// Resolves a 0-based column index through the "Columns" system setting, keyed by its 1-based
    /// name. Index 1 reads "Column2". "__NoColumn__" gives null. "__Current__" reads the fitted
    /// column's part number from live status XML. Any other value is treated as a catalog ID.
    /// </summary>
    private ColumnType GetColumnType(int columnIndex)
    {
      string pn = AutomationSettings.LoadSystemSetting("Columns",
        string.Format("Column{0}", columnIndex + 1));

      if (pn == "__NoColumn__")
        return null;

      else if (pn == "__Current__")
      {
        ColumnType col = null;
        IRemoteAutomation rc = Globals.s_IRemote as IRemoteAutomation;
        string xml = rc.StatusXml;
        if (!String.IsNullOrEmpty(xml))
        {
          XmlDocument doc = new XmlDocument();
          doc.LoadXml(xml);
          // The eCord node is chosen by 1-based position. Column index 1 reads eCord2/PartNumber.
          // A missing node or empty status XML leaves the result null.
          string xp = String.Format("//Modules/Module/eCord{0}/PartNumber", columnIndex + 1);
          XmlNode xpn = doc.DocumentElement.SelectSingleNode(xp);
          if (xpn != null)
          {
            cat.Load(false);
            List<ColumnType> cols = cat.GetColumnsByPartNumber(xpn.InnerText);
            if (cols != null && cols.Count > 0)
            {
              foreach (ColumnType c in cols)
              {
                // Among catalog entries with this part number, only a Talrelor column with an eCord
                // is accepted. If none qualifies, the result is null.
                if (c.Vendor == "Talrelor" && c.HasEcord)
                {
                  col = c;
                  break;
                }
              }
            }
          }
        }
        return col;
      }
      else
      {
        cat.Load(false);
        return cat.GetColumnById(pn);
      }
    }

    /// <summary>
    /// Uses the method's selected column when methodXML is given, otherwise the active column. It
    /// then builds journal text from the column's Wash profile and, if the duration is positive,
    /// moves the valve, sets the flow and runs a countdown worker. Nothing happens when the index
    /// is out of range, the profile is disabled, or the duration is 0.
    /// </summary>
    public void WashColumn(string methodXML, bool force)
    {
      // get profile
      int idx;
      if (methodXML != null)
        idx = ColumnPositionFromMethod(methodXML);
      else
        idx = ActiveColumn; // 0-based
      if (idx >= 0 && idx < NumColumns)
      {
        ColumnType col = GetColumnType(idx);
        ColumnParameters profile = new ColumnParameters(ColumnParameters.ColumnParameterType.Wash, col);
        // wash parameters
        if (profile != null && profile.Enabled)
        {
          // determine solvents - first calculate the number of composition values
          int compSize = 4;  // assume 4 compositions; size it correctly below
          IInstrumentBase pump = Globals.s_IRemote.RemoteSystem.Pump(0);
          if (pump is IPumpBase3)
            compSize = ((IPumpBase3)pump).Composition.GetLength(0);
          string compStr = "";
          // Each line is lettered A, B, C and so on from its index. A position of 0 or less is
          // shown blank, and lines are joined with ", ". Two entries give "A…, B…".
          for (int i = 0; i < compSize; i++)
          {
            string c;
            if (profile.Flow.Solvent[i].Position > 0)
              c = String.Format(Resources.GetString("Detail_Composition"),
                ((char)('A' + i)).ToString(), profile.Flow.Solvent[i].Position, profile.Flow.Solvent[i].Percent);
            else
              c = String.Format(Resources.GetString("Detail_Composition"),
                ((char)('A' + i)).ToString(), "", profile.Flow.Solvent[i].Percent);

            if (i == 0)
              compStr = c;
            else
              compStr = compStr + ", " + c;
          }
          string colString = String.Format(Resources.GetString("Detail_Column"),  // no round - use idx
            idx + 1, profile.ColumnName, profile.ColumnVolume.ToString());
          string durationStr;
          // Returns whole seconds; 0 means the flow could not be timed, and the wash is then
          // skipped.
          int seconds = GetDurationInfo(profile.Flow, out durationStr);

          // In simulation mode the wash runs only when forced.
          if (seconds > 0 && (force || !AutomationServer.SimulationMode))
          {
            AutomationJournal.JournalAdd("Journal_StartWashColumn",
              Journal.Group.AutomationRemoteApplication,
              Journal.Detail(
              new string[] { (idx + 1).ToString(), (seconds / 60.0f).ToString("F2", System.Globalization.NumberFormatInfo.InvariantInfo) },
              new string[] { colString, compStr, durationStr }));

            try
            {
              // The valve takes a 1-based position, so the 0-based idx is shifted by one.
              SetValvePosition((int)InstrumentMethodCodes.Column, idx + 1);
              AutomationServer.ChangeFlow(profile.Flow);

              // The function is set before the worker starts so that CSVChangeNeeded and status
              // readers see a wash in progress. It is set back to CMNone once Start returns.
              AutoFunction = AutomationFunction.CMWashColumn;
              automationSecondsRemaining = seconds;

              // The worker repeats while ColumnContinue is true, calling DecrementSecondsRemaining
              // on each loop. The time per loop is set inside AutomationWorkerThread. MaxRetries
              // is 0 and the thread is handed to the remote automation object to keep.
              AutomationWorkerThread t2 = new AutomationWorkerThread("CMWashColumn", new ContinueWorkingDelegate(ColumnContinue));
              ((IRemoteAutomation)Globals.Remote).KeepThread(t2.Worker);
              t2.MaxRetries = 0;
              t2.LoopWorker = new WorkerLoopDelegate(DecrementSecondsRemaining);
              t2.Start();
              AutoFunction = AutomationFunction.CMNone;
            }
            catch (Exception)
            {
              // Any failure while moving the valve, changing the flow or starting the worker is
              // journaled as a warning, and AutoFunction is left at CMError.
              AutomationJournal.JournalAdd("Journal_WashThreadFailed", Journal.Group.Warning);
              AutoFunction = AutomationFunction.CMError;
            }
          }
        }
      }
    }

    private bool SetColumnContinue(object o)
    {
      // o is the boxed 0-based column. The worker keeps waiting while threads are enabled and the
      // valve has not reached idx + 1. Example: idx 2 waits until ColumnPosition is 3.
      int idx = (int)o;
      return AutomationServer.IsThreadEnabled && ColumnPosition != (idx + 1);
    }
    private void DecrementSecondsRemaining()
    {
      automationSecondsRemaining--;
    }
    private bool ColumnContinue(object o)
    {
      // Ends the wash or store countdown when threads are disabled or the remaining seconds reach
      // 0.
      return AutomationServer.IsThreadEnabled && automationSecondsRemaining > 0;
    }

    /// <summary>
    /// Follows the same steps as WashColumn but always uses the active column and ignores
    /// methodXML. It reads the Store profile and returns at once when no column type resolves. It
    /// changes the flow without moving the valve.
    /// </summary>
    public void StoreColumn(string methodXML, bool force)
    {
      // get profile
      int idx = ActiveColumn; // 0-based
      if (idx >= 0 && idx < NumColumns)
      {
        ColumnType col = GetColumnType(idx);
        if (col == null)
          return;
        ColumnParameters profile = new ColumnParameters(ColumnParameters.ColumnParameterType.Store, col);

        // The non-short-circuit "|" evaluates both operands; with bools the result equals "||". A
        // forced store runs even when the profile is disabled.
        if (profile.Enabled | force)
        {
          // determine solvents - first calculate the number of composition values
          int compSize = 4;  // assume 4 compositions; size it correctly below
          IInstrumentBase pump = Globals.s_IRemote.RemoteSystem.Pump(0);
          if (pump is IPumpBase3)
            compSize = ((IPumpBase3)pump).Composition.GetLength(0);
          string compStr = "";
          for (int i = 0; i < compSize; i++)
          {
            string c;
            if (profile.Flow.Solvent[i].Position > 0)
              c = String.Format(Resources.GetString("Detail_Composition"),
                ((char)('A' + i)).ToString(), profile.Flow.Solvent[i].Position, profile.Flow.Solvent[i].Percent);
            else
              c = String.Format(Resources.GetString("Detail_Composition"),
                ((char)('A' + i)).ToString(), "", profile.Flow.Solvent[i].Percent);

            if (i == 0)
              compStr = c;
            else
              compStr = compStr + ", " + c;
          }
          string colString = String.Format(Resources.GetString("Detail_Column"), // don't round, use idx
                  idx + 1, profile.ColumnName, profile.ColumnVolume.ToString());
          string durationStr;
          int seconds = GetDurationInfo(profile.Flow, out durationStr);
          // A positive duration is still required even when forced; a zero duration skips the
          // store.
          if (seconds > 0 && (force || !AutomationServer.SimulationMode))
          {
            AutomationJournal.JournalAdd("Journal_StartStoreColumn",
              Journal.Group.AutomationRemoteApplication,
              Journal.Detail(
              new string[] { (idx + 1).ToString(), (seconds / 60.0f).ToString("F2", System.Globalization.NumberFormatInfo.InvariantInfo) },
              new string[] { colString, compStr, durationStr }));

            try
            {
              AutomationServer.ChangeFlow(profile.Flow);

              AutoFunction = AutomationFunction.CMStoreColumn;
              automationSecondsRemaining = seconds;

              AutomationWorkerThread t2 = new AutomationWorkerThread("CMStoreColumn", new ContinueWorkingDelegate(ColumnContinue));
              ((IRemoteAutomation)Globals.Remote).KeepThread(t2.Worker);
              t2.MaxRetries = 0;
              t2.LoopWorker = new WorkerLoopDelegate(DecrementSecondsRemaining);
              t2.Start();
              AutoFunction = AutomationFunction.CMNone;
            }
            catch (Exception)
            {
              AutomationJournal.JournalAdd("Journal_StoreThreadFailed", Journal.Group.Warning);
              AutoFunction = AutomationFunction.CMError;
            }
          }
        }
      }
    }

    /// <summary>
    /// The intermediate value is in minutes and is converted to whole seconds at the end. Volumes
    /// mode uses ColumnVolume × Amount / InitialFlowRate, Volume mode uses Amount /
    /// InitialFlowRate, and any other mode takes Amount directly. Example: 0.5 × 10 / 0.25 = 20
    /// minutes, which returns 1200.
    /// </summary>
    private int GetDurationInfo(FlowParameters fp, out string durationString)
    {
      durationString = string.Empty;
      float seconds = 0;
      int rvSeconds = 0;

      if (fp.Mode == FlowMode.Volumes) // volume based
      {
        // A zero or negative flow rate leaves the value at 0, so the call returns 0 with an empty
        // string.
        if (fp.InitialFlowRate > 0)
        {
          seconds = fp.ColumnVolume * fp.Amount / fp.InitialFlowRate;
          durationString = string.Format(Resources.GetString("Detail_Duration_Volumes"),
            fp.Amount, fp.InitialFlowRate, seconds);
        }
      }
      else if (fp.Mode == FlowMode.Volume) // volume and flow
      {
        if (fp.InitialFlowRate > 0)
        {
          seconds = fp.Amount / fp.InitialFlowRate;
          durationString = string.Format(Resources.GetString("Detail_Duration_Volume"),
            fp.Amount, fp.InitialFlowRate, seconds);
        }
      }
      else  // time based
      {
        seconds = fp.Amount;
        durationString = string.Format(Resources.GetString("Detail_Duration_Time"),
          fp.InitialFlowRate, seconds);
      }

      if (seconds > 0)
        rvSeconds = (int)(seconds * 60);
      else
      {
        rvSeconds = 0;
        // Any non-positive duration clears the text as well, so callers journal nothing partial.
        durationString = string.Empty;
      }
      return rvSeconds;
    }

    public bool DailyStartupNeeded()
    {
      return false;
    }

    public bool ReconditionNeeded()
    {
      return false;
    }

    public void GoIdle()
    {
      // Stored in UTC so that MinutesSinceIdle is unaffected by local clock changes.
      whenSetIdle = DateTime.UtcNow;
    }

    public float MinutesSinceIdle
    {
      get
      {
        if (whenSetIdle == DateTime.MinValue)
          return float.MaxValue;
        else
        {
          TimeSpan ts = DateTime.UtcNow - whenSetIdle;
          return (float)ts.TotalMinutes;
        }
      }
    }

    //... Get the component temperature parameter from the Instrument Status XML
    private float GetTemperature(string statusXml, int n)
    {
      float temperature = -1.0F;
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(statusXml);
      XmlNode rootNode = doc.DocumentElement;

      if (IsOriginalCM)
      {   // original TCM - one temperature
        temperature = Convert.ToSingle(rootNode["ColumnTemperature"].InnerText, ElveZa.CommonForms.AcquityResources.NumericFormat);
      }
      else
      {  // LTCM - temperature zones
        if (n > 0)
        {
          XmlNodeList zones = rootNode.SelectNodes("TemperatureZones/Zone");
          XmlNode zone = zones[n - 1];
          temperature = Convert.ToSingle(zone["ZoneTemperature"].InnerText, ElveZa.CommonForms.AcquityResources.NumericFormat);
        }
      }

      return temperature;
    }

    // Appends the method's column and temperature details to the message list.
    public void AppendMethodInfo(ArrayList stringList, string methodXML)
    {
      CMMethod meth = new CMMethod(methodXML);
      string s = string.Empty;
      // A temperature of exactly 0 means no setpoint, so only the column detail is added. Column
      // numbers are shown 1-based.
      if (meth.Temperature == 0.0F)
        s = String.Format(Resources.GetString("SetColumnDetail"), meth.SelectedColumn + 1);
      else
        s = String.Format(Resources.GetString("MethodDetail"), meth.SelectedColumn + 1, meth.Temperature);
      stringList.Add(s);
    }

    public string GetControlPanelStatusInsertionText(string resID, string xml)
    {
      return null;
    }

    public bool SSVChangeNeeded(string methodXML, out int solventIndex,
      out int fromSSVIndex, out int toSSVIndex)
    {
      toSSVIndex = fromSSVIndex = solventIndex = -1;
      return false;
    }

    public bool EquilNeeded(string methodXML)
    {
      return false;
    }

    /// <summary>
    /// Runs only when iCMInstr is set. A startup method moves the valve and sets the column
    /// temperature directly; any other method is passed to the instrument, with the bools converted
    /// to sbyte 1 or 0. In both cases the call then waits on a worker until the valve reports the
    /// selected column, and journals a warning if that wait timed out.
    /// </summary>
    public void SetupMethod(string methodXML, bool bApplyInitialConditions,
        bool bDoNotRunEvents, string xmlMethodParameters)
    {
      if (iCMInstr != null)
      {
        amtCurrentMethod = new CMMethod(methodXML);
        int column = amtCurrentMethod.SelectedColumn; // always inject into the selected column - 0-based
        float temp = amtCurrentMethod.Temperature;
        if (amtCurrentMethod.IsStartup)
        {
          ColumnPosition = column + 1; // 0= column disconnected
          // The heater is enabled only for a positive temperature. A zero or negative value is
          // still passed along but with heating off.
          SetColumnTemp(temp > 0, temp);
        }
        else
        {
          iCMInstr.SetupMethod(methodXML, Convert.ToSByte(bApplyInitialConditions),
            Convert.ToSByte(bDoNotRunEvents), xmlMethodParameters);
        }

        // The 0-based column is passed as the worker's argument, which SetColumnContinue compares
        // with ColumnPosition minus one.
        AutomationWorkerThread t2 = new AutomationWorkerThread("CMSetColumn", new ContinueWorkingDelegate(SetColumnContinue), column);
        ((IRemoteAutomation)Globals.Remote).KeepThread(t2.Worker);
        t2.Start();
        if (t2.TimedOut)
          AutomationJournal.JournalAdd(this, "Journal_ColumnSelectionFailed", Journal.Group.Warning, null);
      }
    }

    /// <summary>
    /// Always moves the valve to the selected column, 1-based. A temperature of 0 or below turns
    /// heating off with a 0 setpoint; otherwise heating is turned on at the method value.
    /// </summary>
    public void SetProperties(string methodXML)
    {
      int valvePort = (int)InstrumentMethodCodes.Column;
      CMMethod meth = new CMMethod(methodXML);
      // always move valve
      SetValvePosition(valvePort, meth.SelectedColumn + 1);
      // temperature
      float temperature = meth.Temperature;
      if (temperature <= 0.0F)
        serverLib.IDiag.SetColumnTemp(Convert.ToSByte(false), 0);
      else
        serverLib.IDiag.SetColumnTemp(Convert.ToSByte(true), temperature);
    }

    /// <summary>
    /// Marks the method's column as enabled and names it after the catalog entry. The caller's
    /// columns array must hold at least SelectedColumn + 1 entries. A negative selection or an
    /// unresolved column type leaves the array untouched, and solvents is never changed.
    /// </summary>
    public void GetRequiredResources(string methodXML,
      ref AutomationColumn[] columns, ref AutomationSolvent[] solvents)
    {
      CMMethod method = new CMMethod(methodXML);

      if (method.SelectedColumn < 0)
        return;

      int columnsShallHave = method.SelectedColumn;
      ColumnType col = GetColumnType(columnsShallHave);
      if (col != null)
      {
        columns[columnsShallHave].Enabled = true;
        columns[columnsShallHave].Name = col.LocalName;
      }
      return;
    }

    // --- method automation settings on method save - used by the C&M method editor to update the state of the GUI
    public string MethodAutomationSettings(string methodXML, bool startup)
    {
      return null;
    }
    #endregion IRemoteAMT Members

    #region IAutomationBase Members
    public bool IsAutomationEnabled()
    {
      // False when no automation server is registered under this Name.
      return AutomationServer != null && AutomationServer.Enabled;
    }

    public bool IsAutomationEnabled(AutomationFunction f)
    {
      // ToString("g") passes the enum member name, for example "CMWashColumn", as the function
      // key.
      return IsAutomationEnabled() && AutomationServer.GetFunctionEnabled(f.ToString("g"));
    }

    public int GetAutomationState()
    {
      int rv;
      // Reports only two states: IdleNotReady unless the server is both enabled and active,
      // otherwise SettledIn.
      if (!AutomationServer.Enabled || !AutomationServer.IsActive)
        rv = (int)StState.IdleNotReady;
      else
        rv = (int)StState.SettledIn;
      return rv;
    }

    public string GetAutomationError()
    {
      return AutoError;
    }

    public void SetAutomationError(string s)
    {
      // "__Reset__" is a command rather than an error text: it resets the automation server and
      // clears the stored error to "".
      if (s == "__Reset__")
      {
        AutomationServer.Reset();
        s = "";
      }
      AutoError = s;
    }

    public void JournalAdd(string msgResID, int icon, string xml)
    {
      // The int icon is cast straight to Journal.Group, so the caller must pass one of that enum's
      // values.
      AutomationJournal.JournalAdd(msgResID, (Journal.Group)icon, xml);
    }

    public void OnSetupMethod(string methodXML, bool bApplyInitialConditions,
        bool bDoNotRunEvents, string xmlMethodParameters)
    {
      ;
    }

    public void OnStopMethod()
    {
      ;
    }

    public void OnRunFunction(AutomationFunction f, bool force, string xml)
    {
      // Forwards the request with this instance's Name so the server can route it.
      AutomationServer.OnRunFunction(Name, f, force, xml);
    }

    public bool GetColumnPresent(int index)
    {
      return AutomationServer.GetColumnPresent(index);
    }

    public bool GetSolventPresent(int index, int sel)
    {
      return false;
    }

    public string GetColumnId(int index)
    {
      return AutomationServer.GetColumnId(index);
    }

    public string GetSolvent(int index, int pos)
    {
      return AutomationServer.GetSolvent(Name, index, pos);
    }

    public bool ChangeFlow(IFlowParameters flow)
    {
      return false;
    }

    public bool ValidateMethod(string methodXML)
    {
      // The method is valid only when its selected column resolves to a column type. Otherwise the
      // 1-based column number is both stored as the automation error and journaled. Example:
      // column index 1 set to "__NoColumn__" reports "2".
      CMMethod amtCurrentMethod = new CMMethod(methodXML);
      bool valid = GetColumnType(amtCurrentMethod.SelectedColumn) != null;
      if (!valid)
      {
        string s = (amtCurrentMethod.SelectedColumn + 1).ToString();
        SetAutomationError(String.Format(Resources.GetString("Journal_ColumnMissing"), s));
        AutomationJournal.JournalAdd(this, "Journal_ColumnMissing",
          Journal.Group.Warning, Journal.Detail(new string[] { s }, null));
      }
      return valid;
    }

    public uint SecondsRemaining
    {
      // Clamps negative counts to 0 before the unsigned cast, so -3 is reported as 0 rather than
      // wrapping.
      get { return (uint)((automationSecondsRemaining > 0) ? automationSecondsRemaining : 0); }
    }
    #endregion IAutomationBase Members

    #region additional public properties

    /// <summary>
    /// Looked up by Name through the broker on every access and not cached. Returns null when
    /// Globals.Broker does not implement IBroker2.
    /// </summary>
    public IAutomationServer AutomationServer
    {
      get
      {
        // Remote Server should be available during getState and ready, else this won't work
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
        IAutomationServer automationServer = AutomationServer;
        // The journal is the automation server object itself, cast to IAutomationJournal. It is
        // null when there is no server or the server does not implement that interface.
        return automationServer as IAutomationJournal;
      }
    }

    #endregion additional public properties

    #region IAutomationBase Members

    public void ResetAutomation()
    {
      // Clears the current function and countdown. A running wash or store worker sees 0 seconds
      // and stops at its next check.
      currentFunction = AutomationFunction.CMNone;
      automationSecondsRemaining = 0;
    }

    #endregion

    #region additional public members

    /// <summary>
    /// Gets and sets the column position
    /// </summary>
    /// <remarks>If set to zero then disconnects the column</remarks>
    public int ColumnPosition
    {
      // Converts the 0-based ActiveColumn to a 1-based position, so an active column of -1 reads
      // as 0.
      get { return ActiveColumn + 1; }
      set
      {
        // 0 is mapped to valve code -2 to disconnect. Any other value is sent unchanged, so
        // setting 3 selects the third port.
        if (value == 0)
          SetValvePosition((int)InstrumentMethodCodes.Column, -2);
        else
          SetValvePosition((int)InstrumentMethodCodes.Column, value);
      }
    }

    public int ColumnPositionFromMethod(string methodXML)
    {
      CMMethod meth = new CMMethod(methodXML);
      return meth.SelectedColumn;
    }

    /// <summary>
    /// Builds SetFlowParameters XML from the Store profile of the column being left. It returns
    /// null when no change is needed and force is false, or when that column has no column type.
    /// </summary>
    public string GetStoreColumnPumpXml(string xml, bool force)
    {
      int from, to;
      int fromCol, toCol;
      string pumpXml = null;

      bool change = CSVChangeNeeded(xml, out from, out to);
      if (change | force)
      {
        fromCol = from; toCol = to;
        ColumnType col = GetColumnType(fromCol);
        if (col != null)
        {
          ColumnParameters profile = new ColumnParameters(ColumnParameters.ColumnParameterType.Store, col);
          FlowParameters flowOut = profile.Flow;

          // Invariant culture keeps the decimal point as "." whatever the machine locale.
          pumpXml = "<SetFlowParameters><FlowRate>" +
            flowOut.InitialFlowRate.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "</FlowRate>";
          for (int i = 0; i < flowOut.Solvent.GetLength(0); i++)
          {
            string s = ((char)('A' + i)).ToString();
            // Elements are named by solvent letter, for example CompositionA with two decimals after
            // a decimal point, and SolventA, for every entry in the flow's solvent array.
            pumpXml += string.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "<Composition{0}>{1:F2}</Composition{0}>", s, flowOut.Solvent[i].Percent);
            pumpXml += string.Format("<Solvent{0}>{1}</Solvent{0}>", s, flowOut.Solvent[i].Position);
          }
          pumpXml += "</SetFlowParameters>";
        }
      }
      return pumpXml;
    }

    /// <summary>
    /// Mirrors GetStoreColumnPumpXml but takes the Wash profile of the destination column, not the
    /// column being left.
    /// </summary>
    public string GetWashColumnPumpXml(string xml, bool force)
    {
      int from, to;
      int fromCol, toCol;
      string pumpXml = null;

      bool change = CSVChangeNeeded(xml, out from, out to);
      if (change | force)
      {
        fromCol = from; toCol = to;
        ColumnType col = GetColumnType(toCol);
        if (col != null)
        {
          ColumnParameters profile = new ColumnParameters(ColumnParameters.ColumnParameterType.Wash, col);
          FlowParameters flowIn = profile.Flow;

          pumpXml = "<SetFlowParameters><FlowRate>" +
            flowIn.InitialFlowRate.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "</FlowRate>";
          for (int i = 0; i < flowIn.Solvent.GetLength(0); i++)
          {
            string s = ((char)('A' + i)).ToString();
            pumpXml += string.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "<Composition{0}>{1:F2}</Composition{0}>", s, flowIn.Solvent[i].Percent);
            pumpXml += string.Format("<Solvent{0}>{1}</Solvent{0}>", s, flowIn.Solvent[i].Position);
          }
          pumpXml += "</SetFlowParameters>";
        }
      }
      return pumpXml;
    }
    #endregion additional public members

    #region Startup/Shutdown
    public bool AdvanceStartup()
    {
      /*
       * Columns become idle at long-running method start or stop, or if set valve 0.
       * C&M reports busy if idle is not set.
       * StSM startup stages 1,2,3 ask, among other things, if CM is idle, and if not,
       * decline to advance when the stage timeout elapses.
       * Skip this and advance the stage unconditionally.
       * Can't just ignore the idle status because StartupState tests it.
       * The stage must advance in order for the RemoteCM RunStartup thread to complete.
       */
      return true;
    }

    /// <summary>
    /// Picks the shutdown or startup settings store for this Name and returns its XML. For
    /// shutdown, the Detail text of the temperature-off and valve-bypass settings is replaced with
    /// resource text when their Value is exactly "true". Both settings are expected to be present.
    /// </summary>
    public string RestoreSettings(bool isAMT, bool isShutdown)
    {
      I150_SysStartupSettings2 persist;
      if (isShutdown)
        persist = new CMRemoteShutdownSettings(Name, isAMT);
      else
        persist = new CMRemoteStartupSettings(Name, isAMT);
      string xml = persist.Restore();

      //tweak the settings string for Shutdown
      if (isShutdown)
      {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);

        XmlNode setting = doc.SelectSingleNode(string.Format("//Settings/Setting[@name='{0}']", "ShutdownTemperatureOff"));
        if (setting["Value"].InnerText == "true")
          setting["Detail"].InnerText = Resources.GetString("Shutdown_TemperatureOff");

        XmlNode setting2 = doc.SelectSingleNode(string.Format("//Settings/Setting[@name='{0}']", "ShutdownValveBypass"));
        if (setting2["Value"].InnerText == "true")
          setting2["Detail"].InnerText = Resources.GetString("Shutdown_ValveBypass");
        xml = doc.OuterXml;
      }
      return xml;
    }

    /// <summary>
    /// Writes xml through the same settings class that RestoreSettings reads, chosen by isShutdown.
    /// </summary>
    public void StoreSettings(bool isAMT, bool isShutdown, string xml)
    {
      I150_SysStartupSettings2 persist;
      if (isShutdown)
        persist = new CMRemoteShutdownSettings(Name, isAMT, xml);
      else
        persist = new CMRemoteStartupSettings(Name, isAMT, xml);
      persist.Store();
    }

    /// <summary>
    /// Setting the stage to Null releases the StartupProc wait loops, which watch for that value.
    /// </summary>
    public void InterruptStartup()
    {
      SetState(StState.NotRunning);
      StartupStage = (int)Stage.Null;
    }

    private void SetState(StState newState)
    {
      if (startupState != newState)
      {
        startupState = newState;
      }
    }

    public bool LogResult(bool isAMT, string functionName, string instrumentName, string context)
    {
      return true;
    }

    /// <summary>
    /// The defer flag is recorded before the thread check, so it affects the next StartupProc run.
    /// If a startup thread is still alive, its stage is reset to Null, which releases its wait
    /// loops, and false is returned instead of starting a second thread. isAMT is passed to the
    /// thread as a boxed bool.
    /// </summary>
    public bool RunStartup(bool isAMT, bool _deferSetupMethod)
    {
      deferSetupMethod = _deferSetupMethod;
      if (startupThread != null && startupThread.IsAlive)
      {
        StartupStage = (int)Stage.Null;
        return false;
      }

      try
      {
        startupThread = new Thread(this.StartupProc);
        startupThread.Name = String.Format("Startup Thread - {0}", Name);
        startupThread.Start(isAMT);
        return true;
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotenBSM.RunStartup");
        return false;
      }
    }

    /// <summary>
    /// Returns false and does nothing when neither shutdown option is set. Turning temperature off
    /// sets one setpoint to off on an original module; otherwise it zeroes six zones chosen through
    /// GetMapValue. Valve bypass sets ColumnPosition to 0, which disconnects the column.
    /// </summary>
    public bool RunShutdown(bool isAMT)
    {
      CMRemoteShutdownSettings settings = new CMRemoteShutdownSettings(Name, isAMT);
      settings.Restore();
      if ((settings.Parameters.shutdownTemperatureOff) ||
          (settings.Parameters.shutdownValveBypass))
      {

        if (settings.Parameters.shutdownTemperatureOff)
        {
          if (IsOriginalCM)
            SetColumnTemp(false, 0);
          else
          {
            SetTempZone(GetMapValue(0), 0.0f);
            SetTempZone(GetMapValue(1), 0.0f);
            SetTempZone(GetMapValue(2), 0.0f);
            SetTempZone(GetMapValue(4), 0.0f);
            SetTempZone(GetMapValue(6), 0.0f);
            SetTempZone(GetMapValue(7), 0.0f);
          } // if multiple column managers
        } //ShutdownTemperature off
        if (settings.Parameters.shutdownValveBypass)
          ColumnPosition = 0;
        return true;
      }
      else
        return false;
    }

    public int StartupStage
    {
      get { return (int)startupStage; }
      // Any int can be cast into the stage. Only Null is named, and StartupProc waits only while
      // the stage differs from Null.
      set { startupStage = (Stage)value; }
    }

    public enum Stage
    {
      Null,
    }

    protected Stage startupStage = Stage.Null;
    protected Thread startupThread = null;
    private bool deferSetupMethod = false;

    public void ApplyMethod(bool isAMT)
    {
    }

    public StState StartupState
    {
      get { return startupState; }
    }

    /// <summary>
    /// Returns at once when setup is deferred, leaving the state unchanged. Otherwise it restores
    /// the startup settings, marks the state Running, moves the valve, pauses 3 seconds, then sets
    /// the temperature. A positive value enables heating.
    /// </summary>
    private void StartupProc(object _isAMT)
    {
      if (deferSetupMethod)
        return;

      bool isAMT = (bool)_isAMT;
      CMRemoteStartupSettings persist = new CMRemoteStartupSettings(Name, isAMT);
      string xml = persist.Restore();

      StartupStage = (int)Stage.Null;
      SetState(StState.Running);
      try
      {
        // Get parameters
        int vp = persist.Parameters.valvePosition;
        float temp = persist.Parameters.temperature;

        // Run startup steps - synchronously
        SetValvePosition((int)InstrumentMethodCodes.Column, vp);
        Thread.Sleep(3000);
        SetColumnTemp(temp > 0.0F, temp);

        // Wait until done: busy not set, or stage reset
        while (!IsIdle && (uint)startupStage != (uint)Stage.Null) // startup over or cancelled
        { Thread.Sleep(2000); }
        while ((uint)startupStage != (uint)Stage.Null) // startup over or cancelled
        { Thread.Sleep(1000); }
      }
      catch (Exception e)
      {
        // Exceptions are only logged, so the reset below still runs.
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteSM.RunStartup");
      }
      // Runs on both the normal and the exception path, so startup always ends with stage Null and
      // state NotRunning.
      StartupStage = (int)Stage.Null;
      SetState(StState.NotRunning);
    }
    #endregion Startup/Shutdown
  }
}
