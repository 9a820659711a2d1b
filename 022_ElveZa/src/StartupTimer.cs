/*
 * Specialises the idle timer for starting up, with each setting kept in the shared settings group
 * through AutomationSettings. The threshold comes from the stored StartupTime in minutes. The last
 * reset is persisted as LastStartup. The schedule check hands the three stored schedule strings to
 * the base CheckSchedule. Static properties reread storage on every call.
 */
using System;

namespace ElveZa
{
	public class StartupTimer : IdleTimer
	{
		public StartupTimer(string sysName)
			: base(sysName)
		{
			// The base constructor has already run the LoadLastReset override by this point, so
			// the restored time stays in effect. Arming here lets counting begin without a Reset,
			// subject to the licence and enable checks in Armed.
			armed = true;
		}

		protected override void LoadLastReset()
		{
			base.LoadLastReset();

			string sLastStartup = AutomationSettings.LoadSystemSetting(settingsGroup, "LastStartup");
			if (!String.IsNullOrEmpty(sLastStartup))
				lastReset = ParseTime(sLastStartup);
			else
			{
				// With MinValue the elapsed time exceeds MaxMins, so ElapsedMins reports 0 and
				// nothing triggers until a reset. Storing the value creates the missing setting.
				lastReset = DateTime.MinValue;
				StoreLastReset();
			}
		}

		public override void StoreLastReset()
		{
			// Invariant culture keeps the stored text readable by ParseTime on any locale.
			string sTime = lastReset.ToString(
					System.Globalization.CultureInfo.InvariantCulture);
			AutomationSettings.StoreSystemSetting(settingsGroup, "LastStartup", sTime);
		}


		// Returns the startup time in minutes
		public override double ThresholdMins
		{
			get
			{
				return Time.TotalMinutes;
			}
		}

		public static TimeSpan Time
		{
			get
			{
				string idleStartupTime = AutomationSettings.LoadSystemSetting(
						SettingsGroup, "StartupTime");
				// A stored "45" gives 45 minutes. A missing setting converts to 0, and non-numeric
				// text throws.
				int minutes = Convert.ToInt32(idleStartupTime);
				return TimeSpan.FromMinutes(minutes);
			}
			set
			{
				// Truncates to whole minutes, so 90.7 minutes is stored as "90".
				int minutes = (int)value.TotalMinutes;
				string idleStartupTime = minutes.ToString();
				AutomationSettings.StoreSystemSetting(SettingsGroup,
						"StartupTime", idleStartupTime);
			}
		}


		// Enabled
		public override bool IsEnabled
		{
			get { return Enabled; }
		}

		public static bool Enabled
		{
			get
			{
				string idleStartupOnIdle = AutomationSettings.LoadSystemSetting(
						SettingsGroup, "StartupOnIdle");
				string idleStartupTime = AutomationSettings.LoadSystemSetting(
						SettingsGroup, "StartupTime");
				int minutes = Convert.ToInt32(idleStartupTime);
				// Both conditions apply: StartupOnIdle "true" with StartupTime "0" is still
				// disabled.
				return (idleStartupOnIdle == "true" && minutes > 0);
			}
			set
			{
				// Only the StartupOnIdle flag is written. The minutes come from Time.
				AutomationSettings.StoreSystemSetting(SettingsGroup,
					"StartupOnIdle", value ? "true" : "false");
			}
		}


		// Scheduled
		public override bool IsScheduled
		{
			get { return Scheduled; }
		}

		public override bool IsScheduleDue(out DateTime trigger)
		{
			string sEnable = AutomationSettings.LoadSystemSetting(SettingsGroup, "StartupOnSchedule");
			string sSchedule = AutomationSettings.LoadSystemSetting(SettingsGroup, "StartupSchedule");
			string sDetail = AutomationSettings.LoadSystemSetting(SettingsGroup, "StartupScheduleDetail");

			return CheckSchedule(sEnable, sSchedule, sDetail, out trigger);
		}

		public static bool Scheduled
		{
			get
			{
				string sEnable = AutomationSettings.LoadSystemSetting(SettingsGroup, "StartupOnSchedule");
				string sSchedule = AutomationSettings.LoadSystemSetting(SettingsGroup, "StartupSchedule");
				string sDetail = AutomationSettings.LoadSystemSetting(SettingsGroup, "StartupScheduleDetail");

				// Unlike IsScheduleDue, this asks whether a schedule is pending rather than due
				// now. A recurring one always counts, and a single one counts only while its time
				// lies in the future.
				if (sEnable == "true")
				{
					if (sSchedule == "Recurring")
						// Recurring event over week
						return true;
					if (sSchedule == "Once")
					{
						// Single event
						DateTime shutdownTime = ParseTime(sDetail);
						return (shutdownTime > DateTime.Now);
					}
				}
				return false;
			}
			set
			{
				AutomationSettings.StoreSystemSetting(SettingsGroup, "StartupOnSchedule",
						value ? "true" : "false");
			}
		}


		public static bool Equil
		{
			get
			{
				string idleStartupEquil = AutomationSettings.LoadSystemSetting(
						SettingsGroup, "StartupEquil");
				return idleStartupEquil == "true";
			}
			set
			{
				AutomationSettings.StoreSystemSetting(SettingsGroup,
						"StartupEquil", value ? "true" : "false");
			}
		}


		public static bool Wash
		{
			get
			{
				string idleStartupWash = AutomationSettings.LoadSystemSetting(
						SettingsGroup, "StartupWash");
				return idleStartupWash == "true";
			}
			set
			{
				AutomationSettings.StoreSystemSetting(SettingsGroup,
						"StartupWash", value ? "true" : "false");
			}
		}


		public static bool Instruments
		{
			get
			{
				string idleStartupInstr = AutomationSettings.LoadSystemSetting(
						SettingsGroup, "StartupInstruments");
				// A missing setting counts as enabled here, whereas Equil and Wash need an
				// explicit "true".
				return idleStartupInstr != "false";
			}
			set
			{
				AutomationSettings.StoreSystemSetting(SettingsGroup,
						"StartupInstruments", value ? "true" : "false");
			}
		}
	}
}
