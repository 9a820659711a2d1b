// Stand-in for the column manager's COM server library (AcquityCMServerLib): one column manager
// (column compartment with temperature zones, a column selection valve, eCords on the columns),
// written from the calls the CM driver (077/076) makes. It keeps its state and answers from it:
// the configuration XML (packed two ASCII bytes per UTF-16 char, IcsVersion 1.60), the status
// detail XML and the eCord records. Like the real server it sends its status and channel values to
// the instrument server's status collator once it is identified (it runs inside the server process,
// where the driver creates it, so it writes to the collator's channel buffer directly).
// The hardware it describes comes from HKLM Software\Talrelor\Instruments\ACQ-CM\Configurations\<id>:
// ColumnManagerType (ColumnManagerType_0..4, default ColumnManagerType_1, the 1.0 CM with CM-A) and NumColumns (default 2).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using INSTRUMENTIFCLib;
using Microsoft.Win32;

namespace AcquityCMServerLib
{
    /// <summary>
    /// The eCord (smart column chip) index.
    /// </summary>
    public enum ECordNumber
    {
        ECORD1,
        ECORD2,
        ECORD3,
        ECORD4,
        ECORD5,
        ECORD6,
        ECORD7,
        ECORD8,
    }

    /// <summary>
    /// The column manager's own commands.
    /// </summary>
    public interface ICMDiagnostics
    {
        string GetContext();
        void SetSerialNumber(string serialNumber);
        void VisualID(int seconds);
        void SetUpperModuleEnabled(sbyte enabled);
        void SetLowerModuleEnabled(sbyte enabled);
        void SetPreHeaterConfig(int config, int index);
        void SetCM_ANumColumns(int numColumns);
        void SetTempZone(int zone, float temp);
        void SetTempInactiveZone(int zone, float temp);
        void SetAdvancedMode(sbyte isAdvanced);
        void SetMethodTempToAllColumns(sbyte enable);
        void SetColumnTemp(sbyte on, float temp);
        /// <summary>Record 1: manufacturing data, 2: summary, 3: sample sets and comments.</summary>
        void SCReadData(ECordNumber column, int record, out string data);
        void SCReadFile(ECordNumber column, string filename);
        void SCSetInjCntThreshold(ECordNumber column, int injections);
        void SCSetUserComment(ECordNumber column, string comment);
        void SCGetUserComment(ECordNumber column, out string comment);
        void SetValvePosition(int valve, int position);
        void SetValveType(int valve, int numPositions, int numPorts);
        void SetColumnsMap(int[] columnsMap);
        void SetECordPreferences(sbyte isRequired);
        void ResetNVRam();
        void ResetInstrument();
        void SetValveCyclesCnt(int count);
        void SetValveCyclesThreshold(int count);
        void GetDiagnosticData(out string resultsXml);
        void SetLeakDetectConfig(sbyte enable, int index);
    }

    /// <summary>
    /// The column manager server object.
    /// </summary>
    public class CMServerClass : IInstrument3, ICMDiagnostics
    {
        /// <summary>The ICS enumeration texts the status carries (the same as the ICS resource file's).</summary>
        public const string StateInitializing = "Initializing", StateIdle = "Idle", StateGettingReady = "Getting Ready",
            StateRunning = "Running", StateError = "Error";
        public const string FunctionNone = "None", FunctionRun = "Run";
        public const string NotActive = "Not Active", WaitColumnTemp = "Waiting for column temperature";
        public const string LeakNone = "No Leak", LeakDisabled = "Disabled", LeakEnabled = "Enabled";
        public const string PreHeaterActive = "Active", PreHeaterDisabled = "Disabled";
        /// <summary>The valves by number (the driver's ValveEnum: 1 left, 2 right, 4..6 external) and the ICS texts naming them.</summary>
        static readonly int[] ValveNumbers = { 1, 2, 4, 5, 6 };
        static readonly string[] ValveNames = { "Left", "Right", "External 1", "External 2", "External 3" };

        const float ambient = 25.0f;
        /// <summary>The firmware's checksum, as the module information shows it.</summary>
        public const string Checksum = "0x3C7A";
        const int maxEcords = 8;

