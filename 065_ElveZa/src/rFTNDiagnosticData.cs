/*
 * Turns the instrument's plain-text diagnostic report into fields, and then into an XML property
 * list. Parse reads the text line by line. Header lines recognised by IsSectionStart only change
 * the current section. Every other line goes to ParseLine, which splits it on colons and stores
 * the value, using the section to tell apart keys that repeat under several headers. GetXml then
 * writes the stored fields as read-only Property elements grouped by localized category. Flags set
 * by the public constructor decide which optional groups GetXml writes; the private constructor
 * leaves them false, which leaves those groups out.
 */
using System;
using System.Text;
using System.Globalization;
using System.Xml;

namespace ElveZa
{
    public class rFTNDiagnosticData
    {
        /// <summary>
        /// Written as the name attribute of the root Properties element; this default remains only
        /// when the private constructor is used.
        /// </summary>
        private string instName = "Instrument";
        /// <summary>
        /// These three flags are set only by the public constructor. In order, they decide whether
        /// GetXml writes the sample organizer counters, the column leak detector group and the
        /// valve move counters.
        /// </summary>
        private bool hasSampleOrganizer = false;
        private bool hasCH30A = false;
        private bool hasColumnSelection = false;

        private string version = String.Empty;
        private string serialNumber = String.Empty;
        private string checksum = String.Empty;

        /// <summary>
        /// Minute counters hold the values as read; ParseLine derives the matching hours fields
        /// from them, and the hours are what GetXml reports.
        /// </summary>
        private uint countPowerOnMinutes = 0;
        private float countPowerOnHours = 0;
        private uint countPowerCycles = 0;
        private uint countInjections = 0;
        private uint currentPowerOnMinutes = 0;
        private float currentPowerOnHours = 0;
        private uint runCountThreshold = 0;
        private uint valveMoves = 0;
        private uint valveMovesThreshold = 0;

        private float compressOn = 0;
        private uint getPlates = 0;
        private uint putPlates = 0;

        private float sampleSyringe = 0;
        private uint injectValve = 0;
        private uint sampleValve = 0;
        private uint tAxis = 0;
        private uint tAxisRehome = 0;
        private uint rAxis = 0;
        private uint zAxis = 0;
        private uint zpAxis = 0;

        private uint sampleSyringeLostStepsChecks = 0;
        private uint sampleSyringeTimesLostSteps = 0;

        private uint chamberTemp = 0;
        private uint columnTemp = 0;

        private uint sampleUpperLeakCount = 0;
        private string sampleUpperLeakState = String.Empty;
        private bool sampleUpperLeakDetSupported = false;

        private uint sampleLowerLeakCount = 0;
        private string sampleLowerLeakState = String.Empty;
        private bool sampleLowerLeakDetSupported = false;

        private uint columnLeakCount = 0;
        private string columnLeakState = String.Empty;
        private bool columnLeakDetSupported = false;

        private float sampleSyringeVolume = 0;
        private float extensionLoopVolume = 0;
        private float needleVolume = 0;

        private bool aspirationPumpPresent = false;
        private bool pressureTransducerPresent = false;
        private bool sampleHeaterCoolerPresent = false;
        private bool columnProductPresent = false;
        private string columnProductType = String.Empty;
        /// <summary>
        /// This flag and the other Found flags record that the key line appeared at all. GetXml can
        /// then leave a property out instead of reporting the empty or false default.
        /// </summary>
        private bool columnProductTypeFound = false;
        private bool externalColumnValvePresent = false;
        private bool externalColumnValvePresentFound = false;        

        private string valveType = String.Empty;
        private bool valveTypeFound = false;

        // New Instrument Configuration Diagnostic
        public rFTNDiagnosticData(Remote.IRemoteSM iRemoterFTN)
        {
            instName = iRemoterFTN.Name;
            hasSampleOrganizer = iRemoterFTN.HasElevator;
            // hasCH30A is true only for one specific column module type. Column selection is
            // assumed for any column module valve type other than none.
            hasCH30A = (iRemoterFTN.ColumnModuleType == Remote.ServerLibEnum.ColumnModuleType.IND_CM_PN205700);
            hasColumnSelection = (iRemoterFTN.ColumnModuleValveType != Remote.ServerLibEnum.ColumnModuleValveType.IND_CMV_NONE);        
        }

