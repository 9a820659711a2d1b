namespace ElveZa.Remote
{
    /// <summary>IRemoteW2424 instances expose remote control of the stand-alone ELSD (the W2424 server library);
    /// it adds nothing to IRemoteELSD.</summary>
    public interface IRemoteW2424 : IRemoteELSD
    {
    }
}	// namespace ElveZa.Remote