        readonly object sync = new object();
        readonly InjectStart injectStart = new InjectStart();
        readonly object sendSync = new object();
        string id = "";
        string exclusiveOwner = null;
        string state = StateIdle;
        string function = FunctionNone;
        string functionText = NotActive;
        string serialNumber = "";
        string columnManagerType = "ColumnManagerType_1";
        int numColumns = 2;

        // Per temperature zone (index: zone number - 1): heater, set point, temperature, holding set point.
        readonly bool[] heaterOn = new bool[maxEcords];
        readonly float[] setPoint = new float[maxEcords];
        readonly float[] temperature = Enumerable.Repeat(ambient, maxEcords).ToArray();
        readonly float[] zoneInactive = new float[maxEcords];
        // Per column (index: column number - 1): its preheater's configuration, 1 active, 2 active but disabled.
        readonly int[] preHeaterConfig = Enumerable.Repeat(1, maxEcords).ToArray();
        int[] columnsMap = new int[] { 0, 0, 1, 0, 2, 0, 0, 0 };
        int valvePosition = 1;
        int valveCycles;
        int valveCyclesThreshold = 30000;
        int cmANumColumns = 2;
        bool upperEnabled = true, lowerEnabled = true, advancedMode, methodTempToAll, eCordRequired, leakDetector = true;
        bool bypass, waste, linked;
        string methodXml = "";
        string[] systemComponents = new string[0];
        readonly int[] injectionThresholds = new int[maxEcords];
        readonly string[] comments = new string[maxEcords];
        readonly Dictionary<int, int[]> valveTypes = new Dictionary<int, int[]>();

        object buffer;
        Timer statusTimer;

        #region IInstrument

        public void Identify(string instrumentId, int timeout)
        {
            lock (sync)
            {
                id = instrumentId;
                int hash = instrumentId.IndexOf('#');
                serialNumber = hash >= 0 ? instrumentId.Substring(hash + 1) : instrumentId;
                try
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Talrelor\Instruments\ACQ-CM\Configurations\" + instrumentId, false))
                    {
                        if (key != null)
                        {
                            columnManagerType = (string)key.GetValue("ColumnManagerType", columnManagerType);
                            numColumns = Convert.ToInt32(key.GetValue("NumColumns", numColumns));
                        }
                    }
                }
                catch (Exception)
                {
                }
                for (int i = 0; i < maxEcords; i++)
                    comments[i] = comments[i] ?? "";
            }
            statusTimer = new Timer(delegate { lock (sync) Tick(); SendStatus(); }, null, 0, 1000);
        }

        public void RequestExclusive(string client, out sbyte granted)
        {
            lock (sync)
            {
                granted = (sbyte)(exclusiveOwner == null || exclusiveOwner == client ? 1 : 0);
                if (granted != 0)
                    exclusiveOwner = client;
            }
            SendStatus();
        }

        public void ReleaseExclusive()
        {
            lock (sync)
                exclusiveOwner = null;
            SendStatus();
        }

        public void GetConfiguration(out string configuration)
        {
            configuration = Pack(ConfigurationXml());
        }

        public void GetStatusDetail(out _InstrStatus status, out sbyte activity, out string statusXml)
        {
            lock (sync)
            {
                status = state == StateError ? _InstrStatus.InstrStatus_Error : _InstrStatus.InstrStatus_Ready;
                activity = (sbyte)(state == StateRunning ? 1 : 0);
                statusXml = StatusXml();
            }
        }

        public void Stop(_InstrStopType stopType)
        {
            injectStart.Disarm();
            lock (sync)
            {
                state = StateIdle;
                function = FunctionNone;
                functionText = NotActive;
            }
            SendStatus();
        }

