using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// WINDOWPOS structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    public struct WINDOWPOS
    {
        /// <summary>
        /// hwnd
        /// </summary>
        public IntPtr hwnd; 

        /// <summary>
        /// hwndAfter
        /// </summary>
        public IntPtr hwndAfter; 

        /// <summary>
        /// x
        /// </summary>
        public int x; 

        /// <summary>
        /// y
        /// </summary>
        public int y; 
  
        /// <summary>
        /// cx
        /// </summary>
        public int cx;
  
        /// <summary>
        /// cy
        /// </summary>
        public int cy;

        /// <summary>
        /// flags
        /// </summary>
        public UInt32 flags;
    }
}
