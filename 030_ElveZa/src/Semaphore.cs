/*
 * Counting semaphore built on Monitor: Wait takes one unit, blocking while the count is zero or
 * less, and Signal adds one unit and wakes one waiter.
 */
using System;
using System.Threading;

namespace ElveZa
{
    public class Semaphore
    {
        private int m_count;

        public Semaphore(int count)
        {
            m_count = count;
        }

        public void Wait()
        {
            Wait(-1);
        }

        public bool Wait(TimeSpan maxWaitTime)
        {
            // The time is rounded up, so 1.2 ms becomes a 2 ms wait.
            return Wait((int)Math.Ceiling(maxWaitTime.TotalMilliseconds));
        }

        public bool Wait(int millisecondsTimeout)
        {
            Monitor.Enter(this);
            try
            {
                while (m_count <= 0)
                {
                    // Each loop pass waits the full timeout again, so the total wait can be longer
                    // than the timeout.
                    bool waitSucceeded = Monitor.Wait(this, millisecondsTimeout);
                    if (!waitSucceeded)
                        return false;
                }

                Interlocked.Decrement(ref m_count);
            }
            finally
            {
                Monitor.Exit(this);
            }

            return true;
        }

        public void Signal()
        {
            Monitor.Enter(this);
            try
            {
                Interlocked.Increment(ref m_count);
                Monitor.Pulse(this);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public int Count
        {
            get
            {
                // Read without the lock, so the value may already be stale.
                return m_count;
            }
        }
    }
}
