using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// NCCALCSIZE_PARAMS structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    public struct NCCALCSIZE_PARAMS 
    {
        /// <summary>
        /// rgc
        /// </summary>
        public RECT rgc;

        /// <summary>
        /// wndpos
        /// </summary>
        public WINDOWPOS wndpos;
    }
}
