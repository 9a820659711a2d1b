/*
 * Holds the system check settings, loads them from and saves them to one registry key under the
 * local machine hive, and builds a text summary of the schedule. Two integer bitmasks drive much
 * of the state: SystemCheckDays decodes weekday bits into seven flags, and Checks mirrors five
 * enable flags whose setters keep the mask in sync. LoadConfigFromRegistry fills every property
 * from named values, using per-value defaults when a value is absent. Any exception there resets
 * all properties to fixed defaults. GetScheduleSummary reads DayWeekMonth, StartDay and Days, so
 * it reflects whatever was last loaded or set.
 */
using System;
using System.Text;
using Microsoft.Win32;
using ElveZa;

namespace ElveZa
{
    public class MasslynxSystemCheckConfig
    {
        /// <summary>
        /// Stored in the registry as its integer value, Off = 0 through Monthly = 3, and cast back
        /// on load.
        /// </summary>
        public enum SystemCheckFrequency
        {
            Off,
            Daily,
            Weekly,
            Monthly
        }

        /// <summary>
        /// Weekday set packed into an integer with Monday = 1, Tuesday = 2, Wednesday = 4, Thursday
        /// = 8, Friday = 16, Saturday = 32 and Sunday = 64; the flags are read-only and change only
        /// through SetDays.
        /// </summary>
        public class SystemCheckDays
        {
            /// <summary>
            /// Raw mask as last passed to SetDays, returned unchanged by Days and written to the
            /// registry.
            /// </summary>
            private int daysValue;
            private bool monday;
            private bool tuesday;
            private bool wednesday;
            private bool thursday;
            private bool friday;
            private bool saturday;
            private bool sunday; 

            /// <summary>
            /// Leaves the mask at 0 and every day flag false.
            /// </summary>
            public SystemCheckDays()
            {
            }

            public SystemCheckDays(int days)
            {
                this.SetDays(days);
            }

            /// <summary>
            /// Builds the mask from the flags and decodes it again through SetDays; for example
            /// Monday, Wednesday and Friday give 1 + 4 + 16 = 21.
            /// </summary>
            public SystemCheckDays(bool mon, bool tue, bool wed, bool thu, bool fri, bool sat, bool sun)
            {
                int d = 0;
                if (mon == true) d += 1;
                if (tue == true) d += 2;
                if (wed == true) d += 4;
                if (thu == true) d += 8;
                if (fri == true) d += 16;
                if (sat == true) d += 32;
                if (sun == true) d += 64;
                this.SetDays(d);
            }
            public int Days
            {
                get { return daysValue; }
            }

            public bool Monday
            {
                get { return monday; }
            }

            public bool Tuesday
            {
                get { return tuesday; }
            }

            public bool Wednesday
            {
                get { return wednesday; }
            }

            public bool Thursday
            {
                get { return thursday; }
            }

            public bool Friday
            {
                get { return friday; }
            }

            public bool Saturday
            {
                get { return saturday; }
            }

            public bool Sunday
            {
                get { return sunday; }
            }

            /// <summary>
            /// Keeps the whole integer in daysValue but sets only the seven day flags from bits 1
            /// to 64; for example 130 (128 + 2) stores 130 and sets only Tuesday.
            /// </summary>
            public void SetDays(int days)
            {
                daysValue = days;
                this.monday = ((days & 1) == 1 ? true : false);
                this.tuesday = ((days & 2) == 2 ? true : false);
                this.wednesday = ((days & 4) == 4 ? true : false);
                this.thursday = ((days & 8) == 8 ? true : false);
                this.friday = ((days & 16) == 16 ? true : false);
                this.saturday = ((days & 32) == 32 ? true : false);
                this.sunday = ((days & 64) == 64 ? true : false);
            }
        }

