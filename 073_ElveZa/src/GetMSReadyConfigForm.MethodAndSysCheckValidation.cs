/***********************************************************************************

GetMSReadyConfigForm.CS
Windows Forms form to configure the MS tuning and optimisation processes.

***********************************************************************************/
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElveZa;
using System.Security;
using System.Security.Permissions;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;


namespace ElveZa
{
	public partial class GetMSReadyConfigForm : ConsoleForm
    {
        /// <summary>
        /// Checks the method-development inputs in a fixed order and stops at the first control
        /// that fails, returning false; it returns true only when every check that applies has
        /// passed. Each step calls a control's validating handler directly and then asks inputValid
        /// whether that handler left an error, so the handlers decide what counts as valid.
        /// DataSystemCheck.IsEmpower() decides which filename controls are checked: drop-downs
        /// under Empower, text boxes otherwise. The save-experiment and auto-tune-report checkboxes
        /// add checks only when they are ticked.
        /// </summary>
        private bool methodDeveloperInputsValid()
        {
            // One CancelEventArgs object is passed to every handler call, but its Cancel flag is
            // never read here. The outcome of each check is read from the control's error provider
            // instead, so a Cancel left over from an earlier call has no effect on later checks.
            CancelEventArgs args = new CancelEventArgs();
            bool abortValidation = false; // Validation will be aborted if true

            // Under Empower the base method set drop-down is validated first. When the data system
            // is not Empower, this check is skipped entirely.
            if (DataSystemCheck.IsEmpower())
            {
                methodNameDropDown_Validating(empowerMethodDeveloperBaseMethodSet, args);
                // When inputValid reports a failure, it has already switched to the method tab and
                // focused the control. abortValidation is true only if that switch or focus did
                // not happen. In that case no message box is shown, but false is still returned.
                if (!inputValid(methodTab, empowerMethodDeveloperBaseMethodSet, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        // The warning repeats the exact text the handler stored in the error
                        // provider, so whatever message the handler sets is what the user reads.
                        string messageText = empowerMethodDeveloperBaseMethodSet.errorProvider.GetError(empowerMethodDeveloperBaseMethodSet);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
            }

            // The same IsEmpower test is repeated here to choose between the SIR output file
            // drop-down and the SIR output text box. Only the control that matches the data system
            // is validated; the other one is ignored even if it holds text.
            if (DataSystemCheck.IsEmpower())
            {
                // Drop-down filenames go through experimentFileDropDown_Validating, while text-box
                // filenames in the else branch go through experimentFile_Validating. The two kinds
                // of control therefore have separate handlers.
                experimentFileDropDown_Validating(sirOutputFilenameComboBox, args);
                if (!inputValid(methodTab, sirOutputFilenameComboBox, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = sirOutputFilenameComboBox.errorProvider.GetError(sirOutputFilenameComboBox);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
            }
            else
            {
                experimentFile_Validating(sirOutputFilename, args);
                if (!inputValid(methodTab, sirOutputFilename, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = sirOutputFilename.errorProvider.GetError(sirOutputFilename);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
            }

            // The SIR runtime is checked as a double whatever the data system.
            double_Validating(sirOutputRuntime, args);
            if (!inputValid(methodTab, sirOutputRuntime, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = sirOutputRuntime.errorProvider.GetError(sirOutputRuntime);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // The MRM output filename follows the same Empower/text-box split as the SIR filename
            // above. This check runs even when the tandem controls are hidden by the Load handler.
            if (DataSystemCheck.IsEmpower())
            {
                experimentFileDropDown_Validating(mrmOutputFilenameComboBox, args);
                if (!inputValid(methodTab, mrmOutputFilenameComboBox, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = mrmOutputFilenameComboBox.errorProvider.GetError(mrmOutputFilenameComboBox);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
            }
            else
            {
                experimentFile_Validating(mrmOutputFilename, args);
                if (!inputValid(methodTab, mrmOutputFilename, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = mrmOutputFilename.errorProvider.GetError(mrmOutputFilename);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
            }

            // The MRM runtime is checked as a double after its filename, mirroring the SIR pair.
            double_Validating(mrmOutputRuntime, args);
            if (!inputValid(methodTab, mrmOutputRuntime, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = mrmOutputRuntime.errorProvider.GetError(mrmOutputRuntime);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }
            // The two experiment file names are validated only while saving experiment files is
            // ticked. When it is unticked, their contents are not checked even if they would fail.
            if (saveExperimentFiles.Checked)
            {
                generalFile_Validating(coneOptimiseExperiment, args);
                if (!inputValid(methodTab, coneOptimiseExperiment, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = coneOptimiseExperiment.errorProvider.GetError(coneOptimiseExperiment);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
                // The daughter-search experiment name is checked only after the cone-optimise name
                // has passed, so at most one of the two errors is reported per attempt.
                generalFile_Validating(daughterSearchExperiment, args);
                if (!inputValid(methodTab, daughterSearchExperiment, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = daughterSearchExperiment.errorProvider.GetError(daughterSearchExperiment);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
            }

            // The report filename is checked only when the auto-tune report is requested, using
            // its own reportFile_Validating handler.
            if (produceAutoTuneReport.Checked)
            {
                reportFile_Validating(reportOutputFilename, args);
                if (!inputValid(methodTab, reportOutputFilename, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = reportOutputFilename.errorProvider.GetError(reportOutputFilename);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
            }

            // The start and end of the cone voltage ramp must each pass before the step is
            // considered, because the step's limit is built from those two values.
            double_Validating(coneVoltageRampStart, args);
            if (!inputValid(methodTab, coneVoltageRampStart, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = coneVoltageRampStart.errorProvider.GetError(coneVoltageRampStart);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            double_Validating(coneVoltageRampEnd, args);
            if (!inputValid(methodTab, coneVoltageRampEnd, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = coneVoltageRampEnd.errorProvider.GetError(coneVoltageRampEnd);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // The step's Maximum is set to the ramp span just before the step is validated. For
            // example, a start of 10 and an end of 60 give a Maximum of 50. This line must stay
            // after the start and end checks so the span comes from values that have already
            // passed. If end is below start, the Maximum becomes negative.
            coneVoltageRampStep.Maximum = coneVoltageRampEnd.Value - coneVoltageRampStart.Value;
            double_Validating(coneVoltageRampStep, args);
            if (!inputValid(methodTab, coneVoltageRampStep, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = coneVoltageRampStep.errorProvider.GetError(coneVoltageRampStep);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // The collision energy ramp repeats the cone voltage pattern: start, then end, then
            // the step bounded by their span.
            double_Validating(collisionEnergyRampStart, args);
            if (!inputValid(methodTab, collisionEnergyRampStart, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = collisionEnergyRampStart.errorProvider.GetError(collisionEnergyRampStart);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            double_Validating(collisionEnergyRampEnd, args);
            if (!inputValid(methodTab, collisionEnergyRampEnd, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = collisionEnergyRampEnd.errorProvider.GetError(collisionEnergyRampEnd);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // The same span rule applies here: a start of 5 and an end of 45 give a step Maximum
            // of 40, set before the step's own validation runs.
            collisionEnergyRampStep.Maximum = collisionEnergyRampEnd.Value - collisionEnergyRampStart.Value;
            double_Validating(collisionEnergyRampStep, args);
            if (!inputValid(methodTab, collisionEnergyRampStep, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = collisionEnergyRampStep.errorProvider.GetError(collisionEnergyRampStep);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // The number of daughters is checked with the integer handler, not the double one used
            // for the ramps.
            integer_Validating(numberOfDaughters, args);
            if (!inputValid(methodTab, numberOfDaughters, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = numberOfDaughters.errorProvider.GetError(numberOfDaughters);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // The lowest daughter ion is the last method check. Passing it leads straight to
            // returning true.
            double_Validating(lowestDaughterIon, args);
            if (!inputValid(methodTab, lowestDaughterIon, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = lowestDaughterIon.errorProvider.GetError(lowestDaughterIon);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            return true;
        }

        // This private function is called when "Start" is clicked to validate the
        // user's inputs before starting the MS tuning and optimisation process
        private bool massLynxSysCheckInputsValid()
        {
            // Checks the MassLynx system-check inputs in the same way, stopping at the first
            // failure. It passes masslynxSysCheckTab to inputValid, so a failing control is
            // brought forward on that tab. As above, the shared args object is only there to fit
            // the handler signatures.
            CancelEventArgs args = new CancelEventArgs();
            bool abortValidation = false; // Validation will be aborted if true

            // The pre-run number, vial and volume are checked before the main run's matching three
            // values. An error in the pre-run group is therefore reported first.
            integer_Validating(masslynxSysCheckPreRunNumber, args);
            if (!inputValid(masslynxSysCheckTab, masslynxSysCheckPreRunNumber, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = masslynxSysCheckPreRunNumber.errorProvider.GetError(masslynxSysCheckPreRunNumber);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // Vial positions use a dedicated vial_Validating handler rather than the integer or
            // double handlers used for the neighbouring fields.
            vial_Validating(masslynxSysCheckPreRunVial, args);
            if (!inputValid(masslynxSysCheckTab, masslynxSysCheckPreRunVial, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = masslynxSysCheckPreRunVial.errorProvider.GetError(masslynxSysCheckPreRunVial);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // The pre-run volume is checked as a double; the matching run volume below is checked
            // the same way.
            double_Validating(masslynxSysCheckPreRunVolume, args);
            if (!inputValid(masslynxSysCheckTab, masslynxSysCheckPreRunVolume, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = masslynxSysCheckPreRunVolume.errorProvider.GetError(masslynxSysCheckPreRunVolume);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // The main run number repeats the pre-run sequence of integer, vial and double checks.
            integer_Validating(masslynxSysCheckRunNumber, args);
            if (!inputValid(masslynxSysCheckTab, masslynxSysCheckRunNumber, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = masslynxSysCheckRunNumber.errorProvider.GetError(masslynxSysCheckRunNumber);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            vial_Validating(masslynxSysCheckRunVial, args);
            if (!inputValid(masslynxSysCheckTab, masslynxSysCheckRunVial, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = masslynxSysCheckRunVial.errorProvider.GetError(masslynxSysCheckRunVial);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            double_Validating(masslynxSysCheckRunVolume, args);
            if (!inputValid(masslynxSysCheckTab, masslynxSysCheckRunVolume, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = masslynxSysCheckRunVolume.errorProvider.GetError(masslynxSysCheckRunVolume);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // The tune, LC and MS method files each go through a different file handler, so each
            // kind of file can carry its own rules.
            tuneFile_Validating(masslynxSysCheckTuneMethod, args);
            if (!inputValid(masslynxSysCheckTab, masslynxSysCheckTuneMethod, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = masslynxSysCheckTuneMethod.errorProvider.GetError(masslynxSysCheckTuneMethod);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            lcFile_Validating(masslynxSysCheckLCMethod, args);
            if (!inputValid(masslynxSysCheckTab, masslynxSysCheckLCMethod, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = masslynxSysCheckLCMethod.errorProvider.GetError(masslynxSysCheckLCMethod);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // The MS method reuses experimentFile_Validating, the same handler used for the
            // non-Empower SIR and MRM filenames.
            experimentFile_Validating(masslynxSysCheckMSMethod, args);
            if (!inputValid(masslynxSysCheckTab, masslynxSysCheckMSMethod, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = masslynxSysCheckMSMethod.errorProvider.GetError(masslynxSysCheckMSMethod);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // The mass is checked whichever acceptance criteria are ticked below.
            double_Validating(masslynxSysCheckMass, args);
            if (!inputValid(masslynxSysCheckTab, masslynxSysCheckMass, ref abortValidation))
            {
                if (!abortValidation)
                {
                    string messageText = masslynxSysCheckMass.errorProvider.GetError(masslynxSysCheckMass);
                    MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // Each acceptance criterion from here on is checked only when its checkbox is ticked.
            // Fields of unticked criteria are not looked at.
            if (masslynxSysCheckRetentionTime.Checked)
            {
                double_Validating(masslynxSysCheckRetentionTimeSetpoint, args);
                if (!inputValid(masslynxSysCheckTab, masslynxSysCheckRetentionTimeSetpoint, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = masslynxSysCheckRetentionTimeSetpoint.errorProvider.GetError(masslynxSysCheckRetentionTimeSetpoint);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }

                // The retention time tolerance is checked only after its setpoint has passed.
                double_Validating(masslynxSysCheckRetentionTimeTolerance, args);
                if (!inputValid(masslynxSysCheckTab, masslynxSysCheckRetentionTimeTolerance, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = masslynxSysCheckRetentionTimeTolerance.errorProvider.GetError(masslynxSysCheckRetentionTimeTolerance);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
            }

            // Peak area has only a tolerance to check, with no setpoint.
            if (masslynxSysCheckPeakArea.Checked)
            {
                double_Validating(masslynxSysCheckPeakAreaTolerance, args);
                if (!inputValid(masslynxSysCheckTab, masslynxSysCheckPeakAreaTolerance, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = masslynxSysCheckPeakAreaTolerance.errorProvider.GetError(masslynxSysCheckPeakAreaTolerance);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
            }

            // Peak height, like peak area, has only a tolerance to check.
            if (masslynxSysCheckPeakHeight.Checked)
            {
                double_Validating(masslynxSysCheckPeakHeightTolerance, args);
                if (!inputValid(masslynxSysCheckTab, masslynxSysCheckPeakHeightTolerance, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = masslynxSysCheckPeakHeightTolerance.errorProvider.GetError(masslynxSysCheckPeakHeightTolerance);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
            }

            // Peak width, like retention time, has both a setpoint and a tolerance, checked in
            // that order.
            if (masslynxSysCheckPeakWidth.Checked)
            {
                double_Validating(masslynxSysCheckPeakWidthSetpoint, args);
                if (!inputValid(masslynxSysCheckTab, masslynxSysCheckPeakWidthSetpoint, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = masslynxSysCheckPeakWidthSetpoint.errorProvider.GetError(masslynxSysCheckPeakWidthSetpoint);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }

                double_Validating(masslynxSysCheckPeakWidthTolerance, args);
                if (!inputValid(masslynxSysCheckTab, masslynxSysCheckPeakWidthTolerance, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = masslynxSysCheckPeakWidthTolerance.errorProvider.GetError(masslynxSysCheckPeakWidthTolerance);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
            }

            // Signal-to-noise uses an integer setpoint, while the noise window start and end are
            // doubles. Nothing here compares the start with the end.
            if (masslynxSysCheckSignalToNoise.Checked)
            {
                integer_Validating(masslynxSysCheckSignalToNoiseSetpoint, args);
                if (!inputValid(masslynxSysCheckTab, masslynxSysCheckSignalToNoiseSetpoint, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = masslynxSysCheckSignalToNoiseSetpoint.errorProvider.GetError(masslynxSysCheckSignalToNoiseSetpoint);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }

                double_Validating(masslynxSysCheckNoiseStart, args);
                if (!inputValid(masslynxSysCheckTab, masslynxSysCheckNoiseStart, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = masslynxSysCheckNoiseStart.errorProvider.GetError(masslynxSysCheckNoiseStart);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }

                // The noise end is the last possible check; when every ticked criterion passes,
                // the method returns true.
                double_Validating(masslynxSysCheckNoiseEnd, args);
                if (!inputValid(masslynxSysCheckTab, masslynxSysCheckNoiseEnd, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = masslynxSysCheckNoiseEnd.errorProvider.GetError(masslynxSysCheckNoiseEnd);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
            }

            return true;
        }
        // This private function is called when "Start" is clicked to validate the
        // user's inputs before starting the MS tuning and optimisation process
        private bool empowerSysCheckInputsValid()
        {
            // Validates the Empower system-check tab, where the sample set drop-down is the only
            // control that is checked.
            CancelEventArgs args = new CancelEventArgs();
            bool abortValidation = false; // Validation will be aborted if true

            // If launched from Empower and there is a sample set, validate it.
            // Will be skipped if no sample set for backward compatibility.
            if (launchMode != LaunchModes.Config ||
                 empowerSysCheckSampleSetDropDown.Items.Count != 0)
            {
                // The condition above skips this check only when the form is in Config mode and
                // the drop-down has no items. In Start mode an empty list is still passed to
                // sampleSetDropDown_Validating, which decides how to treat it.
                sampleSetDropDown_Validating(empowerSysCheckSampleSetDropDown, args);
                if (!inputValid(empowerSysCheckTab, empowerSysCheckSampleSetDropDown, ref abortValidation))
                {
                    if (!abortValidation)
                    {
                        string messageText = empowerSysCheckSampleSetDropDown.errorProvider.GetError(empowerSysCheckSampleSetDropDown);
                        MessageBox.Show(messageText, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }
            }
            // Also reached when the sample set check was skipped, so an empty Config-mode list
            // counts as valid.
            return true;
        }

        /// <summary>
        /// Reports whether a text box passed its last validation by reading its error provider
        /// text; an empty string means no error. On failure it brings the owning tab forward and
        /// focuses the control, so the user lands on the bad field. abortValidation becomes true if
        /// either of those steps fails, and callers use that to suppress their message box. Every
        /// failure path returns false.
        /// </summary>
        private bool inputValid(Crownwood.DotNetMagic.Controls.TabPage tabPage, ConsoleTextBox control, ref bool abortValidation)
        {
            // The flag is reset first so it describes this call alone, even though callers share
            // one variable across many calls.
            abortValidation = false;

            string messageText = control.errorProvider.GetError(control);
            if ("" != messageText)
            {
                // Assigning the tab and then reading it back detects a selection that did not take
                // effect. That case is treated as an abort rather than a plain error.
                tabControl.SelectedTab = tabPage;
                if (tabControl.SelectedTab != tabPage)
                {
                    abortValidation = true;
                    return false;
                }
                // Control.Focus returns false when the control cannot take focus, for example when
                // it is hidden or disabled. That also counts as an abort, so no message is shown
                // for a field the user cannot see.
                if (!control.Focus())
                {
                    abortValidation = true;
                    return false;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Drop-down overload with the same logic as the text box overload above. Any change to one
        /// should be matched in the other so both kinds of control report errors the same way.
        /// </summary>
        private bool inputValid(Crownwood.DotNetMagic.Controls.TabPage tabPage, ConsoleDropdown control, ref bool abortValidation)
        {
            abortValidation = false;

            string messageText = control.errorProvider.GetError(control);
            if ("" != messageText)
            {
                tabControl.SelectedTab = tabPage;
                if (tabControl.SelectedTab != tabPage)
                {
                    abortValidation = true;
                    return false;
                }
                if (!control.Focus())
                {
                    abortValidation = true;
                    return false;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog closes it and returns Cancel to the
        /// caller. Nothing is validated or stored here.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Prepares the form when it loads. Stored settings are read first. Buttons and tandem-only
        /// controls are then shown or hidden, and the tab set is rebuilt from the enable flags.
        /// Finally, tooltips are attached and the requested starting tab is selected.
        /// </summary>
        private void GetMSReadyConfigForm_Load(object sender, EventArgs e)
        {
            // Both settings loads run before DevelopMRM is adjusted and before the tabs are
            // rebuilt, so the adjustments below act on the loaded values.
            LoadSettings();
            SysCheckLoadSettings();         
            // After every page is removed, the tabs shown are exactly those added back below, in
            // the order they are added.
            tabControl.TabPages.Clear();
            foreach (System.Windows.Forms.TabPage page in tabControl.TabPages)
            {
                page.BackColor = this.BackColor; // fix colours in .NET style tab control
            }
            // Config mode shows OK and hides Start, while Start mode does the reverse. Any other
            // mode leaves both buttons as they were designed.
            switch (launchMode)
            {
                case LaunchModes.Config:
                    okButton.Visible = true;
                    startButton.Visible = false;
                    break;
                case LaunchModes.Start:
                    okButton.Visible = false;
                    startButton.Visible = true;
                    break;
                default:
                    break;
            }

            // The MS/MS resolution field, label and units are shown only when tandem options are
            // enabled.
            msmsResolution.Visible = enableTandemOptions;
            msmsResolutionLabel.Visible = enableTandemOptions;
            msmsResolutionUnits.Visible = enableTandemOptions;

            // Without tandem options DevelopMRM is forced to false, so an MRM setting loaded
            // earlier cannot stay on while its checkbox is hidden.
            DevelopMRM = enableTandemOptions ? DevelopMRM : false;
            // The chained assignment gives the MRM checkbox, collision energy ramp group, product
            // scan panel and MRM group box the same Visible value.
            developMRMCheck.Visible = collisionEnergyRampGroup.Visible = productScanPanel.Visible = mrmGroupBox.Visible = enableTandemOptions;
            // Only the MRM filename control that matches the data system is shown or hidden,
            // matching the control that methodDeveloperInputsValid validates.
            if(DataSystemCheck.IsEmpower())
            {
                mrmOutputFilenameComboBox.Visible = enableTandemOptions;
            }
            else
            {
                mrmOutputFilename.Visible = mrmOutputFilenameBrowse.Visible = enableTandemOptions;
            }

            // The SIR/MRM label text is taken from one of two resource keys, depending on tandem
            // support.
            masslynxSysCheckSIRMRM.Text = enableTandemOptions ? Resources.GetString("sysCheckSIRMRM_Label_ACQ-TQD") : Resources.GetString("sysCheckSIRMRM_Label_ACQ-SQD");

            // Runs after DevelopMRM and the tandem visibility are settled, so it sees their final
            // values.
            setMethodDeveloperOptions();

            // When launched from acquisition, tabs are individually enabled/disabled.
            // When in configuration mode, all tabs are enabled to allow for complete
            // configuration with one launch.
            if (launchMode == LaunchModes.Config)
            {
                // Forcing all four flags on still leaves the system-check tab gated by
                // EnableSysCheck below.
                enableInstTuneCalTab = enableSourceTuneTab = enableSysCheckTab = enableMethodTab = true;
            }

            // The order of these Add calls fixes the tab order: instrument tune, source tune,
            // method, then system check.
            if (enableInstTuneCalTab)
            {
                tabControl.TabPages.Add(instTuneCalTab);
            }
            if (enableSourceTuneTab)
            {
                tabControl.TabPages.Add(sourceTuneTab);
            }
            if (enableMethodTab)
            {
                tabControl.TabPages.Add(methodTab);
            }
            // The system-check tab needs both flags to be true. Empower gets its own tab instead
            // of the MassLynx one, matching the two system-check validation methods above.
            if (enableSysCheckTab && EnableSysCheck)
            {
                if (DataSystemCheck.IsEmpower())
                {
                    tabControl.TabPages.Add(empowerSysCheckTab);
                }
                else
                {
                    tabControl.TabPages.Add(masslynxSysCheckTab);
                }
            }

            // Create the ToolTip and associate with the Form container.
            toolTip = new ToolTip();

            // The three file-path tooltips are attached only outside Empower, while the flow rate
            // tooltip is set in both cases.
            if (!DataSystemCheck.IsEmpower())
            {
                toolTip.SetToolTip(parameterFile, ParameterFile);
                toolTip.SetToolTip(calibrationFile, CalibrationFile);
                toolTip.SetToolTip(sourceParameterFile, SourceTuneParameterFile);
            }
            toolTip.SetToolTip(flowRate, Resources.GetString("FlowRate_ToolTip"));

            // Set the selected tab.
            switch (initialTab)
            {                
                // initialTab chooses which page is selected first. Default makes no selection
                // here, leaving whatever the tab control selected when pages were added.
                case GetMsReadyConfigTabs.InstrumentTune:
                    tabControl.SelectedTab = instTuneCalTab;
                    break;
                case GetMsReadyConfigTabs.SourceTune:
                    tabControl.SelectedTab = sourceTuneTab;
                    break;
                case GetMsReadyConfigTabs.Method:
                    tabControl.SelectedTab = methodTab;
                    break;
                case GetMsReadyConfigTabs.SystemCheck:
                    tabControl.SelectedTab = empowerSysCheckTab;
                    break;
                case GetMsReadyConfigTabs.Default:
                default: 
                    break;
            }

            // Opening directly on the method tab gives the label its SampleTuneMethod text; every
            // other starting tab gives it SaveSampleTuneMethod.
            if (initialTab == GetMsReadyConfigTabs.Method)
            {
                consoleLabel5.Text = Resources.GetString("SampleTuneMethod");
            }
            else
            {
                consoleLabel5.Text = Resources.GetString("SaveSampleTuneMethod");
            }

            // Runs after the starting tab has been selected. initialTab is reset afterwards, so a
            // later load without a new request does not reopen the same tab.
            SetHelpPage();
            //Reset initial tab
            initialTab = GetMsReadyConfigTabs.Default;
        }
    }
}
