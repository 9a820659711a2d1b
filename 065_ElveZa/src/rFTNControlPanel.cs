/*
 * A user control, exposed to COM, that shows the live status of one remote instrument and sends
 * commands to it. That instrument is an autosampler that may also have a column module and a
 * sample heater/cooler. ConnectToServer or SetConfig resolves the iRemoterFTN adapter, and
 * ConnectToServer also switches on the RealtimeThread updates. The fetch handler hands back the
 * instrument's status XML as an object and refreshes the cached capability fields; the display
 * handler casts its argument to a string, parses that XML and updates labels, LED, state text,
 * maintenance warnings and the offline/exclusive flags of child controls. The context menu and the
 * clickable labels open dialogs whose results go back to the instrument as prime, wash, reset,
 * temperature or valve commands.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using System.Xml;
using System.Globalization;

using ElveZa;
using ElveZa.Remote;


namespace ElveZa
{
	/// <summary>
	/// The fixed Guid gives the COM class a stable identity, and AutoDispatch exposes it to COM
	/// clients through late-bound dispatch only.
	/// </summary>
	[Guid("76CFD6CE-3DC0-4B7F-AAE0-1F2627B10808"), ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class rFTNControlPanel : UserControl
	{
	#region Data

		//- Database thread
		RealtimeThread realtimeThread;

		//- Instrument interface
		IRemoteSM iRemoterFTN;

		//- Created from within component registrar - should not have a config id
		string configID;

		// true if the main SM instance is Exclusive - Admin
		bool Exclusive = false;

		// true if online == false
		bool isOffline = false;

		// true when we should use long name on system status form
		bool useLongName = false;

		// true when we should round the corners on controls
		bool roundedCorners = false;

		// true when the IRemoteSM.ColumnModuleValveType indicates that it is a valve selection valve type.
		// otherwise, it indicates that it is a multi-column valve or none (no column selection)
		bool columnSelectionSupported = false;

		/// <summary>
		/// Captured once at construction; InstrumentType selects which remote instrument adapter is
		/// resolved, and InstrumentName supplies the long title.
		/// </summary>
		IdentityInfo identityInfo = Identity.Info();

		//- Control Panel Styles
		ConsoleStatusLED statusLEDResource;
		/// <summary>
		/// The Off-mode LED bitmap, kept so the clipping region built from it stays tied to a live
		/// bitmap.
		/// </summary>
		Bitmap maskBmp;
		/// <summary>
		/// Region built from that bitmap with black as the key colour and assigned to statusLed, so
		/// the LED control is clipped to that shape.
		/// </summary>
		Region maskLEDRegion;
		/// <summary>
		/// -1 means no alarm to show help for; it is set from the alarm's TypeValue only when an
		/// error state carries alarm text.
		/// </summary>
		int alarmID = -1;
		string helpKeyword = null;

		//- Context Menu
		PopupMenu popupMenu;
		MenuCommand primeCommand;
		MenuCommand washNeedleCommand;
		MenuCommand resetCommand;
		MenuCommand helpCommand;
		/// <summary>
		/// Guards against attaching columnSelectionValve_Click more than once on repeated status
		/// fetches; the reset menu clears it after detaching the handler.
		/// </summary>
		bool colSelClickCreated = false;

		//- FTN-R specifics
		bool _HasColumnModule = false;
		bool _HasSampleHeaterCooler = false;
		/// <summary>
		/// Written by the fetch handler on each poll; any value other than VALVE_TYPE_NONE turns on
		/// column selection and the valve-cycle warning check.
		/// </summary>
		Remote.ServerLibEnum.ColumnModuleValveType _ColumnManagerValveType = Remote.ServerLibEnum.ColumnModuleValveType.VALVE_TYPE_NONE;

		//- Cached InstrumentID (network traffic savings)
		string instrumentID = "";

	#endregion

	#region Construction / Destruction

		public rFTNControlPanel()
		{
			// If any step throws, the rest of the constructor is skipped and the exception is only
			// logged, so fields such as realtimeThread may remain null.
			try
			{
				TraceLog.Initialize("AcquityConsoleLog.txt", true);
				Utilities.DemandLoad();
				// Resources are initialized before InitializeComponent and before any
				// Resources.GetString call below, which depend on it.
				Resources.Initialize(this.GetType().Assembly);
				AcquityResources.SetCulture();
				InitializeComponent();

				this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
				statusLEDResource = new ConsoleStatusLED();
				maskBmp = statusLEDResource.LEDBitmap(LED.Mode.Off);
				maskLEDRegion = ConsoleStyles.GetRegion(maskBmp, Color.Black, true);
				statusLed.Region = maskLEDRegion;

				// The designer positions of stateText and alarmHelp are saved so the display
				// handler can shift stateText left when the alarm icon is hidden.
				origStateTextLocation = new Point(stateText.Location.X, stateText.Location.Y);
				origAlarmHelpLocation = new Point(alarmHelp.Location.X, alarmHelp.Location.Y);

				// The console button is built in code with a fixed location; the display handler
				// passes it the combined warning text.
				cpConsoleButton1 = new CPConsoleButton(this, true);
				cpConsoleButton1.Location = new Point(206, 77);

				popupMenu = new PopupMenu();
				this.primeCommand = new MenuCommand(Resources.GetString("PrimeMenuText"), new EventHandler(this.primeSMMenu_Click));
				// Update handlers recompute Enabled for each command: prime and wash follow
				// IsAvailable, reset follows not-exclusive.
				this.primeCommand.Update += new System.EventHandler(this.MenuItemOnlineOffline);
				this.popupMenu.MenuCommands.Add(this.primeCommand);

				this.washNeedleCommand = new MenuCommand(Resources.GetString("WashNeedleMenuText"), new EventHandler(this.washNeedleMenu_Click));
				this.washNeedleCommand.Update += new System.EventHandler(this.MenuItemOnlineOffline);
				this.popupMenu.MenuCommands.Add(this.washNeedleCommand);

				this.popupMenu.MenuCommands.Add(new MenuCommand("-"));
				// The launch-console entry is added only when this control is not running inside
				// the standalone console.
				if (!CPConsoleButton.IsStandaloneConsole)
					this.popupMenu.MenuCommands.Add(new MenuCommand(Resources.GetString("Launch_ACQUITY_UPLC_Console"), cpConsoleButton1.LaunchConsoleMenuEvent));

				this.resetCommand = new MenuCommand(Resources.GetString("ResetModule"), new EventHandler(this.resetMenu_Click));
				this.resetCommand.Update += new System.EventHandler(this.MenuItemNotExclusive);
				this.popupMenu.MenuCommands.Add(this.resetCommand);

				this.helpCommand = new MenuCommand(Resources.GetString("SMControlPanel_Help"), new EventHandler(this.helpMenu_Click));
				this.popupMenu.MenuCommands.Add(this.helpCommand);

				this.consoleLabel1.Text = Resources.GetString("InstrumentName");

				// The thread receives this control and is wired to both handlers; nothing is
				// fetched until ConnectToServer sets EnableUpdates.
				this.realtimeThread = new RealtimeThread(this);
				this.realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
				this.realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Only stores the id; no connection is made until SetConfig or ConnectToServer is called.
		/// </summary>
		public rFTNControlPanel(string id)
			: this()
		{
			configID = id;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// Updates are stopped and both handlers detached before base disposal; the try
				// absorbs the case where construction failed and realtimeThread is null.
				this.realtimeThread.EnableUpdates = false;
				this.realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
				this.realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
			}
			catch (Exception)
			{
			}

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
		/// Resolves the adapter from the already-established global connection without creating
		/// one, and unlike ConnectToServer it does not enable realtime updates.
		/// </summary>
		public void SetConfig(string id)
		{
			configID = id;
			bool iRemoteAvailable = false;

			iRemoterFTN = Globals.GetRemoteInstrument<CachedRemoterFTNAdapter>(identityInfo.InstrumentType) as IRemoteSM;
			iRemoteAvailable = (iRemoterFTN != null);

			TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + iRemoteAvailable.ToString(), "FTN-R Control Panel");
		}

		/// <summary>
		/// Setting true replaces the label with the instrument's full name; setting false leaves
		/// whatever text is already shown.
		/// </summary>
		public bool UseLongName
		{
			get { return useLongName; }
			set
			{
				useLongName = value;
				if (useLongName)
				{
					consoleLabel1.Text = this.identityInfo.InstrumentName;
				}
			}
		}

		/// <summary>
		/// Read on each layout pass by OnLayout.
		/// </summary>
		public bool RoundedCorners
		{
			get { return roundedCorners; }
			set { roundedCorners = value; }
		}

		#endregion

	#region Component Designer generated code

		private System.Windows.Forms.ToolTip toolTip1;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private System.ComponentModel.IContainer components;
		private Label label2;
		private ConsoleLabel label14;
		private ConsoleLabel label16;
		private ConsoleLabel columnLabel;
		private ConsoleLabel columnBox;
		private ConsoleLabel columnTempBox;
		private ConsoleLabel sampleBox;
		private ConsoleLabel sampleTempBox;
		private ConsoleLabel label37;
		internal ConsoleStatusLED statusLed;
		private ConsoleLabel consoleLabel1;
		private ConsoleLabel stateText;
		private CPConsoleButton cpConsoleButton1 = null;
		private Point origStateTextLocation;
		private PictureBox alarmHelp;
		private Point origAlarmHelpLocation;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rFTNControlPanel));
			this.label14 = new ConsoleLabel();
			this.label16 = new ConsoleLabel();
			this.columnLabel = new ConsoleLabel();
			this.columnBox = new ConsoleLabel();
			this.columnTempBox = new ConsoleLabel();
			this.sampleBox = new ConsoleLabel();
			this.sampleTempBox = new ConsoleLabel();
			this.label37 = new ConsoleLabel();
			this.statusLed = new ConsoleStatusLED();
			this.consoleLabel1 = new ConsoleLabel();
			this.stateText = new ConsoleLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.alarmHelp = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.label14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnTempBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleTempBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label37)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
			this.SuspendLayout();
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.label14.ConsoleBackStyle = ElveZa.BackgroundStyleType.GradientBark;
			this.label14.ConsoleFontStyle = ElveZa.FontStyleType.CouriersmallBoldNavy;
			this.label14.DecimalPlaces = -1;
			this.label14.Exclusive = false;
			this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			this.label14.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.SystemDefault;
			this.label14.Offline = false;
			this.label14.TabIndex = 127;
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label14.Visible = false;
			this.label14.WordWrap = false;
			this.label14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SM_MouseUp);
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.label16.ConsoleBackStyle = ElveZa.BackgroundStyleType.GradientBark;
			this.label16.ConsoleFontStyle = ElveZa.FontStyleType.CouriersmallBoldNavy;
			this.label16.DecimalPlaces = -1;
			this.label16.Exclusive = false;
			this.label16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			this.label16.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.SystemDefault;
			this.label16.Offline = false;
			this.label16.TabIndex = 126;
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label16.Visible = false;
			this.label16.WordWrap = false;
			this.label16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SM_MouseUp);
			// 
			// columnLabel
			// 
			this.columnLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.columnLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.GradientBark;
			this.columnLabel.ConsoleFontStyle = ElveZa.FontStyleType.CouriersmallBoldNavy;
			this.columnLabel.DecimalPlaces = -1;
			this.columnLabel.Exclusive = false;
			this.columnLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.columnLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.columnLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.columnLabel, "columnLabel");
			this.columnLabel.Name = "columnLabel";
			this.columnLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.SystemDefault;
			this.columnLabel.Offline = false;
			this.columnLabel.TabIndex = 121;
			this.columnLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.columnLabel.Visible = false;
			this.columnLabel.WordWrap = false;
			this.columnLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SM_MouseUp);
			// 
			// columnBox
			// 
			this.columnBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.columnBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.GradientBark;
			this.columnBox.ConsoleFontStyle = ElveZa.FontStyleType.TimesVeryTinyBlue;
			this.columnBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.columnBox.DecimalPlaces = -1;
			this.columnBox.Exclusive = false;
			this.columnBox.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Underline);
			this.columnBox.ForeColor = System.Drawing.Color.Blue;
			this.columnBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.columnBox, "columnBox");
			this.columnBox.Name = "columnBox";
			this.columnBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.SystemDefault;
			this.columnBox.Offline = false;
			this.columnBox.TabIndex = 123;
			this.columnBox.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.columnBox.Visible = false;
			this.columnBox.WordWrap = false;
			this.columnBox.Click += new System.EventHandler(this.columnTempBox_Click);
			this.columnBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SM_MouseUp);
			// 
			// columnTempBox
			// 
			this.columnTempBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.columnTempBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.GradientBark;
			this.columnTempBox.ConsoleFontStyle = ElveZa.FontStyleType.TimesVeryTinyBlackBox;
			this.columnTempBox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.columnTempBox.DecimalPlaces = 1;
			this.columnTempBox.Exclusive = false;
			this.columnTempBox.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
			this.columnTempBox.ForeColor = System.Drawing.Color.Navy;
			this.columnTempBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.columnTempBox, "columnTempBox");
			this.columnTempBox.Name = "columnTempBox";
			this.columnTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.SystemDefault;
			this.columnTempBox.Offline = false;
			this.columnTempBox.TabIndex = 125;
			this.columnTempBox.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.columnTempBox.Visible = false;
			this.columnTempBox.WordWrap = false;
			// 
			// sampleBox
			// 
			this.sampleBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.sampleBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.GradientBark;
			this.sampleBox.ConsoleFontStyle = ElveZa.FontStyleType.TimesVeryTinyBlue;
			this.sampleBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.sampleBox.DecimalPlaces = -1;
			this.sampleBox.Exclusive = false;
			this.sampleBox.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Underline);
			this.sampleBox.ForeColor = System.Drawing.Color.Blue;
			this.sampleBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.sampleBox, "sampleBox");
			this.sampleBox.Name = "sampleBox";
			this.sampleBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.SystemDefault;
			this.sampleBox.Offline = false;
			this.sampleBox.TabIndex = 122;
			this.sampleBox.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.sampleBox.Visible = false;
			this.sampleBox.WordWrap = false;
			this.sampleBox.Click += new System.EventHandler(this.sampleTempBox_Click);
			this.sampleBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SM_MouseUp);
			// 
			// sampleTempBox
			// 
			this.sampleTempBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.sampleTempBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.GradientBark;
			this.sampleTempBox.ConsoleFontStyle = ElveZa.FontStyleType.TimesVeryTinyBlackBox;
			this.sampleTempBox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.sampleTempBox.DecimalPlaces = 1;
			this.sampleTempBox.Exclusive = false;
			this.sampleTempBox.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
			this.sampleTempBox.ForeColor = System.Drawing.Color.Navy;
			this.sampleTempBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.sampleTempBox, "sampleTempBox");
			this.sampleTempBox.Name = "sampleTempBox";
			this.sampleTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.SystemDefault;
			this.sampleTempBox.Offline = false;
			this.sampleTempBox.TabIndex = 124;
			this.sampleTempBox.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.sampleTempBox.Visible = false;
			this.sampleTempBox.WordWrap = false;
			// 
			// label37
			// 
			this.label37.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.label37.ConsoleBackStyle = ElveZa.BackgroundStyleType.GradientBark;
			this.label37.ConsoleFontStyle = ElveZa.FontStyleType.CouriersmallBoldNavy;
			this.label37.DecimalPlaces = -1;
			this.label37.Exclusive = false;
			this.label37.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label37.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label37, "label37");
			this.label37.Name = "label37";
			this.label37.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.SystemDefault;
			this.label37.Offline = false;
			this.label37.TabIndex = 120;
			this.label37.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.label37.Visible = false;
			this.label37.WordWrap = false;
			this.label37.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SM_MouseUp);
			// 
			// statusLed
			// 
			resources.ApplyResources(this.statusLed, "statusLed");
			this.statusLed.Mode = ElveZa.LED.Mode.Off;
			this.statusLed.Name = "statusLed";
			this.statusLed.TabIndex = 130;
			this.statusLed.TabStop = false;
			this.statusLed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SM_MouseUp);
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.GradientBark;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.CouriersmallBoldNavy;
			this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.SystemDefault;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.TabIndex = 128;
			this.consoleLabel1.WordWrap = false;
			this.consoleLabel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SM_MouseUp);
			// 
			// stateText
			// 
			this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.GradientBark;
			this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.CouriersmallNavy;
			this.stateText.DecimalPlaces = -1;
			this.stateText.Exclusive = false;
			this.stateText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.stateText.ForeColor = System.Drawing.Color.Navy;
			this.stateText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.stateText, "stateText");
			this.stateText.Name = "stateText";
			this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.SystemDefault;
			this.stateText.Offline = false;
			this.stateText.TabIndex = 172;
			this.stateText.WordWrap = false;
			this.stateText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SM_MouseUp);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 6F);
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.label2.TabIndex = 175;
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// alarmHelp
			// 
			this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.alarmHelp.Image = ((System.Drawing.Image)(resources.GetObject("alarmHelp.Image")));
			this.alarmHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.alarmHelp, "alarmHelp");
			this.alarmHelp.Name = "alarmHelp";
			this.alarmHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.alarmHelp.TabIndex = 182;
			this.alarmHelp.TabStop = false;
			this.alarmHelp.Visible = false;
			this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
			// 
			// rFTNControlPanel
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.Controls.Add(this.alarmHelp);
			this.Controls.Add(this.statusLed);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.stateText);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.columnLabel);
			this.Controls.Add(this.columnBox);
			this.Controls.Add(this.columnTempBox);
			this.Controls.Add(this.sampleBox);
			this.Controls.Add(this.sampleTempBox);
			this.Controls.Add(this.label37);
			this.Name = "rFTNControlPanel";
			resources.ApplyResources(this, "$this");
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SM_MouseUp);
			((System.ComponentModel.ISupportInitialize)(this.label14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnTempBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleTempBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label37)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
			this.ResumeLayout(false);

		}

	#endregion

	#region Connect to Server / Disconnect from Server

		/// <summary>
		/// Creates a connection from the console arguments, publishes it as Globals.Remote, sets
		/// the system style and resolves the adapter. Returns true only when an adapter was found;
		/// any exception is logged and yields false.
		/// </summary>
		public bool ConnectToServer(string consoleArgs)
		{
			bool result = false;

			try
			{
				// Stored on the console button so ReconnectToServer can reuse the same arguments
				// later.
				cpConsoleButton1.ConsoleArgs = consoleArgs;

				Connection serverConnection = new Connection();
				IRemote acqRemote = serverConnection.CreateRemoteSystem(consoleArgs);
				Globals.Remote = acqRemote;

				string inst = acqRemote.RemoteSystem.SystemConfigXml;
				
				// When MassLynx is running, the instrument list replaces the system configuration
				// XML as the input to SetType.
				if (Globals.MassLynxIsRunning())
					inst = acqRemote.RemoteSystem.InstrumentList;

				Globals.systemStyle.SetType(inst);
				iRemoterFTN = Globals.GetRemoteInstrument<CachedRemoterFTNAdapter>(identityInfo.InstrumentType) as IRemoteSM;
				result = iRemoterFTN != null;

				TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + result.ToString(), "FTN-R Control Panel");
			}
			catch (Exception ex)
			{
				result = false;

				TraceLog.WriteException(ex);
			}

			// Updates are enabled even after failure, so the display handler then shows the
			// not-connected text and an Off LED.
			this.realtimeThread.EnableUpdates = true;
			return result;
		}

		private bool ReconnectToServer()
		{
			return (ConnectToServer(cpConsoleButton1.ConsoleArgs));
		}

	#endregion

	#region Threads

		/// <summary>
		/// Returns null status when no adapter is resolved. Otherwise it reads the status XML and
		/// re-reads the column module, heater/cooler and valve-type capabilities, which the display
		/// handler and dialogs read from the cached fields.
		/// </summary>
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			statusObject = null;

			if (this.iRemoterFTN == null)
				return;

			try
			{
				string newStatus = this.iRemoterFTN.AutosamplerStatusXml;
				statusObject = newStatus;

				string currentIcsState = this.iRemoterFTN.AutosamplerIcsStatus;

				_HasColumnModule = this.iRemoterFTN.HasColumnModule;
				_HasSampleHeaterCooler = this.iRemoterFTN.HasSampleHeaterCooler;
				_ColumnManagerValveType = this.iRemoterFTN.ColumnModuleValveType;
				// With a selection valve present, the column label is restyled as a link and gets
				// its click handler, attached once per colSelClickCreated cycle.
				if (_ColumnManagerValveType != Remote.ServerLibEnum.ColumnModuleValveType.VALVE_TYPE_NONE)
				{
					columnLabel.ConsoleFontStyle = FontStyleType.TimesVeryTinyBlue;
					columnSelectionSupported = true;
					if (!this.colSelClickCreated)
					{
						columnLabel.Click += new System.EventHandler(this.columnSelectionValve_Click);
						this.colSelClickCreated = true;
					}

				}
				else
					columnSelectionSupported = false;
			}
			catch (Exception ex)
			{
				// statusObject may already hold the XML read before the failing call, so a later
				// failure can still leave data to display.
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// A null adapter or null status takes the not-connected branch; otherwise each status
		/// field drives the visibility, text and styling of the panel.
		/// </summary>
		private void realtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			bool isoffline = false;
			try
			{
				if (this.iRemoterFTN != null && statusObject != null)
				{
					// Online state is looked up by InstrumentID rather than taken from the XML.
					isoffline = !InstrumentGlobals<IRemoteSM>.IsOnline(this.InstrumentID);

					// The Off value is taken from the ICS enumeration resources so it matches the
					// text the instrument reports.
					string ICS_PIDTempControlState_Off = Resources.GetICSEnumeration("tPIDTempControlState", "PIDTempControlState_1");

					XmlDocument xmlDoc = new XmlDocument();
					// With no resolver, the XmlDocument does not fetch external DTDs or entities.
					xmlDoc.XmlResolver = null;
					xmlDoc.LoadXml((string)statusObject);

					XmlNode dataPacket = xmlDoc.DocumentElement;
					XmlNode xmlAlarm = dataPacket["LedAlarm"];

					// Exclusive is refreshed only while online; offline, the last known value is
					// kept and still pushed to child controls.
					if (!isoffline)
						this.Exclusive = (dataPacket["IsExclusive"].InnerText == "true");

					bool hasColumn = _HasColumnModule;
					this.columnTempBox.Visible = hasColumn;
					this.columnBox.Visible = hasColumn;
					this.label14.Visible = hasColumn;
					this.columnLabel.Visible = hasColumn;

					// The selected column is appended only when a column module exists and
					// selection is supported.
					if (hasColumn && columnSelectionSupported)
						this.columnLabel.Text = Resources.GetString("Column") + dataPacket["ColumnSelection"].InnerText;
					else
						this.columnLabel.Text = Resources.GetString("Column");

					bool hasHeaterCooler = _HasSampleHeaterCooler;
					this.sampleTempBox.Visible = hasHeaterCooler;
					this.sampleBox.Visible = hasHeaterCooler;
					this.label16.Visible = hasHeaterCooler;
					this.label37.Visible = hasHeaterCooler;

					this.columnTempBox.Text = dataPacket["ColumnTemperatureDegC"].InnerText;
					this.sampleTempBox.Text = dataPacket["SampleTemperatureDegC"].InnerText;

					// A state equal to the Off value shows OffText in place of the setpoint; the
					// same rule applies to the sample setpoint below.
					string columnState = dataPacket["ColumnTempState"].InnerText;

					if (columnState == ICS_PIDTempControlState_Off)
						this.columnBox.TruncatedText = ConsoleTextBox.OffText;

					else
						this.columnBox.TruncatedText = dataPacket["ColumnTempSetPointDegC"].InnerText;

					string sampleState = dataPacket["SampleTempState"].InnerText;

					if (sampleState == ICS_PIDTempControlState_Off)
						this.sampleBox.TruncatedText = ConsoleTextBox.OffText;

					else
						this.sampleBox.TruncatedText = dataPacket["SampleTempSetPointDegC"].InnerText;

					string state = dataPacket["State"].InnerText;
					string ICS_SystemStateError_Val5 = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
					string ICS_SystemStateGettingReady_Val2 = Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2");
					string ICS_SystemStateRunning_Val4 = Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
					string ICS_SystemState_Initializing = Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
					string ICS_SystemState_Idle = Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");

					float thresholdToDH = Convert.ToSingle(dataPacket["RunCounterThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
					float totalInjection = Convert.ToSingle(dataPacket["RunCounter"].InnerText, NumberFormatInfo.InvariantInfo);
					string warningMsg = string.Empty;
					int numberOfWarnings = 0;

					// Parsed with the invariant culture, so "1.5" reads the same in any locale. A
					// threshold of 0 disables the check: counter 1200 with threshold 1000 warns,
					// while the same counter with threshold 0 does not.
					double injectCounter = Convert.ToDouble(dataPacket["RunCounter"].InnerText, NumberFormatInfo.InvariantInfo);
					double injectCounterThreshold = Convert.ToDouble(dataPacket["RunCounterThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
					if (injectCounter > injectCounterThreshold && injectCounterThreshold > 0)
					{
						string statusTxt = String.Format(Resources.GetString("SMInjectCountWarning"), Resources.GetString("InstrumentName"));
						warningMsg += statusTxt;
						numberOfWarnings++;
					}

					// The valve-cycle fields are read only when a valve is present, using the same
					// positive-threshold rule as the injection counter.
					if (_ColumnManagerValveType != Remote.ServerLibEnum.ColumnModuleValveType.VALVE_TYPE_NONE)
					{
						double currentValveCycle = Convert.ToDouble(dataPacket["ColumnModuleValveCycleCounter"].InnerText, NumberFormatInfo.InvariantInfo);
						double valveToDH = Convert.ToDouble(dataPacket["ColumnModuleValveCycleCounterThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
						if (currentValveCycle > valveToDH && valveToDH > 0)
						{
							string statusTxt = String.Format(Resources.GetString("SMValveMoveWarning"), Resources.GetString("InstrumentName"));
							warningMsg += statusTxt;
							numberOfWarnings++;
						}
					}

					// Receives the concatenated warnings, or an empty string when none apply.
					cpConsoleButton1.SetState(warningMsg);

					if (state == ICS_SystemStateError_Val5)
						stateText.ConsoleFontStyle = FontStyleType.CouriersmallErrorRed;

					else
						stateText.ConsoleFontStyle = FontStyleType.CouriersmallNavy;

					// In the error state, alarm text shows the help icon and records alarmID;
					// empty alarm text shows a generic error without the icon. alarmID keeps its
					// last value in other states, but the icon is hidden then.
					if (state == ICS_SystemStateError_Val5)
					{
						if (xmlAlarm["Text"].InnerText != "")
						{
							this.stateText.TruncatedText = xmlAlarm["Text"].InnerText;
							this.alarmID = System.Convert.ToInt16(xmlAlarm["TypeValue"].InnerText);
							this.alarmHelp.Visible = true;
						}
						else
						{
							this.stateText.TruncatedText = Resources.GetString("SMTopForm_SMError");
							this.alarmHelp.Visible = false;
						}
					}

					else if ((state == ICS_SystemStateGettingReady_Val2) ||
							 (state == ICS_SystemStateRunning_Val4))
					{
						// The function name is prefixed to its text for every function except the
						// one matching the inject enumeration value.
						if (dataPacket["Function"].InnerText != Resources.GetICSEnumeration("tFunction", "Fid_Inject_1001"))
						{
							this.stateText.TruncatedText = dataPacket["Function"].InnerText + ": " + dataPacket["FunctionTextID"].InnerText;
						}
						else
						{
							this.stateText.TruncatedText = dataPacket["FunctionTextID"].InnerText;
						}
						this.alarmHelp.Visible = false;
					}
					else if (state == ICS_SystemState_Initializing)
					{
						this.stateText.TruncatedText = dataPacket["FunctionTextID"].InnerText;
						this.alarmHelp.Visible = false;
					}

					else if (state == ICS_SystemState_Idle)
					{
						// When idle, text is shown only while waiting for the door; otherwise the
						// state line is blank.
						if (dataPacket["FunctionTextID"].InnerText == Resources.GetICSEnumeration("tFunctionTextID", "FidState_WaitDoor_7"))
						{
							this.stateText.TruncatedText = dataPacket["Function"].InnerText + ": " +
														   dataPacket["FunctionTextID"].InnerText;
						}
						else
							this.stateText.TruncatedText = "";
						this.alarmHelp.Visible = false;
					}

					else
					{
						// Any unrecognised state shows its raw value.
						this.stateText.TruncatedText = dataPacket["State"].InnerText;
						this.alarmHelp.Visible = false;
					}

					statusLed.Mode = this.statusLEDResource.StringToMode(dataPacket["LedState"].InnerText);
				}
				else
				{
					this.statusLed.Mode = LED.Mode.Off;
					isoffline = true;
					this.stateText.TruncatedText = Resources.GetString("SMControlPanel_NotConnected");
				}

				// With the icon hidden, stateText moves to the icon's X, keeping its own Y, so the
				// text takes the icon's place.
				if (this.alarmHelp.Visible)
					this.stateText.Location = new Point(origStateTextLocation.X, origStateTextLocation.Y);
				else
					this.stateText.Location = new Point(origAlarmHelpLocation.X, origStateTextLocation.Y);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}

			this.Invalidate(true);

			// Runs even after an exception above, so every IConsoleControl child still gets the
			// latest offline and exclusive flags.
			foreach (Control ctrl in this.Controls)
			{
				if (ctrl is IConsoleControl)
				{
					IConsoleControl ictrl = (IConsoleControl)ctrl;
					ictrl.Offline = isoffline;
					ictrl.Exclusive = Exclusive;
				}
			}
		}

	#endregion

	#region Layout / Events

		/// <summary>
		/// Corners are reapplied on every layout so they follow size changes.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			if (this.RoundedCorners) ConsoleStyles.MakeRoundedCorners(this);

			base.OnLayout(levent);
		}

		/// <summary>
		/// Shows the help for the current alarm, then sets the help target back to the
		/// control-panel topic so later F1 help shows it instead.
		/// </summary>
		private void alarmHelp_Click(object sender, System.EventArgs e)
		{
			if (this.alarmID == -1) return;

			F1HelpFilter.SetDriverAlarmHelp(Identity.Info(), this.alarmID);
			F1HelpFilter.ShowContextHelp();

			//- Set 'Control Panel' help (instead of the help bundled in the alarm XML)
			F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Control_Panel");
		}

		#endregion

		/// <summary>
		/// Returns true once the dialog closes, whether or not it was confirmed. iRemoterFTN is not
		/// checked here, so any exception from the prime call is logged and gives false.
		/// </summary>
		public bool ShowPrimeSystem()
		{
			bool result = false;

			try
			{
				rFTNPrime frmPrime = new rFTNPrime();

				if (frmPrime.ShowDialog() == DialogResult.OK)
					iRemoterFTN.PrimeAutosamplerDI(frmPrime.SyringeCycles, frmPrime.WashTime);

				result = true;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Returns true after the dialog closes even on cancel; the wash command is sent only when
		/// confirmed and an adapter exists.
		/// </summary>
		public bool ShowWashNeedle()
		{
			bool result = false;

			try
			{
				rFTNWashNeedle frmWashNeedle = new rFTNWashNeedle();

				if (frmWashNeedle.ShowDialog() == DialogResult.OK)
				{
					if (iRemoterFTN != null)
						iRemoterFTN.WashNeedle(frmWashNeedle.WashTime);
				}

				result = true;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// True only when the reset call was made and returned without throwing.
		/// </summary>
		public bool ResetInstrument()
		{
			bool result = false;
			try
			{
				if (this.iRemoterFTN != null)
				{
					this.iRemoterFTN.ResetAutosampler();
					result = true;
				}
			}

			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Runs only when online and a column module is cached. The form opens with the current
		/// setpoint text and the instrument's limits. A value of 0 becomes OffText, and the current
		/// sample setpoint is re-sent unchanged because SetTemperature takes both values.
		/// </summary>
		public bool ShowSetColumnTemp()
		{
			bool result = false;

			try
			{
				if (InstrumentGlobals<IRemoteSM>.IsOnline(this.InstrumentID) && _HasColumnModule)
				{
					ParameterForm frmTemperature = CoreSMFormManager.GetColumnTemperatureForm();

					frmTemperature.Setting = this.columnBox.Text;
					frmTemperature.Minimum = iRemoterFTN.MinColumnHeaterTemp;
					frmTemperature.Maximum = iRemoterFTN.MaxColumnHeaterTemp;
					if (frmTemperature.ShowDialog() == DialogResult.OK)
					{
						if (frmTemperature.SettingValue == 0) frmTemperature.Setting = ConsoleTextBox.OffText;
						iRemoterFTN.SetTemperature(frmTemperature.Setting, this.sampleBox.Text);
					}

					result = true;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Mirrors ShowSetColumnTemp, except that it sets no minimum or maximum and reads
		/// HasSampleHeaterCooler live from the adapter rather than from the cached field.
		/// </summary>
		public bool ShowSetSampleTemp()
		{
			bool result = false;

			try
			{
				if (InstrumentGlobals<IRemoteSM>.IsOnline(this.InstrumentID) && iRemoterFTN.HasSampleHeaterCooler)
				{
					ParameterForm frmTemperature = CoreSMFormManager.GetSampleTemperatureForm();

					frmTemperature.Setting = this.sampleBox.Text;

					if (frmTemperature.ShowDialog() == DialogResult.OK)
					{
						if (frmTemperature.SettingValue == 0) frmTemperature.Setting = ConsoleTextBox.OffText;
						iRemoterFTN.SetTemperature(this.columnBox.Text, frmTemperature.Setting);
					}

					result = true;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				result = false;
			}
			return result;
		}

		#region Context Menu / Help

		private void primeSMMenu_Click(object sender, EventArgs e)
		{
			ShowPrimeSystem();
		}

		private void washNeedleMenu_Click(object sender, EventArgs e)
		{
			ShowWashNeedle();
		}

		/// <summary>
		/// Detaching with a new delegate still works, because delegate equality compares target and
		/// method. The next fetch re-attaches the handler if the valve type still supports
		/// selection.
		/// </summary>
		private void resetMenu_Click(object sender, EventArgs e)
		{
			ResetInstrument();
			columnLabel.Click -= new System.EventHandler(this.columnSelectionValve_Click);
			this.colSelClickCreated = false;  // column selection supported capabilities can change after successful reset.
		}

		private void sampleTempBox_Click(object sender, EventArgs e)
		{
			ShowSetSampleTemp();
		}

		private void columnTempBox_Click(object sender, EventArgs e)
		{
			ShowSetColumnTemp();
		}

		/// <summary>
		/// Right-clicking the panel or any child wired to this handler opens the menu at the
		/// cursor, converted to screen coordinates.
		/// </summary>
		private void SM_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				this.popupMenu.TrackPopup(this.PointToScreen(new Point(e.X, e.Y)));
			}
		}

		private void MenuItemOnlineOffline(object sender, EventArgs e)
		{
			if (this.iRemoterFTN != null)
				((MenuCommand)sender).Enabled = this.iRemoterFTN.IsAvailable;
			else
				((MenuCommand)sender).Enabled = false;
		}

		/// <summary>
		/// Enables the sender from the isOffline field whenever an adapter exists.
		/// </summary>
		private void PlateMenuItemOnlineOffline(object sender, EventArgs e)
		{
			if (this.iRemoterFTN != null)
				((MenuCommand)sender).Enabled = !isOffline;
			else
				((MenuCommand)sender).Enabled = false;
		}

		/// <summary>
		/// Reset is disabled while the instrument reports exclusive access, or when no adapter
		/// exists.
		/// </summary>
		private void MenuItemNotExclusive(object sender, EventArgs e)
		{
			if (this.iRemoterFTN != null)
				((MenuCommand)sender).Enabled = !this.iRemoterFTN.IsExclusive;
			else
				((MenuCommand)sender).Enabled = false;
		}

		private void helpMenu_Click(object sender, EventArgs e)
		{
			F1HelpFilter.SetDriverHelp(identityInfo, this, "HelpID_Control_Panel");
			F1HelpFilter.ShowContextHelp();
		}

		/// <summary>
		/// The valve dialog opens only while online; the chosen position is sent only on OK and
		/// when an adapter exists.
		/// </summary>
		private void columnSelectionValve_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (InstrumentGlobals<IRemoteSM>.IsOnline(this.InstrumentID))
				{
					ColumnValvePositionForm frmColumnCM = new ColumnValvePositionForm(iRemoterFTN);
					DialogResult result = frmColumnCM.ShowDialog();

					//- Determine a response
					if (result == DialogResult.OK)
					{
						if (this.iRemoterFTN != null)
							this.iRemoterFTN.SetValvePosition(frmColumnCM.valvePosition);
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}

		}

		#endregion

	#region COM Registration and Property(s)

		/// <summary>
		/// Lazily caches the adapter's Name on the first successful read; exceptions are swallowed,
		/// so the getter returns the empty string until a name can be read.
		/// </summary>
		public string InstrumentID
		{
			get
			{
				try
				{
					if (string.IsNullOrEmpty(this.instrumentID))
					{
						if (iRemoterFTN != null)
							this.instrumentID = iRemoterFTN.Name;
					}
				}
				catch
				{
				}
				return this.instrumentID;
			}
		}

		/// <summary>
		/// Invoked during COM registration of the assembly to mark the type safe for scripting; the
		/// unregister function below reverses it.
		/// </summary>
		[ComRegisterFunction()]
		public static void RegisterFunction(System.Type t)
		{
			ComHelper.RegisterSafeForScripting(t);
		}

		[ComUnregisterFunction()]
		public static void UnregisterFunction(System.Type t)
		{
			ComHelper.UnregisterSafeForScripting(t);
		}

		#endregion
	}
}
