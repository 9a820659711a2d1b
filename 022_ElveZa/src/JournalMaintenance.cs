namespace ElveZa 
{
    using System;
    using ElveZa.Utilities;
    using ElveZa.Applications.Automation.Remoting;

    /// <summary>
    /// The Journal Maintenance has a stored state
    /// </summary>
    public class JournalMaintenance
    {
        /// <summary>
        /// Create with our settings
        /// </summary>
        public JournalMaintenance()
        {
            // Any failure stops loading partway. Settings read before the failure keep their
            // loaded values, and the rest keep the field defaults.
            try
            {
                LoadSettings();
            }
            catch (Exception)
            {
                // it'll have the default values of the fields
            }
        }

        /// <summary>
        /// Load all settings
        /// </summary>
        private void LoadSettings()
        {
            string s;
            // A null result means the key is absent and leaves the field default. A present value
            // is always parsed.
            s = AutomationSettings.LoadSharedSetting(group, "MaxMB");
            // Invariant parsing matches the invariant "F1" text written by StoreSettings, whatever
            // the regional decimal separator is.
            if (s != null) maxMB = Convert.ToSingle(s, System.Globalization.NumberFormatInfo.InvariantInfo);
            s = AutomationSettings.LoadSharedSetting(group, "MaxDays");
            // Values outside the Int32 range throw, which aborts the remaining loads.
            if (s != null) maxDays = Convert.ToInt32(s);
            s = AutomationSettings.LoadSharedSetting(group, "MaxLines");
            if (s != null) maxLines = Convert.ToInt32(s);
            s = AutomationSettings.LoadSharedSetting(group, "Margin");
            if (s != null) margin = Convert.ToInt32(s);
            s = AutomationSettings.LoadSharedSetting(group, "Criterion");
            // The text must name a Criterion member, as written by StoreSettings with "g".
            // Otherwise Enum.Parse throws.
            if (s != null) criterion = (Criterion)Enum.Parse(typeof(Criterion), s);
            s = AutomationSettings.LoadSharedSetting(group, "Backup");
            // Any stored text other than "false", including empty, turns backup on.
            if (s != null) backup = s != "false";
            s = AutomationSettings.LoadSharedSetting(group, "PollSec");
            if (s != null)
            {
                pollSeconds = Convert.ToInt32(s);
                // the value is bounded below: default to 10 seconds if below threshold
                if (pollSeconds < 10) pollSeconds = 10;
            }
        }
        /// <summary>
        /// Which maintenance criterion we maintain
        /// </summary>
        public enum Criterion
        {
            /// <summary>
            /// No Maintenance: infinite size and time
            /// </summary>
            None,
            /// <summary>
            /// Megabyte Count
            /// </summary>
            MBytes,
            /// <summary>
            /// Days Elapsed
            /// </summary>
            Days,
            /// <summary>
            /// Number of text entries, i.e, File Scroll Lines
            /// </summary>
            Lines
        }

        /// <summary>
        /// Store the settings
        /// </summary>
        public void StoreSettings()
        {
            // "F1" keeps one decimal, so a maxMB of 0.125 comes back as 0.1 after a store and
            // load.
            AutomationSettings.StoreSharedSetting(group, "MaxMB", maxMB.ToString("F1", System.Globalization.NumberFormatInfo.InvariantInfo));
            AutomationSettings.StoreSharedSetting(group, "MaxDays", maxDays.ToString());
            AutomationSettings.StoreSharedSetting(group, "MaxLines", maxLines.ToString());
            AutomationSettings.StoreSharedSetting(group, "Margin", margin.ToString());
            AutomationSettings.StoreSharedSetting(group, "Criterion", criterion.ToString("g"));
            AutomationSettings.StoreSharedSetting(group, "Backup", backup ? "true" : "false");
            // The 10-second floor is applied only on load, so storing 5 writes "5" and it reloads
            // as 10.
            AutomationSettings.StoreSharedSetting(group, "PollSec", pollSeconds.ToString());
        }
                
        /// <summary>
        /// max Megabytes storage
        /// </summary>
        public float maxMB = 0.1f; // 100KB default
        /// <summary>
        /// max Days storage
        /// </summary>
        public int maxDays = 1; // 1 day default
        /// <summary>
        /// max Files in Folder/Text Lines in File
        /// </summary>
        public int maxLines = 100; // 100 default
        /// <summary>
        /// Size of file under maintenance as percentage above max as we start deleting
        /// </summary>
        public int margin = 50; // Purge file is 50% larger than specified
        /// <summary>
        /// the one criterion we maintain
        /// </summary>
        public Criterion criterion = Criterion.None;
        /// <summary>
        /// back up before compacting or deleting
        /// </summary>
        public bool backup = true;

        /// <summary>
        /// The seconds we check the journal for maintenance
        /// </summary>
        public int pollSeconds = 60;

        /// <summary>
        /// each application has a journal section
        /// </summary>
        static string group = "Journal";
    }

}
