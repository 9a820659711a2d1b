/*
 * Wraps one detector instrument for remote clients. Initialize binds the instrument and
 * diagnostics interfaces held by serverLib, identifies the device, subscribes to its pushed status
 * and loads its configuration XML; after that most members are thin calls that log and swallow
 * exceptions and report failure as false. Properties derived from configuration read the cached
 * configXmlDoc, which is reloaded only while configRescanNeeded is set: at first load, and after
 * ResetNVRam or ResetPDA. The status flags isIdle, isInitializing, isExclusive and
 * isInjectionRunning are shared state, rewritten both by the StatusCollator event handler and by
 * every read of PDAStatusXml, which polls the instrument. Several members exist in two spellings
 * or two enum flavours, and each pair funnels into one implementing method.
 */
using System;
using System.Xml;
using System.Threading;
using System.Diagnostics;
using INSTRUMENTIFCLib;
using ElveZa;
using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;


namespace ElveZa
{
    /// <summary>
    /// Uses three ICS handles: iPDAInstr for identification, methods, runs and exclusivity;
    /// iPDADetector for channel data; and serverLib.IDiag for lamp, calibration, scan and
    /// maintenance commands.
    /// </summary>
    public class RemoteCorePDA : RemoteCommon, IRemotePDA, IInstrumentBase2, IInstrumentBase, IRemotePDA2, IInstrumentBase3, IInstrumentInterfaces, IEditorManager, IDetectorBase, ILeakDetector
    {
        #region PDANetObj Variables

        /// <summary>
        /// Starts empty. Until a configuration is loaded DocumentElement is null, so each
        /// config-reading property throws inside its own try and returns its fallback value.
        /// </summary>
        private System.Xml.XmlDocument configXmlDoc = new System.Xml.XmlDocument();
        /// <summary>
        /// Null until Initialize copies it from serverLib.IInstr. RequestExclusive and
        /// ReleaseExclusive do nothing while it is null.
        /// </summary>
        protected INSTRUMENTIFCLib.IInstrument iPDAInstr = null;
        /// <summary>
        /// Supplies IInstr, IDetector and IDiag, and must already be set when Initialize runs.
        /// </summary>
        protected IServerLib serverLib;
        /// <summary>
        /// Set only after the configuration has loaded, so if Initialize throws part way through, a
        /// later call with the same id runs the whole setup again.
        /// </summary>
        private bool isPDAInitialized = false;
        /// <summary>
        /// Starts true so the first GetConfigurationAndLoadXml reads from the instrument. Cleared
        /// only after a successful parse, so a failed load is retried on the next call.
        /// </summary>
        private bool configRescanNeeded = true;
        /// <summary>
        /// Holds the decompressed configuration text behind PDAConfig and ConfigurationXml. It
        /// stays empty until the first load.
        /// </summary>
        private string cachedConfigXml = "";
        /// <summary>
        /// Read once when the object is built. When it is null or invalid, status XML never updates
        /// the state flags, the leak strings stay null and the editor properties return empty
        /// strings.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();

        // status vars
        private bool isOnLine = true;
        /// <summary>
        /// Root of the most recent pushed status document. Only the event handler assigns it, so
        /// ShutterPositionStatusText stays empty until the first push arrives.
        /// </summary>
        private XmlNode pdaRoot = null;
        /// <summary>
        /// The four state flags below are rewritten together from the State, Function and
        /// IsExclusive elements of each parsed status. They keep their previous values when parsing
        /// fails or the identity is invalid.
        /// </summary>
        private bool isIdle = true;
        private bool isInitializing = false;
        private bool isExclusive = false;
        private bool isInjectionRunning = false;

        // operations interface
        INSTRUMENTIFCLib.IDetector iPDADetector = null;

        // Role vars
        private string roleRoot = "PDA";
        /// <summary>
        /// An empty value makes the RoleID getter derive an id from RoleIndex on first read.
        /// </summary>
        private string roleID = "";
        private string _roleName = "";
        private int roleIndex = 0;
        private int roleCount = 0;

        /// <summary>
        /// Localized enumeration texts that State and Config compare against status text. They are
        /// loaded only when the identity reports a leak detector. While they are null no status
        /// text matches, so State falls back to NotPresent and Config to Disabled.
        /// </summary>
        private string leakDetectorLeak = null;
        private string leakDetectorNoLeak = null;
        private string leakDetectorNotPresent = null;
        private string leakDetectorHWNotSupported = null;
        private string leakDetectorDisabled = null;
        private string leakDetectorEnabled = null;
        private string icsName = null;
        #endregion

        #region Initialization

