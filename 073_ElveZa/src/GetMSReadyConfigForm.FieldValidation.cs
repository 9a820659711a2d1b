/*
 * Validates the fields of the configuration form and keeps related controls and properties in step
 * with user edits. Each *_Validating handler casts its sender through a convertTo* helper, runs a
 * validate* method that returns an error text, and posts that text on the control's errorProvider,
 * with "" meaning the field is valid. Most name checks branch on DataSystemCheck.IsEmpower(): in
 * that mode entries are names, limited in length and checked by IsValidEmpowerName, and otherwise
 * they are paths checked by extension. Cross-field handlers call double_Validating first and read
 * its errorProvider result before comparing values. Leave and TextChanged handlers copy text into
 * form properties or tooltips, and the existence checks query method lists only while loggedIn is
 * true.
 */
namespace ElveZa
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.IO;
	using System.Text.RegularExpressions;

	public partial class GetMSReadyConfigForm : ConsoleForm
	{
		/// <summary>
		/// Returns true only when the "tune" list from mss.GetXmlMethodNames holds a name equal to
		/// tuneMethod under a case-sensitive ==. When loggedIn is false it returns false without
		/// querying. The call yields a count and a native pointer, which IntPtrToArray turns into
		/// the list scanned here.
		/// </summary>
		private bool EmpowerTuneMethodExists(string tuneMethod)
		{
			if (!this.loggedIn)
			{
				return false;
			}

			int dwNumNames = 0;
			IntPtr pszNames = IntPtr.Zero;
			mss.GetXmlMethodNames("tune",out dwNumNames, out pszNames);
			ArrayList Names = this.IntPtrToArray(dwNumNames, pszNames);
			
			foreach(string i in Names)
			{
				if(i == tuneMethod)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same lookup as EmpowerTuneMethodExists but over the "calibration" list, so a name that
		/// differs only in letter case is not found.
		/// </summary>
		private bool EmpowerCalibrationMethodExists(string calibrationMethod)
		{
			if (!this.loggedIn)
			{
				return false;
			}

			int dwNumNames = 0;
			IntPtr pszNames = IntPtr.Zero;
			mss.GetXmlMethodNames("calibration",out dwNumNames, out pszNames);
			ArrayList Names = this.IntPtrToArray(dwNumNames, pszNames);

			foreach(string i in Names)
			{
				if(i == calibrationMethod)
				{
					return true;
				}  
			}
			return false;
		}
		
		/// <summary>
		/// Reads names from empowerMethodSets.Names for mtkInstThisInstrument and casts the result
		/// with as. Any result that is not an Array counts as no names, so the method returns
		/// false.
		/// </summary>
		private bool EmpowerInstrumentMethodExists(string instrumentMethod)
		{
			if (!this.loggedIn)
			{
				return false;
			}
			Array allInstrumentMethodNames = this.empowerMethodSets.Names(MillenniumToolkitExtension.mtkMethodType.mtkInstThisInstrument) as Array;
			if(allInstrumentMethodNames != null)
			{
				foreach(string i in allInstrumentMethodNames)
				{
					if(i == instrumentMethod)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Looks for methodSet among the names returned for mtkMassSpecification. It uses the same
		/// exact comparison and gives the same false result when not logged in or when no Array
		/// comes back.
		/// </summary>
		private bool EmpowerMethodSetExists(string methodSet)
		{
			if (!this.loggedIn)
			{
				return false;
			}
			Array allMethodSetExceptAutotuneandCalibration = this.empowerMethodSets.Names(MillenniumToolkitExtension.mtkMethodType.mtkMassSpecification) as Array;
			if(allMethodSetExceptAutotuneandCalibration != null)
			{
				foreach(string i in allMethodSetExceptAutotuneandCalibration)
				{
					if(i == methodSet)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Loads one of two preset sets of start mass, end mass and speeds, chosen by
		/// MSGlobals.RemoteMS.IsTQ. It then revalidates the four boxes so each error mark is
		/// recomputed from the box's current text.
		/// </summary>
		private void calibrationDefaultsButton_Click(object sender, System.EventArgs e)
		{
			if (MSGlobals.RemoteMS.IsTQ)
			{// Begin TQ
				StartMass = 40;		
				EndMass = 2040;		
				SlowSpeed = 10;
				FastSpeed = (double)1.0;
				// End TQ
			}
			else
			{
				StartMass = 2;		
				EndMass = 2040;		
				SlowSpeed = 6;
				FastSpeed = (double)0.2;
			}

			// A fresh CancelEventArgs is enough because double_Validating only ever sets Cancel to
			// false, and no real focus change is being blocked.
			CancelEventArgs noCancel = new CancelEventArgs();
			double_Validating(this.startMass, noCancel);
			double_Validating(this.endMass, noCancel);
			double_Validating(this.slowSpeed, noCancel);
			double_Validating(this.fastSpeed, noCancel);
		}

		/// <summary>
		/// When the form loses activation, its filename and keyword fields are passed to
		/// F1HelpFilter.SetPreviousHelpID.
		/// </summary>
		private void GetMSReadyConfigForm_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

		
        /// <summary>
        /// Uses an explicit cast and catches InvalidCastException, so any other control type yields
        /// null. A null argument also yields null, because casting null succeeds. Every handler
        /// returns early on this null, which lets the handlers ignore senders of the wrong kind.
        /// </summary>
        private ConsoleTextBox convertToTalrelorTextControl(object control)
        {
	        // test to see if we have been handed a Talrelor text control
	        ConsoleTextBox consoleTextBox = null;
	        try
	        {
		        consoleTextBox = (ConsoleTextBox)control;
	        }
	        catch (InvalidCastException)
	        {
		        // return null...not a ConsoleTextBox control
		        return null;
	        }
	        return consoleTextBox;
        }

        /// <summary>
        /// Same cast-or-null pattern for the standard ComboBox.
        /// </summary>
        private System.Windows.Forms.ComboBox convertToComboBoxControl(object control)
        {
	        // test to see if we have been handed a ComboBox control
	        System.Windows.Forms.ComboBox comboBox = null;
	        try
	        {
		        comboBox = (System.Windows.Forms.ComboBox)control;
	        }
	        catch (InvalidCastException)
	        {
		        // return null...not a ComboBox control
		        return null;
	        }
	        return comboBox;
        }

        /// <summary>
        /// Same cast-or-null pattern for ConsoleDropdown, which the *DropDown_Validating handlers
        /// use.
        /// </summary>
        private ConsoleDropdown convertToTalrelorDropDownControl(object control)
        {
	        // test to see if we have been handed a Talrelor dropdown control
	        ConsoleDropdown consoleDropDown = null;
	        try
	        {
		        consoleDropDown = (ConsoleDropdown)control;
	        }
	        catch (InvalidCastException)
	        {
		        // return null...not a ConsoleDropdown control
		        return null;
	        }
	        return consoleDropDown;
        }

		/// <summary>
		/// Checks a whole-number entry against the box's Minimum and Maximum. Cancel is forced to
		/// false, so focus is never held; instead a bad entry is marked on errorProvider and its
		/// text is cleared. Empty text gets the out-of-limits message with min and max filled in.
		/// Text that Convert.ToInt32 rejects, such as "1.5" or a value beyond Int32, gets the
		/// bad-format message. A parsed 12 with limits 0 to 10 gets the out-of-limits message.
		/// </summary>
		private void integer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleTextBox numBox = convertToTalrelorTextControl(sender);
			if (numBox == null)
				return;

			e.Cancel = false;
			double minVal = Convert.ToDouble(numBox.Minimum);
			double maxVal = Convert.ToDouble(numBox.Maximum);

			// Get the text in the control
			String text = numBox.Text;
			if (text.Length == 0)
			{
				String error = String.Format(Resources.GetString("GetMSReadyConfigIntegerValidationOutOfLimits"),minVal,maxVal);
				numBox.errorProvider.SetError(numBox,error);
				numBox.Text = "";
				return;
			}
			int num = 0;
			try
			{
				num = Convert.ToInt32(text);
			}
			catch
			{
				String error = Resources.GetString("GetMSReadyConfigIntegerValidationBadFormat");
				numBox.errorProvider.SetError(numBox,error);
				numBox.Text = "";
				return;
			}
			if (num < minVal || num > maxVal )
			{
				String error = String.Format(Resources.GetString("GetMSReadyConfigIntegerValidationOutOfLimits"),minVal,maxVal);
				numBox.errorProvider.SetError(numBox,error);
				numBox.Text = "";
				return;		// skip over formatting of out-of-range entries
			}
			// The "" error is what other handlers read as a valid field.
			numBox.errorProvider.SetError(numBox, "");
		}

		private void double_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleTextBox numBox  = convertToTalrelorTextControl (sender);	
			if (numBox == null)
				return;

			e.Cancel = false;
			double minVal = Convert.ToDouble(numBox.Minimum);
			double maxVal = Convert.ToDouble(numBox.Maximum);

			// Get the text in the control
			String text = numBox.Text;
			if (text.Length == 0)
			{
				String error = doubleOutOfLimitsErrorMsg(numBox); 
				numBox.errorProvider.SetError(numBox,error);
				numBox.Text = "";
				return;
			}
			double num = 0;
			try
			{
				num = Convert.ToDouble(text);
			}
			catch
			{
				String error = Resources.GetString("GetMSReadyConfigDoubleValidationBadFormat");
				numBox.errorProvider.SetError(numBox,error);
				numBox.Text = "";
				return;
			}
			if (num < minVal || num > maxVal )
			{
				String error = doubleOutOfLimitsErrorMsg(numBox); 
				numBox.errorProvider.SetError(numBox,error);
				numBox.Text = "";
				return;		// skip over formatting of out-of-range entries
			}
			numBox.errorProvider.SetError(numBox, "");
		}

		/// <summary>
		/// Picks the message by DecimalPlaces. Values 1 and 2 have their own texts, and every other
		/// value, 0 and 3 or more included, uses the 3-decimal text. Min and max go into the format
		/// as doubles.
		/// </summary>
		private String doubleOutOfLimitsErrorMsg(ConsoleTextBox control)
		{
			double minVal = Convert.ToDouble(control.Minimum);
			double maxVal = Convert.ToDouble(control.Maximum);

			switch (control.DecimalPlaces) 
			{
				case 1:
					return String.Format(Resources.GetString("GetMSReadyConfigDouble1dpValidationOutOfLimits"),minVal,maxVal);
				case 2:
					return String.Format(Resources.GetString("GetMSReadyConfigDouble2dpValidationOutOfLimits"),minVal,maxVal);
				default:
					return String.Format(Resources.GetString("GetMSReadyConfigDouble3dpValidationOutOfLimits"),minVal,maxVal);
			}
		}

		/// <summary>
		/// Trims before the empty test, so an entry of only spaces is flagged. Unlike the numeric
		/// handlers, this one leaves the text as typed.
		/// </summary>
		private void vial_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleTextBox textControl  = convertToTalrelorTextControl (sender);	
			if (textControl == null)
				return;

			e.Cancel = false;
            string text = textControl.Text.Trim();
			if (text.Length == 0)
			{
				String error = Resources.GetString("GetMSReadyConfigVialValidiationFail");
				textControl.errorProvider.SetError(textControl,error);
				return;
			}
			textControl.errorProvider.SetError(textControl, "");
		}

		/// <summary>
		/// Text-box version of the tune check. tuneFileDropDown_Validating does the same for the
		/// dropdown, and both delegate to validateTuneFile.
		/// </summary>
		private void tuneFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleTextBox textControl = convertToTalrelorTextControl(sender);
			if (textControl == null)
				return;

			e.Cancel = false;
			String error =  validateTuneFile(textControl.Text);
			if ("" != error)
			{
				textControl.errorProvider.SetError(textControl, error);
				return;
			}

			textControl.errorProvider.SetError(textControl, "");
		}

		private void tuneFileDropDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleDropdown dropdownControl = convertToTalrelorDropDownControl(sender);
			if (dropdownControl == null)
				return;

			e.Cancel = false;
			String error =  validateTuneFile(dropdownControl.Text);
			if ("" != error)
			{
				dropdownControl.errorProvider.SetError(dropdownControl, error);
				return;
			}

			dropdownControl.errorProvider.SetError(dropdownControl, "");
		}

		/// <summary>
		/// Returns an error text or "" for a tune entry. An empty entry gets a method message under
		/// IsEmpower and a file message otherwise. Under IsEmpower a name over 30 characters fails
		/// first. After that, the CurrentTuneMethod resource text is accepted as it stands, and any
		/// other name must pass IsValidEmpowerName. Outside that mode the lowercased extension must
		/// equal TuneFileExtension; for example, "MS.IPR" gives ".ipr", and a path with no
		/// extension gives "".
		/// </summary>
		private String validateTuneFile(String tuneFile)
		{
			bool empower = DataSystemCheck.IsEmpower();

			if (tuneFile.Length == 0)
			{
				if(empower)
				{
					return Resources.GetString("GetMSReadyConfigNoTuneMethod");
				}
				else
				{
					return Resources.GetString("GetMSReadyConfigNoTuneFile");
				}
			}

			if (empower)
			{
				if(tuneFile.Length > 30)
				{
					return Resources.GetString("GetMSReadyConfigLongTuneMethodName");
				}
				else if(tuneFile != Resources.GetString("CurrentTuneMethod") && !this.IsValidEmpowerName(tuneFile))
				{
					return Resources.GetString("GetMSReadyConfigInvalidTuneMethod");
				} 
			}
			else
			{
				FileInfo info = new FileInfo(tuneFile);
				String ext = info.Extension.ToLower();
				if (TuneFileExtension != ext)
				{
					return Resources.GetString("GetMSReadyConfigBadTuneMethodExtension");
				}
			}
			return "";
		}

		/// <summary>
		/// Text-box and dropdown calibration handlers both go through validateCalibrationFile.
		/// </summary>
		private void calFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleTextBox textControl = convertToTalrelorTextControl(sender);
			if (textControl == null)
				return;

			e.Cancel = false;
			String error =  validateCalibrationFile(textControl.Text);
			if ("" != error)
			{
				textControl.errorProvider.SetError(textControl, error);
				return;
			}

			textControl.errorProvider.SetError(textControl, "");
		}

		private void calFileDropDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleDropdown dropdownControl = convertToTalrelorDropDownControl(sender);
			if (dropdownControl == null)
				return;

			e.Cancel = false;
			String error =  validateCalibrationFile(dropdownControl.Text);
			if ("" != error)
			{
				dropdownControl.errorProvider.SetError(dropdownControl, error);
				return;
			}

			dropdownControl.errorProvider.SetError(dropdownControl, "");
		}

		/// <summary>
		/// Mirrors validateTuneFile for calibration entries, but exempts no special name. Under
		/// IsEmpower, every name up to 30 characters must pass IsValidEmpowerName. Otherwise the
		/// lowercased extension must equal CalFileExtension.
		/// </summary>
		private String validateCalibrationFile(String calibrationFile)
		{
			bool empower = DataSystemCheck.IsEmpower();

			if (calibrationFile.Length == 0)
			{
				if(empower)
				{
					return Resources.GetString("GetMSReadyConfigNoCalMethod");
				}
				else
				{
					return Resources.GetString("GetMSReadyConfigNoCalFile");
				} 
			}

			if (empower)
			{
				if (calibrationFile.Length > 30)
				{
					return Resources.GetString("GetMSReadyConfigLongCalMethodName");
				}else
				{
					if(!this.IsValidEmpowerName(calibrationFile))
					{
						return Resources.GetString("GetMSReadyConfigInvalidCalMethod");
					}
				}
			}
			else
			{
				FileInfo info = new FileInfo(calibrationFile);
				String ext = info.Extension.ToLower();
				if (CalFileExtension != ext)
				{
					return Resources.GetString("GetMSReadyConfigBadCalFileExtension");
				}
			}
			return "";
		}

		private void lcFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleTextBox textControl = convertToTalrelorTextControl(sender);
			if (textControl == null)
				return;

			e.Cancel = false;
			String error =  validateLcFile(textControl.Text);
			if ("" != error)
			{
				textControl.errorProvider.SetError(textControl, error);
				return;
			}

			textControl.errorProvider.SetError(textControl, "");
		}

		/// <summary>
		/// Differs from the other checks in three ways: one empty message serves both modes, there
		/// is no 30-character limit, and outside IsEmpower any non-empty text passes with no
		/// extension test.
		/// </summary>
		private String validateLcFile(String lcFile)
		{
			bool empower = DataSystemCheck.IsEmpower();

			if (lcFile.Length == 0)
			{
				return Resources.GetString("GetMSReadyConfigNoLcMethod");
			}

			if (empower && !this.IsValidEmpowerName(lcFile))
			{
				return Resources.GetString("GetMSReadyConfigInvalidLCMethod");
			}

			return "";
		}

		/// <summary>
		/// Text-box and dropdown experiment handlers both go through validateExperimentFile.
		/// </summary>
		private void experimentFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleTextBox textControl = convertToTalrelorTextControl(sender);
			if (textControl == null)
				return;

			e.Cancel = false;
			String error =  validateExperimentFile(textControl.Text);
			if ("" != error)
			{
				textControl.errorProvider.SetError(textControl, error);
				return;
			}

			textControl.errorProvider.SetError(textControl, "");
		}

		private void experimentFileDropDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleDropdown dropdownControl = convertToTalrelorDropDownControl(sender);
			if (dropdownControl == null)
				return;

			e.Cancel = false;
			String error =  validateExperimentFile(dropdownControl.Text);
			if ("" != error)
			{
				dropdownControl.errorProvider.SetError(dropdownControl, error);
				return;
			}

			dropdownControl.errorProvider.SetError(dropdownControl, "");
		}

		/// <summary>
		/// When the dropdown shows the GetMSReadyConfigNewMethodSet resource text, the error stays
		/// "" and the field is marked valid. Any other text goes through validateExperimentFile.
		/// </summary>
		private void methodNameDropDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleDropdown dropdownControl = convertToTalrelorDropDownControl(sender);
			if (dropdownControl == null)
				return;

			e.Cancel = false;
			String error = "";
			if(dropdownControl.Text != Resources.GetString("GetMSReadyConfigNewMethodSet"))
			{
				error = validateExperimentFile(dropdownControl.Text);
			}

			if ("" != error)
			{
				dropdownControl.errorProvider.SetError(dropdownControl, error);
				return;
			}

			dropdownControl.errorProvider.SetError(dropdownControl, "");
		}

		/// <summary>
		/// Applies the calibration rules to experiment entries. An empty entry gets a mode-specific
		/// message. Under IsEmpower a name must be at most 30 characters and pass
		/// IsValidEmpowerName. Otherwise the lowercased extension must equal ExpFileExtension.
		/// </summary>
		private String validateExperimentFile(String experimentFile)
		{
			bool empower = DataSystemCheck.IsEmpower(); 

			if (experimentFile.Length == 0)
			{
				if(empower)
				{
					return Resources.GetString("GetMSReadyConfigNoExperimentMethod");
				}
				else
				{
					return Resources.GetString("GetMSReadyConfigNoExperimentFile");
				} 
			}
			else
			{
				if (!empower)
				{
					FileInfo info = new FileInfo(experimentFile);
					String ext = info.Extension.ToLower();
					if (ExpFileExtension != ext)
					{
						return Resources.GetString("GetMSReadyConfigBadExpFileExtension");
					}
				}
				else
				{
					if (experimentFile.Length > 30)
					{
						return Resources.GetString("GetMSReadyConfigLongExperimentMethodName");
					}else
					{
						if(!this.IsValidEmpowerName(experimentFile))
						{
							return Resources.GetString("GetMSReadyConfigInvalidExperimentMethod");
						}
					}
				}
			}
			return "";
		}

		private void plateTypeDropDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleDropdown dropdownControl = convertToTalrelorDropDownControl(sender);
			if (dropdownControl == null)
				return;

			e.Cancel = false;
			String error =  validatePlateType(dropdownControl.Text);
			if ("" != error)
			{
				dropdownControl.errorProvider.SetError(dropdownControl, error);
				return;
			}

			dropdownControl.errorProvider.SetError(dropdownControl, "");
		}

		/// <summary>
		/// Checks only that the text is non-empty and at most 30 characters. The plate type is not
		/// run through IsValidEmpowerName.
		/// </summary>
		private String validatePlateType(String plateType)
		{
			if (plateType.Length == 0)
			{
				return Resources.GetString("GetMSReadyConfigNoPlateType");
			}
			if (plateType.Length >30)
			{
				return Resources.GetString("GetMSReadyConfigLongPlateTypeName");
			}
			return "";
		}

		private void reportDropDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleDropdown dropdownControl = convertToTalrelorDropDownControl(sender);
			if (dropdownControl == null)
				return;

			e.Cancel = false;
			String error =  validateReportMethod(dropdownControl.Text);
			if ("" != error)
			{
				dropdownControl.errorProvider.SetError(dropdownControl, error);
				return;
			}

			dropdownControl.errorProvider.SetError(dropdownControl, "");
		}

		/// <summary>
		/// A report method is rejected only when empty.
		/// </summary>
		private String validateReportMethod(String reportMethod)
		{
			if (reportMethod.Length == 0)
			{
				return Resources.GetString("GetMSReadyConfigNoReportMethod");
			}
			return "";
		}

		/// <summary>
		/// Unlike vial_Validating, this handler does not trim, so a name made only of spaces
		/// passes.
		/// </summary>
		private void generalFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleTextBox textControl = convertToTalrelorTextControl(sender);
			if (textControl == null)
				return;

			e.Cancel = false;
		    string text = textControl.Text;
			if (text.Length == 0)
			{
				String error = Resources.GetString("GetMSReadyConfigNoFilename");
				textControl.errorProvider.SetError(textControl,error);
				return;
			}
			textControl.errorProvider.SetError(textControl, "");
		}

		private void sampleSetDropDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleDropdown dropdownControl = convertToTalrelorDropDownControl(sender);
			if (dropdownControl == null)
				return;

			e.Cancel = false;
			String error =  validateSampleSet(dropdownControl.Text);
			if ("" != error)
			{
				dropdownControl.errorProvider.SetError(dropdownControl, error);
				return;
			}

			dropdownControl.errorProvider.SetError(dropdownControl, "");
		}

		/// <summary>
		/// Same two checks as validatePlateType: non-empty and at most 30 characters.
		/// </summary>
		private String validateSampleSet(String sampleSet)
		{
			if (sampleSet.Length == 0)
			{
				return Resources.GetString("GetMSReadyConfigNoSampleSet");
			}
			if (sampleSet.Length >30)
			{
				return Resources.GetString("GetMSReadyConfigLongSampleSetName");
			}
			return "";
		}

		private void reportFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConsoleTextBox textControl = convertToTalrelorTextControl(sender);
			if (textControl == null)
				return;

			e.Cancel = false;
			String error =  validateReportFile(textControl.Text);
			if ("" != error)
			{
				textControl.errorProvider.SetError(textControl, error);
				return;
			}

			textControl.errorProvider.SetError(textControl, "");
		}

		/// <summary>
		/// The extension is compared with ReportFileExtension only outside IsEmpower. Under
		/// IsEmpower any non-empty text passes.
		/// </summary>
		private String validateReportFile(String reportFile)
		{
			if (reportFile.Length == 0)
			{
				return Resources.GetString("GetMSReadyConfigNoReportFilename");
			}else
			{
				if (!DataSystemCheck.IsEmpower())
				{
					FileInfo info = new FileInfo(reportFile);
					String ext = info.Extension.ToLower();
					if (ReportFileExtension != ext)
					{
						return Resources.GetString("GetMSReadyConfigBadRepotrFileExtension");
					}
				}
			}
			return "";
		}

		/// <summary>
		/// Accepts s only when every character is in the class. That class covers ASCII letters and
		/// digits, @, %, _, space, CJK unified ideographs, Katakana, Hiragana, Hangul and Yi
		/// syllables, the U+FF03 to U+FF5A range, and any Zs space. The pattern is anchored only at
		/// the start, so the match.Value == s test is what rejects a later disallowed character:
		/// "Tune-1" matches just "Tune" and fails. An empty s fails because + needs at least one
		/// character.
		/// </summary>
		private bool IsValidEmpowerName(string s)
		{
			Match match = Regex.Match(s, @"^[A-Za-z0-9@%_ \p{IsCJKUnifiedIdeographs}\p{IsKatakana}\p{IsHiragana}\p{IsHangulSyllables}\p{IsYiSyllables}\uFF03-\uFF5A\p{Zs}]+");
			return match.Success && (match.Value == s);
		}

		/// <summary>
		/// Runs the checks only while masslynxSysCheckSignalToNoise is checked; when it is
		/// unchecked, the start box's error is cleared outright. When checked, the range check runs
		/// first and any error it posts is kept. Start must then be strictly below end, so 5 and 5
		/// fails. If either text fails to parse, the method returns with the start box still marked
		/// valid.
		/// </summary>
		private void masslynxSysCheckNoiseStart_Validating(object sender, CancelEventArgs e)
		{
			if(masslynxSysCheckSignalToNoise.Checked)
			{
				e.Cancel = false;
				double_Validating(sender, e);

				if("" != masslynxSysCheckNoiseStart.errorProvider.GetError(masslynxSysCheckNoiseStart))
				{
					return;
				}

				double snrStartVal = 0;
				double snrEndVal = 0;
				try
				{
					snrStartVal = Convert.ToDouble(masslynxSysCheckNoiseStart.Text);
					snrEndVal = Convert.ToDouble(masslynxSysCheckNoiseEnd.Text);
				}
				catch
				{
					return;
				}

				if(snrStartVal >= snrEndVal)
				{
					string errorMessage = Resources.GetString("GetMSReadyConfigSNRStartValue");
					masslynxSysCheckNoiseStart.errorProvider.SetError(masslynxSysCheckNoiseStart, errorMessage);
					return;
				}
			}
			masslynxSysCheckNoiseStart.errorProvider.SetError(masslynxSysCheckNoiseStart, "");
		}

		/// <summary>
		/// Counterpart check on the end box. Unlike the start handler, it sets Cancel to true when
		/// end is not above start, which keeps focus in the box until the order is changed. Each
		/// handler marks only its own box, so an order error on one box stays until that box is
		/// validated again.
		/// </summary>
		private void masslynxSysCheckNoiseEnd_Validating(object sender, CancelEventArgs e)
		{
			if(masslynxSysCheckSignalToNoise.Checked)
			{
				e.Cancel = false;
				double_Validating(sender, e);

				if("" != masslynxSysCheckNoiseEnd.errorProvider.GetError(masslynxSysCheckNoiseEnd))
				{
					return;
				}

				double snrStartVal = 0;
				double snrEndVal = 0;
				try
				{
					snrStartVal = Convert.ToDouble(masslynxSysCheckNoiseStart.Text);
					snrEndVal = Convert.ToDouble(masslynxSysCheckNoiseEnd.Text);
				}
				catch
				{
					return;
				}

				if(snrEndVal <= snrStartVal)
				{
					string errorMessage = Resources.GetString("GetMSReadyConfigSNREndValue");
					masslynxSysCheckNoiseEnd.errorProvider.SetError(masslynxSysCheckNoiseEnd, errorMessage);
					e.Cancel = true;
					return;
				}
			}
			masslynxSysCheckNoiseEnd.errorProvider.SetError(masslynxSysCheckNoiseEnd, "");
		}

		/// <summary>
		/// Shared by the start and end mass boxes. Once the sender passes its own range check and
		/// both texts parse, it derives the shortest allowed fast-scan time from the mass span and
		/// maxScanRate. It raises fastSpeed.Minimum to that time and then revalidates fastSpeed
		/// against the new floor. When maxScanRate is zero or less, the Minimum is left unchanged.
		/// </summary>
		private void instSetupLowAndHighMass_Validating(object sender, CancelEventArgs e)
		{
			e.Cancel = false;
			double_Validating(sender, e);

			ConsoleTextBox control = convertToTalrelorTextControl(sender);
			if (control == null)
				return;

			if ("" != control.errorProvider.GetError(control))
			{
				return;
			}

			double lowMass = 0;
			double highMass = 0;
			try
			{
				lowMass = Convert.ToDouble(this.startMass.Text);
				highMass = Convert.ToDouble(this.endMass.Text);
			}
			catch
			{
				return;
			}

			double minTime = 0.01; // calculated minimum always at least 1/100th sec, to 2dp is minimum time interval

			if(maxScanRate > 0)
			{
				double calculatedMinTime = (highMass - lowMass) / maxScanRate;
				// Rounds to the nearest hundredth, with halves going up. A span of 2000 at rate
				// 4379 gives 0.4567, and floor(45.67 + 0.5) / 100 gives 0.46. A span of 10 at rate
				// 5000 gives 0.002, which rounds to 0, so the 0.01 floor applies.
				calculatedMinTime = Math.Floor(calculatedMinTime * 100 + 0.5) / 100;
				minTime = Math.Max(minTime, calculatedMinTime);

				// Allow some rounding tolerance
				this.fastSpeed.Minimum = (float)(minTime - 0.00001);
				// With minTime at 0.46 the Minimum becomes about 0.45999, so an entry of exactly
				// 0.46 still passes this revalidation after the float conversion.
				CancelEventArgs noCancel = new CancelEventArgs();
				double_Validating(this.fastSpeed, noCancel);
			}  
		}

		/// <summary>
		/// Outside IsEmpower the tooltip mirrors the full text of parameterFile. The comparison
		/// skips resetting a tooltip that already matches.
		/// </summary>
		private void parameterFile_TextChanged(object sender, System.EventArgs e)
		{
			if(!DataSystemCheck.IsEmpower())
			{
				if(this.toolTip.GetToolTip(this.parameterFile) != this.parameterFile.Text)
				{
					this.toolTip.SetToolTip(this.parameterFile, this.parameterFile.Text);
				}
			}
		}

		private void parameterFileComboBox_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Each control writes back only in its own mode. The text box feeds ParameterFile outside
		/// IsEmpower and the combo box feeds it under IsEmpower, so leaving the other mode's
		/// control does not overwrite the value.
		/// </summary>
		private void parameterFile_Leave(object sender, System.EventArgs e)
		{
			if(!DataSystemCheck.IsEmpower())
			{
				ParameterFile = this.parameterFile.Text;
			}    
		}

		private void parameterFileComboBox_Leave(object sender, System.EventArgs e)
		{
			if(DataSystemCheck.IsEmpower())
			{
				ParameterFile = this.parameterFileComboBox.Text;
			}    
		}

		/// <summary>
		/// Same tooltip mirroring for calibrationFile outside IsEmpower.
		/// </summary>
		private void calibrationFile_TextChanged(object sender, System.EventArgs e)
		{
			if(!DataSystemCheck.IsEmpower())
			{
				if(this.toolTip.GetToolTip(this.calibrationFile) != this.calibrationFile.Text)
				{
					this.toolTip.SetToolTip(this.calibrationFile, this.calibrationFile.Text);
				}
			}
		}

		private void calibrationFileComboBox_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Same mode-split write-back pair for CalibrationFile as for ParameterFile.
		/// </summary>
		private void calibrationFile_Leave(object sender, System.EventArgs e)
		{
			if(!DataSystemCheck.IsEmpower())
			{
				CalibrationFile = this.calibrationFile.Text;
			}      
		}

		private void calibrationFileComboBox_Leave(object sender, System.EventArgs e)
		{
			if(DataSystemCheck.IsEmpower())
			{
				CalibrationFile = this.calibrationFileComboBox.Text;
			} 
		}

		/// <summary>
		/// Same tooltip mirroring for sourceParameterFile.
		/// </summary>
		private void sourceParameterFile_TextChanged(object sender, System.EventArgs e)
		{
			if(!DataSystemCheck.IsEmpower())
			{
				if(this.toolTip.GetToolTip(this.sourceParameterFile) != this.sourceParameterFile.Text)
				{
					this.toolTip.SetToolTip(this.sourceParameterFile, this.sourceParameterFile.Text);
				}
			}
		}

		private void sourceParameterFileComboBox_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Same mode-split write-back pair for SourceTuneParameterFile.
		/// </summary>
		private void sourceParameterFile_Leave(object sender, System.EventArgs e)
		{
			if(!DataSystemCheck.IsEmpower())
			{
				SourceTuneParameterFile = this.sourceParameterFile.Text;
			}      
		}

		private void sourceParameterFileComboBox_Leave(object sender, System.EventArgs e)
		{
			if(DataSystemCheck.IsEmpower())
			{
				SourceTuneParameterFile = this.sourceParameterFileComboBox.Text;
			}   
		}

		/// <summary>
		/// The SIR and MRM output names are copied from both the text box and the combo box with no
		/// mode test, so the control left last sets the property.
		/// </summary>
		private void sirOutputFilename_Leave(object sender, System.EventArgs e)
		{
			SirOutputFilename = sirOutputFilename.Text;
		}

		private void sirOutputFilenameComboBox_Leave(object sender, System.EventArgs e)
		{
			SirOutputFilename = this.sirOutputFilenameComboBox.Text;
		}

		private void mrmOutputFilename_Leave(object sender, System.EventArgs e)
		{
			MrmOutputFilename = mrmOutputFilename.Text;
		}

		private void mrmOutputFilenameComboBox_Leave(object sender, System.EventArgs e)
		{
			MrmOutputFilename = this.mrmOutputFilenameComboBox.Text;
		}

		/// <summary>
		/// The experiment names are copied as typed, with no validation at this point.
		/// </summary>
		private void coneOptimiseExperiment_Leave(object sender, System.EventArgs e)
		{
			ConeOptimiseExperiment = this.coneOptimiseExperiment.Text;
		}

		private void daughterSearchExperiment_Leave(object sender, System.EventArgs e)
		{
			DaughterSearchExperiment = this.daughterSearchExperiment.Text;
		}

		/// <summary>
		/// Tooltip mirroring for the system-check tune and LC method boxes, outside IsEmpower only.
		/// </summary>
		private void masslynxSysCheckTuneMethod_TextChanged(object sender, System.EventArgs e)
		{
			if(!DataSystemCheck.IsEmpower())
			{
				if(this.toolTip.GetToolTip(this.masslynxSysCheckTuneMethod) != this.masslynxSysCheckTuneMethod.Text)
				{
					this.toolTip.SetToolTip(this.masslynxSysCheckTuneMethod, this.masslynxSysCheckTuneMethod.Text);
				}
			}
		}

		private void masslynxSysCheckLCMethod_TextChanged(object sender, System.EventArgs e)
		{
			if(!DataSystemCheck.IsEmpower())
			{
				if(this.toolTip.GetToolTip(this.masslynxSysCheckLCMethod) != this.masslynxSysCheckLCMethod.Text)
				{
					this.toolTip.SetToolTip(this.masslynxSysCheckLCMethod, this.masslynxSysCheckLCMethod.Text);
				}
			}
		}

		private void methodDevelopAdviceLinkLabel_Click(object sender, System.EventArgs e)
		{
			tabControl.SelectedTab = sourceTuneTab;
		}

		private void sourceTuneFileAdviceLinkLabel_Click(object sender, System.EventArgs e)
		{
			tabControl.SelectedTab = instTuneCalTab;
		}

		/// <summary>
		/// Any change to the develop or save options recomputes every dependent state at once.
		/// </summary>
		private void methodDevelopOptionChange(object sender, EventArgs e)
		{
			setMethodDeveloperOptions();
		}

		/// <summary>
		/// Derives enabled and checked states from the SIR, MRM and save-experiment check boxes.
		/// Each develop box is enabled only while the other is checked, so when just one is checked
		/// it cannot be cleared.
		/// </summary>
		private void setMethodDeveloperOptions()
		{
			developSIRCheck.Enabled = developMRMCheck.Checked;
			developMRMCheck.Enabled = developSIRCheck.Checked;
			sirOutputRuntime.Enabled = sirOutputFilenameComboBox.Enabled = developSIRCheck.Checked;        
			mrmOutputRuntime.Enabled  = mrmOutputFilenameComboBox.Enabled = developMRMCheck.Checked;

			// Gates every MRM-only control on developMRMCheck, setting mrmOutputRuntime again to
			// the same value as above.
			mrmOutputFilename.Enabled = mrmOutputFilenameBrowse.Enabled = mrmOutputRuntime.Enabled = daughterSearchExperiment.Enabled = collisionEnergyRampStart.Enabled = collisionEnergyRampEnd.Enabled = collisionEnergyRampStep.Enabled = developMRMCheck.Checked;

			// Under IsEmpower only produceAutoTuneReport is forced on. The save-experiment gating
			// applies only outside that mode.
			if(DataSystemCheck.IsEmpower())
			{
				produceAutoTuneReport.Enabled = true;
			}
			else
			{
			// The &= steps below must follow these assignments because they can only narrow them.
			// With saveExperimentFiles unchecked, the report box is unchecked and
			// daughterSearchExperiment is disabled even when MRM is on. The report output controls
			// stay enabled only while the report box is checked.
			coneOptimiseExperiment.Enabled  = produceAutoTuneReport.Enabled = reportOutputFilename.Enabled = reportOutputFilenameBrowse.Enabled = saveExperimentFiles.Checked;
			produceAutoTuneReport.Checked &= saveExperimentFiles.Checked;
			daughterSearchExperiment.Enabled &= saveExperimentFiles.Checked;
			reportOutputFilename.Enabled &= produceAutoTuneReport.Checked;
				reportOutputFilenameBrowse.Enabled &= produceAutoTuneReport.Checked;
			}

		}

		/// <summary>
		/// Refreshes the help context through SetHelpPage on every tab change.
		/// </summary>
		private void onTabSelected(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
			SetHelpPage();
		}

		/// <summary>
		/// Joins the parts without a separator, so MSGlobals.MassLynxDir must end in a backslash;
		/// DefaultReferenceFile builds its path the same way.
		/// </summary>
		private string ReferenceFileDir
		{
			get
			{
				return MSGlobals.MassLynxDir +  @"Ref\";
			}
		}

		/// <summary>
		/// Under IsEmpower the defaults are bare method names. Otherwise they are full paths, built
		/// by adding a backslash after MSGlobals.ProjectPath.
		/// </summary>
		private String DefaultSourceTuneParameterFile
		{
			get
			{
				if(DataSystemCheck.IsEmpower())
				{
					return "MS";
				}else
				{
					return MSGlobals.ProjectPath + @"\Acqudb\MS.ipr";
				}
			}
		}

		/// <summary>
		/// Instrument parameter default, following the same two-mode pattern as
		/// DefaultSourceTuneParameterFile.
		/// </summary>
		private String DefaultParameterFile
		{
			get
			{
				if(DataSystemCheck.IsEmpower())
				{
					return "Instrument";
				}
				else
				{
					return MSGlobals.ProjectPath + @"\Acqudb\Instrument.ipr";
				}
			}
		}

		/// <summary>
		/// Reference file default, a bare name under IsEmpower and otherwise a path in the Ref
		/// folder under MSGlobals.MassLynxDir.
		/// </summary>
		private String DefaultReferenceFile
		{
			get
			{
				if(DataSystemCheck.IsEmpower())
				{
					return "Naics2";
				}
				else
				{
					return MSGlobals.MassLynxDir +  @"Ref\Naics2.ref";
				}
			}
		}
	}
}
