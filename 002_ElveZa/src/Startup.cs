using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using System.Collections;
using System.Diagnostics;
using Talrelor.Library;
using ElveZa.Remote;

namespace ElveZa
{
/// <summary>
/// Pairs a startup state with a poll interval in milliseconds.
/// </summary>
struct WaitWhileArg
{
	public StState	state;
	public int		msec;
	public WaitWhileArg(StState s, int m) { state = s; msec = m; }
}

/// <summary>
/// Runs startup and shutdown sequences on one background thread field; the thread name tells which
/// sequence is running.
/// </summary>
internal class Startup : MarshalByRefObject , IStartupEngine , IDisposable
{
	private IInstrumentBase[] pumps = null;
	private IInstrumentBase[] detectors = null;
	private IRemoteStartup	autosampler = null;
	private IInstrumentBase[] colInstrs = null ; 
	private Thread			startupThread = null;
	/// <summary>
	/// Cleared by Interrupt and set again by Run before each startup thread starts, so an
	/// interrupt ends the busy-wait loop in StartupProc only for the run it stops.
	/// </summary>
	private bool				enableStartupThread = true;
    private IAutomationServer2 automationServer;
    private IRemote remote;

	private Startup() 
	{
	}

	public Startup(IAutomationServer2 automation, IRemote remote)
	{
	    this.automationServer = automation;
	    this.remote = remote;
	}

	// Extract method settings from startupXML.
	// Apply available method settings to the instruments then execute RunStartup as script.
	// The startupXML is created by AMT.CreateStartupXML for MS/Pump type instruments and
	// Server.GetStartupXML for PDA7987/FLR7986 instrument for which the method will be obtained from server.
	private bool lampOn = true;
	private bool startupWash = false;
	private bool startupEquil = false;
	private bool shutdownStoreCurrent = false;
	private bool shutdownStoreAll = false;
	private string systemName ;
	/// <summary>
	/// isAMT is not read here; StartupProc derives it again from the mode attribute.
	/// </summary>
	public void Run(string startupXml, bool isAMT)
	{
		GetSystemInstruments();

		// read startup/shutdown settings
		XmlDocument document = new XmlDocument();
		// A null resolver stops external entities and DTDs in the incoming XML from being fetched.
		document.XmlResolver = null;
		document.LoadXml(startupXml);
		XmlElement documentElement = document.DocumentElement;

		// lamp on in startup?
		XmlNode lampNode = documentElement.SelectSingleNode("//LampOn");
		// only lamp on says false, if not set or not false, then lamp on
		lampOn = (lampNode == null || lampNode.InnerText != "false");
		// wash at start?
		XmlNode washNode = documentElement.SelectSingleNode("//StartupWash");
		// Wash and equilibration default to on when the element is missing; only the exact text
		// "true" keeps them on when present.
		startupWash = (washNode == null || washNode.InnerText == "true");
		// equil at start?
		XmlNode equilNode = documentElement.SelectSingleNode("//StartupEquil");
		startupEquil = (equilNode == null || equilNode.InnerText == "true");

		// collect details of startups
		XmlNodeList settingsList = documentElement.SelectNodes("//Instruments/Settings");
		ArrayList journalList = new ArrayList();
		foreach (XmlNode node in settingsList)
		{
			foreach(IInstrumentBase ib in remote.RemoteInterfaces)
			{
				// Throws if a Settings node has no name attribute.
				if( node.Attributes["name"].InnerText == AcquitySettings.ElementName(ib.Name) )
				{
					GetStartupDetail(ib, node.OuterXml, journalList);
					break;
				}
			}
		}
		
		systemName = documentElement.GetAttribute("system");

		// starting as scheduled?
		string journalKey = null;
		string startupMode = documentElement.GetAttribute("mode");
		if( startupMode == "manual" )
			journalKey = "Journal_ManualStartup";
		else if( startupMode == "timer" )
			journalKey = "Journal_ScheduledStartup";
		else if( startupMode == "batch" )
			journalKey = "Journal_BatchStartup";

		// An unknown or missing mode writes no journal entry and starts no thread, so the startup
		// silently does nothing.
		if( journalKey != null )
		{
			IAutomationJournal automationJournal = automationServer as IAutomationJournal;
			if( automationJournal != null )
			{
				automationJournal.JournalAdd(journalKey, ElveZa.Remote.Journal.Group.System, ElveZa.Remote.Journal.Detail(null, (string[])journalList.ToArray(typeof(string))));
				// The thread is only started when the automation server also implements
				// IAutomationJournal.
				enableStartupThread = true;
				startupThread = new Thread(new ParameterizedThreadStart(StartupProc));
				startupThread.Name = "StartupThread" ;
				startupThread.Start(startupMode);
				((IRemoteAutomation)remote).KeepThread(startupThread);
			}
		}
	}

