// Stand-in for the WPC pump system's COM server library (BGMLib): the server object of a system of
// network-attached pump modules, written from the calls the WPC driver (094) makes. The modules are the
// ones the installation configured in the registry (HKLM Software\Talrelor\Instruments\WPrep\Configurations\
// WBGM_1: subkeys BGM<n>, whose default value names a pump configuration "<model>..." with values Model and
// Name, and CFO, PCM, TCM). It keeps each module's state (flow on/off, flow rate, composition, valves) and
// answers from it: the status detail XML, one element per module, and the configuration XML (packed two
// ASCII bytes per UTF-16 char, IcsVersion 1.60). Like the real server it sends its status to the instrument
// server's status collator once it is identified (it runs in the server process, where the driver creates it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Xml;
using INSTRUMENTIFCLib;
using Microsoft.Win32;

namespace BGMLib
{
    /// <summary>
    /// The WPC pump system's server object.
    /// </summary>
    public class BGMServerClass : IInstrument2
    {
        /// <summary>The ICS enumeration texts the status carries (the same as the WPC ICS resource file's).</summary>
        public const string StateInitializing = "Initializing", StateIdle = "Idle", StateRunning = "Running", StateError = "Error";
        public const string FunctionNone = "None", FunctionInjecting = "Injecting";
        public const string FlowUnits = "mL/min";
        public const string ConfigurationKey = @"Software\Talrelor\Instruments\WPrep\Configurations";

        /// <summary>
        /// One pump module: its status element name, display name and state.
        /// </summary>
        class Module
        {
            public string Element, Name, Model;
            public bool Flowing;
            public float Rate = 0.5f;
            public float[] Composition = { 50, 50, 0, 0 };
            public int[] Valves = { 1, 1, 1 };

            /// <summary>Pressure of the flowing module: proportional to its flow (psi per mL/min).</summary>
            public float Pressure
            {
                get { return Flowing ? Rate * 3000.0f : 0.0f; }
            }
        }

        readonly object sync = new object();
        readonly InjectStart injectStart = new InjectStart();
        readonly object sendSync = new object();
        readonly List<Module> modules = new List<Module>();
        string id = "";
        string serialNumber = "";
        string exclusiveOwner = null;
        string state = StateInitializing;
        string function = FunctionNone;
        string method = "";
        string system = "";
        Timer statusTimer;
        object buffer;

        #region IInstrument

        /// <summary>
        /// Connects to the modules the registry configures and starts sending status.
        /// </summary>
        public void Identify(string instrumentId, int timeout)
        {
            lock (sync)
            {
                id = instrumentId;
                int hash = instrumentId.IndexOf('#');
                serialNumber = hash >= 0 ? instrumentId.Substring(hash + 1) : instrumentId;
                ReadModules();
                state = StateIdle;
            }
            statusTimer = new Timer(delegate { SendStatus(); }, null, 0, 1000);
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
                status = IcsStatus();
                activity = (sbyte)(state == StateRunning ? 1 : 0);
                statusXml = StatusXml();
            }
        }

        public void GetStatus(out _InstrStatus status, out sbyte isExclusive)
        {
            lock (sync)
            {
                status = injectStart.Status(IcsStatus());
                isExclusive = (sbyte)(exclusiveOwner != null ? 1 : 0);
            }
        }

        /// <summary>
        /// Every stop ends a run and stops the flow of all pumps.
        /// </summary>
        public void Stop(_InstrStopType stopType)
        {
            injectStart.Disarm();
            lock (sync)
            {
                state = StateIdle;
                function = FunctionNone;
                foreach (Module m in modules)
                    m.Flowing = false;
            }
            SendStatus();
        }

        public void SetupMethod(string methodXml, sbyte applyInitialConditions, sbyte doNotRunEvents, string methodParametersXml)
        {
            injectStart.Method(methodXml);
            lock (sync)
                method = methodXml ?? "";
        }

        public void RetrieveMethod(out string methodXml)
        {
            lock (sync)
                methodXml = method;
        }

