using ElveZa;
using ElveZa.Remote;

namespace ElveZa.Remote
{
    /// <summary>Holds enumerations of interest across the instrument.</summary>
    public class ServerLibEnum
    {
    }
}	// namespace ElveZa.Remote