	// Obtain startup details for an instrument, whether AMT (serviceinstr) or Server(PD7987/FLR7986)
	private void GetStartupDetail(IInstrumentBase ib, string startupXML, ArrayList stringList)
	{
		IRemoteStartup iRemoteStartup = ib as IRemoteStartup;
		if( iRemoteStartup != null)
			iRemoteStartup.AppendMethodInfo(stringList, startupXML, null);
	}

	/// <summary>
	/// Both properties share startupThread, so at most one of them is true at a time.
	/// </summary>
	public bool IsStartupThreadRunning
	{ get { return startupThread != null && startupThread.Name == "StartupThread" && startupThread.IsAlive ; } }
	
	public bool IsShutdownThreadRunning
	{ get { return startupThread != null && startupThread.Name == "ShutdownThread" && startupThread.IsAlive ; } }


	private void GetSystemInstruments()
	{
		// Instruments are cached on first use; pumps acts as the flag, so modules added to the
		// system later are not picked up.
		if(pumps == null)
		{
			pumps = remote.RemoteSystem.SimilarModules(SystemRole.Pump) ;
			detectors = remote.RemoteSystem.SimilarModules(SystemRole.Detector) ;
			autosampler = remote.RemoteSystem.Autosampler(0) as IRemoteStartup;
			colInstrs = remote.RemoteSystem.SimilarModules(SystemRole.Column) ;
		}
	}

