using System;
using System.Globalization;

using Microsoft.Win32;
using System.Xml;


namespace ElveZa.V140
{
	/// <summary>
	/// A Transferable version of startup settings.
	/// </summary>
	class CMStartupSettings : SysStartupSettings
	{
		/// <summary>
		/// Set the defaults.
		/// </summary>
		public override void SetDefaults()
		{
			// Parameters are copied from defaults, so later edits to parameters leave defaults
			// unchanged.
			parameters = new CMStartupParameters(defaults);
		}
		public override void SetNanoDefaults()
		{
			SetDefaults();
		}
		public CMStartupParameters parameters = new CMStartupParameters();
		public readonly CMStartupParameters defaults = new CMStartupParameters();

		/// <summary>
		/// In MassLynx, these strings match the names in the keys.
		/// </summary>
		public const string temperatureName = "Temperature";

		public const string rootKeyName = @"Software\Talrelor\Instruments";

		/// <summary>
		/// The CM name of the registry key of the startup settings.
		/// </summary>
		public string cmKeyName;
		private string configName;

		/// <summary>
		/// Being private, this forces callers to supply a configuration id, which the registry key
		/// path needs.
		/// </summary>
		private CMStartupSettings()
			: base()
		{
		}

		public CMStartupSettings(string id)
		{
			configName = id;
			// For example, id "CM1" gives Software\Talrelor\Instruments\<instrument
			// type>\Configurations\CM1\Startup Settings under HKLM.
			cmKeyName = string.Format("{0}\\{1}\\Configurations\\{2}\\Startup Settings",
				rootKeyName, Identity.Info().InstrumentType, id);
		}


		/// <summary>
		/// Set the variables from a string of their values for a given channel.
		/// </summary>
		/// <param name="xml">Property values in XML.</param>
		public override void Set(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XmlElement root = doc.DocumentElement;

			// The Temperature element must exist and is parsed with the invariant culture.
			parameters.temperature = Convert.ToSingle(root[temperatureName].InnerText, NumberFormatInfo.InvariantInfo);
		}


		public override string ToString()
		{
			// Temperature can be a Single value, written with the invariant culture so any culture can read it.
			string xml = "<Startup><Temperature>" +
				parameters.temperature.ToString("F1", NumberFormatInfo.InvariantInfo) +
				"</Temperature></Startup>";

			return xml;
		}

		/// <summary>
		/// Read the values from the registry or use the default if not present.
		/// </summary>
		public override void Restore()
		{

			// CreateSubKey opens the key or creates it empty, so a first run falls back to
			// defaults.temperature. It needs write access to HKLM.
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(cmKeyName))
			{
				if (key != null)
				{
					parameters.temperature = GetFloat(key, temperatureName, defaults.temperature);
				}
			}
		}

		/// <summary>
		/// Store the values in the registry.
		/// </summary>
		public override void Store()
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(cmKeyName))
			{
				if (key != null)
				{
					SetFloat(key, temperatureName, parameters.temperature);
				}
			}
		}

		public override string ConfigName { get { return configName; } }


	}

	public class CMStartupParameters
	{
		public float temperature = 0.0F;


		public CMStartupParameters()
		{
		}

		public CMStartupParameters(CMStartupParameters src)
		{
			temperature = src.temperature;
		}
		/// <summary>
		/// The target type has a valvePosition field that this type lacks, and the conversion
		/// always sets it to -1.
		/// </summary>
		public static implicit operator ElveZa.CMStartupParameters(CMStartupParameters value)
		{
			ElveZa.CMStartupParameters nanov140 = new ElveZa.CMStartupParameters();
			nanov140.temperature = value.temperature;
			nanov140.valvePosition = -1;
			return nanov140;
		}
	}
}
