/*
 * Wraps a named system event as a WaitHandle so it can be waited on and signalled by name. On
 * Windows NT the constructor calls kernel32 CreateEventA with default security and stores the
 * returned handle in an owning SafeWaitHandle. On other platforms it builds an EventWaitHandle
 * with the same name and reset mode and shares its handle. Set signals through whichever path the
 * constructor chose.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using ElveZa;

namespace ElveZa
{
    public class NamedWaitEvent : WaitHandle
    {
        #region Event Dependencies

        [DllImport("Kernel32.dll", EntryPoint = "CreateEventA")]
        public static extern IntPtr CreateEventA(IntPtr pSec, bool bManualReset, bool bInitialState, String strName);

        [DllImport("Kernel32.dll", EntryPoint = "OpenEventA")]
        public static extern IntPtr OpenEventA(UInt32 pDesired, bool bInherit, String strName);

        [DllImport("Kernel32.dll", EntryPoint = "SetEvent")]
        public static extern Boolean SetEvent(IntPtr hEvent);
        #endregion

        // Where kernel32 is absent (not Windows): the runtime's own named event of that name.
        private readonly EventWaitHandle runtimeEvent;

        public NamedWaitEvent(bool bManualReset, bool bInitialState, String strName)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // The manual-reset flag maps to EventResetMode, and the handle is shared so base
                // WaitHandle waits use this event.
                runtimeEvent = new EventWaitHandle(bInitialState, bManualReset ? EventResetMode.ManualReset : EventResetMode.AutoReset, strName);
                this.SafeWaitHandle = runtimeEvent.SafeWaitHandle;
                return;
            }
            Microsoft.Win32.SafeHandles.SafeWaitHandle ev 
                = new Microsoft.Win32.SafeHandles.SafeWaitHandle(CreateEventA(IntPtr.Zero, bManualReset, bInitialState, strName), true);
            this.SafeWaitHandle = ev;
        }

        public Boolean Set()
        {
            // runtimeEvent is non-null only on the non-Windows path.
            if (runtimeEvent != null)
                return runtimeEvent.Set();
            return SetEvent(this.SafeWaitHandle.DangerousGetHandle());
        }
    }
}
