using System.Resources;
using System.Reflection;

namespace ElveZa
{
	/// <summary>
	/// Resources class for accessing localized strings.
	/// </summary>
	class Resources : AcquityResources
	{
		/// <summary>
		/// Initialize the instance of the static ResourceManager
		/// </summary>
		public static void Initialize(Assembly a)
		{
			// Only the first call sets the assembly and manager; later calls with a different
			// assembly are ignored.
			if (rm == null)
			{
				assy = a;
				rm = AcquityResources.Initialize(ResourceName,assy);
			}
		}

		/// <summary>
		/// return the resource for the current Culture
		/// </summary>
		public static string GetString(string resourceName)
		{
			// Makes GetString usable before any explicit Initialize call, falling back to this
			// assembly.
			Initialize(Assembly.GetExecutingAssembly());
			return AcquityResources.GetString(resourceName, ResourceName, assy, ref rm);
		}

		// all resources have the same name
		static string ResourceName = CompanyBrand.ServerProcessName;

		// instance of ResourceManager
		static ResourceManager rm = null;
		static Assembly assy = null;
	}
}
