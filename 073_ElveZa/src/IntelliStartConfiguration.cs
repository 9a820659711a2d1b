using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text;

namespace ElveZa
{
	/// <summary>
	/// Class containing all the methods and properties to configure IntelliStart for a system
	/// </summary>
	 public class IntelliStartConfiguration:IDisposable
	 {
		/// <summary>
		/// Ion modes
		/// </summary>
		[Flags]
			public enum Polarity
		{
			/// <summary>
			/// Positive ion modes
			/// </summary>
			Positive = 1,
			/// <summary>
			/// Negative ion modes
			/// </summary>
			Negative = 2,
			/// <summary>
			/// Both ion modes
			/// </summary>
			Both = 3
		}
		
		/// <summary>
		/// Used when syncing controls to IntelliStart settings
		/// </summary>
		public enum SyncDirection
		{
			/// <summary>
			/// Control to setting
			/// </summary>
			Save,
			/// <summary>
			/// Setting to control
			/// </summary>
			Load
		}
		/// <summary>
		/// the object used for locking access
		/// </summary>
		private static object lockObject = new object ();

		/// <summary>
		/// The instance of the <code>IntelliStartConfiguration</code>
		/// </summary>
		private static IntelliStartConfiguration instance = null;

		/// <summary>
		/// registry key / location
		/// </summary>
		private static string registryLocation = @"Software\Velrevel\IntelliStart\Configuration";

		/// <summary>
		/// data folder/location
		/// </summary>
		private static string defaultSettingsFile = MSGlobals.GetRootDirectory () + @"IntelliStart\Configuration\DefaultSettings.xml";
		private static string defaultCustomConfigurationsFile = MSGlobals.GetRootDirectory () + @"IntelliStart\Configuration\DefaultCustomConfigurations.xml";
		private static string userCustomConfigurationsFile = MSGlobals.GetRootDirectory () + @"IntelliStart\Configuration\UserCustomConfigurations.xml";
		private static string typeOfAnalysisDirectory = null;
		private static string typeOfSystemCheckDirectory = null;

		/// <summary>
		/// setting store
		/// </summary>
		private Dictionary<string, string> settings = new Dictionary<string, string> ();
		private TypeOfAnalysisManager typeOfAnalysisManager = new TypeOfAnalysisManager ();
		private TypeOfSystemCheckManager typeOfSystemCheckManager = new TypeOfSystemCheckManager ();
		private IntelliStartSettings defaultSetting = new IntelliStartSettings ();
		private CustomConfiguration customConfiguration = new CustomConfiguration ();

		/// <summary>
		/// flag to indicate whether or not the updates should be saved to the backing store on dispose
		/// </summary>
		private static bool disableBackingStore = false;

		/// <summary>
		/// Constructor, should not be used require for singleton use
		/// </summary>
		private IntelliStartConfiguration ()
		{
			// The data-system configuration is a static field set by each new instance, so the
			// static RegistryLocation and GetDataSystemSpecificConfiguration depend on an instance
			// having been created first.
			if (DataSystemCheck.IsEmpower ())
			{
				dataSystemSpecificConfiguration = new EmpowerDataSystemConfiguration ();
			}
			else
			{
				dataSystemSpecificConfiguration = new MassLynxDataSystemConfiguration ();
			}
			// When the backing store is disabled nothing is read: settings stay empty and the type
			// managers and custom configurations keep their freshly constructed state.
			if (!DisableBackingStore)
			{
				Load ();
			}
		}

		/// <summary>
		/// Singleton, gets (or creates if necessary) the instance of <code>IntelliStartConfiguration</code>
		/// </summary>
		public static IntelliStartConfiguration Instance
		{
			get
			{
				// Double-checked creation: the outer test skips the lock once built, the inner
				// test stops two threads that both saw null from each building an instance.
				if (instance == null)
				{
					lock (lockObject)
					{
						try
						{
							if (instance == null)
							{
								instance = new IntelliStartConfiguration ();
							}
						}
						catch (Exception)
						{
							// The rethrow leaves instance null, so the next access tries
							// construction again.
							throw;
						}
					}
				}
				return instance;
			}
			set
			{
				// The assigned value is ignored; any set only clears the instance so the next get
				// builds a new one and reloads.
				instance = null; // if we want to create a transient use for IntelliStart
			}
		}

