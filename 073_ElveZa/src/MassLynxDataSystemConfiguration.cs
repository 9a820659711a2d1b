using System.Collections.Generic;
using System.IO;

namespace ElveZa
{
    /// <summary>
    /// Supplies the calibration reference names and the security provider for this data system.
    /// </summary>
    public class MassLynxDataSystemConfiguration : IDataSystemSpecificConfiguration
    {
        #region Fields
        /// <summary>
        /// The root directory is joined with "ref" without a separator, so GetRootDirectory must
        /// return a path ending in one.
        /// </summary>
        string referenceDirectory = MSGlobals.GetRootDirectory() + @"ref";

        private ISecurityProvider securityProvider;
        #endregion

        // C'tor
        public MassLynxDataSystemConfiguration()
        {
            MassLynxSecurityProvider msSecurityProvider = new MassLynxSecurityProvider();

            // The test provider is used only when MassLynx security is off and test security is
            // on. In every other case the MassLynx provider is used, even when its security is
            // off.
            if (!msSecurityProvider.MassLynxSecurityEnabled && TestSecurityProvider.TestSecurityEnabled)
            {
                securityProvider = new TestSecurityProvider();
            }
            else
            {
                // This needs to be done after the 'Enabled' checks since if it's not enabled there may not be
                // a password file etc to initialize and MassLynx itself makes the decision on if it will be able
                // to initialise security or not
                msSecurityProvider.InitialiseSecurity();
                securityProvider = msSecurityProvider;
            }
        }

        #region IDataSystemSpecificConfiguration Members
        /// <summary>
        /// Throws when the directory is missing. Returns an empty array when it contains no .ref
        /// files. Names come back without the extension, and GetFiles does not guarantee any order.
        /// </summary>
        public string[] GetReferences()
        {
            List<string> References = new List<string>();

            DirectoryInfo DirInfo = new DirectoryInfo(this.referenceDirectory);
            if (DirInfo.Exists == false)
            {
                throw new DirectoryNotFoundException("Could not find the reference directory.");
            }

            foreach (FileInfo file in DirInfo.GetFiles("*.ref"))
            {
                // note:- If the name of '*.ref' ever change then make sure you change 'name' here
                string name = file.Name.Substring(0, file.Name.Length - file.Extension.Length);
                References.Add(name);
            }

            return References.ToArray();
        }

        public ISecurityProvider SecurityProvider
        {
            get { return this.securityProvider; }
        }
        #endregion
    }
}
