/*
 * Builds the PDA control-panel status: it parses the instrument's status XML, maps its state,
 * lamp, LED and filter fields onto the page's crl_State, lsc_Lamp, crl_ShutterPosition and
 * general-status nodes, then returns the whole page document. State and lamp values are matched
 * against localized enumeration strings from Resources, so the status XML must carry those same
 * strings. The page nodes must already exist from XmlInitialization, since indexing a missing node
 * yields null and the next InnerText throws. Any exception is written to the console and TraceLog,
 * and null is returned.
 */
namespace ElveZa
{
    using System;
    using System.Globalization;
    using System.Xml;

	using ElveZa.Remote;

    public partial class PDACom : CorePDACom
    {
        // Methods
        /// <summary> Updates the visual status of the instrument control</summary>
        /// <returns>string description of a status</returns> 
        public string GetControlStatusXml(string systemname)
        {
            try
            {
                Console.WriteLine("PDA GetControlStatusXml()");
                // These defaults describe a missing instrument and are overwritten once an
                // interface is found.
                bool isOffline = true;
                bool isExclusive = false;
                bool isError = false;
                string stateText = "";
                string errorText = "";
                string stateInitializing = base.Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
                string stateIdle = base.Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");
                string stateRunning = base.Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
                string stateError = base.Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                string pdaError = base.Resources.GetString("Error_PDAError");
                string notConnected = base.Resources.GetString("PDAControlPanel_NotConnected");
                string delimiter = base.Resources.GetString("State_Delimiter");
                string lampOn = base.Resources.GetICSEnumeration("tLampState", "LampOn_3");
                string lampOff = base.Resources.GetICSEnumeration("tLampState", "LampOff_0");
                string lampLighting = base.Resources.GetICSEnumeration("tLampState", "LampLighting_1");
                string lampWarmup = base.Resources.GetICSEnumeration("tLampState", "LampWarmup_2");
                string booleanTrue = base.Resources.GetICSEnumeration("gBoolean", "BooleanTrue_1C");
                string mbfFunction = base.Resources.GetICSEnumeration("tFunction", "Fid_Function_1001");
                
                // A returned object that is not an IRemotePDA throws InvalidCastException here,
                // which the catch turns into a null result.
                IRemotePDA vip = (IRemotePDA)GetInstrumentInterface(systemname);
                if (vip != null)
                {
                    XmlDocument document = new XmlDocument();
                    // Malformed XML, or any missing element below, throws and ends in the catch
                    // with a null result.
                    document.LoadXml(vip.StatusXml);
                    XmlNode documentElement = document.DocumentElement;
                    isOffline = !vip.IsOnLine;
                    // bool.Parse accepts only "True" or "False" in any letter case and throws on
                    // anything else.
                    isExclusive = bool.Parse(documentElement["IsExclusive"].InnerText);
                    string state = documentElement["State"].InnerText;
                    string function = documentElement["Function"].InnerText;
                    string functionText = documentElement["FunctionTextID"].InnerText;
                    string filterPosition = documentElement["FilterPosition"].InnerText;
                    string lamp = documentElement["Lamp"].InnerText;
                    string ledState = documentElement["LedState"].InnerText;
                    bool isLampOn = false;
                    bool isLampFault = false;
                    // The lamp counts as on while lighting, warming up or on, so a lamp text of
                    // LampWarmup_2 shows LampOn as "True".
                    isLampOn = ((lamp == lampLighting) || (lamp == lampWarmup)) || (lamp == lampOn);
                    isLampFault = !isLampOn && !(lamp == base.Resources.GetICSEnumeration("tLampState", "LampOff_0"));
                    base.PageGeneralStatus["LampOn"].InnerText = isLampOn.ToString();
                    base.PageControlsState["crl_ShutterPosition"]["Text"].InnerText = filterPosition;
                    base.PageControlsState["lsc_Lamp"]["Selection"].InnerText = base.LEDHelper(ledState);
                    // An error state prefers the alarm text; with an empty alarm text the generic
                    // PDA error string serves as both state and error text.
                    if (state == stateError)
                    {
                        isError = true;
                        XmlNode ledAlarm = documentElement["LedAlarm"];
                        if (ledAlarm["Text"].InnerText != "")
                        {
                            errorText = ledAlarm["Text"].InnerText;
                            stateText = pdaError;
                        }
                        else
                        {
                            stateText = pdaError;
                            errorText = pdaError;
                        }
                    }
                    else if (state == stateRunning)
                    {
                        // A non-MBF function shows function, delimiter and function text joined,
                        // for example "A" + delimiter + "B".
                        if (function != mbfFunction)
                        {
                            stateText = function + delimiter + functionText;
                        }
                        else
                        {
                            string countdownText = documentElement["MbfCountdown"].InnerText;
                            double countdown;
                            // The countdown is parsed with invariant culture, so "12.5" adds the
                            // function text, while "0", a negative value or unparsable text leaves
                            // only the running label.
                            if (double.TryParse(countdownText, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out countdown) && (countdown > 0.0))
                            {
                                stateText = stateRunning + delimiter + documentElement["FunctionTextID"].InnerText;
                            }
                            else
                            {
                                stateText = stateRunning;
                            }
                        }
                    }
                    else if (state == stateInitializing)
                    {
                        // Initializing shows the function text alone, without the state name.
                        stateText = functionText;
                    }
                    else if (state == stateIdle)
                    {
                        stateText = "";
                    }
                    else
                    {
                        // Any unrecognized state is shown as its raw text.
                        stateText = state;
                    }
                }
                else
                {
                    // Without an interface isError stays false, so the branch below writes
                    // stateText, the PDA error string, to crl_State and not the not-connected
                    // text.
                    base.PageControlsState["lsc_Lamp"]["Selection"].InnerText = base.LEDHelper(LED.Mode.Off);
                    isOffline = true;
                    stateText = pdaError;
                    errorText = notConnected;
                }
                // Only an error state shows errorText and sets the Error flag to "true".
                if (isError)
                {
                    base.PageControlsState["crl_State"]["Text"].InnerText = errorText;
                    base.PageControlsState["crl_State"]["Error"].InnerText = "true";
                }
                else
                {
                    base.PageControlsState["crl_State"]["Text"].InnerText = stateText;
                    base.PageControlsState["crl_State"]["Error"].InnerText = "false";
                }
                base.PageGeneralStatus["Offline"].InnerText = isOffline ? "true" : "false";
                base.PageGeneralStatus["Exclusive"].InnerText = isExclusive ? "true" : "false";
                base.PageGeneralStatus["Error"].InnerText = isError ? "true" : "false";
                // StatusMessage copies whatever crl_State Text received, keeping the two equal.
                base.PageGeneralStatus["StatusMessage"].InnerText = base.PageControlsState["crl_State"]["Text"].InnerText;
                // The full page document is returned, not just the nodes changed here.
                return base.XD.OuterXml;
            }
            catch (Exception exception)
            {
                Console.WriteLine("EXCEPTION PDA SetControlStatusXml(): " + exception.Message);
                TraceLog.WriteException(exception);
            }
            // Reached only after an exception.
            return null;
        }
    }
}
