using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Data.OleDb;
using System.Data.Common;
using System.IO;

using ElveZa;

namespace ElveZa
{
	public partial class IntelliStartConfigurationForm : ConsoleForm
	{
		#region Event Handlers
        /// <summary>
        /// Clicking on the browse button will bring up MRM Save dialog box (B side)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void bSTDMMRMMethodNameBrowseButton_Click(object sender, EventArgs e)
        {
            // The dialog starts in the project's Acqudb folder and is seeded with the current box
            // text.
            SaveFileDialog saveFileDialog = CreateSaveDialog("SampleTuneSaveMRMMethod", bSTDMMRMMethodName.Text,
				MSGlobals.ProjectPath + "\\Acqudb");
            saveFileDialog.Filter = "MRM Methods (*.exp)|*.exp";

            // Overwrite is confirmed by the dialog, so no separate existence check is done here.
            saveFileDialog.OverwritePrompt = true;
            try
            {
                if (DialogResult.OK == saveFileDialog.ShowDialog())
                {
                    // The length check runs before the path is accepted. If it fails, the text box
                    // keeps its old value and only the error message is shown.
                    string errorMsg = CheckForValidFileNameLength(saveFileDialog.FileName, FileType.Experiment);
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        MessageBox.Show(errorMsg, Resources.GetString("SampleTuneSaveMRMMethod"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        bSTDMMRMMethodName.Text = saveFileDialog.FileName;
                        // Calling the Validating handler directly runs validation as soon as a
                        // path is picked, without waiting for focus to leave the box. The Cancel
                        // flag of the fresh CancelEventArgs is never read here.
                        bSTDMMRMMethodName_Validating(bSTDMMRMMethodName, new CancelEventArgs());
						ScrollToEnd(bSTDMMRMMethodName);
                    }
                }
            }
            catch (SystemException exception)
            {
                MessageBox.Show(exception.Message, Resources.GetString("SampleTuneSaveMRMMethod"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clicking on the browse button will bring up save dialog box (B side)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void bSTDMSaveReportAsBrowseButton_Click(object sender, EventArgs e)
        {
			// Report files default to the project folder itself, not Acqudb.
			SaveFileDialog saveFileDialog = CreateSaveDialog("SampleTuneSaveReportFile", bSTDMSaveReportAs.Text, MSGlobals.ProjectPath);
            saveFileDialog.Filter = "Report Files (*.xml)|*.xml";

            saveFileDialog.OverwritePrompt = true;
            try
            {
                if (DialogResult.OK == saveFileDialog.ShowDialog())
                {
                    bSTDMSaveReportAs.Text = saveFileDialog.FileName;
                    bSTDMSaveReportAs_Validating(bSTDMSaveReportAs, new CancelEventArgs());
					ScrollToEnd(bSTDMSaveReportAs);
                }
            }
            catch (SystemException exception)
            {
                MessageBox.Show(exception.Message, Resources.GetString("SampleTuneSaveReportFile"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        
        /// <summary>
        /// Clicking on the browse button will bring up save dialog box (A side)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
		private void aSTDMSaveTuneAsBrowseButton_Click(object sender, EventArgs e)
        {   
            // The load/create radio choice decides between an open dialog and a save dialog. When
            // neither is checked, nothing opens.
            if (aSTDMLoadSampleTune.Checked)
            {
                OpenFileDialog openFileDialog = CreateOpenDialog("SampleTuneSelectTuneFile", aSTDMSaveTuneAs.Text,
				MSGlobals.ProjectPath + "\\Acqudb");
                openFileDialog.Filter = "Tune Files (*.ipr)|*.ipr";
                // Load mode requires an existing tune file, while create mode below prompts before
                // overwriting.
                openFileDialog.CheckFileExists = true;

                try
                {
                    if (DialogResult.OK == openFileDialog.ShowDialog())
                    {
                        aSTDMSaveTuneAs.Text = openFileDialog.FileName;
                        // The error provider is set from ValidateTuneFile before the Validating
                        // handler runs. This happens only in load mode, where the picked file must
                        // already be a usable tune file.
                        aSTDMSaveTuneAs.errorProvider.SetError(aSTDMSaveTuneAs, ValidateTuneFile(aSTDMSaveTuneAs.Text));
                        aSTDMSaveTuneAs_Validating(aSTDMSaveTuneAs, new CancelEventArgs());
						ScrollToEnd(aSTDMSaveTuneAs);
                    }
                }
                catch (SystemException exception)
                {
                    MessageBox.Show(exception.Message, Resources.GetString("SampleTuneSelectTuneFile"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (aSTDMCreateSampleTune.Checked)
            {
                SaveFileDialog saveFileDialog = CreateSaveDialog("SampleTuneSaveTuneFile", aSTDMSaveTuneAs.Text,
				MSGlobals.ProjectPath + "\\Acqudb");
                saveFileDialog.Filter = "Tune Files (*.ipr)|*.ipr";

                saveFileDialog.OverwritePrompt = true;
                try
                {
                    if (DialogResult.OK == saveFileDialog.ShowDialog())
                    {
                        aSTDMSaveTuneAs.Text = saveFileDialog.FileName;
                        aSTDMSaveTuneAs_Validating(aSTDMSaveTuneAs, new CancelEventArgs());
						ScrollToEnd(aSTDMSaveTuneAs);
                    }
                }
                catch (SystemException exception)
                {
                    MessageBox.Show(exception.Message, Resources.GetString("SampleTuneSaveTuneFile"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        
        /// <summary>
        /// Clicking on the browse button will bring up SIR Save dialog box (A side)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void aSTDMSIRMethodNameBrowseButton_Click(object sender, EventArgs e)
        {   
            SaveFileDialog saveFileDialog = CreateSaveDialog("SampleTuneSaveSIRMethod", aSTDMSIRMethodName.Text,
				MSGlobals.ProjectPath + "\\Acqudb");
            saveFileDialog.Filter = "SIR Methods (*.exp)|*.exp";

            saveFileDialog.OverwritePrompt = true;
            try
            {
                if (DialogResult.OK == saveFileDialog.ShowDialog())
                {
                    string errorMsg = CheckForValidFileNameLength(saveFileDialog.FileName, FileType.Experiment);
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        MessageBox.Show(errorMsg, Resources.GetString("SampleTuneSaveSIRMethod"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        aSTDMSIRMethodName.Text = saveFileDialog.FileName;
                        aSTDMSIRMethodName_Validating(aSTDMSIRMethodName, new CancelEventArgs());
						ScrollToEnd(aSTDMSIRMethodName);
                    }
                }
            }
            catch (SystemException exception)
            {
                MessageBox.Show(exception.Message, Resources.GetString("SampleTuneSaveSIRMethod"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Clicking on the browse button will bring up MRM Save dialog box (A side)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void aSTDMMRMMethodNameBrowseButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = CreateSaveDialog("SampleTuneSaveMRMMethod", aSTDMMRMMethodName.Text,
				MSGlobals.ProjectPath + "\\Acqudb");
            saveFileDialog.Filter = "MRM Methods (*.exp)|*.exp";
            saveFileDialog.OverwritePrompt = true;
            try
            {
                if (DialogResult.OK == saveFileDialog.ShowDialog())
                {
                    string errorMsg = CheckForValidFileNameLength(saveFileDialog.FileName, FileType.Experiment);
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        MessageBox.Show(errorMsg, Resources.GetString("SampleTuneSaveMRMMethod"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        aSTDMMRMMethodName.Text = saveFileDialog.FileName;
                        aSTDMMRMMethodName_Validating(aSTDMMRMMethodName, new CancelEventArgs());
						ScrollToEnd(aSTDMMRMMethodName);
                    }
                }
            }
            catch (SystemException exception)
            {
                MessageBox.Show(exception.Message, Resources.GetString("SampleTuneSaveMRMMethod"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clicking on the browse button will bring up the save dialog box (A side)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void aSTDMSaveReportAsBrowseButton_Click(object sender, EventArgs e)
        {
			SaveFileDialog saveFileDialog = CreateSaveDialog("SampleTuneSaveReportFile", aSTDMSaveReportAs.Text, MSGlobals.ProjectPath);
            saveFileDialog.Filter = "Report Files (*.xml)|*.xml";

            saveFileDialog.OverwritePrompt = true;
            try
            {
                if (DialogResult.OK == saveFileDialog.ShowDialog())
                {
                    aSTDMSaveReportAs.Text = saveFileDialog.FileName;
                    aSTDMSaveReportAs_Validating(aSTDMSaveReportAs, new CancelEventArgs());
					ScrollToEnd(aSTDMSaveReportAs);
                }
            }
            catch (SystemException exception)
            {
                MessageBox.Show(exception.Message, Resources.GetString("SampleTuneSaveReportFile"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Switches the compound table between mass and parent/ion mode columns (B side)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void bSTDMMultplyChargedParentsCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (bSTDMMultplyChargedParentsCheckbox.Checked)
            {
                bSTDMCompoundsDataGridView.Columns["bCompoundMass"].HeaderText = Resources.GetString( "CompoundParentTitle");
                // This guard keeps a repeated Checked event from shrinking the columns twice while
                // Ion Mode is already shown.
                if (!bSTDMCompoundsDataGridView.Columns["bIonMode"].Visible)
                {
                    // Half the Ion Mode width comes off each of the name and mass columns, so the
                    // table's total width stays the same. For example, an 80-pixel Ion Mode column
                    // takes 40 from each. Integer division drops an odd pixel.
                    int bIonModeOffset = bSTDMCompoundsDataGridView.Columns["bIonMode"].Width / 2;
                    bSTDMCompoundsDataGridView.Columns["bCompoundName"].Width = bSTDMCompoundsDataGridView.Columns["bCompoundName"].Width - bIonModeOffset;
                    bSTDMCompoundsDataGridView.Columns["bCompoundMass"].Width = bSTDMCompoundsDataGridView.Columns["bCompoundMass"].Width - bIonModeOffset;
                    bSTDMCompoundsDataGridView.Columns["bIonMode"].Visible = true;
                }

              	// TypesOfAnalysis is looked up by the dropdown text, so Custom and an empty
              	// selection skip the mass check.
              	if (bRCTypeOfAnalysisDropdown.Text != Resources.GetString("CustomText")
                    && bRCTypeOfAnalysisDropdown.Text != "")
				{   
                    String lowestMassAsString=String.Empty;
                    String highestMassAsString=String.Empty;
                    TypeOfAnalysis tempTypeOfAnalysis = IntelliStartConfiguration.Instance.TypesOfAnalysis[bRCTypeOfAnalysisDropdown.Text];
                    // The ref arguments are passed highest first, then lowest.
                    IntelliStartRunner.GetStartEndMasses(tempTypeOfAnalysis, ref highestMassAsString, ref lowestMassAsString);

					// The low-mass warning icon appears only when the analysis type's lowest mass
					// is below endMassLimit. Double.Parse uses the current culture.
					if ((Double.Parse(lowestMassAsString)) < endMassLimit)
					{
                      	bEndMassLowPicBox.Visible = true;
					}
					else
					{                        
                      	bEndMassLowPicBox.Visible = false;
					}
				}                
            }
            else
            {
                bSTDMCompoundsDataGridView.Columns["bCompoundMass"].HeaderText = Resources.GetString( "CompoundMassTitle");
                if (bSTDMCompoundsDataGridView.Columns["bIonMode"].Visible)
                {
                    // The offset is read before the column is hidden and is then given back in
                    // equal halves, which reverses the shrink in the checked branch.
                    int bIonModeOffset = bSTDMCompoundsDataGridView.Columns["bIonMode"].Width / 2;
                    bSTDMCompoundsDataGridView.Columns["bIonMode"].Visible = false;
                    bSTDMCompoundsDataGridView.Columns["bCompoundName"].Width = bSTDMCompoundsDataGridView.Columns["bCompoundName"].Width + bIonModeOffset;
                    bSTDMCompoundsDataGridView.Columns["bCompoundMass"].Width = bSTDMCompoundsDataGridView.Columns["bCompoundMass"].Width + bIonModeOffset;
                }
                bEndMassLowPicBox.Visible = false;
            }
        }
        
        /// <summary>
        /// Switches the compound table between adduct and parent/ion mode columns (A side)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void aSTDMMultplyChargedParentsCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (aSTDMMultplyChargedParentsCheckbox.Checked)
            {
				if (!aSTDMCompoundsDataGridView.Columns["aIonMode"].Visible) 
                {
				    aSTDMCompoundsDataGridView.Columns["aCompoundMass"].HeaderText = Resources.GetString("CompoundParentTitle");
				    aSTDMCompoundsDataGridView.Columns["AdductAPos"].Visible = false;
				    aSTDMCompoundsDataGridView.Columns["AdductBPos"].Visible = false;
				    aSTDMCompoundsDataGridView.Columns["AdductANeg"].Visible = false;
				    aSTDMCompoundsDataGridView.Columns["AdductBNeg"].Visible = false;
				    aSTDMCompoundsDataGridView.Columns["aIonMode"].Visible = true;
                    
                    // Resize Compound Name and Compound Parent/Mass to accomodate Ion Mode column
                    int availableWidth = aSTDMCompoundsDataGridView.Columns["AdductAPos"].Width + 
                                         aSTDMCompoundsDataGridView.Columns["AdductBPos"].Width +
                                         aSTDMCompoundsDataGridView.Columns["AdductANeg"].Width +
                                         aSTDMCompoundsDataGridView.Columns["AdductBNeg"].Width - 
                                         aSTDMCompoundsDataGridView.Columns["aIonMode"].Width;
                                                        
                    availableWidth /= 2;

					aSTDMCompoundsDataGridView.Columns["aCompoundName"].Width  += availableWidth;
					aSTDMCompoundsDataGridView.Columns["aCompoundMass"].Width += availableWidth;
				}

				// This is the same lookup and low-mass check as on the B side, using the A-side
				// dropdown and icon.
				if (aRCTypeOfAnalysisDropdown.Text != Resources.GetString("CustomText")
                    && aRCTypeOfAnalysisDropdown.Text != "")
				{
                    String lowestMassAsString=String.Empty;
                    String highestMassAsString=String.Empty;
                    TypeOfAnalysis tempTypeOfAnalysis = IntelliStartConfiguration.Instance.TypesOfAnalysis[aRCTypeOfAnalysisDropdown.Text];
                    IntelliStartRunner.GetStartEndMasses(tempTypeOfAnalysis, ref highestMassAsString, ref lowestMassAsString);

					if ((Double.Parse(lowestMassAsString)) < endMassLimit)
					{
                      aEndMassLowPicBox.Visible = true;
					}
					else
					{                        
                      aEndMassLowPicBox.Visible = false;
					}
				}

			}
            else
            {
				aSTDMCompoundsDataGridView.Columns["aCompoundMass"].HeaderText = Resources.GetString("CompoundMassTitle");
                // This uses the same formula as the checked branch, so name and mass lose exactly
                // what they gained. Hidden columns keep their Width, so the sum is unchanged by
                // visibility.
                int availableWidth = aSTDMCompoundsDataGridView.Columns["AdductAPos"].Width + 
                                     aSTDMCompoundsDataGridView.Columns["AdductBPos"].Width +
                                     aSTDMCompoundsDataGridView.Columns["AdductANeg"].Width +
                                     aSTDMCompoundsDataGridView.Columns["AdductBNeg"].Width - 
                                     aSTDMCompoundsDataGridView.Columns["aIonMode"].Width;
                                                        
                availableWidth /= 2;
                aSTDMCompoundsDataGridView.Columns["aCompoundName"].Width -= availableWidth;
                aSTDMCompoundsDataGridView.Columns["aCompoundMass"].Width -= availableWidth;
				aSTDMCompoundsDataGridView.Columns["aIonMode"].Visible = false;
				aSTDMCompoundsDataGridView.Columns["AdductAPos"].Visible = true;
				aSTDMCompoundsDataGridView.Columns["AdductBPos"].Visible = true;
				aSTDMCompoundsDataGridView.Columns["AdductANeg"].Visible = true;
				aSTDMCompoundsDataGridView.Columns["AdductBNeg"].Visible = true;
				aEndMassLowPicBox.Visible = false;
			}
        }
        
        /// <summary>
        /// Standard Margs Method Develop Checkbox (determines whether MRM checkboxes are enabled)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void bSTDMDevelopMRMCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bSTDMMRMMethodName.Enabled = bSTDMDevelopMRMCheckBox.Checked;
            bSTDMMRMMethodNameBrowseButton.Enabled = bSTDMDevelopMRMCheckBox.Checked;
            bSTDMNumberOfTracesDropdown.Enabled = bSTDMDevelopMRMCheckBox.Checked;
			// The false argument selects the B-side controls. The A-side handlers pass true.
			UpdateMethodDevelopControls(false);
        }
        
        /// <summary>
        /// Standard Margs Method Develop Checkbox (determines whether Sir checkboxes are enabled)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void bSTDMDevelopSIRCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bSTDMSIRMethodName.Enabled = bSTDMDevelopSIRCheckBox.Checked;
            bSTDMSIRMethodNameBrowseButton.Enabled = bSTDMDevelopSIRCheckBox.Checked;
			UpdateMethodDevelopControls(false);
        }
        
        /// <summary>
        /// Standard Margs Method Develop Checkbox (determines whether MRM checkboxes are enabled)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void aSTDMDevelopMRMCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            aSTDMMRMMethodName.Enabled = aSTDMDevelopMRMCheckBox.Checked;
            aSTDMMRMMethodNameBrowseButton.Enabled = aSTDMDevelopMRMCheckBox.Checked;
            // These instrument types have no collision energy optimisation. There, the cone
            // voltage range follows SIR alone and the collision energy range stays disabled.
            if (MSGlobals.RemoteMS.IsSQ || MSGlobals.RemoteMS.Is3100 || MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsKestrel)
            {
                //don't have a CE optimisation
                aSTDOptimisationCEVisible(false);
                aSTDMConeVoltageRangeDropdown.Enabled = aSTDMDevelopSIRCheckBox.Checked;
                aSTDMCollisionEnergyRangeDropdown.Enabled = false;
            }
            else
            {
                aSTDOptimisationCEVisible(true);
               // On other instruments, cone voltage is needed by either MRM or SIR development,
               // and collision energy only by MRM.
               aSTDMConeVoltageRangeDropdown.Enabled = (aSTDMDevelopMRMCheckBox.Checked || aSTDMDevelopSIRCheckBox.Checked);
               aSTDMCollisionEnergyRangeDropdown.Enabled = aSTDMDevelopMRMCheckBox.Checked;
            }
            aSTDMNumberOfTracesDropdown.Enabled = aSTDMDevelopMRMCheckBox.Checked;
			UpdateMethodDevelopControls(true);
        }

        //Do CE Optimisation visible
        private void aSTDOptimisationCEVisible (bool bVisible)
        {
            aSTDMCollisionEnergyRangeLabel.Visible = bVisible;
            aSTDMCollisionEnergyRangeDropdown.Visible = bVisible;
            aSTDMCollisionEnergyRangeUnitsLabel.Visible = bVisible;
        }
        
        /// <summary>
        /// Standard Margs Method Develop Checkbox (determines whether SIR checkboxes are enabled)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void aSTDMDevelopSIRCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            aSTDMSIRMethodName.Enabled = aSTDMDevelopSIRCheckBox.Checked;
            aSTDMSIRMethodNameBrowseButton.Enabled = aSTDMDevelopSIRCheckBox.Checked;
            if (MSGlobals.RemoteMS.IsSQ  || MSGlobals.RemoteMS.Is3100 || MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsKestrel)
			{
			    // This must match the rule in the MRM handler so that both checkboxes leave the
			    // cone voltage dropdown in the same state.
			    aSTDMConeVoltageRangeDropdown.Enabled = aSTDMDevelopSIRCheckBox.Checked;
			}
			else
			{
                aSTDMConeVoltageRangeDropdown.Enabled = (aSTDMDevelopMRMCheckBox.Checked || aSTDMDevelopSIRCheckBox.Checked);
            }
            
            UpdateMethodDevelopControls(true);
        }

        /// <summary>
        /// Cone Voltage Range Dropdown event handler (user selected a dropdown selection)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void ConeVoltageRangeDropdown_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // The sender is expected to be a ConsoleDropdown. Both range dropdowns share this
            // handler.
            ConsoleDropdown dropDown = (sender as ConsoleDropdown);

            // Did the user select the Custom item
            if (dropDown.Text == Resources.GetString("CustomText"))
            {
                // Launch the custom cone voltage range
                CustomConeVoltage coneForm = new CustomConeVoltage();
                DialogResult returnValue = coneForm.ShowDialog();

                // Did the user change the configuration
                if (coneForm.ConfigurationChanged == true)
                {
                    // Refresh the custom configurations
                    IntelliStartConfiguration.Instance.LoadCustomConfiguration("Cone Voltage Range", aSTDMConeVoltageRangeDropdown.Items, true);
                }

                // Did the user select the custom range
                if (DialogResult.OK == returnValue)
                {
                    // The name returned by the dialog replaces the Custom entry as the selection.
                    dropDown.SelectedItem = coneForm.ConfigurationName;
                    dropDown.Tag = dropDown.SelectedItem; // Useful for storing XML tags
                }
                else // The user pressed cancel.
                {
                    // On cancel, the selection is handed to UpdateDropdownSelected instead of
                    // leaving the Custom entry selected.
                    UpdateDropdownSelected(ref dropDown);
                }
            }
            else
            {
                // Tag mirrors SelectedItem, so later code can read the chosen range name from Tag.
                dropDown.Tag = dropDown.SelectedItem; // Useful for storing XML tags
            }
        }
        
        /// <summary>
        /// Collision Energy Range Dropdown event handler (user selected a dropdown selection)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void CollisionEnergyRangeDropdown_SelectedIndexChanged(Object sender, EventArgs e)
        {
            ConsoleDropdown dropDown = (sender as ConsoleDropdown);

            // Did the user select the Custom item
            if (dropDown.Text == Resources.GetString("CustomText"))
            {
                // Launch the custom collision energy range
                CustomCollisionEnergy dialog = new CustomCollisionEnergy();
                DialogResult returnValue = dialog.ShowDialog();

                // Did the user change the configuration
                if (dialog.ConfigurationChanged == true)
                {
                    // Refresh the custom configurations
                    IntelliStartConfiguration.Instance.LoadCustomConfiguration("Collision Energy Range", aSTDMCollisionEnergyRangeDropdown.Items, true);
                }

                // Did the user select the custom range
                if (DialogResult.OK == returnValue)
                {
                    dropDown.SelectedItem = dialog.ConfigurationName;
                    dropDown.Tag = dropDown.SelectedItem; // Useful for storing XML tags
                }
                else // The user pressed cancel.
                {
                    UpdateDropdownSelected(ref dropDown);
                }
            }
            else
            {
                dropDown.Tag = dropDown.SelectedItem; // Useful for storing XML tags
            }
        }
        
        /// <summary>
        /// Clicking on the button will bring up LossesForm 
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void aSTDMExcludeLossesButton_Click(object sender, EventArgs e)
        {
            // Show the Losses Form
            CustomLoss lossesForm = new CustomLoss();
            // The form is modal, and its result is not used here.
            lossesForm.ShowDialog();
        }

        //Show help for MRM traces number
        private void MRMtracesHelpPicBox_Click(object sender, EventArgs e)
        {
            // The help ID is set right before ShowContextHelp so the IntelliStart topic opens.
            F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_IntelliStart"), MSGlobals.HelpFileChm());
            F1HelpFilter.ShowContextHelp();
        }
        
        /// <summary>
        /// On Value Changed event (validate lowest Fragment Ion)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void aSTDMLowestFragmentIon_TextChanged(object sender, EventArgs e)
        {
            // Passing -1 is how this handler asks for the compound table range check after the
            // lowest fragment ion changes.
            RangeCheckCompoundTable(true, -1);
        }
        
        /// <summary>
        /// Clicking on the AdPpendToMethod CheckBox event (enables/disables the development checkboxes)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void aSTDMAppendToMethodCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateMethodDevelopControls(true);
        }

        /// <summary>
        /// Clicking on the AppendToMethod CheckBox event (enables/disables the development checkboxes)
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void bSTDMAppendToMethodCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateMethodDevelopControls(false);
        }
        
        /// <summary>
        /// Display compound details help
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
        private void bCompoundDetailsHelpPicBox_Click(object sender, EventArgs e)
        {
            F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_IntelliStart"), MSGlobals.HelpFileChm());
            F1HelpFilter.ShowContextHelp();
        }

        //Display compound details help
        private void aCompoundDetailsHelpPicBox_Click(object sender, EventArgs e)
        {
            F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_IntelliStart"), MSGlobals.HelpFileChm());
            F1HelpFilter.ShowContextHelp();
        }
        
        /// <summary>
        /// This is used to format the value within the control not the actual value. 
        /// So display inline Starting at 150.00 ending at 175.00 
        /// </summary>
        /// <param name="sender">Default object</param>
        /// <param name="e">Default event</param>
		private void aSTDMConeVoltageRangeDropdown_Format(object sender, ListControlConvertEventArgs e)
        {
            // The key passed here picks which set of custom ranges is used to format the displayed
            // text.
            FormatCustomRangeDropdown(e, "Cone Voltage Range");
        }

        //Format Colllison energy range selected data
        private void aSTDMCollisionEnergyRangeDropdown_Format(object sender, ListControlConvertEventArgs e)
        {
            FormatCustomRangeDropdown(e, "Collision Energy Range");
        }
        
        // Mapping in tune syste check config  dialog box and remote MS for MS tune Method 
        string SystemCheckTuneMethod
        {
            get
            {
                // The getter joins the stored directory with the current text box value, so an
                // edited file name takes effect. It also writes the result back to the field. For
                // example, a stored C:\x\a.ipr with text b.ipr becomes C:\x\b.ipr.
                systemCheckTuneMethodFullPath = Path.GetDirectoryName(systemCheckTuneMethodFullPath) + Path.DirectorySeparatorChar +
                                                aSystemCheckTuneMethod.Text;
                return systemCheckTuneMethodFullPath;
            }
            set
            {
                string fileName = Path.GetFileName(value);
                string directoryName = Path.GetDirectoryName(value);
                // A new ToolTip is created on every set.
                ToolTip toolTip = new ToolTip();
                // A bare file name keeps the directory already held, so only the name changes.
                if (string.IsNullOrEmpty(directoryName))
                {
                    directoryName = Path.GetDirectoryName(systemCheckTuneMethodFullPath);
                }

                // The full path is kept in the field and the text box shows only the file name.
                // The tooltip exposes the full path.
                systemCheckTuneMethodFullPath = directoryName + Path.DirectorySeparatorChar + fileName;
                aSystemCheckTuneMethod.Text = fileName;
                toolTip.IsBalloon = true;
                toolTip.SetToolTip(aSystemCheckTuneMethod, systemCheckTuneMethodFullPath);
                aSystemCheckTuneMethod.Update();
                toolTip.UseFading = true;
            }
        }

        // Mapping in tune syste check config  dialog box and remote MS for LC Method 
        string SystemCheckLCMethod
        {
            get
            {
                // This getter rebuilds the LC method path from the stored directory and the shown
                // name, as for the tune method.
                systemCheckLCMethodFullPath = Path.GetDirectoryName(systemCheckLCMethodFullPath) + Path.DirectorySeparatorChar +
                                                aSystemCheckLCMethod.Text;
                return systemCheckLCMethodFullPath;
            }
            set
            {
                string fileName = Path.GetFileName(value);
                string directoryName = Path.GetDirectoryName(value);
                ToolTip toolTip = new ToolTip();
                // A value with no directory part keeps the previous LC method directory.
                if (string.IsNullOrEmpty(directoryName))
                {
                    directoryName = Path.GetDirectoryName(systemCheckLCMethodFullPath);
                }

                systemCheckLCMethodFullPath = directoryName + Path.DirectorySeparatorChar + fileName;
                aSystemCheckLCMethod.Text = fileName;
                toolTip.IsBalloon = true;
                toolTip.SetToolTip(aSystemCheckLCMethod, systemCheckLCMethodFullPath);
                aSystemCheckLCMethod.Update();
                toolTip.UseFading = true;
            }
        }

        // Mapping in tune syste check config  dialog box and remote MS for MS Method 
        string SystemCheckMSMethod
        {
            get
            {
                // This getter rebuilds the MS method path from the stored directory and the shown
                // name.
                systemCheckMSMethodFullPath = Path.GetDirectoryName(systemCheckMSMethodFullPath) + Path.DirectorySeparatorChar +
                                                aSystemCheckMSMethod.Text;
                return systemCheckMSMethodFullPath;
            }
            set
            {
                string fileName = Path.GetFileName(value);
                string directoryName = Path.GetDirectoryName(value);
                ToolTip toolTip = new ToolTip();
                // A value with no directory part keeps the previous MS method directory.
                if (string.IsNullOrEmpty(directoryName))
                {
                    directoryName = Path.GetDirectoryName(systemCheckMSMethodFullPath);
                }

                systemCheckMSMethodFullPath = directoryName + Path.DirectorySeparatorChar + fileName;
                aSystemCheckMSMethod.Text = fileName;
                toolTip.IsBalloon = true;
                toolTip.SetToolTip(aSystemCheckMSMethod, systemCheckMSMethodFullPath);
                aSystemCheckMSMethod.Update();
                toolTip.UseFading = true;
            }
        }

        #endregion
    }
}
