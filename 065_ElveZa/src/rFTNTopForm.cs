/*
 * Runs a Windows Forms console page for one remote instrument reached through IRemoteSM. The page
 * shows a status plot, temperature, pressure and valve readouts, state and alarm text, and two
 * status LEDs, and it carries a menu and a toolbar. A RealtimeThread drives the updates in two
 * steps. RealTimeThreadEvent fetches the status XML and refreshes the module capability fields,
 * then DisplayStatusDataEvent parses that XML and writes every readout. Activating the form runs
 * one-time plot setup and turns updates on, and deactivating turns them off. Menu handlers open
 * dialogs or send commands to the remote object, and they switch F1 help context around each
 * dialog.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Data;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Menus;
using Microsoft.Win32;
using ElveZa;
using ElveZa.TalriLia;
using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;

namespace ElveZa
{
	/// <summary>
	/// Summary description for rFTNTopForm.
	/// </summary>
	[ComVisibleAttribute(false)]
	public class rFTNTopForm : ConsoleForm, IConsoleForm
	{
		/// <summary>
		/// Remote instrument proxy. It is null when the form is built with the parameterless
		/// constructor. Handlers that guard against that case test it before each remote call.
		/// </summary>
		private ElveZa.Remote.IRemoteSM iRemoterFTN = null;
        private System.ComponentModel.IContainer components = null; 
        public ConsoleToolBar toolbar = null;
        /// <summary>
        /// Set on the first InitializeConsoleForm call, so the plot is set up only once. Every
        /// later activation only refreshes the pressure conversion.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Recomputed on each status update by comparing FunctionTextID with an enumeration string.
        /// The disable-motors menu item shows it as a check mark, and when it is true a click
        /// resets the autosampler instead of prompting.
        /// </summary>
        private bool isSMMotorCurrentDisabled = false;
        /// <summary>
        /// Recomputed on each status update like the motor flag. When it is true, the park menu
        /// item is checked and its click resets the autosampler instead of asking to park.
        /// </summary>
        private bool isSMParked = false;
        private ConsoleLabel label4;
        private ConsoleLabel label17;
        private ConsoleLabel pressureLabel;
        private ConsoleLabel label1;
        private ConsoleLabel label2;
        private ConsoleLabel label7;
        private ConsoleLabel pressureBox;
        private StatusPlot sampleManagerPlot;
        /// <summary>
        /// Identity data read once per form. It supplies the instrument type and name, the filename
        /// root for state enumerations, and the help file names.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();
        private const int pollingIntervalMs = 2000;
        private ConsolePanel panel2;
        private ConsoleLabel label5;
        private ConsoleLabel label23;
        private ConsoleLabel label30;
        private ConsoleLabel label29;
        private ConsoleLabel label33;
        private ConsoleLabel label34;
        private ConsoleLabel label37;
        private ConsolePanel panel1;
        private ConsoleLabel label3;
        private ConsolePanel panel3;
        private ConsoleLabel label9;
        private RealtimeThread realtimeThread;
        private ConsolePanel ledPanel;
        private ConsoleLabel autosamplerState;
        private ConsoleLabel power;
        private ConsoleLabel columnBox;
        private ConsoleLabel columnTempBox;
        private ConsoleLabel sampleBox;
        private ConsoleLabel sampleTempBox;
        private ConsoleLabel ambientTempBox;
        private MenuControl topMenu;
        /// <summary>
        /// Alarm type of the last error that carried alarm text, parsed from the status XML. The
        /// value -1 makes alarmHelp_Click do nothing. Only the error branch of the display handler
        /// writes it.
        /// </summary>
        private int alarmID = -1;
        /// <summary>
        /// Help keyword for the monitor page, resolved once in ConstructSampleManagerTopForm. Help
        /// is restored to it after most dialogs close.
        /// </summary>
        private string helpKeyword = null;
        private rFTNPrime prime;
        private ConsoleLabel injectorValve;
        private ConsoleLabel alarmText;
        private ConsoleLabel stateText;
        private ConsoleLabel pressureUnits;
        internal ConsoleStatusLED powerLed;
        private SMInjectionsCounterControl injectionCount;
        /// <summary>
        /// Key passed to InstrumentGlobals for online, exclusive and status lookups. It stays empty
        /// when no remote object is supplied.
        /// </summary>
        private string instrumentID = "";
        internal ConsoleStatusLED statusLed;
        /// <summary>
        /// Used only by SetLeds, to turn the LedState text into an LED mode.
        /// </summary>
        private ConsoleStatusLED statusLEDResource;
        /// <summary>
        /// Copied once at construction from _HasColumnModule. The display handler reads
        /// _HasColumnModule instead, which is refreshed on every poll.
        /// </summary>
        private bool	hasColumnModule = false;
        /// <summary>
        /// Read from the remote at construction. It controls whether the compartment temperature
        /// test menu items are visible.
        /// </summary>
        private bool    hasSampleHeaterCooler = false;
        /// <summary>
        /// Read from the remote at construction. It sets whether the pressure controls and the leak
        /// test menu item are enabled or visible.
        /// </summary>
        private bool    hasPressureXducer = false;
        /// <summary>
        /// Set to true by the polling handler once a column valve is reported. It is never cleared
        /// here, so the valve controls stay visible after that.
        /// </summary>
        private bool    columnSelectionValveLabelSupported = false;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private PictureBox alarmHelp;
        /// <summary>
        /// Static help paths shared by all instances. Each constructor overwrites them with its own
        /// identity's values.
        /// </summary>
        private static string helpFile;
        private ConsoleLabel columnSelectionValveLabel;
        private ConsoleLabel columnSelectionValve;
        private static string parentHelpFile;
        /// <summary>
        /// Help ID saved when the form is activated and put back when it is deactivated, so the
        /// previous page keeps its F1 target.
        /// </summary>
        private string filename, keyword, chmfilename;

	    // fields holding the remote module data
	    private bool	_HasColumnModule = false;
	    /// <summary>
	    /// Capability values refreshed on every poll by realtimeThread_RealTimeThreadEvent. The
	    /// display handler and the temperature click handlers read them.
	    /// </summary>
	    private bool    _HasSampleHeaterCooler = false;
	    private ElveZa.Remote.ServerLibEnum.ColumnModuleType _ColumnManagerType = 0;
	    private ElveZa.Remote.ServerLibEnum.ColumnModuleValveType _ColumnManagerValveType = 0;
	    /// <summary>
	    /// Version strings cached by the ClientVersion and ServerVersion properties. A null or
	    /// empty value makes the next read try again.
	    /// </summary>
	    private string _ClientVersion = null;
	    private string _ServerVersion = null;

		/// <summary>
		/// Parameterless constructor. It builds the form with no remote object, so the instrument
		/// ID stays empty and remote-dependent flags are false.
		/// </summary>
		public rFTNTopForm()
		{
			try
			{
				ConstructSampleManagerTopForm( null );
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
        
		/// <summary>
		/// Builds the form for the given remote object. Any exception during construction is logged
		/// and swallowed, which can leave the form only partly set up.
		/// </summary>
		public rFTNTopForm( ElveZa.Remote.IRemoteSM iRemote )
		{
			try
			{
				ConstructSampleManagerTopForm( iRemote );
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Order matters in this method. iRemoterFTN must be set before AddMenu, because AddMenu
		/// reads ColumnModuleValveType to decide whether to add the valve counter item.
		/// InitializeComponent must run before anything touches sampleManagerPlot or
		/// injectionCount. The realtime thread is created last, once every control its handlers
		/// write already exists.
		/// </summary>
		private void ConstructSampleManagerTopForm( ElveZa.Remote.IRemoteSM _iRemoterFTN )
        {
			iRemoterFTN = _iRemoterFTN;
            // The constructors catch exceptions. A null remote leaves the instrument ID empty.
            if (iRemoterFTN != null)
                instrumentID = iRemoterFTN.Name;
            statusLEDResource = new ConsoleStatusLED(); // don't bother disposing
            // Both help file fields are static, so the last form constructed decides their value
            // for all instances.
            helpFile = rFTNGlobals.HelpFile;
            parentHelpFile = identityInfo.HelpFile + ".chm";
            helpKeyword = identityInfo.HelpKeyword("HelpID_Monitor_From_Console");

            // AddMenu and AddToolbar each add their control to this form's Controls. The toolbar
            // field is assigned here, before any handler that calls toolbar.EnableButton can run.
            InitializeComponent();
            topMenu = AddMenu(this);
            toolbar = AddToolbar(this);

			// No poll has run yet, so this copies the field initializer value, false.
			hasColumnModule = _HasColumnModule;
            hasSampleHeaterCooler = (iRemoterFTN != null) && iRemoterFTN.HasSampleHeaterCooler;
            hasPressureXducer = (iRemoterFTN != null) && iRemoterFTN.HasPressureXducer;
            
            sampleManagerPlot.XAxisLabel = Resources.GetString("Units_XAxisMinutes");
			// Gives the injection counter the remote object, which it uses whenever UpdateControl
			// is called from the display handler.
			injectionCount.RemoteSM = this.iRemoterFTN;
            // Replaces the designer's 640x480 client size with the console's default screen size.
            base.Size = new Size(ConsoleStyles.Width_DefaultScreen, ConsoleStyles.Height_DefaultScreen);
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Standard);
			ConsoleStyles.ChangeBackground(sampleManagerPlot, BackgroundStyleType.SilverForm);
			ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Standard);
			ConsoleStyles.ChangeFont(topMenu, FontStyleType.MenuControl);
			ConsoleStyles.ChangeBackground(injectionCount, BackgroundStyleType.SilverForm);

            // Created with its updates off in this code. AutosamplerForm_Activated turns them on
            // and AutosamplerForm_Deactivate turns them off.
            realtimeThread = new RealtimeThread(this);
            realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
		    realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
		}

		/// <summary>
		/// Turns off plot and thread updates before detaching the handlers, so no further status
		/// callback writes to controls being disposed. Removing a freshly created delegate works
		/// because delegates compare equal by target and method. Exceptions are logged, and
		/// base.Dispose still runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
		        // turn off threads
				sampleManagerPlot.EnableUpdates = false;
				realtimeThread.EnableUpdates = false;
				// disconnect the real-time data delegates
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler( realtimeThread_RealTimeThreadEvent );

                if( disposing )
				{
					if(components != null)
						components.Dispose();
				}
			}
			catch( Exception ex )
			{
				TraceLog.WriteException(ex);
				// Ignore Exceptions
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rFTNTopForm));
			this.label4 = new ElveZa.ConsoleLabel();
			this.label17 = new ElveZa.ConsoleLabel();
			this.pressureLabel = new ElveZa.ConsoleLabel();
			this.label1 = new ElveZa.ConsoleLabel();
			this.label2 = new ElveZa.ConsoleLabel();
			this.pressureBox = new ElveZa.ConsoleLabel();
			this.pressureUnits = new ElveZa.ConsoleLabel();
			this.label7 = new ElveZa.ConsoleLabel();
			this.injectorValve = new ElveZa.ConsoleLabel();
			this.sampleManagerPlot = new ElveZa.StatusPlot();
			this.panel2 = new ElveZa.ConsolePanel();
			this.label5 = new ElveZa.ConsoleLabel();
			this.label23 = new ElveZa.ConsoleLabel();
			this.label30 = new ElveZa.ConsoleLabel();
			this.label29 = new ElveZa.ConsoleLabel();
			this.label33 = new ElveZa.ConsoleLabel();
			this.label34 = new ElveZa.ConsoleLabel();
			this.columnBox = new ElveZa.ConsoleLabel();
			this.columnTempBox = new ElveZa.ConsoleLabel();
			this.sampleBox = new ElveZa.ConsoleLabel();
			this.sampleTempBox = new ElveZa.ConsoleLabel();
			this.ambientTempBox = new ElveZa.ConsoleLabel();
			this.label37 = new ElveZa.ConsoleLabel();
			this.panel1 = new ElveZa.ConsolePanel();
			this.columnSelectionValveLabel = new ElveZa.ConsoleLabel();
			this.columnSelectionValve = new ElveZa.ConsoleLabel();
			this.label3 = new ElveZa.ConsoleLabel();
			this.panel3 = new ElveZa.ConsolePanel();
			this.injectionCount = new ElveZa.SMInjectionsCounterControl();
			this.label9 = new ElveZa.ConsoleLabel();
			this.ledPanel = new ElveZa.ConsolePanel();
			this.autosamplerState = new ElveZa.ConsoleLabel();
			this.power = new ElveZa.ConsoleLabel();
			this.powerLed = new ElveZa.ConsoleStatusLED();
			this.statusLed = new ElveZa.ConsoleStatusLED();
			this.alarmText = new ElveZa.ConsoleLabel();
			this.stateText = new ElveZa.ConsoleLabel();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.alarmHelp = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.injectorValve)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label30)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label29)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label33)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label34)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnTempBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleTempBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ambientTempBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label37)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.columnSelectionValveLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnSelectionValve)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.injectionCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
			this.ledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.autosamplerState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			//
			// label4
			//
			this.label4.BackColor = System.Drawing.Color.GreenYellow;
			this.label4.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.label4.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
			this.label4.DecimalPlaces = -1;
			this.label4.Exclusive = false;
			this.label4.Font = new System.Drawing.Font("Courier New", 12F);
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.label4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label4.Offline = false;
			this.label4.TabIndex = 0;
			this.label4.WordWrap = false;
			//
			// label17
			//
			this.label17.BackColor = System.Drawing.Color.GreenYellow;
			this.label17.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.label17.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
			this.label17.DecimalPlaces = -1;
			this.label17.Exclusive = false;
			this.label17.Font = new System.Drawing.Font("Courier New", 12F);
			this.label17.ForeColor = System.Drawing.Color.Red;
			this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			this.label17.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label17.Offline = false;
			this.label17.TabIndex = 0;
			this.label17.WordWrap = false;
			//
			// pressureLabel
			//
			this.pressureLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.pressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.pressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.Subgroup;
			this.pressureLabel.DecimalPlaces = -1;
			this.pressureLabel.Exclusive = false;
			this.pressureLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.pressureLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.pressureLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.pressureLabel, "pressureLabel");
			this.pressureLabel.Name = "pressureLabel";
			this.pressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.pressureLabel.Offline = false;
			this.pressureLabel.TabIndex = 68;
			this.pressureLabel.WordWrap = false;
			//
			// label1
			//
			this.label1.BackColor = Color.FromArgb(226, 234, 243);
			this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.label1.ConsoleFontStyle = ElveZa.FontStyleType.Subgroup;
			this.label1.DecimalPlaces = -1;
			this.label1.Exclusive = false;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = Color.FromArgb(80, 95, 110);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label1.Offline = false;
			this.label1.TabIndex = 76;
			this.label1.WordWrap = false;
			//
			// label2
			//
			this.label2.BackColor = Color.FromArgb(226, 234, 243);
			this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.label2.ConsoleFontStyle = ElveZa.FontStyleType.DisplayNate;
			this.label2.DecimalPlaces = -1;
			this.label2.Exclusive = false;
			this.label2.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label2.Offline = false;
			this.label2.TabIndex = 77;
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.label2.WordWrap = false;
			//
			// pressureBox
			//
			this.pressureBox.BackColor = Color.FromArgb(226, 234, 243);
			this.pressureBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.pressureBox.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
			this.pressureBox.DecimalPlaces = 0;
			this.pressureBox.Exclusive = false;
			this.pressureBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.pressureBox.ForeColor = System.Drawing.Color.Silver;
			this.pressureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.pressureBox, "pressureBox");
			this.pressureBox.Name = "pressureBox";
			this.pressureBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.pressureBox.Offline = true;
			this.pressureBox.TabIndex = 78;
			this.pressureBox.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.pressureBox.WordWrap = false;
			//
			// pressureUnits
			//
			this.pressureUnits.BackColor = Color.FromArgb(226, 234, 243);
			this.pressureUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.pressureUnits.ConsoleFontStyle = ElveZa.FontStyleType.SubgroupSmall;
			this.pressureUnits.DecimalPlaces = -1;
			this.pressureUnits.Exclusive = false;
			this.pressureUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.pressureUnits.ForeColor = Color.FromArgb(80, 95, 110);
			this.pressureUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.pressureUnits, "pressureUnits");
			this.pressureUnits.Name = "pressureUnits";
			this.pressureUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.pressureUnits.Offline = false;
			this.pressureUnits.TabIndex = 79;
			this.pressureUnits.WordWrap = false;
			//
			// label7
			//
			this.label7.BackColor = Color.FromArgb(226, 234, 243);
			this.label7.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.label7.ConsoleFontStyle = ElveZa.FontStyleType.Subgroup;
			this.label7.DecimalPlaces = -1;
			this.label7.Exclusive = false;
			this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label7.ForeColor = Color.FromArgb(80, 95, 110);
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			this.label7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label7.Offline = false;
			this.label7.TabIndex = 80;
			this.label7.WordWrap = false;
			//
			// injectorValve
			//
			this.injectorValve.BackColor = Color.FromArgb(226, 234, 243);
			this.injectorValve.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.injectorValve.ConsoleFontStyle = ElveZa.FontStyleType.DisplayNate;
			this.injectorValve.DecimalPlaces = 0;
			this.injectorValve.Exclusive = false;
			this.injectorValve.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
			this.injectorValve.ForeColor = System.Drawing.Color.Silver;
			this.injectorValve.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.injectorValve, "injectorValve");
			this.injectorValve.Name = "injectorValve";
			this.injectorValve.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.injectorValve.Offline = true;
			this.injectorValve.TabIndex = 81;
			this.injectorValve.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.injectorValve.WordWrap = false;
			//
			// sampleManagerPlot
			//
			this.sampleManagerPlot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right));
			this.sampleManagerPlot.ChannelsToShowOnInit = null;
			this.sampleManagerPlot.Cursor = System.Windows.Forms.Cursors.Default;
			this.sampleManagerPlot.EnableUpdates = true;
			this.sampleManagerPlot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.sampleManagerPlot.FullMenu = true;
			this.sampleManagerPlot.GridLinesPerMinorTick = false;
			this.sampleManagerPlot.GridLineStyle = "NONE";
			this.sampleManagerPlot.HoverTimePause = 5000;
			this.sampleManagerPlot.HoverTimeStart = 1500;
			this.sampleManagerPlot.InitialXml = null;
			this.sampleManagerPlot.InWindowForm = false;
			resources.ApplyResources(this.sampleManagerPlot, "sampleManagerPlot");
			this.sampleManagerPlot.MaxPoints = 2000;
			this.sampleManagerPlot.Name = "sampleManagerPlot";
			this.sampleManagerPlot.PenDataLine1 = System.Drawing.Color.MediumBlue;
			this.sampleManagerPlot.PenDataLine10 = System.Drawing.Color.Blue;
			this.sampleManagerPlot.PenDataLine2 = System.Drawing.Color.Blue;
			this.sampleManagerPlot.PenDataLine3 = System.Drawing.Color.Blue;
			this.sampleManagerPlot.PenDataLine4 = System.Drawing.Color.Blue;
			this.sampleManagerPlot.PenDataLine5 = System.Drawing.Color.Blue;
			this.sampleManagerPlot.PenDataLine6 = System.Drawing.Color.Blue;
			this.sampleManagerPlot.PenDataLine7 = System.Drawing.Color.Blue;
			this.sampleManagerPlot.PenDataLine8 = System.Drawing.Color.Blue;
			this.sampleManagerPlot.PenDataLine9 = System.Drawing.Color.Blue;
			this.sampleManagerPlot.PlotId = null;
			this.sampleManagerPlot.PlotImagePath = null;
			this.sampleManagerPlot.PlotLabel = "";
			this.sampleManagerPlot.PropPage = null;
			this.sampleManagerPlot.SampleInterval = 0.001666667F;
			this.sampleManagerPlot.SampleIntervalMs = 100;
			this.sampleManagerPlot.SelectedGrobId = "";
			this.sampleManagerPlot.SessionId = null;
			this.sampleManagerPlot.StartTime = 0F;
			this.sampleManagerPlot.StoreDrawDefInIso = true;
			this.sampleManagerPlot.SystemName = null;
			this.sampleManagerPlot.TabIndex = 90;
			this.sampleManagerPlot.UseScrollBars = false;
			this.sampleManagerPlot.VisibleChromatogramsXml = "";
			this.sampleManagerPlot.WindowMinutes = 10;
			this.sampleManagerPlot.XAxisLabel = "Minutes";
			this.sampleManagerPlot.YAxisLabel = "AU";
			//
			// panel2
			//
			this.panel2.BackColor = Color.FromArgb(226, 234, 243);
			this.panel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.panel2.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.label23);
			this.panel2.Controls.Add(this.label30);
			this.panel2.Controls.Add(this.label29);
			this.panel2.Controls.Add(this.label33);
			this.panel2.Controls.Add(this.label34);
			this.panel2.Controls.Add(this.columnBox);
			this.panel2.Controls.Add(this.columnTempBox);
			this.panel2.Controls.Add(this.sampleBox);
			this.panel2.Controls.Add(this.sampleTempBox);
			this.panel2.Controls.Add(this.ambientTempBox);
			this.panel2.Controls.Add(this.label37);
			this.panel2.Exclusive = false;
			this.panel2.Font = new System.Drawing.Font("Courier New", 12F);
			this.panel2.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this.panel2.Offline = false;
			this.panel2.RoundedCorners = true;
			this.panel2.TabIndex = 131;
			//
			// label5
			//
			this.label5.BackColor = Color.FromArgb(226, 234, 243);
			this.label5.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.label5.ConsoleFontStyle = ElveZa.FontStyleType.SubgroupSmall;
			this.label5.DecimalPlaces = -1;
			this.label5.Exclusive = false;
			this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label5.ForeColor = Color.FromArgb(80, 95, 110);
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.label5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label5.Offline = false;
			this.label5.TabIndex = 125;
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.label5.Visible = false;
			this.label5.WordWrap = false;
			//
			// label23
			//
			this.label23.BackColor = Color.FromArgb(226, 234, 243);
			this.label23.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.label23.ConsoleFontStyle = ElveZa.FontStyleType.Subgroup;
			this.label23.DecimalPlaces = -1;
			this.label23.Exclusive = false;
			this.label23.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label23.ForeColor = Color.FromArgb(80, 95, 110);
			this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			this.label23.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label23.Offline = false;
			this.label23.TabIndex = 80;
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label23.Visible = false;
			this.label23.WordWrap = false;
			//
			// label30
			//
			this.label30.BackColor = Color.FromArgb(226, 234, 243);
			this.label30.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.label30.ConsoleFontStyle = ElveZa.FontStyleType.SubgroupSmall;
			this.label30.DecimalPlaces = -1;
			this.label30.Exclusive = false;
			this.label30.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label30.ForeColor = Color.FromArgb(80, 95, 110);
			this.label30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label30, "label30");
			this.label30.Name = "label30";
			this.label30.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label30.Offline = false;
			this.label30.TabIndex = 91;
			this.label30.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.label30.Visible = false;
			this.label30.WordWrap = false;
			//
			// label29
			//
			this.label29.BackColor = Color.FromArgb(226, 234, 243);
			this.label29.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.label29.ConsoleFontStyle = ElveZa.FontStyleType.SubgroupTiny;
			this.label29.DecimalPlaces = -1;
			this.label29.Exclusive = false;
			this.label29.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label29.ForeColor = Color.FromArgb(80, 95, 110);
			this.label29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label29, "label29");
			this.label29.Name = "label29";
			this.label29.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label29.Offline = false;
			this.label29.TabIndex = 124;
			this.label29.WordWrap = false;
			//
			// label33
			//
			this.label33.BackColor = Color.FromArgb(226, 234, 243);
			this.label33.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.label33.ConsoleFontStyle = ElveZa.FontStyleType.SubgroupSmall;
			this.label33.DecimalPlaces = -1;
			this.label33.Exclusive = false;
			this.label33.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label33.ForeColor = Color.FromArgb(80, 95, 110);
			this.label33.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label33, "label33");
			this.label33.Name = "label33";
			this.label33.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label33.Offline = false;
			this.label33.TabIndex = 94;
			this.label33.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.label33.WordWrap = false;
			//
			// label34
			//
			this.label34.BackColor = Color.FromArgb(226, 234, 243);
			this.label34.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.label34.ConsoleFontStyle = ElveZa.FontStyleType.Subgroup;
			this.label34.DecimalPlaces = -1;
			this.label34.Exclusive = false;
			this.label34.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label34.ForeColor = Color.FromArgb(80, 95, 110);
			this.label34.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label34, "label34");
			this.label34.Name = "label34";
			this.label34.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label34.Offline = false;
			this.label34.TabIndex = 93;
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label34.WordWrap = false;
			//
			// columnBox
			//
			this.columnBox.BackColor = Color.FromArgb(226, 234, 243);
			this.columnBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.columnBox.ConsoleFontStyle = ElveZa.FontStyleType.BoldDisp;
			this.columnBox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.columnBox.DecimalPlaces = -1;
			this.columnBox.Exclusive = false;
			this.columnBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.columnBox.ForeColor = System.Drawing.Color.Silver;
			this.columnBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.columnBox, "columnBox");
			this.columnBox.Name = "columnBox";
			this.columnBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.columnBox.Offline = true;
			this.columnBox.TabIndex = 83;
			this.columnBox.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.columnBox.Visible = false;
			this.columnBox.WordWrap = false;
			this.columnBox.Click += new System.EventHandler(this.SetColumnTemperature);
			//
			// columnTempBox
			//
			this.columnTempBox.BackColor = Color.FromArgb(226, 234, 243);
			this.columnTempBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.columnTempBox.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
			this.columnTempBox.DecimalPlaces = 1;
			this.columnTempBox.Exclusive = false;
			this.columnTempBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.columnTempBox.ForeColor = System.Drawing.Color.Silver;
			this.columnTempBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.columnTempBox, "columnTempBox");
			this.columnTempBox.Name = "columnTempBox";
			this.columnTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.columnTempBox.Offline = true;
			this.columnTempBox.TabIndex = 92;
			this.columnTempBox.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.columnTempBox.Visible = false;
			this.columnTempBox.WordWrap = false;
			//
			// sampleBox
			//
			this.sampleBox.BackColor = Color.FromArgb(226, 234, 243);
			this.sampleBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.sampleBox.ConsoleFontStyle = ElveZa.FontStyleType.BoldDisp;
			this.sampleBox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.sampleBox.DecimalPlaces = -1;
			this.sampleBox.Exclusive = false;
			this.sampleBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.sampleBox.ForeColor = System.Drawing.Color.Silver;
			this.sampleBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.sampleBox, "sampleBox");
			this.sampleBox.Name = "sampleBox";
			this.sampleBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.sampleBox.Offline = true;
			this.sampleBox.TabIndex = 82;
			this.sampleBox.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.sampleBox.Visible = false;
			this.sampleBox.WordWrap = false;
			this.sampleBox.Click += new System.EventHandler(this.SetSampleTemperature);
			//
			// sampleTempBox
			//
			this.sampleTempBox.BackColor = Color.FromArgb(226, 234, 243);
			this.sampleTempBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.sampleTempBox.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
			this.sampleTempBox.DecimalPlaces = 1;
			this.sampleTempBox.Exclusive = false;
			this.sampleTempBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.sampleTempBox.ForeColor = System.Drawing.Color.Silver;
			this.sampleTempBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.sampleTempBox, "sampleTempBox");
			this.sampleTempBox.Name = "sampleTempBox";
			this.sampleTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.sampleTempBox.Offline = true;
			this.sampleTempBox.TabIndex = 86;
			this.sampleTempBox.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.sampleTempBox.Visible = false;
			this.sampleTempBox.WordWrap = false;
			//
			// ambientTempBox
			//
			this.ambientTempBox.BackColor = Color.FromArgb(226, 234, 243);
			this.ambientTempBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.ambientTempBox.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
			this.ambientTempBox.DecimalPlaces = 1;
			this.ambientTempBox.Exclusive = false;
			this.ambientTempBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.ambientTempBox.ForeColor = System.Drawing.Color.Silver;
			this.ambientTempBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.ambientTempBox, "ambientTempBox");
			this.ambientTempBox.Name = "ambientTempBox";
			this.ambientTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.ambientTempBox.Offline = true;
			this.ambientTempBox.TabIndex = 95;
			this.ambientTempBox.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.ambientTempBox.WordWrap = false;
			//
			// label37
			//
			this.label37.BackColor = Color.FromArgb(226, 234, 243);
			this.label37.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.label37.ConsoleFontStyle = ElveZa.FontStyleType.Subgroup;
			this.label37.DecimalPlaces = -1;
			this.label37.Exclusive = false;
			this.label37.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label37.ForeColor = Color.FromArgb(80, 95, 110);
			this.label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label37, "label37");
			this.label37.Name = "label37";
			this.label37.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label37.Offline = false;
			this.label37.TabIndex = 79;
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label37.Visible = false;
			this.label37.WordWrap = false;
			//
			// panel1
			//
			this.panel1.BackColor = Color.FromArgb(226, 234, 243);
			this.panel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.panel1.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
			this.panel1.Controls.Add(this.columnSelectionValveLabel);
			this.panel1.Controls.Add(this.columnSelectionValve);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.pressureLabel);
			this.panel1.Controls.Add(this.pressureBox);
			this.panel1.Controls.Add(this.pressureUnits);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.injectorValve);
			this.panel1.Exclusive = false;
			this.panel1.Font = new System.Drawing.Font("Courier New", 12F);
			this.panel1.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.panel1.Offline = false;
			this.panel1.RoundedCorners = true;
			this.panel1.TabIndex = 132;
			//
			// columnSelectionValveLabel
			//
			this.columnSelectionValveLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.columnSelectionValveLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.columnSelectionValveLabel.ConsoleFontStyle = ElveZa.FontStyleType.Subgroup;
			this.columnSelectionValveLabel.DecimalPlaces = -1;
			this.columnSelectionValveLabel.Exclusive = false;
			this.columnSelectionValveLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.columnSelectionValveLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.columnSelectionValveLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.columnSelectionValveLabel, "columnSelectionValveLabel");
			this.columnSelectionValveLabel.Name = "columnSelectionValveLabel";
			this.columnSelectionValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.columnSelectionValveLabel.Offline = false;
			this.columnSelectionValveLabel.TabIndex = 126;
			this.columnSelectionValveLabel.WordWrap = false;
			//
			// columnSelectionValve
			//
			this.columnSelectionValve.BackColor = Color.FromArgb(226, 234, 243);
			this.columnSelectionValve.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.columnSelectionValve.ConsoleFontStyle = ElveZa.FontStyleType.BoldDisp;
			this.columnSelectionValve.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.columnSelectionValve.DecimalPlaces = 0;
			this.columnSelectionValve.Exclusive = false;
			this.columnSelectionValve.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.columnSelectionValve.ForeColor = System.Drawing.Color.Silver;
			this.columnSelectionValve.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.columnSelectionValve, "columnSelectionValve");
			this.columnSelectionValve.Name = "columnSelectionValve";
			this.columnSelectionValve.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.columnSelectionValve.Offline = true;
			this.columnSelectionValve.TabIndex = 127;
			this.columnSelectionValve.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.columnSelectionValve.WordWrap = false;
			this.columnSelectionValve.Click += new System.EventHandler(this.columnSelectionValve_Click);
			//
			// label3
			//
			this.label3.BackColor = Color.FromArgb(226, 234, 243);
			this.label3.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.label3.ConsoleFontStyle = ElveZa.FontStyleType.SubgroupTiny;
			this.label3.DecimalPlaces = -1;
			this.label3.Exclusive = false;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label3.ForeColor = Color.FromArgb(80, 95, 110);
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.label3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label3.Offline = false;
			this.label3.TabIndex = 125;
			this.label3.WordWrap = false;
			//
			// panel3
			//
			this.panel3.BackColor = Color.FromArgb(226, 234, 243);
			this.panel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.panel3.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
			this.panel3.Controls.Add(this.injectionCount);
			this.panel3.Controls.Add(this.label9);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.label2);
			this.panel3.Exclusive = false;
			this.panel3.Font = new System.Drawing.Font("Courier New", 12F);
			this.panel3.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			this.panel3.Offline = false;
			this.panel3.RoundedCorners = true;
			this.panel3.TabIndex = 133;
			//
			// injectionCount
			//
			this.injectionCount.BackColor = Color.FromArgb(226, 234, 243);
			this.injectionCount.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.injectionCount.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
			this.injectionCount.CounterValue = 0;
			this.injectionCount.Exclusive = false;
			this.injectionCount.Font = new System.Drawing.Font("Courier New", 12F);
			this.injectionCount.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.injectionCount, "injectionCount");
			this.injectionCount.Name = "injectionCount";
			this.injectionCount.Offline = false;
			this.injectionCount.RemoteSM = null;
			this.injectionCount.TabIndex = 127;
			this.injectionCount.Threshold = 0;
			//
			// label9
			//
			this.label9.BackColor = Color.FromArgb(226, 234, 243);
			this.label9.ConsoleBackStyle = ElveZa.BackgroundStyleType.SilverForm;
			this.label9.ConsoleFontStyle = ElveZa.FontStyleType.SubgroupTiny;
			this.label9.DecimalPlaces = -1;
			this.label9.Exclusive = false;
			this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label9.ForeColor = Color.FromArgb(80, 95, 110);
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this.label9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.label9.Offline = false;
			this.label9.TabIndex = 126;
			this.label9.WordWrap = false;
			//
			// ledPanel
			//
			this.ledPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ledPanel.BackColor = Color.FromArgb(213, 223, 238);
			this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
			this.ledPanel.Controls.Add(this.autosamplerState);
			this.ledPanel.Controls.Add(this.power);
			this.ledPanel.Controls.Add(this.powerLed);
			this.ledPanel.Controls.Add(this.statusLed);
			this.ledPanel.Exclusive = false;
			this.ledPanel.Font = new System.Drawing.Font("Courier New", 12F);
			this.ledPanel.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.ledPanel, "ledPanel");
			this.ledPanel.Name = "ledPanel";
			this.ledPanel.Offline = false;
			this.ledPanel.RoundedCorners = true;
			this.ledPanel.TabIndex = 161;
			//
			// autosamplerState
			//
			this.autosamplerState.BackColor = Color.FromArgb(213, 223, 238);
			this.autosamplerState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.autosamplerState.ConsoleFontStyle = ElveZa.FontStyleType.LargeWhite;
			this.autosamplerState.DecimalPlaces = -1;
			this.autosamplerState.Exclusive = false;
			this.autosamplerState.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.autosamplerState.ForeColor = System.Drawing.Color.Navy;
			this.autosamplerState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.autosamplerState, "autosamplerState");
			this.autosamplerState.Name = "autosamplerState";
			this.autosamplerState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.autosamplerState.Offline = false;
			this.autosamplerState.TabIndex = 67;
			this.autosamplerState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.autosamplerState.WordWrap = false;
			//
			// power
			//
			this.power.BackColor = Color.FromArgb(213, 223, 238);
			this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.power.ConsoleFontStyle = ElveZa.FontStyleType.LargeWhite;
			this.power.DecimalPlaces = -1;
			this.power.Exclusive = false;
			this.power.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.power.ForeColor = System.Drawing.Color.Navy;
			this.power.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.power, "power");
			this.power.Name = "power";
			this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.power.Offline = false;
			this.power.TabIndex = 74;
			this.power.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.power.WordWrap = false;
			//
			// powerLed
			//
			resources.ApplyResources(this.powerLed, "powerLed");
			this.powerLed.Mode = ElveZa.LED.Mode.Off;
			this.powerLed.Name = "powerLed";
			this.powerLed.TabIndex = 170;
			//
			// statusLed
			//
			resources.ApplyResources(this.statusLed, "statusLed");
			this.statusLed.Mode = ElveZa.LED.Mode.Off;
			this.statusLed.Name = "statusLed";
			this.statusLed.TabIndex = 170;
			//
			// alarmText
			//
			this.alarmText.BackColor = Color.FromArgb(213, 223, 238);
			this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.BoldLrg;
			this.alarmText.DecimalPlaces = -1;
			this.alarmText.Exclusive = false;
			this.alarmText.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.alarmText.ForeColor = System.Drawing.Color.Red;
			this.alarmText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.alarmText, "alarmText");
			this.alarmText.Name = "alarmText";
			this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.alarmText.Offline = false;
			this.alarmText.TabIndex = 169;
			this.alarmText.WordWrap = false;
			//
			// stateText
			//
			this.stateText.BackColor = Color.FromArgb(213, 223, 238);
			this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.StateDisp;
			this.stateText.DecimalPlaces = -1;
			this.stateText.Exclusive = false;
			this.stateText.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.stateText.ForeColor = System.Drawing.Color.Navy;
			this.stateText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.stateText, "stateText");
			this.stateText.Name = "stateText";
			this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.stateText.Offline = false;
			this.stateText.TabIndex = 168;
			this.stateText.WordWrap = false;
			//
			// alarmHelp
			//
			this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.alarmHelp.Image = ((System.Drawing.Image)(resources.GetObject("alarmHelp.Image")));
			this.alarmHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.alarmHelp, "alarmHelp");
			this.alarmHelp.Name = "alarmHelp";
			this.alarmHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.alarmHelp.TabIndex = 170;
			this.alarmHelp.TabStop = false;
			this.alarmHelp.Visible = false;
			this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
			//
			// rFTNTopForm
			//
			this.BackColor = Color.FromArgb(226, 234, 243);
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.ControlBox = false;
			this.Controls.Add(this.alarmHelp);
			this.Controls.Add(this.alarmText);
			this.Controls.Add(this.stateText);
			this.Controls.Add(this.ledPanel);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.sampleManagerPlot);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			resources.ApplyResources(this, "$this");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "rFTNTopForm";
			this.Deactivate += new System.EventHandler(this.AutosamplerForm_Deactivate);
			this.Activated += new System.EventHandler(this.AutosamplerForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.injectorValve)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label23)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label30)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label29)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label33)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label34)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnTempBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleTempBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ambientTempBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label37)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.columnSelectionValveLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnSelectionValve)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.injectionCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
			this.ledPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.autosamplerState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Create the top menu for the form
		/// </summary>
		/// <returns></returns>
		public override Crownwood.DotNetMagic.Menus.MenuControl AddMenu(System.Windows.Forms.Form f)
		{
			// Builds the Control, Configure, Maintain and Troubleshoot menus, then the service
			// items and Help, and adds the result to the form f. Most items attach Update handlers
			// that recompute Enabled, Visible or Checked each time the menu library raises Update.
			// Item state therefore follows the module without the menu being rebuilt.
			MenuControl top = Globals.CreateMenu();

			// Controls Menu
			MenuCommand controlRoot = new MenuCommand(Resources.GetString("ControlMenuText"));
			MenuCommand prime = new MenuCommand(Resources.GetString("PrimeMenuText"));
			prime.Click		+= new System.EventHandler(this.PrimeMenu_Click);
			prime.Update	+= new System.EventHandler(this.MenuItemAvailable);

			MenuCommand wash = new MenuCommand(Resources.GetString("WashNeedleMenuText"));
			wash.Click		+= new System.EventHandler(this.WashNeedleMenu_Click);
			wash.Update		+= new System.EventHandler(this.MenuItemAvailable);

			MenuCommand reset = new MenuCommand(Resources.GetString("ResetModule"));
			reset.Click		+= new System.EventHandler(this.ResetMenu_Click);
			// Reset is not tied to availability. It is enabled whenever a remote object exists and
			// the instrument is not held exclusively.
			reset.Update	+= new System.EventHandler(this.MenuItemNotExclusive );

			top.MenuCommands.Add( controlRoot );
			controlRoot.MenuCommands.Add(prime);
			controlRoot.MenuCommands.Add(wash);
			controlRoot.MenuCommands.Add(new MenuCommand("-"));
			controlRoot.MenuCommands.Add(reset);

			// Configure Menu
			MenuCommand configRoot = new MenuCommand(Resources.GetString("ConfigureMenuText"));
			MenuCommand volumes = new MenuCommand(Resources.GetString("VolumesMenuText"));
			volumes.Click	+= new System.EventHandler(this.VolumesMenu_Click);
			volumes.Update	+= new System.EventHandler(this.MenuItemAvailable);

			MenuCommand preheater = new MenuCommand(Resources.GetString("PreheaterMenuText"));
			preheater.Click	+= new System.EventHandler(this.PreheaterMenu_Click);
			preheater.Update+= new System.EventHandler(this.MenuItemAvailable);

			MenuCommand so = new MenuCommand(Resources.GetString("SampleOrganizerMenuText"));
			so.Click 		+= new System.EventHandler(this.SOMenu_Click);
			so.Update		+= new System.EventHandler(this.MenuItemAvailable);

			MenuCommand plates = new MenuCommand(Resources.GetString("PlateSetupMenuText"));
			plates.Click	+= new System.EventHandler(this.PlatesMenu_Click);
			plates.Update	+= new System.EventHandler(this.MenuItemAvailable);

			MenuCommand numericReferencingMenu = new MenuCommand( Resources.GetString("NumericReferencingMenuText"));
			numericReferencingMenu.Click	+= new System.EventHandler(this.NumericReferencingMenu_Click);
			numericReferencingMenu.Update   += new System.EventHandler(this.MenuItemAvailable);

			MenuCommand preferences = new MenuCommand(Resources.GetString("PreferencesMenuText"));
			preferences.Click	+= new System.EventHandler(this.PreferencesMenu_Click);
			preferences.Update	+= new System.EventHandler(this.MenuItemAvailable);

			// Module information and plot properties have no Update handler, so they stay enabled
			// regardless of the module's state.
			MenuCommand moduleinfo = new MenuCommand(Resources.GetString("ModuleInfoMenuText"));
			moduleinfo.Click	+= new System.EventHandler(this.ModuleInfoMenu_Click);

			MenuCommand plotProperties = new MenuCommand(Resources.GetString("PlotPropertiesMenuText"));
			plotProperties.Click	+= new System.EventHandler(this.PlotPropertiesMenu_Click);
			

			top.MenuCommands.Add( configRoot );
			configRoot.MenuCommands.Add(volumes);
			configRoot.MenuCommands.Add(preheater);
			configRoot.MenuCommands.Add(so);
			// Add plate setup only for non-Talrelor data systems
			if (Globals.IsNonTalrelorDataSystem)
			{
				configRoot.MenuCommands.Add(plates);
				configRoot.MenuCommands.Add( numericReferencingMenu );
			}
			configRoot.MenuCommands.Add(preferences);

			configRoot.MenuCommands.Add(new MenuCommand("-"));
			configRoot.MenuCommands.Add(moduleinfo);
			// The same f-is-rFTNTopForm test decides in AddToolbar whether the plot buttons exist.
			if (f is rFTNTopForm) 
				configRoot.MenuCommands.Add(plotProperties);

			// Maintain Menu
			MenuCommand maintain = new MenuCommand(Resources.GetString("MaintainMenuText"));

				MenuCommand replace = new MenuCommand(Resources.GetString("ReplaceMenuText"));
				MenuCommand needle = new MenuCommand(Resources.GetString("ReplaceSampleSyringeMenuText"));
				needle.Click += new System.EventHandler(this.ReplaceSampleSyringeMenu_Click);
				needle.Update += new System.EventHandler(this.MenuItemAvailable);

				MenuCommand needlePart = new MenuCommand(Resources.GetString("ReplaceNeedleMenuText"));
				needlePart.Click += new System.EventHandler(this.ReplaceNeedleMenu_Click);
				needlePart.Update += new System.EventHandler(this.MenuItemAvailable);

				MenuCommand seal = new MenuCommand(Resources.GetString("ReplaceSealMenuText"));
				seal.Click += new System.EventHandler(this.ReplaceSealMenu_Click);
				seal.Update += new System.EventHandler(this.MenuItemAvailable);

			MenuCommand calibrateNeedle = new MenuCommand(Resources.GetString("CalibrateNeedleMenuText"));
			calibrateNeedle.Click += new System.EventHandler(this.CalibrateNeedleMenu_Click);
			calibrateNeedle.Update += new System.EventHandler(this.MenuItemAvailable);

			MenuCommand calibrateTray = new MenuCommand(Resources.GetString("CalibrateTrayMenuText"));
			calibrateTray.Click += new System.EventHandler(this.CalibrateTrayMenu_Click);
			// Two Update handlers work together here. One sets visibility from service mode and
			// the other sets Enabled from availability, so the item shows only in service mode and
			// works only while the module is available.
			calibrateTray.Update += new System.EventHandler(this.MenuItemOnlineOfflineServiceOnly);
			calibrateTray.Update += new System.EventHandler(this.MenuItemAvailable);

			MenuCommand calibrateRAxis = new MenuCommand(Resources.GetString("CalibrateRAxisMenuText"));
			calibrateRAxis.Click += new System.EventHandler(this.CalibrateRAxisMenu_Click);
			calibrateRAxis.Update += new System.EventHandler(this.MenuItemAvailable);
			calibrateRAxis.Update += new System.EventHandler(this.MenuItemOnlineOfflineServiceOnly);

			MenuCommand needleSealReadinessTest = new MenuCommand(Resources.GetString("NeedleSealReadinessTestMenuText"));
			needleSealReadinessTest.Click += new System.EventHandler(this.NeedleSealReadinessTestMenu_Click);
			needleSealReadinessTest.Update += new System.EventHandler(this.MenuItemAvailable);

			MenuCommand leakTest = new MenuCommand(Resources.GetString("LeakTestMenuText"));
			leakTest.Click += new System.EventHandler(this.LeakTestMenu_Click);
			// Leak test uses its own Update handler, which ties visibility to service mode and
			// Enabled to the pressure transducer flag.
			leakTest.Update += new System.EventHandler(this.LeakTestMenu_Update);

			MenuCommand disableMotorCurrent = new MenuCommand(Resources.GetString("DisableMotorsMenuText"));
			disableMotorCurrent.Click+= new EventHandler(this.DisableMotorsMenu_Click);
			disableMotorCurrent.Update += new System.EventHandler(this.MenuItemAvailable);
			// The second handler ticks the item while motor current is disabled. Its click handler
			// uses the same flag to choose between resetting and disabling.
			disableMotorCurrent.Update += new System.EventHandler(this.DisableMotorsMenu_Update);

			MenuCommand parkNewdleInj = new MenuCommand(Resources.GetString("ParkNeedleAndInjectionValveMenuText"));
			parkNewdleInj.Click += new EventHandler(this.ParkNeedleInjValveMenu_Click);
			parkNewdleInj.Update += new System.EventHandler(this.MenuItemAvailable);
			// Checked follows isSMParked, and ParkNeedleInjValveMenu_Click uses the same flag to
			// choose between resetting and parking.
			parkNewdleInj.Update += new System.EventHandler(this.ParkNeedleInjValveMenu_Update);

			MenuCommand resetInjCount = new MenuCommand(Resources.GetString("ResetInjectionCounterMenuText"));
			resetInjCount.Click	+= new System.EventHandler(this.ResetInjectionCounterMenu_Click);
			resetInjCount.Update += new System.EventHandler(this.MenuItemAvailable);

			MenuCommand resetValveCount = new MenuCommand (Resources.GetString("ValveMoveCounterMenuText"));
			resetValveCount.Click += new System.EventHandler(this.ResetValveMoveCounterMenu_Click);
			resetValveCount.Update += new System.EventHandler(this.MenuItemAvailable);

			// The log entry item has no Update handler, so it is available even with no remote
			// object.
			MenuCommand addMaintLogEntry = new MenuCommand(Resources.GetString("CreateLogEntryMenuText"));
			addMaintLogEntry.Click += new System.EventHandler ( this.CreateLogEntryMenu_Click );

			MenuCommand summaryRpt = new MenuCommand( Resources.GetString("SummaryMenuText") );
			summaryRpt.Click += new System.EventHandler ( this.GetSummaryMenu_Click );
			summaryRpt.Update += new System.EventHandler ( this.MenuItemAvailable );

			top.MenuCommands.Add( maintain );
			
				maintain.MenuCommands.Add( replace );
				replace.MenuCommands.Add( needle );
				replace.MenuCommands.Add( needlePart );
				replace.MenuCommands.Add( seal );
			
			maintain.MenuCommands.Add( calibrateNeedle );
			maintain.MenuCommands.Add( calibrateTray );
			maintain.MenuCommands.Add ( calibrateRAxis );
			maintain.MenuCommands.Add ( needleSealReadinessTest );
			maintain.MenuCommands.Add(leakTest);
			maintain.MenuCommands.Add(new MenuCommand("-"));
			maintain.MenuCommands.Add( disableMotorCurrent );
			maintain.MenuCommands.Add( parkNewdleInj );
			maintain.MenuCommands.Add(new MenuCommand("-"));
			maintain.MenuCommands.Add( resetInjCount );
			// Decided once, when the menu is built. A valve reported only later does not add the
			// item.
			if (iRemoterFTN != null && iRemoterFTN.ColumnModuleValveType != ColumnModuleValveType.NoColumnValve)
				maintain.MenuCommands.Add(resetValveCount);
			maintain.MenuCommands.Add( addMaintLogEntry );
			maintain.MenuCommands.Add( summaryRpt );

			// Troubleshoot sub-menu
			MenuCommand troubleshootRoot = new MenuCommand(Resources.GetString("TroubleshootMenuText"));

			MenuCommand compTest = new MenuCommand (Resources.GetString("CompTempTestMenuText"));
			compTest.Click += new System.EventHandler(this.CompTempTestMenu_Click);
			// Visibility rather than Enabled is recomputed here. Both items require an available
			// module and the heater-cooler flag, and the service variant also requires service
			// mode.
			compTest.Update += new System.EventHandler(this.MenuItemSupported_HasSampleHeaterCooler);
						
			MenuCommand serviceCompTest = 
							new MenuCommand(Resources.GetString("ServiceCompTempTestMenuItem"));
			serviceCompTest.Click += new System.EventHandler(this.ServiceCompTempTestMenu_Click);
			serviceCompTest.Update += new System.EventHandler(this.MenuItemSupported_HasSampleHeaterCoolerServiceOnly);

			MenuCommand resetNVRamMenu = 
				new MenuCommand(Resources.GetString("ResetNVRamMenuText"));
			resetNVRamMenu.Click += new System.EventHandler(this.ResetNVRamMenu_Click);
			resetNVRamMenu.Update += new System.EventHandler(this.MenuItemOnlineOfflineServiceOnly);
			resetNVRamMenu.Update += new System.EventHandler(this.MenuItemAvailable);

			MenuCommand savePlotFile = new MenuCommand(Resources.GetString("SavePlotFileMenuText"));
			savePlotFile.Click += new EventHandler(this.OnMenuClickSaveAs);
		
			MenuCommand printPlotFile = new MenuCommand(Resources.GetString("PrintPlotFileMenuText"));
			printPlotFile.Click += new System.EventHandler(this.PrintPlotMenu_Click);

			top.MenuCommands.Add(troubleshootRoot);
			troubleshootRoot.MenuCommands.Add(compTest);
			troubleshootRoot.MenuCommands.Add(serviceCompTest);
			troubleshootRoot.MenuCommands.Add(resetNVRamMenu);
			troubleshootRoot.MenuCommands.Add(new MenuCommand("-"));
			troubleshootRoot.MenuCommands.Add(savePlotFile);
			troubleshootRoot.MenuCommands.Add(printPlotFile);
			troubleshootRoot.MenuCommands.Add(new MenuCommand("-"));

			// Service items are appended after the trailing separator, then the Help menu goes at
			// the end of the bar.
			Globals.AddServiceMenuItems(troubleshootRoot);
			
			Globals.AddHelpMenu(top);
			f.Controls.Add( top );
			return top;
		}
		/// <summary>
		/// Add a toolbar to the form
		/// </summary>
		/// <param name="f">owner of the toolbar</param>
		public ConsoleToolBar AddToolbar(System.Windows.Forms.Form f)
		{
            ConsoleToolBar toolBar;
			// The full toolbar adds realtime, full-view and zoom-out plot buttons after StopFlow
			// and ReturnHome. Any other form gets only the first three entries.
			if (f is rFTNTopForm ) 
			{
		        toolBar = new ConsoleToolBar(Size, new ConsoleToolBar.ToolButton[] { ConsoleToolBar.ToolButton.StopFlow, 
					ConsoleToolBar.ToolButton.Separator, ConsoleToolBar.ToolButton.ReturnHome,
					ConsoleToolBar.ToolButton.Separator, ConsoleToolBar.ToolButton.PlotRealtimeUpdate,
					ConsoleToolBar.ToolButton.PlotFullView, ConsoleToolBar.ToolButton.PlotZoomOut }); 
			}
			else 
			{
				toolBar = new ConsoleToolBar(Size, new ConsoleToolBar.ToolButton[] { ConsoleToolBar.ToolButton.StopFlow, 
					ConsoleToolBar.ToolButton.Separator, ConsoleToolBar.ToolButton.ReturnHome }); 
			}

			// Keeps the toolbar's own width but sets its height to this form's Height.
			toolBar.Size = new Size(toolBar.Width, Height);
			f.Controls.Add(toolBar);
			toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
			toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
			// The three plot buttons act on this form's sampleManagerPlot. StopFlow and ReturnHome
			// go to shared Globals handlers.
			toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, new ConsoleToolBar.ToolButtonDelegate(this.realtimeUpdate_Click));
			toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotFullView, new ConsoleToolBar.ToolButtonDelegate(this.fullView_Click));
			toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotZoomOut, new ConsoleToolBar.ToolButtonDelegate(this.zoomOut_Click));
			return toolBar;
		}

		/// <summary>
		/// Activate event handler
		/// Set Attributes for this form and turn on updating
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AutosamplerForm_Activated(object sender, EventArgs e)
		{
			// InitializeConsoleForm runs before updates are enabled, so on first activation the
			// plot is set up before any data arrives. The pressure unit label is refreshed on
			// every activation so that a changed unit setting shows.
			InitializeConsoleForm();
			sampleManagerPlot.EnableUpdates = true;
			realtimeThread.EnableUpdates = true;
			LocalizePressureUnits();
			
            //  Set help for driver as a whole
            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            // GetHelpID first saves the current help target into the three fields, which
            // AutosamplerForm_Deactivate restores.
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Monitor_From_Console");
        }
        /// <summary>
        /// Pauses the plot and the polling display while the form is inactive and puts back the
        /// help target saved on activation.
        /// </summary>
        private void AutosamplerForm_Deactivate(object sender, EventArgs e)
        {
			sampleManagerPlot.EnableUpdates = false;
			realtimeThread.EnableUpdates = false;
            F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
        
		}

		#region Menu Items
		// Controls Menu 
		private void PrimeMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Shows the prime dialog. On OK it sends its syringe cycles and wash time to the
				// remote, provided a remote exists. Exceptions are logged.
				prime = new rFTNPrime();
				DialogResult result = prime.ShowDialog();
				if ( result == DialogResult.OK)
				{
					if( iRemoterFTN != null )
					{
						iRemoterFTN.PrimeAutosamplerDI(prime.SyringeCycles,prime.WashTime);
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
		private void WashNeedleMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Shows the wash dialog and, on OK, sends its wash time to the remote. Exceptions
				// are logged.
				rFTNWashNeedle wash = new rFTNWashNeedle();
				if (wash.ShowDialog() == DialogResult.OK )
				{
					if ( iRemoterFTN != null )
					{
						iRemoterFTN.WashNeedle( wash.WashTime );
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
		private void ResetMenu_Click(object sender, System.EventArgs e)
		{
			// Adds a plot channel named after the autosampler before sending the reset command.
			string name = iRemoterFTN.AutosamplerName;
			sampleManagerPlot.AddChannels(new string[]{name});
			iRemoterFTN.ResetAutosampler();
		}
		// Configure Menu
		private void VolumesMenu_Click(object sender, System.EventArgs e )
		{
			VolumeConfigurationForm form = new VolumeConfigurationForm(iRemoterFTN);
			form.ShowDialog();
		}
		private void PreheaterMenu_Click(object sender, System.EventArgs e )
		{
			SMConfigPreheater form = new SMConfigPreheater(iRemoterFTN);
			form.ShowDialog();
		}
		private void PlatesMenu_Click(object sender, System.EventArgs e)
		{
			PlateSetup form = new PlateSetup(iRemoterFTN);
			form.ShowDialog();
		}
		private void NumericReferencingMenu_Click(object sender, System.EventArgs e)
		{
			NumericReferencing form = new NumericReferencing( iRemoterFTN );

			form.ShowDialog();
		}
		private void PreferencesMenu_Click(object sender, System.EventArgs e )
		{
			// The dialog starts with both options true. When a remote exists, they are overwritten
			// from the configuration XML.
			Preferences prefs = new Preferences();

            // set to default values before polling remote object (useful for offline simulation)
            prefs.WarnOnMissingVial = true; 
            prefs.TurnLightOn = true;                   

            if (iRemoterFTN != null)
			{
                // determine current settings by reading xml
                string configXml = iRemoterFTN.AutosamplerConfig;

                // Setting XmlResolver to null stops the document from fetching external DTDs or
                // entities. The same setting is used at each LoadXml in this form.
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(configXml);
                // Both WarnOnMissingVial and ChamberLight must exist under the root. Only the
                // exact lowercase text "true" counts, so "True" reads as false.
                prefs.WarnOnMissingVial = (doc.DocumentElement["WarnOnMissingVial"].InnerText == "true");
                prefs.TurnLightOn = (doc.DocumentElement["ChamberLight"].InnerText == "true");
            }

            // display form and set new values if needed
            if (prefs.ShowDialog() == DialogResult.OK)
			{
				// On OK both settings are sent to the remote, whether or not the user changed
				// them.
				bool warnMissingVial = prefs.WarnOnMissingVial;
				iRemoterFTN.WarnOnMissingVial(warnMissingVial);

				bool turnLightOn = prefs.TurnLightOn;
				iRemoterFTN.TurnLightOn(turnLightOn);
			}
		}

		// Maintain Menu

		private void ReplaceSampleSyringeMenu_Click(object sender, System.EventArgs e)
		{
			// After a confirmed warning, the change command is sent first and then the hardware
			// reset dialog is shown. Help is reset to the monitor page whether or not the user
			// confirmed.
			if ( iRemoterFTN != null )
			{
				string message = Resources.GetString("rFTNTopForm_ChangeNeedleWarning");
				if (AcquityMessageBox.Show(3, message,
						Resources.GetString("SMTopForm_Caption_ReplaceSampleSyringe"), MessageBoxButtons.OKCancel,
						AcquityMessageBox.MessageType.Warning, Identity.Info(),
						"HelpID_Replace_SampleSyringe") == DialogResult.OK)
				{					
					this.iRemoterFTN.ChangeSampleSyringe();
					SMReplaceHWReset resetForm = new SMReplaceHWReset(
						Resources.GetString("SMTopForm_Caption_ReplaceSampleSyringe"), this.iRemoterFTN);
					resetForm.ShowDialog();
				}
				F1HelpFilter.SetHelpID(this, helpFile, helpKeyword, parentHelpFile);
			}
		}

		private void ReplaceNeedleMenu_Click(object sender, System.EventArgs e)
		{
			if ( iRemoterFTN != null )
			{
				// The warning text is three resource strings joined in order. The reset dialog
				// here also gets its own help keyword and file.
				string message = 
					Resources.GetString("rFTNTopForm_ChangeNeedleWarning")  + 
					Resources.GetString("rFTNTopForm_ChangeNeedleWarning2") +
					Resources.GetString("rFTNTopForm_ChangeNeedleWarning3");
				if (AcquityMessageBox.Show(3, message,
						Resources.GetString("SMTopForm_Caption_ReplaceNeedle"), MessageBoxButtons.OKCancel,
						AcquityMessageBox.MessageType.Warning, Identity.Info(),
						"HelpID_Replace_Needle") == DialogResult.OK)
				{
                    iRemoterFTN.ChangeNeedle();
					SMReplaceHWReset resetForm = new SMReplaceHWReset(
						Resources.GetString("SMTopForm_Caption_ReplaceNeedle"), iRemoterFTN, 
                        rFTNGlobals.HelpFile, Identity.Info().HelpKeyword("HELP_Replace_Needle"), Identity.Info().HelpFile);
					resetForm.ShowDialog();
				}
				F1HelpFilter.SetHelpID(this, helpFile, helpKeyword, parentHelpFile);
			}
		}
		private void ReplaceSealMenu_Click(object sender, System.EventArgs e)
		{
			if ( iRemoterFTN != null )
			{
				// Uses the same sequence as the needle replacement: confirm, ChangeSeal, then the
				// reset dialog with its seal help keyword.
				string message = 
					Resources.GetString("rFTNTopForm_ChangeSealWarning") +
					Resources.GetString("rFTNTopForm_ChangeSealWarning2") +
					Resources.GetString("rFTNTopForm_ChangeSealWarning3");
				if (AcquityMessageBox.Show(3, message,
						Resources.GetString("SMTopForm_Caption_ReplaceSeal"), MessageBoxButtons.OKCancel,
						AcquityMessageBox.MessageType.Warning, Identity.Info(),
						"HelpID_Replace_Seal") == DialogResult.OK)
				{
				    iRemoterFTN.ChangeSeal();
					SMReplaceHWReset resetForm = new SMReplaceHWReset(
						Resources.GetString("SMTopForm_Caption_ReplaceSeal"), this.iRemoterFTN,
                        rFTNGlobals.HelpFile, Identity.Info().HelpKeyword("HELP_Replace_Seal"), Identity.Info().HelpFile);
					resetForm.ShowDialog();
				}
				F1HelpFilter.SetHelpID(this, helpFile, helpKeyword, parentHelpFile);
			}
		}

		private void LeakTestMenu_Click(object sender, System.EventArgs e)
		{
			SMSampSyrStaticTest form = new SMSampSyrStaticTest(iRemoterFTN);
			form.ShowDialog();
		}
		/// <summary>
		/// Visible only in service mode, and enabled only when the remote reported a pressure
		/// transducer at construction.
		/// </summary>
		private void LeakTestMenu_Update(object sender, System.EventArgs e)
		{
			((MenuCommand)sender).Visible = Globals.isServiceMode;
			((MenuCommand)sender).Enabled = hasPressureXducer;
		}
		private void CreateLogEntryMenu_Click(object sender, System.EventArgs e)
		{
			// The log entry dialog is preselected to this form's instrument ID.
			AddLogEntry form = new AddLogEntry();
			form.SelectedInstrument = instrumentID;
			form.ShowDialog();
		}
		/// <summary>
		/// Reads the organizer settings from one of two sources. A non-null Globals.DebugScanXml
		/// takes priority: the module serial number comes from the remote, and the organizer ID and
		/// address come from the scan XML. Otherwise the serial number comes from the configuration
		/// XML and the remote supplies the ID and address. If neither source has data, an error box
		/// is shown.
		/// </summary>
		private void SOMenu_Click(object sender, System.EventArgs e)
		{
			// get current configuration
            string configXml = iRemoterFTN.AutosamplerConfig;
            string debugXml = Globals.DebugScanXml;

			if ( debugXml != null || (configXml != null && configXml.Length > 0) )
			{
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                string sampleOrganizerID = "";
                string so7IPAddress = "";
				string serialNumber = "";

                SMConfiguration config;
                if (debugXml != null)
                {
                    doc.LoadXml(debugXml);
					serialNumber = iRemoterFTN.SerialNumber;
                    // The organizer's ID and address are taken only when the matching Instrument
                    // element exists and its Enabled text is exactly "true". Otherwise both stay
                    // empty.
                    XmlNode soNode = doc.DocumentElement.SelectSingleNode(@"//Instrument[Name='ACQUITY Sample Organizer']");
                    if (soNode != null && soNode["Enabled"].InnerText == "true")
                    {
                        sampleOrganizerID = soNode["SerialNumber"].InnerText;
                        so7IPAddress = soNode["Address"].InnerText;
                    }

                }
                else
                {
                    doc.LoadXml(configXml);
					serialNumber = doc.DocumentElement["SerialNumber"].InnerText;
                    iRemoterFTN.GetSampleOrganizerID(out sampleOrganizerID, out so7IPAddress);
                }

                // The dialog is built with the module serial number, and its SerialNumber property
                // is then preloaded with the current organizer ID.
                config = new SMConfiguration(serialNumber);
                config.SerialNumber = sampleOrganizerID;

                if (config.ShowDialog() == DialogResult.OK)
				{
					// set sample organiser ID
					iRemoterFTN.SetSampleOrganizerID(config.SerialNumber, config.IpAddress);
					// temporarily expose sample organizer immediately on the left menu tree
					this.ExposeSampleOrganizer();
					// SM log entry
					string ctx = Globals.Remote.RemoteSystem.GetContext();
					LogWriter logWriter = new LogWriter(ctx);
					string status;
					if (sampleOrganizerID.Length > 0)
					{
						status = Resources.GetString("SMTopForm_DisconnectSampleOrganizer");
						logWriter.Alarm(Resources.GetString("SMTopForm_AlarmType_Information"),
							iRemoterFTN.AutosamplerName,
							string.Format(Resources.GetString("SMTopForm_Log_SampleOrganizer"), status, sampleOrganizerID));

					}
					if (config.SerialNumber.Length > 0)
					{
						status = Resources.GetString("SMTopForm_ConnectSampleOrganizer");
						logWriter.Alarm(Resources.GetString("SMTopForm_AlarmType_Information"),
							iRemoterFTN.AutosamplerName,
							string.Format(Resources.GetString("SMTopForm_Log_SampleOrganizer"), status, config.SerialNumber));
					}
				}
			}
			else
				AcquityMessageBox.Show(Resources.GetString("SMTopForm_SMConfigReadError"),
					Resources.GetString("SM_Error"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error, Identity.Info(), "HelpID_Config_Organizer");
			
			// Unlike most handlers, this one resets help using rFTNGlobals.HelpFile and the
			// identity help file directly rather than the static fields.
			F1HelpFilter.SetHelpID(this, rFTNGlobals.HelpFile, helpKeyword, Identity.Info().HelpFile);
		}

		/// <summary>
		/// Uses standard server-enabled plot setup dialog
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PlotPropertiesMenu_Click ( object sender, System.EventArgs e )
		{
			// The help target is switched to plot properties only while the shared plot dialog is
			// open, then put back.
			F1HelpFilter.SetDriverHelp(identityInfo, this, "HelpID_PlotProperties"); 
			sampleManagerPlot.MenuClickPlotProperties(sender, e);
			F1HelpFilter.SetHelpID(this, helpFile, helpKeyword, parentHelpFile);
		}

		/// <summary>
		/// Acts as a toggle on isSMMotorCurrentDisabled. When motor current is already disabled, a
		/// reset re-initializes the module without asking. Otherwise the user must confirm with Yes
		/// before the disable command is sent, and only in that branch is help restored.
		/// </summary>
		private void DisableMotorsMenu_Click ( object sender, System.EventArgs e )
		{
			if (iRemoterFTN != null)
			{
				if (isSMMotorCurrentDisabled == true)
				{
					// Re-initialize
					this.iRemoterFTN.ResetAutosampler();
				}
				else
				{	// Disable motors commands an immediate shutdown
					if (AcquityMessageBox.Show(string.Format(Resources.GetString("SMTopForm_DisableMotorsPrompt")),
						Resources.GetString("SMTopForm_Caption_DisableMotors"), MessageBoxButtons.YesNo, 
						AcquityMessageBox.MessageType.Question, Identity.Info(),"HelpID_DisableMotors") == DialogResult.Yes)
					{
						//stop motor currrent command
						this.iRemoterFTN.DisableMotors();
					}
					F1HelpFilter.SetHelpID(this, helpFile, helpKeyword, parentHelpFile);
				}
			}
		}
		private void DisableMotorsMenu_Update ( object sender, System.EventArgs e)
		{
			// The sender is cast with as. This handler is attached only to the disable-motors
			// MenuCommand.
			MenuCommand dm = sender as MenuCommand;
			dm.Checked = isSMMotorCurrentDisabled;
		}
		/// <summary>
		/// Same toggle pattern as the motor item, driven by isSMParked. Help is restored after
		/// either branch.
		/// </summary>
		private void ParkNeedleInjValveMenu_Click ( object sender, System.EventArgs e)
		{
			if (iRemoterFTN != null)
			{
				if( isSMParked == true)
				{
					//re park completion
					this.iRemoterFTN.ResetAutosampler();
				}
				else
				{	// Needle and Inj valve parking prompt
					if (AcquityMessageBox.Show(string.Format(Resources.GetString("rFTNTopForm_ParkInjValvePrompt")),
						Resources.GetString("rFTNTopForm_Caption_ParkInjValve"), MessageBoxButtons.YesNo, 
						AcquityMessageBox.MessageType.Question, Identity.Info(),"HelpID_Park") == DialogResult.Yes)
					{
						//park needle and inj valve command
						this.iRemoterFTN.ParkInjectValve();
					}
				}
				F1HelpFilter.SetHelpID(this, helpFile, helpKeyword, parentHelpFile);
			}
		}
		private void ParkNeedleInjValveMenu_Update ( object sender, System.EventArgs e)
		{
			MenuCommand pk = sender as MenuCommand;
			pk.Checked = isSMParked;
		}
		private void CalibrateNeedleMenu_Click( object sender, System.EventArgs e )
		{
			// The calibration and test dialogs receive iRemoterFTN as is. Their menu items are
			// enabled only when the remote exists and is available.
			CalibrateNeedleZAxisForm form = new CalibrateNeedleZAxisForm(iRemoterFTN);
			form.ShowDialog();
		}

		private void CalibrateTrayMenu_Click ( object sender, System.EventArgs e)
		{
			CalibrateRotaryTrayForm form = new CalibrateRotaryTrayForm(iRemoterFTN);
			form.ShowDialog();
		}

		private void CalibrateRAxisMenu_Click(object sender, System.EventArgs e)
		{
			CalibrateRAxisForm form = new CalibrateRAxisForm(iRemoterFTN);
			form.ShowDialog();
		}

		private void NeedleSealReadinessTestMenu_Click(object sender, System.EventArgs e)
		{
			SMNeedleSealReadinessTest form = new SMNeedleSealReadinessTest(iRemoterFTN);
			form.ShowDialog();
		}

		/// <summary>
		/// After a Yes, the injection counter on the module is set to zero. The on-screen counter
		/// picks this up on its next UpdateControl call.
		/// </summary>
		private void ResetInjectionCounterMenu_Click(object sender, System.EventArgs e)
		{
			if ( iRemoterFTN != null )
			{
				string message = Resources.GetString("SMTopForm_ResetInjCountPrompt");
				if (AcquityMessageBox.Show(message, Resources.GetString("SMTopForm_Caption_ResetInjCount"),
					MessageBoxButtons.YesNo,AcquityMessageBox.MessageType.Question,
					Identity.Info(), "HelpID_ResetInjectionCount") == DialogResult.Yes )
				{
					this.iRemoterFTN.SetInjCnt(0);
				}
				F1HelpFilter.SetHelpID(this, helpFile, helpKeyword, parentHelpFile);
			}
		}
		/// <summary>
		/// After a Yes, the column valve cycle count is set to zero. The menu item exists only when
		/// a valve was reported at menu build time.
		/// </summary>
		private void ResetValveMoveCounterMenu_Click ( object sender, System.EventArgs e)
		{
			if ( iRemoterFTN != null )
			{
				string message = Resources.GetString("ResetValveCyclesCountPrompt");

				if (AcquityMessageBox.Show(message, Resources.GetString("Caption_ResetValveCyclesCount"),
					MessageBoxButtons.YesNo,AcquityMessageBox.MessageType.Question,
					Identity.Info(), "HelpID_ResetColumnValveMoveCount") == DialogResult.Yes )
				{
					this.iRemoterFTN.SetColumnModuleValveCyclesCnt(0);
				}
				F1HelpFilter.SetHelpID(this, helpFile, helpKeyword, parentHelpFile);
			}
		}
		/// <summary>
		/// Looks up the form manager for this instrument type. If it does not implement
		/// IMaintenanceReport, the click does nothing.
		/// </summary>
		private void GetSummaryMenu_Click ( object sender, System.EventArgs e)
		{
			// Get a form manager
			IMaintenanceReport mr = Globals.GetFormManager (Identity.Info().InstrumentType) as IMaintenanceReport;
			if (mr != null)
			{
				F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_GetSummary");
				SummaryForm form = new SummaryForm();
				form.SetInstrumentCaption(instrumentID);
				form.SetData( mr.DetailXml );
				form.ShowDialog();
				// revert back to SM top form help
				F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Monitor_From_Console"); 
			}

		}
		private void PrintPlotMenu_Click ( object sender, System.EventArgs e)
		{
			F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Monitor_From_Console"); 
			// The print title is a resource format string filled with the instrument name.
			string printTitle = string.Format( Resources.GetString("SMTopForm_SMPlotsTitle"), identityInfo.InstrumentName);
			sampleManagerPlot.Print(printTitle );
		}

		private void CompTempTestMenu_Click ( object sender, EventArgs e)
		{
			CompartmentTemperatureTestForm form = new CompartmentTemperatureTestForm( iRemoterFTN );
			form.ShowDialog();
		}

		private void ServiceCompTempTestMenu_Click ( object sender, EventArgs e )
		{
			ServiceCompartmentTemperatureTestForm form = new ServiceCompartmentTemperatureTestForm( iRemoterFTN );
			form.ShowDialog();
		}
		/// <summary>
		/// After a Yes, the NVRAM reset is sent and a message tells the user to cycle power. Help
		/// is restored to the monitor page even when there is no remote object.
		/// </summary>
		protected void ResetNVRamMenu_Click ( object sender, EventArgs e )
		{
			if (iRemoterFTN != null)
			{
				F1HelpFilter.SetDriverHelp(Identity.Info(),this, "HelpID_ResetNVRAM");
				string warning = Resources.GetString("ResetNVRam_Warning");
				if (AcquityMessageBox.Show(2, warning,
					Resources.GetString("ResetNVRam_Caption"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning) 
					== DialogResult.Yes)
				{
					iRemoterFTN.ResetNVRam();
					string cyclePowerReminder = Resources.GetString("ResetNVRam_CyclePower");
					AcquityMessageBox.Show(cyclePowerReminder, Resources.GetString("ResetNVRam_Caption"), 
						MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
				}
			}
			F1HelpFilter.SetDriverHelp(Identity.Info(),this, "HelpID_Monitor_From_Console"); 
		

		}

		#endregion
		#region Event Handlers
		/// <summary>
		/// Initialize the items on this form
		/// </summary>
		public void InitializeConsoleForm()
		{
			// The initialized flag is set before the remote check. With a null remote the plot is
			// never initialized, and every later call only updates the pressure conversion.
			if ( !initialized )
			{
				initialized = true;
				string name = identityInfo.InstrumentType;
				if ( iRemoterFTN != null )
				{
                    name = iRemoterFTN.AutosamplerName;
					// The plot gets its reduced menu and one channel named after the autosampler,
					// plus the current pressure units and conversion factor.
					sampleManagerPlot.FullMenu = false;
					sampleManagerPlot.Initialize( Globals.Remote, 
						new string[]{name }, 
						Globals.PressureUnits,
						Globals.PressureConversionFactor );
					sampleManagerPlot.ZoomChanged += new StatusPlot.ZoomChangedEventHandler(this.sampleManagerPlot_ZoomChanged );
					// Runs the zoom handler once so the full-view and zoom-out buttons start in
					// line with the initial zoom depth.
					this.sampleManagerPlot_ZoomChanged(this.sampleManagerPlot, EventArgs.Empty);
				}
			}
			else
			{	// update the pressure conversion
				sampleManagerPlot.SetPressureConversion( Globals.PressureUnits,
					Globals.PressureConversionFactor );
			}
		}
		/// <summary>
		/// Update the main panel controls
		/// </summary>
		/// <param name="statusObject"></param>
		private void realtimeThread_DisplayStatusDataEvent( object statusObject)
		{
			// Called with the XML produced by realtimeThread_RealTimeThreadEvent. It first sets
			// the online state and toolbar state, then the LEDs, then every readout. All child
			// elements read through the indexer must be present. If any is missing, the exception
			// is caught at the end and the rest of this update is skipped.
			try
			{
				// File name Root:  Only needed if system states are used in .NET GUI for 
				// filename of icsState.txt  This is being done to make sure that this solvent 
				// delivery module uses it's own icsState file and not that of another module 
				// in another ACQUITY system
				// with same module type also.
				string filenameRoot = identityInfo.FilenameRoot;

				// Offline is set before SetLeds runs, because SetLeds reads f.Offline to choose
				// the power LED mode.
				Offline = ! InstrumentGlobals<IRemoteSM>.IsOnline(instrumentID);
				// Image index 1 shows plot updates as on and 0 as off. The button is disabled
				// while the instrument is offline.
				toolbar.SetButtonImage(ConsoleToolBar.ToolButton.PlotRealtimeUpdate,(sampleManagerPlot.EnableUpdates)?1:0);
                toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, !Offline);

				if (statusObject != null)
				{
					string statusStr = (string)statusObject;
					
					if (statusStr != null)
					{
						XmlDocument doc = new XmlDocument();
						doc.XmlResolver = null;
						doc.LoadXml(statusStr);
						XmlNode root = doc.DocumentElement;
						XmlNode alarmNode = root["LedAlarm"];
						string trueStr = "true";

						SetLeds(this, doc, powerLed, statusLed);
						// The exclusive flag is updated only while online, so an offline module
						// keeps its last value.
						if (! Offline)	Exclusive = (root["IsExclusive"].InnerText == trueStr);

					    // Visibility comes from the per-poll fields that the polling handler
					    // refreshes, not from the flags set at construction.
					    bool showColumn = this._HasColumnModule;
					
					    // turn on/off the column temp and the injection valve location
					    // true means that at the moment, the module running does indeed have the column module
					    columnTempBox.Visible = showColumn;
					    columnBox.Visible = showColumn;
					    label23.Visible = showColumn;
					    label30.Visible = showColumn;
					    columnTempBox.Text = root["ColumnTemperatureDegC"].InnerText;
					    sampleTempBox.Text = root["SampleTemperatureDegC"].InnerText;
					    columnSelectionValve.Text = Resources.GetString("Column") + root["ColumnSelection"].InnerText;
					    columnSelectionValve.Visible = columnSelectionValveLabelSupported;
					    columnSelectionValveLabel.Visible = columnSelectionValveLabelSupported;

					    bool showSampleCooler = this._HasSampleHeaterCooler;

					    sampleTempBox.Visible = showSampleCooler;
					    sampleBox.Visible = showSampleCooler;
					    label5.Visible = showSampleCooler;
					    label37.Visible = showSampleCooler;
					
					    // show set-points or "off" if nothing's on
					    string tempOffState = Resources.GetICSEnumeration("tPIDTempControlState", "PIDTempControlState_1");
					    string currentColumnTemp = root["ColumnTempState"].InnerText;
					    if (currentColumnTemp == tempOffState)
						    currentColumnTemp = ConsoleTextBox.OffText;
					    else currentColumnTemp = root["ColumnTempSetPointDegC"].InnerText;
					    columnBox.Text = currentColumnTemp;

					    string currentSampleTemp = root["SampleTempState"].InnerText;
					    if (currentSampleTemp == tempOffState)
						    currentSampleTemp = ConsoleTextBox.OffText;
					    else currentSampleTemp = root["SampleTempSetPointDegC"].InnerText;
					    sampleBox.Text = currentSampleTemp;

					    // show study state
					    string studyState			= root["State"].InnerText;
					    // All comparisons below are string equality against localized enumeration
					    // text, resolved again on each update.
					    string SystemStateError		= Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
					    string SystemStateGettingReady		= Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2");
					    string SystemStateRunning		= Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
					    string SystemStateInitializing		= Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
					    string SystemStateIdle			= Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");

					    string functionState          	= root["Function"].InnerText;
					    string functionTextID		 	= root["FunctionTextID"].InnerText;
					    // These two lookups go through AcquityResources with the module's filename
					    // root. The two flags they set drive the menu check marks and toggles.
					    string MotorCurrentDisabled   	= AcquityResources.GetICSEnumeration(filenameRoot, "tFunctionTextID", "FidState_MotorCurrentDisabled_38");
					    string SMParked			 	= AcquityResources.GetICSEnumeration(filenameRoot, "tFunctionTextID", "FidState_InjValveParked_37");
					    isSMMotorCurrentDisabled = (functionTextID == MotorCurrentDisabled);
					    isSMParked = (functionTextID == SMParked);

					    // In the error state, non-empty alarm text is shown and its TypeValue is
					    // parsed as a 16-bit integer into alarmID, which enables alarm help. A
					    // non-numeric value or one outside the Int16 range throws and ends this
					    // update. Empty alarm text instead shows the generic error and hides the
					    // help icon.
					    if (studyState == SystemStateError) /* Error */
					    {
						    if (alarmNode["Text"].InnerText != "")
						    {
							    alarmText.TruncatedText = alarmNode["Text"].InnerText;
							    alarmID = Convert.ToInt16(alarmNode["TypeValue"].InnerText);
							    alarmHelp.Visible = true;
						    }
						    else
						    {
							    // use generic error text
							    alarmText.TruncatedText = Resources.GetString("SMTopForm_SMError");
							    alarmHelp.Visible = false;
						    }
						    stateText.TruncatedText = studyState;
					    }
					    else if (studyState == SystemStateGettingReady /* Setting Up */
						    || studyState == SystemStateRunning /* Running */)
					    {
						    // For any function other than inject, the state reads "Function:
						    // FunctionTextID". For inject it shows FunctionTextID alone.
						    if (functionState != Resources.GetICSEnumeration("tFunction", "Fid_Inject_1001") )
						    {
							    // method args etc
							    stateText.TruncatedText = functionState + ": " + functionTextID;
						    }
						    else
						    {
							    stateText.TruncatedText = functionTextID;
						    }
						    alarmText.TruncatedText = "";
						    alarmHelp.Visible = false;
					    }
					    else if (studyState == SystemStateInitializing)
					    {
						    stateText.TruncatedText = functionTextID;
						    alarmText.TruncatedText = "";
						    alarmHelp.Visible = false;
					    }
					    else if (studyState == SystemStateIdle)
					    {
						    // While idle, text is shown only when FunctionTextID matches the
						    // wait-for-door enumeration. Otherwise the state line is cleared.
						    if (root["FunctionTextID"].InnerText == Resources.GetICSEnumeration("tFunctionTextID", "FidState_WaitDoor_7"))
							    stateText.TruncatedText = root["Function"].InnerText + ": " + root["FunctionTextID"].InnerText;
						    else stateText.TruncatedText = "";
						    alarmText.TruncatedText = "";
						    alarmHelp.Visible = false;
					    }
					    else /* show unknown? */
					    {
						    alarmText.TruncatedText = "";
						    stateText.TruncatedText = studyState;
						    alarmHelp.Visible = false;
					    }

					    // The pressure controls are hidden without a transducer, but their text is
					    // still written, so SamplePressurePsi must still be present in the XML.
					    pressureUnits.Visible = hasPressureXducer;
					    pressureLabel.Visible = hasPressureXducer;
					    pressureBox.Visible = hasPressureXducer;
					    pressureBox.Text = Globals.LocalizePressure(root["SamplePressurePsi"].InnerText);

					    ambientTempBox.Text = root["AmbientTemperatureDegC"].InnerText;

					    injectorValve.TruncatedText = root["InjectionValveState"].InnerText;
					    // The counter control refreshes itself through the RemoteSM it was given
					    // at construction.
					    injectionCount.UpdateControl();
					    label2.TruncatedText = root["SampleLocation"].InnerText;
					}
				}
				else
					SetLeds(this, null, powerLed, statusLed);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
		/// <summary>
		/// Is called by the PollingThread's CallBack event
		/// Gets Real Time Status Xml for thie form
		/// </summary>
		/// <param name="statusObject"></param>
		private void realtimeThread_RealTimeThreadEvent (out object statusObject)
		{
			// The out value is set to null first. If StatusXml throws, the display handler
			// receives null and turns both LEDs off.
			statusObject = null;
			try
			{
				statusObject = InstrumentGlobals<IRemoteSM>.StatusXml(instrumentID);
				if ( iRemoterFTN != null )
				{
					// Get ColumnModule values
					_HasColumnModule = iRemoterFTN.HasColumnModule;
				    _HasSampleHeaterCooler = iRemoterFTN.HasSampleHeaterCooler;
					_ColumnManagerType = iRemoterFTN.ColumnModuleType;
					_ColumnManagerValveType = iRemoterFTN.ColumnModuleValveType;
					// Once any poll reports a column valve, the valve controls become visible for
					// the rest of the form's life.
					if (_ColumnManagerValveType != ColumnModuleValveType.NoColumnValve)
						columnSelectionValveLabelSupported = true;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
		/// <summary>
		/// Runs only when the module is online and has a heater-cooler. The dialog starts from the
		/// displayed setpoint, and a value of 0 is sent as OffText. SetTemperature takes the column
		/// value first, so the current column box text is sent unchanged alongside the new sample
		/// value.
		/// </summary>
		private void SetSampleTemperature(object sender, System.EventArgs e)
		{
			if ( InstrumentGlobals<IRemoteSM>.IsOnline(instrumentID) && _HasSampleHeaterCooler)
			{
				ParameterForm form = CoreSMFormManager.GetSampleTemperatureForm();
				form.Setting = sampleBox.Text;
				if ( form.ShowDialog() == DialogResult.OK)
				{
					if (form.SettingValue == 0)
						form.Setting = ConsoleTextBox.OffText;
					this.iRemoterFTN.SetTemperature( this.columnBox.Text, form.Setting );
				}
			}
		}
		/// <summary>
		/// Mirrors SetSampleTemperature with the arguments swapped. The dialog's range comes from
		/// the remote's minimum and maximum column heater temperatures.
		/// </summary>
		private void SetColumnTemperature(object sender, System.EventArgs e)
		{
			if ( InstrumentGlobals<IRemoteSM>.IsOnline(instrumentID) && _HasColumnModule)
			{
				ParameterForm form = CoreSMFormManager.GetColumnTemperatureForm();
				form.Setting = this.columnBox.Text; //current setting
				// set MIN/MAX
                form.Minimum = this.iRemoterFTN.MinColumnHeaterTemp;
                form.Maximum = this.iRemoterFTN.MaxColumnHeaterTemp;
			    if ( form.ShowDialog() == DialogResult.OK)
				{
					if ( form.SettingValue == 0)
						form.Setting = ConsoleTextBox.OffText;
					this.iRemoterFTN.SetTemperature( form.Setting, this.sampleBox.Text );
				}
			}
		}
		private void about_Click(object sender, System.EventArgs e)
		{
			AboutForm aboutForm = new AboutForm();
			aboutForm.ShowDialog();
		}
        private void LocalizePressureUnits()
        {
            // Copies the current global unit text. It runs on each activation so that a changed
            // unit setting shows.
            pressureUnits.Text = Globals.PressureUnits;
        }
		/// <summary>
		/// Serial number, firmware, checksum and ICS version stay empty unless the configuration
		/// XML is non-empty. When the XML is present, all four elements must exist. On OK the
		/// dialog's new serial number is written to the remote, whether or not it changed.
		/// </summary>
		private void ModuleInfoMenu_Click(object sender, EventArgs e)
		{
			string serNum = "";
			string code = "";
			string checksum = "";
			string ics = "";
			// get config xml

			string configXml = iRemoterFTN.AutosamplerConfig;
			if ((configXml != null) && (configXml != ""))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(configXml);			
				XmlNode root = doc.DocumentElement;

				serNum = root["SerialNumber"].InnerText;
				code = root["FirmwareVersion"].InnerText;
				checksum = root["Checksum"].InnerText;
				ics = root["IcsVersion"].InnerText;
			}
			// get client and server versions
			string clientVer = ClientVersion;
			string serverVer = ServerVersion;
			ModuleInformation form = new ModuleInformation(serNum, code, checksum,	clientVer, serverVer);
			string caption = string.Format(Resources.GetString("ModuleInfo_Caption"), identityInfo.InstrumentName);
			form.Text = caption;
			DialogResult result = form.ShowDialog();
			if (result == DialogResult.OK)
				iRemoterFTN.SetSerialNumber(form.NewSerialNumber);
		}
		/// <summary>
		/// Property used to return the name and version of the client DLL
		/// </summary>
		public string ClientVersion
		{
			// Reads the file version of BinDirectory\{ProductRoot}Server.exe. For example, a
			// product root of "X" gives "...\XServer.exe". A failure stores null, so the next read
			// tries again, and a file with an empty version string is also read again each time.
			get
			{
				if (string.IsNullOrEmpty(_ClientVersion))
				{
					_ClientVersion = "";
					try
					{
						string fullPath = string.Format("{0}\\{1}Server.exe",
							AcquitySettings.BinDirectory, Identity.Info().ProductRoot);
						FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(fullPath);
						_ClientVersion = fvi.FileVersion;							
					}
					catch (Exception)
					{
						_ClientVersion = null;
					}
				} 
				return _ClientVersion;
			}
		}
		/// <summary>
		/// Property used to return the version of the server ICS. The version is retrieved
		/// once. On the first call.
		/// </summary>
		public string ServerVersion
		{
			// Cached in the same way as ClientVersion. The major and minor numbers from IcsVersion
			// are discarded here.
			get
			{
				if (string.IsNullOrEmpty(_ServerVersion))
				{
				    int maj, min;
				    _ServerVersion = IcsVersion(out maj, out min);
				}
				return _ServerVersion;
			}
		}
		/// <summary>
		/// Helper method used to return the version of the the ICS as a string, as well
		/// as the major and minor version numbers.
		/// </summary>
		/// <param name="major">Major version</param>
		/// <param name="minor">Minor version</param>
		/// <returns>The server ICS version</returns>
		private string IcsVersion(out int major, out int minor)
		{
			// Reads IcsVersion from the remote's ConfigurationXml. For example, "2.5.1" returns
			// "2.5.1" with major 2 and minor 5, and "7" gives major 7 and minor 0. A part that
			// does not parse stays 0, because TryParse sets its output to 0 on failure. Any
			// exception returns null with both numbers at 0.
			string serverVer = null;
			major = minor = 0;
			try
			{
				string configXml = this.iRemoterFTN.ConfigurationXml;
				if (!string.IsNullOrEmpty(configXml))
				{
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.LoadXml(configXml);
					XmlNode node = doc.DocumentElement["IcsVersion"];
					if (node != null)
					{
						serverVer = node.InnerText;
						if (!string.IsNullOrEmpty(serverVer))
						{
							string[] nodes = serverVer.Split('.');
							int.TryParse(nodes[0], out major);
							if (nodes.Length > 1)
								int.TryParse(nodes[1], out minor);
						}
					}
				}
			}
			catch (Exception)
			{
				serverVer = null;
				major = minor = 0;
			}
			return serverVer;
		}
        // IConsoleForm
        public override ConsoleToolBar ToolBar { get { return toolbar; } }
        /// <summary>
        /// A null document turns both LEDs off. Otherwise the power LED is green unless the form is
        /// offline, and the run LED mode comes from the LedState text.
        /// </summary>
        public override void SetLeds(ConsoleForm f, XmlDocument pumpDoc, ConsoleStatusLED power, ConsoleStatusLED run)
        {
            if (pumpDoc == null)
            {
                power.Mode = LED.Mode.Off;
                run.Mode = LED.Mode.Off;
            }
            else
            {
                XmlNode root = pumpDoc.DocumentElement;

                power.Mode = (f.Offline) ? LED.Mode.Off : LED.Mode.Green;
                run.Mode = statusLEDResource.StringToMode(root["LedState"].InnerText);
            }
        }

		// for now, temporarily expose sample organizer on the console tree menu right away
		private void ExposeSampleOrganizer()
		{
			// first check whether SO is available
			string txResult;
			// With no remote object the organizer counts as absent, which leads to removing any
			// organizer node from the tree.
			bool hasSampleOrganizer = (iRemoterFTN != null)?
				iRemoterFTN.DoCommand("<HasSampleOrganizer/>", out txResult) : false ;

			IParentForm pf = ((IParentForm)Globals.theParentForm);
			
			string smName = identityInfo.InstrumentName;
			string soName = Resources.GetString("SOName");
			string smFolder = pf.SystemDesciption;

            XmlDocument acquityComponents = new XmlDocument();
            acquityComponents.XmlResolver = null;
            string xmlFilename = AcquitySettings.AcquityComponentsFile;
            // Loads the components file from disk. The fixed node path and its TreeOrder, Module,
            // Version, PublicKeyToken and FormManager children must all exist, or this method
            // throws.
            acquityComponents.Load(xmlFilename);
            XmlNode soNode = acquityComponents.SelectSingleNode("/AcquityComponents/InstrumentConfig/ACQ-rSAMPLEORGANIZERFTN/Client");
			int order = Convert.ToInt32(soNode["TreeOrder"].InnerText);
			string module = soNode["Module"].InnerText;
			string version = soNode["Version"].InnerText;
			string publicKeyToken = soNode["PublicKeyToken"].InnerText;
			string formManager = soNode["FormManager"].InnerText;
			// The key joins a fixed prefix, "@" and instrumentID. The same key is used for both
			// removing and adding the form manager entry, so each instrument gets its own entry.
			FormKey fk = new FormKey(order, "ACQ-rSAMPLEORGANIZERFTN@" + instrumentID);
			bool treeChanged = false;
			TreeNodeCollection nodes;
			
			// nav tree
            ConsoleTreeView navigatorTree = pf.NavigatorTree;
			SortedList instrumentFormList = pf.InstrumentFormList;
			// Looks up "systemFolder|organizerName" in the navigator tree. FindNode also returns
			// the collection holding the match, which is later used to find the module node's
			// siblings.
			TreeNode consoleFolder = Globals.FindNode(navigatorTree.Nodes, 
                                                        string.Format("{0}|{1}", smFolder, soName), 
                                                        out nodes);
			// When the organizer is absent, an existing node and its form manager entry are
			// removed, and nothing else happens.
			if (!hasSampleOrganizer)
			{
				// delete from tree
				if (consoleFolder != null)
				{
					navigatorTree.Nodes.Remove(consoleFolder);
					treeChanged = true;
					instrumentFormList.Remove(fk);
				}
			}
			else
			{
				// When the organizer is present but has no node, the new node is inserted right
				// after the module's node, so a module at index 2 puts the organizer at index 3.
				// The node has one child for the interactive display.
				if (consoleFolder == null)
				{
					// SO does not exist in tree, create it
					TreeNode smNode = Globals.FindNode(navigatorTree.Nodes, 
                                                            string.Format("{0}|{1}", smFolder,smName),
                                                            out nodes);
					if (smNode != null)
					{
						int smIdx = nodes.IndexOf(smNode);
						if (smIdx >= 0)
						{
							// create parent "Console" node
							// add interactive display node
							string interactiveDisplay = Resources.GetString("SM_InteractiveDisplay");
							TreeNode interactiveDisplayFolder = new TreeNode(interactiveDisplay);
							interactiveDisplayFolder.Name = interactiveDisplay;
							TreeNode[] interactiveDisplayNodes = new TreeNode[]{interactiveDisplayFolder};
							TreeNode consoleNode = new TreeNode(soName, interactiveDisplayNodes);
							// name it
							consoleNode.Name = soName;
							// insert after "Autosampler" node
							nodes.Insert(smIdx + 1, consoleNode);
						}

						// instantiate form manager
						Assembly formManagerAssembly = null;
						// console's form manager is referenced from under the console.exe
						if (module == "ACQUITYConsole")
							formManagerAssembly = Assembly.GetExecutingAssembly();
						else
						{
							// Load from cached assembly
							formManagerAssembly = Assembly.Load(
								module
								+ ", Version=" + version
								+ ", Culture=neutral, PublicKeyToken=" + publicKeyToken);
						}
						// The form manager type is created by name through reflection and
						// initialized with this instrument's ID and the parent form's show
						// callbacks. It is stored only when the key is not already in the list,
						// then registers its tree callbacks.
						Type managerType = formManagerAssembly.GetType(formManager);
						object newFormManager = Activator.CreateInstance(managerType);
						IFormManager ifm = (IFormManager)newFormManager;
						ifm.Initialize(instrumentID, Globals.theParentForm,
							new EventHandler(pf.ShowSystem), new EventHandler(pf.ShowPage));
						if (!instrumentFormList.ContainsKey(fk))
							instrumentFormList[fk] = newFormManager;
						// call register form callback
						ifm.RegisterCallbacks(navigatorTree);
					}
					// Marks the tree as changed whenever the organizer node was missing, which
					// causes the system image refresh below.
					treeChanged = true;
				}
			}

			// The system image is refreshed only after a tree change, and only if a system form
			// exists.
			if (treeChanged && Globals.theSystemForm != null)
			{
				ISystemForm acqSysForm = (ISystemForm)Globals.theSystemForm;
				acqSysForm.UpdateSystemImage();
			}
		}

		#endregion
		/// <summary>
		/// Shows help for the last parsed alarm type, then puts the monitor page help back. It does
		/// nothing while alarmID is -1.
		/// </summary>
		private void alarmHelp_Click(object sender, EventArgs e)
		{
			if (alarmID == -1)
				return;
			F1HelpFilter.SetDriverAlarmHelp(Identity.Info(), alarmID);
			F1HelpFilter.ShowContextHelp();
			F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Monitor_From_Console");

		}
		/// <summary>
		/// Opens the valve position dialog only when the remote reports that it is online. On OK
		/// the chosen position is sent, and exceptions are logged.
		/// </summary>
		private void columnSelectionValve_Click(object sender, EventArgs e)
		{
			try
			{
				if(iRemoterFTN.IsOnLine)
				{
					ColumnValvePositionForm form = new ColumnValvePositionForm(iRemoterFTN);
					DialogResult result = form.ShowDialog();
					if (result == DialogResult.OK)
					{	// Errors?
						if ( iRemoterFTN != null )
						{
							iRemoterFTN.SetValvePosition(form.valvePosition);
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		#region Service Mode
		/// <summary>
		/// Allows an end user to enter service mode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnMenuService ( object sender, System.EventArgs e )
		{
			// Shows the service password dialog. Its result is not read here.
			ServicePassword svcPassword = new ServicePassword();
			svcPassword.ShowDialog();
		}
		#endregion
		#region OnLine / Service Menu Items Handlers
		/// <summary>
		/// If !exclusive and module is online, enable the menu/subMenu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuItemConfig ( object sender, System.EventArgs e )
		{
			((MenuCommand)sender).Enabled = InstrumentGlobals<IRemoteSM>.IsOnline(instrumentID)
				&& ! InstrumentGlobals<IRemoteSM>.IsExclusive(instrumentID);
		}
		/// <summary>
		/// If the remote module is Available, enable the menu/subMenu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuItemAvailable ( object sender, System.EventArgs e )
		{
			((MenuCommand)sender).Enabled = (iRemoterFTN != null) && iRemoterFTN.IsAvailable;
		}
		/// <summary>
		/// If the remote module is online, enable the menu/subMenu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuItemOnlineOffline ( object sender, System.EventArgs e )
		{
			((MenuCommand)sender).Enabled = InstrumentGlobals<IRemoteSM>.IsOnline(instrumentID);
		}
		/// <summary>
		/// Show the menu/subMenu only in service mode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuItemOnlineOfflineServiceOnly ( object sender, System.EventArgs e )
		{
			((MenuCommand)sender).Visible = Globals.isServiceMode;
		}
		/// <summary>
		/// if ! exclusive, enable the menu/subMenu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuItemNotExclusive ( object sender, System.EventArgs e )
		{
			// Enabled only with a remote object and only while the instrument is not held
			// exclusively.
			if (iRemoterFTN != null)
				((MenuCommand)sender).Enabled = ! InstrumentGlobals<IRemoteSM>.IsExclusive(instrumentID);
			else
				((MenuCommand)sender).Enabled = false;
		}

		/// <summary>
		/// Switches help to the save-plot topic for the duration of the plot's own Save As dialog.
		/// </summary>
		private void OnMenuClickSaveAs ( object sender, System.EventArgs e)
		{
			F1HelpFilter.SetDriverHelp(identityInfo, this, "HelpID_SavePlot"); 
			sampleManagerPlot.MenuClickSaveAs(sender,e);
			F1HelpFilter.SetDriverHelp(identityInfo, this, "HelpID_Monitor_From_Console"); 
		}
		/// <summary>
		/// Visibility needs a remote object that is available and a heater-cooler reported at
		/// construction.
		/// </summary>
		private void MenuItemSupported_HasSampleHeaterCooler ( object sender, System.EventArgs e )
		{
			((MenuCommand)sender).Visible = (iRemoterFTN != null) && iRemoterFTN.IsAvailable && hasSampleHeaterCooler;
		}

		/// <summary>
		/// Same as the previous handler, but the item is also visible only in service mode.
		/// </summary>
		private void MenuItemSupported_HasSampleHeaterCoolerServiceOnly ( object sender, System.EventArgs e )
		{
			((MenuCommand)sender).Visible = (iRemoterFTN != null) && iRemoterFTN.IsAvailable && hasSampleHeaterCooler && Globals.isServiceMode;
		}
		#endregion
		#region Tool Bar Button Delegates
		/// <summary>
		/// Toggles plot updates. The toolbar image follows on the next status update, which picks
		/// image 1 or 0 from EnableUpdates.
		/// </summary>
		private void realtimeUpdate_Click(object sender, System.EventArgs e)
		{
			sampleManagerPlot.EnableUpdates = !(sampleManagerPlot.EnableUpdates);
		}
		private void fullView_Click(object sender, System.EventArgs e)
		{
			// Resets the plot to full view, which the zoom handler uses to disable the zoom
			// buttons again.
			sampleManagerPlot.ResetFullView();
		}
		private void zoomOut_Click(object sender, System.EventArgs e)
		{
			// Steps back one zoom level.
			sampleManagerPlot.PopZoom();
		}

		/// <summary>
		/// Both zoom buttons are enabled only while a zoom is stacked. After one zoom the depth is
		/// 1 and both are enabled, and once it returns to 0 both are disabled.
		/// </summary>
		private void sampleManagerPlot_ZoomChanged ( object sender, EventArgs e )
		{
			toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotFullView, sampleManagerPlot.ZoomDepth > 0);
			toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotZoomOut, sampleManagerPlot.ZoomDepth > 0);
		}

		#endregion
	}
}
