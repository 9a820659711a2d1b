using System;
using System.Xml;
using System.ComponentModel;
using System.Globalization;

namespace ElveZa
{
	/// <summary>
	/// This is the shared Automation settings class, derived from the common AutomationSettings base class.
	/// </summary>
	public class SharedAutomationSettings : AutomationSettings
	{
		/// <summary>
		/// This sets the first dimension of the solvents table and the number of labels tried,
		/// starting at 'A'.
		/// </summary>
		public const int maxSolvents = 4;
		/// <summary>
		/// This sets the number of valve positions per solvent and the stride between solvents in
		/// the solvents table.
		/// </summary>
		public const int maxValves = 6;

		//****************************************
		//These elements are common across all AcquityOs systems
		//****************************************

		// The system's view of the columns loaded on the Automation Unit.
		public ColumnCatalog ccat = new ColumnCatalog();

		// The system's view of the solvents loaded on the Automation Unit.
		public SolventCatalog scat = new SolventCatalog();

		// Automation Enable:
		// This enables dynamic Automation configuration, instead of classic "Defaulted" operations.
		public bool enableAutomation = false;
		public bool simulateAutomation = false;

		// Enable/disable:
		public bool enableStoreColumn = false;
		public bool enableWashColumn = false;
		public bool enableEquilibration = false;
		public bool enableFlushSSV = false;
		
		// Equilibration:
		// By volume or by time.
		public bool equilByVolume = true;
		public float equilTime = 1.0F;	//mins
		public int equilSysVolumes = 3;
		public int equilColVolumes = 5;

		// The desimal is supposed to be 4 bits where 15 is equal to 1.  In UI I translate total amount to cc's using
		// a array in FormatSystemVolume() translating it to ml's. Now Acquity uses, 1 for a Bsm and 10 for Qsm/Bsm. 
		// I imagine for conditioning pumps this is 10 also, but they don't setup this way so the uncompiled code would
		// not have run.
		public float sysVolume = 0.1F;	//mL, converted to ml for UI

		// Temperature Equilibration:
		public bool tempEquilEnable = false;
		public float tempEquilBand = 0.5F;
		public float tempEquilTime = 30f;
		public bool tempEquilIncreaseOnly = true;

		// SSV:
		public bool flushByVolume = true;
		public float flushFlowRate = 4.0F;
		public float flushTime = 1.0F;
		public float flushVolume = 1.0F;

		//Startup:
		public bool enableStartup = false;
		public bool enableStartupWashColumn = false;
		public bool enableStartupEquilibration = false;
		public int startupTimeMins = 1; //mins

		//Recovery:
		public bool enableRecovery = false;
		public bool enableRecoveryWashColumn = false;
		public bool enableRecoveryEquilibration = false;

		//Shutdown:
		public bool enableShutdown = false;
		public bool enableShutdownStoreColumn = true;
		public bool enableShutdownStoreAll = true;
		public int shutdownTimeMins = 1; //mins

		// Columns
		public string[] columns = null;

		// Solvents
		public string[] solvents = null;
		public bool validateAgainstMethod = false;

