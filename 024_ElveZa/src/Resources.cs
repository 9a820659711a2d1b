/*
 * Gives static access to localized strings: Initialize builds one ResourceManager from the given
 * assembly and a base name made from the identity's console assembly, and GetString and
 * GetICSEnumeration read through that shared static state.
 */
namespace ElveZa
{
	using System.Reflection;
	using System.Diagnostics.CodeAnalysis;
	using System.Resources;


	[InitializeResourcesAttribute]
	[SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
	[SuppressMessage("Maintainability", "CS1591:MissingXmlComment")]
	internal class Resources : AcquityResources
	{

		#region Fields (4)

		private static ResourceManager rm = null;
		private static Assembly assy = null;
		/// <summary>
		/// Read once when the type is first used; if null, the base name gets no suffix and no
		/// instrument resources are added.
		/// </summary>
		private static IdentityInfo identityInfo = Identity.Info();
		private static string name = string.Empty;

		#endregion Fields

		#region Constructors (1)

		public Resources() { }

		#endregion Constructors

		#region Methods (4)
		// Public Methods (3) 

		public static void Initialize( Assembly a )
		{
			// Only the first call takes effect; later calls keep the first assembly and manager.
			if (rm == null)
			{
				assy = a;
				name = "ElveZa." + ( ( identityInfo != null ) ? identityInfo.ConsoleAssy : string.Empty );
				rm = _Initialize( name, assy );
				if( ( identityInfo != null ) && ( identityInfo.IsValid == true ) )
					AddICSResources( identityInfo.InstrumentType, identityInfo.FilenameRoot, identityInfo.CoreResources, identityInfo.Resources );
			}
		}

		public static string GetString( string resourceName )
		{
			// Passed by ref so the base method can replace the shared manager.
			return GetString( resourceName, name, assy, ref rm );
		}

		public static string GetICSEnumeration( string typeName, string id )
		{
			if( ( identityInfo != null ) && ( identityInfo.IsValid == true ) )
				return GetICSEnumeration( identityInfo.FilenameRoot, typeName, id );
			else
				return string.Empty;
		}
		// Private Methods (1) 

		private static ResourceManager _Initialize( string nm, Assembly a )
		{
			SetCulture();

			return new ResourceManager( nm, a );
		}

		#endregion Methods
	}
}
