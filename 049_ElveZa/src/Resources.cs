/*
 * Sets up one static resource manager for the SolventLibrary resource name the first time it is
 * needed. Later string lookups go through that manager, and the inherited helper does the actual
 * loading and lookup.
 */
using System.Reflection;
using System.Resources;

namespace ElveZa
{
    [InitializeResources]
    class Resources : AcquityResources
    {
        private const string name = "SolventLibrary";

        private static ResourceManager rm = null;
        private static Assembly assy = null;

        public static void Initialize(Assembly a)
        {
            // Only the first call stores the assembly; later calls, even with another assembly,
            // keep the original manager.
            if (rm == null)
            {
                assy = a;
                rm = AcquityResources.Initialize(name, assy);
            }
        }

        public static string GetString(string resourceName)
        {
            // GetString initializes itself with the executing assembly, so lookups work even if
            // Initialize was never called explicitly.
            Initialize(Assembly.GetExecutingAssembly());
            return AcquityResources.GetString(resourceName, name, assy, ref rm);
        }

        /// <summary>
        /// Returns null until Initialize or GetString has run at least once.
        /// </summary>
        public static ResourceManager GetResourceManager()
        {
            return rm;
        }
    }
}
