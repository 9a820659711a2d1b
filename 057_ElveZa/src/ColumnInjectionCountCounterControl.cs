/*
 * Shows the injection count of one eCord's column against its threshold, and lets the user change
 * the threshold. A timer calls the parameterless UpdateControl, which fetches the instrument's
 * status XML and passes it to UpdateControl(string); that sets the caption once and copies the
 * count and threshold into the counter. Clicking the counter opens a dialog limited to 0 through
 * 1,000,000 and sends an accepted value to the device for the current eCord. RemoteCM must be set
 * for InstrumentID, the caption and the click to work. ECordNumber picks the eCord, and setting it
 * also enables the counter when that eCord's state is nonzero.
 */
namespace ElveZa
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Text;
	using System.Windows.Forms;
	using System.Xml;
    using ElveZa.Remote;

	/// <summary>
	/// Counter control showing the column injection count.
	/// </summary>
	public class ColumnInjectionCountCounterControl : PMIUserControl
	{
        /// <summary>
        /// Interface for Remote calls to the server.
        /// </summary>
        private IRemoteCM iRemoteCM = null;
        /// <summary>
        /// Starts at -1, so the first assignment of any valid index, including 0, counts as a
        /// change in the ECordNumber setter.
        /// </summary>
        private Int32 eCordNumber = -1;
        private string instrumentID = "";

		/// <summary>
		/// Default Windows Form Designer constructor.
		/// </summary>
		public ColumnInjectionCountCounterControl()
		{
            AcquityResources.SetCulture();
            //
            // Build the form
            //
            counter.Units = Resources.GetString("InjectionsCounter_Units");
			// Clicking the counter opens the threshold dialog.
			counter.Click += new EventHandler(injectionCount_Click);
            caption.Text = string.Empty;
        }

        private void injectionCount_Click(object sender, EventArgs e)
        {
            //
            // remind the user about the limits
            //
            IdentityInfo id = Identity.Info();
            SetMaintenanceLevelForm f = new SetMaintenanceLevelForm(Resources.GetString("CountersForm_ColumnTotalInjections"),
                counter, "", "planning_system_maintenance/monitoring_counters_to_plan_system_maintenance.htm");

            f.Title = Resources.GetString("CountersForm_ColumnTotalInjectionsTitle");
            f.Minimum = 0.0f;
            f.Maximum = 1000000;
            if (f.ShowDialog() == DialogResult.OK)
            {
                // RemoteCM must be set before a click; the threshold is sent through it.
                IRemoteCMEcord remoteEcord = this.RemoteCM;
                remoteEcord.SetSmartColumnInjectionCountThreshold(eCordNumber, (Int32)f.Setting);
            }
        }

		/// <summary>
		/// Update the control (for formatting).
		/// </summary>
		public void UpdateControl(String statusXml)
		{
            // Sets the caption only while it is empty, prefixing RoleID when there is one; any
            // exception (bad XML, null RemoteCM, unparsable number) is swallowed and leaves the
            // counter unchanged.
            try
			{
                //set caption only first time                
                    if (string.IsNullOrEmpty(caption.Text) && string.IsNullOrEmpty(iRemoteCM.RoleID))
                        caption.Text = string.Format( Resources.GetString("InjectionsCounter_Caption") ,CMGlobals.ECordName(InstrumentID, eCordNumber));
                    else if (string.IsNullOrEmpty(caption.Text))
                        caption.Text = iRemoteCM.RoleID + string.Format( Resources.GetString("InjectionsCounter_Caption") ,CMGlobals.ECordName(InstrumentID, eCordNumber));
                
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities in the status XML are not fetched.
				doc.XmlResolver = null;
				doc.LoadXml(statusXml);
				XmlNode documentElement = doc.DocumentElement;

                // Element names are one-based: ECordNumber 0 reads eCord1/ColumnInjectionCount.
                XmlNode injectionCount = documentElement.SelectSingleNode(string.Format("eCord{0}/ColumnInjectionCount",eCordNumber + 1));
                XmlNode injectionCountThreshold = documentElement.SelectSingleNode(string.Format("eCord{0}/ColumnInjectionCountThreshold", eCordNumber + 1));
                
                // If either node is missing, both values drop to 0 rather than keeping stale
                // numbers.
                if (injectionCount != null && injectionCountThreshold != null)
				{
					// Invariant culture makes "1234.5" parse the same under any locale.
					counter.Value = Convert.ToDouble(injectionCount.InnerText,System.Globalization.NumberFormatInfo.InvariantInfo);
                    counter.Threshold = Convert.ToDouble(injectionCountThreshold.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                }
				else
				{
					counter.Value = 0;
                    counter.Threshold = 0;
                }
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Update the values, called on a timer.
		/// </summary>
		public override void UpdateControl()
		{
            UpdateControl(InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentID));
		}

		#region Properties

        public string InstrumentID
        {
            get
            {
                try
                {
                    // The name is read from RemoteCM once and cached; until RemoteCM is set this
                    // returns an empty string.
                    if (string.IsNullOrEmpty(instrumentID))
                    {
                        if (iRemoteCM != null)
                            instrumentID = iRemoteCM.Name;
                    }
                }
                catch
                {
                }

                return instrumentID;
            }
        }

        
        /// <summary>
        /// Remote access to the device.
        /// </summary>
        public IRemoteCM RemoteCM
        {
            get { return iRemoteCM; }
            set { iRemoteCM = value; }
        }

        /// <summary>
        /// ECord number (zero based).
        /// </summary>
        public Int32 ECordNumber
        {
            get { return eCordNumber; }
            set
            {
                //
                // Just to make sure
                //
                try
                {
                    // Reassigning the same number does nothing.
                    if (eCordNumber != value)
                    {
                        // The index is stored before the status read, so it stays even if the read
                        // below fails.
                        eCordNumber = value;

                        string strXml = InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentID);

                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(strXml);
                        XmlNode documentElement = doc.DocumentElement;

                        // Uses the same one-based naming as UpdateControl.
                        XmlNode ecordState = documentElement.SelectSingleNode(string.Format("eCord{0}/eCordState", eCordNumber + 1));

                        // A nonzero state enables the counter; a zero state never disables it. A
                        // missing node throws and is swallowed.
                        if ((Convert.ToInt32(ecordState.InnerText)) != 0)
                        {
                            ((counter)).Enabled = true;
                        }
                    }
                }
                
                catch (Exception)
                {
                }
            }
        }

		#endregion
	}
}
