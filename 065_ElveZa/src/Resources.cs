using System.Resources;
using System.Reflection;

namespace ElveZa {
	// InitializeResourcesAttribute - this must placed on a class that will be used
	// as the main resource file.  For example, to have all ...ICS files included
	// in the consoler dialog box, the following statement must be added above the
	// class definition for Resources: [InitializeResourcesAttribute]

	/// <summary>
	/// Summary description for Resources.
	/// </summary>
  [InitializeResourcesAttribute]
  internal class Resources : AcquityResources {
    private static ResourceManager rm = null;
    private static Assembly assy = null;
		// identityInfo stores information about the instrument build this resouce 
		// library is generated in.
    private static IdentityInfo	identityInfo = Identity.Info();
		/// <summary>
		/// This stays empty until Initialize runs, so lookups before then have no assembly name.
		/// </summary>
		private static string name = string.Empty;

		public static void Initialize( Assembly a ) {
			// Only the first call takes effect. Later calls, even with another assembly, are
			// ignored.
			if( rm == null ) {
				assy = a;
				AssemblyName assyName = new AssemblyName( a.FullName );
				name = assyName.Name;
				rm = Initialize( name, assy );
				AddICSResources( identityInfo.InstrumentType, identityInfo.FilenameRoot, 
          identityInfo.CoreResources, identityInfo.Resources );
			}
		}

    public static string GetString(string resourceName)
    {
      return GetString(resourceName, name, assy, ref rm);
    }

    /// <summary>
    /// Labels are looked up under the build's FilenameRoot, the same root passed to
    /// AddICSResources.
    /// </summary>
    public static string GetICSEnumeration(string typeName, string id)
    {
      return GetICSEnumeration(identityInfo.FilenameRoot, typeName, id);
    }
  }
}
