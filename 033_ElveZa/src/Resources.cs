using System.Resources;
using System.Reflection;

namespace ElveZa
{
	/// <summary>
	/// Accessor for localizable strings
	/// </summary>
	[InitializeResources]
	class Resources : AcquityResources
	{
		private static ResourceManager rm = null;
		private static Assembly assy = null;
		/// <summary>
		/// This is the resource base name passed to the shared helper.
		/// </summary>
		private const string name = "StatusCollatorRes"; //DLL name

		/// <summary>
		/// Used by the calling assembly to establish resource manager and code base
		/// </summary>
		/// <param name="a">Calling Assembly</param>
		public static void Initialize(Assembly a)
		{
			// Only the first call takes effect. Later calls, even with a different assembly, keep
			// the first resource manager.
			if(rm == null) //Don't need repeated calls to this function
			{
				assy = a;
				rm = Initialize(name,assy);
			}
		}
                
		/// <summary>
		/// Gets a localized version of a string.
		/// If the localizedversion cannot be found, the passed
		/// resourceName is returned
		/// </summary>
		/// <param name="resourceName">Name of the resource to retrieve</param>
		/// <returns>Localized resource string</returns>
		public static string GetString(string resourceName)
		{
			// rm is passed by reference, so the helper can create or replace it.
			return GetString(resourceName, name, assy, ref rm);
		}
	}
}
