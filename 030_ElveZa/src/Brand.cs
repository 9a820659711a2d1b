/*
 * Holds the application's current brand as process-wide static state, and resolves brand-specific
 * strings and images from an XML resource in the UI assembly. The static constructor loads that
 * XML, collects the brand names and selects "Acquity". Set then looks up the Application,
 * SystemNode and HelpFile entries for the chosen brand and caches them in static fields. Each
 * lookup finds the Brand element by case-insensitive name and reads a child element whose text is
 * a resource key or an image file name. That resource comes from the assembly named by the child's
 * assy attribute, or else from the UI assembly. When the UI assembly cannot be loaded, each path
 * does nothing or returns empty or null.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Resources;

namespace ElveZa
{
    public class Brand
    {
        private static string brand = null;
        private static object sync = new object();
        /// <summary>
        /// Filled once by the static constructor from the name attribute of each Brand element;
        /// blank names are skipped.
        /// </summary>
        private static List<string> brandNames = new List<string>();
        /// <summary>
        /// Starts as an empty document and is replaced by the loaded resource; GetString and
        /// GetImage query it.
        /// </summary>
        private static XmlDocument brandXml = new XmlDocument();

        private static string application;
        private static string systemNodeText;
        private static string systemNodeTextInvariant;
        /// <summary>
        /// Empty means the brand gave no help file, which makes HelpFile use its SystemParameters
        /// fallbacks.
        /// </summary>
        private static string helpFile = "";

        static Brand()
        {
            lock (sync)
            {
                if (UIAssembly != null)
                {
                    if (brandNames.Count == 0)
                    {
                        Assembly ui = UIAssembly;
                        if (ui != null)
                        {
                            Stream xmldata = ui.GetManifestResourceStream("ElveZa.Brands.xml");
                            if (xmldata != null)
                            {
                                brandXml = new XmlDocument();
                                try
                                {
                                    brandXml.Load(xmldata);

                                    // The // axis matches Brand elements at any depth, not only
                                    // direct children of the root.
                                    XmlNodeList nl = brandXml.DocumentElement.SelectNodes("//Brand");
                                    foreach (XmlElement e in nl)
                                    {
                                        string name = e.GetAttribute("name");
                                        if (!string.IsNullOrEmpty(name))
                                            brandNames.Add(name);
                                    }
                                    // Runs inside the static constructor, so the default brand and
                                    // its cached strings are in place before any member of Brand
                                    // is first used.
                                    Brand.Set("Acquity");
                                }
                                catch (Exception) 
                                {
                                    ui = null;
                                }
                            }
                        }
                    }
                }
            }
        }

        public static string Get()
        {
            // Null until Set runs, and the static constructor calls Set only when the resource
            // loads.
            return brand;
        }

        public static void Set(string _brand)
        {
            if (UIAssembly != null)
            {
                // Stored even if no Brand element matches; the lookups below then yield empty
                // strings.
                brand = _brand;

                Application = GetString(brand, "Application");
                SystemNodeText = GetString(brand, "SystemNode");

                string helpFileString = GetString(brand, "HelpFile");
                // A brand without a HelpFile entry leaves helpFile empty, so HelpFile falls back
                // to the system-specific file.
                if (string.IsNullOrEmpty(helpFileString))
                    helpFile = "";
                else
                    helpFile = helpFileString;
                // SystemNode is read a second time inside an EnglishResourceContext, which is
                // disposed when the block ends.
                using (new EnglishResourceContext())
                {
                    SystemNodeTextInvariant = GetString(brand, "SystemNode");

                }
            }
        }

        public static Assembly UIAssembly
        {
            get
            {
                // Looked up on every access through AcquitySettings.LoadWithPartialName; a null
                // result disables all brand lookups.
                return AcquitySettings.LoadWithPartialName("ElveZa.UI");
            }
        }

        public static string HelpFile
        {
            get
            {
                // The SystemParameters fallbacks are reached only while helpFile is empty, which
                // means before Set has run or when the brand has no HelpFile entry.
                if (!string.IsNullOrEmpty(helpFile))
                    return helpFile;
                else if (SystemParameters.ToBool("IsTalrelorConsole"))
                    return "watersconsl.chm";
                else if (SystemParameters.ToBool("IsNano"))
                    return "nanoacqconsl.chm";
                else
                    return "acqconsl.chm";
            }
        }

        public static string HelpFileRoot
        {
            get
            {
                // Reads the field, not HelpFile, so no fallback applies and an empty field gives
                // "". The extension is cut at the first dot, so "acqconsl.chm" becomes "acqconsl".
                // A name starting with a dot (index 0) is kept whole.
                string helpFileRootName = helpFile;
                int index = helpFile.IndexOf('.');
                if (index > 0)
                    helpFileRootName = helpFileRootName.Substring(0, index);
                return helpFileRootName;
            }
        }

        public static Image AboutBoxImage
        {
            get
            {
                // Get() returns null before any Set, so no image is attempted then.
                if (UIAssembly != null && Get() != null)
                    return GetImage(Get(), "AboutBoxLogo");
                else
                    return null;
            }
        }

        public static Image SystemLogoImage
        {
            get
            {
                if (UIAssembly != null && Get() != null)
                    return GetImage(Get(), "SystemLogo");
                else
                    return null;
            }
        }

        static private Assembly GetResourceAssembly(XmlElement e)
        {
            Assembly ass = null;

            if (UIAssembly != null)
            {
                string assyName = e.GetAttribute("assy");
                if (!string.IsNullOrEmpty(assyName))
                    ass = AcquitySettings.LoadWithPartialName(assyName);
                // Falls back to the UI assembly when assy is missing or names an assembly that
                // cannot be loaded.
                if (ass == null)
                    ass = UIAssembly;
            }
            return ass;
        }

        static private Image GetImage(string brand, string imageName)
        {
            Bitmap bmp = null;
            try
            {
                if (UIAssembly != null)
                {
                    // translate() lowercases @name to match the lowered brand. The element text is
                    // a file name under ElveZa.Images.
                    XmlNode n = brandXml.DocumentElement.SelectSingleNode(string.Format("//Brand[translate(@name, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz')='{0}']/{1}", brand.ToLower(), imageName));
                    if (n != null)
                    {
                        Assembly ass = GetResourceAssembly((XmlElement)n);
                        Stream data = ass.GetManifestResourceStream("ElveZa.Images." + n.InnerText);
                        // A missing resource or an unreadable image throws into the catch below,
                        // which gives null.
                        bmp = new Bitmap(data);
                    }
                }

            }
            catch (Exception) { bmp = null; }

            return bmp;
        }

        static private string GetString(string brand, string resourceName)
        {
            // An empty result means there is no UI assembly or no matching element.
            string str = "";
            if (UIAssembly != null)
            {
                // Same case-insensitive match as GetImage: brand is lowered here and translate
                // lowers the name attribute, so "Acquity" finds name="ACQUITY".
                XmlNode n = brandXml.DocumentElement.SelectSingleNode(string.Format("//Brand[translate(@name, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz')='{0}']/{1}", brand.ToLower(), resourceName));
                if (n != null)
                {
                    XmlElement e = (XmlElement)n;
                    Assembly ass = GetResourceAssembly(e);
                    // Strings held by this assembly come from its own Resources class. Elsewhere
                    // the base name is the assy attribute, prefixed when needed, e.g. "UI" becomes
                    // "ElveZa.UI".
                    if (ass.FullName == Assembly.GetExecutingAssembly().FullName)
                        str = Resources.GetString(e.InnerText);
                    else
                    {
                        string assyName = e.GetAttribute("assy");
                        if (string.IsNullOrEmpty(assyName))
                            assyName = "ElveZa.UI";
                        if (!assyName.StartsWith("ElveZa"))
                            assyName = "ElveZa." + assyName;

                        ResourceManager rm = new ResourceManager(assyName, ass);
                        try
                        {
                            // ResourceManager.GetString returns null for a missing key, so str can
                            // be null here. A missing resources file throws, and the catch turns
                            // that into "".
                            str = rm.GetString(e.InnerText);
                        }
                        catch (Exception) { str = ""; }
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Written by Set but also publicly settable; the next Set overwrites it.
        /// </summary>
        static public string Application
        {
            get { return application; }
            set { application = value; }
        }

        static public string SystemNodeText
        {
            get { return systemNodeText; }
            set { systemNodeText = value; }
        }
        static public string SystemNodeTextInvariant
        {
            get { return systemNodeTextInvariant; }
            set { systemNodeTextInvariant = value; }
        }
    }
}
