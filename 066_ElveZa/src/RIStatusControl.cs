/*
 * Shows the status of a remote RI detector on a panel of labels and buttons, fed by a
 * RealtimeThread. The thread raises RealTimeThreadEvent, whose handler reads the online flag and
 * status XML from the IRemoteRI. It then raises DisplayStatusDataEvent, whose handler parses that
 * XML and updates the offline and exclusive state, the signal value, the polarity and valve
 * labels, and the recycle button's visibility. The isOffline field carries the online state from
 * the first handler to the second. Clicking polarityBox reads a fresh status and passes a polarity
 * flag to RIGlobals.SetPolarity.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;
using AcquityRIServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
    /// <summary>
    /// Utility class to hold the COM objects for a detection module 
    /// to pass between application levels
    /// </summary>
    public interface IServerLib
    {
        IRIDiagnostics IDiag { get; }
        RIServerClass RIServerClass { get; }
        IInstrument IInstr { get; }
        IDetector IDetector { get; }
    }

    public class RIStatusControl : StatusControl, IStatusControl
    {
        private RealtimeThread realtimeThread = null;
        private ElveZa.V140.IdentityInfo identityInfo = V140.Identity.Info();
        private ConsoleLabel label2;
        private ConsoleLabel refractiveIndex;
        private ConsoleLabel labelRIUnits;
        /// <summary>
        /// Written by the fetch handler and read by the display handler, so the display shows the
        /// state from the last poll; starts false.
        /// </summary>
        private bool isOffline = false;
        private ElveZa.Remote.IRemoteRI iRemoteRI;
        /// <summary>
        /// Root element of the most recently displayed status XML.
        /// </summary>
        private XmlNode riRoot;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle buttonPolarity;
        private ConsoleLabel recycleValveBox;
        private ConsoleLabel purgeValveBox;
        private ConsoleLabel recycleValveLabel;
        private ConsoleLabel purgeValveLabel;
        private ConsoleLabel polarityBox;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle recycleButton;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// With no remote and no realtimeThread, nothing polls; the title comes from the RIName
        /// resource.
        /// </summary>
        public RIStatusControl()
        {
            try
            {
                InitializeComponent();
                buttonPolarity.Image = null;

                this.AutoScaleMode = AutoScaleMode.Font;
                label2.Text = Resources.GetString("RIName");
            }
            catch (Exception e) { TraceLog.WriteException(e); }
        }

        public RIStatusControl( IRemoteRI iRemote )
        {
            setupStatusControl(iRemote, false);
        }

        public RIStatusControl(IRemoteRI iRemote, bool longname)
        {
            setupStatusControl(iRemote, longname);
        }

        /// <summary>
        /// Shared by the constructors that take a remote; with a null remote the laid-out title
        /// stays, and each poll marks the control offline.
        /// </summary>
        private void setupStatusControl(IRemoteRI iRemote, bool longname)
        {
            try
            {
                iRemoteRI = iRemote;
                InitializeComponent();
                this.AutoScaleMode = AutoScaleMode.Font;

                if (iRemoteRI != null)
                {
                    label2.Text = iRemoteRI.ProductName;
                }
             
                realtimeThread = new RealtimeThread(this);
                realtimeThread.RealTimeThreadEvent +=
                    new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
                realtimeThread.DisplayStatusDataEvent +=
                    new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            }
            catch (Exception e) { TraceLog.WriteException(e); }
        }
        /// <summary>
        /// Stops updates and detaches both handlers before disposing; removing a freshly created
        /// delegate works because delegates compare equal by target and method. The try lets
        /// disposal go on when realtimeThread is null, as it is after the parameterless
        /// constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                realtimeThread.EnableUpdates = false;
                realtimeThread.RealTimeThreadEvent -=
                    new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
                realtimeThread.DisplayStatusDataEvent -=
                    new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            }
            catch (Exception) { }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fetch step: leaves statusObject null when there is no remote or the call throws, and the
        /// display handler treats null as no new data.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = null;
            try
            {
                if (iRemoteRI != null)
                {
                    isOffline = (!iRemoteRI.IsOnLine);
                    statusObject = iRemoteRI.RIStatusXml;
                }
                else
                {
                    isOffline = true;
                }
            }
            catch (Exception e) { TraceLog.WriteException(e); }
        }

        private void realtimeThread_DisplayStatusDataEvent(Object statusObject)
        {
            try
            {
                // The object is expected to be the status string from the fetch step; any other
                // type throws and is logged.
                string statusXml = (string)statusObject;
                Offline = isOffline;
                // A null status comes from no remote or a failed poll, so the last shown values
                // stay, shown offline when there is no remote.
                if (statusXml == null)
                {
                    return;
                }
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(statusXml);
                riRoot = doc.DocumentElement;

                bool isExclusive = false;
                if (iRemoteRI != null)
                {
                    isExclusive = iRemoteRI.IsExclusive;
                }
                Offline = isOffline;

                // Exclusive is updated only while online, so an offline control keeps its last
                // exclusive value.
                if( !isOffline )
                {
                    Exclusive = isExclusive;
                }

                // *** Recycle Button visibility ***
                bool useRecycleValve = (
                    riRoot["RecycleValveState"].InnerText 
                        == Resources.GetICSEnumeration("tRecycleValveState", "RecycleValveState_1")
                    );
                // The recycle button shows only when the reported RecycleValveState equals the
                // enumeration text looked up from resources.
                recycleButton.Visible = useRecycleValve;

                // *** Initializing state ***
                bool initializing = (
                    riRoot["State"].InnerText == 
                        Resources.GetICSEnumeration("tSystemState","SystemStateInitializing_0")
                    );

                // *** Signal visibility ***
                bool diagnostic = (!initializing);
                // The signal value and units are hidden while the reported State matches the
                // initializing enumeration.
                SetChannelAVisibility(diagnostic);

                refractiveIndex.ConsoleFontStyle = FontStyleType.Identifier;
            
                // A missing element makes the indexer return null and InnerText throw; the catch
                // logs it, and the labels updated after that point keep their old text.
                refractiveIndex.Text = riRoot["RIUSignal"].InnerText;

                polarityBox.Text = riRoot["Polarity"].InnerText;
              
                purgeValveBox.Text = riRoot["PurgeValveState"].InnerText;
                recycleValveBox.Text = riRoot["RecycleValveState"].InnerText;
            }
            catch (Exception e) { TraceLog.WriteException(e); }
        }

        private void SetChannelAVisibility( bool show)
        {
            refractiveIndex.Visible = show;
            labelRIUnits.Visible = show;
        }

        private string getSerialNumberFromID(string inID)
        {
            int pos = inID.IndexOf("#");
            if (pos >= 0)
            {
                return inID.Substring(pos + 1);
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Creates the child labels and buttons, applies resource layout and colours, adds them to
        /// the panel, and wires polarityBox clicks to OnPolarity_Click.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RIStatusControl));
            this.label2 = new ConsoleLabel();
            this.refractiveIndex = new ConsoleLabel();
            this.labelRIUnits = new ConsoleLabel();
            this.buttonPolarity = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.recycleValveBox = new ConsoleLabel();
            this.purgeValveBox = new ConsoleLabel();
            this.recycleValveLabel = new ConsoleLabel();
            this.purgeValveLabel = new ConsoleLabel();
            this.polarityBox = new ConsoleLabel();
            this.recycleButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refractiveIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelRIUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recycleValveBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeValveBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recycleValveLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeValveLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.polarityBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.label2.ConsoleBackStyle = BackgroundStyleType.Workspace;
            this.label2.ConsoleFontStyle = FontStyleType.Label1;
            this.label2.DecimalPlaces = -1;
            this.label2.Exclusive = false;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.label2.Name = "label2";
            this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.label2.Offline = false;
            this.label2.WordWrap = false;
            // 
            // refractiveIndex
            // 
            this.refractiveIndex.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.refractiveIndex.ConsoleBackStyle = BackgroundStyleType.Workspace;
            this.refractiveIndex.ConsoleFontStyle = FontStyleType.Identifier;
            this.refractiveIndex.DecimalPlaces = 3;
            this.refractiveIndex.Exclusive = false;
            resources.ApplyResources(this.refractiveIndex, "refractiveIndex");
            this.refractiveIndex.ForeColor = System.Drawing.Color.Silver;
            this.refractiveIndex.Name = "refractiveIndex";
            this.refractiveIndex.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.refractiveIndex.Offline = true;
            this.refractiveIndex.Tag = "RI";
            this.refractiveIndex.WordWrap = false;
            // 
            // labelRIUnits
            // 
            this.labelRIUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.labelRIUnits.ConsoleBackStyle = BackgroundStyleType.Workspace;
            this.labelRIUnits.ConsoleFontStyle = FontStyleType.DataStatSignal;
            this.labelRIUnits.Cursor = Cursors.Default;
            this.labelRIUnits.DecimalPlaces = -1;
            this.labelRIUnits.Exclusive = false;
            resources.ApplyResources(this.labelRIUnits, "labelRIUnits");
            this.labelRIUnits.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.labelRIUnits.Name = "labelRIUnits";
            this.labelRIUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.labelRIUnits.Offline = false;
            this.labelRIUnits.WordWrap = false;
            // 
            // buttonPolarity
            // 
            resources.ApplyResources(this.buttonPolarity, "buttonPolarity");
            this.buttonPolarity.Name = "buttonPolarity";
            this.buttonPolarity.TabStop = false;
            // 
            // recycleValveBox
            // 
            this.recycleValveBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.recycleValveBox.ConsoleBackStyle = BackgroundStyleType.Workspace;
            this.recycleValveBox.ConsoleFontStyle = FontStyleType.DataStatPositiveLink;
            this.recycleValveBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.recycleValveBox.DecimalPlaces = -1;
            this.recycleValveBox.Exclusive = false;
            resources.ApplyResources(this.recycleValveBox, "recycleValveBox");
            this.recycleValveBox.ForeColor = System.Drawing.Color.Silver;
            this.recycleValveBox.Name = "recycleValveBox";
            this.recycleValveBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.recycleValveBox.Offline = true;
            this.recycleValveBox.WordWrap = false;
            // 
            // purgeValveBox
            // 
            this.purgeValveBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.purgeValveBox.ConsoleBackStyle = BackgroundStyleType.Workspace;
            this.purgeValveBox.ConsoleFontStyle = FontStyleType.DataStatPositiveLink;
            this.purgeValveBox.Cursor = Cursors.Arrow;
            this.purgeValveBox.DecimalPlaces = -1;
            this.purgeValveBox.Exclusive = false;
            resources.ApplyResources(this.purgeValveBox, "purgeValveBox");
            this.purgeValveBox.ForeColor = System.Drawing.Color.Silver;
            this.purgeValveBox.Name = "purgeValveBox";
            this.purgeValveBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.purgeValveBox.Offline = true;
            this.purgeValveBox.WordWrap = false;
            // 
            // recycleValveLabel
            // 
            this.recycleValveLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.recycleValveLabel.ConsoleBackStyle = BackgroundStyleType.Workspace;
            this.recycleValveLabel.ConsoleFontStyle = FontStyleType.DataStatSignalLine;
            this.recycleValveLabel.DecimalPlaces = -1;
            this.recycleValveLabel.Exclusive = false;
            resources.ApplyResources(this.recycleValveLabel, "recycleValveLabel");
            this.recycleValveLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.recycleValveLabel.Name = "recycleValveLabel";
            this.recycleValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.recycleValveLabel.Offline = false;
            this.recycleValveLabel.WordWrap = false;
            // 
            // purgeValveLabel
            // 
            this.purgeValveLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.purgeValveLabel.ConsoleBackStyle = BackgroundStyleType.Workspace;
            this.purgeValveLabel.ConsoleFontStyle = FontStyleType.DataStatSignalLine;
            this.purgeValveLabel.DecimalPlaces = -1;
            this.purgeValveLabel.Exclusive = false;
            resources.ApplyResources(this.purgeValveLabel, "purgeValveLabel");
            this.purgeValveLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.purgeValveLabel.Name = "purgeValveLabel";
            this.purgeValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.purgeValveLabel.Offline = false;
            this.purgeValveLabel.WordWrap = false;
            // 
            // polarityBox
            // 
            this.polarityBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.polarityBox.ConsoleBackStyle = BackgroundStyleType.Workspace;
            this.polarityBox.ConsoleFontStyle = FontStyleType.Click;
            this.polarityBox.Cursor = Cursors.Arrow;
            this.polarityBox.DecimalPlaces = -1;
            this.polarityBox.Exclusive = false;
            resources.ApplyResources(this.polarityBox, "polarityBox");
            this.polarityBox.ForeColor = System.Drawing.Color.Silver;
            this.polarityBox.Name = "polarityBox";
            this.polarityBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.polarityBox.Offline = true;
            this.polarityBox.WordWrap = false;
            this.polarityBox.Click += new EventHandler(this.OnPolarity_Click);
            // 
            // recycleButton
            // 
            this.recycleButton.Image = ((System.Drawing.Image)(resources.GetObject("recycleButton.Image")));
            resources.ApplyResources(this.recycleButton, "recycleButton");
            this.recycleButton.Name = "recycleButton";
            // 
            // RIStatusControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.Controls.Add(this.recycleButton);
            this.Controls.Add(this.recycleValveBox);
            this.Controls.Add(this.purgeValveBox);
            this.Controls.Add(this.recycleValveLabel);
            this.Controls.Add(this.purgeValveLabel);
            this.Controls.Add(this.polarityBox);
            this.Controls.Add(this.buttonPolarity);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.refractiveIndex);
            this.Controls.Add(this.labelRIUnits);
            this.Name = "RIStatusControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refractiveIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelRIUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recycleValveBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeValveBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recycleValveLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeValveLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.polarityBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }				                                


        /// <summary>
        /// Asks realtimeThread for a one-shot update; realtimeThread exists only when a constructor
        /// taking a remote ran.
        /// </summary>
        public void UpdateControl()
        {
            realtimeThread.OneShotUpdate();
        }

        /// <summary>
        /// Property for the text to display when the maintenance
        /// threshold is exceeded.
        /// </summary>
        public string MaintenanceThresholdExceededText
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Property for the rank of the status control
        /// </summary>
        public int SystemRank
        {
            get { return 20; }
        }

        public void ShowInstDialog(string name, string inputXml, out string outputXml)
        {
            outputXml = null;
        }


        /// <summary>
        /// Reads a fresh status rather than the cached riRoot, sets polNon true when the reported
        /// polarity differs from the NegativePolarity_0 enumeration text, and passes that flag with
        /// the remote to RIGlobals.SetPolarity. Without a remote it does nothing, and any failure
        /// is logged.
        /// </summary>
        protected void SetPolarity()
        {
            // Set polarity.
            //--------------
            try
            {
                if (iRemoteRI != null)
                {
                    string statusXmlString = iRemoteRI.RIStatusXml;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(statusXmlString);
                    XmlNode tempRIRoot = xmlDoc.DocumentElement;

                    bool polNon = ((tempRIRoot["Polarity"].InnerText) !=
                                    Resources.GetICSEnumeration("tPolarity", "NegativePolarity_0"));
                    RIGlobals.SetPolarity(iRemoteRI, polNon);                                        
                }
            }
            catch (Exception e) { TraceLog.WriteException(e); }        
        }

        private void OnPolarity_Click(object sender, EventArgs e)
        {
            SetPolarity();
        }
    }
}
