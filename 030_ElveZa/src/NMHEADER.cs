using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// NMHEADER structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    public struct NMHEADER 
    {
        /// <summary>
        /// nhdr
        /// </summary>
        public NMHDR nhdr;

        /// <summary>
        /// iItem
        /// </summary>
        public int   iItem;

        /// <summary>
        /// iButton
        /// </summary>
        public int   iButton;

        /// <summary>
        /// pHDITEM
        /// </summary>
        public IntPtr pHDITEM;
    }
}
