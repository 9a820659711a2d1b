namespace ElveZa.Remote
{
    /// <summary>
    /// The rFTN sample manager's remote interface, as its driver (RemoteRFTN) publishes it: the sample manager's
    /// calls (IRemoteSM) under the instrument's own name.
    /// </summary>
    public interface IRemoteRFTN : IRemoteSM
    {
    }
}
