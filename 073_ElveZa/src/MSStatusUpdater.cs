/*
 * Keeps one process-wide link to an instrument control object reached through COM (DocumentClass,
 * used as IMSInst) and turns its XML status report into cached flags and plot data. A one-second
 * status timer fetches and parses the report. It updates state, leak-detector and login fields,
 * pushes TIC and per-type readings into remote plot buffers, and can send a stop-flow to pump
 * interfaces. A second one-second timer pings the embedded PC over a socket and re-creates the COM
 * object when needed. IsTunePageConnected is the shared state: each wrapper checks it before
 * calling through, and most clear it on any exception, so the next ConnectToTunePage builds a
 * fresh object. Type-specific plots exist only after MSID is set; until then only the TIC buffer
 * is fed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Xml;
using System.Text.RegularExpressions;
using ElveZa.Remote;
using ElveZa.RemoteStatus;
using Microsoft.Win32;
using MSInterop;

namespace ElveZa
{
  /// <summary>
  /// Sealed with a private constructor, so Instance is the only object; the static initializer runs
  /// the constructor, which starts both timers and attempts the COM connection before any caller
  /// can get the instance.
  /// </summary>
  public sealed class MSStatusUpdater
  {
    /// <summary>
    /// Write to both static var <e>instance</e> & property <seealso cref="Instance"/> 
    /// before static init finishes.
    /// </summary>
    private static volatile MSStatusUpdater instance = new MSStatusUpdater();
    #region Singleton implementation  

    /// <summary>
    /// Both timers are System.Timers.Timer, whose Elapsed handlers run on thread-pool threads, so
    /// they can run alongside each other and alongside public wrapper calls. They share the fields
    /// below without locking; only the socket in CheckTargetConnected is locked.
    /// </summary>
    private MSStatusUpdater() 
    {
      // Used only by CheckTargetConnected, which also locks on this object.
      socket = new MSSocket();

      // Polls the status report once a second (Interval 1000.0 ms); each tick runs
      // statusTimer_Elapsed.
      statusTimer = new System.Timers.Timer();
      statusTimer.Enabled = true;
      statusTimer.Interval = 1000.0;
      statusTimer.Elapsed += new System.Timers.ElapsedEventHandler(statusTimer_Elapsed);

      // Connection watchdog, also once a second: it pings the embedded PC and re-runs
      // ConnectToTunePage.
      monitorTimer = new System.Timers.Timer();
      monitorTimer.Enabled = true;
      monitorTimer.Interval = 1000.0;
      monitorTimer.Elapsed += new System.Timers.ElapsedEventHandler(monitorTimer_Elapsed);

      // First COM attempt; a failure only leaves IsTunePageConnected false, and later ticks retry.
      ConnectToTunePage();

      // msIdentifier is still "unknown" here, so MSType is "unknown" as well. The MSID setter
      // updates this once a real identifier arrives, and that change also makes GetTicPlotBuffer
      // rebuild its buffer.
      ticPlots.MSType = MSType;

      // Read once from the registry at construction; the public IsStandalone setter can change it
      // later.
      isStandalone = CheckStandaloneMode();
    }

    /// <summary>
    /// Returns the object made by the static field initializer; nothing is created lazily and no
    /// lock is taken.
    /// </summary>
    public static MSStatusUpdater Instance
    {
      get
      {
        return instance;
      }
    }

    #endregion

    private const int monitorTimerPeriod = 1000;

    /// <summary>
    /// Type-specific plot holder. It stays null until the MSID setter sees a '#' after the first
    /// character; it is then created once and kept.
    /// </summary>
    private MSPlots msPlots;
    private MSSocket socket;
    /// <summary>
    /// Static, unlike monitorTimer; assigned by the constructor of the single instance.
    /// </summary>
    private static System.Timers.Timer statusTimer;
    private System.Timers.Timer monitorTimer;
    /// <summary>
    /// These flags are refreshed from each parsed status report by statusTimer_Elapsed and
    /// otherwise hold their last values.
    /// </summary>
    private bool isOperate;
    private bool isPumping;
    private bool isGasOn;
    private bool isGasFail;
    private bool isAcquiring;
    private bool isTunePageVisible;
    private bool isCollisionGasOn;
    /// <summary>
    /// Set by ConnectToTunePage and cleared by most wrappers on any exception; it gates every COM
    /// call.
    /// </summary>
    private bool isTunePageConnected;
    /// <summary>
    /// Result of the last ping in CheckTargetConnected; always false while running standalone.
    /// </summary>
    private bool isTargetConnected;
    private bool isStandalone;
    private bool isLeakDetectorSupported;
    private bool isLeakDetectorPresent;
    private bool isLeakDetectorLeaking;
    /// <summary>
    /// True after a status read in which user, password and project were all set; see
    /// GetEmpowerLoginDetails.
    /// </summary>
    private bool gotEmpowerLoginDetails;
    /// <summary>
    /// Raised when any cached login field changes; NeedToLoginToEmpower reads and clears it.
    /// </summary>
    private bool loginToEmpower;
    /// <summary>
    /// Plot buffer for msPlots, cached by GetPlotBuffer and rebuilt when the type or MSID it was
    /// made for changes.
    /// </summary>
    private IRemoteBuffer m_iRemoteBuffer;
    /// <summary>
    /// TIC plot buffer, cached by GetTicPlotBuffer and rebuilt when ticPlots.MSType changes.
    /// </summary>
    private IRemoteBuffer iTicRemoteBuffer;
    private TICPlots ticPlots = new TICPlots();
    /// <summary>
    /// Last report from GetMSStatusXML. It can also hold the comms-error document, or an empty
    /// string after a parse failure.
    /// </summary>
    private string msStatusXML = "";
    /// <summary>
    /// Shown until the first successful parse (firmware, serial) or until MSID is set (identifier).
    /// </summary>
    private string firmwareVersion = "unknown";
    private string serialNumber = "unknown";
    private string msIdentifier = "unknown";
    /// <summary>
    /// Cached login fields. They are empty until a report supplies a value other than "NOT SET", so
    /// the first real value always counts as a change.
    /// </summary>
    private string empowerDatabase = "";
    private string empowerProject = "";
    private string empowerUser = "";
    private string empowerPassword = "";
    private string empowerSystem = "";
    private string empowerUserType = "";
    private string privileges = "";
    /// <summary>
    /// Connection arguments StopFlow needs when DataSystemCheck.IsEmpower() is true; while empty,
    /// StopFlow only logs and returns.
    /// </summary>
    public string msGlobalsConnectionArgs = "";
    /// <summary>
    /// Number of TIC_BUFFERn elements read per tick: with 4, TIC_BUFFER1 to TIC_BUFFER4 feed
    /// ticPlots slots 0 to 3.
    /// </summary>
    private int numberOfTICs = 4;
    /// <summary>
    /// Type and MSID for which m_iRemoteBuffer was created; empty strings mean no buffer has been
    /// made yet.
    /// </summary>
    private string m_curSetMSType = string.Empty;
    private string m_curSetMSID = string.Empty;
    /// <summary>
    /// Type and ID for which iTicRemoteBuffer was created.
    /// </summary>
    private string curSetTICType = string.Empty;
    private string curSetTICID = string.Empty;

    /// <summary>
    /// Same object as TunePage after ConnectToTunePage; every wrapper calls through this interface.
    /// </summary>
    public IMSInst MSInstrument
    {
      get { return iMSInstr; }
      set { iMSInstr = value; }
    }

    public DocumentClass TunePage
    {
      get { return tunePage; }
      set { tunePage = value; }
    }

    /// <summary>
    /// Overwritten by every status tick, so a value set here lasts only until the next one.
    /// </summary>
    public string MSStatusXML
    {
       get { return msStatusXML; }
      set { msStatusXML = value; }
    }

    public bool IsOperate
    {
      get { return isOperate; }
    }

    public bool IsPumping
    {
      get { return isPumping; }
    }

    public bool IsGasOn
    {
      get { return isGasOn; }
    }

    public bool IsCollisionGasOn
    {
      get { return isCollisionGasOn; }
    }

    public bool IsGasFail
    {
      get { return isGasFail; }
    }

    public bool IsAcquiring
    {
      get { return isAcquiring; }
    }

    public bool IsTunePageVisible
    {
      get { return isTunePageVisible; }
    }

    /// <summary>
    /// Public setter: setting false makes the next ConnectToTunePage create a new COM object, while
    /// setting true makes it skip creation.
    /// </summary>
    public bool IsTunePageConnected
    {
      get { return isTunePageConnected; }
      set { isTunePageConnected = value; }
    }

    public bool IsTargetConnected
    {
      get { return isTargetConnected; }
    }

    /// <summary>
    /// When true, CheckTargetConnected returns false without touching the socket.
    /// </summary>
    public bool IsStandalone
    {
      get { return isStandalone; }
      set { isStandalone = value; }
    }

    /// <summary>
    /// These three flags are also overwritten by the status tick for the matching type, so a value
    /// set here lasts only until the next parse.
    /// </summary>
    public bool IsLeakDetectorSupported
    {
      get { return isLeakDetectorSupported; }
      set { isLeakDetectorSupported = value; }
    }

    public bool IsLeakDetectorPresent
    {
      get { return isLeakDetectorPresent; }
      set { isLeakDetectorPresent = value; }
    }
    public bool IsLeakDetectorLeaking
    {
      get { return isLeakDetectorLeaking; }
      set { isLeakDetectorLeaking = value; }
    }

    /// <summary>
    /// Overwritten on each status tick from INSTRUMENT_SERIAL_NUMBER.
    /// </summary>
    public string SerialNumber
    {
      get { return serialNumber; }
      set { serialNumber = value; }
    }

    public string FirmwareVersion
    {
        get { return firmwareVersion; }
    }

    /// <summary>
    /// Setting the identifier picks the plot class once, from the text before the first '#'. For
    /// example, "XYZ#42" gives idx 3 and type "XYZ"; that matches none of the listed strings and
    /// gets MSTrinityPlots("XYZ"). With no '#', or a '#' at position 0, msPlots stays null and only
    /// TIC plots are fed. Later sets never replace an existing msPlots but always refresh
    /// ticPlots.MSType.
    /// </summary>
    public string MSID
    {
      get { return msIdentifier; }
      set
      {
        msIdentifier = value;
        if (msPlots == null)
        {
          int idx = msIdentifier.IndexOf('#');
          // idx > 0 requires a non-empty type before the '#'.
          if (idx > 0)
          {
            string mstype = msIdentifier.Substring(0, idx);
            if (("XEVO-TQMS") == mstype)
            {
              msPlots = new MSSpitfirePlots();
            }
            else if (("XEVO-TQS") == mstype)
            {
              msPlots = new MSVulcanPlots();
            }
            else if (("ACQ-SQD2") == mstype || mstype == "XEVO-TQD")
            {
              msPlots = new MSHarrierPlots(mstype);
            }
            else if (("ACQ-QDA") == mstype || mstype == "ACQ-TQDA")
            {
              msPlots = new MSKestrelPlots(mstype);
            }
            else
            {
              msPlots = new MSTrinityPlots(mstype);
            }
            // Uses the regex-derived MSType, which for "XYZ#42" equals the substring "XYZ" too.
            msPlots.MSType = this.MSType;
          }
        }
        // Runs on every set, so the TIC buffer follows the current type even after msPlots is
        // fixed.
        ticPlots.MSType = this.MSType;

      }
    }

    /// <summary>
    /// Removes each '#' together with the run of non-whitespace after it; the empty first group
    /// puts nothing back. Examples: "XYZ#42" gives "XYZ"; "A#b#c" gives "A" because \S+ also
    /// matches '#'; text without '#' comes back unchanged, so the default stays "unknown". The
    /// value is computed on every read, so one status tick runs the regex many times.
    /// </summary>
    public string MSType
    {
      get { return Regex.Replace(this.msIdentifier, @"()#(\S+)", "$1"); }
    }

    /// <summary>
    /// Read-and-clear: returns true once after GetEmpowerLoginDetails sees a changed field, then
    /// false until the next change. It is not synchronized with the timer thread that sets the
    /// flag.
    /// </summary>
    public bool NeedToLoginToEmpower
    {
        get
        {
            bool ret = loginToEmpower;
            loginToEmpower = false;
            return ret;
        }
    }

    public bool GotEmpowerLoginDetails
    {
      get { return gotEmpowerLoginDetails; }
    }

    public string EmpowerDatabaseName
    {
      get { return empowerDatabase; }
    }
    
    public string EmpowerProjectName
    {
      get { return empowerProject; }
    }

    public string EmpowerUserName
    {
      get { return empowerUser; }
    }

    public string EmpowerPasswordName
    {
      get { return empowerPassword; }
    }

    public string EmpowerSystemName
    {
      get { return empowerSystem; }
    }

    public string EmpowerUserType
    {
      get { return empowerUserType; }
    }

    public string EmpowerPrivileges
    {
        get { return privileges; }
    }

    /// <summary>
    /// Runs once a second on a timer thread. In order, it fetches and parses the report, updates
    /// scalar flags, leak flags and login fields, fills TIC slots and type-specific readings,
    /// pushes both buffers, then checks for a stop-flow request. Any exception ends the tick
    /// silently in the final catch. Fields already updated on that tick keep their new values and
    /// the rest keep their old ones.
    /// </summary>
    private void statusTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      // The TIC buffer, and the plot buffer once msPlots exists, must exist before any status is
      // read. A tick with one missing does nothing and is tried again a second later.
      IRemoteBuffer plotBuffer = (this.msPlots == null) ? null : this.GetPlotBuffer();
      // Fetched on every tick even without msPlots, so the TIC buffer exists as early as possible.
      IRemoteBuffer ticPlotBuffer = this.GetTicPlotBuffer();
      if ((plotBuffer == null && this.msPlots != null) || ticPlotBuffer == null)
        return;

      try
      {
        // When not connected, this returns the comms-error document, which has no ION_MODE
        // element. mstsRoot["ION_MODE"] is then null, the InnerText access throws, and the tick
        // ends in the catch with every flag unchanged. An empty string left by a parse failure
        // fails in LoadXml instead.
        this.msStatusXML = this.GetMSStatusXML();

        XmlDocument msXmlDoc = new XmlDocument();
        msXmlDoc.LoadXml(this.msStatusXML);
        XmlNode mstsRoot = msXmlDoc.DocumentElement;

        // XmlNode's string indexer returns the first child element with that name, or null, so any
        // missing element below throws and aborts the rest of the tick.
        string ion_mode = mstsRoot["ION_MODE"].InnerText;
        serialNumber = mstsRoot["INSTRUMENT_SERIAL_NUMBER"].InnerText;
       
        firmwareVersion = mstsRoot["FIRMWARE_PLD_VERSION"].InnerText;
        // For the type tested here these three elements are not read, so the flags keep their
        // previous values.
        if ("ACQ-QDA" != MSType)
        {
          this.isPumping = mstsRoot["PUMPING"].InnerText == "true";
          this.isCollisionGasOn = mstsRoot["COLLISIONGASON"].InnerText == "true";
          this.isTunePageVisible = mstsRoot["TUNEPAGE_VISIBLE"].InnerText == "true";
        }
        this.isOperate = mstsRoot["OPERATE"].InnerText == "true";
        this.isGasOn = mstsRoot["GASON"].InnerText == "true";
        // Any text other than exactly "OK", including empty text, counts as a gas failure.
        this.isGasFail = mstsRoot["GAS_FAILED_STATE"].InnerText != "OK" ? true : false;
        this.isAcquiring = mstsRoot["ACQUIRING"].InnerText == "true";

        // Each leak element holds a number parsed with invariant culture, and any value above zero
        // means true: "0" or "-1" give false, "1" or "0.5" give true.
        double leakDet = 0.0;
        // This type reports no leak detector, so all three flags are forced false.
        if ("ACQ-QDA" == MSType)
        {
          isLeakDetectorSupported = false;
          isLeakDetectorPresent = false;
          isLeakDetectorLeaking = false;
        }
        else if("XEVO-TQS" == MSType || "XEVO-TQMS" == MSType)
        {
          leakDet = Convert.ToDouble(mstsRoot["FLUIDICS_LEAK_STATUS_FIELD"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
          isLeakDetectorLeaking = (leakDet > 0);
        } 
        else if ("ACQ-SQD2" == MSType || "XEVO-TQD" == MSType)
        {
          isLeakDetectorSupported = true;
          leakDet = Convert.ToDouble(mstsRoot["LEAK_DETECTOR_CONNECTED_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
          isLeakDetectorPresent = (leakDet > 0);
          leakDet = Convert.ToDouble(mstsRoot["LEAK_DETECTOR_LEAK_DETECTED_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
          isLeakDetectorLeaking = (leakDet > 0);

        } 
        else
        {
          // All other types read supported, present and leaked from three elements.
          leakDet = Convert.ToDouble(mstsRoot["LEAK_DETECTOR_SUPPORTED_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);		
          isLeakDetectorSupported = (leakDet > 0);
          leakDet = Convert.ToDouble(mstsRoot["LEAK_DETECTOR_PRESENT_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);		
          isLeakDetectorPresent = (leakDet > 0);
          leakDet = Convert.ToDouble(mstsRoot["LEAK_DETECTOR_LEAKED_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);		
          isLeakDetectorLeaking = (leakDet > 0);
        }

        // Login fields are parsed only under this data system; otherwise the cached values and
        // flags stay as they are.
        if (DataSystemCheck.IsEmpower())
          GetEmpowerLoginDetails(mstsRoot);

        // Each buffer's text goes to its slot unparsed. With numberOfTICs 4, i = 2 reads
        // TIC_BUFFER3 into slot 2.
        for (int i = 0; i < this.numberOfTICs; i++)
        {
          this.ticPlots.TIC_Buffer(i, mstsRoot["TIC_BUFFER" + Convert.ToString(i + 1)].InnerText);
        }

        // Each branch casts to the class the MSID setter built for the same type string. If the
        // cast fails, the catch ends the tick before either buffer is fed.
        if (this.msPlots != null)
        {
          if ("XEVO-TQMS" == this.MSType)
          {
            MSSpitfirePlots msPlots = (MSSpitfirePlots)this.msPlots;
            msPlots.TIC = Convert.ToDouble(mstsRoot["FUNCTION1_TIC"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.AnalyserVacuumData = Convert.ToDouble(mstsRoot["ANALYSER_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.SourceTemperatureData = Convert.ToDouble(mstsRoot["SOURCE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.DesolvationTemperatureData = Convert.ToDouble(mstsRoot["DESOLVATION_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);

            // The probe temperature is read only in the listed APcI and APPI ion modes. In any
            // other mode the value is set to 0.0, and PROBE_TEMPERATURE_RB need not be present.
            if (ion_mode == "APcI+" || ion_mode == "APcI-" || ion_mode == "APPI+" || ion_mode == "APPI-" || ion_mode == "APPI+/APcI+" || ion_mode == "APPI-/APcI-")
              msPlots.APcIProbeTemperatureData = Convert.ToDouble(mstsRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            else
              msPlots.APcIProbeTemperatureData = 0.0;
            msPlots.ConeGasFlowData = Convert.ToDouble(mstsRoot["CONE_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.DesolvationGasFlowData = Convert.ToDouble(mstsRoot["DESOLVATION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.NanoflowGasFlowData = Convert.ToDouble(mstsRoot["NANO_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.ExtractorLensData = Convert.ToDouble(mstsRoot["EXTRACTION_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.TurboSpeedData = Convert.ToDouble(mstsRoot["SOURCE_TURBO_SPEED_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.InstrumentTemperatureData = Convert.ToDouble(mstsRoot["LENS_UNIT_TEMPERATURE_INT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.CollisionCellPressure = Convert.ToDouble(mstsRoot["COLLISION_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
          }
          else if ("XEVO-TQS" == this.MSType)
          {
            // Same elements and ion-mode rule as the branch above, applied to the other plot
            // class.
            MSVulcanPlots msPlots = (MSVulcanPlots)this.msPlots;
            msPlots.TIC = Convert.ToDouble(mstsRoot["FUNCTION1_TIC"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.AnalyserVacuumData = Convert.ToDouble(mstsRoot["ANALYSER_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.SourceTemperatureData = Convert.ToDouble(mstsRoot["SOURCE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.DesolvationTemperatureData = Convert.ToDouble(mstsRoot["DESOLVATION_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);

            if (ion_mode == "APcI+" || ion_mode == "APcI-" || ion_mode == "APPI+" || ion_mode == "APPI-" || ion_mode == "APPI+/APcI+" || ion_mode == "APPI-/APcI-")
              msPlots.APcIProbeTemperatureData = Convert.ToDouble(mstsRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            else
              msPlots.APcIProbeTemperatureData = 0.0;
            msPlots.ConeGasFlowData = Convert.ToDouble(mstsRoot["CONE_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.DesolvationGasFlowData = Convert.ToDouble(mstsRoot["DESOLVATION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.NanoflowGasFlowData = Convert.ToDouble(mstsRoot["NANO_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.ExtractorLensData = Convert.ToDouble(mstsRoot["EXTRACTION_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.TurboSpeedData = Convert.ToDouble(mstsRoot["SOURCE_TURBO_SPEED_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.InstrumentTemperatureData = Convert.ToDouble(mstsRoot["LENS_UNIT_TEMPERATURE_INT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.CollisionCellPressure = Convert.ToDouble(mstsRoot["COLLISION_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
          }
          else if ("ACQ-SQD2" == this.MSType || this.MSType == "XEVO-TQD")
          {
            // This branch reads nanoflow, turbo speed and instrument temperature from different
            // element names than the other branches, and adds corona current and voltage.
            MSHarrierPlots msPlots = (MSHarrierPlots)this.msPlots;
            msPlots.TIC = Convert.ToDouble(mstsRoot["FUNCTION1_TIC"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.AnalyserVacuumData = Convert.ToDouble(mstsRoot["ANALYSER_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.NanoflowGasFlowData = Convert.ToDouble(mstsRoot["NANOFLOW_GAS_PRESSURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.SourceTemperatureData = Convert.ToDouble(mstsRoot["SOURCE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.DesolvationTemperatureData = Convert.ToDouble(mstsRoot["DESOLVATION_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);

            if (ion_mode == "APcI+" || ion_mode == "APcI-" || ion_mode == "APPI+" || ion_mode == "APPI-" || ion_mode == "APPI+/APcI+" || ion_mode == "APPI-/APcI-")
              msPlots.APcIProbeTemperatureData = Convert.ToDouble(mstsRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            else
              msPlots.APcIProbeTemperatureData = 0.0;
            msPlots.ConeGasFlowData = Convert.ToDouble(mstsRoot["CONE_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.DesolvationGasFlowData = Convert.ToDouble(mstsRoot["DESOLVATION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.ExtractorLensData = Convert.ToDouble(mstsRoot["EXTRACTION_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.TurboSpeedData = Convert.ToDouble(mstsRoot["TURBO_SPEED_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.InstrumentTemperatureData = Convert.ToDouble(mstsRoot["AMBIENT_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.CoronaCurrentData = Convert.ToDouble(mstsRoot["CORONA_CURRENT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.CoronaVoltageData = Convert.ToDouble(mstsRoot["CORONA_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            // For the first type of this branch, COLLISION_VACUUM_READING is not read and
            // CollisionCellPressure is not assigned on this tick.
            if (this.MSType != "ACQ-SQD2")
            {
                msPlots.CollisionCellPressure = Convert.ToDouble(mstsRoot["COLLISION_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            
          }
          else if( "ACQ-QDA" == MSType ||  MSType == "ACQ-TQDA" )
          {
            MSKestrelPlots msPlots = (MSKestrelPlots)this.msPlots;
            // These types parse with en-US number format, the other branches invariantly: both
            // read the status's decimal point whatever the locale.
            msPlots.TIC = Convert.ToDouble(mstsRoot["FUNCTION1_TIC"].InnerText, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
            msPlots.SourceTemperatureData = Convert.ToDouble(mstsRoot["SOURCE_TEMPERATURE_RB"].InnerText, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
            msPlots.ProbeTemperatureData = Convert.ToDouble(mstsRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
            msPlots.CalibrationTemperatureData = Convert.ToDouble(mstsRoot["CALIBRATION_TEMPERATURE_RB"].InnerText, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
            msPlots.TurboSpeedData = Convert.ToDouble(mstsRoot["TURBO_SPEED_PERCENTAGE_RB"].InnerText, System.Globalization.CultureInfo.GetCultureInfo("en-US"));            
            // Likewise, only the second type of this branch reads collision cell pressure.
            if (MSType != "ACQ-QDA")
            {
                msPlots.CollisionCellPressure = Convert.ToDouble(mstsRoot["COLLISION_VACUUM_READING"].InnerText, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
            }
          }          
          else
          {
            // Fallback for every type not matched above. It reads a smaller set, with no turbo
            // speed, instrument temperature or gas flows beyond cone and desolvation.
            MSTrinityPlots msPlots = (MSTrinityPlots)this.msPlots;
            msPlots.TIC = Convert.ToDouble(mstsRoot["FUNCTION1_TIC"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.AnalyserVacuumData = Convert.ToDouble(mstsRoot["ANALYSER_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.SourceTemperatureData = Convert.ToDouble(mstsRoot["SOURCE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.DesolvationTemperatureData = Convert.ToDouble(mstsRoot["DESOLVATION_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);

            if (ion_mode == "APcI+" || ion_mode == "APcI-" || ion_mode == "APPI+" || ion_mode == "APPI-" || ion_mode == "APPI+/APcI+" || ion_mode == "APPI-/APcI-")
                msPlots.APcIProbeTemperatureData = Convert.ToDouble(mstsRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            else
                msPlots.APcIProbeTemperatureData = 0.0;
            msPlots.ConeGasFlowData = Convert.ToDouble(mstsRoot["CONE_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.DesolvationGasFlowData = Convert.ToDouble(mstsRoot["DESOLVATION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            msPlots.ExtractorLensData = Convert.ToDouble(mstsRoot["EXTRACTION_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);

            // Skipped only for the exact type string tested here. Every other fallback type reads
            // COLLISION_VACUUM_READING, and the tick fails if that element is absent.
            if (MSType != "ACQ-SQD")
            {
                msPlots.CollisionCellPressure = Convert.ToDouble(mstsRoot["COLLISION_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            
          }

          // plotBuffer is non-null here, because the early return covered the msPlots != null
          // case.
          plotBuffer.OnChannelStatusData(this.msPlots.GetChannelData());
        }

        // TIC data is pushed after the type-specific data, so a failure in the branches above also
        // withholds this tick's TIC update.
        ticPlotBuffer.OnChannelStatusData(ticPlots.GetChannelData());

        // Stop-flow handling applies only to these two types and runs only after both buffers were
        // fed.
        if ("ACQ-QDA" == MSType || MSType == "ACQ-TQDA")
        {
          // Convert.ToBoolean on a string accepts "true" or "false" in any letter case; any other
          // text throws FormatException, which ends the tick.
          bool stopFlowRequest = System.Convert.ToBoolean(mstsRoot["StopFlowRequested"].InnerText);
          bool flowRunning = false;
          if (DataSystemCheck.IsEmpower())
            flowRunning = Globals.HasSystemFlow;
          else
            flowRunning = System.Convert.ToBoolean(mstsRoot["LC_PUMP_STATE"].InnerText);

          // A stop is sent only when a request is flagged and flow is running; otherwise nothing
          // is sent, not even the clear. While both stay true, StopFlow repeats on every tick.
          if (System.Convert.ToBoolean(stopFlowRequest))
          {
            if (flowRunning)
            {
              TraceLog.Write(System.Diagnostics.TraceLevel.Info, "Stop FLow Command Requested.", "MSStatusUpdater");
              StopFlow();
              // The clear goes through the COM object and only while connected, after StopFlow has
              // finished or swallowed its own per-interface errors.
              if (this.IsTunePageConnected)
              {
                string command = "STOP_FLOW_REQUEST_CLEAR";
                string param = "";
                this.MSInstrument.GenericCommand(command, param);
              }
            }
          }
        }
      }
      catch (Exception) { }
    }

    /// <summary>
    /// Runs every second. It checks the socket ping, logs a failure, then calls ConnectToTunePage
    /// either way. ConnectToTunePage does nothing while IsTunePageConnected is true, so this is
    /// what re-creates the COM object within a second after a wrapper clears the flag. Each step
    /// has its own catch, so an exception in one is logged without skipping the other.
    /// </summary>
    private void monitorTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      bool connected = false;
      try
      {
        connected = CheckTargetConnected();
      }
      catch (Exception ex)
      {
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "monitorTimer_Elapsed - CheckTargetConnected thew an exception: " +ex.Message, "MSStatusUpdater.monitorTimer_Elapsed");
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "  previous error stacktrace:-" + ex.StackTrace, "MSStatusUpdater.monitorTimer_Elapsed");
      }

      // Logged on every failing tick, including every tick in standalone mode, where
      // CheckTargetConnected always returns false.
      if (!connected)
      {
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "monitorTimer_Elapsed: Tunepage not connected", "MSStatusUpdater");
      }

      try
      {
        ConnectToTunePage();
      }
      catch (Exception ex)
      {
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "monitorTimer_Elapsed - ConnectToTunePage threw exception: " + ex.Message, "MSStatusUpdater.monitorTimer_Elapsed");
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "  previous error stacktrace:-" + ex.StackTrace, "MSStatusUpdater.monitorTimer_Elapsed");
      }
    }

    /// <summary>
    /// Sends a stop to every instrument interface the remote system lists. Under
    /// DataSystemCheck.IsEmpower() it builds a new remote system from msGlobalsConnectionArgs on
    /// each call; otherwise it uses the shared Globals.s_IRemote. Per-interface errors are
    /// swallowed so the remaining interfaces still get their stop. Errors before the loop propagate
    /// to the caller, where the status tick's catch-all absorbs them.
    /// </summary>
    private void StopFlow()
    {
      // Counts stop attempts for the log lines; in the early-return message it is still 0.
      int nNumIFBs = 0;
      IRemote iRemote = null;
      if (DataSystemCheck.IsEmpower())
      {
        if (msGlobalsConnectionArgs.Length == 0)
        {
          TraceLog.Write(System.Diagnostics.TraceLevel.Info, "Failed to execute StopFlow as the ms connection args are not availiabe " + Convert.ToString(nNumIFBs), "MSStatusUpdater");
          return;
        }
        else
        {
          Connection conn = new Connection();
          iRemote = conn.CreateRemoteSystem(msGlobalsConnectionArgs);

        }
      }
      else
      {
        iRemote = Globals.s_IRemote;
      }

      IInstrumentBase[] iRemoteList = iRemote.RemoteInterfaces;
      // An empty list is only logged; the loop below then sends nothing.
      if (iRemoteList.Length == 0)
      {
        TraceLog.Write(System.Diagnostics.TraceLevel.Info, "StopFlow Interface Bases are NULL ." + Convert.ToString(nNumIFBs), "MSStatusUpdater");
      } 

      IInstrumentBase2 iInst2 = null;
      foreach( IInstrumentBase iInst in iRemoteList)
      {
          iInst2 = iInst as IInstrumentBase2;
          // Only interfaces that are both IInstrumentBase2 and IPumpBase2 get the typed StopFlow.
          // All others, non-pump interfaces included, fall to the else branch and receive the
          // generic <StopPump></StopPump> command.
          if (iInst2 != null && iInst2 is IPumpBase2)
          {
              nNumIFBs++;
              TraceLog.Write(System.Diagnostics.TraceLevel.Info, "Stop Flow sent to base 2 Pump - ." + Convert.ToString(nNumIFBs), "MSStatusUpdater");
              try
              {
                  ((IPumpBase2)iInst2).StopFlow();
              }
              catch (Exception){}
          }
          else
          {
              // A failing generic command is ignored so the remaining interfaces still get their
              // stop. The typed call above is handled the same way.
              try
              {
                  nNumIFBs++;
                  TraceLog.Write(System.Diagnostics.TraceLevel.Info, "Stop Flow sent to base Pump - ." + Convert.ToString(nNumIFBs), "MSStatusUpdater");
                  iInst.DoCommand("<StopPump></StopPump>");
              }
              catch (Exception){}
          }
      }
    }

    /// <summary>
    /// Tries to connect first, then asks the COM object for its status report. LoadXml only checks
    /// that the text parses; the document is discarded. If not connected, it returns the
    /// comms-error XML without storing it. A parse failure stores and returns "". A COMException
    /// clears IsTunePageConnected, and any other exception is only logged. In both cases the method
    /// returns msStatusXML, which still holds the previous report if GetStatusReport threw.
    /// </summary>
    public string GetMSStatusXML()
    {
      try
      {
        this.ConnectToTunePage();
      }
      catch (Exception ex)
      {
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "GetMSStatusXML - ConnectToTunePage threw exception: " + ex.Message, "MSStatusUpdater.GetMSStatusXML");
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "  previous error stacktrace:-" + ex.StackTrace, "MSStatusUpdater.GetMSStatusXML");
      }

      try
      {
        if (this.IsTunePageConnected)
        {
          string msStatus = "";
          this.MSInstrument.GetStatusReport(ref msStatus);
          this.msStatusXML = msStatus;

          // If the COM call leaves msStatus null, the null is stored and returned. The status
          // tick's LoadXml then throws and that tick ends in its catch.
          if (this.msStatusXML != null)
          {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(this.msStatusXML);
          }
        }
        else
        {
          // Don't try load the XML here - just return a hard-coded "comms error" xml
          return CommsErrorXML();
        }
      }
      catch (XmlException ex)
      {
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "System.Xml.XmlException :" + ex.Message, "MSStatusUpdater.GetMSStatusXML");
        this.msStatusXML = "";
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.GetMSStatusXML");
      }
      catch (Exception ex)
      {
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.GetMSStatusXML");
      }

      return this.msStatusXML;
    }

    /// <summary>
    /// Pattern shared by the wrappers below. A wrapper calls through MSInstrument only while
    /// IsTunePageConnected is true, and returns its default when not (here false, with healthReport
    /// as passed). On any exception it clears the flag and logs. Clearing the flag makes the next
    /// ConnectToTunePage, from either timer or GetMSStatusXML, create a fresh DocumentClass.
    /// </summary>
    public bool GetHealth(ref string healthReport)
    {
      bool retVal = false;
      try
      {
        if (this.IsTunePageConnected)
        {
          retVal = this.MSInstrument.GetHealthReport(ref healthReport);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.GetHealth");
      }
      catch (Exception ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.GetHealth");
      }

      return retVal;
    }

    /// <summary>
    /// report is always assigned; it stays "" unless the COM call fills it, so callers get "" and
    /// false when disconnected or on failure.
    /// </summary>
    public bool GetDiagnosticData(out string report)
    {
        report = "";
        bool retVal = false;
        try
        {
            if (IsTunePageConnected)
            {
                retVal = MSInstrument.GetDiagnosticData(ref report);
            }
        }
        catch (System.Runtime.InteropServices.COMException ex)
        {
            IsTunePageConnected = false;
            TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.GetDiagnosticData");
        }
        catch (Exception ex)
        {
            IsTunePageConnected = false;
            TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.GetDiagnosticData");
        }

        return retVal;

    }

    /// <summary>
    /// Callers cannot tell a skipped or failed set from a successful one except by reading
    /// IsTunePageConnected afterwards.
    /// </summary>
    public void SetInstrumentParameter(string parameterName, double parameterValue)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.SetInstrumentParameter(parameterName, parameterValue);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.SetInstrumentParameter");
      }
      catch (Exception ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.SetInstrumentParameter");
      }
    }

    /// <summary>
    /// Same as SetInstrumentParameter, with the polarity string passed through unchanged.
    /// </summary>
    public void SetPolarityInstrumentParameter(string parameterName, double parameterValue, string polarity)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.SetPolarityInstrumentParameter(parameterName, parameterValue, polarity);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.SetPolarityInstrumentParameter");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.SetPolarityInstrumentParameter");
      }
    }

    /// <summary>
    /// bLock goes to the COM method as the int it arrives as, unlike the bool-to-1/0 conversions
    /// elsewhere.
    /// </summary>
    public void LockTunePage(int bLock)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.LockTunePage(bLock);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.LockTunePage");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.LockTunePage");
      }
    }

    /// <summary>
    /// minLimit and maxLimit keep the caller's values when disconnected or when the call throws.
    /// </summary>
    public void GetInstrumentParameterLimits(string parameterName, ref double minLimit, ref double maxLimit)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.GetInstrumentParameterLimits(parameterName, ref minLimit, ref maxLimit);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.GetInstrumentParameterLimits");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.GetInstrumentParameterLimits");
      }
    }

    /// <summary>
    /// IsTunePageVisible changes only when the status tick reads TUNEPAGE_VISIBLE, not here.
    /// </summary>
    public void ShowTunePage()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.ShowTunePage();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.ShowTunePage");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.ShowTunePage");
      }
    }

    /// <summary>
    /// The bool becomes 1 or 0 for the COM call.
    /// </summary>
    public void SetPower(bool powerOn)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.InstrumentPower(powerOn ? 1 : 0);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.SetPower");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "MException :" + ex.Message, "MSStatusUpdater.SetPower");
      }
    }

    /// <summary>
    /// The cached serial number changes only after the COM call returns normally, and the next
    /// status tick overwrites it again from the report.
    /// </summary>
    public void SetSerialNumber(string sn)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.SetSerialNumber(sn);
          this.SerialNumber = sn;
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.SetSerialNumber");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.SetSerialNumber");
      }
    }

    /// <summary>
    /// Convert.ToInt32 on the enum gives its underlying number, which is what the COM side
    /// receives.
    /// </summary>
    public void SetSwitchState(MSSwitches switchNumber, bool bOn)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.SetSwitchState(Convert.ToInt32(switchNumber), bOn ? 1 : 0);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.SetSwitchState");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.SetSwitchState");
      }
    }

    /// <summary>
    /// False means off, disconnected or failed; these cases are not told apart.
    /// </summary>
    public Boolean GetSwitchState(MSSwitches switchNumber)
    {
      bool retVal = false;
      try
      {
        if (this.IsTunePageConnected)
        {
          retVal = this.MSInstrument.GetSwitchState(Convert.ToInt32(switchNumber));
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.GetSwitchState");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.GetSwitchState");
      }

      return retVal;

    }

    /// <summary>
    /// The parameters are passed by ref to match the COM signature. Any change the callee makes
    /// lands in the local copies and is not returned to the caller.
    /// </summary>
    public void StartProcess(string processName, string processMethod)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.StartProcess(ref processName, ref processMethod);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.StartProcess");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.StartProcess");
      }
    }

    public void StopProcess()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.StopProcess();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.StopProcess");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.StopProcess");
      }
    }

    public void FluidicsCommand(string fluidicsMethod)
    {
      try
      { 
        if (this.IsTunePageConnected)
        { 
          this.MSInstrument.FluidicsCommand(fluidicsMethod);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.FluidicsCommand");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.FluidicsCommand");
      }

    }

    /// <summary>
    /// bSet becomes 1 or 0; the LED state string is passed unchanged.
    /// </summary>
    public void SetInstrumentLED(string strLEDState, bool bSet)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.SetInstrumentLED(strLEDState, bSet ? 1 : 0);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.SetInstrumentLED");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.SetInstrumentLED");
      }
    }

    /// <summary>
    /// False when disconnected or when the call throws; otherwise the COM result.
    /// </summary>
    public bool AddServiceRecord(string serviceRecord)
    {
      bool retVal = false;
      try
      {
        if (this.IsTunePageConnected)
        {
          retVal = this.MSInstrument.AddServiceRecord(serviceRecord);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.AddServiceRecord");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "MException :" + ex.Message, "MSStatusUpdater.AddServiceRecord");
      }
      return retVal;
    }

    /// <summary>
    /// serviceRecord keeps its incoming value unless the COM call fills it.
    /// </summary>
    public bool GetServiceRecord(ref string serviceRecord)
    {

      bool retVal = false;
      try
      {
        if (this.IsTunePageConnected)
        {
          retVal = this.MSInstrument.GetServiceRecord(ref serviceRecord);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.GetServiceRecord");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.GetServiceRecord");
      }
      return retVal;
    }

    public void LoadFactoryDefaults()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.LoadFactoryDefaults();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.LoadFactoryDefaults");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.LoadFactoryDefaults");
      }
    }

    /// <summary>
    /// False covers disconnected, failed and refused writes alike.
    /// </summary>
    public bool TargetRegistryWrite(string group, string name, string val)
    {
      bool retVal = false;
      try
      {
        if (this.IsTunePageConnected)
        {
          retVal = this.MSInstrument.TargetRegistryWrite(group, name, val);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.TargetRegistryWrite");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.TargetRegistryWrite");
      }
      return retVal;
    }

    /// <summary>
    /// Calls ResetInstrument on the COM object; its log lines use that name as the source.
    /// </summary>
    public void ResetTunePage()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.ResetInstrument();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.ResetInstrument");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.ResetInstrument");
      }
    }

    public void PumpOrVentInstrument()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.PumpOrVentInstrument();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.PumpOrVentInstrument");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.PumpOrVentInstrument");
      }
    }


    /// <summary>
    /// IsGasOn reflects the outcome only after the next status tick reads GASON.
    /// </summary>
    public void TurnGasOnOrOff()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.TurnGasOnOrOff();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.TurnGasOnOrOff");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.TurnGasOnOrOff");
      }
    }

    /// <summary>
    /// IsCollisionGasOn reflects the outcome only after the next status tick reads COLLISIONGASON.
    /// </summary>
    public void TurnCollisionGasOnOrOff()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.TurnCollisionGasOnOrOff();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.TurnCollisionGasOnOrOff");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.TurnCollisionGasOnOrOff");
      }
    }

    /// <summary>
    /// The status tick later reports the active mode in ION_MODE, which decides whether probe
    /// temperature is read.
    /// </summary>
    public void SetIonMode(string strIonMode)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.SetIonMode(strIonMode);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.TurnGasOnOrOff");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.TurnGasOnOrOff");
      }
    }

    /// <summary>
    /// true is sent as 1 and false as 0.
    /// </summary>
    public void SetCurrentVoltageMode(bool bSwitchToVoltageMode)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.SetCurrentVoltageMode(bSwitchToVoltageMode ? 1 : 0);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.SetCurrentVoltageMode");
      }
      catch (Exception ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.SetCurrentVoltageMode");
      }

    }

    public void SetNanoFlowCameraMode(bool bCameraOn)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.SetNanoFlowCameraMode(bCameraOn ? 1 : 0);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.SetNanoFlowCameraMode");
      }
      catch (Exception ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.SetNanoFlowCameraMode");
      }
    }

    public void SetMSMSMode(bool bMSMSMode)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.SetMSMSMode(bMSMSMode ? 1 : 0);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.SetMSMSMode");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.SetMSMSMode");
      }
    }

    /// <summary>
    /// isGasFail clears only when a later status report shows GAS_FAILED_STATE as exactly "OK".
    /// </summary>
    public void ResetGasFailure()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.ResetGasFailure();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.ResetGasFailure");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.ResetGasFailure");
      }
    }

    public void FluidicsStartStop()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.FluidicsStartStop();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.FluidicsStartStop");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.FluidicsStartStop");
      }
    }

    public void FluidicsInjection()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.FluidicsInjection();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.FluidicsInjection");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.FluidicsInjection");
      }
    }

    public void FluidicsRefill()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.FluidicsRefill();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.FluidicsRefill");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.FluidicsRefill");
      }
    }

    public void FluidicsPurge()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.FluidicsPurge();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.FluidicsPurge");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.FluidicsPurge");
      }
    }

    /// <summary>
    /// numWashCycles is passed through without a range check.
    /// </summary>
    public void FluidicsWash(int numWashCycles)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.FluidicsWash(numWashCycles);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.FluidicsWash");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.FluidicsWash");
      }
    }

    public void FluidicsReset()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.FluidicsReset();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.FluidicsReset");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.FluidicsReset");
      }
    }

    public void FluidicsReservoirChange(int reservoir)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.FluidicsReservoirChange(reservoir);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.FluidicsReservoirChange");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.FluidicsReservoirChange");
      }
    }

    public void FluidicsFlowStateChange(string flowState)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.FluidicsFlowStateChange(flowState);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.FluidicsFlowStateChange");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.FluidicsFlowStateChange");
      }
    }

    public void FluidicsFlowRateChange(double flowRate)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.FluidicsFlowRateChange(flowRate);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.FluidicsFlowRateChange");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.FluidicsFlowRateChange");
      }
    }

    public void FluidicsFillVolumeChange(double fillVolume)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.FluidicsFillVolumeChange(fillVolume);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.FluidicsFillVolumeChange");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.FluidicsFillVolumeChange");
      }
    }

    public void FluidicsIlluminationChange(string illuminationMode)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.FluidicsIlluminationChange(illuminationMode);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.FluidicsIlluminationChange");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.FluidicsIlluminationChange");
      }
    }

    /// <summary>
    /// retVal starts at true, so a disconnected or failed call returns true with
    /// functionDescriptions unchanged; only a completed COM call can return false.
    /// </summary>
    public bool GetFunctionDescriptions(string experimentName, ref string functionDescriptions)
    {
      bool retVal = true;
      try
      {
        if (this.IsTunePageConnected)
        {
          retVal = this.MSInstrument.GetFunctionDescriptions(experimentName, ref functionDescriptions);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.GetFunctionDescriptions");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.GetFunctionDescriptions");
      }

      return retVal;

    }

    /// <summary>
    /// Same default-true rule as GetFunctionDescriptions; channelDescriptions stays unchanged when
    /// the call is skipped or fails.
    /// </summary>
    public bool GetChannelDescriptions(string experimentName, int functionNumber, ref string channelDescriptions)
    {
      bool retVal = true;
      try
      {
        if (this.IsTunePageConnected)
        {
          retVal = this.MSInstrument.GetChannelDescriptions(experimentName, functionNumber, ref channelDescriptions);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.GetChannelDescriptions");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.GetChannelDescriptions");
      }

      return retVal;

    }

    public void AutoRepair()
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.AutoRepair();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.AutoRepair");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.AutoRepair");
      }
    }

    /// <summary>
    /// Sends the details the caller supplies; nothing here reads the fields cached by
    /// GetEmpowerLoginDetails.
    /// </summary>
    public void LoginToEmpower(string loginDetails)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.LoginToEmpower(loginDetails);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.LoginToEmpower");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.LoginToEmpower");
      }
    }

    /// <summary>
    /// Backing fields for TunePage and MSInstrument. ConnectToTunePage points both at the same new
    /// object, and its catch clears both.
    /// </summary>
    DocumentClass tunePage = null;
    IMSInst iMSInstr = null;

    /// <summary>
    /// Acts only while IsTunePageConnected is false, so repeat calls from both timers and
    /// GetMSStatusXML cost nothing once connected. Creating a DocumentClass is a COM activation. If
    /// it fails, both references are cleared and the flag stays false, so the next caller tries
    /// again. A construction that completes sets the flag true, since new never yields null.
    /// </summary>
    public void ConnectToTunePage()
    {
      if (!this.IsTunePageConnected)
      {
        try
        {
          this.TunePage = new DocumentClass();
          this.MSInstrument = this.TunePage;

          this.IsTunePageConnected = (null != this.MSInstrument);
        }
        catch (System.Runtime.InteropServices.COMException ex)
        {
          IsTunePageConnected = false;
          TunePage = null;
          MSInstrument = null;
          TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.GetMSStatusXML");
        }
        catch (Exception ex)
        {
          IsTunePageConnected = false;
          TunePage = null;
          MSInstrument = null;
          TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.GetMSStatusXML");
        }
      }
    }

    /// <summary>
    /// retVal is never reassigned, so this always returns true, whether the call ran, was skipped
    /// or failed.
    /// </summary>
    public Boolean ModifyFunction(string functionDetails)
    {
      bool retVal = true;
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.ManualOptimizationInterchange(functionDetails);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.ModifyFunction");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.ModifyFunction");
      }
      return retVal;
    }

    /// <summary>
    /// Always returns true, as in ModifyFunction; strData stays unchanged when the call is skipped
    /// or fails.
    /// </summary>
    public Boolean OpenTuneFile(string strFileName, ref string strData)
    {
      bool retVal = true;
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.OpenTuneFile(strFileName, ref strData);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.OpenTuneFile");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.OpenTuneFile");
      }
      return retVal;
    }

    /// <summary>
    /// Always returns true, whether the save ran, was skipped or failed.
    /// </summary>
    public Boolean SaveTuneFile(string strFileName, string strData)
    {
      bool retVal = true;
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.SaveTuneFile(strFileName, strData);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.SaveTuneFile");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.SaveTuneFile");
      }
      return retVal;
    }

    /// <summary>
    /// Always returns true, whether the reset ran, was skipped or failed.
    /// </summary>
    public Boolean ResetToMSTuneFunctions()
    {
      bool retVal = true;
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.ResetToMSTuneFunctions();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.ResetToMSTuneFunctions");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.ResetToMSTuneFunctions");
      }
      return retVal;
    }

    /// <summary>
    /// nOn is passed as an int; nothing here limits it to 0 or 1.
    /// </summary>
    public void SwitchFunction(int nFuncIndex, int nOn)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.SwitchFunction(nFuncIndex, nOn);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.SwitchFunction");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.SwitchFunction");
      }
    }

    /// <summary>
    /// False means unmodified, disconnected or failed.
    /// </summary>
    public Boolean GetTuneFileModified()
    {
      bool retVal = false;
      try
      {
        if (this.IsTunePageConnected)
        {
          retVal = this.MSInstrument.GetTuneFileModified();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.GetTuneFileModified");
      }
      catch (Exception ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.GetTuneFileModified");
      }
      return retVal;

    }

    /// <summary>
    /// Returns "" when disconnected or on failure, so an empty tune file cannot be told apart from
    /// an error.
    /// </summary>
    public string GetTuneFile()
    {
      string retVal = "";
      try
      {
        if (this.IsTunePageConnected)
        {
          retVal = this.MSInstrument.GetTuneFile();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.GetTuneFile");
      }
      catch (Exception ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.GetTuneFile");
      }
      return retVal;
    }

    /// <summary>
    /// Returns XML for an MSStatus enationment with certain default tags for "Communications Error".
    /// </summary>
    /// <returns></returns>
    private static string CommsErrorXML()
    {
      // Built with XmlDocument so that the localized alarm text is escaped. The result is
      // <MSStatus><LedState>Red
      // Flashing</LedState><LedAlarm><Text>…</Text></LedAlarm><State>Error</State></MSStatus>,
      // with the text from Resources.GetString("Communications_Error").
      XmlDocument x = new XmlDocument();

      XmlElement rt = x.CreateElement("MSStatus");
      x.AppendChild(rt);

      XmlElement e = x.CreateElement("LedState");
      e.InnerText = "Red Flashing";
      rt.AppendChild(e);

      e = x.CreateElement("LedAlarm");
      XmlElement c = x.CreateElement("Text");
      c.InnerText = Resources.GetString("Communications_Error");
      e.AppendChild(c);
      rt.AppendChild(e);

      e = x.CreateElement("State");
      e.InnerText = "Error";
      rt.AppendChild(e);

      return x.OuterXml;
    }

    /// <summary>
    /// Returns the cached buffer unless it is null or was made for another type or MSID. For
    /// example, the first tick after MSID "XYZ#42" creates a buffer named "XYZ#42" from msPlots'
    /// names, ids, resolutions and units; if MSID later becomes "XYZ#43", the next tick creates a
    /// new one. A failed GetBuffer stores null and leaves the keys unchanged, so the next tick
    /// retries. Needs msPlots non-null, which the caller checks.
    /// </summary>
    private IRemoteBuffer GetPlotBuffer()
    {
      string curSetMSType = msPlots.MSType;
      string curSetMSID = this.MSID;

      if (m_iRemoteBuffer == null || curSetMSType != m_curSetMSType || curSetMSID != m_curSetMSID)
      {
        Client cl = new Client();
        try
        {
          m_iRemoteBuffer = cl.GetBuffer(curSetMSID, //unique MS id used to access this buffer, do not reuse 
                                        false,
                                        msPlots.GetPlotNames(), //List of names - each name can be "atom,atom:1.0"
                                        msPlots.GetPlotIds(), //unique ID - must be valid *.NET* type name
                                        msPlots.GetPlotResolutions(), //Don't bother about anything smaller than this
                                        msPlots.GetPlotUnits()//Units is optional, use "" if not required
                                        );
          // The keys are updated only after a successful GetBuffer, so a failure keeps forcing a
          // rebuild.
          m_curSetMSType = curSetMSType;
          m_curSetMSID = curSetMSID;
        }
        catch (Exception)
        {
          m_iRemoteBuffer = null;
        }

      }
      return m_iRemoteBuffer;
    }

    /// <summary>
    /// Same caching as GetPlotBuffer, but the ID is always "TICplots". Only a null buffer or a
    /// change in ticPlots.MSType forces a rebuild. The first tick creates it for "unknown", and
    /// setting MSID rebuilds it for the real type.
    /// </summary>
    private IRemoteBuffer GetTicPlotBuffer()
    {

      string curSetTICType = ticPlots.MSType;
      string curSetTICID = "TICplots";

      if (iTicRemoteBuffer == null || (curSetTICType != this.curSetTICType) || curSetTICID != this.curSetTICID)
      {
        Client cl = new Client();
        try
        {
          iTicRemoteBuffer = cl.GetBuffer(curSetTICID, //unique MS id used to access this buffer, do not reuse 
                                          false,
                                          ticPlots.GetPlotNames(), //List of names - each name can be "atom,atom:1.0"
                                          ticPlots.GetPlotIds(), //unique ID - must be valid *.NET* type name
                                          ticPlots.GetPlotResolutions(), //Don't bother about anything smaller than this
                                          ticPlots.GetPlotUnits()//Units is optional, use "" if not required
                                          );
          this.curSetTICType = curSetTICType;
          this.curSetTICID = curSetTICID;

        }
        catch (Exception)
        {
          iTicRemoteBuffer = null;
        }

      }
      return iTicRemoteBuffer;
    }
    /// <summary>
    /// Reads seven EMPOWER_LOGIN_* elements, where the text "NOT SET" means no value and leaves the
    /// cached field unchanged. A value that differs from the cache sets loginToEmpower and replaces
    /// the cached value. gotEmpowerLoginDetails ends true only if user, password and project are
    /// all set; the other four fields don't affect it. For example, cached user "" and report user
    /// "u1" give loginToEmpower true; the same report again changes nothing. A missing element
    /// throws, the catch clears the flag, and fields handled before it keep their updates.
    /// </summary>
    private void GetEmpowerLoginDetails(XmlNode MSRoot)
    {
         

        try
        {
            // Get the login details from the intrument and check whether
            // we've got a complete set - if not the instrument won't need
            // them but if we have complete set and the database name has changed
            // the instrument is going to want to log in to that database.
            this.gotEmpowerLoginDetails = true;

            string logindetail = "";
            logindetail = MSRoot["EMPOWER_LOGIN_DATABASE"].InnerText;
            if ("NOT SET" != logindetail)
            {
                if (logindetail != empowerDatabase)
                {
                    loginToEmpower = true;
                }
                empowerDatabase = logindetail;
            }

            logindetail = MSRoot["EMPOWER_LOGIN_USER"].InnerText;
            if ("NOT SET" != logindetail)
            {
                if (logindetail != empowerUser)
                {
                    loginToEmpower = true;
                }
                empowerUser = logindetail;
            }
            else
            {
                this.gotEmpowerLoginDetails = false;
            }

            logindetail = MSRoot["EMPOWER_LOGIN_USER_TYPE"].InnerText;
            if ("NOT SET" != logindetail)
            {
                if (logindetail != empowerUserType)
                {
                    loginToEmpower = true;
                }
                empowerUserType = logindetail;
            }

            logindetail = MSRoot["EMPOWER_LOGIN_PASSWORD"].InnerText;
            if ("NOT SET" != logindetail)
            {
                if (logindetail != empowerPassword)
                {
                    loginToEmpower = true;
                }
                empowerPassword = logindetail;
            }
            else
            {
                this.gotEmpowerLoginDetails = false;
            }

            logindetail = MSRoot["EMPOWER_LOGIN_PROJECT"].InnerText;
            if ("NOT SET" != logindetail)
            {
                if (logindetail != empowerProject)
                {
                    loginToEmpower = true;
                }
                empowerProject = logindetail;
            }
            else
            {
                this.gotEmpowerLoginDetails = false;
            }

            logindetail = MSRoot["EMPOWER_LOGIN_SYSTEM"].InnerText;
            if ("NOT SET" != logindetail)
            {
                if (logindetail != empowerSystem)
                {
                    loginToEmpower = true;
                }
                empowerSystem = logindetail;
            }

            logindetail = MSRoot["EMPOWER_LOGIN_PRIVILEGES"].InnerText;
            if ("NOT SET" != logindetail)
            {
                if (logindetail != privileges)
                {
                    loginToEmpower = true;
                }
                privileges = logindetail;
            }
        }

        catch (Exception)
        {
            gotEmpowerLoginDetails = false;
        }
    }

    /// <summary>
    /// Pings the controller at "epc" (or the host set for it) port 7600 and reports connected only when the reply echoes the
    /// token sent. Every failure closes the socket, so the next check opens it again.
    /// </summary>
    private bool CheckTargetConnected()
    {
      // version is filled by the reply but not used further.
      string version = "";
      string replyToken = "";

      // Don't bother with this if we're running standalone
      if (this.IsStandalone)
      {
        isTargetConnected = false;
        return isTargetConnected;
      }

      // The lock serializes socket use, so an overlapping watchdog tick waits here instead of
      // interleaving messages on one connection.
      lock (socket)
      {
        if (!socket.IsOpen())
        {
          TraceLog.Write(System.Diagnostics.TraceLevel.Error, "MSStatusUpdater::IsTargetConnected - connect", "Target monitor");
          socket.Timeout = 2000;
          socket.Connect(TargetHost(), 7600);

          // A connect that returns without opening is caught here; Close resets the socket so the
          // next tick starts a fresh connect.
          if (!socket.IsOpen())
          {
            isTargetConnected = false;
            socket.Close();
            return false;
          }
        }

        // Both the send and the receive must succeed. If either fails, the else branch closes the
        // socket, so the next tick reconnects before pinging.
        if (socket.SendNamedMessage("ping", "1234")
            && socket.ReceiveNamedMessage(ref version, ref replyToken))
        {
          // Only an exact echo of the token sent counts as connected; any other reply also closes
          // the socket.
          if ("1234" == replyToken)
            isTargetConnected = true;
          else
          {
            isTargetConnected = false;
            socket.Close();
          }
        }
        else
        {
          isTargetConnected = false;
          socket.Close();
        }
      }

      return isTargetConnected;
    }

    /// <summary>
    /// The embedded PC's host: HKLM Software\Velrevel "EPCHost" where a machine names it there, else "epc" (the name
    /// the hosts file gives the instrument's address).
    /// </summary>
    private static string TargetHost()
    {
      // The using block closes the key. A missing key, a missing value or a non-string EPCHost
      // value all fall through to "epc".
      using (RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey(@"Software\Velrevel", false))
        return (softwareKey == null ? null : softwareKey.GetValue("EPCHost") as string) ?? "epc";
    }

    /// <summary>
    /// Standalone unless the registry says otherwise. With no Software key at all this returns
    /// true. With the key present, only the exact, case-sensitive value "true" gives true, and a
    /// missing value gives false.
    /// </summary>
    private static Boolean CheckStandaloneMode()
    {
      RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey(@"Software\Velrevel", false);
      if (softwareKey != null)
      {
        string isStandaloneString = (string)softwareKey.GetValue("Standalone");
        // Closed before the comparison so the key is released on this path too.
        softwareKey.Close();
        return (isStandaloneString == "true");
      }

      return true;
    }


    /// <summary>
    /// False means off, disconnected or failed; these cases are not told apart.
    /// </summary>
    public Boolean CheckSourceLedOnOrOff()
    {
      bool retVal = false;
      try
      {
        if (this.IsTunePageConnected)
        {
          retVal = this.MSInstrument.CheckSourceLedOnOrOff();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.CheckSourceLedOnOrOff");
      }
      catch (Exception ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.CheckSourceLedOnOrOff");
      }

      return retVal;
    }

    /// <summary>
    /// nLed is passed unchanged as an int.
    /// </summary>
    public void SetSourceLedOnOrOff(int nLed)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.SetSourceLedOnOrOff(nLed);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.SetSourceLedOnOrOff(nLed)");
      }
      catch (Exception ex)
      {
        this.IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.SetSourceLedOnOrOff(nLed)");
      }
    }

    /// <summary>
    /// Defaults to true, like GetFunctionDescriptions; strValue stays unchanged when the call is
    /// skipped or fails.
    /// </summary>
    public Boolean TargetRegistryReadStr(string strGroup, string strName, ref string strValue)
    {
      bool retVal = true;
      try
      {
        if (this.IsTunePageConnected)
        {
          retVal  = this.MSInstrument.TargetRegistryReadStr(strGroup, strName, ref strValue);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater.TargetRegistryReadStr");
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater.TargetRegistryReadStr");
      }

      return retVal;
    }

    /// <summary>
    /// Goes through TryRunCOMInteropCommand, which applies the same connection check and error
    /// handling as the hand-written wrappers above.
    /// </summary>
    public void RunSourcePressureTest()
    {
      TryRunCOMInteropCommand
        (() =>
        {
          this.MSInstrument.RunSourcePressureTest();
        },
        "RunSourcePressureTest");
    }

    public void OverrideSourcePressureTest()
    {
      TryRunCOMInteropCommand
        (() =>
        {
          this.MSInstrument.OverrideSourcePressureTest();
        },
        "OverrideSourcePressureTest");

    }

    /// <summary>
    /// calCheck becomes 1 or 0 inside the lambda, which captures it for TryRunCOMInteropCommand.
    /// </summary>
    public void RunCalibration(bool calCheck)
    {
      TryRunCOMInteropCommand
        (() =>
        {
          this.MSInstrument.RunCalibration(calCheck ? 1 : 0);
        },
        "RunCalibration");
    }

    public void SetupCalibration(bool altCal, string fileName)
    {
      TryRunCOMInteropCommand
        (() =>
        {
          this.MSInstrument.SetupCalibration(altCal ? 1 : 0, fileName);
        },
        "SetupCalibration");
    }

    public void RunResolution()
    {
      TryRunCOMInteropCommand
        (() =>
        {
          this.MSInstrument.RunResolution();
        },
        "RunResolution");
    }

    /// <summary>
    /// The four reference masses are passed in order, with no check on their values.
    /// </summary>
    public void SetupResolution(bool  altRes, string fileName, double referenceMass1, double referenceMass2, double referenceMass3, double referenceMass4)
    {
      TryRunCOMInteropCommand
        (() =>
        {
          this.MSInstrument.SetupResolution(altRes ? 1 : 0, fileName, referenceMass1, referenceMass2, referenceMass3, referenceMass4);
        },
        "SetupResolution");
    }

    public void ReloadHealthMonitorChecks()
    {
      TryRunCOMInteropCommand
        (() =>
          {
            this.MSInstrument.ReloadHealthMonitorChecks();
          },
        "ReloadHealthMonitorChecks");
    }

    public void ConfigureStartupBeamCheck(bool startupBeamCheck)
    {
      TryRunCOMInteropCommand
        (() =>
          {
              this.MSInstrument.ConfigureStartupBeamCheck(startupBeamCheck?1:0);
          },
        "ConfigureStartupBeamCheck");
    }

    /// <summary>
    /// The log source name is that of the COM method called, not this method's name.
    /// </summary>
    public void AbortHealthCheckAction()
    {
      TryRunCOMInteropCommand
        (() =>
        {
          this.MSInstrument.AbortIntelliStart();
        },
        "AbortIntelliStart");
    }

    /// <summary>
    /// Unlike most wrappers, failures here are only logged and IsTunePageConnected stays true, so
    /// the next call reuses the same COM object. Returns false when disconnected or on failure.
    /// </summary>
    public bool GetHMCConfigXML(ref string configXML)
    {
      var retVal = false;
      try
      {
        if (this.IsTunePageConnected)
        {
          retVal = this.MSInstrument.GetHMCConfigXML(ref configXML);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, string.Format("ComException: '{0}'", ex.Message), "MSStatusUpdater.GetHMCConfigXML");
      }
      catch (Exception ex)
      {
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, string.Format("Exception: '{0}'", ex.Message), "MSStatusUpdater.GetHMCConfigXML");
      }
      return retVal;
    }

    /// <summary>
    /// configXML is passed by ref to match the COM signature; any change the callee makes stays in
    /// the local copy. Failures are only logged.
    /// </summary>
    public void SaveHMCConfigXML(string configXML)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          this.MSInstrument.SaveHMCConfigXML(ref configXML);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, string.Format("ComException: '{0}'", ex.Message), "MSStatusUpdater.SaveHMCConfigXML");
      }
      catch (Exception ex)
      {
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, string.Format("Exception: '{0}'", ex.Message), "MSStatusUpdater.SaveHMCConfigXML");
      }
    }

    /// <summary>
    /// Returns the COM result when connected, otherwise false. Failures are logged without clearing
    /// the connection flag.
    /// </summary>
    public bool UpdateHealthMonitorChecks(int[] checkEnabledArray)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          return this.MSInstrument.UpdateHealthMonitorChecks(checkEnabledArray);
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, string.Format("ComException: '{0}'", ex.Message), "MSStatusUpdater.UpdateHealthMonitorChecks");
      }
      catch (Exception ex)
      {
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, string.Format("Exception: '{0}'", ex.Message), "MSStatusUpdater.UpdateHealthMonitorChecks");
      }

      return false;
    }

    /// <summary>
    /// Runs command only while connected. On any exception it clears IsTunePageConnected and logs
    /// under "MSStatusUpdater." plus name. Because the lambdas capture their own arguments, one
    /// helper serves every call site.
    /// </summary>
    private void TryRunCOMInteropCommand(COMInteropCommand command, string name)
    {
      try
      {
        if (this.IsTunePageConnected)
        {
          command();
        }
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Runtime.InteropServices.COMException :" + ex.Message, "MSStatusUpdater." + name);
      }
      catch (Exception ex)
      {
        IsTunePageConnected = false;
        TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "MSStatusUpdater." + name);
      }
    }

    /// <summary>
    /// Parameterless void callback type taken by TryRunCOMInteropCommand.
    /// </summary>
    private delegate void COMInteropCommand();
  };
}
