/*
 * Shows the lamp-hours counter for a PDA and lets the user change its maintenance threshold.
 * UpdateControl fetches the instrument's status XML through InstrumentGlobals by InstrumentID and
 * copies LampHours and LampHoursThreshold into the counter. Clicking the counter opens a dialog
 * whose result is sent to the remote PDA. InstrumentID is taken from the RemotePDA property, so
 * RemotePDA has to be set before updates or clicks can reach an instrument.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;

namespace ElveZa
{
    public class PDALampCounterControl : PMIUserControl
    {
        #region Instance Variables

        /// <summary>
        /// Set through RemotePDA; it supplies the instrument name and receives the new threshold.
        /// </summary>
        private Remote.IRemotePDA iRemotePDA;
        private IdentityInfo identityInfo = Identity.Info();
        /// <summary>
        /// Filled from the remote PDA's Name on the first successful read of InstrumentID and kept
        /// afterwards.
        /// </summary>
        private string instrumentID = "";

        #endregion

        #region Constructors

        public PDALampCounterControl()
        {
            this.caption.Text = Resources.GetString("PDALampCounter_Caption");
            this.counter.Units = Resources.GetString("PDALampCounter_Units");
            this.counter.Click += new System.EventHandler(this.lampCounter_Click);
        }
        
        #endregion

        #region Public Interface

        public override void UpdateControl()
        {
            /*
             * <IsExclusive>false</IsExclusive>
             * <LampHours>51.433333</LampHours>
             * <LampHoursThreshold>1500</LampHoursThreshold>
             * <Lamp>LampOn_3</Lamp>
             */
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                string instStatus = InstrumentGlobals<Remote.IRemotePDA>.StatusXml(this.InstrumentID);
                xmlDoc.LoadXml(instStatus);
                
                XmlNode XmlStatusRoot = xmlDoc.DocumentElement;

                // Parsed with invariant culture so a dot decimal value such as 51.433333 reads the
                // same under any locale.
                double lampHours = Convert.ToDouble(XmlStatusRoot["LampHours"].InnerText, NumberFormatInfo.InvariantInfo);

                // Update "Float" type counter caption and value.
                this.counter.Value = lampHours;

                // Update "Float" type counter with current threshold.
                double threshold = Convert.ToDouble(XmlStatusRoot["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
                // Any load or parse failure is ignored; if LampHours parses but the threshold does
                // not, the value is updated and the previous threshold stays.
                this.counter.Threshold = threshold;
            }
            catch (Exception)
            {
            }
        }        

        public string InstrumentID
        {
            get
            {
                try
                {
                    // The lookup repeats only while the ID is empty, so a Name read that throws
                    // leaves it empty and is tried again on the next access.
                    if (string.IsNullOrEmpty(instrumentID) && null != iRemotePDA)
                    {
                        instrumentID = iRemotePDA.Name;
                    }
                }
                catch
                {
                }
                return instrumentID;
            }
        }

        #endregion

        #region Event Handlers

        private void lampCounter_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetMaintenanceLevelForm maintForm = new SetMaintenanceLevelForm(Resources.GetString("LampCounter_Prompt"), this.counter, identityInfo, "Configuring_The_Lamp_Life_Maintenance_Threshold");
                maintForm.Title = Resources.GetString("LampCounter_Caption");

                // Set minimum and maximum values.
                maintForm.Minimum = 0;
                // The dialog limits the threshold to between 0 and 50000.
                maintForm.Maximum = 50000;

                if (maintForm.ShowDialog() == DialogResult.OK)
                {
                    // The setting is cast to int before being sent; if no remote PDA is assigned
                    // or the call fails, the exception is logged.
                    int result = (int)maintForm.Setting;
                    iRemotePDA.SetLampHoursThreshold(result);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }        
        #endregion

        #region Properties

        public ElveZa.Remote.IRemotePDA RemotePDA
        {
            get
            {
                return iRemotePDA;
            }
            set
            {
                iRemotePDA = value;
            }
        }

        #endregion
    }
}
