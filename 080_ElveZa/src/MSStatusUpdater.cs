using System;
using System.Text.RegularExpressions;
using System.Xml;
using System.Threading;
using System.Timers;
using ElveZa.MSDetector;
using System.Runtime.InteropServices;
using System.Diagnostics;

using MSInterop;
using Microsoft.Win32;

using ElveZa.Remote;

namespace ElveZa
{
  /// <summary>
  /// Singleton class that gets status updates from tune page and saves it in Status XML string member variable
  /// It also stores elements of the Status XML in member variables for easy access
  /// </summary>
  public sealed class MSStatusUpdater
  {
    // make this a singleton class
    private static volatile MSStatusUpdater instance = new MSStatusUpdater();
    static object objectlockCheck = new object();
    private const int monitorTimerPeriod = 1000;

    #region Private members
    private MSInterop.DocumentClass tunePage;
    MSInterop.IMSInst     iMSInstr;

    /// <summary>
    /// Both timers are enabled before the tune page connection and the type and standalone checks
    /// below. Their Elapsed handlers run on pool threads and may fire while those checks are still
    /// in progress.
    /// </summary>
    private MSStatusUpdater()
    {
      socket = new MSSocket();
      statusTimer = new System.Timers.Timer();
      // The status poll and the connection monitor share the same 1000 ms period.
      statusTimer.Enabled = true;
      statusTimer.Interval = monitorTimerPeriod;
      statusTimer.Elapsed += new ElapsedEventHandler(statusTimer_Elapsed);
      // check tune page connection
      monitorTimer = new System.Timers.Timer();
      monitorTimer.Enabled = true;
      monitorTimer.Interval = monitorTimerPeriod; 
      monitorTimer.Elapsed += new ElapsedEventHandler(monitorTimer_Elapsed);
      // initialise ms status variables
      // make sure tune page is connected
      ConnectToTunePage();
      // get MS type
      msPlots.MSType = MSType;
      // chekc standaone mode
      isStandalone = CheckStandaloneMode();
    }


    private bool isOperate = false;
    private bool isPumping = false;
    private bool isGasOn = false;
    private bool isGasFail = false;
    private bool isAcquiring = false;
    private bool isTunePageVisible = false;
    private bool isCollisionGasOn = false;
    private bool isTunePageConnected = false;
    private bool isTargetConnected = false;
    private bool isStandalone = false;
    private bool isLeakDetectorSupported = false;
    private bool isLeakDetectorPresent = false;
    private bool isLeakDetectorLeaking = false;
    private MSSocket socket;
    private string m_curSetMSType = String.Empty;
    private string m_curSetMSID = String.Empty;
    // Empower login details
    private bool gotEmpowerLoginDetails = false;
    private bool loginToEmpower = false;
    private string empowerDatabase = String.Empty;
    private string empowerProject = String.Empty;
    private string empowerUser = String.Empty;
    private string empowerPassword = String.Empty;
    private string empowerSystem = String.Empty;
    private string empowerUserType = String.Empty;
    private string privileges = String.Empty;


    private MSPlots msPlots = new MSPlots();
    private ElveZa.RemoteStatus.IRemoteBuffer m_iRemoteBuffer = null;
    private string msStatusXML = ""; 
    private string serialNumber = "unknown";
    private string msIdentifier = "unknown";
    
    /// <summary>
    /// This field is static while the instance is also held in a static field, so there is only
    /// ever one status timer for the process.
    /// </summary>
    private static System.Timers.Timer statusTimer;
    private System.Timers.Timer monitorTimer;
    #endregion

    #region Public properties
    /// <summary>
    /// get instance of MSStatus updater
    /// </summary>
    static public MSStatusUpdater Instance
    {
      get { return instance; }
    }

    /// <summary>
    /// Get and set tunepage instrument interface
    /// </summary>
    public MSInterop.IMSInst MSInstrument
    {
      get { return iMSInstr; }
      set { iMSInstr = value; }
    }

    /// <summary>
    /// Get and set current tunepage connection
    /// </summary>
    public MSInterop.DocumentClass TunePage
    {
      get { return tunePage; }
      set { tunePage = value; }
    }


    /// <summary>
    /// Latest MS staus XML
    /// </summary>
    public string MSStatusXML
    {
      get { return msStatusXML; }
      set{msStatusXML = value;}
    }

    /// <summary>
    /// True if transition to Operate mode is complete AFTER tune page startup
    /// </summary>
    public bool IsOperate
    {
      get { return isOperate; }
    }

    /// <summary>
    /// True if transition to Pumping state is complete (vac{tune page startup/ CLOSED if successs AFTER venting )
    /// </summary>
    public bool IsPumping
    {
      get { return isPumping; }
    }

