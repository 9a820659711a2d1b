/*
 * Runs a polling loop on a named thread while the caller waits. Each pass asks the ContinueWorking
 * delegate, given the optional param object, whether to go on, then runs the LoopWorker callback
 * if one is set, then sleeps SleepMsec. MaxRetries bounds the number of passes, and TimedOut
 * reports whether that bound was used up. MaxRetries, SleepMsec and LoopWorker are read only
 * inside WorkerProc, so they take effect only when set before Start.
 */
using System.Threading;
using System.Globalization;
using ElveZa;

namespace ElveZa
{
    /// <summary>
    /// Returning false ends the worker loop; the argument is the object given to the constructor,
    /// or null.
    /// </summary>
    public delegate bool ContinueWorkingDelegate(object o);

    public class AutomationWorkerThread
    {
        Thread worker = null;
        ContinueWorkingDelegate ContinueWorking = null;
        WorkerLoopDelegate DoWork = null;
        /// <summary>
        /// The defaults give 30 passes of 1000 ms, about 30 seconds plus work time, before TimedOut
        /// turns true; 0 means loop without limit while the delegate returns true.
        /// </summary>
        int maxRetries = 30;
        int sleepMsec = 1000;
        bool timeout = false;
        object param = null;

        public AutomationWorkerThread(string name,ContinueWorkingDelegate d)
        {
            ContinueWorking = d;
            worker = new Thread(this.WorkerProc);
            worker.CurrentUICulture = new CultureInfo(DallenorResources.NeutralCulture, true);
            worker.Name = name;
        }

        public AutomationWorkerThread(string name, ContinueWorkingDelegate d, object p)
        {
            ContinueWorking = d;
            param = p;
            worker = new Thread(this.WorkerProc);
            worker.CurrentUICulture = new CultureInfo(DallenorResources.NeutralCulture, true);
            worker.Name = name;
        }

        /// <summary>
        /// Join blocks the caller until WorkerProc returns, so TimedOut is settled when Start
        /// returns; a second call throws because a Thread can be started only once.
        /// </summary>
        public void Start()
        {
            worker.Start();
            worker.Join();
        }

        public Thread Worker
        {
            get { return worker;  }
        }

        public WorkerLoopDelegate LoopWorker
        {
            set { DoWork = value; }
        }

        private void WorkerProc()
        {
            int retriesLeft = 0;
            if (maxRetries == 0 && ContinueWorking != null)
            {
                while (ContinueWorking(param))
                {
                    if (DoWork != null) DoWork();
                    Thread.Sleep(sleepMsec);
                }
                return;
            }
            else
            {
                // The post-increment runs exactly maxRetries passes (30 gives retriesLeft 0 to
                // 29); a negative value runs none.
                while (retriesLeft++ < maxRetries)
                {
                    // Returning here skips the timeout flag, so a stop asked for by the delegate
                    // is not a time-out.
                    if (ContinueWorking != null && !ContinueWorking(param)) return;
                    if (DoWork != null) DoWork();
                    Thread.Sleep(sleepMsec);
                }
            }
            // Reached when the retries run out, or when MaxRetries is 0 and no delegate is
            // set, so TimedOut is true then.
            timeout = true;
        }

        public bool TimedOut
        {
          get { return timeout; }
        }

        public int MaxRetries
        {
            get { return maxRetries; }
            set { maxRetries = value; }
        }

        public int SleepMsec
        {
            get { return sleepMsec; }
            set { sleepMsec = value; }
        }

    }
}
