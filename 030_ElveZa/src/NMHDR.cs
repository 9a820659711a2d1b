using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// NMHDR structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct NMHDR
	{
        /// <summary>
        /// hwndFrom
        /// </summary>
        public IntPtr hwndFrom;

        /// <summary>
        /// idFrom
        /// </summary>
        public int    idFrom;

        /// <summary>
        /// code
        /// </summary>
        public int    code;
	}
}
