/*
 * Declares what a form manager offers: server version checks, filter, wavelength, mode and switch
 * setters, and capability flags. Each Get method pairs with a Set method, returns a bool and
 * passes the value out. TUVGlobals.Compat obtains this interface by casting the form manager, and
 * WavelengthMode calls SetMode through it.
 */
using ElveZa.Remote;
using W2489ServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
    public interface ITUVFormManagerCompatibility
    {
        bool IsServer131 { get; }
        /// <summary>
        /// With orLater true the check presumably also accepts newer servers; with false it
        /// presumably requires that exact version.
        /// </summary>
        bool IsServer140(bool orLater);
        bool IsServer150(bool orLater);
        bool IsServer160(bool orLater);
        string ServerVersion { get; }
        string ClientVersion { get; }
        bool ShutterIdleEnabled { get; }

        ServerLibEnum.TUVFilterPosition FilterPosition { get; set; }
        string FilterPositionText { get; }

        void SetWavelength(ServerLibEnum.TUVChannel ch, float wavelength);
        void SetMode(ServerLibEnum.TUVWavelengthMode mode);
        void CancelAutoZero(ServerLibEnum.TUVChannel ch);
        void SetSwitchState(ServerLibEnum.TUVSwitches sw, bool bOn);
        void SetFilterConfig(bool shutterIdleEnabled);
        void SetFilterPosition(ServerLibEnum.TUVFilterPosition pos);
        bool SupportsReducedIO { get; }
        bool SupportsTempControl { get; }
        bool SupportsLampMemDevice { get; }
        bool SupportsFlowCellMemDevice { get; }

        bool SupportCoolerHardware { get;}

        void SetTemperatureControllerSetting(int tempControllerSetting);
        /// <summary>
        /// The bool result tells whether a value was read; use tempControllerSetting only when it
        /// is true.
        /// </summary>
        bool GetTemperatureControllerSetting(out int tempControllerSetting);

        void SetLampMemDevRequired(bool lampMemDevReq);
        bool GetLampMemDevRequired(out bool lampMemDevReq);

        void SetFlowCellMemDevRequired(bool flowCellMemDevReq);
        bool GetFlowCellMemDevRequired(out bool flowCellMemDevReq);


        bool SetClockTime(uint time);
        void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume);
    }
}
