using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// The Empower data system configuration class.
    /// </summary>
    public class EmpowerDataSystemConfiguration : IDataSystemSpecificConfiguration
    {
        private ISecurityProvider securityProvider;

        /// <summary>
        /// Gets the additional references from the IDataSystemSpecificConfiguration
        /// implementation that are required for the project to compile.
        /// </summary>
        public string[] GetReferences() 
        { 
            // This returns null, not an empty array, for no extra references.
            return null; 
        }

        /// <summary>
        /// Gets the security provider.
        /// </summary>
        public ISecurityProvider SecurityProvider
        {
            get
            {
                // Every read creates a new instance. The field only holds the latest one.
                securityProvider = new TestSecurityProvider();
                return securityProvider;
            }
        }
    }
}
