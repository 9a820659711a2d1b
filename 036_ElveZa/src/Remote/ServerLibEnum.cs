namespace ElveZa.Remote
{
  public class ServerLibEnum
  {
    /// <summary>
    /// Values cross the remoting boundary as ints, so existing numbers must not be renumbered.
    /// </summary>
    public enum TUVFilterPosition : int
    {
      NoFilter    = 0,
      OrderFilter = 1,
      ErbiumFilter= 2,
      FilterClosed= 3,
      AutoSelect  = 4,

      // The names the W2489 driver and console give the same positions (ICS FilterPositionNone_0,
      // FilterPositionOrder_1, FilterPositionErbium_2, FilterPositionShutter_3).
      NONE                 = NoFilter,
      FILTER_ORDER_1_VALUE = OrderFilter,
      FILTER_ORDER_2_VALUE = ErbiumFilter,
      SHUTTER_POSITION     = FilterClosed,
      Filter1              = OrderFilter
    }

    public enum TUVFlowCellType : int
    {
      UNKNOWN_FLOWCELL                    = 0,
      ANALYTICAL_LG                       = 1,
      HIGH_SENSITIVITY_LG                 = 2,
      ANALYTICAL_FUSED_SILICA_LG          = 3,
      HIGH_SENSITIVITY_FUSED_SILICA_LG    = 4,
      STAINLESS_STEEL                     = 5,
      TITANIUM                            = 6,
      NANO_SCALE_CAPILLARY                = 7,
      LOW_DISPERSION_MICROBORE_LG         = 8,
      MICRO_SCALE_CAPILLARY_LG            = 9,
      LOW_DISPERSION_ANALYTICAL_LG        = 10,
      STAINLESS_STEEL_2                   = 11,
      OTHER                               = 12
    }

    public enum TUVChannel : int
    {
      ChA  = 0,
      ChB  = 1,
      /// <summary>
      /// Count of data channels, not a real channel; valid channels are below this value.
      /// </summary>
      LastDataChannel = 2,

      // The names the W2489 driver and console give the channels; channel A is the sample channel.
      TUV_CHANNEL_A = ChA,
      TUV_CHANNEL_B = ChB,
      SAMPLE_CH     = ChA
    }

    /// <summary>
    /// Numbering starts at 1, so a default zero is not a valid mode.
    /// </summary>
    public enum TUVWavelengthMode : int
    {
      SingleWavelength  = 1,
      DualWavelength    = 2,

      // The names the W2489 console gives the modes.
      SingleMode        = SingleWavelength,
      DualMode          = DualWavelength
    }

    public enum TUVSwitches : int
    {
      eSw1 = 0,
      eSW2 = 1,
      /// <summary>
      /// Count of event outputs, not a switch; valid switches are below this value.
      /// </summary>
      LastEventOutput = 2
    }


  }
}
