/*
 * Moves the IntelliStart settings between the shared configuration singleton and the form's two
 * parallel control sets, the basic b-prefixed controls and the advanced a-prefixed ones, in the
 * direction given. SyncSettings is the entry point. On Save, PreSync first copies whichever view
 * is active into the other. Each setting then goes through SyncSetting, SyncDropdown or
 * SyncDataViewCombo for the basic controls and again, under the same key, for the advanced ones.
 * PostSync finishes with the type-of-analysis and system-check dropdowns, writes the file on Save,
 * and refreshes the edit boxes, security state and tune-name check.
 */
namespace ElveZa
{
	using System;
	using System.IO;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using System.Configuration;
	using System.Text;
	using System.Xml.Serialization;

	public partial class IntelliStartConfigurationForm : ConsoleForm
	{
		/// <summary>
		/// PreSync must run before advancedMode is synced, because it reads the mode the form is in
		/// now. Every control's result is assigned back from the sync call, so the same statements
		/// serve both directions. updateTypeOfAnalysis is only passed on to PostSync, which skips
		/// the two type-of-analysis dropdowns when it is false.
		/// </summary>
		private void SyncSettings(IntelliStartConfiguration.SyncDirection syncDirection, bool updateTypeOfAnalysis)
		{
			// apply syncDirection to one of them, then apply to the other.  This was if one thinks advancedMode is off,
			// on save, it makes sure the other one gets filled too.
			PreSync(syncDirection);

			// This is the synced value that the Lowest Fragment Ion branch further down tests, not
			// the value PreSync saw.
			advancedMode = IntelliStartConfiguration.Instance.SyncSetting("Advanced Mode", advancedMode, syncDirection);


			// Basic mode sync
			this.bRCFluidicsResolutionReservoirDropdown.SelectedIndex = IntelliStartConfiguration.Instance.SyncSetting("Tune and Calibrate Resolution Reservoir", this.bRCFluidicsResolutionReservoirDropdown.SelectedIndex, syncDirection);

			// In the non-Vulcan branch the calibration key is fed the resolution reservoir's
			// index. A Save therefore stores the resolution choice under both reservoir keys,
			// while the synced result still lands on the calibration dropdown.
			if (MSGlobals.RemoteMS.IsVulcan)
				this.bRCFluidicsCalibrationReservoirDropdown.SelectedIndex = IntelliStartConfiguration.Instance.SyncSetting("Tune and Calibrate Calibration Reservoir", this.bRCFluidicsCalibrationReservoirDropdown.SelectedIndex, syncDirection);
			else
				this.bRCFluidicsCalibrationReservoirDropdown.SelectedIndex = IntelliStartConfiguration.Instance.SyncSetting("Tune and Calibrate Calibration Reservoir", this.bRCFluidicsResolutionReservoirDropdown.SelectedIndex, syncDirection);

			// The basic report checkboxes and the advanced ones below use identical keys, so each
			// stored flag backs two controls.
			this.bRCPrintCalibrationCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting("Print Calibration Report", this.bRCPrintCalibrationCheckBox.Checked, syncDirection);
			this.bRCPrintPDFCalibrationCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting("Print PDF Calibration Report", this.bRCPrintPDFCalibrationCheckBox.Checked, syncDirection);
			this.bResolutionPrintCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting("Print Resolution Report", this.bResolutionPrintCheckBox.Checked, syncDirection);
			this.bResolutionPrintPDFCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting("Print PDF Resolution Report", this.bResolutionPrintPDFCheckBox.Checked, syncDirection);
			this.bResolutionKeepHTMLCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting("Keep HTML Resolution Report", this.bResolutionKeepHTMLCheckBox.Checked, syncDirection);

			// This override runs after the sync call. On Save the key has already been handed the
			// checkbox's earlier state, but the box ends up cleared either way. PostSync's
			// CheckSecurity then greys these boxes out.
			if (usingRegulatedSecurity)
				bResolutionKeepHTMLCheckBox.Checked = false;


			// Advanced mode sync
			this.aRCFluidicsResolutionReservoirDropdown.SelectedIndex = IntelliStartConfiguration.Instance.SyncSetting("Tune and Calibrate Resolution Reservoir", this.aRCFluidicsResolutionReservoirDropdown.SelectedIndex, syncDirection);

			if (MSGlobals.RemoteMS.IsVulcan)
				this.aRCFluidicsCalibrationReservoirDropdown.SelectedIndex = IntelliStartConfiguration.Instance.SyncSetting("Tune and Calibrate Calibration Reservoir", this.aRCFluidicsCalibrationReservoirDropdown.SelectedIndex, syncDirection);
			else
				this.aRCFluidicsCalibrationReservoirDropdown.SelectedIndex = IntelliStartConfiguration.Instance.SyncSetting("Tune and Calibrate Calibration Reservoir", this.aRCFluidicsResolutionReservoirDropdown.SelectedIndex, syncDirection);

			this.aRCPrintCalibrationCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting("Print Calibration Report", this.aRCPrintCalibrationCheckBox.Checked, syncDirection);
			this.aRCPrintPDFCalibrationCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting("Print PDF Calibration Report", this.aRCPrintPDFCalibrationCheckBox.Checked, syncDirection);
			this.aResolutionPrintCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting("Print Resolution Report", this.aResolutionPrintCheckBox.Checked, syncDirection);
			this.aResolutionPrintPDFCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting("Print PDF Resolution Report", this.aResolutionPrintPDFCheckBox.Checked, syncDirection);
			this.aResolutionKeepHTMLCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting("Keep HTML Resolution Report", this.aResolutionKeepHTMLCheckBox.Checked, syncDirection);

			if (usingRegulatedSecurity)
				aResolutionKeepHTMLCheckBox.Checked = false;

			// SyncDropdown receives the control by ref and returns nothing, unlike SyncSetting,
			// whose result is assigned back.
			IntelliStartConfiguration.Instance.SyncDropdown("Positive Reference", ref this.aRCPositiveResolutionReferenceDropdown, syncDirection);
			IntelliStartConfiguration.Instance.SyncDropdown("Negative Reference", ref this.aRCNegativeResolutionReferenceDropdown, syncDirection);
			IntelliStartConfiguration.Instance.SyncDropdown("Calibration Reference", ref this.aRCPositiveCalibrationReferenceDropdown, syncDirection);

			// isExtended picks which pair of keys backs the same two dropdowns. The extended and
			// standard mass range and speed choices are therefore kept under separate keys and do
			// not overwrite each other.
			if (isExtended)
			{
				IntelliStartConfiguration.Instance.SyncDropdown("Mass Range Extended", ref this.aRCMassRangeDropdown, syncDirection);
				IntelliStartConfiguration.Instance.SyncDropdown("Calibration Speed Extended", ref this.aRCCalibrationSpeedDropdown, syncDirection);
			}
			else
			{
				IntelliStartConfiguration.Instance.SyncDropdown("Mass Range", ref this.aRCMassRangeDropdown, syncDirection);
				IntelliStartConfiguration.Instance.SyncDropdown("Calibration Speed", ref this.aRCCalibrationSpeedDropdown, syncDirection);
			}

			IntelliStartConfiguration.Instance.SyncDropdown("Resolution MS1", ref this.aRCMS1ResolutionDropdown, syncDirection);
			IntelliStartConfiguration.Instance.SyncDropdown("Resolution MS2", ref this.aRCMS2ResolutionDropdown, syncDirection);

			// The row count comes from the configuration, not from the grid. The grid must already
			// hold at least this many rows, or Rows[i] throws. A count of zero skips the loop.
			int compoundsRowCount = IntelliStartConfiguration.Instance.GetSetting<int>("Compounds row count");

			for (int i = 0; i < compoundsRowCount; i++)
			{
				// Keys are 1-based with a trailing space: row index 0 gives "Compound Setting 1 ",
				// so the enabled flag is stored as "Compound Setting 1 Enabled".
				string key = "Compound Setting " + (i + 1) + " ";

				DataGridViewCheckBoxCell cb = this.bSTDMCompoundsDataGridView.Rows[i].Cells["bEnableRow"] as DataGridViewCheckBoxCell;
				// A cell whose Value is still null, such as a row never touched, is sent as false
				// rather than failing the bool cast.
				cb.Value = IntelliStartConfiguration.Instance.SyncSetting(key + "Enabled", (cb.Value != null && (bool)cb.Value), syncDirection);
				// The cell value is cast to string and stored as text, so the mass stays a string
				// here.
				this.bSTDMCompoundsDataGridView.Rows[i].Cells["bCompoundName"].Value = IntelliStartConfiguration.Instance.SyncSetting<string>(key + "Name", (string)this.bSTDMCompoundsDataGridView.Rows[i].Cells["bCompoundName"].Value, syncDirection);
				this.bSTDMCompoundsDataGridView.Rows[i].Cells["bCompoundMass"].Value = IntelliStartConfiguration.Instance.SyncSetting<string>(key + "Mass", (string)this.bSTDMCompoundsDataGridView.Rows[i].Cells["bCompoundMass"].Value, syncDirection);

				IntelliStartConfiguration.Instance.SyncDataViewCombo(key + "Ion Mode", this.bSTDMCompoundsDataGridView.Rows[i].Cells["bIonMode"], syncDirection, false);
			}

			this.bSTDMMultplyChargedParentsCheckbox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Multiply Charged Parents", this.bSTDMMultplyChargedParentsCheckbox.Checked, syncDirection);

			this.bSTDMCreateSampleTune.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Develop Sample Tune", this.bSTDMCreateSampleTune.Checked, syncDirection);
			// The load option is forced to the inverse of create, so the pair stays mutually
			// exclusive whatever was stored. The tune name box becomes read-only whenever an
			// existing tune is loaded.
			this.bSTDMLoadSampleTune.Checked = !this.bSTDMCreateSampleTune.Checked;
			this.bSTDMSaveTuneAs.ReadOnly = this.bSTDMLoadSampleTune.Checked;
			// The name is trimmed before it is handed to SyncSetting, so surrounding spaces are
			// never saved.
			this.bSTDMSaveTuneAs.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("Sample Tune Name", this.bSTDMSaveTuneAs.Text.Trim(), syncDirection);

			this.bSTDMDevelopSIRCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Develop SIR", this.bSTDMDevelopSIRCheckBox.Checked, syncDirection);
			this.bSTDMSIRMethodName.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("SIR Method Name", this.bSTDMSIRMethodName.Text.Trim(), syncDirection);
			this.bSTDMDevelopMRMCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Develop MRM", this.bSTDMDevelopMRMCheckBox.Checked, syncDirection);
			this.bSTDMMRMMethodName.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("MRM Method Name", this.bSTDMMRMMethodName.Text.Trim(), syncDirection);
			this.bSTDMAppendToMethodCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Append to existing method", this.bSTDMAppendToMethodCheckBox.Checked, syncDirection);
			// This runs once the SIR, MRM and append values are in place. It passes false for the
			// basic set; the advanced set calls it with true below.
			this.UpdateMethodDevelopControls(false);

			this.bInvokeMOPageCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Invoke MO", this.bInvokeMOPageCheckBox.Checked, syncDirection);
			this.bSTDMExportLCMSCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Export LCMS", this.bSTDMExportLCMSCheckBox.Checked, syncDirection);

			this.bSTDMSaveReportAs.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("Develop Method Report Name", this.bSTDMSaveReportAs.Text.Trim(), syncDirection); 

			// The validating handler is called directly with a fresh CancelEventArgs whose Cancel
			// result is never read. It runs only for its side effects on the report name, before
			// the print options are synced.
			bSTDMSaveReportAs_Validating(this.bSTDMSaveReportAs, new CancelEventArgs());
			this.bSTDMPrintDevelopMethodReportCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Print Develop Method Report", this.bSTDMPrintDevelopMethodReportCheckBox.Checked, syncDirection);
			this.bSTDMPrintPDFDevelopMethodReportCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Print PDF Develop Method Report", this.bSTDMPrintPDFDevelopMethodReportCheckBox.Checked, syncDirection);
			this.bSTDMKeepHTMLDevelopMethodReportCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Keep HTML Develop Method Report", this.bSTDMKeepHTMLDevelopMethodReportCheckBox.Checked, syncDirection);

			if (usingRegulatedSecurity)
				bSTDMKeepHTMLDevelopMethodReportCheckBox.Checked = false;


			// The MRM transitions dropdown is synced through its Text rather than SelectedIndex,
			// so the stored value is the shown string.
			this.bSTDMNumberOfTracesDropdown.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("Number of MRM Transitions", this.bSTDMNumberOfTracesDropdown.Text, syncDirection);

			this.bSTDMFluidicsFlowPathDropdown.SelectedIndex = IntelliStartConfiguration.Instance.SyncSetting<int>("Develop Method Flow Path", this.bSTDMFluidicsFlowPathDropdown.SelectedIndex, syncDirection);
			this.bSTDMFluidicsReservoirDropdown.SelectedIndex = IntelliStartConfiguration.Instance.SyncSetting<int>("Develop Method Reservoir", this.bSTDMFluidicsReservoirDropdown.SelectedIndex, syncDirection);
			// The flow rate is kept as raw text with no trimming, unlike the name fields above.
			this.bSTDMFludicsSampleFlowRate.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("Develop Method Flow Rate", this.bSTDMFludicsSampleFlowRate.Text, syncDirection);

			// The basic compound table is range-checked after all its rows and options are synced.
			// The advanced table gets the same check with true further down.
			RangeCheckCompoundTable(false, -1);

			// Both sodium warning icons are hidden first, so the loop can only turn them on. Each
			// one ends visible if any row's setting matches.
			this.aPosAdductASodiumWarnPicBox.Visible = false;
			this.aPosAdductBSodiumWarnPicBox.Visible = false;

			for (int i = 0; i < compoundsRowCount; i++)
			{
				string key = "Compound Setting " + (i + 1) + " ";

				// The advanced grid repeats the basic loop under the same per-row keys, adding
				// four adduct cells per row.
				DataGridViewCheckBoxCell cb = this.aSTDMCompoundsDataGridView.Rows[i].Cells["aEnableRow"] as DataGridViewCheckBoxCell;
				cb.Value = IntelliStartConfiguration.Instance.SyncSetting(key + "Enabled", (cb.Value != null && (bool)cb.Value), syncDirection);
				this.aSTDMCompoundsDataGridView.Rows[i].Cells["aCompoundName"].Value = IntelliStartConfiguration.Instance.SyncSetting<string>(key + "Name", (string)this.aSTDMCompoundsDataGridView.Rows[i].Cells["aCompoundName"].Value, syncDirection);
				this.aSTDMCompoundsDataGridView.Rows[i].Cells["aCompoundMass"].Value = IntelliStartConfiguration.Instance.SyncSetting<string>(key + "Mass", (string)this.aSTDMCompoundsDataGridView.Rows[i].Cells["aCompoundMass"].Value, syncDirection);

				IntelliStartConfiguration.Instance.SyncDataViewCombo(key + "Adduct A+", this.aSTDMCompoundsDataGridView.Rows[i].Cells["AdductAPos"], syncDirection);
				IntelliStartConfiguration.Instance.SyncDataViewCombo(key + "Adduct A-", this.aSTDMCompoundsDataGridView.Rows[i].Cells["AdductANeg"], syncDirection);
				IntelliStartConfiguration.Instance.SyncDataViewCombo(key + "Adduct B+", this.aSTDMCompoundsDataGridView.Rows[i].Cells["AdductBPos"], syncDirection);
				IntelliStartConfiguration.Instance.SyncDataViewCombo(key + "Adduct B-", this.aSTDMCompoundsDataGridView.Rows[i].Cells["AdductBNeg"], syncDirection);
				IntelliStartConfiguration.Instance.SyncDataViewCombo(key + "Ion Mode", this.aSTDMCompoundsDataGridView.Rows[i].Cells["aIonMode"], syncDirection, false);

				// The test reads the stored setting just synced, not the cell, and compares it to
				// the localized sodium ion string. For example, if only row 3 has that adduct as
				// A+, icon A shows and icon B stays hidden.
				if (IntelliStartConfiguration.Instance.GetSetting<string>(key + "Adduct A+") == Resources.GetString("SodiumIonString"))
					this.aPosAdductASodiumWarnPicBox.Visible = true;

				if (IntelliStartConfiguration.Instance.GetSetting<string>(key + "Adduct B+") == Resources.GetString("SodiumIonString"))
					this.aPosAdductBSodiumWarnPicBox.Visible = true;
			}

			this.aSTDMMultplyChargedParentsCheckbox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Multiply Charged Parents", this.aSTDMMultplyChargedParentsCheckbox.Checked, syncDirection);

			this.aSTDMCreateSampleTune.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Develop Sample Tune", this.aSTDMCreateSampleTune.Checked, syncDirection);
			this.aSTDMLoadSampleTune.Checked = !this.aSTDMCreateSampleTune.Checked;
			this.aSTDMSaveTuneAs.ReadOnly = this.aSTDMLoadSampleTune.Checked;
			this.aSTDMSaveTuneAs.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("Sample Tune Name", this.aSTDMSaveTuneAs.Text.Trim(), syncDirection);

			this.aSTDMDevelopSIRCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Develop SIR", this.aSTDMDevelopSIRCheckBox.Checked, syncDirection);
			this.aSTDMSIRMethodName.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("SIR Method Name", this.aSTDMSIRMethodName.Text.Trim(), syncDirection);
			this.aSTDMDevelopMRMCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Develop MRM", this.aSTDMDevelopMRMCheckBox.Checked, syncDirection);
			this.aSTDMMRMMethodName.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("MRM Method Name", this.aSTDMMRMMethodName.Text.Trim(), syncDirection);
			this.aSTDMAppendToMethodCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Append to existing method", this.aSTDMAppendToMethodCheckBox.Checked, syncDirection);
			// This passes true for the advanced set, after its SIR, MRM and append values are
			// applied.
			this.UpdateMethodDevelopControls(true);

			this.aInvokeMOPageCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Invoke MO", this.aInvokeMOPageCheckBox.Checked, syncDirection);
			this.aSTDMExportLCMSCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Export LCMS", this.aSTDMExportLCMSCheckBox.Checked, syncDirection);

			this.aSTDMSaveReportAs.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("Develop Method Report Name", this.aSTDMSaveReportAs.Text.Trim(), syncDirection);

			// As in the basic set, this validation runs for effect only, and its cancel flag is
			// discarded.
			aSTDMSaveReportAs_Validating(this.aSTDMSaveReportAs, new CancelEventArgs());
			this.aSTDMPrintDevelopMethodReportCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Print Develop Method Report", this.aSTDMPrintDevelopMethodReportCheckBox.Checked, syncDirection);
			this.aSTDMPrintPDFDevelopMethodReportCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Print PDF Develop Method Report", this.aSTDMPrintPDFDevelopMethodReportCheckBox.Checked, syncDirection);
			this.aSTDMKeepHTMLDevelopMethodReportCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("Keep HTML Develop Method Report", this.aSTDMKeepHTMLDevelopMethodReportCheckBox.Checked, syncDirection);

			if (usingRegulatedSecurity)
				aSTDMKeepHTMLDevelopMethodReportCheckBox.Checked = false;

			// These two range dropdowns exist only in the advanced set, so only the advanced pass
			// syncs them.
			IntelliStartConfiguration.Instance.SyncDropdown("Cone Voltage Range", ref this.aSTDMConeVoltageRangeDropdown, syncDirection);
			IntelliStartConfiguration.Instance.SyncDropdown("Collision Energy Range", ref this.aSTDMCollisionEnergyRangeDropdown, syncDirection);

			this.aSTDMNumberOfTracesDropdown.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("Number of MRM Transitions", this.aSTDMNumberOfTracesDropdown.Text, syncDirection);

			// Only in advanced mode is the text box synced. In basic mode a Save writes the
			// default value instead, and a Load leaves the text box untouched.
			if (advancedMode)
				this.aSTDMLowestFragmentIon.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("Lowest Fragment Ion", this.aSTDMLowestFragmentIon.Text, syncDirection);
			else
				if (syncDirection == IntelliStartConfiguration.SyncDirection.Save)
				{
					// don't use advanced value
					string lowestFragment = IntelliStartConfiguration.Instance.DefaultSetting["Lowest Fragment Ion"];
					// The return value is discarded because no control shows this setting in basic
					// mode.
					IntelliStartConfiguration.Instance.SyncSetting<string>("Lowest Fragment Ion", lowestFragment, syncDirection);
				}

			this.aSTDMFluidicsFlowPathDropdown.SelectedIndex = IntelliStartConfiguration.Instance.SyncSetting<int>("Develop Method Flow Path", this.aSTDMFluidicsFlowPathDropdown.SelectedIndex, syncDirection);
			this.aSTDMFluidicsReservoirDropdown.SelectedIndex = IntelliStartConfiguration.Instance.SyncSetting<int>("Develop Method Reservoir", this.aSTDMFluidicsReservoirDropdown.SelectedIndex, syncDirection);
			this.aSTDMFludicsSampleFlowRate.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("Develop Method Flow Rate", this.aSTDMFludicsSampleFlowRate.Text, syncDirection);

			// The advanced compound table is range-checked only after all its rows and related
			// options are synced.
			RangeCheckCompoundTable(true, -1);


			// Basic mode sync
			this.bSystemCheckPreRunVial.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("System Check Pre-Run Vial", this.bSystemCheckPreRunVial.Text, syncDirection);
			// The vial positions are synced as plain text, with no trimming.
			this.bSystemCheckRunVial.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("System Check Run Vial", this.bSystemCheckRunVial.Text, syncDirection);
			this.bSystemCheckPrintReportCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("System Check Print Report", this.bSystemCheckPrintReportCheckBox.Checked, syncDirection);
			this.bSystemCheckPrintPDFReportCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("System Check Print PDF Report", this.bSystemCheckPrintPDFReportCheckBox.Checked, syncDirection);
			this.bSystemCheckKeepHTMLReportCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("System Check Keep HTML Report", this.bSystemCheckKeepHTMLReportCheckBox.Checked, syncDirection);

			// As for the other Keep HTML boxes, the box is cleared after the sync, so under
			// regulated security the control ends unchecked whatever was stored.
			if (usingRegulatedSecurity)
				bSystemCheckKeepHTMLReportCheckBox.Checked = false;


			// Advanced mode sync
			this.aSystemCheckPreRunVial.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("System Check Pre-Run Vial", this.aSystemCheckPreRunVial.Text, syncDirection);
			// The advanced system-check controls share every key with the basic ones just above.
			this.aSystemCheckRunVial.Text = IntelliStartConfiguration.Instance.SyncSetting<string>("System Check Run Vial", this.aSystemCheckRunVial.Text, syncDirection);
			this.aSystemCheckPrintReportCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("System Check Print Report", this.aSystemCheckPrintReportCheckBox.Checked, syncDirection);
			this.aSystemCheckPrintPDFReportCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("System Check Print PDF Report", this.aSystemCheckPrintPDFReportCheckBox.Checked, syncDirection);
			this.aSystemCheckKeepHTMLReportCheckBox.Checked = IntelliStartConfiguration.Instance.SyncSetting<bool>("System Check Keep HTML Report", this.aSystemCheckKeepHTMLReportCheckBox.Checked, syncDirection);

			if (usingRegulatedSecurity)
				aSystemCheckKeepHTMLReportCheckBox.Checked = false;

			// PostSync must come last: on Save it writes the file, and that file should include
			// every setting synced above.
			PostSync(syncDirection, updateTypeOfAnalysis);
		}

