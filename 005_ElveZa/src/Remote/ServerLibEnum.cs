using ElveZa;
using ElveZa.InstrumentDataAccess;
using ElveZa.Remote;
using ElveZa.Utilities;
using ElveZa.Utilities.InstrumentStreaming;

namespace ElveZa.Remote
{
    /// <summary>Holds enumerations of interest across the instrument.</summary>
    public class ServerLibEnum
    {
    }
}	// namespace ElveZa.Remote
