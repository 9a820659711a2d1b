/*
 * Supplies defaults, registry settings, form layout and dropdown contents that all switch on
 * DataSystemCheck.IsEmpower(). In IsEmpower mode, file choices are combo boxes filled from a
 * database session. Otherwise they are text boxes with browse buttons, and defaults are paths
 * under MSGlobals.ProjectPath. ConnectToEmpowerDB logs a Project and a MilStorageServerClass in
 * and sets loggedIn, which every dropdown handler and Populate method checks first, so lists stay
 * untouched until a login succeeds. Each _DropDown handler converts its sender with
 * convertToTalrelorDropDownControl, then a Populate method clears the items, refills them from
 * mss, sampleSetMethod, empowerMethodSets or a new PlateLayoutClass, and selects the first entry.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;		    // for ArrayList
using System.Globalization;
using Microsoft.Win32;
using MillenniumToolkit;
using MillenniumToolkitExtension;
using MilStorageServerLib;

namespace ElveZa
{
	public partial class GetMSReadyConfigForm : ConsoleForm
	{
	    /// <summary>
	    /// In IsEmpower mode the default is a bare name, otherwise a full path; with ProjectPath
	    /// C:\P this gives C:\P\Acqudb\calibration.cal.
	    /// </summary>
	    private string DefaultCalibrationFile
        {
            get
            {
                if (DataSystemCheck.IsEmpower())
                {
                    return "calibration";
                }
                else
                {
                    return MSGlobals.ProjectPath + @"\" + "Acqudb" + @"\" + "calibration.cal";
                }
            }
        }

        /// <summary>
        /// Unlike the calibration, SIR and MRM defaults, the report path goes under the Data folder
        /// rather than Acqudb.
        /// </summary>
        private string DefaultReportOutputFilename
        {
            get
            {
                if (DataSystemCheck.IsEmpower())
                {
                    return "report";
                }
                else
                {
                    return MSGlobals.ProjectPath + @"\" + "Data" + @"\" + "report.xml";
                }
            }
        }

        private string DefaultSirOutputFilename
        {
            get
            {
                if (DataSystemCheck.IsEmpower())
                {
                    return "SIR";
                }
                else
                {
                    return MSGlobals.ProjectPath + @"\" + "Acqudb" + @"\" + "SIR.exp";
                }
            }
        }

        private string DefaultMrmOutputFilename
        {
            get
            {
                if (DataSystemCheck.IsEmpower())
                {
                    return "MRM";
                }
                else
                {
                    return MSGlobals.ProjectPath + @"\" + "Acqudb" + @"\" + "MRM.exp";
                }
            }
        }

        /// <summary>
        /// Reads "Max Scan Rate" from the HKLM subkey named by maxScanRateKeyName, converting with
        /// the current culture. Any exception, including a value that will not convert, leaves
        /// maxScanRate at defaultMaxScanRate. An absent subkey leaves trinityKey null, and the
        /// exception from Close lands in the same catch, so the default is used then too.
        /// </summary>
        private void LoadMaxScanRate()
        {
            try
            {
                RegistryKey trinityKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(maxScanRateKeyName);
                if (trinityKey != null)
                {
                    maxScanRate = Convert.ToDouble(trinityKey.GetValue("Max Scan Rate"));
                }
                trinityKey.Close();
            }
            catch (Exception)
            {
                maxScanRate = defaultMaxScanRate;
            }
        }

        private void sourceFlowStateSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            setLC();
        }

        /// <summary>
        /// Reads a string value from the registry key held in the key field. When the name is
        /// absent, the default is written back so later reads, and other readers of the key, find
        /// it stored. A value stored with a non-string type makes the cast throw.
        /// </summary>
        private string GetRegValue(string key_name, string default_value)
        {
            string value = (string)key.GetValue(key_name);

            if (value == null)
            {
                value = default_value;
                key.SetValue(key_name, value);
            }

            return value;
        }

        /// <summary>
        /// Parsing uses the invariant culture so the "150.0" style defaults and stored values read
        /// with a dot decimal on any locale. The mode-dependent source default (150.0 versus 120.0)
        /// applies only when the registry has no value yet; a stored value wins in both modes.
        /// </summary>
        private void SetInstrumentSetupTempsAndGasFlow()
        {
            if (DataSystemCheck.IsEmpower())
            {
                InstrumentSourceTemp = Convert.ToDouble(GetRegValue("InstrumentSetupSourceTemp", "150.0"), CultureInfo.InvariantCulture);
            }
            else
            {
                InstrumentSourceTemp = Convert.ToDouble(GetRegValue("InstrumentSetupSourceTemp", "120.0"), CultureInfo.InvariantCulture);
            }
            InstrumentDesolvationTemp = Convert.ToDouble(GetRegValue("InstrumentSetupDesolvationTemp", "250.0"), CultureInfo.InvariantCulture);
            InstrumentDesolvationGasFlow = Convert.ToDouble(GetRegValue("InstrumentSetupDesolvationGasFlow", "500.0"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// NeedToLoginToEmpower forces a fresh login by clearing loggedIn before the early-return
        /// check. Without stored login details nothing happens and loggedIn keeps its value.
        /// Cleanup runs before new session objects replace the old ones. loggedIn becomes true only
        /// after both the Project login and the storage server login return without throwing; any
        /// exception leaves it false, so every dropdown stays inert.
        /// </summary>
        public void ConnectToEmpowerDB()
        {
            if (MSGlobals.RemoteMS.NeedToLoginToEmpower)
            {
                loggedIn = false;
            }

            if (loggedIn)       // Already logged in to Empower
            {
                return;
            }

            if (!MSGlobals.RemoteMS.GotEmpowerLoginDetails)
            {
                return;
            }

            try
            {
                Cleanup();

                empowerProject = new Project();
                if (empowerProject != null)
                {
                    empowerDatabase = MSGlobals.RemoteMS.EmpowerDatabaseName;               
                    empowerProject.Login(MSGlobals.RemoteMS.EmpowerDatabaseName,
                                         MSGlobals.RemoteMS.EmpowerProjectName,
                                         MSGlobals.RemoteMS.EmpowerUserName,
                                         MSGlobals.RemoteMS.EmpowerPasswordName);
                    // The method-set and sample-set objects are created after the project login,
                    // and are later read by PopulateMethodSetDropDown, PopulateReportDropDown and
                    // PopulateSampleSetDropDown.
                    empowerMethodSets = new MethodClass();
                    sampleSetMethod = new MillenniumToolkit.SampleSetMethodClass();
                }
                
                // mss is the source for tune, calibration and reference name lists, so it needs
                // its own login with the same credentials.
                mss = new MilStorageServerClass();
                if (mss != null)
                {
                    mss.Login(MSGlobals.RemoteMS.EmpowerDatabaseName,
                          MSGlobals.RemoteMS.EmpowerProjectName,
                          MSGlobals.RemoteMS.EmpowerUserName,
                          MSGlobals.RemoteMS.EmpowerPasswordName);
                }
                loggedIn = true;
            }
            catch (Exception)
            {
                loggedIn = false;
            }
        }

        /// <summary>
        /// In IsEmpower mode each combo box takes the Location of the text box it replaces, and
        /// that text box and its browse button are disabled and hidden. DropDownStyle.DropDown lets
        /// the user type a name not in the list as well as pick one. The 0.01 to 650 runtime range
        /// is set only in this branch; the other branch keeps the designer values and hides the
        /// combo boxes instead.
        /// </summary>
        private void TailorFormForMassLynxOrEmpower()
        {
            if (DataSystemCheck.IsEmpower() == true)
            {
                this.mrmOutputRuntime.Maximum = 650;
                this.mrmOutputRuntime.Minimum = 0.01F;
                this.sirOutputRuntime.Maximum = 650;
                this.sirOutputRuntime.Minimum = 0.01F;

                this.parameterFile.Enabled = false;
                this.parameterFile.Visible = false;
                this.browseFile.Enabled = false;
                this.browseFile.Visible = false;
                this.useDefaultParameterFile.Enabled = false;
                this.useDefaultParameterFile.Visible = false;
                // parameter
                this.parameterFileComboBox.Location = this.parameterFile.Location;
                this.parameterFileComboBox.DropDownStyle = ComboBoxStyle.DropDown;

                // Calibration file
                this.calibrationFile.Enabled = false;
                this.calibrationFile.Visible = false;
                this.browse.Enabled = false;
                this.browse.Visible = false;

                this.calibrationFileComboBox.Location = this.calibrationFile.Location;
                this.calibrationFileComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                // ~Calibration


                // source
                this.sourceParameterFile.Enabled = false;
                this.sourceParameterFile.Visible = false;
                this.sourcebrowseFile.Enabled = false;
                this.sourcebrowseFile.Visible = false;
                this.useSourceDefaultParameterFile.Enabled = false;
                this.useSourceDefaultParameterFile.Visible = false;

                this.sourceParameterFileComboBox.Location = this.sourceParameterFile.Location;
                this.sourceParameterFileComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                // ~source

                // sir output
                this.sirOutputFilename.Enabled = false;
                this.sirOutputFilename.Visible = false;
                this.sirOutputFilenameBrowse.Enabled = false;
                this.sirOutputFilenameBrowse.Visible = false;

                this.sirOutputFilenameComboBox.Location = this.sirOutputFilename.Location;
                this.sirOutputFilenameComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                // ~sir output

                // mrm output file
                this.mrmOutputFilename.Enabled = false;
                this.mrmOutputFilename.Visible = false;
                this.mrmOutputFilenameBrowse.Enabled = false;
                this.mrmOutputFilenameBrowse.Visible = false;

                this.mrmOutputFilenameComboBox.Location = this.mrmOutputFilename.Location;
                this.mrmOutputFilenameComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                // ~mrm output file

                // Hide the controls that do not support in Empower
                this.saveExperimentFiles.Visible = false;
                this.coneOptimiseExperimentLabel.Visible = false;
                this.daughterSearchExperimentLabel.Visible = false;
                this.coneOptimiseExperiment.Visible = false;
                this.daughterSearchExperiment.Visible = false;
                this.reportOutputFilename.Visible = false;
                this.reportOutputFilenameBrowse.Visible = false;
                // ~Hide the controls that do not support in Empower
            }
            else
            {
                this.parameterFileComboBox.Enabled = false;
                this.parameterFileComboBox.Visible = false;

                this.calibrationFileComboBox.Enabled = false;
                this.calibrationFileComboBox.Visible = false;

                this.sourceParameterFileComboBox.Enabled = false;
                this.sourceParameterFileComboBox.Visible = false;

                this.sirOutputFilenameComboBox.Enabled = false;
                this.sirOutputFilenameComboBox.Visible = false;

                this.mrmOutputFilenameComboBox.Enabled = false;
                this.mrmOutputFilenameComboBox.Visible = false;
            }
	    }
    
		/// <summary>
		/// Copies the reference text into ReferenceFile on every selection change, so the property
		/// tracks the visible choice.
		/// </summary>
		private void Reference_SelectionChanged(object sender, System.EventArgs e)
		{
            ReferenceFile = this.referenceFile.Text;
		}

        /// <summary>
        /// Fills the list each time it opens, so names reflect the current session rather than a
        /// snapshot from form load.
        /// </summary>
        private void instrumentTune_DropDown(object sender, System.EventArgs e)
        {
            if (!loggedIn)
            {
                return;
            }

            ConsoleDropdown control = convertToTalrelorDropDownControl(sender);
            if (null == control)
            {
                return;
            }

            PopulateInstTuneDropDown(control);
        }

        /// <summary>
        /// GetXmlMethodNames returns a count and a native pointer that IntPtrToArray turns into
        /// strings. Blank names are not filtered here, so a positive count always yields at least
        /// one item and selecting index 0 is valid.
        /// </summary>
        private void PopulateInstTuneDropDown(ConsoleDropdown control)
        {
            if (!loggedIn)
            {
                return;
            }
            // start by clearing as this is called frequently
            if (control.Items.Count > 0)
            {
                control.Items.Clear();
            }

            int arrayLength = 0;
            IntPtr pNames = IntPtr.Zero;
            mss.GetXmlMethodNames("tune", out arrayLength, out pNames);
            if (arrayLength > 0)
            {
                ArrayList strArray = IntPtrToArray(arrayLength, pNames);
                foreach (string item in strArray)
                {
                    control.Items.Add(item);
                }

                control.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Refreshes the report method list from sampleSetMethod whenever the dropdown opens.
        /// </summary>
        private void report_DropDown(object sender, System.EventArgs e)
        {
            if (!loggedIn)
            {
                return;
            }

            ConsoleDropdown control = convertToTalrelorDropDownControl(sender);
            if (null == control)
            {
                return;
            }

            PopulateReportDropDown(control);
        }

        /// <summary>
        /// Setting SelectedIndex raises the control's selection-changed event, so any handler
        /// attached to it runs after each refill.
        /// </summary>
        private void PopulateReportDropDown(ConsoleDropdown control)
        {
            if (!loggedIn)
            {
                return;
            }
            // start by clearing as this is called frequently
            if (control.Items.Count > 0)
            {
                control.Items.Clear();
            }
            object names = sampleSetMethod.ReportMethodNames;
            // A DBNull result means no report methods; the list is left cleared.
            if (System.DBNull.Value == names)
            {
                return;
            }
            System.Array array = (System.Array)names;
            foreach (string item in array)
            {
                // Blank names are skipped, so the count check below guards against every name
                // being blank before selecting index 0.
                if (item.Length > 0)
                {
                    control.Items.Add(item);
                }
            }
            if (control.Items.Count > 0)
            {
                control.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same pattern as the tune dropdown, but for calibration method names.
        /// </summary>
        private void instrumentCalibration_DropDown(object sender, System.EventArgs e)
        {
            if (!loggedIn)
            {
                return;
            }

            ConsoleDropdown control = convertToTalrelorDropDownControl(sender);
            if (null == control)
            {
                return;
            }

            PopulateInstCalibrationDropDown(control);
        }

        private void PopulateInstCalibrationDropDown(ConsoleDropdown control)
        {
            if (!loggedIn)
            {
                return;
            }
            // start by clearing as this is called frequently
            if (control.Items.Count > 0)
            {
                control.Items.Clear();
            }

            int arrayLength = 0;
            IntPtr pNames = IntPtr.Zero;
            // The "calibration" category selects calibration entries from the same storage-server
            // call used for tune names.
            mss.GetXmlMethodNames("calibration", out arrayLength, out pNames);
            if (arrayLength > 0)
            {
                ArrayList strArray = IntPtrToArray(arrayLength, pNames);
                foreach (string item in strArray)
                {
                    control.Items.Add(item);
                }

                control.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Only empowerMethodDeveloperBaseMethodSet gets the extra new-method-set entry; every
        /// other method-set dropdown lists existing names only.
        /// </summary>
        private void methodSets_DropDown(object sender, System.EventArgs e)
		{
			if (!loggedIn)
			{
				return;
			}

            ConsoleDropdown control = convertToTalrelorDropDownControl(sender);
            if (null == control)
			{
				return;
			}

            bool add_new = false;
            if (sender == empowerMethodDeveloperBaseMethodSet)
			{
				add_new = true;
			}
			PopulateMethodSetDropDown(control, add_new);
        }

        /// <summary>
        /// Overload for callers that never want the new-method-set entry.
        /// </summary>
        private void PopulateMethodSetDropDown(ConsoleDropdown control)
		{
			PopulateMethodSetDropDown(control, false);
		}

		private void PopulateMethodSetDropDown(ConsoleDropdown control, bool add_new)
		{
			if (!loggedIn)
			{
				return;
			}
            // start by clearing as this is called frequently
			control.Items.Clear();

            // Lists acquisition method sets; the as cast yields null for a non-array result, which
            // is treated as no names.
            System.Array arr = empowerMethodSets.Names(mtkMethodType.mtkMethTypeAcquisition) as System.Array;
            // The new entry is added first, so index 0 selects it by default; with no stored names
            // it is the only item.
            if (add_new)
            {
                control.Items.Add(Resources.GetString("GetMSReadyConfigNewMethodSet"));
            }
			if (arr != null)
			{
				foreach (string item in arr)
				{
					if (item.Length > 0)
					{
						control.Items.Add(item);
					}
				}
            }
            if (control.Items.Count > 0)
            {
                control.SelectedIndex = 0;
            }

		}

        private void sampleSets_DropDown(object sender, System.EventArgs e)
        {
            if (!loggedIn)
            {
                return;
            }

            ConsoleDropdown control = convertToTalrelorDropDownControl(sender);
            if (null == control)
            {
                return;
            }

            PopulateSampleSetDropDown(control);
        }

        /// <summary>
        /// Blank names are not filtered here, unlike the report and method-set lists.
        /// </summary>
        private void PopulateSampleSetDropDown(ConsoleDropdown control)
        {
            if (!loggedIn)
            {
                return;
            }
            // start by clearing as this is called frequently
            control.Items.Clear();
            // A null or non-array result returns with the list already cleared.
            System.Array arr = sampleSetMethod.SampleSetMethodNames as System.Array;
            if (arr == null)
            {
                return;
            }
            foreach (string item in arr)
            {
                control.Items.Add(item);
            }
            if (control.Items.Count > 0)
            {
                control.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Refreshes plate layouts whenever the dropdown opens.
        /// </summary>
        private void plateType_DropDown(object sender, System.EventArgs e)
        {
            if (!loggedIn)
            {
                return;
            }

            ConsoleDropdown control = convertToTalrelorDropDownControl(sender);
            if (null == control)
            {
                return;
            }
            PopulatePlateTypeDropDown(control);
        }

        private void PopulatePlateTypeDropDown(ConsoleDropdown control)
        {
            if (!loggedIn)
            {
                return;
            }
            // start by clearing as this is called frequently
            if (control.Items.Count > 0)
            {
                control.Items.Clear();
            }
            // A new PlateLayoutClass is created on every refresh; its Names must cast to string[],
            // otherwise the cast throws.
            MillenniumToolkit.PlateLayout plateLayout = new MillenniumToolkit.PlateLayoutClass();
            string[] AryOfNames = (string[])plateLayout.Names;
            if (AryOfNames.Length > 0)
            {
                foreach (string item in AryOfNames)
                {
                    control.Items.Add(item);
                }
                control.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the reference list inline, with blank names skipped and the count re-checked
        /// before selecting index 0.
        /// </summary>
        private void reference_Dropdown(object sender, System.EventArgs e)
        {
            if (!loggedIn)
            {
                return;
            }

            ConsoleDropdown control = convertToTalrelorDropDownControl(sender);
            if (null == control)
            {
                return;
            }
            // start by clearing as this is called frequently
            if (control.Items.Count > 0)
            {
                control.Items.Clear();
            }
            int arrayLength = 0;
            IntPtr pNames = IntPtr.Zero;
            // GetMsCalRefNames needs no category string, unlike the tune and calibration lookups.
            mss.GetMsCalRefNames(out arrayLength, out pNames);
            if (arrayLength > 0)
            {
                ArrayList strArray = IntPtrToArray(arrayLength, pNames);
                foreach (string item in strArray)
                {
                    if (item.Length > 0)
                    {
                        control.Items.Add(item);
                    }
                }

                if (control.Items.Count > 0)
                {
                    control.SelectedIndex = 0;
                }
            }
        }
	}
}
