using System;

namespace Talrelor
{
    /// <summary>
    /// One firmware loader for one instrument at IPAddress: reads the instrument's and the firmware
    /// file's version, checksum and serial number, and loads the file into the instrument
    /// (PrepareLoad, then Start), reporting PercentComplete and State through the two events.
    /// </summary>
    public interface ILoaderBase
    {
        string IPAddress { get; set; }
        string FilePath { get; set; }
        string FileVersion { get; }
        string FileChecksum { get; }
        string InstrumentType { get; }
        string InstrumentVersion { get; }
        string InstrumentChecksum { get; }
        string SerialNumber { get; set; }
        bool Online { get; }
        LoadingState State { get; }
        LoaderErrorType ErrorType { get; }
        int PercentComplete { get; }
        string LogData { get; }

        event EventHandler PercentChanged;
        event EventHandler StateChanged;

        bool PrepareLoad();
        void Start();
        void Stop();
        void VisualIdentify();
    }

    /// <summary>
    /// The stages of a load. The loaders name the end states differently (Fail/Failed,
    /// Success/Completed); each pair is one value, so the host tests one name.
    /// </summary>
    public enum LoadingState
    {
        Initiated,
        Prepared,
        Loading,
        Programming,
        Waiting,
        Warning,
        Completed,
        Failed,
        Success = Completed,
        Fail = Failed
    }

    /// <summary>
    /// Why a load failed.
    /// </summary>
    public enum LoaderErrorType
    {
        None,
        BadBanner,
        IncorrectProduct,
        LocalStreamFailure,
        RemoteStreamFailure,
        Aborted
    }
}
