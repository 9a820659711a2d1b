/*
 * Hosts a console window for a fluidics unit on a remote mass-spectrometer manager. It polls the
 * manager's status XML and pushes the parsed values into a fluidics user control chosen at
 * construction. The constructor picks one of two control implementations, gives it the remote
 * interface and docks its active control into a panel. It then builds the menu and toolbar and
 * wires a RealtimeThread whose two handlers split the work: GetStatusThread fetches the XML string
 * and DisplayStatusData parses it into labels, LEDs, toolbar buttons and the control. Polling is
 * switched on by activation and off by deactivation or disposal. Shared MSGlobals fields carry
 * acquiring state, reservoir and wash-cycle count to other code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

using ElveZa;
using ElveZa.Remote;
using ElveZa.UI.Controls;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;

namespace ElveZa
{
	/// <summary>
	/// Console form for the IDEX fluidics system.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IdexFluidicsForm : ConsoleForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Remote manager interface behind every status read, parameter call and toolbar choice; it
		/// is assigned before InitializeComponent so later constructor steps can read it.
		/// </summary>
		private IRemoteMS iRemoteMS;

		/// <summary>
		/// Built once by AddToolbar; DisplayStatusData and UpdateToolbars find its buttons through
		/// the string names given there, such as "Control".
		/// </summary>
		public MSToolBar toolbar;
        private MenuControl topMenu;


		// Since the manager is on another computer, security projects
		// disallow access to most of the events sourced from the SM.
		// In order to work around that problem, this MSConsoleForm
		// periodically calls an API provided by the SM to get a copy
		// of all of its status XML (EquipmentXXX.xml, for each XXX
		// that is mentioned in the ICS).
		private RealtimeThread realtimeThread = null;

        // F1 Help Context IDs
        //
        private string filename;
        /// <summary>
        /// Filled by reference, together with filename, by F1HelpFilter.GetHelpID on each
        /// activation.
        /// </summary>
        private string keyword;

		/// <summary>
		/// Resolved once per form; SetMSHealth shows it instead of the health message whenever the
		/// remote manager reports offline.
		/// </summary>
		private string targetOfflineText = Resources.GetString("targetOffline");

        #region Control variables
        private ConsoleLabel alarmText;
        private ConsoleLabel stateText;
        private ConsolePanel ledPanel;
        private ConsoleLabel power;
        /// <summary>
        /// Set by SetMSLeds from the LedState element of each status poll, or switched off when
        /// there is no remote interface.
        /// </summary>
        internal ConsoleStatusLED operateStandbyLed;
        private ConsoleLabel operate;
        internal ConsoleStatusLED powerLed;
        private System.Windows.Forms.Panel fluidicsControlPanel;
        /// <summary>
        /// Concrete type is picked in the constructor; nearly every parsed status field ends in one
        /// of its setters, and its IsLocked flag feeds Exclusive, the Control button image and
        /// UpdateToolbars.
        /// </summary>
        private IIDEXFluidicsInterface fluidicsControl;
        #endregion

		#region Constructor / Destructor / Initialization

		/// <summary>
		/// Order matters here: iRemoteMS must be stored before AddToolbar reads it, and
		/// InitializeComponent must create fluidicsControlPanel before PopulateUserControl fills
		/// it.
		/// </summary>
		public IdexFluidicsForm(IRemoteMS iRemote, MSDetectorTopForm parent, IDEXFluidicsControlType eControlType)
		{
			//
			// Required for Windows Form Designer support
			//
            iRemoteMS = iRemote;

			InitializeComponent();

            // Only the HST 300 type gets the HST 300 control; every other value falls back to
            // IdexFluidicsControl.
            if( eControlType  == IDEXFluidicsControlType.IDEX_FLUIDICS_HST_300_CONTROL )
            {
                fluidicsControl = new IdexHST300FluidicsControl();
            }
            else
            {
                fluidicsControl = new IdexFluidicsControl();
            }
            
            // The control receives the same remote interface the form polls, so both talk to one
            // manager.
            fluidicsControl.RemoteInterface = iRemoteMS;

            // Docks the chosen control's active UI into the designer-created panel.
            PopulateUserControl();
            
			// Exclusive means that critical parameter windows (Tune   
			// page, settings) are not visible, etc.
			//
			Exclusive = true;

			// Add the specific menu and toolbar
			//
            topMenu = parent.AddMenu(this);
			// AddToolbar uses the form Size and iRemoteMS, so it must run after both are set.
			toolbar = this.AddToolbar(this);

			// Set the graphics to the standard background
			//
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.MajorGroup);
            ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.MajorGroup);
            ConsoleStyles.ChangeFont(topMenu, FontStyleType.Menu);


			// Handlers are attached here, but status only flows once the Activated handler sets
			// EnableUpdates to true.
			realtimeThread  = new RealtimeThread(this);
			realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
			realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
		}

        /// <summary>
        /// Clears the panel first so a repeated call replaces rather than stacks controls; with a
        /// null control or null ActiveControl the panel stays empty.
        /// </summary>
        private void PopulateUserControl()
        {
            fluidicsControlPanel.Controls.Clear();

            if (fluidicsControl != null && fluidicsControl.ActiveControl != null)
            {
                fluidicsControlPanel.Controls.Add(fluidicsControl.ActiveControl);
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		    // Stop polling first so no status update is shown on controls that are being disposed.
		    // A form whose construction failed (no status thread yet) is finalized too.
		    if (realtimeThread != null)
		        realtimeThread.EnableUpdates = false;

		    // Designer components are released only on an explicit Dispose; the polling stop above
		    // runs on the finalizer path as well.
		    if (disposing)
		    {
		        if (components != null)
		        {
		            components.Dispose();
		        }
		    }

		    base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdexFluidicsForm));
            this.alarmText = new ElveZa.ConsoleLabel();
            this.stateText = new ElveZa.ConsoleLabel();
            this.operate = new ElveZa.ConsoleLabel();
            this.operateStandbyLed = new ElveZa.ConsoleStatusLED();
            this.power = new ElveZa.ConsoleLabel();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.fluidicsControlPanel = new System.Windows.Forms.Panel();              
            
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // alarmText
            // 
            this.alarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.MajorGroup;
            this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.MinorLabel;
            this.alarmText.DecimalPlaces = -1;
            this.alarmText.Exclusive = false;
            resources.ApplyResources(this.alarmText, "alarmText");
            this.alarmText.ForeColor = System.Drawing.Color.Red;
            this.alarmText.Name = "alarmText";
            this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Generic;
            this.alarmText.Offline = false;
            this.alarmText.WordWrap = false;
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.MajorGroup;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.MinorGroupTitle;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Generic;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            // 
            // operate
            // 
            this.operate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.operate.ConsoleBackStyle = ElveZa.BackgroundStyleType.MajorGroup;
            this.operate.ConsoleFontStyle = ElveZa.FontStyleType.MajorLabel;
            this.operate.DecimalPlaces = -1;
            this.operate.Exclusive = false;
            resources.ApplyResources(this.operate, "operate");
            this.operate.ForeColor = System.Drawing.Color.Navy;
            this.operate.Name = "operate";
            this.operate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Generic;
            this.operate.Offline = false;
            this.operate.WordWrap = false;
            // 
            // operateStandbyLed
            // 
            resources.ApplyResources(this.operateStandbyLed, "operateStandbyLed");
            this.operateStandbyLed.Mode = ElveZa.LED.Mode.Off;
            this.operateStandbyLed.Name = "operateStandbyLed";
            // 
            // power
            // 
            this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.MajorGroup;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.MajorLabel;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            resources.ApplyResources(this.power, "power");
            this.power.ForeColor = System.Drawing.Color.Navy;
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Generic;
            this.power.Offline = false;
            this.power.WordWrap = false;
            // 
            // powerLed
            // 
            resources.ApplyResources(this.powerLed, "powerLed");
            this.powerLed.Mode = ElveZa.LED.Mode.Off;
            this.powerLed.Name = "powerLed";
            // 
            // ledPanel
            // 
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MajorGroup;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
            this.ledPanel.Controls.Add(this.powerLed);
            this.ledPanel.Controls.Add(this.power);
            this.ledPanel.Controls.Add(this.operateStandbyLed);
            this.ledPanel.Controls.Add(this.operate);
            this.ledPanel.Exclusive = false;
            this.ledPanel.ForeColor = System.Drawing.Color.Red;
            this.ledPanel.Name = "ledPanel";
            this.ledPanel.Offline = false;
            this.ledPanel.RoundedCorners = true;
            // 
            // fluidicsControlPanel
            // 
            resources.ApplyResources(this.fluidicsControlPanel, "fluidicsControlPanel");
            this.fluidicsControlPanel.Name = "fluidicsControlPanel";
            // 
            // IdexFluidicsForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.fluidicsControlPanel);
            this.Controls.Add(this.ledPanel);
            this.Controls.Add(this.alarmText);
            this.Controls.Add(this.stateText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IdexFluidicsForm";
            this.Tag = "";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.IdexFluidicsForm_Deactivate);
            this.Activated += new System.EventHandler(this.IdexFluidicsForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            
        }
		#endregion

		#endregion

		/// <summary>
		///		Change the status text value on the console for 
		///		all registered settings.
		/// </summary>
		private void GetStatusThread(out object statusObject)
		{
            // Defaults to null so a missing remote interface or a failed read hands
            // DisplayStatusData nothing, which makes it skip all parsing.
            statusObject = null;
            try
            {
                if (iRemoteMS != null)
                {
                    // The whole status arrives as one XML string and is passed on unparsed;
                    // parsing happens later in DisplayStatusData.
                    string statusXml = iRemoteMS.MSStatusXml;
                    statusObject = statusXml;
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so a failed read yields null instead of
                // propagating out of this handler.
                TraceLog.WriteException(e);
            }
		}

		/// <summary>
		/// Appends a param element with the given name attribute, type "string" and the value as
		/// text under parentNode; neither ref argument is reassigned.
		/// </summary>
		static private void AddNode(ref XmlDocument xmlDoc, ref XmlElement parentNode,
			string Name, string Value)
		{
			XmlElement xmlChildNode;

			xmlChildNode = xmlDoc.CreateElement("param"); 
			xmlChildNode.SetAttribute("name", Name); 
			xmlChildNode.SetAttribute("type", "string"); 
			xmlChildNode.InnerText = Value;

			parentNode.AppendChild(xmlChildNode);
		}

		/// <summary>
		/// Maps the LedState text onto the operate/standby LED and lights the power LED green
		/// whenever a remote interface exists.
		/// </summary>
		private void SetMSLeds(System.Xml.XmlNode MSRoot)
		{
			// If we're locked out, the leds should be off
			//
			if(iRemoteMS != null)
			{
				// The XmlNode indexer returns null for a missing child, so an absent LedState
				// element throws here and DisplayStatusData's catch ends that update.
				string val = MSRoot["LedState"].InnerText;

                switch (val)
                {
                    case "Off":
                        operateStandbyLed.Mode = LED.Mode.Off;
                        break;
                    case "Green":
                        operateStandbyLed.Mode = LED.Mode.Green;
                        break;
                    case "Green Flashing":
                        operateStandbyLed.Mode = LED.Mode.GreenFlashing;
                        break;
                    case "Red":
                        operateStandbyLed.Mode = LED.Mode.Red;
                        break;
                    case "Red Flashing":
                        operateStandbyLed.Mode = LED.Mode.RedFlashing;
                        break;
                    case "Visual Identify":
                        operateStandbyLed.Mode = LED.Mode.VisualIdentify;
                        break;
                    case "Yellow":
                        operateStandbyLed.Mode = LED.Mode.Yellow;
                        break;
                    // Unrecognised text leaves the LED in whatever mode the previous poll set.
                    default:
                        break;
                }
			
				powerLed.Mode = LED.Mode.Green;
			}
			else
			{
				operateStandbyLed.Mode = LED.Mode.Off;
				powerLed.Mode = LED.Mode.Off;
			}
		}

		/// <summary>
		///		Display the contents of the StatusXml
		///		instance variable.
		/// </summary>
		private void DisplayStatusData(object oStatusXml)
		{
			// Any missing element or failed parse below jumps straight to the catch, so every
			// later step of that update, including SetMSHealth, is skipped until the next poll.
			try
			{
                // Offline if either the global flag or the remote link says so; IsOffline is
                // checked separately, so with IsOnLine true and IsOffline true parsing still runs
                // while the form shows offline and the health state becomes Offline.
                bool isOffline = (!MSGlobals.isOnLine || (!iRemoteMS.IsOnLine));
                stateText.TruncatedText = iRemoteMS.IsOnLine ? "" : Resources.GetString("stateErrorText");
                alarmText.TruncatedText = iRemoteMS.IsOnLine ? "" : Resources.GetString("alarmCommsErrorText");
                Offline = ( isOffline || iRemoteMS.IsOffline );
                toolbar.SetOffline("MS", isOffline);
                // Toolbar permissions are refreshed on every poll, even when no status data is
                // parsed.
                UpdateToolbars();

                // These defaults reach SetMSHealth when nothing is parsed, giving an empty state
                // text unless the manager reports offline.
                MSGlobals.LedState msLedState = MSGlobals.LedState.Offline;
                string sMSReadyText = "";
                string sMSReadyTip = "";


				if( oStatusXml != null && !isOffline)
				{
					string statusXml = (string)oStatusXml;
					
					XmlDocument xmlStatus = new XmlDocument();
					xmlStatus.LoadXml(statusXml);

					XmlNode MSStatusNode = xmlStatus.DocumentElement;

					// Exact, case-sensitive comparison: only the text "true" counts as acquiring.
					MSGlobals.isAcquiring = ("true" == MSStatusNode["ACQUIRING"].InnerText);
                    fluidicsControl.SetIsAcquiring(MSGlobals.isAcquiring);

					// Set the leds to green for working, flashing
					// if we're busy, or off if we're offline
					//
					SetMSLeds(MSStatusNode);

					// If we're acquiring data, lock out the console
					//
					Exclusive = MSGlobals.isAcquiring | fluidicsControl.IsLocked |
            (MSGlobals.isOnLine && MSGlobals.isExclusive) | iRemoteMS.IsLocked;

                    // Image index 0 is the first activateOnOff bitmap and 1 the second, so a
                    // locked control shows index 0.
                    toolbar.SetButtonImage("Control", fluidicsControl.IsLocked ? 0 : 1);

                    // display the flow rate
                    //
                    bool flowing = SystemParameters.ToBool("IsPumpFlowing");
                    // Parsed as a double with invariant culture, then truncated, so "2.0" and
                    // "2.7" both give 2 where int.Parse would reject them.
                    int fluidicsStatus = (int)double.Parse(MSStatusNode["FLUIDICS_STATUS"].InnerText, CultureInfo.InvariantCulture);
                    fluidicsControl.SetStatus(fluidicsStatus);
                    // For these model flags the two-argument SetFlowRate also gets the volume
                    // left, and the pump state in the XML replaces the IsPumpFlowing system
                    // parameter; bool.Parse throws on anything but true or false in any letter
                    // case.
                    if (iRemoteMS.IsTQ || iRemoteMS.IsTQD2 || iRemoteMS.IsSQD2 || iRemoteMS.IsKestrel || iRemoteMS.IsKestrelTandem)
                    {
                        fluidicsControl.SetFlowRate(MSStatusNode["FLUIDICS_FLOW_RATE"].InnerText, MSStatusNode["FLUIDICS_VOLUME_LEFT_RB"].InnerText);
                        flowing = bool.Parse(MSStatusNode["LC_PUMP_STATE"].InnerText);
                    }
                    else
                    {
                        fluidicsControl.SetFlowRate(MSStatusNode["FLUIDICS_FLOW_RATE"].InnerText);
                    }
					// Stop Flow is only clickable while flow is reported.
					toolbar.EnableButton(MSToolBar.ToolButton.StopFlow, flowing);

					// display the fill volume setting
                    fluidicsControl.SetFillVolume(MSStatusNode["FLUIDICS_CACHED_FILL_VOLUME_SETTING"].InnerText);

                    // tell the fluidics control what the specified setting file should be
                    fluidicsControl.SetFillVolumeSettingsFile(MSStatusNode["FLUIDICS_FILL_VOLUME_SETTINGS"].InnerText);

					// display the volume left
                    fluidicsControl.SetVolumeLeft(MSStatusNode["FLUIDICS_VOLUME_LEFT_RB"].InnerText);

					// display the diverter valve
					int diverterValveStatus = (int)double.Parse(MSStatusNode["VALVE_POSITION_STATUS"].InnerText, CultureInfo.InvariantCulture);
                    // Same parse-then-truncate as the fluidics status, so decimal text is
                    // accepted.
                    fluidicsControl.SetDivertValvePosition(diverterValveStatus);

                    // display the select  valve
                    int selectValveStatus = (int)double.Parse(MSStatusNode["FLUIDICS_SELECT_VALVE_STATUS"].InnerText, CultureInfo.InvariantCulture);
                    fluidicsControl.SetSelectValvePosition(selectValveStatus);

                    // show what is on the selected reservoir
                    fluidicsControl.SetIlluminationMode(MSStatusNode["FLUIDICS_ILLUMINATION"].InnerText);

                    // the reservoir to Re-prime from
                    MSGlobals.SetSelectedReservoir(MSStatusNode["FLUIDICS_RESERVOIR"].InnerText);

                    // the reservoir in which syringe is parked
                    fluidicsControl.SetSelectedReservoir(MSStatusNode["FLUIDICS_RESERVOIR"].InnerText);

					// display the syringe position
                    double syringePosition = double.Parse(MSStatusNode["FLUIDICS_PERCENT_LEFT_RB"].InnerText, CultureInfo.InvariantCulture);
                    // The value is passed through unchanged and also decides the time shown below.
                    fluidicsControl.SetSyringePosition(syringePosition);

					// display the time left
                    double timeRemaining = double.Parse(MSStatusNode["FLUIDICS_TIME_LEFT_RB"].InnerText, CultureInfo.InvariantCulture);
					// With the syringe at or below 0, the time is shown as 0; for example position
					// 0 and time 12.5 displays 0.
					if (syringePosition > 0)
                        fluidicsControl.SetTimeRemaining(timeRemaining);
					else
                        fluidicsControl.SetTimeRemaining(0);

					// get the number of wash cycles
					int num_wash_cycles = int.Parse(MSStatusNode["FLUIDICS_NUM_WASH_CYCLES"].InnerText);
					// Unlike the other integers this uses int.Parse with the current culture, so
					// text such as "3.0" throws and ends the update here.
					MSGlobals.numWashCycles = num_wash_cycles;

                    // Health text "ready" gives Ready, any other value Busy, and the next line
                    // overrides both with Offline when the manager reports offline.
                    msLedState = (MSStatusNode["MS_HEALTH"].InnerText == "ready") ? MSGlobals.LedState.Ready : MSGlobals.LedState.Busy;
                    msLedState = ( iRemoteMS.IsOffline ) ? MSGlobals.LedState.Offline : msLedState;
					string messageKey = MSStatusNode["MS_HEALTH_TRANSLATION_ID"].InnerText;
					// One translation id is looked up twice, for the message and for the advice
					// text; SetMSHealth shows only the message.
					sMSReadyText = Resources.GetICSEnumeration(messageKey, "message");
					sMSReadyTip = Resources.GetICSEnumeration(messageKey, "advice");
				}
				else
				{
					// Empower doesn't support the IDEX focus head, disable the override button
					if (DataSystemCheck.IsEmpower())
					{
						// Without status data the Control button is disabled only on Empower
						// systems; elsewhere it keeps the state UpdateToolbars gave it.
						toolbar.EnableButton("Control", false);
                    }

				}

                // Runs for both the parsed and the no-data paths, so the state label is refreshed
                // every poll that reaches this point.
                SetMSHealth(msLedState, sMSReadyText, sMSReadyTip);
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

        private void SetMSHealth(MSGlobals.LedState ledState, string readyText, string readyTip)
        {
            // Reads MSGlobals.RemoteMS rather than this form's iRemoteMS; offline takes precedence
            // over any health text.
            if (MSGlobals.RemoteMS.IsOffline)
            {
                stateText.Text = targetOfflineText;
                return;
            }
            stateText.Text = readyText;
        }

        /// <summary>
        /// Builds the toolbar and registers its string-named buttons; DisplayStatusData and
        /// UpdateToolbars rely on those names, so renaming one here breaks those lookups.
        /// </summary>
        public MSToolBar AddToolbar(Form f)
        {
            Bitmap[] operate = new Bitmap[ 2 ];
            Bitmap[] gasOnOff = new Bitmap[ 2 ];
            Bitmap[] collisionGasOnOff = new Bitmap[2];
            Bitmap[] tuneDisplay = new Bitmap[1];
            Bitmap[] activateOnOff = new Bitmap[2];

            // Load in the buttons
            //
            string dll = "ElveZa.MSDetector";

            operate[ 0 ] = MSToolBar.LoadBitmap(dll,
                "ElveZa.Images.OperateOffTool_large.gif" );
            operate[ 1 ] = MSToolBar.LoadBitmap(dll,
                "ElveZa.Images.OperateOnTool_large.gif" );
            gasOnOff[ 0 ] = MSToolBar.LoadBitmap(dll,
                "ElveZa.Images.GasOffTool_large.gif" );
            gasOnOff[ 1 ] = MSToolBar.LoadBitmap(dll,
                "ElveZa.Images.GasOnTool_large.gif" );
            tuneDisplay[ 0 ] = MSToolBar.LoadBitmap(dll,
                "ElveZa.Images.TuneTool_large.gif" );
            activateOnOff[0] = MSToolBar.LoadBitmap(dll,
                "ElveZa.Images.ActivateOffTool_large.gif");
            activateOnOff[1] = MSToolBar.LoadBitmap(dll,
                "ElveZa.Images.ActivateOnTool_large.gif");


            // Collision gas bitmaps are loaded only for models that get the collision gas button;
            // the same condition guards the button below, and the two must stay in step.
            if (iRemoteMS != null && !iRemoteMS.IsSQD2 && !iRemoteMS.IsKestrel)
            {
                collisionGasOnOff[0] = MSToolBar.LoadBitmap(dll,
                    "ElveZa.Images.GasOffTool_large.gif");
                collisionGasOnOff[1] = MSToolBar.LoadBitmap(dll,
                    "ElveZa.Images.GasOnTool_large.gif");
            }

            // Create the toolbar
            //
            MSToolBar t = new MSToolBar( Size, new MSToolBar.ToolButton[ 1 ] );
            // The separator and Return Home button are added only outside Empower.
            if (Globals.systemStyle.Type != SystemTypes.EMPOWER)
            {
                t.AddButton(MSToolBar.ToolButton.Separator);
                t.AddButton(MSToolBar.ToolButton.ReturnHome);
            }
            f.Controls.Add( t );

            // Connect events to the toolbar
            //
            t.SetButtonDelegate(MSToolBar.ToolButton.ReturnHome, new MSToolBar.MSToolButtonDelegate(Globals.ReturnHome_Click));
            t.SetButtonDelegate(MSToolBar.ToolButton.StopFlow, new MSToolBar.MSToolButtonDelegate(Globals.StopFlow_click));

            // Order is important, give the rest of the buttons string names
            // so we can look them up later
            //
            t.AddButton(MSToolBar.ToolButton.Separator);

            // The "Control" button toggles the fluidics lock override; its two images are swapped
            // by lock state in DisplayStatusData.
            t.AddButton(activateOnOff, 
                Resources.GetString("ToolBarButton_Control"),
                Resources.GetString("ToolBarButton_ControlTooltip"),
                "Control");
            t.SetButtonDelegate("Control", new MSToolBar.MSToolButtonDelegate(this.lockOverrideButton_Click));
            t.AddButton( MSToolBar.ToolButton.Separator );

            t.AddButton(operate, 
                Resources.GetString("ToolBarButton_Operate"),
                Resources.GetString("ToolBarButton_OperateTooltip"),
                "Operate");
            t.SetButtonDelegate("Operate", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnOperateStandby));
            t.AddButton(gasOnOff, 
                Resources.GetString("ToolBarButton_GasOn"),
                Resources.GetString("ToolBarButton_GasOnTooltip"),
                "Gas");
            t.SetButtonDelegate("Gas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnGasOnOff));

            // Same model test as the bitmap loading above, so the button never gets unloaded
            // images.
            if (iRemoteMS != null && !iRemoteMS.IsSQD2 && !iRemoteMS.IsKestrel)
            {
                t.AddButton(collisionGasOnOff,
                    Resources.GetString("ToolBarButton_CollisionGasOn"),
                    Resources.GetString("ToolBarButton_CollisionGasOnTooltip"),
                    "CollisionGas");
                t.SetButtonDelegate("CollisionGas",
                    new MSToolBar.MSToolButtonDelegate(MSGlobals.OnCollisionGasOnOff));
            }

            t.AddButton(tuneDisplay, 
                Resources.GetString("ToolBarButton_TuneShow"),
                Resources.GetString("ToolBarButton_TuneShowTooltip"),
                "Tune");
            t.SetButtonDelegate("Tune", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnShowTunePage));
            return( t );
        }

        /// <summary>
        /// Builds a Configure menu with module information, a Maintain menu with log entry, and the
        /// shared help menu, then adds the menu to the form.
        /// </summary>
        public override MenuControl AddMenu(Form f)
        {
            MenuControl m = Globals.CreateMenu();
            m.BackColor = f.BackColor;

            // Configure (parent)
            //
            MenuCommand miConfigure = new MenuCommand(Resources.GetString("Menu_Configure"));
            m.MenuCommands.Add( miConfigure );

            // Show Module information
            //
            MenuCommand miShowInfo = new MenuCommand(
                Resources.GetString("Menu_ViewModuleInformation"),
                new EventHandler( this.OnMenuShowInfo ));
            miConfigure.MenuCommands.Add( miShowInfo );
            // The Update event re-evaluates whether the item is enabled through MenuItemAvailable.
            miShowInfo.Update += new EventHandler(this.MenuItemAvailable);

            // Maintain (parent)
            //
            MenuCommand miMaintain = new MenuCommand(Resources.GetString("Menu_Maintain"));
            m.MenuCommands.Add( miMaintain );

            // Log book (child)
            //
            miMaintain.MenuCommands.Add(new MenuCommand(
                Resources.GetString("Menu_CreateLogEntry"),
                new EventHandler( this.OnAddLogEntry )));

            Globals.AddHelpMenu(m);

            f.Controls.Add(m);

            return( m );
        }

        public void lockOverrideButton_Click(Object sender, EventArgs e)
        {
            // Delegates to the active fluidics control, which owns the lock state.
            this.fluidicsControl.OverrideLockState();
        }

        protected void OnMenuShowInfo(Object sender, EventArgs e)
        {
            // Opens a modal window that shows information for the form's remote interface.
            MSSystemInfo s = new MSSystemInfo( iRemoteMS );
            s.ShowDialog();
        }

        protected void OnAddLogEntry(Object sender, EventArgs e)
        {
            AddLogEntry entry = new AddLogEntry();
            // The log entry is preselected with the name from MSGlobals.RemoteMS, not from this
            // form's interface.
            entry.SelectedInstrument = MSGlobals.RemoteMS.Name;
            entry.ShowDialog();
        }

        private void tunePageButton_Click(Object sender, EventArgs e) 
        {
            if (iRemoteMS != null)
            {
                iRemoteMS.ShowTunePage();
            }
        }

		/// <summary>
		/// The sender must be a ConsoleLabel whose Tag holds the instrument parameter name;
		/// otherwise the casts throw.
		/// </summary>
		private void ShowSetPropertyDialog(Object sender, string dialogTitle,
			string propertyUnits)
		{
			ConsoleLabel c = (ConsoleLabel)sender;
			double dMin = 0;
			double dMax = 0;

            if (iRemoteMS != null)
            {
                iRemoteMS.GetInstrumentParameterLimits((string)c.Tag, ref dMin, ref dMax);

                dMin = 50;
                dMax = 1000;

                SetMSPropertyForm m = new SetMSPropertyForm(dialogTitle,
                    propertyUnits, c.DecimalPlaces);
                m.SetPoint = c.Text;
                m.Minimum = (float)dMin;
                m.Maximum = (float)dMax;

                if (m.ShowDialog() == DialogResult.OK)
                {
                    double dSetPoint = 0;
                    try
                    {
                        dSetPoint = double.Parse(m.SetPoint);
                    }
                    catch (System.FormatException)
                    {
                        dSetPoint = 0;
                    }
                    iRemoteMS.SetInstrumentParameter((string)c.Tag, dSetPoint);
                }
            }
		}

        /// <summary>
        /// Losing focus stops polling and locks the control, so returning to the form needs the
        /// Control button before fluidics changes are allowed again.
        /// </summary>
        private void IdexFluidicsForm_Deactivate(object sender, EventArgs e)
        {
            realtimeThread.EnableUpdates = false;
            fluidicsControl.IsLocked = true;
        }

        private void IdexFluidicsForm_Activated(object sender, EventArgs e)
        {
            // Polling resumes on every activation, and the F1 help target is set to the fluidics
            // topic.
            realtimeThread.EnableUpdates = true;

            //F1 SetHelpID
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_ControlingFluidics"), MSGlobals.HelpFileChm());
        }

		private void OnHelpAbout(object sender, EventArgs e)
		{
			AboutForm a = new AboutForm();
			a.ShowDialog();
		}

        /// <summary>
        /// In simulation the item is always enabled; otherwise it follows the remote manager's
        /// availability.
        /// </summary>
        private void MenuItemAvailable(object sender, EventArgs e)
        {
            MenuCommand m = sender as MenuCommand;
            if( Globals.Simulation )
            {
                m.Enabled = true;
                return;
            }

            // Is task lookin good?
            //
            m.Enabled = iRemoteMS.IsAvailable;
        }


        /// <summary>
        /// Derives all toolbar permissions from tune page access: operate, gas and collision gas
        /// are also disabled while acquiring, while tune and Control follow permission alone.
        /// </summary>
        private void UpdateToolbars()
        {
            bool disable = !IntelliStartConfiguration.Instance.SecurityProvider.AccessTunePageAllowed;

            MSGlobals.SetOperateControl(toolbar, MSGlobals.isAcquiring ? true : disable );
            MSGlobals.SetGasControl(toolbar, MSGlobals.isAcquiring ? true : disable);
            MSGlobals.SetCollisionGasControl(toolbar, MSGlobals.isAcquiring ? true : disable);
            MSGlobals.SetTuneControl(toolbar, disable);
            
            // fluidics control button
            this.toolbar.EnableButton("Control", !disable);

            // This only ever locks: losing permission locks an unlocked control, but regaining
            // permission leaves it locked until overridden.
            if (!this.fluidicsControl.IsLocked)
            {
                if (disable)
                {
                    this.fluidicsControl.IsLocked = true;
                }
            }

        }


	}
}
