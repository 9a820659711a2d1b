using System.Reflection;
using System.Resources;

namespace ElveZa
{
    /// <summary>
    /// Class to get string resources.
    /// </summary>
    internal class Resources : AcquityResources
    {
        private static ResourceManager rm = null;
        private static ResourceManager rmICS = null;
        private static Assembly assy = null;
        private static string name = string.Empty;
        private static string nameICS = string.Empty;

        /// <summary>
        /// Initialize the resource manager
        /// </summary>
        /// <param name="a">Assembly to use for resources</param>
        public new static void Initialize(Assembly a)
        {
            // Set up standard resources
            if (rm == null)
            {
                // Both managers share the single assy field, so each block sets it. Once both
                // managers exist, later calls change nothing, even with a different assembly.
                assy = a;
                name = assy.GetName().Name;
                rm = AcquityResources.Initialize(name, assy);
            }

            // Set up ICS resources
            if (rmICS == null)
            {
                assy = a;
                // The ICS resource set is named after the assembly plus "ICS", so assembly
                // "CMControl" gives "CMControlICS".
                nameICS = assy.GetName().Name + "ICS";
                rmICS = AcquityResources.Initialize(nameICS, assy);
            }
        }
        /// <summary>
        /// Return the requested string from the resource file.
        /// </summary>
        /// <param name="resourceName"></param>
        /// <returns></returns>
        public new static string GetString(string resourceName)
        {
            // This runs on every lookup, but it only does work on the first call because of the
            // null checks.
            Initialize(Assembly.GetExecutingAssembly());
            return AcquityResources.GetString(resourceName, name, assy, ref rm);
        }

        /// <summary>
        /// Similar to GetString but searches the ICS resource file for the 
        /// provided enumeration/ string combination. This call is used to get 
        /// enumeration strings that will be displayed.
        /// </summary>
        /// <param name="typeName">Name of the enumeration</param>
        /// <param name="id">String ID that must have a __ (two underscores) prepended to it.</param>
        /// <returns>A string from the ICS resource file.</returns>
        public static string GetICSEnumeration(string typeName, string id)
        {
            Initialize(Assembly.GetExecutingAssembly());
            // The key joins the two parts with two underscores, so type "ValveState" and id "Open"
            // look up "ValveState__Open".
            return AcquityResources.GetString(typeName + "__" + id, nameICS, assy, ref rmICS);
        }
    }
}
