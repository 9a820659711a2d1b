using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ElveZa;

namespace ElveZa
{
	/// <summary>
	/// Displays and handles gathering data from the IntelliStart configuration form.
	/// </summary>
	public partial class IntelliStartConfigurationForm : ConsoleForm
	{
		private void ResolutionDropdown_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Setting SelectedItem and reloading the item lists below raise this event again, so
			// the flag turns those nested calls into no-ops. Both early returns come before the
			// flag is set, so they never leave it stuck on.
			if (lockControls.Equals(true)) return;

			ConsoleDropdown d = sender as ConsoleDropdown;
			if (d == null) return;
			lockControls = true;

			// this simulates the ComboBox's DropDownClosed event
			if (d.Text == Resources.GetString("CustomText"))
			{
				CustomResolution customResolution = new CustomResolution();
				DialogResult r = customResolution.ShowDialog();

				if (customResolution.ConfigurationChanged)
				{
					// Both MS1 and MS2 lists are rebuilt because the custom dialog may have added
					// or changed an entry that either list shows.
					IntelliStartConfiguration.Instance.LoadCustomConfiguration("Resolution", aRCMS1ResolutionDropdown.Items, true);
					IntelliStartConfiguration.Instance.LoadCustomConfiguration("Resolution", aRCMS2ResolutionDropdown.Items, true);
				}
				// The rebuilt lists lose their selection, so both are re-selected before any new
				// custom entry is applied.
				UpdateDropdownSelected(ref aRCMS1ResolutionDropdown);
				UpdateDropdownSelected(ref aRCMS2ResolutionDropdown);

				if (DialogResult.OK == r)
				{
					// This runs only after OK, so a cancelled dialog leaves the previous selection
					// in place.
					d.SelectedItem = customResolution.ConfigurationName;
				}
			}

			// This is a reference comparison against the previously applied item. The type of
			// analysis is invalidated only when the selection really moved.
			if (d.Tag != d.SelectedItem)
			{
				d.Tag = d.SelectedItem;
				InvalidateTypeOfAnalysis();
			}

