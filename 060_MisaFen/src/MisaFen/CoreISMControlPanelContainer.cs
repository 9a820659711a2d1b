using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Microsoft.Win32;

using ElveZa;

namespace MisaFen
{
	/// <summary>
	/// Hosts the core ISM control panel.
	/// </summary>
	[Guid("1C4B8EBE-8FF8-49d0-AE79-D8C6AD49E2E2"), ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class CoreISMControlPanelContainer : UserControl
	{
		private Microsoft.Samples.LocalizationFilter localizationFilter1;

		#region COM Registration
		[ComRegisterFunction()]
		public static void RegisterFunction(Type t)
		{
			// Marks the control as safe for scripting when the type is registered for COM, so a
			// scripting host can create and drive it.
			ComHelper.RegisterSafeForScripting(t);
		}
		
		[ComUnregisterFunction()]
		public static void UnregisterFunction(Type t)
		{
			// Reverses the registration made in RegisterFunction when the assembly is
			// unregistered.
			ComHelper.UnregisterSafeForScripting(t);
		}
		#endregion

		// need references to pass to our control panel UI
		private UserControl controlPanel = null;
		/// <summary>
		/// Set only by ConnectToServer; stays null when no console arguments were given or the
		/// remote lookup failed.
		/// </summary>
		private IRemoteISM iRemoteISM = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string theConsoleArgs = "";

		public CoreISMControlPanelContainer()
		{
			try
			{
				// Runs before InitializeComponent because the designer code needs referenced
				// assemblies. Any failure is swallowed, so the control can still be created by a
				// host that cannot find them, but it may be left without its designer components.
				Utilities.DemandLoad();
				this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
			} 
			catch (Exception)
			{
				// Assembly may not have been found
			}
		}
		
		/// <summary>
		/// Stores the starting arguments.  Typically, they can be
		/// the IPs and Ports needed to connect to the Instruments.
		/// </summary>
		/// <param name="consoleArgs">
		/// The control panel arguments.
		/// A script can call this method in our UI to pass in Console Args.
		/// </param>
		public void SetConsoleArgs(string consoleArgs)
		{
			// Only stored here; ShowBRADEREL reads it later and connects only when it is non-empty.
			theConsoleArgs = consoleArgs;
		}

		/// <summary>
		/// An explicit call to connect to the remote servers, if needed.
		/// </summary>
		/// <param name="consoleArgs">the connection arguments</param>
		/// <param name="configID">the instrument config id</param>
		/// <returns>true if a remote ISM was obtained</returns>
		public bool ConnectToServer(string consoleArgs, string configID)
		{
			bool ret = false;
			theConsoleArgs = consoleArgs;

			// Created before the try block, so an exception from its constructor is not caught
			// here and reaches the caller.
			Connection c = new Connection();

            try
            {
                // get the remote braderel for this config id
                iRemoteISM = Globals.GetRemoteInstrument<CachedRemoteISMAdapter>(consoleArgs, configID) as IRemoteISM;
				
				// The cast with "as" yields null when the adapter does not implement IRemoteISM,
				// so that case reports false rather than throwing.
				ret = (iRemoteISM != null);
                TraceLog.Write(System.Diagnostics.TraceLevel.Info, "ConnectToServer : " + ret.ToString(), "BRADEREL Control Panel");
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);    
                // Any exception during lookup is logged and reported as a plain false, so callers
                // never see the exception.
                ret = false;
            }
			return ret;
		}

		/// <summary>
		/// Are we connected to an ACQ (1.45) INFRA?
		/// </summary>
		private bool IsInfra145
		{
			get
			{
				// check registry
				object value;
				using (RegistryKey iKey = Registry.LocalMachine.OpenSubKey("Software\\Talrelor\\Instruments\\ACQ-ISM"))
				{
					if (iKey != null)
					{
						value = iKey.GetValue("IsInfra145");
						// The registry override wins over the assembly check, but only when the
						// value is exactly the string "true". Other casing or a non-string value
						// falls through to the version check.
						if ((value != null)&&((string)value == "true")) return true;
					}
				}

				// check version of commonForms assembly
				Assembly a = BRADERELGlobals.LoadWithPartialName("ElveZa.CommonForms");
				if (a != null)
				{
					AssemblyName aname = new AssemblyName(a.FullName);
					Version version = aname.Version;
					// Versions 1.0 through 1.45 count as 1.45; 1.46 or 2.0 do not. Returns false
					// when the assembly cannot be loaded.
					return ((version.Major == 1) && (version.Minor <= 45));
				}
				return false;
			}
		}

		/// <summary>
		/// What do we call this main core control panel UI? 
		/// </summary>
		/// <param name="configID">the instrument config id (a string which must make a valid filename)</param>
		public void ShowBRADEREL(string configID)
		{
			// initialize the resources before loading the control panel
			Assembly assembly = Assembly.GetExecutingAssembly();
			// Must run before CoreISMControlPanel is built, since the panel may look up resources
			// from this assembly.
			Resources.Initialize(assembly);

			// Get a CoreISMControlPanel
			controlPanel = new CoreISMControlPanel(configID);

			// If we passed console args, and we can create a remote control panel
			// connect to the default ISM (timebase instrument)
			if (theConsoleArgs.Length > 0 && ConnectToServer(theConsoleArgs, configID))
			{
				// ShowBRADEREL has just assigned a CoreISMControlPanel, so this cast cannot yield
				// null.
				CoreISMControlPanel cp = controlPanel as CoreISMControlPanel;

				// tell the cp about our ISM (just do it within our own system)
				cp.ConnectToServer(iRemoteISM, theConsoleArgs);// pass in type
			}

			// Display the UI
			DisplayControlPanel();
		}

		/// <summary>
		/// assumes that all of the instance vars are set up and valid
		/// </summary>
		private void DisplayControlPanel()
		{
			// Layout is suspended so clearing and re-adding controls does not trigger intermediate
			// layout passes. Passing false to ResumeLayout defers the layout pass until the next
			// natural one.
			SuspendLayout();

			// Removes any panel from an earlier ShowBRADEREL call, so only one panel is hosted at a
			// time. The removed panel is not disposed here.
			this.Controls.Clear();

			controlPanel.Location = new Point(0, 0);
			controlPanel.Name = "controlPanel";
			controlPanel.TabIndex = 0;
			this.Controls.Add(controlPanel);

			this.Name = "ISMControlPanelContainer";

			ResumeLayout(false);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.SuspendLayout();
			// 
			//  ISMControlPanelContainer
			// 
			this.Name = "CoreISMControlPanelContainer";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if(disposing)
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				// base.Dispose sits inside the try, so a missing assembly does not make disposal
				// throw into the host.
				base.Dispose(disposing);
			} 
			catch (Exception)
			{
				// DLLs might not be found - particularly if ran as VBScript
			}
		}

	}
}
