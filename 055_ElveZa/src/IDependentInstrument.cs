/*
 * Declares settable product name, serial number and software version strings for a dependent
 * instrument.
 */
namespace ElveZa
{
    public interface IDependentInstrument
    {
        string ProductName { get; set; }
        string SerialNumber { get; set; }
        string SoftwareVersion { get; set; }
    }
}
