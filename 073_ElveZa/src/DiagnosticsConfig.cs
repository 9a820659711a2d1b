/*
 * Keeps per-check diagnostic settings in a list and mirrors it to an XML file under the data
 * system root. The constructor loads the file. getItem finds a check by translation id, or appends
 * a default one when none matches, so every getter and setter works for unknown ids and grows the
 * list. Write rebuilds the whole file from the list, so setter changes persist only once Write is
 * called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ElveZa
{
    /// <summary>
    /// One health check (diagnostic) of the MS: its translation id (the key of its ICS texts) and its settings.
    /// </summary>
    public class DiagItem
    {
        public string translation_id = string.Empty;
        /// <summary>
        /// These starting values are the settings of any check that getItem creates for an id the
        /// file lacks: enabled, optional and logged.
        /// </summary>
        public bool enabled = true;
        public bool mandatory = false;
        public bool service_only = false;
        public bool log = true;
        public int period = 0;
        /// <summary>
        /// Read stores the attribute text as it stands, which is an empty string when the attribute
        /// is missing, so this NONE default survives only for items created in code.
        /// </summary>
        public string slStartErrorAction = "NONE";
        public string slErrorAction = "NONE";
        /// <summary>
        /// Unlike the two action strings, Read keeps this NONE default when the attribute is
        /// absent.
        /// </summary>
        public string repairFn = "NONE";
        public string repairMethod = string.Empty;
        public bool configurable = false;
        public string confVal = string.Empty;
        public string confLogic = string.Empty;
    }

    /// <summary>
    /// The MS health checks, kept in the data system's IntelliStart configuration folder
    /// (HKLM Software\Velrevel, MLynx + IntelliStart\Configuration\Diagnostics.xml).
    /// A check the file does not name is an enabled, optional one.
    /// </summary>
    public class DiagnosticsConfig
    {
        private const string fileName = @"IntelliStart\Configuration\Diagnostics.xml";
        private readonly List<DiagItem> items = new List<DiagItem>();

        public DiagnosticsConfig()
        {
            Read();
        }

        public List<DiagItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// This is null when no root directory is returned, and then Read and Write do nothing.
        /// </summary>
        private static string FilePath
        {
            get
            {
                string root = MSGlobals.GetRootDirectory();
                return string.IsNullOrEmpty(root) ? null : Path.Combine(root, fileName);
            }
        }

        public void Read()
        {
            string path = FilePath;
            // A missing file keeps the current list, so a new object starts empty and getItem
            // fills it with defaults.
            if (path == null || !File.Exists(path))
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            // The list is cleared only after Load succeeds, so malformed XML throws from Load and
            // leaves the old list in place.
            items.Clear();
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Item"))
            {
                DiagItem item = new DiagItem();
                item.translation_id = e.GetAttribute("translation_id");
                // The booleans default in different directions. enabled and log are true unless
                // the text is exactly false, while mandatory, service_only and configurable are
                // false unless it is exactly true. For example, enabled="False" still counts as
                // enabled.
                item.enabled = e.GetAttribute("enabled") != "false";
                item.mandatory = e.GetAttribute("mandatory") == "true";
                item.service_only = e.GetAttribute("service_only") == "true";
                item.log = e.GetAttribute("log") != "false";
                // A missing or non-numeric period gives 0, because TryParse writes 0 on failure.
                int.TryParse(e.GetAttribute("period"), out item.period);
                item.slStartErrorAction = e.GetAttribute("slStartErrorAction");
                item.slErrorAction = e.GetAttribute("slErrorAction");
                item.repairFn = e.HasAttribute("repairFn") ? e.GetAttribute("repairFn") : "NONE";
                item.repairMethod = e.GetAttribute("repairMethod");
                item.configurable = e.GetAttribute("configurable") == "true";
                item.confVal = e.GetAttribute("confVal");
                item.confLogic = e.GetAttribute("confLogic");
                items.Add(item);
            }
        }

        public void Write()
        {
            string path = FilePath;
            if (path == null)
                return;
            // The folder is created if needed, so the first save on a new system has somewhere to
            // go.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Diagnostics");
            doc.AppendChild(root);
            foreach (DiagItem item in items)
            {
                XmlElement e = doc.CreateElement("Item");
                e.SetAttribute("translation_id", item.translation_id);
                e.SetAttribute("enabled", item.enabled ? "true" : "false");
                e.SetAttribute("mandatory", item.mandatory ? "true" : "false");
                e.SetAttribute("service_only", item.service_only ? "true" : "false");
                e.SetAttribute("log", item.log ? "true" : "false");
                e.SetAttribute("period", item.period.ToString());
                e.SetAttribute("slStartErrorAction", item.slStartErrorAction);
                e.SetAttribute("slErrorAction", item.slErrorAction);
                e.SetAttribute("repairFn", item.repairFn);
                e.SetAttribute("repairMethod", item.repairMethod);
                e.SetAttribute("configurable", item.configurable ? "true" : "false");
                e.SetAttribute("confVal", item.confVal);
                e.SetAttribute("confLogic", item.confLogic);
                root.AppendChild(e);
            }
            // The file is replaced whole, so any attribute that DiagItem does not model is not
            // written back.
            doc.Save(path);
        }

        public DiagItem getItem(string translationId)
        {
            // The scan is linear with an exact, case-sensitive match, and if the file repeats an
            // id, the first item wins.
            DiagItem item = items.Find(delegate (DiagItem i) { return i.translation_id == translationId; });
            if (item == null)
            {
                item = new DiagItem();
                item.translation_id = translationId;
                // The new item joins the list, so a later Write records it with its default
                // settings.
                items.Add(item);
            }
            return item;
        }

        public void setEnable(string translationId, bool enable)
        {
            getItem(translationId).enabled = enable;
        }

        public void setConfigurableTestValue(string translationId, string value)
        {
            getItem(translationId).confVal = value;
        }

        public string getRepairFn(string translationId)
        {
            return getItem(translationId).repairFn;
        }

        public string getRepairMethod(string translationId)
        {
            return getItem(translationId).repairMethod;
        }

        /// <summary>
        /// What a failed start-up check does (NONE, WARN, BLOCK); NONE when the item names none.
        /// </summary>
        public SlStartErrorActions getSlStartErrorAction(string translationId)
        {
            string action = getItem(translationId).slStartErrorAction;
            // The null guard keeps IsDefined from throwing. An empty string or any name that is
            // not a member falls back to NONE, and the match is case-sensitive.
            return Enum.IsDefined(typeof(SlStartErrorActions), action ?? string.Empty)
                ? (SlStartErrorActions)Enum.Parse(typeof(SlStartErrorActions), action)
                : SlStartErrorActions.NONE;
        }
    }
}
