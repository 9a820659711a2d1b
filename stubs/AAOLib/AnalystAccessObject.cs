// Stand-in for the acquisition program's COM access object (AAOLib.AnalystAccessObjectClass). The real one
// is an out-of-process server shared by every client on the machine; this one lives in each process and
// shares its state through a folder (Folder, by default <temp>/AAOStandIn):
//   SecurityMode   the acquisition program's security mode (a number; 2 when the file is missing),
//   Project        "name|root" of the current project,
//   calls.log      every call the drivers make on it, one line each (also kept in Calls),
//   events/        events posted by Post(line) from any process; an object with a logged-on driver takes
//                  each file once and raises the event it names (see Raise for the lines).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using AAOBatchLib;
using SampleStatusServerLib;

namespace AAOLib
{
    public enum AAO_ENUM_DRIVERSYNCMSG
    {
        AAO_ENUM_DRIVERSYNCMSG_CONNECT,
        AAO_ENUM_DRIVERSYNCMSG_DISCONNECT,
        AAO_ENUM_DRIVERSYNCMSG_PRERUN,
        AAO_ENUM_DRIVERSYNCMSG_EQUILIBRATE,
        AAO_ENUM_DRIVERSYNCMSG_RUN,
        AAO_ENUM_DRIVERSYNCMSG_INJECT,
        AAO_ENUM_DRIVERSYNCMSG_POSTRUN,
        AAO_ENUM_DRIVERSYNCMSG_READY,
        AAO_ENUM_DRIVERSYNCMSG_ABORT,
        AAO_ENUM_DRIVERSYNCMSG_SHUTDOWN,
        AAO_ENUM_DRIVERSYNCMSG_SEQUENCE,
        AAO_ENUM_DRIVERSYNCMSG_LICENSE,
        AAO_ENUM_DRIVERSYNCMSG_PLATEOPEN,
        AAO_ENUM_DRIVERSYNCMSG_PLATECLOSE,
        AAO_ENUM_DRIVERSYNCMSG_CLOSECOMPORT,
    }

    public enum AAO_ENUM_DEVSTATUS
    {
        AAO_DEVST_QUEUED,
        AAO_DEVST_PRERUN,
    }

    public enum AAO_ENUM_METHODSTATUS
    {
        AAO_METST_PRERUN,
        AAO_METST_POSTRUN,
        AAO_METST_ILLEGALCHANNEL,
        AAO_METST_ABORTED,
        AAO_METST_ERROR,
    }

    public enum AAO_ENUM_BATCHFLAG
    {
        AAO_ENUM_BATCHFLAG_BEGIN,
        AAO_ENUM_BATCHFLAG_MIDDLE,
        AAO_ENUM_BATCHFLAG_END,
        AAO_ENUM_BATCHFLAG_INVALID_DTA_BATCH,
    }

    public delegate void AAOEventDriverSyncMsgEventHandler(AAO_ENUM_DRIVERSYNCMSG msg, object param);
    public delegate void AAOEventMethodInfo2EventHandler(string methodFilename, object methodData, object hiddenMethodData);
    public delegate void AAOEventDriverSampleInfo2EventHandler(object pAAOBatch, AAO_ENUM_BATCHFLAG batchFlag);
    public delegate void AAOEventObjectEventHandler(object pdisp);
    public delegate void AAOEventProjectChangeEventHandler(string projectName);

    public class AnalystAccessObjectClass
    {
        public event AAOEventDriverSyncMsgEventHandler AAOEventDriverSyncMsg;
        public event AAOEventMethodInfo2EventHandler AAOEventMethodInfo2;
        public event AAOEventDriverSampleInfo2EventHandler AAOEventDriverSampleInfo2;
        public event AAOEventObjectEventHandler AAOEventSampleChangeStatus;
        public event AAOEventObjectEventHandler AAOEventSampleStartTime;
        public event AAOEventObjectEventHandler AAOEventInsertBatch;
        public event AAOEventObjectEventHandler AAOEventQueueSnapshot;
        public event AAOEventProjectChangeEventHandler AAOEventProjectChange;

        public static string Folder = Path.Combine(Path.GetTempPath(), "AAOStandIn");
        /// <summary>Every call made on any access object of this process, in order.</summary>
        public static readonly List<string> Calls = new List<string>();

        int handleCount;
        readonly Dictionary<string, string> handles = new Dictionary<string, string>();
        Timer eventPoll;