        /// <summary>
        /// Keeps the method; with initial conditions it takes the method's column temperature and
        /// valve position (SetColumnTemperature/Temperature, ValvePosition).
        /// </summary>
        public void SetupMethod(string methodXml, sbyte applyInitialConditions, sbyte doNotRunEvents, string methodParametersXml)
        {
            injectStart.Method(methodXml);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(methodXml);
            lock (sync)
            {
                this.methodXml = methodXml;
                if (applyInitialConditions == 0)
                    return;
                XmlNode t = doc.SelectSingleNode("//SetColumnTemperature") ?? doc.SelectSingleNode("//Temperature");
                if (t != null)
                {
                    if (t.InnerText.StartsWith("HeaterOff"))
                        SetZones(false, 0);
                    else
                    {
                        float temp = Convert.ToSingle(t.InnerText, CultureInfo.InvariantCulture);
                        SetZones(temp != 0, temp);
                    }
                }
                XmlNode v = doc.SelectSingleNode("//ValvePosition");
                if (v != null)
                {
                    string text = v.InnerText;
                    int p;
                    if (int.TryParse(text.Substring(text.LastIndexOf('_') + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out p))
                        MoveValve(p);
                }
            }
            SendStatus();
        }

        public void RetrieveMethod(out string methodXml)
        {
            lock (sync)
                methodXml = this.methodXml;
        }

        public void RunFunctions(string functionsXml)
        {
        }

        /// <summary>
        /// Takes &lt;SetProperty&gt;&lt;Property name="Bypass|Waste|LinkedMode"&gt;true|false&lt;/Property&gt;&lt;/SetProperty&gt;.
        /// </summary>
        public void SetProperty(string propertyXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(propertyXml);
            lock (sync)
            {
                foreach (XmlElement p in doc.DocumentElement.SelectNodes("Property"))
                {
                    bool value = p.InnerText == "true";
                    switch (p.GetAttribute("name"))
                    {
                        case "Bypass": bypass = value; break;
                        case "Waste": waste = value; break;
                        case "LinkedMode": linked = value; break;
                        default: throw new ArgumentException("Unknown property " + p.GetAttribute("name"));
                    }
                }
            }
            SendStatus();
        }

        /// <summary>
        /// Arms a run of the given length; with an external trigger the column manager waits for TriggerMethod.
        /// </summary>
        public void EnableRun(sbyte waitForExternalTrigger, float runTime)
        {
            lock (sync)
            {
                function = FunctionRun;
                if (waitForExternalTrigger == 0)
                    state = StateRunning;
                else
                    injectStart.Arm(runTime, null);
            }
            SendStatus();
        }

        public void TriggerMethod()
        {
            lock (sync)
                if (!injectStart.Start())
                {
                    function = FunctionRun;
                    state = StateRunning;
                }
            SendStatus();
        }

        public void GetStatus(out _InstrStatus status, out sbyte isExclusive)
        {
            lock (sync)
            {
                status = injectStart.Status(state == StateError ? _InstrStatus.InstrStatus_Error : _InstrStatus.InstrStatus_Ready);
                isExclusive = (sbyte)(exclusiveOwner != null ? 1 : 0);
            }
        }

        public void SetSystemComponents(string systemName, string machineName, int count, string[] instruments)
        {
            lock (sync)
                systemComponents = instruments ?? new string[0];
        }

        /// <summary>At method conditions: every zone's heater is off or the zone is within 0.5 degC of its set point.</summary>
        public void AtMethodConditions(out sbyte atConditions)
        {
            lock (sync)
                atConditions = (sbyte)(Heating() ? 0 : 1);
        }

        /// <summary>The column manager keeps no error list: none is reported.</summary>
        public void GetErrorInfo(out int count, out IntPtr errorInfo)
        {
            count = 0;
            errorInfo = IntPtr.Zero;
        }

        /// <summary>
        /// The method's column temperature and valve position (as XML or as text lines).
        /// </summary>
        public string PrintMethod(string methodXml, string parametersXml, _InstrPrintType printType)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(methodXml);
            if (printType == _InstrPrintType.InstrPrint_xml)
                return doc.OuterXml;
            StringBuilder sb = new StringBuilder();
            foreach (string name in new string[] { "SetColumnTemperature", "Temperature", "ValvePosition" })
            {
                XmlNode n = doc.SelectSingleNode("//" + name);
                if (n != null)
                    sb.Append(name).Append(": ").Append(n.InnerText).Append(printType == _InstrPrintType.InstrPrint_html ? "<br/>" : "\r\n");
            }
            return sb.ToString();
        }

