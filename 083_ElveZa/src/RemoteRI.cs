using System;
using System.Diagnostics;
using System.Xml;
using System.Runtime.CompilerServices;
using System.Text;
using System.Resources;
using ElveZa.Remote;
using INSTRUMENTIFCLib;
using DiagnosticsInterface = AcquityRIServerLib.IRIDiagnostics;
using ElveZa.V140;



namespace ElveZa
{
  /// <summary>
  /// RemoteRI class
  /// Using the remote .NET framework, this class wraps the RIServer DCOM server and
  /// allows the manager to use the RIServer over the network. Note that this class is invoked separately
  /// for each DLL that is located in the users directory.
  /// </summary>
  public class RemoteRI : System.MarshalByRefObject, IRemoteRI, IInstrumentBase2, IInstrumentBase, IInstrumentInterfaces, IEditorManager, ILeakDetector
  {
    private AcquityRIServerLib.RIServer serverLib;
    private INSTRUMENTIFCLib.IInstrument iRIInstr;
    private AcquityRIServerLib.IRIDiagnostics iRIDiag;
    private string riID;
    private bool isRIInitialized;
    private bool configRescanNeeded = true;
    private string cachedConfigXml = "";
    private string riIcsStatus;
    private XmlNode riRoot;
    private bool isInitializing;
    private bool isExclusive;
    private bool isInjectionRunning;
    private bool isPurging;
    private IDetector iRIDetector;
    private string riStatusXml;
    private string productName;
    private int roleIndex;
    private int roleCount;
    private int rank;
    private V140.IdentityInfo identityInfo = Identity.Info();
    private string leakDetectorLeak;
    private string leakDetectorNoLeak;
    private string leakDetectorNotPresent;
    private string leakDetectorHWNotSupported;
    private string leakDetectorDisabled;
    private string leakDetectorEnabled;
    private string icsName;
    private bool isOnLine = true;
    private bool isIdle = true;
    private float minFlowCellTemperature = 30f;
    private float maxFlowCellTemperature = 55f;

