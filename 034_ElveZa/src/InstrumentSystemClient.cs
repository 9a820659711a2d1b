/*
 * Wraps an instrument system reached through a remote connection and exposes it to COM, forwarding
 * each call to that system. One of the two Initialize overloads must run first. It fills iRemote
 * and instrumentSystem, and also internalInstrumentSystem when the remote object implements that
 * interface, and then forwards Initialize. Most IInstrumentSystem members catch every exception
 * and return a default instead: false, an empty string, 0, or the Error state. The
 * IInternalInstrumentSystem members and BinDirectory forward without catching. GetInstruments
 * stands apart: it asks a scanner component on a named machine for an XML instrument list.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Runtime.InteropServices;

using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// AutoDual gives COM clients both late-bound and vtable access, and the fixed Guid keeps the
    /// COM class identity the same from build to build.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual), GuidAttribute("0194FCF2-CB0D-4dc0-9ABA-3FFB58D133EF")]
    public class InstrumentSystemClient : IInstrumentSystem, IInternalInstrumentSystem
    {
        #region IInstrumentSystem Members - Called by COM server only (not Acquity applications)
        /// <summary>
        /// This is the COM entry point. It starts the server, builds a remote system from the
        /// converted options, and wires the returned instrument system before forwarding the same
        /// options string.
        /// </summary>
        public void Initialize(string options)
        {
            try
            {
                // Start the Singleton Server application
                Globals.LaunchServer();

                // Create a remote ICI (inter-application communications) System component
                Connection conn = new Connection();
                // The converted command line is kept because LaunchConsole passes it to the
                // console process; the other Initialize overload never sets it, so it stays empty
                // there.
                commandLine = OptionsToCommandLine.Convert(options);
                iRemote = conn.CreateRemoteSystem(commandLine);

                // MAP TO INTERNAL REMOTE INTERFACE HERE
                instrumentSystem = (IInstrumentSystem)iRemote.RemoteSystem.GetInstrumentSystem();
                // The as cast yields null when the remote object lacks the internal interface. The
                // sample-set members further down dereference this field directly, so they only
                // work when this cast succeeds.
                internalInstrumentSystem = instrumentSystem as IInternalInstrumentSystem;
                if (internalInstrumentSystem != null)
                {
                    // The remote object receives the connection before its own Initialize runs, so
                    // it is wired by the time it handles the options.
                    internalInstrumentSystem.InitializeRemote(iRemote);
                }
                // MAP TO INTERNAL REMOTE INTERFACE ABOVE
            
                // Pass along the Initialize call to the real system
                instrumentSystem.Initialize(options);
            }
            catch (Exception)
            {
                // The bare throw rethrows with the original stack trace, so Initialize failures
                // reach the caller, unlike the swallowed failures in the forwarding members.
                throw ;
            }
        }

        /// <summary>
        /// This overload is hidden from COM and reuses a remote connection the caller already
        /// created instead of launching the server and connecting.
        /// </summary>
        [ComVisibleAttribute(false)] // don't want this exposed in COM
        public void Initialize(IRemote remote, string options)
        {
            try
            {
                // Use an already created remote ICI System component
                iRemote = remote;

                instrumentSystem = (IInstrumentSystem)iRemote.RemoteSystem.GetInstrumentSystem();
                internalInstrumentSystem = instrumentSystem as IInternalInstrumentSystem;
                if (internalInstrumentSystem != null)
                {
                    internalInstrumentSystem.InitializeRemote(iRemote);
                }

                // Pass along the Initialize call to the real system
                instrumentSystem.Initialize(options);
            }
            catch (Exception)
            {
                throw ;
            }
        }
        #endregion

        #region IInstrumentSystem Members - Standard ACE system support
        /// <summary>
        /// Any exception is swallowed, including the NullReferenceException raised when neither
        /// Initialize has run, so the caller gets no sign of failure.
        /// </summary>
        public void SetupMethod(string methodXml)
        {
            try
            {
                instrumentSystem.SetupMethod(methodXml);
            }
            catch (Exception ex)
            {
            }
        }

        public void Run(string method, string runInformation)
        {
            try
            {
                instrumentSystem.Run(method, runInformation);
            }
            catch (Exception ex)
            {
            }
        }

        public void Stop()
        {
            try
            {
                instrumentSystem.Stop();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// A failure returns false, which callers cannot tell apart from the remote system itself
        /// answering false.
        /// </summary>
        public bool StartSampleList(string sampleList, string userName, string system)
        {
            try
            {
                return instrumentSystem.StartSampleList(sampleList, userName, system);
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        public bool EndSampleList()
        {
            try
            {
                return instrumentSystem.EndSampleList();
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// On failure the getter returns String.Empty and the setter discards the value without
        /// reporting it.
        /// </summary>
        public string PlateSetup
        {
            get
            {
                try
                {
                    return instrumentSystem.PlateSetup;
                }
                catch (Exception ex)
                {
                }
                return String.Empty;
            }
            set
            {
                try
                {
                    instrumentSystem.PlateSetup = value;
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Out parameters must be assigned on every path, so the catch supplies SystemState.Error
        /// with an error count of 0 rather than leaving them unset.
        /// </summary>
        public void GetState(out SystemState state, out int errorCount)
        {
            try
            {
                instrumentSystem.GetState(out state, out errorCount);
            }
            catch (Exception ex)
            {
                state = SystemState.Error;
                errorCount = 0;
            }
        }

        public string StatusDetail
        {
            get
            {
                try
                {
                    return instrumentSystem.StatusDetail;
                }
                catch (Exception ex)
                {
                }
                return String.Empty;
            }
        }

        public string GetChannels(string methodXml)
        {
            try
            {
                return instrumentSystem.GetChannels(methodXml);
            }
            catch (Exception ex)
            {
            }
            return String.Empty;
        }

        /// <summary>
        /// On failure data is null and numberOfBytes is 0, so callers must check for null before
        /// reading the buffer.
        /// </summary>
        public void GetData(string channelID, out int numberOfBytes, out byte[] data)
        {
            try
            {
                instrumentSystem.GetData(channelID, out numberOfBytes, out data);
            }
            catch (Exception ex)
            {
                numberOfBytes = 0;
                data = null;
            }
        }

        public string Configuration
        {
            get
            {
                try
                {
                    return instrumentSystem.Configuration;
                }
                catch (Exception ex)
                {
                }
                return String.Empty;
            }
        }

        public string Errors
        {
            get
            {
                try
                {
                    return instrumentSystem.Errors;
                }
                catch (Exception ex)
                {
                }
                return String.Empty;
            }
        }

        #region Piccolo Only
        public void Reset()
        {
            try
            {
                instrumentSystem.Reset();
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        public string PrintMethod(string method, PrintFormat format)
        {
            try
            {
                return instrumentSystem.PrintMethod(method, format);
            }
            catch (Exception ex)
            {
            }
            return String.Empty;
        }

        public void ShowHelp()
        {
            try
            {
                instrumentSystem.ShowHelp();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Any failure yields a run time of 0.0f, the same value a method with no duration would
        /// report.
        /// </summary>
        public float GetRunTime(string method)
        {
            try
            {
                return instrumentSystem.GetRunTime(method);
            }
            catch
            {
            }
            return 0.0f;
        }

        /// <summary>
        /// A failure returns String.Empty, which looks the same as the remote system reporting no
        /// differences.
        /// </summary>
        public string MethodDifferences(string originalMethod, string changedMethod)
        {
            try
            {
                return instrumentSystem.MethodDifferences(originalMethod, changedMethod);
            }
            catch
            {
            }
            return String.Empty;
        }

        public string SupportedPlates
        {
            get
            {
                try
                {
                    return instrumentSystem.SupportedPlates;
                }
                catch
                {
                }
                return String.Empty;
            }
        }
        #endregion

        // extension for Console
        public void LaunchConsole()
        {
            try
            {
                // The executable path is built from the configured bin directory, and the command
                // line saved by the COM Initialize overload is passed through. Start failures are
                // logged to TraceLog, not rethrown.
                string commandName = AcquitySettings.BinDirectory + "\\AcquityConsole.exe";
                System.Diagnostics.Process.Start(commandName, commandLine);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "LaunchConsole");
            }
        }

        // extension for Console
        public string BinDirectory
        {
            get
            {
                // There is no try/catch here, so an exception from the remote side, or a null
                // instrumentSystem before Initialize, reaches the caller.
                return instrumentSystem.BinDirectory;
            }
        }

        #region Sniffer Interface
        public void SetLamp(bool on)
        {
            try
            {
                instrumentSystem.SetLamp(on);
            }
            catch (Exception ex)
            {
            }
        }

        public void FlowRate(bool on)
        {
            try
            {
                instrumentSystem.FlowRate(on);
            }
            catch (Exception ex)
            {
            }
        }
        #endregion


        #region IInternalInstrumentSystem members

        /// <summary>
        /// Does nothing on the client side; the real wiring happens on the remote object during
        /// Initialize.
        /// </summary>
        [ComVisibleAttribute(false)] // don't want this exposed in COM (can't support events in COM)
        public void InitializeRemote(Object remoteObject)
        {
            // does nothing - called from Server (InitializeRemote)
        }

        [ComVisibleAttribute(false)] // don't want this exposed in COM (can't support events in COM)
        public void RunSampleSet(Dictionary<string, string> methods, string runInformation)
        {
            // The sample-set members forward without catching, so remote exceptions propagate to
            // the in-process caller.
            internalInstrumentSystem.RunSampleSet(methods, runInformation);
        }

        [ComVisibleAttribute(false)] // don't want this exposed in COM (can't support events in COM)
        public void StopSampleSet()
        {
            internalInstrumentSystem.StopSampleSet();
        }

        [ComVisibleAttribute(false)] // don't want this exposed in COM (can't support events in COM)
        public void PauseSampleSet()
        {
            internalInstrumentSystem.PauseSampleSet();
        }

        [ComVisibleAttribute(false)] // don't want this exposed in COM (can't support events in COM)
        public void ResumeSampleSet()
        {
            internalInstrumentSystem.ResumeSampleSet();
        }

        [ComVisibleAttribute(false)] // don't want this exposed in COM (can't support events in COM)
        public void GetInjectionStatus(out int currentRow, out string currentVial, out int currentInjection, out int totalInjections)
        {
            // All four out values come straight from the remote system, with no defaults supplied
            // on failure.
            internalInstrumentSystem.GetInjectionStatus(out currentRow, out currentVial, out currentInjection, out totalInjections);
        }

        [ComVisibleAttribute(false)] // don't want this exposed in COM (can't support events in COM)
        public SampleSetState CurrentSampleSetState
        {
            get
            {
                return internalInstrumentSystem.CurrentSampleSetState;
            }
        }
        #endregion

        #region Instrument Scan
        /// <summary>
        /// Returns one entry per child of the scan result's root element, taken from that child's
        /// ID element. For a root with three children where the second has no ID, the result is
        /// {"X", null, "Z"}. Non-element children such as comments also take a slot and leave it
        /// null. Any failure returns null.
        /// </summary>
        public string[] GetInstruments(string machineName)
        {
            string[] result = null;
            try
            {
                // The COM type is looked up by ProgID on the given machine, so the scanner is
                // activated on machineName rather than locally.
                System.Type ethernet = System.Type.GetTypeFromProgID("Talrelor.EthernetScan", machineName);
                WDHCPServerSvcLib.IEthernetScan ethernetScan = (WDHCPServerSvcLib.IEthernetScan)System.Activator.CreateInstance(ethernet);

                string instruments = ethernetScan.GetInstrumentList();
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.LoadXml(instruments);
                System.Xml.XmlNode documentElement = xmlDoc.DocumentElement;
                if (documentElement != null)
                {
                    // The array is sized from ChildNodes.Count, so result indexes line up
                    // one-to-one with the root's child nodes.
                    result = new string[documentElement.ChildNodes.Count];
                    System.Xml.XmlNodeList nodes = documentElement.ChildNodes;
                    for (int index = 0; index < nodes.Count; index++)
                    {
                        System.Xml.XmlNode node = nodes.Item(index);
                        if (node != null)
                        {
                            System.Xml.XmlNode idNode = node.SelectSingleNode("ID");
                            if (idNode != null)
                            {
                                result[index] = idNode.InnerText;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
        #endregion

        #region Private methods and members
        /// <summary>
        /// The remote connection set by either Initialize overload and handed to the remote
        /// instrument system.
        /// </summary>
        private IRemote iRemote = null;
        /// <summary>
        /// The target of nearly every forwarded call; it stays null until Initialize succeeds.
        /// </summary>
        private IInstrumentSystem instrumentSystem = null;                  // The instrument system
        /// <summary>
        /// The same remote object viewed through the internal interface; it is null if the object
        /// does not implement it.
        /// </summary>
        private IInternalInstrumentSystem internalInstrumentSystem = null; // Respond to IInternalInstrumentSystem and IInstrumentSystem
        /// <summary>
        /// Filled only by the COM Initialize overload and reused as the console's arguments.
        /// </summary>
        private string commandLine = string.Empty;
        #endregion
    }
}
