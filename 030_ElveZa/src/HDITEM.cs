using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// HDITEM structure.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    public struct HDITEM
    {
        /// <summary>
        /// mask
        /// </summary>
        public int mask;

        /// <summary>
        /// cxy
        /// </summary>
        public int cxy; 

        /// <summary>
        /// pszText
        /// </summary>
        [MarshalAs(UnmanagedType.LPTStr)] 
        public string pszText; 

        /// <summary>
        /// hbm
        /// </summary>
        public IntPtr hbm; 

        /// <summary>
        /// cchTextMax
        /// </summary>
        public int cchTextMax; 

        /// <summary>
        /// fmt
        /// </summary>
        public int fmt; 

        /// <summary>
        /// lParam
        /// </summary>
        public IntPtr lParam; 

        /// <summary>
        /// iImage
        /// </summary>
        public int iImage;

        /// <summary>
        /// iOrder
        /// </summary>
        public int iOrder;

        /// <summary>
        /// type
        /// </summary>
        public UInt32 type;

        /// <summary>
        /// pvFilter
        /// </summary>
        public IntPtr pvFilter;
    }
}
