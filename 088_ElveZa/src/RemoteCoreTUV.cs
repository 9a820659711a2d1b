/*
 * Exposes one TUV detector as a never-expiring remoting object, forwarding calls to the
 * instrument, detector and diagnostic objects supplied by serverLib. Initialize has to run first:
 * it binds the instrument to the ID, subscribes to detailed status events, caches the
 * configuration XML and loads the leak detector enumeration strings. Status flags such as isIdle,
 * isExclusive and isInjectionRunning are refreshed in two ways, by the status event handler and by
 * each read of TuvStatusXml, and both apply the same rules. Configuration flags, the serial number
 * and the firmware version are read from the cached configuration document. Each method that
 * changes the configuration reloads that document.
 */
using System;
using System.Text;
using System.Runtime.Remoting;
using ElveZa.Remote;
using System.Diagnostics;
using INSTRUMENTIFCLib;
using System.Xml;
namespace ElveZa
{
    /// <summary>
    /// Remote Server class for TUVs. Exposes all instrument interfaces for proxy classes
    /// </summary>
    public class RemoteCoreTUV : RemoteCommon, IRemoteTUV, IInstrumentBase2, IInstrumentBase, IInstrumentInterfaces, IEditorManager, IDetectorBase, ILeakDetector
    {
        /// <summary>
        /// Supplies IInstr, IDetector and IDiag; it is read in Initialize and by nearly every
        /// diagnostic call, so it must be assigned before Initialize runs.
        /// </summary>
        protected IServerLib serverLib;  
        /// <summary> The ID for this TUV </summary>
        protected string tuvID;
        /// <summary>
        /// Instrument bound to tuvID in Initialize; it stays null until then, which makes
        /// RequestExclusive and ReleaseExclusive do nothing.
        /// </summary>
        protected IInstrument iTUVInstr = null;
        /// <summary>
        /// Name of the last _InstrStatus value as a string; online detection compares it with
        /// "InstrStatus_NOTFOUND".
        /// </summary>
        protected string tuvIcsStatus;
        /// <summary>
        /// Last status XML, either pushed by the status event or fetched by the TuvStatusXml
        /// getter.
        /// </summary>
        protected string tuvStatusXml;
        protected string productName;
        protected int rank;
        /// <summary>
        /// Parsed form of cachedConfigXml, read by SerialNumber, SoftwareVersion and the Supports
        /// flags; its DocumentElement is null until a load succeeds.
        /// </summary>
        private XmlDocument configXmlDoc = new XmlDocument();
        /// <summary>
        /// Set only after the configuration loads, so a failed Initialize can be retried by a later
        /// call.
        /// </summary>
        protected bool isTUVInitialized = false;
        /// <summary>
        /// Configuration text after Decompress; while it is empty, TuvConfig reloads it.
        /// </summary>
        protected string cachedConfigXml = "";
        /// <summary>
        /// Identity of the instrument type; every ICS enumeration lookup and the leak detector
        /// handling depend on it being non-null and valid.
        /// </summary>
        protected IdentityInfo identityInfo = Identity.Info();
        /// <summary>
        /// Starts true, so the detector reports online before any status arrives.
        /// </summary>
        protected bool isOnLine = true;
        /// <summary>
        /// Root of the last status document delivered by the event handler; only FilterPositionText
        /// reads it, and TuvStatusXml polling does not update it.
        /// </summary>
        private XmlNode tuvRoot = null;
        protected bool isIdle = true;
        protected bool isInitializing = false;
        protected bool isExclusive = false;
        protected bool isInjectionRunning = false;

        #region TUVServer Methods
        protected IDetector iTUVDetector = null;

        public RemoteCoreTUV()
        {
        }

