/*
 * Sets up and drives an IntelliStart configuration dialog that holds two parallel sets of
 * controls: the a-prefixed set is used when advancedMode is true and the b-prefixed set otherwise.
 * The constructor applies security and instrument-specific limits, builds two keyed lookup tables
 * and reads a registry flag. ConfigureDialog must be called before the dialog is used: it stores
 * the tab flags, loads and syncs control contents, adjusts controls per instrument family and then
 * rebuilds the tab pages through SetAdvancedMode. Rebuilding the tabs also copies values between
 * the two control sets, so whichever set is shown matches the one that was edited. The private
 * properties return the control from the active set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;

using Microsoft.Win32;


namespace ElveZa
{
    /// <summary>
    /// Create a new IntelliStart Configuration form
    /// </summary>
    public partial class IntelliStartConfigurationForm : ConsoleForm
    {
        // The default tune end mass is 2048; extended mass range instruments allow up to 3072
        private double endMassLimit = 2048d;
        /// <summary>
        /// Replaces endMassLimit in the constructor when the instrument reports IsSQD2, raising the
        /// upper mass bound from 2048 to 3072.
        /// </summary>
        private double isExtendedEndMassLimit = 3072d;
        /// <summary>
        /// Switched to "Mass Range Extended" in the constructor for IsSQD2 instruments, alongside
        /// the raised mass limit.
        /// </summary>
        private string configurationMassRangeName = "Mass Range";

        private string calibrationSpeedName = "Calibration Speed";

        /// <summary>
        /// Gets a FunctionID primary key in the constructor, so adding a second row with the same
        /// FunctionID throws a ConstraintException instead of creating a duplicate.
        /// </summary>
        private DataTable systemCheckFunctionData = new DataTable("Function Data");
        /// <summary>
        /// Keyed on ChannelID in the constructor, so channel IDs must be unique within this table.
        /// </summary>
        private DataTable systemCheckChannelData = new DataTable("Channel Data");
        private bool firstchar_is_alphabet = true;

        /// <summary>
        /// Constructs a new instance of the IntelliStartConfigurationForm class
        /// </summary>
        public IntelliStartConfigurationForm()
        {
            // Must run before anything else here, because every later step reads or changes
            // designer-created controls.
            InitializeComponent();

            ISecurityProvider SecurityProvider = IntelliStartConfiguration.Instance.DataSystemSpecificConfiguration.SecurityProvider;
            // The regulated-security state needs all three conditions: a provider exists, it uses
            // the light security mode and the current role is 1. The usingRegulatedSecurity flag
            // set here is checked again in UpdateBasicFromAdvanced, so the keep-HTML checkboxes
            // stay disabled when tabs are rebuilt.
            if (SecurityProvider != null && SecurityProvider.UsesSecurityLight && SecurityProvider.CurrentRole == 1)
            {
                usingRegulatedSecurity = true;
                bResolutionKeepHTMLCheckBox.Enabled = false;
                bSTDMKeepHTMLDevelopMethodReportCheckBox.Enabled = false;
                bSystemCheckKeepHTMLReportCheckBox.Enabled = false;
                aResolutionKeepHTMLCheckBox.Enabled = false;
                aSTDMKeepHTMLDevelopMethodReportCheckBox.Enabled = false;
                aSystemCheckKeepHTMLReportCheckBox.Enabled = false;
            }

            // Both tables use the same layout of an integer ID plus a description, and the ID
            // column is made the primary key so rows can be found by ID.
            systemCheckFunctionData.Columns.Add("FunctionID", typeof(int));
            systemCheckFunctionData.Columns.Add("Description", typeof(string));
            systemCheckFunctionData.PrimaryKey = new DataColumn[] { systemCheckFunctionData.Columns["FunctionID"] };

            systemCheckChannelData.Columns.Add("ChannelID", typeof(int));
            systemCheckChannelData.Columns.Add("Description", typeof(string));
            systemCheckChannelData.PrimaryKey = new DataColumn[] { systemCheckChannelData.Columns["ChannelID"] };

            // The key is opened writable under HKLM so a missing value can be seeded below. If the
            // key does not exist, OpenSubKey returns null, nothing is read, and
            // EnableTunePageChangedDialog keeps its field default.
            using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(IntelliStartConfiguration.RegistryLocation, true))
            {
                if (registryKey != null)
                {
                    // The value is cast to string, so it must be stored as a string value. A
                    // missing value reads as null.
                    string enableTunePageChangedDialogValue = (string)registryKey.GetValue("Enable Tune Page Changed Dialog");
                    if (enableTunePageChangedDialogValue == null)
                    {
                        // On first run the value is written as "True" and flushed, so later runs
                        // find it and the dialog starts enabled.
                        registryKey.SetValue("Enable Tune Page Changed Dialog", "True");
                        registryKey.Flush();
                        EnableTunePageChangedDialog = true;
                    }
                    else
                    {
                        // The comparison is exact and case-sensitive: only the text "True" enables
                        // the dialog, and "true" or any other text disables it.
                        EnableTunePageChangedDialog = "True" == enableTunePageChangedDialogValue;
                    }
                }
            }

            // For IsSQD2 instruments, the extended limit is applied to both the field and the
            // maximums of the two mass inputs, so those fields accept up to 3072 instead of 2048.
            // The calibration speed name also switches to its extended form.
            if (MSGlobals.RemoteMS.IsSQD2)
            {
                endMassLimit = isExtendedEndMassLimit;
                configurationMassRangeName = "Mass Range Extended";
                isExtended = true;
                aSTDMLowestFragmentIon.Maximum = (float)isExtendedEndMassLimit;
                aSystemCheckMass.Maximum = (float)isExtendedEndMassLimit;
                calibrationSpeedName = "Calibration Speed Extended";
            }

            //Inform the runner
            IntelliStartRunner.SetIsExtended(isExtended);
        }

        /// <summary>
        /// Notify the dialog if the ion mode is a 
        ///  nanoflow mode
        /// </summary>
        public void SetFluidicsVisibilityFromIonMode()
        {
            // Any ion mode whose text starts with "Nano" (case-sensitive) hides all four fluidics
            // group boxes in both control sets. Any other value shows them again, so the method
            // can be called repeatedly as the mode changes.
            string ionMode = IntelliStartConfiguration.Instance.GetSetting<string>("Ion Mode");
            if (ionMode.StartsWith("Nano"))
            {
                bRCFluidicsGroupBox.Visible = false;
                aRCFluidicsGroupBox.Visible = false;
                bSTDMFluidicsGroupBox.Visible = false;
                aSTDMFluidicsGroupBox.Visible = false;
            }
            else
            {
                bRCFluidicsGroupBox.Visible = true;
                aRCFluidicsGroupBox.Visible = true;
                bSTDMFluidicsGroupBox.Visible = true;
                aSTDMFluidicsGroupBox.Visible = true;
            }
        }

        /// <summary>
        /// Configure the Dialog Booleans that control which tabs are shown at startup in each mode
        /// </summary>
        public void ConfigureDialog(bool canRunSequence, bool showInstrumentSetup, bool resolutionSetup, bool calibrationOnlySetup, bool showMethodDevelop, bool showSystemCheck)
        {
            //If we can run the hardware
            this.canRunSequence = canRunSequence;

            //Show or hide the button based on permissions
            if (canRunSequence)
            {
                // The start button is shown only when the caller says the hardware sequence can
                // run. Otherwise the dialog remains usable for editing settings.
                startButton.Show();
            }
            else
            {
                startButton.Hide();
            }

            //Save the tab display flags
            this.showInstrumentSetupTab = showInstrumentSetup;
            // These flags are read by UpdateTabs, so they must be stored before SetAdvancedMode
            // runs later in this method.
            this.showMethodDevelopTab = showMethodDevelop;
            this.showSystemCheckTab = showSystemCheck;

            //Are we doing the instrument setup as a setup or setup + calibrate
            this.calibrationOnlySetupTab = calibrationOnlySetup;

            // Are we doing the resolution setup as a setup or setup + calibrate
            this.resolutionSetupTab = resolutionSetup;

            //Load the control contents
            LoadControlContents();

            //Store the updated fluid screen values
            SyncSettings(IntelliStartConfiguration.SyncDirection.Load);

            //Reconfigure the form labels with some scope dependant changes
            if (MSGlobals.RemoteMS.IsVulcan)
            {
                // Vulcan instruments show the calibration reservoir controls and the positive
                // calibration reference dropdown in both sets. They also use the
                // resolution-specific reservoir label text.
                bRCFluidicsCalibrationReservoirDropdown.Visible = true;
                bRCFluidicsCalibrationReservoirLabel.Visible = true;
                bRCFluidicsCalibrationNameLabel.Visible = true;
                aRCFluidicsCalibrationReservoirDropdown.Visible = true;
                aRCFluidicsCalibrationReservoirLabel.Visible = true;
                aRCFluidicsCalibrationNameLabel.Visible = true;
                aRCPositiveCalibrationReferenceDropdown.Visible = true;
                aRCCalibrationReferenceLabel.Visible = true;
                bRCFluidicsResolutionReservoirLabel.Text = Resources.GetString("ResolutionReservoirLabel");
                aRCFluidicsResolutionReservoirLabel.Text = Resources.GetString("ResolutionReservoirLabel");
            }
            else if (MSGlobals.RemoteMS.IsSQ || MSGlobals.RemoteMS.Is3100 || MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsKestrel)
            {
                // The SQ, 3100, SQD2 and Kestrel families hide the calibration reservoir controls
                // and the MS2 resolution controls. The calibration reference label stays visible.
                bRCFluidicsCalibrationReservoirDropdown.Visible = false;
                bRCFluidicsCalibrationReservoirLabel.Visible = false;
                bRCFluidicsCalibrationNameLabel.Visible = false;

                aRCFluidicsCalibrationReservoirDropdown.Visible = false;
                aRCFluidicsCalibrationReservoirLabel.Visible = false;
                aRCFluidicsCalibrationNameLabel.Visible = false;


                aRCPositiveCalibrationReferenceDropdown.Visible = false;
                aRCCalibrationReferenceLabel.Visible = true;
                aRCMS2ResolutionLabel.Visible = false;
                aRCMS2ResolutionDropdown.Visible = false;
                aRCMS2ResolutionUnitsLabel.Visible = false;

                //MRM
                // SIR/MRM
                bSTDMDaughterDetailsGroupBox.Visible = false;
                bSTDMNumberOfTracesLabel.Visible = false;
                bSTDMNumberOfTracesDropdown.Visible = false;
                bMRMtracesHelpPicBox.Visible = false;
                // Checkboxes are unchecked before they are hidden, so a hidden MRM or
                // multiply-charged option cannot stay selected and be copied into the other
                // control set.
                bSTDMMultplyChargedParentsCheckbox.Checked = false;
                bSTDMMultplyChargedParentsCheckbox.Visible = false;
                bSTDMDevelopMRMCheckBox.Checked = false;
                bSTDMDevelopMRMCheckBox.Visible = false;
                bSTDMMRMMethodName.Visible = false;
                bSTDMMRMMethodNameBrowseButton.Visible = false;

                aSTDMDaughterDetailsGroupBox.Visible = false;
                aSTDMNumberOfTracesLabel.Visible = false;
                aSTDMNumberOfTracesDropdown.Visible = false;
                aMRMtracesHelpPicBox.Visible = false;
                aSTDMLowestFragmentIonLabel.Visible = false;
                aSTDMLowestFragmentIon.Visible = false;
                aSTDMLowestFragmentIonUnitsLabel.Visible = false;
                aLowFragIonErrorPicBox.Visible = false;
                aSTDMExcludeLossesButton.Visible = false;
                // In the advanced set the lowest-fragment-ion controls and the exclude-losses
                // button are hidden as well as the MRM options. Their checkboxes are likewise
                // cleared before hiding.
                aSTDMMultplyChargedParentsCheckbox.Checked = false;
                aSTDMMultplyChargedParentsCheckbox.Visible = false;
                aSTDMDevelopMRMCheckBox.Checked = false;
                aSTDMDevelopMRMCheckBox.Visible = false;
                aSTDMMRMMethodName.Visible = false;
                aSTDMMRMMethodNameBrowseButton.Visible = false;

                // Optimisation
                this.aSTDOptimisationCEVisible(false);

                // Show SQ spes of SysCheck
                aSystemCheckSIRMRM.Text = Resources.GetString("sysCheckSIRMRM_Label_ACQ-SQD");
            }
            else
            {
                // All other instruments hide the calibration reservoir controls. They then move
                // the reference labels and dropdowns to fixed pixel positions, so the layout
                // closes up around the hidden calibration reference dropdown.
                bRCFluidicsCalibrationReservoirDropdown.Visible = false;
                bRCFluidicsCalibrationReservoirLabel.Visible = false;
                bRCFluidicsCalibrationNameLabel.Visible = false;

                aRCFluidicsCalibrationReservoirDropdown.Visible = false;
                aRCFluidicsCalibrationReservoirLabel.Visible = false;
                aRCFluidicsCalibrationNameLabel.Visible = false;

                aRCResolutionReferenceLabel.Location = new Point(273, 70);
                aRCCalibrationReferenceLabel.Location = new Point(540, 70);
                aRCPositiveReferenceLabel.Location = new Point(22, 20);
                aRCPositiveResolutionReferenceDropdown.Location = new Point(189, 18);
                aRCPositiveCalibrationReferenceDropdown.Location = new Point(457, 18);
                aRCNegativeReferenceLabel.Location = new Point(22, 44);
                aRCNegativeResolutionReferenceDropdown.Location = new Point(189, 42);

                aRCPositiveCalibrationReferenceDropdown.Visible = false;
                aRCCalibrationReferenceLabel.Visible = true;
                // Non-Vulcan instruments use the generic reservoir label text in place of the
                // resolution-specific text.
                bRCFluidicsResolutionReservoirLabel.Text = Resources.GetString("ReservoirLabel");
                aRCFluidicsResolutionReservoirLabel.Text = Resources.GetString("ReservoirLabel");
            }

            //Select the first tab
            tabControl.SelectedIndex = 0;

            //Update whether we are showing an advanced or a basic interface...
            SetAdvancedMode(advancedMode);

            //Show what fluidic controls make sense for this mode
            SetFluidicsVisibilityFromIonMode();

            // When the sequence cannot run, calFlags is forced true so the calibration controls
            // stay editable. Otherwise it follows the "Instrument Calibration" setting. For
            // example, canRunSequence true with the setting false disables the calibration
            // reservoir, print and reference controls in both sets.
            bool calFlags = canRunSequence ? IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Calibration") : true;

            //Disable changing the fluidics selection of CalibrationReservoir when Instrument Calibration is disabled
            bRCFluidicsCalibrationReservoirDropdown.Enabled = calFlags;
            bRCPrintCalibrationCheckBox.Enabled = calFlags;
            bRCPrintPDFCalibrationCheckBox.Enabled = calFlags;
            aRCPrintCalibrationCheckBox.Enabled = calFlags;
            aRCPrintPDFCalibrationCheckBox.Enabled = calFlags;
            aRCPositiveCalibrationReferenceDropdown.Enabled = calFlags;
            aRCFluidicsCalibrationReservoirDropdown.Enabled = calFlags;

            //Default starting flowrate for the dialog
            if (showMethodDevelopTab)
            {
                // An empty or whitespace-only flow rate is filled with the default. The error
                // flags are then cleared so a blank field does not open in an error state.
                if (bSTDMFludicsSampleFlowRate.Text.Trim().Length == 0)
                    bSTDMFludicsSampleFlowRate.Text = defaultFludicsFlowRate.ToString();
                if (aSTDMFludicsSampleFlowRate.Text.Trim().Length == 0)
                    aSTDMFludicsSampleFlowRate.Text = defaultFludicsFlowRate.ToString();
                bSTDMFludicsSampleFlowRate.HasError = false;
                aSTDMFludicsSampleFlowRate.HasError = false;
            }
        }

        /// <summary>
        /// Check if a string is a double-precision floating point number
        /// </summary>
        /// <param name="strNumber">string to be tested</param>
        /// <returns>true if the string is a double-precision floating point number</returns>
        public static bool IsNumber(string strNumber)
        {
            Double result;
            // The parse follows the current culture's number format. Null, empty and non-numeric
            // text all return false, and the parsed value is discarded.
            return Double.TryParse(strNumber, out result);
        }

        /// <summary>
        /// Expose whether the MO invoke page is enabled
        /// </summary>
        public bool InvokeMOPage
        {
            get
            {
                if (advancedMode)
                {
                    // CheckState is converted through its numeric value: Unchecked gives false,
                    // while Checked and Indeterminate, being nonzero, both give true. The checkbox
                    // read is the one in the active control set.
                    return Convert.ToBoolean(aInvokeMOPageCheckBox.CheckState);
                }
                else
                {
                    return Convert.ToBoolean(bInvokeMOPageCheckBox.CheckState);
                }
            }
        }

        /// <summary>
        /// Expose whether the Tune Page changed dialog is enabled.
        /// </summary>
        public bool EnableTunePageChangedDialog
        {
            get
            {
                // A plain backing field. The constructor sets it from the registry value, or to
                // true when that value is first created.
                return enabelTunePageChangedDialog;
            }
            set
            {
                enabelTunePageChangedDialog = value;
            }
        }

        /// <summary>
        /// Gets the correct Radio button for the create sample tune
        /// </summary>
        private ConsoleRadioButton CreateSampleTune
        {
            // The same pattern is used in every property below: each returns the control from the
            // set that matches advancedMode at the moment of the call. Code reading through these
            // properties therefore sees the set currently on screen.
            get
            {
                if (advancedMode)
                {
                    return this.aSTDMCreateSampleTune;
                }
                else
                {
                    return this.bSTDMCreateSampleTune;
                }
            }
        }

        /// <summary>
        /// Gets the correct Develop SIR checkbox
        /// </summary>
        private ConsoleCheckBox DevelopSIR
        {
            // Returns the advanced or basic Develop SIR checkbox, depending on advancedMode at the
            // time of the call.
            get
            {
                if (advancedMode)
                {
                    return this.aSTDMDevelopSIRCheckBox;
                }
                else
                {
                    return this.bSTDMDevelopSIRCheckBox;
                }
            }
        }

        /// <summary>
        /// Gets the correct Develop MRM checkbox
        /// </summary>
        private ConsoleCheckBox DevelopMRM
        {
            // Resolves per call like the others. In the SQ-family branch of ConfigureDialog both
            // MRM checkboxes are cleared and hidden, so this normally reads unchecked there.
            get
            {
                if (advancedMode)
                {
                    return this.aSTDMDevelopMRMCheckBox;
                }
                else
                {
                    return this.bSTDMDevelopMRMCheckBox;
                }
            }
        }

        /// <summary>
        /// Gets the correct tune save sample tune method name textbox
        /// </summary>
        private ConsoleTextBox SampleTuneMethodName
        {
            // Resolves to the save-tune-as textbox of the active set. UpdateBasicFromAdvanced
            // copies its text and cursor across.
            get
            {
                if (advancedMode)
                {
                    return this.aSTDMSaveTuneAs;
                }
                else
                {
                    return this.bSTDMSaveTuneAs;
                }
            }
        }

        /// <summary>
        /// Gets the correct sampleTune SIR method name textbox
        /// </summary>
        private ConsoleTextBox SIRMethodName
        {
            get
            {
                if (advancedMode)
                {
                    return this.aSTDMSIRMethodName;
                }
                else
                {
                    return this.bSTDMSIRMethodName;
                }
            }
        }

        /// <summary>
        /// Gets the correct sampleTune MRM method name textbox
        /// </summary>
        private ConsoleTextBox MRMMethodName
        {
            get
            {
                if (advancedMode)
                {
                    return this.aSTDMMRMMethodName;
                }
                else
                {
                    return this.bSTDMMRMMethodName;
                }
            }
        }

        /// <summary>
        /// Set the form to be an advanced dialog or the basic dialog
        /// </summary>
        /// <param name="advanced">true to set the form to be advanced</param>
        private void SetAdvancedMode(bool advanced)
        {
            // UpdateTabs clears the page collection, which loses the selection, so the index is
            // saved first. It is restored only if it is still in range; for example, index 2 with
            // three advanced tabs is dropped if only two basic tabs exist.
            int tabIndex = tabControl.SelectedIndex;

            advancedMode = advanced;
            UpdateTabs();

            if (tabIndex < tabControl.TabPages.Count)
            {
                tabControl.SelectedIndex = tabIndex;
            }
        }

        /// <summary>
        /// Update the visible tabs based on the basic / advanced and protocol flags
        /// </summary>
        private void UpdateTabs()
        {
            // Pages are rebuilt from scratch each time in a fixed order: setup, then method
            // develop, then system check. A page's index therefore depends on which flags are set.
            tabControl.TabPages.Clear();

            if (advancedMode)
            {
                //Show the advanced tabs
                if (this.showInstrumentSetupTab)
                {
                    tabControl.TabPages.Add(advancedResolutionAndCalibrationTab);
                }
                if (this.showMethodDevelopTab)
                {
                    tabControl.TabPages.Add(advancedSampleTuneAndMethodDevelopTab);
                    // Adduct validation runs only when the advanced method-develop page is added.
                    // The basic branch does not call it.
                    validateAdducts_OnPolarity();
                }

                if (this.showSystemCheckTab)
                {
                    tabControl.TabPages.Add(advancedSystemCheckTab);
                }

                // The button text names the mode the user can switch to, not the current mode.
                advancedButton.Text = Resources.GetString("SwitchToBasicButtonText");

                UpdateAdvancedFromBasic();
            }
            else
            {
                //Show the basic tabs
                if (this.showInstrumentSetupTab)
                {
                    tabControl.TabPages.Add(basicResolutionAndCalibrationTab);
                }

                if (this.showMethodDevelopTab)
                {
                    tabControl.TabPages.Add(basicSampleTuneAndMethodDevelopTab);
                }

                if (this.showSystemCheckTab)
                {
                    tabControl.TabPages.Add(basicSystemCheckTab);
                }

                advancedButton.Text = Resources.GetString("SwitchToAdvancedButtonText");

                // The basic controls are overwritten from the advanced ones each time the basic
                // tabs are built. Edits in the advanced set therefore carry over when switching
                // back to basic.
                UpdateBasicFromAdvanced();
            }
        }

        /// <summary>
        /// Update the basic form from the data in the advanced form
        /// </summary>
        private void UpdateBasicFromAdvanced()
        {
            //Update the basic form from the advanced one, other forms are kept in sync so dont need updating...

            //Resolution and Calibration
            if (aRCTypeOfAnalysisDropdown.SelectedIndex < bRCTypeOfAnalysisDropdown.Items.Count)
            {
                // The index is copied only when the basic list has that many items. For example,
                // advanced index 3 against a three-item basic list (indices 0 to 2) falls through
                // to the fallback below.
                bRCTypeOfAnalysisDropdown.SelectedIndex = aRCTypeOfAnalysisDropdown.SelectedIndex;
            }
            else
            {
                // Fallback: the basic dropdown is reloaded from the stored "Type of analysis"
                // setting instead of copying an index it does not have.
                IntelliStartConfiguration.Instance.SyncDropdown("Type of analysis", ref bRCTypeOfAnalysisDropdown, IntelliStartConfiguration.SyncDirection.Load);
            }
            // The reservoir and calibration dropdowns copy their selected index straight across,
            // with no range check like the one above.
            bRCFluidicsResolutionReservoirDropdown.SelectedIndex = aRCFluidicsResolutionReservoirDropdown.SelectedIndex;

            bRCFluidicsCalibrationReservoirDropdown.SelectedIndex = aRCFluidicsCalibrationReservoirDropdown.SelectedIndex;
            bRCPrintCalibrationCheckBox.Checked = aRCPrintCalibrationCheckBox.Checked;
            bRCPrintPDFCalibrationCheckBox.Checked = aRCPrintPDFCalibrationCheckBox.Checked;

            bResolutionPrintCheckBox.Checked = aResolutionPrintCheckBox.Checked;
            bResolutionPrintPDFCheckBox.Checked = aResolutionPrintPDFCheckBox.Checked;
            bResolutionKeepHTMLCheckBox.Checked = aResolutionKeepHTMLCheckBox.Checked;

            //Sample Tune and Method Develop
            int rowCount = IntelliStartConfiguration.Instance.GetSetting<int>("Compounds row count");
            // The row count comes from the "Compounds row count" setting. Both grids must have at
            // least that many rows, or the Rows indexer throws ArgumentOutOfRangeException.
            for (int i = 0; i < rowCount; i++)
            {
                // Cells are addressed by column name, with an a- or b- prefix for the advanced or
                // basic grid. Renaming a column in either grid breaks this copy.
                bSTDMCompoundsDataGridView.Rows[i].Cells["bEnableRow"].Value = aSTDMCompoundsDataGridView.Rows[i].Cells["aEnableRow"].Value;

                bSTDMCompoundsDataGridView.Rows[i].Cells["bCompoundName"].Value = aSTDMCompoundsDataGridView.Rows[i].Cells["aCompoundName"].Value;

                bSTDMCompoundsDataGridView.Rows[i].Cells["bCompoundMass"].Value = aSTDMCompoundsDataGridView.Rows[i].Cells["aCompoundMass"].Value;

                bSTDMCompoundsDataGridView.Rows[i].Cells["bIonMode"].Value = aSTDMCompoundsDataGridView.Rows[i].Cells["aIonMode"].Value;
            }

            bSTDMMultplyChargedParentsCheckbox.Checked = aSTDMMultplyChargedParentsCheckbox.Checked;

            bSTDMCreateSampleTune.Checked = aSTDMCreateSampleTune.Checked;
            bSTDMLoadSampleTune.Checked = aSTDMLoadSampleTune.Checked;
            // The cursor is copied along with the text, so any cursor state set on the advanced
            // textbox also appears on the basic one.
            bSTDMSaveTuneAs.Cursor = aSTDMSaveTuneAs.Cursor;
            bSTDMSaveTuneAs.Text = aSTDMSaveTuneAs.Text;

            bSTDMDevelopSIRCheckBox.Checked = aSTDMDevelopSIRCheckBox.Checked;
            bSTDMSIRMethodName.Text = aSTDMSIRMethodName.Text;

            bSTDMDevelopMRMCheckBox.Checked = aSTDMDevelopMRMCheckBox.Checked;
            bSTDMMRMMethodName.Text = aSTDMMRMMethodName.Text;

            bSTDMAppendToMethodCheckBox.Checked = aSTDMAppendToMethodCheckBox.Checked;

            bSTDMSaveReportAs.Text = aSTDMSaveReportAs.Text;
            // The validating handler is invoked directly with a fresh CancelEventArgs, so the
            // basic textbox's validation reacts to the copied text. The Cancel result is not
            // inspected here.
            bSTDMSaveReportAs_Validating(bSTDMSaveReportAs, new CancelEventArgs());
            bSTDMPrintDevelopMethodReportCheckBox.Checked = aSTDMPrintDevelopMethodReportCheckBox.Checked;
            bSTDMPrintPDFDevelopMethodReportCheckBox.Checked = aSTDMPrintPDFDevelopMethodReportCheckBox.Checked;
            bSTDMKeepHTMLDevelopMethodReportCheckBox.Checked = aSTDMKeepHTMLDevelopMethodReportCheckBox.Checked;

            bSTDMNumberOfTracesDropdown.Text = aSTDMNumberOfTracesDropdown.Text;

            bSTDMFluidicsFlowPathDropdown.SelectedIndex = aSTDMFluidicsFlowPathDropdown.SelectedIndex;
            bSTDMFluidicsReservoirDropdown.SelectedIndex = aSTDMFluidicsReservoirDropdown.SelectedIndex;
            bSTDMFludicsSampleFlowRate.Text = aSTDMFludicsSampleFlowRate.Text;
            // The error flag is copied directly, so the basic flow rate shows the same error state
            // without being revalidated.
            bSTDMFludicsSampleFlowRate.HasError = aSTDMFludicsSampleFlowRate.HasError;

            // System Check
            if (aSystemCheckTypeDropdown.SelectedIndex < bSystemCheckTypeDropdown.Items.Count)
            {
                // Uses the same range check as the type-of-analysis dropdown, falling back to the
                // stored "Type of system check" setting when the advanced index does not exist in
                // the basic list.
                bSystemCheckTypeDropdown.SelectedIndex = aSystemCheckTypeDropdown.SelectedIndex;
            }
            else
            {
                IntelliStartConfiguration.Instance.SyncDropdown("Type of system check", ref bSystemCheckTypeDropdown, IntelliStartConfiguration.SyncDirection.Load);
            }
            bSystemCheckPreRunVial.Text = aSystemCheckPreRunVial.Text;
            bSystemCheckRunVial.Text = aSystemCheckRunVial.Text;
            bSystemCheckPrintReportCheckBox.Checked = aSystemCheckPrintReportCheckBox.Checked;
            bSystemCheckPrintPDFReportCheckBox.Checked = aSystemCheckPrintPDFReportCheckBox.Checked;
            bSystemCheckKeepHTMLReportCheckBox.Checked = aSystemCheckKeepHTMLReportCheckBox.Checked;
            bSTDMExportLCMSCheckBox.Checked = aSTDMExportLCMSCheckBox.Checked;

            bInvokeMOPageCheckBox.Checked = aInvokeMOPageCheckBox.Checked;

            // In calibration-only setup, the analysis type is locked and the consistency warning
            // is shown. The resolution report checkboxes are enabled only when resolutionSetupTab
            // is true. For example, resolutionSetupTab false disables all three, and regulated
            // security keeps keep-HTML disabled even when it is true.
            if (calibrationOnlySetupTab)
            {
                bRCTypeOfAnalysisDropdown.Enabled = false;
                bResConsistencyWarnPicBox.Visible = true;
                bResConsistencyLabel.Visible = true;
                bResolutionPrintCheckBox.Enabled = resolutionSetupTab;
                bResolutionPrintPDFCheckBox.Enabled = resolutionSetupTab;
                bResolutionKeepHTMLCheckBox.Enabled = !usingRegulatedSecurity && resolutionSetupTab;

                // Only Vulcan instruments lock the resolution reservoir in calibration-only mode.
                // Other instruments leave its enabled state unchanged here.
                if (MSGlobals.RemoteMS.IsVulcan)
                {
                    //Disable the resolution reservoir for a regular Calibration pass
                    bRCFluidicsResolutionReservoirDropdown.Enabled = false;
                }
            }
            else
            {
                // Outside calibration-only setup, every control locked in the branch above is
                // re-enabled, since a previous call may have disabled them.
                bRCTypeOfAnalysisDropdown.Enabled = true;
                bResConsistencyWarnPicBox.Visible = false;
                bResConsistencyLabel.Visible = false;

                bResolutionPrintCheckBox.Enabled = true;
                bResolutionPrintPDFCheckBox.Enabled = true;
                // Keep-HTML still honours regulated security, so the checkbox disabled in the
                // constructor stays disabled through every tab rebuild.
                bResolutionKeepHTMLCheckBox.Enabled = !usingRegulatedSecurity;

                //Don't disable the resolution reservoir
                bRCFluidicsResolutionReservoirDropdown.Enabled = true;
            }
        }
    }
}
