/*
 * Polls for status data on a timer and hands each result to the UI thread. The owner subscribes
 * RealTimeThreadEvent to produce a status object and DisplayStatusDataEvent to show it, then turns
 * polling on with EnableUpdates or runs a single poll with OneShotUpdate. Each tick runs
 * GetStatusThread, which gets the object on the timer's thread and marshals the display call
 * through the parent control's Invoke. A thread-pool timer is used normally, and a Windows Forms
 * timer replaces it when the constructor or the EnableUpdates setter throws. Destroying the
 * parent's handle disposes both timers.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

namespace ElveZa
{
    public class RealtimeThread
    {
        // Delegate that is executed by the Control.Invoke method.
        private delegate void DisplayStatusDataDelegate(object statusObject);
        /// <summary>
        /// Created once and reused, so each tick does not allocate a new delegate for Invoke.
        /// </summary>
        private DisplayStatusDataDelegate displayStatusDataDelegate;
        private Control parent;
        public event RealTimeThreadHandler RealTimeThreadEvent;
        public event DisplayStatusDataHandler DisplayStatusDataEvent;
        /// <summary>
        /// Called on the polling thread, and its out value becomes the argument passed to
        /// DisplayStatusDataEvent.
        /// </summary>
        public delegate void RealTimeThreadHandler(out object statusObject);
        public delegate void DisplayStatusDataHandler(object statusObject);

        private bool enabled = false;
        /// <summary>
        /// Becomes true after the first EnableUpdates set, whether it was true or false, so only
        /// the very first enable polls immediately.
        /// </summary>
        private bool initialized = false;
        private System.Threading.Timer statusTimer = null;
        /// <summary>
        /// Non-null means fallback mode, and every later method checks this field to choose which
        /// timer to drive.
        /// </summary>
        private System.Windows.Forms.Timer statusTimerFallback = null;
        private int pollingIntervalMs = 1000;
        /// <summary>
        /// Set to 1 while GetStatusThread is running and changed only through Interlocked, so
        /// overlapping ticks can detect each other.
        /// </summary>
        private int bExecutingStatusThread = 0;
        /// <summary>
        /// Set to 1 when UI delivery is allowed; 0 still runs RealTimeThreadEvent but skips the
        /// Invoke.
        /// </summary>
        private int bEnableStatusUpdate = 1;
        private bool disableUpdatesWhileDebug = true;

        public RealtimeThread(Control parentControl)
        {
            try
            {
                // Due time and period of -1 create the timer stopped; nothing polls until
                // EnableUpdates or OneShotUpdate starts it.
                statusTimer = new System.Threading.Timer(new TimerCallback(this.GetStatusThread), this, -1, -1);
                displayStatusDataDelegate = new DisplayStatusDataDelegate(DisplayStatusData);
                parent = parentControl;
                // Ties cleanup to the control's window so that no tick can outlive it.
                parent.HandleDestroyed += new EventHandler(parent_HandleDestroyed);
            }
            catch (Exception ex)
            {
                // Use fallback timer if current thread doesn't have a message loop
                TraceLog.WriteException(ex, "Using fallback timer in RealtimeThread ctor");
                displayStatusDataDelegate = new DisplayStatusDataDelegate(DisplayStatusData);
                parent = parentControl;
                CreateFallbackTimer();
            }
        }

        private void parent_HandleDestroyed(object sender, EventArgs e)
        {
            try
            {
                EnableStatusUpdate(false);

                if (statusTimer != null)
                {
                    statusTimer.Dispose();
                    statusTimer = null;
                }

                if (statusTimerFallback != null)
                {
                    statusTimerFallback.Dispose();
                    statusTimerFallback = null;
                }
            }
            // We don't care about handling unallocated timers as all were closing down
            catch (Exception) { }
        }

        public void OneShotUpdate()
        {
            try
            {
                DisableUpdatesWhileDebug = false;
                enabled = false;

                if (statusTimerFallback == null)
                {   // Use system timer as usual
                    // Due 0 with period -1 fires once on a pool thread and then stops.
                    statusTimer.Change(0, -1);
                }
                else
                {   // Use fallback timer
                    CreateFallbackTimer();

                    // Raise the fallback's timer tick event
                    statusTimerFallback_Tick(null, null);
                }
            }
            // We don't care about handling unallocated timers as all were closing down
            catch (Exception) { }
        }

        public bool EnableUpdates
        {
            get { return enabled; }
            set
            {
                try
                {
                    enabled = value;

                    if (statusTimerFallback == null)
                    {   // Use system timer as usual
                        if (statusTimer != null)
                        {
                            if (enabled)
                                statusTimer.Change((initialized ? pollingIntervalMs : 0), pollingIntervalMs);
                            else
                                statusTimer.Change(-1, -1);
                        }
                    }
                    else
                    {   // Use fallback timer
                        if (enabled)
                            CreateFallbackTimer();
                        statusTimerFallback.Enabled = enabled;
                    }
                    initialized = true;
                }
                catch (Exception ex)
                {   // Might fail on change if we're in the main thread (no message loop), so use fallback
                    TraceLog.WriteException(ex, "Using fallback timer in EnableUpdates");
                    
                    CreateFallbackTimer();
                    statusTimerFallback.Enabled = enabled;
                }
            }
        }

        public int PollingIntervalMs
        {
            get { return pollingIntervalMs; }
            // A running thread-pool timer keeps its old period until EnableUpdates is set again,
            // and the fallback timer keeps the interval it was created with.
            set { pollingIntervalMs = value; }
        }

        private void GetStatusThread(object context)
        {
            // Need to prevent thread from stepping on itself 

            if (Interlocked.CompareExchange(ref bExecutingStatusThread, 1, 0) == 1)
            {
                // A tick that arrives while the previous one is still busy is dropped, not queued.
                return;
            }

            object statusObject = null;

            if (parent != null && parent.IsHandleCreated && !parent.IsDisposed && RealTimeThreadEvent != null)
            {
                try
                {
                    RealTimeThreadEvent(out statusObject);
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex, "RealTimeThreadEvent failed in GetStatusThread");
                    Interlocked.Exchange(ref bExecutingStatusThread, 0);
                    return;
                }

                // Tell UI thread to handle new real-time data
                try
                {
                    // Comparing 0 with 0 changes nothing; it is only an atomic read of the flag.
                    if (Interlocked.CompareExchange(ref bEnableStatusUpdate, 0, 0) == 1)
                    {
                        Stopwatch statusSW = new Stopwatch();
                        statusSW.Start();

                        // Invoke blocks until the UI handler returns, so the busy flag stays set
                        // and the next ticks are skipped for that time.
                        parent.Invoke(displayStatusDataDelegate, new object[] { statusObject });

                        statusSW.Stop();
                        // A warning is logged only when the UI side takes longer than 100 ms.
                        if (statusSW.ElapsedMilliseconds > 100)
                            TraceLog.Write(TraceLevel.Warning, string.Format("{0}::{1} UIThread took {2} ms", parent.Name, displayStatusDataDelegate.Method.Name, statusSW.ElapsedMilliseconds));
                    }
                }
                // We don't care about handling unallocated timers as all were closing down
                catch (Exception)
                {
                }
            }

            // Released after the Invoke so the next tick can run; an exception thrown by
            // RealTimeThreadEvent releases the flag in its catch block instead.
            Interlocked.Exchange(ref bExecutingStatusThread, 0);
        }

        private void DisplayStatusData(object statusObject)
        {
            if (DisplayStatusDataEvent != null)
                DisplayStatusDataEvent(statusObject);
        }

        public bool DisableUpdatesWhileDebug
        {
            get { return disableUpdatesWhileDebug; }
            set { disableUpdatesWhileDebug = value; }
        }

        private void CreateFallbackTimer()
        {
            // If it wasn't created yet, create it now
            if (statusTimerFallback == null)
            {
                statusTimerFallback = new System.Windows.Forms.Timer();
                // The interval is copied only when the timer is created.
                statusTimerFallback.Interval = pollingIntervalMs;
                statusTimerFallback.Tick += new EventHandler(statusTimerFallback_Tick);
            }
        }

        private void statusTimerFallback_Tick(object sender, EventArgs e)
        {
            GetStatusThread(null);
        }

        public void EnableStatusUpdate(bool sw)
        {
            Interlocked.Exchange(ref bEnableStatusUpdate, sw ? 1 : 0);
        }
    }
}
