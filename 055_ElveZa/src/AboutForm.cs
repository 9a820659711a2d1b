/*
 * Builds an about dialog that reports the application's release, build date and version numbers
 * for each configured instrument. Populate reads the components XML file and, for each configured
 * instrument, picks a software version from that file, the registry or the client entry. It asks
 * the remote instrument for its ICS and firmware strings and reads a build date from the
 * instrument assembly's PE header. The results fill two list views, and the running-system list is
 * trimmed to four columns when client and server are the same machine. The build-numbers check box
 * re-runs Populate, AsXml serializes both lists, and the print button sends them to a printer as
 * tables.
 */
using System;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using VisualHint.SmartPropertyGrid;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Summary description for AboutForm.
    /// </summary>
    public class AboutForm : ConsoleForm
    {
        /// <summary>
        /// Parsed in Populate with the en-US date format and shown in the build label as "yyyy MM
        /// dd", so its text must stay in a form that culture can parse.
        /// </summary>
        private string buildDateTime = "Friday, March 09, 2018 5:27:52 PM";

        // Parameter to cause the AboutForm to display non-truncated version numbers.
        bool doShowBuildNumbers = false;

        private ConsoleButton button1;
        private ConsoleLabel copyrightLabel;
        private ConsoleLabel buildLabel;
        private ConsoleLabel releaseLabel;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private System.Windows.Forms.PictureBox talrelorLogo;
        private ConsoleListView systemList;
        private ConsoleListView componentList;
        private System.Windows.Forms.ColumnHeader product;
        private System.Windows.Forms.ColumnHeader type;
        private System.Windows.Forms.ColumnHeader icsVersion;
        private ConsoleLabel serverReleaseLabel;
        private System.Windows.Forms.ColumnHeader laceVersion;
        private System.Windows.Forms.ColumnHeader fwVersion;
        private ConsoleTabControl consoleTabControl1;
        private Crownwood.DotNetMagic.Controls.TabPage systemPage;
        private Crownwood.DotNetMagic.Controls.TabPage softwarePage;
        private System.Windows.Forms.ColumnHeader swProduct;
        private System.Windows.Forms.ColumnHeader swType;
        private System.Windows.Forms.ColumnHeader swVersion;
        private System.Windows.Forms.ColumnHeader buildDate;
        private ConsoleCheckBox showBuildNumbers;
        private ConsoleButton printButton;
        /// <summary>
        /// Column count of systemList right after designer setup (five). Populate and AsXml compare
        /// against it to tell whether the version column at index 2 has already been removed.
        /// </summary>
        private int systemListInitialColumnCount;

        int propertyID = 0;
        Hashtable catTable = new Hashtable();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Help context of the window that was active before this form, saved on Activated and
        /// restored on Deactivate.
        /// </summary>
        private string parentFilename;
        private string parentKeyword;
        private string chmfilename;
        private ConsoleButton helpButton;

        public AboutForm()
        {
            Initialize();
        }

        /// <summary>
        /// The flag is set before Initialize so the first Populate already shows full or truncated
        /// versions as requested.
        /// </summary>
        public AboutForm(bool buildNumbers)
        {
            doShowBuildNumbers = buildNumbers;
            Initialize();
        }

        private void Initialize()
        {
            // Any failure while building or populating the form is only logged, so the dialog can
            // still open with partly filled labels and lists.
            try
            {
                InitializeComponent();

                string aboutBoxTitle = Resources.GetString("AboutBox_Caption");

                // Include app/product name in title of dialog
                string title = string.Format(aboutBoxTitle, Globals.systemStyle.AppName);
                this.Text = title;

                string sysName = string.Format("{0} ({1})", consoleTabControl1.TabPages[0].Title, AcquitySettings.SystemName);
                consoleTabControl1.TabPages[0].Title = sysName;

                systemList.Font = new Font("Tahoma", 9.75f);
                systemList.ForeColor = Color.Navy;
                systemList.BackColor = buildLabel.BackColor;

                componentList.Font = new Font("Tahoma", 9.75f);
                componentList.ForeColor = Color.Navy;
                componentList.BackColor = buildLabel.BackColor;

                // Must be taken before Populate, because Populate may drop a column and later runs
                // rely on seeing the smaller count.
                systemListInitialColumnCount = systemList.Columns.Count;

                systemPage.Title = Resources.GetString("AboutBox_RunningSystem");
                softwarePage.Title = Resources.GetString("AboutBox_InstalledSoftware");

                Populate();
            }
            catch (Exception unexpectedError)
            {
                TraceLog.WriteException(unexpectedError);
            }
        }

        private void Populate()
        {
            // A fixed culture with user overrides off makes the parse independent of the machine's
            // regional settings.
            DateTime dcsVersion = DateTime.Parse(buildDateTime, new CultureInfo("en-US", false).DateTimeFormat);
            string buildDateFormat = "yyyy MM dd";
            bool bad;
            string dotNetXmlVersion;
            string dotNetXmlBuildId = string.Empty;

            XmlDocument versionData = new XmlDocument();
            string versionDataPath = AcquitySettings.AcquityComponentsFile;

            versionData.Load(versionDataPath);
            // A missing VersionString node falls back to a fixed literal rather than failing.
            XmlNode versionRoot = versionData.SelectSingleNode("/AcquityComponents/VersionString");
            if (versionRoot != null)
                dotNetXmlVersion = GetVersion(versionRoot.InnerText); 
            else 
                dotNetXmlVersion = "1.23"; // DMD emulation

            XmlNode buildIdNode = versionData.SelectSingleNode("/AcquityComponents/BuildId");
            if (buildIdNode != null)
                dotNetXmlBuildId = buildIdNode.InnerText;
            else
                dotNetXmlBuildId = string.Empty;

            // Client/server means a remote system reports a machine name that differs from this
            // machine's name; see IsClientServer.
            if (IsClientServer)
            {
                string serverReleaseTemplate = Resources.GetString("ServerReleaseName");

                string releaseCopyright = string.Format(Resources.GetString("ClientReleaseName"), ClientMachineName, dotNetXmlVersion);
                // The build id is appended directly with no separator, and adds nothing when the
                // BuildId node is absent.
                releaseLabel.Text = releaseCopyright += dotNetXmlBuildId;

                // The older server flags use fixed version labels; only a server exposing
                // IServerDiagnostics reports its own version.
                if (Globals.IsServer140)
                    serverReleaseLabel.Text = string.Format(serverReleaseTemplate, ServerMachineName, "1.40");
                else if (Globals.IsServer145)
                    serverReleaseLabel.Text = string.Format(serverReleaseTemplate, ServerMachineName, "1.45");
                else if (Globals.IsServer150)
                {
                    if (Globals.Remote is IServerDiagnostics) // Only supported starting with 1.70.
                    {
                        IServerDiagnostics diag = Globals.Remote as IServerDiagnostics;
                        // The server's version goes through GetVersion, so it is truncated to
                        // major.minor unless build numbers are shown.
                        serverReleaseLabel.Text = string.Format(serverReleaseTemplate, ServerMachineName, GetVersion(diag.ServerVersion));
                        string serverDiagnostics = diag.ServerDiagnostics;
                        string redirect = diag.MachineConfigRedirection;
                        string components = diag.AcquityComponents;
                        string gacassemblies = diag.GACAssemblies;
                    }
                    else
                        serverReleaseLabel.Text = string.Format(serverReleaseTemplate, ServerMachineName, "1.50");
                }
            }
            else
            {
                string releaseCopyright = string.Format(Resources.GetString("SoftwareReleaseName"), dotNetXmlVersion);
                releaseLabel.Text = releaseCopyright += dotNetXmlBuildId;
                serverReleaseLabel.Text = string.Empty;
            }

            // The two version column headers are replaced by the client and server machine names;
            // the server name can be null when no remote system is connected.
            icsVersion.Text = ClientMachineName;
            laceVersion.Text = ServerMachineName;

            buildLabel.Text = string.Format(Resources.GetString("AboutBox_VersionString"), dcsVersion.ToString(buildDateFormat));

            systemList.Items.Clear();
            componentList.Items.Clear();

            // Without an InstrumentConfig node both lists stay empty and no columns are removed or
            // resized.
            XmlNode configList = versionData.SelectSingleNode("/AcquityComponents/InstrumentConfig");
            if (configList != null)
            {
                foreach (XmlNode instrumentConfigNode in configList.ChildNodes)
                {
                    // Only instrument entries with a Server child are listed.
                    if (instrumentConfigNode.SelectSingleNode("Server") != null)
                    {
                        string dotNetVersion = "";
                        string laceVersion = "";
                        string fwVersion = "";

                        XmlNode icsVersionNode = instrumentConfigNode["VersionString"];
                        // If new DLL version number is present in AcquityComponents.XML, use it.
                        if (icsVersionNode != null && !string.IsNullOrEmpty(icsVersionNode.InnerText) && icsVersionNode.InnerText[0] != '?')
                        {
                            // Check version string seems valid
                            string dllVersion = icsVersionNode.InnerText;
                            if (!string.IsNullOrEmpty(dllVersion))
                            {
                                string[] parts = dllVersion.Split('.');
                                if (parts.Length >= 3)
                                    dotNetVersion = dllVersion;
                            }
                        }

                        // If the component DLL does not have a version number, retrieve the version information from the registry
                        if (string.IsNullOrEmpty(dotNetVersion))
                        {
                            bad = false;
                            // The non-localized lookup returns the registry key name of the
                            // installed instrument whose ShortName matches this node's name; bad
                            // is set when none matches, and the registry is then skipped.
                            string softwareKeyName = LongName(instrumentConfigNode.Name, false, ref bad);
                            if (!bad)
                            {
                                string keyName = string.Format("Software\\Talrelor\\Instruments\\Setup\\{0}", softwareKeyName);
                                using (RegistryKey logicalDeviceKey = Registry.LocalMachine.OpenSubKey(keyName))
                                {
                                    // A registry version such as "1.85.1310.4" is cut to
                                    // "1.85.1310".
                                    dotNetVersion = (logicalDeviceKey.GetValue("Version") as string) ?? string.Empty;
                                    if (!string.IsNullOrEmpty(dotNetVersion))
                                        dotNetVersion = TruncateVersion(dotNetVersion, 3);
                                }
                            }

                            if (string.IsNullOrEmpty(dotNetVersion)) // DMD emulation
                            {
                                // Last fallback: the Client entry's Version, cut to major.minor.
                                XmlNode component = instrumentConfigNode["Client"];
                                if (component != null)
                                {
                                    XmlNode version = component["Version"];
                                    if (version != null)
                                        dotNetVersion = TruncateVersion(version.InnerText, 2);
                                }
                            }
                        }

                        // On success this overwrites laceVersion and fwVersion with the remote
                        // instrument's values; on any failure both stay empty.
                        AmendVersionString(instrumentConfigNode.Name, dotNetVersion, ref laceVersion, ref fwVersion);

                        string buildDate = "";

                        // Try to retrieve the link time stamp on the client DLL or (failing that) the server DLL
                        try
                        {
                            // The Client entry is preferred; the Server entry is used only when
                            // there is no Client entry.
                            XmlNode componentToRead = instrumentConfigNode["Client"] != null ? instrumentConfigNode["Client"] : instrumentConfigNode["Server"];
                            if (componentToRead != null)
                            {
                                XmlNode module = componentToRead["Module"];
                                XmlNode version = componentToRead["Version"];
                                XmlNode publicKeyToken = componentToRead["PublicKeyToken"];
                                if (module != null && version != null && publicKeyToken != null)
                                {
                                    // The assembly is loaded by its full strong name with neutral
                                    // culture; a missing node skips this, and any load or read
                                    // failure is swallowed below, leaving the date empty.
                                    Assembly clientDLL = System.Reflection.Assembly.Load(module.InnerText + ", Version=" + version.InnerText + ", Culture=neutral, PublicKeyToken=" + publicKeyToken.InnerText);
                                    if (clientDLL != null)
                                    {
                                        buildDate = RetrieveLinkerTimestamp(clientDLL.Location).ToString(buildDateFormat);
                                    }
                                }
                            }
                        }
                        catch (Exception /*ex*/)
                        {
                            // Failure. Leave the build date empty.
                        }

                        bad = false;
                        // The localized lookup returns the registry LocaleName when set, otherwise
                        // the key name. An instrument with no matching installed registry entry is
                        // left out of both lists.
                        string systemBusKeyName = LongName(instrumentConfigNode.Name, true, ref bad);
                        if (!bad)
                        {
                            // A row goes into the running-system list only when the remote
                            // instrument supplied an ICS version; the installed-software list gets
                            // a row regardless.
                            if (!string.IsNullOrEmpty(laceVersion))
                            {
                                ListViewItem l;
                                // While the column count is unchanged, rows carry five cells.
                                // After a previous run removed column 2, rows are built with four
                                // cells to match, because the columns are not restored when
                                // Populate runs again.
                                if (systemList.Columns.Count == systemListInitialColumnCount)
                                {
                                    l = new ListViewItem(new string[] { systemBusKeyName, instrumentConfigNode.Name, GetVersion(dotNetVersion), GetVersion(laceVersion), GetVersion(fwVersion) });
                                }
                                else
                                {
                                    l = new ListViewItem(new string[] { systemBusKeyName, instrumentConfigNode.Name, GetVersion(laceVersion), GetVersion(fwVersion) });
                                }
                                systemList.Items.Add(l);
                            }

                            ListViewItem item = new ListViewItem(new string[] { systemBusKeyName, instrumentConfigNode.Name, GetVersion(dotNetVersion), buildDate });
                            componentList.Items.Add(item);
                        }
                    }
                }

                // When not client/server, drop the duplicate version column
                if (!IsClientServer && systemList.Columns.Count == systemListInitialColumnCount)
                {
                    systemList.Columns.RemoveAt(2);
                    for (int i = 0; i < systemList.Items.Count; i++)
                        systemList.Items[i].SubItems.RemoveAt(2);
                }

                // Columns are sized to their header text, not to the cell contents.
                for (int i = 0; i < systemList.Columns.Count; i++)
                    systemList.AutoResizeColumn(i, ColumnHeaderAutoResizeStyle.HeaderSize);

                for (int i = 0; i < componentList.Columns.Count; i++)
                    componentList.AutoResizeColumn(i, ColumnHeaderAutoResizeStyle.HeaderSize);
            }

            // The tab at index 2 exists only when ShowEnvironment is true; otherwise any third tab
            // is removed.
            if (ShowEnvironment)
                PopulateEnvironment();
            else if (consoleTabControl1.TabPages.Count > 2)
                consoleTabControl1.TabPages.RemoveAt(2);
        }

        bool ShowEnvironment
        {
            get
            {
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey("Software\\Talrelor\\Instruments"))
                {
                    // Only the exact, case-sensitive string "true" in DevMode enables it; any
                    // other value, a non-string value or no value gives false.
                    string value = k.GetValue("DevMode") as string;
                    return string.Equals(value, "true");
                }
            }
        }

        PropertyEnumerator GetCategory(PropertyEnumerator rootNode, string name)
        {
            string displayName = name;
            if (rootNode != null)
                displayName = string.Format("{0}|{1}", rootNode.Property.DisplayName, name);

            // Keys combine the parent's display name and the given name with '|', for example
            // "Parent|Child".
            PropertyEnumerator result = catTable[displayName] as PropertyEnumerator;
            if (result == null)
            {
                catTable[displayName] = result;
            }
            return result;
        }

        void PopulateEnvironment()
        {
            // The table and the id counter are reset so each run starts from empty state.
            catTable.Clear();
            propertyID = 0;

            // Machine name
            AppendEnvironmentString("MachineName", Environment.MachineName);

            AppendEnvironmentString("CommandLine", Environment.CommandLine);

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Talrelor\\Instruments"))
            {
                AppendEnvironmentString("HTMLDirectory", key.GetValue("HTMLDirectory") as string);
            }

            AppendEnvironmentString("Settings", AcquitySettings.SettingsFilePath);

            AppendEnvironmentString("Components", AcquitySettings.AcquityComponentsFile);

            AppendEnvironmentString("SystemXML", Globals.s_IRemote.RemoteSystem.SystemConfigXml);
        }

        void AppendEnvironmentString(string name, string value)
        {
        }

        // QA uses this to give automated verification of the version numbers.
        public string AsXml
        {
            get
            {
                // Produces an indented XML fragment with no declaration. It holds one Instrument
                // element per running-system row and one Component element per installed-software
                // row, with child names taken from the column lists below.
                StringBuilder sb = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                settings.OmitXmlDeclaration = true;
                settings.Indent = true;
                XmlWriter xmlWriter = XmlWriter.Create(sb, settings);

                xmlWriter.WriteStartElement("AboutConsole");

                xmlWriter.WriteElementString("ReleaseLabel", releaseLabel.Text);
                xmlWriter.WriteElementString("BuildLabel", buildLabel.Text);

                // Write system columns
                xmlWriter.WriteStartElement("RunningSystem");
                ArrayList systemColumns = new ArrayList(new string[] { "ICS", "Type", "Version", "Server", "Firmware" });
                // When the version column has been dropped, "Version" is removed from the names so
                // they line up with the four remaining cells as ICS, Type, Server, Firmware.
                if (systemListInitialColumnCount > systemList.Columns.Count)
                    systemColumns.RemoveAt(2);
                foreach (ListViewItem item in systemList.Items)
                {
                    xmlWriter.WriteStartElement("Instrument");
                    for (int i = 0; i < systemList.Columns.Count; i++)
                        xmlWriter.WriteElementString((string)systemColumns[i], item.SubItems[i].Text);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement(); // RunningSystem

                // Write software rows
                xmlWriter.WriteStartElement("InstalledSoftware");
                ArrayList softwareColumns = new ArrayList(new string[] { "ICS", "Type", "Version", "Build" });
                foreach (ListViewItem item in componentList.Items)
                {
                    xmlWriter.WriteStartElement("Component");
                    for (int i = 0; i < componentList.Columns.Count; i++)
                        xmlWriter.WriteElementString((string)softwareColumns[i], item.SubItems[i].Text);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement(); // InstalledSoftware

                xmlWriter.Flush();
                xmlWriter.Close();

                return sb.ToString();
            }
        }

        /// <summary>
        /// Keeps the first outputSegments dot-separated parts. For example, "1.85.1310" with 2
        /// gives "1.85" and with 3 gives "1.85.1310", while "7" with 2 comes back unchanged as "7".
        /// </summary>
        string TruncateVersion(string fullVersion, int outputSegments)
        {
            string[] segmentArray = fullVersion.Split('.');
            if (segmentArray.Length >= outputSegments)
            {
                // Handle major.minor.build: cut off build from 1.85.1310
                string truncated = segmentArray[0];
                for (int i = 1; i < outputSegments; i++)
                    truncated = truncated + "." + segmentArray[i];
                return truncated;
            }
            else
                return fullVersion;              // Can't truncate so send back original
        }

        /// <summary>
        /// Shows major.minor unless build numbers are on; for example, "1.85.1310" becomes "1.85".
        /// </summary>
        string GetVersion(string fullVersion)
        {
            if (!doShowBuildNumbers)
                return TruncateVersion(fullVersion, 2);  // major.minor
            else
                return fullVersion;
        }

        private void AmendVersionString(string instType, string icsVersionString, ref string laceVersionString, ref string fwVersionString)
        {
            try
            {
                // The instrument's configuration XML is fetched over the remote interface. Its
                // IcsVersion and FirmwareVersion child elements replace the caller's strings only
                // when present.
                IInstrumentBase remoteObj = Globals.Remote.GetRemoteInterface(instType);

                if (remoteObj != null)
                {
                    string instrumentConfigXml = remoteObj.ConfigurationXml;

                    if (!string.IsNullOrEmpty(instrumentConfigXml))
                    {
                        XmlDocument instrumentConfig = new XmlDocument();
                        instrumentConfig.LoadXml(instrumentConfigXml);

                        XmlNode node = instrumentConfig.DocumentElement["IcsVersion"];
                        if (node != null)
                            laceVersionString = node.InnerText;

                        node = instrumentConfig.DocumentElement["FirmwareVersion"];
                        if (node != null)
                            fwVersionString = node.InnerText;
                    }
                }
            }
            catch (Exception /*ex*/)
            {
                // Failure. Leave version strings unchanged.
            }
        }

        private static DateTime RetrieveLinkerTimestamp(string filePath) 
        { 
            // Only the first 2048 bytes are read, so the PE header must start early enough that
            // the timestamp offset lies inside them.
            byte[] bytes = new byte[2048]; 
            FileStream fileStrm = null; 

            try 
            { 
                fileStrm = new FileStream(filePath, FileMode.Open, FileAccess.Read); 
                fileStrm.Read(bytes, 0, 2048);                 
            } 
            finally 
            { 
                if (fileStrm != null) 
                    fileStrm.Close(); 
            } 
  
            // In the PE format, offset 60 holds the file offset of the "PE\0\0" signature. The
            // link timestamp follows 8 bytes later, after the 4-byte signature, the 2-byte machine
            // field and the 2-byte section count.
            int e_lfanew = BitConverter.ToInt32(bytes, 60); 
            int linkTimestamp = BitConverter.ToInt32(bytes, e_lfanew + 8); 
            // The timestamp counts seconds since the Unix epoch in UTC. Only the hour part of the
            // local UTC offset is then added to give local time.
            DateTime localTime = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(linkTimestamp); 
            TimeSpan offset = TimeZone.CurrentTimeZone.GetUtcOffset(localTime); 
            return localTime.AddHours(offset.Hours); 
        } 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.copyrightLabel = new ConsoleLabel();
            this.buildLabel = new ConsoleLabel();
            this.button1 = new ConsoleButton();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.releaseLabel = new ConsoleLabel();
            this.talrelorLogo = new System.Windows.Forms.PictureBox();
            this.systemList = new ConsoleListView();
            this.product = new System.Windows.Forms.ColumnHeader();
            this.type = new System.Windows.Forms.ColumnHeader();
            this.icsVersion = new System.Windows.Forms.ColumnHeader();
            this.laceVersion = new System.Windows.Forms.ColumnHeader();
            this.fwVersion = new System.Windows.Forms.ColumnHeader();
            this.serverReleaseLabel = new ConsoleLabel();
            this.consoleTabControl1 = new ConsoleTabControl();
            this.systemPage = new Crownwood.DotNetMagic.Controls.TabPage();
            this.softwarePage = new Crownwood.DotNetMagic.Controls.TabPage();
            this.componentList = new ConsoleListView();
            this.swProduct = new System.Windows.Forms.ColumnHeader();
            this.swType = new System.Windows.Forms.ColumnHeader();
            this.swVersion = new System.Windows.Forms.ColumnHeader();
            this.buildDate = new System.Windows.Forms.ColumnHeader();
            this.showBuildNumbers = new ConsoleCheckBox();
            this.printButton = new ConsoleButton();
            this.helpButton = new ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.copyrightLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buildLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.button1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.releaseLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.talrelorLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverReleaseLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleTabControl1)).BeginInit();
            this.consoleTabControl1.SuspendLayout();
            this.systemPage.SuspendLayout();
            this.softwarePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.componentList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showBuildNumbers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.copyrightLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.copyrightLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.StdContainer;
            this.copyrightLabel.ConsoleFontStyle = ElveZa.FontStyleType.BodyText;
            this.copyrightLabel.DecimalPlaces = -1;
            this.copyrightLabel.Exclusive = false;
            this.copyrightLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.copyrightLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.copyrightLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.copyrightLabel, "copyrightLabel");
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.copyrightLabel.Offline = false;
            this.copyrightLabel.TabIndex = 1;
            this.copyrightLabel.WordWrap = false;
            // 
            // buildLabel
            // 
            this.buildLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buildLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.buildLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.StdContainer;
            this.buildLabel.ConsoleFontStyle = ElveZa.FontStyleType.BodyText;
            this.buildLabel.DecimalPlaces = -1;
            this.buildLabel.Exclusive = false;
            this.buildLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buildLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.buildLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.buildLabel, "buildLabel");
            this.buildLabel.Name = "buildLabel";
            this.buildLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.buildLabel.Offline = false;
            this.buildLabel.TabIndex = 2;
            this.buildLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.buildLabel.WordWrap = false;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Accent;
            this.button1.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Exclusive = false;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.HasError = false;
            this.button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Offline = false;
            this.button1.TabIndex = 3;
            this.button1.ToolTip = "";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // releaseLabel
            // 
            this.releaseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.releaseLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.releaseLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.StdContainer;
            this.releaseLabel.ConsoleFontStyle = ElveZa.FontStyleType.BodyText;
            this.releaseLabel.DecimalPlaces = -1;
            this.releaseLabel.Exclusive = false;
            this.releaseLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.releaseLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            resources.ApplyResources(this.releaseLabel, "releaseLabel");
            this.releaseLabel.Name = "releaseLabel";
            this.releaseLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.releaseLabel.Offline = false;
            this.releaseLabel.TabIndex = 5;
            this.releaseLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.releaseLabel.WordWrap = false;
            // 
            // talrelorLogo
            // 
            this.talrelorLogo.Image = ((System.Drawing.Image)(resources.GetObject("talrelorLogo.Image")));
            this.talrelorLogo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.talrelorLogo, "talrelorLogo");
            this.talrelorLogo.Name = "talrelorLogo";
            this.talrelorLogo.TabIndex = 7;
            this.talrelorLogo.TabStop = false;
            // 
            // systemList
            // 
            this.systemList.BackColor = System.Drawing.Color.White;
            this.systemList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.product,
            this.type,
            this.icsVersion,
            this.laceVersion,
            this.fwVersion});
            this.systemList.ConsoleBackStyle = ElveZa.BackgroundStyleType.Accent;
            this.systemList.ConsoleFontStyle = ElveZa.FontStyleType.Table;
            this.systemList.DefaultCustomDraw = false;
            this.systemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemList.Exclusive = false;
            this.systemList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.systemList.ForeColor = System.Drawing.Color.Navy;
            this.systemList.FullyCustomHeader = false;
            this.systemList.HeaderHeight = 0;
            this.systemList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.systemList.IncreaseHeaderHeight = 0;
            resources.ApplyResources(this.systemList, "systemList");
            this.systemList.Name = "systemList";
            this.systemList.Offline = false;
            this.systemList.ShowScrollBars = true;
            this.systemList.TabIndex = 13;
            this.systemList.UseCompatibleStateImageBehavior = false;
            this.systemList.View = System.Windows.Forms.View.Details;
            this.systemList.VScrollbar = null;
            // 
            // product
            // 
            resources.ApplyResources(this.product, "product");
            this.product.Width = 300;
            // 
            // type
            // 
            resources.ApplyResources(this.type, "type");
            this.type.Width = 80;
            // 
            // icsVersion
            // 
            resources.ApplyResources(this.icsVersion, "icsVersion");
            this.icsVersion.Width = 120;
            // 
            // laceVersion
            // 
            resources.ApplyResources(this.laceVersion, "laceVersion");
            this.laceVersion.Width = 120;
            // 
            // fwVersion
            // 
            resources.ApplyResources(this.fwVersion, "fwVersion");
            this.fwVersion.Width = 120;
            // 
            // serverReleaseLabel
            // 
            this.serverReleaseLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.serverReleaseLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.StdContainer;
            this.serverReleaseLabel.ConsoleFontStyle = ElveZa.FontStyleType.BodyText;
            this.serverReleaseLabel.DecimalPlaces = -1;
            this.serverReleaseLabel.Exclusive = false;
            this.serverReleaseLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.serverReleaseLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            resources.ApplyResources(this.serverReleaseLabel, "serverReleaseLabel");
            this.serverReleaseLabel.Name = "serverReleaseLabel";
            this.serverReleaseLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.serverReleaseLabel.Offline = false;
            this.serverReleaseLabel.TabIndex = 5;
            this.serverReleaseLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.serverReleaseLabel.WordWrap = false;
            // 
            // consoleTabControl1
            // 
            this.consoleTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.consoleTabControl1.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.consoleTabControl1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.consoleTabControl1.ButtonActiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.consoleTabControl1.ButtonInactiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.consoleTabControl1.ConsoleBackStyle = ElveZa.BackgroundStyleType.StdContainer;
            this.consoleTabControl1.ConsoleFontStyle = ElveZa.FontStyleType.Table;
            this.consoleTabControl1.Exclusive = false;
            this.consoleTabControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.consoleTabControl1.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.consoleTabControl1, "consoleTabControl1");
            this.consoleTabControl1.Name = "consoleTabControl1";
            this.consoleTabControl1.Offline = false;
            this.consoleTabControl1.SelectedIndex = 0;
            this.consoleTabControl1.ShowArrows = false;
            this.consoleTabControl1.ShowClose = false;
            this.consoleTabControl1.TabIndex = 14;
            this.consoleTabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.systemPage,
            this.softwarePage});
            this.consoleTabControl1.TextColor = System.Drawing.Color.Navy;
            this.consoleTabControl1.TextTips = true;
            this.consoleTabControl1.ToolTip = "";
            this.consoleTabControl1.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.consoleTabControl1_SelectionChanged);
            // 
            // systemPage
            // 
            this.systemPage.Controls.Add(this.systemList);
            this.systemPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.systemPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.systemPage.InactiveTextColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.systemPage, "systemPage");
            this.systemPage.Name = "systemPage";
            this.systemPage.SelectBackColor = System.Drawing.Color.Empty;
            this.systemPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.systemPage.SelectTextColor = System.Drawing.Color.Empty;
            this.systemPage.TabIndex = 3;
            this.systemPage.Title = "Running System";
            this.systemPage.ToolTip = "";
            // 
            // softwarePage
            // 
            this.softwarePage.Controls.Add(this.componentList);
            this.softwarePage.InactiveBackColor = System.Drawing.Color.Empty;
            this.softwarePage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.softwarePage.InactiveTextColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.softwarePage, "softwarePage");
            this.softwarePage.Name = "softwarePage";
            this.softwarePage.SelectBackColor = System.Drawing.Color.Empty;
            this.softwarePage.Selected = false;
            this.softwarePage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.softwarePage.SelectTextColor = System.Drawing.Color.Empty;
            this.softwarePage.TabIndex = 4;
            this.softwarePage.Title = "Installed Software";
            this.softwarePage.ToolTip = "";
            // 
            // componentList
            // 
            this.componentList.BackColor = System.Drawing.Color.White;
            this.componentList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.swProduct,
            this.swType,
            this.swVersion,
            this.buildDate});
            this.componentList.ConsoleBackStyle = ElveZa.BackgroundStyleType.Accent;
            this.componentList.ConsoleFontStyle = ElveZa.FontStyleType.Table;
            this.componentList.DefaultCustomDraw = false;
            this.componentList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.componentList.Exclusive = false;
            this.componentList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.componentList.ForeColor = System.Drawing.Color.Navy;
            this.componentList.FullyCustomHeader = false;
            this.componentList.HeaderHeight = 0;
            this.componentList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.componentList.IncreaseHeaderHeight = 0;
            resources.ApplyResources(this.componentList, "componentList");
            this.componentList.Name = "componentList";
            this.componentList.Offline = false;
            this.componentList.ShowScrollBars = true;
            this.componentList.TabIndex = 14;
            this.componentList.UseCompatibleStateImageBehavior = false;
            this.componentList.View = System.Windows.Forms.View.Details;
            this.componentList.VScrollbar = null;
            // 
            // swProduct
            // 
            resources.ApplyResources(this.swProduct, "swProduct");
            this.swProduct.Width = 300;
            // 
            // swType
            // 
            resources.ApplyResources(this.swType, "swType");
            this.swType.Width = 80;
            // 
            // swVersion
            // 
            resources.ApplyResources(this.swVersion, "swVersion");
            this.swVersion.Width = 120;
            // 
            // buildDate
            // 
            resources.ApplyResources(this.buildDate, "buildDate");
            this.buildDate.Width = 200;
            // 
            // showBuildNumbers
            // 
            this.showBuildNumbers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.showBuildNumbers.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.showBuildNumbers.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.showBuildNumbers.ConsoleBackStyle = ElveZa.BackgroundStyleType.StdContainer;
            this.showBuildNumbers.ConsoleFontStyle = ElveZa.FontStyleType.Table;
            this.showBuildNumbers.Exclusive = false;
            this.showBuildNumbers.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.showBuildNumbers.ForeColor = System.Drawing.Color.Navy;
            this.showBuildNumbers.HasError = false;
            resources.ApplyResources(this.showBuildNumbers, "showBuildNumbers");
            this.showBuildNumbers.Name = "showBuildNumbers";
            this.showBuildNumbers.Offline = false;
            this.showBuildNumbers.TabIndex = 15;
            this.showBuildNumbers.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.showBuildNumbers.ToolTip = "";
            this.showBuildNumbers.UseVisualStyleBackColor = false;
            this.showBuildNumbers.Click += new System.EventHandler(this.showBuildNumbers_Click);
            // 
            // printButton
            // 
            this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.printButton.BackColor = System.Drawing.Color.White;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Accent;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.printButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.printButton.Exclusive = false;
            this.printButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.printButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.printButton.ForeColor = System.Drawing.Color.Black;
            this.printButton.HasError = false;
            this.printButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.Offline = false;
            this.printButton.TabIndex = 3;
            this.printButton.ToolTip = "";
            this.printButton.UseVisualStyleBackColor = false;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 253;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // AboutForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.ClientSize = new System.Drawing.Size(689, 401);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.showBuildNumbers);
            this.Controls.Add(this.consoleTabControl1);
            this.Controls.Add(this.serverReleaseLabel);
            this.Controls.Add(this.releaseLabel);
            this.Controls.Add(this.buildLabel);
            this.Controls.Add(this.copyrightLabel);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.talrelorLogo);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(583, 323);
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.AboutForm_Activated);
            this.Deactivate += new System.EventHandler(this.AboutForm_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.copyrightLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buildLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.button1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.releaseLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.talrelorLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverReleaseLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleTabControl1)).EndInit();
            this.consoleTabControl1.ResumeLayout(false);
            this.systemPage.ResumeLayout(false);
            this.softwarePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.componentList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showBuildNumbers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Scans every subkey under the instruments Setup key and takes the first one, in the
        /// registry's enumeration order, that has a DWORD Installed value that is not zero and a
        /// ShortName equal to shortName. With no match it sets isError and returns shortName
        /// unchanged.
        /// </summary>
        private string LongName(string shortName, bool localized, ref bool isError)
        {
            isError = false;

            using (RegistryKey logicalDeviceKeys = Registry.LocalMachine.OpenSubKey("Software\\Talrelor\\Instruments\\Setup"))
            {
                string[] keyNames = logicalDeviceKeys.GetSubKeyNames();
                foreach (string keyName in keyNames)
                {
                    using (RegistryKey logicalDeviceKey = logicalDeviceKeys.OpenSubKey(keyName))
                    {
                        int isInstalled = 0;

                        // Subkeys whose Installed value is missing or not a DWORD are skipped, so
                        // the int cast below cannot meet another type.
                        if (logicalDeviceKey.GetValue("Installed") == null || logicalDeviceKey.GetValueKind("Installed") != RegistryValueKind.DWord)
                            continue;

                        isInstalled = (int)logicalDeviceKey.GetValue("Installed");

                        if (isInstalled != 0)
                        {
                            string shortNameInRegistry = (string)logicalDeviceKey.GetValue("ShortName");
                            if (shortNameInRegistry == shortName)
                            {
                                // An empty or missing LocaleName falls back to the subkey name.
                                if (localized)
                                {
                                    string localeName = (string)logicalDeviceKey.GetValue("LocaleName");
                                    if (!string.IsNullOrEmpty(localeName))
                                        return localeName;
                                }

                                return keyName;
                            }
                        }
                    }
                }
            }

            isError = true;
            return shortName;
        }

        public static string ClientMachineName
        {
            get
            {
                return Environment.MachineName;
            }
        }

        /// <summary>
        /// Null when no remote system is attached.
        /// </summary>
        public static string ServerMachineName
        {
            get
            {
                string result = null;
                if (Globals.s_IRemote != null && Globals.s_IRemote.RemoteSystem != null)
                    result = Globals.s_IRemote.RemoteSystem.MachineName;
                return result;
            }
        }

        /// <summary>
        /// The comparison is case-sensitive, so the same machine name written with different letter
        /// case counts as client/server. A null or empty server name always gives false.
        /// </summary>
        public static bool IsClientServer
        {
            get
            {
                string server = ServerMachineName;
                if (!string.IsNullOrEmpty(server))
                    return string.Compare(ClientMachineName, server) != 0;
                else
                    return false;
            }
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            // Prints the release and build line, then the server line if there is one, and then
            // one heading and table for each of the first two tabs that have rows.
            PrintFormatter printFormatter = new PrintFormatter(this.Text);

            Font heading = new Font("Arial", 12, FontStyle.Bold);
            Font italic = new Font("Arial", 11, FontStyle.Italic);
            Font underline = new Font("Arial", 11, FontStyle.Underline);
            float indent = 15;
            printFormatter.AddText(string.Format("{0}, {1}", releaseLabel.Text, buildLabel.Text), italic);
            if (!string.IsNullOrEmpty(serverReleaseLabel.Text))
            printFormatter.AddText(serverReleaseLabel.Text, italic);

            // Print version details
            for (int i = 0; i < 2; i++)
            {
                // Each of the first two tabs holds its list view as its first control; a tab
                // without a list view or without rows is skipped.
                ConsoleListView listView = consoleTabControl1.TabPages[i].Controls[0] as ConsoleListView;
                if (listView != null && listView.Items.Count > 0)
                {
                    printFormatter.AddText(indent, consoleTabControl1.TabPages[i].Title, heading);
                    // The column count comes from the first row's cells, so a trimmed four-cell
                    // running-system list prints four columns. Row 0 of the column-major array
                    // holds the header texts, and the list rows follow from row 1.
                    int columns = listView.Items[0].SubItems.Count;
                    int rows = listView.Items.Count + 1;
                    Array array = Array.CreateInstance(typeof(string), columns, rows);

                    int row = 0;
                    for (int column = 0; column < columns; column++)
                    {
                        string value = listView.Columns[column].Text;
                        array.SetValue(value, column, row);
                    }
                    foreach (ListViewItem item in listView.Items)
                    {
                        row++;
                        for (int column = 0; column < columns; column++)
                        {
                            string value = item.SubItems[column].Text;
                            array.SetValue(value, column, row);
                        }
                    }
                    printFormatter.AddTable(array, false);
                }
            }

            PrintDialog dialog = new PrintDialog();
            DialogResult dialogResult = dialog.ShowDialog();
            // Printing happens only when the print dialog returns OK.
            if (dialogResult == DialogResult.OK)
            {
                printFormatter.PrinterSettings = dialog.PrinterSettings;
                printFormatter.Print();
            }
        }

        private void showBuildNumbers_Click(object sender, EventArgs e)
        {
            // The list is rebuilt only when the check box state actually differs from the current
            // flag.
            bool state = doShowBuildNumbers;
            doShowBuildNumbers = showBuildNumbers.Checked;
            if (doShowBuildNumbers != state)
                Populate();
        }

        private void consoleTabControl1_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
        {
        }

        private void envGrid_Click(object sender, System.EventArgs e)
        {

        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        private void AboutForm_Activated(object sender, EventArgs e)
        {
            // Set the Context help.		
            F1HelpFilter.GetHelpID(ref parentFilename, ref parentKeyword, ref chmfilename);
            F1HelpFilter.SetContextID(this, "HelpID_DefaultHelp");
        }

        private void AboutForm_Deactivate(object sender, EventArgs e)
        {
            // Restores the help context saved when the form was activated.
            F1HelpFilter.SetPreviousHelpID(this.parentFilename, this.parentKeyword, this.chmfilename);
        }
    }
}
