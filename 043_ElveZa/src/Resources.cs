/*
 * Loads the CommonForms string resources once and registers two ICS resource sets, choosing the
 * nano or standard sets from the IsNano system parameter. The string and enumeration lookups pass
 * through to AcquityResources.
 */
using System.Reflection;
using System.Resources;

namespace ElveZa
{
    [InitializeResources]
    internal class Resources : AcquityResources
    {
        private const string name = "CommonForms";
        private static ResourceManager rm = null;
        private static Assembly assy = null;

        /// <summary>
        /// Runs only once: the null check on rm turns later calls into no-ops, so the assembly
        /// passed first is the one used.
        /// </summary>
        static public void Initialize(Assembly a)
        {
            if (rm == null)
            {
                assy = a;
                rm = Initialize(name, assy);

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

        static public string GetString(string resourceName)
        {
            Initialize(Assembly.GetExecutingAssembly());
            // rm is passed by ref, so the shared lookup can replace the cached manager.
            return GetString(resourceName, name, assy, ref rm);
        }

        static public string GetBSMEnumeration(string typeName, string id)
        {
            // IsNano is read on every call, so the chosen resource set follows the parameter's
            // current value.
            if (SystemParameters.ToBool("IsNano"))
                return AcquityResources.GetICSEnumeration("nAcquityBSM", typeName, id);
            else
                return AcquityResources.GetICSEnumeration("AcquityBSM", typeName, id);
        }

        static public string GetSMEnumeration(string typeName, string id)
        {
            if (SystemParameters.ToBool("IsNano"))
                return AcquityResources.GetICSEnumeration("nAcquitySM", typeName, id);
            else
                return AcquityResources.GetICSEnumeration("AcquitySM", typeName, id);
        }

        /// <summary>
        /// Returns null until Initialize has run.
        /// </summary>
        public static ResourceManager GetResourceManager()
        {
            return rm;
        }
    }
} // End of namespace ElveZa
