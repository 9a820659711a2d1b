/*
 * Shows the live status of a remote mass-spectrometer interface as readbacks, LEDs and state text,
 * and hosts the toolbar and menus that act on it. The constructor wires a RealtimeThread so that
 * its RealTimeThreadEvent calls GetStatusThread to fetch the raw status XML string from the
 * remote, and its DisplayStatusDataEvent hands that string to DisplayStatusData. DisplayStatusData
 * parses the XML, picks which labels to show from the reported ion mode, formats each readback,
 * and sets the form's lockout and the toolbar state. Updates are enabled in the Activated handler
 * and disabled on Deactivate and in Dispose. The ionMode field is shared between the status update
 * and the ion-mode dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ElveZa;
using System.Xml;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Form for the instrument schematic page; the attribute keeps the class from being exposed to
	/// COM.
	/// </summary>
	[ComVisible(false)]
	public class MSDisplaySQForm : ElveZa.ConsoleForm
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Remote instrument interface from the constructor; it supplies the status XML plus the
		/// online, offline, locked and model flags read throughout the form.
		/// </summary>
		private IRemoteMS iRemoteMS						= null;
		public  MSToolBar toolbar;
		private MenuControl				topMenu;
		private RealtimeThread			realtimeThread;
		/// <summary>
		/// Filled by reference from F1HelpFilter.GetHelpID each time the form is activated.
		/// </summary>
		private string					filename, keyword;
		private ElveZa.ConsoleLabel power;
		private ElveZa.ConsolePanel ledPanel;
		internal ElveZa.ConsoleStatusLED operateStandbyLed;
		private ElveZa.ConsoleLabel operate;
		private ElveZa.ConsolePanel displayPanel;
		private System.Windows.Forms.PictureBox sqPicture;
		private ElveZa.ConsoleLabel probeLabel;
		private ElveZa.ConsoleLabel quadLabel;
		private ElveZa.ConsoleLabel analyserLabel;
		private ElveZa.ConsoleLabel detectorLabel;
		private ElveZa.ConsoleLabel gasLabel;
		private ElveZa.ConsoleLabel sourceHexapoleLabel;
		private ElveZa.ConsoleLabel extractorLabel;
		private ElveZa.ConsoleLabel sourceLabel;
		private ElveZa.ConsoleLabel capillaryLabel;
		private ElveZa.ConsoleLabel coneLabel;
		private ElveZa.ConsoleLabel extractorReadbackLabel;
		private ElveZa.ConsoleLabel sourceTempReadbackLabel;
		private ElveZa.ConsoleLabel capillaryReadbackLabel;
		private ElveZa.ConsoleLabel analyserReadbackLabel;
		private ElveZa.ConsoleLabel coneGasFlowReadbackLabel;
		private ElveZa.ConsoleLabel coneReadbackLabel;
		private ElveZa.ConsoleLabel phosphorLabel;
		private ElveZa.ConsoleLabel desolvationReadbackLabel;
		private ElveZa.ConsoleLabel desolvationLabel;
		private ElveZa.ConsoleLabel apciProbeLabel;
		private ElveZa.ConsoleLabel apciTempReadback;
		private ElveZa.ConsoleLabel desolvationGasFlowReadback;
		private ElveZa.ConsoleLabel coronaLabel;
		private ElveZa.ConsoleLabel coronaReadbackLabel;
		private ElveZa.ConsoleLabel cone2ReadbackLabel;
		private ElveZa.ConsoleLabel dynodeLabel1;
		private ElveZa.ConsoleLabel ionModeLabel;
		private ElveZa.ConsoleLabel alarmText;
		private ElveZa.ConsoleLabel stateText;
		private ElveZa.ConsoleLabel appiLampLabel;
		internal ElveZa.ConsoleStatusLED powerLed;
		/// <summary>
		/// Last ION_MODE text read from the status XML; it seeds the ion-mode dialog and is
		/// replaced by that dialog's choice and again by the next status update.
		/// </summary>
		private string					ionMode = "";
		/// <summary>
		/// Resolved once at construction; SetMSHealth shows it whenever the global remote reports
		/// offline.
		/// </summary>
		private string					targetOfflineText = Resources.GetString("targetOffline");

		public MSDisplaySQForm(IRemoteMS iRemote, MSDetectorTopForm parent)
		{
			// Must be assigned before AddToolbar runs below, because AddToolbar reads IsTQ and
			// IsTQD2 from this field.
			iRemoteMS = iRemote;

			InitializeComponent();

			this.Exclusive = true;

			// Uses the parent form's AddMenu with this form as target, not this class's own
			// AddMenu override.
			topMenu	= parent.AddMenu(this);
			// Called after InitializeComponent so the toolbar is sized from the form's designed
			// Size.
			toolbar	= this.AddToolbar(this);
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.OperationalPage);
			ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.OperationalPage);
			ConsoleStyles.ChangeFont(topMenu, FontStyleType.ConsoleMenus);

			// Both handlers must be attached before updates are enabled in the Activated handler,
			// or a cycle could fetch status with nowhere to display it.
			realtimeThread = new RealtimeThread(this);
			realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.GetStatusThread);
			realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.DisplayStatusData);
		}

		protected override void Dispose(bool disposing)
		{
			// Updates are turned off before the child controls are disposed, so the realtime
			// thread is told to stop pushing status into controls that are going away.
			realtimeThread.EnableUpdates = false;
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSDisplaySQForm));
			this.power = new ElveZa.ConsoleLabel();
			this.ledPanel = new ElveZa.ConsolePanel();
			this.powerLed = new ElveZa.ConsoleStatusLED();
			this.operateStandbyLed = new ElveZa.ConsoleStatusLED();
			this.operate = new ElveZa.ConsoleLabel();
			this.displayPanel = new ElveZa.ConsolePanel();
			this.appiLampLabel = new ElveZa.ConsoleLabel();
			this.coronaReadbackLabel = new ElveZa.ConsoleLabel();
			this.capillaryReadbackLabel = new ElveZa.ConsoleLabel();
			this.coneLabel = new ElveZa.ConsoleLabel();
			this.ionModeLabel = new ElveZa.ConsoleLabel();
			this.dynodeLabel1 = new ElveZa.ConsoleLabel();
			this.coneReadbackLabel = new ElveZa.ConsoleLabel();
			this.cone2ReadbackLabel = new ElveZa.ConsoleLabel();
			this.coronaLabel = new ElveZa.ConsoleLabel();
			this.capillaryLabel = new ElveZa.ConsoleLabel();
			this.desolvationLabel = new ElveZa.ConsoleLabel();
			this.extractorLabel = new ElveZa.ConsoleLabel();
			this.desolvationGasFlowReadback = new ElveZa.ConsoleLabel();
			this.apciProbeLabel = new ElveZa.ConsoleLabel();
			this.apciTempReadback = new ElveZa.ConsoleLabel();
			this.desolvationReadbackLabel = new ElveZa.ConsoleLabel();
			this.phosphorLabel = new ElveZa.ConsoleLabel();
			this.coneGasFlowReadbackLabel = new ElveZa.ConsoleLabel();
			this.sourceTempReadbackLabel = new ElveZa.ConsoleLabel();
			this.analyserReadbackLabel = new ElveZa.ConsoleLabel();
			this.extractorReadbackLabel = new ElveZa.ConsoleLabel();
			this.sourceLabel = new ElveZa.ConsoleLabel();
			this.analyserLabel = new ElveZa.ConsoleLabel();
			this.detectorLabel = new ElveZa.ConsoleLabel();
			this.gasLabel = new ElveZa.ConsoleLabel();
			this.sourceHexapoleLabel = new ElveZa.ConsoleLabel();
			this.quadLabel = new ElveZa.ConsoleLabel();
			this.probeLabel = new ElveZa.ConsoleLabel();
			this.sqPicture = new System.Windows.Forms.PictureBox();
			this.alarmText = new ElveZa.ConsoleLabel();
			this.stateText = new ElveZa.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
			this.ledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.operate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.displayPanel)).BeginInit();
			this.displayPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.appiLampLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coronaReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.capillaryReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coneLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dynodeLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coneReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cone2ReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coronaLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.capillaryLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.extractorLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowReadback)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.apciProbeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.apciTempReadback)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.phosphorLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasFlowReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.analyserReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.extractorReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.analyserLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.detectorLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gasLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceHexapoleLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.quadLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.probeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sqPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// ledPanel
			// 
			resources.ApplyResources(this.ledPanel, "ledPanel");
			this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.OperationalPage;
			this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.StaticMedium;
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
			// powerLed
			// 
			resources.ApplyResources(this.powerLed, "powerLed");
			this.powerLed.Mode = ElveZa.LED.Mode.Off;
			this.powerLed.Name = "powerLed";
			// 
			// power
			// 
			this.power.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.OperationalPage;
			this.power.ConsoleFontStyle = ElveZa.FontStyleType.StaticLarge;
			this.power.DecimalPlaces = -1;
			this.power.Exclusive = false;
			resources.ApplyResources(this.power, "power");
			this.power.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.power.Name = "power";
			this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.power.Offline = false;
			this.power.WordWrap = false;
			// 
			// operateStandbyLed
			// 
			resources.ApplyResources(this.operateStandbyLed, "operateStandbyLed");
			this.operateStandbyLed.Mode = ElveZa.LED.Mode.Off;
			this.operateStandbyLed.Name = "operateStandbyLed";
			// 
			// operate
			// 
			this.operate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.operate.ConsoleBackStyle = ElveZa.BackgroundStyleType.OperationalPage;
			this.operate.ConsoleFontStyle = ElveZa.FontStyleType.StaticLarge;
			this.operate.DecimalPlaces = -1;
			this.operate.Exclusive = false;
			resources.ApplyResources(this.operate, "operate");
			this.operate.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.operate.Name = "operate";
			this.operate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.operate.Offline = false;
			this.operate.WordWrap = false;
			// 
			// displayPanel
			// 
			resources.ApplyResources(this.displayPanel, "displayPanel");
			this.displayPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.displayPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.OperationalPage;
			this.displayPanel.ConsoleFontStyle = ElveZa.FontStyleType.StaticMedium;
			this.displayPanel.Controls.Add(this.appiLampLabel);
			this.displayPanel.Controls.Add(this.coronaReadbackLabel);
			this.displayPanel.Controls.Add(this.capillaryReadbackLabel);
			this.displayPanel.Controls.Add(this.coneLabel);
			this.displayPanel.Controls.Add(this.ionModeLabel);
			this.displayPanel.Controls.Add(this.dynodeLabel1);
			this.displayPanel.Controls.Add(this.coneReadbackLabel);
			this.displayPanel.Controls.Add(this.cone2ReadbackLabel);
			this.displayPanel.Controls.Add(this.coronaLabel);
			this.displayPanel.Controls.Add(this.capillaryLabel);
			this.displayPanel.Controls.Add(this.desolvationLabel);
			this.displayPanel.Controls.Add(this.extractorLabel);
			this.displayPanel.Controls.Add(this.desolvationGasFlowReadback);
			this.displayPanel.Controls.Add(this.apciProbeLabel);
			this.displayPanel.Controls.Add(this.apciTempReadback);
			this.displayPanel.Controls.Add(this.desolvationReadbackLabel);
			this.displayPanel.Controls.Add(this.phosphorLabel);
			this.displayPanel.Controls.Add(this.coneGasFlowReadbackLabel);
			this.displayPanel.Controls.Add(this.sourceTempReadbackLabel);
			this.displayPanel.Controls.Add(this.analyserReadbackLabel);
			this.displayPanel.Controls.Add(this.extractorReadbackLabel);
			this.displayPanel.Controls.Add(this.sourceLabel);
			this.displayPanel.Controls.Add(this.analyserLabel);
			this.displayPanel.Controls.Add(this.detectorLabel);
			this.displayPanel.Controls.Add(this.gasLabel);
			this.displayPanel.Controls.Add(this.sourceHexapoleLabel);
			this.displayPanel.Controls.Add(this.quadLabel);
			this.displayPanel.Controls.Add(this.probeLabel);
			this.displayPanel.Controls.Add(this.sqPicture);
			this.displayPanel.Exclusive = false;
			this.displayPanel.ForeColor = System.Drawing.Color.Red;
			this.displayPanel.Name = "displayPanel";
			this.displayPanel.Offline = false;
			this.displayPanel.RoundedCorners = true;
			// 
			// appiLampLabel
			// 
			this.appiLampLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.appiLampLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.OperationalPage;
			this.appiLampLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.appiLampLabel.DecimalPlaces = -1;
			this.appiLampLabel.Exclusive = false;
			resources.ApplyResources(this.appiLampLabel, "appiLampLabel");
			this.appiLampLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.appiLampLabel.Name = "appiLampLabel";
			this.appiLampLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.appiLampLabel.Offline = false;
			this.appiLampLabel.WordWrap = false;
			// 
			// coronaReadbackLabel
			// 
			this.coronaReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.coronaReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSConsoleReadback;
			this.coronaReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSConsoleValueLarge;
			this.coronaReadbackLabel.DecimalPlaces = -1;
			this.coronaReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.coronaReadbackLabel, "coronaReadbackLabel");
			this.coronaReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.coronaReadbackLabel.Name = "coronaReadbackLabel";
			this.coronaReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.coronaReadbackLabel.Offline = false;
			this.coronaReadbackLabel.WordWrap = false;
			// 
			// capillaryReadbackLabel
			// 
			this.capillaryReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.capillaryReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSConsoleReadback;
			this.capillaryReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSConsoleValueLarge;
			this.capillaryReadbackLabel.DecimalPlaces = -1;
			this.capillaryReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.capillaryReadbackLabel, "capillaryReadbackLabel");
			this.capillaryReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.capillaryReadbackLabel.Name = "capillaryReadbackLabel";
			this.capillaryReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.capillaryReadbackLabel.Offline = false;
			this.capillaryReadbackLabel.WordWrap = false;
			// 
			// coneLabel
			// 
			this.coneLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.coneLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LabelWithBackColour;
			this.coneLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.coneLabel.DecimalPlaces = -1;
			this.coneLabel.Exclusive = false;
			resources.ApplyResources(this.coneLabel, "coneLabel");
			this.coneLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.coneLabel.Name = "coneLabel";
			this.coneLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.coneLabel.Offline = false;
			this.coneLabel.WordWrap = false;
			// 
			// ionModeLabel
			// 
			this.ionModeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ionModeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.OperationalPage;
			this.ionModeLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.ionModeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ionModeLabel.DecimalPlaces = 0;
			this.ionModeLabel.Exclusive = false;
			resources.ApplyResources(this.ionModeLabel, "ionModeLabel");
			this.ionModeLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.ionModeLabel.Name = "ionModeLabel";
			this.ionModeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.ionModeLabel.Offline = false;
			this.ionModeLabel.WordWrap = false;
			this.ionModeLabel.Click += new System.EventHandler(this.ionModeLabel_Click);
			// 
			// dynodeLabel1
			// 
			this.dynodeLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.dynodeLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.LabelWithBackColour;
			this.dynodeLabel1.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.dynodeLabel1.DecimalPlaces = -1;
			this.dynodeLabel1.Exclusive = false;
			resources.ApplyResources(this.dynodeLabel1, "dynodeLabel1");
			this.dynodeLabel1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dynodeLabel1.Name = "dynodeLabel1";
			this.dynodeLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.dynodeLabel1.Offline = false;
			this.dynodeLabel1.WordWrap = false;
			// 
			// coneReadbackLabel
			// 
			this.coneReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.coneReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSConsoleReadback;
			this.coneReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSConsoleValueLarge;
			this.coneReadbackLabel.DecimalPlaces = 0;
			this.coneReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.coneReadbackLabel, "coneReadbackLabel");
			this.coneReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.coneReadbackLabel.Name = "coneReadbackLabel";
			this.coneReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.coneReadbackLabel.Offline = false;
			this.coneReadbackLabel.WordWrap = false;
			// 
			// cone2ReadbackLabel
			// 
			this.cone2ReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.cone2ReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSConsoleReadback;
			this.cone2ReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSConsoleValueLarge;
			this.cone2ReadbackLabel.DecimalPlaces = 0;
			this.cone2ReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.cone2ReadbackLabel, "cone2ReadbackLabel");
			this.cone2ReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.cone2ReadbackLabel.Name = "cone2ReadbackLabel";
			this.cone2ReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.cone2ReadbackLabel.Offline = false;
			this.cone2ReadbackLabel.WordWrap = false;
			// 
			// coronaLabel
			// 
			this.coronaLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.coronaLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LabelWithBackColour;
			this.coronaLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.coronaLabel.DecimalPlaces = -1;
			this.coronaLabel.Exclusive = false;
			resources.ApplyResources(this.coronaLabel, "coronaLabel");
			this.coronaLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.coronaLabel.Name = "coronaLabel";
			this.coronaLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.coronaLabel.Offline = false;
			this.coronaLabel.WordWrap = false;
			// 
			// capillaryLabel
			// 
			this.capillaryLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.capillaryLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LabelWithBackColour;
			this.capillaryLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.capillaryLabel.DecimalPlaces = -1;
			this.capillaryLabel.Exclusive = false;
			resources.ApplyResources(this.capillaryLabel, "capillaryLabel");
			this.capillaryLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.capillaryLabel.Name = "capillaryLabel";
			this.capillaryLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.capillaryLabel.Offline = false;
			this.capillaryLabel.WordWrap = false;
			// 
			// desolvationLabel
			// 
			this.desolvationLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.desolvationLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LabelWithBackColour;
			this.desolvationLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.desolvationLabel.DecimalPlaces = -1;
			this.desolvationLabel.Exclusive = false;
			resources.ApplyResources(this.desolvationLabel, "desolvationLabel");
			this.desolvationLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.desolvationLabel.Name = "desolvationLabel";
			this.desolvationLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.desolvationLabel.Offline = false;
			this.desolvationLabel.WordWrap = false;
			// 
			// extractorLabel
			// 
			this.extractorLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.extractorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LabelWithBackColour;
			this.extractorLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.extractorLabel.DecimalPlaces = -1;
			this.extractorLabel.Exclusive = false;
			resources.ApplyResources(this.extractorLabel, "extractorLabel");
			this.extractorLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.extractorLabel.Name = "extractorLabel";
			this.extractorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.extractorLabel.Offline = false;
			this.extractorLabel.WordWrap = false;
			// 
			// desolvationGasFlowReadback
			// 
			this.desolvationGasFlowReadback.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.desolvationGasFlowReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSConsoleReadback;
			this.desolvationGasFlowReadback.ConsoleFontStyle = ElveZa.FontStyleType.MSConsoleValueLarge;
			this.desolvationGasFlowReadback.DecimalPlaces = 0;
			this.desolvationGasFlowReadback.Exclusive = false;
			resources.ApplyResources(this.desolvationGasFlowReadback, "desolvationGasFlowReadback");
			this.desolvationGasFlowReadback.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.desolvationGasFlowReadback.Name = "desolvationGasFlowReadback";
			this.desolvationGasFlowReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.desolvationGasFlowReadback.Offline = false;
			this.desolvationGasFlowReadback.WordWrap = false;
			// 
			// apciProbeLabel
			// 
			this.apciProbeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.apciProbeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.OperationalPage;
			this.apciProbeLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.apciProbeLabel.DecimalPlaces = -1;
			this.apciProbeLabel.Exclusive = false;
			resources.ApplyResources(this.apciProbeLabel, "apciProbeLabel");
			this.apciProbeLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.apciProbeLabel.Name = "apciProbeLabel";
			this.apciProbeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.apciProbeLabel.Offline = false;
			this.apciProbeLabel.WordWrap = false;
			// 
			// apciTempReadback
			// 
			this.apciTempReadback.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.apciTempReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSConsoleReadback;
			this.apciTempReadback.ConsoleFontStyle = ElveZa.FontStyleType.MSConsoleValueLarge;
			this.apciTempReadback.DecimalPlaces = 0;
			this.apciTempReadback.Exclusive = false;
			resources.ApplyResources(this.apciTempReadback, "apciTempReadback");
			this.apciTempReadback.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.apciTempReadback.Name = "apciTempReadback";
			this.apciTempReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.apciTempReadback.Offline = false;
			this.apciTempReadback.WordWrap = false;
			// 
			// desolvationReadbackLabel
			// 
			this.desolvationReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.desolvationReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSConsoleReadback;
			this.desolvationReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSConsoleValueLarge;
			this.desolvationReadbackLabel.DecimalPlaces = 0;
			this.desolvationReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.desolvationReadbackLabel, "desolvationReadbackLabel");
			this.desolvationReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.desolvationReadbackLabel.Name = "desolvationReadbackLabel";
			this.desolvationReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.desolvationReadbackLabel.Offline = false;
			this.desolvationReadbackLabel.WordWrap = false;
			// 
			// phosphorLabel
			// 
			this.phosphorLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.phosphorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LabelWithBackColour;
			this.phosphorLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.phosphorLabel.DecimalPlaces = -1;
			this.phosphorLabel.Exclusive = false;
			resources.ApplyResources(this.phosphorLabel, "phosphorLabel");
			this.phosphorLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.phosphorLabel.Name = "phosphorLabel";
			this.phosphorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.phosphorLabel.Offline = false;
			this.phosphorLabel.WordWrap = false;
			// 
			// coneGasFlowReadbackLabel
			// 
			this.coneGasFlowReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.coneGasFlowReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSConsoleReadback;
			this.coneGasFlowReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSConsoleValueLarge;
			this.coneGasFlowReadbackLabel.DecimalPlaces = 0;
			this.coneGasFlowReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.coneGasFlowReadbackLabel, "coneGasFlowReadbackLabel");
			this.coneGasFlowReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.coneGasFlowReadbackLabel.Name = "coneGasFlowReadbackLabel";
			this.coneGasFlowReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.coneGasFlowReadbackLabel.Offline = false;
			this.coneGasFlowReadbackLabel.WordWrap = false;
			// 
			// sourceTempReadbackLabel
			// 
			this.sourceTempReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.sourceTempReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSConsoleReadback;
			this.sourceTempReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSConsoleValueLarge;
			this.sourceTempReadbackLabel.DecimalPlaces = 0;
			this.sourceTempReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.sourceTempReadbackLabel, "sourceTempReadbackLabel");
			this.sourceTempReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.sourceTempReadbackLabel.Name = "sourceTempReadbackLabel";
			this.sourceTempReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.sourceTempReadbackLabel.Offline = false;
			this.sourceTempReadbackLabel.WordWrap = false;
			// 
			// analyserReadbackLabel
			// 
			this.analyserReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.analyserReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSConsoleReadback;
			this.analyserReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSConsoleValueLarge;
			this.analyserReadbackLabel.DecimalPlaces = -1;
			this.analyserReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.analyserReadbackLabel, "analyserReadbackLabel");
			this.analyserReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.analyserReadbackLabel.Name = "analyserReadbackLabel";
			this.analyserReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.analyserReadbackLabel.Offline = false;
			this.analyserReadbackLabel.WordWrap = false;
			// 
			// extractorReadbackLabel
			// 
			this.extractorReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.extractorReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSConsoleReadback;
			this.extractorReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSConsoleValueLarge;
			this.extractorReadbackLabel.DecimalPlaces = -1;
			this.extractorReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.extractorReadbackLabel, "extractorReadbackLabel");
			this.extractorReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.extractorReadbackLabel.Name = "extractorReadbackLabel";
			this.extractorReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.extractorReadbackLabel.Offline = false;
			this.extractorReadbackLabel.WordWrap = false;
			// 
			// sourceLabel
			// 
			this.sourceLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.sourceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LabelWithBackColour;
			this.sourceLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.sourceLabel.DecimalPlaces = -1;
			this.sourceLabel.Exclusive = false;
			resources.ApplyResources(this.sourceLabel, "sourceLabel");
			this.sourceLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.sourceLabel.Name = "sourceLabel";
			this.sourceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.sourceLabel.Offline = false;
			this.sourceLabel.WordWrap = false;
			// 
			// analyserLabel
			// 
			this.analyserLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.analyserLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.OperationalPage;
			this.analyserLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.analyserLabel.DecimalPlaces = -1;
			this.analyserLabel.Exclusive = false;
			resources.ApplyResources(this.analyserLabel, "analyserLabel");
			this.analyserLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.analyserLabel.Name = "analyserLabel";
			this.analyserLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.analyserLabel.Offline = false;
			this.analyserLabel.WordWrap = false;
			// 
			// detectorLabel
			// 
			this.detectorLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.detectorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.OperationalPage;
			this.detectorLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.detectorLabel.DecimalPlaces = -1;
			this.detectorLabel.Exclusive = false;
			resources.ApplyResources(this.detectorLabel, "detectorLabel");
			this.detectorLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.detectorLabel.Name = "detectorLabel";
			this.detectorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.detectorLabel.Offline = false;
			this.detectorLabel.WordWrap = false;
			// 
			// gasLabel
			// 
			this.gasLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.gasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.OperationalPage;
			this.gasLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.gasLabel.DecimalPlaces = -1;
			this.gasLabel.Exclusive = false;
			resources.ApplyResources(this.gasLabel, "gasLabel");
			this.gasLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.gasLabel.Name = "gasLabel";
			this.gasLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.gasLabel.Offline = false;
			this.gasLabel.WordWrap = false;
			// 
			// sourceHexapoleLabel
			// 
			this.sourceHexapoleLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.sourceHexapoleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LabelWithBackColour;
			this.sourceHexapoleLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.sourceHexapoleLabel.DecimalPlaces = -1;
			this.sourceHexapoleLabel.Exclusive = false;
			resources.ApplyResources(this.sourceHexapoleLabel, "sourceHexapoleLabel");
			this.sourceHexapoleLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.sourceHexapoleLabel.Name = "sourceHexapoleLabel";
			this.sourceHexapoleLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.sourceHexapoleLabel.Offline = false;
			this.sourceHexapoleLabel.WordWrap = false;
			// 
			// quadLabel
			// 
			this.quadLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.quadLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LabelWithBackColour;
			this.quadLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.quadLabel.DecimalPlaces = -1;
			this.quadLabel.Exclusive = false;
			resources.ApplyResources(this.quadLabel, "quadLabel");
			this.quadLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.quadLabel.Name = "quadLabel";
			this.quadLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.quadLabel.Offline = false;
			this.quadLabel.WordWrap = false;
			// 
			// probeLabel
			// 
			this.probeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.probeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.OperationalPage;
			this.probeLabel.ConsoleFontStyle = ElveZa.FontStyleType.InfoVeryLarge;
			this.probeLabel.DecimalPlaces = -1;
			this.probeLabel.Exclusive = false;
			resources.ApplyResources(this.probeLabel, "probeLabel");
			this.probeLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.probeLabel.Name = "probeLabel";
			this.probeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.probeLabel.Offline = false;
			this.probeLabel.WordWrap = false;
			// 
			// sqPicture
			// 
			resources.ApplyResources(this.sqPicture, "sqPicture");
			this.sqPicture.Name = "sqPicture";
			this.sqPicture.TabStop = false;
			// 
			// alarmText
			// 
			this.alarmText.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.OperationalPage;
			this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.ValueMedium;
			this.alarmText.DecimalPlaces = -1;
			this.alarmText.Exclusive = false;
			resources.ApplyResources(this.alarmText, "alarmText");
			this.alarmText.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.alarmText.Name = "alarmText";
			this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.alarmText.Offline = false;
			this.alarmText.WordWrap = false;
			// 
			// stateText
			// 
			this.stateText.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.OperationalPage;
			this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.StaticMediumHighlight;
			this.stateText.DecimalPlaces = -1;
			this.stateText.Exclusive = false;
			resources.ApplyResources(this.stateText, "stateText");
			this.stateText.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.stateText.Name = "stateText";
			this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatingPoint;
			this.stateText.Offline = false;
			this.stateText.WordWrap = false;
			// 
			// MSDisplaySQForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.Controls.Add(this.alarmText);
			this.Controls.Add(this.stateText);
			this.Controls.Add(this.displayPanel);
			this.Controls.Add(this.ledPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MSDisplaySQForm";
			this.Tag = "";
			this.TopMost = true;
			this.Deactivate += new System.EventHandler(this.MSDisplaySQForm_Deactivate);
			this.Activated += new System.EventHandler(this.MSDisplaySQForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
			this.ledPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.operate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.displayPanel)).EndInit();
			this.displayPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.appiLampLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coronaReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.capillaryReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coneLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dynodeLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coneReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cone2ReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coronaLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.capillaryLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.extractorLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowReadback)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.apciProbeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.apciTempReadback)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.phosphorLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasFlowReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analyserReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.extractorReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analyserLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.detectorLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gasLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceHexapoleLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.quadLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.probeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sqPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Gets the RealTimeStatus
		/// </summary>
		/// <param name="statusXml"></param>
		private void GetStatusThread(out Object statusObject)
		{
			// Null is the default result; DisplayStatusData takes a null object as no response and
			// runs its fallback branch.
			statusObject = null;

			try
			{
				// A null remote leaves the result null instead of throwing.
				if(iRemoteMS != null)
				{
					String MSStatusXml			= iRemoteMS.MSStatusXml;
				
					statusObject = MSStatusXml;
				}
			}
			catch(Exception ex)
			{
				// A failure reading MSStatusXml is logged and not rethrown, so the caller still
				// receives null for this cycle.
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Appends a string-typed param element to parentNode; for example, Name "Mode" with Value
		/// "ES+" gives &lt;param name="Mode" type="string"&gt;ES+&lt;/param&gt;.
		/// </summary>
		private static void AddNode(ref XmlDocument xmlDoc, ref XmlElement parentNode, string Name, string Value)
		{
			XmlElement xmlNode = xmlDoc.CreateElement("param");
			xmlNode.SetAttribute("name", Name);
			xmlNode.SetAttribute("type", "string");
			xmlNode.InnerText = Value;

			parentNode.AppendChild(xmlNode);
		}

		/// <summary>
		/// Maps the LedState text from the status root to the operate/standby LED, and drives the
		/// power LED from whether a remote exists.
		/// </summary>
		private void SetMSLeds(XmlNode MSRoot)
		{
			if (iRemoteMS != null)
			{
				// A missing LedState element throws here; the exception is caught and logged by
				// DisplayStatusData, which then skips the rest of that update.
				string LedState			= MSRoot["LedState"].InnerText;
				// Matching is exact and case-sensitive; any text not listed leaves the LED in its
				// previous mode.
				switch (LedState)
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
				}
				// The Std power Led is either off or Green
				powerLed.Mode = LED.Mode.Green;
			}
			else
			{
				// With no remote, both LEDs go dark.
				operateStandbyLed.Mode = LED.Mode.Off;
				powerLed.Mode = LED.Mode.Off;
			}
		}

		/// <summary>
		/// Update all status indicators and texts
		/// </summary>
		/// <param name="statusXml"></param>
		private void DisplayStatusData(Object oStatusXml)
		{
			try
			{
				// In MSGlobals, isOnLine is true if we have successfully connected to the remote. The Remote layer may still have a problem (!IsOnLine). This is treated as being offline here.
				bool Offline = (!MSGlobals.isOnLine || !iRemoteMS.IsOnLine);

				// The State and Alarm lines are expected to hold an error if not connected.
				stateText.TruncatedText = iRemoteMS.IsOnLine ? "" : Resources.GetString("stateErrorText");
				// Both texts are blanked while the remote is online, so an earlier communications
				// error does not linger.
				alarmText.TruncatedText = iRemoteMS.IsOnLine ? "" : Resources.GetString("alarmCommsErrorText");

				// Pass along status to the controls
				base.Offline = Offline | iRemoteMS.IsOffline;
				// The toolbar receives only the combined connection flag, while the form's own
				// Offline also includes the remote's IsOffline.
				toolbar.SetOffline("MS", Offline);

				// Initialize the 'leds' (rectangles with text).
				MSGlobals.LedState state = MSGlobals.LedState.Offline;
				// These stay empty and the state stays Offline unless a valid status is parsed
				// below.
				string readyText = "";
				string readyTip = "";

				// good response
				if (oStatusXml != null && !Offline)
				{
					// The status object is always the string produced by GetStatusThread.
					string statusXml = (string) oStatusXml;

					// Read the raw status into an XML doc
					XmlDocument xmlDoc = new XmlDocument();
					// With no resolver, LoadXml does not fetch external DTDs or entities named in
					// the status text.
					xmlDoc.XmlResolver = null;
                    // Malformed XML throws here and ends the update in the catch block, leaving
                    // every control as it was.
                    xmlDoc.LoadXml(statusXml);

					// Get the root element
					XmlNode MSRoot				= xmlDoc.DocumentElement;

					// Express Led state
					SetMSLeds(MSRoot);

					// Check the acquiring state
					MSGlobals.isAcquiring				= (MSRoot["ACQUIRING"].InnerText == "true");
	
					// lockout control if online, isExclusive and module or fluidics is acquiring/purging/analysing
					base.Exclusive = MSGlobals.isAcquiring || (MSGlobals.isOnLine && MSGlobals.isExclusive) || iRemoteMS.IsLocked;

					// While acquiring, the operate, gas and collision-gas controls receive true;
					// otherwise they receive false.
					MSGlobals.SetOperateControl(toolbar, MSGlobals.isAcquiring);
					MSGlobals.SetGasControl(toolbar, MSGlobals.isAcquiring);
					MSGlobals.SetCollisionGasControl(toolbar, MSGlobals.isAcquiring);

					// A good response always passes false for the tune control; the fallback
					// branch passes true.
					MSGlobals.SetTuneControl(toolbar, false);

					// Enable Buttons
					bool IsPumpFlowing = SystemParameters.ToBool("IsPumpFlowing");
					// The StopFlow button tracks the pump flag held in SystemParameters,
					// independent of the status XML.
					toolbar.EnableButton(MSToolBar.ToolButton.StopFlow, IsPumpFlowing);
                    
					// Update the status
					ionMode		= "";
					// Every indexer lookup on MSRoot returns null for a missing element, so
					// .InnerText then throws and the catch aborts the rest of the update.
					ionMode		= MSRoot["ION_MODE"].InnerText;
  					// The display text comes from a resource key built from the mode; for example,
  					// "ES+" looks up "IonMode_ES+".
  					ionModeLabel.Text = Resources.GetString("IonMode_" + ionMode);

					// Read now and used after the ion-mode branches to choose between corona
					// current and corona voltage.
					string VoltageMode = MSRoot["CURRENT_VOLTAGE_MODE"].InnerText;
					
					// The lamp text is always refreshed, even in modes where the branches below
					// hide the label.
					appiLampLabel.Text = GetAPPIStatus(MSRoot["APPI_LAMP_STATE"].InnerText);
					// Capillary controls default to visible; only the APcI branch hides them.
					capillaryLabel.Visible = true;
					capillaryReadbackLabel.Visible = true;

					// Each branch sets the full visibility pattern for its mode; an unlisted mode
					// matches no branch and keeps the previous pattern and texts.
					if(ionMode == "ES+" || ionMode == "ES-")
					{
                        desolvationLabel.Visible = true;
						desolvationReadbackLabel.Visible = true;
						apciProbeLabel.Visible = false;
						apciTempReadback.Visible = false;
						coronaLabel.Visible = false;
						coronaReadbackLabel.Visible = false;
						cone2ReadbackLabel.Visible = false;

						// Values are parsed with the invariant culture, so a dot is the decimal
						// separator whatever the UI culture; "{0:0}" rounds, so "24.6" shows as
						// "25".
						coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units") ;

						capillaryLabel.Text = Resources.GetString("MSDisplay_CapillaryLabel");
						// "{0:0.00}" keeps two decimals; for example, "3.1" shows as "3.10".
						capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
						appiLampLabel.Visible = false;

					}
					else if(ionMode == "APcI+" || ionMode == "APcI-")
					{
						desolvationLabel.Visible = false;
						desolvationReadbackLabel.Visible = false;
						apciProbeLabel.Visible = true;
						apciTempReadback.Visible = true;
						coronaLabel.Visible = true;
						coronaReadbackLabel.Visible = true;
						cone2ReadbackLabel.Visible = false;

						// APcI shows the probe temperature and corona in place of desolvation and
						// capillary.
						apciTempReadback.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
						coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");

						capillaryLabel.Visible = false;
						capillaryReadbackLabel.Visible = false;
						appiLampLabel.Visible = false;
					}
					else if(ionMode == "APPI+" || ionMode == "APPI-")
					{
						desolvationLabel.Visible = false;
						desolvationReadbackLabel.Visible = false;
						apciProbeLabel.Visible = true;
						apciTempReadback.Visible = true;
						coronaLabel.Visible = false;
						coronaReadbackLabel.Visible = false;
						cone2ReadbackLabel.Visible = false;

						apciTempReadback.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
						coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");

						// APPI reuses the capillary label and readback with the repeller caption,
						// and the value still comes from CAPILLARY_VOLTAGE_RB.
						capillaryLabel.Text = Resources.GetString("MSDisplay_RepellerLabel");
						capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
						appiLampLabel.Visible = true;
					}
					else if(ionMode == "ESCi+" || ionMode == "ESCi-")
					{
                        desolvationLabel.Visible = true;
						desolvationReadbackLabel.Visible = true;
						apciProbeLabel.Visible = false;
						apciTempReadback.Visible = false;
						coronaLabel.Visible = true;
						coronaReadbackLabel.Visible = true;
						cone2ReadbackLabel.Visible = true;

						// ESCi has two cone readbacks, taken from the ES and APCI cone elements,
						// in place of the single SAMPLE_CONE_VOLTAGE_RB.
						coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["ES_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo))  + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
						cone2ReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");

						capillaryLabel.Text = Resources.GetString("MSDisplay_CapillaryLabel");
						capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
						appiLampLabel.Visible = false;
					}
					else if(ionMode == "APPI+/APcI+" || ionMode == "APPI-/APcI-")
					{
						desolvationLabel.Visible = false;
						desolvationReadbackLabel.Visible = false;
						apciProbeLabel.Visible = true;
						apciTempReadback.Visible = true;
						coronaLabel.Visible = true;
						coronaReadbackLabel.Visible = true;
						cone2ReadbackLabel.Visible = true;

						apciTempReadback.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
						// The dual mode fills the first cone readback from the APPI cone element
						// and the second from the APCI one.
						coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["APPI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
						cone2ReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");

						capillaryLabel.Text = Resources.GetString("MSDisplay_RepellerLabel");
						capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
						appiLampLabel.Visible = true;
					}

					// These readbacks are written in every mode, including to labels that are
					// hidden; scientific format turns "0.0000123" into "1.23E-05".
					analyserReadbackLabel.Text = string.Format("{0:0.00E+00}", Convert.ToDouble(MSRoot["ANALYSER_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_AnalyserPressure_Units"); ;
                    sourceTempReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["SOURCE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_SourceTemp_Units"); ;
					desolvationReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["DESOLVATION_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_DesolvTemp_Units"); ;
					desolvationGasFlowReadback.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["DESOLVATION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_DesolvationGasFlow_Units"); ;
					coneGasFlowReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["CONE_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeGasFlow_Units");;
					extractorReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["EXTRACTION_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ExtactorVoltage_Units");;

					// Only the exact text "current" selects the corona current element and units;
					// any other value reads CORONA_VOLTAGE_RB.
					if(VoltageMode == "current")
					{
						coronaReadbackLabel.Text = string.Format("{0:0.0}", Convert.ToDouble(MSRoot["CORONA_CURRENT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CoronaCurrent_Units");  ;
					}
					else
					{
						coronaReadbackLabel.Text = string.Format("{0:0.0}", Convert.ToDouble(MSRoot["CORONA_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CoronaVoltage_Units");;
					}
   
					// Only the health text "ready" gives Normal and anything else gives Warning;
					// the next line then overrides with Offline whenever the remote reports
					// IsOffline.
					state = (MSRoot["MS_HEALTH"].InnerText == "ready") ? MSGlobals.LedState.Normal : MSGlobals.LedState.Warning;
					state = iRemoteMS.IsOffline ? MSGlobals.LedState.Offline : state;

					// The same translation id gives both the message and the advice text from the
					// ICS enumeration resources.
					string id = MSRoot["MS_HEALTH_TRANSLATION_ID"].InnerText;
					readyText = Resources.GetICSEnumeration(id, "message");
					readyTip = Resources.GetICSEnumeration(id, "advice");
				}
				else
				{
					// With no usable status, these controls receive true, the same value an
					// acquiring instrument passes, and the tune control also receives true.
					MSGlobals.SetOperateControl(toolbar, true);
					MSGlobals.SetGasControl(toolbar, true);
					MSGlobals.SetCollisionGasControl(toolbar, true);

					MSGlobals.SetTuneControl(toolbar, true);
				}

				// Set the visuals
				// Inputs are expected to be good.
				SetMSHealth(state, readyText, readyTip);
			}
			catch(Exception ex)
			{
				// Errors are logged and swallowed, so the next cycle runs normally; when this
				// happens SetMSHealth is skipped and stateText keeps its old value.
				TraceLog.WriteException(ex);
			}
		}

		private void SetMSHealth(MSGlobals.LedState ledState, string readyText, string readyTip)
		{
			// Reads the offline flag from MSGlobals.RemoteMS, not from this form's iRemoteMS
			// field.
			if (MSGlobals.RemoteMS.IsOffline) 
			{
				stateText.Text = targetOfflineText;
			}
			else 
			{
				stateText.Text = readyText;
			}
		}             


		/// <summary>
		/// Add a toolbar to the form
		/// </summary>
		public MSToolBar AddToolbar(Form f)
		{
			// In each image array, index 0 is the off image and index 1 is the on image.
			Bitmap[]		OnOffImages	= new Bitmap[2];
			OnOffImages[0]	= MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.OperateOffTool_large.gif");
			OnOffImages[1]	= MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.OperateOnTool_large.gif");

			Bitmap[]		GasOnOffImages	= new Bitmap[2];
			GasOnOffImages[0]	= MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.GasOffTool_large.gif");
			GasOnOffImages[1]	= MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.GasOnTool_large.gif");
		
			Bitmap[]		CollisionGasOnOffImages	= new Bitmap[2];
			CollisionGasOnOffImages[0]	= MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.GasOffTool_large.gif");
			CollisionGasOnOffImages[1]	= MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.GasOnTool_large.gif");

			Bitmap[]		TuneShowImages	= new Bitmap[1];
			TuneShowImages[0]	= MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.TuneTool_large.gif");

			// Built from the form's current size with a one-element ToolButton array; buttons are
			// appended by the calls that follow.
			MSToolBar toolbar = new MSToolBar(this.Size,
				new MSToolBar.ToolButton[1]);

			// Q_ToF systems get no leading separator and no ReturnHome button.
			if (ElveZa.Globals.systemStyle.Type != AcquitySettings.SystemTypes.Q_ToF)
			{
				toolbar.AddButton(MSToolBar.ToolButton.Separator);
				toolbar.AddButton(MSToolBar.ToolButton.ReturnHome);
			}

			f.Controls.Add(toolbar);

			// These delegates are bound by button kind, while the image buttons below are bound by
			// the string key passed as their last argument.
			toolbar.SetButtonDelegate(MSToolBar.ToolButton.ReturnHome,	new MSToolBar.MSToolButtonDelegate(Globals.ReturnHome_Click));
			toolbar.SetButtonDelegate(MSToolBar.ToolButton.StopFlow,	new MSToolBar.MSToolButtonDelegate(Globals.StopFlow_click));

			toolbar.AddButton(MSToolBar.ToolButton.Separator);

			// The "Operate" key must match the key in the SetButtonDelegate call that follows, or
			// the click has no handler.
			toolbar.AddButton(OnOffImages, 
				Resources.GetString("ToolBarButton_Operate"), 
				Resources.GetString("ToolBarButton_OperateTooltip"),
				"Operate");
			toolbar.SetButtonDelegate("Operate", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnOperateStandby));

			toolbar.AddButton(GasOnOffImages, 
				Resources.GetString("ToolBarButton_GasOn"), 
				Resources.GetString("ToolBarButton_GasOnTooltip"),
				"Gas");
			toolbar.SetButtonDelegate("Gas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnGasOnOff));

			// If it's a TQ or TQD2, add the collision gas button 
			if (iRemoteMS.IsTQ || iRemoteMS.IsTQD2)
			{
				// The collision-gas button exists only on TQ or TQD2 instruments, although
				// DisplayStatusData calls SetCollisionGasControl on every model.
				toolbar.AddButton(CollisionGasOnOffImages, 
					Resources.GetString("ToolBarButton_CollisionGasOn"), 
					Resources.GetString("ToolBarButton_CollisionGasOnTooltip"),
					"CollisionGas");
				toolbar.SetButtonDelegate("CollisionGas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnCollisionGasOnOff));
			}

			toolbar.AddButton(TuneShowImages, 
				Resources.GetString("ToolBarButton_TuneShow"), 
				Resources.GetString("ToolBarButton_TuneShowTooltip"),
				"Tune");
			toolbar.SetButtonDelegate("Tune", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnShowTunePage));

			return toolbar;
		}

		/// <summary>
		/// Add the menus to the form
		/// </summary>
		public override MenuControl AddMenu(Form f)
		{
			// The menu takes the target form's back colour and is added to that form's controls
			// before being returned.
			MenuControl topMenu					= Globals.CreateMenu();
			topMenu.BackColor					= f.BackColor;

			// Configure

			MenuCommand mnuConfigure			= new MenuCommand(Resources.GetString("Menu_Configure"));
			topMenu.MenuCommands.Add(mnuConfigure);

			MenuCommand mnuConfigure_module		= new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(OnMenuShowInfo));
			mnuConfigure.MenuCommands.Add(mnuConfigure_module);
			// Before display, the module-information item is enabled or disabled by
			// MenuItemAvailable.
			mnuConfigure_module.Update			+= new EventHandler(this.MenuItemAvailable);

			// Apps
			MenuCommand mnuApps					= new MenuCommand(Resources.GetString("Menu_Maintain"));
			topMenu.MenuCommands.Add(mnuApps);
			mnuApps.MenuCommands.Add(new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new EventHandler(OnAddLogEntry)));

			Globals.AddHelpMenu(topMenu);

			f.Controls.Add(topMenu);

			return topMenu;
		}

		#region Menu Callback Functions

		protected void OnMenuShowInfo(object sender, EventArgs e)
		{
			// Opens the information dialog modally for the same remote this form displays.
			MSSystemInfo f				= new MSSystemInfo(iRemoteMS);
			f.ShowDialog();
		}

		protected void OnTroubleShootMenuUpdate(object sender, EventArgs e)
		{
			// In service mode availability follows MenuItemAvailable; otherwise the item is always
			// disabled.
			if(Globals.isServiceMode)
			{
				MenuItemAvailable(sender, e);
			}
			else
			{
				MenuCommand mnuTroubleShoot = sender as MenuCommand;
				mnuTroubleShoot.Enabled = false;
			}
		}

		protected void OnAddLogEntry(object sender, EventArgs e)
		{
			AddLogEntry			form	= new AddLogEntry();
			// Preselects the instrument name taken from MSGlobals.RemoteMS.
			form.SelectedInstrument		= MSGlobals.RemoteMS.Name;
			form.ShowDialog();
		}
		#endregion

		private void tunePageButton_Click(object sender, EventArgs e)
		{
			if (iRemoteMS != null) 
				iRemoteMS.ShowTunePage();
		}

		private void powerButton_Click(object sender, EventArgs e)
		{
			// Toggles power by sending the opposite of the current IsOperate flag.
			if (iRemoteMS != null) 
				iRemoteMS.SetPower(!iRemoteMS.IsOperate);
		}

		private void MSDisplaySQForm_Deactivate(object sender, System.EventArgs e)
		{
			// Stops status updates while the form is not active; Activated turns them back on.
			realtimeThread.EnableUpdates = false;
		}

		private void MSDisplaySQForm_Activated(object sender, System.EventArgs e)
		{
			// Updates resume first, then this form registers its F1 help target with the schematic
			// help link.
			realtimeThread.EnableUpdates = true;

			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_MSDetectorSchematic"), MSGlobals.HelpFileChm());  
		}

		#region Help Menu
		private void OnHelpAbout(object sender, System.EventArgs e)
		{
			AboutForm form = new AboutForm();
			form.ShowDialog();
		}
		#endregion		

		private void MenuItemAvailable(object sender, System.EventArgs e)
		{
			MenuCommand mnuConfigure_module = sender as MenuCommand;
			// In simulation the item is always enabled; otherwise it follows the remote's
			// IsAvailable flag.
			if(Globals.Simulation)
			{
				mnuConfigure_module.Enabled = true;
			}
			else
			{
				mnuConfigure_module.Enabled = iRemoteMS.IsAvailable;
			}
		}

		private void ionModeLabel_Click(object sender, System.EventArgs e)
		{
			SetMSIonModeForm form	= new SetMSIonModeForm();
			// The dialog opens with the last reported mode selected.
			form.IonMode			= ionMode;

			if (form.ShowDialog() == DialogResult.OK)
			{
				ionMode=form.IonMode;
				// An empty selection sends nothing, but it still replaces the local ionMode until
				// the next status update overwrites it.
				if (ionMode.Length > 0)
					MSGlobals.RemoteMS.SetIonMode(ionMode);
			}
		}

		private static string GetAPPIStatus(string state)
		{
			string lampStatus = "";

			// Matches only lowercase "on", "off" and "failure"; any other state gives an empty
			// string, which blanks the lamp label.
			switch (state)
			{
				case "on":
					lampStatus = Resources.GetString("MSDisplay_APPILampOn");
					break;
				case "off":
					lampStatus = Resources.GetString("MSDisplay_APPILampOff");
					break;
				case "failure":
					lampStatus = Resources.GetString("MSDisplay_APPILampFailure");
					break;

			}

			return lampStatus;
		}
	}
}
