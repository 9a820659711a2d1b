/*
 * Controls an instrument's leak detector. State is read live through the IRemoteMS set via
 * RemoteInterface. Enabled or disabled comes from two diagnostic items, tLeakDetected and
 * tLeakDetectorNotConnected, held by DiagnosticConfigAccessor. The detector counts as enabled only
 * when both items are enabled, and EnableConfig always writes both together. The log texts are
 * loaded once in the constructor.
 */
using System;
using System.Windows.Forms;
using System.Text;
using ElveZa.Remote;

namespace ElveZa.OldMSDetector  // the resource class ElveZa.MSDetector holds the name
{
	public class MSLeakDetector : ILeakDetector
	{
        string strDisabled;
        string strEnabled;

        string strInformation;

        IRemoteMS iRemoteMS;

        /// <summary>
        /// Constructor
        /// </summary>
        public MSLeakDetector()
		{
            SetupStrings();
		}

        public IRemoteMS RemoteInterface
        {
            set { iRemoteMS = value; }
        }

        private void SetupStrings()
        {
            strDisabled = Resources.GetString("LeakDetectorDisabledLogMessage");
            strEnabled = Resources.GetString("LeakDetectorEnabledLogMessage");
            strInformation = Resources.GetString("LogEntryType_Information");
        }

        /// <summary>
        /// Requires RemoteInterface to have been set; iRemoteMS is null until then.
        /// </summary>
        public LeakDetectorState State(int index)
        {
            return iRemoteMS.GetLeakDetectorState(index);
        }

        /// <summary>
        /// The index is not used; the configuration is re-read from storage on every call, and a
        /// null accessor instance reports disabled.
        /// </summary>
        public LeakDetectorConfig Config(int index)
        {
            if (DiagnosticConfigAccessor.Instance() != null)
            {
                DiagnosticConfigAccessor.Instance().Read();
                if (DiagnosticConfigAccessor.Instance().getItem("tLeakDetected").enabled && 
                    DiagnosticConfigAccessor.Instance().getItem("tLeakDetectorNotConnected").enabled)
                {
                    return LeakDetectorConfig.LEAK_DETECTOR_ENABLED;
                }
            }

            return LeakDetectorConfig.LEAK_DETECTOR_DISABLED;   
        }

        /// <summary>
        /// Enable/disable leak detector and log a state change log entry
        /// </summary>
        /// <param name="enable"></param>
        /// <param name="index"></param>
        public void EnableConfig(Boolean enable, int index)
        {
            // Compares against Config(0) whatever index is passed, so only a real state change
            // logs and writes. Enabling when just one item was on counts as a change and turns
            // both on. Disabling with just one item on does nothing.
            if (enable && Config(0) != LeakDetectorConfig.LEAK_DETECTOR_ENABLED)
            {
                // The log entry is written before the configuration is updated.
                LogWriter log = new LogWriter(MSGlobals.RemoteMS.GetContext());

                log.Alarm(strInformation, MSGlobals.RemoteMS.MSName, strEnabled);

                DiagnosticConfigAccessor.Instance().Read();
                DiagnosticConfigAccessor.Instance().setEnable("tLeakDetected", true);
                DiagnosticConfigAccessor.Instance().setEnable("tLeakDetectorNotConnected", true);
                DiagnosticConfigAccessor.Instance().Write();
            }
            else if (!enable && Config(0) == LeakDetectorConfig.LEAK_DETECTOR_ENABLED)
            {
                LogWriter log = new LogWriter(MSGlobals.RemoteMS.GetContext());

                log.Alarm(strInformation, MSGlobals.RemoteMS.MSName, strDisabled);

                DiagnosticConfigAccessor.Instance().Read();
                DiagnosticConfigAccessor.Instance().setEnable("tLeakDetected", false);
                DiagnosticConfigAccessor.Instance().setEnable("tLeakDetectorNotConnected", false);
                DiagnosticConfigAccessor.Instance().Write();
            }
        }
	}
}
