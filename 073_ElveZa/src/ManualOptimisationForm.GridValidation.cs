/*
 * Keeps the manual optimisation grid's entries within limits and updates the related controls. Key
 * and text handlers limit typed cell text to digits and one period. When a grid edit ends, the new
 * value is checked against mass, cone or collision limits and parent/daughter order, and a
 * rejected value is put back from the stored function table. After that check, the table is saved,
 * plot titles are reloaded and the row is marked modified. Other handlers set tooltips, corona
 * voltage or current controls, nebuliser gas controls, toolbar enablement and trace visibility
 * from the grid's checkboxes.
 */
#region Using
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using ElveZa;
using ElveZa.TalriLia;
using Microsoft.Win32;
#endregion
namespace ElveZa
{
    public partial class ManualOptimisationForm : ConsoleForm
    {
        #region ICONSOLEFORM

        /// <summary>
        /// Builds a new ToolTip on every hover and picks its text from the hovered control's Tag.
        /// Only the one tag key listed below has text; any other tag gets an empty tooltip.
        /// </summary>
        private void pictureBox_MouseHover(object sender, EventArgs e)
        {
            string toolTipText = "";
            System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
            System.Windows.Forms.PictureBox pictureBox = sender as System.Windows.Forms.PictureBox;
            // The sender must be a PictureBox with a non-null Tag, because both the cast result
            // and the Tag are dereferenced without checks.
            String toolTipResourceString = pictureBox.Tag.ToString();

            switch (toolTipResourceString)
            {
                case "B_MANUAL_OPT_TUNE_FILE_WARNING":
                    toolTipText = Resources.GetString("BManualOptTuneFilePicBoxToolTip");
                    break;
               
                default:
                    break;
            }

            toolTip.IsBalloon = true;
            toolTip.SetToolTip(pictureBox, toolTipText);
            pictureBox.Update();

            toolTip.UseFading = true;
        }
        #endregion
        

        
        /// <summary>
        /// Chooses between the corona voltage controls and the corona current controls. Exactly one
        /// of the two sets of labels and boxes is visible after each call.
        /// </summary>
        private void CurrentVoltageMode(string instIonMode)
        {
            // Only ion modes starting with one of these prefixes let the currentVoltageMode field
            // choose. Every other mode always shows the voltage set.
            if (instIonMode.StartsWith("APcI") || instIonMode.StartsWith("ESCi")
                || instIonMode.StartsWith("APPI+/APcI+") || instIonMode.StartsWith("APPI-/APcI-"))
            {
                // Any value other than exactly "voltage" shows the current controls.
                if (currentVoltageMode == "voltage")
                {
                    coronaNegativeVoltageLabel.Visible = true;
                    coronaPositiveVoltageLabel.Visible = true;
                    coronaPositiveTextBox.Visible = true;
                    coronaNegativeTextBox.Visible = true;

                    coronaNegativeCurrentLabel.Visible = false;
                    coronaPositiveCurrentLabel.Visible = false;
                    coronaCurrentPositiveTextBox.Visible = false;
                    coronaCurrentNegativeTextBox.Visible = false;
                }
                else
                {
                    coronaNegativeCurrentLabel.Visible = true;
                    coronaPositiveCurrentLabel.Visible = true;
                    coronaCurrentPositiveTextBox.Visible = true;
                    coronaCurrentNegativeTextBox.Visible = true;

                    coronaNegativeVoltageLabel.Visible = false;
                    coronaPositiveVoltageLabel.Visible = false;
                    coronaPositiveTextBox.Visible = false;
                    coronaNegativeTextBox.Visible = false;
                }
            }
            else
            {
                coronaNegativeVoltageLabel.Visible = true;
                coronaPositiveVoltageLabel.Visible = true;
                coronaPositiveTextBox.Visible = true;
                coronaNegativeTextBox.Visible = true;

                coronaNegativeCurrentLabel.Visible = false;
                coronaPositiveCurrentLabel.Visible = false;
                coronaCurrentPositiveTextBox.Visible = false;
                coronaCurrentNegativeTextBox.Visible = false;
            }
        }


        #region form data grid
        /**
       * allow only numbers and '.'
      */
        private void gridCellMaskedTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Rejects every key that is neither a digit nor a period.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // Backspace fails the digit test above, so it is let through again here. This check
            // must stay after the first one for backspace to work.
            if (e.KeyChar == (char)8)//allow backspace key
            {
                e.Handled = false;
            }
        }