    /// <summary>
    /// True is desolvation aux gas is ON
    /// </summary>
    public bool IsGasOn
    {
      get { return isGasOn; }
    }

    /// <summary>
    /// True is collison gas is ON
    /// </summary>
    public bool IsCollisionGasOn
    {
      get { return isCollisionGasOn; }
    }

    /// <summary>
    /// True is gas failed
    /// </summary>
    public bool IsGasFail
    {
      get { return isGasFail; }
    }

    /// <summary>
    /// True if the instrument reports that it is acquiring
    /// </summary>
    public bool IsAcquiring
    {
      get { return isAcquiring; }
    }
    /// <summary>
    /// True if the tune page reports that it is visible
    /// </summary>
    public bool IsTunePageVisible
    {
      get { return isTunePageVisible; }
    }

    /// <summary>
    /// True if connected to the tune page
    /// </summary>
    public bool IsTunePageConnected
    {
      get { return isTunePageConnected; }
      set { isTunePageConnected = value; }
    }

    /// <summary>
    /// True if the target answered the last ping
    /// </summary>
    public bool IsTargetConnected
    {
      get { return isTargetConnected; }
    }

    public bool IsStandalone
    {
      get { return isStandalone; }
      set { isStandalone = value; }
    }


    /// <summary>
    /// True if MS supports a leak detector
    /// </summary>
    public bool IsLeakDetectorSupported
    {
      get { return isLeakDetectorSupported; }
      set { isLeakDetectorSupported = value; }
    }

    /// <summary>
    /// True if MS detects a leak cable is present
    /// </summary>
    public bool IsLeakDetectorPresent
    {
      get { return isLeakDetectorPresent; }
      set { isLeakDetectorPresent = value; }
    }

    /// <summary>
    /// True if MS detects a leak 
    /// </summary>
    public bool IsLeakDetectorLeaking
    {
      get { return isLeakDetectorLeaking; }
      set { isLeakDetectorLeaking = value; }
    }

    /// <summary>
    /// Get/set instrument serial number
    /// </summary>
    public string SerialNumber
    {
      get { return serialNumber; }
      set { serialNumber = value; }
    }
    
    /// <summary>
    /// Get/set MS ID. Also will set the MS Type based on the ID
    /// </summary>
    public string MSID
    {
      get { return msIdentifier; }
      set 
        {
        msIdentifier = value;
        // Changing the ID changes msPlots.MSType. On the next status tick, GetPlotBuffer sees the
        // new type or ID and requests a new remote buffer.
        msPlots.MSType = MSType; // get the type from ID
        }
    }

    /// <summary>
    /// MS Type extracted from MS ID
    /// </summary>
    public string MSType
    {
      get
      { // remove the # and everything after it up to the next blank, e.g xevo TQD #A200330100 is converted to "xevo TQD "
        // The # and the run of non-blank characters after it are dropped and everything else is
        // kept, including the blank before the #. For example, "xevo TQD #A200330100" becomes
        // "xevo TQD " with its trailing space. An ID with no # is returned unchanged.
        return Regex.Replace(msIdentifier, @"()#(\S+)", "$1");
      }
    }

    /// <summary>
    /// if using Empower data system then this tells us if we need to login
    /// Only return true if the details have been updated
    /// </summary>
    public bool NeedToLoginToEmpower
    {
      get 
      { 
        // This is a read-and-clear flag. The first read after GetEmpowerLoginDetails sees a
        // changed value returns true, and every later read returns false until another value
        // changes, so only one caller ever sees each change.
        bool bret = loginToEmpower;
        loginToEmpower = false;
        return bret;
      }
    }

    /// <summary>
    /// Tells us if we got the Empower Login details from the tune page
    /// </summary>
    public bool GotEmpowerLoginDetails
    {
      get
      { return gotEmpowerLoginDetails; }
    }

    /// <summary>
    /// Empower database from the tune page status
    /// </summary>
    public string EmpowerDatabaseName
    {
      get { return empowerDatabase; }
    }

    /// <summary>
    /// Empower project from the tune page status
    /// </summary>
    public string EmpowerProjectName
    {
      get { return empowerProject; }
    }

    public string EmpowerUserName
    {
      get { return empowerUser; }
    }

    /// <summary>
    /// Empower password from the tune page status
    /// </summary>
    public string EmpowerPasswordName
    {
      get { return empowerPassword; }
    }

    /// <summary>
    /// Empower system from the tune page status
    /// </summary>
    public string EmpowerSystemName
    {
      get { return empowerSystem; }
    }


    /// <summary>
    /// Empower user type from the tune page status
    /// </summary>
    public string EmpowerUserType
    {
      get { return empowerUserType; }
    }

    /// <summary>
    /// Empower privileges from the tune page status
    /// </summary>
    public string EmpowerPrivileges
    {
      get { return privileges; }
    }

