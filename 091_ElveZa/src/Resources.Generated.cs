using System.Reflection;
using System.Resources;

namespace ElveZa
{
    /// <summary>
    /// To support localization, all displayable text will be handled via a ResourceManager object. This class triggers the instantiation of
    /// of the ResourceManager to the appropriate ResourceSet, and exposes the entries within those ResourceSets.<para />
    /// By convention, all English strings in resources will be in form of string_desc, where 'string' is the English strings, '_' is a delimiter, and
    /// 'desc' is the description of the utility, element, entry, etc.
    /// </summary>
    [InitializeResources]
    internal class Resources : DallenorResources
    {
        static ResourceManager rm = null;

        static Assembly assy = null;

        /// <summary>
        /// Information about the Dallenor-driver console executable.
        /// </summary>
        static IdentityInfo identityInfo = Identity.Info();

        static string name = string.Empty;

        static private ResourceManager _Initialize(string nm, Assembly a)
        {
            SetCulture();

            ResourceManager ret = new ResourceManager(nm, a);

            return ret;
        }

        /// <summary>
        /// This function fires off the initialization of our resources, after finding our driver's ResourceSet.
        /// </summary>
        public static new void Initialize(Assembly a)
        {
            // Only the first call does any work, because a non-null rm marks initialization as
            // done. Later calls keep the first assembly and base name and ignore their argument.
            if (rm == null)
            {
                assy = a;
                name = "ElveZa." + ((identityInfo != null) ? identityInfo.ConsoleAssy : string.Empty);
                // rm is assigned after assy and name are set, since GetString passes all three
                // together.
                rm = _Initialize(name, assy);

                // The instrument's own resources are registered only once, on the first
                // Initialize, and only when the identity info is valid.
                if (identityInfo != null && identityInfo.IsValid)
                    DallenorResources.AddICSResources(identityInfo.InstrumentType, identityInfo.FilenameRoot, identityInfo.CoreResources, identityInfo.Resources);
            }
        }

        /// <summary>
        /// Call this function to return any string found within the resource file.
        /// </summary>
        public static string GetString(string resourceName)
        {
            // rm is passed by ref so the base class can create or replace the shared manager.
            // Before Initialize runs, name is empty and assy is null.
            return DallenorResources.GetString(resourceName, name, assy, ref rm);
        }

        /// <summary>
        /// Find this localized version of this enumerated value. For driver-supplied
        /// special enums.
        /// </summary>
        /// <param name="typeName">"AnalogInput1Type" or some such.</param>
        /// <param name="id">The actual text in the enumeration</param>
        /// <returns>Localized text</returns>
        public static string GetICSEnumeration(string typeName, string id)
        {
            // Without valid identity info there is no file root to search, so an empty string is
            // returned rather than the raw id.
            if ((identityInfo != null) && identityInfo.IsValid)
                return DallenorResources.GetICSEnumeration(identityInfo.FilenameRoot, typeName, id);
            else
                return string.Empty;
        }
    }
}
