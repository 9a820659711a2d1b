namespace ElveZa
{
	using System;

	/// <summary>
	/// The resource strings of this assembly (ElveZa.Utilities.resources), read through AcquityResources.
	/// </summary>
	class Resources : AcquityResources
	{
		static System.Resources.ResourceManager rm = null;
		static System.Reflection.Assembly assy = null;
		static string name = String.Empty;

		/// <summary>
		/// The manager is created once; later calls leave it untouched.
		/// </summary>
		public static void Initialize( System.Reflection.Assembly a )
		{
			if ( rm == null )
			{
				assy = a;
				name = assy.GetName().Name;
				rm = AcquityResources.Initialize( name, assy );
				// Style names that differ only in case (Label, LABEL) share one set of resource strings.
				if ( rm != null )
					rm.IgnoreCase = true;
			}
		}

		public static String GetString( string resourceName )
		{
			Resources.Initialize( typeof( Resources ).Assembly );
			return AcquityResources.GetString( resourceName, name, assy, ref rm );
		}
	}
}
