/*
 * DemandLoad hands this assembly to Resources, which keeps one shared resource manager for later
 * string lookups.
 */
namespace ElveZa {
    using ElveZa.Utilities;

    public class PlotControl {
        public static void DemandLoad() {
            Resources.Initialize(typeof(PlotControl).Assembly);
        }
    }

    [InitializeResources]
    internal class Resources : AcquityResources {
        private static System.Resources.ResourceManager rm;
        private static System.Reflection.Assembly assy;
        private const string name = "PlotControl";

        public static void Initialize(System.Reflection.Assembly a) {
            // Only the first call stores an assembly and manager; later calls, even with another
            // assembly, change nothing.
            if (rm == null) {
                assy = a;
                rm = Initialize(name, assy);
            }
        }

        public static string GetString(string resourceName) {
            // The cached manager is passed by reference to the inherited lookup.
            return GetString(resourceName, name, assy, ref rm);
        }
    }
}
