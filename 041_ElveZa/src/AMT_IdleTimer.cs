using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;

namespace ElveZa
{
    // Common IdleTimer Class
    /// <summary>
    /// System Idle Timer Class for triggering events after a certain period of idle time.
    /// Designed for Startup, Shutdown, Sleep and System Lock.
    /// </summary>
    public class IdleTimer : IDisposable
	{
		protected static string settingsGroup = "StartupShutdown";
		protected bool armed = false;
		protected DateTime lastReset = System.DateTime.MinValue;
		protected string systemName = null;

		protected Thread timer = null;				// Thread polling timer.
		protected bool licensed = false;

		protected uint countdownStartSecs = 0;		// StartupStartSeconds || ShutdownStartSeconds
		protected uint countdownSecs = 0;

		protected bool schedulerBusy = false;		// became true while Scheduler is running

		// Schedule matching window of 15s.
		// A scheduled time is matched by the Timer Thread polling when it lies within this window.
		// The schedule matching is skipped while the Idle Timer countdown has fired.
		protected TimeSpan triggerWindow = new TimeSpan(0,0,15);

		/// <summary>
		/// IdleTimer Class Constructor
		/// </summary>
		/// <param name="sysName">Name of UCM</param>
		public IdleTimer(string sysName)
		{
			systemName = sysName;
			LoadLastReset();
			licensed = AutomationSettings.IsAutomationLicensed();
		}

		public delegate void ThresholdReachedEventHandler(object sender, EventArgs e);
		public event ThresholdReachedEventHandler ThresholdReached;

		// Invokes registered event handlers.
		protected virtual void OnThresholdReached(object sender, EventArgs e)
		{
			if(ThresholdReached != null)
			{
				ThresholdReached(this, e);
			}
		}

		/// <summary>
		/// Fetches idle time in minutes.
		/// </summary>
		public float ElapsedMins
		{
			get
			{
				double result = 0;
				if ( Armed )
				{
					TimeSpan elapsed = DateTime.Now - LastReset;
					result = elapsed.TotalMinutes;
				}

				float resultF = 0;
				// Values outside 0 to MaxMins, such as the span from DateTime.MinValue, read as 0.
				if ( result > 0 && result < MaxMins ) resultF = (float)result;
				return resultF;
			}
		}

		/// <summary>
		/// Countdown to start installment.
		/// </summary>
		public uint CountdownStartSecs
		{
			get { return countdownStartSecs; }
			set { countdownStartSecs = value; }
		}

		/// <summary>
		/// Remaining countdown in seconds.
		/// </summary>
		public uint CountdownSecs
		{
			get { return countdownSecs; }
		}

		/// <summary>
		/// Is enabled to operate by user or modules at runtime.
		/// </summary>
		public virtual bool IsEnabled
		{
			get { return false;}
		}

		/// <summary>
		/// Is enabled to operate through the Scheduler.
		/// </summary>
		public virtual bool IsScheduled
		{
			get { return false;}
		}

		/// <summary>
		/// Is the next schedule due.
		/// Virtual to allow derived classes to handle schedule info.
		/// </summary>
		public virtual bool IsScheduleDue(out DateTime trigger)
		{
			trigger = System.DateTime.MaxValue;
			return false;
		}
	    
		/// <summary>
		/// Returns maximum idle threshold.
		/// </summary>
		public virtual double ThresholdMins
		{
			get
			{ 
				TimeSpan time = TimeSpan.MaxValue;
				return time.TotalMinutes;  
			}
		}