    /// <summary>
    /// Constructor used by the DICE to manage the object
    /// </summary>
    /// <param name="temp">not used</param>
    /// <param name="id">the instrument id</param>
    public RemoteRI( object temp, string id)
    {
      riID = id;
      try
      {
        // Is this id specified -- if not, make do with the default...                
        if (riID != "" && !isRIInitialized)
        {
          serverLib = new AcquityRIServerLib.RIServerClass();
          iRIInstr = (INSTRUMENTIFCLib.IInstrument)serverLib;
          iRIDetector = (INSTRUMENTIFCLib.IDetector)serverLib;
          iRIDiag = (AcquityRIServerLib.IRIDiagnostics)serverLib;
          // Identify must run before subscribing, so the server knows which instrument it serves
          // before status is requested.
          iRIInstr.Identify(riID, -1);

          // Subscribe to the status collator and add OUR ID (NOT the interface id!) to the list of instruments
          ChannelBuffer buffer = StatusCollator.TheCollator.AddInstrument(riID);

          // Now that the instrument buffer has been added to the status collator, register a handler
          buffer.DetailedStatusArrived += new ChannelBuffer.DetailedStatusEventHandler(RIServer_OnStatusDetail);

          // Set before the leak-detector strings are loaded, so a failure there still leaves the
          // server marked as initialized.
          isRIInitialized = true;
          // Now set up some private data for future use
          if ((identityInfo != null) && identityInfo.IsValid)
          {
            icsName = identityInfo.FilenameRoot;
            if (identityInfo.HasLeakDetector)
            {
              this.leakDetectorLeak = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_1");
              this.leakDetectorNoLeak = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_2");
              this.leakDetectorNotPresent = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_3");
              this.leakDetectorHWNotSupported = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_4");
              this.leakDetectorDisabled = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorConfig", "LeakDetectorConfig_1");
              this.leakDetectorEnabled = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorConfig", "LeakDetectorConfig_2");
            }
          }

        }
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI()");
      }
    }
    /// <summary>
    /// This Method lets remote .NET know to ignore lease based lifetimes and secures this object for the
    /// lifetime of the application
    /// NOTE - previously this object lifetime was managed by a lease with a timeout -
    /// however, the race condition due to the time taken by Method calls, there was a race condition
    /// that could not be resolved - instead we just ignore lease and have no timeout
    /// </summary>
    public override object InitializeLifetimeService()
    {
      // Returning null gives the remoting object an infinite lifetime, so no lease timeout
      // applies.
      return null;  // not based on lease, valid until application closes.
    }
    /// <summary>
    /// Request exclusive lock of RI server. Check returned value, if returned value is 
    /// negative then RI server is not available (and not otherwise).If "granted" returned 
    /// value is CONST_EXCLUSIVE_NOT_AVAIL (see ..\include\InstIF2.h) then RI is down
    /// if returned value is CONST_EXCLUSIVE_DONE (InstIF2.h) then RI access has been granted
    /// </summary>
    /// <param name="granted">out value of RI access</param>
    public void RequestExclusive(out sbyte granted)
    {
      // default is NOT granted...
      granted = 0;
      // granted stays 0 when there is no instrument interface.
      if (this.iRIInstr != null)
        iRIInstr.RequestExclusive("Console", out granted);
    }
    /// <summary>
    /// Releases exclusive mode for RI server - has no meaning, but here for complete IF emulation
    /// </summary>
    public void ReleaseExclusive()
    {
      if (this.iRIInstr != null)
        iRIInstr.ReleaseExclusive();
    }
    /// <summary>
    /// Returns the context string for this instrument
    /// </summary>
    public string GetContext()
    {
      string context = string.Empty;
      try
      {
        if (this.iRIDiag != null)
          context = this.iRIDiag.GetContext();
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.GetContext");
      }
      return context;
    }
    /// <summary>
    /// Status updates arrive through the status collator, so nothing is done here.
    /// </summary>
    public void UpdateStatus()
    {
    }
    /// <summary>
    /// Sets the serial number of the instrument.
    /// </summary>
    public bool SetSerialNumber(string serialNumber)
    {
      // Unlike the other calls, this one is not wrapped in try/catch, so a server error reaches
      // the caller and true is returned only when the call succeeds.
      iRIDiag.SetSerialNumber(serialNumber);
      return true;
    }
    /// <summary>
    /// Visually identifies the instrument for the given number of seconds.
    /// </summary>
    public void VisualID(int seconds)
    {
      try
      {
        iRIDiag.VisualID(seconds);
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.VisualID");
      }
    }
    public void CancelAutoZero()
    {
      try
      {
        iRIDiag.CancelAutoZero();
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.CancelAutoZero");
      }
    }
    /// <summary>
    /// Returns the name of RI.
    /// </summary>
    public string RIName
    {
      get
      {
        return this.riID;
      }
    }

    public string Name
    {
      get
      {
        return this.riID;
      }
    }

    /// <summary>
    /// Get and set the product name.
    /// </summary>
    public string ProductName
    {
      get
      {
        return productName;
      }
      set
      {
        productName = value;
      }
    }

    /// <summary>
    /// Returns the serial number of RI.
    /// </summary>
    public string SerialNumber
    {
      get
      {
        // First reads the serial from the configuration XML. If that is empty or fails, it takes
        // the text after '#' in the id, e.g. "RI#A123" gives "A123".
        string serialNumber = "";
        try
        {
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml(RIConfig);
          XmlNode root = xmlDoc.DocumentElement;
          serialNumber = root["SerialNumber"].InnerText;
        }
        catch (Exception e)
        {
          TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SerialNumber");
        }
        if (serialNumber.Length == 0)
        {
          int index = riID.IndexOf('#');
          // index > 0 means that an id which starts with '#' gives no fallback serial.
          if (index > 0)
            serialNumber = riID.Substring(index + 1); 
        }
        return serialNumber;
      }
    }

    /// <summary>
    /// Get the software version of the instrument
    /// </summary>
    public string SoftwareVersion
    {
      get
      {
        string version = "";
        try
        {
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml(RIConfig);
          XmlNode root = xmlDoc.DocumentElement;
          version = root["FirmwareVersion"].InnerText;
        }
        catch (Exception e)
        {
          TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SoftwareVersion");
        }
        return version;
      }
    }

