/*
 * Builds the text summaries of each profile's settings, keeps dependent controls enabled or
 * disabled to match their checkboxes, and checks the form's inputs when OK is pressed. When OK is
 * clicked, every enabled tab is validated first, then settings are saved, then files are checked,
 * then the user may be asked to confirm, and only then is DialogResult set to OK. Each field check
 * calls the control's validating handler directly and then asks inputValid whether the control
 * passed; the first failing field stops the whole check. Where DataSystemCheck.IsEmpower() is
 * true, combo boxes are validated and the tune paths are left alone; otherwise path controls are
 * used instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;

namespace ElveZa
{
	public partial class GetMSReadyConfigForm : ConsoleForm
	{
		#region Inputs for GetMSReady Profile

		/// <summary>
		/// The instrument tune data for the Profile.
		/// </summary>
		public string DescribeInstrumentTuneParams()
		{
			// Every entry is added as "\r\n" plus a resource label plus a value, so the result
			// starts with a line break and has none at the end.
			string s = "";
			s += "\r\n" + Resources.GetString("parametersLogMSParamFile") + ParameterFile;
			s += "\r\n" + Resources.GetString("parametersLogMSTargetResolution") + Convert.ToString(TargetResolution);
			// A mass line is added only when its Use flag is set, and it keeps its slot number:
			// with only UseMass2 and UseMass4 true, the lines end " 2: " and " 4: " followed by
			// their values, and no " 1: " or " 3: " line appears.
			if (UseMass1)
				s += "\r\n" + Resources.GetString("parametersLogMass") + " 1: " + Mass1.ToString();

			if (UseMass2)
				s += "\r\n" + Resources.GetString("parametersLogMass") + " 2: " + Mass2.ToString();

			if (UseMass3)
				s += "\r\n" + Resources.GetString("parametersLogMass") + " 3: " + Mass3.ToString();

			if (UseMass4)
				s += "\r\n" + Resources.GetString("parametersLogMass") + " 4: " + Mass4.ToString();

			s += "\r\n" + Resources.GetString("parametersSourceTemp") + Convert.ToString(InstrumentSourceTemp);
			s += "\r\n" + Resources.GetString("parametersDesolvationTemp") + Convert.ToString(InstrumentDesolvationTemp);
			// Exactly one fluidics line is added: the reservoir name when fluidics is set up, or
			// the external-fluidics text when it is not.
			if (SetupFluidics)
				s += "\r\n" + Resources.GetString("parametersFluidicsReservoir") + FluidicsReservoir;
			else
				s += "\r\n" + Resources.GetString("parametersExternalFluidicsUsed");
			return s;
		}

		/// <summary>
		/// The source tune data for the Profile.
		/// </summary>
		public string DescribeSourceTuneParams()
		{
			string s = "";
			s += "\r\n" + Resources.GetString("parametersLogMSParamFile") + SourceTuneParameterFile;
			// The source tune summary shares TargetResolution with the instrument summary. Its
			// masses, temperatures and fluidics come from the SourceTune properties, and it also
			// adds the desolvation gas flow.
			s += "\r\n" + Resources.GetString("parametersLogMSTargetResolution") + Convert.ToString(TargetResolution);
			if (SourceTuneUseMass1)
				s += "\r\n" + Resources.GetString("parametersLogMass") + " 1: " + SourceTuneMass1.ToString();

			if (SourceTuneUseMass2)
				s += "\r\n" + Resources.GetString("parametersLogMass") + " 2: " + SourceTuneMass2.ToString();

			if (SourceTuneUseMass3)
				s += "\r\n" + Resources.GetString("parametersLogMass") + " 3: " + SourceTuneMass3.ToString();

			if (SourceTuneUseMass4)
				s += "\r\n" + Resources.GetString("parametersLogMass") + " 4: " + SourceTuneMass4.ToString();

			s += "\r\n" + Resources.GetString("parametersSourceTemp") + Convert.ToString(SourceTemp);
			s += "\r\n" + Resources.GetString("parametersDesolvationTemp") + Convert.ToString(DesolvationTemp);
			s += "\r\n" + Resources.GetString("parametersDesolvationGasFlow") + Convert.ToString(DesolvationGasFlow);
			if (SourceTuneSetupFluidics)
				s += "\r\n" + Resources.GetString("parametersFluidicsReservoir") + SourceTuneFluidicsReservoir;
			else
				s += "\r\n" + Resources.GetString("parametersExternalFluidicsUsed");
			// The LC flow rate line depends only on SourceFluidicsFlowStateCombined; it is not
			// gated by SourceTuneSetupFluidics.
			if (SourceFluidicsFlowStateCombined)
				s += "\r\n" + Resources.GetString("parametersLCFlowRate") + LCFlowRate.ToString();
			return s;
		}

		/// <summary>
		/// Method Developer profile parameters.
		/// </summary>
		public string DescribeMethodDeveloperParams()
		{
			// The SIR and MRM output filenames lead, each only when its develop flag is set. After
			// them comes the source tune parameter file, masses and fluidics, but no temperatures
			// or gas flow.
			string s = "";
			if (DevelopSIR)
				s += "\r\n" + Resources.GetString("parametersLogSirOutputFilename") + SirOutputFilename;

			if (DevelopMRM)
				s += "\r\n" + Resources.GetString("parametersLogMrmOutputFilename") + MrmOutputFilename;

			s += "\r\n" + Resources.GetString("parametersLogMSParamFile") + SourceTuneParameterFile;
			s += "\r\n" + Resources.GetString("parametersLogMSTargetResolution") + Convert.ToString(TargetResolution);
			if (SourceTuneUseMass1)
				s += "\r\n" + Resources.GetString("parametersLogMass") + " 1: " + SourceTuneMass1.ToString();

			if (SourceTuneUseMass2)
				s += "\r\n" + Resources.GetString("parametersLogMass") + " 2: " + SourceTuneMass2.ToString();

			if (SourceTuneUseMass3)
				s += "\r\n" + Resources.GetString("parametersLogMass") + " 3: " + SourceTuneMass3.ToString();

			if (SourceTuneUseMass4)
				s += "\r\n" + Resources.GetString("parametersLogMass") + " 4: " + SourceTuneMass4.ToString();

			if (SourceTuneSetupFluidics)
				s += "\r\n" + Resources.GetString("parametersFluidicsReservoir") + SourceTuneFluidicsReservoir;
			else
				s += "\r\n" + Resources.GetString("parametersExternalFluidicsUsed");

			if (SourceFluidicsFlowStateCombined)
				s += "\r\n" + Resources.GetString("parametersLCFlowRate") + LCFlowRate.ToString();
			return s;
		}

		/// <summary>
		/// The calibration data for the Profile.
		/// </summary>
		public string DescribeCalibrationParams()
		{
			string s = "";
			// The calibration summary takes its fluidics line from the instrument tune settings
			// (SetupFluidics, FluidicsReservoir), not from the source tune ones.
			s += "\r\n" + Resources.GetString("parametersLogRefFile") + ReferenceFile;
			s += "\r\n" + Resources.GetString("parametersLogCalFile") + CalibrationFile;
			s += "\r\n" + Resources.GetString("parametersLogStartMass") + StartMass.ToString();
			s += "\r\n" + Resources.GetString("parametersLogEndMass") + EndMass.ToString();
			s += "\r\n" + Resources.GetString("parametersLogSlowSpeed") + SlowSpeed.ToString();
			s += "\r\n" + Resources.GetString("parametersLogFastSpeed") + FastSpeed.ToString();
			if( SetupFluidics )
				s += "\r\n" + Resources.GetString( "parametersFluidicsReservoir") + FluidicsReservoir;
			else
				s += "\r\n" + Resources.GetString("parametersExternalFluidicsUsed");
			return s;
		}
        #endregion

        #region Project Path Settings

        public void ProjectPathChanged()
        {
            // Under Empower nothing is done here, because that path validates tune files from
            // combo boxes and not from path controls.
            if (!DataSystemCheck.IsEmpower())
            {
                //Reset the tune file path if using the default, needs to be done BEFORE files are saved or previous path will be used
                if (UseDefaultParameterFile)
                {
                    ParameterFile = DefaultParameterFile;
                    // The file is validated again at once and the result goes onto the control's
                    // error provider. A stale or missing default therefore shows as an error
                    // before OK is pressed.
                    parameterFile.errorProvider.SetError(parameterFile, validateTuneFile(ParameterFile));
                    // The tooltip shows the full path, since the control may be too narrow to show
                    // all of it.
                    toolTip.SetToolTip(parameterFile, ParameterFile);
                }

                if (UseDefaultSourceParameterFile)
                {
                    SourceTuneParameterFile = DefaultSourceTuneParameterFile;
                    sourceParameterFile.errorProvider.SetError(sourceParameterFile, validateTuneFile(SourceTuneParameterFile));
                    toolTip.SetToolTip(sourceParameterFile, SourceTuneParameterFile);
                }
            }
        }
		#endregion

		private void setupFluidicsCheck_Click(object sender, System.EventArgs e)
		{
			setFluidics();
		}

		private void setupSourceTuneFluidicsCheck_Click(object sender, System.EventArgs e)
		{
			setSourceFluidics();
		}

		/// <summary>
		/// The reservoir choice can only be used while the fluidics setup box is checked.
		/// </summary>
		private void setFluidics() 
		{
			reservoirSelection.Enabled = setupFluidicsCheck.Checked;
		}

		private void setSourceFluidics() 
		{
			// The reservoir and flow-state selectors follow the source fluidics checkbox. setLC
			// must run after this: without it, unchecking the box would leave flowRate enabled.
			sourceReservoirSelection.Enabled = setupSourceTuneFluidicsCheck.Checked;
			sourceFlowStateSelection.Enabled = setupSourceTuneFluidicsCheck.Checked;
			setLC();
		}

		private void setLC()
		{
			// The flow rate needs both conditions. For example, a checked box with a flow state
			// that is not combined gives false, so the field is disabled.
			flowRate.Enabled = SourceFluidicsFlowStateCombined && setupSourceTuneFluidicsCheck.Checked;
		}

		/// <summary>
		/// This keeps at least one mass selected. Each checkbox is enabled only if some other box
		/// is checked, so the last checked box cannot be unchecked. With only mass2 checked,
		/// mass2Check is disabled and the other three stay enabled. With none checked, all four are
		/// disabled. Each mass field follows its own checkbox.
		/// </summary>
		private void setUseMasses() 
		{
			// Only Enabled is written here and Checked is only read, so the order of these four
			// lines does not change the outcome.
			mass1Check.Enabled = (mass2Check.Checked || mass3Check.Checked || mass4Check.Checked);
			mass2Check.Enabled = (mass1Check.Checked || mass3Check.Checked || mass4Check.Checked);
			mass3Check.Enabled = (mass1Check.Checked || mass2Check.Checked || mass4Check.Checked);
			mass4Check.Enabled = (mass1Check.Checked || mass2Check.Checked || mass3Check.Checked);

			mass1.Enabled = mass1Check.Checked;
			mass2.Enabled = mass2Check.Checked;
			mass3.Enabled = mass3Check.Checked;
			mass4.Enabled = mass4Check.Checked;
		}

		private void massCheckClicked(object sender, System.EventArgs e)
		{
			setUseMasses();
		}

		/// <summary>
		/// Does the same as setUseMasses for the source tune mass checkboxes and fields, so at
		/// least one source tune mass stays selected.
		/// </summary>
		private void setUseSourceMasses() 
		{
			sourceTuneMass1Check.Enabled = (sourceTuneMass2Check.Checked || sourceTuneMass3Check.Checked || sourceTuneMass4Check.Checked);
			sourceTuneMass2Check.Enabled = (sourceTuneMass1Check.Checked || sourceTuneMass3Check.Checked || sourceTuneMass4Check.Checked);
			sourceTuneMass3Check.Enabled = (sourceTuneMass1Check.Checked || sourceTuneMass2Check.Checked || sourceTuneMass4Check.Checked);
			sourceTuneMass4Check.Enabled = (sourceTuneMass1Check.Checked || sourceTuneMass2Check.Checked || sourceTuneMass3Check.Checked);

			sourceTuneMass1.Enabled = sourceTuneMass1Check.Checked;
			sourceTuneMass2.Enabled = sourceTuneMass2Check.Checked;
			sourceTuneMass3.Enabled = sourceTuneMass3Check.Checked;
			sourceTuneMass4.Enabled = sourceTuneMass4Check.Checked;
		}

		private void sourceMassCheckClicked(object sender, System.EventArgs e)
		{
			setUseSourceMasses();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// The tabs are validated in a fixed order, and only tabs that are enabled are checked.
			// The first failure returns and leaves the dialog open, with the message already shown
			// by the validator.
			if (EnableInstTuneCalTab && !instrumentSetupInputsValid())
				return;

			if (EnableSourceTuneTab && !sampleTuneInputsValid())
				return;

			if (EnableMethodTab && !methodDeveloperInputsValid())
				return;
			
			if (EnableSysCheckTab)
			{
				// The system check tab uses the Empower or the MassLynx validator, depending on
				// the data system.
				if (DataSystemCheck.IsEmpower())
				{
					if (!empowerSysCheckInputsValid())
						return;
				}
				else if (!massLynxSysCheckInputsValid())
					return;
			}

			// Settings are saved before ValidateFiles runs. If that check then fails, the dialog
			// stays open but the settings have already been written.
			SaveSettings();

			// if system check enabled then save settings and constants.
			if (EnableSysCheck)
				SysCheckSaveSettings();

			if (!ValidateFiles())
				return ;


			// Display message box for sequence start warning the user before continuing.
			DialogResult _Result;
			string sestartwarningtext = Resources.GetString("sequenceStartWarningText");
			// The combined-flow warning is added only when a source tune is enabled, the flow
			// state is combined, and the launch mode is Start.
			if (EnableSourceTuneTab && SourceFluidicsFlowStateCombined && LaunchModes.Start == LaunchMode) //include additional information if performing a source tune
				sestartwarningtext += Resources.GetString("combinedFlowWarningText");
			// The confirmation appears only in Start mode and only when at least one of the three
			// tune or method tabs is enabled. A system-check-only run goes on without asking.
			// Cancel returns without setting DialogResult, so the form stays open.
			if (LaunchModes.Start == LaunchMode &&
				(this.EnableInstTuneCalTab || EnableSourceTuneTab || EnableMethodTab))
			{
				_Result = MessageBox.Show(sestartwarningtext, Resources.GetString("MessageBoxWarningCaption"),
							 MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
				if (DialogResult.OK != _Result)
				{
					return;
				}
			}

            //Workaround to handle Auto Repair(Auto Function)
            MSGlobals.RemoteMS.AutoRepair();
			// For a form shown with ShowDialog, setting DialogResult closes it and returns OK to
			// the caller. This is reached only after every check above has passed.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Each field follows the same pattern: its validating handler runs with the shared
		/// CancelEventArgs, then inputValid judges the control in the context of instTuneCalTab. On
		/// failure, the control's error-provider text is shown, unless calledByOther was set. The
		/// order of the blocks decides which error the user sees first.
		/// </summary>
		private bool instrumentSetupInputsValid()
		{
			CancelEventArgs err = new CancelEventArgs();
			// This is passed by ref to every inputValid call. When inputValid sets it to true, no
			// message box is shown here, though false is still returned.
			bool calledByOther = false;
			//Validate the Instrument Setup fields;

			//#1
			if (mass1Check.Checked)
			{
				// A mass field is validated only while its checkbox is checked. Disabled,
				// unchecked masses are never checked here.
				double_Validating(mass1, err);
				if (!inputValid(instTuneCalTab, mass1, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = mass1.errorProvider.GetError(mass1);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}

			//#2
			if (mass2Check.Checked)
			{
				double_Validating(mass2, err);
				if (!inputValid(instTuneCalTab, mass2, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = mass2.errorProvider.GetError(mass2);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}

			//#3
			if (mass3Check.Checked)
			{
				double_Validating(mass3, err);
				if (!inputValid(instTuneCalTab, mass3, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = mass3.errorProvider.GetError(mass3);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}

			//#4
			if (mass4Check.Checked)
			{
				double_Validating(mass4, err);
				if (!inputValid(instTuneCalTab, mass4, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = mass4.errorProvider.GetError(mass4);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}

			// Under Empower the tune file is picked from parameterFileComboBox and checked by
			// tuneFileDropDown_Validating. Otherwise the parameterFile path control is checked by
			// tuneFile_Validating.
			if (DataSystemCheck.IsEmpower())
			{
				tuneFileDropDown_Validating(parameterFileComboBox, err);
				if (!inputValid(instTuneCalTab, parameterFileComboBox, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = parameterFileComboBox.errorProvider.GetError(parameterFileComboBox);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}
			else
			{
				tuneFile_Validating(parameterFile, err);
				if (!inputValid(instTuneCalTab, parameterFile, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = parameterFile.errorProvider.GetError(parameterFile);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}

			// Target Mass Res val
			double_Validating(msResolution, err);
			if (!inputValid(instTuneCalTab, msResolution, ref calledByOther))
			{
				if (!calledByOther)
				{
					string s = msResolution.errorProvider.GetError(msResolution);
					MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			//MSMS Resolution
			double_Validating(this.msmsResolution, err);
			if (!inputValid(this.instTuneCalTab, this.msmsResolution, ref calledByOther))
			{
				if (!calledByOther)
				{
					string s = this.msmsResolution.errorProvider.GetError(this.msmsResolution);
					MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			// Start mass
			instSetupLowAndHighMass_Validating(startMass, err);
			if (!inputValid(instTuneCalTab, startMass, ref calledByOther))
			{
				if (!calledByOther)
				{
					string s = startMass.errorProvider.GetError(startMass);
					MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			// End mass
			instSetupLowAndHighMass_Validating(endMass, err);
			if (!inputValid(instTuneCalTab, endMass, ref calledByOther))
			{
				if (!calledByOther)
				{
					string s = endMass.errorProvider.GetError(endMass);
					MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			// Slow
			double_Validating(slowSpeed, err);
			if (!inputValid(instTuneCalTab, slowSpeed, ref calledByOther))
			{
				if (!calledByOther)
				{
					string s = slowSpeed.errorProvider.GetError(slowSpeed);
					MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			// Fast
			double_Validating(fastSpeed, err);
			if (!inputValid(instTuneCalTab, fastSpeed, ref calledByOther))
			{
				if (!calledByOther)
				{
					string s = fastSpeed.errorProvider.GetError(fastSpeed);
					MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			// The calibration file is split the same way as the tune file: a combo box under
			// Empower, and a path control with calFile_Validating otherwise.
			if (DataSystemCheck.IsEmpower())
			{
				calFileDropDown_Validating(calibrationFileComboBox, err);
				if (!inputValid(instTuneCalTab, calibrationFileComboBox, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = calibrationFileComboBox.errorProvider.GetError(calibrationFileComboBox);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}
			else
			{
				calFile_Validating(calibrationFile, err);
				if (!inputValid(instTuneCalTab, calibrationFile, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = calibrationFile.errorProvider.GetError(calibrationFile);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}

			// True is reached only after every field above has passed.
			return true;
		}

		/// <summary>
		/// Does the same as instrumentSetupInputsValid for the source tune tab: the checked source
		/// masses, then the tune file, then the flow rate. It stops at the first failure.
		/// </summary>
		private bool sampleTuneInputsValid()
		{
			// Validate the Smaple Tune PArameters
			CancelEventArgs err = new CancelEventArgs();
			bool calledByOther = false;



			//#1
			if (sourceTuneMass1Check.Checked)
			{
				double_Validating(sourceTuneMass1, err);
				if (!inputValid(sourceTuneTab, sourceTuneMass1, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = sourceTuneMass1.errorProvider.GetError(sourceTuneMass1);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}

			//#2
			if (sourceTuneMass2Check.Checked)
			{
				double_Validating(sourceTuneMass2, err);
				if (!inputValid(sourceTuneTab, sourceTuneMass2, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = sourceTuneMass2.errorProvider.GetError(sourceTuneMass2);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}

			//#3
			if (sourceTuneMass3Check.Checked)
			{
				double_Validating(sourceTuneMass3, err);
				if (!inputValid(sourceTuneTab, sourceTuneMass3, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = sourceTuneMass3.errorProvider.GetError(sourceTuneMass3);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}

			//#4
			if (sourceTuneMass4Check.Checked)
			{
				double_Validating(sourceTuneMass4, err);
				if (!inputValid(sourceTuneTab, sourceTuneMass4, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = sourceTuneMass4.errorProvider.GetError(sourceTuneMass4);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}			

			// Under Empower the source tune file comes from sourceParameterFileComboBox; otherwise
			// it comes from the sourceParameterFile path control.
			if (DataSystemCheck.IsEmpower())
			{
				tuneFileDropDown_Validating(sourceParameterFileComboBox, err);
				if (!inputValid(sourceTuneTab, sourceParameterFileComboBox, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = sourceParameterFileComboBox.errorProvider.GetError(sourceParameterFileComboBox);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}
			else
			{
				tuneFile_Validating(sourceParameterFile, err);
				if (!inputValid(sourceTuneTab, sourceParameterFile, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = sourceParameterFile.errorProvider.GetError(sourceParameterFile);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}

			// The flow rate is validated whenever the flow state is combined. This is the same
			// condition that adds the LC flow rate line to the summaries, and it does not depend
			// on the source fluidics checkbox.
			if (SourceFluidicsFlowStateCombined)
			{
				double_Validating(flowRate, err);
				if (!inputValid(sourceTuneTab, flowRate, ref calledByOther))
				{
					if (!calledByOther)
					{
						string s = flowRate.errorProvider.GetError(flowRate);
						MessageBox.Show(s, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}

			// True means every checked mass, the tune file and, when needed, the flow rate have
			// all passed.
			return true;
		}
	}
}