        /// <summary>
        /// Runs the pump functions: &lt;Functions&gt;&lt;Pump&gt;&lt;ID&gt;..&lt;/ID&gt;&lt;Flow&gt;On|Off&lt;/Flow&gt;&lt;/Pump&gt;...;
        /// the ID DHCP names every pump on the system's network, any other ID the module of that name.
        /// </summary>
        public void RunFunctions(string functionsXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(functionsXml);
            lock (sync)
            {
                foreach (XmlNode pump in doc.DocumentElement.SelectNodes("Pump"))
                {
                    string pumpId = pump["ID"] == null ? "" : pump["ID"].InnerText;
                    XmlElement flow = pump["Flow"];
                    if (flow == null)
                        continue;
                    foreach (Module m in modules)
                        if (IsPump(m) && (pumpId == "DHCP" || pumpId == m.Element))
                            m.Flowing = flow.InnerText == "On";
                }
            }
            SendStatus();
        }

        public void EnableRun(sbyte waitForExternalTrigger, float runTime)
        {
            lock (sync)
            {
                if (waitForExternalTrigger != 0)
                    injectStart.Arm(runTime, null);
                else
                    StartRun();
            }
            SendStatus();
        }

        public void TriggerMethod()
        {
            lock (sync)
                if (!injectStart.Start())
                    StartRun();
            SendStatus();
        }

        #endregion

        #region IInstrument2

        public void SetSystemComponents(string systemName, string machineName, int count, string[] instruments)
        {
            lock (sync)
                system = systemName;
        }

        /// <summary>
        /// At method conditions: every pump flows and the system is idle.
        /// </summary>
        public void AtMethodConditions(out sbyte atConditions)
        {
            lock (sync)
            {
                bool at = state == StateIdle;
                foreach (Module m in modules)
                    if (IsPump(m))
                        at &= m.Flowing;
                atConditions = (sbyte)(at ? 1 : 0);
            }
        }

        public void GetErrorInfo(out int count, out IntPtr errorInfo)
        {
            count = 0;
            errorInfo = IntPtr.Zero;
        }

        public string PrintMethod(string methodXml, string parametersXml, _InstrPrintType printType)
        {
            if (printType == _InstrPrintType.InstrPrint_xml)
                return methodXml;
            string text;
            lock (sync)
                text = "WPC: " + modules.Count + " module(s)";
            return printType == _InstrPrintType.InstrPrint_html ? "<p>" + Escape(text) + "</p>" : text;
        }

        #endregion

        /// <summary>
        /// The status detail XML, as the collator sends it.
        /// </summary>
        public string statusDetail
        {
            get
            {
                lock (sync)
                    return StatusXml();
            }
        }

        static bool IsPump(Module m)
        {
            return m.Element.StartsWith("BGM") || m.Element.StartsWith("W600") || m.Element.StartsWith("W1525");
        }

        void StartRun()
        {
            state = StateRunning;
            function = FunctionInjecting;
            if (exclusiveOwner == "System")
                exclusiveOwner = null;
        }

        _InstrStatus IcsStatus()
        {
            if (state == StateError)
                return _InstrStatus.InstrStatus_Error;
            if (state == StateRunning)
                return _InstrStatus.InstrStatus_Injecting;
            if (exclusiveOwner != null)
                return _InstrStatus.InstrStatus_EXCLUSIVE;
            return _InstrStatus.InstrStatus_Ready;
        }

