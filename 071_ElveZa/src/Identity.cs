/*
 * Lazily creates one IdentityInfo for the executing assembly on the first Info call, then returns
 * that cached instance.
 */
using System.Reflection;

namespace ElveZa {
    public class Identity
    {
        static public IdentityInfo Info()
        {
            if (info == null)
            {
                info = new IdentityInfo(Assembly.GetExecutingAssembly());
            }
            return info;
        }
        static private IdentityInfo info;
    }
}
