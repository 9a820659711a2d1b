/*
 * Lazily loads the plug-in's string resources and ICS enumeration texts. Every accessor first
 * calls Initialize with the executing assembly, which builds the ResourceManager once, and later
 * lookups reuse the shared static manager, name and assembly.
 */
using System.Reflection;
using System.Resources;
using ElveZa;

namespace MisaFen
{
    /// <summary>
    /// The plug-in's strings ("MisaFen." + the identity's ConsoleAssy, the resources ConsoleISM reads too) and the
    /// pump's ICS enumeration texts.
    /// </summary>
    [InitializeResources]
    internal class Resources : AcquityResources
    {
        /// <summary>
        /// Null until Initialize runs; once it is set, later Initialize calls do nothing.
        /// </summary>
        private static ResourceManager rm = null;
        private static Assembly assy = null;
        private static IdentityInfo identityInfo = Identity.Info();
        private static string name = string.Empty;

        public Resources() { }

        public static void Initialize(Assembly a)
        {
            // Only the first call takes effect.
            if (rm == null)
            {
                assy = a;
                // The resource base name is set before the ResourceManager is built from it.
                name = "MisaFen." + identityInfo.ConsoleAssy;
                SetCulture();
                rm = new ResourceManager(name, assy);
                if ((identityInfo != null) && identityInfo.IsValid)
                    AddICSResources(identityInfo.InstrumentType, identityInfo.FilenameRoot, identityInfo.CoreResources, identityInfo.Resources);
            }
        }

        public static string GetString(string resourceName)
        {
            Initialize(Assembly.GetExecutingAssembly());
            // Passes the manager by ref, so the base lookup can change the shared instance.
            return GetString(resourceName, name, assy, ref rm);
        }

        public static string GetICSEnumeration(string typeName, string id)
        {
            Initialize(Assembly.GetExecutingAssembly());
            if ((identityInfo != null) && identityInfo.IsValid)
                return GetICSEnumeration(identityInfo.FilenameRoot, typeName, id);
            // Returns an empty string, not null, when the identity is missing or not valid.
            return string.Empty;
        }
    }
}