    #endregion

    #region Public methods
    /// <summary>
    /// Collect data for channels
    /// </summary>
    private void statusTimer_Elapsed(Object sender, ElapsedEventArgs e)
    {

      // A status poll only happens when a plot buffer can be obtained, so with no remote buffer
      // the status flags and readings below stop updating.
      ElveZa.RemoteStatus.IRemoteBuffer buf = GetPlotBuffer();
      
      if (buf != null)
      {
          try
          {
              // GetMSStatusXML reconnects if needed. When the tune page is not connected, it
              // returns CommsErrorXML, which has none of the elements read below, so the first
              // lookup throws and this tick sends nothing.
              msStatusXML = GetMSStatusXML();
              XmlDocument doc = new XmlDocument();
              doc.LoadXml(msStatusXML);
              XmlNode MSRoot = doc.DocumentElement;

              // Each lookup throws if its element is absent. Because the values are assigned in
              // order, a missing element leaves the earlier fields updated and the later ones
              // holding the previous tick's values.
              string ionMode = MSRoot["ION_MODE"].InnerText;
              serialNumber = MSRoot["INSTRUMENT_SERIAL_NUMBER"].InnerText;

              isOperate = (MSRoot["OPERATE"].InnerText == "true");
              isPumping = (MSRoot["PUMPING"].InnerText == "true");
              isGasOn = (MSRoot["GASON"].InnerText == "true");
              isCollisionGasOn = (MSRoot["COLLISIONGASON"].InnerText == "true");
              isTunePageVisible = (MSRoot["TUNEPAGE_VISIBLE"].InnerText == "true");
              // Any state text other than exactly "OK", including an empty one, counts as a gas
              // failure.
              isGasFail = (MSRoot["GAS_FAILED_STATE"].InnerText != "OK");
              isAcquiring = (MSRoot["ACQUIRING"].InnerText == "true");
              double ret = Convert.ToDouble(MSRoot["LEAK_DETECTOR_SUPPORTED_STATUS"].InnerText);
              isLeakDetectorSupported = (ret > 0);
              ret = Convert.ToDouble(MSRoot["LEAK_DETECTOR_PRESENT_STATUS"].InnerText);
              isLeakDetectorPresent = (ret > 0);
              ret = Convert.ToDouble(MSRoot["LEAK_DETECTOR_LEAKED_STATUS"].InnerText);
              isLeakDetectorLeaking = (ret > 0);

              // need login to empower details
              if (DataSystemCheck.IsEmpower())
              {
                  GetEmpowerLoginDetails(MSRoot);
              }

              // update values OnChannelData
              msPlots.TIC = Convert.ToDouble(MSRoot["FUNCTION1_TIC"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
              msPlots.AnalyserVacuumData = Convert.ToDouble(MSRoot["ANALYSER_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
              msPlots.SourceTemperatureData = Convert.ToDouble(MSRoot["SOURCE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
              msPlots.DesolvationTemperatureData = Convert.ToDouble(MSRoot["DESOLVATION_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
              // need to handle probe temperature when there isnt one
              if ((ionMode == "APcI+") || (ionMode == "APcI-") || (ionMode == "APPI+") || (ionMode == "APPI-") ||
                  (ionMode == "APPI+/APcI+") || (ionMode == "APPI-/APcI-") )
              {
                  msPlots.APcIProbeTemperatureData = Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
              } 
              else
              {
                  msPlots.APcIProbeTemperatureData = 0;
              }
              msPlots.ConeGasFlowData = Convert.ToDouble(MSRoot["CONE_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
              msPlots.DesolvationGasFlowData = Convert.ToDouble(MSRoot["DESOLVATION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
              msPlots.ExtractorLensData = Convert.ToDouble(MSRoot["EXTRACTION_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
              msPlots.TurboSpeedData = Convert.ToDouble(MSRoot["TURBO_SPEED_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
              msPlots.InstrumentTemperatureData = Convert.ToDouble(MSRoot["AMBIENT_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
              // send channel data
              buf.OnChannelStatusData(msPlots.GetChannelData());
          }
          catch (Exception) // dont log anything. we dont want the lon file huge
          {
          }
      }
    }

    /// <summary>
    /// Monitor timer elapse call
    /// Checks the target connection, then calls connect to tune page, if it is already connected it will quit
    /// </summary>
    private void monitorTimer_Elapsed(Object sender, ElapsedEventArgs e)
    {
      // A throw from the target check is caught here, which means ConnectToTunePage is skipped for
      // that tick and retried one second later.
      try
      {
        CheckTargetConnected();
        ConnectToTunePage();
      }
      catch (Exception ex)
      {
          String parseError = "Exception :" + ex.Message;
          TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.monitorTimer_Elapsed");
      }
    }

    /// <summary>
    /// This method calls GetStatusReport via MSStatus library and gets the XML message
    /// as a string. If the tune page is not connected a communications error XML is returned.
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public string GetMSStatusXML()
    {
        // Attempts a reconnect first, so a connection that an earlier COM failure marked as lost
        // is re-established before the status is read.
        ConnectToTunePage();
        try
        {
            if (this.IsTunePageConnected == true)
            {
                string status = "";
                // The status string is stored before it is parsed. If the COM call sets it to
                // null, null is returned to the caller.
                MSInstrument.GetStatusReport(ref status);
                msStatusXML = status;
                if (msStatusXML != null)
                {
                    XmlDocument doc = new XmlDocument();
                    // The parse only checks that the text is well formed. The resulting document
                    // is not used here, and an XmlException clears the stored status to an empty
                    // string.
                    doc.LoadXml(msStatusXML);
                    XmlNode MSRoot = doc.DocumentElement;
                }
            }
            else
            {
                return CommsErrorXML();
            }
        }
        catch (System.Xml.XmlException xmlEx)
        {
            String parseError = "System.Xml.XmlException :" + xmlEx.Message;
            TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.GetMSStatusXML");
            msStatusXML = "";
        }
        catch (System.Runtime.InteropServices.COMException comEx)
        {
            // Marking the page disconnected makes the next ConnectToTunePage call create a new
            // DocumentClass.
            this.IsTunePageConnected = false;
            TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.GetMSStatusXML");
        }
        catch (Exception ex)
        {
            // Unlike the COM case, other exceptions leave the connection flag set and return
            // whatever status was stored last.
            String parseError = "Exception :" + ex.Message;
            TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.GetMSStatusXML");
        }
            
      return msStatusXML;
    }
    
    /// <summary>
    /// Get MS health report. This can be used for training opm
    /// </summary>
    public bool GetHealth(ref string healthReport)
    {      
        // This returns false without touching healthReport when disconnected or when the call
        // fails.
        bool healthy = false;
        if (this.IsTunePageConnected == true)
        {
            try
            {
                healthy =  MSInstrument.GetHealthReport(ref healthReport);
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                this.IsTunePageConnected = false;
                TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.GetHealth");
            }
            catch (Exception ex)
            {
                this.IsTunePageConnected = false;
                String parseError = "Exception :" + ex.Message;
                TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.GetHealth");
            }
        }
       return healthy;
    }

    public bool GetDiagnosticData(out string report)
    {
        // When disconnected, the caller gets an empty report and false.
        report = "";
        bool reportable = false;    // false if the report cant be generated
        if (this.IsTunePageConnected == true)
        {
            try
            {
                reportable = MSInstrument.GetDiagnosticData(ref report);
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                this.IsTunePageConnected = false;
                TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.GetDiagnosticData");
            }
            catch (Exception ex)
            {
                this.IsTunePageConnected = false;
                String parseError = "Exception :" + ex.Message;
                TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.GetDiagnosticData");
            }
        }
        return reportable;
    }



    /// <summary>
    /// Set a tunepage instrument parameter
    /// </summary>
    public void SetInstrumentParameter(string parameterName, double parameterValue)
    {
      // When disconnected, every command like this one does nothing and reports nothing. Callers
      // cannot tell a skipped command from one that was sent.
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.SetInstrumentParameter(parameterName, parameterValue);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              // Any failure clears the connection flag, so the monitor timer reconnects and later
              // commands go to a new tune page object.
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.SetInstrumentParameter");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.SetInstrumentParameter");
          }
      }
    }

    /// <summary>
    /// Get the hardware limits for a parameter
    /// </summary>
    // called UI commands on the server
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void GetInstrumentParameterLimits(string parameterName, ref double minLimit, ref double maxLimit)
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              // minLimit and maxLimit keep the caller's values when disconnected or when the call
              // fails.
              MSInstrument.GetInstrumentParameterLimits(parameterName, ref minLimit, ref maxLimit);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.GetInstrumentParameterLimits");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.GetInstrumentParameterLimits");
          }
      }
    }

    /// <summary>
    /// Show tune page (needed for interfacing automation software or showing hidden tunpage
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void ShowTunePage()
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.ShowTunePage();
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.ShowTunePage");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.ShowTunePage");
          }
      }
    }

    /// <summary>
    /// Power mass spectrometer on or off
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void SetPower(bool powerOn)
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              // The COM interface takes 1 for on and 0 for off instead of a bool. The same mapping
              // is used for the other switch-style calls.
              MSInstrument.InstrumentPower(powerOn ? 1 : 0);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.SetPower");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "MException :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.SetPower");
          }
      }
    }

    /// <summary>
    /// Set instrument serial number
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void SetSerialNumber(string sn)
    {
      if (this.IsTunePageConnected == true)
      {
          try
          {
              // The cached serial number is updated only after the COM call succeeds. The next
              // status poll overwrites it with the serial number reported by the instrument.
              MSInstrument.SetSerialNumber(sn);
              SerialNumber = sn;
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.SetSerialNumber");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.SetSerialNumber");
          }
      }
    }

    /// <summary>
    /// Set one of the MSSwitches
    /// </summary>
    public void SetSwitchState(MSSwitches switchNumber, bool bOn)
    {
      if (this.IsTunePageConnected == true)
      {
          try
          {
              // The switch is passed as the enum's underlying integer value, so the enum values
              // must match the numbering used by the tune page.
              MSInstrument.SetSwitchState(Convert.ToInt32(switchNumber), bOn ? 1 : 0);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.SetSwitchState");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.SetSwitchState");
          }
      }
    }

    /// <summary>
    /// Get one of the MSSwitches state
    /// </summary>
    public bool GetSwitchState(MSSwitches switchNumber)
    {
      bool bResult = false;
      if (this.IsTunePageConnected == true)
      {
          try
          {
              // Returns false when disconnected or on failure, which is indistinguishable from the
              // switch being off.
              bResult = MSInstrument.GetSwitchState(Convert.ToInt32(switchNumber));
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.GetSwitchState");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.GetSwitchState");
          }
      }
      return bResult;
    }

    /// <summary>
    /// Start pump or equilibriation proceess
    /// </summary>
    public void StartProcess(string processName, string processMethod)
    {
      if (this.IsTunePageConnected == true)
      {
          try
          {
              // The strings are passed by ref to match the COM signature. Any change made by the
              // callee is discarded because these are local copies.
              MSInstrument.StartProcess(ref processName, ref processMethod);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.StartProcess");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.StartProcess");
          }
      }
    }

