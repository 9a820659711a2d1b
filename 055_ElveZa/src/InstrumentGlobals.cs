/*
 * Keeps one polling cache of instrument status per config ID, so callers read the last known
 * values instead of calling the remote instrument each time. GetInstance creates or swaps the
 * cached object under a static lock, and each constructor starts a background thread that runs
 * update. The loop calls updateRemotingCalls, which reads status, online and exclusive flags from
 * the remote object and stores them under SyncRoot. The static StatusXml, IsOnline and IsExclusive
 * accessors take that same lock to read the cache. Subclasses add extra polling through
 * updateAdditionalRemotingCalls and must offer a constructor taking T.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Threading;
using ElveZa.Remote;

namespace ElveZa
{
    public class InstrumentGlobals<T> where T : class, IInstrumentBase
    {
        /// <summary>
        /// Static per closed generic type, so one lock and one dictionary are shared by all config
        /// IDs of the same T.
        /// </summary>
        private static object syncObject = new object();

        /// <summary>
        /// Maps each config ID to the object currently polling it; a swapped-out entry is told to
        /// stop.
        /// </summary>
        private static Dictionary<string, InstrumentGlobals<T>> instances = new Dictionary<string, InstrumentGlobals<T>>();
        private string _ConfigID = "";
        private T _RemoteInstance = default(T);
        private object syncRoot = new object();

        /// <summary>
        /// These fields are written only by the polling thread under syncRoot and read by the
        /// static accessors under the same lock.
        /// </summary>
        string cachedStatusXml = string.Empty;
        bool cachedIsOnline = false;
        bool cachedIsExclusive = false;
        /// <summary>
        /// Volatile so the polling thread sees the stop flag set by GetInstance on another thread.
        /// </summary>
        volatile bool stopped = false;

        public InstrumentGlobals(T iremote)
        {
            TraceLog.Write(TraceLevel.Verbose, "InstrumentGlobals ctor START", GetType().Name);
            _RemoteInstance = iremote;
            // The background thread keeps polling until GetInstance replaces this instance.
            Thread th = new Thread(update);
            th.IsBackground = true;
            th.Start();
            TraceLog.Write(TraceLevel.Verbose, "InstrumentGlobals ctor END", GetType().Name);
        }

        private void update()
        {
            int count = 0;
            Stopwatch watch = new Stopwatch();
            // Holds at most the last 10 durations; capacity 11 covers the moment after an add and
            // before the trim.
            List<double> elapsedSeconds = new List<double>(11);
            int sleepTime = 1500;

            TraceLog.Write(TraceLevel.Verbose, "InstrumentGlobals ReconcileRoles START", GetType().Name);
            Globals.ReconcileRoles();
            TraceLog.Write(TraceLevel.Verbose, "InstrumentGlobals ReconcileRoles END", GetType().Name);

            while (!stopped)
            {
                watch.Reset();

                // While no ConfigID resolves, nothing is polled and a zero duration is recorded,
                // which pulls the average toward the 1000 ms tier.
                if (!string.IsNullOrEmpty(ConfigID))
                {
                    try
                    {
                        watch.Start();
                        updateRemotingCalls();
                        watch.Stop();
                        TraceLog.Write(TraceLevel.Verbose, "InstrumentGlobals updateRemotingCalls END", GetType().Name);
                    }
                    catch (Exception ex)
                    {
                        TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "InstrumentGlobals.update");
                        if (watch.IsRunning) watch.Stop();
                        // After a failure this extra second is added on top of sleepTime.
                        Thread.Sleep(1000);
                    }
                }
                Thread.Sleep(sleepTime);
                elapsedSeconds.Add(watch.ElapsedMilliseconds / 1000.0);
                if (elapsedSeconds.Count > 10) elapsedSeconds.RemoveAt(0);
                // Runs on the first pass (count 0) and every tenth after it. For example, an
                // average of 0.5 s is under 0.75, so sleepTime becomes 2000 ms; 0.1 s gives 1000
                // ms and 1.2 s gives 3000 ms.
                if (count % 10 == 0)
                {
                    double elapsedSecondsAverage = elapsedSeconds.Average();
                    TraceLog.Write(TraceLevel.Info, String.Format("updateRemotingCalls took {0} seconds to complete", elapsedSecondsAverage), typeof(T).Name);
                    if (elapsedSecondsAverage < 0.2) sleepTime = 1000;
                    else if (elapsedSecondsAverage < 0.75) sleepTime = 2000;
                    else sleepTime = 3000;
                }
                count++;
            }
        }

        public string ConfigID
        {
            get
            {
                // The ID is read lazily from the remote Name and kept once non-empty. A failure
                // leaves it empty, so the next read tries again.
                if (String.IsNullOrEmpty(_ConfigID))
                {
                    try { if (_RemoteInstance != null) _ConfigID = _RemoteInstance.Name; }
                    catch (Exception ex) { TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "InstrumentGlobals.ConfigID"); _ConfigID = ""; }
                }
                return _ConfigID;
            }
        }

        public T RemoteInstance
        {
            get
            {
                // When the constructor got null, the proxy is fetched here on demand. A failure
                // resets it to null, so later reads retry.
                if (_RemoteInstance == null)
                {
                    if (!string.IsNullOrEmpty(ConfigID))
                    {
                        try
                        {
                            TraceLog.Write(TraceLevel.Verbose, "InstrumentGlobals RemoteInstance_get START", GetType().Name);
                            _RemoteInstance = Globals.Remote.GetRemoteInterface(ConfigID) as T;
                            TraceLog.Write(TraceLevel.Verbose, "InstrumentGlobals RemoteInstance_get END", GetType().Name);
                        }
                        catch (Exception ex) { TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "InstrumentGlobals.RemoteInstance"); _RemoteInstance = default(T); }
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

        private void updateRemotingCalls()
        {
            if (RemoteInstance == null) return;
            // The remote reads happen outside the lock so slow calls don't block readers. All
            // three values are then published together, so readers never see a mixed set.
            string statusXml = RemoteInstance.StatusXml;
            bool isOnline = RemoteInstance.IsOnLine;
            bool isExclusive = RemoteInstance.IsExclusive;
            lock (SyncRoot)
            {
                cachedStatusXml = statusXml;
                cachedIsOnline = isOnline;
                cachedIsExclusive = isExclusive;
            }
            // The hook runs on the polling thread after the base cache is published and outside
            // the lock.
            updateAdditionalRemotingCalls(ConfigID);
        }

        /// <summary>
        /// Empty by default; overrides can use SyncRoot to guard any values they cache.
        /// </summary>
        protected virtual void updateAdditionalRemotingCalls(string configID)
        {
        }

        /// <summary>
        /// Dictionaryに追加する際を排他制御。
        /// </summary>
        protected static InstrumentGlobals<T> GetInstance(string configID)
        {
            try
            {
                if (String.IsNullOrEmpty(configID))
                    return null;
                StackTrace stackTrace = new StackTrace();
                // Frame 1 is the method that called GetInstance, and its declaring type picks the
                // instance class. Calls from this class's own static accessors therefore never
                // cause a swap.
                Type type = stackTrace.GetFrame(1).GetMethod().DeclaringType;
                lock (syncObject)
                {
                    if (!instances.ContainsKey(configID))
                    {
                        // The cast yields null if the remote object is not a T; RemoteInstance
                        // then tries to fetch it lazily later.
                        T remote = Globals.GetRemote(configID) as T;
                        instances.Add(configID, new InstrumentGlobals<T>(remote));
                    }
                    // The caller's frame decides the cached type: when a subclass asks and the
                    // cached object is of another type, a new instance of the caller's type
                    // replaces it, built on the same remote object, and the replaced one stops
                    // polling.
                    if (instances[configID].GetType().Name != type.Name && type.Name != typeof(InstrumentGlobals<T>).Name)
                    {
                        if (type.IsSubclassOf(typeof(InstrumentGlobals<T>)))
                        {
                            try
                            {
                                // A subclass without a public constructor taking T makes Invoke
                                // throw; the exception is logged and the old instance stays in
                                // place, still polling.
                                ConstructorInfo typeConstructorInfo = type.GetConstructor(new[] { typeof(T) });
                                object typeObject = typeConstructorInfo.Invoke(new object[] { instances[configID].RemoteInstance });
                                // The old poller is stopped only after the new one is built, so
                                // the config ID is never left unpolled.
                                instances[configID].stopped = true;
                                instances[configID] = typeObject as InstrumentGlobals<T>;
                            }
                            catch (Exception ex) { TraceLog.WriteException(ex); }
                        }
                    }
                    return instances[configID];
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, String.Format("Error getting {0}", configID));
                return null;
            }
        }

        protected static T RemoteInterface(string configID)
        {
            if (String.IsNullOrEmpty(configID))
                return null;
            InstrumentGlobals<T> instance = GetInstance(configID);
            if (instance == null)
                return null;
            return instance.RemoteInstance;
        }

        public static string StatusXml(string configID)
        {
            InstrumentGlobals<T> instance = GetInstance(configID);
            if (instance == null) return "";
            lock (instance.SyncRoot)
            {
                // An empty cache before the first successful poll gives null, while an empty or
                // unusable config ID gives "".
                if (String.IsNullOrEmpty(instance.cachedStatusXml))
                {
                    return null;
                }
                return instance.cachedStatusXml;
            }

        }

        public static bool IsOnline(string configID)
        {
            InstrumentGlobals<T> instance = GetInstance(configID);
            if (instance == null) return false;
            lock (instance.SyncRoot)
            {
                // Stays false until a poll has succeeded.
                return instance.cachedIsOnline;
            }
        }

        public static bool IsExclusive(string configID)
        {
            InstrumentGlobals<T> instance = GetInstance(configID);
            if (instance == null) return false;
            lock (instance.SyncRoot)
            {
                return instance.cachedIsExclusive;
            }
        }
    }
}
