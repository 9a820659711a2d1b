/*
 * Drives the system-check settings of the IntelliStart configuration form. It saves the current
 * control values as a named type of system check, loads a chosen type back into the controls, and
 * keeps the function and channel lists, enabled states and run advice text in step with the
 * inputs. Most edit handlers first call InvalidateTypeOfSystemCheck and then rebuild whatever
 * depends on the edited value. The function and channel tables are filled in the same order as
 * their dropdown items, so a dropdown's SelectedIndex is also the row index. The function list
 * must be built before the channel list, because channel descriptions are fetched for the selected
 * function index.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ElveZa
{
    public partial class IntelliStartConfigurationForm : ConsoleForm
    {
		/// <summary>
		/// Packs every system-check control into a SaveTypeOfSystemCheck dialog and, if the user
		/// confirms, reloads the saved types into both type dropdowns.
		/// </summary>
		private void aSystemCheckTypeSaveButton_Click(object sender, System.EventArgs e)
		{
			// Invalid input stops here with a message, before any of the conversions below can
			// run.
			if (!SystemCheckValidateInputs())
			{
				System.Windows.Forms.MessageBox.Show(Resources.GetString("SystemCheckNoSaveInvalid"));
				return;
			}

			// The dialog is created first so that its SystemCheck object can be filled field by
			// field before it is shown.
			SaveTypeOfSystemCheck systemCheckDialog = new SaveTypeOfSystemCheck();

			systemCheckDialog.SystemCheck.PreRunInjections.Volume = aSystemCheckPreRunVolume.Value;
			systemCheckDialog.SystemCheck.PreRunInjections.Number = Convert.ToInt32(aSystemCheckPreRunNumber.Value);
			systemCheckDialog.SystemCheck.PreRunInjections.Vial = aSystemCheckPreRunVial.Text;
			// Run volume is parsed from the control's text and narrowed to float, while the
			// pre-run volume above is taken from the control's Value.
			systemCheckDialog.SystemCheck.RunInjections.Volume = (float)Convert.ToDouble(aSystemCheckRunVolume.Text);
			systemCheckDialog.SystemCheck.RunInjections.Number = Convert.ToInt32(aSystemCheckRunNumber.Value);
			systemCheckDialog.SystemCheck.RunInjections.Vial = aSystemCheckRunVial.Text;

			systemCheckDialog.SystemCheck.TuneMethod = SystemCheckTuneMethod;
			systemCheckDialog.SystemCheck.LCMethod = SystemCheckLCMethod;
			systemCheckDialog.SystemCheck.MSMethod = SystemCheckMSMethod;
			systemCheckDialog.SystemCheck.Mass = Convert.ToDouble(aSystemCheckMass.Text);
			// Every save writes Version 2, so the peak area and height values are stored as
			// Minimum rather than Setpoint; the load handler reads the two versions differently.
			systemCheckDialog.SystemCheck.Version = 2;

			// An empty dropdown text leaves FunctionNumber at the dialog's default. Otherwise the
			// stored number is the FunctionID of the selected row, which is the zero-based
			// position from the split descriptions, or -1 for the "no functions found" placeholder
			// row.
			if (aSystemCheckFunctionDropdown.Text != string.Empty)
			{
				DataRow functionRow = systemCheckFunctionData.Rows[aSystemCheckFunctionDropdown.SelectedIndex];
				systemCheckDialog.SystemCheck.FunctionNumber = (int)functionRow["FunctionID"];
			}

			// The channel works the same way as the function: the selected row's ChannelID is
			// stored, and the placeholder row stores -1.
			if (aSystemCheckChannelDropdown.Text != string.Empty)
			{
				DataRow channelRow = systemCheckChannelData.Rows[aSystemCheckChannelDropdown.SelectedIndex];
				systemCheckDialog.SystemCheck.ChannelNumber = (int)channelRow["ChannelID"];
			}

			systemCheckDialog.SystemCheck.PrintReport = aSystemCheckPrintReportCheckBox.Checked;
			systemCheckDialog.SystemCheck.PrintPDFReport = aSystemCheckPrintPDFReportCheckBox.Checked;
			systemCheckDialog.SystemCheck.KeepHTMLReport = aSystemCheckKeepHTMLReportCheckBox.Checked;

			// If neither radio button is checked, TypeOfData keeps the dialog's default value.
			if (aSystemCheckSIRMRM.Checked) 
			{
				systemCheckDialog.SystemCheck.TypeOfData.TypeOfData = TypeOfSystemCheck.TypeOfDataWrapper.eTypeOfData.SIR_MRM;
			}
			else if (aSystemCheckScanning.Checked) 
			{
				systemCheckDialog.SystemCheck.TypeOfData.TypeOfData = TypeOfSystemCheck.TypeOfDataWrapper.eTypeOfData.Scanning;
			}
				
			systemCheckDialog.SystemCheck.AcceptanceCriteria.RetentionTime.Enabled = aSystemCheckRetentionTimeCheckBox.Checked;
			systemCheckDialog.SystemCheck.AcceptanceCriteria.RetentionTime.Setpoint = Convert.ToDouble(aSystemCheckRetentionTimeSetpoint.Text);
			systemCheckDialog.SystemCheck.AcceptanceCriteria.RetentionTime.Tolerance = Convert.ToDouble(aSystemCheckRetentionTimeTolerance.Text);
			systemCheckDialog.SystemCheck.AcceptanceCriteria.RetentionTime.AdditionalCriteriaEnabled = aSystemCheckRTSDEnabledCheckBox.Checked;
			systemCheckDialog.SystemCheck.AcceptanceCriteria.RetentionTime.AdditionalCriteriaValue = Convert.ToDouble(aSystemCheckRetentionTimeSDEdit.Text);
				
			systemCheckDialog.SystemCheck.AcceptanceCriteria.PeakArea.Enabled = aSystemCheckPeakAreaCheckBox.Checked;
				
			systemCheckDialog.SystemCheck.AcceptanceCriteria.PeakArea.Minimum = Convert.ToDouble(aSystemCheckPeakAreaMinimum.Text);				
			systemCheckDialog.SystemCheck.AcceptanceCriteria.PeakHeight.Minimum = Convert.ToDouble(aSystemCheckPeakHeightMinimum.Text);

			systemCheckDialog.SystemCheck.AcceptanceCriteria.PeakArea.AdditionalCriteriaEnabled = aSystemCheckPARSDEnabledCheckBox.Checked;
			systemCheckDialog.SystemCheck.AcceptanceCriteria.PeakArea.AdditionalCriteriaValue = Convert.ToDouble(aSystemCheckPeakAreaRSDEdit.Text);
				
			systemCheckDialog.SystemCheck.AcceptanceCriteria.PeakHeight.Enabled = aSystemCheckPeakHeightCheckBox.Checked;
			systemCheckDialog.SystemCheck.AcceptanceCriteria.PeakHeight.AdditionalCriteriaEnabled = aSystemCheckPHRSDEnabledCheckBox.Checked;
			systemCheckDialog.SystemCheck.AcceptanceCriteria.PeakHeight.AdditionalCriteriaValue = Convert.ToDouble(aSystemCheckPeakHeightRSDEdit.Text);
				
			systemCheckDialog.SystemCheck.AcceptanceCriteria.PeakWidth.Enabled = aSystemCheckPeakWidthCheckBox.Checked;
			systemCheckDialog.SystemCheck.AcceptanceCriteria.PeakWidth.Setpoint = Convert.ToDouble(aSystemCheckPeakWidthSetpoint.Text);
			systemCheckDialog.SystemCheck.AcceptanceCriteria.PeakWidth.Tolerance = Convert.ToDouble(aSystemCheckPeakWidthTolerance.Text);
				
			systemCheckDialog.SystemCheck.AcceptanceCriteria.SignalNoise.Enabled = aSystemCheckSignalToNoiseCheckBox.Checked;
			// Ratio is parsed as an integer, so text such as "10.5" throws here, unlike the double
			// fields around it.
			systemCheckDialog.SystemCheck.AcceptanceCriteria.SignalNoise.Ratio = Convert.ToInt32(aSystemCheckSignalToNoise.Text);

			systemCheckDialog.SystemCheck.AcceptanceCriteria.SignalNoise.RangeFrom = Convert.ToDouble(aSystemCheckNoiseStart.Text);
			systemCheckDialog.SystemCheck.AcceptanceCriteria.SignalNoise.RangeTo = Convert.ToDouble(aSystemCheckNoiseEnd.Text);

			// If we have an ES-type ion mode, use the high threshold OLP
			string ionMode = IntelliStartConfiguration.Instance.GetSetting<string>(@"Ion Mode");
			// The ion mode is matched by prefix. "ES+" gives true, while "ESCi+" and "APCI" give
			// false, because an ESCi mode also starts with "ES" and has to be excluded explicitly.
			if (ionMode.StartsWith("ES") && !ionMode.StartsWith("ESCi"))
			{
				systemCheckDialog.SystemCheck.HighThresholdOLP = true;
			}
			else
			{
				systemCheckDialog.SystemCheck.HighThresholdOLP = false;
			}

			// Do the noise measurement...
			if (aSystemCheckP2PNoiseRadioButton.Checked)
			{
				// If neither noise radio button is checked, TypeOfNoise keeps the dialog's default
				// value.
				systemCheckDialog.SystemCheck.AcceptanceCriteria.SignalNoise.TypeOfNoise.TypeOfNoise = TypeOfSystemCheck.AcceptanceCriteriaGroup.SignalNoiseCriteria.TypeOfNoiseWrapper.eTypeOfNoise.PeakToPeak_Noise;
			}
			else if (aSystemCheckRMSNoiseRadioButton.Checked)
			{
				systemCheckDialog.SystemCheck.AcceptanceCriteria.SignalNoise.TypeOfNoise.TypeOfNoise = TypeOfSystemCheck.AcceptanceCriteriaGroup.SignalNoiseCriteria.TypeOfNoiseWrapper.eTypeOfNoise.RMS_Noise;
			}
			// End noise measurement
	
			DialogResult retVal = systemCheckDialog.ShowDialog();

			// Only a confirmed save touches the configuration; on cancel the dropdowns are left as
			// they were.
			if (DialogResult.OK == retVal)
			{
				// The new type is synced into the custom configuration first, because the reloads
				// below read their items from it.
				IntelliStartConfiguration.Instance.SyncTypeOfSystemCheckToCustomConfiguration();

				// Reload the system check types into the dropdowns
				IntelliStartConfiguration.Instance.LoadCustomConfiguration(@"Type of system check", aSystemCheckTypeDropdown.Items, false);
				// Both the a and b dropdowns are reloaded and re-synced so they show the same list
				// and selection.
				IntelliStartConfiguration.Instance.LoadCustomConfiguration(@"Type of system check", bSystemCheckTypeDropdown.Items, false);
				IntelliStartConfiguration.Instance.SyncDropdown(@"Type of system check", ref aSystemCheckTypeDropdown, IntelliStartConfiguration.SyncDirection.Load);
				IntelliStartConfiguration.Instance.SyncDropdown(@"Type of system check", ref bSystemCheckTypeDropdown, IntelliStartConfiguration.SyncDirection.Load);
			}
		}

        /// <summary>
        /// Loads the named system-check type picked in either type dropdown into every system-check
        /// control, adjusting the start button and warning icons by the type's version.
        /// </summary>
        private void SystemCheckTypeDropdown_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // lockControls is checked on entry and raised for the whole load. A nested
            // SelectedIndexChanged raised while the controls are being filled therefore returns at
            // once.
            if (lockControls) return;

            ConsoleDropdown consoleDropdown = sender as ConsoleDropdown;

            // A null sender, an empty selection, or the "Custom" entry is ignored, since there is
            // no stored type to load.
            if (null == consoleDropdown ||
                String.IsNullOrEmpty(consoleDropdown.Text) ||
                Resources.GetString("CustomText") == consoleDropdown.Text)
            {
                return;
            }

            lockControls = true;

            // Make sure the user can't delete or save the "Custom" label 
            aSystemCheckTypeDropdown.Items.Remove(Resources.GetString("CustomText"));
            // Once a real type is chosen, the "Custom" entry is removed from both dropdowns so it
            // can't be saved or deleted.
            bSystemCheckTypeDropdown.Items.Remove(Resources.GetString("CustomText"));

            // A stored type starts with Save disabled and Delete enabled. Older-version types turn
            // Save back on below so they can be re-saved.
            aSystemCheckTypeSaveButton.Enabled = false;
            aSystemCheckTypeDeleteButton.Enabled = true;

            // Load the system check
            TypeOfSystemCheck scGroup = IntelliStartConfiguration.Instance.TypesOfSystemCheck[consoleDropdown.Text];

            SystemCheckTuneMethod = scGroup.TuneMethod;
            SystemCheckLCMethod = scGroup.LCMethod;
            // These three paths are kept in fields so that the save handler and
            // PopulateFunctionDropList can read them later.
            SystemCheckMSMethod = scGroup.MSMethod;

            // Only version 2 or above treat the peak area/height the same way AND use minimum accpetance obsolete), otherwise switch them back.
            if (scGroup.Version >= 2)
            {
                // For Version 2 and above, Start is enabled only when IsInletConfigured returns
                // true. Otherwise Start keeps its current state.
                if (IsInletConfigured()) 
                {
                    startButton.Enabled = true;
                }

                // Clear the mismatch version warning sign.
                aDifferentVersionWarnPicBox.Visible = false;

                // Clear the warning sign
                aSystemCheckPeakAreaWarnPicBox.Visible = false;
                aSystemCheckPeakHeightWarnPicBox.Visible = false;
            }
            else
            {
                // When the system-check tab is shown, a pre-Version 2 type disables Start and
                // shows the version warning. When the tab is hidden, Start stays usable and the
                // warning is hidden.
                if (!showSystemCheckTab)
                {
                    startButton.Enabled = true;
                    aDifferentVersionWarnPicBox.Visible = false;
                }
                else
                {
                    startButton.Enabled = false;
                    aDifferentVersionWarnPicBox.Visible = true;
                }

                // Save is enabled so the user can re-save the type, which stores it as Version 2.
                aSystemCheckTypeSaveButton.Enabled = true;
                
                // Fire off the warning sign
                aSystemCheckPeakAreaWarnPicBox.Visible = true;
                aSystemCheckPeakHeightWarnPicBox.Visible = true;
            }
			
            // The data type radio buttons are set before SetSystemCheckMethodControlStates,
            // because that call rebuilds the function list according to whether SIR/MRM is
            // checked.
            if (scGroup.TypeOfData.TypeOfData == TypeOfSystemCheck.TypeOfDataWrapper.eTypeOfData.SIR_MRM) 
            {
                aSystemCheckSIRMRM.Checked = true;
            } 
            else if (scGroup.TypeOfData.TypeOfData == TypeOfSystemCheck.TypeOfDataWrapper.eTypeOfData.Scanning) 
            {
                aSystemCheckScanning.Checked = true;
            }

            // This call rebuilds the function and channel lists and resets both to index 0, so the
            // stored selections are applied afterwards.
            SetSystemCheckMethodControlStates();

            aSystemCheckMass.Text = scGroup.Mass.ToString();

            // Make sure the returned index is valid
            if (aSystemCheckFunctionDropdown.Items.Count > scGroup.FunctionNumber &&
                scGroup.FunctionNumber > 0)
            {
                // The stored function number is used directly as a dropdown index. For example,
                // FunctionNumber 1 selects the second item, "2:...". A value of 0, a negative
                // value, or one past the item count falls back to index 0.
                aSystemCheckFunctionDropdown.SelectedIndex = scGroup.FunctionNumber;
            }	
            else
            {
                aSystemCheckFunctionDropdown.SelectedIndex = 0;
            }

            // Make sure the returned index is valid
            if (aSystemCheckChannelDropdown.Items.Count > scGroup.ChannelNumber)
            {
                // Unlike the function check, there is no lower bound here. A channel number past
                // the item count leaves the selection made by PopulateChannelDropList.
                aSystemCheckChannelDropdown.SelectedIndex = scGroup.ChannelNumber;
            }

            // fill the controls
            aSystemCheckRetentionTimeCheckBox.Checked = scGroup.AcceptanceCriteria.RetentionTime.Enabled;
            aSystemCheckRetentionTimeSetpoint.Text = scGroup.AcceptanceCriteria.RetentionTime.Setpoint.ToString();
            aSystemCheckRetentionTimeTolerance.Text = scGroup.AcceptanceCriteria.RetentionTime.Tolerance.ToString();

            aSystemCheckRTSDEnabledCheckBox.Checked = scGroup.AcceptanceCriteria.RetentionTime.AdditionalCriteriaEnabled;
            aSystemCheckRetentionTimeSDEdit.Text = scGroup.AcceptanceCriteria.RetentionTime.AdditionalCriteriaValue.ToString();

            aSystemCheckPeakAreaCheckBox.Checked = scGroup.AcceptanceCriteria.PeakArea.Enabled;
            aSystemCheckPARSDEnabledCheckBox.Checked = scGroup.AcceptanceCriteria.PeakArea.AdditionalCriteriaEnabled;
            aSystemCheckPeakAreaRSDEdit.Text = scGroup.AcceptanceCriteria.PeakArea.AdditionalCriteriaValue.ToString();

            aSystemCheckPeakHeightCheckBox.Checked = scGroup.AcceptanceCriteria.PeakHeight.Enabled;

            // Only version 2 or above treat the peak area/height the same way AND use minimum accpetance obsolete), otherwise switch them back.
            if (scGroup.Version >= 2)
            {
                // Version 2 and above store minimum acceptance values. Older types kept these
                // numbers in Setpoint, so those values are shown in the minimum boxes instead.
                aSystemCheckPeakAreaMinimum.Text = scGroup.AcceptanceCriteria.PeakArea.Minimum.ToString();
                aSystemCheckPeakHeightMinimum.Text = scGroup.AcceptanceCriteria.PeakHeight.Minimum.ToString();
            }
            else
            {
                aSystemCheckPeakAreaMinimum.Text = scGroup.AcceptanceCriteria.PeakArea.Setpoint.ToString();
                aSystemCheckPeakHeightMinimum.Text = scGroup.AcceptanceCriteria.PeakHeight.Setpoint.ToString();
            }

            aSystemCheckPHRSDEnabledCheckBox.Checked = scGroup.AcceptanceCriteria.PeakHeight.AdditionalCriteriaEnabled;
            aSystemCheckPeakHeightRSDEdit.Text = scGroup.AcceptanceCriteria.PeakHeight.AdditionalCriteriaValue.ToString();

            aSystemCheckPeakWidthCheckBox.Checked = scGroup.AcceptanceCriteria.PeakWidth.Enabled;
            aSystemCheckPeakWidthSetpoint.Text = scGroup.AcceptanceCriteria.PeakWidth.Setpoint.ToString();
            aSystemCheckPeakWidthTolerance.Text = scGroup.AcceptanceCriteria.PeakWidth.Tolerance.ToString();

            aSystemCheckSignalToNoiseCheckBox.Checked = scGroup.AcceptanceCriteria.SignalNoise.Enabled;
            aSystemCheckSignalToNoise.Text = scGroup.AcceptanceCriteria.SignalNoise.Ratio.ToString();

            aSystemCheckNoiseStart.Text = scGroup.AcceptanceCriteria.SignalNoise.RangeFrom.ToString();
            aSystemCheckNoiseEnd.Text = scGroup.AcceptanceCriteria.SignalNoise.RangeTo.ToString();

            // If the stored noise type matches neither value, both radio buttons keep their
            // current state.
            if (scGroup.AcceptanceCriteria.SignalNoise.TypeOfNoise.TypeOfNoise == TypeOfSystemCheck.AcceptanceCriteriaGroup.SignalNoiseCriteria.TypeOfNoiseWrapper.eTypeOfNoise.PeakToPeak_Noise)
            {
                aSystemCheckP2PNoiseRadioButton.Checked = true;
            }
            else if (scGroup.AcceptanceCriteria.SignalNoise.TypeOfNoise.TypeOfNoise == TypeOfSystemCheck.AcceptanceCriteriaGroup.SignalNoiseCriteria.TypeOfNoiseWrapper.eTypeOfNoise.RMS_Noise)
            {
                aSystemCheckRMSNoiseRadioButton.Checked = true;
            }

            aSystemCheckPreRunVolume.Text = scGroup.PreRunInjections.Volume.ToString();
            aSystemCheckPreRunNumber.Text = scGroup.PreRunInjections.Number.ToString();
            aSystemCheckRunVolume.Text = scGroup.RunInjections.Volume.ToString();
            aSystemCheckRunNumber.Text = scGroup.RunInjections.Number.ToString();

            // The type's Comment is shown as compound advice on both the a and b labels.
            aSystemCheckCompoundAdviceLabel.Text = scGroup.Comment;
            bSystemCheckCompoundAdviceLabel.Text = scGroup.Comment;

            // Revalidation runs after every control is filled, so error markers reflect the loaded
            // values rather than the previous ones.
            SystemCheckValidateInputs();

            // The loaded type is written back through SaveToRegistry while the lock is still held.
            // The lock is released only after this call.
            scGroup.SaveToRegistry(string.Empty);

            lockControls = false;
        }

		/// <summary>
		/// Shared handler that lets several control events mark the current system-check type as
		/// changed.
		/// </summary>
		private void InvalidateTypeOfSystemCheck_Handler(object sender, EventArgs e)
		{
            InvalidateTypeOfSystemCheck();
		}

        // These are local to the controls
        private void aSystemCheckMSMethodChanged(object sender, System.EventArgs e)
        {
            // A new MS method can define different functions and channels, so both lists are
            // rebuilt, functions first.
            InvalidateTypeOfSystemCheck();
            PopulateFunctionDropList();
            PopulateChannelDropList();
        }

        /// <summary>
        /// Marks the type as changed, shows the selected function's description as a tooltip, and
        /// refreshes the channels for that function.
        /// </summary>
        private void aSystemCheckFunctionChanged(object sender, System.EventArgs e)
        {
            InvalidateTypeOfSystemCheck();

            int functionIndex = aSystemCheckFunctionDropdown.SelectedIndex;

            // SelectedIndex is -1 when nothing is selected, for example while the items are being
            // cleared, so there is no row to look up.
            if (functionIndex == -1)
                return;

            // The table row index equals the dropdown index because PopulateFunctionDropList adds
            // rows and items in the same order.
            DataRow dataRow = systemCheckFunctionData.Rows[functionIndex];

            if (null != dataRow)
            {
                string description = (string)dataRow["Description"];
                toolTip1.SetToolTip(aSystemCheckFunctionDropdown, description);
            }

            // Channel descriptions are requested for the selected function index, so they are
            // refreshed after every function change.
            PopulateChannelDropList();
        }

        /// <summary>
        /// Marks the type as changed and shows the selected channel's description as a tooltip. The
        /// row lookup relies on the table and the dropdown sharing the same order.
        /// </summary>
        private void aSystemCheckChannelChanged(object sender, System.EventArgs e)
        {
            InvalidateTypeOfSystemCheck();

            int channelIndex = aSystemCheckChannelDropdown.SelectedIndex;

            if (channelIndex == -1)
                return;

            DataRow dataRow = systemCheckChannelData.Rows[channelIndex];

            if (null != dataRow)
            {
                string description = (string)dataRow["Description"];
                toolTip1.SetToolTip(aSystemCheckChannelDropdown, description);
            }
        }

        /// <summary>
        /// Rebuilds systemCheckFunctionData and the function dropdown from the MS method file. If
        /// the file does not exist, both are left untouched.
        /// </summary>
        private void PopulateFunctionDropList()
        {
            string descriptions = string.Empty;

            FileInfo msMethodFile = new FileInfo(SystemCheckMSMethod);

            if (msMethodFile.Exists)
            {
                bool descriptionsFound = MSStatusUpdater.Instance.GetFunctionDescriptions(SystemCheckMSMethod, ref descriptions);

                systemCheckFunctionData.Rows.Clear();

                // Real function rows are listed only in SIR/MRM mode, and only when descriptions
                // were found and are non-empty. Scanning mode always gets the single placeholder
                // row.
                if (aSystemCheckSIRMRM.Checked && descriptionsFound && string.Empty != descriptions)
                {
                    char[] separator = { '|' };
                    // The descriptions arrive as one '|'-separated string. For example, "A|B"
                    // becomes rows (0,"A") and (1,"B").
                    string[] descriptionSplit = descriptions.Split(separator);

                    int idx = 0;

                    // Save the info in the table
                    foreach (string description in descriptionSplit) {
                        systemCheckFunctionData.Rows.Add(new Object[] {
                            idx++,		 // Index
                            description, // Description
                        });
                    }
                } 
                else
                {
                    // The placeholder row has FunctionID -1, which the display loop below turns
                    // into 0 so that no number prefix is added.
                    systemCheckFunctionData.Rows.Add(new Object[] {
                        -1,		 // Index
                        Resources.GetString("SystemCheckNoFunctionsFound"), // No Functions Found
                    });
                }

                aSystemCheckFunctionDropdown.BeginUpdate();
                aSystemCheckFunctionDropdown.Items.Clear();

                // Load the info into the dropdown, adding 1 to the function number.
                foreach (DataRow row in systemCheckFunctionData.Rows) {
                    // Row IDs are zero-based but the dropdown shows one-based function numbers.
                    // For example, row 0 "A" is displayed as "1:A", and the -1 placeholder becomes
                    // 0 and shows its text alone.
                    int functionIndex = (int)row["FunctionID"]+1;
                    string function;

                    // Were they SIR Function descriptors?
                    if (functionIndex > 0)
                    {						
                        // They are...  prepend the Function number to the string
                        function = functionIndex.ToString() + ":" + row["Description"].ToString();
                    }
                    else
                    {
                        function = row["Description"].ToString();
                    }
                    aSystemCheckFunctionDropdown.Items.Add(function);
                }
            
                // BeginUpdate and EndUpdate bracket the refill so the dropdown repaints once
                // instead of once per item.
                aSystemCheckFunctionDropdown.EndUpdate();

                // select the first function if one is listed.
                aSystemCheckFunctionDropdown.SelectedIndex = 0;

                // The validation handler is called directly with a fresh CancelEventArgs so that
                // the button states are refreshed without waiting for a focus change.
                CancelEventArgs eventArgs = new CancelEventArgs();
                // To make sure the status of the actived buttons is refreshed
                aSystemCheckFunction_Validating(aSystemCheckChannelDropdown, eventArgs);
            }
        }

        /// <summary>
        /// Rebuilds systemCheckChannelData and the channel dropdown for the currently selected
        /// function. If the MS method file does not exist, both are left untouched.
        /// </summary>
        private void PopulateChannelDropList()
        {
            string descriptions = string.Empty;
            FileInfo msMethodFile = new FileInfo(SystemCheckMSMethod);

            if (msMethodFile.Exists)
            {
                // The function dropdown's SelectedIndex is passed as the function number, so this
                // method must run after the function list has been populated and selected.
                if (MSStatusUpdater.Instance.GetChannelDescriptions(SystemCheckMSMethod, aSystemCheckFunctionDropdown.SelectedIndex, ref descriptions) && string.Empty != descriptions)
                {
                    systemCheckChannelData.Rows.Clear();

                    char[] separator = { '|' };
                    string[] descriptionSplit = descriptions.Split(separator);

                    int idx = 0;

                    // Save the info in the table
                    foreach (string description in descriptionSplit) {
                        // Rows get zero-based ChannelIDs in split order. Unlike the function list,
                        // no number prefix is added when they are displayed.
                        systemCheckChannelData.Rows.Add(new Object[] {
                            idx++,		 // Index
                            description, // Description
                        });
                    }
                } 
                else
                {
                    systemCheckChannelData.Rows.Clear();
                    // With no descriptions, a single -1 placeholder row is listed. Saving with it
                    // selected stores -1 as the channel number.
                    systemCheckChannelData.Rows.Add(new Object[] {
                        -1,		 // Index
                        Resources.GetString("SystemCheckNoChannelsFound"), // No Channels Found
                    });
                }

                aSystemCheckChannelDropdown.BeginUpdate();
                aSystemCheckChannelDropdown.Items.Clear();

                // Load the info into the dropdown
                foreach (DataRow row in systemCheckChannelData.Rows) {
                    aSystemCheckChannelDropdown.Items.Add((string)row["Description"]);
                }
            
                aSystemCheckChannelDropdown.EndUpdate();

                // select the first function if one is listed.
                aSystemCheckChannelDropdown.SelectedIndex = 0;

                CancelEventArgs eventArgs = new CancelEventArgs();
                // To make sure the status of the actived buttons is refreshed
                aSystemCheckChannel_Validating(aSystemCheckChannelDropdown, eventArgs);
            }
        }

        /// <summary>
        /// Switching between scanning and SIR/MRM changes which inputs apply and how the function
        /// list is built, so the type is invalidated and the control states are recomputed.
        /// </summary>
        private void aSystemCheckScanningCheckChanged_Handler(object sender, EventArgs e)
        {
            InvalidateTypeOfSystemCheck();
            SetSystemCheckMethodControlStates();
        }

        private void aSystemCheckSIRMRMCheckChanged_Handler(object sender, EventArgs e)
        {
            InvalidateTypeOfSystemCheck();
            SetSystemCheckMethodControlStates();
        }

        /// <summary>
        /// Rebuilds the function and channel lists for the current mode. It then enables the mass
        /// inputs only in scanning mode and the function and channel inputs only in SIR/MRM mode,
        /// and finally revalidates the tab.
        /// </summary>
        private void SetSystemCheckMethodControlStates()
        {
            bool scanningState = aSystemCheckScanning.Checked;
            bool sirMRMState = aSystemCheckSIRMRM.Checked;

            // The lists are rebuilt before the enabled flags are set and before validation, so
            // validation sees lists that match the current mode.
            PopulateFunctionDropList();
            PopulateChannelDropList();

            aSystemCheckMass.Enabled = scanningState;
            aSystemCheckMassLabel.Enabled = scanningState;
            aSystemCheckMassUnitsLabel.Enabled = scanningState;

            aSystemCheckFunctionDropdown.Enabled = sirMRMState;
            aSystemCheckFunctionLabel.Enabled = sirMRMState;
            aSystemCheckChannelDropdown.Enabled = sirMRMState;
            aSystemCheckChannelLabel.Enabled = sirMRMState;

            //  Reevaluate the system check tab
            SystemCheckValidateInputs();
        }

		/// <summary>
		/// The standard deviation and RSD controls for retention time, peak area and peak height
		/// are enabled only with more than one run injection. For example, Value 3 enables them,
		/// while 1 or 0 disables them.
		/// </summary>
		private void aSystemCheckRunNumber_TextChanged(object sender, System.EventArgs e)
		{
			InvalidateTypeOfSystemCheck();

			// If we have more than one run injections, enable the Standard Deviation checkboxes.
			if (1 < aSystemCheckRunNumber.Value)
			{
				aSystemCheckRTSDEnabledCheckBox.Enabled = true;
				aSystemCheckRetentionTimeSDEdit.Enabled = true;
				aSystemCheckRTSDLabel.Enabled = true;

				aSystemCheckPARSDEnabledCheckBox.Enabled = true;
				aSystemCheckPeakAreaRSDEdit.Enabled = true;
				aSystemCheckPeakAreaRSDLabel.Enabled = true;

				aSystemCheckPHRSDEnabledCheckBox.Enabled = true;
				aSystemCheckPeakHeightRSDEdit.Enabled = true;
				aSystemCheckPeakHeightRSDLabel.Enabled = true;
			}
			else
			{
				aSystemCheckRTSDEnabledCheckBox.Enabled = false;
				aSystemCheckRetentionTimeSDEdit.Enabled = false;
				aSystemCheckRTSDLabel.Enabled = false;

				aSystemCheckPARSDEnabledCheckBox.Enabled = false;
				aSystemCheckPeakAreaRSDEdit.Enabled = false;
				aSystemCheckPeakAreaRSDLabel.Enabled = false;

				aSystemCheckPHRSDEnabledCheckBox.Enabled = false;
				aSystemCheckPeakHeightRSDEdit.Enabled = false;
				aSystemCheckPeakHeightRSDLabel.Enabled = false;
			}
			FormatSystemCheckAdviceText();
		}

		private void aSystemCheckPreRunNumber_TextChanged(object sender, System.EventArgs e)
		{
			InvalidateTypeOfSystemCheck();
			FormatSystemCheckAdviceText();
		}

		/// <summary>
		/// Builds the "N pre-runs, M runs" advice string and shows it on both the a and b labels.
		/// </summary>
		private void FormatSystemCheckAdviceText()
		{
			StringBuilder runAdvice = new StringBuilder();
			int preRunNumber = 0;
			
			// Empty control text counts as 0 instead of being converted from the control's value.
			if (0 < aSystemCheckPreRunNumber.Text.Length)
			{
				preRunNumber = Convert.ToInt32(aSystemCheckPreRunNumber.Value);
			}

			runAdvice.Append(preRunNumber.ToString());

			// The plural resource is chosen for any value other than 1. For example, 0 gives the
			// plural pre-runs text, and 1 gives the singular pre-run text.
			if (1 != aSystemCheckPreRunNumber.Value)
			{
				runAdvice.Append(Resources.GetString("SystemCheckPreRuns"));
			}
			else 
			{
				runAdvice.Append(Resources.GetString("SystemCheckPreRun"));
			}
			int runNumber = 0;
			
			if (0 < aSystemCheckRunNumber.Text.Length)
			{
				runNumber = Convert.ToInt32(aSystemCheckRunNumber.Value);
			}
			
			runAdvice.Append(runNumber.ToString());
			
			// With a run value of 2, the string becomes the pre-run part followed by "2" and the
			// plural runs resource.
			if (1 != aSystemCheckRunNumber.Value)
			{
				runAdvice.Append(Resources.GetString("SystemCheckRuns"));
			}
			else 
			{
				runAdvice.Append(Resources.GetString("SystemCheckRun"));
			}

			aSystemCheckRunAdviceLabel.Text = runAdvice.ToString();
			bSystemCheckRunAdviceLabel.Text = runAdvice.ToString();
		}

		/// <summary>
		/// After the schedule dialog is confirmed, the schedule is reloaded from the registry so
		/// that both labels show what was actually stored.
		/// </summary>
		private void SystemCheckSetScheduleButton_Click(object sender, System.EventArgs e)
		{
			SystemCheckScheduleForm scheduleForm = new SystemCheckScheduleForm();
			DialogResult retVal = scheduleForm.ShowDialog();

			if(retVal == DialogResult.OK)
			{
				SystemCheckSchedule schedule = new SystemCheckSchedule();
				schedule.LoadFromRegistry();
				aSystemCheckCurrentSchedule.Text = schedule.GetScheduleString();
				bSystemCheckCurrentSchedule.Text = aSystemCheckCurrentSchedule.Text;
			}
		}

		private void aSystemCheckTuneMethodBrowseButton_Click(object sender, System.EventArgs e)
		{
			// Display a standard acqdb INI dialog.
			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.Title = Resources.GetString("SystemCheckSelectMSMethod");
			// The project path is appended directly to MSGlobals.MassLynxDir with no separator
			// added.
			fileDialog.InitialDirectory = MSGlobals.MassLynxDir+"SystemQC.pro\\Acqudb";
			fileDialog.Filter = "Tune Files (*.ipr)|*.ipr";
			fileDialog.CheckFileExists = true;

			if (DialogResult.OK == fileDialog.ShowDialog())
			{
				SystemCheckTuneMethod = fileDialog.FileName;
				// A chosen file is stored and checked immediately. An empty error string clears
				// the error marker.
				aSystemCheckTuneMethod.errorProvider.SetError(aSystemCheckTuneMethod, ValidateTuneFile(SystemCheckTuneMethod));
			}

			// The control is repainted even when the dialog is cancelled.
			aSystemCheckTuneMethod.Invalidate();
		}

		private void aSystemCheckLCMethodBrowseButton_Click(object sender, System.EventArgs e)
		{
			// Display a standard acqdb INI dialog.
			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.Title = Resources.GetString("SystemCheckSelectLCMethod");
			fileDialog.InitialDirectory = MSGlobals.MassLynxDir+"SystemQC.pro\\Acqudb";
			fileDialog.Filter = "LC Methods (*.*)|*.*";
			fileDialog.CheckFileExists = true;

			if (DialogResult.OK == fileDialog.ShowDialog())
			{
				SystemCheckLCMethod = fileDialog.FileName;
				// The LC method is checked with ValidateLCFile as soon as it is picked, so the
				// error marker updates without a focus change.
				aSystemCheckLCMethod.errorProvider.SetError(aSystemCheckLCMethod, ValidateLCFile(SystemCheckLCMethod));
			}
		
			aSystemCheckLCMethod.Invalidate();
		}

		private void aSystemCheckMSMethodBrowseButton_Click(object sender, System.EventArgs e)
		{
			// Display a standard acqdb INI dialog.
			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.Title = Resources.GetString("SystemCheckSelectMSMethod");
			fileDialog.InitialDirectory = MSGlobals.MassLynxDir+"SystemQC.pro\\Acqudb";
			fileDialog.Filter = "MS Methods (*.exp)|*.exp";
			fileDialog.CheckFileExists = true;

			if (DialogResult.OK == fileDialog.ShowDialog())
			{
				SystemCheckMSMethod = fileDialog.FileName;
				// Selecting a new MS method here only stores and validates the path. The function
				// and channel lists are rebuilt by aSystemCheckMSMethodChanged.
				aSystemCheckMSMethod.errorProvider.SetError(aSystemCheckMSMethod, ValidateMSExperimentFile(SystemCheckMSMethod));
			}

			aSystemCheckMSMethod.Invalidate();
		}

		/// <summary>
		/// Rechecks the stored tune method path whenever the tune control validates, setting or
		/// clearing its error marker.
		/// </summary>
		private void aSystemCheckTuneMethod_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleTextBox control = sender as ConsoleTextBox;

			if (null == control)
				return;

			// Verify that this file exists
			string errorString = ValidateTuneFile(SystemCheckTuneMethod);

			// An empty result from ValidateTuneFile means the file is acceptable, and the marker
			// is cleared in the else branch.
			if (!String.IsNullOrEmpty(errorString))
			{
				control.errorProvider.SetError(control, errorString);

				e.Cancel = false;
			}
			else
			{
				control.errorProvider.SetError(control, string.Empty);
			}
		}
    }
}