			// Tag holds the last selection that was applied, so this lookup always uses the
			// committed entry. Double.Parse uses the current culture and throws if the stored text
			// is not a number.
			double res = Double.Parse(IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][d.Tag.ToString()]["Value"]);
			// The "Unit" entry's value is the boundary between warnings. With a unit value of 0.7,
			// a selection of 0.5 gets the high-resolution warning. A selection at or above 0.7 but
			// below OVER_TWOK_MINIMUM_UNIT_RESOLUTION gets the unit warning, and anything higher
			// hides the icon.
			double unitRes = Double.Parse(IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"]["Unit"]["Value"]);
			if (MSGlobals.RemoteMS.IsSQD2)
			{
				if (res < unitRes)
				{
					aSQD2HighResolutionWarnPicBox.Visible = true;
					aSQD2HighResolutionWarnPicBox.Tag = "A_SQD2_HIGH_RES_WARNING";
					toolTip1.SetToolTip(aSQD2HighResolutionWarnPicBox, Resources.GetString("ASQD2HighResWarnPicBoxToolTip"));
				}
				else if (res < OVER_TWOK_MINIMUM_UNIT_RESOLUTION)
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

			// unlock "lock"
			lockControls = false;
		}
		private void bSTDMSIRMethodName_TextChanged(object sender, EventArgs e)
		{
			// Validation runs on every keystroke instead of waiting for focus to leave. The
			// argument false selects the b-side controls.
			bSTDMSIRMethodName_Validating(bSTDMSIRMethodName, new System.ComponentModel.CancelEventArgs());
			UpdateMethodDevelopControls(false);
		}

		private void bSTDMMRMMethodName_TextChanged(object sender, EventArgs e)
		{
			bSTDMMRMMethodName_Validating(bSTDMMRMMethodName, new System.ComponentModel.CancelEventArgs());
			UpdateMethodDevelopControls(false);
		}

		private void aSTDMSIRMethodName_TextChanged(object sender, EventArgs e)
		{
			// true selects the a-side controls.
			aSTDMSIRMethodName_Validating(aSTDMSIRMethodName, new System.ComponentModel.CancelEventArgs());
			UpdateMethodDevelopControls(true);
		}

		private void aSTDMMRMMethodName_TextChanged(object sender, EventArgs e)
		{
			aSTDMMRMMethodName_Validating(aSTDMMRMMethodName, new System.ComponentModel.CancelEventArgs());
			UpdateMethodDevelopControls(true);
		}

		private void bSTDMCreateSampleTune_CheckedChanged(object sender, EventArgs e)
		{
			// Create mode makes the field editable for a new tune file name.
			bSTDMSaveTuneAs.ReadOnly = !bSTDMCreateSampleTune.Checked;
			bSTDMSaveTuneAs.Cursor = Cursors.IBeam;
		}

		private void aSTDMCreateSampleTune_CheckedChanged(object sender, EventArgs e)
		{
			aSTDMSaveTuneAs.ReadOnly = !aSTDMCreateSampleTune.Checked;
			aSTDMSaveTuneAs.Cursor = Cursors.IBeam;
		}

		private void bSTDMLoadSampleTune_CheckedChanged(object sender, EventArgs e)
		{
			// Load mode makes the field read-only because it is filled from the browse dialog.
			bSTDMSaveTuneAs.ReadOnly = bSTDMLoadSampleTune.Checked;
			bSTDMSaveTuneAs.Cursor = Cursors.No;
		}

		private void aSTDMLoadSampleTune_CheckedChanged(object sender, EventArgs e)
		{
			aSTDMSaveTuneAs.ReadOnly = aSTDMLoadSampleTune.Checked;
			aSTDMSaveTuneAs.Cursor = Cursors.No;
		}

		private void aRCTypeOfAnalysisSaveAsButton_Click(object sender, EventArgs e)
		{
			string CustomName = Resources.GetString("CustomText");
			// If any contributing dropdown still shows the Custom placeholder, there is no
			// concrete value to save, so the click does nothing.
			if (CustomName == aRCPositiveResolutionReferenceDropdown.Text
				|| CustomName == aRCNegativeResolutionReferenceDropdown.Text
				|| CustomName == aRCPositiveCalibrationReferenceDropdown.Text
				|| CustomName == aRCMassRangeDropdown.Text
				|| CustomName == aRCCalibrationSpeedDropdown.Text
				|| CustomName == aRCMS1ResolutionDropdown.Text
				|| CustomName == aRCMS2ResolutionDropdown.Text)
			{
				return;
			}

			// Configure SaveTypeOfAnalysis dialog
			SaveTypeOfAnalysis dlg = new SaveTypeOfAnalysis();
			dlg.PositiveReference = aRCPositiveResolutionReferenceDropdown.SelectedItem.ToString();
			dlg.NegativeReference = aRCNegativeResolutionReferenceDropdown.SelectedItem.ToString();
			if (MSGlobals.RemoteMS.IsVulcan)
			{
				dlg.CalibrationReference = aRCPositiveCalibrationReferenceDropdown.SelectedItem.ToString();
			}
			else
			{
				// Only Vulcan instruments have a separate calibration reference. Others reuse the
				// positive resolution reference.
				dlg.CalibrationReference = dlg.PositiveReference;
			}
			// An extended instrument stores its mass range under a different property, and only
			// one of the two is set.
			if (isExtended)
			{
				dlg.MassRangeExtended = aRCMassRangeDropdown.SelectedItem.ToString();
			}
			else
			{
				dlg.MassRange = aRCMassRangeDropdown.SelectedItem.ToString();
			}
			dlg.CalibrationRange = aRCCalibrationSpeedDropdown.SelectedItem.ToString();
			dlg.MS1Resolution = aRCMS1ResolutionDropdown.SelectedItem.ToString();
			dlg.MS2Resolution = aRCMS2ResolutionDropdown.SelectedItem.ToString();
			//hook into the calibration only items settings properly
			if (calibrationOnlySetupTab)
			{
				dlg.CalibrationAppend = true;
			}
			else
			{
				dlg.CalibrationAppend = false;
			}
			dlg.UpdateDialog();

			// The current setting is captured before the dialog opens and written back after the
			// dropdowns reload. This keeps the reload from leaving a different type of analysis
			// stored.
			string storedTypeOfAnalysis = IntelliStartConfiguration.Instance.GetSetting<string>("Type of analysis");

			// Show the dialog
			DialogResult r = dlg.ShowDialog();
			if (DialogResult.OK == r)
			{
				// Push the newest settings to the config file
				IntelliStartConfiguration.Instance.SyncTypeOfAnalysisToCustomConfiguration();

				// Reload existing analysis configurations
				IntelliStartConfiguration.Instance.LoadCustomConfiguration("Type of analysis", aRCTypeOfAnalysisDropdown.Items, false);
				IntelliStartConfiguration.Instance.LoadCustomConfiguration("Type of analysis", bRCTypeOfAnalysisDropdown.Items, false);

				IntelliStartConfiguration.Instance.SyncDropdown("Type of analysis", ref aRCTypeOfAnalysisDropdown, IntelliStartConfiguration.SyncDirection.Load);
				IntelliStartConfiguration.Instance.SyncDropdown("Type of analysis", ref bRCTypeOfAnalysisDropdown, IntelliStartConfiguration.SyncDirection.Load);

				IntelliStartConfiguration.Instance.SetSetting<string>("Type of analysis", storedTypeOfAnalysis);
			}
		}

		private void aRCTypeOfAnalysisDeleteButton_Click(object sender, EventArgs e)
		{
			// Empty text or the Custom placeholder is not a stored type. This throws instead of
			// returning quietly.
			if (String.IsNullOrEmpty(aRCTypeOfAnalysisDropdown.Text) ||
				Resources.GetString("CustomText").Equals(aRCTypeOfAnalysisDropdown.Text))
				throw new ArgumentOutOfRangeException("aRCTypeOfAnalysisDropdown",
					"IntelliStartConfigurationForm.aRCTypeOfAnalysisDeleteButton_Click: Selected type of analysis invalid for deletion");

			// if this analysis doesn't exist, get out
			if (!IntelliStartConfiguration.Instance.TypesOfAnalysis.Contains(aRCTypeOfAnalysisDropdown.Text))
				return;

			// confirm removal
			string msg;
			// Read-only types are refused with a message and never reach the confirmation prompt.
			if (IntelliStartConfiguration.Instance.TypesOfAnalysis[aRCTypeOfAnalysisDropdown.Text].ReadOnly)
			{
				msg = String.Format(Resources.GetString("TypeOfAnalysisDeleteError"),
					aRCTypeOfAnalysisDropdown.Text);

				MessageBox.Show(msg, Resources.GetString("CustomConfigurationDeleteErrorHeader"));
				return;
			}

			msg = String.Format(Resources.GetString("TypeOfAnalysisDeleteConfirmation"),
				aRCTypeOfAnalysisDropdown.Text);

			if (DialogResult.Yes != MessageBox.Show(msg,
				Resources.GetString("TypeOfAnalysisDeleteConfirmationHeader"), MessageBoxButtons.YesNo))
				return;

			// The order matters: remove the type from the configuration and the main form, sync,
			// and only then rebuild the lists from what remains.
			IntelliStartConfiguration.Instance.TypesOfAnalysis.Delete(aRCTypeOfAnalysisDropdown.Text);
			IntelliStartMainForm.Instance.RemoveItemFromAnalysisTypeDropDown(aRCTypeOfAnalysisDropdown.Text);

			IntelliStartConfiguration.Instance.SyncTypeOfAnalysisToCustomConfiguration();

			// With no types left, only the item lists are emptied, so other stored settings stay
			// untouched.
			if (IntelliStartConfiguration.Instance.TypesOfAnalysis.Count > 0)
			{
				IntelliStartConfiguration.Instance.LoadCustomConfiguration("Type of analysis", aRCTypeOfAnalysisDropdown.Items, false);
				IntelliStartConfiguration.Instance.LoadCustomConfiguration("Type of analysis", bRCTypeOfAnalysisDropdown.Items, false);

				IntelliStartConfiguration.Instance.SyncDropdown("Type of analysis", ref aRCTypeOfAnalysisDropdown, IntelliStartConfiguration.SyncDirection.Load);
				IntelliStartConfiguration.Instance.SyncDropdown("Type of analysis", ref bRCTypeOfAnalysisDropdown, IntelliStartConfiguration.SyncDirection.Load);
			}
			else
			{
				// previously there was a CLEAR followed by an empty instantiation, but the CLEAR clears all the settings
				// including CLEARING OUT THE WHOLE IMPERSONATION CREDENTIALS.  That's not desireable.
				aRCTypeOfAnalysisDropdown.Items.Clear();
				bRCTypeOfAnalysisDropdown.Items.Clear();
				InvalidateTypeOfAnalysis();
			}
		}

		private void aRCMassRangeDropdown_Format(object sender, ListControlConvertEventArgs e)
		{
			FormatCustomRangeDropdown(e, configurationMassRangeName);
		}

		private void aRCCalibrationSpeedDropdown_Format(object sender, ListControlConvertEventArgs e)
		{
			FormatCustomRangeDropdown(e, calibrationSpeedName);
		}

		private void FormatCustomResolutionDropdown(object sender, ListControlConvertEventArgs e)
		{
			string configurationName = e.Value as string;
			if (!String.IsNullOrEmpty(configurationName))
			{
				if (!Resources.GetString("CustomText").Equals(configurationName))
				{
					// Shows the entry with its stored value, for example "Unit (0.7)". The Custom
					// placeholder and empty items pass through unchanged.
					e.Value = string.Format(
						"{0} ({1})",
						configurationName,
						IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][configurationName]["Value"]
						);
				}
			}
		}

