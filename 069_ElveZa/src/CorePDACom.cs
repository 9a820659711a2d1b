/*
 * Forwards reset and lamp commands to a remote PDA instrument found by system name, but only when
 * the instrument is not held exclusively; otherwise it logs the refusal. Every exception,
 * including a failed lookup or cast, is caught and logged, so callers get no signal of success or
 * failure. PageConfigFilename is sealed and returns the assembly name of the runtime type, not of
 * this class.
 */
using System;

namespace ElveZa
{
	public class CorePDACom : InstrCom
	{
		/// Returns the name of the assembly as the PageConfigFilename.
		protected sealed override string PageConfigFilename
		{
			get
			{
				return GetType().Assembly.GetName().Name;
			}
		}

		public CorePDACom()
		{
		}

		public void ResetInstrument(string systemname)
		{
			try 
			{
				LCCLogging.LogMessage(string.Format("ResetInstrument(systemname={0})", systemname), "PDACom");
				ElveZa.Remote.IRemotePDA instr = (ElveZa.Remote.IRemotePDA) GetInstrumentInterface(systemname);
				// An exclusively held instrument is left untouched; the request is dropped after
				// logging.
				if (!instr.IsExclusive) 
				{
					instr.ResetInstrument();
				} 
				else 
				{
					LCCLogging.LogMessage("Failed to ResetInstrument because IsExclusive=true", "PDACom");
				}
			}
			catch (Exception ex)
			{
				LCCLogging.LogException(ex, "PDACom");
			}
		}

		public void LampOn(string systemname, bool on)
		{		    
			try 
			{
				LCCLogging.LogMessage(string.Format("LampOn(systemname={0}, on={1})", systemname, on.ToString()), "PDACom");
				ElveZa.Remote.IRemotePDA instr = (ElveZa.Remote.IRemotePDA) GetInstrumentInterface(systemname);
				if (!instr.IsExclusive) 
				{
					instr.SetLamp(on);
				} 
				else 
				{
					LCCLogging.LogMessage("Failed to LampOn because IsExclusive=true", "PDACom");
				}
			}
			catch (Exception ex) 
			{
				LCCLogging.LogException(ex, "PDACom");
			}		    
		}
	}
}