		/// <summary>
		/// Constructor for shared Automation settings.
		/// </summary>
		public SharedAutomationSettings() : base()
		{
			string group = "Configuration";

			// Only the exact lowercase text "true" sets a flag. A missing value, "True" or "1" all
			// read as false, and PersistBool writes the same lowercase form back.
			enableAutomation		= LoadSystemSetting(null, "Enable") == "true";
			simulateAutomation		= LoadSystemSetting(null, "Simulate") == "true";

			enableStoreColumn		= LoadSystemSetting(group, "StoreColumnEnable") == "true";
			enableWashColumn		= LoadSystemSetting(group, "WashColumnEnable") == "true";
			enableEquilibration		= LoadSystemSetting(group, "EquilibrateEnable") == "true";
			enableFlushSSV			= LoadSystemSetting(group, "FlushSSVEnable") == "true";
			
			group = "Equilibration";
			equilByVolume			= LoadSystemSetting(group, "EquilByVolume") == "true";

			//.Parse() is locale-independent for Acquity Config files, and results are independent of culture setting in OS
			string setting = LoadSystemSetting(group, "EquilTime");
			// Only a missing value falls back to the default. The parse sits outside
			// LoadSystemSetting's catch, so a malformed value throws out of the constructor.
			// Floats use the invariant format, so "0.5" reads the same under any OS culture.
			equilTime				= (setting == null)	?			1.0F :
																float.Parse(setting, NumberFormatInfo.InvariantInfo);
			setting = LoadSystemSetting(group, "EquilSysVolumes");
			equilSysVolumes			= (setting == null) ?			3 : int.Parse(setting);
			setting = LoadSystemSetting(group, "EquilColVolumes");
			equilColVolumes			= (setting == null) ?			5 : int.Parse(setting);
			setting					= LoadSystemSetting(group, "SystemVolume");
			sysVolume				= (setting == null) ?			0.1f: float.Parse(setting, NumberFormatInfo.InvariantInfo);

			group = "TempEquilibration";
			tempEquilEnable			= LoadSystemSetting(group, "Enable") == "true";
			setting					= LoadSystemSetting(group, "Band");
			tempEquilBand			= (setting == null) ?			0.5F : float.Parse(setting, NumberFormatInfo.InvariantInfo);
			setting					= LoadSystemSetting(group, "Time");
			tempEquilTime			= (setting == null) ?			30.0F : float.Parse(setting, NumberFormatInfo.InvariantInfo);
			tempEquilIncreaseOnly	= LoadSystemSetting(group, "IncreaseOnly") == "true";

			group = "SolventSelect";
			flushByVolume			= LoadSystemSetting(group, "SSVByVolume") == "true";
			setting					= LoadSystemSetting(group, "SSVTime");
			flushTime				= (setting == null) ?			0.5F : float.Parse(setting, NumberFormatInfo.InvariantInfo);
			setting					= LoadSystemSetting(group, "SSVVolume");
			flushVolume				= (setting == null) ?			1.0F : float.Parse(setting, NumberFormatInfo.InvariantInfo);
			setting					= LoadSystemSetting(group, "SSVFlowRate");
			flushFlowRate			= (setting == null) ?			4.0F : float.Parse(setting, NumberFormatInfo.InvariantInfo);

			//For backwards compatibility, preserve existing setting structure used in Acquity,
			//but use classed timer settings for Startup and Shutdown.
			group = "StartupShutdown";
			// Startup and shutdown values come from the timer objects, not from the
			// StartupShutdown group. The group name set above is used only for the Recovery keys
			// below.
			enableStartup = StartupTimer.Enabled;
			enableStartupEquilibration=	StartupTimer.Equil;
			enableStartupWashColumn = StartupTimer.Wash;
			// The int cast truncates fractional minutes, so a 90.5-minute TimeSpan becomes 90.
			startupTimeMins = (int)StartupTimer.Time.TotalMinutes;

			enableShutdown = ShutdownTimer.Enabled;
			enableShutdownStoreColumn = ShutdownTimer.StoreColumn;
			enableShutdownStoreAll = ShutdownTimer.StoreAll;
			shutdownTimeMins = (int)ShutdownTimer.Time.TotalMinutes;

			enableRecovery			= LoadSystemSetting(group, "Recovery") == "true";
			enableRecoveryWashColumn= LoadSystemSetting(group, "RecoveryWash") == "true";
			enableRecoveryEquilibration =LoadSystemSetting(group, "RecoveryEquil") == "true";

			group = "Columns";
			columns = new string[6];
			for(int i = 0; i < columns.Length; i++)
				columns[i] = LoadSystemSetting(group, String.Format("Column{0}", i+1));

			// Flat table of maxSolvents * maxValves = 4 * 6 = 24 slots. Solvent i, valve j lives
			// at i * maxValves + j, so A1 is 0, B1 is 6, C1 is 12 and D1..D6 are 18..23.
			solvents = new string[24];
			for(int i = 0; i < maxSolvents; ++i)
			{
				// i runs from 0 to maxSolvents - 1, which gives the labels "A", "B", "C" and "D".
				string label = ((char)('A' + i)).ToString();

				// First check for a BPV with this short label. If found, use that.
				// Otherwise, check all valves to see if we can locate this short label anywhere.
				// If found at least one valve with this short label, remember it as valve 1.
				setting = LoadSystemSolventSetting(CompanyBrand.Pump, label);
				if (setting == null)
					setting = LoadSystemSolventSetting("ACQ-BSM", label);

				// Slots that no setting matched stay null, and the display properties show them as
				// blank.
				if (setting != null)
					solvents[i * maxValves] = setting;
				else
				{
					// Otherwise, continue searching for all valve solvents with this prefix.
					for (int j = 0; j < maxValves; ++j)
					{
						// Sublabels are 1-based, so slot j holds label + (j + 1). For example, i =
						// 3 and j = 2 looks up "D3" and stores it at 3 * 6 + 2 = 20.
						string sublabel = (j + 1).ToString();
						setting = LoadSystemSolventSetting(CompanyBrand.Pump, label + sublabel);
						if (setting == null)
							setting = LoadSystemSolventSetting("ACQ-BSM", label + sublabel);

						// If we found one, remember it and move on to the next solvent.
						if (setting != null)
							solvents[i * maxValves + j] = setting;
					}
				}
			}

			validateAgainstMethod	= LoadSystemSetting("Method", "ConfirmSolvents") == "true";
		}

		private string PersistBool(bool value)
		{
			return value ? "true" : "false";
		}