		/// <summary>
		/// Runs only for Save, which PostSync treats as the store-to-file direction. It
		/// reads advancedMode before line 25 syncs it, so the mode the form is currently in decides
		/// which view is copied into the other.
		/// </summary>
		private void PreSync(IntelliStartConfiguration.SyncDirection syncDirection)
		{
			if (syncDirection == IntelliStartConfiguration.SyncDirection.Save) // save to file
			{
				if (advancedMode)
					UpdateBasicFromAdvanced();
				else
					UpdateAdvancedFromBasic();
			}
		}

		/// <summary>
		/// PostSync finishes what SyncSettings started. It syncs the dropdowns that both views
		/// share, saves the file only for Save, then refreshes control state. The refresh runs in
		/// both directions, so the controls are revalidated after a Load as well.
		/// </summary>
		private void PostSync(IntelliStartConfiguration.SyncDirection syncDirection, bool updateTypeOfAnalysis)
		{
			if (updateTypeOfAnalysis)
			{
				// Both analysis-type dropdowns use one key. On Save the advanced one is synced
				// second.
				IntelliStartConfiguration.Instance.SyncDropdown("Type of analysis", ref this.bRCTypeOfAnalysisDropdown, syncDirection);
				IntelliStartConfiguration.Instance.SyncDropdown("Type of analysis", ref this.aRCTypeOfAnalysisDropdown, syncDirection);
			}
			// The system-check type is always synced, regardless of updateTypeOfAnalysis.
			IntelliStartConfiguration.Instance.SyncDropdown("Type of system check", ref this.bSystemCheckTypeDropdown, syncDirection);
			IntelliStartConfiguration.Instance.SyncDropdown("Type of system check", ref this.aSystemCheckTypeDropdown, syncDirection);

			if (syncDirection == IntelliStartConfiguration.SyncDirection.Save) // save to file
				IntelliStartConfiguration.Instance.Save(); // not done on load because settings may change later

			// The edit boxes are revalidated and moved to their end after the save, so this
			// refresh does not affect what was written.
			RevalidateEditBoxes();
			SetEditBoxesToEnd();

			// This comes after every Keep HTML checkbox has been set, so the greying matches their
			// final state.
			CheckSecurity(); // to gray out the Keep HTML Report checkboxes

			CheckCreateSampleTuneValid(); // ensure a well-formed name when loading a create sample tune
		}
	}
}
