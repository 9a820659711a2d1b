/*
 * Exposes an array of leak detector user controls through a read-only property.
 */
namespace ElveZa
{
    public interface ILeakDetectors
    {
        LeakDetectorUserControl[] LeakDetControls { get; }
    }
}