		private string PersistFloat(float value, int precision)
		{
			// The invariant culture keeps "." as the decimal separator so the file parses back
			// under any culture. "F" + precision rounds, so with precision 1 a time of 0.25 is
			// written with only one decimal and reads back changed.
			return value.ToString("F" + precision, NumberFormatInfo.InvariantInfo);
		}

		private string PersistInt(int value)
		{
			return value.ToString();
		}


		/// <summary>
		/// Store Automation values in classic way.
		/// Cannot directly use Port's Instrument class because of denpendency on Total Control .net config files.
		/// Also-- only user system-specific config file for Automation, and single global Automation settings.
		/// </summary>
		public void Persist()
		{
			string ElementAutomation = "Configuration";
			StoreSystemSetting(ElementAutomation, "Enable", PersistBool(enableAutomation));
			StoreSystemSetting(ElementAutomation, "Simulate", PersistBool(simulateAutomation));

			StoreSystemSetting(ElementAutomation, "StoreColumnEnable", PersistBool(enableStoreColumn));
			StoreSystemSetting(ElementAutomation, "WashColumnEnable", PersistBool(enableWashColumn));
			StoreSystemSetting(ElementAutomation, "EquilibrateEnable", PersistBool(enableEquilibration));
			StoreSystemSetting(ElementAutomation, "FlushSSVEnable", PersistBool(enableFlushSSV));

			string group = "Equilibration";
			StoreSystemSetting(group, "EquilByVolume", PersistBool(equilByVolume));
			// Every float is saved with one decimal place. The display properties show two places
			// for some times, so a value shown with two decimals may lose its second digit on the
			// next save.
			StoreSystemSetting(group, "EquilTime", PersistFloat(equilTime, 1));
			StoreSystemSetting(group, "EquilSysVolumes", PersistInt(equilSysVolumes));
			StoreSystemSetting(group, "EquilColVolumes", PersistInt(equilColVolumes));
			StoreSystemSetting(group, "SystemVolume", PersistFloat (sysVolume, 1));

			group = "TempEquilibration";
			StoreSystemSetting(group, "Enable", PersistBool(tempEquilEnable));
			StoreSystemSetting(group, "Band", PersistFloat(tempEquilBand, 1));
			StoreSystemSetting(group, "Time", PersistFloat(tempEquilTime, 1));
			StoreSystemSetting(group, "IncreaseOnly", PersistBool(tempEquilIncreaseOnly));

			group = "SolventSelect";
			StoreSystemSetting(group, "SSVByVolume", PersistBool(flushByVolume));
			StoreSystemSetting(group, "SSVTime", PersistFloat(flushTime, 1));
			StoreSystemSetting(group, "SSVVolume", PersistFloat(flushVolume, 1));
			StoreSystemSetting(group, "SSVFlowRate", PersistFloat(flushFlowRate, 1));

			//For backwards compatibility, preserve existing scheme, but use classed timer settings for Startup and Shutdown.
			group = "StartupShutdown";
			// Assigning the timer properties is the only write for startup and shutdown. No
			// StoreSystemSetting call is made for those fields here.
			StartupTimer.Enabled = enableStartup;
			StartupTimer.Equil = enableStartupEquilibration;
			StartupTimer.Wash = enableStartupWashColumn;
			StartupTimer.Time = TimeSpan.FromMinutes(startupTimeMins);


			ShutdownTimer.Enabled = enableShutdown;
			ShutdownTimer.StoreColumn = enableShutdownStoreColumn;
			ShutdownTimer.StoreAll = enableShutdownStoreAll;
			ShutdownTimer.Time = TimeSpan.FromMinutes(shutdownTimeMins);

			StoreSystemSetting(group, "Recovery", PersistBool(enableRecovery));
			StoreSystemSetting(group, "RecoveryWash", PersistBool(enableRecoveryWashColumn));
			StoreSystemSetting(group, "RecoveryEquil", PersistBool(enableRecoveryEquilibration));

			group = "Columns";
			// columns must be non-null here. The constructor always allocates six entries, and
			// each is written as Column1..Column6 to match the load loop.
			for(int i = 0; i < columns.Length; i++)
				StoreSystemSetting(group, String.Format("Column{0}", i+1), columns[i]);

			// Solvents are read in the constructor but have no store step, so edits to the
			// solvents array are not written.
			group = "Solvents";	//For info only: solvents are not persisted.
		}


		/// <summary>
		/// This "Enable" is read-only status corresponding to Acquity controls, which vary as a function of the UI Runs Page State.
		/// In the DataManager/Chrom Editor, Automation settings are informational only, thus Read-Only.
		/// </summary>
		[LocalizedCategory("Category_Enable"),
		LocalizedDisplayName("DisplayName_EnableAutomation"),
		ReadOnlyAttribute(true)
		]
		public string EnableAutomation { get { return Resources.GetString(enableAutomation ? "Yes" : "No"); } }	// <-- just read from current status

