/*
 * Shows the autozero offsets of a remote PDA's channel A and, in dual mode, channel B, refreshed
 * from the PDA's status XML. A RealtimeThread calls GetStatusThread to fetch the status XML
 * string, then hands that object to DisplayStatusData, which parses it and sets the value labels.
 * Updates are switched on in Activated and off in Deactivate and Dispose. Activated also saves the
 * help ID in effect and installs this form's own, which Deactivate restores.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

#endregion

namespace ElveZa
{
	/// <summary>
	/// This form displays the PDA Autozero offset.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PDAAutoZeroOffsets : System.Windows.Forms.Form
	{
        #region Class Fields

		#region GUI Elements

		/// <summary>
		/// Shows channel A's AutoZeroOffset text, formatted to 4 decimal places; the B label
		/// mirrors it.
		/// </summary>
		private ConsoleLabel	ChannelAAUValueLabel;
        private ConsoleLabel    ChannelBAUValueLabel;
        private ConsoleLabel    labelA;
        private ConsoleLabel    labelB;
        private ConsoleLabel    unitsA;
        private ConsoleLabel    unitsB;
		private ConsoleButton	resetOffsetButton;
		private ConsoleButton	cancelButton;

		#endregion

        /// <summary>
        /// Realtime updating thread
        /// </summary>
        private RealtimeThread realtimeThread;

        /// <summary>
        /// Set only by the two-argument constructor; while it is null, GetStatusThread leaves the
        /// status null and nothing is displayed.
        /// </summary>
        private IRemotePDA iRemotePDA = null;

        /// <summary>
        /// filename and parentHelpID receive the previous help ID by ref in Activated and are
        /// handed back to SetPreviousHelpID in Deactivate.
        /// </summary>
        private string filename;

        private string parentHelpID;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Identity passed to F1HelpFilter.SetHelpID when this form installs its help ID.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();
		private ConsoleButton helpButton;

        #endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public PDAAutoZeroOffsets()
		{
            try
            {
		        // Builds only the controls, with no remote PDA or realtime thread attached; any
		        // exception is written to the trace log.
		        InitializeComponent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

                /// <summary>
        /// Constructor
        /// </summary>
        public PDAAutoZeroOffsets(IRemotePDA iRemote, bool isDualMode)
        {
            try
            {
                InitializeComponent();

                //Remove scaling
                this.AutoScaleMode = AutoScaleMode.Font;

                iRemotePDA = iRemote;

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Panel);

                // The thread is built around this form, then GetStatusThread is hooked as the data
                // source and DisplayStatusData as the display sink.
                realtimeThread = new RealtimeThread(this);

                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

                // In single mode the whole channel B row is hidden and the form shrinks to a
                // height of 144, leaving only channel A.
                if (!isDualMode)
                {
                    labelB.Visible = false;
                    unitsB.Visible = false;
                    ChannelBAUValueLabel.Visible = false;

                    Height = 144;
                }

            }
            catch (Exception)
            {
            }
        }

		#region Dispose
		/// <summary>
        /// Onclose calls a thread to stop the updates and removes all event handler functions
		/// </summary>
		/// <param name="disposing"> True if the object is being disposed.
		///                          False if the object is being finalized.</param>
		protected override void Dispose(bool disposing)
		{
            try
            {
                // Updates stop before the handlers are detached. Removing a newly built delegate
                // works because delegates compare equal by target and method.
                realtimeThread.EnableUpdates = false;

                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(GetStatusThread);

                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }

                }
                base.Dispose(disposing);
            }
            catch (Exception)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDAAutoZeroOffsets));
            this.resetOffsetButton = new ConsoleButton();
            this.cancelButton = new ConsoleButton();
            this.labelA = new ConsoleLabel();
            this.labelB = new ConsoleLabel();
            this.ChannelAAUValueLabel = new ConsoleLabel();
            this.ChannelBAUValueLabel = new ConsoleLabel();
            this.unitsA = new ConsoleLabel();
            this.unitsB = new ConsoleLabel();
            this.helpButton = new ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.resetOffsetButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelAAUValueLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelBAUValueLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // resetOffsetButton
            // 
            resources.ApplyResources(this.resetOffsetButton, "resetOffsetButton");
            this.resetOffsetButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resetOffsetButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom;
            this.resetOffsetButton.ConsoleFontStyle = ElveZa.FontStyleType.BigBold;
            this.resetOffsetButton.Exclusive = false;
            this.resetOffsetButton.ForeColor = System.Drawing.Color.Black;
            this.resetOffsetButton.HasError = false;
            this.resetOffsetButton.Name = "resetOffsetButton";
            this.resetOffsetButton.Offline = false;
            this.resetOffsetButton.ToolTip = "";
            this.resetOffsetButton.UseVisualStyleBackColor = false;
            this.resetOffsetButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.BigBold;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // labelA
            // 
            this.labelA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.labelA.ConsoleBackStyle = ElveZa.BackgroundStyleType.NASieGradient;
            this.labelA.ConsoleFontStyle = ElveZa.FontStyleType.Desk;
            this.labelA.DecimalPlaces = -1;
            this.labelA.Exclusive = false;
            resources.ApplyResources(this.labelA, "labelA");
            this.labelA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.labelA.Name = "labelA";
            this.labelA.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Floating;
            this.labelA.Offline = false;
            this.labelA.WordWrap = false;
            // 
            // labelB
            // 
            this.labelB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.labelB.ConsoleBackStyle = ElveZa.BackgroundStyleType.NASieGradient;
            this.labelB.ConsoleFontStyle = ElveZa.FontStyleType.Desk;
            this.labelB.DecimalPlaces = -1;
            this.labelB.Exclusive = false;
            resources.ApplyResources(this.labelB, "labelB");
            this.labelB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.labelB.Name = "labelB";
            this.labelB.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Floating;
            this.labelB.Offline = false;
            this.labelB.WordWrap = false;
            // 
            // ChannelAAUValueLabel
            // 
            this.ChannelAAUValueLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ChannelAAUValueLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.NASieGradient;
            this.ChannelAAUValueLabel.ConsoleFontStyle = ElveZa.FontStyleType.DeskBold;
            this.ChannelAAUValueLabel.DecimalPlaces = 4;
            this.ChannelAAUValueLabel.Exclusive = false;
            resources.ApplyResources(this.ChannelAAUValueLabel, "ChannelAAUValueLabel");
            this.ChannelAAUValueLabel.ForeColor = System.Drawing.Color.Navy;
            this.ChannelAAUValueLabel.Name = "ChannelAAUValueLabel";
            this.ChannelAAUValueLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Floating;
            this.ChannelAAUValueLabel.Offline = false;
            this.ChannelAAUValueLabel.WordWrap = false;
            // 
            // ChannelBAUValueLabel
            // 
            this.ChannelBAUValueLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ChannelBAUValueLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.NASieGradient;
            this.ChannelBAUValueLabel.ConsoleFontStyle = ElveZa.FontStyleType.DeskBold;
            this.ChannelBAUValueLabel.DecimalPlaces = 4;
            this.ChannelBAUValueLabel.Exclusive = false;
            resources.ApplyResources(this.ChannelBAUValueLabel, "ChannelBAUValueLabel");
            this.ChannelBAUValueLabel.ForeColor = System.Drawing.Color.Navy;
            this.ChannelBAUValueLabel.Name = "ChannelBAUValueLabel";
            this.ChannelBAUValueLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Floating;
            this.ChannelBAUValueLabel.Offline = false;
            this.ChannelBAUValueLabel.WordWrap = false;
            // 
            // unitsA
            // 
            this.unitsA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.unitsA.ConsoleBackStyle = ElveZa.BackgroundStyleType.NASieGradient;
            this.unitsA.ConsoleFontStyle = ElveZa.FontStyleType.DeskSmall;
            this.unitsA.DecimalPlaces = -1;
            this.unitsA.Exclusive = false;
            resources.ApplyResources(this.unitsA, "unitsA");
            this.unitsA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.unitsA.Name = "unitsA";
            this.unitsA.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Floating;
            this.unitsA.Offline = false;
            this.unitsA.WordWrap = false;
            // 
            // unitsB
            // 
            this.unitsB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.unitsB.ConsoleBackStyle = ElveZa.BackgroundStyleType.NASieGradient;
            this.unitsB.ConsoleFontStyle = ElveZa.FontStyleType.DeskSmall;
            this.unitsB.DecimalPlaces = -1;
            this.unitsB.Exclusive = false;
            resources.ApplyResources(this.unitsB, "unitsB");
            this.unitsB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.unitsB.Name = "unitsB";
            this.unitsB.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Floating;
            this.unitsB.Offline = false;
            this.unitsB.WordWrap = false;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.BigBold;
            this.helpButton.Exclusive = false;
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // PDAAutoZeroOffsets
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.CancelButton = this.cancelButton;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.unitsB);
            this.Controls.Add(this.unitsA);
            this.Controls.Add(this.ChannelBAUValueLabel);
            this.Controls.Add(this.ChannelAAUValueLabel);
            this.Controls.Add(this.labelB);
            this.Controls.Add(this.labelA);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.resetOffsetButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PDAAutoZeroOffsets";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Activated += new System.EventHandler(this.PDAAutoZeroOffsets_Activated);
            this.Deactivate += new System.EventHandler(this.PDAAutoZeroOffsets_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.resetOffsetButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelAAUValueLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelBAUValueLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        #region Event Handlers

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			iRemotePDA.CancelAutoZero();
		}

        /// <summary>
        /// Event handler for form.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The event. </param>
        private void PDAAutoZeroOffsets_Activated(object sender, EventArgs e)
        {
                // Resumes realtime refresh whenever the form gains focus.
                realtimeThread.EnableUpdates = true;

                // Saves the help ID in effect before this form's own is installed, so Deactivate
                // can put it back.
                F1HelpFilter.GetHelpID(ref filename, ref parentHelpID);
                F1HelpFilter.SetHelpID(identityInfo, this, "HelpID_AutozeroOffsetForm");
        }
        /// <summary>
        /// Event handler for form deactivate.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The event. </param>
        private void PDAAutoZeroOffsets_Deactivate(object sender, EventArgs e)
        {
            //Clear the F1 help attached to this form
            realtimeThread.EnableUpdates = false;
			// Restores the help ID that Activated saved.
			F1HelpFilter.SetPreviousHelpID(filename, parentHelpID);
        }
        
        /// <summary>
        /// Realtime thread
        /// </summary>
        /// <param name="statusObject"> The XML to be returned</param>
        private void GetStatusThread(out object statusObject)
        {
            // Stays null when there is no remote PDA or the read throws, and DisplayStatusData
            // skips a null object.
            statusObject = null;
            try
            {
                // Does the iRemotePDA exist
                if (iRemotePDA != null)
                {
                    // Get the XML that holds the status
                    string xmlBuffer = PDAGlobals.Compat(iRemotePDA.Name).PDAStatusXml;
                    statusObject = xmlBuffer;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

		private void HelpButton_Click(object sender, EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		#endregion

        #region Display Methods

        /// <summary>
        /// update the status panel with data from the PDA
        /// </summary>
        /// <param name="oStatusXml"> the XML to be displayed on the form</param>
        private void DisplayStatusData(object oStatusXml)
        {
            try
            {
                if (oStatusXml != null)
                {
                    // The cast relies on GetStatusThread always producing a string.
                    string statusXmlString = (string)oStatusXml;

                    XmlDocument statusXml = new XmlDocument();
                    statusXml.LoadXml(statusXmlString);

                    XmlNode pdaStatus = statusXml.DocumentElement;

                    // Channel A is always read. If the ChannelA or AutoZeroOffset element is
                    // missing, the indexer returns null, the exception is logged below, and the
                    // labels keep their old text.
                    XmlNode channelAMdl = pdaStatus["ChannelA"];
                    ChannelAAUValueLabel.Text = channelAMdl["AutoZeroOffset"].InnerText;

                    bool pdaDualActive = false;

                    // Dual mode is detected by comparing the DataMode text with the enumeration
                    // string for DataDual_4 from Resources.
                    if (pdaStatus["DataMode"].InnerText == Resources.GetICSEnumeration("tDataStatus", "DataDual_4"))
                    {
                        pdaDualActive = true;
                    }

                    if (pdaDualActive)
                    {
                        // Read only when dual mode is active, so a single-mode status does not
                        // need a ChannelB element.
                        XmlNode channelBMdl = pdaStatus["ChannelB"];
                        ChannelBAUValueLabel.Text = channelBMdl["AutoZeroOffset"].InnerText;
                    }
                    else
                    {
                        //Turn off labels and data fields for channel B
                        labelB.Visible = false;
                        // Nothing in this method makes channel B visible again once a single-mode
                        // status has hidden it.
                        unitsB.Visible = false;
                        ChannelBAUValueLabel.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any XML parse error or missing node ends this update, and the labels keep their
                // previous values.
                TraceLog.WriteException(ex);
            }
        }

        #endregion
    }
}