		// Timer Process that is executed in a thread.
		private void TimerProc()
		{
			DateTime trigger;

			while ( true )
			{
				bool des = false;
				if ( Armed )
				{
					// Holds the settings lock while the threshold and countdown are read.
					using ( AcquitySettingsLock aquLock = new AcquitySettingsLock() )
					{
						if ( ElapsedMins > ThresholdMins )
						{
							// Start countdown.
							if ( countdownStartSecs != 0 )
							{
								double onTime = ElapsedMins - ThresholdMins;
								// Example: a threshold of 30 min, 31 min elapsed, and 120 s start
								// give 120 - 60 = 60 s left.
								int countdown = (int)countdownStartSecs - (int)(uint)(onTime * 60);

								countdownSecs = (uint)((countdown > 0) ? countdown : 0);
								OnThresholdReached( this, new IdleTimerEventArgs( countdownSecs ) );

								des = true;
							}
						}
					}
				}

				// An idle countdown in this pass suppresses the schedule check; schedulerBusy
				// stops the same trigger from firing again within the window.
				if ( !des && !schedulerBusy && this.IsScheduleDue( out trigger ) )
				{
					des = true;
					countdownSecs = 0;			// reset startup countdown

					if ( countdownStartSecs != 0 )
					{
						// Counts from the matched schedule time, so the countdown shrinks on each
						// 1 s poll.
						int elapsed = (int)(DateTime.Now - trigger).TotalSeconds;
						int countdown = (int)countdownStartSecs - elapsed;
						countdownSecs = (uint)((countdown > 0) ? countdown : 0);
					}

					// Reaching zero starts the busy period before listeners are told.
					if ( countdownSecs == 0 ) SetBusy();
					OnThresholdReached( this, new ScheduleEventArgs( countdownSecs, trigger ) );
				}

				// 1s timing
				Thread.Sleep( 1000 );
			}
		}

		/// <summary>
		/// SetBusy marks a flag within the IdleTimer to inform others of the Scheduler-in-progress scenario.
		/// Operated when a schedule is due and countdownSecs is 0.
		/// </summary>
		public void SetBusy()
		{
			countdownSecs = 0;
			if ( !schedulerBusy )
			{
				Thread task = new Thread( new ThreadStart( SchedulerProc ) );
				// schedulerBusy is set only once the new thread runs, so two calls close together
				// can each start a thread.
				task.Start();
			}
		}

		// SchedulerProc keeps schedulerBusy set for the period defined by triggerWindow.
		private void SchedulerProc()
		{
			schedulerBusy = true;
			int elapsed = 0;

			// Stays busy for a period of time = triggerWindow.
			while ( elapsed < triggerWindow.TotalSeconds )
			{
				Thread.Sleep( 1000 );
				elapsed++;
			}

			schedulerBusy = false;
		}

		/// <summary>
		/// Triggers timer with cached setting value.
		/// </summary>
		public void Trigger()
		{
			// Disarmed while the new reset time is stored so a poll does not act on the old time.
			Armed = false;
			lastReset = System.DateTime.Now;
			StoreLastReset();
			Armed = true;
		}

		/// <summary>
		/// Resets timer with cached setting value.
		/// </summary>
		public void Reset()
		{
			Armed = false;
			lastReset = System.DateTime.Now;
			StoreLastReset();

			if ( timer == null )
			{
				// Only the first Reset starts the polling thread; it loops forever and is never
				// stopped.
				timer = new Thread( new ThreadStart( TimerProc ) );
				timer.CurrentUICulture = new CultureInfo( AcquityResources.NeutralCulture, true );
				timer.IsBackground = true;
				timer.Start();
				// Named after Start has already run.
				timer.Name = "IdleTimer";
			}
		}

		public bool Armed
		{
			get 
			{
				// Unlicensed systems are never armed, whatever the stored flags say.
				if ( !licensed ) return false;

				// A null group reads the global Enable setting, which must also be "true".
				string sEnabled = AutomationSettings.LoadSystemSetting( null, "Enable" );
				bool enabled = ( sEnabled == "true" ) ? true : false;

				return ( enabled && IsEnabled && armed );
			}
			set { armed = value; }
		}

		// Max number of minutes, imposed for crude validation.
		public static float MaxMins { get { return 1000000; } }

		// Default settings group.
		public static string SettingsGroup { get { return settingsGroup; } }

		protected virtual void LoadLastReset() { }

		// Last Idle Timer reset
		public DateTime LastReset
		{
			get { return lastReset; }
		}

		public virtual void StoreLastReset() { }
    
		/// <summary>
		/// Parses a variety of date/time formats to produced a universal DateTime.
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static DateTime ParseTime(string s)
		{
			// Stored times are in the invariant culture and are adjusted to UTC when they carry a
			// zone.
			return DateTime.ParseExact( s, CultureInfo.InvariantCulture.DateTimeFormat.GetAllDateTimePatterns(),
											CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal );
		}