		/// <summary>
		/// Helper function that just validates that only alphanumeric chars are input into the MF column
		/// </summary>
		private void keyhook_handler_Molecularformula(KeyPressEventArgs e)
		{

			// The character code is compared against Keys values, so a backspace (code 8) matches
			// Keys.Back.
			Keys key = (Keys)e.KeyChar;
			if ((!char.IsLetterOrDigit(e.KeyChar) &&
				(key != Keys.Back) &&
				(key != Keys.Shift) &&
				(key != Keys.CapsLock)))
			{
				e.Handled = true;
			}
			else
			{
				e.Handled = false;
			}
		}

		/// <summary>
		/// Helper function that just validates that only numeric chars are input into the compound mass column.
		/// If there are any input chars besides digits we just trap all the key presses away so the user can not 
		/// input them.  There are some exceptions for the '.' char and the backspace char.
		/// 
		/// After the '.' is placed into the mass, we only allow for there to be 4 decimal places input afterword.
		/// </summary>
		private void keyhook_handler_Compundmass(KeyPressEventArgs e)
		{
			Keys key = (Keys)e.KeyChar;
			// hasDecimal and precision describe the text before this key is applied. They are set
			// by Datagridviewcell_KeyPress.
			if (!hasDecimal)
			{
				if (!char.IsDigit(e.KeyChar) && (key != Keys.Back) && e.KeyChar != '.')
				{
					e.Handled = true;
				}
				else
				{
					e.Handled = false;
				}
			}
			else
			{
				// After the point, a digit is accepted only while fewer than two digits follow it.
				// "12.3" takes one more digit, but "12.34" takes none. A second '.' is always
				// rejected. The caret position is not considered.
				if (char.IsDigit(e.KeyChar))
				{
					if (precision > 1)
					{
						e.Handled = true;
					}
					else
					{
						e.Handled = false;
					}
				}
				else if (key == Keys.Back)
				{
					e.Handled = false;
				}
				else
					e.Handled = true;
			}
		}