    /// <summary>
    /// Stop pump or equilibration
    /// </summary>
    public void StopProcess()
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.StopProcess();
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.StopProcess");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.StopProcess");
          }
      }
    }

    /// <summary>
    /// Run fluidics method
    /// </summary>
    // called by UI command
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void FluidicsCommand(string fluidicsMethod)
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.FluidicsCommand(fluidicsMethod);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.FluidicsCommand");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.FluidicsCommand");
          }
      }
    }
 
    /// <summary>
    /// Set an instrument LED state
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void SetInstrumentLED(string strLEDState, bool bSet)
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
        
          try
          {
              MSInstrument.SetInstrumentLED(strLEDState, bSet ? 1 : 0);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.SetInstrumentLED");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.SetInstrumentLED");
          }
      }
    }

    /// <summary>
    /// Write to instrument service record
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public bool AddServiceRecord(string serviceRecord)
    {
      bool bResult = false;
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              // Returns false when disconnected or on failure, as well as when the record is
              // refused.
              bResult = MSInstrument.AddServiceRecord(serviceRecord);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.AddServiceRecord");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "MException :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.AddServiceRecord");
          }
      }
      return bResult;
    }

    /// <summary>
    /// Read from instrument service record
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public bool GetServiceRecord(ref string serviceRecord)
    {
      bool bResult = false;
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
        
          try
          {
              // serviceRecord keeps the caller's value unless the COM call succeeds.
              bResult = MSInstrument.GetServiceRecord(ref serviceRecord);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.GetServiceRecord");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.GetServiceRecord");
          }
      }
      return bResult;
    }

    /// <summary>
    /// Load instrument parameters defaults
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void LoadFactoryDefaults()
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.LoadFactoryDefaults();
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.LoadFactoryDefaults");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.LoadFactoryDefaults");
          }
      }
    }

    /// <summary>
    /// Write to instrument registry 
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public bool TargetRegistryWrite(string group, string name, string val)
    {
      bool bResult = false;
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              // Returns false when disconnected or on failure, as well as when the write itself
              // fails.
              bResult = MSInstrument.TargetRegistryWrite(group, name, val);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.TargetRegistryWrite");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.TargetRegistryWrite");
          }
      }
      return bResult;
    }

    /// <summary>
    /// Reset Instrument
    /// </summary>
    public void ResetTunePage()
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.ResetInstrument();
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              // The log label uses the name of the COM call rather than the method name, so log
              // searches should use "ResetInstrument".
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.ResetInstrument");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.ResetInstrument");
          }
      }
    }

    /// <summary>
    /// Pump or Vent instrument
    /// </summary>
    public void PumpOrVentInstrument()
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.PumpOrVentInstrument();
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.PumpOrVentInstrument");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.PumpOrVentInstrument");
          }
      }
    }

    /// <summary>
    /// Turn gas on or off
    /// </summary>
    public void TurnGasOnOrOff()
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.TurnGasOnOrOff();
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.TurnGasOnOrOff");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.TurnGasOnOrOff");
          }
      }
    }

    /// <summary>
    /// Turn collision gas on or off
    /// </summary>
    public void TurnCollisionGasOnOrOff()
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {

          try
          {
              MSInstrument.TurnCollisionGasOnOrOff();
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.TurnCollisionGasOnOrOff");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.TurnCollisionGasOnOrOff");
          }
      }
    }

    /// <summary>
    /// Set ion mode (e.g. APCI or ESI)
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void SetIonMode(string strIonMode)
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.SetIonMode(strIonMode);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.SetIonMode");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.SetIonMode");
          }
      }
    }

    /// <summary>
    /// Switch between current and voltage mode
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void SetCurrentVoltageMode(bool bSwitchToVoltageMode)
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {

          try
          {
              // true selects voltage mode (1) and false selects current mode (0).
              MSInstrument.SetCurrentVoltageMode(bSwitchToVoltageMode ? 1 : 0);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.SetCurrentVoltageMode");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.SetCurrentVoltageMode");
          }
      }
    }

    /// <summary>
    /// Switch between MS and MS/MS ACQUIRE
    /// </summary>
    public void SetMSMSMode(bool bMSMSMode)
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {

          try
          {
              // true selects MS/MS (1) and false selects MS (0).
              MSInstrument.SetMSMSMode(bMSMSMode ? 1 : 0);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.SetMSMSMode");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.SetMSMSMode");
          }
      }
    }

    /// <summary>
    /// Reset GAS on instrument if failed
    /// </summary>
    public void ResetGasFailure()
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {

          try
          {
              MSInstrument.ResetGasFailure();
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.ResetGasFailure");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.ResetGasFailure");
          }
      }
    }

    /// <summary>
    /// Start ot stop fluidics pump
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void FluidicsStartStop()
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.FluidicsStartStop();
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.FluidicsStartStop");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.FluidicsStartStop");
          }
      }
    }

    /// <summary>
    /// Fluidics pump Refill
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void FluidicsRefill()
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {

          try
          {
              MSInstrument.FluidicsRefill();
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.FluidicsRefill");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.FluidicsRefill");
          }
      }
    }

    /// <summary>
    /// Fluidics pump Purge
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void FluidicsPurge()
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.FluidicsPurge();
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.FluidicsPurge");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.FluidicsPurge");
          }
      }
    }

    /// <summary>
    /// Fluidics pump Reset
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void FluidicsReset()
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.FluidicsReset();
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.FluidicsReset");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.FluidicsReset");
          }
      }
    }

    /// <summary>
    /// Fluidics pump change reservoir
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void FluidicsReservoirChange(int reservoir)
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.FluidicsReservoirChange(reservoir);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.FluidicsReservoirChange");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.FluidicsReservoirChange");
          }
      }
    }

    /// <summary>
    /// Fluidics pump change flow state
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void FluidicsFlowStateChange(string flowState)
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.FluidicsFlowStateChange(flowState);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.FluidicsFlowStateChange");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.FluidicsFlowStateChange");
          }
      }
    }

    /// <summary>
    /// Fluidics pump change flow rate
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void FluidicsFlowRateChange(double flowRate)
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.FluidicsFlowRateChange(flowRate);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.FluidicsFlowRateChange");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.FluidicsFlowRateChange");
          }
      }
    }

    /// <summary>
    /// Fluidics pump auto repair
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    public void AutoRepair()
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              MSInstrument.AutoRepair();
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.AutoRepair");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.AutoRepair");
          }
      }
    }

    /// <summary>
    /// Login to empower
    /// </summary>
    public void LoginToEmpower(string loginDetails)
    {
      // check connection and set reset command if needed
      if (this.IsTunePageConnected == true)
      {
          try
          {
              // The login string is passed through unchanged. Parsing the tune page status is
              // handled separately by GetEmpowerLoginDetails.
              MSInstrument.LoginToEmpower(loginDetails);
          }
          catch (System.Runtime.InteropServices.COMException comEx)
          {
              this.IsTunePageConnected = false;
              TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.LoginToEmpower");
          }
          catch (Exception ex)
          {
              this.IsTunePageConnected = false;
              String parseError = "Exception :" + ex.Message;
              TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.LoginToEmpower");
          }
      }
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Connect to tunepage is called regularly to check connection status and connect to it
    /// </summary>
    private void ConnectToTunePage()
    {
        // This does nothing while the connection flag is set. Each command method clears the flag
        // on any exception, and that is what triggers a reconnect here within about one monitor
        // period.
        if (this.IsTunePageConnected == false)
        {
            // make connection to tunepage library
            try
            {
                // Constructing the COM document class is what connects to the tune page. The same
                // object serves as both TunePage and MSInstrument.
                this.TunePage = new MSInterop.DocumentClass();
                MSInstrument = this.TunePage;
                this.IsTunePageConnected = (null != MSInstrument);
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                // Both references are nulled on failure, so no command is ever made on a
                // half-created object. Every command checks IsTunePageConnected before using
                // MSInstrument.
                this.IsTunePageConnected = false;
                this.TunePage = null;
                this.MSInstrument = null;
                TraceLog.Write(TraceLevel.Error, "Runtime.InteropServices.COMException :" + comEx.Message, "MSStatusUpdater.GetMSStatusXML");
            }
            catch (Exception ex)
            {
                this.IsTunePageConnected = false;
                this.TunePage = null;
                this.MSInstrument = null;
                String parseError = "Exception :" + ex.Message;
                TraceLog.Write(TraceLevel.Error, parseError, "MSStatusUpdater.GetMSStatusXML");
            }
        }
    }

    /// <summary>
    /// Create XML if TuneApp is not responding. Do UI hints on Status page can rely on tune page response
    /// </summary>
    private string CommsErrorXML()
    {
    
      XmlDocument doc = new XmlDocument();
      // The document is still empty at this point, so root is null and the element created next
      // becomes the root.
      XmlElement root = doc.DocumentElement;
      XmlElement newElm;

      XmlElement newElmRoot = doc.CreateElement("MSStatus");
      doc.AppendChild(newElmRoot);     // Add the root element to the document

      newElm = doc.CreateElement("LedState"); 
      newElm.InnerText = "Red Flashing";
      newElmRoot.AppendChild(newElm);
      newElm = doc.CreateElement("LedAlarm"); 
      XmlElement newsubElm = doc.CreateElement("Text"); 
      // The alarm text comes from localised resources, so it depends on the UI culture of the
      // service.
      newsubElm.InnerText = Resources.GetString("Communications_Error");
      newElm.AppendChild(newsubElm);
      newElmRoot.AppendChild(newElm);
      newElm = doc.CreateElement("State");
      newElm.InnerText = "Error";
      newElmRoot.AppendChild(newElm);

      return (doc.OuterXml);
    }

    /// <summary>
    ///  This returns the plotter buffer used for streaming data to remote webpages
    /// </summary>
    /// <returns>creates new plot of it doesnt exist</returns>
    private ElveZa.RemoteStatus.IRemoteBuffer GetPlotBuffer()
    {
      // set plot buffer object URL(server name) and MS s/n
      // Note that this approach works for only one type of MS which is often the case, but not always e.g. XEVO triple quad
      // We need a check here to see if the MS type has changed and use that as a trigger to create a new buffer
      // as a workaround to get round the fact that only one plot can be displayed
      String cur_MSType = msPlots.MSType;
      String cur_MSID = MSID;

      // only create new buffer if the type has changed
      if ((m_iRemoteBuffer == null) || (cur_MSType != m_curSetMSType) || (cur_MSID != m_curSetMSID) )
      {
          ElveZa.RemoteStatus.Client myClient = new ElveZa.RemoteStatus.Client();
          try
          {
              m_iRemoteBuffer = myClient.GetBuffer(cur_MSID, false, msPlots.GetPlotNames(), msPlots.GetPlotIds(), msPlots.GetPlotResolutions(), msPlots.GetPlotUnits());
              // The type and ID are recorded only after GetBuffer succeeds. After a failure the
              // comparison still differs, so the request is retried on the next tick.
              m_curSetMSType = cur_MSType;
              m_curSetMSID = cur_MSID;
          }
          catch (Exception)
          {
              // A failed request leaves no buffer, and statusTimer_Elapsed then skips the whole
              // poll for that tick.
              m_iRemoteBuffer = null;
          }
      }

      return m_iRemoteBuffer;
    }

    /// <summary>
    /// Get empower login details from XML. These come only one from tune page
    /// </summary>
    /// <permission cref="System.Security.PermissionSet">Everyone</permission>
    private void GetEmpowerLoginDetails(XmlNode MSRoot)
    {
      try
      {
        // we have got empowe details
        gotEmpowerLoginDetails = true;
        string tmpstr="";

        // database
        tmpstr = MSRoot["EMPOWER_LOGIN_DATABASE"].InnerText;
        // "NOT SET" keeps the previously stored value rather than blanking it, so a value once
        // received survives later unset reports.
        if ("NOT SET" != tmpstr)
        {
          // Only a value that differs from the stored one raises loginToEmpower, so repeated
          // identical status reports do not request a new login.
          if (tmpstr != empowerDatabase)
          {
              loginToEmpower = true;
          }
          empowerDatabase = tmpstr;
        }

        // user
        tmpstr = MSRoot["EMPOWER_LOGIN_USER"].InnerText;
        if ("NOT SET" != tmpstr)
        {
          if (tmpstr != empowerUser)
          {
              loginToEmpower = true;
          }
          empowerUser  = tmpstr;
        }
        else
        {
          gotEmpowerLoginDetails = false;
        }
        
        // user type
        tmpstr = MSRoot["EMPOWER_LOGIN_USER_TYPE"].InnerText;
        if ("NOT SET" != tmpstr)
        {
          if (tmpstr != empowerUserType)
          {
              loginToEmpower = true;
          }
          empowerUserType = tmpstr;
        }

        // password
        tmpstr = MSRoot["EMPOWER_LOGIN_PASSWORD"].InnerText;
        if ("NOT SET" != tmpstr)
        {
          if (tmpstr != empowerPassword)
          {
              loginToEmpower = true;
          }
          empowerPassword = tmpstr;
        }
        else
        {
          gotEmpowerLoginDetails = false;
        }

        // project
        tmpstr = MSRoot["EMPOWER_LOGIN_PROJECT"].InnerText;
        if ("NOT SET" != tmpstr)
        {
          if (tmpstr != empowerProject)
          {
              loginToEmpower = true;
          }
          empowerProject = tmpstr;
        }
        else
        {
          gotEmpowerLoginDetails = false;
        }

        // system
        tmpstr = MSRoot["EMPOWER_LOGIN_SYSTEM"].InnerText;
        if ("NOT SET" != tmpstr)
        {
          if (tmpstr != empowerSystem)
          {
              loginToEmpower = true;
          }
          empowerSystem = tmpstr;
        }

        // privileges
        tmpstr = MSRoot["EMPOWER_LOGIN_PRIVILEGES"].InnerText;
        if ("NOT SET" != tmpstr)
        {
          if (tmpstr != privileges)
          {
              loginToEmpower = true;
          }
          privileges = tmpstr;
        }
      }
      catch (Exception)
      {
        // A missing element makes the indexer return null and InnerText throw. Fields read before
        // that element keep their new values, and loginToEmpower may already be set, but the
        // details are reported as not received.
        gotEmpowerLoginDetails = false;
      }
    }

    /// <summary>
    /// Check if target lynx is conencted to this Masslynx
    /// </summary>
    /// <returns>true if target is connected, else false</returns>
    private bool CheckTargetConnected()
    {
        string op = "";
        string msg = "";
        // In standalone mode the socket is never opened, and the target is always reported as
        // disconnected.
        if (this.IsStandalone == true) // if standalone, ignore Target related stuff
        {
            isTargetConnected = false;
            return false;
        }
        // Locking the socket serialises overlapping monitor ticks. A connect or a 3000 ms receive
        // can outlast the 1000 ms timer period.
        lock (socket)
        {
            if (!socket.IsOpen())
            {
                TraceLog.Write(TraceLevel.Error, "MSStatusUpdater::IsTargetConnected - connect", "Target monitor");
                // This connects to host "epc" on port 7600. The 3000 ms timeout is applied after
                // the connect call returns.
                socket.Connect("epc", 7600);
                socket.Timeout = 3000;
                if (!socket.IsOpen())
                {
                    isTargetConnected = false;
                    return false;
                }
            }

            // Liveness is judged by an echo: the reply's message must be exactly "1234". A send
            // failure, a receive failure or any other reply counts as disconnected.
            if (socket.SendNamedMessage("ping", "1234") == true)
            {
                if (socket.ReceiveNamedMessage(ref op, ref msg) == true)
                {
                    if (msg == "1234")
                    {
                        this.isTargetConnected = true;
                        return true;
                    }
                }
            }
            this.isTargetConnected = false;
        }
        return isTargetConnected;
    }

    ///<summary>
    /// Check whether MS is running with target of in standalone mode
    /// Using registry path : HKEY_LOCAL_MACHINE\SOFTWARE\Velrevel, string value Standalone = "true" (standalone)
    ///</summary>
    /// <returns>true if standalone, else false</returns>
    private bool CheckStandaloneMode()
    {
        // The key is opened read-only because only one value is read, so this needs only read
        // access to the key under HKLM.
        RegistryKey rkVelrevel = Registry.LocalMachine.OpenSubKey("Software\\Velrevel", false);
        
        if (rkVelrevel != null)
        {
            string strval = (string)rkVelrevel.GetValue("Standalone");
            rkVelrevel.Close();
            // Only the exact lower-case string "true" means standalone. A missing value or any
            // other text means the target is used.
            return (strval == "true" ? true : false);
        }
        // A missing key is treated as standalone, so the target connection is never attempted.
        return true; //if velrevel key is not set, assume Standalone mode
    }

    #endregion
  }
}
