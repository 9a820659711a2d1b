/*
 * Holds one static resource manager for string lookup. It is built on the first Initialize call,
 * named from the identity's console assembly when the identity is valid, or else from the
 * assembly's simple name. GetString relies on Initialize having set that name and assembly.
 */
using System.Resources;
using System.Reflection;

namespace ElveZa
{
  [InitializeResources()]
  internal class Resources : AcquityResources
  {
    static System.Resources.ResourceManager rm = null;
    static System.Reflection.Assembly assy = null;
    static IdentityInfo identityInfo = Identity.Info();
    static string name = string.Empty;

    static ResourceManager _Initialize(string nm, Assembly a)
    {
      SetCulture();
      return new ResourceManager(nm, a);
    }

    public static void Initialize(Assembly a)
    {
      // Only the first call builds the manager; later calls, even with another assembly, leave it
      // unchanged.
      if (rm == null)
      {
        assy = a;
        if (identityInfo != null && identityInfo.IsValid)
          name = "ElveZa." + identityInfo.ConsoleAssy;
        else
          name = new AssemblyName(a.FullName).Name;
        rm = _Initialize(name, assy) ; 
        if (identityInfo != null && identityInfo.IsValid)
          AddICSResources(identityInfo.InstrumentType, identityInfo.FilenameRoot, identityInfo.CoreResources, identityInfo.Resources);
      }
    }

    public static string GetString(string resourceName)
    {
      // rm is passed by reference, so the base lookup can replace the shared manager.
      return (GetString(resourceName, name, assy, ref rm));
    }

    public static string GetICSEnumeration(string typeName, string id)
    {
      if (identityInfo != null && identityInfo.IsValid)
        return (AcquityResources.GetICSEnumeration(identityInfo.FilenameRoot, typeName, id));
      return string.Empty;
    }
  }
}
