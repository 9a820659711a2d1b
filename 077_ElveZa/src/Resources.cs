/*
 * Gives the component's code string lookup from its own resource file. Initialize loads the
 * resource manager only once and also registers the column manager's ICS resource file under its
 * token. GetString initializes on demand from the executing assembly before each lookup, and
 * GetICSEnumeration resolves ICS enumeration text through the same token.
 */
using System.Text;
using System.Reflection;

namespace ElveZa
{
  [InitializeResources]
  internal class Resources : AcquityResources
  {
    private const string name = "RemoteCM";              // name of resource file minus .resources
    private const string cmType = "ACQ-CM";              // ID of column manager CM for the ICS XML
    private const string icsToken = "AcquityCM";         // used in the ICS XML resource files
    private const string icsResourceFileName = "AcquityCM-Resource-r100.xml";

    public static void Initialize(Assembly a)
    {
      // Later calls are ignored once rm is set, so the first assembly passed in is kept.
      if (rm == null)
      {
        assy = a;
        rm = AcquityResources.Initialize(name, assy);
        AcquityResources.AddICSResources(cmType, icsToken, icsResourceFileName);
      }
    }

    public static string GetString(string resourceName)
    {
      Initialize(Assembly.GetExecutingAssembly());
      return AcquityResources.GetString(resourceName, name, assy, ref rm);
    }

    public static string GetICSEnumeration(string typeName, string id)
    {
      return AcquityResources.GetICSEnumeration(icsToken, typeName, id);
    }

    private static System.Resources.ResourceManager rm = null;
    private static Assembly assy = null;
  }
}
