using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Whether the console's remote system still answers (SamplesForm unlocks the sample list only then).
    /// </summary>
    internal static class RemoteConnection
    {
        extension(IRemote remote)
        {
            public bool IsConnected
            {
                get
                {
                    try
                    {
                        return remote != null && remote.RemoteSystem != null;
                    }
                    catch (System.Exception)
                    {
                        return false;
                    }
                }
            }
        }
    }
}
