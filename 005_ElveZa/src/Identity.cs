using System.Reflection;

namespace ElveZa
{
    /// <summary> Identifies a component with a version number and product code.</summary>
    /// <remarks>
    /// The class has only static members for the class.  So, it is not necessary to
    /// create and instance of the class.
    /// </remarks>
    public class Identity
    {
        /// <summary>Generate a summary of the information for the remote component.</summary>
        /// <returns>The identity information for the remote component, taken from
        /// the executing assembly.</returns>
        public static IdentityInfo Info()
        {
            // The identity is built on first use and cached; later calls return the same instance.
            // The check is not locked, so concurrent first calls may each build one, and the last
            // assignment wins.
            if (null == info)
            {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                info = new IdentityInfo(executingAssembly);
            }
            return info;
        }

        /// <summary>
        /// Stays null until Info is first called.
        /// </summary>
        private static  IdentityInfo info = null;
    }
}
