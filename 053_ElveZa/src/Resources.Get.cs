using System.Resources;
using System.Reflection;

using ElveZa;

namespace ElveZa
{
    /// <summary>
    /// Resources Class Implementation
    /// </summary>
    /// <remarks>
    /// Purpose:     This is a specific implementation of AcquityResources
    /// </remarks>
    internal class Resources : AcquityResources
    {
        #region Variable Definitions
        /// <summary>
        /// Static cache shared by all callers; null means the resource manager has not been
        /// initialized yet.
        /// </summary>
        private static ResourceManager rm = null;
        private static Assembly assy = null;
        private static string name = string.Empty;
        #endregion

        #region Default Constructor
        /// <summary>
        /// Default Constructor for Resources
        /// </summary>
        public Resources()
            : base()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// This method initializes the resource manager and the assembly if not already initialized
        /// </summary>
        /// <param name="a">The entry assembly information</param>
        public static void Initialize(Assembly a)
        {
            // Only the first call does anything; later assemblies passed in are ignored once rm is
            // set.
            if (rm == null)
            {
                assy = a;
                name = assy.GetName().Name;
                // name comes from the assembly's simple name, which picks the resource set to
                // load.
                rm = ElveZa.AcquityResources.Initialize(name, assy);
            }
        }

        /// <summary>
        /// Method to retrieve the value for the given resource name
        /// if it exists.
        /// </summary>
        /// <param name="resourceName">Resource string id.</param>
        /// <returns>Resource string value or empty string.</returns>
        public static new string GetString(string resourceName)
        {
            // Initializes on demand with this assembly, so GetString works without an earlier
            // Initialize call.
            Initialize(Assembly.GetExecutingAssembly());
            // rm is passed by ref, so the base helper can create or replace the cached manager.
            return ElveZa.AcquityResources.GetString(resourceName, name, assy, ref rm);
        }
        #endregion
    }
}