		/// <summary>
		/// Helper function to validate cell input.
		/// 
		/// Either enables strict alphanumeric input for the Molecular Formula column or strict numeric input for Compound Mass column.
		/// 
		/// This validation occurs only when the user selects the Molecular formula radio button in the datagridview (the mass radio button selected
		/// is set at default so validation is not needed)
		/// 
		/// Validation is managed per dataGridView cell basis (eg for every KeyPress)
		/// 
		/// </summary>

		private void Datagridviewcell_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The state is rebuilt on every key from the current cell text. Empty text starts in
			// formula mode, which still accepts a leading digit; later keys then switch to mass
			// mode.
			string cellText = ((TextBox)sender).Text;

			if (cellText == null || cellText == "")
			{
				firstchar_is_alphabet = true;
				hasDecimal = false;
				precision = 0;
			}
			else if (char.IsDigit(cellText, 0))
			{
				firstchar_is_alphabet = false;
				if (cellText.IndexOf('.') >= 0)
				{
					hasDecimal = true;
					// This counts the characters after the first '.'. For "123.45" it gives 2.
					precision = cellText.Substring(cellText.IndexOf('.') + 1).Length;
				}
				else
				{
					hasDecimal = false;
					precision = 0;
				}
			}
			else
				firstchar_is_alphabet = true;

