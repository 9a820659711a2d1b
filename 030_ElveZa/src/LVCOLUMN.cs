using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// LVCOLUMN structure.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    public struct LVCOLUMN
    {
        /// <summary>
        /// mask
        /// </summary>
        public int mask;

        /// <summary>
        /// fmt
        /// </summary>
        public int fmt;

        /// <summary>
        /// cx
        /// </summary>
        public int cx;

        /// <summary>
        /// text
        /// </summary>
        [MarshalAs(UnmanagedType.LPTStr)] 
        public string text;

        /// <summary>
        /// textMax
        /// </summary>
        public int textMax;

        /// <summary>
        /// subItem
        /// </summary>
        public int subItem;

        /// <summary>
        /// iImage
        /// </summary>
        public int iImage;

        /// <summary>
        /// iOrder
        /// </summary>
        public int iOrder;
    };
}
