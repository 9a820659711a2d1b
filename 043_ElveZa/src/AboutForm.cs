/*
 * Builds an about dialog that shows the client release and build, and the server release when the
 * console talks to another machine. It also fills two instrument lists: a running-system list with
 * client, server and firmware versions, and an installed-software list with version and build
 * date. Initialize runs the designer setup, styles the lists, records the system list's starting
 * column count and calls Populate. Populate reads a components XML file, the registry, each
 * instrument's remote configuration and assembly file headers. The recorded column count lets
 * Populate and AsXml tell whether the client version column was removed. The build-number check
 * box changes doShowBuildNumbers and reruns Populate, while AsXml and the print button read back
 * what the lists hold.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using System.Reflection;

namespace ElveZa
{
	/// <summary>
	/// Summary description for AboutForm.
	/// </summary>
	public class AboutForm : ElveZa.ConsoleForm
	{
		private ElveZa.ConsoleButton button1;
		private ElveZa.ConsoleLabel copyrightLabel;
		private ElveZa.ConsoleLabel buildLabel;
		private ElveZa.ConsoleLabel releaseLabel;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private System.Windows.Forms.PictureBox talrelorLogo;
		private ElveZa.ConsoleListView systemList;
		private ElveZa.ConsoleListView componentList;
		private System.Windows.Forms.ColumnHeader product;
		private System.Windows.Forms.ColumnHeader type;
		private System.Windows.Forms.ColumnHeader icsVersion;
		private ElveZa.ConsoleLabel serverReleaseLabel;
		private System.Windows.Forms.ColumnHeader laceVersion;
		private System.Windows.Forms.ColumnHeader fwVersion;
		private ElveZa.ConsoleTabControl consoleTabControl1;
		private Crownwood.DotNetMagic.Controls.TabPage systemPage;
		private Crownwood.DotNetMagic.Controls.TabPage softwarePage;
		private System.Windows.Forms.ColumnHeader swProduct;
		private System.Windows.Forms.ColumnHeader swType;
		private System.Windows.Forms.ColumnHeader swVersion;
		private System.Windows.Forms.ColumnHeader buildDate;
		private ElveZa.ConsoleCheckBox showBuildNumbers;
		private ConsoleButton printButton;
		/// <summary>
		/// Column count of the system list right after designer setup, which is five; a lower
		/// current count means Populate has removed the client version column, so rows then carry
		/// four cells instead of five.
		/// </summary>
		private int systemListInitialColumnCount;
		/// <summary>
		/// Populate parses this with the en-US date format, so the text must keep that format; only
		/// its "yyyy MM dd" form reaches the build label.
		/// </summary>
		private string buildDateTime = "Friday, April 24, 2015 11:00:38 PM";
		/// <summary>
		/// When false, GetVersion cuts every displayed version to two dot-separated parts; the
		/// constructor argument and the check box set it.
		/// </summary>
		private bool doShowBuildNumbers = false;
		private int propertyID = 0;
		/// <summary>
		/// Keyed by a category name, or by "parent|name" when GetCategory is given a parent;
		/// PopulateEnvironment clears it.
		/// </summary>
		private System.Collections.Hashtable catTable = new Hashtable();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutForm()
		{
			Initialize();
		}

		/// <summary>
		/// The flag is set before Initialize because Populate, run inside Initialize, already reads
		/// it through GetVersion.
		/// </summary>
		public AboutForm(bool buildNumbers)
		{
			doShowBuildNumbers = buildNumbers;
			Initialize();
		}

		// This was factored out to a separate method for compatibility with FxCop.
		private void Initialize()
		{
			// Any exception during setup or population is logged and swallowed, so the form still
			// opens, possibly with empty lists or labels.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				this.talrelorLogo.Image = CompanyBrand.AboutBoxLogo;

				string captionFormat = Resources.GetString("AboutBox_Caption");
				string localizedCaption = string.Format(captionFormat, Globals.systemStyle.AppName);
				this.Text = localizedCaption;

				string sysString = string.Format("{0} ({1})", this.consoleTabControl1.TabPages[0].Title, AcquitySettings.SystemName);
				this.consoleTabControl1.TabPages[0].Title = sysString;

				this.systemList.Font = new Font("Tahoma", 9.75f);
				this.systemList.ForeColor = Color.Navy;
				// The lists take the label background colour so they match the rest of the dialog.
				this.systemList.BackColor = this.buildLabel.BackColor;
				this.componentList.Font = new Font("Tahoma", 9.75f);
				this.componentList.ForeColor = Color.Navy;
				this.componentList.BackColor = this.buildLabel.BackColor;

				// Taken before Populate, which may remove column 2; taking it afterwards would
				// hide that the removal happened.
				this.systemListInitialColumnCount = this.systemList.Columns.Count;

				this.systemPage.Title = Resources.GetString("AboutBox_RunningSystem");
				this.softwarePage.Title = Resources.GetString("AboutBox_InstalledSoftware");
				Populate();
			}
			catch (Exception exc)
			{
				TraceLog.WriteException(exc);
			}
		}

		private void Populate()
		{
			// A fixed en-US culture with user overrides off makes parsing independent of the
			// machine's regional settings.
			System.DateTime buildDt = DateTime.Parse(buildDateTime,
										new System.Globalization.CultureInfo("en-US", false).DateTimeFormat);
			string dateFormat = "yyyy MM dd";

			string version;
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			string filePath = AcquitySettings.AcquityComponentsFile;
			// A missing or malformed components file throws here; Initialize catches it, and the
			// labels and lists stay unfilled.
			doc.Load(filePath);
			System.Xml.XmlNode node = doc.SelectSingleNode("/AcquityComponents/VersionString");
			if ( node != null )
				version = GetVersion(node.InnerText);
			else
				version = "1.23";
// The BuildId text is appended straight after the version in the release label; no separator is
// added here.
string build;
node = doc.SelectSingleNode("/AcquityComponents/BuildId");
if ( node != null )
	build = node.InnerText;
else
	build = String.Empty;

		string releaseName;
		string releaseInfo;
		// Client-server mode shows the client machine and version on the release label and the
		// server machine on the second label, with the server version chosen by which
		// server-generation flag is set.
		if (IsClientServer)
		{
			releaseName = Resources.GetString("ServerReleaseName");
			releaseInfo = string.Format( Resources.GetString("ClientReleaseName"),
										ClientMachineName,
										version);
			this.releaseLabel.Text = releaseInfo += build;
			if ( Globals.IsServer140 )
				this.serverReleaseLabel.Text = string.Format( releaseName, ServerMachineName, "1.40" );
			else if ( Globals.IsServer145 )
				this.serverReleaseLabel.Text = string.Format( releaseName, ServerMachineName, "1.45" );
			else if ( Globals.IsServer150 )
			{
				// When the remote object offers the diagnostics interface, the version comes from
				// the server itself; otherwise fixed text is shown.
				if ( Globals.Remote is Remote.IServerDiagnostics )
				{
					Remote.IServerDiagnostics diags = Globals.Remote as Remote.IServerDiagnostics;
					this.serverReleaseLabel.Text = string.Format( releaseName, ServerMachineName, GetVersion( diags.ServerVersion ) );
					string serverDiagnostics = diags.ServerDiagnostics;
					string machineRedirect = diags.MachineConfigRedirection;
					string assemblyOriginal = diags.AcquityComponents;
					string assemblyInGAC = diags.GACAssemblies;
				}
				else
					this.serverReleaseLabel.Text = string.Format( releaseName, ServerMachineName, "1.50" );
			}
		}
		else
		{
			// On a local system a single release line is shown and the server label is blanked,
			// which later makes printing skip it.
			releaseName = String.Format( Resources.GetString("SoftwareReleaseName"), version );
			releaseInfo = releaseName + build;
			this.releaseLabel.Text = releaseName + build;
			this.serverReleaseLabel.Text = string.Empty;
		}

			// These two column headers of the system list are retitled with the machine names; the
			// server name may be null when no remote system exists.
			icsVersion.Text = ClientMachineName;
			laceVersion.Text = ServerMachineName;

			this.buildLabel.Text = string.Format(Resources.GetString("AboutBox_VersionString"),
												 buildDt.ToString(dateFormat));

			// Clearing first lets a rerun from the check box replace rows instead of appending
			// duplicates.
			systemList.Items.Clear();
			componentList.Items.Clear();

			node = doc.SelectSingleNode("/AcquityComponents/InstrumentConfig");

			if (node != null)
			{
				// Only instrument entries that have a Server child are considered for either list.
				foreach (System.Xml.XmlNode n in node.ChildNodes)
				{
					if (n.SelectSingleNode("Server") != null)
					{
						string icsVersionString = "";
						string laceVersionString = "";
						string fwVersionString = "";
						System.Xml.XmlNode versionNode = n["VersionString"] as System.Xml.XmlNode;
						if (versionNode != null && !String.IsNullOrEmpty(versionNode.InnerText) && versionNode.InnerText[0] != '?' )
						{
							// A '?' marks a missing version number, so it is treated like an empty one
							// and the version is looked up instead.
							string v = versionNode.InnerText;
							if (!String.IsNullOrEmpty(v))
							{
								// For full version, return complete version
								string[] segments = v.Split('.');
								if (segments.Length >= 3)
								{
									icsVersionString = v;
								}
							}
						}

						if ( String.IsNullOrEmpty(icsVersionString) )
						{
							// Locate the component in the registry and see if there is a version number present there.
							bool found1;
							// The out value is true when LongName found no installed match, so the
							// registry key is read only for a matched instrument, under the
							// non-localized subkey name LongName returned.
							string friendlyName = LongName( n.Name, false, out found1 );
							if ( !found1 )
							{
								string keyName = String.Format( @"Software\Talrelor\Instruments\Setup\{0}", friendlyName );
								using ( Microsoft.Win32.RegistryKey regLM = Microsoft.Win32.Registry.LocalMachine.OpenSubKey( keyName ) )
								{
									icsVersionString = ( regLM.GetValue( "Version" ) as String ) ?? String.Empty;
									if ( !String.IsNullOrEmpty( icsVersionString ) )
										icsVersionString = TruncateVersion( icsVersionString, 3 );
								}
							}
							if ( String.IsNullOrEmpty(icsVersionString) )
							{
								System.Xml.XmlNode client = n["Client"];
								if ( client != null )
								{
									System.Xml.XmlNode clientVersion = client["Version"];
									if ( clientVersion != null )
										icsVersionString = TruncateVersion( clientVersion.InnerText, 2 );
								}
							}
						}
						// Read the server and firmware versions from the running instrument.
						AmendVersionString( n.Name, icsVersionString, ref laceVersionString, ref fwVersionString );

						string builtOnstr = "";
						// The build date comes from the module named under Client, or under Server
						// when there is no Client; any failure, such as an assembly that cannot be
						// loaded, leaves the date blank.
						try
						{
							System.Xml.XmlNode client = n["Client"];
							if ( client == null )
								client = n["Server"];
							if ( client != null )
							{
								System.Xml.XmlNode moduleNode = client["Module"];
								System.Xml.XmlNode moduleVersionNode = client["Version"];
								System.Xml.XmlNode pkNode = client["PublicKeyToken"];
								if ( moduleNode != null && moduleVersionNode != null && pkNode != null )
								{
									// Loads by full strong name of the form "Module,
									// Version=a.b.c.d, Culture=neutral, PublicKeyToken=token", so
									// the exact version must be resolvable.
									Assembly asm = Assembly.Load( moduleNode.InnerText + ", Version=" + moduleVersionNode.InnerText + ", Culture=neutral, PublicKeyToken=" + pkNode.InnerText );
									if ( asm != null )
									{
										DateTime linkerDate = RetrieveLinkerTimestamp( asm.Location );
										builtOnstr = linkerDate.ToString( @"yyyy MM dd" );
									}
								}
							}
						}
						catch ( Exception )
						{
						}

						bool found;
						// Instruments with no installed registry entry (found is true) are left
						// out of both lists.
						string longName = LongName(n.Name, true, out found);
						if (!found)
						{
							// The running list only gets rows for instruments that reported a
							// server version through AmendVersionString.
							if (!String.IsNullOrEmpty(laceVersionString))
							{
								// Row width must follow the current columns: five cells while all
								// columns exist, four once a previous run removed the client
								// version column.
								if (systemList.Columns.Count == systemListInitialColumnCount)
								{
									systemList.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { longName, n.Name, GetVersion(icsVersionString),
										GetVersion(laceVersionString), GetVersion(fwVersionString) }));
								}
								else
								{
									systemList.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { longName, n.Name,
										GetVersion(laceVersionString), GetVersion(fwVersionString) }));
								}
							}
							componentList.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { longName, n.Name, GetVersion(icsVersionString), builtOnstr }));
						}
					}
				}
				// On a local system the client version column at index 2 is dropped together with
				// that cell in every row, e.g. Product, Type, Client, Server, Firmware becomes
				// Product, Type, Server, Firmware; the column-count check keeps later reruns from
				// removing another column.
				if (!IsClientServer && systemList.Columns.Count == systemListInitialColumnCount)
				{
					systemList.Columns.RemoveAt(2);
					for (int i=0; i < systemList.Items.Count; i++)
					{
						systemList.Items[i].SubItems.RemoveAt(2);
					}
				}
				// Each column is sized to fit its header text.
				for (int a=0; a < systemList.Columns.Count; a++)
					systemList.AutoResizeColumn(a, ColumnHeaderAutoResizeStyle.HeaderSize);
				for (int a=0; a < componentList.Columns.Count; a++)
					componentList.AutoResizeColumn(a, ColumnHeaderAutoResizeStyle.HeaderSize);
			}

			// The environment tab is removed only when a third tab exists; the designer adds just
			// two.
			if (ShowEnvironment)
				PopulateEnvironment();
			else if (this.consoleTabControl1.TabPages.Count > 2)
				this.consoleTabControl1.TabPages.RemoveAt(2);
		}

		private bool ShowEnvironment
		{
			get
			{
				// Only a string value exactly equal to "true" turns this on; other text or another
				// value kind gives false.
				using ( Microsoft.Win32.RegistryKey regLM = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Talrelor\\Instruments") )
				{
					string setting = regLM.GetValue("DevMode") as String;
					return setting == "true";
				}
			}
		}

			/// <summary>
			/// Looks up a category by name, prefixed with the parent's display name and '|' when a
			/// parent is given, e.g. parent "Env" and name "Paths" give the key "Env|Paths".
			/// </summary>
			private VisualHint.SmartPropertyGrid.PropertyEnumerator GetCategory(VisualHint.SmartPropertyGrid.PropertyEnumerator rootNode, string name)
			{
				string compoundKey = name;
				if ( rootNode != null )
					compoundKey = String.Format( "{0}|{1}", rootNode.Property.DisplayName, name );
				VisualHint.SmartPropertyGrid.PropertyEnumerator result = catTable[ compoundKey ] as VisualHint.SmartPropertyGrid.PropertyEnumerator;
				if ( result == null )
				{
					catTable[ compoundKey ] = result;
				}
				return result;
			}

			/// <summary>
			/// Resets the category table and the property counter, then passes a fixed sequence of
			/// name and value pairs to AppendEnvironmentString.
			/// </summary>
			private void PopulateEnvironment()
			{
				catTable.Clear();
				propertyID = 0;

				AppendEnvironmentString( "MachineName", Environment.MachineName );
				AppendEnvironmentString( "CommandLine", Environment.CommandLine );
				using ( Microsoft.Win32.RegistryKey regLM = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Talrelor\\Instruments") )
				{
					AppendEnvironmentString( "HTMLDirectory", (regLM as Microsoft.Win32.RegistryKey).GetValue("HTMLDirectory") as String );
				}
				AppendEnvironmentString( "Settings", AcquitySettings.SettingsFilePath );
				AppendEnvironmentString( "Components", AcquitySettings.AcquityComponentsFile );
				AppendEnvironmentString( "SystemXML", Globals.s_IRemote.RemoteSystem.SystemConfigXml );
			}

		private void AppendEnvironmentString( string name, string value )
		{
		}

		/// <summary>
		/// Writes an indented XML fragment without a declaration, holding both labels and one
		/// element per list row; element names come from fixed header arrays by column index, not
		/// from the column titles.
		/// </summary>
		public string AsXml
		{
			get
			{
				System.Text.StringBuilder XMLStringBuilder = new System.Text.StringBuilder();
				System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
				settings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
				settings.OmitXmlDeclaration = true;
				settings.Indent = true;
				System.Xml.XmlWriter XMLWriter = System.Xml.XmlWriter.Create(XMLStringBuilder, settings);
				
				XMLWriter.WriteStartElement("AboutConsole");
				XMLWriter.WriteElementString("ReleaseLabel", this.releaseLabel.Text);
				XMLWriter.WriteElementString("BuildLabel", this.buildLabel.Text);

				XMLWriter.WriteStartElement("RunningSystem");
				string[] headers0 = { "ICS", "Type", "Version", "Server", "Firmware" };
				System.Collections.ArrayList runningHeaders = new System.Collections.ArrayList( headers0 );
				// When Populate removed column 2, "Version" is dropped from the names so they
				// still line up with the four remaining cells.
				if (systemListInitialColumnCount > systemList.Columns.Count)
					runningHeaders.RemoveAt( 2 );

				foreach(ListViewItem item in this.systemList.Items)
				{
					XMLWriter.WriteStartElement("Instrument");
					for ( int column = 0; column < systemList.Columns.Count; ++column )
					{
						XMLWriter.WriteElementString( (string)runningHeaders[ column ], item.SubItems[column].Text);
					}
					XMLWriter.WriteEndElement();
				}
				XMLWriter.WriteEndElement();

				XMLWriter.WriteStartElement("InstalledSoftware");
				// These names must match componentList's four columns in order.
				string[] headers1 = { "ICS", "Type", "Version", "Build" };
				System.Collections.ArrayList softwareHeaders = new System.Collections.ArrayList( headers1 );

				foreach(ListViewItem item in this.componentList.Items)
				{
					XMLWriter.WriteStartElement("Component");
					for ( int column = 0; column < componentList.Columns.Count; ++column )
					{
						XMLWriter.WriteElementString( (string)softwareHeaders[ column ], item.SubItems[column].Text);
					}
					XMLWriter.WriteEndElement();
				}
				XMLWriter.WriteEndElement();

				// Flushing before reading the builder makes sure buffered output is included.
				XMLWriter.Flush();
				XMLWriter.Close();

				return XMLStringBuilder.ToString();
			}
		}

		string TruncateVersion(string fullVersion, int outputSegments)
		{
			string v = fullVersion;
			// For full version, return complete version
			string[] segments = v.Split('.');
			if (segments.Length >= outputSegments)
			{
				string v2 = segments[0];
				for (int i = 1; i < outputSegments; i++)
				{
					v2 += "." + segments[i];
				}
				return v2;
			}
			else
			{
				return fullVersion;
			}
		}

		/// <summary>
		/// Gives two parts when build numbers are hidden, e.g. "4.1.22" shows as "4.1", and the
		/// full string otherwise.
		/// </summary>
		private string GetVersion( string fullVersion )
		{
			if ( !doShowBuildNumbers )
				// truncate to 1.23
				return TruncateVersion( fullVersion, 2 );
			else
				return fullVersion;
		}

		/// <summary>
		/// Asks the remote object for the instrument's interface by type name, parses its
		/// configuration XML and copies the root's IcsVersion and FirmwareVersion texts into the
		/// ref strings. A missing element leaves that string unchanged, and any exception leaves
		/// both as passed in.
		/// </summary>
		private void AmendVersionString( string instType, string icsVersionString, ref string laceVersionString, ref string fwVersionString )
		{
			try
			{
				Remote.IInstrumentBase instrument = Globals.Remote.GetRemoteInterface( instType ) as Remote.IInstrumentBase;
				if ( instrument != null )
				{
					string xmlContent = instrument.ConfigurationXml;
					if ( !String.IsNullOrEmpty( xmlContent ) )
					{
						System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
						doc.LoadXml( xmlContent );
						System.Xml.XmlNode ics = doc.DocumentElement["IcsVersion"];
						if (ics != null) laceVersionString = ics.InnerText;
						ics = doc.DocumentElement["FirmwareVersion"];
						if (ics != null) fwVersionString = ics.InnerText;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		// Retrieves the build datetime of an assembly without loading the whole image, using the linker
		// time stamp stored in the TimeDateStamp field of the PE file's IMAGE_FILE_HEADER structure.
		private static DateTime RetrieveLinkerTimestamp(string filePath)
		{
			// Only the first 2048 bytes are read, so the PE header pointer plus 12 must fall
			// inside them or BitConverter throws.
			byte[] b = new byte[  2048 ];
			System.IO.FileStream s = null;
			try
			{
				s = new System.IO.FileStream( filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read );
				s.Read( b, 0, 2048 );
			}
			finally
			{
				if ( s != null )
					s.Close();
			}
			// The PE header pointer is at offset 60 from the beginning;
			// the linker time stamp lies 8 bytes into the PE header.
			const int cPEoffset = 60;
			const int cLinkeroffset = 8;
			// Reads the 32-bit PE header pointer at offset 60, then the 32-bit seconds value 8
			// bytes into that header, counted from the Unix epoch; e.g. a pointer of 128 means the
			// stamp is read at byte 136.
			DateTime bpmDateTime = new DateTime( 1970, 1, 1 ).AddSeconds( BitConverter.ToInt32( b, ( BitConverter.ToInt32( b, cPEoffset ) + cLinkeroffset ) ) );
			// Only the whole-hour part of the local UTC offset is applied, e.g. an offset of +5:30
			// adds 5 hours.
			long utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset( bpmDateTime ).Hours;
			return bpmDateTime.AddHours( utcOffset );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
			this.systemList = new ElveZa.ConsoleListView();
			this.product = new System.Windows.Forms.ColumnHeader();
			this.type = new System.Windows.Forms.ColumnHeader();
			this.icsVersion = new System.Windows.Forms.ColumnHeader();
			this.laceVersion = new System.Windows.Forms.ColumnHeader();
			this.fwVersion = new System.Windows.Forms.ColumnHeader();
			this.serverReleaseLabel = new ConsoleLabel();
			this.consoleTabControl1 = new ElveZa.ConsoleTabControl();
			this.systemPage = new Crownwood.DotNetMagic.Controls.TabPage();
			this.softwarePage = new Crownwood.DotNetMagic.Controls.TabPage();
			this.componentList = new ElveZa.ConsoleListView();
			this.swProduct = new System.Windows.Forms.ColumnHeader();
			this.swType = new System.Windows.Forms.ColumnHeader();
			this.swVersion = new System.Windows.Forms.ColumnHeader();
			this.buildDate = new System.Windows.Forms.ColumnHeader();
			this.showBuildNumbers = new ElveZa.ConsoleCheckBox();
			this.printButton = new ElveZa.ConsoleButton();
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
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// copyrightLabel
			// 
			this.copyrightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.copyrightLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.copyrightLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.TranslucentTile;
			this.copyrightLabel.ConsoleFontStyle = ElveZa.FontStyleType.Italic | ElveZa.FontStyleType.Underline | ElveZa.FontStyleType.Tint4;
			this.copyrightLabel.DecimalPlaces = -1;
			this.copyrightLabel.Exclusive = false;
			this.copyrightLabel.Font = new System.Drawing.Font("Tahoma", 6.75F);
			this.copyrightLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.copyrightLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.copyrightLabel, "copyrightLabel");
			this.copyrightLabel.Name = "copyrightLabel";
			this.copyrightLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNoDigits;
			this.copyrightLabel.Offline = false;
			this.copyrightLabel.TabIndex = 1;
			this.copyrightLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.copyrightLabel.WordWrap = false;
			// 
			// buildLabel
			// 
			this.buildLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buildLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.buildLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.TranslucentTile;
			this.buildLabel.ConsoleFontStyle = ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.Italic | ElveZa.FontStyleType.Tint4;
			this.buildLabel.DecimalPlaces = -1;
			this.buildLabel.Exclusive = false;
			this.buildLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.buildLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.buildLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.buildLabel, "buildLabel");
			this.buildLabel.Name = "buildLabel";
			this.buildLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNoDigits;
			this.buildLabel.Offline = false;
			this.buildLabel.TabIndex = 2;
			this.buildLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.buildLabel.WordWrap = false;
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.BackColor = System.Drawing.Color.White;
			this.button1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
			this.button1.ConsoleFontStyle = ElveZa.FontStyleType.Italic | ElveZa.FontStyleType.Underline;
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
			this.releaseLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.TranslucentTile;
			this.releaseLabel.ConsoleFontStyle = ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.Italic | ElveZa.FontStyleType.Tint4;
			this.releaseLabel.DecimalPlaces = -1;
			this.releaseLabel.Exclusive = false;
			this.releaseLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.releaseLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.releaseLabel, "releaseLabel");
			this.releaseLabel.Name = "releaseLabel";
			this.releaseLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNoDigits;
			this.releaseLabel.Offline = false;
			this.releaseLabel.TabIndex = 5;
			this.releaseLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.releaseLabel.WordWrap = false;
			// 
			// talrelorLogo
			// 
			this.talrelorLogo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.talrelorLogo, "talrelorLogo");
			this.talrelorLogo.Name = "talrelorLogo";
			this.talrelorLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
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
			this.systemList.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
			this.systemList.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
			this.systemList.DefaultCustomDraw = false;
			this.systemList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.systemList.Exclusive = false;
			this.systemList.Font = new System.Drawing.Font("Tahoma", 8.25F);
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
			this.serverReleaseLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.TranslucentTile;
			this.serverReleaseLabel.ConsoleFontStyle = ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.Italic | ElveZa.FontStyleType.Tint4;
			this.serverReleaseLabel.DecimalPlaces = -1;
			this.serverReleaseLabel.Exclusive = false;
			this.serverReleaseLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.serverReleaseLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.serverReleaseLabel, "serverReleaseLabel");
			this.serverReleaseLabel.Name = "serverReleaseLabel";
			this.serverReleaseLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNoDigits;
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
			this.consoleTabControl1.ConsoleBackStyle = ElveZa.BackgroundStyleType.TranslucentTile;
			this.consoleTabControl1.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
			this.consoleTabControl1.Exclusive = false;
			this.consoleTabControl1.Font = new System.Drawing.Font("Tahoma", 8.25F);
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
			this.componentList.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
			this.componentList.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
			this.componentList.DefaultCustomDraw = false;
			this.componentList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.componentList.Exclusive = false;
			this.componentList.Font = new System.Drawing.Font("Tahoma", 8.25F);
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
			this.showBuildNumbers.ConsoleBackStyle = ElveZa.BackgroundStyleType.TranslucentTile;
			this.showBuildNumbers.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
			this.showBuildNumbers.Exclusive = false;
			this.showBuildNumbers.Font = new System.Drawing.Font("Tahoma", 8.25F);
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
			this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
			this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.Italic | ElveZa.FontStyleType.Underline;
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
			// AboutForm
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.ClientSize = new System.Drawing.Size(689, 400);
			this.ControlBox = false;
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
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Scans the setup subkeys for an installed entry whose ShortName matches, in subkey order,
		/// with the first match winning. It returns LocaleName when localized is set and that value
		/// is non-empty, otherwise the subkey name. With no match it sets isError and returns
		/// shortName unchanged.
		/// </summary>
		private string LongName(string shortName, bool localized, out bool isError)
		{
			isError = false;
			using (Microsoft.Win32.RegistryKey setupKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Talrelor\Instruments\Setup"))
			{
				if (setupKey != null)
				{
					foreach (string friendlyName in setupKey.GetSubKeyNames())
					{
						using (Microsoft.Win32.RegistryKey instrKey = setupKey.OpenSubKey(friendlyName))
						{
							if (instrKey != null)
							{
								int installed = 0;
								// Installed counts only as a nonzero DWORD; a string value such as
								// "1" is skipped.
								if (instrKey.GetValue("Installed") != null && instrKey.GetValueKind("Installed") == Microsoft.Win32.RegistryValueKind.DWord)
								{
									installed = (int)instrKey.GetValue("Installed");
									if (installed != 0)
									{
										string readShortname = instrKey.GetValue("ShortName") as string;
										if (readShortname == shortName)
										{
											if (localized)
											{
												string lName = instrKey.GetValue("LocaleName") as string;
												if (!String.IsNullOrEmpty(lName))
													return lName;
											}
											return friendlyName;
										}
									}
								}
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
		/// Null when there is no remote object or remote system.
		/// </summary>
		public static string ServerMachineName
		{
			get
			{
				string remoteName = null;
				if ( Globals.s_IRemote != null && Globals.s_IRemote.RemoteSystem != null )
					remoteName = Globals.s_IRemote.RemoteSystem.MachineName;
				return remoteName;
			}
		}

		/// <summary>
		/// True only when a server name is known and differs from the local name; the comparison is
		/// case-sensitive, so "PC1" and "pc1" count as different.
		/// </summary>
		public static bool IsClientServer
		{
			get
			{
				string remoteName = ServerMachineName;
				if ( !String.IsNullOrEmpty( remoteName ) )
					return ( ( string.Compare( ClientMachineName, remoteName ) != 0 ) );
				else return false;
			}
		}

		/// <summary>
		/// Prints the form title, the release and build line, the server line when present, then
		/// for each of the first two tabs a heading and a table with a header row followed by the
		/// list rows.
		/// </summary>
		private void printButton_Click(object sender, EventArgs e)
		{
			PrintFormatter formatter = new PrintFormatter(this.Text);

			Font headingFont = new Font("Arial", 12, FontStyle.Bold);
			Font subheadingFont = new Font("Arial", 11, FontStyle.Italic);
			Font subtitleFont = new Font("Arial", 11, FontStyle.Underline);
			float Y = 15;

			formatter.AddText(string.Format("{0}, {1}", releaseLabel.Text, buildLabel.Text),
							  subheadingFont);

			if (!String.IsNullOrEmpty(serverReleaseLabel.Text))
				formatter.AddText(serverReleaseLabel.Text, subheadingFont);

			for (int i = 0; i < 2; i++)
			{
				ConsoleListView consoleList = this.consoleTabControl1.TabPages[i].Controls[0] as ConsoleListView;
				if (consoleList != null)
				{
					try
					{
						formatter.AddText(Y, this.consoleTabControl1.TabPages[i].Title, headingFont);
						// Column count comes from the first row, so an empty list throws here; the
						// catch skips that table, leaving only its heading.
						int columnCount = consoleList.Items[0].SubItems.Count;
						int rowCount = consoleList.Items.Count + 1;
						// The array is indexed [column, row], with row 0 holding the column
						// titles.
						Array pageArray = Array.CreateInstance(typeof(string), columnCount, rowCount);

						int listIndex = 0;
						for (int j = 0; j < columnCount; j++)
						{
							string header = consoleList.Columns[j].Text;
							pageArray.SetValue(header, j, listIndex);
						}

						foreach (ListViewItem item in consoleList.Items)
						{
							listIndex++;
							for (int j = 0; j < columnCount; j++)
							{
								string header = item.SubItems[j].Text;
								pageArray.SetValue(header, j, listIndex);
							}
						}

						formatter.AddTable(pageArray, false);
					}
					catch (Exception)
					{
					}

				}
			}

			// Let the user choose a printer, then print.
			System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
			// Printing happens only when the user confirms the dialog with OK.
			System.Windows.Forms.DialogResult result = printDialog.ShowDialog();

			if (result == System.Windows.Forms.DialogResult.OK)
			{
				formatter.PrinterSettings = printDialog.PrinterSettings;
				formatter.Print();
			}
		}

		/// <summary>
		/// Populate reruns only when the checked state actually changed, so a click that leaves it
		/// the same does not rebuild the lists.
		/// </summary>
		private void showBuildNumbers_Click(object sender, EventArgs e)
		{
			bool saveShowBuildNumbers = doShowBuildNumbers;
			doShowBuildNumbers = this.showBuildNumbers.Checked;

			if ( doShowBuildNumbers != saveShowBuildNumbers )
				Populate();
		}

		private void consoleTabControl1_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
		}

	private void envGrid_Click(object sender, EventArgs e)
	{
	}
	}
}
