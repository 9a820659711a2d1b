/*
 * Runs a manual optimisation console form for a mass spectrometer. It keeps four function tables,
 * one each for MRM, SIR, MS scan and daughter scans, and picks which one to use by comparing the
 * ScanType string with localised resource strings. The constructor needs a built form before it
 * can wire things up: it connects the remote instrument interface, picks the fluidics control,
 * builds the menu and toolbar, and loads the table defaults from a file or the registry. It then
 * starts a one-second timer and a realtime status thread, and Dispose stops both. Most members are
 * plain fields, min/max pairs, per-row flags and registry helpers that other code sets and reads.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Timers;
using System.Text;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Microsoft.Win32;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;

using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
	public partial class ManualOptimisationForm : ElveZa.ConsoleForm
	{
		/// <summary>
		/// Two heights for the settings panel, 21 apart. By their names, the larger one leaves room
		/// for the nebuliser gas row.
		/// </summary>
		const int MOSettingsPanelHeightWithoutNebuliserGas = 116;
		const int MOSettingsPanelHeightWithNebuliserGas = 137;

		private string filename;
		private string keyword;
        /// <summary>
        /// Static, so it holds the most recently built form. The constructor assigns it and the
        /// Instance property returns it.
        /// </summary>
        private static ManualOptimisationForm instance;
		private bool initialized;
        /// <summary>
        /// Static and shared by every instance. Each constructor replaces it with a new timer, and
        /// Dispose disables whichever timer is current at that moment.
        /// </summary>
        private static System.Timers.Timer modifyFunctionTimer;
        private RealtimeThread realtimeThread;
        private string outerXml = "";
        private bool restoreMSTune = true;

        /// <summary>
        /// The instrument state starts as Ready before any status update arrives.
        /// </summary>
        private MSState msState = MSState.Ready;

        /// <summary>
        /// Win32 INI-file writer. It writes val under section and key in the file at filePath.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key,
            string val, string filePath);
        /// <summary>
        /// Win32 INI-file reader. It copies at most size characters into retVal and falls back to
        /// def when the key is absent.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key,
            string def, StringBuilder retVal, int size, string filePath);

        bool formShown = false;
        bool tuneFileSaved = false;
        bool formDisabled = false;
		/// <summary>
		/// One flag per function row, indexed 0 to NumberOfFunctions - 1. The accessors do no
		/// bounds check, so a row outside that range throws IndexOutOfRangeException.
		/// </summary>
		private bool[] modifiedFunction = new bool[FunctionTable.NumberOfFunctions];
        /// <summary>
        /// Per-row on/off flags with the same size and indexing as modifiedFunction. The
        /// constructor clears them all.
        /// </summary>
        private bool[] switchFunction = new bool[FunctionTable.NumberOfFunctions];
        /// <summary>
        /// Request flags. All start false, and the constructor resets the first three to false
        /// again.
        /// </summary>
        private bool modifyFunction = false;
        private bool switchFunctionOnOff = false;
		private bool setParam = false;
		private bool resetMSTuneFunctions = false;
		string strSettingXML = string.Empty;

		//Variables for Tune Page
		string dirName = string.Empty;
		/// <summary>
		/// The constructor sets this to Initialising before the controls are created.
		/// </summary>
		TunePageState msTuneState;
		string currIprFileLoaded = string.Empty;
		string currIprFullPath = string.Empty;
		string parameterName;
		double parameterValue;

		private ElveZa.Remote.IRemoteMS iRemoteMS;

        public MSToolBar toolbar;
        /// <summary>
        /// One table per scan type. The grid accessors below read from whichever table matches the
        /// current ScanType.
        /// </summary>
        FunctionTable objMrm = new FunctionTable();
        FunctionTable objSir = new FunctionTable();
        FunctionTable objMsscan = new FunctionTable();
        FunctionTable objDaughter = new FunctionTable();

		string iniFile=string.Empty;
		MenuControl topMenu;
        MSStatusUpdater msStatusUpdater;
		string scanType;
		double desolvationTemperature;
		double desolvationGas;
        double nanoFlowGas;
		double coneGas;
        double nebuliserGas;
		double parent;
		double daughter;
		double mass;
		double scanSpan;
		int cone;
		int collision;
		string ionMode;
		string instIonMode;
		bool invokeFromIntellistart = false;
		bool bFormClosing = false;


		double capillaryPos = 0.0;
		double capillaryNeg = 0.0;
		double coronaPos = 0.0;
		double coronaNeg = 0.0;
		double repellerPos = 0.0;
		double repellerNeg = 0.0;
		
		private bool fileModified = false;

		/// <summary>
		/// Stays UNKNOWN only until the constructor picks IDEX_TYPE or NORMAL_TYPE.
		/// </summary>
		private FluidicsControlType fluidicsCtrlType = FluidicsControlType.UNKNOWN;
		/// <summary>
		/// The lower and upper limits per parameter all stay 0.0 until the matching Set...MinMax
		/// call stores real values.
		/// </summary>
		double coneMin = 0.0;
		double coneMax = 0.0;
		double collisionMin = 0.0;
		double collisionMax = 0.0;
		double desolvationTempMin = 0.0;
		double desolvationTempMax = 0.0;
		double desolvationGasMin = 0.0;
		double desolvationGasMax = 0.0;
		double nanoFlowGasMin = 0.0;
		double nanoFlowGasMax = 0.0;
		double coneGasMin = 0.0;
		double coneGasMax = 0.0;
		double capillaryMin = 0.0;
		double capillaryMax = 0.0;
		double RepellerMin = 0.0;
		double RepellerMax = 0.0;
		double coronaMin = 0.0;
		double coronaMax = 0.0;
		double massMin = 0.0;
		double massMax = 0.0;
        double nebuliserGasMin = 0.0;
        double nebuliserGasMax = 0.0;

		string instPathFile = string.Empty;
		string experimentFile = string.Empty;
		string backupFile =  string.Empty;

		bool formActivated = false; 

		double coronaCurrentPos = 0.0;
		double coronaCurrentNeg = 0.0;
		double coronaCurrentMin = 0.0;
		double coronaCurrentMax = 0.0;
		/// <summary>
		/// Ordered maps per ionisation source and polarity. OrderedDictionary keeps insertion order
		/// and allows lookup by index as well as by key.
		/// </summary>
		OrderedDictionary ES_Plus, ES_Minus;
		OrderedDictionary NanoFlow_Plus, NanoFlow_Minus;
		OrderedDictionary APCI_Plus, APCI_Minus;
		OrderedDictionary APPI_Plus, APPI_Minus;
		OrderedDictionary DUAL_ESCI_Plus, DUAL_ESCI_Minus;
		OrderedDictionary DUAL_APPI_Plus, DUAL_APPI_Minus;
        OrderedDictionary RAMP;

		OrderedDictionary fileDesc;
		
		//For Online/Offline mode
		bool isOffline = false;
		string currentVoltageMode = string.Empty;
		/// <summary>
		/// Set in the constructor: true for the same six instrument types that also select the IDEX
		/// fluidics control.
		/// </summary>
		bool nanoFlowSupported = false;
        /// <summary>
        /// Cleared to null at the end of the constructor.
        /// </summary>
        private TextBox gridCellTextBox;
		bool isSpitfire = false;
		bool isVulcan = false;

		private System.ComponentModel.IContainer components;
		private ConsolePanel ledPanel;
		private ConsoleLabel powerLabel;
		private ConsoleStatusLED powerLED;
		private ConsoleStatusLED operateLED;
		private ConsoleLabel operateLabel;
		private ConsolePanel moPanel;
		private IdexMiniFluidicsControl idexMiniFluidicsControl1;
		private ConsoleLabel alarmText;
		private ConsoleLabel ionModeLabel;
		private ConsoleLabel ionModeTitleLabel;
		private ConsolePanel datatypePanel;
		private ConsoleLabel dataTypeLabel;
		private ConsoleDropdown dataTypeDropdown;
		private StatusPlot manualOptStatusPlot;
		private ConsolePanel functionParameterPanel;
		private NewDataGridView functionParameterDataGridView;
		private ConsoleLabel Row4ConsoleLabel;
		private ConsoleLabel Row3ConsoleLabel;
		private ConsoleLabel Row2ConsoleLabel;
		private ConsoleLabel Row1ConsoleLabel;
		private ConsolePanel parameterPanel;
		private ConsoleTextBox repellerNegativeTextBox;
		private ConsoleTextBox coronaNegativeTextBox;
		private ConsoleTextBox capillaryNegativeTextBox;
		private ConsoleTextBox repellerPositiveTextBox;
		private ConsoleTextBox coronaPositiveTextBox;
		private ConsoleTextBox capillaryPositiveTextBox;
		private ConsoleLabel negativeParameterLabel;
		private ConsoleLabel positiveParameterLabel;
		private ConsoleLabel capillaryNegativeVoltageLabel;
		private ConsoleLabel repellerNegativeVoltageLabel;
		private ConsoleLabel repellerPositiveVoltageLabel;
		private ConsoleLabel repellerParameterLabel;
		private ConsoleLabel coronaNegativeVoltageLabel;
		private ConsoleLabel coronaPositiveVoltageLabel;
		private ConsoleLabel capillaryPositiveVoltageLabel;
		private ConsoleLabel coronaParameterLabel;
		private ConsoleLabel capillaryParameterLabel;
		private ConsoleCheckBox consoleCheckBox4;
		private ConsoleCheckBox consoleCheckBox3;
		private ConsolePanel tunePanel;
		private ConsoleButton tuneResetButton;
		private ConsoleButton tuneSaveButton;
		private ConsoleDropdown tuneDropdown;
		private ConsoleLabel tuneLabel;
		private ConsolePanel settingsPanel;
		private ConsoleTextBox coneGasTextBox;
		private ConsoleTextBox desolvationGasTextBox;
		private ConsoleTextBox desolvationTempTextBox;
		private ConsoleLabel coneGasUnitLabel;
		private ConsoleLabel desolvationGasUnitLabel;
		private ConsoleLabel desolvationTempUnitLabel;
		private ConsoleLabel coneGasLabel;
		private ConsoleLabel desolvationGasLabel;
		private ConsoleLabel desolvationTempLabel;
		private ConsoleLabel settingsLabel;
		private System.Windows.Forms.PictureBox bManualOptTuneFileWarnPicBox;
		private ConsoleLabel nanoFlowGasLabel;
		private ConsoleLabel nanoFlowGasUnitLabel;
		private ConsoleTextBox nanoFlowGasTextBox;
		private ConsoleLabel coronaNegativeCurrentLabel;
		private ConsoleLabel coronaPositiveCurrentLabel;
		private ConsoleTextBox coronaCurrentNegativeTextBox;
		private ConsoleTextBox coronaCurrentPositiveTextBox;
		private MiniFluidicsControl miniFluidicsControl1;
		private ConsoleLabel NebuliserGasLabel;
		private ConsoleTextBox nebuliserGasTextBox;
		private ConsoleLabel NebuliserGasFlowUnitLabel;
		private System.Windows.Forms.DataGridViewCheckBoxColumn enableRowParam;
		private System.Windows.Forms.DataGridViewTextBoxColumn parentParam;
		private System.Windows.Forms.DataGridViewTextBoxColumn daughterParam;
		private System.Windows.Forms.DataGridViewTextBoxColumn massParam;
		private System.Windows.Forms.DataGridViewTextBoxColumn coneParam;
		private System.Windows.Forms.DataGridViewTextBoxColumn collisionParam;
		private System.Windows.Forms.DataGridViewTextBoxColumn scanSpanParam;
		private System.Windows.Forms.DataGridViewComboBoxColumn ionModeParam;

		/// <summary>
		/// Must build the controls before anything touches them. InitializeComponent therefore runs
		/// before the ion mode, scan types, menu, toolbar and table defaults are set. The parameter
		/// named parent is the top-level detector form and hides the double field of the same name
		/// inside this constructor.
		/// </summary>
		public ManualOptimisationForm(ElveZa.Remote.IRemoteMS iRemote, MSDetectorTopForm parent)
		{
			// Published first, so Instance already returns this form while the rest of the
			// constructor runs.
			ManualOptimisationForm.instance = this;
			this.iRemoteMS = iRemote;
			this.msStatusUpdater = MSStatusUpdater.Instance;
            this.modifyFunction = false;
            this.switchFunctionOnOff = false;
            this.setParam = false;
			this.msTuneState = TunePageState.Initialising;

			InitializeComponent();
            ClearAllSwitchFunctions();
			// The InstrumentIonMode setter also updates temperature, gas and voltage settings. So
			// it has to run after InitializeComponent, with the label's initial text as the mode.
			this.InstrumentIonMode = ionModeLabel.Text;

			// These texts must match what the ScanType comparisons later use, because the grid
			// accessors choose a table by string equality against the same resource keys.
			objMrm.ScanType = Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT");
			objSir.ScanType = Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT");
			objMsscan.ScanType = Resources.GetString("IDS_ACQEXP_QUAD_MSSCAN_TEXT");
            objDaughter.ScanType = Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT");
            // This flag reads the global remote interface, while the fluidics choice below reads
            // the injected iRemoteMS. Both test the same six instrument types.
            nanoFlowSupported = MSGlobals.RemoteMS.IsSpitfire || MSGlobals.RemoteMS.IsVulcan || MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem;
            isSpitfire = MSGlobals.RemoteMS.IsSpitfire;
			isVulcan = MSGlobals.RemoteMS.IsVulcan;

			// Set correct UI for fluidics control
			if(iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan || iRemoteMS.IsSQD2 || iRemoteMS.IsTQD2 || iRemoteMS.IsKestrel || iRemoteMS.IsKestrelTandem)
			{
				fluidicsCtrlType = FluidicsControlType.IDEX_TYPE;
			}
			else
			{
				fluidicsCtrlType = FluidicsControlType.NORMAL_TYPE;
			}
			// Puts the standard control at the IDEX control's position, so whichever one is
			// visible occupies the same spot.
			miniFluidicsControl1.Location = idexMiniFluidicsControl1.Location;

			// Only the chosen control gets the remote interface and stays visible. The other is
			// hidden and disabled.
			if(fluidicsCtrlType ==  FluidicsControlType.IDEX_TYPE)
			{
				this.idexMiniFluidicsControl1.RemoteInterface = this.iRemoteMS;
				this.idexMiniFluidicsControl1.Visible = true;

				this.miniFluidicsControl1.Visible = false;
				this.miniFluidicsControl1.Enabled = false;
			}
			else
			{
				this.miniFluidicsControl1.RemoteInterface = this.iRemoteMS;
				this.miniFluidicsControl1.Visible = true;
				this.idexMiniFluidicsControl1.Visible = false;
				this.idexMiniFluidicsControl1.Enabled = false;
			}
			
			Exclusive = true;
			
            // Goes through the parent form's AddMenu, passing this form as the host for the menu
            // control.
            this.topMenu = parent.AddMenu(this);
			// AddToolbar reads iRemoteMS to decide on the collision gas button, so it depends on
			// the assignment made earlier in the constructor.
			this.toolbar = AddToolbar(this);
			
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.FormBackground);
			ConsoleStyles.ChangeBackground(this.topMenu, BackgroundStyleType.FormBackground);
            ConsoleStyles.ChangeFont(this.topMenu, FontStyleType.NormalFont);
			manualOptStatusPlot.BackColor = ionModeTitleLabel.BackColor;
            
            // Needs dataTypeDropdown to exist, because it may set the dropdown text from the
            // registry's Scan Type value.
            SetFunctionTableDefaultValues();
            
   			//initialise the timer
	        modifyFunctionTimer = new System.Timers.Timer();
	        modifyFunctionTimer.Enabled = true;
	        modifyFunctionTimer.Interval = 1000;
            modifyFunctionTimer.Elapsed += new ElapsedEventHandler(modifyFunctionTimer_Elapsed);
			
			//create and setup a thread to get the status, applies and updates and show if we need time 
            //for an update
            realtimeThread = new RealtimeThread(this);
            realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.GetStatusThread);
            realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.DisplayStatusData);

            realtimeThread.EnableUpdates = true;
			
			this.gridCellTextBox = null;

			// Whether the nebuliser gas controls are shown follows the Vulcan flag alone.
			HideShowNebuliserGasControls(this.isVulcan);
		}

		/// <summary>
		/// Stops the periodic sources before the components are disposed. Because the timer is
		/// static, disabling it here also stops ticks that another instance had started.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            // A form whose construction failed (no status thread yet) is finalized too.
            if (realtimeThread != null)
            {
            // Plot updates, timer ticks and thread updates are all switched off before base
            // disposal tears down the controls they write to.
            manualOptStatusPlot.EnableUpdates = false;
			modifyFunctionTimer.Enabled = false;
            realtimeThread.EnableUpdates = false;
            }

            // Components are released only on an explicit dispose. The finalizer path skips this
            // and goes straight to base disposal.
            if (disposing && (components != null))
				components.Dispose();

			base.Dispose( disposing );
		}

		#region MAX MIN FUNCTIONS

		/// <summary>
		/// Every Set...MinMax stores both values as given, with no ordering or range check, so min
		/// greater than max is kept as is. The matching Get...MinMax returns them through ref
		/// parameters.
		/// </summary>
		public void SetMassMinMax( double min, double max )
		{
			massMin = min;
			massMax = max;
		}

		public void GetMassMinMax( ref double min, ref double max )
		{
			min = massMin;
			max = massMax;
		}

		public void SetConeMinMax( double min, double max )
		{ 
			coneMin = min;
			coneMax = max;
		}

		public void GetConeMinMax( ref double min, ref double max )
		{
			min = coneMin;
			max = coneMax;
		}

		public void SetCollisionMinMax( double min, double max )
		{
			collisionMin = min;
			collisionMax = max;
		}

		public void GetCollisionMinMax( ref double min, ref double max )
		{
			min = collisionMin;
			max = collisionMax;
		}

		public void SetDesolvationTempMinMax( double min, double max )
		{
			desolvationTempMin = min;
			desolvationTempMax = max;
		}

		public void GetDesolvationTempMinMax( ref double min, ref double max )
		{
			min = desolvationTempMin;
			max = desolvationTempMax;
		}

		public void SetDesolvationGasMinMax( double min, double max )
		{
			desolvationGasMin = min;
			desolvationGasMax = max;
		}

		public void GetDesolvationGasMinMax( ref double min, ref double max )
		{
			min = desolvationGasMin;
			max = desolvationGasMax;
		}

		public void SetNanoFlowGasMinMax( double min, double max )
		{
			nanoFlowGasMin = min;
			nanoFlowGasMax = max;
		}

		public void GetNanoFlowGasMinMax( ref double min, ref double max )
		{
			min = nanoFlowGasMin;
			max = nanoFlowGasMax;
		}

		public void SetConeGasMinMax( double min, double max )
		{
			coneGasMin = min;
			coneGasMax = max;
		}

		public void GetConeGasMinMax( ref double min, ref double max )
		{
			min = coneGasMin;
			max = coneGasMax;
		}

		public void SetCapillaryMinMax( double min, double max )
		{
			capillaryMin = min;
			capillaryMax = max;
		}

		public void SetRepellerMinMax( double min, double max )
		{
			RepellerMin = min;
			RepellerMax = max;
		}

		public void GetRepellerMinMax( ref double min, ref double max )
		{
			min = RepellerMin;
			max = RepellerMax;
		}

		/// <summary>
		/// Returns the pair stored by SetCapillaryMinMax, or 0.0 and 0.0 if it was never called.
		/// </summary>
		public void GetCapillaryMinMax( ref double min, ref double max )
		{
			min = capillaryMin;
			max = capillaryMax;
		}

		public void SetCoronaMinMax( double min, double max )
		{
			coronaMin = min;
			coronaMax = max;
		}

		public void GetCoronaMinMax( ref double min, ref double max )
		{
			min = coronaMin;
			max = coronaMax;
		}

        public void SetNebuliserMinMax(double min, double max)
        {
            nebuliserGasMin = min;
            nebuliserGasMax = max;
        }

        public void GetNebuliserMinMax(ref double min, ref double max)
        {
            min = nebuliserGasMin;
            max = nebuliserGasMax;
        }

		#endregion

        /// <summary>
        /// Compared by value against localised resource texts, so it must hold exactly one of those
        /// texts to select a non-default table.
        /// </summary>
        public string ScanType
        {
            get { return scanType; }
            set { scanType = value; }
        }

		/// <summary>
		/// Corona current limits, stored and returned in the same way as the other min/max pairs.
		/// </summary>
		public void SetCoronaCurrentMinMax( double min, double max )
		{
			coronaCurrentMin = min;
			coronaCurrentMax = max;
		}

		public void GetCoronaCurrentMinMax( ref double min, ref double max )
		{
			min = coronaCurrentMin;
			max = coronaCurrentMax;
		}

		#region GET /SET FUNCTIONS

		/// <summary>
		/// Maps the localised scan type to a fixed keyword. For example, when ScanType equals the
		/// MRM resource text the result is "MRM". Any text that matches none of MRM, DAUGHTER or
		/// SIR, including null and the MS scan text, gives "MS".
		/// </summary>
		public string GetScanTypeXML()
		{
			string tmpScanType = "MS";
				
			if(ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT"))
				tmpScanType = "MRM";
			else if(ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT"))
				tmpScanType = "DAUGHTER";
			else if(ScanType == Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT"))
				tmpScanType = "SIR";
			else
				tmpScanType = "MS";

			return tmpScanType;
		}

		/// <summary>
		/// Always returns 1, whatever the scan type or table contents.
		/// </summary>
		public int getNumberOfChannels()
		{
            return 1;
		}

		/// <summary>
		/// Setting this stores the mode, then updates temperature and gas settings, then the
		/// voltage mode, in that order.
		/// </summary>
		public string InstrumentIonMode
		{
			get{ return instIonMode;}
			set 
			{ 
                instIonMode = value;
				UpdateIonModeTempAndGasSetting(instIonMode);
				CurrentVoltageMode(instIonMode);
            }
		}

        #region modifiedfunction
        /// <summary>
        /// Reads the flag for one row. The row must be inside the array built from
        /// NumberOfFunctions.
        /// </summary>
        public bool IsModifiedFunction(int nRow)
        {
            return modifiedFunction[nRow];
        }

        public void SetModifiedFunction(int nRow, bool modified)
        {
            modifiedFunction[nRow] = modified;
        }

        /// <summary>
        /// Marks every row from 0 to NumberOfFunctions - 1 as modified.
        /// </summary>
        public void SetAllFunctions()
        {
            for (int row = 0; row < FunctionTable.NumberOfFunctions; row++)
                SetModifiedFunction(row, true);
        }


        /// <summary>
        /// Clears the modified flag on every row.
        /// </summary>
        public void ClearAllFunctions()
        {
            for (int row = 0; row < FunctionTable.NumberOfFunctions; row++)
                SetModifiedFunction(row, false);
        }
        #endregion

        #region switch function
        /// <summary>
        /// Reads the on/off flag for one row, with the same index range as modifiedFunction.
        /// </summary>
        public bool IsSwitchFunction(int nRow)
        {
            return switchFunction[nRow];
        }

        public void SetSwitchFunction(int nRow, bool on)
        {
            switchFunction[nRow] = on;
        }

        /// <summary>
        /// Sets the switch flag on every row.
        /// </summary>
        public void SetAllSwitchFunctions()
        {
            for (int row = 0; row < FunctionTable.NumberOfFunctions; row++)
                SetSwitchFunction(row, true);
        }


        /// <summary>
        /// Turns every switch flag off. The constructor calls this so all rows start off.
        /// </summary>
        public void ClearAllSwitchFunctions()
        {
            for (int row = 0; row < FunctionTable.NumberOfFunctions; row++)
                SetSwitchFunction(row, false);
        }
        #endregion

		/// <summary>
		/// The positive and negative capillary, corona and repeller values are plain stored fields.
		/// Reading or writing them does not talk to the instrument.
		/// </summary>
		public double CapillaryPos
		{
			get{ return capillaryPos;}
			set{ capillaryPos = value;}
		}
		
		public double CapillaryNeg
		{
			get{ return capillaryNeg;}
			set{ capillaryNeg = value;}
		}

		public double CoronaPos
		{
			get{ return coronaPos;}
			set{ coronaPos = value;}
		}
		
		public double CoronaNeg
		{
			get{ return coronaNeg;}
			set{ coronaNeg = value;}
		}

		public double RepellerPos
		{
			get{ return repellerPos;}
			set{ repellerPos = value;}
		}
		
		public double RepellerNeg
		{
			get{ return repellerNeg;}
			set{ repellerNeg = value;}
		}

		/// <summary>
		/// Plain stored values. Changing them sends nothing to the instrument by itself.
		/// </summary>
		public double DesolvationTemperature
		{
			get { return desolvationTemperature;}
			set { desolvationTemperature = value;}
		}

		public double DesolvationGas
		{
			get { return desolvationGas;}
			set { desolvationGas = value;}
		}

        public double NanoFlowGas
        {
            get { return nanoFlowGas; }
            set { nanoFlowGas = value; }
        }  

		public double ConeGas
		{
			get { return coneGas;}
			set { coneGas = value;}
        }

        public double NebuliserGas
        {
            get { return nebuliserGas; }
            set { nebuliserGas = value; }
        }

		/// <summary>
		/// A plain flag saying whether the form was opened from Intellistart. Only callers set and
		/// read it.
		/// </summary>
		public bool InvokeFromIntellistart
		{
			get { return invokeFromIntellistart;}
			set { this.invokeFromIntellistart = value;}
        }

        /// <summary>
        /// Null until the first form is constructed. Afterwards it returns the latest one, even if
        /// that form has been disposed.
        /// </summary>
        public static ManualOptimisationForm Instance
        {
            get { return instance; }
        }
		#endregion

		public double CoronaCurrentPos
		{
			get{ return coronaCurrentPos;}
			set{ coronaCurrentPos = value;}
		}

		public double CoronaCurrentNeg
		{
			get{ return coronaCurrentNeg;}
			set{ coronaCurrentNeg = value;}
		}

		/// <summary>
		/// Uses the MRM, daughter or SIR table when ScanType matches its text, and the MS scan
		/// table for any other value.
		/// </summary>
		public bool getGridCheckStatus(int row)
		{
            bool isChecked = false;

			if(ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT"))
				isChecked = objMrm.GetCheckStatus(row);
			else if(ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT"))
                isChecked = objDaughter.GetCheckStatus(row);
			else if(ScanType == Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT"))
				isChecked = objSir.GetCheckStatus(row);
			else
				isChecked = objMsscan.GetCheckStatus(row);

            return isChecked;
		}

		/// <summary>
		/// Ion mode is read from column 7 of the chosen table, with the same fallback to the MS
		/// scan table.
		/// </summary>
		public string getGridIonMod(int row)
		{
			string ionMode = string.Empty;
			if(ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT"))
				ionMode = objMrm.GetIonMode(row, 7);
			else if(ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT"))
				ionMode = objDaughter.GetIonMode(row, 7);
			else if(ScanType == Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT"))
				ionMode = objSir.GetIonMode(row, 7);
			else
				ionMode = objMsscan.GetIonMode(row, 7);

			return ionMode;
        }

        /// <summary>
        /// Fills the refs from the MRM or daughter table using columns 1 parent, 2 daughter, 4
        /// cone, 5 collision, 6 scan span and 7 ion mode. Cone and collision go through an int
        /// cast, so any fractional part is dropped. For any other ScanType every ref keeps the
        /// caller's value.
        /// </summary>
        public void getGridData(int row, ref double parent, ref double daughter, ref double cone, ref double collision,
                     ref string ionMode, ref double scanSpan)
        {
            if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT"))
            {
                parent = (double)objMrm.GetData(row, 1);
                daughter = (double)objMrm.GetData(row, 2);
                cone = (int)objMrm.GetData(row, 4);
                collision = (int)objMrm.GetData(row, 5);
                ionMode = objMrm.GetIonMode(row, 7);
                scanSpan = objMrm.GetData(row, 6);
            }
            else if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT"))
            {
                parent = (double)objDaughter.GetData(row, 1);
                daughter = (double)objDaughter.GetData(row, 2);
                cone = (int)objDaughter.GetData(row, 4);
                collision = (int)objDaughter.GetData(row, 5);
                ionMode = objDaughter.GetIonMode(row, 7);
                scanSpan = objDaughter.GetData(row, 6);
            }
        }

        /// <summary>
        /// Overload for single-mass scans. It reads column 3 for mass plus columns 4, 6 and 7 from
        /// the SIR or MS scan table. Unlike the getters above, it matches the MS scan text
        /// explicitly, so any other ScanType leaves the refs untouched.
        /// </summary>
        public void getGridData(int row, ref double mass, ref double cone, ref string ionMode, ref double scanSpan)
        {
            if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT"))
            {
                mass = (double)objSir.GetData(row, 3);
                cone = (int)objSir.GetData(row, 4);
                ionMode = objSir.GetIonMode(row, 7);
                scanSpan = objSir.GetData(row, 6);
            }
            else if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MSSCAN_TEXT"))
            {
                mass = (double)objMsscan.GetData(row, 3);
                cone = (int)objMsscan.GetData(row, 4);
                ionMode = objMsscan.GetIonMode(row, 7);
                scanSpan = objMsscan.GetData(row, 6);
            }
        }

		/// <summary>
		/// Builds the toolbar in display order and links each button to its handler by enum or by a
		/// string key such as "Operate". The local toolbar hides the public field, and the
		/// constructor stores the return value into that field.
		/// </summary>
		public MSToolBar AddToolbar(Form f)
		{
            MSToolBar toolbar;
            Bitmap[] newLPOperateBitmap = new Bitmap[2];
            Bitmap[] newGasOnOffBitmaps = new Bitmap[2];
            Bitmap[] collisionGasOnOffBitmaps = new Bitmap[2];
			Bitmap[] newTuneBitmap = new Bitmap[1];
            Bitmap[] resetButtonBitmap = new Bitmap[1];

            string dllName = "ElveZa.MSDetector";
            newLPOperateBitmap[0] = MSToolBar.LoadBitmap(dllName, "ElveZa.Images.OperateOffTool_large.gif");
            newLPOperateBitmap[1] = MSToolBar.LoadBitmap(dllName, "ElveZa.Images.OperateOnTool_large.gif");
            newGasOnOffBitmaps[0] = MSToolBar.LoadBitmap(dllName, "ElveZa.Images.GasOffTool_large.gif");
            newGasOnOffBitmaps[1] = MSToolBar.LoadBitmap(dllName, "ElveZa.Images.GasOnTool_large.gif");
            collisionGasOnOffBitmaps[0] = MSToolBar.LoadBitmap(dllName, "ElveZa.Images.GasOffTool_large.gif");
            collisionGasOnOffBitmaps[1] = MSToolBar.LoadBitmap(dllName, "ElveZa.Images.GasOnTool_large.gif");
			newTuneBitmap[0] = MSToolBar.LoadBitmap(dllName, "ElveZa.Images.TuneTool_large.gif");
            resetButtonBitmap[0] = MSToolBar.LoadBitmap(dllName, "ElveZa.Images.ResolveButton.gif");

            toolbar = new MSToolBar(this.Size, new MSToolBar.ToolButton[1]);

			// The return-home button and its separator are added only when the system style is not
			// Manual. The delegate assignments below run either way.
			if(Globals.systemStyle.Type != SystemTypes.Manual)
			{
                toolbar.AddButton(MSToolBar.ToolButton.Separator);
                toolbar.AddButton(MSToolBar.ToolButton.ReturnHome);
			}

            toolbar.SetButtonDelegate(MSToolBar.ToolButton.ReturnHome, new MSToolBar.MSToolButtonDelegate(Globals.ReturnHome_Click));
            toolbar.SetButtonDelegate(MSToolBar.ToolButton.StopFlow, new MSToolBar.MSToolButtonDelegate(Globals.StopFlow_click));
            
			toolbar.AddButton(MSToolBar.ToolButton.Separator);
            toolbar.AddButton(newLPOperateBitmap, Resources.GetString("ToolBarButton_Operate"),
                Resources.GetString("ToolBarButton_OperateTooltip"), "Operate");
            toolbar.SetButtonDelegate("Operate", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnOperateStandby));
			
			//Switch Gas On/Off Button
			toolbar.AddButton(newGasOnOffBitmaps, Resources.GetString("ToolBarButton_GasOn"),
                Resources.GetString("ToolBarButton_GasOnTooltip"), "Gas");
			toolbar.SetButtonDelegate("Gas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnGasOnOff));
            
			// The collision gas button exists only on the listed tandem or specific instrument
			// types. Elsewhere the "CollisionGas" key is never registered.
			if(iRemoteMS.IsTQ || iRemoteMS.IsTQD2 || iRemoteMS.IsKestrelTandem || iRemoteMS.IsSpitfire || 
                    iRemoteMS.IsVulcan)
			{
                // Switch Collision Gas On/Off Button
                toolbar.AddButton(collisionGasOnOffBitmaps, Resources.GetString("ToolBarButton_CollisionGasOn"),
				    Resources.GetString("ToolBarButton_CollisionGasOnTooltip"), "CollisionGas");
                toolbar.SetButtonDelegate("CollisionGas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnCollisionGasOnOff));
			}
			 
			// Tune Show Button
			toolbar.AddButton(newTuneBitmap, Resources.GetString("ToolBarButton_TuneShow"), 
                Resources.GetString("ToolBarButton_TuneShowTooltip"), "Tune");
			toolbar.SetButtonDelegate("Tune", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnShowTunePage));
            
            toolbar.AddButton(MSToolBar.ToolButton.Separator);

            toolbar.AddButton(MSToolBar.ToolButton.PlotRealtimeUpdate);
            toolbar.AddButton(MSToolBar.ToolButton.PlotFullView);
            toolbar.AddButton(MSToolBar.ToolButton.PlotZoomOut);

            // Reset Button
            toolbar.AddButton(resetButtonBitmap, Resources.GetString("Chromatogram_Reset"),
                Resources.GetString("ToolBar_ResetTooltip"), "Reset");
            // Show is called before the plot and Reset delegates are attached. Those four buttons
            // were already added above.
            toolbar.Show();
            toolbar.SetButtonDelegate(MSToolBar.ToolButton.PlotRealtimeUpdate, new MSToolBar.MSToolButtonDelegate(realtimeUpdate_Click));
            toolbar.SetButtonDelegate(MSToolBar.ToolButton.PlotFullView, new MSToolBar.MSToolButtonDelegate(fullView_Click));
            toolbar.SetButtonDelegate(MSToolBar.ToolButton.PlotZoomOut, new MSToolBar.MSToolButtonDelegate(zoomOut_Click));
            toolbar.SetButtonDelegate("Reset", new MSToolBar.MSToolButtonDelegate(Reset_Click));

            // The toolbar becomes a child of the passed form, which is this form when called from
            // the constructor.
            f.Controls.Add((Control)toolbar);

			return toolbar;
		}

        /// <summary>
        /// Builds a menu bar with a Configure menu and a Maintain menu, then the shared help menu.
        /// The bar is added to f's controls and returned. The Update handler on the module
        /// information item lets MenuItemAvailable decide its state each time the menu is shown.
        /// </summary>
        public override MenuControl AddMenu(Form f)

        {
			MenuControl topMenu = Globals.CreateMenu();
			topMenu.BackColor = f.BackColor;

			MenuCommand cfg = new MenuCommand( Resources.GetString("Menu_Configure" ));
			topMenu.MenuCommands.Add( cfg );
            MenuCommand info = new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(this.OnMenuShowInfo));
			info.Update+=new EventHandler(this.MenuItemAvailable);
			cfg.MenuCommands.Add(info);

			MenuCommand maintain = new MenuCommand( Resources.GetString("Menu_Maintain") );
			topMenu.MenuCommands.Add( maintain );
            maintain.MenuCommands.Add(new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new EventHandler(this.OnAddLogEntry)));
			
            Globals.AddHelpMenu(topMenu);
			f.Controls.Add( topMenu );
			return topMenu;
        }

        /// <summary>
        /// Loads defaults in priority order. If the configuration key exists, its Scan Type is
        /// copied to the dropdown and the tables are read from file. If that read succeeds, the
        /// method stops there. Otherwise the tables come from registry values, or the defaults are
        /// first created in the registry when the key is missing, and then LoadFunctionTableData
        /// runs.
        /// </summary>
        public void SetFunctionTableDefaultValues()
        {
            RegistryKey defaultKeyItem = null;
            // Opened read-only, since this path only reads the stored scan type.
            defaultKeyItem = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Velrevel\\ManualOptimisation\\Configuration", false);

            if (defaultKeyItem != null)
            {
                String strScanType = (String)defaultKeyItem.GetValue("Scan Type");
                dataTypeDropdown.Text = strScanType;

                if (ReadFunctionTableDataFromFile())
                {
                    if (defaultKeyItem != null)
                        defaultKeyItem.Close();

                    return;
                }
            }

            // Reopened read-only. If it is still null here, the else branch creates the defaults.
            defaultKeyItem = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Velrevel\\ManualOptimisation\\Configuration", false);

            if (defaultKeyItem != null)
            {
                GetDefaultFromRegistry(defaultKeyItem);
                LoadFunctionTableData();
            }
            else
            {
                // Windows registry not found
                CreateDefaultInRegistry();

                LoadFunctionTableData();
            }

            if (defaultKeyItem != null)
                defaultKeyItem.Close();
        }

        /// <summary>
        /// Writes the current ScanType back to the same key, opened for writing. It writes only
        /// when a Scan Type value already exists and ScanType is not null. Any exception raised
        /// while reading or writing the value is shown in a message box instead of being thrown to
        /// the caller.
        /// </summary>
        public void SetDefaultScanType()
        {
            String strScanType = ScanType;
            RegistryKey defaultKeyItem = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Velrevel\\ManualOptimisation\\Configuration", true);

            if (defaultKeyItem != null)
            {
                try
                {
                    if (defaultKeyItem.GetValue("Scan Type") != null)
                    {
                        if (strScanType != null)
                        {
                            defaultKeyItem.SetValue("Scan Type", strScanType);
                        }
                    }
                }
                catch (Exception except)
                {
                    MessageBox.Show(except.ToString());
                }
            }
        }

	}
}
