/*
 * Holds one named mutex, shared by every instance, for the lifetime of each instance. The
 * constructor waits for it with no timeout and Dispose releases it, so callers wrap work in a
 * using block.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace ElveZa
{
	/// <summary>
	/// Created by RemoteInstr for lock in GetSignals
	/// </summary>
    public class WorkerContext : IDisposable
    {
        /// <summary>
        /// Created by the first Lock call and reused afterwards.
        /// </summary>
        static Mutex m = null;
        bool isLocked = false;

		public WorkerContext()
		{
            Lock();
		}

        void Lock()
        {
            if (m == null)
            {
				MutexSecurity.MutexCreator mc = new MutexSecurity.MutexCreator(); 
                m = mc.CreateMutexNoSecurity("WorkerContext");
            }

            // An untimed wait, so a holder that never disposes blocks every later WorkerContext.
            isLocked = m.WaitOne();
        }

        public bool IsLocked
        {
            get { return isLocked; }
        }

        /// <summary>
        /// Releases only when the wait succeeded.
        /// </summary>
        public void Dispose()
        {
            if (isLocked)
                m.ReleaseMutex();
        }
    }
}