		/// <summary>
		/// get the system specific registry location
		/// </summary>
		/// <value>
		/// The registry location.
		/// </value>
		public static string RegistryLocation
		{
			get
			{
				// The registry path is widened once per process; later changes to the role or to
				// the security provider are not picked up.
				GetAdjustedRegistryLocation ();
				return registryLocation;
			}
            set
            {
                registryLocation = value;
            }
		}

        private static bool securitychecked = false;
        private static string adjustedRegistryLocation = registryLocation;
		/// <summary>
		/// Gets the reg key.
		/// </summary>
		private static void GetAdjustedRegistryLocation ()
		{
			// Reads the static data-system configuration, so this must run after an instance has
			// been constructed or the provider lookup has nothing to read.
			if (!securitychecked)
			{
				var securityProvider = GetDataSystemSpecificConfiguration ().SecurityProvider;
				if (securityProvider != null &&
					securityProvider.UsesSecurityLight)
				{
					// The role is appended with no separator, and this overwrites any value set
					// through RegistryLocation with the path captured when the class was
					// initialised.
					adjustedRegistryLocation += securityProvider.CurrentRole;
					registryLocation = adjustedRegistryLocation;
				}
				securitychecked = true;
			}
		}

		/// <summary>
		/// the location of the IntelliStart default settings xml file settings xml file
		/// </summary>
		/// <value>The default settings file.</value>
		public static string DefaultSettingsFile
		{
			get
			{
				return defaultSettingsFile;
			}
			set
			{
				defaultSettingsFile = value;
			}
		}

		/// <summary>
		/// the location of the IntelliStart default custom configurations xml file
		/// </summary>
		/// <value>The default custom configurations file.</value>
		public static string DefaultCustomConfigurationsFile
		{
			get
			{
				return defaultCustomConfigurationsFile;
			}
			set
			{
				defaultCustomConfigurationsFile = value;
			}
		}

		/// <summary>
		/// the location of the IntelliStart custom configurations xml file settings xml file
		/// </summary>
		/// <value>The custom configuration file.</value>
		public static string UserCustomConfigurationsFile
		{
			get
			{
				return userCustomConfigurationsFile;
			}
			set
			{
				userCustomConfigurationsFile = value;
			}
		}

		/// <summary>
		/// get the location of the Type of analysis configuration XMLs settings file
		/// </summary>
		/// <value>The Type of Analysis Directory.</value>
		public static string TypeOfAnalysisDirectory
		{
			get
			{
				return typeOfAnalysisDirectory;
			}
			set
			{
				typeOfAnalysisDirectory = value;
			}
		}

		/// <summary>
		/// get the registry location of the Type of analysis configuration XMLs settings file
		/// </summary>
		/// <value>The Type of Analysis Registry Key.</value>
		public static string TypeOfAnalysisRegKey
		{
			get
			{
				// Unlike RegistryLocation this reads the role on every call, so the two can
				// disagree if the role changes after the first registry access.
				if (Instance.SecurityProvider.UsesSecurityLight)
				{
					var role = Instance.SecurityProvider.CurrentRole;
                    return @"Type of analysis:" + role + @":";
				}

				return @"Type of analysis:";
			}
		}
		
		/// <summary>
		/// get the registry location of the system check configuration XMLs settings file
		/// </summary>
		/// <value>The System Check Registry Key.</value>
		public static string SystemCheckRegKey
		{
			get
			{
                return "SystemCheck";
            }
		}

		/// <summary>
		/// get the location of the Type of System Check configuration XMLs settings file
		/// </summary>
		/// <value>The Type of System Check Directory.</value>
		public static string TypeOfSystemCheckDirectory
		{
			get
			{
				return typeOfSystemCheckDirectory;
			}
			set
			{
				typeOfSystemCheckDirectory = value;
			}
		}

		/// <summary>
		/// Get the DefaultSetting configuration object
		/// </summary>
		public IntelliStartSettings DefaultSetting
		{
			get
			{
				return defaultSetting;
			}
		}

		/// <summary>
		/// Get the CustomConfiguration configuration object
		/// </summary>
		public CustomConfiguration CustomConfigurationControl
		{
			get
			{
				return customConfiguration;
			}
		}

