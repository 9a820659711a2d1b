using System;
using System.Text;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Defines a class that represents the total sample counter control to be displayed on the operators panel.
    /// </summary>
    public class TotalSamplesCounterControl : PMIUserControl
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public TotalSamplesCounterControl() : base()
        {
            caption.Text = Resources.GetString("SamplesCounter_Caption");
            counter.Units = Resources.GetString("SamplesCounter_Units");
            // The arrow cursor marks this counter as display-only; only the valve cycles counter
            // attaches a click handler.
            counter.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Set by the owner before updates start; InstrumentID reads the server name from it.
        /// </summary>
        ElveZa.Remote.IRemoteCM iRemoteCM = null;
        /// <summary>
        /// Gets or sets the interface pointer exposed by the remote CM server.
        /// </summary>
        public ElveZa.Remote.IRemoteCM RemoteCM
        {
            get { return iRemoteCM; }
            set { iRemoteCM = value; }
        }

        //we know that this is a module so we can do this to save pinging multiple times
        string instrumentID = "";
        /// <summary>
        /// Gets the name of the CM server connected to the counter control.
        /// </summary>
        public string InstrumentID
        {
            get
            {
                // A null interface or a failing Name call is swallowed and returns an empty
                // string, so the next access tries again.
                try
                {
                    // The name is fetched once and cached; an empty cache means "not yet
                    // resolved", so each access retries until a name is returned.
                    if (String.IsNullOrEmpty(instrumentID))
                    {
                        if (iRemoteCM != null)
                            instrumentID = iRemoteCM.Name;
                    }
                }
                catch { }
                return instrumentID;
            }
        }

        /// <summary>
        /// This is the callback function invoked on I.A.I every time a Statusxml is updated.
        /// </summary>
        public override void UpdateControl()
        {
            System.Xml.XmlDocument xmlDoc;
            string status;
            status = InstrumentGlobals<ElveZa.Remote.IRemoteCM>.StatusXml(InstrumentID);
            if (String.IsNullOrEmpty(status))
            {
                counter.Value = 0;
                return;
            }
            xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.LoadXml(status);
            System.Xml.XmlNode xmlNode = xmlDoc.DocumentElement;
            // The viewed column index plus one names the element, so viewed column 0 reads
            // eCord1/eCordState and column 1 reads eCord2.
            System.Xml.XmlNode getNode = xmlNode.SelectSingleNode(string.Format("eCord{0}/eCordState", CMGlobals.GetViewedColumn(InstrumentID) + 1));
            System.Xml.XmlNode getcountNode = xmlNode.SelectSingleNode(string.Format("eCord{0}/SampleCount", CMGlobals.GetViewedColumn(InstrumentID) + 1));
            // A nonzero eCordState shows the column's SampleCount; a zero state forces the counter
            // to 0 instead of reading the count.
            if (status != null && Convert.ToInt32(getNode.InnerText) != 0)
            {
                counter.Value = Convert.ToInt32(getcountNode.InnerText);
            }
            else if (Convert.ToInt32(getNode.InnerText) == 0) //if there is no sampleset this should be zero
            {
                counter.Value = 0;
            }
        }
    }


    /// <summary>
    /// Defines a class that represents the total sample sets counter control to be displayed on the operators panel.
    /// </summary>
    public class TotalSampleSetsCounterControl : PMIUserControl
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public TotalSampleSetsCounterControl(): base()
        {
            caption.Text = Resources.GetString("SampleSetsCounter_Caption");
            counter.Units = Resources.GetString("SampleSetsCounter_Units");
            counter.Cursor = Cursors.Arrow;
        }
        
        /// <summary>
        /// This is the callback function invoked on I.A.I every time a Statusxml is updated.
        /// </summary>
        public override void UpdateControl()
        {
            string status;
            System.Xml.XmlDocument xmlDoc;
            status = InstrumentGlobals<ElveZa.Remote.IRemoteCM>.StatusXml(InstrumentID);
            // An empty status shows 0 without parsing, so this counter resets when no status is
            // available.
            if (!String.IsNullOrEmpty(status))
            {
                xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.LoadXml(status);
                System.Xml.XmlNode xmlNode = xmlDoc.DocumentElement;
                System.Xml.XmlNode getNode = xmlNode.SelectSingleNode(string.Format("eCord{0}/eCordState", CMGlobals.GetViewedColumn(InstrumentID) + 1));
                System.Xml.XmlNode getcountNode = xmlNode.SelectSingleNode(string.Format("eCord{0}/SampleSetCount", CMGlobals.GetViewedColumn(InstrumentID) + 1));
                // Same rule as the samples counter: a nonzero eCordState shows SampleSetCount, and
                // a zero state shows 0.
                if (status != null && Convert.ToInt32(getNode.InnerText) != 0)
                {
                    counter.Value = Convert.ToInt32(getcountNode.InnerText);
                }
                else if (Convert.ToInt32(getNode.InnerText) == 0) //if there is no sampleset this should be zero
                {
                    counter.Value = 0;
                }
            }
            else
            {
                counter.Value = 0;
            }
        }

        ElveZa.Remote.IRemoteCM iRemoteCM = null;
        /// <summary>
        /// This is the property used to get or set the interface pointer exposed by the remote CM server. 
        /// </summary>
        public ElveZa.Remote.IRemoteCM RemoteCM
        {
            get { return iRemoteCM; }
            set { iRemoteCM = value; }
        }

        //we know that this is a module so we can do this to save pinging multiple times
        string instrumentID = "";
        /// <summary>
        /// This is the property is used to get the name of the remote CM server connected to the counter control.
        /// </summary>
        public string InstrumentID
        {
            get
            {
                try
                {
                    if (String.IsNullOrEmpty(instrumentID))
                    {
                        if (iRemoteCM != null)
                            instrumentID = iRemoteCM.Name;
                    }
                }
                catch { }

                return instrumentID;
            }
        }
    }

    /// <summary>
    /// Defines a class that represents the valve cycles counter control to be displayed on the operators panel.
    /// </summary>
    public class ValveCyclesCounterControl : PMIUserControl
    {
        int eCordNumber;
        
        /// <summary>
        /// Default Constructor. Also sets the click event for valve cycles counter.
        /// </summary>
        public ValveCyclesCounterControl()
            : base()
        {
            // The culture is set before the first resource string is read.
            AcquityResources.SetCulture();
            counter.Units = Resources.GetString("ValveCyclesCounter_Units");
            counter.Click += new EventHandler(valveCyclesCount_Click);
            // Left empty on purpose; UpdateControl fills it on the first update, when the RoleID
            // can be read from the server.
            caption.Text = string.Empty;
        }

        /// <summary>
        /// This method is invoked when the Counter value is clicked and displays the 
        /// Set maintenance level form.
        /// </summary>
        /// <param name="sender">Object - 'ValueButton' when the counter value button is clicked.</param>
        /// <param name="e">Class - 'EventArgs'.</param>
        void valveCyclesCount_Click(object sender, EventArgs e)
        {
            IdentityInfo info = Identity.Info();
            SetMaintenanceLevelForm setMaintenanceLevelForm = new SetMaintenanceLevelForm(Resources.GetString("CountersForm_ValveCyclesThreshold"), counter, info, "Preparing_the_System/Column_Considerations/configuring_the_column_injections_maintenance_threshold.htm");
            setMaintenanceLevelForm.Title = Resources.GetString("CountersForm_ValveCyclesTitle");
            // The dialog accepts thresholds from 0 to 1,000,000 cycles.
            setMaintenanceLevelForm.Minimum = .0f;
            setMaintenanceLevelForm.Maximum = 1000000; 
            // Only OK sends the setting to the server; Cancel leaves the threshold unchanged. The
            // displayed threshold changes only when the next status update reads
            // ValveCyclesThreshold back.
            if (setMaintenanceLevelForm.ShowDialog() == DialogResult.OK)
            {
                ElveZa.Remote.IRemoteCM remoteCM = RemoteCM;
                // This is a whole value; no loss in conversion
                remoteCM.SetValveCyclesThreshold((int)setMaintenanceLevelForm.Setting);
            }
        }

        /// <summary>
        /// This is the callback function invoked on I.A.I every time a Statusxml is updated.
        /// </summary>
        public override void UpdateControl()
        {
            // Any exception, such as a null RemoteCM, a missing element or an unparsable number,
            // is swallowed. Any values not yet assigned in this pass keep their previous contents.
            try
            {
              // The caption is built only while empty, so it is set once. When present, the RoleID
              // is placed in front of the resource caption.
              if (String.IsNullOrEmpty(caption.Text)&& String.IsNullOrEmpty(iRemoteCM.RoleID))
                 caption.Text =Resources.GetString("ValveCyclesCounter_Caption");
              else if (String.IsNullOrEmpty(caption.Text))
                 caption.Text = iRemoteCM.RoleID + Resources.GetString("ValveCyclesCounter_Caption");
              string status = InstrumentGlobals<ElveZa.Remote.IRemoteCM>.StatusXml(InstrumentID);
              
              System.Xml.XmlDocument xmlDoc;
              xmlDoc = new System.Xml.XmlDocument();
              xmlDoc.LoadXml(status);
              System.Xml.XmlNode  xmlNode = xmlDoc.DocumentElement;
                
              // Invariant parsing reads the status numbers the same way whatever UI culture is
              // active.
              counter.Value =Convert.ToDouble(xmlNode["ValveCyclesCounter"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
              counter.Threshold = Convert.ToDouble(xmlNode["ValveCyclesThreshold"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            catch (Exception ){ }
        }

        ElveZa.Remote.IRemoteCM iRemoteCM = null;
        /// <summary>
        /// This is the property used to get or set the interface pointer exposed by the remote CM server. 
        /// </summary>
        public ElveZa.Remote.IRemoteCM RemoteCM
        {
            get { return iRemoteCM; }
            set { iRemoteCM = value; }
        }

        //we know that this is a module so we can do this to save pinging multiple times
        string instrumentID = "";
        /// <summary>
        /// Gets the name of the remote CM server connected to the counter control.
        /// </summary>
        public string InstrumentID
        {
            get
            {
                try
                {
                    if (String.IsNullOrEmpty(instrumentID))
                    {
                        if (iRemoteCM != null)
                            instrumentID = iRemoteCM.Name;
                    }
                }
                catch { }

                return instrumentID;
            }
        }

        /// <summary>
        /// Gets or sets the column code number of the remote CM server connected to the counter control.
        /// </summary>
        public int ECordNumber
        {
            get { return eCordNumber; }
            set { eCordNumber = value; }
        }
    }
}