        public int GetSecurityMode(string reserved)
        {
            Record("GetSecurityMode");
            string file = Path.Combine(Folder, "SecurityMode");
            return File.Exists(file) ? int.Parse(File.ReadAllText(file).Trim()) : 2;
        }

        /// <summary>
        /// Attaches a driver and returns its handle. In mode 2 the user's credentials are required; the
        /// stand-in can't check a password against the accounts of the machine, so it only refuses an
        /// empty user name or password there.
        /// </summary>
        public string Logon(string computer, string user, string password, string domain, string driverGuid, out string userTypes)
        {
            Record("Logon", computer, user, domain, driverGuid);
            if (GetSecurityMode("") == 2 && (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password)))
                throw new UnauthorizedAccessException("Logon refused: no credentials");
            string handle = "AAO" + Interlocked.Increment(ref handleCount);
            lock (handles)
                handles[handle] = user;
            userTypes = "Driver";
            if (eventPoll == null)
                eventPoll = new Timer(PollEvents, null, 250, 250);
            return handle;
        }

        public void SendSync(string handle, AAO_ENUM_DRIVERSYNCMSG msg, int param) { Record("SendSync", handle, msg, param); }
        public void SendBriefStatus(string handle, AAO_ENUM_DEVSTATUS device, AAO_ENUM_METHODSTATUS method) { Record("SendBriefStatus", handle, device, method); }
        public void SendDetailedStatus(string handle, byte[] statusXml) { Record("SendDetailedStatus", handle, Encoding.ASCII.GetString(statusXml)); }
        public void SendXMLMethodData(string handle, object methodData) { Record("SendXMLMethodData", handle, methodData == null ? "null" : methodData.ToString()); }
        public void LogExtAppInfo(string handle, int reserved, string info) { Record("LogExtAppInfo", handle, info); }

        public void LogExtADCData(string handle, int numChannels, float samplingRate, string[] yAxisNames, string[] yAxisUnits, string[] channelNames, int numPointsPerChannel, double[] data)
        {
            Record("LogExtADCData", handle, numChannels, samplingRate, string.Join(";", channelNames), numPointsPerChannel, Values(data));
        }

        public void LogExtDADData(string handle, int reserved, int spectralStart, int spectralStop, float spectralStep, float samplingRate, int numSignals, double[] signalWavelengths, int numSpectra, double[] data)
        {
            Record("LogExtDADData", handle, spectralStart, spectralStop, spectralStep, samplingRate, numSignals, numSpectra, Values(data));
        }

        public string GetAnalystProject(string handle, out string projectRoot)
        {
            Record("GetAnalystProject", handle);
            string file = Path.Combine(Folder, "Project");
            string[] project = (File.Exists(file) ? File.ReadAllText(file).Trim() : "Default|" + Path.Combine(Folder, "Projects")).Split('|');
            projectRoot = project.Length > 1 ? project[1] : string.Empty;
            return project[0];
        }

        public void SetAAOProject(string handle, string projectRoot, string projectName) { Record("SetAAOProject", handle, projectRoot, projectName); }

        /// <summary>
        /// Queues an event for the access object of whichever process has a driver logged on (the AAO
        /// service). The lines are those of Raise.
        /// </summary>
        public static void Post(string line)
        {
            string events = Path.Combine(Folder, "events");
            Directory.CreateDirectory(events);
            string name = DateTime.UtcNow.Ticks.ToString("D20") + "-" + Guid.NewGuid().ToString("N");
            File.WriteAllText(Path.Combine(events, name + ".tmp"), line);
            File.Move(Path.Combine(events, name + ".tmp"), Path.Combine(events, name + ".event"));
        }

