/*
 * Polls a status source every 500 ms on a background worker and pushes each parsed StatusUpdate to
 * the window controls registered with it. Register stores a control with its handler and starts
 * the worker if it is idle. The worker loops while any observer remains, so once the last control
 * unregisters or is disposed the loop ends after its current pass, and the next Register starts it
 * again. The status XML comes from a file at a fixed path when that file existed at construction
 * and still exists, otherwise from the provider. The observer dictionary is shared by the UI
 * thread and the worker and is guarded by one lock object.
 */
namespace ElveZa
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using ElveZa.Remote;

    public class StatusObserver
    {
        /// <summary>
        /// Delay in milliseconds between polls; a failed read still waits this long before the next
        /// try.
        /// </summary>
        private const int statusUpdateRefreshInterval = 500;
        private readonly IStatusProvider statusProvider;
        private readonly BackgroundWorker statusUpdater;
        private readonly Dictionary<ContainerControl, StatusUpdateHandler> observers;
        private readonly object observersCollectionLocker;
        private const string testFileName = @"C:\{4C1F12E4-929D-49a4-A8C8-77548F9CFB88}";
        private readonly bool useTestFile;

        public StatusObserver(IStatusProvider statusProvider)
        {
            this.statusUpdater = new BackgroundWorker();
            this.observers = new Dictionary<ContainerControl, StatusUpdateHandler>();
            this.observersCollectionLocker = new object();
            this.statusProvider = statusProvider;
            // Checked once here. The worker also rechecks each pass, so deleting the file later
            // switches back to the provider, but creating it later has no effect.
            this.useTestFile = File.Exists(testFileName);
            this.statusUpdater.DoWork += new DoWorkEventHandler(this.statusUpdater_DoWork);
        }

        public void Register(ContainerControl observer, StatusUpdateHandler handler)
        {
            lock (this.observersCollectionLocker)
            {
                // A control registered twice keeps its first handler and gets only one Disposed
                // hook.
                if (!this.observers.ContainsKey(observer))
                {
                    // Disposal removes the control automatically, so the worker stops notifying
                    // it.
                    observer.Disposed += (sender, e) => this.UnRegister((ContainerControl) sender);
                    this.observers.Add(observer, handler);
                }
            }
            // Called on every Register; while the worker is busy this does nothing.
            this.StartStatusLoop();
        }

        private void StartStatusLoop()
        {
            if (!this.statusUpdater.IsBusy)
            {
                this.statusUpdater.RunWorkerAsync();
            }
        }

        public void UnRegister(ContainerControl control)
        {
            lock (this.observersCollectionLocker)
            {
                if (this.observers.ContainsKey(control))
                {
                    this.observers.Remove(control);
                }
            }
        }

        private void statusUpdater_DoWork(object sender, DoWorkEventArgs e)
        {
            while (this.observers.Count > 0)
            {
                try
                {
                    string rawStatusXml;
                    if (this.useTestFile && File.Exists(testFileName))
                    {
                        rawStatusXml = File.ReadAllText(testFileName);
                    }
                    else
                    {
                        rawStatusXml = this.statusProvider.MSStatusXml;
                    }
                    StatusUpdate status = new StatusUpdate(RemoteMSAccessor.Instance, rawStatusXml);
                    // Holding the lock while notifying keeps Register and UnRegister from changing
                    // the dictionary during the enumeration in NotifyObservers.
                    lock (this.observersCollectionLocker)
                    {
                        this.NotifyObservers(status);
                    }
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Could not read status", "MS Status Observer");
                    TraceLog.WriteException(exception);
                }
                Thread.Sleep(statusUpdateRefreshInterval);
            }
        }

        private void NotifyObservers(StatusUpdate update)
        {
            foreach (KeyValuePair<ContainerControl, StatusUpdateHandler> observer in this.observers)
            {
                try
                {
                    if (observer.Key.IsHandleCreated)
                    {
                        // With a window handle the handler is queued on the control's UI thread
                        // and this returns without waiting; without one the handler runs directly
                        // on the worker thread.
                        observer.Key.BeginInvoke(observer.Value, update);
                    }
                    else
                    {
                        observer.Value(update);
                    }
                }
                catch (Exception exception)
                {
                    // A failure for one observer is logged and the remaining observers are still
                    // notified.
                    TraceLog.Write(TraceLevel.Error, $"Could not send status to '{observer.Key.Name}'", "MS Status Observer");
                    TraceLog.WriteException(exception);
                }
            }
        }

        public delegate void StatusUpdateHandler(StatusUpdate status);
    }
}
