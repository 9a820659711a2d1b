/*
 * Keeps a COM object's connection point container; Init finds the event connection point on it and
 * creates the list for sink helpers. The constructor only stores the container, so both other
 * fields stay null until Init runs.
 */
namespace InstrumentEditorControlEDITMGR1Lib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed class _DInstrumentEditorControlEditMgr1Events_EventProvider : _DInstrumentEditorControlEditMgr1Events_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint ppCP = null;
            Guid gUID = new Guid(new byte[] { 
                0x8d, 0x31, 0xc5, 200, 0xbd, 0x8c, 0x27, 0x4a, 0xa7, 0x9e, 120, 0x34, 0xd0, 0xcf, 0x23, 0x1b
             });
            // The GUID built above selects the connection point, and the result comes back through
            // the out parameter.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref gUID, out ppCP);
            this.m_ConnectionPoint = (IConnectionPoint)ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public _DInstrumentEditorControlEditMgr1Events_EventProvider(object RCWofConnectionPointContainer)
        {
            // The cast throws if the passed object does not implement IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer)RCWofConnectionPointContainer;
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
