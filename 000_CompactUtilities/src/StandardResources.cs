using System.Reflection;
using System.Resources;

namespace ElveZa.CompactUtilities
{
	/// <summary>
	/// The strings every compact page shares (menu items, acknowledge panel), from ElveZa.CompactUtilities.resources.
	/// </summary>
	public class StandardResources : AcquityResources
	{
		static ResourceManager rm = null;
		static Assembly assy = null;
		static string name = string.Empty;

		public static void Initialize(Assembly a)
		{
			if (rm == null)
			{
				assy = a;
				name = assy.GetName().Name;
				rm = AcquityResources.Initialize(name, assy);
			}
		}

		public new static string GetString(string resourceName)
		{
			Initialize(typeof(StandardResources).Assembly);
			return AcquityResources.GetString(resourceName, name, assy, ref rm);
		}
	}
}
