/*
 * Holds one lazily created ResourceManager for the "AutoMethodTransition" resources, built by the
 * inherited Initialize; GetString makes sure it exists, then delegates the lookup.
 */
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ElveZa;

namespace ElveZa {
	[InitializeResourcesAttribute()]
	internal class Resources : AcquityResources
	{
		private const string name = "AutoMethodTransition";

		static ResourceManager rm = null;
		static Assembly assy = null;

		public static void Initialize(Assembly a)
		{
			// Only the first call sets the assembly; later calls, even with another assembly, are
			// ignored.
			if (rm == null)
			{
				assy = a;
				rm = Initialize(name, assy);
			}
		}

		public static string GetString(string resourceName)
		{
			Initialize(System.Reflection.Assembly.GetExecutingAssembly());

			return GetString(resourceName, name, assy, ref rm);
		}

		public static ResourceManager GetResourceManager()
		{
			return rm;
		}
	}
}
