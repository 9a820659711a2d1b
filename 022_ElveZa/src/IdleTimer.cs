using System;
using System.Threading;

namespace ElveZa
{
	/// <summary>
	/// Runs a background check once a second. It raises ThresholdReached when the idle time passes
	/// ThresholdMins or when the schedule is due. Subclasses provide the settings through the
	/// virtual members.
	/// </summary>
	public class IdleTimer : IDisposable
	{
		public delegate void ThresholdReachedEventHandler(object sender, EventArgs e);
		public event ThresholdReachedEventHandler ThresholdReached;
		protected virtual void OnThresholdReached(object sender, EventArgs e)
		{
			// Handlers run on the timer thread, not the UI thread.
			if (ThresholdReached != null)
				ThresholdReached(this, e);
		}


		// Settings and internal state
		protected bool armed = false;
		protected DateTime lastReset = DateTime.MinValue;
		protected string systemName = null;
		protected Thread timer = null;
		protected bool licensed = false;
		protected static string settingsGroup = "StartupShutdown";
		protected uint countdownStartSecs = 0;
		protected uint countdownSecs = 0;
		protected bool schedulerBusy = false;
		protected TimeSpan triggerWindow = new TimeSpan(0, 0, 15);


		// Public functions
		public IdleTimer(string sysName)
		{
			systemName = sysName;
			LoadLastReset();
			licensed = AutomationSettings.IsAutomationLicensed();
		}

		/// <summary>
		/// This is 0 unless Armed. It is also 0 when the span is not below MaxMins, so a LastReset
		/// of DateTime.MinValue never looks idle.
		/// </summary>
		public float ElapsedMins
		{
			get
			{
				double secs = 0;
				if (Armed)
				{
					secs = (DateTime.Now - LastReset).TotalMinutes;
				}
				float result = 0;
				if (secs > 0 && secs < IdleTimer.MaxMins)
					result = (float)secs;
				return result;
			}
		}


		// A countdown starts before the threshold, to warn the user
		public uint CountdownStartSecs
		{
			get { return countdownStartSecs; }
			set { countdownStartSecs = value; }
		}

		// The current countdown in seconds
		public uint CountdownSecs
		{
			get { return countdownSecs; }
		}


		// Enabled
		public virtual bool IsEnabled
		{
			get { return false; }
		}

		// Scheduled
		public virtual bool IsScheduled
		{
			get { return false; }
		}

		// Whether the schedule is due to trigger
		public virtual bool IsScheduleDue(out DateTime trigger)
		{
			trigger = DateTime.MaxValue;
			return false;
		}

		public virtual double ThresholdMins
		{
			get
			{
				TimeSpan t = TimeSpan.MaxValue;
				return t.TotalMinutes;
			}
		}

		/// <summary>
		/// Loops for the life of the process, waking once a second.
		/// </summary>
		void TimerProc()
		{
			while (true)
			{

				// Execute idle/busy trigger
				bool triggered = false;
				if (Armed)
				{
					using (new AcquitySettingsLock())
					{
						// The settings lock is held while the threshold is compared and the event
						// is raised.
						if (ElapsedMins > ThresholdMins)
						{
							// We've reached the threshold
							if (countdownStartSecs != 0)
							{
								// We have a pending countdown
								double secsOver = ElapsedMins - ThresholdMins;
								// secsOver holds minutes, so it is scaled to seconds. With a
								// threshold of 30, elapsed 30.5 and a start of 60, the countdown
								// is 60 - 30 = 30.
								int countdown = (int)countdownStartSecs - (int)(secsOver * 60);
								countdownSecs = (countdown > 0) ? (uint)countdown : 0;

								// Raise the pending event on the client
								OnThresholdReached(this, new IdleTimerEventArgs(countdownSecs));
								// An idle trigger skips the schedule check for this pass.
								triggered = true;
							}
							else
							{
								// No countdown configured, so raise the event at once
								countdownSecs = 0;
								OnThresholdReached(this, new IdleTimerEventArgs(countdownSecs));
								triggered = true;
							}
						}
					}
				}

				// Execute schedule trigger
				if (!triggered && !schedulerBusy)
				{
					DateTime trigger;
					if (IsScheduleDue(out trigger))
					{
						// A scheduled event is about to/has triggered
						triggered = true;
						countdownSecs = 0;

						// Calculate if there is a countdown
						if (countdownStartSecs != 0)
						{
							// This is the seconds since the scheduled time. It stays within
							// triggerWindow while IsScheduleDue holds.
							int elapsed = (int)(DateTime.Now - trigger).TotalSeconds;
							int countdown = (int)countdownStartSecs - elapsed;
							countdownSecs = (countdown > 0) ? (uint)countdown : 0;
						}

						// Block further schedule triggers
						if (countdownSecs == 0)
						{
							// While a countdown is running, the event repeats every second. Only
							// at zero are repeats of the same trigger blocked.
							SetBusy();
						}

						// Raise the pending event on the client
						OnThresholdReached(this, new ScheduleEventArgs(countdownSecs, trigger));
					}
				}

				// Wait until next scheduler event
				Thread.Sleep(1000);
			}
		}

