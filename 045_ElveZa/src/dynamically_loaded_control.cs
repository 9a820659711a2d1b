using ElveZa.Remote;
using ElveZa;

// The namespace here MUST match the namespace of the class in the associated .wxp file
// and we need to put any and all restrictions on the string here
namespace ElveZa
{
    /// <summary>
    /// This is a class to hold resources statically
    /// The name DemandLoad is just a convention that I adopted, it can be anything
    /// </summary>
    public class PlotControl             // MUST MATCH CLASS NAME IN WXP FILE
    {
        /// <summary>
        /// This is just a convention that I adopted. It just initializes the static
        /// resource manager
        /// </summary>
        public static void DemandLoad()
        {
            // Passing this class's own assembly ties the resource lookup to the plug-in's DLL
            // rather than to the host's.
            Resources.Initialize(typeof(PlotControl).Assembly);
        }
    }

    /// <summary>
    /// Static resource manager
    /// The name MUST BE Resources because the internal code expects a class called 'Resources'
    /// The name of the file must also match. This is done for convenience.
    /// </summary>
    [InitializeResources]
    class Resources : AcquityResources
    {
        private static System.Resources.ResourceManager rm = null;      // Static resource .ni.resources.dll resource manager
        private static System.Reflection.Assembly assy = null;          // Static assembly

        private const string name = "PlotControl";     // MUST MATCH ASSEMBLY NAME

        /// <summary>
        /// Initialization code
        /// </summary>
        /// <param name="a">Assembly in question</param>
        public static void Initialize(System.Reflection.Assembly a)
        {
            // The null check makes repeated DemandLoad calls cheap, so only the first assembly
            // passed in is ever stored. It is not locked, so two threads calling at once could
            // both run the body.
            if(rm == null) {        // Only do this if it hasn't been done already
                assy = a;           // Store the reference to our assembly
                // assy is stored before this call so GetString always sees the same assembly that
                // the manager was built from.
                rm = AcquityResources.Initialize(name, assy);    // This will load the resource dll manager - name MUST match assembly name
            }

        }

        /// <summary>
        /// General resource loader to get a single string resource
        /// </summary>
        /// <param name="resourceName">resource in .ni.resources.dll to be loaded</param>
        /// <returns>string resource</returns>
        public static new string GetString(string resourceName)
        {
            // rm is passed by ref so the base helper can assign or replace the shared manager, for
            // example when GetString runs before Initialize has stored one.
            return AcquityResources.GetString(resourceName, name, assy, ref rm);
        }

    }       // class Resources
}           // namespace MUST MATCH NAME IN WXP FILE
