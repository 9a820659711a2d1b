/*
 * Creates the server wrapper first, then passes temp and id to Initialize.
 */
using System;

namespace ElveZa
{
    public class RemotePDA : RemoteCorePDA
    {
        public RemotePDA( object temp, String id )
        {
            serverLib = new ServerLibClass();
            Initialize( temp, id );
        }
    }
}