        /// <summary>
        /// Folder prepended to the default tune, LC and MS method file names to form the fallbacks
        /// used when the registry holds no value for them.
        /// </summary>
        private const string massLynxSystemCheckAcqudbFolder = @"C:\MassLynx\SystemCheck.pro\Acqudb\";
        /// <summary>
        /// Subkey path used both for registryHome and for the QWORD date reads and writes, so the
        /// dates live beside the other values.
        /// </summary>
        private const string regKey = @"Software\Velrevel\SystemCheck";
        /// <summary>
        /// Registry value names follow; each property is read and written under the matching name.
        /// </summary>
        private const string frequencyRegValue = "DayWeekMonth";
        private const string startDayRegValue = "StartDay";
        private const string startTimeRegValue = "StartTime";
        private const string daysRegValue = "Days";
        private const string preRunVialRegValue = "PreRunVial";
        private const string preRunSamplesRegValue = "PreRunSamples";
        private const string preRunVolumeRegValue = "PreRunVolume";
        private const string runVialRegValue = "RunVial";
        private const string runSamplesRegValue = "RunSamples";
        private const string runVolumeRegValue = "RunVolume";
        private const string printReportRegValue = "PrintReport";
        private const string tuneRegValue = "Tune";
        private const string lcMethodRegValue = "LCMethod";
        private const string msMethodRegValue = "MSMethod";
        private const string scanningRegValue = "Scanning";
        private const string massRegValue = "Mass";
        private const string checksRegValue = "Checks";
        private const string retentionTimeSetpointRegValue = "RTReq";
        private const string peakWidthSetpointRegValue = "PWReq";
        private const string retentionTimeToleranceRegValue = "RTTol";
        private const string peakAreaToleranceRegValue = "PATol";
        private const string peakHeightToleranceRegValue = "PHTol";
        private const string peakWidthToleranceRegValue = "PWTol";
        private const string signalToNoiseSetpointRegValue = "SNReq";
        private const string signalToNoiseStartRegValue = "SNStart";
        private const string signalToNoiseEndRegValue = "SNEnd";
        private const string signalToNoiseMethodRegValue = "SNMethod";

        private SystemCheckFrequency dayWeekMonth = SystemCheckFrequency.Off;
        /// <summary>
        /// Fixed default date, also restored by the load fallback.
        /// </summary>
        private DateTime startDay = new DateTime(1753, 1, 1, 0, 0, 0);
        private DateTime startTime = new DateTime(1753, 1, 1, 0, 0, 0);
        /// <summary>
        /// Starts with an empty mask, so no weekday is selected until a load or SetDays call.
        /// </summary>
        private SystemCheckDays days = new SystemCheckDays();

        /// <summary>
        /// Vial identifiers are kept as strings and written to the registry as strings.
        /// </summary>
        private string preRunVial = "0";
        private int preRunSamples = 0;
        private double preRunVolume;

        private string runVial = "0";
        private int runSamples = 0;
        private double runVolume;

        private bool printReport;

        /// <summary>
        /// Bare file names; LoadConfigFromRegistry prefixes them with the Acqudb folder to build
        /// its fallback paths.
        /// </summary>
        private string tuneFile = "default.ipr";
        private string lcMethod = "default.w2200";
        private string msMethod = "default.exp";

        private bool scanning;
        private double mass;

        /// <summary>
        /// Bitmask of the enabled checks, with retention time = 1, peak area = 2, peak height = 4,
        /// peak width = 8 and signal to noise = 16, kept in step with the five flags below.
        /// </summary>
        private int checks = 0;
        private bool retentionTimeEnabled = false;
        private bool peakAreaEnabled = false;
        private bool peakHeightEnabled = false;
        private bool peakWidthEnabled = false;
        private bool signalToNoiseEnabled = false;
        
        private double retentionTimeSetpoint;
        private double peakAreaSetpoint;
        private double peakHeightSetpoint;
        private double peakWidthSetpoint;
        private double retentionTimeTolerance;
        private double peakAreaTolerance;
        private double peakHeightTolerance;
        private double peakWidthTolerance;
        private double signalToNoiseSetpoint;
        private double signalToNoiseStart;
        private double signalToNoiseEnd;
        /// <summary>
        /// 1 means peak-to-peak; exposed only through SignalToNoisePeakToPeak.
        /// </summary>
        private int signalToNoiseMethod;

        /// <summary>
        /// Opens the subkey, or creates it if absent, as soon as an instance is constructed; every
        /// SetValue and GetValue call here goes through this handle.
        /// </summary>
        private RegistryKey registryHome = Registry.LocalMachine.CreateSubKey(regKey);

        #region Public Properties

        public SystemCheckFrequency DayWeekMonth
        {
            get { return dayWeekMonth; }
            set { dayWeekMonth = value; }
        }

        public DateTime StartDay
        {
            get { return startDay; }
            set
            {
                try
                {
                    startDay = value;
                }
                catch
                {
                    startDay = new DateTime(1753, 1, 1, 0, 0, 0);
                }
            }
        }

