/*
 * Runs queued BackgroundUpdate items one after another on a single dedicated thread. Add hands
 * items to a BackgroundUpdateQueue. The thread loop drains that queue and calls Perform on each
 * item, and it marks itself idle whenever a dequeue wait of waitInterval milliseconds ends without
 * an item. runningSignal keeps the loop alive between drains, so Stop takes effect only after the
 * current drain ends. Start can be called just once, because the thread object is created in the
 * constructor.
 */
using System.Threading;

namespace ElveZa
{
    public class BackgroundUpdateQueueServicer
    {
        Thread backgroundUpdateServicerThread;
        BackgroundUpdateQueue<BackgroundUpdate> backgroundUpdates = new BackgroundUpdateQueue<BackgroundUpdate>();

        ILogger logger;

        ManualResetEvent runningSignal = new ManualResetEvent(false);
        ManualResetEvent idleSignal = new ManualResetEvent(true);

        /// <summary>
        /// Milliseconds each dequeue waits before the thread treats the queue as drained and goes
        /// idle.
        /// </summary>
        int waitInterval = 1000;

        public BackgroundUpdateQueueServicer()
        {
            logger = new DummyLogger();
            backgroundUpdateServicerThread = new Thread(ServiceBackgroundUpdates);
        }

        public BackgroundUpdateQueueServicer(ILogger logger) : this()
        {
            this.logger = logger;
            backgroundUpdateServicerThread = new Thread(ServiceBackgroundUpdates);
        }

        public BackgroundUpdateQueueServicer(int waitInterval)
            : this()
        {
            this.waitInterval = waitInterval;
        }

        public void Start()
        {
            // Set before the thread starts so that the loop's first running check succeeds.
            runningSignal.Set();
            backgroundUpdateServicerThread.Start();
        }

        public void Start(int interval)
        {
            waitInterval = interval;
            runningSignal.Set();
            backgroundUpdateServicerThread.Start();
        }

        public void Stop()
        {
            runningSignal.Reset();
        }

        public bool Wait(int timeout)
        {
            return backgroundUpdateServicerThread.Join(timeout);
        }

        public bool WaitForIdle(int timeout)
        {
            return idleSignal.WaitOne(timeout);
        }

        public bool WaitForAllTasks(int timeout)
        {
            return backgroundUpdates.WaitForEmpty(timeout);
        }

        public bool StopAndWait(int timeout)
        {
            // Both waits use the full timeout, so this can block for about twice timeout. False
            // means the thread was still busy, or did not end in time.
            if (WaitForIdle(timeout))
            {
                Stop();
                return Wait(timeout);
            }
            else
            {
                return false;
            }
        }

        public void Abort()
        {
            Stop();
            backgroundUpdates.Cancel();
            // Cancel comes first so a thread blocked in a dequeue wait wakes with false;
            // Thread.Abort then raises ThreadAbortException in that thread.
            backgroundUpdateServicerThread.Abort();
        }

        public void Add(BackgroundUpdate workItem)
        {
            backgroundUpdates.AddWorkItem(workItem);
        }

        void ServiceBackgroundUpdates()
        {
            do
            {
                BackgroundUpdate workItem;

                while (backgroundUpdates.TryRemoveWorkItem(waitInterval, out workItem))
                {
                    // Reset after the dequeue but before Perform, so WaitForIdle blocks while an
                    // item is running.
                    idleSignal.Reset();
                    workItem.Perform();
                }
                // Reached only after a dequeue wait fails by timeout or cancellation, so idle is
                // reported up to waitInterval ms after the last item finishes.
                idleSignal.Set();
                // Yields to other threads in process, if any
            }
            while (runningSignal.WaitOne(1));
        }
    }
}
