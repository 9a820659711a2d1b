/*
 * Groups enumerations for TUV channels, filter positions, flow cell types, event switches and
 * wavelength modes, each member pinned to an explicit integer.
 */
namespace ElveZa
{
	public class ServerLibEnum
	{
		public enum TUVChannel
		{
			ChA = 0,
			ChB = 1,
			/// <summary>
			/// Value 2 equals the count of channels above it, as LastEventOutput does for switches.
			/// </summary>
			LastDataChannel = 2
		}
		public enum TUVFilterPosition
		{
			NoFilter = 0,
			OrderFilter = 1,
			ErbiumFilter = 2,
			FilterClosed = 3,
			AutoSelect = 4
		}
		public enum TUVFlowCellType
		{
			UNKNOWN_FLOWCELL = 0,
			ANALYTICAL_LG = 1,
			HIGH_SENSITIVITY_LG = 2,
			ANALYTICAL_FUSED_SILICA_LG = 3,
			HIGH_SENSITIVITY_FUSED_SILICA_LG = 4,
			STAINLESS_STEEL = 5,
			TITANIUM = 6,
			NANO_SCALE_CAPILLARY = 7,
			LOW_DISPERSION_MICROBORE_LG = 8,
			MICRO_SCALE_CAPILLARY_LG = 9,
			LOW_DISPERSION_ANALYTICAL_LG = 10,
			STAINLESS_STEEL_2 = 11,
			OTHER = 12
		}
		public enum TUVSwitches
		{
			eSw1 = 0,
			eSW2 = 1,
			LastEventOutput = 2
		}
		public enum TUVWavelengthMode
		{
			/// <summary>
			/// Starts at 1, so a default value of 0 matches no member.
			/// </summary>
			SingleWavelength = 1,
			DualWavelength = 2
		}
	}
}