        // For parsing the diagnostic data from file
        private rFTNDiagnosticData()
        {
        }

        /// <summary>
        /// Returns false once any line throws while being parsed, and reading stops there. Fields
        /// already assigned keep their values, so a partial result can still be read through
        /// GetXml.
        /// </summary>
        public bool Parse(string text)
        {
            bool parsed = true;

            try
            {
                System.IO.StringReader trs = new System.IO.StringReader(text);
                string line = trs.ReadLine();             
                // Stays null until the first header line. A section-dependent key such as
                // "Changes" seen before any header makes StartsWith throw on null, which ends the
                // parse with false.
                string section = null;
                while (line != null)
                {
                    if (IsSectionStart(line))
                    {
                        // The whole header line, colon included, is kept, so ParseLine can compare
                        // sections with StartsWith against the same label text.
                        section = line;
                    }
                    else
                    {
                        // Lines that are neither headers nor recognised keys pass through
                        // ParseLine without changing anything.
                        ParseLine(section, line);
                    }
                                        
                    line = trs.ReadLine();
                }
                
            }
            catch (Exception)
            {
                parsed = false;
            }

            return parsed;
        }

        /// <summary>
        /// A line is a header when only blanks follow its first colon and it begins with one of the
        /// listed labels. For example, "Sample syringe:" is a header, while "Sample syringe: 12.5"
        /// is a value line that ParseLine stores in sampleSyringe.
        /// </summary>
        public bool IsSectionStart(string line)
        {
            string[] sections = new string[] 
                { "Sample syringe:", "Wash syringe:", "Chamber temp:", "Column temp:", "Column leak det:", "Sample lower leak det:", 
                  "Sample upper leak det:", "Configured Instrument Volumes:", "Hardware Configuration:" };
            string[] segments = line.Split(':');
            if (segments.Length > 0)
            {
                if (segments.Length == 1 || segments[1].Trim().Length == 0)
                {
                    foreach (string section in sections)
                    {
                        if (line.StartsWith(section))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds an XML fragment with no declaration: one Properties element named after the
        /// instrument, holding one Property element per reported value. The writer works over a
        /// StringBuilder, and Flush and Close run before the builder is read so all buffered output
        /// reaches it.
        /// </summary>
        public string GetXml()
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;
            XmlWriter xtw = XmlWriter.Create(sb, settings);
            string category;

            xtw.WriteStartElement("Properties");
            xtw.WriteAttributeString("name", instName);

            // Category labels, units and display names all come from Resources, so the XML text
            // follows the localized resources and not the field names.
            category = Resources.GetString("Category_Software");
            AppendPropertyXml(xtw, "Version", category, "string", version, "", "");
            AppendPropertyXml(xtw, "SerialNumber", category, "string", serialNumber, "", "");
            AppendPropertyXml(xtw, "Checksum", category, "checksum", checksum, "", "");

            category = Resources.GetString("Category_Counters");
            // Hours come from the minute counters; for example, 90 minutes gives 1.5, shown as
            // "1.5" by F1. These ToString calls use the current culture, while FloatValue parses
            // with the invariant one.
            AppendPropertyXml(xtw, "CountPowerOnHours", category, "float", countPowerOnHours.ToString("F1"), Resources.GetString("Units_Hours"), "");
            AppendPropertyXml(xtw, "CurrentPowerOnHours", category, "float", currentPowerOnHours.ToString("F1"), Resources.GetString("Units_Hours"), "");
            AppendPropertyXml(xtw, "CountPowerCycles", category, "int", countPowerCycles.ToString(), "", "");
            AppendPropertyXml(xtw, "CountInjections", category, "int", countInjections.ToString(), "", "");
            AppendPropertyXml(xtw, "RunCountThreshold", category, "int", runCountThreshold.ToString(), "", "");

            // The valve move counters are written only when the constructor saw a column module
            // valve type other than none.
            if (hasColumnSelection)
            {
                AppendPropertyXml(xtw, "ValveMoves", category, "int", valveMoves.ToString(), "", "");
                AppendPropertyXml(xtw, "ValveMovesThreshold", category, "int", valveMovesThreshold.ToString(), "", "");
            }

            // The sample organizer group is written only when the constructor reported an
            // elevator; otherwise its parsed counters are dropped from the output.
            if (hasSampleOrganizer)
            {
                category = Resources.GetString("Category_SampleOrganizer");
                AppendPropertyXml(xtw, "CompressOn", category, "float", compressOn.ToString("F1"), Resources.GetString("Units_Minutes"), "");
                AppendPropertyXml(xtw, "GetPlates", category, "int", getPlates.ToString(), "", "");
                AppendPropertyXml(xtw, "PutPlates", category, "int", putPlates.ToString(), "", "");
            }

            category = Resources.GetString("Category_SampleSyringe");
            // F2 writes the syringe value with two decimals, for example 12.5 becomes "12.50" in a
            // culture that uses a point.
            AppendPropertyXml(xtw, "SampleSyringe", category, "float", sampleSyringe.ToString("F2"), Resources.GetString("Units_Liters"), "");
            AppendPropertyXml(xtw, "SampleSyrLostStepsChecks", category, "int", sampleSyringeLostStepsChecks.ToString(), "", "");
            AppendPropertyXml(xtw, "SampleSyrTimesLostSteps", category, "int", sampleSyringeTimesLostSteps.ToString(), "", "");

            category = Resources.GetString("Category_RotaryValves");
            AppendPropertyXml(xtw, "InjectValve", category, "int", injectValve.ToString(), "", "");
            AppendPropertyXml(xtw, "SampleValve", category, "int", sampleValve.ToString(), "", "");

            category = Resources.GetString("Category_Axes");
            AppendPropertyXml(xtw, "TAxis", category, "int", tAxis.ToString(), "", "");
            AppendPropertyXml(xtw, "TAxisRehome", category, "int", tAxisRehome.ToString(), "", "");
            AppendPropertyXml(xtw, "RAxis", category, "int", rAxis.ToString(), "", "");
            AppendPropertyXml(xtw, "ZAxis", category, "int", zAxis.ToString(), "", "");
            AppendPropertyXml(xtw, "ZPAxis", category, "int", zpAxis.ToString(), "", "");

            category = Resources.GetString("Category_TemperatureChanges");
            AppendPropertyXml(xtw, "ChamberTempChanges", category, "int", chamberTemp.ToString(), "", "");
            AppendPropertyXml(xtw, "ColumnTempChanges", category, "int", columnTemp.ToString(), "", "");

            category = Resources.GetString("Category_LeakDetectors");
            AppendPropertyXml(xtw, "SampleUpperLeakState", category, "string", sampleUpperLeakState, "", "");
            // bool-yesno properties carry the literal text true or false, not the Yes or No text
            // read from the report.
            AppendPropertyXml(xtw, "SampleUpperLeakDetSupported", category, "bool-yesno", ((sampleUpperLeakDetSupported) ? "true" : "false"), "", "");
            AppendPropertyXml(xtw, "SampleUpperLeakCount", category, "int", sampleUpperLeakCount.ToString(), "", "");

            AppendPropertyXml(xtw, "SampleLowerLeakState", category, "string", sampleLowerLeakState, "", "");
            AppendPropertyXml(xtw, "SampleLowerLeakDetSupported", category, "bool-yesno", ((sampleLowerLeakDetSupported) ? "true" : "false"), "", "");
            AppendPropertyXml(xtw, "SampleLowerLeakCount", category, "int", sampleLowerLeakCount.ToString(), "", "");

            // Column leak detector values are parsed whenever they are present, but they are
            // written only for the column module type tested in the constructor.
            if (hasCH30A)
            {
                AppendPropertyXml(xtw, "ColumnLeakState", category, "string", columnLeakState, "", "");
                AppendPropertyXml(xtw, "ColumnLeakDetSupported", category, "bool-yesno", ((columnLeakDetSupported) ? "true" : "false"), "", "");
                AppendPropertyXml(xtw, "ColumnLeakCount", category, "int", columnLeakCount.ToString(), "", "");
            }

            category = Resources.GetString("Category_ConfiguredInstrumentVolumes");
            AppendPropertyXml(xtw, "SampleSyringeVolume", category, "float", sampleSyringeVolume.ToString("F2"), Resources.GetString("ResultUnits_uL"), "");
            AppendPropertyXml(xtw, "ExtensionLoopVolume", category, "float", extensionLoopVolume.ToString("F2"), Resources.GetString("ResultUnits_uL"), "");
            AppendPropertyXml(xtw, "NeedleVolume", category, "float", needleVolume.ToString("F2"), Resources.GetString("ResultUnits_uL"), "");

            category = Resources.GetString("Category_HardwareConfiguration");
            AppendPropertyXml(xtw, "AspirationPumpPresent", category, "bool-yesno", ((aspirationPumpPresent) ? "true" : "false"), "", "");
            AppendPropertyXml(xtw, "PressureTransducerPresent", category, "bool-yesno", ((pressureTransducerPresent) ? "true" : "false"), "", "");
            AppendPropertyXml(xtw, "SampleHeaterCoolerPresent", category, "bool-yesno", ((sampleHeaterCoolerPresent) ? "true" : "false"), "", "");
            AppendPropertyXml(xtw, "ColumnProductPresent", category, "bool-yesno", ((columnProductPresent) ? "true" : "false"), "", "");
            //deal with missing values
            if (columnProductTypeFound)
            {
                AppendPropertyXml(xtw, "ColumnProductType", category, "string", columnProductType, "", "");
            }
            if (externalColumnValvePresentFound)
            {
                AppendPropertyXml(xtw, "ExternalColumnValvePresent", category, "bool-yesno", ((externalColumnValvePresent) ? "true" : "false"), "", "");
            }
            if (valveTypeFound)
            {
                AppendPropertyXml(xtw, "ValveType", category, "string", valveType, "", "");
            }
            
            // Closing the Properties element completes the fragment; nothing written after this
            // would belong to it.
            xtw.WriteEndElement();
            xtw.Flush();
            xtw.Close();

            return sb.ToString();
        }

        /// <summary>
        /// The name attribute written is whatever Resources returns for the "DisplayName_" key, not
        /// propertyName itself. The comment argument is always passed as an empty string by GetXml.
        /// </summary>
        private void AppendPropertyXml(XmlWriter xtw, string propertyName, string category, string type, string initial, string units, string comment)
        {
            // Try to load from resources, if missing just use the name variable
            string res;
            res = Resources.GetString("DisplayName_" + propertyName);

            AppendPropertyXmlWithName(xtw, res, category, type, initial, units, comment);
        }

        /// <summary>
        /// Writes one Property element. Category, display name, type, units and comment become
        /// attributes, readonly is fixed to true, and the value becomes element text. Empty units
        /// or comment still produce empty attributes.
        /// </summary>
        private void AppendPropertyXmlWithName(XmlWriter xtw, string propertyName, string category, string type, string initial, string units, string comment)
        {
            // only called from AppendPropertyXml
            xtw.WriteStartElement("Property");
            xtw.WriteAttributeString("category", category);
            xtw.WriteAttributeString("name", propertyName);
            xtw.WriteAttributeString("type", type);
            xtw.WriteAttributeString("units", units);
            xtw.WriteAttributeString("comment", comment);
            xtw.WriteAttributeString("readonly", "true");

            // WriteValue escapes markup characters, so report text containing "<" or "&" becomes
            // element content, not markup.
            xtw.WriteValue(initial);
            xtw.WriteEndElement();
        }

        //This is not currently used
        private void AppendPropertyValue(XmlWriter xtw, string propertyName, string tick, string type, string initial, string units)
        {
            xtw.WriteStartElement("Value");
            xtw.WriteAttributeString("name", propertyName);
            xtw.WriteAttributeString("tick", tick);
            xtw.WriteAttributeString("type", type);
            xtw.WriteAttributeString("units", units);

            xtw.WriteValue(initial);
            xtw.WriteEndElement();
        }
        
        /// <summary>
        /// Returns the trimmed text between the first and second colon. Callers pass only arrays
        /// with at least two segments; with exactly two, that text is the whole value.
        /// </summary>
        private string StringValue(string[] segments)
        {
            return segments[1].Trim();
        }

        /// <summary>
        /// Any text that uint.TryParse rejects, such as "-5", "12.5" or an empty value, gives 0, so
        /// a bad count looks the same as a real zero.
        /// </summary>
        private uint IntValue(string[] segments)
        {
            string value = StringValue(segments);
            uint val;
            if(!uint.TryParse(value, out val))
                val = 0;

            return val;
        }

        /// <summary>
        /// Parses with the invariant culture's number format, and any failure gives 0.
        /// </summary>
        private float FloatValue(string[] segments)
        {
            string value = StringValue(segments);
            float val;
            // AllowThousands means "1,234.5" parses as 1234.5. A comma used as a decimal
            // separator, as in "12,5", is read as a group separator and gives 125.
            if (!float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val))
                val = 0;
            return val;
        }

        /// <summary>
        /// Only a case-insensitive "Yes" gives true; "No", "true", "1" or any other text gives
        /// false.
        /// </summary>
        private bool BoolValue(string[] segments)
        {
            string value = StringValue(segments);
            bool val = false;
            if (String.Compare(value, "Yes", true) == 0)
                val = true;
            return val;
        }

        /// <summary>
        /// Routes each line by the number of colon-separated segments. Lines with more than two
        /// segments are handled only for Version and T-axis, which carry two labeled values, and
        /// any other such line is ignored. Two-segment lines with a non-blank value go to the key
        /// switch. Everything else, including lines with no colon or an empty value, is dropped.
        /// </summary>
        private void ParseLine(string section, string line)
        {
            string[] segments = line.Split(':');
            if (segments.Length > 2)
            {
                if (line.StartsWith("Version:"))
                {
                    int csPos = line.IndexOf("CS:");
                    // Example: "Version: 1.20 CS: 4711" gives version "1.20", the text after the
                    // 8-character label up to CS:, and checksum "4711". Without "CS:" the index is
                    // -1, Substring throws, and Parse returns false.
                    version = line.Substring(8, csPos - 8).Trim();
                    checksum = line.Substring(csPos + 3).Trim();
                }
                else if (line.StartsWith("T-axis:"))
                {
                    int rehomePos = line.IndexOf("re-home:");
                    // Example: "T-axis: 120 re-home: 3" sets tAxis to 120 and tAxisRehome to 3.
                    // TryParse writes 0 into the field when the text is not a valid number.
                    uint.TryParse(line.Substring(7, rehomePos - 7).Trim(), out tAxis);
                    uint.TryParse(line.Substring(rehomePos + 8).Trim(), out tAxisRehome);
                }
            }
            else if (segments.Length == 2 && segments[1].Trim().Length > 0)
            {
                // Global to FTN
                switch (segments[0])
                {
                    // Keys are matched exactly against the untrimmed text before the colon. A line
                    // such as "Injections : 5" has the key "Injections " with a trailing space,
                    // matches no case, and leaves the field unchanged.
                    case "SM sn":
                        serialNumber = StringValue(segments);
                        break;
                    case "Total on mins.":
                        countPowerOnMinutes = IntValue(segments);
                        // Example: 90 total minutes gives 1.5 hours. The float cast keeps the
                        // fraction that integer division would drop.
                        countPowerOnHours = (float)countPowerOnMinutes / 60;
                        break;
                    case "Power cycles":
                        countPowerCycles = IntValue(segments);
                        break;
                    case "Injections":
                        countInjections = IntValue(segments);
                        break;
                    case "Cur on mins":
                        currentPowerOnMinutes = IntValue(segments);
                        currentPowerOnHours = (float)currentPowerOnMinutes / 60;
                        break;
                    case "Run cnt. threshold":
                        runCountThreshold = IntValue(segments);
                        break;
                    case "External column manager valve moves":
                        valveMoves = IntValue(segments);
                        break;
                    case "External column manager valve move threshold":
                        valveMovesThreshold = IntValue(segments);
                        break;
                    case "Compress. On Mins":
                        compressOn = FloatValue(segments);
                        break;
                    case "Get plates":
                        getPlates = IntValue(segments);
                        break;
                    case "Put Plates":
                        putPlates = IntValue(segments);
                        break;
                    case "Sample syringe":
                        sampleSyringe = FloatValue(segments);
                        break;
                    case "Inject valve":
                        injectValve = IntValue(segments);
                        break;
                    case "Sample valve":
                        sampleValve = IntValue(segments);
                        break;                    
                    case "R-axis":
                        rAxis = IntValue(segments);
                        break;
                    case "Z-axis":
                        zAxis = IntValue(segments);
                        break;
                    case "Zp-axis":
                        zpAxis = IntValue(segments);
                        break;
                    case "Lost steps checks":
                        // This count is stored only inside the Sample syringe section; under any
                        // other section, such as Wash syringe, the line is ignored.
                        if (section.StartsWith("Sample syringe:"))
                            sampleSyringeLostStepsChecks = IntValue(segments);
                        break;
                    case "Times lost steps":
                        if (section.StartsWith("Sample syringe:"))
                            sampleSyringeTimesLostSteps = IntValue(segments);
                        break;
                    // The current section picks which temperature counter is set; under any other
                    // section the line is ignored.
                    case "Changes":
                        if (section.StartsWith("Chamber temp:"))
                            chamberTemp = IntValue(segments);
                        else if (section.StartsWith("Column temp:"))
                            columnTemp = IntValue(segments);
                        break;
                    case "State":
                        // The four known report states are replaced by localized enumeration text,
                        // and any other value is stored unchanged. The section then decides which
                        // detector receives it.
                        string val = StringValue(segments);
                        if (val == "Leak")
                            val = Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_1");
                        else if (val == "No Leak")
                            val = Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_2");
                        else if (val == "Not Present")
                            val = Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_3");
                        else if (val == "Not Supported")
                            val = Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_4");

                        if (section.StartsWith("Sample upper leak det:"))
                            sampleUpperLeakState = val;
                        else if (section.StartsWith("Sample lower leak det:"))
                            sampleLowerLeakState = val;
                        else if (section.StartsWith("Column leak det:"))
                            columnLeakState = val;

                        break;
                    // The count goes to the detector named by the current section, the same way
                    // State does; outside the three leak sections it is ignored.
                    case "Leak count":
                        if (section.StartsWith("Sample upper leak det:"))
                            sampleUpperLeakCount = IntValue(segments);
                        else if (section.StartsWith("Sample lower leak det:"))
                            sampleLowerLeakCount = IntValue(segments);
                        else if (section.StartsWith("Column leak det:"))
                            columnLeakCount = IntValue(segments);
                        break;
                    // Enabled lines set the Supported flags, which are true only for a Yes value,
                    // and the section chooses the detector.
                    case "Enabled":
                        if (section.StartsWith("Sample upper leak det:"))
                            sampleUpperLeakDetSupported = BoolValue(segments);
                        else if (section.StartsWith("Sample lower leak det:"))
                            sampleLowerLeakDetSupported = BoolValue(segments);
                        else if (section.StartsWith("Column leak det:"))
                            columnLeakDetSupported = BoolValue(segments);
                        break;
                //  FTN specific
                    case "Sample syringe volume":
                        // Volumes use FloatValue, so an unparsable value is stored as 0 rather
                        // than failing the parse.
                        sampleSyringeVolume = FloatValue(segments);
                        break;
                    case "Extension loop volume":
                        extensionLoopVolume = FloatValue(segments);
                        break;
                    case "Needle volume":
                        needleVolume = FloatValue(segments);
                        break;
                    case "Aspiration pump present":
                        aspirationPumpPresent = BoolValue(segments);
                        break;
                    case "Pressure transducer present":
                        pressureTransducerPresent = BoolValue(segments);
                        break;
                    case "Sample heater/cooler present":
                        sampleHeaterCoolerPresent = BoolValue(segments);
                        break;
                    case "Column product present":
                        columnProductPresent = BoolValue(segments);
                        break;
                    case "Column product type":
                        columnProductType = StringValue(segments);
                        // Because the switch requires a non-blank value, the Found flag is set
                        // only when real text was read for this key.
                        columnProductTypeFound = true;
                        break;
                    case "External column manager valve present":
                        externalColumnValvePresent = BoolValue(segments);
                        externalColumnValvePresentFound = true;
                        break;
                    case "Valve type":
                        valveType = StringValue(segments);
                        valveTypeFound = true;
                        break;
                    
                }
            }
        }


    }
}