        protected void Initialize(object temp, string id)
        {
            // Stored before the try, so PDAName, Name, SerialNumber and InstrumentType reflect the
            // id even when the rest of the setup fails.
            pdaID = id;
            try
            {
                // An empty id skips all setup. Once initialized, a second call only changes pdaID
                // and rebinds nothing.
                if (pdaID != "" && !isPDAInitialized)
                {
                    // These assignments must come before GetConfigurationAndLoadXml, which reads
                    // its configuration through iPDAInstr.
                    iPDAInstr = serverLib.IInstr;
                    iPDADetector = serverLib.IDetector;
                    iPDAInstr.Identify(pdaID, -1);

                    // Subscribing routes every detailed status the collator receives for this id
                    // into pdaServer_OnStatusDetail.
                    ChannelBuffer buffer = StatusCollator.TheCollator.AddInstrument(pdaID);
                    buffer.DetailedStatusArrived += new ChannelBuffer.DetailedStatusEventHandler(pdaServer_OnStatusDetail);

                    // Can throw, for example when the decompressed text is not valid XML. That
                    // skips the next line and leaves the object uninitialized.
                    GetConfigurationAndLoadXml();
                    isPDAInitialized = true;

                    if (identityInfo != null && identityInfo.IsValid)
                    {
                        // icsName also selects the enumeration table for every later status
                        // comparison. When the identity is invalid it stays null for those
                        // lookups.
                        icsName = identityInfo.FilenameRoot;
                        if (identityInfo.HasLeakDetector)
                        {
                            leakDetectorLeak = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_1");
                            leakDetectorNoLeak = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_2");
                            leakDetectorNotPresent = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_3");
                            leakDetectorHWNotSupported = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_4");
                            leakDetectorDisabled = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorConfig", "LeakDetectorConfig_1");
                            leakDetectorEnabled = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorConfig", "LeakDetectorConfig_2");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The failure is only logged. The caller gets no return value or exception
                // signalling it.
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "Initialize method from RemoteCorePDA");
            }
        }

        /// <summary>
        /// Returning null gives this remoting object an infinite lease, so it is not disconnected
        /// after an idle period.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #endregion Initialization

        #region Public properties

        /// <summary>
        /// Name of instrument as reported by ICS, stored when Initialize is called.
        /// </summary>
        private string pdaID;

        /// <summary>
        /// Name of detector as reported by ICS, stored when Initialize is called.
        /// </summary>
        public string PDAName
        {
            get
            {
                // PDAName, PdaName and Name all return the same stored id.
                return pdaID;
            }
        }

        public string PdaName
        {
            get { return this.PDAName; }
        }

        public string Name
        {
            get { return this.pdaID; }
        }

        /// <summary>
        /// Name of product as specified in configuration XML
        /// </summary>
        private string productName;
        public string ProductName
        {
            // Plain storage set by callers. DefaultRoleName reads it.
            get { return productName; }
            set { productName = value; }
        }

        /// <summary>
        /// Serial number of instrument as specified in configuration XML
        /// </summary>
        public string SerialNumber
        {
            get
            {
                // Prefers the SerialNumber element of the configuration. A missing element or an
                // unloaded document throws, gets logged and leaves the value empty, so the
                // fallback below applies.
                string serNo = "";

                try
                {
                    XmlNode pdaRootNode = configXmlDoc.DocumentElement;
                    serNo = pdaRootNode["SerialNumber"].InnerText;
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotePDA.SerialNumber");
                }

                if (serNo.Length == 0)
                {
                    // Fallback takes the text after the first '#' in the id: "XYZ#B123" gives
                    // "B123". A '#' at position 0 or no '#' at all leaves the result empty.
                    int pos = pdaID.IndexOf('#');
                    if (pos > 0)
                    {
                        serNo = pdaID.Substring(pos + 1);
                    }
                }

                return serNo;
            }
        }

        /// <summary>
        /// Software version of instrument as specified in configuration XML
        /// </summary>
        public string SoftwareVersion
        {
            get
            {
                string swVer = "";

                try
                {
                    // A missing FirmwareVersion element or an unloaded document is logged and
                    // yields "".
                    XmlNode pdaRootNode = configXmlDoc.DocumentElement;
                    swVer = pdaRootNode["FirmwareVersion"].InnerText;
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotePDA.SoftwareVersion");
                }

                return swVer;
            }
        }

        /// <summary>
        /// Type of PDA as specified in configuration XML
        /// </summary>
        public ServerLibEnum.PDADetType DetectorType
        {
            get
            {
                try
                {
                    XmlNode pdaRootNode = configXmlDoc.DocumentElement;

                    // Maps the configuration codes: _0 gives TUV, _1 gives DUV, _2 gives PDA, and
                    // any other text gives Unknown. A missing element throws a
                    // NullReferenceException, which is caught and also gives Unknown.
                    if (pdaRootNode["DetectorType"].InnerText == "DetectorType_0")
                        return ServerLibEnum.PDADetType.TUV;
                    else if (pdaRootNode["DetectorType"].InnerText == "DetectorType_1")
                        return ServerLibEnum.PDADetType.DUV;
                    else if (pdaRootNode["DetectorType"].InnerText == "DetectorType_2")
                        return ServerLibEnum.PDADetType.PDA;
                    else
                        return ServerLibEnum.PDADetType.Unknown;
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotePDA.DetectorType");
                    return ServerLibEnum.PDADetType.Unknown;
                }
            }
        }

        /// <summary>
        /// Max wavelength for instrument as specified in configuration XML
        /// </summary>
        public int MaxInstrumentWavelength
        {
            get
            {
                try
                {
                    XmlNode pdaRootNode = configXmlDoc.DocumentElement;

                    // Type _0 gives 500 and types _1 and _2 give 800. Any other type, a missing
                    // element or an unloaded configuration also gives 500.
                    if (pdaRootNode["DetectorType"].InnerText == "DetectorType_0")
                        return 500;
                    else if (pdaRootNode["DetectorType"].InnerText == "DetectorType_1")
                        return 800;
                    else if (pdaRootNode["DetectorType"].InnerText == "DetectorType_2")
                        return 800;
                    else
                        return 500;
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotePDA.MaxInstrumentWavelength");
                    return 500;
                }
            }
        }

        /// <summary>
        /// This method returns true or false based on weather shutter is supported of not
        /// </summary>
        public bool ShutterIdleEnabled
        {
            get
            {
                // Defaults to true, so a missing element or unloaded configuration reports the
                // feature as present. Only the exact lowercase text "true" counts as true, so
                // "True" yields false.
                bool shutterIdleEnabled = true;
                try
                {
                    XmlNode pdaRootNode = configXmlDoc.DocumentElement;
                    shutterIdleEnabled = pdaRootNode["ShutterIdleEnabled"].InnerText == "true";
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotePDA.ShutterIdleEnabled");
                }
                return shutterIdleEnabled;
            }
        }

        /// <summary>
        /// Certain instruments do not support the Reduced I/O command.  
        /// They will return false when this property is queried.
        /// </summary>
        public bool SupportsReducedIO
        {
            get
            {
                // Same rule as the other flags: true when the element is absent or unreadable,
                // otherwise true only for the exact text "true".
                bool supportsReducedIO = true;
                try
                {
                    XmlNode pdaRootNode = configXmlDoc.DocumentElement;
                    supportsReducedIO = pdaRootNode["SupportsReducedIO"].InnerText == "true";
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotePDA.SupportsReducedIO");
                }
                return supportsReducedIO;
            }
        }

        /// <summary>
        /// Some instruments do not support temperature control.  
        /// They will return false when this property is queried.
        /// Added for P1
        /// </summary>
        public bool SupportsTempControl
        {
            get
            {
                // Absent element gives true; a present element must read exactly "true" to give
                // true.
                bool supportsTempControl = true;
                try
                {
                    XmlNode pdaRootNode = configXmlDoc.DocumentElement;
                    supportsTempControl = pdaRootNode["SupportsTempControl"].InnerText == "true";
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotePDA.SupportsTempControl");
                }
                return supportsTempControl;
            }
        }

        /// <summary>
        /// Some instruments do not support a lamp memory device.  
        /// They will return false when this property is queried.
        /// Added for P1.
        /// </summary>
        public bool SupportsLampMemDevice
        {
            get
            {
                // Defaults to true on any read failure; element text other than "true" gives
                // false.
                bool supportsLampMemDevice = true;
                try
                {
                    XmlNode pdaRootNode = configXmlDoc.DocumentElement;
                    supportsLampMemDevice = pdaRootNode["SupportsLampMemDevice"].InnerText == "true";
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotePDA.SupportsLampMemDevice");
                }
                return supportsLampMemDevice;
            }
        }

        /// <summary>
        /// Some instruments do not support a flow cell memory device.  
        /// They will return false when this property is queried.
        /// Added for P1.
        /// </summary>
        public bool SupportsFlowCellMemDevice
        {
            get
            {
                // Defaults to true on any read failure; element text other than "true" gives
                // false.
                bool supportsFlowCellMemDevice = true;
                try
                {
                    XmlNode pdaRootNode = configXmlDoc.DocumentElement;
                    supportsFlowCellMemDevice = pdaRootNode["SupportsFlowCellMemDevice"].InnerText == "true";
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotePDA.SupportsFlowCellMemDevice");
                }
                return supportsFlowCellMemDevice;
            }
        }

        #region IRemotePDA Members

        /// <summary>
        /// This method returns whether or not it supports Cooler Hardware
        /// </summary>
        public bool SupportCoolerHardware
        {
            get
            {
                // Reads the SupportsCoolerHardware element with the same default-true rule as the
                // other capability flags.
                bool supportCoolerHardware = true;
                try
                {
                    XmlNode rootNode = configXmlDoc.DocumentElement;
                    supportCoolerHardware = rootNode["SupportsCoolerHardware"].InnerText == "true";
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotePDA.SupportsCoolerHardware");
                }
                return supportCoolerHardware;
            }
        }

        #endregion IRemotePDA Members

        /// <summary>
        /// Instrument type as stored when Initialize is called.
        /// </summary>
        public string InstrumentType
        {
            get
            {
                // Returns the text before the first '#': "XYZ#B123" gives "XYZ". It returns null
                // when there is no '#' or the id starts with one.
                int pos = pdaID.IndexOf('#');
                if (pos > 0)
                {
                    return pdaID.Substring(0, pos);
                }
                else
                {
                    return null;
                }
            }
        }

        private int rank = 0;	// rank of main detector in system, 0=single PDA, 1=main PDA, 2=secondary PDA
        public int Rank
        {
            get { return this.rank; }
            set { this.rank = value; }
        }

        #endregion Public properties

        #region Private methods

        /// <summary>
        /// Unpacks a string that carries two 8-bit bytes in each UTF-16 character, doubling its
        /// length. A char with code 0x4241 gives the little-endian bytes 0x41, 0x42, which decode
        /// as "AB". Bytes above 0x7F become '?' under ASCII decoding. Any exception is logged, not
        /// thrown. A null input therefore returns "", and the later LoadXml call then fails.
        /// </summary>
        private string Decompress(string compressedString)
        {
            string uncompressedString = "";

            try
            {
                // Calculate the number of bytes in the string by multipling 
                // the string length by 2.
                int nBytes = compressedString.Length * 2;

                // Parse the integers using the Unicode parser. We must do 
                // this because the string is not a valid integer because 
                // it is 2 bytes per character.
                System.Text.Encoding uniCode = System.Text.Encoding.Unicode;

                // Encoding.Unicode is little-endian UTF-16, so each char contributes its low byte
                // first and then its high byte.
                byte[] values = uniCode.GetBytes(compressedString);
                Exception ex = new Exception("Byte count mismatch");
                if (values.Length != nBytes)
                    throw ex;

                // Return a string from the bytes using the default 8-bit encoding.
                System.Text.ASCIIEncoding asciiStr = new System.Text.ASCIIEncoding();
                // ASCII decoding makes one character per byte, so n input chars give a 2n-char
                // result.
                uncompressedString = asciiStr.GetString(values, 0, values.Length);
                if (uncompressedString.Length != nBytes)
                    throw ex;
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "Decompress()");
            }
            return uncompressedString;
        }

        /// <summary>
        /// Configuration XML from instrument
        /// </summary>
        public string PDAConfig
        {
            // The setter is private; only GetConfigurationAndLoadXml replaces the cached text.
            get { return this.cachedConfigXml; }
            private set { this.cachedConfigXml = value; }
        }

        public string PdaConfig
        {
            get { return this.PDAConfig; }
        }

        private string pdaStatusXml;
        /// <summary>
        /// Status XML from instrument
        /// </summary>
        public string PDAStatusXml
        {
            get
            {
                // Every read performs a synchronous status query on the instrument and refreshes
                // the shared state flags, so StatusXml, State and Config all cause a round trip.
                try
                {
                    sbyte isStatusExclusive = 0;
                    INSTRUMENTIFCLib._InstrStatus currentStatus = INSTRUMENTIFCLib._InstrStatus.InstrStatus_NOINFO;

                    // Also overwrites the backing field through the out parameter. If the XML
                    // later fails to parse, the raw text is still returned.
                    iPDAInstr.GetStatusDetail(out currentStatus, out isStatusExclusive, out pdaStatusXml);
                    pdaIcsStatus = currentStatus.ToString();
                    // Compares the enum member's name text, so only the NOTFOUND status marks the
                    // instrument offline.
                    isOnLine = (pdaIcsStatus != "InstrStatus_NOTFOUND");

                    string xmlContents = pdaStatusXml;
                    System.Xml.XmlDocument xmlContainer = new System.Xml.XmlDocument();
                    xmlContainer.LoadXml(xmlContents);
                    System.Xml.XmlNode pdaRootNode = xmlContainer.DocumentElement;

                    if (identityInfo != null && identityInfo.IsValid)
                    {
                        // Each comparison looks up the localized enumeration text for icsName, so
                        // State must match the table entry exactly.
                        isIdle = (pdaRootNode["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateIdle_1"));

                        // A running calibration function also counts as initializing, which makes
                        // IsAvailable false for its duration.
                        isInitializing = (pdaRootNode["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateInitializing_0") ||
                                          pdaRootNode["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_Calibrate_1004"));

                        isExclusive = (pdaRootNode["IsExclusive"].InnerText == "true");

                        // True only when the system is running and the active function is the
                        // chromatogram acquisition. Running any other function leaves it false.
                        isInjectionRunning = (pdaRootNode["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4")) &&
                                              (pdaRootNode["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_LcChromatogram_1001"));
                    }

                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotePDA.PDAStatusXml");
                }

                // When the query itself throws, the previously stored status text is returned.
                return pdaStatusXml;

            }
            // Stores without polling. The event handler uses this path.
            set { pdaStatusXml = value; }
        }

        public string PdaStatusXml
        {
            get { return this.PDAStatusXml; }
        }
        /// <summary>
        /// ICS Status
        /// </summary>
        private string pdaIcsStatus;
        public string PDAIcsStatus
        {
            get
            {
                return pdaIcsStatus;
            }
            set
            {
                pdaIcsStatus = value;
            }
        }

        public void SetLamp(bool bOn)
        {
            try
            {
                sbyte isOn = Convert.ToSByte(bOn);
                serverLib.IDiag.SetLamp(isOn);
            }
            catch (Exception e)
            {
                // Convert.ToSByte turns true into 1 and false into 0, the form the ICS call
                // expects.
                TraceLog.WriteException(e, "Error in RemotePda.SetLamp");
            }
        }

        public void Autozero()
        {
            try
            {
                serverLib.IDiag.Autozero();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e, "Error in RemotePda.Autozero");
            }
        }

