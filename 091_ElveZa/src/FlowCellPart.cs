/*
 * Bundles one flow cell part's part number, flow cell type, type name, path length and volume into
 * a single object; the constructor copies its five arguments into public fields, which stay
 * writable afterwards, with no checks on null names or negative sizes.
 */
using System;

namespace ElveZa
{
    // It's just the flow cell part.
    public class FlowCellPart
    {
        public String                                         partNumberFCP       ;
        public ElveZa.Remote.ServerLibEnum.PDAFlowCellType typeFCP        ;
        public String                                         typeNameFCP         ;
        public Single                                         pathLengthFCP       ;
        public Single                                         volumeFCP           ;

        /// <summary>
        /// Arguments map in order to the five fields; swapping path and vol still compiles, since
        /// both are Single.
        /// </summary>
        public FlowCellPart ( String pn  ,
                              ElveZa.Remote.ServerLibEnum.PDAFlowCellType t ,
                              String tname ,
                              Single path ,
                              Single vol )
	    {
               partNumberFCP = pn                          ;
               typeFCP       = t                           ;
               typeNameFCP   = tname                       ;
               pathLengthFCP = path                        ;
               volumeFCP     = vol                         ;
	    }
    } // class

} // namespace   // FlowCellPart.cs
