namespace ElveZa
{
	using System;
	using System.Resources;
	using System.Reflection;

    /// <summary>
    /// Class to handle resource file lookup.
    /// </summary>
    [InitializeResources]
    internal class Resources : AcquityResources
    {
        #region Private Member Variables
        /// <summary>
        /// The cached ResourceManager.
        /// </summary>
        private static ResourceManager rm = null;

        /// <summary>
        /// The cached Assembly.
        /// </summary>
        private static Assembly assy = null;

        /// <summary>
        /// Identity instance denoting that this is a CM application.
        /// </summary>
        private static IdentityInfo identityInfo = Identity.Info();

        /// <summary>
        /// Name of form for resources.
        /// </summary>
        private static string name = string.Empty;

        #endregion Private Member Variables

        #region Constructors
        /// <summary>
        /// Initialize the resource system.
        /// </summary>
        public static void Initialize(Assembly a)
        {
            // This runs only once; later calls, even with another assembly, change nothing.
            if (rm == null)
            {
                assy = a;
                AssemblyName an = new AssemblyName(a.FullName);
                // The resource base name is fixed and does not come from the assembly name.
                name = "ElveZa.ConsoleCM";

                rm = AcquityResources.Initialize(name, assy);
                // Instrument-specific resources are added for the identity read when this class
                // was first used.
                AcquityResources.AddICSResources(identityInfo.InstrumentType, identityInfo.FilenameRoot,
                    identityInfo.Resources);
            }
        }
        #endregion

        #region Public members
        /// <summary>
        /// Public access to the resources (the only one).
        /// </summary>
        /// <param name="resourceName">The name of the resource (ID from the form).</param>
        /// <returns>The string or an empty string, never a null.</returns>
        public static string GetString(string resourceName)
        {
            return AcquityResources.GetString(resourceName, name, assy, ref rm);
        }

        /// <summary>
        /// Given the type and ID get the corresponding resource.
        /// </summary>
        /// <param name="typeName">Type name.</param>
        /// <param name="id">ID.</param>
        /// <returns>The localized resource string.</returns>
        public static string GetICSEnumeration(string typeName, string id)
        {
            // The lookup is keyed by the identity's FilenameRoot, not by the assembly passed to
            // Initialize.
            return AcquityResources.GetICSEnumeration(identityInfo.FilenameRoot, typeName, id);
        }
        #endregion
    }
}
