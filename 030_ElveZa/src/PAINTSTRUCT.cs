using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// PAINTSTRUCT structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    public struct PAINTSTRUCT
    {
        /// <summary>
        /// hdc
        /// </summary>
        public IntPtr hdc; 

        /// <summary>
        /// fErase
        /// </summary>
        public int fErase; 
   
        /// <summary>
        /// rcPaint
        /// </summary>
        public RECT rcPaint;
    
        /// <summary>
        /// fRestore
        /// </summary>
        public int fRestore; 

        /// <summary>
        /// fIncUpdate
        /// </summary>
        public int fIncUpdate; 

        /// <summary>
        /// Reserved1
        /// </summary>
        [MarshalAs(UnmanagedType.I4,SizeConst=32)]
        public int Reserved1; 

        /// <summary>
        /// Reserved2
        /// </summary>
        [MarshalAs(UnmanagedType.I4,SizeConst=32)]
        public int Reserved2; 

        /// <summary>
        /// Reserved3
        /// </summary>
        [MarshalAs(UnmanagedType.I4,SizeConst=32)]
        public int Reserved3; 

        /// <summary>
        /// Reserved4
        /// </summary>
        [MarshalAs(UnmanagedType.I4,SizeConst=32)]
        public int Reserved4; 

        /// <summary>
        /// Reserved5
        /// </summary>
        [MarshalAs(UnmanagedType.I4,SizeConst=32)]
        public int Reserved5; 

        /// <summary>
        /// Reserved6
        /// </summary>
        [MarshalAs(UnmanagedType.I4,SizeConst=32)]
        public int Reserved6; 

        /// <summary>
        /// Reserved7
        /// </summary>
        [MarshalAs(UnmanagedType.I4,SizeConst=32)]
        public int Reserved7; 

        /// <summary>
        /// Reserved8
        /// </summary>
        [MarshalAs(UnmanagedType.I4,SizeConst=32)]
        public int Reserved8; 
    }
}