		[LocalizedCategory("Category_Enable"),
		LocalizedDisplayName("DisplayName_SimulateAutomation"),
		ReadOnlyAttribute(true)
		]
		public string SimulateAutomation { get { return Resources.GetString(simulateAutomation ? "Yes" : "No"); } }	// <-- just read from current status

		[LocalizedCategory("Category_Enable"),
		LocalizedDisplayName("DisplayName_EnableWashColumn"),
		ReadOnlyAttribute(true)
		]
		public string EnableWashColumn { get { return Resources.GetString(enableWashColumn ? "Yes" : "No"); } }	// <-- just read from current status

		[LocalizedCategory("Category_Enable"),
		LocalizedDisplayName("DisplayName_EnableStoreColumn"),
		ReadOnlyAttribute(true)
		]
		public string EnableStoreColumn { get { return Resources.GetString(enableStoreColumn ? "Yes" : "No"); } }	// <-- just read from current status

		[LocalizedCategory("Category_Enable"),
		LocalizedDisplayName("DisplayName_EnableEquilibration"),
		ReadOnlyAttribute(true)
		]
		public string EnableEquilibration { get { return Resources.GetString(enableEquilibration ? "Yes" : "No"); } }	// <-- just read from current status

		[LocalizedCategory("Category_Enable"),
		LocalizedDisplayName("DisplayName_EnableFlushSSV"),
		ReadOnlyAttribute(true)
		]
		public string EnableFlushSSV { get { return Resources.GetString(enableFlushSSV ? "Yes" : "No"); } }		// <-- just read from current status


		[LocalizedCategory("Category_Equilibration"),
		LocalizedDisplayName("DisplayName_EquilBy"),
		ReadOnlyAttribute(true)
		]
		public string EquilibrationBy { get { return Resources.GetString(equilByVolume ? "EquilBy_Volume" : "EquilBy_Time"); } }

		[LocalizedCategory("Category_Equilibration"),
		LocalizedDisplayName("DisplayName_EquilTime"),
		ReadOnlyAttribute(true)
		]
		public string EquilTime { get { 
			// Display text uses NumericFormat rather than the invariant format. These strings are
			// for showing only and are never parsed back.
			string s = equilTime.ToString("F2", AcquityResources.NumericFormat);
			return string.Format(Resources.GetString("Format_TimeMins"), s);
		} }
		
		[LocalizedCategory("Category_Equilibration"),
		LocalizedDisplayName("DisplayName_EquilSysVolumes"),
		ReadOnlyAttribute(true)
		]
		public string EquilSysVolumes { get { return equilSysVolumes.ToString(); } }
		
		[LocalizedCategory("Category_Equilibration"),
		LocalizedDisplayName("DisplayName_EquilColVolumes"),
		ReadOnlyAttribute(true)
		]
		public string EquilColVolumes { get {return equilColVolumes.ToString(); } }
		
		[LocalizedCategory("Category_Equilibration"),
		LocalizedDisplayName("DisplayName_SystemVolume"),
		ReadOnlyAttribute(true)
		]
		public string EquilSystemVolume { get {
			//Note: underlying data value is in mL, to indicate volumes smaller than 1 
			string ccs = sysVolume.ToString("F1", AcquityResources.NumericFormat);
			// Format_VolumeMl takes the already formatted number as {0}, so the unit text comes
			// from resources.
			return string.Format(Resources.GetString("Format_VolumeMl"), ccs);
		} }

		[LocalizedCategory("Category_TempEquilibration"),
		LocalizedDisplayName("DisplayName_TempEquilBand"),
		ReadOnlyAttribute(true)
		]
		public string TempEquilBand { get { 
			string s = tempEquilBand.ToString("F1", AcquityResources.NumericFormat);
			return string.Format(Resources.GetString("Format_TemperatureC"), s);
		} }

		[LocalizedCategory("Category_TempEquilibration"),
		LocalizedDisplayName("DisplayName_TempEquilTime"),
		ReadOnlyAttribute(true)
		]
		public string TempEquilTime { get { 
			string s = tempEquilTime.ToString("F1", AcquityResources.NumericFormat);
			return string.Format(Resources.GetString("Format_TimeMins"), s);
		} }

		[LocalizedCategory("Category_TempEquilibration"),
		LocalizedDisplayName("DisplayName_TempEquilIncreaseOnly"),
		ReadOnlyAttribute(true)
		]
		public string TempEquilIncreaseOnly { get { return Resources.GetString(tempEquilIncreaseOnly ? "Yes" : "No"); } }


