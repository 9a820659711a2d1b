using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ElveZa
{
    /// <summary>
    /// State of the whole instrument system, as GetState reports it.
    /// </summary>
    public enum SystemState
    {
        Unknown,
        Offline,
        NotConfigured,
        Initializing,
        Warmup,
        Idle,
        Ready,
        Waiting,
        Running,
        Stopped,
        Aborted,
        Error,
        FluidicsOverflow,
        SystemFaultInhibit,
    }

    /// <summary>
    /// Output form of PrintMethod.
    /// </summary>
    public enum PrintFormat
    {
        Xml,
        PlainText,
        FormatCsv,
        Instrument,
        Labels,
        /// <summary>
        /// The method editor's name for the text (labels) print-out.
        /// </summary>
        Text = Labels,
    }

    /// <summary>
    /// State of the sample set the system runs.
    /// </summary>
    public enum SampleSetState
    {
        Unknown,
        Unloaded,
        Inactive,
        /// <summary>
        /// The instrument system's name for the inactive state (no sample set running): the
        /// sample-list screen waits for Inactive.
        /// </summary>
        Stopped = Inactive,
        Running,
        Paused,
    }

    /// <summary>
    /// The instrument system a data system drives: methods, runs, state, channels and data
    /// (InstrumentSystem on the server, InstrumentSystemClient for COM callers).
    /// </summary>
    public interface IInstrumentSystem
    {
        void Initialize(string options);
        void SetupMethod(string methodXml);
        void Run(string method, string runInformation);
        void Stop();
        bool StartSampleList(string sampleList, string userName, string system);
        bool EndSampleList();
        string PlateSetup { get; set; }
        void GetState(out SystemState state, out int errorCount);
        string StatusDetail { get; }
        string GetChannels(string methodXml);
        void GetData(string channelID, out int numberOfBytes, out byte[] data);
        string Configuration { get; }
        string Errors { get; }
        void Reset();
        string PrintMethod(string method, PrintFormat format);
        void ShowHelp();
        float GetRunTime(string method);
        string MethodDifferences(string originalMethod, string changedMethod);
        string SupportedPlates { get; }
        void LaunchConsole();
        string BinDirectory { get; }
        void SetLamp(bool on);
        void FlowRate(bool on);
    }

    /// <summary>
    /// The members the console's own sample-set screens use besides IInstrumentSystem.
    /// </summary>
    [ComVisible(false)]
    public interface IInternalInstrumentSystem
    {
        void InitializeRemote(object remoteObject);
        void RunSampleSet(Dictionary<string, string> methods, string runInformation);
        void StopSampleSet();
        void PauseSampleSet();
        void ResumeSampleSet();
        void GetInjectionStatus(out int currentRow, out string currentVial, out int currentInjection, out int totalInjections);
        SampleSetState CurrentSampleSetState { get; }
    }
}