        #endregion

        #region ICMDiagnostics

        public string GetContext()
        {
            lock (sync)
                return string.Format("<Context><ID>{0}</ID><State>{1}</State></Context>", Escape(id), state);
        }

        public void SetSerialNumber(string serialNumber)
        {
            lock (sync)
                this.serialNumber = serialNumber;
        }

        public void VisualID(int seconds)
        {
        }

        public void SetUpperModuleEnabled(sbyte enabled) { lock (sync) upperEnabled = enabled != 0; }
        public void SetLowerModuleEnabled(sbyte enabled) { lock (sync) lowerEnabled = enabled != 0; }

        /// <summary>The preheater of column <paramref name="index"/> (1..8): 1 active, 2 active but disabled.</summary>
        public void SetPreHeaterConfig(int config, int index)
        {
            if (index < 1 || index > maxEcords || config < 1 || config > 2)
                throw new ArgumentOutOfRangeException("index", index, "No such preheater or configuration.");
            lock (sync)
                preHeaterConfig[index - 1] = config;
            SendStatus();
        }

        public void SetCM_ANumColumns(int numColumns) { lock (sync) cmANumColumns = numColumns; }

        /// <summary>
        /// A zone's set point (4..90 degC), 0 for its heater off. The driver writes every slot of its
        /// column map (shutdown, method temperatures), and a slot naming no zone this column manager
        /// has (0 for an empty slot) sets nothing.
        /// </summary>
        public void SetTempZone(int zone, float temp)
        {
            if (temp != 0)
                CheckTemperature(temp);
            lock (sync)
            {
                if (zone < 1 || zone > NumZones)
                    return;
                heaterOn[zone - 1] = temp != 0;
                if (temp != 0)
                    setPoint[zone - 1] = temp;
            }
            SendStatus();
        }

        /// <summary>A zone's holding set point (its temperature while its column is not in use).</summary>
        public void SetTempInactiveZone(int zone, float temp)
        {
            lock (sync)
            {
                if (zone >= 1 && zone <= NumZones)
                    zoneInactive[zone - 1] = temp;
            }
        }

        public void SetAdvancedMode(sbyte isAdvanced) { lock (sync) advancedMode = isAdvanced != 0; }
        public void SetMethodTempToAllColumns(sbyte enable) { lock (sync) methodTempToAll = enable != 0; }

        /// <summary>
        /// Heater on at the set point (4..90 degC) or off, in every zone; the zones reach the set point
        /// over the next status ticks.
        /// </summary>
        public void SetColumnTemp(sbyte on, float temp)
        {
            if (on != 0)
                CheckTemperature(temp);
            lock (sync)
                SetZones(on != 0, temp);
            SendStatus();
        }

        public void SCReadData(ECordNumber column, int record, out string data)
        {
            int c = CheckECord(column);
            lock (sync)
            {
                switch (record)
                {
                    case 1:
                        data = string.Format(CultureInfo.InvariantCulture,
                            "<ColumnManufacturingData><ColumnName>Column {0}</ColumnName><PartNumber>186000{0}</PartNumber>" +
                            "<SerialNumber>{1}C{0}</SerialNumber></ColumnManufacturingData>", c + 1, Escape(serialNumber));
                        break;
                    case 2:
                        data = string.Format(CultureInfo.InvariantCulture,
                            "<ColumnSummary><MaxPressure>0</MaxPressure><MaxTemperature>{0:F1}</MaxTemperature><LastMaxPressure></LastMaxPressure>" +
                            "<LastMaxTemperature></LastMaxTemperature><FirstInjection></FirstInjection><LastInjection></LastInjection>" +
                            "<TotalInjections>0</TotalInjections><TotalSamples>0</TotalSamples><TotalSampleSets>0</TotalSampleSets>" +
                            "<InjectionThreshold>{1}</InjectionThreshold></ColumnSummary>", temperature[ColumnZone - 1], injectionThresholds[c]);
                        break;
                    case 3:
                        data = string.Format("<ColumnSampleSets><SampleSets /><Comment>{0}</Comment></ColumnSampleSets>", Escape(comments[c]));
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("record");
                }
            }
        }

