/*
 * Shows an RI instrument's auto-zero offset, polled in real time, and logs the offset seen before
 * a reset once the dialog is closed with Cancel. With the remote-interface constructor, a
 * RealtimeThread calls GetStatusThread to fetch status XML and DisplayStatusData to read its
 * AutoZeroOffset element into a label. Activation turns polling on and swaps in this dialog's F1
 * help target; deactivation turns polling off and restores the saved one. The reset button sets a
 * flag and calls CancelAutoZero on the remote, and the Cancel handler turns the first offset shown
 * into an XML diagnostic record that XmlToText can later render as text.
 */
namespace ElveZa
{
    #region Using
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml;
    using System.Text;
    using ElveZa.Remote;
    #endregion
    
    #region Attributes
    // Keeps the form hidden from COM clients.
    [System.Runtime.InteropServices.ComVisible(false)]
    #endregion

    /// <summary>
    /// Class RIAutoZeroOffset
    /// </summary>
    public class RIAutoZeroOffset : ConsoleForm
    {
        #region private:
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private RealtimeThread realtimeThread;
        private System.ComponentModel.Container components = null;
        private ConsoleLabel RIValueLabel;
        private ConsoleLabel labelA;
        private ConsoleLabel uRIUnitsLabel;
        private ConsoleButton resetOffsetButton;
        private ConsoleButton cancelButton;
        /// <summary>
        /// Stays null with the parameterless constructor, in which case GetStatusThread yields no
        /// status.
        /// </summary>
        private ElveZa.Remote.IRemoteRI iRemoteRI = null;
        /// <summary>
        /// Empty until the first status arrives; set once and then kept, so it holds the offset
        /// shown before any reset.
        /// </summary>
        private string initialOffset = "";
        /// <summary>
        /// Set by the reset button; the Cancel handler writes a log record only when it is true.
        /// </summary>
        private bool hasBeenReset = false;
        /// <summary>
        /// Help file and keyword that were active before this dialog was activated, saved so
        /// deactivation can restore them.
        /// </summary>
        private string helpFilename;
        private string helpKeyword;
        private IdentityInfo identityInfo = Identity.Info();
        #endregion
        


        #region public:
         
        /// <summary>
        /// Constructor
        /// </summary>
        public RIAutoZeroOffset()
        {
        	try
        	{
            
            // Builds the controls only; no remote interface or polling thread is set up, so
            // realtimeThread stays null.
            InitializeComponent();

        	}
        	catch(Exception exception)
        	{
            TraceLog.WriteException(exception);
        	}
        }

