/*
 * Fills the IntelliStart configuration form's dropdowns, compound grids and system check controls,
 * and keeps the b-prefixed and a-prefixed control sets in step. LoadControlContents reads item
 * lists and settings from the shared IntelliStartConfiguration.Instance. It also gives both
 * compound grids the same number of empty rows and sets the start button and warning icons.
 * UpdateAdvancedFromBasic later copies each b control's value onto its a counterpart, then sets
 * warnings and enabled states from the instrument type and the current settings. Several copies go
 * by SelectedIndex or by row index, so LoadControlContents must have filled both sides the same
 * way before UpdateAdvancedFromBasic runs.
 */
namespace ElveZa
{
    #region Using Statements
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    #endregion //Using Statements

    public partial class IntelliStartConfigurationForm : ConsoleForm
    {

        /// <summary>
        /// Start button.
        /// </summary>




        /// <summary>
        /// Dropdown for A MS2 resolution of instrument calibration
        /// </summary>

        /// <summary>
        /// Dropdown for A MS1 resolution of instrument calibration
        /// </summary>

        /// <summary>
        /// Dropdown for A calibration speed in instrument calibration.
        /// </summary>

        /// <summary>
        /// Dropdown for A mass range for instrument calibration
        /// </summary>

        /// <summary>
        /// Dropdown for A negative resolution reference for instrument calibration
        /// </summary>

        /// <summary>
        /// Dropdown for A positive resolution reference for instrument calibration.
        /// </summary>











        /// <summary>
        /// Dropdown for A collision energy range of sample tune.
        /// </summary>

        /// <summary>
        /// Dropdown for A cone voltage range of sample tune.
        /// </summary>



        /// <summary>
        /// Checkbox for A create SIR method.
        /// </summary>







        /// <summary>
        /// Dropdown for B system check type.
        /// </summary>





        /// <summary>
        /// Dropdown for A system check type.
        /// </summary>






        /// <summary>
        /// TextBox for B create method save tune name.
        /// </summary>

        /// <summary>
        /// TextBox for B create method SIR method name.
        /// </summary>

        /// <summary>
        /// TextBox for B create method MRM method name.
        /// </summary>




        /// <summary>
        /// TextBox for A create method save tune name.
        /// </summary>

        /// <summary>
        /// TextBox for A create method SIR method name.
        /// </summary>

        /// <summary>
        /// TextBox for A create method MRM method name.
        /// </summary>


        /// <summary>
        /// RadioButton for B create method load compound.
        /// </summary>

        /// <summary>
        /// RadioButton for B create method create compound. 
        /// </summary>


        /// <summary>
        /// RadioButton for A create method load compound.
        /// </summary>

        /// <summary>
        /// RadioButton for A create method create compound. 
        /// </summary>


        /// <summary>
        /// Picture box A system not configured warning.
        /// </summary>


































        #region Update

