namespace ElveZa 
{
    using System;
    using ElveZa.Utilities;
    using ElveZa.Applications.Automation.Remoting;

    
    /// <summary>
    /// The Shutdown Timer
    /// </summary>
    public class ShutdownTimer : IdleTimer
    {
        /// <summary>
        /// Last stored shutdown reset time
        /// </summary>
        private DateTime lastShutdownReset = DateTime.MinValue;

        /// <summary>
        /// Create the timer
        /// </summary>
        /// <param name="sysName">the system name</param>        
        public ShutdownTimer(string sysName)
            : base(sysName)
        {
            // The countdown starts 5 seconds into the trigger window, so a 60-second window counts
            // down from 55.
            this.CountdownStartSecs = (uint)triggerWindow.TotalSeconds - 5; // countdown 5 seconds less than trigger window to allow dialog to open
        }

        /// <summary>
        /// Make sure we're loading the right setting
        /// </summary>
        protected override void LoadLastReset() 
        {
            // Base loading runs first, then this override reads its own "LastShutdown" key.
            base.LoadLastReset();
            string s = AutomationSettings.LoadSystemSetting(settingsGroup, "LastShutdown");
            if (!string.IsNullOrEmpty(s))
                lastReset = ParseTime(s);
            else
            {
                // With no stored value, lastReset goes back to MinValue and is written under
                // "LastShutdown", so the key exists on the next load.
                lastReset = DateTime.MinValue;
                StoreLastReset();
            }
        }

        /// <summary>
        /// Make sure we're storing the right setting
        /// </summary>
        public override void StoreLastReset()
        {
            // Invariant culture keeps the stored text the same whatever the machine's regional
            // settings are.
            string s = lastReset.ToString(System.Globalization.CultureInfo.InvariantCulture);
            AutomationSettings.StoreSystemSetting(settingsGroup, "LastShutdown", s);
        }

        /// <summary>
        /// Elapsed Idle time allowed in minutes
        /// </summary>
        public override double ThresholdMins
        {
            get
            {
                return ShutdownTimer.Time.TotalMinutes;
            }            
        }

        /// <summary>
        /// Elapsed Idle time allowed
        /// </summary>
        public static TimeSpan Time
        {
            get 
            {
                string s = AutomationSettings.LoadSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownTime");
                // Convert.ToInt32 turns a missing (null) setting into 0 minutes, but empty or
                // non-numeric text throws.
                int i = Convert.ToInt32(s);
                return TimeSpan.FromMinutes(i);
                
            }
            set 
            {
                // Only whole minutes are stored, so 90.9 minutes is written as "90".
                int i = (int)value.TotalMinutes;
                string s = i.ToString();
                AutomationSettings.StoreSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownTime", s);                
            }
        }

        /// <summary>
        /// Is the timer's logic allowed to initiate a shutdown?
        /// </summary>        
        public override bool IsEnabled
        {
            get
            {
                return ShutdownTimer.Enabled;
            }
        }

        /// <summary>
        /// Is shutdown on Idle enabled?
        /// </summary>
        public static bool Enabled
        {
            get
            {
                string b = AutomationSettings.LoadSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownOnIdle");
                string m = AutomationSettings.LoadSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownTime");
                int i = Convert.ToInt32(m);

                // Idle shutdown needs the exact lowercase "true" and a positive time. A time of 0
                // disables it even when the flag is set.
                return b == "true" && i > 0;
            }
            set
            {
                AutomationSettings.StoreSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownOnIdle", value ? "true" : "false");
            }
        }

        /// <summary>
        /// Is shutdown or idle scheduled?
        /// </summary>
        public override bool IsScheduled
        {            
            get
            {
                return ShutdownTimer.Scheduled;
            }
        }
        
        /// <summary>
        /// Is shutdown due as per its' schedule?
        /// </summary>
        /// <param name="trigger">The trigger time</param>
        /// <returns>yes or no</returns>
        public override bool IsScheduleDue(out DateTime trigger)
        {
            string enable = AutomationSettings.LoadSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownOnSchedule");
            string type = AutomationSettings.LoadSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownSchedule");
            string daysOrTime = AutomationSettings.LoadSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownScheduleDetail");

            return CheckSchedule(enable, type, daysOrTime, out trigger);
        }
        
        /// <summary>
        /// Is shutdown scheduled?
        /// </summary>
        public static bool Scheduled
        {
            get
            {
                string enable = AutomationSettings.LoadSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownOnSchedule");
                string type = AutomationSettings.LoadSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownSchedule");
                string daysOrTime = AutomationSettings.LoadSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownScheduleDetail");

                if (enable == "true")
                {
                    // recurring schedule = X days of the week
                    if (type == "Recurring")
                    {
                        // A recurring detail must hold at least seven characters, one per weekday,
                        // and '1' marks a scheduled day. A shorter string throws.
                        for (int i = 0; i < 7; i++)
                        {
                            if (daysOrTime[i] == '1') return true;
                        }                        
                    }
                    // once schedule
                    else if (type == "Once")
                    {
                        DateTime dt = ParseTime(daysOrTime);
                        // A one-off schedule counts only while its time is still ahead, so a time
                        // that has passed reads as not scheduled.
                        return dt > DateTime.Now;
                    }
                    
                }

                // Disabled, an unknown type, or a recurring string with no '1' all read as not
                // scheduled.
                return false;
            }
            set
            {
                AutomationSettings.StoreSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownOnSchedule", value ? "true" : "false");
            }
        }

        /// <summary>
        /// Gets or Sets Store Instrument Column on Shutdown with user's dialog preferences
        /// </summary>
        public static bool StoreColumn
        {
            get
            {
                string b = AutomationSettings.LoadSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownStoreColumn");

                // Only the exact lowercase "true" reads as set. A missing or other value is false,
                // and the same holds for the flags below.
                return b == "true";
            }
            set
            {
                AutomationSettings.StoreSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownStoreColumn", value ? "true" : "false");
            }
        }

        /// <summary>
        /// Gets or Sets Store All Instruments on Shutdown
        /// </summary>
        public static bool StoreAll
        {
            get
            {
                string b = AutomationSettings.LoadSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownStoreAll");

                return b == "true";
            }
            set
            {
                AutomationSettings.StoreSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownStoreAll", value ? "true" : "false");
            }
        }

        /// <summary>
        /// Gets or Sets Put Instruments on Standby on Shutdown
        /// </summary>
        public static bool Instruments
        {
            get
            {
                string b = AutomationSettings.LoadSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownInstruments");
                
        	    return b == "true";
            }
            set
            {
                AutomationSettings.StoreSystemSetting(ShutdownTimer.SettingsGroup, "ShutdownInstruments", value ? "true" : "false");
            }
        }

    }    

}
