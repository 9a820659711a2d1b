/*
 * Creates a named Win32 mutex through CreateMutexW, using a descriptor from
 * SecurityDescriptor.GetNullDaclSecurityDescriptor, and wraps the native handle in a managed Mutex
 * so callers can use the usual Mutex API.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace MutexSecurity
{
    public class MutexCreator
    {
        IntPtr Handle;

        #region Kernel32 Interop

        [StructLayout(LayoutKind.Sequential)]
        internal struct SECURITY_ATT
        {
            public int nLength;
            public IntPtr lpSecurityDescriptor;
            public bool bInheritHandle;
        }

        [DllImport("Kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern IntPtr CreateMutexW(ref SECURITY_ATT sa, bool bInitialOwner, string strName);

        [DllImport("Kernel32.dll", SetLastError = true)]
        static extern bool ReleaseMutex(IntPtr hMutex);

        #endregion

        public MutexCreator()
        {
        }

        public Mutex CreateMutexNoSecurity(string mutexName)
        {
            SecurityDescriptor.SECURITY_DESC sd;
            SECURITY_ATT sa = new SECURITY_ATT();
            SecurityDescriptor.GetNullDaclSecurityDescriptor(out sd);
            // SECURITY_ATTRIBUTES holds only a pointer, so the descriptor is copied into unmanaged
            // memory; nLength must be the struct's marshalled size.
            sa.lpSecurityDescriptor = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityDescriptor.SECURITY_DESC)));
            Marshal.StructureToPtr(sd, sa.lpSecurityDescriptor, false);
            sa.bInheritHandle = false;
            sa.nLength = Marshal.SizeOf(typeof(SECURITY_ATT));

            // bInitialOwner is false, so the caller owns the mutex only after waiting on it; if
            // the name already exists, CreateMutexW opens that mutex.
            Handle = CreateMutexW(ref sa, false, mutexName);
            Mutex ret = null;
            if (Handle == IntPtr.Zero)
                throw new Exception("Unable to create mutex named: " + mutexName);

            ret = new Mutex();
            // With ownsHandle true, disposing the returned Mutex closes the native handle.
            ret.SafeWaitHandle = new SafeWaitHandle(Handle, true);
            
            return ret;

        }
    }
}