		/// <summary>
		/// Found here as it applies to both startup and shutdown.
		/// Causes you to miss a schedule only if you don't power up the system on the day.
		/// Otherwise the schedule normally occurs, even if power was lost and regained.
		/// </summary>
		/// <param name="sEnable">Scheduled On Boolean</param>
		/// <param name="sSchedule">Schedule Mode</param>
		/// <param name="sDetail">Schedule Details</param>
		/// <param name="trigger">Matching time of schedule to be passed back by reference.</param>
		/// <returns></returns>
		protected bool CheckSchedule(string sEnable, string sSchedule, string sDetail, out DateTime trigger)
		{
			// Trigger defined as, a matching time value is found for a scheduled time of day.
			// Some tricky logic to get around times of day recurring for 24 hours (i.e. 12:00AM to 11:59:59.9999999PM).
			trigger = System.DateTime.MaxValue;
			if ( sEnable == "true" )
			{
				DateTime whenNow = DateTime.Now;
				DateTime whenPast = whenNow - triggerWindow;

				if ( sSchedule == "Recurring" )
				{
					// Recurring detail holds day flags indexed by DayOfWeek (Sunday = 0), with the
					// time of day from index 9 onward.
					DateTime winDt = IdleTimer.ParseTime( sDetail.Substring(9) );
					// Near midnight, a 23:xx time that lies in the window belongs to yesterday, so
					// it is anchored to whenPast's date.
					if ( whenNow.DayOfWeek != whenPast.DayOfWeek && winDt.TimeOfDay.TotalHours == 23 ) winDt = whenPast.Date + winDt.TimeOfDay;
					else winDt = whenNow.Date + winDt.TimeOfDay;

					// Example: at 08:00:10 with a 15 s window, an 08:00:00 schedule matches, from
					// 07:59:55 to 08:00:10.
					if ( winDt >= whenPast && winDt <= whenNow ) 
					{
						int dayIndex = (int)winDt.DayOfWeek;
						trigger = winDt;
						return ( sDetail[dayIndex] == '1' );
					}
					else return false;
				}
				else if ( sSchedule == "Once" )
				{
					// Date of Once scheduled shutdown.
					DateTime winDt = IdleTimer.ParseTime( sDetail );
					// trigger is set even when the window does not match.
					trigger = winDt;
					return ( winDt >= whenPast && winDt <= whenNow );
				}
			}

			return false;
		}

		public void Dispose()
		{
			StoreLastReset();
		}
    }
    // End of IdleTimer

    // Startup Timer Class
    /// <summary>
    /// Startup Idle Timer Subclass to pop-up Startup Dialog for operator to prepare system.
    /// </summary>
    public class StartupTimer : IdleTimer
    {
        /// <summary>
        /// StartupTimer Class Constructor
        /// </summary>
        /// <param name="sysName">Name of System UCM</param>
		public StartupTimer(string sysName) : base(sysName)
		{
			// Armed at once, so startup can fire on the first poll without a Reset.
			armed = true;
		}

		protected override void LoadLastReset()
		{
			base.LoadLastReset();

			string lastReset = AutomationSettings.LoadSystemSetting( IdleTimer.settingsGroup, "LastStartup" );
			// With no stored value, MinValue is saved so the setting exists from then on.
			if ( !String.IsNullOrEmpty( lastReset ) )
				this.lastReset = IdleTimer.ParseTime( lastReset );
			else 
			{
				this.lastReset = System.DateTime.MinValue;
				StoreLastReset();
			}
		}

		/// <summary>
		/// Overides virtual method in base class to write persistent settings using the invariant culture.
		/// </summary>
		public override void StoreLastReset()
		{
			string lastReset = this.lastReset.ToString( CultureInfo.InvariantCulture );
			AutomationSettings.StoreSystemSetting( IdleTimer.settingsGroup, "LastStartup", lastReset );
		}

		/// <summary>
		/// Returns idle time threshold in minutes as a double.
		/// </summary>
		public override double ThresholdMins
		{
			get { return Time.TotalMinutes; }
		}

