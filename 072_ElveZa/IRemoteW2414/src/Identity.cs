using System.Reflection;

namespace ElveZa
{
	/// <summary>
	/// The W2414 RI detector's identity (identity.xml embedded in this assembly).
	/// </summary>
	public class Identity
	{
        /// <summary>
        /// Created on the first call and cached afterwards. The null check has no lock, so
        /// concurrent first calls may each build an instance.
        /// </summary>
        private static IdentityInfo info = null;
        
        /// <summary>
        /// Gets the IdentityInfo.
        /// </summary>
        /// <returns>IdentityInfo object.</returns>
		public static IdentityInfo Info()
		{
            if (null == info)
				info = new IdentityInfo(Assembly.GetExecutingAssembly());
	
			return info;
		}
	}
}
