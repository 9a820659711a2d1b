/*
 * Gives this assembly's string and ICS enumeration lookups. A one-time Initialize sets up the
 * resource manager and registers the ICS resource file, and GetString starts it on demand before
 * each lookup.
 */
using System.Reflection;
using System.Resources;

namespace ElveZa
{
	[InitializeResources]
	internal class Resources : AcquityResources 
	{
		private static ResourceManager rm = null;
		private static Assembly assy = null;
		private const string name = "RemoteCCM"; 
		private const string cmType = "ACQ-CCM";
		private const string icsToken = "AcquityCCM";
		private const string icsResourceFileName = "AcquityCCM-Resource-r100.xml";

		public static void Initialize(Assembly a)
		{
			// Only the first call does anything. Later calls, even with another assembly, are
			// ignored once rm is set.
			if (rm == null)
			{
				assy = a;
				rm = AcquityResources.Initialize(name, assy);
				AcquityResources.AddICSResources(cmType, icsToken, icsResourceFileName);
			}
		}

		/// <summary>
		/// Gets a string from the console resources
		/// </summary>
		/// <param name="resourceName">The name of the string resource</param>
		/// <returns>The string corresponding to resourceName</returns>
		public static string GetString(string resourceName)
		{	
			// Makes sure assy and rm are set before use. rm goes by ref, so the helper may replace
			// it.
			Initialize(Assembly.GetExecutingAssembly());
			return AcquityResources.GetString(resourceName, name, assy, ref rm);
		}

		/// <summary>
		/// Unlike GetString, this does not call Initialize first.
		/// </summary>
		public static string GetICSEnumeration(string typeName, string id)
		{
			return AcquityResources.GetICSEnumeration(icsToken, typeName, id);
		}
	}
}