	private void StartupProc(object _startupMode) 
	{
        IRemoteSystem2 remoteSystem2 = remote as IRemoteSystem2;
        bool exclusiveHeld = false;
        try
        {
            // Exclusive access is only taken, and later released, when nobody held it before, so
            // an existing owner keeps it.
            bool alreadyExclusive = (remoteSystem2 == null) || (remoteSystem2.IsAnyInstrumentExclusive || remoteSystem2.IsExclusive);
            if (!alreadyExclusive)
                remoteSystem2.RequestExclusive();
            exclusiveHeld = !alreadyExclusive;
		    string startupMode = _startupMode as string;
            // Any mode other than manual, including a null mode, counts as AMT only if non-null:
            // "timer" and "batch" give true.
            bool isAMT = (startupMode != null && startupMode != "manual");
            bool isBatch = (startupMode == "batch");
		    GetSystemInstruments();
		    foreach(IInstrumentBase ib in detectors)
			    ib.DoCommand(string.Format("<Lamp>{0}</Lamp>", lampOn ? "true" : "false")) ; 

		    // Advance startup in all modules
		    bool startOK = true;
            // On an interrupt or other exception the finally block resets this flag and releases
            // exclusive access.
            automationServer.IsSystemStartupRunning = true;
		    foreach(IInstrumentBase ib in remote.RemoteInterfaces)
		    {
			    IRemoteStartup irs = ib as IRemoteStartup;
			    if(irs != null)
			    {
				    // Each module runs its startup in turn; the first that returns false stops the
				    // rest.
				    startOK = irs.RunStartup(isAMT, isBatch);
				    if(!startOK)
				    {
					    break;
				    }
			    }
		    }
		    if(!startOK || Globals.stoppedFlow || Globals.stoppedStartup)
            {
		        throw new StartupInterruptedException("Startup interrupted by stop flow/stop startup button");
		    }

            // The fixed pause gives modules time to leave Idle before the Active check, so the
            // wait below does not end too early.
            Thread.Sleep(2 * 1000);
		    WaitWhileAny(StState.Active, 2 * 1000);

		    // if not busy, start autosampler and pumps
		    if(AllAre(StState.Waiting, StState.Idle))
		    {
                if(autosampler != null)
                {
				    bool asStarted = autosampler.AdvanceStartup();
				    // If autosampler puts itself on a thread (pauses), wait for it to resume (move to a new state)
				    if(asStarted) 
					    while(autosampler.StartupState == StState.Active)
					    {
						    // Returning from startup has to be done here. Otherwise, the thread for restoring to controlmain screen gets
						    // still alive.	Error when entering to startup screen after  Startup interrupt button OCEAN:7794
						    if (Globals.stoppedFlow || Globals.stoppedStartup)
						    {
							    throw new StartupInterruptedException("Startup interrupted by stop flow/stop startup button");
						    }
						    Thread.Sleep(2 * 1000); // happens before delta wash complete									   
					    }
                }

			    // Pumps advance only after the autosampler has left Active, so purges do not
			    // overlap its startup.
			    foreach(IInstrumentBase pump in pumps)
			    {
				    IRemoteStartup isRun = pump as IRemoteStartup;
				    if(isRun != null)
					    isRun.AdvanceStartup(); // has to happen immediately things like purges
			    }
			    WaitWhileAnyPump(StState.Active, 1 * 1000);
		    }
							
            // any instruments like bipump (in same state as pumps)
		    bool busy = true;
		    // Polls every second until no module is Active or Waiting; the stop flags are checked
		    // only while some module is still busy.
		    while(busy && enableStartupThread)
		    {
			    busy = false;
			    foreach(IInstrumentBase ib in remote.RemoteInterfaces)
			    {
				    IRemoteStartup irs = ib as IRemoteStartup;
                    if (enableStartupThread && irs != null )
				    {
					    if(irs.StartupState == StState.Active || irs.StartupState == StState.Waiting)
					    {
						    busy = true;
						    if(Globals.stoppedFlow || Globals.stoppedStartup)
						    {
							    throw new StartupInterruptedException("Startup interrupted by stop flow/stop startup button");
						    }
						    Thread.Sleep(1 * 1000);
						    break;
					    }
				    }
			    }
		    }
            automationServer.IsSystemStartupRunning = false;

		    //Only wash, equilibrate and start the run if the Start functions are
		    //enabled. If they are not, reapply the maintenance settings saved prior
		    //to startup (since startup may have been to restore Operate mode)
		    if(((IAutomationServer)automationServer).Licensed && ((IAutomationServer)automationServer).Enabled && (startupWash || startupEquil))
            {
			    StringBuilder	xml		= new StringBuilder();
			    XmlWriterSettings ws	= new XmlWriterSettings();
			    // Fragment level with no declaration, so the XML can be sent as a bare element.
			    ws.ConformanceLevel		= ConformanceLevel.Fragment;
			    ws.OmitXmlDeclaration	= true;
			    ws.Indent				= true;
			    XmlWriter xw			= XmlWriter.Create(xml, ws);
			    xw.WriteStartElement("RunFunctions");
			    xw.WriteStartElement("Instruments");
			    foreach(IInstrumentBase ib in remote.RemoteInterfaces)
			    {
				    IRemoteStartup irs = ib as IRemoteStartup;
				    if(irs != null)
				    {
					    string iss = irs.RestoreSettings(isAMT, false);
					    // Modules that return no settings are left out of the Instruments element.
					    if(!string.IsNullOrEmpty(iss))
					    {
						    xw.WriteStartElement("Settings");
						    xw.WriteAttributeString("name", AcquitySettings.ElementName(ib.Name));
						    xw.WriteRaw(iss);
						    xw.WriteEndElement();
					    }
				    }
			    }
			    xw.WriteEndElement();
			    xw.WriteStartElement("Functions");
			    if(startupWash)
			    {
				    xw.WriteStartElement("Function");
				    xw.WriteAttributeString("name", "StartupWash");
				    xw.WriteEndElement();
			    }
			    if(startupEquil)
			    {
				    xw.WriteStartElement("Function");
				    xw.WriteAttributeString("name", "StartupEquil");
				    xw.WriteEndElement();
			    }
			    xw.WriteEndElement();
			    xw.WriteEndElement();
			    xw.Flush();
			    xw.Close();
                ((IAutomationServer)automationServer).RunFunctions(xml.ToString());
		    }
		    else
			    ApplyMethod(isAMT);
		}
        catch (StartupInterruptedException exc)
        {
            // A stop request ends here and resets all modules; any other error is only logged.
            TraceLog.Write(TraceLevel.Info, "Exception: " + exc.Message, "AcquityServer - Startup.StartupProc()");
            Interrupt();
        }
        catch (Exception exc)
        {
            TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "AcquityServer - Startup.StartupProc()");            
        }
        finally
        {
            automationServer.IsSystemStartupRunning = false;
            if (exclusiveHeld)
                remoteSystem2.ReleaseExclusive();
        }
    }

	// if not starting after startup then just apply after creating/opening
	private void ApplyMethod(bool isAMT)
	{
		foreach(IInstrumentBase ib in remote.RemoteInterfaces)
		{
			IRemoteStartup irs = ib as IRemoteStartup;
			if(irs != null)
				irs.ApplyMethod(isAMT);
		}
	}

