namespace ElveZa
{
	using System.Resources;
	using System.Reflection;

	/// <summary>
	/// This class provides an interface for retrieving resources (localized UI
	/// strings, bitmaps and cursors) for this assembly.
	/// </summary>
	/// <remarks>
	/// Every Localizable UI assembly component should have a similar class
	/// defined, named "Resources", containg all localization human-readable
	/// text, and log-file strings.
	/// In this case, this class is part of the namespace "ElveZa" and
	/// derives from AcquityResources so that it can use the utility methods.
	/// In any other component derived from this one, if using this class from
	/// AcquityResources proves cumbersome, simply copy the contents of this file
	/// in to the namespace of your component. It will work the same.
	/// The only part of the file that must change is the value of "name".
	/// This value must be the same as the name of the resource file containing
	/// the localized strings.
	/// </remarks>
	[InitializeResources]
	internal class Resources : AcquityResources
	{
		// The ResourceManager object containing localized text and strings.
		private static ResourceManager rm;
		/// <summary>
		/// The assembly passed to the first Initialize call; it stays fixed afterwards.
		/// </summary>
		private static Assembly assy;
		private const string name = "TalriLiaViewer";

		/// <summary>
		/// The initialization method.
		/// Associate the resource manager in this class with the correct
		/// resource file - generally "Strings.*-*.resources" for any culture
		/// specifier. The correct positioning of this culture information in
		/// the file extension is the responsibility of the manifest file, and
		/// is set by the resource generation process.
		/// </summary>
		/// <param name="a">The assembly in which the resources are stored.</param>
		public static void Initialize(Assembly a)
		{
			// Only the first call takes effect; later calls, including those from GetString and
			// from the assembly-load hook, keep the assembly and manager that were set first.
			if (rm == null)
			{
				assy = a;
				rm = Initialize(name, assy);
			}
		}

		/// <summary>
		/// The accessor method used to get a localized string from this
		/// assembly's resource file.
		/// </summary>
		/// <param name="resourceName">The string to be localized.</param>
		/// <returns>The localized string. Returns resourceName if no such
		/// localized string exists.</returns>
		public static string GetString(string resourceName)
		{
			// Demand Initialize with itself to ensure local InitializeResource is called.
			Initialize(Assembly.GetExecutingAssembly());
			// rm is passed by reference so the base helper can replace the shared manager; the
			// same name and assembly are used for every lookup.
			return GetString(resourceName, name, assy, ref rm);
		}

	}
}
