using System.Reflection;
using ElveZa.V140;

namespace ElveZa
{
  /// <summary>
  /// Represents the Remote RI Resources File.
  /// </summary>
  [InitializeResources]
  class Resources : AcquityResources
  {
    const string name = "RemoteRI";
    static System.Resources.ResourceManager rm = null;
    static System.Reflection.Assembly assy = null;

    /// <summary>
    /// Make sure the resource file is initialized
    /// </summary>
    /// <param name="a"></param>
    public static void Initialize(Assembly a)
    {
      // Loads the resource manager only once; later calls see a non-null rm and do nothing, so the
      // first assembly passed in is the one used from then on.
      if (rm == null)
      {
        assy = a;
        rm = AcquityResources.Initialize(name, assy);
        // Instrument-specific resources are added only when the identity info is present and
        // valid; otherwise only the base resource file is loaded.
        if ((identityInfo != null) && identityInfo.IsValid)
        {
          AddICSResources(identityInfo.InstrumentType,
            identityInfo.FilenameRoot,
            identityInfo.Resources);
        }
      }
    }

    /// <summary>
    /// Gets a resource string.
    /// </summary>
    /// <param name="resourceName">The name of the resource.</param>
    /// <returns>The string associated with the resource.</returns>
    public static string GetString(string resourceName)
    {
      // Every lookup goes through Initialize, so GetString works even if nothing called Initialize
      // first.
      Initialize(Assembly.GetExecutingAssembly());
      return GetString(resourceName, name, assy, ref rm);
    }
    /// <summary>
    /// This static field is initialized before any static method runs, so Initialize can read it.
    /// </summary>
    static V140.IdentityInfo identityInfo = Identity.Info();
  }
}
