/*
 * Declares three startup contracts. IStartup keeps settings as a Settings string and runs,
 * advances or interrupts startup. IRemoteStartup takes an isAMT flag on each call and passes
 * settings as XML. IStartupEngine runs startup or shutdown from XML and reports whether either
 * thread is running.
 */
namespace ElveZa.Remote
{
    public interface IStartup
    {
        void RestoreSettings();
        void StoreSettings();
        void DefaultSettings();
        void DefaultNanoSettings();
        string Settings { get; set; }
        StState StartupState { get; }
        int StartupStage { get; set; }
        bool RunStartup();
        bool AdvanceStartup();
        void InterruptStartup();
        bool LogResult(string functionName, string instrumentName, string context);
    }

    /// <summary>
    /// Unlike IStartup, settings come back from RestoreSettings and go into StoreSettings as XML,
    /// and shutdown is a separate call.
    /// </summary>
    public interface IRemoteStartup
    {
        string RestoreSettings(bool isAMT, bool isShutdown);
        void StoreSettings(bool isAMT, bool isShutdown, string xml);
        StState StartupState { get; }
        int StartupStage { get; set; }
        void ApplyMethod(bool isAMT);
        bool RunStartup(bool isAMT, bool deferSetupMethod);
        bool RunShutdown(bool isAMT);
        bool AdvanceStartup();
        void InterruptStartup();
        void AppendMethodInfo(System.Collections.ArrayList stringList, string methodXML, string nextMethodXML);
        bool LogResult(bool isAMT, string functionName, string instrumentName, string context);
    }

    public interface IStartupEngine
    {
        void Run(string xml, bool isAMT);
        void Shutdown(string xml, bool isAMT);
        void Interrupt();
        bool IsStartupThreadRunning { get; }
        bool IsShutdownThreadRunning { get; }
    }
}
