/*
 * Polls status data on a timer and shows it on the parent control's UI thread. A
 * System.Threading.Timer calls GetStatusThread, which asks RealTimeThreadEvent subscribers for a
 * status object and passes it through the parent's Invoke to DisplayStatusData, which raises
 * DisplayStatusDataEvent. When creating or changing the threading timer throws, a Windows Forms
 * timer is used instead and runs the same poll on its Tick. EnableUpdates starts and stops
 * polling, EnableStatusUpdate gates only the display step, and destroying the parent's handle
 * stops display and disposes both timers.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace ElveZa
{
    public class RealtimeThread
    {
        #region Threading

        #region members

        /// <summary>
        /// Subscribers fill statusObject on the polling thread; with several subscribers, the out
        /// value left after the call is the one set by the last subscriber invoked.
        /// </summary>
        public delegate void RealTimeThreadHandler(out object statusObject);
        private RealTimeThreadHandler realTimeThreadHandlerEvent;
        public event RealTimeThreadHandler RealTimeThreadEvent
        {
            add
            {
                // The lock guards add and remove only; GetStatusThread reads the backing field
                // without taking it.
                lock (this)
                {
                    this.realTimeThreadHandlerEvent += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this.realTimeThreadHandlerEvent -= value;
                }
            }
        }

        /// <summary>
        /// Private delegate type handed to Control.Invoke so that DisplayStatusData runs on the
        /// parent's UI thread.
        /// </summary>
        private delegate void DisplayStatusDataDelegate(object statusObject);
        public delegate void DisplayStatusDataHandler(object statusObject);
        private DisplayStatusDataHandler displayStatusDataHandlerEvent;
        public event DisplayStatusDataHandler DisplayStatusDataEvent
        {
            add
            {
                lock (this)
                {
                    this.displayStatusDataHandlerEvent += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this.displayStatusDataHandlerEvent -= value;
                }
            }
        }

        /// <summary>
        /// initialized stays false until EnableUpdates is first set, so only the first enable polls
        /// at once and later enables wait one interval.
        /// </summary>
        private bool enabled = false;
        private bool initialized = false;
        private System.Threading.Timer statusTimer = null;
        private System.Windows.Forms.Timer statusTimerFallback = null;
        private int pollingIntervalMs = 1000;
        /// <summary>
        /// Both flags are ints so Interlocked can use them from timer threads:
        /// bExecutingStatusThread is 1 while a poll runs, and bEnableStatusUpdate is 1 while
        /// results may be displayed.
        /// </summary>
        private int bExecutingStatusThread = 0;
        private int bEnableStatusUpdate = 1;
        private DisplayStatusDataDelegate displayStatusDataDelegate;
        private Control parent;
        private bool disableUpdatesWhileDebug = true;

        #endregion members

        #region manipulators
        /// <summary>
        /// The timer is created with infinite due time and period, so no callback runs until
        /// EnableUpdates or OneShotUpdate changes it.
        /// </summary>
        public RealtimeThread(Control parentControl)
        {
            try
            {
                // Realtime monitoring, the timer stays stopped until updates are enabled
                statusTimer = new System.Threading.Timer(new TimerCallback(GetStatusThread), this, Timeout.Infinite, Timeout.Infinite);
                displayStatusDataDelegate = new DisplayStatusDataDelegate(this.DisplayStatusData);
                parent = parentControl;
                parent.HandleDestroyed += new EventHandler(parent_HandleDestroyed);
            }
            catch (Exception ex)
            {
                // The fallback timer is created disabled here; its Tick runs on the UI thread that
                // pumps messages.
                TraceLog.WriteException(ex, "Using fallback timer in RealtimeThread ctor");
                displayStatusDataDelegate = new DisplayStatusDataDelegate(this.DisplayStatusData);
                parent = parentControl;
                CreateFallbackTimer();
            }
        }

        /// <summary>
        /// Display is switched off before the timers are disposed and nulled; any exception during
        /// teardown is ignored.
        /// </summary>
        private void parent_HandleDestroyed(object sender, EventArgs e)
        {
            try
            {
                EnableStatusUpdate(false);
                if (null != statusTimer)
                {
                    statusTimer.Dispose();
                    statusTimer = null;
                }
                if (null != statusTimerFallback)
                {
                    statusTimerFallback.Dispose();
                    statusTimerFallback = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gets and displays the status a single time
        /// </summary>
        public void OneShotUpdate()
        {
            try
            {
                // Change(0, Infinite) runs one callback now and cancels any periodic schedule, so
                // enabled is cleared to match.
                DisableUpdatesWhileDebug = false;
                enabled = false;
                if (null == statusTimerFallback)
                {
                    statusTimer.Change(0, Timeout.Infinite);
                }
                else
                {
                    // On the fallback path the poll runs synchronously on the calling thread.
                    CreateFallbackTimer();
                    statusTimerFallback_Tick(null, null);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Enables realtime updates of the status
        /// </summary>
        public bool EnableUpdates
        {
            get
            {
                return enabled;
            }
            set
            {
                try
                {
                    enabled = value;
                    if (null == statusTimerFallback)
                    {
                        if (null != statusTimer)
                        {
                            // Example: with pollingIntervalMs 1000, the first enable calls
                            // Change(0, 1000), polling immediately and then every second; a later
                            // enable calls Change(1000, 1000).
                            if (enabled)
                                statusTimer.Change(initialized ? pollingIntervalMs : 0, pollingIntervalMs);
                            else
                                statusTimer.Change(Timeout.Infinite, Timeout.Infinite);
                        }
                    }
                    else
                    {
                        if (enabled)
                            CreateFallbackTimer();
                        statusTimerFallback.Enabled = enabled;
                    }
                    // Set even when disabling, so a first call with false makes the next enable
                    // wait a full interval.
                    initialized = true;
                }
                catch (Exception ex)
                {
                    // A failed Change, such as on a disposed timer, switches polling to the
                    // Windows Forms timer.
                    TraceLog.WriteException(ex, "Using fallback timer in EnableUpdates");
                    CreateFallbackTimer();
                    statusTimerFallback.Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// Controls the polling interval of the real time update of status
        /// The polling interval should be set before EnableUpdates is set to true
        /// </summary>
        public int PollingIntervalMs
        {
            get
            {
                return pollingIntervalMs;
            }
            set
            {
                // A new value reaches the threading timer only on the next EnableUpdates set; the
                // fallback timer keeps the interval it was created with.
                pollingIntervalMs = value;
            }
        }

        /// <summary>
        /// Gets the status data through the RealTimeThreadEvent and displays it
        /// on the UI thread through the DisplayStatusDataEvent
        /// </summary>
        /// <param name="context">Timer state, not used</param>
        private void GetStatusThread(object context)
        {
            // Only allow one real time thread active a time
            if (Interlocked.CompareExchange(ref bExecutingStatusThread, 1, 0) == 1)
                return;

            // Any failure in the status handler or the display is logged here so that the timer
            // keeps polling.
            try
            {
            // Get status data
            object statusObject = null;
            // The poll is skipped when the parent has no handle, is disposed, or nobody supplies
            // status.
            if (null != parent && parent.IsHandleCreated && !parent.IsDisposed && null != this.realTimeThreadHandlerEvent)
            {
                // On the threading-timer path the status handler runs on a pool thread, not the UI
                // thread.
                this.realTimeThreadHandlerEvent(out statusObject);
                try
                {
                    // Only display the data if status update is enabled
                    if (1 == Interlocked.CompareExchange(ref bEnableStatusUpdate, 0, 0))
                    {
                        Stopwatch watch = new Stopwatch();
                        watch.Start();
                        // Invoke blocks until the UI thread finishes DisplayStatusData; a wait
                        // over 100 ms is logged as a warning with the parent and method names.
                        parent.Invoke(this.displayStatusDataDelegate, new object[] { statusObject });
                        watch.Stop();
                        if (watch.ElapsedMilliseconds > 100)
                            TraceLog.Write(TraceLevel.Warning, string.Format("{0}::{1} UIThread took {2} ms", parent.Name, this.displayStatusDataDelegate.Method.Name, watch.ElapsedMilliseconds), "");
                    }
                }
                catch (ObjectDisposedException)
                {
                    // The parent can be disposed while the data is displayed
                }
            }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Status poll failed in RealtimeThread");
            }
            finally
            {
                // The flag is released even when the status handler or Invoke throws, so later
                // polls still run.
                Interlocked.Exchange(ref bExecutingStatusThread, 0);
            }
        }

        /// <summary>
        /// Runs on the parent's UI thread, so DisplayStatusDataEvent handlers may touch controls.
        /// </summary>
        private void DisplayStatusData(object statusObject)
        {
            if (null != this.displayStatusDataHandlerEvent)
                this.displayStatusDataHandlerEvent(statusObject);
        }

        /// <summary>
        /// Disable real time updates while in debug mode
        /// </summary>
        public bool DisableUpdatesWhileDebug
        {
            get { return disableUpdatesWhileDebug; }
            set { disableUpdatesWhileDebug = value; }
        }

        /// <summary>
        /// Creates the timer only once; repeated calls leave the existing timer and its interval
        /// unchanged.
        /// </summary>
        private void CreateFallbackTimer()
        {
            if (null == statusTimerFallback)
            {
                statusTimerFallback = new System.Windows.Forms.Timer();
                statusTimerFallback.Interval = pollingIntervalMs;
                statusTimerFallback.Tick += new EventHandler(statusTimerFallback_Tick);
            }
        }

        /// <summary>
        /// Tick arrives on the UI thread, where the parent's Invoke runs the display delegate
        /// directly.
        /// </summary>
        private void statusTimerFallback_Tick(object sender, EventArgs e)
        {
            GetStatusThread(null);
        }

        /// <summary>
        /// Turning this off still lets polls call the status handler; only the Invoke to the UI is
        /// skipped.
        /// </summary>
        public void EnableStatusUpdate(bool sw)
        {
            Interlocked.Exchange(ref bEnableStatusUpdate, sw ? 1 : 0);
        }

        #endregion manipulators

        #endregion Threading
    }
}
