/*
 * Wraps one instrument server object behind the pump, instrument and editor interfaces. The
 * constructor creates the server, identifies it by the given id and subscribes to its detailed
 * status through StatusCollator. Status then arrives as events in wpcServer_OnStatusDetail, which
 * caches the raw state and status XML and derives the idle, error, initializing, exclusive,
 * injection and priming flags that IsIdle, IsAvailable and related properties read. Configuration
 * XML is fetched from the server on each request, unpacked by Decompress and parsed for serial
 * number and firmware version. Role names come from the Model value under the instrument's
 * registry configuration key.
 */
using System;
using System.Diagnostics;

using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text;

using Microsoft.Win32;

using ElveZa.Remote;

using Talrelor.WPC.IRemote;
using BGMLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
    public class RemoteWPC : MarshalByRefObject, IRemoteWPC, IInstrumentBase2, IInstrumentBase, IInstrumentInterfaces, IEditorManager, IPumpBase
    {
        /// <summary>
        /// Instrument id given to the constructor; Name and PumpName return it as is, and
        /// InstrumentType takes the text before its first '#'.
        /// </summary>
        private string wpcID;
        private BGMServerClass wpcServer;
        private IInstrument iInstr;
        /// <summary>
        /// Last known status XML. The status handler writes it, and the PumpStatusXml getter
        /// overwrites it whenever the server can be read.
        /// </summary>
        private string pumpStatusXml;
        /// <summary>
        /// Raw state string from the last status event; it stays null until the first event
        /// arrives, which keeps IsOnLine false.
        /// </summary>
        private string pumpIcsStatus;
        private string productName;
        private int roleIndex;
        private int roleCount;
        private int rank;
        private bool isExclusive;
        private bool isWPCInitialized;
        private bool isInjectionRunning;
        private bool isError;
        private bool isInitializing;
        private bool isPriming;
        private string roleRoot = "WPC";
        private string roleID = "";
        private string roleName = "";
        /// <summary>
        /// Starts true so the pump counts as idle before any status has arrived.
        /// </summary>
        private bool isIdle = true;

        /// <summary>
        /// With an empty id no server is created, so iInstr and wpcServer stay null.
        /// RequestExclusive and ReleaseExclusive check for this, and ShortName, RootXmlElement and
        /// ProgID return null.
        /// </summary>
        public RemoteWPC(object temp, string id)
        {
            wpcID = id;
            try
            {
                if (wpcID != "" && !isWPCInitialized)
                {
                    wpcServer = new BGMServerClass();
                    iInstr = (IInstrument)wpcServer;
                    iInstr.Identify(wpcID, -1);
                    // Status events come through the collator's channel buffer for this id rather
                    // than from the server object, so the handler runs on every detailed status
                    // the collator delivers.
                    ChannelBuffer channelBuffer = StatusCollator.TheCollator.AddInstrument(wpcID);
                    channelBuffer.DetailedStatusArrived += new ChannelBuffer.DetailedStatusEventHandler(wpcServer_OnStatusDetail);
                    isWPCInitialized = true;
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the object can still exist without a working
                // server.
                TraceLog.WriteException(ex, "RemoteWPC CTOR");
            }
        }

        public void RequestExclusive(out sbyte granted)
        {
            // Reports not granted (0) when there is no instrument to ask.
            granted = 0;
            if (iInstr != null)
            {
                iInstr.RequestExclusive("Console", out granted);
            }
        }

        public void ReleaseExclusive()
        {
            if (iInstr != null)
            {
                iInstr.ReleaseExclusive();
            }
        }

        public string GetContext()
        {
            return string.Empty;
        }

        public void UpdateStatus()
        {
        }

        public string PumpName
        {
            get { return wpcID; }
        }

        public string Name
        {
            get { return wpcID; }
        }

        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }

        public string RoleID
        {
            get { return roleID; }
            set { roleID = value; }
        }

        public string RoleName
        {
            get { return roleName; }
            set { roleName = value; }
        }

        public string RoleRoot
        {
            get { return roleRoot; }
            set { roleRoot = value; }
        }

        public int RoleIndex
        {
            get { return roleIndex; }
            set { roleIndex = value; }
        }

        public int RoleCount
        {
            get { return roleCount; }
            set { roleCount = value; }
        }

        /// <summary>
        /// Reads Model from the registry key named after wpcID. If the key or the value is missing,
        /// or the value is not a string (the cast throws and the exception is caught), the method
        /// returns and leaves all role properties unchanged.
        /// </summary>
        public void ApplyRole(int roleNumber)
        {
            string model = null;
            using (RegistryKey configKey = Registry.LocalMachine.OpenSubKey("Software\\Talrelor\\Instruments\\WPrep\\Configurations\\" + wpcID))
            {
                if (configKey == null)
                {
                    return;
                }
                try
                {
                    model = (string)configKey.GetValue("Model");
                    if (model == null)
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteWPC.ApplyRole");
                    return;
                }
            }

            string root = model == null ? InstrumentType : model + "Q";
            RoleRoot = root;
            // Role numbers 0 and 1 share the first role. For example, model "X" with roleNumber 3
            // gives RoleRoot "XQ", RoleIndex 2 and RoleID "XQ-3", while roleNumber 1 gives
            // RoleIndex 0 and RoleID "XQ".
            if (roleNumber <= 1)
            {
                RoleIndex = 0;
                RoleID = RoleRoot;
                return;
            }
            RoleIndex = roleNumber - 1;
            RoleID = string.Format("{0}-{1}", RoleRoot, roleNumber);
        }

        public void ApplyRole(string roleString)
        {
            RoleID = roleString;
        }

        public string InstrumentType
        {
            get
            {
                // For example, "ABC#12" gives "ABC". When there is no '#', or the '#' is the first
                // character, the result is null.
                int index = wpcID.IndexOf('#');
                if (index > 0)
                {
                    return wpcID.Substring(0, index);
                }
                return null;
            }
        }

        /// <summary>
        /// Fetches and parses the configuration on every read. A missing SerialNumber element,
        /// unparsable XML or a failing server call is logged and gives "".
        /// </summary>
        public string SerialNumber
        {
            get
            {
                string serialNumber = "";
                try
                {
                    XmlDocument configDocument = new XmlDocument();
                    // With no resolver, parsing does not fetch any external DTD or entity.
                    configDocument.XmlResolver = null;
                    configDocument.LoadXml(PumpConfig);
                    XmlNode root = configDocument.DocumentElement;
                    serialNumber = root["SerialNumber"].InnerText;
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteWPC.SerialNumber");
                }
                return serialNumber;
            }
        }

        /// <summary>
        /// Works like SerialNumber but reads the FirmwareVersion element, returning "" on any
        /// failure.
        /// </summary>
        public string SoftwareVersion
        {
            get
            {
                string version = "";
                try
                {
                    XmlDocument configDocument = new XmlDocument();
                    configDocument.XmlResolver = null;
                    configDocument.LoadXml(PumpConfig);
                    XmlNode root = configDocument.DocumentElement;
                    version = root["FirmwareVersion"].InnerText;
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteWPC.SoftwareVersion");
                }
                return version;
            }
        }

        public int Rank
        {
            get { return rank; }
            set { rank = value; }
        }

        /// <summary>
        /// Each UTF-16 code unit becomes two bytes, low byte first, and ASCIIEncoding turns each
        /// byte into one character. The result is therefore twice as long as the input. For
        /// example, U+6261 becomes bytes 0x61 0x62 and then "ab". Bytes above 0x7F come out as '?'.
        /// Null input or a length mismatch is logged and gives "".
        /// </summary>
        private string Decompress(string compressedString)
        {
            string result = "";
            try
            {
                int expectedLength = compressedString.Length * 2;
                Encoding unicode = Encoding.Unicode;
                byte[] bytes = unicode.GetBytes(compressedString);
                Exception mismatch = new Exception("Byte count mismatch");
                if (bytes.Length != expectedLength)
                {
                    throw mismatch;
                }
                ASCIIEncoding ascii = new ASCIIEncoding();
                result = ascii.GetString(bytes, 0, bytes.Length);
                if (result.Length != expectedLength)
                {
                    throw mismatch;
                }
            }
            catch (Exception ex)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "Decompress()");
            }
            return result;
        }

        /// <summary>
        /// Asks the instrument for its configuration on every read, with no caching. Nothing here
        /// catches exceptions, so a failing or missing instrument throws to the caller;
        /// SerialNumber and SoftwareVersion catch this themselves.
        /// </summary>
        public string PumpConfig
        {
            get
            {
                string config = "";
                iInstr.GetConfiguration(out config);
                return Decompress(config);
            }
        }

        /// <summary>
        /// Requests a normal stop. The result is false only when the call throws.
        /// </summary>
        public bool StopPump()
        {
            bool success = true;
            try
            {
                iInstr.Stop(_InstrStopType.InstrStop_NORMAL);
            }
            catch (Exception ex)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteWPC.StopPump");
                success = false;
            }
            return success;
        }

        public void ResetPump()
        {
        }

        public void ResetInstrument()
        {
            ResetPump();
        }

        /// <summary>
        /// Requests an immediate stop. Unlike StopPump it reports no result; any failure is only
        /// logged.
        /// </summary>
        public void AbortPump()
        {
            try
            {
                iInstr.Stop(_InstrStopType.InstrStop_IMMEDIATE);
            }
            catch (Exception ex)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteWPC.AbortPump");
            }
        }

        /// <summary>
        /// Reads a fixed configuration key rather than one built from wpcID. It counts subkeys
        /// whose names start with BGM and whose default value starts with W600, W1525 or W2525,
        /// plus subkeys named CFO, TCM or PCM. For example, subkeys BGM1 (default "W1525x"), BGM2
        /// (default "Other") and TCM give 2.
        /// </summary>
        public int ModuleCount
        {
            get
            {
                int count = 0;
                string configPath = "Software\\Talrelor\\Instruments\\WPrep\\Configurations\\WBGM_1";
                using (RegistryKey configKey = Registry.LocalMachine.OpenSubKey(configPath))
                {
                    try
                    {
                        // If the key is missing, configKey is null and this throws. The exception
                        // is caught and logged, and the count stays 0. A BGM subkey with no
                        // default value likewise ends the loop and returns the count reached so
                        // far.
                        string[] subKeyNames = configKey.GetSubKeyNames();
                        // Key names are compared as the registry treats them, without case (Mono's
                        // registry gives them in lower case).
                        foreach (string subKeyName in Array.ConvertAll(subKeyNames, n => n.ToUpperInvariant()))
                        {
                            if (subKeyName.StartsWith("BGM"))
                            {
                                // The subkey path is built from the upper-cased name, which still
                                // opens the key because registry lookups ignore case.
                                string modulePath = string.Format("{0}\\{1}", configPath, subKeyName);
                                using (RegistryKey moduleKey = Registry.LocalMachine.OpenSubKey(modulePath))
                                {
                                    string moduleType = (string)moduleKey.GetValue("");
                                    if (moduleType.StartsWith("W600"))
                                    {
                                        count++;
                                    }
                                    else if (moduleType.StartsWith("W1525"))
                                    {
                                        count++;
                                    }
                                    else if (moduleType.StartsWith("W2525"))
                                    {
                                        count++;
                                    }
                                }
                                continue;
                            }
                            if (subKeyName == "CFO")
                            {
                                count++;
                            }
                            else if (subKeyName == "TCM")
                            {
                                count++;
                            }
                            else if (subKeyName == "PCM")
                            {
                                count++;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteWPC.ApplyRole");
                    }
                }
                return count;
            }
        }

        public string PumpStatusXml
        {
            get
            {
                try
                {
                    // Reads the server's current status detail live. If that fails, the getter
                    // returns the copy cached by the status handler.
                    pumpStatusXml = wpcServer.statusDetail;
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteWPC.GetStatusDetail");
                }
                return pumpStatusXml;
            }
            set { pumpStatusXml = value; }
        }

        public string PumpIcsStatus
        {
            get { return pumpIcsStatus; }
            set { pumpIcsStatus = value; }
        }

        public bool IsPumpPriming
        {
            get { return isPriming; }
        }

        /// <summary>
        /// Always reports success with an empty result; GetDiagnosticXmlData forwards here.
        /// </summary>
        public bool GetDiagnosticData(out string resultsXml)
        {
            bool success = true;
            resultsXml = "";
            return success;
        }

        public bool GetDiagnosticXmlData(out string resultsXml)
        {
            return GetDiagnosticData(out resultsXml);
        }

        public bool SetSerialNumber(string serialNumber)
        {
            return true;
        }

        public void VisualID(int seconds)
        {
        }

        public bool IsOnLine
        {
            // The pump counts as online once any status has arrived whose state is not the
            // NOTFOUND value.
            get { return pumpIcsStatus != null && pumpIcsStatus != "InstrStatus_NOTFOUND"; }
        }

        public bool IsExclusive
        {
            get { return isExclusive; }
        }

        public bool IsAvailable
        {
            // All three conditions come from the last status event, so a stale event leaves this
            // stale too.
            get { return IsOnLine && !isExclusive && !isInitializing; }
        }

        public bool IsIdle
        {
            get { return isIdle; }
        }

        public string StatusXml
        {
            get { return PumpStatusXml; }
        }

        public string ConfigurationXml
        {
            get { return PumpConfig; }
        }

        public SystemRole Role
        {
            get { return SystemRole.Pump; }
        }

        public bool IsInjectionRunning
        {
            get { return isInjectionRunning; }
        }

        /// <summary>
        /// Only the root element name matters. "&lt;StopPump/&gt;" runs StopPump and returns its
        /// result; any other name, null input or malformed XML returns false.
        /// </summary>
        public bool DoCommand(string commandXml)
        {
            bool success = false;
            try
            {
                if (commandXml != null)
                {
                    XmlDocument commandDocument = new XmlDocument();
                    commandDocument.XmlResolver = null;
                    commandDocument.LoadXml(commandXml);
                    XmlNode root = commandDocument.DocumentElement;
                    switch (root.Name)
                    {
                        case "StopPump":
                            success = StopPump();
                            break;
                        default:
                            success = false;
                            break;
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }

        public bool DoCommand(string commandXml, out string resultXml)
        {
            bool success = false;
            resultXml = "";
            try
            {
                if (commandXml != null && commandXml.Length > 0)
                {
                    // A bare command name is wrapped as an empty element, so "StopPump" becomes
                    // "<StopPump/>" before parsing. Parse errors are caught and give false.
                    if (commandXml[0] != '<')
                    {
                        commandXml = string.Format("<{0}/>", commandXml);
                    }
                    XmlDocument commandDocument = new XmlDocument();
                    commandDocument.XmlResolver = null;
                    commandDocument.LoadXml(commandXml);
                    success = false;
                }
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// A null detail is ignored and the previous state is kept. The raw state and XML are
        /// stored before parsing, so if parsing fails readers still see the unmodified XML.
        /// </summary>
        private void wpcServer_OnStatusDetail(string currentState, string statusDetail)
        {
            if (statusDetail == null)
            {
                return;
            }
            PumpIcsStatus = currentState;
            PumpStatusXml = statusDetail;
            try
            {
                XmlDocument statusDocument = new XmlDocument();
                statusDocument.XmlResolver = null;
                statusDocument.LoadXml(statusDetail);
                XmlNode root = statusDocument.DocumentElement;
                // The State and Function texts are compared with enumeration texts looked up by
                // the WPC token, which Resources.Initialize registers. If an element is missing,
                // the flags assigned before it keep their new values and the rest keep their old
                // ones.
                isIdle = root["State"].InnerText == AcquityResources.GetICSEnumeration("WPC", "tSystemState", "SystemStateIdle_1");
                isError = root["State"].InnerText == AcquityResources.GetICSEnumeration("WPC", "tSystemState", "SystemStateError_5");
                isInitializing = root["State"].InnerText == AcquityResources.GetICSEnumeration("WPC", "tSystemState", "SystemStateInitializing_0");
                // Only the exact lowercase text "true" sets the flag.
                isExclusive = root["IsExclusive"].InnerText == "true";
                // An injection counts as running only when the state is Running and the function
                // is Injecting at the same time.
                isInjectionRunning = root["State"].InnerText == AcquityResources.GetICSEnumeration("WPC", "tSystemState", "SystemStateRunning_4")
                    && root["Function"].InnerText == AcquityResources.GetICSEnumeration("WPC", "tFunction", "FunctionInjecting_1001");
                isPriming = root["Function"].InnerText == AcquityResources.GetICSEnumeration("WPC", "tFunction", "FunctionPriming_1002")
                    || root["Function"].InnerText == AcquityResources.GetICSEnumeration("WPC", "tFunction", "FunctionSysPrep_1006");
                // FlowUnits is rewritten to the mL enumeration text. The next line re-caches the
                // edited document, so the cached status carries this value instead of the
                // instrument's own.
                root["FlowUnits"].InnerText = AcquityResources.GetICSEnumeration("WPC", "tFlowUnits", "FlowUnits_mL");
                PumpStatusXml = statusDocument.OuterXml;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "RemoteWPC.WPCServer_OnStatusDetail");
            }
        }

        /// <summary>
        /// No autosampler is exposed. The next two properties return null when the server object
        /// does not implement the requested interface.
        /// </summary>
        public IAutoSampler AutosamplerInterface
        {
            get { return null; }
        }

        public IDetector DetectorInterface
        {
            get { return iInstr as IDetector; }
        }

        public IInstrument2 InstrumentInterface
        {
            get { return iInstr as IInstrument2; }
        }

        /// <summary>
        /// This and the next two properties return fixed texts only while a server object exists,
        /// and null otherwise.
        /// </summary>
        public string ShortName
        {
            get
            {
                if (wpcServer != null)
                {
                    return "WPC";
                }
                return null;
            }
        }

        public string RootXmlElement
        {
            get
            {
                if (wpcServer != null)
                {
                    return "WPCMethod";
                }
                return null;
            }
        }

        public string ProgID
        {
            get
            {
                if (wpcServer != null)
                {
                    return "Talrelor.WPrepEditMgr.1";
                }
                return null;
            }
        }

        /// <summary>
        /// Sends a Functions document naming pump DHCP with Flow On or Off. No exception is caught
        /// here, so a failing or missing instrument throws to the caller.
        /// </summary>
        public void FlowRate(bool on)
        {
            string functionsXml = string.Empty;
            if (on)
            {
                functionsXml = "<Functions><Pump><ID>DHCP</ID><Flow>On</Flow></Pump></Functions>";
            }
            else
            {
                functionsXml = "<Functions><Pump><ID>DHCP</ID><Flow>Off</Flow></Pump></Functions>";
            }
            iInstr.RunFunctions(functionsXml);
        }
    }
}
