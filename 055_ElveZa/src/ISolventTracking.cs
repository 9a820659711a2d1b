/*
 * Exposes the array of solvent tracking controls an implementer holds.
 */
namespace ElveZa
{
    public interface ISolventTracking
    {
        SolventTrackingUserControl[] SolventCounterControls { get; }
    }
}
