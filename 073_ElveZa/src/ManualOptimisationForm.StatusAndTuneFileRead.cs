/*
 * Handles manual tuning edits, the form's open and close lifecycle, live instrument status and
 * tune file loading for the manual optimisation form. Pressing Return or Tab in a polarity text
 * box clamps the value to that parameter's limits, formats it, stores it in the matching property,
 * and flags every checked function whose ion mode uses it. When the form is shown, it asks for the
 * tune page to be locked; when it closes, it saves and restores state and waits for the unlock.
 * DisplayStatusData turns a status XML string into toolbar, LED, ion mode and fluidics display
 * updates. ReadDataFromFile refills one ordered dictionary per ion mode and polarity from the tune
 * file XML.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Xml;
using System.Text;

using ElveZa.Remote;


namespace ElveZa
{
    public partial class ManualOptimisationForm : ConsoleForm
    {
        #region Methods... 

        /// <summary>
        /// Handle the keydown event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void polarityInstParam_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a FormatException from parsing the text is caught here; any other exception
            // leaves this handler.
            try
            {
                double minValue = 0;
                double maxValue = 0;
                double enteredValue = 0.0;
                // This flag is set on every key press, including keys other than Return and Tab,
                // and before any parsing, so it stays true even when the entered text turns out
                // not to be a number.
                fileModified = true;
                // Only Return and Tab commit a value; every other key just updates the flag above
                // and does nothing else.
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                {
                    ConsoleTextBox txtEventObj = sender as ConsoleTextBox;
                    enteredValue = Convert.ToDouble(txtEventObj.Text);
                    parameterName = txtEventObj.Tag.ToString();
                    // The control's Tag picks which limit pair to load. Any other tag leaves both
                    // limits at 0, so every entered value is clamped to 0 (for example 5 becomes
                    // 0, and so does -2).
                    if (parameterName == "CAPILLARY_VOLTAGE_SLIDER_LIMITS")
                    {
                        this.GetCapillaryMinMax(ref minValue, ref maxValue);
                    }
                    else if (parameterName == "CORONA_VOLTAGE_SETTING")
                    {
                        this.GetCoronaMinMax(ref minValue, ref maxValue);
                    }
                    else if (parameterName == "CORONA_CURRENT_SETTING")
                    {
                        this.GetCoronaCurrentMinMax(ref minValue, ref maxValue);
                    }
                    else if (parameterName == "REPELLER_VOLTAGE_SLIDER_LIMITS")
                    {
                        this.GetRepellerMinMax(ref minValue, ref maxValue);
                    }

                    // If entered value is lesser that allowed value, set the limit value.
                    if (enteredValue < minValue)
                    {
                        // The limits are inclusive. With limits 0 and 4.5, an entry of 7 becomes
                        // 4.5 and an entry of -1 becomes 0.
                        enteredValue = minValue;
                    }
                    // if entered value is greater than allowed value, set the limit value.
                    else if (enteredValue > maxValue)
                    {
                        enteredValue = maxValue;
                    }
                    // N3 rounds to three decimals and the next line drops the last character,
                    // which leaves two decimals. For example, 2.996 gives "2.996" and then "2.99",
                    // while 2.9996 rounds to "3.000" and then gives "3.00". N3 also adds group
                    // separators, so 1234.5 is shown as "1,234.50" in a culture that uses commas.
                    string textValue = enteredValue.ToString("N3");
                    textValue = textValue.Substring(0, textValue.Length - 1);
                    txtEventObj.Text = textValue;
                    // The shown text is parsed again, so the stored property holds exactly the
                    // two-decimal value the user sees rather than the clamped value before
                    // formatting.
                    enteredValue = Convert.ToDouble(txtEventObj.Text);
                    // If another handler has already marked the key as handled, the text is still
                    // clamped and reformatted, but no property is updated and no function is
                    // flagged.
                    if (!e.Handled)
                    {
                        // The target property is chosen by the control's Name, not its Tag. A name
                        // not listed here stores nothing, but it still reaches
                        // SetModifiedFunctions below.
                        switch (txtEventObj.Name)
                        {
                            case "capillaryPositiveTextBox":
                                {
                                    CapillaryPos = enteredValue;
                                    break;
                                }
                            case "capillaryNegativeTextBox":
                                {
                                    CapillaryNeg = enteredValue;
                                    break;
                                }
                            case "coronaPositiveTextBox":
                                {
                                    CoronaPos = enteredValue;
                                    break;
                                }
                            case "coronaNegativeTextBox":
                                {
                                    CoronaNeg = enteredValue;
                                    break;
                                }
                            case "repellerPositiveTextBox":
                                {
                                    RepellerPos = enteredValue;
                                    break;
                                }
                            case "repellerNegativeTextBox":
                                {
                                    RepellerNeg = enteredValue;
                                    break;
                                }
                            case "coronaCurrentPositiveTextBox":
                                {
                                    CoronaCurrentPos = enteredValue;
                                    break;
                                }
                            case "coronaCurrentNegativeTextBox":
                                {
                                    CoronaCurrentNeg = enteredValue;
                                    break;
                                }
                        }
                        // This flags the checked function rows whose ion mode depends on the
                        // edited box, so they pick up the new value.
                        this.SetModifiedFunctions(txtEventObj.Name);
                        modifyFunction = true;
                    }
                    // Selecting all the text means the next typed characters replace the value
                    // instead of being added to it.
                    txtEventObj.SelectAll();
                }
            }
            catch (FormatException)
            {
                // On unparseable text the value is not applied. The text box keeps the invalid
                // text, and fileModified stays true from the start of the handler.
                this.modifyFunction = false;
            }
        }

        /// <summary>
        /// Sets modified function pertaining to this polarity
        /// </summary>
        /// <param name="polarityName">name of the modified text box</param>
        private void SetModifiedFunctions(string polarityName)
        {
            String ioMode = String.Empty;
            bool isChecked = false;
            // Each function row is visited, and only rows whose check box is ticked can be
            // flagged. The method only ever sets flags to true and never clears one.
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
                isChecked = getGridCheckStatus(i);
                if (isChecked)
                {
                    // The ion mode string read from the grid is compared against literal mode
                    // names, so it must match their spelling exactly, except in the nanoflow
                    // tests.
                    ioMode = this.getGridIonMod(i);
                    //Set for Positive Capillary
                    if (polarityName == "capillaryPositiveTextBox")
                    {
                        // Only the nanoflow name is compared case-insensitively through ToLower;
                        // the ES and ESCi names must match their case exactly. For example, a row
                        // in "NanoFlow+" mode is flagged, but one in "es+" mode is not.
                        if (ioMode == "ES+" || ioMode.ToLower() == "nanoflow+" || ioMode == "ESCi+")
                        {
                            this.SetModifiedFunction(i, true);
                        }
                    }
                    //Set for Negative Capillary
                    else if (polarityName == "capillaryNegativeTextBox")
                    {
                        if (ioMode == "ES-" || ioMode.ToLower() == "nanoflow-" || ioMode == "ESCi-")
                        {
                            this.SetModifiedFunction(i, true);
                        }
                    }
                    //Set for Positive Corona
                    else if (polarityName == "coronaPositiveTextBox" || polarityName == "coronaCurrentPositiveTextBox")
                    {
                        // Corona voltage and corona current boxes share one rule, so editing
                        // either one flags the same ESCi, APPI/APcI and APcI rows.
                        if (ioMode == "ESCi+" || ioMode == "APPI/APcI+" || ioMode == "APcI+")
                        {
                            this.SetModifiedFunction(i, true);
                        }
                    }
                    //Set for Negative Corona
                    else if (polarityName == "coronaNegativeTextBox" || polarityName == "coronaCurrentNegativeTextBox")
                    {
                        if (ioMode == "ESCi-" || ioMode == "APPI/APcI-" || ioMode == "APcI-")
                        {
                            this.SetModifiedFunction(i, true);
                        }
                    }
                    //Set for Positive Repeller
                    else if (polarityName == "repellerPositiveTextBox")
                    {
                        if (ioMode == "APPI/APcI+" || ioMode == "APPI+")
                        {
                            this.SetModifiedFunction(i, true);
                        }
                    }
                    //Set for Negative Repeller
                    else if (polarityName == "repellerNegativeTextBox")
                    {
                        if (ioMode == "APPI/APcI-" || ioMode == "APPI-")
                        {
                            this.SetModifiedFunction(i, true);
                        }
                    }
                    //Set for Nebuliser Gas
                    else if (polarityName == "nebuliserGasTextBox")
                    {
                        // The nebuliser gas box flags only APcI rows of either polarity.
                        if (ioMode == "APcI+" || ioMode == "APcI-")
                        {
                            this.SetModifiedFunction(i, true);
                        }
                    }
                    //Set for Desolvation Temperature, Gas, NanoFlowGas and Cone Gas
                    else if (polarityName == "desolvationTempTextBox" || polarityName == "desolvationGasTextBox" || polarityName == "nanoFlowGasTextBox" || polarityName == "coneGasTextBox")
                    {
                        // These shared gas and temperature boxes flag every checked row, whatever
                        // its ion mode or polarity.
                        this.SetModifiedFunction(i, true);
                    }
                }
            }
        }

        
        #region Events...

        /// <summary>
        /// On the form shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ManualOptimisationForm_Shown(object sender, EventArgs e)
        {
            // formShown is set before initialisation, and formActivated only after it, so the
            // second flag is true only once OnInitialize has returned.
            this.formShown = true;

            if (!this.formDisabled)
            {
                // A disabled form skips the lock request and initialisation, but both flags are
                // still set.
                InitializeAndLockTunePage();
            }

            this.formActivated = true;
        }

        /// <summary>
        /// Initialize and Lock TunePage
        /// </summary>
        private void InitializeAndLockTunePage()
        {
            // The lock is requested only while the instrument is not acquiring. OnInitialize runs
            // in both cases.
            if (!MSGlobals.isAcquiring)
            {
                this.msTuneState = TunePageState.Lock;
            }

            this.OnInitialize();
        }

        /// <summary>
        /// Handle the keydown event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void functionParameterDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            
            // Neither key sets Handled, so Tab and Return keep the grid's default handling.
            switch (e.KeyCode)
            {
                case Keys.Tab:
                    break;

                case Keys.Return:
                    break;
            }
        }   

        /// <summary>
        /// On the form closing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ManualOptimisationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The closing flag is set before the restore work, so it is already true while
            // RestoreTunePage runs.
            this.bFormClosing = true;

            if (this.restoreMSTune)
            {
                // This runs on the UI thread, and the sleeps in RestoreTunePage block it for up
                // to 3 seconds when online and the page was Locked.
                RestoreTunePage();
            }
        }
        #endregion

        /// <summary>
        /// Restores the Tune Page.
        /// </summary>
        private void RestoreTunePage()
        {
            //Restore Data Source Type
            this.SetDefaultScanType();

            // The last selected file is handled before the function table is saved, and
            // non-storage experiment settings are restored after that.
            this.LastSelectedFile();
            this.SaveFunctionTableDataToFile();

            this.RestoreNonstorageExp();

            // When offline, the restore steps above still run, but there are no sleeps and no
            // unlock request.
            if (!this.isOffline)
            {
                // This one-second wait happens on every online close, whether or not the page was
                // locked.
                System.Threading.Thread.Sleep(1000); // Extra 1 second of wait for IDEX to complete
                if (msTuneState == TunePageState.Locked)
                {
                    // Only a page in the Locked state is asked to unlock. The loop below waits at
                    // most 4 × 500 ms = 2 s for the state to become Unlocked. Nothing in the loop
                    // changes msTuneState, so it can end early only if the state is changed
                    // elsewhere while this thread sleeps.
                    msTuneState = TunePageState.Unlock;

                    //Extra waiting time of 2 seconds to ensure that IDEX is stopped (if necessary) before exiting
                    for (int i = 0; msTuneState != TunePageState.Unlocked && i < 4; i++)
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                }
            }
        }

        /// <summary>
        /// The status argument is an object that must hold an XML string. The toolbar and alarm
        /// updates run even when it is null or the instrument is offline; only the XML-driven
        /// updates need both a status and an online connection.
        /// </summary>
        private void DisplayStatusData(object oStatusXml)
        {
            try
            {
                // The form counts as offline if either the global online flag or the remote
                // interface reports that it is not online.
                this.isOffline = !MSGlobals.isOnLine || !iRemoteMS.IsOnLine;
                // The realtime plot button image follows the plot's EnableUpdates setting, and the
                // button is enabled only while online.
                this.toolbar.SetButtonImage(MSToolBar.ToolButton.PlotRealtimeUpdate, manualOptStatusPlot.EnableUpdates ? 1 : 0);
                this.toolbar.EnableButton(MSToolBar.ToolButton.PlotRealtimeUpdate, !this.isOffline);
                this.toolbar.EnableButton("Reset", true);
                // An empty alarm text means communications are up; otherwise a localised
                // communications error message is shown.
                alarmText.TruncatedText = (iRemoteMS.IsOnLine) ? "" : Resources.GetString("alarmCommsErrorText");

                this.UpdateToolbars();

                // msStatus starts as "not_ready" and is replaced only when a status document is
                // parsed, so a null status or an offline form reports not ready.
                msStatus = "not_ready";
                MSGlobals.LedState ledState = MSGlobals.LedState.Offline;

                if (oStatusXml != null && !this.isOffline)
                {
                    //Convert status response string..
                    string sStatus = (String)oStatusXml;
                    //Create the XML Document
                    XmlDocument statusXmlDocument = new XmlDocument();
                    // Clearing XmlResolver stops the parser from fetching external DTDs or
                    // entities referenced by the status text.
                    statusXmlDocument.XmlResolver = null;
                    statusXmlDocument.LoadXml(sStatus);
                    XmlNode statusRoot = statusXmlDocument.DocumentElement;
                    // Acquiring is true only for the exact lowercase text "true". A missing
                    // element makes the indexer return null, and the resulting exception is logged
                    // by the catch below, so the remaining updates are skipped.
                    MSGlobals.isAcquiring = ("true" == statusRoot["ACQUIRING"].InnerText);

                    // Only one of the two fluidics controls is used, chosen by the configured
                    // fluidics control type; the same choice is repeated further down.
                    if (this.fluidicsCtrlType == FluidicsControlType.IDEX_TYPE)
                    {
                        idexMiniFluidicsControl1.SetIsAcquiring(MSGlobals.isAcquiring);
                    }
                    else
                    {
                        miniFluidicsControl1.SetIsAcquiring(MSGlobals.isAcquiring);
                    }
                    this.SetMSLeds(statusRoot);
                    // The pump state starts from the system parameter, but for the instrument
                    // types listed below it is taken from LC_PUMP_STATE instead, which bool.Parse
                    // reads as "true" or "false" in any letter case.
                    bool isPumpFlowing = SystemParameters.ToBool("IsPumpFlowing");

                    if (MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem)
                    {
                        isPumpFlowing = bool.Parse(statusRoot["LC_PUMP_STATE"].InnerText);
                    }
                    this.toolbar.EnableButton(MSToolBar.ToolButton.StopFlow, isPumpFlowing);

                    // Outside APcI modes the nebuliser box is always disabled. In APcI modes it is
                    // enabled only on a Vulcan system; otherwise its enabled state is left as it
                    // was.
                    ionMode = statusRoot["ION_MODE"].InnerText;
                    // Enable/Disable Nebuliser Gas textbox based on Ion Mode
                    if (ionMode == "APcI+" || ionMode == "APcI-")
                    {
                        if (this.isVulcan)
                        {
                            this.nebuliserGasTextBox.Enabled = true;
                        }
                    }
                    else
                    {
                        this.nebuliserGasTextBox.Enabled = false;
                    }
                    // The label text comes from a resource key built from the mode, for example
                    // "IonMode_ES+".
                    this.ionModeLabel.Text = Resources.GetString("IonMode_" + ionMode);


                    // Any MS_HEALTH other than "ready" maps to NotReady.
                    ledState = ("ready" == statusRoot["MS_HEALTH"].InnerText) ? MSGlobals.LedState.Ready : MSGlobals.LedState.NotReady;
                    // An offline remote interface overrides the health-based LED state.
                    ledState = iRemoteMS.IsOffline ? MSGlobals.LedState.Offline : ledState;
                    //return the MS Health
                    msStatus = statusRoot["MS_HEALTH"].InnerText;
                    if (this.fluidicsCtrlType == FluidicsControlType.IDEX_TYPE)
                    {
                        // Numbers are parsed with invariant culture, so "3.7" is read the same on
                        // every locale. The cast to int then truncates toward zero, giving 3.
                        int status = (int)Double.Parse(statusRoot["FLUIDICS_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                        idexMiniFluidicsControl1.SetStatus(status);
                        idexMiniFluidicsControl1.SetFlowRate(statusRoot["FLUIDICS_FLOW_RATE"].InnerText);
                        idexMiniFluidicsControl1.SetLCFlowRate(statusRoot["LC_FLOW_RATE"].InnerText);

                        if (MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem)
                        {
                            idexMiniFluidicsControl1.SetFlowStateVisible();
                            int nSelectValveValue = (int)Double.Parse(statusRoot["FLUIDICS_SELECT_VALVE_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                            // The valve status number is used as a key into the select valve
                            // lookup, and its entry is cast to ValvePositionInfo so that the name
                            // can be shown.
                            IdexFluidicsControl.ValvePositionInfo valveInfo = (IdexFluidicsControl.ValvePositionInfo)MSGlobals.selectValveLookup[nSelectValveValue];
                            idexMiniFluidicsControl1.SetFlowState(valveInfo.Name);
                        }

                        // Time left and percent left are passed on as parsed doubles, while flow
                        // rates and volumes are passed as raw element text.
                        double timeLeft = Double.Parse(statusRoot["FLUIDICS_TIME_LEFT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                        idexMiniFluidicsControl1.SetTimeRemaining(timeLeft);

                        double percentLeft = Double.Parse(statusRoot["FLUIDICS_PERCENT_LEFT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                        idexMiniFluidicsControl1.SetSyringePosition(percentLeft);

                        idexMiniFluidicsControl1.SetFillVolume(statusRoot["FLUIDICS_FILL_VOLUME_RB"].InnerText);
                        idexMiniFluidicsControl1.SetVolumeLeft(statusRoot["FLUIDICS_VOLUME_LEFT_RB"].InnerText);
                    }
                    else
                    {
                        int status = (int)Double.Parse(statusRoot["FLUIDICS_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                        miniFluidicsControl1.SetStatus(status);
                        miniFluidicsControl1.SetFlowRate(statusRoot["FLUIDICS_FLOW_RATE"].InnerText);

                        double timeLeft = Double.Parse(statusRoot["FLUIDICS_TIME_LEFT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                        miniFluidicsControl1.SetTimeRemaining(timeLeft);

                        double percentLeft = Double.Parse(statusRoot["FLUIDICS_PERCENT_LEFT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                        miniFluidicsControl1.SetSyringePosition(percentLeft);

                        miniFluidicsControl1.SetVolumeLeft(statusRoot["FLUIDICS_VOLUME_LEFT_RB"].InnerText);
                    }
                    // The voltage mode is stored last, so an exception on any earlier element
                    // leaves the previous mode in place.
                    this.currentVoltageMode = statusRoot["CURRENT_VOLTAGE_MODE"].InnerText;
                }
            }
            catch (Exception ex)
            {
                // Every failure while updating is only logged, so the display keeps whatever
                // updates were made before the exception.
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Set the operate and power LEDs from the Remote MS status.
        /// </summary>
        private void SetMSLeds(XmlNode MSRoot)
        {
            // The power LED shows steady green whenever a remote interface exists; with no
            // interface, both LEDs are switched off.
            if (this.iRemoteMS != null)
            {
                string ledState = MSRoot["LedState"].InnerText;

                // The match is exact and case-sensitive; any unlisted LedState text leaves the
                // operate LED in its previous mode.
                switch (ledState)
                {
                    case "Off":
                        this.operateLED.Mode = LED.Mode.Off;
                        break;
                    case "Green":
                        this.operateLED.Mode = LED.Mode.GreenSteady;
                        break;
                    case "Green Flashing":
                        this.operateLED.Mode = LED.Mode.GreenFlashing;
                        break;
                    case "Red":
                        this.operateLED.Mode = LED.Mode.RedSteady;
                        break;
                    case "Red Flashing":
                        this.operateLED.Mode = LED.Mode.RedFlashing;
                        break;
                    case "Visual Identify":
                        this.operateLED.Mode = LED.Mode.Identify;
                        break;
                    case "Yellow":
                        this.operateLED.Mode = LED.Mode.YellowSteady;
                        break;
                }
                this.powerLED.Mode = LED.Mode.GreenSteady;
            }
            else
            {

                this.operateLED.Mode = LED.Mode.Off;
                this.powerLED.Mode = LED.Mode.Off;
            }
        }

        /// <summary>
        /// Handle the cell_leave event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void functionParameterDataGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Resets the tune values by reloading the current tune file, then reapplies them to every
        /// function when edits have been made.
        /// </summary>
        private void tuneResetButton_Click(object sender, EventArgs e)
        {			
            // With no selection the index is -1, and the name is left empty.
            int index = this.tuneDropdown.SelectedIndex;

            string strFunctionName = index >= 0 ? this.tuneDropdown.Items[index].ToString() : string.Empty;

            // Reloading uses the path of the currently loaded tune file.
            this.ResetDataFromFile(this.currIprFullPath);

            // fileModified is set by any key press in a polarity box. When it is true, every
            // function is marked and the switch functions are set again, so the reloaded values
            // replace edited ones.
            if (fileModified == true)
            {
                this.SetAllFunctions();
                this.modifyFunction = true;
                this.SetAllSwitchFunctions();
            }
        }

        /// <summary>
        /// Method to read the data from file
        /// </summary>
        private void ReadDataFromFile(String fileName)
        {
            String lineReceived = String.Empty;

            // Each dictionary is created on first use and cleared on later calls, so callers
            // always get the same instances.
            if (fileDesc == null)
                fileDesc = new OrderedDictionary();

            if (ES_Plus == null)
                ES_Plus = new OrderedDictionary();

            if (ES_Minus == null)
                ES_Minus = new OrderedDictionary();

            // The nanoflow dictionaries are created and cleared only when nanoflow is supported;
            // otherwise they are left as they were.
            if (nanoFlowSupported)
            {
                if (NanoFlow_Plus == null)
                    NanoFlow_Plus = new OrderedDictionary();

                if (NanoFlow_Minus == null)
                    NanoFlow_Minus = new OrderedDictionary();
            }

            if (APCI_Plus == null)
                APCI_Plus = new OrderedDictionary();

            if (APCI_Minus == null)
                APCI_Minus = new OrderedDictionary();

            if (APPI_Plus == null)
                APPI_Plus = new OrderedDictionary();

            if (APPI_Minus == null)
                APPI_Minus = new OrderedDictionary();

            if (DUAL_ESCI_Plus == null)
                DUAL_ESCI_Plus = new OrderedDictionary();

            if (DUAL_ESCI_Minus == null)
                DUAL_ESCI_Minus = new OrderedDictionary();

            if (DUAL_APPI_Plus == null)
                DUAL_APPI_Plus = new OrderedDictionary();

            if (DUAL_APPI_Minus == null)
                DUAL_APPI_Minus = new OrderedDictionary();

            if (RAMP == null)
                RAMP = new OrderedDictionary();

            // Clearing happens before the offline and empty-file checks, so both of those early
            // returns leave every dictionary empty.
            this.fileDesc.Clear();
            this.ES_Plus.Clear();
            this.ES_Minus.Clear();
            if (nanoFlowSupported)
            {
                this.NanoFlow_Plus.Clear();
                this.NanoFlow_Minus.Clear();
            }
            this.APCI_Plus.Clear();
            this.APCI_Minus.Clear();
            this.APPI_Plus.Clear();
            this.APPI_Minus.Clear();
            this.DUAL_ESCI_Plus.Clear();
            this.DUAL_ESCI_Minus.Clear();
            this.DUAL_APPI_Plus.Clear();
            this.DUAL_APPI_Minus.Clear();
            this.RAMP.Clear();


            String tag = String.Empty;
            String line = String.Empty;

            try
            {
                // The online state is refreshed here too, so an offline form returns without
                // opening the file.
                this.isOffline = !MSGlobals.isOnLine || !MSGlobals.RemoteMS.IsOnLine;
                if (this.isOffline)
                {
                    return;
                }

                //Read the file contents
                this.msStatusUpdater.OpenTuneFile(fileName, ref strSettingXML);
                // OpenTuneFile fills strSettingXML through its ref argument; a null or empty
                // result means there is nothing to parse.
                if (string.IsNullOrEmpty(strSettingXML))
                {
                    return;
                }
                //Read status xml data
                XmlDocument XDoc = new XmlDocument();
                // As with the status XML, external DTDs and entities in the tune file are not
                // resolved.
                XDoc.XmlResolver = null;
                XDoc.LoadXml(strSettingXML);
               // XML file processing
                XmlNode xroot = XDoc.DocumentElement;

                //ES Plus Data
                XmlNode xnode = xroot["ES_PLUS"].SelectSingleNode("Capillary");
                // Each value is stored as raw element text under a fixed key, in file order. A
                // missing section or element makes the indexer or SelectSingleNode return null,
                // and the exception is rethrown below, leaving earlier dictionaries filled and
                // later ones empty.
                ES_Plus.Add("Capillary", xnode.InnerText);

                xnode = xroot["ES_PLUS"].SelectSingleNode("DesolvationTemp");
                ES_Plus.Add("DesolvationTemp", xnode.InnerText);

                xnode = xroot["ES_PLUS"].SelectSingleNode("DesolvationGas");
                ES_Plus.Add("DesolvationGas", xnode.InnerText);

                xnode = xroot["ES_PLUS"].SelectSingleNode("ConeGas");
                ES_Plus.Add("ConeGas", xnode.InnerText);

                // On Vulcan systems every section also has to contain a NebuliserGas element,
                // which is added as an extra key.
                if (this.isVulcan)
                {
                    xnode = xroot["ES_PLUS"].SelectSingleNode("NebuliserGas");
                    ES_Plus.Add("NebuliserGas", xnode.InnerText);
                }
                //ES Minus Data
                xnode = xroot["ES_MINUS"].SelectSingleNode("Capillary");
                ES_Minus.Add("Capillary", xnode.InnerText);

                xnode = xroot["ES_MINUS"].SelectSingleNode("DesolvationTemp");
                ES_Minus.Add("DesolvationTemp", xnode.InnerText);

                xnode = xroot["ES_MINUS"].SelectSingleNode("DesolvationGas");
                ES_Minus.Add("DesolvationGas", xnode.InnerText);

                xnode = xroot["ES_MINUS"].SelectSingleNode("ConeGas");
                ES_Minus.Add("ConeGas", xnode.InnerText);

                if (this.isVulcan)
                {
                    xnode = xroot["ES_MINUS"].SelectSingleNode("NebuliserGas");
                    ES_Minus.Add("NebuliserGas", xnode.InnerText);
                }

                // The nanoflow sections are read only when supported, and they store gas settings
                // in the order NanoFlowGas, ConeGas, DesolvationGas.
                if (nanoFlowSupported)
                {
                    //Nano Flow Plus Data
                    xnode = xroot["NanoFlow_PLUS"].SelectSingleNode("Capillary");
                    NanoFlow_Plus.Add("Capillary", xnode.InnerText);

                    xnode = xroot["NanoFlow_PLUS"].SelectSingleNode("NanoFlowGas");
                    NanoFlow_Plus.Add("NanoFlowGas", xnode.InnerText);

                    xnode = xroot["NanoFlow_PLUS"].SelectSingleNode("ConeGas");
                    NanoFlow_Plus.Add("ConeGas", xnode.InnerText);

                    xnode = xroot["NanoFlow_PLUS"].SelectSingleNode("DesolvationGas");
                    NanoFlow_Plus.Add("DesolvationGas", xnode.InnerText);

                    if (this.isVulcan)
                    {
                        xnode = xroot["NanoFlow_PLUS"].SelectSingleNode("NebuliserGas");
                        NanoFlow_Plus.Add("NebuliserGas", xnode.InnerText);
                    }

                    //Nano Flow Minus Data
                    xnode = xroot["NanoFlow_MINUS"].SelectSingleNode("Capillary");
                    NanoFlow_Minus.Add("Capillary", xnode.InnerText);

                    xnode = xroot["NanoFlow_MINUS"].SelectSingleNode("NanoFlowGas");
                    NanoFlow_Minus.Add("NanoFlowGas", xnode.InnerText);

                    xnode = xroot["NanoFlow_MINUS"].SelectSingleNode("ConeGas");
                    NanoFlow_Minus.Add("ConeGas", xnode.InnerText);

                    xnode = xroot["NanoFlow_MINUS"].SelectSingleNode("DesolvationGas");
                    NanoFlow_Minus.Add("DesolvationGas", xnode.InnerText);

                    if (this.isVulcan)
                    {
                        xnode = xroot["NanoFlow_MINUS"].SelectSingleNode("NebuliserGas");
                        NanoFlow_Minus.Add("NebuliserGas", xnode.InnerText);
                    }
                }

                //APCI Plus Data
                xnode = xroot["APCI_PLUS"].SelectSingleNode("Corona");
                APCI_Plus.Add("Corona", xnode.InnerText);

                xnode = xroot["APCI_PLUS"].SelectSingleNode("DesolvationTemp");
                APCI_Plus.Add("DesolvationTemp", xnode.InnerText);

                xnode = xroot["APCI_PLUS"].SelectSingleNode("DesolvationGas");
                APCI_Plus.Add("DesolvationGas", xnode.InnerText);

                xnode = xroot["APCI_PLUS"].SelectSingleNode("ConeGas");
                APCI_Plus.Add("ConeGas", xnode.InnerText);

                if (this.isVulcan)
                {
                    xnode = xroot["APCI_PLUS"].SelectSingleNode("NebuliserGas");
                    APCI_Plus.Add("NebuliserGas", xnode.InnerText);
                }
                //APCI Minus Data
                xnode = xroot["APCI_MINUS"].SelectSingleNode("Corona");
                APCI_Minus.Add("Corona", xnode.InnerText);

                xnode = xroot["APCI_MINUS"].SelectSingleNode("DesolvationTemp");
                APCI_Minus.Add("DesolvationTemp", xnode.InnerText);

                xnode = xroot["APCI_MINUS"].SelectSingleNode("DesolvationGas");
                APCI_Minus.Add("DesolvationGas", xnode.InnerText);

                xnode = xroot["APCI_MINUS"].SelectSingleNode("ConeGas");
                APCI_Minus.Add("ConeGas", xnode.InnerText);

                if (this.isVulcan)
                {
                    xnode = xroot["APCI_MINUS"].SelectSingleNode("NebuliserGas");
                    APCI_Minus.Add("NebuliserGas", xnode.InnerText);
                }

                //APPI Plus Data
                xnode = xroot["APPI_PLUS"].SelectSingleNode("Repeller");
                // The Repeller element is stored under the key "Capillary", so APPI entries are
                // looked up with the same key as ES entries.
                APPI_Plus.Add("Capillary", xnode.InnerText);

                xnode = xroot["APPI_PLUS"].SelectSingleNode("DesolvationTemp");
                APPI_Plus.Add("DesolvationTemp", xnode.InnerText);

                xnode = xroot["APPI_PLUS"].SelectSingleNode("DesolvationGas");
                APPI_Plus.Add("DesolvationGas", xnode.InnerText);

                xnode = xroot["APPI_PLUS"].SelectSingleNode("ConeGas");
                APPI_Plus.Add("ConeGas", xnode.InnerText);

                if (this.isVulcan)
                {
                    xnode = xroot["APPI_PLUS"].SelectSingleNode("NebuliserGas");
                    APPI_Plus.Add("NebuliserGas", xnode.InnerText);
                }
                //APPI Minus Data
                xnode = xroot["APPI_MINUS"].SelectSingleNode("Repeller");
                APPI_Minus.Add("Capillary", xnode.InnerText);

                xnode = xroot["APPI_MINUS"].SelectSingleNode("DesolvationTemp");
                APPI_Minus.Add("DesolvationTemp", xnode.InnerText);

                xnode = xroot["APPI_MINUS"].SelectSingleNode("DesolvationGas");
                APPI_Minus.Add("DesolvationGas", xnode.InnerText);

                xnode = xroot["APPI_MINUS"].SelectSingleNode("ConeGas");
                APPI_Minus.Add("ConeGas", xnode.InnerText);

                if (this.isVulcan)
                {
                    xnode = xroot["APPI_MINUS"].SelectSingleNode("NebuliserGas");
                    APPI_Minus.Add("NebuliserGas", xnode.InnerText);
                }

                //ESCi/DUAL Plus Data
                xnode = xroot["DUAL_ESCI_PLUS"].SelectSingleNode("Capillary");
                DUAL_ESCI_Plus.Add("Capillary", xnode.InnerText);

                xnode = xroot["DUAL_ESCI_PLUS"].SelectSingleNode("Corona");
                DUAL_ESCI_Plus.Add("Corona", xnode.InnerText);

                xnode = xroot["DUAL_ESCI_PLUS"].SelectSingleNode("DesolvationTemp");
                DUAL_ESCI_Plus.Add("DesolvationTemp", xnode.InnerText);

                xnode = xroot["DUAL_ESCI_PLUS"].SelectSingleNode("DesolvationGas");
                DUAL_ESCI_Plus.Add("DesolvationGas", xnode.InnerText);

                xnode = xroot["DUAL_ESCI_PLUS"].SelectSingleNode("ConeGas");
                DUAL_ESCI_Plus.Add("ConeGas", xnode.InnerText);

                if (this.isVulcan)
                {
                    xnode = xroot["DUAL_ESCI_PLUS"].SelectSingleNode("NebuliserGas");
                    DUAL_ESCI_Plus.Add("NebuliserGas", xnode.InnerText);
                }
                //ESCi/DUAL Minus Data
                xnode = xroot["DUAL_ESCI_MINUS"].SelectSingleNode("Capillary");
                DUAL_ESCI_Minus.Add("Capillary", xnode.InnerText);

                xnode = xroot["DUAL_ESCI_MINUS"].SelectSingleNode("Corona");
                DUAL_ESCI_Minus.Add("Corona", xnode.InnerText);

                xnode = xroot["DUAL_ESCI_MINUS"].SelectSingleNode("DesolvationTemp");
                DUAL_ESCI_Minus.Add("DesolvationTemp", xnode.InnerText);

                xnode = xroot["DUAL_ESCI_MINUS"].SelectSingleNode("DesolvationGas");
                DUAL_ESCI_Minus.Add("DesolvationGas", xnode.InnerText);

                xnode = xroot["DUAL_ESCI_MINUS"].SelectSingleNode("ConeGas");
                DUAL_ESCI_Minus.Add("ConeGas", xnode.InnerText);

                if (this.isVulcan)
                {
                    xnode = xroot["DUAL_ESCI_MINUS"].SelectSingleNode("NebuliserGas");
                    DUAL_ESCI_Minus.Add("NebuliserGas", xnode.InnerText);
                }

                //DUAL APPI OR APCI Plus Data
                xnode = xroot["DUAL_APPI_PLUS"].SelectSingleNode("Repeller");
                // Here too the Repeller value goes under "Capillary", next to a separate "Corona"
                // entry.
                DUAL_APPI_Plus.Add("Capillary", xnode.InnerText);

                xnode = xroot["DUAL_APPI_PLUS"].SelectSingleNode("Corona");
                DUAL_APPI_Plus.Add("Corona", xnode.InnerText);

                xnode = xroot["DUAL_APPI_PLUS"].SelectSingleNode("DesolvationTemp");
                DUAL_APPI_Plus.Add("DesolvationTemp", xnode.InnerText);

                xnode = xroot["DUAL_APPI_PLUS"].SelectSingleNode("DesolvationGas");
                DUAL_APPI_Plus.Add("DesolvationGas", xnode.InnerText);

                xnode = xroot["DUAL_APPI_PLUS"].SelectSingleNode("ConeGas");
                DUAL_APPI_Plus.Add("ConeGas", xnode.InnerText);

                if (this.isVulcan)
                {
                    xnode = xroot["DUAL_APPI_PLUS"].SelectSingleNode("NebuliserGas");
                    DUAL_APPI_Plus.Add("NebuliserGas", xnode.InnerText);
                }
                //DUAL APPI OR APCI Minus Data
                xnode = xroot["DUAL_APPI_MINUS"].SelectSingleNode("Repeller");
                DUAL_APPI_Minus.Add("Capillary", xnode.InnerText);

                xnode = xroot["DUAL_APPI_MINUS"].SelectSingleNode("Corona");
                DUAL_APPI_Minus.Add("Corona", xnode.InnerText);

                xnode = xroot["DUAL_APPI_MINUS"].SelectSingleNode("DesolvationTemp");
                DUAL_APPI_Minus.Add("DesolvationTemp", xnode.InnerText);

                xnode = xroot["DUAL_APPI_MINUS"].SelectSingleNode("DesolvationGas");
                DUAL_APPI_Minus.Add("DesolvationGas", xnode.InnerText);

                xnode = xroot["DUAL_APPI_MINUS"].SelectSingleNode("ConeGas");
                DUAL_APPI_Minus.Add("ConeGas", xnode.InnerText);

                if (this.isVulcan)
                {
                    xnode = xroot["DUAL_APPI_MINUS"].SelectSingleNode("NebuliserGas");
                    DUAL_APPI_Minus.Add("NebuliserGas", xnode.InnerText);
                }
            }
            catch (Exception ex)
            {

                // Any failure reaches the caller as a plain Exception that carries only the
                // original message, not the original exception type.
                throw new Exception(ex.Message);
            }
        }

        #endregion
	}
}
