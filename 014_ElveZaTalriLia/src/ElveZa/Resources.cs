/*
 * Wraps string resource lookup for one assembly under the fixed base name TalriLia: Initialize
 * sets up the ResourceManager once, and GetString hands each lookup to the base class.
 */
using System;
using System.Reflection;
using System.Resources;

namespace ElveZa
{
    [InitializeResourcesAttribute]
    class Resources : AcquityResources
    {
        private static ResourceManager rm = null;
        private static Assembly assy = null;

        private const String name = "TalriLia";

        public static void Initialize(Assembly a)
        {
            // Only the first call takes effect; a later call with another assembly is ignored.
            if (rm == null)
            {
                assy = a;
                rm = Initialize(Resources.name, Resources.assy);
            }
        }

        public static string GetString(string resourceName)
        {
            return AcquityResources.GetString(
                resourceName, Resources.name, Resources.assy, ref Resources.rm);
        }
    }
}
