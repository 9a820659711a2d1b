using System;
using System.Text;
using System.Xml;

namespace ElveZa
{
    /// <summary>
    /// Startup parameters for ELSD
    /// </summary>
    public class ElsdStartupParameters
    {
        /// <summary>
        /// The Nebulizer Modes for the ELSD when starting up
        /// </summary>
        public enum NEBULIZER_MODE
        {
            /// <summary>
            /// Written and read as the integer value, so HEATING is 0, OFF is 1 and COOLING is 2.
            /// Reordering these members changes what stored settings mean.
            /// </summary>
            HEATING,
            OFF,
            COOLING
        };

        /// <summary>
        /// Defines if lamp is to be switched on
        /// </summary>
        public bool lampOn = true;

        /// <summary>
        /// Defines if gas pressure is to be switched on
        /// </summary>
        public bool gasPressureOn = true;


        /// <summary>
        /// In psi
        /// </summary>
        public float gasPressure = 50;

        /// <summary>
        ///  Defines what procedure to follow to achieve the required 
        ///  starting conditions
        /// </summary>
        public NEBULIZER_MODE nebulizerMode = NEBULIZER_MODE.COOLING;

        /// <summary>
        /// Only used if nebulizerMode is heating. 
        /// State is LampOn + Nebulizer at NebulizerPowerLevel heating until Neb. temp. reached
        /// </summary>
        public float nebulizerPowerLevel = 0;

        /// <summary>
        /// Defines if drift tube is to be switched on
        /// </summary>
        public bool driftTubeOn = true; 
        
        /// <summary>
        /// In degree celsius
        /// </summary>
        public float driftTubeTemperature = 50;


        /// <summary>
        /// In degree celsius
        /// </summary>
        public float driftTubeTemperatureLimit = 25;

        /// <summary>
        /// Defines if column heater is to be switched on
        /// </summary>
        public bool columnHeaterOn = true; 

        /// <summary>
        /// In degree celsius
        /// </summary>
        public float columnHeaterTemperature = 50;

        /// <summary>
        /// In degree celsius
        /// </summary>
        public float columnHeaterTemperatureLimit = 25;

        /// <summary>
        /// Set the ELSD startup parameters with an xml argument. If it fails
        /// to set one of the parameters, it just leaves the present values alone.
        /// </summary>
        /// <param name="xml">See example xml below</param>
        ///  <code>
        ///  <Startup>
        ///      <lampOn>true</lampOn>
        ///      <nebulizerMode>1</nebulizerMode>
        ///      <nebulizerPowerLevel>0</nebulizerPowerLevel>
        ///      <gasPressureOn>true</gasPressureOn>
        ///      <gasPressure>55</gasPressure>
        ///      <driftTubeOn>true</driftTubeOn>
        ///      <driftTubeTemperature>55</driftTubeTemperature>
        ///      <driftTubeTemperatureLimit>30</driftTubeTemperatureLimit>
        ///      <columnHeaterOn>true</columnHeaterOn>
        ///      <columnHeaterTemperature>35</columnHeaterTemperature>
        ///      <columnHeaterTemperatureLimit>30</columnHeaterTemperatureLimit>
        ///  </Startup>
        ///  </code>
        public void Set(string xml)
        {
            // Elements are read one by one into the fields. If one is missing or the nebulizer
            // mode is not an integer, the exception stops the method there. Fields already
            // assigned keep their new values and the rest keep their old ones, so a failure can
            // leave a partial update.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement startupElement = doc.DocumentElement;

                double n = 0.0;
                // Only the text "true", in any letter case, turns a flag on. Any other text,
                // including an empty element, turns it off. This also accepts the "True" that
                // ToString writes.
                this.lampOn = string.Equals(startupElement["lampOn"].InnerText, "true", StringComparison.OrdinalIgnoreCase);

                this.gasPressureOn = string.Equals(startupElement["gasPressureOn"].InnerText, "true", StringComparison.OrdinalIgnoreCase);
                String valString = startupElement["gasPressure"].InnerText;
                // A number that cannot be parsed falls back to the field's initial default (50 psi
                // here), not to its current value. Parsing uses the invariant number format,
                // matching ToString.
                if (double.TryParse(valString, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out n))
                    this.gasPressure = (float)n;
                else
                    this.gasPressure = 50;

                // The integer is cast without a range check, so a value such as 7 is stored as an
                // undefined mode rather than rejected. Text that is not an integer throws and ends
                // the update.
                this.nebulizerMode = (NEBULIZER_MODE)Convert.ToInt32(startupElement["nebulizerMode"].InnerText);

                valString = startupElement["nebulizerPowerLevel"].InnerText;
                // An unreadable power level falls back to 0.
                if (double.TryParse(valString, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out n))
                    this.nebulizerPowerLevel = (float)n;
                else
                    this.nebulizerPowerLevel = 0;

                this.driftTubeOn = string.Equals(startupElement["driftTubeOn"].InnerText, "true", StringComparison.OrdinalIgnoreCase);

                valString = startupElement["driftTubeTemperature"].InnerText;
                // An unreadable drift tube temperature falls back to 50, and on the next line an
                // unreadable limit falls back to 25.
                if (double.TryParse(valString, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out n))
                    this.driftTubeTemperature = (float)n;
                else
                    this.driftTubeTemperature = 50;

                valString = startupElement["driftTubeTemperatureLimit"].InnerText;
                if (double.TryParse(valString, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out n))
                    this.driftTubeTemperatureLimit = (float)n;
                else
                    this.driftTubeTemperatureLimit = 25;

                this.columnHeaterOn = string.Equals(startupElement["columnHeaterOn"].InnerText, "true", StringComparison.OrdinalIgnoreCase);

                valString = startupElement["columnHeaterTemperature"].InnerText;
                // An unreadable column heater temperature falls back to 50, and its limit below
                // falls back to 25.
                if (double.TryParse(valString, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out n))
                    this.columnHeaterTemperature = (float)n;
                else
                    this.columnHeaterTemperature = 50;

                valString = startupElement["columnHeaterTemperatureLimit"].InnerText;
                if (double.TryParse(valString, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out n))
                    this.columnHeaterTemperatureLimit = (float)n;
                else
                    this.columnHeaterTemperatureLimit = 25;

            }
            catch (Exception )
            {
                // failed to set, leave it as is.
            }
        }

