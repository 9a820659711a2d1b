/*
 * Resource access for this assembly under the fixed name "CounterControl", keeping the manager and
 * assembly in static fields. Initialize must run before GetString, and only its first call takes
 * effect.
 */
using System.Reflection;
using System.Resources;

using ElveZa;

namespace Talrelor.Controls
{
    [InitializeResources()]
    class Resources : AcquityResources
    {
        private static ResourceManager rm;
        private static Assembly assy;
        private const string name = "CounterControl";

        public static void Initialize(Assembly a)
        {
            if (rm == null)
            {
                assy = a;
                rm = AcquityResources.Initialize(name, assy);
            }            
        }
        public static new string GetString(string resourceName)
        {
            return AcquityResources.GetString(resourceName, name, assy, ref rm);
        }
    }
}
