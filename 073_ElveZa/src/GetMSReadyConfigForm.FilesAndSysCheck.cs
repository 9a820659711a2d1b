/*
 * Lets the user pick and validate tune, calibration, experiment and report files, edits the
 * system-check settings, fills reference masses and checks that every selected file or method
 * exists. The browse buttons share one handler that switches on the button's Tag string. It picks
 * the dialog and filter, stores the chosen path in a form property and sets that path's validation
 * message on the matching control's error provider. SysCheckLoadSettings and SysCheckSaveSettings
 * move system-check values between the controls and one of two config objects chosen by
 * DataSystemCheck.IsEmpower(), using the registry as the store. In the non-Empower branch, saving
 * then sets a named event. Check-box handlers turn dependent inputs on or off, and ValidateFiles
 * returns false at the first required file or method that is missing.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;

namespace ElveZa
{
	public partial class GetMSReadyConfigForm : ConsoleForm
	{
		/// <summary>
		/// One Click handler for several browse buttons. The Tag string ("tune", "cal",
		/// "sourceTune", "sirExp", "mrmExp", "reportXml") decides the filter, the dialog shown,
		/// which property gets the path and which validator runs. It returns at once when
		/// IsEmpower() is true, so no dialog appears in that mode. A Tag outside this set leaves
		/// the filter empty, may still show a dialog, but stores and validates nothing.
		/// </summary>
		private void browseDialog_Click(object sender, System.EventArgs e)
		{
			// Just because "Open" and "Save As" are bad
			if (DataSystemCheck.IsEmpower())
				return;

			// Precondition: sender must be a ConsoleButton whose Tag is a string, because every
			// branch below reads Tag through this reference.
			ConsoleButton selectedButton = sender as ConsoleButton;
			string filter = "";
			// Starting at Cancel means the validation block at the end is skipped unless a dialog
			// really returned OK.
			DialogResult diagResult = DialogResult.Cancel;
			// Tags are compared with exact, case-sensitive string equality. "tune" and
			// "sourceTune" share the .ipr filter, and "sirExp" and "mrmExp" share .exp.
			if ("tune" == (string)selectedButton.Tag)
			{
				filter = "parameter files (*.ipr)|*.ipr";
			}
			else if ("cal" == (string)selectedButton.Tag)
			{
				filter = "calibration files (*.cal)|*.cal";
			}
			else if ("sourceTune" == (string)selectedButton.Tag)
			{
				filter = "parameter files (*.ipr)|*.ipr";
			}
			else if ("sirExp" == (string)selectedButton.Tag)
			{
                filter = "experiment files (*.exp)|*.exp";
			}
			else if ("mrmExp" == (string)selectedButton.Tag)
			{
                filter = "experiment files (*.exp)|*.exp";
			}
			else if ("reportXml" == (string)selectedButton.Tag)
			{
                filter = "report files (*.xml)|*.xml";
			}
			
			if ("sirExp" == (string)selectedButton.Tag)
			{
                // The three output-file tags use a Save As dialog seeded with the current name
                // minus its extension. For example, an SirOutputFilename of C:\P\Acqudb\run1.exp
                // shows "run1" in the name box.
                saveAsFileDialog.FileName = Path.GetFileNameWithoutExtension(SirOutputFilename);
                // Experiment outputs start in the Acqudb subfolder, built by joining strings onto
                // MSGlobals.ProjectPath.
                saveAsFileDialog.InitialDirectory = MSGlobals.ProjectPath + @"\Acqudb";
				saveAsFileDialog.Filter = filter;
				// RestoreDirectory puts the process's current directory back after the dialog
				// closes, so browsing does not move relative paths used elsewhere.
				saveAsFileDialog.RestoreDirectory = true;

				diagResult = saveAsFileDialog.ShowDialog();
				// Only OK replaces the stored name. Cancel leaves the previous SirOutputFilename
				// as it was.
				if (diagResult == DialogResult.OK)
				{
					// Save the filename the user entered
                    SirOutputFilename = saveAsFileDialog.FileName;
				}
			}
			else if ("mrmExp" == (string)selectedButton.Tag)
			{
                saveAsFileDialog.FileName = Path.GetFileNameWithoutExtension(MrmOutputFilename);

                saveAsFileDialog.InitialDirectory = MSGlobals.ProjectPath + @"\Acqudb";
				saveAsFileDialog.Filter = filter;
				saveAsFileDialog.RestoreDirectory = true;

				diagResult = saveAsFileDialog.ShowDialog();
				if (diagResult == DialogResult.OK)
				{
					// Save the filename the user entered
                    MrmOutputFilename = saveAsFileDialog.FileName;
				}
			}
			else if ("reportXml" == (string)selectedButton.Tag)
			{
				saveAsFileDialog.FileName = Path.GetFileNameWithoutExtension(ReportOutputFilename);

                // Report files start under the project's Data folder, not Acqudb.
                saveAsFileDialog.InitialDirectory = MSGlobals.ProjectPath + @"\Data";
				saveAsFileDialog.Filter = filter;
				saveAsFileDialog.RestoreDirectory = true;

				diagResult = saveAsFileDialog.ShowDialog();
				if (diagResult == DialogResult.OK)
				{
					// Save the filename the user entered
					ReportOutputFilename = saveAsFileDialog.FileName;
				}
			}
			else if (!enableChecks)
			{
				// This branch runs when checks are off: tune, source-tune and calibration files
				// are chosen through the Save As dialog, so a name that does not exist yet is
				// accepted. The final else branch, used when checks are on, shows the Open dialog
				// instead.
				saveAsFileDialog.FileName = "";

                saveAsFileDialog.InitialDirectory = MSGlobals.ProjectPath + @"\Acqudb";

				saveAsFileDialog.Filter = filter;
				saveAsFileDialog.RestoreDirectory = true;
				
				diagResult = saveAsFileDialog.ShowDialog();
				if (diagResult == DialogResult.OK)
				{
					// Save the filename the user entered
					if ("tune" == (string)selectedButton.Tag)
					{
						ParameterFile = saveAsFileDialog.FileName;
					}
					
					if ("sourceTune" == (string)selectedButton.Tag)
					{
						SourceTuneParameterFile = saveAsFileDialog.FileName;
					}
					else if ("cal" == (string)selectedButton.Tag)
					{
						CalibrationFile = saveAsFileDialog.FileName;
					}
					
				}

			}
			else
			{
				saveAsFileDialog.FileName = "";

                // Open-dialog path for tune, source-tune and calibration files when enableChecks
                // is true. OpenFileDialog requires an existing file by default, so the pick must
                // be a file already on disk.
                openFileDialog.InitialDirectory = MSGlobals.ProjectPath + @"\Acqudb";

				openFileDialog.Filter = filter;
				openFileDialog.RestoreDirectory = true;

				diagResult = openFileDialog.ShowDialog();
				if (diagResult == DialogResult.OK)
				{
					// Save the filename the user entered
					if ("tune" == (string)selectedButton.Tag)
					{
						ParameterFile = openFileDialog.FileName;
					}
					
					else if ("sourceTune" == (string)selectedButton.Tag)
					{
						SourceTuneParameterFile = openFileDialog.FileName;
					}
					else if ("cal" == (string)selectedButton.Tag)
					{
						CalibrationFile = openFileDialog.FileName;
					}
				}
			}

			// After OK, the newly stored path goes through the validator for its kind, and the
			// returned string becomes that control's error. An empty string clears the error icon,
			// as ErrorProvider.SetError does.
			if (diagResult == DialogResult.OK)
			{
				if ("tune" == (string)selectedButton.Tag)
				{
					parameterFile.errorProvider.SetError(parameterFile, validateTuneFile(ParameterFile));
				}
				else if ("cal" == (string)selectedButton.Tag)
				{
					calibrationFile.errorProvider.SetError(calibrationFile, validateCalibrationFile(CalibrationFile));
				}
					
				else if ("sourceTune" == (string)selectedButton.Tag)
				{
					sourceParameterFile.errorProvider.SetError(sourceParameterFile, validateTuneFile(SourceTuneParameterFile));
				}
				else if ("sirExp" == (string)selectedButton.Tag)
				{
					sirOutputFilename.errorProvider.SetError(sirOutputFilename, validateExperimentFile(SirOutputFilename));
				}
					
				else if ("mrmExp" == (string)selectedButton.Tag)
				{
					mrmOutputFilename.errorProvider.SetError(mrmOutputFilename, validateExperimentFile(MrmOutputFilename));
				}
				else if ("reportXml" == (string)selectedButton.Tag)
				{
					reportOutputFilename.errorProvider.SetError(reportOutputFilename, validateReportFile(ReportOutputFilename));
				}
			}
		}

		/// <summary>
		/// Ticking the default box disables manual entry and browsing and copies
		/// DefaultParameterFile in. Unticking leaves the last path in place for editing. Validation
		/// runs either way, so the icon matches the path now shown.
		/// </summary>
		private void defaultParameterFile_CheckedChanged(object sender, System.EventArgs e)
		{
			parameterFile.Enabled = !UseDefaultParameterFile;
			browseFile.Enabled = !UseDefaultParameterFile;

			if (UseDefaultParameterFile)
			{
				ParameterFile = DefaultParameterFile;
			}

			// Make sure everything is valid
			parameterFile.errorProvider.SetError(parameterFile, validateTuneFile(ParameterFile));
		}

		/// <summary>
		/// Same pattern for the source tune page, using DefaultSourceTuneParameterFile and the
		/// sourcebrowseFile button.
		/// </summary>
		private void defaultSourceParameterFile_CheckedChanged(object sender, System.EventArgs e)
		{
			sourceParameterFile.Enabled = !UseDefaultSourceParameterFile;
			sourcebrowseFile.Enabled = !UseDefaultSourceParameterFile;

			if(UseDefaultSourceParameterFile)
			{
				SourceTuneParameterFile = DefaultSourceTuneParameterFile;
			}

			// Make sure everything is valid
			sourceParameterFile.errorProvider.SetError(sourceParameterFile, validateTuneFile(SourceTuneParameterFile));
		}

		// This wakes up the thread running in MassLynx's mstune.exe
		// This causes MassLynx to incorporate any new System Suitability settings
		private void MasslynxSysCheckTellTuneToUpdate()
		{
			// The listener finds this event only by its name, so this string must match the one it
			// waits on exactly.
			string waitEvent = @"MM SystemCheck Settings Changed";

			// A new event object is made on each call and nothing waits on it here; only the Set
			// below matters to the other side.
			NamedWaitEvent uiRequest = new NamedWaitEvent(false, // automatic-reset
														false, // initial state
														waitEvent);

			uiRequest.Set();
		}

		// This wakes up the thread running in MassLynx's mstune.exe
		// This causes MassLynx to immediately perform a System Suitability test
		private void MasslynxSysCheckTellTuneToStart()
		{
			// This name differs from the settings-changed event, which lets the listener tell
			// "reload settings" from "run the test now".
			string waitEvent = @"MM SystemCheck Run Now";

			NamedWaitEvent uiRequest = new NamedWaitEvent(false, // automatic-reset
														false, // initial state
														waitEvent);

			uiRequest.Set();
		}

		/// <summary>
		/// Lets the user pick an LC method file of any extension, starting in SystemQC.pro\Acqudb
		/// under MSGlobals.MassLynxDir. No separator is added, so MassLynxDir has to end with one.
		/// On OK the path is stored and checked with validateLcFile. The control is repainted
		/// whether or not a file was picked.
		/// </summary>
		private void massLynxSysCheckLCMethodBrowseButton_Click(object sender, System.EventArgs e)
		{
			// Just because "Open" and "Save As" are bad
			if (DataSystemCheck.IsEmpower())
				return;

			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.Title = "Select an LC Method";
			fileDialog.InitialDirectory = MSGlobals.MassLynxDir + @"SystemQC.pro\Acqudb";
			fileDialog.Filter = "LC Methods (*.*)|*.*";
			fileDialog.CheckFileExists = true;

			if (DialogResult.OK == fileDialog.ShowDialog())
			{
				MasslynxSysCheckLCMethod = fileDialog.FileName;
				masslynxSysCheckLCMethod.errorProvider.SetError(masslynxSysCheckLCMethod, validateLcFile(MasslynxSysCheckLCMethod));
			}

			masslynxSysCheckLCMethod.Invalidate();
		}

		/// <summary>
		/// Same shape as the LC picker, but limited to .exp files and checked with
		/// validateExperimentFile.
		/// </summary>
		private void massLynxSysCheckMSMethodBrowseButton_Click(object sender, System.EventArgs e)
		{
			// Just because "Open" and "Save As" are bad
			if (DataSystemCheck.IsEmpower())
				return;

			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.Title = "Select an MS Method";
			fileDialog.InitialDirectory = MSGlobals.MassLynxDir + @"SystemQC.pro\Acqudb";
			fileDialog.Filter = "MS Methods (*.exp)|*.exp";
			fileDialog.CheckFileExists = true;

			if (DialogResult.OK == fileDialog.ShowDialog())
			{
				MasslynxSysCheckMSMethod = fileDialog.FileName;
				masslynxSysCheckMSMethod.errorProvider.SetError(masslynxSysCheckMSMethod, validateExperimentFile(MasslynxSysCheckMSMethod));
			}

			masslynxSysCheckMSMethod.Invalidate();
		}

		private void SysCheckSaveSettings()
		{
			// save settings to the registry
			if (DataSystemCheck.IsEmpower())
			{
				empowerSysCheckConfig.SampleSet = this.empowerSysCheckSampleSetDropDown.Text;

				empowerSysCheckConfig.SaveConfigToRegistry();
			}
			else
			{
				masslynxSysCheckConfig.PreRunVial = this.masslynxSysCheckPreRunVial.Text;
				masslynxSysCheckConfig.PreRunSamples = Convert.ToInt32(this.masslynxSysCheckPreRunNumber.Text);
				masslynxSysCheckConfig.PreRunVolume = Convert.ToDouble(this.masslynxSysCheckPreRunVolume.Text);

				masslynxSysCheckConfig.RunVial = this.masslynxSysCheckRunVial.Text;
				masslynxSysCheckConfig.RunSamples = Convert.ToInt32(this.masslynxSysCheckRunNumber.Text);
				masslynxSysCheckConfig.RunVolume = Convert.ToDouble(this.masslynxSysCheckRunVolume.Text);

				masslynxSysCheckConfig.TuneFile = MasslynxSysCheckTuneFile;
				masslynxSysCheckConfig.LCMethod = MasslynxSysCheckLCMethod;
				masslynxSysCheckConfig.MSMethod = MasslynxSysCheckMSMethod;
				masslynxSysCheckConfig.Scanning = this.masslynxSysCheckScanning.Checked;
				// Mass is parsed even when Scanning is off and its box is disabled, so its last
				// text must still be a valid number.
				masslynxSysCheckConfig.Mass = Convert.ToDouble(this.masslynxSysCheckMass.Text);

				masslynxSysCheckConfig.RetentionTimeEnabled = this.masslynxSysCheckRetentionTime.Checked;
				masslynxSysCheckConfig.PeakAreaEnabled = this.masslynxSysCheckPeakArea.Checked;
				masslynxSysCheckConfig.PeakHeightEnabled = this.masslynxSysCheckPeakHeight.Checked;
				masslynxSysCheckConfig.PeakWidthEnabled = this.masslynxSysCheckPeakWidth.Checked;
				masslynxSysCheckConfig.SignalToNoiseEnabled = this.masslynxSysCheckSignalToNoise.Checked;

				masslynxSysCheckConfig.RetentionTimeSetpoint = Convert.ToDouble(this.masslynxSysCheckRetentionTimeSetpoint.Text);
				masslynxSysCheckConfig.PeakWidthSetpoint = Convert.ToDouble(this.masslynxSysCheckPeakWidthSetpoint.Text);
				masslynxSysCheckConfig.RetentionTimeTolerance = Convert.ToDouble(this.masslynxSysCheckRetentionTimeTolerance.Text);
				masslynxSysCheckConfig.PeakAreaTolerance = Convert.ToDouble(this.masslynxSysCheckPeakAreaTolerance.Text);
				masslynxSysCheckConfig.PeakHeightTolerance = Convert.ToDouble(this.masslynxSysCheckPeakHeightTolerance.Text);
				masslynxSysCheckConfig.PeakWidthTolerance = Convert.ToDouble(this.masslynxSysCheckPeakWidthTolerance.Text);
				masslynxSysCheckConfig.SignalToNoiseSetpoint = Convert.ToDouble(this.masslynxSysCheckSignalToNoiseSetpoint.Text);
				masslynxSysCheckConfig.SignalToNoiseStart = Convert.ToDouble(this.masslynxSysCheckNoiseStart.Text);
				masslynxSysCheckConfig.SignalToNoiseEnd = Convert.ToDouble(this.masslynxSysCheckNoiseEnd.Text);
				// Only the peak-to-peak flag is stored. RMS is implied by false, which matches
				// SysCheckLoadSettings setting the RMS button to the inverse.
				masslynxSysCheckConfig.SignalToNoisePeakToPeak = this.masslynxSysCheckNoiseMethodPeakToPeak.Checked;

				masslynxSysCheckConfig.PrintReport = this.masslynxSysCheckPrintReport.Checked;

				// The registry write comes before the notification, so the listener reads the new
				// values when it wakes.
				masslynxSysCheckConfig.SaveConfigToRegistry();
				
				// Tell tune to incorporate the new settings
				MasslynxSysCheckTellTuneToUpdate();
			}
		}
		/// <summary>
		/// Reverse of SysCheckSaveSettings. In the Empower mode it loads the config, rebuilds the
		/// sample-set list from the server, selects the saved set if it is listed, then runs that
		/// drop-down's validator. Otherwise it fills every control from the config, sets each
		/// paired radio button as the inverse of its partner, then refreshes the enabled states and
		/// the schedule summary.
		/// </summary>
		private void SysCheckLoadSettings()
		{
			// load settings from the registry
			if (DataSystemCheck.IsEmpower())
			{
				// The validator signature needs a CancelEventArgs. This one is never read
				// afterwards, so a failed check only marks the control and does not stop the load.
				CancelEventArgs cancelEventArgs = new CancelEventArgs();
				empowerSysCheckConfig.LoadConfigFromRegistry();
				
				// This doesn't get saved between sessions, so fill it with whatever is on the server
				PopulateSampleSetDropDown(empowerSysCheckSampleSetDropDown);

				// Set the selection to the saved sample set if it is found
				int setIndex = empowerSysCheckSampleSetDropDown.Items.IndexOf(empowerSysCheckConfig.SampleSet);
				// IndexOf gives -1 when the saved name is not among the server's sets. For
				// example, a saved "QC1" that is no longer listed leaves the selection as
				// PopulateSampleSetDropDown set it.
				if (-1 != setIndex)
				{
					empowerSysCheckSampleSetDropDown.SelectedIndex = setIndex;
				}

				// Make sure everything is valid
				this.sampleSetDropDown_Validating(empowerSysCheckSampleSetDropDown, cancelEventArgs);

			}
			else
			{
				masslynxSysCheckConfig.LoadConfigFromRegistry();

				this.masslynxSysCheckPreRunVial.Text = masslynxSysCheckConfig.PreRunVial;
				this.masslynxSysCheckPreRunNumber.Text = masslynxSysCheckConfig.PreRunSamples.ToString();
				this.masslynxSysCheckPreRunVolume.Text = masslynxSysCheckConfig.PreRunVolume.ToString();

				this.masslynxSysCheckRunVial.Text = masslynxSysCheckConfig.RunVial;
				this.masslynxSysCheckRunNumber.Text = masslynxSysCheckConfig.RunSamples.ToString();
				this.masslynxSysCheckRunVolume.Text = masslynxSysCheckConfig.RunVolume.ToString();

				MasslynxSysCheckTuneFile = masslynxSysCheckConfig.TuneFile;
				MasslynxSysCheckLCMethod = masslynxSysCheckConfig.LCMethod;
				MasslynxSysCheckMSMethod = masslynxSysCheckConfig.MSMethod;
				this.masslynxSysCheckScanning.Checked = masslynxSysCheckConfig.Scanning;
				// Scanning versus SIR/MRM is stored as one bool, so the second radio button gets
				// the inverse. For example, Scanning=false checks SIR/MRM.
				this.masslynxSysCheckSIRMRM.Checked = !masslynxSysCheckScanning.Checked;
				this.masslynxSysCheckMass.Text = masslynxSysCheckConfig.Mass.ToString();

				this.masslynxSysCheckRetentionTime.Checked = masslynxSysCheckConfig.RetentionTimeEnabled;
				this.masslynxSysCheckPeakArea.Checked = masslynxSysCheckConfig.PeakAreaEnabled;
				this.masslynxSysCheckPeakHeight.Checked = masslynxSysCheckConfig.PeakHeightEnabled;
				this.masslynxSysCheckPeakWidth.Checked = masslynxSysCheckConfig.PeakWidthEnabled;
				this.masslynxSysCheckSignalToNoise.Checked = masslynxSysCheckConfig.SignalToNoiseEnabled;

				this.masslynxSysCheckRetentionTimeSetpoint.Text = masslynxSysCheckConfig.RetentionTimeSetpoint.ToString();
				this.masslynxSysCheckPeakWidthSetpoint.Text = masslynxSysCheckConfig.PeakWidthSetpoint.ToString();
				this.masslynxSysCheckRetentionTimeTolerance.Text = masslynxSysCheckConfig.RetentionTimeTolerance.ToString();
				this.masslynxSysCheckPeakAreaTolerance.Text = masslynxSysCheckConfig.PeakAreaTolerance.ToString();
				this.masslynxSysCheckPeakHeightTolerance.Text = masslynxSysCheckConfig.PeakHeightTolerance.ToString();
				this.masslynxSysCheckPeakWidthTolerance.Text = masslynxSysCheckConfig.PeakWidthTolerance.ToString();
				this.masslynxSysCheckSignalToNoiseSetpoint.Text = masslynxSysCheckConfig.SignalToNoiseSetpoint.ToString();
				this.masslynxSysCheckNoiseStart.Text = masslynxSysCheckConfig.SignalToNoiseStart.ToString();
				this.masslynxSysCheckNoiseEnd.Text = masslynxSysCheckConfig.SignalToNoiseEnd.ToString();
				this.masslynxSysCheckNoiseMethodPeakToPeak.Checked = masslynxSysCheckConfig.SignalToNoisePeakToPeak;
				this.masslynxSysCheckNoiseMethodRMS.Checked = !masslynxSysCheckNoiseMethodPeakToPeak.Checked;

				this.masslynxSysCheckPrintReport.Checked = masslynxSysCheckConfig.PrintReport;

				// Make sure everything is valid
				MasslynxSysCheckManageMethodControls();
				// These run after every value is set because they read check-box and config state.
				// Calling them earlier would enable controls from the old state.
				MasslynxSysCheckManageValidityControls();
				MasslynxSysCheckManageScheduleSummary();
			}
		}

		/// <summary>
		/// The four criterion check boxes share this path, which recomputes every dependent control
		/// at once rather than only the one that changed.
		/// </summary>
		private void masslynxSysCheckRetentionTime_CheckedChanged(object sender, System.EventArgs e)
		{
			MasslynxSysCheckManageValidityControls();
		}

		private void masslynxSysCheckPeakArea_CheckedChanged(object sender, System.EventArgs e)
		{
			MasslynxSysCheckManageValidityControls();
		}

		private void masslynxSysCheckPeakHeight_CheckedChanged(object sender, System.EventArgs e)
		{
			MasslynxSysCheckManageValidityControls();
		}

		private void masslynxSysCheckPeakWidth_CheckedChanged(object sender, System.EventArgs e)
		{
			MasslynxSysCheckManageValidityControls();
		}

		/// <summary>
		/// Each criterion check box enables its own setpoint and tolerance boxes. Signal-to-noise
		/// instead enables its setpoint, the noise start and end range and both noise-method
		/// buttons. Text in disabled boxes is kept, not cleared.
		/// </summary>
		private void MasslynxSysCheckManageValidityControls()
		{
			masslynxSysCheckRetentionTimeSetpoint.Enabled = masslynxSysCheckRetentionTime.Checked;
			masslynxSysCheckRetentionTimeTolerance.Enabled = masslynxSysCheckRetentionTime.Checked;
			masslynxSysCheckPeakAreaSetpoint.Enabled = masslynxSysCheckPeakArea.Checked;
			masslynxSysCheckPeakAreaTolerance.Enabled = masslynxSysCheckPeakArea.Checked;
			masslynxSysCheckPeakHeightSetpoint.Enabled = masslynxSysCheckPeakHeight.Checked;
			masslynxSysCheckPeakHeightTolerance.Enabled = masslynxSysCheckPeakHeight.Checked;
			masslynxSysCheckPeakWidthSetpoint.Enabled = masslynxSysCheckPeakWidth.Checked;
			masslynxSysCheckPeakWidthTolerance.Enabled = masslynxSysCheckPeakWidth.Checked;
			masslynxSysCheckSignalToNoiseSetpoint.Enabled = masslynxSysCheckSignalToNoise.Checked;
			masslynxSysCheckNoiseStart.Enabled = masslynxSysCheckSignalToNoise.Checked;
			masslynxSysCheckNoiseEnd.Enabled = masslynxSysCheckSignalToNoise.Checked;
			masslynxSysCheckNoiseMethodRMS.Enabled = masslynxSysCheckSignalToNoise.Checked;
			masslynxSysCheckNoiseMethodPeakToPeak.Enabled = masslynxSysCheckSignalToNoise.Checked;
		}

		private void MasslynxSysCheckManageScheduleSummary()
		{
			// The text comes from the config's own summary. It is refreshed after a load and after
			// the schedule dialog returns OK.
			masslynxSysCheckCurrentSchedule.Text = masslynxSysCheckConfig.GetScheduleSummary();
		}

		private void MasslynxSysCheckManageMethodControls()
		{
			// Mass entry is enabled only while Scanning is selected; choosing SIR/MRM disables it.
			masslynxSysCheckMass.Enabled = masslynxSysCheckScanning.Checked;
		}

		/// <summary>
		/// Both radio buttons call the same method, since a change to either one flips the other.
		/// </summary>
		private void masslynxSysCheckSIRMRM_CheckedChanged(object sender, System.EventArgs e)
		{
			MasslynxSysCheckManageMethodControls();
		}

		private void masslynxSysCheckScanning_CheckedChanged(object sender, System.EventArgs e)
		{
			MasslynxSysCheckManageMethodControls();
		}

		private void masslynxSysCheckSetScheduleButton_Click(object sender, System.EventArgs e)
		{
			// The schedule form gets the current config. On OK the field takes
			// scheduleForm.Config, and on Cancel the old config stays. Nothing reaches the
			// registry here; SysCheckSaveSettings writes it.
			MasslynxSystemCheckSetScheduleForm scheduleForm = new MasslynxSystemCheckSetScheduleForm(masslynxSysCheckConfig);

			if (DialogResult.OK == scheduleForm.ShowDialog())
			{
				masslynxSysCheckConfig = scheduleForm.Config;
				MasslynxSysCheckManageScheduleSummary();
			}
		}

		private void GetMSReadyConfigForm_Activated(object sender, System.EventArgs e)
		{
			// Each time the form is activated, the help filter fills filename and keyword by
			// reference, then the F1 topic is pointed at the selected tab.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			SetHelpPage();
		}

		/// <summary>
		/// Both tune tabs share one topic and both system-check tabs share another. Any other tab
		/// leaves the last help ID in place.
		/// </summary>
		private void SetHelpPage()
		{
			// Tune Page
			if (tabControl.SelectedTab == instTuneCalTab)
			{
				F1HelpFilter.SetHelpID(this,MSGlobals.HelpFile(),"/MS_Console/Tuning_in_the_Console.htm");
			}
            // Source Page
			else if (tabControl.SelectedTab == sourceTuneTab)
			{
				F1HelpFilter.SetHelpID(this,MSGlobals.HelpFile(), "/MS_Console/Tuning_in_the_Console.htm");

			}
			// Method Page
			else if (tabControl.SelectedTab == methodTab)
			{
				F1HelpFilter.SetHelpID(this,MSGlobals.HelpFile(),"/MS_Console/Developing_methods.htm");
			}

            // System QC
			else if (tabControl.SelectedTab == masslynxSysCheckTab ||
                     tabControl.SelectedTab == empowerSysCheckTab)
			{
				F1HelpFilter.SetHelpID(this,MSGlobals.HelpFile(),"/MS_Console/System_QC.htm");
			}
		}

		private void fillMassesFromRefFile()
		{
			// In the Empower mode nothing is read until the user is logged in.
			if (DataSystemCheck.IsEmpower() && !loggedIn)
				return;
			
			const double maxMass = 50.0;
			// A range that is empty, reversed or starts at or below zero gives up without changing
			// the masses.
			if (StartMass >= EndMass || StartMass <= 0.0) return;

			ReferenceReader ref_file;
			// We want to use a new connection for this
			if (DataSystemCheck.IsEmpower())
				ref_file = new ReferenceReader(mss);
			else
				ref_file = new ReferenceReader();

			ref_file.Open(ReferenceFile);
			// The lower bound is raised to 50.0 and at most four masses are requested. For
			// example, StartMass 20 and EndMass 1000 ask for 50 to 1000, while StartMass 100 asks
			// for 100 to 1000.
			ArrayList masses = ref_file.GetSpread(StartMass < maxMass ? maxMass : StartMass, EndMass, 4);
			// When nothing is returned, the existing masses stay. Otherwise unused slots are
			// zeroed and unticked; for example, two entries fill and tick Mass1 and Mass2 and set
			// Mass3 and Mass4 to 0.0, unused.
			if (masses.Count > 0)
			{
				Mass1    = masses.Count > 0 ? ((ReferenceEntry)masses[0]).mass : 0.0;
				UseMass1 = masses.Count > 0;
				Mass2    = masses.Count > 1 ? ((ReferenceEntry)masses[1]).mass : 0.0;
				UseMass2 = masses.Count > 1;
				Mass3    = masses.Count > 2 ? ((ReferenceEntry)masses[2]).mass : 0.0;
				UseMass3 = masses.Count > 2;
				Mass4    = masses.Count > 3 ? ((ReferenceEntry)masses[3]).mass : 0.0;
				UseMass4 = masses.Count > 3;
			}
		}

		/// <summary>
		/// Re-validates the start and end mass boxes, then lets inputValid stop the fill if either
		/// one still fails. Only after that does it fill the masses and re-validate the four mass
		/// boxes, so their icons match the new values.
		/// </summary>
		private void fillFromCalFileButton_Click(object sender, System.EventArgs e)
		{
			bool checkRes = false;
			// One CancelEventArgs is shared by all the calls. Its flag is not read; errors are
			// read back from each control's error provider instead.
			CancelEventArgs cancelEvent = new CancelEventArgs();

			double_Validating(startMass, cancelEvent);
			double_Validating(endMass, cancelEvent);

			string startMassError = startMass.errorProvider.GetError(startMass);
			string endMassError = endMass.errorProvider.GetError(endMass);
			// Non-empty error text means that box failed. The message appears before inputValid
			// makes the method return.
			if (startMassError != "" || endMassError != "")
			{
				MessageBox.Show(Resources.GetString("lowAndHighMassesMustBeValid"));
			}
			if (!inputValid(instTuneCalTab, startMass, ref checkRes)) return; 
			if (!inputValid(instTuneCalTab, endMass, ref checkRes)) return;

			fillMassesFromRefFile();
			// Validate the new masses
			double_Validating(mass1, cancelEvent);
			double_Validating(mass2, cancelEvent);
			double_Validating(mass3, cancelEvent);
			double_Validating(mass4, cancelEvent);
		}

		/// <summary>
		/// Copies all four instrument-tune masses and their use flags to the source tune page, then
		/// re-validates the four source mass boxes. No check runs before the copy, so the
		/// validators decide afterwards.
		/// </summary>
		private void copyInstTuneMassesButton_Click(object sender, System.EventArgs e)
		{
			SourceTuneUseMass1 = UseMass1;
			SourceTuneMass1    = Mass1;
			SourceTuneUseMass2 = UseMass2;
			SourceTuneMass2    = Mass2;
			SourceTuneUseMass3 = UseMass3;
			SourceTuneMass3    = Mass3;
			SourceTuneUseMass4 = UseMass4;
			SourceTuneMass4    = Mass4;

			// Validate new masses
			CancelEventArgs cancelEvent = new CancelEventArgs();
			double_Validating(sourceTuneMass1, cancelEvent);
			double_Validating(sourceTuneMass2, cancelEvent);
			double_Validating(sourceTuneMass3, cancelEvent);
			double_Validating(sourceTuneMass4, cancelEvent);
		}

		/// <summary>
		/// Checks, in order, the parameter file in source-tune-only mode, then the tune and
		/// calibration files when checks and the tune/cal tab are on, then the source tune file
		/// when checks and the source tab are on, then the method-developer base set in the Empower
		/// mode. It shows a message and returns false at the first failure, and returns true only
		/// when every check that applies passes. The Empower mode asks the Empower...Exists
		/// helpers; otherwise FileInfo.Exists is used.
		/// </summary>
		private bool ValidateFiles()
		{
			if (enableSourceTuneOnly)
			{
				// Make sure the file all files exist
				if (DataSystemCheck.IsEmpower())
				{
					if (!EmpowerTuneMethodExists(ParameterFile))
					{
						MessageBox.Show(
							string.Format(
							Resources.GetString("instMethodNotExistWarningText"),
							ParameterFile));

						return false;
					}
				}
				else
				{
					// FileInfo.Exists gives false rather than throwing for a missing file. An
					// empty path makes the FileInfo constructor throw instead.
					FileInfo fileTest = new FileInfo(ParameterFile);
					if (!fileTest.Exists)
					{
						MessageBox.Show(
							string.Format(
							Resources.GetString("instFileNotExistWarningText"),
							ParameterFile));

						return false;
					}
				}
			}

			// This block uses different resource strings from the source-tune-only block, so the
			// warning wording depends on the mode.
			if (enableChecks && EnableInstTuneCalTab)
			{
				// Make sure the file all files exist
				if (DataSystemCheck.IsEmpower())
				{
					if (!EmpowerTuneMethodExists(ParameterFile))
					{
						MessageBox.Show(
							string.Format(
							Resources.GetString("methodNotExistWarningText"),
							ParameterFile));

						return false;
					}
				}
				else
				{
					FileInfo fileTest = new FileInfo(ParameterFile);
					if (!fileTest.Exists)
					{
						MessageBox.Show(
							string.Format(
							Resources.GetString("fileNotExistWarningText"),
							ParameterFile));

						return false;
					}
				}
			}

			if (enableChecks && EnableInstTuneCalTab)
			{
				// Make sure the file all files exist
				if (DataSystemCheck.IsEmpower())
				{
					if (!EmpowerCalibrationMethodExists(CalibrationFile))
					{
						MessageBox.Show(
							string.Format(
							Resources.GetString("methodNotExistWarningText"),
							CalibrationFile));
						return false;
					}
				}
				else
				{
					FileInfo fileTest = new FileInfo(CalibrationFile);
					if (!fileTest.Exists)
					{
						MessageBox.Show(
							string.Format(
							Resources.GetString("fileNotExistWarningText"),
							CalibrationFile));
						return false;
					}
				}
			}

			if (enableChecks && EnableSourceTuneTab)
			{
				// Make sure the file all files exist
				if (DataSystemCheck.IsEmpower())
				{
					if (!EmpowerTuneMethodExists(SourceTuneParameterFile))
					{
						MessageBox.Show(
							string.Format(
							Resources.GetString("methodNotExistWarningText"),
							SourceTuneParameterFile));
						return false;
					}
				}
				else
				{
					// The Tune file needs to exist
					FileInfo fileTest = new FileInfo(SourceTuneParameterFile);
					if (!fileTest.Exists)
					{
						MessageBox.Show(
							string.Format(
							Resources.GetString("fileNotExistWarningText"),
							SourceTuneParameterFile));
						return false;
					}
				}
			}

			// Default instrument methods
			if (enableMethodTab && DataSystemCheck.IsEmpower())
			{
				// An empty base method set means a default instrument method must exist. Its name
				// depends on the detector type: TQ is checked first, then SQ, and otherwise the
				// name set first is used.
				if (EmpowerMethodDeveloperBaseMethodSet == "")
				{
					string defaultInstrumentMethod = "Talrelor 3100 Mass Detector";
					if (MSGlobals.RemoteMS.IsTQ)
					{
						defaultInstrumentMethod = "Talrelor TQ Detector";
					}
					else if (MSGlobals.RemoteMS.IsSQ)
					{
						defaultInstrumentMethod = "Talrelor SQ Detector";
					}

					if (!EmpowerInstrumentMethodExists(defaultInstrumentMethod))
					{
						MessageBox.Show(
							string.Format(
							Resources.GetString("defaultInstrumentMethodNotExistWarningText"),
							defaultInstrumentMethod));
						return false;
					}
				}
				else if (!EmpowerMethodSetExists(EmpowerMethodDeveloperBaseMethodSet))
				{
					MessageBox.Show(
						string.Format(
						Resources.GetString("methodSetNotExistWarningText"),
						EmpowerMethodDeveloperBaseMethodSet));
					return false;
				}
			}

			// Every check that applies passed, or none applied.
			return true;
		}
    }
}
