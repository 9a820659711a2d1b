using System.Reflection;
using System.Resources;
using ElveZa;

namespace ElveZa
{
	/// <summary>
	/// The resource strings of the console program (ElveZa.AcquityConsole.resources), read through AcquityResources.
	/// </summary>
	[InitializeResources]
	class Resources : AcquityResources
	{
		const string name = "AcquityConsole";
		static ResourceManager rm = null;
		static Assembly assy = null;

		/// <summary>
		/// Only the first call loads; later calls are ignored.
		/// </summary>
		public static new void Initialize(Assembly a)
		{
			if (rm == null)
			{
				assy = a;
				rm = AcquityResources.Initialize(name, assy);
			}
		}

		new public static string GetString(string resourceName)
		{
			Resources.Initialize(Assembly.GetExecutingAssembly());
			return AcquityResources.GetString(resourceName, name, assy, ref rm);
		}
	}
}
