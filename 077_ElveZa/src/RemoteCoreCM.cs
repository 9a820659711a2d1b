/*
 * Wraps one column manager instrument as a remotable object that console code uses to read status,
 * configuration, column layout and smart-column data, and to send settings and commands.
 * Initialize binds the instrument interface, subscribes to detailed status events and loads the
 * configuration once; after that, cmServer_OnStatusDetail keeps the cached status XML and the
 * idle, exclusive, initializing, running and waiting flags current. Most properties parse the
 * cached status XML or the configuration XML again on every read. ConfigurationXml reloads the
 * configuration from the instrument whenever a setter has marked it stale through updateConfig.
 * The hardware type reported by ColumnManagerType decides how columns, valves, bypass, waste and
 * console plots are reported, and most failures are logged and replaced by a default value.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Globalization;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Because the class derives from MarshalByRefObject, remote callers hold a proxy and every
    /// call runs against this one instance. serverLib starts null and must hold the server
    /// interfaces before Initialize or any IDiag-based member is used.
    /// </summary>
    public class RemoteCoreCM : MarshalByRefObject, IRemoteCM, IInstrumentBase2, IInstrumentBase, IRemoteCMEcord, IRemoteCM4, IRemoteCM3, IRemoteCM2, IInstrumentBase3, IInstrumentInterfaces, IEditorManager, ILeakDetector
    {
        protected IServerLib serverLib = null;
        /// <summary>
        /// Instrument interface taken from serverLib in Initialize; it stays null until then, which
        /// makes RequestExclusive, ReleaseExclusive and ColumnManagerHasNoHardware fall back to
        /// their no-instrument results.
        /// </summary>
        protected INSTRUMENTIFCLib.IInstrument iCMInstr = null;
        protected string cmID;
        /// <summary>
        /// Latest detailed status XML, written by the status event handler and filled on first
        /// demand by the ColumnManagerStatusXml getter.
        /// </summary>
        protected string cmStatusXml;
        protected string cmIcsStatus;
        /// <summary>
        /// Hardware presence cache: -1 means not yet checked, 1 means hardware present and 0 means
        /// none; ColumnManagerHasNoHardware sets it once and then reuses it.
        /// </summary>
        protected int cmHardware = -1;
        protected string roleRoot = "CM";
        protected string roleID = "";
        protected string _roleName = "";
        protected int roleIndex = 0;
        protected int roleCount = 0;
        protected string productName;
        protected int rank;
        /// <summary>
        /// Display texts for leak detector states and configs, loaded in Initialize and compared
        /// against the status XML by State and Config; they stay null if Initialize never reaches
        /// the lines that load them.
        /// </summary>
        private string leakDetectorLeak;
        private string leakDetectorNoLeak;
        private string leakDetectorNotPresent;
        private string leakDetectorHWNotSupported;
        private string leakDetectorDisabled;
        private string leakDetectorEnabled;

        private const int originalMaxColumns = 4;
        private const int CM_ATempZones = 2;
        private const int CHC_ATempZones = 2;
        private const int CHC_AColumns = 2;

        private IdentityInfo id = Identity.Info();
        /// <summary>
        /// Eight entries filled from ColumnsMap1 to ColumnsMap8 when the configuration reports
        /// HasCM-A true; LogicalToPhysicalMap treats each entry as a 1-based logical column number.
        /// </summary>
        private int[] columnMap;
        private bool isExclusive = false;
        private bool isOnLine = true;
        private bool isCMInitialized = false;
        private bool isInjectionRunning = false;
        private bool isIdle = true;
        /// <summary>
        /// True while the status reports the initializing state or the calibrate function; it makes
        /// IsAvailable report false.
        /// </summary>
        private bool isInitializing = false;
        protected bool isWaitingForTemperature = false;
        private bool hasValves = false;
        private bool hasPreheater = false;
        private int totalNumberOfColumns = 0;
        private int totalNumberOfTempZones = 0;
        /// <summary>
        /// Last configuration XML that loaded without error; readers go through ConfigurationXml so
        /// a stale copy gets refreshed first.
        /// </summary>
        private string columnManagerConfig = string.Empty;
        private bool isOriginalCM = false;
        private bool isAdvancedModeEnabled = false;
        private int mainModuleNumColumns = 0;
        private bool hasTopAux = false;
        private bool hasBottomAux = false;
        private bool topAuxEnabled = false;
        private bool bottomAuxEnabled = false;
        private bool redrawModule = false;
        private bool checkValveVisibility = true;
        protected bool isPrimary = true;
        private bool isBypassEnabled = false;
        private bool isWasteEnabled = false;
        private bool isLinkedColumnsSupported = false;
        private bool isWasteSupported = false;
        private bool isBypassSupported = false;
        private bool isLinkedModeEnabled = false;
        private bool isNoneSupported = false;
        protected ServerLibEnum.ECordNumber selectedColumn;
        /// <summary>
        /// Cached type, refreshed only by the ColumnManagerType getter. NumColumns, NumTempZones
        /// and NumEcords read this field directly, so they see the value from the last read of that
        /// property, or 1020 before any read.
        /// </summary>
        private ServerLibEnum.ColumnManagerTypes columnManagerType = ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020;
        private int numEcords = 0;
        private bool isAdvancedModeSupported = false;
        private float minColumnManagerTemp;
        private float maxColumnManagerTemp;
        /// <summary>
        /// Starts true so the first ConfigurationXml read loads the configuration; setters that
        /// change configuration set it again, and a successful load clears it.
        /// </summary>
        private bool updateConfig = true;

        public RemoteCoreCM()
        {
        }

        /// <summary>
        /// Binds to the instrument named by id and loads its configuration, once only: an empty id
        /// or an already initialized object makes the call do nothing. Any exception is logged,
        /// leaving isCMInitialized false so a later call can try again.
        /// </summary>
        protected void Initialize(object temp, string id)
        {
            cmID = id;
            try
            {
                if (cmID != "" && !isCMInitialized)
                {
                    // The instrument interface must be in place before GetConfigurationAndLoadXML,
                    // which reads the configuration through it.
                    iCMInstr = serverLib.IInstr;
                    iCMInstr.Identify(cmID, -1);

                    // Hook up to the instrument state changes
                    ChannelBuffer cmBuffer = StatusCollator.TheCollator.AddInstrument(cmID);
                    // From here on each detailed status delivered for cmID replaces the cached
                    // status XML and the state flags through cmServer_OnStatusDetail.
                    cmBuffer.DetailedStatusArrived +=new ChannelBuffer.DetailedStatusEventHandler(cmServer_OnStatusDetail);

                    // Allocated before the configuration load because that load writes all eight
                    // entries, one for each ColumnsMap1 to ColumnsMap8 element.
                    columnMap = new int[8];
                    GetConfigurationAndLoadXML();
                    // Set even when the load logged an error, since GetConfigurationAndLoadXML
                    // catches its own exceptions; in that case updateConfig stays true and the
                    // next ConfigurationXml read tries the load again.
                    isCMInitialized = true;

                    // The six texts are fetched once here and compared by reference text in State
                    // and Config, so a change in the resource strings only takes effect for
                    // objects initialized afterwards.
                    leakDetectorLeak =              AcquityResources.GetICSEnumeration("AcquityCM", "tLeakDetectorState", "LeakDetectorState_1");
                    leakDetectorNoLeak =            AcquityResources.GetICSEnumeration("AcquityCM", "tLeakDetectorState", "LeakDetectorState_2");
                    leakDetectorNotPresent =        AcquityResources.GetICSEnumeration("AcquityCM", "tLeakDetectorState", "LeakDetectorState_3");
                    leakDetectorHWNotSupported =    AcquityResources.GetICSEnumeration("AcquityCM", "tLeakDetectorState", "LeakDetectorState_4");
                    leakDetectorDisabled =          AcquityResources.GetICSEnumeration("AcquityCM", "tLeakDetectorConfig", "LeakDetectorConfig_1");
                    leakDetectorEnabled =           AcquityResources.GetICSEnumeration("AcquityCM", "tLeakDetectorConfig", "LeakDetectorConfig_2");
                }
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "Initialize method from RemoteCoreCM");
            }
        }

        /// <summary>
        /// Returning null gives the remoting lease no expiry, so the proxy keeps working for as
        /// long as the hosting process runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void RequestExclusive(out sbyte granted)
        {
            // Reports not granted when there is no instrument; otherwise the instrument decides,
            // and the request is made under the name "Console".
            granted = 0;
            if (iCMInstr != null)
                iCMInstr.RequestExclusive("Console", out granted);
        }

        public void ReleaseExclusive()
        {
            if (iCMInstr != null)
                iCMInstr.ReleaseExclusive();
        }

        /// <summary>
        /// Returns an empty string both when there is no diagnostic interface and when the call
        /// throws, so callers cannot tell the two apart.
        /// </summary>
        public string GetContext()
        {
            string context = string.Empty;
            if (serverLib.IDiag != null) {
                try {
                    context = serverLib.IDiag.GetContext();
                }
                catch (Exception) { }
            }
            return context;
        }

        public void UpdateStatus()
        {
        }

        /// <summary>
        /// Returns true whenever the call does not throw; an exception from the diagnostic
        /// interface reaches the caller instead of being logged.
        /// </summary>
        public bool SetSerialNumber(string serialNumber)
        {
            serverLib.IDiag.SetSerialNumber(serialNumber);
            return true;
        }

        /// <summary>
        /// Passes the duration in seconds straight to the diagnostic interface; failures are only
        /// logged.
        /// </summary>
        public void VisualID(int seconds)
        {
            try
            {
                serverLib.IDiag.VisualID(seconds);
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteSM.VisualID");
            }
        }

        public bool IsOnLine
        {
            get { return isOnLine; }
        }

        public bool IsExclusive
        {
            get { return isExclusive; }
        }

        /// <summary>
        /// Available means online, not held exclusively and not initializing or calibrating, all
        /// three flags coming from the last status event.
        /// </summary>
        public bool IsAvailable
        {
            get { return isOnLine && (!isExclusive) && (!isInitializing); }
        }

        public bool IsIdle
        {
            get { return isIdle; }
        }

        public string StatusXml
        {
            // Reading this can trigger a status fetch from the instrument when no status has been
            // cached yet.
            get { return ColumnManagerStatusXml; }
        }

        public string ConfigurationXml
        {
            // Reloads from the instrument first when updateConfig is set, so a read right after a
            // configuration setter sees the new settings; if the reload fails, the previous
            // configuration is returned.
            get { if (updateConfig) { GetConfigurationAndLoadXML(); } return columnManagerConfig; }
        }

        public SystemRole Role
        {
            get { return SystemRole.ColumnManager; }
        }

        public bool IsInjectionRunning
        {
            get { return isInjectionRunning; }
        }

        /// <summary>
        /// The flag is converted to 1 or 0 for the diagnostic call, and updateConfig is set only
        /// after that call succeeds, so a failed call leaves the cached configuration in use.
        /// </summary>
        public void SetUpperModuleEnabled(bool enabled)
        {
            try
            {
                serverLib.IDiag.SetUpperModuleEnabled(Convert.ToSByte(enabled));
                updateConfig = true;
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SetUpperModuleEnabled");
            }
        }

        public void SetLowerModuleEnabled(bool enabled)
        {
            try
            {
                serverLib.IDiag.SetLowerModuleEnabled(Convert.ToSByte(enabled));
                updateConfig = true;
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SetLowerModuleEnabled");
            }
        }

        /// <summary>
        /// config and index are passed through unchanged; a successful call marks the configuration
        /// stale.
        /// </summary>
        public void SetPreheaterConfig(int config, int index)
        {
            try
            {
                serverLib.IDiag.SetPreHeaterConfig(config, index);
                updateConfig = true;
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SetPreheaterConfig");
            }
        }

        /// <summary>
        /// Changes the main module column count on the instrument and marks the configuration
        /// stale, so MainModuleNumColumns is updated at the next configuration reload.
        /// </summary>
        public void SetCM_ANumColumns(int numColumns)
        {
            try
            {
                serverLib.IDiag.SetCM_ANumColumns(numColumns);
                updateConfig = true;
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SetCM_ANumColumns");
            }
        }

        /// <summary>
        /// Exceptions from the diagnostic interface reach the caller, and the configuration is not
        /// marked stale by this call.
        /// </summary>
        public void SetTempZone(int zone, float temp)
        {
            serverLib.IDiag.SetTempZone(zone, temp);
        }

        /// <summary>
        /// Marks the configuration stale after the call; exceptions reach the caller.
        /// </summary>
        public void SetTempInactiveZone(int zone, float temp)
        {
            serverLib.IDiag.SetTempInactiveZone(zone, temp);
            updateConfig = true;
        }

        /// <summary>
        /// Switches advanced mode on the instrument; IsAdvancedModeEnabled reads the result back
        /// from the reloaded configuration.
        /// </summary>
        public void SetAdvancedMode(bool isAdvanced)
        {
            serverLib.IDiag.SetAdvancedMode(Convert.ToSByte(isAdvanced));
            updateConfig = true;
        }

        /// <summary>
        /// Converts the flag to 1 or 0 and marks the configuration stale; exceptions reach the
        /// caller.
        /// </summary>
        public void SetMethodTempToAllColumns(bool enable)
        {
            serverLib.IDiag.SetMethodTempToAllColumns(Convert.ToSByte(enable));
            updateConfig = true;
        }

        public bool IsOriginalCM
        {
            get { return isOriginalCM; }
        }

        /// <summary>
        /// Recomputed from the configuration XML on each read rather than returned from a cache, so
        /// it follows configuration reloads.
        /// </summary>
        public bool HasValves
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ConfigurationXml);

                    XmlNode configNode = null;
                    // Ecord and 20 types report valves in a ValvesDetected element, every other
                    // type in HasValves; either missing element counts as no valves.
                    if (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_Ecord || ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_20)
                        configNode = doc.DocumentElement["ValvesDetected"];
                    else
                        configNode = doc.DocumentElement["HasValves"];

                    if (configNode != null)
                        hasValves = Convert.ToBoolean(configNode.InnerText);
                    else
                        hasValves = false;
                }
                catch (Exception e1)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.HasValves");
                    hasValves = false;
                }

                return hasValves;
            }
        }

        /// <summary>
        /// A missing HasPreHeater element or a configuration that fails to parse both report no
        /// preheater.
        /// </summary>
        public bool HasPreheater
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ConfigurationXml);
                    XmlNode preheaterNode = doc.DocumentElement["HasPreHeater"];

                    if (preheaterNode != null)
                    {
                        hasPreheater = Convert.ToBoolean(preheaterNode.InnerText);
                    }
                    else
                    {
                        hasPreheater = false;
                    }
                }
                catch (Exception e1)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.HasPreheater");
                    hasPreheater = false;
                }
                return hasPreheater;
            }
        }

        /// <summary>
        /// Reads the column count from the status XML, not the configuration. For 1020, Ecord and
        /// 20 types it uses NumColumns; every other type reports the fixed count of 4.
        /// </summary>
        public int NumColumns
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ColumnManagerStatusXml);

                    if (columnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020 || columnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_Ecord ||
                        columnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_20)
                    {
                        // An empty NumColumns element keeps the previous count; a missing element
                        // throws here, and the catch below reports 0.
                        if (!string.IsNullOrEmpty(doc.DocumentElement["NumColumns"].InnerText))
                            totalNumberOfColumns = Convert.ToInt32(doc.DocumentElement["NumColumns"].InnerText);
                    }
                    else
                        totalNumberOfColumns = originalMaxColumns;
                }
                catch (Exception e1)
                {
                    totalNumberOfColumns = 0;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.NumColumns");
                }

                return totalNumberOfColumns;
            }
        }

        /// <summary>
        /// Works like NumColumns with the NumTemperatureZones element; types other than 1020, Ecord
        /// and 20 report one zone, and a parse error reports 0.
        /// </summary>
        public int NumTempZones
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ColumnManagerStatusXml);
                    if (columnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020 || columnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_Ecord ||
                        columnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_20)
                    {
                        if (!string.IsNullOrEmpty(doc.DocumentElement["NumTemperatureZones"].InnerText))
                            totalNumberOfTempZones = Convert.ToInt32(doc.DocumentElement["NumTemperatureZones"].InnerText);
                    }
                    else
                        totalNumberOfTempZones = 1;
                }
                catch (Exception e1)
                {
                    totalNumberOfTempZones = 0;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.NumColumns");
                }

                return totalNumberOfTempZones;
            }
        }

        public int MainModuleNumColumns
        {
            get { return mainModuleNumColumns; }
        }

        public bool HasTopAux
        {
            get { return hasTopAux; }
        }

        public bool HasBottomAux
        {
            get { return hasBottomAux; }
        }

        public bool TopAuxEnabled
        {
            get { return topAuxEnabled; }
        }

        public bool BottomAuxEnabled
        {
            get { return bottomAuxEnabled; }
        }

        public bool RedrawModule
        {
            get { return redrawModule; }
            set { redrawModule = value; }
        }

        /// <summary>
        /// Returns the raw columnMap entry for index 0 to 7; any other index throws from the array
        /// access.
        /// </summary>
        public int GetMapValue(int index)
        {
            return columnMap[index];
        }

        /// <summary>
        /// Builds an array mapping each logical column, by position, to a physical column index.
        /// Only the 1020 type uses columnMap; every other type gets the identity map.
        /// </summary>
        public int[] LogicalToPhysicalMap
        {
            get
            {
                // The length comes from NumColumns, which parses the status XML, so the map is
                // empty if that parse fails.
                int[] map = new int[NumColumns];
                int[] subMap;
                bool isTopAuxEnabled;
                bool isBottomAuxEnabled;

                // For example, an Ecord type with three columns returns {0, 1, 2}.
                if(columnManagerType != ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020)
                {
                    for (int j = 0; j < NumColumns; j++)
                    {
                        map[j] = j;
                    }
                    return map;
                }

                subMap = null;
                // The identity fill is the result whenever no submap matches the module layout or
                // columnMap is absent.
                for (int j = 0; j < map.Length; j++)
                    map[j] = j;

                // An auxiliary module only counts when it is both present and enabled, using the
                // flags from the last configuration load.
                isTopAuxEnabled = this.hasTopAux && this.topAuxEnabled;
                isBottomAuxEnabled = this.hasBottomAux && this.bottomAuxEnabled;

                // Each submap lists which columnMap slots belong to the columns of that layout.
                // For example, two main columns with no enabled auxiliary modules use slots 2 and
                // 4.
                if (this.mainModuleNumColumns == 2 && !isTopAuxEnabled && !isBottomAuxEnabled)
                    subMap = new int[] { 2, 4 };
                
                else if (this.mainModuleNumColumns == 4 && !isTopAuxEnabled && !isBottomAuxEnabled)
                    subMap = new int[] { 2, 3, 4, 5 };

                else if (this.mainModuleNumColumns == 2 & isTopAuxEnabled && !isBottomAuxEnabled)
                    subMap = new int[] { 0, 1, 2, 4 };

                else if (this.mainModuleNumColumns == 4 & isTopAuxEnabled && !isBottomAuxEnabled)
                    subMap = new int[] { 0, 1, 2, 3, 4, 5 };

                else if (this.mainModuleNumColumns == 2 & isTopAuxEnabled & isBottomAuxEnabled)
                    subMap = new int[] { 0, 1, 2, 4, 6, 7 };

                // Each pass i reads a 1-based logical column from the submap slot and stores i at
                // that logical position. For example, with submap {0, 1, 2, 4} and columnMap {3,
                // 4, 1, 0, 2}, the passes set map[2]=0, map[3]=1, map[0]=2 and map[1]=3, giving
                // {2, 3, 0, 1}.
                if (subMap != null && this.columnMap != null) {
                    for (int i = 0; i < map.Length; i++)
                    {
                        int logicalColumn = this.columnMap[subMap[i]];

                        // A value outside 1 to map.Length stops the loop, leaving later positions
                        // at their identity values.
                        if (logicalColumn >= 1 && logicalColumn <= map.Length)
                        {
                            map[logicalColumn - 1] = i;
                        }
                        else
                            break;
                    }
                }
                return map;
            }
        }

        /// <summary>
        /// Turns the heater off when columnSet matches the heater-off enumeration text, ignoring
        /// case; otherwise it parses columnSet as a number in the resource numeric format and turns
        /// the heater on at that temperature.
        /// </summary>
        public void SetTemperature(string columnSet)
        {
            try
            {
                string heaterOff = AcquityResources.GetICSEnumeration("AcquityCM", "tHeaterOff", "HeaterOff_-1");
                // When the enumeration text is missing, heaterOff stays null, no input can match
                // it, and every value is parsed as a temperature.
                if (heaterOff != null)
                    heaterOff = heaterOff.ToLower();
                // A value that does not parse, or a null columnSet, throws inside the try and is
                // only logged, so the heater setting is left unchanged.
                if (columnSet.ToLower() == heaterOff)
                    serverLib.IDiag.SetColumnTemp(Convert.ToSByte(false), 0.0f);
                else
                    serverLib.IDiag.SetColumnTemp(Convert.ToSByte(true), Convert.ToSingle(columnSet, AcquityResources.NumericFormat));
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Error in RemoteCM.SetTemperature");
            }
        }

        /// <summary>
        /// Only the exact lowercase text "true" counts as enabled, so "True" reads as false; a
        /// missing element or a bad configuration also reads as false.
        /// </summary>
        public bool IsAdvancedModeEnabled
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ConfigurationXml);
                    isAdvancedModeEnabled = doc.DocumentElement["IsAdvancedModeEnabled"].InnerText == "true";
                }
                catch (Exception)
                {
                    isAdvancedModeEnabled = false;
                }
                return isAdvancedModeEnabled;
            }
        }

        public virtual bool IsWaitingForTemperature
        {
            get { return isWaitingForTemperature; }
        }

        /// <summary>
        /// The 1020 and 00 types always report bypass enabled; the others read UseBypass from the
        /// status XML.
        /// </summary>
        public bool IsBypassEnabled
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ColumnManagerStatusXml);
                    if (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020 ||
                        ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_00)
                        isBypassEnabled = true;
                    else if (!string.IsNullOrEmpty(doc.DocumentElement["UseBypass"].InnerText))
                        isBypassEnabled = Convert.ToBoolean(doc.DocumentElement["UseBypass"].InnerText);
                        
                }
                catch (Exception e1)
                {
                    isBypassEnabled = true;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.IsBypassEnabled");
                }

                return isBypassEnabled;
            }
            // Updates the cached flag at once, then sends the Bypass property to the instrument;
            // the next get reads the instrument status again.
            set
            {
                isBypassEnabled = value;
                SetProperty(new Property("Bypass", value));
            }
        }

        /// <summary>
        /// The 1020 and 00 types always support bypass; the others need the exact text "true" in
        /// UseBypassSupported, and empty text keeps the last value.
        /// </summary>
        public bool IsBypassSupported
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ConfigurationXml);
                    if (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020 ||
                        ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_00)
                        isBypassSupported = true;
                    else if (!string.IsNullOrEmpty(doc.DocumentElement["UseBypassSupported"].InnerText))
                        isBypassSupported = doc.DocumentElement["UseBypassSupported"].InnerText == "true";

                }
                catch (Exception e1)
                {
                    isBypassSupported = false;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.IsBypassSupported");
                }

                return isBypassSupported;
            }
        }

        /// <summary>
        /// Follows the rules of IsBypassEnabled, using the UseWaste element, except that only the 00 type
        /// always reports waste as enabled: the 1020's is set in its valves configuration and read back.
        /// </summary>
        public bool IsWasteEnabled
        {
            // A missing UseWaste element or a status that does not parse falls into the catch,
            // which reports waste enabled.
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ColumnManagerStatusXml);
                    if (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_00)
                        isWasteEnabled = true;
                    else if (!string.IsNullOrEmpty(doc.DocumentElement["UseWaste"].InnerText))
                        isWasteEnabled = Convert.ToBoolean(doc.DocumentElement["UseWaste"].InnerText);
                }
                catch (Exception e1)
                {
                    isWasteEnabled = true;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.IsWasteEnabled");
                }

                return isWasteEnabled;
            }
            set
            {
                isWasteEnabled = value;
                SetProperty(new Property("Waste", value));
            }
        }

        /// <summary>
        /// Same rules as IsBypassSupported, using UseWasteSupported; a missing element or a parse
        /// error reports unsupported.
        /// </summary>
        public bool IsWasteSupported
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ConfigurationXml);
                    if (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020 ||
                        ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_00)
                        isWasteSupported = true;
                    else if (!string.IsNullOrEmpty(doc.DocumentElement["UseWasteSupported"].InnerText))
                        isWasteSupported = doc.DocumentElement["UseWasteSupported"].InnerText == "true";
                }
                catch (Exception e1)
                {
                    isWasteSupported = false;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.IsWasteSupported");
                }

                return isWasteSupported;
            }
        }

        /// <summary>
        /// Needs the exact text "true" in LinkedColumnsSupported; anything else, a missing element
        /// or a parse error reports unsupported.
        /// </summary>
        public bool IsLinkedColumnsSupported
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ConfigurationXml);
                    isLinkedColumnsSupported = doc.DocumentElement["LinkedColumnsSupported"].InnerText == "true";
                }
                catch (Exception e1)
                {
                    isLinkedColumnsSupported = false;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.IsLinkedColumnsSupported");
                }

                return isLinkedColumnsSupported;
            }
        }

        /// <summary>
        /// Reads LinkedColumnsEnabled with Convert.ToBoolean, so empty or unrecognized text throws
        /// and the catch reports linked mode enabled.
        /// </summary>
        public bool IsLinkedModeEnabled
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ColumnManagerStatusXml);
                    isLinkedModeEnabled = Convert.ToBoolean(doc.DocumentElement["LinkedColumnsEnabled"].InnerText);
                }
                catch (Exception e1)
                {
                    isLinkedModeEnabled = true;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.IsLinkedModeEnabled");
                }

                return isLinkedModeEnabled;
            }
            // Sends the LinkedMode property right away; the getter keeps reporting the instrument
            // status, not this cached value.
            set
            {
                isLinkedModeEnabled = value;
                SetProperty(new Property("LinkedMode", value));
            }
        }

        /// <summary>
        /// This method will return if the none mode is supported by the column manager
        /// </summary>
        public bool IsNoneSupported
        {
            // The 1020 and 00 types never support it; the others need the exact text "true" in
            // UseNoneSupported.
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ConfigurationXml);
                    if (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020 ||
                        ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_00)
                        isNoneSupported = false;
                    else if (!string.IsNullOrEmpty(doc.DocumentElement["UseNoneSupported"].InnerText))
                        isNoneSupported = doc.DocumentElement["UseNoneSupported"].InnerText == "true";

                }
                catch (Exception e1)
                {
                    isNoneSupported = false;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.IsNoneSupported");
                }

                return isNoneSupported;
            }
        }

        /// <summary>
        /// Decides the hardware type from the configuration XML and caches it in columnManagerType
        /// and isOriginalCM. Any exception logs and falls back to 1020.
        /// </summary>
        public ServerLibEnum.ColumnManagerTypes ColumnManagerType
        {
            get
            {
                try
                {
                    // Cleared first so that only the branches for the 00 type leave it set.
                    isOriginalCM = false;

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ConfigurationXml);

                    XmlNode configNode = doc.DocumentElement;

                    // if column manager type is explicitly set in config values
                    // we will take those as the master : other checks are backward compatibility for NVRam and old firmware
                    if (!string.IsNullOrEmpty(configNode["ColumnManagerType"].InnerText))
                    {
                        // Text that matches none of the five names leaves the previously cached
                        // type in place.
                        if (configNode["ColumnManagerType"].InnerText == "ColumnManagerType_1")
                            columnManagerType = ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020;// this is 1.0 CM
                        
                        else if (configNode["ColumnManagerType"].InnerText == "ColumnManagerType_2")
                            columnManagerType = ServerLibEnum.ColumnManagerTypes.ColumnManagerType_20; // this is 2.0 CM
            
                        else if (configNode["ColumnManagerType"].InnerText == "ColumnManagerType_3")
                            columnManagerType = ServerLibEnum.ColumnManagerTypes.ColumnManagerType_Ecord; // this is the Ecord CM
                        
                        else if (configNode["ColumnManagerType"].InnerText == "ColumnManagerType_4") 
                        {
                            columnManagerType = ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1116; // this is the 1116 CM
                        }

                        else if (configNode["ColumnManagerType"].InnerText == "ColumnManagerType_0")
                        {
                            columnManagerType = ServerLibEnum.ColumnManagerTypes.ColumnManagerType_00; // this is the original CM
                            isOriginalCM = true;
                        }
                    }
                    else if (!string.IsNullOrEmpty(configNode["HasCM-A"].InnerText))
                    {
                        if (configNode["HasCM-A"].InnerText == "true")
                            columnManagerType = ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020; // this is 1.0 CM or Ecord CM
                        else
                        {
                            columnManagerType = ServerLibEnum.ColumnManagerTypes.ColumnManagerType_00; // this is the original CM
                            isOriginalCM = true;
                        }
                    }
                    else
                    {
                        columnManagerType = ServerLibEnum.ColumnManagerTypes.ColumnManagerType_00;
                        isOriginalCM = true;

                    }
                }
                catch (Exception e1)
                {
                    // The fallback is 1020 while isOriginalCM stays cleared, so the two cached
                    // fields still agree after a failure.
                    columnManagerType = ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.ColumnManagerType");

                }
                return columnManagerType;
            }
        }

        /// <summary>
        /// Counts column cords. The 00 type reports all columns when it has valves and one
        /// otherwise; the other types read NumECords from the status XML.
        /// </summary>
        public virtual int NumEcords
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ConfigurationXml);
                    //Set NumEcords for all columns for single column manager (original CM)
                    XmlDocument doc2 = new XmlDocument();
                    // Both documents are parsed before the branch, so a status that does not load
                    // sends even the 00 type to the catch.
                    doc2.LoadXml(ColumnManagerStatusXml);
                    // Uses the cached isOriginalCM and columnManagerType fields and the column
                    // count cached by the last NumColumns read, not fresh reads of those
                    // properties.
                    if (isOriginalCM || columnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_00)
                    {
                        if (Convert.ToBoolean(doc.DocumentElement["HasValves"].InnerText))
                            numEcords = totalNumberOfColumns;
                        else
                            numEcords = 1;
                    }
                    else if (!string.IsNullOrEmpty(doc2.DocumentElement["NumECords"].InnerText))
                        numEcords = Convert.ToInt32(doc2.DocumentElement["NumECords"].InnerText);
                }
                catch (Exception e1)
                {
                    // On any error the count falls back to the last cached column count, for
                    // example 4 after the emulator defaults.
                    numEcords = totalNumberOfColumns;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.NumEcords");

                }

                return numEcords;
            }
        }

        /// <summary>
        /// Needs the exact text "true" in IsAdvancedModeSupported; anything else or an error
        /// reports unsupported.
        /// </summary>
        public bool IsAdvancedModeSupported
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(this.ConfigurationXml);
                    isAdvancedModeSupported = doc.DocumentElement["IsAdvancedModeSupported"].InnerText == "true";
                }
                catch (Exception e1)
                {
                    isAdvancedModeSupported = false;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.IsAdvancedModeSupported");
                }

                return isAdvancedModeSupported;
            }
        }

        /// <summary>
        /// Parses minColumnManagerTempDegC with invariant formatting, so a decimal point is
        /// expected whatever the local culture; any failure reports 4.0.
        /// </summary>
        public float MinColumnManagerTemp
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(this.ConfigurationXml);
                    minColumnManagerTemp = Convert.ToSingle(doc.DocumentElement["minColumnManagerTempDegC"].InnerText, NumberFormatInfo.InvariantInfo);
                }
                catch (Exception e1)
                {
                    minColumnManagerTemp = 4.0f;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.MinColumnManagerTemp");
                }

                return minColumnManagerTemp;
            }
        }

        /// <summary>
        /// Same as MinColumnManagerTemp with maxColumnManagerTempDegC, falling back to 90.0.
        /// </summary>
        public float MaxColumnManagerTemp
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(this.ConfigurationXml);
                    maxColumnManagerTemp = Convert.ToSingle(doc.DocumentElement["maxColumnManagerTempDegC"].InnerText, NumberFormatInfo.InvariantInfo);
                }
                catch (Exception e1)
                {
                    maxColumnManagerTemp = 90.0f;
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.MaxColumnManagerTemp");
                }

                return maxColumnManagerTemp;
            }
        }

        /// <summary>
        /// Reads smart-column data with selector 1 for the given column, under the object lock that
        /// all smart-column reads and writes except the comment getter share. It returns an empty
        /// string when there is no diagnostic interface or the read throws.
        /// </summary>
        public string SmartColumnManufacturingData(int columnNumber)
        {
            lock (this)
            {
                string manufactureData = string.Empty;
                // The integer is cast straight to the cord enumeration without a range check.
                AcquityCMServerLib.ECordNumber index = (AcquityCMServerLib.ECordNumber)columnNumber;

                try
                {
                    if (serverLib.IDiag != null)
                    {
                        serverLib.IDiag.SCReadData(index, 1, out manufactureData);
                    }
                }
                catch
                {
                    manufactureData = string.Empty;
                }

                return manufactureData;
            }
        }

        /// <summary>
        /// Has the server write the selected column's data to a zip file in the temp folder, then
        /// returns the bytes of that file. With no diagnostic interface, or on any error, it
        /// returns an empty array.
        /// </summary>
        public byte[] ReadSmartColumnManufacturingDataFile()
        {
            lock (this)
            {
                try
                {
                    if (serverLib.IDiag != null)
                    {
                        string tempPath = Path.GetTempPath();
                        // For example, with SelectedColumn 2 the file is columnServer2.zip in the
                        // user's temp folder, so reads for the same column reuse one file name.
                        string filename = Path.Combine(tempPath, string.Format("columnServer{0}.zip", SelectedColumn));

                        serverLib.IDiag.SCReadFile((AcquityCMServerLib.ECordNumber)this.SelectedColumn, filename);

                        // Read the byte array from the zip created in tempPath by the server using the COM API

                        byte[] manufactureData = null;
                        // The file is opened only after SCReadFile returns, so that call must have
                        // finished writing it.
                        using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                        {
                            manufactureData = new byte[stream.Length];
                            stream.Read(manufactureData, 0, manufactureData.Length);
                        }
                        return manufactureData;
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex, "RemoteCM.ReadSmartColumnManufacturingDataFile");
                }
            }
            return new byte[0];
        }

        /// <summary>
        /// Same pattern as SmartColumnManufacturingData, but for the selected column with selector
        /// 2.
        /// </summary>
        public string SmartColumnSummaryData
        {
            get
            {
                lock (this)
                {
                    string data = string.Empty;
                    try
                    {
                        if (serverLib.IDiag != null)
                        {
                            serverLib.IDiag.SCReadData((AcquityCMServerLib.ECordNumber)this.SelectedColumn, 2, out data);
                        }
                    }
                    catch
                    {
                        data = string.Empty;
                    }
                    return data;
                }
            }
        }

        /// <summary>
        /// Same pattern again for the selected column with selector 3.
        /// </summary>
        public string SmartColumnSampleSetAndCommentData
        {
            get
            {
                lock (this)
                {
                    string data = string.Empty;
                    try
                    {
                        if (serverLib.IDiag != null)
                        {
                            serverLib.IDiag.SCReadData((AcquityCMServerLib.ECordNumber)SelectedColumn, 3, out data);
                        }
                    }
                    catch
                    {
                        data = string.Empty;
                    }
                    return data;
                }
            }
        }


        /// <summary>
        /// Failures, including a missing instrument, are swallowed without logging, so the caller
        /// gets no sign that the threshold was not set.
        /// </summary>
        public void SetSmartColumnInjectionCountThreshold(int columnNumber, int injections)
        {
            lock (this)
            {
                try
                {
                    if (serverLib.IDiag != null)
                    {
                        serverLib.IDiag.SCSetInjCntThreshold((AcquityCMServerLib.ECordNumber)columnNumber, injections);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes the comment for the selected column; failures are logged only.
        /// </summary>
        public void SetSmartColumnUserComment(string comment)
        {
            lock (this)
            {
                try
                {
                    if (serverLib.IDiag != null)
                    {
                        serverLib.IDiag.SCSetUserComment((AcquityCMServerLib.ECordNumber)SelectedColumn, comment);
                    }
                }
                catch (Exception e1)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SetSmartColumnUserComment");
                }
            }
        }

        /// <summary>
        /// Reads the comment for the selected column without taking the object lock; comment stays
        /// empty if the call throws.
        /// </summary>
        public void GetSmartColumnUserComment(out string comment)
        {
            comment = string.Empty;

            try
            {
                serverLib.IDiag.SCGetUserComment((AcquityCMServerLib.ECordNumber)SelectedColumn, out comment);
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.GetSmartColumnUserComment");
            }
        }


        /// <summary>
        /// Builds the ID on first read: an empty ID triggers ApplyRole with RoleIndex + 1, so index
        /// 0 gives "CM" and index 2 gives "CM-3".
        /// </summary>
        public string RoleID
        {
            get
            {
                if (roleID == string.Empty)
                    ApplyRole(RoleIndex + 1);
                return roleID;
            }
            set { roleID = value; }
        }

        public string RoleName
        {
            get { return _roleName; }
            // Null is stored as an empty string, so readers never see null.
            set { _roleName = (value == null) ? "" : value; }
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
        /// Resets the root to "CM" and derives index and ID from a 1-based role number. For
        /// example, 3 gives index 2 and ID "CM-3", while 0 or 1 both give index 0 and ID "CM".
        /// </summary>
        public void ApplyRole(int roleNumber)
        {
            RoleRoot = "CM";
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
        /// Gives "product [serial]" when the configuration has a serial number and the product name
        /// alone otherwise; each read parses the configuration again.
        /// </summary>
        public string DefaultRoleName
        {
            get
            {
                string description = "";
                string serialNumber = SerialNumber;
                if (serialNumber.Length > 0)
                    description = string.Format("{0} [{1}]", ProductName, serialNumber);
                else
                    description = ProductName;
                return description;
            }
        }

        /// <summary>
        /// Sets only the ID; RoleIndex and RoleRoot keep their current values.
        /// </summary>
        public void ApplyRole(string roleString)
        {
            RoleID = roleString;
        }

        public string ColumnManagerName { get { return cmID; } }
        public string Name { get { return cmID; } }

        public string ProductName { get { return productName; } set { productName = value; } }
        /// <summary>
        /// Read from the configuration on every access; a missing element or a bad configuration
        /// yields an empty string.
        /// </summary>
        public string SerialNumber
        {
            get {
                string serialNumber = "";
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ConfigurationXml);
                    XmlNode configNode = doc.DocumentElement;

                    serialNumber = configNode["SerialNumber"].InnerText;
                }
                catch (Exception e1)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SerialNumber");
                }
                return serialNumber;
            }
        }
        /// <summary>
        /// Returns the full FirmwareVersion text from the configuration, or an empty string on
        /// failure.
        /// </summary>
        public string SoftwareVersion {
            get {
                string firmwareVersion = "";
                try {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ConfigurationXml);
                    XmlNode configNode = doc.DocumentElement;

                    firmwareVersion = configNode["FirmwareVersion"].InnerText;
                } catch (Exception e1) {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SoftwareVersion");
                }
                return firmwareVersion;
            }
        }

        /// <summary>
        /// Returns the array itself, so writes into it change what GetMapValue and
        /// LogicalToPhysicalMap see until the next configuration reload.
        /// </summary>
        public int[] ColumnsMap
        {
            get { return columnMap; }
        }

        /// <summary>
        /// Converts on to 1 or 0; failures are only logged.
        /// </summary>
        public void SetColumnTemp(bool on, float temp)
        {
            try
            {
                serverLib.IDiag.SetColumnTemp(Convert.ToSByte(on), temp);
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SetColumnTemp");
            }
        }

        /// <summary>
        /// Moves a valve, then blocks the calling thread until the status shows the function text
        /// as not active, or about 32 seconds have passed. The call is skipped when there are no
        /// valves and the type is neither Ecord nor 20.
        /// </summary>
        public void SetValvePosition(int valve, int position)
        {
            try
            {
                if (HasValves || (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_Ecord || ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_20)) 
                {
                    serverLib.IDiag.SetValvePosition(valve, position);

                    // Need to drop down and wait for the FID to get to position as well.
                    // Wait 2secs for stable state to get set.
                    Thread.Sleep(2000);

                    bool updated = false;
                    int maxTimeout = 0;
                    string notActive = Resources.GetICSEnumeration("tFunctionTextID", "FidState_NotActive_0");

                    // The counter is tested before it is incremented, so the loop polls at most 30
                    // times, once a second.
                    while (maxTimeout++ < 30 && updated == false)
                    {
                        // Sleep 1 sec
                        Thread.Sleep(1000);

                        // Check to see if still switching flow paths
                        XmlDocument doc = new XmlDocument();
                        // Each pass parses the cached status again, so progress is only seen when
                        // status events replace cmStatusXml while this thread sleeps.
                        doc.LoadXml(ColumnManagerStatusXml);
                        string functionTextID = doc.DocumentElement["FunctionTextID"].InnerText;
                        updated = functionTextID == notActive;
                    }

                    // A timeout is logged as a failure but not reported to the caller.
                    if (!updated)
                        TraceLog.Write(TraceLevel.Error, "RemoteCM.SetValvePosition FAILED", "RemoteCM.SetValvePosition");
                }
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SetValvePosition");
            }
        }

        public void SetValveType2(ServerLibEnum.ValveID valve, ServerLibEnum.ValveType type)
        {
            try
            {
                //this method no longer used or implemented
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SetValveType");
            }
        }

        /// <summary>
        /// Passes the valve enumeration as an integer with its position and port counts, then marks
        /// the configuration stale.
        /// </summary>
        public void SetValveType3(ServerLibEnum.ValveEnum valve, int numPositions, int numPorts)
        {
            try
            {
                serverLib.IDiag.SetValveType((int)valve, numPositions, numPorts);
                updateConfig = true;
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SetValveType");
            }
        }

        /// <summary>
        /// Sends the whole map to the instrument; the local columnMap changes only at the next
        /// configuration reload.
        /// </summary>
        public void SetColumnsMap(int[] columnsMap)
        {
            try
            {
                serverLib.IDiag.SetColumnsMap(columnsMap);
                updateConfig = true;
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SetColumnsMap");
            }
        }

        /// <summary>
        /// Unlike the other setters, this one reloads the configuration immediately instead of
        /// waiting for the next ConfigurationXml read.
        /// </summary>
        public void SetECordPreferences(bool isRequired)
        {
            try
            {
                serverLib.IDiag.SetECordPreferences(Convert.ToSByte(isRequired));
                updateConfig = true;
                GetConfigurationAndLoadXML();
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SetECordPreferences");
            }
        }

        /// <summary>
        /// Returns the text before the first '#' in the instrument ID, for example "ABC" from
        /// "ABC#1"; an ID with no '#', or one starting with it, gives null.
        /// </summary>
        public string InstrumentType
        {
            get
            {
                int index = cmID.IndexOf('#');
                if (index > 0)
                    return cmID.Substring(0, index);
                else
                    return null;
            }
        }

        public int Rank
        {
            get { return rank; }
            set { rank = value; }
        }

        /// <summary>
        /// Splits every UTF-16 code unit into its two little-endian bytes and reads each byte as
        /// one ASCII character, doubling the length. For example, the code unit 0x6261 becomes the
        /// bytes 0x61 0x62 and so the text "ab".
        /// </summary>
        private string Decompress(string compressedString)
        {
            string decompressedString = "";

            try
            {
                // Each input character must yield exactly two bytes and two output characters; a
                // count that differs throws into the catch, which logs and returns whatever had
                // been produced.
                int expectedByteCount = compressedString.Length * 2;
                System.Text.Encoding encoder = System.Text.Encoding.Unicode;

                byte[] intermediateArray = encoder.GetBytes(compressedString);
                Exception zero = new Exception("Byte count mismatch");
                if (intermediateArray.Length != expectedByteCount)
                    throw zero;

                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                // Bytes above 127 are not valid ASCII and come out as replacement characters.
                decompressedString = asciiEncoding.GetString(intermediateArray, 0, intermediateArray.Length);

                if (decompressedString.Length != expectedByteCount)
                    throw zero;
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "Decompress()");
            }
            return decompressedString;
        }

        public string ColumnManagerConfig
        {
            get { return columnManagerConfig; }
            private set { columnManagerConfig = value; }
        }

        /// <summary>
        /// Holds the latest status pushed by events. Only when nothing has been cached yet does the
        /// getter pull the status from the instrument, which requires Initialize to have set
        /// iCMInstr.
        /// </summary>
        public string ColumnManagerStatusXml
        {
            get
            {
                if (cmStatusXml == null)
                {
                    sbyte column;

                    INSTRUMENTIFCLib._InstrStatus cmStatus = INSTRUMENTIFCLib._InstrStatus.InstrStatus_NOTFOUND;
                    // The status code and column from this call are not kept; only the XML is
                    // cached.
                    iCMInstr.GetStatusDetail(out cmStatus, out column, out cmStatusXml);
                }
                return cmStatusXml;
            }
            set
            {
                cmStatusXml = value;
            }
        }

        /// <summary>
        /// Same field as ColumnManagerIcsStatus: the state string from the last status event, null
        /// before the first event.
        /// </summary>
        public string IcsStatus
        {
            get
            {
                return cmIcsStatus;
            }
        }

        public string ColumnManagerIcsStatus
        {
            get
            {
                return cmIcsStatus;
            }
            set
            {
                cmIcsStatus = value;
            }
        }

        /// <summary>
        /// Sends an abort stop to the instrument; failures are only logged.
        /// </summary>
        public void AbortColumnManager()
        {
            try
            {
                iCMInstr.Stop(INSTRUMENTIFCLib._InstrStopType.InstrStopType_Abort);
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.AbortColumnManager");
            }
        }

        /// <summary>
        /// Marks the configuration stale only after the reset call succeeds.
        /// </summary>
        public void ResetNVRam()
        {
            try
            {
                serverLib.IDiag.ResetNVRam();
                updateConfig = true;
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.ResetNVRam");
            }
        }

        /// <summary>
        /// Resets the instrument, asks the console to check valve visibility again and reloads the
        /// configuration at once, so the cached layout reflects the reset hardware.
        /// </summary>
        public void ResetColumnManager()
        {
            try
            {
                serverLib.IDiag.ResetInstrument();
                checkValveVisibility = true;
                updateConfig = true;
                GetConfigurationAndLoadXML();
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.ResetColumnManager");
            }
        }

        public void ResetInstrument()
        {
            this.ResetColumnManager();
        }

        public void MinimizeInitialization()
        {
            try
            {
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.MinimizeInitialization");
            }
        }

        /// <summary>
        /// Passes the count through; failures are only logged.
        /// </summary>
        public void SetValveCyclesCnt(int count)
        {
            try
            {
                serverLib.IDiag.SetValveCyclesCnt(count);
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SetValveCyclesCnt");
            }
        }

        /// <summary>
        /// Passes the threshold through; failures are only logged.
        /// </summary>
        public void SetValveCyclesThreshold(int count)
        {
            try
            {
                serverLib.IDiag.SetValveCyclesThreshold(count);
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.SetValveCyclesThreshold");
            }
        }

        /// <summary>
        /// Returns false with a null result when the call throws; otherwise the result is whatever
        /// the diagnostic interface returned.
        /// </summary>
        public bool GetDiagnosticData(out string resultsXml)
        {
            bool success = true;
            try
            {
                serverLib.IDiag.GetDiagnosticData(out resultsXml);
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.GetDiagnosticData");
                resultsXml = null;
                success = false;
            }
            return success;
        }

        public bool GetDiagnosticXmlData(out string resultsXml)
        {
            return this.GetDiagnosticData(out resultsXml);
        }

        /// <summary>
        /// Finds which of six valve positions the status reports and returns its 0-based index, or
        /// -1 when none matches or the status does not parse.
        /// </summary>
        protected int ActiveColumn
        {
            get
            {
                int currentColumn = -1;

                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ColumnManagerStatusXml);

                    string currentPosition = doc.DocumentElement["ValveCurrentPosition"].InnerText;
                    IdentityInfo info = Identity.Info();

                    // For example, if the current position text equals the ValvePosition_3
                    // enumeration, the result is column 2.
                    for (int i = 1; i <= 6; i++)
                    {
                        string posName = string.Format("ValvePosition_{0}", i);
                        if (AcquityResources.GetICSEnumeration(info.FilenameRoot, "tValvePosition", posName) == currentPosition)
                        {
                            currentColumn = i - 1;
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    currentColumn = -1;
                }
                return currentColumn;
            }
        }

        /// <summary>
        /// Set back to true by ResetColumnManager; the other members here only store and return it.
        /// </summary>
        public bool CheckValveVisibility
        {
            get { return this.checkValveVisibility; }
            set { this.checkValveVisibility = value; }
        }

        /// <summary>
        /// Handles only a command whose root element is ColumnTemperatureSetPoint, passing its text
        /// to SetTemperature; any other root returns false. Malformed XML throws to the caller.
        /// </summary>
        public bool DoCommand(string commandXml)
        {
            XmlDocument doc = new XmlDocument();
            // Clearing the resolver stops the parser from fetching external resources named in the
            // command XML.
            doc.XmlResolver = null;
            doc.LoadXml(commandXml);
            XmlNode configNode = doc.DocumentElement;
            if (configNode.Name == "ColumnTemperatureSetPoint")
            {
                SetTemperature(configNode.InnerText);
                return true;
            }
            else
                return false;
        }

        public bool DoCommand(string commandXml, out string resultXml)
        {
            resultXml = "";
            return false;
        }

        /// <summary>
        /// Maps the LeakDetectorState text from the status XML onto the enumeration by comparing it
        /// with the texts loaded in Initialize; unmatched text reports NotPresent. Parse errors
        /// reach the caller.
        /// </summary>
        public LeakDetectorState State(int index)
        {
            LeakDetectorState leakState = LeakDetectorState.NotPresent;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(ColumnManagerStatusXml);
            XmlElement configNode = doc.DocumentElement;
            string leak = configNode["LeakDetectorState"].InnerText;
            if (leak == this.leakDetectorLeak)
                leakState = LeakDetectorState.Leak;
            else if (leak == this.leakDetectorNoLeak)
                leakState = LeakDetectorState.NoLeak;
            else if (leak == this.leakDetectorNotPresent)
                leakState = LeakDetectorState.NotPresent;
            else if (leak == this.leakDetectorHWNotSupported)
                leakState = LeakDetectorState.HardwareNotSupported;
            return leakState;
        }

        /// <summary>
        /// Maps LeakDetectorConfig text the same way; unmatched text reports Disabled.
        /// </summary>
        public LeakDetectorConfig Config(int index)
        {
            LeakDetectorConfig leakConfig = LeakDetectorConfig.Disabled;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(ColumnManagerStatusXml);
            XmlElement configNode = doc.DocumentElement;
            string leak = configNode["LeakDetectorConfig"].InnerText;
            if (leak == this.leakDetectorDisabled)
                leakConfig = LeakDetectorConfig.Disabled;
            else if (leak == this.leakDetectorEnabled)
                leakConfig = LeakDetectorConfig.Enabled;
            return leakConfig;
        }

        /// <summary>
        /// Converts enable to 1 or 0; exceptions reach the caller, and the result shows up through
        /// Config after the next status event.
        /// </summary>
        public void EnableConfig(bool enable, int index)
        {
            serverLib.IDiag.SetLeakDetectConfig(Convert.ToSByte(enable), index);
        }

        /// <summary>
        /// Loads the configuration XML and the layout fields derived from it, then clears
        /// updateConfig. Any exception is logged and skips the rest, so the previous configuration
        /// stays cached and updateConfig stays set for a retry.
        /// </summary>
        private void GetConfigurationAndLoadXML()
        {
            string configstr = "";
            try
            {
                // Either not defined in the current CM or the CM is actually emulating.
                // Either way, we're running in the emulator, so a default layout is used.
                if (ColumnManagerHasNoHardware)
                {
                    this.isOriginalCM = false;
                    this.isAdvancedModeEnabled = false;
                    this.mainModuleNumColumns = 2;
                    hasTopAux = true;
                    hasBottomAux = false;
                    this.topAuxEnabled = true;
                    this.bottomAuxEnabled = false;

                    this.totalNumberOfColumns = 4;
                    this.totalNumberOfTempZones = 4;
                }
                else
                {


                // Load XML Config Doc
                INSTRUMENTIFCLib.IConsoleSupport consoleSupport = this.iCMInstr as INSTRUMENTIFCLib.IConsoleSupport;
                // Prefers the detailed configuration when the instrument offers the console
                // support interface, and falls back to the plain configuration otherwise.
                if (consoleSupport != null)
                    consoleSupport.GetConfigurationDetail(out configstr);
                else
                    iCMInstr.GetConfiguration(out configstr);
                
                string decompressedConfig = Decompress(configstr);

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(decompressedConfig);
                XmlNode configNode = doc.DocumentElement;

                    // Get Firmware Version
                    string firmwareVersion = configNode["FirmwareVersion"].InnerText;
                    // Only the first four characters are taken; a shorter version throws, which
                    // aborts the whole load.
                    firmwareVersion = firmwareVersion.Substring(0, 4);

                    // Column map, module count and auxiliary flags are read only when HasCM-A is
                    // true; otherwise they keep their earlier values.
                    if (Boolean.Parse(configNode["HasCM-A"].InnerText))
                    {
                        // k runs from 1 to 8 because the elements are numbered ColumnsMap1 to
                        // ColumnsMap8, while the array is 0-based.
                        for (int k = 1; k < 9; k++)
                        {
                            string columnsMap = string.Format("ColumnsMap{0}", k.ToString());
                            columnMap[k - 1] = Convert.ToInt32(configNode[columnsMap].InnerText);
                        }
                        mainModuleNumColumns = Convert.ToInt32(configNode["CM-ANumColumns"].InnerText);
                        hasTopAux = Boolean.Parse(configNode["HasCHC-A1"].InnerText);
                        hasBottomAux = Boolean.Parse(configNode["HasCHC-A2"].InnerText);
                        topAuxEnabled = Boolean.Parse(configNode["EnabledCHC-A1"].InnerText);
                        bottomAuxEnabled = Boolean.Parse(configNode["EnabledCHC-A2"].InnerText);
                    }
                }

                // Flag to indicate if the console should redraw the LS Col Mgr
                redrawModule = false;
                // Replaces the emulator's column count too, since NumColumns parses the current
                // status XML using the cached type.
                totalNumberOfColumns = this.NumColumns;
                ColumnManagerConfig = Decompress(configstr);
                // Cleared last, so it stays set if anything above threw.
                updateConfig = false;
            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.ColumnManagerConfig");
            }
        }

        /// <summary>
        /// Reports true only when the registry configuration key for this cmID has a Hardware value
        /// of 0. It reports false without an instrument, and without the key or value.
        /// </summary>
        private bool ColumnManagerHasNoHardware
        {
            get
            {
                if (iCMInstr == null)
                    return false;
                // Checked once per object; after that the cached answer is used even if the
                // registry changes.
                if (cmHardware == -1)
                {
                    // Default to having a column manager
                    cmHardware = 1;

                    // Check to see if the column manager hardware is missing by reading
                    // the registry for the Hardware key
                    try
                    {
                        string
                        key = "Software\\Talrelor\\Instruments\\ACQ-CM\\Configurations\\" + cmID;
                        // The key is opened read-only under the local machine hive and closed by
                        // the using block.
                        using (RegistryKey configKey = Registry.LocalMachine.OpenSubKey(key, false))
                        {
                            if (configKey != null)
                            {
                                int value = (int)configKey.GetValue("Hardware", 1);
                                // Any value other than 0 counts as hardware present; a value that
                                // is not an integer throws, and the empty catch keeps the default
                                // of present.
                                cmHardware = (value == 0) ? 0 : 1;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return cmHardware == 0;
            }
        }

        /// <summary>
        /// Handles each detailed status: stores the state and status XML first, then derives the
        /// flags from the XML. A status that does not parse still replaces the cached XML but
        /// leaves the flags unchanged.
        /// </summary>
        private void cmServer_OnStatusDetail(string currentState, string statusDetail)
        {
            // Store the state
            cmIcsStatus = currentState;
            // Any state other than the not-found text counts as online.
            isOnLine = (cmIcsStatus != "InstrStatus_NOTFOUND");
            ColumnManagerStatusXml = statusDetail;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(statusDetail);
                XmlNode configNode = doc.DocumentElement;

                // Each flag compares element text with a resource enumeration text, so the
                // comparison depends on the current resource language.
                isIdle = configNode["State"].InnerText == AcquityResources.GetICSEnumeration("AcquityCM", "tSystemState", "SystemStateIdle_1");
                // Calibration counts as initializing, which also makes IsAvailable report false
                // while it runs.
                isInitializing = configNode["State"].InnerText == AcquityResources.GetICSEnumeration("AcquityCM", "tSystemState", "SystemStateInitializing_0") ||
                                 configNode["Function"].InnerText == AcquityResources.GetICSEnumeration("AcquityCM", "tFunction", "Fid_Calibrate_1004");
                isExclusive = configNode["IsExclusive"].InnerText == "true";
                // Running needs both the running state and the chromatogram function, so a run of
                // another function does not count as an injection.
                isInjectionRunning = configNode["State"].InnerText == AcquityResources.GetICSEnumeration("AcquityCM", "tSystemState", "SystemStateRunning_4") &&
                                     configNode["Function"].InnerText == AcquityResources.GetICSEnumeration("AcquityCM", "tFunction", "Fid_LcChromatogram_1001");

                // Waiting needs the getting-ready state together with the
                // wait-for-column-temperature function text.
                isWaitingForTemperature =
                        configNode["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2") &&
                        configNode["FunctionTextID"].InnerText == Resources.GetICSEnumeration("tFunctionTextID", "FidState_WaitColumnTemp_3");

            }
            catch (Exception e1)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e1.Message, "RemoteCM.CMServer_OnStatusDetail");
            }
        }

        /// <summary>
        /// Serializes one named property as a SetProperty element holding a single Property element
        /// and sends it to the instrument, then marks the configuration stale. Exceptions,
        /// including a null value, reach the caller.
        /// </summary>
        public void SetProperty(Property p)
        {
            System.IO.TextWriter textWriter = new StringWriter();
            XmlTextWriter xwriter = new XmlTextWriter(textWriter);
            xwriter.WriteStartElement("SetProperty");
            xwriter.WriteStartElement("Property");
            xwriter.WriteAttributeString("name", p.name);

            // The value is formatted by its runtime type; types not listed fall through to
            // ToString.
            Type t = p.value.GetType();
            string valueString = "";
            switch (t.ToString())
            {
                case "System.Boolean":
                    valueString = (bool)p.value ? "true" : "false";
                    break;
                case "System.Single":
                    // Builds a format with p.precision decimals; for example, precision 2 and 40.5
                    // give "40.50", always with a decimal point.
                    string format = string.Format("{{0:F{0}}}", p.precision);
                    valueString = string.Format(NumberFormatInfo.InvariantInfo, format, (float)p.value);
                    break;
                case "System.Int32":
                    valueString = p.value.ToString();
                    break;
                case "System.String":
                default:
                    valueString = p.value.ToString();
                    break;
            }

            // Write the value as a string precision
            xwriter.WriteValue(valueString);
            xwriter.WriteEndElement();
            xwriter.WriteEndElement();

            string xml = textWriter.ToString();

            // updateConfig is set only after the instrument accepts the property, so a failed send
            // leaves the cached configuration in use.
            serverLib.IInstr3.SetProperty(xml);
            updateConfig = true;
        }

        public INSTRUMENTIFCLib.IAutoSampler AutosamplerInterface
        {
            // A column manager offers no autosampler interface, so callers always get null.
            get { return null; }
        }

        public INSTRUMENTIFCLib.IDetector DetectorInterface
        {
            // Returns null when the instrument object does not implement the interface.
            get { return this.iCMInstr as INSTRUMENTIFCLib.IDetector; }
        }

        public INSTRUMENTIFCLib.IInstrument2 InstrumentInterface
        {
            get { return this.iCMInstr as INSTRUMENTIFCLib.IInstrument2; }
        }

        #region IEditorManager Members

        /// <summary>
        /// Fixed identifiers for the method editor: its ProgID, the root element of method XML and
        /// the short instrument name.
        /// </summary>
        public string ProgID
        {
            get { return "ElveZaCMEditMgrCtrl.1"; }
        }

        public string RootXmlElement
        {
            get { return "AcquityCMMethod"; }
        }

        public string ShortName
        {
            get { return "ACQ-CM"; }
        }

        #endregion

        /// <summary>
        /// Values 0 to 7 select a cord; anything else, such as -1 or 8, stores None.
        /// </summary>
        public int SelectedColumn
        {
            get { return (int)this.selectedColumn; }
            set
            {
                if (value >= 0 && value <= 7)
                    this.selectedColumn = (ServerLibEnum.ECordNumber)value;
                else
                    this.selectedColumn = ServerLibEnum.ECordNumber.None;
            }
        }

        /// <summary>
        /// Read from the IsPrimary configuration element on every access; a missing element reports
        /// false, and a configuration that does not parse throws.
        /// </summary>
        public bool IsPrimary
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(ConfigurationXml);
                XmlNode configNode = doc.DocumentElement["IsPrimary"];
                if (configNode != null)
                {
                    isPrimary = Convert.ToBoolean(configNode.InnerText);
                }
                else
                {
                    isPrimary = false;
                }
                return isPrimary;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Decides whether the console shows a plot for a channel; channels not listed here are
        /// always shown.
        /// </summary>
        public bool ShowConsolePlot(string channelID)
        {
            bool showPlot = true;

            if (channelID.CompareTo("ColumnTemp") == 0)
            {
                // The single column temperature plot is shown for the original, Ecord and 20
                // types, and for the 1020 type only outside advanced mode.
                showPlot = (isOriginalCM || ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_Ecord || ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_20) ||
                           ((ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020) && IsAdvancedModeEnabled == false);
            }
            else if (channelID.CompareTo("ValvePosition") == 0)
            {
                // Valve position is shown only outside advanced mode, and only when valves exist
                // or the type is Ecord.
                showPlot = ((HasValves || ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_Ecord)
                                && (IsAdvancedModeEnabled == false));
            }
            else if (channelID.CompareTo("PreHeaterTemp") == 0)
            {
                showPlot = HasPreheater;
            }
            else if (channelID.CompareTo("PreHeaterTemp2") == 0)
            {
                // The second preheater plot belongs to the 1020 type in advanced mode.
                showPlot = (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020) && IsAdvancedModeEnabled;
            }
            else if (channelID.CompareTo("ColumnTempZone1") == 0)
            {
                // Zone plots appear only for the 1020 type in advanced mode, and zone n needs at
                // least n temperature zones; for example, with 4 zones, zones 1 to 4 show and 5
                // and 6 do not.
                showPlot = (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020) &&
                           IsAdvancedModeEnabled && NumTempZones >= 1;
            }
            else if (channelID.CompareTo("ColumnTempZone2") == 0)
            {
                showPlot = (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020) &&
                           IsAdvancedModeEnabled && NumTempZones >= 2;
            }
            else if (channelID.CompareTo("ColumnTempZone3") == 0)
            {
                showPlot = (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020) &&
                           IsAdvancedModeEnabled && NumTempZones >= 3;
            }
            else if (channelID.CompareTo("ColumnTempZone4") == 0)
            {
                showPlot = (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020) &&
                           IsAdvancedModeEnabled && NumTempZones >= 4;
            }
            else if (channelID.CompareTo("ColumnTempZone5") == 0)
            {
                showPlot = (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020) &&
                           IsAdvancedModeEnabled && NumTempZones >= 5;
            }
            else if (channelID.CompareTo("ColumnTempZone6") == 0)
            {
                showPlot = (ColumnManagerType == ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020) &&
                           IsAdvancedModeEnabled && NumTempZones >= 6;
            }
            else if (channelID.CompareTo("AmbientTemp") == 0)
            {
                //ambient temp is not allowed to be displayed per FB23133
                showPlot = false;
            }

            // Each call may parse the configuration and status XML several times, since every
            // property used above reads them again.
            return showPlot;
        }
    }
}
