/*
 * Lazily binds one ResourceManager for the "SolventLibrary" resource set to an assembly, kept in
 * the static rm and assy fields, and serves its strings through the base AcquityResources helpers.
 */
#pragma warning disable 1591

namespace ElveZa
{
	using System.Reflection;
	using System.Windows.Forms;
	using System.Resources;

	/// <summary>
	/// Store solvent library's string constants.
	/// </summary>	
	[InitializeResourcesAttribute]
	internal class Resources : AcquityResources
    {
        private const string name = "SolventLibrary";

        public static void Initialize(Assembly a)
        {
            // Only the first call binds; later calls, even with a different assembly, keep the
            // existing manager.
            if (rm == null)
            {
                assy = a;
                rm = AcquityResources.Initialize(name, assy);
            }
        } // INITIALIZE

        public static string GetString(string resourceName)
        {
            // Makes sure rm is set before lookup, falling back to the executing assembly if
            // nothing bound it earlier.
            Initialize(Assembly.GetExecutingAssembly());
            // rm is passed by ref, so the base helper can reassign the shared field.
            return AcquityResources.GetString(resourceName, name, assy, ref rm);
        } // GET STRING

        public static ResourceManager GetResourceManager()
        {
            // Returns null until Initialize or GetString has run.
            return rm;
        } // GET RESOURCE MANAGER

        #region Variables
        private static ResourceManager rm = null;
        private static Assembly assy = null;
        #endregion	
    }
}
#pragma warning restore 1591
