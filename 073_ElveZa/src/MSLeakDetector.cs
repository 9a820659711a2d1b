/*
 * Reads and sets whether leak detection is switched on for the connected instrument, using enable
 * flags on named items in a shared diagnostics configuration. The instrument family, asked through
 * the remote interface, picks the items: one fluidics item for Spitfire or Vulcan, a pair for
 * other non-Kestrel instruments, and none for Kestrel. RemoteInterface must be assigned first,
 * since State, Config and EnableConfig all use it.
 */
using ElveZa;
using ElveZa.Remote;
using System.Resources;

namespace ElveZa
{
    public class MSLeakDetector : ILeakDetector
    {

        #region Private Members

        private string strDisabled;
        private string strEnabled;
        private string strInformation;
        private DiagnosticsConfig diagnosticsConfig = DiagnosticConfigAccessor.Instance();
        private IRemoteMS iRemoteMS = null;
        #endregion

        public MSLeakDetector() : base()
        {
            SetupStrings();
        }

        #region ILeakDetector Members

        public IRemoteMS RemoteInterface
        {
            set { iRemoteMS = value; }
        }

        private void SetupStrings()
        {
            // These texts are fetched once here and serve as the entry type and message whenever
            // EnableConfig logs a change.
            strDisabled = Resources.GetString("LeakDetectorDisabledLogMessage");
            strEnabled = Resources.GetString("LeakDetectorEnabledLogMessage");
            strInformation = Resources.GetString("LogEntryType_Information");
        }

        public LeakDetectorState State(int index)
        {
            return iRemoteMS.GetLeakDetectorState(index);
        }

        /// <summary>
        /// The index is not read. For Spitfire or Vulcan with the fluidics item off, control falls
        /// to the final disabled result without checking the other items.
        /// </summary>
        public LeakDetectorConfig Config(int index)
        {
            if (iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan)
            {
                if (diagnosticsConfig.getItem("tFluidicsLeakDetected").enabled)
                {
                    return LeakDetectorConfig.lcEnabled;
                }
            }
            else if (iRemoteMS.IsKestrel)
            {
                return LeakDetectorConfig.lcDisabled;
            }
            else if (diagnosticsConfig.getItem("tLeakDetected").enabled 
                && diagnosticsConfig.getItem("tLeakDetectorNotConnected").enabled)
            {
                return LeakDetectorConfig.lcEnabled;
            }

            return LeakDetectorConfig.lcDisabled;
        }

        public void EnableConfig(bool enable, int index)
        {
            if (!iRemoteMS.IsKestrel)
            {
                // Acts only when the request differs from Config(0), so repeating a request logs
                // and writes nothing. If just one of the pair is on, Config reads disabled, so
                // enable sets both while disable does nothing.
                if (enable &&
                    Config(0) != LeakDetectorConfig.lcEnabled)
                {
                    //  Log the change.
                    LogWriter logWriter = new LogWriter(MSGlobals.RemoteMS.GetContext());
                    // The change is logged before the flags are set, using MSGlobals.RemoteMS
                    // rather than the assigned interface.
                    logWriter.Alarm(strInformation, MSGlobals.RemoteMS.MSName,
                        strEnabled);

                    if (iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan)
                    {
                        diagnosticsConfig.setEnable("tFluidicsLeakDetected", true);
                    }
                    else
                    {
                        diagnosticsConfig.setEnable("tLeakDetected", true);
                        diagnosticsConfig.setEnable("tLeakDetectorNotConnected", true);
                    }

                    // Write runs once, after every flag for this family is set.
                    diagnosticsConfig.Write();
                }
                else if (!enable &&
                    Config(0) == LeakDetectorConfig.lcEnabled)
                {
                    //  Log the change.
                    LogWriter logWriter = new LogWriter(MSGlobals.RemoteMS.GetContext());
                    logWriter.Alarm(strInformation, MSGlobals.RemoteMS.MSName,
                        strDisabled);

                    if (iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan)
                    {
                        diagnosticsConfig.setEnable("tFluidicsLeakDetected", false);
                    }
                    else
                    {
                        diagnosticsConfig.setEnable("tLeakDetected", false);
                        diagnosticsConfig.setEnable("tLeakDetectorNotConnected", false);
                    }
                    diagnosticsConfig.Write();
                }
            }
        }

        #endregion

    }
}
