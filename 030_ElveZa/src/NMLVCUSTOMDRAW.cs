using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// NMLVCUSTOMDRAW structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    public struct NMLVCUSTOMDRAW 
    {
        /// <summary>
        /// nmcd
        /// </summary>
        public NMCUSTOMDRAW nmcd;

        /// <summary>
        /// clrText
        /// </summary>
        public UInt32 clrText;

        /// <summary>
        /// clrTextBk
        /// </summary>
        public UInt32 clrTextBk;

        /// <summary>
        /// iSubItem
        /// </summary>
        public int iSubItem;
    }
}
