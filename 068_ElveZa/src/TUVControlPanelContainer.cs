/*
 * Hosts a versioned inner TUV control panel inside a COM-visible WinForms user control. The
 * constructor reads the instrument identity and the panel size from the registry, and it hooks
 * assembly resolution. ConnectToServer then creates the remote system and reads the ICS version
 * from the remote configuration XML. It loads the matching console assembly by reflection. The
 * loaded type and instance are kept in fields, so SetConfig, UseLongName and RoundedCorners can
 * forward calls to the inner panel by name.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ElveZa;
using ElveZa.Remote;
using System.Reflection;
using System.Xml;


namespace ElveZa
{
    [Guid("AA935F12-8ED4-4dba-975B-BC914CCA9019")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class TUVControlPanelContainer : UserControl
    {
        /// <summary>
        /// Null until a panel is created, and once it is set, ConnectToServer will not build
        /// another one.
        /// </summary>
        private UserControl controlPanel = null;
        private IdentityInfo identityInfo = Identity.Info();
        private bool validIdentity = false;
        /// <summary>
        /// Holds the first two version octets as an integer, read from the configuration XML, and
        /// stays 0 when no version is read.
        /// </summary>
        private uint versionInt = 0;

        /// <summary>
        /// Set by VersionedControl and reused by the reflection-based forwarders below.
        /// </summary>
        Assembly controlAssy = null;
        System.Type controlType = null;

        /// <summary>
        /// Holds the registry size plus 20 pixels in each direction, and stays 0 when the identity
        /// is invalid.
        /// </summary>
        int panelWidth = 0;
        int panelHeight = 0;

        public TUVControlPanelContainer()
        {
            TraceLog.Initialize(@"AcquityConsoleLog.txt", true);

            validIdentity = identityInfo != null && identityInfo.IsValid;

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true); // Avoid Flickering

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            if (validIdentity)
            {
                // The using disposes the key. The values are unboxed as Int32, so a missing key, a
                // missing value or a non-DWORD value throws from the constructor.
                using (Microsoft.Win32.RegistryKey sk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\Talrelor\Instruments\{0}", identityInfo.InstrumentType)))
                {
                    // Example: a PanelWidth of 400 gives a container 420 wide.
                    panelWidth = (Int32)sk.GetValue("PanelWidth") + 20;
                    panelHeight = (Int32)sk.GetValue("PanelHeight") + 20;
                }
            }
            InitializeComponent();

            // This lets the reflection loads in VersionedControl find ElveZa assemblies by simple
            // name or from the v140 folder.
            System.Threading.Thread.GetDomain().AssemblyResolve += new ResolveEventHandler(TUVControlPanelContainer_AssemblyResolve);
        }

        private Assembly TUVControlPanelContainer_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly asm in asms)
            {
                // A request by simple name matches a loaded ElveZa assembly of that name
                // whatever its version.
                if (asm.FullName == args.Name || (asm.FullName.StartsWith("ElveZa") && asm.FullName.StartsWith(args.Name + ",")))
                    return asm;
            }
            AssemblyName name = new AssemblyName(args.Name);
            if (name.Version != null && name.Version.ToString().Equals("1.40.0.0"))
            {
                string probingPath = string.Format(@"{0}\v140\{1}.dll", AcquitySettings.BinDirectory, name.Name);
                if (System.IO.File.Exists(probingPath))
                    return Assembly.LoadFrom(probingPath);
            }
            return null;
        }

        /// <summary>
        /// These run during COM registration and unregistration of this type and delegate to
        /// ComHelper.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            ComHelper.RegisterSafeForScripting(t);
        }

        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            ComHelper.UnregisterSafeForScripting(t);
        }

        /// <summary>
        /// Loads the console assembly that matches versionInt and creates its panel type with a
        /// parameterless constructor. It then calls the panel's ConnectToServer with the same
        /// arguments. Any exception is swallowed and yields null, including a class missing from
        /// the assembly, which makes CreateInstance throw; controlAssy and controlType may already
        /// be set by then.
        /// </summary>
        private UserControl VersionedControl(string consoleArgs)
        {
            UserControl uc = null;
            try
            {
                string consoleLibFile;
                string consoleClassName;
                // 1040 selects the 1.40 panel, and every other value, including 0, selects the
                // default panel.
                if (versionInt == 1040)
                {
                    consoleLibFile = @"ElveZa.ConsoleTUV140";
                    consoleClassName = @"ElveZa.TUV140ControlPanel";
                }
                else
                {
                    consoleLibFile = @"ElveZa.ConsoleTUV";
                    consoleClassName = @"ElveZa.TUVControlPanel";
                }
                controlAssy = AcquitySettings.LoadWithPartialName(consoleLibFile);
                if (controlAssy != null)
                {
                    controlType = controlAssy.GetType(consoleClassName);
                    uc = Activator.CreateInstance(controlType) as UserControl;
                    // ConnectToServer is invoked by name, so the loaded class must have a public
                    // instance method that takes one string.
                    if (uc != null)
                        controlType.InvokeMember("ConnectToServer", BindingFlags.InvokeMethod, null, uc, new object[] { consoleArgs });
                }
            }
            catch (Exception)
            {
            }
            return uc;
        }

        /// <summary>
        /// Sets versionInt from the remote configuration and then delegates to VersionedControl.
        /// Without a remote, without a valid identity, or when the XML is empty, versionInt keeps
        /// its current value. Remote, XML and lookup errors are swallowed in the same way.
        /// </summary>
        private UserControl CreateInnerControl(string consoleArgs)
        {
            // Find out which version the inner control is to be.
            IRemote remote = Globals.Remote;
            if (remote != null)
            {
                IInstrumentBase controlRemote = null;
                if (validIdentity)
                {
                    try
                    {
                        controlRemote = remote.GetControlPanelRemoteInterface(identityInfo.InstrumentType);
                        string xmlConfig = controlRemote.ConfigurationXml;

                        if (!string.IsNullOrEmpty(xmlConfig))
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.LoadXml(xmlConfig);
                            XmlElement topNode = xmlDoc.DocumentElement;

                            // Setup the inner control based on the version
                            string version = topNode["IcsVersion"].InnerText;
                            // A missing IcsVersion element makes the line above throw a null
                            // reference into the empty catch, so versionInt is left unchanged.
                            versionInt = Globals.VersionStringToInt(version, 2); // Keep only first 2 octets
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return VersionedControl(consoleArgs);
        }

        /// <summary>
        /// Builds the inner panel once and returns true only for the call that creates it. Calls
        /// made after that return false and do nothing. If creation yields no panel, a later call
        /// retries. Exceptions are logged to TraceLog and reported as false.
        /// </summary>
        public bool ConnectToServer(string consoleArgs)
        {
            bool bConnected = false;

            try
            {
                if (controlPanel == null)
                {
                    // This runs first because CreateInnerControl reads Globals.Remote to choose
                    // the version.
                    Globals.CreateRemoteSystem(consoleArgs);

                    controlPanel = CreateInnerControl(consoleArgs);
                    if (controlPanel != null)
                    {
                        // Layout is suspended while the existing children are replaced by the
                        // inner panel at the origin and the container is resized.
                        this.SuspendLayout();
                        this.Controls.Clear();
                        // 
                        // controlPanel
                        // 
                        controlPanel.Location = new System.Drawing.Point(0, 0);
                        controlPanel.Name = "controlPanel";
                        controlPanel.TabIndex = 0;
                        this.Controls.Add(controlPanel);

                        // 
                        // TUVControlPanelContainer
                        // 
                        this.Name = "TUVControlPanelContainer";
                        // Uses the registry-derived size, which is 0 by 0 when the identity is
                        // invalid.
                        this.Size = new System.Drawing.Size(panelWidth, panelHeight);
                        this.ResumeLayout(false);
                    }
                    bConnected = (controlPanel != null);
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
                bConnected = false;
            }

            return bConnected;
        }

        /// <summary>
        /// Does nothing until a panel exists, and after that it forwards the id to the panel's
        /// SetConfig by reflection.
        /// </summary>
        public void SetConfig(string id)
        {
            if (controlPanel != null && controlType != null)
            {
                controlType.InvokeMember("SetConfig", BindingFlags.InvokeMethod, null, controlPanel, new object[] {id});
            }
        }

        /// <summary>
        /// These forwarders require a connected panel, because controlType is null before that and
        /// the reflective call throws.
        /// </summary>
        public bool UseLongName
        {
            get
            {
                bool? val = (bool?)controlType.InvokeMember("UseLongName", BindingFlags.GetProperty, null, controlPanel, null);
                // A null result reads as false here, whereas RoundedCorners reads a null result as
                // true.
                return (val.HasValue ? val.Value : false);
            }
            set { controlType.InvokeMember("UseLongName", BindingFlags.SetProperty, null, controlPanel, new object[] { value }); }
        }

        public bool RoundedCorners
        {
            get
            {
                bool? val = (bool?)controlType.InvokeMember("RoundedCorners", BindingFlags.GetProperty, null, controlPanel, null);
                return (val.HasValue ? val.Value : true);
            }
            set { controlType.InvokeMember("RoundedCorners", BindingFlags.SetProperty, null, controlPanel, new object[] { value }); }
        }

        public UserControl InnerControl
        {
            get { return controlPanel; }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here, and the inner panel goes with
            // base.Dispose as a child control.
            if( disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
        #endregion

    }
}
