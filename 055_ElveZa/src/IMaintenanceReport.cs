/*
 * Exposes report detail as an XML string, along with an untyped diagnostic data object.
 */
namespace ElveZa
{
    public interface IMaintenanceReport
    {
        string DetailXml { get; }

        object DiagnosticData { get; }
    }
}
