/*
 * Serializes automated work on one named mutex that every instance shares. Constructing an
 * AutomationLock waits for the mutex, and Dispose releases it. A static stack records each holder
 * or waiter, tagged with its thread name, so ToString can report the lock state and the callers.
 * The stack only mirrors nesting when locks are disposed in the reverse order they were taken.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ElveZa
{
	/// <summary>
	/// Mutex for synchronizing automated multi-threaded applications.
	/// Use 'using' to ensure the lock is Disposed when it goes out of scope:
	/// using(AutomationLock lock = new AutomationLock())
	/// {
	/// }
	/// </summary>
    public class AutomationLock : IDisposable
    {
        /// <summary>
        /// Created by the first Lock call and reused by every later instance.
        /// </summary>
        static Mutex m = null;
        /// <summary>
        /// Holds 'threadName:caller' entries with the newest on top; pushes and pops lock the stack
        /// because several threads use it.
        /// </summary>
        static Stack<String> callers = new Stack<String>();
        public bool isLocked = false;
        int timeoutMsec = 5000;

        private AutomationLock()
        {
            // Hide the default constructor
        }

        public AutomationLock(String caller)
        {
            Lock(caller, timeoutMsec);
        }

        public AutomationLock(String caller, bool forever)
        {
            // forever maps to 0, which Lock turns into an untimed wait rather than a zero-length
            // poll.
            Lock(caller, forever ? 0 : timeoutMsec);
        }

        void Lock(String caller, int msec)
        {
            if (m == null)
            {
                MutexSecurity.MutexCreator mc = new MutexSecurity.MutexCreator();
                m = mc.CreateMutexNoSecurity("AutomationLock");
            }

            // A thread with no name gives an entry such as ':Run', because Format writes a null
            // argument as empty text.
            caller = String.Format("{0}:{1}",
                   Thread.CurrentThread.Name,
                   caller);
            // Pushed before waiting, so a caller that is still blocked or has timed out also
            // appears in ToString.
            lock (callers)
                callers.Push(caller);

            if (msec == 0)
                isLocked = m.WaitOne();     // forever
            else
                isLocked = m.WaitOne(msec); // timeout        
        }

        public bool IsLocked
        {
            get { return isLocked; }
        }

        public override String ToString()
        {
            String c = "";
            if (callers.Count > 0)
            {
                String[] lc;
                lock (callers)
                    lc = callers.ToArray();
                // ToArray yields the newest entry first, e.g. 'Locked; T1:Save, T1:Load' when Load
                // was taken before Save.
                foreach (String caller in lc)
                {
                    if (c.Length > 0)
                        c += ", ";
                    c += caller;
                }
            }

            String s = isLocked ? "Locked" : "NOT locked";
            if (c.Length > 0)
                s += "; " + c;
            return s;
        }

        public void Dispose()
        {
            // Pops the top entry, which belongs to this instance only when disposals mirror
            // creation order.
            lock (callers)
                callers.Pop();

            if (isLocked)
                m.ReleaseMutex();
        }
    }
}
