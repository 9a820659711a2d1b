/*
 * Provides localized strings through a static resource manager that is created lazily and merged
 * with the instrument's ICS resources. Initialize does its work only while the manager is still
 * null. GetString calls it before every lookup, so callers need no separate setup step.
 */
namespace ElveZa
{
	using System.Resources;
	using System.Reflection;

	/// <summary>
	/// Localization wrapper for Resources
	/// </summary>
	///
	[InitializeResourcesAttribute]
	class Resources : AcquityResources
	{
		private const string name = "RemoteRI";
		private static ResourceManager rm = null;	// the resource manager
		private static Assembly assy = null;	// the assembly
		private static IdentityInfo identityInfo = Identity.Info();

		private static ResourceManager _Initialize(string nm, Assembly a)
		{
			SetCulture();
			return new ResourceManager(nm, a);
		}
		
		public static void Initialize(Assembly a)
		{
			if (rm == null)
			{
				assy = a;
				rm = _Initialize(name, assy);
				// union in the ICS resources (errors, etc)
				if (identityInfo != null && identityInfo.IsValid)
					AddICSResources(
						identityInfo.InstrumentType, identityInfo.FilenameRoot, 
						identityInfo.CoreResources, identityInfo.Resources);
			}
		}

		public static string GetString(string resourceName)
		{
			Initialize(Assembly.GetExecutingAssembly());
			return GetString(resourceName, name, assy, ref rm);
		}
	}
}
