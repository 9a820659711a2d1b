/*
 * Declares one call that turns a detector lamp on or off.
 */
namespace ElveZa.Remote
{
    public interface IDetectorBase 
    {
        void SetLamp(bool on);
    }
}