		[LocalizedCategory("Category_FlushSSV"),
		LocalizedDisplayName("DisplayName_FlushBy"),
		ReadOnlyAttribute(true)
		]
		public string FlushSSVBy { get { return Resources.GetString(flushByVolume ? "EquilBy_Volume" : "EquilBy_Time"); } }

		[LocalizedCategory("Category_FlushSSV"),
		LocalizedDisplayName("DisplayName_FlushFlowRate"),
		ReadOnlyAttribute(true)
		]
		public string FlushFlowRate { get { 
			string s = flushFlowRate.ToString("F1", AcquityResources.NumericFormat);
			return string.Format(Resources.GetString("Format_FlowMlMin"), s);
		} }

		[LocalizedCategory("Category_FlushSSV"),
		LocalizedDisplayName("DisplayName_FlushVolume"),
		ReadOnlyAttribute(true)
		]
		public string FlushVolume { get { 
			string s = flushVolume.ToString("F1", AcquityResources.NumericFormat);
			return string.Format(Resources.GetString("Format_VolumeMl"), s);
		} }

		[LocalizedCategory("Category_FlushSSV"),
		LocalizedDisplayName("DisplayName_FlushTime"),
		ReadOnlyAttribute(true)
		]
		public string FlushTime { get { 
			string s = flushTime.ToString("F2", AcquityResources.NumericFormat);
			return string.Format(Resources.GetString("Format_TimeMins"), s);
		} }

		[LocalizedCategory("Category_Startup"),
		LocalizedDisplayName("DisplayName_EnableStartup"),
		ReadOnlyAttribute(true)
		]
		public string EnableStartup { get { return Resources.GetString(enableStartup ? "Yes" : "No"); } }		// <-- just read from current status

		[LocalizedCategory("Category_Startup"),
		LocalizedDisplayName("DisplayName_StartupTime"),
		ReadOnlyAttribute(true)
		]
		public string StartupTimeMins { get { return string.Format(Resources.GetString("Format_Timer"), startupTimeMins / 60, startupTimeMins % 60); } }

		[LocalizedCategory("Category_Startup"),
		LocalizedDisplayName("DisplayName_EnableStartupWashColumn"),
		ReadOnlyAttribute(true)
		]
		public string EnableStartupWashColumn { get { return Resources.GetString(enableStartupWashColumn ? "Yes" : "No"); } }

		[LocalizedCategory("Category_Startup"),
		LocalizedDisplayName("DisplayName_EnableStartupEquilibration"),
		ReadOnlyAttribute(true)
		]
		public string EnableStartupEquilibration { get { return Resources.GetString(enableStartupEquilibration ? "Yes" : "No"); } }


		[LocalizedCategory("Category_Recovery"),
		LocalizedDisplayName("DisplayName_EnableRecovery"),
		ReadOnlyAttribute(true)
		]
		public string EnableRecovery { get { return Resources.GetString(enableRecovery ? "Yes" : "No"); } }

		[LocalizedCategory("Category_Recovery"),
		LocalizedDisplayName("DisplayName_EnableRecoveryWashColumn"),
		ReadOnlyAttribute(true)
		]
		public string EnableRecoveryWashColumn { get { return Resources.GetString(enableRecoveryWashColumn ? "Yes" : "No"); } }

		[LocalizedCategory("Category_Recovery"),
		LocalizedDisplayName("DisplayName_EnableRecoveryEquilibration"),
		ReadOnlyAttribute(true)
		]
		public string EnableRecoveryEquilibration { get { return Resources.GetString(enableRecoveryEquilibration ? "Yes" : "No"); } }


		[LocalizedCategory("Category_Shutdown"),
		LocalizedDisplayName("DisplayName_EnableShutdown"),
		ReadOnlyAttribute(true)
		]
		public string EnableShutdown { get { return Resources.GetString(enableShutdown ? "Yes" : "No"); } }

		[LocalizedCategory("Category_Shutdown"),
		LocalizedDisplayName("DisplayName_ShutdownTime"),
		ReadOnlyAttribute(true)
		]
		public string ShutdownTimeMins { get { return string.Format(Resources.GetString("Format_Timer"), shutdownTimeMins / 60, shutdownTimeMins % 60); } }

		[LocalizedCategory("Category_Shutdown"),
		LocalizedDisplayName("DisplayName_EnableShutdownStoreColumn"),
		ReadOnlyAttribute(true)
		]
		public string EnableShutdownStoreColumn { get { return Resources.GetString(enableShutdownStoreColumn ? "Yes" : "No"); } }

		[LocalizedCategory("Category_Shutdown"),
		LocalizedDisplayName("DisplayName_EnableShutdownStoreAll"),
		ReadOnlyAttribute(true)
		]
		public string EnableShutdownStoreAll { get { return Resources.GetString(enableShutdownStoreAll ? "Yes" : "No"); } }


