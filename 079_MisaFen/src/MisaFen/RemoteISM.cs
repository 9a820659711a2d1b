using System;


using ElveZa;

namespace MisaFen
{
    /// <summary>
    /// Remote ISM Class, MTP RemoteISM
    /// </summary>
    public class RemoteISM : RemoteCoreISM
    {
        #region public methods

         /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="temp">
        /// id object, used to identify instrument in COM registry. 
        /// Must be an int type object or a string type object.
        /// </param>
        /// <param name="id">
        /// id string, used to identify instrument as channel
        /// </param>
        public RemoteISM(Object temp, string id)
        {
            // Set before Initialize runs, because the channel name is built from this prefix and
            // the id.
            roleRoot = Identity.Info().GetIdentityString("ChannelNamePrefix");
            // The server initializes the resources only of assemblies named with its own prefix: the driver's
            // ICS texts, which Initialize reads, are registered here.
            Resources.Initialize(GetType().Assembly);
            serverLib = new ServerLibClass();

            // temp must be an int or a string, since it identifies the instrument in the COM
            // registry.
            Initialize(temp, id);
        }
        #endregion  // public methods

    }
}
