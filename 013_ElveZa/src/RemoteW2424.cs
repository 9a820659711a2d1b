/*
 * Constructs a remote object that sets serverLib to a new ServerLibClass, then passes both
 * constructor arguments to Initialize.
 */
using ElveZa;
using ElveZa.Remote;

namespace ElveZa {
    /// <summary>
    /// Implementation of RemoteW2424
    /// </summary>
    public class RemoteW2424 : RemoteCoreELSD, IRemoteW2424 {
        public RemoteW2424(object temp, string id) {
            serverLib = new ServerLibClass();
            Initialize(temp, id);
        }
    }
}
