using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElveZa.Remote;
using System.Xml;
using System.Reflection;

namespace ElveZa
{
    ///<summary>
    /// This class is our wrapper to the control panel
    ///</summary>
    [Guid("5EBAA65E-B7E3-46ea-8510-4189B106324A"),
    ClassInterface(ClassInterfaceType.AutoDispatch)
    ]
    public class PDAControlPanelContainer : UserControl
    {
        //Our main user control
        private UserControl controlPanel = null;

        //Our assembly information. Version number is important. We need it to check what version of the control
        //panel assembly we need to load up
        private IdentityInfo identityInfo = Identity.Info();

        //Do we have a valid Identity?
        private bool validIdentity = false;

        //our assembly version number in integer form
        private uint versionInt = 0;

        //Our control assembly. We load this manually in versioned control(string consoleArgs)
        private System.Reflection.Assembly controlAssy = null;

        //Our control assembly Type. We need access to this type to set properties such as
        //UseLongName, and RoundedCorners
        private Type controlType = null;

        //These variables are used to manually set the size of the outer wrapper. The UserControl.size property doesn't
        //work correctly when using embedded control panels in Analyst
        private int panelWidth = 0;
        /// <summary>
        /// Both sizes stay 0 when the identity is invalid, so the container is then sized 0 by 0.
        /// </summary>
        private int panelHeight = 0;

        //Required designer variable.
        private System.ComponentModel.IContainer components = null;

        public PDAControlPanelContainer()
        {
            // Identity validity gates both the registry sizing here and the firmware version query
            // in CreateInnerControl.
            validIdentity = (null != identityInfo && identityInfo.IsValid);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            //The size of the Control Panel is configured using PanelWidth and PanelHeight Registry Settings.  
            if (validIdentity)
            {
                using (Microsoft.Win32.RegistryKey pdaKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\Talrelor\Instruments\{0}", identityInfo.InstrumentType)))
                {
                    // The key must exist and both values must be integers, or the constructor
                    // throws. A 20-pixel margin is added, so PanelWidth 480 gives 500.
                    panelWidth = ((int)pdaKey.GetValue("PanelWidth") + 20);
                    panelHeight = ((int)pdaKey.GetValue("PanelHeight") + 20);
                }
            }

            InitializeComponent();

            //The C# framework has poor support for unmanaged dll assembly probing. So we have to add the handling
            //for assembly resolution ourselves.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(PDAControlPanelContainer_AssemblyResolve);
        }

		/// <summary>
		/// Registered on the current AppDomain, so this runs for every failed assembly load in the
		/// domain, not only this control's.
		/// </summary>
		private Assembly PDAControlPanelContainer_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			Assembly[] assems = AppDomain.CurrentDomain.GetAssemblies();

			foreach (Assembly current in assems)
			{
				// This matches either an exact full name or a loaded ElveZa assembly
				// requested by simple name. The trailing comma stops a request for ConsolePDA from
				// matching a loaded ConsolePDA140.
				if (current.FullName == args.Name || (current.FullName.StartsWith("ElveZa") && current.FullName.StartsWith(args.Name + ",")))
					return current;
			}

			AssemblyName assemblyName = new AssemblyName(args.Name);

			if (assemblyName.Version != null && assemblyName.Version.ToString().Equals("1.40.0.0"))
			{
                string assyPath = string.Format("{0}\\v140\\{1}.dll", AcquitySettings.BinDirectory, assemblyName.Name);
				if (System.IO.File.Exists(assyPath))
				{
					return Assembly.LoadFrom(assyPath);
				}
			}

			// Returning null leaves the runtime to report the original load failure.
			return null;
		}

        //Provided to aid in registration:
        // (1) We need access to the assembly's containing folder to support adding of safe for scripting
        //          entries for localized assemblies.
        // (2) We need to ensure that if we fail to add a safe for scripting key, we roll back and do not add a key for this control
        [ComRegisterFunction()]
        public static void RegisterFunction(Type t)
        {
            // Writing the safe-for-scripting entries is delegated to ComHelper, and unregistration
            // mirrors it.
            ComHelper.RegisterSafeForScripting(t);
        }

        [ComUnregisterFunction()]
        public static void UnregisterFunction(Type t)
        {
            ComHelper.UnregisterSafeForScripting(t);
        }

        //control panel assembly names have different names depending upon their version number.
        //Base line is our base control panel assembly has no numbers at the end of it and can reside in the bin folder.
        //In addition from the baseline we have older console drivers that reside in the bin/v140 folder.

        //Return a control panel assembly to parent or null if we failed for some reason.
        private UserControl VersionedControl(string consoleArgs)
        {
            // Need to setup the control type so we can query properties
            
			UserControl retVal = null;

            try
            {
                string controlAssemblyName;
                string controlTypeName;

                // 1040 selects the v140 panel. Any other value selects the baseline panel,
                // including 0 when the firmware version could not be read.
                if (versionInt == 1040)
                {
                    controlAssemblyName = "ElveZa.ConsolePDA140";
                    controlTypeName = "ElveZa.PDAControlPanel";
                }
                else
                {
                    controlAssemblyName = "ElveZa.ConsolePDA";
                    controlTypeName = "ElveZa.PDAControlPanel";
                }

				controlAssy = AcquitySettings.LoadWithPartialName(controlAssemblyName);

                if (controlAssy != null)
                {
                    // If the type is missing, CreateInstance throws on the null type and the catch
                    // below yields null.
                    controlType = controlAssy.GetType(controlTypeName);
                    retVal = Activator.CreateInstance(controlType) as UserControl;

                    if (retVal != null)
                    {
                        //Need to call connect to server on the inner object to get it going.
                        controlType.InvokeMember("ConnectToServer", BindingFlags.InvokeMethod, null, retVal, new object[] { consoleArgs });
                    }
                }
            }
            catch (Exception)
            {
                //Again eat the exception
                if (retVal != null)
                {
                    retVal.Dispose();
                    retVal = null;
                }
            }
            // This is null on any failure. controlType may still be set even when no panel was
            // created.
            return retVal;
        }

