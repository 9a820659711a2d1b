/*
 * Reloads the manual optimisation form's source settings from a tune file and copies them into
 * both the text boxes and the matching form properties. It also splits comma-separated name/value
 * text, attaches handlers to the editing controls of the function parameter grid, and saves the
 * current tune file. In ResetDataFromFile, ReadDataFromFile runs first and fills the per-mode
 * tables such as ES_Plus, APCI_Minus and DUAL_APPI_Plus. InstrumentIonMode then picks which tables
 * are read, and isVulcan and currentVoltageMode pick which optional values are read. A common tail
 * finally writes the capillary, corona, repeller and corona current pairs. The save handler writes
 * to currIprFullPath and reopens that file only after the write succeeds.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace ElveZa
{
    public partial class ManualOptimisationForm : ConsoleForm
    {
        # region Private Methods

        /// <summary>
        /// Loads fileName, then fills the controls for the current ion mode. Paired values
        /// (capillary, corona, repeller) are read from both the plus and minus tables of a mode,
        /// whichever polarity is active. Single values (temperature, gases) come only from the
        /// table of the active polarity. The single-source modes and ESCi+ return before the tail
        /// when their active table is empty, so the paired boxes keep what they showed before.
        /// </summary>
        private void ResetDataFromFile(string fileName)
        {
            // Every local starts at zero. Any value the active mode does not read is written as 0
            // by the tail, for example the corona and repeller pairs in ES+, so values from an
            // earlier mode do not linger on screen.
            double capillaryPos = 0.0;
            double capillaryNeg = 0.0;
            double coronaPos = 0.0;
            double coronaNeg = 0.0;
            double RepellerPos = 0.0;
            double RepellerNeg = 0.0;
            int desolvationTemperature = 0;
            int desolvationGas = 0;
            double nanoFlowGas = 0.0;
            int coneGas = 0;
            double nebuliserGas = 0;
            double coronaCurrentPos = 0;
            double coronaCurrentNeg = 0;
            // Scratch value. Each setting is parsed as a double first, and integer settings are
            // then truncated with a cast.
            double parsedValue;

            // This call must come first, because every table lookup below reads the tables it
            // fills from the file.
            this.ReadDataFromFile(fileName);
            // These mode comparisons are exact and case-sensitive, except the nanoflow ones, which
            // lowercase the mode first. So "NanoFlow+" reaches the nanoflow branch, but "es+"
            // matches no branch and goes straight to the tail with every paired value at 0.
            if (this.InstrumentIonMode == "ES+")
            {
                // Only the active table is tested for entries, yet the next lines also read
                // ES_Minus so that the negative capillary voltage is shown alongside the positive
                // one.
                if (ES_Plus.Count != 0)
                {
                    // The table keys are the strings returned by Resources.GetString, so the
                    // tables must be keyed with exactly that resource text for these lookups to
                    // find anything.
                    capillaryPos = Convert.ToDouble(ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    capillaryNeg = Convert.ToDouble(ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    parsedValue = Convert.ToDouble(ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    // The cast truncates toward zero: a stored 450.9 becomes 450, and -0.7 becomes
                    // 0.
                    desolvationTemperature = (int)parsedValue;
                    parsedValue = Convert.ToDouble(ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    desolvationGas = (int)parsedValue;
                    parsedValue = Convert.ToDouble(ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    coneGas = (int)parsedValue;
                    // The nebuliser value is read only on Vulcan. Otherwise its box and property
                    // keep their previous contents, because the common tail never touches the
                    // nebuliser.
                    if (isVulcan)
                    {
                        parsedValue = Convert.ToDouble(ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGas = (double)parsedValue;
                        nebuliserGasTextBox.Text = nebuliserGas.ToString();
                        this.NebuliserGas = nebuliserGas;
                    }

                    // Each text box and its property are set as a pair so that the displayed value
                    // and the stored value agree.
                    desolvationTempTextBox.Text = desolvationTemperature.ToString();
                    this.DesolvationTemperature = desolvationTemperature;
                    desolvationGasTextBox.Text = desolvationGas.ToString();
                    this.DesolvationGas = desolvationGas;
                    coneGasTextBox.Text = coneGas.ToString();
                    this.ConeGas = coneGas;
                }
                else
                {
                    // Returning here skips the common tail, so the capillary, corona, repeller and
                    // current boxes keep their previous values.
                    return;
                }
            }
            else if (this.InstrumentIonMode == "ES-")
            {
                // This mirrors ES+, but the single values come from ES_Minus while both capillary
                // polarities are still read.
                if (ES_Minus.Count != 0)
                {
                    capillaryNeg = Convert.ToDouble(ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    capillaryPos = Convert.ToDouble(ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);

                    parsedValue = Convert.ToDouble(ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationTemperature = (int)parsedValue;
                    parsedValue = Convert.ToDouble(ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    desolvationGas = (int)parsedValue;
                    parsedValue = Convert.ToDouble(ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    coneGas = (int)parsedValue;
                    if (isVulcan)
                    {
                        parsedValue = Convert.ToDouble(ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGas = (double)parsedValue;
                        nebuliserGasTextBox.Text = nebuliserGas.ToString();
                        this.NebuliserGas = nebuliserGas;
                    }

                    desolvationTempTextBox.Text = desolvationTemperature.ToString();
                    this.DesolvationTemperature = desolvationTemperature;
                    desolvationGasTextBox.Text = desolvationGas.ToString();
                    this.DesolvationGas = desolvationGas;
                    coneGasTextBox.Text = coneGas.ToString();
                    this.ConeGas = coneGas;
                }
                else
                {
                    return;
                }
            }
            else if (this.InstrumentIonMode.ToLower() == "nanoflow+")
            {
                // Nanoflow reads a nanoflow gas value and no desolvation temperature, so the
                // desolvation temperature box and property are left as they were.
                if (NanoFlow_Plus.Count != 0)
                {
                    capillaryPos = Convert.ToDouble(NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    capillaryNeg = Convert.ToDouble(NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    parsedValue = Convert.ToDouble(NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_NANO_FLOW_GAS_FLOW")]);
                    // The nanoflow gas stays a double, unlike the truncated integer gases.
                    nanoFlowGas = (double)parsedValue;

                    parsedValue = Convert.ToDouble(NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    coneGas = (int)parsedValue;

                    if (isVulcan)
                    {
                        parsedValue = Convert.ToDouble(NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGas = (double)parsedValue;
                        nebuliserGasTextBox.Text = nebuliserGas.ToString();
                        this.NebuliserGas = nebuliserGas;
                    }

                    parsedValue = Convert.ToDouble(NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    desolvationGas = (int)parsedValue;

                    // "F2" always shows two decimals: 0.5 is displayed as "0.50" and 1.234 as
                    // "1.23".
                    nanoFlowGasTextBox.Text = nanoFlowGas.ToString("F2");
                    this.NanoFlowGas = nanoFlowGas;
                    coneGasTextBox.Text = coneGas.ToString();
                    this.ConeGas = coneGas;
                    desolvationGasTextBox.Text = desolvationGas.ToString();
                    this.DesolvationGas = desolvationGas;
                }
                else
                {
                    return;
                }
            }
            else if (this.InstrumentIonMode.ToLower() == "nanoflow-")
            {
                // This mirrors nanoflow+, taking the single values from NanoFlow_Minus.
                if (NanoFlow_Minus.Count != 0)
                {
                    capillaryNeg = Convert.ToDouble(NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    capillaryPos = Convert.ToDouble(NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    parsedValue = Convert.ToDouble(NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_NANO_FLOW_GAS_FLOW")]);
                    nanoFlowGas = (double)parsedValue;
                    parsedValue = Convert.ToDouble(NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    coneGas = (int)parsedValue;

                    if (isVulcan)
                    {
                        parsedValue = Convert.ToDouble(NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGas = (double)parsedValue;
                        nebuliserGasTextBox.Text = nebuliserGas.ToString();
                        this.NebuliserGas = nebuliserGas;
                    }

                    parsedValue = Convert.ToDouble(NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    desolvationGas = (int)parsedValue;
                    nanoFlowGasTextBox.Text = nanoFlowGas.ToString("F2");
                    this.NanoFlowGas = nanoFlowGas;
                    coneGasTextBox.Text = coneGas.ToString();
                    this.ConeGas = coneGas;
                    desolvationGasTextBox.Text = desolvationGas.ToString();
                    this.DesolvationGas = desolvationGas;
                }
                else
                {
                    return;
                }
            }
            else if (this.InstrumentIonMode == "APcI+")
            {
                // APcI has no capillary; the capillary pair stays 0 and is written as 0 by the
                // tail.
                if (APCI_Plus.Count != 0)
                {
                    // Only one corona pair is read, chosen by currentVoltageMode. The test is an
                    // exact match on "voltage"; any other value takes the current path. The pair
                    // that is not read stays 0 and is written as 0.
                    if (currentVoltageMode == "voltage")
                    {
                        coronaPos = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                        coronaNeg = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                    }
                    else
                    {
                        coronaCurrentPos = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                        coronaCurrentNeg = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                    }
                    // Desolvation, gas and nebuliser values come from the APcI+ table, while the
                    // corona pair above came from both tables.
                    parsedValue = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationTemperature = (int)parsedValue;
                    parsedValue = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    desolvationGas = (int)parsedValue;
                    parsedValue = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    coneGas = (int)parsedValue;
                    if (isVulcan)
                    {
                        parsedValue = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGas = (double)parsedValue;
                        nebuliserGasTextBox.Text = nebuliserGas.ToString();
                        this.NebuliserGas = nebuliserGas;
                    }
                    desolvationTempTextBox.Text = desolvationTemperature.ToString();
                    this.DesolvationTemperature = desolvationTemperature;
                    desolvationGasTextBox.Text = desolvationGas.ToString();
                    this.DesolvationGas = desolvationGas;
                    coneGasTextBox.Text = coneGas.ToString();
                    this.ConeGas = coneGas;
                }
                else
                {
                    return;
                }
            }
            else if (this.InstrumentIonMode == "APcI-")
            {
                // This mirrors APcI+, with single values from APCI_Minus; the corona pair is still
                // read from both tables.
                if (APCI_Minus.Count != 0)
                {
                    if (currentVoltageMode == "voltage")
                    {
                        coronaPos = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                        coronaNeg = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                    }
                    else
                    {
                        coronaCurrentPos = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                        coronaCurrentNeg = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                    }
                    parsedValue = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationTemperature = (int)parsedValue;
                    parsedValue = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    desolvationGas = (int)parsedValue;
                    parsedValue = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    coneGas = (int)parsedValue;
                    if (isVulcan)
                    {
                        parsedValue = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGas = (double)parsedValue;
                        nebuliserGasTextBox.Text = nebuliserGas.ToString();
                        this.NebuliserGas = nebuliserGas;
                    }
                    desolvationTempTextBox.Text = desolvationTemperature.ToString();
                    this.DesolvationTemperature = desolvationTemperature;
                    desolvationGasTextBox.Text = desolvationGas.ToString();
                    this.DesolvationGas = desolvationGas;
                    coneGasTextBox.Text = coneGas.ToString();
                    this.ConeGas = coneGas;
                }
                else
                {
                    return;
                }
            }
            else if (this.InstrumentIonMode == "APPI+")
            {
                // In APPI the value stored under the capillary voltage key goes into the repeller
                // locals. The capillary pair therefore stays 0 in this mode.
                if (APPI_Plus.Count != 0)
                {
                    RepellerPos = Convert.ToDouble(APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    RepellerNeg = Convert.ToDouble(APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    parsedValue = Convert.ToDouble(APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationTemperature = (int)parsedValue;
                    parsedValue = Convert.ToDouble(APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    desolvationGas = (int)parsedValue;
                    parsedValue = Convert.ToDouble(APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    coneGas = (int)parsedValue;
                    if (isVulcan)
                    {
                        parsedValue = Convert.ToDouble(APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGas = (double)parsedValue;
                        nebuliserGasTextBox.Text = nebuliserGas.ToString();
                        this.NebuliserGas = nebuliserGas;
                    }
                    desolvationTempTextBox.Text = desolvationTemperature.ToString();
                    this.DesolvationTemperature = desolvationTemperature;
                    desolvationGasTextBox.Text = desolvationGas.ToString();
                    this.DesolvationGas = desolvationGas;
                    coneGasTextBox.Text = coneGas.ToString();
                    this.ConeGas = coneGas;
                }
                else
                {
                    return;
                }
            }
            else if (this.InstrumentIonMode == "APPI-")
            {
                if (APPI_Minus.Count != 0)
                {
                    // Repeller values are read from both APPI tables even when the minus mode is
                    // active, matching the other modes' paired reads.
                    RepellerPos = Convert.ToDouble(APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    RepellerNeg = Convert.ToDouble(APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    parsedValue = Convert.ToDouble(APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationTemperature = (int)parsedValue;
                    parsedValue = Convert.ToDouble(APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    desolvationGas = (int)parsedValue;
                    parsedValue = Convert.ToDouble(APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    coneGas = (int)parsedValue;
                    if (isVulcan)
                    {
                        parsedValue = Convert.ToDouble(APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGas = (double)parsedValue;
                        nebuliserGasTextBox.Text = nebuliserGas.ToString();
                        this.NebuliserGas = nebuliserGas;
                    }
                    desolvationTempTextBox.Text = desolvationTemperature.ToString();
                    this.DesolvationTemperature = desolvationTemperature;
                    desolvationGasTextBox.Text = desolvationGas.ToString();
                    this.DesolvationGas = desolvationGas;
                    coneGasTextBox.Text = coneGas.ToString();
                    this.ConeGas = coneGas;
                }
                else
                {
                    return;
                }
            }
            else if (this.InstrumentIonMode == "ESCi+")
            {
                // ESCi combines the corona logic of APcI with the capillary pair of ES, so both
                // pairs are filled from the dual ESCi tables.
                if (DUAL_ESCI_Plus.Count != 0)
                {
                    // As in APcI, only one of corona voltage and corona current is read, and the
                    // other pair stays 0.
                    if (currentVoltageMode == "voltage")
                    {
                        coronaPos = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                        coronaNeg = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                    }
                    else
                    {
                        coronaCurrentPos = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                        coronaCurrentNeg = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                    }
                    capillaryPos = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    capillaryNeg = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);

                    parsedValue = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationTemperature = (int)parsedValue;
                    parsedValue = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    desolvationGas = (int)parsedValue;
                    parsedValue = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    coneGas = (int)parsedValue;
                    if (isVulcan)
                    {
                        parsedValue = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGas = (double)parsedValue;
                        nebuliserGasTextBox.Text = nebuliserGas.ToString();
                        this.NebuliserGas = nebuliserGas;
                    }

                    desolvationTempTextBox.Text = desolvationTemperature.ToString();
                    this.DesolvationTemperature = desolvationTemperature;
                    desolvationGasTextBox.Text = desolvationGas.ToString();
                    this.DesolvationGas = desolvationGas;
                    coneGasTextBox.Text = coneGas.ToString();
                    this.ConeGas = coneGas;
                }
                else
                {
                    return;
                }
            }
            else if (this.InstrumentIonMode == "ESCi-")
            {
                // This mirrors ESCi+, with the single values taken from DUAL_ESCI_Minus.
                if (DUAL_ESCI_Minus.Count != 0)
                {
                    if (currentVoltageMode == "voltage")
                    {
                        coronaPos = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                        coronaNeg = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                    }
                    else
                    {
                        coronaCurrentPos = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                        coronaCurrentNeg = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                    }
                    capillaryPos = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    capillaryNeg = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    parsedValue = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationTemperature = (int)parsedValue;
                    parsedValue = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    desolvationGas = (int)parsedValue;
                    parsedValue = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    coneGas = (int)parsedValue;
                    if (isVulcan)
                    {
                        parsedValue = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGas = (double)parsedValue;
                        nebuliserGasTextBox.Text = nebuliserGas.ToString();
                        this.NebuliserGas = nebuliserGas;
                    }
                    desolvationTempTextBox.Text = desolvationTemperature.ToString();
                    this.DesolvationTemperature = desolvationTemperature;
                    desolvationGasTextBox.Text = desolvationGas.ToString();
                    this.DesolvationGas = desolvationGas;
                    coneGasTextBox.Text = coneGas.ToString();
                    this.ConeGas = coneGas;
                }
            }
            else if (this.InstrumentIonMode == "APPI+/APcI+")
            {
                // The dual APPI/APcI mode reads a corona pair and also a repeller pair from the
                // capillary voltage key, so only the capillary pair stays 0.
                if (DUAL_APPI_Plus.Count != 0)
                {
                    if (currentVoltageMode == "voltage")
                    {
                        coronaPos = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                        coronaNeg = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                    }
                    else
                    {
                        coronaCurrentPos = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                        coronaCurrentNeg = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                    }
                    RepellerPos = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    RepellerNeg = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    parsedValue = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationTemperature = (int)parsedValue;
                    parsedValue = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    desolvationGas = (int)parsedValue;
                    parsedValue = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    coneGas = (int)parsedValue;
                    if (isVulcan)
                    {
                        parsedValue = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGas = (double)parsedValue;
                        nebuliserGasTextBox.Text = nebuliserGas.ToString();
                        this.NebuliserGas = nebuliserGas;
                    }
                    desolvationTempTextBox.Text = desolvationTemperature.ToString();
                    this.DesolvationTemperature = desolvationTemperature;
                    desolvationGasTextBox.Text = desolvationGas.ToString();
                    this.DesolvationGas = desolvationGas;
                    coneGasTextBox.Text = coneGas.ToString();
                    this.ConeGas = coneGas;
                }
            }
            else if (this.InstrumentIonMode == "APPI-/APcI-")
            {
                // This mirrors the plus dual mode, with single values from DUAL_APPI_Minus.
                if (DUAL_APPI_Minus.Count != 0)
                {
                    if (currentVoltageMode == "voltage")
                    {
                        coronaPos = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                        coronaNeg = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                    }
                    else
                    {
                        coronaCurrentPos = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                        coronaCurrentNeg = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                    }

                    RepellerPos = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    RepellerNeg = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);

                    parsedValue = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationTemperature = (int)parsedValue;
                    parsedValue = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    desolvationGas = (int)parsedValue;
                    parsedValue = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    coneGas = (int)parsedValue;
                    if (isVulcan)
                    {
                        parsedValue = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGas = (double)parsedValue;
                        nebuliserGasTextBox.Text = nebuliserGas.ToString();
                        this.NebuliserGas = nebuliserGas;
                    }
                    desolvationTempTextBox.Text = desolvationTemperature.ToString();
                    this.DesolvationTemperature = desolvationTemperature;
                    desolvationGasTextBox.Text = desolvationGas.ToString();
                    this.DesolvationGas = desolvationGas;
                    coneGasTextBox.Text = coneGas.ToString();
                    this.ConeGas = coneGas;
                }
            }
            else if (this.InstrumentIonMode == "APGC+" && isVulcan)
            {
                parsedValue = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                nebuliserGas = (double)parsedValue;
                nebuliserGasTextBox.Text = nebuliserGas.ToString();
                this.NebuliserGas = nebuliserGas;
            }
            else if (this.InstrumentIonMode == "APGC-" && isVulcan)
            {
                parsedValue = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                nebuliserGas = (double)parsedValue;
                nebuliserGasTextBox.Text = nebuliserGas.ToString();
                this.NebuliserGas = nebuliserGas;
            }
            else if (this.InstrumentIonMode == "ASAP+" && isVulcan)
            {
                parsedValue = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                nebuliserGas = (double)parsedValue;
                nebuliserGasTextBox.Text = nebuliserGas.ToString();
                this.NebuliserGas = nebuliserGas;
            }
            else if (this.InstrumentIonMode == "ASAP-" && isVulcan)
            {
                parsedValue = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                nebuliserGas = (double)parsedValue;
                nebuliserGasTextBox.Text = nebuliserGas.ToString();
                this.NebuliserGas = nebuliserGas;
            }
            // This tail runs after every branch that did not return. Values the active branch did
            // not set are still 0, and the default ToString shows 2.5 as "2.5" and 0 as "0".
            this.capillaryPositiveTextBox.Text = capillaryPos.ToString();
            this.CapillaryPos = capillaryPos;
            this.capillaryNegativeTextBox.Text = capillaryNeg.ToString();
            this.CapillaryNeg = capillaryNeg;
            this.coronaPositiveTextBox.Text = coronaPos.ToString();
            this.CoronaPos = coronaPos;
            this.coronaNegativeTextBox.Text = coronaNeg.ToString();
            this.coronaNeg = coronaNeg;
            // The repeller locals share their names with the properties, so the "this." prefix is
            // what makes these assignments target the properties.
            this.repellerPositiveTextBox.Text = RepellerPos.ToString();
            this.RepellerPos = RepellerPos;
            this.repellerNegativeTextBox.Text = RepellerNeg.ToString();
            this.RepellerNeg = RepellerNeg;
            // Corona current boxes are written even in voltage mode, which shows them as 0 there.
            this.coronaCurrentPositiveTextBox.Text = coronaCurrentPos.ToString();
            this.CoronaCurrentPos = coronaCurrentPos;
            this.coronaCurrentNegativeTextBox.Text = coronaCurrentNeg.ToString();
            this.CoronaCurrentNeg = coronaCurrentNeg;
        }

        /// <summary>
        /// Splits one text entry into a name and a value through the ref parameters, overwriting
        /// whatever the caller passed in. "Capillary,3.0" gives name "Capillary" and value "3.0".
        /// "a,b,c" gives "a" and "b", and the text after the second comma is dropped. "," gives two
        /// empty strings.
        /// </summary>
        private void ParseData(string input, ref string name, ref string corrValue)
        {
            char toFind = ',';
            // Without a comma, split[1] would not exist, so the comma test is what guards the
            // index below.
            if (input.Contains(toFind.ToString()))
            {
                // Split keeps empty parts, so "x," yields name "x" and an empty value rather than
                // failing.
                string[] split = input.Split(',');
                name = split[0];
                corrValue = split[1];
            }
            else
            {
                name = input;
                // Input made of just two double-quote characters is treated as an empty name,
                // while any other comma-free text is kept unchanged as the name.
                if (name == "\"\"")
                {
                    name = string.Empty;
                }

                // Text without a comma always produces an empty value.
                corrValue = string.Empty;
            }
        }
        /// <summary>
        /// Runs whenever the grid shows an editing control for a cell. Combo box editors get
        /// selection and drop-down handlers. Text box editors in columns other than 0 and 7 get key
        /// and text handlers and are remembered in gridCellTextBox.
        /// </summary>
        private void functionParameterDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The as-cast leaves dropdown null for non-combo editors, so this block only applies
            // to combo box cells.
            var dropdown = e.Control as ComboBox;
            if (dropdown != null)
            {
                // The grid can hand back the same editing control on a later edit. Removing the
                // handler before adding it keeps SelectedIndexChanged from firing more than once
                // per change.
                dropdown.SelectedIndexChanged -= new System.EventHandler(
                    this.iMode_SelectedIndexChanged);
                dropdown.SelectedIndexChanged += new System.EventHandler(
                    this.iMode_SelectedIndexChanged);
                dropdown.DropDown += functionCombo_Dropdown;
            }
            // Column 0 and column 7 are left out, so their editors never get the key press and
            // text changed handlers.
            if (this.functionParameterDataGridView.CurrentCell.ColumnIndex > 0 && this.functionParameterDataGridView.CurrentCell.ColumnIndex != 7)
            {
                // A cell in an allowed column may still use a non-text editor, in which case the
                // method stops here with nothing attached.
                var tb = this.functionParameterDataGridView.EditingControl as TextBox;
                if (tb == null)
                {
                    return;
                }

                // This stores the active text box so that other handlers in the form can reach the
                // cell being edited.
                gridCellTextBox = tb;
                // These handlers are attached on every call, with no prior removal.
                tb.KeyPress += new KeyPressEventHandler(this.gridCellMaskedTextBox_KeyPress);
                tb.TextChanged += new EventHandler(this.gridCellMaskedTextBox_TextChanged);
            }
        }

        /// <summary>
        /// Restores the standard window background color on the combo box as soon as its list
        /// opens.
        /// </summary>
        private void functionCombo_Dropdown(object sender, EventArgs e)
        {
            // This cast assumes only combo boxes raise this event, as wired in the
            // EditingControlShowing handler.
            var combo = (ComboBox)sender;

            combo.BackColor = System.Drawing.SystemColors.Window;
        }

        #region Thread-based Events

        /// <summary>
        /// Handles button save click
        /// </summary>
        /// <param name="sender">caller</param> 
        /// <param name="e">arguments</param>
        private void tuneSaveButton_Click(System.Object sender, System.EventArgs e)
        {
            // Without manual optimisation permission from the security provider, the click does
            // nothing.
            if (IntelliStartConfiguration.Instance.SecurityProvider.ManualOptimisationAllowed)
            {
                // The selected index is -1 when nothing is chosen, so the guard avoids indexing
                // Items with -1 and yields an empty string instead.
                var index = tuneDropdown.SelectedIndex;
                var text = index >= 0 ? tuneDropdown.Items[index].ToString() : string.Empty;
                try
                {
                    // Writes the current settings to the path of the currently open tune file.
                    WriteToFile(currIprFullPath);
                }
                catch (Exception saveException)
                {
                    // Any failure while writing is shown to the user, and the return skips the
                    // reopen below so that a failed save is not reloaded.
                    MessageBox.Show(saveException.Message, "Error");
                    return;
                }
                // After a successful write the same file is reopened. strSettingXML is passed by
                // ref, so this call can replace the form's stored settings text.
                msStatusUpdater.OpenTuneFile(currIprFullPath, ref this.strSettingXML);
            }
        }
        #endregion // Thread-based Events
        #endregion Private Methods

    }
}
