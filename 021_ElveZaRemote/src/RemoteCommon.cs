/*
 * Declares the broker, status-collator, diagnostics, remote-system, solvent-tracking and batch
 * contracts, plus the startup, system-role and instrument-attribute enums. It also declares
 * RemoteCommon, a base class whose BatchProperties reads several public properties of the derived
 * object by name. Because RemoteCommon derives from MarshalByRefObject, a client across a remoting
 * or AppDomain boundary works through a proxy, and one BatchProperties call returns many values at
 * once.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Remoting;

namespace ElveZa.Remote
{
    public interface IBroker
    {
        IRemote CreateRemoteSystem(string systemName, string systemConfigXml);

        IConfigurationManager ConfigurationManager { get; }

        string GetEthernetInstrumentXml();
    }

    public interface IBroker2 : IBroker
    {
        IRemoteAMT GetAutomationInstrumentById(string id);

        IAutomationServer GetAutomationServerById(string id);
    }

    public interface IRemoteStatusCollator
    {
        string[] GetInstrumentNames();
        string[] GetChannelNames(string instrName);
        string[] GetChannelIds(string instrName);
        float[] ReadNewChannelData(string instrumentName, string channelName, DateTime startTime, int resolution, int compression, out DateTime endTime);
        float[] ReadChannel(string instrumentName, string channelName, DateTime startTime, DateTime endTime, int count, int compression);
        float ReadLastValue(string instrumentName, string channelName);
        DateTime GetEarliestDataTime();
        DateTime GetLatestDataTime();
        DateTime GetEndTime(string instrumentName, int chIndex);
        string[] GetUnits(string instrName);
        void SaveChannelsAs(string[] instrumentNames, string[] channelsToSave, string[] channelIdsToSave, DateTime startTime, DateTime endTime, Stream stream);
        void SaveChannelsAsText(string[] instrumentNames, string[] channelsToSave, DateTime startTime, DateTime endTime, Stream stream);
        int GetChannelCount();
    }

    public interface IServerDiagnostics
    {
        string ServerVersion { get; }
        string ServerDiagnostics { get; }
        string MachineConfigRedirection { get; }
        string AcquityComponents { get; }
        string GACAssemblies { get; }
        /// <summary>
        /// offset and byteCount are passed by ref, so the call can hand back a changed position and
        /// count.
        /// </summary>
        byte[] GetFile(string environmentVar, string file, ref int offset, ref int byteCount);
        string AntivirusXml { get; }
        void CreateServiceProfile(bool dallenorInfo, bool computerInfo, bool methodInfo);
        string GetServiceProfileStatus(ref bool isRunning);
    }

    public interface IRemote
    {
        IRemoteSystem RemoteSystem { get; }
        IInstrumentBase GetRemoteInterface(string instrument);
        IInstrumentBase GetControlPanelRemoteInterface(string instrNameIn);
        IInstrumentBase[] RemoteInterfaces { get; }
        IRemoteStatusCollator RemoteStatusCollator { get; }
    }

    public interface IRemoteSolventTracking
    {
        void SetSolventTrackingVolume(int index, float volume);
        void SetSolventTrackingThreshold(int index, float volume);
        void SetSolventTrackingVolumeCapacity(int index, float volume);
    }

    public interface IRemoteBatch
    {
        List<KeyValuePair<string, Object>> BatchProperties(string[] properties);
    }

    /// <summary>
    /// Idle, Running and Waiting are 0, 1 and 2. The names after the aliases are new values counted
    /// on from the last alias (2), so Null is 3 and stConnectVerify is 19. OffLine (4) and Offline
    /// (5) therefore differ, and stIdle (17) is not equal to Idle.
    /// </summary>
    public enum StState
    {
        Idle = 0,
        Running,
        Waiting,
        // Other names the startup forms and participants give these three states: at rest,
        // busy with a startup step, waiting to be advanced.
        Complete = Idle, Ready = Idle, Stopped = Idle, ssIdle = Idle,
        Priming = Running, Starting = Running, Active = Running, ssBusy = Running,
        Equilibrating = Waiting, Paused = Waiting, AdvanceReady = Waiting, ssPaused = Waiting,
        // Other states the startup participants of the parts report.
        Null, OffLine, Offline, WaitingForAdvanceStartup,
        NotRunning, Configured, AutoPriming, SettledIn, IdleNotReady, Done,
        CommandingInstrument, Busy, Aborted, PA,
        stIdle, stPriming, stConnectVerify,
    }

    /// <summary>
    /// The delegate follows the standard (sender, EventArgs) event shape.
    /// </summary>
    [Serializable]
    public delegate void JournalChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Thirteen distinct values run from Autosampler (0) to DiagnosticsOnly (12), and the aliases
    /// map only to Autosampler, Pump, Detector or Column.
    /// </summary>
    public enum SystemRole
    {
        Autosampler, Pump, Detector, Column, FractionCollector, Other,
        System, Standalone, Source, NONE, LampController, Hybrid, DiagnosticsOnly,
        // Other names the parts use for the same roles (SimilarModules compares by value).
        SampleManager = Autosampler,
        Solvent = Pump, Primary = Pump,
        UV = Detector, TUV = Detector, PDA = Detector,
        ColumnManager = Column, ColumnInstrument = Column, Oven = Column, ColorCell = Column, SR_COLUMN = Column,
    };

    [Serializable]
    public enum InstrumentAttribute { SerialNumber, Use };

    public abstract class RemoteCommon : System.MarshalByRefObject, IRemoteBatch
    {
        #region IRemoteBatch Members
        /// <summary>
        /// Looks each name up, case-sensitively, as a public instance or static property on the
        /// runtime type of this object, and pairs the name with its current value in input order.
        /// Names with no match are skipped silently, and duplicates give duplicate pairs. For
        /// example, on a class with a public Name property, {"Name", "Missing"} yields one pair. A
        /// null array throws on foreach, a null name throws ArgumentNullException from GetProperty,
        /// and two matching properties of one name throw AmbiguousMatchException.
        /// </summary>
        public List<KeyValuePair<string, Object>> BatchProperties(string[] properties)
        {
            List<KeyValuePair<string, Object>> kvps = new List<KeyValuePair<string, Object>>();
            foreach (string property in properties)
            {
                PropertyInfo propertyInfo = null;
                // Without BindingFlags.FlattenHierarchy, public static properties declared on a
                // base class are not found, while inherited instance properties are.
                propertyInfo = GetType().GetProperty(property, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (propertyInfo != null)
                {
                    // Passing null as the index argument works for ordinary properties only: an
                    // indexer or a write-only property throws here, and an exception inside a
                    // getter comes out wrapped in TargetInvocationException.
                    kvps.Add(new KeyValuePair<string, object>(property, propertyInfo.GetValue(this, null)));
                }
            }
            return kvps;
        }
        #endregion
    }
}