        /// <summary>
        /// Constructor with IRemote
        /// </summary>
        /// <param name="iRemote">remote RI interface</param>
        public RIAutoZeroOffset(ElveZa.Remote.IRemoteRI iRemote)
        {
            try
            {
                InitializeComponent();

                this.AutoScaleMode = AutoScaleMode.Font;

                iRemoteRI = iRemote;

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.GeneralPage);
                
                // The thread raises RealTimeThreadEvent to get a status object from
                // GetStatusThread and DisplayStatusDataEvent to pass that object to
                // DisplayStatusData.
                this.realtimeThread = new RealtimeThread(this);
                this.realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.GetStatusThread);
                this.realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.DisplayStatusData);
                
            }
            catch (Exception)
            {
            }
        }


        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        	try
        	{
            // Polling is stopped and both handlers are removed before the base form is disposed.
            // Removal works with new delegate instances because delegates compare equal by target
            // and method.
            this.realtimeThread.EnableUpdates = false;
            this.realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(this.DisplayStatusData);
            this.realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(this.GetStatusThread);
            
            if( disposing )
            {
                if (components != null)                     
                    components.Dispose();                   
            }
            base.Dispose( disposing );

        	}
        	catch(Exception)
        	{
        	}
        }
        #endregion
        

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RIAutoZeroOffset));
            this.resetOffsetButton = new ElveZa.ConsoleButton();
            this.cancelButton = new ElveZa.ConsoleButton();
            this.labelA = new ElveZa.ConsoleLabel();
            this.RIValueLabel = new ElveZa.ConsoleLabel();
            this.uRIUnitsLabel = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.resetOffsetButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RIValueLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uRIUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // resetOffsetButton
            // 
            resources.ApplyResources(this.resetOffsetButton, "resetOffsetButton");
            this.resetOffsetButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resetOffsetButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this.resetOffsetButton.ConsoleFontStyle = ElveZa.FontStyleType.C10;
            this.resetOffsetButton.Exclusive = false;
            this.resetOffsetButton.ForeColor = System.Drawing.Color.Black;
            this.resetOffsetButton.HasError = false;
            this.resetOffsetButton.Name = "resetOffsetButton";
            this.resetOffsetButton.Offline = false;
            this.resetOffsetButton.ToolTip = "";
            this.resetOffsetButton.UseVisualStyleBackColor = false;
            this.resetOffsetButton.Click += new System.EventHandler(this.resetOffsetButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.C10;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // labelA
            // 
            this.labelA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.labelA.ConsoleBackStyle = ElveZa.BackgroundStyleType.GeneralPage;
            this.labelA.ConsoleFontStyle = ElveZa.FontStyleType.ReadOnlyText;
            this.labelA.DecimalPlaces = 1;
            this.labelA.Exclusive = false;
            resources.ApplyResources(this.labelA, "labelA");
            this.labelA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.labelA.Name = "labelA";
            this.labelA.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.toStringConversion;
            this.labelA.Offline = false;
            this.labelA.WordWrap = false;
            // 
            // RIValueLabel
            // 
            this.RIValueLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.RIValueLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.GeneralPage;
            this.RIValueLabel.ConsoleFontStyle = ElveZa.FontStyleType.C7;
            this.RIValueLabel.DecimalPlaces = 3;
            this.RIValueLabel.Exclusive = false;
            resources.ApplyResources(this.RIValueLabel, "RIValueLabel");
            this.RIValueLabel.ForeColor = System.Drawing.Color.Navy;
            this.RIValueLabel.Name = "RIValueLabel";
            this.RIValueLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.toStringConversion;
            this.RIValueLabel.Offline = false;
            this.RIValueLabel.WordWrap = false;
            // 
            // uRIUnitsLabel
            // 
            this.uRIUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.uRIUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.GeneralPage;
            this.uRIUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.EditText;
            this.uRIUnitsLabel.DecimalPlaces = 1;
            this.uRIUnitsLabel.Exclusive = false;
            resources.ApplyResources(this.uRIUnitsLabel, "uRIUnitsLabel");
            this.uRIUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.uRIUnitsLabel.Name = "uRIUnitsLabel";
            this.uRIUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.toStringConversion;
            this.uRIUnitsLabel.Offline = false;
            this.uRIUnitsLabel.WordWrap = false;
            // 
            // RIAutoZeroOffset
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.CancelButton = this.cancelButton;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.uRIUnitsLabel);
            this.Controls.Add(this.RIValueLabel);
            this.Controls.Add(this.labelA);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.resetOffsetButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RIAutoZeroOffset";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Deactivate += new System.EventHandler(this.RIAutoZeroOffsets_Deactivate);
            this.Activated += new System.EventHandler(this.RIAutoZeroOffsets_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.resetOffsetButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RIValueLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uRIUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Event handler for the clicking of the resetOffsetButton
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void resetOffsetButton_Click(object sender, System.EventArgs e)
        {
            // The flag is set before the remote call, so a later Cancel logs the offset captured
            // before this reset.
            hasBeenReset = true;
            iRemoteRI.CancelAutoZero();
        }

        /// <summary>
        /// Event handler for activation of the dialog.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void RIAutoZeroOffsets_Activated(object sender, EventArgs e)
        {
            // Status is polled only while the dialog is the active window.
            this.realtimeThread.EnableUpdates = true;

            // The current help id is saved before it is replaced, so Deactivate can put it back.
            F1HelpFilter.GetHelpID(ref helpFilename, ref helpKeyword);
            F1HelpFilter.SetHelpID(this, "", identityInfo.HelpSubFile + ".chm::"
                                          + identityInfo.HelpKeyword("auto_zero_offset_reset"),
                                            identityInfo.HelpFile + ".chm");
        }

        /// <summary>
        /// Event handler for deactivation of the dialog.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void RIAutoZeroOffsets_Deactivate(object sender, EventArgs e)
        {
            this.realtimeThread.EnableUpdates = false;

            // restore help id to that of main panel
            F1HelpFilter.SetPreviousHelpID(helpFilename, helpKeyword);
        }

        /// <summary>
        /// Get status from RI Instrument to update GUI
        /// </summary>
        /// <param name="statusObject">status XML string</param>
        private void GetStatusThread(out object statusObject)
        {
            // A null result tells DisplayStatusData to skip this cycle, for example when there is
            // no remote interface or the read throws.
            statusObject = null;

            try
            {
                if (iRemoteRI != null)
                {
                	String outer = iRemoteRI.RIStatusXml;
                	statusObject = outer;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Display data in GUI control
        /// </summary>
        /// <param name="oStatusXml">status XML string</param>
        private void DisplayStatusData(object oStatusXml)
        {
            try
            {
                if (oStatusXml != null)
                {
                    // get status XML
                    string strStatusXML = (string)oStatusXml;
                    // load xml
                    XmlDocument xmlDocument = new XmlDocument();
                    // Malformed XML throws here; the exception is traced and the label keeps its
                    // previous text.
                    xmlDocument.LoadXml(strStatusXML);

                    // StatusItem element
                    XmlNode rootNode = xmlDocument.DocumentElement;
                    // If the root has no AutoZeroOffset child, the indexer returns null, the
                    // access throws, and the exception is caught below.
                    RIValueLabel.Text = rootNode["AutoZeroOffset"].InnerText;
                    // Example: a first status of 0.012 is stored; a later 0.000 after a reset only
                    // updates the label. An empty first value leaves initialOffset empty, so the
                    // next value is captured.
                    if (string.IsNullOrEmpty(initialOffset))
                    {
                        initialOffset = RIValueLabel.Text;
                    }
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// The button also carries DialogResult.Cancel, so the dialog closes; this handler only
        /// decides whether to log.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Log the previous offset once the auto zero offset has been reset.
                if (hasBeenReset)
                {
                    // create dynamic root element
                    string outermxlName = "AcquityRIAutoZeroOffsetResult";
                    // The fixed root name is used when identity information is missing or not
                    // valid.
                    if (identityInfo != null && identityInfo.IsValid)
                    {
                        outermxlName = identityInfo.RootElement("AutoZeroOffsetResult");
                    }

                    // create empty document
                    XmlDocument xmlDocument = new XmlDocument();

                    // create root element
                    XmlElement rootElement = xmlDocument.CreateElement(outermxlName);
                    xmlDocument.AppendChild(rootElement);

                    // create PreviousOffset child element
                    XmlElement previousOffset = xmlDocument.CreateElement("PreviousOffset");
                    // Still empty if no status had arrived before the reset.
                    previousOffset.InnerText = initialOffset;
                    rootElement.AppendChild(previousOffset);

                    // FirstChild is the root element, since no XML declaration was added, so only
                    // the result element is logged with the RI name under the function-name
                    // resource.
                    LogWriter lw = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());
                    lw.Diagnostic(Resources.GetString("RIAutoZeroOffset_FunctionName"),
                            iRemoteRI.RIName, xmlDocument.FirstChild.OuterXml);
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Renders a logged result record as readable text using resource format strings; on any
        /// failure it returns the input XML unchanged.
        /// </summary>
        public static string XmlToText(string xmlIn)
        {
            try
            {
                string functionName = Resources.GetString("RIAutoZeroOffset_FunctionName");
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(xmlIn);
                XmlNode rootNode = xmlDocument.DocumentElement;
                StringBuilder sb = new StringBuilder();

                // The function name, then the previous offset and its unit text, are passed as
                // arguments to the two format resources and appended in that order.
                sb.AppendFormat(Resources.GetString("RI_Results"), functionName);
                sb.AppendFormat(Resources.GetString("RI_PreviousOffset"),
                            rootNode["PreviousOffset"].InnerText,
                            Resources.GetString("uRIUnits"));
                return sb.ToString();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
            // Reached only after an exception, for example malformed XML or a missing
            // PreviousOffset element.
            return xmlIn;
        }
    }
}
