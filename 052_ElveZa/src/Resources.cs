/*
 * Looks up localized strings from two resource sets that are created on the first lookup. One set
 * is named after the assembly, and the other has a fixed name and holds enumeration labels.
 */
namespace ElveZa
{
    using System;

    class Resources : AcquityResources
    {
        static System.Resources.ResourceManager rm = null;
        static System.Resources.ResourceManager rmICS = null;
        static System.Reflection.Assembly assy = null;
        static string name = String.Empty;
        const string nameICS = "PDADetectorICS";

        /// <summary>
        /// Each manager is built only while still null, so repeat calls are cheap, and an assembly
        /// passed on a later call is ignored.
        /// </summary>
        public static void Initialize(System.Reflection.Assembly a)
        {
            if (rm == null)
            {
                assy = a;
                name = assy.GetName().Name;
                rm = AcquityResources.Initialize(name, assy);
            }

            if (rmICS == null)
            {
                assy = a;
                rmICS = AcquityResources.Initialize(nameICS, assy);
            }
        }

        public new static String GetString(string resourceName)
        {
            Resources.Initialize(System.Reflection.Assembly.GetExecutingAssembly());
            return AcquityResources.GetString(resourceName, name, assy, ref rm);
        }

        public static String GetICSEnumeration(string typeName, string id)
        {
            Resources.Initialize(System.Reflection.Assembly.GetExecutingAssembly());
            // The key joins type and id with a double underscore; for example, type "Mode" and id
            // "3" give "Mode__3".
            return AcquityResources.GetString(typeName + "__" + id, nameICS, assy, ref rmICS);
        }

    }
}
