using System.Reflection;
using ElveZa;

namespace MisaFen
{
    /// <summary>
    /// The ISM family's identity, read from the identity.xml embedded in this assembly; the driver and the console
    /// plug-in share it.
    /// </summary>
    public class Identity
    {
        /// <summary>The identity information, built on first use.</summary>
        public static IdentityInfo Info()
        {
            if (null == info)
                info = new IdentityInfo(Assembly.GetExecutingAssembly());
            return info;
        }

        private static IdentityInfo info = null;
    }
}
