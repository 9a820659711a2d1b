/*
 * Subclass of CoreCMInterface whose parameterless constructor chains to the address constructor
 * with a fixed default.
 */
using ElveZa.CompactUtilities;

namespace ElveZa
{
    public class CMInterface : CoreCMInterface
    {
        public CMInterface() : this("192.168.0.1")
        {
        }

        public CMInterface(string ipaddress) : base(ipaddress)
        {
        }
    }
}