        public bool PerformCalibration()
        {
            // True means the command was issued without an exception, not that calibration passed.
            // The outcome is read with GetCalibrationResults.
            bool success = true;
            try
            {
                serverLib.IDiag.PerformCalibration();
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.PerformCalibration");
                success = false;
            }
            return success;
        }

        public bool PerformVerifyCalibration()
        {
            bool success = true;
            try
            {
                serverLib.IDiag.PerformVerifyCalibration();
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.PerformVerifyCalibration");
                success = false;
            }
            return success;
        }

        public bool GetCalibrationResults(out string resultsXml)
        {
            bool success = true;
            try
            {
                // On failure resultsXml is set to null, so callers should test the return value
                // before parsing.
                serverLib.IDiag.GetCalibrationResults(out resultsXml);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.GetCalibrationResults");
                resultsXml = null;
                success = false;
            }
            return success;
        }

        public bool GetVerifyCalibrationResults(out string resultsXml)
        {
            bool success = true;
            try
            {
                // Same pattern as GetCalibrationResults: null results and false on any exception.
                serverLib.IDiag.GetVerifyCalibrationResults(out resultsXml);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.GetVerifyCalibrationResults");
                resultsXml = null;
                success = false;
            }
            return success;
        }

        public void SetLampHoursThreshold(float threshold)
        {
            try
            {
                // Errors are logged only, so the caller cannot tell whether the threshold reached
                // the instrument.
                serverLib.IDiag.SetLampHoursThreshold(threshold);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.SetLampHoursThreshold");
            }
        }

        // Placeholder; nothing is sent to the instrument.
        public void SetLampHours(float hours)
        {
            try
            {
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.SetLampHours");
            }
        }

        public bool PerformNoiseAndDriftDiagnostic()
        {
            bool success = true;
            try
            {
                // Reports only whether the command was accepted; the diagnostic data is fetched
                // separately, for example through GetDiagnosticData.
                serverLib.IDiag.PerformNoiseAndDriftDiagnostic();
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.PerformNoiseDriftDiagnostic");
                success = false;
            }
            return success;
        }

