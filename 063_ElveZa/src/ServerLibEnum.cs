/*
 * Enumerations for PDA settings: calibration source, detector family, flow cell kind and shutter
 * position. PDADetType picks the line tables and pass limits in the calibration code.
 */
namespace ElveZa
{
    public class ServerLibEnum
    {
        public enum PDACalType
        {
            /// <summary>
            /// Unknown is explicitly 0, so a default-initialized PDACalType is Unknown.
            /// </summary>
            Unknown = 0, Mercury = 1, Erbium = 2
        }

        public enum PDADetType
        {
            /// <summary>
            /// No explicit values, so UPLC_LG_500NM is 0 and a default PDADetType is that type, not
            /// Type_Unknown.
            /// </summary>
            UPLC_LG_500NM, HPLC_2998_800NM, UPLC_EWPDA_800NM, Type_Unknown
        }
        
        public enum PDAFlowCellType 
        { 
            UNKNOWN_FLOWCELL = 0, 
            ANALYTICAL_LG, 
            HIGH_SENSITIVITY_LG, 
            ANALYTICAL_FUSED_SILICA_LG, 
            HIGH_SENSITIVITY_FUSED_SILICA_LG,
            STAINLESS_STEEL,
            TITANIUM,
            HIGH_THROUGHPUT_LG,
            LOW_DISPERSION_MICROBORE_LG,
            MICRO_SCALE_CAPILLARY_LG,
            UPC2_ANALYTICAL,
            UPC2_SEMI_PREPARATIVE,
            LOW_DISPERSION_ANALYTICAL_LG,
            ANALYTICAL_TS,
            ANALYTICAL_INERT_TS,
            OTHER,
        };

        public enum PDAShutterPosition
        {
            ERBIUM = 0,
            SHUTTER,
            OPEN,
            PROTEIN   //New enum protein added to set the shutter to the protein calibration position.
        };

    }

}
