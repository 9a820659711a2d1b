/*
 * Static helpers that connect console controls to an RI device through IRemoteRI. They enable the
 * autozero button from an XML status node, forward an autozero request, and show dialogs for the
 * recycle valve, polarity and flow cell temperature, sending any accepted choice to the device.
 * The help file and identity are read once when the type is first used and shared by every dialog.
 * Each helper catches its own exceptions and writes them to TraceLog instead of passing them to
 * the caller.
 */
using System;
using ElveZa.Remote;
using ElveZa.V140;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa
{
  public class RIGlobals
  {
    static string helpFile;
    static V140.IdentityInfo identityInfo = Identity.Info();
    static bool validIdentity = (identityInfo != null && identityInfo.IsValid);

    private RIGlobals()
    {
    }

    static RIGlobals()
    {
      if (validIdentity)
      {
        // The "::" suffix lets a help topic path be appended later. If the identity is not valid,
        // helpFile stays null.
        helpFile = identityInfo.HelpSubFile + ".chm::";
      }
    }

    public static void SetAutozeroButton(ConsoleToolBar toolBar, bool isOffLine,
                                         XmlNode XmlStatusRoot, string instID)
    {
      try
      {
        // If the IsExclusive node is missing, the indexer returns null and this throws, so the
        // button state is left as it was. The test is case-sensitive, so "True" counts as not
        // busy.
        Boolean isBusy = (XmlStatusRoot["IsExclusive"].InnerText == "true");
        Boolean enableAutozero = (!isOffLine && !isBusy);
        toolBar.EnableButton(ConsoleToolBar.ToolButton.AutoZero,
                             enableAutozero, instID);
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
      }
    }

    public static void AutoZero(IRemoteRI iRemote)
    {
      try
      {
        iRemote.Autozero();
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
      }
    }

    public static void SetRecycle(IRemoteRI iRemote, Boolean currentRecycle)
    {
      try
      {
        RadioParameterForm rpf;
        int newSetting;

        rpf = new RadioParameterForm(helpFile,
                                     identityInfo.HelpKeyword("set_recycle_valve_dialog"));
        rpf.AutoScaleMode = AutoScaleMode.Font;
        rpf.Text = Resources.GetString("RI_SetRecyclePrompt");
        rpf.Prompt = Resources.GetString("RISchematic_ValvePosition");
        rpf.Option1 = Resources.GetString("RISchematic_Waste");
        rpf.Option2 = Resources.GetString("RISchematic_Recycle");
        rpf.Setting = currentRecycle ? 1 /*On*/ : 0 /*Off*/;
        if (rpf.ShowDialog() == DialogResult.OK)
        {
          newSetting = rpf.Setting;
          iRemote.SetRecycleValve(newSetting == 1);
        }
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
      }
    }

    public static void SetPolarity(IRemoteRI iRemote, Boolean currentPolarity)
    {
      try
      {
        RadioParameterForm rpf;
        int newSetting;

        rpf = new RadioParameterForm(helpFile, identityInfo.HelpKeyword("set_polarity_dialog"));
        rpf.AutoScaleMode = AutoScaleMode.Font;
        rpf.Text = Resources.GetString("SetPolarityTitle");
        rpf.Prompt = Resources.GetString("SetPolarityPrompt");
        rpf.Option1 = Resources.GetString("PolarityNegative");
        rpf.Option2 = Resources.GetString("PolarityPositive");
        rpf.Setting = currentPolarity ? 1 /*On*/ : 0 /*Off*/;
        if (rpf.ShowDialog() == DialogResult.OK)
        {
          newSetting = rpf.Setting;
          iRemote.SetPolarity(newSetting == 1);
        }
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
      }
    }

    public static Boolean ShowSetFlowCellTemp(IRemoteRI iRemoteRI, String setting)
    {
      Boolean retValue = false;
      try
      {
        if (iRemoteRI.IsOnLine)
        {
          string priorHelpID = null;
          string priorHelpFile = null;
          F1HelpFilter.GetHelpID(ref priorHelpID, ref priorHelpFile);

          ParameterForm setParam = new ParameterForm(helpFile, identityInfo.HelpKeyword("set_flow_cell_temperature_dialog"));
          setParam.Text = Resources.GetString("SetFlowCellTemperature");
          // With OffIsZero, 0 means off and is accepted as well as 30–55.
          setParam.OffIsZero = true;
          setParam.Prompt = Resources.GetString("RIFlowCellTemperature");

          setParam.Units = Resources.GetString("DegreeC");
          setParam.Minimum = 30;
          setParam.Maximum = 55;
          setParam.Setting = setting;
          if (setParam.ShowDialog() == DialogResult.OK)
          {
            bool turnOn = setParam.SettingValue != 0;
            if (setParam.SettingValue == 0)
            {
              setParam.Setting = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
            }
            // The invariant culture makes "35.5" parse as 35.5f whatever the user's locale. An off
            // choice sends (false, -1f).
            iRemoteRI.SetFlowCellTemp(turnOn, turnOn ? Convert.ToSingle(setParam.SettingInvariant, System.Globalization.CultureInfo.InvariantCulture) : -1f);
          }
          // True whenever the device is online, even if the dialog was cancelled. False when
          // offline or on an exception.
          retValue = true;
          F1HelpFilter.SetPreviousHelpID(priorHelpID, priorHelpFile);
        }
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
        retValue = false;
      }
      return retValue;
    }
  }
}