		/// <summary>
		/// Returns null for null, resolves the two reserved markers, then looks the id up in the
		/// column catalog. An id the catalog does not know is shown as the raw stored text.
		/// </summary>
		private string TranslateColumnName(string s)
		{
			switch (s)
			{
				case null: return null;
				case "__Current__": return Resources.GetString("Column_Current");
				case "__NoColumn__": return ColumnListView.NoColumn;
				default:
					ColumnType ct = ccat.GetColumnById(s);
					if (ct != null)
						return ct.LocalName;
					break;
			}

			return s;
		}


		[LocalizedCategory("Category_Columns"),
		LocalizedDisplayName("DisplayName_Column1"),
		ReadOnlyAttribute(true)
		]
		public string Column1 { get { return TranslateColumnName(columns[0]); } }

		[LocalizedCategory("Category_Columns"),
		LocalizedDisplayName("DisplayName_Column2"),
		ReadOnlyAttribute(true)
		]
		public string Column2 { get { return TranslateColumnName(columns[1]); } }

		[LocalizedCategory("Category_Columns"),
		LocalizedDisplayName("DisplayName_Column3"),
		ReadOnlyAttribute(true)
		]
		public string Column3 { get { return TranslateColumnName(columns[2]); } }

		[LocalizedCategory("Category_Columns"),
		LocalizedDisplayName("DisplayName_Column4"),
		ReadOnlyAttribute(true)
		]
		public string Column4 { get { return TranslateColumnName(columns[3]); } }

		[LocalizedCategory("Category_Columns"),
		LocalizedDisplayName("DisplayName_Column5"),
		ReadOnlyAttribute(true)
		]
		public string Column5 { get { return TranslateColumnName(columns[4]); } }

		[LocalizedCategory("Category_Columns"),
		LocalizedDisplayName("DisplayName_Column6"),
		ReadOnlyAttribute(true)
		]
		public string Column6 { get { return TranslateColumnName(columns[5]); } }


		/// <summary>
		/// Same scheme as columns. An id missing from the solvent catalog is shown unchanged.
		/// </summary>
		private string TranslateSolventName(string s)
		{
			switch (s)
			{
				case null: return null;
				case "__NoSolvent__": return Resources.GetString("Solvent_NoSolvent");
				default:
					SolventType st = scat.GetSolventById(s);
					if (st != null)
						return st.LocalName;
					break;
			}

			return s;
		}


		[LocalizedCategory("Category_Solvents"),
		LocalizedDisplayName("DisplayName_SolventA"),
		ReadOnlyAttribute(true)
		]
		public string SolventA { get { return TranslateSolventName(solvents[0]); } }

		[LocalizedCategory("Category_Solvents"),
		LocalizedDisplayName("DisplayName_SolventB"),
		ReadOnlyAttribute(true)
		]
		public string SolventB { get { return TranslateSolventName(solvents[maxValves]); } }

		[LocalizedCategory("Category_Solvents"),
		LocalizedDisplayName("DisplayName_SolventC"),
		ReadOnlyAttribute(true)
		]
		public string SolventC { get { return TranslateSolventName(solvents[2 * maxValves]); } }

		[LocalizedCategory("Category_Solvents"),
		LocalizedDisplayName("DisplayName_SolventD1"),
		ReadOnlyAttribute(true)
		]
		public string SolventD1 { get { return TranslateSolventName(solvents[3 * maxValves + 0]); } }

		[LocalizedCategory("Category_Solvents"),
		LocalizedDisplayName("DisplayName_SolventD2"),
		ReadOnlyAttribute(true)
		]
		public string SolventD2 { get { return TranslateSolventName(solvents[3 * maxValves + 1]); } }

		[LocalizedCategory("Category_Solvents"),
		LocalizedDisplayName("DisplayName_SolventD3"),
		ReadOnlyAttribute(true)
		]
		public string SolventD3 { get { return TranslateSolventName(solvents[3 * maxValves + 2]); } }

		[LocalizedCategory("Category_Solvents"),
		LocalizedDisplayName("DisplayName_SolventD4"),
		ReadOnlyAttribute(true)
		]
		public string SolventD4 { get { return TranslateSolventName(solvents[3 * maxValves + 3]); } }

		[LocalizedCategory("Category_Solvents"),
		LocalizedDisplayName("DisplayName_SolventD5"),
		ReadOnlyAttribute(true)
		]
		public string SolventD5 { get { return TranslateSolventName(solvents[3 * maxValves + 4]); } }

		[LocalizedCategory("Category_Solvents"),
		LocalizedDisplayName("DisplayName_SolventD6"),
		ReadOnlyAttribute(true)
		]
		public string SolventD6 { get { return TranslateSolventName(solvents[3 * maxValves + 5]); } }

