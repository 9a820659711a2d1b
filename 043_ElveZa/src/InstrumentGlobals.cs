/*
 * Keeps one polling object per configuration ID, caching an instrument's status XML, online flag
 * and exclusive flag from its remote interface. Each object runs a background thread that
 * refreshes the cache under SyncRoot. The static accessors only read that cache and never wait on
 * a remote call. GetInstance creates entries on first use. When a subclass asks, it replaces the
 * stored object with an instance of that subclass built on the same remote interface, and stops
 * the old object's thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ElveZa.Remote;
using System.Diagnostics;
using System.Reflection;
using System.Linq;

namespace ElveZa
{
    public class InstrumentGlobals<T> where T : class, IInstrumentBase
    {
        /// <summary>
        /// Guards the instances dictionary, which all callers share for this T.
        /// </summary>
        private static object syncObject = new object();
        private static Dictionary<string, InstrumentGlobals<T>> instances = new Dictionary<string, InstrumentGlobals<T>>();

        private string _ConfigID = "";
        private T _RemoteInstance = default(T);

        private object syncRoot = new object();
        private string cachedStatusXml = string.Empty;
        private bool cachedIsOnline = false;
        private bool cachedIsExclusive = false;
        /// <summary>
        /// GetInstance sets this when it replaces an entry; the old thread sees it at its next loop
        /// check and exits.
        /// </summary>
        private volatile bool stopped = false;

        public InstrumentGlobals(T iremote)
        {
            _RemoteInstance = iremote;

            Thread aThread = new Thread(new ThreadStart(update));
            aThread.IsBackground = true;
            aThread.Start();
        }

        /// <summary>
        /// Polls until stopped and times each poll. It keeps the last ten durations in seconds. On
        /// every tenth pass (counter 0, 10, 20 and so on), their average sets the pause: under 0.2
        /// s gives 1000 ms, under 0.75 s gives 2000 ms, anything else gives 3000 ms. For example,
        /// an average of 0.5 s gives 2000 ms. Passes made while there is no ConfigID add 0, which
        /// pulls the average down.
        /// </summary>
        private void update()
        {
            int counter = 0;
            Stopwatch sw = new Stopwatch();
            List<double> elapsedTimes = new List<double>(11);
            int sleepTime = 1500;
            while (!stopped)
            {
                sw.Reset();
                if (!string.IsNullOrEmpty(ConfigID))
                {
                    try
                    {
                        sw.Start();
                        updateRemotingCalls();
                        sw.Stop();
                    }
                    catch(Exception ex)
                    {
                        TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "InstrumentGlobals.update");
                        if(sw.IsRunning) sw.Stop();
                        // A failed poll waits one extra second on top of the normal pause.
                        Thread.Sleep(1000);
                    }
                }

                Thread.Sleep(sleepTime);
                elapsedTimes.Add(sw.ElapsedMilliseconds / 1000d);
                if (elapsedTimes.Count > 10) elapsedTimes.RemoveAt(0);
                if (counter % 10 == 0)
                {
                    double averageElapsedTime = elapsedTimes.Average();
                    TraceLog.Write(TraceLevel.Info, string.Format("updateRemotingCalls took {0} seconds to complete", averageElapsedTime), typeof(T).Name);
                    if (averageElapsedTime < 0.2) sleepTime = 1000;
                    else if (averageElapsedTime < 0.75) sleepTime = 2000;
                    else sleepTime = 3000;
                }
                counter++;
            }
        }

        /// <summary>
        /// Comes only from the remote instance's Name and is retried on each read while still
        /// empty, so polling stays idle until a name is available.
        /// </summary>
        public string ConfigID
        {
            get
            {
                if (string.IsNullOrEmpty(_ConfigID))
                {
                    try
                    {
                        if (_RemoteInstance != null)
                            _ConfigID = _RemoteInstance.Name;
                    }
                    catch(Exception ex)
                    {
                        TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "InstrumentGlobals.ConfigID");
                        _ConfigID = "";
                    }
                }
                return _ConfigID;
            }
        }

        /// <summary>
        /// Fetched by ConfigID on first use when null. The as cast gives null for a wrong type, and
        /// the fetch is then retried on the next access.
        /// </summary>
        public T RemoteInstance
        {
            get
            {
                if (_RemoteInstance == null)
                {
                    if (!string.IsNullOrEmpty(ConfigID))
                    {
                        try
                        {
                            _RemoteInstance = Globals.Remote.GetRemoteInterface(ConfigID) as T;
                        }
                        catch (Exception ex)
                        {
                            TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "InstrumentGlobals.RemoteInstance");
                            _RemoteInstance = null;
                        }
                    }
                }
                return _RemoteInstance;
            }
        }

        protected object SyncRoot
        {
            get
            {
                return syncRoot;
            }
        }

        /// <summary>
        /// The three remote reads happen outside the lock, so readers are not held up by remote
        /// latency. The values are then published together, so a reader never sees a mix of old and
        /// new.
        /// </summary>
        private void updateRemotingCalls()
        {
            if (RemoteInstance == null)
                return;

            string newStatusXml = RemoteInstance.StatusXml;
            bool newIsOnline = RemoteInstance.IsOnLine;
            bool newIsExclusive = RemoteInstance.IsExclusive;

            lock (SyncRoot)
            {
                cachedStatusXml = newStatusXml;
                cachedIsOnline = newIsOnline;
                cachedIsExclusive = newIsExclusive;
            }

            updateAdditionalRemotingCalls(ConfigID);
        }

        protected virtual void updateAdditionalRemotingCalls(string configID)
        {
        }

        /// <summary>
        /// Frame 1 is the method that called GetInstance. Calls from InstrumentGlobals&lt;T&gt;'s
        /// own methods return whatever entry is stored. A call from a subclass whose stored entry
        /// has a different type name gets an instance of that subclass, built through its public
        /// constructor that takes T. If that construction fails, the error is logged and the old
        /// entry is kept. Any other failure returns null.
        /// </summary>
        protected static InstrumentGlobals<T> GetInstance(string configID)
        {
            try
            {
                if (string.IsNullOrEmpty(configID))
                    return null;
                StackTrace st = new StackTrace();
                Type classOfOrigination = st.GetFrame(1).GetMethod().DeclaringType;

                lock (syncObject)
                {
                    if (!instances.ContainsKey(configID))
                        instances.Add(configID, new InstrumentGlobals<T>(Globals.Remote.GetRemoteInterface(configID) as T));

                    if (instances[configID].GetType().Name != classOfOrigination.Name && classOfOrigination.Name != typeof(InstrumentGlobals<T>).Name)
                    {
                        if (classOfOrigination.IsSubclassOf(typeof(InstrumentGlobals<T>)))
                        {
                            try
                            {
                                ConstructorInfo constructor = classOfOrigination.GetConstructor(new Type[] { typeof(T) });
                                object o = constructor.Invoke(new object[] { instances[configID].RemoteInstance });
                                instances[configID].stopped = true;
                                instances[configID] = o as InstrumentGlobals<T>;
                            }
                            catch (Exception ex)
                            {
                                TraceLog.WriteException(ex);
                            }
                        }
                    }

                    return instances[configID];
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, string.Format("Error getting {0}", configID));
                return null;
            }
        }

        protected static T RemoteInterface(string configID)
        {
            if (string.IsNullOrEmpty(configID))
                return null;
            InstrumentGlobals<T> ig = GetInstance(configID);
            return ig == null ? null : ig.RemoteInstance;
        }

        /// <summary>
        /// Returns the last cached value. It returns an empty string before the first successful
        /// poll or when no instance can be obtained; IsOnline and IsExclusive return false in the
        /// same cases.
        /// </summary>
        public static string StatusXml(string configID)
        {
            InstrumentGlobals<T> ig = GetInstance(configID);
            if (ig == null) return "";
            lock (ig.SyncRoot)
            {
                return ig.cachedStatusXml;
            }
        }

        public static bool IsOnline(string configID)
        {
            InstrumentGlobals<T> ig = GetInstance(configID);
            if (ig == null) return false;
            lock (ig.SyncRoot)
            {
                return ig.cachedIsOnline;
            }
        }

        public static bool IsExclusive(string configID)
        {
            InstrumentGlobals<T> ig = GetInstance(configID);
            if (ig == null) return false;
            lock (ig.SyncRoot)
            {
                return ig.cachedIsExclusive;
            }
        }
    }
}