		/// <summary>
		/// Gets the collection of name/value pairs hashed by configuration type hashed by configuration name
		/// </summary>
		/// <value>The custom configurations.</value>
		public AutoDictionary<string, AutoDictionary<string, Dictionary<string, string>>> CustomConfigurations
		{
			get
			{
				return customConfiguration.Items;
			}
		}

		
		/// <summary>
		/// Enables or disables backing store saved by the IntelliStart / analysis
		/// </summary>
		public static bool DisableBackingStore
		{
			get
			{
				return disableBackingStore;
			}
			set
			{
				disableBackingStore = value;
			}
		}

		/// <summary>
		/// Get the collection of type of analysis
		/// </summary>
		/// <value>The types of analysis.</value>
		public TypeOfAnalysisManager TypesOfAnalysis
		{
			get
			{
				return typeOfAnalysisManager;
			}
			set
			{
				typeOfAnalysisManager = value;
			}
		}

		/// <summary>
		/// Get the collection of type of System Check
		/// </summary>
		/// <value>The types of System Check.</value>
		public TypeOfSystemCheckManager TypesOfSystemCheck
		{
			get
			{
				return typeOfSystemCheckManager;
			}
			set
			{
				typeOfSystemCheckManager = value;
			}
		}

		private static IDataSystemSpecificConfiguration dataSystemSpecificConfiguration = null;

		/// <summary>
		/// Static access to the configuration chosen by the most recent constructor; null before
		/// any instance exists.
		/// </summary>
		public static IDataSystemSpecificConfiguration GetDataSystemSpecificConfiguration ()
		{
			return dataSystemSpecificConfiguration;
		}

		public IDataSystemSpecificConfiguration DataSystemSpecificConfiguration
		{
			get
			{
                return dataSystemSpecificConfiguration;

			}
		}

		public ISecurityProvider SecurityProvider
		{
			get
			{
				return DataSystemSpecificConfiguration.SecurityProvider;
			}
		}

		/// <summary>
		/// Get a setting from IntelliStart
		/// </summary>
		/// <param name="index">The setting name</param>
		/// <returns>The value of the registry entry with the name <code>index</code></returns>
		public string this[string index]
		{
			get
			{
				// Throws KeyNotFoundException for a missing name; use GetSetting for default
				// fallback.
				return settings[index];
			}
			set
			{
				settings[index] = value;
			}
		}

		/// <summary>
		/// Load a custom configuration into the IList passed
		/// </summary>
		/// <param name="configurationName">the name of the custom configuration</param>
		/// <param name="items">the IList to load the custom configuration items into</param>
		/// <param name="addCustom">if to load a Custom entry at the end of IList calls Resources.GetString ("CustomText")</param>
		public void LoadCustomConfiguration (string configurationName, IList items, bool addCustom)
		{
			items.Clear ();

			foreach (string entry in DictionaryUtilities.EnumerateKeys (CustomConfigurations[configurationName]))
			{
				items.Add (entry);
			}
			if (addCustom)
			{
				items.Add (Resources.GetString ("CustomText"));
			}
		}

		/// <summary>
		/// determine if a setting exists in the IntelliStart directory
		/// </summary>
		/// <param name="settingName">the setting name</param>
		/// <returns>true if setting exists</returns>
		public bool SettingExists (string settingName)
		{
			return (settings.ContainsKey (settingName));
		}

		/// <summary>
		/// get a setting value from the IntelliStart settings directory, if it does not exist,
		/// check in the IntelliStartSettings (DefaultSettings).
		/// </summary>
		/// <typeparam name="T">the value type</typeparam>
		/// <param name="settingName">the setting name</param>
		/// <returns>the setting value</returns>
		public T GetSetting<T> (string settingName)
		{
			return GetSetting<T> (settingName, true);
		}

