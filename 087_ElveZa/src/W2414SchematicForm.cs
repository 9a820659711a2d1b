/*
 * Shows a live schematic of the RI detector, using the remote's status XML that a RealtimeThread
 * fetches in GetStatusThread and hands to DisplayStatusData. DisplayStatusData fills in the
 * signal, flow cell temperature and valve labels, and swaps the flow-path images to match the
 * valve state texts. The parent W2414DetectorTopForm supplies this form's menu through AddMenu and
 * sets its LEDs through SetRILeds, so the parent must be passed in and must outlive this form.
 * Activating the form starts polling. Deactivating it stops polling and, if the system is in
 * interactive mode, releases that mode and resets the detector. Clicking the toolbar's
 * ActivateSchematic button or the valve and setpoint labels sends requests to the remote.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using System.Reflection;
using System.IO;
using System.Xml;

using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class W2414SchematicForm : ConsoleForm
	{
		/// <summary>
		/// RealTimeThreadEvent supplies the status object through GetStatusThread, and
		/// DisplayStatusDataEvent passes it to DisplayStatusData. Updates are enabled in Activated
		/// and disabled in Deactivate.
		/// </summary>
		RealtimeThread realtimeThread;

		private System.Windows.Forms.PictureBox pictureBox1;
		private ConsoleLabel uRIUSignal;
		private ConsolePanel ledPanel;
		private ConsoleLabel runState;
		private ConsoleLabel power;
		private ConsoleStatusLED powerLed;
		private ConsoleStatusLED runLED;
        private ConsoleLabel recycleValveState;
		private ConsoleLabel purgeValveState;
		private ConsoleLabel purgeValveLabel;
		private ConsoleLabel recycleValveLabel;
		private ConsoleLabel LampLabel;
		private ConsoleLabel flowCellTempSetpoint;
		private ConsoleLabel flowCellTemp;
		private ConsoleLabel flowCellTempLabel;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel consoleLabel1;
		private ConsoleLabel consoleLabel3;
		private ConsoleLabel consoleLabel4;
		private ConsoleLabel consoleLabel5;
		private ConsoleLabel wasteConsoleLabel;
		private ConsoleLabel consoleLabel6;
		private ConsoleLabel consoleLabel7;
		private System.Windows.Forms.PictureBox recycleValvePictureBox;
        private ComponentInfo					info = null;
        /// <summary>
        /// Root of the most recently parsed status document. It is replaced on every non-null
        /// status.
        /// </summary>
        private XmlNode							riRoot;
        private bool							initialized = false;
        private IdentityInfo					identityInfo = Identity.Info();
        private bool							validIdentity = false;
        /// <summary>
        /// Parent form whose AddMenu builds this form's menu and whose SetRILeds drives powerLed
        /// and runLED. DisplayStatusData calls it on every poll, so it must not be null.
        /// </summary>
        private W2414DetectorTopForm				riTopForm;
        private System.ComponentModel.IContainer components = null;

        private IRemoteRI				iRemoteRI		= null;
        private System.Drawing.Image	leakSensorOkBm	= null;
        private System.Drawing.Image	leakSensorLeakDetectedBm	= null;
        private System.Drawing.Image	leakSensorDisabledBm		= null;

		/// <summary>
		/// Each bitmap stays null if its manifest resource is missing. The picture box then shows
		/// no image for that valve state.
		/// </summary>
		private System.Drawing.Bitmap	purgeModeBmp;
		private System.Drawing.Bitmap	analyticalModeBmp;
		private System.Drawing.Bitmap	noRecycleValveBmp;
		private System.Drawing.Bitmap	recycleValveWasteBmp;
		private System.Drawing.Bitmap	recycleValveRecycleBmp;
        private System.IO.Stream analyticalModeImageStream;
        private System.IO.Stream purgeModeImageStream;
        private System.IO.Stream noRecycleValveImageStream;
        private System.IO.Stream recycleValveWasteImageStream;
        private ConsoleLabel consoleLabel8;
        private ConsoleLabel consoleLabel9;
        private System.IO.Stream recycleValveRecycleImageStream;

        public ConsoleToolBar	toolbar = null;

		private MenuControl					topMenu					= null;
        /// <summary>
        /// Static, so every schematic form shares it; each constructor with a valid identity
        /// overwrites it. It is separate from the top form's private static helpFile.
        /// </summary>
        private static string                   helpFile                = null;
        private string                          helpKeyword             = null;
        /// <summary>
        /// Written by GetStatusThread and read by the next DisplayStatusData call. They start as
        /// offline and not exclusive until the first poll.
        /// </summary>
        private bool isOffline = true;
        private bool isExclusive = false;

        public W2414SchematicForm()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// AddMenu checks f.Name. Here that name is "W2414SchematicForm", so the Configure and
        /// Troubleshoot menus get the shorter lists, without plot properties, save, print or NVRAM
        /// reset. Their handlers are bound to the parent, so they act on the parent's remote.
        /// </summary>
        public W2414SchematicForm(IRemoteRI iRemote, W2414DetectorTopForm parent) 
        {
			try
			{
				InitializeComponent();

                riTopForm = parent;

				iRemoteRI = iRemote;

				validIdentity = (identityInfo != null) && (identityInfo.IsValid);

				if (validIdentity)
				{
					helpFile = identityInfo.HelpSubFile + ".chm::";
					helpKeyword = identityInfo.HelpKeyword("interactive_control");
				}

				// The leading space separates value from unit. flowCellTempSetpoint_Click depends
				// on it when it strips the unit back off.
				uRIUSignal.Units    = " " + Resources.GetString("uRIUnits");
				flowCellTemp.Units	= " " + Resources.GetString("DegreeC");
				flowCellTempSetpoint.Units = " " + Resources.GetString("DegreeC");

				// Only a starting value; each poll in DisplayStatusData sets Exclusive again.
				Exclusive = true;

                //Build the main menu
				topMenu = parent.AddMenu(this);

				toolbar = AddToolbar(this);

                Assembly myAssembly = this.GetType().Assembly;

                // Load our schematic images that will be shown depending on the current flow path
				analyticalModeImageStream     = myAssembly.GetManifestResourceStream("ElveZa.Images.RISchematic_AnalyticalMode.png");
				purgeModeImageStream          = myAssembly.GetManifestResourceStream("ElveZa.Images.RISchematic_PurgeMode.png");
				noRecycleValveImageStream     = myAssembly.GetManifestResourceStream("ElveZa.Images.RISchematic_NoRecycleValve.png");
				recycleValveWasteImageStream  = myAssembly.GetManifestResourceStream("ElveZa.Images.RISchematic_RecycleValveWaste.png");
				recycleValveRecycleImageStream= myAssembly.GetManifestResourceStream("ElveZa.Images.RISchematic_RecycleValveRecycle.png");
                // Only the schematic images are checked for null. A missing one leaves its bitmap
                // null instead of aborting construction.
                if (analyticalModeImageStream != null)
                    analyticalModeBmp = new System.Drawing.Bitmap(analyticalModeImageStream);
                if (purgeModeImageStream != null)
					purgeModeBmp = new System.Drawing.Bitmap(purgeModeImageStream);
                if (noRecycleValveImageStream != null)
					noRecycleValveBmp = new System.Drawing.Bitmap(noRecycleValveImageStream);
                if (recycleValveWasteImageStream != null)
					recycleValveWasteBmp = new System.Drawing.Bitmap(recycleValveWasteImageStream);
                if (recycleValveRecycleImageStream != null)
					recycleValveRecycleBmp = new System.Drawing.Bitmap(recycleValveRecycleImageStream);
                
				// leak detector images
                Stream s = myAssembly.GetManifestResourceStream("ElveZa.Images.LeakDetector.gif");
                // The leak images are not checked. A missing resource makes the Bitmap constructor
                // throw, and the catch below logs and rethrows, so construction fails.
                leakSensorOkBm = new System.Drawing.Bitmap(s);
                s = myAssembly.GetManifestResourceStream("ElveZa.Images.LeakDetectorError.gif");
                leakSensorLeakDetectedBm = new System.Drawing.Bitmap(s);
                s = myAssembly.GetManifestResourceStream("ElveZa.Images.LeakDetectorDisabled.gif");
                leakSensorDisabledBm = new System.Drawing.Bitmap(s);

				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.ConsoleBackGround);
				ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.ConsoleBackGround);
				ConsoleStyles.ChangeFont(topMenu, FontStyleType.ConsoleMenubar);

				// The thread is hooked last, after the toolbar, parent and images that
				// DisplayStatusData uses are in place. Polling itself starts only when Activated
				// enables updates.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				// Unlike the parameterless constructor, this one rethrows after logging, so the
				// caller sees a failed construction.
				throw;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds and places the controls from the form's resources. Units, images, menu and
		/// toolbar that depend on the remote are added by the constructor afterwards.
		/// </summary>
		protected void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(W2414SchematicForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.uRIUSignal = new ElveZa.ConsoleLabel();
			this.ledPanel = new ElveZa.ConsolePanel();
			this.runState = new ElveZa.ConsoleLabel();
			this.power = new ElveZa.ConsoleLabel();
			this.powerLed = new ElveZa.ConsoleStatusLED();
			this.runLED = new ElveZa.ConsoleStatusLED();
			this.recycleValveState = new ElveZa.ConsoleLabel();
			this.purgeValveState = new ElveZa.ConsoleLabel();
			this.purgeValveLabel = new ElveZa.ConsoleLabel();
			this.recycleValveLabel = new ElveZa.ConsoleLabel();
			this.LampLabel = new ElveZa.ConsoleLabel();
			this.flowCellTempSetpoint = new ElveZa.ConsoleLabel();
			this.flowCellTemp = new ElveZa.ConsoleLabel();
			this.flowCellTempLabel = new ElveZa.ConsoleLabel();
			this.consoleLabel2 = new ElveZa.ConsoleLabel();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.consoleLabel3 = new ElveZa.ConsoleLabel();
			this.consoleLabel4 = new ElveZa.ConsoleLabel();
			this.consoleLabel5 = new ElveZa.ConsoleLabel();
			this.wasteConsoleLabel = new ElveZa.ConsoleLabel();
			this.consoleLabel6 = new ElveZa.ConsoleLabel();
			this.consoleLabel7 = new ElveZa.ConsoleLabel();
			this.recycleValvePictureBox = new System.Windows.Forms.PictureBox();
			this.consoleLabel8 = new ElveZa.ConsoleLabel();
			this.consoleLabel9 = new ElveZa.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uRIUSignal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
			this.ledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.runState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runLED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValveState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeValveState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeValveLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValveLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LampLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellTempSetpoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellTemp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellTempLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wasteConsoleLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValvePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// uRIUSignal
			// 
			this.uRIUSignal.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.uRIUSignal.ConsoleBackStyle = BackgroundStyleType.ConsoleLineNoFill;
			this.uRIUSignal.ConsoleFontStyle = FontStyleType.ConsoleSecondaryParameter;
			this.uRIUSignal.Cursor = System.Windows.Forms.Cursors.Default;
			this.uRIUSignal.DecimalPlaces = 3;
			this.uRIUSignal.Exclusive = false;
			resources.ApplyResources(this.uRIUSignal, "uRIUSignal");
			this.uRIUSignal.ForeColor = System.Drawing.Color.Navy;
			this.uRIUSignal.Name = "uRIUSignal";
			this.uRIUSignal.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.uRIUSignal.Offline = false;
			this.uRIUSignal.WordWrap = false;
			// 
			// ledPanel
			// 
			resources.ApplyResources(this.ledPanel, "ledPanel");
			this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ledPanel.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.ledPanel.ConsoleFontStyle = FontStyleType.ConsoleGeneral;
			this.ledPanel.Controls.Add(this.runState);
			this.ledPanel.Controls.Add(this.power);
			this.ledPanel.Controls.Add(this.powerLed);
			this.ledPanel.Controls.Add(this.runLED);
			this.ledPanel.Exclusive = false;
			this.ledPanel.ForeColor = System.Drawing.Color.Red;
			this.ledPanel.Name = "ledPanel";
			this.ledPanel.Offline = false;
			this.ledPanel.RoundedCorners = true;
			// 
			// runState
			// 
			this.runState.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.runState.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.runState.ConsoleFontStyle = FontStyleType.ConsoleResults;
			this.runState.DecimalPlaces = -1;
			this.runState.Exclusive = false;
			resources.ApplyResources(this.runState, "runState");
			this.runState.ForeColor = System.Drawing.Color.Navy;
			this.runState.Name = "runState";
			this.runState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.runState.Offline = false;
			this.runState.WordWrap = false;
			// 
			// power
			// 
			this.power.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.power.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.power.ConsoleFontStyle = FontStyleType.ConsoleResults;
			this.power.DecimalPlaces = -1;
			this.power.Exclusive = false;
			resources.ApplyResources(this.power, "power");
			this.power.ForeColor = System.Drawing.Color.Navy;
			this.power.Name = "power";
			this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.power.Offline = false;
			this.power.WordWrap = false;
			// 
			// powerLed
			// 
			resources.ApplyResources(this.powerLed, "powerLed");
			this.powerLed.Mode = ElveZa.LED.Mode.Off;
			this.powerLed.Name = "powerLed";
			// 
			// runLED
			// 
			resources.ApplyResources(this.runLED, "runLED");
			this.runLED.Mode = ElveZa.LED.Mode.Off;
			this.runLED.Name = "runLED";
			// 
			// recycleValveState
			// 
			this.recycleValveState.BackColor = System.Drawing.Color.Transparent;
			this.recycleValveState.ConsoleBackStyle = BackgroundStyleType.NoBorder;
			this.recycleValveState.ConsoleFontStyle = FontStyleType.ConsoleHyperLink;
			this.recycleValveState.Cursor = System.Windows.Forms.Cursors.Hand;
			this.recycleValveState.DecimalPlaces = -1;
			this.recycleValveState.Exclusive = false;
			resources.ApplyResources(this.recycleValveState, "recycleValveState");
			this.recycleValveState.ForeColor = System.Drawing.Color.Blue;
			this.recycleValveState.Name = "recycleValveState";
			this.recycleValveState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.recycleValveState.Offline = false;
			this.recycleValveState.WordWrap = false;
			this.recycleValveState.Click += new System.EventHandler(this.recycleValveState_Click);
			// 
			// purgeValveState
			// 
			this.purgeValveState.BackColor = System.Drawing.Color.Transparent;
			this.purgeValveState.ConsoleBackStyle = BackgroundStyleType.NoBorder;
			this.purgeValveState.ConsoleFontStyle = FontStyleType.ConsoleHyperLink;
			this.purgeValveState.Cursor = System.Windows.Forms.Cursors.Hand;
			this.purgeValveState.DecimalPlaces = -1;
			this.purgeValveState.Exclusive = false;
			resources.ApplyResources(this.purgeValveState, "purgeValveState");
			this.purgeValveState.ForeColor = System.Drawing.Color.Blue;
			this.purgeValveState.Name = "purgeValveState";
			this.purgeValveState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.purgeValveState.Offline = false;
			this.purgeValveState.WordWrap = false;
			this.purgeValveState.Click += new System.EventHandler(this.purgeValveState_Click);
			// 
			// purgeValveLabel
			// 
			this.purgeValveLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.purgeValveLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.purgeValveLabel.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.purgeValveLabel.DecimalPlaces = -1;
			this.purgeValveLabel.Exclusive = false;
			resources.ApplyResources(this.purgeValveLabel, "purgeValveLabel");
			this.purgeValveLabel.ForeColor = System.Drawing.Color.Navy;
			this.purgeValveLabel.Name = "purgeValveLabel";
			this.purgeValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.purgeValveLabel.Offline = false;
			this.purgeValveLabel.WordWrap = false;
			// 
			// recycleValveLabel
			// 
			this.recycleValveLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.recycleValveLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.recycleValveLabel.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.recycleValveLabel.DecimalPlaces = -1;
			this.recycleValveLabel.Exclusive = false;
			resources.ApplyResources(this.recycleValveLabel, "recycleValveLabel");
			this.recycleValveLabel.ForeColor = System.Drawing.Color.Navy;
			this.recycleValveLabel.Name = "recycleValveLabel";
			this.recycleValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.recycleValveLabel.Offline = false;
			this.recycleValveLabel.WordWrap = false;
			// 
			// LampLabel
			// 
			this.LampLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.LampLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.LampLabel.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.LampLabel.DecimalPlaces = -1;
			this.LampLabel.Exclusive = false;
			resources.ApplyResources(this.LampLabel, "LampLabel");
			this.LampLabel.ForeColor = System.Drawing.Color.Navy;
			this.LampLabel.Name = "LampLabel";
			this.LampLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.LampLabel.Offline = false;
			this.LampLabel.WordWrap = false;
			// 
			// flowCellTempSetpoint
			// 
			this.flowCellTempSetpoint.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.flowCellTempSetpoint.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.flowCellTempSetpoint.ConsoleFontStyle = FontStyleType.ConsoleHyperLink;
			this.flowCellTempSetpoint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.flowCellTempSetpoint.DecimalPlaces = -1;
			this.flowCellTempSetpoint.Exclusive = false;
			resources.ApplyResources(this.flowCellTempSetpoint, "flowCellTempSetpoint");
			this.flowCellTempSetpoint.ForeColor = System.Drawing.Color.Blue;
			this.flowCellTempSetpoint.Name = "flowCellTempSetpoint";
			this.flowCellTempSetpoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.flowCellTempSetpoint.Offline = false;
			this.flowCellTempSetpoint.WordWrap = false;
			this.flowCellTempSetpoint.Click += new System.EventHandler(this.flowCellTempSetpoint_Click);
			// 
			// flowCellTemp
			// 
			this.flowCellTemp.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.flowCellTemp.ConsoleBackStyle = BackgroundStyleType.ConsoleLineNoFill;
			this.flowCellTemp.ConsoleFontStyle = FontStyleType.ConsoleSecondaryParameter;
			this.flowCellTemp.DecimalPlaces = 1;
			this.flowCellTemp.Exclusive = false;
			resources.ApplyResources(this.flowCellTemp, "flowCellTemp");
			this.flowCellTemp.ForeColor = System.Drawing.Color.Navy;
			this.flowCellTemp.Name = "flowCellTemp";
			this.flowCellTemp.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.flowCellTemp.Offline = false;
			this.flowCellTemp.WordWrap = false;
			// 
			// flowCellTempLabel
			// 
			this.flowCellTempLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.flowCellTempLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.flowCellTempLabel.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.flowCellTempLabel.DecimalPlaces = -1;
			this.flowCellTempLabel.Exclusive = false;
			resources.ApplyResources(this.flowCellTempLabel, "flowCellTempLabel");
			this.flowCellTempLabel.ForeColor = System.Drawing.Color.Navy;
			this.flowCellTempLabel.Name = "flowCellTempLabel";
			this.flowCellTempLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.flowCellTempLabel.Offline = false;
			this.flowCellTempLabel.WordWrap = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel2.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.consoleLabel2.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.WordWrap = false;
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel1.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.consoleLabel1.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// consoleLabel3
			// 
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel3.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.consoleLabel3.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.consoleLabel3.DecimalPlaces = -1;
			this.consoleLabel3.Exclusive = false;
			resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
			this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.WordWrap = false;
			// 
			// consoleLabel4
			// 
			this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel4.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.consoleLabel4.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.consoleLabel4.DecimalPlaces = -1;
			this.consoleLabel4.Exclusive = false;
			resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
			this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel4.Name = "consoleLabel4";
			this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel4.Offline = false;
			this.consoleLabel4.WordWrap = false;
			// 
			// consoleLabel5
			// 
			this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel5.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.consoleLabel5.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.consoleLabel5.DecimalPlaces = -1;
			this.consoleLabel5.Exclusive = false;
			resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
			this.consoleLabel5.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel5.Name = "consoleLabel5";
			this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel5.Offline = false;
			this.consoleLabel5.WordWrap = false;
			// 
			// wasteConsoleLabel
			// 
			this.wasteConsoleLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.wasteConsoleLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.wasteConsoleLabel.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.wasteConsoleLabel.DecimalPlaces = -1;
			this.wasteConsoleLabel.Exclusive = false;
			resources.ApplyResources(this.wasteConsoleLabel, "wasteConsoleLabel");
			this.wasteConsoleLabel.ForeColor = System.Drawing.Color.Navy;
			this.wasteConsoleLabel.Name = "wasteConsoleLabel";
			this.wasteConsoleLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.wasteConsoleLabel.Offline = false;
			this.wasteConsoleLabel.WordWrap = false;
			// 
			// consoleLabel6
			// 
			this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel6.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.consoleLabel6.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.consoleLabel6.DecimalPlaces = -1;
			this.consoleLabel6.Exclusive = false;
			resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
			this.consoleLabel6.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel6.Name = "consoleLabel6";
			this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel6.Offline = false;
			this.consoleLabel6.WordWrap = false;
			// 
			// consoleLabel7
			// 
			this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel7.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.consoleLabel7.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.consoleLabel7.DecimalPlaces = -1;
			this.consoleLabel7.Exclusive = false;
			resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
			this.consoleLabel7.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel7.Name = "consoleLabel7";
			this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel7.Offline = false;
			this.consoleLabel7.WordWrap = false;
			// 
			// recycleValvePictureBox
			// 
			resources.ApplyResources(this.recycleValvePictureBox, "recycleValvePictureBox");
			this.recycleValvePictureBox.Name = "recycleValvePictureBox";
			this.recycleValvePictureBox.TabStop = false;
			// 
			// consoleLabel8
			// 
			this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel8.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.consoleLabel8.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.consoleLabel8.DecimalPlaces = -1;
			this.consoleLabel8.Exclusive = false;
			resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
			this.consoleLabel8.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel8.Name = "consoleLabel8";
			this.consoleLabel8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel8.Offline = false;
			this.consoleLabel8.WordWrap = false;
			// 
			// consoleLabel9
			// 
			this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel9.ConsoleBackStyle = BackgroundStyleType.ConsoleBackGround;
			this.consoleLabel9.ConsoleFontStyle = FontStyleType.ConsoleLabels;
			this.consoleLabel9.DecimalPlaces = -1;
			this.consoleLabel9.Exclusive = false;
			resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
			this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel9.Name = "consoleLabel9";
			this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel9.Offline = false;
			this.consoleLabel9.WordWrap = false;
			// 
			// W2414SchematicForm
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.recycleValveLabel);
			this.Controls.Add(this.recycleValveState);
			this.Controls.Add(this.recycleValvePictureBox);
			this.Controls.Add(this.consoleLabel9);
			this.Controls.Add(this.wasteConsoleLabel);
			this.Controls.Add(this.consoleLabel8);
			this.Controls.Add(this.consoleLabel7);
			this.Controls.Add(this.consoleLabel6);
			this.Controls.Add(this.consoleLabel5);
			this.Controls.Add(this.consoleLabel4);
			this.Controls.Add(this.consoleLabel3);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.consoleLabel2);
			this.Controls.Add(this.flowCellTempLabel);
			this.Controls.Add(this.flowCellTempSetpoint);
			this.Controls.Add(this.flowCellTemp);
			this.Controls.Add(this.LampLabel);
			this.Controls.Add(this.purgeValveLabel);
			this.Controls.Add(this.purgeValveState);
			this.Controls.Add(this.ledPanel);
			this.Controls.Add(this.uRIUSignal);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MinimizeBox = false;
			this.Name = "W2414SchematicForm";
			this.Deactivate += new System.EventHandler(this.riSchematicForm_Deactivate);
			this.Load += new System.EventHandler(this.RISchematicForm_Load);
			this.Activated += new System.EventHandler(this.riSchematicForm_Activated);
			this.Resize += new System.EventHandler(this.riSchematicForm_Resize);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uRIUSignal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
			this.ledPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.runState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runLED)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValveState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeValveState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeValveLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValveLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LampLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellTempSetpoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellTemp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellTempLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wasteConsoleLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValvePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
 
		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// With no remote the log entry dialog opens without a preselected instrument.
		/// </summary>
		private void menuItem33_Click(object sender, System.EventArgs e)
		{
			AddLogEntry entry = new AddLogEntry();

			if (iRemoteRI != null)
				entry.SelectedInstrument = iRemoteRI.Name;

			entry.ShowDialog();
		}

		//
		// Form Event Handlers
		//
		private void riSchematicForm_Resize(object sender, System.EventArgs e)
		{
			// Disallow closing, maximizing, and minimizing of the form
			ControlBox = false;
			MinimizeBox = false;
			MaximizeBox = false;
		}

        /// <summary>
        /// The XML is assigned before IsOnLine and IsExclusive are read. If either throws, the
        /// status is still displayed while the flags keep their previous values.
        /// </summary>
        private void GetStatusThread( out object statusObject )
        {
            statusObject = null;
            

            try
            {
                if (iRemoteRI != null)
                {
                    string statusDataString = iRemoteRI.RIStatusXml;
                    statusObject = statusDataString;
                    isOffline = !iRemoteRI.IsOnLine;
					isExclusive = iRemoteRI.IsExclusive;
                }
                else
                {
                    isOffline = true;
                    isExclusive = false;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Offline is set before anything else, so a null status still updates the offline look and
        /// then only turns the LEDs off. Each element is read with SelectSingleNode, so a missing
        /// element gives a null node and throws. The catch logs it and skips the rest of this
        /// update.
        /// </summary>
        private void DisplayStatusData(object oStatusXml)
        {
            try
            {
                Offline = isOffline;

                if (oStatusXml != null)
                {
                    string statusDataString = (string)oStatusXml;
                    XmlDocument statusDataDoc = new XmlDocument();
                    statusDataDoc.LoadXml(statusDataString);
                    riRoot = statusDataDoc.DocumentElement;

                    // Check system state to see if we are initializing
                    string stringInitializing = Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
                    // An exact match against the localized initializing text. While initializing,
                    // the ActivateSchematic button is disabled below.
                    bool initializing = ((riRoot.SelectSingleNode("State")).InnerText == stringInitializing);

                    recycleValveState.TruncatedText   = riRoot.SelectSingleNode("RecycleValveState").InnerText;
                    purgeValveState.TruncatedText     = riRoot.SelectSingleNode("PurgeValveState").InnerText;
                    flowCellTemp.TruncatedText		  = riRoot.SelectSingleNode("FlowCellTempCurrent").InnerText;

					string disabled = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
                    bool tempEnable = false;
					// TryParse leaves the flag false for any text other than "True" or "False"
					// (any case). The setpoint label then shows the localized off text instead of
					// a number.
					bool.TryParse(riRoot.SelectSingleNode("FlowCellTempEnable").InnerText, out tempEnable);
					if (tempEnable)
						flowCellTempSetpoint.TruncatedText = riRoot.SelectSingleNode("FlowCellTempSetpoint").InnerText;
					else
						flowCellTempSetpoint.TruncatedText = disabled;

                    toolbar.SetOffline("ri", isOffline, isExclusive);

                    try
                    {
                        bool hasSystemFlow = Globals.HasSystemFlow;

                        toolbar.EnableButton(ConsoleToolBar.ToolButton.StopFlow, hasSystemFlow);
                    }
                    catch
                    {
                    }

                    // If the detector is exclusive, the form is marked exclusive only while the
                    // system is not exclusive. The button is enabled only while the system is
                    // exclusive and not initializing. The block below sets the same two values
                    // again, and because it runs later, its result is the one that stays after
                    // each poll; it also disables the button while offline.
                    if (isExclusive)
                    {
                        Exclusive = !(Globals.s_IRemote.RemoteSystem.IsExclusive);
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !initializing && Globals.s_IRemote.RemoteSystem.IsExclusive);
					}
					else
					{
                        Exclusive = true;
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !initializing);
					}

					// update the LEDs
					riTopForm.SetRILeds(this, statusDataDoc, powerLed, runLED);

					// Toolbar update

                    string ON = Resources.GetICSEnumeration("gBoolean", "BooleanOn_1B");
                    string OFF = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");

				    // AutoZero needs the detector online and either the system in interactive mode
				    // or the detector not exclusive. For example, online, exclusive and not
				    // interactive gives false.
				    bool realtimeConnected = (!isOffline) && ((Globals.s_IRemote.RemoteSystem.IsInteractive) || !isExclusive);

				    toolbar.EnableButton(ConsoleToolBar.ToolButton.AutoZero, realtimeConnected);

					// The button image shows locked while the system is exclusive and unlocked
					// otherwise.
					toolbar.SetButtonImage(ConsoleToolBar.ToolButton.ActivateSchematic, (Globals.s_IRemote.RemoteSystem.IsExclusive ? (int)ExclusiveAccessButton.locked : (int)ExclusiveAccessButton.unlocked));

					if (isExclusive)
					{
						Exclusive = !Globals.s_IRemote.RemoteSystem.IsExclusive;
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !Offline && !initializing && Globals.s_IRemote.RemoteSystem.IsExclusive);
					}
					else
					{
                        Exclusive = true;
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !Offline && !initializing);
					}
					String serialNumber = Resources.GetString("RISchematic_SerialNumber");
					uRIUSignal.TruncatedText = riRoot.SelectSingleNode("RIUSignal").InnerText;
					
					// recycle\purge valve status
					if( purgeValveState.TruncatedText == Resources.GetICSEnumeration( "tPurgeValveState", "PurgeValveState_2" ))
						pictureBox1.Image = this.purgeModeBmp;
					else if( purgeValveState.TruncatedText == Resources.GetICSEnumeration( "tPurgeValveState", "PurgeValveState_1" ))
						pictureBox1.Image = this.analyticalModeBmp;

					// As with the purge image above, a valve text matching none of the listed
					// enumeration texts leaves the previous image in place.
					if( recycleValveState.TruncatedText == Resources.GetICSEnumeration( "tRecycleValveState", "RecycleValveState_0" ))
						this.recycleValvePictureBox.Image = this.noRecycleValveBmp;
					else if( recycleValveState.TruncatedText == Resources.GetICSEnumeration( "tRecycleValveState", "RecycleValveState_1" ))
						this.recycleValvePictureBox.Image = this.recycleValveRecycleBmp;
					else if( recycleValveState.TruncatedText == Resources.GetICSEnumeration( "tRecycleValveState", "RecycleValveState_2" ))
						this.recycleValvePictureBox.Image = this.recycleValveWasteBmp;
                }
				else
					riTopForm.SetRILeds(this, null, powerLed, runLED);
			}
			catch (Exception ex)
			{
                TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Polling resumes on every activation, and F1 is pointed at the interactive control topic
		/// in the module's help sub-file.
		/// </summary>
		private void riSchematicForm_Activated(object sender, EventArgs e)
		{
            if (!initialized)
            {
                initialized = true;
            }

            realtimeThread.EnableUpdates = true;

			F1HelpFilter.SetHelpID( this, "", helpFile + helpKeyword, identityInfo.HelpFile + ".chm" );
		}

		/// <summary>
		/// Leaving the window stops polling. If the system is interactive, it also releases
		/// interactive mode, resets the detector and shows the exit notice.
		/// </summary>
		private void riSchematicForm_Deactivate(object sender, EventArgs e)
		{
            realtimeThread.EnableUpdates = false;
			ReleaseAndReset();
            F1HelpFilter.SetDefaultHelpID();
		}

		/// <summary>
		/// Unlike the top form's toolbar, this one has ActivateSchematic and no plot buttons. Its
		/// stop-flow and return-home delegates are the shared Globals handlers.
		/// </summary>
		private ConsoleToolBar AddToolbar(Form f)
		{
			ConsoleToolBar toolbar;

			ConsoleToolBar.ToolButton[] buttons =  {  ConsoleToolBar.ToolButton.StopFlow,
														ConsoleToolBar.ToolButton.Separator, 
														ConsoleToolBar.ToolButton.AutoZero,
														ConsoleToolBar.ToolButton.Separator,
														ConsoleToolBar.ToolButton.ActivateSchematic, 
														ConsoleToolBar.ToolButton.ReturnHome};
			// Size is the form's size at the time the constructor calls this.
			toolbar = new ConsoleToolBar(Size, buttons);
			toolbar.Size = new Size(toolbar.Width, this.Height);
			f.Controls.Add(toolbar);

			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.AutoZero, new ConsoleToolBar.ToolButtonDelegate(OnAutoZero));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ActivateSchematic, new ConsoleToolBar.ToolButtonDelegate(ActivateSchematic_Click));
			toolbar.SetButtonTooltip(ConsoleToolBar.ToolButton.AutoZero, Resources.GetString("ToolBar_AutoZeroTooltip"));

			return toolbar;
		}

        /// <summary>
        /// Does nothing unless the system is interactive. The order is release, then reset the
        /// detector, then inform the user.
        /// </summary>
        private void ReleaseAndReset()
        {
            if (Globals.s_IRemote.RemoteSystem.IsInteractive)
            {
                Globals.s_IRemote.RemoteSystem.ReleaseInteractive();
                iRemoteRI.ResetRI();
                AcquityMessageBox.Show( Resources.GetString("RISchematic_ExitPrompt"), Resources.GetString("RISchematic_ExitCaption"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information );
            }
        }

		/// <summary>
		/// Works as a toggle: in interactive mode it releases and resets, otherwise it requests
		/// interactive mode.
		/// </summary>
		private void ActivateSchematic_Click(Object sender, EventArgs e)
		{
            if (Globals.s_IRemote.RemoteSystem.IsInteractive)
            {
                ReleaseAndReset();
            }
            else
            {                
                Globals.s_IRemote.RemoteSystem.RequestInteractive();
            }
		}

		private void serviceModeOnly_Visable(System.Object sender, System.EventArgs e)
		{
			((MenuCommand)sender).Visible = Globals.isServiceMode;
		}

		public void OnAutoZero(System.Object sender, System.EventArgs e)
		{
			RIGlobals.AutoZero(iRemoteRI);
		}

		private void RISchematicForm_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The flag is true only when the label text equals the localized RISchematic_Recycle
		/// string. It is compared as an exact string, so any other text passes false.
		/// </summary>
		private void recycleValveState_Click(object sender, System.EventArgs e)
		{
			bool recycleValveSetting = recycleValveState.Text == Resources.GetString("RISchematic_Recycle");
			RIGlobals.SetRecycle(iRemoteRI, recycleValveSetting);
		}

		private void purgeValveState_Click(object sender, System.EventArgs e)
		{
            // Option 2 is purge (Setting 1) and option 1 is normal (Setting 0). The dialog starts
            // on the current position, and the valve is set only when it returns OK.
            RadioParameterForm radioParamForm = new RadioParameterForm(helpFile, helpKeyword);
			radioParamForm.AutoScaleMode = AutoScaleMode.Font;
			radioParamForm.Text = Resources.GetString("RISchematic_PurgeValve");
			radioParamForm.Prompt = Resources.GetString("RISchematic_ValvePosition");
			radioParamForm.Option1 = Resources.GetString("RISchematic_Normal");
			radioParamForm.Option2 = Resources.GetString("RISchematic_Purge");
            if (purgeValveState.Text == Resources.GetString("RISchematic_Purge"))
                radioParamForm.Setting = 1;
            else 
                radioParamForm.Setting = 0;

            if (radioParamForm.ShowDialog() == DialogResult.OK)
            {
                iRemoteRI.SetPurgeValve(radioParamForm.Setting == 1);
			}

		}

		private void flowCellTempSetpoint_Click(object sender, System.EventArgs e)
		{
			// Strips the unit added by the constructor. For example, "35.0 °C" finds the unit at
			// index 5, and Substring(0, 4) gives "35.0", dropping the separating space too. Off
			// text without the unit is passed through unchanged.
			int flowCellTempSetpointIndex = flowCellTempSetpoint.Text.IndexOf( Resources.GetString("DegreeC"));

			if ( flowCellTempSetpointIndex > -1)
			{
				RIGlobals.ShowSetFlowCellTemp(iRemoteRI, flowCellTempSetpoint.Text.Substring( 0, flowCellTempSetpointIndex-1 ));
			}
			else
			{
				RIGlobals.ShowSetFlowCellTemp(iRemoteRI, flowCellTempSetpoint.Text);
			}
		}
	}
}
