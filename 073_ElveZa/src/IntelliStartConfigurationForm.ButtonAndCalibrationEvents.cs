/*
 * Handles the form's command buttons and the dropdowns that define a type of analysis. The Start
 * button re-runs the edit-box validators and reconciles the Tune Page's tune file through an
 * MSInterop document. It then runs the checks for each visible tab; the first failure shows a
 * message and returns with the form still open. Only when every check passes are settings synced
 * and the form closed with DialogResult.Yes. The dropdown handlers share the lockControls flag so
 * that values they set on other controls do not re-enter them, and they use each control's Tag to
 * hold the value last applied.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Generic;
using MSInterop;

#endregion

namespace ElveZa
{
    /// <summary>
    /// IntelliStartConfigurationForm - Creates the IntelliStart Configuration form.
    /// Validates data.
    /// </summary>
    /// 
    public partial class IntelliStartConfigurationForm : ConsoleForm
    {
        /// <summary>
        /// Calls each edit box's Validating handler directly, each with a fresh CancelEventArgs
        /// whose Cancel flag is then discarded. Only the handlers' own side effects remain, and a
        /// failed validation here does not stop the caller. The a-prefixed boxes are the ones
        /// startButton_Click reads when advancedMode is set; the b-prefixed boxes are read
        /// otherwise.
        /// </summary>
        private void RevalidateEditBoxes()
        {
            bSTDMSaveTuneAs_Validating(bSTDMSaveTuneAs, new System.ComponentModel.CancelEventArgs());
            aSTDMSaveTuneAs_Validating(aSTDMSaveTuneAs, new System.ComponentModel.CancelEventArgs());
            bSTDMSIRMethodName_Validating(bSTDMSIRMethodName, new System.ComponentModel.CancelEventArgs());
            aSTDMSIRMethodName_Validating(aSTDMSIRMethodName, new System.ComponentModel.CancelEventArgs());
            bSTDMMRMMethodName_Validating(bSTDMMRMMethodName, new System.ComponentModel.CancelEventArgs());
            aSTDMMRMMethodName_Validating(aSTDMMRMMethodName, new System.ComponentModel.CancelEventArgs());
            bSTDMSaveReportAs_Validating(bSTDMSaveReportAs, new System.ComponentModel.CancelEventArgs());
            aSTDMSaveReportAs_Validating(aSTDMSaveReportAs, new System.ComponentModel.CancelEventArgs());
        }

        /// <summary>
        /// Applies ScrollToEnd to the same eight boxes, in the same order, that RevalidateEditBoxes
        /// validates.
        /// </summary>
        private void SetEditBoxesToEnd()
        {
            ScrollToEnd(bSTDMSaveTuneAs);
            ScrollToEnd(aSTDMSaveTuneAs);
            ScrollToEnd(bSTDMSIRMethodName);
            ScrollToEnd(aSTDMSIRMethodName);
            ScrollToEnd(bSTDMMRMMethodName);
            ScrollToEnd(aSTDMMRMMethodName);
            ScrollToEnd(bSTDMSaveReportAs);
            ScrollToEnd(aSTDMSaveReportAs);
        }
        
        private void startButton_Click(object sender, System.EventArgs e)
        {
            // sometimes with a threshold for example you type the desired number and press start without ever leaving the control
            // so that validate gets never triggered;
            // to avoid this we revalidate every edit box
            RevalidateEditBoxes();
            
            // Runs after revalidation, so the boxes are scrolled using whatever text the
            // Validating handlers left in them.
            SetEditBoxesToEnd();

            // A new MSInterop document object is created on each click; the tune file path is read
            // once and reused for whichever save or reopen follows.
            MSInterop.DocumentClass msiDoc = new MSInterop.DocumentClass();

            string strTuneFile = msiDoc.GetTuneFile();
            // With the dialog disabled, the else branch below reopens the tune file from its path
            // without asking, whether or not it was modified.
            if (EnableTunePageChangedDialog)
            {
                // A modified tune file with manual optimisation allowed offers three choices. Yes
                // saves to the same path, Cancel leaves before any tab check runs, and No reopens
                // the file as the message describes.
                if (msiDoc.GetTuneFileModified()
                    && IntelliStartConfiguration.Instance.SecurityProvider.ManualOptimisationAllowed)
                {
                    DialogResult iReturn = MessageBox.Show("Your tune file has been modified from the Tune Page,\n" +
                                                           "click Yes to save the tune file,\n" +
                                                           "No to discard tune file changes ", "Warning",
                                                           MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (iReturn == DialogResult.Yes)
                    {
                        msiDoc.SaveTuneFile(strTuneFile, null);
                    }
                    else if (iReturn == DialogResult.Cancel)
                    {
                        // start button is not closed in this path
                        return;
                    }
                    else
                    {
                        // strStatus is passed by reference for OpenTuneFile to fill and is not
                        // read afterwards; the same holds in each reopen branch below.
                        string strStatus = "";
                        msiDoc.OpenTuneFile(strTuneFile, ref strStatus);
                    }
                }
                else if (msiDoc.GetTuneFileModified())
                {
                    // Without manual optimisation rights the user cannot save, so only Yes (reopen
                    // and continue) or No (stay on the form) is offered.
                    DialogResult iReturn = MessageBox.Show("Your tune file has been modified from the Tune Page,\n" +
                                                           "Do you wish to discard changes and continue?",
                                                           "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (iReturn == DialogResult.No)
                    {
                        // start button is not closed in this path
                        return;
                    }
                    string strStatus = "";
                    msiDoc.OpenTuneFile(strTuneFile, ref strStatus);
                }
                else
                {
                    // Even an unmodified file is reopened, so every path that continues past this
                    // block has called either SaveTuneFile or OpenTuneFile.
                    string strStatus = "";
                    msiDoc.OpenTuneFile(strTuneFile, ref strStatus);
                }
            }
            else
            {
                string strStatus = "";
                msiDoc.OpenTuneFile(strTuneFile, ref strStatus);
            }

            // The tune file work above happens before these checks, so a failure here still leaves
            // the tune file saved or reopened.
            if (showInstrumentSetupTab)
            {
                // Start is refused while the analysis dropdown shows the custom entry, or while
                // the Save As button is enabled and labelled with the save text, meaning the
                // current type has not been stored.
                if (aRCTypeOfAnalysisDropdown.Text == Resources.GetString("CustomText") ||
                    (aRCTypeOfAnalysisSaveAsButton.Text == Resources.GetString("SaveButtonLabel") && aRCTypeOfAnalysisSaveAsButton.Enabled))
                {
                    MessageBox.Show(Resources.GetString("SaveTypeOfAnalysisFirst"));
                    return;
                }

                // The lookup uses the dropdown text as the key; the check above has already
                // excluded the custom entry.
                TypeOfAnalysis typeOfAnalysis = IntelliStartConfiguration.Instance.TypesOfAnalysis[aRCTypeOfAnalysisDropdown.Text];
                string strArguments = string.Empty;
                ResolutionMode iResolutionMode = ResolutionMode.None;
                bool bPositivePolarity = IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution - Positive Ion Mode");
                bool bNegativePolarity = IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution - Negative Ion Mode");
                // The None assigned just above is always replaced here; SetResolutionModes maps
                // the two polarity settings to a single mode.
                iResolutionMode = SetResolutionModes(bPositivePolarity, bNegativePolarity);

                // On failure CheckForMinPeaks supplies the reason through strArguments, which is
                // shown with the form's own title and a Stop icon.
                if (!CheckForMinPeaks(typeOfAnalysis, iResolutionMode, out strArguments))
                {
                    MessageBox.Show(strArguments, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }

            // Checks run in a fixed order: compound table, masses, then the mode-specific file
            // names, flow rate and fragment ion, then SIR and MRM space, then permissions. The
            // first failure returns.
            if (showMethodDevelopTab)
            {
                if (!CheckTableValid())
                {
                    MessageBox.Show(Resources.GetString("CompoundRowCheckFail"));
                    return;
                }

                if (!CheckMassValid())
                {
                    MessageBox.Show(Resources.GetString("MassCheckFail"));
                    return; 
                }

                string strError;
                if (advancedMode)
                {
                    // The adduct check is skipped whenever the multiply charged parents box is
                    // ticked.
                    if (!this.aSTDMMultplyChargedParentsCheckbox.Checked && !CheckAdductPresent())
                    {
                        MessageBox.Show(Resources.GetString("AdductCheckFail"));
                        return;
                    }

                    // Creating and loading a sample tune both validate the same name box, with
                    // true and false passed respectively as the third argument. If both boxes are
                    // ticked, both calls run.
                    if (aSTDMCreateSampleTune.Checked)
                    {
                        strError = ValidateFileName(aSTDMSaveTuneAs.Text.Trim(), FileType.Tune, true);
                        if (!string.IsNullOrEmpty(strError))
                        {
                            MessageBox.Show(strError);
                            return;
                        }
                    }

                    if (aSTDMLoadSampleTune.Checked)
                    {
                        strError = ValidateFileName(aSTDMSaveTuneAs.Text.Trim(), FileType.Tune, false);
                        if (!string.IsNullOrEmpty(strError))
                        {
                            MessageBox.Show(strError);
                            return;
                        }
                    }

                    // SIR and MRM method names are each validated as experiment files only when
                    // their own develop box is ticked.
                    if (aSTDMDevelopSIRCheckBox.Checked)
                    {
                        strError = ValidateFileName(aSTDMSIRMethodName.Text.Trim(), FileType.Experiment, true);
                        if (!string.IsNullOrEmpty(strError))
                        {
                            MessageBox.Show(strError);
                            return;
                        }
                    }
                    
                    if (aSTDMDevelopMRMCheckBox.Checked)
                    {
                        strError = ValidateFileName(aSTDMMRMMethodName.Text.Trim(), FileType.Experiment, true);
                        if (!string.IsNullOrEmpty(strError))
                        {
                            MessageBox.Show(strError);
                            return;
                        }
                    }
                    
                     // The report name is validated when either development box is ticked. For
                     // example, with only SIR ticked, the SIR name is checked first and then the
                     // report name.
                     if (aSTDMDevelopSIRCheckBox.Checked || aSTDMDevelopMRMCheckBox.Checked)
                    {
                        strError = ValidateFileName(aSTDMSaveReportAs.Text.Trim(), FileType.Report, true);
                        if (!string.IsNullOrEmpty(strError))
                        {
                            MessageBox.Show(strError);
                            return;
                        }
                    }

                    // The flow-rate control reports its own error state, so this path returns
                    // without showing a message.
                    if (aSTDMFludicsSampleFlowRate.HasError)
                    {
                        return;
                    }

                    // Condition to return false if "" declared or [Revert previous value if invalid characters entered]
                    if (!IsNumber(aSTDMLowestFragmentIon.Text) || aSTDMLowestFragmentIon.TextLength == 0)
                    {
                        // The length test rejects an empty box whatever IsNumber returns for empty
                        // text. This check exists only in the advanced branch.
                        MessageBox.Show(Resources.GetString("IvalidFragmentIonMass"));
                        return;
                    }
                }
                else
                {
                    // This branch repeats the advanced file-name and flow-rate checks on the
                    // b-prefixed controls but has no adduct or fragment ion checks.
                    if (bSTDMCreateSampleTune.Checked)
                    {
                        strError = ValidateFileName(bSTDMSaveTuneAs.Text.Trim(), FileType.Tune, true);
                        if (!string.IsNullOrEmpty(strError))
                        {
                            MessageBox.Show(strError);
                            return;
                        }
                    }

                    if (bSTDMLoadSampleTune.Checked)
                    {
                        strError = ValidateFileName(bSTDMSaveTuneAs.Text.Trim(), FileType.Tune, false);
                        if (!string.IsNullOrEmpty(strError))
                        {
                            MessageBox.Show(strError);
                            return;
                        }
                    }

                    if (bSTDMDevelopSIRCheckBox.Checked)
                    {
                        strError = ValidateFileName(bSTDMSIRMethodName.Text.Trim(), FileType.Experiment, true);
                        if (!string.IsNullOrEmpty(strError))
                        {
                            MessageBox.Show(strError);
                            return;
                        }
                    }

                    if (bSTDMDevelopMRMCheckBox.Checked)
                    {
                        strError = ValidateFileName(bSTDMMRMMethodName.Text.Trim(), FileType.Experiment, true);
                        if (!string.IsNullOrEmpty(strError))
                        {
                            MessageBox.Show(strError);
                            return;
                        }
                    }

                    if (bSTDMDevelopSIRCheckBox.Checked || bSTDMDevelopMRMCheckBox.Checked)
                    {
                        strError = ValidateFileName(bSTDMSaveReportAs.Text.Trim(), FileType.Report, true);
                        if (!string.IsNullOrEmpty(strError))
                        {
                            MessageBox.Show(strError);
                            return;
                        }
                    }

                    if (bSTDMFludicsSampleFlowRate.HasError)
                    {
                        return;
                    }
                }

                // The SIR and MRM space checks run in both modes, after the mode-specific checks
                // have passed.
                if (!CheckSIRExpSpace())
                {
                    MessageBox.Show(Resources.GetString("SIRSpaceCheckFail"));
                    return;
                }

                if (!CheckMRMExpSpace())
                {
                    MessageBox.Show(Resources.GetString("MRMSpaceCheckFail"));
                    return;
                }

                // CheckSecurityPermissions returns a message to show; a null or empty string means
                // start may proceed.
                string strPermissionsError = CheckSecurityPermissions();
                if (!string.IsNullOrEmpty(strPermissionsError))
                {
                    MessageBox.Show(strPermissionsError);
                    return;
                }
            }

            // As with the analysis type, start is refused while the system-check dropdown still
            // shows the custom entry.
            if (showSystemCheckTab)
            {
                if (Resources.GetString("CustomText") == aSystemCheckTypeDropdown.Text)
                {
                    MessageBox.Show(Resources.GetString("SaveTypeOfSystemCheckFirst"));
                    return;
                }

                if (!SystemCheckValidateInputs())
                {
                    MessageBox.Show(Resources.GetString("SystemCheckInvalidInput"));
                    return;
                }

                // Vial and report options are pushed through static TypeOfSystemCheck setters,
                // taken from the a-prefixed or b-prefixed controls according to advancedMode.
                if (advancedMode)
                {
                    TypeOfSystemCheck.SetCurrentRunVials(aSystemCheckPreRunVial.Text, aSystemCheckRunVial.Text);
                    TypeOfSystemCheck.SetCurrentPrintReport(aSystemCheckPrintReportCheckBox.Checked);
                    TypeOfSystemCheck.SetCurrentPrintPDFReport(aSystemCheckPrintPDFReportCheckBox.Checked);
                    TypeOfSystemCheck.SetCurrentKeepHTMLReport(aSystemCheckKeepHTMLReportCheckBox.Checked);
                }
                else
                {
                    TypeOfSystemCheck.SetCurrentRunVials(bSystemCheckPreRunVial.Text, bSystemCheckRunVial.Text);
                    TypeOfSystemCheck.SetCurrentPrintReport(bSystemCheckPrintReportCheckBox.Checked);
                    TypeOfSystemCheck.SetCurrentPrintPDFReport(bSystemCheckPrintPDFReportCheckBox.Checked);
                    TypeOfSystemCheck.SetCurrentKeepHTMLReport(bSystemCheckKeepHTMLReportCheckBox.Checked);                
                }

                // We want "Over Limit Protection" threshold to be high when we do a System Check in ESI mode.
                // The ESI modes are identified as those starting with "ES" but not with "ESCi".
                string strIonMode = IntelliStartConfiguration.Instance.GetSetting<string>("Ion Mode");
                // Examples: a mode such as "ES+" starts with "ES" and not "ESCi", so the high
                // threshold is set. "ESCi+" fails the second test and "APCI" fails the first, so
                // both get false.
                if (strIonMode.StartsWith("ES") && !strIonMode.StartsWith("ESCi"))
                {
                    TypeOfSystemCheck.SetCurrentHighThresholdOLP(true);
                }
                else
                {
                    TypeOfSystemCheck.SetCurrentHighThresholdOLP(false);
                }
            }

            // Settings are saved only after every enabled tab's checks have passed.
            // DialogResult.Yes lets the caller tell Start apart from OK, which closes with
            // DialogResult.OK.
            SyncSettings(IntelliStartConfiguration.SyncDirection.Save);

            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// Maps the two polarity flags to a mode: positive only gives PositiveOnly, negative only
        /// gives NegativeOnly, both give Both, and neither keeps None.
        /// </summary>
        private ResolutionMode SetResolutionModes(bool bPositivePolarity, bool bNegativePolarity)
        {
            ResolutionMode iResolutionMode = ResolutionMode.None;

            if (bPositivePolarity && !bNegativePolarity)
            {
                iResolutionMode = ResolutionMode.PositiveOnly;
            }
            else if (!bPositivePolarity && bNegativePolarity != false)
            {
                iResolutionMode = ResolutionMode.NegativeOnly;
            }
            else if (bPositivePolarity)
            {
                if (bNegativePolarity)
                {
                    iResolutionMode = ResolutionMode.Both;
                }
            }

            return iResolutionMode;
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so each half of this condition needs
        /// showInstrumentSetupTab. It blocks OK on a custom analysis type or on an enabled Save
        /// button, the same test Start uses.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (showInstrumentSetupTab && Resources.GetString("CustomText") == aRCTypeOfAnalysisDropdown.Text ||
                showInstrumentSetupTab && Resources.GetString("SaveButtonLabel") == aRCTypeOfAnalysisSaveAsButton.Text && aRCTypeOfAnalysisSaveAsButton.Enabled)
            {
                MessageBox.Show(Resources.GetString("SaveTypeOfAnalysisFirst"));
                return;
            }

            if (showSystemCheckTab && Resources.GetString("CustomText") == aSystemCheckTypeDropdown.Text)
            {
                MessageBox.Show(Resources.GetString("SaveTypeOfSystemCheckFirst"));
                return;
            }
            
            // The false argument distinguishes this save from Start's save. It runs before the
            // version check below, so when that check keeps the form open, the save has already
            // happened.
            SyncSettings(IntelliStartConfiguration.SyncDirection.Save, false);

            if (showSystemCheckTab)
            {
                // Looks up the selected system check by dropdown text; a Version of 1 blocks
                // closing until Save As stores the check again.
                TypeOfSystemCheck typeOfSystemCheck = IntelliStartConfiguration.Instance.TypesOfSystemCheck[aSystemCheckTypeDropdown.Text];

                if (typeOfSystemCheck.Version == 1)
                {
                    MessageBox.Show("Version number not updated for selected LC\\MS System Check.\nTo update version number click on Save As.", "Warning", MessageBoxButtons.OK);
                    return;
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            // Closing with Cancel skips SyncSettings entirely.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void dropDown_MouseHover(object sender, System.EventArgs e)
        {
            // Sets the hovered dropdown's tooltip to its current text.
            ConsoleDropdown ctl = sender as ConsoleDropdown;
            toolTip1.SetToolTip(ctl, ctl.Text);
        }

        private void advancedButton_Click(object sender, System.EventArgs e)
        {
            // Flips the mode; SetAdvancedMode receives the opposite of the current advancedMode
            // flag.
            SetAdvancedMode(!advancedMode);
        }

        private void helpButton_Click(object sender, System.EventArgs e)
        {
            // Registers this form's help topic with the F1 filter before showing context help.
            F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_IntelliStart"), MSGlobals.HelpFileChm());
            F1HelpFilter.ShowContextHelp();
        }

        private void TypeOfAnalysisDropdown_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A set lockControls flag means this change was made by another handler, so it is
            // ignored. Both returns here and below happen before the lock is taken, so they cannot
            // leave it set.
            if (lockControls)
            {
                return;
            }

            ConsoleDropdown ctl = sender as ConsoleDropdown;


            // Empty text and the custom entry do not name a stored type of analysis, so they are
            // skipped.
            if (ctl == null || string.IsNullOrEmpty(ctl.Text) || Resources.GetString("CustomText") == ctl.Text)
            {
                return;
            }

            lockControls = true;
            
            // Picking a stored type removes the custom entry from both analysis dropdowns and
            // disables Save As while enabling Delete. This is the state Start and OK test for.
            aRCTypeOfAnalysisDropdown.Items.Remove(Resources.GetString("CustomText"));
            bRCTypeOfAnalysisDropdown.Items.Remove(Resources.GetString("CustomText"));
            aRCTypeOfAnalysisSaveAsButton.Enabled = false;
            aRCTypeOfAnalysisDeleteButton.Enabled = true;

            // The selected type's mass range, calibration range and resolutions must exist as
            // named custom configurations. If one is missing, its values are written under that
            // name and the matching dropdown list is reloaded, so the SelectedItem assignments
            // below can find it.
            TypeOfAnalysis typeOfAnalysis = IntelliStartConfiguration.Instance.TypesOfAnalysis[ctl.Text];
            
            // add in case it was not there
            if (this.isExtended)
            {
                // In extended mode the extended mass range and the extended calibration speed
                // configurations are used; the calibration entry still comes from
                // CalibrationRange.
                if (!IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range Extended"].ContainsKey(typeOfAnalysis.MassRangeExtended.Name))
                {
                    IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range Extended"][typeOfAnalysis.MassRangeExtended.Name]["Start"] = typeOfAnalysis.MassRangeExtended.Start.ToString();
                    IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range Extended"][typeOfAnalysis.MassRangeExtended.Name]["End"] = typeOfAnalysis.MassRangeExtended.End.ToString();
                    IntelliStartConfiguration.Instance.LoadCustomConfiguration("Mass Range Extended", this.aRCMassRangeDropdown.Items, true); // this will update the combobox as well
                }

                if (!IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"].ContainsKey(typeOfAnalysis.CalibrationRange.Name))
                {
                    IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"][typeOfAnalysis.CalibrationRange.Name]["Start"] = typeOfAnalysis.CalibrationRange.Start.ToString();
                    IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed Extended"][typeOfAnalysis.CalibrationRange.Name]["End"] = typeOfAnalysis.CalibrationRange.End.ToString();
                    IntelliStartConfiguration.Instance.LoadCustomConfiguration("Calibration Speed Extended", this.aRCCalibrationSpeedDropdown.Items, true);
                }
            }
            else
            {
                // In normal mode the plain MassRange and the non-extended calibration
                // configuration are used.
                if (!IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range"].ContainsKey(typeOfAnalysis.MassRange.Name))
                {
                    IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range"][typeOfAnalysis.MassRange.Name]["Start"] = typeOfAnalysis.MassRange.Start.ToString();
                    IntelliStartConfiguration.Instance.CustomConfigurations["Mass Range"][typeOfAnalysis.MassRange.Name]["End"] = typeOfAnalysis.MassRange.End.ToString();
                    IntelliStartConfiguration.Instance.LoadCustomConfiguration("Mass Range", this.aRCMassRangeDropdown.Items, true);
                }
                if (!IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"].ContainsKey(typeOfAnalysis.CalibrationRange.Name))
                {
                    IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"][typeOfAnalysis.CalibrationRange.Name]["Start"] = typeOfAnalysis.CalibrationRange.Start.ToString();
                    IntelliStartConfiguration.Instance.CustomConfigurations["Calibration Speed"][typeOfAnalysis.CalibrationRange.Name]["End"] = typeOfAnalysis.CalibrationRange.End.ToString();
                    IntelliStartConfiguration.Instance.LoadCustomConfiguration("Calibration Speed", this.aRCCalibrationSpeedDropdown.Items, true);
                }
            }
            // Resolutions have a single Value entry. MS1 and MS2 share the Resolution
            // configuration but reload different dropdowns.
            if (!IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"].ContainsKey(typeOfAnalysis.Resolution.MS1.Name))
            {
                IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][typeOfAnalysis.Resolution.MS1.Name]["Value"] = typeOfAnalysis.Resolution.MS1.ToString();
                IntelliStartConfiguration.Instance.LoadCustomConfiguration("Resolution", this.aRCMS1ResolutionDropdown.Items, true);
            }
            if (!IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"].ContainsKey(typeOfAnalysis.Resolution.MS2.Name))
            {
                IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][typeOfAnalysis.Resolution.MS2.Name]["Value"] = typeOfAnalysis.Resolution.MS2.ToString();
                IntelliStartConfiguration.Instance.LoadCustomConfiguration("Resolution", this.aRCMS2ResolutionDropdown.Items, true);
            }

            // Each Tag records the value applied here. The mass-range and scan-speed handlers
            // compare Tag with SelectedItem to detect a change after this point.
            aRCPositiveResolutionReferenceDropdown.Text = typeOfAnalysis.Reference.Positive;
            aRCPositiveResolutionReferenceDropdown.Tag = typeOfAnalysis.Reference.Positive;
            aRCNegativeResolutionReferenceDropdown.Text = typeOfAnalysis.Reference.Negative;
            aRCNegativeResolutionReferenceDropdown.Tag = typeOfAnalysis.Reference.Negative;
            aRCPositiveCalibrationReferenceDropdown.Text = typeOfAnalysis.Reference.Calibration;
            aRCPositiveCalibrationReferenceDropdown.Tag = typeOfAnalysis.Reference.Calibration;
            // The mass range name is chosen by isExtended so that it matches the list loaded
            // above.
            string massRangeName = typeOfAnalysis.MassRange.Name;
            if (isExtended)
            {
                massRangeName = typeOfAnalysis.MassRangeExtended.Name;
            }
            aRCMassRangeDropdown.SelectedItem = massRangeName;
            aRCMassRangeDropdown.Tag = massRangeName;
            aRCCalibrationSpeedDropdown.SelectedItem = typeOfAnalysis.CalibrationRange.Name;
            aRCCalibrationSpeedDropdown.Tag = typeOfAnalysis.CalibrationRange.Name;
            aRCMS1ResolutionDropdown.SelectedItem = typeOfAnalysis.Resolution.MS1.Name;
            aRCMS1ResolutionDropdown.Tag = typeOfAnalysis.Resolution.MS1.Name;
            aRCMS2ResolutionDropdown.SelectedItem = typeOfAnalysis.Resolution.MS2.Name;
            aRCMS2ResolutionDropdown.Tag = typeOfAnalysis.Resolution.MS2.Name;

            // display the according notifications for the SQD2
            double iMaxResolutionAllowed = double.Parse(IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"][this.aRCMS1ResolutionDropdown.Tag.ToString()]["Value"]);
            double doubleUnitResolution = double.Parse(IntelliStartConfiguration.Instance.CustomConfigurations["Resolution"]["Unit"]["Value"]);
            // On an SQD2, an MS1 value below Unit shows the high-resolution warning. A value at or
            // above Unit but below OVER_TWOK_MINIMUM_UNIT_RESOLUTION shows the unit warning, and
            // anything else hides it. For example, Unit 0.7 and MS1 0.5 takes the first branch. On
            // other instruments the warning is always hidden.
            if (MSGlobals.RemoteMS.IsSQD2)
            {
                // show then according one
                if (iMaxResolutionAllowed < doubleUnitResolution)
                {
                    aSQD2HighResolutionWarnPicBox.Visible = true;
                    // The Tag names which of the two warnings the picture box is showing.
                    aSQD2HighResolutionWarnPicBox.Tag = "A_SQD2_HIGH_RES_WARNING";
                    toolTip1.SetToolTip(aSQD2HighResolutionWarnPicBox, Resources.GetString("ASQD2HighResWarnPicBoxToolTip"));
                }
                else if (iMaxResolutionAllowed < OVER_TWOK_MINIMUM_UNIT_RESOLUTION)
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

            // Both label updates read the dropdown texts set above, so they must come after those
            // assignments.
            SetFluidicsCalibrationNameLabel();

            // this assignation should be done after all other assignations
            Set_BasicMode_TypeofAnalysisComment();            

            // The lock is released only here, after every programmatic assignment above has fired
            // and been ignored.
            lockControls = false;
        }

        /// <summary>
        /// No Tag comparison is made here, so any index change counts as a change.
        /// </summary>
        private void CalibrationReferenceDropdown_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lockControls)
            {
                return;
            }

            lockControls = true;
            // In the calibration-only setup the current type is saved again instead of being
            // marked invalid.
            if (!calibrationOnlySetupTab)
            {
                InvalidateTypeOfAnalysis();
            }
            else
            {
                ReSaveTypeOfAnalysis();
            }
            SetFluidicsCalibrationNameLabel();
            Set_BasicMode_TypeofAnalysisComment();
            lockControls = false;
        }

        /// <summary>
        /// Builds the basic-mode and advanced-mode fluidics labels from the reference dropdowns.
        /// The resolution label follows the polarity settings: both polarities use the double
        /// format with positive then negative references, one polarity uses the single format, and
        /// neither leaves it empty. The calibration label always uses the positive calibration
        /// reference.
        /// </summary>
        private void SetFluidicsCalibrationNameLabel()
        {
            string fluidicsResolutionNameLabelText = "";
            string fluidicsCalibrationNameLabelText = "";
            bool bPositivePolarity = IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution - Positive Ion Mode");
            bool bNegativePolarity = IntelliStartConfiguration.Instance.GetSetting<bool>("Instrument Resolution - Negative Ion Mode");

            if (bPositivePolarity && bNegativePolarity)
            {
                fluidicsResolutionNameLabelText = string.Format(Resources.GetString("RCFludicsCalibrationNameLabelDouble"), this.aRCPositiveResolutionReferenceDropdown.Text, this.aRCNegativeResolutionReferenceDropdown.Text);
            }
            else if (bPositivePolarity)
            {
                fluidicsResolutionNameLabelText = string.Format(Resources.GetString("RCFludicsCalibrationNameLabelSingle"), this.aRCPositiveResolutionReferenceDropdown.Text);
            }
            else if (bNegativePolarity)
            {
                fluidicsResolutionNameLabelText = string.Format(Resources.GetString("RCFludicsCalibrationNameLabelSingle"), this.aRCNegativeResolutionReferenceDropdown.Text);
            }
            fluidicsCalibrationNameLabelText = string.Format(Resources.GetString("RCFludicsCalibrationNameLabelSingle"), this.aRCPositiveCalibrationReferenceDropdown.Text);

            // The same texts go to both the a-prefixed and b-prefixed labels so that either layout
            // shows them.
            this.aRCFluidicsResolutionNameLabel.Text = fluidicsResolutionNameLabelText;
            this.bRCFluidicsResolutionNameLabel.Text = fluidicsResolutionNameLabelText;
            this.aRCFluidicsCalibrationNameLabel.Text = fluidicsCalibrationNameLabelText;
            this.bRCFluidicsCalibrationNameLabel.Text = fluidicsCalibrationNameLabelText;
        }

        /// <summary>
        /// Extracts the part between the last '(' and the final character of the mass range and
        /// scan speed texts for the basic-mode info labels. For example, "Full (50-2000)" loses ")"
        /// to give "Full (50-2000"; its last '(' is at index 5, so removing six characters leaves
        /// "50-2000" and the label reads "Mass Range : 50-2000 Da".
        /// </summary>
        private void Set_BasicMode_TypeofAnalysisComment()
        {
            // The guard matters because Remove(Length - 1) on an empty string would be Remove(-1)
            // and throw.
            if (string.IsNullOrEmpty(this.aRCMassRangeDropdown.Text) || string.IsNullOrEmpty(this.aRCCalibrationSpeedDropdown.Text)) 
            { 
                return; 
            }

            string MassRange = this.aRCMassRangeDropdown.Text;
            string CalibrationSpeed = this.aRCCalibrationSpeedDropdown.Text;
            MassRange = MassRange.Remove((MassRange.Length - 1));
            CalibrationSpeed = CalibrationSpeed.Remove((CalibrationSpeed.Length - 1));
            char[] charSeparators = new char[] { '(' };

            // Without a '(' LastIndexOfAny returns -1, so the Remove below removes nothing and the
            // whole text minus its last character is shown.
            int MassRangeSubStringInitialIndex = MassRange.LastIndexOfAny(charSeparators);
            int CalibrationSpeedSubStringInitialIndex = CalibrationSpeed.LastIndexOfAny(charSeparators);

            MassRange =  MassRange.Remove(0, (MassRangeSubStringInitialIndex+1));
            CalibrationSpeed = CalibrationSpeed.Remove(0, (CalibrationSpeedSubStringInitialIndex+1));


            string typeOfAnalysisMassRange = "Mass Range : "+MassRange + " Da";
            string typeOfAnalysisCalibrationSpeed = "Scan Speed : " + CalibrationSpeed + " Da/Sec";

            this.bRCTypeOfAnalysis_MassRangeInfo.Text = typeOfAnalysisMassRange;
            this.bRCTypeOfAnalysis_CalSpeedInfo.Text = typeOfAnalysisCalibrationSpeed;     
        }
        
        /// <summary>
        /// Same lock and guard pattern as the analysis handler. Choosing the custom entry opens a
        /// dialog for defining a new mass range.
        /// </summary>
        private void MassRangeDropdown_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lockControls)
            {
                return;
            }

            ConsoleDropdown ctl = sender as ConsoleDropdown;

            if (ctl == null)
            {
                return;
            }

            lockControls = true;

            if (ctl.Text == Resources.GetString("CustomText"))
            {
                CustomMassRange customMassRangeForm = new CustomMassRange();
                DialogResult iReturn = customMassRangeForm.ShowDialog();

                // The list is reloaded whenever the dialog changed the configuration, even if it
                // then closed without OK. The extended or normal list is chosen by isExtended.
                if (customMassRangeForm.ConfigurationChanged)
                {
                    if (isExtended)
                    {
                        IntelliStartConfiguration.Instance.LoadCustomConfiguration("Mass Range Extended", ctl.Items, true);
                    }
                    else
                    {
                        IntelliStartConfiguration.Instance.LoadCustomConfiguration("Mass Range", ctl.Items, true);
                    }
                }

                // OK selects the configuration the dialog named. Any other result hands the
                // control to UpdateDropdownSelected instead.
                if (DialogResult.OK == iReturn)
                {
                    ctl.SelectedItem = customMassRangeForm.ConfigurationName;
                }
                else
                {
                    UpdateDropdownSelected(ref ctl);
                }
            }

            // A selection differing from the last applied Tag is recorded and the current type of
            // analysis is invalidated.
            if (ctl.Tag != ctl.SelectedItem)
            {
                ctl.Tag = ctl.SelectedItem;

                InvalidateTypeOfAnalysis();
            }

            // this assignation should be done after all other assignations
            Set_BasicMode_TypeofAnalysisComment();
            lockControls = false;
        }

        /// <summary>
        /// Works like the mass-range handler, but for scan speed.
        /// </summary>
        private void CalibrationSpeedDropdown_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lockControls)
            {
                return;
            }

            ConsoleDropdown ctl = sender as ConsoleDropdown;

            if (ctl == null)
            {
                return;
            }

            lockControls = true;

            if (ctl.Text == Resources.GetString("CustomText"))
            {
                // The dialog is told whether extended mode is active.
                CustomCalibrationSpeed customCalibrationSpeedForm = new CustomCalibrationSpeed(isExtended);
                DialogResult iReturn = customCalibrationSpeedForm.ShowDialog();

                if (customCalibrationSpeedForm.ConfigurationChanged)
                {
                    if (isExtended)
                    {
                        IntelliStartConfiguration.Instance.LoadCustomConfiguration("Calibration Speed Extended", ctl.Items, true);
                    }
                    else
                    {
                        IntelliStartConfiguration.Instance.LoadCustomConfiguration("Calibration Speed", ctl.Items, true);
                    }
                }

                if (DialogResult.OK == iReturn)
                {
                    ctl.SelectedItem = customCalibrationSpeedForm.ConfigurationName;
                }
                else
                {
                    UpdateDropdownSelected(ref ctl);
                }
            }


            // A change is recorded in Tag. The calibration-only setup saves the type again, while
            // other setups invalidate it, matching the calibration reference handler.
            if (ctl.Tag != ctl.SelectedItem)
            {
                ctl.Tag = ctl.SelectedItem;
                if (!calibrationOnlySetupTab)
                {
                    InvalidateTypeOfAnalysis();
                }
                else
                {
                    ReSaveTypeOfAnalysis();
                }
            }
            // Released on every path that took the lock, including after the custom dialog.
            lockControls = false;
        }
    }
}
