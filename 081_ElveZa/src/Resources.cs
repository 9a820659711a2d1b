/*
 * Lazily builds one ResourceManager for the "RemotePDA" resource set and serves strings through
 * the inherited lookup. When identity data is present and valid, it also registers instrument
 * resources at that first setup.
 */
using System;
using System.Reflection;
using System.Resources;

namespace ElveZa
{
    [InitializeResourcesAttribute]
    internal class Resources : AcquityResources
    {
        static ResourceManager _Initialize( String nm, Assembly a )
        {
            SetCulture( );
            return new ResourceManager( nm, a );
        }

        public static void Initialize( Assembly a )
        {
            // Only the first call sets up state, so a later call with another assembly changes
            // nothing.
            if ( rm == null )
            {
                assy = a;
                rm = _Initialize( name, assy );
                if ( ( identityInfo != null ) && ( identityInfo.IsValid ) )
                    AcquityResources.AddICSResources( identityInfo.InstrumentType,
                                                      identityInfo.FilenameRoot,
                                                      identityInfo.CoreResources,
                                                      identityInfo.Resources );
            }
        }

        public static String GetString( String resourceName )
        {
            // Binds to the executing assembly on first use, so callers need no earlier Initialize
            // call.
            Initialize( Assembly.GetExecutingAssembly( ) );

            return GetString( resourceName, name, assy, ref rm );
        }

        static ResourceManager rm = null;
        static Assembly assy = null;
        /// <summary>
        /// Read once when the class is first used; a null or invalid value skips resource
        /// registration.
        /// </summary>
        static IdentityInfo identityInfo = Identity.Info( );
        private const String name = "RemotePDA";
    }
}