        public bool SetMethod(string method, bool applyInitCond, bool doNotRunEvents)
        {
            bool success = true;
            try
            {
                // Booleans are sent as 1 or 0 flags. The final argument is always null here.
                sbyte appInit = applyInitCond ? (sbyte)1 : (sbyte)0;
                sbyte doNotRun = doNotRunEvents ? (sbyte)1 : (sbyte)0;
                this.iPDAInstr.SetupMethod(method, appInit, doNotRun, null);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.SetMethod");
                success = false;
            }
            return success;
        }

        public bool EnableRun(bool waitForExtTrigger, float runTime)
        {
            bool success = true;
            try
            {
                sbyte waitForExt = waitForExtTrigger ? (sbyte)1 : (sbyte)0;
                // runTime is passed through unchanged together with the trigger flag as 1 or 0.
                this.iPDAInstr.EnableRun(waitForExt, runTime);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.EnableRun");
                success = false;
            }
            return success;
        }

        public bool TriggerMethod()
        {
            bool success = true;
            try
            {
                // Fails only when the ICS call throws. No state here is checked first, so
                // WaitForReadyToTrigger is the shown way to wait for readiness.
                this.iPDAInstr.TriggerMethod();
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.TriggerMethod");
                success = false;
            }
            return success;
        }

        public bool WaitForReadyToTrigger(out int count)
        {
            bool success = true;
            // Polls until the instrument status reads EXCLUSIVE, at most 10 times with a 200 ms
            // pause after each poll, about 2 seconds in all. count reports how many polls ran, at
            // least 1 when no exception occurs.
            count = 0;
            try
            {
                sbyte isExclusive;
                INSTRUMENTIFCLib._InstrStatus curStatus = INSTRUMENTIFCLib._InstrStatus.InstrStatus_NOINFO;
                count = 0;
                do
                {
                    this.iPDAInstr.GetStatus(out curStatus, out isExclusive);
                    count = count + 1;
                    System.Threading.Thread.Sleep(200); // 0.2 sec
                } while ((curStatus != INSTRUMENTIFCLib._InstrStatus.InstrStatus_EXCLUSIVE) && (count < 10));

                // Failure is decided from the count alone: reaching 10 polls returns false.
                if (count >= 10)
                    success = false;
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.WaitForReadyToTrigger");
                success = false;
            }
            return success;
        }

