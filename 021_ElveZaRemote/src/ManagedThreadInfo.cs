using System;
using System.Threading;

namespace ElveZa.Remote
{
    /// <summary>
    /// A snapshot of one server thread kept by IRemoteAutomation.KeepThread, sent to the console
    /// (thread list) by value.
    /// </summary>
    [Serializable]
    public class ManagedThreadInfo
    {
        private string name;
        private int id;
        private bool active;
        private ThreadState state;
        private DateTime started = DateTime.MinValue;
        private DateTime stopped = DateTime.MinValue;

        public ManagedThreadInfo(Thread t)
        {
            name = t.Name;
            id = t.ManagedThreadId;
            active = t.IsAlive;
            state = t.ThreadState;
        }

        public string Name { get { return name; } }
        public int Id { get { return id; } }
        public bool Active { get { return active; } set { active = value; } }
        public ThreadState State { get { return state; } set { state = value; } }

        /// <summary>
        /// Time from the last Restart to Stop, or to now while the thread runs; zero before the
        /// first Restart.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                if (started == DateTime.MinValue)
                    return TimeSpan.Zero;
                return (stopped == DateTime.MinValue ? DateTime.Now : stopped) - started;
            }
        }

        public void Restart()
        {
            started = DateTime.Now;
            stopped = DateTime.MinValue;
        }

        /// <summary>
        /// Marks the end of the run; a second call keeps the first end time.
        /// </summary>
        public void Stop()
        {
            if (started != DateTime.MinValue && stopped == DateTime.MinValue)
                stopped = DateTime.Now;
        }
    }
}
