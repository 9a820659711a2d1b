/*
 * Sets up one shared resource manager under the name RemoteELSD and reads strings through the base
 * helper, adding identity resources once when the identity data is valid.
 */
using System.Reflection;
using System.Resources;
using System.Text;

namespace ElveZa
{
	[InitializeResources]
	internal class Resources : AcquityResources
	{
		const string name = "RemoteELSD";

		public static void Initialize(Assembly a)
		{
			// Setup runs only while rm is null, so later calls keep the first assembly and
			// manager.
			if (rm == null)
			{
				assy = a;
				rm = AcquityResources.Initialize(name, assy);

				if (identityInfo != null && identityInfo.IsValid)
					AddICSResources(identityInfo.InstrumentType, identityInfo.FilenameRoot, identityInfo.CoreResources, identityInfo.Resources);
			}
		}

		public static string GetString(string resourceName)
		{
			Initialize(System.Reflection.Assembly.GetExecutingAssembly());
			// rm goes by reference so the base helper can replace the shared manager.
			return AcquityResources.GetString(resourceName, name, assy, ref rm);
		}

		// Private variables
		private static ResourceManager rm = null;
		private static Assembly assy = null;
		private static IdentityInfo identityInfo = Identity.Info();
	}
}
