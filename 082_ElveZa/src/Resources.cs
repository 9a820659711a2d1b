/*
 * Supplies localized strings from the RemoteCorerFTN resource set, loading it and the instrument's
 * ICS resources lazily on first use.
 */
using System.Reflection;
using System.Resources;

namespace ElveZa
{
	[InitializeResourcesAttribute]
	internal class Resources : AcquityResources
	{
        private const string name = "RemoteCorerFTN";
		private static ResourceManager	rm = null;
		private static Assembly			assy = null;

		private static IdentityInfo identityInfo= Identity.Info();

		public static void Initialize( Assembly a )
		{
			// Because of the null check on rm, setup runs only on the first call, and later calls
			// keep the first assembly.
			if ( rm == null ) 
			{	
				assy = a;
				rm = Resources.Initialize( name, assy );
                Resources.AddICSResources(identityInfo.InstrumentType, identityInfo.FilenameRoot, identityInfo.CoreResources, identityInfo.Resources);
			}
		}

		public static string GetString( string resourceName )
		{
			Resources.Initialize( Assembly.GetExecutingAssembly() );
			// rm is passed by ref, so the base lookup can replace the manager.
			return Resources.GetString( resourceName, name, assy, ref rm );	
		}
	}

}
