using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;

namespace ElveZa
{
    /// <summary>
    /// Intellistart settings are defined as a mapping between a string property name and value
    /// The settings are serialised / deserialised as XML so that configuration changes may be
    /// made offline, and the content can even canceptially be extended (by adding new settings
    /// as long as the names do not clash, if they did then the value from the last definition
    /// would prevail.
    /// 
    /// Example Input
    /// <Settings>
    ///     <Setting>
    ///         <Name>AutoHome</Name>
    ///         <Value>True</Value>
    ///     </Setting>
    /// </Settings> 
    /// 
    /// </summary>
    public class IntelliStartSettings : IXmlSerializable
    {
        #region Constructors
        /// <summary>
        /// Initialises a new instance of the IntelliStartSettings class
        /// that is empty.
        /// </summary>
        public IntelliStartSettings()
        {
        }
        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException("IXmlSerializable.GetSchema not implemeneted for IntelliStartSettings");
        }

        public void ReadXml(XmlReader reader)
        {
            try
            {
                // Attempt to read the settings, any errors
                // will return with no settings.
                reader.Read();

                while (reader.IsStartElement())
                {
                    if (reader.IsEmptyElement)
                    {
                        // Empty elements are skipped because ReadSettings needs a separate start
                        // tag and end tag.
                        reader.Skip();
                    }
                    else
                    {
                        if (reader.IsStartElement("Settings"))
                        {
                            ReadSettings(reader);
                        }
                        else
                        {
                            reader.Skip();
                        }
                    }
                }
            }
            catch (XmlException)
            {
                // This really should not happen
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            WriteSettings(writer);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or setsintelliStart settings defined as a mapping between a string name
        /// and string value.
        /// </summary>
        public string this[string name]
        {
            get 
            {
                // A null or empty name throws on read. The setter has no check of its own, and a
                // null key there is rejected by the dictionary.
                if (string.IsNullOrEmpty(name))
                {
                    throw new ArgumentNullException(name);
                }

                string result = null;

                if (this.settingsMap.ContainsKey(name))
                {
                    result = this.settingsMap[name];
                }
                else
                {
                    // An undefined name reads as string.Empty, the same as a setting defined as
                    // empty. Use ContainsSetting to tell the two apart.
                    result = string.Empty;
                }

                return result;
            }

            set 
            {
                this.settingsMap[name] = value; 
            }
        }

        /// <summary>
        /// Gets the number of IntelliStart settings
        /// </summary>
        public int Count
        {
            get 
            { 
                return this.settingsMap.Count; 
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Simple Accessor to see if a setting is defined
        /// </summary>
        /// <param name="name">Name of the setting.</param>
        /// <returns>True if the setting has been defined</returns>
        public bool ContainsSetting(string name)
        {
            // Returns false for a null or empty name instead of throwing as the indexer does.
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            return this.settingsMap.ContainsKey(name);
        }

        /// <summary>
        /// Load an IntelliStart Settings File.
        /// </summary>
        /// <param name="filename">The filename containing an XML representation of the settings</param>
        /// <returns>The loaded IntelliStart settings object.</returns>
        public static IntelliStartSettings Load(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }

            IntelliStartSettings result;
            // FileShare.Read lets other readers open the file while it is loading. A missing file
            // throws from File.Open.
            using (FileStream inputStream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                if (inputStream == null)
                {
                    throw new ArgumentException("Invalid filename");
                }
                
                XmlSerializer serializer = new XmlSerializer(typeof(IntelliStartSettings));
                // Creates a new instance through the parameterless constructor, then calls ReadXml
                // on it.
                result = (IntelliStartSettings)serializer.Deserialize(inputStream);
            }

            return result;
        }

        /// <summary>
        /// Save an IntelliStart Settings File.
        /// </summary>
        /// <param name="settings">IntelliStart settings to persist.</param>
        /// <param name="filename">Where to persist the settings.</param>
        public static void Save(IntelliStartSettings settings, string filename)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }

            // FileMode.Create truncates an existing file, so a serialization failure leaves the
            // old settings overwritten.
            using (FileStream outStream = new FileStream(filename, FileMode.Create))
            {
                if (outStream == null)
                {
                    throw new ArgumentException("Cannot open file for writing");
                }
                
                XmlSerializer serializer = new XmlSerializer(typeof(IntelliStartSettings));
                serializer.Serialize(outStream, settings);
                outStream.Close();
            }
        }
        #endregion

        #region Implementation
        private void ReadSettings(XmlReader reader)
        {
            reader.ReadStartElement("Settings");
            // Each Setting must contain Name and then Value, in that order. Any other layout
            // raises XmlException, which ReadXml catches.
            while (reader.IsStartElement("Setting"))
            {
                reader.ReadStartElement("Setting");
                string name = reader.ReadElementString("Name");
                string value = reader.ReadElementString("Value");
                reader.ReadEndElement();

                // Uses indexer assignment, so a repeated name replaces the earlier value instead
                // of throwing as Add would.
                settingsMap[name] = value;
            }

            reader.ReadEndElement();
        }

        private void WriteSettings(XmlWriter writer)
        {
            writer.WriteStartElement("Settings");
            // Dictionary enumeration order is unspecified, so settings may be written in a
            // different order from the one they were loaded or added in.
            foreach (KeyValuePair<string, string> nvp in this.settingsMap)
            {
                writer.WriteStartElement("Setting");

                writer.WriteElementString("Name", nvp.Key);
                writer.WriteElementString("Value", nvp.Value);

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        #endregion

        /// <summary>
        /// The default string comparer is ordinal and case-sensitive, so "AutoHome" and "autohome"
        /// are separate settings.
        /// </summary>
        private Dictionary<string, string> settingsMap = new Dictionary<string, string>();
    }
}
