using ElveZa.Remote;

namespace MisaFen
{
    /// <summary>
    /// What the ISM form manager answers according to the instrument server's version (its IcsVersion): the calls of
    /// IRemoteISM2/3 that older servers lack, and the version gates themselves.
    /// </summary>
    public interface IISMFormManagerCompatibility
    {
        bool IsServer150(bool orLater);
        bool IsServer160(bool orLater);
        string ClientVersion { get; }
        string ServerVersion { get; }
        bool IsInitializing { get; }
        bool SetRole(ServerLibEnum.ISM_ROLES role);
        bool SetFlowRampRate(float flowRampRate);
        bool SetHighPressureLimit(float highPressureLimit);
        void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure);
        float HighPressureLimit { get; set; }
        float FlowRampRate { get; set; }
    }
}
