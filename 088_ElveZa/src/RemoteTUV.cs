/*
 * Remote UV/Vis detector object that attaches a new server library wrapper before running the
 * inherited initialization.
 */
namespace ElveZa
{
    public class RemoteTUV : RemoteCoreTUV, ElveZa.Remote.IRemoteTUV
    {
        public RemoteTUV(object temp, string id)
        {
            serverLib = new ServerLibClass();
            Initialize(temp, id);
        }

        /// <summary>
        /// Reads always return "UV/Vis"; a set only updates roleID.
        /// </summary>
        public override string RoleID
        {
            get
            {
                return "UV/Vis";
            }
            set
            {
                roleID = value;
            }
        }

    }
}