		/// <summary>
		/// get a setting value from the IntelliStart settings directory, if it does not exist,
		/// check in the IntelliStartSettings (DefaultSettings) if <param name="useDefaultsXML"/> is true.
		/// </summary>
		/// <typeparam name="T">the value type</typeparam>
		/// <param name="settingName">the setting name</param>
		/// <param name="useDefaultsXML">check DefaultSettings.XML if true</param>
		/// <returns>the setting value</returns>
		public T GetSetting<T> (string settingName, bool useDefaultsXML)
		{
			if (string.IsNullOrEmpty (settingName))
			{
				throw new ArgumentNullException ("settingName", "IntelliStart setting name cannot be empty");
			}
			T result;
			if (settings.ContainsKey (settingName))
			{
				// Registry values are stored as strings, so conversion follows Convert.ChangeType,
				// which throws FormatException or InvalidCastException when the text does not fit
				// T.
				result = (T) Convert.ChangeType (settings[settingName], typeof (T));
			}
			else
			{
				if (useDefaultsXML)
				{
					if (defaultSetting.ContainsSetting (settingName))
					{
						string stringResult = defaultSetting[settingName];
						// A default is copied into settings once read, so the next Save writes it
						// to the registry and it will be found there from then on.
						settings[settingName] = stringResult;
						result = (T) Convert.ChangeType (stringResult, typeof (T));
					}
					else
					{
						// A missing setting yields default(T): null for strings, 0 or false for
						// value types.
						result = default (T);
					}
				}
				else
				{
					result = default (T);
				}
			}
			return result;
		}

		/// <summary>
		/// set a setting value in the IntelliStart settings directory
		/// </summary>
		/// <typeparam name="T">the value type</typeparam>
		/// <param name="settingName">the setting name</param>
		/// <param name="settingValue">the setting value</param>
		public void SetSetting<T> (string settingName, T settingValue)
		{
			if (string.IsNullOrEmpty (settingName))
			{
				throw new ArgumentNullException ("settingName", "IntelliStart setting name cannot be empty");
			}
			// Null is stored as an empty string, which GetSetting later converts back rather than
			// treating as missing.
			if (settingValue == null)
			{
				settings[settingName] = String.Empty;
			}
			else
			{
				settings[settingName] = settingValue.ToString ();
			}
		}

		/// <summary>
		/// get a setting value list from the IntelliStart settings directory, if it does not exist,
		/// check in the IntelliStartSettings (DefaultSettings).  the setting list is comma separated.
		/// </summary>
		/// <typeparam name="T">the value type</typeparam>
		/// <param name="settingName">the setting name</param>
		/// <returns>the setting value list</returns>
		public List<T> GetSettingList<T> (string settingName)
		{
			return GetSettingList<T> (settingName, true);
		}

		/// <summary>
		/// get a setting value list from the IntelliStart settings directory, if it does not exist,
		/// check in the IntelliStartSettings (DefaultSettings) if <param name="useDefaultsXML"/> is true.  
		/// the setting list is comma separated.
		/// </summary>
		/// <typeparam name="T">the value type</typeparam>
		/// <param name="settingName">the setting name</param>
		/// <param name="useDefaultsXML">check DefaultSettings.XML if true</param>
		/// <returns>the setting value</returns>
		public List<T> GetSettingList<T> (string settingName, bool useDefaultsXML)
		{
			List<T> result = new List<T> ();
			string stringResult = GetSetting<string> (settingName, useDefaultsXML);
			if (!string.IsNullOrEmpty (stringResult))
			{
				// Entries are not trimmed and empty parts are kept, so "1,,2" fails to convert for
				// numeric T and values containing commas cannot round-trip.
				string[] results = stringResult.Split (new char[] { ',' });
				foreach (string valueResult in results)
				{
					result.Add ((T) Convert.ChangeType (valueResult, typeof (T)));
				}
			}
			return result;
		}

		/// <summary>
		/// set a setting value list in the IntelliStart settings directory
		/// </summary>
		/// <typeparam name="T">the value type</typeparam>
		/// <param name="settingName">the setting name</param>
		/// <param name="list">the setting value list</param>
		public void SetSettingList<T> (string settingName, IEnumerable<T> list)
		{
			StringBuilder buffer = new StringBuilder ();
			foreach (T entry in list)
			{
				buffer.Append (entry.ToString ());
				buffer.Append (',');
			}
			// Drops the trailing separator; for a, b, c the buffer "a,b,c," becomes "a,b,c", and
			// an empty list stores an empty string.
			if (!string.IsNullOrEmpty (buffer.ToString ()))
			{
				buffer.Remove (buffer.Length - 1, 1);
			}
			SetSetting<string> (settingName, buffer.ToString ());
		}

