/*
 * A settings form for configuring a tuning and calibration wizard, with tabs for instrument
 * tune/calibration, source tune, method development and system check. Most values are exposed as
 * typed properties that read and write the form's text boxes and check boxes directly. The
 * file-path properties keep a full path in a private field while the text box shows only the file
 * name, rebuilding the path on each read. Whether `DataSystemCheck.IsEmpower()` returns true
 * switches how these paths are built. The constructor sets defaults, builds the controls, tailors
 * the form and then loads saved settings, and `Cleanup`, run from the finalizer, releases the COM
 * objects the form holds.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using MillenniumToolkit;
using MillenniumToolkitExtension;

using ElveZa;


namespace ElveZa
{
	/// <summary>

	/// Wizard for setting up MSReady

	/// </summary>

	public partial class GetMSReadyConfigForm : ConsoleForm
	{
        /// <summary>
        /// Appended by the `ReferenceFile` getter and setter to the bare name shown in the
        /// reference dropdown when not running under Empower.
        /// </summary>
        private const string ReferenceFileExt = ".ref";
        private const string DefaultConeOptimiseExperiment = "Cone";
        private const string DefaultDaughterSearchExperiment = "Daughter";
        /// <summary>
        /// Used as the starting values of `sourceTemp` and `desolvationTemp` below.
        /// </summary>
        private const double DefaultSourceTuneSourceTemp = 120.0;
        private const double DefaultSourceTuneDesolvationTemp = 250.0;
        private const double DefaultSourceTuneDesolvationGasFlow = 500.0;
        #region Member Variables

        /// <summary>
        /// COM storage-server object; `Cleanup` releases it with `FinalReleaseComObject` and nulls
        /// the field.
        /// </summary>
        private MilStorageServerLib.MilStorageServerClass mss;
        /// <summary>
        /// Reset to false in `Cleanup` once the Empower project object has been released.
        /// </summary>
        private bool loggedIn;
        /// <summary>
        /// Not read or written in the code shown here.
        /// </summary>
        private bool referenceListInitialised;

        private bool enableTandemOptions = true;
		/// <summary>
		/// Registry key
		/// </summary>
        private const string keyName = @"Software\Velrevel\IntelliStart\Configuration\";
        /// <summary>
        /// `ParameterFile` getter appends this to the name without extension, so any extension
        /// typed into the text box is replaced.
        /// </summary>
        private const string TuneFileExtension = @".ipr";
        /// <summary>
        /// `CalibrationFile` getter appends this in the same way, so "Cal1.txt" in the box yields
        /// "...\Cal1.cal".
        /// </summary>
        private const string CalFileExtension = @".cal";
        private const string ExpFileExtension = @".exp";
        private const string ReportFileExtension = @".xml";
        /// <summary>
        /// Starting instrument values; the constructor raises `InstrumentSourceTemp` to 150.0 when
        /// `DataSystemCheck.IsEmpower()` is true.
        /// </summary>
        private double InstrumentSourceTemp = 120.0;
        private double InstrumentDesolvationTemp = 250.0;
        private double InstrumentDesolvationGasFlow = 500.0;
        private double sourceTemp = DefaultSourceTuneSourceTemp;
        private double desolvationTemp = DefaultSourceTuneDesolvationTemp;
        private double desolvationGasFlow = 600.0;
        /// <summary>
        /// Starts at the 10000.0 default; `LoadMaxScanRate` is called at the end of the
        /// constructor. A const may be referenced before its declaration line, so using
        /// `defaultMaxScanRate` here compiles.
        /// </summary>
        private double maxScanRate = defaultMaxScanRate;
        /// <summary>
        /// A registry path separate from `keyName`, named for the maximum scan rate value.
        /// </summary>
        private const string maxScanRateKeyName = @"Software\Velrevel\Trinity\";
        private const double defaultMaxScanRate = 10000.0;
        private Crownwood.DotNetMagic.Controls.TabPage masslynxSysCheckTab;
		private Crownwood.DotNetMagic.Controls.TabPage empowerSysCheckTab;
		private ConsoleTabControl tabControl;
		private System.ComponentModel.IContainer components;
		private ConsoleCheckBox useDefaultParameterFile;
		/// <summary>
		/// Set to `LaunchModes.Config` in the constructor and exposed read/write through
		/// `LaunchMode`.
		/// </summary>
		private LaunchModes launchMode;
        private bool enableInstTuneCalTab;
        private bool enableSourceTuneTab;
        private bool enableMethodTab;
        private bool enableSysCheckTab;
        /// <summary>
        /// Initialised false here and set false again in the constructor; callers change it only
        /// through `EnableChecks`.
        /// </summary>
        private bool enableChecks = false;
        private bool enableSourceTuneOnly;
        private MasslynxSystemCheckConfig masslynxSysCheckConfig = new MasslynxSystemCheckConfig();
        private EmpowerSystemCheckConfig empowerSysCheckConfig = new EmpowerSystemCheckConfig();

        /// <summary>
        /// Defaults to the local machine name; `Cleanup` passes it to `Login` before releasing the
        /// project object.
        /// </summary>
        public string empowerDatabase = System.Environment.MachineName;
        public string empowerProjectName = "defaults";
        public string empowerUser = "system";
        public string empowerPassword = "<password>";

        public ConsoleTextBox parameterFile;
        private ConsoleButton browseFile;
        private ConsoleCheckBox mass4Check;
        private ConsoleCheckBox mass3Check;
        private ConsoleCheckBox mass2Check;
        private ConsoleCheckBox mass1Check;
        public ConsoleTextBox mass4;
        public ConsoleTextBox mass3;
        public ConsoleTextBox mass2;
        public ConsoleTextBox mass1;
        private string filename;
        private string keyword;
        /// <summary>
        /// Held open for the form's lifetime from the constructor onward; not closed in `Cleanup`.
        /// </summary>
        private RegistryKey key;
        /// <summary>
        /// The full-path fields hold directories that the text boxes never show. A file-name-only
        /// assignment keeps the directory already stored here, so the first assignment should carry
        /// a directory.
        /// </summary>
        private string calibrationFullFile;
        private string referenceFullFile;
        private string parameterFullFile;
        private string sourceTuneParameterFullFile;
        private string reportOutputFullFile;
        private string sirOutputFullFile;
        private string mrmOutputFullFile;
        private MillenniumToolkit.Project empowerProject;
        private MillenniumToolkitExtension.MethodClass empowerMethodSets;
        private MillenniumToolkit.SampleSetMethod sampleSetMethod;
        private SaveFileDialog saveAsFileDialog;
        private ConsolePanel tunePanel;
        private ConsoleLabel tuneFileLabel;
        private PictureBox logoPictureBox;
        private ToolTip toolTip;
        private Crownwood.DotNetMagic.Controls.TabPage instTuneCalTab;
        private Crownwood.DotNetMagic.Controls.TabPage sourceTuneTab;
        private ConsoleLabel flowRateUnitsLabel;
        public ConsoleTextBox flowRate;
        private ConsoleCheckBox printReport;
        private ConsolePanel calibratePanel;
        public ConsoleTextBox fastSpeed;
        public ConsoleTextBox slowSpeed;
        public ConsoleTextBox endMass;
        public ConsoleTextBox startMass;
        private ConsoleLabel fastSpeedLabel;
        private ConsoleLabel slowSpeedLabel;
        private ConsoleLabel highMassLabel;
        private ConsoleLabel lowMassLabel;
        private ConsoleLabel calibrationFileLabel;
        private ConsoleLabel referenceFileLabel;
        public ConsoleTextBox calibrationFile;
        private ConsoleDropdown referenceFile;
        private ConsoleButton browse;
        private ConsoleLabel consoleLabel5;
        private ConsoleGroupBox consoleGroupBox2;
        private ConsoleDropdown reservoirSelection;
        private ConsoleButton fillFromCalFileButton;
        private ConsoleGroupBox consoleGroupBox3;
        public ConsoleTextBox sourceParameterFile;
        private ConsoleButton sourcebrowseFile;
        private ConsoleCheckBox sourceTuneMass1Check;
        public ConsoleTextBox sourceTuneMass4;
        public ConsoleTextBox sourceTuneMass3;
        public ConsoleTextBox sourceTuneMass1;
        private ConsoleCheckBox sourceTuneMass4Check;
        private ConsoleCheckBox sourceTuneMass3Check;
        private ConsoleCheckBox sourceTuneMass2Check;
        public ConsoleTextBox sourceTuneMass2;
        private ConsoleCheckBox useSourceDefaultParameterFile;
        private ConsoleDropdown sourceReservoirSelection;
        private ConsoleDropdown sourceFlowStateSelection;
        public ConsoleTextBox msResolution;
        private ConsoleLabel msResolutionLabel;
        private ConsoleLabel msmsResolutionLabel;
        public ConsoleTextBox msmsResolution;
        private ConsoleButton calibrationDefaultsButton;
        private Crownwood.DotNetMagic.Controls.TabPage methodTab;
        private ConsoleGroupBox optimisationRampsGroup;
        public ConsoleTextBox collisionEnergyRampStart;
        public ConsoleTextBox coneVoltageRampStart;
        public ConsoleTextBox collisionEnergyRampEnd;
        public ConsoleTextBox coneVoltageRampEnd;
        public ConsoleTextBox collisionEnergyRampStep;
        public ConsoleTextBox coneVoltageRampStep;
        public ConsoleTextBox lowestDaughterIon;
        public ConsoleTextBox numberOfDaughters;
        private ConsoleLabel lowestDaughterIonLabel;
        private ConsoleLabel numberOfDaughtersLabel;
        private ConsolePanel validationGroup;
        private ConsoleCheckBox produceAutoTuneReport;
        private ConsoleLabel daughterSearchExperimentLabel;
        public ConsoleTextBox daughterSearchExperiment;
        private ConsoleLabel methodDevelopAdviceLabel;
        private ConsoleLabel coneStepRampLabel;
        private ConsoleLabel collisionStepEnergyRampLabel;
        private ConsoleLabel coneEndRampLabel;
        private ConsoleLabel coneStartRampLabel;
        private ConsoleLabel collisionEndEnergyRampLabel;
        private ConsoleLabel collisionStartEnergyRampLabel;
        private OpenFileDialog openFileDialog;
        private ConsoleCheckBox setupFluidicsCheck;
        private ConsoleLabel reservoirLabel;
        private ConsoleLabel sourceFlowStateLabel;
        private ConsoleLabel sourceReservoirLabel;
        private ConsoleCheckBox setupSourceTuneFluidicsCheck;
        private ConsoleLabel flowRateLabel;
        private ConsoleButton startButton;
        private ConsoleButton okButton;
        private ConsoleButton cancelButton;
        private ConsoleLabel lowestFragIonMassUnits;
        private ConsoleDropdown parameterFileComboBox;
        private ConsoleDropdown calibrationFileComboBox;
        private ConsoleDropdown sourceParameterFileComboBox;
        private ConsoleGroupBox groupBox1;
        private ConsoleGroupBox groupBox3;
        private ConsoleGroupBox groupBox2;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel consoleLabel2;
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel consoleLabel4;
        private ConsoleLabel consoleLabel9;
        private ConsoleLabel consoleLabel7;
        private ConsolePanel panel1;
        private ConsoleLabel sampleTuneLabel;
        private ConsolePanel experimentFilenamesGroup;
        private ConsoleCheckBox developMRMCheck;
        private ConsoleDropdown mrmOutputFilenameComboBox;
        private ConsoleCheckBox developSIRCheck;
        private ConsoleLabel mrmExperimentRuntimeLabel;
        private ConsoleLabel mrmRuntimeUnits;
        private ConsoleButton mrmOutputFilenameBrowse;
        public ConsoleTextBox mrmOutputRuntime;
        public ConsoleTextBox mrmOutputFilename;
        private ConsoleCheckBox saveExperimentFiles;
        public ConsoleTextBox sirOutputRuntime;
        public ConsoleTextBox sirOutputFilename;
        private ConsoleButton sirOutputFilenameBrowse;
        private ConsoleLabel sirExperimentRuntimeLabel;
        private ConsoleLabel consoleLabel10;
        private ConsolePanel productScanPanel;
        private ConsoleGroupBox collisionEnergyRampGroup;
        private ConsoleLabel consoleLabel12;
        private ConsoleLabel consoleLabel17;
        private ConsoleLabel consoleLabel16;
        private ConsoleLabel consoleLabel15;
        private ConsoleLabel consoleLabel14;
        private ConsoleLabel consoleLabel18;
        private ConsoleLabel consoleLabel19;
        private ConsoleLabel consoleLabel20;
        private ConsoleLabel consoleLabel21;
        private ConsolePanel consolePanel2;
        private ConsoleLabel consoleLabel22;
        private ConsoleLabel consoleLabel11;
        private ConsoleLabel consoleLabel24;
        private ConsoleLabel msmsResolutionUnits;
        private ConsoleLabel consoleLabel27;
        private ConsoleDropdown empowerMethodDeveloperBaseMethodSet;
        private ConsoleLabel consoleLabel26;
        private ConsoleGroupBox sirGroupBox;
        private ConsoleLabel consoleLabel28;
        private ConsoleDropdown sirOutputFilenameComboBox;
        private ConsoleLabel sirRuntimeUnits;
        private ConsoleGroupBox mrmGroupBox;
        private ConsolePanel masslynxSysCheckInjectionsGroup;
        private ConsoleLabel masslynxSysCheckVolumeLabel;
        private ConsoleLabel masslynxSysCheckVialLabel;
        private ConsoleLabel masslynxSysCheckNumberLabel;
        public ConsoleTextBox masslynxSysCheckRunVolume;
        public ConsoleTextBox masslynxSysCheckPreRunVolume;
        public ConsoleTextBox masslynxSysCheckRunVial;
        public ConsoleTextBox masslynxSysCheckPreRunVial;
        public ConsoleTextBox masslynxSysCheckRunNumber;
        public ConsoleTextBox masslynxSysCheckPreRunNumber;
        private ConsoleLabel masslynxSysCheckRunLabel;
        private ConsoleLabel masslynxSysCheckPreRunLabel;
        private ConsolePanel masslynxSysCheckMethodGroup;
        public ConsoleTextBox masslynxSysCheckMass;
        private ConsoleLabel masslynxSysCheckMassLabel;
        private ConsoleButton masslynxSysCheckMSMethodBrowseButton;
        private ConsoleButton masslynxSysCheckLCMethodBrowseButton;
        public ConsoleTextBox masslynxSysCheckMSMethod;
        private ConsoleLabel masslynxSysCheckMSLabel;
        public ConsoleTextBox masslynxSysCheckLCMethod;
        private ConsoleLabel masslynxSysCheckLCLabel;
        public ConsoleTextBox masslynxSysCheckTuneMethod;
        private ConsoleLabel masslynxSysCheckTuneLabel;
        private ConsoleButton masslynxSysCheckTuneMethodBrowseButton;
        private ConsoleGroupBox masslynxSysCheckMethodTypePanel;
        private ConsoleRadioButton masslynxSysCheckScanning;
        private ConsoleRadioButton masslynxSysCheckSIRMRM;
        private ConsoleButton masslynxSysCheckSetScheduleButton;
        private ConsoleLabel masslynxSysCheckCurrentSchedule;
        private ConsoleLabel masslynxSysCheckPrintReportLabel;
        private System.Windows.Forms.CheckBox masslynxSysCheckPrintReport;
        private ConsolePanel masslynxSysCheckValidityGroup;
        private ConsoleGroupBox masslynxSysCheckNoiseMethodTypePanel;
        private ConsoleRadioButton masslynxSysCheckNoiseMethodPeakToPeak;
        private ConsoleRadioButton masslynxSysCheckNoiseMethodRMS;
        private ConsoleLabel masslynxSysCheckNoiseRangeLabel;
        public ConsoleTextBox masslynxSysCheckNoiseEnd;
        private ConsoleLabel masslynxSysCheckNoiseRangeToLabel;
        public ConsoleTextBox masslynxSysCheckNoiseStart;
        private ConsoleLabel masslynxSysCheckSignalToNoiseUnitsLabel;
        private ConsoleCheckBox masslynxSysCheckSignalToNoise;
        public ConsoleTextBox masslynxSysCheckSignalToNoiseSetpoint;
        private ConsoleLabel masslynxSysCheckPeakWidthUnitsLabel;
        private ConsoleCheckBox masslynxSysCheckPeakWidth;
        public ConsoleTextBox masslynxSysCheckPeakWidthTolerance;
        public ConsoleTextBox masslynxSysCheckPeakWidthSetpoint;
        private ConsoleLabel masslynxSysCheckPeakHeightUnitsLabel;
        private ConsoleCheckBox masslynxSysCheckPeakHeight;
        public ConsoleTextBox masslynxSysCheckPeakHeightTolerance;
        public ConsoleTextBox masslynxSysCheckPeakHeightSetpoint;
        private ConsoleLabel masslynxSysCheckPeakAreaUnitsLabel;
        private ConsoleCheckBox masslynxSysCheckPeakArea;
        private ConsoleCheckBox masslynxSysCheckRetentionTime;
        public ConsoleTextBox masslynxSysCheckPeakAreaTolerance;
        public ConsoleTextBox masslynxSysCheckRetentionTimeTolerance;
        public ConsoleTextBox masslynxSysCheckPeakAreaSetpoint;
        public ConsoleTextBox masslynxSysCheckRetentionTimeSetpoint;
        private ConsoleLabel masslynxSysCheckRetentionTimeUnitsLabel;
        private ConsoleLabel masslynxSysCheckInjectionsGroupCaption;
        private ConsoleLabel masslynxSysCheckValidityGroupCaption;
        private ConsoleLabel masslynxSysCheckMethodGroupCaption;
        private ConsoleLabel masslynxSysCheckMassUnitsLabel;
        private ConsoleLabel masslynxSysCheckRetentionTimeToleranceLabel;
        private ConsoleLabel masslynxSysCheckPeakWidthToleranceLabel;
        private ConsoleLabel masslynxSysCheckScheduleLabel;
        private ConsoleLabel coneOptimiseExperimentLabel;
        public ConsoleTextBox coneOptimiseExperiment;
        public ConsoleTextBox reportOutputFilename;
        private ConsoleButton reportOutputFilenameBrowse;
        private ConsoleLabel consoleLabel25;
        private ConsoleLabel consoleLabel38;
        private ConsoleLabel consoleLabel37;
        private ConsoleLabel consoleLabel36;
        private ConsoleLabel consoleLabel35;
        private ConsoleLabel consoleLabel29;
        private ConsoleLabel consoleLabel40;
        private ConsoleLabel consoleLabel39;
        private ConsolePanel empowerSysCheckPanel;
        private ConsoleDropdown empowerSysCheckSampleSetDropDown;
        private ConsoleLabel empowerSysCheckPanelCaption;
        private ConsoleLabel empowerSysCheckSampleSetLabel;
        private GetMsReadyConfigTabs initialTab;

        #endregion Member Variables
        #region Constructors

        /// <summary>

        /// Default Constructor

        /// </summary>

        public GetMSReadyConfigForm()
		{
            // `MSGlobals.ProjectPath` is static and shared, so each construction resets it,
            // overriding any value another part of the program set earlier. The `ParameterFile`
            // getter builds default parameter paths from it.
            MSGlobals.ProjectPath = "C:\\MassLynx\\Default.pro";
            // Under Empower the project path is placed beneath the instruments directory and the
            // instrument source temperature default becomes 150.0 instead of 120.0.
            if (DataSystemCheck.IsEmpower())
            {
                MSGlobals.ProjectPath = AcquitySettings.InstrumentsDirectory + "\\MassSpec\\MassLynx\\Default.pro";
                this.InstrumentSourceTemp = 150.0;
            }

            // `CreateSubKey` opens the key for writing and creates it if absent, so the key exists
            // after this line even on first run.
            key = Registry.LocalMachine.CreateSubKey(keyName);
            saveAsFileDialog = new SaveFileDialog();
            openFileDialog = new OpenFileDialog();

            // These flags are set before the designer code runs. Callers can override them through
            // the `Enable...` properties and `InitialTab` after construction.
            launchMode = LaunchModes.Config;
            enableSysCheck = true;
            enableMethodDeveloper = false;
            enableInstTuneCalTab = true;
            enableSourceTuneTab = true;
            enableMethodTab = true;
            enableSysCheckTab = false;
            enableSourceTuneOnly = false;
            enableChecks = false;
            initialTab = GetMsReadyConfigTabs.Default;

			// Required for Windows Form Designer support

			InitializeComponent();

            //Setup buttons
            startButton.Location = okButton.Location;
            
            // Set the background

			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Panel3D);

            // The tab pages are given the form's colour after `ChangeBackground` has set it, so
            // this must follow that call.
            empowerSysCheckTab.BackColor = this.BackColor;
            instTuneCalTab.BackColor = this.BackColor;
            sourceTuneTab.BackColor = this.BackColor;
            methodTab.BackColor = this.BackColor;
            

            // Runs after `InitializeComponent` has created the controls and before any saved
            // settings are loaded into them.
            TailorFormForMassLynxOrEmpower();

			// Load Saved Settings

			LoadSettings();
            // Settings load in a fixed order: general settings, then system-check settings, then
            // the maximum scan rate, then the instrument temperatures and gas flow.
            SysCheckLoadSettings();
            LoadMaxScanRate();
            SetInstrumentSetupTempsAndGasFlow();
		}

        #endregion Constructors
        #region Cleanup

        /// <summary>

        /// Destructor

        /// </summary>

        ~GetMSReadyConfigForm()
		{
			// The finalizer runs on the garbage collector's finalizer thread at an unspecified
			// time, so the COM objects stay alive until the form is collected unless `Cleanup` is
			// reached some other way.
			Cleanup();
		}

        /// <summary>

        /// Clear up resources

        /// </summary>

        void Cleanup()
		{
			// `FinalReleaseComObject` drops the wrapper's reference count to zero. Nulling the
			// field afterwards makes a repeated `Cleanup` call skip this block.
			if (mss != null)
			{
				Marshal.FinalReleaseComObject(mss);
				mss = null;
			}

            if (empowerMethodSets != null)
			{
            	Marshal.FinalReleaseComObject(empowerMethodSets);
            	empowerMethodSets = null;
			}

            
            if (sampleSetMethod != null)
			{
            	Marshal.FinalReleaseComObject(sampleSetMethod);
            	sampleSetMethod = null;
			}
            
            
			// The `Login` call is wrapped in an empty catch so that any exception it throws is
			// discarded and the project object is still released below.
			if (empowerProject != null)
			{
				try
				{
					empowerProject.Login(empowerDatabase, "", "", "");
				}
				catch (System.Exception)
				{
				}
            	
				Marshal.FinalReleaseComObject(empowerProject);
            	empowerProject = null;
				loggedIn = false;
			}
            
		}
			
		#endregion Cleanup


        #region Public Properties

        public bool EnableChecks
        {
            get { return enableChecks; }
            set { enableChecks = value; }
        }

        public bool EnableSourceTuneOnly
        {
            get { return enableSourceTuneOnly; }
            set { enableSourceTuneOnly = value; }
        }

        public LaunchModes LaunchMode
		{
			get	{ return launchMode; }
			set { launchMode = value; }
		}


        /// <summary>
        /// Set true by the constructor; callers read and change it through `EnableSysCheck`.
        /// </summary>
        private bool enableSysCheck;

        public bool EnableSysCheck
        {
            get { return enableSysCheck; }
            set { enableSysCheck = value; }
        }


        /// <summary>
        /// Set false by the constructor; callers read and change it through
        /// `EnableMethodDeveloper`.
        /// </summary>
        private bool enableMethodDeveloper;

        public bool EnableMethodDeveloper
        {
            get { return enableMethodDeveloper; }
            set { enableMethodDeveloper = value; }
        }



        public bool EnableInstTuneCalTab
        {
            get { return enableInstTuneCalTab; }
            set { enableInstTuneCalTab = value; }
        }

        public bool EnableSourceTuneTab
        {
            get { return enableSourceTuneTab; }
            set { enableSourceTuneTab = value; }
        }

        public bool EnableMethodTab
        {
            get { return enableMethodTab; }
            set { enableMethodTab = value; }
        }

        public bool EnableSysCheckTab
        {
            get { return enableSysCheckTab; }
            set { enableSysCheckTab = value; }
        }
        public bool EnableTandemOptions
        {
            get { return enableTandemOptions; }
            set { enableTandemOptions = value; }
        }

        /// <summary>
        /// Write-only; the constructor sets `GetMsReadyConfigTabs.Default`, and callers replace it
        /// before the form is shown.
        /// </summary>
        public GetMsReadyConfigTabs InitialTab
        {
            set { initialTab = value; }
        }
        #region Instrument Setup Tab
        public double Mass1
		{
			get	{ return System.Convert.ToDouble(mass1.Text); }
			set { mass1.Text = value.ToString("F" + mass1.DecimalPlaces); }
		}
		public double Mass2
		{
			get	{ return System.Convert.ToDouble(mass2.Text); }
			set { mass2.Text = value.ToString("F" + mass2.DecimalPlaces); }
		}
		public double Mass3
		{
			get	{ return System.Convert.ToDouble(mass3.Text); }
			set { mass3.Text = value.ToString("F" + mass3.DecimalPlaces); }
		}
		public double Mass4
		{
			get	{ return System.Convert.ToDouble(mass4.Text); }
			set { mass4.Text = value.ToString("F" + mass4.DecimalPlaces); }
		}
        /// <summary>
        /// Each setter updates the check box and then calls `setUseMasses`, so setting one flag
        /// re-runs that method over all four masses.
        /// </summary>
        public bool UseMass1
        {
            get { return mass1Check.Checked; }
            set { mass1Check.Checked = value; setUseMasses(); }
        }
        public bool UseMass2
        {
            get { return mass2Check.Checked; }
            set { mass2Check.Checked = value; setUseMasses(); }
        }
        public bool UseMass3
        {
            get { return mass3Check.Checked; }
            set { mass3Check.Checked = value; setUseMasses(); }
        }
        public bool UseMass4
        {
            get { return mass4Check.Checked; }
            set { mass4Check.Checked = value; setUseMasses(); }
        }
		/// <summary>
		/// Every span getter returns a fixed 10.0 and every setter discards its value, so saved
		/// spans never change what is read back.
		/// </summary>
		public double Mass1Span
		{
            get { return 10.0; }
            set { }
		}
		public double Mass2Span
		{
            get { return 10.0; }
            set { }
		}
		public double Mass3Span
		{
            get { return 10.0; }
            set { }
        }
        public double Mass4Span
        {
            get { return 10.0; }
            set { }
        }
        /// <summary>
        /// Outside Empower the getter rebuilds and stores `parameterFullFile` on every read. Under
        /// Empower it returns the stored value unchanged.
        /// </summary>
        public string ParameterFile
		{
			/*
			 * 
			 *  Return the string in the parameter file text box
			 *  
			 *  Concatenate the Tune working directory, 
			 *  the Acqudb directory, 
			 *  the filename without the extension,
			 *  and the relevant extension.
			 *  
			 *  Set the Parameter fullfile to that string
			 * 
			 */
			get 
            {
                if (!DataSystemCheck.IsEmpower())
                {
                    // With the default file, the path comes from the project path: a project path
                    // of "C:\MassLynx\Default.pro" and box text "Tune1" give
                    // "C:\MassLynx\Default.pro\Acqudb\Tune1.ipr".
                    if (UseDefaultParameterFile == true)
                    {
                        parameterFullFile = MSGlobals.ProjectPath + Path.DirectorySeparatorChar + "Acqudb" + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(this.parameterFile.Text) + TuneFileExtension;
                    }
                    else
                    {
                        // Otherwise the directory of the last stored full path is kept. If
                        // `parameterFullFile` is still null, `GetDirectoryName` returns null and
                        // the result begins with the separator, for example "\Tune1.ipr".
                        parameterFullFile = System.IO.Path.GetDirectoryName(parameterFullFile) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(this.parameterFile.Text) + TuneFileExtension;
                    }
                }
                return parameterFullFile;
			}
            // Under Empower the whole value goes into the combo box and tooltip untouched.
            // Otherwise only the file name is shown and the full path goes into the tooltip.
            set 
			{ 
                if (DataSystemCheck.IsEmpower())
                {
                    parameterFullFile = value;
                    this.parameterFileComboBox.Text = value;
                    toolTip.SetToolTip(parameterFileComboBox, parameterFullFile);
                }
                else
                {
                    string parameterfileName = System.IO.Path.GetFileName(value);
                    string parameterDirectoryName = System.IO.Path.GetDirectoryName(value);

                    // `GetDirectoryName` returns an empty string for a bare name. In that case the
                    // previous directory is reused: "Tune2.ipr" after "D:\t\Old.ipr" gives
                    // "D:\t\Tune2.ipr".
                    if ("" == parameterDirectoryName)
                    {
                        parameterDirectoryName = System.IO.Path.GetDirectoryName(parameterFullFile);
                    }

                    parameterFullFile = parameterDirectoryName + Path.DirectorySeparatorChar + parameterfileName;

                    // The text box keeps the extension here; the getter strips it and appends
                    // ".ipr" when reading.
                    this.parameterFile.Text = parameterfileName;
                    toolTip.SetToolTip(parameterFile, parameterFullFile);
                }
            } 
        }

		/// <summary>
		/// Read by the `ParameterFile` getter to choose between the project's Acqudb directory and
		/// the last stored directory.
		/// </summary>
		public bool UseDefaultParameterFile
		{
			get { return useDefaultParameterFile.Checked; }
			set { useDefaultParameterFile.Checked = value;  }
		}
		
        #endregion Instrument Setup Tab

        #region Source/Desolvation Tune Tab

        /// <summary>
        /// Unlike the mass properties, these setters use plain `ToString()` with no fixed decimal
        /// places, and the getters throw on non-numeric text.
        /// </summary>
        public double TargetResolution
		{
			get	{ return System.Convert.ToDouble(msResolution.Text); }
			set { msResolution.Text = value.ToString(); }
		}
		public double TargetResolutionMS2
        {
            get { return System.Convert.ToDouble(msmsResolution.Text); }
			set { msmsResolution.Text = value.ToString(); }
		}
        #endregion Source/Desolvation Tune Tab

        #region System Check Tab

        /// <summary>
        /// The getter writes the recomposed path back into `masslynxSysCheckConfig`, so the config
        /// object always matches the text box after a read. It keeps the config's stored directory
        /// and uses the box text as the file name.
        /// </summary>
        public string MasslynxSysCheckMSMethod
        {
            get
            {
                masslynxSysCheckConfig.MSMethod = System.IO.Path.GetDirectoryName(masslynxSysCheckConfig.MSMethod) + Path.DirectorySeparatorChar + this.masslynxSysCheckMSMethod.Text;
                return masslynxSysCheckConfig.MSMethod;
            }
            set
            {
                // An empty value is ignored entirely, leaving both the config path and the text
                // box unchanged.
                if (value != "")
                {
                    string fileName = System.IO.Path.GetFileName(value);
                    string directoryName = System.IO.Path.GetDirectoryName(value);

                    // A bare file name inherits the directory already held in the config:
                    // "Run.exp" after "C:\m\Old.exp" gives "C:\m\Run.exp".
                    if ("" == directoryName)
                    {
                        directoryName = System.IO.Path.GetDirectoryName(masslynxSysCheckConfig.MSMethod);
                    }
                    masslynxSysCheckConfig.MSMethod = directoryName + Path.DirectorySeparatorChar + fileName;

                    this.masslynxSysCheckMSMethod.Text = fileName;
                    toolTip.SetToolTip(masslynxSysCheckMSMethod, masslynxSysCheckConfig.MSMethod);
                }
            }
        }
        /// <summary>
        /// Works like `MasslynxSysCheckMSMethod`, but on the config's `LCMethod` path and the LC
        /// text box.
        /// </summary>
        public string MasslynxSysCheckLCMethod
        {
            get
            {
                masslynxSysCheckConfig.LCMethod = System.IO.Path.GetDirectoryName(masslynxSysCheckConfig.LCMethod) + Path.DirectorySeparatorChar + this.masslynxSysCheckLCMethod.Text;
                return masslynxSysCheckConfig.LCMethod;
            }
            set
            {
                if (value != "")
                {
                    string fileName = System.IO.Path.GetFileName(value);
                    string directoryName = System.IO.Path.GetDirectoryName(value);

                    if ("" == directoryName)
                    {
                        directoryName = System.IO.Path.GetDirectoryName(masslynxSysCheckConfig.LCMethod);
                    }
                    masslynxSysCheckConfig.LCMethod = directoryName + Path.DirectorySeparatorChar + fileName;

                    this.masslynxSysCheckLCMethod.Text = fileName;
                    toolTip.SetToolTip(masslynxSysCheckLCMethod, masslynxSysCheckConfig.LCMethod);
                }
            }
        }
        /// <summary>
        /// Works like `MasslynxSysCheckMSMethod`, but on the config's `TuneFile` path and the
        /// tune-method text box.
        /// </summary>
        public string MasslynxSysCheckTuneFile
        {
            get
            {
                masslynxSysCheckConfig.TuneFile = System.IO.Path.GetDirectoryName(masslynxSysCheckConfig.TuneFile) + Path.DirectorySeparatorChar + this.masslynxSysCheckTuneMethod.Text;
                return masslynxSysCheckConfig.TuneFile;
            }
            set
            {
                if (value != "")
                {
                    string fileName = System.IO.Path.GetFileName(value);
                    string directoryName = System.IO.Path.GetDirectoryName(value);

                    if ("" == directoryName)
                    {
                        directoryName = System.IO.Path.GetDirectoryName(masslynxSysCheckConfig.TuneFile);
                    }
                    masslynxSysCheckConfig.TuneFile = directoryName + Path.DirectorySeparatorChar + fileName;

                    this.masslynxSysCheckTuneMethod.Text = fileName;
                    toolTip.SetToolTip(masslynxSysCheckTuneMethod, masslynxSysCheckConfig.TuneFile);
                }
            }
        }


        #endregion System Check Tab

        /// <summary>
        /// With text in the dropdown outside Empower, the path is `ReferenceFileDir`, the name and
        /// ".ref" concatenated with no separator inserted. Under Empower the stored full path is
        /// returned as it is.
        /// </summary>
        public string ReferenceFile
        {
            get 
            {
                if (this.referenceFile.Text != "")
                {
                    if (!DataSystemCheck.IsEmpower())
                    {
                        referenceFullFile = ReferenceFileDir + this.referenceFile.Text + ReferenceFileExt;
                    }
                    return referenceFullFile;
                }
                else
                {
                    // With an empty dropdown the registry value "ReferenceFile" is returned, or
                    // `DefaultReferenceFile` if that value is absent. The catch also returns the
                    // default when the read or the string cast throws.
                    try
                    {
                        return (string)key.GetValue("ReferenceFile", DefaultReferenceFile);
                    }
                    catch
                    {
                        return DefaultReferenceFile;
                    }
                }
            }
            set
            {
                // Under Empower the whole value, directory included, becomes the dropdown text.
                // Otherwise the extension is dropped for display and the path is rebuilt from
                // `ReferenceFileDir`, so any directory in the value is discarded.
                if (DataSystemCheck.IsEmpower()) 
                {
                    referenceFullFile = value;
                    this.referenceFile.Text = value;
                }
                else
                {
                    // Set the reference file text box to the file name, without the extension


                    string referenceFileName = System.IO.Path.GetFileNameWithoutExtension(value);

                    // Set referenceFullFile to the working directory, the filename and the extension
                    referenceFullFile = ReferenceFileDir + referenceFileName + ReferenceFileExt;

                    this.referenceFile.Text = referenceFileName;
                }
            }
        }

        /// <summary>
        /// Outside Empower the getter keeps the stored directory and replaces the extension with
        /// ".cal": stored "C:\c\Old.cal" and box text "New" give "C:\c\New.cal".
        /// </summary>
        public string CalibrationFile
        {
			get { 
                if (!DataSystemCheck.IsEmpower())
                {
                    this.calibrationFullFile = System.IO.Path.GetDirectoryName(this.calibrationFullFile) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(this.calibrationFile.Text) + CalFileExtension;
                }
                return calibrationFullFile;
			}

            // The setter mirrors `ParameterFile`'s: Empower stores the value in the combo box,
            // while the other path shows only the name and inherits the previous directory for a
            // bare name.
            set { 
                if (DataSystemCheck.IsEmpower()) 
                {
                    calibrationFullFile = value;
                    this.calibrationFileComboBox.Text = value;
                    toolTip.SetToolTip(calibrationFileComboBox, calibrationFullFile);
                }
                else
                {
                    string calfileName = System.IO.Path.GetFileName(value);
                    string calDirectoryName = System.IO.Path.GetDirectoryName(value);

                    if ("" == calDirectoryName)
                    {
                        calDirectoryName = System.IO.Path.GetDirectoryName(calibrationFullFile);
                    }

                    calibrationFullFile = calDirectoryName + Path.DirectorySeparatorChar + calfileName;
                    this.calibrationFile.Text = calfileName;
					toolTip.SetToolTip(calibrationFile, calibrationFullFile);
                }
            }
        }
		/// <summary>
		/// These getters convert with the current culture and throw on empty or non-numeric text.
		/// The setters use default `ToString()`, so the box shows as many digits as the double
		/// needs.
		/// </summary>
		public double StartMass
		{
			get	{ return System.Convert.ToDouble(startMass.Text); }
			set { startMass.Text = value.ToString(); }
		}
		public double EndMass
		{
			get	{ return System.Convert.ToDouble(endMass.Text); }
			set { endMass.Text = value.ToString(); }
		}
		public double SlowSpeed
		{
			get	{ return System.Convert.ToDouble(slowSpeed.Text); }
			set { slowSpeed.Text = value.ToString(); }
		}
		public double FastSpeed
		{
			get	{ return System.Convert.ToDouble(fastSpeed.Text); }
			set { fastSpeed.Text = value.ToString(); }
        }


        #endregion Public Properties
    }
}
