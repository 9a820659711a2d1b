/*
 * Runs system startup and shutdown on a background thread. Run and Shutdown parse settings XML
 * into fields, add a journal entry, then start StartupProc or ShutdownProc with the mode string,
 * and those procs read the fields. Both threads are kept in the one startupThread field, so the
 * two running checks tell them apart by thread name. Interrupt clears enableStartupThread, which
 * StartupProc polls while waiting. The instrument arrays are filled once by GetSystemInstruments,
 * which every entry point calls before using them.
 */
using System;
using System.Threading;
using System.Collections;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Remoting;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Startup Engine
    /// </summary>
    internal class Startup : MarshalByRefObject, IStartupEngine, IDisposable
    {
        /// <summary>
        /// pumps doubles as the marker GetSystemInstruments checks: while it is null, none of the
        /// role arrays have been loaded yet.
        /// </summary>
        IInstrumentBase[] pumps = null;
        IInstrumentBase[] detectors = null;
        /// <summary>
        /// The autosampler is held only through IRemoteStartup; the "as" cast leaves it null when
        /// the module lacks that interface, and StartupProc then skips the autosampler step.
        /// </summary>
        IRemoteStartup autosampler = null;
        IInstrumentBase[] colInstrs = null;
        Thread startupThread = null;
        /// <summary>
        /// Run sets this to true before each startup and Interrupt clears it. The wait loop in
        /// StartupProc stops once it is false, and so does the check after that loop. Shutdown does
        /// not reset it.
        /// </summary>
        bool enableStartupThread = true;

        IAutomationServer2 iAutomation = null;
        IRemote iRemote = null;

        /// <summary>
        /// Defaults until Run or Shutdown overwrites them. Run sets lampOn, startupWash and
        /// startupEquil; Shutdown sets the two store flags; the threads read them later.
        /// </summary>
        bool lampOn = true;
        bool startupWash = false;
        bool startupEquil = false;
        bool shutdownStoreCurrent = false;
        bool shutdownStoreAll = false;
        string systemName = null;

        private Startup()
        {
        }
        /// <summary>
        /// iRemote is used throughout without null checks, so both collaborators should be
        /// supplied.
        /// </summary>
        public Startup(IAutomationServer2 a, IRemote r)
        {
            iAutomation = a;
            iRemote = r;
        }

        #region startup
        /// <summary>
        /// start up system
        /// </summary>
        /// <param name="startupXml"></param>
        public void Run(string startupXml, bool isAMT)
        {
            // Fills the instrument cache before the XML is parsed, so it is in place even if
            // LoadXml throws.
            GetSystemInstruments();

            XmlDocument doc = new XmlDocument();
            // Malformed XML throws here and reaches the caller; no journal entry is written and no
            // thread is started.
            doc.LoadXml(startupXml);
            XmlElement elem = doc.DocumentElement;

            XmlNode lampOnNode = elem.SelectSingleNode("//LampOn");
            // Lamps stay on unless a LampOn node holds exactly "false". A missing node gives true,
            // and so does "False", because the comparison is case-sensitive.
            lampOn = !(lampOnNode != null && lampOnNode.InnerText == "false");

            XmlNode startupWashNode = elem.SelectSingleNode("//StartupWash");
            // Defaults the other way round from LampOn: a missing node gives true, but a present
            // node must read exactly "true". For example, "True" gives false.
            startupWash = (startupWashNode == null) || (startupWashNode.InnerText == "true");

            XmlNode startupEquilNode = elem.SelectSingleNode("//StartupEquil");
            startupEquil = (startupEquilNode == null) || (startupEquilNode.InnerText == "true");

            // The "//" path searches the whole document, not only the children of the root
            // element.
            XmlNodeList nodeList = elem.SelectNodes("//Instruments/Settings");
            ArrayList journalList = new ArrayList();
            foreach (XmlNode node in nodeList)
            {
                foreach (IInstrumentBase ib in iRemote.RemoteInterfaces)
                {
                    // Each Settings element is matched by its name attribute against the
                    // instrument's element name. The first match adds its detail, and the inner
                    // search then stops.
                    if (node.Attributes["name"].InnerText == AcquitySettings.ElementName(ib.Name))
                    {
                        GetStartupDetail(ib, node.OuterXml, journalList);
                        break;
                    }
                }
            }

            systemName = elem.GetAttribute("system");
            string journalTitle = null;
            string mode = elem.GetAttribute("mode");
            // Only these three modes have a title. Any other value, including a missing attribute
            // (GetAttribute returns ""), leaves the title null, so no journal entry is written and
            // no startup thread runs.
            if (mode == "manual")
                journalTitle = "Journal_ManualStartup";
            else if (mode == "timer")
                journalTitle = "Journal_ScheduledStartup";
            else if (mode == "batch") 
                journalTitle = "Journal_BatchStartup";

            if (journalTitle != null)
            {
                IAutomationJournal journal = iAutomation;
                // With no automation journal the thread is not started either.
                if (journal != null)
                {
                    journal.JournalAdd(journalTitle, Journal.Group.Normal, Journal.Detail(null, journalList.ToArray(typeof(string)) as string[]));

                    // Resets the flag so an Interrupt from an earlier run does not end this one at
                    // once.
                    enableStartupThread = true;
                    startupThread = new Thread(new ParameterizedThreadStart(StartupProc));
                    startupThread.Name = "StartupThread";
                    // The mode string becomes the thread argument, and StartupProc derives
                    // isManual and pauseForUser from it.
                    startupThread.Start(mode);

                    ((IRemoteAutomation)iRemote).KeepThread(startupThread);
                }
            }
        }

        /// <summary>
        /// Instruments without IRemoteStartup add nothing to the journal detail.
        /// </summary>
        private void GetStartupDetail(IInstrumentBase ib, string startupXML, ArrayList stringList)
        {
            IRemoteStartup rs = ib as IRemoteStartup;
            if (rs != null)
                rs.AppendMethodInfo(stringList, startupXML, null);
        }

        /// <summary>
        /// Only true for the startup thread; after Shutdown replaces startupThread, this reports
        /// false even while a shutdown runs.
        /// </summary>
        public bool IsStartupThreadRunning
        {
            get
            {
                return (startupThread != null) &&
                    (startupThread.Name == "StartupThread") &&
                    startupThread.IsAlive;
            }
        }
        public bool IsShutdownThreadRunning
        {
            get
            {
                return (startupThread != null) &&
                    (startupThread.Name == "ShutdownThread") && 
                    startupThread.IsAlive;
            }
        }

        /// <summary>
        /// Queries the system only on the first call. Later calls keep the same arrays even if the
        /// modules change.
        /// </summary>
        private void GetSystemInstruments()
        {
            // singleton
            if (pumps == null)
            {
                pumps = iRemote.RemoteSystem.SimilarModules(SystemRole.Pump);
                detectors = iRemote.RemoteSystem.SimilarModules(SystemRole.Detector);
                autosampler = iRemote.RemoteSystem.Autosampler(0) as IRemoteStartup;
                colInstrs = iRemote.RemoteSystem.SimilarModules(SystemRole.Oven);
            }
        }
        /// <summary>
        /// Takes exclusive access, sets the lamps and runs each instrument's startup. It then
        /// advances the autosampler and pumps, and waits until no instrument is Idle or Ready. Last
        /// it either runs the wash or equilibration functions or applies the method. The finally
        /// block always clears the running flag and gives back exclusive access it took.
        /// </summary>
        private void StartupProc(object _startupMode)
        {
            // Exclusive access to the whole stack keeps other clients that connect or
            // disconnect from interrupting startup and shutdown until it is released.
            IRemoteSystem2 rs2 = this.iRemote as IRemoteSystem2;
            // When some client or instrument already holds exclusive access, this proc does not
            // request it. hadExclusive then also stops the finally block from releasing a lock
            // this proc never took.
            bool hadExclusive = (rs2 != null) && (rs2.IsAnyInstrumentExclusive || rs2.IsExclusive);
            if (!hadExclusive && rs2 != null) rs2.RequestExclusive();
            try
            {

            string startupMode = _startupMode as string;

            // isManual is true for any non-null mode other than "manual". For example, "timer" or
            // "batch" gives true, and "manual" gives false.
            bool isManual = (startupMode != null && startupMode != "manual");
            bool pauseForUser = (startupMode == "batch");

            GetSystemInstruments();
            
            // turn lamps on or off on detectors
            foreach (IInstrumentBase ib in detectors)
            {
                // Sends, for example, "<Lamp>true</Lamp>" to each detector when lampOn is set.
                ib.DoCommand(string.Format("<Lamp>{0}</Lamp>", lampOn ? "true" : "false"));
            }

            bool warmupCondSucceed = true;
            // Set before the instrument loop; it is cleared after the wait loop, and again in
            // finally so an exception cannot leave it set.
            iAutomation.IsSystemStartupRunning = true;
            foreach (IInstrumentBase ib in iRemote.RemoteInterfaces)
            {
                if (ib is IRemoteStartup)
                {
                    // The first instrument that returns false stops the loop, so later instruments
                    // never get RunStartup.
                    warmupCondSucceed = ((IRemoteStartup)ib).RunStartup(isManual, pauseForUser);
                    if (!warmupCondSucceed)
                        break;
                } // endif
            }
            // On failure Interrupt clears enableStartupThread and interrupts every startup
            // instrument; nothing more runs before the finally block.
            if (!warmupCondSucceed)
            {
                // On failure the instruments are interrupted; exclusive access is released below.
                Interrupt();
            }
            else
            {
                try
                {
                    // Gives the instruments two seconds before their states are polled.
                    Thread.Sleep(2000);

                    // make sure all instruments exit idle
                    WaitWhileAny(StState.Idle, 2000);

                    // instruments are ready
                    if (AllAre(StState.Ready, StState.Done))
                    {
                        // The autosampler and pumps are advanced only when every startup
                        // instrument is Ready or Done. Otherwise the proc goes straight to the
                        // final wait.
                        if (autosampler != null)
                        {
                            // When AdvanceStartup returns true, the state is polled every two
                            // seconds while it stays Idle, with no timeout.
                            if (autosampler.AdvanceStartup())
                                while (autosampler.StartupState == StState.Idle) { Thread.Sleep(2000); }
                        } // endif
                        // continue pump start up process
                        foreach (IInstrumentBase ib in pumps)
                        {
                            if (ib is IRemoteStartup)
                                ((IRemoteStartup)ib).AdvanceStartup();
                        } // endfor
                        // Polls each second until no pump is Idle.
                        WaitWhileAnyPump(StState.Idle, 1000);
                    }
                    else // something wrong with instrument
                    {
                    } // endif
                }
                finally
                {
                } // endtry

                // all instruments must be prepared before run sample
                // wait for start up procedure to finish
                bool waitStartup;
                // Each pass sleeps one second at the first instrument still Idle or Ready and then
                // scans again. For example, one instrument stuck in Ready keeps the loop going
                // until it changes state or Interrupt clears the flag.
                do
                {
                    waitStartup = false;
                    foreach (IInstrumentBase ib in iRemote.RemoteInterfaces)
                    {
                        IRemoteStartup rs = ib as IRemoteStartup;
                        if ((enableStartupThread) && (rs != null) &&
                            (rs.StartupState == StState.Idle || rs.StartupState == StState.Ready))
                        {
                            waitStartup = true;
                            Thread.Sleep(1000);
                            break;
                        }
                    } // endfor
                } while (waitStartup && enableStartupThread);
                iAutomation.IsSystemStartupRunning = false;
                // A startup stopped by Interrupt ends here, without wash, equilibration or method.
                if (!enableStartupThread)
                    return;

                // The wash and equilibration path needs a licensed, enabled automation and at
                // least one of the two flags; otherwise the method is applied directly.
                if ((iAutomation.Licensed) && (iAutomation.Enabled) && (startupWash || startupEquil))
                {
                    StringBuilder xml = new StringBuilder();
                    XmlWriterSettings s = new XmlWriterSettings();
                    s.ConformanceLevel = ConformanceLevel.Fragment;
                    s.OmitXmlDeclaration = true;
                    s.Indent = true;
                    // Builds a fragment: RunFunctions holding an Instruments element, with one
                    // Settings element per instrument that returned settings, and a Functions
                    // element with one Function entry per enabled step.
                    XmlWriter w = XmlWriter.Create(xml, s);
                    w.WriteStartElement("RunFunctions");

                    // update current Instrument Details
                    w.WriteStartElement("Instruments");
                    foreach (IInstrumentBase ib in iRemote.RemoteInterfaces)
                    {
                        IRemoteStartup rstup = ib as IRemoteStartup;
                        if (rstup != null)
                        {
                            // The returned settings are written raw and unescaped, so they must be
                            // well-formed XML themselves. Null or empty results are skipped.
                            string xstring = rstup.RestoreSettings(isManual, false);
                            if (!string.IsNullOrEmpty(xstring))
                            {
                                w.WriteStartElement("Settings");
                                w.WriteAttributeString("name", AcquitySettings.ElementName(ib.Name));
                                w.WriteRaw(xstring);
                                w.WriteEndElement();
                            }
                        }
                    }
                    w.WriteEndElement();

                    // startup wash & startup equil function
                    w.WriteStartElement("Functions");
                    if (startupWash)
                    {
                        w.WriteStartElement("Function");
                        w.WriteAttributeString("name", "StartupWash");
                        w.WriteEndElement();
                    }
                    if (startupEquil)
                    {
                        w.WriteStartElement("Function");
                        w.WriteAttributeString("name", "StartupEquil");
                        w.WriteEndElement();
                    } // endif
                    w.WriteEndElement();

                    w.WriteEndElement();
                    w.Flush();
                    // Closing flushes the writer into the StringBuilder, so it must come before
                    // ToString.
                    w.Close();

                    iAutomation.RunFunctions(xml.ToString());
                } 
                else
                {
                    // Passes isManual as the isAMT argument, so "timer" and "batch" give true.
                    ApplyMethod(isManual);
                }

            } // endif
            }
            catch (Exception exc)
            {
                // Only the message is logged and the exception is not rethrown, so the thread ends
                // quietly.
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + exc.Message, "AcquityServer - Startup.StartupProc()");
            }
            finally
            {
                iAutomation.IsSystemStartupRunning = false;
                if (!hadExclusive && rs2 != null) rs2.ReleaseExclusive();
            }
        }

        /// <summary>
        /// Applies the method on each instrument that implements IRemoteStartup, in
        /// RemoteInterfaces order.
        /// </summary>
        private void ApplyMethod(bool isAMT)
        {
            foreach (IInstrumentBase ib in iRemote.RemoteInterfaces)
            {
                IRemoteStartup rstup = ib as IRemoteStartup;
                if (rstup != null)
                    rstup.ApplyMethod(isAMT);
            }
        }
        #endregion

        #region shutdown
        /// <summary>
        /// Takes exclusive access in the same way as StartupProc. It then decides from the flags
        /// and the column states whether a store function is needed. Either automation runs that
        /// function, or each instrument runs its own shutdown.
        /// </summary>
        private void ShutdownProc(object _shutdownMode)
        {
            // See comments at the top of StartupProc
            IRemoteSystem2 rs2 = this.iRemote as IRemoteSystem2;
            bool hadExclusive = (rs2 != null) && (rs2.IsAnyInstrumentExclusive || rs2.IsExclusive);
            if (!hadExclusive && rs2 != null) rs2.RequestExclusive();
            try
            {

            string shutdownMode = _shutdownMode as string;
            // Same mapping as in StartupProc: "manual" gives false, and any other non-null mode
            // gives true.
            bool isManual = (shutdownMode != null && shutdownMode != "manual");

            GetSystemInstruments();

            // determine functions to be run when shutting down
            bool isStoreSingle = this.shutdownStoreCurrent;
            if (isStoreSingle)
            {
                // only if current column is installed but not stored.
                int pos = iAutomation.ColumnPosition - 1;
                isStoreSingle = (pos >= 0) && !iAutomation.GetColumnStored(pos);
            }
            bool isStoreAll = this.shutdownStoreAll;
            if (isStoreAll)
            {
                // Store-all is needed only when some column is present but not stored. A null
                // Columns array counts as all stored, so isStoreAll becomes false.
                bool isAllColumnsStored = true;
                if (iAutomation.Columns != null)
                {
                    for (int i = 0; i < iAutomation.Columns.Length; ++i)
                    {
                        if ((iAutomation.GetColumnPresent(i)) && !iAutomation.GetColumnStored(i))
                        {
                            isAllColumnsStored = false;
                            break;
                        } // endif
                    } // endfor
                }
                isStoreAll = !isAllColumnsStored;
            } // endif

            if ((iAutomation.Licensed) && (iAutomation.Enabled) &&
                (isStoreSingle || isStoreAll))
            {
                // With store-current the string reads
                // <RunFunctions><Shutdown/><StartupSettings></StartupSettings><Functions><Function
                // name="ShutdownStoreCurrent"/></Functions></RunFunctions>.
                string xmlParam = "<RunFunctions>";
                xmlParam += "<Shutdown/>";
                xmlParam += "<StartupSettings>"; // StartupSettings Should be mandatory
                xmlParam += "</StartupSettings>";
                xmlParam += "<Functions>";
                // Store-current wins over store-all, so only one function is ever requested.
                if (isStoreSingle)
                    xmlParam += string.Format("<Function name=\"{0}\"/>", "ShutdownStoreCurrent");
                else if (isStoreAll)
                    xmlParam += string.Format("<Function name=\"{0}\"/>", "ShutdownStoreAll");
                xmlParam += "</Functions>";
                xmlParam += "</RunFunctions>";
                iAutomation.RunFunctions(xmlParam);
            }
            else
            {
                // Without a store function each instrument runs its own shutdown. Only this path
                // sets IsShutdownCompleted.
                foreach (IInstrumentBase ib in iRemote.RemoteInterfaces)
                {
                    IRemoteStartup rs = ib as IRemoteStartup;
                    if (rs != null)
                        rs.RunShutdown(isManual);
                }
                iAutomation.IsShutdownCompleted = true;
            }
            }
            catch (Exception exc)
            {
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + exc.Message, "AcquityServer - Startup.ShutdownProc()");
            }
            finally
            {
                if (!hadExclusive && rs2 != null) rs2.ReleaseExclusive();
            }
        }

        /// <summary>
        /// signal to stop startup procedure
        /// </summary>
        public void Interrupt()
        {
            // Cleared first, so StartupProc's wait loop and the check after it stop at their next
            // test.
            enableStartupThread = false;

            foreach (IInstrumentBase ib in iRemote.RemoteInterfaces)
            {
                if (ib is IRemoteStartup)
                    ((IRemoteStartup)ib).InterruptStartup();
            } // endfor
        }

        /// <summary>
        /// Instruments without IRemoteStartup are ignored, and with no startup instruments at all
        /// the result is true.
        /// </summary>
        private bool AllAre(StState currentState1, StState currentState2)
        {
            foreach (IInstrumentBase ib in iRemote.RemoteInterfaces)
            {
                if (ib is IRemoteStartup)
                {
                    StState state = ((IRemoteStartup)ib).StartupState;
                    if ((state != currentState1) && (state != currentState2))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Restarts the scan after each sleep, with no timeout; an instrument that stays in
        /// waitState keeps the caller blocked.
        /// </summary>
        private void WaitWhileAny(StState waitState, int msec)
        {
            bool someoneStillThere = true;
            while (someoneStillThere)
            {
                someoneStillThere = false;
                foreach (IInstrumentBase ib in iRemote.RemoteInterfaces)
                {
                    if (ib is IRemoteStartup && ((IRemoteStartup)ib).StartupState == waitState)
                    {
                        someoneStillThere = true;
                        Thread.Sleep(msec);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Like WaitWhileAny, but only the cached pumps are checked.
        /// </summary>
        private void WaitWhileAnyPump(StState waitState, int msec)
        {
            bool someoneStillThere = true;
            while (someoneStillThere)
            {
                someoneStillThere = false;
                foreach (IInstrumentBase ib in pumps)
                {
                    if (ib is IRemoteStartup)
                    {
                        if (((IRemoteStartup)ib).StartupState == waitState)
                        {
                            someoneStillThere = true;
                            Thread.Sleep(msec);
                            break;
                        } // endif
                    } // endif
                } // endfor
            } // endwhile
        }
        #endregion
        

        /// <summary>
        /// Shutdown function to execute upon shutting down the system
        /// </summary>
        /// <param name="shutdownSettingsXml"></param>
        public void Shutdown(string shutdownSettingsXml, bool isAMT)
        {
            // Shutdown mirrors Run: it reads flags and journal detail from the XML, then starts
            // ShutdownProc on a named thread for a known mode.
            GetSystemInstruments();

            ArrayList journalList = new ArrayList();

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(shutdownSettingsXml);
            XmlElement elem = doc.DocumentElement;

            XmlNode shutdownStoreCurrentNode = elem.SelectSingleNode("//ShutdownStoreCurrent");
            // A missing node gives true, so both store functions are wanted unless the XML turns
            // them off.
            shutdownStoreCurrent = (shutdownStoreCurrentNode == null) || (shutdownStoreCurrentNode.InnerText == "true");
            if (shutdownStoreCurrent)
                journalList.Add(Resources.GetString("Detail_StoreCurrentColumn"));

            XmlNode shutdownStoreAllNode = elem.SelectSingleNode("//ShutdownStoreAll");
            shutdownStoreAll = (shutdownStoreAllNode == null) || (shutdownStoreAllNode.InnerText == "true");
            if (shutdownStoreAll)
                journalList.Add(Resources.GetString("Detail_StoreAllColumns"));

            // Reads Setting elements, not Run's Settings. Each non-empty Detail child is added as
            // a journal line.
            XmlNodeList nodeList = elem.SelectNodes("//Setting");
            foreach (XmlNode node in nodeList)
            {
                XmlNode detailNode = node.SelectSingleNode("Detail");
                if ((detailNode != null) && (!string.IsNullOrEmpty(detailNode.InnerText)))
                    journalList.Add(detailNode.InnerText);
            }
            
            string journalTitle = null;
            // Unknown or missing modes write no journal entry and start no thread.
            string mode = elem.GetAttribute("mode");
            if (mode == "manual")
                journalTitle = "Journal_ManualShutdown";
            else if (mode == "timer")
                journalTitle = "Journal_ScheduledShutdown";
            else if (mode == "batch")
                journalTitle = "Journal_BatchShutdown";

            if (journalTitle != null)
            {
                IAutomationJournal journal = iAutomation;
                if (journal != null)
                {
                    journal.JournalAdd(journalTitle, Journal.Group.Normal, Journal.Detail(null, journalList.ToArray(typeof(string)) as string[]));

                    // Overwrites startupThread, so from here on IsStartupThreadRunning and Dispose
                    // refer to the shutdown thread.
                    startupThread = new Thread(new ParameterizedThreadStart(ShutdownProc));
                    startupThread.Name = "ShutdownThread";
                    startupThread.Start(mode);

                    ((IRemoteAutomation)iRemote).KeepThread(startupThread);
                }
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Aborts only the most recent thread in startupThread. Its finally block still runs, so
        /// exclusive access the thread took is released.
        /// </summary>
        public void Dispose()
        {
            if (startupThread != null)
                startupThread.Abort();
        }

        #endregion
    };

    /// <summary>
    /// Wait state and interval kept together.
    /// </summary>
    struct WaitWhileArg
    {
        /// <summary>
        /// Holds the state to wait on and the polling interval in milliseconds, the same pair
        /// WaitWhileAny takes.
        /// </summary>
        public StState state;
        public int msec;

        public WaitWhileArg(StState s, int m)
        {
            state = s;
            msec = m;
        }
    };
}
