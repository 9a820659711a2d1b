using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// The column module valve's cycle counter on the maintenance counters page: the count and its threshold from
    /// the sample manager's status (ColumnModuleValveCycleCounter, ColumnModuleValveCycleCounterThreshold); a click
    /// sets the threshold, as the injections counter (SMInjectionsCounterControl) does.
    /// </summary>
    public class ColumnModuleValveCyclesCounter : PMIUserControl
    {
        IRemoteSM iRemoteSM = null;

        public ColumnModuleValveCyclesCounter()
        {
            caption.Text = Resources.GetString("ValveCyclesCounter_Caption");
            counter.Units = Resources.GetString("ValveCyclesCounter_Units");
            counter.Click += new EventHandler(counter_Click);
        }

        void counter_Click(object sender, EventArgs e)
        {
            string prompt = string.Format(Resources.GetString("Prompt_ValveCycles"), Resources.GetString("InstrumentName"));
            SetMaintenanceLevelForm form = new SetMaintenanceLevelForm(prompt, counter, Identity.Info(), "HelpID_Counter_ValveCycles");
            form.Title = string.Format(Resources.GetString("Caption_ValveCycles"), Resources.GetString("InstrumentName"));
            form.Minimum = 0.0f;
            form.Maximum = 1000000.0f;
            if (form.ShowDialog() == DialogResult.OK)
                iRemoteSM.SetColumnModuleValveCyclesThreshold((int)form.Setting);
        }

        /// <summary>
        /// A missing element or a value that does not parse keeps the values shown.
        /// </summary>
        public override void UpdateControl()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(iRemoteSM.AutosamplerStatusXml);
                XmlNode root = doc.DocumentElement;
                counter.Value = Convert.ToInt32(root["ColumnModuleValveCycleCounter"].InnerText, CultureInfo.InvariantCulture);
                counter.Threshold = Convert.ToInt32(root["ColumnModuleValveCycleCounterThreshold"].InnerText, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }
        }

        public IRemoteSM RemoteSM
        {
            get { return iRemoteSM; }
            set { iRemoteSM = value; }
        }
    }
}