        protected void Initialize(object temp, string id)
        {
            // The ID is stored before the guard, so even a repeated or failed call replaces it.
            tuvID = id; // instrument ID
            // Any failure inside this block, including a null serverLib, is only logged, and
            // isTUVInitialized stays false.
            try
            {
                // only initialize once
                if (tuvID != "" && !isTUVInitialized)
                {
                    // Both interfaces are taken from serverLib once and kept for the lifetime of
                    // this object.
                    iTUVInstr = serverLib.IInstr;
                    iTUVDetector = serverLib.IDetector;

                    // identify this specific TUV instrument
                    iTUVInstr.Identify(tuvID, -1);

                    // add ourself to the status collator
                    ChannelBuffer buf = StatusCollator.TheCollator.AddInstrument(tuvID);
                    // From now on, status pushes for this ID update the flags through
                    // tuvServer_OnStatusDetail without any polling.
                    buf.DetailedStatusArrived += new ChannelBuffer.DetailedStatusEventHandler(tuvServer_OnStatusDetail);
                    // Store the instrument configuration
                    GetTuvConfigAndLoadXml();
                    // This is set after the configuration load, so if that load throws, the flag
                    // stays false and the next Initialize repeats all the steps.
                    isTUVInitialized = true;

                    // icsName and the leak strings are filled only for a valid identity; otherwise
                    // they stay null, and every ICS comparison against them fails.
                    if (identityInfo != null && identityInfo.IsValid)
                    {
                        // Used as the resource name in every GetICSEnumeration lookup in this
                        // class.
                        icsName = identityInfo.FilenameRoot;

                        // Without a leak detector, all six strings stay null, so State returns
                        // NOT_PRESENT and Config returns DISABLED for any status text.
                        if (identityInfo.HasLeakDetector)
                        {
                            // The four state texts are compared in State to map status XML onto
                            // LeakDetectorState values.
                            leakDetectorLeak = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_1");
                            leakDetectorNoLeak = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_2");
                            leakDetectorNotPresent = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_3");
                            leakDetectorHWNotSupported = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_4");
                            // The two config texts are compared in Config to map status XML onto
                            // LeakDetectorConfig values.
                            leakDetectorDisabled = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorConfig", "LeakDetectorConfig_1");
                            leakDetectorEnabled = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorConfig", "LeakDetectorConfig_2");
                        }
                    }
                }
            }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "Initialize method from RemoteCoreTUV"); }
        }

        /// <summary>
        /// overrite the lease time 
        /// so that this remote instance will never time out
        /// </summary>
        /// <returns> null to indicate infinite lease time </returns>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// granted is set to 0 first so that it has a defined "not granted" value when no
        /// instrument is bound; the request is made under the name "Console".
        /// </summary>
        public void RequestExclusive(out sbyte granted)
        {
            granted = 0;
            if (iTUVInstr != null)
                iTUVInstr.RequestExclusive("Console", out granted);
        }

        /// <summary>
        /// Does nothing until Initialize has bound an instrument.
        /// </summary>
        public void ReleaseExclusive()
        {
            if (iTUVInstr != null)
                iTUVInstr.ReleaseExclusive();
        }

        /// <summary>
        /// Returns an empty string both when IDiag is absent and when the call throws, so callers
        /// cannot tell these cases apart.
        /// </summary>
        public string GetContext()
        {
            string context = string.Empty;
            try
            {
                if (serverLib.IDiag != null)
                    context = serverLib.IDiag.GetContext();
            }
            catch (Exception) { }

            return context;
        }

        public void UpdateStatus()
        {
            // Do nothing
        }

        /// <summary>
        /// Always returns true; there is no catch, so a failing or missing IDiag raises the
        /// exception to the caller instead.
        /// </summary>
        public bool SetSerialNumber(string serialNumber)
        {
            serverLib.IDiag.SetSerialNumber(serialNumber);
            return true;
        }

        /// <summary>
        /// Asks the instrument to identify itself visually for the given number of seconds;
        /// failures are logged only.
        /// </summary>
        public void VisualID(int seconds)
        {
            try { serverLib.IDiag.VisualID(seconds); }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.VisualID"); }
        }

        public void CancelAutoZero(ServerLibEnum.TUVChannel ch)
        {
            // SAMPLE_CH is sent as 1 and every other channel as 0.
            try { serverLib.IDiag.CancelAutoZero((int)ch == (int)ServerLibEnum.TUVChannel.SAMPLE_CH ? 1 : 0); }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.CancelAutoZero"); }
        }

        #endregion

        #region TUVServer Properties

        /// <summary>
        /// Same value as Name; both return the raw instrument ID.
        /// </summary>
        public string TuvName { get { return this.tuvID; } }

        #endregion

        #region TUVServer Private Methods

        /// <summary>
        /// Re-reads the UTF-16 bytes of the input as ASCII, one character per byte, so the result
        /// is twice as long as the input. For example, a 3-character input gives 6 bytes and a
        /// 6-character result, with each source character split into its low byte and its high
        /// byte. If the first length check throws, the result is ""; if the second one throws, the
        /// already-converted text is still returned. In both cases the failure is only logged.
        /// </summary>
        private string Decompress(string compressedString)
        {
            string decompressedString = "";

            try
            {
                // Expected byte count for UTF-16, two bytes per char; a null input throws here and
                // the method returns "".
                int nOldByteLen = compressedString.Length * 2;

                System.Text.Encoding utf16Enc = System.Text.Encoding.Unicode;
                byte[] bytes = utf16Enc.GetBytes(compressedString);

                // One exception object is shared by both length checks so that both log the same
                // message.
                Exception storageExc = new Exception("Byte count mismatch");
                if (bytes.Length != nOldByteLen)
                    throw storageExc;

                // ASCIIEncoding maps each byte to one char, so the length check after it compares
                // against the same doubled count.
                System.Text.ASCIIEncoding asciiEncoding2 = new System.Text.ASCIIEncoding();
                decompressedString = asciiEncoding2.GetString(bytes, 0, bytes.Length);

                if (decompressedString.Length != nOldByteLen)
                    throw storageExc;
            }
            catch (Exception excp) { TraceLog.Write(TraceLevel.Error, "Exception :" + excp.Message, "Decompress()"); }

            return decompressedString;
        }

        #endregion

        #region TUVServer Public Interfaces

        #region IRemoteTUV Implementation

        public string Name { get { return this.tuvID; } }
        public string ProductName { get { return this.productName; } set { this.productName = value; } }

        /// <summary>
        /// Reads SerialNumber from the cached configuration; if the element, the document or the
        /// text is missing, it falls back to the text after '#' in the ID.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                string serialNumber = "";

                try
                {
                    // DocumentElement is null before the first configuration load, so this access
                    // throws and is logged, and the ID fallback below is used.
                    XmlNode elementXml = configXmlDoc.DocumentElement;
                    serialNumber = elementXml["SerialNumber"].InnerText;
                }
                catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.SerialNumber"); }

                // locate it from the ID
                if (serialNumber.Length == 0)
                {
                    // For example, with ID "TUV#A12" the index is 3 and the result is "A12"; a '#'
                    // at index 0 or no '#' gives an empty string.
                    int index = tuvID.IndexOf('#');
                    if (index > 0)
                        serialNumber = tuvID.Substring(index + 1);
                }

                return serialNumber;
            }
        }

        /// <summary>
        /// Returns an empty string when the configuration has no FirmwareVersion element or has not
        /// been loaded.
        /// </summary>
        public string SoftwareVersion
        {
            get
            {
                string softwareVersion = "";

                try
                {
                    XmlNode elementXml = configXmlDoc.DocumentElement;
                    softwareVersion = elementXml["FirmwareVersion"].InnerText;
                }
                catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.SoftwareVersion"); }

                return softwareVersion;
            }
        }

        /// <summary>
        /// Defaults to true when the element or the document is missing; only the exact lowercase
        /// text "true" counts as true, so "True" reads as false.
        /// </summary>
        public bool ShutterIdleEnabled
        {
            get
            {
                bool retVal = true;
                try
                {
                    XmlNode elementXml = configXmlDoc.DocumentElement;
                    retVal = elementXml["ShutterIdleEnabled"].InnerText == "true";
                }
                catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.ShutterIdleEnabled"); }

                return retVal;
            }
        }

        /// <summary>
        /// Same rules as ShutterIdleEnabled: the default is true, and only the exact text "true"
        /// gives true.
        /// </summary>
        public bool SupportsReducedIO
        {
            get
            {
                bool retVal = true;
                try
                {
                    XmlNode elementXml = configXmlDoc.DocumentElement;
                    retVal = elementXml["SupportsReducedIO"].InnerText == "true";
                }
                catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.SupportsReducedIO"); }

                return retVal;
            }
        }

        /// <summary>
        /// Same defaulting and comparison rules as the other Supports flags.
        /// </summary>
        public bool SupportsTempControl
        {
            get
            {
                bool retVal = true;
                try
                {
                    XmlNode elementXml = configXmlDoc.DocumentElement;
                    retVal = elementXml["SupportsTempControl"].InnerText == "true";
                }
                catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.SupportsTempControl"); }

                return retVal;
            }
        }

        /// <summary>
        /// Same defaulting and comparison rules as the other Supports flags.
        /// </summary>
        public bool SupportsLampMemDevice
        {
            get
            {
                bool retVal = true;
                try
                {
                    XmlNode elementXml = configXmlDoc.DocumentElement;
                    retVal = elementXml["SupportsLampMemDevice"].InnerText == "true";
                }
                catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.SupportsLampMemDevice"); }

                return retVal;
            }
        }

        /// <summary>
        /// Same defaulting and comparison rules as the other Supports flags.
        /// </summary>
        public bool SupportsFlowCellMemDevice
        {
            get
            {
                bool retVal = true;
                try
                {
                    XmlNode elementXml = configXmlDoc.DocumentElement;
                    retVal = elementXml["SupportsFlowCellMemDevice"].InnerText == "true";
                }
                catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.SupportsFlowCellMemDevice"); }

                return retVal;
            }
        }

        /// <summary>
        /// Same defaulting and comparison rules as the other Supports flags; it reads the
        /// SupportsCoolerHardware element.
        /// </summary>
        public bool SupportCoolerHardware
        {
            get
            {
                bool retVal = true;
                try
                {
                    XmlNode elementXml = configXmlDoc.DocumentElement;
                    retVal = elementXml["SupportsCoolerHardware"].InnerText == "true";
                }
                catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.SupportsCoolerHardware"); }

                return retVal;
            }
        }

        /// <summary>
        /// Returns the part of the ID before '#', for example "TUV" from "TUV#A12"; it returns null
        /// when '#' is absent or first.
        /// </summary>
        public string InstrumentType
        {
            get
            {
                int index = tuvID.IndexOf('#');
                if (index > 0)
                    return tuvID.Substring(0, index);
                return null;
            }
        }

        public int Rank
        {
            get { return rank; }
            set { rank = value; }
        }
        /// <summary>
        /// Loads the configuration on first use or after the cache is empty; there is no catch, so
        /// a failed load raises the exception to the caller.
        /// </summary>
        public string TuvConfig
        {
            get
            {
                if (string.IsNullOrEmpty(this.cachedConfigXml))
                {
                    this.GetTuvConfigAndLoadXml();
                }

                return this.cachedConfigXml;
            }
        }

        /// <summary>
        /// Each read polls the instrument and then recomputes tuvIcsStatus, isOnLine, isIdle,
        /// isInitializing, isExclusive and isInjectionRunning. On any failure, such as no bound
        /// instrument or unparseable XML, it logs and returns whatever status text was stored
        /// before.
        /// </summary>
        public string TuvStatusXml
        {
            get
            {
                try
                {
                    sbyte tmpState = 0;
                    _InstrStatus status = _InstrStatus.Instr_UNKNOWN;

                    // Retrieve instrument status info
                    iTUVInstr.GetStatusDetail(out status, out tmpState, out tuvStatusXml);

                    tuvIcsStatus = status.ToString();
                    // Any status other than the NOTFOUND name counts as online, including UNKNOWN.
                    isOnLine = tuvIcsStatus != "InstrStatus_NOTFOUND" ? true : false;

                    #region parse status xml
                    string strXml = tuvStatusXml;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(strXml);
                    XmlNode elementXml = xmlDoc.DocumentElement;

                    if (identityInfo != null && identityInfo.IsValid)
                    {
                        // These rules must stay the same as those in tuvServer_OnStatusDetail.
                        // Idle means the State text equals the idle enumeration. Initializing
                        // means either the initializing State or the calibrate Function. An
                        // injection is running only when the State is running and the Function is
                        // the chromatogram one.
                        isIdle = elementXml["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateIdle_1") ? true : false;
                        isInitializing = elementXml["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateInitializing_0") || elementXml["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_Calibrate_1004") ? true : false;
                        isExclusive = elementXml["IsExclusive"].InnerText == "true" ? true : false;
                        isInjectionRunning = elementXml["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4") && elementXml["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_LcChromatogram_1001");
                    }

                    #endregion parse status xml
                }
                catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.TuvStatusXml"); }

                return tuvStatusXml;
            }
            // Stores the text without polling or parsing; the event handler uses this path.
            set { tuvStatusXml = value; }
        }

        public string TuvIcsStatus
        {
            get { return tuvIcsStatus; }
            // Stores the status name as given; the online check is applied by the callers that
            // parse it.
            set { tuvIcsStatus = value; }
        }

        #region TUV LCMD Methods

        public void SetLamp(bool bOn)
        {
            try
            {
                // Convert.ToSByte maps true to 1 and false to 0, the form the diagnostic interface
                // takes for every on/off value in this class.
                sbyte state = Convert.ToSByte(bOn);
                serverLib.IDiag.SetLamp(state);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e, "Error in RemoteTuv.SetLamp");
            }
        }

        /// <summary>
        /// Failures are logged with the full exception, not only its message.
        /// </summary>
        public void Autozero()
        {
            try { serverLib.IDiag.Autozero(); }
            catch (Exception e) { TraceLog.WriteException(e, "Error in RemoteTuv.Autozero"); }
        }

        /// <summary>
        /// The channel enum value is passed through unchanged as an int, unlike CancelAutoZero,
        /// which maps it to 1 or 0.
        /// </summary>
        public void SetWavelength(ServerLibEnum.TUVChannel ch, float wavelength)
        {
            try { serverLib.IDiag.SetWavelength((int)ch, wavelength); }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.SetWavelength"); }
        }

        public void SetMode(ServerLibEnum.TUVWavelengthMode mode)
        {
            try { serverLib.IDiag.SetMode((int)mode); }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.SetMode"); }
        }

        /// <summary>
        /// Starts a calibration; the result only reports whether the call threw, and the outcome is
        /// fetched later with GetCalibrationResults.
        /// </summary>
        public bool PerformCalibration()
        {
            bool retVal = true;
            try { serverLib.IDiag.PerformCalibration(); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.PerformCalibration");
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// resultsXml is set to null on failure so the out parameter is defined, and false tells
        /// the caller not to parse it.
        /// </summary>
        public bool GetCalibrationResults(out string resultsXml)
        {
            bool retVal = true;
            try { serverLib.IDiag.GetCalibrationResults(out resultsXml); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.GetCalibrationResults");
                resultsXml = null;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Set the lamp hours threshold value below which the calibration lamp should be changed
        /// </summary>
        /// <param name="threshold">value of the hours threshold</param>
        public void SetLampHoursThreshold(float threshold)
        {
            try { serverLib.IDiag.SetLampHoursThreshold(threshold); }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.SetLampHoursThreshold"); }
        }

        /// <summary>
        /// Accepts a lamp hours value; the value is not sent to the instrument.
        /// </summary>
        /// <param name="hours">value of the hours</param>
        public void SetLampHours(float hours)
        {
            try { }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.SetLampHours"); }
        }

        /// <summary>
        /// Same pattern as PerformCalibration: false means only that the start request threw.
        /// </summary>
        public bool PerformNoiseTest()
        {
            bool retVal = true;
            try { serverLib.IDiag.PerformNoiseTest(); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.PerformNoiseTest");
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Pairs with PerformNoiseTest; on failure the result is null and the method returns false.
        /// </summary>
        public bool GetNoiseTestResults(out string resultsXml)
        {
            bool retVal = true;
            try { serverLib.IDiag.GetNoiseTestResults(out resultsXml); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.GetNoiseTestResults");
                resultsXml = null;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Same pattern as PerformCalibration; the results come from GetDriftTestResults.
        /// </summary>
        public bool PerformDriftTest()
        {
            bool retVal = true;
            try { serverLib.IDiag.PerformDriftTest(); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.PerformDriftTest");
                retVal = false;
            }
            return retVal;
        }

        public bool GetDriftTestResults(out string resultsXml)
        {
            bool retVal = true;
            try { serverLib.IDiag.GetDriftTestResults(out resultsXml); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.GetDriftTestResults");
                resultsXml = null;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The wavelength range and rate go straight to the instrument without any range checks
        /// here.
        /// </summary>
        public bool PerformZeroScan(float startWaveLen, float endWavelen, float scanRate)
        {
            bool retVal = true;
            try
            {
                serverLib.IDiag.PerformZeroScan(startWaveLen, endWavelen, scanRate);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.PerformZeroScan");
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Same argument handling as PerformZeroScan; the data is read back with
        /// GetSampleScanResults or GetScanData.
        /// </summary>
        public bool PerformSampleScan(float startWaveLen, float endWavelen, float scanRate)
        {
            bool retVal = true;
            try { serverLib.IDiag.PerformSampleScan(startWaveLen, endWavelen, scanRate); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.PerformSampleScan");
                retVal = false;
            }
            return retVal;
        }

        public bool GetSampleScanResults(out string resultsXml)
        {
            bool retVal = true;
            try { serverLib.IDiag.GetSampleScanResults(out resultsXml); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.GetSampleScanResults");
                resultsXml = null;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Leak detector enable goes through the diagnostic interface; EnableConfig is the
        /// identity-checked route with an index.
        /// </summary>
        public void EnableTuvLeakDetector(bool enable)
        {
            try { serverLib.IDiag.EnableTuvLeakDetector(Convert.ToSByte(enable)); }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.EnableTuvLeakDetector"); }
        }

        /// <summary>
        /// Starts calibration; read the outcome with GetTuvLeakDetectorCalibResults.
        /// </summary>
        public bool CalibrateTuvLeakDetector()
        {
            bool retVal = true;
            try { serverLib.IDiag.CalibrateTuvLeakDetector(); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.CalibrateTuvLeakDetector");
                retVal = false;
            }
            return retVal;
        }

        public bool GetTuvLeakDetectorCalibResults(out string resultsXml)
        {
            bool retVal = true;
            try { serverLib.IDiag.GetTuvLeakDetectorCalibResults(out resultsXml); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.GetTuvLeakDetectorCalibResults");
                resultsXml = null;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Issues a normal stop to the bound instrument; before Initialize the null access is
        /// caught and logged.
        /// </summary>
        public void AbortTuv()
        {
            try { iTUVInstr.Stop(_InstrStopType.STOP_NORMAL); }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.AbortTuv"); }
        }

        /// <summary>
        /// The configuration is reloaded right after the reset so that cached flags and values
        /// match the instrument; if the reset throws, no reload happens.
        /// </summary>
        public void ResetNVRam()
        {
            try
            {
                serverLib.IDiag.ResetNVRam();
                GetTuvConfigAndLoadXml();
            }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.ResetNVRam"); }
        }

        /// <summary>
        /// Same reload rule as ResetNVRam, so SerialNumber and the Supports flags reflect the
        /// instrument after the reset.
        /// </summary>
        public void ResetTuv()
        {
            try
            {
                serverLib.IDiag.ResetInstrument();
                GetTuvConfigAndLoadXml();
            }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.ResetTuv"); }
        }

        /// <summary>
        /// Alias for ResetTuv, including its configuration reload.
        /// </summary>
        public void ResetInstrument()
        {
            this.ResetTuv();
        }

        public void MinimizeInitialization()
        {
            try { serverLib.IDiag.MinimizeInitialization(); }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.MinimizeInitialization"); }
        }

        /// <summary>
        /// Both outputs start as null. If the absorbance cast fails after the wavelength cast
        /// succeeds, wavelength keeps its array, absorbance stays null, and the method returns
        /// false.
        /// </summary>
        public bool GetScanData(out float[] wavelength, out float[] absorbance)
        {
            wavelength = null; absorbance = null;
            bool retVal = true;
            try
            {
                System.Array wavedata, absdata;
                serverLib.IDiag.GetScanData(out wavedata, out absdata);
                wavelength = (float[])wavedata; absorbance = (float[])absdata;
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.GetScanData");
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// All outputs are preset to null so each out parameter is defined even when the call
        /// throws; the history array is cast to string[].
        /// </summary>
        public bool GetLampHistory(out string lampState, out string goodIgnit, out string totalIgnit, out string[] historyStrings)
        {
            historyStrings = null; lampState = null; goodIgnit = null; totalIgnit = null;
            bool retVal = true;
            try
            {
                System.Array history;
                serverLib.IDiag.GetLampHistory(out lampState, out goodIgnit, out totalIgnit, out history);
                historyStrings = (string[])history;
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.GetLampHistory");
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// serialNumber is passed by ref, but it is a local copy, so any value the instrument
        /// writes back is not returned to the caller.
        /// </summary>
        public bool ChangeLamp(string serialNumber, float month, float day, float year)
        {
            bool retVal = true;
            try { serverLib.IDiag.ChangeLamp(ref serialNumber, month, day, year); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.ChangeLamp");
                retVal = false;
            }

            return retVal;
        }

        public bool GetDiagnosticData(out string resultsXml)
        {
            bool retVal = true;
            try { serverLib.IDiag.GetDiagnosticData(out resultsXml); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.GetDiagnosticData");
                resultsXml = null;
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Alias for GetDiagnosticData with the same null result and false return on failure.
        /// </summary>
        public bool GetDiagnosticXmlData(out string resultsXml)
        {
            return this.GetDiagnosticData(out resultsXml);
        }

        /// <summary>
        /// The switch enum is sent as its int value, and the on/off value as 1 or 0.
        /// </summary>
        public void SetSwitchState(ServerLibEnum.TUVSwitches sw, bool bOn)
        {
            try { serverLib.IDiag.SetSwitchState((int)sw, Convert.ToSByte(bOn)); }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.SetSwitchState"); }
        }

        /// <summary>
        /// Reloads the configuration after the change so that ShutterIdleEnabled reads the new
        /// setting.
        /// </summary>
        public void SetFilterConfig(bool shutterIdleEnabled)
        {
            try
            {
                serverLib.IDiag.SetFilterConfig(Convert.ToSByte(shutterIdleEnabled));
                GetTuvConfigAndLoadXml();
            }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.SetFilterPreference"); }
        }

        public void SetTemperatureControllerSetting(int tempControllerSetting)
        {
            try { serverLib.IDiag.SetTemperatureControllerSetting(tempControllerSetting); }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.SetTemperatureControllerSetting"); }
        }

        /// <summary>
        /// The output starts at -1 so the out parameter is defined if the call throws.
        /// </summary>
        public bool GetTemperatureControllerSetting(out int tempControllerSetting)
        {
            bool retVal = true;
            tempControllerSetting = -1;

            try { serverLib.IDiag.GetTemperatureControllerSetting(out tempControllerSetting); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.GetTemperatureControllerSetting");
                retVal = false;
            }
            return retVal;
        }

        public void SetLampMemDevRequired(bool lampMemDevReq)
        {
            try { serverLib.IDiag.SetLampMemDevRequired(Convert.ToSByte(lampMemDevReq)); }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.SetLampMemDevRequired"); }
        }

        /// <summary>
        /// A zero byte from the instrument becomes false and any other value becomes true; the
        /// output starts at false for the failure case.
        /// </summary>
        public bool GetLampMemDevRequired(out bool lampMemDevReq)
        {
            bool retVal = true;
            lampMemDevReq = false;

            try { sbyte tmpLampMemDevReq; serverLib.IDiag.GetLampMemDevRequired(out tmpLampMemDevReq); lampMemDevReq = Convert.ToBoolean(tmpLampMemDevReq); }

            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.GetLampMemDevRequired");
                retVal = false;
            }
            return retVal;
        }

        public void SetFlowCellMemDevRequired(bool flowCellMemDevReq)
        {
            try { serverLib.IDiag.SetFlowCellMemDevRequired(Convert.ToSByte(flowCellMemDevReq)); }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.SetFlowCellMemDevRequired"); }
        }

        /// <summary>
        /// Same conversion as GetLampMemDevRequired: nonzero means required.
        /// </summary>
        public bool GetFlowCellMemDevRequired(out bool flowCellMemDevReq)
        {
            bool retVal = true;
            flowCellMemDevReq = false;
            try { sbyte tmpFlowCellMemDevReq;serverLib.IDiag.GetFlowCellMemDevRequired(out tmpFlowCellMemDevReq); flowCellMemDevReq = Convert.ToBoolean(tmpFlowCellMemDevReq); }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.GetFlowCellMemDevRequired");
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Same call as the FilterPosition setter, but failures are logged here instead of thrown.
        /// </summary>
        public void SetFilterPosition(ServerLibEnum.TUVFilterPosition pos)
        {
            try { serverLib.IDiag.SetFilterPosition((int)pos); }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTuv.SetFilterPosition"); }
        }
        #endregion TUV LCMD Methods

        #endregion IRemoteTUV Implementation

        #region IInstrumentBase Implementation

        /// <summary>
        /// Dispatches on the root element name. SysPrep turns the lamp on. For Lamp, the exact text
        /// "true" turns it on and any other text turns it off, so &lt;Lamp&gt;True&lt;/Lamp&gt;
        /// switches it off. Both return true, and any other root name returns false. Malformed XML
        /// throws to the caller.
        /// </summary>
        public bool DoCommand(string commandXml)
        {
            // load xml document
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(commandXml);
            XmlNode command = xmlDoc.DocumentElement;

            if (command.Name == "SysPrep")
            {
                SetLamp(true);
                return true;
            }
            else if (command.Name == "Lamp")
            {
                SetLamp(command.InnerText == "true" ? true : false);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs no command in any case: it returns false with an empty result.
        /// </summary>
        public bool DoCommand(string commandXml, out string resultXml)
        {
            resultXml = "";
            return false;
        }


        #endregion IInstrumentBase Implementation

        #region ILeakDetector Implementation

        protected string leakDetectorLeak = null;
        protected string leakDetectorNoLeak = null;
        protected string leakDetectorNotPresent = null;
        protected string leakDetectorHWNotSupported = null;
        protected string leakDetectorDisabled = null;
        protected string leakDetectorEnabled = null;

        protected string icsName = null;

        /// <summary>
        /// Polls fresh status through TuvStatusXml and maps the LeakDetectorState text. Text
        /// matching none of the four loaded strings, including every case with no leak detector
        /// where they are null, yields NOT_PRESENT.
        /// </summary>
        public LeakDetectorState State(int index)
        {
            LeakDetectorState retVal = LeakDetectorState.NOT_PRESENT;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(this.TuvStatusXml);
            System.Xml.XmlElement xmlEl = xmlDoc.DocumentElement;
            string currentState = xmlEl["LeakDetectorState"].InnerText;
            if (currentState == leakDetectorLeak) retVal = LeakDetectorState.LEAK;
            else if (currentState == leakDetectorNoLeak) retVal = LeakDetectorState.NO_LEAK;
            else if (currentState == leakDetectorNotPresent) retVal = LeakDetectorState.NOT_PRESENT;
            else if (currentState == leakDetectorHWNotSupported) retVal = LeakDetectorState.HW_EDIT_REQUIRED;

            return retVal;
        }

        /// <summary>
        /// Polls status like State; text matching neither string, or any text when the strings were
        /// never loaded, yields DISABLED.
        /// </summary>
        public LeakDetectorConfig Config(int index)
        {
            LeakDetectorConfig retVal = LeakDetectorConfig.DISABLED;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(this.TuvStatusXml);
            System.Xml.XmlElement xmlEl = xmlDoc.DocumentElement;
            string currentConfig = xmlEl["LeakDetectorConfig"].InnerText;
            if (currentConfig == leakDetectorDisabled) retVal = LeakDetectorConfig.DISABLED;
            else if (currentConfig == leakDetectorEnabled) retVal = LeakDetectorConfig.ENABLED;

            return retVal;
        }

        /// <summary>
        /// Does nothing unless the identity is valid and reports a leak detector; exceptions from
        /// the call are not caught.
        /// </summary>
        public virtual void EnableConfig(bool enable, int index)
        {
            if (identityInfo != null && identityInfo.IsValid)
            {
                if (identityInfo.HasLeakDetector)
                    serverLib.IDiag.SetLeakDetectConfig(Convert.ToSByte(enable), index);
            }
        }

        #endregion ILeakDetector Implementation

        #region IDetectorBase Members

        public bool IsOnLine { get { return isOnLine; } }
        public bool IsExclusive { get { return isExclusive; } }

        /// <summary>
        /// Combines the flags from the last status update: for example, an online detector that is
        /// currently calibrating is unavailable, because calibrate counts as initializing.
        /// </summary>
        public bool IsAvailable
        {
            get { return isOnLine && !isExclusive && !isInitializing; }
        }
        public bool IsIdle
        {
            get { return isIdle; }
        }

        /// <summary>
        /// Each read polls the instrument and refreshes the status flags.
        /// </summary>
        public string StatusXml
        {
            get { return this.TuvStatusXml; }
        }

        /// <summary>
        /// Returns the cached configuration, loading it only when the cache is empty.
        /// </summary>
        public string ConfigurationXml
        {
            get { return this.TuvConfig; }
        }

        public SystemRole Role
        {
            get { return SystemRole.TUV; }
        }

        #endregion IDetectorBase Members

        #region IBaseIOInterface Members
        /// <summary>
        /// Returns true only when IDiag exists and the call does not throw.
        /// </summary>
        public bool SetClockTime(uint time)
        {
            bool retVal = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetClockTime(time);
                    retVal = true;
                }
            }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.SetClockTime"); }

            return retVal;
        }

        /// <summary>
        /// Skipped silently when IDiag is absent; failures are logged.
        /// </summary>
        public void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume)
        {
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetFlowCellData(type, description, partNumber, serialNumber, pathLength, volume);
                }
            }
            catch (Exception e) { TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteTUV.SetFlowCellData"); }
        }
        #endregion IBaseIOInterface Members

        #region LCMDApp

        public bool IsInjectionRunning { get { return isInjectionRunning; } }

        /// <summary>
        /// Reads the last event-delivered status, so it is empty before the first status event.
        /// There is no catch here: a status without a FilterPosition element raises an exception to
        /// the caller.
        /// </summary>
        public string FilterPositionText
        {
            get
            {
                string retVal = string.Empty;
                if (tuvRoot != null)
                    retVal = tuvRoot["FilterPosition"].InnerText;

                return retVal;
            }
        }

        public ServerLibEnum.TUVFilterPosition FilterPosition
        {
            get
            {
                // Text matching none of the four enumeration strings, including the empty text
                // before any status, maps to NONE.
                string currtFilterPos = this.FilterPositionText;
                ServerLibEnum.TUVFilterPosition filterPosition = ServerLibEnum.TUVFilterPosition.NONE;
                if (currtFilterPos == AcquityResources.GetICSEnumeration(icsName, "tFilterPosition", "FilterPositionNone_0"))
                    filterPosition = ServerLibEnum.TUVFilterPosition.NONE;
                else if (currtFilterPos == AcquityResources.GetICSEnumeration(icsName, "tFilterPosition", "FilterPositionOrder_1"))
                    filterPosition = ServerLibEnum.TUVFilterPosition.FILTER_ORDER_1_VALUE;
                else if (currtFilterPos == AcquityResources.GetICSEnumeration(icsName, "tFilterPosition", "FilterPositionErbium_2"))
                    filterPosition = ServerLibEnum.TUVFilterPosition.FILTER_ORDER_2_VALUE;
                else if (currtFilterPos == AcquityResources.GetICSEnumeration(icsName, "tFilterPosition", "FilterPositionShutter_3"))
                    filterPosition = ServerLibEnum.TUVFilterPosition.SHUTTER_POSITION;

                return filterPosition;
            }
            // Sent straight to the instrument without a catch; the getter shows the new position
            // only after the next status event replaces tuvRoot.
            set
            {
                ServerLibEnum.TUVFilterPosition enumVal = value;
                serverLib.IDiag.SetFilterPosition((int)enumVal);
            }
        }

        #endregion LCMDApp

        #region Private Methods
        /// <summary>
        /// Prefers the detailed configuration when the instrument supports IConsoleSupport and
        /// otherwise uses the plain one. The text passes through Decompress before it is cached and
        /// parsed. There is no catch, so Initialize, TuvConfig and the reset and filter methods
        /// decide how failures are handled.
        /// </summary>
        private void GetTuvConfigAndLoadXml()
        {
            string configStr = "";
            IConsoleSupport iTUVInstrConsSupport = iTUVInstr as IConsoleSupport;
            if (iTUVInstrConsSupport != null)
                iTUVInstrConsSupport.GetConfigurationDetail(out configStr);
            else
                iTUVInstr.GetConfiguration(out configStr);

            cachedConfigXml = Decompress(configStr);
            configXmlDoc.LoadXml(cachedConfigXml);
        }

        /// <summary>
        /// Event handler for pushed status: a null detail is ignored entirely, so neither the
        /// stored status nor the flags change.
        /// </summary>
        private void tuvServer_OnStatusDetail(string currentState, string statusDetail)
        {
            if ((statusDetail == null))
                return;

            // The status name and the online flag are updated before parsing, so they stay current
            // even when the XML below fails to parse.
            this.TuvIcsStatus = currentState;
            isOnLine = tuvIcsStatus != "InstrStatus_NOTFOUND" ? true : false;

            // Goes through the plain setter, so storing the pushed text does not trigger another
            // poll.
            this.TuvStatusXml = statusDetail;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(statusDetail);
                // Kept so FilterPositionText can read the latest pushed status without polling.
                tuvRoot = xmlDoc.DocumentElement;

                if (identityInfo != null && identityInfo.IsValid)
                {
                    // Same flag rules as the TuvStatusXml getter; a missing State, Function or
                    // IsExclusive element throws, and that throw is logged.
                    isIdle = tuvRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateIdle_1") ? true : false;
                    isInitializing = tuvRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateInitializing_0") || tuvRoot["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_Calibrate_1004") ? true : false;
                    isExclusive = tuvRoot["IsExclusive"].InnerText == "true" ? true : false;
                    isInjectionRunning = tuvRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4") && tuvRoot["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_LcChromatogram_1001");
                }
            }
            catch (Exception ex)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteTUV.TUVServer_OnStatusDetail");
            }
        }
        #endregion Private Methods

        #endregion TUVServer Public Interfaces

        #region IInstrumentInterfaces Members

        /// <summary>
        /// This detector has no autosampler interface, so this is always null.
        /// </summary>
        public IAutoSampler AutosamplerInterface
        {
            get { return null; }
        }

        public IDetector DetectorInterface
        {
            // Null when the bound instrument does not implement IDetector or is not yet bound.
            get { return iTUVInstr as IDetector; }
        }

        /// <summary>
        /// Null when the bound instrument does not implement IInstrument2.
        /// </summary>
        public IInstrument2 InstrumentInterface
        {
            get { return iTUVInstr as IInstrument2; }
        }

        #endregion IInstrumentInterfaces Members

        #region IInstrumentBase Members

        public string ProgID
        {
            get { return identityInfo != null && identityInfo.IsValid ? identityInfo.EditorExtName : string.Empty; }
        }

        public string RootXmlElement
        {
            // Appends "Method" to the identity's file name root, for example "Abc" gives
            // "AbcMethod"; it is empty when the identity is invalid.
            get { return identityInfo != null && identityInfo.IsValid ? string.Format(identityInfo.FilenameRoot + "Method") : string.Empty; }
        }

        public string ShortName
        {
            get { return identityInfo != null && identityInfo.IsValid ? identityInfo.InstrumentType : string.Empty; }
        }

        #endregion IInstrumentBase Members

        #region IInstrumentBase2 Members

        protected string roleRoot = "TUV";
        /// <summary>
        /// Computed lazily while empty: RoleIndex 0 gives "TUV" and RoleIndex 2 gives "TUV-3".
        /// Setting it back to "" forces the value to be recomputed on the next read.
        /// </summary>
        public virtual string RoleID
        {
            get
            {
                if (roleID == string.Empty) ApplyRole(RoleIndex + 1);
                return roleID;
            }
            set { roleID = value; }
        }

        protected string roleID = "";
        protected string _roleName = "";
        public string RoleName
        {
            get { return _roleName; }
            // Null is stored as "" so the name is never null.
            set { _roleName = value == null ? "" : value; }
        }

        public string RoleRoot
        {
            get { return roleRoot; }
            set { roleRoot = value; }
        }

        protected int roleIndex = 0;
        public int RoleIndex
        {
            get { return roleIndex; }
            set { roleIndex = value; }
        }

        protected int roleCount = 0;
        public int RoleCount
        {
            get { return roleCount; }
            set { roleCount = value; }
        }

        /// <summary>
        /// Always resets RoleRoot to "TUV", replacing any custom root. A number of 1 or less,
        /// including 0 and negatives, gives index 0 and ID "TUV". A number of 2 gives index 1 and
        /// ID "TUV-2".
        /// </summary>
        public void ApplyRole(int roleNumber)
        {
            RoleRoot = "TUV";
            if (roleNumber <= 1)
            {
                RoleIndex = 0;
                RoleID = RoleRoot;
            }
            else
            {
                RoleIndex = roleNumber - 1;
                RoleID = string.Format("{0}-{1}", RoleRoot, roleNumber);
            }
        }

        /// <summary>
        /// Combines the product name with the serial number, for example "P [A12]"; with no serial
        /// number it returns ProductName alone, which may be null.
        /// </summary>
        public string DefaultRoleName
        {
            get
            {
                string retStr = "";
                string serialNumPart = SerialNumber;

                if (serialNumPart.Length > 0)
                    retStr = string.Format("{0} [{1}]", ProductName, serialNumPart);
                else
                    retStr = ProductName;

                return retStr;
            }
        }
        /// <summary>
        /// Sets the ID text as given without changing RoleIndex or RoleRoot.
        /// </summary>
        public void ApplyRole(string roleString)
        {
            this.RoleID = roleString;
        }

        /// <summary>
        /// Returns the last stored status name without polling the instrument.
        /// </summary>
        public string IcsStatus { get { return tuvIcsStatus; } }

        #endregion
    }
}
