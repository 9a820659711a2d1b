/*
 * Sends commands to a column manager: reset, temperature set point and valve position. Each
 * command looks up the instrument by system name and is refused with only a log message while the
 * instrument reports IsExclusive. Any exception, including an instrument that is not present, is
 * logged rather than thrown.
 */
using System;
using System.Reflection;

using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
  public class CoreCMCom : InstrCom
  {
    /// <summary>
    /// Sealed, and GetType() gives the runtime type, so a derived class such as CMCom uses its own
    /// assembly's name as the page configuration file name.
    /// </summary>
    protected sealed override string PageConfigFilename
    {
      get { return GetType().Assembly.GetName().Name; }
    }

    public void ResetInstrument(string systemname)
    {
      try
      {
        LCCLogging.LogMessage(String.Format("ResetInstrument(systemname={0})",
          systemname), "CMCom");

        IRemoteCM instr = (IRemoteCM)GetInstrumentInterface(systemname);

        // An instrument that is not present throws here, and the catch below logs the exception.
        if (!instr.IsExclusive)
        {
          instr.ResetInstrument();
        }
        else
        {
          LCCLogging.LogMessage("Failed to ResetInstrument " +
            "because IsExclusive=true", "CMCom");
        }
      }
      catch (Exception ex)
      {
        LCCLogging.LogException(ex, "CMCom");
      }
    }

    public void SetColumnTemp(string systemname, float columntempsetpoint)
    {
      try
      {
        LCCLogging.LogMessage(String.Format("SetColumnTemp(systemname={0}, " +
          "columntempsetpoint={1})", systemname, columntempsetpoint), "CMCom");

        IRemoteCM instr = (IRemoteCM)GetInstrumentInterface(systemname);

        if (!instr.IsExclusive)
        {
          // Zero or a negative set point, for example -5, sends false with 0; a positive one, for
          // example 40, sends true with 40.
          if (columntempsetpoint <= 0.0f)
          {
            instr.SetColumnTemp(false, System.Convert.ToSingle(0.0));
          }
          else
          {
            instr.SetColumnTemp(true, columntempsetpoint);
          }
        }
        else
        {
          LCCLogging.LogMessage("Failed to SetColumnTemp " +
            "because IsExclusive=true", "CMCom");
        }
      }
      catch (Exception ex)
      {
        LCCLogging.LogException(ex, "CMCom");
      }
    }

    public void SetValvePosition(string systemname, int columnposition)
    {
      try
      {
        LCCLogging.LogMessage(String.Format("SetValvePosition(" +
          "systemname={0}, columnposition={1})", systemname, columnposition),
          "CMCom");

        IRemoteCM instr = (IRemoteCM)GetInstrumentInterface(systemname);

        if (!instr.IsExclusive)
        {
          // columnposition is passed on without a range check.
          instr.SetValvePosition(3, columnposition);
        }
        else
        {
          LCCLogging.LogMessage("Failed to SetValvePosition " + 
            "because IsExclusive=true", "CMCom");        
        }
      }
      catch (Exception ex)
      {
        LCCLogging.LogException(ex, "CMCom");
      }
    }
  }
}
