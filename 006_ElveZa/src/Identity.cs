using System.Reflection;

namespace ElveZa
{
	/// <summary>
	/// Identity class for an assembly - specifically for Instrument Framework servers.
	/// </summary>
	public class Identity
	{
		/// <summary>
		/// Gets the identity information for this assembly.
		/// </summary>
		/// <returns>The identity information for this assembly.</returns>
		public static IdentityInfo Info()
		{
			// The first call creates the identity from the executing assembly and caches it, so
			// later calls return that same object.
			if (info == null)
				info = new IdentityInfo( Assembly.GetExecutingAssembly() );
			return info;
		}

		private static IdentityInfo info = null;
	}
}
