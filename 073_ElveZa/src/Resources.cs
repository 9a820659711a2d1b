namespace ElveZa
{
	using System.Reflection;
	using System.Resources;

	/// <summary>
	/// The MS plug-in's strings ("ElveZa.MSDetector" resources of this assembly) and the instrument's ICS texts
	/// (diagnostic names, messages and advice by translation id).
	/// </summary>
	internal class Resources : AcquityResources
	{
		private static ResourceManager rm = null;
		private static Assembly assy = typeof(Resources).Assembly;
		private const string name = "ElveZa.MSDetector";

		public Resources() { }

		public static void Initialize(Assembly a)
		{
			if (rm == null)
			{
				assy = a;
				rm = Initialize(name, assy);
			}
		}

		public static string GetString(string resourceName)
		{
			if (rm == null)
				Initialize(assy);
			return GetString(resourceName, name, assy, ref rm);
		}

		/// <summary>
		/// The ICS text of the given type ("name", "message", "advice", "units", ...) for a translation id; the id
		/// itself when no instrument resources hold it.
		/// </summary>
		public static string GetICSEnumeration(string id, string typeName)
		{
			string s = null;
			try
			{
				s = GetICSEnumeration(null, typeName, id);
			}
			catch (System.NullReferenceException)
			{
				s = null;
			}
			return string.IsNullOrEmpty(s) ? id : s;
		}
	}
}
