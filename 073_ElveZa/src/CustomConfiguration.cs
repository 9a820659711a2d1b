using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
namespace ElveZa
{
	/// <summary>
	/// The object that handles the loading and access of custom configuration
	/// </summary>
	public class CustomConfiguration:IXmlSerializable
	{

		/// <summary>
		/// Outer key is configuration type, then configuration name, then setting name;
		/// AutoDictionary indexing is relied on to create missing levels on write.
		/// </summary>
		private AutoDictionary<string, AutoDictionary<string, Dictionary<string,string>>> customConfigurationsMap =
			new AutoDictionary<string, AutoDictionary<string, Dictionary<string, string>>> ();		
		/// <summary>
		/// The read only dictionary of custom configurations
		/// </summary>
		private AutoDictionary<string, AutoDictionary<string, Dictionary<string, string>>> readonlyConfigurationsMap =
			new AutoDictionary<string, AutoDictionary<string, Dictionary<string, string>>> ();

		/// <summary>
		/// Constructor
		/// </summary>
		public CustomConfiguration ()
		{
		}

		/// <summary>
		/// Gets the items hashed by configuration name then configuration type
		/// </summary>
		/// <value>The items.</value>
		public AutoDictionary<string, AutoDictionary<string, Dictionary<string, string>>> Items
		{
			get
			{
				return customConfigurationsMap;
			}
		}

		/// <summary>
		/// Gets read only configuration
		/// </summary>
		public CustomConfiguration ReadOnlyConfiguration
		{
			get
			{
				CustomConfiguration target = new CustomConfiguration ();
				foreach (KeyValuePair<string, AutoDictionary<string, Dictionary<string, string>>> customConfigurations in
					readonlyConfigurationsMap)
				{
					foreach (KeyValuePair<string, Dictionary<string, string>> customConfiguration in customConfigurations.Value)
					{
						foreach (KeyValuePair<string, string> settingConfiguration in customConfiguration.Value)
						{
							// Returns a copy, so edits to the result do not change this object.
							target.Items[customConfigurations.Key][customConfiguration.Key][settingConfiguration.Key] =
								settingConfiguration.Value;
						}
					}
				}
				return target;
			}
		}

		/// <summary>
		/// Gets the items hashed configuration name then configuration menu
		/// </summary>
		/// <value>The items.</value>
		public CustomConfiguration WriteableConfiguration
		{
			get
			{
				CustomConfiguration target = new CustomConfiguration ();
				foreach (KeyValuePair<string, AutoDictionary<string, Dictionary<string, string>>> customConfigurations in
					customConfigurationsMap)
				{
					foreach (KeyValuePair<string, Dictionary<string, string>> customConfiguration in customConfigurations.Value)
					{
						foreach (KeyValuePair<string, string> settingConfiguration in customConfiguration.Value)
						{
							// A setting is written only if its type, name or setting key is absent
							// from the read-only map; the third and fourth tests repeat or restate
							// the second and cannot change the result once it holds.
							if (!readonlyConfigurationsMap.ContainsKey (customConfigurations.Key) ||
								!readonlyConfigurationsMap[customConfigurations.Key].ContainsKey (customConfiguration.Key) ||
								!readonlyConfigurationsMap[customConfigurations.Key].ContainsKey (customConfiguration.Key) ||
								!customConfigurationsMap[customConfigurations.Key][customConfiguration.Key].ContainsKey (
								settingConfiguration.Key))
							{
								target.Items[customConfigurations.Key][customConfiguration.Key][settingConfiguration.Key] =
									settingConfiguration.Value;
							}
						}
					}
				}
				return target;
			}
		}