        /// <summary>
        /// Writes the eCord's file set (the column's QC pages) as a zip archive.
        /// </summary>
        public void SCReadFile(ECordNumber column, string filename)
        {
            int c = CheckECord(column);
            using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                foreach (string page in new string[] { "columnQC.html", "batchQC.html" })
                {
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry(page).Open()))
                        w.Write("<html><body><p>Column {0} {1}</p></body></html>", c + 1, page);
                }
            }
        }

        public void SCSetInjCntThreshold(ECordNumber column, int injections)
        {
            int c = CheckECord(column);
            lock (sync)
                injectionThresholds[c] = injections;
        }

        public void SCSetUserComment(ECordNumber column, string comment)
        {
            int c = CheckECord(column);
            lock (sync)
                comments[c] = comment ?? "";
        }

        public void SCGetUserComment(ECordNumber column, out string comment)
        {
            int c = CheckECord(column);
            lock (sync)
                comment = comments[c];
        }

        /// <summary>
        /// Moves the column selection valve: 1..NumColumns selects a column, 0 home, -1 waste,
        /// -2 bypass, -5 none. Each move counts one valve cycle.
        /// </summary>
        public void SetValvePosition(int valve, int position)
        {
            lock (sync)
                MoveValve(position);
            SendStatus();
        }

        public void SetValveType(int valve, int numPositions, int numPorts)
        {
            lock (sync)
                valveTypes[valve] = new int[] { numPositions, numPorts };
        }

        public void SetColumnsMap(int[] columnsMap)
        {
            lock (sync)
                Array.Copy(columnsMap, this.columnsMap, Math.Min(columnsMap.Length, this.columnsMap.Length));
        }

        public void SetECordPreferences(sbyte isRequired) { lock (sync) eCordRequired = isRequired != 0; }

        /// <summary>
        /// Back to the factory settings: heater off, valve home, counters and eCord settings cleared.
        /// </summary>
        public void ResetNVRam()
        {
            lock (sync)
            {
                Array.Clear(heaterOn, 0, heaterOn.Length);
                Array.Clear(setPoint, 0, setPoint.Length);
                valvePosition = 1;
                valveCycles = 0;
                valveCyclesThreshold = 30000;
                advancedMode = methodTempToAll = eCordRequired = bypass = waste = linked = false;
                Array.Clear(zoneInactive, 0, zoneInactive.Length);
                for (int c = 0; c < maxEcords; c++)
                    preHeaterConfig[c] = 1;
                Array.Clear(injectionThresholds, 0, injectionThresholds.Length);
                valveTypes.Clear();
            }
            SendStatus();
        }

        public void ResetInstrument()
        {
            lock (sync)
            {
                state = StateIdle;
                function = FunctionNone;
                functionText = NotActive;
            }
            SendStatus();
        }

        public void SetValveCyclesCnt(int count) { lock (sync) valveCycles = count; }
        public void SetValveCyclesThreshold(int count) { lock (sync) valveCyclesThreshold = count; }

        public void GetDiagnosticData(out string resultsXml)
        {
            lock (sync)
                resultsXml = string.Format(CultureInfo.InvariantCulture,
                    "<DiagnosticData><Item name=\"ColumnTemperature\">{0:F1}</Item><Item name=\"ColumnTemperatureSetPoint\">{1:F1}</Item>" +
                    "<Item name=\"ValveCyclesCounter\">{2}</Item><Item name=\"ValveCyclesThreshold\">{3}</Item></DiagnosticData>",
                    temperature[ColumnZone - 1], SetPoint(ColumnZone), valveCycles, valveCyclesThreshold);
        }

        public void SetLeakDetectConfig(sbyte enable, int index)
        {
            lock (sync)
                leakDetector = enable != 0;
            SendStatus();
        }

        #endregion

        #region state

        void CheckTemperature(float temp)
        {
            if (temp < 4.0f || temp > 90.0f)
                throw new ArgumentOutOfRangeException("temp", temp, "The column temperature must be 4.0 to 90.0 degC.");
        }

        int CheckECord(ECordNumber column)
        {
            int c = (int)column;
            if (c < 0 || c >= numColumns)
                throw new ArgumentOutOfRangeException("column", column, "No eCord at that column.");
            return c;
        }

        void MoveValve(int position)
        {
            if (position > numColumns || position < -5 || position == -4)
                throw new ArgumentOutOfRangeException("position", position, "No such valve position.");
            if (position != valvePosition)
                valveCycles++;
            valvePosition = position;
        }

        /// <summary>
        /// The temperature zones: a CM with CM-A heats each column in its own zone (zone n for column n,
        /// the numbers its column map gives the slots); the other types have one, the compartment.
        /// </summary>
        int NumZones
        {
            get { return columnManagerType == "ColumnManagerType_1" ? Math.Max(1, Math.Min(maxEcords, columnsMap.Max())) : 1; }
        }

        /// <summary>The zone whose temperature is the column temperature: the selected column's (else zone 1).</summary>
        int ColumnZone
        {
            get { return valvePosition >= 1 && valvePosition <= NumZones ? valvePosition : 1; }
        }

        /// <summary>A zone's set point as reported: 0 with its heater off.</summary>
        float SetPoint(int zone)
        {
            return heaterOn[zone - 1] ? setPoint[zone - 1] : 0;
        }

        string TemperatureState(int zone)
        {
            return heaterOn[zone - 1] ? (state == StateGettingReady ? "Heating" : "At Set Point") : "Off";
        }

        void SetZones(bool on, float temp)
        {
            for (int z = 0; z < NumZones; z++)
            {
                heaterOn[z] = on;
                if (on)
                    setPoint[z] = temp;
            }
        }

        /// <summary>A zone's heater is on and the zone is more than 0.5 degC from its set point.</summary>
        bool Heating()
        {
            for (int z = 0; z < NumZones; z++)
                if (heaterOn[z] && Math.Abs(setPoint[z] - temperature[z]) > 0.5f)
                    return true;
            return false;
        }

        /// <summary>
        /// One status tick: each zone moves up to 5 degC toward its target (the set point, or the
        /// ambient with its heater off).
        /// </summary>
        void Tick()
        {
            for (int z = 0; z < NumZones; z++)
            {
                float target = heaterOn[z] ? setPoint[z] : ambient;
                float step = Math.Min(5.0f, Math.Abs(target - temperature[z]));
                temperature[z] += Math.Sign(target - temperature[z]) * step;
            }
            bool waiting = Heating();
            if (state == StateIdle || state == StateGettingReady)
            {
                state = waiting ? StateGettingReady : StateIdle;
                functionText = waiting ? WaitColumnTemp : NotActive;
            }
        }

        static string ValvePositionText(int position)
        {
            switch (position)
            {
                case 0: return "Home";
                case -1: return "Waste";
                case -2: return "Bypass";
                case -3: return "Reservoir";
                case -5: return "None";
                default: return "Column " + position.ToString(CultureInfo.InvariantCulture);
            }
        }

        string StatusXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<ColumnManagerStatus>");
            Element(sb, "State", state);
            Element(sb, "Function", function);
            Element(sb, "FunctionTextID", functionText);
            Element(sb, "IsExclusive", exclusiveOwner != null ? "true" : "false");
            Element(sb, "ColumnTemperatureSetPoint", SetPoint(ColumnZone).ToString("F1", CultureInfo.InvariantCulture));
            Element(sb, "ColumnTemperature", temperature[ColumnZone - 1].ToString("F1", CultureInfo.InvariantCulture));
            Element(sb, "ColumnTemperatureState", TemperatureState(ColumnZone));
            Element(sb, "ValveCurrentPosition", ValvePositionText(valvePosition));
            Element(sb, "ValveCyclesCounter", valveCycles.ToString(CultureInfo.InvariantCulture));
            Element(sb, "ValveCyclesThreshold", valveCyclesThreshold.ToString(CultureInfo.InvariantCulture));
            Element(sb, "NumColumns", numColumns.ToString(CultureInfo.InvariantCulture));
            Element(sb, "NumTemperatureZones", NumZones.ToString(CultureInfo.InvariantCulture));
            Element(sb, "NumECords", numColumns.ToString(CultureInfo.InvariantCulture));
            Element(sb, "UseBypass", bypass ? "true" : "false");
            Element(sb, "UseWaste", waste ? "true" : "false");
            Element(sb, "LinkedColumnsEnabled", linked ? "true" : "false");
            Element(sb, "LeakDetectorState", LeakNone);
            Element(sb, "LeakDetectorConfig", leakDetector ? LeakEnabled : LeakDisabled);
            Element(sb, "LedState", state == StateError ? "Red" : state == StateRunning ? "Green Flashing" : "Green");
            sb.Append("<LedAlarm><Text></Text><Type></Type><TypeValue>0</TypeValue></LedAlarm>");
            Element(sb, "EquilTimeCountdownTimer", "0");
            // The eCords on the columns (state 2: idle, read).
            for (int c = 0; c < numColumns; c++)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "<eCord{0}><eCordState>2</eCordState><eCordManufDataReady>true</eCordManufDataReady>" +
                    "<ColumnName>Column {0}</ColumnName><PartNumber>186000{0}</PartNumber><SerialNumber>{1}C{0}</SerialNumber>" +
                    "<ColumnInjectionCount>0</ColumnInjectionCount><ColumnInjectionCountThreshold>{2}</ColumnInjectionCountThreshold>" +
                    "<SampleCount>0</SampleCount><SampleSetCount>0</SampleSetCount></eCord{0}>", c + 1, Escape(serialNumber), injectionThresholds[c]);
            }
            sb.Append("<TemperatureZones>");
            for (int z = 1; z <= NumZones; z++)
            {
                sb.Append("<Zone>");
                Element(sb, "ZoneTemperature", temperature[z - 1].ToString("F1", CultureInfo.InvariantCulture));
                Element(sb, "ZoneTemperatureSetPoint", SetPoint(z).ToString("F1", CultureInfo.InvariantCulture));
                Element(sb, "ZoneTemperatureState", TemperatureState(z));
                Element(sb, "ZoneHoldingTempSetPoint", zoneInactive[z - 1].ToString("F1", CultureInfo.InvariantCulture));
                sb.Append("</Zone>");
            }
            sb.Append("</TemperatureZones>");
            // The valves' types as SetValveType sets them; unset, the left and right column selection valves have a
            // position for each column (an even count) and 2 ports, and no external valve is fitted. The left and right
            // valves stand at the column selection valve's position, the external valves at 0.
            sb.Append("<Valves2>");
            for (int v = 0; v < ValveNumbers.Length; v++)
            {
                int[] type;
                if (!valveTypes.TryGetValue(ValveNumbers[v], out type))
                    type = v < 2 ? new int[] { numColumns + numColumns % 2, 2 } : new int[] { 0, 0 };
                sb.Append("<Valve>");
                Element(sb, "ID", ValveNames[v]);
                Element(sb, "NumPositions", type[0].ToString(CultureInfo.InvariantCulture));
                Element(sb, "NumPorts", type[1].ToString(CultureInfo.InvariantCulture));
                Element(sb, "CurrentPosition", (v < 2 ? valvePosition : 0).ToString(CultureInfo.InvariantCulture));
                sb.Append("</Valve>");
            }
            sb.Append("</Valves2>");
            // The preheaters, one for each column number: one is fitted at each column the column map places.
            sb.Append("<PreHeaters>");
            for (int c = 1; c <= maxEcords; c++)
            {
                sb.Append("<PH>");
                Element(sb, "PreHeaterConfig", preHeaterConfig[c - 1] == 2 ? PreHeaterDisabled : PreHeaterActive);
                Element(sb, "IsPreHeaterPresent", columnsMap.Contains(c) ? "true" : "false");
                sb.Append("</PH>");
            }
            sb.Append("</PreHeaters>");
            sb.Append("</ColumnManagerStatus>");
            return sb.ToString();
        }

        string ConfigurationXml()
        {
            StringBuilder sb = new StringBuilder();
            lock (sync)
            {
                sb.Append("<ColumnManagerConfiguration>");
                Element(sb, "IcsVersion", "1.60");
                Element(sb, "SerialNumber", serialNumber);
                Element(sb, "FirmwareVersion", "1.60.0");
                Element(sb, "Checksum", Checksum);
                Element(sb, "ColumnManagerType", columnManagerType);
                bool hasCMA = columnManagerType == "ColumnManagerType_1";
                Element(sb, "HasCM-A", hasCMA ? "true" : "false");
                for (int k = 1; k <= 8; k++)
                    Element(sb, "ColumnsMap" + k, columnsMap[k - 1].ToString(CultureInfo.InvariantCulture));
                Element(sb, "CM-ANumColumns", cmANumColumns.ToString(CultureInfo.InvariantCulture));
                Element(sb, "HasCHC-A1", "false");
                Element(sb, "HasCHC-A2", "false");
                Element(sb, "EnabledCHC-A1", upperEnabled ? "true" : "false");
                Element(sb, "EnabledCHC-A2", lowerEnabled ? "true" : "false");
                Element(sb, "HasValves", "true");
                Element(sb, "ValvesDetected", "true");
                Element(sb, "HasPreHeater", "false");
                Element(sb, "IsAdvancedModeSupported", hasCMA ? "true" : "false");
                Element(sb, "IsAdvancedModeEnabled", advancedMode ? "true" : "false");
                Element(sb, "UseBypassSupported", "true");
                Element(sb, "UseWasteSupported", "true");
                Element(sb, "UseNoneSupported", "true");
                Element(sb, "LinkedColumnsSupported", "false");
                Element(sb, "eCordRequired", eCordRequired ? "true" : "false");
                Element(sb, "minColumnManagerTempDegC", "4.0");
                Element(sb, "maxColumnManagerTempDegC", "90.0");
                Element(sb, "IsPrimary", "true");
                sb.Append("</ColumnManagerConfiguration>");
            }
            return sb.ToString();
        }

        static void Element(StringBuilder sb, string name, string value)
        {
            sb.Append('<').Append(name).Append('>').Append(Escape(value)).Append("</").Append(name).Append('>');
        }

        static string Escape(string s)
        {
            return System.Security.SecurityElement.Escape(s ?? "");
        }

        /// <summary>
        /// Packs ASCII text two bytes per UTF-16 char (an odd length is padded with a space).
        /// </summary>
        static string Pack(string xml)
        {
            if (xml.Length % 2 != 0)
                xml += " ";
            return Encoding.Unicode.GetString(Encoding.ASCII.GetBytes(xml));
        }

        /// <summary>
        /// Sends the status detail and the channel values (column temperature, valve position)
        /// to the status collator's buffer for this instrument.
        /// </summary>
        void SendStatus()
        {
            // One status at a time: a status taken before a command is delivered before the command's own, never after it.
            lock (sendSync)
                SendStatusInOrder();
        }

        void SendStatusInOrder()
        {
            string xml;
            string current;
            float temp;
            int position;
            lock (sync)
            {
                if (id == "")
                    return;
                xml = StatusXml();
                current = state == StateError ? _InstrStatus.InstrStatus_Error.ToString() : _InstrStatus.InstrStatus_Ready.ToString();
                temp = temperature[ColumnZone - 1];
                position = valvePosition;
            }
            try
            {
                ElveZa.ChannelBuffer b = buffer as ElveZa.ChannelBuffer;
                if (b == null)
                {
                    b = ElveZa.StatusCollator.TheCollator.CreateChannelBuffer(id, false,
                        new string[] { "Column Temperature", "Valve Position" },
                        new string[] { "ColumnTemp", "ValvePosition" },
                        new int[] { 1000, 1000 },
                        new string[] { "\u00b0C", "" });
                    buffer = b;
                }
                b.OnStatusDetail(current, xml);
                b.OnChannelStatusData(new object[] { new float[] { temp }, new float[] { position } });
            }
            catch (Exception)
            {
                buffer = null;
            }
        }

        #endregion
    }
}
