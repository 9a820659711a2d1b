/*
 * Declares one part of a Windows Forms dialog derived from ConsoleForm. It holds private constants
 * for file extensions, limits and a default flow rate, and the control fields that make up its tab
 * pages, panels, group boxes and two compound grids. It also holds bool, int and string state
 * fields and a Dispose override, which is the one method in this part. Dispose releases the
 * components container before calling the base class. Every field here keeps its C# default
 * (false, 0 or null) until other code assigns it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security;
using System.Xml.XPath;
using System.Xml.Xsl;
using ElveZa;
using MassLynxSecurity;
using Crownwood.DotNetMagic.Controls;

namespace ElveZa
{
    public partial class IntelliStartConfigurationForm : ConsoleForm
    {
        /// <summary>
        /// Default compound row count of 4; as a private const it is fixed at compile time and
        /// visible only inside this class.
        /// </summary>
        private const int DEFAULT_COMPOUNDS_ROW_COUNT = 4;
        /// <summary>
        /// Cap of 260 for file-name length, the same figure as the classic Windows MAX_PATH limit.
        /// </summary>
        private const int MAX_FILENAME_LENGTH = 260;
        /// <summary>
        /// Number of tuning masses, 4; it equals DEFAULT_COMPOUNDS_ROW_COUNT only by value, so
        /// changing one constant leaves the other untouched.
        /// </summary>
        private const int TOTAL_TUNING_MASSES = 4;
        /// <summary>
        /// Threshold of 0.85 held as a double, name kept as it stands; values computed in floating
        /// point can land just under or over it.
        /// </summary>
        private const double OVER_TWOK_MINIMUM_UNIT_RESOLUTION = 0.85;
        /// <summary>
        /// Each extension constant carries its leading dot, so it is appended straight to a base
        /// name: "tune" + TuneFileExtension gives "tune.ipr", with no extra separator needed.
        /// </summary>
        private const string TuneFileExtension = ".ipr";
        private const string CalFileExtension = ".cal";
        private const string ExpFileExtension = ".exp";
        /// <summary>
        /// Reports use ".xml"; ordinary string comparison of extensions is case-sensitive, so
        /// ".XML" would not match this constant unless a case-insensitive comparer is used.
        /// </summary>
        private const string ReportFileExtension = ".xml";
        /// <summary>
        /// Default fluidics flow rate of 10, written with the d suffix so the constant is a double
        /// rather than an int; the name is spelled as it stands.
        /// </summary>
        private const double defaultFludicsFlowRate = 10d;

        #region Designer generated code

        /// <summary>
        /// Follows the Dispose(bool) pattern: disposing is true when reached through Dispose() and
        /// false from a finalizer, where other managed objects must not be touched, so the
        /// container is released only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null when nothing was created for it, so this check keeps Dispose
            // from throwing a NullReferenceException in that case.
            if (disposing && components != null)
            {
                // Disposing the container disposes every component that was added to it, in one
                // call.
                components.Dispose();
            }
            // base.Dispose runs last so the base form cleans up after this class's components are
            // gone; dropping this call would skip the base class cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls prefixed aSystemCheck and bSystemCheck use matching suffixes (RunVial,
        /// PreRunVial, PrintReportCheckBox and others), so a control on one side usually has a
        /// same-suffix twin on the other.
        /// </summary>
        private ConsoleLabel aSystemCheckVolumeLabel;
        private ConsoleLabel aSystemCheckVialLabel;
        private ConsoleLabel aSystemCheckNumberLabel;

        /// <summary>
        /// These text boxes are public, unlike most controls here, so other classes can read and
        /// write them; renaming them or making them private can break code outside this class.
        /// </summary>
        public ConsoleTextBox aSystemCheckRunVolume;
        public ConsoleTextBox aSystemCheckPreRunVolume;

        /// <summary>
        /// Run and pre-run vial boxes are separate controls with their own text; nothing declared
        /// here copies a value from one to the other.
        /// </summary>
        public ConsoleTextBox aSystemCheckRunVial;
        public ConsoleTextBox aSystemCheckPreRunVial;

        public ConsoleTextBox aSystemCheckRunNumber;
        public ConsoleTextBox aSystemCheckPreRunNumber;
        private ConsoleLabel aSystemCheckRunLabel;
        private ConsoleLabel aSystemCheckPreRunLabel;
        /// <summary>
        /// Panel for the bSystemCheck side; aSystemCheckPanel further down is its counterpart.
        /// </summary>
        private ConsolePanel bSystemCheckPanel;

        private ConsoleGroupBox bSystemCheckTypeGroupBox;

        private ConsoleLabel bSystemCheckVialLabel;

        public ConsoleTextBox bSystemCheckRunVial;
        public ConsoleTextBox bSystemCheckPreRunVial;

        private ConsoleLabel bSystemCheckRunLabel;
        private ConsoleLabel bSystemCheckPreRunLabel;

        private ConsoleGroupBox bSystemCheckInjectionsGroupBox;

        /// <summary>
        /// Type dropdown for the bSystemCheck side; the aSystemCheck dropdown also has Save and
        /// Delete buttons (aSystemCheckTypeSaveButton, aSystemCheckTypeDeleteButton), which this
        /// side lacks.
        /// </summary>
        private ConsoleDropdown bSystemCheckTypeDropdown;
        private ConsoleLabel bSystemCheckTypeLabel;

        private ConsoleGroupBox bSystemCheckScheduleGroupBox;

        private ConsoleLabel bSystemCheckCurrentScheduleLabel;
        private ConsoleLabel bSystemCheckCurrentSchedule;
        private ConsoleButton bSystemCheckSetScheduleButton;
        /// <summary>
        /// Each side has a plain print check box plus PDF and keep-HTML check boxes declared
        /// further down; they are independent controls, so nothing here stops any combination of
        /// the three being checked.
        /// </summary>
        private ConsoleCheckBox bSystemCheckPrintReportCheckBox;

        private ConsolePanel aSystemCheckPanel;
        private ConsoleCheckBox aSystemCheckPrintReportCheckBox;

        private ConsoleGroupBox aSystemCheckScheduleGroupBox;

        private ConsoleButton aSystemCheckSetScheduleButton;
        private ConsoleLabel aSystemCheckCurrentSchedule;
        private ConsoleLabel aSystemCheckCurrentScheduleLabel;

        private ConsoleGroupBox aSystemCheckInjectionsGroupBox;

        private ConsoleGroupBox aSystemCheckTypeGroupBox;

        private ConsoleDropdown aSystemCheckTypeDropdown;
        private ConsoleLabel aSystemCheckTypeLabel;
        private ConsoleLabel bSystemCheckCompoundAdviceLabel;
        private ConsoleLabel bSystemCheckRunAdviceLabel;
        private ConsoleLabel aSystemCheckRunAdviceLabel;
        private ConsoleLabel aSystemCheckCompoundAdviceLabel;
        private ConsoleButton aSystemCheckTypeDeleteButton;
        private ConsoleButton aSystemCheckTypeSaveButton;

        /// <summary>
        /// Each acceptance criterion below pairs an enabling check box with one or more text boxes:
        /// setpoint and tolerance, a minimum, or an RSD/SD value. Changing a criterion means
        /// keeping the check box and its boxes in step.
        /// </summary>
        private ConsoleGroupBox aSystemCheckAcceptanceCriteriaGroupBox;

        private ConsoleGroupBox aSystemCheckMethodGroupBox;
        public ConsoleTextBox aSystemCheckTuneMethod;
        private ConsoleButton aSystemCheckTuneMethodBrowseButton;
        private ConsoleLabel aSystemCheckTuneLabel;
        private ConsoleLabel aSystemCheckMSLabel;
        private ConsoleLabel aSystemCheckLCLabel;

        public ConsoleTextBox aSystemCheckMSMethod;
        private ConsoleButton aSystemCheckMSMethodBrowseButton;

        public ConsoleTextBox aSystemCheckLCMethod;
        private ConsoleButton aSystemCheckLCMethodBrowseButton;

        /// <summary>
        /// Two radio buttons, aSystemCheckSIRMRM and aSystemCheckScanning, declared together with
        /// the mass text box and its units label below.
        /// </summary>
        private ConsoleRadioButton aSystemCheckSIRMRM;
        private ConsoleRadioButton aSystemCheckScanning;

        private ConsoleLabel aSystemCheckMassUnitsLabel;

        public ConsoleTextBox aSystemCheckMass;
        private ConsoleLabel aSystemCheckMassLabel;
        private ConsoleCheckBox aSystemCheckRetentionTimeCheckBox;

        /// <summary>
        /// Retention time uses two boxes, setpoint and tolerance, sharing one units label.
        /// </summary>
        public ConsoleTextBox aSystemCheckRetentionTimeSetpoint;

        public ConsoleTextBox aSystemCheckRetentionTimeTolerance;
        private ConsoleLabel aSystemCheckRetentionTimeUnitsLabel;
        private ConsoleLabel aSystemCheckToleranceLabel;
        private ConsoleLabel aSystemCheckSetpointLabel;

        public ConsoleTextBox aSystemCheckPeakWidthTolerance;

        public ConsoleTextBox aSystemCheckPeakWidthSetpoint;
        private ConsoleCheckBox aSystemCheckPeakWidthCheckBox;

        public ConsoleTextBox aSystemCheckPeakHeightMinimum;
        private ConsoleCheckBox aSystemCheckPeakHeightCheckBox;

        public ConsoleTextBox aSystemCheckPeakAreaMinimum;
        private ConsoleLabel aSystemCheckPeakWidthUnitsLabel;
        private ConsoleCheckBox aSystemCheckPeakAreaCheckBox;

        public ConsoleTextBox aSystemCheckSignalToNoise;
        private ConsoleCheckBox aSystemCheckSignalToNoiseCheckBox;

        /// <summary>
        /// Noise range start and end are separate text boxes. aSystemCheckP2PNoiseRadioButton and
        /// aSystemCheckRMSNoiseRadioButton select between two noise measures.
        /// </summary>
        public ConsoleTextBox aSystemCheckNoiseEnd;

        public ConsoleTextBox aSystemCheckNoiseStart;
        private ConsoleLabel aSystemCheckNoiseRangeLabel;
        private ConsoleLabel aSystemCheckNoiseRangeToLabel;
        private ConsoleRadioButton aSystemCheckP2PNoiseRadioButton;
        private ConsoleRadioButton aSystemCheckRMSNoiseRadioButton;

        /// <summary>
        /// Two DataGridView controls hold the compound lists, one per prefix; the grid columns are
        /// declared further down, split by the same a/b prefixes.
        /// </summary>
        private System.Windows.Forms.DataGridView bSTDMCompoundsDataGridView;
        private System.Windows.Forms.DataGridView aSTDMCompoundsDataGridView;

        private ConsoleCheckBox aSTDMMultplyChargedParentsCheckbox;

        private ConsoleTextBox aSTDMLowestFragmentIon;

        private ConsoleTextBox bSTDMSaveReportAs;

        private ConsoleTextBox bSTDMSaveTuneAs;

        private ConsoleTextBox bSTDMSIRMethodName;

        private ConsoleTextBox bSTDMMRMMethodName;

        private ConsoleTextBox aSTDMSaveReportAs;

        private ConsoleTextBox aSTDMSaveTuneAs;

        private ConsoleTextBox aSTDMSIRMethodName;

        private ConsoleTextBox aSTDMMRMMethodName;

        private ConsoleCheckBox bSTDMMultplyChargedParentsCheckbox;

        /// <summary>
        /// Warning, error and help picture boxes are separate controls per condition, so each can
        /// be shown or hidden on its own.
        /// </summary>
        private System.Windows.Forms.PictureBox bMRMtracesHelpPicBox;
        private System.Windows.Forms.PictureBox aMRMtracesHelpPicBox;
        private System.Windows.Forms.PictureBox aLowFragIonWarnPicBox;
        private System.Windows.Forms.PictureBox aLowFragIonErrorPicBox;
        /// <summary>
        /// toolTip1 is the one ToolTip declared here; a ToolTip is a component rather than a
        /// control, so it is not part of any Controls collection.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox aPosAdductASodiumWarnPicBox;
        private System.Windows.Forms.PictureBox aPosAdductBSodiumWarnPicBox;
        private System.Windows.Forms.PictureBox aIllegalFormulaErrorPicBox;
        private System.Windows.Forms.PictureBox bIllegalFormulaErrorPicBox;
        private System.Windows.Forms.PictureBox aCompoundDetailsHelpPicBox;
        private System.Windows.Forms.PictureBox bCompoundDetailsHelpPicBox;
        private ConsoleDropdown aSystemCheckChannelDropdown;
        private ConsoleDropdown aSystemCheckFunctionDropdown;
        private ConsoleCheckBox aSystemCheckPHRSDEnabledCheckBox;
        private ConsoleCheckBox aSystemCheckPARSDEnabledCheckBox;
        private ConsoleCheckBox aSystemCheckRTSDEnabledCheckBox;

        /// <summary>
        /// The RSD/SD edit boxes sit alongside the PHRSD, PARSD and RTSD enable check boxes above,
        /// named as they stand.
        /// </summary>
        public ConsoleTextBox aSystemCheckPeakHeightRSDEdit;

        public ConsoleTextBox aSystemCheckPeakAreaRSDEdit;

        public ConsoleTextBox aSystemCheckRetentionTimeSDEdit;
        private ConsoleLabel aSystemCheckNoiseRatioLabel;
        private ConsoleLabel aSystemCheckFunctionLabel;
        private ConsoleLabel aSystemCheckChannelLabel;
        private ConsoleLabel aSystemCheckPeakHeightRSDLabel;
        private ConsoleLabel aSystemCheckPeakAreaRSDLabel;

        private ConsoleLabel aSystemCheckRTSDLabel;
        /// <summary>
        /// Load and create sample tune radio buttons, one pair per prefix.
        /// </summary>
        private ConsoleRadioButton bSTDMLoadSampleTune;
        private ConsoleRadioButton bSTDMCreateSampleTune;
        private ConsoleRadioButton aSTDMLoadSampleTune;
        private ConsoleRadioButton aSTDMCreateSampleTune;
        private System.Windows.Forms.PictureBox bSTDMOverwriteMethodWarnPicBox;
        private System.Windows.Forms.PictureBox aSTDMOverwriteMethodWarnPicBox;
        /// <summary>
        /// A DataGridViewCheckBoxColumn cell value may be null until set, so code reading it should
        /// not assume a bool. A DataGridViewComboBoxColumn cell accepts only values present in its
        /// items; any other value makes the grid raise DataError.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn aEnableRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn aCompoundName;
        private System.Windows.Forms.DataGridViewTextBoxColumn aCompoundMass;
        /// <summary>
        /// The four adduct columns (AdductAPos, AdductBPos, AdductANeg, AdductBNeg) lack the
        /// lowercase a prefix that the other columns in this set use.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn AdductAPos;
        private System.Windows.Forms.DataGridViewComboBoxColumn AdductBPos;
        private System.Windows.Forms.DataGridViewComboBoxColumn AdductANeg;
        private System.Windows.Forms.DataGridViewComboBoxColumn AdductBNeg;
        private System.Windows.Forms.DataGridViewComboBoxColumn aIonMode;
        private System.Windows.Forms.PictureBox bNewSampleUnavailablePicBox;
        private System.Windows.Forms.PictureBox aNewSampleUnavailablePicBox;
        /// <summary>
        /// The b column set has enable, name, mass and ion-mode columns only, with no adduct
        /// columns.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn bEnableRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn bCompoundName;
        private System.Windows.Forms.DataGridViewTextBoxColumn bCompoundMass;
        private System.Windows.Forms.DataGridViewComboBoxColumn bIonMode;
        private System.Windows.Forms.PictureBox aCalibrationSpeedWarnPicBox;
        private System.Windows.Forms.PictureBox bSTDMExportLCMSWarnPicBox;
        private System.Windows.Forms.PictureBox aSTDMExportLCMSWarnPicBox;
        /// <summary>
        /// Export check boxes on each side pair with the ExportLCMSWarnPicBox pictures declared
        /// just above them.
        /// </summary>
        private ConsoleCheckBox aSTDMExportLCMSCheckBox;
        private ConsoleCheckBox bSTDMExportLCMSCheckBox;
        private ConsoleCheckBox aInvokeMOPageCheckBox;
        private ConsoleCheckBox bInvokeMOPageCheckBox;
        private System.Windows.Forms.PictureBox aDifferentVersionWarnPicBox;
        private ConsoleLabel aSystemCheckPeakHeightMinimumLabel;
        private ConsoleLabel aSystemCheckPeakAreaMinimumLabel;
        private System.Windows.Forms.PictureBox aSystemCheckPeakHeightWarnPicBox;
        private System.Windows.Forms.PictureBox aSystemCheckPeakAreaWarnPicBox;
        private System.Windows.Forms.PictureBox aAcquityNotConfiguredWarnPicBox;
        private System.Windows.Forms.PictureBox aResConsistencyWarnPicBox;
        private ConsoleLabel aResConsistencyLabel;
        private System.Windows.Forms.PictureBox bResConsistencyWarnPicBox;
        private ConsoleLabel bResConsistencyLabel;
        private System.Windows.Forms.PictureBox bEndMassLowPicBox;
        private System.Windows.Forms.PictureBox aEndMassLowPicBox;
        private System.Windows.Forms.PictureBox aInletConfigureWarnPicBox;
        private System.Windows.Forms.PictureBox bInletConfigureWarnPicBox;
        private ConsoleLabel aSTDMFluidicsFlowRateLabel;
        private ConsoleLabel bSTDMFluidicsFlowRateLabel;
        /// <summary>
        /// Sample flow rate text boxes, names spelled as they stand, each with a units label
        /// declared further down.
        /// </summary>
        private ConsoleTextBox bSTDMFludicsSampleFlowRate;
        private ConsoleTextBox aSTDMFludicsSampleFlowRate;
        /// <summary>
        /// These two reference labels are plain System.Windows.Forms.Label instances rather than
        /// ConsoleLabel like the other labels here.
        /// </summary>
        private System.Windows.Forms.Label aRCResolutionReferenceLabel;
        private System.Windows.Forms.Label aRCCalibrationReferenceLabel;
        private ConsoleDropdown aRCFluidicsCalibrationReservoirDropdown;
        private ConsoleLabel aRCFluidicsCalibrationNameLabel;
        private ConsoleLabel aRCFluidicsCalibrationReservoirLabel;
        private ConsoleDropdown bRCFluidicsCalibrationReservoirDropdown;
        private ConsoleLabel bRCFluidicsCalibrationNameLabel;
        private ConsoleLabel bRCFluidicsCalibrationReservoirLabel;
        private ConsoleDropdown aRCPositiveCalibrationReferenceDropdown;
        private ConsoleLabel bSTDMSampleFlowRateUnitLabel;
        private ConsoleLabel aSTDMSampleFlowRateUnitLabel;
        private ConsoleCheckBox aSTDMKeepHTMLDevelopMethodReportCheckBox;
        private ConsoleCheckBox aSTDMPrintPDFDevelopMethodReportCheckBox;
        private ConsoleCheckBox bSTDMPrintPDFDevelopMethodReportCheckBox;
        private ConsoleCheckBox bSTDMKeepHTMLDevelopMethodReportCheckBox;
        private ConsoleCheckBox bRCPrintCalibrationCheckBox;
        private ConsoleCheckBox bResolutionPrintCheckBox;
        /// <summary>
        /// consoleGroupBox1 to consoleGroupBox4 and consoleLabel1 are named only by number, so
        /// their names say nothing of what they hold.
        /// </summary>
        private ConsoleGroupBox consoleGroupBox2;
        private ConsoleGroupBox consoleGroupBox1;
        private ConsoleCheckBox bRCPrintPDFCalibrationCheckBox;
        private ConsoleCheckBox bResolutionPrintPDFCheckBox;
        private ConsoleCheckBox bResolutionKeepHTMLCheckBox;
        private ConsoleLabel consoleLabel1;
        private ConsoleGroupBox consoleGroupBox3;
        private ConsoleCheckBox bSystemCheckPrintPDFReportCheckBox;
        private ConsoleCheckBox bSystemCheckKeepHTMLReportCheckBox;
        private ConsoleGroupBox consoleGroupBox4;
        private ConsoleCheckBox aSystemCheckPrintPDFReportCheckBox;
        private ConsoleCheckBox aSystemCheckKeepHTMLReportCheckBox;
        private ConsoleCheckBox aResolutionPrintPDFCheckBox;
        private ConsoleCheckBox aResolutionPrintCheckBox;
        private ConsoleCheckBox aResolutionKeepHTMLCheckBox;
        private ConsoleCheckBox aRCPrintCalibrationCheckBox;
        private ConsoleCheckBox aRCPrintPDFCalibrationCheckBox;
        private ConsoleLabel bRCTypeOfAnalysis_CalSpeedInfo;
        private ConsoleLabel bRCTypeOfAnalysis_MassRangeInfo;
        private System.Windows.Forms.PictureBox aSQD2HighResolutionWarnPicBox;

        /// <summary>
        /// The container released in Dispose; it is typed as IContainer, so any container
        /// implementation can be held.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.PictureBox logoPictureBox;

        // Window Buttons

        private ConsoleButton cancelButton;

        private ConsoleButton okButton;

        private ConsoleButton helpButton;

        private ConsoleButton advancedButton;

        private ConsoleButton startButton;

        /// <summary>
        /// Starts false until other code sets it.
        /// </summary>
        private bool lockControls;



        private bool advancedMode;

        /// <summary>
        /// The five tab flags all read false until assigned.
        /// </summary>
        private bool showInstrumentSetupTab;
        private bool showMethodDevelopTab;
        private bool showSystemCheckTab;
        private bool calibrationOnlySetupTab;
        private bool resolutionSetupTab;

        /// <summary>
        /// Name spelled as it stands; starts false.
        /// </summary>
        private bool enabelTunePageChangedDialog;

        private bool isExtended;
        private bool isPositiveAdduct;
        private bool usingRegulatedSecurity;
        private bool canRunSequence;
        /// <summary>
        /// hasDecimal and precision start as false and 0. tb is a plain TextBox reference that
        /// starts null, so any member access on it before assignment throws a
        /// NullReferenceException.
        /// </summary>
        private bool hasDecimal;
        private int precision;
        private System.Windows.Forms.TextBox tb;
        /// <summary>
        /// Full-path strings for the system-check tune, LC and MS methods are kept apart from the
        /// aSystemCheckTuneMethod, aSystemCheckLCMethod and aSystemCheckMSMethod text boxes. They
        /// start null, and nothing declared here ties them to those boxes, so the two can hold
        /// different values.
        /// </summary>
        private string systemCheckTuneMethodFullPath;
        private string systemCheckLCMethodFullPath;
        private string systemCheckMSMethodFullPath;

        private ConsoleGroupBox aRCSetupRangeGroupBox;

        // -- Tab variables

        private ConsoleTabControl tabControl;
        /// <summary>
        /// Six Crownwood DotNetMagic TabPage fields in basic and advanced pairs: resolution and
        /// calibration, sample tune and method develop, and system check.
        /// </summary>
        private Crownwood.DotNetMagic.Controls.TabPage basicResolutionAndCalibrationTab;
        private Crownwood.DotNetMagic.Controls.TabPage advancedResolutionAndCalibrationTab;
        private Crownwood.DotNetMagic.Controls.TabPage basicSampleTuneAndMethodDevelopTab;
        private Crownwood.DotNetMagic.Controls.TabPage advancedSampleTuneAndMethodDevelopTab;
        private Crownwood.DotNetMagic.Controls.TabPage basicSystemCheckTab;
        private Crownwood.DotNetMagic.Controls.TabPage advancedSystemCheckTab;

        /// <summary>
        /// Panel for the bRC side, with aRCPanel further down as its counterpart.
        /// </summary>
        private ConsolePanel bRCPanel;

        private ConsoleGroupBox bRCFluidicsGroupBox;

        private ConsoleDropdown bRCFluidicsResolutionReservoirDropdown;
        private ConsoleLabel bRCFluidicsResolutionNameLabel;
        private ConsoleLabel bRCFluidicsResolutionReservoirLabel;

        private ConsoleGroupBox bRCTypeOfAnalysisGroupBox;

        private ConsoleDropdown bRCTypeOfAnalysisDropdown;
        private ConsoleLabel bRCTypeOfAnalysisLabel;

        private ConsolePanel aRCPanel;

        private ConsoleGroupBox aRCTypeOfAnalysisGroupBox;

        /// <summary>
        /// Save-as and delete buttons exist only for the aRC type-of-analysis dropdown, not for the
        /// bRC one.
        /// </summary>
        private ConsoleButton aRCTypeOfAnalysisDeleteButton;
        private ConsoleButton aRCTypeOfAnalysisSaveAsButton;

        private ConsoleDropdown aRCTypeOfAnalysisDropdown;
        private ConsoleLabel aRCTypeOfAnalysisLabel;

        private ConsoleGroupBox aRCFluidicsGroupBox;

        private ConsoleDropdown aRCFluidicsResolutionReservoirDropdown;
        private ConsoleLabel aRCFluidicsResolutionNameLabel;
        private ConsoleLabel aRCFluidicsResolutionReservoirLabel;

        /// <summary>
        /// Target resolution group holding the MS1 and MS2 dropdowns, each with its own label and
        /// units label.
        /// </summary>
        private ConsoleGroupBox aRCTargetResolutionGroupBox;

        private ConsoleLabel aRCMS2ResolutionUnitsLabel;
        private ConsoleLabel aRCMS1ResolutionUnitsLabel;
        private ConsoleLabel aRCMS2ResolutionLabel;
        private ConsoleLabel aRCMS1ResolutionLabel;

        private ConsoleDropdown aRCMS2ResolutionDropdown;
        private ConsoleDropdown aRCMS1ResolutionDropdown;

        /// <summary>
        /// Setup reference group: positive and negative resolution reference dropdowns, plus mass
        /// range and calibration speed dropdowns with units labels.
        /// </summary>
        private ConsoleGroupBox aRCSetupReferenceGroupBox;

        private ConsoleLabel aRCCalibrationSpeedUnitsLabel;
        private ConsoleDropdown aRCCalibrationSpeedDropdown;

        private ConsoleLabel aRCMassRangeUnitsLabel;
        private ConsoleDropdown aRCMassRangeDropdown;

        private ConsoleLabel aRCCalibrationSpeedLabel;
        private ConsoleDropdown aRCNegativeResolutionReferenceDropdown;
        private ConsoleLabel aRCMassRangeLabel;
        private ConsoleDropdown aRCPositiveResolutionReferenceDropdown;
        private ConsoleLabel aRCNegativeReferenceLabel;
        private ConsoleLabel aRCPositiveReferenceLabel;

        /// <summary>
        /// Panel for the bSTDM side, mirroring aSTDMPanel below.
        /// </summary>
        private ConsolePanel bSTDMPanel;
        private ConsoleGroupBox bSTDMFluidicsGroupBox;
        private ConsoleDropdown bSTDMFluidicsFlowPathDropdown;
        private ConsoleDropdown bSTDMFluidicsReservoirDropdown;
        private ConsoleLabel bSTDMFluidicsFlowPathLabel;
        private ConsoleLabel bSTDMFluidicsReservoirLabel;
        private ConsoleGroupBox bSTDMDaughterDetailsGroupBox;
        private ConsoleDropdown bSTDMNumberOfTracesDropdown;
        private ConsoleLabel bSTDMNumberOfTracesLabel;
        private ConsoleGroupBox bSTDMMethodDetailsGroupBox;
        private ConsoleButton bSTDMSaveReportAsBrowseButton;
        private ConsoleButton bSTDMSaveTuneAsBrowseButton;
        private ConsoleLabel bSTDMSaveReportAsLabel;
        private ConsoleLabel bSTDMSaveTuneAsLabel;
        /// <summary>
        /// Develop MRM and SIR check boxes sit beside matching method-name text boxes and browse
        /// buttons declared earlier.
        /// </summary>
        private ConsoleCheckBox bSTDMDevelopMRMCheckBox;
        private ConsoleCheckBox bSTDMDevelopSIRCheckBox;
        private ConsoleCheckBox bSTDMPrintDevelopMethodReportCheckBox;
        private ConsoleCheckBox bSTDMAppendToMethodCheckBox;
        private ConsoleButton bSTDMMRMMethodNameBrowseButton;
        private ConsoleButton bSTDMSIRMethodNameBrowseButton;
        private ConsoleGroupBox bSTDMCompoundDetailsGroupBox;

        private ConsolePanel aSTDMPanel;
        private ConsoleGroupBox aSTDMFluidicsGroupBox;
        private ConsoleDropdown aSTDMFluidicsFlowPathDropdown;
        private ConsoleDropdown aSTDMFluidicsReservoirDropdown;
        private ConsoleLabel aSTDMFluidicsFlowPathLabel;
        private ConsoleLabel aSTDMFluidicsReservoirLabel;
        /// <summary>
        /// The optimisation details group, with its cone voltage and collision energy range
        /// dropdowns, has no bSTDM counterpart among these fields.
        /// </summary>
        private ConsoleGroupBox aSTDMOptimisationDetailsGroupBox;
        private ConsoleLabel aSTDMConeVoltageRangeUnitsLabel;
        private ConsoleLabel aSTDMCollisionEnergyRangeUnitsLabel;
        private ConsoleDropdown aSTDMCollisionEnergyRangeDropdown;
        private ConsoleDropdown aSTDMConeVoltageRangeDropdown;
        private ConsoleLabel aSTDMCollisionEnergyRangeLabel;
        private ConsoleLabel aSTDMConeVoltageRangeLabel;
        private ConsoleGroupBox aSTDMDaughterDetailsGroupBox;
        private ConsoleLabel aSTDMLowestFragmentIonUnitsLabel;
        private ConsoleDropdown aSTDMNumberOfTracesDropdown;
        private ConsoleLabel aSTDMLowestFragmentIonLabel;
        private ConsoleLabel aSTDMNumberOfTracesLabel;
        private ConsoleGroupBox aSTDMMethodDetailsGroupBox;
        private ConsoleButton aSTDMSaveReportAsBrowseButton;
        private ConsoleButton aSTDMSaveTuneAsBrowseButton;
        private ConsoleLabel aSTDMSaveReportAsLabel;
        private ConsoleLabel aSTDMSaveTuneAsLabel;
        private ConsoleCheckBox aSTDMDevelopMRMCheckBox;
        private ConsoleCheckBox aSTDMDevelopSIRCheckBox;
        private ConsoleCheckBox aSTDMPrintDevelopMethodReportCheckBox;
        private ConsoleCheckBox aSTDMAppendToMethodCheckBox;
        private ConsoleButton aSTDMMRMMethodNameBrowseButton;
        private ConsoleButton aSTDMSIRMethodNameBrowseButton;
        private ConsoleGroupBox aSTDMCompoundDetailsGroupBox;
        /// <summary>
        /// aSTDMExcludeLossesButton likewise has no bSTDM counterpart.
        /// </summary>
        private ConsoleButton aSTDMExcludeLossesButton;

#endregion
    }
}
