/*
 * Holds a named mutex from construction until Dispose, so a using block around settings access
 * keeps other threads and processes out.
 */
using System;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;

namespace MisaFen
{
    public class AcquitySettingsLock: IDisposable
    {
        public AcquitySettingsLock()
        {
            if (m == null)
            {
                MutexSecurity.MutexCreator mutexCreator = new MutexSecurity.MutexCreator();
                m = mutexCreator.CreateMutexNoSecurity("AcquitySettingsLock");
            }

            try
            {
                // An abandoned mutex is still acquired by this thread, so that exception is
                // ignored.
                m.WaitOne();
            }
            catch (AbandonedMutexException)
            {

            }
        }

        public void Dispose()
        {
            m.ReleaseMutex();
        }

        static Mutex m = null;
    }
}
