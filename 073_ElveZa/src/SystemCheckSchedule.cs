/*
 * Holds one scheduled system-check setup (which check, vials, report outputs, frequency, start day
 * and time, and weekdays) and moves it to and from a single registry key under HKEY_LOCAL_MACHINE.
 * LoadFromRegistry fills the properties from named values and SaveToRegistry writes them back; the
 * start day and time go through RegistryQWordAccess, which gets the same key path as a string. The
 * seven weekday properties share one bit field. GetScheduleString and GetDaysString turn the state
 * into display text from resource strings.
 */
using System;
using System.Text;
using Microsoft.Win32;

namespace ElveZa
{
    /// <summary>
    /// Support for storing System Check Schedule settings. Which System Check to run, whether
    /// to create a report and where to put it, and how often to run it
    /// </summary>
    public class SystemCheckSchedule
    {
        #region Constructors

        /// <summary>
        /// Stored as its integer value in DayWeekMonth (Off 0, Daily 1, Weekly 2, Monthly 3), so
        /// reordering the members changes what saved settings mean.
        /// </summary>
        public enum eScheduleFrequency : int { Off, Daily, Weekly, Monthly };

        /// <summary>
        /// Default constructor, values are not initialised here as they are loaded from the registry
        /// </summary>
        public SystemCheckSchedule()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Read by IsValid and written to TypeOfSystemCheck on save; SaveToRegistry finds the check
        /// to save from its parameter, not from this property.
        /// </summary>
        private string typeOfSystemCheckName;
        public string TypeOfSystemCheckName
        {
            get { return this.typeOfSystemCheckName; }
            set { this.typeOfSystemCheckName = value; }
        }

        private string preRunVial;
        public string PreRunVial
        {
            get { return this.preRunVial; }
            set { this.preRunVial = value; }
        }

        private string runVial;
        public string RunVial
        {
            get { return this.runVial; }
            set { this.runVial = value; }
        }

        /// <summary>
        /// Saved as the text True or False rather than a number, and the PDF and HTML flags below
        /// are saved the same way.
        /// </summary>
        private bool printReport;
		public bool PrintReport
		{
            get { return this.printReport; }
            set { this.printReport = value; }
		}

        // Support for printing the report as a PDF
        private bool printPDFReport;
		public bool PrintPDFReport
		{
            get { return this.printPDFReport; }
            set { this.printPDFReport = value; }
		}

        private bool keepHTMLReport;
        public bool KeepHTMLReport
        {
            get { return this.keepHTMLReport; }
            set { this.keepHTMLReport = value; }
        }

        private eScheduleFrequency frequency;
		public eScheduleFrequency Frequency
		{
            get { return this.frequency; }
            set { this.frequency = value; }
		}

        // Used to store the day of the month to perform the system check
        private DateTime dayOfMonth = new DateTime(1753, 1, 1, 0, 0, 0);
		public DateTime DayOfMonth
		{
            get { return this.dayOfMonth; }
            set { this.dayOfMonth = value; }
		}

        // Used to store the time of day to perform the system check
        private DateTime time = new DateTime(1753, 1, 1, 0, 0, 0);
		public DateTime Time
		{
            get { return this.time; }
            set { this.time = value; }
		}

        // Stored in a single integer
        // The integer maps to bits with 1 = Monday ... 64 = Sunday
        // Properties are here to make it easier to get/set the flags
        private int dayFlags = 0x00;

        // --- Monday ---
		public bool Monday
		{
            // Tests one bit of the shared field; other day bits do not affect the result.
            get { return (this.dayFlags & 0x01) > 0; }
            set 
            {
                // Adds or subtracts the bit only when the state actually changes, so the
                // arithmetic acts as set and clear: with dayFlags 0x05 (Monday and Wednesday),
                // setting Monday true again leaves 0x05 and setting it false gives 0x04.
                if (value == true && !Monday) this.dayFlags += 0x01;
                else if (value == false && Monday) this.dayFlags -= 0x01;
            }

		}

        // --- Tuesday ---
        public bool Tuesday
		{
            // Same pattern as Monday with bit 0x02; the other day properties differ only in their
            // bit.
            get { return (this.dayFlags & 0x02) > 0; }
            set 
            {
                if (value == true && !Tuesday) this.dayFlags += 0x02;
                else if (value == false && Tuesday) this.dayFlags -= 0x02;
            }

		}

