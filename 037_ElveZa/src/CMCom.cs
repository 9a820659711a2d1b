/*
 * Turns a column manager's status and configuration into XML for a web control panel. The
 * constructor caches localized enumeration texts once, and the instrument's status strings are
 * later compared against them by exact string equality. XmlInitialization adds the control
 * elements under PageControlsState. On each call, GetControlStatusXml reads the instrument's
 * status XML, fills those elements and PageGeneralStatus, and returns the whole page document, so
 * those elements must exist before it runs. GetPageControlDefaultsXml replaces the set point
 * control's limits with values from the instrument configuration, and every method that catches
 * logs the exception and returns "" instead of throwing.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Globalization;

using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
  /// <summary>
  /// Adds the control panel's page state and status translation on top of the command methods in
  /// CoreCMCom.
  /// </summary>
  public class CMCom : CoreCMCom
  {
    // Define local string constants so we don't have to constantly keep
    // retrieving the strings from the .resources.dll
    private string errorState;
    private string gettingReadyState;
    private string runningState;
    private string initializingState;
    private string idleState;
    private string column1;
    private string column2;
    private string column3;
    private string column4;
    private string column5;
    private string column6;
    private string waste;
    private string bypass;
    private string blocked;
    private string offText;
    private string initializingStateString;
    private string idleStateString;
    private string runningStateString;
    private string errorStateString;
    private string cmErrorString;
    private string notConnectedString;
    private string delimiterString;
    /// <summary>
    /// Stays 4 until the first status read with an instrument present, then becomes the column
    /// count for that instrument; getLocalValvePosition numbers waste, bypass and blocked after it.
    /// </summary>
    private int numColumns = 4;
    /// <summary>
    /// Set after the first such status read, so numColumns and hasColumnValves are taken from the
    /// first instrument seen and are not refreshed when a different systemname is passed later.
    /// </summary>
    private bool hasColumnValvesInitialized = false;
    private bool hasColumnValves = false;
    /// <summary>
    /// Compared with exact case, so an IsExclusive text such as "True" reads as not exclusive.
    /// </summary>
    private string xmlTrueString = "true";

    public CMCom()
    {
      errorState = Resources.GetICSEnumeration(
        "tSystemState", "SystemStateError_5");

      gettingReadyState = Resources.GetICSEnumeration(
        "tSystemState", "SystemStateGettingReady_2");

      runningState = Resources.GetICSEnumeration(
        "tSystemState", "SystemStateRunning_4");

      initializingState = Resources.GetICSEnumeration(
        "tSystemState", "SystemStateInitializing_0");

      idleState = Resources.GetICSEnumeration(
        "tSystemState", "SystemStateIdle_1");

      column1 = Resources.GetICSEnumeration(
        "tValvePosition", "ValvePosition_1");

      column2 = Resources.GetICSEnumeration(
        "tValvePosition", "ValvePosition_2");

      column3 = Resources.GetICSEnumeration(
        "tValvePosition", "ValvePosition_3");

      column4 = Resources.GetICSEnumeration(
        "tValvePosition", "ValvePosition_4");

      column5 = Resources.GetICSEnumeration(
        "tValvePosition", "ValvePosition_5");

      column6 = Resources.GetICSEnumeration(
        "tValvePosition", "ValvePosition_6");

      // Waste, bypass and blocked use negative enumeration keys, and getLocalValvePosition places
      // them after the real columns.
      waste = Resources.GetICSEnumeration(
        "tValvePosition", "ValvePosition_-1");

      bypass = Resources.GetICSEnumeration(
        "tValvePosition", "ValvePosition_-2");

      blocked = Resources.GetICSEnumeration(
        "tValvePosition", "ValvePosition_-3");

      offText = Resources.GetICSEnumeration(
        "gBoolean", "BooleanOff_0B");

      initializingStateString = Resources.GetString("State_Initializing");

      idleStateString = Resources.GetString("State_Idle");

      runningStateString = Resources.GetString("State_Running");

      errorStateString = Resources.GetString("State_Error");

      cmErrorString = Resources.GetString("Error_CMError");

      notConnectedString = Resources.GetString("CMControlPanel_NotConnected");

      delimiterString = Resources.GetString("State_Delimiter");
    }

    // Creates the elements under <PageControlsState> that hold the
    // current states of the active controls in the UI
    protected override void XmlInitialization()
    {
      // If any step throws, the exception is logged, the elements already appended stay, and
      // base.XmlInitialization still runs.
      try
      {
        PageRoot["Name"].InnerText = "CMControl";
        // Each control gets a child element per property (Text, Error, Selection, Visible) that
        // GetControlStatusXml overwrites; a missing one makes that method throw, log the exception
        // and return "".
        PageControlsState.AppendChild(XD.CreateElement("crl_State"));
        PageControlsState.AppendChild(XD.CreateElement("lsc_Running"));
        PageControlsState.AppendChild(XD.CreateElement("crl_TempStatus"));
        PageControlsState.AppendChild(XD.CreateElement("cwl_TempSetPoint"));
        PageControlsState.AppendChild(XD.CreateElement("csl_ValveStatus"));
        PageControlsState.AppendChild(XD.CreateElement("cl_ColumnSelection"));

        PageControlsState["crl_State"].AppendChild(XD.CreateElement("Text"));
        PageControlsState["crl_State"].AppendChild(XD.CreateElement("Error"));
        PageControlsState["lsc_Running"].AppendChild(
          XD.CreateElement("Selection"));
        PageControlsState["crl_TempStatus"].AppendChild(
          XD.CreateElement("Text"));
        PageControlsState["cwl_TempSetPoint"].AppendChild(
          XD.CreateElement("Text"));
        PageControlsState["cl_ColumnSelection"].AppendChild(
          XD.CreateElement("Visible"));
        PageControlsState["csl_ValveStatus"].AppendChild(
          XD.CreateElement("Selection"));
        PageControlsState["csl_ValveStatus"].AppendChild(
          XD.CreateElement("Visible"));
      }
      catch (Exception ex)
      {
        LCCLogging.LogException(ex, "CMCom");
      }

      base.XmlInitialization();
    }

    /// <summary>
    /// Builds the page state for one system and returns the whole page document XD as XML, or "" if
    /// anything throws, for example a missing status element, since the indexers then return null.
    /// </summary>
    public string GetControlStatusXml(string systemname)
    {
      // Start as offline, non-exclusive and without error, so the branch with no instrument only
      // needs to set status texts.
      bool offline = true;
      bool exclusive = false;
      bool error = false;

      string stateXml = "";
      string status = "";
      string errorText = "";

      try
      {
        // An interface that is not IRemoteCM makes this cast throw, and the method then returns
        // "".
        IRemoteCM instr = (IRemoteCM)GetInstrumentInterface(systemname);

        if (instr != null) // Instrument exists
        {
          XmlDocument statusXML = new XmlDocument();
          // A null resolver keeps LoadXml from fetching external DTDs or entities named in the
          // instrument's XML.
          statusXML.XmlResolver = null;
          statusXML.LoadXml(instr.ColumnManagerStatusXml);
          XmlNode root = statusXML.DocumentElement;
          XmlNode ledalarm = root["LedAlarm"];
          offline = !(instr.IsOnLine); //online if true, offline if false;
          exclusive = (root["IsExclusive"].InnerText == xmlTrueString);
          string state = root["State"].InnerText;

          // Both values come from the instrument once and are reused on later calls.
          if (hasColumnValvesInitialized == false)
          {
            numColumns =
              CMGlobals.Compat((instr).Name).NumColumns;
            this.hasColumnValves =
              instr.HasValves;
            hasColumnValvesInitialized = true;
          }

          // The valve status and column selection controls are shown only when the instrument
          // reports valves.
          PageControlsState["csl_ValveStatus"]["Visible"].InnerText =
            hasColumnValves ? "true" : "false";
          PageControlsState["cl_ColumnSelection"]["Visible"].InnerText =
            hasColumnValves ? "true" : "false";
          PageControlsState["lsc_Running"]["Selection"].InnerText =
            LEDHelper(root["LedState"].InnerText);
          // The control receives a selection index rather than the instrument's text, for example
          // "3" for the column 4 position.
          PageControlsState["csl_ValveStatus"]["Selection"].InnerText =
            getLocalValvePosition(root["ValveCurrentPosition"].InnerText).ToString();
          PageControlsState["crl_TempStatus"]["Text"].InnerText =
            root["ColumnTemperature"].InnerText;
          PageControlsState["cwl_TempSetPoint"]["Text"].InnerText =
            root["ColumnTemperatureSetPoint"].InnerText;

          // Picks the status line. Example: in Running state with a function other than run, an
          // EquilTimeCountdownTimer of "12.5" shows FunctionTextID. A value of "0" together with a
          // valve move text shows the localized CMValveMoving instead.
          if (state == gettingReadyState || state == runningState)
          {
            if (root["Function"].InnerText != Resources.GetICSEnumeration("tFunction", "Fid_Run_6"))
            {
              double d = 0;
              // Invariant culture makes "12.5" parse the same on every locale; text that does not
              // parse sets res to false and falls through to the valve move check.
              bool res = Double.TryParse(root["EquilTimeCountdownTimer"].InnerText, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out d);
              if (res && d > 0)
              {
                status = root["FunctionTextID"].InnerText;
              }
              else if (root["FunctionTextID"].InnerText == Resources.GetICSEnumeration("tFunctionTextID", "FidState_MoveLeftValve_9")
                  || root["FunctionTextID"].InnerText == Resources.GetICSEnumeration("tFunctionTextID", "FidState_MoveRightValve_10"))
              {
                status = Resources.GetString("CMValveMoving");
              }
              else
              {
                status = root["FunctionTextID"].InnerText;
              }
            }
            else
            {
              // When the run function is active, the state text itself is shown.
              status = root["State"].InnerText;
            }
          }
          else if (state == initializingState)
          {
            if (root["FunctionTextID"].InnerText == Resources.GetICSEnumeration("tFunctionTextID", "FidState_HomeLeftValve_1")
              || root["FunctionTextID"].InnerText == Resources.GetICSEnumeration("tFunctionTextID", "FidState_HomeRightValve_2"))
            {
              status = Resources.GetString("CMValveHoming");
            }
            else
            {
              status = root["FunctionTextID"].InnerText;
            }
          }
          else if (state == idleState)
          {
            // Idle shows an empty status line.
            status = "";
          }
          else
          {
            // Any other state, the error state included, shows its raw state text; the error check
            // below then replaces the text on the panel.
            status = root["State"].InnerText;
          }

          // Checked separately from the status chain. The alarm text becomes the displayed error
          // unless it is empty or the literal "String", in which case the generic CM error text is
          // used.
          if (state == errorState)
          {
            error = true;

            if (ledalarm["Text"].InnerText != "" &&
              ledalarm["Text"].InnerText != "String")
            {
              stateXml = Resources.GetString("Error_CMError");
              errorText = ledalarm["Text"].InnerText;
            }
            else
            {
              stateXml = Resources.GetString("Error_CMError");
              errorText = Resources.GetString("Error_CMError");
            }
          }
        }

       else
        {
          // With no instrument, the LED is set off and status holds the CM error text. Because
          // error stays false, crl_State shows that status and its Error flag is "false".
          PageControlsState
            ["lsc_Running"]["Selection"].InnerText =
            LEDHelper(LED.Mode.Off);

          offline = true;
          status = Resources.GetString("Error_CMError");
          errorText =
            Resources.GetString("CMControlPanel_NotConnected");
        }

        // crl_State shows errorText only in the error state and status otherwise; the text is
        // copied below into StatusMessage.
        if (error)
        {
          PageControlsState["crl_State"]["Text"].InnerText = errorText;
          PageControlsState["crl_State"]["Error"].InnerText = "true";
        }
        else
        {
          PageControlsState["crl_State"]["Text"].InnerText = status;
          PageControlsState["crl_State"]["Error"].InnerText = "false";
        }

        // These PageGeneralStatus elements are not created in this class; if one is missing, the
        // exception is logged and the method returns "".
        PageGeneralStatus["Offline"].InnerText =
          offline ? "true" : "false";
        PageGeneralStatus["Exclusive"].InnerText =
          exclusive ? "true" : "false";
        PageGeneralStatus["Error"].InnerText =
          error ? "true" : "false";
        PageGeneralStatus["StatusMessage"].InnerText =
          PageControlsState["crl_State"]["Text"].InnerText;
      }
      catch (Exception ex)
      {
        LCCLogging.LogException(ex, "CMCom");
        return ("");
      }

      return XD.OuterXml;
    }

    /// <summary>
    /// The column manager's configuration XML as its driver gives it (columns, column heaters,
    /// temperature limits); "" when the system has no column manager or the call fails.
    /// </summary>
    public string GetConfigXml(string systemname)
    {
      try
      {
        IRemoteCM instr = (IRemoteCM)GetInstrumentInterface(systemname);
        // No instrument yields "", and a cast or remote failure is logged and also yields "".
        return instr == null ? "" : instr.ConfigurationXml;
      }
      catch (Exception ex)
      {
        LCCLogging.LogException(ex, "CMCom");
        return ("");
      }
    }

    /// <summary>
    /// The column manager's own status XML (temperature set point and readback, valve, ...) of the
    /// instrument instrumentid (its type or full ID) in the system; "" when there is none.
    /// </summary>
    public string GetInstrumentStatusXml(string systemname, string instrumentid)
    {
      try
      {
        // Same lookup as GetConfigXml, but it selects one instrument by instrumentid within the
        // system.
        IRemoteCM instr = (IRemoteCM)GetInstrumentInterface(systemname, instrumentid);
        return instr == null ? "" : instr.ColumnManagerStatusXml;
      }
      catch (Exception ex)
      {
        LCCLogging.LogException(ex, "CMCom");
        return ("");
      }
    }

    /// <summary>
    /// Gets the specified webpage control’s default properties and returns them in an XML string.
    /// </summary>
    /// <param name="systemname">The instrument name</param>
    /// <param name="pagecontrolname">The name of the webpage control</param>
    /// <returns>An XML string containing the default values for the webpage control</returns>
    public override string GetPageControlDefaultsXml(string systemname, string pagecontrolname)
    {
      LCCLogging.LogMessage(String.Format("GetPageControlDefaultsXml(" + 
        "systemname={0}, pagecontrolname={1})", systemname, pagecontrolname),
        "CMCom");
      
      // An empty base result means there are no defaults, and it is passed through unchanged.
      string xml = base.GetPageControlDefaultsXml(systemname, pagecontrolname);

      if (xml == "")
      {
        return ("");
      }

      try
      {
        // this adjustment is done in both the code (which is done here)
        // and in several resource files so that we can show a more intuitive
        // error message.
        if (pagecontrolname == "CMControl")
        {
          // Both limits are read from the configuration below; a missing element or an instrument
          // that is not present throws, and the method returns "".
          float maxColumnTemp = 90;
          float minColumnTemp = 10;

          IRemoteCM instr = (IRemoteCM)GetInstrumentInterface(systemname);

          string instrXmlString = instr.ConfigurationXml;

          XmlReader instrXml =
            XmlReader.Create(new StringReader(instrXmlString));

          // Takes the first minColumnManagerTempDegC element at any depth of the configuration.
          instrXml.ReadToFollowing("minColumnManagerTempDegC");
          // Parses the content as an XML Schema float, which is culture-independent, and leaves
          // the reader after the end tag.
          minColumnTemp = instrXml.ReadElementContentAsFloat();
          // Reading the minimum leaves the reader on the next element, which ReadToFollowing would skip.
          if (!instrXml.IsStartElement("maxColumnManagerTempDegC"))
            instrXml.ReadToFollowing("maxColumnManagerTempDegC");
          maxColumnTemp = instrXml.ReadElementContentAsFloat();

          XmlDocument tempSetpointXml = new XmlDocument();
          tempSetpointXml.XmlResolver = null;
          tempSetpointXml.LoadXml(xml);

          // Replaces the Maximum and Minimum properties of cwl_TempSetPoint in the CMControl
          // defaults, so the panel's input range follows the instrument's limits.
          setPropertyXml(
            tempSetpointXml,
            "CMControl", "cwl_TempSetPoint", "Maximum",
            maxColumnTemp.ToString());
          setPropertyXml(
            tempSetpointXml,
            "CMControl", "cwl_TempSetPoint", "Minimum",
            minColumnTemp.ToString());

          // Only the CMControl defaults are rewritten; other controls return the base XML as it
          // is.
          return tempSetpointXml.OuterXml;
        }
        else
        {
          return xml;
        }
      }
      catch (Exception ex)
      {
        LCCLogging.LogException(ex, "CMCom");

        return("");
      }
    }

    /// <summary>
    /// Maps the instrument's valve position text to the panel's selection index. Columns 1 to 6
    /// give 0 to 5, and waste, bypass and blocked give numColumns, numColumns+1 and numColumns+2.
    /// With the default of 4 that is waste 4, bypass 5 and blocked 6.
    /// </summary>
    private int getLocalValvePosition(string instrValvePosition)
    {
      if (instrValvePosition == column1)
      {
        return 0;
      }
      else if (instrValvePosition == column2)
      {
        return 1;
      }
      else if (instrValvePosition == column3)
      {
        return 2;
      }
      else if (instrValvePosition == column4)
      {
        return 3;
      }
      else if (instrValvePosition == column5)
      {
        return 4;
      }
      else if (instrValvePosition == column6)
      {
        return 5;
      }
      else if (instrValvePosition == waste)
      {
        return (numColumns + 0);
      }
      else if (instrValvePosition == bypass)
      {
        return (numColumns + 1);
      }
      else if (instrValvePosition == blocked)
      {
        return (numColumns + 2);
      }
      else
      {
        // Any text that matches no cached position gives 7.
        return 7;
      }
    }
  }
}
