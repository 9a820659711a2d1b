/*
 * Hands out one remote instrument object per named system and keeps them in a static table keyed
 * by system name. Each entry pairs the system's instrument XML with its RemoteInstr.
 * CreateRemoteSystem takes the system XML from the caller, an Ethernet scan, or a freshly scanned
 * InstrumentConfigurationManager. It reuses a stored entry when the instrument IDs match, and
 * otherwise evicts entries that share any ID before storing a new one. The ID lookups then find
 * the entry holding an instrument and reach its automation server or interface. Every method that
 * reads or changes the table takes the same static lock, so the lock covers all Broker instances.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

using ElveZa;
using ElveZa.Remote;
using ElveZa.Utilities;
using WDHCPServerSvcLib;
using INSTRUMENTIFCLib;
using Acquity.Fms;
using Acquity.Utility;

namespace ElveZa
{
    /// <summary>
    /// Implementation of the IRemote interface singleton object that can be run
    /// in the AcquityClient.exe domain - in the InletClient staff - or outside
    /// in the GUI domain - in the GUIClient staff.
    /// </summary>
    public class Broker : MarshalByRefObject, IBroker2
    {
        #region Fields

        /// <summary>
        /// Set only by the configuration-manager branch of CreateRemoteSystem, so
        /// ConfigurationManager returns null until that branch has run.
        /// </summary>
        private InstrumentConfigurationManager configManager = null;
        /// <summary>
        /// Maps hardware short names to registry subkey names; filled by GetEthernetInstrumentXml.
        /// </summary>
        private Dictionary<string, string> localizedNames = new Dictionary<string, string>(20);
        /// <summary>
        /// Static, so systems created through one Broker are visible to all. Keys are system names
        /// and values are RemoteObjectStruct.
        /// </summary>
        static private Hashtable remoteObjectTable = new Hashtable();
        static private object syncObject = new object();

        /// <summary>
        /// systemXml has a root with one child per instrument, each with an ID child element;
        /// DoSystemsMatch and the ID lookups depend on that shape.
        /// </summary>
        public struct RemoteObjectStruct
        {
            public string systemXml;
            public RemoteInstr remoteInstr;
        }

        #endregion Fields

        #region Constructor

        public Broker()
        {
        }

        #endregion

        #region IBroker Members

        public override object InitializeLifetimeService()
        {
            // A null lease makes this remoted object live as long as its application domain
            // instead of expiring after the default idle time.
            return null;
        }


        /// <summary>
        /// Treats two systems as the same when their roots have equally many children and every
        /// existing ID appears among the new IDs, in any order. Example: existing A,B against new
        /// B,A counts 2 of 2, so true; against A,C counts 1 of 2, so false. Both strings must be
        /// well-formed XML, and each child must have an ID, or this throws.
        /// </summary>
        private bool DoSystemsMatch(RemoteObjectStruct existingStruct, string systemConfigXml)
        {
            XmlDocument docExist = new XmlDocument();
            docExist.XmlResolver = null;
            docExist.LoadXml(existingStruct.systemXml);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(systemConfigXml);

            bool isSame = false;
            if (docExist.DocumentElement.ChildNodes.Count == doc.DocumentElement.ChildNodes.Count)
            {
                isSame = true;
                int count = 0;
                int numInst = docExist.DocumentElement.ChildNodes.Count;
                List<string> existIDs = new List<string>();
                List<string> newIDs = new List<string>();

                foreach (XmlNode existNode in docExist.DocumentElement.ChildNodes)
                    existIDs.Add(existNode["ID"].InnerText);

                foreach (XmlNode newNode in doc.DocumentElement.ChildNodes)
                    newIDs.Add(newNode["ID"].InnerText);

                foreach (string eID in existIDs)
                {
                    if (newIDs.Contains(eID))
                        count++;
                }
                if (count != numInst)
                    isSame = false;
            }

            return isSame;
        }


        /// <summary>
        /// Returns the RemoteInstr for a system, reusing or replacing the stored one, and publishes
        /// it through Globals.Remote; any exception is logged and yields null.
        /// </summary>
        public IRemote CreateRemoteSystem(string systemName, string systemConfigXml)
        {
            lock (syncObject)
            {
                // Set before any other work, so Globals.Broker is published even when creation
                // fails.
                Globals.Broker = (IBroker)this;

                RemoteInstr remoteInstr = null;
                Process[] inl = Process.GetProcessesByName("InletKernel");
                // When no usable name and XML were passed, a running process with this name
                // selects the scanning branch just as the name none does.
                bool inletRunning = (inl.Length != 0) ? true : false;

                bool createNew = true;

                TraceLog.Write(TraceLevel.Info,
                    "System = " + systemName + "xml = " + systemConfigXml,
                    "Broker.CreateRemoteSystem");

                try
                {
                    // Caller-supplied XML with a real system name is used as given; the parse only
                    // proves it is well-formed, and malformed XML ends in the catch.
                    if (systemConfigXml != null && systemConfigXml != "" &&
                        systemName.ToLower() != "none" && systemName != null && systemName != "")
                    {
                       // Unused, but probably useful for diagnostics / validation

                        TraceLog.Write(TraceLevel.Info,
                            "Connecting to System: " + systemName,
                            "Broker.CreateRemoteSystem");

                        XmlDocument confDoc = new XmlDocument();
                        confDoc.XmlResolver = null;
                        confDoc.LoadXml(systemConfigXml);
                    }
                    else if (systemName.ToLower() == "none" | inletRunning)
                    {
                        // Globals.DebugScanXml, when set, stands in for the hardware scan.
                        string xml = Globals.DebugScanXml;
                        if (xml == null)
                        {
                            IEthernetScan scanner = new EthernetScanClass();
                            xml = scanner.GetInstrumentList();
                            TraceLog.Write(TraceLevel.Info,
                                "MassLynx Mode: Instrument List =  " + xml,
                                "Broker.CreateRemoteSystem");
                        }

                        // Stays empty when the scan returns nothing or a root with no children.
                        systemConfigXml = "";
                        XmlDocument doc = new XmlDocument();
                        if (xml != null && xml != "")
                        {
                            doc.LoadXml(xml);
                            if (doc.DocumentElement.HasChildNodes)
                                systemConfigXml = doc.OuterXml;
                        }
                        
                        // Scanned systems are stored under DHCP unless the loop below finds a
                        // stored entry with the same instrument IDs.
                        systemName = "DHCP";

                        // First, get rid of any previously existing instruments.
                        if (remoteObjectTable.ContainsKey(systemName))
                            remoteObjectTable.Remove(systemName);

                        // Determine if the DHCP instruments are already instantiated by the
                        // configManager GUI object.
                        foreach (string key in remoteObjectTable.Keys)
                        {
                            // Taking the matching key makes the check below find that entry and
                            // reuse its RemoteInstr instead of building another one for the same
                            // IDs.
                            RemoteObjectStruct storedStruct = (RemoteObjectStruct)remoteObjectTable[key];

                            // Compare the systemXml string to the current systemConfigXml
                            if (DoSystemsMatch(storedStruct, systemConfigXml))
                            {
                                systemName = key;
                                break;
                            }
                        }
                    }
                    else
                    {
                        /* Shouldn't go here because GUIClient is complaining. */
                        systemName = "ConfigurationManager";
                        // Initialize must come before Scan and GetSystemXml, which read the
                        // configuration document it loads.
                        configManager = new InstrumentConfigurationManager();
                        configManager.Initialize();
                        configManager.Scan(false);
                        systemConfigXml = configManager.GetSystemXml();
                    }

                    if (remoteObjectTable.ContainsKey(systemName))
                    {
                        TraceLog.Write(TraceLevel.Info,
                            "Connect to existing System: " + systemName,
                            "Broker.CreateRemoteSystem");

                        RemoteObjectStruct storedStruct = (RemoteObjectStruct)remoteObjectTable[systemName];
                        remoteInstr = storedStruct.remoteInstr;

                        // A matching name is not enough: the stored XML must still list the same
                        // IDs, otherwise the entry is dropped and rebuilt below.
                        bool same = DoSystemsMatch(storedStruct, systemConfigXml);

                        if (same)
                        {
                            createNew = false;
                        }
                        else
                        {
                            // Need something unique as a string to hash over
                            // instead of xml which isn't unique.
                            remoteObjectTable.Remove(systemName);
                            TraceLog.Write(TraceLevel.Info,
                               "Recreate System: " + systemName,
                               "Broker.CreateRemoteSystem");
                        }
                    }
                    else
                        TraceLog.Write(TraceLevel.Info,
                            "Connect to new System: " + systemName,
                            "Broker.CreateRemoteSystem");

                    // Stays true when the data-system check throws, so the duplicate removal below
                    // still runs.
                    bool isXip = true;
                    try
                    {
                        isXip = DataSystemCheck.IsEmpower();
                    }
                    catch { }
                    
                    // Before a new system is stored, every stored system sharing at least one
                    // instrument ID with it is removed, so no ID stays in two entries.
                    if (createNew & isXip)
                    {
                        XmlDocument newDoc = new XmlDocument();
                        newDoc.XmlResolver = null;
                        newDoc.LoadXml(systemConfigXml);

                        // Keys are collected first because removing from the Hashtable while
                        // enumerating its Keys would throw.
                        ArrayList badList = new ArrayList();

                        // Do these systems have duplicated IDs?
                        foreach (string key in remoteObjectTable.Keys)
                        {
                            RemoteObjectStruct storedStruct = (RemoteObjectStruct)remoteObjectTable[key];

                            XmlDocument existDoc = new XmlDocument();
                            existDoc.XmlResolver = null;
                            existDoc.LoadXml(storedStruct.systemXml);

                            foreach (XmlNode newNode in newDoc.DocumentElement.ChildNodes)
                            {
                                bool foundID = false;
                                string id = newNode["ID"].InnerText;
                                foreach (XmlNode existNode in existDoc.DocumentElement.ChildNodes)
                                {
                                    if (id == existNode["ID"].InnerText)
                                    {
                                        badList.Add(key);
                                        foundID = true;
                                        break;
                                    }
                                }
                                if (foundID)
                                    break;
                            }
                        }
                        // RemoveRemoteSystem takes syncObject again, which is allowed because
                        // Monitor locks are re-entrant on the same thread. It also releases the
                        // system from SystemCollection.
                        foreach (string entry in badList)
                            RemoveRemoteSystem(entry);
                    }

                    if (createNew)
                    {
                        // Create a new one
                        remoteInstr = new RemoteInstr(systemName, systemConfigXml);
                        // Stored under systemName, overwriting any entry, together with the XML
                        // that later matches are checked against.
                        RemoteObjectStruct storedStruct;
                        storedStruct.remoteInstr = remoteInstr;
                        storedStruct.systemXml = systemConfigXml;
                        remoteObjectTable[systemName] = storedStruct;
                    }

                }
                catch (Exception ee)
                {
                    // A failure returns null and also clears Globals.Remote below.
                    TraceLog.WriteException(ee, "Error in Broker.CreateRemoteSystem");
                    systemConfigXml = null;
                    remoteInstr = null;
                }

                Globals.Remote = (IRemote)remoteInstr;

                return remoteInstr;
            }
        }


        public IConfigurationManager ConfigurationManager
        {
            get
            {
                return configManager;
            }
        }


        /// <summary>
        /// This is a native data system request, so return all hardware scan data.
        /// When the GUIClient is run in GUI mode scanning is done by the configurationManager.
        /// </summary>
        /// <returns></returns>
        public string GetEthernetInstrumentXml()
        {
            // Determine the full names, since the hardware gives short names are given
            if (localizedNames.Count == 0)
            {
                // Runs only while the cache is empty, so a registry that yields no short names is
                // read again on each call. Each Setup subkey with a ShortName value maps that
                // short name to the subkey name. Subkeys without one are logged and skipped, and a
                // failing subkey is logged without stopping the loop.
                using (RegistryKey setup = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments\\Setup"))
                {
                    string[] instNames = setup.GetSubKeyNames();
                    foreach (string instName in instNames)
                    {
                        try
                        {
                            using (RegistryKey instSetup = setup.OpenSubKey(instName))
                            {
                                string shortName = (string)instSetup.GetValue("ShortName");
                                if (shortName == null)
                                {
                                    string text = setup.ToString() + "\\" + instName + " does not have a ShortName value";
                                    TraceLog.Write(TraceLevel.Warning, text,
                                        "InstrumentConfigurationManager.Initialize");
                                    continue;
                                }
                                localizedNames[shortName] = instName;
                            }
                        }
                        catch (Exception ex)
                        {
                            TraceLog.WriteException(ex, "Broker.GetEthernetInstrumentXml subkey= " + instName);
                        }
                    }
                }
            }

            string uiXml = string.Empty;
            // Get the Instrument information. Use the existing method from C#
            XmlDocument doc = new XmlDocument();
            try
            {
                // Uses the full instrument list, whereas the scanning branch of CreateRemoteSystem
                // uses GetInstrumentList.
                string xml = Globals.DebugScanXml;
                if (xml == null)
                {
                    IEthernetScan scanner = new EthernetScanClass();
                    xml = scanner.GetFullInstrumentList();
                }

                doc.LoadXml(xml);

                XmlNodeList instList = doc.DocumentElement.ChildNodes;
                foreach (XmlNode instNode in instList)
                {
                    try
                    {
                        // Replaces Name with the registry name for its ShortName, e.g. ShortName
                        // X1 mapped to subkey 'X1 Detector' gives Name 'X1 Detector'. An unknown
                        // short name or a missing element throws here, and the node keeps its
                        // scanned Name.
                        instNode["Name"].InnerText = localizedNames[instNode["ShortName"].InnerText];
                    }
                    catch (Exception)
                    { /* The shortName may not be recognized */ }
                }
            }
            catch (System.Exception ee)
            {
                uiXml = string.Empty;
                TraceLog.WriteException(ee, "Error in Broker.EthernetInstrumentXml get");
            }
            // Returns whatever doc holds: the rewritten list, or an empty string when loading
            // failed before any content was read.
            uiXml = doc.OuterXml;
            return uiXml;
        }


        /// <summary>
        /// Drops the table entry and releases the system from SystemCollection; Hashtable.Remove
        /// ignores a name that is not present.
        /// </summary>
        public void RemoveRemoteSystem(string systemName)
        {
            lock (syncObject)
            {
                remoteObjectTable.Remove(systemName);
                SystemCollection.Instance.ReleaseSystem(systemName);
            }
        }


        /// <summary>
        /// Parses each stored system XML and returns the RemoteInstr of the first entry with an
        /// instrument of the given ID, or null. Hashtable order is unspecified, so which entry wins
        /// when two share an ID is not fixed.
        /// </summary>
        private RemoteInstr GetRemoteInstrById(string id)
        {
            lock(syncObject)
            {
                RemoteInstr remoteInstr = null;
                foreach (RemoteObjectStruct storedStruct in remoteObjectTable.Values)
                {
                    string systemXml = storedStruct.systemXml;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(systemXml);
                    XmlNodeList list = doc.DocumentElement.ChildNodes;
                    foreach (XmlNode node in list)
                    {
                        if (node["ID"].InnerText == id)
                        {
                            remoteInstr = storedStruct.remoteInstr;
                            break;
                        }
                    }
                    if (remoteInstr != null)
                        break;
                }
                return remoteInstr;
            }
        }


        /// <summary>
        /// Only an initialized RemoteInstr counts. Its system name is then looked up in
        /// SystemCollection, and null comes back when any step finds nothing.
        /// </summary>
        public IAutomationServer GetAutomationServerById(string id)
        {
            RemoteInstr remoteInstr = GetRemoteInstrById(id);
            if (remoteInstr != null && remoteInstr.Initialized)
            {
                string systemName = remoteInstr.SystemName;
                InstrumentCollection instCollection = SystemCollection.Instance.System(systemName);
                if (instCollection != null)
                    return instCollection.AutomationServer;
            }
            return null;
        }


        /// <summary>
        /// Compares each remote interface's Name, not an ID element, against id. Returns null when
        /// the system is not initialized or the matching interface is not an IRemoteAMT.
        /// </summary>
        public IRemoteAMT GetAutomationInstrumentById(string id)
        {
            IRemoteAMT inst = null;

            RemoteInstr remoteInstr = GetRemoteInstrById(id);
            if (remoteInstr != null && remoteInstr.Initialized)
            {
                IInstrumentBase[] insts = remoteInstr.RemoteInterfaces;
                if (insts.Length > 0)
                {
                    foreach (IInstrumentBase tryInst in insts)
                    {
                        if (tryInst.Name == id)
                        {
                            inst = tryInst as IRemoteAMT;
                            break;
                        }
                    }
                }
            }
            return inst;
        }

        #endregion


    }
}
