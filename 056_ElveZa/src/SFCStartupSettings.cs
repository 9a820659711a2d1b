/*
 * Keeps the startup temperature and valve position for one named SFC configuration and moves them
 * between three forms: the in-memory parameters, an XML string and a registry key under HKLM. The
 * constructor builds the key path from the id, and Restore and Store read and write that key. Set
 * and ToString go to and from XML.
 */
using System;
using System.Globalization;
using Microsoft.Win32;
using System.Xml;

namespace ElveZa
{
	/// <summary>
	/// Used by the CCM UI to store and retrieve startup settings.
	/// </summary>
	internal class SFCStartupSettings : SysStartupSettings
	{
		public const string temperatureName = "Temperature";
		public const string valvePositionName = "Valve Position";

        public const string rootKeyName = "Software\\Talrelor\\Instruments";
        /// <summary>
        /// Full registry path for this configuration; set once by the id constructor and used by
        /// both Restore and Store.
        /// </summary>
        public string cmKeyName;
		private string configName;

		public SFCStartupParameters parameters = new SFCStartupParameters();
		/// <summary>
		/// Baseline values (temperature 0, valve position 1) that SetDefaults copies from and that
		/// Restore passes to the registry readers.
		/// </summary>
		public readonly SFCStartupParameters defaults = new SFCStartupParameters();

		private SFCStartupSettings() { }

		public SFCStartupSettings(string id)
		{
			configName = id;
			// With id "A", the key is
			// Software\Talrelor\Instruments\ACQ-SFC\Configurations\A\Startup Settings under HKLM.
			cmKeyName = string.Format("{0}\\{1}\\Configurations\\{2}\\Startup Settings",
                rootKeyName, "ACQ-SFC", id);
		}
		public override void SetDefaults()
		{
			// Copies instead of sharing, so later edits to parameters never alter defaults.
			parameters = new SFCStartupParameters(defaults);
		}

        public override void SetNanoDefaults()
        {
            SetDefaults();
        }

		public override void Set(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XmlElement settings = doc.DocumentElement;
			// The XML element is "ValvePosition" with no space, while the registry value is "Valve
			// Position". The temperature is parsed with invariant culture, so "35.0" becomes 35 on
			// any locale.
			parameters.temperature=Convert.ToSingle(settings[temperatureName].InnerText, NumberFormatInfo.InvariantInfo);
			parameters.valvePosition = Convert.ToInt32(settings["ValvePosition"].InnerText);
		}

		public override string ToString()
		{
			// Writes one decimal with invariant culture, so 35 becomes "35.0", which Set reads
			// back unchanged.
			string xml = "<Startup><Temperature>" + parameters.temperature.ToString("F1", NumberFormatInfo.InvariantInfo)
				+ "</Temperature><ValvePosition>" + parameters.valvePosition.ToString() + "</ValvePosition></Startup>";
			return xml;
		}


		public override void Restore()
		{
			// CreateSubKey opens the key, or creates it if it is absent, so Restore on a fresh
			// machine still returns a key whose values are missing.
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(this.cmKeyName))
			{
				if (key != null)
				{
					parameters.temperature=GetFloat(key, temperatureName, defaults.temperature);
					parameters.valvePosition=GetInt(key, valvePositionName, defaults.valvePosition);
				}
			}
		}

		public override void Store()
		{
			using(RegistryKey key = Registry.LocalMachine.CreateSubKey(this.cmKeyName))
			{
				if (key != null)
				{
					// Store writes the same two value names that Restore reads, so a stored pair
					// comes back on the next Restore.
					SetFloat(key, temperatureName, parameters.temperature);
					SetInt(key, valvePositionName, parameters.valvePosition);
				}
			}
		}

		public override string ConfigName
		{
			get
			{
				return this.configName;
			}
		}
	
	}

	/// <summary>
	/// A valid input for the startup settings.
	/// </summary>
	public class SFCStartupParameters
	{
		public float temperature;
		public int valvePosition = 1;

		public SFCStartupParameters() {}

		public SFCStartupParameters(SFCStartupParameters src)
		{
			temperature=src.temperature;
			valvePosition=src.valvePosition;
		}
	}
}
