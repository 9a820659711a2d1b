namespace ElveZa
{
    partial class GetMSReadyConfigForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetMSReadyConfigForm));
            this.tabControl =new ElveZa.ConsoleTabControl();
            this.instTuneCalTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.consolePanel2 = new ElveZa.ConsolePanel();
            this.setupFluidicsCheck = new ElveZa.ConsoleCheckBox();
            this.consoleLabel22 = new ElveZa.ConsoleLabel();
            this.reservoirSelection = new ElveZa.ConsoleDropdown();
            this.reservoirLabel = new ElveZa.ConsoleLabel();
            this.calibrationFileComboBox = new ElveZa.ConsoleDropdown();
            this.parameterFileComboBox =new ElveZa.ConsoleDropdown();
            this.calibrationFileLabel = new ElveZa.ConsoleLabel();
            this.printReport = new ElveZa.ConsoleCheckBox();
            this.useDefaultParameterFile = new ElveZa.ConsoleCheckBox();
            this.calibrationFile = new ElveZa.ConsoleTextBox();
            this.tuneFileLabel = new ElveZa.ConsoleLabel();
            this.browse =new ElveZa.ConsoleButton();
            this.browseFile = new ElveZa.ConsoleButton();
            this.parameterFile = new ElveZa.ConsoleTextBox();
            this.calibratePanel = new ElveZa.ConsolePanel();
            this.consoleLabel9 = new ElveZa.ConsoleLabel();
            this.groupBox3 = new ElveZa.ConsoleGroupBox();
            this.consoleLabel4 = new ElveZa.ConsoleLabel();
            this.consoleLabel3 = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.fastSpeed = new ElveZa.ConsoleTextBox();
            this.slowSpeed = new ElveZa.ConsoleTextBox();
            this.slowSpeedLabel = new ElveZa.ConsoleLabel();
            this.fastSpeedLabel = new ElveZa.ConsoleLabel();
            this.endMass = new ElveZa.ConsoleTextBox();
            this.lowMassLabel = new ElveZa.ConsoleLabel();
            this.highMassLabel = new ElveZa.ConsoleLabel();
            this.startMass = new ElveZa.ConsoleTextBox();
            this.calibrationDefaultsButton = new ElveZa.ConsoleButton();
            this.referenceFile = new ElveZa.ConsoleDropdown();
            this.referenceFileLabel = new ElveZa.ConsoleLabel();
            this.tunePanel = new ElveZa.ConsolePanel();
            this.consoleLabel7 = new ElveZa.ConsoleLabel();
            this.groupBox2 = new ElveZa.ConsoleGroupBox();
            this.consoleLabel17 = new ElveZa.ConsoleLabel();
            this.consoleLabel16 = new ElveZa.ConsoleLabel();
            this.consoleLabel15 = new ElveZa.ConsoleLabel();
            this.consoleLabel14 = new ElveZa.ConsoleLabel();
            this.mass4 = new ElveZa.ConsoleTextBox();
            this.mass2 = new ElveZa.ConsoleTextBox();
            this.mass2Check = new ElveZa.ConsoleCheckBox();
            this.fillFromCalFileButton = new ElveZa.ConsoleButton();
            this.mass3Check = new ElveZa.ConsoleCheckBox();
            this.mass4Check = new ElveZa.ConsoleCheckBox();
            this.mass1 = new ElveZa.ConsoleTextBox();
            this.mass3 = new ElveZa.ConsoleTextBox();
            this.mass1Check = new ElveZa.ConsoleCheckBox();
            this.groupBox1 = new ElveZa.ConsoleGroupBox();
            this.msmsResolutionUnits = new ElveZa.ConsoleLabel();
            this.consoleLabel24 = new ElveZa.ConsoleLabel();
            this.msmsResolutionLabel = new ElveZa.ConsoleLabel();
            this.msResolution = new ElveZa.ConsoleTextBox();
            this.msResolutionLabel = new ElveZa.ConsoleLabel();
            this.msmsResolution = new ElveZa.ConsoleTextBox();
            this.sourceTuneTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.useSourceDefaultParameterFile = new ElveZa.ConsoleCheckBox();
            this.sourceParameterFileComboBox = new ElveZa.ConsoleDropdown();
            this.panel1 = new ElveZa.ConsolePanel();
            this.sampleTuneLabel = new ElveZa.ConsoleLabel();
            this.consoleGroupBox2 = new ElveZa.ConsoleGroupBox();
            this.consoleLabel18 = new ElveZa.ConsoleLabel();
            this.consoleLabel19 = new ElveZa.ConsoleLabel();
            this.consoleLabel20 = new ElveZa.ConsoleLabel();
            this.consoleLabel21 = new ElveZa.ConsoleLabel();
            this.sourceTuneMass1Check = new ElveZa.ConsoleCheckBox();
            this.sourceTuneMass4 = new ElveZa.ConsoleTextBox();
            this.sourceTuneMass2Check = new ElveZa.ConsoleCheckBox();
            this.sourceTuneMass3 = new ElveZa.ConsoleTextBox();
            this.sourceTuneMass3Check = new ElveZa.ConsoleCheckBox();
            this.sourceTuneMass1 = new ElveZa.ConsoleTextBox();
            this.sourceTuneMass4Check = new ElveZa.ConsoleCheckBox();
            this.sourceTuneMass2 = new ElveZa.ConsoleTextBox();
            this.consoleGroupBox3 = new ElveZa.ConsoleGroupBox();
            this.flowRateLabel = new ElveZa.ConsoleLabel();
            this.setupSourceTuneFluidicsCheck = new ElveZa.ConsoleCheckBox();
            this.sourceFlowStateSelection = new ElveZa.ConsoleDropdown();
            this.flowRateUnitsLabel = new ElveZa.ConsoleLabel();
            this.flowRate = new ElveZa.ConsoleTextBox();
            this.sourceFlowStateLabel = new ElveZa.ConsoleLabel();
            this.sourceReservoirSelection = new ElveZa.ConsoleDropdown();
            this.sourceReservoirLabel = new ElveZa.ConsoleLabel();
            this.sourcebrowseFile = new ElveZa.ConsoleButton();
            this.consoleLabel5 = new ElveZa.ConsoleLabel();
            this.sourceParameterFile = new ElveZa.ConsoleTextBox();
            this.methodTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.reportOutputFilename = new ElveZa.ConsoleTextBox();
            this.coneOptimiseExperimentLabel = new ElveZa.ConsoleLabel();
            this.reportOutputFilenameBrowse = new ElveZa.ConsoleButton();
            this.coneOptimiseExperiment = new ElveZa.ConsoleTextBox();
            this.daughterSearchExperimentLabel = new ElveZa.ConsoleLabel();
            this.saveExperimentFiles = new ElveZa.ConsoleCheckBox();
            this.productScanPanel = new ElveZa.ConsolePanel();
            this.lowestFragIonMassUnits = new ElveZa.ConsoleLabel();
            this.lowestDaughterIon = new ElveZa.ConsoleTextBox();
            this.consoleLabel12 = new ElveZa.ConsoleLabel();
            this.lowestDaughterIonLabel = new ElveZa.ConsoleLabel();
            this.numberOfDaughters = new ElveZa.ConsoleTextBox();
            this.numberOfDaughtersLabel = new ElveZa.ConsoleLabel();
            this.daughterSearchExperiment = new ElveZa.ConsoleTextBox();
            this.experimentFilenamesGroup = new ElveZa.ConsolePanel();
            this.mrmGroupBox = new ElveZa.ConsoleGroupBox();
            this.consoleLabel40 = new ElveZa.ConsoleLabel();
            this.developMRMCheck = new ElveZa.ConsoleCheckBox();
            this.consoleLabel27 = new ElveZa.ConsoleLabel();
            this.mrmRuntimeUnits = new ElveZa.ConsoleLabel();
            this.mrmOutputRuntime = new ElveZa.ConsoleTextBox();
            this.mrmOutputFilenameComboBox = new ElveZa.ConsoleDropdown();
            this.mrmOutputFilenameBrowse = new ElveZa.ConsoleButton();
            this.mrmExperimentRuntimeLabel = new ElveZa.ConsoleLabel();
            this.mrmOutputFilename = new ElveZa.ConsoleTextBox();
            this.sirGroupBox = new ElveZa.ConsoleGroupBox();
            this.consoleLabel39 = new ElveZa.ConsoleLabel();
            this.consoleLabel28 = new ElveZa.ConsoleLabel();
            this.sirOutputFilenameComboBox = new ElveZa.ConsoleDropdown();
            this.sirRuntimeUnits = new ElveZa.ConsoleLabel();
            this.sirOutputFilenameBrowse = new ElveZa.ConsoleButton();
            this.sirExperimentRuntimeLabel = new ElveZa.ConsoleLabel();
            this.sirOutputRuntime = new ElveZa.ConsoleTextBox();
            this.sirOutputFilename = new ElveZa.ConsoleTextBox();
            this.developSIRCheck = new ElveZa.ConsoleCheckBox();
            this.consoleLabel10 = new ElveZa.ConsoleLabel();
            this.methodDevelopAdviceLabel = new ElveZa.ConsoleLabel();
            this.empowerMethodDeveloperBaseMethodSet = new ElveZa.ConsoleDropdown();
            this.consoleLabel26 = new ElveZa.ConsoleLabel();
            this.validationGroup = new ElveZa.ConsolePanel();
            this.consoleLabel11 = new ElveZa.ConsoleLabel();
            this.collisionEnergyRampGroup = new ElveZa.ConsoleGroupBox();
            this.consoleLabel38 = new ElveZa.ConsoleLabel();
            this.consoleLabel37 = new ElveZa.ConsoleLabel();
            this.consoleLabel36 = new ElveZa.ConsoleLabel();
            this.collisionStepEnergyRampLabel = new ElveZa.ConsoleLabel();
            this.collisionStartEnergyRampLabel = new ElveZa.ConsoleLabel();
            this.collisionEndEnergyRampLabel = new ElveZa.ConsoleLabel();
            this.collisionEnergyRampStart = new ElveZa.ConsoleTextBox();
            this.collisionEnergyRampStep = new ElveZa.ConsoleTextBox();
            this.collisionEnergyRampEnd = new ElveZa.ConsoleTextBox();
            this.optimisationRampsGroup = new ElveZa.ConsoleGroupBox();
            this.consoleLabel35 = new ElveZa.ConsoleLabel();
            this.consoleLabel29 = new ElveZa.ConsoleLabel();
            this.consoleLabel25 = new ElveZa.ConsoleLabel();
            this.coneStepRampLabel = new ElveZa.ConsoleLabel();
            this.coneVoltageRampStep = new ElveZa.ConsoleTextBox();
            this.coneVoltageRampEnd = new ElveZa.ConsoleTextBox();
            this.coneEndRampLabel = new ElveZa.ConsoleLabel();
            this.coneVoltageRampStart = new ElveZa.ConsoleTextBox();
            this.coneStartRampLabel = new ElveZa.ConsoleLabel();
            this.produceAutoTuneReport = new ElveZa.ConsoleCheckBox();
            this.empowerSysCheckTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.empowerSysCheckPanel = new ElveZa.ConsolePanel();
            this.empowerSysCheckSampleSetDropDown = new ElveZa.ConsoleDropdown();
            this.empowerSysCheckPanelCaption = new ElveZa.ConsoleLabel();
            this.empowerSysCheckSampleSetLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.masslynxSysCheckSetScheduleButton = new ElveZa.ConsoleButton();
            this.masslynxSysCheckScheduleLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckCurrentSchedule = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckPrintReportLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckPrintReport = new System.Windows.Forms.CheckBox();
            this.masslynxSysCheckValidityGroup = new ElveZa.ConsolePanel();
            this.masslynxSysCheckPeakWidthToleranceLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckRetentionTimeToleranceLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckValidityGroupCaption = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckNoiseMethodTypePanel = new ElveZa.ConsoleGroupBox();
            this.masslynxSysCheckNoiseMethodPeakToPeak = new ElveZa.ConsoleRadioButton();
            this.masslynxSysCheckNoiseMethodRMS = new ElveZa.ConsoleRadioButton();
            this.masslynxSysCheckNoiseRangeLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckNoiseEnd = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckNoiseRangeToLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckNoiseStart = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckSignalToNoiseUnitsLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckSignalToNoise = new ElveZa.ConsoleCheckBox();
            this.masslynxSysCheckSignalToNoiseSetpoint = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckPeakWidthUnitsLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckPeakWidth = new ElveZa.ConsoleCheckBox();
            this.masslynxSysCheckPeakWidthTolerance = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckPeakWidthSetpoint = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckPeakHeightUnitsLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckPeakHeight = new ElveZa.ConsoleCheckBox();
            this.masslynxSysCheckPeakHeightTolerance = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckPeakHeightSetpoint = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckPeakAreaUnitsLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckPeakArea = new ElveZa.ConsoleCheckBox();
            this.masslynxSysCheckRetentionTime = new ElveZa.ConsoleCheckBox();
            this.masslynxSysCheckPeakAreaTolerance = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckRetentionTimeTolerance = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckPeakAreaSetpoint = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckRetentionTimeSetpoint = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckRetentionTimeUnitsLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckMethodGroup = new ElveZa.ConsolePanel();
            this.masslynxSysCheckMassUnitsLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckMethodGroupCaption = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckMass = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckMassLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckMSMethodBrowseButton = new ElveZa.ConsoleButton();
            this.masslynxSysCheckLCMethodBrowseButton = new ElveZa.ConsoleButton();
            this.masslynxSysCheckMSMethod = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckMSLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckLCMethod = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckLCLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckTuneMethod = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckTuneLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckTuneMethodBrowseButton = new ElveZa.ConsoleButton();
            this.masslynxSysCheckMethodTypePanel = new ElveZa.ConsoleGroupBox();
            this.masslynxSysCheckScanning = new ElveZa.ConsoleRadioButton();
            this.masslynxSysCheckSIRMRM = new ElveZa.ConsoleRadioButton();
            this.masslynxSysCheckInjectionsGroup = new ElveZa.ConsolePanel();
            this.masslynxSysCheckInjectionsGroupCaption = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckVolumeLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckVialLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckNumberLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckRunVolume = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckPreRunVolume = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckRunVial = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckPreRunVial = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckRunNumber = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckPreRunNumber = new ElveZa.ConsoleTextBox();
            this.masslynxSysCheckRunLabel = new ElveZa.ConsoleLabel();
            this.masslynxSysCheckPreRunLabel = new ElveZa.ConsoleLabel();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.startButton = new ElveZa.ConsoleButton();
            this.okButton = new ElveZa.ConsoleButton();
            this.cancelButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.instTuneCalTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel2)).BeginInit();
            this.consolePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setupFluidicsCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservoirSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservoirLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calibrationFileComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterFileComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calibrationFileLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDefaultParameterFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calibrationFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneFileLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.browse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calibratePanel)).BeginInit();
            this.calibratePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fastSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slowSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slowSpeedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fastSpeedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endMass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowMassLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highMassLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startMass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calibrationDefaultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceFileLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tunePanel)).BeginInit();
            this.tunePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mass4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mass2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mass2Check)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillFromCalFileButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mass3Check)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mass4Check)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mass1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mass3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mass1Check)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msmsResolutionUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.msmsResolutionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.msResolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.msResolutionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.msmsResolution)).BeginInit();
            this.sourceTuneTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.useSourceDefaultParameterFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceParameterFileComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sampleTuneLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleGroupBox2)).BeginInit();
            this.consoleGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTuneMass1Check)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTuneMass4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTuneMass2Check)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTuneMass3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTuneMass3Check)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTuneMass1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTuneMass4Check)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTuneMass2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleGroupBox3)).BeginInit();
            this.consoleGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowRateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setupSourceTuneFluidicsCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceFlowStateSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowRateUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceFlowStateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceReservoirSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceReservoirLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourcebrowseFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceParameterFile)).BeginInit();
            this.methodTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportOutputFilename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneOptimiseExperimentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportOutputFilenameBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneOptimiseExperiment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daughterSearchExperimentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveExperimentFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productScanPanel)).BeginInit();
            this.productScanPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowestFragIonMassUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowestDaughterIon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowestDaughterIonLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfDaughters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfDaughtersLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daughterSearchExperiment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.experimentFilenamesGroup)).BeginInit();
            this.experimentFilenamesGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mrmGroupBox)).BeginInit();
            this.mrmGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.developMRMCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mrmRuntimeUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mrmOutputRuntime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mrmOutputFilenameComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mrmOutputFilenameBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mrmExperimentRuntimeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mrmOutputFilename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sirGroupBox)).BeginInit();
            this.sirGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sirOutputFilenameComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sirRuntimeUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sirOutputFilenameBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sirExperimentRuntimeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sirOutputRuntime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sirOutputFilename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.developSIRCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.methodDevelopAdviceLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.empowerMethodDeveloperBaseMethodSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationGroup)).BeginInit();
            this.validationGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyRampGroup)).BeginInit();
            this.collisionEnergyRampGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionStepEnergyRampLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionStartEnergyRampLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEndEnergyRampLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyRampStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyRampStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyRampEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optimisationRampsGroup)).BeginInit();
            this.optimisationRampsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneStepRampLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneVoltageRampStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneVoltageRampEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneEndRampLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneVoltageRampStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneStartRampLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.produceAutoTuneReport)).BeginInit();
            this.empowerSysCheckTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.empowerSysCheckPanel)).BeginInit();
            this.empowerSysCheckPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.empowerSysCheckSampleSetDropDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.empowerSysCheckPanelCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.empowerSysCheckSampleSetLabel)).BeginInit();
            this.masslynxSysCheckTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckSetScheduleButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckScheduleLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckCurrentSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPrintReportLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckValidityGroup)).BeginInit();
            this.masslynxSysCheckValidityGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPeakWidthToleranceLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckRetentionTimeToleranceLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckValidityGroupCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckNoiseMethodTypePanel)).BeginInit();
            this.masslynxSysCheckNoiseMethodTypePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckNoiseMethodPeakToPeak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckNoiseMethodRMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckNoiseRangeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckNoiseEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckNoiseRangeToLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckNoiseStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckSignalToNoiseUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckSignalToNoise)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckSignalToNoiseSetpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPeakWidthUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPeakWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPeakWidthTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPeakWidthSetpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPeakHeightUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPeakHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPeakHeightTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPeakHeightSetpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPeakAreaUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPeakArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckRetentionTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPeakAreaTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckRetentionTimeTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPeakAreaSetpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckRetentionTimeSetpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckRetentionTimeUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckMethodGroup)).BeginInit();
            this.masslynxSysCheckMethodGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckMassUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckMethodGroupCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckMass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckMassLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckMSMethodBrowseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckLCMethodBrowseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckMSMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckMSLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckLCMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckLCLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckTuneMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckTuneLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckTuneMethodBrowseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckMethodTypePanel)).BeginInit();
            this.masslynxSysCheckMethodTypePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckScanning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckSIRMRM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckInjectionsGroup)).BeginInit();
            this.masslynxSysCheckInjectionsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckInjectionsGroupCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckVolumeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckVialLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckNumberLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckRunVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPreRunVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckRunVial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPreRunVial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckRunNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPreRunNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckRunLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masslynxSysCheckPreRunLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.AllowDragReorder = false;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.tabControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.tabControl.BoldSelectedPage = false;
            this.tabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.tabControl.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
            this.tabControl.Exclusive = false;
            this.tabControl.ForeColor = System.Drawing.Color.Black;
            this.tabControl.Name = "tabControl";
            this.tabControl.Offline = false;
            this.tabControl.SelectedIndex = 1;
            this.tabControl.ShowArrows = false;
            this.tabControl.ShowClose = false;
            this.tabControl.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.instTuneCalTab,
            this.sourceTuneTab,
            this.methodTab,
            this.empowerSysCheckTab,
            this.masslynxSysCheckTab});
            this.tabControl.Tag = "sourceTune";
            this.tabControl.TextColor = System.Drawing.Color.Black;
            this.tabControl.TextTips = true;
            this.tabControl.ToolTip = "";
            this.tabControl.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.onTabSelected);
            // 
            // instTuneCalTab
            // 
            this.instTuneCalTab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.instTuneCalTab.Controls.Add(this.consolePanel2);
            this.instTuneCalTab.Controls.Add(this.calibrationFileComboBox);
            this.instTuneCalTab.Controls.Add(this.parameterFileComboBox);
            this.instTuneCalTab.Controls.Add(this.calibrationFileLabel);
            this.instTuneCalTab.Controls.Add(this.printReport);
            this.instTuneCalTab.Controls.Add(this.useDefaultParameterFile);
            this.instTuneCalTab.Controls.Add(this.calibrationFile);
            this.instTuneCalTab.Controls.Add(this.tuneFileLabel);
            this.instTuneCalTab.Controls.Add(this.browse);
            this.instTuneCalTab.Controls.Add(this.browseFile);
            this.instTuneCalTab.Controls.Add(this.parameterFile);
            this.instTuneCalTab.Controls.Add(this.calibratePanel);
            this.instTuneCalTab.Controls.Add(this.tunePanel);
            this.instTuneCalTab.InactiveBackColor = System.Drawing.Color.Empty;
            this.instTuneCalTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.instTuneCalTab.InactiveTextColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.instTuneCalTab, "instTuneCalTab");
            this.instTuneCalTab.Name = "instTuneCalTab";
            this.instTuneCalTab.SelectBackColor = System.Drawing.Color.Empty;
            this.instTuneCalTab.Selected = false;
            this.instTuneCalTab.SelectTextBackColor = System.Drawing.Color.Empty;
            this.instTuneCalTab.SelectTextColor = System.Drawing.Color.Empty;
            // 
            // consolePanel2
            // 
            this.consolePanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consolePanel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.DarkPanel;
            this.consolePanel2.ConsoleFontStyle = ElveZa.FontStyleType.PanelTitleText;
            this.consolePanel2.Controls.Add(this.setupFluidicsCheck);
            this.consolePanel2.Controls.Add(this.consoleLabel22);
            this.consolePanel2.Controls.Add(this.reservoirSelection);
            this.consolePanel2.Controls.Add(this.reservoirLabel);
            this.consolePanel2.Exclusive = false;
            resources.ApplyResources(this.consolePanel2, "consolePanel2");
            this.consolePanel2.ForeColor = System.Drawing.Color.SlateGray;
            this.consolePanel2.Name = "consolePanel2";
            this.consolePanel2.Offline = false;
            this.consolePanel2.RoundedCorners = true;
            // 
            // setupFluidicsCheck
            // 
            this.setupFluidicsCheck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.setupFluidicsCheck.ConsoleBackStyle = ElveZa.BackgroundStyleType.DarkPanel;
            this.setupFluidicsCheck.ConsoleFontStyle = ElveZa.FontStyleType.BoldText;
            this.setupFluidicsCheck.Exclusive = false;
            resources.ApplyResources(this.setupFluidicsCheck, "setupFluidicsCheck");
            this.setupFluidicsCheck.ForeColor = System.Drawing.Color.Navy;
            this.setupFluidicsCheck.HasError = false;
            this.setupFluidicsCheck.Name = "setupFluidicsCheck";
            this.setupFluidicsCheck.Offline = false;
            this.setupFluidicsCheck.ToolTip = "";
            this.setupFluidicsCheck.UseVisualStyleBackColor = false;
            this.setupFluidicsCheck.Click += new System.EventHandler(this.setupFluidicsCheck_Click);
            // 
            // consoleLabel22
            // 
            this.consoleLabel22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel22.ConsoleBackStyle = ElveZa.BackgroundStyleType.DarkPanel;
            this.consoleLabel22.ConsoleFontStyle = ElveZa.FontStyleType.PanelTitleText;
            this.consoleLabel22.DecimalPlaces = -1;
            this.consoleLabel22.Exclusive = false;
            resources.ApplyResources(this.consoleLabel22, "consoleLabel22");
            this.consoleLabel22.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel22.Name = "consoleLabel22";
            this.consoleLabel22.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalString;
            this.consoleLabel22.Offline = false;
            this.consoleLabel22.WordWrap = false;
            // 
            // reservoirSelection
            // 
            this.reservoirSelection.BackColor = System.Drawing.Color.White;
            this.reservoirSelection.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelControl;
            this.reservoirSelection.ConsoleFontStyle = ElveZa.FontStyleType.BoldText;
            this.reservoirSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.reservoirSelection.Exclusive = false;
            resources.ApplyResources(this.reservoirSelection, "reservoirSelection");
            this.reservoirSelection.ForeColor = System.Drawing.Color.Navy;
            this.reservoirSelection.HasError = false;
            this.reservoirSelection.Items.AddRange(new object[] {
            resources.GetString("reservoirSelection.Items"),
            resources.GetString("reservoirSelection.Items1")});
            this.reservoirSelection.Name = "reservoirSelection";
            this.reservoirSelection.Offline = false;
            this.reservoirSelection.ToolTip = "";
            // 
            // reservoirLabel
            // 
            this.reservoirLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.reservoirLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.DarkPanel;
            this.reservoirLabel.ConsoleFontStyle = ElveZa.FontStyleType.PanelTitleText;
            this.reservoirLabel.DecimalPlaces = -1;
            this.reservoirLabel.Exclusive = false;
            resources.ApplyResources(this.reservoirLabel, "reservoirLabel");
            this.reservoirLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.reservoirLabel.Name = "reservoirLabel";
            this.reservoirLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalString;
            this.reservoirLabel.Offline = false;
            this.reservoirLabel.WordWrap = false;
            // 
            // calibrationFileComboBox
            // 
            this.calibrationFileComboBox.BackColor = System.Drawing.Color.White;
            this.calibrationFileComboBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelControl;
            this.calibrationFileComboBox.ConsoleFontStyle = ElveZa.FontStyleType.BoldText;
            this.calibrationFileComboBox.DropDownHeight = 200;
            this.calibrationFileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.calibrationFileComboBox.Exclusive = false;
            resources.ApplyResources(this.calibrationFileComboBox, "calibrationFileComboBox");
            this.calibrationFileComboBox.ForeColor = System.Drawing.Color.Navy;
            this.calibrationFileComboBox.HasError = false;
            this.calibrationFileComboBox.Name = "calibrationFileComboBox";
            this.calibrationFileComboBox.Offline = false;
            this.calibrationFileComboBox.Sorted = true;
            this.calibrationFileComboBox.ToolTip = "";
            this.calibrationFileComboBox.Leave += new System.EventHandler(this.calibrationFileComboBox_Leave);
            this.calibrationFileComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.calFileDropDown_Validating);
            this.calibrationFileComboBox.TextChanged += new System.EventHandler(this.calibrationFileComboBox_TextChanged);
            this.calibrationFileComboBox.DropDown += new System.EventHandler(this.instrumentCalibration_DropDown);
            // 
            // parameterFileComboBox
            // 
            this.parameterFileComboBox.BackColor = System.Drawing.Color.White;
            this.parameterFileComboBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelControl;
            this.parameterFileComboBox.ConsoleFontStyle = ElveZa.FontStyleType.BoldText;
            this.parameterFileComboBox.DropDownHeight = 200;
            this.parameterFileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.parameterFileComboBox.Exclusive = false;
            resources.ApplyResources(this.parameterFileComboBox, "parameterFileComboBox");
            this.parameterFileComboBox.ForeColor = System.Drawing.Color.Navy;
            this.parameterFileComboBox.HasError = false;
            this.parameterFileComboBox.Name = "parameterFileComboBox";
            this.parameterFileComboBox.Offline = false;
            this.parameterFileComboBox.Sorted = true;
            this.parameterFileComboBox.ToolTip = "";
            this.parameterFileComboBox.Leave += new System.EventHandler(this.parameterFileComboBox_Leave);
            this.parameterFileComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.tuneFileDropDown_Validating);
            this.parameterFileComboBox.TextChanged += new System.EventHandler(this.parameterFileComboBox_TextChanged);
            this.parameterFileComboBox.DropDown += new System.EventHandler(this.instrumentTune_DropDown);
            // 
            // calibrationFileLabel
            // 
            this.calibrationFileLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.calibrationFileLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.calibrationFileLabel.ConsoleFontStyle = ElveZa.FontStyleType.PanelTitleText;
            this.calibrationFileLabel.DecimalPlaces = -1;
            this.calibrationFileLabel.Exclusive = false;
            resources.ApplyResources(this.calibrationFileLabel, "calibrationFileLabel");
            this.calibrationFileLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.calibrationFileLabel.Name = "calibrationFileLabel";
            this.calibrationFileLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalString;
            this.calibrationFileLabel.Offline = false;
            this.calibrationFileLabel.WordWrap = false;
            // 
            // printReport
            // 
            this.printReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.printReport.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.printReport.ConsoleFontStyle = ElveZa.FontStyleType.BoldText;
            this.printReport.Exclusive = false;
            resources.ApplyResources(this.printReport, "printReport");
            this.printReport.ForeColor = System.Drawing.Color.Navy;
            this.printReport.HasError = false;
            this.printReport.Name = "printReport";
            this.printReport.Offline = false;
            this.printReport.ToolTip = "";
            this.printReport.UseVisualStyleBackColor = false;
            // 
            // useDefaultParameterFile
            // 
            this.useDefaultParameterFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.useDefaultParameterFile.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.useDefaultParameterFile.ConsoleFontStyle = ElveZa.FontStyleType.BoldText;
            this.useDefaultParameterFile.Exclusive = false;
            resources.ApplyResources(this.useDefaultParameterFile, "useDefaultParameterFile");
            this.useDefaultParameterFile.ForeColor = System.Drawing.Color.Navy;
            this.useDefaultParameterFile.HasError = false;
            this.useDefaultParameterFile.Name = "useDefaultParameterFile";
            this.useDefaultParameterFile.Offline = false;
            this.useDefaultParameterFile.ToolTip = "";
            this.useDefaultParameterFile.UseVisualStyleBackColor = false;
            this.useDefaultParameterFile.CheckedChanged += new System.EventHandler(this.defaultParameterFile_CheckedChanged);
            // 
            // calibrationFile
            // 
            this.calibrationFile.BackColor = System.Drawing.Color.White;
            this.calibrationFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calibrationFile.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelControl;
            this.calibrationFile.ConsoleFontStyle = ElveZa.FontStyleType.PanelTitleText;
            this.calibrationFile.DecimalPlaces = 2;
            this.calibrationFile.Exclusive = false;
            resources.ApplyResources(this.calibrationFile, "calibrationFile");
            this.calibrationFile.ForeColor = System.Drawing.Color.SlateGray;
            this.calibrationFile.HasError = false;
            this.calibrationFile.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.String;
            this.calibrationFile.InvariantText = "";
            this.calibrationFile.IsSimpleText = true;
            this.calibrationFile.Name = "calibrationFile";
            this.calibrationFile.OffIsZero = false;
            this.calibrationFile.Offline = false;
            this.calibrationFile.ToolTip = "";
            this.calibrationFile.ValidationElement = null;
            this.calibrationFile.ValidationSchema = null;
            this.calibrationFile.ValidationXPath = null;
            this.calibrationFile.Value = 0F;
            this.calibrationFile.Leave += new System.EventHandler(this.calibrationFile_Leave);
            this.calibrationFile.Validating += new System.ComponentModel.CancelEventHandler(this.calFile_Validating);
            this.calibrationFile.TextChanged += new System.EventHandler(this.calibrationFile_TextChanged);
            // 
            // tuneFileLabel
            // 
            this.tuneFileLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.tuneFileLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.tuneFileLabel.ConsoleFontStyle = ElveZa.FontStyleType.PanelTitleText;
            this.tuneFileLabel.DecimalPlaces = -1;
            this.tuneFileLabel.Exclusive = false;
            resources.ApplyResources(this.tuneFileLabel, "tuneFileLabel");
            this.tuneFileLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.tuneFileLabel.Name = "tuneFileLabel";
            this.tuneFileLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalString;
            this.tuneFileLabel.Offline = false;
            this.tuneFileLabel.WordWrap = false;
            // 
            // browse
            // 
            this.browse.BackColor = System.Drawing.Color.GreenYellow;
            this.browse.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.browse.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
            this.browse.Exclusive = false;
            resources.ApplyResources(this.browse, "browse");
            this.browse.ForeColor = System.Drawing.Color.Black;
            this.browse.HasError = false;
            this.browse.Name = "browse";
            this.browse.Offline = false;
            this.browse.Tag = "cal";
            this.browse.ToolTip = "";
            this.browse.UseVisualStyleBackColor = false;
            this.browse.Click += new System.EventHandler(this.browseDialog_Click);
            // 
            // browseFile
            // 
            this.browseFile.BackColor = System.Drawing.Color.GreenYellow;
            this.browseFile.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.browseFile.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
            this.browseFile.Exclusive = false;
            resources.ApplyResources(this.browseFile, "browseFile");
            this.browseFile.ForeColor = System.Drawing.Color.Black;
            this.browseFile.HasError = false;
            this.browseFile.Name = "browseFile";
            this.browseFile.Offline = false;
            this.browseFile.Tag = "tune";
            this.browseFile.ToolTip = "";
            this.browseFile.UseVisualStyleBackColor = false;
            this.browseFile.Click += new System.EventHandler(this.browseDialog_Click);
            // 
            // parameterFile
            // 
            this.parameterFile.BackColor = System.Drawing.Color.White;
            this.parameterFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.parameterFile.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelControl;
            this.parameterFile.ConsoleFontStyle = ElveZa.FontStyleType.PanelTitleText;
            this.parameterFile.DecimalPlaces = 2;
            this.parameterFile.Exclusive = false;
            resources.ApplyResources(this.parameterFile, "parameterFile");
            this.parameterFile.ForeColor = System.Drawing.Color.SlateGray;
            this.parameterFile.HasError = false;
            this.parameterFile.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.String;
            this.parameterFile.InvariantText = "";
            this.parameterFile.IsSimpleText = true;
            this.parameterFile.Name = "parameterFile";
            this.parameterFile.OffIsZero = false;
            this.parameterFile.Offline = false;
            this.parameterFile.ToolTip = "";
            this.parameterFile.ValidationElement = null;
            this.parameterFile.ValidationSchema = null;
            this.parameterFile.ValidationXPath = null;
            this.parameterFile.Value = 0F;
            this.parameterFile.Leave += new System.EventHandler(this.parameterFile_Leave);
            this.parameterFile.Validating += new System.ComponentModel.CancelEventHandler(this.tuneFile_Validating);
            this.parameterFile.TextChanged += new System.EventHandler(this.parameterFile_TextChanged);
            // 
            // calibratePanel
            // 
            this.calibratePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.calibratePanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.DarkPanel;
            this.calibratePanel.ConsoleFontStyle = ElveZa.FontStyleType.PanelTitleText;
            this.calibratePanel.Controls.Add(this.consoleLabel9);
            this.calibratePanel.Controls.Add(this.groupBox3);
            this.calibratePanel.Controls.Add(this.referenceFile);
            this.calibratePanel.Controls.Add(this.referenceFileLabel);
            this.calibratePanel.Exclusive = false;
            resources.ApplyResources(this.calibratePanel, "calibratePanel");
            this.calibratePanel.ForeColor = System.Drawing.Color.SlateGray;
            this.calibratePanel.Name = "calibratePanel";
            this.calibratePanel.Offline = false;
            this.calibratePanel.RoundedCorners = true;
            // 
            // consoleLabel9
            // 
            this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.DarkPanel;
            this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.PanelTitleText;
            this.consoleLabel9.DecimalPlaces = -1;
            this.consoleLabel9.Exclusive = false;
            resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
            this.consoleLabel9.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel9.Name = "consoleLabel9";
            this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalString;
            this.consoleLabel9.Offline = false;
            this.consoleLabel9.WordWrap = false;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.groupBox3.ConsoleBackStyle = ElveZa.BackgroundStyleType.DarkPanel;
            this.groupBox3.ConsoleFontStyle = ElveZa.FontStyleType.PanelTitleText;
            this.groupBox3.Controls.Add(this.consoleLabel4);
            this.groupBox3.Controls.Add(this.consoleLabel3);
            this.groupBox3.Controls.Add(this.consoleLabel2);
            this.groupBox3.Controls.Add(this.consoleLabel1);
            this.groupBox3.Controls.Add(this.fastSpeed);
            this.groupBox3.Controls.Add(this.slowSpeed);
            this.groupBox3.Controls.Add(this.slowSpeedLabel);
            this.groupBox3.Controls.Add(this.fastSpeedLabel);
            this.groupBox3.Controls.Add(this.endMass);
            this.groupBox3.Controls.Add(this.lowMassLabel);
            this.groupBox3.Controls.Add(this.highMassLabel);
            this.groupBox3.Controls.Add(this.startMass);
            this.groupBox3.Controls.Add(this.calibrationDefaultsButton);
            this.groupBox3.Exclusive = false;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.ForeColor = System.Drawing.Color.SlateGray;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Offline = false;
            this.groupBox3.TabStop = false;
            this.groupBox3.ToolTip = "";
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.DarkPanel;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.PanelTitleText;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalString;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.DarkPanel;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.PanelTitleText;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.ForeColor = System.Drawing.Color.SlateGray;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
        }

        #endregion
    }
}
