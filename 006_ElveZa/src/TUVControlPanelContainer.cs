/*
 * Hosts a version-specific TUV control panel inside a COM-visible WinForms user control.
 * ConnectToServer creates the shared remote connection if none exists; CreateInnerControl then
 * reads the instrument's configuration XML to set a version number, and VersionedControl loads the
 * matching assembly by partial name, creates the panel type by reflection and calls its
 * ConnectToServer. The container takes its size from registry panel dimensions read in the
 * constructor. SetConfig, UseLongName and RoundedCorners forward to the inner panel by reflection,
 * so they depend on a successful ConnectToServer first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using ElveZa;
using ElveZa.Remote;


namespace ElveZa
{
	[Guid("1A5C99CF-B1A6-4c8b-9135-AAE290402FD4")]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class TUVControlPanelContainer : UserControl
	{
		/// <summary>
		/// Set by the first ConnectToServer call that yields a panel; while it is non-null, later
		/// calls skip all work and return false.
		/// </summary>
		private UserControl controlPanel = null;
		private IdentityInfo identityInfo = Identity.Info();
		private bool validIdentity = false;
		/// <summary>
		/// Stays 0 unless the configuration XML supplies IcsVersion; any value other than 1031
		/// selects the default assembly.
		/// </summary>
		private uint versionInt = 0;
		private Assembly controlAssy = null;
		/// <summary>
		/// Reflection handle used by SetConfig and both properties; it is null until
		/// VersionedControl resolves the type.
		/// </summary>
		private Type controlType = null;
		/// <summary>
		/// Both sizes stay 0 when the identity is invalid, so the container is later sized 0 by 0.
		/// </summary>
		private int panelWidth = 0;
		private int panelHeight = 0;

		// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		#region Construction and Destruction

		public TUVControlPanelContainer()
		{
			validIdentity = identityInfo != null && identityInfo.IsValid;
			SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true );

			// Get the panel size.
			if ( validIdentity )
			{
				using ( RegistryKey key = Registry.LocalMachine.OpenSubKey( string.Format( @"SOFTWARE\Talrelor\Instruments\{0}", identityInfo.InstrumentType ) ) )
				{
					// Adds a 20-pixel margin to each stored value, so a stored width of 400 gives
					// 420; the unboxing cast expects integer (DWORD) values.
					panelWidth = (int) key.GetValue( "PanelWidth" ) + 20;
					panelHeight = (int) key.GetValue( "PanelHeight" ) + 20;
				}
			}

			// The resolve handler attached after this is added once per instance, so each new
			// container adds another handler to the domain.
			InitializeComponent();

			// Some selected 1.31 assemblies fail. They cannot be loaded from the AcquityWorkstation directory since it
			// is a mix of all versions, but we want to keep it all in one directory if possible. This handles the issue.
			Thread.GetDomain().AssemblyResolve += new ResolveEventHandler( TUVControlPanelContainer_AssemblyResolve );
		}

		/// <summary>
		/// Runs only when the runtime fails to locate an assembly through normal probing.
		/// </summary>
		private Assembly TUVControlPanelContainer_AssemblyResolve( object sender, ResolveEventArgs args )
		{
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

			foreach ( Assembly assembly in assemblies )
			{
				// Returns an assembly already loaded in this domain when its full name matches
				// exactly, or, for Talrelor assemblies only, when its simple name matches whatever
				// the version, culture or key.
				if ( assembly.FullName == args.Name || assembly.FullName.StartsWith( "Talrelor." ) && assembly.FullName.StartsWith( args.Name + "," ) )
					return assembly;
			}

			AssemblyName name = new AssemblyName( args.Name );

			if ( name.Version != null && name.Version.ToString().Equals( "1.31.0.0" ) )
			{
				string path = string.Format( @"{0}\v131\{1}.dll", AcquitySettings.BinDirectory, name.Name );
				if ( File.Exists( path ) )
					return Assembly.LoadFrom( path );
			}
			
			return null;
		}

		[ComRegisterFunction()]
		public static void RegisterFunction( Type t )
		{
			ComHelper.RegisterSafeForScripting( t );
		}

		[ComUnregisterFunction()]
		public static void UnregisterFunction( Type t )
		{
			ComHelper.UnregisterSafeForScripting( t );
		}

		private UserControl VersionedControl( string consoleArgs )
		{
			// Any exception during loading, creation or connection is swallowed and leaves this
			// null, although controlAssy and controlType may already be set.
			UserControl control = null;
			
			try
			{
				// Default to 2.x.
				string controlName, controlAssemblyName;

				if ( versionInt == 1031 )
				{
					controlAssemblyName = "Talrelor.W2489.TUVDetector131";
					controlName = "ElveZa.TUVControlPanel";
				}
				else
				{
					controlAssemblyName = "ElveZa.ConsoleTUV";
					controlName = "ElveZa.TUVControlPanel";
				}

				controlAssy = AcquitySettings.LoadWithPartialName( controlAssemblyName );

				if ( controlAssy != null )
				{
					controlType = controlAssy.GetType( controlName );
					// If GetType found no such type, CreateInstance throws and the catch returns
					// null.
					control = Activator.CreateInstance( controlType ) as UserControl;

					if ( control != null )
						controlType.InvokeMember( "ConnectToServer", BindingFlags.InvokeMethod, null, control, new object[] { consoleArgs } );
				}
			}
			catch ( Exception )
			{
			}

			return control;
		}

		private UserControl CreateInnerControl( string consoleArgs )
		{
			// Get the remote interface.
			IRemote remote = Globals.Remote;

			// With no remote interface or no valid identity, versionInt keeps its previous value
			// and VersionedControl picks the default assembly.
			if ( remote != null )
			{
				IInstrumentBase hplc = null;

				if ( validIdentity )
				{
					try
					{
						hplc = remote.GetControlPanelRemoteInterface( identityInfo.InstrumentType );
						string configurationXml = hplc.ConfigurationXml;

						if ( !string.IsNullOrEmpty( configurationXml ) )
						{
							XmlDocument document = new XmlDocument();
							document.LoadXml( configurationXml );
							// A missing IcsVersion element throws here; the catch leaves
							// versionInt unchanged.
							string icsVersion = document.DocumentElement[ "IcsVersion" ].InnerText;
							versionInt = Globals.VersionStringToInt( icsVersion, 2 );
						}
					}
					catch ( Exception )
					{
					}
				}
			}

			return VersionedControl( consoleArgs );
		}

		#endregion

		public bool ConnectToServer( string consoleArgs )
		{
			bool status = false;

			try
			{
				if ( controlPanel == null )
				{
					Connection connection = new Connection();
					// Globals.Remote is shared, so a connection made by earlier code is reused
					// rather than recreated.
					if ( Globals.Remote == null )
						Globals.Remote = connection.CreateRemoteSystem( consoleArgs );

					controlPanel = CreateInnerControl( consoleArgs );

					if ( controlPanel != null )
					{
						// Layout is suspended so the clear, add and resize settle in one pass.
						SuspendLayout();
						Controls.Clear();

						controlPanel.Location = new System.Drawing.Point( 0, 0 );
						controlPanel.Name = "controlPanel";
						controlPanel.TabIndex = 0;

						Controls.Add( controlPanel );

						Name = "TUVControlPanelContainer";
						Size = new System.Drawing.Size( panelWidth, panelHeight );
						ResumeLayout( false );
					}

					// False when no panel was created, which lets a later call try again since
					// controlPanel stays null.
					status = controlPanel != null;
				}
			}
			catch ( Exception exception )
			{
				TraceLog.WriteException( exception );
				status = false;
			}	

			return status;
		}

		public void SetConfig( string id )
		{
			// Ignored silently before a successful connection or when id is null.
			if ( controlPanel != null && controlType != null && id != null )
			{
				controlType.InvokeMember( "SetConfig", BindingFlags.InvokeMethod, null, controlPanel, new object[] { id } );
			}
		}

		public bool UseLongName
		{
			set { controlType.InvokeMember( "UseLongName", BindingFlags.SetProperty, null, controlPanel, new object[] { value } ); }
			get
			{
				// InvokeMember returns object, so a null result reads as false; with controlType
				// still null this throws instead.
				bool? result = (bool?) controlType.InvokeMember( "UseLongName", BindingFlags.GetProperty, null, controlPanel, null );
				return result.HasValue ? result.Value : false;
			}
		}

		public bool RoundedCorners
		{
			set { controlType.InvokeMember( "RoundedCorners", BindingFlags.SetProperty, null, controlPanel, new object[] { value } ); }
			get
			{
				bool? result = (bool?) controlType.InvokeMember( "RoundedCorners", BindingFlags.GetProperty, null, controlPanel, null );
				// Unlike UseLongName, a null result here defaults to true.
				return result.HasValue ? result.Value : true;
			}
		}

		public UserControl InnerControl
		{
			get { return controlPanel; }
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