        /// <summary>
        /// The modules of the registry configuration: a BGM pump's status element is named after its
        /// model (W600_n, W1525_n) or, for the W2525, after its registry key (BGMn).
        /// </summary>
        void ReadModules()
        {
            modules.Clear();
            using (RegistryKey config = Registry.LocalMachine.OpenSubKey(ConfigurationKey + @"\WBGM_1"))
            {
                if (config == null)
                    return;
                string[] names = config.GetSubKeyNames();
                Array.Sort(names, StringComparer.OrdinalIgnoreCase);
                foreach (string name in names)
                {
                    // Key names without case, as the registry treats them (Mono's gives them in lower case).
                    string sub = name.ToUpperInvariant();
                    using (RegistryKey key = config.OpenSubKey(sub))
                    {
                        if (sub.StartsWith("BGM"))
                        {
                            string pumpConfig = key.GetValue("") as string;
                            if (string.IsNullOrEmpty(pumpConfig))
                                continue;
                            string model = pumpConfig, pumpName = null;
                            using (RegistryKey pump = Registry.LocalMachine.OpenSubKey(ConfigurationKey + "\\" + pumpConfig))
                            {
                                if (pump != null)
                                {
                                    model = pump.GetValue("Model") as string ?? model;
                                    pumpName = pump.GetValue("Name") as string;
                                }
                            }
                            string n = sub.Substring(3);
                            string element = pumpConfig.StartsWith("W600") ? "W600_" + n : pumpConfig.StartsWith("W1525") ? "W1525_" + n : sub;
                            modules.Add(new Module { Element = element, Model = model, Name = pumpName ?? "Pump-" + n });
                        }
                        else if (sub == "CFO" || sub == "PCM" || sub == "TCM")
                            modules.Add(new Module { Element = sub, Model = sub, Name = sub == "CFO" ? "Fluidic Organizer" : sub });
                    }
                }
            }
        }

        string StatusXml()
        {
            StringBuilder sb = new StringBuilder("<WPCStatus>");
            Element(sb, "State", state);
            Element(sb, "Function", function);
            Element(sb, "IsExclusive", exclusiveOwner != null ? "true" : "false");
            Element(sb, "FlowUnits", FlowUnits);
            foreach (Module m in modules)
            {
                sb.Append('<').Append(m.Element).Append('>');
                if (m.Element == "PCM")
                {
                    foreach (string c in new string[] { "A", "B", "C" })
                    {
                        Element(sb, "Name" + c, "Analog-" + c);
                        Element(sb, "Pressure" + c, Number(0));
                        Element(sb, "Flow" + c, Number(0));
                    }
                }
                else
                {
                    Element(sb, "Name", m.Name);
                    Element(sb, "State", state == StateError ? StateError : m.Flowing ? "Flowing" : StateIdle);
                    if (IsPump(m))
                    {
                        Element(sb, "Pressure", Number(m.Pressure));
                        Element(sb, "Flow", Number(m.Flowing ? m.Rate : 0));
                        for (int i = 0; i < 4; i++)
                            Element(sb, "Composition" + (char)('A' + i), Number(m.Composition[i]));
                    }
                    else if (m.Element == "CFO")
                    {
                        for (int i = 0; i < 3; i++)
                            Element(sb, "Valve" + (i + 1), m.Valves[i].ToString(CultureInfo.InvariantCulture));
                    }
                }
                sb.Append("</").Append(m.Element).Append('>');
            }
            sb.Append("</WPCStatus>");
            return sb.ToString();
        }

        string ConfigurationXml()
        {
            StringBuilder sb = new StringBuilder("<WPCConfiguration>");
            lock (sync)
            {
                Element(sb, "IcsVersion", "1.60");
                Element(sb, "SerialNumber", serialNumber);
                Element(sb, "FirmwareVersion", "1.60");
                foreach (Module m in modules)
                    Element(sb, "Module", m.Model);
            }
            sb.Append("</WPCConfiguration>");
            return sb.ToString();
        }

        static string Number(float value)
        {
            return value.ToString("F6", CultureInfo.InvariantCulture);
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
        /// Sends the status detail to the status collator's buffer for this instrument.
        /// </summary>
        void SendStatus()
        {
            // One status at a time: a status taken before a command is delivered before the command's own, never after it.
            lock (sendSync)
                SendStatusInOrder();
        }

        void SendStatusInOrder()
        {
            string xml, current;
            lock (sync)
            {
                if (id == "")
                    return;
                xml = StatusXml();
                current = IcsStatus().ToString();
            }
            try
            {
                ElveZa.ChannelBuffer b = buffer as ElveZa.ChannelBuffer;
                if (b == null)
                    buffer = b = ElveZa.StatusCollator.TheCollator.AddInstrument(id);
                b.OnStatusDetail(current, xml);
            }
            catch (Exception)
            {
                buffer = null;
            }
        }
    }
}
