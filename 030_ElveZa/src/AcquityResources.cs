using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using Microsoft.Win32;

namespace ElveZa
{
    /// <summary>
    /// Punch attribute to trigger (two-pass) resource init routine post-install.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class InitializeResourcesAttribute : System.Attribute {}

    /// <summary>
    /// The AcquityResources class provides functionality to localize strings from resx files and ICS resources.
    /// </summary>
    public class AcquityResources
    {
        static Hashtable _ics;

        /// <summary>
        /// Set current Thread UI culture based on registry.
        /// </summary>
        public static void SetCulture()
        {
            // The UI culture comes from the neutral culture string; calling NeutralCulture first
            // also runs GetCulture and fixes both values.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(NeutralCulture, true);

            // "zh-CHS" and "zh-CHT" are neutral names that cannot form a specific culture, so they
            // are mapped to "zh-CN" and "zh-TW" for formatting.
            if (Culture == "zh-CHS")
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("zh-CN");
            }
            else if (Culture == "zh-CHT")
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("zh-TW");
            }
            else
            {
                CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture(Culture);
                // Any English culture, including "en-GB", gets the US-style short date "M/d/yyyy".
                if (Culture.StartsWith("en"))
                    cultureInfo.DateTimeFormat.ShortDatePattern = "M/d/yyyy";
                Thread.CurrentThread.CurrentCulture = cultureInfo;
            }
        }

        /// <summary>
        /// The Initialize method initializes a ResourceManager.
        /// The ResourceManager's BaseName will have the assembly name prefixed to the given name if not already prefixed.
        /// </summary>
        protected static ResourceManager Initialize(string nm, System.Reflection.Assembly a)
        {
            // The culture is set on the calling thread before the manager is built so lookups from
            // this thread use the chosen UI language.
            SetCulture();

            // Empower team decided to prefix the assembly name of the core resource files
            // to this class's nested resource name enum's to avoid the possibility of 
            // string collisions.
            if (!nm.StartsWith(BaseNamePrefix))
                nm = BaseNamePrefix + nm;

            return new ResourceManager(nm, a);
        }

        /// <summary>
        /// Match a language to a language code
        /// </summary>
        static bool ApplyLanguageCode(string code)
        {
            // True means the code is recognized; "E" and "X" are accepted but leave the cultures
            // as read from the thread.
            switch (code.ToUpper())
            {
                case "E": // English - use default locale (could be anything)
                    return true;

                case "J": // Japanese
                    _neutralCulture = "ja-JP";
                    _culture = "ja-JP";
                    return true;

                case "K": // Korean
                    _neutralCulture = "ko-KR";
                    _culture = "ko-KR";
                    return true;

                case "C": // Chinese - use simplified
                    _neutralCulture = "zh-CHS";
                    _culture = "zh-CHS";
                    return true;

                case "X": // XP client - use default locale (could be anything)
                    return true;
            }

            // An unrecognized or empty code returns false, which makes GetCulture read the stored
            // registry setting instead.
            return false;
        }

        /// <summary>
        /// Get the (cached) language derived from the OS culture or the SetupVersion command line parameters.
        /// </summary>
        static void GetCulture()
        {
            lock (resourceLock)
            {
                // The culture is fixed once per process; later command-line or registry changes
                // are not seen after the first call.
                if (_culture == null)
                {                    
                    // Thread cultures are the defaults, overridden only by a recognized language
                    // code.
                    _neutralCulture = Thread.CurrentThread.CurrentUICulture.ToString();
                    _culture        = Thread.CurrentThread.CurrentCulture.ToString();

                    try
                    {
                        AcquityCommandLineParameters cmd = new AcquityCommandLineParameters();
                        AcquityCommandLineParser.ParseCommandLine(Environment.GetCommandLineArgs(), ref cmd);

                        // cmd.Language is used with ToUpper, so a null language here throws, and
                        // the empty finally block lets that exception leave the getter with the
                        // cultures already set to the thread values.
                        if (ApplyLanguageCode(cmd.Language))
                        {
                            cmd.Language = cmd.Language.ToUpper();

                            // persist the setting ready for the post-install language resource finalizer
                            Registry.LocalMachine.CreateSubKey("SOFTWARE\\Talrelor\\Empower");
                            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Empower", true))
                            {
                                // SetupVersion carries the language as a "-X" suffix, for example
                                // "2154-J".
                                string version = (string)key.GetValue("SetupVersion");
                                if (version == null)
                                {
                                    // With no stored value and English chosen, nothing is written.
                                    if (cmd.Language != "E")
                                        version = "2154-" + cmd.Language;
                                }
                                else
                                {
                                    // The suffix is whatever follows the last dash, so "2154-J"
                                    // with "K" becomes "2154-K" and with "E" becomes "2154".
                                    int i = version.LastIndexOf("-");
                                    if (i > 0)
                                    {
                                        if (cmd.Language == "E")
                                            version = version.Substring(0, i);
                                        else
                                            version = version.Substring(0, i + 1) + cmd.Language;
                                    }
                                    else
                                    {
                                        if(cmd.Language != "E")
                                            version = version + "-" + cmd.Language;
                                    }
                                }
                                if (version != null)
                                    key.SetValue("SetupVersion", version);
                            }
                        }
                        else
                        {
                            // Without a recognized command-line code, only the stored suffix
                            // selects the language; an absent key or value keeps the thread
                            // cultures.
                            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Empower", false))
                            {
                                if (key != null)
                                {
                                    string version = (string)key.GetValue("SetupVersion", string.Empty);
                                    if (version.EndsWith("-J"))
                                        ApplyLanguageCode("J");
                                    else if (version.EndsWith("-K"))
                                        ApplyLanguageCode("K");
                                    else if (version.EndsWith("-C"))
                                        ApplyLanguageCode("C");
                                    else if (version.EndsWith("-X"))
                                        ApplyLanguageCode("X");
                                }
                            }
                        }
                    }
                    finally
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The value for the language culture. Takes the for Empower 'neutralCulture-specificCulture' i.e. fr-FR.
        /// If for some reason the culture value had not been set, return the the System's language culture.
        /// </summary>
        public static string NeutralCulture
        {
            get
            {
                GetCulture();
                return _neutralCulture;
            }
        }

        /// <summary>
        /// The value for the language code.  Returns the Empower specific cultural setting i.e. fr-FR.
        /// If for some reason the culture value had not been set, return the the System's language code.
        /// </summary>
        public static string Culture
        {
            get
            {
                GetCulture();
                return _culture;
            }
        }

        /// <summary>
        /// The number formatter based on CurrentInfo.
        /// </summary>
        public static NumberFormatInfo NumericFormat
        {
            get { return numericFormat; }
        }

        /// <summary>
        /// The date formatter based on CurrentInfo.
        /// </summary>
        public static DateTimeFormatInfo DateTimeFormat
        {
            get { return dtFormat; }
        }


        /// <summary>
        /// Number formatter based on CurrentInfo.
        /// </summary>
        public static NumberFormatInfo numericFormat = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();

        /// <summary>
        /// Date formatter based on CurrentInfo.
        /// </summary>
        public static DateTimeFormatInfo dtFormat = (DateTimeFormatInfo)DateTimeFormatInfo.CurrentInfo.Clone();



        private static string _neutralCulture = null;
        private static string _culture = null;

        /// <summary>
        /// The BaseName prefix of the assembly of the resx.
        /// This prefix id prepended to resource names in class's nested resource name enum's to avoid the possibility of string collisions.
        /// </summary>
        public static string BaseNamePrefix
        {
            get { return "ElveZa."; }
        }

        /// <summary>
        /// During the Acquity_DefaultResource.ICSResources tag units are transposed to the
        /// Empower default language, which maybe English. This prefix is the namespace of Acquity
        /// support module resources, which in the case of an Empower default of English, are the
        /// translated (prefix) resources that are expected to be complete for initial release.
        /// </summary>
        public static string FallbackBaseNamePrefix
        {
            get { return "ElveZa."; }
        }

		/// <summary>
		/// lock object for atomic language determination
		/// </summary>
		static object resourceLock = new object();

        #region enums
        /// <summary>
        /// LocalLanguage enum contains the list of language codes.
        /// </summary>
        public enum LocalLanguage
        {
            /// <summary>
            /// English language code E.
            /// </summary>
            English=0,
            /// <summary>
            /// Japanese language code J.
            /// </summary>
            Japanese=1,
            /// <summary>
            /// Chinese language code C.
            /// </summary>
            Chinese=2,
            /// <summary>
            /// Korean language code K.
            /// </summary>
            Korean=3,
            /// <summary>
            /// Pseudo language code P.
            /// </summary>
            Pseudo=4
        };

        /// <summary>
        /// The language being used by Empower.
        /// </summary>
        public static LocalLanguage Language
        {
            get 
            {
                LocalLanguage localLanguage = LocalLanguage.English;

                if (NeutralCulture.StartsWith("ja"))
                {
                    localLanguage = LocalLanguage.Japanese;
                }
                else if (NeutralCulture.StartsWith("ko"))
                {
                    localLanguage = LocalLanguage.Korean;
                }
                else if (NeutralCulture.StartsWith("zh"))
                {
                    localLanguage = LocalLanguage.Chinese;
                }
                else
                {
                    localLanguage = LocalLanguage.English;
                }
                return localLanguage;
            }
        }
        #endregion
		/// <summary>
		/// Add ICS resource
		/// </summary>
		public static void AddICSResources(string instType, string token, string filename)
		{
			// The lazy creation is outside the lock, so two first calls on different threads can
			// each create a table.
			if(_ics == null)
				_ics = new Hashtable();

            bool installed = false;
            string keyName = string.Format(@"SOFTWARE\Talrelor\Instruments\{0}", instType);

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName, false))
            {
                installed = key != null;
            }
            
            // The first registration for a token wins; later calls with the same token are
            // ignored.
            if(installed && !_ics.ContainsKey(token))
			{
				ICSResources r = new ICSResources(instType, token, filename);
				// Only resources that loaded an XML file are stored, so a failed load can be
				// retried with the same token.
				if(r.Initialized)
				{
					lock(_ics)
					{
						_ics.Add(token, r);
					}
				}
			}
		}
        /// <summary>
        /// Add ICS resource with custom file name support
        /// </summary>
        public static void AddICSResources(string instType, string token, string coreFilename, string customFilename)
        {
            if (_ics == null)
                _ics = new Hashtable();

            bool installed = false;
            string keyName = string.Format(@"SOFTWARE\Talrelor\Instruments\{0}", instType);

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName, false))
            {
                installed = key != null;
            }

            if (installed && !_ics.ContainsKey(token))
            {
                // Unlike the three-argument overload, this stores the entry even when no file
                // loaded, blocking retries for that token.
                ICSResources r = new ICSResources(instType, token, coreFilename, customFilename);
				lock(_ics)
				{
					_ics.Add(token, r);
				}
			}
		}
        /// <summary>
        /// Returns the string requested.
        /// If the resource type is null, this function will return nothing.
        /// If the string cannot be found in the resource, the resource name followed by ": &lt;not found&gt;" will be returned for debugging purposes.
        /// </summary>
        /// <param name="resourceName">The resource entry string.</param>
        /// <param name="nm">The string passed to the resource manager as the base name</param>
        /// <param name="a">The assembly.</param>
        /// <param name="rm">A reference to the resource manager to load the resource.</param>
        public static string GetString(string resourceName, string nm, Assembly a, ref ResourceManager rm)
        {
            string s = "";
            try
            {

                // A null result is turned into the not-found path so callers always get a visible
                // marker instead of null.
                s = rm.GetString(resourceName);
                if (s == null)
                    throw new MissingManifestResourceException();
            }
            catch (MissingManifestResourceException)
            {
                s = resourceName + ": <not found>";
            }
            catch (System.Exception)
            {
                // Any other failure, such as a null manager, yields an empty string.
                s = "";
            }
            ReplaceEscapedChars(ref s);
            return s;
        }


        /// <summary>
        /// Returns the string requested.
        /// If the resource type is null, this function will return nothing.
        /// If the string cannot be found in the resource, the resource name followed by ": &lt;not found&gt;" will be returned for debugging purposes.
        /// </summary>
        /// <param name="resourceName">The resource entry string.</param>
        /// <param name="rm">A reference to an extant resource manager to load the resource.</param>
        public static string GetString(string resourceName, ResourceManager rm)
        {
            string s = "";
            try
            {
                s = rm.GetString(resourceName);
                if (s == null)
                    throw new MissingManifestResourceException();
            }
            catch (MissingManifestResourceException)
            {
                s = resourceName + ": <not found>";
            }
            catch (System.Exception)
            {
                s = "";
            }
            ReplaceEscapedChars(ref s);
            return s;
        }

        private static void ReplaceEscapedChars(ref string s)
        {
            // Only the two-character sequences "\n" and "\r" become real line breaks; other
            // backslash sequences stay as written.
            if (s != null && s.IndexOf("\\") >= 0)
            {
                s = s.Replace("\\n", "\n");
                s = s.Replace("\\r", "\r");
            }
        }

        /// <summary>
        /// ICS Enumerations
        /// </summary>
        public static string GetICSEnumeration(string icsName, string typeName, string id)
        {
            System.Xml.XmlNode n = null;

            // typeName and id are inserted into the XPath unescaped, so a quote in either breaks
            // the query.
            string path = string.Format("//Type[@name='{0}']/Enum[@id='{1}']/@value", typeName, id);

            // A null name searches every registered resource and returns the first match in
            // hashtable order, which is not registration order.
            if (icsName == null)
            {
                // This throws if no resource has been added yet, because the table is still null.
                foreach (object obj in _ics.Values)
                {
                    ICSResources ics = (ICSResources)obj;
                    if (ics.Xml != null)
                    {
                        n = ics.Xml.SelectSingleNode(path);
                        if (n != null)
                            break;
                    }
                }
            }
            else
            {
                ICSResources ics = (ICSResources)_ics[icsName];

                if(ics != null && ics.Xml != null)
                    n = ics.Xml.SelectSingleNode(path);
            }

            // Null, not an empty string, signals that no resource defined the value.
            if (n == null)
                return null;
            else
                return n.InnerText;
        }

        /// <summary>
        /// Return a string for use in the Localization attribute of ICS tags.
        /// </summary>
        public static string TwoCharLanguageCode
        {
            get
            {
                string cultureCode = "en";

                if (Language == LocalLanguage.Japanese)
                    cultureCode = "ja";
                else if (Language == LocalLanguage.Korean)
                    cultureCode = "ko";
                else if (Language == LocalLanguage.Chinese)
                    cultureCode = "zh-CHS";
                else
                    cultureCode = "en";

                return cultureCode;
            }
        }
    }


    /// <summary>
    /// Loads one ICS XML resource from the HTML directory, trying the current language folder and
    /// then the English folder.
    /// </summary>
    class ICSResources
    {
        /// <summary>
        /// The HTML directory is read once and shared by all instances for the life of the process.
        /// </summary>
        private static string _HTMLDirectory = null;

        private string _FileName = null;
        private string _CustomFileName = null;
        private string _FilePath = null;

        private System.Xml.XmlDocument _Xml = null;

        private string _Token = null;

		private bool initialized = false;

        public ICSResources(string instType, string token, string filename)
        {
            if (_HTMLDirectory == null)
            {
                _HTMLDirectory = AcquitySettings.ReadHTMLDirectory();
            }

            _Token = token;
            _FileName = filename;
            // Files are looked up under {HTML directory}\{instType}\{language code}\{file}.
            _FilePath = _HTMLDirectory + @"\" + instType;

            Initialize();
        }

        public ICSResources(string instType, string token, string coreFilename, string customFilename)
        {
            if (_HTMLDirectory == null)
            {
                _HTMLDirectory = AcquitySettings.ReadHTMLDirectory();
            }

            _Token = token;
            // With no core file the custom file becomes the main file and no merge file is kept.
            _FileName = (string.IsNullOrEmpty(coreFilename)) ? customFilename : coreFilename;
            if (!string.IsNullOrEmpty(coreFilename))
                _CustomFileName = customFilename;
            _FilePath = _HTMLDirectory + @"\" + instType;

            Initialize();
        }

        public string FileName
        {
            get { return _FileName; }
        }

        public string AbsoluteFileName
        {
            get { return string.Format(@"{0}\{1}\{2}", _FilePath, AcquityResources.TwoCharLanguageCode, _FileName); }
        }

        public string AbsoluteCustomFileName
        {
            get 
            {
                if (string.IsNullOrEmpty(_CustomFileName))
                    return null;
                return string.Format(@"{0}\{1}\{2}", _FilePath, AcquityResources.TwoCharLanguageCode, _CustomFileName); 
            }
        }

        public string FallbackFileName
        {
            get { return string.Format(@"{0}\en\{1}", _FilePath, _FileName); }
        }

        public System.Xml.XmlDocument Xml
        {
            get { return _Xml; }
        }

        public string Token
        {
            get { return _Token; }
        }

        private void Initialize()
        {
            // Repeated calls after a successful load do nothing.
            if (_Xml != null)
                return;

            System.IO.FileStream fs = null;
            System.IO.FileStream cfs = null;
            
            try
            {
                // Open ICS resource xml
                if(System.IO.File.Exists(AbsoluteFileName))
                    fs = System.IO.File.Open(AbsoluteFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                // A custom file is opened only when the language-specific core file opened; a
                // fallback core file is never merged.
                if (fs == null)
                    TraceLog.Write(TraceLevel.Error, string.Format("Failed to open {0}", AbsoluteFileName), "Resources");
                else if (!string.IsNullOrEmpty(AbsoluteCustomFileName))
                {
                    // Open custom resource if present, otherwise leave it null
                    try
                    {
                        cfs = System.IO.File.Open(AbsoluteCustomFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    }
                    catch (System.Exception ex)
                    {
                        TraceLog.WriteException(ex, string.Format("Error opening {0}", AbsoluteCustomFileName));
                        cfs = null;
                    }
                }
            }
            catch (System.Exception ex)
            {
                TraceLog.WriteException(ex, string.Format("Error opening {0}", AbsoluteFileName));
                fs = null;
            }

            // The English fallback is tried only when the language-specific file could not be
            // opened.
            if (fs == null)
            {
                // Open Fallback ICS resource xml (i.e. the English version)
                try
                {
                    if(System.IO.File.Exists(FallbackFileName))
                        fs = System.IO.File.Open(FallbackFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                    if (fs == null)
                        TraceLog.Write(TraceLevel.Error, string.Format("Failed to open fallback {0}", FallbackFileName), "Resources");
                    else
                        TraceLog.Write(TraceLevel.Error, string.Format("Opened fallback {0}", FallbackFileName), "Resources");
                }
                catch (System.Exception ex)
                {
                    TraceLog.WriteException(ex, string.Format("Error opening fallback {0}", FallbackFileName));
                    fs = null;
                }
            }

            if (fs != null)
            {
                // Load above resource into xml document
                _Xml = new System.Xml.XmlDocument();

                // A malformed file throws out of the constructor, leaving the open streams
                // unclosed.
                _Xml.Load(fs);

                if (cfs != null)
                {
                    System.Xml.XmlDocument cxml = new System.Xml.XmlDocument();
                    cxml.Load(cfs);
                    cfs.Close();
                    // Custom TypeCollection nodes are appended to the core ICSResources element,
                    // so lookups by SelectSingleNode find the core entry before any custom entry
                    // with the same name and id.
                    System.Xml.XmlNode xmlRootNode = _Xml.DocumentElement.SelectSingleNode("//ICSResources");
                    System.Xml.XmlNodeList xmlTypeNodes = cxml.DocumentElement.SelectNodes("//ICSResources/TypeCollection");

                    foreach (System.Xml.XmlNode typeNode in xmlTypeNodes)
                    {
                        System.Xml.XmlNode newTypeNode = _Xml.ImportNode(typeNode, true);
                        xmlRootNode.AppendChild(newTypeNode);
                    }
                }
                fs.Close();
				initialized = true;

            }
        }

		public bool Initialized
		{
			get { return initialized; }
		}
    }

}
