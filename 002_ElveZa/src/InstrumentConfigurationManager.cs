/*
 * Maintains an XML file of instrument types, one element per type with SerialNumber, Use and
 * ReadOnly attributes, and reconciles it with the instruments an Ethernet scan reports. Initialize
 * creates the file if absent, loads it, and adds an unused element for each installed type the
 * registry lists, recording its localized name. It must run first, because the other members read
 * the loaded document. Scan passes the live list to UpdateConfigurationXml, which marks found
 * types as used, stores their serials, classifies the result in the correlation field and saves
 * the file. GetSystemXml and the XML properties then render the stored configuration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Data;
using Microsoft.Win32;
using WDHCPServerSvcLib;
using INSTRUMENTIFCLib;

using ElveZa.Remote;

namespace ElveZa
{
    class InstrumentConfigurationManager : MarshalByRefObject, IConfigurationManager
    {
        /// <summary>
        /// Initialize creates this file with an empty InstrumentConfiguration root when it is
        /// missing.
        /// </summary>
        public static string InstrumentConfigSettingsPath
        {
            get { return AcquitySettings.SettingsDirectory + "\\AcquityInstrumentConfig.Xml"; }
        }

        /// <summary>
        /// In-memory copy of that file. AddInstrument and RemoveInstrument change only this copy,
        /// while SetInstrumentAttribute and UpdateConfigurationXml also save it to disk.
        /// </summary>
        private XmlDocument doc = null;
        private string configXml = string.Empty;
        private bool isInitialized = false;
        /// <summary>
        /// Capacity of the Module array in UpdateConfigurationXml; Initialize replaces the 30 with
        /// the number of types in the components file.
        /// </summary>
        private int instrumentConfigCount = 30;

        enum Correlation
        {
            Unknown = 0,
            Reconnect,
            Reassign,
            Reconfigure,
            Initialize,
        }

        /// <summary>
        /// Reset to Unknown at the start of each UpdateConfigurationXml and set from its outcome;
        /// IsValidConfig is false only for Reconfigure.
        /// </summary>
        Correlation correlation = Correlation.Unknown;

        /// <summary>
        /// Working slot for one type during reconciliation: isInstalled means it came from the
        /// file, isLive that the scan saw it, and isUsed that it is, or has just become, in use.
        /// </summary>
        private class Module
        {
            public string instType;
            public string serialNumber;
            public bool isInstalled;
            public bool isLive;
            public bool isUsed;

            public Module()
            {
                isLive = false;
                isInstalled = false;
                isUsed = false;
            }
        }

        public InstrumentConfigurationManager()
        {
            configXml = InstrumentConfigSettingsPath;
            doc = new XmlDocument();

            // Filled by Initialize and keyed by the element names in the components file.
            localizedNames = new Dictionary<string, string>();
        }

        public bool IsValidConfig
        {
            get { return correlation != Correlation.Reconfigure; }
        }

        /// <summary>
        /// Runs once, until Scan(true) clears isInitialized.
        /// </summary>
        public void Initialize()
        {
            if (!isInitialized)
            {
                if (!File.Exists(configXml))
                {
                    XmlTextWriter writer = new XmlTextWriter(configXml, null);
                    writer.WriteStartDocument();
                    writer.WriteStartElement("InstrumentConfiguration");
                    writer.WriteAttributeString("Standalone", "Yes");
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                    writer.Close();
                }

                doc.Load(configXml);

                /*  Make an initial configuration of all the ACQUITY instruments */
                string installedConfigXml = AcquitySettings.AcquityComponentsFile;
                XmlDocument viewDoc = new XmlDocument();
                viewDoc.Load(installedConfigXml);
                // Each child of the first InstrumentConfig element is one instrument type, named
                // by its element name.
                XmlNode configParent = viewDoc.SelectSingleNode("//InstrumentConfig");

                XmlNodeList configNodes = configParent.ChildNodes;
                instrumentConfigCount = configNodes.Count;
                foreach (XmlNode configNode in configNodes)
                {
                    string instName = configNode.Name;
                    string regName = "";
                    // Looks for the InstrumentNames subkey whose default value equals the type
                    // name; that subkey's name becomes the registry name.
                    using (RegistryKey itemsKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments\\InstrumentNames"))
                    {
                        string[] names = itemsKey.GetSubKeyNames();
                        foreach (string name in names)
                        {
                            RegistryKey key = itemsKey.OpenSubKey(name);
                            if (key != null)
                            {
                                string val = (string)key.GetValue(null);
                                if (val == instName)
                                {
                                    regName = name;
                                    break;
                                }
                            }
                        }
                    }

                    if (regName.Length > 0)
                    {
                        // A non-empty LocaleName under the Setup subkey of the same name replaces
                        // it as the display name.
                        using (RegistryKey itemsKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments\\Setup"))
                        {
                            if (itemsKey != null)
                            {
                                string[] names = itemsKey.GetSubKeyNames();
                                foreach (string name in names)
                                {
                                    if (name == regName)
                                    {
                                        RegistryKey key = itemsKey.OpenSubKey(name);
                                        string localeName = (string)key.GetValue("LocaleName");
                                        if (!string.IsNullOrEmpty(localeName))
                                            regName = localeName;
                                        break;
                                    }
                                }
                            }
                        }

                        // Types the registry does not list are skipped entirely. Listed types get
                        // an element with an empty serial and Use False unless one already exists,
                        // and nothing is saved here.
                        localizedNames[instName] = regName;
                        AddInstrument(instName, string.Empty, false);
                    }
                }
                isInitialized = true;
            }
        }

        private string GetInstrumentList()
        {
            string xml = null;
            xml = Globals.DebugScanXml;
            if (xml == null)
            {
                IEthernetScan scanner = new EthernetScanClass();
                xml = scanner.GetInstrumentList();
            }
            return xml;
        }

        /// <summary>
        /// reInitialize deletes the file, so Initialize recreates it with every registry-listed
        /// type unused, and any stored serial numbers are lost.
        /// </summary>
        public void Scan( bool reInitialize)
        {
            if (reInitialize)
            {
                File.Delete(configXml);
                isInitialized = false;
                Initialize();
            }

            string systemXml = GetInstrumentList();
            UpdateConfigurationXml(systemXml);
        }

        /// <summary>
        /// Lists only elements whose Use attribute is true in any letter case. Each ID is the
        /// element name, '#', then the serial, so element X1 with SerialNumber 42 becomes X1#42.
        /// </summary>
        public string GetSystemXml()
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", null, null));
            XmlNode root = document.AppendChild(document.CreateElement("TalrelorInstruments"));
            XmlNodeList confList = doc.DocumentElement.ChildNodes;
            foreach (XmlNode confInstNode in confList)
            {
                string instUse = confInstNode.Attributes["Use"].InnerText;
                if (instUse.ToLower() == "true")
                {
                    // Create the Instrument element without closing it:
                    // <Instrument>
                    //  <ID>SIM_0002#000123456789</ID>
                    // </Instrument>

                    XmlElement inst = document.CreateElement("Instrument");
                    document.DocumentElement.AppendChild(inst);

                    XmlElement id = document.CreateElement("ID");
                    id.InnerText = confInstNode.Name + "#" + confInstNode.Attributes["SerialNumber"].InnerText;
                    inst.AppendChild(id);
                }
            }
            return document.OuterXml;
        }

        /// <summary>
        /// num counts slots filled from the file plus new types seen in the scan, numUsed counts
        /// slots in use, and numObserved counts every child of the scan root, comments included.
        /// </summary>
        private void UpdateConfigurationXml(string systemXml)
        {
            correlation = Correlation.Unknown;
            // Entries beyond this capacity are ignored, whether they come from the file or from
            // the scan.
            Module[] arrModule = new Module[instrumentConfigCount];
            for (int i = 0; i < arrModule.Length; i++) arrModule[i] = new Module();

            XmlDocument systemDoc = new XmlDocument();
            systemDoc.LoadXml(systemXml);

            int num = 0;
            XmlNode installed = doc.SelectSingleNode("InstrumentConfiguration");
            int numInstalled = installed.ChildNodes.Count;
            int numUsed = 0;
            foreach (XmlNode node in installed.ChildNodes)
            {
                arrModule[num].instType = node.Name;
                arrModule[num].serialNumber = node.Attributes["SerialNumber"].InnerText;
                arrModule[num].isInstalled = true;
                // Matches True exactly, the form bool.ToString writes in AddInstrument.
                arrModule[num].isUsed = (node.Attributes["Use"].InnerText == "True");
                if (arrModule[num].isUsed)
                    numUsed++;
                if (++num >= arrModule.Length)
                    break;
            }

            int numObserved = systemDoc.DocumentElement.ChildNodes.Count;
            foreach (XmlNode node in systemDoc.DocumentElement.ChildNodes)
            {
                //<Instrument><ID>SIM_0002#00123456789</ID></Instrument>
                if (node is XmlComment)
                    continue;
                // An ID like X1#42 yields type X1 and serial 42. An ID with no '#', with more than
                // one, or with an empty type is ignored.
                string[] modSer = node["ID"].InnerText.Split(new char[] { '#' });
                if (modSer.Length == 2 && !string.IsNullOrEmpty(modSer[0]))
                {
                    string instType = modSer[0];
                    string newSerial = modSer[1];
                    // Searches every slot filled so far, including types appended by earlier
                    // scanned IDs.
                    int numArr = num;
                    bool foundInstType = false;
                    int x = 0;
                    for (; x < numArr; x++)
                    {
                        if (arrModule[x].instType == instType)
                        {
                            if (!arrModule[x].isUsed)
                                numUsed++;
                            arrModule[x].isUsed = true;
                            arrModule[x].isLive = true;
                            // A known type reporting a serial other than the stored non-empty one
                            // marks the result Reassign; an empty stored serial is simply filled
                            // in.
                            if (!string.IsNullOrEmpty(arrModule[x].serialNumber) && arrModule[x].serialNumber != newSerial)
                                correlation = Correlation.Reassign;
                            arrModule[x].serialNumber = newSerial;
                            foundInstType = true;
                            break;
                        }
                    }
                    if (foundInstType && arrModule[x].isUsed)
                    {
                        // Each call writes one attribute and saves the file.
                        SetInstrumentAttribute(arrModule[x].instType, InstrumentAttribute.SerialNumber,
                            arrModule[x].serialNumber);
                        SetInstrumentAttribute(arrModule[x].instType, InstrumentAttribute.Use, "True");
                    }
                    else if (!foundInstType && num < arrModule.Length)
                    {
                        // Types absent from the file are tracked in the array only; no element is
                        // added to the document.
                        arrModule[num].instType = instType;
                        arrModule[num].serialNumber = newSerial;
                        arrModule[num].isLive = true;
                        // x equals num here because the search ran to its end, so this marks the
                        // slot just filled.
                        arrModule[x].isUsed = true;
                        numUsed++;
                        if (++num >= arrModule.Length)
                            break;
                    }
                }
            }

            // Nothing observed and nothing in use is the only Reconfigure case, and the file is
            // not saved on this path.
            if (numObserved == 0 && numUsed == 0)
            {
                correlation = Correlation.Reconfigure;
            }
            else
            {
                // A correlation counts as found only when no slot type repeats, neither flag is
                // true, and the observed and used counts are equal.
                bool noNewInstruments = numObserved > 0 && numObserved == num;
                bool noLostInstruments = numUsed > 0 && numUsed == num;
                bool duplicateTypes = false;
                for (int x = 0; x < num; x++)
                {
                    for (int y = x + 1; y < num; y++)
                    {
                        if (arrModule[x].instType == arrModule[y].instType)
                        {
                            duplicateTypes = true;
                            break;
                        }
                    }
                    if (duplicateTypes)
                        break;
                }
                // Example: the file has X1 used with serial 1 and Y2 unused, and the scan reports
                // X1#2. Then num is 2, numUsed 1 and numObserved 1, so the correlation is found
                // and stays Reassign from the serial change. If the scan instead reported X1#1 and
                // Y2#5, numObserved would equal num, nothing would be found, and the result would
                // stay Unknown.
                bool correlationFound = true;
                if (!duplicateTypes && !noNewInstruments && !noLostInstruments && numObserved == numUsed)
                {
                    // Are we merely dealing with grossly mismatched serial numbers?
                    // Fix the use flags so that they line up again.  For example,
                    // if KNR was unplugged, replugged, and restarted.  Because ACQUITY
                    // does not know which instrument is hooked up to which Test Stand or
                    // Data System, the GUI, Empower and LDAP can get very confused.
                    for (int x = 0; x < num; x++)
                    {
                        if (arrModule[x].isLive && !arrModule[x].isUsed)
                        {
                            bool corrected = false;
                            for (int y = x + 1; y < num; y++)
                            {
                                if (arrModule[x].instType == arrModule[y].instType)
                                {
                                    corrected = true;
                                    arrModule[x].isUsed = true;
                                    arrModule[y].isUsed = false;
                                    break;
                                }
                            }
                            if (!corrected)
                            {
                                correlationFound = false;
                                break;
                            }
                        }
                    }
                }
                else
                    correlationFound = false;
                // A found correlation with no serial change becomes Reconnect; Reassign is kept as
                // it is.
                if (correlationFound)
                {
                    // Serial numbers are different, but hookup is the same, so
                    // we need to update the configuration with the current serial
                    if (correlation != Correlation.Reassign)
                        correlation = Correlation.Reconnect;
                }
                doc.Save(configXml);
            }

        }

        /// <summary>
        /// The element is named after the type, so the type must be a valid XML name. An existing
        /// element is left unchanged and false is returned.
        /// </summary>
        private bool AddInstrument(string instrument, string serialNumber, bool use)
        {
            bool added = false;
            XmlNode node = doc.SelectSingleNode("InstrumentConfiguration/" + instrument);
            if (node == null)
            {
                XmlElement inst = doc.CreateElement(instrument);
                inst.SetAttribute("SerialNumber", serialNumber);
                inst.SetAttribute("Use", use.ToString());
                inst.SetAttribute("ReadOnly", "false");
                doc.DocumentElement.AppendChild(inst);
                added = true;
            }
            else
                added = false;
            return added;
        }

        /// <summary>
        /// The attribute name is the enum member's name. An unknown instrument changes nothing but
        /// still saves the file, while an empty name does neither.
        /// </summary>
        public void SetInstrumentAttribute(string instrument, InstrumentAttribute attribute, string value)
        {
            if (!string.IsNullOrEmpty(instrument))
            {
                XmlNode node = doc.SelectSingleNode("InstrumentConfiguration/" + instrument);
                if (node != null)
                {
                    node.Attributes[attribute.ToString()].Value = value;
                }
                doc.Save(configXml);
            }
        }

        /// <summary>
        /// Removes the element from memory only; the file keeps it until the next save.
        /// </summary>
        private bool RemoveInstrument(string instrument)
        {
            bool removed = false;
            XmlNode node = doc.SelectSingleNode("InstrumentConfiguration/" + instrument);
            if (node != null)
            {
                doc.DocumentElement.RemoveChild(node);
                removed = true;
            }
            return removed;
        }

        public string EthernetInstrumentXml
        {
            get
            {
                string instrumentXml = string.Empty;
                string uiXml = string.Empty;
                // This local doc hides the field, so the stored configuration is not touched.
                XmlDocument doc = new XmlDocument();
                try
                {
                    // Scanned nodes are looked up by their ShortName text in localizedNames, whose
                    // keys are the component element names from Initialize; nodes with no match
                    // keep their scanned Name.
                    instrumentXml = GetInstrumentList();
                    doc.LoadXml(instrumentXml);

                    XmlNodeList instList = doc.DocumentElement.ChildNodes;
                    foreach (XmlNode instNode in instList)
                    {
                        try
                        {
                            instNode["Name"].InnerText = localizedNames[instNode["ShortName"].InnerText];
                        }
                        catch (Exception)
                        {/* The shortName may not be recognized */}
                    }
                }
                catch (System.Exception ee)
                {
                    uiXml = string.Empty;
                    TraceLog.WriteException(ee, "Error in Broker.EthernetInstrumentXml get");
                }
                // A list that could not be loaded gives an empty string.
                uiXml = doc.OuterXml;
                return uiXml;
            }
        }

        public string InstrumentConfigurationXml
        {
            get
            {
                // Renders each configured type as an element with LocalizedName, falling back to
                // the element name, plus Use and ReadOnly copied from its attributes; the serial
                // number is left out.
                XmlDocument document = new XmlDocument();
                document.AppendChild(document.CreateXmlDeclaration("1.0", null, null));
                XmlNode root = document.AppendChild(document.CreateElement("InstrumentConfiguration"));
                XmlNodeList docConfList = doc.DocumentElement.ChildNodes;
                foreach (XmlNode confInstNode in docConfList)
                {
                    XmlElement newInst = document.CreateElement(confInstNode.Name);
                    XmlNode newInstNode = document.DocumentElement.AppendChild(newInst);

                    XmlElement localizedElement = document.CreateElement("LocalizedName");
                    if (localizedNames.ContainsKey(confInstNode.Name))
                        localizedElement.InnerText = localizedNames[confInstNode.Name];
                    else
                        localizedElement.InnerText = confInstNode.Name;
                    newInstNode.AppendChild(localizedElement);

                    XmlElement instUse = document.CreateElement("Use");
                    instUse.InnerText = confInstNode.Attributes["Use"].InnerText;
                    newInstNode.AppendChild(instUse);

                    XmlElement readOnly = document.CreateElement("ReadOnly");
                    readOnly.InnerText = confInstNode.Attributes["ReadOnly"].InnerText;
                    newInstNode.AppendChild(readOnly);
                }
                return document.OuterXml;
            }
        }

        /// <summary>
        /// NEW - replacement for EthernetInstrumentXml, when running Database
        /// Returns a dictionary that relates the short name to the localized name
        /// </summary>
        private Dictionary<string, string> localizedNames;
        /// <summary>
        /// Hidden from COM because generic types cannot be exposed to COM. Returns the live
        /// dictionary, so callers see later changes.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public Dictionary<string, string> LocalizedNames
        {
            get { return localizedNames; }
        }
    }

}
