/*
 * Shows a column's injection count against a maintenance threshold in the counters view. Clicking
 * the counter opens a dialog for a threshold between 0 and 1,000,000 and sends an accepted value
 * to the remote column interface. UpdateControl fetches the column's summary XML from the same
 * interface and copies the total injections and threshold into the counter.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using System.Configuration;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Summary description for ColumnInjectionCountCounterControl.
    /// </summary>
    public class ColumnInjectionCountCounterControl : PMIUserControl
    {
        #region Constructor

        /// <summary>
        /// Used both to write the threshold and to read summary data, each time cast to
        /// IRemoteSmartColumn.
        /// </summary>
        private IRemoteSM iRemoteSM;
        /// <summary>
        /// Constructor for the injectionCountCounterControl class. 
        /// </summary>
        public ColumnInjectionCountCounterControl(IRemoteSM iRemote)
        {
            iRemoteSM = iRemote;

            // The caption and counter controls come from PMIUserControl; only their text and the
            // click handler are set here.
            this.caption.Text = Resources.GetString("InjectionsCounter_Caption");
            this.counter.Units = Resources.GetString("InjectionsCounter_Units");
            this.counter.Click += new EventHandler(injectionCount_Click);
        }
        #endregion
        #region Event Handlers
        private void  injectionCount_Click(object sender, System.EventArgs e)
        {
            SetMaintenanceLevelForm smLevel =
                    new SetMaintenanceLevelForm(Resources.GetString("CountersForm_ColumnTotalInjections"), this.counter, Identity.Info().HelpSubFile, Identity.Info().HelpKeyword("HELP_Counter_Injection"));
            smLevel.Title = Resources.GetString("CountersForm_ColumnTotalInjectionsTitle");
            // The dialog limits the threshold to the range 0 through 1,000,000.
            smLevel.Minimum = 0;
            smLevel.Maximum = 1000000;
            DialogResult qResult = smLevel.ShowDialog();
            // The threshold is sent only when the dialog is accepted with OK and a remote
            // interface exists.
            if (qResult == DialogResult.OK && iRemoteSM != null)
                    ((IRemoteSmartColumn)iRemoteSM).SetSmartColumnInjectionCountThreshold((int)smLevel.Setting);
         
        }
        #endregion
        #region Class Methods
        /// <summary>
        /// Updates the counter control.
        /// </summary>
        public override void UpdateControl()
        {
            // The summary XML is fetched here; parsing is left to the string overload.
            string xmlStatusString = ((IRemoteSmartColumn)iRemoteSM).SmartColumnSummaryData;
            UpdateControl(xmlStatusString);
        }

        /// <summary>
        /// Updates the counter control from an SMF status string.
        /// </summary> 
        /// <param name="statusXml">The XML formatted SMF status string.</param>
        public void UpdateControl(string statusXml)
        {
            // Validate the string.
            if (!string.IsNullOrEmpty(statusXml))
            {
                // A null or empty string leaves the counter unchanged. Otherwise the root must
                // have both child elements. For example, a root holding TotalInjections 120 and
                // InjectCountThreshold 500 sets Value to 120 and Threshold to 500.
                XmlDocument xmlDoc = new XmlDocument();                                // Local XML parser instance.

                // Parse the statusString.
                xmlDoc.LoadXml(statusXml);

                // Navigate to root tag.
                XmlNode rootNode = xmlDoc.DocumentElement;

                // Update the info.
                this.counter.Value = Convert.ToInt32(rootNode["TotalInjections"].InnerText);
                // Both texts must parse as Int32; Convert.ToInt32 throws on non-numeric text.
                int threshold = Convert.ToInt32(rootNode["InjectCountThreshold"].InnerText);
                counter.Threshold = threshold;
            }
        }
        #endregion
    }
}
