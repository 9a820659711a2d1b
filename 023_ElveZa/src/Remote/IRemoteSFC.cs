using System;

using ElveZa.Remote;

using ElveZa;
using System.Runtime.Remoting.Messaging;

namespace ElveZa.Remote
{
  /// <summary>
  /// Calls marked OneWay return at once without waiting for the server, so exceptions and failures
  /// from them never reach the caller and the order of effect is not guaranteed.
  /// </summary>
  public interface IRemoteSFC : IInstrumentBase3
  {
    #region IRemoteSFC Properties
    String SFCManagerName  { get; }

    String SFCManagerConfig { get; }

    String SFCManagerStatusXml { get; }

    #endregion

    #region Methods
    /// <summary>
    /// Resets the SFC Manager
    /// </summary>
    [OneWay]
    new void ResetSFCManager();

    /// <summary>
    /// Switches SFC Manager to Diag mode
    /// </summary>
    [OneWay]
    void SetSFCDiagMode();

    ///<summary>
    ///Sets pressure 
    ///</summary>
    [OneWay]
    void SetPressure(float param1, float param2);


    ///<summary>
    ///Controls venting of IB gas
    ///</summary>
    ///<param name="param1"> VV_VENTED = IB gas recirculated 
    ///                      VV_NOTVENTED = IB gas exited to waste</param>
    [OneWay]
    void SetVentValveState(ServerLibEnum.VentValveStatesEnum param1);

    ///<summary>
    ///Controls  the CO2 valve
    ///</summary>
    ///<param name="param1"> C02V_OPEN = The Valve is In a Open State Allowing normal flow scenarios
    ///                      C02V_CLOSED = The Valve is Closed.  In this state flow is diverted to al vent 
    ///                        which operates independently of all SFC vents</param>
    [OneWay]    
    void SetCO2ShutoffValvePosition(ServerLibEnum.CO2ValveStatesEnum param1);

    ///<summary>
    ///Controls  position of the Injector 
    ///side channel valve
    ///</summary>
    ///<param name="param1"> AUXVALVE_INJECT = The Valve is In a Open State Allowing If The Injector is in Inject Mode
    ///                      AUXVALVE_VENT = The Valve is Closed and will allow venting if the Injector valve is in vent mode
    ///                        and Injector is in Wash mode</param>
    [OneWay]    
    void SetInjectorValvePosition(ServerLibEnum.AuxValvePositionEnum param1);

    ///<summary>
    ///Controls Heaters
    ///</summary>
    ///<param name="on"> True = Turns on the SFC Primary and Secondary Column Heaters 
    ///                      False = Turns off the Heaters
    ///</param>
    [OneWay]   
    void SetHeaterControl(bool on);
    
    ///<summary>
    ///Sets the voltage power to the BPR
    ///</summary>
    ///<param name="power"> Voltage Percent from 0-1.0
    ///</param>
    [OneWay]  
    void SetBPRPower(float power);

    /// <summary>
    /// Unlike the OneWay commands, this blocks until the server replies.
    /// </summary>
    bool HealthTest();

    /// <summary>
    /// The result XML comes back through the out parameter, and the return value says whether it
    /// was filled.
    /// </summary>
    bool GetHealthTestResults(out String resultsXml);

    /// <summary>
    /// Aborts the SFCManager
    /// </summary>
    [OneWay]
    void AbortSFCManager();

    /// <summary>
    /// Diagnostic XML arrives through the out parameter, and the return value reports success.
    /// </summary>
    bool GetDiagnosticData(out String resultsXml);
    #endregion
          
    /// <summary>
    /// Not OneWay, so the caller learns whether the serial number was accepted.
    /// </summary>
    bool SetSerialNumber(String serialNumber);
    
    /// <summary>
    /// Fire-and-forget, so a client cannot tell whether the reset took place.
    /// </summary>
    [OneWay]
    void ResetNVRam();
}
}