        // --- Wednesday ---
        public bool Wednesday
		{
            get { return (this.dayFlags & 0x04) > 0; }
            set 
            {
                if (value == true && !Wednesday) this.dayFlags += 0x04;
                else if (value == false && Wednesday) this.dayFlags -= 0x04;
            }

		}

        // --- Thursday ---
        public bool Thursday
		{
            get { return (this.dayFlags & 0x08) > 0; }
            set 
            {
                if (value == true && !Thursday) this.dayFlags += 0x08;
                else if (value == false && Thursday) this.dayFlags -= 0x08;
            }

		}

        // --- Friday ---
        public bool Friday
		{
            get { return (this.dayFlags & 0x10) > 0; }
            set 
            {
                if (value == true && !Friday) this.dayFlags += 0x10;
                else if (value == false && Friday) this.dayFlags -= 0x10;
            }

		}

        // --- Saturday ---
        public bool Saturday
		{
            get { return (this.dayFlags & 0x20) > 0; }
            set 
            {
                if (value == true && !Saturday) this.dayFlags += 0x20;
                else if (value == false && Saturday) this.dayFlags -= 0x20;
            }

		}

        // --- Sunday ---
        public bool Sunday
		{
            // Highest day bit, so the field stays within 0 to 0x7F when it is changed only through
            // these properties.
            get { return (this.dayFlags & 0x40) > 0; }
            set 
            {
                if (value == true && !Sunday) this.dayFlags += 0x40;
                else if (value == false && Sunday) this.dayFlags -= 0x40;
            }

		}
        #endregion

        #region Methods
        // Simple validation, nothing fancy
        // This function returns true if the schedule is off or if there is a
        // System Check set
        public bool IsValid()
        {
            bool valid = true;

            // Off is valid whatever the name; any other frequency needs a non-empty name, and
            // because Length is read, the name must not be null then.
            valid &= ((this.Frequency == eScheduleFrequency.Off) || 
                (this.TypeOfSystemCheckName.Length > 0));

            return valid;
        }

        // Load settings from the registry key
        private string regHomeKey = @"Software\Velrevel\SystemCheck\Scheduled";
        /// <summary>
        /// Opened or created, with write access, when each instance is built. Its path must stay
        /// equal to regHomeKey, because the QWORD helpers and the chosen check get that string
        /// instead of this key.
        /// </summary>
        private RegistryKey registryHome = Registry.LocalMachine.CreateSubKey(@"Software\Velrevel\SystemCheck\Scheduled");

        public void LoadFromRegistry()
        {
            // Missing values come back as the default 0, so the three string properties then read
            // as "0" rather than empty.
            this.TypeOfSystemCheckName = registryHome.GetValue("TypeOfSystemCheck", 0).ToString();
            this.PreRunVial = registryHome.GetValue("PRVial", 0).ToString();
            this.RunVial = registryHome.GetValue("Vial", 0).ToString();
            // Only the exact text False gives false; any other text, including the 0 of a missing
            // value, gives true.
            this.PrintReport = (registryHome.GetValue("Print", 0).ToString() == "False") ? false : true;

            this.PrintPDFReport = (registryHome.GetValue("PrintPDF", 0).ToString() == "False") ? false : true;

            this.KeepHTMLReport = (registryHome.GetValue("KeepHTML", 0).ToString() == "False") ? false : true;
            // The stored value is unboxed straight to the enum, so it must be held as an integer;
            // a missing value gives 0, which is Off.
            this.Frequency = (eScheduleFrequency)registryHome.GetValue("DayWeekMonth", 0);
            this.DayOfMonth = RegistryQWordAccess.ReadFileTimeAsQWORD(this.regHomeKey, "StartDay");
            this.Time = RegistryQWordAccess.ReadFileTimeAsQWORD(this.regHomeKey, "StartTime");
            // Split the bitfield
            int dayFlags = Convert.ToInt32(registryHome.GetValue("Days", 0));
            // Each setter sets or clears its own bit, so the flags end up matching the stored
            // value whatever they held before; a stored 0x41 gives Monday and Sunday only.
            this.Monday = (dayFlags & 0x01) > 0;
            this.Tuesday = (dayFlags & 0x02) > 0;
            this.Wednesday = (dayFlags & 0x04) > 0;
            this.Thursday = (dayFlags & 0x08) > 0;
            this.Friday = (dayFlags & 0x10) > 0;
            this.Saturday = (dayFlags & 0x20) > 0;
            this.Sunday = (dayFlags & 0x40) > 0;
        }