		/// <summary>
		/// Idle time threshold set by operator in System Options.
		/// </summary>
		public static TimeSpan Time
		{
			get
			{
				string startupTime = AutomationSettings.LoadSystemSetting( SettingsGroup, "StartupTime" );
				// A missing or non-numeric setting throws here.
				int x = Convert.ToInt32( startupTime );
				return TimeSpan.FromMinutes( x );
			}
			set
			{
				// Round down according to reg setting
				int mins = (int)value.TotalMinutes;
				string minutes = mins.ToString();
				AutomationSettings.StoreSystemSetting( IdleTimer.SettingsGroup, "StartupTime", minutes );
			}
		}

		/// <summary>
		/// StartupOnIdle check box setting set in System Options.
		/// </summary>
		public override bool IsEnabled
		{
			get { return Enabled; }
		}

		/// <summary>
		/// StartupOnIdle check box setting set in System Options.
		/// </summary>
		public static bool Enabled
		{
			get	
			{ 
				string startupOnIdle = AutomationSettings.LoadSystemSetting( SettingsGroup, "StartupOnIdle" );
				string startupTime = AutomationSettings.LoadSystemSetting( SettingsGroup, "StartupTime" );
				int startupMins = Convert.ToInt32( startupTime );
				// A zero or negative time disables idle startup even when the box is checked.
				return ( startupOnIdle == "true" && startupMins > 0 ); 
			}
			set { AutomationSettings.StoreSystemSetting( IdleTimer.SettingsGroup, "StartupOnIdle", ( value ? "true" : "false" ) ); }
		}

		/// <summary>
		/// Checks 'StartupOnSchedule' setting.
		/// </summary>
		public override bool IsScheduled
		{
			get { return Scheduled; }
		}

		/// <summary>
		/// Checks if the scheduled time for startup has arrived.
		/// A 15s window detects the arriving trigger.
		/// </summary>
		/// <param name="trigger">Matching time of schedule to be passed back by reference.</param>
		public override bool IsScheduleDue(out DateTime trigger)
		{
			string sEnabled = AutomationSettings.LoadSystemSetting( IdleTimer.SettingsGroup, "StartupOnSchedule" );
			string sSchedule = AutomationSettings.LoadSystemSetting( IdleTimer.SettingsGroup, "StartupSchedule" );
			string sDetail = AutomationSettings.LoadSystemSetting( IdleTimer.SettingsGroup, "StartupScheduleDetail" );

			return CheckSchedule( sEnabled, sSchedule, sDetail, out trigger );
		}

		/// <summary>
		/// StartupOnSchedule check box setting set in System Options.
		/// </summary>
		public static bool Scheduled
		{
			get	
			{ 
				string startupOnSch = AutomationSettings.LoadSystemSetting( SettingsGroup, "StartupOnSchedule" );
				string startupSch = AutomationSettings.LoadSystemSetting( SettingsGroup, "StartupSchedule" );
				string startupDetail = AutomationSettings.LoadSystemSetting( SettingsGroup, "StartupScheduleDetail" );

				if ( startupOnSch == "true" )
				{
					if ( startupSch == "Recurring" )
						return true;
					else if ( startupSch == "Once" )
					{
						DateTime dt = IdleTimer.ParseTime( startupDetail );
						// A Once schedule already in the past no longer counts as scheduled.
						return ( dt > DateTime.Now ); 
					}
				}
				return false;
			}
			set { AutomationSettings.StoreSystemSetting( IdleTimer.SettingsGroup, "StartupOnSchedule", ( value ? "true" : "false" ) ); }
		}

		/// <summary>
		/// StartupEquil check box setting set in System Options.
		/// </summary>
		public static bool Equil
		{
			get	
			{ 
				string startupEquil = AutomationSettings.LoadSystemSetting( SettingsGroup, "StartupEquil" );
				return ( startupEquil == "true" ); 
			}
			set { AutomationSettings.StoreSystemSetting( IdleTimer.SettingsGroup, "StartupEquil", ( value ? "true" : "false" ) ); }
		}

