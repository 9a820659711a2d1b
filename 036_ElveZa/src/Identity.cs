/*
 * Lazily builds one IdentityInfo from the executing assembly on the first Info call, then returns
 * that same instance.
 */
namespace ElveZa
{
	using System.Reflection;

	public class Identity
	{
    public static IdentityInfo Info()
    {
      if (info == null)
        info = new IdentityInfo(Assembly.GetExecutingAssembly());
      return info;
    }
    static IdentityInfo info = null;
	}
}