        /// <summary>
        /// Raises the event one line names:
        ///   SYNC PRERUN                       driver sync message (the name after AAO_ENUM_DRIVERSYNCMSG_)
        ///   METHOD /path/method.xml           method info with a method file
        ///   METHODXML &lt;Method&gt;...          method info with the method as hidden data
        ///   BATCH BEGIN name pos,volume,plateCode,platePosition [...]   sample info with a batch
        ///   STATUS id COMPLETED_WITH_DATA     sample status change
        ///   START id                          sample start time
        ///   INSERT owner id [id ...]          batch inserted into the queue
        ///   QUEUE owner [owner ...]           queue snapshot, one batch per owner
        ///   PROJECT name root                 the current project changes
        /// </summary>
        public void Raise(string line)
        {
            Record("Raise", line);
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
            string[] args = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (words[0].ToUpperInvariant())
            {
                case "SYNC":
                    AAOEventDriverSyncMsg?.Invoke((AAO_ENUM_DRIVERSYNCMSG)Enum.Parse(typeof(AAO_ENUM_DRIVERSYNCMSG), "AAO_ENUM_DRIVERSYNCMSG_" + rest.ToUpperInvariant()), 0);
                    break;
                case "METHOD":
                    AAOEventMethodInfo2?.Invoke(rest, null, null);
                    break;
                case "METHODXML":
                    AAOEventMethodInfo2?.Invoke(string.Empty, null, Encoding.ASCII.GetBytes(rest));
                    break;
                case "BATCH":
                    // A plate code may hold spaces ("96 well"), so the samples are read by their commas.
                    List<AAO_BatchObjClass.Sample> samples = new List<AAO_BatchObjClass.Sample>();
                    foreach (Match s in Regex.Matches(rest, @"([^,\s]+),([^,\s]+),([^,]+),([^,\s]+)"))
                        samples.Add(new AAO_BatchObjClass.Sample { Position = s.Groups[1].Value, Volume = float.Parse(s.Groups[2].Value, CultureInfo.InvariantCulture), PlateCode = s.Groups[3].Value, PlatePosition = s.Groups[4].Value });
                    AAOEventDriverSampleInfo2?.Invoke(new AAO_BatchObjClass(args[1], samples),
                        (AAO_ENUM_BATCHFLAG)Enum.Parse(typeof(AAO_ENUM_BATCHFLAG), "AAO_ENUM_BATCHFLAG_" + args[0].ToUpperInvariant()));
                    break;
                case "STATUS":
                    AAOEventSampleChangeStatus?.Invoke(new ChangeStatus(int.Parse(args[0]), (SAMPLE_STATUS)Enum.Parse(typeof(SAMPLE_STATUS), "SAMPLE_" + args[1].ToUpperInvariant())));
                    break;
                case "START":
                    AAOEventSampleStartTime?.Invoke(new SampleStartTime(int.Parse(args[0])));
                    break;
                case "INSERT":
                    List<int> ids = new List<int>();
                    for (int i = 1; i < args.Length; i++)
                        ids.Add(int.Parse(args[i]));
                    AAOEventInsertBatch?.Invoke(new BatchInfo(args[0], ids));
                    break;
                case "QUEUE":
                    List<BatchInfo> batches = new List<BatchInfo>();
                    foreach (string owner in args)
                        batches.Add(new BatchInfo(owner, new int[0]));
                    AAOEventQueueSnapshot?.Invoke(new QueueSnapshot(batches));
                    break;
                case "PROJECT":
                    Directory.CreateDirectory(Folder);
                    File.WriteAllText(Path.Combine(Folder, "Project"), args[0] + "|" + (args.Length > 1 ? args[1] : string.Empty));
                    AAOEventProjectChange?.Invoke(args[0]);
                    break;
                default:
                    throw new ArgumentException("Unknown event: " + line);
            }
        }

        void PollEvents(object state)
        {
            string events = Path.Combine(Folder, "events");
            if (!Directory.Exists(events))
                return;
            string[] files = Directory.GetFiles(events, "*.event");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                // Taking the file by renaming it lets only one process raise each event.
                string taken = file + "." + System.Diagnostics.Process.GetCurrentProcess().Id;
                try
                {
                    File.Move(file, taken);
                }
                catch (IOException)
                {
                    continue;
                }
                string line = File.ReadAllText(taken);
                File.Delete(taken);
                try
                {
                    Raise(line);
                }
                catch (Exception ex)
                {
                    Record("RaiseFailed", line, ex.Message);
                }
            }
        }

        static string Values(double[] data)
        {
            if (data == null)
                return "0 values";
            StringBuilder text = new StringBuilder(data.Length + " values:");
            for (int i = 0; i < data.Length && i < 8; i++)
                text.Append(' ').Append(data[i].ToString("G6", CultureInfo.InvariantCulture));
            return text.ToString();
        }

        static void Record(string call, params object[] args)
        {
            string line = call + "(" + string.Join(", ", Array.ConvertAll(args, a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")";
            lock (Calls)
            {
                Calls.Add(line);
                try
                {
                    Directory.CreateDirectory(Folder);
                    File.AppendAllText(Path.Combine(Folder, "calls.log"), DateTime.Now.ToString("HH:mm:ss.fff ") + line + Environment.NewLine);
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
