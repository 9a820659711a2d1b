/*
 * Creates a ServerLibClass for serverLib before Initialize receives temp and id.
 */
using ElveZa.Remote;

namespace ElveZa
{
    public class RemoteELSD : RemoteCoreELSD , IRemoteELSD
    {
        public RemoteELSD(object temp, string id) 

 		{ 
 		    serverLib = new ServerLibClass(); 
			Initialize(temp, id); 
		}
    }
}