        /** 
         * this event handler ensures that only 1 period is entered
         * */
        private void gridCellMaskedTextBox_TextChanged(object sender, EventArgs e)
        {
            // Repairs text that no longer parses as a double, for example pasted text, by
            // rebuilding it from the digits and the first period.
            TextBox gridCellMaskedTextBox = sender as TextBox;
            double val;
            bool periodCheck = false;
            // Empty text and text that already parses are left alone, so the rebuild runs only on
            // invalid input.
            if ((!string.IsNullOrEmpty(gridCellMaskedTextBox.Text))
                && (!double.TryParse(gridCellMaskedTextBox.Text, out val)))
            {

                StringBuilder validText = new StringBuilder();

                for (int i = 0; i < gridCellMaskedTextBox.Text.Length; i++)
                {
                    // Any other character, such as a letter, is dropped and the loop goes on.
                    if (System.Char.IsNumber(gridCellMaskedTextBox.Text[i]))
                    {
                        validText.Append(gridCellMaskedTextBox.Text[i]);

                    }
                    else if (gridCellMaskedTextBox.Text[i] == '.')
                    {
                        if (periodCheck == true)
                        {
                            // A second period ends the scan, so it and everything after it are
                            // lost. For example, "1.2.34" becomes "1.2".
                            break;
                        }
                        else
                        {
                            periodCheck = true;
                            validText.Append(gridCellMaskedTextBox.Text[i]);
                        }

                    }
                }
                gridCellMaskedTextBox.Text = validText.ToString();
                // Setting Text moves the caret to the start, so it is put back at the end to let
                // typing go on.
                if (gridCellMaskedTextBox.Text.Length > 0)
                {
                    //position the cursor at the end of the text in the textbox
                    gridCellMaskedTextBox.SelectionStart = gridCellMaskedTextBox.Text.Length;
                }
            }

        }



        /// <summary>
        /// Checks the edited grid cell by column. Columns 1 and 2 are parent and daughter masses, 3
        /// is mass, 4 is cone, 5 is collision and 6 is scan span. A rejected value is put back from
        /// the function table before the table is saved.
        /// </summary>
        private void functionParameterDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            double massUpperLimit = 0;
            double massLowerLimit = 0;
            double coneLowerLimit = 0;
            double coneUpperLimit = 0;
            double collisionLowerLimit = 0;
            double collisionUpperLimit = 0;

            double value = 0;
            double storedMass = 0;
            double daughterCol = 0;
            double scanSpanCol = 0;

            // All limits are read on every edit, even though each column uses only one set.
            GetMassMinMax(ref massLowerLimit, ref massUpperLimit);
            GetConeMinMax(ref coneLowerLimit, ref coneUpperLimit);
            GetCollisionMinMax(ref collisionLowerLimit, ref collisionUpperLimit);
            // The edited cell must hold a non-null value, because ToString is called on it
            // directly.
            DataGridViewCell cell = functionParameterDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            String cellStrVal = cell.Value.ToString();
            double parsedVal;
            int parsedIntVal = 0;
            double storedCellValue = 0.0;
            string originalCellValue = string.Empty;
            bool isParseError = false;

