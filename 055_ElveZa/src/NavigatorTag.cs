using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// What a navigator node stands for (a form manager tags its nodes with it): the instrument, and whether the
    /// node is the instrument's own (top) node.
    /// </summary>
    public class NavigatorTag
    {
        public NavigatorTag(IInstrumentBase2 instrument, bool isInstrumentNode)
        {
            Instrument = instrument;
            IsInstrumentNode = isInstrumentNode;
        }

        public IInstrumentBase2 Instrument { get; private set; }
        public bool IsInstrumentNode { get; private set; }
    }
}
