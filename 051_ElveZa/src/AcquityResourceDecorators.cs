/*
 * Resolves and applies the application's display language, builds ResourceManagers for localized
 * strings, and keeps a table of per-instrument resource sets. The culture is resolved once,
 * lazily, by GetCulture when NeutralCulture or Culture is first read. It defaults to English with
 * Canadian conventions and is replaced either by a language code from the command line, which is
 * also written back to the registry, or by the suffix of the registry's SetupVersion value.
 * SetCulture pushes that choice onto the calling thread and runs inside Initialize before each
 * ResourceManager is created. GetString turns missing resources into visible placeholders, and
 * AddICSResources and GetICSEnumeration register and query XML instrument resources by token.
 */
using System;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ElveZa
{
	/// <summary>
	/// Used to decorate any class that wants to initialize resources
	/// </summary>
	/// <remarks>
	/// The CodeDom generated resource file for designer support will set a static ResourceManager instance on any class that is decorated with
	/// this attribute.
	/// </remarks>
	[AttributeUsage(AttributeTargets.Class)]
	public class InitializeResourcesAttribute : Attribute
	{
		public InitializeResourcesAttribute()
			: base()
		{
		}
	}


	/// <summary>
	/// Resources that are DLL specific should subclass AcquityResources
	/// in the top-level namespace of the assembly.
	/// </summary>
	public class AcquityResources
	{
		/// <summary>
		/// Both stay null until GetCulture runs; a null _culture marks the culture as not yet
		/// resolved.
		/// </summary>
		static private string _neutralCulture = null;
		static private string _culture = null;
		/// <summary>
		/// Guards the one-time culture resolution against concurrent first reads.
		/// </summary>
		static private object resourceLock = new object();
		/// <summary>
		/// Maps tokens to ICSResources; created by the first AddICSResources call.
		/// </summary>
		static private Hashtable _ics;
        /// <summary>
        /// Language returns Pseudo for the X code, which sets the culture to en-US.
        /// </summary>
        public enum LocalLanguage { English, Japanese, Chinese, Korean, Pseudo };

        #region SetCulture
        /// <summary>
        ///  SetCulture()
        ///  sets the current thread's culture based on the language *without* any country code
        ///  ie. "ja" or "ko"
        /// </summary>
        public static void SetCulture()
        {
            // The UI culture takes the neutral name, for example "ja", so resources are found by
            // language. The formatting culture is made specific: the Chinese names are mapped to
            // zh-CN or zh-TW, and every other name goes through CreateSpecificCulture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(NeutralCulture, true);

            if (Culture == "zh-CHS")
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("zh-CN");
            else if (Culture == "zh-CHT")
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("zh-TW");
            else
            {
                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture(Culture);
                // English cultures, including the en-CA default, get the month-first M/d/yyyy
                // short date pattern.
                if (Culture.StartsWith("en"))
                    ci.DateTimeFormat.ShortDatePattern = "M/d/yyyy";
                System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            }

        }
        #endregion

        #region Initialize
        /// <summary>
        /// Sets the culture and creates a new ResourceManager for a particular type of resources.
        /// </summary>
        /// <param name="nm">Base name of the resources, either in full or just its last component</param>
        protected static ResourceManager Initialize(string nm, Assembly a)
        {
            // Runs on every Initialize, so each ResourceManager creation reapplies the culture to
            // the current thread.
            SetCulture();

            // This allows the caller to either pass in the full base name, or just the last component
            if (!nm.StartsWith(AcquityResources.BaseNamePrefix))
            {
                // Examples: "Foo.Bar.Strings" becomes "ElveZa.Strings"; "Strings" (no dot, n = -1)
                // becomes "ElveZa.Strings"; ".Strings" (n = 0) is kept whole, giving
                // "ElveZa..Strings"; "ElveZa.Strings" is left unchanged.
                int n = nm.LastIndexOf(".");
                if (n > 0)
                    nm = nm.Substring(n + 1);
                nm = AcquityResources.BaseNamePrefix + nm;
            }

            ResourceManager rm = new ResourceManager(nm, a);

            return rm;
        }
        #endregion

        public static LocalLanguage Language
        {
            get
            {
                LocalLanguage ll = LocalLanguage.English;
                // Only ja, ko and zh-CHS select their languages and en-US selects Pseudo; "en" and
                // any other name give English.
                switch (NeutralCulture)
                {
                    case "ja":
                        ll = LocalLanguage.Japanese;
                        break;
                    case "ko":
                        ll = LocalLanguage.Korean;
                        break;
                    case "zh-CHS":
                        ll = LocalLanguage.Chinese;
                        break;
                    case "en-US":
                        ll = LocalLanguage.Pseudo;
                        break;
                    default:
                        ll = LocalLanguage.English;
                        break;
                }
                return ll;
            }
        }

        #region icsResourceHandling

        public static void AddICSResources(string instType, string token, string filename)
        {
            // Nothing is registered unless the instrument type has a key under HKLM; the first
            // registration of a token wins, and later calls with the same token are ignored.
            if (_ics == null)
                _ics = new Hashtable();

            bool entryExists = false;
            string subkey = string.Format("SOFTWARE\\Talrelor\\Instruments\\{0}", instType);
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subkey, false))
            {
                entryExists = (key != null); // does the entry exist?
            }

            if (entryExists)
            {
                if (!_ics.ContainsKey(token))
                {
                    ICSResources ics = new ICSResources(instType, token, filename);
                    // This overload keeps only resources that report Initialized; the
                    // four-argument overload below adds them regardless.
                    if(ics.Initialized)
                        _ics.Add(token, ics);
                }
            }

        }


        public static void AddICSResources(string instType, string token, string coreFilename, string customFilename)
        {
            if (_ics == null)
                _ics = new Hashtable();

            bool entryExists = false;
            string subkey = string.Format("SOFTWARE\\Talrelor\\Instruments\\{0}", instType);
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subkey, false))
            {
                entryExists = (key != null); // does the entry exist?
            }

            if (entryExists)
            {
                if (!_ics.ContainsKey(token))
                {
                    ICSResources ics = new ICSResources(instType, token, coreFilename, customFilename);
                    _ics.Add(token, ics);
                }
            }

        }

        private static bool ApplyLanguageCode(string code)
        {
            // The comparison is case-insensitive. E returns true but changes nothing, leaving the
            // English defaults; unrecognized codes return false.
            switch (code.ToUpper())
            {
                case "E":
                    return true;
                case "J":
                    _neutralCulture = "ja";
                    _culture = "ja-JP";
                    return true;
                case "K":
                    _neutralCulture = "ko";
                    _culture = "ko-KR";
                    return true;
                case "C":
                    _neutralCulture = "zh-CHS";
                    _culture = "zh-CHS";
                    return true;
                case "X":
                    _neutralCulture = "en-US";
                    _culture = "en-US";
                    return true;
            }
            return false;
        }

        private static void GetCulture()
        {
            lock (resourceLock)
            {
                // assume English language and CAD conventions
                if (_culture == null)
                {
                    _neutralCulture = "en";
                    _culture = "en-CA";

                    // parse the command line for a language argument
                    try
                    {
                        // Any exception in this block, such as a null language code or denied
                        // registry access, is swallowed; the fields keep what was set before it,
                        // either the English defaults or an applied code.
                        AcquityCommandLineParameters p = default(AcquityCommandLineParameters);

                        AcquityCommandLineParser.ParseCommandLine(Environment.GetCommandLineArgs(), ref p);

                        // did they pass in a language parameter?
                        if (ApplyLanguageCode(p.Language))
                        {
                            // SetupVersion examples: no value with J gives a fixed prefix plus
                            // "-J"; "abc-K" with J gives "abc-J" and with E gives "abc"; "abc"
                            // with J gives "abc-J".
                            p.Language = p.Language.ToUpper();

                            // Save it to the registry
                            Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Talrelor\\Empower");
                            // The CreateSubKey call above ensures the key exists, so this writable
                            // open finds it.
                            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Empower", true))
                            {
                                string setupVersion = (string)key.GetValue("SetupVersion");
                                if (setupVersion == null)
                                {
                                    if (p.Language != "E")
                                        setupVersion = "2154-" + p.Language;
                                }
                                else
                                {
                                    int i = setupVersion.LastIndexOf("-");
                                    if (i > 0)
                                    {
                                        if (p.Language == "E")
                                            setupVersion = setupVersion.Substring(0, i);
                                        else
                                            setupVersion = setupVersion.Substring(0, i + 1) + p.Language;
                                    }
                                    else if (p.Language != "E")
                                        setupVersion = setupVersion + "-" + p.Language;
                                }

                                // Null only when there was no value and the code is E; in that
                                // case nothing is written.
                                if (setupVersion != null)
                                    key.SetValue("SetupVersion", setupVersion);
                            }
                        }
                        else
                        {
                            // Without a usable command-line code, the language follows the
                            // SetupVersion suffix; a value without a recognized suffix, or with
                            // -E, keeps English.
                            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Empower", false))
                            {
                                if (key != null)
                                {
                                    string setupVersion = (string)key.GetValue("SetupVersion");
                                    if (setupVersion.EndsWith("-J"))
                                        ApplyLanguageCode("J");
                                    else if (setupVersion.EndsWith("-K"))
                                        ApplyLanguageCode("K");
                                    else if (setupVersion.EndsWith("-C"))
                                        ApplyLanguageCode("C");
                                    else if (setupVersion.EndsWith("-X"))
                                        ApplyLanguageCode("X");
                                }
                            }
                        }
                    }
                    catch
                    {
                        // no op
                    }
                }
            }
        }

        public static string NeutralCulture
        {
            get
            {
                // Every read goes through GetCulture, which takes the lock even after the culture
                // is resolved.
                GetCulture();
                return _neutralCulture;
            }
        }

        public static string Culture
        {
            get
            {
                GetCulture();
                return _culture;
            }
        }

        /// <summary>
        /// Writable copies of the formatting info current when the class's static fields are
        /// initialized; later SetCulture calls do not change them.
        /// </summary>
        public static NumberFormatInfo numericFormat = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
        public static DateTimeFormatInfo dtFormat = (DateTimeFormatInfo)DateTimeFormatInfo.CurrentInfo.Clone();

        public static NumberFormatInfo NumericFormat
        {
            get { return numericFormat; }
        }

        public static DateTimeFormatInfo DateTimeFormat
        {
            get { return dtFormat; }
        }

        /// <summary>
        /// Gets the invariant base name for resources in assemblies that are shared and do not need per-instrument resources.
        /// </summary>
        public static string BaseNamePrefix
        {
            get { return "ElveZa."; }
        }

        /// <summary>
        /// Gets the base name for platform dependent fall back dlls.
        /// </summary>
        public static string FallbackBaseNamePrefix
        {
            get { return "ElveZa."; }
        }


        public static string GetString(string resourceName, string nm, Assembly a, ref ResourceManager rm)
        {
            string rslt = "";
            try
            {
                // A null result counts as missing. For example, "Title" with no entry yields
                // "Title: <not found>"; any other exception, such as one from a null rm, yields an
                // empty string.
                rslt = rm.GetString(resourceName);

                if (rslt == null)
                    throw new MissingManifestResourceException();
            }
            catch (MissingManifestResourceException)
            {
                rslt = resourceName + ": <not found>";
            }
            catch (Exception)
            {
                rslt = "";
            }

            ReplaceEscapedChars(ref rslt);

            return rslt;
        }

        public static string GetString(string resourceName, ResourceManager rm)
        {
            string rslt = "";
            try
            {
                // Same lookup and fallbacks as the four-argument overload above.
                rslt = rm.GetString(resourceName);

                if (rslt == null)
                    throw new MissingManifestResourceException();
            }
            catch (MissingManifestResourceException)
            {
                rslt = resourceName + ": <not found>";
            }
            catch (Exception)
            {
                rslt = "";
            }

            ReplaceEscapedChars(ref rslt);

            return rslt;
        }

        private static void ReplaceEscapedChars(ref string s)
        {
            // Turns the literal two-character sequences backslash-n and backslash-r stored in
            // resource text into real line-break characters; other backslash sequences are left as
            // they are.
            if ((s != null) && (s.IndexOf("\\") >= 0))
            {
                s = s.Replace("\\n", "\n");
                s = s.Replace("\\r", "\r");
            }
        }

        public static string GetICSEnumeration(string icsName, string typeName, string id)
        {
            System.Xml.XmlNode n = null;
            // Example: typeName "Mode" and id "2" give //Type[@name='Mode']/Enum[@id='2']/@value.
            string xpath = string.Format("//Type[@name='{0}']/Enum[@id='{1}']/@value", typeName, id);

            if (icsName == null)
            {
                // With no name, the registered sets are searched in Hashtable order, which is
                // unspecified, and the first match wins.
                foreach (ICSResources ics in _ics.Values)
                {
                    if (ics.Xml != null)
                    {
                        n = ics.Xml.SelectSingleNode(xpath);
                        if (n != null)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                ICSResources ics = (ICSResources)_ics[icsName];
                if (ics != null && ics.Xml != null)
                    n = ics.Xml.SelectSingleNode(xpath);
            }

            // Returns the value attribute's text, or null when no set matched.
            if (n == null)
                return null;
            else
                return n.InnerText;
        }
        #endregion
    }
}