        // Stores settings to the registry key
        // systemCheckName is a descriptive string for the System Check to run
        public void SaveToRegistry(string systemCheckName)
        {
            // Assigned only when the name is not empty: the name is looked up in
            // IntelliStartConfiguration and the found check is asked to save itself under
            // regHomeKey. The parameter must not be null, since its Length is read.
            TypeOfSystemCheck chosenSystemCheck;

            // If the System Check is not set we should disable scheduling.
            if (systemCheckName.Length == 0)
            {
                // An empty name turns scheduling off, and this Frequency is what DayWeekMonth gets
                // further down; TypeOfSystemCheck still gets the unchanged property.
                this.Frequency = eScheduleFrequency.Off;
            }
            else
            {
                // find the chosen system check
                chosenSystemCheck = IntelliStartConfiguration.Instance.TypesOfSystemCheck[systemCheckName];

                // and save it to the registry
                chosenSystemCheck.SaveToRegistry(regHomeKey);
            }
            registryHome.SetValue("PRVial", this.PreRunVial);
            registryHome.SetValue("Vial", this.RunVial);
            registryHome.SetValue("Print", (this.PrintReport) ? "True" : "False");

            registryHome.SetValue("PrintPDF", (this.PrintPDFReport) ? "True" : "False");

            registryHome.SetValue("KeepHTML", (this.KeepHTMLReport) ? "True" : "False");
            registryHome.SetValue("TypeOfSystemCheck", this.TypeOfSystemCheckName);
            registryHome.SetValue("DayWeekMonth", (int)this.Frequency);
            RegistryQWordAccess.WriteFileTimeAsQWORD(regHomeKey, "StartDay", this.DayOfMonth);
            RegistryQWordAccess.WriteFileTimeAsQWORD(regHomeKey, "StartTime", this.Time);
            // Rebuilt from the properties rather than copied from the field; with Monday and
            // Friday set this gives 0x1 + 0x10 = 0x11, stored as 17.
            int dayFlags = 0;
            dayFlags += (this.Monday) ? 0x1 : 0x0;
            dayFlags += (this.Tuesday) ? 0x2 : 0x0;
            dayFlags += (this.Wednesday) ? 0x4 : 0x0;
            dayFlags += (this.Thursday) ? 0x8 : 0x0;
            dayFlags += (this.Friday) ? 0x10 : 0x0;
            dayFlags += (this.Saturday) ? 0x20 : 0x0;
            dayFlags += (this.Sunday) ? 0x40 : 0x0;
            registryHome.SetValue("Days", dayFlags);
        }

        public string GetScheduleString()
        {
			string result;
			// Weekly fills the time and the day list into its resource format, and Daily fills in
			// only the time; any value without a case of its own takes the default branch and
			// returns the off text.
			switch (Frequency)
			{
				case eScheduleFrequency.Weekly:
                    result = String.Format(Resources.GetString("SystemCheckScheduleWeekly"),
                        Time.ToShortTimeString(),
                        GetDaysString());
					break;
				case eScheduleFrequency.Daily:
                    result = String.Format(Resources.GetString("SystemCheckScheduleDaily"),
                        Time.ToShortTimeString());
					break;
                default:
                case eScheduleFrequency.Off:
                    result = Resources.GetString("SystemCheckScheduleOff");
                    break;
            }
            return result;
        }

        /// <summary>
        /// Appends the short name of each set day from Monday to Sunday without adding separators,
        /// so any spacing comes from the resource strings; with no days set the result is empty.
        /// </summary>
        public string GetDaysString()
        {
            string result = "";
            if (Monday) result += Resources.GetString("SystemCheckScheduleMon");
            if (Tuesday) result += Resources.GetString("SystemCheckScheduleTue");
            if (Wednesday) result += Resources.GetString("SystemCheckScheduleWed");
            if (Thursday) result += Resources.GetString("SystemCheckScheduleThu");
            if (Friday) result += Resources.GetString("SystemCheckScheduleFri");
            if (Saturday) result += Resources.GetString("SystemCheckScheduleSat");
            if (Sunday) result += Resources.GetString("SystemCheckScheduleSun");
            return result;
        }
        #endregion
    }
}
