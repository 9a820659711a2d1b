using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// NMCUSTOMDRAW structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct NMCUSTOMDRAW 
    {
        /// <summary>
        /// hdr
        /// </summary>
        public NMHDR hdr;		

        /// <summary>
        /// dwDrawStage
        /// </summary>
        public int dwDrawStage;	

        /// <summary>
        /// hdc
        /// </summary>
        public IntPtr hdc;

        /// <summary>
        /// rc
        /// </summary>
        public RECT rc;

        /// <summary>
        /// dwItemSpec
        /// </summary>
        public int dwItemSpec;  

        /// <summary>
        /// uItemState
        /// </summary>
        public int uItemState;

        /// <summary>
        /// lItemlParam
        /// </summary>
        public int lItemlParam;
    }
}
