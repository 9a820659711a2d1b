/*
 * Prepares the manual optimisation form and keeps its function tables, tune file state and
 * instrument limits in step. OnInitialize backs up the experiment file, formats the grid and
 * numeric boxes, then calls LoadContents, UpdateMinMaxValues, InitializePolarityParams and
 * RefreshTICPlots in that order. LoadContents checks the tune file under lockObject, lists the
 * .ipr files beside it and fills the scan types, tables and ion modes. The four scan tables
 * (objMsscan, objSir, objDaughter, objMrm) are written to XML by CreateTableXml and read back by
 * ReadFunctionTableDataFromFile. The ion mode lists come from the prefix of InstrumentIonMode, and
 * every table's ion mode column is forced into that list.
 */
namespace ElveZa
{
	using System;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;
	using Crownwood.DotNetMagic.Menus;
	using Crownwood.DotNetMagic.Controls;
	using System.Collections.Generic;
	using Microsoft.Win32;
	using ElveZa.Remote;
	using System.Xml;

	public partial class ManualOptimisationForm : ConsoleForm
	{

        /// <summary>
        /// Called when [initialize].
        /// </summary>
        public void OnInitialize()
        {
            // Runs first, so a copy of the experiment file exists before any of the loading steps
            // below; RestoreNonstorageExp copies it back and relies on the paths this call stores.
            BackupNonstorageExp();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // One grid row per function, the same count every loop in this file walks, so grid row
            // i always lines up with function i in each table.
            this.functionParameterDataGridView.RowCount = FunctionTable.NumberOfFunctions;
            this.functionParameterDataGridView.Columns["ionModeParam"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.functionParameterDataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            this.tuneDropdown.ForeColor = System.Drawing.Color.Navy;
            // Temperature and the desolvation and cone gas flows show whole numbers; nebuliser,
            // capillary, corona, repeller and corona current boxes show two decimals.
            this.desolvationTempTextBox.DecimalPlaces = 0;
            this.desolvationGasTextBox.DecimalPlaces = 0;
            this.coneGasTextBox.DecimalPlaces = 0;
            this.nebuliserGasTextBox.DecimalPlaces = 2;
            this.capillaryPositiveTextBox.DecimalPlaces = 2;
            this.capillaryNegativeTextBox.DecimalPlaces = 2;
            this.coronaPositiveTextBox.DecimalPlaces = 2;
            this.coronaNegativeTextBox.DecimalPlaces = 2;
            this.repellerPositiveTextBox.DecimalPlaces = 2;
            this.repellerNegativeTextBox.DecimalPlaces = 2;
            this.coronaCurrentPositiveTextBox.DecimalPlaces = 2;
            this.coronaCurrentNegativeTextBox.DecimalPlaces = 2;
            // LoadContents can return early with the controls disabled when the tune file is not
            // saved, yet the three calls after it still run. UpdateMinMaxValues reads
            // InstrumentIonMode, and InitializePolarityParams reads the first grid row's ion mode
            // cell.
            this.LoadContents();
            this.UpdateMinMaxValues();
            this.InitializePolarityParams();
            this.RefreshTICPlots();
        }

		#region Helper Methods
        /// <summary>
        /// Updates the min max values.
        /// </summary>
        public void UpdateMinMaxValues()
        {
            // Every lookup below shares these two variables through ref, so they start at zero,
            // and between lookups they hold whatever the previous lookup left in them.
            double min = 0;
            double max = 0;

            // Fetch and set the Low and High Mass min max values from the Registry
            RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Velrevel\\MethodEditor\\Instrument", false);
            if (key != null)
            {
                string keyValue = (string)key.GetValue("High Mass");
                max = Convert.ToDouble(keyValue);
                keyValue = (string)key.GetValue("Low Mass");
                min = Convert.ToDouble(keyValue);
                this.SetMassMinMax(min, max);
            }

            if (key != null)
            {
                key.Close();
            }            

            this.msStatusUpdater.GetInstrumentParameterLimits("CAPILLARY_VOLTAGE_SLIDER_LIMITS", ref min, ref max);
            this.SetCapillaryMinMax(min, max);

            // The Repeller range is same as the Capillary range
            // So for SQD and TQD use the same resource object as Capillary

            if (MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem)
            {
                this.msStatusUpdater.GetInstrumentParameterLimits("CAPILLARY_VOLTAGE_SETTING", ref min, ref max);
            }
            else
            {
                this.msStatusUpdater.GetInstrumentParameterLimits("REPELLER_VOLTAGE_SLIDER_LIMITS", ref min, ref max);
            }

            this.SetRepellerMinMax(min, max);

            this.msStatusUpdater.GetInstrumentParameterLimits("SAMPLE_CONE_SLIDER_LIMITS", ref min, ref max);
            this.SetConeMinMax(min, max);

            this.msStatusUpdater.GetInstrumentParameterLimits("DESOLVATION_TEMPERATURE_SETTING", ref min, ref max);
            this.SetDesolvationTempMinMax(min, max);

            // Only the nanoflow test lower-cases the mode, so "NanoFlow ES" and "nanoflow" both
            // match. The other prefixes here and below are compared case-sensitively. Nanoflow
            // takes precedence over the instrument model.
            if (this.InstrumentIonMode.ToLower().StartsWith("nanoflow"))
            {
                this.msStatusUpdater.GetInstrumentParameterLimits("DESOLVATION_GAS_NANO_LIMITS", ref min, ref max);
            }
            else if (MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem)
            {
                this.msStatusUpdater.GetInstrumentParameterLimits("DESOLVATION_GAS_SETTING", ref min, ref max);
            }
            else
            {
                this.msStatusUpdater.GetInstrumentParameterLimits("DESOLVATION_GAS_EDIT_LIMITS", ref min, ref max);
            }

            this.SetDesolvationGasMinMax(min, max);

            // When NanoFlow is supported
            if (nanoFlowSupported == true)
            {
                this.msStatusUpdater.GetInstrumentParameterLimits("NANO_FLOW_SETTING", ref min, ref max);
                this.SetNanoFlowGasMinMax(min, max);
            }
            
            // The nebuliser range is updated only on the instrument that sets isVulcan; on other
            // instruments it is left untouched.
            if (this.isVulcan == true)
            {
                this.msStatusUpdater.GetInstrumentParameterLimits("NEBULISER_GAS_SETTING", ref min, ref max);
                this.SetNebuliserMinMax(min, max);
            }

            // The model test wins in both branches. APGC on a TQD2 reads CONE_GAS_SETTING, and
            // APGC on any other model reads CONE_GAS_EXTEND_LIMITS. ES on a TQD2 reads
            // CONE_GAS_SETTING, and ES on any other model reads CONE_GAS_EDIT_LIMITS.
            if (this.InstrumentIonMode.ToLower().StartsWith("nanoflow") ||
                this.InstrumentIonMode.StartsWith("APGC") ||
                this.InstrumentIonMode.StartsWith("TRIZAIC"))
            {
                if (MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem)
                {
                    this.msStatusUpdater.GetInstrumentParameterLimits("CONE_GAS_SETTING", ref min, ref max);
                }
                else
                {
                    this.msStatusUpdater.GetInstrumentParameterLimits("CONE_GAS_EXTEND_LIMITS", ref min, ref max);
                }
            }
            else if (MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem)
            {
                this.msStatusUpdater.GetInstrumentParameterLimits("CONE_GAS_SETTING", ref min, ref max);
            }
            else
            {
                this.msStatusUpdater.GetInstrumentParameterLimits("CONE_GAS_EDIT_LIMITS", ref min, ref max);
            }

            this.SetConeGasMinMax(min, max);

            this.msStatusUpdater.GetInstrumentParameterLimits("COLLISION_ENERGY_SLIDER_LIMITS", ref min, ref max);
            this.SetCollisionMinMax(min, max);

            // The comparison is exact and case-sensitive. Any other value, null included, takes
            // the current branch, so each call updates only one of the two corona ranges.
            if (currentVoltageMode == "voltage")
            {
                this.msStatusUpdater.GetInstrumentParameterLimits("CORONA_VOLTAGE_SETTING", ref min, ref max);
                this.SetCoronaMinMax(min, max);
            }
            else
            {
                this.msStatusUpdater.GetInstrumentParameterLimits("CORONA_CURRENT_SETTING", ref min, ref max);
                this.SetCoronaCurrentMinMax(min, max);
            }
        }

        /// <summary>
        /// Gets the compatible ion modes.
        /// </summary>
        /// <param name="polarity">The polarity.</param>
        /// <returns>System.Collections.Generic.List&lt;System.String&gt;.</returns>
        public List<string> GetCompatibleIonModes(Polarity polarity)
        {
            // The list holds ion mode keys, not display text; LoadIonModes turns each key into
            // display text through the resource "IonMode_" plus the key. An instrument mode that
            // matches no prefix below yields an empty list.
            List<string> retVal = new List<string>();
            // Each sign is tested as a flag, so a value that carries both flags gives both signs.
            // For example, ESCi with both flags gives ES+, ES-, APcI+, APcI-, and ESCi with
            // Positive alone gives ES+, APcI+.
            bool isPolarityPositive = (polarity & Polarity.Positive) == Polarity.Positive;
            bool isPolarityNegative = (polarity & Polarity.Negative) == Polarity.Negative;

            // The tests run in order and the first match wins. ESCi must be tested before ES,
            // because "ESCi".StartsWith("ES") is also true and would drop the APcI entries.
            if (this.InstrumentIonMode.ToLower().StartsWith("nanoflow"))
            {
                this.ConditionalAdd<string>(retVal, isPolarityPositive, "NanoFlow+");
                this.ConditionalAdd<string>(retVal, isPolarityNegative, "NanoFlow-");
            }
            else if (this.InstrumentIonMode.StartsWith("ESCi"))
            {
                this.ConditionalAdd<string>(retVal, isPolarityPositive, "ES+");
                this.ConditionalAdd<string>(retVal, isPolarityNegative, "ES-");

                this.ConditionalAdd<string>(retVal, isPolarityPositive, "APcI+");
                this.ConditionalAdd<string>(retVal, isPolarityNegative, "APcI-");
            }
            else if (this.InstrumentIonMode.StartsWith("ES"))
            {
                this.ConditionalAdd<string>(retVal, isPolarityPositive, "ES+");
                this.ConditionalAdd<string>(retVal, isPolarityNegative, "ES-");
            }
            else if (this.InstrumentIonMode.StartsWith("APcI"))
            {
                this.ConditionalAdd<string>(retVal, isPolarityPositive, "APcI+");
                this.ConditionalAdd<string>(retVal, isPolarityNegative, "APcI-");
            }
            else if (this.InstrumentIonMode.StartsWith("APGC"))
            {
                this.ConditionalAdd<string>(retVal, isPolarityPositive, "APGC+");
                this.ConditionalAdd<string>(retVal, isPolarityNegative, "APGC-");
            }
            else if (this.InstrumentIonMode.StartsWith("ASAP"))
            {
                this.ConditionalAdd<string>(retVal, isPolarityPositive, "ASAP+");
                this.ConditionalAdd<string>(retVal, isPolarityNegative, "ASAP-");
            }
            else if (this.InstrumentIonMode.StartsWith("APPI"))
            {
                // An APPI mode whose name also mentions APcI anywhere lists the APcI pair before
                // the APPI pair. For example, "APPI/APcI" with both flags gives APcI+, APcI-,
                // APPI+, APPI-.
                if (this.InstrumentIonMode.Contains("APcI"))
                {
                    this.ConditionalAdd<string>(retVal, isPolarityPositive, "APcI+");
                    this.ConditionalAdd<string>(retVal, isPolarityNegative, "APcI-");
                    this.ConditionalAdd<string>(retVal, isPolarityPositive, "APPI+");
                    this.ConditionalAdd<string>(retVal, isPolarityNegative, "APPI-");
                }
                else
                {
                    this.ConditionalAdd<string>(retVal, isPolarityPositive, "APPI+");
                    this.ConditionalAdd<string>(retVal, isPolarityNegative, "APPI-");
                }
            }
            else if (this.InstrumentIonMode.StartsWith("Dual"))
            {
                // Dual gives the same four entries, in the same order, as an APPI mode that
                // mentions APcI.
                this.ConditionalAdd<string>(retVal, isPolarityPositive, "APcI+");
                this.ConditionalAdd<string>(retVal, isPolarityNegative, "APcI-");
                this.ConditionalAdd<string>(retVal, isPolarityPositive, "APPI+");
                this.ConditionalAdd<string>(retVal, isPolarityNegative, "APPI-");
            }

            return retVal;
        }

        /// <summary>
        /// Saves the function table data to file.
        /// </summary>
        public void SaveFunctionTableDataToFile()
        {
            // The file is written under the root directory returned by MSGlobals, and
            // ReadDataFromXml is the reader for these section names.
            string currXmlFile = MSGlobals.GetRootDirectory() + "IntelliStart\\Configuration\\MOTableData.xml";

            XmlDocument currXmlDoc = new XmlDocument();
            // The built text is also kept in the outerXml field, not only used for this save.
            this.outerXml = this.CreateTableXml();

            // CreateTableXml returns an empty string when writing fails, and
            // DBNull.Value.ToString() is the empty string. A failed build therefore leaves any
            // existing file on disk untouched.
            if (!this.outerXml.Equals(DBNull.Value.ToString()))
            {
                // The text is parsed again before saving, so a string that is not well-formed XML
                // throws here. Otherwise Save replaces the whole file.
                currXmlDoc.LoadXml(this.outerXml);
                currXmlDoc.Save(currXmlFile);
            }
        }

        /// <summary>
        /// Reads the function table data from file.
        /// </summary>
        /// <returns>bool.</returns>
        public bool ReadFunctionTableDataFromFile()
        {
            // The sections are combined with &=, which does not short-circuit. Every
            // ReadDataFromXml call below runs even after one has failed, but any single failure
            // makes the result false.
            bool isRead = true;

            RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Velrevel\\ManualOptimisation\\Configuration", false);

            // Defaults are read from the configuration key when it exists; otherwise
            // CreateDefaultInRegistry is called so later reads find it.
            if (key != null)
            {
                this.GetDefaultFromRegistry(key);
            }
            else
            {
                this.CreateDefaultInRegistry();
            }

            // The flag is cleared as soon as it is seen, so only the first read after an
            // IntelliStart launch limits itself to the MRM and SIR sections. Every later read
            // takes all four sections.
            if (this.invokeFromIntellistart == true)
            {
                this.invokeFromIntellistart = false;
                isRead &= this.ReadDataFromXml("MRMScan");
                isRead &= this.ReadDataFromXml("SIRScan");
            }
            else
            {
                isRead &= this.ReadDataFromXml("MRMScan");
                isRead &= this.ReadDataFromXml("DaughterScan");
                isRead &= this.ReadDataFromXml("SIRScan");
                isRead &= this.ReadDataFromXml("MSScan");
            }

            // Populate Function table 
            if (isRead == true)
            {
                // The grid is repopulated only when every section was read. After a partial
                // failure the function table keeps its previous contents.
                this.LoadFunctionTableData();
            }

            return isRead;
        }

        /// <summary>
        /// Creates the table XML.
        /// </summary>
        public string CreateTableXml()
        {
            string ms = "MSScan";
            string mrm = "MRMScan";
            string daughter = "DaughterScan";
            string sir = "SIRScan";
            string tableXml;

            // Any exception while building the XML gives an empty string, which
            // SaveFunctionTableDataToFile treats as nothing to save.
            try
            {
                XmlWriterSettings xmlSetting = new XmlWriterSettings();
                xmlSetting.Indent = true;
                xmlSetting.Encoding = Encoding.ASCII;
                StringBuilder builder = new StringBuilder();
                using (XmlWriter writer = XmlWriter.Create(builder, xmlSetting))
                {
                    // The root holds four sections in the order MS, SIR, daughter, MRM. Each
                    // section has NumberOfFunctions Function elements.
                    writer.WriteStartElement("FunctionTableData");
                    // write ms function data
                    writer.WriteStartElement(ms);

                    for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
                    {
                        // Column indices, judged by the element names each value is written under:
                        // 1 parent, 2 daughter, 3 mass, 4 cone, 5 collision, 6 span, 7 ion mode.
                        bool isActive = objMsscan.GetCheckStatus(i);
                        double massVal = objMsscan.GetData(i, 3);
                        // The cast to int drops the fraction, so a cone value of 25.7 is saved as
                        // 25. Collision values below are cut the same way.
                        int coneVal = (int)objMsscan.GetData(i, 4);
                        string ionMode = objMsscan.GetIonMode(i, 7);
                        double span = objMsscan.GetData(i, 6);

                        writer.WriteStartElement("Function");
                        // Function numbers in the file are 1-based: index 0 is written as No="1".
                        // Active is written as "True" or "False".
                        writer.WriteAttributeString("No", (i + 1).ToString());
                        writer.WriteAttributeString("Active", isActive.ToString());

                        // double.ToString uses the current culture, so the decimal separator
                        // written here follows the machine's culture settings.
                        this.writeData(writer, "Mass", massVal.ToString());
                        this.writeData(writer, "Cone", coneVal.ToString());
                        this.writeData(writer, "IonMode", ionMode);
                        this.writeData(writer, "Span", span.ToString());

                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    // write sir function data
                    writer.WriteStartElement(sir);

                    for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
                    {
                        bool isActive = objSir.GetCheckStatus(i);
                        double massVal = objSir.GetData(i, 3);
                        int coneVal = (int)objSir.GetData(i, 4);
                        string ionMode = objSir.GetIonMode(i, 7);
                        double span = objSir.GetData(i, 6);

                        writer.WriteStartElement("Function");
                        writer.WriteAttributeString("No", (i + 1).ToString());
                        writer.WriteAttributeString("Active", isActive.ToString());

                        this.writeData(writer, "Mass", massVal.ToString());
                        this.writeData(writer, "Cone", coneVal.ToString());
                        this.writeData(writer, "IonMode", ionMode);
                        this.writeData(writer, "Span", span.ToString());

                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    // write daughter function data
                    writer.WriteStartElement(daughter);

                    for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
                    {
                        bool isActive = objDaughter.GetCheckStatus(i);
                        // Daughter and MRM rows store parent and daughter masses where MS and SIR
                        // rows store a single mass.
                        double parentVal = objDaughter.GetData(i, 1);
                        double daughterVal = objDaughter.GetData(i, 2);
                        int coneVal = (int)objDaughter.GetData(i, 4);
                        int coll = (int)objDaughter.GetData(i, 5);
                        string ionMode = objDaughter.GetIonMode(i, 7);
                        double span = objDaughter.GetData(i, 6);

                        writer.WriteStartElement("Function");
                        writer.WriteAttributeString("No", (i + 1).ToString());
                        writer.WriteAttributeString("Active", isActive.ToString());

                        this.writeData(writer, "Parent", parentVal.ToString());
                        this.writeData(writer, "Daughter", daughterVal.ToString());
                        this.writeData(writer, "Cone", coneVal.ToString());
                        this.writeData(writer, "Collision", coll.ToString());
                        this.writeData(writer, "IonMode", ionMode);
                        this.writeData(writer, "Span", span.ToString());

                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    // write mrm function data
                    writer.WriteStartElement(mrm);

                    for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
                    {
                        bool isActive = objMrm.GetCheckStatus(i);
                        double parentVal = objMrm.GetData(i, 1);
                        double daughterVal = objMrm.GetData(i, 2);
                        int coneVal = (int)objMrm.GetData(i, 4);
                        int coll = (int)objMrm.GetData(i, 5);
                        string ionMode = objMrm.GetIonMode(i, 7);
                        double span = objMrm.GetData(i, 6);

                        writer.WriteStartElement("Function");
                        writer.WriteAttributeString("No", (i + 1).ToString());
                        writer.WriteAttributeString("Active", isActive.ToString());

                        this.writeData(writer, "Parent", parentVal.ToString());
                        this.writeData(writer, "Daughter", daughterVal.ToString());
                        this.writeData(writer, "Cone", coneVal.ToString());
                        this.writeData(writer, "Collision", coll.ToString());
                        this.writeData(writer, "IonMode", ionMode);
                        this.writeData(writer, "Span", span.ToString());

                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    // Closes the root element. The builder is read only after the using block,
                    // once disposing the writer has flushed all output into it.
                    writer.WriteEndElement();
                }

                tableXml = builder.ToString();
            }
            catch
            {
                tableXml = string.Empty;
            }

            return tableXml;
        }

        /// <summary>
        /// Writes the data.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void writeData(XmlWriter writer, string name, string value)
        {
            // Writes name as an element holding value as its text. Exceptions are swallowed, so a
            // failed element is skipped and the caller's loop carries on.
            try
            {
                writer.WriteStartElement(name);
                writer.WriteString(value);
                writer.WriteEndElement();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Switches the functions.
        /// </summary>
        public void SwitchFunctions()
        {
            // Only functions whose switch flag is set are sent to the instrument. The flag is
            // cleared straight after, so each change is sent once.
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
                bool isFunctionSwitched = this.IsSwitchFunction(i);
                bool checkStatus = this.getGridCheckStatus(i);

                if (isFunctionSwitched)
                {
                    if (checkStatus == true)
                    {
                        // Instrument function numbers are 1-based and the state is 1 for on or 0
                        // for off. For example, grid row 2 checked and flagged sends
                        // SwitchFunction(3, 1).
                        this.msStatusUpdater.SwitchFunction(i + 1, 1);
                    }
                    else
                    {
                        this.msStatusUpdater.SwitchFunction(i + 1, 0);
                    }

                    this.SetSwitchFunction(i, false);
                }
            }
        }

        /// <summary>
        /// Writes the setting.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void writeSetting(XmlWriter writer, string name, string value)
        {
            try
            {
                // Writes one Setting element holding a Name child and a Value child. Any exception
                // is swallowed, as in writeData.
                writer.WriteStartElement("Setting");

                writer.WriteStartElement("Name");
                writer.WriteString(name);
                writer.WriteEndElement();

                writer.WriteStartElement("Value");
                writer.WriteString(value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called when [menu show information].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The E.</param>
        protected void OnMenuShowInfo(object sender, EventArgs e)
        {
            // Opens a modal information dialog for the form's remote instrument.
            MSSystemInfo msSysInfoDialog = new MSSystemInfo(this.iRemoteMS);
            msSysInfoDialog.ShowDialog();
        }

        /// <summary>
        /// Called when [menu add log entry].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The E.</param>
        protected void OnAddLogEntry(object sender, EventArgs e)
        {
            AddLogEntry addLogDialog = new AddLogEntry();
            // The dialog opens with the current instrument already selected.
            addLogDialog.SelectedInstrument = MSGlobals.RemoteMS.Name;
            addLogDialog.ShowDialog();
        }
		#endregion

		/// <summary>
		/// Gets the status thread.
		/// </summary>
		/// <param name="statusObject">The status object.</param>
		private void GetStatusThread(out object statusObject)
		{
			// Callers get null unless the status text was read. An exception is logged and also
			// leaves null.
			statusObject = null;
			
			try
			{
                if (this.iRemoteMS != null)
                {
                    string msStatusXml = this.iRemoteMS.MSStatusXml;
                    statusObject = msStatusXml;
                }
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}
		#region Widget Event Methods

        /// <summary>
        /// Handles the Click event of the realtimeUpdate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void realtimeUpdate_Click(object sender, EventArgs e)
        {
            // Toggles live updating of the status plot on each click.
            bool currState = this.manualOptStatusPlot.EnableUpdates;
            this.manualOptStatusPlot.EnableUpdates = !currState;
        }

        /// <summary>
        /// Handles the Click event of the fullView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void fullView_Click(object sender, EventArgs e)
        {
            this.manualOptStatusPlot.ResetFullView();
        }

        /// <summary>
        /// Handles the Click event of the Reset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Reset_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
                // Expects the first NumberOfFunctions graphic objects in the plot to be GrCurve
                // instances, one per function, and clears each one's data by its id.
                ElveZa.TalriLia.GrCurve curve = (ElveZa.TalriLia.GrCurve)this.manualOptStatusPlot.plotDrawable2D.grobs[i];
                this.manualOptStatusPlot.ClearData(curve.id);
            }
        }

        /// <summary>
        /// Handles the Click event of the zoomOut control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void zoomOut_Click(object sender, EventArgs e)
        {
            // Undoes the most recent zoom step.
            this.manualOptStatusPlot.PopZoom();
        }
		#endregion 

        /// <summary>
        /// Initializes the polarity params.
        /// </summary>
        private void InitializePolarityParams()
        {
            // Reads the first row's ion mode, including any edit not yet committed. That is why
            // OnInitialize calls this method only after LoadContents has filled the grid.
            string polarity = this.functionParameterDataGridView.Rows[0].Cells["ionModeParam"].EditedFormattedValue.ToString();
           
            // "None" or an empty value returns before any box is disabled, so the polarity boxes
            // keep their current enabled state.
            if (polarity == null || polarity.ToString() == "None" || polarity.ToString().Equals(DBNull.Value.ToString()))
            {
                return;
            }

            // All eight polarity boxes are disabled first. EnablePolarityParams is then called
            // with the ion mode of each checked function only, so unchecked rows have no say.
            this.capillaryPositiveTextBox.Enabled = false;
            this.capillaryNegativeTextBox.Enabled = false;
            this.coronaPositiveTextBox.Enabled = false;
            this.coronaNegativeTextBox.Enabled = false;
            this.repellerPositiveTextBox.Enabled = false;
            this.repellerNegativeTextBox.Enabled = false;
            this.coronaCurrentPositiveTextBox.Enabled = false;
            this.coronaCurrentNegativeTextBox.Enabled = false;
            // status is overwritten on every pass and is only used within the current iteration.
            bool status = false;

            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
                status = this.getGridCheckStatus(i);
                
                if (status == true)
                {
                    DataGridViewCell cell = this.functionParameterDataGridView.Rows[i].Cells["ionModeParam"];
                    this.EnablePolarityParams(cell.FormattedValue.ToString());
                }
            }
        }

		/// <summary>
		/// Decides whether a menu command is enabled. It expects sender to be a MenuCommand.
		/// </summary>
		private void MenuItemAvailable(object sender, EventArgs e)
		{
			MenuCommand currentMenu = sender as MenuCommand;

			// In simulation the command is always enabled; otherwise it follows whether the remote
			// instrument reports itself available.
			if (Globals.Simulation == true)
			{
				currentMenu.Enabled = true;
				return;
			}

			currentMenu.Enabled = this.iRemoteMS.IsAvailable;
		}
        /// <summary>
        /// Loads the data grid view.
        /// </summary>
        private void LoadDataGridView()
        {
            // Clears any selection so that no cell stays highlighted while columns are hidden or
            // shown.
            if (this.functionParameterDataGridView != null)
            {
                this.functionParameterDataGridView.ClearSelection();
            }

            // The visible columns share the grid width equally, using integer division. For
            // example, a width of 601 gives three SIR columns of 200 each.
            if (this.ScanType == Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT"))
            {
                int width = this.functionParameterDataGridView.Width / 3;
                this.functionParameterDataGridView.Columns["massParam"].Width = width;
                this.functionParameterDataGridView.Columns["coneParam"].Width = width;
                this.functionParameterDataGridView.Columns["ionModeParam"].Width = width;

                this.functionParameterDataGridView.Columns["parentParam"].Visible = false;
                this.functionParameterDataGridView.Columns["daughterParam"].Visible = false;
                this.functionParameterDataGridView.Columns["collisionParam"].Visible = false;
                this.functionParameterDataGridView.Columns["scanSpanParam"].Visible = false;

                this.functionParameterDataGridView.Columns["massParam"].Visible = true;
                this.functionParameterDataGridView.Columns["coneParam"].Visible = true;
                this.functionParameterDataGridView.Columns["ionModeParam"].Visible = true;
            }

            // MS scan shows four columns: mass, cone, ion mode and span. A 600 wide grid gives
            // each one 150.
            if (this.ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MSSCAN_TEXT"))
            {
                int width = this.functionParameterDataGridView.Width / 4;
                this.functionParameterDataGridView.Columns["massParam"].Width = width;
                this.functionParameterDataGridView.Columns["coneParam"].Width = width;
                this.functionParameterDataGridView.Columns["ionModeParam"].Width = width;
                this.functionParameterDataGridView.Columns["scanSpanParam"].Width = width;

                this.functionParameterDataGridView.Columns["parentParam"].Visible = false;
                this.functionParameterDataGridView.Columns["daughterParam"].Visible = false;
                this.functionParameterDataGridView.Columns["collisionParam"].Visible = false;

                this.functionParameterDataGridView.Columns["massParam"].Visible = true;
                this.functionParameterDataGridView.Columns["coneParam"].Visible = true;
                this.functionParameterDataGridView.Columns["ionModeParam"].Visible = true;
                this.functionParameterDataGridView.Columns["scanSpanParam"].Visible = true;
            }

            // Daughter and MRM share one five-column layout. A scan type that matches none of the
            // three resource strings leaves the columns unchanged.
            if ((this.ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT"))
                    || (this.ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT")))
            {
                int width = this.functionParameterDataGridView.Size.Width / 5;
                this.functionParameterDataGridView.Columns["parentParam"].Width = width;
                this.functionParameterDataGridView.Columns["daughterParam"].Width = width;
                this.functionParameterDataGridView.Columns["coneParam"].Width = width;
                this.functionParameterDataGridView.Columns["collisionParam"].Width = width;
                this.functionParameterDataGridView.Columns["ionModeParam"].Width = width;

                this.functionParameterDataGridView.Columns["massParam"].Visible = false;
                this.functionParameterDataGridView.Columns["scanSpanParam"].Visible = false;

                this.functionParameterDataGridView.Columns["parentParam"].Visible = true;
                this.functionParameterDataGridView.Columns["daughterParam"].Visible = true;
                this.functionParameterDataGridView.Columns["coneParam"].Visible = true;
                this.functionParameterDataGridView.Columns["collisionParam"].Visible = true;
                this.functionParameterDataGridView.Columns["ionModeParam"].Visible = true;
            }
        }

        /// <summary>
        /// Loads the contents.
        /// </summary>
        public void LoadContents()
        {
            // The tune file checks run under lockObject. Every early return here happens inside
            // the lock and skips all loading below it.
            lock (lockObject)
            {
                // When manual optimisation is not allowed, the page opens only if the current tune
                // path has a directory part. A bare file name gives an empty directory and a null
                // path gives null, and either one locks the page.
                if (IntelliStartConfiguration.Instance.SecurityProvider.ManualOptimisationAllowed == false)
                {
                    this.currIprFullPath = this.msStatusUpdater.GetTuneFile();
                    string directory = string.Empty;
                    directory = Path.GetDirectoryName(this.currIprFullPath);

                    if (string.IsNullOrEmpty(directory) == true)
                    {                                                
                        this.tuneFileSaved = false;
                        MessageBox.Show("Manual Optimization page is locked for further processing.\nPlease save the tune file from the tune page before proceeding further.",
                                        "Info", MessageBoxButtons.OK);
                        this.DisableControls();
                        return;
                    }
                    else
                    {
                        this.EnableControls();
                        this.tuneFileSaved = true;
                    }
                }
				else
				{
					// When the form was opened from IntelliStart, currIprFullPath is not refreshed
					// from the instrument and keeps the path that was already set.
					bool isTuneModified = this.msStatusUpdater.GetTuneFileModified();
					if (this.InvokeFromIntellistart == false)
					{
						this.currIprFullPath = this.msStatusUpdater.GetTuneFile();
					}

					if (isTuneModified == true)
					{
                        // The save prompt appears only once the form has been shown. Before that,
                        // a modified tune file is loaded without a prompt and tuneFileSaved is not
                        // changed.
                        if (this.formShown == true)
                        {
                            string directory = string.Empty;
                            directory = Path.GetDirectoryName(this.currIprFullPath);
                            
                            if (string.IsNullOrEmpty(directory) == true)
                            {
                                this.tuneFileSaved = false;
                                MessageBox.Show("Manual Optimization page is locked for further processing.\nPlease save the tune file from the tune page before proceeding further.",
                                                "Info", MessageBoxButtons.OK);
                                this.DisableControls();
                                return;
                            }

                            DialogResult dialogResult = MessageBox.Show("Tune File is modified,\n Do you want to save the file?",
						                                                "Warning", MessageBoxButtons.YesNoCancel,
						                                                MessageBoxIcon.Warning);
					
					        // Yes saves to the current path and unlocks the page, and Cancel locks
					        // it. No falls through and loading continues with the controls and
					        // tuneFileSaved as they were.
					        if (dialogResult == DialogResult.Yes)
					        {
						        this.msStatusUpdater.SaveTuneFile(this.currIprFullPath, null);
						        this.tuneFileSaved = true;
                                this.EnableControls();
					        }
					        else if (dialogResult == DialogResult.Cancel)
					        {
                                this.tuneFileSaved = false;
						        MessageBox.Show("Manual Optimization page is locked for further processing. Please save the tune file", "Info", MessageBoxButtons.OK);
						        this.DisableControls();
						        return;
					        }
                        }
					}
					else
					{
						//if user had saved the ipr file from tune page
						this.EnableControls();
						this.tuneFileSaved = true;
					}
				}
			}

			// Reached only when no lock-out occurred. The dropdown is refilled before
			// InitialiseTuneMethodFile searches it for the current file.
			this.LoadTuneMethodNames();

			if (this.InitialiseTuneMethodFile() == true)
			{
                if (this.formShown == true)
                {
                    // Tune values are re-read from the file only when the form has already been
                    // shown.
                    this.ResetDataFromFile(this.currIprFullPath);
                }

				this.LoadScanTypes();
				this.SetFunctionTableDefaultValues();
				// After the tables are read (their defaults name no ion mode), so they take the instrument's once a status named it.
				this.LoadIonModes();
			}
		}

		public bool InitialiseTuneMethodFile()
		{
			bool status = true;

			// The file name is the text after the last backslash. With no backslash, LastIndexOf
			// gives -1 and the whole path is kept. For example, "C:\Tune\a.ipr" gives "a.ipr".
			int lastSlash = this.currIprFullPath.LastIndexOf("\\");
			this.currIprFileLoaded = this.currIprFullPath.Substring(lastSlash + 1);

			// An empty name, such as a path that ends in a backslash, falls back to "default.ipr".
			if (this.currIprFileLoaded.Equals(DBNull.Value.ToString()))
			{
				this.currIprFileLoaded = "default.ipr";
			}

			// FindString returns the first item that starts with the text, ignoring case, or -1
			// when none does. The variable is reused here to hold that item index.
			lastSlash = this.tuneDropdown.FindString(this.currIprFileLoaded);

			if (lastSlash != -1)
			{
				this.tuneDropdown.SelectedIndex = lastSlash;
			}
			else
			{
				// A missing tune file is reported and locks the page only after the form is shown.
				// Before that, the method returns true with nothing selected.
				if (this.formShown == true)
				{
					MessageBox.Show("Manual Optimization page could not find any tune files", "Info", MessageBoxButtons.OK);
					this.DisableControls();
					status = false;
				}
			}

			return status;
		}

		/// <summary>
		/// Writes the last selected tune file to the ini file.
		/// </summary>
		private void LastSelectedFile()
		{
			try
			{
				// Stores the current tune file name under key "Current" in section "Manual
				// Optimisation" of the form's ini file.
				WritePrivateProfileString("Manual Optimisation", "Current", this.currIprFileLoaded, this.iniFile);
			}
			catch (DllNotFoundException)
			{
				// No kernel32 away from Windows: the choice is not kept.
			}
		}

		/// <summary>
		/// Loads the tune method names.
		/// </summary>
		/// <returns>bool.</returns>
		private bool LoadTuneMethodNames()
		{
			// The list is cleared before any check, so a missing path or directory leaves the
			// dropdown empty and the method returns false.
			this.tuneDropdown.Items.Clear();

			if (string.IsNullOrEmpty(this.currIprFullPath) == true)
			{
				return false;
			}
			
			this.dirName = Path.GetDirectoryName(this.currIprFullPath);
			
			if (string.IsNullOrEmpty(this.dirName) == true)
			{
				return false;
			}

			// On Windows a three-letter extension pattern such as "*.ipr" also matches longer
			// extensions that begin with it. GetFiles does not guarantee any order, which also
			// sets which item FindString meets first.
			DirectoryInfo dir = new DirectoryInfo(this.dirName);

			// Only files directly in the tune file's directory are listed, by file name (a FileInfo
			// shows its full path on some runtimes).
			foreach (FileInfo fileInfo in dir.GetFiles("*.ipr"))
			{
				this.tuneDropdown.Items.Add(fileInfo.Name);
			}

			return true;
		}

		/// <summary>
		/// Backup Non Storage Experiment File
		/// </summary>
		private void BackupNonstorageExp()
		{
			try
			{
				// The experiment and backup paths are built from the InstrumentPath value, and
				// RestoreNonstorageExp uses the same fields later.
				RegistryKey localKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Velrevel", false);
				if (localKey != null)
				{
					this.instPathFile = (string)localKey.GetValue("InstrumentPath");
					this.experimentFile = this.instPathFile + "\\nonstorageexp.exp";
					this.backupFile = this.instPathFile + "\\nonstorageexp-backup.exp";

					// File.Copy without overwrite throws when the target exists, so an older
					// backup is deleted first.
					if (File.Exists(this.backupFile))
					{
						File.Delete(this.backupFile);
					}

					File.Copy(this.experimentFile, this.backupFile);
					localKey.Close();
				}

				// Set after the block, so it also becomes true when the registry key is missing.
				// Any exception above, such as a missing experiment file, skips it.
				this.restoreMSTune = true;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Restores the nonstorage exp.
		/// </summary>
		private void RestoreNonstorageExp()
		{
			// The experiment file is deleted before copying for the same reason as in the backup.
			// Both flags change only when the copy succeeds.
			try
			{
				if (File.Exists(this.experimentFile))
				{
					File.Delete(this.experimentFile);
				}

				File.Copy(this.backupFile, this.experimentFile);
				this.resetMSTuneFunctions = true;
				this.restoreMSTune = false;
			}
			catch
			{
			}
		}

        /// <summary>
        /// Loads the scan types.
        /// </summary>
        private void LoadScanTypes()
        {
            // Tandem instruments offer MRM and SIR with SIR preselected, and single quadrupole
            // models offer SIR only. Any other model leaves the list empty with nothing selected.
            this.dataTypeDropdown.Items.Clear();

            if (iRemoteMS.IsSpitfire || 
                iRemoteMS.IsTQ || 
                iRemoteMS.IsTQD2 || 
                iRemoteMS.IsKestrelTandem || 
                iRemoteMS.IsVulcan)
            {
                this.dataTypeDropdown.Items.Add(Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT"));
                this.dataTypeDropdown.Items.Add(Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT"));
                // The list was just cleared, so setting SelectedIndex changes it from -1 and
                // raises the dropdown's selection change event.
                this.dataTypeDropdown.SelectedIndex = 1;
            }
            else if (iRemoteMS.IsSQ || 
                     iRemoteMS.Is3100 || 
                     iRemoteMS.IsSQD2 || 
                     iRemoteMS.IsKestrel)
            {
                this.dataTypeDropdown.Items.Add(Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT"));
                this.dataTypeDropdown.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Loads the ion modes.
        /// </summary>
        private void LoadIonModes()
        {
            // Nothing happens while the instrument reports no ion mode. The tables keep their
            // current values and the grid's ion mode choices are not changed.
            if (this.InstrumentIonMode == "None")
            {
                return;
            }

            IEnumerable<string> ionmodeColl = this.GetCompatibleIonModes(Polarity.Both);

            // The grid's ion mode column is a combo box column. Its items are replaced by the
            // display text of each compatible mode, so the tables must hold display text to match.
            DataGridViewComboBoxColumn ionModeCombo = this.functionParameterDataGridView.Columns["ionModeParam"] as DataGridViewComboBoxColumn;

            ionModeCombo.Items.Clear();

            foreach (string compatibleIonMode in ionmodeColl)
            {
                ionModeCombo.Items.Add(Resources.GetString("IonMode_" + compatibleIonMode));
            }

            string currentIonMode = string.Empty;
            // The first compatible mode is the default. Any table entry that is "None", empty, or
            // not among the current items is replaced by it. For example, on an ESCi source a
            // stored APGC+ entry becomes the ES+ display text.
            string firstIonMode = ionModeCombo.Items[0].ToString();
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
                // All four tables are forced, not just the visible scan type, so switching scan
                // type never shows an ion mode the source cannot run.
                currentIonMode = this.objMrm.GetIonMode(i, 7);
                if (currentIonMode.Equals("None") || currentIonMode.Equals(DBNull.Value.ToString()))
                {
                    this.objMrm.SetData(i, 7, firstIonMode);
                }
                else if (!ionModeCombo.Items.Contains(this.objMrm.GetIonMode(i, 7)))
                {
                    this.objMrm.SetData(i, 7, firstIonMode);
                }

                currentIonMode = this.objDaughter.GetIonMode(i, 7);
                if (currentIonMode.Equals("None") || currentIonMode.Equals(DBNull.Value.ToString()))
                {
                    this.objDaughter.SetData(i, 7, firstIonMode);
                }
                else if (!ionModeCombo.Items.Contains(this.objDaughter.GetIonMode(i, 7)))
                {
                    this.objDaughter.SetData(i, 7, firstIonMode);
                }

                currentIonMode = this.objSir.GetIonMode(i, 7);
                if (currentIonMode.Equals("None") || currentIonMode.Equals(DBNull.Value.ToString()))
                {
                    this.objSir.SetData(i, 7, firstIonMode);
                }
                else if (!ionModeCombo.Items.Contains(this.objSir.GetIonMode(i, 7)))
                {
                    this.objSir.SetData(i, 7, firstIonMode);
                }

                currentIonMode = this.objMsscan.GetIonMode(i, 7);
                if (currentIonMode.Equals("None") || currentIonMode.Equals(DBNull.Value.ToString()))
                {
                    this.objMsscan.SetData(i, 7, firstIonMode);
                }
                else if (!ionModeCombo.Items.Contains(this.objMsscan.GetIonMode(i, 7)))
                {
                    this.objMsscan.SetData(i, 7, firstIonMode);
                }
            }
        }

		/// <summary>
		/// Adds value only when add is true. This keeps the paired positive and negative entries in
		/// GetCompatibleIonModes to one line each.
		/// </summary>
		private void ConditionalAdd<T>(IList<T> list, bool add, T value)
		{
			if (add == true)
			{
				list.Add(value);
			}
		}

		#region PAINT_METHODS
        /// <summary>
        /// Handles the Paint event of the ionModeLabel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        private void ionModeLabel_Paint(object sender, PaintEventArgs e)
        {
        }

		#endregion

		#region LOAD_PARAMS_TO_GUI

        /// <summary>
        /// Checks the ion mode changed.
        /// </summary>
        private void checkIonModeChanged()
        {
            // A label of "None" leaves the current ion mode and tables untouched.
            if (this.ionModeLabel.Text == "None")
            {
                return;
            }

            // The old mode is kept so a real change can be detected after InstrumentIonMode is
            // overwritten.
            string ionModeExisting = this.InstrumentIonMode;
            this.InstrumentIonMode = this.ionModeLabel.Text;

            this.functionParameterDataGridView.ClearSelection();

            // Table ion modes are forced into the new mode's list before the grid is reloaded, so
            // the grid never shows a mode the new source cannot use.
            this.LoadIonModes();

            this.LoadFunctionTableData();

            // The settings are pushed and every function is marked modified and switched only when
            // the mode actually changed from a known value. The first reading, with a null
            // previous mode, marks nothing.
            if (ionModeExisting != null && ionModeExisting != this.InstrumentIonMode)
            {
                this.UpdateSettingsUI();
                this.SetAllFunctions();
                this.modifyFunction = true;
                this.SetAllSwitchFunctions();
                this.switchFunctionOnOff = true;
            }

            // Polarity boxes are re-evaluated against the reloaded grid, then the plot is reloaded
            // for the new settings.
            this.InitializePolarityParams();
            this.LoadTicPlot();
        }

		#endregion
	}
}
