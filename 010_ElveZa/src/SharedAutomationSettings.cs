/*
 * Loads the automation settings of the current system from the shared settings XML file into
 * public fields, writes most of them back, and shows them as read-only, localized strings. The
 * constructor reads every value at once through LoadSystemSetting, LoadSystemSolventSetting and
 * the startup and shutdown timers, and falls back to built-in defaults when a key is absent.
 * Persist pushes the fields back through StoreSystemSetting and the same timers. Each static load
 * or store opens the file under AcquitySettingsLock, does one lookup or one change, and releases
 * the lock, so a full load or save is many separate file round trips. The two attribute classes
 * turn resource keys into localized category and display names for the display properties.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa
{
    /// <summary>
    /// Category attribute whose name is a resource key. The base CategoryAttribute calls
    /// GetLocalizedString the first time Category is read, and keeps the key text itself if that
    /// call returns null.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string name)
            : base(name) { }

        /// <summary>
        /// Looks the stored key up in Resources. The result becomes the category heading for every
        /// property tagged with this key.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return Resources.GetString(value);
        }
    }

    /// <summary>
    /// Display-name attribute whose text is a resource key. The key is translated lazily on the
    /// first read of DisplayName rather than in the constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private bool _localized; //set to false first time, true thereafter.

        public LocalizedDisplayNameAttribute(string text)
            : base(text)
        {
            _localized = false;
        }

        public override string DisplayName
        {
            get
            {
                // The flag is set before the lookup, so translation happens once. Later reads
                // return the already-translated DisplayNameValue instead of using the translated
                // text as a key. For example, "DisplayName_EquilTime" is replaced by its resource
                // text on the first read; a second lookup would search for that text as a key.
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
    /// Holds automation settings as public fields filled by the constructor. The read-only string
    /// properties below format those fields for display, and Persist writes them back to storage.
    /// </summary>
    public class SharedAutomationSettings : AutomationSettings
    {
        /// <summary>
        /// Solvent letters A to D. Together with maxValves this sizes the solvents table at 4 × 6 =
        /// 24 slots.
        /// </summary>
        public const int maxSolvents = 4;
        /// <summary>
        /// Valve positions per solvent letter. It is also the number of column slots, Column1 to
        /// Column6.
        /// </summary>
        public const int maxValves = 6;

        /// <summary>
        /// These catalogs are used only to turn stored column and solvent ids into local names for
        /// display.
        /// </summary>
        public ColumnCatalog ccat = new ColumnCatalog();
        public SolventCatalog scat = new SolventCatalog();
        public bool enableAutomation = false;
        public bool simulateAutomation = false;

        public bool enableStoreColumn = false;
        public bool enableWashColumn = false;
        public bool enableEquilibration = false;
        public bool enableFlushSSV = false;

        /// <summary>
        /// The constructor overwrites these field initializers. A boolean whose key is missing
        /// becomes false, so this true value, and the true of tempEquilIncreaseOnly, do not survive
        /// a load when the key is absent.
        /// </summary>
        public bool equilByVolume = true;
        public float equilTime = 1.0f; //minutes.
        public int equilSysVolumes = 3;
        public int equilColVolumes = 5;
        public float sysVolume = 0.1f;

        public bool tempEquilEnable = false;
        public float tempEquilBand = 0.5f; //degC.
        public float tempEquilTime = 30.0f; //minutes.
        public bool tempEquilIncreaseOnly = true;

        public bool flushByVolume = true;
        public float flushFlowRate = 4.0f; // mL/min
        public float flushTime = 1.0f; //minutes.
        public float flushVolume = 1.0f; //milliliters.

        public bool enableStartup = false;
        public bool enableStartupWashColumn = false;
        public bool enableStartupEquilibration = false;
        public int startupTimeMins = 1;
        public bool enableRecovery = false;
        public bool enableRecoveryWashColumn = false;
        public bool enableRecoveryEquilibration = false;

        public bool enableShutdown = false;
        public bool enableShutdownStoreColumn = true;
        public bool enableShutdownStoreAll = true;
        public int shutdownTimeMins = 1;

        /// <summary>
        /// The constructor fills this with six entries, one per valve. An entry is null when its
        /// ColumnN key is absent.
        /// </summary>
        public string[] columns = null;
        /// <summary>
        /// Flat table of maxSolvents rows with maxValves slots each: letter index i and valve j sit
        /// at i * 6 + j. The constructor fills it, and unfilled slots stay null.
        /// </summary>
        public string[] solvents = null;

        public bool validateAgainstMethod = false;

        /// <summary>
        /// Reads every field from the settings file in one pass. Each lookup reopens and reparses
        /// the file under the lock.
        /// </summary>
        public SharedAutomationSettings()
        {
            string groupName = "Configuration";

            // Only the exact text "true" sets a flag. Any other text, different casing, or null
            // from a failed load gives false. Enable and Simulate are looked up here with a null
            // group, while Persist writes them into the Configuration group.
            enableAutomation = LoadSystemSetting(null, "Enable") == "true";
            simulateAutomation = LoadSystemSetting(null, "Simulate") == "true";

            enableStoreColumn = LoadSystemSetting(groupName, "StoreColumnEnable") == "true";
            enableWashColumn = LoadSystemSetting(groupName, "WashColumnEnable") == "true";
            enableEquilibration = LoadSystemSetting(groupName, "EquilibrateEnable") == "true";
            enableFlushSSV = LoadSystemSetting(groupName, "FlushSSVEnable") == "true";

            groupName = "Equilibration";

            equilByVolume = LoadSystemSetting(groupName, "EquilByVolume") == "true";
            // Numeric pattern: null (missing key or failed load) takes the default; otherwise the
            // text is parsed with invariant culture, so "1.5" always means one and a half. Text
            // that does not parse throws out of the constructor.
            string s = LoadSystemSetting(groupName, "EquilTime");
            equilTime = (s == null) ? 1.0f : float.Parse(s, NumberFormatInfo.InvariantInfo);
            s = LoadSystemSetting(groupName, "EquilSysVolumes");
            // Integers are parsed with the current culture, unlike the floats, which use invariant
            // culture.
            equilSysVolumes = (s == null) ? 3 : Int32.Parse(s);
            s = LoadSystemSetting(groupName, "EquilColVolumes");
            equilColVolumes = (s == null) ? 5 : Int32.Parse(s);
            s = LoadSystemSetting(groupName, "SystemVolume");
            sysVolume = (s == null) ? 0.1f : float.Parse(s, NumberFormatInfo.InvariantInfo);

            groupName = "TempEquilibration";

            tempEquilEnable = LoadSystemSetting(groupName, "Enable") == "true";
            s = LoadSystemSetting(groupName, "Band");
            tempEquilBand = (s == null) ? 0.5f : float.Parse(s, NumberFormatInfo.InvariantInfo);
            s = LoadSystemSetting(groupName, "Time");
            tempEquilTime = (s == null) ? 30.0f : float.Parse(s, NumberFormatInfo.InvariantInfo);
            tempEquilIncreaseOnly = LoadSystemSetting(groupName, "IncreaseOnly") == "true";

            groupName = "SolventSelect";

            flushByVolume = LoadSystemSetting(groupName, "SSVByVolume") == "true";
            s = LoadSystemSetting(groupName, "SSVTime");
            // A missing SSVTime gives 0.5 minutes, not the 1.0 of the field initializer.
            flushTime = (s == null) ? 0.5f : float.Parse(s, NumberFormatInfo.InvariantInfo);
            string t = LoadSystemSetting(groupName, "SSVVolume");
            flushVolume = (t == null) ? 1.0f : float.Parse(t, NumberFormatInfo.InvariantInfo);
            string u = LoadSystemSetting(groupName, "SSVFlowRate");
            flushFlowRate = (u == null) ? 4.0f : float.Parse(u, NumberFormatInfo.InvariantInfo);

            groupName = "StartupShutdown";

            // Startup and shutdown values come from the timer objects rather than from the file
            // group. TotalMinutes is truncated by the cast, so 90.5 minutes becomes 90.
            enableStartup = StartupTimer.Enabled;
            enableStartupEquilibration = StartupTimer.Equil;
            enableStartupWashColumn = StartupTimer.Wash;
            startupTimeMins = (int)StartupTimer.Time.TotalMinutes;

            enableShutdown = ShutdownTimer.Enabled;
            enableShutdownStoreColumn = ShutdownTimer.StoreColumn;
            enableShutdownStoreAll = ShutdownTimer.StoreAll;
            shutdownTimeMins = (int)ShutdownTimer.Time.TotalMinutes;

            // groupName is still "StartupShutdown" here, but only the three recovery flags are
            // read from the file under it.
            enableRecovery = LoadSystemSetting(groupName, "Recovery") == "true";
            enableRecoveryWashColumn = LoadSystemSetting(groupName, "RecoveryWash") == "true";
            enableRecoveryEquilibration = LoadSystemSetting(groupName, "RecoveryEquil") == "true";

            groupName = "Columns";

            // Keys are numbered from one: columns[0] comes from Column1 and columns[5] from
            // Column6.
            columns = new string[SharedAutomationSettings.maxValves];
            for (int i = 0; i < columns.Length; i++)
                columns[i] = LoadSystemSetting(groupName, string.Format("Column{0}", i + 1));

            // Each letter is looked up first under ACQ-QSM and then under ACQ-BSM, so a QSM entry
            // wins when both exist.
            solvents = new string[SharedAutomationSettings.maxSolvents * SharedAutomationSettings.maxValves];
            for (int i = 0; i < SharedAutomationSettings.maxSolvents; i++)
            {
                string id = ((char)('A' + i)).ToString();
                string symbolicAddrQuat = LoadSystemSolventSetting("ACQ-QSM", id);
                if (symbolicAddrQuat == null)
                    symbolicAddrQuat = LoadSystemSolventSetting("ACQ-BSM", id);
                // A bare-letter label such as "B" fills only the first slot of that letter's row
                // (index 6 for B) and skips the numbered search.
                if (symbolicAddrQuat != null)
                {
                    solvents[i * SharedAutomationSettings.maxValves] = symbolicAddrQuat;
                }
                else
                {
                    // With no bare-letter entry, the numbered labels 1 to 6 are tried. For D3, i =
                    // 3 and j = 2, so the value lands at 3 * 6 + 2 = 20, the slot shown by
                    // SolventD3. Labels that are not found leave their slots null.
                    for (int j = 0; j < SharedAutomationSettings.maxValves; j++)
                    {
                        string idNum = (j + 1).ToString();
                        symbolicAddrQuat = LoadSystemSolventSetting("ACQ-QSM", id + idNum);
                        if (symbolicAddrQuat == null)
                            symbolicAddrQuat = LoadSystemSolventSetting("ACQ-BSM", id + idNum);
                        if (symbolicAddrQuat != null)
                            solvents[i * SharedAutomationSettings.maxValves + j] = symbolicAddrQuat;
                    }
                }
            }

            // Looked up in the Method group under the same Automation root, with the same
            // exact-"true" rule as the other flags.
            validateAgainstMethod = (LoadSystemSetting("Method", "ConfirmSolvents") == "true");
        }

        /// <summary>
        /// Writes booleans as lowercase "true" or "false", the exact forms the constructor tests
        /// against.
        /// </summary>
        private string PersistBool(bool value)
        {
            return (value ? "true" : "false");
        }

        /// <summary>
        /// Fixed-point text in invariant culture, matching the invariant parse on load. With
        /// precision 1 the value is rounded, so 2.34 is stored as "2.3".
        /// </summary>
        private string PersistFloat(float value, int precision)
        {
            return value.ToString("F" + precision.ToString(), NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Current-culture integer text, matching the Int32.Parse the constructor uses to read it
        /// back.
        /// </summary>
        private string PersistInt(int value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Writes the fields back one key at a time. Each StoreSystemSetting call loads, edits and
        /// saves the whole file under its own lock, so the 28 writes here are not one atomic
        /// update. A failed write is skipped silently while the rest continue.
        /// </summary>
        public void Persist()
        {
            string groupName = "Configuration";

            StoreSystemSetting(groupName, "Enable", PersistBool(enableAutomation));
            StoreSystemSetting(groupName, "Simulate", PersistBool(simulateAutomation));

            StoreSystemSetting(groupName, "StoreColumnEnable", PersistBool(enableStoreColumn));
            StoreSystemSetting(groupName, "WashColumnEnable", PersistBool(enableWashColumn));
            StoreSystemSetting(groupName, "EquilibrateEnable", PersistBool(enableEquilibration));
            StoreSystemSetting(groupName, "FlushSSVEnable", PersistBool(enableFlushSSV));

            groupName = "Equilibration";

            StoreSystemSetting(groupName, "EquilByVolume", PersistBool(equilByVolume));
            // Every float is saved with one decimal, while EquilTime and FlushTime display two. A
            // time of 0.33 minutes displays as "0.33" but is saved as "0.3" and reads back as 0.3.
            StoreSystemSetting(groupName, "EquilTime", PersistFloat(equilTime, 1));
            StoreSystemSetting(groupName, "EquilSysVolumes", PersistInt(equilSysVolumes));
            StoreSystemSetting(groupName, "EquilColVolumes", PersistInt(equilColVolumes));
            StoreSystemSetting(groupName, "SystemVolume", PersistFloat(sysVolume, 1));

            groupName = "TempEquilibration";

            StoreSystemSetting(groupName, "Enable", PersistBool(tempEquilEnable));
            StoreSystemSetting(groupName, "Band", PersistFloat(tempEquilBand, 1));
            StoreSystemSetting(groupName, "Time", PersistFloat(tempEquilTime, 1));
            StoreSystemSetting(groupName, "IncreaseOnly", PersistBool(tempEquilIncreaseOnly));

            groupName = "SolventSelect";

            StoreSystemSetting(groupName, "SSVByVolume", PersistBool(flushByVolume));
            StoreSystemSetting(groupName, "SSVTime", PersistFloat(flushTime, 1));
            StoreSystemSetting(groupName, "SSVVolume", PersistFloat(flushVolume, 1));
            StoreSystemSetting(groupName, "SSVFlowRate", PersistFloat(flushFlowRate, 1));

            groupName = "StartupShutdown";

            // Startup and shutdown settings go to the timer objects, the same source the
            // constructor reads them from. Whole minutes become a TimeSpan, so 90 gives 1 h 30
            // min.
            StartupTimer.Enabled = enableStartup;
            StartupTimer.Equil = enableStartupEquilibration;
            StartupTimer.Wash = enableStartupWashColumn;
            StartupTimer.Time = TimeSpan.FromMinutes(startupTimeMins);

            ShutdownTimer.Enabled = enableShutdown;
            ShutdownTimer.StoreColumn = enableShutdownStoreColumn;
            ShutdownTimer.StoreAll = enableShutdownStoreAll;
            ShutdownTimer.Time = TimeSpan.FromMinutes(shutdownTimeMins);

            StoreSystemSetting(groupName, "Recovery", PersistBool(enableRecovery));
            StoreSystemSetting(groupName, "RecoveryWash", PersistBool(enableRecoveryWashColumn));
            StoreSystemSetting(groupName, "RecoveryEquil", PersistBool(enableRecoveryEquilibration));

            groupName = "Columns";

            // Writes each column entry back under Column1 to Column6 as it stands, including
            // entries that were null because their key was missing.
            for (int i = 0; i < columns.Length; i++)
                StoreSystemSetting(groupName, string.Format("Column{0}", i + 1), columns[i]);
        }

        /// <summary>
        /// Each property below is a read-only display form of one field. Its category and label
        /// come from resource keys through the attributes above, and boolean flags are shown
        /// through the "Yes" and "No" resource strings.
        /// </summary>
        [LocalizedCategory("Category_Enable")]
        [LocalizedDisplayName("DisplayName_EnableAutomation")]
        [ReadOnly(true)]
        public string EnableAutomation
        {
            get { return Resources.GetString((enableAutomation) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Enable")]
        [LocalizedDisplayName("DisplayName_SimulateAutomation")]
        [ReadOnly(true)]
        public string SimulateAutomation
        {
            get { return Resources.GetString((simulateAutomation) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Enable")]
        [LocalizedDisplayName("DisplayName_EnableWashColumn")]
        [ReadOnly(true)]
        public string EnableWashColumn
        {
            get { return Resources.GetString((enableWashColumn) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Enable")]
        [LocalizedDisplayName("DisplayName_EnableStoreColumn")]
        [ReadOnly(true)]
        public string EnableStoreColumn
        {
            get { return Resources.GetString((enableStoreColumn) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Enable")]
        [LocalizedDisplayName("DisplayName_EnableEquilibration")]
        [ReadOnly(true)]
        public string EnableEquilibration
        {
            get { return Resources.GetString((enableEquilibration) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Enable")]
        [LocalizedDisplayName("DisplayName_EnableFlushSSV")]
        [ReadOnly(true)]
        public string EnableFlushSSV
        {
            get { return Resources.GetString((enableFlushSSV) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Equilibration")]
        [LocalizedDisplayName("DisplayName_EquilBy")]
        [ReadOnly(true)]
        public string EquilibrationBy
        {
            // Volume or time mode is shown through the EquilBy_ resource keys, which FlushSSVBy
            // also uses.
            get { return Resources.GetString((equilByVolume) ? "EquilBy_Volume" : "EquilBy_Time"); }
        }

        [LocalizedCategory("Category_Equilibration")]
        [LocalizedDisplayName("DisplayName_EquilTime")]
        [ReadOnly(true)]
        public string EquilTime
        {
            // The number is formatted with two decimals using AcquityResources.NumericFormat, then
            // inserted into the Format_TimeMins resource pattern.
            get { string s = equilTime.ToString("F2", AcquityResources.NumericFormat); return string.Format(ElveZa.Resources.GetString("Format_TimeMins"), s); }
        }

        [LocalizedCategory("Category_Equilibration")]
        [LocalizedDisplayName("DisplayName_EquilSysVolumes")]
        [ReadOnly(true)]
        public string EquilSysVolumes
        {
            // Shown with the current culture's plain integer formatting, with no unit pattern.
            get { return equilSysVolumes.ToString(); }
        }

        [LocalizedCategory("Category_Equilibration")]
        [LocalizedDisplayName("DisplayName_EquilColVolumes")]
        [ReadOnly(true)]
        public string EquilColVolumes
        {
            get { return equilColVolumes.ToString(); }
        }

        [LocalizedCategory("Category_Equilibration")]
        [LocalizedDisplayName("DisplayName_SystemVolume")]
        [ReadOnly(true)]
        public string EquilSystemVolume
        {
            // One decimal: the default 0.1 gives "0.1", which is inserted into the Format_VolumeMl
            // pattern.
            get { string s = sysVolume.ToString("F1", AcquityResources.NumericFormat); return string.Format(ElveZa.Resources.GetString("Format_VolumeMl"), s); }
        }

        [LocalizedCategory("Category_TempEquilibration")]
        [LocalizedDisplayName("DisplayName_TempEquilBand")]
        [ReadOnly(true)]
        public string TempEquilBand
        {
            // The band is shown with one decimal inside the Format_TemperatureC pattern; the
            // default 0.5 gives "0.5".
            get { string s = tempEquilBand.ToString("F1", AcquityResources.NumericFormat); return string.Format(ElveZa.Resources.GetString("Format_TemperatureC"), s); }
        }

        [LocalizedCategory("Category_TempEquilibration")]
        [LocalizedDisplayName("DisplayName_TempEquilTime")]
        [ReadOnly(true)]
        public string TempEquilTime
        {
            get { string s = tempEquilTime.ToString("F1", AcquityResources.NumericFormat); return string.Format(ElveZa.Resources.GetString("Format_TimeMins"), s); }
        }

        [LocalizedCategory("Category_TempEquilibration")]
        [LocalizedDisplayName("DisplayName_TempEquilIncreaseOnly")]
        [ReadOnly(true)]
        public string TempEquilIncreaseOnly
        {
            get { return Resources.GetString((tempEquilIncreaseOnly) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_FlushSSV")]
        [LocalizedDisplayName("DisplayName_FlushBy")]
        [ReadOnly(true)]
        public string FlushSSVBy
        {
            // Reuses the equilibration EquilBy_ keys, so both modes read the same on screen.
            get { return Resources.GetString((flushByVolume) ? "EquilBy_Volume" : "EquilBy_Time"); }
        }

        [LocalizedCategory("Category_FlushSSV")]
        [LocalizedDisplayName("DisplayName_FlushFlowRate")]
        [ReadOnly(true)]
        public string FlushFlowRate
        {
            get { string s = flushFlowRate.ToString("F1", AcquityResources.NumericFormat); return string.Format(ElveZa.Resources.GetString("Format_FlowMlMin"), s); }
        }

        [LocalizedCategory("Category_FlushSSV")]
        [LocalizedDisplayName("DisplayName_FlushVolume")]
        [ReadOnly(true)]
        public string FlushVolume
        {
            get { string s = flushVolume.ToString("F1", AcquityResources.NumericFormat); return string.Format(ElveZa.Resources.GetString("Format_VolumeMl"), s); }
        }

        [LocalizedCategory("Category_FlushSSV")]
        [LocalizedDisplayName("DisplayName_FlushTime")]
        [ReadOnly(true)]
        public string FlushTime
        {
            // Uses two decimals like EquilTime, while the other flush values use one.
            get { string s = flushTime.ToString("F2", AcquityResources.NumericFormat); return string.Format(ElveZa.Resources.GetString("Format_TimeMins"), s); }
        }

        [LocalizedCategory("Category_Startup")]
        [LocalizedDisplayName("DisplayName_EnableStartup")]
        [ReadOnly(true)]
        public string EnableStartup
        {
            get { return Resources.GetString((enableStartup) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Startup")]
        [LocalizedDisplayName("DisplayName_StartupTime")]
        [ReadOnly(true)]
        public string StartupTimeMins
        {
            // Splits the minutes into hours and leftover minutes for Format_Timer. For example, 95
            // gives 1 and 35; integer division keeps both parts whole.
            get { return string.Format(Resources.GetString("Format_Timer"), startupTimeMins / 60, startupTimeMins % 60); }
        }

        [LocalizedCategory("Category_Startup")]
        [LocalizedDisplayName("DisplayName_EnableStartupWashColumn")]
        [ReadOnly(true)]
        public string EnableStartupWashColumn
        {
            get { return Resources.GetString((enableStartupWashColumn) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Startup")]
        [LocalizedDisplayName("DisplayName_EnableStartupEquilibration")]
        [ReadOnly(true)]
        public string EnableStartupEquilibration
        {
            get { return Resources.GetString((enableStartupEquilibration) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Recovery")]
        [LocalizedDisplayName("DisplayName_EnableRecovery")]
        [ReadOnly(true)]
        public string EnableRecovery
        {
            get { return Resources.GetString((enableRecovery) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Recovery")]
        [LocalizedDisplayName("DisplayName_EnableRecoveryWashColumn")]
        [ReadOnly(true)]
        public string EnableRecoveryWashColumn
        {
            get { return Resources.GetString((enableRecoveryWashColumn) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Recovery")]
        [LocalizedDisplayName("DisplayName_EnableRecoveryEquilibration")]
        [ReadOnly(true)]
        public string EnableRecoveryEquilibration
        {
            get { return Resources.GetString((enableRecoveryEquilibration) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Shutdown")]
        [LocalizedDisplayName("DisplayName_EnableShutdown")]
        [ReadOnly(true)]
        public string EnableShutdown
        {
            get { return Resources.GetString((enableShutdown) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Shutdown")]
        [LocalizedDisplayName("DisplayName_ShutdownTime")]
        [ReadOnly(true)]
        public string ShutdownTimeMins
        {
            // Same split as StartupTimeMins: 30 gives 0 hours and 30 minutes.
            get { return string.Format(Resources.GetString("Format_Timer"), shutdownTimeMins / 60, shutdownTimeMins % 60); }
        }

        [LocalizedCategory("Category_Shutdown")]
        [LocalizedDisplayName("DisplayName_EnableShutdownStoreColumn")]
        [ReadOnly(true)]
        public string EnableShutdownStoreColumn
        {
            get { return Resources.GetString((enableShutdownStoreColumn) ? "Yes" : "No"); }
        }

        [LocalizedCategory("Category_Shutdown")]
        [LocalizedDisplayName("DisplayName_EnableShutdownStoreAll")]
        [ReadOnly(true)]
        public string EnableShutdownStoreAll
        {
            get { return Resources.GetString((enableShutdownStoreAll) ? "Yes" : "No"); }
        }

        /// <summary>
        /// Maps a stored column id to display text. Null stays null, and the two sentinel ids map
        /// to fixed labels. A catalog hit gives its local name, and an id the catalog does not know
        /// is shown as stored.
        /// </summary>
        private string TranslateColumnName(string s)
        {
            if (s != null)
            {
                if (s == "__Current__")
                    return Resources.GetString("Column_Current");

                if (s == "__NoColumn__")
                    return ColumnListView.NoColumn;

                ColumnType c = ccat.GetColumnById(s);
                if (c != null)
                    return c.LocalName;
            }
            return s;
        }

        [LocalizedCategory("Category_Columns")]
        [LocalizedDisplayName("DisplayName_Column1")]
        [ReadOnly(true)]
        public string Column1
        {
            // Column1 to Column6 read columns[0] to columns[5]. The constructor always makes the
            // array six long, so these indexes stay in range.
            get { return TranslateColumnName(columns[0]); }
        }

        [LocalizedCategory("Category_Columns")]
        [LocalizedDisplayName("DisplayName_Column2")]
        [ReadOnly(true)]
        public string Column2
        {
            get { return TranslateColumnName(columns[1]); }
        }

        [LocalizedCategory("Category_Columns")]
        [LocalizedDisplayName("DisplayName_Column3")]
        [ReadOnly(true)]
        public string Column3
        {
            get { return TranslateColumnName(columns[2]); }
        }

        [LocalizedCategory("Category_Columns")]
        [LocalizedDisplayName("DisplayName_Column4")]
        [ReadOnly(true)]
        public string Column4
        {
            get { return TranslateColumnName(columns[3]); }
        }

        [LocalizedCategory("Category_Columns")]
        [LocalizedDisplayName("DisplayName_Column5")]
        [ReadOnly(true)]
        public string Column5
        {
            get { return TranslateColumnName(columns[4]); }
        }

        [LocalizedCategory("Category_Columns")]
        [LocalizedDisplayName("DisplayName_Column6")]
        [ReadOnly(true)]
        public string Column6
        {
            get { return TranslateColumnName(columns[5]); }
        }

        /// <summary>
        /// Uses the same scheme for solvents. Null stays null, "__NoSolvent__" maps to a fixed
        /// label, known ids become local names, and unknown ids pass through unchanged.
        /// </summary>
        private string TranslateSolventName(string s)
        {
            if (s != null)
            {
                if (s == "__NoSolvent__")
                    return Resources.GetString("Solvent_NoSolvent");

                SolventType c = scat.GetSolventById(s);
                if (c != null)
                    return c.LocalName;
            }
            return s;
        }

        [LocalizedCategory("Category_Solvents")]
        [LocalizedDisplayName("DisplayName_SolventA")]
        [ReadOnly(true)]
        public string SolventA
        {
            // A, B and C read slot 0 of their rows (indexes 0, 6 and 12), where a bare-letter
            // entry lands. Numbered entries for these letters are not shown.
            get { return TranslateSolventName(solvents[0]); }
        }

        [LocalizedCategory("Category_Solvents")]
        [LocalizedDisplayName("DisplayName_SolventB")]
        [ReadOnly(true)]
        public string SolventB
        {
            get { return TranslateSolventName(solvents[6]); }
        }

        [LocalizedCategory("Category_Solvents")]
        [LocalizedDisplayName("DisplayName_SolventC")]
        [ReadOnly(true)]
        public string SolventC
        {
            get { return TranslateSolventName(solvents[12]); }
        }

        [LocalizedCategory("Category_Solvents")]
        [LocalizedDisplayName("DisplayName_SolventD1")]
        [ReadOnly(true)]
        public string SolventD1
        {
            // Index 18 is the first slot of D's row, so it also holds a bare "D" entry when one
            // was found.
            get { return TranslateSolventName(solvents[18]); }
        }

        [LocalizedCategory("Category_Solvents")]
        [LocalizedDisplayName("DisplayName_SolventD2")]
        [ReadOnly(true)]
        public string SolventD2
        {
            get { return TranslateSolventName(solvents[19]); }
        }

        [LocalizedCategory("Category_Solvents")]
        [LocalizedDisplayName("DisplayName_SolventD3")]
        [ReadOnly(true)]
        public string SolventD3
        {
            get { return TranslateSolventName(solvents[20]); }
        }

        [LocalizedCategory("Category_Solvents")]
        [LocalizedDisplayName("DisplayName_SolventD4")]
        [ReadOnly(true)]
        public string SolventD4
        {
            get { return TranslateSolventName(solvents[21]); }
        }

        [LocalizedCategory("Category_Solvents")]
        [LocalizedDisplayName("DisplayName_SolventD5")]
        [ReadOnly(true)]
        public string SolventD5
        {
            get { return TranslateSolventName(solvents[22]); }
        }

        [LocalizedCategory("Category_Solvents")]
        [LocalizedDisplayName("DisplayName_SolventD6")]
        [ReadOnly(true)]
        public string SolventD6
        {
            get { return TranslateSolventName(solvents[23]); }
        }

        [LocalizedCategory("Category_Solvents")]
        [LocalizedDisplayName("DisplayName_ValidateAgainstMethod")]
        [ReadOnly(true)]
        public string ValidateAgainstMethod
        {
            // Shown in the Solvents category, although it is read from Method/ConfirmSolvents.
            get { return Resources.GetString((validateAgainstMethod) ? "Yes" : "No"); }
        }

        /// <summary>
        /// Loads, changes and saves the whole file while holding AcquitySettingsLock, so other
        /// users of the lock cannot interleave. Any failure is swallowed and the setting is
        /// silently not saved.
        /// </summary>
        public static void StoreSystemSetting(string groupName, string propertyName, string setting)
        {
            try
            {
                using (new AcquitySettingsLock())
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(AcquitySettings.SettingsFilePath);

                    string elementName = AcquitySettings.ElementName(AcquitySettings.SystemName);

                    AcquitySettings.StoreSetting(doc, "Automation", groupName, propertyName, setting);

                    doc.Save(AcquitySettings.SettingsFilePath);
                }
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Same load, store and save sequence as StoreSystemSetting, into the same Automation root.
        /// Exceptions are swallowed, so a missing or unreadable file leaves nothing written and
        /// raises no error.
        /// </summary>
        public static void StoreSharedSetting(string groupName, string propertyName, string setting)
        {
            try
            {
                using (new AcquitySettingsLock())
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(AcquitySettings.SettingsFilePath);

                    AcquitySettings.StoreSetting(doc, "Automation", groupName, propertyName, setting);

                    doc.Save(AcquitySettings.SettingsFilePath);
                }
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Returns the stored text, or null when the file cannot be loaded, the lookup throws, or
        /// LoadSetting itself returns null. The constructor treats every one of these cases as "use
        /// the default".
        /// </summary>
        public static string LoadSystemSetting(string groupName, string propertyName)
        {
            try
            {
                using (new AcquitySettingsLock())
                {
                    // The whole file is loaded for this one value, and the lock is held only for
                    // the duration of this read.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(AcquitySettings.SettingsFilePath);

                    string elementName = AcquitySettings.ElementName(AcquitySettings.SystemName);
                    string xpathSystemSection = string.Format("Automation/{0}", elementName);

                    return AcquitySettings.LoadSetting(doc, "Automation", groupName, propertyName);
                }
            }
            catch (System.Exception) { }
            return null;
        }

        /// <summary>
        /// Searches the Solvents element of this system's section, named "System_" plus the
        /// upper-cased element name. It returns the inner text of the first child, in document
        /// order, whose tag starts with instType and ends with "_" plus the label.
        /// </summary>
        public static string LoadSystemSolventSetting(string instType, string shortLabel)
        {
            try
            {
                using (new AcquitySettingsLock())
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(AcquitySettings.SettingsFilePath);

                    XmlNode solventsNode = doc.SelectSingleNode(string.Format("//Automation/System_{0}/Solvents", AcquitySettings.ElementName(AcquitySettings.SystemName).ToUpper()));
                    XmlNodeList solvents = solventsNode.ChildNodes;

                    foreach (XmlNode n in solvents)
                    {
                        string s = n.Name;
                        // Matching on the underscore-prefixed suffix means label "D" matches a tag
                        // ending in "_D" but not one ending in "_D1".
                        if (s.StartsWith(instType) && s.EndsWith("_" + shortLabel))
                        {
                            return n.InnerText;
                        }
                    }

                    // With no matching child the result is null. A missing Solvents node also ends
                    // in null: reading ChildNodes on the null node throws, and the catch falls
                    // through to the final return.
                    return null;
                }
            }
            catch (System.Exception) { }
            return null;
        }

        /// <summary>
        /// Uses the same Automation root and group lookup as LoadSystemSetting, with the same null
        /// result on any failure.
        /// </summary>
        public static string LoadSharedSetting(string groupName, string propertyName)
        {
            try
            {
                using (new AcquitySettingsLock())
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(AcquitySettings.SettingsFilePath);

                    return AcquitySettings.LoadSetting(doc, "Automation", groupName, propertyName);
                }
            }
            catch (System.Exception) { }
            return null;
        }

    }
}