		/// <summary>
		/// StartupWash check box setting set in System Options.
		/// </summary>
		public static bool Wash
		{
			get	
			{ 
				string startupSys = AutomationSettings.LoadSystemSetting( SettingsGroup, "StartupWash" );
				return ( startupSys == "true" ); 
			}
			set { AutomationSettings.StoreSystemSetting( IdleTimer.SettingsGroup, "StartupWash", ( value ? "true" : "false" ) ); }
		}

		
		/// <summary>
		/// StartupInstruments check box setting set in System Options.
		/// </summary>
		public static bool Instruments
		{
			get	
			{ 
				string startupSys = AutomationSettings.LoadSystemSetting( SettingsGroup, "StartupInstruments" );
				// Unlike the other flags, any value other than "false", including a missing one,
				// means enabled.
				return ( startupSys != "false" ); 
			}
			set { AutomationSettings.StoreSystemSetting( IdleTimer.SettingsGroup, "StartupInstruments", ( value ? "true" : "false" ) ); }
		}
    }
	// End StartupTimer

    // ShutdownTimer Class
    /// <summary>
    /// Shutdown Idle Timer Subclass to pop-up Shutdown Dialog for operator to end system usage.
    /// </summary>
    public class ShutdownTimer : IdleTimer
    {
		private DateTime lastShutdownReset = System.DateTime.MinValue;

        /// <summary>
        /// ShutdownTimer Class Constructor
        /// </summary>
        /// <param name="sysName">Name of System UCM</param>
        public ShutdownTimer(string sysName) : base(sysName)
		{
			// 15 - 5 = 10 s of countdown before shutdown.
			CountdownStartSecs = (uint)triggerWindow.TotalSeconds - 5;
		}

		protected override void LoadLastReset()
		{
			base.LoadLastReset();

			string lastReset = AutomationSettings.LoadSystemSetting( IdleTimer.settingsGroup, "LastShutdown" );
			if ( !String.IsNullOrEmpty( lastReset ) )
				this.lastReset = IdleTimer.ParseTime( lastReset );
			else 
			{
				this.lastReset = System.DateTime.MinValue;
				StoreLastReset();
			}
		}

		public override void StoreLastReset()
		{
			string lastReset = this.lastReset.ToString( CultureInfo.InvariantCulture );
			AutomationSettings.StoreSystemSetting( IdleTimer.settingsGroup, "LastShutdown", lastReset );
		}

		public override double ThresholdMins
		{
			get { return Time.TotalMinutes; }
		}

		/// <summary>
		/// Idle time threshold set by operator in System Options.
		/// </summary>
		public static TimeSpan Time
		{
			get
			{
				string shutdownTime = AutomationSettings.LoadSystemSetting( SettingsGroup, "ShutdownTime" );
				int x = Convert.ToInt32( shutdownTime );
				return TimeSpan.FromMinutes( x );
			}
			set
			{
				// Round down according to reg setting
				int mins = (int)value.TotalMinutes;
				string minutes = mins.ToString();
				AutomationSettings.StoreSystemSetting( IdleTimer.SettingsGroup, "ShutdownTime", minutes );
			}
		}

		/// <summary>
		/// ShutdownOnIdle check box setting set in System Options.
		/// </summary>
		public override bool IsEnabled
		{
			get { return Enabled; }
		}

		/// <summary>
		/// ShutdownOnIdle check box setting set in System Options.
		/// </summary>
		public static bool Enabled
		{
			get	
			{ 
				string shutdownOnIdle = AutomationSettings.LoadSystemSetting( SettingsGroup, "ShutdownOnIdle" );
				string shutdownTime = AutomationSettings.LoadSystemSetting( SettingsGroup, "ShutdownTime" );
				int shutdownMins = Convert.ToInt32( shutdownTime );
				return ( shutdownOnIdle == "true" && shutdownMins > 0 ); 
			}
			set { AutomationSettings.StoreSystemSetting( IdleTimer.SettingsGroup, "ShutdownOnIdle", ( value ? "true" : "false" ) ); }
		}

		/// <summary>
		/// Checks 'ShutdownOnSchedule' setting.
		/// </summary>
		public override bool IsScheduled
		{
			get { return Scheduled; }
		}

