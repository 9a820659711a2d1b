/*
 * Saves the manual-optimisation tune settings and handles the form's activation lifecycle.
 * WriteToFile parses the source, gas and voltage controls. It copies them into the per-ion-mode
 * parameter tables whose mode names match InstrumentIonMode. It then writes every table's values
 * into the matching sections of the settings XML held in strSettingXML and, when online, saves
 * that XML through msStatusUpdater. The tune dropdown handler offers to save unsaved edits through
 * WriteToFile before loading another file, and restores the previous selection on cancel or
 * failure. Activation sets up the status plot once, turns on updates and re-applies the tune
 * functions, while deactivation stops plot updates and may restore the tune page.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Xml;
using ElveZa.TalriLia;
using MassLynxSecurity;


namespace ElveZa
{
	/// <summary>
	/// Summary description for ManualOptimisationForm.
	/// </summary>
	public partial class ManualOptimisationForm : ConsoleForm
	{
		/// <summary>
		/// Commits the on-screen values in two stages: first into the in-memory tables for the
		/// active ion mode only, then into strSettingXML for every section. The order matters
		/// because the XML stage reads back from the tables, so a section whose mode is not active
		/// is written with whatever its table already held. Parse failures in the first stage throw
		/// before any table changes. Failures in the XML stage are rethrown as a plain Exception
		/// carrying only the message. In both cases fileModified stays set.
		/// </summary>
		private void WriteToFile(string fileName)
		{
			// These are locals, not fields, and each starts at zero, so a value whose control is
			// skipped below (nanoflow gas without nanoFlowSupported, nebuliser gas without
			// isVulcan) stays 0.
			double m_dCapillaryPositive = 0;
			double m_dCapillaryNegative = 0;
			double m_dCoronaPositive = 0;
			double m_dCoronaNegative = 0;
			double m_dRepellerPositive = 0;
			double m_dRepellerNegative = 0;

			// Temperature, desolvation gas and cone gas are held as int, so they are written
			// without a decimal part; the nanoflow and nebuliser gases are double.
			int m_dDesolvationTemp = 0;
			int m_dDesolvationGas = 0;
			double m_dNanoFlowGas = 0;

			int m_dConeGas = 0;
			double m_dNebGas = 0;

			double m_dCoronaCurrentPositive = 0;
			double m_dCoronaCurrentNegative = 0;

			// The modified flag is cleared only once every value has been parsed and stored.
			
			m_dDesolvationTemp	= Convert.ToInt32(this.desolvationTempTextBox.Value); 
			m_dDesolvationGas	= Convert.ToInt32(this.desolvationGasTextBox.Value);
			// The nanoflow gas control is read only when nanoflow is supported; otherwise the
			// value stays 0 and would be stored as "0.00" if the nanoflow mode block below ran.
			if (nanoFlowSupported)
			{
				m_dNanoFlowGas = Convert.ToDouble(this.nanoFlowGasTextBox.Value);
			}

			m_dConeGas			= Convert.ToInt32(this.coneGasTextBox.Value);
			// Nebuliser gas is read only for isVulcan, matching the later isVulcan checks that
			// decide whether the APCI tables and XML get a nebuliser entry.
			if (isVulcan)
			{
				m_dNebGas = Convert.ToDouble(this.nebuliserGasTextBox.Value);
			}
			m_dRepellerPositive	= Convert.ToDouble(this.repellerPositiveTextBox.Text.ToString());
			m_dCoronaPositive	= Convert.ToDouble(this.coronaPositiveTextBox.Text.ToString());
			m_dRepellerNegative	= Convert.ToDouble(this.repellerNegativeTextBox.Text.ToString());
			m_dCoronaNegative	= Convert.ToDouble(this.coronaNegativeTextBox.Text.ToString());
			m_dCapillaryNegative= Convert.ToDouble(this.capillaryNegativeTextBox.Text.ToString());
			m_dCapillaryPositive= Convert.ToDouble(this.capillaryPositiveTextBox.Text.ToString());
			// Both corona current fields are parsed on every call, even when only the voltage
			// values will be stored, so unparsable current text stops a save in voltage mode too.
			m_dCoronaCurrentPositive = Convert.ToDouble(this.coronaCurrentPositiveTextBox.Text.ToString());
			m_dCoronaCurrentNegative = Convert.ToDouble(this.coronaCurrentNegativeTextBox.Text.ToString());

			// Case-sensitive prefix test; a mode such as "ESCi+" also starts with "ES", so it
			// updates these ES tables as well as the DUAL_ESCI tables below.
			if (this.InstrumentIonMode.StartsWith("ES"))
			{
				// Desolvation temperature, desolvation gas and cone gas are shared by both
				// polarities; only the capillary voltage differs between the plus and minus
				// tables.
				this.ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]		    = m_dCapillaryPositive.ToString();
				this.ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")]		= m_dDesolvationTemp.ToString();
				this.ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]		    = m_dDesolvationGas.ToString();
				this.ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]				        = m_dConeGas.ToString();

				this.ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]		    = m_dCapillaryNegative.ToString();
				this.ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")]	    = m_dDesolvationTemp.ToString();
				this.ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]	    = m_dDesolvationGas.ToString();	
				this.ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]				        = m_dConeGas.ToString();
			}


			// Lower-casing makes this the only case-insensitive mode check, so "NanoFlow+" and
			// "nanoflow+" both match.
			if (this.InstrumentIonMode.ToLower().StartsWith("nanoflow"))
			{
				this.NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]		    = m_dCapillaryPositive.ToString();
				// A gas value of 0.5 is stored as "0.50" and 1.234 as "1.23", with the decimal
				// separator taken from the current culture.
				this.NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_NANO_FLOW_GAS_FLOW")]		    = m_dNanoFlowGas.ToString("F2");// F2 to get two decimal places
				this.NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]					= m_dConeGas.ToString();
				this.NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]		= m_dDesolvationGas.ToString();
					
				this.NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]			= m_dCapillaryNegative.ToString();
				this.NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_NANO_FLOW_GAS_FLOW")]		    = m_dNanoFlowGas.ToString("F2");
				this.NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]				    = m_dConeGas.ToString();
				this.NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]	    = m_dDesolvationGas.ToString();
			}

			// "APPI+/APcI+" also starts with "APPI", so the dual APPI modes update these APPI
			// tables as well as DUAL_APPI below; it does not start with "APcI", so the APCI tables
			// are left alone for them.
			if (this.InstrumentIonMode.StartsWith("APPI"))
			{
				// In the APPI tables the capillary-voltage key carries the repeller value and the
				// probe-temperature key carries the desolvation temperature; the XML stage reads
				// them back under the same keys into Repeller and DesolvationTemp.
				this.APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]			        = m_dRepellerPositive.ToString();
				this.APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_PROBE_TEMPERATURE")]				    = m_dDesolvationTemp.ToString();
				this.APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]				= m_dDesolvationGas.ToString();
				this.APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]							= m_dConeGas.ToString();
					
				this.APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]			        = m_dRepellerNegative.ToString();
				this.APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_PROBE_TEMPERATURE")]				    = m_dDesolvationTemp.ToString();
				this.APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]				= m_dDesolvationGas.ToString();
				this.APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]						    = m_dConeGas.ToString();
			}

			// Case-sensitive: the mode must begin with exactly "APcI".
			if (this.InstrumentIonMode.StartsWith("APcI"))
			{
				// Only one of the corona voltage and corona current keys is written per call; any
				// currentVoltageMode other than exactly "voltage" selects current, and the key not
				// chosen keeps its earlier value.
				if (currentVoltageMode == "voltage")
				{
					this.APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]			        = m_dCoronaPositive.ToString();
					this.APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]			        = m_dCoronaNegative.ToString();
				}
				else
				{
					this.APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]			        = m_dCoronaCurrentPositive.ToString();
					this.APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]			        = m_dCoronaCurrentNegative.ToString();
				}
				
				this.APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_PROBE_TEMPERATURE")]				= m_dDesolvationTemp.ToString();
				this.APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]				= m_dDesolvationGas.ToString();
				this.APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]							= m_dConeGas.ToString();
					
				// The nebuliser entries exist only for isVulcan, mirroring the guarded
				// NebuliserGas writes in the XML stage.
				if (isVulcan)
				{
					this.APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]			    	= m_dNebGas.ToString();
					this.APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")]				    = m_dNebGas.ToString();
				}

				this.APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_PROBE_TEMPERATURE")]				= m_dDesolvationTemp.ToString();
				this.APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]			= m_dDesolvationGas.ToString();
				this.APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]						= m_dConeGas.ToString();
			}

			// ESCi modes reach here after the ES block has already filled ES_Plus and ES_Minus
			// with the same capillary, temperature and gas values.
			if (this.InstrumentIonMode.StartsWith("ESCi"))
			{
				if (currentVoltageMode == "voltage")
				{
					this.DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]		=	m_dCoronaPositive.ToString();
					this.DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]	    =	m_dCoronaNegative.ToString();
				}
				else
				{
					this.DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]	    =   m_dCoronaCurrentPositive.ToString();
					this.DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]	    =   m_dCoronaCurrentNegative.ToString();
				}

				this.DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]	        =	m_dCapillaryPositive.ToString();
				this.DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")]	=	m_dDesolvationTemp.ToString();
				this.DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]		=	m_dDesolvationGas.ToString();
				this.DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]				    =	m_dConeGas.ToString();

				this.DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]		    =	m_dCapillaryNegative.ToString();
				this.DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")]	=	m_dDesolvationTemp.ToString();	
				this.DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]	    =	m_dDesolvationGas.ToString();
				this.DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")] 				    =	m_dConeGas.ToString();
			}

			// Exact comparison, unlike the prefix checks above; only these two strings fill the
			// DUAL_APPI tables.
			if ((this.InstrumentIonMode == "APPI+/APcI+") || (this.InstrumentIonMode == "APPI-/APcI-"))
			{
				if (currentVoltageMode == "voltage")
				{
					this.DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]			=	m_dCoronaPositive.ToString();
					this.DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")]			=	m_dCoronaNegative.ToString();
				}
				else
				{
					this.DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]				=	m_dCoronaCurrentPositive.ToString();
					this.DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")]			=	m_dCoronaCurrentNegative.ToString();
				}

				// Repeller values go under the capillary-voltage key, as in the APPI tables.
				this.DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]				=	m_dRepellerPositive.ToString();
				this.DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_PROBE_TEMPERATURE")]				=	m_dDesolvationTemp.ToString();
				this.DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]			=	m_dDesolvationGas.ToString();
				this.DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]						=	m_dConeGas.ToString();
					
				this.DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")]				=	m_dRepellerNegative.ToString();
				this.DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_PROBE_TEMPERATURE")]				=	m_dDesolvationTemp.ToString();
				this.DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")]			=	m_dDesolvationGas.ToString();
				this.DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")]						=	m_dConeGas.ToString();
			}
				
			// The try covers only the XML stage; the parsing above is outside it.
			try
			{
				// The document is rebuilt from strSettingXML on each save, so every change
				// accumulates in that string; LoadXml throws XmlException if the string is not
				// well-formed XML.
				XmlDocument xmlDom=new XmlDocument();
				xmlDom.LoadXml(strSettingXML);
				XmlNode xmlRootElem=xmlDom.DocumentElement;

				// The element indexer returns the first child element named ES_PLUS or null, and
				// SelectSingleNode returns the first matching child or null. A missing section or
				// child therefore ends in a NullReferenceException that the catch rethrows. Every
				// section below is written whatever the current ion mode, each from its own table.
				XmlNode cpNode=xmlRootElem["ES_PLUS"].SelectSingleNode("Capillary");
				// Table values are written as stored, so a temperature of 350 arrives as "350" and
				// a nanoflow gas as its two-decimal text.
				cpNode.InnerText=ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")].ToString();
				cpNode=xmlRootElem["ES_PLUS"].SelectSingleNode("DesolvationTemp");
				cpNode.InnerText=ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString();
				cpNode=xmlRootElem["ES_PLUS"].SelectSingleNode("DesolvationGas");
				cpNode.InnerText=ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")].ToString();
				cpNode=xmlRootElem["ES_PLUS"].SelectSingleNode("ConeGas");
				cpNode.InnerText=ES_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")].ToString();

				cpNode=xmlRootElem["ES_MINUS"].SelectSingleNode("Capillary");
				cpNode.InnerText=ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")].ToString();
				cpNode=xmlRootElem["ES_MINUS"].SelectSingleNode("DesolvationTemp");
				cpNode.InnerText=ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString();
				cpNode=xmlRootElem["ES_MINUS"].SelectSingleNode("DesolvationGas");
				cpNode.InnerText=ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")].ToString();
				cpNode=xmlRootElem["ES_MINUS"].SelectSingleNode("ConeGas");
				cpNode.InnerText=ES_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")].ToString();

				// NanoFlow sections are looked up only when nanoflow is supported, so settings XML
				// without those elements still saves on other instruments.
				if (nanoFlowSupported)
				{
					cpNode=xmlRootElem["NanoFlow_PLUS"].SelectSingleNode("Capillary");
					cpNode.InnerText=NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")].ToString();
					cpNode=xmlRootElem["NanoFlow_PLUS"].SelectSingleNode("NanoFlowGas");
					cpNode.InnerText=NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_NANO_FLOW_GAS_FLOW")].ToString();
					cpNode=xmlRootElem["NanoFlow_PLUS"].SelectSingleNode("ConeGas");
					cpNode.InnerText=NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")].ToString();
					cpNode=xmlRootElem["NanoFlow_PLUS"].SelectSingleNode("DesolvationGas");
					cpNode.InnerText=NanoFlow_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")].ToString();


					cpNode=xmlRootElem["NanoFlow_MINUS"].SelectSingleNode("Capillary");
					cpNode.InnerText=NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")].ToString();
					cpNode=xmlRootElem["NanoFlow_MINUS"].SelectSingleNode("NanoFlowGas");
					cpNode.InnerText=NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_NANO_FLOW_GAS_FLOW")].ToString();
					cpNode=xmlRootElem["NanoFlow_MINUS"].SelectSingleNode("ConeGas");
					cpNode.InnerText=NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")].ToString();
					cpNode=xmlRootElem["NanoFlow_MINUS"].SelectSingleNode("DesolvationGas");
					cpNode.InnerText=NanoFlow_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")].ToString();
				}

				// The single Corona element holds either the voltage or the current, read from
				// whichever key currentVoltageMode selects.
				cpNode=xmlRootElem["APCI_PLUS"].SelectSingleNode("Corona");
				if (currentVoltageMode == "voltage")
				{
					cpNode.InnerText=APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")].ToString();
				}
				else
				{
					cpNode.InnerText=APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")].ToString();	
				}
				cpNode=xmlRootElem["APCI_PLUS"].SelectSingleNode("DesolvationTemp");
				cpNode.InnerText=APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_PROBE_TEMPERATURE")].ToString();
				cpNode=xmlRootElem["APCI_PLUS"].SelectSingleNode("DesolvationGas");
				cpNode.InnerText=APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")].ToString();
				cpNode=xmlRootElem["APCI_PLUS"].SelectSingleNode("ConeGas");
				cpNode.InnerText=APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")].ToString();
				// NebuliserGas is looked up only for isVulcan, so the element need not exist
				// otherwise.
				if (isVulcan)
				{
					cpNode=xmlRootElem["APCI_PLUS"].SelectSingleNode("NebuliserGas");
					cpNode.InnerText=APCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")].ToString();
				}

				cpNode=xmlRootElem["APCI_MINUS"].SelectSingleNode("Corona");
				if (currentVoltageMode == "voltage")
				{
					cpNode.InnerText=APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")].ToString();	
				}
				else
				{
					cpNode.InnerText=APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")].ToString();	
				}
				cpNode=xmlRootElem["APCI_MINUS"].SelectSingleNode("DesolvationTemp");
				cpNode.InnerText=APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_PROBE_TEMPERATURE")].ToString();
				cpNode=xmlRootElem["APCI_MINUS"].SelectSingleNode("DesolvationGas");
				cpNode.InnerText=APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")].ToString();
				cpNode=xmlRootElem["APCI_MINUS"].SelectSingleNode("ConeGas");
				cpNode.InnerText=APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")].ToString();
				if (isVulcan)
				{
					cpNode=xmlRootElem["APCI_MINUS"].SelectSingleNode("NebuliserGas");
					cpNode.InnerText=APCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_NEBULISER_GAS")].ToString();
				}

				// The Repeller element receives the repeller value that the table stores under the
				// capillary-voltage key.
				cpNode=xmlRootElem["APPI_PLUS"].SelectSingleNode("Repeller");
				cpNode.InnerText=APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")].ToString();
				cpNode=xmlRootElem["APPI_PLUS"].SelectSingleNode("DesolvationTemp");
				cpNode.InnerText=APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_PROBE_TEMPERATURE")].ToString();
				cpNode=xmlRootElem["APPI_PLUS"].SelectSingleNode("DesolvationGas");
				cpNode.InnerText=APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")].ToString();
				cpNode=xmlRootElem["APPI_PLUS"].SelectSingleNode("ConeGas");
				cpNode.InnerText=APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")].ToString();

				cpNode=xmlRootElem["APPI_MINUS"].SelectSingleNode("Repeller");
				cpNode.InnerText=APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")].ToString();
				cpNode=xmlRootElem["APPI_MINUS"].SelectSingleNode("DesolvationTemp");
				cpNode.InnerText=APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_PROBE_TEMPERATURE")].ToString();
				cpNode=xmlRootElem["APPI_MINUS"].SelectSingleNode("DesolvationGas");
				cpNode.InnerText=APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")].ToString();
				cpNode=xmlRootElem["APPI_MINUS"].SelectSingleNode("ConeGas");
				cpNode.InnerText=APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")].ToString();

				cpNode=xmlRootElem["DUAL_ESCI_PLUS"].SelectSingleNode("Capillary");
				cpNode.InnerText=DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")].ToString();
				cpNode=xmlRootElem["DUAL_ESCI_PLUS"].SelectSingleNode("Corona");
				if (currentVoltageMode == "voltage")
				{
					cpNode.InnerText=DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")].ToString();	
				}
				else
				{
					cpNode.InnerText=DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")].ToString();	
				}
				cpNode=xmlRootElem["DUAL_ESCI_PLUS"].SelectSingleNode("DesolvationTemp");
				cpNode.InnerText=DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString();
				cpNode=xmlRootElem["DUAL_ESCI_PLUS"].SelectSingleNode("DesolvationGas");
				cpNode.InnerText=DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")].ToString();
				cpNode=xmlRootElem["DUAL_ESCI_PLUS"].SelectSingleNode("ConeGas");
				cpNode.InnerText=DUAL_ESCI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")].ToString();

				cpNode=xmlRootElem["DUAL_ESCI_MINUS"].SelectSingleNode("Capillary");
				cpNode.InnerText=DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")].ToString();
				cpNode=xmlRootElem["DUAL_ESCI_MINUS"].SelectSingleNode("Corona");
				if (currentVoltageMode == "voltage")
				{
					cpNode.InnerText=DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")].ToString();
				}
				else
				{
					cpNode.InnerText=DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")].ToString();	
				}
				cpNode=xmlRootElem["DUAL_ESCI_MINUS"].SelectSingleNode("DesolvationTemp");
				cpNode.InnerText=DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString();
				cpNode=xmlRootElem["DUAL_ESCI_MINUS"].SelectSingleNode("DesolvationGas");
				cpNode.InnerText=DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")].ToString();
				cpNode=xmlRootElem["DUAL_ESCI_MINUS"].SelectSingleNode("ConeGas");
				cpNode.InnerText=DUAL_ESCI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")].ToString();

				cpNode=xmlRootElem["DUAL_APPI_PLUS"].SelectSingleNode("Repeller");
				cpNode.InnerText=DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")].ToString();
				cpNode=xmlRootElem["DUAL_APPI_PLUS"].SelectSingleNode("Corona");
				if (currentVoltageMode == "voltage")
				{
					cpNode.InnerText=DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")].ToString();
				}
				else
				{
					cpNode.InnerText=DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")].ToString();	
				}
				cpNode=xmlRootElem["DUAL_APPI_PLUS"].SelectSingleNode("DesolvationTemp");
				cpNode.InnerText=DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString();
				cpNode=xmlRootElem["DUAL_APPI_PLUS"].SelectSingleNode("DesolvationGas");
				cpNode.InnerText=DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")].ToString();
				cpNode=xmlRootElem["DUAL_APPI_PLUS"].SelectSingleNode("ConeGas");
				cpNode.InnerText=DUAL_APPI_Plus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")].ToString();

				cpNode=xmlRootElem["DUAL_APPI_MINUS"].SelectSingleNode("Repeller");
				cpNode.InnerText=DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CAPILLARY_VOLTAGE")].ToString();
				cpNode=xmlRootElem["DUAL_APPI_MINUS"].SelectSingleNode("Corona");
				if (currentVoltageMode == "voltage")
				{
					cpNode.InnerText=DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_VOLTAGE")].ToString();
				}
				else
				{
					cpNode.InnerText=DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CORONA_CURRENT")].ToString();	
				}
				cpNode=xmlRootElem["DUAL_APPI_MINUS"].SelectSingleNode("DesolvationTemp");
				cpNode.InnerText=DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_TEMPERATURE")].ToString();
				cpNode=xmlRootElem["DUAL_APPI_MINUS"].SelectSingleNode("DesolvationGas");
				cpNode.InnerText=DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_DESOLVATION_GAS_FLOW")].ToString();
				cpNode=xmlRootElem["DUAL_APPI_MINUS"].SelectSingleNode("ConeGas");
				cpNode.InnerText=DUAL_APPI_Minus[Resources.GetString("IDS_SPITFIREPARAM_CONE_GAS")].ToString();


				// The updated text replaces strSettingXML only after every element has been set,
				// so an exception part-way leaves the string unchanged.
				strSettingXML=xmlDom.OuterXml;

				// Offline, the new XML stays in memory only: fileName is not used and nothing is
				// saved, yet the edits are treated as committed.
				if (isOffline)
				{
					fileModified = false;
					return;
				}

				// fileModified is cleared only when SaveTuneFile returns without throwing.
				msStatusUpdater.SaveTuneFile(fileName, strSettingXML);
				fileModified = false;
			}
			catch (Exception msgException)
			{	
				// The rethrown exception keeps the message but not the original type, so a caller
				// such as the dropdown handler can only report the text.
				throw new Exception(msgException.Message);
			}
		}


		/// <summary>
		/// Switches to another tune file. It returns early when nothing is selected or when the
		/// selection is the file already loaded. That early return also stops the handler acting
		/// again when it restores the previous selection itself.
		/// </summary>
		private void tuneDropdown_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.tuneDropdown.SelectedIndex == -1)
			{
				return;
			}

			string selectedIprFile=this.tuneDropdown.SelectedItem.ToString();
			string currIprFile=this.currIprFileLoaded;

			if (selectedIprFile == this.currIprFileLoaded)
			{
				return;
			}
			// Unsaved edits prompt Yes/No/Cancel. Yes saves to the currently loaded path before
			// switching. No falls through, and loading the new file discards the edits. Cancel
			// restores the current file.
			if (this.fileModified)
			{
				DialogResult result=MessageBox.Show("Do you want to save the current settings?", "Warning", MessageBoxButtons.YesNoCancel);	
				if (result == DialogResult.Yes)
				{
					try
					{
						WriteToFile(this.currIprFullPath);
					}
					catch (Exception saveException)
					{
						MessageBox.Show(saveException.Message, "Error");
						// FindString returns the first item that starts with the given text,
						// ignoring case. Setting the index re-enters this handler, which returns
						// at once when that item equals currIprFileLoaded.
						this.tuneDropdown.SelectedIndex=this.tuneDropdown.FindString(currIprFile);
						return;
					}
				}
				else if (result == DialogResult.Cancel)
				{
					int index=this.tuneDropdown.FindString(currIprFile);
					this.tuneDropdown.SelectedIndex=index;
					selectedIprFile=this.tuneDropdown.SelectedItem.ToString();
					return;
				}
			}
			// The full path joins dirName and the file name with a backslash, e.g. dirName
			// "D:\Tune" and file "Probe.ipr" give "D:\Tune\Probe.ipr".
			this.currIprFileLoaded=selectedIprFile;
			this.currIprFullPath=this.dirName+@"\"+this.currIprFileLoaded;
			// The reload order matches activation: load the file's data, apply all functions, set
			// modifyFunction, then apply the switch functions.
			this.ResetDataFromFile(this.currIprFullPath);
            this.SetAllFunctions();
            this.modifyFunction = true;
			this.SetAllSwitchFunctions();
		}

		private void ManualOptimisationForm_Activated(object sender, System.EventArgs e)
		{
			// The help context is refreshed on every activation, before the formActivated guard.
			F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);

			F1HelpFilter.SetHelpID(
				this, 
				MSGlobals.HelpFile(), 
				MSGlobals.HelpLink("MSConsole_ManualOptimisation"),
				MSGlobals.HelpFileChm()
				);

			// formActivated is cleared on deactivation, so the setup below runs once per
			// activation cycle.
			if (!this.formActivated)
			{
				// One-time setup: the plot is initialised only if both the global remote and this
				// form's remote are present.
				if (!this.initialized)
				{
					this.initialized = true;

					string tabName = "ACQ-SQD";

					if((Globals.s_IRemote != null) && (this.iRemoteMS != null))
					{
						// tabName is overwritten before use, so the plot is initialised with the
						// single tab "TICplots".
						tabName="TICplots";

						this.manualOptStatusPlot.FullMenu = false;

						// initialize the plot with pressure
						this.manualOptStatusPlot.Initialize(
							Globals.s_IRemote,
							new string[1]{tabName},
							Globals.PressureUnits,
							Globals.PressureConversionFactor
							);

						// The zoom handler is subscribed only in this one-time branch, so it is
						// attached once; calling it straight away sets the toolbar buttons for the
						// initial zoom depth.
						this.manualOptStatusPlot.ZoomChanged += new ElveZa.StatusPlot.ZoomChangedEventHandler(this.manualOptStatusPlot_ZoomChanged);

						this.manualOptStatusPlot_ZoomChanged(this.manualOptStatusPlot, EventArgs.Empty);
					}
				}
				else
				{
					// On re-activation the plot takes up the configured pressure units and factor again.
					this.manualOptStatusPlot.SetPressureConversion(Globals.PressureUnits, Globals.PressureConversionFactor);
				}

				// turn on plot updates 
				this.manualOptStatusPlot.EnableUpdates = true;
				// Both the plot and the realtime thread are switched on; deactivation turns the
				// plot off again but leaves the thread and the timer enabled.
				this.realtimeThread.EnableUpdates = true;

				modifyFunctionTimer.Enabled=true;

				// Deactivation clears formShown, so the tune page is initialised and locked again
				// whenever the flag is still false at activation.
				if (!this.formShown)
				{	
					this.InitializeAndLockTunePage();
				}

				// The ion mode is checked before any functions are applied; with mode "None" they
				// are not applied.
				this.checkIonModeChanged();
				if (this.InstrumentIonMode != "None")
				{
					this.SetAllFunctions();
					this.modifyFunction=true;
					this.SetAllSwitchFunctions();
				}
										
				// Disabling comes last, so it overrides whatever the function setup enabled.
				if (formDisabled)
				{
					this.DisableControls();
				}
				
				// Set at the end, so the block above does not run again until the next
				// deactivation.
				formActivated = true;
			}		
		}

		/// <summary>
		/// Stops plot redraws and resets the flags that Activated tests; when restoreMSTune is set
		/// it also asks for the tune functions to be reset and restores the tune page.
		/// </summary>
		private void ManualOptimisationForm_Deactivated(object sender, System.EventArgs e)
		{
			// turn off updating of the plot control when the form is not active
			this.manualOptStatusPlot.EnableUpdates=false;
			formActivated = false;
		    formShown=false;
            if (this.restoreMSTune)
            {
                // resetMSTuneFunctions is set before RestoreTunePage is called.
                this.resetMSTuneFunctions = true;
                this.RestoreTunePage();
            }
		}

		/// <summary>
		/// Full view and zoom out are enabled while zoomed in (ZoomDepth above 0) and disabled at
		/// depth 0.
		/// </summary>
		private void manualOptStatusPlot_ZoomChanged(object sender, System.EventArgs e)
		{
			toolbar.EnableButton(MSToolBar.ToolButton.PlotFullView, (this.manualOptStatusPlot.ZoomDepth > 0));
			toolbar.EnableButton(MSToolBar.ToolButton.PlotZoomOut, (this.manualOptStatusPlot.ZoomDepth > 0));
		}

		/// <summary>
		/// Shows or hides the plot curve for a grid row. The row index is used directly as the
		/// index into the plot's graphic objects, so grid rows and curves must stay in the same
		/// order.
		/// </summary>
		private void manualOptStatusPlotShowHide(DataGridViewCellEventArgs e)
		{	
			bool enableFlag=(bool)this.functionParameterDataGridView["enableRowParam",e.RowIndex].Value;

			GrCurve curve=(GrCurve)this.manualOptStatusPlot.plotDrawable2D.grobs[e.RowIndex];	

			if (!enableFlag)
			{
				// Unchecking is ignored when GetTotalPlots reports one plot, so the last curve
				// stays visible; the checkbox value itself is not reset here.
				if (this.GetTotalPlots() == 1)
				{
					return;
				}
				curve.visible=false;
			}
			else
			{
				curve.visible=true;
			}
		}

		/// <summary>
		/// Calls checkIonModeChanged whenever the label text and InstrumentIonMode differ; the case
		/// where InstrumentIonMode is "None" and the label is not is already covered by the second
		/// test.
		/// </summary>
		private void ionModeLabel_TextChanged(object sender, EventArgs e)
		{
			if (((this.InstrumentIonMode == "None") && (this.ionModeLabel.Text != "None"))
				|| (this.InstrumentIonMode != this.ionModeLabel.Text))
			{
				this.checkIonModeChanged();
			}
		}
	}
}
