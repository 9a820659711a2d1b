/*
 * Holds a named mutex, shared by every instance through a static field, for the life of the
 * object. The constructor blocks until the mutex is owned, and Dispose releases it only if
 * ownership was taken.
 */
using System;
using System.Threading;
using System.Security.AccessControl;
namespace ElveZa
{
	internal class ControlPanelContext : IDisposable
	{
        static Mutex m = null; 
		bool isLocked = false;

		public ControlPanelContext()
		{
            Lock();
		}

		void Lock()
		{
            if (m == null)
            {
                MutexSecurity.MutexCreator builder = new MutexSecurity.MutexCreator();
                m = builder.CreateMutexNoSecurity("TUVControlPanelContext");
            }

            try
            {
                isLocked = m.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                // An abandoned mutex still passes ownership to this thread, so it counts as locked
                // and Dispose must release it.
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