    /// <summary>
    /// Get the instrument type
    /// </summary>
    public string InstrumentType
    {
      get
      {
        // The text before '#' is the type, e.g. "RI#A123" gives "RI". An id with no '#', or one
        // that starts with '#', returns null.
        int index = riID.IndexOf('#');
        if (index > 0)
          return riID.Substring(0, index);
        else
          return null;
      }
    }

    /// <summary>
    /// This property get and set by the main program
    /// </summary>
    public int Rank
    {
      get
      {
        return rank;
      }
      set
      {
        rank = value;
      }
    }

    /// <summary>
    /// Converts the configuration string from the server into plain text.
    /// </summary>
    /// <param name="compressedString"></param>
    /// <returns></returns>
    private string Decompress(string compressedString)
    {
      string decompressedString = "";
      try
      {
        // Checks that each character became exactly two UTF-16 bytes. After ASCII decoding, every
        // byte becomes one character, so the output length must equal 2 × the input length. For
        // example, 5 input characters give 10 bytes, which give 10 characters.
        int byteSizeOfElements = compressedString.Length * 2;
        Encoding unicodeEncoding = Encoding.Unicode;
        byte[] byteArrayFromCompressed = unicodeEncoding.GetBytes(compressedString);
        Exception e = new Exception("Byte count mismatch");
        if (byteArrayFromCompressed.Length != byteSizeOfElements)
          throw e;
        ASCIIEncoding asciiDecoder = new ASCIIEncoding();
        decompressedString = asciiDecoder.GetString(
        byteArrayFromCompressed, 0, byteArrayFromCompressed.Length);
        // If either check fails, the method logs the error and returns an empty string, not partly
        // decoded text.
        if (decompressedString.Length != byteSizeOfElements)
          throw e;
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "Decompress()");
      }
      return decompressedString;
    }

    /// <summary>
    /// Return the RI configuration xml.
    /// </summary>
    public string RIConfig
    {
      get
      {
        // The configuration is fetched from the server only once and then cached. ResetRI and
        // ResetNVRam set the flag again so the next read fetches it anew.
        if (configRescanNeeded)
        {
          string compressedXmlString = "";
          iRIInstr.GetConfiguration(out compressedXmlString);
          cachedConfigXml = Decompress(compressedXmlString);
          configRescanNeeded = false;
        }
        return cachedConfigXml;   
      }
    }

    /// <summary>
    /// Get and set Remote RI status xml.
    /// </summary>
    public string RIStatusXml
    {
      get
      {
        try
        {
          sbyte dummySbyte;
          _InstrStatus instStatus = _InstrStatus.InstrStatus_NOTFOUND;
          // Calls the server on each read and overwrites the cached status XML that the status
          // event sets.
          iRIInstr.GetStatusDetail(out instStatus, out dummySbyte, out riStatusXml);
          this.riIcsStatus = instStatus.ToString();
          // Only InstrStatus_NOTFOUND counts as offline; every other status means online.
          isOnLine = (riIcsStatus != "InstrStatus_NOTFOUND");
          string statusDetail = riStatusXml;
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml(statusDetail);
          XmlNode root = xmlDoc.DocumentElement;
          if ((identityInfo != null) && identityInfo.IsValid)
          {
            // Same parsing as in RIServer_OnStatusDetail; keep the two in step so both paths agree
            // on the flags.
            isIdle = root["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateIdle_1");
            isInitializing = root["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateInitializing_0");
            isExclusive = root["IsExclusive"].InnerText == "true";
            // Injection and purge are both the Running state; only the Function element tells them
            // apart.
            isInjectionRunning =
              root["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4") &&
              root["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_RunningFunction_1005");
            isPurging =
              root["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4") &&
              root["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_Purge_1004");
          }
        }
        catch (Exception e)
        {
          TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.RIStatusXml");
        }
        return this.riStatusXml;
      }
      set
      {
        this.riStatusXml = value;
      }
    }

    /// <summary>
    /// Get and set the RI Ics status.
    /// </summary>
    public string RIIcsStatus
    {
      get
      {
        return riIcsStatus;
      }
      set
      {
        riIcsStatus = value;
      }
    }

