#pragma warning disable 1591
namespace ElveZa
{
    using System;

    public partial class ManualOptimisationForm : ConsoleForm
    {
        #region Private Methods
        private void UpdateSettingsUI()
        {

            /**********Positive********************/
            double capillaryVoltage_P = 0;
            // The temperature and gas locals are only displayed inside the branch that assigns
            // them, so their starting 0 is never shown.
            int desolvationTemp_P = 0;
            int desolvationGasFlow_P = 0;

            int coneGasFlow_P = 0;
            // Kept as a double because the nanoflow branches format it to two decimals instead of
            // truncating it.
            double nanoFlowGasFlow_P = 0;

            // Corona voltage and corona current are alternatives. A branch fills one pair or the
            // other according to currentVoltageMode, and the pair it skips stays 0.
            double coronaVoltage_P = 0;
            double coronaCurrent_P = 0;
            double repellerVoltage_P = 0;
            double nebuliserGasFlow_P = 0;

            /**********Negative********************/
            double capillaryVoltage_N = 0;
            int desolvationTemp_N = 0;
            int desolvationGasFlow_N = 0;

            int coneGasFlow_N = 0;
            double nanoFlowGasFlow_N = 0;
            double repellerVoltage_N = 0;

            double coronaVoltage_N = 0;
            double coronaCurrent_N = 0;
            double nebuliserGasFlow_N = 0;

            // Limits are refreshed before any value is loaded. A change of mode therefore updates
            // the allowed ranges even when one of the branches below returns early.
            UpdateMinMaxValues();

            // ES+ and ES- are matched exactly and case-sensitively, unlike the nanoflow branches
            // further down, which lower-case the mode first.
            if (InstrumentIonMode == "ES+")
            {
                // Only the positive table is checked for entries. If it is empty, the method
                // returns at once and leaves every box untouched, including the capillary, corona
                // and repeller boxes the closing block would otherwise write.
                if (ES_Plus.Count != 0)
                {
                    // Capillary voltage is read for both polarities, so the ES_Minus lookup runs
                    // here even though only ES_Plus was checked for entries.
                    capillaryVoltage_P = Convert.ToDouble(ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    capillaryVoltage_N = Convert.ToDouble(ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);

                    // The stored value is turned into a string before parsing, and the int cast
                    // truncates toward zero: a stored 350.7 becomes 350.7 and then 350.
                    desolvationTemp_P = (int)Convert.ToDouble(ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    // Gas flows are truncated by the int cast in the same way, so a stored 650.9
                    // is shown and kept as 650.
                    desolvationGasFlow_P = (int)Convert.ToDouble(ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    coneGasFlow_P = (int)Convert.ToDouble(ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);

                    // The nebuliser box and NebuliserGas are filled only when isVulcan is true.
                    // Otherwise they keep their previous values.
                    if (isVulcan)
                    {
                        nebuliserGasFlow_P = Convert.ToDouble(ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGasTextBox.Text = nebuliserGasFlow_P.ToString();
                        NebuliserGas = nebuliserGasFlow_P;
                    }

                    // The property receives the truncated int, not the raw table value, so it
                    // matches the text shown in the box.
                    desolvationTempTextBox.Text = desolvationTemp_P.ToString();
                    DesolvationTemperature = desolvationTemp_P;

                    desolvationGasTextBox.Text = desolvationGasFlow_P.ToString();
                    DesolvationGas = desolvationGasFlow_P;

                    coneGasTextBox.Text = coneGasFlow_P.ToString();
                    ConeGas = coneGasFlow_P;
                }
                else
                    return;
            }
            else if (InstrumentIonMode == "ES-")
            {
                // Mirrors ES+, with the minus table supplying desolvation, cone and nebuliser
                // values. Capillary still comes from both tables.
                if (ES_Minus.Count != 0)
                {
                    capillaryVoltage_N = Convert.ToDouble(ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    capillaryVoltage_P = Convert.ToDouble(ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);

                    desolvationTemp_N = (int)Convert.ToDouble(ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationGasFlow_N = (int)Convert.ToDouble(ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    coneGasFlow_N = (int)Convert.ToDouble(ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    if (isVulcan)
                    {
                        nebuliserGasFlow_N = Convert.ToDouble(ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGasTextBox.Text = nebuliserGasFlow_N.ToString();
                        NebuliserGas = nebuliserGasFlow_N;
                    }
                    desolvationTempTextBox.Text = desolvationTemp_N.ToString();
                    DesolvationTemperature = desolvationTemp_N;

                    desolvationGasTextBox.Text = desolvationGasFlow_N.ToString();
                    DesolvationGas = desolvationGasFlow_N;

                    coneGasTextBox.Text = coneGasFlow_N.ToString();
                    ConeGas = coneGasFlow_N;
                }
                else
                    return;
            }
            else if (InstrumentIonMode.ToLower() == "nanoflow+")
            {
                // The nanoflow modes compare the lower-cased mode, so "NanoFlow+" and "nanoflow+"
                // both land here. Because ToLower is called, a null mode that gets past the ES
                // comparisons throws NullReferenceException at this point.
                if (NanoFlow_Plus.Count != 0)
                {

                    // Nanoflow reads no desolvation temperature, so that box and
                    // DesolvationTemperature keep whatever the last mode left in them.
                    capillaryVoltage_P = Convert.ToDouble(NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    capillaryVoltage_N = Convert.ToDouble(NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);

                    nanoFlowGasFlow_P = Convert.ToDouble(NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_NANO_FLOW_GAS_FLOW")]);
                    coneGasFlow_P = (int)Convert.ToDouble(NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    desolvationGasFlow_P = (int)Convert.ToDouble(NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);

                    if (isVulcan)
                    {
                        nebuliserGasFlow_P = Convert.ToDouble(NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGasTextBox.Text = nebuliserGasFlow_P.ToString();
                        NebuliserGas = nebuliserGasFlow_P;
                    }
                    // F2 keeps two decimals, so 0.5 shows as "0.50" and 1.236 as "1.24". The
                    // property keeps the unrounded double.
                    nanoFlowGasTextBox.Text = nanoFlowGasFlow_P.ToString("F2");
                    NanoFlowGas = nanoFlowGasFlow_P;

                    coneGasTextBox.Text = coneGasFlow_P.ToString();
                    ConeGas = coneGasFlow_P;

                    desolvationGasTextBox.Text = desolvationGasFlow_P.ToString();
                    DesolvationGas = desolvationGasFlow_P;
                }
                else
                    return;
            }
            else if (InstrumentIonMode.ToLower() == "nanoflow-")
            {
                // Mirror of nanoflow+, with the minus table supplying nanoflow, cone, desolvation
                // gas and nebuliser values.
                if (NanoFlow_Minus.Count != 0)
                {

                    capillaryVoltage_N = Convert.ToDouble(NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    capillaryVoltage_P = Convert.ToDouble(NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);

                    nanoFlowGasFlow_N = Convert.ToDouble(NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_NANO_FLOW_GAS_FLOW")]);
                    coneGasFlow_N = (int)Convert.ToDouble(NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    desolvationGasFlow_N = (int)Convert.ToDouble(NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);

                    if (isVulcan)
                    {
                        nebuliserGasFlow_N = Convert.ToDouble(NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGasTextBox.Text = nebuliserGasFlow_N.ToString();
                        NebuliserGas = nebuliserGasFlow_N;
                    }
                    nanoFlowGasTextBox.Text = nanoFlowGasFlow_N.ToString("F2");
                    NanoFlowGas = nanoFlowGasFlow_N;

                    coneGasTextBox.Text = coneGasFlow_N.ToString();
                    ConeGas = coneGasFlow_N;

                    desolvationGasTextBox.Text = desolvationGasFlow_N.ToString();
                    DesolvationGas = desolvationGasFlow_N;
                }
                else
                    return;
            }
            else if (InstrumentIonMode == "APcI+")
            {
                // The APcI modes read corona values and no capillary values, so both capillary
                // boxes end up showing 0 from the closing block.
                if (APCI_Plus.Count != 0)
                {
                    // Only the exact string "voltage" selects corona voltage. Any other value,
                    // null included, reads corona current for both polarities instead.
                    if (currentVoltageMode == "voltage")
                    {
                        coronaVoltage_P = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                        coronaVoltage_N = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                    }
                    else
                    {
                        coronaCurrent_P = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                        coronaCurrent_N = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                    }
                    desolvationTemp_P = (int)Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationGasFlow_P = (int)Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    coneGasFlow_P = (int)Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    if (isVulcan)
                    {
                        nebuliserGasFlow_P = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGasTextBox.Text = nebuliserGasFlow_P.ToString();
                        NebuliserGas = nebuliserGasFlow_P;
                    }
                    desolvationTempTextBox.Text = desolvationTemp_P.ToString();
                    DesolvationTemperature = desolvationTemp_P;

                    desolvationGasTextBox.Text = desolvationGasFlow_P.ToString();
                    DesolvationGas = desolvationGasFlow_P;

                    coneGasTextBox.Text = coneGasFlow_P.ToString();
                    ConeGas = coneGasFlow_P;
                }
                else
                    return;
            }
            else if (InstrumentIonMode == "APcI-")
            {
                // Corona values for both polarities are read as in APcI+. Only desolvation, cone
                // and nebuliser switch to the minus table.
                if (APCI_Minus.Count != 0)
                {
                    if (currentVoltageMode == "voltage")
                    {
                        coronaVoltage_P = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                        coronaVoltage_N = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                    }
                    else
                    {
                        coronaCurrent_P = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                        coronaCurrent_N = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                    }

                    desolvationTemp_N = (int)Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationGasFlow_N = (int)Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);                    
                    coneGasFlow_N = (int)Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    if (isVulcan)
                    {
                        nebuliserGasFlow_N = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGasTextBox.Text = nebuliserGasFlow_N.ToString();
                        NebuliserGas = nebuliserGasFlow_N;
                    }

                    desolvationTempTextBox.Text = desolvationTemp_N.ToString();
                    DesolvationTemperature = desolvationTemp_N;

                    desolvationGasTextBox.Text = desolvationGasFlow_N.ToString();
                    DesolvationGas = desolvationGasFlow_N;

                    coneGasTextBox.Text = coneGasFlow_N.ToString();
                    ConeGas = coneGasFlow_N;
                }
                else
                    return;
            }
            else if (InstrumentIonMode == "APPI+")
            {
                // The APPI tables are read with the capillary-voltage key, but the values go into
                // the repeller locals. The repeller boxes therefore show them, and both capillary
                // boxes show 0.
                if (APPI_Plus.Count != 0)
                {
                    repellerVoltage_P = Convert.ToDouble(APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    repellerVoltage_N = Convert.ToDouble(APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);

                    desolvationTemp_P = (int)Convert.ToDouble(APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationGasFlow_P = (int)Convert.ToDouble(APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    coneGasFlow_P = (int)Convert.ToDouble(APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    if (isVulcan)
                    {
                        nebuliserGasFlow_P = Convert.ToDouble(APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGasTextBox.Text = nebuliserGasFlow_P.ToString();
                        NebuliserGas = nebuliserGasFlow_P;
                    }
                    desolvationTempTextBox.Text = desolvationTemp_P.ToString();
                    DesolvationTemperature = desolvationTemp_P;

                    desolvationGasTextBox.Text = desolvationGasFlow_P.ToString();
                    DesolvationGas = desolvationGasFlow_P;

                    coneGasTextBox.Text = coneGasFlow_P.ToString();
                    ConeGas = coneGasFlow_P;
                }
                else
                    return;
            }
            else if (InstrumentIonMode == "APPI-")
            {
                // Mirror of APPI+, with desolvation, cone and nebuliser taken from APPI_Minus. The
                // repeller pair is again read from both tables.
                if (APPI_Minus.Count != 0)
                {
                    repellerVoltage_P = Convert.ToDouble(APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    repellerVoltage_N = Convert.ToDouble(APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);

                    desolvationTemp_N = (int)Convert.ToDouble(APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());                    
                    desolvationGasFlow_N = (int)Convert.ToDouble(APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);                    
                    coneGasFlow_N = (int)Convert.ToDouble(APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    if (isVulcan)
                    {
                        nebuliserGasFlow_N = Convert.ToDouble(APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGasTextBox.Text = nebuliserGasFlow_N.ToString();
                        NebuliserGas = nebuliserGasFlow_N;
                    }
                    desolvationTempTextBox.Text = desolvationTemp_N.ToString();
                    DesolvationTemperature = desolvationTemp_N;

                    desolvationGasTextBox.Text = desolvationGasFlow_N.ToString();
                    DesolvationGas = desolvationGasFlow_N;

                    coneGasTextBox.Text = coneGasFlow_N.ToString();
                    ConeGas = coneGasFlow_N;
                }
                else
                    return;
            }
            else if (InstrumentIonMode == "ESCi+")
            {
                // ESCi reads capillary and corona values for both polarities. There is no early
                // return here: when DUAL_ESCI_Plus is empty, execution reaches the closing block
                // and writes 0 to every capillary, corona and repeller box and property.
                if (DUAL_ESCI_Plus.Count != 0)
                {
                    capillaryVoltage_P = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    capillaryVoltage_N = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);

                    if (currentVoltageMode == "voltage")
                    {
                        coronaVoltage_P = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                        coronaVoltage_N = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                    }
                    else
                    {
                        coronaCurrent_P = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                        coronaCurrent_N = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                    }


                    desolvationTemp_P = (int)Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationGasFlow_P = (int)Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    coneGasFlow_P = (int)Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    if (isVulcan)
                    {
                        nebuliserGasFlow_P = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGasTextBox.Text = nebuliserGasFlow_P.ToString();
                        NebuliserGas = nebuliserGasFlow_P;
                    }
                    desolvationTempTextBox.Text = desolvationTemp_P.ToString();
                    DesolvationTemperature = desolvationTemp_P;

                    desolvationGasTextBox.Text = desolvationGasFlow_P.ToString();
                    DesolvationGas = desolvationGasFlow_P;

                    coneGasTextBox.Text = coneGasFlow_P.ToString();
                    ConeGas = coneGasFlow_P;
                }
            }
            else if (InstrumentIonMode == "ESCi-")
            {
                // Same reads as ESCi+, with desolvation, cone and nebuliser taken from the minus
                // table. An empty DUAL_ESCI_Minus also falls through and zeroes the closing-block
                // fields.
                if (DUAL_ESCI_Minus.Count != 0)
                {
                    if (currentVoltageMode == "voltage")
                    {
                        coronaVoltage_P = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                        coronaVoltage_N = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                    }
                    else
                    {
                        coronaCurrent_P = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                        coronaCurrent_N = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                    }

                    capillaryVoltage_P = Convert.ToDouble(DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    capillaryVoltage_N = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    desolvationTemp_N = (int)Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationGasFlow_N = (int)Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    coneGasFlow_N = (int)Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    if (isVulcan)
                    {
                        nebuliserGasFlow_N = Convert.ToDouble(DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGasTextBox.Text = nebuliserGasFlow_N.ToString();
                        NebuliserGas = nebuliserGasFlow_N;
                    }
                    desolvationTempTextBox.Text = desolvationTemp_N.ToString();
                    DesolvationTemperature = desolvationTemp_N;

                    desolvationGasTextBox.Text = desolvationGasFlow_N.ToString();
                    DesolvationGas = desolvationGasFlow_N;

                    coneGasTextBox.Text = coneGasFlow_N.ToString();
                    ConeGas = coneGasFlow_N;
                }
            }
            else if (InstrumentIonMode == "APPI+/APcI+")
            {
                // The combined APPI/APcI modes fill corona and repeller values but no capillary
                // values. Like ESCi, they fall through to the closing block when their table is
                // empty.
                if (DUAL_APPI_Plus.Count != 0)
                {
                    if (currentVoltageMode == "voltage")
                    {
                        coronaVoltage_P = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                        coronaVoltage_N = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                    }
                    else
                    {
                        coronaCurrent_P = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                        coronaCurrent_N = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                    }

                    // As in the APPI branches, the capillary-voltage key feeds the repeller pair.
                    repellerVoltage_P = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    repellerVoltage_N = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    desolvationTemp_P = (int)Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationGasFlow_P = (int)Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    coneGasFlow_P = (int)Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    if (isVulcan)
                    {
                        // The nebuliser value here is read from APCI_Plus rather than
                        // DUAL_APPI_Plus, so it follows the APcI table's entry.
                        nebuliserGasFlow_P = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGasTextBox.Text = nebuliserGasFlow_P.ToString();
                        NebuliserGas = nebuliserGasFlow_P;
                    }
                    desolvationTempTextBox.Text = desolvationTemp_P.ToString();
                    DesolvationTemperature = desolvationTemp_P;

                    desolvationGasTextBox.Text = desolvationGasFlow_P.ToString();
                    DesolvationGas = desolvationGasFlow_P;

                    coneGasTextBox.Text = coneGasFlow_P.ToString();
                    ConeGas = coneGasFlow_P;
                }
            }
            else if (InstrumentIonMode == "APPI-/APcI-")
            {
                // Mirror of the positive combined mode, using DUAL_APPI_Minus for desolvation and
                // cone.
                if (DUAL_APPI_Minus.Count != 0)
                {
                    if (currentVoltageMode == "voltage")
                    {
                        coronaVoltage_P = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                        coronaVoltage_N = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]);
                    }
                    else
                    {
                        coronaCurrent_P = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                        coronaCurrent_N = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]);
                    }

                    repellerVoltage_P = Convert.ToDouble(DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    repellerVoltage_N = Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]);
                    desolvationTemp_N = (int)Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString());
                    desolvationGasFlow_N = (int)Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]);
                    coneGasFlow_N = (int)Convert.ToDouble(DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]);
                    if (isVulcan)
                    {
                        // Reads from APCI_Minus, matching the positive combined branch's use of
                        // the APcI table.
                        nebuliserGasFlow_N = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                        nebuliserGasTextBox.Text = nebuliserGasFlow_N.ToString();
                        NebuliserGas = nebuliserGasFlow_N;
                    }
                    desolvationTempTextBox.Text = desolvationTemp_N.ToString();
                    DesolvationTemperature = desolvationTemp_N;

                    desolvationGasTextBox.Text = desolvationGasFlow_N.ToString();
                    DesolvationGas = desolvationGasFlow_N;

                    coneGasTextBox.Text = coneGasFlow_N.ToString();
                    ConeGas = coneGasFlow_N;
                }
            }
            else if (InstrumentIonMode == "APGC+")
            {
                // APGC and ASAP set only the nebuliser gas, taken from the APCI tables, with no
                // check that the table has entries. When isVulcan is false they change nothing
                // here, and the closing block still zeroes the capillary, corona and repeller
                // fields.
                if (isVulcan)
                {
                    nebuliserGasFlow_P = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                    nebuliserGasTextBox.Text = nebuliserGasFlow_P.ToString();
                    NebuliserGas = nebuliserGasFlow_P;
                }
            }
            else if (InstrumentIonMode == "APGC-")
            {
                if (isVulcan)
                {
                    // Same as APGC+, but read from APCI_Minus.
                    nebuliserGasFlow_N = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                    nebuliserGasTextBox.Text = nebuliserGasFlow_N.ToString();
                    NebuliserGas = nebuliserGasFlow_N;
                }
            }
            else if (InstrumentIonMode == "ASAP+")
            {
                if (isVulcan)
                {
                    // ASAP+ reads the same APCI_Plus entry as APGC+.
                    nebuliserGasFlow_P = Convert.ToDouble(APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                    nebuliserGasTextBox.Text = nebuliserGasFlow_P.ToString();
                    NebuliserGas = nebuliserGasFlow_P;
                }
            }
            else if (InstrumentIonMode == "ASAP-")
            {
                if (isVulcan)
                {
                    // ASAP- reads the same APCI_Minus entry as APGC-.
                    nebuliserGasFlow_N = Convert.ToDouble(APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]);
                    nebuliserGasTextBox.Text = nebuliserGasFlow_N.ToString();
                    NebuliserGas = nebuliserGasFlow_N;
                }
            }

            // Reached by every path that did not return early, including a mode string that
            // matches no branch. Such a mode writes 0 to all eight boxes and properties below.
            // Values the branch did not read keep their initial 0; in ES+, for example, the corona
            // and repeller boxes show 0.
            capillaryPositiveTextBox.Text = capillaryVoltage_P.ToString();
            CapillaryPos = capillaryVoltage_P;

            capillaryNegativeTextBox.Text = capillaryVoltage_N.ToString();
            CapillaryNeg = capillaryVoltage_N;

            // Both the corona-voltage and corona-current pairs are written. The pair not chosen by
            // currentVoltageMode is therefore shown as 0 rather than left with an older value.
            coronaPositiveTextBox.Text = coronaVoltage_P.ToString();
            CoronaPos = coronaVoltage_P;

            coronaNegativeTextBox.Text = coronaVoltage_N.ToString();
            coronaNeg = coronaVoltage_N;

            // In the capillary-based modes (ES, nanoflow and ESCi), the repeller pair is reset to
            // 0 here.
            repellerPositiveTextBox.Text = repellerVoltage_P.ToString();
            RepellerPos = repellerVoltage_P;

            repellerNegativeTextBox.Text = repellerVoltage_N.ToString();
            RepellerNeg = repellerVoltage_N;            

            // Corona current is written last. In the APPI-only, ES and nanoflow modes both current
            // boxes show 0.
            coronaCurrentPositiveTextBox.Text = coronaCurrent_P.ToString();
            CoronaCurrentPos = coronaCurrent_P;

            coronaCurrentNegativeTextBox.Text = coronaCurrent_N.ToString();
            CoronaCurrentNeg = coronaCurrent_N;
            
        }

        #endregion
    }
}

#pragma warning restore 1591