        public DateTime StartTime
        {
            get { return startTime; }
            set
            {
                try
                {
                    startTime = value;
                }
                catch
                {
                    startTime = new DateTime(1753, 1, 1, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// Assigning replaces the whole instance, while loading mutates the current instance
        /// through SetDays.
        /// </summary>
        public SystemCheckDays Days
        {
            get { return days; }
            set { days = value; }
        }

        public string PreRunVial
        {
            get { return preRunVial; }
            set { preRunVial = value; }
        }

        public int PreRunSamples
        {
            get { return preRunSamples; }
            set { preRunSamples = value; }
        }

        public double PreRunVolume
        {
            get { return preRunVolume; }
            set { preRunVolume = value; }
        }

        public string RunVial
        {
            get { return runVial; }
            set { runVial = value; }
        }

        public int RunSamples
        {
            get { return runSamples; }
            set { runSamples = value; }
        }

        public double RunVolume
        {
            get { return runVolume; }
            set { runVolume = value; }
        }

        public bool PrintReport
        {
            get { return printReport; }
            set { printReport = value; }
        }

        public string TuneFile
        {
            get { return tuneFile;  }
            set { tuneFile = value; }
    }

        public string LCMethod
        {
            get { return lcMethod; }
            set { lcMethod = value; }
        }

        public string MSMethod
        {
            get { return msMethod; }
            set { msMethod = value; }
        }

        public bool Scanning
        {
            get { return scanning; }
            set { scanning = value; }
        }

        public double Mass
        {
            get { return mass; }
            set { mass = value; }
        }

        /// <summary>
        /// Setting the mask rewrites all five flags, and their setters rebuild checks, so only bits
        /// 1 to 16 survive; for example 37 (32 + 4 + 1) enables retention time and peak height and
        /// leaves Checks at 5.
        /// </summary>
        public int Checks
        {
            get { return checks; }
            set
            {
                checks = value;
                UpdateFromChecks();
            }
        }

        public bool RetentionTimeEnabled
        {
            get { return retentionTimeEnabled; }
            // Each enable setter recomputes checks from all five flags, so setting one flag never
            // loses the others.
            set
            {
                retentionTimeEnabled = value;
                UpdateChecks();
            }
        }

        public bool PeakAreaEnabled
        {
            get { return peakAreaEnabled; }
            set
            {
                peakAreaEnabled = value;
                UpdateChecks();
            }
        }

        public bool PeakHeightEnabled
        {
            get { return peakHeightEnabled; }
            set
            {
                peakHeightEnabled = value;
                UpdateChecks();
            }
        }

        public bool PeakWidthEnabled
        {
            get { return peakWidthEnabled; }
            set
            {
                peakWidthEnabled = value;
                UpdateChecks();
            }
        }

        public bool SignalToNoiseEnabled
        {
            get { return signalToNoiseEnabled; }
            set
            {
                signalToNoiseEnabled = value;
                UpdateChecks();
            }
        }

        public double RetentionTimeSetpoint
        {
            get { return retentionTimeSetpoint; }
            set { retentionTimeSetpoint = value; }
        }

        public double PeakAreaSetpoint
        {
            get { return peakAreaSetpoint; }
            set { peakAreaSetpoint = value; }
        }

        public double PeakHeightSetpoint
        {
            get { return peakHeightSetpoint; }
            set { peakHeightSetpoint = value; }
        }

        public double PeakWidthSetpoint
        {
            get { return peakWidthSetpoint; }
            set { peakWidthSetpoint = value; }
        }

        public double RetentionTimeTolerance
        {
            get { return retentionTimeTolerance; }
            set { retentionTimeTolerance = value; }
        }

        public double PeakAreaTolerance
        {
            get { return peakAreaTolerance; }
            set { peakAreaTolerance = value; }
        }

        public double PeakHeightTolerance
        {
            get { return peakHeightTolerance; }
            set { peakHeightTolerance = value; }
        }

        public double PeakWidthTolerance
        {
            get { return peakWidthTolerance; }
            set { peakWidthTolerance = value; }
        }

        public double SignalToNoiseSetpoint
        {
            get { return signalToNoiseSetpoint; }
            set { signalToNoiseSetpoint = value; }
        }

        public double SignalToNoiseStart
        {
            get { return signalToNoiseStart; }
            set { signalToNoiseStart = value; }
        }

        public double SignalToNoiseEnd
        {
            get { return signalToNoiseEnd; }
            set { signalToNoiseEnd = value; }
        }

        /// <summary>
        /// Maps true to 1 and false to 0; when reading, any stored value other than 1 counts as
        /// false.
        /// </summary>
        public bool SignalToNoisePeakToPeak
        {
            get { return (signalToNoiseMethod == 1) ? true : false; }
            set { signalToNoiseMethod = (value == true) ? 1 : 0; }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Update the checks property based on the individual items
        /// </summary>
        private void UpdateChecks()
        {
            // Builds the mask from the five flags; for example peak area and signal to noise
            // enabled give 2 + 16 = 18.
            int c = 0;
            if (RetentionTimeEnabled == true) c += 1;
            if (PeakAreaEnabled == true) c += 2;
            if (PeakHeightEnabled == true) c += 4;
            if (PeakWidthEnabled == true) c += 8;
            if (SignalToNoiseEnabled == true) c += 16;
            checks = c;
        }

        /// <summary>
        /// Update the individual items based on the checks property
        /// </summary>
        private void UpdateFromChecks()
        {
            // Each property setter here calls UpdateChecks, which recomputes checks from the flags
            // set so far, so the mask is copied first and every bit is read from that copy.
            int c = checks;
            RetentionTimeEnabled = (((c & 1) == 1) ? true : false);
            PeakAreaEnabled = (((c & 2) == 2) ? true : false);
            PeakHeightEnabled = (((c & 4) == 4) ? true : false);
            PeakWidthEnabled = (((c & 8) == 8) ? true : false);
            SignalToNoiseEnabled = (((c & 16) == 16) ? true : false);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Load the config from the registry.
        /// </summary>
        public void LoadConfigFromRegistry()
        {
            try
            {
                // The boxed registry object is cast straight to the enum, which only works for an
                // integer value; a string value throws InvalidCastException and sends the whole
                // load to the catch block.
                DayWeekMonth = (SystemCheckFrequency)registryHome.GetValue(frequencyRegValue, 0);
                // Dates are read through RegistryQWordAccess by key path rather than through
                // registryHome.
                StartDay = RegistryQWordAccess.ReadFileTimeAsQWORD(regKey, startDayRegValue);
                StartTime = RegistryQWordAccess.ReadFileTimeAsQWORD(regKey, startTimeRegValue);
                // Mutates the existing Days instance, so any reference taken earlier sees the new
                // weekdays.
                Days.SetDays(Convert.ToInt32(registryHome.GetValue(daysRegValue, 0)));
                PreRunVial = Convert.ToString(registryHome.GetValue(preRunVialRegValue, "1"));
                // Defaults may be strings or numbers because Convert turns either into the target
                // type; a stored text that cannot be parsed throws and triggers the fallback for
                // every property.
                PreRunSamples = Convert.ToInt32(registryHome.GetValue(preRunSamplesRegValue, "1"));
                PreRunVolume = Convert.ToDouble(registryHome.GetValue(preRunVolumeRegValue, "10.000"));
                RunVial = Convert.ToString(registryHome.GetValue(runVialRegValue, "1"));
                RunSamples = Convert.ToInt32(registryHome.GetValue(runSamplesRegValue, "6"));
                RunVolume = Convert.ToDouble(registryHome.GetValue(runVolumeRegValue, "10.000"));
                // Only a stored 1 turns the report on; any other integer leaves it off.
                PrintReport = (Convert.ToInt32(registryHome.GetValue(printReportRegValue, 0)) == 1 ? true : false);
                // The field still holds its bare default name here, so this builds the Acqudb path
                // that is used as the default when the Tune value is absent.
                tuneFile = massLynxSystemCheckAcqudbFolder + tuneFile;
                TuneFile = registryHome.GetValue(tuneRegValue, tuneFile).ToString();
                // An empty stored value is replaced with the drive root rather than kept empty.
                if (TuneFile == "")
                {
                    TuneFile = @"C:\";
                }
                lcMethod = massLynxSystemCheckAcqudbFolder + lcMethod;
                LCMethod = registryHome.GetValue(lcMethodRegValue, lcMethod).ToString();
                if (LCMethod == "")
                {
                    LCMethod = @"C:\";
                }
                msMethod = massLynxSystemCheckAcqudbFolder + msMethod;
                MSMethod = registryHome.GetValue(msMethodRegValue, msMethod).ToString();
                if (MSMethod == "")
                {
                    MSMethod = @"C:\";
                }
                // Defaults to scanning on when the value is absent; only 1 means true.
                Scanning = (Convert.ToInt32(registryHome.GetValue(scanningRegValue, 1)) == 1) ? true : false;
                Mass = Convert.ToDouble(registryHome.GetValue(massRegValue, 100.000));
                // Goes through the Checks setter, so the five enable flags are decoded from the
                // stored mask.
                Checks = System.Convert.ToInt32(registryHome.GetValue(checksRegValue, 0));
                RetentionTimeSetpoint = Convert.ToDouble(registryHome.GetValue(retentionTimeSetpointRegValue, 0.001));
                PeakWidthSetpoint = Convert.ToDouble(registryHome.GetValue(peakWidthSetpointRegValue, 0.05));
                RetentionTimeTolerance = Convert.ToDouble(registryHome.GetValue(retentionTimeToleranceRegValue, 0.05));
                PeakAreaTolerance = Convert.ToDouble(registryHome.GetValue(peakAreaToleranceRegValue, 5.000));
                PeakHeightTolerance = Convert.ToDouble(registryHome.GetValue(peakHeightToleranceRegValue, 5.000));
                PeakWidthTolerance = Convert.ToDouble(registryHome.GetValue(peakWidthToleranceRegValue, 0.01));
                SignalToNoiseSetpoint = Convert.ToDouble(registryHome.GetValue(signalToNoiseSetpointRegValue, 10.0));
                SignalToNoiseStart = Convert.ToDouble(registryHome.GetValue(signalToNoiseStartRegValue, 0.000));
                SignalToNoiseEnd = Convert.ToDouble(registryHome.GetValue(signalToNoiseEndRegValue, 0.1));
                // Absent value defaults to 1, so peak-to-peak is the default method.
                SignalToNoisePeakToPeak = (Convert.ToInt32(registryHome.GetValue(signalToNoiseMethodRegValue, 1)) == 1) ? true : false;
            }
            catch (Exception)
            {
                // Any failure above lands here and overwrites every property, including ones
                // already read successfully, with fixed defaults.
                DayWeekMonth = SystemCheckFrequency.Off;
                StartDay = new DateTime(1753, 1, 1, 0, 0, 0);
                StartTime = new DateTime(1753, 1, 1, 0, 0, 0);
                Days.SetDays(0);
                PreRunVial = "1";
                PreRunSamples = 1;
                PreRunVolume = 10.000;
                RunVial = "1";
                RunSamples = 6;
                RunVolume = 10.000;
                PrintReport = false;
                // Unlike the absent-value defaults above, the fallback paths are the drive root,
                // not the Acqudb file paths.
                TuneFile = @"C:\";
                LCMethod = @"C:\";
                MSMethod = @"C:\";
                Scanning = true;
                Mass = 100.000;
                // Through the setter, so all five enable flags are cleared as well.
                Checks = 0;
                RetentionTimeSetpoint = 0.001;
                PeakWidthSetpoint = 0.05;
                RetentionTimeTolerance = 0.05;
                PeakAreaTolerance = 5.000;
                PeakHeightTolerance = 5.000;
                PeakWidthTolerance = 0.01;
                SignalToNoiseSetpoint = 10.0;
                SignalToNoiseStart = 0.000;
                SignalToNoiseEnd = 0.1;
                SignalToNoisePeakToPeak = true;
            }
        }

        /// <summary>
        /// Save the config to the registry.
        /// </summary>
        public void SaveConfigToRegistry()
        {
            try
            {
                // Stored as the enum's integer so the load cast can read it back.
                registryHome.SetValue(frequencyRegValue, (int)DayWeekMonth);
                // Dates go through RegistryQWordAccess with the key path, matching how they are
                // read.
                RegistryQWordAccess.WriteFileTimeAsQWORD(regKey, startDayRegValue, StartDay);
                RegistryQWordAccess.WriteFileTimeAsQWORD(regKey, startTimeRegValue, StartTime);
                // Writes the raw mask, including any bits above 64 that the day flags ignore.
                registryHome.SetValue(daysRegValue, Days.Days);
                registryHome.SetValue(preRunVialRegValue, PreRunVial);
                registryHome.SetValue(preRunSamplesRegValue, PreRunSamples);
                registryHome.SetValue(preRunVolumeRegValue, Convert.ToString(PreRunVolume));
                registryHome.SetValue(runVialRegValue, RunVial);
                registryHome.SetValue(runSamplesRegValue, RunSamples);
                registryHome.SetValue(runVolumeRegValue, Convert.ToString(RunVolume));
                registryHome.SetValue(printReportRegValue, (PrintReport) ? 1 : 0);
                registryHome.SetValue(tuneRegValue, TuneFile);
                registryHome.SetValue(lcMethodRegValue, LCMethod);
                registryHome.SetValue(msMethodRegValue, MSMethod);
                registryHome.SetValue(scanningRegValue, (Scanning) ? 1 : 0);
                registryHome.SetValue(massRegValue, Mass);
                // Saving the mask is enough to restore the five enable flags, since the load
                // decodes them through the Checks setter.
                registryHome.SetValue(checksRegValue, Checks);
                registryHome.SetValue(retentionTimeSetpointRegValue, RetentionTimeSetpoint);
                registryHome.SetValue(peakWidthSetpointRegValue, PeakWidthSetpoint);
                registryHome.SetValue(retentionTimeToleranceRegValue, RetentionTimeTolerance);
                registryHome.SetValue(peakAreaToleranceRegValue, PeakAreaTolerance);
                registryHome.SetValue(peakHeightToleranceRegValue, PeakHeightTolerance);
                registryHome.SetValue(peakWidthToleranceRegValue, PeakWidthTolerance);         
                registryHome.SetValue(signalToNoiseSetpointRegValue, SignalToNoiseSetpoint);
                registryHome.SetValue(signalToNoiseStartRegValue, SignalToNoiseStart);
                registryHome.SetValue(signalToNoiseEndRegValue, SignalToNoiseEnd);
                // Stored as 1 or 0, the same encoding the load compares against.
                registryHome.SetValue(signalToNoiseMethodRegValue, (SignalToNoisePeakToPeak) ? 1 : 0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a display string from localized resource text chosen by the frequency; the time
        /// part always comes from StartDay, not StartTime.
        /// </summary>
        public string GetScheduleSummary()
        {
            string theSchedule = Resources.GetString("SysCheck_Off");

            switch (DayWeekMonth)
            {
                case SystemCheckFrequency.Daily:
                    theSchedule = Resources.GetString("SysCheck_Daily") + ": " + StartDay.ToShortTimeString();
                    break;

                case SystemCheckFrequency.Weekly:
                    // Weekly lists each selected day followed by a comma; for example a mask of 5
                    // gives the weekly label, the time, " - ", then the Monday and Wednesday
                    // labels joined by a comma.
                    theSchedule = Resources.GetString("SysCheck_Weekly") + ": " + StartDay.ToShortTimeString() + " - ";
                    if (Days.Monday == true) theSchedule += Resources.GetString("SysCheck_Monday") + ",";
                    if (Days.Tuesday == true) theSchedule += Resources.GetString("SysCheck_Tuesday") + ",";
                    if (Days.Wednesday == true) theSchedule += Resources.GetString("SysCheck_Wednesday") + ",";
                    if (Days.Thursday == true) theSchedule += Resources.GetString("SysCheck_Thursday") + ",";
                    if (Days.Friday == true) theSchedule += Resources.GetString("SysCheck_Friday") + ",";
                    if (Days.Saturday == true) theSchedule += Resources.GetString("SysCheck_Saturday") + ",";
                    if (Days.Sunday == true) theSchedule += Resources.GetString("SysCheck_Sunday") + ",";
                    // Drops only the comma after the last day; with no days selected the text ends
                    // in " - " and nothing is removed.
                    if (theSchedule.EndsWith(",")) theSchedule = theSchedule.Substring(0, theSchedule.Length - 1);
                    break;

                case SystemCheckFrequency.Monthly:
                    // Monthly shows the day of the month taken from StartDay, for example 15 for a
                    // StartDay on the fifteenth.
                    theSchedule = Resources.GetString("SysCheck_Monthly") + ": " + StartDay.ToShortTimeString() + " - " + Resources.GetString("SysCheck_Day") + " " + StartDay.Day;
                    break;

                default:
                    // Unreachable for Off only in the sense that Off falls here too, giving the
                    // same text as the initial value.
                    theSchedule = Resources.GetString("SysCheck_Off");
                    break;
            }

            return theSchedule;
        }

        #endregion
    }
}
