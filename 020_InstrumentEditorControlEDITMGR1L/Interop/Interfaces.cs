namespace InstrumentEditorControlEDITMGR1Lib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The coclass interface of the editor control: its dispatch interface and its events.
    /// </summary>
    [ComImport, Guid("7FDACD51-2E95-47C0-9747-8CF92EC89158"), CoClass(typeof(InstrumentEditorControlEditMgr1Class))]
    public interface InstrumentEditorControlEditMgr1 : _DInstrumentEditorControlEditMgr1, _DInstrumentEditorControlEditMgr1Events_Event
    {
    }

    /// <summary>
    /// The control's event dispatch interface (no event is handled by the callers).
    /// </summary>
    [ComImport, Guid("C8C5318D-8CBD-4A27-A79E-7834D0CF231B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short) 0x1010)]
    public interface _DInstrumentEditorControlEditMgr1Events
    {
    }

    /// <summary>
    /// The managed event interface the event provider implements over the connection point.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_DInstrumentEditorControlEditMgr1Events), typeof(_DInstrumentEditorControlEditMgr1Events_EventProvider))]
    public interface _DInstrumentEditorControlEditMgr1Events_Event
    {
    }
}
