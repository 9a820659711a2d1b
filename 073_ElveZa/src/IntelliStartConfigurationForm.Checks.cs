/*
 * Validation and enablement helpers for a configuration form that shows its settings on two
 * parallel sets of controls: the a-prefixed ones are used when advancedMode is set and the
 * b-prefixed ones otherwise. Several checks read the shared IntelliStartConfiguration.Instance
 * settings and work out whether positive and negative polarity work is enabled. They then enable,
 * check, clear or reveal warning icons on both control sets. The compound-table checks walk the
 * first "Compounds row count" rows of the grids. RangeCheckCompoundTable relies on GetParentMass
 * returning negative codes (-1, -2, -3) in place of masses to choose which error icon to show.
 */
namespace ElveZa
{
    using System;

    public partial class IntelliStartConfigurationForm : ConsoleForm
    {
        /// <summary>
        /// Decides whether a new sample tune can be created, which needs both a resolution source
        /// and a calibration source; otherwise both panels are forced onto the load option. A
        /// polarity counts as enabled when its single mode is set, or when its dual mode is set and
        /// more than one compatible ion mode exists. When both polarities are enabled, only the
        /// positive resolution source is consulted. This method only ever turns Enabled off, so
        /// calling CheckSecurity afterwards sets the create controls from the permission alone and
        /// can re-enable them.
        /// </summary>
        private void CheckCreateSampleTuneValid()
        {
            bool negativeEnabled = false;
            bool positiveEnabled = false;
            // The compatible ion mode lists are used only for their counts, to decide whether a
            // dual mode can apply.
            System.Collections.Generic.List<string> positiveIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Positive);
            System.Collections.Generic.List<string> negativeIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Negative);
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Positive Ion Mode") || (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Positive Ion Mode") && (positiveIonModes.Count > 1)))
            {
                positiveEnabled = true;
            }
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Negative Ion Mode") || (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Negative Ion Mode") && (negativeIonModes.Count > 1)))
            {
                negativeEnabled = true;
            }
            bool resolutionAvailable = IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution");
            bool calibrationAvailable = IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Calibration");
            // When the instrument-level settings are on, resolution is refined by the
            // polarity-specific setting. If neither polarity is enabled, resolution keeps the
            // instrument value, and calibration keeps the instrument value in this branch.
            if (resolutionAvailable)
            {
                if (positiveEnabled)
                {
                    resolutionAvailable = IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution - Positive Ion Mode");
                }
                else if (negativeEnabled)
                {
                    resolutionAvailable = IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution - Negative Ion Mode");
                }
            }
            else
            {
                // Without the instrument setting, availability comes from methods stored per type
                // of analysis. The key is TypeOfAnalysisRegKey, plus the current "Type of
                // analysis" value, plus a suffix, and it counts only if the setting exists and
                // holds a non-empty string. If neither polarity is enabled, resolution stays false
                // here.
                if (positiveEnabled)
                {
                    string key = IntelliStartConfiguration.TypeOfAnalysisRegKey + IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis") + ":Positive Resolution Method";
                    resolutionAvailable = IntelliStartConfiguration.Instance.SettingExists(key) && !string.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(key));
                }
                else if (negativeEnabled)
                {
                    string negativeResolutionKey = IntelliStartConfiguration.TypeOfAnalysisRegKey + IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis") + ":Negative Resolution Method";
                    resolutionAvailable = IntelliStartConfiguration.Instance.SettingExists(negativeResolutionKey) && !string.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(negativeResolutionKey));
                }
                // Calibration is looked up under the same per-analysis prefix whatever the
                // polarity.
                string calibrationKey = IntelliStartConfiguration.TypeOfAnalysisRegKey + IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis") + ":Calibration Method";
                calibrationAvailable = IntelliStartConfiguration.Instance.SettingExists(calibrationKey) && !string.IsNullOrEmpty(IntelliStartConfiguration.Instance.GetSetting<string>(calibrationKey));
            }
            bool newSampleAvailable = resolutionAvailable && calibrationAvailable;
            // When either source is missing, create is disabled and unchecked on both panels, load
            // is selected instead and the unavailable icons are shown. The available branch only
            // hides the icons and leaves Enabled as other code set it.
            if (!newSampleAvailable)
            {
                this.bSTDMCreateSampleTune.Enabled = false;
                this.aSTDMCreateSampleTune.Enabled = false;
                this.bSTDMCreateSampleTune.Checked = false;
                this.aSTDMCreateSampleTune.Checked = false;
                this.bSTDMLoadSampleTune.Checked = true;
                this.aSTDMLoadSampleTune.Checked = true;
                this.bNewSampleUnavailablePicBox.Visible = true;
                this.aNewSampleUnavailablePicBox.Visible = true;
            }
            else
            {
                this.bNewSampleUnavailablePicBox.Visible = false;
                this.aNewSampleUnavailablePicBox.Visible = false;
            }
        }

        /// <summary>
        /// Applies the security provider's rights to both control sets. Each right drives Enabled
        /// directly. When a right is missing, the related options are also unchecked, so a disabled
        /// control cannot stay selected.
        /// </summary>
        private void CheckSecurity()
        {
            bool sampleTuneAllowed = IntelliStartConfiguration.Instance.SecurityProvider.SampleTuneAllowed;
            this.bSTDMCreateSampleTune.Enabled = sampleTuneAllowed;
            this.aSTDMCreateSampleTune.Enabled = sampleTuneAllowed;
            if (!sampleTuneAllowed)
            {
                this.bSTDMCreateSampleTune.Checked = false;
                this.aSTDMCreateSampleTune.Checked = false;
                this.bSTDMLoadSampleTune.Checked = true;
                this.aSTDMLoadSampleTune.Checked = true;
            }
            // One right covers SIR, MRM and append-to-method on both panels. Append keeps its
            // checked state when disabled, while the develop boxes are cleared.
            bool methodDevelopAllowed = IntelliStartConfiguration.Instance.SecurityProvider.MethodDevelopAllowed;
            this.bSTDMDevelopMRMCheckBox.Enabled = methodDevelopAllowed;
            this.bSTDMDevelopSIRCheckBox.Enabled = methodDevelopAllowed;
            this.bSTDMAppendToMethodCheckBox.Enabled = methodDevelopAllowed;
            this.aSTDMDevelopMRMCheckBox.Enabled = methodDevelopAllowed;
            this.aSTDMDevelopSIRCheckBox.Enabled = methodDevelopAllowed;
            this.aSTDMAppendToMethodCheckBox.Enabled = methodDevelopAllowed;
            if (!methodDevelopAllowed)
            {
                this.bSTDMDevelopMRMCheckBox.Checked = false;
                this.bSTDMDevelopSIRCheckBox.Checked = false;
                this.aSTDMDevelopMRMCheckBox.Checked = false;
                this.aSTDMDevelopSIRCheckBox.Checked = false;
            }
            // A missing export right also shows the export warning icons. Those icons are not
            // hidden again here when the right is present.
            bool exportLCMSAllowed = IntelliStartConfiguration.Instance.SecurityProvider.ExportLCMSAllowed;
            this.aSTDMExportLCMSCheckBox.Enabled = exportLCMSAllowed;
            this.bSTDMExportLCMSCheckBox.Enabled = exportLCMSAllowed;
            if (!exportLCMSAllowed)
            {
                this.aSTDMExportLCMSCheckBox.Checked = false;
                this.bSTDMExportLCMSCheckBox.Checked = false;
                this.aSTDMExportLCMSWarnPicBox.Visible = true;
                this.bSTDMExportLCMSWarnPicBox.Visible = true;
            }
        }

        /// <summary>
        /// Restores a selection saved in the dropdown's Tag. If Tag is still one of the items it is
        /// reselected; otherwise the first item is chosen.
        /// </summary>
        private void UpdateDropdownSelected(ref ConsoleDropdown dropdown)
        {
            if (dropdown.Items.Contains(dropdown.Tag))
            {
                dropdown.SelectedItem = dropdown.Tag;
            }
            else
            {
                dropdown.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Marks the type-of-analysis choice as customised. The Contains checks add the shared
        /// Custom entry at most once per dropdown, even over repeated calls, and that entry becomes
        /// the shown text. Save As is enabled with its Save As label, and Delete is disabled
        /// because the custom entry has no saved record to remove.
        /// </summary>
        private void InvalidateTypeOfAnalysis()
        {
            if (!this.aRCTypeOfAnalysisDropdown.Items.Contains(Resources.GetString("CustomText")))
            {
                this.aRCTypeOfAnalysisDropdown.Items.Add(Resources.GetString("CustomText"));
            }
            if (!this.bRCTypeOfAnalysisDropdown.Items.Contains(Resources.GetString("CustomText")))
            {
                this.bRCTypeOfAnalysisDropdown.Items.Add(Resources.GetString("CustomText"));
            }
            this.aRCTypeOfAnalysisDropdown.Text = Resources.GetString("CustomText");
            this.bRCTypeOfAnalysisDropdown.Text = Resources.GetString("CustomText");
            this.aRCTypeOfAnalysisSaveAsButton.Enabled = true;
            this.aRCTypeOfAnalysisSaveAsButton.Text = Resources.GetString("SaveAsButtonLabel");
            this.aRCTypeOfAnalysisDeleteButton.Enabled = false;
        }

        /// <summary>
        /// Used after an existing type of analysis is edited: the same button stays enabled but is
        /// relabelled Save instead of Save As.
        /// </summary>
        private void ReSaveTypeOfAnalysis()
        {
            this.aRCTypeOfAnalysisSaveAsButton.Enabled = true;
            this.aRCTypeOfAnalysisSaveAsButton.Text = Resources.GetString("SaveButtonLabel");
        }

        /// <summary>
        /// System-check counterpart of InvalidateTypeOfAnalysis that also sets both compound advice
        /// labels to the Custom text. lockControls is held true while the controls change, and the
        /// whole body is skipped when the flag is already set, so a call made while it is held does
        /// nothing.
        /// </summary>
        private void InvalidateTypeOfSystemCheck()
        {
            if (!this.lockControls)
            {
                this.lockControls = true;
                if (!this.aSystemCheckTypeDropdown.Items.Contains(Resources.GetString("CustomText")))
                {
                    this.aSystemCheckTypeDropdown.Items.Add(Resources.GetString("CustomText"));
                }
                if (!this.bSystemCheckTypeDropdown.Items.Contains(Resources.GetString("CustomText")))
                {
                    this.bSystemCheckTypeDropdown.Items.Add(Resources.GetString("CustomText"));
                }
                this.aSystemCheckTypeDropdown.Text = Resources.GetString("CustomText");
                this.bSystemCheckTypeDropdown.Text = Resources.GetString("CustomText");
                this.aSystemCheckCompoundAdviceLabel.Text = Resources.GetString("CustomText");
                this.bSystemCheckCompoundAdviceLabel.Text = Resources.GetString("CustomText");
                this.aSystemCheckTypeSaveButton.Enabled = true;
                this.aSystemCheckTypeDeleteButton.Enabled = false;
                this.lockControls = false;
            }
        }

        /// <summary>
        /// Reports whether the experiment file for filename can take the functions about to be
        /// added. A missing file or a failed description read returns true, so only an existing,
        /// readable file can fail. Existing functions are counted from the '|'-separated
        /// description string, and each enabled tune mode adds one; dual modes count only when more
        /// than one compatible ion mode exists.
        /// </summary>
        public bool CheckSpaceAvailable(string filename)
        {
            string experimentFile = MSGlobals.UpdateProjectFilename(filename, "Acqudb", ExpFileExtension);
            if (!System.IO.File.Exists(experimentFile))
            {
                return true;
            }
            string functionDescriptions = "";
            if (!MSStatusUpdater.Instance.GetFunctionDescriptions(experimentFile, ref functionDescriptions))
            {
                return true;
            }
            // string.Split returns at least one element, so an empty description string still
            // counts as one existing function.
            char[] separator = new char[] { '|' };
            string[] existingFunctions = functionDescriptions.Split(separator);
            System.Collections.Generic.List<string> positiveIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Positive);
            System.Collections.Generic.List<string> negativeIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Negative);
            int newFunctionCount = 0;
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Positive Ion Mode"))
            {
                newFunctionCount++;
            }
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Positive Ion Mode") && (positiveIonModes.Count > 1))
            {
                newFunctionCount++;
            }
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Negative Ion Mode"))
            {
                newFunctionCount++;
            }
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Negative Ion Mode") && (negativeIonModes.Count > 1))
            {
                newFunctionCount++;
            }
            // The combined count may be at most 0x200 (512). For example, three existing
            // descriptions plus both single modes gives 5 and passes, while 511 existing plus 2
            // new gives 513 and fails.
            if ((existingFunctions.Length + newFunctionCount) <= 0x200)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A space check is made only when SIR development and append are both checked on the panel
        /// for the current mode; in every other case the result is true without touching any file.
        /// The SIR method name from that same panel is passed to CheckSpaceAvailable.
        /// </summary>
        public bool CheckSIRExpSpace()
        {
            bool spaceAvailable = true;
            if ((this.bSTDMDevelopSIRCheckBox.Checked && this.bSTDMAppendToMethodCheckBox.Checked && !this.advancedMode) || (this.aSTDMDevelopSIRCheckBox.Checked && this.aSTDMAppendToMethodCheckBox.Checked && this.advancedMode))
            {
                if (this.advancedMode)
                {
                    spaceAvailable = this.CheckSpaceAvailable(this.aSTDMSIRMethodName.Text);
                }
                else
                {
                    spaceAvailable = this.CheckSpaceAvailable(this.bSTDMSIRMethodName.Text);
                }
            }
            return spaceAvailable;
        }

        /// <summary>
        /// Same rule as CheckSIRExpSpace, applied to the MRM develop checkbox and the MRM method
        /// name.
        /// </summary>
        public bool CheckMRMExpSpace()
        {
            bool spaceAvailable = true;
            if ((this.bSTDMDevelopMRMCheckBox.Checked && this.bSTDMAppendToMethodCheckBox.Checked && !this.advancedMode) || (this.aSTDMDevelopMRMCheckBox.Checked && this.aSTDMAppendToMethodCheckBox.Checked && this.advancedMode))
            {
                if (this.advancedMode)
                {
                    spaceAvailable = this.CheckSpaceAvailable(this.aSTDMMRMMethodName.Text);
                }
                else
                {
                    spaceAvailable = this.CheckSpaceAvailable(this.bSTDMMRMMethodName.Text);
                }
            }
            return spaceAvailable;
        }

        /// <summary>
        /// Makes the adduct cells of the advanced compound grid editable only for the polarities
        /// that are enabled, and clears and locks the others. The dual flags are read only for the
        /// four ion mode strings listed; for any other mode they stay false and only the
        /// single-mode settings count. Nothing happens when "Ion Mode" is null or empty.
        /// </summary>
        public void validateAdducts_OnPolarity()
        {
            string ionMode = null;
            ionMode = IntelliStartConfiguration.Instance.GetSetting<string>("Ion Mode");
            if (!string.IsNullOrEmpty(ionMode))
            {
                bool positiveEnabled = false;
                bool dualPositiveEnabled = false;
                bool negativeEnabled = false;
                bool dualNegativeEnabled = false;
                if (ionMode.Equals("APPI+/APcI+") || (ionMode.Equals("APPI-/APcI-") || (ionMode.Equals("ESCi+") || ionMode.Equals("ESCi-"))))
                {
                    dualPositiveEnabled = IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Positive Ion Mode");
                    dualNegativeEnabled = IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Negative Ion Mode");
                }
                positiveEnabled = IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Positive Ion Mode");
                negativeEnabled = IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Negative Ion Mode");
                int rowCount = IntelliStartConfiguration.Instance.GetSetting<int>("Compounds row count");
                // Rows are counted from the stored setting, not from the grid, so the grid must
                // hold at least that many rows. Column 0 is never visited.
                for (int i = 0; i < rowCount; i++)
                {
                    for (int j = 1; j < this.aSTDMCompoundsDataGridView.Rows[i].Cells.Count; j++)
                    {
                        System.Windows.Forms.DataGridViewComboBoxCell cell;
                        // Positive adduct columns are handled inside the switch and then continue.
                        // The negative columns break out of the switch to the code below it, and
                        // every other column is skipped.
                        switch (this.aSTDMCompoundsDataGridView.Columns[j].Name)
                        {
                            case "AdductAPos":
                            case "AdductBPos":
                                cell = this.aSTDMCompoundsDataGridView.Rows[i].Cells[j] as System.Windows.Forms.DataGridViewComboBoxCell;
                                if (positiveEnabled || dualPositiveEnabled)
                                {
                                    cell.ReadOnly = false;
                                }
                                else
                                {
                                    // A disabled polarity has its value cleared before the cell is
                                    // locked, so no old adduct choice remains in a read-only cell.
                                    cell.Value = "";
                                    cell.ReadOnly = true;
                                }
                                continue;

                            case "AdductANeg":
                            case "AdductBNeg":
                                break;

                            default:
                                continue;
                        }
                        cell = this.aSTDMCompoundsDataGridView.Rows[i].Cells[j] as System.Windows.Forms.DataGridViewComboBoxCell;
                        if (negativeEnabled || dualNegativeEnabled)
                        {
                            cell.ReadOnly = false;
                        }
                        else
                        {
                            cell.Value = "";
                            cell.ReadOnly = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false as soon as a row whose first-column checkbox is ticked has no adduct
        /// chosen for any enabled polarity. It returns true otherwise, including when no row is
        /// ticked. Unlike validateAdducts_OnPolarity, a dual mode counts here only when more than
        /// one compatible ion mode exists.
        /// </summary>
        public bool CheckAdductPresent()
        {
            bool adductPresent = true;
            bool negativeEnabled = false;
            bool positiveEnabled = false;
            System.Collections.Generic.List<string> positiveIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Positive);
            System.Collections.Generic.List<string> negativeIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Negative);
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Positive Ion Mode") || (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Positive Ion Mode") && (positiveIonModes.Count > 1)))
            {
                positiveEnabled = true;
            }
            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Negative Ion Mode") || (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Negative Ion Mode") && (negativeIonModes.Count > 1)))
            {
                negativeEnabled = true;
            }
            int rowCount = IntelliStartConfiguration.Instance.GetSetting<int>("Compounds row count");
            for (int i = 0; i < rowCount; i++)
            {
                System.Windows.Forms.DataGridViewCheckBoxCell cell = this.aSTDMCompoundsDataGridView.Rows[i].Cells[0] as System.Windows.Forms.DataGridViewCheckBoxCell;
                // A first cell that is not a checkbox, or that holds null, is treated as unticked
                // and the row is ignored.
                if ((cell != null) && ((cell.Value != null) && ((bool) cell.Value)))
                {
                    // Each ticked row starts as missing, and any non-null adduct value in a column
                    // of an enabled polarity marks it present again. The break below ends the scan
                    // at the first row that stays missing.
                    adductPresent = false;
                    for (int j = 1; j < this.aSTDMCompoundsDataGridView.Rows[i].Cells.Count; j++)
                    {
                        System.Windows.Forms.DataGridViewComboBoxCell adductCell;
                        switch (this.aSTDMCompoundsDataGridView.Columns[j].Name)
                        {
                            case "AdductAPos":
                            case "AdductBPos":
                                if (positiveEnabled)
                                {
                                    adductCell = this.aSTDMCompoundsDataGridView.Rows[i].Cells[j] as System.Windows.Forms.DataGridViewComboBoxCell;
                                    if (adductCell.Value != null)
                                    {
                                        adductPresent = true;
                                    }
                                }
                                continue;

                            case "AdductANeg":
                            case "AdductBNeg":
                                break;

                            default:
                                continue;
                        }
                        if (negativeEnabled)
                        {
                            adductCell = this.aSTDMCompoundsDataGridView.Rows[i].Cells[j] as System.Windows.Forms.DataGridViewComboBoxCell;
                            if (adductCell.Value != null)
                            {
                                adductPresent = true;
                            }
                        }
                    }
                    if (!adductPresent)
                    {
                        break;
                    }
                }
            }
            return adductPresent;
        }

        /// <summary>
        /// Finds the lowest parent mass among enabled compound rows, or for row Row alone when Row
        /// is zero or more, and compares it with the lowest fragment ion to set the icons. Negative
        /// results from GetParentMass act as error codes; being below any real mass, they win the
        /// minimum, so -3 beats -2 when rows give both. A lowestMass of -1.0 means no row value has
        /// been taken yet.
        /// </summary>
        private void RangeCheckCompoundTable(bool advanced, int Row)
        {
            int rowCount = IntelliStartConfiguration.Instance.GetSetting<int>("Compounds row count");
            double lowestMass = -1.0;
            double mass = 0.0;
            string compoundMass = null;
            double lowestRowMass = -1.0;
            int firstRow = 0;
            bool singleRow = false;
            // True until the first adduct mass of the advanced scan is taken, so that first value
            // is accepted whatever lowestRowMass holds.
            bool noMassYet = true;
            // A non-negative Row starts the loop at that row, and singleRow breaks out after that
            // single pass.
            if (Row >= 0)
            {
                firstRow = Row;
                singleRow = true;
            }
            for (int i = firstRow; i < rowCount; i++)
            {
                if (advanced)
                {
                    // An enable cell that holds no value is treated as a disabled row.
                    if ((this.aSTDMCompoundsDataGridView.Rows[i].Cells["aEnableRow"].Value != null) && (bool) this.aSTDMCompoundsDataGridView.Rows[i].Cells["aEnableRow"].Value)
                    {
                        if (this.aSTDMCompoundsDataGridView.Rows[i].Cells["aCompoundMass"].Value != null)
                        {
                            compoundMass = (string) this.aSTDMCompoundsDataGridView.Rows[i].Cells["aCompoundMass"].Value;
                        }
                        if ((compoundMass != null) && (compoundMass.Length > 0))
                        {
                            // For each enabled polarity both adduct columns are tried, so the row
                            // value is the smallest of up to four parent masses. For example, a
                            // compound mass of 300 with adducts of mass 1 and 23 gives 301 and
                            // 323, and 301 is kept.
                            System.Collections.Generic.List<string> positiveIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Positive);
                            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Positive Ion Mode") || (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Positive Ion Mode") && (positiveIonModes.Count > 1)))
                            {
                                mass = this.GetParentMass(compoundMass, true, (string) this.aSTDMCompoundsDataGridView.Rows[i].Cells["AdductAPos"].Value);
                                if ((mass < lowestRowMass) || noMassYet)
                                {
                                    lowestRowMass = mass;
                                    noMassYet = false;
                                }
                                mass = this.GetParentMass(compoundMass, true, (string) this.aSTDMCompoundsDataGridView.Rows[i].Cells["AdductBPos"].Value);
                                if ((mass < lowestRowMass) || noMassYet)
                                {
                                    lowestRowMass = mass;
                                    noMassYet = false;
                                }
                            }
                            System.Collections.Generic.List<string> negativeIonModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Negative);
                            if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Negative Ion Mode") || (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Negative Ion Mode") && (negativeIonModes.Count > 1)))
                            {
                                mass = this.GetParentMass(compoundMass, false, (string) this.aSTDMCompoundsDataGridView.Rows[i].Cells["AdductANeg"].Value);
                                if ((mass < lowestRowMass) || noMassYet)
                                {
                                    lowestRowMass = mass;
                                    noMassYet = false;
                                }
                                mass = this.GetParentMass(compoundMass, false, (string) this.aSTDMCompoundsDataGridView.Rows[i].Cells["AdductBNeg"].Value);
                                if ((mass < lowestRowMass) || noMassYet)
                                {
                                    lowestRowMass = mass;
                                    noMassYet = false;
                                }
                            }
                        }
                    }
                }
                else if ((this.bSTDMCompoundsDataGridView.Rows[i].Cells["bEnableRow"].Value != null) && (bool) this.bSTDMCompoundsDataGridView.Rows[i].Cells["bEnableRow"].Value)
                {
                    if (this.bSTDMCompoundsDataGridView.Rows[i].Cells["bCompoundMass"].Value != null)
                    {
                        compoundMass = (string) this.bSTDMCompoundsDataGridView.Rows[i].Cells["bCompoundMass"].Value;
                    }
                    if ((compoundMass != null) && (compoundMass.Length > 0))
                    {
                        // The basic grid has no adduct columns, so its row value is the compound
                        // mass alone, taken as positive with no adduct.
                        lowestRowMass = this.GetParentMass(compoundMass, true, null);
                    }
                }
                // Each row value is folded into the overall minimum. The -1.0 sentinel is replaced
                // by the first row value, whatever that value is.
                if (lowestMass == -1.0)
                {
                    lowestMass = lowestRowMass;
                }
                else if (lowestRowMass < lowestMass)
                {
                    lowestMass = lowestRowMass;
                }
                if (singleRow)
                {
                    break;
                }
            }
            // A non-negative minimum is a real mass. In advanced mode a fragment ion above that
            // mass is an error, and one within 100 below it is a warning. For example, with a
            // lowest mass of 250, a fragment of 260 shows the error, 200 shows the warning and 120
            // shows neither.
            if (lowestMass >= 0.0)
            {
                // IsNumber guards double.Parse, so non-numeric fragment text is never parsed.
                if (IsNumber(this.aSTDMLowestFragmentIon.Text))
                {
                    if (advanced)
                    {
                        double lowestFragmentIon = double.Parse(this.aSTDMLowestFragmentIon.Text);
                        this.aIllegalFormulaErrorPicBox.Visible = false;
                        if (lowestFragmentIon > lowestMass)
                        {
                            this.aLowFragIonWarnPicBox.Visible = false;
                            this.aLowFragIonErrorPicBox.Visible = true;
                            return;
                        }
                        if (lowestFragmentIon > (lowestMass - 100.0))
                        {
                            this.aLowFragIonWarnPicBox.Visible = true;
                            this.aLowFragIonErrorPicBox.Visible = false;
                            return;
                        }
                        this.aLowFragIonWarnPicBox.Visible = false;
                        this.aLowFragIonErrorPicBox.Visible = false;
                        return;
                    }
                    this.bIllegalFormulaErrorPicBox.Visible = false;
                }
                else
                {
                    this.aLowFragIonWarnPicBox.Visible = false;
                    this.aLowFragIonErrorPicBox.Visible = false;
                }
            }
            else
            {
                // A negative minimum is a code. -2 means some base mass fell outside 2 to
                // endMassLimit, and -3 means base plus adduct fell outside that range. -1, from an
                // empty formula or from no counted row, only hides icons.
                if (advanced)
                {
                    this.aLowFragIonWarnPicBox.Visible = false;
                    this.aLowFragIonErrorPicBox.Visible = false;
                }
                else
                {
                    this.bIllegalFormulaErrorPicBox.Visible = false;
                }
                if (lowestMass == -2.0)
                {
                    if (advanced)
                    {
                        this.aIllegalFormulaErrorPicBox.Visible = true;
                        this.toolTip1.SetToolTip(this.aIllegalFormulaErrorPicBox, "Illegal Mass / Formula.");
                        return;
                    }
                    this.bIllegalFormulaErrorPicBox.Visible = true;
                    this.toolTip1.SetToolTip(this.bIllegalFormulaErrorPicBox, "Illegal Mass / Formula.");
                    return;
                }
                // For -3, only the advanced panel shows its icon, with the range text built from
                // endMassLimit; the basic panel's icon is hidden.
                if (lowestMass == -3.0)
                {
                    if (advanced)
                    {
                        this.aIllegalFormulaErrorPicBox.Visible = true;
                        string text = string.Format("Mass + Adduct not in range 2 - {0}", this.endMassLimit);
                        this.toolTip1.SetToolTip(this.aIllegalFormulaErrorPicBox, text);
                        return;
                    }
                    this.bIllegalFormulaErrorPicBox.Visible = false;
                }
            }
        }

        /// <summary>
        /// Returns the first permission problem found, as a message, or an empty string when every
        /// check passes. The order is the sample tune first, then the SIR method if DevelopSIR is
        /// checked, then the MRM method if DevelopMRM is checked. Each target must lie in an
        /// allowed folder. It then needs the alter right if its file exists, or the create right if
        /// it does not.
        /// </summary>
        private string CheckSecurityPermissions()
        {
            ISecurityProvider securityProvider = IntelliStartConfiguration.Instance.SecurityProvider;
            string filename = MSGlobals.UpdateProjectFilename(this.SampleTuneMethodName.Text, "Acqudb", TuneFileExtension);
            if (!securityProvider.CheckFilename(filename))
            {
                return "Sample tune location is not an allowed folder";
            }
            if (System.IO.File.Exists(filename))
            {
                if (!securityProvider.CheckPermissionSilent(SecurityRight.ALTER_TUNE_METHOD))
                {
                    return "User has no permission to alter sample tune";
                }
            }
            else if (!securityProvider.CheckPermissionSilent(SecurityRight.CREATE_TUNE_METHOD))
            {
                return "User has no permission to create sample tune";
            }
            if (this.DevelopSIR.Checked)
            {
                filename = MSGlobals.UpdateProjectFilename(this.SIRMethodName.Text, "Acqudb", ExpFileExtension);
                if (!securityProvider.CheckFilename(filename))
                {
                    return "SIR method location is not an allowed folder";
                }
                if (System.IO.File.Exists(filename))
                {
                    if (!securityProvider.CheckPermissionSilent(SecurityRight.ALTER_EXPERIMENT_METHOD))
                    {
                        return "User has no permission to alter SIR method";
                    }
                }
                else if (!securityProvider.CheckPermissionSilent(SecurityRight.CREATE_EXPERIMENT_METHOD))
                {
                    return "User has no permission to create SIR method";
                }
            }
            if (this.DevelopMRM.Checked)
            {
                filename = MSGlobals.UpdateProjectFilename(this.MRMMethodName.Text, "Acqudb", ExpFileExtension);
                if (!securityProvider.CheckFilename(filename))
                {
                    return "MRM method location is not an allowed folder";
                }
                if (System.IO.File.Exists(filename))
                {
                    if (!securityProvider.CheckPermissionSilent(SecurityRight.ALTER_EXPERIMENT_METHOD))
                    {
                        return "User has no permission to alter MRM method";
                    }
                }
                else if (!securityProvider.CheckPermissionSilent(SecurityRight.CREATE_EXPERIMENT_METHOD))
                {
                    return "User has no permission to create MRM method";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Turns a numeric mass or a chemical formula into a parent mass by adding the named
        /// adduct's configured mass. It returns -1 for an empty formula (after a message box), -2
        /// when the base mass is outside 2 to endMassLimit, -3 when base plus adduct leaves that
        /// range, and the mass otherwise. For example, with endMassLimit 1000, "998" plus an adduct
        /// of mass 5 gives 1003 and so returns -3.
        /// </summary>
        private double GetParentMass(string formula, bool positive, string adduct)
        {
            double baseMass;
            double parentMass = -2.0;
            double adductMass = 0.0;
            double minimumMass = 2.0;
            double maximumMass = this.endMassLimit;
            if (formula.Length <= 0)
            {
                System.Windows.Forms.MessageBox.Show("formula == null, return a -1");
                return -1.0;
            }
            // Text that parses as a number is used as the mass directly; anything else goes to
            // FormulaConverter as a formula.
            if (!double.TryParse(formula, out baseMass))
            {
                baseMass = FormulaConverter.MassForumulaGetMonoisotopicMass(formula);
            }
            if ((baseMass >= minimumMass) && (baseMass <= maximumMass))
            {
                // A null or empty adduct adds nothing. A named adduct is looked up under Positive
                // Adducts or Negative Adducts in the custom configurations, and its Mass string is
                // parsed.
                if (!string.IsNullOrEmpty(adduct))
                {
                    if (positive)
                    {
                        adductMass = double.Parse(IntelliStartConfiguration.Instance.CustomConfigurations["Positive Adducts"][adduct]["Mass"]);
                    }
                    else
                    {
                        adductMass = double.Parse(IntelliStartConfiguration.Instance.CustomConfigurations["Negative Adducts"][adduct]["Mass"]);
                    }
                }
                parentMass = baseMass + adductMass;
                // The base mass was already in range, so this second check catches only an adduct
                // that pushes the total past either limit.
                if ((parentMass < minimumMass) || (parentMass > maximumMass))
                {
                    parentMass = -3.0;
                }
            }
            return parentMass;
        }

        /// <summary>
        /// On the panel chosen by advanced, enables the report and append options only while SIR or
        /// MRM development is selected there. It shows the overwrite warning when append is off and
        /// a selected method's file already exists. Each overwrite flag starts true and becomes
        /// false for a blank name. For a name that ValidateFileName accepts (returns null or
        /// empty), the flag is true only if that file exists and its develop box is checked.
        /// </summary>
        private void UpdateMethodDevelopControls(bool advanced)
        {
            bool overwritesMRM = true;
            bool overwritesSIR = true;
            if (advanced)
            {
                bool developSelected = this.aSTDMDevelopSIRCheckBox.Checked || this.aSTDMDevelopMRMCheckBox.Checked;
                if (this.aSTDMSIRMethodName.Text.Trim().Length == 0)
                {
                    overwritesSIR = false;
                }
                if (this.aSTDMMRMMethodName.Text.Trim().Length == 0)
                {
                    overwritesMRM = false;
                }
                if (string.IsNullOrEmpty(this.ValidateFileName(this.aSTDMSIRMethodName.Text.Trim(), FileType.Experiment, true)))
                {
                    string sirFile = MSGlobals.UpdateProjectFilename(this.aSTDMSIRMethodName.Text, "Acqudb", ExpFileExtension);
                    overwritesSIR = System.IO.File.Exists(sirFile) && this.aSTDMDevelopSIRCheckBox.Checked;
                }
                if (string.IsNullOrEmpty(this.ValidateFileName(this.aSTDMMRMMethodName.Text.Trim(), FileType.Experiment, true)))
                {
                    string mrmFile = MSGlobals.UpdateProjectFilename(this.aSTDMMRMMethodName.Text, "Acqudb", ExpFileExtension);
                    overwritesMRM = System.IO.File.Exists(mrmFile) && this.aSTDMDevelopMRMCheckBox.Checked;
                }
                this.aSTDMSaveReportAsLabel.Enabled = developSelected;
                this.aSTDMSaveReportAs.Enabled = developSelected;
                this.aSTDMSaveReportAsBrowseButton.Enabled = developSelected;
                this.aSTDMPrintDevelopMethodReportCheckBox.Enabled = developSelected;
                this.aSTDMPrintPDFDevelopMethodReportCheckBox.Enabled = developSelected;
                // Keeping the HTML report stays disabled under regulated security, even when
                // development is selected.
                this.aSTDMKeepHTMLDevelopMethodReportCheckBox.Enabled = !this.usingRegulatedSecurity && developSelected;
                this.aSTDMAppendToMethodCheckBox.Enabled = developSelected;
                this.aSTDMOverwriteMethodWarnPicBox.Visible = ((developSelected && !this.aSTDMAppendToMethodCheckBox.Checked) && (overwritesSIR || overwritesMRM));
            }
            else
            {
                // Same steps as the advanced branch, applied to the b-prefixed controls.
                bool developSelected = this.bSTDMDevelopSIRCheckBox.Checked || this.bSTDMDevelopMRMCheckBox.Checked;
                if (this.bSTDMSIRMethodName.Text.Trim().Length == 0)
                {
                    overwritesSIR = false;
                }
                if (this.bSTDMMRMMethodName.Text.Trim().Length == 0)
                {
                    overwritesMRM = false;
                }
                if (string.IsNullOrEmpty(this.ValidateFileName(this.bSTDMSIRMethodName.Text.Trim(), FileType.Experiment, true)))
                {
                    string sirFile = MSGlobals.UpdateProjectFilename(this.bSTDMSIRMethodName.Text, "Acqudb", ExpFileExtension);
                    overwritesSIR = System.IO.File.Exists(sirFile) && this.bSTDMDevelopSIRCheckBox.Checked;
                }
                if (string.IsNullOrEmpty(this.ValidateFileName(this.bSTDMMRMMethodName.Text.Trim(), FileType.Experiment, true)))
                {
                    string mrmFile = MSGlobals.UpdateProjectFilename(this.bSTDMMRMMethodName.Text, "Acqudb", ExpFileExtension);
                    overwritesMRM = System.IO.File.Exists(mrmFile) && this.bSTDMDevelopMRMCheckBox.Checked;
                }
                this.bSTDMSaveReportAsLabel.Enabled = developSelected;
                this.bSTDMSaveReportAs.Enabled = developSelected;
                this.bSTDMSaveReportAsBrowseButton.Enabled = developSelected;
                this.bSTDMPrintDevelopMethodReportCheckBox.Enabled = developSelected;
                this.bSTDMPrintPDFDevelopMethodReportCheckBox.Enabled = developSelected;
                this.bSTDMKeepHTMLDevelopMethodReportCheckBox.Enabled = !this.usingRegulatedSecurity && developSelected;
                this.bSTDMAppendToMethodCheckBox.Enabled = developSelected;
                this.bSTDMOverwriteMethodWarnPicBox.Visible = ((developSelected && !this.bSTDMAppendToMethodCheckBox.Checked) && (overwritesSIR || overwritesMRM));
            }
        }

        /// <summary>
        /// Format helper that shows a named range as "Name (Start - End)", using the Start and End
        /// values stored under configurationName. For example, a range named Low with Start 50 and
        /// End 500 is shown as "Low (50 - 500)". Null, empty and Custom entries keep their text,
        /// because no stored range is looked up for them.
        /// </summary>
        private void FormatCustomRangeDropdown(System.Windows.Forms.ListControlConvertEventArgs e, string configurationName)
        {
            string rangeName = e.Value as string;
            if (!string.IsNullOrEmpty(rangeName) && (Resources.GetString("CustomText") != rangeName))
            {
                e.Value = string.Format("{0} ({1} - {2})", rangeName, IntelliStartConfiguration.Instance.CustomConfigurations[configurationName][rangeName]["Start"], IntelliStartConfiguration.Instance.CustomConfigurations[configurationName][rangeName]["End"]);
            }
        }
    }
}
