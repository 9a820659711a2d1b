/*
 * Exposes the settings of an MS-readiness configuration form as typed properties that read and
 * write its controls, with many branching on whether DataSystemCheck reports Empower or not.
 * Numeric getters parse control text with Convert, so empty or non-numeric text throws when read.
 * On the non-Empower path, file-name properties keep a full path in a backing field while the
 * control shows only the file name; the getter rebuilds that path from the stored directory, the
 * shown name and a fixed extension. Some spans and resolutions are constants whose setters discard
 * input, and the temperatures and gas flow are derived from the LC flow rate and flow state.
 * SetReferenceList fills the reference combo box once, either from the storage server or from .ref
 * files on disk.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;


namespace ElveZa
{
	/// <summary>
    /// Summary description for GetMSReadyConfigForm.
	/// </summary>
    public partial class GetMSReadyConfigForm : ConsoleForm
    {
        // Common Form Code

        public bool PrintReport
        {
            get { return printReport.Checked; }
            set { printReport.Checked = value; }
        }

        /// <summary>
        /// Fills referenceFile at most once. It returns at once when there is no storage server
        /// (mss) or when the list is already filled. referenceListInitialised is set only after a
        /// branch finishes, so a call that exits early or fails lets a later call try again.
        /// </summary>
        public void SetReferenceList()
        {
            if (mss == null || referenceListInitialised == true)
                return;
            try
            {
                if (DataSystemCheck.IsEmpower()) // Empower configuration
                {
                    // When not logged in, the Empower branch adds nothing and leaves the flag
                    // unset, so the list is filled on a call after a later login.
                    if (loggedIn)
                    {
                        // GetMsCalRefNames returns a count and a pointer to a native array of
                        // string pointers. IntPtrToArray turns these into managed strings before
                        // they are added.
                        int count = 0;
                        IntPtr rptrs = new IntPtr();
                        mss.GetMsCalRefNames(out count, out rptrs);
                        ArrayList refs = IntPtrToArray(count, rptrs);
                        foreach (string method in refs)
                            referenceFile.Items.Add(method);
                    }
                    else
                        return;
                }
                else // Masslynx configuration
                {
                    //create a list of available reference methods
                    string[] files = Directory.GetFiles(ReferenceFileDir, "*.ref");
                    // Only the bare name is listed, so a file "Std.ref" appears as "Std".
                    // Directory.GetFiles throws if ReferenceFileDir does not exist, and the catch
                    // below absorbs that.
                    foreach (string file in files)
                        referenceFile.Items.Add(Path.GetFileNameWithoutExtension(file));
                }
                // Reached only when the selected branch completed without throwing.
                referenceListInitialised = true;
            }
            catch (Exception)
            {
                // Silent exception catch (sse) this method is called on time of appearance or second appearance
            }
        }

        /// <summary>
        /// Reads count pointer-sized slots starting at ptr, treats each slot as a pointer to a
        /// null-terminated string, and converts it with PtrToStringAuto. With a count of zero or
        /// less, ptr is never read and an empty list is returned. For example, in a 64-bit process
        /// three names are read from ptr, ptr+8 and ptr+16.
        /// </summary>
        private ArrayList IntPtrToArray(int count, IntPtr ptr)
        {
            ArrayList refs = new ArrayList();
            if (count > 0)
            {
                IntPtr sptr = ptr;
                for (int i = 0; i < count; i++)
                {
                    IntPtr up = Marshal.ReadIntPtr(sptr);
                    string name = Marshal.PtrToStringAuto(up);
                    refs.Add(name);
                    // Steps one pointer width at a time through a native array of string pointers.
                    sptr = (IntPtr)((long)sptr + Marshal.SizeOf(up));
                }
            }
            return refs;
        }

        /// <summary>
        /// Both files must be present. On Empower, method names are checked through the Empower
        /// helpers. Otherwise the paths are checked on disk, and an empty path makes the FileInfo
        /// constructor throw.
        /// </summary>
        public bool InstrumentTuneCalFilesExist
        {
            get
            {
                if (DataSystemCheck.IsEmpower())
                {
                    return EmpowerTuneMethodExists(ParameterFile) && EmpowerCalibrationMethodExists(CalibrationFile);
                }

                FileInfo pFile = new FileInfo(ParameterFile);
                FileInfo cFile = new FileInfo(CalibrationFile);
                return pFile.Exists && cFile.Exists;
            }
        }

        public bool SetupFluidics
        {
            get { return setupFluidicsCheck.Checked; }
            set
            {
                // The check box is set first so that setFluidics runs against the new state.
                setupFluidicsCheck.Checked = value;
                setFluidics();
            }
        }

        public string FluidicsReservoir
        {
            get
            {
                // Only the localized reservoir B text reads as "B"; any other text, including an
                // empty box, reads as "A". The setter likewise shows A for every value except "B".
                return reservoirSelection.Text == Resources.GetString("Fluidics_ReservoirB") ? "B" : "A";
            }
            set
            {
                reservoirSelection.Text = (value == "B") ? Resources.GetString("Fluidics_ReservoirB") : Resources.GetString("Fluidics_ReservoirA");
            }
        }

        public double SourceTuneMass1
        {
            get { return Convert.ToDouble(sourceTuneMass1.Text); }
            set { sourceTuneMass1.Text = value.ToString(String.Format("F{0}", sourceTuneMass1.DecimalPlaces)); }
        }

        public double SourceTuneMass2
        {
            get { return Convert.ToDouble(sourceTuneMass2.Text); }
            set { sourceTuneMass2.Text = value.ToString(String.Format("F{0}", sourceTuneMass2.DecimalPlaces)); }
        }

        public double SourceTuneMass3
        {
            get { return Convert.ToDouble(sourceTuneMass3.Text); }
            set { sourceTuneMass3.Text = value.ToString(String.Format("F{0}", sourceTuneMass3.DecimalPlaces)); }
        }

        public double SourceTuneMass4
        {
            get { return Convert.ToDouble(sourceTuneMass4.Text); }
            set { sourceTuneMass4.Text = value.ToString(String.Format("F{0}", sourceTuneMass4.DecimalPlaces)); }
        }

        public double MethodDeveloperMass1Span
        {
            get { return 3.0; }
            // MD currently provides the Multiply 10 as the display precision, the mass span addd to the flight mass of a particular MRMs
            // as currently represented in quadrupole means that both right and left side of the resolution peak are fully allocated.
            // If it is used to set to the tune software the result was a resolution of approximately 0.1 which is too low and same as the default
            // in masslynx. So we must insist that all applications provide a suitable span of 3 (+1.5 into each side of MRM transition)
            set { }
        }

        public double MethodDeveloperMass2Span
        {
            get { return 3.0; }
            // see description in MethodDeveloperMass1Span
            set { }
        }

        public double MethodDeveloperMass3Span
        {
            get { return 3.0; }
            // see description in MethodDeveloperMass1Span
            set { }
        }
        public double MethodDeveloperMass4Span
        {
            get { return 3.0; }
            // see description in MethodDeveloperMass1Span
            set { }
        }

        public bool SourceTuneUseMass1
        {
            get { return sourceTuneMass1Check.Checked; }
            // setUseSourceMasses runs before the check box is assigned, so it sees the box's
            // previous state rather than the new value.
            set { setUseSourceMasses(); sourceTuneMass1Check.Checked = value; }
        }

        public bool SourceTuneUseMass2
        {
            get { return sourceTuneMass2Check.Checked; }
            set { setUseSourceMasses(); sourceTuneMass2Check.Checked = value; }
        }

        public bool SourceTuneUseMass3
        {
            get { return sourceTuneMass3Check.Checked; }
            set { setUseSourceMasses(); sourceTuneMass3Check.Checked = value; }
        }

        public bool SourceTuneUseMass4
        {
            get { return sourceTuneMass4Check.Checked; }
            set { setUseSourceMasses(); sourceTuneMass4Check.Checked = value; }
        }

        public double SourceTuneMass1Span
        {
            // Fixed at 10.0 for every source tune mass. The setter discards its input, so callers
            // cannot change the span.
            get { return 10.0; }
            set { }
        }

        public double SourceTuneMass2Span
        {
            get { return 10.0; }
            set { }
        }

        public double SourceTuneMass3Span
        {
            get { return 10.0; }
            set { }
        }

        public double SourceTuneMass4Span
        {
            get { return 10.0; }
            set { }
        }

        // Source Tune Specific Code

        public bool UseDefaultSourceParameterFile
        {
            // Reads useSourceDefaultParameterFile. SourceTuneUseDefaultParameterFile below reads a
            // different check box, useDefaultParameterFile.
            get { return useSourceDefaultParameterFile.Checked; }
            set { useSourceDefaultParameterFile.Checked = value; }
        }

        public string SourceTuneParameterFile
        {
            get
            {
                // Off Empower, every read rebuilds and stores the path from the directory of the
                // stored full path and the name in sourceParameterFile, with its extension
                // replaced by TuneFileExtension. For example, stored "C:\Tune\old" plus text
                // "new.x" gives "C:\Tune\new" + TuneFileExtension.
                if (!DataSystemCheck.IsEmpower())
                    sourceTuneParameterFullFile = Path.GetDirectoryName(sourceTuneParameterFullFile)
                                                  + System.IO.Path.DirectorySeparatorChar
                                                  + Path.GetFileNameWithoutExtension(sourceParameterFile.Text)
                                                  + TuneFileExtension;
                return sourceTuneParameterFullFile;
            }
            set
            {
                if (DataSystemCheck.IsEmpower())
                {
                    // On Empower the value is a method name; it is stored whole and returned
                    // unchanged by the getter.
                    sourceTuneParameterFullFile = value;
                    sourceParameterFileComboBox.Text = value;
                    toolTip.SetToolTip(sourceParameterFileComboBox, sourceTuneParameterFullFile);
                }
                else
                {
                    string filename = Path.GetFileName(value);
                    string path = Path.GetDirectoryName(value);
                    // A bare file name has an empty directory, so it keeps the current directory.
                    // For example, "Std" with stored "C:\Tune\old.x" becomes "C:\Tune\Std".
                    if ("" == path)
                        path = Path.GetDirectoryName(sourceTuneParameterFullFile);
                    sourceTuneParameterFullFile = path + System.IO.Path.DirectorySeparatorChar + filename;
                    sourceParameterFile.Text = filename;
                    toolTip.SetToolTip(sourceParameterFile, sourceTuneParameterFullFile);
                }
            }
        }

        public bool SourceTuneUseDefaultParameterFile
        {
            get { return useDefaultParameterFile.Checked; }
            set { useDefaultParameterFile.Checked = value; }
        }

        public bool AdjustDefaultTemp
        {
            // Always reports true; the setter ignores its input.
            get { return true; }
            set { }
        }

        public double SourceTemp
        {
            get
            {
                // On Empower, 150.0 is returned without updating sourceTemp.
                if (DataSystemCheck.IsEmpower()) // Empower doesn't automagically adjust as different chemistry files are loaded.
                    return 150.0;
                // even though setupSourceFluidics is used to control the reservoir, device
                // and flow state, when it is turned on it means fluidics are used and this
                // should be set. The flow state can even control setting up the source temperatures.
                // A conditions file would be better but infrastructure would need to be established.
                if (SourceFluidicsFlowStateCombined)
                {
                    // In combined flow, a rate below 0.3 uses the default and 0.3 or more uses
                    // 150.0; for example, 0.2 gives DefaultSourceTuneSourceTemp. Because the
                    // getter always overwrites sourceTemp, a value passed to the setter is never
                    // returned.
                    if (LCFlowRate < 0.3)
                        sourceTemp = DefaultSourceTuneSourceTemp;
                    else
                        sourceTemp = 150.0; // A smarter approach is to set this dynamically which look-up tables to figure out suitable starting points.
                }
                else
                    sourceTemp = DefaultSourceTuneSourceTemp;
                return sourceTemp;
            }
            set { sourceTemp = value; }
        }

        public double DesolvationTemp
        {
            get
            {
                if (SourceFluidicsFlowStateCombined)
                {
                    // Bands are inclusive at their upper bound: ≤0.1 uses the default, ≤0.3 gives
                    // 350, ≤0.5 gives 400, and above that 450. For example, 0.3 gives 350 and 0.4
                    // gives 400. As with SourceTemp, the stored value is overwritten on every
                    // read.
                    if (LCFlowRate <= 0.1)
                        desolvationTemp = DefaultSourceTuneDesolvationTemp;
                    else if (LCFlowRate <= 0.3)
                        desolvationTemp = 350.0;
                    else if (LCFlowRate <= 0.5)
                        desolvationTemp = 400.0;
                    else
                        desolvationTemp = 450.0;
                }
                else
                    desolvationTemp = DefaultSourceTuneDesolvationTemp;
                return desolvationTemp;
            }
            set { desolvationTemp = value; }
        }

        public double DesolvationGasFlow
        {
            get
            {
                if (SourceFluidicsFlowStateCombined)
                {
                    // Uses the same flow bands as DesolvationTemp, giving 600, 800 or 900 above
                    // the default band; for example, 0.4 gives 800. Reading LCFlowRate parses
                    // flowRate, so invalid text throws here too.
                    if (LCFlowRate <= 0.1)
                        desolvationGasFlow = DefaultSourceTuneDesolvationGasFlow;
                    else if (LCFlowRate <= 0.3)
                        desolvationGasFlow = 600.0;
                    else if (LCFlowRate <= 0.5)
                        desolvationGasFlow = 800.0;
                    else
                        desolvationGasFlow = 900.0;
                }
                else
                    desolvationGasFlow = DefaultSourceTuneDesolvationGasFlow;
                return desolvationGasFlow;
            }
            set { desolvationGasFlow = value; }
        }

        public double LCFlowRate
        {
            // Parsing and formatting both use the current culture. The temperature and gas-flow
            // getters depend on this value.
            get { return Convert.ToDouble(flowRate.Text); }
            set { flowRate.Text = value.ToString(); }
        }

        public double SourceTargetResolution
        {
            get
            {
                // Gives 0.7 when tandem options are enabled and 0.5 otherwise. The setter ignores
                // its input.
                if (EnableTandemOptions)
                    return 0.7;
                return 0.5;
            }
            set { } // This is a constant in MassLynx
        }

        public double SourceTargetResolutionMS2
        {
            get { return 1.0; }
            set { }
        }

        public bool SourceTuneFileExists
        {
            get
            {
                // Reading SourceTuneParameterFile here also rewrites its stored full path on the
                // non-Empower path.
                if (DataSystemCheck.IsEmpower())
                    return EmpowerTuneMethodExists(SourceTuneParameterFile);

                FileInfo distFile = new FileInfo(SourceTuneParameterFile);
                return distFile.Exists;
            }
        }

        public bool SourceTuneSetupFluidics
        {
            get { return setupSourceTuneFluidicsCheck.Checked; }
            set
            {
                // The check box is set first so that setSourceFluidics runs against the new state.
                setupSourceTuneFluidicsCheck.Checked = value;
                setSourceFluidics();
            }
        }

        public string SourceTuneFluidicsReservoir
        {
            get
            {
                // The default is the reverse of FluidicsReservoir: only the reservoir A text reads
                // as "A", and any other text reads as "B".
                return sourceReservoirSelection.Text == Resources.GetString("Fluidics_ReservoirA") ? "A" : "B";
            }
            set
            {
                sourceReservoirSelection.Text = (value == "A") ? Resources.GetString("Fluidics_ReservoirA") : Resources.GetString("Fluidics_ReservoirB");
            }
        }
        public bool SourceFluidicsFlowStateCombined
        {
            // Only index 1 counts as combined, so index 0 or no selection (-1) reads false. The
            // setter writes only 1 or 0.
            get { return sourceFlowStateSelection.SelectedIndex == 1; }
            set { sourceFlowStateSelection.SelectedIndex = (value == true) ? 1 : 0; }
        }

        public bool DevelopSIR
        {
            get { return developSIRCheck.Checked; }
            set { developSIRCheck.Checked = value; }
        }

        public bool DevelopMRM
        {
            get { return developMRMCheck.Checked; }
            set { developMRMCheck.Checked = value; }
        }

        public double ConeVoltageRampStart
        {
            // Like the other ramp values, this parses the text box on each read and throws on
            // invalid text.
            get { return Convert.ToDouble(coneVoltageRampStart.Text); }
            set { coneVoltageRampStart.Text = value.ToString(); }
        }

        public double ConeVoltageRampEnd
        {
            get { return Convert.ToDouble(coneVoltageRampEnd.Text); }
            set { coneVoltageRampEnd.Text = value.ToString(); }
        }

        public double ConeVoltageRampStep
        {
            get { return Convert.ToDouble(coneVoltageRampStep.Text); }
            set { coneVoltageRampStep.Text = value.ToString(); }
        }

        public double CollisionEnergyRampStart
        {
            get { return Convert.ToDouble(collisionEnergyRampStart.Text); }
            set { collisionEnergyRampStart.Text = value.ToString(); }
        }

        public double CollisionEnergyRampEnd
        {
            get { return Convert.ToDouble(collisionEnergyRampEnd.Text); }
            set { collisionEnergyRampEnd.Text = value.ToString(); }
        }

        public double CollisionEnergyRampStep
        {
            get { return Convert.ToDouble(collisionEnergyRampStep.Text); }
            set { collisionEnergyRampStep.Text = value.ToString(); }
        }

        public int NumberOfDaughters
        {
            // Convert.ToInt32 rejects text with a fractional part, such as "2.5", with a
            // FormatException.
            get { return Convert.ToInt32(numberOfDaughters.Text); }
            set { numberOfDaughters.Text = value.ToString(); }
        }

        public double LowestDaughterIon
        {
            get { return Convert.ToDouble(lowestDaughterIon.Text); }
            set { lowestDaughterIon.Text = value.ToString(); }
        }

        public bool SaveExperimentFiles
        {
            get
            {
                // Always false on Empower, whatever the check box shows. The setter still writes
                // the box.
                if (DataSystemCheck.IsEmpower())
                    return false;

                return saveExperimentFiles.Checked;
            }
            set { saveExperimentFiles.Checked = value; }
        }
        public string ConeOptimiseExperiment
        {
            get { return coneOptimiseExperiment.Text; }
            set { coneOptimiseExperiment.Text = value; }
        }

        public string DaughterSearchExperiment
        {
            get { return daughterSearchExperiment.Text; }
            set { daughterSearchExperiment.Text = value; }
        }

        public bool ProduceAutoTuneReport
        {
            get { return produceAutoTuneReport.Checked; }
            set { produceAutoTuneReport.Checked = value; }
        }
        public string ReportOutputFilename
        {
            get
            {
                // Follows the same rebuild as SourceTuneParameterFile, but uses
                // ReportFileExtension.
                if (!DataSystemCheck.IsEmpower())
                    reportOutputFullFile = Path.GetDirectoryName(reportOutputFullFile)
                                           + System.IO.Path.DirectorySeparatorChar
                                           + Path.GetFileNameWithoutExtension(reportOutputFilename.Text)
                                           + ReportFileExtension;
                return reportOutputFullFile;
            }
            set
            {
                if (DataSystemCheck.IsEmpower())
                {
                    reportOutputFullFile = value;
                    // Unlike the other filename properties, the Empower branch writes the full
                    // value into the same reportOutputFilename control.
                    reportOutputFilename.Text = value;
                    toolTip.SetToolTip(reportOutputFilename, reportOutputFullFile);
                }
                else
                {
                    string filename = Path.GetFileName(value);
                    string path = Path.GetDirectoryName(value);
                    if ("" == path)
                        path = Path.GetDirectoryName(reportOutputFullFile);
                    reportOutputFullFile = path + System.IO.Path.DirectorySeparatorChar + filename;
                    reportOutputFilename.Text = filename;
                    toolTip.SetToolTip(reportOutputFilename, reportOutputFullFile);
                }
            }
        }

        public string SirOutputFilename
        {
            get
            {
                // Off Empower, the path is rebuilt from sirOutputFilename with ExpFileExtension.
                // On Empower, the setter uses the separate sirOutputFilenameComboBox.
                if (!DataSystemCheck.IsEmpower())
                    sirOutputFullFile = Path.GetDirectoryName(sirOutputFullFile)
                                        + System.IO.Path.DirectorySeparatorChar
                                        + Path.GetFileNameWithoutExtension(sirOutputFilename.Text)
                                        + ExpFileExtension;
                return sirOutputFullFile;
            }
            set
            {
                if (DataSystemCheck.IsEmpower())
                {
                    sirOutputFullFile = value;
                    sirOutputFilenameComboBox.Text = value;
                    toolTip.SetToolTip(sirOutputFilenameComboBox, sirOutputFullFile);
                }
                else
                {
                    string filename = Path.GetFileName(value);
                    string path = Path.GetDirectoryName(value);
                    if ("" == path)
                        path = Path.GetDirectoryName(sirOutputFullFile);
                    sirOutputFullFile = path + System.IO.Path.DirectorySeparatorChar + filename;
                    sirOutputFilename.Text = filename;
                    toolTip.SetToolTip(sirOutputFilename, sirOutputFullFile);
                }
            }
        }

        public double SirOutputRuntime
        {
            get { return Convert.ToDouble(sirOutputRuntime.Text); }
            set { sirOutputRuntime.Text = value.ToString(); }
        }

        public string MrmOutputFilename
        {
            get
            {
                // Off Empower, the path is rebuilt from mrmOutputFilename with ExpFileExtension.
                // On Empower, the setter uses mrmOutputFilenameComboBox.
                if (!DataSystemCheck.IsEmpower())
                    mrmOutputFullFile = Path.GetDirectoryName(mrmOutputFullFile)
                                        + System.IO.Path.DirectorySeparatorChar
                                        + Path.GetFileNameWithoutExtension(mrmOutputFilename.Text)
                                        + ExpFileExtension;
                return mrmOutputFullFile;
            }
            set
            {
                if (DataSystemCheck.IsEmpower())
                {
                    mrmOutputFullFile = value;
                    mrmOutputFilenameComboBox.Text = value;
                    toolTip.SetToolTip(mrmOutputFilenameComboBox, mrmOutputFullFile);
                }
                else
                {
                    string filename = Path.GetFileName(value);
                    string path = Path.GetDirectoryName(value);
                    if ("" == path)
                        path = Path.GetDirectoryName(mrmOutputFullFile);
                    mrmOutputFullFile = path + System.IO.Path.DirectorySeparatorChar + filename;
                    mrmOutputFilename.Text = filename;
                    toolTip.SetToolTip(mrmOutputFilename, mrmOutputFullFile);
                }
            }
        }

        public double MrmOutputRuntime
        {
            get { return Convert.ToDouble(mrmOutputRuntime.Text); }
            set { mrmOutputRuntime.Text = value.ToString(); }
        }

        public string EmpowerMethodDeveloperBaseMethodSet
        {
            get
            {
                // The localized "new method set" entry is represented to callers as an empty
                // string, and the setter maps "" back to that entry.
                if (empowerMethodDeveloperBaseMethodSet.Text == Resources.GetString("GetMSReadyConfigNewMethodSet"))
                    return "";
                return empowerMethodDeveloperBaseMethodSet.Text;
            }
            set
            {
                string v;
                if (value == "")
                    v = Resources.GetString("GetMSReadyConfigNewMethodSet");
                else
                    v = value;
                // If the value is not among the items, the selection is left unchanged rather than
                // an item being added.
                int i = empowerMethodDeveloperBaseMethodSet.Items.IndexOf(v);
                // It valid to provide >-1 and auto select the item, for other invalid settings the setting
                // is dropped to avoid confusion. (instead of adding an item to the collection conditionally).
                if (-1 != i)
                    empowerMethodDeveloperBaseMethodSet.SelectedIndex = i;
            }
        }
        /// <summary>
        /// Returns the mss field as is; it can be null, which SetReferenceList also checks for.
        /// </summary>
        public MilStorageServerLib.MilStorageServerClass MilStorageServer()
        {
            return mss;
        }
       
        /// <summary>
        /// Cleanup and disposal of the designer components happen only when disposing is true. The
        /// base class is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Cleanup();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
