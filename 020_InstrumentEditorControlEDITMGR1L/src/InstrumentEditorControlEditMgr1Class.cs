/*
 * Wraps a COM class for managed callers. Each extern method has no managed body, and the runtime
 * forwards the call to the COM object by its DispId, which must match the interface file's.
 */
namespace InstrumentEditorControlEDITMGR1Lib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The event interface is named in full and ends in nul characters, which ties this class to
    /// its events.
    /// </summary>
    [ComImport, ClassInterface((short) 0), TypeLibType((short) 0x22), ComSourceInterfaces("InstrumentEditorControlEDITMGR1Lib._DInstrumentEditorControlEditMgr1Events\0\0"), Guid("7FCA29A5-71F6-487E-B66F-11052049F717")]
    public class InstrumentEditorControlEditMgr1Class : _DInstrumentEditorControlEditMgr1, InstrumentEditorControlEditMgr1, _DInstrumentEditorControlEditMgr1Events_Event
    {
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void NewMethod();
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowHelp();
        /// <summary>
        /// Strings here and in Show are marshalled as BSTRs, and the COM method's bool is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern bool Initialize([MarshalAs(UnmanagedType.BStr)] string options);
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool Show([MarshalAs(UnmanagedType.BStr)] string Method);
    }
}