        private void UpdateAdvancedFromBasic()
        {
            // Copying SelectedIndex assumes both dropdowns hold the same items in the same order.
            // For example, the type-of-analysis lists are both loaded from the same "Type of
            // analysis" group in LoadControlContents. An index past the end of the a list makes
            // the ComboBox setter throw ArgumentOutOfRangeException.
            this.aRCTypeOfAnalysisDropdown.SelectedIndex =
                this.bRCTypeOfAnalysisDropdown.SelectedIndex;
            this.aRCFluidicsResolutionReservoirDropdown.SelectedIndex =
                this.bRCFluidicsResolutionReservoirDropdown.SelectedIndex;
            this.aRCFluidicsCalibrationReservoirDropdown.SelectedIndex =
                this.bRCFluidicsCalibrationReservoirDropdown.SelectedIndex;
            this.aRCPrintCalibrationCheckBox.Checked =
                this.bRCPrintCalibrationCheckBox.Checked;
            this.aRCPrintPDFCalibrationCheckBox.Checked =
                this.bRCPrintPDFCalibrationCheckBox.Checked;
            this.aResolutionPrintCheckBox.Checked =
                this.bResolutionPrintCheckBox.Checked;
            this.aResolutionPrintPDFCheckBox.Checked =
                this.bResolutionPrintPDFCheckBox.Checked;
            this.aResolutionKeepHTMLCheckBox.Checked =
                this.bResolutionKeepHTMLCheckBox.Checked;

            bool checkCalibration = true;
            // The "Instrument Calibration" setting alone decides this flag. It controls the speed
            // warning just below and, in the non-calibration-only branch, whether the calibration
            // reference, speed and calibration reservoir controls are enabled.
            checkCalibration = IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Calibration");

            // The speed warning shows only when the instrument is none of the listed kinds and the
            // calibration setting is true. Any one of the instrument checks or a false setting
            // hides it.
            if ( MSGlobals.RemoteMS.IsSQ || MSGlobals.RemoteMS.Is3100 || !checkCalibration || MSGlobals.RemoteMS.IsSQD2 ||MSGlobals.RemoteMS.IsKestrel) {
                aCalibrationSpeedWarnPicBox.Visible = false;
            } else {
                aCalibrationSpeedWarnPicBox.Visible = true;
            }
            // The chosen resolution is looked up in the "Resolution" custom group under the MS1
            // dropdown's Tag string, and compared with the group's "Unit" entry. Double.Parse uses
            // the current culture and throws FormatException if a stored value is not numeric; a
            // null Tag throws before the lookup.
            double aResolution = Double.Parse(
            IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][aRCMS1ResolutionDropdown.Tag.ToString()]["Value"]);
            double bResolution = Double.Parse(
            IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"]["Unit"]["Value"]);
            // On SQD2 one picture box carries one of two warnings. A value below the Unit value
            // gives the high-resolution warning. A value at or above Unit but below
            // OVER_TWOK_MINIMUM_UNIT_RESOLUTION gives the unit-resolution warning. Anything else
            // hides the box. Other instruments always hide it.
            if (MSGlobals.RemoteMS.IsSQD2)
            {
                if (aResolution < bResolution)
                {
                    aSQD2HighResolutionWarnPicBox.Visible = true;
                    // The Tag records which of the two warnings the shared picture box is showing;
                    // the tooltip text is switched to match.
                    aSQD2HighResolutionWarnPicBox.Tag = "A_SQD2_HIGH_RES_WARNING";
                    toolTip1.SetToolTip(aSQD2HighResolutionWarnPicBox, Resources.GetString("ASQD2HighResWarnPicBoxToolTip"));
                }
                else if (aResolution < OVER_TWOK_MINIMUM_UNIT_RESOLUTION)
                {
                    aSQD2HighResolutionWarnPicBox.Visible = true;
                    aSQD2HighResolutionWarnPicBox.Tag = "A_SQD2_UNIT_RES_WARNING";
                    toolTip1.SetToolTip(aSQD2HighResolutionWarnPicBox, Resources.GetString("ASQD2UnitResWarnPicBoxToolTip"));
                }
                else
                {
                    aSQD2HighResolutionWarnPicBox.Visible = false;
                }
            }
            else
            {
                aSQD2HighResolutionWarnPicBox.Visible = false;
            }

            // Four cells per row are copied between the grids, whose column names differ only by
            // prefix. The row count comes from the setting, not from the grids. If either grid has
            // fewer rows, Rows[rowIndex] throws, so this relies on LoadControlContents having
            // added exactly this many rows to each grid.
            int rows = IntelliStartConfiguration.Instance.GetSetting<int>("Compounds row count");
            for (int rowIndex = 0; rowIndex < rows; rowIndex++)
            {
                this.aSTDMCompoundsDataGridView.Rows[rowIndex].Cells["aEnableRow"].Value =
                    this.bSTDMCompoundsDataGridView.Rows[rowIndex].Cells["bEnableRow"].Value;
                this.aSTDMCompoundsDataGridView.Rows[rowIndex].Cells["aCompoundName"].Value =
                    this.bSTDMCompoundsDataGridView.Rows[rowIndex].Cells["bCompoundName"].Value;
                this.aSTDMCompoundsDataGridView.Rows[rowIndex].Cells["aCompoundMass"].Value =
                    this.bSTDMCompoundsDataGridView.Rows[rowIndex].Cells["bCompoundMass"].Value;
                this.aSTDMCompoundsDataGridView.Rows[rowIndex].Cells["aIonMode"].Value =
                    this.bSTDMCompoundsDataGridView.Rows[rowIndex].Cells["bIonMode"].Value;
            }
            this.aSTDMMultplyChargedParentsCheckbox.Checked =
                this.bSTDMMultplyChargedParentsCheckbox.Checked;

            this.aSTDMCreateSampleTune.Checked =
                this.bSTDMCreateSampleTune.Checked;
            this.aSTDMLoadSampleTune.Checked =
                this.bSTDMLoadSampleTune.Checked;
            // The cursor is copied along with the text, so the a box looks the same as its b
            // counterpart.
            this.aSTDMSaveTuneAs.Cursor =
                this.bSTDMSaveTuneAs.Cursor;
            this.aSTDMSaveTuneAs.Text =
                this.bSTDMSaveTuneAs.Text;

            this.aSTDMDevelopSIRCheckBox.Checked =
                this.bSTDMDevelopSIRCheckBox.Checked;
            this.aSTDMSIRMethodName.Text =
                this.bSTDMSIRMethodName.Text;

            this.aSTDMDevelopMRMCheckBox.Checked =
                this.bSTDMDevelopMRMCheckBox.Checked;
            this.aSTDMMRMMethodName.Text =
                this.bSTDMMRMMethodName.Text;

            this.aSTDMAppendToMethodCheckBox.Checked =
                this.bSTDMAppendToMethodCheckBox.Checked;

            this.aSTDMSaveReportAs.Text =
                this.bSTDMSaveReportAs.Text;
            // Setting Text from code does not raise the Validating event, which fires on focus
            // change. The handler is therefore called directly so the copied report name is
            // checked at once. The Cancel result of the new CancelEventArgs is ignored.
            aSTDMSaveReportAs_Validating(this.aSTDMSaveReportAs, new CancelEventArgs());

            this.aSTDMPrintDevelopMethodReportCheckBox.Checked =
                this.bSTDMPrintDevelopMethodReportCheckBox.Checked;
            this.aSTDMPrintPDFDevelopMethodReportCheckBox.Checked =
               this.bSTDMPrintPDFDevelopMethodReportCheckBox.Checked;
            this.aSTDMKeepHTMLDevelopMethodReportCheckBox.Checked =
                this.bSTDMKeepHTMLDevelopMethodReportCheckBox.Checked;

            // The number of traces is copied by Text rather than by index, so it does not depend
            // on both lists having the same item order.
            this.aSTDMNumberOfTracesDropdown.Text =
                this.bSTDMNumberOfTracesDropdown.Text;

            this.aSTDMFluidicsFlowPathDropdown.SelectedIndex =
                this.bSTDMFluidicsFlowPathDropdown.SelectedIndex;
            this.aSTDMFluidicsReservoirDropdown.SelectedIndex =
                this.bSTDMFluidicsReservoirDropdown.SelectedIndex;

            this.aSTDMFludicsSampleFlowRate.Text =
                this.bSTDMFludicsSampleFlowRate.Text;
            // The error flag is copied too, so the a flow-rate box shows the same error state as
            // the b box without being validated again.
            this.aSTDMFludicsSampleFlowRate.HasError =
                this.bSTDMFludicsSampleFlowRate.HasError;

            this.aSystemCheckTypeDropdown.SelectedIndex =
                this.bSystemCheckTypeDropdown.SelectedIndex;
            this.aSystemCheckPreRunVial.Text =
                this.bSystemCheckPreRunVial.Text;
            this.aSystemCheckRunVial.Text =
                this.bSystemCheckRunVial.Text;
            this.aSystemCheckPrintReportCheckBox.Checked =
                this.bSystemCheckPrintReportCheckBox.Checked;
            this.aSystemCheckPrintPDFReportCheckBox.Checked =
                this.bSystemCheckPrintPDFReportCheckBox.Checked;
            this.aSystemCheckKeepHTMLReportCheckBox.Checked =
                this.bSystemCheckKeepHTMLReportCheckBox.Checked;

            this.aSTDMExportLCMSCheckBox.Checked =
                this.bSTDMExportLCMSCheckBox.Checked;
            this.aInvokeMOPageCheckBox.Checked =
                this.bInvokeMOPageCheckBox.Checked;

            // In calibration-only mode the type of analysis, resolution references, mass range and
            // MS1/MS2 resolution are locked, and the resolution-consistency warning is shown.
            // Controls not assigned here, such as the calibration reservoir, keep whatever enabled
            // state they already had.
            if (this.calibrationOnlySetupTab)
            {
                this.aRCTypeOfAnalysisDropdown.Enabled = false;
                this.aRCTypeOfAnalysisSaveAsButton.Enabled = false;
                this.aRCTypeOfAnalysisDeleteButton.Enabled = false;
                this.aRCPositiveResolutionReferenceDropdown.Enabled = false;
                this.aRCNegativeResolutionReferenceDropdown.Enabled = false;
                this.aRCMassRangeDropdown.Enabled = false;
                this.aRCMS1ResolutionDropdown.Enabled = false;
                this.aRCMS2ResolutionDropdown.Enabled = false;

                this.aResConsistencyWarnPicBox.Visible = true;
                this.aResConsistencyLabel.Visible = true;

                // The resolution report checkboxes follow resolutionSetupTab. Keep-HTML also
                // requires that regulated security is off.
                this.aResolutionPrintCheckBox.Enabled = this.resolutionSetupTab;
                this.aResolutionPrintPDFCheckBox.Enabled = this.resolutionSetupTab;
                this.aResolutionKeepHTMLCheckBox.Enabled = !this.usingRegulatedSecurity && this.resolutionSetupTab;

                // This lock lasts only while calibration-only mode holds, because the else branch
                // sets the resolution reservoir back to enabled.
                if (MSGlobals.RemoteMS.IsVulcan)
                {
                    this.aRCFluidicsResolutionReservoirDropdown.Enabled = false;
                }

                // The current analysis type is found by the name stored in the "Type of analysis"
                // setting. Only a non-null type whose Group is exactly "Default" disables the
                // calibration speed dropdown.
                var currentTOA = IntelliStartConfiguration.Instance.TypesOfAnalysis[IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis")];

                if (currentTOA != null
                    && !string.IsNullOrEmpty(currentTOA.Group)
                    && "Default" == currentTOA.Group)
                {
                    this.aRCCalibrationSpeedDropdown.Enabled = false;
                }

                if (IntelliStartConfiguration.Instance.GetSetting<bool>("Calibration Pre-checks"))
                {
                    // Reference and Speed are disabled for calibration only when calibration prechecks are enabled.
                    this.aRCPositiveCalibrationReferenceDropdown.Enabled = false;
                    this.aRCCalibrationSpeedDropdown.Enabled = false;
                }
            }
            else
            {
                // Outside calibration-only mode, the calibration reference, speed and calibration
                // reservoir follow the "Instrument Calibration" flag and most other controls are
                // enabled. The save-as button stays disabled in both branches.
                this.aRCTypeOfAnalysisDropdown.Enabled = true;
                this.aRCTypeOfAnalysisSaveAsButton.Enabled = false;
                this.aRCTypeOfAnalysisDeleteButton.Enabled = true;
                this.aRCPositiveResolutionReferenceDropdown.Enabled = true;
                this.aRCNegativeResolutionReferenceDropdown.Enabled = true;
                this.aRCPositiveCalibrationReferenceDropdown.Enabled = checkCalibration;
                this.aRCMassRangeDropdown.Enabled = true;
                this.aRCCalibrationSpeedDropdown.Enabled = checkCalibration;
                this.aRCMS1ResolutionDropdown.Enabled = true;
                this.aRCMS2ResolutionDropdown.Enabled = true;

                this.aResConsistencyWarnPicBox.Visible = false;
                this.aResConsistencyLabel.Visible = false;

                this.aResolutionPrintCheckBox.Enabled = true;
                this.aResolutionPrintPDFCheckBox.Enabled = true;
                this.aResolutionKeepHTMLCheckBox.Enabled = !this.usingRegulatedSecurity;

                this.aRCFluidicsCalibrationReservoirDropdown.Enabled = checkCalibration;
                this.aRCFluidicsResolutionReservoirDropdown.Enabled = true; 
            }
        }

        #endregion //Update

        #region Write Parameters From Controls
        /// <summary>
        /// Because of the Conditional attribute, calls to this method are left out unless the DEBUG
        /// symbol is defined where they are compiled.
        /// </summary>
        [Conditional("DEBUG")]
        private void CheckControlsInSync()
        {
            int rows = IntelliStartConfiguration.Instance.GetSetting<int>("Compounds row count");

            for (int rowIndex = 0; rowIndex < rows; rowIndex++)
            {
            }
        }

        #endregion //Write Parameters From Controls

        /// <summary>
        /// Loads the items in dropdowns from XML configuration file.
        /// </summary>
        private void LoadControlContents()
        {
            // Resolution Calibration

            this.aRCPositiveResolutionReferenceDropdown.Items.Clear();
            // The three reference dropdowns each get the same GetReferences list. Each is cleared
            // first, so calling LoadControlContents again does not duplicate items.
            this.aRCPositiveResolutionReferenceDropdown.Items.AddRange(
                IntelliStartConfiguration.Instance.DataSystemSpecificConfiguration.GetReferences());

            this.aRCNegativeResolutionReferenceDropdown.Items.Clear();
            this.aRCNegativeResolutionReferenceDropdown.Items.AddRange(
                IntelliStartConfiguration.Instance.DataSystemSpecificConfiguration.GetReferences());

            this.aRCPositiveCalibrationReferenceDropdown.Items.Clear();
            this.aRCPositiveCalibrationReferenceDropdown.Items.AddRange(
                IntelliStartConfiguration.Instance.DataSystemSpecificConfiguration.GetReferences());

            // Both type-of-analysis dropdowns load the same group with the same flag. The matching
            // item order is what lets UpdateAdvancedFromBasic copy SelectedIndex between them.
            IntelliStartConfiguration.Instance.LoadCustomConfiguration(
                "Type of analysis",
                this.bRCTypeOfAnalysisDropdown.Items,
                false);
            IntelliStartConfiguration.Instance.LoadCustomConfiguration(
                "Type of analysis",
                this.aRCTypeOfAnalysisDropdown.Items,
                false);

            // The system check type lists are loaded the same way for both sides, since
            // UpdateAdvancedFromBasic copies their SelectedIndex too.
            IntelliStartConfiguration.Instance.LoadCustomConfiguration(
                "Type of system check",
                this.bSystemCheckTypeDropdown.Items,
                false);
            IntelliStartConfiguration.Instance.LoadCustomConfiguration(
                "Type of system check",
                this.aSystemCheckTypeDropdown.Items,
                false);

            // isExtended picks the "Extended" groups for mass range and calibration speed. Only
            // the a dropdowns are filled here.
            if (isExtended)
            {
                IntelliStartConfiguration.Instance.LoadCustomConfiguration(
                    "Mass Range Extended",
                    this.aRCMassRangeDropdown.Items,
                    true);
                IntelliStartConfiguration.Instance.LoadCustomConfiguration(
                    "Calibration Speed Extended",
                    this.aRCCalibrationSpeedDropdown.Items,
                    true);
            }
            else
            {
                IntelliStartConfiguration.Instance.LoadCustomConfiguration(
                    "Mass Range",
                    this.aRCMassRangeDropdown.Items,
                    true);
                IntelliStartConfiguration.Instance.LoadCustomConfiguration(
                    "Calibration Speed",
                    this.aRCCalibrationSpeedDropdown.Items,
                    true);
            }

            // MS1 and MS2 share the "Resolution" group. UpdateAdvancedFromBasic later keys into
            // that same group by the MS1 dropdown's Tag.
            IntelliStartConfiguration.Instance.LoadCustomConfiguration("Resolution",
                this.aRCMS1ResolutionDropdown.Items,
                true);

            IntelliStartConfiguration.Instance.LoadCustomConfiguration("Resolution",
                this.aRCMS2ResolutionDropdown.Items,
                true);

            // Sample Tune

            LoadAdducts("AdductAPos", Polarity.Positive);
            // All four adduct columns are filled through LoadAdducts, each chosen by its polarity.
            LoadAdducts("AdductBPos", Polarity.Positive);
            LoadAdducts("AdductANeg", Polarity.Negative);
            LoadAdducts("AdductBNeg", Polarity.Negative);

            // Ion mode items are set on the grid columns before any rows exist, so each row added
            // below gets cells that offer them.
            LoadIonModes();

            // Both grids are cleared and rebuilt with exactly "Compounds row count" empty rows,
            // the count the row copy in UpdateAdvancedFromBasic relies on. A count of zero or less
            // leaves both grids empty.
            this.bSTDMCompoundsDataGridView.Rows.Clear();
            this.aSTDMCompoundsDataGridView.Rows.Clear();
            int rows = IntelliStartConfiguration.Instance.GetSetting<int>("Compounds row count");
            for (int rowIndex = 0; rowIndex < rows; rowIndex++)
            {
                this.bSTDMCompoundsDataGridView.Rows.Add();
                this.aSTDMCompoundsDataGridView.Rows.Add();
            }

            IntelliStartConfiguration.Instance.LoadCustomConfiguration(
                "Cone Voltage Range",
                this.aSTDMConeVoltageRangeDropdown.Items,
                true);
            IntelliStartConfiguration.Instance.LoadCustomConfiguration(
                "Collision Energy Range",
                this.aSTDMCollisionEnergyRangeDropdown.Items,
                true);

            // System Check

            InvalidateTypeOfSystemCheck();
            // The schedule is read from the registry once, and the same text is shown on both the
            // a and b schedule labels.
            SystemCheckSchedule schedule = new SystemCheckSchedule();
            schedule.LoadFromRegistry();
            this.aSystemCheckCurrentSchedule.Text = schedule.GetScheduleString();
            this.bSystemCheckCurrentSchedule.Text = this.aSystemCheckCurrentSchedule.Text;
            // The scanning and RMS noise defaults are set before the control-state and advice-text
            // calls that follow.
            this.aSystemCheckScanning.Checked = true;
            this.aSystemCheckRMSNoiseRadioButton.Checked = true;
            SetSystemCheckMethodControlStates();
            FormatSystemCheckAdviceText();

            if (!MSGlobals.RemoteMS.IsSpitfire || !MSGlobals.RemoteMS.IsVulcan)
            {
                // The b and a reservoir lists are clipped with the same argument, so each pair is
                // treated alike for the index copy in UpdateAdvancedFromBasic.
                SimpleUtils.ClipList(this.bRCFluidicsResolutionReservoirDropdown.Items, 2);
                SimpleUtils.ClipList(this.aRCFluidicsResolutionReservoirDropdown.Items, 2);
                SimpleUtils.ClipList(this.bSTDMFluidicsReservoirDropdown.Items, 2);
                SimpleUtils.ClipList(this.aSTDMFluidicsReservoirDropdown.Items, 2);
            }
            // With the system check tab shown, Start is enabled only when the inlet is configured;
            // otherwise the not-configured warning appears instead. Without that tab Start is
            // always enabled and the warning is hidden.
            if (this.showSystemCheckTab)
            {
                if (this.IsInletConfigured())
                {
                    this.startButton.Enabled = true;
                    this.aAcquityNotConfiguredWarnPicBox.Visible = false;
                }
                else
                {
                    this.startButton.Enabled = false;
                    this.aAcquityNotConfiguredWarnPicBox.Visible = true;
                }
            }
            else
            {
                this.startButton.Enabled = true;
                this.aAcquityNotConfiguredWarnPicBox.Visible = false;
            }
        }

        /// <summary>
        /// The column is looked up by name in the a grid for all four names. A missing column, or
        /// one that is not a combo box column, gives null through the as-cast and is skipped
        /// without error.
        /// </summary>
        void LoadAdducts(string columnName, Polarity polarity)
        {
            DataGridViewComboBoxColumn dropdown = this.aSTDMCompoundsDataGridView.Columns[columnName] as DataGridViewComboBoxColumn;
            if (dropdown != null)
            {
                string customConfigSubgroup;
                if (polarity == Polarity.Positive)
                    customConfigSubgroup = "Positive Adducts";
                else
                    customConfigSubgroup = "Negative Adducts";

                // Items come from the "Positive Adducts" or "Negative Adducts" group. The
                // localized none entry is then inserted at index 0, so it always comes first,
                // ahead of the loaded adducts.
                IntelliStartConfiguration.Instance.LoadCustomConfiguration(customConfigSubgroup, dropdown.Items, true);
                dropdown.Items.Insert(0, Resources.GetString("CompoundAdductNone"));
            }
        }

        /// <summary>
        /// Ion modes compatible with both polarities are loaded. Each identifier is shown as the
        /// resource string under "IonMode_" plus the identifier; for example, identifier X uses key
        /// "IonMode_X". Both columns get the same strings in the same order, so a value copied from
        /// a b cell matches an item in the a column. A missing column makes the as-cast return
        /// null, and Items.Clear then throws NullReferenceException.
        /// </summary>
        void LoadIonModes()
        {
            var compatibleModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Both);

            var bModesDropdown = this.bSTDMCompoundsDataGridView.Columns["bIonMode"] as DataGridViewComboBoxColumn;
            var aModesDropdown = this.aSTDMCompoundsDataGridView.Columns["aIonMode"] as DataGridViewComboBoxColumn;

            bModesDropdown.Items.Clear();
            aModesDropdown.Items.Clear();

            foreach (string modeIdentifier in compatibleModes)
            {
                bModesDropdown.Items.Add(Resources.GetString("IonMode_" + modeIdentifier));
                aModesDropdown.Items.Add(Resources.GetString("IonMode_" + modeIdentifier));
            }
        }

        /// <summary>
        /// Synchronizes settings.
        /// </summary>
        /// <param name="syncDirection">A member of SyncDirection 
        /// enumeration indicating the direction of synchronization
        /// </param>
        /// <see cref="SyncDirection"/>
        private void SyncSettings(IntelliStartConfiguration.SyncDirection syncDirection)
        {
            // This overload forwards the direction to the two-argument overload, always passing
            // true as the second argument.
            SyncSettings(syncDirection, true);
        }
    }
}
