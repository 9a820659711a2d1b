/*
 * Checks the system-check and file inputs of the configuration form and reports problems through
 * each control's error provider instead of holding focus. The Validating handlers build a message
 * from helper checks such as ValidateLCFile or ValidateMSExperimentFile. Each handler then sets
 * that message, or an empty string, as the control's error. SystemCheckValidateInputs re-runs
 * several handlers and reads back the error text of many controls, so the error providers are the
 * shared state between the two stages. ValidateFileName chains the smaller Check helpers in a
 * fixed order and returns the first non-empty message. The rest deletes system-check types, checks
 * the compound grids, sets picture-box tooltips, reads inlet settings from the registry and
 * owner-draws the function dropdown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using ElveZa;


namespace ElveZa {
	public partial class IntelliStartConfigurationForm : ConsoleForm
	{
		#region "SystemCheck validator code"

		/// <summary>
		/// Puts the message from ValidateMSExperimentFile on the sending text box, or clears the
		/// error when the message is empty. The check reads the SystemCheckMSMethod value, not the
		/// box's own Text. A sender that is not a ConsoleTextBox leaves everything unchanged.
		/// </summary>
		private void aSystemCheckMSMethod_Validating(object sender, CancelEventArgs e)
		{
			ConsoleTextBox txt = sender as ConsoleTextBox;
			if (txt == null)
				return;

			string msg = ValidateMSExperimentFile(SystemCheckMSMethod);
			if (String.IsNullOrEmpty(msg))
				txt.errorProvider.SetError(txt, string.Empty);
			else
			{
				txt.errorProvider.SetError(txt, msg);
				// Setting Cancel to false lets focus move on. The error stays recorded in the
				// provider, where SystemCheckValidateInputs and the other readers pick it up.
				e.Cancel = false;
			}
		}
	

		/// <summary>
		/// Follows the same pattern as the MS-method handler, with two differences. The sender goes
		/// through convertToTalrelorTextControl, which yields null for anything that is not a
		/// ConsoleTextBox. The message comes from ValidateLCFile applied to SystemCheckLCMethod.
		/// </summary>
		private void aSystemCheckLCMethod_Validating(object sender, CancelEventArgs e)
		{
			ConsoleTextBox txt = convertToTalrelorTextControl(sender);
			if (txt == null)
			   return;
				
			string msg = ValidateLCFile(SystemCheckLCMethod);
			if (String.IsNullOrEmpty(msg))
				txt.errorProvider.SetError(txt, string.Empty);
			else
			{
				txt.errorProvider.SetError(txt, msg);
				e.Cancel = false;
			}
		}

		/// <summary>
		/// Maps the dropdown's selected index to the row at the same index in
		/// systemCheckFunctionData, so the dropdown items and the table rows must stay in the same
		/// order. For example, index 2 reads Rows[2] and its FunctionID. With no selection the ID
		/// stays -1.
		/// </summary>
		private void aSystemCheckFunction_Validating(object sender, CancelEventArgs e)
		{
			int functionID = -1;
			int selectionIndex = this.aSystemCheckFunctionDropdown.SelectedIndex;
			if (selectionIndex > -1)
			{
				DataRow dr = systemCheckFunctionData.Rows[this.aSystemCheckFunctionDropdown.SelectedIndex];
				functionID = (int)dr["FunctionID"];
			}

			// A negative ID counts as no function, and this is an error only while the SIR/MRM
			// option is checked. In every other case the error is cleared.
			if ((functionID < 0) && this.aSystemCheckSIRMRM.Checked)
			{
				this.aSystemCheckFunctionDropdown.errorProvider.SetError(this.aSystemCheckFunctionDropdown, Resources.GetString("SystemCheckMustSpecifyFunction"));
				e.Cancel = false;
			}
			else
				this.aSystemCheckFunctionDropdown.errorProvider.SetError(this.aSystemCheckFunctionDropdown, string.Empty);
			
		}


		/// <summary>
		/// Reads ChannelID from systemCheckChannelData through the selected index, in the same way
		/// the function handler does. An ID of -1 means nothing is selected.
		/// </summary>
		private void aSystemCheckChannel_Validating(object sender, CancelEventArgs e)
		{
			int channelID = -1;
			int selectionIndex = this.aSystemCheckChannelDropdown.SelectedIndex;
			if (selectionIndex > -1)
			{
				DataRow dr = systemCheckChannelData.Rows[this.aSystemCheckChannelDropdown.SelectedIndex]; 
				channelID = (int)dr["ChannelID"];
			}

			// 1.	If in SIR/MRM mode, a valid (non-zero length) channel must be specified.
			// 2.	If in Scanning mode, the channel must reflect NOT APPLICABLE.
			if ((this.aSystemCheckSIRMRM.Checked) && (channelID < 0))
			{
				this.aSystemCheckChannelDropdown.errorProvider.SetError(this.aSystemCheckChannelDropdown, Resources.GetString("SystemCheckMustSpecifyChannel"));
				e.Cancel = false;
			}
			else 
				if ((this.aSystemCheckScanning.Checked) && (channelID >= 0))
			{
				// In Scanning mode, any selected channel with an ID of zero or more fails. When
				// neither rule applies the error is cleared, including when neither mode is
				// checked.
				this.aSystemCheckChannelDropdown.errorProvider.SetError(this.aSystemCheckChannelDropdown, Resources.GetString("SystemCheckChannelsPresent"));
				e.Cancel = false;
			}
			else
				this.aSystemCheckChannelDropdown.errorProvider.SetError(this.aSystemCheckChannelDropdown, string.Empty);
		}

		/// <summary>
		/// Runs the checks in a fixed order and returns the first non-empty message, or an empty
		/// string when all pass. The order is: empty name, platform-invalid path characters,
		/// length, the split into directory and file, barred path and file characters, directory
		/// existence, empty file part, and last, only when IsCreateFile is false, file existence.
		/// </summary>
		private string ValidateFileName(string fileName, FileType fileType, bool IsCreateFile)
		{
			string msg = string.Empty;
			// Empty name is checked first.
			msg = CheckForEmptyFilename(fileName, fileType);
			if (!String.IsNullOrEmpty(msg))
				return msg;

			// Check if there is any invalid character in the path.
			if (fileName.IndexOfAny(Path.GetInvalidPathChars()) != -1)
			{
				// This message is a fixed English prefix followed by the full set returned by
				// Path.GetInvalidPathChars, not a resource string like the other messages.
				msg = "Path cannot contain characters " + (new string(Path.GetInvalidPathChars()));
				return msg;
			}
			
			// Checks for valid length of the filename.
			msg = CheckForValidFileNameLength(fileName, fileType);
			if (!String.IsNullOrEmpty(msg))
				return msg;
			
			bool pathSpecified = true;
			string file = string.Empty;
			string path = string.Empty;

			// If either Path call throws ArgumentException, path and file keep their empty
			// defaults. The character checks below then pass, and the second empty-name check
			// reports a missing file.
			try
			{
				// GetDirectoryName returns null for a root such as C:\, which is reported with the
				// tune-path message whatever the file type. A bare name such as run.exp gives an
				// empty directory instead.
				path = Path.GetDirectoryName(fileName);
				if (null == path)
				{
					msg = Resources.GetString("SystemCheckInvalidPathTune");
					return msg ;
				}
				
				file = Path.GetFileName(fileName);
				
			}
			catch (System.ArgumentException)
			{
				// only happens if the fully qualified path contains an invalid char.  falls thru
				// and is processed by the subsequenct invalid path char test
			}

			// Checks for invalid characters in the path.
			msg = CheckForPathInvalidChar(path, fileType);
			if (!String.IsNullOrEmpty(msg))
				return msg;

			// Checks for invalid characters in the filename.
			msg = CheckForFileNameInvalidChar(file, fileType);
			if (!String.IsNullOrEmpty(msg))
				return msg;

			// Validate that the directory exists if one was specified

			if (!String.IsNullOrEmpty(path))
			{
				// A path that DirectoryInfo rejects leaves dirinfo null, and
				// CheckIfDirectoryExists reports null the same way as a directory that does not
				// exist.
				DirectoryInfo dirinfo = null;
				pathSpecified = true;

				try
				{
					dirinfo = new DirectoryInfo(path);
				}
				catch (System.ArgumentException)
				{
					// will be caught below as non-existant dir
				}
				catch (System.NotSupportedException)
				{
					// will be caught below as non-existant dir
				}
				msg = CheckIfDirectoryExists(dirinfo, fileType);
				if (!String.IsNullOrEmpty(msg))
					return msg;
			}

			else
				pathSpecified = false;
			
			// Check if filename is empty.
			 msg = CheckForEmptyFilename(file, fileType);
			if (!String.IsNullOrEmpty(msg))
				return msg;
			
			// For a file that must already exist, a name without a directory is resolved through
			// MSGlobals.UpdateProjectFilename with the Acqudb folder and TuneFileExtension,
			// whatever fileType is. A name with a directory is checked as given.
			if (!IsCreateFile)
			{
				string acqudbFile = string.Empty;
				FileInfo tunefileinfo;
				if (!pathSpecified)
				{
					acqudbFile = MSGlobals.UpdateProjectFilename(fileName, "Acqudb", TuneFileExtension);
					tunefileinfo = new FileInfo(acqudbFile);
				}
				else
					tunefileinfo = new FileInfo(fileName);

			// Check if the file exists.
			msg = CheckIfFileExists(tunefileinfo, fileType);
			if (!String.IsNullOrEmpty(msg))
				return msg;
			}
			return msg;
		}


		
		/// <summary>
		/// Returns the type-specific missing-file message for a null or empty name, and an empty
		/// string otherwise. A FileType outside the three cases in the switch gives an empty string
		/// even for an empty name.
		/// </summary>
		private string CheckForEmptyFilename(string fileName, FileType fileType)
		{
			string msg = string.Empty;
		
			if ( string.IsNullOrEmpty (fileName) )
			{
				switch (fileType)
				{
					case IntelliStartConfigurationForm.FileType.Tune:
						msg = Resources.GetString("SystemCheckNoTuneMethod");
						break;

					case IntelliStartConfigurationForm.FileType.Experiment:
						msg = Resources.GetString("SampleTuneNoExperiment");
						break;

					case IntelliStartConfigurationForm.FileType.Report:
						msg = Resources.GetString("SampleTuneNoReport");
						break;
				}
				return msg;
			}	
			return msg;
		}
		
		/// <summary>
		/// Flags slashes, the colon and the other listed characters in the bare file name, then
		/// appends the whole set to the message so the user sees every barred character. The name
		/// must not be null, because IndexOfAny is called on it.
		/// </summary>
		private string CheckForFileNameInvalidChar(string fileName, FileType fileType)
		{
			string msg = string.Empty;
			char [] fileInvalidChars ={ '/', '\\', '>', '<', '*', '?', ':', '"', '|' };

			if (fileName.IndexOfAny(fileInvalidChars) != -1)
			{
				switch (fileType)
				{
					case IntelliStartConfigurationForm.FileType.Tune:
						msg = Resources.GetString("SampleTuneFileInvalidCharacters");
						break;

					case IntelliStartConfigurationForm.FileType.Experiment:
						msg = Resources.GetString("MethodFileNameInvalidCharacters");
						break;

					case IntelliStartConfigurationForm.FileType.Report:
						msg = Resources.GetString("ReportFileNameInvalidCharacters");
						break;
				}
				msg = msg + new string(fileInvalidChars);
				return msg;
			}
		
			return msg;
		}


		/// <summary>
		/// Uses a narrower set than the file-name check. Slashes and the colon are allowed here, so
		/// a directory such as C:\data\runs passes.
		/// </summary>
		private string CheckForPathInvalidChar(string directory, FileType fileType)
		{
			string msg = string.Empty;
			char [] pathInvalidChars ={ '>', '<', '*', '?', '"', '|' };

			if (directory.IndexOfAny(pathInvalidChars) != -1 )
			{
				switch (fileType)
				{
					case IntelliStartConfigurationForm.FileType.Tune:
						msg = Resources.GetString("SampleTunePathInvalidCharacters");
						break;

					case IntelliStartConfigurationForm.FileType.Experiment:
						msg = Resources.GetString("MethodFilePathInvalidCharacters");
						break;

					case IntelliStartConfigurationForm.FileType.Report:
						msg = Resources.GetString("ReportFilePathInvalidCharacters");
						break;
				}

				msg = msg + new string(pathInvalidChars);
				return msg;
			}
			return msg;
		}
		
		/// <summary>
		/// Works out how many characters the file part may have once its directory is counted, and
		/// returns a message naming that count when the file part is longer. A name with no
		/// extension gets four fewer characters. For example, if MAX_FILENAME_LENGTH is 100,
		/// C:\data becomes C:\data\ of 8 characters, and an extensionless file part may have 100 -
		/// 4 - 8 = 88 characters.
		/// </summary>
		private string CheckForValidFileNameLength(string fileName,FileType fileType)
		{
			string dirName= string.Empty;
			string fName = string.Empty;
			
			try
			{
				dirName = Path.GetDirectoryName(fileName);
				fName = Path.GetFileName(fileName);

			}
			catch (System.ArgumentException)
			{
				// only happens if the fully qualified path contains an invalid char.  falls thru
				// and is processed by the subsequenct invalid path char test
			}
			
			if (dirName == string.Empty)
			{
				// A bare name is measured as if it were in the project's Acqudb folder, the same
				// folder name that ValidateFileName passes to UpdateProjectFilename.
				dirName = MSGlobals.ProjectPath+"\\Acqudb\\"; 
				fileName = dirName + fileName;
			}
			else
				dirName = dirName+"\\";

			int maxFilePathLength = MAX_FILENAME_LENGTH;
			// By this point fileName may already have the Acqudb folder prepended. Only its
			// extension is used from here on.
			string fileExtn = Path.GetExtension(fileName);
			if (fileExtn == string.Empty)
				maxFilePathLength = maxFilePathLength-4;
		
			string errMsg = string.Empty;
			// A directory longer than the limit makes lengthToEnter negative, so any non-empty
			// file part fails, and the message shows the negative count.
			int lengthToEnter = maxFilePathLength - dirName.Length;
			if (fName.Length > lengthToEnter)
			{
				switch (fileType)
				{
					case IntelliStartConfigurationForm.FileType.Tune:
						errMsg = Resources.GetString("SampleTuneFileNameTooLong") + lengthToEnter + " characters";
						break;

					case IntelliStartConfigurationForm.FileType.Experiment:
						errMsg = Resources.GetString("MethodFileNameTooLong") + lengthToEnter + " characters";
						break;

					case IntelliStartConfigurationForm.FileType.Report:
						errMsg = Resources.GetString("ReportFileNameTooLong") + lengthToEnter + " characters";
						break;
				}
				return errMsg;            
			}
			return errMsg;
		}

		/// <summary>
		/// A null dirinfo gets the same message as a directory that is not found on disk.
		/// </summary>
		private string CheckIfDirectoryExists(DirectoryInfo dirinfo, FileType fileType)
		{
			string msg = string.Empty;
			if ((dirinfo == null) || !(dirinfo.Exists))
			{
				switch (fileType)
				{
					case IntelliStartConfigurationForm.FileType.Tune:
						msg = Resources.GetString("SystemCheckInvalidPathTune");
						break;

					case IntelliStartConfigurationForm.FileType.Experiment:
						msg = Resources.GetString("SystemCheckInvalidPathExperiment");
						break;

					case IntelliStartConfigurationForm.FileType.Report:
						msg = Resources.GetString("SystemCheckInvalidPathReport");
						break;
				}
				return msg;

			}
			return msg;
		}


		/// <summary>
		/// Reuses the missing-file messages of CheckForEmptyFilename, so an absent file and an
		/// empty name look the same to the user. fileInfo must not be null.
		/// </summary>
		private string CheckIfFileExists(FileInfo fileInfo, FileType fileType)
		{
			string msg = string.Empty;
			if (!fileInfo.Exists)
			{
				switch (fileType)
				{
					case IntelliStartConfigurationForm.FileType.Tune:
						msg = Resources.GetString("SystemCheckNoTuneMethod");
						break;

					case IntelliStartConfigurationForm.FileType.Experiment:
						msg = Resources.GetString("SampleTuneNoExperiment");
						break;

					case IntelliStartConfigurationForm.FileType.Report:
						msg = Resources.GetString("SampleTuneNoReport");
						break;
				}
			
				return msg;
			}
			return msg;
		}


		/// <summary>
		/// Trims the name only for the emptiness test, and passes the untrimmed name to
		/// UpdateProjectFilename. FileInfo.Extension includes the leading dot and is lowercased
		/// here, so a match needs TuneFileExtension in lowercase with its dot.
		/// </summary>
		private string ValidateTuneFile(string tuneFile)
		{
			if (String.IsNullOrEmpty(tuneFile.Trim()))
			{
				return Resources.GetString("SystemCheckNoTuneMethod");
			}

			//determine if parial path
			string tunePath = MSGlobals.UpdateProjectFilename(tuneFile, "Acqudb", TuneFileExtension);
			
			//now check if physical tune file exists			
			FileInfo tunefileinfo = new FileInfo(tunePath);
			if (!tunefileinfo.Exists)
			{
				return Resources.GetString("SystemCheckTuneMethodNotExist");
			}

			string extension = tunefileinfo.Extension.ToLower();
			if (TuneFileExtension != extension)
			{
				return Resources.GetString("SystemCheckBadTuneMethodExtension");
			}

			return string.Empty;
		}


		/// <summary>
		/// Checks only that a name is given and that the file exists. The LC method file has no
		/// extension rule.
		/// </summary>
		private string ValidateLCFile(string lcFile)
		{
			if (string.IsNullOrEmpty(lcFile) || lcFile == "")
			{
				return Resources.GetString("SystemCheckNoLcMethod");
			}

			FileInfo info = new FileInfo(lcFile);
			if (!info.Exists)
			{

				return Resources.GetString("SystemCheckLCMethodNotExist");
			}

			return string.Empty;
		}
 
		/// <summary>
		/// Needs a non-null string, because Length is read first. After the empty check comes an
		/// existence check, then a lowercase extension compare against ExpFileExtension.
		/// </summary>
		private string ValidateMSExperimentFile(string experimentFile)
		{
			if (experimentFile.Length == 0 || experimentFile == "")
			{
				return Resources.GetString("SystemCheckNoExperiment");
			}

			FileInfo info = new FileInfo(experimentFile);
			if (!info.Exists)
			{
				return Resources.GetString("SystemCheckMSMethodNotExist");
			}

			string extension = info.Extension.ToLower();
			if (ExpFileExtension != extension)
			{
				return Resources.GetString("SystemCheckBadExpFileExtension");
			}


			return string.Empty;
		}
 
		/// <summary>
		/// Takes the same three steps as ValidateMSExperimentFile but returns the SampleTune
		/// messages. Like that method, it needs a non-null name.
		/// </summary>
		private string ValidateExperimentFile(string experimentFile)
		{
			if (experimentFile.Length == 0)
			{
				return Resources.GetString("SampleTuneNoExperiment");
			}

			FileInfo info = new FileInfo(experimentFile);
			if (!info.Exists)
			{
				return Resources.GetString("SampleTuneMethodNotExist");
			}

			string extension = info.Extension.ToLower();
			if (ExpFileExtension != extension)
			{
				return Resources.GetString("SampleTuneBadExpFileExtension");
			}

			return string.Empty;
		}

		/// <summary>
		/// Treats null the same as empty. Otherwise it checks that the file exists, then compares
		/// its lowercased extension with ReportFileExtension.
		/// </summary>
		private string ValidateReportFile(string reportFile)
		{
			if (String.IsNullOrEmpty(reportFile))
				return Resources.GetString("SampleTuneNoReport");

			FileInfo info = new FileInfo(reportFile);
			if (!info.Exists)
			{
				return Resources.GetString("SampleTuneReportNotExist");
			}

			string extension = info.Extension.ToLower();
			if (ReportFileExtension != extension)
			{
				return Resources.GetString("SampleTuneBadReportFileExtension");
			}

			return string.Empty;
		}
 
		/// <summary>
		/// Any object that is not a ConsoleTextBox makes the cast throw, and the catch returns
		/// null. A null control casts to null without throwing.
		/// </summary>
		private ConsoleTextBox convertToTalrelorTextControl(Object control)
		{
			ConsoleTextBox ctb = null;
			try
			{
				ctb = (ConsoleTextBox)control;
			}
			catch 
			{
				return null;
			}
			return ctb;
		}
 
		#endregion 


		#region "Type of system check code"
		/// <summary>
		/// Passes four guards in order before deleting. An empty or Custom entry throws
		/// ArgumentOutOfRangeException, and an unknown name returns silently. A read-only type
		/// shows an error, and so does the type held by the schedule. Only after a Yes answer is
		/// the type deleted and synced to the custom configuration. The dropdown is then reloaded,
		/// or emptied when no types remain.
		/// </summary>
		private void aSystemCheckTypeDeleteButton_Click(object sender, EventArgs e)
		{
			if (String.IsNullOrEmpty(this.aSystemCheckTypeDropdown.Text) || Resources.GetString("CustomText") == this.aSystemCheckTypeDropdown.Text)
				throw new ArgumentOutOfRangeException("aSystemCheckTypeDropdown", "IntelliStartConfigurationForm.aSystemCheckTypeDeleteButton_Click: Selected type of system check invalid for deletion");

			if (!IntelliStartConfiguration.Instance.TypesOfSystemCheck.Contains(this.aSystemCheckTypeDropdown.Text))
				return;
			if (IntelliStartConfiguration.Instance.TypesOfSystemCheck[this.aSystemCheckTypeDropdown.Text].ReadOnly)
			{
				string message = String.Format(Resources.GetString("TypeOfSystemCheckDeleteError"), this.aSystemCheckTypeDropdown.Text);
				MessageBox.Show(message, Resources.GetString("CustomConfigurationDeleteErrorHeader"));
				return;
			}

			// A fresh schedule is loaded on every click. Its type name is compared with the
			// dropdown text using ordinal string equality, so case must match.
			SystemCheckSchedule schedule = new SystemCheckSchedule();
			schedule.LoadFromRegistry();

			if (schedule.TypeOfSystemCheckName == this.aSystemCheckTypeDropdown.Text)
			{
				//Warn that you cannot delete a scheduled system check
				string message = Resources.GetString("TypeOfSystemCheckRefuseDeleteAsScheduled");
				MessageBox.Show(message, Resources.GetString("SystemCheckCannotDeleteScheduledHeader"));
				return;
			}

			string confirmation = String.Format(Resources.GetString("TypeOfSystemCheckDeleteConfirmation"), this.aSystemCheckTypeDropdown.Text);
			if (DialogResult.Yes != MessageBox.Show(confirmation, Resources.GetString("TypeOfSystemCheckDeleteConfirmationHeader"), MessageBoxButtons.YesNo))
				return;
 
			// The delete runs before the sync and the reload, so the reloaded list no longer holds
			// the removed name.
			IntelliStartConfiguration.Instance.TypesOfSystemCheck.Delete(this.aSystemCheckTypeDropdown.Text);
			IntelliStartConfiguration.Instance.SyncTypeOfSystemCheckToCustomConfiguration(); 

			if (IntelliStartConfiguration.Instance.TypesOfSystemCheck.Count > 0)
			{
				// Load the types of system check
				IntelliStartConfiguration.Instance.LoadCustomConfiguration("Type of system check", this.aSystemCheckTypeDropdown.Items, false);
				IntelliStartConfiguration.Instance.LoadCustomConfiguration("Type of system check", this.aSystemCheckTypeDropdown.Items, false); 
				IntelliStartConfiguration.Instance.SyncDropdown("Type of system check", ref this.aSystemCheckTypeDropdown, IntelliStartConfiguration.SyncDirection.Load);
				IntelliStartConfiguration.Instance.SyncDropdown("Type of system check", ref this.aSystemCheckTypeDropdown, IntelliStartConfiguration.SyncDirection.Load);
			}
			else
			{
				// No types of system check, clear the list
				this.aSystemCheckTypeDropdown.Items.Clear();
				this.aSystemCheckTypeDropdown.Items.Clear();
				InvalidateTypeOfSystemCheck();
			} 
		}

		#endregion


		// Validation code to check the vial value.
		private void SystemCheckVial_Validating(object sender, CancelEventArgs e)
		{
			ConsoleTextBox txt = sender as ConsoleTextBox;
			if (txt == null)
				return;
			string vial = txt.Text;
			// If the Vial is null
			if (string.IsNullOrEmpty(vial))
			{
				string message = Resources.GetString("GetMSReadyConfigVialValidiationFail");
				txt.errorProvider.SetError(txt, message);
				// Unlike the file and dropdown handlers, this sets Cancel to true, so a real
				// Validating event keeps focus in the empty vial box.
				e.Cancel = true;
				return;
			}
			txt.errorProvider.SetError(txt, string.Empty);
		}
		
		// Checks if the inputs for the vial are valid
		public bool SystemCheckValidateVial()
		{
			// The pre-run vial matters only when the pre-run count is above zero. A count text
			// that is not an integer, including an empty text, fails the check.
			int preRunNumber;
			if (!int.TryParse(this.aSystemCheckPreRunNumber.Text, out preRunNumber))
				return false;
			if (preRunNumber > 0)
			{
				// The vial errors are read from the providers, so SystemCheckVial_Validating must
				// have run for them to be current. SystemCheckValidateInputs runs it first.
				if (!string.IsNullOrEmpty(this.aSystemCheckPreRunVial.errorProvider.GetError(this.aSystemCheckPreRunVial)))
				{
					return false;
				}
			}
			if (!string.IsNullOrEmpty(this.aSystemCheckRunVial.errorProvider.GetError(this.aSystemCheckRunVial)))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads only the errors left by the function and channel handlers. It does not re-check
		/// the selections, so those handlers must run first to refresh the result.
		/// </summary>
		public bool SystemCheckValidateFunctionChannel()
		{
			if (!string.IsNullOrEmpty(this.aSystemCheckFunctionDropdown.errorProvider.GetError(this.aSystemCheckFunctionDropdown)) || !string.IsNullOrEmpty(this.aSystemCheckChannelDropdown.errorProvider.GetError(this.aSystemCheckChannelDropdown)))
			{
				return false;
			}
			return true;
		}
 
		// Check the values of fields for each change to see if they are valid.
		public bool SystemCheckValidateInputs()
		{
			bool testsValid = true;
			// One CancelEventArgs is shared by every handler call and its Cancel value is never
			// read. The result comes only from the error texts.
			CancelEventArgs e = new CancelEventArgs();

			// These calls refresh the vial, method and dropdown errors before they are read. The
			// number, volume, mass, retention, peak and noise errors are read as last set by their
			// own validation.
			SystemCheckVial_Validating(this.aSystemCheckPreRunVial, e);
			SystemCheckVial_Validating(this.aSystemCheckRunVial, e);
			aSystemCheckTuneMethod_Validating(this.aSystemCheckTuneMethod, e);
			aSystemCheckLCMethod_Validating(this.aSystemCheckLCMethod, e);
			aSystemCheckMSMethod_Validating(this.aSystemCheckMSMethod, e);
			aSystemCheckFunction_Validating(this.aSystemCheckFunctionDropdown, e);
			aSystemCheckChannel_Validating(this.aSystemCheckChannelDropdown, e);

			// Check if any errors are there. If none return empty strings
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckPreRunNumber.errorProvider.GetError(this.aSystemCheckPreRunNumber));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckPreRunVolume.errorProvider.GetError(this.aSystemCheckPreRunVolume));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckRunNumber.errorProvider.GetError(this.aSystemCheckRunNumber));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckRunVolume.errorProvider.GetError(this.aSystemCheckRunVolume));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckTuneMethod.errorProvider.GetError(this.aSystemCheckTuneMethod));
      testsValid &= string.IsNullOrEmpty(this.aSystemCheckLCMethod.errorProvider.GetError(this.aSystemCheckLCMethod));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckMSMethod.errorProvider.GetError(this.aSystemCheckMSMethod));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckMass.errorProvider.GetError(this.aSystemCheckMass));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckRetentionTimeSetpoint.errorProvider.GetError(this.aSystemCheckRetentionTimeSetpoint));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckRetentionTimeTolerance.errorProvider.GetError(this.aSystemCheckRetentionTimeTolerance));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckRetentionTimeSDEdit.errorProvider.GetError(this.aSystemCheckRetentionTimeSDEdit));

			testsValid &= string.IsNullOrEmpty(this.aSystemCheckPeakAreaMinimum.errorProvider.GetError(this.aSystemCheckPeakAreaMinimum));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckPeakAreaRSDEdit.errorProvider.GetError(this.aSystemCheckPeakAreaRSDEdit));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckPeakHeightMinimum.errorProvider.GetError(this.aSystemCheckPeakHeightMinimum));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckPeakHeightRSDEdit.errorProvider.GetError(this.aSystemCheckPeakHeightRSDEdit));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckPeakWidthSetpoint.errorProvider.GetError(this.aSystemCheckPeakWidthSetpoint));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckPeakWidthTolerance.errorProvider.GetError(this.aSystemCheckPeakWidthTolerance));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckSignalToNoise.errorProvider.GetError(this.aSystemCheckSignalToNoise));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckNoiseStart.errorProvider.GetError(this.aSystemCheckNoiseStart));
			testsValid &= string.IsNullOrEmpty(this.aSystemCheckNoiseEnd.errorProvider.GetError(this.aSystemCheckNoiseEnd));

			// Both vial errors reach the result only through SystemCheckValidateVial. The pre-run
			// vial counts only when the pre-run number parses above zero, and a pre-run number
			// that does not parse fails the whole result.
			testsValid &= SystemCheckValidateVial();

			testsValid &= SystemCheckValidateFunctionChannel();
 
			return testsValid;
		}
		 
		private void aNewSampleUnavailablePicBox_Click(object sender, EventArgs e)
		{ 
		}

		/// <summary>
		/// Returns true as soon as one row of the active grid has a ticked enable cell.
		/// advancedMode chooses the a-grid or the b-grid. The row count comes from the Compounds
		/// row count setting, not from the grid, so the grid must have at least that many rows. A
		/// null cell counts as unticked.
		/// </summary>
		private bool CheckTableValid()
		{
			bool atleastOneCompoundValid = false;
			int rowCount = IntelliStartConfiguration.Instance.GetSetting<int>("Compounds row count");
			for (int row = 0; row < rowCount; row++)
				{
				if (advancedMode)
				{
					if ((this.aSTDMCompoundsDataGridView.Rows[row].Cells["aEnableRow"].Value != null) && (bool)this.aSTDMCompoundsDataGridView.Rows[row].Cells["aEnableRow"].Value)
					{
						atleastOneCompoundValid = true;
						break;
					}
				}
				else
				{
					if ((this.bSTDMCompoundsDataGridView.Rows[row].Cells["bEnableRow"].Value != null) && (bool)this.bSTDMCompoundsDataGridView.Rows[row].Cells["bEnableRow"].Value)
					{
						atleastOneCompoundValid = true;
						break;
					}
				}
			}
			return (atleastOneCompoundValid);
		}

		/// <summary>
		/// Check if the values entered in the Grid are valid.
		/// Mass is between [2, endMass]
		/// </summary>
		/// <returns></returns>
		private bool CheckMassValid()
		{
			bool validvalues = true;
			string formula;
			double mass;
			// Only enabled rows are checked, so a grid with none enabled passes. Each formula
			// becomes a monoisotopic mass through FormulaConverter, and the first out-of-range
			// mass stops the loop. For example, if endMassLimit is 1000, a mass of 1200 fails.
			int rowCount = IntelliStartConfiguration.Instance.GetSetting<int>("Compounds row count");
			double MIN_MASS_LIMIT = 2;
			double MAX_MASS_LIMIT = endMassLimit;
			//Loop through the grid and check for valid values of mass.
			for (int row = 0; row < rowCount; row++)
			{
				if (advancedMode)
				{
					if ((this.aSTDMCompoundsDataGridView.Rows[row].Cells["aEnableRow"].Value != null) && (bool)this.aSTDMCompoundsDataGridView.Rows[row].Cells["aEnableRow"].Value)
					{
						formula = (string)(this.aSTDMCompoundsDataGridView.Rows[row].Cells["aCompoundMass"].Value);
						// An empty formula cell gives a mass of 0, which falls below the lower
						// limit of 2 and fails the row.
						mass = (formula == null) ? 0 : FormulaConverter.MassForumulaGetMonoisotopicMass(formula);
						if (mass < MIN_MASS_LIMIT || mass > MAX_MASS_LIMIT)
						{
							validvalues = false;
							break;
						}
					}
				}
				else
				{
					if ((this.bSTDMCompoundsDataGridView.Rows[row].Cells["bEnableRow"].Value != null) && (bool)this.bSTDMCompoundsDataGridView.Rows[row].Cells["bEnableRow"].Value)
					{
						formula = (string)(this.bSTDMCompoundsDataGridView.Rows[row].Cells["bCompoundMass"].Value);
						mass = (formula == null) ? 0 : FormulaConverter.MassForumulaGetMonoisotopicMass(formula);
						if (mass < MIN_MASS_LIMIT || mass > MAX_MASS_LIMIT)
						{
							validvalues = false;
							break;
						}
					}
				}
			}
			return validvalues;
		}

		/// <summary>
		/// Picks the tooltip text by the picture box's Tag string, and an unknown tag leaves the
		/// text empty. A new balloon ToolTip is built on every hover and is not kept. The sender
		/// must be a PictureBox with a non-null Tag.
		/// </summary>
		private void pictureBox_MouseHover(object sender, EventArgs e)
		{
			string message = "";
			ToolTip tt = new ToolTip();
			PictureBox pic = sender as PictureBox;
			string tag = pic.Tag.ToString();

			switch (tag)
			{ 
				case "B_ILLEGAL_FORMULA_ERROR":
					message = Resources.GetString("BIllegalFormulaErrorPicBoxToolTip");
					break;
				case "B_NEW_SAMPLE_UNAVAILABLE":
					message = Resources.GetString("BNewSampleUnavailablePicBoxToolTip");
					break;
				case "B_STDM_OVERWRITE_METHOD_WARNING":
					message = Resources.GetString("BSTDMOverwriteMethodWarnPicBoxToolTip");
					break;
				case "B_MRM_TRACES_HELP":
					message = Resources.GetString("BMRMtracesHelpPicBoxToolTip");
					break;
				case "B_END_MASS_LOW_WARNING":
					message = Resources.GetString("BEndMassLowWarnPicBoxToolTip");
					break;
				case "A_ILLEGAL_FORMULA_ERROR":
					message = Resources.GetString("AIllegalFormulaErrorPicBoxToolTip");
					break;
				case "A_POS_ADDUCT_A_SODIUM_WARNING":
					message = Resources.GetString("APosAdductASodiumWarnPicBoxToolTip");
					break;
				case "A_POS_ADDUCT_B_SODIUM_WARNING":
					message = Resources.GetString("APosAdductBSodiumWarnPicBoxToolTip");
					break;
				case "A_NEW_SAMPLE_UNAVAILABLE":
					message = Resources.GetString("ANewSampleUnavailablePicBoxToolTip");
					break;
				case "A_STDM_OVERWRITE_METHOD_WARNING":
					message = Resources.GetString("ASTDMOverwriteMethodWarnPicBoxToolTip");
					break;
				case "A_LOW_FRAG_ION_ERROR":
					message = Resources.GetString("ALowFragIonErrorPicBoxToolTip");
					break;
				case "A_LOW_FRAG_ION_WARN":
					message = Resources.GetString("ALowFragIonWarnPicBoxToolTip");
					break;
				case "A_MRM_TRACES_HELP":
					message = Resources.GetString("AMRMtracesHelpPicBoxToolTip");
					break;
				case "A_CALIBRATION_SPEED_WARNING":
					message = Resources.GetString("ACalibrationSpeedWarnPicBoxToolTip");
					break;
				case "A_SQD2_HIGH_RES_WARNING":
					message = Resources.GetString("ASQD2HighResWarnPicBoxToolTip");
					break;
				case "A_SQD2_UNIT_RES_WARNING":
					message = Resources.GetString("ASQD2HighResWarnPicBoxToolTip");
					break;
				case "EXPORT_LCMS_WARNING":
					message = Resources.GetString("ExportLCMSWarnPicBoxToolTip");
					break;
				case "A_DIFFERENT_VERSION_WARNING":
					message = Resources.GetString("ADifferentVersionWarnPicBoxToolTip");
					break;
				case "A_SYSTEM_CHECK_PEAK_AREA_WARNING":
					message = Resources.GetString("ASystemCheckPeakAreaWarnPicBoxToolTip");
					break;
				case "A_SYSTEM_CHECK_PEAK_HEIGHT_WARNING":
					message = Resources.GetString("ASystemCheckPeakHeightWarnPicBoxToolTip");
					break;
				case "A_ACQUITY_NOT_CONFIGURED_WARNING":
					message = Resources.GetString("AAcquityNotConfiguredWarnPicBoxToolTip");
					break;
				case "A_END_MASS_LOW_WARNING":
					message = Resources.GetString("AEndMassLowWarnPicBoxToolTip");
					break;
				case "A_INLET_CONFIG_WARNING":
					message = Resources.GetString("AInletConfigWarnPicBoxToolTip");
					break;
				case "B_INLET_CONFIG_WARNING":
					message = Resources.GetString("BInletConfigWarnPicBoxToolTip");
					break;
					
			}
			tt.IsBalloon = true;
			tt.SetToolTip(pic, message);
			pic.Update();
			tt.UseFading = true;
		}

		/// <summary>
		/// Opens the key read-only and returns true only when both the AUTOSAMPLER and PUMP values
		/// are non-empty strings. A missing key or missing value gives false. A value stored as a
		/// non-string type makes the cast throw.
		/// </summary>
		private bool IsInletConfigured()
		{

			using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Velrevel\\Inlets\\InletKernel\\Instruments", false))
			{
				if (key != null)
				{
					string autoSampler = (string)key.GetValue("AUTOSAMPLER");
					string pump = (string)key.GetValue("PUMP");
					if (!string.IsNullOrEmpty(autoSampler) && !string.IsNullOrEmpty(pump))
						return true;
					else
						return false;
				}
				else
					return false;
			}
		}


		#region Code for tooltip of the drop down on selection of the index
		
		/// <summary>
		/// Owner-draws each function item with the event's font and colours. The selected item's
		/// full text is shown as a balloon tooltip beside it.
		/// </summary>
		private void aSystemCheckFunctionDropdown_DrawItem(object sender, DrawItemEventArgs e)
		{
			// With an empty list or no item index there is nothing to draw, and this check also
			// keeps Items[e.Index] from failing.
			if (this.aSystemCheckFunctionDropdown.Items.Count > 0 && e.Index >= 0)
			{
				// The shared toolTip1 field is disposed and replaced on every drawn item. As a
				// result, a tooltip shown for an earlier item goes away when the next item draws.
				toolTip1.Dispose();
				toolTip1 = new ToolTip();
				toolTip1.IsBalloon = true;
				string functionItem = this.aSystemCheckFunctionDropdown.GetItemText(this.aSystemCheckFunctionDropdown.Items[e.Index]);
				// Draw the default background
				e.DrawBackground();

				// Draw the item text for the index
				using (System.Drawing.SolidBrush font = new System.Drawing.SolidBrush(e.ForeColor))
				{
					e.Graphics.DrawString(functionItem, e.Font, font, e.Bounds);
				}
				//If ComboBox is hovering over the item, then show the tooltip with it.
				if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
				{
					// The tooltip is placed 20 pixels left of the item's right edge and 25 pixels
					// above its top, relative to the dropdown.
					toolTip1.Show(functionItem, this.aSystemCheckFunctionDropdown, new Point(e.Bounds.Right - 20, e.Bounds.Top - 25));
					this.aSystemCheckFunctionDropdown.Update();
					toolTip1.UseFading = true;
				}
				else
				{
					toolTip1.Hide(this.aSystemCheckFunctionDropdown);
				}
				// If the ComboBox Is Focused, the draw the dotted rectangle around it.
				e.DrawFocusRectangle();
			}
		}
		#endregion 	
	}
}
