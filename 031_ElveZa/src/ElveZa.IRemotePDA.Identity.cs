/*
 * Lazily builds one IdentityInfo from the executing assembly and caches it for later Info calls.
 */
using ElveZa.Remote;

namespace ElveZa
{
	public class Identity
	{
		public static IdentityInfo Info()
		{
			if (info == null) info = new IdentityInfo(System.Reflection.Assembly.GetExecutingAssembly());
			return info;
		}

		static IdentityInfo info = null;
	}
}
