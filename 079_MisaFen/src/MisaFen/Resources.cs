using System.Reflection;
using System.Resources;
using ElveZa;

namespace MisaFen
{
    /// <summary>
    /// ISM Remote Util resource class.
    /// </summary>
    [InitializeResources]
    internal class Resources : AcquityResources 
    {
        private const string name = "RemoteISM";
        private static ResourceManager rm = null;
        private static Assembly assy = null;
        /// <summary>
        /// Read once when the type is first used and shared by all calls.
        /// </summary>
        private static IdentityInfo identityInfo = Identity.Info();

        public Resources () { }
        
        public static void Initialize(Assembly a)
        {
            // Only the first call with rm still null does any work, so later calls ignore their
            // assembly argument and keep the first one.
            if (rm == null)
            {            
                assy = a;

                // Initialize normally.
                rm = Initialize(name, assy);

                // Add Resource manager of core library, if available.
                AcquityResources.AddICSResources
                    (
                    identityInfo.InstrumentType,    // Product name
		            identityInfo.FilenameRoot,      // Filename Root
                    identityInfo.CoreResources,     // Resource name
                    identityInfo.Resources          // Identity name
                    );  
            }
        }

        /// <summary>
        /// Gets a string from the resource manager.
        /// </summary>
        /// <param name="resourceName">
        /// Name of the resource to locate.
        /// </param>
        /// <returns>
        /// String located, or name of resource enclosed in [[double square
        /// brackets]] if not found.
        /// </returns>
        public static string GetString(string resourceName)
        {
            // Every lookup calls Initialize first, so strings can be read before any explicit
            // setup; the executing assembly becomes the source if nothing was set earlier.
            Resources.Initialize(Assembly.GetExecutingAssembly ());

            // rm is passed by ref, so this overload may replace the cached manager.
            return Resources.GetString(resourceName, name, assy, ref rm);
        }
    }
}
