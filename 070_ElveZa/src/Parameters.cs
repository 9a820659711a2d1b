using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ElveZa
{
    /// <summary>
    /// Base class for Column Manager parameters.
    /// </summary>
    public abstract class CMParameters
    {
        /// <summary>
        /// Sets the parameters from XML. Usually used to initialize the parameters from the
        /// Column Manager's NVRAM.
        /// </summary>
        /// <param name="xml">Parameters in XML format.</param>
        public abstract void Set(string xml);
    }

    /// <summary>
    /// Class for Column Manager start parameters.
    /// </summary>
    public class CMStartupParameters : CMParameters
    {
        #region constants
        /// <summary>
        /// These element names are shared by the startup XML and the settings-file property names,
        /// so renaming one changes both formats.
        /// </summary>
        public const string temperatureName = "Temperature";
        public const string valvePositionName = "ValvePosition";
        /// <summary>
        /// Number of decimals used when writing the temperature, so 35.25 is written as "35.3".
        /// </summary>
        public const int temperaturePrecision = 1;
        #endregion
        #region properties
        /// <summary>
        /// Column temperature, in degrees Celcius.
        /// </summary>
        public float temperature = 0;
        /// <summary>
        /// Valve position (1 or 2)
        /// </summary>
        public int valvePosition = 1;
        #endregion
        #region constructor
        /// <summary>
        /// Initializes a new instance of CMStartupParameters.
        /// </summary>
        public CMStartupParameters()
        {
        }
        /// <summary>
        /// Initializes a new instance of CMStartupParameters, using as default values from
        /// a source.
        /// </summary>
        /// <param name="src">Source parameter.</param>
        public CMStartupParameters(CMStartupParameters src)
        {
            this.temperature = src.temperature;
            this.valvePosition = src.valvePosition;
        }
        /// <summary>
        /// Initializes a new instance of CMStartupParameters, using as default values XML data
        /// from a file.
        /// </summary>
        /// <param name="xml">XML data from file.</param>
        public CMStartupParameters(string xml)
        {
            Set(xml);
        }
        #endregion
        #region methods
        /// <summary>
        /// Reads Temperature and ValvePosition from the document element's children. Malformed XML
        /// or a missing element is swallowed, and any value already assigned stays in place, so a
        /// failure after the temperature has been read keeps the new temperature and the old valve
        /// position.
        /// </summary>
        public override void Set(string xml)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xml);
                XmlElement xmlSettings = xmlDoc.DocumentElement;
                // The invariant culture keeps "35.5" parsing the same regardless of the machine's
                // decimal separator.
                temperature = Convert.ToSingle(xmlSettings[temperatureName].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                valvePosition = Convert.ToInt32(xmlSettings[valvePositionName].InnerText);
            }
            catch (Exception )
            {
            }
        }
        public override string ToString()
        {
            // Produces, for example,
            // "<Startup><Temperature>35.0</Temperature><ValvePosition>1</ValvePosition></Startup>",
            // which is the same shape that Set reads back.
            string xml =
    "<Startup>" +
    string.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "<{0}>{1:F" + CMStartupParameters.temperaturePrecision + "}</{0}>", temperatureName, temperature) +
    string.Format("<{0}>{1}</{0}>", valvePositionName, valvePosition) +
    "</Startup>";
            return xml;
        }
        #endregion
    }

    /// <summary>
    /// Class for Column Manager shutdown parameters.
    /// </summary>
    public class CMShutdownParameters : CMParameters
    {
        #region constants
        public const string shutdownTemperatureOffName = "ShutdownTemperatureOff";
        public const string shutdownValveBypassName = "ShutdownValveBypass";
        #endregion
        #region properties
        /// <summary>
        /// Both shutdown actions default to enabled.
        /// </summary>
        public bool shutdownTemperatureOff = true;
        public bool shutdownValveBypass = true;
        #endregion
        #region constructor
        public CMShutdownParameters()
        {
        }
        public CMShutdownParameters(CMShutdownParameters src)
        {
            this.shutdownTemperatureOff = src.shutdownTemperatureOff;
            this.shutdownValveBypass = src.shutdownValveBypass;
        }
        public CMShutdownParameters(string xml)
        {
            Set(xml);
        }
        #endregion
        #region methods
        public override void Set(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            XmlElement xmlSettings = xmlDoc.DocumentElement;

            XmlNode setting;
            setting = xmlSettings.SelectSingleNode(string.Format("//Settings/Setting[@name='{0}']/Value", shutdownTemperatureOffName));
            shutdownTemperatureOff = (setting.InnerText == "true");
            setting = xmlSettings.SelectSingleNode(string.Format("//Settings/Setting[@name='{0}']/Value", shutdownValveBypassName));
            shutdownValveBypass = (setting.InnerText == "true");
        }
        /// <summary>
        /// Writes the Shutdown/Settings/Setting layout that Set expects, with an empty Detail
        /// element in each Setting. Values are written as lowercase "true" or "false".
        /// </summary>
        public override string ToString()
        {

            System.Text.StringBuilder
                sb = new System.Text.StringBuilder();

            XmlWriterSettings
                xws = new XmlWriterSettings();

            xws.ConformanceLevel = ConformanceLevel.Fragment;        // Do not include Declaration and DocumentElement?
            xws.OmitXmlDeclaration = true;
            xws.Indent = true;
            XmlWriter xmlWriter = System.Xml.XmlWriter.Create(sb, xws);

            xmlWriter.WriteStartElement("Shutdown");

            xmlWriter.WriteStartElement("Settings");
            xmlWriter.WriteStartElement("Setting");
            xmlWriter.WriteAttributeString("name", shutdownTemperatureOffName);
            xmlWriter.WriteElementString("Value", shutdownTemperatureOff ? "true" : "false");
            xmlWriter.WriteElementString("Detail", "");
            xmlWriter.WriteEndElement();	// Setting

            xmlWriter.WriteStartElement("Setting");
            xmlWriter.WriteAttributeString("name", shutdownValveBypassName);
            xmlWriter.WriteElementString("Value", shutdownValveBypass ? "true" : "false");
            xmlWriter.WriteElementString("Detail", "");
            xmlWriter.WriteEndElement();	// Setting

            xmlWriter.WriteEndElement();	// Settings

            xmlWriter.WriteEndElement();	// Shutdown

            xmlWriter.Flush();
            xmlWriter.Close();

            return sb.ToString();
        }
        #endregion
    }
}
