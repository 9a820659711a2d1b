// Stand-in for the instrument-interface COM type library (INSTRUMENTIFCLib): the types the PDA
// driver (081) uses, written from its calls.
namespace INSTRUMENTIFCLib
{
    /// <summary>
    /// A detector channel and the part of the run (minutes) whose data it keeps (channel 0: 3D data).
    /// </summary>
    public struct _InstrChannelEnableRange
    {
        public int channel;
        public float dataStart;
        public float dataEnd;
    }
}