		/// <summary>
		/// Add the items from a configuration to this custom configuration
		/// </summary>
		/// <param name="customConfiguration">a custom configuration</param>
		public void AddCustomConfiguration (CustomConfiguration customConfiguration)
		{
			foreach (KeyValuePair<string, AutoDictionary<string, Dictionary<string, string>>> customConfigurations in
				customConfiguration.customConfigurationsMap)
			{
				foreach (KeyValuePair<string, Dictionary<string, string>> configurationMap in customConfigurations.Value)
				{
					foreach (KeyValuePair<string, string> settingConfiguration in configurationMap.Value)
					{
						// First writer wins: existing settings are kept, only new ones are added.
						if (!customConfigurationsMap[customConfigurations.Key][configurationMap.Key].ContainsKey (
							settingConfiguration.Key))
						{
							customConfigurationsMap[customConfigurations.Key][configurationMap.Key][settingConfiguration.Key] =
								settingConfiguration.Value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Merge all the current configurations into read only configuration - no longer overwritable, will never be written
		/// </summary>
		public void MarkConfigurationsReadOnly ()
		{
			// Replaces any earlier read-only set with the full current contents.
			readonlyConfigurationsMap.Clear ();
			foreach (KeyValuePair<string, AutoDictionary<string, Dictionary<string, string>>> customConfigurations in
				customConfigurationsMap)
			{
				foreach (KeyValuePair<string, Dictionary<string, string>> configurationMap in customConfigurations.Value)
				{
					foreach (KeyValuePair<string, string> settingConfiguration in configurationMap.Value)
					{
						readonlyConfigurationsMap[customConfigurations.Key][configurationMap.Key][settingConfiguration.Key] =
							settingConfiguration.Value;
					}
				}
			}
		}

		/// <summary>
		/// Add read only configuration to the read only configurations
		/// </summary>
		/// <param name="configurationType">the type of configuration</param>
		/// <param name="configurationName">the name of the configuration</param>
		/// <param name="configurationSettingName">the name of the setting</param>
		/// <param name="configurationSettingValue">the value of the setting</param>
		public void AddReadOnly (
			string configurationType,
			string configurationName,
			string configurationSettingName,
			string configurationSettingValue)
		{
			// Written to both maps so the entry is visible in Items yet excluded from
			// WriteableConfiguration.
			customConfigurationsMap[configurationType][configurationName][configurationSettingName] = configurationSettingValue;
			readonlyConfigurationsMap[configurationType][configurationName][configurationSettingName] = configurationSettingValue;
		}

		/// <summary>
		/// Return whether a configuration is read only
		/// </summary>
		/// <param name="configurationType">the type of configuration</param>
		/// <param name="configurationName">the name of the configuration</param>
		/// <returns>true if read only configuration</returns>
		public bool IsReadOnly (string configurationType, string configurationName)
		{
			// Checks only type and name, not individual settings.
			return (readonlyConfigurationsMap.ContainsKey (configurationType) && readonlyConfigurationsMap[configurationType].ContainsKey (configurationName));
		}		

		/// <summary>
		/// Load a CustomConfiguration from a file (as xml)
		/// </summary>
		/// <param name="filename">Filename to load from</param>
		/// <returns>the CustomConfiguration that was loaded</returns>
		/// <exception cref="System.IO.FileNotFoundException">filename was NULL or an empty string</exception>
		public static CustomConfiguration Load (string filename)
		{
			if (string.IsNullOrEmpty (filename))
			{
				throw new ArgumentNullException ("filename");
			}

			CustomConfiguration result;
			using (FileStream stream = File.Open (filename, FileMode.Open,
					FileAccess.Read, FileShare.Read))
			{
				if (stream == null)
				{
					throw new ArgumentException ("Invalid filename");
				}
				XmlSerializer serializer = new XmlSerializer (typeof (CustomConfiguration));
				result = (CustomConfiguration) serializer.Deserialize (stream);
				stream.Close ();
			}

			return result;
		}

		/// <summary>
		/// Saves a CustomConfiguration to a file (as xml)
		/// </summary>
		/// <param name="customConfiguration">the CustomConfiguration to save</param>
		/// <param name="filename">the file to save to</param>
		/// <exception cref="System.IO.FileNotFoundException">filename was NULL or an empty string</exception>
		public static void Save (CustomConfiguration customConfiguration, string filename)
		{
			if (customConfiguration == null)
			{
				throw new ArgumentNullException ("customConfiguration");
			}

			if (string.IsNullOrEmpty (filename))
			{
				throw new ArgumentNullException ("filename");
			}

			using (FileStream stream = new FileStream (filename, FileMode.Create))
			{
				if (stream == null)
				{
					throw new ArgumentException ("Cannot open file for writing");
				}
				XmlSerializer serializer = new XmlSerializer (typeof (CustomConfiguration));
				serializer.Serialize (stream, customConfiguration);
				stream.Close ();
			}
		}

		#region IXmlSerializable Members

		public System.Xml.Schema.XmlSchema GetSchema ()
		{
			throw new NotImplementedException ("IXmlSerializable.GetSchema not implemeneted for CustomConfiguration");
		}

		public void ReadXml (System.Xml.XmlReader reader)
		{
			try
			{
				// Steps past the wrapper element that the serializer positions on before reading
				// the Configuration children.
				reader.Read ();
				while (reader.IsStartElement ())
				{
					if (reader.IsEmptyElement)
					{
						reader.Skip ();
						continue;
					}

					if (reader.IsStartElement ("Configuration"))
					{
						ReadCustomConfiguration (reader);
					}
					else
					{
						reader.Skip ();
					}
				}
			}
			catch (XmlException) //eat it, because the xml maybeposibly has errors in it
			{
			}
		}

		public void WriteXml (System.Xml.XmlWriter writer)
		{
			WriteCustomConfigurations (writer);
		}

		private void ReadCustomConfiguration (XmlReader reader)
		{
			if (reader.IsStartElement ("Configuration"))
			{
				if (reader.IsEmptyElement)
				{
					reader.Skip ();
				}
				else
				{
					reader.ReadStartElement ("Configuration");
					// Element order is fixed: Type must come first, and Name before Value within
					// each Setting, or ReadElementString throws an XmlException that the caller
					// swallows.
					string typeName = reader.ReadElementString ("Type");
					while (reader.IsStartElement ("CustomEntry"))
					{
						if (reader.IsEmptyElement)
						{
							reader.Skip ();
						}
						else
						{
							reader.ReadStartElement ("CustomEntry");
							string entryName = reader.ReadElementString ("Name");

							while (reader.IsStartElement ("Setting"))
							{
								if (reader.IsEmptyElement)
								{
									reader.Skip ();
								}
								else
								{
									reader.ReadStartElement ("Setting");
									string settingName = reader.ReadElementString ("Name");
									string settingValue = reader.ReadElementString ("Value");
									// A repeated setting in the file overwrites the earlier value.
									customConfigurationsMap[typeName][entryName][settingName] = settingValue;
									reader.ReadEndElement ();
								}
							}
							reader.ReadEndElement ();
						}
					}
					reader.ReadEndElement ();
				}
			}
		}

		private void WriteCustomConfigurations (XmlWriter writer)
		{
			// Writes all entries, including read-only ones, so callers pass WriteableConfiguration
			// when only user data should be saved.
			foreach (KeyValuePair<string, AutoDictionary<string, Dictionary<string, string>>> customConfigurations in
				customConfigurationsMap)
			{
				writer.WriteStartElement ("Configuration");
				writer.WriteElementString ("Type", customConfigurations.Key);
				foreach (KeyValuePair<string, Dictionary<string, string>> customConfiguration in customConfigurations.Value)
				{
					writer.WriteStartElement ("CustomEntry");
					writer.WriteElementString ("Name", customConfiguration.Key);
					foreach (KeyValuePair<string, string> settingConfiguration in customConfiguration.Value)
					{
						writer.WriteStartElement ("Setting");
						writer.WriteElementString ("Name", settingConfiguration.Key);
						writer.WriteElementString ("Value", settingConfiguration.Value);
						writer.WriteEndElement ();
					}
					writer.WriteEndElement ();
				}
				writer.WriteEndElement ();
			}
		}

		#endregion
	}
}
