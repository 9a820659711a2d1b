/*
 * Instrument page that takes all its lamp and reset behaviour from its base class.
 */
namespace ElveZa
{
    public class PDAInterface : CorePDAInterface
    {
        public PDAInterface() : this("192.168.0.1")
        {
        }

        public PDAInterface(string ipaddress)
            : base(ipaddress)
        {
        }
    }
}
