/*
 * Event sink object for the COM class's event interface, with a public cookie field that starts at
 * 0 and that other code can set.
 */
namespace InstrumentEditorControlEDITMGR1Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _DInstrumentEditorControlEditMgr1Events_SinkHelper : _DInstrumentEditorControlEditMgr1Events
    {
        public int m_dwCookie;

        internal _DInstrumentEditorControlEditMgr1Events_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