		[LocalizedCategory("Category_Solvents"),
		LocalizedDisplayName("DisplayName_ValidateAgainstMethod"),
		ReadOnlyAttribute(true)
		]
		public string ValidateAgainstMethod { get { return Resources.GetString(validateAgainstMethod ? "Yes" : "No"); } }


		/// <summary>
		/// Store a setting in the Automation system element in the conf file (machine-specific, classic, non Server value)
		/// </summary>
		public static void StoreSystemSetting(string groupName, string propertyName, string setting)
		{
			try
			{
				// Query the 'acqstudio.conf' file for the desired global setting
				using (AcquitySettingsLock settingsLock = new AcquitySettingsLock())
				{
					System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
					xdoc.Load(AcquitySettings.SettingsFilePath);

					string systemsElement = AcquitySettings.ElementName(AcquitySettings.SystemName);
					AcquitySettings.StoreSetting(xdoc, "Automation", groupName, propertyName, setting);

					xdoc.Save(AcquitySettings.SettingsFilePath);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Store a setting in the Automation section - in Configuration
		/// </summary>
		/// <param name="groupName"></param>
		/// <param name="propertyName"></param>
		/// <param name="setting"></param>
		public static void StoreSharedSetting(string groupName, string propertyName, string setting)
		{
			try
			{
				// Query the 'acqstudio.conf' file for the desired global setting
				using (AcquitySettingsLock settingsLock = new AcquitySettingsLock())
				{
					System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
					xdoc.Load(AcquitySettings.SettingsFilePath);

					AcquitySettings.StoreSetting(xdoc, "Automation", groupName, propertyName, setting);

					xdoc.Save(AcquitySettings.SettingsFilePath);
				}
			}
			catch (Exception)
			{
			}

		}

		/// <summary>
		/// Get a setting from the AM system element in the conf file (machine-specific, classic, non Server value)
		/// </summary>
		/// <returns>The requested setting value</returns>
		public static string LoadSystemSetting(string groupName, string propertyName)
		{
			try
			{
				// Query the 'acqstudio.conf' file for the desired global setting
				using (AcquitySettingsLock settingsLock = new AcquitySettingsLock())
				{
					System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
					xdoc.Load(AcquitySettings.SettingsFilePath);

					string path	= string.Format("Automation/{0}", AcquitySettings.ElementName(AcquitySettings.SystemName));
					return                  AcquitySettings.LoadSetting(xdoc, "Automation", groupName, propertyName);
				}
			}
			catch (Exception)
			{
			}

			return null;
		}

		/// <summary>
		/// Load a per-machine, per-solvent setting. On fault, default to "not found" which is equivalent
		/// to what one would get if no solvents had ever been configured for this machine.
		/// </summary>
		/// <param name="instType"></param>
		/// <param name="shortLabel"></param>
		/// <returns></returns>
		public static string LoadSystemSolventSetting(string instType, string shortLabel)
		{
			try
			{
				// Query the 'acqstudio.conf' file for the desired global setting
				// Look only under the current machine's Solvents group, and return the first child
				// whose name matches the device class and label.
				using (AcquitySettingsLock settingsLock = new AcquitySettingsLock())
				{
					System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
					xdoc.Load(AcquitySettings.SettingsFilePath);

					System.Xml.XmlNode slvRoot = xdoc.SelectSingleNode(
						String.Format("//Automation/System_{0}/Solvents", AcquitySettings.ElementName(AcquitySettings.SystemName).ToUpper()));

					// If the Solvents element is absent, slvRoot is null. The exception is caught
					// below, and the method returns null as if nothing were configured.
					System.Xml.XmlNodeList childNodes = slvRoot.ChildNodes;
					foreach (System.Xml.XmlNode slvNode in childNodes)
					{
						string name = slvNode.Name;
						// Matching is by element name only. The name must start with instType and
						// end with "_" plus the label. Label "A" therefore matches "X_A" but not
						// "X_A1", so bare and numbered labels never collide. The first matching
						// child in document order wins.
						if (name.StartsWith(instType) && name.EndsWith("_" + shortLabel))
							return slvNode.InnerText;
					}

					return null;
				}
			}
			catch (Exception)
			{
			}

			return null;
		}

		/// <summary>
		/// Get a setting from the shared AM group in the conf file (machine-independent value)
		/// </summary>
		/// <returns>The requested setting value</returns>
		public static string LoadSharedSetting(string groupName, string propertyName)
		{
			try
			{
				// Query the 'acqstudio.conf' file for the desired global setting
				using (AcquitySettingsLock settingsLock = new AcquitySettingsLock())
				{
					System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
					xdoc.Load(AcquitySettings.SettingsFilePath);

					return                  AcquitySettings.LoadSetting(xdoc, "Automation", groupName, propertyName);
				}
			}
			catch (Exception)
			{
			}

			return null;
		}
	}



	/// <summary>
	/// Class to implement new localizable properties for the customizer
	/// </summary>
	[AttributeUsage(	AttributeTargets.All,
					AllowMultiple = false,
					Inherited = true
				)]
	public class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// The resource key is passed to the base class. CategoryAttribute calls GetLocalizedString
		/// with it the first time Category is read and keeps the result.
		/// </summary>
		public LocalizedCategoryAttribute(string name) : base(name)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			return Resources.GetString(value);
		}
	}

