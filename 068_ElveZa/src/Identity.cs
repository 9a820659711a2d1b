/*
 * Lazily builds one shared IdentityInfo from the executing assembly on the first call and returns
 * that same object on later calls.
 */
using System.Reflection;

namespace ElveZa {
    public class Identity {
        private static IdentityInfo info = null;

        public static IdentityInfo Info() {
            if (info == null) {
                info = new IdentityInfo(Assembly.GetExecutingAssembly());
            }

            return info;
        }
    }
}
