/*
 * Thread-safe FIFO of work items. A lock-protected Queue<T> is paired with manual-reset events so
 * consumers can block until something is queued. AddWorkItem enqueues and raises the item signal.
 * TryRemoveWorkItem waits on that signal or on cancellation, then dequeues under the lock; when it
 * takes the last item it clears the item signal and raises the empty signal. Cancel wakes waiters
 * with a false result for good. WaitForEmpty blocks until everything queued has been dequeued,
 * which does not mean it has been processed.
 */
using System.Collections.Generic;
using System.Threading;

namespace ElveZa
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class BackgroundUpdateQueue<T>
    {
        Queue<T> workItems = new Queue<T>();
        ManualResetEvent itemSignal = null;
        ManualResetEvent cancelSignal = null;
        ManualResetEvent emptySignal = null;
        /// <summary>
        /// Order matters: WaitAny reports the lowest signaled index, so an available item in slot 0
        /// wins over cancellation in slot 1 when both are set.
        /// </summary>
        ManualResetEvent[] signals = new ManualResetEvent[2];

        object syncObj = null;

        public BackgroundUpdateQueue()
        {
            workItems = new Queue<T>();
            itemSignal = new ManualResetEvent(false);
            cancelSignal = new ManualResetEvent(false);
            // Starts signaled because the queue starts empty, so WaitForEmpty returns at once
            // before anything has been added.
            emptySignal = new ManualResetEvent(true);

            signals[0] = itemSignal;
            signals[1] = cancelSignal;

            syncObj = new object();
        }

        /// <summary>
        /// Waits forever for an item in the queue
        /// </summary>
        /// <returns>True for an item, false for a cancellation</returns>
        public bool WaitForItem()
        {
            return WaitForItem(Timeout.Infinite);
        }

        /// <summary>
        /// Waits for specified timeout for item in the queue.
        /// </summary>
        /// <param name="timeout">Timeout in milliseconds.</param>
        /// <returns>True for an item, false for a timeout or ThreadAbortException</returns>
        public bool WaitForItem(int timeout)
        {
            try
            {
                // A timeout returns WaitHandle.WaitTimeout and a cancellation returns 1, and both
                // of these give false.
                return (WaitHandle.WaitAny(signals, timeout) == 0);
            }
            catch (ThreadAbortException)
            {
                return false;
            }
        }

        public void AddWorkItem(T item)
        {
            lock (syncObj)
            {
                workItems.Enqueue(item);
                itemSignal.Set();
                emptySignal.Reset();
            }
        }

        public bool TryRemoveWorkItem(int timeout, out T item)
        {
            item = default(T);
            bool result = false;
            
            if (WaitForItem(timeout))
            {
                lock (syncObj)
                {
                    // Rechecked under the lock because another consumer may have dequeued between
                    // the wait and the lock; in that case the result stays false.
                    if (workItems.Count > 0)
                    {
                        item = workItems.Dequeue();
                        result = true;
                    }
                    if (workItems.Count == 0)
                    {
                        // The signals change only under the lock, so AddWorkItem cannot set
                        // itemSignal between the count check and this reset.
                        itemSignal.Reset();
                        emptySignal.Set();
                    }
                }
            }
            return result;
        }

        public bool IsEmpty()
        {
            lock (syncObj)
            {
                return workItems.Count == 0;
            }
        }

        public bool WaitForEmpty(int timeout)
        {
            return emptySignal.WaitOne(timeout);
        }

        public void Cancel()
        {
            // Never reset, so after this call every wait on an empty queue returns false
            // immediately.
            cancelSignal.Set();
        }
    }
}
