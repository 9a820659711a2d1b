using ElveZa.CompactUtilities;

namespace ElveZa
{
	/// <summary>
	/// Class representing a touchscreen interface for the TUV.
	/// </summary>
	public class TUVInterface : CoreTUVInterface
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		public TUVInterface() : this("192.168.0.1")
		{
		}
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="ipaddress">The ip address of the supplier.</param>
        public TUVInterface(string ipaddress)
            : base(ipaddress)
        {

        }
	}
}
