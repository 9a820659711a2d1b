/*
 * Keeps one module's stack placement (location, position and hidden flag) in the shared XML
 * settings file. Entries are keyed by the system name taken from the process command line and by
 * the module's element name. Construction runs Load, which reads the values, copies values over
 * from an older per-module layout, creates missing elements and writes the file only if something
 * changed. Each property setter stores its value and calls Save, which rewrites only elements that
 * already exist. Every file access sits inside an AcquitySettingsLock using block, and failures
 * are logged or swallowed.
 */
using System;
using System.Collections.Generic;
using System.Xml;             
using System.IO;

namespace ElveZa
{
    public class InstrumentStackSettings
    {
        /// <summary>
        /// Filled by Load from the command line's system parameter. It names the System_ element
        /// under InstrumentStack.
        /// </summary>
        private string systemName = string.Empty;
        /// <summary>
        /// These three defaults stand when the file has no entry for the module, and Load then
        /// writes them out. The three-argument constructor replaces location and position before
        /// Load runs.
        /// </summary>
        private StackLocation location = StackLocation.SecondStack;
        private int position = 3;
        private bool hidden = false;
        private string moduleName;

        public bool Hidden
        {
            get
            {
                return hidden;
            }
            set
            {
                hidden = value;
                // Every setter writes straight to the file, so setting all three properties loads
                // and saves the file three times.
                Save();
            }
        }

        private string SystemElementName()
        {
            return SystemElementName(systemName);
        }

        /// <summary>
        /// The static form lets the static helpers build the same name without an instance.
        /// </summary>
        private static string SystemElementName(string sysName)
        {
            // The element name is the converted system name, upper-cased, behind a fixed prefix.
            // DeleteBySystem, SystemSettingsExist and the instance code all build it this way, so
            // they address the same element.
            return "System_" + AcquitySettings.ElementName(sysName).ToUpper();
        }

