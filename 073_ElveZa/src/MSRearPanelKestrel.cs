/*
 * Shows a live contact-closure status screen for the rear panel. The constructor sets the
 * GasSelectA and GasSelectB switches off through the remote interface and wires a RealtimeThread.
 * That thread's RealTimeThreadEvent pulls status XML from the remote, and its
 * DisplayStatusDataEvent parses that XML into the acquiring flag and two digital-input images.
 * Updates and the help topic are switched on when the form is activated and switched off when it
 * is deactivated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using IRemoteMS = ElveZa.Remote.IRemoteMS;
using MSSwitches = ElveZa.Remote.MSSwitches;


namespace ElveZa
{
    /// <summary>
    /// An instance of MSRearPanelKestrel represents a rear panel contact closure status screen.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class MSRearPanelKestrel : ConsoleForm
    {
        #region Protected Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Updates are stopped and both handlers unhooked before the components are disposed,
            // so a late status callback cannot reach disposed image lists. Unsubscribing with new
            // delegate instances works because delegates compare equal by target and method.
            realtimeThread.EnableUpdates = false;

            realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private Members

        /// <summary>
        /// This can be null; every use checks for null first, so the screen then shows no status
        /// and sets no switches.
        /// </summary>
        private readonly IRemoteMS iRemoteMS;
        private readonly RealtimeThread realtimeThread;

        /// <summary>
        /// Holds the help file and keyword that were active before this screen took over F1 help,
        /// so Deactivate can restore them.
        /// </summary>
        private string filename;
        private string keyword;

        #endregion

        #region Private Controls

        private ImageList ContactClosureImages;
        private System.ComponentModel.IContainer components;
        private ImageList inputImages;
        private ConsoleButton closeButton;
        private ConsoleLabel connect2Label;
        private PictureBox eventIn1Image;
        private PictureBox imgRearPanelLayout;
        private PictureBox eventIn2Image;
        #endregion
        #region public methods
        /// <summary>
        /// MSRearPanelKestrel class constructor.
        /// </summary>
        public MSRearPanelKestrel(IRemoteMS iRemote)
        {
            InitializeComponent();
            // Must be assigned before the OnClickSwitch calls below, or they would see null and do
            // nothing.
            iRemoteMS = iRemote;

            OnClickSwitch(false, MSSwitches.GasSelectA);
            OnClickSwitch(false, MSSwitches.GasSelectB);

            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Third);

            //  Create and start a realtime thread for this screen.
            realtimeThread = new RealtimeThread(this);
            realtimeThread.DisplayStatusDataEvent += realtimeThread_DisplayStatusDataEvent;
            realtimeThread.RealTimeThreadEvent += realtimeThread_RealTimeThreadEvent;
        }
        
        #endregion
        #region Private methods

        private void ContactScreenOKButton_Click(object sender, EventArgs e)
        {
            Close();
        } // end OK button clicked

        private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            try
            {
                if (oStatusXml != null)
                {
                    // A parse failure or a missing element (stat[...] returns null) throws, which
                    // the catch logs, and the rest of this update is skipped.
                    string status = (string)oStatusXml;
                    var val = new XmlDocument();
                    val.LoadXml(status);

                    XmlNode stat = val.DocumentElement;
                    // The match is exact and case-sensitive, so "True" or "1" count as not
                    // acquiring.
                    MSGlobals.isAcquiring = (("true" == stat["ACQUIRING"].InnerText));
                    Exclusive = MSGlobals.isAcquiring;

                    // While acquiring, the input images are disabled and the form is marked
                    // Exclusive.
                    bool enabled = !MSGlobals.isAcquiring;
                    eventIn1Image.Enabled = enabled;
                    eventIn2Image.Enabled = enabled;
                    // The status text is read as an invariant-culture number and any positive
                    // value picks image 1: "1" or "0.5" gives 1, while "0" or "-1" gives 0.
                    eventIn1Image.Image = inputImages.Images[Convert.ToDouble(stat["DIGITAL_INPUT_1_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) > 0 ? 1 : 0];
                    eventIn2Image.Image = inputImages.Images[Convert.ToDouble(stat["DIGITAL_INPUT_2_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) > 0 ? 1 : 0];
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        private void OnClickSwitch(bool val, MSSwitches sw)
        {
            // With no remote, switch changes are silently ignored.
            if (iRemoteMS != null)
            {
                iRemoteMS.SetSwitchState(sw, val);
            }
        }

        private void MSRearPanelVulcan_Activated(object sender, EventArgs e)
        {
            //  Start updating messages on this screen.
            realtimeThread.EnableUpdates = true;

            // The current help topic is saved before this screen's topic is set, and Deactivate
            // restores it, so these two calls must stay in this order.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("TroubleShoot_RearPanelConnections"), MSGlobals.HelpFileChm());

        }

        private void MSRearPanelVulcan_Deactivate(object sender, EventArgs e)
        {
            //  Stop updating messages and restore the previous help topic.
            realtimeThread.EnableUpdates = false;

            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }

        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            // A null result when there is no remote is ignored by the display handler.
            statusObject = null;
            if (iRemoteMS != null)
            {
                string status = iRemoteMS.MSStatusXml;
                statusObject = status;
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSRearPanelKestrel));
            closeButton = new ElveZa.ConsoleButton();
            ContactClosureImages = new System.Windows.Forms.ImageList(components);
            connect2Label = new ElveZa.ConsoleLabel();
            inputImages = new System.Windows.Forms.ImageList(components);
            eventIn1Image = new System.Windows.Forms.PictureBox();
            eventIn2Image = new System.Windows.Forms.PictureBox();
            imgRearPanelLayout = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)closeButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)connect2Label).BeginInit();
            ((System.ComponentModel.ISupportInitialize)eventIn1Image).BeginInit();
            ((System.ComponentModel.ISupportInitialize)eventIn2Image).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgRearPanelLayout).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // closeButton
            // 
            resources.ApplyResources(closeButton, "closeButton");
            closeButton.BackColor = System.Drawing.Color.GreenYellow;
            closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            closeButton.ConsoleFontStyle = ElveZa.FontStyleType.Transparent;
            closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            closeButton.Exclusive = false;
            closeButton.ForeColor = System.Drawing.Color.Black;
            closeButton.HasError = false;
            closeButton.Name = "closeButton";
            closeButton.Offline = false;
            closeButton.ToolTip = "";
            closeButton.UseVisualStyleBackColor = false;
            closeButton.Click += new System.EventHandler(ContactScreenOKButton_Click);
            // 
            // ContactClosureImages
            // 
            ContactClosureImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ContactClosureImages.ImageStream");
            MSImages.AddBlanks(ContactClosureImages, 2);  // its images are absent: blank placeholders
            ContactClosureImages.TransparentColor = System.Drawing.Color.Transparent;
            ContactClosureImages.Images.SetKeyName(0, "");
            ContactClosureImages.Images.SetKeyName(1, "");
            // 
            // connect2Label
            // 
            connect2Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            connect2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.Third;
            connect2Label.ConsoleFontStyle = ElveZa.FontStyleType.SubHeader;
            connect2Label.DecimalPlaces = -1;
            connect2Label.Exclusive = false;
            resources.ApplyResources(connect2Label, "connect2Label");
            connect2Label.ForeColor = System.Drawing.Color.Navy;
            connect2Label.Name = "connect2Label";
            connect2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            connect2Label.Offline = false;
            connect2Label.WordWrap = false;
            // 
            // inputImages
            // 
            inputImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("inputImages.ImageStream");
            MSImages.AddBlanks(inputImages, 2);  // its images are absent: blank placeholders
            inputImages.TransparentColor = System.Drawing.Color.Transparent;
            inputImages.Images.SetKeyName(0, "");
            inputImages.Images.SetKeyName(1, "");
            // 
            // eventIn1Image
            // 
            resources.ApplyResources(eventIn1Image, "eventIn1Image");
            eventIn1Image.Name = "eventIn1Image";
            eventIn1Image.TabStop = false;
            // 
            // eventIn2Image
            // 
            resources.ApplyResources(eventIn2Image, "eventIn2Image");
            eventIn2Image.Name = "eventIn2Image";
            eventIn2Image.TabStop = false;
            // 
            // imgRearPanelLayout
            // 
            resources.ApplyResources(imgRearPanelLayout, "imgRearPanelLayout");
            imgRearPanelLayout.Name = "imgRearPanelLayout";
            imgRearPanelLayout.TabStop = false;
            // 
            // MSRearPanelKestrel
            // 
            resources.ApplyResources(this, "$this");
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            CancelButton = closeButton;
            ControlBox = false;
            Controls.Add(eventIn2Image);
            Controls.Add(eventIn1Image);
            Controls.Add(connect2Label);
            Controls.Add(closeButton);
            Controls.Add(imgRearPanelLayout);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MSRearPanelKestrel";
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Deactivate += new System.EventHandler(MSRearPanelVulcan_Deactivate);
            Activated += new System.EventHandler(MSRearPanelVulcan_Activated);
            ((System.ComponentModel.ISupportInitialize)closeButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)connect2Label).EndInit();
            ((System.ComponentModel.ISupportInitialize)eventIn1Image).EndInit();
            ((System.ComponentModel.ISupportInitialize)eventIn2Image).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgRearPanelLayout).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);

        }
        #endregion

    }
}
