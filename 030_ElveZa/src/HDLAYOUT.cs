using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// HDLAYOUT
    /// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct HDLAYOUT 
	{
        /// <summary>
        /// prc
        /// </summary>
		public IntPtr prc;  

        /// <summary>
        /// pwpos
        /// </summary>
		public IntPtr pwpos; 
    }
}
