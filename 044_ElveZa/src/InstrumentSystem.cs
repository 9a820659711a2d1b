/*
 * Drives a set of remoted instruments as one system. Each request is fanned out over every entry
 * of the remote object's interface array, each per-instrument failure is logged and swallowed, and
 * most loops sleep 50 ms between instruments. The remote object is handed over through
 * InitializeRemote, then Initialize reads options and identifies instruments; SetupMethod, Run,
 * GetState, GetChannels and GetData then form the per-injection cycle. RunSampleSet starts a
 * worker thread that walks the injection rows of the run information, runs each injection and
 * polls state and channel data, while StopSampleSet, PauseSampleSet and ResumeSampleSet signal it
 * through shared ManualResetEvent fields. Errors gathered while polling accumulate in one XML
 * document until SetupMethod or Reset clears them.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using INSTRUMENTIFCLib;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// This class implements the IInstrumentSystem interface for the Console
    /// </summary>
    public class InstrumentSystem : MarshalByRefObject, IInstrumentSystem, IInternalInstrumentSystem
    {
        #region Constants

        // Max is 80 bytes per reading (10 autosamplers x 8 bytes each)
        // Rounded up to 1,000,000 bytes = 12,500 readings
        // At 50 ms per reading, this equals about 10.5 minutes of data
        private const int MaxDataBytes = 1000000;

        #endregion

        #region Members

        /// <summary>
        /// Holds the method dictionary and the run information XML for the sample set started by
        /// RunSampleSet. ExecuteSampleSet looks methods up by each row's Method text, so the keys
        /// are method names and the values are method XML. Run treats a non-null instance as the
        /// sign that a sample set is active when deciding whether to fall back to TriggerMethod
        /// because no autosampler injected.
        /// </summary>
        protected class SampleSetInfo
        {
            public Dictionary<string, string> methods;
            public string runInformation;

            public SampleSetInfo(Dictionary<string, string> methodsIn, string runInformationIn)
            {
                methods = methodsIn;
                runInformation = runInformationIn;
            }
        }

        /// <summary>
        /// Ties one channel ID to the detector that reported it and to that detector's own channel
        /// number, so GetData can call back into the right detector. Only GetChannels creates these
        /// entries.
        /// </summary>
        private struct DataChannel
        {
            public IDetector detector;
            public uint channelNumber;
        }

        /// <summary>
        /// Signalled by Stop. Run, ConditionColumn and Equilibrate each replace it with a fresh
        /// unsignalled event at their start and poll it between phases, so a stop cancels only the
        /// phase sequence that is current when Stop is called.
        /// </summary>
        private ManualResetEvent m_EventStopReceived;
        /// <summary>
        /// Signalled by StopSampleSet. The worker in ExecuteSampleSet checks it to leave its
        /// polling loops and, while paused, waits on it alongside the resume event.
        /// </summary>
        private ManualResetEvent m_EventStopImmediateReceived;
        /// <summary>
        /// Checked with a zero timeout after each injection in ExecuteSampleSet. When it is set,
        /// the worker stops before the next injection, even within the same row.
        /// </summary>
        private ManualResetEvent m_EventStopAfterInjectionReceived;
        /// <summary>
        /// Checked with a zero timeout after the last injection of each row. When it is set,
        /// ExecuteSampleSet stops before it starts the next row.
        /// </summary>
        private ManualResetEvent m_EventStopAfterLineReceived;
        /// <summary>
        /// Set by PauseSampleSet and reset by ResumeSampleSet, or by the worker after it resumes.
        /// Run only records Paused when it sees this event. The worker thread is the only place a
        /// pause actually blocks, and it does so between injections.
        /// </summary>
        private ManualResetEvent m_EventPauseReceived;
        /// <summary>
        /// Set by ResumeSampleSet. The paused worker wakes on it through WaitAny and then resets it
        /// together with the pause event, so the next pause waits again.
        /// </summary>
        private ManualResetEvent m_EventResumeReceived;

        /// <summary>
        /// Every instrument loop dereferences this field, so InitializeRemote must run before any
        /// member that iterates the instruments. Until then those calls throw
        /// NullReferenceException.
        /// </summary>
        private IRemote iRemote = null;  // Must deal with .NET weirdness where object other than 
        // the one in GetInstrumentSystemObject() comes back null

        private bool wasRunStarted = false;

        /// <summary>
        /// Rebuilt from scratch on every GetChannels call and read by GetData. Data for a channel
        /// can therefore be fetched only after a GetChannels call that listed that channel.
        /// </summary>
        private Dictionary<string, DataChannel> channelsTable = new Dictionary<string, DataChannel>();
        /// <summary>
        /// Names of instruments already passed to Identify. A later Initialize call skips them, so
        /// each named instrument is identified once per object.
        /// </summary>
        private ArrayList hasInstrumentBeenIdentified = new ArrayList();
        /// <summary>
        /// Collects Error elements under the single Errors root created in the constructor.
        /// GetState appends instrument errors and SetupMethod appends system errors. SetupMethod
        /// and Reset empty it, and GetState reports its child count as the error count.
        /// </summary>
        private XmlDocument errorsXml = new XmlDocument();

        /// <summary>
        /// Progress of the current sample set as reported by GetInjectionStatus. ExecuteSampleSet
        /// updates the row, location and injection numbers as it goes, and ResetInjectionStatus
        /// sets all four back to zero or empty when the set ends or Stop is called.
        /// </summary>
        private int currentRow = 0;
        private string currentLocation = "";
        private int currentInjection = 0;
        private int totalInjections = 0;

        /// <summary>
        /// Passed to each instrument's SetupMethod as 0 when true and 1 when false. Equilibrate
        /// clears it around its SetupMethod call and restores it in a finally block, so later
        /// setups get the default again.
        /// </summary>
        private bool setupMethodRunEvents = true;

        /// <summary>
        /// Created by RunSampleSet and read by ExecuteSampleSet on the worker thread. Run also
        /// reads it to choose its no-autosampler fallback.
        /// </summary>
        protected SampleSetInfo ssi = null;
        private LogWriter logWriter = null;

        /// <summary>
        /// Built lazily from each editor's root XML element name to the instrument's display name,
        /// and handed to the method comparer. It is built once from the interfaces present at the
        /// first MethodDifferences call and never rebuilt.
        /// </summary>
        private Dictionary<string, string> xmlToNameDictionary = null;

        /// <summary>
        /// Maps an instrument type short name to its localized display name and is filled from the
        /// registry in Initialize. Lookups use the indexer, so an instrument type absent from the
        /// registry throws KeyNotFoundException inside whichever per-instrument try block did the
        /// lookup, and that instrument is then logged and skipped.
        /// </summary>
        private Dictionary<string, string> instrumentNames = new Dictionary<string, string>();

        /// <summary>
        /// Set from the RunTimeInMethod option. It selects bit 1 of the Identify flag, and it makes
        /// PrintMethod put a single Run Time line at the top of text output.
        /// </summary>
        private bool runTimeInMethod = false;
        /// <summary>
        /// Set from the HideAdditionalDataTabs option. PrintMethod uses it to turn Instrument
        /// format requests into Labels.
        /// </summary>
        private bool hideAdditionalDataTabs = false;

        /// <summary>
        /// Read through CurrentSampleSetState. It is written by the worker thread and also by the
        /// calling thread in ResumeSampleSet and Run.
        /// </summary>
        private SampleSetState currentSampleSetState = SampleSetState.Stopped;

        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        public InstrumentSystem()
        {
            // Create root element
            XmlNode root = errorsXml.CreateElement("Errors");
            // The Errors root must exist before anything else touches errorsXml, because
            // CreateErrorXml, CreateSystemError and ClearErrors all work through DocumentElement.
            // The log writer takes its context from the static remote reference rather than from
            // iRemote, which is still null at this point.
            errorsXml.AppendChild(root);

            // The default factory calls this constructor before it's instantiated
            // the service
            logWriter = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializer
        /// </summary>
        /// <param name="remoteObject">remote object</param>
        public void Initialize(Object remoteObject)
        {
        }

        /// <summary>
        /// Initializer
        /// </summary>
        /// <param name="options">Xml identifying options for creating the GUID</param>
        public void Initialize(String options)
        {
            // Sets the thread culture, loads registry names and then reads the options.
            // HideAdditionalDataTabs and RunTimeInMethod are required: if either element is
            // missing, the indexer returns null, the InnerText access throws, and the outer catch
            // logs the options text and skips instrument identification entirely. MachineName,
            // SystemName and Instruments are optional and are parsed in their own try block, whose
            // failure leaves them null.
            try
            {
                // Must do this for threads created by us (they don't bring over threadstate from the remote process)
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en", true);
                // This and the UI culture above affect any formatting and parsing on this thread
                // that does not name a culture explicitly. The numeric XML parsing elsewhere in
                // this class passes invariant format info instead.
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-CA");

                // Must come before identification so that later lookups in instrumentNames see the
                // registry entries. It returns quietly when the registry key is absent, which
                // leaves the map empty.
                GetInstrumentNames();

                XmlDocument optionsXml = new XmlDocument();
                optionsXml.XmlResolver = null;
                // With XmlResolver set to null, loading the options text does not resolve external
                // DTDs or entities.
                optionsXml.LoadXml(options);

                XmlNode root = optionsXml.DocumentElement;

                string hideAdditionalDataTabs = root["HideAdditionalDataTabs"].InnerText;
                // The comparison goes through ToUpper, so true, True and TRUE all enable the flag.
                // Any other text, including empty text, leaves it false.
                this.hideAdditionalDataTabs = (hideAdditionalDataTabs.ToUpper() == "TRUE");

                string runTimeInMethodStr = root["RunTimeInMethod"].InnerText;
                string[] instruments = null;
                string MACHINENAME = null;
                string SYSTEMNAME = null;
                try
                {
                    XmlNode n;
                    n = optionsXml.DocumentElement.SelectSingleNode("./MachineName");
                    if (n != null)
                    {
                        MACHINENAME = n.InnerText;
                    }
                    n = optionsXml.DocumentElement.SelectSingleNode("./SystemName");
                    if (n != null)
                    {
                        SYSTEMNAME = n.InnerText;
                    }
                    // Each child of Instruments contributes its InnerText in document order. An
                    // empty Instruments element gives a zero-length array, and that later prevents
                    // the SetSystemComponents call.
                    n = optionsXml.DocumentElement.SelectSingleNode("./Instruments");
                    if (n != null)
                    {
                        XmlNodeList instrumentNodes = n.ChildNodes;
                        instruments = new string[instrumentNodes.Count];
                        for (int i=0;i<instrumentNodes.Count;i++)
                        {
                            instruments[i] = instrumentNodes.Item(i).InnerText;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This is only for new additions, don't throw an exception
                    // It is OK to ignore this and use pre-existing assumptions
                }

                // Uses the same case-insensitive test as the tab option. A field already true
                // stays true, because nothing here sets it back to false.
                if (runTimeInMethodStr.ToUpper() == "TRUE")
                {
                    runTimeInMethod = true;
                }

                // Identify the instruments.  If a UI was created already, it will have created the information, so don't do it again.
                foreach (IInstrumentBase instrumentBase in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IInstrumentInterfaces instrumentInterfaces = instrumentBase as IInstrumentInterfaces;
                        if (instrumentInterfaces != null)
                        {
                            IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                            if (instrumentIf != null && !hasInstrumentBeenIdentified.Contains(instrumentBase.Name))
                            {
                                // Builds a bit mask for Identify: bit 1 when the run time comes
                                // from the method, and bit 2 when the instrument name contains the
                                // uppercase text DUMMY. For example, RunTimeInMethod true and a
                                // name containing DUMMY give 1 | 2 = 3, while neither gives 0. The
                                // name match is case-sensitive, so dummy in lowercase does not set
                                // bit 2.
                                int useAlternateIdentifyMethodAndForDummyInstrument = 0;
                                if (runTimeInMethod)
                                {
                                    useAlternateIdentifyMethodAndForDummyInstrument = 1;
                                }
                                if (instrumentBase.Name.Contains("DUMMY"))
                                {
                                    useAlternateIdentifyMethodAndForDummyInstrument |= 2;
                                }
                                instrumentIf.Identify(instrumentBase.Name, useAlternateIdentifyMethodAndForDummyInstrument);
                                // The name is recorded only after Identify returns. If Identify
                                // throws, the name is not added, so a later Initialize call tries
                                // that instrument again.
                                hasInstrumentBeenIdentified.Add(instrumentBase.Name);
                                // System components are pushed only when the system name, the
                                // machine name and at least one instrument entry were all
                                // supplied. Otherwise the call is skipped for every instrument.
                                if (
                                    (!string.IsNullOrEmpty(SYSTEMNAME)) && 
                                    (!string.IsNullOrEmpty(MACHINENAME)) && 
                                    (instruments != null) &&
                                    (instruments.Length>0)
                                    )
                                {
                                    instrumentIf.SetSystemComponents(SYSTEMNAME,MACHINENAME,instruments.Length,instruments);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure for one instrument is logged and the loop moves on, so one bad
                        // instrument does not stop the others from being identified.
                        String methodLine = String.Format("InstrumentSystem.Initialize - Error calling Identify on {0}", instrumentBase.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }
                }

            }
            catch (Exception ex)
            {
                String methodLine = String.Format("InstrumentSystem.Initialize - Error reading options: {0}", options);
                TraceLog.WriteException(ex, methodLine);
            }
        }

        /// <summary>
        /// Setup the method
        /// </summary>
        /// <param name="methodXml">method</param>
        public void SetupMethod(String methodXml)
        {
            // Clears the accumulated errors first, so the error count seen after setup reflects
            // only this method and later polls. It then splits the combined method document: each
            // editor-capable instrument gets the child element named by its RootXmlElement, with
            // the top-level RunTime copied in, and that fragment goes to its instrument interface.
            ClearErrors();

            XmlDocument methodDoc = new XmlDocument();
            methodDoc.XmlResolver = null;
            methodDoc.LoadXml(methodXml);

            // Unlike the per-instrument loop, this part is not guarded. Malformed method text, or
            // a missing top-level RunTime element that makes SelectSingleNode return null, throws
            // out to the caller. Run, ConditionColumn and Equilibrate catch that in their outer
            // try blocks.
            string runTime = methodDoc.DocumentElement.SelectSingleNode("./RunTime").InnerText;

            // Different instruments have methods of different types, and could have the same root XmlElement name
            foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
            {
                try
                {
                    IEditorManager iEditorManager = instrument as IEditorManager;
                    if (iEditorManager != null)
                    {
                        string xpath = String.Format("./{0}", iEditorManager.RootXmlElement);
                        XmlNode method = methodDoc.DocumentElement;
                        XmlNode methodRoot = method.SelectSingleNode(xpath);

                        if (methodRoot != null)
                        {
                            // Overwrites the fragment's RunTime with the top-level value so that
                            // every instrument gets the same run time. The fragment must already
                            // contain a RunTime child; if it does not, the indexer returns null,
                            // and the catch below logs this instrument and moves on.
                            methodRoot["RunTime"].InnerText = runTime;
                            string methodRootXml = methodRoot.OuterXml;

                            IInstrumentInterfaces iInstrumentInterfaces = instrument as IInstrumentInterfaces;

                            if (iInstrumentInterfaces != null)
                            {
                                IInstrument2 iInstrumentIf = iInstrumentInterfaces.InstrumentInterface;
                                if (iInstrumentIf != null)
                                {
                                    // Low-level events are never suppressed here. The fourth
                                    // argument is the inverse of setupMethodRunEvents, so a normal
                                    // setup passes 0 and Equilibrate passes 1.
                                    sbyte supressLowLevelEvents = 0;
                                    iInstrumentIf.SetupMethod(methodRootXml, supressLowLevelEvents, setupMethodRunEvents ? (sbyte)0 : (sbyte)1, null);
                                }

                                IDetector iDetectorIf = iInstrumentInterfaces.DetectorInterface;
                                if (iDetectorIf != null)
                                {
                                    // The detector is handed the same fragment, but the count and
                                    // pointer it returns stay local to this block. The channel
                                    // table itself is built only by the public GetChannels method.
                                    int count = 0;
                                    IntPtr ptr = IntPtr.Zero;
                                    iDetectorIf.GetChannels(methodRootXml, out count, out ptr);
                                }
                            }
                        }
                        else
                        {
                            // A missing fragment is recorded as a Fatal system error rather than
                            // thrown. Setup then continues for the other instruments, and the
                            // error surfaces through Errors and the count from GetState.
                            CreateSystemError(String.Format("Method missing for {0}", instrumentNames[instrument.InstrumentType]));
                        }
                    }
                }
                catch (Exception ex)
                {
                    String methodLine = String.Format("InstrumentSystem.Setup - Error setting up {0}", instrument.InstrumentType);
                    TraceLog.WriteException(ex, methodLine);
                }

            }
        }

        /// <summary>
        /// Execute the method
        /// </summary>
        /// <param name="method">method</param>
        /// <param name="runInformation">run information</param>
        public void Run(String method, String runInformation)
        {
            // Performs one injection as a fixed sequence of phases. It sets up the method, waits
            // for every instrument to reach method conditions, enables a run controlled by run
            // time, and waits until each instrument reports Injecting. It then draws the sample
            // through the first autosampler or, when there is none, triggers every instrument.
            // Between phases it returns early if the stop event is set, while the pause event only
            // records Paused here and never blocks. Every failure is logged rather than thrown.
            try
            {
                // Create Stop event
                m_EventStopReceived = new ManualResetEvent(false);
                // Fresh events are created on each call, so a stop or pause signalled before this
                // call does not carry over into this injection. The worker thread reads the pause
                // field anew each time, so it watches this new event from now on.
                m_EventPauseReceived = new ManualResetEvent(false);

                SetupMethod(method);

                XmlDocument runDoc = new XmlDocument();
                runDoc.XmlResolver = null;
                runDoc.LoadXml(runInformation);

                XmlNodeList list = runDoc.DocumentElement.SelectNodes("./Injection");
                // The run time comes from the first Injection element only. If the run information
                // has no Injection element, list[0] is null, and the outer catch logs a general
                // error after the method has already been set up, without running anything.
                XmlNode RunTimeNode = list[0].SelectSingleNode("RunTime");
                float runTime = 0;
                if (RunTimeNode != null)
                    runTime = Convert.ToSingle(RunTimeNode.InnerText, NumberFormatInfo.InvariantInfo);

                // WaitAll on a one-element array with a 100 ms timeout returns true only if that
                // event is set, so each check is a bounded poll. A stop check followed by a pause
                // check therefore costs up to 200 ms when neither event is set.
                if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventStopReceived }, 100))
                    return;
                if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventPauseReceived }, 100))
                    currentSampleSetState = SampleSetState.Paused;

                foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                        if (instrumentInterfaces != null)
                        {
                            IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                            // Wait till the instrument has reached previous method's conditions
                            if (instrumentIf != null)
                            {
                                // Polls each instrument in turn until it reports being at method
                                // conditions. While it is not there, each pass waits up to 200 ms
                                // on the two events plus 50 ms of sleep. The loop has no upper
                                // limit and ends only when the instrument gets there, throws, or
                                // Stop is signalled.
                                bool atMethodConditions = false;
                                do
                                {
                                    sbyte atConditions = 0;
                                    instrumentIf.AtMethodConditions(out atConditions);
                                    atMethodConditions = Convert.ToBoolean(atConditions);

                                    if (!atMethodConditions)
                                    {
                                        if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventStopReceived }, 100))
                                            return;
                                        if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventPauseReceived }, 100))
                                            currentSampleSetState = SampleSetState.Paused;
                                    }
                                    Thread.Sleep(50); // Need in case it stops when at conditions
                                } while (!atMethodConditions);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.Run - Error calling AtMethodConditions on {0}", instrument.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }
                }

                if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventStopReceived }, 100))
                    return;
                if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventPauseReceived }, 100))
                    currentSampleSetState = SampleSetState.Paused;

                foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                        if (instrumentInterfaces != null)
                        {
                            IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                            if (instrumentIf != null)
                            {
                                // A value of 1 marks the run as controlled by run time, using the
                                // time parsed above. ConditionColumn and Equilibrate pass 0
                                // instead.
                                sbyte runTimeControlled = 1;
                                instrumentIf.EnableRun(runTimeControlled, runTime);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.Run - Error calling EnableRun on {0}", instrument.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }

                    Thread.Sleep(50);
                }

                if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventStopReceived }, 100))
                    return;
                if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventPauseReceived }, 100))
                    currentSampleSetState = SampleSetState.Paused;

                foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                        if (instrumentInterfaces == null)
                            continue;

                        IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;

                        // Waits for each instrument in turn to report Injecting. An Error or
                        // Offline status ends Run at once without any injection. An entry that is
                        // not IInstrumentInterfaces is skipped by continue, and a null instrument
                        // interface throws on GetStatus, which is logged before the loop moves on.
                        _InstrStatus instrumentStatus = _InstrStatus.InstrStatus_Ready;
                        do
                        {
                            sbyte lowLevelEvents = 0;
                            instrumentIf.GetStatus(out instrumentStatus, out lowLevelEvents);

                            ///////////////////////////////////////////////////////////////
                            // Need to break in case there was an error and the run stopped
                            if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventStopReceived }, 100))
                                return;
                            if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventPauseReceived }, 100))
                                currentSampleSetState = SampleSetState.Paused;
                            if (instrumentStatus == _InstrStatus.InstrStatus_Error ||
                                instrumentStatus == _InstrStatus.InstrStatus_Offline)
                            {
                                return;
                            }
                            /////////////////////////////////////////////////
                        }
                        while (instrumentStatus != _InstrStatus.InstrStatus_Injecting); // Loop until injecting or error
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.Run - Error getting status for {0}", instrument.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }

                    Thread.Sleep(50);
                }

                if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventStopReceived }, 100))
                    return;
                if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventPauseReceived }, 100))
                    currentSampleSetState = SampleSetState.Paused;


                // Inject
                bool bInjected = false;
                // Injection uses only the first instrument that exposes an autosampler. bInjected
                // is set before the draw and the break comes after the sleep, so even a failed
                // DrawSample on that autosampler ends the search and rules out the fallback below.
                // Source volume and location come from the first Injection element and are
                // required. The second Injection element, which ExecuteSampleSet fills with the
                // next injection's location, volume and run time, supplies the destination.
                foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                        IAutoSampler autosampler = instrumentInterfaces.AutosamplerInterface;
                        if (autosampler != null)
                        {
                            bInjected = true;
                            if (list != null)
                            {
                                _InstrSampleInjection sourceVial = new _InstrSampleInjection();
                                sourceVial.volume = Convert.ToSingle(list[0].SelectSingleNode("Volume").InnerText, NumberFormatInfo.InvariantInfo);
                                sourceVial.sampleLocation = list[0].SelectSingleNode("Location").InnerText;
                                _InstrSampleInjection destinationVial = new _InstrSampleInjection();
                                // list[1] is null when the run information holds a single
                                // Injection element, which leaves the destination as constructed.
                                // An empty destination Volume is also left unset rather than
                                // passed to the conversion, which would fail on empty text.
                                if (list[1] != null)
                                {
                                    XmlNode destVolumeXml = list[1].SelectSingleNode("Volume");
                                    if (destVolumeXml != null && !String.IsNullOrEmpty(destVolumeXml.InnerText))
                                        destinationVial.volume = Convert.ToSingle(destVolumeXml.InnerText, NumberFormatInfo.InvariantInfo);

                                    XmlNode destLocationXml = list[1].SelectSingleNode("Location");
                                    if (destLocationXml != null)
                                        destinationVial.sampleLocation = destLocationXml.InnerText;
                                }
                                autosampler.DrawSample(sourceVial, 0, destinationVial);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.Run - Error calling DrawSample on {0}", instrument.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }
                    Thread.Sleep(50);
                    if (bInjected)
                    {
                        break;
                    }
                }

                // Inject with no vial info
                if (!bInjected && ssi != null)
                {
                    // Runs only when no autosampler was found and a sample set is active. In that
                    // case every instrument is triggered in order. A direct Run call outside a
                    // sample set, with no autosampler, therefore injects nothing.
                    foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
                    {
                        try
                        {
                            IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                            IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                            instrumentIf.TriggerMethod();
                        }
                        catch (Exception ex)
                        {
                            String methodLine = String.Format("InstrumentSystem.InjectImmediate - Error calling TriggerMethod on {0}", instrument.InstrumentType);
                            TraceLog.WriteException(ex, methodLine);
                        }
                        Thread.Sleep(50);
                    }
                }
            }
            catch (Exception ex)
            {
                String methodLine = String.Format("InstrumentSystem.Run - General error running");
                TraceLog.WriteException(ex, methodLine);
            }
        }

        /// <summary>
        /// Stop execution
        /// </summary>
        public void Stop()
        {
            // Signals the stop event first, so that a Run, ConditionColumn or Equilibrate polling
            // it leaves at its next check. It then clears the injection status and tells every
            // instrument to stop immediately. The null check covers a Stop call made before any
            // run created the event.
            if (m_EventStopReceived != null)
                m_EventStopReceived.Set();

            ResetInjectionStatus();

            // Stop each instrument
            foreach (IInstrumentBase i in iRemote.RemoteInterfaces)
            {
                try
                {
                    // An entry without IInstrumentInterfaces makes the next line throw
                    // NullReferenceException, which the catch logs before moving to the next
                    // instrument.
                    IInstrumentInterfaces instrumentInterfaces = i as IInstrumentInterfaces;

                    IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                    instrumentIf.Stop(_InstrStopType.InstrStopType_Immediately);
                }
                catch (Exception ex)
                {
                    String methodLine = String.Format("InstrumentSystem.Stop - Error stopping {0}", i.InstrumentType);
                    TraceLog.WriteException(ex, methodLine);                   
                }
            }
        }

        /// <summary>
        /// Start a sample list
        /// </summary>
        /// <param name="sampleList">name of the sample list</param>
        /// <param name="userName">user name</param>
        /// <param name="system">system name</param>
        /// <returns>true = receptivity achieved</returns>
        public Boolean StartSampleList(String sampleList, String userName, String system)
        {
            // Create the input string
            StringWriter writer = new StringWriter();
            // Builds a Requestor element with User, System and SampleSet children and offers that
            // same text to every instrument through RequestExclusive.
            XmlTextWriter xmlWriter = new XmlTextWriter(writer);
            xmlWriter.Formatting = Formatting.Indented;
            xmlWriter.WriteStartElement("Requestor");
            xmlWriter.WriteElementString("User", userName);
            xmlWriter.WriteElementString("System", system);
            xmlWriter.WriteElementString("SampleSet", sampleList);
            xmlWriter.WriteEndElement();
            string requestor = writer.ToString();

            // Request that every IInstrument2 gets exclusive use
            foreach (IInstrumentBase i in iRemote.RemoteInterfaces)
            {
                try
                {
                    IInstrumentInterfaces instrumentInterfaces = i as IInstrumentInterfaces;
                    if (instrumentInterfaces != null)
                    {
                        IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                        if (instrumentIf != null)
                        {
                            sbyte receivityAchieved = 0;
                            // The receptivity answer of each instrument is not examined, and
                            // failures are only logged. The method therefore returns true whatever
                            // the instruments answered.
                            instrumentIf.RequestExclusive(requestor, out receivityAchieved);
                        }
                    }
                }
                catch (Exception ex)
                {
                    String methodLine = String.Format("InstrumentSystem.StartSampleList - Error calling RequestExclusive on {0}", i.InstrumentType);
                    TraceLog.WriteException(ex, methodLine);
                }

                Thread.Sleep(50);
            }

            return true;
        }

        /// <summary>
        /// End a sample list
        /// </summary>
        /// <returns>true = list properly released</returns>
        public Boolean EndSampleList()
        {
            // Release anything that we had control over
            foreach (IInstrumentBase i in iRemote.RemoteInterfaces)
            {
                try
                {
                    IInstrumentInterfaces instrumentInterfaces = i as IInstrumentInterfaces;
                    if (instrumentInterfaces != null)
                    {
                        IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                        if (instrumentIf != null)
                        {
                            // Releases exclusive use on every instrument interface. As with
                            // StartSampleList, the result is always true and failures are only
                            // logged.
                            instrumentIf.ReleaseExclusive();
                        }
                    }
                }
                catch (Exception ex)
                {
                    String methodLine = String.Format("InstrumentSystem.EndSampleList - Error calling ReleaseExclusive on {0}", i.InstrumentType);
                    TraceLog.WriteException(ex, methodLine);
                }

                Thread.Sleep(50);
            }

            return true;
        }

        /// <summary>
        /// Plate setup for Automation control Properties
        /// </summary>
        public String PlateSetup
        {
            get
            {
                // Returns the bed layout of the first instrument with an autosampler. Only the
                // first child of the layout's root element is kept, deep-copied under a new
                // PlateSetup root. If that layout fails to load or convert, the error is logged
                // and the search continues with later instruments, and null comes back when none
                // succeeds.
                foreach (IInstrumentBase i in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IInstrumentInterfaces instrumentInterfaces = i as IInstrumentInterfaces;
                        IAutoSampler autosampler = instrumentInterfaces.AutosamplerInterface;
                        if (autosampler != null)
                        {
                            String plateXml = String.Empty;
                            autosampler.GetBedLayout(out plateXml);
                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(plateXml);

                            XmlDocument printFormatXml = new XmlDocument();
                            XmlNode root = printFormatXml.CreateElement("PlateSetup");
                            printFormatXml.AppendChild(root);
                            root.AppendChild(printFormatXml.ImportNode(doc.DocumentElement.FirstChild, true));

                            StringWriter writer = new StringWriter();
                            XmlTextWriter xtw = new XmlTextWriter(writer);
                            xtw.Formatting = Formatting.Indented;
                            printFormatXml.Save(writer);

                            return writer.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.PlateSetup - Error calling GetBedLayout on {0}", i.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }

                }

                return null;
            }
            set
            {
                // Sends the same layout text to every autosampler, not only the first, and logs
                // each failure separately.
                foreach (IInstrumentBase i in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IInstrumentInterfaces instrumentInterfaces = i as IInstrumentInterfaces;
                        IAutoSampler autosampler = instrumentInterfaces.AutosamplerInterface;
                        if (autosampler != null)
                        {
                            autosampler.SetBedLayout(value);  // throws an exception on error
                        }
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.PlateSetup - Error calling SetBedLayout on {0}", i.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }

                }

            }
        }

        /// <summary>
        /// Get state
        /// </summary>
        /// <param name="state">instrument state</param>
        /// <param name="errorCount">number of errors</param>
        public void GetState(out SystemState state, out int errorCount)
        {
            // Polls every instrument's status, records any reported errors, and folds the
            // per-instrument statuses into one system state. An entry stays null when its
            // instrument exposes no IInstrumentInterfaces or its status call failed, and the
            // helper checks ignore null entries. If any error at ERROR level turns up, every
            // instrument is stopped immediately and released from exclusive use before the state
            // is computed.
            int instrumentCount = iRemote.RemoteInterfaces.Length;

            // State information that will be in order of the instrumentArray elements
            int autosampleIndex = 0; // We only know the injecting state for the autosampler
            ArrayList readyToTrigger = new ArrayList();
            ArrayList hasError = new ArrayList();
            ArrayList inError = new ArrayList();
            ArrayList instrumentStatus = new ArrayList();
            ArrayList instrumentTypes = new ArrayList();
            // The lists are pre-filled to the instrument count, so instrumentStatus stays
            // index-aligned with the remote interface array: status i belongs to instrument i even
            // when some instruments are skipped.
            for (int i = 0; i < instrumentCount; ++i)
            {
                readyToTrigger.Add(false);
                hasError.Add(false);
                inError.Add(false);
                instrumentStatus.Add(null);
            }

            bool errorFound = false;

            for (int i = 0; i < instrumentCount; ++i)
            {
                IInstrumentBase instrument = null;
                try
                {
                    instrument = (IInstrumentBase)iRemote.RemoteInterfaces.GetValue(i);  // throws exception if input isn't in range
                    instrumentTypes.Add(instrument.InstrumentType);

                    IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                    if (instrumentInterfaces == null)
                        continue;

                    if (instrumentInterfaces.AutosamplerInterface != null)
                        autosampleIndex = i;

                    IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                    _InstrStatus instrumentState = _InstrStatus.InstrStatus_Ready;
                    sbyte numErrors = 0;

                    // Get status
                    instrumentIf.GetStatus(out instrumentState, out numErrors);
                    instrumentStatus[i] = instrumentState;

                    // Gather errors
                    if (Convert.ToBoolean(numErrors))
                    {
                        // The second out value of GetStatus is read here as an error indicator.
                        // Any nonzero value leads to GetErrorInfo, which returns a count and a
                        // pointer to a contiguous unmanaged array of error structs.
                        int pErrorCount = 0;
                        IntPtr pErrorInfo = new IntPtr();
                        instrumentIf.GetErrorInfo(out pErrorCount, out pErrorInfo);

                        if (pErrorCount > 0)
                        {
                            // Errors are appended to errorsXml on every poll in which the
                            // instrument reports them, so repeated GetState calls add them again
                            // until ClearErrors runs. The count returned at the end is the total
                            // held in errorsXml, not the number seen in this poll.
                            _InstrErrorInfo[] errors = new _InstrErrorInfo[pErrorCount];
                            IntPtr structPtr = pErrorInfo;

                            for (int j = 0; j < pErrorCount; ++j)
                            {
                                errors[j] = (_InstrErrorInfo)Marshal.PtrToStructure(structPtr, typeof(_InstrErrorInfo));
                                CreateErrorXml(errors[j], instrumentNames[instrument.InstrumentType]);

                                // Only the ERROR level triggers the stop-everything pass below.
                                // Other levels are recorded in errorsXml but leave the instruments
                                // running.
                                if (errors[j].level == _eInstrAlarmLevel.InstrAlarm_ERROR)
                                    errorFound = true;

                                // This advances the unmanaged pointer by one marshalled struct
                                // size to reach the next array element.
                                structPtr = (IntPtr)((long)structPtr + Marshal.SizeOf(errors[j]));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    String methodLine = String.Format("InstrumentSystem.GetState - Error getting status for {0}", instrument.InstrumentType);
                    TraceLog.WriteException(ex, methodLine);
                }

                // The 50 ms pause follows each instrument that was polled or that failed; entries
                // skipped by continue do not wait. A poll of four instruments that all expose the
                // interfaces therefore takes at least 200 ms.
                Thread.Sleep(50);
            }

            // If any instrument is in error, this might cause some state change
            if (errorFound)
            {
                // Stops and releases every instrument and swallows each failure silently, so one
                // failing instrument does not keep the others from being stopped.
                for (int i = 0; i < instrumentCount; ++i)
                {
                    IInstrumentBase instrument = null;
                    try
                    {
                        instrument = (IInstrumentBase)iRemote.RemoteInterfaces.GetValue(i);  // throws exception if input isn't in range

                        IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                        if (instrumentInterfaces == null)
                            continue;

                        IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;

                        instrumentIf.Stop(_InstrStopType.InstrStopType_Immediately);
                        instrumentIf.ReleaseExclusive();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // States are checked in priority order. Any instrument in Error, Ready, Offline or
            // TemporaryOffline makes the system Stopped. Otherwise, all non-null entries Waiting
            // gives Waiting and clears wasRunStarted, and all Acquiring, with ACQ-ASM types
            // exempt, gives Running and sets wasRunStarted. After a started run, any single
            // Acquiring entry still gives Running, and anything else is Unknown. For example,
            // Injecting and Acquiring without ACQ-ASM report Unknown before a run started but
            // Running after. All-null entries give Waiting.
            if (CheckForState(_InstrStatus.InstrStatus_Error, instrumentStatus) ||
                CheckForState(_InstrStatus.InstrStatus_Ready, instrumentStatus) ||
                CheckForState(_InstrStatus.InstrStatus_Offline, instrumentStatus) ||
                CheckForState(_InstrStatus.InstrStatus_TemporaryOffline, instrumentStatus))
            {
                // If one instrument is stopped, the application as a whole is stopped
                state = SystemState.Stopped;
            }
            else if (AllStatesEqual(_InstrStatus.InstrStatus_Waiting, instrumentStatus))
            {
                // The pumps need to be waiting on the autosampler or else trouble (monitor stops)
                state = SystemState.Waiting;
                wasRunStarted = false;
            }
            else if (AllStatesEqual(_InstrStatus.InstrStatus_Acquiring, instrumentStatus, instrumentTypes))
            {
                wasRunStarted = true;
                state = SystemState.Running;
            }
            else if (IsRunFinishing(instrumentStatus))
            {
                state = SystemState.Running;
            }
            else
            {
                // We should only report unknown briefly at the beginning of sample sets, but there
                // are no instruments that support generic running at this time.
                state = SystemState.Unknown;
            }

            // errorCount is the running total of Error elements since the last clear, including
            // the Fatal system errors from SetupMethod.
            errorCount = errorsXml.DocumentElement.ChildNodes.Count;
        }

        /// <summary>
        /// Method called to get detailed status XML
        /// </summary>
        /// <returns>Xml containing status</returns>
        public String StatusDetail
        {
            get
            {
                // Wraps each instrument's status document into one Status root. The attributes on
                // the instrument's root are dropped, and an InstrumentName element holding the
                // registry display name is inserted first. An instrument whose status fails to
                // parse, or whose type has no registry name, is logged and left out of the result.
                XmlDocument doc = new XmlDocument();
                XmlNode status = doc.CreateElement("Status");
                doc.AppendChild(status);

                foreach (IInstrumentBase i in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        XmlDocument instrumentDoc = new XmlDocument();
                        instrumentDoc.LoadXml(i.StatusXml);
                        XmlNode iStatus = instrumentDoc.DocumentElement;

                        XmlAttributeCollection attributes = iStatus.Attributes;
                        attributes.RemoveAll();

                        XmlNode instrumentName = instrumentDoc.CreateElement("InstrumentName");
                        instrumentName.InnerText = instrumentNames[i.InstrumentType];
                        iStatus.PrependChild(instrumentName);

                        // Re-parent the node to the output document
                        status.AppendChild(doc.ImportNode(iStatus, true));
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.StatusDetail - Error getting StatusXml for {0}", i.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }

                    Thread.Sleep(50);
                }

                // Create a string out of the document XML
                StringWriter writer = new StringWriter();
                XmlTextWriter xtw = new XmlTextWriter(writer);
                xtw.Formatting = Formatting.Indented;
                doc.Save(xtw);

                return writer.ToString();
            }
        }

        /// <summary>
        /// Get available channels
        /// </summary>
        /// <param name="methodXml">method being query</param>
        /// <returns>list of channels</returns>
        public String GetChannels(String methodXml)
        {
            // Rebuilds the channel table and returns a Channels XML list in the same pass. Each
            // instrument with both a detector and an editor passes its method fragment to the
            // detector, which returns a count and a pointer to an unmanaged array of channel
            // structs. Each channel ID is the instrument name, a hyphen and the channel number, so
            // channel 3 on an instrument named X becomes X-3. A repeated ID is neither written nor
            // stored twice. Because the table is cleared first, channels of instruments that fail
            // here cannot be read until a later call succeeds.
            channelsTable.Clear();

            XmlDocument methodDoc = new XmlDocument();
            methodDoc.XmlResolver = null;
            methodDoc.LoadXml(methodXml);

            StringWriter writer = new StringWriter();
            XmlTextWriter xtw = new XmlTextWriter(writer);
            xtw.Formatting = Formatting.Indented;
            xtw.WriteStartElement("Channels");

            foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
            {
                try
                {
                    IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                    IDetector detector = instrumentInterfaces.DetectorInterface;
                    if (detector != null)
                    {
                        IEditorManager iEditorManager = instrument as IEditorManager;
                        if (iEditorManager != null)
                        {
                            string xpath = String.Format("./{0}", iEditorManager.RootXmlElement);
                            XmlNode method = methodDoc.DocumentElement;
                            XmlNode methodRoot = method.SelectSingleNode(xpath);

                            int count = 0;
                            IntPtr ptr = IntPtr.Zero;
                            // If the method has no fragment for this instrument, methodRoot is
                            // null and OuterXml throws. The catch logs it and the instrument
                            // contributes no channels.
                            detector.GetChannels(methodRoot.OuterXml, out count, out ptr);

                            _InstrChannel[] channels = new _InstrChannel[count];
                            IntPtr structurePtr = ptr;

                            for (int i = 0; i < count; ++i)
                            {
                                channels[i] = (_InstrChannel)Marshal.PtrToStructure(structurePtr, typeof(_InstrChannel));

                                String channelID = instrument.Name + "-" + channels[i].number.ToString();
                                if (!channelsTable.ContainsKey(channelID))
                                {
                                    DataChannel d = new DataChannel();
                                    CreateChannelXml(channels[i], channelID, instrument.Role, ref xtw);
                                    d.detector = detector;
                                    d.channelNumber = channels[i].number;
                                    channelsTable.Add(channelID, d);
                                }

                                // This steps the unmanaged pointer one marshalled _InstrChannel at
                                // a time, in the same way as the error walk in GetState.
                                structurePtr = (IntPtr)((long)structurePtr + Marshal.SizeOf(channels[i]));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    String methodLine = String.Format("InstrumentSystem.GetChannels - Error calling GetChannels on {0}", instrument.InstrumentType);
                    TraceLog.WriteException(ex, methodLine);
                }

                Thread.Sleep(50);
            }

            // Closes the Channels element. When no detector reports channels, the result is an
            // empty Channels element.
            xtw.WriteEndElement();
            return writer.ToString();
        }

        /// <summary>
        /// Get data for known channelID
        /// </summary>
        /// <param name="channelID">channel to get data for</param>
        /// <param name="numberOfBytes">size of return data in bytes</param>
        /// <param name="data">Data in a byte array</param>
        public void GetData(String channelID, out int numberOfBytes, out Byte[] data)
        {
            // Allocates a fixed buffer of MaxDataBytes and lets the detector fill it, with pBytes
            // passed in as the capacity and read back as the number of bytes written. An unknown
            // channel ID throws in the dictionary lookup, which is logged, leaving numberOfBytes
            // at 0 and data as the newly allocated zeroed buffer.
            numberOfBytes = 0;
            data = null;

            try
            {
                int pBytes = MaxDataBytes;
                data = new byte[MaxDataBytes];
                DataChannel d = channelsTable[channelID];
                d.detector.GetData(d.channelNumber, ref pBytes, data);
                numberOfBytes = pBytes;

                // If it equals the max, we probably have more data than we can give to them, so skip.
                if (numberOfBytes == MaxDataBytes)
                {
                    // A full buffer is reported as zero bytes. For example, a return of 1,000,000
                    // bytes becomes 0, while 999,992 bytes passes through unchanged.
                    numberOfBytes = 0;
                }
            }
            catch (Exception ex)
            {
                String methodLine = String.Format("InstrumentSystem.GetData - Error calling GetData for channel {0}", channelID);
                TraceLog.WriteException(ex, methodLine);
            }
        }

        /// <summary>
        /// Get Configuration
        /// </summary>
		public String Configuration
        {
            get
            {
                // Builds the same kind of wrapper as StatusDetail, from each instrument's
                // configuration XML, under a Configuration root. An instrument that fails to parse
                // or has no registry name is logged and omitted.
                XmlDocument doc = new XmlDocument();
                XmlNode config = doc.CreateElement("Configuration");
                doc.AppendChild(config);

                foreach (IInstrumentBase i in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        XmlDocument instrumentDoc = new XmlDocument();
                        instrumentDoc.LoadXml(i.ConfigurationXml);
                        XmlNode iConfig = instrumentDoc.DocumentElement;

                        XmlAttributeCollection attributes = iConfig.Attributes;
                        attributes.RemoveAll();

                        XmlNode instrumentName = instrumentDoc.CreateElement("InstrumentName");
                        instrumentName.InnerText = instrumentNames[i.InstrumentType];
                        iConfig.PrependChild(instrumentName);

                        // Re-parent the node to the output document
                        config.AppendChild(doc.ImportNode(iConfig, true));
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.Configuration - Error getting ConfigurationXml for {0}", i.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }

                    Thread.Sleep(50);
                }

                // Create a string out of the document XML
                StringWriter writer = new StringWriter();
                XmlTextWriter xtw = new XmlTextWriter(writer);
                xtw.Formatting = Formatting.Indented;
                doc.Save(xtw);

                return writer.ToString();
            }
        }

        /// <summary>
        /// Helper method for finding states among instruments
        /// </summary>
        /// <param name="status">status we're looking for</param>
        /// <param name="stateArray">array to read through </param>
        /// <returns>true if state is there</returns>
        private Boolean CheckForState(_InstrStatus status, ArrayList stateArray)
        {
            // Returns true as soon as one non-null entry equals the status. Null entries, from
            // skipped or failed instruments, never match, so an empty or all-null list gives
            // false.
            for (int i = 0; i < stateArray.Count; ++i)
            {
                if (stateArray[i] == null)
                    continue;
                else if ((_InstrStatus)stateArray[i] == status)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Helper method for determining if all entries are a certain state
        /// </summary>
        /// <param name="status">status we're looking for</param>
        /// <param name="stateArray">array to read through </param>
        /// <returns>true if all entries are equal and match requested state</returns>
        private Boolean AllStatesEqual(_InstrStatus status, ArrayList stateArray)
        {
            // Starts true and turns false at the first non-null entry that differs. Null entries
            // are ignored, so an empty or all-null list counts as all equal. For example, Waiting,
            // null, Waiting gives true, while Waiting, Acquiring gives false.
            bool returnValue = true;

            for (int i = 0; i < stateArray.Count; ++i)
            {
                if (stateArray[i] == null)
                    continue;
                else if ((_InstrStatus)stateArray[i] != status)
                {
                    returnValue = false;
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Helper method for determining if all entries are a certain state
        /// </summary>
        /// <param name="status">status we're looking for</param>
        /// <param name="stateArray">array to read through </param>
        /// <returns>true if all entries are equal and match requested state</returns>
        private Boolean AllStatesEqual(_InstrStatus status, ArrayList stateArray, ArrayList typesArray)
        {
            // Applies the same rule as the two-argument overload, but an entry whose type string
            // is exactly ACQ-ASM is exempt whatever its status. typesArray is read at the same
            // index as stateArray, so both lists must be index-aligned. For example, statuses
            // Injecting and Acquiring with types ACQ-ASM and a second type give true.
            bool returnValue = true;

            for (int i = 0; i < stateArray.Count; ++i)
            {
                if (stateArray[i] == null)
                    continue;
                else if ((String)typesArray[i] != "ACQ-ASM" && (_InstrStatus)stateArray[i] != status)
                {
                    returnValue = false;
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Helper method for determining if the autosampler is injecting
        /// </summary>
        /// <param name="instrumentCount">number of instruments</param>
        /// <param name="autosampleIndex">index of the autosampler</param>
        /// <param name="readyToTrigger">ready to trigger flags of the instruments</param>
        /// <param name="running">running flags of the instruments</param>
        /// <returns>true if the autosampler is injecting</returns>
        private Boolean IsInjecting(int instrumentCount, int autosampleIndex, ArrayList readyToTrigger, ArrayList running)
        {
            // Returns false if any instrument other than the one at the autosampler index has a
            // ready-to-trigger flag of false, skipping null flags. When all the others are ready,
            // the answer is the autosampler's running flag alone, which must be a non-null Boolean
            // or the unboxing throws. For example, flags true and true at indexes 1 and 2, with a
            // running autosampler at index 0, give true.
            for (int i = 0; i < instrumentCount; ++i)
            {
                if (readyToTrigger[i] == null)
                    continue;
                else if (i != autosampleIndex && !(Boolean)readyToTrigger[i])
                    return false;
            }

            // If all instruments are at method conditions, it is possible we're just at the
            // beginning of the method - check to see if the autosampler is running or not
            if ((Boolean)running[autosampleIndex])  // not ready to inject
                return true;
            else
                return false;
        }

        /// <summary>
        /// Helper method for determining if the run is finishing
        /// </summary>
        /// <param name="instrumentRunning">array of instrument status states</param>
        /// <returns>true if any instrument is in the Acquiring state and the run has started</returns>
        private Boolean IsRunFinishing(ArrayList instrumentRunning)
        {
            // Run hasn't started
            if (!wasRunStarted)
                return false;

            // Find if anything is in the Acquiring state
            for (int i = 0; i < instrumentRunning.Count; ++i)
            {
                // Depends on wasRunStarted, which GetState sets when all relevant instruments were
                // Acquiring and clears when all were Waiting. Once a run has started, a single
                // Acquiring entry is enough to keep reporting Running. Null entries are skipped.
                if (instrumentRunning[i] == null)
                    continue;
                else if ((_InstrStatus)instrumentRunning[i] == _InstrStatus.InstrStatus_Acquiring)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Create Channel Xml
        /// </summary>
        /// <param name="channel">structure containing channel information</param>
        /// <param name="channelID">ID associated with channel</param>
        private void CreateChannelXml(_InstrChannel channel, String channelID, SystemRole role, ref XmlTextWriter xmlTextWriter)
        {
            // Writes one Channel element into the shared writer passed by reference. A role
            // outside the six listed cases leaves the InstrumentType text empty. The numeric
            // fields are formatted with the invariant culture, so decimal separators do not follow
            // the thread's culture, while the flags and the data type use their plain ToString
            // form.
            String roleString = String.Empty;
            switch (role)
            {
                case SystemRole.Autosampler:
                    roleString = "Autosampler";
                    break;
                case SystemRole.Column:
                    roleString = "Column";
                    break;
                case SystemRole.Detector:
                    roleString = "Detector";
                    break;
                case SystemRole.FractionCollector:
                    roleString = "FractionCollector";
                    break;
                case SystemRole.Other:
                    roleString = "Other";
                    break;
                case SystemRole.Pump:
                    roleString = "Pump";
                    break;
            }

            xmlTextWriter.WriteStartElement("Channel");
            xmlTextWriter.WriteElementString("ChannelID", channelID);
            xmlTextWriter.WriteElementString("DisplayName", channel.displayName);
            xmlTextWriter.WriteElementString("InstrumentType", roleString);
            xmlTextWriter.WriteElementString("Description", channel.description);
            xmlTextWriter.WriteElementString("DataType", channel.dataType.ToString());
            xmlTextWriter.WriteElementString("XIsRate", channel.bXIsRate.ToString());
            xmlTextWriter.WriteElementString("XSamplingInterval", channel.samplingIntervalX.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteElementString("YSamplingInterval", channel.samplingIntervalZ.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteElementString("ZSamplingInterval", channel.samplingIntervalZ.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteElementString("IntegrationScale", channel.integrationScale.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteElementString("Discrete", channel.bDiscrete.ToString());
            xmlTextWriter.WriteElementString("ZStart", channel.startZ.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteElementString("ZEnd", channel.endZ.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteElementString("XUnits", channel.unitsX);
            xmlTextWriter.WriteElementString("YUnits", channel.unitsY);
            xmlTextWriter.WriteElementString("ZUnits", channel.unitsZ);
            xmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Create the error Xml
        /// </summary>
        /// <param name="error">structure containing error information</param>
        /// <param name="instrument">instrument generating the error</param>
        private void CreateErrorXml(_InstrErrorInfo error, String instrument)
        {
            // Create XML fragment containing new error
            StringWriter writer = new StringWriter();
            // Builds the Error element as text and then parses it into a fragment owned by
            // errorsXml, so the new nodes belong to that document when appended. The level drops
            // its InstrAlarm_ prefix, so InstrAlarm_ERROR is stored as ERROR, and Time uses the
            // universal sortable format ending in Z.
            XmlTextWriter errorXtw = new XmlTextWriter(writer);
            errorXtw.WriteStartElement("Error");
            String level = error.level.ToString();
            level = level.Replace("InstrAlarm_", String.Empty);
            errorXtw.WriteElementString("Time", DateTime.UtcNow.ToString("u"));
            errorXtw.WriteElementString("Level", level);
            errorXtw.WriteElementString("Instrument", instrument);
            errorXtw.WriteElementString("Text", error.text);
            errorXtw.WriteEndElement();

            // So do the appending manually
            XmlDocumentFragment fragment = errorsXml.CreateDocumentFragment();
            fragment.InnerXml = writer.ToString();
            errorsXml.DocumentElement.AppendChild(fragment);
        }

        /// <summary>
        /// Create the system error Xml
        /// </summary>
        /// <param name="error">structure containing error information</param>
        private void CreateSystemError(String error)
        {
            // Create XML fragment containing new error
            StringWriter writer = new StringWriter();
            // Built the same way as CreateErrorXml, but with a fixed Fatal level and System as the
            // instrument. GetState counts these entries together with the instrument errors.
            XmlTextWriter xtw = new XmlTextWriter(writer);
            xtw.WriteStartElement("Error");
            xtw.WriteElementString("Time", DateTime.UtcNow.ToString("u"));
            xtw.WriteElementString("Level", "Fatal");
            xtw.WriteElementString("Instrument", "System");
            xtw.WriteElementString("Text", error);
            xtw.WriteEndElement();

            // So do the appending manually
            XmlDocumentFragment fragment = errorsXml.CreateDocumentFragment();
            fragment.InnerXml = writer.ToString();
            errorsXml.DocumentElement.AppendChild(fragment);
        }

        /// <summary>
        /// Get Errors
        /// </summary>
        /// <returns>error string</returns>
        public String Errors
        {
            get
            {
                // Serializes the whole error document, root included. A failure while saving is
                // logged, and whatever had been written by then is returned.
                StringWriter writer = new StringWriter();
                XmlTextWriter xtw = new XmlTextWriter(writer);
                try
                {
                    xtw.Formatting = Formatting.Indented;
                    errorsXml.Save(xtw);
                }
                catch (Exception ex)
                {
                    String methodLine = String.Format("InstrumentSystem.Errors - Error getting errors");
                    TraceLog.WriteException(ex, methodLine);
                }
                return writer.ToString();
            }
        }

        /// <summary>
        /// Reset Console
        /// </summary>
        public void Reset()
        {
            // Errors are cleared first. Every instrument is then reset, and each failure is logged
            // without stopping the loop.
            ClearErrors();
            foreach (IInstrumentBase i in iRemote.RemoteInterfaces)
            {
                try
                {
                    i.ResetInstrument();
                }
                catch (Exception ex)
                {
                    String methodLine = String.Format("InstrumentSystem.Reset - Error calling ResetInstrument on {0}", i.InstrumentType);
                    TraceLog.WriteException(ex, methodLine);
                }

                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Get the Xml for printing the method
        /// </summary>
        /// <param name="method">method to get pintable output from</param>
        /// <param name="format">xml, text, or labels printer format</param>
        /// <returns>Text for the printout or Xml print format</returns>
        public String PrintMethod(String method, PrintFormat format)
        {
            // With additional data tabs hidden, the Instrument format becomes Labels, so callers
            // get plain text instead of per-instrument HTML printouts.
            if (hideAdditionalDataTabs && format == PrintFormat.Instrument)
                format = PrintFormat.Labels;

            // General printing for all methods
            XmlDocument methodDoc = new XmlDocument();
            methodDoc.XmlResolver = null;
            methodDoc.LoadXml(method);

            // For Xml printing
            XmlDocument printFormatXml = new XmlDocument();
            XmlNode root = printFormatXml.CreateElement("PrintedMethod");
            printFormatXml.AppendChild(root);
            // The top-level RunTime is required: it is imported into the XML output, and without
            // it ImportNode throws. That exception leaves PrintMethod, because this part is
            // outside any try block.
            XmlNode runTimeNode = methodDoc.DocumentElement["RunTime"];
            root.AppendChild(printFormatXml.ImportNode(methodDoc.DocumentElement["RunTime"], true));

            // For Text printing
            string printFormatText = string.Empty;
            if (runTimeInMethod)
            {
                printFormatText += string.Format("Run Time: {0}", runTimeNode.InnerText);
                printFormatText += "\r\n";
            }

            // Instrument maps to HTML, Labels to text and Xml to XML. Any other format keeps the
            // starting value 0.
            _InstrPrintType printType = 0;
            switch (format)
            {
                case PrintFormat.Instrument:
                    printType = _InstrPrintType.InstrPrint_html;
                    break;
                case PrintFormat.Labels:
                    printType = _InstrPrintType.InstrPrint_text;
                    break;
                case PrintFormat.Xml:
                    printType = _InstrPrintType.InstrPrint_xml;
                    break;
                default:
                    break;
            }

            // Different instruments have methods of different types, and could have the same root XmlElement name
            foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
            {
                try
                {
                    IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                    if (instrumentInterfaces != null)
                    {
                        IEditorManager iEditorManager = instrument as IEditorManager;
                        IInstrument2 iInstrumentIf = instrumentInterfaces.InstrumentInterface;

                        // Only instruments with both an instrument interface and an editor
                        // contribute. The editor's root element name selects the instrument's
                        // fragment, and a missing fragment throws on OuterXml, which is logged.
                        if (iInstrumentIf != null && iEditorManager != null)
                        {
                            string xpath = String.Format("./{0}", iEditorManager.RootXmlElement);
                            XmlNode methodNode = methodDoc.DocumentElement;
                            XmlNode methodRoot = methodNode.SelectSingleNode(xpath);
                            string methodRootXml = methodRoot.OuterXml;

                            if (format == PrintFormat.Instrument || format == PrintFormat.Labels)
                            {
                                // For text printing add instrument name
                                printFormatText += instrumentNames[instrument.InstrumentType];
                                printFormatText += "\r\n";
                                string printOut = iInstrumentIf.PrintMethod(methodRootXml, null, printType);

                                StringReader sr = new StringReader(printOut);
                                StringWriter sw = new StringWriter();
                                string line;
                                // Lines whose trimmed text starts with Run Time are dropped from
                                // each instrument's printout, so the only run time line in the
                                // text is the one added at the top when RunTimeInMethod is set.
                                // For example, the printout lines Flow, Run Time and Temp keep
                                // only Flow and Temp.
                                while ((line = sr.ReadLine()) != null)
                                {
                                    string trimmed = line.Trim();
                                    if (!trimmed.StartsWith("Run Time"))
                                    {
                                        sw.WriteLine(line);
                                    }
                                }

                                printFormatText += sw.ToString();
                                printFormatText += "\r\n";
                            }
                            else
                            {
                                // Add instrument to Xml print format list
                                XmlDocument instrumentDoc = new XmlDocument();
                                // In Xml format, each instrument's printed method is parsed, its
                                // root attributes are removed, and the root is copied under
                                // PrintedMethod after the RunTime element.
                                instrumentDoc.LoadXml(iInstrumentIf.PrintMethod(methodRootXml, null, printType));
                                XmlNode instrumentNode = instrumentDoc.DocumentElement;

                                XmlAttributeCollection attributes = instrumentNode.Attributes;
                                attributes.RemoveAll();

                                // Re-parent the node to the output document
                                root.AppendChild(printFormatXml.ImportNode(instrumentNode, true));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    String methodLine = String.Format("InstrumentSystem.PrintMethod - Error calling PrintMethod on {0}", instrument.InstrumentType);
                    TraceLog.WriteException(ex, methodLine);
                }

                Thread.Sleep(50);
            }

            // Return the string
            if (format == PrintFormat.Xml)
            {
                // Xml format returns the PrintedMethod element. Every other format returns the
                // accumulated text, which holds only the optional Run Time line if no instrument
                // printed.
                return root.OuterXml;
            }
            else
            {
                return printFormatText;
            }
        }

        /// <summary>
        /// Show Help Contents
        /// </summary>
        public void ShowHelp()
        {
            // Sets the default help context ID before asking for context help. A failure is logged
            // and not passed on to the caller.
            try
            {
                // Show Help Contents page
                F1HelpFilter.SetContextID(null, "HelpID_DefaultHelp");
                F1HelpFilter.ShowContextHelp();
            }
            catch (Exception ex)
            {
                String methodLine = String.Format("InstrumentSystem.ShowHelp - Error showing help");
                TraceLog.WriteException(ex, methodLine);
            }
        }

        /// <summary>
        /// Get the run time of the method being edited
        /// </summary>
        /// <param name="method">active method</param>
        /// <returns>            
        ///  -2.0e+09  DontCare
        ///  -1.0e+09  ToEndOfMethod
        ///  0.0  NotSet
        ///  positive number seconds
        ///  </returns>
        public float GetRunTime(string method)
        {
            // Reads the top-level RunTime with invariant number formatting, so 12.5 is parsed with
            // a dot whatever the thread culture. Any failure, including a missing element or text
            // that is not a number, returns 0, the NotSet value in the documented codes.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(method);
                string s = doc.DocumentElement["RunTime"].InnerText;
                return Convert.ToSingle(s, NumberFormatInfo.InvariantInfo);
            }
            catch (Exception ex)
            {
                String methodLine = String.Format("InstrumentSystem.GetRunTime - Error getting RunTime from method");
                TraceLog.WriteException(ex, methodLine);
            }
            return 0;
        }

        /// <summary>
        /// Compares to methods XML strings and provides results in a formatted string
        /// </summary>
        /// <param name="originalMethod">original method</param>
        /// <param name="changedMethod">changed method</param>
        /// <returns>formatted string of differences (empty if none)</returns>
        public String MethodDifferences(String originalMethod, String changedMethod)
        {
            // The dictionary is filled only on the first call and then reused. A duplicate root
            // element name makes Add throw; the catch logs it and the first name is kept.
            if (xmlToNameDictionary == null)
            {
                xmlToNameDictionary = new Dictionary<string, string>();

                // Acquire XmlElement tag name and add to dictionary
                foreach (IInstrumentBase i in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IEditorManager iEditorManager = i as IEditorManager;
                        if (iEditorManager != null)
                        {
                            xmlToNameDictionary.Add(iEditorManager.RootXmlElement, instrumentNames[i.InstrumentType]);
                        }
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.MethodDifferences - Error getting root XML for {0}", i.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }

                }
            }

            // Obtain formatted string from the XML
            string originalMethodStr = this.PrintMethod(originalMethod, PrintFormat.Xml);
            string changedMethodStr = this.PrintMethod(changedMethod, PrintFormat.Xml);

            // Compare the output strings
            MethodDifferences methodDifference = new MethodDifferences(xmlToNameDictionary);
            // Both inputs went through PrintMethod's Xml format, so the comparison works on
            // PrintedMethod documents, RunTime plus one attribute-free element per instrument,
            // rather than on the raw method XML.
            return methodDifference.Compare(originalMethodStr, changedMethodStr);
        }

        /// <summary>
        /// Get the supported plates
        /// </summary>
        public String SupportedPlates
        {
            get
            {
                // Returns an error sentence instead of XML when the Plates folder is missing or
                // has no .plate files, so callers can receive text that is not XML. Otherwise each
                // plate file's root is copied under one Plates root. A file that fails to load
                // throws out of the getter, since no try block covers the loop.
                string platesDir = AcquitySettings.InstrumentsDirectory + "\\Plates";
                if (!Directory.Exists(platesDir))
                    return string.Format("Path \"{0}\" does not exist", platesDir);

                string[] files = Directory.GetFiles(platesDir, "*.plate");
                if (files.Length == 0)
                    return string.Format("No plates found in \"{0}\"", platesDir);

                XmlDocument doc = new XmlDocument();
                XmlNode root = doc.CreateElement("Plates");
                doc.AppendChild(root);

                foreach (string file in files)
                {
                    XmlDocument plateDoc = new XmlDocument();
                    plateDoc.XmlResolver = null;
                    plateDoc.Load(file);
                    root.AppendChild(doc.ImportNode(plateDoc.DocumentElement, true));
                }

                // Create a string out of the document XML
                StringWriter writer = new StringWriter();
                XmlTextWriter xtw = new XmlTextWriter(writer);
                xtw.Formatting = Formatting.Indented;
                doc.Save(writer);

                return writer.ToString();
            }
        }

        /// <summary>
        /// Method to launch console
        /// </summary>
        public void LaunchConsole()
        {
            try
            {
                // Starts an executable in the bin directory whose file name is the client process
                // name followed by .exe. A start failure is logged and not rethrown.
                string consolePath = AcquitySettings.BinDirectory + "\\" + CompanyBrand.ClientProcessName + ".exe";
                System.Diagnostics.Process.Start(consolePath);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "LaunchConsole");
            }
        }

        /// <summary>
        /// Property to get bin directory
        /// </summary>
        public String BinDirectory
        {
            get
            {
                // Returns an empty string when reading the setting throws.
                try
                {
                    return AcquitySettings.BinDirectory;
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex, "BinDirectory");
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Clear all error information
        /// </summary>
        private void ClearErrors()
        {
            // Remove the error children
            errorsXml.DocumentElement.RemoveAll();
        }

        #endregion

        /// <summary>
        /// Intializer
        /// </summary>
        /// <param name="remoteObject">remote object interface</param>
        public void InitializeRemote(Object remoteObject)
        {
            // A remote object that does not implement IRemote leaves iRemote null without any
            // error. Every later instrument loop then throws NullReferenceException.
            iRemote = remoteObject as IRemote;
        }

        /// <summary>
        /// Method to begin running of sample set
        /// </summary>
        /// <param name="methods">Methods to be used</param>
        /// <param name="runInformation">Collection of injections to be done</param>
        public void RunSampleSet(Dictionary<string, string> methods, string runInformation)
        {
            // Setup sample set information that will be needed during run
            ssi = new SampleSetInfo(methods, runInformation);

            // Start the thread that will execute the sample set
            m_EventStopReceived = new ManualResetEvent(false);
            // All six events are created unsignalled before the worker starts, so a stop or pause
            // from an earlier set does not leak into this one. The worker reads these fields each
            // time it checks them, so when Run or the other phase methods replace the stop and
            // pause events, the worker sees the replacements too.
            m_EventStopImmediateReceived = new ManualResetEvent(false);
            m_EventStopAfterInjectionReceived = new ManualResetEvent(false);
            m_EventStopAfterLineReceived = new ManualResetEvent(false);

            m_EventPauseReceived = new ManualResetEvent(false);
            m_EventResumeReceived = new ManualResetEvent(false);

            // The worker runs on a foreground thread that is not stored anywhere. After this point
            // it can be influenced only through the event fields and the state it reads.
            Thread t = new Thread(this.ExecuteSampleSet);
            t.Start();
        }

        /// <summary>
        /// Stops the currently running sample set
        /// </summary>
        public void StopSampleSet()
        {
            // Setting the immediate-stop event first lets the worker leave its polling and pause
            // waits. Stop then cancels the current phase and stops every instrument.
            if (m_EventStopImmediateReceived != null)
                m_EventStopImmediateReceived.Set();

            Stop();
        }

        /// <summary>
        /// Pauses the currently running sample set
        /// </summary>
        public void PauseSampleSet()
        {
            // Only sets the event. The worker blocks for resume after the current injection's data
            // loop ends; until then it merely records Paused.
            if (m_EventPauseReceived != null)
                m_EventPauseReceived.Set();
        }

        /// <summary>
        /// Resumes the currently paused sample set
        /// </summary>
        public void ResumeSampleSet()
        {
            // Wakes a worker that is blocked in WaitAny between injections.
            if (m_EventResumeReceived != null)
                m_EventResumeReceived.Set();

            // Reset the object in case pause canceled before it was received
            if (m_EventPauseReceived != null)
                m_EventPauseReceived.Reset();

            // Reports Running at once, even before the worker has woken and reset its events.
            currentSampleSetState = SampleSetState.Running;
        }

        /// <summary>
        /// Method that carries out the steps for executing a sample set
        /// </summary>
        private void ExecuteSampleSet()
        {
            // Indicate that this samples set is started
            currentSampleSetState = SampleSetState.Running;

            // Runs on the worker thread. It claims exclusive use of every instrument under the run
            // information's name attribute, the current user and the host name, then walks the
            // Injection rows in document order. Each row may repeat its injection several times,
            // and each repeat runs Equilibrate, ConditionColumn or Run by sample type, waits for a
            // settled state, then polls channel data while the system reports Running. Stop
            // requests or a Stopped state break out, and at the end exclusive use is released and
            // status reset.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(ssi.runInformation);
            StartSampleList(doc.DocumentElement.GetAttribute("name"), Environment.UserName, Dns.GetHostName());

            XmlNodeList list = doc.DocumentElement.SelectNodes("./Injection");

            SystemState state = SystemState.Waiting;
            int count;
            // This first poll also refreshes wasRunStarted, and it may stop every instrument if
            // one already reports an ERROR-level fault.
            GetState(out state, out count);

            bool bStopImmediate = false;
            bool bStopAfterInjection = false;
            bool bStopAfterLine = false;
            bool bPaused = false;
            int i = 0;

            foreach (XmlNode n in list)
            {
                // i is the 1-based position of the current row, which is also the 0-based index of
                // the next row used when building the following injection's entry.
                i++;

                XmlNode nodeRow = n.SelectSingleNode("RowNumber");
                if (nodeRow != null)
                {
                    // When a row has no RowNumber, currentRow keeps the previous row's value.
                    currentRow = Convert.ToInt32(nodeRow.InnerText);
                }

                XmlNode location = n.SelectSingleNode("Location");
                string srcLocation = string.Empty;
                if (location != null)
                {
                    // Location, Volume and RunTime are kept as whole elements so they can be
                    // pasted into the per-injection run information, while currentLocation keeps
                    // only the text for status reporting.
                    srcLocation = location.OuterXml;
                    currentLocation = location.InnerText;
                }

                XmlNode volume = n.SelectSingleNode("Volume");
                string srcVolume = string.Empty;
                if (volume != null)
                    srcVolume = volume.OuterXml;

                XmlNode runTime = n.SelectSingleNode("RunTime");
                string srcRuntime = string.Empty;
                if (runTime != null)
                    srcRuntime = runTime.OuterXml;

                XmlNode typeXml = n.SelectSingleNode("SampleType");
                string typeString = string.Empty;
                if (typeXml != null)
                    typeString = typeXml.InnerXml;

                // If a method was defined (e.g. – could be an “equilibrate” sample), then
                // prepare the method, otherwise check the dictionary to see if we need to
                // reprepare the last used method.
                XmlNode methodXml = n.SelectSingleNode("Method");
                String methodName = String.Empty;
                String method = String.Empty;
                if (methodXml != null) methodName = methodXml.InnerText;
                // A missing or unknown method name leaves method empty. The phase method then
                // fails to load it, logs a general error and returns, and the monitoring loops
                // below still run for that injection.
                if (ssi.methods.ContainsKey(methodName))
                    ssi.methods.TryGetValue(methodName, out method);

                XmlNode injections = n.SelectSingleNode("Injections");
                // Defaults to one injection, and totalInjections changes only when the row has
                // Injections text; otherwise it keeps the previous row's total. For example,
                // Injections 3 gives three passes, while 0 or a negative number gives none.
                int injectionCount = 1;
                if (injections != null && !String.IsNullOrEmpty(injections.InnerText))
                {
                    // Injections is parsed as a 16-bit value, so text outside the Int16 range or
                    // text that is not a number leaves the row at a single injection.
                    short parsedInjections;
                    if (Int16.TryParse(injections.InnerText, out parsedInjections))
                        injectionCount = parsedInjections;
                    totalInjections = injectionCount;
                }

                // Rows with no sample type, no method and no run time are skipped entirely. By
                // then their row number, location and injection total have already updated the
                // status fields.
                if ((typeXml == null || String.IsNullOrEmpty(typeXml.InnerText)) &&
                    (methodXml == null || String.IsNullOrEmpty(methodXml.InnerText)) &&
                    (runTime == null || String.IsNullOrEmpty(runTime.InnerText))
                    )
                    continue;

                for (int runs = 1; runs <= injectionCount; runs++)
                {
                    currentInjection = runs;

                    // Builds run information with two Injection elements, the current one and then
                    // the next. For injection 1 of 3, the second element repeats this row. On the
                    // last injection it holds the next row's location, volume and run time, or is
                    // empty on the final row. Run reads the first element for its run time and
                    // source and the second as the destination.
                    String thisInjection = "<RunInformation>";
                    thisInjection += "<Injection>";
                    thisInjection += srcLocation;
                    thisInjection += srcVolume;
                    thisInjection += srcRuntime;
                    thisInjection += "</Injection>";
                    if (runs < injectionCount)
                    {
                        thisInjection += "<Injection>";  // required for Injection Monitor, so it knows how many injections are left
                        thisInjection += srcLocation;
                        thisInjection += srcVolume;
                        thisInjection += srcRuntime;
                        thisInjection += "</Injection>";
                    }
                    else if (i < list.Count)
                    {
                        // Overwriting the row variables here does not affect later passes, because
                        // this branch runs only on the row's last pass.
                        location = list[i].SelectSingleNode("Location");
                        srcLocation = string.Empty;
                        if (location != null)
                            srcLocation = location.OuterXml;

                        volume = list[i].SelectSingleNode("Volume");
                        srcVolume = string.Empty;
                        if (volume != null)
                            srcVolume = volume.OuterXml;

                        runTime = list[i].SelectSingleNode("RunTime");
                        srcRuntime = string.Empty;
                        if (runTime != null)
                            srcRuntime = runTime.OuterXml;

                        thisInjection += "<Injection>";
                        thisInjection += srcLocation;
                        thisInjection += srcVolume;
                        thisInjection += srcRuntime;
                        thisInjection += "</Injection>";
                    }
                    else
                    {
                        thisInjection += "<Injection/>";
                    }
                    thisInjection += "</RunInformation>";

                    if (typeString == "Equilibrate")
                    {
                        string runDescription = string.Format("Line {0} Equilibrate", currentRow);
                        logWriter.Run(string.Empty, runDescription, "Equilibrate started");
                        Equilibrate(method, thisInjection);
                    }
                    else if (typeString == "Condition Column")
                    {
                        string runDescription = string.Format("Line {0} Condition Column", currentRow);
                        logWriter.Run(string.Empty, runDescription, "Condition Column started");
                        ConditionColumn(method, thisInjection);
                    }
                    else
                    {
                        string runDescription = string.Format("Line {0} Location {1} Injection {2:N0} of {3:N0}", currentRow, currentLocation, currentInjection, totalInjections);
                        logWriter.Run(string.Empty, runDescription, "Injection started");
                        Run(method, thisInjection);
                    }

                    do
                    {
                        // Waits for the system to leave transitional states. The loop ends on an
                        // immediate stop or when GetState reports Running, Stopped or Waiting, so
                        // Unknown keeps it polling. Each pass spends about 250 ms on the stop
                        // event, up to 100 ms on the pause event and another 250 ms sleeping, plus
                        // the GetState poll.
                        bStopImmediate = m_EventStopImmediateReceived.WaitOne(250, true);
                        if (m_EventPauseReceived.WaitOne(100, true))
                            currentSampleSetState = SampleSetState.Paused;

                        GetState(out state, out count);

                        // This just slows the loop down so we don't chew up CPU cycles
                        Thread.Sleep(250);
                    }
                    while (!bStopImmediate && state != SystemState.Running && state != SystemState.Stopped && state != SystemState.Waiting);

                    // Read every channel until the injection is done or user stops
                    do
                    {
                        string channelID = String.Empty;
                        try
                        {
                            // Get the data on all of the channels
                            string channels = GetChannels(method);
                            XmlDocument channelDoc = new XmlDocument();
                            channelDoc.LoadXml(channels);
                            XmlNodeList nodeList = channelDoc.DocumentElement.SelectNodes("./Channel");
                            byte[] data;
                            foreach (XmlNode channelNode in nodeList)
                            {
                                XmlNode channelIDNode = channelNode.SelectSingleNode("ChannelID");
                                if (channelIDNode != null)
                                    channelID = channelIDNode.InnerText;

                                if (channelID != null)
                                    GetData(channelID, out count, out data);

                                Thread.Sleep(50);
                            }
                        }
                        catch (Exception ex)
                        {
                            string methodLine = string.Format("ExecuteSampleSet()- Error calling GetData() on channelID {0}", channelID);
                            TraceLog.WriteException(ex, methodLine);
                        }

                        // Check the state of the console
                        GetState(out state, out count);

                        // This just slows the loop down so we don't chew up CPU cycles
                        bStopImmediate = m_EventStopImmediateReceived.WaitOne(100, true);
                        // Read on every 50ms loop
                        bPaused = m_EventPauseReceived.WaitOne(100, true);
                        // The pause event stays set until it is reset, so once a pause arrives
                        // every later pass sees it, and bPaused is still true when the loop ends.
                        if (bPaused)
                            currentSampleSetState = SampleSetState.Paused;
                        Thread.Sleep(50);
                    }
                    while (!bStopImmediate && (state == SystemState.Running)); // On the fence of this - there are periods where we are paused and not being notified (e.g. if user hits pause right now)

                    // Stop before next injection
                    if (state == SystemState.Stopped)
                    {
                        // A Stopped system state, such as one caused by an instrument error, stops
                        // every instrument before the decision to leave.
                        Stop();
                    }

                    // The zero timeout makes this a non-blocking check of the stop-after-injection
                    // event.
                    bStopAfterInjection = m_EventStopAfterInjectionReceived.WaitOne(0, true);

                    // Stop conditions
                    if (bStopImmediate || bStopAfterInjection || state == SystemState.Stopped)
                    {
                        break;
                    }

                    if (bPaused)
                    {
                        // Wait here until resume received
                        currentSampleSetState = SampleSetState.Paused;
                        // WaitAny blocks with no timeout and returns the index of the signalled
                        // event: 0 for an immediate stop and 1 for resume. On resume both the
                        // pause and resume events are reset, so the next pause blocks again.
                        int resumedSignalled = WaitHandle.WaitAny(new ManualResetEvent[] { m_EventStopImmediateReceived, m_EventResumeReceived });
                        bStopImmediate = (resumedSignalled == 0);
                        if (bStopImmediate)
                        {
                            break;
                        }
                        else // continue looping
                        {
                            currentSampleSetState = SampleSetState.Running;
                            m_EventPauseReceived.Reset();
                            m_EventResumeReceived.Reset();
                        }
                    }
                }

                // Stop before moving to next line
                bStopAfterLine = m_EventStopAfterLineReceived.WaitOne(0, true);
                // After a row's injections, any stop flag or a Stopped state ends the set. The
                // stop-after-line event is read only here, so it takes effect at row boundaries.
                if (bStopImmediate || bStopAfterInjection || bStopAfterLine || state == SystemState.Stopped)
                {
                    break;
                }
            }

            // Reached on every exit from the row loop, whether the rows ran out or a stop broke
            // out early.
            EndSampleList();
            ResetInjectionStatus();

            currentSampleSetState = SampleSetState.Stopped;
        }

        public void GetInjectionStatus(out int currentRow, out string currentVial, out int currentInjection, out int totalInjections)
        {
            // After ResetInjectionStatus has run, as after Stop or at the end of a set, this
            // reports zeros and an empty vial.
            currentRow = this.currentRow;
            currentVial = currentLocation;
            currentInjection = this.currentInjection;
            totalInjections = this.totalInjections;
        }

        public SampleSetState CurrentSampleSetState
        {
            // Stopped before any set starts and after ExecuteSampleSet ends. Running or Paused
            // while a set is in progress.
            get { return currentSampleSetState; }
        }

        private void ResetInjectionStatus()
        {
            // Called both by Stop and at the end of ExecuteSampleSet, so the status reads as idle
            // as soon as a stop is requested, even while the worker is still winding down.
            currentRow = 0;
            currentLocation = string.Empty;
            currentInjection = 0;
            totalInjections = 0;
        }

        public void ConditionColumn(string method, string runInformation)
        {
            // Follows the same order as Run, but without the pause checks, the wait for Injecting
            // and the autosampler draw. It sets up the method, waits for method conditions while
            // polling the stop event for up to 250 ms per pass, enables a run with
            // runTimeControlled 0, then triggers every instrument. The run time still comes from
            // the first Injection element.
            try
            {
                // Create Stop event
                m_EventStopReceived = new ManualResetEvent(false);

                SetupMethod(method);

                XmlDocument runDoc = new XmlDocument();
                runDoc.XmlResolver = null;
                runDoc.LoadXml(runInformation);

                XmlNodeList list = runDoc.DocumentElement.SelectNodes("./Injection");
                XmlNode RunTimeNode = list[0].SelectSingleNode("RunTime");
                float runTime = 0;
                if (RunTimeNode != null)
                    runTime = Convert.ToSingle(RunTimeNode.InnerText, NumberFormatInfo.InvariantInfo);

                foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                        if (instrumentInterfaces != null)
                        {
                            IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                            // Wait till the instrument has reached previous method's conditions
                            if (instrumentIf != null)
                            {
                                bool atMethodConditions = false;
                                do
                                {
                                    sbyte atConditions = 0;
                                    instrumentIf.AtMethodConditions(out atConditions);
                                    atMethodConditions = Convert.ToBoolean(atConditions);

                                    if (!atMethodConditions)
                                    {
                                        if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventStopReceived }, 250))
                                            return;
                                    }
                                    Thread.Sleep(50); // Need in case it stops when at conditions
                                } while (!atMethodConditions);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.ConditionColumn - Error calling AtMethodConditions on {0}", instrument.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }
                }

                if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventStopReceived }, 100))
                    return;

                foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                        if (instrumentInterfaces != null)
                        {
                            IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                            if (instrumentIf != null)
                            {
                                // 0 here, unlike Run's 1, so the run is not controlled by the
                                // given run time.
                                sbyte runTimeControlled = 0;
                                instrumentIf.EnableRun(runTimeControlled, runTime);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.ConditionColumn - Error calling EnableRun on {0}", instrument.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }

                    Thread.Sleep(50);
                }

                if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventStopReceived }, 100))
                    return;

                foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                        IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                        // Every instrument is triggered directly. An entry without
                        // IInstrumentInterfaces throws here and is logged, and the loop continues.
                        instrumentIf.TriggerMethod();
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.ConditionColumn - Error calling TriggerMethod on {0}", instrument.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }
                    Thread.Sleep(50);
                }
            }
            catch (Exception ex)
            {
                String methodLine = String.Format("InstrumentSystem.ConditionColumn - General error running");
                TraceLog.WriteException(ex, methodLine);
            }
        }

        public void Equilibrate(string method, string runInformation)
        {
            // Identical to ConditionColumn, except that the method is set up with run events
            // disabled.
            try
            {
                // Create Stop event
                m_EventStopReceived = new ManualResetEvent(false);

                // Don't want autosampler to send end of run events during equilibrate
                setupMethodRunEvents = false;

                try
                {
                    SetupMethod(method);
                }
                finally
                {
                    // The finally block restores the flag even when SetupMethod throws, so a
                    // failed equilibrate does not leave later setups with run events switched off.
                    setupMethodRunEvents = true;
                }

                XmlDocument runDoc = new XmlDocument();
                runDoc.XmlResolver = null;
                runDoc.LoadXml(runInformation);

                XmlNodeList list = runDoc.DocumentElement.SelectNodes("./Injection");
                XmlNode RunTimeNode = list[0].SelectSingleNode("RunTime");
                float runTime = 0;
                if (RunTimeNode != null)
                    runTime = Convert.ToSingle(RunTimeNode.InnerText, NumberFormatInfo.InvariantInfo);

                foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                        if (instrumentInterfaces != null)
                        {
                            IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                            // Wait till the instrument has reached previous method's conditions
                            if (instrumentIf != null)
                            {
                                bool atMethodConditions = false;
                                do
                                {
                                    sbyte atConditions = 0;
                                    instrumentIf.AtMethodConditions(out atConditions);
                                    atMethodConditions = Convert.ToBoolean(atConditions);

                                    if (!atMethodConditions)
                                    {
                                        if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventStopReceived }, 250))
                                            return;
                                    }
                                    Thread.Sleep(50); // Need in case it stops when at conditions
                                } while (!atMethodConditions);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.Equilibrate - Error calling AtMethodConditions on {0}", instrument.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }
                }

                if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventStopReceived }, 100))
                    return;

                foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                        if (instrumentInterfaces != null)
                        {
                            IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                            if (instrumentIf != null)
                            {
                                sbyte runTimeControlled = 0;
                                instrumentIf.EnableRun(runTimeControlled, runTime);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.Equilibrate - Error calling EnableRun on {0}", instrument.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }

                    Thread.Sleep(50);
                }

                if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventStopReceived }, 100))
                    return;

                foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
                {
                    try
                    {
                        IInstrumentInterfaces instrumentInterfaces = instrument as IInstrumentInterfaces;
                        IInstrument2 instrumentIf = instrumentInterfaces.InstrumentInterface;
                        instrumentIf.TriggerMethod();
                    }
                    catch (Exception ex)
                    {
                        String methodLine = String.Format("InstrumentSystem.Equilibrate - Error calling TriggerMethod on {0}", instrument.InstrumentType);
                        TraceLog.WriteException(ex, methodLine);
                    }
                    Thread.Sleep(50);
                }
            }
            catch (Exception ex)
            {
                String methodLine = String.Format("InstrumentSystem.Equilibrate - General error running");
                TraceLog.WriteException(ex, methodLine);
            }
        }

        /// <summary>
        /// Set the lamp on/off
        /// </summary>
        public void SetLamp(bool on)
        {
            // Sends the same on or off value to every instrument that implements IDetectorBase.
            // The 50 ms pause follows every instrument, detector or not.
            foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
            {
                try
                {
                    IDetectorBase detector = instrument as IDetectorBase;
                    if (detector != null)
                        detector.SetLamp(on);
                }
                catch (Exception ex)
                {
                    String methodLine = String.Format("InstrumentSystem.SetLamp - Error calling SetLamp on {0}", instrument.InstrumentType);
                    TraceLog.WriteException(ex, methodLine);
                }

                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Set the flow rate to 0 or the method flow rate
        /// </summary>
        public void FlowRate(bool on)
        {
            // Sends the same on or off value to every instrument that implements IPumpBase, again
            // pausing 50 ms after each instrument.
            foreach (IInstrumentBase instrument in iRemote.RemoteInterfaces)
            {
                try
                {
                    IPumpBase pump = instrument as IPumpBase;
                    if (pump != null)
                        pump.FlowRate(on);
                }
                catch (Exception ex)
                {
                    String methodLine = String.Format("InstrumentSystem.FlowRate - Error calling FlowRate on {0}", instrument.InstrumentType);
                    TraceLog.WriteException(ex, methodLine);
                }

                Thread.Sleep(50);
            }
        }

        private void GetInstrumentNames()
        {
            // Reads the instrument setup key under the local machine hive. Each subkey with a
            // ShortName value maps that name to its LocaleName value, which is null when absent. A
            // later subkey with the same ShortName overwrites the earlier one, and a subkey that
            // fails to open or has a non-string ShortName is skipped silently.
            using (RegistryKey instrumentsRegKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Instruments\Setup"))
            {
                if (instrumentsRegKey == null)
                    return;

                foreach (string entry in instrumentsRegKey.GetSubKeyNames())
                {
                    try
                    {
                        using (RegistryKey instrumentRegKey = instrumentsRegKey.OpenSubKey(entry))
                        {
                            string shortName = (string)instrumentRegKey.GetValue("ShortName");
                            if (shortName == null)
                            {
                                continue;
                            }
                            string localName = (string)instrumentRegKey.GetValue("LocaleName");

                            instrumentNames[shortName] = localName;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// We don't want a lease to time out for the long GetData() and identify() calls, so just return null
        /// </summary>
        /// <returns>null so that the object/lease/remote isn't destroyed</returns>
        public override object InitializeLifetimeService()
        {
            // Under .NET remoting, a null lease means the object never expires, so it stays
            // reachable for as long as its hosting domain lives.
            return null;
        }
    }
}