	/// <summary>
	/// Class to implement new localizable display name for the customizer
	/// </summary>
	[AttributeUsage(	AttributeTargets.All,
					AllowMultiple = false,
					Inherited = true
				)]
	public class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		bool _localized;

		public LocalizedDisplayNameAttribute(string text) : base(text)
		{
			_localized = false;
		}

		public override string DisplayName
		{
			get
			{
				// The key is translated only once. After that, DisplayNameValue holds the
				// localized text, and translating that text again would look up the display string
				// as a key.
				if (!_localized)
				{
					_localized = true;
					DisplayNameValue = Resources.GetString(DisplayNameValue);
				}
				return base.DisplayName;
			}
		}
	}





	/// <summary>
	/// Mappings between solvents and valve positions
	/// </summary>
	public class SolventSource
	{
		public int SSVPosition;
		public float Percent;

		public SolventSource()
		{
			SSVPosition = 0;
			Percent = 0f;
		}
	}

	/// <summary>
	/// This class is the persiatance level of the comp data at the solvent level.
	/// This looks like it is just intended to hold three variables, and is pretty
	/// redundant with the Empower class compStrct.
	/// 
	/// Make sure all Formatting functions can handle null values.
	/// 
	/// </summary>
	public class Composition
	{
		//max number of pumps.
		public SolventSource[] Solvent = new SolventSource[4];

		public Composition()
		{
			for (int i = 0; i < Solvent.Length; i++)
				Solvent[i] = new SolventSource();

			// A new composition starts at 100% solvent A and 0% for the rest, with every valve
			// position 0.
			Reset();
		}

		//a = solvent A percent, b = solvent B percent, c = solvent C percent, d = solvent D percent
		public void Set(float a, float b, float c, float d)
		{
			//Just make sure all percents add up to 100 like they should
			if (a + b + c + d == 100f)
			{
				Solvent[0].Percent = a;
				Solvent[1].Percent = b;
				Solvent[2].Percent = c;
				Solvent[3].Percent = d;
			}
		}

		/// <summary>
		/// The two-solvent form always clears C and D when it accepts the values.
		/// </summary>
		public void Set(float a, float b)
		{
			//Just make sure all percents add up to 100 like they should
			if (a + b == 100f)
			{
				Solvent[0].Percent = a;
				Solvent[1].Percent = b;
				Solvent[2].Percent = 0f;
				Solvent[3].Percent = 0f;
			}
		}

		public void Reset()
		{
			Set(100f, 0f);
		}

		public void Move(int line, int ssvPosition)
		{
			// A line outside 0..3 is ignored without error. ssvPosition is stored unchecked.
			if (line >= 0 && line < 4)
			{
				Solvent[line].SSVPosition = ssvPosition;
			}
		}
	}



	/// <summary>
	/// A FluidConditions instance is either columA.conditions for the StorageConditions, 
	///   or columA.postcond  for the flush Conditions.
	/// This struct is located within ColumnData.prep and ColumnData.postcond.
	/// This is a companion to the solvent sources classes, and pretty much encapsulates a composition.
	/// </summary>
	public class FluidConditions
	{
		/// <summary>
		/// This is not created by the constructor and stays null until assigned, so code using it
		/// must check for null.
		/// </summary>
		public Composition composition;

		public float FlowRate;

		public FluidConditions()
		{
			FlowRate = 0f;
		}

	}


	/// <summary>
	/// ColumnData provides a holder for the column configuration persistence for the Automation Manager.
	/// </summary>
	public class ColumnData
	{
		public string Name;
		public string Vendor;

		public float Length;
		public float Diameter;
		public float Void;

		public float MaxPressure;
		public bool EnableHighPressureAlarm;

		// This struct should be created in automation manager, and used by the system manager,
		// but for now all configuration is done in SystemManager, and formatted here for persistence support.

		//These are only labelled prep and flush in the struct diagram 
        //  because since it's possible for there to be multiple pumps,  but
		//	the intent was to provide StorageConditions and FlushConditions.

		public FluidConditions StorageConditions;
		public FluidConditions FlushConditions;

		public ColumnData()
		{

				Name = "";
				Vendor = "";
			// Default geometry and pressure limit for a new column. Name and Vendor start empty
			// rather than null.
			Length = 10f;
			Diameter = 2f;
			Void = 60f;
			MaxPressure = 9000f;
			EnableHighPressureAlarm = false;
		}
	}
}
