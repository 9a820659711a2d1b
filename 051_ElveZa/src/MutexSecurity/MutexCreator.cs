/*
 * Creates a named Win32 mutex whose security attributes carry a descriptor from
 * SecurityDescriptor.GetNullDaclSecurityDescriptor, then wraps the native handle in a managed
 * Mutex. The descriptor is marshaled into unmanaged memory and passed through a SECURITY_ATT
 * struct laid out like Win32 SECURITY_ATTRIBUTES. When the Kernel32 entry point or DLL cannot be
 * found, a plain managed named mutex is returned instead.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace MutexSecurity
{
	/// <summary>
	/// Creates named mutexes through the Win32 API.
	/// </summary>
	public class MutexCreator
	{
		[DllImport("Kernel32.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		static extern IntPtr CreateMutexW(ref SECURITY_ATT sa, bool bInitialOwner, string strName);

		[DllImport("Kernel32.dll", SetLastError=true)]
		static extern bool ReleaseMutex(IntPtr hMutex);

		internal struct SECURITY_ATT
		{
			public Int32 nLength;
			public IntPtr lpSecurityDescriptor;
			public bool bInheritHandle;
		}

		public MutexCreator()
		{
		}

		private IntPtr Handle;
		/// <summary>
		/// Creates mutex with Nul ACL
		/// </summary>
		public Mutex CreateMutexNoSecurity(string mutexName)
		{
			SecurityDescriptor.SECURITY_DESC sd;
			SECURITY_ATT sa = new SECURITY_ATT();
			SecurityDescriptor.GetNullDaclSecurityDescriptor(out sd);
			// lpSecurityDescriptor is a pointer, so the descriptor struct is copied into unmanaged
			// memory first.
			sa.lpSecurityDescriptor = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityDescriptor.SECURITY_DESC)));
			Marshal.StructureToPtr(sd, sa.lpSecurityDescriptor, false);
			sa.bInheritHandle = false;
			// Win32 expects nLength to hold the struct's marshaled size.
			sa.nLength = Marshal.SizeOf(typeof(SECURITY_ATT));
			try
			{
				// bInitialOwner is false, so the caller must wait on the returned Mutex to own it;
				// if a mutex with this name already exists, CreateMutexW opens it.
				this.Handle = CreateMutexW(ref sa, false, mutexName);
			}
			catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException)
			{
				// No Win32 CreateMutexW (Mono): a named mutex of the runtime, null ACL or not.
				return new Mutex(false, mutexName);
			}
			Mutex mtx = null;
			if (Handle == IntPtr.Zero)
				throw new Exception("Unable to create mutex named: " + mutexName);
			else
			{
				mtx = new Mutex();
				// With ownsHandle true, disposing the Mutex closes the native handle.
				mtx.SafeWaitHandle = new SafeWaitHandle(Handle, true);
			}
			return mtx;
		}
	}
}
