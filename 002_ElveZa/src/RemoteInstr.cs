/*
 * Exposes one named instrument system to remote callers. Each instrument call looks up the shared
 * InstrumentCollection by system name and usually holds its syncRoot while it walks Items.
 * Exclusive and interactive access are requested from every instrument in turn, and all of them
 * are released again if any one refuses. Status, configuration and diagnostic XML are built on
 * demand from the automation server, the instruments and the executing assembly. Files are handed
 * out in chunks through one stream that stays open between calls. A service profile is written to
 * a temp zip on its own thread and closed when a status poll finds it stopped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Reflection;
using ElveZa.Remote;
using INSTRUMENTIFCLib;
using WDHCPServerSvcLib;
using Microsoft.Win32;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using Xceed.Zip;

namespace ElveZa
{
    /// <summary>
    /// Expose the instrument system through .NET remoting
    /// </summary>
    public class RemoteInstr : MarshalByRefObject, IRemote, IRemoteSystem2, IRemoteSystem, IRemoteAutomation, IServerDiagnostics
    {
        /// <summary>
        /// Configuration XML passed in at construction; a root element whose child elements each
        /// carry an ID element, as read by BuildSystemXml, Has2996 and Get2996Address.
        /// </summary>
        private String systemXml = null;
        /// <summary>
        /// Set only by RequestExclusive (true when every instrument agreed) and cleared by
        /// ReleaseExclusive.
        /// </summary>
        private bool myExclusive = false;
        /// <summary>
        /// Becomes true only when RequestInteractive succeeds; ReleaseInteractive clears it whether
        /// or not exclusivity was held.
        /// </summary>
        private bool myInteractive = false;
        /// <summary>
        /// Only the two Windows-connection values or None are ever stored; see the
        /// ExclusiveOperation setter.
        /// </summary>
        private ExclusiveOperationState exclusiveOperation = ExclusiveOperationState.None;
        /// <summary>
        /// Key into SystemCollection; when null, every collection-based member returns null or does
        /// nothing.
        /// </summary>
        private String systemName = null;
        /// <summary>
        /// Becomes true the first time a remote interface or the status collator is fetched from a
        /// resolved collection, not in InitializeSystem.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Lazily created object of the type named in the components file; it stays null after a
        /// failed load, so the next GetInstrumentSystem call tries again.
        /// </summary>
        private Object instrumentSystem = null;
        /// <summary>
        /// ManagedThreads for diagnostic purposes
        /// </summary>
        private Hashtable threads = new Hashtable();
        /// <summary>
        /// Parallel to threads: one ManagedThreadInfo per thread name, kept in the order threads
        /// were registered.
        /// </summary>
        private ArrayList threadInfo = new ArrayList();

        /// <summary>
        /// Stream kept open across GetFile calls so a file can be read in successive chunks; it is
        /// disposed when a read returns no bytes.
        /// </summary>
        private FileStream fs = null;
        /// <summary>
        /// Running profile; GetServiceProfileStatus sets it back to null once it reports it has
        /// stopped.
        /// </summary>
        private ServiceProfile sp = null;
        private bool runningServiceProfile = false;
        private string serviceProfileFileName = string.Empty;
        /// <summary>
        /// Archive left open by BeginUpdate in RunServiceProfile until GetServiceProfileStatus
        /// calls EndUpdate.
        /// </summary>
        private ZipArchive zip = null;
        private Thread serviceProfileThread = null;

        /// <summary>
        /// Section switches for the next service profile; all three default to true and are
        /// overwritten by CreateServiceProfile.
        /// </summary>
        private bool acquityInfo = true;
        private bool computerInfo = true;
        private bool methodInfo = true;

        public RemoteInstr(String sysName, String systemConfigXml)
        {
            systemName = sysName;
            systemXml = systemConfigXml;
        }

        /// <summary>
        /// Returning null gives the remoting lease no expiry, so the marshalled object stays alive
        /// for as long as the host process runs.
        /// </summary>
        override public object InitializeLifetimeService()
        {
            return null;
        }


        #region IRemote Members

        public bool Initialized { get { return initialized; } }

        public string SystemName
        {
            get
            {
                return systemName;
            }
        }

        public IRemoteStatusCollator RemoteStatusCollator
        {
            get
            {
                // Same guard pattern as RemoteInterfaces and GetRemoteInterface: no name or no
                // registered collection gives null, and initialized is left unchanged.
                if (systemName == null) return null;

                InstrumentCollection instrumentCollection = SystemInstrumentList;
                if (instrumentCollection == null) return null;

                initialized = true;
                return instrumentCollection.RemoteStatusCollator;
            }
        }

        public IRemoteSystem RemoteSystem
        {
            get { return this; }
        }

        public IInstrumentBase[] RemoteInterfaces
        {
            get
            {
                if (systemName == null) return null;

                InstrumentCollection instrumentCollection = SystemInstrumentList;
                if (instrumentCollection == null) return null;

                initialized = true;
                return instrumentCollection.RemoteInterfaces;
            }
        }

        public IInstrumentBase GetRemoteInterface(String instrument)
        {
            if (systemName == null) return null;

            InstrumentCollection instrumentCollection = SystemInstrumentList;
            if (instrumentCollection == null) return null;

            initialized = true;
            return instrumentCollection.GetRemoteInterface(instrument);
        }

        /// <summary>
        /// Control-panel lookups go through the same collection as ordinary ones.
        /// </summary>
        public IInstrumentBase GetControlPanelRemoteInterface(String instrNameIn)
        {
            return GetRemoteInterface(instrNameIn);
        }

        /// <summary>
        /// Does nothing without a system name or a registered collection.
        /// </summary>
        public void InitializeSystem()
        {
            if (systemName == null) return;

            // The name is stored in settings before the collection initializes.
            AcquitySettings.SetSystemName(systemName);
            InstrumentCollection instrumentCollection = SystemInstrumentList;
            if (instrumentCollection != null)
            {
                // Roles are resolved only after the collection has loaded the instruments from the
                // XML, because resolving uses this object's view of them.
                instrumentCollection.Initialize(systemXml, this);
                Roles.ResolveRoles(this);
            }
        }

        /// <summary>
        /// Returns className with "AMT" appended when the version string's first two parts give at
        /// least 1.5, otherwise null. The second part counts as hundredths: "1.50.0" gives 1 +
        /// 50/100 = 1.5, so the AMT name is returned, while "1.5" gives 1.05 and returns null. A
        /// one-part version or a class name already containing "AMT" also gives null. Non-numeric
        /// parts make Convert.ToSingle throw.
        /// </summary>
        private String AMTClassName(String className, String versionString)
        {
            String AMTClassName = null;
            String[] versionNumbers = versionString.Split('.');
            if (versionNumbers.Length > 1)
            {
                float version = Convert.ToSingle(versionNumbers[0]) + Convert.ToSingle(versionNumbers[1]) / 100.0f;
                if (version >= 1.5)
                {
                    if (className.IndexOf("AMT") < 0) AMTClassName = className + "AMT";
                }
            }

            return AMTClassName;
        }

        private void InitializeInstrumentSystem()
        {
            try
            {
                // Nothing is reloaded once an instance exists.
                if (instrumentSystem == null)
                {

                    XmlDocument doc = new XmlDocument();
                    // A missing system XML is reported through the outer catch as an error message
                    // only.
                    if (systemXml == null) throw new Exception("No System Specified");
                    doc.LoadXml(systemXml);
                    XmlNode root = doc.DocumentElement;
                    XmlNodeList instrNodes = root.ChildNodes;
                    XmlDocument xmlAcquityComponents = new XmlDocument();
                    // The class to create is not taken from the system XML but from the components
                    // file, under /AcquityComponents/System/Server.
                    string sqDocDir = AcquitySettings.AcquityComponentsFile;
                    xmlAcquityComponents.Load(sqDocDir);

                    try
                    {
                        String moduleXmlPath = @"/AcquityComponents/System/Server/Module";
                        String classXmlPath = "/AcquityComponents/System/Server/Class";
                        String versionXmlPath = "/AcquityComponents/System/Server/Version";
                        String tokenXmlPath = "/AcquityComponents/System/Server/PublicKeyToken";
                        // A missing node makes SelectSingleNode return null, and reading InnerText
                        // then throws into the inner catch, so instrumentSystem stays null.
                        String modulePath = xmlAcquityComponents.SelectSingleNode(moduleXmlPath).InnerText;
                        String classPath = xmlAcquityComponents.SelectSingleNode(classXmlPath).InnerText;
                        String versionPath = xmlAcquityComponents.SelectSingleNode(versionXmlPath).InnerText;
                        String tokenPath = xmlAcquityComponents.SelectSingleNode(tokenXmlPath).InnerText;

                        // Check for an AMT class
                        String amtClassName = AMTClassName(classPath, versionPath);

                        // Load the module
                        Assembly module = null;
                        // This literal module name means the type lives in the running assembly;
                        // any other name is loaded as a strong-named assembly built from the
                        // module, version and token values.
                        if (modulePath == "AcquityServer")
                        {
                            module = Assembly.GetExecutingAssembly();
                        }
                        else
                        {
                            module = Assembly.Load(
                                modulePath +
                                ", Version=" + versionPath +
                                ", Culture=neutral, PublicKeyToken=" + tokenPath);
                        }

                        Type type = null;
                        // The AMT-suffixed type is tried first and the plain class name is used if
                        // the module has no such type.
                        if (amtClassName != null) type = module.GetType(amtClassName);
                        if (type == null) type = module.GetType(classPath);

                        Object[] parm = new Object[1];
                        parm[0] = this;
                        // Requires a public parameterless constructor; a null type or a failing
                        // constructor ends in the inner catch and is logged with its exception.
                        Object obj = Activator.CreateInstance(type);
                        instrumentSystem = obj;
                    }
                    catch (Exception ex)
                    {
                        TraceLog.WriteException(ex, "RemoteInstr.InitializeInstrumentSystem Error loading assembly ");
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.Write(TraceLevel.Error, ex.Message, "RemoteInstr.InitializeSystem");
            }
        }

        public Object GetInstrumentSystem()
        {
            // Creation is attempted on each call until an instance exists.
            if (instrumentSystem == null) InitializeInstrumentSystem();
            return instrumentSystem;
        }

        public bool IsInteractive
        {
            get { return myInteractive; }
        }

        public bool IsExclusive
        {
            get { return myExclusive; }
        }

        public bool RequestInteractive()
        {
            // Interactive mode is exclusive mode plus the interactive flag; a refused request
            // leaves myInteractive as it was.
            bool response = RequestExclusive();

            if (response) myInteractive = true;
            return response;
        }

        public void ReleaseInteractive()
        {
            // Exclusivity is released first, then the flag is cleared unconditionally.
            ReleaseExclusive();

            myInteractive = false;
        }

        /// <summary>
        /// Asks every instrument for exclusive use while holding the collection lock. The first
        /// instrument answering 0 stops the loop and ReleaseExclusive then frees any locks already
        /// granted. An instrument that throws is logged and skipped, so the remaining instruments
        /// are still asked.
        /// </summary>
        public bool RequestExclusive()
        {
            sbyte _Response = 1; // Yes

            try
            {
                InstrumentCollection instrumentCollection = SystemInstrumentList;
                lock (instrumentCollection.syncRoot)
                {
                    foreach (String name in instrumentCollection.Items.Keys)
                    {
                        try
                        {
                            IInstrumentBase item = (IInstrumentBase)instrumentCollection.Items[name];
                            // Starts at 1 so that an instrument leaving the out value untouched
                            // counts as agreeing.
                            sbyte _RespYesNo = 1;
                            item.RequestExclusive(out _RespYesNo);

                            if (_RespYesNo == 0)
                            {
                                TraceLog.Write(TraceLevel.Error, String.Format("RequestExclusive failed {0}", item.Name),
                                    "RemoteInstr.RequestExclusive");

                                // We got one No then release all the exclusive
                                // locks that may have already been aquired and break
                                // afterwards.
                                _Response = 0;
                            }
                            if (_Response == 0)
                            {
                                break;
                            }
                        }
                        catch (Exception ex1)
                        {
                            TraceLog.WriteException(ex1, "RemoteInstr.RequestExclusive Exception");
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                TraceLog.WriteException(ex2, "RemoteInstr.RequestExclusive Error");
            }

            // Rollback runs outside the lock; ReleaseExclusive takes it again and calls
            // ReleaseExclusive on every instrument, including those that never granted.
            if (_Response == 0)
                ReleaseExclusive();

            myExclusive = (_Response == 1);
            return (_Response == 1 ? true : false);
        }

        /// <summary>
        /// Calls ReleaseExclusive on every instrument regardless of whether it granted.
        /// Per-instrument failures are logged; failures reaching the collection are ignored.
        /// myExclusive ends false either way.
        /// </summary>
        public void ReleaseExclusive()
        {
            try
            {
                InstrumentCollection instrumentCollection = SystemInstrumentList;
                lock (instrumentCollection.syncRoot)
                {
                    foreach (String name in instrumentCollection.Items.Keys)
                    {
                        IInstrumentBase item = (IInstrumentBase)instrumentCollection.Items[name];
                        try
                        {
                            item.ReleaseExclusive();
                        }
                        catch (Exception ex1)
                        {
                            TraceLog.WriteException(ex1, String.Format("RemoteInstr.ReleaseExclusive exception {0}", item.Name));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            myExclusive = false;
        }

        public string PressureUnits
        {
            // Stored in Globals, so a change is seen by every system served by this process, not
            // just this one.
            get { return Globals.PressureUnits; }
            set { Globals.PressureUnits = value; }
        }

        /// <summary>
        /// Returns the first non-empty context in the collection's key enumeration order, or an
        /// empty string when there are no instruments or anything throws. A null context also ends
        /// the loop, because null is not equal to string.Empty.
        /// </summary>
        public string GetContext()
        {
            string response = string.Empty;
            try
            {
                InstrumentCollection instrumentCollection = SystemInstrumentList;
                lock (instrumentCollection.syncRoot)
                {
                    foreach (String name in instrumentCollection.Items.Keys)
                    {
                        IInstrumentBase item = (IInstrumentBase)instrumentCollection.Items[name];
                        response = item.GetContext();
                        if (response != string.Empty)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return response;
        }

        /// <summary>
        /// Matches a name against the collection keys. A name with '#' after its first character
        /// must match a key exactly. A bare name matches any key whose text before its first '#'
        /// equals it: "Pump" finds "Pump#2". Keys without such a '#' are never matched by a bare
        /// name. A null name or an unavailable collection gives false.
        /// </summary>
        public bool HasInstrument(string instrument)
        {
            try
            {
                InstrumentCollection instrumentCollection = SystemInstrumentList;
                lock (instrumentCollection.syncRoot)
                {
                    int pound = instrument.IndexOf("#");
                    if (pound > 0)
                        return instrumentCollection.Items.ContainsKey(instrument);

                    bool containsInstrument = false;
                    foreach (string key in instrumentCollection.Items.Keys)
                    {
                        int position = key.IndexOf("#");

                        if (position > 0)
                        {
                            // Drops everything from the first '#' onward, e.g. "Detector#1"
                            // becomes "Detector".
                            String processedKey = key.Remove(position, key.Length - position);
                            if (processedKey == instrument)
                            {
                                containsInstrument = true;
                                break;
                            }
                        }
                    }

                    return containsInstrument;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Reports whether the system has an instrument of this type. When the data-system check
        /// passes, the system XML is searched for a child whose ID starts with the type prefix.
        /// Otherwise two detector registry values are read.
        /// </summary>
        public bool Has2996
        {
            get
            {
                bool hasInstrument = false;
                if (DataSystemCheck.IsEmpower())
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(systemXml);
                    XmlNode root = doc.DocumentElement;
                    if (root.HasChildNodes)
                    {
                        for (int index = 0; index < root.ChildNodes.Count; index++)
                        {
                            // Every child element must have an ID element; this getter has no
                            // catch, so any exception here reaches the caller.
                            string id = root.ChildNodes[index]["ID"].InnerText;
                            if (id.StartsWith("ACQ-2996"))
                            {
                                hasInstrument = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    string keyName = @"Software\Velrevel\Inlets\InletKernel\Instruments";

                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName, false))
                    {
                        if (key != null)
                        {
                            string pdadetector = (string)key.GetValue("PDADETECTOR");
                            string pdadetector2 = (string)key.GetValue("PDADETECTOR2");

                            // The registry values are upper-cased so the match ignores case.
                            pdadetector = pdadetector.ToUpper();
                            pdadetector2 = pdadetector2.ToUpper();

                            string pda2996 = "ACQUITY2996";
                            // IndexOf must be greater than 0, so the token has to appear after the
                            // first character of the value; a value that begins with it gives 0
                            // and does not count.
                            if (pdadetector.IndexOf(pda2996) > 0 || pdadetector2.IndexOf(pda2996) > 0)
                            {
                                hasInstrument = true;
                            }
                        }
                    }
                }

                return hasInstrument;
            }
        }

        /// <summary>
        /// Follows the same two sources as Has2996, but returns the instrument's address, or an
        /// empty string when none is found.
        /// </summary>
        public string Get2996Address
        {
            get
            {
                string address = "";
                if (DataSystemCheck.IsEmpower())
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(systemXml);
                    XmlNode root = doc.DocumentElement;
                    if (root.HasChildNodes)
                    {
                        for (int index = 0; index < root.ChildNodes.Count; index++)
                        {
                            string id = root.ChildNodes[index]["ID"].InnerText;
                            if (id.StartsWith("ACQ-2996"))
                            {
                                // Takes the text after the first '@': an ID of the form "PREFIX@7"
                                // gives "7". With no '@', IndexOf gives -1, so Substring(0)
                                // returns the whole ID.
                                address = id.Substring(id.IndexOf("@") + 1);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    string keyName = @"Software\Velrevel\Inlets\InletKernel\Instruments";

                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName, false))
                    {
                        if (key != null)
                        {
                            string pdadetector = (string)key.GetValue("PDADETECTOR");
                            string pdadetector2 = (string)key.GetValue("PDADETECTOR2");

                            pdadetector = pdadetector.ToUpper();
                            pdadetector2 = pdadetector2.ToUpper();

                            string pda2996 = "ACQUITY2996";
                            if (pdadetector.IndexOf(pda2996) > 0 || pdadetector2.IndexOf(pda2996) > 0)
                            {
                                // The address comes from a second registry key, read only when the
                                // detector token matched.
                                keyName = @"SOFTWARE\Velrevel\Inlets\InletKernel\GPIBComms\ElveZa2996";

                                using (RegistryKey key2 = Registry.LocalMachine.OpenSubKey(keyName, false))
                                {
                                    if (key2 != null)
                                    {
                                        address = key2.GetValue("Address").ToString();
                                    }
                                }
                            }
                        }
                    }
                }

                return address;
            }
        }

        public String MachineName
        {
            get
            {
                return Environment.MachineName;
            }
        }

        /// <summary>
        /// Looked up afresh on each access, so every caller sees whatever collection is currently
        /// registered for the name; null when there is no name.
        /// </summary>
        public InstrumentCollection SystemInstrumentList
        {
            get
            {
                if (systemName == null)  return null;
               return SystemCollection.Instance.System(systemName);
            }
        }

        public string InstrumentList
        {
            get
            {
                // A debug XML string in Globals, when set, replaces the live network scan
                // entirely.
                string xml = Globals.DebugScanXml;
                if (xml == null)
                {
                    IEthernetScan scan = new EthernetScanClass();
                    xml = scan.GetFullInstrumentList();
                }
                return xml;
            }
        }

        public string SystemConfigXml
        {
            get
            {
                return BuildSystemXml();
            }
        }

        /// <summary>
        /// Returns the stored system XML with data from the live instruments added. The root gets
        /// the assembly version. Each Instrument element whose ID resolves gets identity, role and
        /// version attributes and a configuration child holding the instrument's own XML. Parsing
        /// the stored XML happens outside the try, so malformed XML throws to the caller.
        /// </summary>
        private string BuildSystemXml() {
            XElement root = XElement.Parse(systemXml);
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            
            try {
                root.Add(new XAttribute("laceInfrastructureVersion", version.ToString()));
                // Only direct children named Instrument are enriched; other elements pass through
                // unchanged.
                var instruments = root.Elements("Instrument");
                foreach (XElement item in instruments) {
                    try {
                        XElement id = item.Element("ID");
                        if (id != null) {
                            IInstrumentBase instrument = GetRemoteInterface(id.Value.ToString());
                            if (instrument != null)
                            {
                                {
                                    // Only instruments that also implement IInstrumentBase2 get
                                    // the extra role attributes.
                                    IInstrumentBase2 intrumentBase2 = instrument as IInstrumentBase2;
                                    // Attributes are added one at a time, so an exception part way
                                    // (a null value in XAttribute throws) leaves the attributes
                                    // already added on the element, and the loop moves on to the
                                    // next instrument.
                                    item.Add(new XAttribute("id", id.Value.ToString()));
                                    item.Add(new XAttribute("name", instrument.Name));
                                    item.Add(new XAttribute("role", instrument.Role));
                                    item.Add(new XAttribute("serialNumber", instrument.SerialNumber));
                                    item.Add(new XAttribute("type", instrument.InstrumentType));
                                    item.Add(new XAttribute("rank", instrument.Rank));
                                    item.Add(new XAttribute("softwareVersion", instrument.SoftwareVersion));
                                    if (intrumentBase2 != null) {
                                        item.Add(new XAttribute("roleCount", intrumentBase2.RoleCount));
                                        item.Add(new XAttribute("roleID", intrumentBase2.RoleID));
                                        item.Add(new XAttribute("roleRoot", intrumentBase2.RoleRoot));
                                        item.Add(new XAttribute("roleName", intrumentBase2.RoleName));
                                        item.Add(new XAttribute("roleIndex", intrumentBase2.RoleIndex));
                                    }
                                    // NUL characters are removed before parsing the configuration;
                                    // an empty result still adds an empty configuration element.
                                    string configurationXml = instrument.ConfigurationXml.Replace("\0", string.Empty).Trim();
                                    XElement child = new XElement("configuration");
                                    if (!string.IsNullOrEmpty(configurationXml))
                                    {
                                        child.Add(XElement.Parse(configurationXml));
                                    }
                                    item.Add(child);
                                }
                            }
                        }
                    }
                    catch (Exception exInstrument) {
                        // Swallow instrument get failure and continue.
                        TraceLog.Write(TraceLevel.Error, 
                            string.Format("An error occured, {0} getting instrument configuration for: {1}", exInstrument.Message, item.ToString()),
                            "ACQUITY Server");
                    }
                }
            }
            catch (Exception ex) {
                TraceLog.Write(TraceLevel.Error, ex.ToString(), "RemoteInstr");
            }
    
            // Returned even after an outer failure, so the caller may get XML in which only some
            // instruments were enriched.
            return root.ToString();
        }

        /// <summary>
        /// Returns the instruments with the given role, sorted by ascending Rank, using an
        /// insertion sort under the collection lock. Equal ranks keep their enumeration order,
        /// since an item moves ahead only of a strictly higher rank. Ranks met as 3, 1, 2 build
        /// [3], then [1,3], then [1,2,3]. No match gives an empty array.
        /// </summary>
        public IInstrumentBase[] SimilarModules(SystemRole role)
        {
            IInstrumentBase[] sortedInstruments = new IInstrumentBase[0];
            InstrumentCollection instrumentCollection = SystemInstrumentList;

            lock (instrumentCollection.syncRoot)
            {
                // Count out the role we are interested in
                int roleCount = 0;
                // First pass only counts matches so the result array can be sized exactly.
                foreach (String name in instrumentCollection.Items.Keys)
                {
                    IInstrumentBase item = (IInstrumentBase)instrumentCollection.Items[name];
                    if (item.Role == role) roleCount++;
                }

                // Get the matching instruments
                if (roleCount > 0)
                {
                    // Get the instruments sorted by rank
                    sortedInstruments = new IInstrumentBase[roleCount];

                    int countSeenSoFar = 0;
                    // Second pass fetches the same named collection from SystemCollection again;
                    // it relies on the held lock to keep the count from the first pass valid.
                    foreach (String name in SystemCollection.Instance.System(systemName).Items.Keys)
                    {

                        IInstrumentBase item = (IInstrumentBase)SystemCollection.Instance.System(systemName).Items[name];

                        if (item.Role == role)
                        {
                            if (countSeenSoFar == 0) sortedInstruments[0] = item;
                            else
                            {
                                bool inserted = true;
                                for (int i = 0; i < countSeenSoFar; i++)
                                {
                                    if (item.Rank < sortedInstruments[i].Rank)
                                    {
                                        // Shifts entries i..countSeenSoFar-1 one place right to
                                        // open slot i; the array has room because countSeenSoFar
                                        // is below roleCount.
                                        for (int j = countSeenSoFar; j > i; j--) sortedInstruments[j] = sortedInstruments[j - 1];
                                        sortedInstruments[i] = item;
                                        inserted = false;
                                        break;
                                    }
                                }
                                // No lower-ranked slot was found, so the item goes at the end of
                                // the filled part.
                                if (inserted) sortedInstruments[countSeenSoFar] = item;
                            }
                            countSeenSoFar++;
                        }
                    }
                }
            }
            return sortedInstruments;
        }

        /// <summary>
        /// Index 0 is the lowest-ranked autosampler. An index past the end gives null through the
        /// length check, and a negative index gives null through the catch. Pump and Detector
        /// follow the same pattern.
        /// </summary>
        public IInstrumentBase Autosampler(int index)
        {
            IInstrumentBase response = null;

            IInstrumentBase[] instruments = SimilarModules(SystemRole.Autosampler);
            if (instruments.Length > index)
            {
                try
                {
                    response = instruments[index];
                }
                catch
                {
                    response = null;
                }
            }

            return response;
        }

        /// <summary>
        /// Same lookup as Autosampler, for the Pump role.
        /// </summary>
        public IInstrumentBase Pump(int index)
        {
            IInstrumentBase response = null;

            IInstrumentBase[] instruments = SimilarModules(SystemRole.Pump);
            if (instruments.Length > index)
            {
                try
                {
                    response = instruments[index];
                }
                catch
                {
                    response = null;
                }
            }

            return response;
        }

        /// <summary>
        /// Same lookup as Autosampler, for the Detector role.
        /// </summary>
        public IInstrumentBase Detector(int index)
        {
            IInstrumentBase response = null;

            IInstrumentBase[] instruments = SimilarModules(SystemRole.Detector);
            if (instruments.Length > index)
            {
                try
                {
                    response = instruments[index];
                }
                catch
                {
                    response = null;
                }
            }

            return response;
        }

        public ExclusiveOperationState ExclusiveOperation
        {
            get
            {
                return exclusiveOperation;
            }

            set
            {
                // The two Windows-connection states are stored as given; any value other than
                // these and None is ignored.
                if (value == ExclusiveOperationState.ExclusiveWindowsConnection || value == ExclusiveOperationState.TransientWindowsConnection)
                    exclusiveOperation = value;
                else if (value == ExclusiveOperationState.None)
                {
                    // Clearing to None releases instrument exclusivity only when the previous
                    // state was the exclusive connection, so a transient connection ends without
                    // touching the locks.
                    if (exclusiveOperation == ExclusiveOperationState.ExclusiveWindowsConnection) ReleaseExclusive();
                    exclusiveOperation = ExclusiveOperationState.None;
                }
            }
        }

        /// <summary>
        /// Returns the instrument's IInstrument2 through IInstrumentInterfaces, or null when the
        /// name is unknown, the interface is missing or a call throws.
        /// </summary>
        private IInstrument2 GetIInstrument2(string instrument)
        {
            IInstrument2 device = null;
            try
            {
                IInstrumentBase instrumentBase = GetRemoteInterface(instrument);
                if (instrumentBase != null)
                {
                    IInstrumentInterfaces iInterface = instrumentBase as IInstrumentInterfaces;
                    if (iInterface != null)
                        device = iInterface.InstrumentInterface;
                }
            }
            catch (Exception) { }
            return device;
        }

        /// <summary>
        /// Builds on GetIInstrument2 and narrows the result to IInstrument3; it is null when the
        /// device does not implement it.
        /// </summary>
        private IInstrument3 GetIInstrument3(string instrument)
        {
            IInstrument3 device = null;
            try
            {
                IInstrument2 instrument2 = GetIInstrument2(instrument);
                if (instrument2 != null)
                    device = instrument2 as IInstrument3;
            }
            catch (Exception) { }
            return device;
        }

        /// <summary>
        /// Only the detail XML is returned; the status and method outputs are discarded, and null
        /// means no device or a failed call.
        /// </summary>
        public string GetStatusDetail(string instrument)
        {
            string detailXml = null;
            _InstrStatus status = _InstrStatus.LastStatus;
            sbyte method = 0;
            try
            {
                IInstrument2 device = GetIInstrument2(instrument);
                if (device != null)
                    device.GetStatusDetail(out status, out method, out detailXml);
            }
            catch (Exception) { }
            return detailXml;
        }

        /// <summary>
        /// True only when the device exposes IInstrument3 and SetProperty returned without
        /// throwing.
        /// </summary>
        public bool SetProperty(string instrument, string propertyXml)
        {
            bool response = false;
            try
            {
                IInstrument3 device = GetIInstrument3(instrument);
                if (device != null)
                {
                    device.SetProperty(propertyXml);
                    response = true;
                }
            }
            catch (Exception) { }
            return response;
        }

        public bool IsInstrumentExclusive(string instrument)
        {
            bool isExclusive = false;
            try
            {
                IInstrumentBase instrumentBase = GetRemoteInterface(instrument);
                // An unknown name gives a null interface, and the resulting exception is caught,
                // so the answer is false.
                isExclusive = instrumentBase.IsExclusive;
            }
            catch (Exception) { }
            return isExclusive;
        }

        public bool IsAnyInstrumentExclusive
        {
            get
            {
                bool exclusive = false;
                InstrumentCollection instrumentCollection = SystemInstrumentList;
                // The lock is held across each IsInstrumentExclusive call; those calls re-enter
                // the collection on the same thread, which Monitor permits.
                lock (instrumentCollection.syncRoot)
                {
                    foreach (String name in instrumentCollection.Items.Keys)
                    {
                        if (IsInstrumentExclusive(name))
                        {
                            exclusive = true;
                            break;
                        }
                    }
                }
                return exclusive;
            }
        }
        #endregion

        /// <summary>
        /// Registers a thread for diagnostics by its name. An earlier entry with the same name is
        /// dropped from both the hashtable and the info list, a fresh ManagedThreadInfo is appended
        /// and then restarted. A thread without a name makes the Hashtable indexer throw.
        /// </summary>
        public void KeepThread(Thread t)
        {
            if (threads[t.Name] != null)
            {
                threads.Remove(t.Name);
                foreach (ManagedThreadInfo threadInfo in this.threadInfo)
                {
                    if (threadInfo.Name == t.Name)
                    {
                        // Breaking right after Remove matters: continuing to enumerate an
                        // ArrayList after changing it throws.
                        this.threadInfo.Remove(threadInfo);
                        break;
                    }
                }
            }
            this.threadInfo.Add(new ManagedThreadInfo(t));
            threads[t.Name] = t;
            // The old entry was removed above, so the first match here is the info just added.
            foreach (ManagedThreadInfo threadInfo in this.threadInfo)
            {
                if (threadInfo.Name == t.Name)
                {
                    threadInfo.Restart();
                    break;
                }
            }
        }

        /// <summary>
        /// Refreshes each registered entry from its live Thread: Active and State are updated and
        /// entries whose thread has ended are stopped. A copy of the list is returned as an array.
        /// </summary>
        public ManagedThreadInfo[] Threads
        {
            get
            {
                foreach (ManagedThreadInfo threadInfo in threadInfo)
                {
                    Thread t = (Thread)threads[threadInfo.Name];
                    threadInfo.Active = t.IsAlive;
                    threadInfo.State = t.ThreadState;
                    if (!threadInfo.Active) threadInfo.Stop();
                }
                return (ManagedThreadInfo[])threadInfo.ToArray(typeof(ManagedThreadInfo));
            }
        }
        public IAutomationServer AutomationServer
        {
            get
            {
                // No null check: a missing collection makes this throw.
                InstrumentCollection ic = SystemInstrumentList;
                return ic.AutomationServer;
            }
        }

        /// <summary>
        /// Turns StatusXml into one localized line. Function Batch or Error maps to a fixed state.
        /// Function None picks, in order, waiting with an activity, waiting, processing, shutdown
        /// pending, shut down or idle. Running, Priming, Purging and Blending show a function text
        /// with the remaining time and an optional startup or shutdown prefix. Any other function
        /// uses the generic running text. Any exception yields an empty string.
        /// </summary>
        public string StatusMessage
        {
            get {
                string statusMessage = "";
                try {
                    XmlDocument status = new XmlDocument();
                    status.LoadXml(StatusXml);
                    XmlNode root = status.DocumentElement;
                    
                    AcquityResources.SetCulture();

                    string function = root["CurrentFunction"].InnerText;
                    string activity = root["CurrentActivity"].InnerText;
                    bool shutdownRunning = root["IsShutdownRunning"].InnerText == "true";
                    bool startupRunning = root["IsStartupRunning"].InnerText == "true";
                    uint shutdownPending = Convert.ToUInt32(root["ShutdownPending"].InnerText);
                    bool isShutdownCompleted = root["IsShutdownCompleted"].InnerText == "true";

                    // An activity of None becomes null; any other activity becomes its resource
                    // key, e.g. "Activity_WaitingFlowstate".
                    if (activity == AutomationActivity.None.ToString("g"))
                        activity = null;
                    else
                        activity = "Activity_" + activity;

                    if (function == AutomationFunction.Batch.ToString("g"))
                    {
                        statusMessage = Resources.GetString("State_Batch");
                    }
                    else if (function == AutomationFunction.None.ToString("g"))
                    {
                        if (activity != null)
                        {
                            string str;
                            string key = "Activity_" + AutomationActivity.WaitingFlowstate.ToString("g");
                            // Only the flow-state wait uses a format string, filled with the
                            // remaining time.
                            if (activity == key)
                            {
                                float timeRemaining = 0.0f;
                                if (root["TimeRemaining"] != null)
                                    timeRemaining = float.Parse(root["TimeRemaining"].InnerText, NumberFormatInfo.InvariantInfo);
                                str = string.Format(Resources.GetString(key), timeRemaining);
                            }
                            else str = Resources.GetString(activity);

                            // The waiting text is followed by the activity in parentheses.
                            statusMessage = Resources.GetString("State_Waiting") + string.Format(" ({0})", str);
                        }
                        else if (root["Waiting"].InnerText == "true") statusMessage = Resources.GetString("State_Waiting");
                        else if (root["Active"].InnerText == "true") statusMessage = Resources.GetString("State_Processing");
                        else if (shutdownPending != 0) statusMessage = string.Format(Resources.GetString("State_ShutdownPending"), shutdownPending);
                        else if (isShutdownCompleted) statusMessage = Resources.GetString("State_Shutdown");
                        else statusMessage = Resources.GetString("State_Idle");
                    }
                    else if (function == AutomationFunction.Error.ToString("g"))
                    {
                        statusMessage = Resources.GetString("State_Error");
                    }
                    else if (function == AutomationFunction.Running.ToString("g") ||
                            function == AutomationFunction.Priming.ToString("g") ||
                            function == AutomationFunction.Purging.ToString("g") ||
                            function == AutomationFunction.Blending.ToString("g"))
                    {
                        float timeRemaining = 0.0f;
                        if (root["TimeRemaining"] != null)
                            timeRemaining = float.Parse(root["TimeRemaining"].InnerText, NumberFormatInfo.InvariantInfo);

                        // The startup prefix wins over the shutdown prefix when both flags are
                        // true.
                        if (startupRunning)
                            statusMessage = Resources.GetString("Startup_Running");
                        else if (shutdownRunning)
                            statusMessage = Resources.GetString("Shutdown_Running");

                        if (string.IsNullOrEmpty(activity))
                            statusMessage += string.Format(Resources.GetString("Function_" + function), timeRemaining.ToString("F2", AcquityResources.NumericFormat));
                        else
                            statusMessage = statusMessage + string.Format(Resources.GetString("Function_" + function), timeRemaining.ToString("F2", AcquityResources.NumericFormat)) +
                                string.Format(" ({0})", Resources.GetString(activity));
                    }
                    else
                    {
                        // Functions outside the listed ones fill the generic running text with
                        // their own Function_ resource.
                        statusMessage = string.Format(Resources.GetString("State_Running"), Resources.GetString("Function_" + function));
                    }
                }
                catch (Exception)
                {
                    statusMessage = string.Empty;
                }

                return statusMessage;
            }
        }

        /// <summary>
        /// Builds an AutomationStatus fragment. It holds the automation server's state and a
        /// Modules list with, for each remote interface, selected elements from its status XML.
        /// Automation-capable modules also contribute their time remaining and raw automation XML.
        /// AutomationServer is re-resolved for each property read. The casts to IAutomationServer2
        /// throw if the server lacks it, and StatusMessage turns that into an empty message.
        /// </summary>
        public string StatusXml
        {
            get
            {
                StringBuilder b = new StringBuilder();
                XmlWriterSettings s = new XmlWriterSettings();
                s.ConformanceLevel = ConformanceLevel.Fragment;
                s.OmitXmlDeclaration = true;
                s.Indent = true;
                XmlWriter w = XmlWriter.Create(b, s);
                w.WriteStartElement("AutomationStatus");
                w.WriteElementString("Active", AutomationServer.IsActive ? "true" : "false");
                w.WriteElementString("Waiting", AutomationServer.IsWaiting ? "true" : "false");
                w.WriteElementString("LastMethod", AutomationServer.LastSettingsApplied);
                w.WriteElementString("NextMethod", AutomationServer.PendingSettings);
                w.WriteElementString("CurrentFunction", AutomationServer.CurrentFunction.ToString("g"));
                w.WriteElementString("CurrentActivity", ((IAutomationServer2)AutomationServer).CurrentActivity.ToString("g"));                
                // Numeric values use invariant "F2" text so StatusMessage can parse them back
                // independent of the server culture.
                w.WriteElementString("TimeRemaining", AutomationServer.TimeRemainingInFunction.ToString("F2", NumberFormatInfo.InvariantInfo));
                w.WriteElementString("Error", AutomationServer.ErrorMessage);
                w.WriteElementString("StartupTime", AutomationServer.StartupTimeMins.ToString("F2", NumberFormatInfo.InvariantInfo));
                w.WriteElementString("ShutdownTime", AutomationServer.ShutdownTimeMins.ToString("F2", NumberFormatInfo.InvariantInfo));
                w.WriteElementString("IsStartupRunning", AutomationServer.IsStartupRunning ? "true" : "false");
                w.WriteElementString("IsShutdownRunning", AutomationServer.IsShutdownRunning ? "true" : "false");
                w.WriteElementString("ShutdownPending", ((IAutomationServer2)AutomationServer).StartupShutdownPendingSecs.ToString());
                w.WriteElementString("IsShutdownCompleted", ((IAutomationServer2)AutomationServer).IsShutdownCompleted ? "true" : "false");

                w.WriteStartElement("Modules");

                // The id attribute carries the module's Name.
                foreach (IInstrumentBase module in RemoteInterfaces) {
                    w.WriteStartElement("Module");
                    w.WriteAttributeString("id", module.Name);

                    // Get the latest module status xml, then get 2 elements, State and LedAlarm and write them out.
                    // Nested State and LedAlarm elements within somewhat undermine the basic design of this xml where
                    // we are generally overwriting xml that has the same element name. Anyway, we are writing them nested
                    // for now until ACQUITY code is modernized to use these element names more appropriately.
                    string moduleStatus = module.StatusXml;
                    // Only State, LedAlarm and LedState are copied, each as raw outer XML, and
                    // only when present in the module's status document.
                    if (!string.IsNullOrEmpty (moduleStatus)) {
                        XmlDocument modxml = new XmlDocument();
                        modxml.LoadXml(moduleStatus);
                        XmlNode id = modxml.DocumentElement["State"];
                        if (id != null) w.WriteRaw(id.OuterXml);

                        XmlNode nd = modxml.DocumentElement["LedAlarm"];
                        if (nd != null) w.WriteRaw(nd.OuterXml);

                        XmlNode ns = modxml.DocumentElement["LedState"];
                        if (ns != null) w.WriteRaw(ns.OuterXml);                        
                    }

                    // If it is an automation module, get more info from the AutomationStatusXml
                    if (module is IAutomationBase) {
                        IAutomationBase autoModule = (IAutomationBase)module;
                        // Write out the time remaining
                        w.WriteElementString("SecondsRemaining", autoModule.SecondsRemaining.ToString());

                        // Write out any other status data from AutomationStatusXml, this is xml 
                        // following whatever the per module schema is.
                        string xml = autoModule.AutomationStatusXml;
                        // Written raw, so the module's text is not checked or escaped by the
                        // writer.
                        w.WriteRaw(xml);
                    }
                    w.WriteEndElement();
                }
                // These close Modules and then AutomationStatus.
                w.WriteEndElement();
                w.WriteEndElement();
                w.Flush();
                w.Close();
                return b.ToString();
            }
        }

        /// <summary>
        /// The product version comes from the file version resource of the executing assembly's
        /// file, not from its assembly version.
        /// </summary>
        public string ServerVersion
        {
            get
            {
                Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(thisExe.Location);
                return info.ProductVersion;
            }
        }

        /// <summary>
        /// Major and minor come from the assembly version, while the Version element holds the file
        /// product version, so the two can differ.
        /// </summary>
        public string ServerDiagnostics
        {
            get
            {
                Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                AssemblyName thisName = thisExe.GetName();
                Version exeVersion = thisName.Version;
                StringBuilder b = new StringBuilder();

                XmlWriterSettings s = new XmlWriterSettings();
                s.ConformanceLevel = ConformanceLevel.Fragment;
                s.OmitXmlDeclaration = true;
                s.Indent = true;
                XmlWriter w = XmlWriter.Create(b, s);
                w.WriteStartElement("ServerDiagnostics");
                w.WriteAttributeString("MajorVersion", exeVersion.Major.ToString());
                w.WriteAttributeString("MinorVersion", exeVersion.Minor.ToString());
                w.WriteElementString("Version", ServerVersion);
                w.WriteElementString("Machine", MachineName);
                w.WriteEndElement();
                w.Flush();
                w.Close();
                return b.ToString();

            }
        }

        public string MachineConfigRedirection
        {
            get
            {
                // The three diagnostic properties below all pass the current product version to
                // DiagnosticInfo.
                return DiagnosticInfo.MachineConfigRedirection(ServerVersion);
            }
        }

        public string AcquityComponents
        {
            get
            {
                return DiagnosticInfo.AcquityComponents(ServerVersion);
            }
        }

        public string GACAssemblies
        {
            get
            {
                return DiagnosticInfo.GACAssemblies(ServerVersion);
            } 
        }

        /// <summary>
        /// Reads one chunk of a file. On return, byteCount holds the bytes actually read and offset
        /// the next position. A 10000-byte file read with offset 0 and byteCount 4096 returns 4096,
        /// 4096 and then 1808 bytes, with offset ending at 10000. The next call reads 0 bytes and
        /// closes the stream. The returned array always has the requested length, so callers must
        /// use the updated byteCount.
        /// </summary>
        public byte[] GetFile(string environmentVar, string file, ref int offset, ref int byteCount)
        {
            bool reset = false;
            string fileName;
            // Only a value both starting and ending with '%' is treated as a variable to expand
            // into a folder; otherwise file is used as the whole path.
            if (!string.IsNullOrEmpty(environmentVar) &&
                environmentVar[0] == '%' &&
                environmentVar[environmentVar.Length - 1] == '%')
            {
                fileName = Environment.ExpandEnvironmentVariables(environmentVar);
                if (!fileName.EndsWith(@"\"))
                    fileName += @"\";
                fileName += file;
            }
            else
                fileName = file;
            // Only the files of the server's temp folder (where it writes its service profile) are handed out.
            fileName = Path.GetFullPath(fileName);
            // Comparison is case-insensitive on fully resolved paths, so relative segments cannot
            // step out of the temp folder.
            if (!fileName.StartsWith(Path.GetFullPath(Path.GetTempPath()), StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException(fileName);

            // A request for a different file replaces the kept stream; a request for the same file
            // reuses it, and the seek makes every call start at the given offset.
            if (fs != null && fs.Name.CompareTo(fileName) != 0)
                reset = true;

            if (fs == null | reset)
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);

            fs.Seek(offset, SeekOrigin.Begin);
            byte[] data = new byte[byteCount];

            byteCount = fs.Read(data, 0, byteCount);
            offset = (int)fs.Position;

            if (byteCount == 0)
            {
                fs.Dispose();
                fs = null;
            }

            return data;
        }

        public string AntivirusXml
        {
            get
            {
                // The antivirus report is collected for this machine's name.
                return DiagnosticInfo.AntivirusXml(MachineName);
            }
        }

        /// <summary>
        /// Returns at once; the profile is built on a new thread, and callers poll
        /// GetServiceProfileStatus for progress and completion.
        /// </summary>
        public void CreateServiceProfile(bool acquity, bool computer, bool method)
        {
            acquityInfo = acquity;
            computerInfo = computer;
            methodInfo = method;

            runningServiceProfile = true;
            serviceProfileThread = new Thread(RunServiceProfile);
            serviceProfileThread.Start();
        }

        private void RunServiceProfile()
        {
            // Need to generate the zip file outside of the ACQUITY folders
            string zipfile = System.IO.Path.GetTempPath() + @"\ServerServiceProfile.zip";
            // Any zip left by an earlier run is removed before a new archive is created at the
            // same path.
            System.IO.File.Delete(zipfile);

            Xceed.Zip.Licenser.LicenseKey = "XCEED-ZIP-LICENSE-KEY";
            zip = new Xceed.Zip.ZipArchive(new Xceed.FileSystem.DiskFile(zipfile));
            // The archive stays in update mode while the profile writes into it; EndUpdate is
            // called later from GetServiceProfileStatus.
            zip.BeginUpdate();

            sp = new ServiceProfile(zip);
            // Each event's message replaces the last one, which status polls return.
            sp.ServiceProfileEvent += new ServiceProfileEventHandler(sp_ServiceProfileEvent);

            // The three section switches come from CreateServiceProfile.
            sp.Start(acquityInfo, computerInfo, methodInfo, null);
        }

        void sp_ServiceProfileEvent(object sender, ServiceProfileEventArgs e)
        {
            // Keeps only the most recent message.
            serviceProfileFileName = e.Message;
        }

        /// <summary>
        /// Returns the latest profile message and reports through isRunning whether the profile is
        /// still working. isRunning is set to true before the check, so it stays true whenever no
        /// profile object exists. The first poll that sees the profile stopped commits the zip with
        /// EndUpdate and drops both references.
        /// </summary>
        public string GetServiceProfileStatus(ref bool isRunning)
        {
            try
            {
                isRunning = true;
                // For local testing, it cannot call a Service Profile method while the Service Profile is
                // being created as the GUI is blocked.
                if (sp != null)
                {
                    isRunning = sp.IsRunning;
                    if (!isRunning)
                    {
                        sp = null;
                        zip.EndUpdate();
                        zip = null;
                    }
                }
            }
            catch (Exception)
            {
            }

            return serviceProfileFileName;
        }
    }
}