			if (firstchar_is_alphabet)
			{
				keyhook_handler_Molecularformula(e);
			}
			else
			{
				keyhook_handler_Compundmass(e);
			}
		}

		/// <summary>
		/// Gets fired when a dataGridView edit control is opened on the Calibration table or Positive Control Need Sample tables
		/// The sender object would be cast to the dataGridView then we perform a couple of checks to ensure the edit cell was in
		/// the correct column and it was a text box.
		/// 
		/// Then we attach a key hook to the cell and begin to asses the input as it is typed.
		/// </summary>
		private void DataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			DataGridView dataView = sender as DataGridView;
			// Only column index 2 gets the hook. The grid reuses its editing TextBox, so CellLeave
			// detaches the handler again; otherwise handlers would pile up on each edit.
			if (dataView.CurrentCell.ColumnIndex == 2)
			{
				if (e.Control is TextBox)
				{
					tb = e.Control as TextBox;
					tb.KeyPress += new KeyPressEventHandler(Datagridviewcell_KeyPress);
				}
			}
		}

		/// <summary>
		/// Gets fired when the editing cell is left in the Positive Control Need Sample table OR 
		/// the Calibration Table. The purpose of this function is to simple teardown the key hooks
		/// attached to the cell and reset the state of key hooks (hasDecimal and keyprecision)
		/// 
		/// It must be noted that we are not attaching any hooks to the Compounds tab since the radiobuttons
		/// are pre-programmed to contain only numeric values. However this is subject to change down the road
		/// if the requirement changes
		/// </summary>
		private void DataGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView dataView = sender as DataGridView;
			if (dataView.CurrentCell.ColumnIndex == 2)
			{
				if (tb != null)
					tb.KeyPress -= new KeyPressEventHandler(Datagridviewcell_KeyPress);

				// Resetting here keeps the decimal state of one cell from carrying into the next
				// edit.
				hasDecimal = false;
				precision = 0;
			}
		}

		/// <summary>
		/// Checks to see if the compound mass/formula was acceptible after the change was made, 
		/// highlights the cell as red if it is not and also clears out the adduct column of that row
		/// to reflect that the proper data was not entered.
		/// </summary>
		private void DataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView dataView = sender as DataGridView;
			if (dataView != null)
			{
				switch (dataView.Columns[e.ColumnIndex].Name)
				{
					case "bEnableRow":
						// Every cell after the checkbox is repainted so the enabled or disabled
						// colouring from CellFormatting is applied.
						for (int index = 1; index < dataView.Rows[e.RowIndex].Cells.Count; index++)
						{
							dataView.InvalidateCell(index, e.RowIndex);
							RangeCheckCompoundTable(false, e.RowIndex);
						}
						break;
					case "aEnableRow":
						for (int index = 1; index < dataView.Rows[e.RowIndex].Cells.Count; index++)
						{
							dataView.InvalidateCell(index, e.RowIndex);
							RangeCheckCompoundTable(true, e.RowIndex);
						}
						// Only the a-grid checks for sodium, since the warning icons belong to its
						// positive adduct columns.
						CheckForSodium(dataView);
						break;
					case "bCompoundMass":
						RangeCheckCompoundTable(false, e.RowIndex);
						break;
					case "aCompoundMass":
						RangeCheckCompoundTable(true, e.RowIndex);
						break;
                    //Added the head to nose error identifiers to clear out the incorrect selected value 
                    //      if the user makes a change and it no longer matches the calculated value.  We force 
                    //      them to choose the correct value once they know what it is.
                    case "AdductAPos":
					case "AdductBPos":
					case "AdductANeg":
					case "AdductBNeg":
						DataGridViewComboBoxCell cb = dataView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
						String value = (String)cb.Value;
						// The "none" adduct choice is stored as null, so the row reads as having
						// no adduct selected.
						if(value == Resources.GetString("CompoundAdductNone"))
						{
							cb.Value = null;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Clears the value set if it is good then does a range check to ensure its statisfied for both pos and neg.
		/// The first IF ensures that neither value is selected and they are acting together, the second if block handles
		/// the independent cases where one is set, but not the other, and the division between pos or neg was chose.
		/// </summary>
		private void aSTDMCompoundsDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			string colName = aSTDMCompoundsDataGridView.Columns[e.ColumnIndex].Name;
			switch (colName)
			{
				case "AdductAPos":
				case "AdductBPos":
					// This records the polarity that the custom adduct dialog opened from
					// comboBoxEditControl_SelectedIndexChanged should use.
					isPositiveAdduct = true;
					RangeCheckCompoundTable(true, e.RowIndex);
					break;
				case "AdductANeg":
				case "AdductBNeg":
					isPositiveAdduct = false;
					RangeCheckCompoundTable(true, e.RowIndex);
					break;
				default:
					break;
			}

			DataGridViewComboBoxCell cell = aSTDMCompoundsDataGridView.CurrentCell as DataGridViewComboBoxCell;
			if (cell != null)
			{
				DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)aSTDMCompoundsDataGridView.EditingControl;
				if (cb != null)
				{
					// Removing the handler before adding it keeps exactly one subscription on the
					// reused editing control across clicks.
					cb.SelectedIndexChanged -= new EventHandler(comboBoxEditControl_SelectedIndexChanged);
					cb.SelectedIndexChanged += new EventHandler(comboBoxEditControl_SelectedIndexChanged);
				}
			}
		}

		private void comboBoxEditControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cb = (ComboBox)sender;
			String selectedString = cb.Text;

			if (selectedString == Resources.GetString("CustomText"))
			{
				// The cell is cleared first so the Custom placeholder itself is never kept as a
				// value.
				aSTDMCompoundsDataGridView.CurrentCell.Value = null;

				CustomAdduct customAdduct = new CustomAdduct(isPositiveAdduct);
				DialogResult r = customAdduct.ShowDialog();
				if (customAdduct.ConfigurationChanged)
				{
					// All four adduct lists are reloaded because the dialog may have added an
					// adduct of either polarity.
					LoadAdducts("AdductAPos", Polarity.Positive);
					LoadAdducts("AdductBPos", Polarity.Positive);
					LoadAdducts("AdductANeg", Polarity.Negative);
					LoadAdducts("AdductBNeg", Polarity.Negative);
					// The new adduct goes into the cell only after OK and when its polarity
					// matches the column. Otherwise the cell stays empty.
					if (DialogResult.OK == r && customAdduct.Positive == isPositiveAdduct)
						aSTDMCompoundsDataGridView.CurrentCell.Value = customAdduct.Adduct;
					else
						aSTDMCompoundsDataGridView.CurrentCell.Value = null;
				}
				else if (r == DialogResult.Cancel)
				{
					aSTDMCompoundsDataGridView.CurrentCell.Value = null;
				}

				this.aSTDMCompoundsDataGridView.RefreshEdit();
			}

			CheckForSodium(aSTDMCompoundsDataGridView);
		}


		/// <summary>
		/// Shows the sodium warning icons when an enabled row holds the sodium ion in a positive adduct column.
		/// </summary>
		/// <param name="dataGridView">The compounds grid to check.</param>
		private void CheckForSodium(DataGridView dataGridView)
		{
			//reset the warning pics to be set invisible by default
			aPosAdductASodiumWarnPicBox.Visible = false;
			aPosAdductBSodiumWarnPicBox.Visible = false;

			//if we're going to check for bad combination of sodium on the AdductA or BPos and the Tune is off
			//		that means the problem had to exist from outside and in order to get the background
			//		color set correctly we need to stop this first
			List<string> positiveModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Positive);
			// The check runs only when a positive mode is active, or the dual positive mode is
			// active with more than one compatible positive ion mode. Otherwise both icons stay
			// hidden.
			if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Positive Ion Mode") ||
				(IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Positive Ion Mode") && positiveModes.Count > 1))
			{
				// The loop runs over the stored row count, not the grid's row collection, so the
				// grid must have at least that many rows.
				int numRows = IntelliStartConfiguration.Instance.GetSetting<int>("Compounds row count");
				for (int i = 0; i < numRows; ++i)
				{
					DataGridViewCheckBoxCell checkbox = dataGridView.Rows[i].Cells[0] as DataGridViewCheckBoxCell;
					// Only rows whose checkbox in column 0 is ticked count. Unset (null)
					// checkboxes are skipped.
					if (checkbox != null && checkbox.Value != null && (bool)checkbox.Value == true)
					{
						for (int j = 1; j < dataGridView.Rows[i].Cells.Count; ++j)
						{
							switch (dataGridView.Columns[j].Name)
							{
								case "AdductAPos":
									{
										DataGridViewComboBoxCell cell = dataGridView.Rows[i].Cells[j] as DataGridViewComboBoxCell;
										string value = (string)cell.Value;
										if (value == Resources.GetString("SodiumIonString"))
											aPosAdductASodiumWarnPicBox.Visible = true;
									}
									break;
								case "AdductBPos":
									{
										DataGridViewComboBoxCell cell = dataGridView.Rows[i].Cells[j] as DataGridViewComboBoxCell;
										string value = (string)cell.Value;
										if (value == Resources.GetString("SodiumIonString"))
											aPosAdductBSodiumWarnPicBox.Visible = true;
									}
									break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Error handling for a when the datatable screws up... In this case we're setting the cell value to nothing
		/// just in case its getting set to something funky.  This seemed to correct the problem.
		/// </summary>
		private void DataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			DataGridView dataGridView= sender as DataGridView;
			if (dataGridView == null) return;
			DataGridViewComboBoxCell cb = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
			if (cb != null)
			{
				// Clearing the combo value drops a value that is not in the list, and RefreshEdit
				// shows the empty cell in the open editor.
				cb.Value = null;
				dataGridView.RefreshEdit();
			}
		}

		/// <summary>
		/// HACK:  This code was put in because for some reason the data grid view still had the row selected
		/// when leaving the control.  That's really the sole purpose behind this code.
		/// </summary>
		private void DataGridView_Leave(object sender, EventArgs e)
		{
			DataGridView dataGridView = sender as DataGridView;
			if (dataGridView != null)
				dataGridView.ClearSelection();
		}

		/// <summary>
		/// HACK:  This little bit of code was set in place to handle a problem with the compounds tab
		/// where items were not getting their background color reset to what it should be, and because the
		/// function that places the "lite gray" color on the cell that has been disabled (checkbox at left is not selected)
		/// is not pulling in the correct color from the project setting.  This should always force it to a "non selected"
		/// row, and hence a "non selected" column.
		/// </summary>
		private void DataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			DataGridView dataGridView = sender as DataGridView;
			if (dataGridView != null)
			{
				DataGridViewCheckBoxCell checkbox = dataGridView.Rows[e.RowIndex].Cells[0] as DataGridViewCheckBoxCell;
				// If the checkbox value is null, the cell style is left untouched.
				if (checkbox != null && checkbox.Value != null)
				{
					if ((bool)checkbox.Value == true)
					{
						switch (dataGridView.Columns[e.ColumnIndex].Name)
						{
							case "AdductAPos":
							case "AdductBPos":
								List<string> hasPositiveModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Positive);
								// Positive adduct cells use the normal background only when a
								// positive mode is usable. This uses the same rule as
								// CheckForSodium, so the grey shading matches the warnings.
								if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Positive Ion Mode") ||
									(IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Positive Ion Mode") && hasPositiveModes.Count > 1))
								{
									e.CellStyle.BackColor = SystemColors.Window;
								}
								else
								{
									e.CellStyle.BackColor = SystemColors.Control;
								}
								break;                               
							case "AdductANeg":
							case "AdductBNeg":
								List<string> hasNegativeModes = IntelliStartConfiguration.Instance.GetCompatibleIonModes(IntelliStartConfiguration.Polarity.Negative);
								if (IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Negative Ion Mode") ||
									(IntelliStartConfiguration.Instance.GetSetting<bool>("Tune and Method Development - Dual Negative Ion Mode") && hasNegativeModes.Count > 1))
								{
									e.CellStyle.BackColor = SystemColors.Window;
								}
								else
								{
									e.CellStyle.BackColor = SystemColors.Control;
								}
								break;
							default:
								e.CellStyle.BackColor = SystemColors.Window;
								break;
						}
					}
					else
					{
						// Disabled rows are always shaded grey, whatever the column.
						e.CellStyle.BackColor = SystemColors.Control;
					}
				}
			}
		}

		private void bSTDMSaveTuneAsBrowseButton_Click(object sender, EventArgs e)
		{
			// Load and create are exclusive modes. If neither radio button is checked, the click
			// does nothing.
			if (bSTDMLoadSampleTune.Checked)
			{
				OpenFileDialog dlg = CreateOpenDialog("SampleTuneSelectTuneFile",
					bSTDMSaveTuneAs.Text,
					MSGlobals.ProjectPath + "\\Acqudb");

				dlg.Filter = "Tune Files (*.ipr)|*.ipr";
				// Loading requires an existing file, and the tune file is validated before the
				// field's own validation runs.
				dlg.CheckFileExists = true;

				try
				{
					if (DialogResult.OK == dlg.ShowDialog())
					{
						bSTDMSaveTuneAs.Text = dlg.FileName;
						bSTDMSaveTuneAs.errorProvider.SetError(bSTDMSaveTuneAs, ValidateTuneFile(bSTDMSaveTuneAs.Text));
						bSTDMSaveTuneAs_Validating(bSTDMSaveTuneAs, new System.ComponentModel.CancelEventArgs());
						ScrollToEnd(bSTDMSaveTuneAs);
					}
				}
				catch (SystemException ex)
				{
					MessageBox.Show(ex.Message, Resources.GetString("SampleTuneSelectTuneFile"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else if (bSTDMCreateSampleTune.Checked)
			{
				SaveFileDialog dlg = CreateSaveDialog("SampleTuneSaveTuneFile",
					bSTDMSaveTuneAs.Text,
					MSGlobals.ProjectPath + "\\Acqudb");

				dlg.Filter = "Tune Files (*.ipr)|*.ipr";
				// When creating a file, the dialog asks before overwriting an existing one. No
				// tune validation is done because the file may not exist yet.
				dlg.OverwritePrompt = true;

				try
				{
					if (DialogResult.OK == dlg.ShowDialog())
					{
						bSTDMSaveTuneAs.Text = dlg.FileName;
						bSTDMSaveTuneAs_Validating(bSTDMSaveTuneAs, new System.ComponentModel.CancelEventArgs());
						ScrollToEnd(bSTDMSaveTuneAs);
					}
				}
				catch (SystemException ex)
				{
					MessageBox.Show(ex.Message, Resources.GetString("SampleTuneSaveTuneFile"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private OpenFileDialog CreateOpenDialog(string titleResource, string currentFilename, string defaultPath)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Title = Resources.GetString(titleResource);
			dialog.InitialDirectory = GetDefaultPath(currentFilename, defaultPath);
			return dialog;
		}

		private SaveFileDialog CreateSaveDialog(string titleResource, string currentFilename, string defaultPath)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Title = Resources.GetString(titleResource);
			dialog.InitialDirectory = GetDefaultPath(currentFilename, defaultPath);
			return dialog;
		}

		private string GetDefaultPath(string filename, string defaultPath)
		{
			string defaultInitialPath = string.Empty;

			try
			{
				// GetDirectoryName throws on malformed paths and returns null for a root or a null
				// input. Both cases fall through to the default.
				defaultInitialPath = Path.GetDirectoryName(filename);
			}
			catch (Exception)
			{
				//null or empty path;
			}

			// Directories shorter than three characters, such as "" or "C:", use the project
			// default. For "C:\Tune\a.ipr" this returns "C:\Tune".
			if (defaultInitialPath == null || defaultInitialPath.Length < 3)
				return defaultPath;

			return defaultInitialPath;
		}

		private void bSTDMSIRMethodNameBrowseButton_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlg = CreateSaveDialog("SampleTuneSaveSIRMethod",
				bSTDMSIRMethodName.Text,
				MSGlobals.ProjectPath + "\\Acqudb");

			dlg.Filter = "SIR Methods (*.exp)|*.exp";
			dlg.OverwritePrompt = true;

			try
			{
				if (DialogResult.OK == dlg.ShowDialog())
				{
					// The length check comes before the text box is updated, so a rejected name
					// leaves the field unchanged.
					string check = CheckForValidFileNameLength(dlg.FileName, FileType.Experiment);
					if (!string.IsNullOrEmpty(check))
					{
						MessageBox.Show(check, Resources.GetString("SampleTuneSaveSIRMethod"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					bSTDMSIRMethodName.Text = dlg.FileName;
					bSTDMSIRMethodName_Validating(bSTDMSIRMethodName, new System.ComponentModel.CancelEventArgs());
					ScrollToEnd(bSTDMSIRMethodName);
				}
			}
			catch (SystemException ex)
			{
				MessageBox.Show(ex.Message, Resources.GetString("SampleTuneSaveSIRMethod"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
