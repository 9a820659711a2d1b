/*
 * Caches one ResourceManager, its assembly and a filename root in static fields and forwards
 * string and enumeration lookups to the shared AcquityResources helpers.
 */
namespace ElveZa
{
    using System.Reflection;
    using System.Resources;

    [InitializeResources]
    internal class Resources : AcquityResources
    {
        public Resources()
        {
        }

        private static ResourceManager rm;
        private static Assembly assy;
        private const string name = "CoreSampleOrganizer";
        private static string fileNameRoot;

        public static void Initialize(Assembly a)
        {
            IdentityInfo info = Identity.Info();

            // Only the first call, made while rm is still null, sets state; later calls keep the
            // first assembly.
            if (rm == null)
            {
                assy = a;
                rm = AcquityResources.Initialize(name, assy);
                fileNameRoot = info.FilenameRoot;
                AddICSResources(info.InstrumentType, fileNameRoot, info.Resources);
            }
        }

        public static string GetString(string resourceName)
        {
            // rm is passed by ref, so the helper may assign it.
            return AcquityResources.GetString(resourceName, name, assy, ref rm);
        }

        public static string GetICSEnumeration(string typeName, string id)
        {
            // fileNameRoot stays null until Initialize has run.
            return AcquityResources.GetICSEnumeration(fileNameRoot, typeName, id);
        }
    }
}
