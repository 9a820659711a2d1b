using System;
using System.Threading;

namespace ElveZa
{
    /// <summary>
    /// Holds a machine-wide named mutex for its lifetime, so one CM control panel at a time connects
    /// or updates; dispose it to release the lock.
    /// </summary>
    internal class ControlPanelContext : IDisposable
    {
        static Mutex m = null;
        bool isLocked = false;

        public ControlPanelContext()
        {
            if (m == null)
                m = new MutexSecurity.MutexCreator().CreateMutexNoSecurity("CMControlPanelContext");
            try
            {
                isLocked = m.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                isLocked = true;
            }
        }

        public bool IsLocked { get { return isLocked; } }

        public void Dispose()
        {
            if (isLocked)
                m.ReleaseMutex();
        }
    }
}
