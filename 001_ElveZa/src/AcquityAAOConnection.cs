using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using AAOBatchLib;
using AAOLib;
using RegistryUtils;
using System.IO;
using System.Text;
using SampleStatusServerLib;

namespace ElveZa
{
    /// <summary>
    /// Summary description for AcquityAAOConnection.
    /// </summary>
    public class AcquityAAOConnection
    {
        #region Static fields 

        /// <summary>
        /// Identifier passed as the driver argument to both AAOObject.Logon calls and exposed
        /// through DriverGUID.
        /// </summary>
        private static string driverGUID = "{3305D9CB-DC54-4F36-84FC-045B4679258A}";
        /// <summary>
        /// Cached primary user key, shared by all instances. When it is empty, the
        /// CurrentPrimaryUserKey getter recomputes it from the registry's interactive user.
        /// IsPrimaryUser compares against it to decide which instance acts on driver events.
        /// </summary>
        private static string _CurrentPrimaryUserKey = string.Empty;
        /// <summary>
        /// Set true by the PRERUN and RUN messages and false by ABORT, POSTRUN, READY and
        /// DISCONNECT. While it is true, a Logon does not make its user primary.
        /// </summary>
        private static bool _IsRunning = false;
        /// <summary>
        /// Set by WaitForLoggedOn after the CONNECT handshake. Logoff clears it only when no more
        /// than one registered user is logged on. Together with isLoggedOn, it gates status
        /// sending.
        /// </summary>
        private static bool isConnected = false;

        /// <summary>
        /// Named mutex guarding calls on the shared system client. Because it has a name, any
        /// process that opens a mutex called SystemLock contends for the same lock.
        /// </summary>
        static Mutex SystemLock = new Mutex(false, "SystemLock");
        /// <summary>
        /// One client for the whole process, created by the first constructor that gets SystemLock
        /// and can initialize it.
        /// </summary>
        static InstrumentSystemClient system;
        /// <summary>
        /// Second client, used by LogSampleInfo to print the method as CSV.
        /// </summary>
        static InstrumentSystemClient printer = null;
        /// <summary>
        /// Named mutex taken around calls on AAOObject. Mutex ownership is reentrant, so a thread
        /// that already holds it can call a method that takes it again.
        /// </summary>
        static Mutex AAOLock = new Mutex(false, "AAOLock");
        /// <summary>
        /// Batch name from the last SampleInfo2 event. It is passed to StartSampleList when an
        /// injection starts the run.
        /// </summary>
        private static string currentBatch = string.Empty;
        /// <summary>
        /// Serializes the body of the driver sync message handler, so that two messages never run
        /// their switch cases at the same time.
        /// </summary>
        static Mutex EventLock = new Mutex(false, "EventLock");
        /// <summary>
        /// Start of a simulated run. The status timer compares the current time with it to end the
        /// fake run.
        /// </summary>
        static System.DateTime runStartTime;

        /// <summary>
        /// One AnalystInjection per sample of the current batch, in sample order. SampleInfo2
        /// rebuilds it, and SetInjectionParameters consumes it front to back by marking entries
        /// Injected.
        /// </summary>
        private static ArrayList injectionList = new ArrayList();
        /// <summary>
        /// Named mutex guarding every read and rebuild of injectionList.
        /// </summary>
        private static Mutex injectionListLock = new Mutex(false, "InjectionList");

        /// <summary>
        /// Set when a BEGIN or MIDDLE batch holds exactly one sample, and cleared by InsertBatch.
        /// While it is set, a completed or failed sample status can log this instance off.
        /// </summary>
        private static bool lastSample = false;
        /// <summary>
        /// True while the latest batch flag was BEGIN or MIDDLE. The data thread then ends the
        /// sample list when its run finishes.
        /// </summary>
        private static bool lastRunningSample = false;
        /// <summary>
        /// Channels of the current method, rebuilt by setupDataThread before each data thread
        /// starts and read by that thread.
        /// </summary>
        private List<DataChannel> dataChannelList;

        /// <summary>
        /// Size of one 3D send: the wavelength count times the sampling interval. For example, 100
        /// wavelengths and an interval of 10 give 1000 values.
        /// </summary>
        private int pointsToAAO3D;
        /// <summary>
        /// Size of one interleaved ADC send: the number of 2D channels times the sampling interval.
        /// For example, 2 channels with an interval of 10 give 20 values.
        /// </summary>
        private int pointsToAAO2D;
        /// <summary>
        /// Number of 2D uniform channels in dataChannelList, counted in setupDataThread.
        /// </summary>
        private int num2DChannels;
        /// <summary>
        /// These three arrays are sized to the full channel count, but only their first entries,
        /// one per 3D channel, are filled.
        /// </summary>
        private string[] yAxisNames;
        private string[] yAxisUnits;
        private string[] channelNames;
        /// <summary>
        /// These three arrays have one entry per 2D channel in list order, and are passed unchanged
        /// to LogExtADCData.
        /// </summary>
        private string[] yAxisNames2D;
        private string[] yAxisUnits2D;
        private string[] channelNames2D;
        /// <summary>
        /// Initialization options for the main system client.
        /// </summary>
        private const string options = "<Options><RunTimeInMethod>true</RunTimeInMethod><HideAdditionalDataTabs>true</HideAdditionalDataTabs></Options>";
        /// <summary>
        /// Initialization options for the printer client; the text is the same as options.
        /// </summary>
        private const string printOptions = "<Options><RunTimeInMethod>true</RunTimeInMethod><HideAdditionalDataTabs>true</HideAdditionalDataTabs></Options>";
        /// <summary>
        /// Set by ABORT and by a failed run start, and cleared just before each run start. The data
        /// thread stops its loops when it reads it as true.
        /// </summary>
        private bool isAborted = false;

        /// <summary>
        /// Detailed status document sent once, as bytes, during the CONNECT handshake in
        /// WaitForLoggedOn.
        /// </summary>
        private const string detailedStatusXml =
@"<?xml version=""1.0"" encoding=""UTF-8""?><SCIEX_ANALYST_DEVICE_DETAIL_STATUS xmlns=""http://sciex.com/ns/deviceDetailStatus"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:schemaLocation=""http://sciex.com/ns/deviceDetailStatus
SciexAnalystDetailedStatus.xsd""><version_1><Category><Title>For ACQUITY UPLC System status, please see the ElveZa Console.</Title></Category></version_1></SCIEX_ANALYST_DEVICE_DETAIL_STATUS>";
        /// <summary>
        /// Result of GetAAOSecurityMode. The value 2 makes Logon pass real credentials; any other
        /// value, including -1, sends empty strings.
        /// </summary>
        private int securityMode;
        /// <summary>
        /// Set by a successful Logon and reset by Logoff. WaitForLoggedOn blocks on it until it is
        /// set.
        /// </summary>
        private ManualResetEvent loggedOnEvent;
        /// <summary>
        /// Filled by the out parameter of AAOObject.Logon.
        /// </summary>
        private string userTypes;
        private bool isLoggedOn = false;

        private static bool lastSampleEventReceived = false;
        /// <summary>
        /// Manual-reset event set when a sample start reaches the primary user's instance; once
        /// set, it stays signaled until it is reset.
        /// </summary>
        private static ManualResetEvent sampleStart = new ManualResetEvent(false);
        /// <summary>
        /// Maps a sample ID to the user key of the instance that inserted its batch. Only the first
        /// insert of an ID is kept. SampleStartTime reads it to hand the primary role to that
        /// sample's owner.
        /// </summary>
        private static Dictionary<int, string> batchOwners = new Dictionary<int, string>();

        #endregion

        #region Constructor

        /// <summary>
        /// Prepares the logged-on signal, the status timer's callback and lock, connects the instrument
        /// system and its printer once for the process, and subscribes to the access object's events.
        /// A system that cannot be connected is logged and left null; the status timer skips it then.
        /// </summary>
        public AcquityAAOConnection()
        {
            // Manual-reset, so once Logon sets it, every later wait returns immediately until
            // Logoff resets it.
            this.loggedOnEvent = new ManualResetEvent(false);
            // Unnamed and per instance, so it only keeps this instance's own timer ticks from
            // overlapping.
            this.statusMutex = new Mutex(false);
            // Only the callback is prepared here; Logon creates the timer after a successful
            // logon.
            this.timerDelegate = new TimerCallback(this.statusTimer_Callback);

            // If SystemLock cannot be taken within 5 seconds, this constructor creates no clients,
            // and a later instance may create them.
            if (AcquityAAOConnection.SystemLock.WaitOne(5000))
            {
                try
                {
                    // The clients are static, so only the first constructor that succeeds creates
                    // them; later instances find them set and reuse them.
                    if (AcquityAAOConnection.system == null)
                    {
                        InstrumentSystemClient client = new InstrumentSystemClient();
                        // Initialize runs before the field is assigned. If it throws, the field
                        // stays null and the next constructor tries again.
                        client.Initialize(options);
                        AcquityAAOConnection.system = client;
                    }
                    if (AcquityAAOConnection.printer == null)
                    {
                        // The printer client is set up separately, so its failure leaves an
                        // already connected system client in place.
                        InstrumentSystemClient client = new InstrumentSystemClient();
                        client.Initialize(printOptions);
                        AcquityAAOConnection.printer = client;
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex, "Could not connect the instrument system");
                }
                finally
                {
                    AcquityAAOConnection.SystemLock.ReleaseMutex();
                }
            }

            // Every instance subscribes to the one shared AAO object, so each event reaches every
            // instance. The handlers then filter with IsPrimaryUser or IsInteractiveUser. If the
            // lock wait times out, this instance receives no events.
            if (AcquityAAOConnection.AAOLock.WaitOne(5000))
            {
                try
                {
                    // The first read of AAOObject creates the object; every later read returns the
                    // same one.
                    AnalystAccessObjectClass aaoObject = AcquityAAOConnection.AAOObject;
                    aaoObject.AAOEventDriverSyncMsg += new AAOEventDriverSyncMsgEventHandler(this.AAO_AAOEventDriverSyncMsg);
                    aaoObject.AAOEventMethodInfo2 += new AAOEventMethodInfo2EventHandler(this.AAO_AAOEventMethodInfo2);
                    aaoObject.AAOEventDriverSampleInfo2 += new AAOEventDriverSampleInfo2EventHandler(this.AAO_AAOEventDriverSampleInfo2);
                    aaoObject.AAOEventSampleChangeStatus += new AAOEventObjectEventHandler(this.AAO_AAOEventSampleChangeStatus);
                    aaoObject.AAOEventSampleStartTime += new AAOEventObjectEventHandler(this.AAO_AAOEventSampleStartTime);
                    aaoObject.AAOEventInsertBatch += new AAOEventObjectEventHandler(this.AAO_AAOEventInsertBatch);
                    aaoObject.AAOEventQueueSnapshot += new AAOEventObjectEventHandler(this.AAO_AAOEventQueueSnapshot);
                    aaoObject.AAOEventProjectChange += new AAOEventProjectChangeEventHandler(this.AAO_AAOEventProjectChange);
                }
                finally
                {
                    AcquityAAOConnection.AAOLock.ReleaseMutex();
                }
            }
        }

