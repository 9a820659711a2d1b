/*
 * Maps free-text section, system, form and property names onto XML element paths, and reads or
 * writes single setting values in a settings XmlDocument, creating any missing elements on write.
 * LoadSetting and StoreSetting encode names the same way and prefix the system name with
 * "System_", so a value stored with given arguments is found again by the same arguments. Neither
 * method loads or saves the file; callers do that while holding an I145_AcquitySettingsLock.
 * LoadWithPartialName resolves an assembly by simple name.
 */
using System;
using System.Reflection;
using System.IO;
using System.Collections;
using System.Threading;
using System.Xml;

namespace ElveZa
{
    public class I145_AcquitySettings
    {
        /// <summary>
        /// Turns a slash-separated name into a path of valid XML element names. '#', '@' and spaces
        /// become '_', then each segment is encoded with XmlConvert.EncodeLocalName and the slashes
        /// are kept. For example, "Pump A/Flow Rate" gives "Pump_A/Flow_Rate", and a segment "1st"
        /// becomes "_x0031_st" because a name cannot start with a digit.
        /// </summary>
        public static string ElementName(string src)
        {
            // Null and empty input is returned unchanged, which the callers use to tell "no form"
            // apart from a form name.
            if (String.IsNullOrEmpty(src))
                return src;

            string str = src;
            str = str.Replace("#", "_");
            str = str.Replace("@", "_");
            str = str.Replace(" ", "_");

            // Splitting before encoding keeps each slash out of EncodeLocalName, so it survives as
            // a path separator.
            string[] elements = str.Split('/');
            for (int i = 0; i < elements.Length; ++i)
                elements[i] = XmlConvert.EncodeLocalName(elements[i]);

            str = elements[0];
            for (int i = 1; i < elements.Length; ++i)
                str = str + "/" + elements[i];

            return str;
        }
        /// <summary>
        /// Returns the InnerText of the first element matching the built XPath, or null when none
        /// matches. The leading "//" lets the section sit at any depth. With system name "LC 2", no
        /// form, property "Temp" and section "Startup", the path is "//Startup/System_LC_2/Temp".
        /// </summary>
        public static string LoadSetting(XmlDocument settingsDoc, string sectionName, string formName, string propertyName)
        {
            #region method
            string     instrName = AcquitySettings.SystemName;
            // An empty system name maps to "System_none" in both LoadSetting and StoreSetting, so
            // they agree on it.
            if (String.IsNullOrEmpty(instrName)) instrName = "none";

            formName   = I145_AcquitySettings.ElementName(formName);
            instrName  = I145_AcquitySettings.ElementName(instrName);
            propertyName  = I145_AcquitySettings.ElementName(propertyName);

            instrName  = "System_" + instrName;

            // sectionName is not passed through ElementName, so it must already be a valid element
            // name.
            string xpath;
            if (String.IsNullOrEmpty(formName))
                xpath = String.Format("//{2}/{0}/{1}", instrName, propertyName, sectionName);
            else
                xpath = String.Format("//{3}/{0}/{1}/{2}", instrName, formName, propertyName, sectionName);

            XmlNode   propertyNode = settingsDoc.SelectSingleNode(xpath);

            if (propertyNode != null)
                return propertyNode.InnerText;
            else
                return null;
            #endregion
        }
        /// <summary>
        /// Writes setting below the first Settings element, finding or creating each level in turn:
        /// section, "System_" node, form, optional sub-section, then property. Existing elements
        /// are reused, so storing twice replaces the text rather than adding a duplicate. Without a
        /// Settings element, the call changes nothing.
        /// </summary>
        public static void StoreSetting(XmlDocument settingsDoc, string sectionName, string formName,  string propertyName,  string setting)
        {
            #region method
            string     instrName    = AcquitySettings.SystemName;
            if (String.IsNullOrEmpty(instrName)) instrName = "none";

            formName               = I145_AcquitySettings.ElementName(formName);
            propertyName           = I145_AcquitySettings.ElementName(propertyName);
            instrName              = I145_AcquitySettings.ElementName(instrName);

            instrName              = "System_" + instrName;

            XmlElement root        = settingsDoc.DocumentElement;

            XmlElement section     = (XmlElement)settingsDoc.SelectSingleNode("//Settings");
            if (section != null)
            {
                XmlElement sectionNode  = (XmlElement)section.SelectSingleNode(sectionName);
                if (sectionNode == null)
                {
                    sectionNode  = settingsDoc.CreateElement(sectionName);
                    section.AppendChild(sectionNode);
                }
                XmlElement instrNode   = (XmlElement)sectionNode.SelectSingleNode(instrName);
                if (instrNode == null)
                {
                    instrNode  = settingsDoc.CreateElement(instrName);
                    sectionNode.AppendChild(instrNode);
                }

                // sectionF takes the text after the first slash of formName. For example,
                // "Method/Gradient" gives form "Method" and sub-section "Gradient". A slash at
                // index 0 does not split.
                string sectionF = null;
                //form/section  this is for setting when type and name can not be change, containg a /
                if (!String.IsNullOrEmpty(formName))
                {
                    int slashPos = formName.IndexOf('/');
                    if (slashPos > 0)
                    {
                        sectionF = formName.Substring(slashPos + 1);
                        formName = formName.Substring(0, slashPos);
                    }
                }
                XmlElement propertyNode;
                // Plain form: the property goes directly under the form, and a property path such
                // as "a/b" is built level by level.
                if (sectionF == null && !String.IsNullOrEmpty(formName))
                {
                    XmlElement formNode = (XmlElement)instrNode.SelectSingleNode(formName);
                    if (formNode == null)
                    {
                        formNode = settingsDoc.CreateElement(formName);
                        instrNode.AppendChild(formNode);
                    }
                    propertyNode = (XmlElement)formNode.SelectSingleNode(propertyName);
                    if (propertyNode == null)
                    {
                        propertyNode = CreatePath(settingsDoc, formNode, propertyName);
                    }
                }
                else
                {
                    XmlElement formNode    = null;
                    if (!String.IsNullOrEmpty(formName))
                    {
                        formNode  = (XmlElement)instrNode.SelectSingleNode(formName);
                        if (formNode == null)
                        {
                            formNode  = settingsDoc.CreateElement(formName);
                            instrNode.AppendChild(formNode);
                        }
                    }
                    XmlElement spNode     = null;
                    if (!String.IsNullOrEmpty(sectionF))
                    {
                        // formNode is set here, because sectionF is only assigned when formName
                        // was non-empty.
                        spNode  = (XmlElement)formNode.SelectSingleNode(sectionF);
                        if (spNode == null)
                        {
                            spNode  = settingsDoc.CreateElement(sectionF);
                            formNode.AppendChild(spNode);
                        }
                        propertyNode  = (XmlElement)spNode.SelectSingleNode(propertyName);
                    }
                    else
                        propertyNode  = (XmlElement)instrNode.SelectSingleNode(propertyName);

                    if (propertyNode == null)
                    {
                        // A new property goes under the sub-section when there is one; otherwise
                        // it goes under the system node.
                        XmlElement  pf  = (spNode == null) ? instrNode : spNode;
                        if (propertyName.IndexOf('/') > 0)
                        {
                            propertyNode  = CreatePath(settingsDoc, pf, propertyName);
                        }
                        else
                        {
                            propertyNode  = settingsDoc.CreateElement(propertyName);
                            pf.AppendChild(propertyNode);
                        }
                    }
                }
                // Setting InnerText replaces any children of the property element with a single
                // text node.
                propertyNode.InnerText  = setting;
            }
            #endregion
        }
        /// <summary>
        /// Finds or creates the element path "a/b/c" below pf, one level at a time, reusing any
        /// levels that already exist.
        /// </summary>
        private static XmlElement CreatePath(XmlDocument settingsDoc, XmlElement pf, string propertyName)
        {
            string[] es = propertyName.Split(new char[]{'/'});
            foreach (string s in es)
            {
                XmlElement prop = (XmlElement)pf.SelectSingleNode(s);
                if (prop == null)
                {
                    prop  = settingsDoc.CreateElement(s);
                    pf.AppendChild(prop);
                }
                pf  = prop;
            }
            return pf;
        }
        /// <summary>
        /// Tries three sources in order. First, an already loaded assembly whose full name starts
        /// with partialName (ignoring case) and is followed by the end of the name or a comma, so
        /// "Foo" matches "Foo, Version=…" but not "FooBar". Second, an .exe or .dll in BinDirectory
        /// with that file name. Third, the highest-version DLL of that name under the GAC roots.
        /// Returns null when nothing matches.
        /// </summary>
        public static Assembly LoadWithPartialName(string partialName)
        {
            #region method
            Assembly[] a = AppDomain.CurrentDomain.GetAssemblies();

            foreach (Assembly aa in a)
                if (aa.FullName.ToUpper().StartsWith(partialName.ToUpper()) &&
                    (aa.FullName.Length == partialName.Length || aa.FullName[partialName.Length] == ','))
                    return aa;

            // Search for the name plain in the same folder as the instrument
            string inv = AcquitySettings.BinDirectory;
            // .exe files are listed before .dll files, so an executable wins over a DLL of the
            // same name.
            ArrayList fs = new ArrayList(Directory.GetFiles(inv, "*.exe"));
            fs.AddRange(Directory.GetFiles(inv, "*.dll"));

            foreach (string f in fs)
            {
                string name = Path.GetFileNameWithoutExtension(f);
                if (name.ToUpper() == partialName.ToUpper())
                {
                    Assembly assembly = Assembly.LoadFile(f);
                    if (assembly != null)
                        return assembly;
                }
            }

            // Search in GAC
            Assembly found = null;
            AssemblyName an = null;

            string[] gacs = new string[]{@"c:\windows\assembly\gac", @"c:\windows\assembly\gac_32",  @"c:\windows\assembly\gac_msil"};

            // Any exception ends the whole GAC scan, and the best match found until then is
            // returned.
            try
            {
                foreach (string gac in gacs)
                {

                    foreach (string gv in Directory.GetDirectories(gac))
                    {

                        foreach (string av in Directory.GetDirectories(gv))
                        {

                            foreach (string ff in Directory.GetFiles(av, "*.dll"))
                            {

                                string ss = Path.GetFileNameWithoutExtension(ff);
                                if (ss.ToUpper() == partialName.ToUpper())
                                {
                                    // After the first hit, each further match is loaded and kept
                                    // only if its Version is higher, so the newest version across
                                    // all three roots wins.
                                    if (an != null)
                                    {
                                        Assembly assem = Assembly.LoadFile(ff);
                                        AssemblyName an2 = new AssemblyName(assem.FullName);
                                        if (an2.Version.CompareTo(an.Version) > 0)
                                        {
                                            found = assem;
                                            an = an2;
                                        }
                                    }
                                    else
                                    {
                                        found = Assembly.LoadFile(ff);
                                        an = new AssemblyName(found.FullName);
                                    }
                                }
                            }
                        }//av
                    }//gv
                }//gac
            }
            catch (Exception )
            {
            }

            return found;
            #endregion
        }
    }

    /// <summary>
    /// Scoped lock over a named mutex: the constructor blocks until the mutex is owned, and Dispose
    /// releases it, so it belongs in a using block. ReleaseMutex must run on the thread that
    /// acquired the mutex.
    /// </summary>
    public class I145_AcquitySettingsLock : IDisposable
    {
        public I145_AcquitySettingsLock()
        {
            // The mutex is created on first use and then shared by every instance through the
            // static field.
            if (m == null)
            {
                MutexSecurity.MutexCreator   creator  = new  MutexSecurity.MutexCreator();
                m = creator.CreateMutexNoSecurity("AcquitySettingsLock");
            }
            try
            {
                // AbandonedMutexException still hands ownership to this thread, so it is swallowed
                // and the lock counts as acquired.
                m.WaitOne();
            }
            catch (AbandonedMutexException )
            {
            }
       }
        public void Dispose()
        {
            m.ReleaseMutex();
        }
        private static Mutex    m = null;
    }
}