        public bool GetChannelData(out int count)
        {
            bool success = true;
            count = 0;
            try
            {
                IntPtr dataPtr = (IntPtr)0;
                int cnt;
                // Only the channel count is returned; the pointer filled in by the call is
                // discarded.
                this.iPDADetector.GetChannels(null, out cnt, out dataPtr);
                count = cnt;
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.GetChannelData");
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Specify to collect 3D data
        /// </summary>
        /// <param name="runTime">collection time, in minutes</param>
        /// <returns></returns>
        public bool Specify3DChannel(float runTime)
        {
            bool success = true;
            try
            {
                IntPtr dataPtr = (IntPtr)0;
                // Requests a single range on channel 0 covering 0 to runTime minutes. For runTime
                // 5 the instrument is asked for 3D data from 0.0 to 5.0.
                _InstrChannelEnableRange enableRange = new _InstrChannelEnableRange();
                enableRange.dataStart = 0.0f;
                enableRange.dataEnd = runTime;
                enableRange.channel = 0;	// this is 3D
                this.iPDADetector.SpecifyChannels(1, ref enableRange);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.Specify3DChannel");
                success = false;
            }
            return success;
        }

        public bool PerformZeroScan(float startWaveLen, float endWavelen, float scanRate)
        {
            bool success = true;
            try
            {
                serverLib.IDiag.PerformZeroScan(startWaveLen, endWavelen, scanRate);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.PerformZeroScan");
                success = false;
            }
            return success;
        }

        public bool PerformSampleScan(float startWaveLen, float endWavelen, float scanRate)
        {
            bool success = true;
            try
            {
                serverLib.IDiag.PerformSampleScan(startWaveLen, endWavelen, scanRate);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.PerformSampleScan");
                success = false;
            }
            return success;
        }

        public bool GetSampleScanResults(out string resultsXml)
        {
            bool success = true;
            try
            {
                serverLib.IDiag.GetSampleScanResults(out resultsXml);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.GetSampleScanResults");
                resultsXml = null;
                success = false;
            }
            return success;
        }

        public void EnablePDALeakDetector(bool enable)
        {
            try
            {
                // Sends 1 to enable and 0 to disable. Failures are logged and not reported.
                serverLib.IDiag.EnablePdaLeakDetector(Convert.ToSByte(enable));
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.EnablePdaLeakDetector");
            }
        }

        /// <summary>
        /// Wrapper method to EnablePDALeakDetector with lower case P-D-A
        /// </summary>
        public void EnablePdaLeakDetector(bool enable)
        {
            // The mixed-case wrappers below only forward, so behaviour changes belong in the
            // upper-case methods.
            EnablePDALeakDetector(enable);
        }

        public bool CalibratePDALeakDetector()
        {
            bool success = true;
            try
            {
                // Returns false only when the command throws. Results come from
                // GetPDALeakDetectorCalibResults.
                serverLib.IDiag.CalibratePdaLeakDetector();
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.CalibratePdaLeakDetector");
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Wrapper method to CalibratePDALeakDetector with lower case P-D-A
        /// </summary>
        public bool CalibratePdaLeakDetector()
        {
            return CalibratePDALeakDetector();
        }

        public bool GetPDALeakDetectorCalibResults(out string resultsXml)
        {
            bool success = true;
            try
            {
                // resultsXml is null whenever false is returned.
                serverLib.IDiag.GetPdaLeakDetectorCalibResults(out resultsXml);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.GetPdaLeakDetectorCalibResults");
                resultsXml = null;
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Wrapper method to GetPDALeakDetectorCalibResults with lower case P-D-A
        /// </summary>
        public bool GetPdaLeakDetectorCalibResults(out string resultsXml)
        {
            return GetPDALeakDetectorCalibResults(out resultsXml);
        }

        public void AbortPDA()
        {
            try
            {
                // Aborts whatever the instrument is running. Errors are logged and swallowed.
                this.iPDAInstr.Stop(INSTRUMENTIFCLib._InstrStopType.InstrStop_Abort);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.AbortPda");
            }
        }

        /// <summary>
        /// Wrapper method to AbortPDA with lower case P-D-A
        /// </summary>
        public void AbortPda()
        {
            AbortPDA();
        }

        public void ResetNVRam()
        {
            try
            {
                // Only flags the configuration as stale. The reload happens on the next
                // GetConfigurationAndLoadXml, which here is called by ResetPDA.
                serverLib.IDiag.ResetNVRam();

                // force us to next try to reacquire config xml
                configRescanNeeded = true;
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.ResetNVRam");
            }
        }

        public void ResetAllDiagnostics()
        {
            try
            {
                // Errors are logged only; the caller cannot tell whether the reset happened.
                serverLib.IDiag.ResetAllDiagnostics();
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.ResetAllDiagnostics");
            }
        }

        public void ResetPDA()
        {
            try
            {
                // The flag is set only after the reset call succeeds, and the configuration is
                // reloaded at once. If that reload throws, the flag stays set and the next load
                // tries again.
                serverLib.IDiag.ResetInstrument();

                // force us to next try to reacquire config xml
                configRescanNeeded = true;
                GetConfigurationAndLoadXml();
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.ResetPda");
            }
        }

        /// <summary>
        /// Wrapper method to ResetPDA with lower case P-D-A
        /// </summary>
        public void ResetPda()
        {
            ResetPDA();
        }

        /// <summary>
        /// Wrapper method to ResetPDA
        /// </summary>
        public void ResetInstrument()
        {
            // ResetInstrument, ResetPda and ResetPDA all perform the same reset and reload.
            ResetPDA();
        }

        public void MinimizeInitialization()
        {
            try
            {
                serverLib.IDiag.MinimizeInitialization();
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.MinimizeInitialization");
            }
        }

        public bool GetScanData(out float[] wavelength, out float[] absorbance)
        {
            wavelength = null;
            absorbance = null;
            bool success = true;
            try
            {
                Array scanWavelength, scanAbsorbance;
                // The arrays arrive as untyped Arrays and are cast to float[]. A different element
                // type throws InvalidCastException, which is caught, and the method returns false.
                serverLib.IDiag.GetScanData(out scanWavelength, out scanAbsorbance);
                wavelength = (float[])scanWavelength;
                absorbance = (float[])scanAbsorbance;
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.GetScanData");
                success = false;
            }
            return success;
        }

        public bool GetFullWavelenList(out float[] wavelengths)
        {
            bool success = true;
            wavelengths = null;
            try
            {
                Array theWavelengths;
                // Same untyped-array cast as GetScanData. wavelengths stays null on failure.
                serverLib.IDiag.GetFullWavelenList(out theWavelengths);
                wavelengths = (float[])theWavelengths;
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.GetFullWavelenList");
                success = false;
            }
            return success;
        }

        public bool SetCalibrationConstants(float lambda1, float lambda512, CalibrationType calType)
        {
            ServerLibEnum.PDACalType calibType;

            // Maps the remote enum to the server enum by name. Any value outside the three known
            // types is sent as Holmium.
            switch (calType)
            {
                case ElveZa.Remote.CalibrationType.Holmium:
                    calibType = ServerLibEnum.PDACalType.Holmium;
                    break;

                case ElveZa.Remote.CalibrationType.Deuterium:
                    calibType = ServerLibEnum.PDACalType.Deuterium;
                    break;

                case ElveZa.Remote.CalibrationType.Tungsten:
                    calibType = ServerLibEnum.PDACalType.Tungsten;
                    break;

                default:
                    calibType = ServerLibEnum.PDACalType.Holmium;
                    break;
            }

            return SetCalibrationConstants2(lambda1, lambda512, calibType);
        }

        public bool SetCalibrationConstants(float lambda1, float lambda512, ServerLibEnum.PDACalType calType)
        {
            return SetCalibrationConstants2(lambda1, lambda512, calType);
        }

        public bool SetCalibrationConstants2(float lambda1, float lambda512, ServerLibEnum.PDACalType calType)
        {
            bool success = true;
            try
            {
                // The server enum is passed as its integer value, so its numbering must match what
                // the ICS expects.
                serverLib.IDiag.SetCalibrationConstants(lambda1, lambda512, (int)calType);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.SetCalibrationConstants");
                success = false;
            }
            return success;
        }

        public bool GetCalibrationConstants(out float lambda1, out float lambda512, out CalibrationType calType)
        {
            ServerLibEnum.PDACalType srvCalType;
            // The lambda values come straight from the server call. The type is mapped back by
            // name, and any unrecognised server value is reported as Holmium.
            bool retVal = GetCalibrationConstants2(out lambda1, out lambda512, out srvCalType);

            switch (srvCalType)
            {
                case ServerLibEnum.PDACalType.Holmium:
                    calType = CalibrationType.Holmium;
                    break;
                case ServerLibEnum.PDACalType.Deuterium:
                    calType = CalibrationType.Deuterium;
                    break;
                case ServerLibEnum.PDACalType.Tungsten:
                    calType = CalibrationType.Tungsten;
                    break;

                default:
                    calType = CalibrationType.Holmium;
                    break;
            }

            return retVal;
        }

        public bool GetCalibrationConstants(out float lambda1, out float lambda512, out ServerLibEnum.PDACalType calType)
        {
            return GetCalibrationConstants2(out lambda1, out lambda512, out calType);
        }

        public bool GetCalibrationConstants2(out float lambda1, out float lambda512, out ServerLibEnum.PDACalType calType)
        {
            bool success = true;
            // Defaults (0, 0, Holmium) are set before the call, so callers see them when it fails
            // early.
            lambda1 = 0.0f;
            lambda512 = 0.0f;
            calType = ServerLibEnum.PDACalType.Holmium;
            try
            {
                int pdaCalType;
                serverLib.IDiag.GetCalibrationConstants(out lambda1, out lambda512, out pdaCalType);
                // A plain cast: an integer with no matching member produces an undefined enum
                // value, which only the remote-typed overload folds to Holmium.
                calType = (ServerLibEnum.PDACalType)pdaCalType;
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.GetCalibrationConstants");
                success = false;
            }
            return success;
        }

        public bool GetPDAData(int channel, ref int numberOfBytes, ref byte[] bytes)
        {
            bool success = true;
            try
            {
                // Reads into a temporary buffer of the requested size and then copies all of it to
                // the start of bytes. bytes must therefore hold at least the original
                // numberOfBytes, or CopyTo throws and false is returned. A negative count or
                // negative channel also throws during conversion or allocation and returns false.
                byte[] data = new byte[numberOfBytes];
                uint ch = Convert.ToUInt32(channel);
                // numberOfBytes is passed by ref, so the caller sees any count the detector
                // reports back. The copy still moves the whole temporary buffer.
                iPDADetector.GetData(ch, ref numberOfBytes, data);
                data.CopyTo(bytes, 0);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.GetPDAData");
                success = false;
            }
            return success;
        }

        public bool GetLampHistory(out string lampState, out string goodIgnit,
                                   out string totalIgnit, out string[] historyStrings)
        {
            historyStrings = null;
            lampState = null;
            goodIgnit = null;
            totalIgnit = null;
            bool success = true;
            try
            {
                Array history;
                serverLib.IDiag.GetLampHistory(out lampState, out goodIgnit, out totalIgnit, out history);
                // The history arrives as an untyped Array and is cast to string[]. Any failure
                // returns false with historyStrings left null.
                historyStrings = (string[])history;
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.GetLampHistory");
                success = false;
            }
            return success;
        }

        public bool ChangeLamp(string serialNumber, float month, float day, float year)
        {
            bool success = true;
            try
            {
                // serialNumber is passed by ref to the ICS call, but only this method's copy can
                // change; the caller's string is unaffected. Date parts are sent as floats.
                serverLib.IDiag.ChangeLamp(ref serialNumber, month, day, year);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.ChangeLamp");
                success = false;
            }
            return success;
        }

        public bool GetDiagnosticData(out string resultsXml)
        {
            bool success = true;
            try
            {
                // GetDiagnosticXmlData forwards here. resultsXml is null whenever false is
                // returned.
                serverLib.IDiag.GetDiagnosticData(out resultsXml);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.GetDiagnosticData");
                resultsXml = null;
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Wrapper method to GetDiagnosticData, needing to make consistent with FRU's new method names.
        /// </summary>
        public bool GetDiagnosticXmlData(out string resultsXml)
        {
            return GetDiagnosticData(out resultsXml);
        }

        public void SetSwitchState(PDASwitches sw, bool bOn)
        {
            // The enum overload casts to int, so its numeric values must match the switch numbers
            // the ICS uses.
            SetSwitchState2((int)sw, bOn);
        }

        public void SetSwitchState(int sw, bool bOn)
        {
            SetSwitchState2(sw, bOn);
        }

        public void SetSwitchState2(int sw, bool bOn)
        {
            try
            {
                // The switch is sent as 1 to turn on and 0 to turn off. Failures are logged only.
                serverLib.IDiag.SetSwitchState(sw, Convert.ToSByte(bOn));
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.SetSwitchState");
            }
        }

        public void SetTemperatureControllerSetting(int tempControllerSetting)
        {
            try
            {
                serverLib.IDiag.SetTemperatureControllerSetting(tempControllerSetting);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.SetTemperatureControllerSetting");
            }
        }

        public bool GetTemperatureControllerSetting(out int tempControllerSetting)
        {
            bool success = true;
            // -1 is returned when the read fails, so callers can also check for it besides the
            // return value.
            tempControllerSetting = -1;
            try
            {
                serverLib.IDiag.GetTemperatureControllerSetting(out tempControllerSetting);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.GetTemperatureControllerSetting");
                success = false;
            }
            return success;
        }

        public void SetLampMemDevRequired(bool lampMemDevReq)
        {
            try
            {
                serverLib.IDiag.SetLampMemDevRequired(Convert.ToSByte(lampMemDevReq));
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.SetLampMemDevRequired");
            }
        }

        public bool GetLampMemDevRequired(out bool lampMemDevReq)
        {
            bool success = true;
            lampMemDevReq = false;
            try
            {
                sbyte lampReq;
                serverLib.IDiag.GetLampMemDevRequired(out lampReq);
                // Any non-zero byte from the instrument reads as true.
                lampMemDevReq = Convert.ToBoolean(lampReq);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.GetLampMemDevRequired");
                success = false;
            }
            return success;
        }

        public void SetFlowCellMemDevRequired(bool flowCellMemDevReq)
        {
            try
            {
                serverLib.IDiag.SetFlowCellMemDevRequired(Convert.ToSByte(flowCellMemDevReq));
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.SetFlowCellMemDevRequired");
            }
        }

        public bool GetFlowCellMemDevRequired(out bool flowCellMemDevReq)
        {
            bool success = true;
            flowCellMemDevReq = false;
            try
            {
                sbyte fcReq;
                serverLib.IDiag.GetFlowCellMemDevRequired(out fcReq);
                // Same conversion as the lamp flag: non-zero means required. The out value stays
                // false on failure.
                flowCellMemDevReq = Convert.ToBoolean(fcReq);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePda.GetFlowCellMemDevRequired");
                success = false;
            }
            return success;
        }

        public bool ReadEnergy(out float[] energy, float exposureTime, ShutterPosition pos)
        {
            // Need to manually convert this enum since it is backwards
            ServerLibEnum.PDAShutterPosition shutPos;

            // Matched by name because the two enums do not share numeric values. None and any
            // unknown value go to None.
            switch (pos)
            {
                case ElveZa.Remote.ShutterPosition.Shutter:
                    shutPos = ServerLibEnum.PDAShutterPosition.Shutter;
                    break;

                case ElveZa.Remote.ShutterPosition.Erbium:
                    shutPos = ServerLibEnum.PDAShutterPosition.Erbium;
                    break;

                case ElveZa.Remote.ShutterPosition.Order:
                    shutPos = ServerLibEnum.PDAShutterPosition.Order;
                    break;

                case ElveZa.Remote.ShutterPosition.None:
                default:
                    shutPos = ServerLibEnum.PDAShutterPosition.None;
                    break;
            }

            return ReadEnergy2(out energy, exposureTime, shutPos);
        }

        public bool ReadEnergy(out float[] energy, float exposureTime, ServerLibEnum.PDAShutterPosition pos)
        {
            return ReadEnergy2(out energy, exposureTime, pos);
        }

        public bool ReadEnergy2(out float[] energy, float exposureTime, ServerLibEnum.PDAShutterPosition pos)
        {
            bool success = true;
            energy = null;
            try
            {
                Array energyData;
                // The position goes out as the server enum's integer value, and the energy array
                // comes back untyped and is cast to float[].
                serverLib.IDiag.ReadEnergy(out energyData, exposureTime, (int)pos);
                energy = (float[])energyData;
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.ReadEnergy");
                success = false;
            }
            return success;
        }

        public bool SetShutterPosition(ShutterPosition pos)
        {
            // This enum doesn't have the same values as the lower layer, so we need to
            // convert it properly
            ServerLibEnum.PDAShutterPosition shutPos;

            // Uses the same name-based mapping as ReadEnergy; keep the two switches in step when
            // positions change.
            switch (pos)
            {
                case ElveZa.Remote.ShutterPosition.Erbium:
                    shutPos = ServerLibEnum.PDAShutterPosition.Erbium;
                    break;

                case ElveZa.Remote.ShutterPosition.Shutter:
                    shutPos = ServerLibEnum.PDAShutterPosition.Shutter;
                    break;

                case ElveZa.Remote.ShutterPosition.Order:
                    shutPos = ServerLibEnum.PDAShutterPosition.Order;
                    break;

                case ElveZa.Remote.ShutterPosition.None:
                default:
                    shutPos = ServerLibEnum.PDAShutterPosition.None;
                    break;
            }

            return SetShutterPosition2(shutPos);
        }

        public bool SetShutterPosition(ServerLibEnum.PDAShutterPosition pos)
        {
            return SetShutterPosition2(pos);
        }

        public bool SetShutterPosition2(ServerLibEnum.PDAShutterPosition pos)
        {
            bool success = true;
            try
            {
                // Returns false only when the ICS call throws.
                serverLib.IDiag.SetShutterPosition((int)pos);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.SetShutterPosition");
                success = false;
            }
            return success;
        }

        public bool DoCommand(string commandXml)
        {
            // Malformed XML throws from LoadXml straight to the caller, since this method has no
            // try block.
            System.Xml.XmlDocument commandContainer = new System.Xml.XmlDocument();
            commandContainer.LoadXml(commandXml);
            System.Xml.XmlNode commandRootNode = commandContainer.DocumentElement;

            // Now pass accepted commands along as direct calls to engines.  
            if (commandRootNode.Name == "SysPrep")
            {
                // "SysPrep" only turns the lamp on. true is returned even if the lamp call failed,
                // because SetLamp swallows its errors.
                SetLamp(true);
                return true;
            }
            else if (commandRootNode.Name == "Lamp")
            {
                // The lamp is switched on only for the exact text "true"; any other content turns
                // it off.
                bool lampOn = commandRootNode.InnerText == "true";
                SetLamp(lampOn);
                return true;
            }

            // Any other root element name is rejected with false.
            return false;
        }

        public bool DoCommand(string commandXml, out string resultXml)
        {
            // Always rejects: the result is empty and false is returned for every command.
            resultXml = "";
            return false;
        }

        public LeakDetectorState State(int index)
        {
            // index is not used. Each call polls the instrument through PDAStatusXml and reads
            // LeakDetectorState. A missing element or unparsable status throws to the caller.
            LeakDetectorState state = LeakDetectorState.NotPresent;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(PDAStatusXml);
            System.Xml.XmlElement root = doc.DocumentElement;

            string ldState = root["LeakDetectorState"].InnerText;

            // Text matching none of the four loaded strings leaves the default NotPresent.
            if (ldState == leakDetectorLeak)
                state = LeakDetectorState.Leak;
            else if (ldState == leakDetectorNoLeak)
                state = LeakDetectorState.NoLeak;
            else if (ldState == leakDetectorNotPresent)
                state = LeakDetectorState.NotPresent;
            else if (ldState == leakDetectorHWNotSupported)
                state = LeakDetectorState.HWNotSupported;

            return state;
        }

        public LeakDetectorConfig Config(int index)
        {
            // Like State, ignores index and polls the instrument. Text matching neither string
            // gives the default Disabled.
            LeakDetectorConfig config = LeakDetectorConfig.Disabled;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(PDAStatusXml);
            System.Xml.XmlElement root = doc.DocumentElement;

            string ldConfig = root["LeakDetectorConfig"].InnerText;

            if (ldConfig == leakDetectorDisabled)
                config = LeakDetectorConfig.Disabled;
            else if (ldConfig == leakDetectorEnabled)
                config = LeakDetectorConfig.Enabled;

            return config;
        }

        public virtual void EnableConfig(bool enable, int index)
        {
            // Sends nothing unless the identity is valid and reports a leak detector. Exceptions
            // from the ICS call are not caught here.
            if (identityInfo != null && identityInfo.IsValid)
            {
                if (identityInfo.HasLeakDetector)
                    serverLib.IDiag.SetLeakDetectConfig(Convert.ToSByte(enable), index);
            }
        }

        #endregion Private methods

        #region Other public methods not make sense to move to PDALib?

        /// <summary>
        /// Set exclusive state for PDA and all detectors?
        /// </summary>
        public void RequestExclusive(out sbyte granted)
        {
            // granted is 0 unless the instrument grants the request. "Console" is sent as the
            // requester name.
            granted = 0;
            if (this.iPDAInstr != null)
                this.iPDAInstr.RequestExclusive("Console", out granted);
        }

        /// <summary>
        /// has to be called to release PDA/Detector from exclusive mode
        /// </summary>
        public void ReleaseExclusive()
        {
            // Must be called after a successful RequestExclusive to release the instrument.
            if (this.iPDAInstr != null)
                this.iPDAInstr.ReleaseExclusive();
        }

        /// <summary>
        /// Call ICS property IContextControl::GetContext() to get system context.
        /// </summary>
        /// <returns></returns>
        public string GetContext()
        {
            // Any exception, or a null IDiag, yields an empty string with nothing logged.
            string context = string.Empty;
            try
            {
                if (serverLib.IDiag != null)
                    context = serverLib.IDiag.GetContext();
            }
            catch (Exception)
            {
            }
            return context;
        }

        #endregion Other public methods not make sense to move to PDALib?

        #region IInstrumentBase members
        /// <summary>
        /// No work is done here; status is refreshed by the pushed-status handler and by reads of
        /// PDAStatusXml.
        /// </summary>
        public void UpdateStatus()
        {
        }

        public bool SetSerialNumber(string serialNumber)
        {
            // There is no try block, so failures throw to the caller. Otherwise the result is
            // always true.
            serverLib.IDiag.SetSerialNumber(serialNumber);
            return true;
        }
        public void VisualID(int seconds)
        {
            try
            {
                // seconds is passed to the instrument unchanged; errors are logged only.
                serverLib.IDiag.VisualID(seconds);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.VisualID");
            }
        }

        public void CancelAutoZero()
        {
            try
            {
                // Errors are logged and not reported to the caller.
                serverLib.IDiag.CancelAutoZero(0);
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.CancelAutoZero");
            }
        }

        #endregion IInstrumentBase members

        #region IInstrumentBase2 members

        public bool IsOnLine
        {
            // Reflects the last status seen: it starts true and changes only when a poll or pushed
            // status arrives.
            get { return this.isOnLine; }
        }

        public bool IsExclusive
        {
            get { return this.isExclusive; }
        }

        public bool IsAvailable
        {
            // Combines the cached flags: online, not held exclusively, and neither initializing
            // nor calibrating. For example, during a calibration isInitializing is true, so this
            // is false.
            get { return this.isOnLine && !this.isExclusive && !this.isInitializing; }
        }

        public bool IsIdle
        {
            get { return this.isIdle; }
        }

        /// <summary>
        /// Status XML from instrument
        /// </summary>
        public string StatusXml
        {
            // Polls the instrument on every read, like PDAStatusXml.
            get { return PDAStatusXml; }
        }

        /// <summary>
        /// Configuration XML from instrument
        /// </summary>
        public string ConfigurationXml
        {
            get { return PDAConfig; }
        }
        public SystemRole Role
        {
            // Always reports the detector role, whatever the configuration says.
            get { return SystemRole.Detector; }
        }

        public bool SetClockTime(uint time)
        {
            // False when IDiag is null or the call throws. True only after the clock call returns.
            bool success = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetClockTime(time);
                    success = true;
                }
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.SetClockTime");
            }
            return success;
        }
        #endregion IInstrumentBase2 members

        #region IRemotePDA2 members

        /// <summary>
        /// Store flow cell memory device data.
        /// </summary>
        /// <param name="type">type of flow cell</param>
        /// <param name="description">description</param>
        /// <param name="partNumber">part number</param>
        /// <param name="serialNumber">serial number</param>
        /// <param name="pathLength">path length in mm</param>
        /// <param name="volume">volume in uL</param>
        public void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume)
        {
            try
            {
                // Does nothing when IDiag is null. Errors are logged only.
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetFlowCellData(type, description, partNumber, serialNumber, pathLength, volume);
                }
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.SetFlowCellData");
            }
        }
        #endregion IRemotePDA2 members

        #region IInstrumentBase3 members
        public bool IsInjectionRunning
        {
            // Cached from the last parsed status, like the other flags.
            get { return this.isInjectionRunning; }
        }

        public string ShutterPositionStatusText
        {
            get
            {
                string value = string.Empty;
                // Reads the last pushed status only. A missing FilterPosition element throws to
                // the caller.
                if (pdaRoot != null)
                    value = pdaRoot["FilterPosition"].InnerText;
                return value;
            }
        }

        public ServerLibEnum.PDAShutterPosition ShutterPosition
        {
            get
            {
                string position = this.ShutterPositionStatusText;
                ServerLibEnum.PDAShutterPosition pos = ServerLibEnum.PDAShutterPosition.None;
                // Compares the status text with each localized filter-position name. Unmatched
                // text, including the empty string before any status arrives, stays None.
                if (position == AcquityResources.GetICSEnumeration(icsName, "tFilterPosition", "FilterPositionNone_0"))
                    pos = ServerLibEnum.PDAShutterPosition.None;
                else if (position == AcquityResources.GetICSEnumeration(icsName, "tFilterPosition", "FilterPositionOrder_1"))
                    pos = ServerLibEnum.PDAShutterPosition.Order;
                else if (position == AcquityResources.GetICSEnumeration(icsName, "tFilterPosition", "FilterPositionErbium_2"))
                    pos = ServerLibEnum.PDAShutterPosition.Erbium;
                else if (position == AcquityResources.GetICSEnumeration(icsName, "tFilterPosition", "FilterPositionShutter_3"))
                    pos = ServerLibEnum.PDAShutterPosition.Shutter;
                return pos;
            }
            set
            {
                ServerLibEnum.PDAShutterPosition pos = value;
                // The setter bypasses SetShutterPosition2, so failures throw to the caller instead
                // of being logged.
                serverLib.IDiag.SetShutterPosition((int)pos);
            }
        }

        #endregion IInstrumentBase3 members

        private void GetConfigurationAndLoadXml()
        {
            // Skipped when the cached document is current, so configuration properties keep
            // reading the last load until a reset sets the flag again.
            if (configRescanNeeded)
            {
                string iCfgXml = "";

                // determine ICS interface so we can use correct GetCfg method
                INSTRUMENTIFCLib.IConsoleSupport iCons = this.iPDAInstr as INSTRUMENTIFCLib.IConsoleSupport;
                // Prefers the detailed configuration from IConsoleSupport when the instrument
                // object offers it, and falls back to the basic GetConfiguration call.
                if (iCons != null)
                    iCons.GetConfigurationDetail(out iCfgXml);
                else
                    this.iPDAInstr.GetConfiguration(out iCfgXml);

                // PDAConfig is replaced before parsing, so the cached text can hold a document
                // that then fails to load.
                PDAConfig = this.Decompress(iCfgXml);

                // A parse failure throws here and leaves configRescanNeeded true, so the next call
                // retries.
                configXmlDoc.LoadXml(PDAConfig);
                configRescanNeeded = false;
            }
        }

        private void pdaServer_OnStatusDetail(string currentState, string statusDetail)
        {
            // A null detail is ignored entirely, including the status name that came with it.
            if (statusDetail == null)
                return;

            // Updates the status name and online flag before parsing, so these stay current even
            // when the detail is not valid XML.
            PDAIcsStatus = currentState;
            isOnLine = (pdaIcsStatus != "InstrStatus_NOTFOUND");

            // Goes through the setter, which stores the text without polling the instrument.
            PDAStatusXml = statusDetail;

            try
            {
                System.Xml.XmlDocument xmlContainer = new System.Xml.XmlDocument();
                xmlContainer.LoadXml(statusDetail);
                // pdaRoot is assigned before the identity check, so ShutterPositionStatusText
                // works even when the identity is invalid.
                pdaRoot = xmlContainer.DocumentElement;

                if (identityInfo != null && identityInfo.IsValid)
                {
                    // Same rules as the polled path in PDAStatusXml; keep the two in step when
                    // state names change.
                    isIdle = (pdaRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateIdle_1"));

                    isInitializing = (pdaRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateInitializing_0")
                                     || pdaRoot["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_Calibrate_1004"));

                    isExclusive = (pdaRoot["IsExclusive"].InnerText == "true");

                    isInjectionRunning = (pdaRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4")) &&
                                          (pdaRoot["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_LcChromatogram_1001"));
                }
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.PDAServer_OnStatusDetail");
            }
        }


        #region IInstrumentInterfaces Members

        public INSTRUMENTIFCLib.IAutoSampler AutosamplerInterface
        {
            get
            {
                // This component offers no autosampler interface.
                return null;
            }
        }

        public INSTRUMENTIFCLib.IDetector DetectorInterface
        {
            get
            {
                // Cast from iPDAInstr, not from iPDADetector. It returns null when the instrument
                // object does not implement the interface or is not yet bound.
                return this.iPDAInstr as INSTRUMENTIFCLib.IDetector;
            }
        }

        public INSTRUMENTIFCLib.IInstrument2 InstrumentInterface
        {
            get
            {
                return this.iPDAInstr as INSTRUMENTIFCLib.IInstrument2;
            }
        }

        #endregion

        #region IEditorManager Members

        public string ProgID
        {
            get
            {
                // Empty when the identity is missing or invalid.
                if (identityInfo != null && identityInfo.IsValid)
                    return identityInfo.EditorExtName;
                else
                    return string.Empty;
            }
        }

        public string RootXmlElement
        {
            get
            {
                // Built from the identity's file name root followed by "Method".
                if (identityInfo != null && identityInfo.IsValid)
                    return string.Format(identityInfo.FilenameRoot + "Method");
                else
                    return string.Empty;
            }
        }

        public string ShortName
        {
            get
            {
                if (identityInfo != null && identityInfo.IsValid)
                    return identityInfo.InstrumentType;
                else
                    return string.Empty;
            }
        }

        #endregion

        #region IRole Members

        /// <summary>
        /// ICS RoleID for this configuration, defaults to "roleRoot" value
        /// </summary>
        public string RoleID
        {
            get
            {
                // An empty id is derived on first read: RoleIndex 0 calls ApplyRole(1) and yields
                // "PDA"; RoleIndex 1 calls ApplyRole(2) and yields "PDA-2". A null id is returned
                // as null, since only the empty string triggers this.
                if (this.roleID == string.Empty)
                    this.ApplyRole(this.RoleIndex + 1);

                return this.roleID;
            }
            set
            {
                this.roleID = value;
            }
        }

        /// <summary>
        /// Applies name to configuration, blank if client sets it to null.
        /// </summary>
        public string RoleName
        {
            get
            {
                return this._roleName;
            }
            set
            {
                // Null is stored as "", so the getter never returns null.
                this._roleName = value == null ? "" : value;
            }
        }

        /// <summary>
        /// RoleID will be roleRoot unless index makes it roleRoot-index
        /// </summary>
        public string RoleRoot
        {
            get
            {
                return this.roleRoot;
            }
            set
            {
                this.roleRoot = value;
            }
        }

        /// <summary>
        /// Zero based index into RoleCount, -1 means it is non-role-driven.
        /// </summary>
        public int RoleIndex
        {
            get
            {
                return this.roleIndex;
            }
            set
            {
                this.roleIndex = value;
            }
        }

        /// <summary>
        /// Total number of role based configurations this component can support
        /// </summary>
        public int RoleCount
        {
            get
            {
                return this.roleCount;
            }
            set
            {
                this.roleCount = value;
            }
        }

        /// <summary>
        /// Applies role with roleNumber to component and creates RoleID.
        /// </summary>
        /// <param name="roleNumber">If roleNumber is > 1, it creates RoleID of "roleRoot-index".</param>
        public void ApplyRole(int roleNumber)
        {
            // Resets RoleRoot to "PDA", discarding any value set through the RoleRoot property.
            this.RoleRoot = "PDA";

            // Numbers of 1 or less, including 0 and negatives, give index 0 and the plain root.
            if (roleNumber <= 1)
            {
                this.RoleIndex = 0;
                this.RoleID = this.RoleRoot;
            }
            else
            {
                this.RoleIndex = roleNumber - 1;
                // roleNumber 3 gives RoleIndex 2 and RoleID "PDA-3".
                this.RoleID = string.Format("{0}-{1}", this.RoleRoot, roleNumber);
            }
        }

        /// <summary>
        /// ProductName [serialNumber]
        /// </summary>
        public string DefaultRoleName
        {
            get
            {
                string rn = "";
                // With ProductName "X" and serial "B123" the result is "X [B123]". An empty serial
                // gives ProductName alone, which may be null.
                string sn = this.SerialNumber;
                if (sn.Length > 0)
                    rn = string.Format("{0} [{1}]", this.ProductName, sn);
                else
                    rn = this.ProductName;
                return rn;
            }
        }

        /// <summary>
        /// The client can ask that we use a specific role (i.e. "UV2") and we'll figure out
        /// its numeric index and RoleName and RoleID values.
        /// </summary>
        public void ApplyRole(string roleString)
        {
            // Stores the string as RoleID without changing RoleIndex or RoleName. An empty string
            // makes the next RoleID read derive an id from RoleIndex.
            this.RoleID = roleString;
        }

        #endregion

        public string IcsStatus
        {
            // Returns the cached status name without polling; it is null until the first poll or
            // pushed status.
            get { return this.pdaIcsStatus; }
        }
    }
}