		/// <summary>
		/// Checks if the scheduled time for shutdown has arrived.
		/// A 15s window detects the arriving trigger.
		/// </summary>
		/// <param name="trigger">Matching time of schedule to be passed back by reference.</param>
		public override bool IsScheduleDue(out DateTime trigger)
		{
			string sEnabled = AutomationSettings.LoadSystemSetting( IdleTimer.SettingsGroup, "ShutdownOnSchedule" );
			string sSchedule = AutomationSettings.LoadSystemSetting( IdleTimer.SettingsGroup, "ShutdownSchedule" );
			string sDetail = AutomationSettings.LoadSystemSetting( IdleTimer.SettingsGroup, "ShutdownScheduleDetail" );

			return CheckSchedule( sEnabled, sSchedule, sDetail, out trigger );
		}

		/// <summary>
		/// ShutdownOnSchedule check box setting set in System Options.
		/// </summary>
		public static bool Scheduled
		{
			get	
			{ 
				string shutdownOnSch = AutomationSettings.LoadSystemSetting( SettingsGroup, "ShutdownOnSchedule" );
				string shutdownSch = AutomationSettings.LoadSystemSetting( SettingsGroup, "ShutdownSchedule" );
				string shutdownDetail = AutomationSettings.LoadSystemSetting( SettingsGroup, "ShutdownScheduleDetail" );

				if ( shutdownOnSch == "true" )
				{
					if ( shutdownSch == "Recurring" )
					{
						for ( int dayIndex = 0; dayIndex < 7; dayIndex++ )
						{
							// Checks only the first seven day flags; a shorter detail throws
							// IndexOutOfRangeException.
							if ( shutdownDetail[dayIndex] == '1' ) return true;
						}
					}
					else if ( shutdownSch == "Once" )
					{
						DateTime dt = IdleTimer.ParseTime( shutdownDetail );
						return ( dt > DateTime.Now ); 
					}
				}
				return false;
			}
			set { AutomationSettings.StoreSystemSetting( IdleTimer.SettingsGroup, "ShutdownOnSchedule", ( value ? "true" : "false" ) ); }
		}

		/// <summary>
		/// ShutdownStoreColumn check box setting set in System Options.
		/// </summary>
		public static bool StoreColumn
		{
			get	
			{ 
				string shutdownStore = AutomationSettings.LoadSystemSetting( SettingsGroup, "ShutdownStoreColumn" );
				return ( shutdownStore == "true" ); 
			}
			set { AutomationSettings.StoreSystemSetting( IdleTimer.SettingsGroup, "ShutdownStoreColumn", ( value ? "true" : "false" ) ); }
		}

		/// <summary>
		/// ShutdownStoreAll check box setting set in System Options.
		/// </summary>
		public static bool StoreAll
		{
			get	
			{ 
				string shutdownStore = AutomationSettings.LoadSystemSetting( SettingsGroup, "ShutdownStoreAll" );
				return ( shutdownStore == "true" ); 
			}
			set { AutomationSettings.StoreSystemSetting( IdleTimer.SettingsGroup, "ShutdownStoreAll", ( value ? "true" : "false" ) ); }
		}

		/// <summary>
		/// ShutdownInstruments check box setting set in System Options.
		/// </summary>
		public static bool Instruments
		{
			get	
			{ 
				string shutdownSys = AutomationSettings.LoadSystemSetting( SettingsGroup, "ShutdownInstruments" );
				return ( shutdownSys == "true" ); 
			}
			set { AutomationSettings.StoreSystemSetting( IdleTimer.SettingsGroup, "ShutdownInstruments", ( value ? "true" : "false" ) ); }
		}
	} // ShutdownTimer

	public class IdleTimerEventArgs : EventArgs
	{
		public uint countdownSecs = 0;
		public IdleTimerEventArgs(uint countdown)
		{
			this.countdownSecs = countdown;
		}
	}

	public class ScheduleEventArgs : IdleTimerEventArgs
	{
		public DateTime trigger;
		public ScheduleEventArgs(uint countdown, DateTime dt) : base(countdown)
		{
			this.trigger = dt;
		}
	}
}