	private void ShutdownProc(object _shutdownMode) 
	{
        IRemoteSystem2 remoteSystem2 = remote as IRemoteSystem2;
        bool exclusiveHeld = false;
        try
        {
        bool alreadyExclusive = (remoteSystem2 == null) || (remoteSystem2.IsAnyInstrumentExclusive || remoteSystem2.IsExclusive);
        if (!alreadyExclusive)
            remoteSystem2.RequestExclusive();
        exclusiveHeld = !alreadyExclusive;
		string startupMode = _shutdownMode as string;
        bool isAMT = (startupMode != null && startupMode != "manual");

		GetSystemInstruments();
        bool storeColCurrent = shutdownStoreCurrent;

        if (shutdownStoreCurrent)
        {
            // ColumnPosition is one-based; a position of 0 or less gives -1 and turns off storing
            // the current column.
            int shutdownPosition = ((IAutomationServer)automationServer).ColumnPosition - 1;
            storeColCurrent = shutdownPosition >= 0 && !((IAutomationServer)automationServer).GetColumnStored(shutdownPosition);
        }
        
        bool storeColAll = shutdownStoreAll;
        // Store-all is only needed when some present column is not stored yet; when Columns is
        // null, every column counts as stored.
        if (shutdownStoreAll)
        {
            bool storedAll = true;
            if (((IAutomationServer)automationServer).Columns != null)
            {
                for (int i = 0; i < ((IAutomationServer)automationServer).Columns.Length; i++)
                {
                    if (((IAutomationServer)automationServer).GetColumnPresent(i) && !((IAutomationServer)automationServer).GetColumnStored(i))
                    {
                        storedAll = false;
                        break;
                    }
                }
            }
            storeColAll = !storedAll;
        }

		if(((IAutomationServer)automationServer).Licensed && ((IAutomationServer)automationServer).Enabled && (storeColCurrent || storeColAll))
		{
			string shutdownXml = "<RunFunctions>";
			shutdownXml += "<Shutdown/>";
			shutdownXml += "<StartupSettings>";
			shutdownXml += "</StartupSettings>";
			shutdownXml += "<Functions>";
            // The current column takes precedence, so only one store function is ever sent, even
            // when both flags are set.
            if (storeColCurrent)
                shutdownXml += string.Format("<Function name=\"{0}\"/>", "ShutdownStoreCurrent");
            else if (storeColAll)
                shutdownXml += string.Format("<Function name=\"{0}\"/>", "ShutdownStoreAll");
			shutdownXml += "</Functions>";
			shutdownXml += "</RunFunctions>";
            ((IAutomationServer)automationServer).RunFunctions(shutdownXml);
		}
		else
		{
				foreach(IInstrumentBase ib in remote.RemoteInterfaces)
				{
					IRemoteStartup irs = ib as IRemoteStartup;
					if(irs != null)
					{
                        irs.RunShutdown(isAMT);
					}
				}
				// Marked complete only on the per-module path; the RunFunctions path leaves this
				// flag unchanged.
				automationServer.IsShutdownCompleted = true;
		}
        }
        catch (Exception exc)
        {
            TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "AcquityServer - Startup.ShutdownProc()");
        }
        finally
        {
            if (exclusiveHeld)
                remoteSystem2.ReleaseExclusive();
        }
	}

	public void Interrupt()
	{
		enableStartupThread = false;
		// The stop flags are cleared here, so one stop request does not also stop the next
		// startup.
		Globals.stoppedFlow = Globals.stoppedStartup = false;
		foreach(IInstrumentBase ib in remote.RemoteInterfaces)
		{
			if(ib is IRemoteStartup)
				((IRemoteStartup)ib).InterruptStartup();
		}
	}

	/// <summary>
	/// Modules without IRemoteStartup are ignored; with no such modules the answer is true.
	/// </summary>
	private bool AllAre(StState currentState1, StState currentState2)
	{
		foreach(IInstrumentBase ib in remote.RemoteInterfaces)
		{
			if(ib is IRemoteStartup)
			{
				StState ss = ((IRemoteStartup)ib).StartupState;
				if(ss != currentState1 && ss != currentState2)
					return false;
			}
		}
		return true;
	}

	/// <summary>
	/// After each sleep the scan starts again from the first module, until none is in waitState; a
	/// stop request throws StartupInterruptedException.
	/// </summary>
	private void WaitWhileAny(StState waitState, int msec)
	{
		bool waitNow = true;
		while(waitNow)
		{
			waitNow = false;
			foreach(IInstrumentBase ib in remote.RemoteInterfaces)
			{
				if(ib is IRemoteStartup && ((IRemoteStartup)ib).StartupState == waitState)
				{
					waitNow = true;
					if(Globals.stoppedFlow || Globals.stoppedStartup) 
					{
						throw new StartupInterruptedException("Startup interrupted by stop flow/stop startup button");
					}
					Thread.Sleep(msec);
					break;
				}
			}
		}
	}

	// If we are splitting equil and post equil for a gradient, we need to monitor pumps until they finish equilibration
	// otherwise, we will start the run between those functions
	private void WaitWhileAnyPump(StState waitState, int msec)
	{
		bool waitNow = true;
		while(waitNow)
		{
			waitNow = false;
			foreach(IInstrumentBase pump in this.pumps)
			{
				if(((IInstrumentBase)pump) is IRemoteStartup)
				{
					if(((IRemoteStartup)((IInstrumentBase)pump)).StartupState == waitState)
					{   
						waitNow = true;
						if(Globals.stoppedFlow || Globals.stoppedStartup) 
						{
							throw new StartupInterruptedException("Startup interrupted by stop flow/stop startup button");
						}
						Thread.Sleep(msec);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Extract method settings from shutdownSettingsXml.
	/// Apply available method settings to the instruments then execute RunShutdown as script.
	/// </summary>
	/// <param name="shutdownSettingsXml">
	/// The shutdownSettingsXml is created by AMT.CreateShutdownSettingsXML for MS/Pump type instruments and
	/// Server.GetShutdownSettingsXML for PDA7987/FLR7986 instrument for which the method will be obtained from server.
	/// </param>
	public void Shutdown(string shutdownSettingsXml, bool isAMT)
	{
		GetSystemInstruments();

		// Collect details of shutdown

		ArrayList journalList = new ArrayList();

		XmlDocument document = new XmlDocument();
		document.XmlResolver = null;
		document.LoadXml(shutdownSettingsXml);
		XmlElement documentElement = document.DocumentElement;

		XmlNode currentNode = documentElement.SelectSingleNode("//ShutdownStoreCurrent");
		// Both store options default to on when their element is missing, same as the startup
		// flags.
		shutdownStoreCurrent = (currentNode == null || currentNode.InnerText == "true");
        if (shutdownStoreCurrent)	
            journalList.Add(Resources.GetString("Detail_StoreCurrentColumn"));

		XmlNode allNode = documentElement.SelectSingleNode("//ShutdownStoreAll");
		shutdownStoreAll = (allNode == null || allNode.InnerText == "true");
        if (shutdownStoreAll)	
            journalList.Add(Resources.GetString("Detail_StoreAllColumns"));

		// collect details of startups
		XmlNodeList settingsList = documentElement.SelectNodes("//Setting");
		foreach (XmlNode node in settingsList)
		{
			XmlNode detailNode = node.SelectSingleNode("Detail");
			if( detailNode != null && !string.IsNullOrEmpty(detailNode.InnerText) )
				journalList.Add(detailNode.InnerText);
		}
		
		// shutting down one instrument as scheduled?
		string journalKey = null;
		string startupMode = documentElement.GetAttribute("mode");
		if( startupMode == "manual" )
			journalKey = "Journal_ManualShutdown";
		else if( startupMode == "timer" )
			journalKey = "Journal_ScheduledShutdown";
		else if( startupMode == "batch" )
			journalKey = "Journal_BatchShutdown";

		if( journalKey != null )
		{
			IAutomationJournal automationJournal = automationServer as IAutomationJournal;
			if( automationJournal != null )
			{
				// Shutdown reuses startupThread, so IsStartupThreadRunning and
				// IsShutdownThreadRunning tell the two apart by thread name.
				automationJournal.JournalAdd(journalKey, ElveZa.Remote.Journal.Group.System, ElveZa.Remote.Journal.Detail(null, (string[])journalList.ToArray(typeof(string))));
				startupThread = new Thread(new ParameterizedThreadStart(ShutdownProc));
				startupThread.Name = "ShutdownThread" ;
				startupThread.Start(startupMode);
				((IRemoteAutomation)remote).KeepThread(startupThread);
			}
		}
	}

	public void Dispose()
	{
		// Thread.Abort is the only way this type stops a sequence from outside; it works on .NET
		// Framework.
		if(startupThread != null)
			startupThread.Abort();
	}
}
}
