using System;
using System.Xml;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{

    /// <summary>
    /// User control class for controlling ther PDA Detector Lamp Counter.
    /// </summary>
    ///<key>wqt</key>
    public class PDADetectorLampCounterControl : PMIUserControl
    {
        /// <summary>
        /// Store the instance of the remote PDA instrument.
        /// </summary>
        private IRemotePDA iRemotePDA;

        /// <summary>
        /// Constructor of the PDA Detector Lamp Counter.
        /// </summary>
        ///<key>pt</key>
        ///<param></param>
        ///<returns>PDADetectorLampCounterControl</returns>
        public PDADetectorLampCounterControl()
        {
            caption.Text = Resources.GetString("PDALampCounter_Caption");
            counter.Units = Resources.GetString("PDALampCounter_Units");
            counter.Click += new System.EventHandler(this.lampCounter_Click);
        }

        /// <summary>
        /// SetMaintenanceLevel to update the Maintenance threshold value for the counter.
        /// </summary>
        ///<key>evt</key>
        ///<param>object</param>
        ///<param>EventArgs</param>
        ///<returns></returns>
        private void lampCounter_Click(object sender, EventArgs e)
        {
            // A null remote or a failed send is only logged, so the click never raises to the
            // caller.
            try
            {
                string manualPath = "W2998.chm::";
                SetMaintenanceLevelForm sivf = new SetMaintenanceLevelForm(Resources.GetString("LampCounter_Prompt"), counter, manualPath, "Preparing_the_PDA_Detector/configuring_the_lamp_life_maintenance_threshold.htm");
                sivf.Title = Resources.GetString("LampCounter_Caption");
                sivf.Minimum = 0.0f;
                sivf.Maximum = 50000.0f;

                DialogResult ret = sivf.ShowDialog();
                if (ret == DialogResult.OK)
                {
                    // The dialog's setting is truncated toward zero through int before sending, so
                    // a fractional entry such as 1234.9 reaches the instrument as 1234 hours.
                    iRemotePDA.SetLampHoursThreshold((int)sivf.Setting);
                }
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }

        /// <summary>
        /// Update the control.
        /// </summary>
        /// <key>i</key>
        /// <param></param>
        /// <returns></returns>
        public override void UpdateControl()
        {
            // Any failure here (no remote set, malformed XML, missing LampHours or
            // LampHoursThreshold element) is swallowed, leaving the counter showing its last
            // values rather than raising from a periodic refresh.
            try
            {
                string xml = iRemotePDA.PDAStatusXml;

                XmlDocument statusXmlDoc = new XmlDocument();
                statusXmlDoc.LoadXml(xml);

                XmlNode topXmlNode = statusXmlDoc.DocumentElement;

                // Invariant culture is required because the instrument's status XML always uses
                // '.' as the decimal separator; a culture-specific parse would misread "1500.5" on
                // machines with a comma decimal locale.
                counter.Value = Convert.ToDouble(topXmlNode["LampHours"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                // The threshold is parsed fully before it is assigned, so a bad threshold leaves
                // the old threshold in place even though the value above has already been updated.
                double lampHoursThreshold = Convert.ToDouble(topXmlNode["LampHoursThreshold"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                counter.Threshold = lampHoursThreshold;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gets or sets the IRemotePDA interface.
        /// </summary>
        /// <key>pt</key>
        /// <param></param>
        /// <returns>IRemotePDA</returns>
        public IRemotePDA RemotePDA
        {
            get { return this.iRemotePDA; }
            set { this.iRemotePDA = value; }
        }
    }

}
