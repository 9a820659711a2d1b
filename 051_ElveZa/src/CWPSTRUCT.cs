using System;
using System.Runtime.InteropServices;
 
namespace ElveZa
{
	/// <summary>
	/// CWPSTRUCT, for message response.
	///
	/// This structure has been deprecited in favor of CWPRETSTRUCT since it
	/// doesn't allow us to return the message result.  I still use the structure
	/// since its data members align properly, and to differentiate the
	/// source and destination message entries.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	// marshal structure from unmanaged to managed memory
	public struct CWPSTRUCT
	{
		/// <summary>
		/// Message specific info.
		/// </summary>
		public IntPtr   lparam;

		/// <summary>
		/// Message specific info.
		/// </summary>
		public IntPtr   wparam;
        
		/// <summary>
		/// Message identifier.
		/// </summary>
		public int      message;

		/// <summary>
		/// Window handle.
		/// </summary>
		public IntPtr   hwnd;
	}
}
