/*
 * Wraps the shared AcquityResources helpers for this assembly. Initialize stores the assembly and
 * a base name once, and later string lookups pass that name, the assembly and the cached
 * ResourceManager back to the helper. ICS resources are registered, and ICS enumerations looked
 * up, only when the static identity info exists and is valid.
 */
namespace ElveZa
{
    using System.Reflection;
    using System.Resources;
    using Identity = ElveZa.V140.Identity;

    /// <summary>ACQUITY Resources</summary>
    [InitializeResources]
    internal class Resources : AcquityResources
    {
        /// <summary>Initialize resources</summary>
        /// <param name="a">assembly</param>
        public static void Initialize(Assembly a)
        {
            // Once rm holds a manager, later calls change nothing.
            if (rm == null)
            {
                assy = a;
                AssemblyName an = new AssemblyName(a.FullName);
                name = an.Name;
                // The name is kept without a leading BaseNamePrefix.
                if (name.StartsWith (BaseNamePrefix))
                {
                    name = name.Remove (0, BaseNamePrefix.Length);
                }

                rm = AcquityResources.Initialize (
                    name,
                    assy );

                if ( ( identityInfo != null ) && ( identityInfo.IsValid == true ) )
                {
                    AcquityResources.AddICSResources (
                        identityInfo.InstrumentType,
                        identityInfo.FilenameRoot,
                        identityInfo.Resources);
                }
            }
        }

        /// <summary>Get String</summary>
        /// <param name="resourceName">name</param>
        /// <returns>string</returns>
        public static string GetString(string resourceName)
        {
            // rm is passed by reference, so the helper can set or replace the cached manager.
            return AcquityResources.GetString(resourceName, name, assy, ref rm);
        }

        /// <summary>Get ICS enumeration</summary>
        /// <param name="typeName">type name</param>
        /// <param name="id">id</param>
        /// <returns>string</returns>
        public static string GetICSEnumeration(string typeName, string id)
        {
            if ( ( identityInfo != null ) && ( identityInfo.IsValid == true ) )
            {
                return AcquityResources.GetICSEnumeration ( identityInfo.FilenameRoot, typeName, id);
            }

            // Without valid identity info, callers get an empty string, not null.
            return string.Empty;
        }

        private static ResourceManager rm = null;
        private static Assembly assy = null;
        /// <summary>
        /// Read once, when the type is initialized.
        /// </summary>
        private static ElveZa.V140.IdentityInfo identityInfo = Identity.Info();
        private static string name = string.Empty;
    }
}
