// Stand-in for the enumerations of the instrument-interface COM type library (INSTRUMENTIFCLib),
// written from what the drivers and the server use.
namespace INSTRUMENTIFCLib
{
    /// <summary>
    /// An instrument's state as GetStatusDetail reports it. The drivers show it by name
    /// (ToString), e.g. "InstrStatus_NOTFOUND" means the instrument is not on line.
    /// </summary>
    public enum _InstrStatus
    {
        InstrStatus_Undefined,
        InstrStatus_NOINFO,
        InstrStatus_NOTFOUND,
        InstrStatus_INITIALIZING,
        InstrStatus_Offline,
        InstrStatus_TemporaryOffline,
        InstrStatus_Ready,
        InstrStatus_Waiting,
        InstrStatus_READYTOTRIGGER,
        InstrStatus_Injecting,
        InstrStatus_Acquiring,
        InstrStatus_EXCLUSIVE,
        InstrStatus_Error,
        INSTRSTAT_NOTCFGD,
        Instr_UNKNOWN,
        LastStatus,
    }

    /// <summary>
    /// How IInstrument.Stop stops the instrument.
    /// </summary>
    public enum _InstrStopType
    {
        InstrStop_NORMAL,
        InstrStopType_Immediately,
        InstrStopType_Abort,
        InstrStopType_StopAll,

        // Other names the drivers use for the same values.
        STOP_NORMAL = InstrStop_NORMAL,
        InstrStop_IMMEDIATE = InstrStopType_Immediately,
        InstrStopType_ABORT = InstrStopType_Abort,
        InstrStop_Abort = InstrStopType_Abort,
        InstrStop_ABORT = InstrStopType_Abort,
        INSTRSTOP_ABORT = InstrStopType_Abort,
    }
}