        /// <summary>
        /// Writes the same element names that Set reads, so its output can be passed back to Set.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings ws = new XmlWriterSettings();
            // With fragment conformance and no declaration, the output is a bare Startup element
            // that can be embedded in a larger document.
            ws.ConformanceLevel = ConformanceLevel.Fragment;
            ws.OmitXmlDeclaration = true;
            ws.Indent=true;
            XmlWriter w = XmlWriter.Create(sb, ws);
            w.WriteStartElement("Startup");
            // bool.ToString writes "True" or "False". Set compares without regard to case, so both
            // read back correctly.
            w.WriteElementString("lampOn", lampOn.ToString());
            // The mode is written as its integer, matching the cast in Set.
            w.WriteElementString("nebulizerMode", ((int)nebulizerMode).ToString());
            // "0.0" keeps one decimal place, so 55 becomes "55.0" and 54.96 becomes "55.0". The
            // invariant format always uses a period as the decimal separator.
            w.WriteElementString("nebulizerPowerLevel", nebulizerPowerLevel.ToString("0.0", System.Globalization.NumberFormatInfo.InvariantInfo));
            w.WriteElementString("gasPressureOn", gasPressureOn.ToString());
            w.WriteElementString("gasPressure", gasPressure.ToString("0.0", System.Globalization.NumberFormatInfo.InvariantInfo));
            w.WriteElementString("driftTubeOn", driftTubeOn.ToString());
            w.WriteElementString("driftTubeTemperature", driftTubeTemperature.ToString("0.0", System.Globalization.NumberFormatInfo.InvariantInfo));
            w.WriteElementString("driftTubeTemperatureLimit", driftTubeTemperatureLimit.ToString("0.0", System.Globalization.NumberFormatInfo.InvariantInfo));
            w.WriteElementString("columnHeaterOn", columnHeaterOn.ToString());
            w.WriteElementString("columnHeaterTemperature", columnHeaterTemperature.ToString("0.0", System.Globalization.NumberFormatInfo.InvariantInfo));
            w.WriteElementString("columnHeaterTemperatureLimit", columnHeaterTemperatureLimit.ToString("0.0", System.Globalization.NumberFormatInfo.InvariantInfo));
            w.WriteEndElement();
            // The writer must be flushed before the builder is read, or buffered elements would be
            // missing from the returned string.
            w.Flush();
            w.Close();
            return sb.ToString();
        }
    }
}
