/*
 * Wraps DallenorResources for this assembly: Initialize records the assembly and fixed base name
 * and adds ICS resources, and the lookups use that shared static state.
 */
namespace ElveZa {
	using System.Reflection;
	using System.Resources;

	[InitializeResources]
	internal class Resources : DallenorResources
	{
		public static void Initialize( Assembly a )
		{
			// Only the first call, while rm is null, does the setup; later calls are ignored.
			if( rm==null)
			{
				assy = a;
				
				AssemblyName n = new AssemblyName( a.FullName );
				
				name = "ElveZa.ConsoleCM";
				
				rm = DallenorResources.Initialize( name, assy );
				DallenorResources.AddICSResources( identityInfo.InstrumentType, identityInfo.FilenameRoot,
												  identityInfo.Resources );
			}
		}

		public static string GetString( string resourceName )
		{
			// rm goes by reference, so the call can assign the shared manager.
			return DallenorResources.GetString(resourceName, name, assy, ref rm);
		}

		public static string GetICSEnumeration( string typeName, string id )
		{
			return DallenorResources.GetICSEnumeration( identityInfo.FilenameRoot, typeName, id );
		}
		
		private static ResourceManager rm		= null;
		private static Assembly assy			= null;    
		/// <summary>
		/// Evaluated at type initialization, before Initialize runs.
		/// </summary>
		private static IdentityInfo identityInfo= Identity.Info();
		private static string name				= string.Empty;
	}
}
