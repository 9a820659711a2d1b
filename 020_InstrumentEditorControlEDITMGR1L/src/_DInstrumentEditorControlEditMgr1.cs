/*
 * Declares the dispatch interface that the COM class implements. InterfaceType 2 means calls go
 * through IDispatch by DispId, so each id here must equal the one on the matching class method.
 */
namespace InstrumentEditorControlEDITMGR1Lib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short) 0x1010), InterfaceType((short) 2), Guid("7FDACD51-2E95-47C0-9747-8CF92EC89158")]
    public interface _DInstrumentEditorControlEditMgr1
    {
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void NewMethod();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        void ShowHelp();
        /// <summary>
        /// Initialize and Show each take one BSTR string and return the COM call's bool.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Initialize([MarshalAs(UnmanagedType.BStr)] string options);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        bool Show([MarshalAs(UnmanagedType.BStr)] string Method);
    }
}
