/*
 * A maintenance counter for TUV lamp hours. UpdateControl reads the status XML from the remote
 * interface and copies the LampHours and LampHoursThreshold elements into the counter. Clicking
 * the counter opens a dialog limited to 0 through 50000 and sends the chosen value back as the new
 * threshold. RemoteTUV must be set first, or both paths throw inside their try blocks.
 */
using System;
using System.Xml;
using System.Globalization;

using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Summary description for TUVLampCounterControl.
    /// </summary>
    public class TUVLampCounterControl : PMIUserControl
    {
        private IRemoteTUV iRemoteTUV = null;
        private IdentityInfo identityInfo = Identity.Info();

        /// <summary>
        /// Lamp Life Maintenance Counter Control
        /// </summary>
        public TUVLampCounterControl()
        {
            // The caption and counter controls come from the PMIUserControl base class.
            caption.Text = Resources.GetString("TUVLampCounter_Caption");
            counter.Units = Resources.GetString("TUVLampCounter_Units");

            counter.Click += new EventHandler(lampCounter_Click);
        }

        /// <summary>
        /// Called when OutsideWorld behaviour has changed
        /// </summary>
        override public void UpdateControl()
        {
            try
            {
                //update lampCounter.Value...
                string xmlStatus = iRemoteTUV.TuvStatusXml;
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xmlStatus);
                XmlNode root = xmldoc.DocumentElement;
                // Invariant culture makes "1234.5" parse the same on every locale; a missing
                // element or bad number stops the update silently.
                counter.Value = Convert.ToDouble(root["LampHours"].InnerText, NumberFormatInfo.InvariantInfo);
                double threshold = Convert.ToDouble(root["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
                counter.Threshold = threshold;
            }
            catch (Exception)
            {
            }
        }

        private void lampCounter_Click(object sender, EventArgs e)
        {
            try
            {
                SetMaintenanceLevelForm goalDlg = new SetMaintenanceLevelForm(Resources.GetString("LampCounter_Prompt"), counter, identityInfo, "HelpID_LampLife");
                goalDlg.Title = Resources.GetString("LampCounter_Caption");
                goalDlg.Minimum = 0.0f;
                goalDlg.Maximum = 50000.0f;
                // The setting is truncated toward zero when cast, so 1500.7 becomes a threshold of
                // 1500.
                if (goalDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    iRemoteTUV.SetLampHoursThreshold((int)goalDlg.Setting);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Sets and get the reference of the TUV server
        /// </summary>
        public IRemoteTUV RemoteTUV
        {
            // The value is stored without a null check.
            set { iRemoteTUV = value; }
            get { return iRemoteTUV; }
        }
    }
}
