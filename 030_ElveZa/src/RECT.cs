using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// RECT structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    public struct RECT
    {
        /// <summary>
        /// Left 
        /// </summary>
        public int left;

        /// <summary>
        /// Top
        /// </summary>
        public int top;

        /// <summary>
        /// Right
        /// </summary>
        public int right;

        /// <summary>
        /// Bottom
        /// </summary>
        public int bottom;
    }
}