		/// <summary>
		/// removes a setting from the IntelliStart settings directory
		/// </summary>
		/// <param name="settingName">the setting name</param>
		public void DeleteSetting (string settingName)
		{
			if (string.IsNullOrEmpty (settingName))
			{
				return;
			}
			if (settings.ContainsKey (settingName))
			{
				settings.Remove (settingName);
			}
		}

		/// <summary>
		/// synchronizes a user control with the IntelliStart settings
		/// </summary>
		/// <typeparam name="T">the control type</typeparam>
		/// <param name="settingName">the setting name</param>
		/// <param name="settingValue">the setting value representation</param>
		/// <param name="syncDirection">the direction to sync</param>
		/// <returns>the setting value representation</returns>
		public T SyncSetting<T> (string settingName, T settingValue, SyncDirection syncDirection)
		{
			if (syncDirection == SyncDirection.Save)
			{
				SetSetting (settingName, settingValue);
			}
			else
			{
				settingValue = GetSetting<T> (settingName);
			}
			return settingValue;
		}

		/// <summary>
		/// synchronizes a dropdown with the IntelliStart settings by name
		/// </summary>
		/// <param name="settingName">the setting name</param>
		/// <param name="dropdown">the dropdown to synchronize</param>
		/// <param name="syncDirection">the direction to sync</param>
		public void SyncDropdown (string settingName, ref ConsoleDropdown dropdown, SyncDirection syncDirection)
		{
			if (syncDirection == SyncDirection.Save)
			{
				// Stored with ToString, so a dropdown with no selection stores an empty string.
				SetSetting<object> (settingName, dropdown.SelectedItem);
			}
			else
			{
				string stringResult = GetSetting<string> (settingName);
				// Falls back through the registry value, then the defaults XML, then the first
				// item, keeping the control on an entry it actually lists; an empty list is left
				// unchanged.
				if (!string.IsNullOrEmpty (stringResult) && dropdown.Items.Contains (stringResult))
				{
					dropdown.SelectedIndex = dropdown.Items.IndexOf (stringResult);
				}
				else
				{
					stringResult = DefaultSetting[settingName];
					if (!string.IsNullOrEmpty (stringResult) && dropdown.Items.Contains (stringResult))
					{
						dropdown.SelectedIndex = dropdown.Items.IndexOf (stringResult);
					}
					else
					{
						if (dropdown.Items.Count > 0)
						{
							dropdown.SelectedIndex = 0;
						}
					}
				}
			}
		}

		/// <summary>
		/// synchronizes a table control cell with the IntelliStart settings by name
		/// </summary>
		/// <param name="settingName">the setting name</param>
		/// <param name="cell">the table control cell to sync</param>
		/// <param name="syncDirection">the direction to sync</param>
		public void SyncDataViewCombo (string settingName, DataGridViewCell cell, SyncDirection syncDirection)
		{
			SyncDataViewCombo (settingName, cell, syncDirection, true);
		}

		/// <summary>
		/// synchronizes a table control cell with the IntelliStart settings by name and setting defaults flag
		/// </summary>
		/// <param name="settingName">the setting name</param>
		/// <param name="cell">the table control cell to sync</param>
		/// <param name="syncDirection">the direction to sync</param>
		/// <param name="useDefaultsXML">check DefaultSettings.XML if true</param>
		public void SyncDataViewCombo (string settingName, DataGridViewCell cell, SyncDirection syncDirection, bool useDefaultsXML)
		{
			DataGridViewComboBoxCell comboCell = cell as DataGridViewComboBoxCell;
			if (comboCell == null)
			{
				throw new ArgumentException ("DataGridViewCell not a combo box cell", "cell");
			}
			if (syncDirection == SyncDirection.Save)
			{
				// The cast throws if the cell holds a non-string value.
				SetSetting<string> (settingName, (string) comboCell.Value);
			}
			else
			{
				string stringResult = GetSetting<string> (settingName, useDefaultsXML);
				if (!string.IsNullOrEmpty (stringResult) && comboCell.Items.Contains (stringResult))
				{
					comboCell.Value = stringResult;
				}
				else
				{
					if (useDefaultsXML)
					{
						stringResult = DefaultSetting[settingName];
						if (!string.IsNullOrEmpty (stringResult) && comboCell.Items.Contains (stringResult))
						{
							comboCell.Value = stringResult;
						}
						else
						{
							if (comboCell.Items.Count > 0)
							{
								comboCell.Value = comboCell.Items[0];
							}
						}
					}
					else
					{
						if (comboCell.Items.Count > 0)
						{
							comboCell.Value = comboCell.Items[0];
						}
					}
				}
			}
		}

