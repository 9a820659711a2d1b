namespace ElveZa
{
	/// <summary>
	/// Entry points of the Utilities assembly that other assemblies call by name
	/// (PrintFormatter reaches GetString through reflection on "ElveZa.Utilities").
	/// </summary>
	public static class Utilities
	{
		/// <summary>
		/// Loads this assembly's resource strings and the console styles built from them. Controls
		/// call it from BeginInit at design time, and programs at start-up, before any font is used.
		/// </summary>
		public static void DemandLoad()
		{
			Resources.Initialize( typeof( Utilities ).Assembly );
			ConsoleStyles.Initialize();
		}

		/// <summary>
		/// A string of this assembly's resources, localized as AcquityResources.GetString does.
		/// </summary>
		public static string GetString( string resourceName )
		{
			return Resources.GetString( resourceName );
		}
	}
}
