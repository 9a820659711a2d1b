/*
 * Declares the configuration tab and launch mode enums and the delegate signatures for
 * calibration-date and IPR-date change handlers, each taking a source object and its event-args
 * type.
 */
namespace ElveZa
{
    #region Emun Declartions
    public enum GetMsReadyConfigTabs
    {
        Default,
        InstrumentTune,
        SourceTune,
        Method,
        SystemCheck,
    };

    public enum LaunchModes
    {
        Config,
        Start,
    }
    #endregion

    #region Delegates
    public delegate void CalDateChangeHandler(object source, CalDateChangeArgs e);
    public delegate void IprDateChangeHandler(object source, IprDateChangeArgs e);
    #endregion
}