		/// <summary>
		/// synchronize the Type of Analysis collection into the CustomConfiguration
		/// </summary>
		public void SyncTypeOfAnalysisToCustomConfiguration ()
		{
			// Cleared and rebuilt from the current managers so removed or invalid types do not
			// linger; entries are also added to the read-only map so they are never written to the
			// user file.
			CustomConfigurations["Type of analysis"].Clear ();
			foreach (TypeOfAnalysis type in TypesOfAnalysis)
			{
				if (type.IsValid)
				{
					CustomConfigurationControl.AddReadOnly ("Type of analysis", type.Name, "Name", type.Name);
					// The group map is not cleared here, so groups from earlier syncs remain.
					CustomConfigurationControl.AddReadOnly ("Type of analysis group", type.Group, "Name", type.Group);
				}
			}
		}

		/// <summary>
		/// synchronize the Type of System Check collection into the CustomConfiguration
		/// </summary>
		public void SyncTypeOfSystemCheckToCustomConfiguration ()
		{
			CustomConfigurations["Type of system check"].Clear ();
			foreach (TypeOfSystemCheck type in TypesOfSystemCheck)
			{
				if (type.IsValid)
				{
					CustomConfigurationControl.AddReadOnly ("Type of system check", type.Name, "Name", type.Name);
				}
			}
		}

		/// <summary>
		/// get a list of valid ion modes based on the content of the description and the ion mode setting 
		/// </summary>
		/// <param name="polarity">the polarity filter for the resulting list of ion modes</param>
		/// <returns>a list of compatible ion modes</returns>
		public List<string> GetCompatibleIonModes (Polarity polarity)
		{
			List<string> result = new List<string> ();
			// An "Ion Mode" absent from both the registry and the defaults is treated as empty,
			// which matches no source and gives an empty list.
			string instrumenttype = GetSetting<string> ("Ion Mode") ?? string.Empty;
			bool collectpositive = (polarity & Polarity.Positive) == Polarity.Positive;
			bool collectnegative = (polarity & Polarity.Negative) == Polarity.Negative;

			// Must be tested before "ES", which is also a prefix of "ESCi" and would lose the APcI
			// modes.
			if (instrumenttype.StartsWith ("ESCi"))
			{
				ConditionalAdd (result, collectpositive, "APcI+");
				ConditionalAdd (result, collectnegative, "APcI-");
				ConditionalAdd (result, collectpositive, "ES+");
				ConditionalAdd (result, collectnegative, "ES-");
			}
			else if (instrumenttype.StartsWith ("ES"))
			{
				ConditionalAdd (result, collectpositive, "ES+");
				ConditionalAdd (result, collectnegative, "ES-");
			}
			else if (instrumenttype.StartsWith ("APcI"))
			{
				ConditionalAdd (result, collectpositive, "APcI+");
				ConditionalAdd (result, collectnegative, "APcI-");
			}
			else if (instrumenttype.StartsWith ("APGC"))
			{
				ConditionalAdd (result, collectpositive, "APGC+");
				ConditionalAdd (result, collectnegative, "APGC-");
			}
			else if (instrumenttype.StartsWith ("ASAP"))
			{
				ConditionalAdd (result, collectpositive, "ASAP+");
				ConditionalAdd (result, collectnegative, "ASAP-");
			}
			else if (instrumenttype.StartsWith ("APPI"))
			{
				// A source whose name starts with APPI may also carry APcI; both mode pairs are
				// offered then.
				if (instrumenttype.Contains ("APcI"))
				{
					ConditionalAdd (result, collectpositive, "APcI+");
					ConditionalAdd (result, collectnegative, "APcI-");
					ConditionalAdd (result, collectpositive, "APPI+");
					ConditionalAdd (result, collectnegative, "APPI-");
				}
				else
				{
					ConditionalAdd (result, collectpositive, "APPI+");
					ConditionalAdd (result, collectnegative, "APPI-");
				}
			}
			else if (instrumenttype.StartsWith ("Dual"))
			{
				ConditionalAdd (result, collectpositive, "APcI+");
				ConditionalAdd (result, collectnegative, "APcI-");
				ConditionalAdd (result, collectpositive, "APPI+");
				ConditionalAdd (result, collectnegative, "APPI-");
			}
			else if (instrumenttype.StartsWith ("Nano"))
			{
				ConditionalAdd (result, collectpositive, "NanoFlow+");
				ConditionalAdd (result, collectnegative, "NanoFlow-");
			}
			else if (instrumenttype.StartsWith ("TRIZAIC"))
			{
				ConditionalAdd (result, collectpositive, "TriZaic+");
				ConditionalAdd (result, collectnegative, "TriZaic-");
			}
			else if (instrumenttype.StartsWith ("US"))
			{
				ConditionalAdd (result, collectpositive, "US+");
				ConditionalAdd (result, collectnegative, "US-");
			}

			// An unrecognised source gives an empty list rather than an error.
			return result;
		}

