using System;
using System.Runtime.InteropServices;

namespace MutexSecurity
{
	/// <summary>
	/// An absolute Win32 SECURITY_DESCRIPTOR. A descriptor with a NULL DACL grants everyone access,
	/// so a named object made with it can be opened from every session and account.
	/// </summary>
	public class SecurityDescriptor
	{
		const byte SECURITY_DESCRIPTOR_REVISION = 1;
		const short SE_DACL_PRESENT = 0x0004;

		[StructLayout( LayoutKind.Sequential )]
		public struct SECURITY_DESC
		{
			public byte revision;
			public byte size;
			public short control;
			public IntPtr owner;
			public IntPtr group;
			public IntPtr sacl;
			public IntPtr dacl;
		}

		private SecurityDescriptor() { }

		/// <summary>
		/// What InitializeSecurityDescriptor followed by SetSecurityDescriptorDacl(sd, TRUE, NULL, FALSE)
		/// gives: revision 1, a DACL present and no DACL list.
		/// </summary>
		public static void GetNullDaclSecurityDescriptor( out SECURITY_DESC sd )
		{
			sd = new SECURITY_DESC();
			sd.revision = SECURITY_DESCRIPTOR_REVISION;
			sd.control = SE_DACL_PRESENT;
			sd.dacl = IntPtr.Zero;
		}
	}
}
