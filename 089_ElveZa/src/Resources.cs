// The TUV console plug-in's own string resources (ElveZa.Resources of this assembly), as the TUV driver's (088) Resources.
using System;
using System.Reflection;
using System.Resources;

namespace ElveZa
{
	#region class Resources
	/// <summary>
	/// This class provides localized strings for the TUV console plug-in.
	/// </summary>
    [InitializeResourcesAttribute]
    class Resources : AcquityResources
	{
		/// <summary>
		/// Stays null until the first Initialize call; that null check makes setup run once per
		/// process.
		/// </summary>
		private static ResourceManager 	rm = null;
		private static Assembly			assy = null;
        /// <summary>
        /// Evaluated once when the class is first used, before any Initialize call.
        /// </summary>
        private static IdentityInfo identityInfo = Identity.Info();
        
        private const string name = @"ConsoleTUV";

        private static ResourceManager _Initialize(string nm, Assembly a)
        {
            // Runs before the manager is built so lookups use the culture set here.
            SetCulture();
            ResourceManager man = new ResourceManager(nm, a);

            return man;
        }

        public static void Initialize(Assembly a)
        {
            if (rm == null)
            {
                assy = a;
                rm = _Initialize(name, assy);

                // Instrument-specific resources are added only when the identity is present and
                // valid; otherwise only the RemoteTUV strings are available.
                if ((identityInfo != null) && identityInfo.IsValid)
                    AddICSResources(identityInfo.InstrumentType, identityInfo.FilenameRoot, identityInfo.CoreResources, identityInfo.Resources);                    
            }
        }

		/// <summary> 
		/// This function is used to retrieve a String Resource by its name.
		/// </summary>
		/// <param name="resourceName">Name of the String Resource to be retrieved.</param>
		/// <returns>Value of the String Resource</returns>
		public static string GetString(string resourceName)
		{
            // Every lookup passes through Initialize, so callers need no separate setup step.
            Initialize(Assembly.GetExecutingAssembly());

            return GetString(resourceName, name, assy, ref rm);
		}

		/// <summary>
		/// The TUV's ICS enumeration text (from its resource file) for the type and id.
		/// </summary>
		public static string GetICSEnumeration(string typeName, string id)
		{
			Initialize(Assembly.GetExecutingAssembly());
			if ((identityInfo != null) && identityInfo.IsValid)
				return GetICSEnumeration(identityInfo.FilenameRoot, typeName, id);
			return string.Empty;
		}
	}
	#endregion

}
