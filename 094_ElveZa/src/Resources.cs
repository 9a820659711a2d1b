using System.Reflection;

using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text;

using ElveZa.Remote;
using ElveZa;

using Talrelor.WPC.IRemote;
using BGMLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
    [InitializeResources]
    internal class Resources : AcquityResources
    {
        private const string name = "RemoteWPC";
        private const string WPCType = "WPC";
        private const string icsToken = "WPC";
        private const string icsResourceFileName = "WPC-Resource-r100.xml";

        private static System.Resources.ResourceManager rm;
        private static Assembly assy;

        /// <summary>
        /// assy is set only while rm is null; once the resource manager exists, later calls cannot
        /// switch the assembly. The WPC's ICS enumeration texts are registered here (the server calls
        /// this when it loads the assembly).
        /// </summary>
        public static void Initialize(Assembly assembly)
        {
            if (rm == null)
            {
                assy = assembly;
                AcquityResources.AddICSResources(WPCType, icsToken, icsResourceFileName);
            }
        }

        /// <summary>
        /// Always initializes from this assembly, so the first call fixes the assembly used for
        /// lookups.
        /// </summary>
        public static string GetString(string resourceName)
        {
            Initialize(Assembly.GetExecutingAssembly());
            return AcquityResources.GetString(resourceName, name, assy, ref rm);
        }

        public Resources()
        {
        }
    }
}