            switch (e.ColumnIndex)
            {
                case 1://Parent col   
                    // Parent and daughter are checked as a pair, so editing either one re-checks
                    // its order against the other.
                    DataGridViewCell daughterCell = functionParameterDataGridView.Rows[e.RowIndex].Cells[2];
                    if (!CompareValidateParentDaughterGridValues(cellStrVal, daughterCell.Value.ToString(), GetFunctionTableData(e.RowIndex, e.ColumnIndex),
                         massLowerLimit, massUpperLimit, ref originalCellValue, true))
                    {
                        cell.Value = originalCellValue;
                    }


                    break;

                case 2://Daughter col
                    DataGridViewCell parentCell = functionParameterDataGridView.Rows[e.RowIndex].Cells[1];
                    if (!CompareValidateParentDaughterGridValues(parentCell.Value.ToString(), cellStrVal, GetFunctionTableData(e.RowIndex, e.ColumnIndex),
                           massLowerLimit, massUpperLimit, ref originalCellValue, false))
                    {
                        cell.Value = originalCellValue;
                    }
                    break;

                case 3: //Mass val
                    // On a parse failure the cell reverts, as in the cone and collision columns.
                    if (!double.TryParse(cellStrVal, out parsedVal))
                    {
                        isParseError = true;
                    }

                    // The stored span is truncated to a whole number before the range check. For
                    // example, a span of 10.7 is checked as 10.
                    scanSpanCol = (int)GetFunctionTableData(e.RowIndex, 6);
                    if (!IsMassInRange(parsedVal, scanSpanCol) || isParseError)
                    {
                        storedCellValue = GetFunctionTableData(e.RowIndex, e.ColumnIndex);
                        cell.Value = storedCellValue.ToString();
                    }

                    break;

                case 4: //Cone val
                    if (!int.TryParse(cellStrVal, out parsedIntVal))
                    {
                        isParseError = true;
                    }

                    // The limits are truncated to int as well, and a failed parse leaves
                    // parsedIntVal at 0, which the isParseError flag rejects anyway.
                    if (parsedIntVal < (int)coneLowerLimit || parsedIntVal > (int)coneUpperLimit || isParseError)
                    {
                        storedCellValue = GetFunctionTableData(e.RowIndex, e.ColumnIndex);
                        cell.Value = storedCellValue.ToString();
                    }

                    break;

                case 5: //Collision val
                    if (!int.TryParse(cellStrVal, out parsedIntVal))
                    {
                        isParseError = true;
                    }

                    if (parsedIntVal < (int)collisionLowerLimit || parsedIntVal > (int)collisionUpperLimit || isParseError)
                    {
                        storedCellValue = GetFunctionTableData(e.RowIndex, e.ColumnIndex);
                        cell.Value = storedCellValue.ToString();
                    }

                    break;

                case 6://Span val
                    if (!double.TryParse(cellStrVal, out parsedVal))
                    {
                        isParseError = true;
                    }
                    storedMass = GetFunctionTableData(e.RowIndex, 3);
                    if (!IsMassInRange(storedMass, parsedVal) || isParseError)
                    {
                        storedCellValue = GetFunctionTableData(e.RowIndex, e.ColumnIndex);
                        cell.Value = storedCellValue.ToString();
                    }
                    break;

            }

