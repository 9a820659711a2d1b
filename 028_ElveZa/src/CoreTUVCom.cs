/*
 * Sends control commands to a TUV instrument chosen by system name. Every public command follows
 * the same pattern: log the call under "TUVCom", fetch the instrument through the inherited
 * GetInstrumentInterface, cast it to IRemoteTUV, act only when IsExclusive is false, and otherwise
 * log a refusal. No command returns a result or rethrows. Any exception, including a failed cast,
 * is logged and swallowed, so callers cannot tell success from refusal or failure. The class
 * declares no fields of its own.
 */
using System;
using System.Reflection;
using System.Security.Permissions;

using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;

namespace ElveZa
{
    /// <summary>
    /// Remote control of TUV module.
    /// </summary>
    public class CoreTUVCom : InstrCom
    {
        #region set/get
        protected sealed override string PageConfigFilename
        {
            get
            {
                // GetType() gives the runtime type, so a subclass declared in another assembly
                // reports its own assembly's simple name. Sealed stops subclasses from overriding
                // the name itself.
                return this.GetType().Assembly.GetName().Name;
            }
        }
        #endregion

        #region constructors
        public CoreTUVCom()
        {
        }
        #endregion

        #region Reset
        /// <summary>
        /// Resets the current instrument.
        /// Note:
        /// The call will fail if the specified instrument is bound to another application,
        /// such as Talrelor Console.
        /// </summary>
        public void ResetInstrument(string systemname)
        {
            try
            {
                string callname = string.Format("ResetInstrument(systemname={0})", systemname);
                LCCLogging.LogMessage(callname, "TUVCom");

                // If GetInstrumentInterface returns null, reading IsExclusive throws, the catch
                // logs it, and the reset is skipped.
                IRemoteTUV IFace = (IRemoteTUV)GetInstrumentInterface(systemname);
                if (!IFace.IsExclusive)
                {
                    IFace.ResetInstrument();
                }
                else
                {
                    LCCLogging.LogMessage("Failed to ResetInstrument because IsExclusive=true", "TUVCom");
                }
            }
            catch (Exception exp)
            {
                // Exceptions are logged, not rethrown, so callers see the same outcome whether the
                // reset ran, was refused or failed.
                LCCLogging.LogException(exp, "TUVCom");
            }
        }
        #endregion

        #region public
        public void SetAWaveLength(string systemname, float wavelength)
        {
            try
            {
                // string.Format uses the current culture, so the logged wavelength may show a
                // comma as its decimal separator.
                string callname = string.Format("SetAWaveLength(systemname={0}, wavelength={1})", systemname, wavelength);
                LCCLogging.LogMessage(callname, "TUVCom");

                IRemoteTUV IFace = (IRemoteTUV)GetInstrumentInterface(systemname);
                if (!IFace.IsExclusive)
                {
                    // Unlike reset and autozero, the wavelength is not set through IFace. It goes
                    // through the object TUVGlobals.Compat returns for the instrument's Name,
                    // addressing channel A.
                    TUVGlobals.Compat(IFace.Name).SetWavelength(TUVChannel.TUV_CHANNEL_A, wavelength);
                }
                else
                {
                    LCCLogging.LogMessage("Failed to SetAWaveLength because IsExclusive=true", "TUVCom");
                }
            }
            catch (Exception exp)
            {
                LCCLogging.LogException(exp, "TUVCom");
            }
        }
        public void SetBWaveLength(string systemname, float wavelength)
        {
            try
            {
                string callname = string.Format("SetBWaveLength(systemname={0}, wavelength={1})", systemname, wavelength);
                LCCLogging.LogMessage(callname, "TUVCom");

                IRemoteTUV IFace = (IRemoteTUV)GetInstrumentInterface(systemname);
                if (!IFace.IsExclusive)
                {
                    // Same path as SetAWaveLength, differing only in the channel passed.
                    TUVGlobals.Compat(IFace.Name).SetWavelength(TUVChannel.TUV_CHANNEL_B, wavelength);
                }
                else
                {
                    LCCLogging.LogMessage("Failed to SetBWaveLength because IsExclusive=true", "TUVCom");
                }
            }
            catch (Exception exp)
            {
                LCCLogging.LogException(exp, "TUVCom");
            }
        }

        public void AutoZero(string systemname)
        {
            try
            {
                string callname = string.Format("AutoZero(systemname={0})", systemname);
                LCCLogging.LogMessage(callname, "TUVCom");

                IRemoteTUV IFace = (IRemoteTUV)GetInstrumentInterface(systemname);
                if (!IFace.IsExclusive)
                {
                    IFace.Autozero();
                }
                else
                {
                    LCCLogging.LogMessage("Failed to AutoZero because IsExclusive=true", "TUVCom");
                }
            }
            catch (Exception exp)
            {
                LCCLogging.LogException(exp, "TUVCom");
            }
        }

        /// <summary>
        /// Turns the lamp on or off.
        /// </summary>
        /// <param name="systemname"></param>
        /// <param name="on"></param>
        public void LampOn(string systemname, bool on)
        {
            try
            {
                // bool.ToString() puts True or False into the logged call text.
                string callname = string.Format("LampOn(systemname={0}, on={1})", systemname, on.ToString());
                LCCLogging.LogMessage(callname, "TUVCom");

                IRemoteTUV IFace = (IRemoteTUV)GetInstrumentInterface(systemname);
                if (!IFace.IsExclusive)
                {
                    // The flag is passed straight through, so false turns the lamp off despite the
                    // method's name.
                    IFace.SetLamp(on);
                }
                else
                {
                    LCCLogging.LogMessage("Failed to LampOn because IsExclusive=true", "TUVCom");
                }

            }
            catch (Exception exp)
            {
                LCCLogging.LogException(exp, "TUVCom");
            }
        }
        #endregion
    }
}
