/*
 * Drives the remote startup sequence for an rFTN module and turns its startup settings into
 * readable text. ServerLibClass holds one rFTNServerClass instance and exposes it through the
 * instrument and diagnostic interfaces listed in IServerLib. RemoteRFTN installs that object as
 * serverLib before calling Initialize. StartupProc restores the saved startup parameters, sends
 * them as one <Startup> XML command, then polls the shared startup stage and the idle and error
 * flags until priming finishes. AppendStartupInfo builds localized lines from a startup XML node
 * using resource strings.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
  /// <summary>
  /// Every property returns the same serverClass instance, so all interface views share one server
  /// object and its state.
  /// </summary>
  public class ServerLibClass : IServerLib
  {
    public const string GUID_CONTROL_PANEL = "76CFD6CE-3DC0-4B7F-AAE0-1F2627B10808";

		protected rAcquityFTNServerLib.rFTNServerClass serverClass = new rAcquityFTNServerLib.rFTNServerClass();

    // property exposing generated interface.
    public INSTRUMENTIFCLib.IInstrument IInstr {get {return serverClass as INSTRUMENTIFCLib.IInstrument;}}
    /// <summary>
    /// The as casts yield null when the server object does not implement that interface, so callers
    /// must check IInstr, IInstr3 and IDetector before use.
    /// </summary>
    public INSTRUMENTIFCLib.IInstrument3 IInstr3 {get {return serverClass as INSTRUMENTIFCLib.IInstrument3;}}

    ///<summary> New in 1.70 </summary>
    public INSTRUMENTIFCLib.IDetector IDetector { get { return serverClass as INSTRUMENTIFCLib.IDetector; } }
    public rAcquityFTNServerLib.IrFTNDiagnostics IDiag {get {return serverClass;}}
    public rAcquityFTNServerLib.IElevatorDiagnostics iElevatorDiagnostics {get {return serverClass;}}
    public rAcquityFTNServerLib.rFTNServerClass rFTNServerClass {get {return serverClass;}}
  }

  public class RemoteRFTN : RemoteCorerFTN, ElveZa.Remote.IRemoteRFTN
  {
    public RemoteRFTN(object temp, string id) : base()
    {
      // serverLib is assigned before Initialize, so it is already in place when Initialize runs.
      serverLib = new ServerLibClass();
      Initialize(temp,id);
    }

    /// <summary>
    /// Run the remote startup
    /// </summary>
    protected override void StartupProc(object _isAMT)
    {
      // _isAMT must be a boxed bool; anything else throws here, before the try block, so that
      // error is not logged by this method.
      bool bIsAMT = (bool)_isAMT;

      rFTNRemoteStartupSettings startup = 
          new rFTNRemoteStartupSettings(Name,bIsAMT);

      // Restore returns a settings file name; a null or empty result stops the Startup command
      // from being sent, but the wait loops below still run.
      String settingsFile = startup.Restore();
      StartupStage = (int)Stage.ConnVerifying;
      SetState(StState.stConnectVerify);
      try
      {
        string purgeParms= "";
        bool bPurgeSolvent   = startup.Parameters.purgeSolvent;
        bool bWashSolvent     = startup.Parameters.washSolvent;
        int nPurgeCycles     = startup.Parameters.purgeCycles;
        float fWashTime       = startup.Parameters.washTime;
        float fSampleTemp     = startup.Parameters.sampleTemperature;
        float fColumnTemp      = startup.Parameters.columnTemperature;

        //Build the command string
        if (bWashSolvent)
        {
          purgeParms = String.Format(CultureInfo.InvariantCulture, "<WashTime>{0}</WashTime>", fWashTime);
        }
        if (bPurgeSolvent)
        {
          purgeParms = String.Format("{0}<PurgeCycles>{1}</PurgeCycles>", purgeParms, nPurgeCycles);
        }
        // Column temperature is sent only when this module has a column module and the remote
        // system holds no separate column-role module.
        if (HasColumnModule && Globals.Remote.RemoteSystem.SimilarModules(SystemRole.SR_COLUMN).Length == 0)
        {
          purgeParms = String.Format(CultureInfo.InvariantCulture, "{0}<ColumnTemperature>{1:F2}</ColumnTemperature>", purgeParms, fColumnTemp);
        }
        // Sample temperature is always appended, so purgeParms is never empty; for example, wash
        // 5, purge 3 cycles, no column and sample 10 give
        // <WashTime>5</WashTime><PurgeCycles>3</PurgeCycles><SampleTemperature>10.00</SampleTemperature>.
        purgeParms = String.Format(CultureInfo.InvariantCulture, "{0}<SampleTemperature>{1:F2}</SampleTemperature>", purgeParms, fSampleTemp);

        if(purgeParms.Length > 0)
        {
          if (!string.IsNullOrEmpty(settingsFile))
          {
            DoCommand("<Startup>" + purgeParms + "</Startup>");
          }
          System.Threading.Thread.Sleep(3000);
          // Polls every 2 s until the instrument is idle, reports an error, or the stage reaches
          // Idle; an error then aborts startup through InterruptStartup.
          while(!IsIdle && !IsError && startupStage != Stage.Idle)
          {
            System.Threading.Thread.Sleep(2000);
          }
          if(IsError) 
          {
            InterruptStartup();
          }
        }
        // Polls every second until something else moves startupStage to Priming or Idle; if
        // neither happens, this loop does not end.
        while(startupStage != Stage.Priming && startupStage != Stage.Idle)
        {
          System.Threading.Thread.Sleep(1000);
        }
        // Priming is tracked until the stage reaches Characterizing or Idle, and the state returns
        // to stIdle even after an error interrupt.
        if(startupStage == Stage.Priming)
        {
          SetState(StState.stPriming);

          // Wait for priming to complete and check for errors.
          while(startupStage != Stage.Characterizing && startupStage != Stage.Idle)
          {
            System.Threading.Thread.Sleep(2000);
          }
          if(IsError)
          {
            InterruptStartup();
          }
          SetState(StState.stIdle);
        }
      }
      catch(Exception exc)
      {
        // Exceptions are logged and swallowed, and the stage is still reset to Idle below.
        TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteCorerFTN.RunStartup");
      }
      StartupStage = (int)Stage.Idle;
    }


		/// <summary>
		/// Adds one localized line per enabled startup step; each flag must read exactly "true" and
		/// its value element must be present, or that line is skipped.
		/// </summary>
		protected override void AppendStartupInfo(XmlNode startupNode,ArrayList stringList)
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			AssemblyName myName = new AssemblyName(assembly.FullName);
			ResourceManager resourceManager = new ResourceManager(myName.Name, assembly);
			
			string message;	

			XmlElement washElem = startupNode["WashSolvent"];
			if(washElem != null && washElem.InnerText == "true")
			{
				XmlElement washTimeElem = startupNode["WashTime"];
				if(washTimeElem != null)
				{
					// Wash time is parsed with invariant rules and truncated, so "12.7" is shown
					// as 12.
					Int32 washTime = (Int32)(Convert.ToSingle(washTimeElem.InnerText, NumberFormatInfo.InvariantInfo));
					message = String.Format(AcquityResources.GetString("Startup_Wash", resourceManager), washTime);
					stringList.Add(message);
				}
			}
			XmlElement purgeElem = startupNode["PurgeSolvent"];
			if(purgeElem != null && purgeElem.InnerText == "true")
			{
				XmlElement purgeCyclesElem = startupNode["PurgeCycles"];
				if(purgeCyclesElem != null)
				{
					// Purge cycles are parsed with the current culture and must be a whole number,
					// or Convert throws.
					Int32 purgeCycleCount = Convert.ToInt32(purgeCyclesElem.InnerText);
					message = String.Format(AcquityResources.GetString("Startup_Purge", resourceManager), purgeCycleCount);
					stringList.Add(message);
				}
			}

			XmlElement elem = startupNode["CharacterizeSeal"];
			if(elem != null && elem.InnerText == "true")
			{
				message = AcquityResources.GetString("Startup_Characterize", resourceManager);
				stringList.Add(message);
			}

			XmlElement tempStartupElem = startupNode["SampleTemperature"];
			XmlElement tempChromElem = startupNode["ColumnTemperature"];
			// Both temperature elements must be present for this line; a value of 0 shows the Off
			// text, so sample 0 and column 45 give Off and the Temperature text for 45.
			if(tempStartupElem != null && tempChromElem != null)
			{
				float tempStartup = Convert.ToSingle(tempStartupElem.InnerText, NumberFormatInfo.InvariantInfo);
				float tempChrom = Convert.ToSingle(tempChromElem.InnerText, NumberFormatInfo.InvariantInfo);
		
				String strTempStartup;
				String strTempChrom;

				if (tempStartup == 0) strTempStartup = AcquityResources.GetString("Off", resourceManager);
				else strTempStartup = String.Format(AcquityResources.GetString("Temperature", resourceManager), tempStartup);
				if (tempChrom == 0) strTempChrom = AcquityResources.GetString("Off", resourceManager);
				else strTempChrom = String.Format(AcquityResources.GetString("Temperature", resourceManager), tempChrom);

				message = String.Format(AcquityResources.GetString("Startup_Temp", resourceManager), strTempStartup, strTempChrom);
				stringList.Add(message);
			}
		}
	}


  /// <summary>
  /// These are the interface views of the server object that ServerLibClass implements and
  /// RemoteRFTN stores as serverLib.
  /// </summary>
  public interface IServerLib
  {
    rAcquityFTNServerLib.IrFTNDiagnostics IDiag { get; }
    rAcquityFTNServerLib.rFTNServerClass rFTNServerClass { get; }
    INSTRUMENTIFCLib.IInstrument IInstr { get; }
    INSTRUMENTIFCLib.IInstrument3 IInstr3 { get; }
    INSTRUMENTIFCLib.IDetector IDetector { get; }
    rAcquityFTNServerLib.IElevatorDiagnostics iElevatorDiagnostics { get; }
  }

}
