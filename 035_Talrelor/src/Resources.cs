using System.Windows.Forms;
using System.Windows.Forms.Design;
using ElveZa;
using System.Reflection;
using System.Resources;

namespace Talrelor
{
    /// <summary>
    /// Provides the initialize method for acquiring the localized resources.
    /// </summary>
    [InitializeResources]
    internal class Resources : AcquityResources
    {
        /// <summary>
        /// The resource manager for the localized resources.
        /// </summary>
        private static ResourceManager resourceManager = null;

        /// <summary>
        /// The assembly containing the resources.
        /// </summary>
        private static Assembly assembly = null;

        /// <summary>
        /// The base name for the localized resources.
        /// </summary>
        private const string resourceBaseName = "Talrelor.Strings";

        /// <summary>
        /// Initializes the resources.
        /// </summary>
        /// <param name="_assembly">
        /// The assembly containing the resources.
        /// </param>
        public static void Initialize(Assembly _assembly)
        {
            assembly = _assembly;
            // The culture is set before the manager exists, so the first lookup already uses it.
            Resources.SetCulture();

            // The manager is created only once, so a later Initialize call with a different
            // assembly still uses the first manager and changes only the stored assembly.
            if (resourceManager == null)
            {
                resourceManager = new ResourceManager(resourceBaseName, assembly);
            }
        }


        /// <summary>
        /// Gets the localized string.
        /// </summary>
        /// <param name="resourceName">
        /// The resource name to extract.
        /// </param>
        /// <returns>
        /// The localized resource, or the resource name surrounded by brackets 
        /// if not found.
        /// </returns>
        public static string GetString(string resourceName)
        {
            if (resourceManager == null)
            {
                // Falls back to this assembly when Initialize was never called, so lookups work
                // without explicit setup.
                Initialize(Assembly.GetExecutingAssembly());
            }

            // Passed by reference so the base lookup can replace the shared manager.
            return GetString(resourceName, resourceBaseName, assembly, ref resourceManager);
        }
    }
}
