/*
 * Manages the console side of a sample manager instrument: it binds to a remote instrument object
 * found by instrument id, builds navigator nodes and toolbar entries, shows its forms and runs a
 * background startup sequence. Initialize must run first, because it sets iRemoterFTN, which the
 * status, counter, leak detector and equilibration controls all read. Startup settings are
 * restored from storage into the prime and equilibration controls and later read back from them
 * and stored. RunStartup starts StartupProc on its own thread, which sends one XML Startup command
 * and polls the instrument. startupStage and startupState are shared between that thread and
 * callers such as AdvanceStartup and InterruptStartup.
 */
namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using ElveZa.Remote;
    using System.Diagnostics;

    public class CoreSMFormManager : IStartupFormManager, IStartup, IFormManager2, IFormManager, ILeakDetectors, IConsoleArguments
    {
        /// <summary>
        /// Built on the first read of CounterControls and then reused, so its length reflects the
        /// valve type seen at that moment.
        /// </summary>
        protected ICounterControl[] counterControls;
        /// <summary>
        /// Built on the first successful read of LeakDetControls and then reused; it stays null
        /// until the status XML loads.
        /// </summary>
        protected LeakDetectorUserControl[] leakDetControls;
        /// <summary>
        /// Number of leak detector controls: 3 for a liquid flow-through column module, otherwise
        /// 2.
        /// </summary>
        protected int leakDetCount;
        /// <summary>
        /// Written by the startup thread and by callers on other threads through SetState;
        /// StartupProc, AdvanceStartup and InterruptStartup all read or change it.
        /// </summary>
        protected StState startupState = StState.Stopped;
        protected static string helpKeyword;
        protected ConsoleForm sampleManagerTopForm = null;
        protected ConsoleForm interactiveDisplayForm = null;
        protected ConsoleForm rotaryMechanismForm = null;
        /// <summary>
        /// Remote sample manager resolved in Initialize; most members dereference it, so they need
        /// Initialize to have run.
        /// </summary>
        protected IRemoteSM iRemoterFTN = null;
        /// <summary>
        /// Text after the '#' in the instrument id, filled by Initialize and used by the long
        /// navigator name.
        /// </summary>
        protected string serialNumber = string.Empty;
        protected bool useLongName = false;
        protected IParentForm iParentForm = null;
        protected object syncObject = new object();
        protected Form parentForm = null;
        protected EventHandler showSystem = null;
        protected EventHandler showPage = null;
        protected ConsoleTreeView navigator = null;

        protected InstrumentImage instrumentImage = null;
        protected string instrumentId = "FTN-R";
        protected rFTNPrimeControl rFTNPrimeControl = null;
        protected rFTNEquilControl rFTNEquilControl = null;
        protected string consoleArgs = string.Empty;

        /// <summary>
        /// Used by XmlToText to map an XML root element name to a class name.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();

        /// <summary>
        /// Created by RestoreSettings; DefaultSettings, Settings, StoreSettings and StartupProc use
        /// it and expect it to exist.
        /// </summary>
        protected rFTNRemoteStartupSettings rftnRemoteStartupSettings = null;
        protected rFTNEquilControl rftnEquilControl = null;

        protected MessageLog log = null;
        /// <summary>
        /// Holds the running StartupProc thread; RunStartup checks IsAlive on it so that only one
        /// sequence runs at a time.
        /// </summary>
        protected Thread startupThread = null;
        /// <summary>
        /// Current startup stage, read through StartupStage as an int; setting it to Null is the
        /// signal that ends StartupProc's wait loops.
        /// </summary>
        protected Stage startupStage = Stage.Null;

        public virtual UserControl CharacterizeControl
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Created on first read with the current iRemoterFTN, so reading it before Initialize
        /// builds the control around a null remote.
        /// </summary>
        public virtual UserControl EquilControl
        {
            get
            {
                

                if( rftnEquilControl == null)
                    rftnEquilControl = new rFTNEquilControl( iRemoterFTN );

                return rftnEquilControl;
            }
        }

        public String Get( string parameter )
        {
            return null;
        }

        public void LoadSettings()
        {
        }

        public MessageLog Log
        {
            set
            {
                log = value;
            }
            get
            {
                return log;
            }
        }

        public virtual UserControl PrimeControl
        {
            get
            {
                if( rFTNPrimeControl == null )
                    rFTNPrimeControl = new rFTNPrimeControl();

                return rFTNPrimeControl;
            }
        }

        public void Set( string parameter, string value )
        {
        }

        public void UpdateData( bool readFromForms )
        {
        }

        public bool Validate( out string msg )
        {
            msg = "";
            return true;
        }

        public System.Xml.XmlDocument doc
        {
            get
            {
                return new System.Xml.XmlDocument();
            }
        }

        /// <summary>
        /// Returns a new flow control wired to the instrument on each read when the "IsNano" system
        /// parameter is true, and null otherwise.
        /// </summary>
        public IParameterControl FlowControl
        {
            get
            {
                SMFlowControl formControl = null;
                if( SystemParameters.ToBool( "IsNano" ) )
                {
                    formControl = new SMFlowControl();
                    formControl.Remote = Instrument as IInstrumentBase2;
                }
                
                return formControl;

            }
        }

        /// <summary>
        /// Wraps the virtual ControlPanel in a panel of the given size; the control is moved to
        /// (-3, -2), so its top 2 and left 3 pixels fall outside the panel.
        /// </summary>
        public Panel ControlPanelViewPort( int height, int width )
        {
            Panel panel = new Panel();
            panel.Height = height;
            panel.Width = width;
            UserControl control = ControlPanel;
            control.Left = -3;
            control.Top = -2;
            panel.Controls.Add( control );
            return panel;
        }

        /// <summary>
        /// Moves a finished or aborted Priming stage on to Characterizing and marks the state
        /// AutoPriming, returning true. Any other stage, or a state other than Stopped or Aborted,
        /// returns false and changes nothing. For example, with state Aborted and stage Priming,
        /// the stage becomes Characterizing and the call returns true.
        /// </summary>
        public bool AdvanceStartup()
        {
            if( ( StartupState == StState.Stopped ) || ( StartupState == StState.Aborted ) )
            {
                Stage stage = startupStage;
                if ( stage != Stage.Priming )
                {
                    if( stage != Stage.Characterizing )
                    {
                        return false;
                    }
                }
                else
                {
                    StartupStage = (int)Stage.Characterizing;
                    SetState( StState.AutoPriming );
                    return true;
                }
                
            }
            return false;
        }

        public void DefaultNanoSettings()
        {
        }

        /// <summary>
        /// Resets the stored startup parameters to their defaults and pushes them into the
        /// equilibration control; it needs Log set and RestoreSettings to have created the settings
        /// object.
        /// </summary>
        public void DefaultSettings()
        {
            log.Post( this, "Setting defaults" );
            rftnRemoteStartupSettings.SetDefaults();
            (EquilControl as rFTNEquilControl).Apply( rftnRemoteStartupSettings.Parameters );
        }

        /// <summary>
        /// Resets the autosampler, marks the state Stopped and sets the stage to Null. The Null
        /// stage makes StartupProc leave both of its polling loops, so this works both as an
        /// external abort and as the error path inside the startup thread.
        /// </summary>
        public void InterruptStartup()
        {
            iRemoterFTN.ResetAutosampler();

            SetState( StState.Stopped );

            StartupStage = (int)Stage.Null;
        }

        public bool LogResult(string functionName, string instrumentName, string context)
        {
            
            return true;
        }

        /// <summary>
        /// Creates the settings object on first use, loads the stored values and applies them to
        /// both controls. The control getters are virtual, so the null checks cover overrides that
        /// return no control.
        /// </summary>
        public void RestoreSettings()
        {
            // Deserialize StartupSettings
            if (rftnRemoteStartupSettings == null)
                rftnRemoteStartupSettings = new rFTNRemoteStartupSettings(instrumentId, false);
            rftnRemoteStartupSettings.Restore();
            if (EquilControl != null)
            {
                (EquilControl as rFTNEquilControl).Apply(rftnRemoteStartupSettings.Parameters);
            }
            if (PrimeControl != null)
            {
              (PrimeControl as rFTNPrimeControl).Apply(rftnRemoteStartupSettings.Parameters);
            }
        }

        /// <summary>
        /// If a startup thread is still alive, the stage is set to Null instead of starting a new
        /// one; the running StartupProc sees this and leaves its loops. Otherwise a new thread
        /// named after the instrument runs StartupProc, and the result is true. A failure to create
        /// or start the thread is traced and gives false.
        /// </summary>
        public bool RunStartup()
        {
            log.Post(this, "RunStartup() begins");

            if ( ( null != startupThread ) && startupThread.IsAlive )
            {
                StartupStage = (int)Stage.Null;
                return false;
            }
            else
            {
                try
                {
                    startupThread = new Thread( new ThreadStart( StartupProc ) );
                    startupThread.Name = string.Format( "Startup Thread - {0}", Instrument.Name );
                    startupThread.Start( );

                    return true;
                }
                catch( Exception ex )
                {
                    TraceLog.Write( System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, string.Format( "RemoterFTN.RunStartup" ) );
                    return false;
                }
            }
        }

        /// <summary>
        /// Serializes the startup settings to a string and parses them back; both directions need
        /// RestoreSettings to have created the settings object.
        /// </summary>
        public String Settings
        {
            get
            {
                return rftnRemoteStartupSettings.ToString();
            }
            set
            {
                rftnRemoteStartupSettings.Set( value );
            }
            
        }


        /// <summary>
        /// Exposes the stage as an int so interface callers can use it; the setter writes a log
        /// line only when the value actually changes, so Log must be set before the first change.
        /// </summary>
        public int StartupStage
        {
            get
            {
                return (int)startupStage;
            }
            set
            {
                if( (int)startupStage != value )
                    log.Post( this, string.Format( "Changing stage {0} --> {1}", startupStage.ToString(), ( (Stage)value ).ToString() ) );
                
                startupStage = (Stage)value;

            }
            
        }

        public StState StartupState
        {
            get
            {
                return startupState;
            }
        }

        /// <summary>
        /// Copies the current values of the prime and equilibration controls into the shared
        /// parameter object, then persists it. The controls must be read before Store, or the
        /// stored values would be the ones last restored.
        /// </summary>
        public void StoreSettings()
        {
            // Serialize StartupSettings
            rFTNPrimeControl pc = PrimeControl as rFTNPrimeControl;
            pc.Retrieve(rftnRemoteStartupSettings.Parameters);
            rFTNEquilControl ec = EquilControl as rFTNEquilControl;
            ec.Retrieve( rftnRemoteStartupSettings.Parameters);
            rftnRemoteStartupSettings.Store();
        }

        /// <summary>
        /// Logs and records a state change only when the state differs, so repeated calls with the
        /// same state leave the log unchanged.
        /// </summary>
        protected void SetState( StState newState )
        {
            if( startupState != newState )
            {
                log.Post( this, string.Format( "In Stage {0}, changing state from {1} to {2}", startupStage.ToString(), startupState.ToString(), newState.ToString() ) );
                startupState = newState;
            }
        }

        /// <summary>
        /// Runs on the startup thread. It marks the stage Priming and the state AutoPriming, builds
        /// the body of a Startup command from the stored parameters, sends it, and then waits for
        /// the instrument. Any exception leaves the state Aborted, and the stage is always reset to
        /// Null at the end.
        /// </summary>
        protected virtual void StartupProc()
        {
            StartupStage = (int)Stage.Priming;
            SetState( StState.AutoPriming );

            try
            {
                // Gathers XML child elements; if no option applies, it stays empty and no command
                // is sent.
                string description = "";

                // Wash Solvent
                if ( rftnRemoteStartupSettings.Parameters.washSolvent && rftnRemoteStartupSettings.Parameters.purgeSolvent )
                {
                    // With both wash and purge on, both elements are sent, for example
                    // "<WashTime>5</WashTime><PurgeCycles>3</PurgeCycles>" for a wash time of 5
                    // and 3 cycles. Invariant culture keeps a '.' decimal separator whatever the
                    // UI culture.
                    description += string.Format( System.Globalization.CultureInfo.InvariantCulture, "<WashTime>{0}</WashTime>", rftnRemoteStartupSettings.Parameters.washTime );
                    description += string.Format( "<PurgeCycles>{0}</PurgeCycles>", rftnRemoteStartupSettings.Parameters.purgeCycles );
                }
                else
                {
                    // With only one of wash or purge on, only that element is added.
                    if( rftnRemoteStartupSettings.Parameters.washSolvent )
                        description += string.Format( System.Globalization.CultureInfo.InvariantCulture, "<WashTime>{0}</WashTime>", rftnRemoteStartupSettings.Parameters.washTime );
                    else if( rftnRemoteStartupSettings.Parameters.purgeSolvent )
                        description += string.Format( "<PurgeCycles>{0}</PurgeCycles>", rftnRemoteStartupSettings.Parameters.purgeCycles );
                }
                // The column temperature element is skipped when the remote system reports an
                // instrument with id "ACQ-CM".
                IRemoteSM iremote = Instrument as IRemoteSM;

                // Column temperature
                if ( iremote.HasColumnModule && !Globals.Remote.RemoteSystem.HasInstrument( "ACQ-CM" ) )
                    description += string.Format( System.Globalization.CultureInfo.InvariantCulture, "<ColumnTemperature>{0:F2}</ColumnTemperature>", rftnRemoteStartupSettings.Parameters.columnTemperature );

                // Sample temperature
                if ( iremote.HasSampleHeaterCooler )
                    description += string.Format( System.Globalization.CultureInfo.InvariantCulture, "<SampleTemperature>{0:F2}</SampleTemperature>", rftnRemoteStartupSettings.Parameters.sampleTemperature );

                // The F2 format above writes two decimals, so a temperature of 35 is sent as
                // "35.00"; a valve position is sent only for column module valves that are not
                // Standard.
                if ( iremote.ColumnModuleValveType != ServerLibEnum.ColumnModuleValveType.Standard )
                {
                    description += string.Format( "<ValvePosition>{0}</ValvePosition>", rftnRemoteStartupSettings.Parameters.valvePosition );
                }
                
                if (description.Length > 0)
                {
                    // The instrument gets 3 seconds to start the command, then is polled every 2
                    // seconds until it is idle, reports an error, or the stage is set to Null by
                    // RunStartup or InterruptStartup.
                    iremote.DoCommand( "<Startup>" + description + "</Startup>" );

                    Thread.Sleep( 3000 );

                    while (!iremote.IsIdle && !iremote.IsError && StartupStage != (int)Stage.Null)
                        Thread.Sleep( 2000 );

                    if ( iremote.IsError )
                        InterruptStartup();
                }


                // Holds the thread while the stage is neither Priming nor Null, for example after
                // AdvanceStartup has moved it to Characterizing, until another call sets the stage
                // back or to Null.
                while ( ( StartupStage != (int)Stage.Priming ) && ( StartupStage != (int)Stage.Null ) )
                    Thread.Sleep( 1000 );

                if ( iremote.IsError )
                    InterruptStartup();

                // If InterruptStartup already ran, the state is already Stopped and this call logs
                // nothing.
                SetState( StState.Stopped );
            }
            catch ( Exception pException )
            {
                TraceLog.Write( System.Diagnostics.TraceLevel.Error, "Exception :" + pException.Message, "RemoteSM.RunStartup" );
                SetState( StState.Aborted );
            }
            StartupStage = (int)Stage.Null;
        }

        public virtual string[] AdditionalForms
        {
            get
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Stores the parent form and navigation handlers, resolves the remote instrument for the
        /// id and names it after the top navigator node. The serial number is the text after the
        /// first '#' when that '#' is not the first character: "X#42" gives "42", while "#42"
        /// leaves the serial number empty.
        /// </summary>
        public void Initialize( String instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler )
        {
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;

            instrumentId = instId;
            InitializeCompatibility( instId );
            iRemoterFTN = (Globals.GetRemoteInstrument<CachedRemoterFTNAdapter>( instrumentId ) as IRemoteSM);
            iRemoterFTN.ProductName = TopFormNodeName;
            int startPos = instrumentId.IndexOf( "#" );
            if ( startPos > 0 )
                serialNumber = instrumentId.Remove( 0, startPos + 1 );


        }

        public virtual void InitializeCompatibility( string id )
        {
        }

        /// <summary>
        /// Registers the top form and two sub-form callbacks in the navigator; the keys join the
        /// top node name and a sub-node name with '|' and are built inside EnglishResourceContext.
        /// </summary>
        public virtual void RegisterCallbacks( ConsoleTreeView navigatorTree )
        {
            using (new EnglishResourceContext())
            {
               
            string rotaryMechanismNodeName = Resources.GetString("Schematic_RTheta");
            navigator = navigatorTree;
            navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowSampleManagerTopForm));
            navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("SM_InteractiveDisplay"), new ConsoleTreeView.TreeViewDelegate(ShowInteractiveDisplayForm));
            navigatorTree.SetCallback(TopFormNodeName + "|" + rotaryMechanismNodeName, new ConsoleTreeView.TreeViewDelegate(ShowRotaryMechanismForm));

            }
        }

        /// <summary>
        /// Builds the root node with two children. The Text of each node comes from resources read
        /// outside EnglishResourceContext, while the Name values are set again inside it, matching
        /// the context RegisterCallbacks uses for its callback keys.
        /// </summary>
        public virtual System.Windows.Forms.TreeNode GetSubSystemNavigatorNode( string configuration )
        {
            // creat node for sample manager, only two sub system forms

            // sub node 1
            System.Windows.Forms.TreeNode SubNode1 = new System.Windows.Forms.TreeNode( Resources.GetString( "SM_InteractiveDisplay" ) );
            SubNode1.Name = Resources.GetString( "SM_InteractiveDisplay" );

            // sub node 2
            System.Windows.Forms.TreeNode SubNode2 = new System.Windows.Forms.TreeNode( Resources.GetString( "Schematic_RTheta" ) );
            SubNode2.Name = Resources.GetString( "Schematic_RTheta" );

            System.Windows.Forms.TreeNode[] subNodes = { SubNode1, SubNode2 };

            // creat the root node
            System.Windows.Forms.TreeNode rootNode = new System.Windows.Forms.TreeNode( this.TopFormNodeName, subNodes );

            using (new EnglishResourceContext())
            {

            rootNode.Name = this.TopFormNodeName;
            SubNode1.Name = Resources.GetString("SM_InteractiveDisplay");
            SubNode2.Name = Resources.GetString("Schematic_RTheta");

            }

            return rootNode;
        }

        public virtual void LoadForms()
        {
        }

        /// <summary>
        /// With the long name enabled, the serial number from Initialize is formatted into the long
        /// name resource; otherwise the plain instrument name resource is used.
        /// </summary>
        public virtual string TopFormNodeName
        {
            get
            {
                if ( useLongName )
                    return string.Format( Resources.GetString( "Navigator_SampleManagerLongName" ), serialNumber );
                return Resources.GetString( "InstrumentName" );
            }
        }

        public bool UseLongName
        {
            set
            {
                useLongName = value;
            }
        }


        /// <summary>
        /// Maps a form name to its show method. Sub-form names here join the top node name and the
        /// sub-form name with a space, not the '|' used in navigator keys. Names that match none of
        /// them are ignored.
        /// </summary>
        public void ShowForm( string formName )
        {
            string interactiveDisplayName = TopFormNodeName + " " + Resources.GetString( "SM_InteractiveDisplay" );
            string rotaryMechanismName = TopFormNodeName + " " + Resources.GetString( "Schematic_RTheta" );

            if( formName == TopFormNodeName )
                ShowSampleManagerTopForm();
            else if( formName == interactiveDisplayName )
                ShowInteractiveDisplayForm();
            else if( formName == rotaryMechanismName )
                ShowRotaryMechanismForm();
        }

        /// <summary>
        /// Acts only on a SystemToolBar when "IsNano" is true. The Contains check keeps the flow
        /// button from being added twice, while its role delegate is bound again on every call.
        /// </summary>
        public void SetSystemToolBar( ConsoleToolBar toolBar )
        {
            if( toolBar is SystemToolBar )
            {
                if( SystemParameters.ToBool( "IsNano" ) )
                {
                    if( !((SystemToolBar)toolBar).Contains( ConsoleToolBar.ToolButton.FlowButton ) )
                        toolBar.AddButton( ConsoleToolBar.ToolButton.FlowButton );

                    ((SystemToolBar)toolBar).SetButtonRoleDelegate( 
                        ConsoleToolBar.ToolButton.FlowButton, 
                        new RoleDelegate( null, new SMFlowControl(), Instrument as IInstrumentBase2 ),
                        InstrumentId );
                }
            }
        }

        public void SetSystemMenu( Crownwood.DotNetMagic.Menus.MenuControl systemMenu )
        {
        }

        /// <summary>
        /// The first LED is always "Green". The second comes from the LedState element of the
        /// instrument's status XML, and stays "Red Flashing" if the XML cannot be fetched, parsed
        /// or lacks that element, since every exception is ignored.
        /// </summary>
        public void UpdateSystemGui()
        {
            string ledStatus = "Green";
            string actStatus = "Red Flashing";
            try
            {
                string xmlDoc = InstrumentGlobals<IRemoteSM>.StatusXml( instrumentId );
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml( xmlDoc );
                XmlNode root = doc.DocumentElement;
                actStatus = root["LedState"].InnerText;
            }
            catch
            { }

            if( instrumentImage != null )
            {
                // update instrument image
                string[] ledStates = { ledStatus, actStatus };
                instrumentImage.UpdateLedStates( ledStates );
            }
        }

        /// <summary>
        /// Finds a class from the XML root element's name through identityInfo, prefixes "ElveZa.",
        /// and calls that class's static XmlToText(string) in this assembly by reflection. It
        /// returns true only when the result is non-empty and does not start with '&lt;'; a result
        /// that is still XML is left in textOut but gives false. An unknown root, a missing type or
        /// method, or a throwing converter gives false.
        /// </summary>
        public virtual bool XmlToText( string xmlIn, out string textOut )
        {
            // Initialize returns
            bool rc = false;
            textOut = string.Empty;

            // Start processing
            try
            {
                // Determine XML type
                XmlDocument reader = new XmlDocument();
                reader.XmlResolver = null;
                reader.LoadXml( xmlIn );
                XmlNode root = reader.DocumentElement;
                string className = identityInfo.GetXmlTypeEntityBySibling("RootElement", root.Name, "Class" );
                if( !string.IsNullOrEmpty( className ) )
                {
                    // Determine method
                    string text = "ElveZa.";
                    className = text + className;
                    Assembly assembly = Assembly.GetExecutingAssembly( );
                    Type type = assembly.GetType( className );
                    MethodInfo methodInfo = type.GetMethod( "XmlToText", new Type[] { typeof( string ) } );

                    // Run method
                    Object ret = methodInfo.Invoke( null, new Object[] { xmlIn } );
                    textOut = ret as string;

                    // Finalize processing
                    if( ( !string.IsNullOrEmpty( textOut ) ) && ( '<' != textOut[0] ) )
                        rc = true;
                }
            }
            catch
            {
            }
            return rc;
        }

        public virtual UserControl ControlPanel
        {
            get
            {
                return null;
            }
        }

        public virtual UserControl StatusControl
        {
            get
            {
                return new rFTNStatusControl( iRemoterFTN, useLongName );
            }
            

        }

        /// <summary>
        /// Built once: one slot for a Standard column module valve, two otherwise. Slot 0 always
        /// holds the injections counter; slot 1 holds the valve cycles counter when present.
        /// </summary>
        public ICounterControl[] CounterControls
        {
            get
            {
                if( counterControls == null )
                {
                    if( iRemoterFTN.ColumnModuleValveType == ServerLibEnum.ColumnModuleValveType.Standard )
                        counterControls = new ICounterControl[1];
                    else
                        counterControls = new ICounterControl[2];

                    SMInjectionsCounterControl smControl = new SMInjectionsCounterControl( );
                    counterControls[0] = smControl;
                    smControl.RemoteSM = iRemoterFTN;

                    if( iRemoterFTN.ColumnModuleValveType != ServerLibEnum.ColumnModuleValveType.Standard )
                    {
                        ColumnModuleValveCyclesCounter vctControl = new ColumnModuleValveCyclesCounter();
                        counterControls[1] = vctControl;
                        vctControl.RemoteSM = iRemoterFTN;
                    }
                }
                return counterControls;
            }
        }

        public IInstrumentBase Instrument
        {
            get
            {
                return iRemoterFTN;
            }
        }


        public virtual InstrumentImage Image
        {
            get
            {
                return null;
            }
        }

        public String InstrumentId
        {
            get
            {
                return instrumentId;
            }
        }


        /// <summary>
        /// LoadForms runs under a wait cursor; the form is shown only if it exists, with parent
        /// painting frozen while it is brought to the front, and the caption is set to the top node
        /// name.
        /// </summary>
        protected void ShowSampleManagerTopForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;

            if( null != sampleManagerTopForm )
            {
                iParentForm.FreezePainting = true;
                sampleManagerTopForm.Show();
                sampleManagerTopForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption( TopFormNodeName );
            }
        }

        /// <summary>
        /// Same pattern as the top form, with a caption of the top node name plus the interactive
        /// display name, followed by a schematic resize.
        /// </summary>
        protected void ShowInteractiveDisplayForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;

            if( null != interactiveDisplayForm )
            {
                iParentForm.FreezePainting = true;
                interactiveDisplayForm.Show();
                interactiveDisplayForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption( TopFormNodeName + " " + Resources.GetString( "SM_InteractiveDisplay" ) );
                iParentForm.SetSchematicSize();
            }
        
        }

        /// <summary>
        /// Same pattern, except that a failed resource lookup leaves an empty sub-name, so the
        /// caption is the top node name and a trailing space.
        /// </summary>
        protected void ShowRotaryMechanismForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;

            if( null != rotaryMechanismForm )
            {
                iParentForm.FreezePainting = true;
                rotaryMechanismForm.Show();
                rotaryMechanismForm.BringToFront();
                iParentForm.FreezePainting = false;
                string name = string.Empty;
                try
                {
                    name = Resources.GetString( "Schematic_RTheta" );
                }
                catch
                {
                    name = "";
                }
                iParentForm.SetFormCaption( TopFormNodeName + " " + name );
            }
        }
        
        /// <summary>
        /// Minimum and maximum sample temperature in degrees C, matching the 4 to 40 range of
        /// GetSampleTemperatureForm.
        /// </summary>
        public virtual float SampleTemperatureMinimum
        {
            get
            {
                return 4.0F;
            }
        }

        public virtual float SampleTemperatureMaximum
        {
            get
            {
                return 40.0F;
            }
        }

        /// <summary>
        /// Builds a sample temperature dialog limited to 4 to 40 where OffIsZero is set; the column
        /// temperature form below sets no limits.
        /// </summary>
        internal static ParameterForm GetSampleTemperatureForm()
        {
            IdentityInfo id = Identity.Info();
            ParameterForm form = new ParameterForm( id, "HelpID_Setting_SampleTemp" );
            form.OffIsZero = true;
            form.Text = Resources.GetString( "SM_Temperature" );
            form.Prompt = Resources.GetString( "SM_SampleTemperaturePrompt" );
            form.Units = Resources.GetString( "SM_DegreeC" );
            form.Minimum = 4;
            form.Maximum = 40;
            return form;
        }

        internal static ParameterForm GetColumnTemperatureForm()
        {
            IdentityInfo id = Identity.Info();
            ParameterForm form = new ParameterForm( id, "HelpID_Setting_ColumnTemp" );
            form.OffIsZero = true;
            form.Text = Resources.GetString( "SM_Temperature" );
            form.Prompt = Resources.GetString( "SM_ColumnTemperaturePrompt" );
            form.Units = Resources.GetString( "SM_DegreeC" );
            return form;
        }

       /// <summary>
       /// Loads the instrument status XML before the controls are built; if that fails, the
       /// exception is traced and the cached array, null on the first call, is returned. Index 0 is
       /// the upper detector, 1 the lower, and 2 the column module detector, which exists only for
       /// a liquid flow-through module. All controls share the same remote as their leak detector.
       /// </summary>
       public LeakDetectorUserControl[] LeakDetControls
        {
            get
            {
                try
                {

                    string xmlDoc = iRemoterFTN.StatusXml;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml( xmlDoc );
                    XmlNode root = doc.DocumentElement;

                    if( ( null == leakDetControls ) )
                    {
                        if( iRemoterFTN.ColumnModuleType == ServerLibEnum.ColumnModuleType.LiquidFlowThrough )
                            leakDetCount = 3;
                        else
                            leakDetCount = 2;


                        leakDetControls = new LeakDetectorUserControl[leakDetCount];

                        for( int i = 0; i < leakDetCount; i++ )
                        {
                            leakDetControls[i] = new LeakDetectorUserControl();
                            leakDetControls[i].Index = i;
                            leakDetControls[i].InstrumentId = InstrumentId;
                            leakDetControls[i].LeakDetector = iRemoterFTN as ILeakDetector;

                           string DetNameUpper = string.Format(Resources.GetString("UpperLeakDetector_Name"), Resources.GetString("InstrumentName"));
                           string DetNameLower = string.Format(Resources.GetString("LowerLeakDetector_Name"), Resources.GetString("InstrumentName"));

                            if( i == 0 )
                                leakDetControls[i].Name = DetNameUpper;
                            else if( i == 1 )
                                leakDetControls[i].Name = DetNameLower;
                            else if (i == 2)
                                leakDetControls[i].Name = Resources.GetString("ColModuleLeakDetector_Name");
                        }
                    }
                }
                catch( Exception exp )
                {
                    TraceLog.WriteException( exp, "CoreSMFormManager" );
                }
                return leakDetControls;
            }
        }

        /// <summary>
        /// Stage values travel as ints through StartupStage: Null is 0, Priming 1 and
        /// Characterizing 2.
        /// </summary>
        public enum Stage
        {
            Null,
            Priming,
            Characterizing
        }

        public String ConsoleArguments
        {
            set
            {
                consoleArgs = value;
            }

            get
            {
                return consoleArgs;
            }
        }
    }

    public class rFTNGlobals : InstrumentGlobals<IRemoteSM>
    {
        public rFTNGlobals(IRemoteSM iremote)
          : base( iremote )
        {
        }

        /// <summary>
        /// Returns true whatever the arguments.
        /// </summary>
        public static bool IsServer160( bool orLater, string configID )
        {
            return true;
        }

        /// <summary>
        /// Help file name from the identity info with ".chm::" appended, ready for a topic path to
        /// follow.
        /// </summary>
        public static string HelpFile
        {
            get
            {
                IdentityInfo id = Identity.Info();
                return id.HelpSubFile + ".chm::";
            }
        }

        /// <summary>
        /// Sends a StopPump command to every remote interface. A failure on one instrument is
        /// ignored so that the others are still tried. The result is true if any instrument
        /// accepted the command, and false when there is no remote.
        /// </summary>
        public static bool StopPump()
        {
           bool running = false;

            try
            {
                if( Globals.Remote != null )
                {
                    IInstrumentBase [] instruments = Globals.Remote.RemoteInterfaces;
                    foreach( IInstrumentBase inst in instruments )
                    {
                        try
                        {
                            bool ret = inst.DoCommand( "<StopPump></StopPump>" );
                            if( ret )
                                running = true;
                        }
                        catch( Exception )
                        { }

                    }
                }
            }
            catch( Exception pException )
            {
                TraceLog.Write( System.Diagnostics.TraceLevel.Error, "Exception :" + pException.Message, string.Format( "SMGlobals.StopPump" ) );

            }
            return running;
        }

        /// <summary>
        /// Unlike Initialize, a leading '#' counts too: "#42" gives "42"; an id without '#' gives
        /// an empty string.
        /// </summary>
        public string getSerialNumberFromID(String inID)
        {
            int startPos = inID.IndexOf( "#" );
            if( startPos >= 0 )
            {
                return inID.Substring( startPos + 1 );
            }
            else
            {
                return String.Empty;

            }
        }
    }

   
    public class SMInjectionsCounterControl : PMIUserControl
    {
        private void InitializeComponent()
        {
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            ((System.ComponentModel.ISupportInitialize)(this.caption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.counter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // SMInjectionsCounterControl
            // 
            this.Name = "SMInjectionsCounterControl";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.ComponentModel.ISupportInitialize)(this.caption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.counter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        IRemoteSM iRemoteSM = null;
        private IdentityInfo identityInfo = Identity.Info();
        private Microsoft.Samples.LocalizationFilter localizationFilter1;

        /// <summary>
        /// Sets the localized caption and units and opens the threshold dialog when the counter is
        /// clicked.
        /// </summary>
        public SMInjectionsCounterControl()
        {
            caption.Text = Resources.GetString("InjectionsCounter_Caption");
            counter.Units = Resources.GetString("InjectionsCounter_Units");

            counter.Click += new EventHandler(counter_Click);
        }

        /// <summary>
        /// Lets the user set an injection count threshold from 0 to 1,000,000. The setting is cast
        /// to int, which drops any fraction, so 12.7 is sent as 12; nothing is sent if the dialog
        /// is cancelled.
        /// </summary>
        void counter_Click( object sender, EventArgs e )
        {
            string prompt = string.Format( Resources.GetString( "Prompt_InjCount" ), Resources.GetString( "InstrumentName" ) );
            SetMaintenanceLevelForm form = new SetMaintenanceLevelForm( prompt, counter, Identity.Info( ), "HelpID_Counter_Injection" );
            form.Title = string.Format( Resources.GetString( "Caption_InjCount" ), Resources.GetString( "InstrumentName" ) );
            form.Minimum = 0.0f;
            form.Maximum = 1000000.0f;
            if( form.ShowDialog() == DialogResult.OK )
            {
                iRemoteSM.SetInjCntThreshold( (int)form.Setting );
            }
        }

        /// <summary>
        /// Reads the run counter and its threshold from the autosampler status XML. All errors are
        /// ignored, so a failed fetch or parse leaves the counter as it was, and a bad threshold
        /// after a good counter updates only the value.
        /// </summary>
        public override void UpdateControl( )
        {
            try
            {

             string xmlDoc = iRemoteSM.AutosamplerStatusXml;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xmlDoc);
            XmlNode root = doc.DocumentElement;
            counter.Value = Convert.ToInt32( root["RunCounter"].InnerText );
            int threshold = Convert.ToInt32( root["RunCounterThreshold"].InnerText );
            counter.Threshold = threshold;
            }
            catch (Exception)
            {
            }
        }
        

        /// <summary>
        /// Must be set before UpdateControl or a click, since both use it; CounterControls sets it
        /// right after construction.
        /// </summary>
        public IRemoteSM RemoteSM
        {
            get
            {
                return iRemoteSM;
            }

            set
            {
                iRemoteSM = value;
            }
        }

    }

}
