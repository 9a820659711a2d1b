/*
 * Loads the "CommonForms" resource manager once and registers the BSM and SM ICS resource sets,
 * choosing the nano or standard sets by the IsNano system parameter. GetString initializes lazily
 * with the executing assembly before each lookup. The enumeration helpers apply the same IsNano
 * switch to pick the ICS set name. GetResourceManager returns null until Initialize has run.
 */
using System.Reflection;
using System.Resources;
using ElveZa;

namespace ElveZa
{
    [InitializeResources]
    class Resources : AcquityResources
    {
        const string name = "CommonForms";
        static ResourceManager rm = null;
        static Assembly assy = null;

        /// <summary>
        /// Initialize gets the resource information
        /// </summary>
        public static new void Initialize(Assembly a)
        {
            // The null check makes setup run only once; later calls, including the one made by
            // every GetString, return at once.
            if (rm == null)
            {
                assy = a;
                rm = AcquityResources.Initialize(name, assy);

                if (SystemParameters.ToBool("IsNano"))
                {
                    AcquityResources.AddICSResources("ACQ-nBSM", "nAcquityBSM", "nAcquityBSM-Resource-r100.xml");
                    AcquityResources.AddICSResources("ACQ-nSM", "nAcquitySM", "nAcquitySM-Resource-r100.xml");
                }
                else
                {
                    AcquityResources.AddICSResources("ACQ-BSM", "AcquityBSM", "AcquityBSM-Resource-r100.xml");
                    AcquityResources.AddICSResources("ACQ-SM", "AcquitySM", "AcquitySM-Resource-r100.xml");
                }
            }
        }


        /// <summary>
        /// GetString returns the desired string from the associated resource file
        /// </summary>
        new public static string GetString(string resourceName)
        {
            Resources.Initialize(Assembly.GetExecutingAssembly());
            // rm is passed by reference, so the base lookup may replace the cached manager used by
            // later calls.
            return AcquityResources.GetString(resourceName, name, assy, ref rm);
        }


        public static string GetBSMEnumeration(string typeName, string id)
        {
            if (SystemParameters.ToBool("IsNano"))
                return GetICSEnumeration("nAcquityBSM", typeName, id);
            else
                return GetICSEnumeration("AcquityBSM", typeName, id);
        }

        public static string GetSMEnumeration(string typeName, string id)
        {
            if (SystemParameters.ToBool("IsNano"))
                return GetICSEnumeration("nAcquitySM", typeName, id);
            else
                return GetICSEnumeration("AcquitySM", typeName, id);
        }

        /// <summary>
        /// Returns the resource manager 
        /// </summary>
        /// <returns>The resource manager for this file.</returns>
        public static new ResourceManager GetResourceManager()
        {
            return rm;
        }
    }
}
