/*
 * Holds a module's startup temperature and valve position. It moves them between the registry, an
 * XML string and copies of default values. A CompatCMStartupSettings works on one registry key,
 * built from the instrument type and the configuration id. Its public parameters object is the
 * working copy: SetDefaults replaces it, Set fills it from XML, Restore fills it from the
 * registry, Store writes it back, and ToString produces the XML that Set reads.
 * CompatCMStartupParameters is the plain value holder with a copy constructor.
 */
using System;
using System.Xml;
using Microsoft.Win32;

namespace ElveZa
{
	internal class CompatCMStartupSettings : SysStartupSettings
	{
        /// <summary>
        /// Used both as a registry value name and as the XML element name.
        /// </summary>
        public const string temperatureName = "Temperature";
        /// <summary>
        /// Used only for the registry; the XML element is "ValvePosition", since an XML element
        /// name cannot contain a space.
        /// </summary>
        public const string valvePositionName = "Valve Position";

        /// <summary>
        /// Opened under HKEY_LOCAL_MACHINE by Restore and Store.
        /// </summary>
        public const string rootKeyName = @"Software\Talrelor\Instruments";
        public string cmKeyName;
        private string configName;

        private CompatCMStartupSettings() { }

        public CompatCMStartupSettings(string id)
        {
            configName = id;
            // With id "Cfg1" this gives Software\Talrelor\Instruments\<instrument
            // type>\Configurations\Cfg1\Startup Settings.
            cmKeyName = String.Format(@"{0}\{1}\Configurations\{2}\Startup Settings",
                rootKeyName, Identity.Info().InstrumentType, id);
        }

        /// <summary>
        /// The working values; defaults keeps the initial 0.0 temperature and valve position 1, and
        /// the reference cannot be replaced, though its fields are public.
        /// </summary>
        public CompatCMStartupParameters parameters = new CompatCMStartupParameters();
        public readonly CompatCMStartupParameters defaults = new CompatCMStartupParameters();

        /// <summary>
        /// Copies the defaults, so later edits to parameters leave defaults unchanged.
        /// </summary>
        public override void SetDefaults()
        {
            parameters = new CompatCMStartupParameters(defaults);
        }

        public override void SetNanoDefaults()
        {
            SetDefaults();
        }

        /// <summary>
        /// Reads the Temperature and ValvePosition children of whatever the root element is; a
        /// missing child gives a null element and the read throws. Temperature is parsed with
        /// invariant culture, but the valve position uses the current culture.
        /// </summary>
        public override void Set(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlElement root = doc.DocumentElement;
            parameters.temperature = Convert.ToSingle(root[temperatureName].InnerText,
                System.Globalization.NumberFormatInfo.InvariantInfo);
            parameters.valvePosition = Convert.ToInt32(root["ValvePosition"].InnerText);
        }

        /// <summary>
        /// Writes the temperature with one decimal in invariant culture, so 25.37 becomes "25.4",
        /// and the output is accepted by Set. The result looks like
        /// &lt;Startup&gt;&lt;Temperature&gt;25.4&lt;/Temperature&gt;&lt;ValvePosition&gt;1&lt;/ValvePosition&gt;&lt;/Startup&gt;.
        /// </summary>
        public override string ToString()
        {
            String s =
                "<Startup><Temperature>" +
                parameters.temperature.ToString("F1", System.Globalization.NumberFormatInfo.InvariantInfo) +
                "</Temperature><ValvePosition>" +
                parameters.valvePosition.ToString() +
                "</ValvePosition></Startup>";
            return s;
        }

        /// <summary>
        /// CreateSubKey opens the key, creating it if absent, so this needs write access to HKLM
        /// even though it only reads. Each value is read with the matching default passed in.
        /// </summary>
        public override void Restore()
        {
            using (RegistryKey rootKey = Registry.LocalMachine.CreateSubKey(cmKeyName))
            {
                if (rootKey != null)
                {
                    parameters.temperature = GetFloat(rootKey, temperatureName, defaults.temperature);
                    parameters.valvePosition = GetInt(rootKey, valvePositionName, defaults.valvePosition);
                }
            }
        }

        /// <summary>
        /// Writes both values to the same key that Restore reads.
        /// </summary>
        public override void Store()
        {
            using (RegistryKey rootKey = Registry.LocalMachine.CreateSubKey(cmKeyName))
            {
                if (rootKey != null)
                {
                    SetFloat(rootKey, temperatureName, parameters.temperature);
                    SetInt(rootKey, valvePositionName, parameters.valvePosition);
                }
            }
        }

        public override string ConfigName
        {
            get
            {
                return configName;
            }
        }
	}


    /// <summary>
    /// Plain value holder; the copy constructor copies both fields so the two objects share no
    /// state.
    /// </summary>
    public class CompatCMStartupParameters
    {
        public float temperature = 0.0f;
        public int valvePosition = 1;

        public CompatCMStartupParameters()
        {
        }

        public CompatCMStartupParameters(CompatCMStartupParameters src)
        {
            temperature = src.temperature;
            valvePosition = src.valvePosition;
        }
    }
}
