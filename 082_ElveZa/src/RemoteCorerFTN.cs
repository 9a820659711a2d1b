/*
 * Wraps one remote sample-manager instrument in an abstract base class. It forwards diagnostic,
 * calibration, temperature, valve, light and sample-organizer commands to the server library, and
 * it answers status and capability queries from XML. Initialize runs first: it binds the
 * instrument, subscribes to status events and fetches the configuration XML that most capability
 * properties parse. Status events refresh the cached status XML and the idle, error, initializing,
 * exclusive and injection flags. Capability properties prefer a global debug scan XML and
 * otherwise parse the configuration; several cache their answer behind flags that ResetAutosampler
 * partly clears.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Text;
using System.Collections.Generic;

using Microsoft.Win32;
using _InstrStatus = INSTRUMENTIFCLib._InstrStatus;
using MotorLocations = ElveZa.Remote.MotorLocations;
using ZPrimeAxisLocations = ElveZa.Remote.ZPrimeAxisLocations;
using InjectValvePosition = ElveZa.Remote.InjectValvePosition;
using SampleSyringeValvePosition = ElveZa.Remote.SampleSyringeValvePosition;

using ElveZa.Remote;
using ElveZa;
using static ElveZa.Remote.ServerLibEnum;
using INSTRUMENTIFCLib;

namespace ElveZa
{
    /// <summary>
    /// Most members follow one shape. They call serverLib.IDiag or serverLib.iElevatorDiagnostics
    /// inside a try block and write any exception to the trace log. A failed hardware call
    /// therefore returns normally, and the bool-returning result getters report false with a null
    /// out value. Some members have no try block and let exceptions reach the caller. Examples are
    /// MoveSampleOrganizerAxis, WarnOnMissingVial, the leak-detector State and Config queries, and
    /// EnableConfig.
    /// </summary>
    public abstract class RemoteCorerFTN : RemoteCommon,
    IRemoteSM, IInstrumentBase2, IInstrumentBase, IConsolePlots,
    IRemoteSMStatus, IRemoteSmartColumn, IInstrumentInterfaces, IEditorManager,
    ILeakDetector, IRemoteStartup
    {
        #region Fields
        /// <summary>
        /// Length of the array GetSampleOrganizerWork returns; every entry in it is zero.
        /// </summary>
        private const int NUM_SHELVES = 21;

        /// <summary>
        /// Instrument identifier given to Initialize. Name and AutosamplerName return it. It also
        /// names the per-module plate setup file and the registry configuration key. InstrumentType
        /// returns the part before its first '#'.
        /// </summary>
        private String smID;
        /// <summary>
        /// Server library that supplies the instrument object and the diagnostic interfaces.
        /// Initialize reads its IInstr, so it must be set before Initialize runs, and every
        /// forwarding member dereferences it.
        /// </summary>
        protected IServerLib serverLib;
        /// <summary>
        /// Instrument bound in Initialize and null until then. RequestExclusive, ReleaseExclusive
        /// and AutosamplerHasNoHardware check for null; GetAutoSamplerConfigurationDetailAndLoadXml
        /// does not.
        /// </summary>
        protected INSTRUMENTIFCLib.IInstrument iSMInstr;
        /// <summary>
        /// Configuration XML after the byte conversion in Decompress. It is null before the first
        /// fetch and empty when the conversion fails, and the capability properties parse it.
        /// </summary>
        private String autosamplerConfig;
        /// <summary>
        /// Cached hardware flag read from the registry. -1 means not read yet, 0 means no hardware,
        /// and 1 means hardware present or the value could not be read.
        /// </summary>
        private int autosamplerHardware = -1;
        /// <summary>
        /// Latest detailed status XML. The status event pushes it, and the AutosamplerStatusXml
        /// getter fetches it lazily while it is null.
        /// </summary>
        private String autoStatusXml;
        /// <summary>
        /// Current instrument state name from the status event; IsOnLine compares it with the
        /// not-found state name.
        /// </summary>
        private String autoIcsStatus;
        private String productName;
        /// <summary>
        /// Prefix for role IDs. ApplyRole(int) resets it to this same value before building an ID.
        /// </summary>
        private String roleRoot = "FTN-R";
        private String roleID = "";
        private String _roleName = "";
        private int roleIndex;
        private int roleCount;
        private int rank;
        private bool isExclusive;
        private bool isError;
        private bool isInitializing;
        /// <summary>
        /// Guards Initialize so that the instrument binding and the event subscription happen only
        /// once. It is set only after Identify and the subscription have succeeded.
        /// </summary>
        private bool isSMInitialized = false;
        private bool isInjectionRunning = false;
        private bool hasElevator = false;
        private ElveZa.Remote.ServerLibEnum.ColumnModuleType columnModuleType = ColumnModuleType.ColumnModuleType_Unknown_0;
        private ElveZa.Remote.ServerLibEnum.ColumnModuleValveType columnModuleValveType = ServerLibEnum.ColumnModuleValveType.ColumnModuleValveType_Unknown_0;
        private bool hasColumnModule = false;
        private bool hasPreHeater = false;
        private bool hasAspirationPump = false;
        private bool hasSampleOrganizerTemp = false;
        private bool hasSampleHeaterCooler = false;
        /// <summary>
        /// These flags cache capability answers read from the configuration XML; once a flag is
        /// set, the getter skips parsing and returns the stored field. ResetAutosampler clears the
        /// column module flag, both column heater temperature flags and the sample heater cooler
        /// flag. Nothing in this class clears the valve, aspiration pump or pressure transducer
        /// flags.
        /// </summary>
        private bool hasSampleHtrCoolerPresenceBeenDetermined = false;
        private bool hasAspirationPumpPresenceBeenDetermined = false;
        private bool hasColumnModulePresenceBeenDetermined = false;
        private bool hasColumnModuleValveBeenDetermined = false;
        private bool hasMinColumnHtrTempBeenDetermined = false;
        private bool hasMaxColumnHtrTempBeenDetermined = false;
        /// <summary>
        /// Column heater limits as parsed from XML. The getters fall back to 4 for the minimum and
        /// to 90 for the maximum when the element is missing or parsing fails.
        /// </summary>
        private float minColumnHeaterTemp = 4.0F;
        private float maxColumnHeaterTemp = 65.0F;
        /// <summary>
        /// Reply XML for the HasSampleOrganizer command. SetSampleOrganizerValues rebuilds it from
        /// the last serial number and address.
        /// </summary>
        private string hasSampleOrganizerXml = "";
        /// <summary>
        /// Leak detector state and config names, loaded from the instrument's ICS enumerations in
        /// Initialize. State and Config compare status text against them, so they stay null until
        /// Initialize binds an instrument.
        /// </summary>
        private string leakDetectorLeak;
        private string leakDetectorNoLeak;
        private string leakDetectorNotPresent;
        private string leakDetectorHWNotSupported;
        private string leakDetectorDisabled;
        private string leakDetectorEnabled;
        /// <summary>
        /// Set after a successful GetSampleOrganizerID, so HasElevator and the HasSampleOrganizer
        /// command query the organizer only once. A failed query leaves it false, and the query is
        /// tried again on the next read.
        /// </summary>
        private bool hasGetSampleOrganizerIDBeenCalled = false;
        /// <summary>
        /// Set once ProductID finds a ProductID element. Until then, each ProductID read parses the
        /// configuration again.
        /// </summary>
        private bool hasProductIdBeenDetermined = false;
        private ElveZa.Remote.ServerLibEnum.ProductId productid;
        /// <summary>
        /// Startup progress. StartupStage exposes the stage as an int and AdvanceStartup steps it.
        /// StartupState is changed only through SetState.
        /// </summary>
        protected Stage startupStage = Stage.Null;
        protected StState startupState = StState.OffLine;
        private IdentityInfo identityInfo = Identity.Info();
        /// <summary>
        /// Thread that runs StartupProc; RunStartup will not start another while this one is alive.
        /// </summary>
        protected System.Threading.Thread startupThread;
        private bool deferSetupMethod = false;
        /// <summary>
        /// Idle flag from the last status event; it is true before any event arrives.
        /// </summary>
        private bool isIdle = true;

        private List<String> disabledChannels = new List<String>();

        internal string icsTokenName = "AcquitySM";

        private object syncObject = new object();
        private bool hasPresureXducerPresenceBeenDetermined = false;
        private bool hasPressureXducer = false;
        #endregion

        #region Constructor
        public RemoteCorerFTN()
        {

        }
        #endregion

        #region Initialize
        /// <summary>
        /// Binds the instrument and loads the configuration. The binding block runs only for a
        /// non-empty id and only until it first succeeds: it identifies the instrument with -1,
        /// registers with the status collator, subscribes smServer_OnStatusDetail and marks the
        /// object initialized. The plate setup read and the configuration fetch run on every call.
        /// All exceptions are swallowed. A throw inside Identify leaves isSMInitialized false, so a
        /// later call retries the binding. A throw inside ReadPlateSetup skips the configuration
        /// fetch.
        /// </summary>
        protected void Initialize(object temp, String id)
        {
            try
            {
                // smID is stored before the guard, so a later call with a different id changes
                // Name and the plate file names even though the binding is skipped.
                smID = id;
                if ((smID != "") && (isSMInitialized == false))
                {
                    iSMInstr = this.serverLib.IInstr;
                    this.iSMInstr.Identify(smID, -1);

                    // The collator returns the per-instrument channel buffer. Its
                    // DetailedStatusArrived event keeps autoStatusXml, the state name and the
                    // status flags current.
                    ChannelBuffer buffer = StatusCollator.TheCollator.AddInstrument(smID);
                    buffer.DetailedStatusArrived += new ChannelBuffer.DetailedStatusEventHandler(smServer_OnStatusDetail);

                    this.isSMInitialized = true;

                    // Make sure it is initialized!
                    this.SetSampleOrganizerValues("", "");
                    string instrFNRoot = this.identityInfo.FilenameRoot;
                    // These six strings are the state and config names that appear in the status
                    // XML. State and Config map status text back to enum values by comparing with
                    // them.
                    this.leakDetectorLeak = AcquityResources.GetICSEnumeration(instrFNRoot, "tLeakDetectorState", "LeakDetectorState_1");
                    this.leakDetectorNoLeak = AcquityResources.GetICSEnumeration(instrFNRoot, "tLeakDetectorState", "LeakDetectorState_2");
                    this.leakDetectorNotPresent = AcquityResources.GetICSEnumeration(instrFNRoot, "tLeakDetectorState", "LeakDetectorState_3");
                    this.leakDetectorHWNotSupported = AcquityResources.GetICSEnumeration(instrFNRoot, "tLeakDetectorState", "LeakDetectorState_4");
                    this.leakDetectorDisabled = AcquityResources.GetICSEnumeration(instrFNRoot, "tLeakDetectorConfig", "LeakDetectorConfig_1");
                    this.leakDetectorEnabled = AcquityResources.GetICSEnumeration(instrFNRoot, "tLeakDetectorConfig", "LeakDetectorConfig_2");
                }

                // Only non-Talrelor data systems take the bed layout from the plate setup files on
                // disk.
                if (Globals.IsNonTalrelorDataSystem)
                {
                    ReadPlateSetup();
                }

                // Runs whether or not the binding block ran, so the capability properties have
                // configuration XML to parse. With no instrument bound it throws, and the catch
                // below swallows that.
                GetAutoSamplerConfigurationDetailAndLoadXml();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Returning a null lease keeps this remoted object alive for the life of its host instead
        /// of letting the remoting lease expire.
        /// </summary>
        public override Object InitializeLifetimeService()
        {
            return null;
        }

        #region RequestExclusive
        /// <summary>
        /// granted stays 0 when no instrument is bound. Otherwise the instrument writes it, and the
        /// request is made under the name Console.
        /// </summary>
        public void RequestExclusive(out sbyte granted)
        {
            granted = 0;
            if (this.iSMInstr != null)
                this.iSMInstr.RequestExclusive("Console", out granted);
        }
        #endregion

        #region ReleaseExclusive
        public void ReleaseExclusive()
        {
            if (this.iSMInstr != null)
                this.iSMInstr.ReleaseExclusive();
        }
        #endregion

        #region GetContext
        /// <summary>
        /// Returns the diagnostic context string, or an empty string when there is no diagnostic
        /// interface or the call throws.
        /// </summary>
        public string GetContext()
        {
            string status = String.Empty;
            if (this.serverLib.IDiag != null)
            {
                try
                {
                    status = this.serverLib.IDiag.GetContext();
                }
                catch (Exception)
                {
                }
            }
            return status;
        }
        #endregion

        #region UpdateStatus
        public void UpdateStatus()
        {
        }
        #endregion

        #region ShutterMotorMoveDiag
        /// <summary>
        /// Maps the remote enum onto the server library enum of the same name and calls the
        /// overload below. Values other than Up and Down return without any call. The Z-prime,
        /// inject valve, sample syringe valve, shuttle, sample syringe motor, T, Z and R moves use
        /// the same two-step pattern.
        /// </summary>
        public void ShutterMotorMoveDiag(MotorLocations location)
        {
            switch (location)
            {
                case MotorLocations.Up:
                    ShutterMotorMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations.Up);
                    break;
                case MotorLocations.Down:
                    ShutterMotorMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations.Down);
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// Sends the location as its integer enum value. The server library takes an int, so the
        /// numeric values of the library enum are what reach the instrument.
        /// </summary>
        public void ShutterMotorMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations location)
        {
            try
            {
                this.serverLib.IDiag.ShutterMotorMoveDiag((int)location);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ShutterMotorMoveDiag");
            }
        }
        #endregion

        #region ZPrimeMoveDiag
        /// <summary>
        /// Only Wash, Sample and SealWash are forwarded; any other value returns without a call.
        /// </summary>
        public void ZPrimeMoveDiag(ZPrimeAxisLocations location)
        {
            switch (location)
            {
                case ZPrimeAxisLocations.Wash:
                    ZPrimeMoveDiag(ElveZa.Remote.ServerLibEnum.ZPrimeAxisLocations.Wash);
                    break;
                case ZPrimeAxisLocations.Sample:
                    ZPrimeMoveDiag(ElveZa.Remote.ServerLibEnum.ZPrimeAxisLocations.Sample);
                    break;
                case ZPrimeAxisLocations.SealWash:
                    ZPrimeMoveDiag(ElveZa.Remote.ServerLibEnum.ZPrimeAxisLocations.SealWash);
                    break;
                default:
                    return;
            }
        }
        public void ZPrimeMoveDiag(ElveZa.Remote.ServerLibEnum.ZPrimeAxisLocations location)
        {
            try
            {
                this.serverLib.IDiag.ZPrimeMoveDiag((int)location);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ZPrimeMoveDiag");
            }
        }
        #endregion

        #region SetInjectValvePosition
        /// <summary>
        /// Forwards Load, LoadSampleWash, Inject and InjectSampleWash and ignores other values.
        /// </summary>
        public void SetInjectValvePosition(InjectValvePosition position)
        {
            switch (position)
            {
                case InjectValvePosition.Load:
                    SetInjectValvePosition(ElveZa.Remote.ServerLibEnum.InjectValvePosition.Load);
                    break;
                case InjectValvePosition.LoadSampleWash:
                    SetInjectValvePosition(ElveZa.Remote.ServerLibEnum.InjectValvePosition.LoadSampleWash);
                    break;
                case InjectValvePosition.Inject:
                    SetInjectValvePosition(ElveZa.Remote.ServerLibEnum.InjectValvePosition.Inject);
                    break;
                case InjectValvePosition.InjectSampleWash:
                    SetInjectValvePosition(ElveZa.Remote.ServerLibEnum.InjectValvePosition.InjectSampleWash);
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// DoCommand's SetInjectValvePosition command also calls this overload directly, so the
        /// integer from the command XML arrives here as its enum value without passing through the
        /// switch above.
        /// </summary>
        public void SetInjectValvePosition(ElveZa.Remote.ServerLibEnum.InjectValvePosition position)
        {
            try
            {
                this.serverLib.IDiag.SetInjectValvePosition((int)position);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetInjectValvePosition");
            }
        }
        #endregion

        #region SetNeedlePosition
        public void SetNeedlePosition(ElveZa.Remote.ServerLibEnum.NeedlePosition position)
        {
            try
            {
                this.serverLib.IDiag.SetNeedlePosition((int)position);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetNeedlePosition");
            }
        }
        #endregion

        #region SetTrayPosition
        /// <summary>
        /// Passes the tray angle in whole degrees unchanged; this method applies no range.
        /// </summary>
        public void SetTrayPosition(int degrees)
        {
            try
            {
                this.serverLib.IDiag.SetTrayPosition(degrees);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetTrayPosition");
            }
        }
        #endregion

        #region SetClockTime
        /// <summary>
        /// Returns true only when a diagnostic interface exists and SetClockTime does not throw. A
        /// missing interface returns false without logging.
        /// </summary>
        public bool SetClockTime(uint time)
        {
            bool success = false;
            try
            {
                if (this.serverLib.IDiag != null)
                {
                    this.serverLib.IDiag.SetClockTime(time);
                    success = true;
                }
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetClockTime");
            }
            return success;
        }
        #endregion

        #region RunDiagnostic
        /// <summary>
        /// An empty string is ignored, while a null xml throws on Length and is logged. DoCommand
        /// passes its whole Startup command XML here.
        /// </summary>
        public void RunDiagnostic(String xml)
        {
            try
            {
                if (xml.Length > 0)
                {
                    this.serverLib.IDiag.RunDiagnostics(xml);
                }
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.RunDiagnostic");
            }
        }
        #endregion;

        #region GetStaticTestSampleSyrResults
        /// <summary>
        /// The result getters share this shape: true with the instrument's XML on success, or false
        /// with a null resultsXml after logging when the call throws.
        /// </summary>
        public bool GetStaticTestSampleSyrResults(out string resultsXml)
        {
            bool success = true;
            try
            {
                this.serverLib.IDiag.GetStaticTestSampleSyrResults(out resultsXml);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.GetStaticTestSampleSyrResults");
                resultsXml = null;
                success = false;
            }
            return success;
        }
        #endregion

        #region SetColumnTemp
        /// <summary>
        /// Checks HasColumnModule first, which may parse the configuration or the debug scan XML.
        /// Without a column module the request is dropped silently. Convert.ToSByte turns on into 1
        /// or 0.
        /// </summary>
        public void SetColumnTemp(bool on, float temp)
        {
            try
            {
                if (HasColumnModule)
                {
                    this.serverLib.IDiag.SetColumnTemp(Convert.ToSByte(on), temp);
                }
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetColumnTemp");
            }
        }
        #endregion

        #region SetSpotLight
        public void SetSpotLight(bool on)
        {
            try
            {
                this.serverLib.IDiag.SetSpotLight(Convert.ToSByte(on));
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetSpotLight");
            }
        }
        #endregion

        #region SetChamberLight
        public void SetChamberLight(bool on)
        {
            try
            {
                this.serverLib.IDiag.SetChamberLight(Convert.ToSByte(on));
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetChamberLight");
            }
        }
        #endregion

        #region SetSolenoidPump
        public void SetSolenoidPump(SolenoidPumpType pump, bool on)
        {
            try
            {
                this.serverLib.IDiag.SetSolenoidPump((int)pump, Convert.ToSByte(on));
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetSolenoidPump");
            }
        }
        #endregion

        #region SetInjCntThreshold
        public void SetInjCntThreshold(int threshold)
        {
            try
            {
                this.serverLib.IDiag.SetInjCntThreshold(threshold);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetInjCntThreshold");
            }
        }
        #endregion

        #region SetColumnModuleValveCyclesThreshold
        public void SetColumnModuleValveCyclesThreshold(int threshold)
        {
            try
            {
                this.serverLib.IDiag.SetColumnModuleValveCyclesThreshold(threshold);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetColumnModuleValveCyclesThreshold");
            }
        }
        #endregion

        #region JogForCalibrateR
        public void JogForCalibrateR(ServerLibEnum.AxisToJog axis, float mmToMove)
        {
            try
            {
                this.serverLib.IDiag.JogForCalibrateR((int)axis, mmToMove);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.JogForCalibrateR");
            }
        }
        #endregion
        #region Internal Methods/Properties
        /// <summary>
        /// Encodes each character as its two UTF-16 little-endian bytes, then reads every byte back
        /// as one ASCII character, so the result is twice as long as the input. For example, "AB"
        /// gives the bytes 41 00 42 00 and then the four characters A, NUL, B, NUL. Bytes above 127
        /// come back as '?', which keeps the length the same. If either length check fails, the
        /// mismatch exception is logged and the result stays empty. Null or empty input also
        /// returns empty.
        /// </summary>
        protected string Decompress(string compressedString)
        {
            string decompressedString = "";
            try
            {
                if (!String.IsNullOrEmpty(compressedString))
                {
                    // Each UTF-16 code unit takes two bytes, so a 10-character input must give 20
                    // bytes and then 20 output characters.
                    int expectedByteCount = compressedString.Length * 2;

                    Encoding encoding = Encoding.Unicode;
                    byte[] unicodeChars = encoding.GetBytes(compressedString);
                    Exception exception = new Exception("Byte count mismatch");
                    if (unicodeChars.Length != expectedByteCount)
                    {
                        throw exception;
                    }
                    ASCIIEncoding ascii = new ASCIIEncoding();
                    decompressedString = ascii.GetString(unicodeChars, 0, unicodeChars.Length);
                    if (decompressedString.Length != expectedByteCount)
                    {
                        throw exception;
                    }
                }
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "Decompress()");
            }
            return decompressedString;
        }

        #region AutosamplerConfig
        /// <summary>
        /// Only GetAutoSamplerConfigurationDetailAndLoadXml sets it. ConfigurationXml,
        /// SerialNumber, SoftwareVersion and the capability properties read it.
        /// </summary>
        public String AutosamplerConfig
        {
            get
            {
                return autosamplerConfig;
            }
            private set
            {
                this.autosamplerConfig = value;
            }
        }
        #endregion

        #region CalibrateZ
        public void CalibrateZ()
        {
            try
            {
                this.serverLib.IDiag.CalibrateZ();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.CalibrateZ");
            }
        }
        #endregion

        #region SampSyrMotorMoveDiag
        public void SampSyrMotorMoveDiag(MotorLocations location)
        {
            switch (location)
            {
                case MotorLocations.Up:
                    SampSyrMotorMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations.Up);
                    break;
                case MotorLocations.Down:
                    SampSyrMotorMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations.Down);
                    break;
                default:
                    return;
            }
        }
        public void SampSyrMotorMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations location)
        {
            try
            {
                this.serverLib.IDiag.SampSyrMotorMoveDiag((int)location);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SampSyrMotorMoveDiag");
            }
        }
        #endregion

        #region IRemoteSM interface
        /// <summary>
        /// The status event also writes this field; IcsStatus returns the same field read-only.
        /// </summary>
        public String AutosamplerIcsStatus
        {
            get
            {
                return autoIcsStatus;
            }
            set
            {
                autoIcsStatus = value;
            }
        }

        public String IcsStatus
        {
            get
            {
                return autoIcsStatus;
            }
        }

        public String AutosamplerName
        {
            get
            {
                return smID;
            }
        }

        public string Name
        {
            get
            {
                return smID;
            }
        }
        #endregion

        #region ProductName
        public string ProductName
        {
            get
            {
                return productName;
            }
            set
            {
                productName = value;
            }
        }
        #endregion

        #region SerialNumber
        /// <summary>
        /// Parses the configuration XML on each read and returns the text of the root's
        /// SerialNumber element. A null or empty configuration, or a missing element, throws inside
        /// the try and yields an empty string after logging.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                String sn = "";
                try
                {
                    XmlDocument autosamplerConfigDoc = new XmlDocument();

                    autosamplerConfigDoc.LoadXml(this.AutosamplerConfig);

                    XmlNode root = autosamplerConfigDoc.DocumentElement;
                    sn = root["SerialNumber"].InnerText;
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SerialNumber");
                }
                return sn;
            }
        }
        #endregion

        #region SoftwareVersion
        /// <summary>
        /// Same parsing as SerialNumber, but it reads the FirmwareVersion element.
        /// </summary>
        public string SoftwareVersion
        {
            get
            {
                String version = "";
                try
                {
                    XmlDocument autosamplerConfigDoc = new XmlDocument();

                    autosamplerConfigDoc.LoadXml(this.AutosamplerConfig);

                    XmlNode root = autosamplerConfigDoc.DocumentElement;
                    version = root["FirmwareVersion"].InnerText;
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SoftwareVersion");
                }
                return version;
            }
        }
        #endregion

        #region InstrumentType
        /// <summary>
        /// Returns the text before the first '#'; for example, "Sampler#3" gives "Sampler". An id
        /// with no '#', or one that starts with '#', returns null. A null smID throws.
        /// </summary>
        public string InstrumentType
        {
            get
            {
                int index = smID.IndexOf('#');
                if (index > 0)
                    return smID.Substring(0, index);
                else
                    return null;
            }
        }
        #endregion

        #region Rank
        public int Rank
        {
            get
            {
                return rank;
            }
            set
            {
                rank = value;
            }
        }
        #endregion

        #region GetCalibrateTrayResults
        public bool GetCalibrateTrayResults(out string resultsXml)
        {
            bool success = true;
            try
            {
                this.serverLib.IDiag.GetCalibrateTrayResults(out resultsXml);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.GetCalibrateTrayResults");
                resultsXml = null;
                success = false;
            }
            return success;
        }
        #endregion

        #region StartRCalibration
        /// <summary>
        /// Returns false only when the call throws, after logging.
        /// </summary>
        public bool StartRCalibration()
        {
            bool success = true;
            try
            {
                this.serverLib.IDiag.StartRCalibration();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.StartRCalibration");
                success = false;
            }
            return success;
        }
        #endregion

        #region SetSampleTemp
        /// <summary>
        /// Unlike SetColumnTemp, this sends the sample temperature without checking for the
        /// matching hardware.
        /// </summary>
        public void SetSampleTemp(bool on, float temp)
        {
            try
            {
                {
                    this.serverLib.IDiag.SetSampleTemp(Convert.ToSByte(on), temp);
                }
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetSampleTemp");
            }
        }
        #endregion

        #region SetBothLights
        public void SetBothLights(bool on)
        {
            try
            {
                this.serverLib.IDiag.SetBothLights(Convert.ToSByte(on));
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetBothLights");
            }
        }
        #endregion

        #region ResetAutosampler
        /// <summary>
        /// Clears four cached capability flags before the reset, so the next reads re-parse the
        /// configuration fetched right after it. If ResetInstrument throws, the flags are already
        /// cleared but the configuration is not fetched again. The next reads then parse the older
        /// XML.
        /// </summary>
        public void ResetAutosampler()
        {
            try
            {
                this.hasColumnModulePresenceBeenDetermined = false;
                this.hasMinColumnHtrTempBeenDetermined = false;
                this.hasMaxColumnHtrTempBeenDetermined = false;
                this.hasSampleHtrCoolerPresenceBeenDetermined = false;

                this.serverLib.IDiag.ResetInstrument();

                GetAutoSamplerConfigurationDetailAndLoadXml();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ResetAutosampler");
            }
        }
        #endregion

        #region ResetInstrument
        /// <summary>
        /// DoCommand's Reset command reaches the reset through this method.
        /// </summary>
        public void ResetInstrument()
        {
            this.ResetAutosampler();
        }
        #endregion

        #region SetLeakDetectConfig
        /// <summary>
        /// enable becomes 1 or 0, and the detector is sent as its enum value. EnableConfig sends
        /// the same call with a raw int and no error handling.
        /// </summary>
        public void SetLeakDetectConfig(bool enable, ElveZa.Remote.ServerLibEnum.LeakDetEnum leakDet)
        {
            try
            {
                this.serverLib.IDiag.SetLeakDetectConfig(Convert.ToSByte(enable), (int)leakDet);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetLeakDetectConfig");
            }
        }
        #endregion

        #region ShuttleMotorMoveDiag
        public void ShuttleMotorMoveDiag(MotorLocations location)
        {
            switch (location)
            {
                case MotorLocations.Up:
                    ShuttleMotorMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations.Up);
                    break;
                case MotorLocations.Down:
                    ShuttleMotorMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations.Down);
                    break;
                default:
                    return;
            }
        }
        public void ShuttleMotorMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations location)
        {
            try
            {
                this.serverLib.IDiag.ShuttleMotorMoveDiag((int)location);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ShuttleMotorMoveDiag");
            }
        }
        #endregion

        #region SetTemperature
        /// <summary>
        /// Applies console text values to the column heater and the sample heater, each only if
        /// that hardware is present. A value equal to the off text (compared case-insensitively),
        /// or one that parses to zero, turns the heater off with 0. Any other value turns it on at
        /// the parsed temperature: "35" sends on with 35, and "0" sends off. Text that does not
        /// parse throws and ends the method, so a bad column value also leaves the sample setting
        /// unsent.
        /// </summary>
        public void SetTemperature(String columnSet, String sampleSet)
        {
            try
            {
                string instrFNRoot = this.identityInfo.FilenameRoot;
                String ConsoleTextBoxOff = ConsoleTextBox.OffText;

                if (this.HasColumnModule)
                {
                    if (ConsoleTextBoxOff.ToUpper() == columnSet.ToUpper())
                    {
                        this.serverLib.IDiag.SetColumnTemp(
                            Convert.ToSByte(false), 0);
                    }
                    else
                    {
                        // This parse only decides between on and off; the value actually sent is
                        // parsed again below with the resource numeric format.
                        float temp = Convert.ToSingle(columnSet);
                        if (temp == 0.0f)
                        {
                            this.serverLib.IDiag.SetColumnTemp(
                                Convert.ToSByte(false), 0);
                        }
                        else
                        {
                            this.serverLib.IDiag.SetColumnTemp(
                                Convert.ToSByte(true), Convert.ToSingle(columnSet, AcquityResources.NumericFormat));
                        }
                    }
                }

                if (this.HasSampleHeaterCooler)
                {
                    if (ConsoleTextBoxOff.ToUpper() == sampleSet.ToUpper())
                    {
                        this.serverLib.IDiag.SetSampleTemp(
                            Convert.ToSByte(false), 0);
                    }
                    else
                    {
                        float temp = Convert.ToSingle(sampleSet);
                        if (temp == 0.0f)
                        {
                            this.serverLib.IDiag.SetSampleTemp(
                                Convert.ToSByte(false), 0);
                        }
                        else
                        {
                            this.serverLib.IDiag.SetSampleTemp(
                                Convert.ToSByte(true), Convert.ToSingle(sampleSet, AcquityResources.NumericFormat));
                        }

                    }
                }

            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception, "Error in RemoteCorerFTN.SetTemperature");
            }
        }
        #endregion

        #region GetHeaterCoolerUserCheckResults
        public bool GetHeaterCoolerUserCheckResults(out string resultsXml)
        {
            bool success = true;
            try
            {
                this.serverLib.IDiag.GetHeaterCoolerUserCheckResults(out resultsXml);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.GetHeaterCoolerUserCheckResults");
                resultsXml = null;
                success = false;
            }
            return success;
        }
        #endregion

        #region GetHeaterCoolerServDiagTestResults
        public bool GetHeaterCoolerServDiagTestResults(out string resultsXml)
        {
            bool success = true;
            try
            {
                this.serverLib.IDiag.GetHeaterCoolerServDiagTestResults(out resultsXml);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.GetHeaterCoolerServDiagTestResults");
                resultsXml = null;
                success = false;
            }
            return success;
        }
        #endregion

        #region TurnLightOn
        /// <summary>
        /// Fetches the configuration again after switching but does not clear the cached capability
        /// flags, so only readers that parse on every call see a change. WarnOnMissingVial,
        /// RequireEcord, SetPreheater, SetSampleOrganizerID and SetSampleOrganizerSerialNumber
        /// refresh the same way.
        /// </summary>
        public void TurnLightOn(bool sw)
        {
            try
            {
                this.serverLib.IDiag.TurnLightOn(Convert.ToSByte(sw));

                GetAutoSamplerConfigurationDetailAndLoadXml();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.TurnLightOn");
            }
        }
        #endregion

        #region NeedleSealReadinessTest
        public bool GetNeedleSealReadinessResults(out string resultsXml)
        {
            bool success = true;
            try
            {
                this.serverLib.IDiag.GetNeedleSealReadinessResults(out resultsXml);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.GetNeedleSealReadinessResults");
                resultsXml = null;
                success = false;
            }
            return success;
        }
        #endregion

        #region GetCalibrateZResults
        public bool GetCalibrateZResults(out string resultsXml)
        {
            bool success = true;
            try
            {
                this.serverLib.IDiag.GetCalibrateZResults(out resultsXml);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.GetCalibrateZResults");
                resultsXml = null;
                success = false;
            }
            return success;
        }
        #endregion

        #region ChangeNeedle
        public void ChangeNeedle()
        {
            try
            {
                this.serverLib.IDiag.ChangeNeedle();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ChangeNeedle");
            }
        }
        #endregion

        #region ChangeSeal
        public void ChangeSeal()
        {
            try
            {
                this.serverLib.IDiag.ChangeSeal();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ChangeSeal");
            }
        }
        #endregion

        #region DisableMotors
        public void DisableMotors()
        {
            try
            {
                this.serverLib.IDiag.DisableMotors();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.DisableMotors");
            }
        }
        #endregion

        #region ParkInjectValve
        public void ParkInjectValve()
        {
            try
            {
                this.serverLib.IDiag.ParkInjectValve();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ParkInjectValve");
            }
        }
        #endregion

        #region SetNeedleSize
        /// <summary>
        /// Sends the enum's integer value as a float, so an enum value of 2 arrives as 2.0.
        /// SetLoopSize converts its enum the same way.
        /// </summary>
        public void SetNeedleSize(ElveZa.Remote.ServerLibEnum.NeedleSize size)
        {
            try
            {
                this.serverLib.IDiag.SetNeedleSize((float)(int)size);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception" + exception.Message, "RemoteCorerFTN.SetNeedleSize");
            }
        }
        #endregion

        #region SetLoopSize
        public void SetLoopSize(ElveZa.Remote.ServerLibEnum.LoopSize size)
        {
            try
            {
                this.serverLib.IDiag.SetLoopSize((float)(int)size);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception" + exception.Message, "RemoteCorerFTN.SetLoopSize");
            }
        }
        #endregion

        #region RMoveDiag
        /// <summary>
        /// Maps Left and Right onto the library's AxisLocations; other values are ignored.
        /// </summary>
        public void RMoveDiag(XAxisLocations location)
        {
            switch (location)
            {
                case XAxisLocations.Left:
                    RMoveDiag(ElveZa.Remote.ServerLibEnum.AxisLocations.Left);
                    break;
                case XAxisLocations.Right:
                    RMoveDiag(ElveZa.Remote.ServerLibEnum.AxisLocations.Right);
                    break;
                default:
                    return;
            }
        }

        public void RMoveDiag(ElveZa.Remote.ServerLibEnum.AxisLocations location)
        {
            try
            {
                this.serverLib.IDiag.RMoveDiag((int)location);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.RMoveDiag");
            }
        }
        #endregion

        #region StartZCalibration
        public void StartZCalibration()
        {
            try
            {
                this.serverLib.IDiag.StartZCalibration();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.StartZCalibration");
            }
        }
        #endregion

        #region JogForCalibrateZ
        /// <summary>
        /// Sends only the distance, with no axis, unlike JogForCalibrateR.
        /// </summary>
        public void JogForCalibrateZ(float mmToMove)
        {
            try
            {
                this.serverLib.IDiag.JogForCalibrateZ(mmToMove);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.StartZCaJogForCalibrateZlibration");
            }
        }
        #endregion

        #region CalibrateR
        public void CalibrateR()
        {
            try
            {
                this.serverLib.IDiag.CalibrateR();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.CalibrateR");
            }
        }
        #endregion

        #region GetCalibrateRResults
        public bool GetCalibrateRResults(out string resultsXml)
        {
            bool success = true;
            try
            {
                this.serverLib.IDiag.GetCalibrateRResults(out resultsXml);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.GetCalibrateRResults");
                resultsXml = null;
                success = false;
            }
            return success;
        }
        #endregion

        #region SetInjCnt
        /// <summary>
        /// Writes the count to the instrument as given. SetColumnModuleValveCyclesCnt and the two
        /// threshold setters pass their ints the same way.
        /// </summary>
        public void SetInjCnt(int count)
        {
            try
            {
                this.serverLib.IDiag.SetInjCnt(count);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetInjCnt");
            }
        }
        #endregion

        #region SetColumnModuleValveCyclesCnt
        public void SetColumnModuleValveCyclesCnt(int count)
        {
            try
            {
                this.serverLib.IDiag.SetColumnModuleValveCyclesCnt(count);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetColumnModuleValveCyclesCnt");
            }
        }
        #endregion

        #region SetSampleSyringeValvePosition
        /// <summary>
        /// Aspirate, Dispense, Load and AirLoad are mapped; other values return without a call.
        /// </summary>
        public void SetSampleSyringeValvePosition(SampleSyringeValvePosition position)
        {
            switch (position)
            {
                case SampleSyringeValvePosition.Aspirate:
                    SetSampleSyringeValvePosition(ElveZa.Remote.ServerLibEnum.SampleSyringeValvePosition.Aspirate);
                    break;
                case SampleSyringeValvePosition.Dispense:
                    SetSampleSyringeValvePosition(ElveZa.Remote.ServerLibEnum.SampleSyringeValvePosition.Dispense);
                    break;
                case SampleSyringeValvePosition.Load:
                    SetSampleSyringeValvePosition(ElveZa.Remote.ServerLibEnum.SampleSyringeValvePosition.Load);
                    break;
                case SampleSyringeValvePosition.AirLoad:
                    SetSampleSyringeValvePosition(ElveZa.Remote.ServerLibEnum.SampleSyringeValvePosition.AirLoad);
                    break;
                default:
                    return;
            }
        }

        public void SetSampleSyringeValvePosition(ElveZa.Remote.ServerLibEnum.SampleSyringeValvePosition position)
        {
            try
            {
                this.serverLib.IDiag.SetSampleSyringeValvePosition((int)position);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetSampleSyringeValvePosition");
            }
        }
        #endregion

        #region TMoveDiag
        public void TMoveDiag(MotorLocations location)
        {
            switch (location)
            {
                case MotorLocations.Up:
                    TMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations.Up);
                    break;
                case MotorLocations.Down:
                    TMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations.Down);
                    break;
                default:
                    return;
            }
        }
        public void TMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations location)
        {
            try
            {
                this.serverLib.IDiag.TMoveDiag((int)location);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.TMoveDiag");
            }
        }
        #endregion

        #region ZMoveDiag
        public void ZMoveDiag(MotorLocations location)
        {
            switch (location)
            {
                case MotorLocations.Up:
                    ZMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations.Up);
                    break;
                case MotorLocations.Down:
                    ZMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations.Down);
                    break;
                default:
                    return;
            }
        }
        public void ZMoveDiag(ElveZa.Remote.ServerLibEnum.MotorLocations location)
        {
            try
            {
                this.serverLib.IDiag.ZMoveDiag((int)location);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ZMoveDiag");
            }
        }
        #endregion

        #region SetSampSyrSize
        /// <summary>
        /// Sends the syringe size as its integer enum value, whereas needle and loop sizes go as
        /// floats.
        /// </summary>
        public void SetSampSyrSize(ElveZa.Remote.ServerLibEnum.SampleSyringeSizes size)
        {
            try
            {
                this.serverLib.IDiag.SetSampSyrSize((int)size);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetSampSyrSize");
            }
        }
        #endregion

        #region CalibrateTray
        /// <summary>
        /// Passes stepNumber to the instrument unchanged; this method enforces no order of steps.
        /// </summary>
        public void CalibrateTray(int stepNumber)
        {
            try
            {
                this.serverLib.IDiag.CalibrateTray(stepNumber);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.CalibrateTray");
            }
        }
        #endregion

        #region HeaterCoolerUserCheck
        public void HeaterCoolerUserCheck()
        {
            try
            {
                this.serverLib.IDiag.HeaterCoolerUserCheck();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.HeaterCoolerUserCheck");
            }
        }
        #endregion

        #region HeaterCoolerServDiagTest
        public void HeaterCoolerServDiagTest()
        {
            try
            {
                this.serverLib.IDiag.HeaterCoolerServDiagTest();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.HeaterCoolerServDiagTest");
            }
        }
        #endregion

        #region NeedleSealReadinessTest
        /// <summary>
        /// Returns false only when starting the test throws.
        /// </summary>
        public bool NeedleSealReadinessTest()
        {
            bool success = true;
            try
            {
                this.serverLib.IDiag.NeedleSealReadinessTest();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.NeedleSealReadinessTest");
                success = false;
            }
            return success;
        }
        #endregion

        #region ChangeSampleSyringe
        public void ChangeSampleSyringe()
        {
            try
            {
                this.serverLib.IDiag.ChangeSampleSyringe();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ChangeSampleSyringe");
            }
        }
        #endregion

        #region StaticTestSampleSyr
        public bool StaticTestSampleSyr()
        {
            bool success = true;
            try
            {
                this.serverLib.IDiag.StaticTestSampleSyr();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.StaticTestSampleSyr");
                success = false;
            }
            return success;
        }
        #endregion

        #region VisualID
        /// <summary>
        /// Passes seconds to the instrument unchanged.
        /// </summary>
        public void VisualID(int seconds)
        {
            try
            {
                this.serverLib.IDiag.VisualID(seconds);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.VisualID");
            }
        }
        #endregion

        #region SetPreheater
        /// <summary>
        /// Sends the mode as its enum value, then fetches the configuration again, which
        /// HasPreHeater re-parses on each read.
        /// </summary>
        public void SetPreheater(ElveZa.Remote.ServerLibEnum.PreheaterMode setting)
        {
            try
            {
                this.serverLib.IDiag.SetPreheater((int)setting);
                GetAutoSamplerConfigurationDetailAndLoadXml();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetPreheater");
            }
        }
        #endregion

        #region AutosamplerStatusXml
        /// <summary>
        /// Fetches detailed status from the instrument only while no status is cached. After that
        /// it returns whatever the last status event or the setter stored. A failed fetch,
        /// including one with no instrument bound, resets the cache to null so the next read tries
        /// again.
        /// </summary>
        public String AutosamplerStatusXml
        {
            get
            {
                try
                {
                    if (this.autoStatusXml == null)
                    {
                        sbyte statusFlag;
                        _InstrStatus instrStatus;
                        // The status XML goes straight into the field through the out parameter.
                        // The state and flag outputs are discarded, so the status flags change
                        // only through status events.
                        this.iSMInstr.GetStatusDetail(out instrStatus, out statusFlag, out this.autoStatusXml);
                    }
                }
                catch (Exception)
                {
                    autoStatusXml = null;
                }
                return autoStatusXml;
            }
            set
            {
                autoStatusXml = value;
            }
        }
        #endregion

        #region SmartColumnManufacturingData
        /// <summary>
        /// Smart column reads lock on this object so their calls into the diagnostic interface do
        /// not interleave with the other locked smart column members. Any failure returns an empty
        /// string. This property and the two below differ only in the selector they pass to
        /// SCReadData.
        /// </summary>
        public string SmartColumnManufacturingData
        {
            get
            {
                lock (this)
                {
                    string s = string.Empty;
                    try
                    {
                        if (this.serverLib.IDiag != null)
                        {
                            this.serverLib.IDiag.SCReadData(1, out s);
                        }
                    }
                    catch
                    {
                        s = string.Empty;
                    }
                    return s;
                }
            }
        }
        #endregion

        #region SetSmartColumnInjectionCountThreshold
        /// <summary>
        /// Errors are swallowed without logging, as in SetSmartColumnUserComment.
        /// </summary>
        public void SetSmartColumnInjectionCountThreshold(int injections)
        {
            lock (this)
            {
                try
                {
                    if (this.serverLib.IDiag != null)
                    {
                        this.serverLib.IDiag.SCSetInjCntThreshold(injections);
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region ReadSmartColumnManufacturingDataFile
        /// <summary>
        /// Has the instrument write its data file to columnServer.zip in the process's temp folder,
        /// then reads that file into a byte array sized to its length. Returns an empty array when
        /// there is no diagnostic interface, or after logging when writing or reading throws.
        /// </summary>
        public byte[] ReadSmartColumnManufacturingDataFile()
        {
            lock (this)
            {
                try
                {
                    if (this.serverLib.IDiag != null)
                    {
                        string tempFolderPath = Path.GetTempPath();
                        string tempSCSpecFilepath = Path.Combine(tempFolderPath, "columnServer.zip");
                        this.serverLib.IDiag.SCReadFile(tempSCSpecFilepath);

                        // Read file to get byte array
                        byte[] specFile = null;
                        using (FileStream fileStream = new FileStream(tempSCSpecFilepath, FileMode.Open, FileAccess.Read))
                        {
                            specFile = new byte[fileStream.Length];
                            fileStream.Read(specFile, 0, specFile.Length);
                        }
                        return specFile;
                    }
                }
                catch (Exception exception)
                {
                    TraceLog.WriteException(exception, "RemoteCorerFTN.ReadSmartColumnManufacturingDataFile");
                }
                // No file found, return empty array
                return new byte[0];
            }
        }
        #endregion

        #region SmartColumnSummaryData
        public string SmartColumnSummaryData
        {
            get
            {
                lock (this)
                {
                    string s = string.Empty;
                    try
                    {
                        if (this.serverLib.IDiag != null)
                        {
                            this.serverLib.IDiag.SCReadData(2, out s);
                        }
                    }
                    catch
                    {
                        s = string.Empty;
                    }
                    return s;
                }
            }
        }
        #endregion
        #region SmartColumnSampleSetAndCommentData
        public string SmartColumnSampleSetAndCommentData
        {
            get
            {
                lock (this)
                {
                    string s = string.Empty;
                    try
                    {
                        if (this.serverLib.IDiag != null)
                        {
                            this.serverLib.IDiag.SCReadData(3, out s);
                        }
                    }
                    catch
                    {
                        s = string.Empty;
                    }
                    return s;
                }
            }
        }
        #endregion

        #region SetSmartColumnUserComment
        /// <summary>
        /// Sets the smart column user comment data.
        /// </summary>
        /// <param name="comment">The comment.</param>
        public void SetSmartColumnUserComment(string comment)
        {
            lock (this)
            {
                try
                {
                    if (this.serverLib.IDiag != null)
                    {
                        this.serverLib.IDiag.SCSetUserComment(comment);
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region GetSmartColumnUserComment
        /// <summary>
        /// Gets the smart column user comment data.
        /// </summary>
        /// <param name="comment">The comment.</param>
        public void GetSmartColumnUserComment(out string comment)
        {
            // comment starts empty so it has a value when the call throws. This member does not
            // take the lock that the other smart column members use.
            comment = string.Empty;
            try
            {
                this.serverLib.IDiag.SCGetUserComment(out comment);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.GetSmartColumnUserComment");
            }
        }
        #endregion
        #region SetSwitchState
        /// <summary>
        /// Sends the switch as an int and the state as 1 or 0.
        /// </summary>
        public void SetSwitchState(ElveZa.Remote.ServerLibEnum.SMSwitches sw, bool bOn)
        {
            try
            {
                this.serverLib.IDiag.SetSwitchState((int)sw, Convert.ToSByte(bOn));
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetSwitchState");
            }
        }
        #endregion

        #region GetDiagnosticData
        public bool GetDiagnosticData(out string resultsXml)
        {
            bool success = true;
            try
            {
                this.serverLib.IDiag.GetDiagnosticData(out resultsXml);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.GetDiagnosticData");
                resultsXml = null;
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Alias of GetDiagnosticData that returns identical results.
        /// </summary>
        public bool GetDiagnosticXmlData(out string resultsXml)
        {
            return GetDiagnosticData(out resultsXml);
        }
        #endregion

        #region IsOnLine
        /// <summary>
        /// The module counts as online unless the last state name is exactly InstrStatus_NOTFOUND.
        /// Before any status event the field is null, which also counts as online.
        /// </summary>
        public bool IsOnLine
        {
            get
            {
                return !(this.autoIcsStatus == "InstrStatus_NOTFOUND");
            }
        }
        #endregion

        #region IsExclusive
        public bool IsExclusive
        {
            get
            {
                return this.isExclusive;
            }
        }
        #endregion

        #region IsAvailable
        /// <summary>
        /// Available means online, not held exclusively and not initializing, all taken from the
        /// last status event.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return this.IsOnLine && !this.isExclusive && !this.isInitializing;
            }
        }
        #endregion

        #region IsIdle
        public bool IsIdle
        {
            get
            {
                return isIdle;
            }
        }
        #endregion

        #region IsError
        public bool IsError
        {
            get
            {
                return this.isError;
            }
        }
        #endregion

        #region StatusXml
        public String StatusXml
        {
            get
            {
                return this.AutosamplerStatusXml;
            }
        }
        #endregion

        #region ConfigurationXml
        public String ConfigurationXml
        {
            get
            {
                return this.AutosamplerConfig;
            }
        }
        #endregion

        #region Role
        /// <summary>
        /// Always NONE for this module.
        /// </summary>
        public SystemRole Role
        {
            get
            {
                return SystemRole.NONE;
            }
        }
        #endregion

        #region IsInjectionRunning
        public bool IsInjectionRunning
        {
            get
            {
                return this.isInjectionRunning;
            }
        }
        #endregion

        #region BedLayout: to plate widget
        /// <summary>
        /// Reads and writes go through the instrument's autosampler interface. When the bound
        /// instrument lacks that interface, the getter returns null and the setter does nothing.
        /// ReadPlateSetup writes the bed layout through this setter.
        /// </summary>
        public string BedLayout
        {
            get
            {
                string bedLayout = null;
                if (this.AutosamplerInterface != null)
                {
                    this.AutosamplerInterface.GetBedLayout(out bedLayout);
                }
                return bedLayout;
            }
            set
            {
                if (this.AutosamplerInterface != null)
                {
                    this.AutosamplerInterface.SetBedLayout(value);
                }
            }
        }
        #endregion

        #region WarnOnMissingVial
        /// <summary>
        /// There is no try block here: a failing call throws to the caller, and the configuration
        /// refresh after it is skipped. RequireEcord behaves the same.
        /// </summary>
        public void WarnOnMissingVial(bool sw)
        {
            if (this.serverLib.IDiag != null)
            {
                this.serverLib.IDiag.WarnOnMissingVial(Convert.ToSByte(sw));

                GetAutoSamplerConfigurationDetailAndLoadXml();
            }
        }
        #endregion

        #region RequireEcord
        public void RequireEcord(bool sw)
        {
            if (this.serverLib.IDiag != null)
            {
                this.serverLib.IDiag.RequireEcord(Convert.ToSByte(sw));

                GetAutoSamplerConfigurationDetailAndLoadXml();
            }
        }
        #endregion

        #region PrimeAutosamplerDI
        /// <summary>
        /// Forwards cycles and time to PrimeSystemDI; nothing happens without a diagnostic
        /// interface.
        /// </summary>
        public void PrimeAutosamplerDI(float cycles, float time)
        {
            if (this.serverLib.IDiag != null)
            {
                this.serverLib.IDiag.PrimeSystemDI(cycles, time);
            }
        }
        #endregion

        #region WashNeedle
        public void WashNeedle(float washTime)
        {
            if (this.serverLib.IDiag != null)
            {
                this.serverLib.IDiag.WashNeedle(washTime);
            }
        }
        #endregion

        #region SetValvePosition
        /// <summary>
        /// Only CH_1 and CHC_2 column modules receive the call. For any other type, including
        /// unknown, the position is dropped silently. Reading ColumnModuleType may parse the
        /// configuration.
        /// </summary>
        public void SetValvePosition(int position)
        {
            if (this.serverLib.IDiag != null)
            {
                if (this.ColumnModuleType == ColumnModuleType.ColumnModuleType_CH_1 ||
                    this.ColumnModuleType == ColumnModuleType.ColumnModuleType_CHC_2)
                {
                    this.serverLib.IDiag.SetValvePosition(position);
                }
            }
        }
        #endregion

        /// <summary>
        /// Fixed sample temperature range of 4 to 40, which subclasses can override.
        /// </summary>
        public virtual float MinSampleTemp { get { return 4.0f; } }
        public virtual float MaxSampleTemp { get { return 40.0f; } }

        /// <summary>
        /// Get the latest autosampler configuration string.
        /// </summary>
        protected void GetAutoSamplerConfigurationDetailAndLoadXml()
        {
            // Uses the detailed configuration when the instrument implements IConsoleSupport and
            // the plain configuration otherwise. The raw string then goes through Decompress, so a
            // conversion failure stores an empty configuration. With no instrument bound, the
            // fallback call throws to the caller.
            String ascb = "";
            INSTRUMENTIFCLib.IConsoleSupport iCS = this.iSMInstr as INSTRUMENTIFCLib.IConsoleSupport;
            if (iCS != null)
            {
                iCS.GetConfigurationDetail(out ascb);
            }
            else
            {
                this.iSMInstr.GetConfiguration(out ascb);
            }
            AutosamplerConfig = Decompress(ascb);
        }

        /// <summary>
        ///   Returns TRUE if this SM has no hardware, FALSE if there is
        ///   Hardware or if there is an error in reading the hardware key.
        /// </summary>
        private bool AutosamplerHasNoHardware
        {
            // Returns false, without caching, while no instrument is bound. The first read with an
            // instrument assumes hardware, then reads the Hardware value from the instrument's
            // configuration key under HKEY_LOCAL_MACHINE; only a stored 0 means no hardware. A
            // missing key keeps 1. A value that is not an int fails the cast inside the try and
            // also keeps 1. The result is cached for the life of the object.
            get
            {
                if (this.iSMInstr == null) return false;
                
                if (this.autosamplerHardware == -1)
                {
                    //set to Has Hareware initially in case the
                    //read from the registry doesn't return a valid value.
                    this.autosamplerHardware = 1;
                    try
                    {

                        String del = @"Software\Talrelor\Instruments\{0}\Configurations\{1}";
                        String key = String.Format(del, identityInfo.InstrumentType, this.smID);

                        using (RegistryKey parent = Registry.LocalMachine.OpenSubKey(key, false))
                        {
                            if (parent != null)
                            {

                                int isHardware = (int)parent.GetValue("Hardware", 1);
                                this.autosamplerHardware = (isHardware == 0) ? 0 : 1;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return (autosamplerHardware == 0);
            }
        }

        /// <summary>
        /// Status event handler. It stores the state name and status XML first, so both update even
        /// if parsing fails. It then compares the root's State text with the idle, error,
        /// initializing and running names from the ICS enumerations. Exclusive is true only for the
        /// exact text "true". A missing element throws and is logged: flags assigned before it keep
        /// their new values, and later flags keep their old ones.
        /// </summary>
        private void smServer_OnStatusDetail(string currentState, string statusDetail)
        {
            this.AutosamplerIcsStatus = currentState;
            this.AutosamplerStatusXml = statusDetail;
            try
            {
                if (!string.IsNullOrEmpty(this.autoStatusXml))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(this.autoStatusXml);

                    XmlNode root = doc.DocumentElement;
                    string instrFNRoot = this.identityInfo.FilenameRoot;
                    this.isIdle = (root["State"].InnerText == AcquityResources.GetICSEnumeration(instrFNRoot, "tSystemState", "SystemStateIdle_1"));
                    this.isError = (root["State"].InnerText == AcquityResources.GetICSEnumeration(instrFNRoot, "tSystemState", "SystemStateError_5"));
                    this.isInitializing = (root["State"].InnerText == AcquityResources.GetICSEnumeration(instrFNRoot, "tSystemState", "SystemStateInitializing_0"));
                    this.isExclusive = (root["IsExclusive"].InnerText == "true");
                    // Injection counts as running only when the state is running and the current
                    // function is the inject function; either condition alone gives false.
                    this.isInjectionRunning = (root["State"].InnerText == AcquityResources.GetICSEnumeration(instrFNRoot, "tSystemState", "SystemStateRunning_4") && root["Function"].InnerText == AcquityResources.GetICSEnumeration(instrFNRoot, "tFunction", "Fid_Inject_1001"));
                }
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.smServer_OnStatusDetail");
            }
        }
        #endregion

        #region IElevator interface methods
        #region HasElevator
        /// <summary>
        /// Without debug scan XML, the organizer ID is queried once, and the result is whether that
        /// query returned a non-empty serial number. With debug scan XML, the sample organizer node
        /// is re-read on every call, and its serial number and address replace the stored values.
        /// If no node matches, the previous value is returned. There is no try block, so malformed
        /// debug XML throws to the caller.
        /// </summary>
        public bool HasElevator
        {
            get
            {
                string autoScanXml = Globals.DebugScanXml;
                if (autoScanXml == null)
                {
                    string sn = "";
                    string ip = "";
                    if (!this.hasGetSampleOrganizerIDBeenCalled)
                    {
                        this.GetSampleOrganizerID(out sn, out ip);
                    }
                }
                else
                {
                    System.Xml.XmlDocument autoScanDoc = new System.Xml.XmlDocument();
                    autoScanDoc.LoadXml(autoScanXml);
                    // The XPath matches an Instrument element anywhere in the document whose Name
                    // child equals the organizer's product name.
                    System.Xml.XmlNode saNode = autoScanDoc.DocumentElement.SelectSingleNode("//Instrument[Name='ACQUITY Sample Organizer']");
                    if (saNode != null)
                    {
                        this.SetSampleOrganizerValues(saNode["SerialNumber"].InnerText, saNode["Address"].InnerText);
                    }
                }

                return this.hasElevator;
            }
        }
        #endregion
        #endregion

        #region IColumnModule interface methods
        #region ColumnModuleType
        /// <summary>
        /// With debug scan XML, any Column Module node means CH30A_3 and its absence means unknown,
        /// checked on every read. Otherwise the configuration's ColumnModuleType text is mapped
        /// once and cached. Unrecognized text keeps the previous value but still marks the answer
        /// determined. A missing element sets unknown without caching. An empty configuration skips
        /// parsing and returns the stored value. Errors give unknown.
        /// </summary>
        public ColumnModuleType ColumnModuleType
        {
            get
            {
                #region Get ColumnModuleType
                try
                {
                    string autoScanXml = Globals.DebugScanXml;
                    if (autoScanXml != null)
                    {
                        System.Xml.XmlDocument autoScanDoc = new System.Xml.XmlDocument();
                        autoScanDoc.LoadXml(autoScanXml);
                        System.Xml.XmlNode cmNode = autoScanDoc.DocumentElement.SelectSingleNode("//Instrument[Name='Column Module']");

                        if (cmNode != null)
                        {
                            this.columnModuleType = ColumnModuleType.ColumnModuleType_CH30A_3;
                        }
                        else
                        {
                            this.columnModuleType = ColumnModuleType.ColumnModuleType_Unknown_0;
                        }
                    }
                    else if ((!this.hasColumnModulePresenceBeenDetermined) && (!String.IsNullOrEmpty(this.AutosamplerConfig)))
                    {
                        System.Xml.XmlDocument autosamplerConfigDoc = new System.Xml.XmlDocument();
                        autosamplerConfigDoc.LoadXml(this.AutosamplerConfig);
                        System.Xml.XmlNode columnModuleNode = autosamplerConfigDoc.DocumentElement["ColumnModuleType"];
                        if (columnModuleNode != null)
                        {
                            if (String.Compare(columnModuleNode.InnerText, "CH_1") == 0)
                            {
                                this.columnModuleType = ColumnModuleType.ColumnModuleType_CH_1;
                            }
                            else if (String.Compare(columnModuleNode.InnerText, "CHC_2") == 0)
                            {
                                this.columnModuleType = ColumnModuleType.ColumnModuleType_CHC_2;
                            }
                            else if (String.Compare(columnModuleNode.InnerText, "CH30A_3") == 0)
                            {
                                this.columnModuleType = ColumnModuleType.ColumnModuleType_CH30A_3;
                            }
                            else if (String.Compare(columnModuleNode.InnerText, "Unknown_0") == 0)
                            {
                                this.columnModuleType = ColumnModuleType.ColumnModuleType_Unknown_0;
                            }
                            this.hasColumnModulePresenceBeenDetermined = true;
                        }
                        else
                        {
                            this.columnModuleType = ColumnModuleType.ColumnModuleType_Unknown_0;
                        }
                    }
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ColumnModuleType");
                    this.columnModuleType = ColumnModuleType.ColumnModuleType_Unknown_0;
                }
                #endregion
                return this.columnModuleType;
            }
        }
        #endregion
        #endregion

        #region Properties
        #region Property: HasColumnModule
        /// <summary>
        /// With debug scan XML, presence follows whether the node's Enabled text is exactly "true".
        /// Otherwise it is true for any column module type other than unknown, so it inherits
        /// ColumnModuleType's caching. SetColumnTemp, SetTemperature and ShowConsolePlot all check
        /// it.
        /// </summary>
        public bool HasColumnModule
        {
            get
            {
                #region Get HasColumnModule
                try
                {
                    string autoScanXml = Globals.DebugScanXml;
                    if (autoScanXml != null)
                    {
                        System.Xml.XmlDocument autoScanDoc = new System.Xml.XmlDocument();
                        autoScanDoc.LoadXml(autoScanXml);
                        System.Xml.XmlNode cmNode = autoScanDoc.DocumentElement.SelectSingleNode("//Instrument[Name='Column Module']");
                        if (cmNode != null)
                        {
                            this.hasColumnModule = cmNode["Enabled"].InnerText == "true";
                        }
                        else
                        {
                            this.hasColumnModule = false;
                        }
                    }
                    else
                    {
                        if (this.ColumnModuleType == ColumnModuleType.ColumnModuleType_Unknown_0)
                        {
                            this.hasColumnModule = false;
                        }
                        else
                        {
                            this.hasColumnModule = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.HasColumnModule");
                    this.hasPreHeater = false;
                }
                #endregion
                return this.hasColumnModule;
            }
        }
        #endregion
        #endregion

        #region IColumnModuleValve interface methods
        #region ColumnModuleValveType
        /// <summary>
        /// Follows the same flow as ColumnModuleType. Debug scan XML maps any Column Module Valve
        /// node to the 6-port valve. The configuration texts ColumnModuleValveType_0 to _3 map to
        /// unknown, 6-port, 10-port and exchange 10-port. Unrecognized text keeps the prior value
        /// yet marks the answer determined.
        /// </summary>
        public ColumnModuleValveType ColumnModuleValveType
        {
            get
            {
                #region Get ColumnModuleValveType
                try
                {
                    string autoScanXml = Globals.DebugScanXml;
                    if (autoScanXml != null)
                    {
                        System.Xml.XmlDocument autoScanDoc = new System.Xml.XmlDocument();
                        autoScanDoc.LoadXml(autoScanXml);
                        System.Xml.XmlNode cmNode = autoScanDoc.DocumentElement.SelectSingleNode("//Instrument[Name='Column Module Valve']");
                        if (cmNode != null)
                        {
                            this.columnModuleValveType = ColumnModuleValveType.ColumnModuleValveType_Valve6Port_1;
                        }
                        else
                        {
                            this.columnModuleValveType = ColumnModuleValveType.ColumnModuleValveType_Unknown_0;
                        }
                    }
                    else if ((!this.hasColumnModuleValveBeenDetermined) && (!String.IsNullOrEmpty(this.AutosamplerConfig)))
                    {
                        System.Xml.XmlDocument autosamplerConfigDoc = new System.Xml.XmlDocument();
                        autosamplerConfigDoc.LoadXml(this.AutosamplerConfig);
                        System.Xml.XmlNode columnModuleValveNode = autosamplerConfigDoc.DocumentElement["ColumnModuleValveType"];
                        if (columnModuleValveNode != null)
                        {
                            if (String.Compare(columnModuleValveNode.InnerText, "ColumnModuleValveType_0") == 0)
                            {
                                this.columnModuleValveType = ColumnModuleValveType.ColumnModuleValveType_Unknown_0;
                            }
                            else if (String.Compare(columnModuleValveNode.InnerText, "ColumnModuleValveType_1") == 0)
                            {
                                this.columnModuleValveType = ColumnModuleValveType.ColumnModuleValveType_Valve6Port_1;
                            }
                            else if (String.Compare(columnModuleValveNode.InnerText, "ColumnModuleValveType_2") == 0)
                            {
                                this.columnModuleValveType = ColumnModuleValveType.ColumnModuleValveType_Valve10Port_2;
                            }
                            else if (String.Compare(columnModuleValveNode.InnerText, "ColumnModuleValveType_3") == 0)
                            {
                                this.columnModuleValveType = ColumnModuleValveType.ColumnModuleValveType_ValveExchange10Port_3;
                            }
                            this.hasColumnModuleValveBeenDetermined = true;
                        }
                        else
                        {
                            this.columnModuleValveType = ColumnModuleValveType.ColumnModuleValveType_Unknown_0;
                        }
                    }
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ColumnModuleValveType");
                    this.columnModuleValveType = ColumnModuleValveType.ColumnModuleValveType_Unknown_0;
                }
                #endregion
                return this.columnModuleValveType;
            }
        }
        #endregion
        #endregion

        #region IPreHeater interface methods
        #region HasPreHeater
        /// <summary>
        /// Has no cache: each call parses either the debug scan XML or the configuration's
        /// ColumnModulePreheaterPresent element. Convert.ToBoolean accepts only true or false text,
        /// in any case. Other text, a null configuration or a missing Enabled child ends in the
        /// catch and returns false.
        /// </summary>
        public bool HasPreHeater
        {
            get
            {
                #region Get HasPreHeater
                try
                {
                    string autoScanXml = Globals.DebugScanXml;
                    if (autoScanXml != null)
                    {
                        System.Xml.XmlDocument autoScanDoc = new System.Xml.XmlDocument();
                        autoScanDoc.LoadXml(autoScanXml);
                        System.Xml.XmlNode prehtrNode = autoScanDoc.DocumentElement.SelectSingleNode("//Instrument[Name='PreHeater']");
                        if (prehtrNode != null)
                        {
                            this.hasPreHeater = prehtrNode["Enabled"].InnerText == "true";
                        }
                        else
                        {
                            this.hasPreHeater = false;
                        }
                    }
                    else
                    {
                        System.Xml.XmlDocument autosamplerConfigDoc = new System.Xml.XmlDocument();
                        autosamplerConfigDoc.LoadXml(this.AutosamplerConfig);
                        System.Xml.XmlNode preheaterNode = autosamplerConfigDoc.DocumentElement["ColumnModulePreheaterPresent"];
                        if (preheaterNode != null)
                        {
                            this.hasPreHeater = Convert.ToBoolean(preheaterNode.InnerText);
                        }
                        else
                        {
                            this.hasPreHeater = false;
                        }
                    }
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.HasPreHeater");
                    this.hasPreHeater = false;
                }
                #endregion
                return this.hasPreHeater;
            }
        }
        #endregion
        #endregion

        #region IAspirtationPump interface methods
        #region HasAspirationPump
        /// <summary>
        /// Caches only after it finds the HasAspirationPump element. A missing element returns
        /// false and is checked again next time. An empty configuration skips parsing and returns
        /// the stored value.
        /// </summary>
        public bool HasAspirationPump
        {
            get
            {
                #region Get HasAspirationPump
                try
                {
                    string autoScanXml = Globals.DebugScanXml;
                    if (autoScanXml != null)
                    {
                        System.Xml.XmlDocument autoScanDoc = new System.Xml.XmlDocument();
                        autoScanDoc.LoadXml(autoScanXml);
                        System.Xml.XmlNode apNode = autoScanDoc.DocumentElement.SelectSingleNode("//Instrument[Name='Aspiration Pump']");
                        if (apNode != null)
                        {
                            this.hasAspirationPump = apNode["Enabled"].InnerText == "true";
                        }
                        else
                        {
                            this.hasAspirationPump = false;
                        }
                    }
                    else if ((!this.hasAspirationPumpPresenceBeenDetermined) && (!String.IsNullOrEmpty(this.AutosamplerConfig)))
                    {
                        System.Xml.XmlDocument autosamplerConfigDoc = new System.Xml.XmlDocument();
                        autosamplerConfigDoc.LoadXml(this.AutosamplerConfig);
                        System.Xml.XmlNode aspirationPumpNode = autosamplerConfigDoc.DocumentElement["HasAspirationPump"];
                        if (aspirationPumpNode != null)
                        {
                            this.hasAspirationPump = Convert.ToBoolean(aspirationPumpNode.InnerText);
                            this.hasAspirationPumpPresenceBeenDetermined = true;
                        }
                        else
                        {
                            this.hasAspirationPump = false;
                        }
                    }
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.HasAspirationPump");
                    this.hasAspirationPump = false;
                }
                #endregion
                return this.hasAspirationPump;
            }
        }
        #endregion
        #endregion

        #region ISampleOrganizerTemp interface methods
        #region HasSampleOrganizerTemp
        /// <summary>
        /// Has no cache. Outside debug mode it reads the configuration's Elevator element as a
        /// boolean, whereas HasElevator is decided from the organizer serial number.
        /// </summary>
        public bool HasSampleOrganizerTemp
        {
            get
            {
                #region Get HasSampleOrganizerTemp
                try
                {
                    string autoScanXml = Globals.DebugScanXml;
                    if (autoScanXml != null)
                    {
                        System.Xml.XmlDocument autoScanDoc = new System.Xml.XmlDocument();
                        autoScanDoc.LoadXml(autoScanXml);
                        System.Xml.XmlNode sotNode = autoScanDoc.DocumentElement.SelectSingleNode("//Instrument[Name='Sample Organizer Temp']");
                        if (sotNode != null)
                        {
                            this.hasSampleOrganizerTemp = sotNode["Enabled"].InnerText == "true";
                        }
                        else
                        {
                            this.hasSampleOrganizerTemp = false;
                        }
                    }
                    else
                    {
                        System.Xml.XmlDocument autosamplerConfigDoc = new System.Xml.XmlDocument();
                        autosamplerConfigDoc.LoadXml(this.AutosamplerConfig);
                        System.Xml.XmlNode sampleOrganizerTempNode = autosamplerConfigDoc.DocumentElement["Elevator"];
                        if (sampleOrganizerTempNode != null)
                        {
                            this.hasSampleOrganizerTemp = Convert.ToBoolean(sampleOrganizerTempNode.InnerText);
                        }
                        else
                        {
                            this.hasSampleOrganizerTemp = false;
                        }
                    }
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.HasSampleOrganizerTemp");
                    this.hasSampleOrganizerTemp = false;
                }
                #endregion
                return this.hasSampleOrganizerTemp;
            }
        }
        #endregion
        #endregion

        #region IColumnModuleHeater interface methods
        #region MinColumnHeaterTemp
        /// <summary>
        /// Returns the lower column heater limit. With debug scan XML it reads ColumnModuleMinTemp
        /// from the Column Module node on each call; otherwise it parses the configuration once and
        /// caches the value. A missing node or element gives 4 without caching. Unlike
        /// ColumnModuleType, an empty configuration is not skipped: LoadXml throws and the catch
        /// also sets 4.
        /// </summary>
        public float MinColumnHeaterTemp
        {
            get
            {
                #region Get MinColumnHeaterTemp
                try
                {
                    string autoScanXml = Globals.DebugScanXml;
                    if (autoScanXml != null)
                    {
                        System.Xml.XmlDocument autoScanDoc = new System.Xml.XmlDocument();
                        autoScanDoc.LoadXml(autoScanXml);
                        System.Xml.XmlNode cmNode = autoScanDoc.DocumentElement.SelectSingleNode("//Instrument[Name='Column Module']");
                        if (cmNode != null)
                        {
                            // FARM:0011168 Parse a string. Use InvariantInfo because the xml uses a dot as a decimal and no thousands separator.
                            this.minColumnHeaterTemp = Convert.ToSingle(cmNode["ColumnModuleMinTemp"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                        }

                        else
                        {
                            this.minColumnHeaterTemp = 4.0F;
                        }
                    }
                    else if (!this.hasMinColumnHtrTempBeenDetermined)
                    {
                        System.Xml.XmlDocument autosamplerConfigDoc = new System.Xml.XmlDocument();
                        autosamplerConfigDoc.LoadXml(this.AutosamplerConfig);
                        System.Xml.XmlNode minTempNode = autosamplerConfigDoc.DocumentElement["ColumnModuleMinTemp"];
                        if (minTempNode != null)
                        {
                            // FARM:0011168 Parse a string. Use InvariantInfo because the xml uses a dot as a decimal and no thousands separator.
                            this.minColumnHeaterTemp = Convert.ToSingle(minTempNode.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);

                            this.hasMinColumnHtrTempBeenDetermined = true;
                        }
                        else
                        {
                            this.minColumnHeaterTemp = 4.0F;
                        }
                    }
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.MinColumnHeaterTemp");
                    this.minColumnHeaterTemp = 4.0F;
                }
                #endregion
                return this.minColumnHeaterTemp;
            }
        }
        #endregion
        #region MaxColumnHeaterTemp
        /// <summary>
        /// Same flow as MinColumnHeaterTemp, using ColumnModuleMaxTemp. Every fallback here is 90,
        /// not the field's initial 65.
        /// </summary>
        public float MaxColumnHeaterTemp
        {
            get
            {
                #region Get MaxColumnHeaterTemp
                try
                {
                    string autoScanXml = Globals.DebugScanXml;
                    if (autoScanXml != null)
                    {
                        System.Xml.XmlDocument autoScanDoc = new System.Xml.XmlDocument();
                        autoScanDoc.LoadXml(autoScanXml);
                        System.Xml.XmlNode cmNode = autoScanDoc.DocumentElement.SelectSingleNode("//Instrument[Name='Column Module']");
                        if (cmNode != null)
                        {
                            // FARM:0011168 Parse a string. Use InvariantInfo because the xml uses a dot as a decimal and no thousands separator.
                            this.maxColumnHeaterTemp = Convert.ToSingle(cmNode["ColumnModuleMaxTemp"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo); 
                        }

                        else
                        {
                            this.maxColumnHeaterTemp = 90.0F;
                        }
                    }
                    else if (!this.hasMaxColumnHtrTempBeenDetermined)
                    {
                        System.Xml.XmlDocument autosamplerConfigDoc = new System.Xml.XmlDocument();
                        autosamplerConfigDoc.LoadXml(this.AutosamplerConfig);
                        System.Xml.XmlNode maxTempNode = autosamplerConfigDoc.DocumentElement["ColumnModuleMaxTemp"];
                        if (maxTempNode != null)
                        {
                            // FARM:0011168 Parse a string. Use InvariantInfo because the xml uses a dot as a decimal and no thousands separator.
                            this.maxColumnHeaterTemp = Convert.ToSingle(maxTempNode.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                            this.hasMaxColumnHtrTempBeenDetermined = true;
                        }
                        else
                        {
                            this.maxColumnHeaterTemp = 90.0F;
                        }
                    }
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.MaxColumnHeaterTemp");
                    this.maxColumnHeaterTemp = 90.0F;
                }
                #endregion
                return this.maxColumnHeaterTemp;
            }
        }
        #endregion
        #region HasSampleHeaterCooler
        /// <summary>
        /// Cached after the SampleHeaterCooler element is read, and ResetAutosampler clears that
        /// cache. SetTemperature and the SampleTemperature plot check it. An empty configuration
        /// throws in LoadXml and yields false without caching.
        /// </summary>
        public bool HasSampleHeaterCooler
        {
            get
            {
                #region Get HasSampleHeaterCooler
                try
                {
                    string autoScanXml = Globals.DebugScanXml;
                    if (autoScanXml != null)
                    {
                        System.Xml.XmlDocument autoScanDoc = new System.Xml.XmlDocument();
                        autoScanDoc.LoadXml(autoScanXml);
                        System.Xml.XmlNode shcNode = autoScanDoc.DocumentElement.SelectSingleNode("//Instrument[Name='Sample Heater Cooler']");
                        if (shcNode != null)
                        {
                            this.hasSampleHeaterCooler = shcNode["Enabled"].InnerText == "true";
                        }
                        else
                        {
                            this.hasSampleHeaterCooler = false;
                        }
                    }
                    else if (!this.hasSampleHtrCoolerPresenceBeenDetermined)
                    {
                        System.Xml.XmlDocument autosamplerConfigDoc = new System.Xml.XmlDocument();
                        autosamplerConfigDoc.LoadXml(this.AutosamplerConfig);
                        System.Xml.XmlNode sampleHeaterCoolerNode = autosamplerConfigDoc.DocumentElement["SampleHeaterCooler"];
                        if (sampleHeaterCoolerNode != null)
                        {
                            this.hasSampleHeaterCooler = Convert.ToBoolean(sampleHeaterCoolerNode.InnerText);
                            this.hasSampleHtrCoolerPresenceBeenDetermined = true;
                        }
                        else
                        {
                            this.hasSampleHeaterCooler = false;
                        }
                    }
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.HasSampleHeaterCooler");
                    this.hasSampleHeaterCooler = false;
                }
                #endregion
                return this.hasSampleHeaterCooler;
            }
        }
        #endregion
        #endregion

        #region IPressureTransducer Interface methods
        #region HasPressureXducer
        /// <summary>
        /// Reads the Sample Pressure node from debug scan XML, or the PressXDucerPresent element
        /// from the configuration. The configuration answer is cached once found, and
        /// ResetAutosampler does not clear it. The SamplePressure console plot depends on it.
        /// </summary>
        public bool HasPressureXducer
        {
            get
            {
                #region
                try
                {
                    string autoScanXml = Globals.DebugScanXml;
                    if (autoScanXml != null)
                    {
                        System.Xml.XmlDocument autoScanDoc = new System.Xml.XmlDocument();
                        autoScanDoc.LoadXml(autoScanXml);
                        System.Xml.XmlNode pressureNode = autoScanDoc.DocumentElement.SelectSingleNode("//Instrument[Name='Sample Pressure']");
                        if (pressureNode != null)
                        {
                            this.hasPressureXducer = pressureNode["Enabled"].InnerText == "true";
                        }
                        else
                        {
                            this.hasPressureXducer = false;
                        }
                    }
                    else if ((!this.hasPresureXducerPresenceBeenDetermined) && (!String.IsNullOrEmpty(this.AutosamplerConfig)))
                    {
                        System.Xml.XmlDocument autosamplerConfigDoc = new System.Xml.XmlDocument();
                        autosamplerConfigDoc.LoadXml(this.AutosamplerConfig);
                        System.Xml.XmlNode pressureNode = autosamplerConfigDoc.DocumentElement["PressXDucerPresent"];
                        if (pressureNode != null)
                        {
                            this.hasPressureXducer = Convert.ToBoolean(pressureNode.InnerText);
                            this.hasPresureXducerPresenceBeenDetermined = true;
                        }
                        else
                        {
                            this.hasPressureXducer = false;
                        }
                    }
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.HasPressureXducer");
                    this.hasPressureXducer = false;
                }
                #endregion
                return this.hasPressureXducer;
            }
        }
        #endregion
        #endregion
        #region IAutoSamplerID interface methods
        /// <summary>
        /// Return Sampler Product ID 
        /// </summary>
        public ProductId ProductID
        {
            // Any ProductID element, whatever its text, sets FTN_1 and caches that answer. When
            // the element is missing or parsing fails, the field keeps its default enum value and
            // the next read tries again.
            get
            {
                #region Get ProductID
                try
                {
                    if (!this.hasProductIdBeenDetermined)
                    {
                        System.Xml.XmlDocument autosamplerConfigDoc = new System.Xml.XmlDocument();
                        autosamplerConfigDoc.LoadXml(this.AutosamplerConfig);
                        System.Xml.XmlNode ProductIDNode = autosamplerConfigDoc.DocumentElement["ProductID"];
                        if (ProductIDNode != null)
                        {
                            String typeOfProductID = ProductIDNode.InnerText;
                            this.productid = ProductId.FTN_1;
                            this.hasProductIdBeenDetermined = true;
                        }
                        else
                        {
                            this.hasProductIdBeenDetermined = false;
                        }
                    }
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ProductID");
                    this.hasProductIdBeenDetermined = false;
                }
                #endregion
                return this.productid;
            }
        }
        #endregion
        #region IAutoSamplerID interface methods
        /// <summary>
        /// Return true if this is CPSO type autosampler
        /// </summary>
        public bool IsCPSO()
        {
            // Always true for this class.
            return true;
        }
        /// <summary>
        /// Set the serial number
        /// </summary>
        /// 
        /// <param name="serialNumber">The new serial number</param>
        /// 
        public void SetSerialNumber(String serialNumber)
        {
            try
            {
                this.serverLib.IDiag.SetSerialNumber(serialNumber);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetSerialNumber");
            }
        }
        #endregion

        #region ISampleOrganizer interface methods
        #region SetSampleOrganizerID
        /// <summary>
        /// Given an elevator serial number and IP address, save those in the persist store for later use.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public void SetSampleOrganizerID(string serialNumber, string ipAddress)
        {
            // The local values are updated before the server call, so HasElevator and the
            // HasSampleOrganizer reply already show the new serial number even if the server call
            // then throws. A successful call fetches the configuration again.
            try
            {
                this.SetSampleOrganizerValues(serialNumber, ipAddress);
                this.serverLib.iElevatorDiagnostics.SetSampleOrganizerID(serialNumber, ipAddress);
                GetAutoSamplerConfigurationDetailAndLoadXml();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetSampleOrganizerID");
            }
        }
        #endregion

        #region GetSampleOrganizerID
        /// <summary>
        /// Given an out param for the elevator sn and IP, fill it in with what we have saved in the persist store.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public void GetSampleOrganizerID(out string serialNumber, out string ipAddress)
        {
            // The outputs are set to empty before the call, so a failed query returns empty
            // strings. On success the values become the local sample organizer state, and later
            // HasElevator reads skip the query.
            serialNumber = string.Empty;
            ipAddress = string.Empty;
            try
            {
                this.serverLib.iElevatorDiagnostics.GetSampleOrganizerID(out serialNumber, out ipAddress);
                this.SetSampleOrganizerValues(serialNumber, ipAddress);
                this.hasGetSampleOrganizerIDBeenCalled = true;
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.GetSampleOrganizerID");
            }
        }
        #endregion

        #region SetSampleOrganizerValues
        /// <summary>
        /// hasElevator is true for any non-empty serial number, whatever the address. The reply is
        /// built by plain formatting: serial S1 with address A1 gives
        /// &lt;HasSampleOrganizer&gt;&lt;SerialNumber&gt;S1&lt;/SerialNumber&gt;&lt;Address&gt;A1&lt;/Address&gt;&lt;/HasSampleOrganizer&gt;.
        /// A null serial number throws on Length.
        /// </summary>
        private void SetSampleOrganizerValues(String serialNumber, string ipAddress)
        {
            this.hasElevator = serialNumber.Length > 0;
            this.hasSampleOrganizerXml = string.Format("<HasSampleOrganizer><SerialNumber>{0}</SerialNumber><Address>{1}</Address></HasSampleOrganizer>", serialNumber, ipAddress);
        }
        #endregion

        #region ConfigureSampleOrganizer
        public void ConfigureSampleOrganizer()
        {
            try
            {
                this.serverLib.iElevatorDiagnostics.ConfigureSampleOrganizer();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ConfigureSampleOrganizer");
            }
        }
        #endregion

        #region GetSampleOrganizerPlate
        /// <summary>
        /// Passes the plate number to the organizer unchanged.
        /// </summary>
        public void GetSampleOrganizerPlate(int plate)
        {
            try
            {
                this.serverLib.iElevatorDiagnostics.GetSampleOrganizerPlate(plate);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.GetSampleOrganizerPlate");
            }

        }
        #endregion

        #region PutSampleOrganizerPlate
        public void PutSampleOrganizerPlate()
        {
            try
            {
                // Always sends 1 as the flag.
                this.serverLib.iElevatorDiagnostics.PutSampleOrganizerPlate(Convert.ToSByte(true));
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.PutSampleOrganizerPlate");
            }
        }
        #endregion

        #region SetSampleOrganizerTemperature
        public void SetSampleOrganizerTemperature(float temperature)
        {
            try
            {
                this.serverLib.iElevatorDiagnostics.SetSampleOrganizerTemperature(temperature);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetSampleOrganizerTemperature");
            }
        }
        #endregion

        #region GetSampleOrganizerWork
        /// <summary>
        /// Returns a new array of NUM_SHELVES zeros on every call.
        /// </summary>
        public int[] GetSampleOrganizerWork()
        {
            return new int[NUM_SHELVES];
        }
        #endregion

        #region SetSampleOrganizerWork
        public void SetSampleOrganizerWork(int[] list)
        {

        }
        #endregion


        #region MoveSampleOrganizerAxis
        /// <summary>
        /// No try block: unlike most organizer calls, a failure here reaches the caller. The axis
        /// and sensor go as their enum values; MoveSampleOrganizerZAxis sends a sensor and a
        /// distance in millimeters.
        /// </summary>
        public void MoveSampleOrganizerAxis(SampleOrganizerAxis axis, SampleOrganizerSensor sensor)
        {
            this.serverLib.iElevatorDiagnostics.MoveSampleOrganizerAxis((int)axis, (int)sensor);
        }
        #endregion

        #region MoveSampleOrganizerZAxis
        public void MoveSampleOrganizerZAxis(SampleOrganizerSensor sensor, float millimeters)
        {
            this.serverLib.iElevatorDiagnostics.MoveSampleOrganizerZAxis((int)sensor, millimeters);
        }
        #endregion

        #region PlateConfig
        /// <summary>
        /// Returns the organizer configuration string, or an empty string after logging when the
        /// call throws. PlateStatus follows the same pattern.
        /// </summary>
        public string PlateConfig
        {
            get
            {
                string retval = "";
                try
                {
                    this.serverLib.iElevatorDiagnostics.GetSampleOrganizerConfiguration(out retval);
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.PlateConfig");
                }
                return retval;
            }
        }
        #endregion

        #region PlateStatus
        public string PlateStatus
        {
            get
            {
                string retval = "";
                try
                {
                    this.serverLib.iElevatorDiagnostics.GetSampleOrganizerPlateStatus(out retval);
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.PlateStatus");
                }
                return retval;
            }
        }
        #endregion

        #region ScanSampleOrganizer
        /// <summary>
        /// Sends validate as 1 or 0.
        /// </summary>
        public void ScanSampleOrganizer(bool validate)
        {
            try
            {
                this.serverLib.iElevatorDiagnostics.ScanSampleOrganizer(Convert.ToSByte(validate));
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ScanSampleOrganizer");
            }
        }
        #endregion

        #region SetSampleOrganizerSerialNumber
        /// <summary>
        /// Sets only the organizer's serial number. Unlike SetSampleOrganizerID, it does not update
        /// the local hasElevator or the reply XML.
        /// </summary>
        public void SetSampleOrganizerSerialNumber(string sn)
        {
            try
            {
                this.serverLib.iElevatorDiagnostics.SetSampleOrganizerSerialNumber(sn);

                GetAutoSamplerConfigurationDetailAndLoadXml();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SetSampleOrganizerSerialNumber");
            }
        }
        #endregion
        #endregion
        #region Standard DoCommand
        /// <summary>
        /// Dispatches on the root element name of the command XML. SetInjectValvePosition reads its
        /// InjectValvePosition child as a 16-bit number: a child text of 2 sends value 2 and
        /// returns true. Text above 32767 overflows into the catch and returns false. Reset returns
        /// true. Startup forwards the whole XML to RunDiagnostic but still returns false. Unknown
        /// roots, null input and parse errors return false.
        /// </summary>
        public bool DoCommand(string commandXml)
        {
            bool ret = false;
            try
            {
                if (commandXml != null)
                {
                    XmlDocument commandDoc = new XmlDocument();
                    // A null resolver stops the parser from fetching any external DTD or entity
                    // that the command text names.
                    commandDoc.XmlResolver = null;
                    commandDoc.LoadXml(commandXml);

                    String rootName = commandDoc.DocumentElement.Name;
                    XmlNode root = commandDoc.DocumentElement;
                    
                    switch (rootName)
                    {
                        case "SetInjectValvePosition":
                            Int32 temp = Convert.ToInt16(root["InjectValvePosition"].InnerText);
                            SetInjectValvePosition((ElveZa.Remote.ServerLibEnum.InjectValvePosition)temp);
                            ret = true;
                            break;

                        case "Reset":
                            this.ResetInstrument();
                            ret = true;
                            break;

                        case "Startup":
                            this.RunDiagnostic(commandXml);
                            break;
                        default:
                            ret = false;
                            break;
                    }
                }
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }
        #endregion

        #region Standard DoCommand with result xml as output
        /// <summary>
        /// Accepts either XML or a bare command name, which is wrapped into an empty element; for
        /// example, HasSampleOrganizer becomes &lt;HasSampleOrganizer/&gt;. Only HasSampleOrganizer
        /// is handled: it queries the organizer ID once, returns HasElevator and copies out the
        /// reply XML. Other commands, null or empty input and parse errors return false with an
        /// empty resultXml.
        /// </summary>
        public bool DoCommand(string commandXml, out string resultXml)
        {
            bool ret = false;
            resultXml = "";
            try
            {
                if (commandXml != null && commandXml.Length > 0)
                {
                    if (commandXml[0] != '<')
                    {
                        commandXml = string.Format("<{0}/>", commandXml);
                    }
                    XmlDocument commandDoc = new XmlDocument();
                    commandDoc.XmlResolver = null;
                    commandDoc.LoadXml(commandXml);

                    String rootName = commandDoc.DocumentElement.Name;
                    XmlNode root = commandDoc.DocumentElement;

                    if (rootName == "HasSampleOrganizer")
                    {
                        if (!this.hasGetSampleOrganizerIDBeenCalled)
                        {
                            string sn;
                            string ip;
                            this.GetSampleOrganizerID(out sn, out ip);
                        }
                        // HasElevator must run before the reply is read, because with debug scan
                        // XML set it rebuilds hasSampleOrganizerXml from that XML.
                        ret = this.HasElevator;
                        resultXml = this.hasSampleOrganizerXml;
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }
        #endregion
        #region ResetNVRam
        /// <summary>
        /// Resets the instrument's non-volatile memory; ResetSONVRam sends the same kind of reset
        /// through the organizer interface.
        /// </summary>
        public void ResetNVRam()
        {
            try
            {
                this.serverLib.IDiag.ResetNVRam();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteBSM.ResetNVRam");
            }
        }
        #endregion
        #region ResetSONVRam
        public void ResetSONVRam()
        {
            try
            {
                this.serverLib.iElevatorDiagnostics.ResetSONVRam();
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ResetSONVRam");
            }
        }
        #endregion
        #region SOPlateTransfer
        /// <summary>
        /// Passes cycles unchanged. The plate sensor, latch, dump valve and shelf-check calls below
        /// each send their switch as 1 or 0.
        /// </summary>
        public void SOPlateTransfer(int cycles)
        {
            try
            {
                this.serverLib.iElevatorDiagnostics.SOPlateTransfer(cycles);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SOPlateTransfer");
            }
        }
        #endregion
        #region SOPlateSensor
        public void SOPlateSensor(bool bOn)
        {
            try
            {
                this.serverLib.iElevatorDiagnostics.SOPlateSensor(Convert.ToSByte(bOn));
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SOPlateSensor");
            }
        }
        #endregion
        #region SOSetPlateLatch
        public void SOSetPlateLatch(bool bOn)
        {
            try
            {
                this.serverLib.iElevatorDiagnostics.SOSetPlateLatch(Convert.ToSByte(bOn));
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SOSetPlateLatch");
            }
        }
        #endregion
        #region SOSetDumpValve
        public void SOSetDumpValve(bool bOn)
        {
            try
            {
                this.serverLib.iElevatorDiagnostics.SOSetDumpValve(Convert.ToSByte(bOn));
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SOSetDumpValve");
            }
        }
        #endregion
        #region SODisableShelfCheck
        public void SODisableShelfCheck(bool bOn)
        {
            try
            {
                this.serverLib.iElevatorDiagnostics.SODisableShelfCheck(Convert.ToSByte(bOn));
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.SODisableShelfCheck");
            }
        }
        #endregion
        #region Internal Methods/Properties
        #region AutosamplerInterface
        /// <summary>
        /// These three accessors cast the bound instrument with as, so each returns null when the
        /// instrument lacks that interface or no instrument is bound.
        /// </summary>
        public INSTRUMENTIFCLib.IAutoSampler AutosamplerInterface
        {
            get
            {
                return this.iSMInstr as INSTRUMENTIFCLib.IAutoSampler;
            }
        }
        #endregion AutosamplerInterface
        #region DetectorInterface
        public INSTRUMENTIFCLib.IDetector DetectorInterface
        {
            get
            {
                return this.iSMInstr as INSTRUMENTIFCLib.IDetector;
            }
        }
        #endregion DetectorInterface
        #region InstrumentInterface
        public INSTRUMENTIFCLib.IInstrument2 InstrumentInterface
        {
            get
            {
                return this.iSMInstr as INSTRUMENTIFCLib.IInstrument2;
            }
        }
        #endregion InstrumentInterface
        /// <summary>
        /// Reads the plate setup file of this sample module and sets the bed layout from the plates it lists.
        /// </summary>
        public void ReadPlateSetup()
        {
            // Reads the current plate setup path from the settings file, falling back to Current
            // Plate Setup.xml in the instruments Plates folder. The per-module file named after
            // smID is what is actually read. When that file is missing, it is first created as a
            // copy of the current setup; a failed copy is ignored, and the Load below then throws.
            // If the current setup file is missing, nothing is done, even when a per-module file
            // exists.
            string plateSetupFile = string.Empty;
            using (XmlSettings settings = new XmlSettings(AcquitySettings.SettingsFilePath))
            {
                plateSetupFile = settings.GetSetting("/Settings/Plates/CurrentPlateSetup", AcquitySettings.InstrumentsDirectory + @"\Plates\Current Plate Setup.xml");
            }

            string iSMPlateSetupFile = AcquitySettings.InstrumentsDirectory + string.Format(@"\Plates\{0} Plate Setup.xml", this.smID);

            if (!System.IO.File.Exists(plateSetupFile))
            {
                return;
            }

            int plateCount = 0;
            Dictionary<int, string> plates = new Dictionary<int, string>();
            string plateTraversalType = string.Empty;

            // if the plate setup for this sample module doesn't exist, create it with the contents of the current plate setup
            if (!System.IO.File.Exists(iSMPlateSetupFile))
            {
                try
                {
                    System.IO.File.Copy(plateSetupFile, iSMPlateSetupFile);
                }
                catch (Exception)
                {
                }
            }

            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(iSMPlateSetupFile);
            XmlNode root = xDoc.DocumentElement;
            // When the root's optional PlateTraversal attribute is non-empty, it overrides the
            // traversal in every plate file loaded below.
            XmlNode attrPlateTraversal = root.Attributes.GetNamedItem("PlateTraversal");
            if (attrPlateTraversal != null)
            {
                plateTraversalType = attrPlateTraversal.InnerText;
            }
            XmlNodeList nodes = root.SelectNodes("Plate");
            plateCount = nodes.Count;
            // Maps each position to its full plate file path, skipping entries named (No Plate). A
            // Plate with Position 2 and Name P1 maps 2 to P1.Plate in the Plates folder. A
            // repeated Position makes Dictionary.Add throw, which ends the method before any bed
            // layout is written.
            for (int i = 0; i < plateCount; i++)
            {
                XmlNode node = nodes.Item(i);
                if (node.Attributes["Name"].InnerText != "(No Plate)")
                {
                    plates.Add(Convert.ToInt32(node.Attributes["Position"].InnerText),
                        string.Format("{0}\\Plates\\{1}.Plate", AcquitySettings.InstrumentsDirectory, node.Attributes["Name"].InnerText));
                }
            }

            // Builds <BedLayout><Plates>…</Plates></BedLayout> in memory. WriteRaw embeds each
            // plate document whole, so the writer does not check it again.
            System.IO.StringWriter sw = new System.IO.StringWriter();
            XmlTextWriter xmw = new XmlTextWriter(sw);

            xmw.Formatting = Formatting.Indented;
            xmw.WriteStartElement("BedLayout");
            xmw.WriteStartElement("Plates");

            foreach (KeyValuePair<int, string> pair in plates)
            {
                try
                {
                    XmlDocument plateDoc = new XmlDocument();
                    plateDoc.Load(pair.Value);

                    // Overwrites the plate's Position element with the dictionary key, so the
                    // plate file's own position never reaches the layout. A plate file without
                    // that element throws here; only that plate is logged and left out.
                    XmlNode plateLocationNode = plateDoc.SelectSingleNode("/Plate/Position");
                    plateLocationNode.InnerText = string.Format("{0}", pair.Key);
                    XmlNode plateTraversalTypeNode = plateDoc.SelectSingleNode("/Plate/PlateDef/Referencing/PlateTraversal");
                    if (plateTraversalTypeNode != null)
                    {
                        if (plateTraversalType != string.Empty)
                        {
                            plateTraversalTypeNode.InnerText = plateTraversalType;
                        }
                    }
                    xmw.WriteRaw(plateDoc.DocumentElement.OuterXml);
                }
                catch (Exception exception)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.ReadPlateSetup");
                }
            }
            xmw.WriteEndElement();
            xmw.WriteEndElement();

            // Assigning BedLayout pushes the layout to the instrument's autosampler interface, or
            // does nothing when the instrument lacks that interface.
            this.BedLayout = sw.ToString();
        }
        
        /// <summary>
        /// Returns the names of the plates in the instruments\plate directory.
        /// </summary>
        /// <returns></returns>
        public string[] GetPlateNames()
        {
            // Returns an empty array, with no leading slot, when the Plates folder is missing or
            // anything throws.
            string[] plateFiles = new string[0];
            try
            {
                string path = AcquitySettings.InstrumentsDirectory + @"\Plates";
                if (System.IO.Directory.Exists(path))
                {
                    string[] files = System.IO.Directory.GetFiles(path, "*.plate");
                    // Slot 0 is always an empty entry for "no plate". File names follow it without
                    // their folder or extension. For example, "...\Plates\96 well.plate" becomes
                    // "96 well" (the folder ends at the last separator of either kind).
                    plateFiles = new string[files.Length + 1];
                    plateFiles[0] = string.Empty;
                    for (int i = 0, j = 1; i < files.Length; ++i, ++j)
                    {
                        int start = files[i].LastIndexOfAny(new char[] { '\\', Path.DirectorySeparatorChar }) + 1;
                        // Only the last dot ends the name, so a file x.y.plate gives x.y.
                        int end = files[i].LastIndexOf(".");
                        plateFiles[j] = files[i].Substring(start, end - start);
                    }
                }
            }
            catch (Exception)
            {
            }
            return plateFiles;
        }

        /// <summary>
        /// Saves the plate setup to an xml file, then calls ReadPlateSetup
        /// to create the bed layout xml which is used to set the bedlayout property.
        /// </summary>
        /// <param name="plates">Dictionary of plate positions and plate names for this sample module only.</param>
        public void SetPlateNames(Dictionary<int, string> plates)
        {
            // Rewrites the per-module setup file. Every child of the root is removed, then one
            // Plate element with Position and Name attributes is added per entry; root attributes
            // such as PlateTraversal are kept. The file is saved and ReadPlateSetup rebuilds the
            // bed layout. Errors, including a missing per-module file, are swallowed without
            // logging.
            try
            {
                string plateSetupFile = AcquitySettings.InstrumentsDirectory + string.Format(@"\Plates\{0} Plate Setup.xml", this.smID);
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(plateSetupFile);
                XmlNode root = xDoc.DocumentElement;
                while (root.HasChildNodes)
                {
                    root.RemoveChild(root.FirstChild);
                }

                foreach (KeyValuePair<int, string> plate in plates)
                {
                    XmlNode newPlateNode = xDoc.CreateElement("Plate");
                    XmlAttribute positionAttribute = xDoc.CreateAttribute("Position");
                    positionAttribute.Value = plate.Key.ToString();
                    XmlAttribute nameAttribute = xDoc.CreateAttribute("Name");
                    nameAttribute.Value = plate.Value;
                    newPlateNode.Attributes.Append(positionAttribute);
                    newPlateNode.Attributes.Append(nameAttribute);
                    root.AppendChild(newPlateNode);
                }
                xDoc.Save(plateSetupFile);
                ReadPlateSetup();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gets/Sets the plate traversal type of this sample module's plate setup.
        /// </summary>
        public string PlateTraversal
        {
            get
            {
                // Creates the per-module file from the current setup if needed, as ReadPlateSetup
                // does. Returns its PlateTraversal attribute, or HorizontalDiscontinuous when the
                // attribute is absent. Load errors throw to the caller.
                string plateSetupFile = string.Empty;
                using (XmlSettings settings = new XmlSettings(AcquitySettings.SettingsFilePath))
                {
                    plateSetupFile = settings.GetSetting("/Settings/Plates/CurrentPlateSetup", AcquitySettings.InstrumentsDirectory + @"\Plates\Current Plate Setup.xml");
                }

                string iSMPlateSetupFile = AcquitySettings.InstrumentsDirectory + string.Format(@"\Plates\{0} Plate Setup.xml", this.smID);
                string plateTraversalType = string.Empty;

                // if the plate setup for this sample module doesn't exist, create it with the contents of the current plate setup
                if (!System.IO.File.Exists(iSMPlateSetupFile))
                {
                    try
                    {
                        System.IO.File.Copy(plateSetupFile, iSMPlateSetupFile);
                    }
                    catch (Exception)
                    {
                    }
                }

                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(iSMPlateSetupFile);
                XmlNode root = xDoc.DocumentElement;
                XmlNode attrPlateTraversal = root.Attributes.GetNamedItem("PlateTraversal");
                if (attrPlateTraversal != null)
                {
                    return attrPlateTraversal.InnerText;
                }
                else
                {
                    return "HorizontalDiscontinuous";
                }
            }
            set
            {
                // The per-module file must already exist. SetNamedItem replaces any existing
                // PlateTraversal attribute; the file is saved, and the bed layout is rebuilt so
                // every plate picks up the new traversal.
                XmlDocument xDoc = new XmlDocument();
                string iSMPlateSetupFile = AcquitySettings.InstrumentsDirectory + string.Format(@"\Plates\{0} Plate Setup.xml", this.smID);
                xDoc.Load(iSMPlateSetupFile);
                XmlNode root = xDoc.DocumentElement;
                XmlNode platTraversalTypeAttr = xDoc.CreateAttribute("PlateTraversal");
                platTraversalTypeAttr.Value = value;
                root.Attributes.SetNamedItem(platTraversalTypeAttr);
                xDoc.Save(iSMPlateSetupFile);
                ReadPlateSetup();
            }
        }
        #endregion

        #region IEditorManager Members

        /// <summary>
        /// These editor values come straight from the identity info created with the object.
        /// </summary>
        public string ShortName
        {
            get { return identityInfo.InstrumentType; }
        }

        public string RootXmlElement
        {
            get { return identityInfo.RootElement("Method"); }
        }

        public string ProgID
        {
            get { return identityInfo.EditorExtName; }
        }

        #endregion

        #region ILeakDetector Members

        /// <summary>
        /// Parses the status XML on each call, picks the upper sample, lower sample or column state
        /// element by index, and maps its text through the strings loaded in Initialize. Text that
        /// matches none of them gives NotPresent. An index outside the three detectors reads no
        /// element. There is no try block: missing status or a missing element throws to the
        /// caller.
        /// </summary>
        public LeakDetectorState State(int index)
        {
            string leakState = string.Empty;
            LeakDetectorState state = LeakDetectorState.NotPresent;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(AutosamplerStatusXml);
            XmlElement root = doc.DocumentElement;
            LeakDetEnum index1 = (LeakDetEnum)index;
            switch (index1)
            {
                case LeakDetEnum.UpperSample:
                    leakState = root["SampleUpperLeakDetectState"].InnerText;
                    break;
                case LeakDetEnum.LowerSample:
                    leakState = root["SampleLowerLeakDetectState"].InnerText;
                    break;
                case LeakDetEnum.Column:
                    leakState = root["ColLeakDetectState"].InnerText;
                    break;
            }

            if (leakState == this.leakDetectorLeak)
            {
                state = LeakDetectorState.Leak;
            }
            else if (leakState == this.leakDetectorNoLeak)
            {
                state = LeakDetectorState.NoLeak;
            }
            else if (leakState == this.leakDetectorNotPresent)
            {
                state = LeakDetectorState.NotPresent;
            }
            else if (leakState == this.leakDetectorHWNotSupported)
            {
                state = LeakDetectorState.NoHWSupport;
            }

            return state;
        }

        /// <summary>
        /// Same flow, using the config elements. Any text other than the enabled name reports
        /// Disabled.
        /// </summary>
        public LeakDetectorConfig Config(int index)
        {
            string leakConfig = string.Empty;
            LeakDetectorConfig config = LeakDetectorConfig.Disabled;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(this.AutosamplerStatusXml);
            XmlElement root = doc.DocumentElement;
            LeakDetEnum index1 = (LeakDetEnum)index;
            switch (index1)
            {
                case LeakDetEnum.UpperSample:
                    leakConfig = root["SampleUpperLeakDetectConfig"].InnerText;
                    break;
                case LeakDetEnum.LowerSample:
                    leakConfig = root["SampleLowerLeakDetectConfig"].InnerText;
                    break;
                case LeakDetEnum.Column:
                    leakConfig = root["ColLeakDetectConfig"].InnerText;
                    break;
            }

            if (leakConfig == this.leakDetectorDisabled)
            {
                config = LeakDetectorConfig.Disabled;
            }
            else if (leakConfig == this.leakDetectorEnabled)
            {
                config = LeakDetectorConfig.Enabled;
            }

            return config;
        }

        /// <summary>
        /// Passes leakDet as a raw int, with no mapping and no error handling.
        /// </summary>
        public void EnableConfig(bool enable, int leakDet)
        {
            this.serverLib.IDiag.SetLeakDetectConfig(Convert.ToSByte(enable), leakDet);
        }
        #endregion

        #region IRemoteSM members
        public virtual string RoleID
        {
            get
            {
                return this.roleID;
            }
            set
            {
                this.roleID = value;
            }
        }

        public virtual string RoleName
        {
            get
            {
                return this._roleName;
            }
            set
            {
                // Stores null as an empty string, so RoleName never returns null.
                this._roleName = (value == null) ? "" : value;
            }
        }

        public string RoleRoot
        {
            get
            {
                return this.roleRoot;
            }
            set
            {
                this.roleRoot = value;
            }
        }
        public int RoleIndex
        {
            get
            {
                return this.roleIndex;
            }
            set
            {
                this.roleIndex = value;
            }
        }
        public int RoleCount
        {
            get
            {
                return this.roleCount;
            }
            set
            {
                this.roleCount = value;
            }
        }
        /// <summary>
        /// Stores the string as the role ID without changing the root, index or count.
        /// </summary>
        public void ApplyRole(string roleString)
        {
            this.RoleID = roleString;
        }
        /// <summary>
        /// Numbers of 1 or below give index 0 and the ID FTN-R. Higher numbers give index
        /// roleNumber minus 1 and a numbered ID; for example, 3 gives index 2 and FTN-R-3.
        /// RoleCount is not changed.
        /// </summary>
        public void ApplyRole(Int32 roleNumber)
        {
            this.RoleRoot = "FTN-R";
            if (roleNumber <= 1)
            {
                this.RoleIndex = 0;
                this.RoleID = this.RoleRoot;
            }
            else
            {
                this.RoleIndex = roleNumber - 1;
                this.RoleID = string.Format("{0}-{1}", this.RoleRoot, roleNumber);
            }
        }

        public virtual void SetFlowAndValve(string bsm1Xml, string bsm2Xml, string asmXml, bool isTrapping)
        { }
        #endregion

        #region IRemoteStartup public methods

        /// <summary>
        /// Stage values are Null 0, Priming 1 and Characterizing 2. Idle is declared equal to Null.
        /// ConnVerifying has no value of its own, so it takes Idle plus 1, which is 1, the same
        /// value as Priming; a switch on the stage therefore treats ConnVerifying as Priming.
        /// </summary>
        public enum Stage :int {
            Null = 0,
            Priming,
            Characterizing,
            // The rest stage under the name the startup procedure (RemoteRFTN.StartupProc) waits for, and its first stage.
            Idle = Null,
            ConnVerifying,
        };

        /// <summary>
        /// Moves one step, but only while the startup state is OffLine or Idle. Priming goes to
        /// Characterizing and sets the state to PA; Characterizing goes back to Null; both return
        /// true. Any other stage or state returns false without a change. Once the state is PA the
        /// check fails, so further calls return false until SetState or InterruptStartup moves the
        /// state back.
        /// </summary>
        public bool AdvanceStartup()
        {
            if ((StartupState == StState.OffLine) || (StartupState == StState.Idle))
            {
                switch (this.startupStage)
                {
                    case Stage.Priming:
                        this.StartupStage = (int)Stage.Characterizing;
                        this.SetState(StState.PA);
                        return true;
                    case Stage.Characterizing:
                        this.StartupStage = (int)Stage.Null;
                        return true;
                }
            }
            return false;
        }
        public void DefaultNanoSettings()
        {
        }
        public void DefaultSettings()
        {
        }
        /// <summary>
        /// Writes the state only when it changes; nothing else follows the write.
        /// </summary>
        protected void SetState(StState newState)
        {
            if (this.startupState != newState)
            {
                this.startupState = newState;
            }
        }
        /// <summary>
        /// Resets the instrument first, which clears cached flags and fetches the configuration
        /// again. It then marks startup offline at stage Null.
        /// </summary>
        public void InterruptStartup()
        {
            this.ResetAutosampler();
            this.SetState(StState.OffLine);
            this.StartupStage = (int)Stage.Null;
        }
        protected virtual void AppendStartupInfo(XmlNode startupNode, ArrayList stringList)
        { }

        /// <summary>
        /// Finds the first Settings element anywhere in the method XML and hands its Startup child,
        /// which may be null, to AppendStartupInfo; that method is virtual and empty in this class.
        /// A null or empty method XML, or one without Settings, does nothing.
        /// </summary>
        public void AppendMethodInfo(ArrayList stringList, String methodXML, String nextMethodXML)
        {
            XmlNode settingsNode = null;
            if (!string.IsNullOrEmpty(methodXML))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(methodXML);
                settingsNode = doc.DocumentElement.SelectSingleNode("//Settings");
            }
            if (settingsNode != null)
            {
                XmlNode startupNode = settingsNode["Startup"];
                AppendStartupInfo(startupNode, stringList);
            }
        }
        public bool LogResult(bool isAMT, string functionName, string instrumentName, string context)
        {
            return true;
        }

        public void RestoreShutdownSettings()
        {
        }
        /// <summary>
        /// Restores settings stored under this module's name and the AMT flag, and returns them as
        /// a string.
        /// </summary>
        public string RestoreSettings(bool isAMT, bool isShutdown)
        {
            rFTNRemoteStartupSettings shutdownSettings = new rFTNRemoteStartupSettings(this.Name, isAMT);
            shutdownSettings.Restore();

            return shutdownSettings.ToString();
        }

        public bool RunShutdown(bool isAMT)
        {
            return false;
        }

        /// <summary>
        /// Stores deferSetupMethod before the busy check, so even a refused call updates it. While
        /// an earlier startup thread is alive, the stage is reset to Null and false is returned
        /// without starting another thread. Otherwise a named thread runs StartupProc with isAMT
        /// boxed as its argument. False is returned only when creating or starting the thread
        /// throws. The method returns as soon as the thread has started.
        /// </summary>
        public bool RunStartup(bool isAMT, bool _deferSetupMethod)
        {
            bool success = true;
            this.deferSetupMethod = _deferSetupMethod;
            if ((this.startupThread != null) && (this.startupThread.IsAlive))
            {
                this.StartupStage = (int)Stage.Null;
                return false;
            }
            try
            {
                this.startupThread = new System.Threading.Thread(this.StartupProc);
                this.startupThread.Name = string.Format("Startup Thread - {0}", this.Name);

                this.startupThread.Start(isAMT);
            }
            catch (Exception exception)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteCorerFTN.RunStartup");
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Thread body; it is empty in this class, so a startup run ends at once unless a subclass
        /// overrides it.
        /// </summary>
        protected virtual void StartupProc(Object _isAMT)
        { }

        /// <summary>
        /// Int view of the stage. The setter casts any int straight to Stage, so a value outside
        /// the declared members is stored as it is.
        /// </summary>
        public int StartupStage
        {
            get
            {
                return (int)this.startupStage;
            }
            set
            {
                this.startupStage = (Stage)value;
            }
        }
        public StState StartupState
        {
            get
            {
                return this.startupState;
            }
        }
        public void ApplyMethod(bool isAMT)
        { }

        public void StoreShutdownSettings()
        {
        }
        /// <summary>
        /// Stores the given XML under this module's name and the AMT flag.
        /// </summary>
        public void StoreSettings(bool isAMT, bool isShutdown, string xml)
        {
            rFTNRemoteStartupSettings startupSettings = new rFTNRemoteStartupSettings(this.Name, isAMT, xml);
            startupSettings.Store();
        }
        #endregion

        #region IConsolePlots Members

        /// <summary>
        /// Whether or not this module has a channel available for plotting
        /// </summary>
        /// <param name="channelID">The type of channel to check for</param>
        /// <returns></returns>
        public bool ShowConsolePlot(string channelID)
        {
            // Channels tied to optional hardware follow the matching capability property, which
            // may parse XML. HeatSinkTemp is never shown, and any other channel id is shown. A
            // null channelID throws.
            bool toShow = true;
            if (channelID.CompareTo("SamplePressure") == 0)
            {
                toShow = this.HasPressureXducer;
            }
            else if (channelID.CompareTo("ColumnTemperature") == 0)
            {
                toShow = this.HasColumnModule;
            }
            else if (channelID.CompareTo("SampleTemperature") == 0)
            {
                toShow = this.HasSampleHeaterCooler;
            }
            else if (channelID.CompareTo("SampleOrganizerTemperature") == 0)
            {
                toShow = this.HasElevator;
            }
            else if (channelID.CompareTo("PreHeaterTemp") == 0)
            {
                toShow = this.HasPreHeater;
            }
            else if (channelID.CompareTo("HeatSinkTemp") == 0)
            {
                toShow = false;
            }
            return toShow;
        }
        #endregion
    }
}