        #endregion

        #region Public properties

        public static string DriverGUID
        {
            get { return AcquityAAOConnection.driverGUID; }
        }

        public static string CurrentPrimaryUserKey
        {
            get
            {
                // An empty key is replaced by the key of the registry's interactive user. Setting
                // the key to empty therefore restores that default on the next read.
                if (string.IsNullOrEmpty(_CurrentPrimaryUserKey)) _CurrentPrimaryUserKey = AcquityAAO.GetUserKey(AAORegManager.Domain, AAORegManager.UserName);
                return AcquityAAOConnection._CurrentPrimaryUserKey;
            }
            set
            {
                AcquityAAOConnection._CurrentPrimaryUserKey = value;
            }
        }


        public static bool IsRunning
        {
            get
            {
                return AcquityAAOConnection._IsRunning;
            }
            set
            {
                AcquityAAOConnection._IsRunning = value;
            }
        }

        static public bool IsConnected
        {
            get { return AcquityAAOConnection.isConnected; }
        }

        public bool IsAborted
        {
            get { return this.isAborted; }
        }

        public bool IsLoggedOn
        {
            get { return this.isLoggedOn; }
        }


        private static AnalystAccessObjectClass aao;
        static public AnalystAccessObjectClass AAOObject
        {
            get
            {
                // Created on first access and then shared by every instance in the process.
                if (AcquityAAOConnection.aao == null) AcquityAAOConnection.aao = new AnalystAccessObjectClass();
                return AcquityAAOConnection.aao;
            }
        }

        string aaoHandle;
        /// <summary>
        /// Handle returned by AAOObject.Logon. A non-empty value is what Logon treats as success,
        /// and every send to the AAO object passes it.
        /// </summary>
        public string AAOObjectHandle
        {
            get { return aaoHandle; }
        }

        private string userName;
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        private string password;
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        private string domainName;
        public string DomainName
        {
            get { return domainName; }
            set { domainName = value; }
        }

