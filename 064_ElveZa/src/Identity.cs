using System.Reflection;

namespace ElveZa
{
	///<summary>
	///<para>Provides access to Acquity driver assembly version information as it appears
	///in the assembly manifest. We use these values both for runtime verification as well as documentation.</para>
	///</summary>
	///<example>
	///<code>IdentityInfo info = Identity.Info();
	///if (info.configurationVersion == "7.21.0.0")
	///    MessageBox.Show("Yes, we're configured to the Jan 25th, 2004 ACQUITY console driver release.");</code>
	///</example>
	public class Identity
	{
		//Singleton
		static private IdentityInfo info = null;

		//Singleton
		static public IdentityInfo Info()
		{
			// Built once on first call from the executing assembly's manifest. Later calls return
			// that same instance.
			if (info == null)
				info = new IdentityInfo(Assembly.GetExecutingAssembly());
			return info;
		}

	}
}
