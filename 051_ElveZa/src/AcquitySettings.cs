/*
 * Holds the process-wide instrument configuration. A static constructor finds the HTML folder from
 * the registry, derives the instruments root, Bin, Settings and Log folders from its parent, and
 * makes sure the settings XML file exists with a /Settings/InstrumentStack element. Static Load,
 * Store and Delete methods read and write that file as elements nested
 * Settings/section/System_NAME/form/property, with names passed through ElementName and the system
 * part taken from SystemName. Every method that opens the file from disk holds
 * AcquitySettingsLock, a machine-wide named mutex, from load to save. Instances separately read
 * appSettings key/value pairs from an .exe.config into a table, which the typed GetConfig
 * overloads parse.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Contains most commonly used Acquity configuration settings.
    /// </summary>
    public class AcquitySettings
    {
        /// <summary>
        /// The order matters: ReadHTMLDirectory fills _htmlDirectory, CalcAcquityDirectories
        /// derives the other folders from its parent, and ReadSettingsXML needs the Settings folder
        /// those two steps produce.
        /// </summary>
        static AcquitySettings()
        {
            ReadHTMLDirectory();
            CalcAcquityDirectories();
            // If CalcAcquityDirectories failed, _persistDirectory is still null here, and
            // ReadSettingsXML fails inside its own try and only logs the exception.
            ReadSettingsXML();
        }

        /// <summary>
        /// Looks for an assembly in three stages and returns the first hit. The stages are:
        /// assemblies already in the AppDomain, then .exe/.dll files in BinDirectory whose base
        /// name equals partialName ignoring case, then the highest-versioned matching .dll under
        /// the GAC folders. Returns null when no stage finds one.
        /// </summary>
        public static Assembly LoadWithPartialName(string partialName)
        {
            // Return the assembly if it's already been loaded.  Uses simple name comparison.
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in assemblies)
            {
                // The already-loaded test looks for the name followed by a comma, so "Foo" matches a
                // full name such as "Foo, Version=…". A loaded assembly whose simple name only
                // starts with "Foo", such as "Foo.Bar", does not match here and is left to the
                // later searches.
                if(assembly.FullName.ToUpper().StartsWith(partialName.ToUpper() + ","))
                    return assembly;
            }

            // Search the bin directory for .exe and .dll files with that name.
            string binDirectory = AcquitySettings.BinDirectory;
            // Executables are listed before libraries, so when Foo.exe and Foo.dll both exist in
            // the bin folder, Foo.exe is the one loaded.
            ArrayList files = new ArrayList( Directory.GetFiles(binDirectory, "*.exe") );
            files.AddRange( Directory.GetFiles(binDirectory, "*.dll") );
            foreach(string file in files)
            {
                string name = Path.GetFileNameWithoutExtension(file);
                // Whole-name comparison ignoring case: partialName "Foo" matches Foo.dll or
                // FOO.EXE but not Foo.Bar.dll.
                if(name.ToUpper() == partialName.ToUpper())
                {
                    // We've found a match.
                    Assembly assembly = Assembly.LoadFile(file);
                    // This stage has no catch, so if LoadFile throws for a file that is not a
                    // loadable assembly, the exception reaches the caller and the GAC search never
                    // runs.
                    if(assembly != null)
                        return assembly;
                }
            }

            // Search the Global Assembly Cache for a match.
            Assembly retval = null;
            AssemblyName retvalName = null;
            // Each GAC root is walked as name folder, then version folder, then .dll file; the
            // three roots are fixed paths on drive c:.
            String[] GACPaths = new String[3] { "c:\\windows\\assembly\\gac",
                "c:\\windows\\assembly\\gac_32",
                "c:\\windows\\assembly\\gac_msil" };

            // Directory access may throw UnauthorizedAccessException,
            // so handle relatively generally.
            try
            {
                // One try wraps all three roots. An exception from any folder, such as a root that
                // does not exist, stops the rest of the search, and the best match found so far,
                // possibly null, is returned.
                foreach (String path in GACPaths)
                {
                    String[] RootDirectories = Directory.GetDirectories(path);
                    foreach (String RootDirectory in RootDirectories)
                    {
                        String[] VersionDirectories = Directory.GetDirectories(RootDirectory);
                        foreach (String VersionDirectory in VersionDirectories)
                        {
                            String[] dllFiles = Directory.GetFiles(VersionDirectory, "*.dll");
                            foreach (String file in dllFiles)
                            {
                                string name = Path.GetFileNameWithoutExtension(file);
                                if (name.ToUpper() == partialName.ToUpper())
                                {
                                    // We've found a match.  There may be more than one.
                                    if (retvalName != null)
                                    {
                                        // Each further candidate is loaded into the AppDomain
                                        // before its version is compared, so it stays loaded even
                                        // when it loses.
                                        Assembly newret = Assembly.LoadFile(file);
                                        AssemblyName newretname = new AssemblyName(newret.FullName);
                                        if (newretname.Version.CompareTo(retvalName.Version) > 0)
                                        {
                                            // This is a higher version than the one we've already found.
                                            retval = newret;
                                            retvalName = newretname;
                                        }
                                    }
                                    else
                                    {
                                        retval = Assembly.LoadFile(file);
                                        retvalName = new AssemblyName(retval.FullName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return retval;
        }

        #region directories

        /// <summary>
        /// Used as the Bin folder only when IsDevelopmentEnvironment is true and this folder
        /// exists; the two Development paths below append the brand's process names to it.
        /// </summary>
        public static string DevelopmentBinPath
        {
            get
            {
                return @"q:\ics\console\binaries";
            }
        }

        public static string DevelopmentAcquityServer
        {
            get
            {
                return DevelopmentBinPath + @"\" + CompanyBrand.ServerProcessName + ".exe";
            }
        }

        public static string DevelopmentAcquityConsole
        {
            get
            {
                return DevelopmentBinPath + @"\" + CompanyBrand.ClientProcessName + ".exe";
            }
        }

        /// <summary>
        /// Runs once: after _binDirectory has been set, later calls return at once. From an HTML
        /// folder C:\Empower\Instruments\HTML it sets the instruments root to
        /// C:\Empower\Instruments, Bin to ...\Bin, Settings to ...\Settings and Log to ...\Log,
        /// creating the last two.
        /// </summary>
        private static void CalcAcquityDirectories()
        {
            if (_binDirectory != null && _binDirectory != string.Empty) return;

            // Set before IsDevelopmentEnvironment is read, because that property needs a non-null
            // _binDirectory. With this value starting with C:, the property returns false, binPath
            // is empty, Directory.Exists("") is false, and the Bin folder under the root is
            // chosen.
            _binDirectory = @"C:\Empower\Instruments\bin";
            try
            {
                ReadHTMLDirectory();
                // If _htmlDirectory is a drive root, Parent is null and the next line throws. The
                // catch then leaves the instruments, Settings and Log folders null and Bin at the
                // default above.
                DirectoryInfo dirInfoHtml = new DirectoryInfo(_htmlDirectory);
                DirectoryInfo dirInfoRoot = dirInfoHtml.Parent;
                _instrumentsDirectory = dirInfoRoot.FullName;

                string binPath = IsDevelopmentEnvironment ? DevelopmentBinPath : String.Empty;
                if (Directory.Exists(binPath))
                {
                    _binDirectory = binPath;
                }
                else
                {
                    _binDirectory = dirInfoRoot.FullName + @"\Bin";
                }
                _persistDirectory = Path.Combine(dirInfoRoot.FullName, "Settings");
                _logDirectory = Path.Combine(dirInfoRoot.FullName, "Log");
                // CreateDirectory does nothing for a folder that already exists, so this also
                // succeeds on every later start-up.
                Directory.CreateDirectory(_persistDirectory);
                Directory.CreateDirectory(_logDirectory);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Error in AcquitySettings.CalcAcquityDirectories");
            }
        }

        /// <summary>
        /// Returns the cached folder if it exists on disk. If it is cached but missing, returns
        /// null and the field keeps its value. Otherwise it reads the folder once from the HKLM
        /// registry value HTMLDirectory, falling back to the default path. That first read returns
        /// the path without checking that it exists.
        /// </summary>
        public static string ReadHTMLDirectory()
        {
            if (_htmlDirectory != null && _htmlDirectory != string.Empty)
            {
                if (Directory.Exists(_htmlDirectory))
                {
                    return _htmlDirectory;
                }
                else
                {
                    return null;
                }
            }
            // Assigned first so that a missing key, or any exception below, leaves this default in
            // place.
            _htmlDirectory = @"C:\Empower\Instruments\HTML";
            try
            {
                using (RegistryKey wSubKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Instruments", false))
                {
                    if (wSubKey != null)
                    {
                        String defaultHTMLDirectory = @"C:\Empower\Instruments\HTML";
                        String ValueName = "HTMLDirectory";
                        // The cast throws if the value is not a string type, such as a DWORD; the
                        // catch logs it and the default stays.
                        String htmlDirectory = (String)wSubKey.GetValue(ValueName, defaultHTMLDirectory);
                        // Trailing spaces and slashes are removed so that DirectoryInfo.Parent
                        // yields the root: D:\Data\HTML\ becomes D:\Data\HTML, whose parent is
                        // D:\Data.
                        _htmlDirectory = htmlDirectory.TrimEnd(' ', '\\', '/');
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Error in AcquitySettings.ReadHTMLDirectory");
            }

            return _htmlDirectory;
        }

        /// <summary>
        /// HTML directory of the instruments installation.
        /// </summary>
        public static string HTMLDirectory
        {
            get
            {
                return _htmlDirectory;
            }
        }

        public static string InstrumentsDirectory
        {
            get
            {
                return _instrumentsDirectory;
            }
        }

        public static string HelpDirectory
        {
            get
            {
                // Recomputed on every read from InstrumentsDirectory and the neutral culture name:
                // a root C:\Empower\Instruments with culture "de" gives
                // C:\Empower\Instruments\Help\de. If InstrumentsDirectory was never set, the
                // result is \Help\de.
                _helpDirectory = string.Format(@"{0}\Help\{1}",
                    InstrumentsDirectory, AcquityResources.NeutralCulture);
                return _helpDirectory;
            }
        }

        /// <summary>
        /// Directory containing the instrument binaries.
        /// </summary>
        public static string BinDirectory
        {
            get
            {
                // If the folder is unset or missing, the entry assembly's folder replaces it and
                // is stored, so IsDevelopmentEnvironment and the constructor see the replacement
                // afterwards.
                if (string.IsNullOrEmpty(_binDirectory) || !System.IO.Directory.Exists(_binDirectory))
                {
                    string name = Assembly.GetEntryAssembly().Location;
                    _binDirectory = Path.GetDirectoryName(name);
                }
                return _binDirectory;
            }
        }

        /// <summary>
        /// Directory where settings files are located.
        /// </summary>
        public static string SettingsDirectory
        {
            get
            {
                return _persistDirectory;
            }
        }

        /// <summary>
        /// Directory where .trace instrument logs are stored.
        /// </summary>
        public static string LogDirectory
        {
            get { return _logDirectory; }
        }

        /// <summary>
        /// Returns true if the BIN directory starts with 'Q:'
        /// </summary>
        public static bool IsDevelopmentEnvironment
        {
            // True only when both conditions hold: the Bin folder starts with Q: in either case,
            // and the HKLM registry value DevEnvironment is exactly "true", so "True" or "1" count
            // as false. Reading it needs _binDirectory to be non-null.
            get
            {
                bool result = _binDirectory.StartsWith("Q:", System.StringComparison.InvariantCultureIgnoreCase);

                if (result)
                {
                    string strDevEnv = "false";                    
                    using (RegistryKey wSubKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Instruments", false))
                    { 
                        if (wSubKey != null)
                            strDevEnv = (String)wSubKey.GetValue("DevEnvironment", "false");
                    }
                    return strDevEnv == "true";
                }
                else
                    return false;

            }
        }

        /// <summary>
        /// Device components file.
        /// </summary>
        public static string AcquityComponentsFile
        {
            get
            {
                // In a development environment the debug components file comes from the brand's
                // dev server folder. Otherwise it is ConsoleComponents.xml in BinDirectory, which
                // may itself fall back to the entry assembly's folder.
                string devServerFolder = CompanyBrand.DevServerFolder;
                string fpath;
                if (IsDevelopmentEnvironment)
                    fpath = devServerFolder + @"\AcquityComponentsDebug.xml";
                else
                    fpath = BinDirectory + @"\ConsoleComponents.xml";
                return fpath;
            }
        }
        #endregion directories

        #region file paths
        /// <summary>
        /// File path to settings file used by the system registry.
        /// </summary>
        public static string SettingsFilePath
        {
            get
            {
                // Path.Combine throws ArgumentNullException if the Settings folder was never
                // derived, so in that case every load or store from disk fails the same way.
                return Path.Combine(_persistDirectory, _settingsFileName);
            }
        }
        #endregion file paths

        /// <summary>
        /// Name of file storing system type.
        /// </summary>
        public static string SystemTypeFileName
        {
            get
            {
                return _systemTypeFileName;
            }
        }

        public static string SystemTypeFilePath
        {
            get
            {
                return Path.Combine(_persistDirectory, _systemTypeFileName);
            }
        }

        public static object settingsFileObject = new Object();
        public static object systemTypeFileObject = new Object();

        private static string _htmlDirectory;
        private static string _instrumentsDirectory;
        private static string _binDirectory;
        private static string _persistDirectory;
        private static string _logDirectory;
        private static string _helpDirectory;
        /// <summary>
        /// Static field initializers run before the static constructor body, so these names are
        /// known when ReadSettingsXML builds its path.
        /// </summary>
        private static string _settingsFileName = CompanyBrand.SettingsFile;
        private static string _systemTypeFileName = CompanyBrand.SystemTypeFile;

        /// <summary>
        /// Contains objects with settings as custom data members.
        /// </summary>
        private System.Collections.Hashtable _table = new System.Collections.Hashtable(100);

        /// <summary>
        /// Loads the company brand (Brand.xml), for COM-created classes that run before anything else reads it.
        /// </summary>
        public static void ApplyBrand()
        {
            CompanyBrand.GetSingleton();
        }

        /// <summary>
        /// Reads appSettings from the client or server .exe.config in _binDirectory into _table. It
        /// uses the field, so there is no BinDirectory fallback. A missing file leaves the table
        /// empty, and a later add with the same key overwrites an earlier one.
        /// </summary>
        public AcquitySettings(bool isConsole)
        {
            string fpath;
            if (isConsole)
            {
                fpath = _binDirectory + @"\" + CompanyBrand.ClientProcessName + ".exe.config";
            }
            else
            {
                fpath = _binDirectory + @"\" + CompanyBrand.ServerProcessName + ".exe.config";
            }

            if (File.Exists(fpath))
            {
                XmlTextReader reader = new XmlTextReader(fpath);
                // With a null resolver, external DTDs or entities named in the file are not
                // fetched.
                reader.XmlResolver = null;
                try
                {
                    bool done = false;
                    // The done flag ends both loops at the closing appSettings tag, so only the
                    // first appSettings section is read and the rest of the file is skipped.
                    while ((!done) && reader.Read())
                    {
                        if ((reader.NodeType == XmlNodeType.Element) && (reader.LocalName == "appSettings"))
                        {
                            while ((!done) && reader.Read())
                            {
                                if ((reader.NodeType == XmlNodeType.EndElement) && (reader.LocalName == "appSettings"))
                                {
                                    done = true;
                                    break;
                                }

                                if ((reader.NodeType == XmlNodeType.Element) && (reader.LocalName == "add"))
                                {
                                    // If an add element lacks the key attribute, MoveToAttribute
                                    // returns false and the reader stays on the element, whose
                                    // Value is empty, so the entry is stored under the empty key.
                                    reader.MoveToAttribute("key");
                                    string key = reader.Value;
                                    reader.MoveToAttribute("value");
                                    string val = reader.Value;
                                    _table[key] = val;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On malformed XML the exception is logged, and entries read before it stay in
                    // the table.
                    TraceLog.WriteException(ex, "Error in AcquitySettings ctor");
                }
                finally
                {
                    reader.Close();
                }
            }
        }

        #region system name and type
        /// <summary>
        /// Returns name of running system
        /// </summary>
        public static string SystemName
        {
            get
            {
                // Parses the command line on the first read and caches the raw System value.
                // "DHCP" or empty is reported as "none" on every read, while the cache keeps the
                // raw text. If the parser leaves System null, the cache stays null and the command
                // line is parsed again on the next read.
                if (_systemName == null)
                {
                    string[] args = Environment.GetCommandLineArgs();
                    AcquityCommandLineParameters TheParameters;
                    TheParameters = new AcquityCommandLineParameters();
                    AcquityCommandLineParser.ParseCommandLine(args, ref TheParameters);
                    _systemName = TheParameters.System;
                }

                if (_systemName == "DHCP" || String.IsNullOrEmpty(_systemName)) return "none";
                else return _systemName;
            }
        }

        /// <summary>
        /// Overrides the cached name for later reads; passing null makes the next read parse the
        /// command line again.
        /// </summary>
        public static void SetSystemName(string name)
        {
            _systemName = name;
        }

        /// <summary>
        /// Members without explicit values count up from Unassigned = 0, so Acquity is 1, HClass 8,
        /// Xe 11 and DesktopMass 12. Inserting a member shifts every later value, which changes the
        /// meaning of any stored integer.
        /// </summary>
        public enum SystemTypes : int
        {
            Unassigned = 0,
            Acquity,
            NanoAcquity,
            BioAcquity,
            Trizaic,
            HPLC,
            DevelopmentMode,
            Other,
            HClass,
            // Named by the PDA console (062, 091): a classic system, G1 and Xe systems.
            TalrelorClassic,
            G1,
            Xe,
            // Named by the MS plug-in (073).
            DesktopMass, EMPOWER, KESTREL, LcdUltima, MSOnly, Manual, MassLynx, None, Public, SOD, Type3100, Xevo, Monitor, Q_ToF, iSeriesMS,
        }

        private static string _systemName = null;

        public static SystemTypes SystemType
        {
            get { return _systemType; }
            set { _systemType = value; }
        }

        /// <summary>
        /// Starts as Unassigned and changes only through the setter; nothing in this class stores
        /// or reloads it.
        /// </summary>
        private static SystemTypes _systemType = SystemTypes.Unassigned;
        #endregion system name and type


        #region create settings
        /// <summary>
        /// Under the settings lock, loads the settings file or starts an empty document, adds a
        /// Settings root and InstrumentStack child where missing, and writes the file only if
        /// something was added. A file that fails to parse is treated like a missing one and
        /// overwritten with the fresh document.
        /// </summary>
        private static void ReadSettingsXML()
        {
            bool bSaveDefaults = false;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                // Acquire lock before using settings file
                using (AcquitySettingsLock setlock = new AcquitySettingsLock())
                {
                    // Get directory of Settings.xml
                    String SettingsDir = AcquitySettings.SettingsDirectory;
                    if (!Directory.Exists(SettingsDir)) Directory.CreateDirectory(SettingsDir);

                    // Attempt to load file if it exists
                    String configPath = Path.Combine(_persistDirectory, _settingsFileName);
                    bool bLoaded = false;
                    if (File.Exists(configPath))
                    {
                        try
                        {
                            doc.Load(configPath);
                            bLoaded = true;
                        }
                        catch (Exception) { }
                    }

                    // Otherwise fabricate
                    if (!bLoaded)
                    {
                        doc = new XmlDocument();
                        XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", System.Text.Encoding.UTF8.HeaderName, null);
                        doc.AppendChild(xmldecl);
                        bSaveDefaults = true;
                    }

                    // Select settings element
                    string path = @"/Settings";
                    // If a loaded file's root element has another name, this finds nothing and
                    // appending a second root element throws; the outer catch logs it and the file
                    // is left as it was.
                    XmlElement settingsElt = (XmlElement)doc.SelectSingleNode(path);
                    if (settingsElt == null)
                    {
                        // create and append new node
                        settingsElt = doc.CreateElement("Settings");
                        doc.AppendChild(settingsElt);
                        bSaveDefaults = true;
                    }

                    path += @"/InstrumentStack";
                    XmlElement instrumentStackElement = (XmlElement)doc.SelectSingleNode(path);
                    if (instrumentStackElement == null)
                    {
                        // create and append new node
                        instrumentStackElement = doc.CreateElement("InstrumentStack");
                        settingsElt.AppendChild(instrumentStackElement);
                        bSaveDefaults = true;
                    }

                    // An intact file that already has both elements is not rewritten.
                    if (bSaveDefaults)
                    {
                        // Save settings
                        doc.Save(configPath);
                    }

                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Reads RoleName and RoleIndex from the Config/&lt;instrument name&gt; form of the current
        /// system, using one document load inside one lock. An empty or missing value leaves the
        /// instrument unchanged, and a non-numeric RoleIndex makes Convert.ToInt32 throw to the
        /// caller.
        /// </summary>
        public static void RetrieveInstrumentRole(IInstrumentBase2 ib)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            // Acquire lock before using settings file
            using (AcquitySettingsLock setlock = new AcquitySettingsLock())
            {
                doc.Load(SettingsFilePath);
                // ElementName later turns this into element names, so an instrument named Pump #1
                // is looked up under Config/Pump__1.
                String formName = String.Format(@"Config/{0}", ib.Name);

                String result = LoadPersistentSetting(doc, formName, "RoleName");
                if (!String.IsNullOrEmpty(result)) ib.RoleName = result;

                result = LoadPersistentSetting(doc, formName, "RoleIndex");
                // ApplyRole receives the stored value plus one, so a stored 0, which
                // CreateConfigNode writes for the first channel, becomes ApplyRole(1).
                if (!String.IsNullOrEmpty(result)) ib.ApplyRole(Convert.ToInt32(result) + 1);
            }
        }

        /// <summary>
        /// Each call takes the lock, loads and saves the file separately, so the file is written
        /// twice and another lock holder can act between the two writes.
        /// </summary>
        public static void StoreInstrumentRole(IInstrumentBase2 ib2)
        {
            StorePersistentSetting(String.Format(@"Config/{0}", ib2.Name), "RoleIndex", ib2.RoleIndex.ToString());
            StorePersistentSetting(String.Format(@"Config/{0}", ib2.Name), "RoleName", ib2.RoleName);
        }

        public static void RetrievePrimaryPump(IPumpBase3 pumpBase3)
        {
            // The cast throws InvalidCastException if the object does not implement
            // IInstrumentBase.
            String result = LoadPersistentSetting(String.Format(@"Config/{0}", ((IInstrumentBase)pumpBase3).Name),
                "PrimaryPump");

            // Missing or empty means false. Convert.ToBoolean accepts "True"/"False" in any case,
            // which is the form bool.ToString writes in StorePrimaryPump, and throws on other
            // text.
            if (!String.IsNullOrEmpty(result))
                pumpBase3.IsPrimaryFlow = Convert.ToBoolean(result);
            else
                pumpBase3.IsPrimaryFlow = false;
        }

        public static void StorePrimaryPump(IPumpBase3 pumpBase3)
        {
            StorePersistentSetting(String.Format(@"Config/{0}", ((IInstrumentBase)pumpBase3).Name), "PrimaryPump",
                pumpBase3.IsPrimaryFlow.ToString());
        }

        /// <summary>
        /// Returns the IcsVersion element's text as major * 100 + minor: "1.60.2" gives 160 and
        /// "1.6" gives 106. A null instrument, empty configuration XML, a missing element, fewer
        /// than two parts or any parse exception give 0. A non-numeric part counts as 0, so "x.5"
        /// gives 5.
        /// </summary>
        public static int LaceVersion(IInstrumentBase ib)
        {
            int vers = 0;
            if (ib != null)
            {
                try
                {
                    string cfg = ib.ConfigurationXml;
                    if (!String.IsNullOrEmpty(cfg))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(cfg);
                        // The // path finds the first IcsVersion at any depth of the configuration
                        // document.
                        XmlNode node = doc.DocumentElement.SelectSingleNode("//IcsVersion");
                        if (node != null)
                        {
                            string str = node.InnerText;

                            string[] Parts = str.Split('.');
                            if (Parts.Length >= 2)
                            {
                                int version = 0;
                                int Revision = 0;
                                int.TryParse(Parts[0], out version);
                                int.TryParse(Parts[1], out Revision);

                                vers = version * 100 + Revision;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    vers = 0;
                }
            }
            return vers;
        }

        public static void RetrievePrimaryCM(IColumnManagerBase2 cmBase)
        {
            // The setting is used only for configuration version 160 or higher; below that,
            // IsPrimary is left as it is. An object that is not an IInstrumentBase becomes null
            // through as, LaceVersion gives 0, and the cast below is never reached.
            if (cmBase != null && LaceVersion(cmBase as IInstrumentBase) >= 160)
            {
                String result = LoadPersistentSetting(String.Format(@"Config/{0}", ((IInstrumentBase)cmBase).Name), "PrimaryCM");

                if (!String.IsNullOrEmpty(result))
                    cmBase.IsPrimary = Convert.ToBoolean(result);
                else
                    cmBase.IsPrimary = false;
            }
        }

        public static void StorePrimaryCM(IColumnManagerBase2 cmBase)
        {
            // Same version gate as RetrievePrimaryCM, so nothing is written for older
            // configurations.
            if (cmBase != null && LaceVersion(cmBase as IInstrumentBase) >= 160)
                StorePersistentSetting(String.Format(@"Config/{0}", ((IInstrumentBase)cmBase).Name), "PrimaryCM",
                    cmBase.IsPrimary.ToString());
        }

        /// <summary>
        /// Adds a Config element under /Settings/Forms/System_NONE, with one child per channel BGM1
        /// to BGM3 found in the registry, each holding a 0-based RoleIndex and the hardware Name as
        /// RoleName. It does nothing if the settings file or the System_NONE node is missing. It
        /// does not look for an existing element with the same name, so every call appends another
        /// set.
        /// </summary>
        public static void CreateConfigNode()
        {
            try
            {
                using (AcquitySettingsLock setlock = new AcquitySettingsLock())
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;

                    string configPath = Path.Combine(_persistDirectory, _settingsFileName);
                    if (File.Exists(configPath))
                    {
                        doc.Load(configPath);
                    }
                    else
                    {
                        return;
                    }

                    // System_NONE is the section that StoreSetting and LoadSetting use when
                    // SystemName reads "none".
                    string path = @"/Settings/Forms/System_NONE";
                    XmlNode settingsNode = doc.SelectSingleNode(path);
                    if (settingsNode == null)
                    {
                        return;
                    }

                    XmlNode configNode = settingsNode.SelectSingleNode("Config");
                    if (configNode == null)
                    {
                        XmlElement configElement = doc.CreateElement("Config");

                        // configNode is the clone that is actually appended, so the channel
                        // elements added below land in the document.
                        configNode = configElement.Clone();
                        settingsNode.AppendChild(configNode);
                    }

                    string regKeyName = "";
                    string nameValue = "";
                    string snValue = "";
                    string hardwareNode = @"Software\Talrelor\Instruments\WPrep\Configurations\";
                    string channelRegNode = hardwareNode + @"WBGM_1\";
                    // i runs 0 to 2 for registry keys BGM1 to BGM3, and i itself is written as
                    // RoleIndex.
                    for (int i = 0; i < 3; i++)
                    {
                        int channel = i + 1;

                        string theKey = channelRegNode + "BGM" + channel.ToString();

                        using (RegistryKey bgmKeys = Registry.LocalMachine.OpenSubKey(theKey))
                        {
                            if (bgmKeys != null)
                            {
                                // The key's default value names a hardware subkey under
                                // Configurations. If it is absent, regKeyName is null, IndexOf
                                // throws, and the catch logs the error without saving anything.
                                regKeyName = (String)bgmKeys.GetValue(null);
                                string theNameKey = hardwareNode + regKeyName;
                                RegistryKey hardwareKeys = Registry.LocalMachine.OpenSubKey(theNameKey);
                                if (hardwareKeys != null)
                                {
                                    nameValue = (String)hardwareKeys.GetValue("Name");
                                    snValue = (String)hardwareKeys.GetValue("SN");
                                }

                                // A '#' after the first character sends the name through
                                // ElementName, so ABC#2 becomes ABC_2. Otherwise the text after
                                // the last '_' is replaced with the serial number, so ABC_01 with
                                // SN X9 becomes ABC_X9. Names with neither stay unchanged.
                                int index = regKeyName.IndexOf("#");
                                if (index > 0)
                                    regKeyName = ElementName(regKeyName);
                                else
                                {
                                    int indexLast = regKeyName.LastIndexOf("_");
                                    if (indexLast > 0)
                                        regKeyName = regKeyName.Substring(0, indexLast + 1) + snValue;
                                }

                                XmlElement component = doc.CreateElement(regKeyName);
                                XmlElement roleIndex = doc.CreateElement("RoleIndex");
                                roleIndex.InnerText = i.ToString();

                                XmlElement roleName = doc.CreateElement("RoleName");
                                roleName.InnerText = nameValue;

                                component.AppendChild(roleIndex);
                                component.AppendChild(roleName);

                                configNode.AppendChild(component);

                            }
                        }
                    }
                    // Saved once after all channels, still inside the lock.
                    doc.Save(configPath);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        #endregion create settings

        #region read-properties
        /// <summary>
        /// The typed overloads below parse the raw string from _table; text that fails to parse
        /// throws FormatException instead of returning the default.
        /// </summary>
        public string GetConfig(string key, string defaultValue)
        {
            if (_table.ContainsKey(key))
                return (string)_table[key];
            else
                return defaultValue;
        }
        /// <summary>
        /// float.Parse uses the current culture, so "1.5" fails where the decimal separator is a
        /// comma.
        /// </summary>
        public float GetConfig(string key, float defaultValue)
        {
            if (_table.ContainsKey(key))
                return float.Parse((string)_table[key]);
            else
                return defaultValue;
        }
        public int GetConfig(string key, int defaultValue)
        {
            if (_table.ContainsKey(key))
                return int.Parse((string)_table[key]);
            else
                return defaultValue;
        }

        /// <summary>
        /// "true" or "false" match in any case; other text is read as an integer, with nonzero
        /// meaning true. So "TRUE" gives true, "0" false and "2" true, while "yes" throws.
        /// </summary>
        public bool GetConfig(string key, bool defaultValue)
        {
            if (_table.ContainsKey(key))
            {
                string value = (string)_table[key];
                if (string.Compare(value, "true", true) == 0)
                    return true;
                else if (string.Compare(value, "false", true) == 0)
                    return false;
                else
                    return (int.Parse(value) == 0) ? false : true;
            }
            else
                return defaultValue;
        }

        /// <summary>
        /// Each part comes from its own key (key.Days, key.Hours, key.Minutes, key.Seconds,
        /// key.Milliseconds) and falls back to the same part of defaultValue. With key Timeout,
        /// only Timeout.Minutes = 5 configured and a default of 30 seconds, the result is 00:05:30.
        /// The TimeSpan constructor folds in out-of-range parts, so 90 seconds count as 1 minute
        /// 30.
        /// </summary>
        public TimeSpan GetConfig(string key, TimeSpan defaultValue)
        {
            string sub_key;

            sub_key = key + ".Days";
            int days = this.GetConfig(sub_key, defaultValue.Days);

            sub_key = key + ".Hours";
            int hours = this.GetConfig(sub_key, defaultValue.Hours);

            sub_key = key + ".Minutes";
            int minutes = this.GetConfig(sub_key, defaultValue.Minutes);

            sub_key = key + ".Seconds";
            int seconds = this.GetConfig(sub_key, defaultValue.Seconds);

            sub_key = key + ".Milliseconds";
            int milliseconds = this.GetConfig(sub_key, defaultValue.Milliseconds);

            return new TimeSpan(days, hours, minutes, seconds, milliseconds);
        }
        #endregion

        #region .NET configuration file
        /// <summary>
        /// Reads values from settings files, not from the config file.
        /// </summary>
        /// <param name="formName">Form name to store for a user setting; leave null to store a machine setting</param>
        /// <param name="propertyName">Key under the form name</param>
        /// <returns>String representation of the setting, or null if it wasn't found</returns>
        public static string LoadPersistentSetting(string formName, string propertyName)
        {
            // Acquire lock before using ...
            using (AcquitySettingsLock setlock = new AcquitySettingsLock())
            {
                // Reads the file fresh on each call while holding the lock. A missing file makes
                // Load throw to the caller, and the using block releases the lock.
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(AcquitySettings.SettingsFilePath);

                return LoadPersistentSetting(doc, formName, propertyName);
            }
        }

        public static string LoadPersistentSetting(XmlDocument settingsDoc, string formName,
            string propertyName)
        {
            // Forms is the section that every persistent setting lives in.
            return LoadSetting(settingsDoc, "Forms", formName, propertyName);
        }

        /// <summary>
        /// Reads values from settings files, not from the config file.
        /// </summary>
        /// <param name="formName">Form name to store for a user setting; leave null to store a machine setting</param>
        /// <param name="propertyName">Key under the form name</param>
        /// <returns>String representation of the setting, or null if it wasn't found</returns>
        public static string LoadSetting(XmlDocument settingsDoc, string sectionName, string formName,
            string propertyName)
        {
            // Builds //<section>/System_<NAME>/[<form>/]<property> from encoded names. SystemName
            // lab 2, form Config/Pump #1 and property RoleName give
            // //Forms/System_LAB_2/Config/Pump__1/RoleName; with no form, the property sits
            // directly under System_LAB_2.
            string configName = SystemName;
            if (String.IsNullOrEmpty(configName))
                configName = "none";

            formName = ElementName(formName);
            configName = ElementName(configName);
            propertyName = ElementName(propertyName);

            configName = "System_" + configName.ToUpper();

            string path;
            if (String.IsNullOrEmpty(formName))
                path = String.Format(@"//{2}/{0}/{1}", configName, propertyName, sectionName);
            else
                path = String.Format(@"//{3}/{0}/{1}/{2}", configName, formName, propertyName, sectionName);

            // The leading // matches the section element at any depth and takes the first in
            // document order. An empty element returns an empty string, not null.
            XmlNode node = settingsDoc.SelectSingleNode(path);
            if (node != null)
                return node.InnerText;

            return null;
        }

        /// <summary>
        /// Load, change and save happen inside one lock, so no other holder of the named mutex, in
        /// this or another process, can write the file in between.
        /// </summary>
        public static void StorePersistentSetting(string formName, string propertyName, string setting)
        {
            // Acquire lock before using ...
            using (AcquitySettingsLock setlock = new AcquitySettingsLock())
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(AcquitySettings.SettingsFilePath);

                StorePersistentSetting(doc, formName, propertyName, setting);

                // attempt to save
                doc.Save(AcquitySettings.SettingsFilePath);
            }
        }

        public static void StorePersistentSetting(XmlDocument settingsDoc, string formName,
            string propertyName, string setting)
        {
            StoreSetting(settingsDoc, "Forms", formName, propertyName, setting);
        }

        /// <summary>
        /// Creates whatever is missing of
        /// Settings/section/System_&lt;NAME&gt;/form[/subform]/property and sets the property's
        /// text. If the document has no Settings element at all, nothing changes.
        /// </summary>
        public static void StoreSetting(XmlDocument settingsDoc, string sectionName, string formName,
            string propertyName, string setting)
        {
            string configName = SystemName;
            if (String.IsNullOrEmpty(configName))
                configName = "none";

            formName = ElementName(formName);
            propertyName = ElementName(propertyName);
            configName = ElementName(configName);

            configName = "System_" + configName.ToUpper();

            // Takes the first Settings element at any depth; unlike ReadSettingsXML, it need not
            // be the root.
            XmlElement rootElement = (XmlElement)settingsDoc.SelectSingleNode("//Settings");
            if (rootElement != null)
            {
                // define "Forms" element on root
                XmlElement forms_element = (XmlElement)rootElement.SelectSingleNode(sectionName);
                if (forms_element == null)
                {
                    forms_element = settingsDoc.CreateElement(sectionName);
                    rootElement.AppendChild(forms_element);
                }

                // define "System_XXX" element on Forms
                XmlElement system_element = (XmlElement)forms_element.SelectSingleNode(configName);
                if (system_element == null)
                {
                    system_element = settingsDoc.CreateElement(configName);
                    forms_element.AppendChild(system_element);
                }

                string subFormName = null;

                if (!String.IsNullOrEmpty(formName))
                {
                    // Check for subFormNames
                    int stCount = formName.IndexOf('/');
                    // Only the first '/' splits: Config/Pump gives form Config and sub-form Pump,
                    // while a leading '/' at position 0 does not split.
                    if (stCount > 0)
                    {
                        subFormName = formName.Substring(stCount + 1);
                        formName = formName.Substring(0, stCount);
                    }
                }

                // define propertyName element on SysName element
                XmlElement propertyName_element;
                if (subFormName == null && !String.IsNullOrEmpty(formName))
                {
                    // define formName element on System element
                    XmlElement form = (XmlElement)system_element.SelectSingleNode(formName);
                    if (form == null)
                    {
                        form = settingsDoc.CreateElement(formName);
                        system_element.AppendChild(form);
                    }

                    propertyName_element = (XmlElement)form.SelectSingleNode(propertyName);
                    if (propertyName_element == null)
                    {
                        propertyName_element = settingsDoc.CreateElement(propertyName);
                        form.AppendChild(propertyName_element);
                    }
                }
                else
                {
                    // Reached when there is a sub-form, or when there is no form at all; in the
                    // second case the property goes directly under the System element.
                    XmlElement form = null;
                    if (!String.IsNullOrEmpty(formName))
                    {
                        // define formName element on System element
                        form = (XmlElement)system_element.SelectSingleNode(formName);
                        if (form == null)
                        {
                            form = settingsDoc.CreateElement(formName);
                            system_element.AppendChild(form);
                        }
                    }

                    XmlElement subForm = null;
                    if (!String.IsNullOrEmpty(subFormName))
                    {
                        // define formName element on System element
                        subForm = (XmlElement)form.SelectSingleNode(subFormName);
                        if (subForm == null)
                        {
                            subForm = settingsDoc.CreateElement(subFormName);
                            form.AppendChild(subForm);
                        }
                        propertyName_element = (XmlElement)subForm.SelectSingleNode(propertyName);
                    }
                    else
                        propertyName_element = (XmlElement)system_element.SelectSingleNode(propertyName);

                    if (propertyName_element == null)
                    {
                        XmlElement newParent = subForm == null ? system_element : subForm;

                        // A property path such as Grid/Width is built one level at a time, reusing
                        // existing levels: Grid is found or created under the parent, then Width
                        // under Grid, and Width receives the text.
                        if (propertyName.IndexOf('/') > 0)
                        {
                            string[] props = propertyName.Split(new char[] { '/' });
                            foreach (string pn in props)
                            {
                                XmlElement pn_element = (XmlElement)newParent.SelectSingleNode(pn);
                                if (pn_element == null)
                                {
                                    pn_element = settingsDoc.CreateElement(pn);
                                    newParent.AppendChild(pn_element);
                                }
                                newParent = pn_element;
                            }
                            propertyName_element = newParent;
                        }
                        else
                        {
                            propertyName_element = settingsDoc.CreateElement(propertyName);
                            newParent.AppendChild(propertyName_element);
                        }
                    }
                }

                // set setting text
                propertyName_element.InnerText = setting;
            }
        }

        public static void DeletePersistentSetting(XmlDocument settingsDoc, string formName, string propertyName)
        {
            DeleteSetting(settingsDoc, "Forms", formName, propertyName);
        }

        /// <summary>
        /// Removes /Settings/&lt;section&gt;/System_&lt;NAME&gt;/&lt;form&gt;[/&lt;property&gt;],
        /// and an empty propertyName removes the whole form element. propertyName is used as given,
        /// without ElementName, so a property stored as My Value must be passed here as My_Value.
        /// </summary>
        public static void DeleteSetting(XmlDocument settingsDoc, string sectionName,
            string formName, string propertyName)
        {
            string configName = SystemName;
            if (String.IsNullOrEmpty(configName))
                configName = "none";

            formName = ElementName(formName);
            configName = ElementName(configName);

            configName = "System_" + configName.ToUpper();

            // The path starts at the document root, so it matches only when the root element is
            // Settings.
            string sectionPath = string.Format(@"/Settings/{2}/{0}/{1}", configName, formName, sectionName);
            if (!String.IsNullOrEmpty(propertyName))
                sectionPath = sectionPath + "/" + propertyName;

            XmlNode sectionElement = settingsDoc.SelectSingleNode(sectionPath);

            if (sectionElement != null)
            {
                // remove the section
                sectionElement.RemoveAll();
                if (sectionElement.ParentNode != null)
                {
                    sectionElement.ParentNode.RemoveChild(sectionElement);
                }
            }
        }

        /// <summary>
        /// Replaces characters that are not valid in XPath or element names with '_', then
        /// XML-encodes each part. '/' is kept as a path separator, so each part between slashes
        /// is encoded on its own.
        /// </summary>
        public static string ElementName(string src)
        {
            // Null and empty input are returned unchanged.
            if (string.IsNullOrEmpty(src))
                return src;

            string result = src;
            // Each listed character becomes '_', so Pump (A)/Flow becomes Pump__A_/Flow before
            // encoding.
            char[] chars = { '#', '@', ' ', '(', ')', ':', '[', ']', '{', '}', '\\' };
            foreach (char ch in chars)
            {
                result = result.Replace(ch, '_');
            }

            // Now encode by sub-element
            string[] subElements = result.Split(
                '/' );
            for (int i = 0; i < subElements.Length; ++i)
                subElements[i] = XmlConvert.EncodeLocalName(subElements[i]);

            result = subElements[0];
            // Rejoined with '/', so the result serves as an XPath step list and, once split again,
            // as element names.
            for (int i = 1; i < subElements.Length; ++i)
                result = result + "/" + subElements[i];

            return result;
        }
        #endregion .NET configuration file
    }

    /// <summary>
    /// Hooks a form's Load and Closing events to its IFormPersistence methods; a form that does not
    /// implement IFormPersistence gets no handlers. The event subscriptions keep this object alive
    /// as long as the form.
    /// </summary>
    public class FormPersistence
    {
        Form theForm;
        IFormPersistence settings;

        public FormPersistence(Form form)
        {
            settings = form as IFormPersistence;
            if( settings != null )
            {
                theForm = form;
                theForm.Load += new EventHandler(theForm_Load);
                theForm.Closing += new System.ComponentModel.CancelEventHandler(theForm_Closing);
            }
        }

        private void theForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every Closing event whatever e.Cancel holds, so settings are stored even if
            // a handler cancels the close.
            settings.StorePersistentSettings();
        }

        private void theForm_Load(object sender, EventArgs e)
        {
            settings.LoadPersistentSettings();
        }
    }

    /// <summary>
    /// Machine-wide lock on the settings file: one named mutex in the Global namespace, created
    /// once per process and shared by all instances. Each instance waits without a timeout in its
    /// constructor and releases in Dispose, so it belongs in a using block.
    /// </summary>
    public class AcquitySettingsLock : IDisposable
    {
        public AcquitySettingsLock()
        {
            if (m == null)
            {
                MutexSecurity.MutexCreator mc = new MutexSecurity.MutexCreator();
                m = mc.CreateMutexNoSecurity(@"Global\AcquitySettingsLock");
            }

            try
            {
                // If the previous owner ended without releasing, WaitOne throws
                // AbandonedMutexException but the mutex is still acquired, so the exception is
                // ignored and the caller goes on holding it.
                m.WaitOne();
            }
            catch (AbandonedMutexException) { }
        }

        /// <summary>
        /// Release mutex no matter what.
        /// </summary>
        public void Dispose()
        {
            // Must run on the thread that built the lock, because mutex ownership belongs to that
            // thread. The mutex is recursive, so nested locks on one thread each need their own
            // Dispose.
            m.ReleaseMutex();
        }

        private static Mutex m = null;
    }
}