		/// <summary>
		/// load the IntelliStart
		/// </summary>
		public void Load ()
		{
			if (File.Exists (defaultSettingsFile))
			{
				// Missing files keep the objects built at field initialisation, so a reload
				// without them retains the previous state.
				defaultSetting = IntelliStartSettings.Load (defaultSettingsFile);
			}
			if (File.Exists (defaultCustomConfigurationsFile))
			{
				customConfiguration = CustomConfiguration.Load (defaultCustomConfigurationsFile);
			}
			// Everything from the default file becomes read-only before user entries are merged,
			// so Save writes only the user's additions.
			customConfiguration.MarkConfigurationsReadOnly ();
			if (File.Exists (userCustomConfigurationsFile))
			{
				CustomConfiguration user = CustomConfiguration.Load (userCustomConfigurationsFile);
				if (customConfiguration != null)
				{
					// User values never overwrite a setting already present from the defaults.
					customConfiguration.AddCustomConfiguration (user);
				}
			}
			if (typeOfAnalysisDirectory != null)
			{
				typeOfAnalysisManager.ConfigurationDirectory = typeOfAnalysisDirectory;
			}
			// Type managers load before the registry so their read-only entries are in place;
			// settings are cleared last so a reload drops stale values.
			typeOfAnalysisManager.Load ();
			SyncTypeOfAnalysisToCustomConfiguration ();

			if (typeOfSystemCheckDirectory != null)
			{
				typeOfSystemCheckManager.ConfigurationDirectory = typeOfSystemCheckDirectory;
			}
			typeOfSystemCheckManager.Load ();
			SyncTypeOfSystemCheckToCustomConfiguration ();

			settings.Clear ();
			using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey (RegistryLocation, false))
			{
				if (subKey != null)
				{
					foreach (string valueName in subKey.GetValueNames ())
					{
						// The cast throws for non-string registry values such as DWORDs.
						settings[valueName] = (string) subKey.GetValue (valueName);
					}
				}
			}
		}

		/// <summary>
		/// save the IntelliStart
		/// </summary>
		public void Save ()
		{
			// Writing under LocalMachine needs administrative rights; registry values removed from
			// settings are not deleted from the key.
			using (RegistryKey subKey = Registry.LocalMachine.CreateSubKey (RegistryLocation))
			{
				if (subKey != null)
				{
					foreach (KeyValuePair<string, string> setting in settings)
					{
						subKey.SetValue (setting.Key, setting.Value);
					}
				}
			}
			CustomConfiguration.Save (customConfiguration.WriteableConfiguration, userCustomConfigurationsFile);
		}

		/// <summary>
		/// Save all data to IntelliStart store if 'DisableBackingStore' is false
		/// </summary>
		public void Dispose ()
		{
			// Saving on dispose means a disposed instance persists registry and user-file changes
			// unless the store is disabled.
			if (!disableBackingStore)
			{
				Save ();
			}
		}

		/// <summary>
		/// Method conditional add (not all values will always be valid) to IList destination
		/// </summary>
		/// <typeparam name="T">any list</typeparam>
		/// <param name="list">the list to be added to</param>
		/// <param name="add">the conditional 'if to add'</param>
		/// <param name="value">the value to add</param>
		private void ConditionalAdd<T> (IList<T> list, bool add, T value)
		{
			if (add)
			{
				list.Add (value);
			}
		}

	}
}