        public StackLocation Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
                Save();
            }
        }

        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
                Save();
            }
        }

        /// <summary>
        /// Constructor - pass the Long Module Name - NOT the Short Name !
        /// </summary>
        public InstrumentStackSettings(string longModuleName)
        {
            // The module name is converted the same way before it is used as an element name. An
            // empty result makes Load skip all module reading and writing.
            moduleName = AcquitySettings.ElementName(longModuleName);
            Load();
        }

        public InstrumentStackSettings(string longModuleName, StackLocation defaultLocation, int defaultPosition)
        {
            moduleName = AcquitySettings.ElementName(longModuleName);
            location = defaultLocation;
            // Set before Load so that, when the file holds no entry, Load writes these values
            // rather than the field defaults.
            position = defaultPosition;
            Load();
        }

        /// <summary>
        /// delete the stack settings recored according to the given system name.
        /// </summary>
        /// <param name="systemName"></param>
        public static void DeleteBySystem(string systemName)
        {
            XmlDocument doc = new XmlDocument();
            // Clearing the resolver stops the parser from fetching external entities or DTDs while
            // loading.
            doc.XmlResolver = null;
            try
            {
                string dirname = AcquitySettings.SettingsDirectory;
                // A missing directory, file or InstrumentStack element ends the call quietly, and
                // any exception is swallowed, so callers get no sign of failure.
                if (!Directory.Exists(dirname))
                    return;

                string newpath;
                XmlElement elemSettings;
                XmlElement elemSystem;
                using (AcquitySettingsLock loc = new AcquitySettingsLock())
                {
                    if (File.Exists(AcquitySettings.SettingsFilePath))
                    {
                        doc.Load(AcquitySettings.SettingsFilePath);
                        newpath = "/Settings/InstrumentStack";
                        // An absolute path evaluated from DocumentElement still starts at the
                        // document root, so this matches doc.SelectSingleNode.
                        elemSettings = (XmlElement)doc.DocumentElement.SelectSingleNode(newpath);
                        if (elemSettings == null)
                            return;
                        newpath = newpath + "/" + SystemElementName(systemName);
                        elemSystem = (XmlElement)doc.DocumentElement.SelectSingleNode(newpath);
                        if (elemSystem != null)
                        {
                            elemSettings.RemoveChild(elemSystem);
                            // The file is written only when a system element was actually removed.
                            doc.Save(AcquitySettings.SettingsFilePath);
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Look for the given element/system in the settings file to see if it exists,
        /// </summary>
        /// <param name="parentElement">e.g. InstrumentStack, DataSystem</param>
        /// <param name="systemName">e.g. System_STT65778</param>
        /// <returns>true if it exists, false if it doesn't</returns>
        public static bool SystemSettingsExist(string parentElement, string systemName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                string dirname = AcquitySettings.SettingsDirectory;
                if (!Directory.Exists(dirname))
                    return false;

                string newpath;
                XmlElement elemSettings;
                XmlElement elemSystem;
                using (AcquitySettingsLock loc = new AcquitySettingsLock())
                {
                    if (File.Exists(AcquitySettings.SettingsFilePath))
                    {
                        doc.Load(AcquitySettings.SettingsFilePath);
                        // parentElement names a child of Settings. The system name is prefixed and
                        // converted by SystemElementName before the lookup.
                        newpath = "/Settings/" + parentElement;
                        elemSettings = (XmlElement)doc.SelectSingleNode(newpath);
                        if (elemSettings == null)
                            return false;
                        newpath = newpath + "/" + SystemElementName(systemName);
                        elemSystem = (XmlElement)doc.SelectSingleNode(newpath);
                        if (elemSystem != null)
                            return true;
                    }
                }
            }
            catch (Exception) { }
            // Reached on a missing directory, file, parent or system element, and on any
            // exception.
            return false;
        }

        /// <summary>
        /// load Location and position by system and module name from xml file.
        /// </summary>
        private void Load()
        {
            //parse command line arguments
            string[] args = System.Environment.GetCommandLineArgs();
            string cmdline = string.Join(" ", args);
            AcquityCommandLineParameters cmdp = new AcquityCommandLineParameters();
            AcquityCommandLineParser.ParseCommandLine(args, ref cmdp);
            // The system is re-read from the process command line on every Load rather than passed
            // in, so instances in one process read the same command line.
            systemName = cmdp.System;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            bool needSaving = false;

            try
            {
                string newpath;
                XmlElement elemSettings;
                XmlElement elemStack;
                XmlElement elemSystem;
                string location_path;
                XmlElement elemModule;
                XmlElement elemChild;

                using (AcquitySettingsLock loc = new AcquitySettingsLock())
                {
                    // A missing file throws here. The catch below logs it, the fields keep their
                    // defaults and nothing is created.
                    doc.Load(AcquitySettings.SettingsFilePath);
                    
                    newpath = "/Settings";
                    elemSettings = (XmlElement)doc.SelectSingleNode(newpath);
                    if (elemSettings == null)
                    {
                        elemSettings = doc.CreateElement("Settings");
                        doc.AppendChild(elemSettings);
                        // needSaving gathers every change made below, so the file is written at
                        // most once, and not at all when every element was already present.
                        needSaving = true;
                    }

                    newpath = newpath + "/InstrumentStack";
                    elemStack = (XmlElement)doc.SelectSingleNode(newpath);
                    if (elemStack == null)
                    {
                        elemStack = doc.CreateElement("InstrumentStack");
                        elemSettings.AppendChild(elemStack);
                        needSaving = true;
                    }
                    
                    // The system element is looked up and, if absent, created under
                    // InstrumentStack. Elements for other systems are left alone.
                    elemSystem = (XmlElement)doc.SelectSingleNode(newpath + "/" + this.SystemElementName());
                    if (elemSystem == null)
                    {
                        elemSystem = doc.CreateElement(this.SystemElementName());
                        elemStack.AppendChild(elemSystem);
                        needSaving = true;
                    }

                    // The module elements and the final save are all inside this block. With an
                    // empty module name, any Settings, InstrumentStack or system element created
                    // above is therefore not written.
                    if (moduleName.Length > 0)
                    {
                        location_path = newpath + "/" + this.SystemElementName() + "/" + moduleName;
                        // Created empty if absent. Its Location, Position and Hidden children are
                        // filled in below.
                        elemModule = (XmlElement)doc.SelectSingleNode(location_path);
                        if (elemModule == null)
                        {
                            elemModule = doc.CreateElement(moduleName);
                            elemSystem.AppendChild(elemModule);
                            needSaving = true;
                        }

                        location_path = "/Settings/InstrumentStack/" + this.SystemElementName() + "/" + moduleName + "/Location";
                        elemChild = (XmlElement)doc.SelectSingleNode(location_path);
                        if (elemChild != null)
                        {
                            // Starts at None, so text that matches nothing yields None rather than
                            // the default. Matching is exact and case-sensitive: Center maps to
                            // SecondStack and RightMost to ThirdStack. Otherwise the text must
                            // equal an enum name, e.g. ThirdStack gives ThirdStack but thirdstack
                            // gives None.
                            location = StackLocation.None;
                            if (elemChild.InnerText == "Center") //earlier value "Center"
                                location = StackLocation.SecondStack;
                            else if (elemChild.InnerText == "RightMost") //earlier value "RightMost"
                                location = StackLocation.ThirdStack;
                            else
                            {
                                //adding this logic to fix issues with InstrumentStackSetting being saved when it isn't needed since we are
                                //just examining the info from the XML file
                                string[] names = Enum.GetNames(typeof(StackLocation));
                                foreach (string s in names) //for each possible stack location
                                {
                                    if (elemChild.InnerText == s)   // we've found our location
                                    {
                                        location = (StackLocation)Enum.Parse(typeof(StackLocation), s);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //for the modules settings such as Location and Position and Hidden
                            //there used to be only one copy directly under the module node,
                            //so if we don't find entries under the system
                            //for a given module, we are looking for one in this old location
                            //and copy the old ones to this new location
                            //so that we won't find a missing data in the next run
                            location_path = "/Settings/InstrumentStack/" + moduleName + "/Location";
                            elemChild = (XmlElement)doc.SelectSingleNode(location_path);
                            // Text in the old layout is parsed with the same rules as above.
                            if (elemChild != null)
                            {
                                location = StackLocation.None;
                                if (elemChild.InnerText == "Center") //earlier value "Center"
                                    location = StackLocation.SecondStack;
                                else if (elemChild.InnerText == "RightMost") //earlier value "RightMost"
                                    location = StackLocation.ThirdStack;
                                else
                                {
                                    //adding this logic to fix issues with InstrumentStackSetting being saved when it isn't needed since we are
                                    //just examining the info from the XML file
                                    string[] names = Enum.GetNames(typeof(StackLocation));
                                    foreach (string s in names) //for each possible stack location
                                    {
                                        if (elemChild.InnerText == s)   // we've found our location
                                        {
                                            location = (StackLocation)Enum.Parse(typeof(StackLocation), s);
                                            break;
                                        }
                                    }
                                }
                            }


                            // Written whether or not the old entry existed, so a module with no
                            // data gets its current location stored on its first load.
                            elemChild = doc.CreateElement("Location");
                            elemChild.InnerText = location.ToString("g");
                            if (!string.IsNullOrEmpty(elemChild.InnerText))
                            {
                                elemModule.AppendChild(elemChild);
                                needSaving = true;
                            }
                        }

                        location_path = "/Settings/InstrumentStack/" + this.SystemElementName() + "/" + moduleName + "/Position";
                        elemChild = (XmlElement)doc.SelectSingleNode(location_path);
                        // int.Parse throws on non-numeric text. The outer catch then logs it,
                        // Hidden is never read and nothing from this Load is saved.
                        if (elemChild != null)
                            position = int.Parse(elemChild.InnerText);
                        else
                        {
                            location_path = "/Settings/InstrumentStack/" + moduleName + "/Position";
                            // The old-layout position is used when present; otherwise the current
                            // value stays.
                            elemChild = (XmlElement)doc.SelectSingleNode(location_path);
                            if (elemChild != null)
                                position = int.Parse(elemChild.InnerText);

                            // As with Location, the current position, old or default, is copied
                            // under the system element. For example, with no entries at all and
                            // the one-argument constructor, 3 is written.
                            elemChild = doc.CreateElement("Position");
                            elemChild.InnerText = string.Format("{0}", position);
                            elemModule.AppendChild(elemChild);
                            needSaving = true;
                        }

                        location_path = "/Settings/InstrumentStack/" + this.SystemElementName() + "/" + moduleName + "/Hidden";
                        elemChild = (XmlElement)doc.SelectSingleNode(location_path);
                        if (elemChild != null)
                            hidden = elemChild.InnerText == "true";
                        else
                        {
                            location_path = "/Settings/InstrumentStack/" + moduleName + "/Hidden";
                            elemChild = (XmlElement)doc.SelectSingleNode(location_path);
                            if (elemChild != null)
                                hidden = elemChild.InnerText == "true";

                            elemChild = doc.CreateElement("Hidden");
                            elemChild.InnerText = hidden ? "true" : "false";
                            elemModule.AppendChild(elemChild);
                            needSaving = true;
                        }

                        if (needSaving)
                        {
                            // Skipped when every element was found, so a plain read leaves the
                            // file untouched.
                            doc.Save(AcquitySettings.SettingsFilePath);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex, "Error in Instrument Stack Settings");
            }
        }

        /// <summary>
        /// save Location and position by system and module name to the xml file.
        /// </summary>
        private void Save()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                string location_path;
                string valueText;
                XmlElement elemChild;

                using (AcquitySettingsLock loc = new AcquitySettingsLock())
                {
                    // Save never creates elements. It only updates the Location, Position and
                    // Hidden nodes that Load created, and does nothing if the file is missing.
                    if (File.Exists(AcquitySettings.SettingsFilePath))
                    {
                        doc.Load(AcquitySettings.SettingsFilePath);

                        location_path = "/Settings/InstrumentStack/" + this.SystemElementName() + "/" + moduleName + "/Location";
                        valueText = location.ToString("g");
                        // This fallback keeps the Location node from ever being given empty text.
                        if (string.IsNullOrEmpty(valueText))
                            valueText = StackLocation.None.ToString("g");
                        elemChild = (XmlElement)doc.SelectSingleNode(location_path);
                        if (elemChild != null)
                            elemChild.InnerText = valueText;

                        location_path = "/Settings/InstrumentStack/" + this.SystemElementName() + "/" + moduleName + "/Position";
                        elemChild = (XmlElement)doc.SelectSingleNode(location_path);
                        if (elemChild != null)
                            elemChild.InnerText = string.Format("{0}", position);

                        location_path = "/Settings/InstrumentStack/" + this.SystemElementName() + "/" + moduleName + "/Hidden";
                        elemChild = (XmlElement)doc.SelectSingleNode(location_path);
                        if (elemChild != null)
                            elemChild.InnerText = hidden ? "true" : "false";

                        // The file is written whenever it exists, even if none of the three nodes
                        // was found.
                        doc.Save(AcquitySettings.SettingsFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The property keeps its new in-memory value even if the
                // file was not updated.
                TraceLog.WriteException(ex, "Error saving Instrument Stack Settings");
            }
        }


    }
}
