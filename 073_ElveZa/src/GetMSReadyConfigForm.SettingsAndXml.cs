/*
 * Persists the form's autotune settings as named values under a registry key and builds the XML
 * option documents passed on for each autotune mode. LoadSettings reads every value from the
 * shared key field, falling back to a default when a name is missing, and SaveSettings writes the
 * same names back. Doubles and bools round-trip as strings ("True"/"False"). The four get*XML
 * methods share one layout: an XML declaration followed by an autotune_options root holding a flat
 * list of param elements. They take those values from the current property values rather than from
 * the registry, so the properties must be loaded or edited before the XML is built.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using System.Xml;
using Microsoft.Win32;

using ElveZa;
using ElveZa.Remote;
using WMPL = ElveZa.LogWriter;

namespace ElveZa
{
	public partial class GetMSReadyConfigForm : ConsoleForm
	{
		/// <summary>
		/// A stored value is parsed as SaveSettings wrote it, in the current culture; a missing one
		/// takes the default, which is written with a point whatever the culture.
		/// </summary>
		private double RegDouble(string name, string defaultValue)
		{
			// GetValue returns null only when the name is absent, and only then is the default
			// used. The cast needs the stored value to be a string. SaveSettings stores doubles
			// that way because SetValue writes a non-int object as a string via ToString.
			string value = (string) key.GetValue(name);
			// For example, a missing "StartMass" on a non-TQ instrument gives "2.0", which parses
			// as 2.0 in any culture. A stored "2,5" written under a comma-decimal culture parses
			// back as 2.5 in that same culture.
			return (null == value) ? Convert.ToDouble(defaultValue, CultureInfo.InvariantCulture) : Convert.ToDouble(value);
		}

		/// <summary>
		/// Fills each setting property from the registry, one named value at a time. Missing names
		/// take the defaults shown, so a first run with an empty key still yields a complete set. A
		/// missing key leaves every property unchanged.
		/// </summary>
		public void LoadSettings()
		{
			// Any failure, such as a value of the wrong kind or text that will not parse, stops
			// the remaining reads silently. Properties read before the failure keep their new
			// values, and the later ones keep whatever they held.
			try
			{
				// key is a shared field opened outside this method. When it is null, nothing is
				// read.
				if (null != key)
				{
					// The instrument type only chooses the default. A StartMass already stored in
					// the registry is used as-is for either type.
					if (MSGlobals.RemoteMS.IsTQ)
						StartMass = RegDouble("StartMass", "40.0");
					else
						StartMass = RegDouble("StartMass", "2.0");

					EndMass = RegDouble("EndMass", "2040.0");

					// TQ instruments default to 10.0 slow and 1.0 fast, and other instruments to
					// 6.0 and 0.2. These defaults apply only when the names are missing.
					if (MSGlobals.RemoteMS.IsTQ)
					{
						SlowSpeed = RegDouble("SlowSpeed", "10.0");
						FastSpeed = RegDouble("FastSpeed", "1.0");
					}
					else
					{
						SlowSpeed = RegDouble("SlowSpeed"			, "6.0");
						FastSpeed = RegDouble("FastSpeed"			, "0.2");
					}

					// String settings default to the Default* members, and a stored string is
					// returned unchanged.
					ReferenceFile = (string) key.GetValue("ReferenceFile", DefaultReferenceFile);
					CalibrationFile = (string) key.GetValue("CalibrationFile", DefaultCalibrationFile);
					// A flag is true only when the stored text is exactly "True", which is what
					// SetValue writes for a bool. Any other text, including "true", reads as
					// false.
					PrintReport = ("True" == (string) key.GetValue("PrintReport", "False"));
					TargetResolution = RegDouble("TargetResolution", "0.5");
					TargetResolutionMS2 = RegDouble("TargetResolutionMS2", "1.0");

					ParameterFile = (string) key.GetValue("ParameterFile", DefaultParameterFile);
					UseMass1 = ("True" == (string) key.GetValue("UseMass1", "True"));
					Mass1 = RegDouble("Mass1"			, "172.88");
					// The span is parsed directly in the current culture. Its default "10" has no
					// decimal separator, so it gives 10 in any culture.
					Mass1Span = Convert.ToDouble((string) key.GetValue("Mass1Span"	, "10"));

					UseMass2 = ("True" == (string) key.GetValue("UseMass2", "True"));
					Mass2 = RegDouble("Mass2"			, "472.67");
					Mass2Span = Convert.ToDouble((string) key.GetValue("Mass2Span"	, "10"));

					UseMass3 = ("True" == (string) key.GetValue("UseMass3", "True"));
					Mass3 = RegDouble("Mass3"			, "1072.25");
					Mass3Span = Convert.ToDouble((string) key.GetValue("Mass3Span"	, "10"));

					UseMass4 = ("True" == (string) key.GetValue("UseMass4", "True"));
					Mass4 = RegDouble("Mass4"			, "1971.61");
					Mass4Span = Convert.ToDouble((string) key.GetValue("Mass4Span"	, "10"));

					SetupFluidics = ("True" == (string) key.GetValue("SetupFluidics", "True"));
					FluidicsReservoir = (string) key.GetValue("FluidicsReservoir", "A");
					AdjustDefaultTemp = ("True" == (string) key.GetValue("AdjustDefaultTemp", "True"));

					// A stored value that does not parse as a number throws here, which ends the
					// load at this point.
					SourceTemp = Convert.ToDouble((string) key.GetValue("SourceTemp", "120"));
					DesolvationTemp = Convert.ToDouble((string) key.GetValue("DesolvationTemp", "250"));
					DesolvationGasFlow = Convert.ToDouble((string) key.GetValue("DesolvationGasFlow", "500"));

					SourceTuneUseMass1 = ("True" == (string) key.GetValue("SourceTuneUseMass1", "True"));
					SourceTuneMass1 = RegDouble("SourceTuneMass1", "172.88");
					SourceTuneMass1Span = Convert.ToDouble((string) key.GetValue("SourceTuneMass1Span", "10"));

					SourceTuneUseMass2 = ("True" == (string) key.GetValue("SourceTuneUseMass2", "True"));
					SourceTuneMass2 = RegDouble("SourceTuneMass2", "472.67");
					SourceTuneMass2Span = Convert.ToDouble((string) key.GetValue("SourceTuneMass2Span", "10"));

					SourceTuneUseMass3 = ("True" == (string) key.GetValue("SourceTuneUseMass3", "True"));
					SourceTuneMass3 = RegDouble("SourceTuneMass3", "1072.25");
					SourceTuneMass3Span = Convert.ToDouble((string) key.GetValue("SourceTuneMass3Span", "10"));

					SourceTuneUseMass4 = ("True" == (string) key.GetValue("SourceTuneUseMass4", "True"));
					SourceTuneMass4 = RegDouble("SourceTuneMass4", "1971.61");
					SourceTuneMass4Span = Convert.ToDouble((string) key.GetValue("SourceTuneMass4Span", "10"));

					SourceTuneParameterFile = (string) key.GetValue("SourceTuneParameterFile", DefaultSourceTuneParameterFile);
					SourceTuneSetupFluidics = ("True" == (string) key.GetValue("SourceTuneSetupFluidics", "True"));
					SourceTuneFluidicsReservoir = (string) key.GetValue("SourceTuneFluidicsReservoir", "B");

					SourceFluidicsFlowStateCombined = ("True" == (string) key.GetValue("SourceFluidicsFlowStateCombined", "True"));
					// The LC flow rate is kept under the name "SourceTuneLCFlowRate". SaveSettings
					// writes it under the same name, so the two must be renamed together.
					LCFlowRate = RegDouble("SourceTuneLCFlowRate", "0.0");

					if (MSGlobals.RemoteMS.IsTQ)
					{
						// The TQ defaults turn on MRM development and turn off SIR. The non-TQ
						// branch below reverses them.
						DevelopSIR = ("True" == (string) key.GetValue("DevelopSIR", "False"));
						DevelopMRM = ("True" == (string) key.GetValue("DevelopMRM", "True"));
					}
					else
					{
						DevelopSIR = ("True" == (string) key.GetValue("DevelopSIR", "True"));
						DevelopMRM = ("True" == (string) key.GetValue("DevelopMRM", "False"));
					}

					ConeVoltageRampStart = Convert.ToDouble((string) key.GetValue("ConeVoltageRampStart", "0"));
					ConeVoltageRampEnd = Convert.ToDouble((string) key.GetValue("ConeVoltageRampEnd", "100"));
					ConeVoltageRampStep = Convert.ToDouble((string) key.GetValue("ConeVoltageRampStep", "5"));

					CollisionEnergyRampStart = Convert.ToDouble((string) key.GetValue("CollisionEnergyRampStart", "10"));
					CollisionEnergyRampEnd = Convert.ToDouble((string) key.GetValue("CollisionEnergyRampEnd", "50"));
					CollisionEnergyRampStep = Convert.ToDouble((string) key.GetValue("CollisionEnergyRampStep", "2"));

					// NumberOfDaughters is read as text and converted to Int32. SaveSettings
					// writes it with ToString so that it is stored as a string and this cast
					// succeeds.
					NumberOfDaughters = Convert.ToInt32((string) key.GetValue("NumberOfDaughters", "1"));
					LowestDaughterIon = RegDouble("LowestDaughterIon", "70.0");

					SaveExperimentFiles = "True" == (string) key.GetValue("SaveExperimentFiles", "True");
					ConeOptimiseExperiment = (string) key.GetValue("ConeOptimiseExperiment", DefaultConeOptimiseExperiment);
					DaughterSearchExperiment = (string) key.GetValue("DaughterSearchExperiment", DefaultDaughterSearchExperiment);

					ProduceAutoTuneReport = "True" == (string) key.GetValue("ProduceAutoTuneReport", "True");
					ReportOutputFilename = (string) key.GetValue("ReportOutputFilename", DefaultReportOutputFilename);

					SirOutputFilename = (string) key.GetValue("SirOutputFilename", DefaultSirOutputFilename);
					SirOutputRuntime = RegDouble("SirOutputRuntime", "5.0");
					MrmOutputFilename = (string) key.GetValue("MrmOutputFilename", DefaultMrmOutputFilename);
					MrmOutputRuntime = RegDouble("MrmOutputRuntime", "5.0");

					// Method Developer

					MethodDeveloperMass1Span = Convert.ToDouble((string) key.GetValue("MethodDeveloperMass1Span", "3"));
					// The method developer spans default to 3, separate from the 10 used for the
					// calibration and source-tune spans.
					MethodDeveloperMass2Span = Convert.ToDouble((string) key.GetValue("MethodDeveloperMass2Span", "3"));
					MethodDeveloperMass3Span = Convert.ToDouble((string) key.GetValue("MethodDeveloperMass3Span", "3"));
					MethodDeveloperMass4Span = Convert.ToDouble((string) key.GetValue("MethodDeveloperMass4Span", "3"));

					// The base method set drop-down is filled before the stored set name is
					// assigned to the property.
					PopulateMethodSetDropDown(empowerMethodDeveloperBaseMethodSet, true);
					EmpowerMethodDeveloperBaseMethodSet = ((string) key.GetValue("EmpowerMethodDeveloperBaseMethodSet", ""));
				}
			}
			catch (System.Exception)
			{
			}
		}
		
		private void SaveSettings()
		{
			// Any failure, such as lacking write access to the machine-wide hive, is swallowed.
			// Values written before the failure stay in the registry.
			try
			{
				//We will need to create the subkey first if this is the first
				//run of the tool
				RegistryKey rkSubKey = Registry.LocalMachine.CreateSubKey(keyName);
				// The handle from CreateSubKey is closed at once. Only the subkey's existence is
				// needed here, and the values are written through the key field.
				rkSubKey.Close();
			
				// When key is null, only the empty subkey is created and no values are stored.
				if (null != key)
				{
					key.SetValue("ParameterFile"				, ParameterFile);
					// A bool passed to SetValue is stored as the string "True" or "False", which
					// matches the exact comparison LoadSettings uses.
					key.SetValue("UseMass1"						, UseMass1);
					// A double is stored through ToString in the current culture. For example,
					// 172.88 becomes "172,88" under a comma-decimal culture, and RegDouble reads
					// it back in that culture.
					key.SetValue("Mass1"						, Mass1);
					key.SetValue("Mass1Span"					, Mass1Span);
					key.SetValue("UseMass2"						, UseMass2);
					key.SetValue("Mass2"						, Mass2);
					key.SetValue("Mass2Span"					, Mass2Span);
					key.SetValue("UseMass3"						, UseMass3);
					key.SetValue("Mass3"						, Mass3);
					key.SetValue("Mass3Span"					, Mass3Span);
					key.SetValue("UseMass4"						, UseMass4);
					key.SetValue("Mass4"						, Mass4);
					key.SetValue("Mass4Span"					, Mass4Span);

					key.SetValue("StartMass"					, StartMass);
					key.SetValue("EndMass"						, EndMass);

					key.SetValue("ReferenceFile"				, ReferenceFile);
					key.SetValue("CalibrationFile"				, CalibrationFile);
					key.SetValue("SlowSpeed"					, SlowSpeed);
					key.SetValue("FastSpeed"					, FastSpeed);
					key.SetValue("PrintReport"					, PrintReport);

					//Source Settings
					key.SetValue("SetupFluidics"				, SetupFluidics);
					key.SetValue("FluidicsReservoir"			, FluidicsReservoir);
					key.SetValue("AdjustDefaultTemp"			, AdjustDefaultTemp);
					key.SetValue("SourceTemp"					, SourceTemp);
					key.SetValue("DesolvationTemp"				, DesolvationTemp);
					key.SetValue("DesolvationGasFlow"			, DesolvationGasFlow);
					key.SetValue("TargetResolution"				, TargetResolution);
					key.SetValue("TargetResolutionMS2"			, TargetResolutionMS2);
					key.SetValue("SourceTuneUseMass1"			, SourceTuneUseMass1);
					key.SetValue("SourceTuneMass1"				, SourceTuneMass1);
					key.SetValue("SourceTuneMass1Span"			, SourceTuneMass1Span);
					key.SetValue("SourceTuneUseMass2"			, SourceTuneUseMass2);
					key.SetValue("SourceTuneMass2"				, SourceTuneMass2);
					key.SetValue("SourceTuneMass2Span"			, SourceTuneMass2Span);
					key.SetValue("SourceTuneUseMass3"			, SourceTuneUseMass3);
					key.SetValue("SourceTuneMass3"				, SourceTuneMass3);
					key.SetValue("SourceTuneMass3Span"			, SourceTuneMass3Span);
					key.SetValue("SourceTuneUseMass4"			, SourceTuneUseMass4);
					key.SetValue("SourceTuneMass4"				, SourceTuneMass4);
					key.SetValue("SourceTuneMass4Span"			, SourceTuneMass4Span);
					key.SetValue("SourceTuneParameterFile"		, SourceTuneParameterFile);
					key.SetValue("SourceTuneSetupFluidics"		, SourceTuneSetupFluidics);
					key.SetValue("SourceTuneFluidicsReservoir"	, SourceTuneFluidicsReservoir);
					key.SetValue("SourceFluidicsFlowStateCombined"	, SourceFluidicsFlowStateCombined);
					// The name must match the "SourceTuneLCFlowRate" read in LoadSettings.
					key.SetValue("SourceTuneLCFlowRate"			, LCFlowRate);
					
					key.SetValue("DevelopSIR"					, DevelopSIR);
					key.SetValue("DevelopMRM"					, DevelopMRM);
					key.SetValue("ConeVoltageRampStart"			, ConeVoltageRampStart);
					key.SetValue("ConeVoltageRampEnd"			, ConeVoltageRampEnd);
					key.SetValue("ConeVoltageRampStep"			, ConeVoltageRampStep);
					key.SetValue("CollisionEnergyRampStart"		, CollisionEnergyRampStart);
					key.SetValue("CollisionEnergyRampEnd"		, CollisionEnergyRampEnd);
					key.SetValue("CollisionEnergyRampStep"		, CollisionEnergyRampStep);
					// ToString keeps the value a string. Passing the int itself would store a
					// DWORD, which the (string) cast in LoadSettings could not read.
					key.SetValue("NumberOfDaughters"			, NumberOfDaughters.ToString());
					key.SetValue("LowestDaughterIon"			, LowestDaughterIon);
					key.SetValue("SaveExperimentFiles"			, SaveExperimentFiles);
					key.SetValue("ConeOptimiseExperiment"		, ConeOptimiseExperiment);
					key.SetValue("DaughterSearchExperiment"		, DaughterSearchExperiment);
                    key.SetValue("ProduceAutoTuneReport"		, ProduceAutoTuneReport);

					key.SetValue("ReportOutputFilename"			, ReportOutputFilename);
					key.SetValue("SirOutputFilename"			, SirOutputFilename);
               		key.SetValue("SirOutputRuntime"				, SirOutputRuntime);
					key.SetValue("MrmOutputFilename"			, MrmOutputFilename);
					key.SetValue("MrmOutputRuntime"				, MrmOutputRuntime);
				
					//Method Developer
					key.SetValue("MethodDeveloperMass1Span"		, MethodDeveloperMass1Span);
					key.SetValue("MethodDeveloperMass2Span"		, MethodDeveloperMass2Span);
					key.SetValue("MethodDeveloperMass3Span"		, MethodDeveloperMass3Span);
					key.SetValue("MethodDeveloperMass4Span"		, MethodDeveloperMass4Span);

					// Stores the name held by the property, which LoadSettings assigns after
					// refilling the drop-down.
					key.SetValue("EmpowerMethodDeveloperBaseMethodSet", EmpowerMethodDeveloperBaseMethodSet);
				}
			}
			catch (System.Exception)
			{
			}
		}

		#region XML Data Methods

		/// <summary>
		/// Appends one param element with a name attribute, a type attribute of "string", and the
		/// value as its text. The string overload writes a null value as empty text. None of the
		/// AddNode overloads replaces the document or parent passed in.
		/// </summary>
		private void AddNode(ref XmlDocument xmlDoc, ref XmlElement parentNode, string Name, string Value)
		{
			XmlElement xmlEle = xmlDoc.CreateElement("param");

			xmlEle.SetAttribute("name"	, Name);
			xmlEle.SetAttribute("type"	, "string");
			xmlEle.InnerText			= Value;

			parentNode.AppendChild(xmlEle);
		}

		/// <summary>
		/// The int overload writes the type as "int" and the text through ToString.
		/// </summary>
		private void AddNode(ref XmlDocument xmlDoc, ref XmlElement parentNode, string Name, int Value)
		{
			XmlElement xmlEle = xmlDoc.CreateElement("param");

			xmlEle.SetAttribute("name"	, Name);
			xmlEle.SetAttribute("type"	, "int");
			xmlEle.InnerText			= Value.ToString();

			parentNode.AppendChild(xmlEle);
		}

		/// <summary>
		/// The double overload writes the text through ToString in the current culture. For
		/// example, 0.5 can appear as "0.5" or "0,5".
		/// </summary>
		private void AddNode(ref XmlDocument xmlDoc, ref XmlElement parentNode, string Name, double Value)
		{
			XmlElement xmlEle = xmlDoc.CreateElement("param");

			xmlEle.SetAttribute("name"	, Name);
			xmlEle.SetAttribute("type"	, "double");
			xmlEle.InnerText			= Value.ToString();

			parentNode.AppendChild(xmlEle);
		}

		/// <summary>
		/// The bool overload writes lowercase "true"/"false", unlike the "True"/"False" form stored
		/// in the registry.
		/// </summary>
		private void AddNode(ref XmlDocument xmlDoc, ref XmlElement parentNode, string Name, bool Value)
		{
			XmlElement xmlEle = xmlDoc.CreateElement("param");

			xmlEle.SetAttribute("name"	, Name);
			xmlEle.SetAttribute("type"	, "bool");
			xmlEle.InnerText			= Value ? "true" : "false";

			parentNode.AppendChild(xmlEle);
		}

		/// <summary>
		/// Builds the options for an instrument tune, with SOURCE_TUNE set to false. It uses the
		/// main peak set (Mass1–Mass4 with their spans) and the Instrument* temperature and
		/// gas-flow values. The combined-flow and adjust-temperature entries are fixed constants,
		/// not taken from properties.
		/// </summary>
		public string getInstrumentTuneXML(bool cacheInUseFilenames)
		{
			XmlDocument xmlDoc			= new XmlDocument();
			XmlElement root				= xmlDoc.DocumentElement;
			XmlDeclaration xmldecl		= xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
			
			XmlElement parentNode = xmlDoc.CreateElement("autotune_options");

			// The document has no element yet, so DocumentElement is null and the declaration goes
			// in as the first child. The root is appended after it, which keeps the declaration
			// first in OuterXml.
			xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
			xmlDoc.AppendChild(parentNode);

			// Params are added in a fixed order. Each has a name and a type attribute, so the
			// receiver can find them by name.
			AddNode(ref xmlDoc, ref parentNode, "SOURCE_TUNE"				, false);
			AddNode(ref xmlDoc, ref parentNode, "SETUP_FLUIDICS"			, SetupFluidics);
			AddNode(ref xmlDoc, ref parentNode, "FLUIDICS_RESERVOIR"		, FluidicsReservoir);
			AddNode(ref xmlDoc, ref parentNode, "FLUIDICS_COMBINDED_FLOW"	, false);
			// The value is always true here and does not come from the AdjustDefaultTemp property.
			AddNode(ref xmlDoc, ref parentNode, "ADJUST_DEFAULT_TEMPERATURES", true);
			AddNode(ref xmlDoc, ref parentNode, "MS_FILENAME"				, ParameterFile);
			AddNode(ref xmlDoc, ref parentNode, "SOURCE_TEMPERATURE"		, InstrumentSourceTemp);
			AddNode(ref xmlDoc, ref parentNode, "DESOLVATION_TEMPERATURE"	, InstrumentDesolvationTemp);
			AddNode(ref xmlDoc, ref parentNode, "DESOLVATION_GAS_FLOW"		, InstrumentDesolvationGasFlow);
			AddNode(ref xmlDoc, ref parentNode, "TARGET_RESOLUTION_MS1"		, TargetResolution);
			AddNode(ref xmlDoc, ref parentNode, "TARGET_RESOLUTION_MS2"		, TargetResolutionMS2);
			AddNode(ref xmlDoc, ref parentNode, "USE_PEAK_MASS_1"			, UseMass1);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_MASS_1"				, Mass1);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_SPAN_1"				, Mass1Span);
			AddNode(ref xmlDoc, ref parentNode, "USE_PEAK_MASS_2"			, UseMass2);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_MASS_2"				, Mass2);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_SPAN_2"				, Mass2Span);
			AddNode(ref xmlDoc, ref parentNode, "USE_PEAK_MASS_3"			, UseMass3);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_MASS_3"				, Mass3);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_SPAN_3"				, Mass3Span);
			AddNode(ref xmlDoc, ref parentNode, "USE_PEAK_MASS_4"			, UseMass4);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_MASS_4"				, Mass4);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_SPAN_4"				, Mass4Span);
			AddNode(ref xmlDoc, ref parentNode, "CONE_VOLTAGE_START"		, ConeVoltageRampStart);
			AddNode(ref xmlDoc, ref parentNode, "CONE_VOLTAGE_END"			, ConeVoltageRampEnd);
			AddNode(ref xmlDoc, ref parentNode, "CONE_VOLTAGE_STEP_SIZE"	, ConeVoltageRampStep);
			AddNode(ref xmlDoc, ref parentNode, "COLLISION_ENERGY_START"	, CollisionEnergyRampStart);
			AddNode(ref xmlDoc, ref parentNode, "COLLISION_ENERGY_END"		, CollisionEnergyRampEnd);
			AddNode(ref xmlDoc, ref parentNode, "COLLISION_ENERGY_STEP_SIZE", CollisionEnergyRampStep);
			AddNode(ref xmlDoc, ref parentNode, "NUMBER_OF_DAUGHTERS"		, NumberOfDaughters);
			AddNode(ref xmlDoc, ref parentNode, "LOWEST_DAUGHTER_ION"		, LowestDaughterIon);
			// The caller's cacheInUseFilenames flag is written last in all four documents.
			AddNode(ref xmlDoc, ref parentNode, "CACHE_IN_USE_FILENAMES"	, cacheInUseFilenames);

			// Returns the whole document as one string, starting with the declaration. Nothing is
			// saved to disk.
			return xmlDoc.OuterXml;
		}

		/// <summary>
		/// Builds the source tune options with SOURCE_TUNE set to true. It takes its fluidics,
		/// temperatures, gas flow and peak masses from the SourceTune* properties and the source
		/// temperature fields. It sends both the instrument parameter file and the source-tune
		/// parameter file.
		/// </summary>
		public string getSourceTuneXML(bool cacheInUseFilenames)
		{
			XmlDocument xmlDoc			= new XmlDocument();
			XmlElement root				= xmlDoc.DocumentElement;
			XmlDeclaration xmldecl		= xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
			
			XmlElement parentNode = xmlDoc.CreateElement("autotune_options");

			xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
			xmlDoc.AppendChild(parentNode);

			// Apart from SOURCE_TUNE, this document differs from the instrument one in its
			// fluidics, peak and temperature sources, and in the extra INSTRUMENT_MS_FILENAME
			// entry.
			AddNode(ref xmlDoc, ref parentNode, "SOURCE_TUNE"				, true);
			AddNode(ref xmlDoc, ref parentNode, "SETUP_FLUIDICS"			, SourceTuneSetupFluidics);
			AddNode(ref xmlDoc, ref parentNode, "FLUIDICS_RESERVOIR"		, SourceTuneFluidicsReservoir);
			AddNode(ref xmlDoc, ref parentNode, "FLUIDICS_COMBINDED_FLOW"	, SourceFluidicsFlowStateCombined);
			AddNode(ref xmlDoc, ref parentNode, "ADJUST_DEFAULT_TEMPERATURES", true);
			// INSTRUMENT_MS_FILENAME carries the instrument parameter file. MS_FILENAME below
			// carries SourceTuneParameterFile.
			AddNode(ref xmlDoc, ref parentNode, "INSTRUMENT_MS_FILENAME"	, ParameterFile);
			AddNode(ref xmlDoc, ref parentNode, "MS_FILENAME"				, SourceTuneParameterFile);
			// These temperatures come from SourceTemp, DesolvationTemp and DesolvationGasFlow, not
			// the Instrument* values used in getInstrumentTuneXML.
			AddNode(ref xmlDoc, ref parentNode, "SOURCE_TEMPERATURE"		, SourceTemp);
			AddNode(ref xmlDoc, ref parentNode, "DESOLVATION_TEMPERATURE"	, DesolvationTemp);
			AddNode(ref xmlDoc, ref parentNode, "DESOLVATION_GAS_FLOW"		, DesolvationGasFlow);
			AddNode(ref xmlDoc, ref parentNode, "TARGET_RESOLUTION_MS1"		, TargetResolution);
			AddNode(ref xmlDoc, ref parentNode, "TARGET_RESOLUTION_MS2"		, TargetResolutionMS2);
			AddNode(ref xmlDoc, ref parentNode, "USE_PEAK_MASS_1"			, SourceTuneUseMass1);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_MASS_1"				, SourceTuneMass1);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_SPAN_1"				, SourceTuneMass1Span);
			AddNode(ref xmlDoc, ref parentNode, "USE_PEAK_MASS_2"			, SourceTuneUseMass2);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_MASS_2"				, SourceTuneMass2);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_SPAN_2"				, SourceTuneMass2Span);
			AddNode(ref xmlDoc, ref parentNode, "USE_PEAK_MASS_3"			, SourceTuneUseMass3);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_MASS_3"				, SourceTuneMass3);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_SPAN_3"				, SourceTuneMass3Span);
			AddNode(ref xmlDoc, ref parentNode, "USE_PEAK_MASS_4"			, SourceTuneUseMass4);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_MASS_4"				, SourceTuneMass4);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_SPAN_4"				, SourceTuneMass4Span);
			AddNode(ref xmlDoc, ref parentNode, "CONE_VOLTAGE_START"		, ConeVoltageRampStart);
			AddNode(ref xmlDoc, ref parentNode, "CONE_VOLTAGE_END"			, ConeVoltageRampEnd);
			AddNode(ref xmlDoc, ref parentNode, "CONE_VOLTAGE_STEP_SIZE"	, ConeVoltageRampStep);
			AddNode(ref xmlDoc, ref parentNode, "COLLISION_ENERGY_START"	, CollisionEnergyRampStart);
			AddNode(ref xmlDoc, ref parentNode, "COLLISION_ENERGY_END"		, CollisionEnergyRampEnd);
			AddNode(ref xmlDoc, ref parentNode, "COLLISION_ENERGY_STEP_SIZE", CollisionEnergyRampStep);
			AddNode(ref xmlDoc, ref parentNode, "NUMBER_OF_DAUGHTERS"		, NumberOfDaughters);
			AddNode(ref xmlDoc, ref parentNode, "LOWEST_DAUGHTER_ION"		, LowestDaughterIon);
			AddNode(ref xmlDoc, ref parentNode, "CACHE_IN_USE_FILENAMES"	, cacheInUseFilenames);

			return xmlDoc.OuterXml;
		}

		/// <summary>
		/// Builds the method developer options. It uses the source-tune fluidics, temperatures and
		/// peak masses, but takes the peak spans from the MethodDeveloper* span properties. It adds
		/// the SIR/MRM choice, the experiment and report settings, the output files with their
		/// runtimes, and the selected base method set.
		/// </summary>
		public string getMethodDeveloperXML(bool cacheInUseFilenames)
		{
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement root = xmlDoc.DocumentElement;
			XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);

			XmlElement parentNode = xmlDoc.CreateElement("autotune_options");

			xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
			xmlDoc.AppendChild(parentNode);

			AddNode(ref xmlDoc, ref parentNode, "SOURCE_TUNE"				, true);
			AddNode(ref xmlDoc, ref parentNode, "SETUP_FLUIDICS"			, SourceTuneSetupFluidics);
			AddNode(ref xmlDoc, ref parentNode, "FLUIDICS_RESERVOIR"		, SourceTuneFluidicsReservoir);
			AddNode(ref xmlDoc, ref parentNode, "FLUIDICS_COMBINDED_FLOW"	, SourceFluidicsFlowStateCombined);
			AddNode(ref xmlDoc, ref parentNode, "ADJUST_DEFAULT_TEMPERATURES", true);
			AddNode(ref xmlDoc, ref parentNode, "INSTRUMENT_MS_FILENAME"	, ParameterFile);
			AddNode(ref xmlDoc, ref parentNode, "MS_FILENAME"				, SourceTuneParameterFile);
			AddNode(ref xmlDoc, ref parentNode, "SOURCE_TEMPERATURE"		, SourceTemp);
			AddNode(ref xmlDoc, ref parentNode, "DESOLVATION_TEMPERATURE"	, DesolvationTemp);
			AddNode(ref xmlDoc, ref parentNode, "DESOLVATION_GAS_FLOW"		, DesolvationGasFlow);
			AddNode(ref xmlDoc, ref parentNode, "TARGET_RESOLUTION_MS1"		, TargetResolution);
			AddNode(ref xmlDoc, ref parentNode, "TARGET_RESOLUTION_MS2"		, TargetResolutionMS2);
			AddNode(ref xmlDoc, ref parentNode, "USE_PEAK_MASS_1"			, SourceTuneUseMass1);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_MASS_1"				, SourceTuneMass1);
			// Each peak keeps its source-tune mass but takes its span from
			// MethodDeveloperMass1Span through MethodDeveloperMass4Span, which default to 3
			// instead of 10.
			AddNode(ref xmlDoc, ref parentNode, "PEAK_SPAN_1"				, MethodDeveloperMass1Span);
			AddNode(ref xmlDoc, ref parentNode, "USE_PEAK_MASS_2"			, SourceTuneUseMass2);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_MASS_2"				, SourceTuneMass2);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_SPAN_2"				, MethodDeveloperMass2Span);
			AddNode(ref xmlDoc, ref parentNode, "USE_PEAK_MASS_3"			, SourceTuneUseMass3);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_MASS_3"				, SourceTuneMass3);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_SPAN_3"				, MethodDeveloperMass3Span);
			AddNode(ref xmlDoc, ref parentNode, "USE_PEAK_MASS_4"			, SourceTuneUseMass4);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_MASS_4"				, SourceTuneMass4);
			AddNode(ref xmlDoc, ref parentNode, "PEAK_SPAN_4"				, MethodDeveloperMass4Span);
			// Both flags are written as they stand, so both can be true or both false.
			AddNode(ref xmlDoc, ref parentNode, "DEVELOP_SIR"				, DevelopSIR);
			AddNode(ref xmlDoc, ref parentNode, "DEVELOP_MRM"				, DevelopMRM);
			AddNode(ref xmlDoc, ref parentNode, "CONE_VOLTAGE_START"		, ConeVoltageRampStart);
			AddNode(ref xmlDoc, ref parentNode, "CONE_VOLTAGE_END"			, ConeVoltageRampEnd);
			AddNode(ref xmlDoc, ref parentNode, "CONE_VOLTAGE_STEP_SIZE"	, ConeVoltageRampStep);
			AddNode(ref xmlDoc, ref parentNode, "COLLISION_ENERGY_START"	, CollisionEnergyRampStart);
			AddNode(ref xmlDoc, ref parentNode, "COLLISION_ENERGY_END"		, CollisionEnergyRampEnd);
			AddNode(ref xmlDoc, ref parentNode, "COLLISION_ENERGY_STEP_SIZE", CollisionEnergyRampStep);
			AddNode(ref xmlDoc, ref parentNode, "NUMBER_OF_DAUGHTERS"		, NumberOfDaughters);
			AddNode(ref xmlDoc, ref parentNode, "LOWEST_DAUGHTER_ION"		, LowestDaughterIon);
			AddNode(ref xmlDoc, ref parentNode, "SAVE_EXPERIMENT_FILES"		, SaveExperimentFiles);
			AddNode(ref xmlDoc, ref parentNode, "CONE_VOLTAGE_OPTIMISE_EXPERIMENT", ConeOptimiseExperiment);
			AddNode(ref xmlDoc, ref parentNode, "DAUGHTER_SEARCH_EXPERIMENT", DaughterSearchExperiment);
			AddNode(ref xmlDoc, ref parentNode, "PRODUCE_AUTOTUNE_REPORT"	, ProduceAutoTuneReport);
			AddNode(ref xmlDoc, ref parentNode, "REPORT_OUTPUT_FILENAME"	, ReportOutputFilename);
			AddNode(ref xmlDoc, ref parentNode, "SIR_OUTPUT_FILENAME"		, SirOutputFilename);
			AddNode(ref xmlDoc, ref parentNode, "SIR_OUTPUT_RUNTIME"		, SirOutputRuntime);
			AddNode(ref xmlDoc, ref parentNode, "MRM_OUTPUT_FILENAME"		, MrmOutputFilename);
			AddNode(ref xmlDoc, ref parentNode, "MRM_OUTPUT_RUNTIME"		, MrmOutputRuntime);
			// The base method set is written as a string param. A null property value gives an
			// empty element.
			AddNode(ref xmlDoc, ref parentNode, "BASE_METHOD_SET"		    , EmpowerMethodDeveloperBaseMethodSet);
			AddNode(ref xmlDoc, ref parentNode, "CACHE_IN_USE_FILENAMES"	, cacheInUseFilenames);

			return xmlDoc.OuterXml;
		}

		/// <summary>
		/// Builds the calibration options: the fluidics setup, the reference and calibration files,
		/// the mass range, the slow and fast speeds, and the print-report flag. This document has
		/// no SOURCE_TUNE, temperature or peak entries.
		/// </summary>
		public string getCalibrationXML(bool cacheInUseFilenames)
		{
			XmlDocument xmlDoc			= new XmlDocument();
			XmlElement root				= xmlDoc.DocumentElement;
			XmlDeclaration xmldecl		= xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
			
			XmlElement parentNode = xmlDoc.CreateElement("autotune_options");

			xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
			xmlDoc.AppendChild(parentNode);

			AddNode(ref xmlDoc, ref parentNode, "SETUP_FLUIDICS"			, SetupFluidics);
			AddNode(ref xmlDoc, ref parentNode, "FLUIDICS_RESERVOIR"		, FluidicsReservoir);
			// The combined-flow entry is always false here, as it is in the instrument tune
			// document.
			AddNode(ref xmlDoc, ref parentNode, "FLUIDICS_COMBINDED_FLOW"	, false);
	
			AddNode(ref xmlDoc, ref parentNode, "CALIBRATION_REFERENCE_FILE", ReferenceFile);
			AddNode(ref xmlDoc, ref parentNode, "CALIBRATION_FILENAME"		, CalibrationFile);
			// The start and end masses are the loaded values. When the registry held none, the
			// start mass defaults to 40.0 on TQ instruments and 2.0 on others, and the end mass to
			// 2040.0.
			AddNode(ref xmlDoc, ref parentNode, "CALIBRATION_START_MASS"	, StartMass);
			AddNode(ref xmlDoc, ref parentNode, "CALIBRATION_END_MASS"		, EndMass);
			AddNode(ref xmlDoc, ref parentNode, "CALIBRATION_SLOW_SPEED"	, SlowSpeed);
			AddNode(ref xmlDoc, ref parentNode, "CALIBRATION_FAST_SPEED"	, FastSpeed);
			AddNode(ref xmlDoc, ref parentNode, "CALIBRATION_PRINT_REPORT"	, PrintReport);
			AddNode(ref xmlDoc, ref parentNode, "CACHE_IN_USE_FILENAMES"	, cacheInUseFilenames);

			return xmlDoc.OuterXml;
		}
		#endregion
		
	}
}