        /// <summary>
        /// Logon overwrites this with the machine name before it logs on.
        /// </summary>
        private string computerName = string.Empty;
        public string ComputerName
        {
            get { return computerName; }
            set { computerName = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Makes this instance's domain and user the primary key, so IsPrimaryUser becomes true
        /// here and false for instances of other users.
        /// </summary>
        private void SetAsPrimaryUser()
        {
            TraceLog.Write(TraceLevel.Error, string.Format(@"SetAsPrimaryUser {0}\{1}", DomainName, UserName), "Logon");
            CurrentPrimaryUserKey = AcquityAAO.GetUserKey(DomainName, UserName);
            TraceLog.Write(TraceLevel.Info, "SetAsPrimaryUser END", "Logon");
        }

        /// <summary>
        /// Makes up to 20 attempts. Each waits up to 1 second for AAOLock, and sleeps 1 second
        /// while still holding it if GetSecurityMode throws. The break leaves through finally, so
        /// the lock is released on success as well. If every attempt fails, -1 comes back after
        /// roughly 20 to 40 seconds.
        /// </summary>
        public static int GetAAOSecurityMode()
        {
            int securityMode = -1;
            for (int i = 0; i < 20; i++)
            {
                if (AcquityAAOConnection.AAOLock.WaitOne(1000))
                {
                    try
                    {
                        securityMode = AcquityAAOConnection.AAOObject.GetSecurityMode("");
                        break;
                    }
                    catch (Exception)
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                    finally
                    {
                        AcquityAAOConnection.AAOLock.ReleaseMutex();
                    }
                }
            }
            return securityMode;
        }

        /// <summary>
        /// Reads the security mode, then the stored password for the given user. A missing password
        /// deletes the stored credentials and returns false without trying to log on. Exceptions
        /// from the AAO logon call are logged, so success is judged only by a non-empty handle. On
        /// success it marks the user logged on, may take the primary role, releases
        /// WaitForLoggedOn, loads the project, chooses how project changes are followed, and starts
        /// the status timer.
        /// </summary>
        public bool Logon(string theDomain, string username)
        {
            TraceLog.Write(TraceLevel.Info, "Logon Begin", "Logon");
            bool result = true;
            try
            {
                this.computerName = Environment.MachineName;
                this.securityMode = GetAAOSecurityMode();
                this.userName = username;
                this.domainName = theDomain;
                this.password = AAORegManager.GetPass(this.domainName, this.userName);
                if (string.IsNullOrEmpty(password))
                {
                    TraceLog.Write(TraceLevel.Warning, "GetPass failed, deleting credentials", "Logon");
                    AAORegManager.DelCred(this.domainName, this.userName);
                    return false;
                }
                // Mode 2 sends the machine, user, password and domain. Every other mode, including
                // -1 when the mode could not be read, logs on with empty credentials.
                if (this.securityMode == 2)
                {
                    TraceLog.Write(TraceLevel.Error, "Mixed Mode", "Logon");
                    try
                    {
                        TraceLog.Write(TraceLevel.Error, "comp: " + this.computerName + " user: " + this.userName + " domain: " + this.domainName, "AcquityAAO");
                        this.aaoHandle = AAOObject.Logon(this.computerName, this.userName, this.password, this.domainName, AcquityAAOConnection.DriverGUID, out this.userTypes);

                    }
                    catch (Exception ex)
                    {
                        TraceLog.WriteException(ex, ex.Message);
                    }
                }
                else
                {
                    try
                    {
                        TraceLog.Write(TraceLevel.Info, "comp: " + this.computerName + " user: " + this.userName + " domain: " + this.domainName, "AcquityAAO");
                        this.aaoHandle = AAOObject.Logon("", "", "", "", driverGUID, out this.userTypes);

                    }
                    catch (Exception ex)
                    {
                        TraceLog.WriteException(ex, ex.Message);
                    }
                }

                // protected against exception thrown from AAO.Logon
                if (!string.IsNullOrEmpty(aaoHandle))
                {
                    AAORegManager.LoggedOn = true;
                    AAORegManager.SetUserLoggedOn(this.domainName, this.userName, true);

                    this.isLoggedOn = true;
                    // While a run is in progress, a new logon leaves the primary role with the
                    // user who already has it.
                    if (!IsRunning) SetAsPrimaryUser();
                    if (this.loggedOnEvent == null) TraceLog.Write(TraceLevel.Info, "loggedOnEvent is null", "ANALYST");
                    // Setting the event releases any WaitForLoggedOn thread started by a CONNECT
                    // message, which then performs the connect handshake.
                    this.loggedOnEvent.Set();
                    TraceLog.Write(TraceLevel.Error, "Logon Successful: " + this.aaoHandle, "ANALYST");

                    try
                    {
                        this.SetAAOProject();
                    }
                    catch (Exception ex)
                    {
                        TraceLog.WriteException(ex, ex.Message);
                    }

                    try
                    {
                        // This call only decides the fallback. If sending null method data throws,
                        // a registry monitor is started so that value changes under the LastFiles
                        // key reload the project through registryMon_RegChanged.
                        AAOObject.SendXMLMethodData(this.aaoHandle, null);
                    }
                    catch (Exception)
                    {

                        try
                        {
                            this.registryMonitor =
                                new RegistryMonitor(@"HKEY_CURRENT_USER\Software\PE Sciex\Analyst\Analyst\LastFiles");
                            this.registryMonitor.RegChanged += new EventHandler(registryMon_RegChanged);
                            this.registryMonitor.RegChangeNotifyFilter = RegChangeNotifyFilter.Value;
                            this.registryMonitor.Start();
                            Trace.WriteLine("registryMonitor started");
                        }
                        catch (Exception)
                        {
                        }

                    }

                    // The first tick comes 2000 ms after logon and then repeats every 2000 ms.
                    this.statusTimer = new Timer(timerDelegate, null, statusIntervalInMS, statusIntervalInMS);
                }
                else
                {
                    TraceLog.Write(TraceLevel.Error, string.Format(@"AAOHandle == string.Empty"), "Logon");
                    result = false;
                }
            }
            catch (Exception ex)
            {
                // Any other failure after the password check also makes the result false.
                TraceLog.WriteException(ex, ex.Message);
                result = false;
            }
            TraceLog.Write(TraceLevel.Error, string.Format(@"Logon returning {0}", result), "Logon");
            return result;
        }

        /// <summary>
        /// Clears the process-wide connected flag only when the count of users logged on is 1 or
        /// less. The count is read before this user's flag is cleared at the end, so a count of 1
        /// means this user is the last one. Resetting loggedOnEvent makes a later WaitForLoggedOn
        /// block until the next successful Logon.
        /// </summary>
        public void Logoff()
        {
            TraceLog.Write(TraceLevel.Info, "Logoff", "AnalystServer");
            if (IsConnected)
            {
                if (AAORegManager.UsersLoggedOn.Count <= 1)
                {
                    AcquityAAOConnection.isConnected = false;
                }
            }
            if (this.isLoggedOn)
            {
                this.isLoggedOn = false;
                loggedOnEvent.Reset();
            }

            AAORegManager.SetUserLoggedOn(DomainName, UserName, false);
        }

        /// <summary>
        /// Runs on its own thread, started by a CONNECT message. It blocks with no timeout until
        /// Logon sets loggedOnEvent. If the process is not yet connected, it then sends the CONNECT
        /// sync, an Idle brief status and the detailed status. isConnected is set afterwards
        /// whether or not that handshake ran.
        /// </summary>
        private void WaitForLoggedOn()
        {
            WaitHandle[] handles = new ManualResetEvent[] { this.loggedOnEvent };
            // The timeout -1 waits indefinitely on the single event.
            WaitHandle.WaitAll(handles, -1, true);

            if (!AcquityAAOConnection.isConnected)
            {
                if (AcquityAAOConnection.AAOLock.WaitOne(5000))
                {
                    try
                    {
                        AAOObject.SendSync(this.aaoHandle, AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_CONNECT, 0);
                        // SendState takes AAOLock again while this thread holds it. Mutex
                        // ownership is reentrant, so that wait succeeds at once and its release
                        // balances it.
                        this.SendState(SystemState.Idle);
                        System.Text.ASCIIEncoding text = new System.Text.ASCIIEncoding();
                        // Every character of detailedStatusXml is ASCII, so the encoding keeps the
                        // text byte for byte.
                        byte[] dataBuffer = text.GetBytes(detailedStatusXml);
                        AAOObject.SendDetailedStatus(this.aaoHandle, dataBuffer);
                    }
                    finally
                    {
                        AcquityAAOConnection.AAOLock.ReleaseMutex();
                    }

                }
            }
            TraceLog.Write(TraceLevel.Error, "CONNECT", "AnalystServer");
            AcquityAAOConnection.isConnected = true;
            string traceMessage = string.Format("AAO_ENUM_DRIVERSYNCMSG_CONNECT" + " isLoggedOn = {0}", this.isLoggedOn ? "true" : "false");
            System.Diagnostics.Trace.WriteLine(traceMessage);
            TraceLog.Write(TraceLevel.Info, traceMessage, "AnalystServer");

        }

        #endregion

        /// <summary>
        /// Wraps _currentState. The status timer writes the backing field directly when it reads
        /// the real instrument state.
        /// </summary>
        private SystemState currentState
        {
            get
            {
                return _currentState;
            }
            set
            {
                _currentState = value;
            }
        }

        /// <summary>
        /// Recomputes this instance's user key on each read and compares it with the shared primary
        /// key. Only the matching instance acts in the driver handlers.
        /// </summary>
        private bool IsPrimaryUser
        {
            get
            {
                return CurrentPrimaryUserKey == AcquityAAO.GetUserKey(DomainName, UserName);
            }
        }

        /// <summary>
        /// True when this instance's user and domain match the interactive user recorded in the
        /// registry.
        /// </summary>
        private bool IsInteractiveUser
        {
            get
            {
                return UserName == AAORegManager.UserName && DomainName == AAORegManager.Domain;
            }
        }

        /// <summary>
        /// If SystemLock cannot be taken within 1 second, it returns Idle with errorCount 0 without
        /// querying the instrument. Callers therefore see a timeout the same as a real Idle.
        /// </summary>
        private SystemState GetSystemState(out int errorCount)
        {
            SystemState state = SystemState.Idle;
            errorCount = 0;
            if (AcquityAAOConnection.SystemLock.WaitOne(1000))
            {
                try
                {
                    AcquityAAOConnection.system.GetState(out state, out errorCount);
                }
                finally
                {
                    AcquityAAOConnection.SystemLock.ReleaseMutex();
                }

            }
            return state;
        }

        private SystemState _currentState;

        private const int statusIntervalInMS = 2000;
        private Timer statusTimer;
        private RegistryMonitor registryMonitor;
        private TimerCallback timerDelegate;
        private Mutex statusMutex;
        private SystemState lastState;

        /// <summary>
        /// Runs on a thread-pool thread every 2 seconds. If an earlier tick still holds statusMutex
        /// after 1 second, the new tick is dropped. Only the primary user's instance goes on; the
        /// early return inside try still releases the mutex through finally. In simulation it ends
        /// a fake run; otherwise it reads the instrument state, stops the instrument on Aborted,
        /// and sends the state on every tick, not only when it changes.
        /// </summary>
        private void statusTimer_Callback(object input)
        {
            if (this.statusMutex.WaitOne(1000))
            {
                try
                {
                    if (!this.IsPrimaryUser) return;

                    if (AcquityAAO.Simulate && AcquityAAOConnection.IsConnected)
                    {
                        if (currentState == SystemState.Running)
                        {
                            DateTime now = System.DateTime.Now;
                            TimeSpan seconds = now - AcquityAAOConnection.runStartTime;
                            // Compares the Seconds part of the span since runStartTime. For
                            // example, a start at 10:00:00 and a tick at 10:00:32 give 32, which
                            // ends the fake run with a READY sync.
                            if (seconds.Seconds > 30)
                            {
                                currentState = SystemState.Idle;
                                if (AcquityAAOConnection.AAOLock.WaitOne(1000))
                                {
                                    try
                                    {
                                        AAOObject.SendSync(this.aaoHandle,
                                                      AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_READY, 0);
                                    }
                                    finally
                                    {
                                        AcquityAAOConnection.AAOLock.ReleaseMutex();
                                    }

                                }
                            }
                        }
                    }

                    if (this.isLoggedOn || AcquityAAOConnection.isConnected)
                    {
                        if (AcquityAAOConnection.system != null)
                        {
                            int errCount = 0;
                            // In simulation the state is left as the handlers and the check above
                            // set it, so the fake state is what gets reported.
                            if (!AcquityAAO.Simulate) _currentState = GetSystemState(out errCount);
                            if (currentState == SystemState.Aborted)
                            {
                                try
                                {
                                    // Each tick that reads Aborted calls AbortSamples again; a
                                    // failure is logged and the state is still sent.
                                    AbortSamples();
                                }
                                catch (Exception ex)
                                {
                                    TraceLog.WriteException(ex, "Error in End Sample List: ");
                                }
                            }
                            this.SendState(currentState);
                        }
                    }
                }
                finally
                {
                    this.statusMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Ends the sample list and then stops the instrument, both under SystemLock. A lock
        /// timeout of 5 seconds skips both. Exceptions reach the caller, and finally releases the
        /// lock.
        /// </summary>
        private void AbortSamples()
        {
            if (AcquityAAOConnection.SystemLock.WaitOne(5000))
            {
                try
                {
                    AcquityAAOConnection.system.EndSampleList();
                    AcquityAAOConnection.system.Stop();
                }
                finally
                {
                    AcquityAAOConnection.SystemLock.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Maps a system state to a brief device and method status pair. Initializing, and any
        /// state not listed, sends nothing. lastState only suppresses repeated log lines, so the
        /// pair is sent on every call. Nothing is sent unless the process is connected or this
        /// instance is logged on.
        /// </summary>
        private void SendState(SystemState state)
        {
            if (AcquityAAOConnection.isConnected || this.isLoggedOn)
            {
                if (state != lastState)
                {
                    TraceLog.Write(TraceLevel.Info, "Send State: " + Enum.GetName(typeof(SystemState), state), "AcquityAAO");
                    lastState = state;
                }

                if (AcquityAAOConnection.AAOLock.WaitOne(1000))
                {
                    try
                    {
                        switch (state)
                        {
                            case SystemState.NotConfigured:
                                AAOObject.SendBriefStatus(this.aaoHandle, AAO_ENUM_DEVSTATUS.AAO_DEVST_QUEUED, AAO_ENUM_METHODSTATUS.AAO_METST_ERROR);
                                break;
                            case SystemState.Aborted:
                                AAOObject.SendBriefStatus(this.aaoHandle, AAO_ENUM_DEVSTATUS.AAO_DEVST_PRERUN, AAO_ENUM_METHODSTATUS.AAO_METST_ABORTED);
                                break;
                            case SystemState.Idle:
                                // An Idle state while the data thread is still alive reports the
                                // same pair as Running, so streaming that continues after the run
                                // ends is still shown as running.
                                if (this.dataThread != null && this.dataThread.IsAlive)
                                    AAOObject.SendBriefStatus(this.aaoHandle, AAO_ENUM_DEVSTATUS.AAO_DEVST_QUEUED, AAO_ENUM_METHODSTATUS.AAO_METST_ILLEGALCHANNEL);
                                else
                                    AAOObject.SendBriefStatus(this.aaoHandle, AAO_ENUM_DEVSTATUS.AAO_DEVST_QUEUED, AAO_ENUM_METHODSTATUS.AAO_METST_PRERUN);
                                break;
                            case SystemState.Initializing:
                                break;
                            case SystemState.Warmup:
                                AAOObject.SendBriefStatus(this.aaoHandle, AAO_ENUM_DEVSTATUS.AAO_DEVST_QUEUED, AAO_ENUM_METHODSTATUS.AAO_METST_POSTRUN);
                                break;
                            case SystemState.Running:
                                AAOObject.SendBriefStatus(this.aaoHandle, AAO_ENUM_DEVSTATUS.AAO_DEVST_QUEUED, AAO_ENUM_METHODSTATUS.AAO_METST_ILLEGALCHANNEL);
                                break;
                        }

                    }
                    catch (Exception ex)
                    {
                        TraceLog.WriteException(ex, "AAO SendState");
                    }
                    finally
                    {
                        AcquityAAOConnection.AAOLock.ReleaseMutex();
                    }
                }
            }
        }

        /// <summary>
        /// Only the instance whose user equals the registry's user reacts. SetAAOProject fetches
        /// the current project from the AAO object itself.
        /// </summary>
        private void AAO_AAOEventProjectChange(string projectName)
        {
            if (this.userName != AAORegManager.UserName)
            {
                return;
            }
            Trace.WriteLine("Project changed from AAO_AAOEventProjectChange");
            SetAAOProject();
        }

        /// <summary>
        /// Every instance receives each message. CONNECT is handled before the primary check, so
        /// every instance starts a handshake waiter and tries to log on. Other messages are acted
        /// on only by the primary user's logged-on instance, under EventLock; a 5-second timeout
        /// drops the message. The duration log shows whole seconds through integer division, so
        /// 1999 ms is logged as 1.
        /// </summary>
        void AAO_AAOEventDriverSyncMsg(AAOLib.AAO_ENUM_DRIVERSYNCMSG msg, object param)
        {
            Stopwatch elapsed = new Stopwatch();
            elapsed.Start();
            if (msg == AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_CONNECT)
            {
                //if the AAOEventDriverSyncMsg event is received then update the state to ready
                Thread thread = new Thread(new ThreadStart(WaitForLoggedOn));
                thread.Start();
                // The waiter thread is started first and blocks on loggedOnEvent. A successful
                // Logon here releases it; after a failed one it waits for a later success.
                if (!this.isLoggedOn) this.Logon(this.DomainName, this.UserName);
            }
            if (!this.IsPrimaryUser)
            {
                TraceLog.Write(TraceLevel.Info, "AAO_ENUM_DRIVERSYNCMSG_CONNECT: Not Primary User", "AnalystServer");
                return;
            }
            if (this.isLoggedOn)
            {
                if (AcquityAAOConnection.EventLock.WaitOne(5000))
                {
                    try
                    {
                        switch (msg)
                        {
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_CONNECT:
                                break;
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_PRERUN:
                                TraceLog.Write(TraceLevel.Error, msg == AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_PRERUN ? "PRERUN" : "READY", "AnalystServer");
                                try
                                {
                                    if (AcquityAAOConnection.SystemLock.WaitOne(5000))
                                    {
                                        try
                                        {
                                            // Loads the method XML kept from the last MethodInfo2
                                            // event. An exception is logged, and the EQUILIBRATE
                                            // reply below is still sent.
                                            system.SetupMethod(currentMethodXML);
                                        }
                                        finally
                                        {
                                            AcquityAAOConnection.SystemLock.ReleaseMutex();
                                        }
                                    }


                                }
                                catch (Exception ex)
                                {
                                    TraceLog.WriteException(ex, "Error in SetupMethod: ");
                                }

                                if (AcquityAAOConnection.AAOLock.WaitOne(1000))
                                {
                                    try
                                    {
                                        // Replies with EQUILIBRATE and the QUEUED/POSTRUN pair,
                                        // which SendState also uses for Warmup. In simulation the
                                        // state becomes Warmup, so the timer keeps reporting that
                                        // pair.
                                        AAOObject.SendSync(this.aaoHandle,AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_EQUILIBRATE,0);
                                        AAOObject.SendBriefStatus(this.aaoHandle,
                                                                                 AAO_ENUM_DEVSTATUS.AAO_DEVST_QUEUED,
                                                                                 AAO_ENUM_METHODSTATUS.AAO_METST_POSTRUN);
                                    }
                                    finally
                                    {
                                        AcquityAAOConnection.AAOLock.ReleaseMutex();
                                    }
                                }
                                if (AcquityAAO.Simulate) this.currentState = SystemState.Warmup;
                                // Setting IsRunning stops later logons from taking the primary
                                // role during the run.
                                AcquityAAOConnection.IsRunning = true;
                                break;
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_INJECT:
                                TraceLog.Write(TraceLevel.Error, "INJECT", "AnalystServer");
                                if (!receivedSampleInfo2)
                                {
                                    TraceLog.Write(TraceLevel.Error, "Did not receive SampleInfo2 event", "AnalystServer");
                                }
                                // Takes the next injection not yet done, makes sure its plate is
                                // in the instrument's plate setup, and returns the RunInformation
                                // XML passed to Run.
                                string injectionDetails = SetInjectionParameters();

                                TraceLog.Write(TraceLevel.Error, injectionDetails, "AnalystServer");
                                // Runs after SetInjectionParameters, because it reads the
                                // injection volume that call records.
                                this.LogSampleInfo(this.currentMethodXML);
                                TraceLog.Write(TraceLevel.Info, "Post LogSampleInfo", "AnalystServer");


                                // The abort flag is cleared before the run is started and the data
                                // thread starts, because that thread stops as soon as it sees the
                                // flag set; a start that throws or cannot take the lock sets it
                                // again, as the instrument then never reaches Running.
                                this.isAborted = false;
                                try
                                {
                                    if (AcquityAAO.Simulate)
                                    {
                                        
                                        if (AcquityAAOConnection.AAOLock.WaitOne(1000))
                                        {
                                            try
                                            {
                                                // Simulation sends the INJECT sync itself and starts
                                                // the 30-second fake run that the status timer ends.
                                                AAOObject.SendSync(aaoHandle,
                                                                  AAO_ENUM_DRIVERSYNCMSG.
                                                                      AAO_ENUM_DRIVERSYNCMSG_INJECT, 0);
                                            }
                                            finally
                                            {
                                                AcquityAAOConnection.AAOLock.ReleaseMutex();
                                            }
                                        }


                                        currentState = SystemState.Running;
                                        AcquityAAOConnection.runStartTime = System.DateTime.Now;
                                    }
                                    else
                                    {
                                        // An empty user name falls back to the process's Windows
                                        // user name for the sample list.
                                        string userNameTrimmed = userName;
                                        if (userNameTrimmed == string.Empty)
                                        {
                                            userNameTrimmed = Environment.UserName;
                                        }

                                        if (AcquityAAOConnection.SystemLock.WaitOne(5000))
                                        {
                                            try
                                            {
                                                // StartSampleList opens the sample list for the
                                                // batch from the last SampleInfo2 event, before Run
                                                // starts the injection with the method and injection
                                                // details.
                                                AcquityAAOConnection.system.StartSampleList(AcquityAAOConnection.currentBatch, userNameTrimmed, "Analyst");
                                                TraceLog.Write(TraceLevel.Info, "Pre Run", "AnalystServer");
                                                AcquityAAOConnection.system.Run(currentMethodXML, injectionDetails);
                                                TraceLog.Write(TraceLevel.Info, "Post Run", "AnalystServer");
                                            }
                                            finally
                                            {
                                                AcquityAAOConnection.SystemLock.ReleaseMutex();
                                            }
                                        }
                                        else this.isAborted = true;
                                    }
                                    // Cleared after each injection attempt, so a later INJECT
                                    // without a fresh SampleInfo2 event is logged.
                                    receivedSampleInfo2 = false;
                                }
                                catch (Exception ex)
                                {
                                    TraceLog.WriteException(ex, "Error Run Method: ");
                                    this.isAborted = true;
                                }


                                // The channel list and axis arrays must be built before the thread
                                // starts, because the thread reads them from this instance.
                                this.setupDataThread(currentMethodXML, currentRuntime);
                                this.dataThread = new Thread(new ParameterizedThreadStart(collectData));

                                // collectData is static, so this instance is passed as the thread
                                // argument.
                                this.dataThread.Start(this);
                                break;
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_RUN:
                                TraceLog.Write(TraceLevel.Error, "RUN", "AnalystServer");
                                if (AcquityAAOConnection.AAOLock.WaitOne(1000))
                                {
                                    try
                                    {
                                        // Replies with EQUILIBRATE and the QUEUED/ILLEGALCHANNEL
                                        // pair that SendState uses for Running.
                                        AAOObject.SendSync(this.aaoHandle,AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_EQUILIBRATE,0);
                                        AAOObject.SendBriefStatus(this.aaoHandle,
                                                                                 AAO_ENUM_DEVSTATUS.AAO_DEVST_QUEUED,
                                                                                 AAO_ENUM_METHODSTATUS.AAO_METST_ILLEGALCHANNEL);
                                    }
                                    finally
                                    {
                                        AcquityAAOConnection.AAOLock.ReleaseMutex();
                                    }
                                }
                                AcquityAAOConnection.IsRunning = true;
                                break;
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_SEQUENCE:
                                break;
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_ABORT:
                                // The abort flag makes the data thread leave its wait loop or its
                                // send loop at the next check. A failure to stop the instrument is
                                // logged, and READY is still sent.
                                this.currentState = SystemState.Idle;
                                TraceLog.Write(TraceLevel.Error, "ABORT", "AnalystServer");
                                this.isAborted = true;
                                try
                                {
                                    AbortSamples();
                                }
                                catch (Exception ex)
                                {
                                    TraceLog.WriteException(ex, "Error in Abort, could not stop system: ");
                                }
                                if (AcquityAAOConnection.AAOLock.WaitOne(1000))
                                {
                                    try
                                    {
                                        AAOObject.SendSync(this.aaoHandle,AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_READY,0);
                                    }
                                    finally
                                    {
                                        AcquityAAOConnection.AAOLock.ReleaseMutex();
                                    }
                                }
                                AcquityAAOConnection.IsRunning = false;
                                break;
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_POSTRUN:
                                TraceLog.Write(TraceLevel.Error, "POSTRUN", "AnalystServer");
                                AcquityAAOConnection.IsRunning = false;
                                break;
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_READY:
                                AcquityAAOConnection.IsRunning = false;
                                break;
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_SHUTDOWN:
                                TraceLog.Write(TraceLevel.Error, "OFF", "AnalystServer");

                                // Turns off the flow and then the lamp. Both calls share one try,
                                // so if FlowRate throws, SetLamp is not reached.
                                try
                                {
                                    AcquityAAOConnection.system.FlowRate(false);
                                    AcquityAAOConnection.system.SetLamp(false);
                                }
                                catch (Exception ex)
                                {
                                    TraceLog.WriteException(ex);
                                }
                                break;
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_DISCONNECT:
                                TraceLog.Write(TraceLevel.Error, "DISCONNECT", "AnalystServer");

                                try
                                {
                                    if (this.registryMonitor != null && this.registryMonitor.IsMonitoring) this.registryMonitor.Stop();
                                }
                                catch (Exception)
                                {
                                }
                                Trace.WriteLine("registryMonitor stopped");
                                // Passing -1 for both the due time and the period disables the
                                // timer without disposing it.
                                this.statusTimer.Change(-1, -1);

                                // Logoff resets isLoggedOn, so further messages to this instance
                                // skip the switch until it logs on again.
                                this.Logoff();

                                AcquityAAOConnection.IsRunning = false;
                                break;
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_LICENSE:
                                break;
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_PLATECLOSE:
                                break;
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_PLATEOPEN:
                                break;
                            case AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_CLOSECOMPORT:
                                break;
                        }
                    }
                    finally
                    {
                        AcquityAAOConnection.EventLock.ReleaseMutex();
                    }
                }
            }
            elapsed.Stop();
            TraceLog.Write(TraceLevel.Info, string.Format("Duration={0}, MSG={1}", elapsed.ElapsedMilliseconds / 1000, Enum.GetName(typeof(AAO_ENUM_DRIVERSYNCMSG), msg)), "AnalystServer");
        }

        /// <summary>
        /// Under injectionListLock it takes the first entry in list order that is not yet Injected,
        /// marks it, and records its volume. The entry right after it becomes the next injection
        /// whatever its flag. If no entry qualifies or the lock times out, a new default
        /// AnalystInjection is used. It then matches the instrument's plate setup to the plate code
        /// and builds RunInformation with one or two Injection elements. For example, with entries
        /// A (injected), B and C, it picks B, logs index 1, and adds C as the next injection.
        /// </summary>
        private string SetInjectionParameters()
        {
            
            AnalystInjection rInjection = new AnalystInjection();
            AnalystInjection rNextInjection = null;
            if (AcquityAAOConnection.injectionListLock.WaitOne(5000))
            {
                try
                {
                    for (int i = 0; i < AcquityAAOConnection.injectionList.Count; i++)
                    {
                        AnalystInjection temp = (AnalystInjection) injectionList[i];
                        if (!temp.Injected)
                        {
                            if (i > 0)
                            {
                                string message = string.Format("Using injectionList[{0}]", i);
                                TraceLog.Write(TraceLevel.Error, message, "AnalystServer");
                            }
                            rInjection = temp;
                            rInjection.Injected = true;
                            currentInjectionVolume = rInjection.Volume;
                            if (i + 1 < AcquityAAOConnection.injectionList.Count)
                            {
                                rNextInjection = (AnalystInjection) injectionList[i + 1];
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    AcquityAAOConnection.injectionListLock.ReleaseMutex();
                }
            }

            // The && short-circuits, so SystemLock is taken only when the injection has a plate
            // position.
            if (!string.IsNullOrEmpty(rInjection.PlatePosition) && AcquityAAOConnection.SystemLock.WaitOne(5000))
            {
                try
                {
                    XmlDocument plateXmlDocument = new XmlDocument();
                    plateXmlDocument.LoadXml(AcquityAAOConnection.system.PlateSetup);
                    // The position text goes straight into the XPath. For example, position 2
                    // selects /PlateSetup/Plates/Plate[Position=2].
                    XmlNode currentNode =
                        plateXmlDocument.SelectSingleNode("/PlateSetup/Plates/Plate[Position=" +
                                                          rInjection.PlatePosition + "]");

                    XmlDocument plateXmlDocumentIn = new XmlDocument();
                    // The plate definition is loaded from
                    // <InstrumentsDirectory>\Plates\<PlateCode>.plate before the branch, because
                    // both the insert and the replace use it. If loading throws, the error leaves
                    // the method after finally releases SystemLock.
                    plateXmlDocumentIn.Load(AcquitySettings.InstrumentsDirectory + "\\Plates\\" +
                                            rInjection.PlateCode + ".plate");

                    if (currentNode == null)
                    {
                        currentNode = plateXmlDocumentIn.DocumentElement;
                        // The loaded definition takes the injection's position before it is
                        // imported, so the appended node carries that position.
                        currentNode["Position"].InnerText = rInjection.PlatePosition;
                        XmlNode newNode = plateXmlDocument.ImportNode(currentNode, true);
                        XmlNode platesNode = plateXmlDocument.SelectSingleNode("/PlateSetup/Plates");
                        platesNode.AppendChild(newNode);
                        // Writing PlateSetup back sends the updated setup to the instrument.
                        AcquityAAOConnection.system.PlateSetup = plateXmlDocument.OuterXml;
                    }
                    else
                    {
                        // A plate whose definition name already equals the plate code is left as
                        // it is and only logged.
                        if (currentNode["PlateDef"]["Name"].InnerText == rInjection.PlateCode)
                            TraceLog.Write(TraceLevel.Error, "Plates Match: " + rInjection.PlatePosition, "AnalystServer");
                        else
                        {
                            // Replacing InnerXml also replaces the Position child with the file's
                            // value, so the position is set again afterwards.
                            currentNode.InnerXml = plateXmlDocumentIn.DocumentElement.InnerXml;
                            currentNode["Position"].InnerText = rInjection.PlatePosition;
                            AcquityAAOConnection.system.PlateSetup = plateXmlDocument.OuterXml;
                        }
                    }
                }
                finally
                {
                    AcquityAAOConnection.SystemLock.ReleaseMutex();
                }
            }
            // Location is formatted as position:location. Volumes use one decimal, so a volume of
            // 5 becomes 5.0.
            string injectionDetails = string.Format("{0}:{1}", rInjection.PlatePosition, rInjection.Location);
            if (rNextInjection != null)
            {
                string nextInjDetails = string.Format("{0}:{1}", rNextInjection.PlatePosition, rNextInjection.Location);
                return "<RunInformation>" +
                       "<Injection>" +
                       "<Volume>" + rInjection.Volume.ToString("F1") + "</Volume>" +
                       "<Location>" + injectionDetails + "</Location>" +
                       "</Injection>" +
                       "<Injection>" +
                       "<Volume>" + rNextInjection.Volume.ToString("F1") + "</Volume>" +
                       "<Location>" + nextInjDetails + "</Location>" +
                       "</Injection>" +
                       "</RunInformation>";
            }
            return "<RunInformation>" +
                   "<Injection>" +
                   "<Volume>" + rInjection.Volume.ToString("F1") + "</Volume>" +
                   "<Location>" + injectionDetails + "</Location>" +
                   "</Injection>" +
                   "</RunInformation>";

        }

        /// <summary>
        /// Method XML from the last MethodInfo2 event, used for SetupMethod, Run, channel discovery
        /// and the printed sample info.
        /// </summary>
        private string currentMethodXML;
        /// <summary>
        /// Run time read from the method's RunTime element and given to each DataChannel.
        /// </summary>
        private float currentRuntime;
        private string currentProjectName;
        private string currentProjectRoot;
        private bool receivedSampleInfo2 = false;
        /// <summary>
        /// Volume of the injection picked last, written into the sample info text.
        /// </summary>
        private float currentInjectionVolume;
        private const float injectionVolumeMax = 29999.9f;
        private const float injectionVolumeMin = 0.0f;
        private const float injectionVolumeDefault = 10.0f;

        /// <summary>
        /// Acts only for the primary user's instance while it is logged on or the process is
        /// connected. An empty file name means the method arrives as bytes in hiddenMethodData,
        /// which are decoded as ASCII and used as they are. A named file is loaded, serialized, and
        /// given the data-rate substitutions. If the file is missing, the previous method XML
        /// stays, the document stays empty, and the run time is left unchanged.
        /// </summary>
        private void AAO_AAOEventMethodInfo2(string methodFilename, object methodData, object hiddenMethodData)
        {
            Stopwatch elapsed = new Stopwatch();
            elapsed.Start();
            if (!this.IsPrimaryUser)
            {
                TraceLog.Write(TraceLevel.Info, "AAO_AAOEventMethodInfo2: Not Primary User", "AnalystServer");
                return;
            }

            if (this.isLoggedOn || AcquityAAOConnection.isConnected)
            {
                XmlDocument methodDoc = new XmlDocument();
                if (methodFilename == System.String.Empty)
                {
                    this.currentMethodXML = Encoding.ASCII.GetString((byte[])hiddenMethodData);
                    methodDoc.LoadXml(currentMethodXML);
                }
                else
                {
                    if (System.IO.File.Exists(methodFilename))
                    {
                        methodDoc.Load(methodFilename);
                        this.currentMethodXML = methodDoc.OuterXml;
                        // The substitutions change only the serialized string. The document keeps
                        // its original text, and RunTime below is read from the document.
                        this.ChangeDataRates(ref this.currentMethodXML, this.nonAAODataRates, this.AAODataRates);
                    }
                }
                XmlElement root = methodDoc.DocumentElement;
                // Convert.ToSingle parses with the current culture. A root without a RunTime
                // element throws here.
                if (root != null) this.currentRuntime = System.Convert.ToSingle(root["RunTime"].InnerText);
            }
            elapsed.Stop();
            TraceLog.Write(TraceLevel.Info, string.Format("Duration={0}, MSG={1}", elapsed.ElapsedMilliseconds / 1000, "AAO_AAOEventMethodInfo2"), "AnalystServer");
        }

        /// <summary>
        /// Acts only for the primary user's instance. receivedSampleInfo2 is set before the logon
        /// check, so the INJECT handler's check is satisfied even if this instance is not logged
        /// on. The batch object is one COM object cast to three interfaces. An invalid batch flag
        /// leaves the flags, batch name and injection list untouched.
        /// </summary>
        private void AAO_AAOEventDriverSampleInfo2(object pAAOBatch, AAO_ENUM_BATCHFLAG batchFlag)
        {
            Stopwatch elapsed = new Stopwatch();
            elapsed.Start();
            if (!this.IsPrimaryUser)
            {
                TraceLog.Write(TraceLevel.Info, "AAO_AAOEventDriverSampleInfo2: Not Primary User", "AnalystServer");
                return;
            }
            receivedSampleInfo2 = true;
            TraceLog.Write(TraceLevel.Error, "Received AAO_AAOEventDriverSampleInfo2 event", "AnalystServer");

            if (this.isLoggedOn)
            {
                if (batchFlag != AAOLib.AAO_ENUM_BATCHFLAG.AAO_ENUM_BATCHFLAG_INVALID_DTA_BATCH)
                {
                    AAOBatchLib.IAAO_BatchSampleObj aaoBatchSample = (AAOBatchLib.IAAO_BatchSampleObj)pAAOBatch;
                    AAOBatchLib.IAAO_BatchSetObj aaoBatchSet = (AAOBatchLib.IAAO_BatchSetObj)pAAOBatch;
                    AAOBatchLib.IAAO_BatchObj aaoBatchObj = (AAOBatchLib.IAAO_BatchObj)pAAOBatch;

                    // BEGIN and MIDDLE mark a run that continues, and a one-sample batch also sets
                    // lastSample. Any other valid flag clears lastRunningSample.
                    if (batchFlag == AAO_ENUM_BATCHFLAG.AAO_ENUM_BATCHFLAG_BEGIN || batchFlag == AAO_ENUM_BATCHFLAG.AAO_ENUM_BATCHFLAG_MIDDLE)
                    {
                        lastRunningSample = true;
                        if (aaoBatchObj.TotalNumSamples == 1) lastSample = true;
                    }
                    else
                    {
                        lastRunningSample = false;
                    }

                    int totalSamples = aaoBatchObj.TotalNumSamples;

                    currentBatch = aaoBatchObj.BatchName;
                    if (AcquityAAOConnection.injectionListLock.WaitOne(5000))
                    {
                        try
                        {
                            // The list is rebuilt from scratch for samples 1 to TotalNumSamples of
                            // set 1. A sample that throws is logged and skipped, so with 3 samples
                            // and a failure on sample 2, the list holds samples 1 and 3 at indexes
                            // 0 and 1.
                            AcquityAAOConnection.injectionList.Clear();
                            for (int i = 0; i < totalSamples; i++)
                            {
                                int location = i + 1;
                                try
                                {
                                    AcquityAAOConnection.injectionList.Add(new AnalystInjection(
                                                                               aaoBatchSample.get_SamplePosition(1, location), 
                                                                               aaoBatchSample.get_InjectionVolume(1, location),
                                                                               aaoBatchSample.get_PlateCode(1, location),
                                                                               aaoBatchSample.get_PlatePosition(1, location)));
                                }
                                catch (Exception)
                                {
                                    string errMessage = string.Format("Error getting index {0} for injectionList", location);
                                    TraceLog.Write(TraceLevel.Error, errMessage, "AnalystServer");
                                }
                            }
                        }
                        finally
                        {
                            AcquityAAOConnection.injectionListLock.ReleaseMutex();
                        }
                    }
                }
            }
            elapsed.Stop();
            TraceLog.Write(TraceLevel.Info, string.Format("Duration={0}, MSG={1}", elapsed.ElapsedMilliseconds / 1000, "AAO_AAOEventDriverSampleInfo2"), "AnalystServer");

        }

        /// <summary>
        /// The interactive user's instance ignores this event. Otherwise, while lastSample is set,
        /// a status of completed with data, completed without data, or failed logs this instance
        /// off, unless the state is Running. By De Morgan's law, the first operand is true exactly
        /// when the status is one of the two completed values.
        /// </summary>
        private void AAO_AAOEventSampleChangeStatus(object pdispChangeStatus)
        {
            Stopwatch elapsed = new Stopwatch();
            elapsed.Start();
            if (this.IsInteractiveUser)
            {
                TraceLog.Write(TraceLevel.Info, "AAO_AAOEventSampleChangeStatus: IsInteractiveUser", "AnalystServer");
                return;
            }

            if (lastSample)
            {
                SampleStatusServerLib.ChangeStatus eventData = (SampleStatusServerLib.ChangeStatus)pdispChangeStatus;
                if (!(eventData.SampleStatus != SampleStatusServerLib.SAMPLE_STATUS.SAMPLE_COMPLETED_WITH_DATA &&
                    eventData.SampleStatus != SampleStatusServerLib.SAMPLE_STATUS.SAMPLE_COMPLETED_WITHOUT_DATA) || 
                    eventData.SampleStatus == SampleStatusServerLib.SAMPLE_STATUS.SAMPLE_FAILED)
                {
                    if (currentState != SystemState.Running)
                        this.Logoff();
                }
            }
            elapsed.Stop();
            TraceLog.Write(TraceLevel.Info, string.Format("Duration={0}, MSG={1}", elapsed.ElapsedMilliseconds / 1000, "AAO_AAOEventSampleChangeStatus"), "AnalystServer");

        }

        /// <summary>
        /// In the interactive user's instance, a sample whose recorded owner differs from the
        /// primary user hands the primary role to that owner, but only when UsersLoggedOn contains
        /// the owner's key. In either kind of instance, the instance that is then primary signals
        /// sampleStart.
        /// </summary>
        private void AAO_AAOEventSampleStartTime(object pdispSampleStartTime)
        {
            Stopwatch elapsed = new Stopwatch();
            elapsed.Start();
            if (this.IsInteractiveUser)
            {
                TraceLog.Write(TraceLevel.Info, "AAO_AAOEventSampleStartTime: IsInteractiveUser", "AnalystServer");
                SampleStatusServerLib.SampleStartTime eventData = (SampleStatusServerLib.SampleStartTime)pdispSampleStartTime;
                if (AcquityAAOConnection.batchOwners.ContainsKey(eventData.SampleID))
                {
                    if (AcquityAAOConnection.CurrentPrimaryUserKey != AcquityAAOConnection.batchOwners[eventData.SampleID])
                    {
                        if (AAORegManager.UsersLoggedOn.Contains(AcquityAAOConnection.batchOwners[eventData.SampleID]))
                            AcquityAAOConnection.CurrentPrimaryUserKey = AcquityAAOConnection.batchOwners[eventData.SampleID];
                        else
                        {
                        }
                    }
                }
                if (this.IsPrimaryUser)
                {
                    TraceLog.Write(TraceLevel.Info, "AAO_AAOEventSampleStartTime: IsPrimaryUser", "AnalystServer");
                    AcquityAAOConnection.sampleStart.Set();
                }
            }
            else if (this.IsPrimaryUser)
            {
                TraceLog.Write(TraceLevel.Info, "AAO_AAOEventSampleStartTime: IsPrimaryUser", "AnalystServer");
                AcquityAAOConnection.sampleStart.Set();
            }
            elapsed.Stop();
            TraceLog.Write(TraceLevel.Info, string.Format("Duration={0}, MSG={1}", elapsed.ElapsedMilliseconds / 1000, "AAO_AAOEventSampleStartTime"), "AnalystServer");

        }

        /// <summary>
        /// Only the interactive user's instance goes on; others return. Each sample ID not yet
        /// known is recorded with this instance's user key, so the first insert of an ID decides
        /// its owner. Clearing lastSample stops completion events from logging off until a new
        /// one-sample batch arrives.
        /// </summary>
        private void AAO_AAOEventInsertBatch(object pdispInsertBatch)
        {
            Stopwatch elapsed = new Stopwatch();
            elapsed.Start();
            if (!this.IsInteractiveUser)
            {
                TraceLog.Write(TraceLevel.Info, "AAO_AAOEventInsertBatch: IsInteractiveUser", "AnalystServer");
                return;
            }
            SampleStatusServerLib.BatchInfo eventData = (SampleStatusServerLib.BatchInfo)pdispInsertBatch;

            foreach (SampleStatusServerLib.SampleInfo sampleinfo in eventData)
            {
                if (!AcquityAAOConnection.batchOwners.ContainsKey(sampleinfo.UniqueSampleID))
                    AcquityAAOConnection.batchOwners.Add(sampleinfo.UniqueSampleID, AcquityAAO.GetUserKey(this.DomainName, this.UserName));
            }
            lastSample = false;
            elapsed.Stop();

            TraceLog.Write(TraceLevel.Info, string.Format("Duration={0}, MSG={1}", elapsed.ElapsedMilliseconds / 1000, "AAO_AAOEventInsertBatch"), "AnalystServer");

        }

        /// <summary>
        /// Walks the batches of the queue snapshot and logs how long the event took.
        /// </summary>
        private void AAO_AAOEventQueueSnapshot(object pdispQueueSnapshot)
        {
            Stopwatch elapsed = new Stopwatch();
            elapsed.Start();
            SampleStatusServerLib.QueueSnapshot queueSnapshot = (SampleStatusServerLib.QueueSnapshot)pdispQueueSnapshot;
            foreach (SampleStatusServerLib.BatchInfo batchInfo in queueSnapshot)
            {
                string batchVial = batchInfo.OwnerName;
            }
            elapsed.Stop();
            TraceLog.Write(TraceLevel.Info, string.Format("Duration={0}, MSG={1}", elapsed.ElapsedMilliseconds / 1000, "AAO_AAOEventQueueSnapshot"), "AnalystServer");

        }


        /// <summary>
        /// Raised by the registry monitor when a value under the LastFiles key changes, and reloads
        /// the project for this handle.
        /// </summary>
        private void registryMon_RegChanged(object sender, EventArgs e)
        {
            Trace.WriteLine("Project changed in Registry");
            this.SetAAOProject();
        }

        /// <summary>
        /// Reads the AAO object's current project and root for this handle, then sets that same
        /// pair as the project. A 1-second lock timeout skips both calls.
        /// </summary>
        private void SetAAOProject()
        {
            if (AcquityAAOConnection.AAOLock.WaitOne(1000))
            {
                try
                {
                    this.currentProjectName = AAOObject.GetAnalystProject(this.aaoHandle, out this.currentProjectRoot);
                    AAOObject.SetAAOProject(this.aaoHandle, this.currentProjectRoot, this.currentProjectName);
                }
                finally
                {
                    AcquityAAOConnection.AAOLock.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Thread of the latest injection. SendState checks whether it is alive to report Idle as
        /// still running.
        /// </summary>
        private Thread dataThread;
        /// <summary>
        /// Resets the counters, asks the instrument for the channels of the method, and builds one
        /// DataChannel per child node of the returned XML. An exception, a lock timeout or empty
        /// XML returns early: the channel list is then empty, and the axis arrays keep their
        /// earlier contents. The 2D buffer size starts from the first channel's interval and is
        /// refined per channel once headers parse.
        /// </summary>
        private void setupDataThread(string methodXML, float runtime)
        {
            num2DChannels = 0;
            pointsToAAO3D = 0;
            pointsToAAO2D = 0;
            dataChannelList = new List<DataChannel>();
            string xmlOut = string.Empty;

            try
            {

                if (AcquityAAOConnection.SystemLock.WaitOne(5000))
                {
                    try
                    {
                        xmlOut = AcquityAAOConnection.system.GetChannels(methodXML);
                    }
                    finally
                    {
                        AcquityAAOConnection.SystemLock.ReleaseMutex();
                    }
                }

            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "dataThread could not GetChannels");
                return;
            }
            if (string.IsNullOrEmpty(xmlOut)) return;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlOut);
            XmlElement root = doc.DocumentElement;
            XmlNodeList nodes = root.ChildNodes;
            DataChannel tempChannel;
            foreach (XmlNode node in nodes)
            {
                tempChannel = new DataChannel(node, runtime);
                if (tempChannel.DataFormat == DataChannel.InstrDataType.InstrData_2D_Uniform)
                    num2DChannels++;
                dataChannelList.Add(tempChannel);
            }
            if (dataChannelList.Count != 0)
                pointsToAAO2D = num2DChannels * dataChannelList[0].XSamplingInterval;

            yAxisNames = new string[dataChannelList.Count];
            yAxisUnits = new string[dataChannelList.Count];
            channelNames = new string[dataChannelList.Count];
            yAxisNames2D = new string[num2DChannels];
            yAxisUnits2D = new string[num2DChannels];
            channelNames2D = new string[num2DChannels];
            int count3D = 0;
            int count2D = 0;
            // index is the number of channels placed so far, so each pass handles the next channel
            // in list order, filling the 3D or 2D arrays in list order.
            while (count3D + count2D < dataChannelList.Count)
            {
                int index = count3D + count2D;
                if (dataChannelList[index].DataFormat == DataChannel.InstrDataType.InstrData_3D_Uniform)
                {
                    yAxisNames[count3D] = dataChannelList[index].DisplayName;
                    yAxisUnits[count3D] = dataChannelList[index].YUnits;
                    channelNames[count3D] = dataChannelList[index].Description;
                    count3D++;
                }
                else if (dataChannelList[index].DataFormat == DataChannel.InstrDataType.InstrData_2D_Uniform)
                {
                    yAxisNames2D[count2D] = dataChannelList[index].DisplayName;
                    yAxisUnits2D[count2D] = dataChannelList[index].YUnits;
                    channelNames2D[count2D] = dataChannelList[index].Description;
                    count2D++;
                }
            }
        }

        /// <summary>
        /// Static worker started once per injection with the owning instance. It polls every 250 ms
        /// until the instrument runs, returning early on Aborted or the abort flag. It then sends
        /// INJECT, and every 5 ms it pulls data for each channel, parses headers, sends 3D spectra
        /// and merged 2D samples, and counts the whole blocks still pending. When it stops, it
        /// sends READY and ends the sample list if the batch continues or the run was aborted.
        /// </summary>
        private static void collectData(object aaoConnection)
        {
            byte[] rawData = null;
            int rawDataSize = 0;
            SystemState systemState = SystemState.Idle;
            int errorCount = 0;
            long pointsRead = 0;
            AcquityAAOConnection instrument = aaoConnection as AcquityAAOConnection;
            Mutex cyanConnectionMutex = new Mutex(false, "ConnectionLock");
            bool[] headerParsed = null;
            // Starts with length 1. FillInterpolatedBuffer and Merge2DChannels replace it through
            // ref with a buffer of the size to send.
            double[] outBuffer = new double[1];

            // wait for running state
            do
            {
                Thread.Sleep(250);
                // A lock timeout reads as Idle, so the loop simply polls again.
                systemState = instrument.GetSystemState(out errorCount);
                if (systemState == SystemState.Aborted || (instrument.IsAborted == true))
                {
                    return;
                }
            }
            while (systemState != SystemState.Running);

            if (AcquityAAOConnection.AAOLock.WaitOne(1000))
            {
                try
                {
                    // The AAO object is told of the injection only once the instrument reports
                    // Running.
                    AAOObject.SendSync(instrument.aaoHandle, AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_INJECT, 0);
                    AAOObject.SendBriefStatus(instrument.aaoHandle,
                        AAO_ENUM_DEVSTATUS.AAO_DEVST_QUEUED,
                        AAO_ENUM_METHODSTATUS.AAO_METST_ILLEGALCHANNEL);
                }
                finally
                {
                    AcquityAAOConnection.AAOLock.ReleaseMutex();
                }
            }

            // The list reference is taken once. A later injection's setupDataThread assigns a new
            // list to the instance, and this thread keeps its own.
            List<DataChannel> channelList = instrument.dataChannelList;

            headerParsed = new bool[channelList.Count];
            for (int i = 0; i < channelList.Count; i++) headerParsed[i] = false;
            bool sendFlag = true;
            bool isDataPending;
            do
            {
                Thread.Sleep(5);
                systemState = instrument.GetSystemState(out errorCount);

                for (int i = 0; i < channelList.Count; i++)
                {
                    // Each pass appends whatever bytes the instrument has for the channel. Until
                    // the channel's header parses, the data is only buffered.
                    AcquityAAOConnection.system.GetData(channelList[i].ChannelID, out rawDataSize, out rawData);
                    channelList[i].AppendData(rawData, rawDataSize);
                    if (!headerParsed[i])
                    {
                        if (channelList[i].ParseHeader())
                        {
                            headerParsed[i] = true;
                            if (channelList[i].DataFormat == DataChannel.InstrDataType.InstrData_2D_Uniform)
                            {
                                // When a 2D header parses, the buffer size is recomputed from that
                                // channel's interval. For example, an interval of 5 with 3
                                // channels of 2D data gives 15.
                                instrument.pointsToAAO2D = channelList[i].XSamplingInterval * instrument.num2DChannels;
                            }
                        }
                    }
                    else
                    {
                        // 2D data is not sent per channel; it is merged below once every header
                        // has parsed.
                        if (channelList[i].DataFormat == DataChannel.InstrDataType.InstrData_2D_Uniform)
                        {

                        }
                        else
                        {
                            if (channelList[i].DataFormat == DataChannel.InstrDataType.InstrData_3D_Uniform)
                            {
                                channelList[i].InterpolateData();
                                // No spectrum is complete yet, so there is nothing to send.
                                if (channelList[i].AAOSignalDataWavelengths == null)
                                    continue;
                                instrument.pointsToAAO3D = channelList[i].AAOSignalDataWavelengths.Length * channelList[i].XSamplingInterval;

                                // This is true only when the interpolated buffer holds a full
                                // block of pointsToAAO3D values, which are then sent as DAD data.
                                if (channelList[i].FillInterpolatedBuffer(instrument.pointsToAAO3D, ref outBuffer))
                                {
                                    if (AcquityAAOConnection.AAOLock.WaitOne(1000))
                                    {
                                        try
                                        {
                                            AAOObject.LogExtDADData(instrument.aaoHandle, 0, channelList[i].InterpolatedSpectralStart,
                                                    channelList[i].AAOSpectralStop, channelList[i].AAOSpectralStep,
                                                    (float)channelList[i].XSamplingInterval, channelList[i].AAONumSignals,
                                                    channelList[i].AAOSignalDataWavelengths, channelList[i].XSamplingInterval, outBuffer);
                                        }
                                        catch (Exception ex)
                                        {
                                            TraceLog.WriteException(ex, "Could not Log DAD data.");
                                        }
                                        finally
                                        {
                                            AcquityAAOConnection.AAOLock.ReleaseMutex();
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                // ADC data waits until every channel's header, 3D ones included, has parsed, and
                // the list must not be empty.
                if (AllTrue(headerParsed) && channelList.Count != 0)
                {
                    // False until every 2D channel holds at least one interval of points. If it is
                    // true, the interleaved block is sent, using the first channel's interval for
                    // all of them.
                    if (Merge2DChannels(channelList, instrument.pointsToAAO2D, ref outBuffer))
                    {
                        if (AcquityAAOConnection.AAOLock.WaitOne(1000))
                        {
                            try
                            {
                                AAOObject.LogExtADCData(instrument.aaoHandle, instrument.num2DChannels, (float)channelList[0].XSamplingInterval, instrument.yAxisNames2D, instrument.yAxisUnits2D, instrument.channelNames2D, channelList[0].XSamplingInterval, outBuffer);
                            }
                            catch (Exception ex)
                            {
                                TraceLog.WriteException(ex, "Could not Log ADC data.");
                            }
                            finally
                            {
                                AcquityAAOConnection.AAOLock.ReleaseMutex();
                            }
                        }
                    }
                }
                // Counts whole blocks still buffered. Integer division makes partial blocks count
                // as zero: a 2D channel with 25 points and an interval of 10 counts 2. 3D channels
                // whose wavelengths are not yet known are left out.
                pointsRead = 0;

                foreach (DataChannel channel in channelList)
                {
                    if (channel.DataFormat == DataChannel.InstrDataType.InstrData_2D_Uniform)
                        pointsRead += channel.PointsToRead2D() / channel.XSamplingInterval;
                    else if (channel.AAOSignalDataWavelengths != null)
                        pointsRead += channel.PointsToRead3D() / (channel.AAOSignalDataWavelengths.Length * channel.XSamplingInterval);
                }
                isDataPending = pointsRead > 0;
                // With no channels, nothing is pending, so the loop lasts only while the
                // instrument is Running.
                if (channelList.Count == 0)
                {
                    isDataPending = false;
                }

                // The loop continues while the instrument runs or whole blocks remain, and stops
                // at the first pass that sees the abort flag.
                sendFlag = (systemState == SystemState.Running || isDataPending) && !instrument.isAborted;

            } while (sendFlag);

            if (AcquityAAOConnection.AAOLock.WaitOne(1000))
            {
                try
                {
                    // READY and the QUEUED/PRERUN pair report the end of the injection to the AAO
                    // object.
                    AAOObject.SendSync(instrument.aaoHandle, AAO_ENUM_DRIVERSYNCMSG.AAO_ENUM_DRIVERSYNCMSG_READY, 0);
                    AAOObject.SendBriefStatus(instrument.aaoHandle,
                        AAO_ENUM_DEVSTATUS.AAO_DEVST_QUEUED,
                        AAO_ENUM_METHODSTATUS.AAO_METST_PRERUN);
                }
                finally
                {
                    AcquityAAOConnection.AAOLock.ReleaseMutex();
                }
            }
            try
            {
                // The sample list is ended when the batch was BEGIN or MIDDLE, or when the run was
                // aborted; an error is logged.
                if (lastRunningSample || instrument.isAborted)
                    AcquityAAOConnection.system.EndSampleList();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Error in End Sample List: ");
            }
            TraceLog.Write(TraceLevel.Error, "Done collecting data", "ANALYST");
        }

        /// <summary>
        /// Returns true for an empty array. The caller also requires a non-empty channel list.
        /// </summary>
        private static bool AllTrue(bool[] inArray)
        {
            foreach (bool b in inArray)
                if (b == false) return false;
            return true;
        }

        /// <summary>
        /// Allocates a fresh buffer of numPoints values, even when it returns false. It fails if
        /// any 2D channel holds less than one interval of points. Otherwise it fills the buffer
        /// round-robin, one point from each 2D channel in list order per round. With channels A and
        /// B and an interval of 3, numPoints is 6, and the buffer reads A0 B0 A1 B1 A2 B2. With no
        /// 2D channels, numPoints is 0 and the buffer is empty.
        /// </summary>
        private static bool Merge2DChannels(List<DataChannel> list, int numPoints, ref double[] outBuffer)
        {
            outBuffer = new double[numPoints];
            foreach (DataChannel channel in list)
            {
                if (channel.DataFormat == DataChannel.InstrDataType.InstrData_2D_Uniform)
                    if (channel.PointsToRead2D() < channel.XSamplingInterval) return false;
            }
            for (int index = 0; index < numPoints; )
            {
                foreach (DataChannel channel in list)
                {
                    if (channel.DataFormat == DataChannel.InstrDataType.InstrData_2D_Uniform)
                    {
                        outBuffer[index] = channel.ReadPoint();
                        ++index;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces each entry of oldDataRates with the entry at the same index in newDataRates, in
        /// array order. Each String.Replace swaps every occurrence, and later entries see the
        /// result of earlier ones. newDataRates must be at least as long as oldDataRates, since
        /// oldDataRates sets the count.
        /// </summary>
        private void ChangeDataRates(ref string methodXmlIn, string[] oldDataRates, string[] newDataRates)
        {
            for (int i = 0; i < oldDataRates.Length; i++)
            {
                methodXmlIn = methodXmlIn.Replace(oldDataRates[i], newDataRates[i]);
            }
        }

        /// <summary>
        /// Paired by index with AAODataRates: the channel counts 0 become 1, and each CURVETID
        /// value is swapped for its partner at the same position.
        /// </summary>
        string[] nonAAODataRates = new[]
                                       {
                                           "<ADCChannels>0</ADCChannels>", 
                                           "<UVVisChannels>0</UVVisChannels>",
                                           "<CURVETID>0002100100014_0001_+0000</CURVETID>",
                                           "<CURVETID>0002100100005_0001_+0000</CURVETID>",
                                           "<CURVETID>0002100100009_0001_+0000</CURVETID>",
                                           "<CURVETID>0002100100013_0001_+0000</CURVETID>"
                                       };

        string[] AAODataRates = new[]  
                                       { 
                                           "<ADCChannels>1</ADCChannels>", 
                                           "<UVVisChannels>1</UVVisChannels>",
                                           "<CURVETID>0002100100006_0001_+0000</CURVETID>",
                                           "<CURVETID>0002100100007_0001_+0000</CURVETID>",
                                           "<CURVETID>0002100100008_0001_+0000</CURVETID>",
                                           "<CURVETID>0002100100011_0001_+0000</CURVETID>"
                                       };

        /// <summary>
        /// Does nothing for an empty method string. Otherwise the XML must parse, or LoadXml
        /// throws. The method is printed as CSV through the printer client and flattened to one
        /// line. The volume of the current injection is put in front, and the text is sent to the
        /// AAO object as application info under AAOLock.
        /// </summary>
        private void LogSampleInfo(string methodXml)
        {
            XmlDocument doc = new XmlDocument();

            if (methodXml != string.Empty)
            {
                // For a volume of 5 this gives ",Injection Volume:5.0 uL,,".
                string xmlInjectionVolume = ",Injection Volume:" + this.currentInjectionVolume.ToString("F1") + " uL,,";
                doc.LoadXml(methodXml);
                XmlElement root = doc.DocumentElement;
                string printMethodXml = AcquityAAOConnection.printer.PrintMethod(methodXml, PrintFormat.FormatCsv);
                // Turning each CRLF into a comma makes the whole printout a single comma-separated
                // line.
                printMethodXml = printMethodXml.Replace("\r\n", ",");
                
                printMethodXml = xmlInjectionVolume + printMethodXml;

                if (AcquityAAOConnection.AAOLock.WaitOne(1000))
                {
                    try
                    {
                        AAOObject.LogExtAppInfo(this.aaoHandle, 0, printMethodXml);
                    }
                    finally
                    {
                        AcquityAAOConnection.AAOLock.ReleaseMutex();
                    }
                }
            }
        }
    }
}
