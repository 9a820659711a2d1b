namespace ElveZa.Remote {
  public class ServerLibEnum {

    ///<summary>
    ///Used for the SetSBRPressure state.  Determines whether the BPR is moved to the set position
    ///</summary>
    public enum SetBPRPressureState : int {
      /// <summary>
      /// The numeric values cross the remoting boundary, so renumbering breaks clients built
      /// against the old values.
      /// </summary>
      WSFCMgrBPRSetPressureOff = 0,
      WSFCMgrBPRSetPressureOn = 1
    }

    /// <summary>
    /// Intermediate is a reported position only, so a client asking for it gets no defined valve
    /// state.
    /// </summary>
    public enum AuxValvePositionEnum : int {
       RMT_AUXVALVE_INJECT = 0,                            //< Aux valve open - injecting
       RMT_AUXVALVE_VENT = 1,                              //< Aux valve closed - flow to vent
       RMT_AUXVALVE_INJ_INTERMEDIATE = 2                   //< Aux valve not yet reached valid postion
    };

    /// <summary>
    /// Members carry explicit int values because the codes are shared with the remote side.
    /// </summary>
    public enum CO2ValveStatesEnum : int {
      RMT_C02V_OPEN = 0,                                 //< CO2 valve is open - allowing flow in normal modes
      RMT_C02V_CLOSED = 1,                               //< Shutoff valve is closed - currently prohibited for ACQuity
    };

    /// <summary>
    /// Vented is zero, so a default-initialized field reads as vented.
    /// </summary>
    public enum VentValveStatesEnum : int {
        RMT_VV_VENTED = 0,                              //< All flow to the CO2 vent
        RMT_VV_NOTVENTED = 1                            //< All flow plumbed into the SFC
    }

    public ServerLibEnum()
    {
    } 
  }

}
