/*
 * Keeps eight startup parameters, converts them to and from an indented Startup XML fragment, and
 * reads or writes them in the shared settings file. rFTNStartupSettingsBase holds a working
 * parameters object and a separate defaults object. SetDefaults copies defaults into a new working
 * object, Set parses XML into the working one, and ToString serializes it.
 * rFTNRemoteStartupSettings adds Restore and Store, each run under an AcquitySettingsLock, which
 * fill the working values from the file or write them back. rFTNRemoteShutdownSettings shares the
 * base, but its Restore and Store do no file work and return null.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Text;
using Microsoft.Win32;

using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
    public abstract class rFTNStartupSettingsBase : SysStartupSettings2
    {
        protected string configName;
        /// <summary>
        /// SetDefaults replaces this object rather than editing it, so a reference taken earlier
        /// through Parameters keeps pointing at the old object.
        /// </summary>
        protected rFTNStartupParameters parameters = new rFTNStartupParameters();
        /// <summary>
        /// readonly fixes only the reference. The fields stay public and writable through the
        /// Defaults property, and SetDefaults copies whatever they hold at that moment.
        /// </summary>
        protected readonly rFTNStartupParameters defaults = new rFTNStartupParameters();

        /// <summary>
        /// Private and not chained from any derived class, so every subclass must pass the AMT
        /// flag, the shutdown flag and the config name.
        /// </summary>
        private rFTNStartupSettingsBase() : base(false, false) { }

        protected rFTNStartupSettingsBase(bool _isAMT, bool _isShutdown, string _configName) : base(_isAMT, _isShutdown)
        {
            this.configName = _configName;
        }
      
        public override void SetDefaults()
        {
            // Uses the copy constructor so later edits to parameters do not reach defaults. With
            // untouched defaults, the result has WashTime 15.0, PurgeCycles 5 and ValvePosition
            // -4.
            this.parameters = new rFTNStartupParameters(this.defaults);
        }

        public override void SetNanoDefaults() { }

        public override void Set(string xml)
        {
            // Delegates to rFTNStartupParameters.Set, which swallows parse errors, so a bad string
            // can leave the working values partly updated.
            this.parameters.Set(xml);
        }

        public override string ToString()
        {
            return this.parameters.ToString();
        }

        public override string ConfigName
        {
            get { return this.configName; }
        }
    }

    public class rFTNRemoteStartupSettings : rFTNStartupSettingsBase
    {
        /// <summary>
        /// configName is null here, so ConfigName returns null for settings built this way.
        /// </summary>
        public rFTNRemoteStartupSettings() : base(false, false, null) { }

        public rFTNRemoteStartupSettings(string _id, bool _isAMT) : base(_isAMT, false, _id) { }

        public rFTNRemoteStartupSettings(string _id, bool _isAMT, string _xml) : base(_isAMT, false, _id)
        {
            // Runs after the base constructor, so the field initializer values are already in
            // place and remain wherever the XML fails to parse.
            Set(_xml);
        }     

        public rFTNStartupParameters Parameters
        {
            get { return this.parameters; }
        }

        public rFTNStartupParameters Defaults
        {
            get { return this.defaults; }
        }

        /// <summary>
        /// Loads the settings file inside the lock and overwrites all eight working values, passing
        /// each matching defaults value to the base getter. The using block releases the lock even
        /// if Load throws. The returned string is the ToString of the new values.
        /// </summary>
        public override string Restore()
        {
            using (new AcquitySettingsLock())
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(AcquitySettings.SettingsFilePath);

                this.parameters.washSolvent    = base.GetBoolean(doc, rFTNStartupParameters.washSolventName,    this.defaults.washSolvent);
                this.parameters.purgeSolvent    = base.GetBoolean(doc, rFTNStartupParameters.purgeSolventName,    this.defaults.purgeSolvent);
                this.parameters.washTime        = base.GetFloat  (doc, rFTNStartupParameters.washTimeName,        this.defaults.washTime);
                this.parameters.purgeCycles     = base.GetInt    (doc, rFTNStartupParameters.purgeCyclesName,     this.defaults.purgeCycles);
                this.parameters.sampleTemperature = base.GetFloat  (doc, rFTNStartupParameters.sampleTemperatureName, this.defaults.sampleTemperature);
                this.parameters.columnTemperature = base.GetFloat  (doc, rFTNStartupParameters.columnTemperatureName, this.defaults.columnTemperature);
                this.parameters.valvePosition   = base.GetInt    (doc, rFTNStartupParameters.valvePositionName,   this.defaults.valvePosition);
                this.parameters.lampOn          = base.GetBoolean(doc, rFTNStartupParameters.lampOnName,          this.defaults.lampOn);
            }
            return this.parameters.ToString();
        }

        public override string Store()
        {
            // Loads, edits and saves the document under one lock, writing back to the same path it
            // read. Both floats use precision constants that equal 1.
            using (new AcquitySettingsLock())
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(AcquitySettings.SettingsFilePath);

                base.StoreBoolean(doc, rFTNStartupParameters.washSolventName,    this.parameters.washSolvent);
                base.StoreBoolean(doc, rFTNStartupParameters.purgeSolventName,    this.parameters.purgeSolvent);
                base.StoreFloat  (doc, rFTNStartupParameters.washTimeName,        this.parameters.washTime,         rFTNStartupParameters.washTimePrecision);
                base.StoreInt    (doc, rFTNStartupParameters.purgeCyclesName,     this.parameters.purgeCycles);
                base.StoreFloat  (doc, rFTNStartupParameters.sampleTemperatureName, this.parameters.sampleTemperature, rFTNStartupParameters.temperaturePrecision);
                base.StoreFloat  (doc, rFTNStartupParameters.columnTemperatureName, this.parameters.columnTemperature, rFTNStartupParameters.temperaturePrecision);
                base.StoreInt    (doc, rFTNStartupParameters.valvePositionName,   this.parameters.valvePosition);
                base.StoreBoolean(doc, rFTNStartupParameters.lampOnName,          this.parameters.lampOn);

                doc.Save(AcquitySettings.SettingsFilePath);
            }
            return this.parameters.ToString();
        }
    }

    public class rFTNStartupParameters
    {
        /// <summary>
        /// Each ...Name constant is the element name in both the Startup fragment and the settings
        /// file, so renaming one stops data already stored under the old name from being read.
        /// </summary>
        public const string washSolventName = "WashSolvent";
        public bool washSolvent = true;

        public const string purgeSolventName = "PurgeSolvent";
        public bool purgeSolvent = true;

        public const string washTimeName = "WashTime";
        public float washTime = 15f;
        /// <summary>
        /// Used only by Store; ToString builds its own F1 format.
        /// </summary>
        public const int washTimePrecision = 1;

        public const string purgeCyclesName = "PurgeCycles";
        public int purgeCycles = 5;

        public const string sampleTemperatureName = "SampleTemperature";
        public float sampleTemperature = 0f;
        public const int temperaturePrecision = 1;

        public const string columnTemperatureName = "ColumnTemperature";
        public float columnTemperature = 0f;

        public const string valvePositionName = "ValvePosition";
        public int valvePosition = -4;

        public const string lampOnName = "LampOn";
        public bool lampOn = true;

        public rFTNStartupParameters() { }

        /// <summary>
        /// Copies field by field. A new field must also be added here, in Set, in ToString and in
        /// Restore and Store, or it will not survive SetDefaults or a round trip.
        /// </summary>
        public rFTNStartupParameters(rFTNStartupParameters src)
        {
            washSolvent           = src.washSolvent;
            purgeSolvent          = src.purgeSolvent;
            washTime              = src.washTime;
            purgeCycles           = src.purgeCycles;
            sampleTemperature     = src.sampleTemperature;
            columnTemperature     = src.columnTemperature;
            valvePosition         = src.valvePosition;
            lampOn                = src.lampOn;
        }

        public rFTNStartupParameters(string xml)
        {
            Set(xml);
        }

        /// <summary>
        /// Set the data from a XML document.  
        /// </summary>
        /// <remarks>Exceptions from LoadXml and from converting are ignored.</remarks>
        public void Set(string xml)
        {
            // Fields are assigned in document order, so a failure stops the copy partway. If
            // PurgeCycles is missing, its indexer returns null, the NullReferenceException is
            // caught, WashSolvent, PurgeSolvent and WashTime already hold new values, and the rest
            // keep their old ones. Malformed XML fails in LoadXml and changes nothing.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement root = doc.DocumentElement; 

                // Only the exact text "true" gives true; "True" or "1" gives false.
                this.washSolvent = (root[washSolventName].InnerText == "true");
                this.purgeSolvent = (root[purgeSolventName].InnerText == "true");
                this.washTime = Convert.ToSingle(root[washTimeName].InnerText, NumberFormatInfo.InvariantInfo);
                // Convert.ToInt32 without a provider uses the current culture, while the floats
                // are parsed with invariant rules.
                this.purgeCycles = Convert.ToInt32(root[purgeCyclesName].InnerText);

                string str = root[sampleTemperatureName].InnerText;
                double dbl;
                // TryParse keeps a bad temperature from aborting the rest: "abc" sets 0, and
                // parsing continues with ColumnTemperature.
                if (Double.TryParse(str, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out dbl))
                {
                    this.sampleTemperature = (float)dbl;
                }
                else
                {
                    this.sampleTemperature = 0;
                }

                str = root[columnTemperatureName].InnerText;
                if (Double.TryParse(str, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out dbl))
                {
                    this.columnTemperature = (float)dbl;
                }
                else
                {
                    this.columnTemperature = 0;
                }

                this.valvePosition = Convert.ToInt32(root[valvePositionName].InnerText);
                this.lampOn = (root[lampOnName].InnerText == "true");
            }
            catch (Exception)
            {
                // Ignore parsing errors
           }
        }

        /// <summary>
        /// Writes an indented fragment with no XML declaration: one Startup element holding the
        /// eight values, with booleans written as "true" or "false".
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;
            XmlWriter writer = XmlWriter.Create(str, settings);

            writer.WriteStartElement("Startup");

            // Both formats are "F1", fixed here rather than taken from washTimePrecision or
            // temperaturePrecision. A wash time of 12.34 is written as "12.3" and reads back as
            // 12.3.
            string FloatPrecisionString = "F" + 1.ToString();
            string TemperaturePrecisionString = "F" + 1.ToString();

            writer.WriteElementString(washSolventName, this.washSolvent ? "true" : "false");
            writer.WriteElementString(purgeSolventName, this.purgeSolvent ? "true" : "false");
            writer.WriteElementString(washTimeName, this.washTime.ToString(FloatPrecisionString, NumberFormatInfo.InvariantInfo));
            writer.WriteElementString(purgeCyclesName, this.purgeCycles.ToString());
            writer.WriteElementString(sampleTemperatureName, this.sampleTemperature.ToString(TemperaturePrecisionString, NumberFormatInfo.InvariantInfo));
            writer.WriteElementString(columnTemperatureName, this.columnTemperature.ToString(TemperaturePrecisionString, NumberFormatInfo.InvariantInfo));
            writer.WriteElementString(valvePositionName, this.valvePosition.ToString());
            writer.WriteElementString(lampOnName, this.lampOn ? "true" : "false");

            writer.WriteEndElement();

            writer.Flush();
            // Close flushes the writer into the StringBuilder, so str holds the whole fragment
            // only after this line.
            writer.Close();

            return str.ToString();
        }
    }

    // The shutdown data is unused
    public class rFTNRemoteShutdownSettings : rFTNStartupSettingsBase
    {
        /// <summary>
        /// Reachable only from inside the class, so outside code must supply an id and an AMT flag.
        /// </summary>
        private rFTNRemoteShutdownSettings() : base(false, true, null) { }

        public rFTNRemoteShutdownSettings(string _id, bool _isAMT) : base(_isAMT, true, _id) { }

        public rFTNRemoteShutdownSettings(string _id, bool _isAMT, string _xml)
            : base(_isAMT, true, _id)
        {
            Set(_xml);
        }    
  
        /// <summary>
        /// Both methods return null and leave the settings file untouched.
        /// </summary>
        public override string Restore() { return null; }
        public override string Store() { return null; }
    }
}
