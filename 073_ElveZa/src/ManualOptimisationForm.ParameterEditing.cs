/*
 * Handles editing on the manual optimisation form and relays the edits to the instrument. Grid and
 * text-box handlers run on the UI thread. They validate, clamp and store values, then raise flags
 * such as modifyFunction, switchFunctionOnOff and setParam. modifyFunctionTimer_Elapsed polls
 * those flags on a timer thread, builds the modify-function XML with CreateModifyXml, sends it
 * through msStatusUpdater, and uses Invoke to make control changes on the UI thread. It also
 * tracks acquiring, offline and ready states, disabling the form while the instrument is busy and
 * marking every function for resend when it becomes ready again.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using System.IO;

using System.Xml;
using static ElveZa.MSGlobals;
using Timer = System.Timers.Timer;

namespace ElveZa
{
    public partial class ManualOptimisationForm : ConsoleForm
    {
        /// <summary>
        /// Applies the enable check-box rules when a grid cell is double clicked, then hands the
        /// row's check state to the current scan-type object and flags functions and switches for
        /// the timer to send.
        /// </summary>
        private void functionParameterDataGridView_CellContentDoubleClick(object sender,
                                                                                System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Only MRM and SIR scans take the check-box logic; for any other scan type the else
            // branch below returns at once.
            if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT") ||
                (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT")))
            {
                // Column 0 holds the enable check box; double clicks on other columns do nothing.
                if (e.ColumnIndex != 0)
                {
                    return;
                }

                // The first four rows are read directly, so the grid must hold at least four rows
                // here or the row indexer throws.
                System.Windows.Forms.DataGridViewCheckBoxCell row1CheckBoxCell = (System.Windows.Forms.DataGridViewCheckBoxCell)this.functionParameterDataGridView.Rows[0].Cells["enableRowParam"];
                System.Windows.Forms.DataGridViewCheckBoxCell row2CheckBoxCell = (System.Windows.Forms.DataGridViewCheckBoxCell)this.functionParameterDataGridView.Rows[1].Cells["enableRowParam"];
                System.Windows.Forms.DataGridViewCheckBoxCell row3CheckBoxCell = (System.Windows.Forms.DataGridViewCheckBoxCell)this.functionParameterDataGridView.Rows[2].Cells["enableRowParam"];
                System.Windows.Forms.DataGridViewCheckBoxCell row4CheckBoxCell = (System.Windows.Forms.DataGridViewCheckBoxCell)this.functionParameterDataGridView.Rows[3].Cells["enableRowParam"];

                int checkBoxCount = 0;

                // dgvCheckBox is the enable box of the clicked row; the four row cells above are
                // compared against it by reference further down.
                System.Windows.Forms.DataGridViewCheckBoxCell dgvCheckBox = (System.Windows.Forms.DataGridViewCheckBoxCell)this.functionParameterDataGridView["enableRowParam", e.RowIndex];

                checkBoxCount = GetTotalChecked();
                // When no box is counted as checked, the clicked one is forced back on, made
                // read-only and greyed, so at least one function stays enabled; the handler
                // returns without telling the instrument.
                if (checkBoxCount == 0)
                {
                    dgvCheckBox.Value = true;
                    dgvCheckBox.ReadOnly = true;
                    dgvCheckBox.Style.BackColor = System.Drawing.SystemColors.Control;
                    return;
                }
                else
                {
                    // With at least one box checked, the clicked box becomes editable and white
                    // again.
                    dgvCheckBox.ReadOnly = false;
                    dgvCheckBox.Style.BackColor = System.Drawing.Color.White;
                }

                // The row comes from CurrentCell, not e.RowIndex. EditedFormattedValue is read
                // because it includes an edit still in progress that Value may not yet hold. The
                // row's other cells become read-only and grey when the box is cleared, and
                // editable and white when it is set.
                System.Windows.Forms.DataGridViewCell enableCell = this.functionParameterDataGridView.Rows[this.functionParameterDataGridView.CurrentCell.RowIndex].Cells[0];
                foreach (System.Windows.Forms.DataGridViewCell rowCell in this.functionParameterDataGridView.Rows[this.functionParameterDataGridView.CurrentCell.RowIndex].Cells)
                {
                    if (rowCell.ColumnIndex != 0)
                    {
                        rowCell.ReadOnly = !(System.Convert.ToBoolean(enableCell.EditedFormattedValue.ToString()));

                        if (System.Convert.ToBoolean(enableCell.EditedFormattedValue.ToString()))
                        {
                            rowCell.Style.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            rowCell.Style.BackColor = System.Drawing.SystemColors.Control;
                        }
                    }

                    // With two or more boxes checked, none of them needs locking, so all four
                    // enable cells are whitened; the test runs for each cell of the row but only
                    // acts on column 0.
                    if ((checkBoxCount > 1) && (rowCell.ColumnIndex == 0))
                    {
                        row1CheckBoxCell.Style.BackColor = System.Drawing.Color.White;
                        row2CheckBoxCell.Style.BackColor = System.Drawing.Color.White;
                        row3CheckBoxCell.Style.BackColor = System.Drawing.Color.White;
                        row4CheckBoxCell.Style.BackColor = System.Drawing.Color.White;
                    }
                }
                // With exactly one box checked, the first checked of the four rows is found. If it
                // is the clicked box, the handler returns before the plot and instrument updates.
                // Otherwise that box is made read-only and grey so the last enabled row cannot be
                // cleared.
                if (checkBoxCount == 1)
                {
                    if ((bool)row1CheckBoxCell.Value)
                    {
                        if (dgvCheckBox == row1CheckBoxCell)
                            return;
                        row1CheckBoxCell.ReadOnly = true;
                        row1CheckBoxCell.Style.BackColor = System.Drawing.SystemColors.Control;
                    }
                    else if ((bool)row2CheckBoxCell.Value)
                    {
                        if (dgvCheckBox == row2CheckBoxCell)
                            return;
                        row2CheckBoxCell.ReadOnly = true;
                        row2CheckBoxCell.Style.BackColor = System.Drawing.SystemColors.Control;
                    }
                    else if ((bool)row3CheckBoxCell.Value)
                    {
                        if (dgvCheckBox == row3CheckBoxCell)
                            return;
                        row3CheckBoxCell.ReadOnly = true;
                        row3CheckBoxCell.Style.BackColor = System.Drawing.SystemColors.Control;
                    }
                    else if ((bool)row4CheckBoxCell.Value)
                    {
                        if (dgvCheckBox == row4CheckBoxCell)
                            return;
                        row4CheckBoxCell.ReadOnly = true;
                        row4CheckBoxCell.Style.BackColor = System.Drawing.SystemColors.Control;
                    }
                }
                // Reached only for MRM and SIR, after the check-box rules have run.
                this.manualOptStatusPlotShowHide(e);
            }
            else
            {
                return;
            }

            // Row -1 is the column header, which carries no function.
            if (e.RowIndex == -1)
            {
                return;
            }
            else
            {
                // The row's check state goes to the object for the current scan type. Then all
                // functions are marked for resend and the row's switch state is recorded.
                // modifyFunction and switchFunctionOnOff are only flags; the next timer tick acts
                // on them.
                System.Windows.Forms.DataGridViewCheckBoxCell checkBoxCell = (System.Windows.Forms.DataGridViewCheckBoxCell)this.functionParameterDataGridView["enableRowParam", e.RowIndex];
                if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT"))
                    objMrm.SetCheckStatus(e.RowIndex, (bool)checkBoxCell.Value);
                else if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT"))
                    objDaughter.SetCheckStatus(e.RowIndex, (bool)checkBoxCell.Value);
                else if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT"))
                    objSir.SetCheckStatus(e.RowIndex, (bool)checkBoxCell.Value);
                else
                    objMsscan.SetCheckStatus(e.RowIndex, (bool)checkBoxCell.Value);
                SetAllFunctions();
                this.modifyFunction = true;
                SetSwitchFunction(e.RowIndex, true);
                this.switchFunctionOnOff = true;
            }
        }

        /// <summary>
        /// Relabels, shows or hides the source temperature and gas controls for an ion mode string.
        /// Only the nanoflow test ignores case; the APGC, ASAP, APPI and APcI prefixes must match
        /// exactly.
        /// </summary>
        private void UpdateIonModeTempAndGasSetting(string instIonMode)
        {
            // Nanoflow has no desolvation temperature. Those controls are hidden, the desolvation
            // gas label is changed to purge gas, and the nanoflow gas controls are shown. The
            // early return skips the shared settings at the end.
            if (instIonMode.ToLower().StartsWith("nanoflow"))
            {
                desolvationTempLabel.Visible = false;
                desolvationTempTextBox.Visible = false;
                desolvationTempUnitLabel.Visible = false;
                desolvationGasLabel.Text = Resources.GetString("ManualOpt_PurgeGas");
                nanoFlowGasLabel.Visible = true;
                nanoFlowGasTextBox.Visible = true;
                nanoFlowGasUnitLabel.Visible = true;
                return;
            }

            // APGC and ASAP use a probe temperature label and an auxiliary gas label, and hide the
            // nanoflow gas controls.
            if ((instIonMode.StartsWith("APGC"))||(instIonMode.StartsWith("ASAP")))
            {
                desolvationTempLabel.Text = Resources.GetString("ManualOpt_ProbeTemp");
                desolvationGasLabel.Text = Resources.GetString("ManualOpt_CtrlAuxillaryGas");
                desolvationTempLabel.Enabled = true;
                desolvationTempTextBox.Enabled = true;
                desolvationTempLabel.Visible = true;
                desolvationTempTextBox.Visible = true;
                desolvationTempUnitLabel.Visible = true;
                desolvationGasLabel.Visible = true;
                desolvationGasTextBox.Visible = true;
                desolvationGasUnitLabel.Visible = true;
                nanoFlowGasLabel.Visible = false;
                nanoFlowGasTextBox.Visible = false;
                nanoFlowGasUnitLabel.Visible = false;
                return;
            }

            // Any other mode uses the desolvation gas label. The temperature label reads probe
            // temperature for modes starting APPI or APcI and desolvation temperature otherwise;
            // for example "ES+" gets desolvation temperature.
            if ((instIonMode.StartsWith("APPI"))||(instIonMode.StartsWith("APcI")))
            {
                desolvationTempLabel.Text = Resources.GetString("ManualOpt_ProbeTemp");
            }
            else
            {
                desolvationTempLabel.Text = Resources.GetString("ManualOpt_DesolvationTemp");
            }
            desolvationGasLabel.Text = Resources.GetString("ManualOpt_CtrlDesolvationGas");
            // Every temperature and gas control is re-enabled and shown here, because an earlier
            // nanoflow call may have hidden the temperature controls and shown the nanoflow ones.
            desolvationTempLabel.Enabled = true;
            desolvationTempTextBox.Enabled = true;
            desolvationTempLabel.Visible = true;
            desolvationTempTextBox.Visible = true;
            desolvationTempUnitLabel.Visible = true;
            desolvationGasLabel.Visible = true;
            desolvationGasTextBox.Visible = true;
            desolvationGasUnitLabel.Visible = true;
            nanoFlowGasLabel.Visible = false;
            nanoFlowGasTextBox.Visible = false;
            nanoFlowGasUnitLabel.Visible = false;
        }
        /// <summary>
        /// Filters typed characters for the source parameter boxes, accepting the digits 0 to 9 and
        /// backspace (8). As a side effect, the box's Tag is stored in parameterName, which the
        /// KeyDown handler and the timer read later.
        /// </summary>
        private void txtInstParam_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            ConsoleTextBox ctTextBox = sender as ConsoleTextBox;
            this.parameterName = ctTextBox.Tag.ToString();
            // A decimal point is accepted only for the nanoflow and nebuliser gas boxes, and it is
            // let through here before the digit test would reject it. A minus sign is always
            // rejected.
            if (this.parameterName == "NANO_FLOW_SETTING" || this.parameterName == "NEBULISER_GAS_SETTING")
            {
                /* Allow the decimal for entering the Nanoflow gas settings */

                if (e.KeyChar == '.')
                {
                    e.Handled = false;
                    return;
                }
            }
            // 48 to 57 are the character codes of '0' to '9'; anything outside them except
            // backspace is swallowed by setting Handled.
            if (e.KeyChar < 48 || e.KeyChar > 57)
            {
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                    return;
                }
            }

            e.Handled = false;
        }
        /// <summary>
        /// Strips a box's text down to something close to a number when it does not already parse
        /// as a double. It keeps digits (char.IsNumber also accepts other Unicode numeric
        /// characters), a minus only at position 0, and the first decimal point. For example
        /// "-12a3" becomes "-123", and "a-5" becomes "5" because the minus is not first. Empty text
        /// and text that already parses are left alone.
        /// </summary>
        public static void MakeValidNumber(ref ConsoleTextBox MaskedTextBox)
        {
            double d;
            bool decimalFound = false;
            bool negativeFound = false;

            if ((!string.IsNullOrEmpty(MaskedTextBox.Text)) && (!Double.TryParse(MaskedTextBox.Text, out d)))
            {
                StringBuilder validText = new StringBuilder();

                for (int pos = 0; pos < MaskedTextBox.Text.Length; pos++)
                {
                    if (char.IsNumber(MaskedTextBox.Text[pos]))
                    {
                        validText.Append(MaskedTextBox.Text[pos]);
                    }
                    else if (MaskedTextBox.Text[pos] == '.')
                    {
                        // A second decimal point ends the scan, so everything after it is dropped;
                        // "1.2.34" becomes "1.2".
                        if (decimalFound)
                            break;

                        decimalFound = true;
                        validText.Append(MaskedTextBox.Text[pos]);
                    }
                    else if ((MaskedTextBox.Text[pos] == '-') && (!negativeFound) && (pos == 0))
                    {
                        negativeFound = true;
                        validText.Append(MaskedTextBox.Text[pos]);
                    }
                }
                // Assigning Text moves the caret, so it is put back at the end of the cleaned text
                // when there is any.
                MaskedTextBox.Text = validText.ToString();

                if (MaskedTextBox.Text.Length > 0)
                {
                    MaskedTextBox.SelectionStart = MaskedTextBox.Text.Length;
                }
            }
        }
        /// <summary>
        /// Cleans the sending box's text after each change through MakeValidNumber.
        /// </summary>
        private void TextBox_Changed(object sender, EventArgs e)
        {
            ConsoleTextBox ctTextBox = sender as ConsoleTextBox;
            MakeValidNumber(ref ctTextBox);
        }
        /// <summary>
        /// Commits a source parameter when Return or Tab is pressed. The value is parsed, clamped
        /// to the range for the box's Tag, stored in the matching property, written back to the box
        /// and flagged for the timer to send. Any key at all marks the file as modified, including
        /// keys that commit nothing.
        /// </summary>
        private void txtInstParam_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.fileModified = true;

            switch (e.KeyCode)
            {
                case Keys.Return:
                case Keys.Tab:

                    {
                        // If the Tag matches none of the five settings, the range stays 0 to 0, so
                        // any entry clamps to 0.
                        double dMinVal = 0;
                        double dMaxVal = 0;
                        double dSetVal = 0.0;

                        ConsoleTextBox ccConsoleCtrl = sender as ConsoleTextBox;
                        parameterName = ccConsoleCtrl.Tag.ToString();

                        if (this.parameterName == "DESOLVATION_TEMPERATURE_SETTING")
                        {
                            this.GetDesolvationTempMinMax(ref dMinVal, ref dMaxVal);
                        }
                        else if (this.parameterName == "DESOLVATION_GAS_SETTING")
                        {
                            this.GetDesolvationGasMinMax(ref dMinVal, ref dMaxVal);
                        }
                        else if (this.parameterName == "NANO_FLOW_SETTING")
                        {
                            this.GetNanoFlowGasMinMax(ref dMinVal, ref dMaxVal);
                        }
                        else if (this.parameterName == "CONE_GAS_SETTING")
                        {
                            this.GetConeGasMinMax(ref dMinVal, ref dMaxVal);
                        }
                        else if (this.parameterName == "NEBULISER_GAS_SETTING")
                        {
                            this.GetNebuliserMinMax(ref dMinVal, ref dMaxVal);
                        }
                        // Empty text commits nothing. Unparsable text becomes 0 and is then
                        // clamped, so it ends at the minimum whenever the minimum is above 0. For
                        // example, with a range of 20 to 650, "abc" becomes 20 and 800 becomes
                        // 650.
                        if (ccConsoleCtrl.Text != "")
                        {
                            if (!Double.TryParse(ccConsoleCtrl.Text, out dSetVal))
                            {
                                dSetVal = 0.0;
                            }
                            if (dSetVal < dMinVal)
                            {
                                dSetVal = dMinVal;
                            }
                            else if (dSetVal > dMaxVal)
                            {
                                dSetVal = dMaxVal;
                            }
                            if (e.Handled == false)
                            {
                                // The property and text box are picked by control Name, while the
                                // range came from the Tag. The two must name the same setting, or
                                // a value is clamped to another setting's range.
                                switch (ccConsoleCtrl.Name)
                                {
                                    case "desolvationTempTextBox":
                                        this.DesolvationTemperature = dSetVal;
                                        this.desolvationTempTextBox.Text = dSetVal.ToString();
                                        break;
                                    case "desolvationGasTextBox":
                                        this.DesolvationGas = dSetVal;
                                        this.desolvationGasTextBox.Text = dSetVal.ToString();
                                        break;
                                    case "nanoFlowGasTextBox":
                                        this.NanoFlowGas = dSetVal;
                                        // Nanoflow gas is shown with two decimals, so 3 is written
                                        // as "3.00"; the other settings use the default ToString.
                                        this.nanoFlowGasTextBox.Text = dSetVal.ToString("F2");
                                        break;
                                    case "coneGasTextBox":
                                        this.ConeGas = dSetVal;
                                        this.coneGasTextBox.Text = dSetVal.ToString();
                                        break;
                                    case "nebuliserGasTextBox":
                                        this.NebuliserGas = dSetVal;
                                        this.nebuliserGasTextBox.Text = dSetVal.ToString();
                                        break;
                                    default:
                                        break;
                                }
                            }

                            try
                            {
                                // SetModifiedFunctions marks functions for the next timer tick,
                                // which sees modifyFunction and sends the XML. A FormatException
                                // clears the flag, so nothing is sent for this entry.
                                SetModifiedFunctions(ccConsoleCtrl.Name);
                                this.modifyFunction = true;
                            }
                            catch (FormatException)
                            {
                                this.modifyFunction = false;
                            }
                            // Selecting all lets the next typed value replace the committed one.
                            ccConsoleCtrl.SelectAll();
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Reloads the form's settings from the current tune file; the timer invokes it on the UI
        /// thread when acquisition ends.
        /// </summary>
        private void ReInitialize()
        {
            ResetDataFromFile(this.currIprFullPath);
        }
        /// <summary>
        /// Replaces whatever is in the box with the last committed property value, so text typed
        /// without Return or Tab is discarded when focus leaves. Nanoflow gas is again shown with
        /// two decimals. Boxes with names not listed keep their text.
        /// </summary>
        private void txtInstParam_Leave(object sender, System.EventArgs e)
        {
            try
            {
                ConsoleTextBox ccConsoleCtrl = sender as ConsoleTextBox;

                switch (ccConsoleCtrl.Name)
                {
                    case "desolvationTempTextBox":
                        ccConsoleCtrl.Text = this.DesolvationTemperature.ToString();
                        break;
                    case "desolvationGasTextBox":
                        ccConsoleCtrl.Text = this.DesolvationGas.ToString();
                        break;
                    case "nanoFlowGasTextBox":
                        ccConsoleCtrl.Text = this.NanoFlowGas.ToString("F2");
                        break;
                    case "coneGasTextBox":
                        ccConsoleCtrl.Text = this.ConeGas.ToString();
                        break;
                    case "nebuliserGasTextBox":
                        ccConsoleCtrl.Text = this.NebuliserGas.ToString();
                        break;
                    case "capillaryPositiveTextBox":
                        ccConsoleCtrl.Text = this.CapillaryPos.ToString();
                        break;
                    case "capillaryNegativeTextBox":
                        ccConsoleCtrl.Text = this.CapillaryNeg.ToString();
                        break;
                    case "coronaPositiveTextBox":
                        ccConsoleCtrl.Text = this.CoronaPos.ToString();
                        break;
                    case "coronaNegativeTextBox":
                        ccConsoleCtrl.Text = this.CoronaNeg.ToString();
                        break;
                    case "repellerPositiveTextBox":
                        ccConsoleCtrl.Text = this.RepellerPos.ToString();
                        break;
                    case "repellerNegativeTextBox":
                        ccConsoleCtrl.Text = this.RepellerNeg.ToString();
                        break;
                    case "coronaCurrentPositiveTextBox":
                        ccConsoleCtrl.Text = this.CoronaCurrentPos.ToString();
                        break;
                    case "coronaCurrentNegativeTextBox":
                        ccConsoleCtrl.Text = this.CoronaCurrentNeg.ToString();
                        break;
                    default:
                        break;
                }
            }
            catch (FormatException)
            {

            }
        }
        /// <summary>
        /// Limits the polarity voltage boxes to digits, decimal points and backspace, with at most
        /// two decimal places. Enter is swallowed outright.
        /// </summary>
        private void polarityInstParam_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            ConsoleTextBox ccConsoleCtrl = sender as ConsoleTextBox;

            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                return;
            }
            int decPlace;
            // decPlace counts the characters after the first point; "12.34" gives 2 and "12" gives
            // 0.
            if (ccConsoleCtrl.Text.IndexOf('.') >= 0)
            {
                decPlace = ccConsoleCtrl.Text.Substring(ccConsoleCtrl.Text.IndexOf('.') + 1).Length;
            }
            else
                decPlace = 0;

            if (decPlace > 2) e.Handled = true;
            // At two decimals, a key is still accepted when the caret is at or before the point,
            // so the integer part can grow while the fraction cannot. In "12.34" with the caret
            // after the 3 (position 4, beyond the point at 2), a key is rejected.
            if (decPlace == 2 && ccConsoleCtrl.SelectionStart > ccConsoleCtrl.Text.IndexOf('.')) e.Handled = true;
            if (!Char.IsDigit(e.KeyChar))
                if (e.KeyChar != '.')
                    e.Handled = true;
            // Backspace is checked last so it always gets through, even past the decimal limit.
            if (e.KeyChar == 8) e.Handled = false;
        }

        /// <summary>
        /// Runs on a System.Timers.Timer thread, so control changes go through Invoke to the UI
        /// thread. The main work happens only while the form is activated and the tune file is
        /// saved. The interval is 2000 ms while acquiring or offline and 1000 ms when ready. Every
        /// exception is swallowed so the timer keeps ticking.
        /// </summary>
        void modifyFunctionTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (formActivated && this.tuneFileSaved)
                {
                    // When the instrument ion mode is "None" but the label shows something else,
                    // checkIonModeChanged is run on the UI thread.
                    if (this.InstrumentIonMode == "None" && ionModeLabel.Text != "None")
                    {
                        this.Invoke(new ManualOptimisationMethod(checkIonModeChanged));
                    }

                    if (isAcquiring)
                    {
                        modifyFunctionTimer.Interval = 2000;
                        msState = MSState.Acquiring;
                        // formDisabled keeps DisableControls from being invoked on every tick
                        // while the instrument stays busy.
                        if (!this.formDisabled)
                        {
                            this.Invoke(new ManualOptimisationMethod(DisableControls));
                        }
                    }
                    else if (isOffline)
                    {
                        modifyFunctionTimer.Interval = 2000;
                        msState = MSState.NotReady;
                        if (!this.formDisabled)
                        {
                            this.Invoke(new ManualOptimisationMethod(DisableControls));
                        }
                    }
                    else
                    {
                        // In the ready state, each tick handles, in this order, pending edits,
                        // switches, state changes, resets, parameter sends and lock requests.
                        modifyFunctionTimer.Interval = 1000;
                        if (this.modifyFunction)
                        {
                            try
                            {
                                // The flag is cleared before the XML is built, so an edit made
                                // during the send sets it again and is sent on a later tick.
                                this.modifyFunction = false;
                                // A copy of each message is saved to temp.xml under the
                                // IntelliStart Configuration folder of the root directory before
                                // it is sent.
                                string hFullPath = GetRootDirectory() + @"IntelliStart\Configuration\temp.xml";
                                XmlDocument hModifyFunctionMsg = new XmlDocument();
                                outerXml = CreateModifyXml();

                                // CreateModifyXml returns string.Empty on failure, and
                                // DBNull.Value.ToString() is also an empty string, so a failed
                                // build is neither saved nor sent.
                                if (!(outerXml.Equals(DBNull.Value.ToString())))
                                {

                                    hModifyFunctionMsg.LoadXml(outerXml);
                                    hModifyFunctionMsg.Save(hFullPath);
                                    msStatusUpdater.ModifyFunction(outerXml);

                                }

                            }
                            catch
                            {
                                // On any failure, every function is marked again and the flag is
                                // restored, so the whole set is resent on the next tick.
                                SetAllFunctions();
                                modifyFunction = true;
                            }
                        }
                        if (switchFunctionOnOff)
                        {
                            // Pending on/off switches recorded by the grid handler are sent
                            // through SwitchFunctions.
                            SwitchFunctions();
                        }


                        // On leaving Acquiring, the settings are reloaded from the tune file and
                        // every function and switch is resent. This brings the instrument back in
                        // line with the form.
                        if (msState == MSState.Acquiring)
                        {
                            // The resend of all functions is only flagged here. The modifyFunction
                            // check has already run in this tick, so the resend goes out on the
                            // next one.
                            msState = MSState.Ready;
                            this.Invoke(new ManualOptimisationMethod(ReInitialize));
                            if (this.formDisabled)
                            {
                                this.Invoke(new ManualOptimisationMethod(EnableControls));
                            }
                            SetAllFunctions();
                            modifyFunction = true;
                            SetAllSwitchFunctions();
                        }
                        // Leaving NotReady does the same re-enable and resend, but without
                        // reloading the tune file.
                        if (msState == MSState.NotReady)
                        {
                            msState = MSState.Ready;
                            if (this.formDisabled)
                            {
                                this.Invoke(new ManualOptimisationMethod(EnableControls));
                            }
                            SetAllFunctions();
                            modifyFunction = true;
                            SetAllSwitchFunctions();
                        }
                        if (resetMSTuneFunctions)
                        {
                            // A reset hands the tune functions back through msStatusUpdater and
                            // then restores the ion mode. The two combined modes get a "Dual "
                            // prefix; "APPI+/APcI+" is sent as "Dual APPI+/APcI+".
                            resetMSTuneFunctions = false;
                            msStatusUpdater.ResetToMSTuneFunctions();
                            string resetIonMode = "";
                            if (this.InstrumentIonMode == "APPI+/APcI+" || this.InstrumentIonMode == "APPI-/APcI-")
                            {
                                resetIonMode = "Dual " + this.InstrumentIonMode;
                            }
                            else
                            {
                                resetIonMode = this.InstrumentIonMode;
                            }
                            msStatusUpdater.SetIonMode(resetIonMode);
                        }

                        //User updating desolvation/nanoflow temp or gas settings
                        if (this.setParam)
                        {
                            // setParam is consumed once. Only the five source settings named below
                            // are forwarded, using parameterName and parameterValue; any other
                            // name is dropped.
                            this.setParam = false;
                            try
                            {
                                if (this.parameterName == "DESOLVATION_TEMPERATURE_SETTING" ||
                                    this.parameterName == "DESOLVATION_GAS_SETTING" ||
                                    this.parameterName == "NANO_FLOW_SETTING" ||
                                    this.parameterName == "CONE_GAS_SETTING" ||
                                    this.parameterName == "NEBULISER_GAS_SETTING")
                                {
                                    msStatusUpdater.SetInstrumentParameter(this.parameterName, this.parameterValue);
                                };
                            }
                            catch (FormatException)
                            {
                            }
                        }
                        // Lock and Unlock are requests that this tick turns into Locked and
                        // Unlocked after telling the tune page, with 1 to lock and 0 to unlock.
                        // Unlocking also clears formActivated, which stops the main block on later
                        // ticks.
                        if (msTuneState == TunePageState.Lock)
                        {
                            msTuneState = TunePageState.Locked;
                            msStatusUpdater.LockTunePage(1);
                        }
                        if (msTuneState == TunePageState.Unlock)
                        {
                            msTuneState = TunePageState.Unlocked;
                            msStatusUpdater.LockTunePage(0);
                            formActivated = false;
                        }

                    }
                }
                // This unlock path also runs when the form is not activated, the tune file is
                // unsaved, or the instrument is acquiring or offline, so an unlock request is
                // honoured in those states too. It repeats the reset and ion-mode steps used in
                // the ready path.
                if (msTuneState == TunePageState.Unlock)
                {
                    if (resetMSTuneFunctions)
                    {
                        resetMSTuneFunctions = false;
                        msStatusUpdater.ResetToMSTuneFunctions();
                        string resetIonMode = "";
                        if (this.InstrumentIonMode == "APPI+/APcI+" || this.InstrumentIonMode == "APPI-/APcI-")
                        {
                            resetIonMode = "Dual " + this.InstrumentIonMode;
                        }
                        else
                        {
                            resetIonMode = this.InstrumentIonMode;
                        }
                        msStatusUpdater.SetIonMode(resetIonMode);
                    }
                    msTuneState = TunePageState.Unlocked;
                    msStatusUpdater.LockTunePage(0);
                    formActivated = false;
                }
            }

            catch
            {
            }
        }

        /// <summary>
        /// Locks the form while the instrument is acquiring or offline. The grid is disabled and
        /// its cells greyed, and the dropdowns, source text boxes, tune buttons and both fluidics
        /// controls are disabled. The timer calls it through Invoke because it touches controls.
        /// </summary>
        private void DisableControls()
        {
            this.formDisabled = true;
            this.functionParameterDataGridView.Enabled = false;
            // An empty grid is skipped; otherwise each cell of each row gets the grey Control
            // background.
            if (functionParameterDataGridView.RowCount != 0)
            {
                System.Windows.Forms.DataGridViewRow dataGridViewRow;
                IEnumerator rowEnumerator = ((IEnumerable)functionParameterDataGridView.Rows).GetEnumerator();
                while (rowEnumerator.MoveNext())
                {
                    dataGridViewRow = (System.Windows.Forms.DataGridViewRow)rowEnumerator.Current;
                    foreach (System.Windows.Forms.DataGridViewCell dgvCell in dataGridViewRow.Cells)
                    {
                        dgvCell.Style.BackColor = System.Drawing.SystemColors.Control;
                    }
                }
            }

            this.dataTypeDropdown.Enabled = false;
            this.tuneDropdown.Enabled = false;
            this.capillaryPositiveTextBox.Enabled = false;
            this.capillaryNegativeTextBox.Enabled = false;
            this.coronaPositiveTextBox.Enabled = false;
            this.coronaNegativeTextBox.Enabled = false;
            this.repellerPositiveTextBox.Enabled = false;
            this.repellerNegativeTextBox.Enabled = false;
            this.coronaCurrentPositiveTextBox.Enabled = false;
            this.coronaCurrentNegativeTextBox.Enabled = false;
            this.desolvationGasTextBox.Enabled = false;
            this.nanoFlowGasTextBox.Enabled = false;
            this.desolvationTempTextBox.Enabled = false;
            this.coneGasTextBox.Enabled = false;
            this.nebuliserGasTextBox.Enabled = false;
            this.tuneResetButton.Enabled = false;
            this.tuneSaveButton.Enabled = false;
            this.idexMiniFluidicsControl1.Enabled = false;
            this.miniFluidicsControl1.Enabled = false;
        }

        /// <summary>
        /// Reverses DisableControls once the instrument is ready and is called through Invoke from
        /// the timer. Cell colours and read-only states are left to SetInitialCheckBoxStatus. No
        /// line here re-enables the polarity boxes disabled earlier; InitializePolarityParams is
        /// called in their place.
        /// </summary>
        private void EnableControls()
        {
            this.formDisabled = false;
            this.functionParameterDataGridView.Enabled = true;
            this.SetInitialCheckBoxStatus();
            this.dataTypeDropdown.Enabled = true;
            this.tuneDropdown.Enabled = true;

            this.InitializePolarityParams();
            this.desolvationGasTextBox.Enabled = true;
            // Optional boxes come back only when they apply: nanoflow gas needs nanoFlowSupported,
            // and nebuliser gas needs isVulcan.
            if (this.nanoFlowSupported)
            {
                this.nanoFlowGasTextBox.Enabled = true;
            }
            this.desolvationTempTextBox.Enabled = true;
            this.coneGasTextBox.Enabled = true;
            if (this.isVulcan)
            {
                this.nebuliserGasTextBox.Enabled = true;
            }
            // These lines run after the general enable above. Without manual optimisation
            // permission, the tune dropdown is disabled again, both tune buttons stay off and the
            // warning picture is shown.
            bManualOptTuneFileWarnPicBox.Visible = !IntelliStartConfiguration.Instance.SecurityProvider.ManualOptimisationAllowed;
            tuneDropdown.Enabled = IntelliStartConfiguration.Instance.SecurityProvider.ManualOptimisationAllowed;
            tuneResetButton.Enabled = IntelliStartConfiguration.Instance.SecurityProvider.ManualOptimisationAllowed;
            tuneSaveButton.Enabled = IntelliStartConfiguration.Instance.SecurityProvider.ManualOptimisationAllowed;
            // Only the fluidics control matching the configured type is enabled; the other stays
            // disabled.
            if(this.fluidicsCtrlType == FluidicsControlType.IDEX_TYPE)
                this.idexMiniFluidicsControl1.Enabled = true;
            else if(this.fluidicsCtrlType == FluidicsControlType.NORMAL_TYPE)
                this.miniFluidicsControl1.Enabled = true;
        }
        /// <summary>
        /// Builds the ModifyFunction message the timer sends. It has a ManualOptimisationSettings
        /// root holding a Settings element with Method, Operation and a Function element, whose
        /// Channel children carry each channel's settings. Only channels that are both checked in
        /// the grid and marked modified are written, and writing one clears its modified mark. Any
        /// exception returns string.Empty, which the timer treats as nothing to send.
        /// </summary>
        private string CreateModifyXml()
        {

            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();

                /* Create elements and attributes... */
                settings.Indent = true;
                settings.Encoding = Encoding.ASCII;
                StringBuilder sbbuilder = new StringBuilder();

                using (XmlWriter msg = XmlWriter.Create(sbbuilder, settings))
                {
                    msg.WriteStartElement("ManualOptimisationSettings");
                    msg.WriteStartElement("Settings");
                    msg.WriteAttributeString("Name", "ManualOptimisationPage");

                    msg.WriteStartElement("Method");
                    msg.WriteString("Default.ipr");
                    msg.WriteEndElement();

                    msg.WriteStartElement("Operation");
                    msg.WriteString("ModifyFunction");
                    msg.WriteEndElement();

                    msg.WriteStartElement("Function");
                    msg.WriteAttributeString("Type", GetScanTypeXML());
                    // ChannelCnt comes from getNumberOfChannels, so it can be larger than the
                    // number of Channel elements written when only some channels changed.
                    msg.WriteAttributeString("ChannelCnt", getNumberOfChannels().ToString());

                    bool checkStatus = false;
                    bool modifiedFunction = false;

                    // These seed the ref arguments of getGridData. They are declared outside the
                    // loop, so whatever one call leaves in them is the start value for the next
                    // channel.
                    double gridMass = 311;
                    double gridProductMass = 156;
                    double gridConeValue = 30;
                    double gridCollisionEnergy = 25;
                    double gridSpan = 0;
                    string ionMode = this.InstrumentIonMode;


                    for (int funcNumber = 0; funcNumber < FunctionTable.NumberOfFunctions; funcNumber++)
                    {
                        modifiedFunction = IsModifiedFunction(funcNumber);
                        checkStatus = getGridCheckStatus(funcNumber);

                        if (checkStatus)
                        {
                            if (modifiedFunction)
                            {
                                // The modified mark is cleared as the channel is written; if the
                                // send later fails, the timer's catch marks all functions again.
                                this.SetModifiedFunction(funcNumber, false);
                                msg.WriteStartElement("Channel");
                                // Channel numbers are 1-based, so function 0 is written as channel
                                // 1.
                                msg.WriteAttributeString("Number", (funcNumber + 1).ToString());

                                // Daughter and MRM functions carry parent and daughter masses and
                                // a collision energy. Other scan types write a single mass, read
                                // into the mass member, with no collision value.
                                if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT") || ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT"))
                                {

                                    this.getGridData(funcNumber, ref gridMass, ref gridProductMass, ref gridConeValue, ref gridCollisionEnergy, ref ionMode, ref gridSpan);

                                    writeSetting(msg, "Parent", gridMass.ToString());

                                    writeSetting(msg, "Daughter", gridProductMass.ToString());
                                }
                                else
                                {
                                    this.getGridData(funcNumber, ref mass, ref gridConeValue, ref ionMode, ref gridSpan);
                                    writeSetting(msg, "Mass", mass.ToString());
                                }

                                writeSetting(msg, "Cone", gridConeValue.ToString());
                                writeSetting(msg, "Span", gridSpan.ToString());

                                if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT") || ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT"))
                                {
                                    writeSetting(msg, "Collision", gridCollisionEnergy.ToString());
                                }
                                // The ion mode decides which source voltages follow. Strings are
                                // compared exactly, except the nanoflow ones, which ignore case. A
                                // mode matching none of the branches, such as APGC, gets no
                                // voltage settings.
                                writeSetting(msg, "Ion Mode", ionMode);

                                // ES and nanoflow modes write only the capillary voltage for their
                                // polarity.
                                if (ionMode == "ES+" || ionMode.ToLower() == "nanoflow+")
                                {
                                    writeSetting(msg, "Capillary", this.CapillaryPos.ToString());
                                }
                                else if (ionMode == "ESCi+")
                                {
                                    writeSetting(msg, "Capillary", this.CapillaryPos.ToString());
                                    // Wherever a corona value is written, currentVoltageMode
                                    // "voltage" selects the corona voltage and any other value
                                    // selects the corona current; ESCi+ in current mode writes
                                    // CoronaCurrentPos.
                                    if (currentVoltageMode == "voltage")
                                    {
                                        writeSetting(msg, "Corona", this.CoronaPos.ToString());
                                    }
                                    else
                                    {
                                        writeSetting(msg, "Corona", this.CoronaCurrentPos.ToString());
                                    }
                                }
                                else if (ionMode == "ES-" || ionMode.ToLower() == "nanoflow-")
                                {
                                    writeSetting(msg, "Capillary", this.CapillaryNeg.ToString());
                                }
                                else if (ionMode == "ESCi-")
                                {
                                    if (currentVoltageMode == "voltage")
                                    {
                                        writeSetting(msg, "Corona", this.CoronaNeg.ToString());
                                    }
                                    else
                                    {
                                        writeSetting(msg, "Corona", this.CoronaCurrentNeg.ToString());
                                    }
                                    writeSetting(msg, "Capillary", this.CapillaryNeg.ToString());
                                }
                                else if (ionMode == "APPI/APcI+")
                                {
                                    if (currentVoltageMode == "voltage")
                                    {
                                        writeSetting(msg, "Corona", this.CoronaPos.ToString());
                                    }
                                    else
                                    {
                                        writeSetting(msg, "Corona", this.CoronaCurrentPos.ToString());
                                    }
                                    writeSetting(msg, "Repeller", this.RepellerPos.ToString());
                                }
                                else if (ionMode == "APPI/APcI-")
                                {
                                    if (currentVoltageMode == "voltage")
                                    {
                                        writeSetting(msg, "Corona", this.CoronaNeg.ToString());
                                    }
                                    else
                                    {
                                        writeSetting(msg, "Corona", this.CoronaCurrentNeg.ToString());
                                    }
                                    writeSetting(msg, "Repeller", this.RepellerNeg.ToString());
                                }
                                else if (ionMode == "APcI+")
                                {
                                    if (currentVoltageMode == "voltage")
                                    {
                                        writeSetting(msg, "Corona", this.CoronaPos.ToString());
                                    }
                                    else
                                    {
                                        writeSetting(msg, "Corona", this.CoronaCurrentPos.ToString());
                                    }
                                    // Nebuliser gas is written only for the APcI modes, and only
                                    // on instruments flagged isVulcan.
                                    if (this.isVulcan)
                                    {
                                        writeSetting(msg, "NebuliserGas", this.NebuliserGas.ToString());
                                    }
                                }

                                else if (ionMode == "APcI-")
                                {
                                    if (currentVoltageMode == "voltage")
                                    {
                                        writeSetting(msg, "Corona", this.CoronaNeg.ToString());
                                    }
                                    else
                                    {
                                        writeSetting(msg, "Corona", this.CoronaCurrentNeg.ToString());
                                    }
                                    if (this.isVulcan)
                                    {
                                        writeSetting(msg, "NebuliserGas", this.NebuliserGas.ToString());
                                    }
                                }
                                else if (ionMode == "APPI+")
                                {
                                    writeSetting(msg, "Repeller", this.RepellerPos.ToString());
                                }
                                else if (ionMode == "APPI-")
                                {
                                    writeSetting(msg, "Repeller", this.RepellerNeg.ToString());
                                }

                                //For nanoflow just write desolvation and nanoflow gas.
                                //As its values are in a different format now. Writing the
                                //the only for those modes where the values are valid.
                                if (ionMode.ToLower().StartsWith("nanoflow"))
                                {
                                    writeSetting(msg, "NanoFlowGas", this.NanoFlowGas.ToString());
                                    writeSetting(msg, "DesolvationGas", this.DesolvationGas.ToString());
                                }
                                else
                                {
                                    // Every mode that is not nanoflow gets the desolvation
                                    // temperature in place of nanoflow gas; desolvation gas and
                                    // cone gas are written for all modes.
                                    writeSetting(msg, "DesolvationTemp", this.DesolvationTemperature.ToString());
                                    writeSetting(msg, "DesolvationGas", this.DesolvationGas.ToString());
                                }

                                writeSetting(msg, "ConeGas", this.ConeGas.ToString());

                                msg.WriteEndElement();
                            }
                        }
                    }
                    // These three calls close Function, Settings and the root element, in that
                    // order.
                    msg.WriteEndElement();
                    msg.WriteEndElement();
                    msg.WriteEndElement();
                }
                // The using block has disposed the writer before this point, so the builder holds
                // the complete document.
                return sbbuilder.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
