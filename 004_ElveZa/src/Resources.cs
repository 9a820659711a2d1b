/*
 * Looks up localized strings by name. The first GetString call records this assembly, its name and
 * the ResourceManager from AcquityResources.Initialize, and later calls reuse them.
 */
namespace ElveZa
{
	using System;

	/// <summary>
	/// The resource strings of the firmware updater (ElveZa.AutoLoader.resources), read through AcquityResources.
	/// </summary>
	class Resources : AcquityResources
	{
		static System.Resources.ResourceManager rm = null;
		static System.Reflection.Assembly assy = null;
		static string name = String.Empty;

		public static void Initialize( System.Reflection.Assembly a )
		{
			if ( rm == null )
			{
				assy = a;
				name = assy.GetName().Name;
				rm = AcquityResources.Initialize( name, assy );
			}
		}

		public static String GetString( string resourceName )
		{
			Resources.Initialize( typeof( Resources ).Assembly );
			// rm is passed by ref, so this call can replace the cached manager for later lookups.
			return AcquityResources.GetString( resourceName, name, assy, ref rm );
		}
	}
}