    /// <summary>
    /// Starts an autozero on the instrument.
    /// </summary>
    /// <returns></returns>
    public void Autozero()
    {
      try
      {
        iRIDiag.Autozero();
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e, "Error in RemoteRI.Autozero");
      }
    }

    /// <summary>
    /// Performs a noise test, get the result by GetNoiseTestResults.
    /// </summary>
    public bool PerformNoiseTest()
    {
      bool bSucceed = true;
      try
      {
        iRIDiag.PerformNoiseTest();
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.PerformNoiseTest");
        bSucceed = false;
      }
      return bSucceed;
    }

    /// <summary>
    /// Get the noise test result xml from instrument.
    /// </summary>
    /// <param name="resultsXml">The result xml.</param>
    public bool GetNoiseTestResults(out string resultsXml)
    {
      bool bSucceed = true;
      try
      {
        iRIDiag.GetNoiseTestResults(out resultsXml);
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.GetNoiseTestResults");
        resultsXml = null;
        bSucceed = false;
      }
      return bSucceed;
    }

    /// <summary>
    /// Performs a drift test, get the result by GetDriftTestResults.
    /// </summary>
    public bool PerformDriftTest()
    {
      bool bSucceed = true;
      try
      {
        iRIDiag.PerformDriftTest();
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.PerformDriftTest");
        bSucceed = false;
      }
      return bSucceed;
    }

    /// <summary>
    /// Get the drift test result xml from instrument.
    /// </summary>
    /// <param name="resultsXml">The result xml.</param>
    public bool GetDriftTestResults(out string resultsXml)
    {
      bool bSucceed = true;
      try
      {
        iRIDiag.GetDriftTestResults(out resultsXml);
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.GetDriftTestResults");
        resultsXml = null;
        bSucceed = false;
      }
      return bSucceed;
    }

    /// <summary>
    /// Optimize lamp.
    /// </summary>
    public bool OptimizeLamp()
    {
      bool bSucceed = true;
      try
      {
        iRIDiag.OptimizeLamp();
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.OptimizeLamp");
        bSucceed = false;
      }
      return bSucceed;
    }

    /// <summary>
    /// Get the optimize lamp result xml from instrument.
    /// </summary>
    /// <param name="resultsXml">The result xml.</param>
    public bool GetOptimizeLampResults(out string resultsXml)
    {
      bool bSucceed = true;
      try
      {
        iRIDiag.GetOptimizeLampResults(out resultsXml);
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.GetOptimizeLampResults");
        resultsXml = null;
        bSucceed = false;
      }
      return bSucceed;
    }

    /// <summary>
    /// enable leak detector
    /// </summary>
    /// <param name="enable"></param>
    public void EnableLeakDetector(bool enable)
    {
      try
      {
        this.iRIDiag.EnableLeakDetector(Convert.ToSByte(enable));
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.EnableLeakDetector");
      }
    }

    /// <summary>
    /// Aborts the RI
    /// </summary>
    public void AbortRI()
    {
      try
      {
        this.iRIInstr.Stop(_InstrStopType.InstrStopType_ABORT);
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.AbortRI");
      }
    }

    /// <summary>
    /// Resets the instrument
    /// </summary>
    public void ResetRI()
    {
      try
      {
        iRIDiag.ResetInstrument();
        // Set only after the reset succeeds. If the call throws, the cached configuration is kept.
        configRescanNeeded = true;
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.ResetRI");
      }
    }
    /// <summary>
    /// Attempts to reset the RI to known state.  
    /// </summary>
    public void ResetInstrument()
    {
      ResetRI();
    }

    /// <summary>
    /// Get the accumlated spectrum scan on instrument.
    /// </summary>
    /// <param name="wavelength">The wavelength array.</param>
    /// <param name="absorbance">The absorbance array.</param>
    public bool GetScanData(out float[] wavelength, out float[] absorbance)
    {
      wavelength = null;
      absorbance = null;
      bool bSucceed = true;
      try
      {
        System.Array wavelengthArray;
        System.Array absorbanceArray;
        iRIDiag.GetScanData(out wavelengthArray, out absorbanceArray);
        // The cast throws if the server returns arrays that are not float; the error is then
        // logged and false is returned, with both outputs possibly left null.
        wavelength = (float[])wavelengthArray ;
        absorbance = (float[])absorbanceArray;
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.GetScanData");
        bSucceed = false;
      }
      return bSucceed;
    }

    /// <summary>
    /// Get RI diagnostic data.
    /// </summary>
    /// <param name="resultsXml">The xml result.</param>
    public bool GetDiagnosticData(out string resultsXml)
    {
      bool bSucceed = true;
      try
      {
        iRIDiag.GetDiagnosticData(out resultsXml);
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.GetDiagnosticData");
        resultsXml = null;
        bSucceed = false;
      }
      return bSucceed;
    }

    /// <summary>
    /// Get a string of RI Diagnostic data in XML format.
    /// </summary>
    public bool GetDiagnosticXmlData(out string resultsXml)
    {
      return this.GetDiagnosticData(out resultsXml);
    }

    /// <summary>
    /// Sets the switch state.
    /// </summary>
    /// <param name="bOn"></param>
    public void SetSwitchState(bool bOn)
    {
      try
      {
        iRIDiag.SetSwitchState(Convert.ToSByte(bOn));
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetSwitchState");
      }
    }    
    
    /// <summary>
    /// Reset NVRam.
    /// </summary>
    public void ResetNVRam()
    {
      try
      {
        iRIDiag.ResetNVRam();
        configRescanNeeded = true;
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.ResetNVRam");
      }
    }

    /// <summary>
    /// Send an xml comand.
    /// </summary>
    /// <param name="commandXml">The command xml.</param>
    /// <returns>Whether command is succeeded.</returns>
    public bool DoCommand(string commandXml)
    {
      XmlDocument xmldoc = new XmlDocument();
      // No resolver is set, so external entities and DTDs in the command XML are not fetched.
      xmldoc.XmlResolver = null;
      xmldoc.LoadXml(commandXml);
      XmlNode eleRoot = xmldoc.DocumentElement;
      // Only a SysPrep root element counts as success, and no command is sent to the server.
      // Malformed XML throws to the caller.
      if (eleRoot.Name == "SysPrep")
      {
        return true;
      }
      return false;
    }
    /// <summary>
    /// Method carries out Do Command
    /// </summary>
    /// <param name="commandXml">command xml</param>
    /// <returns>Whether command is succeeded.</returns>
    public bool DoCommand(string commandXml, out string resultXml)
    {
      // This overload always returns false with an empty result.
      resultXml = "";
      return false;
    }

    /// <summary>
    /// Sets the instrument clock time.
    /// </summary>
    /// <param name="time"></param>
    public bool SetClockTime(uint time)
    {
      bool bSucceeded = false;
      try
      {
        // Returns false without throwing when there is no diagnostics interface.
        if (this.iRIDiag != null)
        {
          this.iRIDiag.SetClockTime(time);
          bSucceeded = true;
        }
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetClockTime");
      }
      return bSucceeded;
    }

    /// <summary>
    /// Set the flow cell temperature.
    /// </summary>
    /// <param name="on">Whether cell temperature is on.</param>
    /// <param name="temp">The flow cell temperature.</param>
    public void SetFlowCellTemp(bool on, float temp)
    {
      try
      {
        iRIDiag.SetFlowCellTemp(Convert.ToSByte(on), temp);
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetFlowCellTemp");
      }
    }

    /// <summary>
    /// Starts a purge.
    /// </summary>
    /// <param name="duration">Purge duration.</param>
    public void StartPurge(float duration)
    {
      try
      {
        iRIDiag.StartPurge(duration);
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.StartPurge");
      }
    }

    /// <summary>
    /// Stops the purge.
    /// </summary>
    public void StopPurge()
    {
      try
      {
        iRIDiag.StopPurge();
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.StopPurge");
      }
    }

    /// <summary>
    /// force the purge valve to the given state.
    /// </summary>
    /// <param name="on">Whether valve on.</param>
    public void SetPurgeValve(bool on)
    {
      try
      {
        iRIDiag.SetPurgeValve(Convert.ToSByte(on));
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetPurgeValve");
      }
    }

    /// <summary>
    /// force the recycle valve to the given state.
    /// </summary>
    /// <param name="on">Whether valve on.</param>
    public void SetRecycleValve(bool on)
    {
      try
      {
        iRIDiag.SetRecycleValve(Convert.ToSByte(on));
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetRecycleValve");
      }
    }

    /// <summary>
    /// Sets the position of the lamp alignment pot.
    /// </summary>
    /// <param name="potPosition"></param>
    public void SetLampOpticsAdjustPotPosition(float potPosition)
    {
      try
      {
        iRIDiag.SetLampOpticsAdjustPotPosition(potPosition);
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetLampOpticsAdjustPotPosition");
      }
    }

    /// <summary>
    /// Gets the position of the lamp alignment pot.
    /// </summary>
    /// <param name="potPosition"></param>
    public void GetLampOpticsAdjustPotPosition(out float potPosition)
    {
      // The local variables make the out values 0 when the server call throws, not undefined.
      float localPotPosition = 0;
      try
      {
        this.iRIDiag.GetLampOpticsAdjustPotPosition(out localPotPosition);
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.GetLampOpticsAdjustPotPosition");
      }
      potPosition = localPotPosition;
    }

    /// <summary>
    /// Gets the lamp optimization parameters.
    /// </summary>
    /// <param name="lampType"></param>
    /// <param name="energy"></param>
    public void GetOptimizeLampParameters(out int lampType, out float energy)
    {
      int localLampType = 0;
      float localEnergy = 0;
      try
      {
        this.iRIDiag.GetOptimizeLampParameters(out localLampType, out localEnergy);
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.GetOptimizeLampParameters");
      }
      lampType = localLampType;
      energy = localEnergy;
    }

    /// <summary>
    /// Sets the polarity of the Leak Detector sensor.
    /// </summary>
    /// <param name="positive">true if positive polarity,
    /// false if negative (factory return to default)</param>
    public void SetPolarity(bool positive)
    {
      try
      {
        iRIDiag.SetPolarity(Convert.ToSByte(positive));
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetPolarity");
      }
    }

    /// <summary>
    /// Get the minimum flow cell temperature.
    /// </summary>
    public float MinFlowCellTemperature
    {
      get
      {
        return this.minFlowCellTemperature;
      }
    }

    /// <summary>
    /// Gets the maximum flow cell temperature.
    /// Implemented by FlowCellTempTab so UI knows what range to have 
    /// </summary>
    public float MaxFlowCellTemperature
    {
      get
      {
        return this.maxFlowCellTemperature;
      }
    }

    /// <summary>
    /// Get leakDetector state.
    /// </summary>
    public LeakDetectorState State(int index)
    {
      // An unknown state string gives NotPresent. Invalid or missing status XML throws to the
      // caller.
      LeakDetectorState state = LeakDetectorState.NotPresent;
      XmlDocument docStatus = new XmlDocument();
      // Reading RIStatusXml makes a fresh server call and also refreshes the cached state flags.
      docStatus.LoadXml(this.RIStatusXml);
      XmlElement statusRoot = docStatus.DocumentElement;
      string statusText = statusRoot["LeakDetectorState"].InnerText;
      if (statusText == this.leakDetectorLeak)
        state = LeakDetectorState.Leak;
      else if (statusText == this.leakDetectorNoLeak)
        state = LeakDetectorState.NoLeak;
      else  if (statusText == this.leakDetectorNotPresent)
        state = LeakDetectorState.NotPresent;
      else if (statusText == this.leakDetectorHWNotSupported)
        state = LeakDetectorState.HWNotSupported;
      return state;
    }

    /// <summary>
    /// Get leakDetector configuration
    /// </summary>
    /// <returns></returns>
    public LeakDetectorConfig Config(int index)
    {
      // An unknown config string gives Disabled.
      LeakDetectorConfig config = LeakDetectorConfig.Disabled;
      XmlDocument docStatus = new XmlDocument();
      docStatus.LoadXml(RIStatusXml);
      XmlElement statusRoot = docStatus.DocumentElement;
      string statusText = statusRoot["LeakDetectorConfig"].InnerText;
      if (statusText == this.leakDetectorDisabled)
        config = LeakDetectorConfig.Disabled;
      else  if (statusText == this.leakDetectorEnabled)
        config = LeakDetectorConfig.Enabled;
      return config;
    }

    /// <summary>
    /// Configures the leakDetector without turning it on or off
    /// </summary>
    /// <param name="enable">true if enabled, false if disabled</param>
    virtual public void EnableConfig(bool enable, int index)
    {
      // Does nothing when the identity reports no leak detector.
      if ((identityInfo != null) && identityInfo.IsValid && identityInfo.HasLeakDetector)
        iRIDiag.SetLeakDetectConfig(Convert.ToSByte(enable), index);
    }
    /// <summary>
    /// Gets the connection staus of the RI
    /// </summary>
    public bool IsOnLine
    {
      get
      {
        return isOnLine;
      }
    }

    /// <summary>
    /// Get whether RI is reserved to other client
    /// </summary>
    public bool IsExclusive
    {
      get
      {
        return isExclusive;
      }
    }

    /// <summary>
    /// Get whether RI is available to be used/booked.
    /// </summary>
    public bool IsAvailable
    {
      get
      {
        // Available means online, not held exclusively by another client, and not initializing.
        return isOnLine && !isExclusive && !isInitializing;
      } 
    }
    
    /// <summary>
    /// Get whether is idle.
    /// </summary>
    public bool IsIdle
    {
      get
      {
        return isIdle;
      }
    }
    
    /// <summary>
    /// Get whether is purging.
    /// </summary>
    public bool IsPurging
    {
      get
      {
        return isPurging;
      }
    }

    /// <summary>
    /// Get the status xml.
    /// </summary>
    public string StatusXml
    {
      get
      {
        return this.RIStatusXml;
      }
    }
    
    /// <summary>
    /// Get the configuration xml.
    /// </summary>
    public string ConfigurationXml 
    {
      get
      {
        return this.RIConfig; 
      }
    }

    /// <summary>
    /// Gets the system role of the instrument.
    /// </summary>
    public SystemRole Role
    {
      get
      {
        return SystemRole.System;
      }
    }

    /// <summary>
    /// This method inquires as to whether the instrument is injecting
    /// </summary>
    public bool IsInjectionRunning
    {
      get
      {
        return isInjectionRunning;
      }
    }
    /// <summary>
    /// Handles the detailed status that arrives from the buffer in the status collator
    /// and updates the cached status of the instrument.
    /// </summary>
    /// <param name="currentState">the current instrument state</param>
    /// <param name="statusDetail">the status detail xml</param>
    private void RIServer_OnStatusDetail(string currentState, string statusDetail)
    {
      // The server has gone away, handle it so we don't crash!
      if (statusDetail == null)
        return;

      // The status and XML are stored before parsing, so a parse failure still leaves the raw
      // status cached.
      this.RIIcsStatus = currentState;
      //In OnLine variable in this object used to optimize consumption of server resource only
      //Before becoming uninstantiated object which block the server from exiting
      this.isOnLine = (riIcsStatus != "InstrStatus_NOTFOUND");
      this.RIStatusXml = statusDetail;
      try
      {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(statusDetail);
        this.riRoot = xmlDoc.DocumentElement;
        if ((identityInfo != null) && identityInfo.IsValid)
        {
          isIdle = riRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateIdle_1");
          isInitializing = riRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateInitializing_0");
          isExclusive = riRoot["IsExclusive"].InnerText == "true";
          isInjectionRunning =
            riRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4") &&
            riRoot["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_RunningFunction_1005");
          isPurging =
            riRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4") &&
            riRoot["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_Purge_1004");
        }
      }
      catch (Exception e)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.RIServer_OnStatusDetail");
      }
    }

    #region IInstrumentBase Members

    /// <summary>
    /// Get the IAutoSampler interface of the instrument.
    /// </summary>
    public IAutoSampler AutosamplerInterface
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Get the IDetector interface of the instrument.
    /// </summary>
    public IDetector DetectorInterface
    {
      get
      {
        return this.iRIInstr as IDetector;
      }
    }

    /// <summary>
    /// Get the IInstrument2 interface of the instrument.
    /// </summary>
    public IInstrument2 InstrumentInterface
    {
      get
      {
        return this.iRIInstr as IInstrument2;
      }
    }

    #endregion

    #region IEditorManager Members

    /// <summary>
    /// Returns the get progID of our editor
    /// </summary>
    public string ProgID
    {
      get
      {
        if ((identityInfo != null) && identityInfo.IsValid)
          return identityInfo.EditorExtName;
        else
          return string.Empty;
      }
    }

    /// <summary>
    /// Returns the name of the root xml element
    /// </summary>
    public string RootXmlElement
    {
      get
      {
        if ((identityInfo != null) && identityInfo.IsValid)
          return string.Format(identityInfo.FilenameRoot + "Method");
        else
          return string.Empty;
      }
    }
    
    /// <summary>
    /// Returns the name of the instrument for use as the root of the file name
    /// </summary>
    public string ShortName
    {
      get
      {
        if ((identityInfo != null) && identityInfo.IsValid)
          return identityInfo.InstrumentType;
        else
          return string.Empty;
      }
    }

    #endregion

    #region ISystemRankInfo Members

    /// <summary>
    /// This is the ID that is added to the string ProductName
    /// to allow the system to determine more than one module of
    /// the same type
    /// </summary>
    public string RoleID
    {
      get
      {
        // Builds the role lazily on first read. An explicit empty value set later is rebuilt the
        // same way.
        if (roleID == string.Empty)
        {
          // RoleIndex is 0-based and ApplyRole takes a 1-based number, so index 0 gives "RI" and
          // index 1 gives "RI-2".
          ApplyRole(RoleIndex + 1);
        }
        return roleID;
      }
      set
      {
        roleID = value;
      }
    }
    string roleID = "";

    /// <summary>
    /// The RoleName property has been introduced to allow the Role string to become more
    /// user friendly - it defaults to something sensible - but can be changed on the status
    /// display dialog.  It will get stored along with the instrument in subsequent releases.
    /// </summary>
    public string RoleName
    {
      get
      {
        return _roleName;
      }
      set
      {
        _roleName = value == null ? "" : value;
      }
    }
    private string _roleName = "";

    /// <summary>
    /// This is the root of the strings
    /// </summary>
    public string RoleRoot
    {
      get
      {
        return roleRoot;
      }
      set
      {
        roleRoot = value;
      }
    }
    string roleRoot = "RI";

    /// <summary>
    /// This value was a String, but is being changed to an int - it determines
    /// which of a number of instruments of the same type is being referenced
    /// </summary>
    public int RoleIndex
    {
      get
      {
        return roleIndex;
      }
      set
      {
        roleIndex = value;
      }
    }

    /// <summary>
    /// This value will be set by the preferences, so we can find how many modules
    /// exist of a particular instrument type
    /// </summary>
    public int RoleCount
    {
      get
      {
        return roleCount;
      }
      set
      {
        roleCount = value;
      }
    }

    /// <summary>
    /// This method will be called if the instrument needs to apply the
    /// role during initialization
    /// </summary>
    /// <param name="roleNumber"></param>
    public void ApplyRole(int roleNumber)
    {
      RoleRoot = "RI";
      // Numbers of 1 or less, including 0 and negatives, all map to index 0 and the plain root
      // "RI".
      if (roleNumber <= 1)
      {
        RoleIndex = 0;
        RoleID = RoleRoot;
      }
      else
      {
        RoleIndex = roleNumber - 1;
        // For example, roleNumber 3 gives RoleIndex 2 and RoleID "RI-3".
        RoleID = string.Format("{0}-{1}", RoleRoot, roleNumber);
      }
    }

    /// <summary>
    /// The default role name, made of the product name and the serial number.
    /// </summary>
    public string DefaultRoleName
    {
      get
      {
        string name = "";
        string serialNumber = this.SerialNumber;
        // For example, a serial "A123" gives "ProductName [A123]". With no serial, only the
        // product name is used.
        if (serialNumber.Length > 0)
          name = string.Format("{0} [{1}]", ProductName, serialNumber);
        else
          name = ProductName;
        return name;
      }
    }

    /// <summary>
    /// This method will be called if the instrument needs to apply the
    /// role during initialization
    /// </summary>
    public void ApplyRole(string roleString)
    {
      this.RoleID = roleString;
    }
    #endregion
  }
}