		// Schedule executing - set busy flag
		public void SetBusy()
		{
			// The flag is set by the new thread, not here, so it may still read false just after
			// this call.
			countdownSecs = 0;
			if (!schedulerBusy)
			{
				// Trigger background thread to to defer events for a time window
				Thread thread = new Thread(SchedulerProc);
				thread.Start();
			}
		}

		// Schedule executing, block schedule tasks
		void SchedulerProc()
		{
			// Blocks schedule triggers for triggerWindow. This matches the look-back in
			// CheckSchedule, so one due time fires only once.
			schedulerBusy = true;
			int i = 0;
			while (i < triggerWindow.TotalSeconds)
			{
				Thread.Sleep(1000);
				++i;
			}
			schedulerBusy = false;
		}

		// Start timing from now
		public void Trigger()
		{
			// Disarmed while lastReset changes so the timer thread never reads a half-updated
			// state.
			Armed = false;
			lastReset = DateTime.Now;
			StoreLastReset();
			Armed = true;
		}

		// Reset - called after user interaction
		public void Reset()
		{
			// Leaves the timer disarmed until Trigger is called. The thread is created on the
			// first call only.
			Armed = false;
			lastReset = DateTime.Now;
			StoreLastReset();

			if (timer == null)
			{
				timer = new Thread(TimerProc);
				timer.IsBackground = true;
				timer.CurrentUICulture =
					new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);
				timer.Start();
				timer.Name = "IdleTimer";
			}
		}

		#region Properties

		/// <summary>
		/// Requires a licence, the global "Enable" setting, IsEnabled and the armed flag.
		/// </summary>
		public bool Armed
		{
			get
			{
				if (!licensed) return false;

				// Check global flag: Startup/Idle shutdown checkbox
				bool global = AutomationSettings.LoadSystemSetting(null, "Enable") == "true";

				return global && IsEnabled && armed;
			}
			set
			{
				armed = value;
			}
		}

		public static float MaxMins
		{
			get { return 1000000; }
		}

		public static string SettingsGroup
		{
			get { return settingsGroup; }
		}

		protected virtual void LoadLastReset() { }
		public System.DateTime LastReset
		{
			get { return lastReset; }
		}
		public virtual void StoreLastReset() { }

		public static DateTime ParseTime(string s)
		{
			// Accepts any invariant-culture pattern. Text matching none of them throws
			// FormatException.
			DateTime time = DateTime.ParseExact(s,
				System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.GetAllDateTimePatterns(),
				System.Globalization.CultureInfo.InvariantCulture,
				System.Globalization.DateTimeStyles.AdjustToUniversal);
			return time;
		}

		// Parse instrument schedule
		protected bool CheckSchedule(string sEnable, string sSchedule, string sDetail,
			out DateTime trigger)
		{
			trigger = DateTime.MaxValue;
			if (sEnable == "true")
			{
				// Add a trigger window to avoid race conditions
				DateTime now = DateTime.Now;
				// A time is due if it lies in the last triggerWindow (15 s), since checks are
				// about a second apart.
				DateTime start = now - triggerWindow;

				// Recurring event over week
				if (sSchedule == "Recurring")
				{
					// Allow for events straddling midnight (ie. weekend)
					DateTime time = ParseTime(sDetail.Substring(9));
					// When the window spans midnight, a 23-hour time is dated to the earlier day.
					if (now.DayOfWeek != start.DayOfWeek && time.TimeOfDay.TotalHours == 23)
						time = start.Date + time.TimeOfDay;
					else
						time = now.Date + time.TimeOfDay;

					// Check time window
					if (time >= start && time <= now)
					{
						// Check if enbaled for this day
						int dayofweek = (int)time.DayOfWeek;
						trigger = time;
						// The first seven characters of sDetail are day flags indexed by
						// DayOfWeek, Sunday = 0. The time starts at index 9.
						return (sDetail[dayofweek] == '1');
					}
					return false;
				}

				// Single event
				if (sSchedule == "Once")
				{
					DateTime time = ParseTime(sDetail);
					// trigger is set even when the time is outside the window.
					trigger = time;
					return (time >= start && time <= now);
				}
			}

			return false;
		}

		#endregion

		#region Implementation of IDisposable

		public void Dispose()
		{
			StoreLastReset();
		}

		#endregion
	}
}
