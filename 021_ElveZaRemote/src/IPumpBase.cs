/*
 * Layers pump contracts: switching flow, then flow state, rate and stop, then primary flag, flow
 * XML, composition and a method's initial mobile phase.
 */
namespace ElveZa.Remote
{
    public interface IPumpBase
    {
        void FlowRate(bool on);
    }

    public interface IPumpBase2 : IPumpBase
    {
        bool IsFlowing { get; }
        float Rate { get; }
        void StopFlow();
    }

    public interface IPumpBase3 : IPumpBase2, IPumpBase
    {
        bool IsPrimaryFlow { get; set; }
        string FlowXml { get; set; }
        float[] Composition { get; }
        IMobilePhase InitialFlowFromMethod(string methodXml);
    }
}