            // Saving comes after the switch, so every value read from the function table during
            // the checks is the one stored before this edit, and any reverted cell is saved in its
            // corrected form.
            SaveFunctionTableData();
            LoadTicPlotTitles();
            // Edits in column 0 are saved but do not mark the row as modified, and nothing is
            // marked while the form is closing.
            if (e.ColumnIndex > 0 && !bFormClosing)
            {
                SetModifiedFunction(e.RowIndex, true);
                modifyFunction = true;
            }
        }

        // This function changes the visibility of the graphs shown in manualOptStatusPlot and based on the checkbox value
        public void RefreshTICPlots()
        {
            if (functionParameterDataGridView != null)
            {
                // Go through each row in the grid
                for (int i = 0; i < functionParameterDataGridView.RowCount; i++)
                {
                    bool bCheckboxValue = false;
                    // A row whose checkbox has no value counts as unchecked, so its trace is
                    // hidden.
                    Object myCheckboxValue = functionParameterDataGridView["enableRowParam", i].Value;
                    if (myCheckboxValue != null)
                    {
                        bCheckboxValue = (bool)myCheckboxValue;
                    }
                    // Row i controls the i-th drawable in the plot. The plot must hold at least as
                    // many GrCurve objects as the grid has rows, in the same order.
                    GrCurve curve = ((System.Collections.ArrayList)(manualOptStatusPlot.plotDrawable2D.grobs))[i] as GrCurve;
                    if (bCheckboxValue == true)
                    {
                        // Make visible
                        curve.visible = true;
                    }
                    else
                    {
                        // Hide
                        curve.visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the parent is strictly greater than the daughter and the edited value
        /// lies within the inclusive limits. strNewCellValue is written only when the check fails.
        /// </summary>
        public bool CompareValidateParentDaughterGridValues(string parentVal, string daughterVal,
            double prevCellValue, double dLowerLimit, double dUpperLimit,
            ref string strNewCellValue, bool bIsParentColumn)

        {
            double parentDoubleValue;
            double daughterDoubleValue;
            bool bIsValid = true;
            // The parse results are ignored, so text that does not parse counts as 0.
            double.TryParse(parentVal, out parentDoubleValue);
            double.TryParse(daughterVal, out daughterDoubleValue);
            if (bIsParentColumn)
            {
                // Example with limits 20–2000 and a daughter of 150: a parent of 300 passes, but a
                // parent of 150 fails, because equal values are rejected.
                if (parentDoubleValue <= daughterDoubleValue || (!(parentDoubleValue >= dLowerLimit && parentDoubleValue <= dUpperLimit)))
                {
                    strNewCellValue = prevCellValue.ToString();
                    bIsValid = false;
                }
            }
            else
            {
                // Example with a parent of 300: a daughter of 350 fails and the cell gets
                // prevCellValue back.
                if (daughterDoubleValue >= parentDoubleValue || (!(daughterDoubleValue >= dLowerLimit && daughterDoubleValue <= dUpperLimit)))
                {
                    strNewCellValue = prevCellValue.ToString();
                    bIsValid = false;
                }
            }
            return bIsValid;
        }
        #endregion
        /// <summary>
        /// The settings panel height switches between two constants, which makes room for the
        /// nebuliser gas row or removes it.
        /// </summary>
        public void HideShowNebuliserGasControls(bool bShow)
        {
            if (bShow)
            {
                this.settingsPanel.Height = MOSettingsPanelHeightWithNebuliserGas;
                this.NebuliserGasLabel.Show();
                this.nebuliserGasTextBox.Show();
                this.NebuliserGasFlowUnitLabel.Show();
            }
            else
            {
                this.settingsPanel.Height = MOSettingsPanelHeightWithoutNebuliserGas;
                this.NebuliserGasLabel.Hide();
                this.nebuliserGasTextBox.Hide();
                this.NebuliserGasFlowUnitLabel.Hide();
            }
        }
        #region LIVE OPT
        private void UpdateToolbars()
        {
            // Authorization is read once, and both the toolbar controls and the fluidics control
            // use this value.
            bool bAuthorizationAbsent = !IntelliStartConfiguration.Instance.SecurityProvider.AccessTunePageAllowed;
            // if in acquire mode, everything is turned off!
            // Tune Page should not be enabled without login on toolbar
            MSGlobals.SetOperateControl(toolbar, MSGlobals.isAcquiring ? true : bAuthorizationAbsent);
            // While acquiring, each of these toolbar controls gets true no matter what the
            // authorization is, the same as when access is absent.
            MSGlobals.SetGasControl(toolbar, MSGlobals.isAcquiring ? true : bAuthorizationAbsent);
            MSGlobals.SetCollisionGasControl(toolbar, MSGlobals.isAcquiring ? true : bAuthorizationAbsent);
            // The tune control always gets true, whether or not acquisition or authorization is
            // active.
            MSGlobals.SetTuneControl(toolbar, true);

            // The fluidics control depends only on authorization, not on whether acquisition is
            // running.
            idexMiniFluidicsControl1.Enabled = !bAuthorizationAbsent;
        }

        #endregion
        /**
        * This event handler makes the function combo box on the manual optimization form editable
        */
        private void functionParameterDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // Opens a combo box cell's drop-down on a single click. Cells of any other type are
            // ignored.
            DataGridViewComboBoxCell cmbxCell = functionParameterDataGridView.CurrentCell as DataGridViewComboBoxCell;
            if (cmbxCell != null)
            {
                // EditingControl is null when the cell is not in edit mode, so the drop-down is
                // opened only if editing has started.
                DataGridViewComboBoxEditingControl cmbxeditControl = (DataGridViewComboBoxEditingControl)functionParameterDataGridView.EditingControl;
                if (cmbxeditControl != null)
                {
                    cmbxeditControl.DroppedDown = true;
                }
            }
        }

        /// <summary>
        /// A mass passes only if the whole scan window, mass ± span/2, lies within the inclusive
        /// mass limits.
        /// </summary>
        private bool IsMassInRange(double mass, double scanSpan)
        {
            double massLowerLimit = 0;
            double massUpperLimit = 0;

            GetMassMinMax(ref massLowerLimit, ref massUpperLimit);

            // Example with limits 20–2000: a mass of 500 with a span of 100 covers 450–550 and
            // passes, while a mass of 40 with the same span starts at -10 and fails.
            if (mass - (scanSpan / 2) < massLowerLimit || mass + (scanSpan / 2) > massUpperLimit)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Stores the given path as is, without checking it.
        /// </summary>
        public void setCurrentIPRFile( string strIPRFileName )
        {
            currIprFullPath = strIPRFileName;
        }
    }
}