        //We need to create a custom control panel that depends upon the Instrument version we are communicating
        //with.
        private UserControl CreateInnerControl(string consoleArgs)
        {

            IRemote rem = Globals.Remote;

            if (rem != null)
            {

                IInstrumentBase ctrl= null;

				if (validIdentity)
                {
                    try
                    {
                        ctrl = rem.GetControlPanelRemoteInterface(identityInfo.InstrumentType);
                        string configurationXml = ctrl.ConfigurationXml;
						if (!string.IsNullOrEmpty(configurationXml))
						{
							XmlDocument doc = new XmlDocument();
							doc.LoadXml(configurationXml);
							// A missing IcsVersion element throws here and is swallowed, which
							// leaves versionInt at 0.
							string icsVersion = doc.DocumentElement["IcsVersion"].InnerText;
							versionInt = Globals.VersionStringToInt(icsVersion, 2);
						}
                    }
                    catch(Exception) { }
                }
			}
			// Reached even without a remote interface or a valid identity, and the baseline panel
			// is then chosen.
			return VersionedControl(consoleArgs);
		}

        //ConsoleArgs = gui{0/1};parent{{0};(comm{1/0};fileName='file path and name')
        public bool ConnectToServer(string consoleArgs)
        {
            bool retVal = false;
            try
            {

                // Only the first successful call builds the panel. Later calls leave it untouched
                // and return false.
                if (controlPanel == null)
                {
                    // A remote system is created from the console arguments only when the host has
                    // not already supplied one.
                    Connection conn = new Connection();


                    //This check is so we can test the control panel on hardware (not in Analyst or Instrument) to our analyst and instrument connection infrasture
                    if (null == Globals.Remote)
                        Globals.Remote = conn.CreateRemoteSystem(consoleArgs);
                    

                    // Must follow the remote setup, because CreateInnerControl reads
                    // Globals.Remote to query the firmware version.
                    controlPanel = CreateInnerControl(consoleArgs);

                    if (controlPanel != null)
                    {
                        this.SuspendLayout();

                        this.Controls.Clear();

						controlPanel.Location = new System.Drawing.Point(0, 0);
                        controlPanel.Name = "controlPanel";
                        controlPanel.TabIndex = 0;
                        this.Controls.Add(controlPanel);

                        this.Name = "PDAControlPanelContainer";
                        // The registry-derived size is applied explicitly rather than taken from
                        // the inner panel.
                        this.Size = new System.Drawing.Size(panelWidth, panelHeight);

                        this.ResumeLayout(false);
                    }
                    retVal = (controlPanel != null);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                retVal = false;
            }
            return retVal;
        }


        //After our ctor we have to call setconfig. The C# framework doesn't like it if we do it during our ctor
		public void SetConfig(string id)
		{
			// Does nothing until ConnectToServer has created the inner panel.
			if (controlPanel != null && controlType != null)
			{
				//Call the SetConfig method of the inner control panel:
				controlType.InvokeMember("SetConfig", BindingFlags.InvokeMethod, null, controlPanel, new object[] { id });
			}
		}

        //The following two properties get/set properties on the inner control panel. The inner control panel
        //will be the new version we have created. The configured version
        //Bool wrapper for ACQD1 only
        public bool UseLongName
        {
            // Needs a connected panel, since controlType is null before ConnectToServer and this
            // then throws. A null result reads as false.
            get {
                //Call the UseLongName property of the PDAControlPanel object
                bool? val = (bool?)controlType.InvokeMember("UseLongName", BindingFlags.GetProperty, null, controlPanel, null);
	            if (!val.HasValue)
		            return false;
                return val.Value;
            }
            set
            {
                //Call the  UseLongName property of the PDAControlPanel object
                controlType.InvokeMember("UseLongName", BindingFlags.SetProperty, null, controlPanel, new object[] { value });
            }
        }

        //Bool wrapper for ACQD1 only
        public bool RoundedCorners
        {
            get
            {
                //Call the RoundedCorners property of the PDAControlPanel object
                bool? val = (bool?)controlType.InvokeMember("RoundedCorners", BindingFlags.GetProperty, null, controlPanel, null);
                // A null result reads as true here, unlike UseLongName.
                if (!val.HasValue)
                    return true;
                return val.Value;
            }
			set
			{
				//Call the  RoundedCorners property of the PDAControlPanel object
				controlType.InvokeMember("RoundedCorners", BindingFlags.SetProperty, null, controlPanel, new object[] { value });
			}
		}

		public UserControl InnerControl
		{
			get { return controlPanel; }
		}

        //Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required method for Designer support
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
       
    }
}
