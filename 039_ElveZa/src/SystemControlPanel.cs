using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa
{
	/// <summary>
	/// SystemControlPanel is a Windows Form that contains the instrument control panels
	/// for an Acquity Instrument Group.
	/// </summary>
	[
	Guid( "4D954CBE-078D-44fc-85CB-7EBAB134EF6C" ),
	ClassInterface( ClassInterfaceType.AutoDispatch )
	]
	public class SystemControlPanel : UserControl
	{
		private ArrayList panels = new ArrayList();		//list of panels in this system
		private SortedList instrumentList;

        private FlowLayoutPanel flowLayoutPanel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Constructor found in the System Control Panel
		/// </summary>
		public SystemControlPanel()
		{
			try
			{
				// Logging starts before InitializeComponent so that its exceptions can be written.
				TraceLog.Initialize( "AcquityConsoleLog.txt", true );

				InitializeComponent();
			}
			catch( Exception e )
			{
				TraceLog.WriteException( e );
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}

				// Disposing this control also disposes the instruments held in Globals.
				Globals.DisposeInstruments();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Register the assembly as safe for scripting.
		/// </summary>
		/// <param name="t">COM type.</param>
		[ComRegisterFunction]
		public static void RegisterFunction( Type t )
		{
			// Called during COM registration of the assembly.
			ComHelper.RegisterSafeForScripting( t );
		}
		/// <summary>
		/// Unregister the assembly as safe for scripting.
		/// </summary>
		/// <param name="t">COM type.</param>
		[ComUnregisterFunction]
		public static void UnregisterFunction( Type t )
		{
			ComHelper.UnregisterSafeForScripting( t );
		}

		/// <summary>
		/// Initialize the internal lists of instruments
		/// </summary>
		/// <param name="args">string containing the instrument startup arguments</param>
		private void Initialize( string args )
		{
			try
			{
				Utilities.DemandLoad();

				// Runs only once per instance. Later calls to any layout mode reuse the panels
				// already built, even when they pass different options.
				if( instrumentList == null )
				{
					// The server is launched before the connection is made, and roles are resolved
					// only after Globals.Remote is set.
					Globals.LaunchServer();

					Connection connection = new Connection();
					Globals.Remote = connection.CreateRemoteSystem( args );
					Roles.ResolveRoles( Globals.Remote );

					XmlDocument systemConfigXml = new XmlDocument();
					// With no resolver, external DTDs and entities are not fetched while parsing.
					systemConfigXml.XmlResolver = null;
					systemConfigXml.LoadXml( Globals.Remote.RemoteSystem.SystemConfigXml );
					XmlNode instrumentConfigNode = systemConfigXml.DocumentElement;
					XmlNodeList instrumentList = instrumentConfigNode.ChildNodes;

					XmlDocument acquityComponentsXmlDoc = new XmlDocument();
					acquityComponentsXmlDoc.XmlResolver = null;
					string filePath = AcquitySettings.AcquityComponentsFile;
					acquityComponentsXmlDoc.Load( filePath );

					FormKeyCompare comparer = new FormKeyCompare();
					this.instrumentList = new SortedList( comparer );

					foreach( XmlNode node in instrumentList )
					{
						if( node[ "ID" ] == null )
						{
							continue;
						}
						string modelKey = node[ "ID" ].InnerText;
						// The part of the ID before the first "#" picks the component entry, while
						// the whole ID names the form. For example, "ABC#2" gives routeKey "ABC"
						// and formKey "ABC#2". A "#" at position 0 counts as no suffix.
						int index = modelKey.IndexOf( "#" );
						string routeKey;
						string formKey;
						if( index > 0 )
						{
							formKey = modelKey; //we've now got FormKeys
							routeKey = modelKey.Remove( index, modelKey.Length - index );
						}
						else
						{
							routeKey = modelKey;
							formKey = routeKey;
						}

						// SelectSingleNode throws on an ID that does not form a valid XPath. Such
						// an instrument is skipped like an unlisted one.
						try
						{
							//Look up the matching acquityComponents setting
							string myXpath = @"/AcquityComponents/InstrumentConfig/" + routeKey
								+ @"";
							XmlNode instrumentConfig = acquityComponentsXmlDoc.SelectSingleNode( myXpath );

							//If not there, this instrument meant that its not supported anymore
							if( instrumentConfig == null )
							{
								// Instruments in the system configuration but absent from the
								// components file are left out of the UI.
								continue;
							}
						}
						catch( System.Exception )
						{
							// the system xml file doesn't have the instrument listed in it.
							//so don't show it in the UI
							continue;
						}

						// Each failure below only drops this one instrument. A missing Client
						// child makes InnerText throw a NullReferenceException, and a non-numeric
						// TreeOrder makes Convert.ToInt32 throw a FormatException.
						try
						{
							string Module_xpath = @"/AcquityComponents/InstrumentConfig/" + routeKey
								+ @"/Client/Module";
							string FormManager_xpath = @"/AcquityComponents/InstrumentConfig/" + routeKey
								+ @"/Client/FormManager";
							string TreeOrder_xpath = @"/AcquityComponents/InstrumentConfig/" + routeKey
								+ @"/Client/TreeOrder";
							string Version_xpath = @"/AcquityComponents/InstrumentConfig/" + routeKey
								+ @"/Client/Version";
							string PublicKeyToken_xpath = @"/AcquityComponents/InstrumentConfig/" + routeKey
								+ @"/Client/PublicKeyToken";

							//look up the routeKey's moduleName and formName.
							//We then create the form manager object and tell it to create the controls it manages.
							string moduleName = ( acquityComponentsXmlDoc.SelectSingleNode( Module_xpath ) ).InnerText;
							string formName = ( acquityComponentsXmlDoc.SelectSingleNode( FormManager_xpath ) ).InnerText;
							string treeOrderStr = ( acquityComponentsXmlDoc.SelectSingleNode( TreeOrder_xpath ) ).InnerText;
							string versionString = ( acquityComponentsXmlDoc.SelectSingleNode( Version_xpath ) ).InnerText;
							string publicKeyToken = ( acquityComponentsXmlDoc.SelectSingleNode( PublicKeyToken_xpath ) ).InnerText;
							int treeOrder = Convert.ToInt32( treeOrderStr );

							Assembly moduleAssembly = null;

							// This module name resolves to the executing assembly, so its Version
							// and PublicKeyToken values are read but not used.
							if (moduleName == "ACQUITYConsole")
							{
								moduleAssembly = Assembly.GetExecutingAssembly();
							}
							else
							{
								// Binds by full strong name, so only the exact configured version
								// and token will load.
								moduleAssembly = Assembly.Load(moduleName + ", Version=" + versionString +
									", Culture=neutral, PublicKeyToken=" + publicKeyToken);

							}

							Type requestedType = moduleAssembly.GetType( formName );
							object managerObject = Activator.CreateInstance( requestedType );
							// Throws InvalidCastException if the configured type does not
							// implement IFormManager. The catch below logs it and moves on.
							IFormManager manager = (IFormManager)managerObject;
							// The manager must be initialized before its ControlPanel or viewport
							// is requested below.
							manager.Initialize( formKey, null, null, null );

							IConsoleArguments consoleArgs = managerObject as IConsoleArguments;
							if( consoleArgs != null )
							{
								consoleArgs.ConsoleArguments = args;
							}

							// The TreeOrder value goes into the key, so the SortedList comparer
							// decides the order of the tabs, the row or the column.
							FormKey key = new FormKey( treeOrder, formKey );

							// If an entry with a key equal under the comparer already exists, the
							// first one is kept and later ones are skipped.
							if( !this.instrumentList.Contains( key ) )
							{
								object controlPanel = null;

								if( manager is IFormManager2 )
								{
									controlPanel = ( (IFormManager2)manager ).ControlPanelViewPort( 96, 228 );
								}
								else
								{
									// Don't use viewports for these ControlPanels
									controlPanel = manager.ControlPanel;
								}

								// Null panels are never stored, so the layout loops only meet a
								// null if a list value is null.
								if( controlPanel != null )
								{
									this.instrumentList[ key ] = controlPanel;
								}
							}
						}
						catch( Exception e )
						{
							TraceLog.WriteException( e, "SystemControlPanel.Initialize - " + node.Name );
						}
					}
				}
			}
			catch( Exception e )
			{
				TraceLog.WriteException( e, "SystemControlPanel.Initialize" );
			}
		}

		/// <summary>
		/// create a full featured control panel, that allows multiple users to view state
		/// and sends commands to the instrument groups.
		/// </summary>
		public void TabMode( string options )
		{
			TabControl tabControl = new TabControl();
			// Controls.Clear removes the previous layout without disposing it. Panels stay in
			// instrumentList and are added again below.
			this.Controls.Clear();
			this.Controls.Add( tabControl );

			//Adds control panels from the various drivers.
			Initialize( OptionsToCommandLine.Convert( options ) );

			//
			//Create the tabbed interface
			//
			try
			{
				// Add each control panel to it's own scrolling panel, which gets mapped to a
				// tab, per instrument.
				int maximumHeight = 0;
				int maximumWidth = 0;

				// Fixed sizing makes every tab header the same width.
				tabControl.SizeMode = TabSizeMode.Fixed;

				for( int i = 0; i < this.instrumentList.Count; i++ )
				{
					try
					{
						// UserControl is the base class for all instrument panels, so they will
						// all be loaded as "Control"
						System.Windows.Forms.Control control =
							(System.Windows.Forms.Control)this.instrumentList.GetByIndex( i );

						if( control != null )
						{
							control.Margin = new Padding( 0 );

							// We need the key to the control to set the tab
							FormKey formKey = (FormKey)this.instrumentList.GetKey( i );
							TabPage myTabPage = new TabPage( formKey.Key );
							myTabPage.Controls.Add( control );
							myTabPage.Size = control.Size;

							int tabErrorY = myTabPage.Height - myTabPage.ClientRectangle.Height;
							int tabControlErrorY = tabControl.Height - tabControl.ClientRectangle.Height;

							maximumHeight = Math.Max( maximumHeight, control.Height );
							maximumWidth = Math.Max( maximumWidth, control.Width );

							tabControl.TabPages.Add( myTabPage );
						}
					}
					catch( Exception )
					{
					}
				}

				// Keeps the tab control's own chrome and adds room for the tallest panel. For
				// example, with Height 200 and DisplayRectangle height 170, the chrome is 30, so a
				// 400-high tallest panel gives 430.
				tabControl.Height = tabControl.Height - tabControl.DisplayRectangle.Height + maximumHeight;
				// The width uses the same rule, based on the widest panel.
				tabControl.Width = tabControl.Width - tabControl.DisplayRectangle.Width + maximumWidth;

				// The control resizes itself to fit the tabs.
				this.Height = tabControl.Height;
				this.Width = tabControl.Width;
			}
			catch( Exception ex )
			{
				TraceLog.WriteException( ex, "GetControlPanels" );
			}
		}

		/// <summary>
		/// create a tabbed control panel with no options
		/// </summary>
		public void TabMode()
		{
			// An empty options string is passed through as the conversion's input.
			TabMode( string.Empty );
		}

		/// <summary>
		/// create a simple panel mode with all the control panels in one long row across the form
		/// </summary>
		public void HorizontalMode( string options )
		{
			//clear controls from form
			this.Controls.Clear();

			FlowLayoutPanel flowPanel = new FlowLayoutPanel();
			flowPanel.Dock = DockStyle.Fill;
			this.Controls.Add( flowPanel );

			//Adds control panels from the various drivers.
			Initialize( OptionsToCommandLine.Convert( options ) );

			//
			//Create the horizontal layout
			//
			try
			{
				// Add each control panel to a horizontal panel.
				int maximumHeight = 0;
				int totalWidth = 0;

				for( int i = 0; i < this.instrumentList.Count; i++ )
				{
					try
					{
						// UserControl is the base class for all instrument panels, so they will
						// all be loaded as "Control"
						System.Windows.Forms.Control control =
							(System.Windows.Forms.Control)this.instrumentList.GetByIndex( i );

						if( control != null )
						{
							control.Margin = new Padding( 0 );

							if( control != null )
							{
								maximumHeight = Math.Max( maximumHeight, control.Height );
								totalWidth += control.Width;

								//add control to the layout
								flowPanel.Controls.Add( control );
							}
						}
					}
					catch( Exception )
					{
					}
				}

				// The row is as tall as the tallest panel and as wide as all panels together. For
				// example, widths 300 and 250 give 550.
				this.Height = maximumHeight;
				this.Width = totalWidth;
			}
			catch( Exception ex )
			{
				TraceLog.WriteException( ex, "GetControlPanels" );
			}
		}

		/// <summary>
		/// create a horizontal panel mode with no options
		/// </summary>
		public void HorizontalMode()
		{
			HorizontalMode( string.Empty );
		}

		/// <summary>
		/// create a simple panel mode with all the control panels in one long column down the form
		/// </summary>
		public void VerticalMode( string options )
		{
			//clear controls from form
			this.Controls.Clear();

			FlowLayoutPanel flowPanel = new FlowLayoutPanel();
			flowPanel.Dock = DockStyle.Fill;
			this.Controls.Add( flowPanel );

			//Adds control panels from the various drivers.
			Initialize( OptionsToCommandLine.Convert( options ) );

			//
			//Create the vertical layout
			//
			try
			{
				// Add each control panel to a vertical panel.
				int maximumWidth = 0;
				int totalHeight = 0;

				for( int i = 0; i < this.instrumentList.Count; i++ )
				{
					try
					{
						// UserControl is the base class for all instrument panels, so they will
						// all be loaded as "Control"
						System.Windows.Forms.Control control =
							(System.Windows.Forms.Control)this.instrumentList.GetByIndex( i );

						if( control != null )
						{
							control.Margin = new Padding( 0 );

							if( control != null )
							{
								maximumWidth = Math.Max( maximumWidth, control.Width );
								totalHeight += control.Height;

								//add control to the layout
								flowPanel.Controls.Add( control );
							}
						}
					}
					catch( Exception )
					{
					}
				}

				// The column is as wide as the widest panel and as tall as all panels stacked.
				this.Width = maximumWidth;
				this.Height = totalHeight;
			}
			catch( Exception ex )
			{
				TraceLog.WriteException( ex, "GetControlPanels" );
			}
		}

		/// <summary>
		/// create a vertical panel mode with no options
		/// </summary>
		public void VerticalMode()
		{
			VerticalMode( string.Empty );
		}

		/// <summary>
		/// Add the control panels to the owner (MassLynx).
		/// </summary>
		public void MassLynxMode()
		{
			try
			{
				//add control panels from the various drivers.
				Initialize( "system=none" );

				// This mode fills the designer's flowLayoutPanel and does not clear existing
				// controls.
				ConsoleStyles.ChangeBackground( this.flowLayoutPanel,
					BackgroundStyleType.LightGray );

				// Add each control panel to a horizontal panel
				for( int index = 0; index < this.instrumentList.Count; index++ )
				{
					try
					{
						// UserControl is the base class for all instrument panels, so they will
						// all be loaded as "Control"
						System.Windows.Forms.Control control =
							(System.Windows.Forms.Control)this.instrumentList.GetByIndex( index );

						if( control != null )
						{
							// Every panel gets a 4-pixel bottom gap, and only even-indexed panels
							// get a 4-pixel right gap. In a flow that fits two per row, this
							// leaves a single gap between each pair.
							control.Margin = new Padding( 0, 0, ( index % 2 == 0 ) ? 4 : 0, 4 );

							if( control != null )
							{
								this.flowLayoutPanel.Controls.Add( control );
							}
						}
					}
					catch( Exception )
					{
					}
				}
			}
			catch( Exception ex )
			{
				TraceLog.WriteException( ex, "MassLynxMode" );
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SystemControlPanel ) );
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            resources.ApplyResources( this.flowLayoutPanel, "flowLayoutPanel" );
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // SystemControlPanel
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;            
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add( this.flowLayoutPanel );
            resources.ApplyResources( this, "$this" );
            this.Name = "SystemControlPanel";
            this.ResumeLayout( false );
        }
	}
}
