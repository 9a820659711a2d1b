/*
 * Lazily creates a shared resource manager for one named resource set, adding identity-based
 * resources when valid, and serves string lookups through it.
 */
using System.Reflection;
using System.Resources;

namespace ElveZa
{
    [InitializeResources]
    internal class Resources : AcquityResources
    {
        private const string name = "RemoteELSD";

        private static ResourceManager rm = null;
        private static Assembly assy = null;
        private static IdentityInfo identityInfo = Identity.Info();

        public Resources()
        {
        }

        public static void Initialize(Assembly assembly)
        {
            // Setup runs only while rm is null, so later calls skip it.
            if (rm == null)
            {
                assy = assembly;
                rm = AcquityResources.Initialize(name, assy);
                // Extra resources are added only when identity info exists and is valid.
                if (identityInfo != null && identityInfo.IsValid)
                {
                    AcquityResources.AddICSResources(identityInfo.InstrumentType, identityInfo.FilenameRoot, identityInfo.CoreResources, identityInfo.Resources);
                }
            }
        }

        public static string GetString(string resourceName)
        {
            Initialize(Assembly.GetExecutingAssembly());
            // rm is passed by ref, so the callee may replace it.
            return AcquityResources.GetString(resourceName, name, assy, ref rm);
        }
    }
}
