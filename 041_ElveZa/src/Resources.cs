using System;
using System.Resources;
using System.Reflection;

namespace ElveZa
{
	/// <summary>
	/// Provides multi-lingual support.
	/// </summary>
	[InitializeResources]
	internal class Resources : AcquityResources
	{
		private const string name = "AMTUtilities";
		private static ResourceManager rm = null;
		private static Assembly assy = null;

		/// <summary>
		/// Load the embedded resource file. File must be specified as Embedded Resource in the Visual Studio project.
		/// File is loaded only once for the entire application life to save time and RAM.
		/// </summary>
		/// <param name="a">Assembly that the resource file is embedded in.</param>
		public static void Initialize(Assembly a)
		{
			// The first assembly given wins, and later calls with other assemblies are ignored.
			if (rm == null) //Only load the resource once for the entire application
			{
				assy = a;
				rm = AcquityResources.Initialize(name, assy);
			}
		}

		/// <summary>
		/// Returns the localized version of the string value corresponding to the specified key.
		/// If the string doesn't exist, the untranslated value is returned.
		/// </summary>
		/// <param name="resourceName">String resource key.</param>
		public static new string GetString(string resourceName)
		{
			// rm is passed by reference so the shared loader can fill or replace the cached
			// manager.
			return AcquityResources.GetString(resourceName, name, assy, ref rm);
		}
	}
}
